/*
 * A main menu row whose text label shows the view model's Title, set once when the row is built.
 */
using UIKit;
using GalteTec.ViewModels;

namespace GalteTec.UI
{
    /// <summary>
    /// Main menu row
    /// </summary>
    public class MainMenuTVCell : UITableViewCell
    {
        public MainMenuTVCell(MainMenuCellVM viewModel)
        {
            TextLabel.Text = viewModel.Title;
        }
    }
}
