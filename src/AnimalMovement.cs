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
		
		// Distance on the ground: x and z count, height does not.
		Vector3 offset = transform.position - path[currrent_position].transform.position;
		float dist = new Vector2(offset.x, offset.z).magnitude;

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
