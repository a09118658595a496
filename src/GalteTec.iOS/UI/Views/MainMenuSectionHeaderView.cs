using CoreGraphics;
using Foundation;
using UIKit;

namespace GalteTec.UI.Views
{
    /// <summary>
    /// Header View for MainMenu section per menu group
    /// </summary>
    public class MainMenuSectionHeaderView : UITableViewHeaderFooterView
    {
        /// <summary>
        /// The assigned colour is ignored; the background is always white.
        /// </summary>
        public override UIColor BackgroundColor { set { base.BackgroundColor = UIColor.White; } }
    }
}
