/*
 * Runs the touch controls, the menu and the on-screen buttons, and holds shared movement forces.
 * While the static bNewGame is true, OnGUI shows the start menu: help, START, five save-point
 * buttons unlocked by Score_script.nSave1..5, and a key reset. Any start choice clears bNewGame
 * and sets nStartPos. During play, Update checks each touch against four screen zones and writes
 * Monkey_script's static flags and nSpeed, while OnGUI draws matching buttons and Restart. Jump
 * and banana each have a one-second cooldown, re-armed by Invoke.
 */
using UnityEngine;

public class Button_script : MonoBehaviour {
    
    /// <summary>
    /// These are computed once, from the screen size when the class initializes. On a 1280x720
    /// screen a button is about 182.9 by 102.9 pixels, and later resolution changes do not update
    /// them.
    /// </summary>
    public static float fButWidth=Screen.width/7f;
    public static float fButHeight=Screen.height/7f;
    private GUIStyle guiTextStyle4;
    public GUIStyle guiJumpStyle;
    private GUIStyle guiButtonStyle;
    
    /// <summary>
    /// These force values are copied into Monkey_script.nSpeed, and their sign gives the direction.
    /// </summary>
    public static int nAddForceSpeed = 70000;
    public static int nAddForceClimbSpeed = 400000;
    public static int nAddForceSwingSpeed = 150000;
    public static int nAddForceJumpSpeed = 25000;
    public static int nBombCnt;
    public static bool bNewGame;
    public static int nStartPos;
    public static float fRotSens = 1;
    /// <summary>
    /// Integer division: a width of 1280 gives button font 36 and text font 32.
    /// </summary>
    public static int nButtonFontSize = Screen.width/35;
    public static int nTextFontSize = Screen.width/40;

    public GUIContent contRightBut;
    public GUIContent contLeftBut;
    public GUIContent contJumpBut;
    public GUIContent contBananaBut;
    public GUIContent contLockBut;
    public GUIContent contJump;

    /// <summary>
    /// These touch zones use screen coordinates, with the origin at the bottom-left, because
    /// Touch.position does. The upRect zone at y 0 is therefore the bottom-left corner.
    /// </summary>
    Rect bananaRect = new Rect(0, fButHeight, fButWidth, fButHeight);
    Rect upRect = new Rect(0, 0, fButWidth, fButHeight);    
    Rect leftRect = new Rect(Screen.width-(2*fButWidth), 0, fButWidth, fButHeight);
    Rect rightRect = new Rect(Screen.width-fButWidth, 0, fButWidth, fButHeight);
    
    /// <summary>
    /// The drawn buttons use GUI coordinates, with the origin at the top-left. Measuring from
    /// Screen.height puts them over the touch zones above.
    /// </summary>
    Rect bananaRectBut = new Rect(0, Screen.height-2*fButHeight, fButWidth, fButHeight);
    Rect upRectBut = new Rect(0, Screen.height-fButHeight, fButWidth, fButHeight);    
    Rect rectLeftBut = new Rect(Screen.width-(2*fButWidth), Screen.height-fButHeight, fButWidth, fButHeight);
    Rect rectRightBut = new Rect(Screen.width-fButWidth, Screen.height-fButHeight, fButWidth, fButHeight);
    Rect exitRectBut = new Rect(Screen.width-(fButWidth), 75, fButWidth, fButHeight-10);    
    /// <summary>
    /// START lines up with the first save button and help with the fifth. Both sit one row,
    /// fButHeight/1.5, above the save row.
    /// </summary>
    Rect rectStartBut = new Rect(Screen.width/2 -fButWidth/2 - 2*fButWidth, Screen.height-fButHeight/1.5f-fButHeight/1.5f, fButWidth, fButHeight/1.5f);
    Rect rectHelpBut = new Rect(Screen.width/2 -fButWidth/2 + 2*fButWidth, Screen.height-fButHeight/1.5f-fButHeight/1.5f, fButWidth, fButHeight/1.5f);
    Rect rectHelpTextBut = new Rect(Screen.width/5f, 10, Screen.width*0.6f, Screen.height*0.6f);
    Rect rectSave1But = new Rect(Screen.width/2 -fButWidth/2 - 2*fButWidth, Screen.height-fButHeight/1.5f, fButWidth, fButHeight/1.5f);
    Rect rectSave2But = new Rect(Screen.width/2 -fButWidth/2 - 1*fButWidth, Screen.height-fButHeight/1.5f, fButWidth, fButHeight/1.5f);
    Rect rectSave3But = new Rect(Screen.width/2 -fButWidth/2 - 0*fButWidth, Screen.height-fButHeight/1.5f, fButWidth, fButHeight/1.5f);
    Rect rectSave4But = new Rect(Screen.width/2 -fButWidth/2 + 1*fButWidth, Screen.height-fButHeight/1.5f, fButWidth, fButHeight/1.5f);
    Rect rectSave5But = new Rect(Screen.width/2 -fButWidth/2 + 2*fButWidth, Screen.height-fButHeight/1.5f, fButWidth, fButHeight/1.5f);
    Rect rectClearBut = new Rect(0, 120, fButWidth+10, fButHeight/2);
    Rect rectJumpHint = new Rect( Screen.width/2 -100, 40, 200, 145);
    /// <summary>
    /// Set when any touch lands on a move zone this frame. If none does, Update resets nSpeed to 0,
    /// so the monkey stops when the finger lifts.
    /// </summary>
    bool bMoveButton;
    bool bShowHelp;
    public Font MyFont;
    /// <summary>
    /// These cooldown latches are cleared on use and set again by TrigJumpAgain and TrigBananaAgain
    /// one second later.
    /// </summary>
    public bool bTrigNewJump;
    public bool bTrigNewBanana;
    public string sLanguage;

