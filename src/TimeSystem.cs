/*
 * Counts down a 360-second limit each frame and shows it as mm:ss. When it runs out, it opens
 * panel 1 on the GameManager of the same object. Setting the static check to false stops the
 * countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeSystem : MonoBehaviour
{
	public Text timer;
	public static float time;
	private string timeFormat; 
	private GameManager manager;
	public static bool check;
	// Use this for initialization
	void Start ()
	{
		manager = GetComponent<GameManager>();
		time = 360;
		check = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (check)
		{
			time -= Time.deltaTime;
			int minutes = (int) (time / 60f);
			// E.g. time 125.7 gives 2 minutes and 5 seconds, shown as 02:05.
			int seconds = (int) (time % 60f);
			timeFormat = string.Format ("{0:00}:{1:00}", minutes, seconds);
			timer.text = timeFormat;
			if (time <= 0)
			{
				manager.ActivePanel(1);
				check = false;
			}
		}
	}
	
}
