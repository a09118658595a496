using GalteTec.Helpers;

namespace GalteTec
{
    /// <summary>
    /// The logged-in user's session
    /// </summary>
    public class AppContext
    {
        public static readonly AppContext GlobalSession = new AppContext();

        public string UserName
        {
            get
            {
                return Settings.LoginUser;
            }
        }

        /// <summary>
        /// The dashboard of the folder or report on the dashboard server
        /// </summary>
        public string GetRootFolderURL(string uuid)
        {
            return Settings.ProtocolSocket + "://" + Settings.ServerURL + ":" + Settings.PortSocket + "/dashboard/" + uuid;
        }
    }
}
