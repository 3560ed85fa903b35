/*
 * Sets the static bMonkeyRiding while any collider stays in this trigger, and clears it when any
 * leaves.
 */
using UnityEngine;

public class ElephantBack_script : MonoBehaviour {
    public static bool bMonkeyRiding;

    // Use this for initialization
    void Start () {
    }

    void OnTriggerExit2D(Collider2D other){
        bMonkeyRiding = false;
    }

    void OnTriggerStay2D(Collider2D other){
        bMonkeyRiding = true;
    }
}
