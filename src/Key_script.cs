using UnityEngine;
/// <summary>
/// Handles a key pickup. The first Monkey contact enlarges the key, pushes it upward, marks key 1
/// or key 2 in Score_script by the first five letters of the object name, and posts 1000 points at
/// the key's position. Two seconds later DoubleScore posts 1000 again and deactivates the key.
/// </summary>
public class Key_script : MonoBehaviour {

    public bool bKeyFound;
    public string sGameObjName;
    void Start()
    {
    }
    void DoubleScore()
    {
        Score_script.nScoreNumber = 1000;
        gameObject.SetActive(false);
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Monkey")
        {
            // bKeyFound keeps later contacts during the two-second rise from repeating the reward
            // or scheduling another DoubleScore.
            if (!bKeyFound)
            {
                bKeyFound = true;
                transform.localScale = new Vector3(2.0f, 2.0f, -10f);
                GetComponent<Rigidbody2D>().AddForce(Vector3.up * 50.0f);
                Invoke("DoubleScore", 2f);
				
				// TO GET AND SAVE THE KEYS WHEN COLLISION 
				
				sGameObjName = gameObject.transform.name;
				sGameObjName = sGameObjName.Substring(0, 5);
				if (sGameObjName == "Key_1")
                {
					//save game key 1
					Score_script.nKey1 = 1;
				}
				if (sGameObjName == "Key_2")
				{ 
					//save game key 2
                    Score_script.nKey2 = 1;
				}

                Score_script.nScoreNumber = 1000;
                Score_script.vect3Score = transform.position;
            }
        }
    }
}
