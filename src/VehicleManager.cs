/*
 * Activates the vehicle, parking spot and camera view that match the current level. Levels 0 and 5
 * use index 0, levels 1–3, 6 and 7 use index 1, and levels 4, 8 and 9 use index 2. Only the chosen
 * entries are switched on here, so other sets stay as the scene left them.
 */
using UnityEngine;

public class VehicleManager : MonoBehaviour
{
	//all the vehicles in the game
	public GameObject[] vehicles;
	public CameraControl camera_view;
	public GameObject[] truck_position;
	public GameObject[] parking;
	public GameObject[] arrow;
	
	void  Awake ()
	{
	}

	// Use this for initialization
	void Start ()
	{
		if (LevelSelection.current_level == 0 || LevelSelection.current_level == 5)
		{
			vehicles[0].SetActive(true);
			parking[0].SetActive(true);
			// Both levels use vehicle 0; level 0 shows arrow 0 and level 5 shows arrow 1.
			if (LevelSelection.current_level == 0)
			{
				arrow[0].SetActive(true);
			}
			else
			{
				arrow[1].SetActive(true);
			}
			camera_view.CameraViewChange(0);
		}
		else if (LevelSelection.current_level == 1 || LevelSelection.current_level == 2 || LevelSelection.current_level == 3 || LevelSelection.current_level == 6 || LevelSelection.current_level == 7)
		{
			vehicles[1].SetActive(true);
			parking[1].SetActive(true);
			camera_view.CameraViewChange(1);
		}
		else if (LevelSelection.current_level == 4 || LevelSelection.current_level == 8 || LevelSelection.current_level == 9)
		{
			vehicles[2].SetActive(true);
			parking[2].SetActive(true);
			// Levels 4 and 9 move the truck to a start marker and face it 90 or 270 degrees about
			// y. Level 8 keeps the truck's placement from the scene.
			if(LevelSelection.current_level == 4)
			{
				vehicles[2].transform.position = truck_position[0].transform.position;
				vehicles[2].transform.rotation = Quaternion.Euler(new Vector3(0,90,0));
			}
			else if(LevelSelection.current_level == 9)
			{
				vehicles[2].transform.position = truck_position[1].transform.position;
				vehicles[2].transform.rotation = Quaternion.Euler(new Vector3(0,270,0));
			}
			camera_view.CameraViewChange(2);
		}
	}
}
