/*
 * Sets up the gameplay scene from two PlayerPrefs keys: ModleNum picks which entry of carmodel is
 * switched on, and level_number picks which entry of levels is shown and where the car starts.
 * Four seconds after setup, load turns on can, checkpint and rccam and turns off main_rcccam and
 * main_rcccam1 to main_rcccam13. Entering a trigger tagged s shows black_panel and hides the
 * wheels, canvacee and every checkpoint, and two seconds later loading switches from rccam to
 * picking_view. A collision with an object tagged coli then restores rccam, the wheels and
 * canvacee, hides every helicopter object and swaps which sound object is active.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class game_play : MonoBehaviour {

	public GameObject droptext;
	public GameObject soundicoil;
	public GameObject soundi;
	public GameObject can;
	public GameObject canvacee;
	public GameObject halicopter14;
	public GameObject halicopter13;
	public GameObject halicopter12;
	public GameObject halicopter11;
	public GameObject halicopter10;
	public GameObject halicopter9;
	public GameObject halicopter8;
	public GameObject halicopter7;
	public GameObject halicopter6;
	public GameObject halicopter5;
	public GameObject halicopter4;
	public GameObject halicopter3;
	public GameObject halicopter2;
	public GameObject checkpint1;
	public GameObject checkpint2;
	public GameObject checkpint3;
	public GameObject checkpint4;
	public GameObject checkpint5;
	public GameObject checkpint6;
	public GameObject checkpint7;
	public GameObject checkpint8;
	public GameObject checkpint9;
	public GameObject checkpint10;
	public GameObject checkpint11;
	public GameObject checkpint12;
	public GameObject checkpint13;
	public GameObject checkpint14;
	public GameObject wheel;
	public GameObject wheel1;
	public GameObject wheel2;
	public GameObject checkpint;
	public GameObject halicopter;
	public GameObject black_panel;
	public GameObject runing_person;
	public GameObject picking_view;
	public GameObject rccam;
	public GameObject main_rcccam;
	public GameObject main_rcccam1;
	public GameObject main_rcccam2;
	public GameObject main_rcccam3;
	public GameObject main_rcccam4;
	public GameObject main_rcccam5;
	public GameObject main_rcccam6;
	public GameObject main_rcccam7;
	public GameObject main_rcccam8;
	public GameObject main_rcccam9;
	public GameObject main_rcccam10;
	public GameObject main_rcccam11;
	public GameObject main_rcccam12;
	public GameObject main_rcccam13;
	public GameObject[] levels;
	public GameObject[] carmodel;
	/// <summary>
	/// Index into carmodel, used by Start and by every position set in level; it is not
	/// range-checked, so the saved ModleNum must be below carmodel.Length.
	/// </summary>
	int carno;

	void Start () {
		// GetInt returns 0 for a key never saved, so a fresh install uses carmodel[0]; jui_scrip
		// saves this key when a car is chosen.
		carno = PlayerPrefs.GetInt ("ModleNum");
		// timeScale carries over between scenes, and at 0 the WaitForSeconds calls in load and
		// loading would never finish.
		Time.timeScale = 1;
		carmodel [carno].SetActive (true);
		level ();




	}

	/// <summary>
	/// Each branch re-reads level_number, which does not change in between, so at most one matches.
	/// Example: 3 turns on levels[3], puts the car at (474, 13, 247) with no rotation and starts
	/// load. A value outside 0 to 13 matches nothing, so no level is shown and load never runs.
	/// </summary>
	void level(){
		
		Time.timeScale = 1;
		if (PlayerPrefs.GetInt ("level_number") == 0) {

			levels [0].SetActive (true);
			carmodel [carno].transform.position = new Vector3 (416f, 18f, 475f);
			carmodel [carno].transform.rotation = Quaternion.Euler (3f, -92f, 0f);
			// Started by name, so renaming load breaks every one of these calls without a compile
			// error.
			StartCoroutine ("load");

		}
		if (PlayerPrefs.GetInt ("level_number") == 1) {

			levels [1].SetActive (true);
			carmodel [carno].transform.position = new Vector3 (71f, 16f, 169f);
			// Euler angles are in degrees; -287 about y is the same heading as 73.
			carmodel [carno].transform.rotation = Quaternion.Euler (0f, -287f, 0f);
			StartCoroutine ("load");

		}
		if (PlayerPrefs.GetInt ("level_number") == 2) {

			levels [2].SetActive (true);
			carmodel [carno].transform.position = new Vector3 (472f, 14f, 27f);
			carmodel [carno].transform.rotation = Quaternion.Euler (-2f, -84f, 0f);
			StartCoroutine ("load");

		}
		if (PlayerPrefs.GetInt ("level_number") == 3) {

			levels [3].SetActive (true);
			carmodel [carno].transform.position = new Vector3 (474f, 13f, 247f);
			carmodel [carno].transform.rotation = Quaternion.Euler (0f, 0f, 0f);
			StartCoroutine ("load");

		}
		if (PlayerPrefs.GetInt ("level_number") == 4) {

			levels [4].SetActive (true);
			carmodel [carno].transform.position = new Vector3 (198f, 13f, 165f);
			carmodel [carno].transform.rotation = Quaternion.Euler (-4f, -264f, -4f);
			StartCoroutine ("load");

		}

		if (PlayerPrefs.GetInt ("level_number") == 5) {

			levels [5].SetActive (true);
			carmodel [carno].transform.position = new Vector3 (472f, 15f, 27f);
			carmodel [carno].transform.rotation = Quaternion.Euler (-8f, -84f, 0f);
			StartCoroutine ("load");

		}
		if (PlayerPrefs.GetInt ("level_number") == 6) {

			levels [6].SetActive (true);
			carmodel [carno].transform.position = new Vector3 (61f, 13f, 424f);
			carmodel [carno].transform.rotation = Quaternion.Euler (0f, 73f, 0f);
			StartCoroutine ("load");

		}
		if (PlayerPrefs.GetInt ("level_number") == 7) {

			levels [7].SetActive (true);
			carmodel [carno].transform.position = new Vector3 (201f, 13f, 164f);
			carmodel [carno].transform.rotation = Quaternion.Euler (4f, 91f, 1f);
			StartCoroutine ("load");

		}
		if (PlayerPrefs.GetInt ("level_number") == 8) {

			levels [8].SetActive (true);
			carmodel [carno].transform.position = new Vector3 (475f, 13f, 252f);
			carmodel [carno].transform.rotation = Quaternion.Euler (0f, 0f, 0f);
			StartCoroutine ("load");

		}
		if (PlayerPrefs.GetInt ("level_number") == 9) {

			levels [9].SetActive (true);
			carmodel [carno].transform.position = new Vector3 (304f, 26f, 341f);
			carmodel [carno].transform.rotation = Quaternion.Euler (5f, 112f, 0f);
			StartCoroutine ("load");

		}
		if (PlayerPrefs.GetInt ("level_number") == 10) {

			levels [10].SetActive (true);
			carmodel [carno].transform.position = new Vector3 (147f, 8f, 444f);
			carmodel [carno].transform.rotation = Quaternion.Euler (-1f, 74f, 0f);
			StartCoroutine ("load");

		}
		if (PlayerPrefs.GetInt ("level_number") == 11) {

			levels [11].SetActive (true);
			carmodel [carno].transform.position = new Vector3 (39f, 12f, 285f);
			carmodel [carno].transform.rotation = Quaternion.Euler (2f, -9f, 0f);
			StartCoroutine ("load");

		}
		if (PlayerPrefs.GetInt ("level_number") == 12) {

			levels [12].SetActive (true);
			carmodel [carno].transform.position = new Vector3 (339f, 15f, 428f);
			carmodel [carno].transform.rotation = Quaternion.Euler (10f, -5f, 1f);
			StartCoroutine ("load");

		}
		if (PlayerPrefs.GetInt ("level_number") == 13) {

			levels [13].SetActive (true);
			carmodel [carno].transform.position = new Vector3 (207f, 13f, 163f);
			carmodel [carno].transform.rotation = Quaternion.Euler (0f, 87f, 0f);
			StartCoroutine ("load");

		}
	}

	/// <summary>
	/// Waits four seconds of scaled time after level places the car, then hands the view to rccam
	/// by disabling all fourteen main_rcccam objects.
	/// </summary>
	IEnumerator load() {

		yield return new WaitForSeconds (4.0f);
		can.SetActive (true);
		checkpint.SetActive (true);
		rccam.SetActive (true);
		main_rcccam.SetActive (false);


		main_rcccam1.SetActive (false);
		main_rcccam2.SetActive (false);
		main_rcccam3.SetActive (false);
		main_rcccam4.SetActive (false);
		main_rcccam5.SetActive (false);
		main_rcccam6.SetActive (false);
		main_rcccam7.SetActive (false);
		main_rcccam8.SetActive (false);
		main_rcccam9.SetActive (false);
		main_rcccam10.SetActive (false);
		main_rcccam11.SetActive (false);
		main_rcccam12.SetActive (false);
		main_rcccam13.SetActive (false);
	}

	/// <summary>
	/// Runs on each entry into a collider tagged s, repeats included, and each entry starts another
	/// loading coroutine.
	/// </summary>
	void OnTriggerEnter(Collider other) {

		if(other.CompareTag("s")){

			// loading does nothing before its wait, so the hides below show this frame and
			// black_panel stays up for the 2 seconds until loading removes it.
			StartCoroutine ("loading");
			black_panel.SetActive (true);
			wheel.SetActive (false);
			wheel1.SetActive (false);
			wheel2.SetActive (false);
			canvacee.SetActive (false);
			// The base checkpint and checkpint1 to checkpint14 are all hidden here;
			// OnCollisionEnter does not turn them back on.
			checkpint.SetActive (false);
			checkpint1.SetActive (false);
			checkpint2.SetActive (false);
			checkpint3.SetActive (false);
			checkpint4.SetActive (false);
			checkpint5.SetActive (false);
			checkpint6.SetActive (false);
			checkpint7.SetActive (false);
			checkpint8.SetActive (false);
			checkpint9.SetActive (false);
			checkpint10.SetActive (false);
			checkpint11.SetActive (false);
			checkpint12.SetActive (false);
			checkpint13.SetActive (false);
			checkpint14.SetActive (false);




		}
	}


	/// <summary>
	/// Swaps rccam for picking_view once the blackout has run, then drops black_panel and hides
	/// runing_person.
	/// </summary>
	IEnumerator loading() {

		yield return new WaitForSeconds (2);
		rccam.SetActive (false);
		picking_view.SetActive (true);
		black_panel.SetActive (false);
		runing_person.SetActive (false);
	}

	/// <summary>
	/// Needs a non-trigger collision, unlike OnTriggerEnter above. Reverses the camera, wheel and
	/// canvacee changes made by OnTriggerEnter and loading, while the checkpoints stay hidden.
	/// </summary>
	void OnCollisionEnter(Collision col){

		if(col.gameObject.CompareTag("coli")){

			droptext.SetActive (true);
			canvacee.SetActive (true);
			rccam.SetActive (true);
			picking_view.SetActive (false);
			halicopter.SetActive (false);
			wheel.SetActive (true);
			wheel1.SetActive (true);
			wheel2.SetActive (true);
			// Together with halicopter above, all fourteen helicopter objects are turned off
			// whichever level is loaded.
			halicopter2.SetActive (false);
			halicopter3.SetActive (false);
			halicopter4.SetActive (false);
			halicopter5.SetActive (false);
			halicopter6.SetActive (false);
			halicopter7.SetActive (false);
			halicopter8.SetActive (false);
			halicopter9.SetActive (false);
			halicopter10.SetActive (false);
			halicopter11.SetActive (false);
			halicopter12.SetActive (false);
			halicopter13.SetActive (false);
			halicopter14.SetActive (false);
			soundicoil.SetActive (true);
			soundi.SetActive (false);

		}
	}


}
