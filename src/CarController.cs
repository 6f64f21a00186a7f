/*
 * Drives a wheeled rigidbody from on/off gas and brake flags, with steering from a source picked
 * by GameManager.input_choice. Each frame Update resets power and brake and rebuilds them from the
 * flags. It then steers the first two wheel colliders, applies brake or motor torque, and spins
 * and turns the tyre meshes to match. Wheel colliders and tyre meshes are paired by child order:
 * children 0 and 1 steer, and children from 2 up are driven. Pause clears both flags and sets a
 * holding brake torque on the wheels.
 */
using UnityEngine;
using System.Collections;

public class CarController : MonoBehaviour
{
	public GameObject wheels;
	public GameObject tyre;
	
	public Vector3 Center_of_Mass;
	public Vector3 Center_of_Mass_Break;
	
	public float enginePower;
	public float power;
	public float brake;
	public float steer;
	public SteeringWheel steering_wheel;
	
	public float maxSteer = 30f;
	public float divider = 30f;
	
	public bool isForwardGear;

	[HideInInspector]
	public  bool apply_gas;

	[HideInInspector]
	public bool apply_brakes;

	[HideInInspector]
	public bool isPaused;
	
	private CarController carscript;

	public bool isFourWheelDrive;



	AudioSource audio_source;

	bool isAudio;




	void Start ()
	{
		if ( GetComponent<AudioSource> () ){

			audio_source = GetComponent<AudioSource>();
			audio_source.enabled = true;
			isAudio = true;

		}

		else{

			isAudio = false;

		}




		GetComponent<Rigidbody> ().centerOfMass = Center_of_Mass;
		isForwardGear = true;
		apply_gas = false;
		apply_brakes = true;
		carscript = (CarController) transform.GetComponent ("CarController");
		
		// Example: the default steer setting of 20 gives 270 / 20 = 13.5.
		divider = 270f / (PlayerPrefs.GetInt ("steer", 20));
		
		isFourWheelDrive = PlayerPrefs.GetInt ("fourwheeldrive") == 1;




	}








