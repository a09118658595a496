/*
 * Tests report tabs on the main screen. A helper opens a report by tapping its folder and then its
 * row; others read tab titles, find one tab, and read the shown dashboard's URL from the single
 * visible web view. The tests check that a report opens as a tab serving its page, that selecting
 * a tab switches the dashboard, and how closing tabs changes which one is shown.
 */
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using GalteTec.UI;
using Foundation;
using UIKit;
using Xunit;

namespace GalteTec.Tests
{
    public class TabTests
    {
        private static void OpenReport(AppDriver app, string folder, string report)
        {
            // Waits for the folder row, or for the report row when folder is null; opening a
            // report leaves the list where it is, so a later call starts from there.
            AppDriver.WaitUntil(() => app.Rows<NavigationItemTVCell>().Contains(folder ?? report));
            if (folder != null)
            {
                app.TapRow<NavigationItemTVCell>(folder);
                AppDriver.WaitUntil(() => app.Rows<NavigationItemTVCell>().Contains(report));
            }
            app.TapRow<NavigationItemTVCell>(report);
        }

        private static string[] Tabs(AppDriver app)
        {
            // A tab's title is the first visible label in its cell.
            return AppDriver.Find<TabCVCell>(app.Top.View).Select(c => AppDriver.Find<UILabel>(c)[0].Text).ToArray();
        }

        private static string Dashboard(AppDriver app)
        {
            // Returns null when no web view is shown; SingleOrDefault throws if more than one is
            // visible.
            return AppDriver.Find<UIWebView>(app.Top.View).SingleOrDefault()?.Request.Url.AbsoluteString;
        }

        private static TabCVCell Tab(AppDriver app, string title)
        {
            return AppDriver.Find<TabCVCell>(app.Top.View).Single(c => AppDriver.Find<UILabel>(c)[0].Text == title);
        }

        [Fact]
        public async Task ReportOpensAsATabWithItsDashboard()
        {
            using (var app = new AppDriver())
            {
                app.LogInToMainScreen();
                app.TapRow<MainMenuTVCell>("Sales");

                OpenReport(app, null, "Overview");

                Assert.Equal(new[] { "Overview" }, Tabs(app));
                // The page is also fetched straight from the server, to see that it serves the
                // report.
                var url = "http://127.0.0.1:" + app.DashboardPort + "/dashboard/r-overview";
                Assert.Equal(url, Dashboard(app));
                using (var client = new HttpClient())
                    Assert.Contains("<h1>Overview</h1>", await client.GetStringAsync(url));
            }
        }

        [Fact]
        public void TappingATabOpensItAndClosingTabsMovesTheOpenTab()
        {
            using (var app = new AppDriver())
            {
                app.LogInToMainScreen();
                app.TapRow<MainMenuTVCell>("Sales");
                OpenReport(app, null, "Overview");
                // Tabs pile up in opening order: Overview from Sales, then Targets inside 2026,
                // then By region inside Q1.
                OpenReport(app, "2026", "Targets");
                OpenReport(app, "Q1", "By region");
                Assert.Equal(new[] { "Overview", "Targets", "By region" }, Tabs(app));
                // The last report opened is the one shown.
                Assert.EndsWith("/r-region", Dashboard(app));

                var tab = Tab(app, "Targets");
                var collection = (UICollectionView)tab.Superview;
                // Item 1 of section 0 is Targets, the second tab; the selection is sent to the
                // source directly.
                collection.Source.ItemSelected(collection, NSIndexPath.FromRowSection(1, 0));
                Assert.EndsWith("/r-targets", Dashboard(app));

                // The first button in a tab closes it; closing the shown Targets tab moves the
                // dashboard to By region.
                AppDriver.Tap(AppDriver.Find<UIButton>(Tab(app, "Targets"))[0]);
                Assert.Equal(new[] { "Overview", "By region" }, Tabs(app));
                Assert.EndsWith("/r-region", Dashboard(app));

                // Closing a tab that is not shown leaves the dashboard as it was.
                AppDriver.Tap(AppDriver.Find<UIButton>(Tab(app, "Overview"))[0]);
                Assert.Equal(new[] { "By region" }, Tabs(app));
                Assert.EndsWith("/r-region", Dashboard(app));

                AppDriver.Tap(AppDriver.Find<UIButton>(Tab(app, "By region"))[0]);
                // With no tabs left, no web view remains.
                Assert.Empty(Tabs(app));
                Assert.Null(Dashboard(app));
            }
        }
    }
}
