using System;
using System.Linq;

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

        public NavigationMenuVM(string title, NavigationItem[] navigationItems)
        {
            _title = title;
            _menuItemVMs = navigationItems.Select(item => new NavigationItemCellVM(item)).ToArray();
        }

        public NavigationMenuVM(string title, string rootUUID)
        {
            _title = title;
            _parentUUID = rootUUID;
            GetNavigationItems();
        }

        public async void GetNavigationItems()
        {

            NavigationItem[] items = await ApiController.Instance.GetNavigationMenu(_parentUUID);

            _menuItemVMs = items?.Select(item => new NavigationItemCellVM(item,
                        item?.Obj_ref?.DynamicContentCount == 0 && item?.Childrens?.Count == 0 && item?.Obj_ref?._ContentTypeUUID == ContentType.ContentType_Section ? item?.Parent?.Obj_ref?._ContentTypeUUID :
                        item?.Obj_ref?._ContentTypeUUID,
                        item?.Obj_ref?.DynamicContentCount == 0 && item?.Childrens?.Count == 0 && item?.Obj_ref?._ContentTypeUUID == ContentType.ContentType_Section ? item?.Parent?.Obj_ref?.UUID :
                        item?.Obj_ref?.UUID
                    )).ToArray();

			DidUpdate?.Invoke(this);
        }
    }
}
