using UIKit;

namespace GalteTec.Service
{
    public static class WebLogin
    {
        /// <summary>
        /// Seconds before a request of the shared HttpClient gives up
        /// </summary>
        public static int timeOut = 15;

        /// <summary>
        /// The login screen, that the protocol dialog is presented on
        /// </summary>
        public static UIViewController UsersSettignsVC;
    }
}
