/*
 * Toggles AudioListener.pause on each call, the first call pausing; soundon shows while paused,
 * soundoff while playing.
 */
using UnityEngine;

public class sound : MonoBehaviour {
	public GameObject soundoff;
	public GameObject soundon;
	bool soundct;
	// Use this for initialization
	void Start () {
		
	}

	public void switching(){
		soundct = !soundct;
		if(soundct){
			AudioListener.pause = true;
			soundon.SetActive (true);
			soundoff.SetActive (false);
			print ("On");

		}else{
			AudioListener.pause = false;
			soundon.SetActive (false);
			soundoff.SetActive (true);
			print ("Off");
		}

	}
}
