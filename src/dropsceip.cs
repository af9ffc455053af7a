/*
 * Hides texttte three seconds after Start, through a coroutine started by name.
 */
using UnityEngine;
using System.Collections;

public class dropsceip : MonoBehaviour {






	// Use this for initialization
	void Start () {
	
		StartCoroutine ("showwt");
	}

	IEnumerator showwt(){

		yield return new WaitForSeconds (3);
		texttte.SetActive (false);
	}
public GameObject texttte;

}
