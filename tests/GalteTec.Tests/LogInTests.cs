/*
 * Tests the login screen, each test on its own AppDriver and so with its own settings, keychain
 * and server. They cover what the first launch shows, which values a successful login saves for
 * the next launch, how the protocol choice persists, how the password icon toggles masking, and
 * where success and failure lead. Relaunching inside one test is what checks persistence.
 */
using System.IO;
using System.Linq;
using GalteTec.Helpers;
using GalteTec.Service;
using GalteTec.UI;
using Microsoft.AppCenter;
using Plugin.Settings;
using UIKit;
using Xunit;

namespace GalteTec.Tests
{
    public class LogInTests
    {
        [Fact]
        public void LaunchShowsTheLoginScreenWithCrashReportingConnected()
        {
            using (var app = new AppDriver())
            {
                app.Launch();

                // After launch the login controller is on top and crash reporting has been
                // configured.
                Assert.IsType<AuthorizationVC>(app.Top);
                Assert.True(AppCenter.Configured);
                foreach (var label in new[] { "Сервер", "Порт", "Порт API", "Логин", "Пароль" })
                    Assert.NotNull(app.Field(label));
                Assert.NotNull(app.Button("Войти"));
            }
        }

        [Fact]
        public void LoginScreenShowsWhatTheLastLogInSaved()
        {
            using (var app = new AppDriver())
            {
                // A full login runs first, so the relaunch below finds saved values.
                app.LogInToMainScreen();

                app.Launch();

                Assert.Equal("127.0.0.1", app.Field("Сервер").Text);
                Assert.Equal(app.DashboardPort.ToString(), app.Field("Порт").Text);
                Assert.Equal(app.ApiPort.ToString(), app.Field("Порт API").Text);
                Assert.Equal("anna", app.Field("Логин").Text);
                Assert.Equal("secret", app.Field("Пароль").Text);
                // The password is shown again after relaunch, yet its text must not appear
                // anywhere in the settings file.
                Assert.DoesNotContain("secret", File.ReadAllText(CrossSettings.FilePath));
            }
        }

        [Fact]
        public void ProtocolChoiceIsSavedAndShown()
        {
            using (var app = new AppDriver())
            {
                app.Launch();
                // https is the default before any choice is made.
                Assert.Equal("https", app.ProtocolBox().Text);

                app.ChooseProtocol("HTTP");

                Assert.Equal("http", app.ProtocolBox().Text);
                // The setting holds the same lowercase value the box shows, and a relaunch reads
                // it back.
                Assert.Equal("http", Settings.ProtocolSocket);
                app.Launch();
                Assert.Equal("http", app.ProtocolBox().Text);
            }
        }

        [Fact]
        public void PasswordIconShowsAndHidesThePassword()
        {
            using (var app = new AppDriver())
            {
                app.Launch();
                var password = app.Field("Пароль");

                // Starting to edit the password unmasks it; the only image view with a gesture
                // recognizer then masks it again.
                password.ShouldBeginEditing(password);
                Assert.False(password.SecureTextEntry);
                AppDriver.Find<UIImageView>(app.Top.View).Single(v => v.GestureRecognizers.Length > 0).GestureRecognizers[0].Recognize();

                Assert.True(password.SecureTextEntry);
            }
        }

        [Fact]
        public void LogInPassesTheWelcomeScreenToTheMainScreen()
        {
            using (var app = new AppDriver())
            {
                app.Launch();

                app.LogIn("secret");

                // Login completes asynchronously, so the test polls until the main screen shows
                // the user's name.
                AppDriver.WaitUntil(() => app.Top is MainVC && AppDriver.Find<UILabel>(app.Top.View).Any(l => l.Text == "anna"));
                // The welcome screen stays on the navigation stack under the main screen, as its
                // only other controller.
                var welcome = Assert.IsType<WelcomeWindowVC>(app.Navigation.ViewControllers.Single(vc => !(vc is MainVC)));
                var background = Assert.IsType<UIImageView>(welcome.View.Subviews[0]);
                // Any of the four time-of-day backgrounds passes, so the result does not depend on
                // when the test runs.
                Assert.Contains(background.Image.Name, new[] { "Morning.jpg", "Day.jpg", "Evening.jpg", "Night.jpg" });
                // The token request string built for these credentials must not contain the
                // password's literal text.
                Assert.DoesNotContain("secret", new API.GetToken("anna", "secret").GetRequestString());
            }
        }

        [Fact]
        public void FailedLogInShowsTheAlertAndStays()
        {
            using (var app = new AppDriver())
            {
                app.Launch();

                app.LogIn("wrong");
                // Waits for exactly one alert; Launch emptied the list.
                AppDriver.WaitUntil(() => UIAlertView.Shown.Count == 1);

                Assert.Equal("Log in failed", UIAlertView.Shown[0].Title);
                Assert.IsType<AuthorizationVC>(app.Top);
                // The login button is enabled again after the failure, so the user can retry.
                Assert.True(app.Button("Войти").UserInteractionEnabled);
                UIAlertView.Shown[0].DismissWithClickedButtonIndex(0, true);

                // With the server stopped, pressing return in the password field submits the form
                // as the button does, and the failure still leaves the login screen on top.
                app.StopServer();
                app.Field("Пароль").Text = "secret";
                app.Field("Пароль").ShouldReturn(app.Field("Пароль"));
                AppDriver.WaitUntil(() => UIAlertView.Shown.Count == 1);
                Assert.IsType<AuthorizationVC>(app.Top);
            }
        }
    }
}
