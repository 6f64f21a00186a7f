/*
 * Runs the level select menu: it shows a start interstitial while the ad flag is set, locks
 * buttons above the saved LevelNumber, and stores the chosen level in static current_level, which
 * later scenes read. Level number 0 is the default when nothing is saved, leaving only the first
 * level open.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	public static int current_level;
	public GameObject lock_dialogue;

	// Map the locking gameobject..
	private GameObject levels_lock;

	// AudioSource..
	private AudioSource audio_source;

	private int level_range;
	
	// Use this for initialization
	void Start () {
		// prevents all mediations seeing if they should request an ad
		if (PlayerPrefs.GetInt ("shouldShowAd") != 0) { 
			
			MoPubAds.showAd (MoPubAds._interstitialOnStartId);
			
		}
		
		levels_lock = GameObject.Find ("Levels");
		audio_source = Camera.main.GetComponent<AudioSource> ();
		level_range = PlayerPrefs.GetInt ("LevelNumber");

		// Ten buttons; child 0 of each is its lock overlay, e.g. LevelNumber 2 unlocks 0 to 2 and
		// locks 3 to 9.
		for (int i = 0; i < 10; i++) {
		
			if (level_range < i) {
			
				levels_lock.gameObject.transform.GetChild (i).gameObject.transform.GetChild (0).gameObject.SetActive (true);
			
			} else {
			
				levels_lock.gameObject.transform.GetChild (i).gameObject.transform.GetChild (0).gameObject.SetActive (false);
			}
		}
		
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			
			audio_source.mute = true;
		}
	}

	// Selecting Levels..
	public void LevelSelect(int value) {

		// A locked choice hides the whole level panel and shows the lock dialogue;
		// LockDialogueCancel reverses both.
		if (level_range >= value) {
			current_level = value;
			Application.LoadLevel (Application.loadedLevel + 1);
		} else {
		
			levels_lock.gameObject.transform.parent.gameObject.SetActive (false);
			lock_dialogue.SetActive (true);
		
		}
	}

	public void LockDialogueCancel() {
	
		levels_lock.gameObject.transform.parent.gameObject.SetActive (true);
		lock_dialogue.SetActive (false);
	}

	// On Back Button..
	public void Back() {
		
		Application.LoadLevel ("MainMenu");
	
	}
}
