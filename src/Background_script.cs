/*
 * Makes the main camera follow the monkey and plays a looping sound while the game is not in
 * active play. Start requests an AdMob banner at the top right and sets the orthographic size to
 * 2. While play runs (Button_script.bNewGame false), Update widens the view by 0.5 units per
 * second up to 5. FixedUpdate moves this object toward Monkey_script.vect3MonkeyPos and then puts
 * the camera over it, so the camera follows the monkey through this object.
 */
using UnityEngine;

public class Background_script : MonoBehaviour {

    public Vector3 vect3Main;
    public bool bPlayAudio;
    private Vector3 screenPos;

    public float interpVelocity;
    public Vector3 offset;
    private Vector3 targetPos;
    private float fSize;

    // Use this for initialization
    void Start () {
        //*****AdMob*****
        admob.Admob.Instance().initAdmob("AD_UNIT_ID_BANNER", "AD_UNIT_ID_INTERSTITIAL"); // banner and interstitial
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0, "defaultBanner");
        //*****AdMob*****
        bPlayAudio = false;         
        targetPos = transform.position;
        offset.x = 0;
        offset.y = 0;
        fSize = 2;         
        Camera.main.orthographicSize = fSize;
    }

    void Update(){
        if( Button_script.bNewGame == false ){
                // From size 2, growing at 0.5 per second passes 5 after about 6 seconds. The check
                // comes before the add, so the last step can go slightly past 5.
                if( fSize < 5 ){
                    fSize += 0.5f * Time.deltaTime;
                    Camera.main.orthographicSize = fSize;
                }else{
                    offset.x = 0;
                }
        }
        // bPlayAudio latches, so Play is called once when game over, finish or the menu begins,
        // not every frame.
        if( bPlayAudio == false ){
            if( Score_script.bGameover || Score_script.bFinish || Button_script.bNewGame ){
                bPlayAudio = true;
                GetComponent<AudioSource>().Play();
            }

        }
        // Stops the sound only when all three flags are false again.
        if( bPlayAudio == true && Score_script.bGameover == false && Score_script.bFinish == false && Button_script.bNewGame == false ){
                bPlayAudio = false;
                GetComponent<AudioSource>().Stop();
        }
    }

    void FixedUpdate()
    {
        Vector3 posNoZ = transform.position;
        // Copying the monkey's z keeps the follow direction in x and y only.
        posNoZ.z = Monkey_script.vect3MonkeyPos.z;
      
        Vector3 targetDirection = (Monkey_script.vect3MonkeyPos - posNoZ);

        // Speed scales with distance, 17 per unit: a monkey 2 units away gives 34 units per
        // second. The Lerp at 0.3 then covers only 30% of the gap each step.
        interpVelocity = targetDirection.magnitude * 17;
      
        targetPos = transform.position + (targetDirection.normalized * interpVelocity * Time.deltaTime); 
        
        transform.position = Vector3.Lerp(transform.position, targetPos + offset, 0.3f);
        // The camera is pinned at z = -12, in front of the 2D scene.
        Camera.main.transform.position = new Vector3( transform.position.x, transform.position.y, -12);
    }
}
