/*
 * Holds the app's fixed colour palette and a static store for the user's connection settings. Each
 * colour getter builds a new UIColor from RGBA components between 0 and 1. UserData keeps login,
 * password, server address, ports and protocol in static fields shared across the app.
 */
using GalteTec.Models;
using UIKit;

namespace GalteTec
{
    public static class Utils
    {
        public static class Colors
        {

            /// <summary>
            /// A new UIColor is created on each access, so callers never share a colour object from
            /// this getter.
            /// </summary>
            public static UIColor MainMenuBackgroundColor { get { return new UIColor(red:0.17f, green:0.22f, blue:0.64f, alpha:1.0f); } }

            public static UIColor MainMenuTextColor { get { return new UIColor(red: 0.02f, green: 0.75f, blue: 0.47f, alpha: 1.0f); } }

            public static UIColor ContentBackgrounColor { get { return new UIColor(red: 0.97f, green: 0.97f, blue: 1.0f, alpha: 1.0f); } }

            public static UIColor FolderItemTextColor { get { return new UIColor(red: 0.44f, green: 0.37f, blue: 0.59f, alpha: 1.0f); } }

            public static UIColor FolderBackgroundColor { get { return new UIColor(red: 0.97f, green: 0.97f, blue: 0.99f, alpha: 1.0f); } }

            /// <summary>
            /// The same applies to every other getter in Colors.
            /// </summary>
            public static UIColor BorderColor { get { return new UIColor(red: 0.05f, green: 0.97f, blue: 0.99f, alpha: 1.0f); } }

            public static UIColor AccentColor { get { return new UIColor(red: 0.06f, green: 0.75f, blue: 0.54f, alpha: 1.0f); } }

            public static UIColor ButtonColor { get { return new UIColor(red: 0.03f, green: 0.72f, blue: 0.51f, alpha: 1.0f); } }

            public static UIColor InputColor { get { return new UIColor(red: 0.44f, green: 0.61f, blue: 1.0f, alpha: 1.0f); } }

            public static UIColor BackgroundColor { get { return new UIColor(red: 0.98f, green: 0.98f, blue: 1.0f, alpha: 1.0f); } }

            public static UIColor GrayColor { get { return new UIColor(red: 0.21f, green: 0.21f, blue: 0.24f, alpha: 1.0f); } }

            public static UIColor WhiteColor { get { return new UIColor(red: 1.0f, green: 1.0f, blue: 1.0f, alpha: 1.0f); } }

            public static UIColor BlackColor { get { return new UIColor(red: 0.0f, green: 0.0f, blue: 0.0f, alpha: 1.0f); } }

            /// <summary>
            /// An alpha of 0 makes this colour fully transparent, whatever its RGB values.
            /// </summary>
            public static UIColor ClearColor { get { return new UIColor(red: 0.0f, green: 0.0f, blue: 0.0f, alpha: 0.0f); } }

            public static UIColor LightGrayColor { get { return new UIColor(red: 0.97f, green: 0.97f, blue: 0.97f, alpha: 1.0f); } }
        }

        /// <summary>
        /// The values are static, so they are shared by every caller and last for the whole life of
        /// the process.
        /// </summary>
        public static class UserData
        {
            private static string login;
            private static string password;
            private static string ip;
            private static string portDashboard;
            private static string portApi;
            
            private static string protocol;

            public static string Login { get { return login; } set { login = value; } }
            public static string Password { get { return password; } set { password = value; } }
            /// <summary>
            /// Backed by the field named ip, so setting Url and reading it give the same value.
            /// </summary>
            public static string Url { get { return ip; } set { ip = value; } }
            public static string PortDashboard { get { return portDashboard; } set { portDashboard = value; } }
            public static string PortApi { get { return portApi; } set { portApi = value; } }
            /// <summary>
            /// Write-only: the stored protocol cannot be read back through UserData.
            /// </summary>
            public static string Protocol { set { protocol = value; } }
        }
    }
}
