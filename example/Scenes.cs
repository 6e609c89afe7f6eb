// The game's scene layouts, written in code: the objects, tags, components and field values that
// the scene files would hold. The host runner and the tests load scenes through Build.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Build(string scene)
    {
        if (scene == "Loading") Bar<LoadingBar>(Panel("LoadingBar", true), 5, true);
        if (scene == "MainMenu") BuildMainMenu();
        if (scene == "LevelScene") BuildLevelScene();
        // Any other scene, such as "SimpleTown", is empty.
    }

    static void BuildMainMenu()
    {
        GameObject canvas = Make("Canvas", true);
        MainMenu menu = canvas.AddComponent<MainMenu>();
        LevelSelect select = canvas.AddComponent<LevelSelect>();
        canvas.AddComponent<StartAppBackPlugin>();
        select.Playpanal = Make("PlayPanal", true);
        menu.LevelPanal = select.LevelPanal = Make("LevelPanal", false);
        menu.backbutton = select.btn_back = Make("btn_back", false);
        menu.SoundOff = Make("SoundOff", true);
        menu.SoundOn = Make("SoundOn", true);
        for (int n = 2; n <= 10; n++) Set(select, "load_" + n, Make("load_" + n, true));
        select.LoadingPanal = Panel("LoadingPanal", false);
        select.LoadingScript = Bar<PlayLoadingBar>(select.LoadingPanal, 5, false);
    }

    static void BuildLevelScene()
    {
        GameObject player = Make("Player", true);
        player.tag = "Player";
        player.AddComponent<RCCCarControllerV2>();
        PanalManager manager = Make("PanalManager", true).AddComponent<PanalManager>();
        GameObject clock = Make("Timer", true);
        clock.tag = "Timer";
        Timer timer = clock.AddComponent<Timer>();
        timer.gameTimer = 60;
        timer.gameTimerText = clock.AddComponent<Text>();
        timer.manager = manager;
        manager.Play_panal = Make("Play_panal", true);
        foreach (string panel in new[] { "pausemenu_panal", "TimeUp", "LevelFailed", "LevelComplete" })
            Set(manager, panel, Make(panel, false));
        manager.Loadingpanal = Panel("Loadingpanal", false);
        manager.Restartload = Bar<RestartLoadingBar>(manager.Loadingpanal, 8, false);
        manager.Nextload = Bar<NextLoadingBar>(manager.Loadingpanal, 8, false);
        for (int n = 1; n <= 10; n++) Set(manager, "level_" + n, Make("level_" + n, false));
    }

    static GameObject Make(string name, bool active)
    {
        GameObject obj = new GameObject(name);
        obj.SetActive(active);
        return obj;
    }

    // An object with the Slider and percent Text that its loading bars share.
    static GameObject Panel(string name, bool active)
    {
        GameObject panel = Make(name, active);
        panel.AddComponent<Slider>();
        panel.AddComponent<Text>();
        return panel;
    }

    static T Bar<T>(GameObject panel, float loadingTime, bool enabled) where T : MonoBehaviour, new()
    {
        T bar = panel.AddComponent<T>();
        Set(bar, "loadingTime", loadingTime);
        Set(bar, "loadingBar", panel.GetComponent<Slider>());
        Set(bar, "percent", panel.GetComponent<Text>());
        bar.enabled = enabled;
        return bar;
    }

    // Fills a public field by its name, as a scene file does.
    static void Set(object script, string field, object value)
    {
        script.GetType().GetField(field).SetValue(script, value);
    }
}
