/*
 * Aims the water stream by changing the particle object's local x rotation within limits, while y
 * 270 and z 180 stay fixed. While a left or right button is held, set through the On/Off methods,
 * Update steps the angle by 2 degrees each frame. DetectSwipe, when called, steps it by 2 on a
 * horizontal swipe. The start angle is 15.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaterParticle : MonoBehaviour
{
	public GameObject particle;
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	private float rotation;

	public float minSwipeLength = 200f;

	private bool is_left_rotate;
	private bool is_right_rotate;
	// Use this for initialization
	void Start ()
	{
		rotation = 15;
		particle.transform.localRotation = Quaternion.Euler (new Vector3 (rotation, 270, 180));
	}

	public  void  Update ()
	{
		// Starting from 15 in steps of 2, the angle stays odd. So the button limits end at -85 and
		// 101: 99 passes the < 100 test and becomes 101.
		if (is_left_rotate && rotation > -85)
		{
			rotation -= 2;
			particle.transform.localRotation = Quaternion.Euler(new Vector3 (rotation, 270, 180));
		}
		
		if (is_right_rotate && rotation < 100)
			{
				rotation += 2;
				particle.transform.localRotation = Quaternion.Euler(new Vector3 (rotation, 270, 180));
			}
	}


	public void DetectSwipe ()
	{
		if (Input.touches.Length > 0)
		{
			Touch t = Input.GetTouch (0);
			if (t.phase == TouchPhase.Began)
			{
				firstPressPos = new Vector2 (t.position.x, t.position.y);
			}

			if (t.phase == TouchPhase.Moved)
			{
				secondPressPos = new Vector2 (t.position.x, t.position.y); 
				currentSwipe = new Vector2 (secondPressPos.x - firstPressPos.x,secondPressPos.y - firstPressPos.y);

				// The length is measured from where the touch began, so a slow drag keeps being
				// ignored until the finger is minSwipeLength pixels away.
				if (currentSwipe.magnitude < minSwipeLength)
				{
					return;
				}

				currentSwipe.Normalize ();
//Towards Left
				if (currentSwipe.x < 0 && currentSwipe.y > -0.5f &&currentSwipe.y < 0.5f)
				{
					// The swipe limit is tighter than the button limit: from odd values, -79
					// passes and becomes -81, and the angle stops there.
					if (rotation > -80)
					{
						rotation -= 2;
						particle.transform.localRotation = Quaternion.Euler(new Vector3 (rotation, 270, 180));
					}
				}
				//Towards Right
				
				
				else if (currentSwipe.x > 0 && currentSwipe.y > -0.5f &&currentSwipe.y < 0.5f)
				{
					// As with the buttons, the angle stops at 101.
					if (rotation < 100)
					{
						rotation += 2;
						particle.transform.localRotation = Quaternion.Euler(new Vector3 (rotation, 270, 180));
						
						
					}
				}
			}

		}
		else
		{
			
		}
	}	

	public void LeftRotateOn()
	{
		is_left_rotate = true;
		
	}

	public void LeftRotateOff()
	{
		is_left_rotate = false;
		
	}

	public void RightRotateOn()
	{
		is_right_rotate = true;
		
	}

	public void RightRotateOff()
	{
		is_right_rotate = false;
		
	}

}
