/*
 * Switches the follow camera between five preset views. Values 0 to 4 each pick a target transform
 * and set a follow height and distance; any other value changes nothing.
 */
using UnityEngine;
using EVP;

public class CameraControl : MonoBehaviour {
	
	public VehicleCameraController camera_view;
	public Transform [] camera_targets;
	
	public void CameraViewChange( int value ){
		
		if( value == 0 ){
			
			camera_view.target = camera_targets[0];
			camera_view.smoothFollowSettings.height = 4;
			camera_view.smoothFollowSettings.distance = 13.5f;
			
		}
		
		else if( value == 1 ){
			
			camera_view.target = camera_targets[1];
			camera_view.smoothFollowSettings.height = 3.5f;
			camera_view.smoothFollowSettings.distance = 7;
			
		} 
		
		else if( value == 2 ){
			
			camera_view.target = camera_targets[2];
			camera_view.smoothFollowSettings.height = 6;
			camera_view.smoothFollowSettings.distance = 10;
			
		} 
		
		else if( value == 3 ){
			
			camera_view.target = camera_targets[3];
			camera_view.smoothFollowSettings.height = 2;
			camera_view.smoothFollowSettings.distance = 5;
			
		} 

		else if( value == 4 ){
			
			camera_view.target = camera_targets[4];
			camera_view.smoothFollowSettings.height = 2;
			camera_view.smoothFollowSettings.distance = 5;
			// View 4 also makes that target's rigidbody respond to physics and enables its
			// joystick control. No other view in this method turns either back off.
			camera_targets[4].GetComponent<Rigidbody>().isKinematic = false;
			camera_targets[4].GetComponent<JoyStickCharacter>().enabled = true;
			
			
		} 
		
	}
	
}
