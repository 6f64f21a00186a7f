/*
 * Drives the game through text commands given to Program.Run, such as "send Object Method arg",
 * "wait seconds", "enter Trigger Vehicle", "hit Particle Target" and "touch phase x y". Each test
 * first calls Start to reset saved progress, usually walks the menus with Play, then checks which
 * objects are active, UI texts, PlayerPrefs, Time.timeScale and wheel collider values. The prefs
 * file and static fields such as GameManager.input_choice outlive a single test, so Start must
 * come before any Play.
 */
using System.IO;
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests drive the example's scenes as the host does. The game keeps static state, so they run
// one at a time (one class), each from cleared PlayerPrefs.
public class GameTests
{
	static void Run (params string[] lines)
	{
		// Commands run strictly in the given order, so each one sees the scene state left by the
		// one before.
		foreach (string line in lines) Program.Run (line);
	}

	static GameObject Find (string name) => Program.Find (name);
	/// <summary>
	/// activeInHierarchy is false when any parent is inactive, so a panel inside a hidden parent
	/// counts as not shown.
	/// </summary>
	static bool Active (string name) => Find (name).activeInHierarchy;
	static string Text (string name) => Find (name).GetComponent<Text> ().text;
	/// <summary>
	/// Reads one value from the colliders on Wheel0 to Wheel3, in index order. In these tests
	/// Wheel0 and Wheel1 are the steered pair and Wheel2 and Wheel3 get rear-drive torque.
	/// </summary>
	static float[] Wheels (System.Func<WheelCollider, float> value) => Enumerable.Range (0, 4).Select (i => value (Find ("Wheel" + i).GetComponent<WheelCollider> ())).ToArray ();

	// Starts the game with progress saved up to the given level.
	static void Start (int saved = 9)
	{
		// Deleting the stored prefs first drops sound, drive and level choices left by an earlier
		// test. The level number is set afterwards, so it is the only saved value.
		File.Delete ("PlayerPrefs.txt");
		PlayerPrefs.SetInt ("LevelNumber", saved);
		Program.Start ();
	}

	/// <summary>
	/// The final one-second wait gives the objective, loading and gameplay scenes time to switch.
	/// The objective test shows this takes two short steps.
	/// </summary>
	static void Play (int level, string controls = "Buttons") => Run ("send MainMenu " + controls, "send MainMenu Play",
		"send LevelSelection LevelSelect " + level, "send ObjectiveScene OkBtn", "wait 1");

	/// <summary>
	/// Each fire takes five hits and then a 1.1 second wait, after which the fire object is gone.
	/// Fires are handled one after another, so the completion check runs only once the last one is
	/// out.
	/// </summary>
	static void PutOut (params string[] fires)
	{
		foreach (string fire in fires)
			Run ("hit WaterParticle " + fire, "hit WaterParticle " + fire, "hit WaterParticle " + fire, "hit WaterParticle " + fire, "hit WaterParticle " + fire, "wait 1.1");
	}

