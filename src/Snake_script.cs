/*
 * Moves snakes at nSpeed/60 units per second, facing by the sign of a direction that all instances
 * share. Each snake runs its own 10 s ChangeDir timer, and fTurnTime reduces calls from several
 * snakes in one frame to a single flip. Monkey contact halts this snake for 2 s and may turn the
 * shared direction toward the monkey. A Fly_banana halts it, reverses it and restarts its timer
 * through ContinueWalk.
 */
using UnityEngine;

public class Snake_script : MonoBehaviour
{
	/// <summary>
	/// Static: all snakes share this value. Each Start resets it to 100, and the first snake's timer
	/// to fire in a frame flips it for all of them.
	/// </summary>
	public static int nSpeed;
	/// <summary>
	/// Holds the Time.time of the last flip; a second call in the same frame sees an equal value
	/// and returns. Example: three snakes firing at t = 10 give one flip, from 100 to -100.
	/// </summary>
	static float fTurnTime;
	public bool bStop;
	public bool bHit;
	Animator anim;
	//---------------------------------------------------
	void Awake ()
	{
		anim = GetComponent<Animator> ();
	}
	// Use this for initialization
	void Start ()
	{
		nSpeed = 100;
		ContinueWalk ();
	}
	//---------------------------------------------------
	void ContinueWalk ()
	{
		bStop = false;
		bHit = false;
		transform.rotation = Quaternion.Euler (0, 0, 0);
		CancelInvoke ("ChangeDir");
		InvokeRepeating ("ChangeDir", 10.0f, 10.0f);
	}
	//---------------------------------------------------
	//---------------------------------------------------
	void ChangeDir ()
	{
		if (fTurnTime == Time.time) {
			return;
		}
		fTurnTime = Time.time;
		nSpeed = -nSpeed;
	}
	//---------------------------------------------------
	// Update is called once per frame
	void Update ()
	{
		if (bStop) {
			anim.SetBool ("bWalk", false);
		} else {
			if (nSpeed > 0) {//go right
				transform.localScale = new Vector3 (1, 1, 1);
				transform.rotation = Quaternion.Euler (0, 0, 0);
				transform.Translate (Vector3.right * (nSpeed / 60.0f) * Time.deltaTime);
				anim.SetBool ("bWalk", true);
				if (nSpeed < 50) {
					anim.speed = 0.5f;
				} else {
					anim.speed = nSpeed / 60.0f;
				}
			}
			if (nSpeed < 0) {//go left
				transform.localScale = new Vector3 (-1, 1, 1);
				transform.rotation = Quaternion.Euler (0, 0, 0);
				transform.Translate (Vector3.right * (nSpeed / 60.0f) * Time.deltaTime);
				anim.SetBool ("bWalk", true);
				if (nSpeed > -50) {
					anim.speed = 0.5f;
				} else {
					anim.speed = -nSpeed / 70.0f;
				}
			}
		}
	}
	//-----------------------------------------------
	void OnTriggerEnter2D (Collider2D other)
	{
		// bStop guards this, so contacts during the 2 s halt are ignored.
		if (other.tag == "Monkey" && !bStop) {
			GetComponent<AudioSource> ().Play ();
			bStop = true;
			if (nSpeed < 0) {
				if (Monkey_script.vect3MonkeyPos.x > transform.position.x) {
					transform.localScale = new Vector3 (1, 1, 1);
					transform.rotation = Quaternion.Euler (0, 0, 0);
					// The direction is shared, so turning here reverses every snake.
					ChangeDir ();
				}
			} else {
				if (Monkey_script.vect3MonkeyPos.x < transform.position.x) {
					transform.localScale = new Vector3 (-1, 1, 1);
					transform.rotation = Quaternion.Euler (0, 0, 0);
					ChangeDir ();
				}
			}
			Invoke ("ContinueWalk", 2.0f);
		}
		
		if (other.tag == "Fly_banana" && !bHit) {
			// The timer is cancelled here and restarted in ContinueWalk, so the next timed flip
			// comes 12 s after the hit.
			CancelInvoke("ChangeDir");
			GetComponent<AudioSource> ().Play ();
			bHit = true;
			bStop = true;
			Invoke ("ContinueWalk", 2.0f);
			ChangeDir ();
		}
	}
	//---------------------------------------------------
}
