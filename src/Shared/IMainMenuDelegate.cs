using Foundation;
using GalteTec.Models;

namespace GalteTec
{
    /// <summary>
    /// Main Menu delegate method declarations
    /// </summary>
    public interface IMainMenuDelegate
    {
        /// <summary>
        /// User has tapped on main menu item to get list of navigation items in navigation menu
        /// </summary>
        /// <param name="mainMenuItem"></param>
        void MainMenuItemSelected(MainMenuItem mainMenuItem);
    }
}
