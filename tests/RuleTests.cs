/*
 * Checks rules that scene 2's levels share: when NextLevel rises and how often the completion ad
 * shows, the SFX setting, the delay before failing, triggers that fire only once, and waits that
 * stop while the time scale is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules that the levels rest on.
/// </summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// Rows: newest level 4 raises NextLevel to 5; level 3 with 5 saved keeps 5; level 10 keeps 10.
    /// After NextLevel is reset, two direct LeveLSuccesful calls give the same value and add only
    /// one interstitial to the one recorded for parking.
    /// </summary>
    [Theory]
    [InlineData(4, 4, 5)]
    [InlineData(3, 5, 5)]
    [InlineData(10, 10, 10)]
    public void NextLevel_is_raised_only_from_the_newest_level_and_never_by_level_10_and_the_ad_shows_once(int levelNo, int nextLevel, int expected)
    {
        PlayerPrefs.SetInt("levelNo", levelNo);
        PlayerPrefs.SetInt("NextLevel", nextLevel);
        Load(2);
        Do("touch Car ParkingZone", "wait 4.1");
        Assert.Equal(expected, PlayerPrefs.GetInt("NextLevel"));

        PlayerPrefs.SetInt("NextLevel", nextLevel);
        Get<LUnsuccesfulScript>("LevelComplete").LeveLSuccesful();
        Assert.Equal(expected, PlayerPrefs.GetInt("NextLevel"));
        Get<LUnsuccesfulScript>("LevelComplete").LeveLSuccesful();
        Assert.Equal(new[] { 4, 4 }, ConsoliAds.Instance.interstitials);
    }

    [Theory]
    [InlineData(1, 0)]
    [InlineData(2, 1)]
    public void A_bullet_hit_sounds_only_when_SFX_is_on(int sfx, int played)
    {
        // SFX 1 plays no hit sound; SFX 2 plays it once.
        PlayerPrefs.SetInt("SFX", sfx);
        Load(2);
        Do("touch Bullet Player", "wait 0.01");
        Assert.Equal(played, Get<AudioSource>("Player").played);
    }

    [Fact]
    public void Damage_fails_the_level_two_seconds_after_the_health_runs_out()
    {
        Load(2);
        var health = Get<playerhealth>("Player");
        // Damage(100) empties the slider at once; LevelFailed shows between 1.9 and 2.0 s later,
        // while the player is still active at 1.9 s.
        health.StartCoroutine(health.Damage(100));
        Assert.Equal(0, Get<Slider>("Health").value);
        Do("wait 1.9");
        Assert.True(Obj("Player").activeSelf);
        Do("wait 0.1");
        Assert.True(Obj("LevelFailed").activeSelf);
    }

    [Fact]
    public void A_planted_spot_or_a_dead_enemy_is_not_triggered_again()
    {
        Load(2);
        // Leaving and re-entering the planted spot does not plant a second time.
        Do("touch Player BombSpot", "wait 0.02", "part Player BombSpot", "touch Player BombSpot", "wait 0.02");
        Assert.Single(Get<Animator>("Player").triggers, "plant");

        Do("touch RightHand Enemy");
        // Five punches at 0.2 each kill the Enemy; a sixth punch after re-entering neither counts
        // a second kill nor repeats Death1.
        for (int i = 0; i < 5; i++)
        {
            Do("press Punch", "wait 0.02", "part RightHand Enemy", "touch RightHand Enemy");
        }
        Do("press Punch", "wait 0.02");
        Assert.Equal(1, Get<cutscenescript>("CutsceneManager").killCount);
        Assert.Single(Get<Animator>("Enemy").triggers, "Death1");
    }

    [Fact]
    public void No_wait_runs_out_while_the_game_is_paused()
    {
        Load(2);
        Do("touch Car ParkingZone", "wait 4.1");
        Assert.Equal(0, Time.timeScale);
        // With the time scale 0 after completion, even 10 s after touching the bomb spot the bomb
        // stays hidden and the spot stays active.
        Do("touch Player BombSpot", "wait 10");
        Assert.False(Obj("bomb").activeSelf);
        Assert.True(Obj("BombSpot").activeSelf);
    }
}
