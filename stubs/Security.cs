// Stand-in for Xamarin.iOS's Security namespace (Apple's Security framework, iOS only): the keychain. iOS keeps its
// items encrypted on the device; this stand-in keeps generic-password items by account in a JSON file of their own
// (SecKeyChain.FilePath), apart from the app's settings, so they are there on the next launch.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Foundation;

namespace Security
{
    public enum SecKind { GenericPassword }

    public enum SecStatusCode { Success = 0, DuplicateItem = -25299, ItemNotFound = -25300 }

    public class SecRecord
    {
        /// <summary>
        /// The kind is ignored here; a Xamarin.iOS record keeps it as its item class.
        /// </summary>
        public SecRecord(SecKind secKind)
        {
        }

        public string Account { get; set; }
        public NSData ValueData { get; set; }
    }

    public static class SecKeyChain
    {
        // The file the items are kept in; a test points it at a file of its own.
        public static string FilePath { get; set; } = Path.Combine(System.AppContext.BaseDirectory, "keychain.json");

        public static SecStatusCode Add(SecRecord record)
        {
            lock (typeof(SecKeyChain))
            {
                var items = Read();
                if (items.ContainsKey(record.Account))
                    return SecStatusCode.DuplicateItem;
                items[record.Account] = record.ValueData.ToString();
                File.WriteAllText(FilePath, JsonSerializer.Serialize(items));
                return SecStatusCode.Success;
            }
        }

        public static SecStatusCode Remove(SecRecord record)
        {
            lock (typeof(SecKeyChain))
            {
                var items = Read();
                if (!items.Remove(record.Account))
                    return SecStatusCode.ItemNotFound;
                File.WriteAllText(FilePath, JsonSerializer.Serialize(items));
                return SecStatusCode.Success;
            }
        }

        public static SecRecord QueryAsRecord(SecRecord query, out SecStatusCode result)
        {
            lock (typeof(SecKeyChain))
            {
                result = Read().TryGetValue(query.Account, out var value) ? SecStatusCode.Success : SecStatusCode.ItemNotFound;
                return result == SecStatusCode.Success ? new SecRecord(SecKind.GenericPassword) { Account = query.Account, ValueData = NSData.FromString(value) } : null;
            }
        }

        private static Dictionary<string, string> Read()
        {
            return File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
        }
    }
}
