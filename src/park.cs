/*
 * Counts collisions with objects tagged hit on healthbaract, and at the fifth mutes audio, shows
 * Failpanel and handles one interstitial.
 */
using UnityEngine;
using UnityEngine.UI;

public class park : MonoBehaviour {
	bool ads;
	public GameObject Failpanel;
	public GameObject healthbar;
	public Slider healthbaract;
		// Use this for initialization
		void Start () {
	}

	void OnCollisionEnter(Collision target) {

		if(target.gameObject.CompareTag("hit")){

			healthbar.SetActive (true);
			healthbaract.value += 1;
			// Exact equality: a slider whose maxValue is below 5 clamps the value, so this never
			// fires.
			if (healthbaract.value == 5) {
				AudioListener.volume = 0;
				Failpanel.SetActive (true);
				healthbar.SetActive (false);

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
}
