/*
 * Turns this object each frame to face the target picked by target_index. Start sets it by level:
 * 4 picks targets[0], 8 picks [1] and 9 picks [2].
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TransporterTarget : MonoBehaviour
{
	public GameObject[] targets;
	public static int target_index;
	// Use this for initialization
	void Start ()
	{
		// Any other level leaves the static target_index as it was.
		if(LevelSelection.current_level == 4)
		{
			target_index = 0;
		}
		else if(LevelSelection.current_level == 8)
		{
			target_index = 1;
		}
		else if(LevelSelection.current_level == 9)
		{
			target_index = 2;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (targets[target_index] != null)
		{
			transform.LookAt(targets[target_index].transform);
		}
	}
}
