using UnityEngine;

public class Rat_script : MonoBehaviour {

	//! 디렉션 바뀔때 아이템 스케일x 조절
	float fScaleX;

	// Use this for initialization
	void Start () {

		//! 초기 각 수치 셋팅!!
		fScaleX = this.transform.localScale.x;

		// Flips direction every 2.5 seconds, first flip 2.5 seconds after start, for the life of
		// the object.
		InvokeRepeating ("ChangeDir", 2.5f, 2.5f);
	}
	
	// Update is called once per frame
	void Update () {

	}

	void ChangeDir(){
		// Negating the stored scale mirrors the sprite; y and z are forced to 1 regardless of the
		// original scale.
		fScaleX = -fScaleX;
		transform.localScale = new Vector3 (fScaleX, 1, 1);
		//! 진행 방향에 따라 달려가는 디렉션 설정!!
		if (fScaleX > 0) {
			// A one-off push per flip, not a steady speed, so drift depends on drag and friction.
			GetComponent<Rigidbody2D> ().AddForce (Vector3.right * 7000);
		} else {
			GetComponent<Rigidbody2D> ().AddForce (Vector3.left * 7000);
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Monkey") {
			GetComponent<AudioSource> ().Play ();
		}
	}


}
