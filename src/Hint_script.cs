/*
 * Shows this object's child renderers only while something tagged Monkey is inside its trigger.
 * The first Update hides them, a Monkey entering shows them, and any collider leaving hides them
 * again.
 */
using UnityEngine;

public class Hint_script : MonoBehaviour {

	public bool bStart;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (!bStart)
		{
			bStart = true;
			foreach (Renderer r in gameObject.GetComponentsInChildren<Renderer>())
			{
				r.enabled = false;
			}
		}

	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Monkey")
		{
			foreach (Renderer r in gameObject.GetComponentsInChildren<Renderer>())
			{
				    r.enabled = true;
			}
		}
		
	}
	void OnTriggerExit2D(Collider2D other)
	{
		foreach (Renderer r in gameObject.GetComponentsInChildren<Renderer>())
		{
			r.enabled = false;
		}
	}

}
