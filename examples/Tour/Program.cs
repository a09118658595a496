// The example: starts the reports server stand-in, launches GalteTec through its start class as iOS does,
// and walks one session as the user does (log in, open a main menu folder, open a report), printing each screen.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Foundation;
using GalteTec.UI;
using UIKit;

namespace Tour
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int apiPort = FreePort(), dashboardPort = FreePort();
            var server = new ReportServer.Server(apiPort, dashboardPort, Path.Combine(AppContext.BaseDirectory, "reports.json"));
            server.Start();

            Console.WriteLine("== Launch: the login screen");
            typeof(GalteTec.Application).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });

            var login = Top();
            Find<UIView>(login.View).First(v => v.GestureRecognizers.Length > 0).GestureRecognizers[0].Recognize();
            var http = ((UIAlertController)login.PresentedViewController).Actions.First(a => a.Title == "HTTP");
            login.DismissViewController(true, null);
            http.Handler(http);
            var fields = Find<UITextField>(login.View);
            fields[0].Text = "127.0.0.1";
            fields[1].Text = dashboardPort.ToString();
            fields[2].Text = apiPort.ToString();
            fields[3].Text = "demo";
            fields[4].Text = "demo123";
            Find<UIButton>(login.View).First(b => b.CurrentTitle == "Войти").SendActionForControlEvents(UIControlEvent.TouchUpInside);
            Show("Logged in: the main screen with the main menu", () => Find<MainMenuTVCell>(Top().View).Length > 0);

            TapRow(Find<MainMenuTVCell>(Top().View).First(c => c.TextLabel.Text == "Sales"));
            Show("The Sales folder", () => Find<NavigationItemTVCell>(Top().View).Length > 0);

            TapRow(Find<NavigationItemTVCell>(Top().View).First(c => c.TextLabel.Text == "Sales Overview"));
            Show("The Sales Overview report, opened as a tab", () => true);

            server.Stop();
        }

        private static UIViewController Top()
        {
            return ((UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController).TopViewController;
        }

        private static T[] Find<T>(UIView view) where T : UIView
        {
            return view.Hidden ? new T[0] : new[] { view }.OfType<T>().Concat(view.Subviews.SelectMany(Find<T>)).ToArray();
        }

        private static void TapRow(UITableViewCell cell)
        {
            var table = (UITableView)cell.Superview;
            table.Source.RowSelected(table, NSIndexPath.FromRowSection(Array.IndexOf(table.VisibleCells, cell), 0));
        }

        private static void Show(string title, Func<bool> ready)
        {
            for (var waited = 0; !ready() && waited < 10000; waited += 50)
                Thread.Sleep(50);
            Console.WriteLine();
            Console.WriteLine("== " + title);
            Console.Write(UIApplication.SharedApplication.KeyWindow.Dump());
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
