/*
 * Shows modal prompts: a one-button alert, and an action sheet for choosing HTTP or HTTPS.
 * Choosing a protocol stores a lowercase value in the persisted user settings and queues the
 * optional callback on the main thread. It also records an uppercase label in a private field that
 * outside code can overwrite through TypeProtocol but never read.
 */
using System;
using UIKit;

namespace GalteTec.Service
{
    public static class AlertMessage
    {
        static string _typeProtocole;
        public static string TypeProtocol
        {
            set
            {
                _typeProtocole = value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowAlert(string head, string message, string txtBtn, Action actionInvokeOnMainThread = null)
        {
            UIAlertView alert = new UIAlertView();
            alert.Title = head;
            alert.Message = message;
            alert.AddButton(txtBtn);
            alert.Clicked += delegate(object sender, UIButtonEventArgs b) {
                // The callback runs only if one was given, and it is queued with
                // BeginInvokeOnMainThread instead of running inside the click handler.
                if (actionInvokeOnMainThread != null)
                    UIApplication.SharedApplication.BeginInvokeOnMainThread(delegate { actionInvokeOnMainThread(); });
            };
            alert.Show();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowDialog(Action actionInvokeOnMainThread = null) 
        {
            UIAlertController alertContr = UIAlertController.Create("Select protocol.",
                                                                    "",
                                                                    UIAlertControllerStyle.ActionSheet);

            var actionHTTP = UIAlertAction.Create("HTTP", UIAlertActionStyle.Default, (a) => {
                // The setting is written before the callback is queued, so the callback sees the
                // new protocol. The label below is assigned in the same handler, before the queued
                // callback gets its turn on the main thread.
                UsersSettings.UsersProtocol = "http";
                UIApplication.SharedApplication.BeginInvokeOnMainThread(delegate {
                    if (actionInvokeOnMainThread != null)
                        actionInvokeOnMainThread();
                    });
                _typeProtocole = "HTTP";
            });

            var actionHTTPS = UIAlertAction.Create("HTTPS (Recommended)", UIAlertActionStyle.Default, (a) => {
                UsersSettings.UsersProtocol = "https";
                UIApplication.SharedApplication.BeginInvokeOnMainThread(delegate {
                    if (actionInvokeOnMainThread != null)
                        actionInvokeOnMainThread();
                });
                _typeProtocole = "HTTPS";
            });
            alertContr.AddAction(actionHTTP);
            alertContr.AddAction(actionHTTPS);
            // Presents from WebLogin.UsersSettignsVC, so that controller must already be displayed
            // when this is called.
            WebLogin.UsersSettignsVC.PresentViewController(alertContr, true, null);
        }
    }
}