	[Fact]
	public void MainMenuSavesSoundChoosesControlsExitsAndPlays ()
	{
		Start ();
		Run ("send MainMenu Sound");
		// Restarting after the mute checks that the sound choice is restored from saved prefs, not
		// just from the live menu.
		Program.Start ();
		Assert.True (Find ("MainCamera").GetComponent<AudioSource> ().mute);
		Assert.True (Active ("Muted"));
		Run ("send MainMenu Setting", "send MainMenu Steering");
		// Steering maps to input choice 2, and Tilt maps to 1 later in the pause test.
		Assert.Equal (2, GameManager.input_choice);
		Assert.True (Active ("MenuPanel") && !Active ("ControlSettings"));
		Run ("send MainMenu Exit");
		Assert.True (Active ("ExitDialog") && !Active ("MenuPanel"));
		Run ("send MainMenu ExitNo", "send MainMenu Play");
		// Scene index 1 is level selection, 2 is the objective screen, 3 is loading and 4 is
		// gameplay.
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectionOpensOnlyLevelsUpToTheSavedOne ()
	{
		Start (3);
		Run ("send MainMenu Play");
		// With 3 saved, levels 0 to 3 are open, so Lock3 is hidden and Lock4 is shown.
		Assert.False (Active ("Lock3"));
		Assert.True (Active ("Lock4"));
		Run ("send LevelSelection LevelSelect 4");
		Assert.True (Active ("LockDialogue") && !Active ("Levels"));
		Run ("send LevelSelection LockDialogueCancel", "send LevelSelection LevelSelect 3");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal ("Drive Ambulance to the Fire Area.", Text ("ObjectiveText"));
	}

	[Fact]
	public void ObjectiveLeadsThroughLoadingToGamePlay ()
	{
		Start ();
		Run ("send MainMenu Play", "send LevelSelection LevelSelect 8");
		Assert.Equal ("Drive Animal Truck and Load the Animal.", Text ("ObjectiveText"));
		Find ("ObjectiveScene").SendMessage ("OkBtn");
		// Each step of one thirtieth of a second moves one scene further: 2 to 3, then 3 to 4.
		Assert.True (Host.Step (1f / 30) && Application.loadedLevel == 3);
		Assert.True (Host.Step (1f / 30) && Application.loadedLevel == 4);
	}

	[Fact]
	public void GamePlayStartsTheLevelWithItsIntroCameraThenDrivingCameraAndArrows ()
	{
		Start ();
		Play (5);
		// Only Level5 of Level0 to Level9 is active. The level's vehicle and parking are the only
		// ones shown.
		for (int i = 0; i < 10; i++) Assert.Equal (i == 5, Active ("Level" + i));
		Assert.True (Active ("FireTruck") && Active ("FireParking"));
		Assert.False (Active ("Ambulance") || Active ("Truck") || Active ("AmbulanceParking") || Active ("TruckParking"));
		Assert.True (Active ("FireCamera5") && !Active ("MainCamera"));
		// After 2.2 seconds the level's intro camera has handed over to the main camera and the
		// driving controls.
		Run ("wait 2.2");
		Assert.True (Active ("MainCamera") && !Active ("FireCamera5") && Active ("DriveControls") && Active ("WaterButton"));
		// The roaming animal has reached its first point and walks on to the second, straight ahead in z.
		Assert.Equal (1, Find ("RoamingAnimal").GetComponent<AnimalMovement> ().currrent_position);
		Run ("wait 2");
		// Two seconds later only FireArrow3 and FireArrow4 are lit.
		Assert.Equal (new[] { false, false, false, true, true }, Enumerable.Range (0, 5).Select (i => Active ("FireArrow" + i)));
	}

	[Fact]
	public void PauseFreezesTimeAndAControlChoiceResumesWithItsControls ()
	{
		Start ();
		Play (1);
		Run ("send LevelManager PauseHandling Pause");
		// The timer text is captured before waiting, so an unchanged text proves the countdown
		// stops while timeScale is 0.
		string timer = Text ("Timer");
		Run ("wait 1");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (timer, Text ("Timer"));
		Assert.True (Active ("PausePanel") && !Active ("Controls"));
		Run ("send LevelManager PauseHandling Resume");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Find ("MainCamera").GetComponent<AudioSource> ().mute);
		Assert.True (!Active ("PausePanel") && Active ("Controls"));
		Run ("send LevelManager PauseHandling Pause", "send LevelManager PauseHandling Tilt");
		Assert.Equal (1, GameManager.input_choice);
		Assert.True (Active ("DriveControls") && !Active ("Left") && !Active ("Right") && !Active ("SteeringWheel") && !Active ("PausePanel"));
	}

	[Fact]
	public void FireLevelIsCompleteWhenItsFiresAreOut ()
	{
		Start ();
		Play (0);
		Run ("wait 2.2", "enter Forest_door FireTruck");
		Assert.Null (Find ("Forest_door"));
		Assert.Equal (270, Find ("Door2").transform.rotation.eulerAngles.y);
		Assert.True (Active ("ObjectivePanel") && !Active ("FireTarget"));
		Assert.Equal (" Extinguish the Fire. ", Text ("ObjectiveText"));
		Run ("send LevelManager ControlsHandling Objective_ok", "send LevelManager WaterParticleHandling 1");
		Assert.True (Active ("HoseCamera") && Active ("HoseControls") && Active ("WaterParticle") && !Active ("DriveControls"));
		Run ("send Hose LeftRotateOn", "wait 0.5", "send Hose LeftRotateOff");
		// Euler angles wrap into 0 to 360, so 330 to 350 means the hose dipped between 10 and 30
		// degrees after half a second of left rotation.
		Assert.InRange (Find ("WaterParticle").transform.localRotation.eulerAngles.x, 330, 350);
		Run ("hit WaterParticle Sparkles0", "hit WaterParticle Sparkles0");
		// Two hits shrink the fire's startSize to 6 without putting it out.
		Assert.Equal (6, Find ("Sparkles0").GetComponent<ParticleSystem> ().startSize);
		PutOut ("Sparkles1");
		Assert.Null (Find ("Sparkles1"));
		Assert.False (Active ("CompletePanel"));
		PutOut ("Sparkles0");
		Assert.True (Active ("CompletePanel"));
	}

