/*
 * Checks the main screen's menu area in two ways. One test builds the fullscreen modal alone,
 * without launching the app, and counts how often its content loads. The other logs in and reads
 * the main screen's layout constraints to see how the menu button, both swipes and the fullscreen
 * button move the layout and toggle the status bar.
 */
using System.Linq;
using GalteTec.UI;
using GalteTec.ViewModels;
using UIKit;
using Xunit;

namespace GalteTec.Tests
{
    public class MenuAreaTests
    {
        private class ContentVC : UIViewController
        {
            /// <summary>
            /// Counts ViewDidLoad calls, so the test can see each reload of the content.
            /// </summary>
            public int Loads;

            public override void ViewDidLoad()
            {
                Loads++;
            }
        }

        [Fact]
        public void FullscreenModalClosesFromItsBarAndReloadsItsContentOncePerUpdate()
        {
            var content = new ContentVC();
            UIViewController closed = null;
            // OnClose records which controller the modal reports as closed.
            var modal = new ModalFullscreenVC { PresentedVC = content, OnClose = vc => closed = vc, ViewModel = new MainVM() };

            // Reading View loads the modal and its content once; the update pair then loads the
            // content a second time, giving two.
            Assert.NotNull(modal.View);
            modal.ViewModel.WillUpdate(modal.ViewModel);
            modal.ViewModel.DidUpdate(modal.ViewModel);

            Assert.Equal(2, content.Loads);
            // The content's only visible button is the close control, and tapping it passes the
            // content to OnClose.
            AppDriver.Tap(AppDriver.Find<UIButton>(content.View).Single());
            Assert.Same(content, closed);
        }

        [Fact]
        public void MenuButtonSwipesAndFullScreenButtonToggleTheMenuAreaAndStatusBar()
        {
            using (var app = new AppDriver())
            {
                app.LogInToMainScreen();
                var main = app.Top;
                var constraints = AppDriver.Find<UIView>(main.View).SelectMany(v => v.Constraints).ToArray();
                // Exactly twelve constraints pin the layout down, so each Single below finds one
                // match.
                Assert.Equal(12, constraints.Length);
                var width = constraints.Single(c => c.FirstAttribute == NSLayoutAttribute.Width);
                var marginLeft = constraints.Single(c => c.FirstAttribute == NSLayoutAttribute.Left && c.SecondItem == main.View);
                var marginRight = constraints.Single(c => c.FirstAttribute == NSLayoutAttribute.Right && c.SecondItem == main.View);
                var fullScreenButton = (UIButton)constraints.Single(c => c.FirstItem is UIButton).FirstItem;
                // The menu width at login, which each menu button tap is compared against.
                var menuWidth = width.Constant;

                AppDriver.Tap(app.Button("Меню"));
                Assert.True(width.Constant < menuWidth);
                AppDriver.Tap(app.Button("Меню"));
                Assert.Equal(menuWidth, width.Constant);

                main.View.GestureRecognizers.OfType<UISwipeGestureRecognizer>().Single(g => g.Direction == UISwipeGestureRecognizerDirection.Left).Recognize();
                // A left swipe shifts the left and right margins pinned to the main view by one
                // full screen width; a right swipe brings both back to zero.
                Assert.Equal(-UIScreen.MainScreen.Bounds.Width, marginLeft.Constant);
                Assert.Equal(UIScreen.MainScreen.Bounds.Width, marginRight.Constant);
                main.View.GestureRecognizers.OfType<UISwipeGestureRecognizer>().Single(g => g.Direction == UISwipeGestureRecognizerDirection.Right).Recognize();
                Assert.Equal(0, marginLeft.Constant);
                Assert.Equal(0, marginRight.Constant);

                // The toggle is compared against the starting value, since the status bar may
                // already be hidden.
                var statusBarHidden = UIApplication.SharedApplication.StatusBarHidden;
                AppDriver.Tap(fullScreenButton);
                Assert.Equal(!statusBarHidden, UIApplication.SharedApplication.StatusBarHidden);
                AppDriver.Tap(fullScreenButton);
                Assert.Equal(statusBarHidden, UIApplication.SharedApplication.StatusBarHidden);
            }
        }
    }
}
