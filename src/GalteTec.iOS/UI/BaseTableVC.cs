using System;
using Foundation;
using UIKit;
using GalteTec.ViewModels;

namespace GalteTec.UI
{
    /// <summary>
    /// Base class for view controllers that list their view model's cell view models in a table
    /// </summary>
    public abstract class BaseTableVC<VM, TCell, TCellVM> : BaseVC<VM> where VM : BaseVM where TCell : UITableViewCell where TCellVM : BaseVM
    {
        private UITableView tableView;

        protected abstract string CellIdentifier { get; }

        /// <summary>
        /// The cell view models shown, one row each
        /// </summary>
        protected abstract TCellVM[] CellVMs { get; }

        protected virtual UITableView TableView
        {
            get
            {
                return tableView;
            }
            set
            {
                tableView = value;
                tableView.Source = new TableSource(this);
            }
        }

        /// <summary>
        /// The user tapped the row
        /// </summary>
        /// <param name="indexPath">Index path.</param>
        protected virtual void CellSelected(NSIndexPath indexPath)
        {
        }

        private class TableSource : UITableViewSource
        {
            private readonly BaseTableVC<VM, TCell, TCellVM> owner;

            public TableSource(BaseTableVC<VM, TCell, TCellVM> owner)
            {
                this.owner = owner;
            }

            public override int RowsInSection(UITableView tableview, int section)
            {
                return owner.CellVMs?.Length ?? 0;
            }

            public override UITableViewCell GetCell(UITableView tableView, NSIndexPath indexPath)
            {
                return (TCell)Activator.CreateInstance(typeof(TCell), owner.CellVMs[indexPath.Row]);
            }

            public override void RowSelected(UITableView tableView, NSIndexPath indexPath)
            {
                owner.CellSelected(indexPath);
            }
        }
    }
}
