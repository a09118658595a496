using UIKit;
using System;
using CoreGraphics;
using Foundation;
using GalteTec.ViewModels;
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
        /// Holds the controller of the open tab; only its view is kept in the hierarchy.
        /// </summary>
        private VC currentViewController;
        private bool didOpen;
        private int openTabIndex;

        /// <summary>
        /// Collection view layout
        /// </summary>
        protected override UICollectionViewLayout CollectionViewLayout
        {
            // Any assigned layout is discarded, so the collection view keeps whatever layout it
            // already has.
            set
            {
            }
        }

        /// <summary>
        /// Represents the selected tab dashboard view controller
        /// </summary>
        protected virtual VC CurrentViewController
        {
            get
            {
                return currentViewController;
            }
            set
            {
                // The previous tab's view is removed before the swap, so two tab contents never
                // stack; assigning null just clears it.
                currentViewController?.View.RemoveFromSuperview();
                currentViewController = value;
                if (currentViewController != null)
                    View.AddSubview(currentViewController.View);
            }
        }

        /// <summary>
        /// Whether or not a tab is currently open
        /// </summary>
        public bool DidOpen
        {
            get
            {
                return didOpen;
            }
            set
            {
                didOpen = value;
            }
        }

        /// <summary>
        /// The current open tab's index in the collection of tabs
        /// </summary>
        public int OpenTabIndex
        {
            get
            {
                return openTabIndex;
            }
            set
            {
                openTabIndex = value;
            }
        }

        /// <summary>
        /// One tab cell a tab
        /// </summary>
        protected override TabCellVM[] CellVMs
        {
            get
            {
                return ViewModel.TabCellVMs;
            }
        }

        /// <summary>
        /// Load a new tab
        /// </summary>
        /// <param name="viewModel"></param>
        /// <param name="shouldSelect">Should auto select it</param>
        public void LoadNewTab(VCM viewModel, bool shouldSelect)
        {
            // Reloading first makes the new tab's cell exist before it is opened.
            CollectionView.ReloadData();
            if (shouldSelect)
                OpenTab(viewModel);
        }

        /// <summary>
        /// Open the tab that corresponds to the view model
        /// </summary>
        /// <param name="viewModel">this is the view model that corresponds to the tab that was selected</param>
        public virtual void OpenTab(VCM viewModel)
        {
            // The view model must already be in ContentVMs; otherwise IndexOf gives -1 and the
            // index lookup fails.
            OpenTab(ViewModel.ContentVMs.IndexOf(viewModel));
        }

        /// <summary>
        /// Open a tab based on index number
        /// </summary>
        /// <param name="tabIndex"></param>
        public virtual void OpenTab(int tabIndex)
        {
            // A fresh controller is built on every open, so VC needs a public parameterless
            // constructor.
            var viewController = Activator.CreateInstance<VC>();
            viewController.ViewModel = ViewModel.ContentVMs[tabIndex];
            CurrentViewController = viewController;
            OpenTabIndex = tabIndex;
            DidOpen = true;
            // Called after OpenTabIndex and DidOpen are updated, so overrides see the new state.
            DidOpenTab(tabIndex);
        }


        /// <summary>
        /// Select the desired cell based on, VM.Title
        /// </summary>
        /// <param name="viewModel"></param>
        public virtual void CloseTab(TabCellVM viewModel)
        {
            // A view model not in TabCellVMs gives -1 here.
            CloseTab(Array.IndexOf(ViewModel.TabCellVMs, viewModel));
        }

        /// <summary>
        /// Remove the tab at the corresponding index
        /// </summary>
        /// <param name="tabIndex"></param>
        public virtual void CloseTab(int tabIndex)
        {
            // Runs before removal, so the index still refers to the tab being closed.
            WillCloseTab(tabIndex);
            ViewModel.RemoveTab(ViewModel.ContentVMs[tabIndex]);
            CollectionView.ReloadData();
            // Closing a tab left of the open one shifts it down; e.g. tab 3 open, close 1, it
            // becomes 2.
            if (tabIndex < OpenTabIndex)
                OpenTabIndex--;
            else if (tabIndex == OpenTabIndex && ViewModel.ContentVMs.Count > 0)
                OpenTab(Math.Min(tabIndex, ViewModel.ContentVMs.Count - 1));
            else if (tabIndex == OpenTabIndex)
            {
                // No tabs remain, so the content view is cleared and nothing counts as open.
                CurrentViewController = null;
                DidOpen = false;
            }
        }

        /// <summary>
        /// Runs when the selected tab is opened.
        /// </summary>
        /// <param name="tabIndex">Tab index that was opened</param>
        public virtual void DidOpenTab(int tabIndex)
        {
        }

        /// <summary>
        /// This runs whenever a tab selected is about to be closed.
        /// </summary>
        /// <param name="tabIndex">Index of tab that was unselected</param>
        public virtual void WillCloseTab(int tabIndex)
        {
        }
        /// <summary>
        /// Handles selecting the tab the user selected
        /// </summary>
        /// <param name="indexPath">Index path.</param>
        protected override void CellSelected(NSIndexPath indexPath)
        {
            // Assumes cell rows match ContentVMs positions one to one.
            OpenTab(indexPath.Row);
        }

        /// <summary>
        /// Handles doing things after the tab cell loads
        /// </summary>
        /// <param name="cell">Cell.</param>
        /// <param name="indexPath">Index path.</param>
        protected override void CellAfterLoad(TabCVCell cell, NSIndexPath indexPath)
        {
            // Lets the cell's close action reach CloseTab(TabCellVM).
            cell.TabDelegate = this;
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
