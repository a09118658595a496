using UIKit;
using GalteTec.ViewModels;

namespace GalteTec.UI
{
    /// <summary>
    /// Navigation menu row: a folder or a report
    /// </summary>
    public class NavigationItemTVCell : UITableViewCell
    {
        public NavigationItemTVCell(NavigationItemCellVM viewModel)
        {
            TextLabel.Text = viewModel.ItemName;
        }
    }
}