	/// <summary>
	/// After one second this freezes the rigidbody, but only on objects tagged Maincar.
	/// </summary>
	private IEnumerator Break ()
	{
		yield return new WaitForSeconds (1f);
		
		if (gameObject.tag == "Maincar") {
			GetComponent<Rigidbody> ().isKinematic = true;
		}
		
	}
	
	
	
	
	
	
	void Update ()
	{

		// The centre of mass is restored every frame, so the braking value set below lasts only
		// while the brakes are applied.
		GetComponent<Rigidbody> ().centerOfMass = Center_of_Mass;




		power = 0f;
		brake = 0f;
		
		
		// Gas takes priority over brakes. Forward gear gives +0.6 and reverse gives -0.6, later
		// scaled by enginePower; for example, 0.6 × 1000 = 600 motor torque.
		if (apply_gas) {
			
			if (isForwardGear) {
				power = 0.6f;
			}
			
			else {
				power = -0.6f;
			}


		}
		
		else if (apply_brakes) {

			GetComponent<Rigidbody> ().centerOfMass = Center_of_Mass_Break;

			// Brake torque equals the body's mass, so a 1500 kg car gets 1500 on every wheel.
			brake = GetComponent<Rigidbody> ().mass * 1f;

			
		}
		

		power = power * enginePower * 1f;
		
		float angle = 0;

		// Choice 0 uses the clamped vehicle input, 1 the device tilt and 2 the on-screen wheel;
		// any other value leaves the angle at 0.
		if (GameManager.input_choice == 0) {
			angle = Mathf.Clamp (VehicleInput.steer_input, -1, 1);
		} else if (GameManager.input_choice == 1) {
			angle = Input.acceleration.x;
		} else if (GameManager.input_choice == 2) {
			angle = steering_wheel.GetClampedValue ();
		}

		// Full input maps to 50 degrees; for example, a tilt of 0.4 gives 20 degrees.
		angle *= 50f;


		
		
		
		
		
		
		
		// Both branches set the same steer angle on children 0 and 1.
		if( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android ){
			
			
			
			for (int i = 0; i < 2; i++) {
				wheels.transform.GetChild (i).GetComponent<WheelCollider> ().steerAngle = angle;
			}
			
		}
		
		
		
		else{
			
			
			
			for (int i = 0; i < 2; i++) {
				wheels.transform.GetChild (i).GetComponent<WheelCollider> ().steerAngle = angle;
			}
			
		}
		
		
		
		
		
		
		
		// While braking, motor torque on the driven wheels is cut to 0. Otherwise brake torque is
		// cleared and those wheels get the engine power.
		if (brake > 0) {
			for (int i = 0; i < wheels.transform.childCount; i++) {
				wheels.transform.GetChild (i).GetComponent<WheelCollider> ().brakeTorque = brake;
			}
			for (int i = 2; i < wheels.transform.childCount; i++) {
				wheels.transform.GetChild (i).GetComponent<WheelCollider> ().motorTorque = 0;
			}
			
			
		}
		
		
		
		
		else {
			
			
			
			
			for (int i = 0; i < wheels.transform.childCount; i++) {
				wheels.transform.GetChild (i).GetComponent<WheelCollider> ().brakeTorque = 0;
			}
			
			
			
			
			for (int i = 2; i < wheels.transform.childCount; i++) {
				wheels.transform.GetChild (i).GetComponent<WheelCollider> ().motorTorque = power;	
			}




			
			// Four-wheel drive also sets motor torque on children 0 to 3, so the wheels object
			// needs at least four children.
			if ( isFourWheelDrive )
			{




				for (int i = 0; i < 4; i++) {
					wheels.transform.GetChild (i).GetComponent<WheelCollider> ().motorTorque = power;	
				}


			}
			
			
			
		}
		
		
		
		
		
		
		MoveTheTyres ();



		
	}
	
	
	
	
	
	
	public void MoveTheTyres ()
	{
		
		
		
		if (tyre != null) {
			
			for (int i = 0; i < tyre.transform.childCount; i++) {
				
				// Multiplying rpm by 6 turns revolutions per minute into degrees per second (360 /
				// 60).
				tyre.transform.GetChild (i).Rotate (wheels.transform.GetChild (i).GetComponent<WheelCollider> ().rpm * 6f * Time.deltaTime, 0f, 0f);
				
			}
			
			
			// The front tyres are re-aimed to the steer angle each frame, which overwrites the
			// roll from the loop above. Their spin is therefore applied to their first child
			// instead.
			for (int i = 0; i < 2; i++) {
				
			
				tyre.transform.GetChild (i).localRotation = Quaternion.Euler (0, wheels.transform.GetChild (i).GetComponent<WheelCollider> ().steerAngle, 0);			
				
				tyre.transform.GetChild (i).transform.GetChild (0).Rotate (wheels.transform.GetChild (i).GetComponent<WheelCollider> ().rpm * 6f * Time.deltaTime, 0f, 0f);
				
				
				
			}
			
			
		}
		
		
		
		
	}
	
	
	
	
	
	public void Pause ( bool val ){
		
		
		isPaused = val;
		
		
		power = 0;
		
		brake = 0;
		
		
		apply_brakes = false;
		
		apply_gas = false;
		
		
		
		for (int i = 0; i < wheels.transform.childCount; i++) {
			// Holds every wheel with brake torque of 0.9 times the body's mass, for example 900
			// for a 1000 kg body.
			wheels.transform.GetChild (i).GetComponent<WheelCollider> ().brakeTorque = GetComponent<Rigidbody> ().mass * 0.9f;
		}
		
		
		for (int i = 2; i < wheels.transform.childCount; i++) {
			wheels.transform.GetChild (i).GetComponent<WheelCollider> ().motorTorque = 0;
		}
		
		
		
	}
	
}
