/*
 * Wraps one main-menu entry for display: the constructor builds a MainMenuItem from the title,
 * uuid and child count, and keeps the type and child count beside it.
 */
using System;

using GalteTec.Enums;
using GalteTec.Models;

namespace GalteTec.ViewModels
{
    public class MainMenuCellVM : BaseVM
    {
		MainMenuItem _item;
		ContentType _type;
		int _countChildrens;

        public MainMenuItem Item
        {
            get
            {
                return _item;
            }
            set
            {
                this._item = value;
            }
        }
        
		public string Title
        {
            get
            {
                // Reads through to the wrapped item, so this throws if Item was set to null.
                return _item.Title;
            }
        }

		public ContentType Type
        {
            get
            {
                return _type;
            }
            set
            {
                this._type = value;
            }
        }

		public int CountChildrens
        {
            get
            {
                return _countChildrens;
            }
            set
            {
                this._countChildrens = value;
            }
        }

		public override void Dispose ()
		{
			
        }

        public MainMenuCellVM(string title, string uuid, ContentType type, int countChildrens)
        {
            this._item = new MainMenuItem(title, countChildrens, uuid);
            this._type = type;
            // The child count is stored both here and inside the MainMenuItem; setting
            // CountChildrens later changes only this copy.
            this._countChildrens = countChildrens;
        }
    }
}