	[Fact]
	public void AmbulanceLevelIsCompleteAtTheHospitalWithTheAnimal ()
	{
		Start ();
		Play (1);
		Run ("enter Forest_door Ambulance", "enter AnimalPickup Ambulance");
		Assert.Null (Find ("Forest_door"));
		Assert.Equal ("Take the Injuried Fox to the Hospital ", Text ("ObjectiveText"));
		// The objective panel freezes time until Objective_ok sets timeScale back to 1.
		Assert.True (!Active ("ForestAnimal0") && Active ("ObjectivePanel") && Time.timeScale == 0);
		Run ("send LevelManager ControlsHandling Objective_ok");
		Assert.True (Active ("Hospital") && !Active ("ObjectivePanel") && Time.timeScale == 1);
		Run ("enter Hospital Ambulance");
		Assert.True (Active ("CompletePanel") && !Active ("Controls"));
	}

	[Fact]
	public void AnimalTruckLevelsAreCompleteAtTheLoadingPlace ()
	{
		Start ();
		Play (4);
		// The level 4 truck starts at x = 50.
		Assert.Equal (50, Find ("Truck").transform.position.x);
		Run ("enter City_door Truck");
		Assert.Equal (180, Find ("Door0").transform.localRotation.eulerAngles.y);
		Run ("enter TruckLoad Truck");
		Assert.True (Active ("CompletePanel"));

		Start ();
		Play (8);
		VehicleCameraController view = Find ("MainCamera").GetComponent<VehicleCameraController> ();
		Run ("enter TruckLoad Truck");
		// Reaching the loading place swaps to joystick controls, disables the truck's
		// CarController and moves the camera to the first animal.
		Assert.True (Active ("JoystickControls") && !Active ("DriveControls") && !Find ("Truck").GetComponent<CarController> ().enabled);
		Assert.Equal ("Animal1", view.target.name);
		// Dragging up 100 pixels and holding for a second walks the animal to between z = 4 and 6.
		Run ("touch began 100 100", "touch moved 100 200", "wait 1", "touch none");
		Assert.InRange (Find ("Animal1").transform.position.z, 4, 6);
		Run ("enter Cage_part1 Animal1");
		// A caged animal is reparented under its cage part, and control passes to the next animal,
		// then back to the truck.
		Assert.Equal ("Cage_part1", Find ("Animal1").transform.parent.name);
		Assert.Equal ("Animal2", view.target.name);
		Assert.True (Find ("Animal2").GetComponent<JoyStickCharacter> ().enabled);
		Run ("enter Cage_part2 Animal2");
		Assert.Equal ("Truck", view.target.name);
		Assert.True (Active ("CompletePanel"));
	}

	[Fact]
	public void DrivingInputReachesTheTruckWheelsAndTheAmbulance ()
	{
		Start ();
		Play (4);
		Run ("send Controls Velocity 1", "send Controls TurnInput 1");
		// Full throttle gives 600 torque to Wheel2 and Wheel3 only. Full turn sets a 50-degree
		// steer angle on Wheel0 and Wheel1.
		Assert.Equal (new float[] { 0, 0, 600, 600 }, Wheels (w => w.motorTorque));
		Assert.Equal (new float[] { 50, 50, 0, 0 }, Wheels (w => w.steerAngle));
		// The gear is toggled while throttle is 0. In reverse the same throttle gives -600 torque.
		Run ("send Controls Velocity 0", "send Controls GearMode", "send Controls Velocity 1");
		Assert.Equal ("Reverse", Find ("Gear").GetComponent<Image> ().sprite.name);
		Assert.Equal (new float[] { 0, 0, -600, -600 }, Wheels (w => w.motorTorque));

		Start ();
		Play (1);
		Run ("send Controls Velocity 1", "send Controls TurnInput -1", "send Controls Brake 1");
		VehicleController ambulance = Find ("Ambulance").GetComponent<VehicleController> ();
		// The ambulance takes the raw throttle, steer and brake inputs rather than wheel torques.
		Assert.Equal (new float[] { 1, -1, 1 }, new[] { ambulance.throttleInput, ambulance.steerInput, ambulance.brakeInput });
	}

