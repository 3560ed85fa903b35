/*
 * When the Monkey touches the vine, the vine is handed to physics and its collider is switched
 * off; nine seconds later SetVine turns the collider back on.
 */
using UnityEngine;

public class Vine_script : MonoBehaviour {

	/// <summary>
	/// Static, so one value is shared by every vine; each vine's Start sets it true.
	/// </summary>
	public static bool bVineReady;

	public Vector3 vect3Vine;
	public Quaternion quatVine;

	// Use this for initialization
	void Start () {
		vect3Vine = this.transform.position;
		quatVine = this.transform.rotation;

		bVineReady = true;
	}

	void SetVine(){
		bVineReady = true;
		this.gameObject.GetComponent<Collider2D> ().enabled = true;
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Monkey") {
			this.GetComponent<Rigidbody2D> ().isKinematic = false;
			this.gameObject.GetComponent<Collider2D> ().enabled = false;

			Invoke ("SetVine", 9f);
		}


	}


}
