/*
 * Runs the game's own scripts in scenes built by Scenes.Build and checks what the player would
 * see. Each test loads a scene and runs frames of 0.02 s through Engine.Wait. It then checks which
 * objects are active through GameObject.Find, reads script fields and PlayerPrefs, and counts
 * lines written to the console, such as ads and scene loads. Clicks are direct calls to the
 * scripts' public methods.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job through the scene layouts, as the game joins them: scripts started by the frame loop,
// clicks as calls on the scene's scripts, frames run for the waits.
public class GameTests
{
    /// <summary>
    /// Collects everything printed during one test, so every Printed count covers the whole test up
    /// to that point.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit makes a new instance for each test, and this constructor resets the values that
    /// Engine.Load carries over. Console.SetOut gives each test an empty writer, so lines from an
    /// earlier test are not counted.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Engine.quit = false;
        Engine.Layout = Scenes.Build;
        Console.SetOut(output);
    }

    /// <summary>
    /// Engine.Load only builds the objects. One frame then runs Start and the first Update, which
    /// puts the scene in its starting state.
    /// </summary>
    static void Load(string scene)
    {
        Engine.Load(scene);
        Engine.Wait(0.02f);
    }

    /// <summary>
    /// GameObject.Find sees only active objects, so an inactive or absent object makes this throw
    /// instead of returning null.
    /// </summary>
    static T Script<T>(string obj) where T : class { return GameObject.Find(obj).GetComponent<T>(); }

    static bool Shown(string obj) { return GameObject.Find(obj) != null; }

    /// <summary>
    /// A pressed key is down in the next frame and up in the one after. Two frames of 0.02 s let
    /// the scripts see both.
    /// </summary>
    static void Escape()
    {
        Input.Press(KeyCode.Escape);
        Engine.Wait(0.04f);
    }

    /// <summary>
    /// Regex.Escape makes the text match literally, and the result counts the separate matches in
    /// all the output so far.
    /// </summary>
    int Printed(string text) { return Regex.Matches(output.ToString(), Regex.Escape(text)).Count; }

    // Runs a loading bar that started this frame: one ad past adAt seconds, then the scene loads.
    void RunBar(string ad, float adAt, float loadingTime, string scene)
    {
        // The ad must not have printed by adAt - 0.1 s from now, and must have printed exactly
        // once by adAt + 0.1 s. With adAt 0.5 and loadingTime 4, the checks fall at 0.4 s, 0.6 s
        // and 4.1 s, and by the last one the named scene must be loaded.
        Engine.Wait(adAt - 0.1f);
        Assert.Equal(0, Printed(ad));
        Engine.Wait(0.2f);
        Assert.Equal(1, Printed(ad));
        Engine.Wait(loadingTime - adAt);
        Assert.Equal(1, Printed(ad));
        Assert.Equal(scene, Engine.scene);
    }

    static PanalManager StartLevel(int level)
    {
        // The level number is stored before the load, so it is already in PlayerPrefs when the
        // scene's first frame runs.
        PlayerPrefs.SetInt("level", level);
        Load("LevelScene");
        return Script<PanalManager>("PanalManager");
    }

    [Fact]
    public void SplashBarFillsShowsOneAdAndLoadsTheMenu()
    {
        Load("Loading");
        // With the frame from Load, one second of the 5 s splash bar has passed, so the bar shows
        // 20%.
        Engine.Wait(0.98f);
        Assert.Equal("20%", Script<Text>("LoadingBar").text);
        RunBar("AdMob", 0.5f, 4, "MainMenu");
    }

    [Fact]
    public void MenuStartsOnThePlayPanelWithTimeRunning()
    {
        // Stopping time first checks that loading the menu sets timeScale back to 1.
        Time.timeScale = 0;
        Load("MainMenu");
        Assert.True(Shown("PlayPanal"));
        Assert.False(Shown("LevelPanal"));
        Assert.False(Shown("SoundOn"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MenuPanelsSwitchAndEscapeActsOnlyOnThePlayPanel()
    {
        Load("MainMenu");
        MainMenu menu = Script<MainMenu>("Canvas");
        menu.Play();
        Assert.True(Shown("LevelPanal") && Shown("btn_back"));
        Assert.False(Shown("PlayPanal"));
        Escape();
        Assert.True(Shown("btn_back"));
        menu.BackButtonClick();
        Assert.True(Shown("PlayPanal"));
        Assert.False(Shown("LevelPanal"));
        Escape();
        Assert.False(Shown("btn_back"));
        menu.OnNo();
        Assert.False(Shown("PlayPanal"));
        PlayerPrefs.SetInt("Just", 3);
        menu.OnBack();
        Assert.Equal(0, PlayerPrefs.GetInt("Just"));
    }

    [Fact]
    public void SoundButtonsMuteAndRestoreTheGame()
    {
        Load("MainMenu");
        MainMenu menu = Script<MainMenu>("Canvas");
        menu.OnSoundOff();
        Assert.Equal((0, 0f), (PlayerPrefs.GetInt("SoundValue"), AudioListener.volume));
        Assert.True(Shown("SoundOn"));
        Assert.False(Shown("SoundOff"));
        menu.OnSoundOn();
        Assert.Equal((1, 1f), (PlayerPrefs.GetInt("SoundValue"), AudioListener.volume));
        Assert.True(Shown("SoundOff"));
        Assert.False(Shown("SoundOn"));
    }

    [Fact]
    public void QuitRateAndLevelPlay()
    {
        Load("MainMenu");
        MainMenu menu = Script<MainMenu>("Canvas");
        menu.RateUs();
        Assert.Equal(1, Printed("OpenURL https://play.google.com/store/apps/developer"));
        menu.LevelPlay();
        Engine.Wait(0.02f);
        Assert.Equal("SimpleTown", Engine.scene);
        menu.OnYes();
        Assert.True(Engine.quit);
    }

    [Fact]
    public void LockOverlaysHideUpToTheStoredUnlock()
    {
        Load("MainMenu");
        // With empty PlayerPrefs the menu stores un_lock 1 and leaves load_2 shown. After un_lock
        // is set to 4, overlays load_2 to load_4 are hidden and load_5 to load_10 stay shown.
        Assert.Equal(1, PlayerPrefs.GetInt("un_lock"));
        Assert.True(Shown("load_2"));
        PlayerPrefs.SetInt("un_lock", 4);
        Load("MainMenu");
        Assert.Equal(4, PlayerPrefs.GetInt("un_lock"));
        Assert.False(Shown("load_2") || Shown("load_4"));
        Assert.True(Shown("load_5") && Shown("load_10"));
    }

    [Fact]
    public void LevelButtonLoadsThatLevelAfterTheBarAndOneAd()
    {
        Load("MainMenu");
        // Time is stopped before the click, yet RunBar still expects the ad near 3.5 s and
        // LevelScene by 5 s.
        Time.timeScale = 0;
        Script<LevelSelect>("Canvas").level_3();
        Assert.Equal(3, PlayerPrefs.GetInt("level"));
        Assert.False(Shown("LevelPanal") || Shown("btn_back"));
        Assert.True(Shown("LoadingPanal"));
        RunBar("AdMob", 3.5f, 5, "LevelScene");
        // One more frame runs Start on the scripts of the newly loaded LevelScene.
        Engine.Wait(0.02f);
        Assert.True(Shown("level_3"));
        Assert.False(Shown("level_2"));
    }

    [Fact]
    public void LevelOutsideOneToTenOpensNoLevelObject()
    {
        StartLevel(11);
        for (int n = 1; n <= 10; n++) Assert.False(Shown("level_" + n));
        Engine.Wait(0.1f);
        Assert.True(Shown("Play_panal"));
    }

    [Fact]
    public void TimerCountsDownAndTimesOut()
    {
        StartLevel(1);
        Timer timer = Script<Timer>("Timer");
        // After one frame 3725.48 s remain, which is 1 h, 2 min and 5 s, so the fraction is
        // dropped from the text.
        timer.gameTimer = 3725.5f;
        Engine.Wait(0.02f);
        Assert.Equal("1:02:05", timer.gameTimerText.text);
        // Three frames take 0.03 to 0.01 and then below zero, and the test expects the timer held
        // at exactly 0.
        timer.gameTimer = 0.03f;
        Engine.Wait(0.06f);
        Assert.Equal((0f, 0f), (timer.gameTimer, Time.timeScale));
        Assert.Equal("0:00:00", timer.gameTimerText.text);
        Assert.True(Shown("TimeUp"));
        Assert.False(Shown("Play_panal"));
        Assert.False(Script<RCCCarControllerV2>("Player").enabled);
    }

    [Fact]
    public void PauseFreezesTheLevelAndVideoShowsOneAd()
    {
        PanalManager manager = StartLevel(1);
        RCCCarControllerV2 car = Script<RCCCarControllerV2>("Player");
        manager.OnPause();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Printed("Heyzap"));
        Assert.True(Shown("pausemenu_panal"));
        Assert.False(Shown("Play_panal") || car.enabled);
        // With timeScale 0 each frame's deltaTime is 0, so a second of frames must leave the timer
        // unchanged.
        float left = Script<Timer>("Timer").gameTimer;
        Engine.Wait(1);
        Assert.Equal(left, Script<Timer>("Timer").gameTimer);
        manager.OnResume();
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("Play_panal") && car.enabled);
        Assert.False(Shown("pausemenu_panal"));
        // Across two pause-and-video rounds the Unity Ads video prints once in all, and each
        // WatchVideo leaves the level running.
        manager.OnPause();
        manager.WatchVideo();
        manager.OnPause();
        manager.WatchVideo();
        Assert.Equal(1, Printed("Unity Ads"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("Play_panal") && car.enabled);
    }

    [Fact]
    public void MenuFromALevelOpensLevelSelectionOnce()
    {
        StartLevel(2).OnPause();
        Script<PanalManager>("PanalManager").OnMenu();
        Assert.Equal(1, Time.timeScale);
        Engine.Wait(0.04f);
        Assert.Equal("MainMenu", Engine.scene);
        Assert.Equal(3, Printed("Heyzap") + Printed("Loaded scene MainMenu"));
        Assert.True(Shown("LevelPanal") && Shown("btn_back"));
        Assert.False(Shown("PlayPanal"));
        Assert.Equal(0, PlayerPrefs.GetInt("BackFromGame"));
    }

    [Fact]
    public void RestartReloadsTheSameLevelAfterTheBar()
    {
        PanalManager manager = StartLevel(4);
        Timer timer = Script<Timer>("Timer");
        manager.Restart();
        // Restart disables the timer at once, and the value read a frame later must stay the same
        // until the bar finishes.
        Assert.False(timer.enabled);
        Engine.Wait(0.02f);
        Assert.True(Shown("Loadingpanal"));
        Assert.False(Shown("LevelComplete"));
        float left = timer.gameTimer;
        RunBar("AdMob", 5.6f, 8, "LevelScene");
        Assert.Equal(left, timer.gameTimer);
        // One load comes from StartLevel and one from the restart's bar.
        Assert.Equal(2, Printed("Loaded scene LevelScene"));
        Engine.Wait(0.02f);
        Assert.True(Shown("level_4"));
    }

    [Fact]
    public void FinishingALevelOpensTheNextInLevelSelect()
    {
        PanalManager manager = StartLevel(1);
        manager.levelcomplete();
        Assert.True(Shown("LevelComplete"));
        Assert.False(Shown("Play_panal"));
        manager.OnMenu();
        Engine.Wait(0.04f);
        Assert.False(Shown("load_2"));
        Assert.True(Shown("load_3"));
    }

    [Fact]
    public void NextLevelLoadsTheLevelAfterWithOneAd()
    {
        PanalManager manager = StartLevel(2);
        manager.levelcomplete();
        // Time running out on the complete panel must not stall the bar.
        Script<Timer>("Timer").gameTimer = 0.03f;
        Engine.Wait(0.06f);
        manager.next_level_Day();
        Assert.Equal(3, PlayerPrefs.GetInt("level"));
        // "Ad:" begins every ad service's line, so this allows exactly one ad of any kind.
        RunBar("Ad:", 3.2f, 8, "LevelScene");
        Engine.Wait(0.02f);
        Assert.True(Shown("level_3"));
        Assert.Equal(2, Printed("Loaded scene LevelScene"));
    }

    [Fact]
    public void BackButtonShowsTheLoadedAdThenQuits()
    {
        Load("MainMenu");
        Escape();
        // The first Escape shows the StartApp back ad without quitting. The second quits and shows
        // no further ad.
        Assert.Equal(1, Printed("Ad: StartApp"));
        Assert.False(Engine.quit);
        Escape();
        Assert.True(Engine.quit);
        Assert.Equal(1, Printed("Ad: StartApp"));
    }
}
