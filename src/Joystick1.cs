using UnityEngine;

/// <summary>
/// On-screen stick read from touch 0: each axis is the touch's offset from where it began over
/// radius, clamped to -1..1, and 0 when no touch is down.
/// </summary>
public class Joystick1 : MonoBehaviour {

	public float radius = 100f;
	public float currentPosX;
	public float currentPosY;

	private Vector2 start_position;

	// Update is called once per frame
	void Update () {

		if (Input.touches.Length == 0 || Input.GetTouch (0).phase == TouchPhase.Ended) {

			currentPosX = 0;
			currentPosY = 0;
			return;
		}

		Touch t = Input.GetTouch (0);

		if (t.phase == TouchPhase.Began) {
			start_position = t.position;
		}

		currentPosX = Mathf.Clamp ((t.position.x - start_position.x) / radius, -1, 1);
		currentPosY = Mathf.Clamp ((t.position.y - start_position.y) / radius, -1, 1);
	}
}
