/*
 * In the editor, rebuilds path_objs from the active descendant transforms, excluding this object,
 * in hierarchy order, and draws lines between consecutive waypoints.
 */
using UnityEngine;
using System.Collections.Generic;

public class pathHolderScript : MonoBehaviour {

	private Transform[] theArray;
	public Color rayColor = Color.white;
	public List<Transform> path_objs = new List<Transform>();

	void OnDrawGizmos (){

		Gizmos.color = rayColor;
		theArray = GetComponentsInChildren<Transform> ();
		path_objs.Clear ();
		foreach (Transform path_obj in theArray) {

			if (path_obj != transform) {
				path_objs.Add (path_obj);
			}
		}

		for (int i = 0; i < path_objs.Count; i++) {

			Vector3 position = path_objs [i].position;
			// The first waypoint gets no sphere, since each sphere is drawn only with a line from
			// the previous point.
			if (i > 0) {

				Vector3 previous = path_objs [i - 1].position;
				Gizmos.DrawLine (previous, position);
				Gizmos.DrawWireSphere (position, 0.3f);

			}
		}

	}



}
