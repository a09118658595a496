using Foundation;
using GalteTec.Models;

namespace GalteTec
{
    /// <summary>
    /// Navigation Menu delegate method declarations
    /// </summary>
    public interface INavigationMenuDelegate
    {
        /// <summary>
        /// User has tapped on navigation item to open as tab or go down one level if it is still collapsed
        /// </summary>
        /// <param name="navigationItem"></param>
        void NavigationMenuItemSelected(NavigationItem navigationItem);
    }
}
