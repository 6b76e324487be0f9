/*
 * Checks that EventManager delivers each posted event only to delegates registered for its type,
 * that a UIToaster component gets toast events while its GameObject lives, and that a handler
 * returning true keeps an event from plain listeners. Delegates go onto the shared
 * EventManager.Instance and come off again in finally blocks, so a failed assertion does not leave
 * them registered.
 */
using System;
using System.Collections.Generic;
using Jalrinor.Events;
using Jalrinor.UI;
using UnityEngine;
using Xunit;

public class EventTests : EngineTest
{
    /// <summary>
    /// Records the content of every toast shown; OnHide does nothing, so only shows are counted.
    /// </summary>
    class ShownToaster : Jalrinor.UI.UIToaster
    {
        public readonly List<string> shown = new List<string>();

        public override void OnShow(UIToastEvent uiToastEvent) { shown.Add(uiToastEvent.content); }

        public override void OnHide(UIToastEvent uiToastEvent) { }
    }

    /// <summary>
    /// Posts a UIToastEvent; only a live UIToaster shows it, and no GameEvent delegate sees it.
    /// </summary>
    static void Toast(string content)
    {
        EventManager.Instance.Post(new Jalrinor.UI.UIToaster.UIToastEvent { content = content });
    }

    [Fact]
    public void ToasterGetsToastEventsByTypeWhileAliveAndNoneAfterItIsDestroyed()
    {
        ShownToaster toaster = new GameObject("toaster").AddComponent<ShownToaster>();
        var games = new List<GameEvent>();
        Action<GameEvent> onGame = games.Add;
        EventManager.Instance.Register(onGame);
        try
        {
            // A frame runs before the first post so the new component is set up; the toast is
            // shown only after the following frame.
            Host.Frame();
            Toast("first");
            Host.Frame();
            Assert.Equal(new[] { "first" }, toaster.shown);
            // The toast went to the toaster alone: delivery goes by event type.
            Assert.Empty(games);

            EventManager.Instance.Post(new GameEvent { gameEventType = GameEvent.GameEventType.GameStart });
            // No frame runs between Post and this check, so GameEvent delegates are called inside
            // Post itself.
            Assert.Equal(GameEvent.GameEventType.GameStart, Assert.Single(games).gameEventType);
            Assert.Equal(new[] { "first" }, toaster.shown);
            EventManager.Instance.Unregister(onGame);
            // Once unregistered, the delegate gets nothing and the count stays at one.
            EventManager.Instance.Post(new GameEvent());
            Assert.Single(games);

            UnityEngine.Object.Destroy(toaster.gameObject);
            Host.Frame();
            Toast("after");
            // Three seconds leave time for any delayed show; the destroyed toaster still lists
            // only "first".
            Host.Run(3f);
            Assert.Equal(new[] { "first" }, toaster.shown);
        }
        finally
        {
            EventManager.Instance.Unregister(onGame);
        }
    }

    [Fact]
    public void AHandlerThatReturnsTrueKeepsTheEventFromListenersAndOnlyThatType()
    {
        var calls = new List<string>();
        bool handled = false;
        // The handler's return value follows the local flag, so one registration covers both the
        // passing and the blocking case.
        Func<GameEvent, bool> handler = e => { calls.Add("handler"); return handled; };
        Action<GameEvent> listener = e => calls.Add("listener");
        Action<Jalrinor.UI.UIToaster.UIToastEvent> toastListener = e => calls.Add("toast");
        EventManager.Instance.RegisterHandler(handler);
        EventManager.Instance.Register(listener);
        EventManager.Instance.Register(toastListener);
        try
        {
            EventManager.Instance.Post(new GameEvent());
            // With the handler returning false, it runs first and the listener still gets the
            // event.
            Assert.Equal(new[] { "handler", "listener" }, calls);

            calls.Clear();
            handled = true;
            EventManager.Instance.Post(new GameEvent());
            Assert.Equal(new[] { "handler" }, calls);
            Toast("still delivered");
            // The list was not cleared, so "handler" is from the GameEvent post; the GameEvent
            // handler is not called for a toast and does not block it.
            Assert.Equal(new[] { "handler", "toast" }, calls);

            calls.Clear();
            EventManager.Instance.UnregisterHandler(handler);
            // A null event posted as GameEvent still reaches the GameEvent listener, so delivery
            // follows the type argument.
            EventManager.Instance.Post<GameEvent>(null);
            Assert.Equal(new[] { "listener" }, calls);
        }
        finally
        {
            EventManager.Instance.UnregisterHandler(handler);
            EventManager.Instance.Unregister(listener);
            EventManager.Instance.Unregister(toastListener);
        }
    }
}
