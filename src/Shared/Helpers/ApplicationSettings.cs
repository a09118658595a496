/*
 * Builds the API base address from the saved protocol, server and API port, through one shared
 * instance.
 */
using System;

namespace GalteTec.Helpers
{
    /// <summary>
    /// Where the app's API requests go
    /// </summary>
    public class ApplicationSettings
    {
        private static readonly ApplicationSettings current = new ApplicationSettings();

        public static ApplicationSettings Current
        {
            get
            {
                return current;
            }
        }

        public Uri BaseUri
        {
            get
            {
                // The settings are read again on each get, so the next request built from it uses
                // any newly saved values.
                return new Uri(Settings.ProtocolSocket + "://" + Settings.ServerURL + ":" + Settings.PortAPI + "/");
            }
        }
    }
}
