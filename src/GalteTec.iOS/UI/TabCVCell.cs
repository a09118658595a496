/*
 * A tab cell showing the tab's title and an "x" button. Tapping the button calls the delegate's
 * CloseTab with the tab's view model, so the delegate decides which tab goes.
 */
using System;
using UIKit;
using GalteTec.ViewModels;

namespace GalteTec.UI
{
    /// <summary>
    /// Tab with the dashboard's title and a close button
    /// </summary>
    public class TabCVCell : UICollectionViewCell
    {
        private readonly TabCellVM viewModel;
        private ITabDelegate tabDelegate;

        public TabCVCell(TabCellVM viewModel)
        {
            this.viewModel = viewModel;
            var closeButton = new UIButton();
            closeButton.SetTitle("x", UIControlState.Normal);
            closeButton.TouchUpInside += CloseButton_TouchUpInside;
            ContentView.AddSubviews(new UILabel { Text = viewModel.Title }, closeButton);
        }

        /// <summary>
        /// The delegate can only be set, not read back.
        /// </summary>
        public ITabDelegate TabDelegate
        {
            set
            {
                tabDelegate = value;
            }
        }

        void CloseButton_TouchUpInside(object sender, EventArgs e)
        {
            // TabDelegate must be set before the button is tapped, for example in CellAfterLoad;
            // if it is not, this line throws.
            tabDelegate.CloseTab(viewModel);
        }
    }
}
