/*
 * Drops a coconut when the monkey passes below it, then puts it back. Start records its resting
 * pose. Update turns physics on once the monkey is within 5 units horizontally and lower than the
 * coconut. A collision plays the sound at most once per 0.5 seconds. On a Ground trigger it plays
 * the sound, and half a second later InitCoco restores it as kinematic with its flags cleared,
 * ready to fall again.
 */
using UnityEngine;

public class Coco_script : MonoBehaviour {
    public Vector3 vect3Coco;
    public Quaternion quatCoco;
    public bool bCocoFall;
    public bool bCocoHit;
    public bool bCocoHitGround;

    void Start () {
        vect3Coco = transform.position;
        quatCoco = transform.rotation;
        GetComponent<Rigidbody2D>().centerOfMass =  new Vector2( -0.05f, 0);
    }
    
    void Update () {
        if( Mathf.Abs(Monkey_script.vect3MonkeyPos.x - vect3Coco.x) < 5.0f ){
            if( Monkey_script.vect3MonkeyPos.y < vect3Coco.y ){
                // bCocoFall makes the release happen once per reset.
                if( bCocoFall == false ){
                    bCocoFall = true;
                    GetComponent<Rigidbody2D>().isKinematic = false;
                }
            }
        }
    }
    
    void InitCoco(){
        transform.position = vect3Coco;
        transform.rotation = quatCoco;
        // Setting it kinematic again switches off gravity until the monkey next passes beneath.
        GetComponent<Rigidbody2D>().isKinematic = true;
        GetComponent<Rigidbody2D>().velocity = new Vector2( 0, 0);
        GetComponent<Rigidbody2D>().angularVelocity = 0;
        bCocoFall = false;
        bCocoHit = false;
        bCocoHitGround = false;
    }

    void CocoHitFalse(){
        bCocoHit = false;
    }

    void OnCollisionEnter2D(Collision2D col){
        if( bCocoHit == false ){
            bCocoHit = true;
            GetComponent<AudioSource>().Play();
            Invoke("CocoHitFalse", 0.5f );
        }
    }


    void OnTriggerEnter2D(Collider2D other){
        if( other.tag == "Ground" ){
            if( bCocoHitGround == false ){
                bCocoHitGround = true;
                GetComponent<AudioSource>().Play();
                Invoke("InitCoco", 0.5f );  
            }
        }
    }    
}
