// Stand-in for Microsoft App Center (Microsoft.AppCenter, .Analytics, .Crashes), a crash-reporting service
// not served by NuGet here: Start records that it started, TrackError writes the error to standard error,
// and there is never a crash report from a last session.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static bool Configured { get; private set; }

        public static void Start(string appSecret, params Type[] services)
        {
            Configured = true;
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class ErrorReport
    {
        public DateTimeOffset AppStartTime { get; set; }

        public Exception Exception { get; set; }
    }

    public class SendingErrorReportEventArgs : EventArgs
    {
        public ErrorReport Report { get; set; }
    }

    public class Crashes
    {
#pragma warning disable CS0067 // reports are never sent from here
        public static event EventHandler<SendingErrorReportEventArgs> SendingErrorReport;
#pragma warning restore CS0067

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            Console.Error.WriteLine("AppCenter error: " + exception?.GetType().Name + ": " + exception?.Message
                + string.Concat((properties ?? new Dictionary<string, string>()).Select(p => Environment.NewLine + "  " + p.Key + ": " + p.Value)));
        }

        public static Task<ErrorReport> GetLastSessionCrashReportAsync()
        {
            return Task.FromResult<ErrorReport>(null);
        }
    }
}
