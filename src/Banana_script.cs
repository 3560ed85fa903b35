/*
 * Throws the monkey's banana and resets it afterwards. When the static bTrigBanana is set, the
 * next FixedUpdate moves the banana to vect3Banana, pushes it along vect3BananaDir, spins it and
 * plays the flight sound. On entering any trigger not tagged Monkey it splashes, plays the split
 * animation, and one second later HidBanana parks it off-screen. Other scripts read bBananaHit to
 * block a throw while a splash is running.
 */
using UnityEngine;

public class Banana_script : MonoBehaviour {
    public static bool bTrigBanana;
    public static bool bBananaHit;
    public static Vector3 vect3Banana;
    public static Vector3 vect3BananaDir;
    public Vector3 speed = new Vector3(0.1f, 0.1f, 0.1f);
    public AudioSource audioFly;
    public AudioSource audioSplash;
    private AudioSource[] audioSources;
    private Animator anim;
    
    void Awake(){
        anim = GetComponent<Animator>();
        audioSources = GetComponents<AudioSource>();

        // Needs at least two AudioSources on the object: the first is the flight sound, the second
        // the splash.
        audioFly = audioSources[0];
        audioSplash = audioSources[1];
    }

    // Use this for initialization
    void Start () {
        bBananaHit = false;
    }

    void FixedUpdate () {
        if( bTrigBanana ){
            bTrigBanana = false;
            bBananaHit = false;
            // Velocity is cleared before the force so motion left from the last throw does not add
            // to the new one.
            GetComponent<Rigidbody2D>().velocity = Vector3.zero;
            transform.position = vect3Banana;
            transform.rotation = Quaternion.Euler( 0, 0, 0 );
            transform.Translate( Vector3.up * 0.6f ); 
            GetComponent<Rigidbody2D>().AddForce( vect3BananaDir * 5000 );
            GetComponent<Rigidbody2D>().angularVelocity = 1000; // per second
            audioFly.Play();
        }
    }

    void HidBanana(){
        GetComponent<Rigidbody2D>().angularVelocity = 0; // per second
        GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        // Parks the banana at (-25,-25) rather than destroying it, so it can be thrown again.
        transform.position = new Vector3( -25, -25, 0 );
        bBananaHit = false;
    }

    void OnCollisionEnter2D (Collision2D col) {
    }    
   
    void OnTriggerEnter2D(Collider2D other){
         // bBananaHit makes the splash run once per throw even if several triggers are entered.
         if( other.tag != "Monkey" && bBananaHit == false ){
            audioFly.Stop();
            audioSplash.Play();
            bBananaHit = true;
            GetComponent<Rigidbody2D>().angularVelocity = 0; // per second
            anim.SetTrigger( "TrigBananaSplit" );
            Invoke( "HidBanana", 1.0f );
        }
    }
}
