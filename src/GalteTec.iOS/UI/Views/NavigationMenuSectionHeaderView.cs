using CoreGraphics;
using Foundation;
using UIKit;
using Microsoft.AppCenter.Analytics;

namespace GalteTec.UI
{
    /// <summary>
    /// Header view for Navigation sections
    /// </summary>
    public class NavigationMenuSectionHeaderView : UITableViewHeaderFooterView
    {
        /// <summary>
        /// The assigned colour is ignored; the background is always white.
        /// </summary>
        public override UIColor BackgroundColor { set { base.BackgroundColor = UIColor.White; } }
    }
}
