/*
 * Pins down the numeric rules the jobs rest on: each hazard's life cost, the life cap and game
 * over, hit guards and cooldowns, checkpoint saves, the high score, and the moving hazards'
 * timers. Tests drive the level with the same commands and frame counts as the jobs, then check
 * statics, bodies and the prefs file; several run without Play, on the menu. Expected velocities
 * are integer expressions that divide first, e.g. 20000 / 100 / 60.0 = 200 / 60.0 ≈ 3.33.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : Game
{
    [Theory]
    [InlineData("Fire", 20)]
    [InlineData("peel_1", 3)]
    [InlineData("Bottom", 10)]
    [InlineData("Coco", 1)]
    [InlineData("Tiger", 20)]
    [InlineData("Elephant", 10)]
    [InlineData("Croco", 20)]
    [InlineData("Eagle", 10)]
    [InlineData("Snake", 20)]
    [InlineData("Scorpion", 20)]
    [InlineData("Skeleton", 30)]
    [InlineData("Trex", 30)]
    [InlineData("Spider", 20)]
    [InlineData("Rat", 10)]
    public void Each_hazard_costs_its_life(string hazard, int cost)
    {
        Play();
        Do("enter Monkey " + hazard);
        Assert.Equal(100 - cost, Score_script.nLive);
        // Every hazard costing more than 1 plays the slip animation; the coconut's cost of 1
        // doesn't.
        Assert.Equal(cost > 1 ? 1 : 0, Printed("[animation] Monkey: TrigMonkeySlip"));
    }

    [Fact]
    public void Life_is_capped_at_100_and_game_over_comes_under_0_and_reloads_after_4_5_s()
    {
        Play();
        // A pineapple at full life keeps life at the 100 cap.
        Do("enter Monkey Pineapple_1");
        Do("frames 2");
        Assert.Equal(100, Score_script.nLive);
        Score_script.nLive = 20;
        // 20 - 20 = 0 isn't game over yet; the coconut's 1 more takes life to -1, which is.
        Do("enter Monkey Fire");
        Do("frames 1");
        Assert.False(Score_script.bGameover);
        Do("enter Monkey Coco");
        Do("frames 1");
        Assert.True(Drawn("Label", "GAME OVER"));
        Assert.True(Get<Rigidbody2D>("Monkey").isKinematic);
        // GAME OVER still shows 269 frames after the fatal hit, and the menu is back with life 100
        // by 272, just past 4.5 s (270 frames).
        Do("frames 268");
        Assert.True(Drawn("Label", "GAME OVER"));
        Assert.Equal(2, Printed("[sound] Background: music"));
        Do("frames 3");
        Assert.True(Drawn("Button", "START"));
        Assert.Equal(100, Score_script.nLive);
    }

    [Fact]
    public void Finish_ends_the_game_and_reloads()
    {
        Play();
        Do("enter Monkey Finish");
        Do("frames 1");
        Assert.True(Drawn("Label", "GAME OVER"));
        // Finish hides the monkey at x scale 0 and reloads to the menu within 273 frames, as game
        // over does.
        Assert.Equal(0, Obj("Monkey").transform.localScale.x);
        Do("frames 272");
        Assert.True(Drawn("Button", "START"));
    }

    [Fact]
    public void Life_bar_flashes_red_at_30_and_under()
    {
        Play();
        Score_script.nLive = 30;
        // The bar box at x 4 is 60 wide for 30 life; in 120 frames it must show in 40 to 80 of
        // them, so it blinks rather than staying on or off.
        Do("frames 300");
        int shown = 0;
        for (int frame = 0; frame < 120; frame++)
        {
            Do("frames 1");
            shown += GUI.items.Count(item => item.kind == "Box" && item.rect.x == 4 && item.rect.width == 60);
        }
        Assert.InRange(shown, 40, 80);
    }

    [Fact]
    public void Peel_takes_100_score_and_2_life()
    {
        Play();
        Do("enter Monkey Grape_1");
        Do("frames 2");
        Do("enter Monkey peel_1");
        Do("frames 1");
        Assert.Equal(100, Score_script.nScore);
        // The grape's 200 drops to 100; life was capped at 100, then loses the peel's hazard cost
        // of 3 and 2 more, leaving 95.
        Assert.Equal(100 - 3 - 2, Score_script.nLive);
        Assert.Equal(1, Printed("[sound] Score: peel"));
    }

    [Fact]
    public void High_score_is_saved_and_shown_only_when_passed_once_a_game()
    {
        // The stored 300 is read only on load, so Open reloads after setting it.
        PlayerPrefs.SetInt("HIGHSCORE1", 300);
        Open();
        Play();
        Do("enter Monkey Grape_1");
        Do("frames 1");
        Assert.True(Drawn("Label", "SCORE: 200   High: 300"));
        // The pineapple brings the score to 700, above 300, so the banner shows and 700 is saved.
        Assert.False(Drawn("Label", "NEW HIGH SCORE !"));
        Do("enter Monkey Pineapple_1");
        Do("frames 1");
        Assert.True(Drawn("Label", "NEW HIGH SCORE !"));
        Assert.Contains("HIGHSCORE1=700", Prefs(prefsFile));
        Do("frames 130");
        Do("enter Monkey Diamond_1");
        Do("frames 1");
        // The diamond adds 500, making 1200 the high score on screen, but the banner, already
        // shown once this game, stays off.
        Assert.True(Drawn("Label", "SCORE: 1200   High: 1200"));
        Assert.False(Drawn("Label", "NEW HIGH SCORE !"));
    }

    [Fact]
    public void Hit_guard_blocks_other_hazards_for_its_time_but_not_the_coconut()
    {
        Play();
        Do("enter Monkey Fire");
        // Fire costs 20 (80); 84 frames later the tiger is still blocked, yet the coconut costs
        // its 1: 79.
        Do("frames 84");
        Do("enter Monkey Tiger");
        Do("enter Monkey Coco");
        Assert.Equal(79, Score_script.nLive);
        Do("exit Monkey Tiger");
        Do("frames 8");
        // By 92 frames the guard is over and the tiger costs 20 (59); 114 frames after that the
        // scorpion is blocked, and 8 frames on the spider costs 20 (39).
        Do("enter Monkey Tiger");
        Assert.Equal(59, Score_script.nLive);
        Do("frames 114");
        Do("enter Monkey Scorpion");
        Assert.Equal(59, Score_script.nLive);
        Do("frames 8");
        Do("enter Monkey Spider");
        Assert.Equal(39, Score_script.nLive);
    }

    [Fact]
    public void Bottom_costs_once_in_5_s()
    {
        Play();
        Do("enter Monkey Bottom");
        // The second touch, 120 frames later, is free (90); at 305 frames, past 5 s (300), it
        // costs again (80).
        Do("exit Monkey Bottom");
        Do("frames 120");
        Do("enter Monkey Bottom");
        Do("exit Monkey Bottom");
        Assert.Equal(90, Score_script.nLive);
        Do("frames 185");
        Do("enter Monkey Bottom");
        Assert.Equal(80, Score_script.nLive);
    }

    [Fact]
    public void Riding_the_elephant_is_harmless_and_off_its_back_it_rears()
    {
        Play();
        // On its back, touching the elephant costs nothing, and it doesn't rear within 20 frames.
        Do("enter Monkey ElephantBack");
        Do("frames 1");
        Do("enter Monkey Elephant");
        Do("frames 20");
        Assert.Equal(100, Score_script.nLive);
        Assert.Equal(0, Printed("[animation] Elephant: TrigRise"));
        Do("exit Monkey Elephant");
        Do("exit Monkey ElephantBack");
        // Off its back, the touch costs 10 and the rear trigger fires within 13 frames.
        Do("enter Monkey Elephant");
        Do("frames 13");
        Assert.Equal(90, Score_script.nLive);
        Assert.Equal(1, Printed("[animation] Elephant: TrigRise"));
    }

    [Fact]
    public void Checkpoint_pays_once_and_stores_key_2_at_save_2_and_key_1_only_at_save_5()
    {
        Play();
        Do("enter Monkey Key_1");
        Do("enter Monkey Key_2");
        // With both keys held, Save2 writes KEY2 but no KEY1 line; re-entering it pays nothing,
        // and Save5 writes KEY1 and SAVE5 before any frame passes.
        Do("enter Monkey Save2");
        Do("frames 1");
        Assert.Contains("KEY2=1", Prefs(prefsFile));
        Assert.DoesNotContain(Prefs(prefsFile), line => line.StartsWith("KEY1"));
        int score = Score_script.nScore;
        Do("exit Monkey Save2");
        Do("enter Monkey Save2");
        Do("frames 1");
        Assert.Equal(score, Score_script.nScore);
        Do("enter Monkey Save5");
        Assert.Contains("KEY1=1", Prefs(prefsFile));
        Assert.Contains("SAVE5=1", Prefs(prefsFile));
    }

    [Theory]
    [InlineData(1, "TREX", -76.5, 28.7)]
    [InlineData(3, "STONE", 94.1, -1.4)]
    [InlineData(4, "CROCO", 80.2, -34.5)]
    [InlineData(5, "TEMPLE", 174.0, -28.0)]
    public void Checkpoint_button_is_locked_until_its_save_and_starts_at_its_place(int save, string button, double x, double y)
    {
        // The button stays hidden until SAVEn is stored, and Open then reloads so the menu shows
        // it; positions are compared to 3 decimals.
        Assert.False(Drawn("Button", button));
        PlayerPrefs.SetInt("SAVE" + save, 1);
        Open();
        Do("click " + button);
        Do("frames 1");
        Assert.Equal(x, Obj("Monkey").transform.position.x, 3);
        Assert.Equal(y, Obj("Monkey").transform.position.y, 3);
    }

    [Fact]
    public void Jump_and_banana_wait_a_second_and_no_banana_while_climbing()
    {
        Play();
        // The first jump and banana both fire and are refused 30 frames later; after 60 frames a
        // banana fires again, but not while climbing.
        Do("touch 90 50 1");
        Do("touch 90 150 1");
        Do("frames 30");
        Do("touch 90 50 1");
        Do("touch 90 150 1");
        Assert.Equal(1, Printed("Monkey: TrigMonkeyJump"));
        Assert.Equal(1, Printed("Monkey: TrigMonkeyBanana"));
        Do("frames 30");
        Do("touch 90 150 1");
        Assert.Equal(2, Printed("Monkey: TrigMonkeyBanana"));
        Do("frames 61");
        Do("enter Monkey Climb");
        Do("touch 90 150 1");
        Assert.Equal(2, Printed("Monkey: TrigMonkeyBanana"));
    }

    [Fact]
    public void Move_push_is_smaller_in_the_air_and_larger_swinging()
    {
        Play();
        Do("exit MonkeyGround Ground");
        Do("touch 1190 50 1");
        // Off the ground, one frame of push gives 25000 / 100 / 3600.0 = 250 / 3600 ≈ 0.0694; on
        // the vine the expected value is 1750 / 3600 ≈ 0.486.
        Assert.Equal(25000 / 100 / 3600.0, Get<Rigidbody2D>("Monkey").velocity.x, 4);
        Do("enter Monkey Vine");
        Do("touch 1190 50 1");
        Assert.Equal((25000 + 150000) / 100 / 3600.0, Get<Rigidbody2D>("Monkey").velocity.x, 4);
    }

    [Fact]
    public void Jump_while_swinging_lets_go_of_the_vine()
    {
        Play();
        Do("enter Monkey Vine");
        // Jumping from the vine drops the hinge and the swing flag and gives 200 / 60.0 ≈ 3.33
        // across, with no jump trigger; 400 frames later that speed is unchanged.
        Do("touch 90 50 1");
        Assert.False(Get<HingeJoint2D>("Monkey").enabled);
        Assert.False(Monkey_script.bMonkeySwing);
        Assert.Equal(20000 / 100 / 60.0, Get<Rigidbody2D>("Monkey").velocity.x, 2);
        Assert.Equal(0, Printed("Monkey: TrigMonkeyJump"));
        Do("frames 400");
        Assert.Equal(20000 / 100 / 60.0, Get<Rigidbody2D>("Monkey").velocity.x, 2);
    }

    [Fact]
    public void Climbing_turns_onto_the_wall_climbs_and_jumps_away_upright()
    {
        Play();
        Do("enter Monkey Climb");
        // On the wall the monkey is turned to 90°, and touching right climbs it at over 1 upward.
        Assert.Equal(90, Obj("Monkey").transform.rotation.eulerAngles.z);
        Do("touch 1190 50 1");
        Assert.True(Get<Rigidbody2D>("Monkey").velocity.y > 1);
        // Jumping off sets it upright, facing left and moving left at more than 2; 60 frames later
        // the next wall turns it to -90, and leaving sets it back to 0 with the climb flag
        // cleared.
        Do("touch 90 50 1");
        Assert.Equal(0, Obj("Monkey").transform.rotation.eulerAngles.z);
        Assert.Equal(-0.5, Obj("Monkey").transform.localScale.x);
        Assert.True(Get<Rigidbody2D>("Monkey").velocity.x < -2);
        Do("frames 60");
        Do("enter Monkey Climb");
        Assert.Equal(-90, Obj("Monkey").transform.rotation.eulerAngles.z);
        Do("exit Monkey Climb");
        Assert.Equal(0, Obj("Monkey").transform.rotation.eulerAngles.z);
        Assert.False(Monkey_script.bMonkeyClimb);
    }

    [Fact]
    public void Coconut_and_stone_fall_near_the_monkey_and_go_home()
    {
        Play();
        // With the monkey at x 138, the coconut and the stone both become dynamic and fall.
        Obj("Monkey").transform.position = new Vector3(138, 0, 0);
        Do("frames 1");
        Assert.False(Get<Rigidbody2D>("Coco").isKinematic);
        Assert.False(Get<Rigidbody2D>("Stone").isKinematic);
        Get<Rigidbody2D>("Coco").velocity = new Vector2(0, -5);
        Do("frames 30");
        Do("hit Coco Monkey");
        Do("enter Coco Ground");
        // Two knock lines: one from hitting the monkey, one from the ground.
        Assert.Equal(2, Printed("[sound] Coco: knock"));
        Obj("Monkey").transform.position = Vector3.zero;
        // With the monkey back at the origin, the coconut returns to y 6 and turns kinematic
        // within 31 frames; the stone takes up to 300 more.
        Do("frames 31");
        Assert.Equal(6, Obj("Coco").transform.position.y);
        Assert.True(Get<Rigidbody2D>("Coco").isKinematic);
        Assert.False(Get<Rigidbody2D>("Stone").isKinematic);
        Do("frames 300");
        Assert.True(Get<Rigidbody2D>("Stone").isKinematic);
    }

    [Fact]
    public void Vine_back_stops_its_motor_for_9_s()
    {
        Do("enter Monkey VineBack");
        Assert.False(Get<HingeJoint2D>("VineBack").useMotor);
        // 9 s is 540 frames: the motor is still off at 539 and back on by 541, even without Play.
        Do("frames 539");
        Assert.False(Get<HingeJoint2D>("VineBack").useMotor);
        Do("frames 2");
        Assert.True(Get<HingeJoint2D>("VineBack").useMotor);
    }

    [Fact]
    public void Trex_turns_to_a_monkey_behind_it_and_a_banana_turns_it()
    {
        // With the monkey at x 60, touching the Trex makes it cry and face the monkey at scale
        // 1.2; it stands for 170 frames, has moved right by 190, and a banana turns it to -1.2
        // within 70 frames.
        Obj("Monkey").transform.position = new Vector3(60, 0, 0);
        Do("frames 1");
        Do("enter Monkey Trex");
        Assert.Equal(1, Printed("[sound] Trex: cry"));
        Assert.Equal(1.2, Obj("Trex").transform.localScale.x, 3);
        float x = Obj("Trex").transform.position.x;
        Do("frames 170");
        Assert.Equal(x, Obj("Trex").transform.position.x);
        Do("frames 20");
        Assert.True(Obj("Trex").transform.position.x > x);
        Do("enter Banana Trex");
        Do("frames 70");
        Assert.Equal(-1.2, Obj("Trex").transform.localScale.x, 3);
    }

    [Fact]
    public void Eagle_chases_climbs_away_after_a_hit_and_goes_home()
    {
        Vector3 home = Obj("Eagle").transform.position;
        // A monkey at x 106 draws the eagle left and down within 30 frames; after a hit it holds
        // its height for 60 frames, then climbs more than 5, and it goes home within one frame of
        // the monkey moving away.
        Obj("Monkey").transform.position = new Vector3(106, 0, 0);
        Do("frames 30");
        Vector3 chase = Obj("Eagle").transform.position;
        Assert.True(chase.x < home.x && chase.y < home.y);
        Do("enter Monkey Eagle");
        Do("frames 60");
        Assert.Equal(chase.y, Obj("Eagle").transform.position.y, 1);
        Do("frames 60");
        Assert.True(Obj("Eagle").transform.position.y > chase.y + 5);
        Obj("Monkey").transform.position = Vector3.zero;
        Do("frames 1");
        Assert.Equal(home, Obj("Eagle").transform.position);
    }

    [Fact]
    public void Rat_turns_every_2_5_s_with_a_push()
    {
        // 150 frames is 2.5 s: the rat faces left with a push of -7000 / 100 / 60.0 = -70 / 60.0 ≈
        // -1.17, and at 300 frames it faces right again, at rest.
        Do("frames 150");
        Assert.Equal(-1, Obj("Rat").transform.localScale.x);
        Assert.Equal(-7000 / 100 / 60.0, Get<Rigidbody2D>("Rat").velocity.x, 2);
        Do("frames 150");
        Assert.Equal(1, Obj("Rat").transform.localScale.x);
        Assert.Equal(0, Get<Rigidbody2D>("Rat").velocity.x, 2);
    }
}
