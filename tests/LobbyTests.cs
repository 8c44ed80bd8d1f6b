/*
 * Jobs 11-12: the lobby base classes through a small lobby screen, and ProcessHandler.
 */
using System;
using System.Collections.Generic;
using Fenranor.CUI.Views;
using Fenranor.Infrastructure.Event;
using Launcher.Scripts.Domain.Lobby.Base;
using Launcher.Scripts.Domain.Lobby.Base.Controller;
using Launcher.Scripts.Domain.Lobby.Handler;
using Launcher.Scripts.Domain.Lobby.Launcher.Controller.Entity;
using Launcher.Scripts.Tools;
using UnityEngine;
using Xunit;

namespace Launcher.Tests
{
    public class LobbyTests : PlayerTest
    {
        /// <summary>
        /// Shared by every stub below so one list records the order of calls across the window,
        /// panel, handler, lobby and controller; it is static, so each test clears it first, and
        /// the assembly turns off parallel tests so no two tests write to it at once.
        /// </summary>
        private static readonly List<string> Calls = new List<string>();

        public class Window : UIWindow
        {
            public override void DoAwake() => Calls.Add("window awake");
            public override void DoStart() => Calls.Add("window start");
        }

        public class Panel : UIPanel
        {
            public override void DoAwake() => Calls.Add("panel awake");
            public override void DoStart() => Calls.Add("panel start");
        }

        public class Handler : IGUIHandler
        {
            public void DoAwake() => Calls.Add("handler awake");
            public void DoStart() => Calls.Add("handler start");
        }

        /// <summary>
        /// Exposes the base controller's protected helpers to the test; Get and Post pass the same
        /// callback as both the success and the failure handler, so done receives a string either
        /// way.
        /// </summary>
        public class PanelController : LobbyViewController<Panel, Window, EventDispatcher>
        {
            public PanelController(Panel view, Window window, EventDispatcher dispatcher) : base(view, window, dispatcher)
            {
            }

            /// <summary>
            /// Registers the only listener the test relies on: it records the event's name, so each
            /// delivered ping appends "ping" to Calls.
            /// </summary>
            protected override void Awake() => AddEventListener("ping", evt => Calls.Add(evt.EventName));
            public void Get(string url, Action<string> done) => HttpGetRequest(url, done, done);
            public void Post(string url, Action<string> done) => HttpPostRequest(url, new WWWForm(), done, done);
            public void Ping() => Dispatch(new EventBase("ping"));
            public void Quiet() => RemoveAllEventListeners();
        }

        public class Lobby : LobbyGUIBase<Window, Handler>
        {
            public Window window;
            public Panel panel;
            private readonly Handler _handler = new Handler();

            protected override void InitHandler() => Calls.Add("init handler");
            /// <summary>
            /// The controller shares the lobby's EventDispatcher and is stored under "panel", the
            /// key the test later passes to GetController.
            /// </summary>
            protected override void InitPanel() => AddController("panel", new PanelController(panel, window, EventDispatcher));
            protected override Window GetWindow() => window;
            protected override Handler GetHandler() => _handler;
            protected override void DoAwake() => Calls.Add("lobby awake");
            protected override void DoStart() => Calls.Add("lobby start");
        }

        [Fact]
        public void LobbyWakesStartsAndRunsItsControllers()
        {
            Calls.Clear();
            var window = Add<Window>("Window");
            var panel = Add<Panel>("Panel");
            // The extra arguments are field-name and value pairs that Add writes into the lobby's
            // window and panel fields before the object is activated.
            var lobby = Add<Lobby>("Lobby", "window", window, "panel", panel);
            // One frame runs every awake and start step; the expected list fixes their order, so
            // any reordering in the base classes fails here.
            Player.RunFrame(1 / 60f);
            Assert.Equal(new[]
            {
                "window awake", "init handler", "panel awake", "handler awake", "lobby awake",
                "window start", "panel start", "handler start", "lobby start",
            }, Calls);

            var controller = lobby.GetController<PanelController>("panel");
            // Hiding and showing are checked through the panel GameObject's activeSelf flag.
            controller.DoHide(false);
            Assert.False(panel.gameObject.activeSelf);
            controller.DoShow(false);
            Assert.True(panel.gameObject.activeSelf);

            controller.Ping();
            controller.Quiet();
            controller.Ping();
            // The first Ping adds "ping", and the Ping after Quiet adds nothing, so the last entry
            // is still that first "ping" and the one before it is "lobby start".
            Assert.Equal("ping", Calls[^1]);
            Assert.Equal("lobby start", Calls[^2]);

            using var server = new ConfigServer();
            string got = null, posted = null;
            controller.Get(server.Url, body => got = body);
            controller.Post(server.Url, body => posted = body);
            // The requests finish over later frames, so frames are pumped until both callbacks
            // have fired.
            RunUntil(() => got != null && posted != null);
            Assert.Contains("defaultAppId", got);
            Assert.Contains("defaultAppId", posted);
        }

        [Fact]
        public void ProcessesAreKeptByAppId()
        {
            var processes = new ProcessHandler();
            var process = new PodProcess();

            // Processes are stored and looked up by the integer key, here 3.
            processes.Add(3, process);
            Assert.True(processes.Contains(3));
            Assert.Same(process, processes.Get(3));
            processes.Remove(3);
            Assert.False(processes.Contains(3));
        }
    }
}
