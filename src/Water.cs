using UnityEngine;

public class Water : MonoBehaviour
{

	public float scroll_speed = 0.5f;
	public Renderer rend;

	// Use this for initialization
	void Start ()
	{
		rend = GetComponent<Renderer>();
	}

	// Update is called once per frame
	void Update ()
	{
		// The offset grows with game time, so the texture scrolls along X without stopping.
		float offset = Time.time * scroll_speed;
		rend.material.mainTextureOffset = new Vector2 (offset, 0f);
	}
}
