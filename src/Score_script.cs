/*
 * Keeps score, life and high score, and draws the HUD. Update treats the static nScoreNumber as a
 * one-shot code that changes score and life, plays a sound and shows a popup at vect3Score. OnGUI
 * draws the score, life bar, keys and centred messages from static flags, and timers queued with
 * Invoke clear those flags again. Start restores the high score and keys from PlayerPrefs.
 */
using UnityEngine;

public class Score_script : MonoBehaviour
{
	public Font MyFont;
	public GUIStyle guiTextStyle1;
	public GUIStyle guiTextStyle2;
	GUIStyle guiTextStyle3;
	GUIStyle guiTextStyle4;
	public GUIContent contLive;
	public GUIContent contLiveBack;
	public GUIStyle guiLiveStyle;
	public GUIStyle guiLiveRedStyle;
	Animator anim;
	public static Vector3 vect3Score;
	public static Quaternion quatScore;
	/// <summary>
	/// Codes -100, 100, 200, 500, 501 and 1000 are handled and reset to 0; any other non-zero value
	/// stays set and is ignored.
	/// </summary>
	public static int nScoreNumber;
	public static int nScore;
	public static int nHighScore;
	public static int nLive;
	public static int nKey1,nKey2;
	public static int nSave1,nSave2,nSave3,nSave4,nSave5;
	public static bool bStartGuide;
	public static bool bGameover;
	public static bool bFinish;
	public int nFlash = 1;
	public static bool bHint;
	public static bool bHint2;
	public bool bNewHighScore;
	public bool bShowHighScore;
	public GUIStyle guiKeyStyle;
	public GUIStyle guiKey2Style;
	public GUIContent contKey;
	public AudioSource audioBling;
	public AudioSource audioStar;
	public AudioSource audioPeel;
	AudioSource[] audioSources;
	/// <summary>
	/// At full life the bar spans x 4 to 204, inside the backing box that runs from x 1 to 207.
	/// </summary>
	Rect rectLive = new Rect (4, 50, 100, 14);
	Rect rectLiveBack = new Rect (1, 47, 206, 20);
	Rect rectKey1 = new Rect (6, 67, 100, 41);
	Rect rectKey2 = new Rect (116, 67, 100, 41);
	//---------------------------------------------------
	void Awake ()
	{
		anim = GetComponent<Animator> ();
	}

	// Use this for initialization
	void Start ()
	{
		// Needs at least three AudioSource components on this object, in the order bling, star,
		// peel; they overwrite any sources assigned in the inspector.
		audioSources = GetComponents<AudioSource> ();
		audioBling = audioSources [0];
		audioStar = audioSources [1];
		audioPeel = audioSources [2];

		nHighScore = PlayerPrefs.GetInt ("HIGHSCORE1", 0);
		nKey1 = PlayerPrefs.GetInt ("KEY1", 0);
		nKey2 = PlayerPrefs.GetInt ("KEY2", 0);
		nSave1 = PlayerPrefs.GetInt ("SAVE1", 0);
		nSave2 = PlayerPrefs.GetInt ("SAVE2", 0);
		nSave3 = PlayerPrefs.GetInt ("SAVE3", 0);
		nSave4 = PlayerPrefs.GetInt ("SAVE4", 0);
		nSave5 = PlayerPrefs.GetInt ("SAVE5", 0);
		bNewHighScore = false;
		nScore = 0;
		nLive = 100;
		bGameover = false;
		bFinish = false;
		bStartGuide = true;
		guiTextStyle3 = new GUIStyle ();
		guiTextStyle3.font = MyFont;
		guiTextStyle3.fontSize = 60;
		guiTextStyle3.normal.textColor = Color.yellow;
		guiTextStyle4 = new GUIStyle ();
		guiTextStyle4.font = MyFont;
		guiTextStyle4.fontSize = 30;
		guiTextStyle4.normal.textColor = Color.yellow;
		Invoke ("GuideText", 10.0f);
		InvokeRepeating ("FlashRed", 5.0f, 0.3f);
	}
	
