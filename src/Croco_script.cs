/*
 * Walks crocodiles left and right at a speed they all share, so every crocodile moves, turns and
 * stops together. A repeating six-second timer flips the shared speed's sign. A Monkey-tagged
 * collider plays a sound and sets the speed to zero. Two seconds later ContinueWalk restarts them
 * at 150, always rightward, whatever direction they had before.
 */
using UnityEngine;
using UnityStandardAssets._2D;

public class Croco_script : MonoBehaviour {

public static int nSpeed;
// When the speed last turned: every crocodile's timer fires in the same frame, and the first turns them all.
static float fTurnTime;
private Animator anim;


void Awake ()
	{
		anim = GetComponent<Animator>();
	}

void Start () {
		ContinueWalk();
	InvokeRepeating ("ChangeDir",6,6);
}
void ContinueWalk ()
	{
		nSpeed = 150;
		transform.rotation=Quaternion.Euler (0,0,0);

	}
void ChangeDir ()
	{
		if (fTurnTime == Time.time) {return;}
		fTurnTime = Time.time;
		nSpeed = -nSpeed;
			
	}
// Update is called once per frame
void Update () {
		if (nSpeed > 0) {
			transform.localScale = new Vector3 (1.7f, 1.5f, 1f);
			transform.rotation=Quaternion.Euler (0,0,0);
			// Speed is in sixtieths of a unit per second, so 150 moves 2.5 units a second and also
			// plays the walk animation at 2.5.
			transform.Translate (Vector3.right * (nSpeed / 60f) * Time.deltaTime);
			anim.SetBool ("bWalk",true);
			if (nSpeed<50) { anim.speed = 0.5f;} else {anim.speed = nSpeed / 60f;}
		}
		if (nSpeed < 0) {
			transform.localScale = new Vector3 (-1.7f, 1.5f, 1f);
			transform.rotation=Quaternion.Euler (0,0,0);
			transform.Translate (Vector3.right * (nSpeed / 60f) * Time.deltaTime);
			anim.SetBool ("bWalk",true);
			// Leftward, the animation divides by 70 rather than 60, so -150 plays at about 2.14,
			// while any magnitude under 50 plays at 0.5.
			if (nSpeed>-50) { anim.speed = 0.5f;} else {anim.speed = -nSpeed/70f;}
		}
		if (nSpeed == 0) {anim.SetBool ("bWalk",false);}
	}

	void OnTriggerEnter2D (Collider2D other) {
		// The nonzero check stops a second touch during the pause from queueing another resume,
		// and since speed is shared, one touch halts every crocodile.
		if (other.tag == "Monkey" && nSpeed!=0) {
			GetComponent<AudioSource>().Play ();
			nSpeed = 0;
			Invoke ("ContinueWalk", 2);

		}

}
}
