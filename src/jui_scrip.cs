/*
 * Runs the menu scene around three PlayerPrefs keys: level_number, the level to play; levelCount,
 * the highest level unlocked; and ModleNum, the chosen car. Awake raises levelCount to
 * level_number when higher and unlocks buttons to match. The public methods switch panels, step
 * through CarModle, and finally save a level and load the gameplay scene, most of them playing
 * Soundplay.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Water;

public class jui_scrip : MonoBehaviour {

	public GameObject nextcar;
	public GameObject backcar;
	public GameObject vhcile;
	public AudioSource Soundplay;
	public GameObject inst1;
	public GameObject inst;
	public GameObject  selectcarone;
	public GameObject  selectcartwo;
	public GameObject loading_panel;
	public GameObject Levelselection;
	public GameObject Levelselection_two;
	public Button[] Levelbtn;
	public GameObject MainPanel;
	public GameObject carselection;
	public GameObject[] CarModle;
	bool ads;
	/// <summary>
	/// Starts at 0 on every scene load; it is saved to PlayerPrefs but never read back here.
	/// </summary>
	int ModleNum;

	void Awake(){

		AudioListener.volume = 1;
		Time.timeScale = 1;
		// levelcomplete.next sets this static flag before loading this scene; it survives the
		// load, opens level selection directly and is cleared so later loads show MainPanel.
		if (levelcomplete.isnextclick==true)
		{

			MainPanel.SetActive (false);
			Levelselection.SetActive (true);

			levelcomplete.isnextclick = false;
		}

		// levelCount only rises: with levelCount 3 and level_number 5 it becomes 5; with
		// level_number 2 it stays 3.
		if (PlayerPrefs.GetInt ("levelCount") < PlayerPrefs.GetInt ("level_number"))
		{
			PlayerPrefs.SetInt ("levelCount", PlayerPrefs.GetInt ("level_number"));

		}



		// Inclusive bound: levelCount 5 unlocks Levelbtn[0] to Levelbtn[5], so Levelbtn needs
		// levelCount + 1 entries.
		for (int i = 0; i <= PlayerPrefs.GetInt ("levelCount"); i++)
		{

			Levelbtn [i].interactable = true;

		}

		Levelbtn [PlayerPrefs.GetInt ("levelCount")].GetComponent<Image> ().color = Color.green;

		if (PlayerPrefs.GetInt ("levelCount") >= 5)
		{

			selectcarone.SetActive (false); 
		}

		if (PlayerPrefs.GetInt ("levelCount") >= 10)
		{
			
			selectcartwo.SetActive (false);
		}


	}

	// Update is called once per frame

	void Update () {



	}

	/// <summary>
	/// The scene switch takes effect after this frame, so the panel, sound and ad code below still
	/// run.
	/// </summary>
	public void select(int num){
		
		PlayerPrefs.SetInt ("level_number", num);
		Application.LoadLevel("gameplay");
		loading_panel.SetActive (true);
		Soundplay.Play ();

		// ads is per instance, so only the first select on this menu shows a ready interstitial or
		// requests one; showing also requests the next.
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



	public void NextModleBtn(){

		// ModleNum stays within 0 to 2, so CarModle needs three entries; the sound plays only once
		// levelCount reaches 2.
		if (ModleNum < 2) {

			StartCoroutine ("agli");

			if (PlayerPrefs.GetInt ("levelCount") >= 2) {
				
				if (PlayerPrefs.GetInt ("levelCount") >= 5) {
					selectcarone.SetActive (false);
				}
				print ("kashimatyo");
					Soundplay.Play ();


			}
		}
	}

	public void PreviousModleBtn(){

		if (ModleNum > 0) {
			StartCoroutine ("pichli");
				Soundplay.Play ();

		
		}

	}

	public void ModleSelctionBtn(){
		
		PlayerPrefs.SetInt ("ModleNum", ModleNum);
		carselection.SetActive (false);
		MainPanel.SetActive (false);
		Levelselection.SetActive (true);

		Soundplay.Play ();
	}

	/// <summary>
	/// Hides the current model, waits at least one frame, then steps back one and saves it; the
	/// arrows then match the new index, with backcar hidden at 0.
	/// </summary>
	IEnumerator  pichli() {

		CarModle [ModleNum].SetActive (false);
		yield return new WaitForSeconds (0.003f);
		ModleNum--;
		CarModle [ModleNum].SetActive (true);
		PlayerPrefs.SetInt ("ModleNum", ModleNum);

		if (ModleNum == 0) {

			backcar.SetActive (false);
			nextcar.SetActive (true);
		}else if (ModleNum == 1) {

			backcar.SetActive (true);
			nextcar.SetActive (true);
		}
	}

	IEnumerator  agli() {
		
		CarModle [ModleNum].SetActive (false);
		yield return new WaitForSeconds (0.003f);
		ModleNum++;
		CarModle [ModleNum].SetActive (true);
		PlayerPrefs.SetInt ("ModleNum", ModleNum);
		if (ModleNum == 1) {

			nextcar.SetActive (true);
			backcar.SetActive (true);
		}else if (ModleNum == 2) {

			backcar.SetActive (true);
			nextcar.SetActive (false);
		}
	}

	public void onsetplay(){
		MainPanel.SetActive (false);
		carselection.SetActive (true);

		Soundplay.Play ();
	}
	public void inste(){
	inst.SetActive (true);
		StartCoroutine ("li");
		Soundplay.Play ();

	}

	IEnumerator li() {

		yield return new WaitForSeconds (1);
		inst.SetActive (false);
	}

	public void insteee(){
		inst1.SetActive (true);
		StartCoroutine ("lii");
		Soundplay.Play ();

	}

	IEnumerator lii() {

		yield return new WaitForSeconds (1);
		inst1.SetActive (false);
	}

	public void nex(){
		Levelselection.SetActive (false);
		Levelselection_two.SetActive (true);
		Soundplay.Play ();

	}

	public void back(){
		Levelselection.SetActive (false);
		MainPanel.SetActive (true);
		Soundplay.Play ();

	}

	public void backing(){
		
		Levelselection.SetActive (true);
		Levelselection_two.SetActive (false);
		Soundplay.Play ();
	}
	public void backingg(){

		vhcile.SetActive (false);
		MainPanel.SetActive (true);
		Soundplay.Play ();
	}

	public void rate(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.Police.Van.Simulator");

	}

	public void privce(){
		Application.OpenURL ("https://sites.google.com/view/exampleapps");

	}
}