	//---------------------------------------------------
	// Update is called once per frame
	void Update ()
	{
		// Clamping runs before this frame's award, so a hit that takes life below 0 sets game over
		// only on the next Update.
		if (nLive < 0) {
			nLive = 0;
			bGameover = true;
		}
		if (nLive > 100) {
			nLive = 100;
		}
		if (nScore < 0) {
			nScore = 0;
		}
		// A loss shows no popup. Example: score 50 and life 3 become score -50 and life 1, and the
		// next Update raises the score to 0.
		if (nScoreNumber == -100) {//lose
			nScore -= 100;
			nLive -= 2;
			audioPeel.Play ();
			nScoreNumber = 0;
		}
		// Each award adds its points plus a fiftieth of them as life, places the popup at
		// vect3Score and parks it again 0.7 s later. Clearing the code keeps the later checks in
		// this frame from matching.
		if (nScoreNumber == 100) {//banana
			nScore += 100;
			nLive += 2;
			audioBling.Play ();
			nScoreNumber = 0;
			transform.position = vect3Score;
			anim.SetTrigger ("TrigScore100");
			Invoke ("MoveScore", 0.7f);
		}
		if (nScoreNumber == 200) {//apple
			nScore += 200;
			nLive += 4;
			audioBling.Play ();
			nScoreNumber = 0;
			transform.position = vect3Score;
			anim.SetTrigger ("TrigScore200");
			Invoke ("MoveScore", 0.7f);
		}
		if (nScoreNumber == 500) {//potion
			nScore += 500;
			nLive += 10;
			audioBling.Play ();
			nScoreNumber = 0;
			transform.position = vect3Score;
			anim.SetTrigger ("TrigScore500");
			Invoke ("MoveScore", 0.7f);
		}
		// A checkpoint's code 501 and a key's code 1000 both award 500 and reuse the 500 popup, but
		// play the star sound instead of bling.
		if (nScoreNumber == 501) {//key1
			nScore += 500;
			nLive += 10;
			nScoreNumber = 0;
			audioStar.Play ();
			transform.position = vect3Score;
			anim.SetTrigger ("TrigScore500");
			Invoke ("MoveScore", 0.7f);
		}
		if (nScoreNumber == 1000) {//key2
			nScore += 500;
			nLive += 10;
			nScoreNumber = 0;
			audioStar.Play ();
			transform.position = vect3Score;
			anim.SetTrigger ("TrigScore500");
			Invoke ("MoveScore", 0.7f);
		}
		// bNewHighScore limits the banner and star sound to the first time this round passes the
		// stored record; after that the record follows the score and is saved in each frame it
		// rises.
		if (nScore > nHighScore) {
			if (!bNewHighScore) {
				bShowHighScore = true;
				audioStar.Play ();
			}
			bNewHighScore = true;
			nHighScore = nScore;
			PlayerPrefs.SetInt ("HIGHSCORE1", nHighScore);
			PlayerPrefs.Save ();
		}
	}
	//---------------------------------------------------
	void GuideText ()
	{
		bStartGuide = false;
	}
	//---------------------------------------------------
	void MoveScore ()
	{
		transform.position = new Vector3 (-20, -30, 0);
	}
	//---------------------------------------------------
	void FlashRed ()
	{
		nFlash = -nFlash;
	}
	//---------------------------------------------------
	void HintFalse ()
	{
		bHint = false;
		bHint2 = false;
	}
	//---------------------------------------------------
	void ShowHighScoreFalse ()
	{
		bShowHighScore = false;
	}
	//---------------------------------------------------
	void OnGUI ()
	{
		// The first label, 2 px lower and to the right, sits under the second as a shadow.
		GUI.Label (new Rect (12, 12, 100, 50), "SCORE: " + nScore.ToString () + "   High: " + nHighScore.ToString (), guiTextStyle1);
		GUI.Label (new Rect (10, 10, 100, 50), "SCORE: " + nScore.ToString () + "   High: " + nHighScore.ToString (), guiTextStyle2);
		GUI.Box (rectLiveBack, contLiveBack);
		rectLive.width = nLive * 2;
		// At 30 life or below, the red bar is skipped while nFlash is negative, and FlashRed flips
		// nFlash every 0.3 s. Example: life 30 gives a 60 px bar that is shown and hidden in turn.
		if (nLive > 30) {
			GUI.Box (rectLive, contLive, guiLiveStyle);
		} else if (nFlash > 0) {
			GUI.Box (rectLive, contLive, guiLiveRedStyle);
		}
		if (nKey1 == 1) {
			GUI.Box (rectKey1, contKey, guiKeyStyle);
		}
		if (nKey2 == 1) {
			GUI.Box (rectKey2, contKey, guiKey2Style);
		}
		if (bGameover) {
			guiTextStyle3.alignment = TextAnchor.MiddleCenter;
			GUI.Label (new Rect (Screen.width / 2, Screen.height / 2, 1, 1), "GAME OVER", guiTextStyle3);
		}
		if (bFinish) {
			guiTextStyle3.alignment = TextAnchor.MiddleCenter;
			GUI.Label (new Rect (Screen.width / 2, Screen.height / 2, 1, 1), "SUPER !\n YOU FOUND THE TREASURE", guiTextStyle3);
		}
		if (bHint) {
			// This is queued once while the flag holds, and clears it 5 s after the flag was raised.
			if (!IsInvoking ("HintFalse")) {
				Invoke ("HintFalse", 5.0f);
			}
			guiTextStyle3.alignment = TextAnchor.MiddleCenter;
			GUI.Label (new Rect (Screen.width / 2, Screen.height / 2, 1, 1), "NO KEY !!!", guiTextStyle3);
		}
		if (bHint2) {
			// HintFalse clears both hint flags, so one pending call ends either hint.
			if (!IsInvoking ("HintFalse")) {
				Invoke ("HintFalse", 5.0f);
			}
			guiTextStyle3.alignment = TextAnchor.MiddleCenter;
			GUI.Label (new Rect (Screen.width / 2, Screen.height / 2, 1, 1), "NEED TWO(2) KEYS !!!", guiTextStyle3);
		}
		if (bShowHighScore) {
			// Unlike the hints, a call is queued on every OnGUI pass while the flag holds; the
			// earliest one, 2 s after the banner appeared, clears it.
			Invoke ("ShowHighScoreFalse", 2.0f);
			guiTextStyle3.alignment = TextAnchor.MiddleCenter;
			GUI.Label (new Rect (Screen.width / 2, Screen.height / 2, 1, 1), "NEW HIGH SCORE !", guiTextStyle3);
		}
	}
}
