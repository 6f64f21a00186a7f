using UnityEngine;

/// <summary>
/// On-screen steering wheel turned by dragging touch 0 around its centre, up to maximumAngle
/// either way; released, it returns to 0.
/// </summary>
public class SteeringWheel : MonoBehaviour {

	public float maximumAngle = 200f;

	private float wheel_angle;
	private float touch_angle;

	// Update is called once per frame
	void Update () {

		if (Input.touches.Length == 0 || Input.GetTouch (0).phase == TouchPhase.Ended) {

			wheel_angle = 0;

		} else {

			Touch t = Input.GetTouch (0);
			Vector2 centre = transform.position;
			float angle = Mathf.Atan2 (t.position.y - centre.y, t.position.x - centre.x) * Mathf.Rad2Deg;

			// Turning clockwise steers right.
			if (t.phase != TouchPhase.Began) {
				wheel_angle = Mathf.Clamp (wheel_angle + Mathf.DeltaAngle (angle, touch_angle), -maximumAngle, maximumAngle);
			}
			touch_angle = angle;
		}

		transform.localRotation = Quaternion.Euler (0, 0, -wheel_angle);
	}

	// The wheel's angle over its maximum angle, -1..1.
	public float GetClampedValue () {

		return wheel_angle / maximumAngle;
	}
}
