/*
 * Puts out fires as water particles hit them, and reports a win once enough fires are gone. Each
 * hit on an object named "Sparkles" plus an index shrinks the matching fire's start size by 2. At
 * zero or below, wait destroys that fire one second later and counts it in fire_off, and then
 * Check compares the count with the level's goal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParticleCollision : MonoBehaviour
{
	public ParticleSystem[] particle;
	private int[] count = new int[2];
	public static int fire_off;
	private GameManager manager;

	// Use this for initialization
	void Start () {
		manager = GameObject.Find ("LevelManager").GetComponent<GameManager>();
		Debug.Log("Particle Colllision");
		fire_off = 0;
	}

void  OnParticleCollision (GameObject other)
	{
		for (int i = 0; i < particle.Length; i++)
		{
			// The index in the name picks the fire, e.g. a hit on Sparkles1 shrinks particle[1].
			if (other.name == "Sparkles" + i)
			{
				particle[i].startSize -= 2f;
				Debug.Log(particle[i].startSize);

				if (particle[i].startSize <= 0)	
				{
					StartCoroutine(wait(i));
					break;
				}
			}
		}
	}

	IEnumerator  wait (int index)
	{
		yield return new WaitForSeconds(1);
		// Further hits during the one-second delay start wait again for the same index; once the
		// fire is destroyed this test is false and those calls do nothing.
		if (particle[index] != null)
		{
			Destroy(particle[index].gameObject);
			fire_off++;
			Debug.Log(fire_off);
			Check();
		}
	}

void  Check ()
	{
		// Level 0 needs two fires out and level 5 needs three; panel 3 opens at that exact count.
		if (fire_off == 2 && LevelSelection.current_level == 0)
		{
			manager.ActivePanel(3);
		} 
		else if (fire_off == 3 && LevelSelection.current_level == 5)
		{
			manager.ActivePanel(3);
		}
	}

}
