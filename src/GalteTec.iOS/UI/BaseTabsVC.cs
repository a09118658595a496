using UIKit;
using System;
using CoreGraphics;
using Foundation;
using GalteTec.ViewModels;
using ObjCRuntime;
using Microsoft.AppCenter.Analytics;

namespace GalteTec.UI
{
    /// <summary>
    /// Base class for all TabsVC's.  For generic function only
    /// </summary>
    /// <typeparam name="VC"></typeparam>
    /// <typeparam name="VCM"></typeparam>
    public abstract class BaseTabsVC<VC, VCM> : BaseCollectionVC<TabsVM<VCM>, TabCVCell, TabCellVM>, ITabDelegate where VC : BaseVC<VCM> where VCM : BaseTabContentVM
    {
        /// <summary>
        /// Collection view layout
        /// </summary>
        protected override UICollectionViewLayout CollectionViewLayout
        {
            set
            {
            }
        }

        /// <summary>
        /// Represents the selected tab dashboard view controller
        /// </summary>
        protected virtual VC CurrentViewController
        {
            set
            {
            }
        }

        /// <summary>
        /// Whether or not a tab is currently open
        /// </summary>
        public bool DidOpen
        {
            set
            {
            }
        }

        /// <summary>
        /// The current open tab's index in the collection of tabs
        /// </summary>
        public int OpenTabIndex
        {
            set
            {
            }
        }

        /// <summary>
        /// Load a new tab
        /// </summary>
        /// <param name="viewModel"></param>
        /// <param name="shouldSelect">Should auto select it</param>
        public void LoadNewTab(VCM viewModel, bool shouldSelect)
        {
            // Do nothing
        }

        /// <summary>
        /// Open the tab that corresponds to the view model
        /// </summary>
        /// <param name="viewModel">this is the view model that corresponds to the tab that was selected</param>
        public virtual void OpenTab(VCM viewModel)
        {
            // Do nothing
        }

        /// <summary>
        /// Open a tab based on index number
        /// </summary>
        /// <param name="tabIndex"></param>
        public virtual void OpenTab(int tabIndex)
        {
            //Do nothing
        }


        /// <summary>
        /// Select the desired cell based on, VM.Title
        /// </summary>
        /// <param name="viewModel"></param>
        public virtual void CloseTab(TabCellVM viewModel)
        {
            // Do nothing
        }

        /// <summary>
        /// Remove the tab at the corresponding index
        /// </summary>
        /// <param name="tabIndex"></param>
        public virtual void CloseTab(int tabIndex)
        {
            //Do nothing
        }
        /// <summary>
        /// Handles selecting the tab the user selected
        /// </summary>
        /// <param name="indexPath">Index path.</param>
        protected override void CellSelected(NSIndexPath indexPath)
        {
            // Do nothing
        }

        /// <summary>
        /// Handles doing things after the tab cell loads
        /// </summary>
        /// <param name="cell">Cell.</param>
        /// <param name="indexPath">Index path.</param>
        protected override void CellAfterLoad(TabCVCell cell, NSIndexPath indexPath)
        {
            // Do nothing
        }

        /// <summary>
        /// The animation of a tab selection ended
        /// </summary>
        /// <param name="scrollView"></param>
        [Export("scrollViewDidEndScrollingAnimation:")]
        public void ScrollAnimationEnded(UICollectionView scrollView)
        {
            // Do nothing
        }

        /// <summary>
        /// Handles when the rotate of screen happens
        /// </summary>
        /// <param name="fromInterfaceOrientation"></param>
        public override void DidRotate(UIInterfaceOrientation fromInterfaceOrientation)
        {
            // Do nothing
        }
    }
}
