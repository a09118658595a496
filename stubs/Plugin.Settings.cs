// Stand-in for Xam.Plugins.Settings (Plugin.Settings), not served by NuGet here: CrossSettings.Current keeps
// string values under keys in a JSON file, so what is saved is there on the next launch.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue, string fileName = null);

        bool AddOrUpdateValue(string key, string value, string fileName = null);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        // The file the values are kept in; a test points it at a file of its own.
        public static string FilePath { get; set; } = Path.Combine(System.AppContext.BaseDirectory, "settings.json");

        public static ISettings Current { get; } = new JsonFileSettings();

        private class JsonFileSettings : ISettings
        {
            public string GetValueOrDefault(string key, string defaultValue, string fileName = null)
            {
                lock (this)
                {
                    return Read().TryGetValue(key, out var value) ? value : defaultValue;
                }
            }

            public bool AddOrUpdateValue(string key, string value, string fileName = null)
            {
                lock (this)
                {
                    var values = Read();
                    values[key] = value;
                    File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
                    return true;
                }
            }

            private static Dictionary<string, string> Read()
            {
                return File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
            }
        }
    }
}
