/*
 * Lets a tab cell ask its controller, set by BaseTabsVC, to close its tab.
 */
using Foundation;
using GalteTec.ViewModels;

namespace GalteTec
{
    public interface ITabDelegate
    {
        /// <summary>
        /// BaseTabsVC finds the tab by this view model's index among its tab cells.
        /// </summary>
        void CloseTab(TabCellVM tabCellVM);
    }
}
