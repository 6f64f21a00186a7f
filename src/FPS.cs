using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts frames and refreshes the displayed rate update_rate times per second.
/// </summary>
public class FPS : MonoBehaviour {

	float update_rate = 4.0f;  
	
	private float frame_count = 0;
	private float next_update = 0;
	private float fps = 0;
	
	public Text status;

	//Set the current Time as next update time at start
	void Start(){
		next_update = Time.time;
	}
	
	// Called every frame
	void Update() {
		frame_count++;
		
		if (Time.time > next_update) 
		{
			next_update += 1 / update_rate ;
			
			// Frames in a quarter-second window times 4; for example 15 frames gives 60.
			fps = frame_count * update_rate ;
			
			frame_count = 0;
		}
	}

	//After all other GUI Is updated
	void LateUpdate () {
		
		status.text = " " + fps;
		
	}  
	
}
