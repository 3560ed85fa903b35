/*
 * Walks elephants at a shared speed that starts at -70 and flips sign every thirty seconds, while
 * each elephant has its own stop flag that freezes only it. A Monkey-tagged collider starts a
 * short check: if the monkey still isn't riding, the elephant plays a sound, rises and stops for a
 * second. A Fly_banana-tagged collider also stops it for a second and reverses the shared
 * direction.
 */
using UnityEngine;
using UnityStandardAssets._2D;

public class Elephant_script : MonoBehaviour {
	public static int nSpeed;
	// When the speed last turned: every elephant's timer fires in the same frame, and the first turns them all.
	static float fTurnTime;
	public bool bHit, bStop;
	private Animator anim;


	void Awake()
	{
		anim = GetComponent<Animator>();
	}

	void Start () {
		nSpeed = -70;
		InvokeRepeating ("ChangeDir",30,30);
	}
	void ChangeDir ()
	{
		if (fTurnTime == Time.time) {return;}
		fTurnTime = Time.time;
		nSpeed = -nSpeed;

	}
	// Update is called once per frame
	void Update () {
		if (bStop) {anim.SetBool ("bWalk",false);}
		else {
			if (nSpeed > 0) {
				transform.localScale = new Vector3 (-1.4f, 1.4f, 1f);
				transform.rotation=Quaternion.Euler (0,0,0);
				// A speed of 70 moves about 1.17 units a second, and the leftward branch divides
				// by 70, so -70 animates at exactly 1.0.
				transform.Translate (Vector3.right * (nSpeed / 60f) * Time.deltaTime);
				anim.SetBool ("bWalk",true);
				if (nSpeed<50) { anim.speed = 0.5f;} else {anim.speed = nSpeed / 60f;}
			}
			if (nSpeed < 0) {
				transform.localScale = new Vector3 (1.4f, 1.4f, 1f);
				transform.rotation=Quaternion.Euler (0,0,0);
				transform.Translate (Vector3.right * (nSpeed / 60f) * Time.deltaTime);
				anim.SetBool ("bWalk",true);
				if (nSpeed>-50) { anim.speed = 0.5f;} else {anim.speed = -nSpeed/70f;}
			}
		}
	}
	void ContinueWalk ()
	{
		bHit=false;bStop=false;
		transform.rotation=Quaternion.Euler (0,0,0);

	}
void CheckIfRiding ()
{
	if (!ElephantBack_script.bMonkeyRiding && !bStop)
		{
			GetComponent<AudioSource>().Play ();
		anim.SetTrigger ("TrigRise");
		bStop=true;
		Invoke ("ContinueWalk", 1);
		}
}
	void OnTriggerEnter2D (Collider2D other) {
		if (other.tag == "Monkey" && !ElephantBack_script.bMonkeyRiding) {
			// The 0.2-second delay lets the monkey mount first, and CheckIfRiding reacts only if
			// it still isn't riding and the elephant isn't already stopped.
			Invoke ("CheckIfRiding",0.2f);
		}
		// bHit blocks repeat banana hits until ContinueWalk clears it, and because ChangeDir flips
		// the shared speed, one hit turns every elephant around.
		if (other.tag == "Fly_banana" && !bHit) {
			bHit=true; bStop=true;
			Invoke ("ContinueWalk",1);
			ChangeDir();
		}
	}
}
