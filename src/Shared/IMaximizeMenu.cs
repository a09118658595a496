using Foundation;

namespace GalteTec
{
    /// <summary>
    /// Maximize menu delegate method declarations
    /// </summary>
    public interface IMaximizeMenu
    {
        /// <summary>
        /// Extend the user's selection of main or navigation menu
        /// </summary>
        void MaximizeMenu();
    }
}
