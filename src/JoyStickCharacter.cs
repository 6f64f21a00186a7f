/*
 * Moves a character from Joystick1 input each frame: stick y sets speed along the facing
 * direction, stick x turns it, and a falling y velocity kept in moveDirection is applied through
 * CharacterController.Move. Animations on CharacterToMove follow the stick and vertical motion,
 * and a forward raycast keeps the walk animation off near obstacles.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class JoyStickCharacter:MonoBehaviour
{
	
	

	public float speed = 5.0F;
	public float jumpSpeed = 1;
	private bool canJump = true;
	private Vector3 moveDirection = Vector3.zero;

	public float radius = 5;

	public GameObject moveJoystickObject  ;
    private Joystick1 moveJoystick;

	public GameObject CharacterToMove;

	float finalSpeed;

	CharacterController character;
	Vector3 velocity;
	
	int hitCount;
	float distance;
	int enemyLayer;
	GameObject[] List_of_Animals;
	public GameObject camera;
	public AudioClip clickSound;
	AudioSource mainAudioSource;
	GameObject Controllers;
	bool is180;
	bool isFirstTime180;

	void Start()
	{
     
		moveJoystick = moveJoystickObject.GetComponent<Joystick1>();
		character = GetComponent<CharacterController>();
 
	}
	public void JumbButton_OnClick(GameObject sender)
	{
		// Jumping works only while the joystick component is enabled; it sets moveDirection.y and
		// also pushes CharacterToMove's rigidbody up.
		if (moveJoystick.enabled == true) {
			moveDirection.y = jumpSpeed;

			CharacterToMove.GetComponent<Rigidbody> ().AddForce (Vector3.up * 5000);
		}
	}
 
	void Update()
	{


		// data.x is never positive and data.y never negative, so data.y is always picked and
		// finalSpeed is speed times |currentPosY|; e.g. stick (0.8, -0.5) with speed 5 gives 2.5.
		Vector2 data = new Vector2 (- (Mathf.Abs (moveJoystick.currentPosX)), Mathf.Abs (moveJoystick.currentPosY));
		finalSpeed = speed * (data.x > data.y ? data.x : data.y);

		Vector3 forward = transform.TransformDirection (Vector3.forward);
     
		// Pulling the stick down moves backward at the same speed; any other y resets both 180
		// flags.
		if (moveJoystick.currentPosY < 0) {
			character.SimpleMove (forward * -finalSpeed); 
		}
		else {
			character.SimpleMove (forward * finalSpeed);

			is180 = false;
			isFirstTime180 = false;
		}

	    if (is180) 
		{
			if (isFirstTime180 == false) 
			{
				transform.Rotate (0, -moveJoystick.currentPosX + 180, 0);
				isFirstTime180 = true;
			}

			transform.Rotate (0, -moveJoystick.currentPosX, 0);
		} 
		else
		{
			transform.Rotate(0, -moveJoystick.currentPosX, 0);
		}

		// Subtracts 13 units per second each frame, so after a jump y falls back below 0 and the
		// grounded animation checks pass again.
		moveDirection.y -= 13 * Time.deltaTime;
		character.Move(moveDirection*Time.deltaTime);

		//movement
		if (Mathf.Abs (moveJoystick.currentPosY) > 0 && Mathf.Abs (moveJoystick.currentPosY) < 0.4f && moveDirection.y <= 0) {
			CharacterToMove.GetComponent<Animation> ().CrossFade ("idleLookAround");
		}
		if (moveJoystick.currentPosY < 0) {
			CharacterToMove.GetComponent<Animation> ().Play ("walk");
		}
		// A firm push of 0.4 or more walks only when not rising and nothing tagged Hurdle or
		// trafficCars is ahead.
		if (Mathf.Abs (moveJoystick.currentPosY) >= 0.4f) {


			if (moveDirection.y <= 0 && CheckRaycasting () == false) {

				CharacterToMove.GetComponent<Animation> ().CrossFade ("walk");
			}
		} else if (moveJoystick.currentPosY == 0) {
			if (moveDirection.y <= 0) {
				CharacterToMove.GetComponent<Animation> ().CrossFade ("idleLookAround");
			}
		} else if (moveJoystick.currentPosY < 0.5f && moveJoystick.currentPosY > -0.5f) {

			CharacterToMove.GetComponent<Animation> ().CrossFade ("walk");
		}
     
	}
 

	RaycastHit hit;
	public bool CheckRaycasting()
	{
		// The ray starts 5 units along world x and 2 up from the character, not along its facing,
		// and reaches 6 units.
		Vector3 start = new Vector3 (transform.position.x - 5, transform.position.y + 2, transform.position.z);
		Debug.DrawRay (start, transform.forward * 6, Color.red);
		if(Physics.Raycast (start, transform.TransformDirection(Vector3.forward), out hit, 6f))       
			{
			if(hit.transform.tag == "Hurdle" || hit.transform.tag == "trafficCars"){
			return true;
		}
		}
		return false;
	}
 

}
