/*
 * Tests the UI layer: a coroutine screen manager, the NGUIClick click guard and action handlers,
 * the tip and choice dialogs, a list adapter, the toaster, the FPS label, and labels bound to
 * GameContext values. Screen and Screens give the manager two fixed screens. Each screen's
 * transition hooks log their start and end around a 0.1 s wait, so the order and overlap of
 * transitions can be read from one shared log. The dialog tests build their panel inactive, wire
 * up labels and buttons, and then activate it. They clear the static click guard first and wait
 * 0.12 s before each click so that no click falls inside the guard's window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Jalrinor.Events;
using Jalrinor.UI;
using UnityEngine;
using Xunit;

public class UiTests : EngineTest
{
    /// <summary>A screen whose every transition takes 0.1 s and is logged at its start and end.</summary>
    class Screen : AbsCoroutineUIState
    {
        readonly string key;
        readonly List<string> log;

        public Screen(string key, List<string> log)
        {
            this.key = key;
            this.log = log;
        }

        public override string Key() { return key; }

        /// <summary>
        /// Each hook returns a fresh enumerator from here. It logs the start, waits 0.1 s of game
        /// time, and then logs completion, so a test can tell whether two hooks overlapped or ran
        /// one after the other.
        /// </summary>
        IEnumerator Step(string hook)
        {
            log.Add(key + " " + hook);
            yield return new WaitForSeconds(0.1f);
            log.Add(key + " " + hook + " done");
        }

        public override IEnumerator Suppress(AbsUIState state, params object[] messages) { return Step("suppress"); }
        public override IEnumerator Suppressed(AbsUIState state, params object[] messages) { return Step("suppressed"); }
        public override IEnumerator Usurp(AbsUIState state, params object[] messages) { return Step("usurp"); }
        public override IEnumerator Usurped(AbsUIState state, params object[] messages) { return Step("usurped"); }
    }

    class Screens : AbsUIManager<Screens>
    {
        /// <summary>
        /// The log is static so the Screen objects built in Init can share it. Because it outlives
        /// a single test, the test clears it before use.
        /// </summary>
        public static readonly List<string> log = new List<string>();

        public override void Init()
        {
            // Init replaces the screen table with exactly A and B.
            uiStates = new Dictionary<string, AbsUIState> { { "A", new Screen("A", log) }, { "B", new Screen("B", log) } };
        }
    }

    [Fact]
    public void NextAndLastMoveBetweenCoroutineScreensInParallelOrInTurnAndNoMoveStartsMidTransition()
    {
        List<string> log = Screens.log;
        log.Clear();
        Screens screens = new GameObject("_UI").AddComponent<Screens>();
        AbsUIState a = screens.Get("A"), b = screens.Get("B");

        // Entering A from no screen runs only A's usurp hook, and A stays unavailable while that
        // hook runs.
        screens.Next("A");
        Assert.Equal(new[] { "A usurp" }, log);
        Assert.False(a.IsAvailable);
        // This call comes while A's transition is still running. The current screen stays A, so a
        // move is not started mid-transition.
        screens.Next("B");
        Assert.Equal("A", screens.currentStateName);
        Host.Run(0.15f);
        Assert.True(a.IsAvailable);

        // In turn: B is entered only once A has finished leaving.
        var finished = new List<string>();
        // The final false selects running the hooks in turn, as the existing comment says. A's
        // usurped hook runs alone first, and B's usurp starts only when it completes. The two
        // "last" callbacks have run by the time B is current. The finish callback comes only after
        // B's own hook ends, 0.15 s later.
        screens.Next("B", () => finished.Add("last start"), () => finished.Add("last finish"), null, () => finished.Add("finish"), false);
        Assert.Equal("A usurped", log[log.Count - 1]);
        Assert.Equal("A", screens.currentStateName);
        Host.Run(0.15f);
        Assert.Equal(new[] { "A usurped done", "B usurp" }, log.GetRange(log.Count - 2, 2));
        Assert.Equal("B", screens.currentStateName);
        Assert.Equal(new[] { "last start", "last finish" }, finished);
        Host.Run(0.15f);
        Assert.Equal(new[] { "last start", "last finish", "finish" }, finished);
        Assert.Same(a, b.LastState);

        // In parallel, as Last does: both hooks start at once.
        log.Clear();
        screens.Last();
        // Both hooks are logged in the same call, before any frame runs. A is current again, and
        // its LastState stays null.
        Assert.Equal(new[] { "B suppressed", "A suppress" }, log);
        Assert.Equal("A", screens.currentStateName);
        Assert.Null(a.LastState);

        Host.Run(0.15f);
        screens.Next("B");
        Host.Run(0.15f);
        // After the move back to B, Escape is pressed. Two frames later A is current, so Escape
        // acts as a step back.
        Input.Press(KeyCode.Escape);
        Host.Frame();
        Host.Frame();
        Assert.Equal("A", screens.currentStateName);
    }

    /// <summary>
    /// Sets the private static lastTime field through reflection to -1.
    /// </summary>
    static void ClearClickTime()
    {
        // The click guard is static and time starts again at 0 for each test.
        typeof(NGUIClick).GetField("lastTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, -1f);
    }

    [Fact]
    public void AClickOnANamedWidgetReachesTheActionHandlersUntilOneConsumesItAndPressesReachThePressHandlers()
    {
        ClearClickTime();
        var calls = new List<string>();
        GameObject button = new GameObject("mainmenu_01_btn02");
        NGUIClick click = button.AddComponent<NGUIClick>();
        click.actionValue = "slyder";
        click.onClick += (go, obj) => calls.Add("onClick " + go.name);
        // The first handler consumes the action only for btn02, so the second handler is never
        // reached for that name. The button's own onClick still runs either way.
        UIActionHandler.Instance.onHandleAction += (action, value, uiEvent) =>
        {
            calls.Add("first " + uiEvent.gameObject.name + " " + value);
            return uiEvent.gameObject.name == "mainmenu_01_btn02";
        };
        UIActionHandler.Instance.onHandleAction += (action, value, uiEvent) => { calls.Add("second " + uiEvent.gameObject.name); return false; };
        UIActionHandler.Instance.onPressed += (go, pressed) => calls.Add("pressed " + go.name + " " + pressed);

        button.SendMessage("OnClick");
        Assert.Equal(new[] { "first mainmenu_01_btn02 slyder", "onClick mainmenu_01_btn02" }, calls);

        button.name = "mainmenu_01_btn03";
        calls.Clear();
        // A click one frame after the last one is dropped. One sent 0.1 s later is accepted.
        Host.Frame();
        button.SendMessage("OnClick");
        Assert.Empty(calls);
        Host.Run(0.1f);
        button.SendMessage("OnClick");
        Assert.Equal(new[] { "first mainmenu_01_btn03 slyder", "second mainmenu_01_btn03", "onClick mainmenu_01_btn03" }, calls);

        calls.Clear();
        // The expected log has the global press handler only for the press. The button's own
        // onPress handler, added between the two messages, appears only for the release.
        button.SendMessage("OnPress", true);
        click.onPress += (go, pressed, obj) => calls.Add("own press " + pressed);
        button.SendMessage("OnPress", false);
        Assert.Equal(new[] { "pressed mainmenu_01_btn03 True", "own press False" }, calls);
    }

    /// <summary>
    /// Creates a child object under parent carrying an NGUIClick.
    /// </summary>
    static NGUIClick Button(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<NGUIClick>();
    }

    /// <summary>
    /// Creates a child object under parent carrying a UILabel.
    /// </summary>
    static UILabel Label(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<UILabel>();
    }

    [Fact]
    public void TipsDialogRunsItsActionsOncePerMessageUnlessTheMessageLoops()
    {
        ClearClickTime();
        GameObject panel = new GameObject("tips_dialogpanel");
        // Unity does not run Awake on an inactive object, so the dialog only starts up once its
        // fields are assigned and the panel is activated.
        panel.SetActive(false);
        TipsDialog dialog = panel.AddComponent<TipsDialog>();
        dialog.titleLabel = Label(panel, "tips_dialog_title");
        dialog.contentLabel = Label(panel, "tips_dialog_content");
        dialog.positiveBtn = Button(panel, "tips_dialog_btn01");
        dialog.closeBtn = Button(panel, "tips_dialog_close01");
        panel.SetActive(true);
        int positive = 0, close = 0;

        // Each loop round clicks the positive button and then the close button. After two rounds,
        // each action has still run only once for this message.
        dialog.Show(new TipsDialog.Message(null, "title", "content", "OK", () => positive++, () => close++));
        Assert.Equal("content", dialog.contentLabel.text);
        for (int i = 0; i < 2; i++)
        {
            Host.Run(0.12f);
            dialog.positiveBtn.gameObject.SendMessage("OnClick");
            Host.Run(0.12f);
            dialog.closeBtn.gameObject.SendMessage("OnClick");
        }
        Assert.Equal(1, positive);
        Assert.Equal(1, close);

        // The final true marks the message as looping, so both clicks run the positive action and
        // the count goes from 1 to 3.
        dialog.Show(new TipsDialog.Message(null, "title", "content", "OK", () => positive++, null, true));
        for (int i = 0; i < 2; i++)
        {
            Host.Run(0.12f);
            dialog.positiveBtn.gameObject.SendMessage("OnClick");
        }
        Assert.Equal(3, positive);
    }

    [Fact]
    public void ChoiceDialogRunsEachOfItsActionsOnce()
    {
        ClearClickTime();
        GameObject panel = new GameObject("choice_dialogpanel");
        panel.SetActive(false);
        ChoiceDialog dialog = panel.AddComponent<ChoiceDialog>();
        dialog.titleLabel = Label(panel, "choice_dialog_title");
        dialog.contentLabel = Label(panel, "choice_dialog_content");
        dialog.positiveLabel = Label(panel, "choice_dialog_yes");
        dialog.negativeLabel = Label(panel, "choice_dialog_no");
        dialog.positiveBtn = Button(panel, "choice_dialog_btn01");
        dialog.negativeBtn = Button(panel, "choice_dialog_btn02");
        dialog.closeBtn = Button(panel, "choice_dialog_close01");
        panel.SetActive(true);
        var calls = new List<string>();

        dialog.Show(new ChoiceDialog.Message("Hard", "Too hard?", "Go", "Upgrade", () => calls.Add("positive"), () => calls.Add("negative"), () => calls.Add("close")));
        Assert.Equal("Upgrade", dialog.negativeLabel.text);
        // Clicks negative twice, then positive, close and positive again. The expected log holds
        // each action once, in the order first clicked.
        foreach (NGUIClick button in new[] { dialog.negativeBtn, dialog.negativeBtn, dialog.positiveBtn, dialog.closeBtn, dialog.positiveBtn })
        {
            Host.Run(0.12f);
            button.gameObject.SendMessage("OnClick");
        }
        Assert.Equal(new[] { "negative", "positive", "close" }, calls);
    }

    class Rows : AbsUITableListAdapter<string>
    {
        public override void ResetView(int index, GameObject view)
        {
            // Fills the label at the given child path of the view with the item at index.
            GetViewComponent<UILabel>(view, "row_bg/row_name").text = GetItem(index);
        }
    }

    [Fact]
    public void AListAdapterFillsOneRowPerItemFromItsTemplateReusesRowsAndHidesThoseLeftOver()
    {
        GameObject template = new GameObject("row");
        GameObject bg = new GameObject("row_bg");
        bg.transform.parent = template.transform;
        new GameObject("row_name").transform.parent = bg.transform;
        bg.transform.Find("row_name").gameObject.AddComponent<UILabel>();
        // The template stays inactive. The test expects each row copied from it to be active and
        // the template's own label to stay empty.
        template.SetActive(false);
        UIGrid grid = new GameObject("shop_01_grid").AddComponent<UIGrid>();
        Rows rows = new GameObject("_UI").AddComponent<Rows>();
        rows.template = template;
        rows.parent = grid.transform;
        rows.UIGrid = grid;

        rows.Items = new List<string> { "Bucks_01", "Bucks_02", "Bucks_03" };
        rows.Reset();
        Assert.Equal(3, rows.GetViewCount());
        for (int i = 0; i < 3; i++)
        {
            GameObject view = rows.Views[i];
            Assert.Same(grid.transform, view.transform.parent);
            Assert.True(view.activeSelf);
            Assert.Equal("Bucks_0" + (i + 1), view.transform.Find("row_bg/row_name").GetComponent<UILabel>().text);
            // The grid is expected to lay the rows out 200 units apart along x.
            Assert.Equal(new Vector3(200f * i, 0f, 0f), view.transform.localPosition);
        }
        Assert.Equal("", template.transform.Find("row_bg/row_name").GetComponent<UILabel>().text);

        GameObject first = rows.Views[0];
        // With fewer items, the same three views are kept. The first view is refilled, the other
        // two are hidden, and GetItem past the end returns null.
        rows.Items = new List<string> { "Golds_01" };
        rows.Reset();
        Assert.Equal(3, rows.GetViewCount());
        Assert.Same(first, rows.Views[0]);
        Assert.Equal("Golds_01", first.transform.Find("row_bg/row_name").GetComponent<UILabel>().text);
        Assert.False(rows.Views[1].activeSelf);
        Assert.False(rows.Views[2].activeSelf);
        Assert.Null(rows.GetItem(1));
    }

    class ShownToaster : Jalrinor.UI.UIToaster
    {
        public readonly List<string> shown = new List<string>();
        public readonly List<string> hidden = new List<string>();

        public override void OnShow(UIToastEvent uiToastEvent) { shown.Add(uiToastEvent.content); }

        public override void OnHide(UIToastEvent uiToastEvent) { hidden.Add(uiToastEvent.content); }
    }

    [Fact]
    public void TheToasterShowsQueuedNoticesOneAtATimeForItsShowTime()
    {
        ShownToaster toaster = new GameObject("toaster").AddComponent<ShownToaster>();
        // One frame lets the toaster start before anything is posted.
        Host.Frame();
        EventManager.Instance.Post(new Jalrinor.UI.UIToaster.UIToastEvent { content = "Purchase Succeeded" });
        EventManager.Instance.Post(new Jalrinor.UI.UIToaster.UIToastEvent { content = "Full Of Energy" });
        Host.Frame();
        // Both notices were posted in the same frame, but only the first is shown.
        Assert.Equal(new[] { "Purchase Succeeded" }, toaster.shown);

        Host.Run(1.9f);
        Assert.Empty(toaster.hidden);
        // The first notice hides between 1.9 s and 2.1 s after it appears, and the queued one is
        // shown in its place. Each notice is shown exactly once.
        Host.Run(0.2f);
        Assert.Equal(new[] { "Purchase Succeeded" }, toaster.hidden);
        Assert.Equal(new[] { "Purchase Succeeded", "Full Of Energy" }, toaster.shown);
        Host.Run(2.1f);
        Assert.Equal(new[] { "Purchase Succeeded", "Full Of Energy" }, toaster.hidden);
        Assert.Equal(2, toaster.shown.Count);
    }

    [Fact]
    public void TheFpsLabelShowsTheFrameRateOncePerInterval()
    {
        GameObject fps = new GameObject("fps");
        UILabel label = fps.AddComponent<UILabel>();
        NGUIFps counter = fps.AddComponent<NGUIFps>();
        counter.updateInterval = 1f;
        Host.Run(0.9f);
        Assert.True(string.IsNullOrEmpty(label.text));
        Host.Run(0.2f);
        // After 1.1 s, one 1 s interval has ended. The expected text is built from the current
        // deltaTime, so it assumes a steady frame time.
        Assert.Equal((1f / Time.deltaTime).ToString("F2") + " FPS", label.text);
    }

    [Fact]
    public void LiveLabelsShowTheirKeysValueAndFollowEachChange()
    {
        GameContext.Instance.SetKv("og_enemy_killed", 0);
        GameObject kills = new GameObject("war_01_nub01");
        UILabel killsLabel = kills.AddComponent<UILabel>();
        GameContextIntLabel killsCount = kills.AddComponent<GameContextIntLabel>();
        killsCount.key = "og_enemy_killed";
        // With zeroShow off and the value 0, the label is disabled after the first frame.
        killsCount.zeroShow = false;
        killsCount.format = "x{0}";

        GameContext.Instance.player_level = 3;
        GameObject level = new GameObject("mainmenu_01_level");
        UILabel levelLabel = level.AddComponent<UILabel>();
        GameContextPrefIntLabel levelShown = level.AddComponent<GameContextPrefIntLabel>();
        levelShown.key = GameContext.PLAYER_LEVEL;
        Host.Frame();
        Assert.False(killsLabel.enabled);
        Assert.Equal("3", levelLabel.text);

        // SetKv updates the bound label immediately, with no frame in between. The overload that
        // takes a function changes the stored value, here from 2 to 3.
        GameContext.Instance.SetKv("og_enemy_killed", 2);
        Assert.True(killsLabel.enabled);
        Assert.Equal("x2", killsLabel.text);
        GameContext.Instance.SetKv<int>("og_enemy_killed", n => n + 1);
        Assert.Equal("x3", killsLabel.text);
        // The level label only changes after a frame has run.
        GameContext.Instance.player_level = 4;
        Host.Frame();
        Assert.Equal("4", levelLabel.text);

        UnityEngine.Object.Destroy(kills);
        Host.Frame();
        GameContext.Instance.SetKv("og_enemy_killed", 5);
        // The destroyed label keeps its last text, so it no longer follows changes.
        Assert.Equal("x3", killsLabel.text);
    }
}
