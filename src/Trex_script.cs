/*
 * Moves a T-rex, scaled 1.2 and mirrored by the sign of nSpeed, at nSpeed/60 units per second,
 * starting at -120 and reversing every 8 s. Monkey contact halts it for 3 s and turns it toward
 * the monkey. A Fly_banana halts it for 1 s and reverses it, with bHit blocking repeats.
 */
using UnityEngine;

public class Trex_script : MonoBehaviour
{
	public int nSpeed;
	public bool bStop;
	public bool bHit;
	Animator anim;
	//---------------------------------------------------
	void Awake ()
	{
		anim = GetComponent<Animator> ();
	}
	//---------------------------------------------------
	// Use this for initialization
	void Start ()
	{
		nSpeed = -120;
		InvokeRepeating ("ChangeDir", 8.0f, 8.0f);
	}
	//---------------------------------------------------
	void ChangeDir ()
	{
		nSpeed = -nSpeed;
	}
	//-----------------------------------------------
	// Update is called once per frame
	void Update ()
	{
		if (bStop) {
			anim.SetBool ("bTrexWalk", false);
		} else {
			if (nSpeed > 0) {//go right
				transform.localScale = new Vector3 (1.2f, 1.2f, 1);
				transform.rotation = Quaternion.Euler (0, 0, 0);
				transform.Translate (Vector3.right * (nSpeed / 60.0f) * Time.deltaTime);
				anim.SetBool ("bTrexWalk", true);
				if (nSpeed < 50) {
					anim.speed = 0.5f;
				} else {
					// Both directions divide by 100 here, so 120 gives animation speed 1.2 while
					// it moves 2 units per second.
					anim.speed = nSpeed / 100.0f;
				}
			}
			if (nSpeed < 0) {//go left
				transform.localScale = new Vector3 (-1.2f, 1.2f, 1);
				transform.rotation = Quaternion.Euler (0, 0, 0);
				transform.Translate (Vector3.right * (nSpeed / 60.0f) * Time.deltaTime);
				anim.SetBool ("bTrexWalk", true);
				if (nSpeed > -50) {
					anim.speed = 0.5f;
				} else {
					anim.speed = (-nSpeed / 100.0f);
				}
			}
		}
	}
	//---------------------------------------------------
	void ContinueWalk ()
	{
		bStop = false;
		bHit = false;
	}
	
	//-----------------------------------------------
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Monkey" && nSpeed != 0) {
			GetComponent<AudioSource> ().Play ();
			bStop = true;
			// It reverses only when the monkey is behind its heading, leaving it facing the
			// monkey; the 8 s timer is not reset.
			if (nSpeed < 0) {
				if (Monkey_script.vect3MonkeyPos.x > transform.position.x) {
					transform.localScale = new Vector3 (1.2f, 1.2f, 1);
					transform.rotation = Quaternion.Euler (0, 0, 0);
					ChangeDir ();
				}
			} else {
				if (Monkey_script.vect3MonkeyPos.x < transform.position.x) {
					transform.localScale = new Vector3 (-1.2f, 1.2f, 1);
					transform.rotation = Quaternion.Euler (0, 0, 0);
					ChangeDir ();
				}
			}
			// ContinueWalk clears bHit too, so a monkey contact also re-arms the banana reaction.
			Invoke ("ContinueWalk", 3.0f);
		}
		
		if (other.tag == "Fly_banana" && !bHit) {
			bHit = true;
			bStop = true;
			Invoke ("ContinueWalk", 1.0f);
			ChangeDir ();
		}
	}
	//---------------------------------------------------
}
