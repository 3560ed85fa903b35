/*
 * Walks a tiger at nSpeed/60 units per second from -70, reversing at 5 s and then every 10 s.
 * Update never reads bStop, so a Fly_banana only reverses it, and only once until ContinueWalk
 * clears bHit 1 s later. Monkey contact plays a sound and the rise trigger without changing its
 * motion.
 */
using UnityEngine;

public class Tiger_script : MonoBehaviour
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
		nSpeed = -70;
		InvokeRepeating ("ChangeTigerDir", 5.0f, 10.0f);
	}
	//---------------------------------------------------
	//---------------------------------------------------
	void ChangeTigerDir ()
	{
		nSpeed = -nSpeed;
	}
	//---------------------------------------------------
	// Update is called once per frame
	void Update ()
	{
		if (nSpeed > 0) {
			transform.localScale = new Vector3 (1.2f, 1.2f, 1f);
			transform.rotation = Quaternion.Euler (0, 0, 20);
			transform.Translate (Vector3.right * (nSpeed / 60.0f) * Time.deltaTime);
			anim.SetBool ("bTigerWalk", true);
			// Example: 70 gives animation speed 70/60 ≈ 1.17 going right and 70/70 = 1 going left,
			// with 0.5 as the floor below 50.
			if (nSpeed < 50) {
				anim.speed = 0.5f;
			} else {
				anim.speed = nSpeed / 60.0f;
			}
		}		
		if (nSpeed < 0) {
			transform.localScale = new Vector3 (-1.2f, 1.2f, 1);
			transform.rotation = Quaternion.Euler (0, 0, -20);
			transform.Translate (Vector3.right * (nSpeed / 60.0f) * Time.deltaTime);
			anim.SetBool ("bTigerWalk", true);
			if (nSpeed > -50) {
				anim.speed = 0.5f;
			} else {
				anim.speed = -nSpeed / 70.0f;
			}
		}
		if (nSpeed == 0) {
			anim.SetBool ("bTigerWalk", false);
		}
	}
	//---------------------------------------------------
	void ContinueWalk ()
	{
		bStop = false;
		bHit = false;
	}
	//---------------------------------------------------
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Monkey" && nSpeed != 0) {
			GetComponent<AudioSource> ().Play ();
			anim.SetTrigger ("TrigTigerRise");
			// ContinueWalk also clears bHit, so this re-arms the banana reaction after 3 s.
			Invoke ("ContinueWalk", 3.0f);
		}
		if (other.tag == "Fly_banana" && !bHit) {
			bHit = true;
			bStop = true;
			Invoke ("ContinueWalk", 1.0f);
			ChangeTigerDir ();
		}
	}
	//---------------------------------------------------
}
