/*
 * Shared set-up: each test starts from an empty player with nothing saved and reads what the
 * scripts log. ConfigServer serves the config server's JSON on this machine, on a free port.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Launcher.Tests
{
    public abstract class PlayerTest : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can put the real console back after the test redirects it.
        /// </summary>
        private readonly TextWriter _console = Console.Out;
        private readonly StringWriter _log = new StringWriter();

        /// <summary>
        /// xUnit builds a new instance for each test, so every test begins with a reset player, no
        /// saved prefs and an empty log.
        /// </summary>
        protected PlayerTest()
        {
            Player.Reset();
            PlayerPrefs.DeleteAll();
            Console.SetOut(_log);
        }

        protected string Log => _log.ToString();

        /// <summary>
        /// Adds a component on a new object, fills its serialized fields, then activates it.
        /// </summary>
        protected static T Add<T>(string name, params object[] fields) where T : UnityEngine.Component
        {
            var gameObject = new GameObject(name);
            // The object stays inactive while the component is added, so it is not woken before
            // Fill sets its fields; SetActive(true) then wakes it with the fields already in
            // place.
            gameObject.SetActive(false);
            var component = gameObject.AddComponent<T>();
            Player.Fill(component, fields);
            gameObject.SetActive(true);
            return component;
        }

        protected static void RunUntil(Func<bool> done, float deltaTime = 1 / 60f)
        {
            // Stops after at most 2000 frames even if done never becomes true, and returns without
            // failing; the 2 ms sleep gives the server's background work time to progress between
            // frames.
            for (int frame = 0; frame < 2000 && !done(); frame++)
            {
                Player.RunFrame(deltaTime);
                Thread.Sleep(2);
            }
        }

        public void Dispose()
        {
            Console.SetOut(_console);
            Player.Reset();
        }
    }

    public sealed class ConfigServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Read once per server from config.json beside the test binaries; the constructor throws
        /// if that file is missing.
        /// </summary>
        private readonly byte[] _body = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "config.json"));
        private int _hits;

        public ConfigServer()
        {
            int port = FreePort();
            Url = $"http://127.0.0.1:{port}/config.json";
            // HttpListener prefixes must end with a slash; this one accepts any path on the port.
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            _listener.Start();
            // Serve runs on the thread pool and is not awaited; it keeps answering until Dispose
            // closes the listener.
            Task.Run(Serve);
        }

        public string Url { get; }

        public int Hits => _hits;

        public static int FreePort()
        {
            // Binding to port 0 makes the OS choose an unused port, which is read back and
            // released for the HttpListener to take.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    // Once Dispose closes the listener, this call throws and the loop ends.
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                // Interlocked because requests are counted on the serving thread while Hits is
                // read from the test thread.
                Interlocked.Increment(ref _hits);
                // Every request gets the same bytes whatever its method or path, so the GET and
                // the POST both receive the config text.
                await context.Response.OutputStream.WriteAsync(_body);
                context.Response.Close();
            }
        }

        public void Dispose() => _listener.Close();
    }
}