	[Fact]
	public void CountdownEndsInFailureUnlessAVideoGivesMoreTime ()
	{
		Start ();
		Play (1);
		// After Play's setup 358 seconds remain, so a 360-second wait runs the countdown out.
		Assert.Equal ("05:58", Text ("Timer"));
		Run ("wait 360");
		Assert.True (Active ("FailurePanel") && !Active ("VideoPanel") && Time.timeScale == 0);
		Run ("send LevelManager VideoComplete");
		// A completed video restarts play with the timer reading 00:59.
		Assert.Equal ("00:59", Text ("Timer"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void LevelCompleteSavesProgressAndNextOpensTheNextObjective ()
	{
		Start (4);
		Play (4);
		Run ("enter TruckLoad Truck");
		// Completing level 4 with 4 saved raises the saved level to 5.
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelNumber"));
		Run ("send LevelManager ControlsHandling Next");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal ("Drive Fire Truck towards the Zoo.", Text ("ObjectiveText"));
	}

	[Fact]
	public void ProgressIsNeitherLoweredByAReplayNorRaisedPastTheLastLevel ()
	{
		Start (5);
		Play (4);
		Run ("enter TruckLoad Truck");
		// The saved level only rises: replaying level 4 keeps 5, and finishing level 9 leaves 9
		// with no Next button.
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelNumber"));
		Start (9);
		Play (9);
		Run ("enter TruckLoad Truck");
		Assert.Equal (9, PlayerPrefs.GetInt ("LevelNumber"));
		Assert.False (Active ("Next"));
	}

	[Fact]
	public void EachInputChoiceShowsItsSteeringControls ()
	{
		Start ();
		Play (1, "Buttons");
		Assert.True (Active ("Left") && Active ("Right") && !Active ("SteeringWheel"));
		Start ();
		Play (1, "Steering");
		Assert.True (!Active ("Left") && !Active ("Right") && Active ("SteeringWheel"));
	}

	[Fact]
	public void CityLevelsPickUpTheirOwnAnimal ()
	{
		Start ();
		Play (7);
		Run ("enter AnimalPickup Ambulance");
		// Level 7 picks up the lion, hiding CityAnimal1 while CityAnimal0 stays.
		Assert.Equal ("Take the Injuried Lion to the Hospital ", Text ("ObjectiveText"));
		Assert.True (!Active ("CityAnimal1") && Active ("CityAnimal0"));
	}

	[Fact]
	public void GatesOpenOnlyForTheirLevelsVehicle ()
	{
		Start ();
		Play (1);
		// Gates ignore vehicles that do not belong to the current level, so both gate objects
		// remain.
		Run ("enter City_door Ambulance", "enter Forest_door Truck", "enter Forest_door FireTruck");
		Assert.NotNull (Find ("City_door"));
		Assert.NotNull (Find ("Forest_door"));
		Start ();
		Play (9);
		// In level 9 Door0 already stands at 180 degrees before any gate is entered.
		Assert.Equal (180, Find ("Door0").transform.localRotation.eulerAngles.y);
		Run ("enter Forest_door Truck");
		Assert.Null (Find ("Forest_door"));
	}

	[Fact]
	public void FireLevelFiveNeedsThreeFires ()
	{
		Start ();
		Play (5);
		Run ("wait 2.2", "enter City_door FireTruck", "send LevelManager ControlsHandling Objective_ok", "send LevelManager WaterParticleHandling 1");
		Assert.Null (Find ("City_door"));
		PutOut ("Sparkles0", "Sparkles1");
		Assert.False (Active ("CompletePanel"));
		PutOut ("Sparkles2");
		Assert.True (Active ("CompletePanel"));
	}

	[Fact]
	public void TruckDrivesTheRearWheelsOrAllFourAndBrakesAll ()
	{
		Start ();
		Play (4);
		Run ("send Controls Velocity 1", "send Controls Velocity 0");
		// Releasing the throttle removes drive torque and applies 1500 brake torque to all four
		// wheels.
		Assert.Equal (new float[] { 0, 0, 0, 0 }, Wheels (w => w.motorTorque));
		Assert.Equal (new float[] { 1500, 1500, 1500, 1500 }, Wheels (w => w.brakeTorque));
		Start ();
		// Set after Start so the file delete does not clear it, and before Play so the level reads
		// it when it loads.
		PlayerPrefs.SetInt ("fourwheeldrive", 1);
		Play (4);
		Run ("send Controls Velocity 1");
		Assert.Equal (new float[] { 600, 600, 600, 600 }, Wheels (w => w.motorTorque));
	}
}
