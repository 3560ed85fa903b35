using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Drives the player monkey. Update turns static fields such as nSpeed, bTrigJump and bTrigBanana,
/// along with Button_script.nStartPos, into Rigidbody2D forces, facing and Animator parameters,
/// where the sign of localScale.x gives the facing. Trigger callbacks react to tagged objects by
/// subtracting from Score_script.nLive, hinging to vines, starting climbs, ending the level or
/// writing save flags to PlayerPrefs. Timed states are cleared by Invoke callbacks, so flags like
/// bPeelHit and bHitTiger stay set for a fixed delay. TuneAnimSpeed picks one animator speed per
/// frame from these flags, and the position is published each frame in vect3MonkeyPos.
/// </summary>
public class Monkey_script : MonoBehaviour {
    public bool bMonkey;
    public static bool bMonkeyJump;
    /// <summary>
    /// Set when a ground jump is requested and cleared 0.1 s later by TrigMonkeyJumpAnim. While it
    /// is set, TuneAnimSpeed runs the animator at speed 100.
    /// </summary>
    public static bool bMonkeyJumpStart;
    public static bool bMonkeyClimb;
    public static bool bMonkeyClimbStart;
    /// <summary>
    /// Records the monkey's facing when it entered a climb surface: true means it was facing left
    /// and was rotated by -90 degrees. Climbing and climb-jumps read it to choose the push
    /// direction and the facing.
    /// </summary>
    public static bool bMonkeyClimbR;
    public static bool bMonkeyFall;
    public static bool bMonkeySwing1;
    /// <summary>
    /// True while the hinge joint holds a vine. It blocks grabbing another vine until bRelease
    /// detaches the monkey.
    /// </summary>
    public static bool bMonkeySwing;
    public static bool bHitTiger;
    /// <summary>
    /// Signed drive value. Above 1 it pushes right or climbs, and below -1 it pushes left. Update
    /// sets it back to 1 after acting, so a value acts for one frame, and values from -1 to 1 move
    /// nothing.
    /// </summary>
    public static int nSpeed;
    /// <summary>
    /// One-shot request handled by Update: it detaches the hinge and throws the monkey right and
    /// up.
    /// </summary>
    public static bool bRelease;
    public static int nJump;
    public static bool bTrigJump;
    /// <summary>
    /// One-shot request consumed by Update to start the banana animation and set
    /// bMonkeyBananaStart.
    /// </summary>
    public static bool bTrigBanana;
    public static bool bMonkeyBananaStart;
    public static int nJumpSpeed;
    /// <summary>
    /// Horizontal speed magnitude taken only while walking on the ground faster than 0.2, so it
    /// keeps its last such value otherwise.
    /// </summary>
    public static float nWalkSpeed;

    public Vector3 vect3Scale;
    public static Vector3 vect3MonkeyPos;
    public static Vector3 screenPos;
    /// <summary>
    /// Shared hit cooldown. While it is true, most hazard triggers are ignored and TuneAnimSpeed
    /// holds speed 1. Peel, Fire and Bottom clear it after 1.5 s and the animal hits after 2 s.
    /// </summary>
    public static bool bPeelHit;
    /// <summary>
    /// Separate 5-second guard for the Bottom trigger, which does not check bPeelHit.
    /// </summary>
    public bool bBottomHit;
    public AudioSource audioGrowl;
    public AudioSource audioFall;

