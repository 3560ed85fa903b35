using UnityEngine;

public class Save_script : MonoBehaviour {

	public bool bSave;

	public float fRot;

	// Use this for initialization
	void Start () {
		fRot = -2f;
	}
	
	// Update is called once per frame
	void Update () {
		if (bSave) {
			// Scale x grows from -2 to 2 over 2 seconds, flipping the marker through zero width.
			fRot += 2 * Time.deltaTime;
			if (fRot < 2f) {
				this.transform.localScale = new Vector3 (fRot, 2f, 1f);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		// Each checkpoint records the score position only on its first touch.
		if (other.tag == "Monkey" && !bSave) {
			bSave = true;
			Score_script.vect3Score = this.transform.position;	//! save 랜드마크에 닿으면 이곳을 점수 위치로 지정

		}
	}

}