    // Use this for initialization
	void Start () {
        guiTextStyle4 = new GUIStyle();
        guiTextStyle4.font = MyFont; 
        guiTextStyle4.fontSize = nTextFontSize;
        guiTextStyle4.normal.textColor = Color.yellow;
        // PlayAudio first runs after 7 seconds, then every 15 seconds.
        InvokeRepeating( "PlayAudio", 7.0f, 15.0f );
        bTrigNewJump = true;
        bTrigNewBanana = true;
        // Starting with bNewGame true shows the menu first and makes Update ignore touches.
        bNewGame = true;
    }
    
    // Update is called once per frame
    void Update () {
        if( bNewGame == true )
            return;
        bMoveButton = false;
        
        // Every touch is checked against every zone, so a move and a jump can be held together.
        foreach( Touch touch in Input.touches ){
            if( bananaRect.Contains(touch.position) ){
                CheckBananaConditions();
            }
            if( upRect.Contains(touch.position) ){
                CheckJumpConditions();
            }
            if( rightRect.Contains(touch.position) ){
                CheckMoveRightConditions();
                bMoveButton = true;
            }          
            if( leftRect.Contains(touch.position) ){
                CheckMoveLeftConditions();
                bMoveButton = true;
            }
        }
        if( bMoveButton == false )
            Monkey_script.nSpeed = 0;
    }

    private void CheckBananaConditions(){
        // Touching the banana zone also cuts off the sound that PlayAudio started.
        GetComponent<AudioSource>().Stop();
        // A throw needs the cooldown armed, no splash in progress, no climb and no peel hit.
        if( bTrigNewBanana == true && Banana_script.bBananaHit == false && Monkey_script.bMonkeyClimb == false && Monkey_script.bPeelHit == false ){
                bTrigNewBanana = false;
                Monkey_script.bTrigBanana = true;
                Invoke("TrigBananaAgain", 1.0f );
            }
    }

    private void CheckJumpConditions(){
        // While swinging, a jump press releases the swing and clears any pending jump; this branch
        // does not check the cooldown. Otherwise a jump needs the cooldown, ground contact and no
        // peel hit.
        if( Monkey_script.bMonkeySwing == true ){
                Monkey_script.bRelease = true;
                Monkey_script.bTrigJump = false;
                bTrigNewJump = false;
                Invoke("TrigJumpAgain", 1.0f );
        }else if( bTrigNewJump == true && Monkey_ground_script.bGroundTouch == true && Monkey_script.bPeelHit == false ){
                Monkey_script.bTrigJump = true;
                bTrigNewJump = false;
                Invoke("TrigJumpAgain", 1.0f );
        }
    }

