/*
 * Sends the app's requests to the reports server through one shared instance. Each method builds a
 * new API request object and returns its GetResult task, so nothing is kept between calls.
 */
using System.Threading.Tasks;
using GalteTec.Models;
using GalteTec.Service;

namespace GalteTec.Networks
{
    /// <summary>
    /// The app's requests to the reports server
    /// </summary>
    public class ApiController
    {
        /// <summary>
        /// Created when the class is first used; Instance always returns this same object.
        /// </summary>
        private static readonly ApiController instance = new ApiController();

        public static ApiController Instance
        {
            get
            {
                return instance;
            }
        }

        public Task<TokenData> Authorization(string login, string password)
        {
            return new API.GetToken(login, password).GetResult();
        }

        public Task<MainMenuItem[]> GetMainMenu()
        {
            return new API.GetMenuItemRequest().GetResult();
        }

        public Task<NavigationItem[]> GetNavigationMenu(string uuid)
        {
            return new API.GetNavigationItemsRequest(uuid, null, false).GetResult();
        }
    }
}
