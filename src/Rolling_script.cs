/*
 * Drops the stone once the Monkey's shared position comes within 15 units sideways and is less
 * than 20 units below the stone's starting point, then puts it back six seconds later. Start
 * records the starting pose, Update releases the stone by turning off kinematic mode, and
 * InitStone restores the pose, stops all motion and clears the flags. A collision plays the sound
 * at most once every 0.6 seconds.
 */
using UnityEngine;

public class Rolling_script : MonoBehaviour {

	public Vector3 vect3Stone;
	public Quaternion quatStone;

	public bool bStoneRoll;
	public bool bStoneHit;
	public bool bStoneHitGround;


	// Use this for initialization
	void Start () {
		vect3Stone = this.transform.position;
		quatStone = this.transform.rotation;

		this.GetComponent<Rigidbody2D>().centerOfMass = new Vector2 (-0.05f, 0);
	}

	// Update is called once per frame
	void Update () {
		//! 가까이 시 원점에서 떨어짐
		if (Mathf.Abs (Monkey_script.vect3MonkeyPos.x - vect3Stone.x) < 15f && vect3Stone.y - Monkey_script.vect3MonkeyPos.y < 20f && !bStoneRoll) {
			// Set before the Invoke, so each fall starts only one reset timer.
			bStoneRoll = true;

			this.GetComponent<Rigidbody2D> ().isKinematic = false;
			Invoke ("InitStone", 6f);
		}
	}


	void InitStone(){
		
		this.transform.position = vect3Stone;
		this.transform.rotation = quatStone;

		this.GetComponent<Rigidbody2D> ().isKinematic = true;
		this.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
		this.GetComponent<Rigidbody2D> ().angularVelocity = 0;

		bStoneRoll = false;
		bStoneHit = false;
		bStoneHitGround = false;
	}

	void StoneHitFalse(){
		bStoneHit = false;
	}

	void OnCollisionEnter2D(Collision2D col){
		if (!bStoneHit) {
			bStoneHit = true;
			GetComponent<AudioSource> ().Play ();
			Invoke ("StoneHitFalse", 0.6f);
		}

	}


}
