/*
 * Moves an eagle that chases the monkey and backs off after contact. Update starts the chase when
 * the monkey is within 6 units horizontally and the eagle is less than 15 above it. It sends the
 * eagle back to its start pose once the monkey is over 10 units away horizontally or, during a
 * chase, over 15 vertically. While chasing, it faces the monkey and moves toward it on both axes
 * at nSpeed/60 units per second.
 */
using UnityEngine;

public class Eagle_script : MonoBehaviour {

    /// <summary>
    /// nSpeed is static, so it is shared: a hit on one eagle stops and resumes every eagle.
    /// </summary>
    public static int nSpeed;
    public bool bEagle;
    public bool bEagleHit;
    public Vector3 vect3Eagle;
    public Quaternion quatEagle;

    void Awake(){
    }
   
    // Use this for initialization
    void Start() {
        vect3Eagle = transform.position;
        quatEagle = transform.rotation;
        nSpeed = 200;
    }

   void TrigFlyUp(){
        bEagleHit = false;
    }

    void TrigContinueFly(){
        nSpeed = 200;
    }

    void ChangeDir(){
        nSpeed = -nSpeed;
    }


    // Update is called once per frame
    void Update() {
        if( Mathf.Abs( Monkey_script.vect3MonkeyPos.x - transform.position.x ) < 6.0f ){
            // There is no absolute value here, so any eagle below the monkey also passes this
            // check.
            if(  (transform.position.y - Monkey_script.vect3MonkeyPos.y) < 15.0f ){
                if( bEagle == false ){
                    bEagle = true;
                }
            }
        }
        if( Mathf.Abs( Monkey_script.vect3MonkeyPos.x - transform.position.x ) > 10.0f
            || ( Mathf.Abs(transform.position.y - Monkey_script.vect3MonkeyPos.y) > 15.0f && bEagle == true ) ){
                    bEagle = false;
                    transform.position = vect3Eagle;
                    transform.rotation = quatEagle;
        }
    
        if( bEagle == true ){
            if( (Monkey_script.vect3MonkeyPos.x - transform.position.x) <= 0 ){
                transform.localScale = new Vector3(-1,1,1);
                // With nSpeed 200, each axis moves at 200/60, about 3.33 units per second.
                transform.Translate( Vector3.left * (nSpeed / 60.0f) * Time.deltaTime);
            }
            if( (Monkey_script.vect3MonkeyPos.x - transform.position.x) > 0 ){
                transform.localScale = new Vector3(1,1,1);
                transform.Translate( Vector3.right * (nSpeed / 60.0f) * Time.deltaTime);
            }
            if( bEagleHit == false ){
                if( (Monkey_script.vect3MonkeyPos.y - transform.position.y) <= 0 ){
                    transform.Translate( Vector3.down * (nSpeed / 60.0f) * Time.deltaTime);
                }
                if( (Monkey_script.vect3MonkeyPos.y - transform.position.y ) > 0 ){
                    transform.Translate( Vector3.up * (nSpeed / 60.0f) * Time.deltaTime);
                }
            }else{
                // After a hit the eagle climbs at nSpeed/30, twice the chase speed. It hovers
                // until nSpeed is restored.
                transform.Translate( Vector3.up * (nSpeed / 30.0f) * Time.deltaTime);            
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other){
        if( other.tag == "Monkey" ){
            if( bEagleHit == false ){
                bEagleHit = true;
                GetComponent<AudioSource>().Play();
                // Example: after a hit at 0 seconds, the eagle holds still for 1 second, then
                // climbs until 3 seconds (monkey) or 10 seconds (banana), then chases again.
                nSpeed = 0;
                Invoke("TrigContinueFly", 1.0f);
                Invoke("TrigFlyUp", 3.0f);
            }
        }
        if( other.tag == "Fly_banana" ){
            if( bEagleHit == false ){
                bEagleHit = true;
                GetComponent<AudioSource>().Play();
                nSpeed = 0;
                Invoke("TrigContinueFly", 1.0f);
                Invoke("TrigFlyUp", 10.0f);
            }
        }
    }   
}
