/*
 * Turns this object each frame to face one target, picked in Start from the current level: levels
 * 1, 2, 3, 6 and 7 give indexes 0 to 4.
 */
using UnityEngine;

public class AmbulanceTarget : MonoBehaviour {

	public GameObject[] targets;
	public static int target_index;


	// Use this for initialization
	void Start () {
		if ( LevelSelection.current_level == 1 )
		{
			target_index = 0;
		}

		else if ( LevelSelection.current_level == 2 )
		{
			target_index = 1;
		}

		else if ( LevelSelection.current_level == 3 )
		{
			target_index = 2;
		}

		else if ( LevelSelection.current_level == 6 )
		{
			target_index = 3;
		}

		else if ( LevelSelection.current_level == 7 )
		{
			target_index = 4;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// Other levels keep the static index's previous value. If the chosen target is null or
		// destroyed, the sixth entry is faced instead.
		if ( targets [ target_index ] != null )
		{
			transform.LookAt ( targets [ target_index ].transform );

		}

		else
		{
			transform.LookAt ( targets [ 5 ].transform );
		}

	}

}
