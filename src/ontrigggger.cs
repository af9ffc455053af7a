/*
 * Shows failpanel and mutes audio on entering a trigger tagged fail; the ads flag limits the
 * interstitial show-or-load call to the first such entry per instance.
 */
using UnityEngine;

public class ontrigggger : MonoBehaviour {
	public GameObject failpanel;

	bool ads;
	// Use this for initialization
	void Start () {

	}

	void OnTriggerEnter(Collider other) {

		if(other.CompareTag("fail")){

			failpanel.SetActive (true);
			AudioListener.volume = 0;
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


	}

}
