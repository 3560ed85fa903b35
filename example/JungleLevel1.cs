/*
 * Builds the JungleLevel1 scene in code, one game object at a time, each with the name, tag,
 * position and components its scripts look up. Load registers Build as the scene's builder and
 * then loads it. Build creates every object through Add, which gives each one a Collider2D so the
 * host can name any object in a contact. Sounds, Body and Animal each return what they built, so
 * their calls chain. Build ends by starting the contact between the monkey's ground sensor and the
 * ground.
 */
using UnityEngine;

/// <summary>
/// The level JungleLevel1 built in code, as the engine's scene would hold it: each object with its name, tag and
/// the components its scripts call. Placeholder positions, no art.
/// </summary>
public static class JungleLevel1
{
    /// <summary>Registers the level with the engine's scene loading and loads it.</summary>
    public static void Load()
    {
        // Engine.Load looks the name up in this dictionary, so the entry must come first. A later
        // SceneManager.LoadScene of this name also reruns Build from it.
        Engine.scenes["JungleLevel1"] = Build;
        // Load replaces Engine.objects with a new list before calling Build, and each GameObject
        // constructor adds itself to that list.
        Engine.Load("JungleLevel1");
    }

    public static void Build()
    {
        // Camera.main finds the camera by the MainCamera tag.
        Add("Camera", "MainCamera", 0, 0).AddComponent<Camera>();
        // Sounds returns the object it was given, so the script is added after its AudioSources.
        Sounds(Add("Background"), "music").AddComponent<Background_script>();
        Add("BackColor").AddComponent<BackColor_script>();
        Sounds(Add("Buttons"), "jungle").AddComponent<Button_script>();
        GameObject score = Add("Score", "Untagged", -20, -30);
        score.AddComponent<Animator>();
        // The AudioSources are added in order, so index 0 is bling, 1 star and 2 peel.
        Sounds(score, "bling", "star", "peel").AddComponent<Score_script>();

        GameObject monkey = Add("Monkey", "Monkey", 0, 0);
        monkey.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        // With mass 100, an AddForce of (600, 0) adds 600 / 100 / 60 = 0.1 to the x velocity.
        Body(monkey, 100, false);
        monkey.AddComponent<HingeJoint2D>().enabled = false;
        // The throw clip's event: the clip that TrigMonkeyBanana starts calls TrigMonkeyBananaAnim.
        monkey.AddComponent<Animator>().onTrigger = trigger =>
        {
            if (trigger == "TrigMonkeyBanana")
                monkey.SendMessage("TrigMonkeyBananaAnim");
        };
        Sounds(monkey, "growl", "fall").AddComponent<Monkey_script>();
        // The sensor is parented to the monkey, so deactivating the monkey stops its contacts from
        // counting.
        GameObject sensor = Sounds(Add("MonkeyGround", "Untagged", 0, -0.5f, monkey), "landing");
        sensor.AddComponent<Monkey_ground_script>();

        GameObject banana = Add("Banana", "Fly_banana", -25, -25);
        Body(banana, 10, false);
        banana.AddComponent<Animator>();
        Sounds(banana, "fly", "splash").AddComponent<Banana_script>();

        string[] fruits = { "Banana_1", "Grape_1", "Pineapple_1", "Diamond_1", "peel_1" };
        // Fruit i sits at x = 3 + 3i, giving 3, 6, 9, 12 and 15. Only i == 4, peel_1, gets the
        // Peel tag.
        for (int i = 0; i < fruits.Length; i++)
            Add(fruits[i], i == 4 ? "Peel" : "Untagged", 3 + 3 * i, 0).AddComponent<GetFruits_script>();
        // Body returns the Rigidbody2D, so .gameObject leads back to the key.
        Body(Add("Key_1", "Untagged", 20, 0), 1, false).gameObject.AddComponent<Key_script>();
        Body(Add("Key_2", "Untagged", 25, 0), 1, false).gameObject.AddComponent<Key_script>();
        GameObject temple = Add("Temple", "Untagged", 30, 0);
        temple.AddComponent<Animator>();
        Sounds(temple, "door").AddComponent<Gameover_script>();

        // Each animal's name is also its tag.
        Animal<Tiger_script>("Tiger", 40, 0);
        Animal<Trex_script>("Trex", 50, 0);
        Animal<Scorpion_script>("Scorpion", 60, 0);
        Animal<Skeleton_script>("Skeleton", 70, 0);
        Animal<Snake_script>("Snake", 80, 0);
        Animal<Croco_script>("Croco", 90, -1);
        GameObject elephant = Animal<Elephant_script>("Elephant", 100, 0);
        Add("ElephantBack", "Untagged", 100, 1.5f, elephant).AddComponent<ElephantBack_script>();
        Animal<Eagle_script>("Eagle", 110, 6);
        Body(Animal<Rat_script>("Rat", 120, 0), 100, false);
        // The spider gets only its collider and no script.
        Add("Spider", "Spider", 130, 3);

        // A kinematic body is skipped by the physics step, and AddForce leaves it still.
        Sounds(Body(Add("Coco", "Coco", 140, 6), 1, true).gameObject, "knock").AddComponent<Coco_script>();
        Sounds(Body(Add("Stone", "Untagged", 150, 10), 1, true).gameObject, "rumble").AddComponent<Rolling_script>();
        Body(Add("Vine", "Vine", 160, 5), 1, true).gameObject.AddComponent<Vine_script>();
        GameObject vineBack = Add("VineBack", "Untagged", 165, 5);
        vineBack.AddComponent<HingeJoint2D>().useMotor = true;
        vineBack.AddComponent<VineBack_script>();
        Add("Fire", "Fire", 170, 0);
        Add("Bottom", "Bottom", 0, -30);
        Add("Climb", "Climb", 180, 2);
        Add("Finish", "Finish", 190, 0);
        GameObject ground = Add("Ground", "Ground", 0, -1);

        // Each checkpoint sits where its menu button starts the monkey.
        float[,] saves = { { -76.5f, 28.7f }, { -66.2f, -13.2f }, { 94.1f, -1.4f }, { 80.2f, -34.5f }, { 174.0f, -28.0f } };
        // The bound 5 matches the rows of saves. Row i becomes the object, and the tag, Save(i+1).
        for (int i = 0; i < 5; i++)
            Add("Save" + (i + 1), "Save" + (i + 1), saves[i, 0], saves[i, 1]).AddComponent<Save_script>();
        Add("Grave", "Untagged", -60, -13).AddComponent<Grave_script>();
        GameObject hint = Add("Hint", "Untagged", -10, 0);
        hint.AddComponent<Hint_script>();
        // HintSprite is Hint's child, so Hint's GetComponentsInChildren<Renderer> finds its
        // renderer.
        Add("HintSprite", "Untagged", -10, 1, hint).AddComponent<Renderer>();
        Add("StartTest", "Untagged", -5, 2).AddComponent<Start_test_script>();

        // The monkey stands on the ground when the level opens.
        Engine.Enter(sensor.GetComponent<Collider2D>(), ground.GetComponent<Collider2D>());
    }

