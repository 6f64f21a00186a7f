/*
 * Shows the goal text for the level stored in LevelSelection.current_level, and moves on to the
 * next scene when the player confirms. Start hides the banner, shows an interstitial and then
 * fills the Text. OkBtn loads the scene whose build index follows the loaded one.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveScene : MonoBehaviour
{

	public Text objective;
	// Use this for initialization
	void Start ()
	{
		MoPubAds.hideBanner();
		MoPubAds.showAd (MoPubAds._interstitialOnStartId);
		// Levels 0 and 5 share one text. A level outside 0–9 leaves the Text as it was set in the
		// scene.
		if (LevelSelection.current_level == 0 || LevelSelection.current_level == 5)
		{
			objective.text = "Drive Fire Truck towards the Zoo.";
		} 
	else if (LevelSelection.current_level == 1 ||  LevelSelection.current_level == 2 || LevelSelection.current_level == 3 || LevelSelection.current_level == 6 || LevelSelection.current_level == 7)
		{
			objective.text = "Drive Ambulance to the Fire Area.";
		}
		else if (LevelSelection.current_level == 4)
		{
			objective.text = "Drive Animal Truck towards the City Zoo";
		}
		else if (LevelSelection.current_level == 8)
		{
			objective.text = "Drive Animal Truck and Load the Animal.";
		}
		else if (LevelSelection.current_level == 9)
		{
			objective.text = "Drive Animal Truck towards the Forest Zoo.";
		}
	}

	public void  OkBtn()
	{
		Application.LoadLevel (Application.loadedLevel +1);
		
	}
	
}
