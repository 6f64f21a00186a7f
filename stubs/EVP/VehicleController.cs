// Stand-in for the EVP vehicle asset's vehicle controller (not the asset), no physics: each frame
// it takes the game's VehicleInput as its steer, throttle and brake input.
using UnityEngine;

namespace EVP
{
	public class VehicleController : MonoBehaviour
	{
		public float steerInput;
		public float throttleInput;
		public float brakeInput;

		void Update ()
		{
			steerInput = VehicleInput.steer_input;
			throttleInput = VehicleInput.velocity;
			brakeInput = VehicleInput.brake;
		}
	}
}
