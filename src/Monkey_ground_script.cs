using UnityEngine;

public class Monkey_ground_script : MonoBehaviour {
	
	
	/// <summary>
	/// Shared static flag, so only one ground sensor should exist in the scene.
	/// </summary>
	public static bool bGroundTouch;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Leaving any collider clears the flag even if another is still being touched, until
	/// OnTriggerStay2D sets it again.
	/// </summary>
	void OnTriggerExit2D(Collider2D other)
	{
		bGroundTouch = false;
	}
	void OnTriggerStay2D(Collider2D other)
	{
		bGroundTouch = true;
	}
	void OnTriggerEnter2D (Collider2D other)
	{
		// The landing sound plays only when the sensor was airborne, so walking from one ground
		// collider onto the next stays silent.
		if (!bGroundTouch)
        {
            GetComponent<AudioSource>().Play();
        }
	}
	
}
