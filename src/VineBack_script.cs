using UnityEngine;

public class VineBack_script : MonoBehaviour {

	public static bool bVineBack;

	HingeJoint2D joint;

	// Use this for initialization
	void Start () {
		joint = GetComponent<HingeJoint2D> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void InitVine(){
		joint.useMotor = true;
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Monkey") {
			// Motor stops while the player swings and resumes 9 seconds after the latest touch.
			joint.useMotor = false;
			CancelInvoke ("InitVine");
			Invoke ("InitVine", 9f);
		}
	}


}
