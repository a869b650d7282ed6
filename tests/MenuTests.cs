/*
 * Drives the main menu (scene 0) and the level select (scene 1) with button presses, checking
 * saved PlayerPrefs, recorded ad calls and which scene is loaded after the loading delays. BGM,
 * SFX and HG are saved as 1 for off and 2 for on, and all show as on when nothing is saved.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void Settings_toggles_are_saved_and_restored_on_the_next_start()
    {
        Load(0);
        Assert.True(Get<Image>("BGMIM").enabled && Get<Image>("SFXIM").enabled && Get<Image>("HGIM").enabled);
        Do("press Settings");
        Assert.True(Obj("panel1").activeSelf);
        // One press each turns BGM and SFX off, saving 1 for both; with BGM off, SoundMain goes
        // inactive.
        Do("press BGM", "press SFX", "press SettingsOK");
        Assert.False(Obj("panel1").activeSelf);
        Assert.False(Obj("SoundMain").activeSelf);
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("BGM"), PlayerPrefs.GetInt("SFX")));

        // The reload reads the saved values, so BGM and SFX start off; pressing BGM turns it on
        // (2), and pressing HG turns it off (1).
        Load(0);
        Assert.False(Get<Image>("BGMIM").enabled);
        Assert.False(Get<Image>("SFXIM").enabled);
        Assert.False(Obj("SoundMain").activeSelf);
        Assert.True(Get<Image>("HGIM").enabled);
        Do("press BGM", "press HG");
        Assert.True(Get<Image>("BGMIM").enabled);
        Assert.True(Obj("SoundMain").activeSelf);
        Assert.False(Get<Image>("HGIM").enabled);
        Assert.Equal((2, 1), (PlayerPrefs.GetInt("BGM"), PlayerPrefs.GetInt("HG")));
    }

    [Fact]
    public void Play_fills_the_loading_bar_then_shows_an_ad_and_loads_the_level_select()
    {
        Load(0);
        Do("press Play");
        Assert.True(Obj("LoadingImage").activeSelf);
        Do("wait 0.05");
        // The bar reads 0.02 after 0.05 s and is full by 2.55 s, when interstitial 1 is recorded;
        // the scene changes only between 3.45 and 3.65 s.
        Assert.Equal(0.02, Get<Slider>("LoadSlide").value, 3);
        Do("wait 2.5");
        Assert.Equal(1, Get<Slider>("LoadSlide").value);
        Assert.Equal(new[] { 1 }, ConsoliAds.Instance.interstitials);
        Do("wait 0.9");
        Assert.Equal(0, Engine.scene);
        Do("wait 0.2");
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void More_games_and_rate_us_open_their_store_addresses()
    {
        Load(0);
        string printed = Printed(() => Do("press More", "press RateUs"));
        Assert.Contains("open https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en", printed);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.game", printed);
    }

    [Fact]
    public void Start_loads_the_level_select_at_once()
    {
        Load(0);
        Do("press Start", "wait 0.01");
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void Levels_past_NextLevel_are_locked_and_the_music_follows_the_setting()
    {
        Load(1);
        // With no NextLevel saved, only Level1 is open. Saving 3 opens Level1 to Level3, and BGM 1
        // turns off the level-select music.
        Assert.Equal(new[] { "Level1" }, Open());
        Assert.True(Obj("LvlSSound").activeSelf);

        PlayerPrefs.SetInt("NextLevel", 3);
        PlayerPrefs.SetInt("BGM", 1);
        Load(1);
        Assert.Equal(new[] { "Level1", "Level2", "Level3" }, Open());
        Assert.False(Obj("LvlSSound").activeSelf);
    }

    static string[] Open()
    {
        // Gives the names from Level1 to Level10, in order, whose buttons are interactable.
        return Enumerable.Range(1, 10).Select(n => "Level" + n).Where(n => Get<Button>(n).interactable).ToArray();
    }

    [Fact]
    public void Choosing_a_level_saves_it_and_loads_the_game_after_an_ad()
    {
        Load(1);
        Do("press Level1");
        // The choice hides the banner once and saves levelNo; scene 2 loads within 3.6 s, after
        // interstitial 2 is recorded.
        Assert.Equal(1, ConsoliAds.Instance.bannersHidden);
        Assert.Equal(1, PlayerPrefs.GetInt("levelNo"));
        Assert.True(Obj("LoadingImage").activeSelf);
        Do("wait 3.6");
        Assert.Equal(new[] { 2 }, ConsoliAds.Instance.interstitials);
        Assert.Equal(2, Engine.scene);
    }

    [Fact]
    public void Back_loads_the_main_menu_without_an_ad()
    {
        Load(1);
        Do("press Back");
        Assert.True(Obj("LoadingImage").activeSelf);
        Do("wait 3.6");
        Assert.Equal(0, Engine.scene);
        // Back shows the same loading image but records no interstitial.
        Assert.Empty(ConsoliAds.Instance.interstitials);
    }
}
