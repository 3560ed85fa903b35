/*
 * Moves a skeleton at nSpeed/40 units per second, running when |nSpeed| is 100 or more and walking
 * below that. ChangeDir reverses it every 4 s, and ChangeSpeed swaps between -150 and -70 every 10
 * s. Any collision cancels both timers and stops it for 2 s, after which ContinueWalk restarts
 * them.
 */
using UnityEngine;

public class Skeleton_script : MonoBehaviour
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
		nSpeed = 150;
		InvokeRepeating ("ChangeDir", 4.0f, 4.0f);
		InvokeRepeating ("ChangeSpeed", 10.0f, 10.0f);
	}
	//---------------------------------------------------
	void ChangeDir ()
	{
		nSpeed = -nSpeed;
	}
	//---------------------------------------------------
	void ChangeSpeed ()
	{
		// The sign is dropped, so every swap also points it left. Example: 70 or -70 becomes -150,
		// and 150 or -150 becomes -70.
		if (Mathf.Abs (nSpeed) < 100) {
			nSpeed = -150;
		} else {
			nSpeed = -70;
		}
	}
	//---------------------------------------------------
	// Update is called once per frame
	void Update ()
	{
		if (bStop) {
			anim.SetBool ("bSkeletonWalk", false);
			anim.SetBool ("bSkeletonRun", false);
		} else {
			if (nSpeed > 0) {//go right
				transform.localScale = new Vector3 (-1, 1, 1);
				transform.rotation = Quaternion.Euler (0, 0, 0);
				// Example: 150 moves it 3.75 units per second, and 70 moves it 1.75.
				transform.Translate (Vector3.right * (nSpeed / 40.0f) * Time.deltaTime);
				if (Mathf.Abs (nSpeed) < 100) {
					anim.SetBool ("bSkeletonRun", false);
					anim.SetBool ("bSkeletonWalk", true);
				} else {
					anim.SetBool ("bSkeletonWalk", false);
					anim.SetBool ("bSkeletonRun", true);
				}
				anim.speed = 1;
			}
			
			if (nSpeed < 0) {//go left
				transform.localScale = new Vector3 (1, 1, 1);
				transform.rotation = Quaternion.Euler (0, 0, 0);
				transform.Translate (Vector3.right * (nSpeed / 40.0f) * Time.deltaTime);
				if (Mathf.Abs (nSpeed) < 100) {
					anim.SetBool ("bSkeletonRun", false);
					anim.SetBool ("bSkeletonWalk", true);
				} else {
					anim.SetBool ("bSkeletonWalk", false);
					anim.SetBool ("bSkeletonRun", true);
				}
				anim.speed = 1;
			}
		}
	}
	//---------------------------------------------------
	void ContinueWalk ()
	{
		bStop = false;
		bHit = false;
		// Both timers are cancelled first, so restarting them here does not stack repeats, even
		// when two hits have queued this twice.
		CancelInvoke("ChangeDir");
		CancelInvoke("ChangeSpeed");
		InvokeRepeating ("ChangeDir", 4.0f, 4.0f);
		InvokeRepeating ("ChangeSpeed", 10.0f, 10.0f);
	}

	//-----------------------------------------------
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Monkey" && nSpeed != 0) {
			GetComponent<AudioSource> ().Play ();
			bStop = true;
			// After the 2 s stop it walks right slowly at 70. The monkey branch has no bHit guard,
			// so each contact queues another ContinueWalk.
			nSpeed = 70;
			CancelInvoke("ChangeDir");
			CancelInvoke("ChangeSpeed");
			Invoke ("ContinueWalk", 2.0f);
		}
		if (other.tag == "Fly_banana" && !bHit) {
			CancelInvoke("ChangeDir");
			CancelInvoke("ChangeSpeed");
			GetComponent<AudioSource> ().Play ();
			bHit = true;
			bStop = true;
			Invoke ("ContinueWalk", 2.0f);
			// After the stop it runs left at 150, and bHit makes it ignore further bananas until
			// then.
			nSpeed=-150;
		}
	}
	//---------------------------------------------------
}
