/*
 * Persists the connection settings a user chooses, through write-only properties. Each setter
 * stores its value under a fixed key in the ISettings taken from a new Settings instance. The
 * password is the exception and goes to Settings.PasswordUser instead.
 */
using System.IO;
using UIKit;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using GalteTec.Helpers;

namespace GalteTec.Service
{
    public static class UsersSettings
    {
        /// <summary>
        /// These are the stored key names; renaming one leaves values already saved under the old
        /// key unreachable.
        /// </summary>
        const string login = "user_login";
        const string password = "user_pass";
        const string url = "user_url";
        const string port = "user_port";
        const string portApi = "user_port_api";
        const string protocol = "user_protocol";
        /// <summary>
        /// The file is read once when the class is first used. If it is missing, the static
        /// initializer throws and every member of the type becomes unusable.
        /// </summary>
        static readonly string settingsDefault = File.ReadAllText("Resources/ServerSettingsDefault.json");

        private static ISettings AppSettings
        {
            get
            {
              // A new Settings object is created on every access, so nothing is cached between
              // writes.
              return new Settings().SettingsUser;
            }
        }

        public static string UsersLogin
        {
            set
            {
                AppSettings.AddOrUpdateValue(login,   value);
            }
        }

        public static string UsersPassword
        {
            set
            {
                Settings.PasswordUser = value;
            }
        }

        public static string UsersUrl
        {
            set
            {
                AppSettings.AddOrUpdateValue(url, value);
            }

        }

        public static string UsersPort
        {
            set
            {
                AppSettings.AddOrUpdateValue(port, value);
            }
        }

        public static string UsersPortApi
        {
            set
            {
                AppSettings.AddOrUpdateValue(portApi, value);
            }
        }

        public static string UsersProtocol
        {
            set
            {
                AppSettings.AddOrUpdateValue(protocol, value);
            }
        }
    }
}
