using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Water;

public class load : MonoBehaviour {

	// Use this for initialization
	void Start () {

		StartCoroutine ("LoadingScene");
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Splash screen held for 6 seconds before the menu scene loads.
	/// </summary>
	IEnumerator  LoadingScene()
	{
		yield return new WaitForSeconds (6.0f);
		SceneManager.LoadScene ("gui");


	}
}
