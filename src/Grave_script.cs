using UnityEngine;
public class Grave_script : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Once key 2 is held, the grave is moved far off to (-30, -30), clearing the way without
        // destroying it.
        if (Score_script.nKey2 == 1)
            transform.position = new Vector3(-30.0f, -30.0f, 0.0f);

    }
}
