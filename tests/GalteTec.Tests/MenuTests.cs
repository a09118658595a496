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
            }
        }

        [Fact]
        public async Task FailedMainMenuLoadShowsRetryThatLoadsIt()
        {
            using (var app = new AppDriver())
            {
                app.LogInToMainScreen();
                var mainMenu = (BaseVC<MainMenuVM>)AppDriver.Controller(AppDriver.Find<MainMenuTVCell>(app.Top.View)[0]);
                app.StopServer();

                await mainMenu.ViewModel.LoadApplicationMenu();

                Assert.Empty(app.Rows<MainMenuTVCell>());
                var retry = app.Button("Couldn't Load Application Menu.  Try Again?");
                app.StartServer();
                AppDriver.Tap(retry);
                AppDriver.WaitUntil(() => app.Rows<MainMenuTVCell>().Length == 2);
                Assert.Null(app.Button("Couldn't Load Application Menu.  Try Again?"));
            }
        }

        [Fact]
        public void FoldersOpenOneLevelDeeperAndBackGoesUp()
        {
            using (var app = new AppDriver())
            {
                app.LogInToMainScreen();

                app.TapRow<MainMenuTVCell>("Sales");
                AppDriver.WaitUntil(() => app.Rows<NavigationItemTVCell>().Length == 2);
                Assert.Equal(new[] { "2026", "Overview" }, app.Rows<NavigationItemTVCell>());

                app.TapRow<NavigationItemTVCell>("2026");
                AppDriver.WaitUntil(() => app.Rows<NavigationItemTVCell>().FirstOrDefault() == "Q1");
                Assert.Equal(new[] { "Q1", "Targets" }, app.Rows<NavigationItemTVCell>());

                app.TapRow<NavigationItemTVCell>("Q1");
                AppDriver.WaitUntil(() => app.Rows<NavigationItemTVCell>().FirstOrDefault() == "By region");
                Assert.Single(app.Rows<NavigationItemTVCell>());

                AppDriver.Controller(AppDriver.Find<NavigationItemTVCell>(app.Top.View)[0]).NavigationItem.LeftBarButtonItem.Tap();
                Assert.Equal(new[] { "Q1", "Targets" }, app.Rows<NavigationItemTVCell>());
            }
        }

        [Fact]
        public void FailedFolderLoadShowsRetryThatLoadsIt()
        {
            using (var app = new AppDriver())
            {
                app.LogInToMainScreen();
                app.StopServer();

                app.TapRow<MainMenuTVCell>("Staff");

                AppDriver.WaitUntil(() => app.Button("Couldn't Load Selection List.  Try Again?") != null);
                Assert.Empty(app.Rows<NavigationItemTVCell>());
                app.StartServer();
                AppDriver.Tap(app.Button("Couldn't Load Selection List.  Try Again?"));
                AppDriver.WaitUntil(() => app.Rows<NavigationItemTVCell>().Length == 1);
                Assert.Equal("Headcount", app.Rows<NavigationItemTVCell>()[0]);
            }
        }
    }
}
