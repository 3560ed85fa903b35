/*
 * Awards points when an object tagged Monkey enters this trigger. The first four letters of this
 * object's name choose the value written to Score_script.nScoreNumber, and the object's position
 * goes to Score_script.vect3Score. The object is then deactivated so it cannot be collected again.
 */
using UnityEngine;
public class GetFruits_script : MonoBehaviour {

    public string sGameObjName;
    void Start()
    {
    }

    void DeleteBanana()
    {
        gameObject.SetActive(false);
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Monkey")
        {
            sGameObjName = gameObject.transform.name;
            //NOTE the name must start with subname
            sGameObjName = sGameObjName.Substring(0, 4);
            if (sGameObjName == "Bana")
                Score_script.nScoreNumber = 100;

            if (sGameObjName == "Grap")
                Score_script.nScoreNumber = 200;

            if (sGameObjName == "Pine")
                Score_script.nScoreNumber = 500;

            if (sGameObjName == "peel")
                Score_script.nScoreNumber = -100;

            if (sGameObjName == "Diam")
                Score_script.nScoreNumber = 500;

            Score_script.vect3Score = transform.position;

            gameObject.SetActive(false);
        }

    }
}
