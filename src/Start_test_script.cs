using UnityEngine;

public class Start_test_script : MonoBehaviour {

	public static Vector3 vect3StartTest;

	// Use this for initialization
	void Start () {
		// Static, so only the last instance to run Start keeps its position.
		vect3StartTest = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
