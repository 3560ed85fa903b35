/*
 * Moves a scorpion back and forth at nSpeed/60 units per second, starting left at -120 and
 * reversing every 7 s, with facing and tilt set by the sign. Monkey contact halts it for 3 s and
 * turns it toward the monkey. A Fly_banana halts it for 1 s and reverses it, and bHit blocks
 * repeats until ContinueWalk runs.
 */
using UnityEngine;

public class Scorpion_script : MonoBehaviour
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
		InvokeRepeating ("ChangeDir", 7.0f, 7.0f);
	}
	//---------------------------------------------------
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
			anim.SetBool ("bScorpionWalk", false);
		} else {
			if (nSpeed > 0) {//go right
				transform.localScale = new Vector3 (-1, 1, 1);
				transform.rotation = Quaternion.Euler (0, 0, 20);
				// Example: 120 moves it 2 units per second; the animation runs at 120/60 = 2 going
				// right but 120/70 ≈ 1.71 going left, with 0.5 as the floor below 50.
				transform.Translate (Vector3.right * (nSpeed / 60.0f) * Time.deltaTime);
				anim.SetBool ("bScorpionWalk", true);
				if (nSpeed < 50) {
					anim.speed = 0.5f;
				} else {
					anim.speed = nSpeed / 60.0f;
				}
			}
			if (nSpeed < 0) {//go left
				transform.localScale = new Vector3 (1, 1, 1);
				transform.rotation = Quaternion.Euler (0, 0, -20);
				transform.Translate (Vector3.right * (nSpeed / 60.0f) * Time.deltaTime);
				anim.SetBool ("bScorpionWalk", true);
				if (nSpeed > -50) {
					anim.speed = 0.5f;
				} else {
					anim.speed = -nSpeed / 70.0f;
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
			// It reverses only when the monkey lies behind its heading, so it ends up facing the
			// monkey; the 7 s timer keeps its own schedule.
			if (nSpeed < 0) {
				if (Monkey_script.vect3MonkeyPos.x > transform.position.x) {
					transform.localScale = new Vector3 (-1, 1, 1);
					transform.rotation = Quaternion.Euler (0, 0, 20);
					ChangeDir ();
				}
			} else {
				if (Monkey_script.vect3MonkeyPos.x < transform.position.x) {
					transform.localScale = new Vector3 (1, 1, 1);
					transform.rotation = Quaternion.Euler (0, 0, -20);
					ChangeDir ();
				}
			}
			anim.SetTrigger ("TrigScorpionHit");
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
