/*
 * Drives the app end to end for the tests. Each driver points the app's settings and keychain at
 * fresh temp files, starts the report server on two system-picked loopback ports, and can relaunch
 * the app any number of times against that same state. Tests reach views by walking the visible
 * view tree from the top controller, matching labels, titles and cell types. They act by calling
 * handlers, recognizers and control events directly. The file paths and the shown-alert list are
 * static, so test parallelization is turned off for the assembly, and Dispose stops the server and
 * deletes both files.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Foundation;
using Plugin.Settings;
using ReportServer;
using Security;
using UIKit;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalteTec.Tests
{
    // Plays iOS and the user: runs the reports server stand-in on free loopback ports with the tests' data,
    // launches the app through its start class with a settings file of its own, and touches its views.
    public sealed class AppDriver : IDisposable
    {
        /// <summary>
        /// Each driver gets a fresh GUID file name, so no two drivers share saved settings or
        /// keychain entries; both files are deleted in Dispose.
        /// </summary>
        private readonly string settingsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        private readonly string keychainFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        private Server server;

        public AppDriver()
        {
            // Set before Launch so the app reads and writes these files; the paths are static,
            // which is why tests must not run in parallel.
            CrossSettings.FilePath = settingsFile;
            SecKeyChain.FilePath = keychainFile;
            // ApiPort goes into the "Порт API" field and DashboardPort into the "Порт" field;
            // dashboard URLs are built from DashboardPort.
            ApiPort = FreePort();
            DashboardPort = FreePort();
            StartServer();
        }

        public int ApiPort { get; }

        public int DashboardPort { get; }

        public UINavigationController Navigation
        {
            get { return (UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController; }
        }

        public UIViewController Top
        {
            get { return Navigation.TopViewController; }
        }

        public void StartServer()
        {
            // Reads its reports from TestReports.json beside the test binaries; calling this again
            // after StopServer serves the same data on the same ports.
            server = new Server(ApiPort, DashboardPort, Path.Combine(System.AppContext.BaseDirectory, "TestReports.json"));
            server.Start();
        }

        public void StopServer()
        {
            server.Stop();
            // Cleared so Dispose skips a server that is already stopped.
            server = null;
        }

        public void Launch()
        {
            lock (UIAlertView.Shown)
                UIAlertView.Shown.Clear();
            // Runs the app's entry point afresh; a second call in one test relaunches it over the
            // same settings and keychain files.
            typeof(Application).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        }

        public void LogIn(string password)
        {
            // The protocol is switched to HTTP before the fields are filled in, since the app
            // starts on https.
            ChooseProtocol("HTTP");
            Field("Сервер").Text = "127.0.0.1";
            Field("Порт").Text = DashboardPort.ToString();
            Field("Порт API").Text = ApiPort.ToString();
            Field("Логин").Text = "anna";
            Field("Пароль").Text = password;
            Tap(Button("Войти"));
        }

        public void LogInToMainScreen()
        {
            Launch();
            LogIn("secret");
            // Waits for the two top menu rows the test data defines, so the call returns only once
            // the main screen has loaded.
            WaitForRows<UI.MainMenuTVCell>("Sales", "Staff");
        }

        public UILabel ProtocolBox()
        {
            // The last label in the protocol view is the one the tests read as the current
            // protocol, such as "https" or "http".
            return Find<UILabel>(ProtocolView()).Last();
        }

        public void ChooseProtocol(string title)
        {
            // Top is read before the recognizer fires, because the alert it presents is then
            // reached through this controller.
            var login = Top;
            ProtocolView().GestureRecognizers[0].Recognize();
            // Picks the first action whose title starts with the given text.
            var action = ((UIAlertController)login.PresentedViewController).Actions.First(a => a.Title.StartsWith(title));
            login.DismissViewController(true, null);
            // The handler is run by hand after dismissal, as a tap on the action would run it.
            action.Handler(action);
        }

        private UIView ProtocolView()
        {
            // The protocol row is the first visible view that has a gesture recognizer and a
            // direct label child reading "Протокол".
            return Find<UIView>(Top.View).First(v => v.GestureRecognizers.Length > 0 && v.Subviews.OfType<UILabel>().Any(l => l.Text == "Протокол"));
        }

        public UITextField Field(string label)
        {
            var views = Find<UIView>(Top.View);
            // Returns the first text field after the label with exactly this text, in tree order;
            // Field("Порт") matches only the "Порт" label, not "Порт API". If no label matches,
            // FindIndex gives -1, Skip skips nothing, and the first text field on screen comes
            // back.
            return views.Skip(Array.FindIndex(views, v => (v as UILabel)?.Text == label)).OfType<UITextField>().First();
        }

        public UIButton Button(string title)
        {
            // Returns null when no visible button has this title, which the tests use to check
            // that a retry button is gone.
            return Find<UIButton>(Top.View).FirstOrDefault(b => b.CurrentTitle == title);
        }

        public string[] Rows<TCell>() where TCell : UITableViewCell
        {
            return Find<TCell>(Top.View).Select(c => c.TextLabel.Text).ToArray();
        }

        public void WaitForRows<TCell>(params string[] rows) where TCell : UITableViewCell
        {
            // Polls until the visible rows equal the given texts, in the same order and number.
            WaitUntil(() => Rows<TCell>().SequenceEqual(rows));
        }

        public void TapRow<TCell>(string text) where TCell : UITableViewCell
        {
            var cell = Find<TCell>(Top.View).First(c => c.TextLabel.Text == text);
            var table = (UITableView)cell.Superview;
            // The row index is the cell's place among the table's visible cells, always in section
            // 0; RowSelected is called on the source directly, as a tap would trigger it.
            table.Source.RowSelected(table, NSIndexPath.FromRowSection(Array.IndexOf(table.VisibleCells, cell), 0));
        }

        public static UIViewController Controller(UIView view)
        {
            UIResponder responder = view;
            // Walks up the responder chain from the view to the first controller, which is the one
            // that owns it.
            while (!(responder is UIViewController))
                responder = responder.NextResponder;
            return (UIViewController)responder;
        }

        public static void Tap(UIControl control)
        {
            // Fires the TouchUpInside handlers, as a finger lifted inside the control would.
            control.SendActionForControlEvents(UIControlEvent.TouchUpInside);
        }

        // The visible views of the tree, in order.
        public static T[] Find<T>(UIView view) where T : UIView
        {
            // A hidden view drops its whole subtree; otherwise each view comes before its
            // descendants, depth first.
            return view.Hidden ? new T[0] : new[] { view }.OfType<T>().Concat(view.Subviews.SelectMany(Find<T>)).ToArray();
        }

        public static void WaitUntil(Func<bool> condition)
        {
            // Checks the condition before each 20 ms sleep and fails once 10000 ms of sleeping has
            // passed, so there are at most 501 checks; the time the condition itself takes is not
            // counted.
            for (var waited = 0; !condition(); waited += 20)
            {
                Assert.True(waited < 10000, "Timed out waiting for the app");
                Thread.Sleep(20);
            }
        }

        private static int FreePort()
        {
            // Port 0 lets the system choose a free port, which is read back and then released for
            // the server.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // The server is null if StopServer already ran; File.Delete does not throw when a file
            // was never written.
            server?.Stop();
            File.Delete(settingsFile);
            File.Delete(keychainFile);
        }
    }
}
