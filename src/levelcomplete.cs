/*
 * Ends a level when this object enters a trigger tagged comp: hides the gameplay objects and
 * rccam, shows Levelcomplete_view and runs lding. lding advances level_number, mutes audio, waits
 * 12 seconds, shows Levelcomplete and canvace and handles one interstitial. next sets isnextclick
 * for jui_scrip and returns to gui.
 */
using UnityEngine;
using System.Collections;

public class levelcomplete : MonoBehaviour {
	public GameObject leve_can;
	public GameObject canvace;
	public GameObject collider2;
	public GameObject collider1;
	public GameObject collider;
	public GameObject rccam;
	public GameObject Levelcomplete;
	public GameObject chekpoint;
	public GameObject Levelcomplete_view;
	public static bool isnextclick = false;
	public bool p = true;
	bool ads;
	// Use this for initialization
	void Start () {

	}

	void OnTriggerEnter(Collider other) {

		if(other.CompareTag("comp")){
			Levelcomplete_view.SetActive(true);
			StartCoroutine ("lding");
			chekpoint.SetActive (false);
			collider.SetActive (false);
			collider1.SetActive (false);
			collider2.SetActive (false);
			rccam.SetActive (false);
			canvace.SetActive (false);
			leve_can.SetActive (false);


		}



	}


	IEnumerator lding() {

		// p limits the advance to once per instance; level_number 13 becomes 14, and 14 stays.
		if(p){
			if (PlayerPrefs.GetInt ("level_number") < 14)
			{
				PlayerPrefs.SetInt ("level_number", PlayerPrefs.GetInt ("level_number") + 1);
			}

			p=false;
		}

		AudioListener.volume = 0;
		yield return new WaitForSeconds (12);
		Levelcomplete.SetActive(true);
		canvace.SetActive (true);


		if (!ads) {

			ads = true;

			if (admob.Admob.Instance().isInterstitialReady()) {

				admob.Admob.Instance().showInterstitial();
				admob.Admob.Instance().loadInterstitial();

			} else {

				admob.Admob.Instance().loadInterstitial();

			}
		}

	}

	public void next(){

		isnextclick = true;
		Application.LoadLevel ("gui");
		Time.timeScale = 1;



	}



}
