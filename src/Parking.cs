using UnityEngine;

public class Parking : MonoBehaviour
{
	private GameManager manager;
	// Use this for initialization
	void Start ()
	{
		manager = GameObject.Find("LevelManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter (Collider other)
	{
		// This object's tag picks its role; destroying the load trigger keeps LoadAnimal from
		// running twice.
		if (other.tag == "Ambulance" && tag == "Load_animal")
		{
			Destroy(gameObject);
			manager.LoadAnimal();
		}
		if (other.tag == "Ambulance" && tag == "Finish")
		{
			manager.ActivePanel(3);
		}
	}
}
