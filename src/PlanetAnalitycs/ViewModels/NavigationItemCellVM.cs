/*
 * Wraps a NavigationItem for a table cell and exposes its name, content type and child count as
 * read-through properties.
 */
using System;
using GalteTec.Enums;
using GalteTec.Models;

namespace GalteTec.ViewModels
{
    public class NavigationItemCellVM : BaseVM
    {
        private NavigationItem _item;

        public NavigationItem Item
        { 
            get
            {
                return _item;
            }
            set
            {
                _item = value;
            }

        }

        /// <summary>
        /// These read _item each time, so they throw if Item is null and reflect later changes to
        /// the item.
        /// </summary>
        public string ItemName => _item.Name;

        public ContentType Type => _item.Type; 

        public int NumberChildren => _item.NumberChildren;

        public override void Dispose()
        {
            
        }

        public NavigationItemCellVM(NavigationItem item)
        {
            Item = item;
        }

        public NavigationItemCellVM(NavigationItem item, ContentType? type, string uuid) : this(item)
        {
        }
    }
}
