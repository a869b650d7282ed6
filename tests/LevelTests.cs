/*
 * Plays scene 2 as different levels by sending touch, part, press and wait commands, then checks
 * active objects, component state, saved PlayerPrefs and the recorded interstitials. Level saves
 * levelNo and NextLevel before loading, so the scene's scripts read them when they start in the
 * first frame. Many tests wait just short of a delay and then just past it (3.9 then 4.1 s, for
 * example) to pin its length between the two.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Scene 2, entered as level levelNo with NextLevel as saved.
    /// </summary>
    static void Level(int levelNo, int nextLevel = 1)
    {
        PlayerPrefs.SetInt("levelNo", levelNo);
        PlayerPrefs.SetInt("NextLevel", nextLevel);
        Load(2);
    }

    /// <summary>
    /// The 3.1 s wait lets the hands, open for 3 s after a press, close before the next press, so
    /// each call lands one hit on each touched target.
    /// </summary>
    static void Punch(int times)
    {
        for (int i = 0; i < times; i++)
        {
            Do("press Punch", "wait 3.1");
        }
    }

    [Fact]
    public void Money_touched_by_the_player_ends_the_level()
    {
        Level(2, 2);
        // Kill drops the money 6 s later, and the player then touches it. Level 2 with NextLevel 2
        // is the newest level, so NextLevel rises to 3 and one interstitial, recorded as 4,
        // follows.
        Do("touch Player RichTrigger", "wait 0.1", "press Kill", "wait 6.1", "touch Money Player", "wait 0.02");
        Assert.False(Obj("RichMan").activeSelf || Obj("Player").activeSelf || Obj("Minimap").activeSelf);
        Assert.False(Get<Image>("LeftAnalog").enabled || Get<Image>("LeftAnalogBg").enabled);
        Assert.Null(Obj("Money"));
        Assert.True(Obj("LevelComplete").activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("NextLevel"));
        Assert.Equal(new[] { 4 }, ConsoliAds.Instance.interstitials);
    }

    [Fact]
    public void Parking_the_car_for_four_seconds_ends_the_level_and_pauses()
    {
        Level(5, 5);
        // 3.9 s in the zone is not enough and 4.1 s is; the extra second at 181 shows that no
        // second interstitial follows while the time scale is 0.
        Do("touch Car ParkingZone", "wait 3.9");
        Assert.False(Obj("LevelComplete").activeSelf);
        Do("wait 0.2");
        Assert.True(Get<Rigidbody>("Car").isKinematic);
        Assert.False(Get<MeshRenderer>("ParkingZone").enabled || Get<bl_MiniMapItem>("ParkingZone").onMap);
        Assert.DoesNotContain(new[] { "accelarate", "reverse", "steerleft", "steerright" }, n => Obj(n).activeSelf);
        Assert.True(Obj("LevelComplete").activeSelf);
        Assert.Equal(6, PlayerPrefs.GetInt("NextLevel"));
        Assert.Equal(0, Time.timeScale);
        Do("wait 1");
        Assert.Equal(new[] { 4 }, ConsoliAds.Instance.interstitials);
    }

    [Fact]
    public void Reaching_the_bomb_spot_plants_the_bomb()
    {
        Level(8);
        // The touch turns off the spot's collider, renderer and marker and sets the plant trigger
        // at once; the bomb and Lvl8EndPoint appear, and the spot goes, between 2.92 and 3.02 s
        // later.
        Do("touch Player BombSpot", "wait 0.02");
        Assert.False(Get<BoxCollider>("BombSpot").enabled || Get<MeshRenderer>("BombSpot").enabled || Get<bl_MiniMapItem>("BombSpot").onMap);
        Assert.Contains("plant", Get<Animator>("Player").triggers);
        Do("wait 2.9");
        Assert.False(Obj("bomb").activeSelf);
        Do("wait 0.1");
        Assert.False(Obj("BombSpot").activeSelf);
        Assert.True(Obj("bomb").activeSelf && Obj("Lvl8EndPoint").activeSelf);
    }

    [Fact]
    public void Twenty_five_bullets_kill_the_player_and_fail_the_level()
    {
        Level(4);
        // Each hit takes 4 from the slider, so hit n leaves 100 - 4n and the 25th leaves 0.
        for (int hit = 1; hit <= 25; hit++)
        {
            Do("touch Bullet Player", "wait 0.01", "part Bullet Player");
            Assert.Equal(100 - 4 * hit, Get<Slider>("Health").value);
        }
        // A 26th hit still leaves DeathPl set exactly once; the player is removed, and LevelFailed
        // shown, between 3.4 and 3.6 s later.
        Do("touch Bullet Player", "wait 0.01", "part Bullet Player");
        Assert.Single(Get<Animator>("Player").triggers, "DeathPl");
        Do("wait 3.4");
        Assert.True(Obj("Player").activeSelf);
        Do("wait 0.2");
        Assert.False(Obj("Player").activeSelf);
        Assert.True(Obj("LevelFailed").activeSelf);
    }

    [Fact]
    public void A_punch_opens_the_hands_for_three_seconds_and_hurts_by_tag()
    {
        Level(6);
        // One press hurts each touched target by its tag: the Enemy's bar falls 0.2 to 0.8,
        // Police1's falls 0.18 to 0.82, and the Tank loses 16 to reach 84.
        Do("touch RightHand Enemy", "touch RightHand Police1", "touch LeftHand Tank", "press Punch", "wait 0.02");
        Assert.Contains("KickT", Get<Animator>("Player").triggers);
        Assert.Equal(0.8, Get<Image>("Enemy").fillAmount, 5);
        Assert.Equal(0.82, Get<Image>("Police1").fillAmount, 5);
        Assert.Equal(84, Get<Tank_Health>("Tank").TankHealth);
        Assert.Contains("HitT", Get<Animator>("Enemy").triggers);
        Assert.Contains("HitToBody", Get<Animator>("Police1").triggers);
        Do("wait 2.9");
        Assert.True(Get<CapsuleCollider>("RightHand").enabled);
        Do("wait 0.1");
        Assert.False(Get<CapsuleCollider>("RightHand").enabled || Get<CapsuleCollider>("LeftHand").enabled);
    }

    [Fact]
    public void Killing_every_enemy_completes_the_level_and_the_third_kill_of_level_8_starts_the_ammo_car()
    {
        Level(8, 8);
        // Only the right hand touches, so five punches at 0.2 empty the Enemy, while the police,
        // at 0.18 each, hold 0.1; the sixth punch kills both and brings the count to 3.
        Do("touch RightHand Enemy", "touch RightHand Police1", "touch RightHand Police2");
        Punch(5);
        var manager = Get<cutscenescript>("CutsceneManager");
        Assert.Equal(1, manager.killCount);
        Assert.Contains("Death1", Get<Animator>("Enemy").triggers);
        Punch(1);
        Do("wait 1");
        Assert.Equal(3, manager.killCount);
        Assert.False(Obj("Enemy").activeSelf || Obj("Police1").activeSelf || Get<bl_MiniMapItem>("Police1").onMap);
        Assert.True(Get<SWS.splineMove>("Ammocar").moving && Get<AudioSource>("Ammocar").enabled);
        Assert.False(Obj("LevelComplete").activeSelf);

        Do("touch LeftHand Tank");
        // Seven hits of 16 take the Tank from 100 past zero, where six would leave 4; this fourth
        // kill equals NoEnemies and completes the level.
        Punch(7);
        Do("wait 1");
        Assert.Equal(4, manager.killCount);
        Assert.Equal(manager.NoEnemies, manager.killCount);
        Assert.Contains("Death1", Get<Animator>("Tank").triggers);
        Assert.False(Obj("Tank").activeSelf);
        Assert.True(Obj("LevelComplete").activeSelf);
        Assert.Equal(9, PlayerPrefs.GetInt("NextLevel"));
        Assert.Equal(new[] { 4 }, ConsoliAds.Instance.interstitials);
    }

    [Fact]
    public void Kills_made_during_an_earlier_ones_death_neither_stop_the_ammo_car_nor_complete_the_level_early()
    {
        Level(8, 8);
        // One press opens the hands for 3 s; each round re-enters all four contacts every 0.4 s,
        // so each target takes one hit per round inside that window.
        Do("press Punch");
        for (int hit = 0; hit < 7; hit++)
        {
            foreach (var contact in new[] { "RightHand Enemy", "RightHand Police1", "RightHand Police2", "LeftHand Tank" })
            {
                Do("part " + contact, "touch " + contact);
            }
            Do("wait 0.4");
        }
        // The Enemy died at 1.6 s, the police at 2.0 s and the Tank at 2.4 s, each counted at once.
        Assert.Equal(4, Get<cutscenescript>("CutsceneManager").killCount);
        // The last death is at 2.4 s; the level is still incomplete at 5.3 and 5.7 s, with the
        // ammo car moving, and complete by 6.0 s.
        Do("wait 2.5");
        Assert.False(Obj("LevelComplete").activeSelf);
        Do("wait 0.4");
        Assert.True(Get<SWS.splineMove>("Ammocar").moving);
        Assert.False(Obj("LevelComplete").activeSelf);
        Do("wait 0.3");
        Assert.True(Obj("LevelComplete").activeSelf);
    }

    [Fact]
    public void The_rich_man_can_be_killed_only_from_his_trigger_and_leaves_the_money()
    {
        // SFX 2 means sound on, so the trigger's sound plays once on Kill.
        PlayerPrefs.SetInt("SFX", 2);
        Level(2);
        Do("touch Player RichTrigger", "wait 0.02");
        Assert.True(Get<Button>("Kill").interactable);
        // Leaving the trigger makes Kill non-interactable again.
        Do("part Player RichTrigger");
        Assert.False(Get<Button>("Kill").interactable);
        Do("touch Player RichTrigger", "wait 0.02", "press Kill");
        Assert.True(Get<Animator>("RichMan").bools["Takevic"]);
        Assert.Contains("killvic2", Get<Animator>("Player").triggers);
        Assert.Equal(1, Get<AudioSource>("RichTrigger").played);
        // The money appears between 5.92 and 6.02 s after Kill, together with its marker, while
        // the rich man's marker and the Kill button go.
        Do("wait 5.9");
        Assert.False(Obj("Money").activeSelf);
        Do("wait 0.1");
        Assert.True(Obj("Money").activeSelf && Get<bl_MiniMapItem>("Money").onMap);
        Assert.False(Get<bl_MiniMapItem>("RichMan").onMap || Obj("Kill").activeSelf);
    }

    [Fact]
    public void The_rich_man_walks_straight_to_his_target_at_his_speed()
    {
        // After 2 s he is at z about 12 while x stays 10, so his path runs straight along z.
        Level(2);
        Do("wait 2");
        Assert.Equal(12, Obj("RichMan").transform.position.z, 1);
        Assert.Equal(10, Obj("RichMan").transform.position.x, 3);
    }

    [Fact]
    public void The_mayors_man_chases_the_player_and_halts_beside_him()
    {
        Level(9);
        // 6 s after the trigger, Alis stands 2 units from the player with EnemyMove false and his
        // agent stopped.
        Do("wait 2", "touch Player MayorTrigger", "wait 0.02");
        Assert.True(Obj("Lvl9end").activeSelf);
        Do("wait 6");
        var alis = Obj("Alis");
        Assert.Equal(2, Vector3.Distance(alis.transform.position, Obj("Player").transform.position), 3);
        Assert.False(alis.GetComponent<Animator>().bools["EnemyMove"]);
        Assert.True(alis.GetComponent<NavMeshAgent>().isStopped);
    }

    [Fact]
    public void The_player_walks_to_the_car_which_turns_kinematic()
    {
        Level(3);
        Assert.False(Get<Rigidbody>("Car").isKinematic);
        Do("wait 2");
        Assert.True(Get<Rigidbody>("Car").isKinematic);
        Assert.Equal(1, Vector3.Distance(Obj("Player").transform.position, Obj("Car").transform.position), 3);
    }

    [Fact]
    public void The_follower_keeps_heading_for_the_cube()
    {
        Level(3);
        // The follower reaches the cube within 4 s, and after the cube moves it reaches it again
        // within 2 s, so its destination follows the cube.
        Do("wait 4");
        Assert.Equal(0, Vector3.Distance(Obj("Follower").transform.position, Obj("destcube").transform.position));
        Obj("destcube").transform.position = new Vector3(5, 0, -15);
        Do("wait 2");
        Assert.Equal(0, Vector3.Distance(Obj("Follower").transform.position, Obj("destcube").transform.position));
    }

    [Theory]
    [InlineData("TrafficCar", "CarPoint")]
    [InlineData("Walker", "WalkPoint")]
    public void Traffic_and_walkers_loop_through_their_points_in_order(string mover, string point)
    {
        // The agent's destination is sampled every 0.1 s for 14 s and matched to one of three
        // points, where First throws if none match; changes are logged, and the first four must be
        // 1, 2, 3 and then 1 again.
        Level(1);
        var route = new List<string>();
        for (int i = 0; i < 140; i++)
        {
            var destination = Get<NavMeshAgent>(mover).destination;
            var next = Enumerable.Range(1, 3).Select(n => point + n).First(n => Vector3.Distance(Obj(n).transform.position, destination) == 0);
            if (route.LastOrDefault() != next)
            {
                route.Add(next);
            }
            Do("wait 0.1");
        }
        Assert.Equal(new[] { 1, 2, 3, 1 }.Select(n => point + n), route.Take(4));
    }

    [Fact]
    public void Each_OK_types_the_next_line_and_after_three_lines_writes_nothing()
    {
        Level(1);
        var lines = Get<nextconvo2>("OK").Convo;
        var text = Get<Text>("ConvoText");
        Do("press OK", "wait 0.04");
        Assert.Equal(lines[0].Substring(0, 2), text.text);
        Assert.False(Get<Button>("OK").interactable);
        Do("press OK", "wait 2");
        Assert.Equal(lines[0], text.text);
        Assert.True(Get<Button>("OK").interactable);
        Do("press OK", "wait 2", "press OK", "wait 2");
        Assert.Equal(lines[2], text.text);
        Do("press OK", "wait 2");
        Assert.Equal(lines[2], text.text);
        Assert.False(Get<Button>("OK").interactable);
    }

    [Fact]
    public void Power_attack_fires_only_when_asked_to()
    {
        Level(7);
        Get<powerscript>("Power").PowerShoot(false);
        Assert.Empty(Get<Animator>("Player").triggers);
        Do("press Power");
        Assert.Equal(new[] { "PowerAttack" }, Get<Animator>("Player").triggers);
    }

    [Fact]
    public void The_countdown_shows_the_time_left_and_ends_on_zero()
    {
        // At 4 s the timer reads about 6; at 11 s it reads "0" rather than going negative.
        Level(10);
        Do("wait 4");
        Assert.Equal(6, float.Parse(Get<Text>("Timer").text), 1);
        Do("wait 7");
        Assert.Equal("0", Get<Text>("Timer").text);
    }
}