    private void CheckMoveRightConditions(){
        // On the ground and not mid-jump (or while climbing), this uses the walk force, or the
        // climb force when climbing. In the air it uses the jump force, or the swing force when
        // bMonkeySwing1 is set.
        if( ( Monkey_script.bMonkeyJump == false || Monkey_script.bMonkeyClimb == true ) && Monkey_ground_script.bGroundTouch == true ){
                    if( Monkey_script.bMonkeyClimb == true ){
                        Monkey_script.nSpeed = nAddForceClimbSpeed;
                    }else{
                        Monkey_script.nSpeed = nAddForceSpeed;
                    }
        }else{
                if( Monkey_script.bMonkeySwing1 == false ){
                    Monkey_script.nSpeed = nAddForceJumpSpeed;
                }else{
                    Monkey_script.nSpeed = nAddForceSwingSpeed;
                }
        }
    }

    private void CheckMoveLeftConditions(){
        // Unlike the right-hand check, the air branch here has no swing case. Climbing sets the
        // same positive climb force as moving right.
        if( ( Monkey_script.bMonkeyJump == false || Monkey_script.bMonkeyClimb == true ) && Monkey_ground_script.bGroundTouch == true ){
                if( Monkey_script.bMonkeyClimb == true ){
                        Monkey_script.nSpeed = nAddForceClimbSpeed;
                    }else{
                        Monkey_script.nSpeed = -nAddForceSpeed;
                    }
        }else{
                Monkey_script.nSpeed = -nAddForceJumpSpeed;
        }
    }

    void PlayAudio(){
        // Random.value is 0 to 1, so the pitch falls between 0.4 and 1.4.
        GetComponent<AudioSource>().pitch = Random.value + 0.4f;
        GetComponent<AudioSource>().Play();
    }

    void TrigBananaAgain(){
        bTrigNewBanana = true;
    }

    void TrigJumpAgain(){
        bTrigNewJump = true;
    }

    void TrigHideHelp(){
        bShowHelp = false;
    }

