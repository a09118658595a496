// The example: plays iOS and the user for one session. Launches GalteTec through its start class as iOS does,
// logs in to a running reports server with the address, ports and user given on the command line, opens the
// first main menu item's folder and the first report found in it, printing each screen as it comes.
using System;
using System.Linq;
using System.Threading;
using Foundation;
using GalteTec.UI;
using UIKit;

namespace Tour
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 5)
            {
                Console.Error.WriteLine("Usage: Tour <server> <port> <API port> <login> <password>");
                return 2;
            }

            Console.WriteLine("== Launch: the login screen");
            typeof(GalteTec.Application).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });

            var login = Top();
            Find<UIView>(login.View).First(v => v.GestureRecognizers.Length > 0).GestureRecognizers[0].Recognize();
            var http = ((UIAlertController)login.PresentedViewController).Actions.First(a => a.Title == "HTTP");
            login.DismissViewController(true, null);
            http.Handler(http);
            var fields = Find<UITextField>(login.View);
            for (var i = 0; i < 5; i++)
                fields[i].Text = args[i];
            Find<UIButton>(login.View).First(b => b.CurrentTitle == "Войти").SendActionForControlEvents(UIControlEvent.TouchUpInside);
            Wait(() => UIAlertView.Shown.Count > 0 || Find<MainMenuTVCell>(Top().View).Length > 0);
            if (UIAlertView.Shown.Count > 0)
            {
                Console.WriteLine();
                Console.WriteLine("== Alert: " + UIAlertView.Shown[0].Title);
                Console.WriteLine(UIAlertView.Shown[0].Message);
                return 1;
            }
            Show("Logged in: the main screen with the main menu");

            var item = Find<MainMenuTVCell>(Top().View)[0];
            TapRow(item);
            Wait(() => Rows().Length > 0);
            Show("The " + item.TextLabel.Text + " folder");

            // A user can't tell a folder row from a report row before tapping it: tap the first row until a tab opens.
            while (true)
            {
                var rows = Rows();
                var tabs = Find<TabCVCell>(Top().View).Length;
                TapRow(Find<NavigationItemTVCell>(Top().View)[0]);
                Wait(() => Find<TabCVCell>(Top().View).Length > tabs || (Rows().Length > 0 && !Rows().SequenceEqual(rows)));
                if (Find<TabCVCell>(Top().View).Length > tabs)
                {
                    Show("The " + rows[0] + " report, opened as a tab");
                    return 0;
                }
                if (Rows().Length == 0 || Rows().SequenceEqual(rows))
                {
                    Show(rows[0] + " opened nothing");
                    return 1;
                }
                Show("The " + rows[0] + " folder");
            }
        }

        private static UIViewController Top()
        {
            return ((UINavigationController)UIApplication.SharedApplication.KeyWindow.RootViewController).TopViewController;
        }

        private static T[] Find<T>(UIView view) where T : UIView
        {
            return view.Hidden ? new T[0] : new[] { view }.OfType<T>().Concat(view.Subviews.SelectMany(Find<T>)).ToArray();
        }

        private static string[] Rows()
        {
            return Find<NavigationItemTVCell>(Top().View).Select(c => c.TextLabel.Text).ToArray();
        }

        private static void TapRow(UITableViewCell cell)
        {
            var table = (UITableView)cell.Superview;
            table.Source.RowSelected(table, NSIndexPath.FromRowSection(Array.IndexOf(table.VisibleCells, cell), 0));
        }

        private static void Wait(Func<bool> ready)
        {
            for (var waited = 0; !ready() && waited < 10000; waited += 50)
                Thread.Sleep(50);
        }

        private static void Show(string title)
        {
            Console.WriteLine();
            Console.WriteLine("== " + title);
            Console.Write(UIApplication.SharedApplication.KeyWindow.Dump());
        }
    }
}