    /// <summary>
    /// The position is set in world space, and setting the parent afterwards leaves it unchanged. A
    /// null parent leaves the object at the top level.
    /// </summary>
    static GameObject Add(string name, string tag = "Untagged", float x = 0, float y = 0, GameObject parent = null)
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        o.transform.parent = parent?.transform;
        o.AddComponent<Collider2D>();
        return o;
    }

    /// <summary>Adds one AudioSource a sound, in the order the scripts index them.</summary>
    static GameObject Sounds(GameObject o, params string[] clips)
    {
        // With no clip names, no AudioSource is added.
        foreach (string clip in clips)
            o.AddComponent<AudioSource>().clip = clip;
        return o;
    }

    static Rigidbody2D Body(GameObject o, float mass, bool kinematic)
    {
        Rigidbody2D body = o.AddComponent<Rigidbody2D>();
        body.mass = mass;
        body.isKinematic = kinematic;
        return body;
    }

    /// <summary>
    /// AddComponent&lt;T&gt; needs T to have a parameterless constructor, hence the new()
    /// constraint.
    /// </summary>
    public static GameObject Animal<T>(string name, float x, float y) where T : MonoBehaviour, new()
    {
        GameObject o = Add(name, name, x, y);
        o.AddComponent<Animator>();
        Sounds(o, "cry").AddComponent<T>();
        return o;
    }
}
