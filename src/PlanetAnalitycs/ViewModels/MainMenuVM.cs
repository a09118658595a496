/*
 * Holds the main menu's cell view models, either built directly from given items or loaded by the
 * parameterless constructor from ApiController, which then sets ViewState and raises DidUpdate.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using GalteTec.Enums;
using GalteTec.Models;
using GalteTec.Networks;

namespace GalteTec.ViewModels
{
    public class MainMenuVM : BaseVM
    {       
        private MainMenuCellVM[] _menuCellVMs;

		public MainMenuCellVM[] MenuCellVMs
        {
            get
            {
                return _menuCellVMs;
            }
            set
            {
                _menuCellVMs = value;
            }
        }

		public MainMenuVM(MainMenuItem[] menuItems)
        {
            _menuCellVMs = menuItems.Select(item => new MainMenuCellVM(item.Title, item.UUID, item.Type, item.CountChildrens)).ToArray();
        }

		public MainMenuVM()
        {
            // The load starts without being awaited; until it finishes, ViewState keeps its
            // default of 0, ViewStateLoading.
            _ = this.LoadApplicationMenu();
		}

		public async Task LoadApplicationMenu()
        {
            MainMenuItem[] items = await ApiController.Instance.GetMainMenu();
            // A null result leaves MenuCellVMs null and marks the state as error, while an empty
            // array counts as loaded.
            _menuCellVMs = items == null ? null : items
                .Select(item => new MainMenuCellVM(item.Title, item.UUID, item.Type, item.CountChildrens))
                .ToArray();
            ViewState = items == null ? ViewStateError : ViewStateLoaded;

            DidUpdate?.Invoke(this);
        }
    }
}
