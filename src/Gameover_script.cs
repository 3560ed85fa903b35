/*
 * When an object tagged Monkey enters this trigger, holding both keys opens the door and sets
 * Score_script's finish flag; holding one key or none sets a hint flag instead.
 */
using UnityEngine;

public class Gameover_script : MonoBehaviour {

	public bool bHit;
	private Animator anim;

	void Awake(){
		anim = GetComponent<Animator>();
	}
	// Use this for initialization
	void Start () {
	
	}

	void Gameover(){
		Score_script.bGameover = true;
	}

	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Monkey"){
			if(Score_script.nKey1 == 1 && Score_script.nKey2 == 1){
				// bHit lets the door open only on the first such entry.
				if(!bHit){
					bHit = true;
					anim.SetTrigger("TrigDoorOpen");
					GetComponent<AudioSource>().Play();
					Score_script.bFinish = true;
				}
			}
			else if(Score_script.nKey1 == 1 || Score_script.nKey2 == 1){
				Score_script.bHint2 = true;
			}
			else{
				Score_script.bHint = true;
			}
		}
	}
}
