/*
 * Opens level-specific gates and runs the truck-loading sequence when other colliders enter this
 * trigger. Start caches the "Doors" object and the GameManager and CameraControl on
 * "LevelManager", then pre-rotates door children on levels 4 and 9. OnTriggerEnter chooses a
 * branch from this object's tag or name, the other collider's tag and
 * LevelSelection.current_level. The static truck field links instances: the level-8 Load_animal
 * branch stores it, and the Cage_part1 and Cage_part2 branches read it, so those cages must be
 * reached after the truck has loaded.
 */
using UnityEngine;

public class DoorHandling : MonoBehaviour {

	private GameObject doors;
	private GameManager manager;
	private CameraControl camera_view;

	/// <summary>
	/// Static so every DoorHandling instance shares the truck captured on level 8; it stays null
	/// until then, and both cage branches use it.
	/// </summary>
	private static GameObject truck;

	// Use this for initialization
	void Start () {
	
		doors = GameObject.Find ("Doors");
		manager = GameObject.Find ("LevelManager").GetComponent <GameManager> ();
		camera_view = GameObject.Find ("LevelManager").GetComponent <CameraControl> ();

		// Level 4 starts with children 2 and 3 already in the pose the Forest_door branch sets,
		// and level 9 starts with children 0 and 1 as the City_door branch sets them.
		if (LevelSelection.current_level == 4) {
		
			doors.gameObject.transform.GetChild (2).rotation = Quaternion.Euler (new Vector3 (0, 270, 0));
			doors.gameObject.transform.GetChild (3).rotation = Quaternion.Euler (new Vector3 (0, 90, 0));
		
		} else if (LevelSelection.current_level == 9) {
		
			doors.gameObject.transform.GetChild (0).localRotation = Quaternion.Euler (new Vector3 (0, -180, 0));
			doors.gameObject.transform.GetChild (1).localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
		}
	}

	// On Door Trigger collide with Truck/Ambulance/Firetruck...
	void OnTriggerEnter (Collider other) {
	
		Debug.Log (this.tag + " 1 " + other.tag);

		// Because && binds tighter than ||, this reads as City_door AND (Truck on level 4, 8 or 9,
		// OR Fire_truck on 5, OR Ambulance on 6 or 7); e.g. an Ambulance on level 6 opens the city
		// gate, a Truck on level 5 falls through to later branches.
		if (this.tag == "City_door" && (other.tag == "Truck" && ( LevelSelection.current_level == 4 || LevelSelection.current_level == 8 || LevelSelection.current_level == 9)
				|| (other.tag == "Fire_truck" && LevelSelection.current_level == 5) || (other.tag == "Ambulance" && ( LevelSelection.current_level == 6 || LevelSelection.current_level == 7)))) {
			
					Debug.Log ("2 ");

					doors.gameObject.transform.GetChild (0).localRotation = Quaternion.Euler (new Vector3 (0, -180, 0));
				    doors.gameObject.transform.GetChild (1).localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
					// Removing the trigger makes the gate open once only; Destroy takes effect at
					// the end of the frame, so the next line still runs.
					Destroy (this.gameObject);

					// On a fire-truck level passing the gate hands over to DestroyTargets, which
					// shows the objective and hides the target.
					if(other.tag == "Fire_truck"){ manager.DestroyTargets (); }
		
		} else if (this.tag == "Forest_door" && (other.tag == "Truck" && (LevelSelection.current_level == 4 || LevelSelection.current_level == 9)
				|| (other.tag == "Fire_truck" && LevelSelection.current_level == 0) || (other.tag == "Ambulance" && (LevelSelection.current_level == 1 || LevelSelection.current_level == 2 || LevelSelection.current_level == 3)))) {
			
					Debug.Log ("3");

					// Sets world rotation, whereas the city branch sets local rotation.
					doors.gameObject.transform.GetChild (2).rotation = Quaternion.Euler (new Vector3 (0, 270, 0));
					doors.gameObject.transform.GetChild (3).rotation = Quaternion.Euler (new Vector3 (0, 90, 0));
					Destroy (this.gameObject);

					if(other.tag == "Fire_truck"){ manager.DestroyTargets (); }
		}else if (this.tag == "Load_animal" && other.tag == "Truck" && LevelSelection.current_level != 8) {

			// The trigger is kept, so each further truck contact calls the level-complete panel
			// again.
			manager.ActivePanel (3);

		} else if (this.tag == "Load_animal" && other.tag == "Truck" && LevelSelection.current_level == 8) {

			// Level 8 plays a loading sequence instead: freeze the truck, disable driving and
			// switch to control set 3 and camera view 3, the first animal.
			Destroy (this.gameObject);
			
			DoorHandling.truck = other.gameObject;

			// Character Handling 

			Rigidbody rb = truck.transform.GetComponent <Rigidbody> ();
			// Freezing the body and disabling CarController holds the truck still for the loading
			// sequence.
			rb.constraints = RigidbodyConstraints.FreezeAll;
			truck.transform.GetComponent <CarController> ().enabled = false;

			truck.transform.GetChild (0).localRotation = Quaternion.Euler (new Vector3 (0, 0, 120));
			// The 0.017 y-scale is undone to 0.0099 by the Cage_part1 branch.
			truck.transform.GetChild (0).localScale  = new Vector3 (0.0099f, 0.017f, 0.0099f);

			manager.VehicleControlsHandling (3);
			camera_view.CameraViewChange (3);

		} else if (this.name == "Cage_part1" && other.tag == "Animal") {
		
			// The animal loses its animation, physics and joystick control, then is parented to
			// the cage at a fixed local offset so it moves with it.
			other.gameObject.transform.GetComponent <Animation> ().enabled = false;

			Rigidbody rb = other.gameObject.transform.GetComponent <Rigidbody> ();
			rb.constraints = RigidbodyConstraints.FreezeAll;

			other.gameObject.transform.GetComponent <JoyStickCharacter> ().enabled = false;

			other.transform.parent = this.transform;
			other.transform.localPosition = new Vector3 (-0.1f, 2.15f, 1.69f);

			// Character Handling ..
			truck.transform.GetChild (0).localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
			truck.transform.GetChild (0).localScale  = new Vector3 (0.0099f, 0.0099f, 0.0099f);

			truck.transform.GetChild (1).localRotation = Quaternion.Euler (new Vector3 (0, 0, 130));
			truck.transform.GetChild (1).localScale  = new Vector3 (0.0099f, 0.017f, 0.0099f);

			camera_view.CameraViewChange (4);
		
		} else if (this.name == "Cage_part2" && other.tag == "Animal") {

			truck.transform.GetChild (1).localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
			truck.transform.GetChild (1).localScale  = new Vector3 (0.0099f, 0.0099f, 0.0099f);

			// Final step: child 1 back to rest, camera view 2, then the level-completed panel.
			camera_view.CameraViewChange(2);
			manager.ActivePanel (3);
		}
	}
}
