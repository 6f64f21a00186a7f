using UnityEngine;

/// <summary>
/// Turns toward the fire target picked by level: index 0 for level 0, 1 for level 5.
/// </summary>
public class FireTruckTarget : MonoBehaviour {

	public GameObject[] targets;
	/// <summary>
	/// Static and only set for levels 0 and 5, so other levels keep the last value.
	/// </summary>
	public static int target_index;

	// Use this for initialization
	void Start () {
	
		if (LevelSelection.current_level == 0) {
		
			target_index = 0;

		} else if (LevelSelection.current_level == 5) {
		
			target_index = 1;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if (targets [target_index]!= null) {
		
			transform.LookAt (targets [target_index].transform);
		}
	}
}
