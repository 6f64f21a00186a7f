using UnityEngine;
using UnityEngine.AI;

public class AnimalMovement : MonoBehaviour {


	public GameObject[] path;
	public NavMeshAgent agent;
	public int currrent_position;

	// Use this for initialization
	void Start () {
		
		currrent_position = 0;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Vector2 drops z, so only x and y count.
		float dist = Vector2.Distance(transform.position, path[currrent_position].transform.position);

		if( dist < 1f ){

			currrent_position++;
			
		}

		// Route wraps after four points; path needs at least four.
		if( currrent_position == 4 ){

			currrent_position = 0;

		}

		agent.SetDestination (path[currrent_position].transform.position);
		
	}

}
