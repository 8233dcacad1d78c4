// Stand-in for Xamarin.Forms (not served here): the phone's screen and finger, as a console.
// It shows the current page as text once the work an input started is done, and takes
// "tap <text>", "type <placeholder> = <value>", "back" and "quit"; an alert takes the next line as the button pressed.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    public static class Forms
    {
        /// <summary>Makes this thread the app's main thread and gives the app its personal folder, as the phone does.</summary>
        public static void Init()
        {
            Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments, Environment.SpecialFolderOption.Create);
            SynchronizationContext.SetSynchronizationContext(ConsoleHost.MainLoop);
        }
    }

    public static class ConsoleHost
    {
        private sealed class Loop : SynchronizationContext
        {
            public readonly BlockingCollection<(SendOrPostCallback, object)> Queue = new BlockingCollection<(SendOrPostCallback, object)>();
            public int Operations;
            /// <summary>
            /// The base SynchronizationContext posts work to the thread pool. Here posted work
            /// waits in Queue until Settle runs it on the thread that called Run, so awaits resume
            /// on that thread.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) => Queue.Add((d, state));
            public override void Send(SendOrPostCallback d, object state) => d(state);
            /// <summary>
            /// The base class's OperationStarted and OperationCompleted do nothing. Here they keep
            /// a count, and async void methods call them, so Settle keeps waiting while such a
            /// method is still running.
            /// </summary>
            public override void OperationStarted() => Interlocked.Increment(ref Operations);
            public override void OperationCompleted() => Interlocked.Decrement(ref Operations);
            /// <summary>
            /// The base class returns a new context here. Returning this one keeps a single queue
            /// and operation count for every copy.
            /// </summary>
            public override SynchronizationContext CreateCopy() => this;
        }

        private sealed class PendingAlert
        {
            public string Title, Message, Accept, Cancel;
            public TaskCompletionSource<bool> Answer = new TaskCompletionSource<bool>();
        }

        private sealed class Closer : IDisposable
        {
            private int closed;
            public void Dispose()
            {
                if (Interlocked.Exchange(ref closed, 1) == 0)
                    Interlocked.Decrement(ref openDialogs);
            }
        }

        private static readonly Loop loop = new Loop();
        private static readonly ConcurrentQueue<PendingAlert> alerts = new ConcurrentQueue<PendingAlert>();
        private static int openDialogs;

        internal static SynchronizationContext MainLoop => loop;

        /// <summary>What "back" does; Prism hands in its own so that the pages' lifecycle runs.</summary>
        public static Func<Task> Back { get; set; }

        internal static Task<bool> Alert(string title, string message, string accept, string cancel)
        {
            var alert = new PendingAlert { Title = title, Message = message, Accept = accept, Cancel = cancel };
            alerts.Enqueue(alert);
            return alert.Answer.Task;
        }

        /// <summary>Shows "[loading] message" until the returned object is disposed.</summary>
        public static IDisposable Loading(string message)
        {
            Interlocked.Increment(ref openDialogs);
            Console.WriteLine("[loading] " + message);
            return new Closer();
        }

        /// <summary>Runs the work queued on the main thread until nothing is left running, or an alert waits.</summary>
        private static void Settle()
        {
            var quietSince = DateTime.UtcNow;
            while (true)
            {
                if (loop.Queue.TryTake(out var work, 20))
                {
                    try { work.Item1(work.Item2); }
                    catch (Exception e) { Console.WriteLine($"[error] {e.GetType().Name}: {e.Message}"); }
                    quietSince = DateTime.UtcNow;
                    continue;
                }
                if (!alerts.IsEmpty)
                    return;
                if (loop.Operations > 0 || openDialogs > 0)
                    quietSince = DateTime.UtcNow;
                else if ((DateTime.UtcNow - quietSince).TotalMilliseconds > 250)
                    return;
            }
        }

        private static string ReadLine(TextReader input)
        {
            Console.Write("> ");
            var line = input.ReadLine();
            if (line != null && Console.IsInputRedirected)
                Console.WriteLine(line);
            return line?.Trim();
        }

        public static void Run(TextReader input = null)
        {
            input ??= Console.In;
            SynchronizationContext.SetSynchronizationContext(loop);
            while (true)
            {
                Settle();
                if (alerts.TryDequeue(out var alert))
                {
                    var buttons = new[] { alert.Accept, alert.Cancel }.Where(b => b != null);
                    Console.WriteLine($"[alert] {alert.Title}: {alert.Message} [{string.Join("] [", buttons)}]");
                    var answer = ReadLine(input);
                    if (answer == null) return;
                    alert.Answer.TrySetResult(alert.Accept != null && string.Equals(answer, alert.Accept, StringComparison.OrdinalIgnoreCase));
                    continue;
                }
                var page = CurrentPage;
                Console.WriteLine(Render(page));
                var line = ReadLine(input);
                if (line == null || line == "quit")
                    return;
                if (line == "back")
                    loop.Post(async _ => await (Back?.Invoke() ?? Task.CompletedTask), null);
                else if (line.StartsWith("tap "))
                    loop.Post(_ => { if (!Tap(page, line.Substring(4).Trim())) Console.WriteLine("(nothing to tap)"); }, null);
                else if (line.StartsWith("type ") && line.Contains('='))
                {
                    var parts = line.Substring(5).Split('=', 2);
                    loop.Post(_ => Type(page, parts[0].Trim(), parts[1].Trim()), null);
                }
                else if (line.Length > 0)
                    Console.WriteLine("(inputs: tap <text>, type <placeholder> = <value>, back, quit)");
            }
        }

        public static Page CurrentPage
        {
            get
            {
                var page = Application.Current?.MainPage;
                return page is NavigationPage navigation ? navigation.CurrentPage : page;
            }
        }

        /// <summary>One shown element: its line of text, where it stands, and the list row it belongs to.</summary>
        public sealed class Shown
        {
            public string Text;
            public string Line;
            public List<BindableObject> Path;
            public ListView List;
            public object Item;
        }

        /// <summary>The page as the console shows it: its title, then a line for each visible element.</summary>
        public static string Render(Page page)
        {
            var lines = new List<string> { $"== {page?.GetType().Name}{(string.IsNullOrEmpty(page?.Title) ? "" : ": " + page.Title)} ==" };
            if (page != null)
                lines.AddRange(Visible(page).Where(s => s.Line != null).Select(s => s.Line));
            return string.Join(Environment.NewLine, lines);
        }

        public static List<Shown> Visible(Page page)
        {
            var shown = new List<Shown>();
            Walk(page, new List<BindableObject>(), true, null, null, shown);
            return shown;
        }

        private static void Walk(BindableObject node, List<BindableObject> path, bool enabled, ListView list, object item, List<Shown> shown)
        {
            if (node is VisualElement visual && !visual.IsVisible)
                return;
            enabled &= !(node is VisualElement v) || v.IsEnabled;
            path = path.Append(node).ToList();
            string text = null, line = null;
            switch (node)
            {
                case Label label:
                    text = line = label.FormattedText?.ToString() ?? label.Text;
                    break;
                case ImageButton imageButton:
                    text = imageButton.Source;
                    line = $"[image: {text}]";
                    break;
                case Button button:
                    text = button.Text;
                    line = $"[{text}]";
                    break;
                case Image image:
                    text = image.Source;
                    line = $"(image: {text})";
                    break;
                case Entry entry:
                    text = entry.Placeholder;
                    line = $"{{{entry.Placeholder}: {entry.Text}}}";
                    break;
                case WebView web:
                    text = (web.GetNamed("Uri") ?? web.Source)?.ToString();
                    line = $"(web: {text})";
                    break;
            }
            if (!string.IsNullOrEmpty(text))
                shown.Add(new Shown { Text = text, Line = line + (enabled ? "" : " (disabled)"), Path = path, List = list, Item = item });
            if (node is ListView listView)
                foreach (var row in listView.Rows())
                {
                    var rowShown = new List<Shown>();
                    Walk(row.View, path, enabled, listView, row.Item, rowShown);
                    var rowText = string.Join(" ", rowShown.Select(s => s.Text));
                    shown.Add(new Shown { Text = rowText, Line = "* " + rowText, Path = path, List = listView, Item = row.Item });
                    rowShown.ForEach(s => s.Line = null);
                    shown.AddRange(rowShown);
                }
            if (node is Label || node is ListView)
                return;
            foreach (var child in node.LogicalChildren.ToList())
                Walk(child, path, enabled, list, item, shown);
        }

        /// <summary>Taps the visible element that shows the text: its own command, the nearest tappable parent, or its list row.</summary>
        public static bool Tap(Page page, string text)
        {
            var target = Visible(page).FirstOrDefault(s => s.Text == text);
            if (target == null)
                return false;
            if (target.Path.OfType<VisualElement>().Any(e => !e.IsEnabled))
                return true;
            foreach (var node in Enumerable.Reverse(target.Path))
            {
                if (node == target.List)
                    break;
                if (node is View view && view.OnTapped())
                    return true;
            }
            target.List?.Tap(target.Item);
            return target.List != null;
        }

        private static void Type(Page page, string placeholder, string value)
        {
            var entry = Visible(page).Select(s => s.Path.Last()).OfType<Entry>().FirstOrDefault(e => e.Placeholder == placeholder);
            if (entry == null)
                Console.WriteLine("(no such entry)");
            else
                entry.Text = value;
        }
    }
}
