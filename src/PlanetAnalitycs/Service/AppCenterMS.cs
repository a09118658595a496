using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;

namespace GalteTec.Service
{
    public static class AppCenterMS
    {
        const string MobileCenterIdentifier = "<APP_CENTER_APP_SECRET>";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static async void ConnectToCrasher()
        {
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;

            Crashes.SendingErrorReport += Crashes_SendingErrorReport;

            AppCenter.Start(MobileCenterIdentifier, typeof(Analytics), typeof(Crashes));

            ErrorReport carshedInLastSession = await Crashes.GetLastSessionCrashReportAsync();
            if (carshedInLastSession != null)
            {
                Debug.WriteLine($"Carsh in last session: {Environment.NewLine}{carshedInLastSession.AppStartTime}" +
                               $"{Environment.NewLine}Start time: {carshedInLastSession.AppStartTime}");
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]

        private static void Crashes_SendingErrorReport(object sender, SendingErrorReportEventArgs e)
        {
            var trackCrash = false;

#if DEBUG 
            trackCrash = true;
#endif

            try
            {
                if (trackCrash)
                // Debugging your product? Testing beta version?
                Crashes.TrackError(e.Report.Exception, new Dictionary<string, string> { { "UserName", AppContext.GlobalSession.UserName } });

            }
            catch (Exception ex)
            {
                Logger.DebugOutputTextError(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Logger.DebugOutputTextError(e.ExceptionObject as Exception);
            if (e.IsTerminating)
                Crashes.TrackError(e.ExceptionObject as Exception);
        }
    }
}
