/*
 * Turns UI button events into driving input. The static steer_input, velocity and brake hold the
 * last values given. On levels 4, 8 and 9, Velocity also drives the CarController directly. Start
 * resets the inputs, sets forward gear and picks the engine sound by level; GearMode toggles
 * between forward and reverse.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleInput : MonoBehaviour
{
	public Sprite[] gear_images;
	public Image gear_img_position;

	public CarController carscript;

	public static float steer_input = 0;
	public static int velocity;
	public static int brake;
	private int gear_mode;

	public AudioSource audio_source;
	private int sound_index;

	public AudioClip[] vehicle_sound;


	public void Start ()
	{
		steer_input = 0;
		velocity = 0;
		brake = 0;
		gear_mode = 1;

		if (LevelSelection.current_level == 0 || LevelSelection.current_level == 4 || LevelSelection.current_level == 5 || LevelSelection.current_level == 8 || LevelSelection.current_level == 9)
		{
			sound_index = 0;
		}
		else
		{
			sound_index = 1;
		}

		audio_source.clip = vehicle_sound[sound_index];
		audio_source.Play ();
	}

	public  void  TurnInput (int value)
	{
		steer_input = value;
	}

	public void  GearMode ()
	{
		// gear_mode is only ever 1 or -1, so negating it toggles the gear; sprite 0 shows forward.
		gear_mode = -gear_mode;
		
		if (gear_mode == 1)
		{
			gear_img_position.sprite = gear_images[0];
		}
		else
		{
			gear_img_position.sprite = gear_images[1];
		}
		Debug.Log("Gear Mode " +gear_mode);
	}

public void  Velocity (int value)
	{
		// Reverse flips the sign, e.g. button value 1 in gear -1 gives velocity -1, which sets
		// isForwardGear false with gas on.
		velocity = value * gear_mode;
		
		if (LevelSelection.current_level == 4 || LevelSelection.current_level == 8 ||LevelSelection.current_level == 9)
		{
			if (velocity == 1)
			{
				carscript.isForwardGear = true;
				carscript.apply_gas = true;
			}
			else if (velocity == -1)
			{
				carscript.isForwardGear = false;
				carscript.apply_gas = true;
			}
			else if(velocity == 0)
			{
				// A value of 0 releases the gas but leaves isForwardGear as it was.
				carscript.apply_gas = false;
			}
		}
		
	}

	public void  Brake (int value)
	{
		brake = value;
		Debug.Log("Brake " + brake);
	}
}
