using System.Linq;
using System.Runtime.CompilerServices;
using Foundation;
using Newtonsoft.Json;
using Plugin.Settings;
using UIKit;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using GalteTec.Enums;
using GalteTec.Service;
using GalteTec.UI;
using GalteTec.ViewModels;
using System.Net.Http;
using CoreGraphics;
using System.Net.NetworkInformation;
using System.Net.Http.Headers;

namespace GalteTec
{
    public class Application
    {
        static void Main(string[] args)
        {
            // The delegate class is found by the name given in Register on AppDelegate, so the two
            // strings must match.
            UIApplication.Main(args, null, "AppDelegate");
        }
    }

    [Register("AppDelegate")]
    public class AppDelegate : UIApplicationDelegate
    {

        UIWindow _window;
        /// <summary>
        /// Only the setter is overridden. The window is kept in _window so it stays referenced
        /// while the app runs.
        /// </summary>
        public override UIWindow Window
        {
            set
            {
                _window = value;
            }
        }

        public override bool FinishedLaunching(UIApplication application, NSDictionary launchOptions)
        {
            // Started before any UI so that launch crashes are reported. It is async void, so
            // launch does not wait for it.
            AppCenterMS.ConnectToCrasher();

            Window = new UIWindow(UIScreen.MainScreen.Bounds);
            // The Main storyboard must hold a controller with id AuthorizationVC of this type;
            // otherwise the cast gives null and the next line throws.
            var authorizationVC = UIStoryboard.FromName("Main", null).InstantiateViewController("AuthorizationVC") as AuthorizationVC;
            authorizationVC.ViewModel = new AuthorizationVM();
            // The navigation controller makes the authorization screen the root of a push stack.
            _window.RootViewController = new UINavigationController(authorizationVC);
            _window.MakeKeyAndVisible();

            return true;
        }
        public override void OnResignActivation(UIApplication application)
        {
            // Invoked when the application is about to move from active to inactive state.
            // This can occur for certain types of temporary interruptions (such as an incoming phone call or SMS message) 
            // or when the user quits the application and it begins the transition to the background state.
        }

        public override void DidEnterBackground(UIApplication application)
        {
            // Use this method to release shared resources, save user data, invalidate timers and store the application state.
            // If your application supports background exection this method is called instead of WillTerminate when the user quits.
        }

        public override void WillEnterForeground(UIApplication application)
        {
            // Called as part of the transiton from background to active state.
            // Here you can undo many of the changes made on entering the background.
        }

        public override void OnActivated(UIApplication application)
        {
            // Restart any tasks that were paused (or not yet started) while the application was inactive. 
            // If the application was previously in the background, optionally refresh the user interface.
        }

        public override void WillTerminate(UIApplication application)
        {
            // Called when the application is about to terminate. Save data, if needed.
        }
    }
}
