/*
 * Moves this object toward followPath's current waypoint at speed units per second, easing its
 * rotation toward it, and loops to the first waypoint after the last.
 */
using UnityEngine;

public class pathtofollow : MonoBehaviour {

	public pathHolderScript followPath;
	public int CurrentWayPointID = 0;
	public float speed = 5;
	public string pathName;
	float reachDistance = 1.0f;
	Vector3 lastPosition;
	Vector3 currentPosition;
	public float rotationSpeed = 5.0f;
	// Use this for initialization
	void Start () {
		lastPosition = this.transform.position;

	}

	// Update is called once per frame
	void Update () {
		// Distance is measured before moving, so the index advances on the frame after the object
		// comes within one unit.
		float Distance = Vector3.Distance (followPath.path_objs [CurrentWayPointID].position, transform.position);
		transform.position = Vector3.MoveTowards (transform.position, followPath.path_objs [CurrentWayPointID].position, Time.deltaTime * speed);

		var rotation = Quaternion.LookRotation (followPath.path_objs [CurrentWayPointID].position - transform.position);
	
		transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * rotationSpeed);
	

		if (Distance <= reachDistance) {

			CurrentWayPointID++;
		}

		// With four waypoints, passing index 3 gives 4, which is reset to 0 here.
		if (CurrentWayPointID >= followPath.path_objs.Count) {

			CurrentWayPointID = 0;
		}
}

}
