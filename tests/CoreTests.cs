/*
 * Checks core framework behaviour, each test inside Sandbox.Run so the game's singletons start
 * empty. It covers event dispatch order while handlers change subscriptions, leaving one state
 * before entering the next, a view built once and then reused, reading table rows, and a group
 * pick from a one-entry list. The static Recorder and LoggedState logs also start empty for each
 * test, because every run loads a fresh copy of this assembly.
 */
using System.Collections.Generic;
using System.Linq;
using LocalModels;
using LocalModels.Bean;
using UnityEngine;
using Xunit;

public class CoreTests
{
    /// <summary>
    /// Observer that adds name:payload to a shared log, then runs an optional action so a test can
    /// change subscriptions from inside a dispatch.
    /// </summary>
    class Recorder : EventObserver
    {
        public static readonly List<string> Log = new List<string>();
        public string Name;
        public System.Action OnEvent;

        public void HandleEvent(EventObject eventObject)
        {
            Log.Add(Name + ":" + eventObject.m_eventObject);
            if (OnEvent != null) OnEvent();
        }
    }

    class LoggedState : State
    {
        public static readonly List<string> Log = new List<string>();
        public string Name;
        public override void OnEnter() { Log.Add("enter " + Name); }
        public override void OnExit() { Log.Add("exit " + Name); }
        public override string GetName() { return Name; }
    }

    [Fact]
    public void DispatchReachesObserversInSubscribeOrderWhileHandlersSubscribeAndUnsubscribe()
    {
        Sandbox.Run(static () =>
        {
            EventSystem events = Singleton<EventSystem>.GetSingleton();
            Recorder a = new Recorder { Name = "a" }, b = new Recorder { Name = "b" }, c = new Recorder { Name = "c" }, d = new Recorder { Name = "d" };
            // On event 1, a drops b, adds d, then clears its own action. The expected log shows
            // that b is skipped in that same dispatch and that d first hears event 2, after c. It
            // also shows b still gets the 501 event, since unsubscribing is per event id.
            a.OnEvent = () => { events.UnSubscribeEvent(500, b); events.SubscribeEvent(500, d); a.OnEvent = null; };
            events.SubscribeEvent(500, a);
            events.SubscribeEvent(500, b);
            events.SubscribeEvent(500, c);
            events.SubscribeEvent(501, b);
            events.DispatchEvent(new EventObject(500, 1));
            events.DispatchEvent(new EventObject(500, 2));
            events.DispatchEvent(new EventObject(501, 3));
            Assert.Equal(new[] { "a:1", "c:1", "a:2", "c:2", "d:2", "b:3" }, Recorder.Log);
        });
    }

    [Fact]
    public void StateIsLeftBeforeTheNextIsEntered()
    {
        Sandbox.Run(static () =>
        {
            StateContainer container = new StateContainer();
            container.RegisterState(new LoggedState { Name = "first" });
            container.RegisterState(new LoggedState { Name = "second" });
            container.ActiveState("first");
            container.ActiveState("second");
            // The first switch exits nothing; the second logs the old state's exit before the new
            // state's enter.
            Assert.Equal(new[] { "enter first", "exit first", "enter second" }, LoggedState.Log);
            Assert.Equal("second", container.GetState<LoggedState>("second").GetName());
        });
    }

    [Fact]
    public void ViewIsCreatedOnceAndReopenedAndClosingAClosedViewDoesNothing()
    {
        Sandbox.Run(static () =>
        {
            Play.Launch();
            ViewModuleManager views = Singleton<ViewModuleManager>.GetSingleton();
            // SHARE was never opened, so closing it must have no effect; Quit later asserts that
            // no engine exceptions were raised.
            views.CloseView(ViewNames.SHARE);
            Play.Do("tap AudioBotton");
            GameObject first = GameObject.Find("SettingTitleLabel");
            Play.Do("tap SettingCloseButton");
            Assert.False(Play.Shown("SettingTitleLabel"));
            views.CloseView(ViewNames.SETTING);
            Play.Do("tap AudioBotton");
            // Reopening after both the close button and a second close gives back the same label
            // object, and only one such object exists, so the view was not rebuilt.
            Assert.Same(first, GameObject.Find("SettingTitleLabel"));
            Assert.Single(Engine.AllObjects, go => go.name == "SettingTitleLabel");
            Play.Quit();
        });
    }

    [Fact]
    public void TableRowsAreReadInColumnOrderAndAMissingIdGivesNull()
    {
        Sandbox.Run(static () =>
        {
            LocalModelManager models = Singleton<LocalModelManager>.GetSingleton();
            Tracklink_wave wave = models.GetTracklink_waveModelInstance().GetElementById(4);
            // Row 4 is read field by field. An id with no row gives null rather than throwing, and
            // all rows come back with ids 1 to 8 in order.
            Assert.Equal((4, 2, 2, 7f, "5,6", 2, 0), (wave.ID, wave.Level, wave.color, wave.speed, wave.obstacleRandomGroup, wave.obstacleGroupNum, wave.obstacleType));
            Assert.Null(models.GetTracklink_waveModelInstance().GetElementById(99));
            Assert.Equal(Enumerable.Range(1, 8), models.GetTracklink_waveModelInstance().GetAllElements().Select(row => row.ID));
        });
    }

    [Fact]
    public void GroupListOfOneEntryGivesThatEntryAgain()
    {
        Sandbox.Run(static () =>
        {
            GameDataModule data = new GameDataModule();
            Tracklink_wave wave = new Tracklink_wave { obstacleRandomGroup = "3" };
            // Two calls in a row: with only "3" in the list, the second pick must still be 3.
            Assert.Equal(3, data.getRandomGroupId(wave));
            Assert.Equal(3, data.getRandomGroupId(wave));
        });
    }
}
