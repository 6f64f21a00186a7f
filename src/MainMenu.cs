/*
 * Drives the main menu: Awake prepares the ad units, Start finds the menu panel and dialogues and
 * mirrors the saved Sound setting, and button handlers open the settings and exit dialogues or
 * load scenes. Dialogues child 0 is the settings dialogue, whose buttons set
 * GameManager.input_choice, and child 1 is the exit confirmation. Sound state persists in
 * PlayerPrefs, where 1 means muted.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	private GameObject main_menu_buttons;
	private GameObject main_menu_dialogues;
	private AudioSource audio_source;
	
	void Awake () {

		//initialize the reward video
		MoPubAds.initializeRewardVideo (MoPubAds._HeyZappVideoRewardId);

		// The banner appears only while shouldShowAd is not 0; GameManager sets it to 1.
		if (PlayerPrefs.GetInt ("shouldShowAd") != 0) { 
			MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
		}
		MoPubAds.loadAd (MoPubAds._interstitialOnStartId);


	}

	// Use this for initialization
	void Start () {
		
		main_menu_buttons = GameObject.Find ("MenuPanel");
		main_menu_dialogues = GameObject.Find ("Dialogues");
		audio_source = Camera.main.GetComponent <AudioSource> ();


		AGameUtils.initAnalytics();


		if (PlayerPrefs.GetInt ("shouldShowAd") != 0) { 
			
			MoPubAds.showAd (MoPubAds._interstitialOnStartId);
			   
		}

		// Sound on or off
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			audio_source.mute = true;

			// Child 0 of menu child 2 is the muted indicator; Sound keeps it in step with the
			// preference.
			main_menu_buttons.gameObject.transform.GetChild (2).gameObject.transform.GetChild (0).gameObject.SetActive (true);
			
		}

	}


	// Update is called once per frame
	void Update () {

		// Checked every frame so menu child 8 hides once RemoveAds becomes 1.
		if (PlayerPrefs.GetInt ("RemoveAds") == 1) {

			main_menu_buttons.gameObject.transform.GetChild (8).gameObject.SetActive (false);
		}
	}


	// Open Our Game Links
	public void OpenGameLinks(string _gamelink) {

		Application.OpenURL (_gamelink);

	}

	// Game Controllers
	public void Setting(){
		
		main_menu_buttons.SetActive (false);
		main_menu_dialogues.gameObject.transform.GetChild (0).gameObject.SetActive (true);

	}
	
	public void Buttons() {

		// Static, so the choice reaches GameManager in the gameplay scene, where ControlSwitching
		// reads it.
		GameManager.input_choice = 0;

		main_menu_buttons.SetActive (true);
		main_menu_dialogues.gameObject.transform.GetChild (0).gameObject.SetActive (false);
	}
	
	public void Tilt() {

		GameManager.input_choice = 1;
		
		main_menu_buttons.SetActive (true);
		main_menu_dialogues.gameObject.transform.GetChild (0).gameObject.SetActive (false);
	
	}
	
	public void Steering() {
		
		GameManager.input_choice = 2;
		
		main_menu_buttons.SetActive (true);
		main_menu_dialogues.gameObject.transform.GetChild (0).gameObject.SetActive (false);
	
	}

	// On Sound Button
	public void Sound() {

		// Toggles between 0 and 1; any other stored value leaves everything unchanged.
		int sound = PlayerPrefs.GetInt ("Sound");

		if (sound == 0) {

			main_menu_buttons.gameObject.transform.GetChild (2).gameObject.transform.GetChild (0).gameObject.SetActive (true);

			audio_source.mute = true;
			PlayerPrefs.SetInt("Sound", 1);
		}
		else if (sound == 1) {

			main_menu_buttons.gameObject.transform.GetChild (2).gameObject.transform.GetChild (0).gameObject.SetActive (false);
		
			audio_source.mute = false;
			PlayerPrefs.SetInt("Sound", 0);
		}
	}
	
	// When User wants to Exit From Game
	public void Exit(){
		
		MoPubAds.showAd (MoPubAds._interstitialOnStartId);

		main_menu_buttons.SetActive (false);
		main_menu_dialogues.gameObject.transform.GetChild (1).gameObject.SetActive (true);

	}
	
	public void ExitYes() {
		
		main_menu_buttons.SetActive (true);
		main_menu_dialogues.gameObject.transform.GetChild (1).gameObject.SetActive (false);
		// Application.Quit has no effect in the editor.
		Application.Quit ();
	}
	
	public void ExitNo() {
		
		main_menu_buttons.SetActive (true);
		main_menu_dialogues.gameObject.transform.GetChild (1).gameObject.SetActive (false);
	}
	
	// More Apps
	public void MoreApp() {

		AGameUtils.moreAppsLink();
	}

	// Send a Feed Back..
	public void FeedBack () {

		AGameUtils.SendFeedbackMail();
	}

	// Rate US
	public void RateUs() {
		
		AGameUtils.rateUsLink ();
	}

	// On Play Button
	public void Play() {

		// Loaded by scene name, so the scene must be in the build settings.
		Application.LoadLevel ("LevelSelection");
	}
}
