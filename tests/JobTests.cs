/*
 * Exercises each player-facing job of the jungle level through the text commands that Game passes
 * to Program.Run. It then checks drawn GUI items, printed sound and animation lines, the prefs
 * file and the scripts' static fields. Every test starts from the state Game's constructor builds:
 * statics reset, a fresh temporary prefs file, and the level loaded with one frame drawn. Most
 * tests call Play first; those that don't run on the start menu, where animals, hints and commands
 * still act. Timers count 60 frames to a second, so a 10 s timer is 600 frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, as listed in shared/jobs.md.</summary>
public class JobTests : Game
{
    [Fact]
    public void J1_Menu_and_start()
    {
        Assert.True(Drawn("Button", "?") && Drawn("Button", "START"));
        // Five unlabelled buttons show on the menu, and one fewer once a game runs.
        Assert.Equal(5, GUI.items.Count(item => item.kind == "Button" && item.text == ""));
        Assert.True(Obj("BackColor").activeSelf);
        Assert.Equal(2, Camera.main.orthographicSize);
        Assert.True(Get<AudioSource>("Background").isPlaying);
        // The flags are set to true first, so the later check proves that START clears them rather
        // than that they merely started false.
        Monkey_script.bPeelHit = Monkey_script.bMonkeyClimb = Banana_script.bBananaHit = true;
        Play();
        Do("frames 1");
        Assert.False(Drawn("Button", "START"));
        Assert.True(Drawn("Button", "Restart"));
        Assert.Equal(4, GUI.items.Count(item => item.kind == "Button" && item.text == ""));
        Assert.False(Obj("BackColor").activeSelf);
        Assert.False(Get<AudioSource>("Background").isPlaying);
        Assert.False(Monkey_script.bPeelHit || Monkey_script.bMonkeyClimb || Banana_script.bBananaHit);
        // The camera goes from size 2 on the menu to 5 in play; 370 frames give the change time to
        // finish, and the upper bound 5.01 allows a value just over 5.
        Do("frames 370");
        Assert.InRange(Camera.main.orthographicSize, 5, 5.01);
    }

    [Theory]
    [InlineData("en_US.UTF-8", "To climb, jump from the sides.")]
    [InlineData("fi_FI.UTF-8", "Hyppää puun sivuilta jos haluat kiivetä.")]
    [InlineData("ru_RU.UTF-8", "Перейти на дереве стороны, если вы хотите, чтобы подняться.")]
    public void J2_Help_in_the_system_language(string lang, string firstLine)
    {
        // LANG is set after the level has loaded, so the help language is picked when ? is
        // clicked, not at load.
        System.Environment.SetEnvironmentVariable("LANG", lang);
        Do("click ?");
        Assert.True(Drawn("Button", " "));
        // The help box sits at x 540 and is 200 wide, so its four labels at x 640 sit at its
        // centre (540 + 200 / 2).
        Assert.Contains(GUI.items, item => item.kind == "Box" && item.rect.x == 540 && item.rect.width == 200);
        Assert.Equal(4, GUI.items.Count(item => item.kind == "Label" && item.rect.x == 640));
        Assert.True(Drawn("Label", firstLine));
        // After 601 frames both the close button and the help text must be gone.
        Do("frames 601");
        Assert.False(Drawn("Button", " ") || Drawn("Label", firstLine));
    }

    [Fact]
    public void J3_Checkpoint_is_saved_and_opens_its_button()
    {
        Play();
        // Reaching checkpoint Save2 pays 500 and writes SAVE2=1 to the prefs file within one
        // frame.
        Do("enter Monkey Save2");
        Do("frames 1");
        Assert.Equal(500, Score_script.nScore);
        Assert.Contains("SAVE2=1", Prefs(prefsFile));
        Do("frames 30");
        // After 30 frames the checkpoint sign's x scale is negative, so it has turned around; the
        // range allows for where it is in its turn.
        Assert.InRange(Obj("Save2").transform.localScale.x, -1.1, -0.8);
        Do("click Restart");
        Do("frames 1");
        // After the restart, the GRAVE button starts the run at the grave's place, checked to 3
        // decimal places.
        Do("click GRAVE");
        Do("frames 1");
        Assert.Equal(-66.2, Obj("Monkey").transform.position.x, 3);
        Assert.Equal(-13.2, Obj("Monkey").transform.position.y, 3);
    }

    [Fact]
    public void J4_Clear_keys()
    {
        // The button shows only while a key is stored, and storing KEY2 needs a reload through
        // Open before the menu sees it.
        Assert.False(Drawn("Button", "Clear keys"));
        PlayerPrefs.SetInt("KEY2", 1);
        Open();
        Do("click Clear keys");
        Assert.Equal(0, Score_script.nKey2);
        Assert.Contains("KEY2=0", Prefs(prefsFile));
        Do("frames 1");
        Assert.False(Drawn("Button", "Clear keys"));
    }

    [Fact]
    public void J5_Restart_builds_the_level_anew()
    {
        Play();
        Do("enter Monkey Grape_1");
        Do("enter Monkey Fire");
        Do("frames 1");
        GameObject grape = Obj("Grape_1");
        Do("click Restart");
        Do("frames 1");
        // NotSame proves that Restart builds new objects rather than reactivating the grape that
        // was eaten.
        Assert.NotSame(grape, Obj("Grape_1"));
        Assert.True(Obj("Grape_1").activeSelf);
        Assert.Equal(100, Score_script.nLive);
        Assert.True(Drawn("Button", "START"));
        // Score and life reset, but the high score of 200 earned from the grape survives the
        // restart.
        Assert.True(Drawn("Label", "SCORE: 0   High: 200"));
    }

    [Fact]
    public void J6_Walk()
    {
        Play();
        // A touch at x 1190 walks right and one at x 1000 walks left; the sign of the x scale (0.5
        // or -0.5) gives the facing.
        Do("touch 1190 50 10");
        Do("touch 1000 50 20");
        Assert.Equal(-0.5, Obj("Monkey").transform.localScale.x);
        Assert.True(Get<Rigidbody2D>("Monkey").velocity.x < 0);
        Do("touch 1190 50 60");
        Rigidbody2D body = Get<Rigidbody2D>("Monkey");
        Assert.Equal(0.5, Obj("Monkey").transform.localScale.x);
        Assert.InRange(body.velocity.x, 4, 4.2);
        Assert.True(Get<Animator>("Monkey").GetBool("bMonkeyWalk"));
        // The walk animation plays at the body's horizontal speed, compared to 3 decimals.
        Assert.Equal(body.velocity.x, Get<Animator>("Monkey").speed, 3);
        Do("frames 1");
        // One frame without a touch drops the stored speed back to 0.
        Assert.Equal(0, Monkey_script.nSpeed);
    }

    [Fact]
    public void J7_Jump()
    {
        Play();
        // A touch at x 90, y 50 starts a jump.
        Do("touch 90 50 1");
        Assert.True(Monkey_script.bMonkeyJumpStart);
        // The jump trigger fires within 7 frames, but the body has not yet risen.
        Do("frames 7");
        Assert.Equal(1, Printed("[animation] Monkey: TrigMonkeyJump"));
        Assert.Equal(0, Get<Rigidbody2D>("Monkey").velocity.y);
        Do("frames 6");
        // Within 6 more frames the push arrives: 65000 / 100 is the integer 650, and 650 / 60.0 ≈
        // 10.83.
        Assert.Equal(65000 / 100 / 60.0, Get<Rigidbody2D>("Monkey").velocity.y, 2);
        Assert.True(Monkey_script.bMonkeyJump);
        Do("frames 48");
        // 48 frames later the jump flag is cleared.
        Assert.False(Monkey_script.bMonkeyJump);
        Do("exit MonkeyGround Ground");
        Do("enter MonkeyGround Ground");
        // Two landing lines are expected in all, one of them from this exit and re-entry of the
        // ground sensor.
        Assert.Equal(2, Printed("[sound] MonkeyGround: landing"));
    }

    [Fact]
    public void J8_Throw_a_banana()
    {
        Play();
        // The same x at y 150 throws a banana instead of jumping.
        Do("touch 90 150 1");
        Assert.Equal(1, Printed("[animation] Monkey: TrigMonkeyBanana"));
        Do("frames 1");
        Rigidbody2D banana = Get<Rigidbody2D>("Banana");
        // Integer division runs first: 5000 / 10 = 500, and 500 / 60.0 ≈ 8.33 across; 1000 / 10 /
        // 60.0 ≈ 1.67 up.
        Assert.Equal(5000 / 10 / 60.0, banana.velocity.x, 2);
        Assert.Equal(1000 / 10 / 60.0, banana.velocity.y, 2);
        Assert.Equal(1000, banana.angularVelocity);
        Assert.InRange(Obj("Banana").transform.position.x, 0.5, 0.7);
        Assert.Equal(1, Printed("[sound] Banana: fly"));
        // Meeting the monkey doesn't splash the banana; only the ground does.
        Do("enter Banana Monkey");
        Assert.Equal(0, Printed("[sound] Banana: splash"));
        Do("enter Banana Ground");
        Assert.Equal(1, Printed("[sound] Banana: splash"));
        Assert.Equal(1, Printed("[animation] Banana: TrigBananaSplit"));
        Do("frames 61");
        // 61 frames after the splash, the banana is parked at x -25.
        Assert.Equal(-25, Obj("Banana").transform.position.x);
    }

    [Fact]
    public void J9_Fruit_pays_score_and_life()
    {
        Play();
        // Life starts at 50, so the grape's gain shows below the 100 cap: 50 + 4 = 54.
        Score_script.nLive = 50;
        Do("enter Monkey Grape_1");
        Do("frames 1");
        Assert.Equal(200, Score_script.nScore);
        Assert.Equal(54, Score_script.nLive);
        Assert.True(Drawn("Label", "SCORE: 200   High: 200"));
        Assert.False(Obj("Grape_1").activeSelf);
        // The score popup moves to the grape's place and plays its 200 animation there.
        Assert.Equal(Obj("Grape_1").transform.position.x, Obj("Score").transform.position.x);
        Assert.Equal(1, Printed("[animation] Score: TrigScore200"));
        Assert.True(Drawn("Label", "NEW HIGH SCORE !"));
        // This first 200 is also a new high score, so it is saved at once; the banner is gone
        // within 125 frames.
        Assert.Contains("HIGHSCORE1=200", Prefs(prefsFile));
        Do("frames 125");
        Assert.False(Drawn("Label", "NEW HIGH SCORE !"));
    }

    [Fact]
    public void J10_Keys_are_paid_twice_and_move_the_grave()
    {
        Play();
        Do("enter Monkey Key_1");
        Do("frames 1");
        Assert.Equal(1, Score_script.nKey1);
        // A key pays 500 at once and 500 more after its 120-frame rise, 1000 in all; the box at
        // (6, 67) shows the key held.
        Assert.Equal(500, Score_script.nScore);
        Assert.Contains(GUI.items, item => item.kind == "Box" && item.rect.x == 6 && item.rect.y == 67);
        Assert.Equal(2, Obj("Key_1").transform.localScale.x);
        Assert.True(Get<Rigidbody2D>("Key_1").velocity.y > 0);
        Do("frames 120");
        Assert.False(Obj("Key_1").activeSelf);
        Assert.Equal(1000, Score_script.nScore);
        Do("enter Monkey Key_2");
        Do("frames 1");
        // Taking the second key moves the grave to x -30.
        Assert.Equal(-30, Obj("Grave").transform.position.x);
    }

    [Fact]
    public void J11_Temple_door_needs_two_keys()
    {
        Play();
        Do("enter Monkey Temple");
        Do("frames 1");
        // The door's answer depends on the keys held: none, one, or both, which opens it.
        Assert.True(Drawn("Label", "NO KEY !!!"));
        // 302 frames clear the no-key message, and the monkey leaves the temple before each new
        // entry.
        Do("frames 302");
        Assert.False(Drawn("Label", "NO KEY !!!"));
        Do("exit Monkey Temple");
        Do("enter Monkey Key_1");
        Do("enter Monkey Temple");
        Do("frames 1");
        Assert.True(Drawn("Label", "NEED TWO(2) KEYS !!!"));
        Do("exit Monkey Temple");
        Do("enter Monkey Key_2");
        Do("enter Monkey Temple");
        Do("frames 1");
        Assert.Equal(1, Printed("[animation] Temple: TrigDoorOpen"));
        Assert.Equal(1, Printed("[sound] Temple: door"));
        Assert.True(Drawn("Label", "SUPER !\n YOU FOUND THE TREASURE"));
        // Opening the door freezes the monkey by making its body kinematic.
        Assert.True(Get<Rigidbody2D>("Monkey").isKinematic);
        GameObject monkey = Obj("Monkey");
        Do("frames 300");
        // Unlike game over, the treasure ending doesn't reload: 300 frames later the same monkey
        // object remains, hidden at x scale 0.
        Assert.Same(monkey, Obj("Monkey"));
        Assert.Equal(0, monkey.transform.localScale.x);
    }

    [Fact]
    public void J12_Harm_slips_knocks_back_and_freezes()
    {
        Play();
        Do("enter Monkey Skeleton");
        // The skeleton costs 30 (100 - 30 = 70) and knocks the monkey back at -100000 / 100 / 60.0
        // ≈ -16.67.
        Assert.Equal(70, Score_script.nLive);
        Assert.Equal(1, Printed("[animation] Monkey: TrigMonkeySlip"));
        Assert.Equal(-100000 / 100 / 60.0, Get<Rigidbody2D>("Monkey").velocity.x, 2);
        Do("touch 1000 50 110");
        // While frozen, a left touch doesn't turn the monkey; the life box at x 4 is 140 wide for
        // 70 life, as the red-bar rule test has 60 for 30.
        Assert.Contains(GUI.items, item => item.kind == "Box" && item.rect.x == 4 && item.rect.width == 140);
        Assert.Equal(0.5, Obj("Monkey").transform.localScale.x);
        // Once the freeze is over, the same left touch turns it.
        Do("touch 1000 50 20");
        Assert.Equal(-0.5, Obj("Monkey").transform.localScale.x);
    }

    [Theory]
    [InlineData("Tiger", 70 / 60.0, 5)]
    [InlineData("Trex", 2, 8)]
    [InlineData("Scorpion", 2, 7)]
    [InlineData("Skeleton", 150 / 40.0, 4)]
    [InlineData("Snake", 100 / 60.0, 10)]
    [InlineData("Croco", 2.5, 6)]
    [InlineData("Elephant", 70 / 60.0, 30)]
    public void J13_Animals_walk_at_their_speed_and_turn_on_their_timers(string animal, double speed, int turnAfter)
    {
        // No Play call: animals already walk on the menu. Speed is the distance covered in 60
        // frames; Tiger's is 70 / 60.0 ≈ 1.17.
        Transform walker = Obj(animal).transform;
        Vector3 start = walker.position;
        float facing = walker.localScale.x;
        Do("frames 60");
        Assert.Equal(speed, (walker.position - start).magnitude, 2);
        // Frames since load come to 1 + 60 + (turnAfter × 60 - 55) = turnAfter × 60 + 6, just past
        // each timer; for Tiger, 306 > 300.
        Do("frames " + (turnAfter * 60 - 55));
        Assert.Equal(-facing, walker.localScale.x);
    }

    [Fact]
    public void J13_Two_of_a_kind_sharing_one_speed_still_turn_on_their_timers()
    {
        // Replacing the scene builder adds a second croco, snake and elephant after the normal
        // build, so the originals must keep their own turn timers even though the kinds share a
        // static speed.
        Engine.scenes["JungleLevel1"] = () =>
        {
            JungleLevel1.Build();
            JungleLevel1.Animal<Croco_script>("Croco2", 95, -1);
            JungleLevel1.Animal<Snake_script>("Snake2", 85, 0);
            JungleLevel1.Animal<Elephant_script>("Elephant2", 105, 0);
        };
        Engine.Load("JungleLevel1");
        Do("frames 1");
        // Cumulative frames: 366 passes Croco's 6 s (360), then 606 passes Snake's 10 s (600),
        // then 1806 passes Elephant's 30 s (1800).
        Do("frames " + (6 * 60 + 5));
        Assert.Equal(-1.7, Obj("Croco").transform.localScale.x, 3);
        Do("frames " + (4 * 60));
        Assert.Equal(-1, Obj("Snake").transform.localScale.x);
        Do("frames " + (20 * 60));
        Assert.Equal(-1.4, Obj("Elephant").transform.localScale.x, 3);
    }

    [Fact]
    public void J13_Hits_restart_the_turn_timers_once()
    {
        Play();
        // Hits on the snake and skeleton restart their turn timers; re-entering the skeleton 30
        // frames later must not restart them a second time.
        Do("enter Monkey Snake");
        Do("enter Monkey Skeleton");
        Do("frames 30");
        Do("exit Monkey Skeleton");
        Do("enter Monkey Skeleton");
        // At 420 frames after the hits the skeleton has turned; the snake then keeps its speed for
        // 240 frames and reverses within 70 more.
        Do("frames " + (7 * 60 - 30));
        Assert.Equal(-70, Get<Skeleton_script>("Skeleton").nSpeed);
        int turned = Snake_script.nSpeed;
        Do("frames " + (4 * 60));
        Assert.Equal(turned, Snake_script.nSpeed);
        Do("frames " + (1 * 60 + 10));
        Assert.Equal(-turned, Snake_script.nSpeed);
    }

    [Fact]
    public void J14_Vine_swing()
    {
        Play();
        // Grabbing the vine joins the monkey to the vine's body by a hinge, makes the vine dynamic
        // and switches its collider off.
        Do("enter Monkey Vine");
        Assert.Equal(1, Printed("[sound] Monkey: growl"));
        Assert.Equal(1, Printed("[animation] Monkey: TrigMonkeySwing"));
        HingeJoint2D joint = Get<HingeJoint2D>("Monkey");
        Assert.True(joint.enabled);
        Assert.Same(Get<Rigidbody2D>("Vine"), joint.connectedBody);
        Assert.False(Get<Rigidbody2D>("Vine").isKinematic);
        Assert.False(Get<Collider2D>("Vine").enabled);
        // The hinge lets go within 362 frames, and the vine's collider stays off for 180 frames
        // more.
        Do("frames 362");
        Assert.False(joint.enabled);
        Assert.False(Get<Collider2D>("Vine").enabled);
        Do("frames 180");
        Assert.True(Get<Collider2D>("Vine").enabled);
    }

    [Fact]
    public void J15_Hint_shows_while_the_monkey_is_inside()
    {
        Renderer sprite = Get<Renderer>("HintSprite");
        Assert.False(sprite.enabled);
        // The hint sprite follows the monkey entering and leaving, with no frame needed.
        Do("enter Monkey Hint");
        Assert.True(sprite.enabled);
        Do("exit Monkey Hint");
        Assert.False(sprite.enabled);
    }

    [Fact]
    public void J16_Camera_follows_jungle_sound_and_ad()
    {
        // The banner ad is requested once, during the load.
        Assert.Equal(1, Printed("[ad] defaultBanner: Banner banner at TOP_RIGHT"));
        Play();
        Obj("Monkey").transform.position = new Vector3(10, 4, 0);
        Do("frames 120");
        // The camera follows to within a tenth within 120 frames (precision 1).
        Assert.Equal(10, Camera.main.transform.position.x, 1);
        Assert.Equal(4, Camera.main.transform.position.y, 1);
        Do("frames 305");
        // The jungle sound plays once within 426 frames of load, at a pitch from 0.4 to 1.4, and
        // again within 900 more.
        Assert.Equal(1, Printed("[sound] Buttons: jungle"));
        Assert.InRange(Get<AudioSource>("Buttons").pitch, 0.4, 1.4);
        Do("frames 900");
        Assert.Equal(2, Printed("[sound] Buttons: jungle"));
    }

    [Fact]
    public void J17_Start_test_position()
    {
        // SetStartTestPos moves the monkey exactly onto the StartTest marker.
        Do("send Monkey SetStartTestPos");
        Assert.Equal(Obj("StartTest").transform.position, Obj("Monkey").transform.position);
    }
}