    void OnGUI(){
        // The style is rebuilt on every OnGUI call because GUI.skin can only be read inside OnGUI.
        guiButtonStyle = new GUIStyle(GUI.skin.button);
        guiButtonStyle.font = MyFont; 
        guiButtonStyle.fontSize = nButtonFontSize;
        guiButtonStyle.normal.textColor = Color.red;    
        if( bNewGame == true ){
            // Help shows for 10 seconds. Pressing again schedules another hide, but the earlier
            // one still fires: presses at 0 and 8 seconds hide it at 10.
            if(GUI.Button(rectHelpBut, "?", guiButtonStyle)){
                bShowHelp = true;
                Invoke( "TrigHideHelp", 10.0f );
            }
            if( bShowHelp == true ){
                // An empty button serves as the backdrop panel behind the help text.
                GUI.Button(rectHelpTextBut," ", guiButtonStyle);
                GUI.Box( rectJumpHint, contJump );
                
                guiTextStyle4.alignment = TextAnchor.MiddleCenter;

             // Each label uses a 1x1 rect at the screen's horizontal centre. With MiddleCenter
             // alignment, the text centres on that point.
             if( Application.systemLanguage == SystemLanguage.Finnish ){   
                GUI.Label(new Rect( Screen.width/2, 190, 1,1), "Hyppää puun sivuilta jos haluat kiivetä.", guiTextStyle4 );
                GUI.Label(new Rect( Screen.width/2, 230, 1,1), "Kerää hedelmiä pysyäkseen elossa ja", guiTextStyle4 );
                GUI.Label(new Rect( Screen.width/2, 260, 1,1), "etsi aarretemppelin kaksi(2) avainta.", guiTextStyle4 );
                GUI.Label(new Rect( Screen.width/2, 290, 1,1), "Varo villieläimiä ja ansoja!", guiTextStyle4 );
             }else if( Application.systemLanguage == SystemLanguage.Russian ){   
                GUI.Label(new Rect( Screen.width/2, 190, 1,1), "Перейти на дереве стороны, если вы хотите, чтобы подняться.", guiTextStyle4 );
                GUI.Label(new Rect( Screen.width/2, 230, 1,1), "Выберите плоды, чтобы остаться жить и", guiTextStyle4 );
                GUI.Label(new Rect( Screen.width/2, 260, 1,1), "поиск в течение двух ключей, чтобы открыть храм сокровище.", guiTextStyle4 );
                GUI.Label(new Rect( Screen.width/2, 290, 1,1), "Следите за дикими животными и ловушек!", guiTextStyle4 );
             }else{
                GUI.Label(new Rect( Screen.width/2, 190, 1,1), "To climb, jump from the sides.", guiTextStyle4 );
                GUI.Label(new Rect( Screen.width/2, 230, 1,1), "Pick fruits to stay a live and", guiTextStyle4 );
                GUI.Label(new Rect( Screen.width/2, 260, 1,1), "search for two(2) keys to open the temple treasure.", guiTextStyle4 );
                GUI.Label(new Rect( Screen.width/2, 290, 1,1), "Watch out for wild animals and traps!", guiTextStyle4 );
             }

            }


            // START clears flags a previous run may have left set, then starts from position 0.
            if(GUI.Button(rectStartBut, "START", guiButtonStyle)){
                Monkey_script.bPeelHit = false;
                bTrigNewBanana = true;
                Banana_script.bBananaHit = false;
                Monkey_script.bMonkeyClimb = false;    
                bNewGame = false;
                nStartPos = 0;
            }
            // A save point is clickable only when its saved value is 1; otherwise a lock image
            // button is drawn and its click does nothing. Yellow text stays in effect for the rest
            // of this OnGUI call.
            if( Score_script.nSave1 == 1 ){
                guiButtonStyle.normal.textColor = Color.yellow;
                if(GUI.Button(rectSave1But, "TREX", guiButtonStyle)){
                    bNewGame = false;
                    nStartPos = 1;
                }
            }else{
                GUI.Button(rectSave1But, contLockBut);
            }
            if( Score_script.nSave2 == 1 ){
                guiButtonStyle.normal.textColor = Color.yellow;
                if(GUI.Button(rectSave2But, "GRAVE", guiButtonStyle)){
                    bNewGame = false;
                    nStartPos = 2;
                }
            }else{
                GUI.Button(rectSave2But, contLockBut);
            }
            if( Score_script.nSave3 == 1 ){
                guiButtonStyle.normal.textColor = Color.yellow;
                if(GUI.Button(rectSave3But, "STONE", guiButtonStyle)){
                    bNewGame = false;
                    nStartPos = 3;
                }
            }else{
                GUI.Button(rectSave3But, contLockBut);
            }
            if( Score_script.nSave4 == 1 ){
                guiButtonStyle.normal.textColor = Color.yellow;
                if(GUI.Button(rectSave4But, "CROCO", guiButtonStyle)){
                    bNewGame = false;
                    nStartPos = 4;
                }                
            }else{
                GUI.Button(rectSave4But, contLockBut);
            }
                if( Score_script.nSave5 == 1 ){
                guiButtonStyle.normal.textColor = Color.yellow;
                if(GUI.Button(rectSave5But, "TEMPLE", guiButtonStyle)){
                    bNewGame = false;
                    nStartPos = 5;
                }                    
            }else{
                GUI.Button(rectSave5But, contLockBut);
            }
            // Clears the keys both in memory and in PlayerPrefs. Save writes them to storage at
            // once.
            if( Score_script.nKey1 == 1 || Score_script.nKey2 == 1 ){
                if(GUI.Button(rectClearBut, "Clear keys", guiButtonStyle)){
                    Score_script.nKey1 = 0;
                    Score_script.nKey2 = 0;
                    PlayerPrefs.SetInt ("KEY1",  0);
                    PlayerPrefs.SetInt ("KEY2",  0);
                    PlayerPrefs.Save();
                }
            }
            // Returning here keeps the gameplay buttons hidden while the menu shows.
            return;
        }else{
            // Restart reloads the scene named JungleLevel1.
            if(GUI.Button(exitRectBut, "Restart", guiButtonStyle))
                UnityEngine.SceneManagement.SceneManager.LoadScene("JungleLevel1");
        }

        // These buttons are visual only: their clicks are ignored, and input comes from Update's
        // touch zones.
        GUI.Button(bananaRectBut,contBananaBut);
        GUI.Button(upRectBut,contJumpBut);
        GUI.Button(rectRightBut, contRightBut);
        GUI.Button(rectLeftBut, contLeftBut);
    }
}
