// Stand-in for the EVP vehicle asset's camera (not the asset): it stands distance behind and
// height above its target, looking at it.
using UnityEngine;

namespace EVP
{
	public class VehicleCameraController : MonoBehaviour
	{
		public class SmoothFollowSettings
		{
			public float distance = 10;
			public float height = 5;
		}

		public Transform target;
		public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings ();

		void LateUpdate ()
		{
			if (target == null) return;
			transform.position = target.position - target.forward * smoothFollowSettings.distance + Vector3.up * smoothFollowSettings.height;
			transform.LookAt (target);
		}
	}
}
