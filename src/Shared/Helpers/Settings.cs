/*
 * Reads and writes the login settings. Server, login, ports, protocol and account name are kept as
 * strings through CrossSettings.Current, and the password is kept in the keychain as a
 * generic-password item under a fixed account. Every getter reads its store again and falls back
 * to a default when nothing is saved: an empty string for all of them but the protocol.
 */
using Foundation;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using Security;

namespace GalteTec.Helpers
{
    /// <summary>
    /// The user's saved settings, under the keys UsersSettings saves them
    /// </summary>
    public class Settings
    {
        public ISettings SettingsUser
        {
            get
            {
                return CrossSettings.Current;
            }
        }

        /// <summary>
        /// Unlike the other members, this is an instance property; it reads the address_url key
        /// from the same store through SettingsUser.
        /// </summary>
        public string AddressURL
        {
            get
            {
                return SettingsUser.GetValueOrDefault("address_url", string.Empty);
            }
        }

        public static string ServerURL
        {
            get
            {
                return CrossSettings.Current.GetValueOrDefault("user_url", string.Empty);
            }
            set
            {
                CrossSettings.Current.AddOrUpdateValue("user_url", value);
            }
        }

        public static string LoginUser
        {
            get
            {
                return CrossSettings.Current.GetValueOrDefault("user_login", string.Empty);
            }
            set
            {
                CrossSettings.Current.AddOrUpdateValue("user_login", value);
            }
        }

        public static string PasswordUser
        {
            get
            {
                var record = SecKeyChain.QueryAsRecord(new SecRecord(SecKind.GenericPassword) { Account = "user_pass" }, out SecStatusCode result);
                // Any status other than Success, such as a missing item, reads as an empty string,
                // just as a missing key does above.
                return result == SecStatusCode.Success ? record.ValueData.ToString() : string.Empty;
            }
            set
            {
                // The old item is removed first because the keychain refuses to add an account
                // that already exists and returns a duplicate-item status instead of replacing it.
                SecKeyChain.Remove(new SecRecord(SecKind.GenericPassword) { Account = "user_pass" });
                SecKeyChain.Add(new SecRecord(SecKind.GenericPassword) { Account = "user_pass", ValueData = NSData.FromString(value) });
            }
        }

        public static string PortSocket
        {
            get
            {
                return CrossSettings.Current.GetValueOrDefault("user_port", string.Empty);
            }
            set
            {
                CrossSettings.Current.AddOrUpdateValue("user_port", value);
            }
        }

        public static string PortAPI
        {
            get
            {
                return CrossSettings.Current.GetValueOrDefault("user_port_api", string.Empty);
            }
            set
            {
                CrossSettings.Current.AddOrUpdateValue("user_port_api", value);
            }
        }

        public static string ProtocolSocket
        {
            get
            {
                // Unlike the other keys, an unsaved protocol gives https, so addresses built from
                // it use https until another protocol is saved.
                return CrossSettings.Current.GetValueOrDefault("user_protocol", "https");
            }
            set
            {
                CrossSettings.Current.AddOrUpdateValue("user_protocol", value);
            }
        }

        public static string AccountName
        {
            get
            {
                return CrossSettings.Current.GetValueOrDefault("account_name", string.Empty);
            }
            set
            {
                CrossSettings.Current.AddOrUpdateValue("account_name", value);
            }
        }
    }
}
