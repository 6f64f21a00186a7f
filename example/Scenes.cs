// The build's scenes, made in code with only the objects, names, tags, child order, components
// and field values that the game's scripts find, index or reference.
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static partial class Program
{
	/// <summary>
	/// Every object built here joins the loaded scene, since the GameObject constructor adds it to
	/// Host.objects; an inactive object keeps its whole subtree out of Awake, Start and Update,
	/// because Host.Step checks activeInHierarchy.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject g = new GameObject (name) { tag = tag };
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// Creates the children in the given order, each appended to the parent's child list, so the
	/// array index equals the child index: under Controls, element 1, DriveControls, is child 1.
	/// </summary>
	static GameObject[] Children (GameObject parent, params string[] names) => names.Select (n => Obj (n, parent)).ToArray ();

	/// <summary>
	/// Puts the object at ground height 0 and returns it, so it can be placed inside an array
	/// initializer.
	/// </summary>
	static GameObject At (GameObject g, float x, float z)
	{
		g.transform.position = new Vector3 (x, 0, z);
		return g;
	}

	static GameObject Camera (string name, bool active = true, string tag = "Untagged")
	{
		GameObject g = Obj (name, null, active, tag);
		g.AddComponent<UnityEngine.Camera> ();
		g.AddComponent<AudioSource> ();
		return g;
	}

	/// <summary>
	/// A vehicle starts inactive, so none of its behaviours, including those on children such as
	/// its arrow, runs until something activates it.
	/// </summary>
	static GameObject Vehicle (string name, string tag)
	{
		GameObject g = Obj (name, null, false, tag);
		g.AddComponent<Rigidbody> ().mass = 1500;
		g.AddComponent<Collider> ();
		return g;
	}

	static void BuildMainMenu ()
	{
		// MenuPanel: child 2 the sound button with its muted icon, child 8 the remove-ads button.
		GameObject[] buttons = Children (Obj ("MenuPanel"), "Play", "Setting", "Sound", "MoreApp", "RateUs", "FeedBack", "Exit", "GameLinks", "RemoveAds");
		Obj ("Muted", buttons[2], false);
		GameObject dialogues = Obj ("Dialogues");
		Obj ("ControlSettings", dialogues, false);
		Obj ("ExitDialog", dialogues, false);
		Camera ("MainCamera", tag: "MainCamera");
		Obj ("MainMenu").AddComponent<MainMenu> ();
	}

	static void BuildLevelSelection ()
	{
		GameObject levels = Obj ("Levels", Obj ("LevelPanel"));
		// Level0 to Level9 go under Levels in order, each with one child of the same number: for i
		// = 3, Level3 holding Lock3.
		for (int i = 0; i < 10; i++) Obj ("Lock" + i, Obj ("Level" + i, levels));
		Camera ("MainCamera", tag: "MainCamera");
		Obj ("LevelSelection").AddComponent<LevelSelection> ().lock_dialogue = Obj ("LockDialogue", active: false);
	}

	static void BuildObjective () => Obj ("ObjectiveScene").AddComponent<ObjectiveScene> ().objective = Obj ("ObjectiveText").AddComponent<Text> ();

	static void BuildLoading () => Obj ("LoadingScene").AddComponent<LoadingScene> ();

	static void BuildGamePlay ()
	{
		// The four managers share this object, and components run in the order they were added, so
		// each frame GameManager is called before CameraControl, TimeSystem and VehicleManager.
		GameObject manager = Obj ("LevelManager");
		GameManager game = manager.AddComponent<GameManager> ();
		CameraControl views = manager.AddComponent<CameraControl> ();
		manager.AddComponent<TimeSystem> ().timer = Obj ("Timer").AddComponent<Text> ();
		VehicleManager vehicles = manager.AddComponent<VehicleManager> ();

		// Controls: 0 the pause button, 1 the driving set, 2 the hose set, 3 the joystick set.
		GameObject controls = Obj ("Controls");
		GameObject[] sets = Children (controls, "PauseButton", "DriveControls", "HoseControls", "JoystickControls");
		GameObject[] drive = Children (sets[1], "Gas", "BrakeButton", "Gear", "Left", "Right", "SteeringWheel", "WaterButton");
		drive[6].SetActive (false);
		GameObject joystick = Obj ("Joystick", sets[3]);
		joystick.AddComponent<Joystick1> ();
		// Of the four control sets only PauseButton stays active, so the Joystick1 under
		// JoystickControls reads no touch until that set is shown.
		for (int i = 1; i < 4; i++) sets[i].SetActive (false);

		// Dialogues: 0 pause, 1 video offer, 2 failure, 3 level complete, 4 objective.
		GameObject[] panels = Children (Obj ("Dialogues"), "PausePanel", "VideoPanel", "FailurePanel", "CompletePanel", "ObjectivePanel");
		Children (panels[2], "FailureRestart", "FailureMenu", "FailureVideo");
		Children (panels[3], "CompleteRestart", "CompleteMenu", "Next", "CompleteMoreGames");
		game.objective = Obj ("ObjectiveText", panels[4]).AddComponent<Text> ();
		// All five panels start hidden, and with them their buttons and the objective text.
		foreach (GameObject panel in panels) panel.SetActive (false);

		// Cameras: 0 driving, 1 hose, 2 and 3 the fire views shown first on levels 0 and 5.
		game.cameras = new[] { Camera ("MainCamera", tag: "MainCamera"), Camera ("HoseCamera", false), Camera ("FireCamera0", false), Camera ("FireCamera5", false) };
		// The controller sits on the driving camera, the only one active and tagged MainCamera, so
		// Camera.main returns it until the scripts change which cameras are active.
		views.camera_view = game.cameras[0].AddComponent<VehicleCameraController> ();
		game.clips = new[] { new AudioClip (), new AudioClip (), new AudioClip () };
		// Plain empty root objects, all active; the level 8 animals are put under Level8 further
		// down.
		game.levels = Enumerable.Range (0, 10).Select (i => Obj ("Level" + i)).ToArray ();

		GameObject fireTruck = Vehicle ("FireTruck", "Fire_truck"), ambulance = Vehicle ("Ambulance", "Ambulance"), truck = Vehicle ("Truck", "Truck");
		// Only the fire truck and the ambulance get the EVP controller; the truck gets the
		// CarController below instead.
		fireTruck.AddComponent<VehicleController> ();
		ambulance.AddComponent<VehicleController> ();
		game.fire_truck = fireTruck.GetComponent<Rigidbody> ();
		game.truck = truck;

		// The truck's children 0 and 1 are the ramp parts.
		GameObject[] parts = Children (truck, "Ramp1", "Ramp2", "Cage_part1", "Cage_part2", "Wheels", "Tyres");
		parts[2].AddComponent<DoorHandling> ();
		parts[3].AddComponent<DoorHandling> ();
		// Builds wheel i under Wheels and tyre i under Tyres, so their indices match: for i = 2,
		// Wheel2 with a WheelCollider and Tyre2 holding Rim2.
		for (int i = 0; i < 4; i++) {
			Obj ("Wheel" + i, parts[4]).AddComponent<WheelCollider> ();
			Obj ("Rim" + i, Obj ("Tyre" + i, parts[5]));
		}
		CarController car = truck.AddComponent<CarController> ();
		car.wheels = parts[4];
		car.tyre = parts[5];
		car.enginePower = 1000;
		car.steering_wheel = drive[5].AddComponent<SteeringWheel> ();

		VehicleInput input = controls.AddComponent<VehicleInput> ();
		input.gear_images = new[] { new Sprite { name = "Forward" }, new Sprite { name = "Reverse" } };
		input.gear_img_position = drive[2].AddComponent<Image> ();
		input.audio_source = controls.AddComponent<AudioSource> ();
		input.vehicle_sound = new[] { new AudioClip (), new AudioClip () };
		input.carscript = car;

		Children (Obj ("Doors"), "Door0", "Door1", "Door2", "Door3");
		GameObject cityGate = Obj ("City_door", tag: "City_door"), forestGate = Obj ("Forest_door", tag: "Forest_door");
		cityGate.AddComponent<DoorHandling> ();
		forestGate.AddComponent<DoorHandling> ();

		// Parking sets of the fire truck, the ambulance and the animal truck.
		GameObject[] parking = { Obj ("FireParking", active: false), Obj ("AmbulanceParking", active: false), Obj ("TruckParking", active: false) };
		// All three parking sets start inactive, hiding the pickup, the hospital and the truck's
		// load place inside them; the hospital is also inactive itself, so showing its set alone
		// leaves it hidden.
		GameObject pickup = Obj ("AnimalPickup", parking[1], tag: "Load_animal");
		pickup.AddComponent<Parking> ();
		game.ambulance_parking = Obj ("Hospital", parking[1], false, "Finish");
		game.ambulance_parking.AddComponent<Parking> ();
		GameObject load = Obj ("TruckLoad", parking[2], tag: "Load_animal");
		load.AddComponent<DoorHandling> ();

		game.forest_animals = Enumerable.Range (0, 4).Select (i => Obj ("ForestAnimal" + i)).ToArray ();
		game.city_animals = new[] { Obj ("CityAnimal0"), Obj ("CityAnimal1") };
		game.loaded_animals = new[] { Obj ("LoadedAnimal0"), Obj ("LoadedAnimal1") };

		game.target = Obj ("FireTarget");
		game.fire_arrow = Enumerable.Range (0, 5).Select (i => Obj ("FireArrow" + i, active: false)).ToArray ();
		// The hose is a child of the fire truck, so it and the water particle under it stay
		// inactive while the truck is.
		GameObject hose = Obj ("Hose", fireTruck);
		game.water_particle = Obj ("WaterParticle", hose, false);
		game.water_particle.AddComponent<ParticleCollision> ().particle = Enumerable.Range (0, 3).Select (i => {
			ParticleSystem fire = Obj ("Sparkles" + i).AddComponent<ParticleSystem> ();
			fire.startSize = 10;
			return fire;
		}).ToArray ();
		game.water_particle_enable = hose.AddComponent<WaterParticle> ();
		game.water_particle_enable.particle = game.water_particle;
		// Even while disabled, this behaviour gets Awake once its object is active, but Host.Step
		// gives it no Start or Update until it is enabled.
		game.water_particle_enable.enabled = false;

		// Direction arrows: the fire truck's to its level's gate, the ambulance's to the injured
		// animal and then the hospital, the truck's to its loading place.
		GameObject fireArrow = Obj ("FireTruckArrow", fireTruck, false);
		fireArrow.AddComponent<FireTruckTarget> ().targets = new[] { forestGate, cityGate };
		// Six entries: indices 0 to 4 all point at the pickup and index 5 at the hospital.
		Obj ("AmbulanceArrow", ambulance).AddComponent<AmbulanceTarget> ().targets = new[] { pickup, pickup, pickup, pickup, pickup, game.ambulance_parking };
		Obj ("TruckArrow", truck).AddComponent<TransporterTarget> ().targets = new[] { load, load, load };

		// The two animals of level 8 walk into the truck's cage with the joystick.
		Transform[] animals = new Transform[2];
		// For i = 0, Animal1 gets a non-kinematic body and an enabled JoyStickCharacter; for i =
		// 1, Animal2 gets a kinematic body and a disabled one, so Host.Step gives it no Start or
		// Update until it is enabled.
		for (int i = 0; i < 2; i++) {
			GameObject animal = Obj ("Animal" + (i + 1), game.levels[8], tag: "Animal");
			animal.AddComponent<CharacterController> ();
			animal.AddComponent<Rigidbody> ().isKinematic = i == 1;
			animal.AddComponent<Animation> ();
			JoyStickCharacter character = animal.AddComponent<JoyStickCharacter> ();
			character.moveJoystickObject = joystick;
			character.CharacterToMove = animal;
			character.enabled = i == 0;
			animals[i] = animal.transform;
		}
		// Indices 0 to 2 are the three vehicles, and 3 and 4 are the two level 8 animals.
		views.camera_targets = new[] { fireTruck.transform, ambulance.transform, truck.transform, animals[0], animals[1] };

		vehicles.vehicles = new[] { fireTruck, ambulance, truck };
		vehicles.camera_view = views;
		vehicles.truck_position = new[] { At (Obj ("TruckStart4"), 50, 0), At (Obj ("TruckStart9"), -50, 0) };
		vehicles.parking = parking;
		vehicles.arrow = new[] { fireArrow, fireArrow };

		GameObject roaming = Obj ("RoamingAnimal");
		AnimalMovement movement = roaming.AddComponent<AnimalMovement> ();
		movement.agent = roaming.AddComponent<NavMeshAgent> ();
		// Four corners of a 10 by 10 square at height 0: (10, 0), (10, 10), (0, 10) and (0, 0) in
		// x and z.
		movement.path = new[] { At (Obj ("Path0"), 10, 0), At (Obj ("Path1"), 10, 10), At (Obj ("Path2"), 0, 10), At (Obj ("Path3"), 0, 0) };

		GameObject water = Obj ("Water");
		water.AddComponent<Renderer> ();
		water.AddComponent<Water> ();
		GameObject fps = Obj ("FPS");
		fps.AddComponent<FPS> ().status = fps.AddComponent<Text> ();
	}
}
