/*
 * Represents one tab: a title, a selection flag and a type, plus the content view model whose
 * ContentID decides tab identity.
 */
using System;

namespace GalteTec.ViewModels
{
    public partial class TabCellVM : BaseVM, IEquatable<TabCellVM>
    {
		private string _title;
        private BaseTabContentVM _tabContentVM;

		/// <summary>
		/// Reads through to the content view model, so a tab whose content is null throws here.
		/// </summary>
		string ContentID
        {
            get
            {
				return _tabContentVM.ContentID;
            }
        }

		public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                this._title = value;
            }
        }

        public bool IsSelected { get; set; }

        public int Type { get; set; }

		public BaseTabContentVM TabContentVM
        {
            get
            {
                return _tabContentVM;
            }
            set
            {
                this._tabContentVM = value;
            }
        }

        public bool Equals(TabCellVM other)
        {
            // Two tabs are equal when their content IDs match, whatever their titles or selection
            // state.
            return other != null && ContentID == other.ContentID;
        }

		public override void Dispose ()
		{
        }

		public TabCellVM(string title, BaseTabContentVM tabContentVM)
        {
            this._title = title;
            this._tabContentVM = tabContentVM;
        }
    }
}