    private AudioSource[] audioSources;
    private Animator anim;
    private HingeJoint2D joint;
    /// <summary>
    /// Needs at least two AudioSource components on this object. The first found is used as the
    /// growl and the second as the fall sound; with fewer, the indexing throws.
    /// </summary>
    void Awake()
    {
        anim = GetComponent<Animator>();
        joint = GetComponent<HingeJoint2D>();
        audioSources = GetComponents<AudioSource>();
        //initialize the music
        audioGrowl = audioSources[0];
        audioFall = audioSources[1];
        
    }
    /// <summary>
    /// Static fields keep their values across SceneManager.LoadScene. Start clears these five flags
    /// on each load, and the other statics keep whatever they held before.
    /// </summary>
    void Start()
    {
        bMonkeySwing = false;
        bMonkeyJump = false;
        bMonkeyClimb = false;
        bPeelHit = false;
        bHitTiger = false;

        Camera.main.transform.position = new Vector3(transform.position.x, transform.position.y, -10.0f);
	}
    void SetStartTestPos()
    {
        transform.position = Start_test_script.vect3StartTest;
    }
    /// <summary>
    /// Runs 4.5 s after Update sees game over or finish. It hides the monkey with zero scale, but
    /// reloads JungleLevel1 only on game over; on finish alone the monkey simply stays hidden.
    /// </summary>
    void LevelCompleted()
    {
        transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
        if (Score_script.bGameover)
            SceneManager.LoadScene("JungleLevel1");    
    }
    void Gameover()
    {
        transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
        SceneManager.LoadScene("JungleLevel1");
    }
    /// <summary>
    /// Order matters here. Start-position requests come first, then the end-of-level and hit-freeze
    /// early returns, then banana, jump and movement forces, animation speed and vine release, and
    /// last the position publish. An early return skips everything after it, including
    /// vect3MonkeyPos.
    /// </summary>
    void Update()
    {
       //SET START POSITIONS
		
        if (Button_script.nStartPos > 0)
        {
			//start from begin the game
            if (Button_script.nStartPos == 1)
            {
                // Each start request is consumed by setting nStartPos to 0, so it repositions only
                // once. The camera is moved with the monkey at z -10. A value above 5 matches no
                // branch and stays set.
                Button_script.nStartPos = 0;
                transform.position = new Vector3(-76.5f, 28.7f, 0.0f);
                Camera.main.transform.position = new Vector3(transform.position.x, transform.position.y, -10.0f);
            }
			//start from KEY 1
            if (Button_script.nStartPos == 2)
            {
                Button_script.nStartPos = 0;
                transform.position = new Vector3(-66.2f, -13.2f, 0.0f);
                Camera.main.transform.position = new Vector3(transform.position.x, transform.position.y, -10.0f);
            }
            //start from KEY 2
            if (Button_script.nStartPos == 3)
            {
                Button_script.nStartPos = 0;
                transform.position = new Vector3(94.1f, -1.4f, 0.0f);
                Camera.main.transform.position = new Vector3(transform.position.x, transform.position.y, -10.0f);
            }
			//START FROM SAVE 2
            if (Button_script.nStartPos == 4)
            {
                Button_script.nStartPos = 0;
                transform.position = new Vector3(80.2f, -34.5f, 0.0f);
                Camera.main.transform.position = new Vector3(transform.position.x, transform.position.y, -10.0f);
            }
			//START FROM SAVE 1
            if (Button_script.nStartPos == 5)
            {
                Button_script.nStartPos = 0;
                transform.position = new Vector3(174.0f, -28.0f, 0.0f);
                Camera.main.transform.position = new Vector3(transform.position.x, transform.position.y, -10.0f);
            }
        }
		//GO TO NEXT GAME IN THE SERIES
        if ((Score_script.bGameover)|| (Score_script.bFinish))
        {
            // Making the body kinematic stops physics moving the monkey while it waits. This
            // branch runs every frame until the reload, each time queuing LevelCompleted 4.5 s
            // out.
            GetComponent<Rigidbody2D>().isKinematic = true;
			Invoke("LevelCompleted", 4.5f);
            return;
            
        }
		//FREEZE FOR 2s AFTER TIGER ATTACK
		if (bHitTiger)
		{
            // While bHitTiger is set, which lasts 2 s after an animal hit, pending jump and move
            // input is dropped rather than kept for later, and nothing below runs.
            bTrigJump = false;
            nSpeed = 0;
            return;
		}

        if (bTrigBanana)
        {
            // The banana request is consumed here. bMonkeyBananaStart keeps the animator at speed
            // 2 until TrigMonkeyBananaAnim clears it.
            bTrigBanana = false;
            bMonkeyBananaStart = true;
            anim.SetTrigger("TrigMonkeyBanana");
        }

        

        if (bTrigJump)
        {
            bTrigJump = false;
            // A ground jump is staged by delays. At 0.1 s TrigMonkeyJumpAnim ends the start phase
            // and fires the jump animation, at 0.2 s TrigMonkeyJumpMove adds an upward force of
            // 65000, and at 1.0 s MonkeyJumpOver clears bMonkeyJump.
            if (!bMonkeyClimb)
            {
                bMonkeyJumpStart = true;
                anim.SetBool("bMonkeyWalk", false);
                Invoke("MonkeyJumpOver", 1.0f);
                Invoke("TrigMonkeyJumpAnim", 0.1f);
                Invoke("TrigMonkeyJumpMove", 0.2f);
            }
            else
            {
			//	CLIMB AND JUMP
                bMonkeyJump = true;
                // A jump from a climb surface ends the climb at once. It pushes 15000 away from
                // the side recorded in bMonkeyClimbR, adds 10000 upward and restores the upright
                // rotation.
                bMonkeyClimb = false;
                Invoke("MonkeyJumpOver", 1.0f);
                if (bMonkeyClimbR)
                {
                    transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
                    GetComponent<Rigidbody2D>().AddForce(Vector3.right * 15000f);
                }
                else
                {
                    transform.localScale = new Vector3(-0.5f, 0.5f, 1.0f);
                    GetComponent<Rigidbody2D>().AddForce(Vector3.left * 15000f);
                }
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * 10000f);
                transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
            }
            
        }
		//WALK RIGHT
        if (nSpeed > 1)
        {
            if (!bMonkeyClimb)
            {
                transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
                // Force is added only while the horizontal speed is under 4, and it scales with
                // nSpeed and Time.deltaTime. For example, nSpeed 300 at 60 frames per second adds
                // 5 units this frame.
                if (Abs(GetComponent<Rigidbody2D>().velocity.x) < 4.0f)
                    GetComponent<Rigidbody2D>().AddForce(Vector3.right * nSpeed * Time.deltaTime);
            }
            else
            {
				//CLIMB RIGHT
                if (bMonkeyClimbR)
                {
                    // While climbing, a rightward drive presses the body 100 toward the surface
                    // side given by bMonkeyClimbR each frame. It lifts by nSpeed times deltaTime
                    // only while the vertical speed is under 3.
                    transform.localScale = new Vector3(-0.5f, 0.5f, 1.0f);
                    GetComponent<Rigidbody2D>().AddForce(Vector3.left * 100f);
                }
                else
                {
                    transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
                    GetComponent<Rigidbody2D>().AddForce(Vector3.right * 100f);
                }
                if (Abs(GetComponent<Rigidbody2D>().velocity.y) < 3.0f)
                {
                    GetComponent<Rigidbody2D>().AddForce(Vector3.up * nSpeed * Time.deltaTime);
                }
                
            }
            // Setting 1 rather than 0 still ends the move, because only values beyond ±1 act.
            nSpeed = 1;
        }
	//WALK LEFT
        if (nSpeed < -1)
        {
            // A leftward drive always flips the sprite, even while climbing, but adds force only
            // off a climb surface. Since nSpeed is negative here, Vector3.right times nSpeed
            // points left.
            transform.localScale = new Vector3(-0.5f, 0.5f, 1.0f);
            if (!bMonkeyClimb)
            {
                if (Abs(GetComponent<Rigidbody2D>().velocity.x) < 4.0f)
                    GetComponent<Rigidbody2D>().AddForce(Vector3.right * nSpeed * Time.deltaTime);
            }
            nSpeed = 1;
        }
        TuneAnimSpeed();
        if (bRelease)
        {
            bRelease = false;
            // Cancelling the pending TrigMonkeyRelease stops it from firing again after this
            // release. The push is right and up whatever the facing.
            CancelInvoke("TrigMonkeyRelease");
            joint.enabled = false;
            bMonkeySwing = false;
            GetComponent<Rigidbody2D>().AddForce(Vector3.right * 20000f);
            GetComponent<Rigidbody2D>().AddForce(Vector3.up * 25000f);
        }
        vect3MonkeyPos = transform.position;

    }

    /// <summary>
    /// Picks one animator speed per frame, where the first matching state wins. The order is jump
    /// start, banana, jump, climb start, climb, swing, hit, then ground walking and a final idle
    /// check. Airborne with a horizontal speed of at least 0.2 leaves the previous speed unchanged.
    /// </summary>
    void TuneAnimSpeed()
    {
        if (bMonkeyJumpStart)
        {
            anim.speed = 100.0f;
            return;
        }
        if (bMonkeyBananaStart)
        {
            anim.speed = 2.0f;
            return;
        }
        if (bMonkeyJump)
        {
            anim.speed = 2.0f;
            return;
        }
        if (bMonkeyClimbStart)
        {
            anim.speed = 100.0f;
            return;
        }
        //CLIMB,,NO WALK 
        if (bMonkeyClimb)
        {
            if (GetComponent<Rigidbody2D>().velocity.y > 0.2f)
            {
                // Climbing up sets the animation speed from the climb speed with a floor of 0.5.
                // For example, vy 0.3 gives 0.5 and vy 1.8 gives 1.8.
                if (Abs(GetComponent<Rigidbody2D>().velocity.y) < 0.5f)
                    anim.speed = 0.5f;
                else
                    anim.speed = Abs(GetComponent<Rigidbody2D>().velocity.y) * 1f;
                anim.SetBool("bMonkeyWalk", true);
            }
            else
            {
                // Not moving up, including sliding down, shows the idle pose at normal speed.
                anim.SetBool("bMonkeyWalk", false);
                anim.speed = 1.0f;
            }
            return;
        }
        

        if (bMonkeySwing)
        {
            anim.speed = 3f;
            return;
        }
        if (bPeelHit)
        {
            anim.speed = 1f;
            return;
        }
        //WALK ,NO CLIMB

        if (Monkey_ground_script.bGroundTouch)
        {
            // Walking on the ground follows the same rule as climbing. For example, vx -2.5 gives
            // speed 2.5, and anything under 0.5 gives 0.5.
            if (Abs(GetComponent<Rigidbody2D>().velocity.x) > 0.2f)
            {
                if (Abs(GetComponent<Rigidbody2D>().velocity.x) < 0.5f)
                    anim.speed = 0.5f;
                else
                    anim.speed = Abs(GetComponent<Rigidbody2D>().velocity.x) * 1f;
                anim.SetBool("bMonkeyWalk", true);
                nWalkSpeed = Abs(GetComponent<Rigidbody2D>().velocity.x);
            }

         }
        // This runs even when the monkey is not touching the ground, so a near-still monkey always
        // returns to idle at speed 1.
        if (Abs(GetComponent<Rigidbody2D>().velocity.x) < 0.2f)
        {
            anim.SetBool("bMonkeyWalk", false);
            anim.speed = 1.0f;

        }

    }
    /// <summary>
    /// Sets the throw data in Banana_script. The start point is half a unit ahead on the facing
    /// side, the direction is that side with a y of 0.2, and Banana_script.bTrigBanana is raised
    /// last.
    /// </summary>
    void TrigMonkeyBananaAnim()
    {
        anim.speed = 2f;
        bMonkeyBananaStart = false;
        Banana_script.vect3Banana = transform.position;
        
        if (transform.localScale.x < 0)
        {
            Banana_script.vect3BananaDir = new Vector3(-1.0f, 0.2f, 0.0f);
            Banana_script.vect3Banana += new Vector3(-0.5f, 0.0f, 0.0f);
        }
        else
        {
            Banana_script.vect3BananaDir = new Vector3(1.0f, 0.2f, 0.0f);
            Banana_script.vect3Banana += new Vector3(0.5f, 0.0f, 0.0f);
        }
        Banana_script.bTrigBanana = true;
        
    }
    void TrigMonkeyJumpAnim()
    {
        bMonkeyJumpStart = false;
        bMonkeyJump = true;
        anim.SetTrigger("TrigMonkeyJump");
    }
    /// <summary>
    /// Returns the magnitude of a float; for example, -3.2 gives 3.2.
    /// </summary>
    float Abs(float value)
    {
        if (value < 0.0f)
            return (-value);
        else
            return (value);
    }
    void TrigMonkeyJumpMove()
    {
        GetComponent<Rigidbody2D>().AddForce(Vector3.up * 65000f);
    }
    void MonkeyJumpOver()
    {
        bMonkeyJump = false;
    }
    /// <summary>
    /// Only sets flags, and Update detaches the hinge on its next run. Clearing bTrigJump drops any
    /// jump queued during the swing.
    /// </summary>
    void TrigMonkeyRelease()
    {
        bRelease = true;
        bTrigJump = false;
    }
    void TrigMonkeySwing1False()
    {
        bMonkeySwing1 = false;
    }
    void MonkeyFall()
    {
        bMonkeyFall = false;
    }
    void HitTigerOff()
    {
        bHitTiger = false;
    }
    void MonkeyClimbStartFalse()
    {
        bMonkeyClimbStart = false;
    }
    void TrigGroundRelease()
    {
        Monkey_ground_script.bGroundTouch = false;
    }
    void TrigPeelHitFalse()
    {
        bPeelHit = false;
    }
    void TrigBottomHitFalse()
    {
        bBottomHit = false;
    }
    /// <summary>
    /// Leaving a climb surface ends the climb, restores the upright rotation and marks the monkey
    /// off the ground 0.5 s later.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Climb")
        {
            bMonkeyClimb = false;

            transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
            Invoke("TrigGroundRelease", 0.5f);
        }
    }
    /// <summary>
    /// Each tag is tested separately on every trigger entry. Most hazards ignore the monkey while
    /// bPeelHit is set; otherwise they subtract lives, start the cooldown, trigger the slip
    /// animation and push with a tag-specific force against the facing.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {

        if ((other.tag == "Vine") && (!bMonkeySwing))
        {
            audioGrowl.Play();
            // Hinging to the vine's Rigidbody2D makes the monkey swing with it. The release is
            // scheduled 6 s out, and bMonkeySwing1 stays true for the first 1.5 s.
            joint.connectedBody = other.gameObject.GetComponent<Rigidbody2D>();
            joint.enabled = true;
            bMonkeySwing1 = true;
            bMonkeySwing = true;
            Invoke("TrigMonkeySwing1False", 1.5f);
            bTrigJump = false;
            Vine_script.bVineReady = false;
            anim.SetBool("bMonkeyWalk", false);
            anim.SetTrigger("TrigMonkeySwing");
            Invoke("TrigMonkeyRelease", 6.0f);
        }

        if ((other.tag == "Fire") && (!bPeelHit))
        {
            bPeelHit = true;
            Invoke("TrigPeelHitFalse", 1.5f);

            audioFall.Play();

            // Fire costs 20 lives, plays the fall sound and pushes 60000 against the facing.
            Score_script.nLive -= 20;
            anim.SetTrigger("TrigMonkeySlip");
            if (transform.localScale.x < 0.0f)
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 60000f);
            else
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * 60000f);
        }

        if ((other.tag == "Peel") && (!bPeelHit))
        {
            bPeelHit = true;
            Invoke("TrigPeelHitFalse", 1.5f);
			
            // A peel costs 3 lives with no sound, and unlike the others it pushes 30000 along the
            // facing.
            Score_script.nLive -= 3;
            anim.SetTrigger("TrigMonkeySlip");
            if (transform.localScale.x < 0.0f)
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * 30000f);
            else
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 30000f);
        }

        // Bottom hits even during another cooldown because it checks only bBottomHit. It still
        // sets bPeelHit for 1.5 s, costs 10 lives and adds no push.
        if ((other.tag == "Bottom") && (!bBottomHit))
        {
            audioFall.Play();
            bPeelHit = true;
            bBottomHit = true;
            Invoke("TrigPeelHitFalse", 1.5f);
            Invoke("TrigBottomHitFalse", 5.0f);
            Score_script.nLive -= 10;
            anim.SetTrigger("TrigMonkeySlip");
        }
        // Coco has no cooldown, so every entry costs one life.
        if (other.tag == "Coco")
        {
            Score_script.nLive-=1;
        }
        if ((other.tag == "Tiger") && (!bPeelHit))
        {
            bPeelHit = true;
            Invoke("TrigPeelHitFalse", 2.0f);
            Score_script.nLive -= 20;
            // Animal hits also set bHitTiger, which freezes Update's movement for 2 s, matching
            // the bPeelHit delay. A tiger costs 20 lives with a push of 40000.
            bHitTiger = true;
            Invoke("HitTigerOff", 2.0f);
            anim.SetTrigger("TrigMonkeySlip");
            if (transform.localScale.x < 0.0f)
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 40000f);
            else
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * 40000f);
        }
        // The elephant hurts only while ElephantBack_script.bMonkeyRiding is false, costing 10
        // lives with a push of 30000.
        if ((other.tag == "Elephant") && (!ElephantBack_script.bMonkeyRiding) && (!bPeelHit))
        {
            bPeelHit = true;
            Invoke("TrigPeelHitFalse", 2.0f);
            Score_script.nLive -= 10;
            bHitTiger = true;
            Invoke("HitTigerOff", 2.0f);
            anim.SetTrigger("TrigMonkeySlip");
            if (transform.localScale.x < 0.0f)
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 30000f);
            else
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * 30000f);
        }
        if ((other.tag == "Croco") && (!bPeelHit))
        {
            bPeelHit = true;
            Invoke("TrigPeelHitFalse", 2.0f);
            // A crocodile costs 20 lives with a push of 30000.
            Score_script.nLive -= 20;
            bHitTiger = true;
            Invoke("HitTigerOff", 2.0f);
            anim.SetTrigger("TrigMonkeySlip");
            if (transform.localScale.x < 0.0f)
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 30000f);
            else
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * 30000f);
        }
        if ((other.tag == "Eagle") && (!bPeelHit))
        {
            bPeelHit = true;
            Invoke("TrigPeelHitFalse", 2.0f);
            // An eagle costs 10 lives with a push of 30000.
            Score_script.nLive -= 10;
            bHitTiger = true;
            Invoke("HitTigerOff", 2.0f);
            anim.SetTrigger("TrigMonkeySlip");
            if (transform.localScale.x < 0.0f)
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 30000f);
            else
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * 30000f);
        }
        if ((other.tag == "Snake") && (!bPeelHit))
        {
            bPeelHit = true;
            Invoke("TrigPeelHitFalse", 2.0f);
            // A snake costs 20 lives, plays the fall sound and pushes 50000.
            Score_script.nLive -= 20;
            audioFall.Play();
            bHitTiger = true;
            Invoke("HitTigerOff", 2.0f);
            anim.SetTrigger("TrigMonkeySlip");
            if (transform.localScale.x < 0.0f)
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 50000f);
            else
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * 50000f);
        }
        if ((other.tag == "Scorpion") && (!bPeelHit))
        {
            bPeelHit = true;
            Invoke("TrigPeelHitFalse", 2.0f);
            // A scorpion costs 20 lives, plays the fall sound and pushes 50000.
            Score_script.nLive -= 20;
            audioFall.Play();
            bHitTiger = true;
            Invoke("HitTigerOff", 2.0f);
            anim.SetTrigger("TrigMonkeySlip");
            if (transform.localScale.x < 0.0f)
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 50000f);
            else
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * 50000f);
        }
        if ((other.tag == "Skeleton") && (!bPeelHit))
        {
            bPeelHit = true;
            Invoke("TrigPeelHitFalse", 2.0f);
            // A skeleton costs 30 lives and gives the strongest push, 100000.
            Score_script.nLive -= 30;
            audioFall.Play();
            bHitTiger = true;
            Invoke("HitTigerOff", 2.0f);
            anim.SetTrigger("TrigMonkeySlip");
            if (transform.localScale.x < 0.0f)
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 100000f);
            else
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * 100000f);
        }


        if ((other.tag == "Trex") && (!bPeelHit))
        {
            bPeelHit = true;
            Invoke("TrigPeelHitFalse", 2.0f);
            // A Trex costs 30 lives with a push of 70000.
            Score_script.nLive -= 30;
            audioFall.Play();
            bHitTiger = true;
            Invoke("HitTigerOff", 2.0f);
            anim.SetTrigger("TrigMonkeySlip");
            if (transform.localScale.x < 0.0f)
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 70000f);
            else
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * 70000f);
        }
        if ((other.tag == "Spider") && (!bPeelHit))
        {
            bPeelHit = true;
            Invoke("TrigPeelHitFalse", 2.0f);
            // A spider costs 20 lives with a push of 60000.
            Score_script.nLive -= 20;
            audioFall.Play();
            bHitTiger = true;
            Invoke("HitTigerOff", 2.0f);
            anim.SetTrigger("TrigMonkeySlip");
            if (transform.localScale.x < 0.0f)
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 60000f);
            else
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * 60000f);
        }
        if ((other.tag == "Rat") && (!bPeelHit))
        {
            bPeelHit = true;
            Invoke("TrigPeelHitFalse", 2.0f);
            // A rat costs 10 lives with a push of 50000.
            Score_script.nLive -= 10;
            audioFall.Play();
            bHitTiger = true;
            Invoke("HitTigerOff", 2.0f);
            anim.SetTrigger("TrigMonkeySlip");
            if (transform.localScale.x < 0.0f)
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 50000f);
            else
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * 50000f);
        }

        // Entering a climb surface cancels the jump state and pending jump input. It rotates by
        // -90 degrees when facing left or +90 when facing right, presses 20000 toward the facing
        // side and zeroes the velocity. bMonkeyClimbStart holds the animator at speed 100 for 0.1
        // s.
        if (other.tag == "Climb")
        {
            
            bMonkeyJump = false;
            bMonkeyClimbStart = true;
            bTrigJump = false;
            Invoke("MonkeyClimbStartFalse", 0.1f);
            if (transform.localScale.x < 0.0f)
            {
                bMonkeyClimbR = true;
                transform.rotation = Quaternion.Euler(0.0f, 0.0f, -90.0f);
                GetComponent<Rigidbody2D>().AddForce(Vector3.left * 20000f);
            }
            else
            {
                bMonkeyClimbR = false;
                transform.rotation = Quaternion.Euler(0.0f, 0.0f, 90.0f);
                GetComponent<Rigidbody2D>().AddForce(Vector3.right * 20000f);
            }
            bMonkeyClimb = true;
            GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f, 0.0f);
        }
        // Finish sets game over and hides the monkey, and Gameover reloads JungleLevel1 after 4.5
        // s. Meanwhile Update's game-over branch makes the body kinematic.
        if (other.tag == "Finish")
        {
            Score_script.bGameover = true;
            transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
            Invoke("Gameover", 4.5f);
        }
        // Each save point pays only while its nSave flag is 0. It posts 501 to the score, sets the
        // flag, writes the matching PlayerPrefs key as 1 and flushes it with Save.
        if ((other.tag == "Save1") && (Score_script.nSave1 == 0))
        {
            Score_script.nScoreNumber = 501;
            Score_script.nSave1 = 1;
            PlayerPrefs.SetInt("SAVE1", 1);
            PlayerPrefs.Save();
        }
        if ((other.tag == "Save2") && (Score_script.nSave2 == 0))
        {
            Score_script.nScoreNumber = 501;
            Score_script.nSave2 = 1;
            PlayerPrefs.SetInt("SAVE2", 1);
            PlayerPrefs.Save();
            // Save2 also stores KEY2 if key 2 was collected, and Save5 does the same for KEY1.
            if (Score_script.nKey2 == 1)
            {
                PlayerPrefs.SetInt("KEY2", 1);
                PlayerPrefs.Save();
            }

        }
        if ((other.tag == "Save3") && (Score_script.nSave3 == 0))
        {
            Score_script.nScoreNumber = 501;
            Score_script.nSave3 = 1;
            PlayerPrefs.SetInt("SAVE3", 1);
            PlayerPrefs.Save();
        }
        if ((other.tag == "Save4") && (Score_script.nSave4 == 0))
        {
            Score_script.nScoreNumber = 501;
            Score_script.nSave4 = 1;
            PlayerPrefs.SetInt("SAVE4", 1);
            PlayerPrefs.Save();
        }
        if ((other.tag == "Save5") && (Score_script.nSave5 == 0))
        {
            Score_script.nScoreNumber = 501;
            Score_script.nSave5 = 1;
            PlayerPrefs.SetInt("SAVE5", 1);
            PlayerPrefs.Save();
            if (Score_script.nKey1 == 1)
            {
                PlayerPrefs.SetInt("KEY1", 1);
                PlayerPrefs.Save();
            }
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        
    }
}
