/*
 * Shows a main menu folder's items as a stack of NavigationMenuVC screens inside a parent view.
 * InitializateOrUpdate swaps this controller's view into the parent, empties the stack and pushes
 * a root level built from the given items. PushMenu builds that root level and each deeper one
 * from the storyboard and hands each the delegate that InitializateOrUpdate stored, so
 * InitializateOrUpdate must run first.
 */
using CoreGraphics;
using Foundation;
using UIKit;
using GalteTec.Models;
using GalteTec.ViewModels;

namespace GalteTec.UI
{
    /// <summary>
    /// Navigation through one main menu folder's tree, one NavigationMenuVC a level
    /// </summary>
    [Register("MenuNavigationController")]
    public class MenuNavigationController : UINavigationController
    {
        private INavigationMenuDelegate navigationMenuDelegate;

        /// <summary>
        /// Shows the folder's items in the parent view
        /// </summary>
        public void InitializateOrUpdate(INavigationMenuDelegate menuDelegate, UIView parentView, NavigationItemCellVM[] items, string parentUUID, double width)
        {
            this.navigationMenuDelegate = menuDelegate;
            // Removes only the first subview, so a parent that held just one view ends up holding
            // only this one.
            if (parentView.Subviews.Length > 0)
                parentView.Subviews[0].RemoveFromSuperview();
            this.View.Frame = new CGRect(0, 0, width, parentView.Frame.Height);
            parentView.AddSubview(this.View);
            this.ViewControllers = new UIViewController[0];
            // Null items mark the root level as failed (ViewStateError) instead of loaded, while
            // an empty array still counts as loaded.
            this.PushMenu(new NavigationMenuVM(null, new NavigationItem[0])
            {
                MenuCellVMs = items,
                ParentUUID = parentUUID,
                ViewState = items == null ? BaseVM.ViewStateError : BaseVM.ViewStateLoaded
            });
        }

        /// <summary>
        /// Shows the view model's items one level deeper
        /// </summary>
        public void PushMenu(NavigationMenuVM navigationMenuVM)
        {
            var navigationMenuVC = this.Storyboard.InstantiateViewController("NavigationMenuVC") as NavigationMenuVC;
            navigationMenuVC.NavigationMenuDelegate = this.navigationMenuDelegate;
            this.PushViewController(navigationMenuVC, true);
            navigationMenuVC.ViewModel = navigationMenuVM;
            navigationMenuVM.DidUpdate(navigationMenuVM);
        }
    }
}
