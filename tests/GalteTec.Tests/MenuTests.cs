/*
 * Tests the main menu and folder navigation against the test report data: the top rows, a retry
 * after the server goes away, moving down through folders and back up, and resetting the folder
 * stack. Stopping and restarting the server inside a test is how load failures are produced.
 */
using System.Linq;
using System.Threading.Tasks;
using GalteTec.UI;
using GalteTec.ViewModels;
using UIKit;
using Xunit;

namespace GalteTec.Tests
{
    public class MenuTests
    {
        [Fact]
        public void MainScreenListsTheMainMenu()
        {
            using (var app = new AppDriver())
            {
                app.LogInToMainScreen();

                Assert.Equal(new[] { "Sales", "Staff" }, app.Rows<MainMenuTVCell>());
                // The user's name appears in two labels on the main screen.
                Assert.Equal(2, AppDriver.Find<UILabel>(app.Top.View).Count(l => l.Text == "anna"));
            }
        }

        [Fact]
        public async Task FailedMainMenuLoadShowsRetryThatLoadsIt()
        {
            using (var app = new AppDriver())
            {
                app.LogInToMainScreen();
                // The controller owning the first menu cell holds the menu view model, so the load
                // can be rerun and awaited directly.
                var mainMenu = (BaseVC<MainMenuVM>)AppDriver.Controller(AppDriver.Find<MainMenuTVCell>(app.Top.View)[0]);
                app.StopServer();

                // Awaiting the load means the failure has finished before the asserts, with no
                // polling.
                await mainMenu.ViewModel.LoadApplicationMenu();

                Assert.Empty(app.Rows<MainMenuTVCell>());
                // The retry button is taken before the restart; tapping it reloads the menu from
                // the restarted server.
                var retry = app.Button("Couldn't Load Application Menu.  Try Again?");
                app.StartServer();
                AppDriver.Tap(retry);
                app.WaitForRows<MainMenuTVCell>("Sales", "Staff");
                // Button returns null once the retry control is gone or hidden.
                Assert.Null(app.Button("Couldn't Load Application Menu.  Try Again?"));
            }
        }

        [Fact]
        public void FoldersOpenOneLevelDeeperAndBackGoesUp()
        {
            using (var app = new AppDriver())
            {
                app.LogInToMainScreen();

                // Each tap opens one level: Sales shows 2026 and Overview, 2026 shows Q1 and
                // Targets, and Q1 shows By region.
                app.TapRow<MainMenuTVCell>("Sales");
                app.WaitForRows<NavigationItemTVCell>("2026", "Overview");

                app.TapRow<NavigationItemTVCell>("2026");
                app.WaitForRows<NavigationItemTVCell>("Q1", "Targets");

                app.TapRow<NavigationItemTVCell>("Q1");
                app.WaitForRows<NavigationItemTVCell>("By region");

                // The back item of the controller showing the deepest level pops one level, and
                // the rows are checked without waiting.
                AppDriver.Controller(AppDriver.Find<NavigationItemTVCell>(app.Top.View)[0]).NavigationItem.LeftBarButtonItem.Tap();
                Assert.Equal(new[] { "Q1", "Targets" }, app.Rows<NavigationItemTVCell>());

                var navigation = (MenuNavigationController)AppDriver.Controller(AppDriver.Find<NavigationItemTVCell>(app.Top.View)[0]).NavigationController;
                // Reinitializing with an empty item list leaves a single controller on the stack.
                navigation.InitializateOrUpdate((MainVC)app.Top, navigation.View.Superview, new NavigationItemCellVM[0], "m-staff", 320);
                Assert.Single(navigation.ViewControllers);
            }
        }

        [Fact]
        public void FailedFolderLoadShowsRetryThatLoadsIt()
        {
            using (var app = new AppDriver())
            {
                app.LogInToMainScreen();
                // The server is stopped before Staff is tapped, so the folder load fails and the
                // retry button appears.
                app.StopServer();

                app.TapRow<MainMenuTVCell>("Staff");

                AppDriver.WaitUntil(() => app.Button("Couldn't Load Selection List.  Try Again?") != null);
                Assert.Empty(app.Rows<NavigationItemTVCell>());
                app.StartServer();
                AppDriver.Tap(app.Button("Couldn't Load Selection List.  Try Again?"));
                app.WaitForRows<NavigationItemTVCell>("Headcount");
            }
        }
    }
}
