/*
 * Runs one gameplay scene: it activates only the level object matching
 * LevelSelection.current_level, picks cameras, on-screen controls and audio, and opens the pause,
 * result and objective dialogues. Children of "Controls" and "Dialogues" are addressed by index;
 * the index passed to ActivePanel and DeactivePanel is the Dialogues child shown or hidden.
 * DoorHandling and UI buttons call in through the public methods. audio_source holds one source
 * per camera and is filled in Start, so methods that use it need Start to have run. is_loaded is
 * set by Load and failure and read by WatchVideo and ActivePanel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {

	private GameObject gameplay_controls;
	private GameObject gameplay_dialogues;

	/// <summary>
	/// Static so the MainMenu choice (0 buttons, 1 tilt, 2 steering) carries over the scene load;
	/// PauseHandling can change it here.
	/// </summary>
	public static int input_choice;

	// Particle Fire Trucks..
	public GameObject water_particle;
	public Rigidbody fire_truck;

	// Camera..
	public GameObject[] cameras;

	// Water Particle Trucks..
	public WaterParticle water_particle_enable;

	// Animals..
	public GameObject[] forest_animals;
	public GameObject[] city_animals;

	// Ambulance..
	public GameObject ambulance_parking;

	// Levels..
	public GameObject[] levels;

	// Objective..
	public Text objective;
	/// <summary>
	/// LoadAnimal picks the name as current_level - 1 below level 5 and current_level - 4 from
	/// level 5 up; e.g. level 2 gives Gorilla, level 7 gives Lion.
	/// </summary>
	private string[] animals = new string[4];

	// Loaded Animal in the Truck..
	public GameObject[] loaded_animals;
	public GameObject truck;

	// AudioSource..
	private AudioSource[] audio_source;

	// Audio clips..
	public AudioClip[] clips;

	// Particle Target....
	public GameObject target;

	// Fire Arrows....
	public GameObject[] fire_arrow;

	public bool is_loaded;

	void Awake () {

		//load the reward video
		MoPubAds.requestRewardVideo (MoPubAds._HeyZappVideoRewardId);
		MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId);
		// MainMenu and LevelSelection show their ads only while this preference is not 0.
		PlayerPrefs.SetInt ("shouldShowAd", 1);

	}

	// Use this for initialization
	void Start () {
		
		gameplay_controls = GameObject.Find ("Controls");
		gameplay_dialogues = GameObject.Find ("Dialogues");
		
		MoPubAds.destroyAd (MoPubAds._locMainMenuScene);

		// Initailizing...
		audio_source = new AudioSource[cameras.Length];
		
		// Only the level whose index equals current_level stays active.
		for (int i = 0; i < levels.Length; i++) {
			
			if(LevelSelection.current_level == i)
			{ levels[i].SetActive (true); }
			else{ levels[i].SetActive (false); } }
		
		// Objective of Gameplay..
		
		animals [0] = "Fox";
		animals [1] = "Gorilla";
		animals [2] = "Zebra";
		animals [3] = "Lion";
		
		// Audio Source..
		
		for (int i = 0; i < audio_source.Length; i++) {
			
			audio_source[i] = cameras[i].GetComponent <AudioSource> ();
			
		}
		
		// A stored Sound value of 1 means muted; MainMenu.Sound toggles it.
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			
			for(int i = 0; i < audio_source.Length; i++)
			{
				audio_source [i].mute = true;
			}
		}	
		
		// Fire-truck levels 0 and 5 open on intro camera 2 or 3; MainCameraActive returns to
		// camera 0 after 3 seconds and waitForArrowActive shows arrows after 5.
		if (LevelSelection.current_level == 0 || LevelSelection.current_level == 5) {
			
			cameras [0].SetActive (false);
			StartCoroutine (waitForArrowActive ());
			if (LevelSelection.current_level == 0) {
				cameras [2].SetActive (true);
			} else {
				cameras [3].SetActive (true);
			}

			gameplay_controls.gameObject.transform.GetChild (1).gameObject.transform.GetChild (6).gameObject.SetActive (true);
			StartCoroutine (MainCameraActive ());

		} else {
			
			VehicleControlsHandling (1);
		}
		
		// Applies input_choice to control set 1 before play starts.
		ControlSwitching ();
		
		// Levels 9 and 4 begin with an animal already parented to the truck at a fixed local pose.
		if (LevelSelection.current_level == 9) {
			
			loaded_animals [0].transform.parent = truck.transform;
			loaded_animals [0].transform.localPosition = new Vector3 (115.98f, 72.94f, 1574f);
			loaded_animals [0].transform.localRotation = Quaternion.Euler (new Vector3 (0, 275.672f, 359.84f));

		} else if (LevelSelection.current_level == 4) {
			
			loaded_animals [1].transform.parent = truck.transform;
			loaded_animals [1].transform.localPosition = new Vector3 (0.43f, 2.3f, 1.02f);
			loaded_animals [1].transform.localRotation = Quaternion.Euler (new Vector3 (0, 270, 0));
		}
	}

	// Update is called once per frame
	void Update () {

		// Checked every frame so the two dialogue buttons hide as soon as RemoveAds becomes 1,
		// without a reload.
		if (PlayerPrefs.GetInt ("RemoveAds") == 1) {

			gameplay_dialogues.gameObject.transform.GetChild (3).gameObject.transform.GetChild (3).gameObject.SetActive (false);
			gameplay_dialogues.gameObject.transform.GetChild (2).gameObject.transform.GetChild (2).gameObject.SetActive (false);
		}
	}

	IEnumerator MainCameraActive() {
		// suspend execution for 3 seconds
		yield return new WaitForSeconds (3);
		
		cameras [0].SetActive (true);
		cameras [2].SetActive (false);
		cameras [3].SetActive (false);

		VehicleControlsHandling (1);
	}

	// Assigning Controls to Controller..
	public void VehicleControlsHandling (int value) {
		
		// Touches only Controls children 1 to 3; a value outside 1..3 hides all three, e.g.
		// DoorHandling passes 3 to show only set 3.
		for (int i = 1; i < 4; i++) {
			
			if (value == i) {
				gameplay_controls.gameObject.transform.GetChild (i).gameObject.SetActive (true);
			} else {
				gameplay_controls.gameObject.transform.GetChild (i).gameObject.SetActive (false);
			}
		}
	}

	// Names of the Button..
	public void PauseHandling(string name) {
		
		// Input names set the choice and then take the else branch below, closing panel 0 and
		// re-running ControlSwitching.
		if (name == "Buttons") { input_choice = 0; }
		else if (name == "Tilt") { input_choice = 1; }
		else if (name == "Steering") { input_choice = 2; }
		
		// Pause opens panel 0, which freezes time through ActivePanel's default branch; Resume
		// only closes the panel.
		if (name == "Pause") {
			MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
			ActivePanel (0);
		}
		else {

			DeactivePanel (0);
			
			if (name != "Resume") {
				ControlSwitching ();
			}
		}
	}

	// Control Selection.....
	private void ControlSwitching(){
		
		// Children 3 to 5 of control set 1: choice 0 shows 3 and 4, choice 2 shows 5, choice 1
		// hides all three.
		for (int i = 3; i < 6; i++) {
			
			if (input_choice == 0 && i < 5) {
				
				gameplay_controls.gameObject.transform.GetChild (1).gameObject.transform.GetChild (i).gameObject.SetActive (true);
				
			} else if (input_choice == 2 && i == 5) {
				
				gameplay_controls.gameObject.transform.GetChild (1).gameObject.transform.GetChild (i).gameObject.SetActive (true);

			} else {
				
				gameplay_controls.gameObject.transform.GetChild (1).gameObject.transform.GetChild (i).gameObject.SetActive (false);
			}
			
		}
		
	}

	public void ControlsHandling(string name) {
		
		if (name == "Restart") {
			
			// Panels set timeScale to 0 and the value outlives a scene load, so each exit restores
			// it first.
			Time.timeScale = 1;
			Application.LoadLevel (Application.loadedLevel);
			
		} else if (name == "MainMenu") {
			
			Time.timeScale = 1;
			Application.LoadLevel (0);
			
		} else if (name == "Next") {
			
			Time.timeScale = 1;
			// current_level is static, so the increment reaches the scene loaded next.
			LevelSelection.current_level++;
			Application.LoadLevel (Application.loadedLevel - 2);
			
		} else if (name == "Objective_ok") {
			
			Time.timeScale = 1;
			// Closes the objective dialogue opened by LoadAnimal or DestroyTargets and resumes
			// time.
			ambulance_parking.SetActive (true);
			gameplay_dialogues.gameObject.transform.GetChild(4).gameObject.SetActive (false);
		}

	}

	public void Load() {
		is_loaded = true;
		Debug.Log (" 1 " + is_loaded);
	}

	public void failure() {
		is_loaded = false;
		Debug.Log (" 2 " + is_loaded);
	}

	public void FailureToShow() {
		Debug.Log (" 3 " + is_loaded);
		ActivePanel (2);
	}

	// For Video Ads....
	public void VideoComplete()
	{
		// The reward sets TimeSystem's time to 60 and its check flag, then closes panel 1.
		TimeSystem.time = 60;
		TimeSystem.check = true;

		DeactivePanel (1);
	}

	public void WatchVideo()
	{
		if (is_loaded) {
			MoPubAds.showRewardVideo (MoPubAds._HeyZappVideoRewardId);
		} else {
			ActivePanel (2);
		}
	}

	// Game Panels of Level Completing...
	public void ActivePanel(int index) {
		
		// Level Completed..
		if (index == 3) {
			
			// Index 3 means level completed: clip 1 plays on source 0, other sources are muted,
			// and LevelNumber rises only when this is the furthest level reached; e.g. LevelNumber
			// 3 on level 3 becomes 4, replaying level 1 leaves it, level 9 never raises it.
			MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
			audio_source[0].PlayOneShot(clips[1]);
			SoundHandling(0);
			int level_no = PlayerPrefs.GetInt ("LevelNumber");
			
			// Setting the level no When user completes;
			if(level_no == LevelSelection.current_level && LevelSelection.current_level!= 9)
			{PlayerPrefs.SetInt("LevelNumber",LevelSelection.current_level + 1);}
			
			// Final Dialogue ..
			if (LevelSelection.current_level == 9) {
				
				gameplay_dialogues.gameObject.transform.GetChild (3).gameObject.transform.GetChild (2).gameObject.SetActive (false);
			}


		} else if(index == 2)
		{
			// Index 2 plays clip 0 on source 0 and mutes the rest.
			MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
			audio_source[0].PlayOneShot(clips[0]);
			SoundHandling(0);
		}
		else
		{
			// Every other index freezes time and mutes all sources, since -1 matches no source.
			Time.timeScale = 0;
			SoundHandling (-1);
		}

		// Panel 1 is swapped for panel 2 when no video is loaded; time is already frozen by the
		// branch above.
		if (index == 1 && !is_loaded) {
			Debug.Log (is_loaded);
			index = 2;
		}
		
		gameplay_dialogues.gameObject.transform.GetChild (index).gameObject.SetActive (true);
		// Controls stay hidden while any panel is open; DeactivePanel brings them back.
		gameplay_controls.SetActive (false);
	}

	public void DeactivePanel(int index) {
		
		Time.timeScale = 1;
		gameplay_dialogues.gameObject.transform.GetChild (index).gameObject.SetActive (false);
		gameplay_controls.SetActive (true);

		// Back in play the sources sound again, unless the sound setting mutes them.
		bool muted = PlayerPrefs.GetInt ("Sound") == 1;
		for (int i = 0; i < audio_source.Length; i++)
		{	audio_source[i].mute = muted;	}
	}

	private void SoundHandling (int value) {
		
		// Only mutes; the source at index value keeps whatever state it had, so SoundHandling(0)
		// leaves source 0 as it was.
		for (int i = 0; i < audio_source.Length; i++) {
			
			if (value != i)
			{	audio_source[i].mute = true;	}
			
		}
	}

	// Water Particle enabling..
	public void WaterParticleHandling(int value) {

		bool check = false;
		// Value 0 stops the spray and frees the truck, 1 starts it and pins the truck; any other
		// value only hides the spray and its camera and controls.
		if (value == 0) {
			audio_source [1].Stop ();
			fire_truck.constraints = RigidbodyConstraints.None;

			check = false;

		} else if (value == 1) {
			audio_source [1].clip = clips [2];
			audio_source [1].Play ();
			fire_truck.constraints = RigidbodyConstraints.FreezePosition;
			
			check = true;
		}
		
		water_particle.SetActive (check);
		water_particle_enable.enabled = check;
		
		// Cameras 0 and 1, and control sets 1 and 2, swap in step with the spray.
		cameras [0].SetActive (!check);
		cameras [1].SetActive (check);
		
		gameplay_controls.gameObject.transform.GetChild (1).gameObject.SetActive (!check);
		gameplay_controls.gameObject.transform.GetChild (2).gameObject.SetActive (check);
	}

	// Loading Animal in a truck.......
	public void LoadAnimal() {

		DestroyClone ();
		
		int index;
		// E.g. level 2 hides forest_animals[1] and names Gorilla; level 7 hides city_animals[1]
		// and names Lion.
		if (LevelSelection.current_level < 5) {
			index = LevelSelection.current_level - 1;
			forest_animals [LevelSelection.current_level - 1].SetActive (false);
		} else {
			index = LevelSelection.current_level - 4;
			city_animals [LevelSelection.current_level - 6].SetActive (false);
		}
		
		gameplay_dialogues.gameObject.transform.GetChild (4).gameObject.SetActive (true);
		objective.text = "Take the Injuried " + animals [index] + " to the Hospital ";
		
		// Time stays frozen until Objective_ok resumes it.
		Time.timeScale = 0;
	}
	
	public void DestroyClone() {
		// Matches this exact object name; only the one object Find returns is removed.
		GameObject clon = GameObject.Find ("Item[Button](Clone)");
		if (clon != null) {
			Destroy (clon);
			Debug.Log ("Clone");
		}
	}

	// For Level 1 & Level 6
	public void DestroyTargets() {
		
		gameplay_dialogues.gameObject.transform.GetChild (4).gameObject.SetActive (true);
		objective.text = " Extinguish the Fire. ";
		
		target.SetActive (false);
		
		Debug.Log ("Target ");
	}

	IEnumerator waitForArrowActive() {
		
		yield return new WaitForSeconds (5);
		
		// Five arrows: level 0 shows 0 to 2, level 5 shows 3 and 4, any other level hides all.
		for (int i = 0; i < 5; i++) {
			
			if (LevelSelection.current_level == 0 && i < 3) {
				
				fire_arrow [i].SetActive (true);
			} else if (LevelSelection.current_level == 5 && i > 2) {
				
				fire_arrow [i].SetActive (true);
			} else {
				
				fire_arrow [i].SetActive (false);
			}
		}
	}
}
