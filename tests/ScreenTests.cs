/*
 * Drives the shooter's screen manager, the main menu click handling and the main menu tutorial,
 * each backed by only the widgets it looks up. The screen test walks the slyder and energy states,
 * the one-second limit on escape and the rules LastState applies. The click test relies on two
 * separate time limits, one in NGUIClick and one in MainUIHandler. The tutorial test follows the
 * mission chain until its flag ends it.
 */
using System.Reflection;
using Jalrinor.UI;
using UnityEngine;
using Xunit;

/// <summary>
/// The main menu's own screen manager, handlers and tutorial manager, with the few named widgets
/// each path looks up made by the test.
/// </summary>
public class ScreenTests : DataTest
{
    /// <summary>
    /// Parents the new object under parent and registers it in the pool, so GameObjectPool.Find can
    /// return it by name.
    /// </summary>
    static GameObject Widget(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.AddComponent<GameObjectPoolRegister>();
        return go;
    }

    static void ClearClickTime()
    {
        // Sets the private static lastTime to -1, so a click from an earlier test cannot block the
        // first click here.
        typeof(NGUIClick).GetField("lastTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, -1f);
    }

    /// <summary>The black fade, the slyder panel and the energy dialog, registered in the pool.</summary>
    static GameObject SlyderAndEnergyWidgets()
    {
        GameObject ui = new GameObject("_UI");
        GameObject black = Widget(ui, "black");
        black.AddComponent<UISprite>();
        black.AddComponent<TweenAlpha>();
        Widget(ui, "slyder_01panel");
        Widget(ui, "slyder_black");
        Widget(ui, "UISlyder").AddComponent<SlyderAdapter>();
        Widget(ui, "energy_01panel").AddComponent<TweenPosition>();
        return ui;
    }

    [Fact]
    public void TheShooterScreensGoBackPastDialogsAndLoadingOnEscapeAtMostOncePerSecond()
    {
        ShooterUIManager.IS_WITH_ANIMATION = false;
        Context.tutorials_all = false;
        SlyderAndEnergyWidgets();
        ShooterUIManager screens = new GameObject("_ShooterUIManager").AddComponent<ShooterUIManager>();
        AbsUIState slyder = screens.Get(ShooterUIManager.STATE_SLYDER), energy = screens.Get(ShooterUIManager.STATE_ENERGY);

        // The slyder panel is closed while its adapter rolls.
        GameObjectPool.Instance.FindComponent<SlyderAdapter>("UISlyder").isRunning = true;
        screens.Next(ShooterUIManager.STATE_SLYDER);
        // Next is refused while the adapter is running, so no state becomes current.
        Assert.Null(screens.currentState);
        GameObjectPool.Instance.FindComponent<SlyderAdapter>("UISlyder").isRunning = false;

        screens.Next(ShooterUIManager.STATE_SLYDER);
        Host.Run(0.4f);
        Assert.True(slyder.IsAvailable);
        Assert.True(GameObjectPool.Instance.Find("slyder_01panel").activeSelf);
        // Once the slyder state is shown, its panel is active and the black fade object has been
        // hidden again.
        Assert.False(GameObjectPool.Instance.Find("black").activeSelf);

        screens.Next(ShooterUIManager.STATE_ENERGY);
        Host.Run(0.4f);
        Assert.Same(energy, screens.currentState);
        Assert.Same(slyder, energy.LastState);
        // Opening energy over slyder keeps the slyder panel active and records slyder as energy's
        // LastState.
        Assert.True(GameObjectPool.Instance.Find("slyder_01panel").activeSelf);
        Host.Run(0.3f);

        // Escape goes back once; a second press within the same second of real time is ignored.
        Input.Press(KeyCode.Escape);
        Host.Run(0.1f);
        Assert.Same(slyder, screens.currentState);
        Host.Run(0.3f);
        // Going back hides the energy panel once the transition has run.
        Assert.False(GameObjectPool.Instance.Find("energy_01panel").activeSelf);
        screens.Next(ShooterUIManager.STATE_ENERGY);
        Host.Run(0.4f);
        Input.Press(KeyCode.Escape);
        Host.Run(0.1f);
        // This press came about 0.8 s after the first one (0.1 + 0.3 + 0.4), so it was ignored;
        // the next press comes about 1.4 s after the first and goes back.
        Assert.Same(energy, screens.currentState);
        Host.Run(0.5f);
        Input.Press(KeyCode.Escape);
        Host.Run(0.1f);
        Assert.Same(slyder, screens.currentState);

        // A panel reached from a dialog goes back to the screen under that dialog; a main-menu
        // screen reached from loading goes back to STATE_MAIN.
        AbsUIState pvp = screens.Get(ShooterUIManager.STATE_PVP);
        slyder.LastState = energy;
        Assert.Same(slyder, energy.LastState);
        // energy is a dialog, so pvp takes the screen under it, slyder, as its LastState.
        pvp.LastState = energy;
        Assert.Same(slyder, pvp.LastState);
        pvp.LastState = screens.Get(ShooterUIManager.STATE_LOADING);
        Assert.Same(screens.Get(ShooterUIManager.STATE_MAIN), pvp.LastState);
        pvp.LastState = screens.Get(ShooterUIManager.STATE_LOADING_MISSION);
        Assert.Same(screens.Get(ShooterUIManager.STATE_MAIN), pvp.LastState);
        // The main state itself goes back to STATE_QUIT.
        Assert.Same(screens.Get(ShooterUIManager.STATE_QUIT), screens.Get(ShooterUIManager.STATE_MAIN).LastState);
    }

    [Fact]
    public void AClickOnAMainMenuButtonReachesMainUIHandlerAtMostOncePerHalfSecond()
    {
        ClearClickTime();
        Start();
        Host.LoadScene("ShooterMain");
        Host.Run(0.1f);
        Context.setting_moregames = true;
        GameObject button = new GameObject("mainmenu_01_btn04");
        button.AddComponent<NGUIClick>();
        // Waiting 0.6 s lets both click time limits run out before the first click.
        Host.Run(0.6f);

        button.SendMessage("OnClick");
        // The flag turning false is how the test sees MainUIHandler handle the click.
        Assert.False(Context.setting_moregames);

        // NGUIClick lets a click through after 0.1 s, MainUIHandler only after 0.5 s.
        Context.setting_moregames = true;
        Host.Run(0.2f);
        button.SendMessage("OnClick");
        // 0.2 s after the handled click, NGUIClick passes the click on, but MainUIHandler's half
        // second has not run out, so the flag stays true.
        Assert.True(Context.setting_moregames);
        Host.Run(0.35f);
        button.SendMessage("OnClick");
        // 0.55 s (0.2 + 0.35) after the handled click, both limits have passed and the click is
        // handled.
        Assert.False(Context.setting_moregames);
    }

    [Fact]
    public void TheMainMenuTutorialRunsItsMissionStepsUntilItsFlagFinishesTheChain()
    {
        Context.tutorials_all = true;
        Context.tutorials_mission = false;
        new GameObject("UIGuider").AddComponent<UIGuider>().blackBg = new GameObject("guide_black");
        MainMenuTutorialManager tutorials = new GameObject("MainMenuTutorialManager").AddComponent<MainMenuTutorialManager>();
        // One frame is enough for the manager to start the mission chain while tutorials_mission
        // is false.
        Host.Frame();
        Assert.True(tutorials.IsRunning());
        Assert.Equal("MissionButton", tutorials.currentTutorial.GetType().Name);
        Assert.Equal("LevelButton", tutorials.currentTutorial.nextTutorial.GetType().Name);
        Assert.Equal("StartButton", tutorials.currentTutorial.nextTutorial.nextTutorial.GetType().Name);

        Context.tutorials_mission = true;
        // With tutorials_mission now true, ending the current step ends the whole chain instead of
        // moving on to LevelButton.
        tutorials.currentTutorial.EndTutorial();
        Assert.False(tutorials.IsRunning());
    }
}
