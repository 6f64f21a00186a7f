/*
 * Starts loading the GamePlay scene asynchronously as this scene starts.
 */
using System.Collections;
using UnityEngine;

public class LoadingScene : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {

		AsyncOperation async = Application.LoadLevelAsync ("GamePlay");
		yield return async;
	}
}
