using UnityEngine;

public class BackColor_script : MonoBehaviour {
    
    // Use this for initialization
    void Start () {
    }
    
    // Update is called once per frame
    void Update () {
        // Once START or a checkpoint button clears bNewGame, this overlay hides itself for the
        // rest of the scene.
        if( Button_script.bNewGame == false ){
            gameObject.SetActive( false );
        }
    }
}
