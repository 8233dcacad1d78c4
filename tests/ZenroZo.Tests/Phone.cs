using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Prism;
using Prism.Navigation;
using Xamarin.Forms;
using Xunit;
using ZenroZo;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenroZo.Tests
{
    /// <summary>The Wheel-Size API stand-in on a loopback port, for the whole run.</summary>
    public sealed class ApiServer : IDisposable
    {
        private readonly Process process;

        public ApiServer()
        {
            // Port 0 makes the OS pick a free port. The listener is stopped again so the server
            // process can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            process = Process.Start(new ProcessStartInfo("dotnet", $"WheelSizeApi.dll --urls http://127.0.0.1:{port}")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardOutput = true,
            });
            // Polls every 100 ms. After 200 failed tries the filter no longer matches, so the
            // SocketException escapes and the fixture fails.
            for (var tries = 0; ; tries++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port)) break;
                }
                catch (SocketException) when (tries < 200)
                {
                    Thread.Sleep(100);
                }
            }
            // Set only once the server answers. Tests read and swap this variable to make API
            // requests fail.
            Environment.SetEnvironmentVariable("WHEEL_SIZE_API_URL", $"http://127.0.0.1:{port}/v1/");
        }

        /// <summary>
        /// Kill(true) also ends child processes of the server.
        /// </summary>
        public void Dispose() => process.Kill(true);
    }

    /// <summary>
    /// All "phone" tests share one ApiServer. Parallel runs are off because Run swaps process-wide
    /// Console output and environment variables.
    /// </summary>
    [CollectionDefinition("phone")]
    public sealed class PhoneCollection : ICollectionFixture<ApiServer> { }

    /// <summary>A device with its own personal folder, on which the app runs as the example starts it.</summary>
    public sealed class Phone
    {
        /// <summary>
        /// Feeds the console host one step per ReadLine.
        /// </summary>
        private sealed class Script : TextReader
        {
            private readonly Queue<object> steps;
            public Script(object[] steps) { this.steps = new Queue<object>(steps); }

            public override string ReadLine()
            {
                // Null ends the input, as TextReader does at end of stream.
                if (steps.Count == 0)
                    return null;
                var step = steps.Dequeue();
                if (step is Action action)
                {
                    action();
                    // Returning an empty line keeps one line per step after the action has run.
                    return "";
                }
                // Any other step must be a string; anything else throws InvalidCastException.
                return (string)step;
            }
        }

        /// <summary>
        /// Each Phone gets a new empty folder. Several Run calls on the same Phone keep its files,
        /// like a device between launches.
        /// </summary>
        public string Home { get; } = Directory.CreateTempSubdirectory("zenrozo").FullName;

        public string Database => Path.Combine(Home, "Documents", "PCI_WHEELSIZE_API_DATA.db");

        /// <summary>Starts the app and feeds it the input lines; an Action runs on the main thread in its turn. Returns what the console showed.</summary>
        public string Run(params object[] script)
        {
            // Points the personal folder at Home, so the database and secure storage are written
            // there.
            Environment.SetEnvironmentVariable("HOME", Home);
            // Clears App's static database so the next App opens this Phone's database instead of
            // one cached from an earlier run.
            typeof(App).GetField("database", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Forms.Init();
                new App(null);
                ConsoleHost.Run(new Script(script));
            }
            finally
            {
                // Restored even when the run throws, so later tests write to the real console.
                Console.SetOut(console);
            }
            return output.ToString();
        }

        /// <summary>Consents on a fresh device, as job 2 does.</summary>
        public Phone Consented()
        {
            // GET STARTED stays disabled until the EULA has been opened, so the EULA is visited
            // first.
            Run("tap About", "tap EULA AND PRIVACY POLICY", "back", "tap GET STARTED");
            return this;
        }

        /// <summary>Navigates to a registered page name with the app's navigation service.</summary>
        public static Action Navigate(string name) => () =>
            ((INavigationService)typeof(PrismApplicationBase).GetProperty("NavigationService", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(Application.Current)).NavigateAsync(name);

        /// <summary>The screens shown, one string each, in order.</summary>
        public static List<string> Screens(string output)
            => output.Split("== ").Skip(1).Select(s => "== " + s).ToList();
    }
}
