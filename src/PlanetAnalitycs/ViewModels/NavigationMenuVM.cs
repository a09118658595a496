/*
 * Holds one level of the navigation menu. The title-and-items constructor builds cells directly
 * and loads nothing. The title-and-root constructor stores the parent id and starts fetching that
 * level's items from ApiController. When the fetch ends, the cells are built, ViewState is set,
 * and DidUpdate is raised.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Newtonsoft.Json;

using GalteTec.Enums;
using GalteTec.Models;
using GalteTec.Networks;

namespace GalteTec.ViewModels
{
    public class NavigationMenuVM : BaseVM
    {
        private string _parentUUID;
        private string _title;
        private NavigationItemCellVM[] _menuItemVMs;

        public string ParentUUID
        {
            get
            {
                return _parentUUID;
            }
            set
            {
                _parentUUID = value;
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
                _title = value;
            }
        }

		public NavigationItemCellVM[] MenuCellVMs
        {
            get
            {
                return _menuItemVMs;
            }
            set
            {
                _menuItemVMs = value;
            }
        }

        /// <summary>
        /// This path sets no ParentUUID and leaves ViewState at its default loading value.
        /// </summary>
        public NavigationMenuVM(string title, NavigationItem[] navigationItems)
        {
            _title = title;
            _menuItemVMs = navigationItems.Select(item => new NavigationItemCellVM(item)).ToArray();
        }

        public NavigationMenuVM(string title, string rootUUID)
        {
            _title = title;
            _parentUUID = rootUUID;
            // Started without awaiting, so DidUpdate may fire before a handler is attached;
            // callers check ViewState afterwards.
            _ = LoadApplicationMenu();
        }

        public async Task LoadApplicationMenu()
        {

            NavigationItem[] items = await ApiController.Instance.GetNavigationMenu(_parentUUID);

            // A childless item of type Folder gets its ParentId as the cell's id; every other item
            // keeps its own Type and RefID. For example, an empty folder with ParentId "p" yields
            // a Folder cell with id "p", while a folder with 3 children keeps its RefID.
            _menuItemVMs = items?.Select(item => new NavigationItemCellVM(item,
                        item?.NumberChildren == 0 && item?.Type == ContentType.Folder ? ContentType.Folder :
                        item?.Type,
                        item?.NumberChildren == 0 && item?.Type == ContentType.Folder ? item?.ParentId :
                        item?.RefID
                    )).ToArray();
            // A null item array leaves MenuCellVMs null and sets the error state.
            ViewState = items == null ? ViewStateError : ViewStateLoaded;

			DidUpdate?.Invoke(this);
        }
    }
}
