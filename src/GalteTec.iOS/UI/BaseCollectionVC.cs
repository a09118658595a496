/*
 * Base for controllers that show an array of cell view models in a collection view. Assigning
 * CollectionView attaches a source that reads CellVMs afresh on every count and cell request. Each
 * cell is built by passing its cell view model to the TCell constructor, and is then handed to
 * CellAfterLoad. Taps are passed on to CellSelected.
 */
using System;
using Foundation;
using UIKit;
using GalteTec.ViewModels;

namespace GalteTec.UI
{
    /// <summary>
    /// Base class for view controllers that show their view model's cell view models in a collection view
    /// </summary>
    public abstract class BaseCollectionVC<VM, TCell, TCellVM> : BaseVC<VM> where VM : BaseVM where TCell : UICollectionViewCell where TCellVM : BaseVM
    {
        private UICollectionView collectionView;
        private UICollectionViewLayout collectionViewLayout;

        /// <summary>
        /// The cell view models shown, one cell each
        /// </summary>
        protected abstract TCellVM[] CellVMs { get; }

        protected virtual UICollectionViewLayout CollectionViewLayout
        {
            get
            {
                return collectionViewLayout;
            }
            set
            {
                collectionViewLayout = value;
            }
        }

        protected virtual UICollectionView CollectionView
        {
            get
            {
                return collectionView;
            }
            set
            {
                collectionView = value;
                // Any collection view assigned here gets its data from this controller. The value
                // must not be null, because its Source is set at once.
                collectionView.Source = new CollectionSource(this);
            }
        }

        protected virtual void CellSelected(NSIndexPath indexPath)
        {
        }

        protected virtual void CellAfterLoad(TCell cell, NSIndexPath indexPath)
        {
        }

        private class CollectionSource : UICollectionViewSource
        {
            private readonly BaseCollectionVC<VM, TCell, TCellVM> owner;

            public CollectionSource(BaseCollectionVC<VM, TCell, TCellVM> owner)
            {
                this.owner = owner;
            }

            public override int GetItemsCount(UICollectionView collectionView, int section)
            {
                // A null CellVMs counts as zero items, so the collection can be asked for its
                // items before the view model has any cells.
                return owner.CellVMs?.Length ?? 0;
            }

            public override UICollectionViewCell GetCell(UICollectionView collectionView, NSIndexPath indexPath)
            {
                // A new cell is built for every request rather than dequeued. TCell needs a public
                // constructor that takes the cell view model. Only Row indexes CellVMs; the
                // section is ignored.
                var cell = (TCell)Activator.CreateInstance(typeof(TCell), owner.CellVMs[indexPath.Row]);
                // This runs before the cell goes back to the collection view, so a subclass can
                // finish wiring it here, for example by setting a tab cell's delegate.
                owner.CellAfterLoad(cell, indexPath);
                return cell;
            }

            public override void ItemSelected(UICollectionView collectionView, NSIndexPath indexPath)
            {
                // The index path is passed on unchanged; the base CellSelected does nothing.
                owner.CellSelected(indexPath);
            }
        }
    }
}
