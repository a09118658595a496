/*
 * Hosts the main screen: a side menu area on the left, a tab area for dashboards, a navigation
 * view for sub-menus, and a bar with a full-screen button, all laid out with constraints built in
 * ParentViewInit. View models drive the screen through ViewModelDidUpdate. It creates the tabs and
 * main menu child controllers from the Main storyboard on first use and updates them afterwards.
 * Picking a main-menu item loads a NavigationMenuVM, which opens a menu navigation controller.
 * Picking a childless item there adds a dashboard to the shared TabsVM, while swipes and the menu
 * button change the margin and width constraints.
 */
using System;
using System.CodeDom.Compiler;

using Foundation;
using UIKit;
using CoreGraphics;

using GalteTec.Delegates;
using GalteTec.Helpers;
using GalteTec.Models;
using GalteTec.ViewModels;
using GalteTec.Networks;

namespace GalteTec.UI
{
    [Register ("MainVC")]
    public partial class MainVC : BaseVC<MainVM>, IMainMenuDelegate, INavigationMenuDelegate, IHiddenContentView
    {
        /// <summary>
        /// Views, child controllers and layout values are created in ParentViewInit or ViewDidLoad;
        /// each has a same-named private property that only reads or writes the field.
        /// </summary>
        private UIView _mainMenuAreaView;
        private UIView _mainMenuRightBorder;
        private UIView _tabContentView;
        private NSLayoutConstraint _mainMenuAreaWidthConstraint;
        private UIView _navigationView;
        private UIView _tabsView;
        private UIView _bar;
        private UIButton _buttonMenu;
        private UIImageView _backgroundImage;
        private UIImageView _shadowBackground;
        private UILabel _labelBar;
        private UILabel _welcomeLabel;
        private UIButton _fullScreenButton;
        private UIImageView _logoPlaneta;
        private TabsVC _tabsViewController;
        private MainMenuVC _mainMenuVC;
        private MenuNavigationController _menuNavigationController;
        private UIEdgeInsets _contentInsets;
        private float _mainMenuWidth;
        private float _mainMenuWidthMinimized;
        private float _mainMenuHeaderHeight;
        private string _logoTitle;
        private string _mainMenuTitle;
        private bool _mainMenuMinimized;
        private NSLayoutConstraint _marginLeft;
        private NSLayoutConstraint _marginRight;
        private NSLayoutConstraint _marginFullScreenButton;
        /// <summary>
        /// Shared tab list that starts with no dashboards; NavigationMenuItemSelected appends to it
        /// and then passes it back through ViewModelDidUpdate.
        /// </summary>
        private TabsVM<DashboardVM> _tabsVM = new TabsVM<DashboardVM>(new DashboardVM[0]);
        private Settings _settings = new Settings();
        private Repository _imageRepository = new Repository();
        private Repository _cellRepository = new Repository();
        private Repository _contentRepository = new Repository();

		/// <summary>
		/// The base class reaches this controller's root View through this property.
		/// </summary>
		protected override UIView ParentView
        {
            get
            {
                return View;
            }
            set
            {
                View = value;
            }
        }
        private UIView MainMenuAreaView
        {
            get
            {
                return _mainMenuAreaView;
            }
            set
            {
                _mainMenuAreaView = value;
            }
        }
        private UIView MainMenuRightBorder
        {
            get
            {
                return _mainMenuRightBorder;
            }
            set
            {
                _mainMenuRightBorder = value;
            }
        }
        private UIView TabContentView
        {
            get
            {
                return _tabContentView;
            }
            set
            {
                _tabContentView = value;
            }
        }

        private NSLayoutConstraint MainMenuAreaWidthConstraint
        {
            get
            {
                return _mainMenuAreaWidthConstraint;
            }
            set
            {
                _mainMenuAreaWidthConstraint = value;
            }
        }

        private UIView NavigationView
        {
            get
            {
                return _navigationView;
            }
            set
            {
                _navigationView = value;
            }
        }

        private UIView TabsView
        {
            get
            {
                return _tabsView;
            }
            set
            {
                _tabsView = value;
            }
        }

        private UIView Bar
        {
            get
            {
                return _bar;
            }
            set
            {
                _bar = value;
            }
        }

        private UIButton ButtonMenu
        {
            get
            {
                return _buttonMenu;
            }
            set
            {
                _buttonMenu = value;
            }
        }

        private UIImageView BackgroundImage
        {
            get
            {
                return _backgroundImage;
            }
            set
            {
                _backgroundImage = value;
            }
        }

        private UIImageView ShadowBackground
        {
            get
            {
                return _shadowBackground;
            }
            set
            {
                _shadowBackground = value;
            }
        }

        private UILabel LabelBar
        {
            get
            {
                return _labelBar;
            }
            set
            {
                _labelBar = value;
            }
        }

        private UILabel WelcomeLabel
        {
            get
            {
                return _welcomeLabel;
            }
            set
            {
                _welcomeLabel = value;
            }
        }

        private UIButton FullScreenButton
        {
            get
            {
                return _fullScreenButton;
            }
            set
            {
                _fullScreenButton = value;
            }
        }

        private UIImageView LogoPlaneta
        {
            get
            {
                return _logoPlaneta;
            }
            set
            {
                _logoPlaneta = value;
            }
        }
            
        private TabsVC TabsViewController
        {
            get
            {
                return _tabsViewController;
            }
            set
            {
                _tabsViewController = value;
            }
        }

        private MainMenuVC MainMenuVC
        {
            get
            {
                return _mainMenuVC;
            }
            set
            {
                _mainMenuVC = value;
            }
        }

        private MenuNavigationController MenuNavigationController
        {
            get
            {
                return _menuNavigationController;
            }
            set
            {
                _menuNavigationController = value;
            }
        }

		protected override UIEdgeInsets ContentInsets
        {
            get
            {
                return _contentInsets;
            }
            set
            {
                _contentInsets = value;
            }
        }

		private float MainMenuWidth
        {
            get
            {
                return _mainMenuWidth;
            }
            set
            {
                _mainMenuWidth = value;
            }
        }

		private float MainMenuWidthMinimized
        {
            get
            {
                return _mainMenuWidthMinimized;
            }
            set
            {
                _mainMenuWidthMinimized = value;
            }
        }

		private float MainMenuHeaderHeight
        {
            get
            {
                return _mainMenuHeaderHeight;
            }
            set
            {
                _mainMenuHeaderHeight = value;
            }
        }

		private string LogoTitle
        {
            get
            {
                return _logoTitle;
            }
            set
            {
                _logoTitle = value;
            }
        }

		private string MainMenuTitle
        {
            get
            {
                return _mainMenuTitle;
            }
            set
            {
                _mainMenuTitle = value;
            }
        }

		bool MainMenuMinimized
        {
            get
            {
                return _mainMenuMinimized;
            }
            set
            {
                _mainMenuMinimized = value;
            }
        }

        private NSLayoutConstraint MarginLeft
        {
            get
            {
                return _marginLeft;
            }
            set
            {
                _marginLeft = value;
            }
        }
        private NSLayoutConstraint MarginRight
        {
            get
            {
                return _marginRight;
            }
            set
            {
                _marginRight = value;
            }
        }
        private NSLayoutConstraint MarginFullScreenButton
        {
            get
            {
                return _marginFullScreenButton;
            }
            set
            {
                _marginFullScreenButton = value;
            }
        }

		/// <summary>
		/// Empties the image, cell and content repositories, each a separate Repository instance.
		/// </summary>
		private void ClearCache()
        {
            _imageRepository.RemoveAllItem();
            _cellRepository.RemoveAllItem();
            _contentRepository.RemoveAllItem();
        }

		/// <summary>
		/// Turns off the status-bar network indicator that ViewDidLoad switched on.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            UIApplication.SharedApplication.NetworkActivityIndicatorVisible = false;
            base.Dispose(disposing);
        }

		public override void ViewDidLoad()
        {
            // The indicator is shown before base setup runs and stays on until Dispose.
            UIApplication.SharedApplication.NetworkActivityIndicatorVisible = true;
            base.ViewDidLoad();

            // On this first call TabsViewController is still null, so the tabs controller is
            // created and embedded rather than asked to load a tab.
            ViewModelDidUpdate(_tabsVM);
            // The new MainMenuVM starts loading the menu from the API in its constructor, and the
            // main menu controller receives it at once, possibly before that load has finished.
            ViewModelDidUpdate(new MainMenuVM());

            // Both swipe recognizers are attached to the whole root view.
            var SwipeRight = new UISwipeGestureRecognizer(this.HandleSwipeRight);
            SwipeRight.Direction = UISwipeGestureRecognizerDirection.Right;
            View.AddGestureRecognizer(SwipeRight);

            var SwipeLeft = new UISwipeGestureRecognizer(this.HandleSwipeLeft);
            SwipeLeft.Direction = UISwipeGestureRecognizerDirection.Left;
            View.AddGestureRecognizer(SwipeLeft);
        }

		/// <summary>
		/// Toggles between the normal layout and one shifted by the screen width divided by 1.7;
		/// see SetMarginsForX.
		/// </summary>
		void HandleSwipeRight()
        {
			SetMarginsForX();
        }

		/// <summary>
		/// Moves the menu area a full screen width past the left edge and extends the tab area's
		/// right edge by the same amount; a later right swipe finds both constants non-zero and
		/// resets them to 0.
		/// </summary>
		void HandleSwipeLeft()
        {
			var width = UIScreen.MainScreen.Bounds.Width;
			this.MarginLeft.Constant = -width;
			this.MarginRight.Constant = width;
        }

		protected override void ViewModelWillUpdate(BaseVM viewModel)
        {
			
        }

		/// <summary>
		/// Chooses a branch by the concrete view model type; view models of any other type are
		/// ignored.
		/// </summary>
		protected override void ViewModelDidUpdate (BaseVM viewModel)
        {
			switch (viewModel)
			{
				case TabsVM<DashboardVM> tabsVm:
					// Only the first tabs update creates and embeds TabsVC; later updates ask the
					// existing controller to load the current tab.
					if(TabsViewController == null)
					{
						var storyboard = UIStoryboard.FromName("Main", null);
						TabsViewController = storyboard.InstantiateViewController("TabsVC") as TabsVC;
						TabsViewController.ViewModel = tabsVm;
                        // Removes the view at index 1, so TabsView must already have at least two
                        // subviews; ParentViewInit adds two to it.
                        TabsView.Subviews[1].RemoveFromSuperview();
						TabsView.AddSubview(TabsViewController.View);
						TabsViewController.View.TranslatesAutoresizingMaskIntoConstraints = false;

						// Pins the embedded view to all four edges of TabsView so it fills the tab
						// area.
						NSLayoutConstraint.ActivateConstraints(
							new NSLayoutConstraint[]
							{
								NSLayoutConstraint.Create(TabsViewController.View, NSLayoutAttribute.Top, NSLayoutRelation.Equal,TabsView, NSLayoutAttribute.Top, 1, 0),
								NSLayoutConstraint.Create(TabsViewController.View, NSLayoutAttribute.Bottom, NSLayoutRelation.Equal, TabsView, NSLayoutAttribute.Bottom, 1, 0),
								NSLayoutConstraint.Create(TabsViewController.View, NSLayoutAttribute.Left, NSLayoutRelation.Equal, TabsView, NSLayoutAttribute.Left, 1, 0),
                                NSLayoutConstraint.Create(TabsViewController.View, NSLayoutAttribute.Right, NSLayoutRelation.Equal, TabsView, NSLayoutAttribute.Right, 1, 0)
							});
					}
					else
					{
						TabsViewController.LoadNewTab(tabsVm.CurrentTabVM, true);
					}
					break;
			    case MainMenuVM mainMenuVm:
					// The menu controller is created once; later MainMenuVM updates reuse it and
					// only call InitializateOrUpdate.
					if (MainMenuVC == null)
					{
						var storyboard = UIStoryboard.FromName("Main", null);
						MainMenuVC = storyboard.InstantiateViewController("MainMenuVC") as MainMenuVC;
                        MainMenuVC.MainMenuDelegate = this;
						// A view already in the menu area is removed before the menu controller's
						// view takes its place; the length check keeps an empty area from failing
						// on index 0.
						if(MainMenuAreaView.Subviews.Length > 0)
                            MainMenuAreaView.Subviews[0].RemoveFromSuperview();
						MainMenuAreaView.AddSubview(MainMenuVC.View);
						MainMenuVC.View.TranslatesAutoresizingMaskIntoConstraints = false;

						NSLayoutConstraint.ActivateConstraints(
							new NSLayoutConstraint[]
							{
								NSLayoutConstraint.Create(MainMenuVC.View, NSLayoutAttribute.Top, NSLayoutRelation.Equal, MainMenuAreaView,  NSLayoutAttribute.Top, 1, 0),
								NSLayoutConstraint.Create(MainMenuVC.View, NSLayoutAttribute.Bottom, NSLayoutRelation.Equal, MainMenuAreaView, NSLayoutAttribute.Bottom, 1, 0),
								NSLayoutConstraint.Create(MainMenuVC.View, NSLayoutAttribute.Left, NSLayoutRelation.Equal,MainMenuAreaView, NSLayoutAttribute.Left, 1, 0),
								NSLayoutConstraint.Create(MainMenuVC.View, NSLayoutAttribute.Right, NSLayoutRelation.Equal, MainMenuAreaView, NSLayoutAttribute.Right, 1, 0)
							});
					}
                    // Runs on both the first and later updates, passing the menu area and
                    // MainMenuTitle along with the view model.
                    MainMenuVC.InitializateOrUpdate(mainMenuVm, MainMenuAreaView, MainMenuTitle);
					break;
				// Unlike the other two cases, a new MenuNavigationController is taken from the
				// storyboard on every update, replacing the one held in the field.
				case NavigationMenuVM navigationMenuVM:
					var menuStoryboard = UIStoryboard.FromName("Main", null);
					MenuNavigationController = menuStoryboard.InstantiateViewController("MenuNavigationController") as MenuNavigationController;
                    // This controller is passed as the delegate, along with the navigation outlet
                    // view, the loaded cells, the parent id and the outlet's current width.
                    MenuNavigationController.InitializateOrUpdate(this, NavigationView, navigationMenuVM.MenuCellVMs, navigationMenuVM.ParentUUID, this.navigationView.Frame.Width);
					break;
			}
        }


		/// <summary>
		/// Copies the designer outlets into the working properties, then builds the extra views and
		/// the constraints that later code adjusts.
		/// </summary>
		protected override void ParentViewInit()
        {
            TabsView = contentView;
            WelcomeLabel = labelUserName;
            ButtonMenu = menuButton;
            NavigationView = navigationView;
            Bar = new UIView();
            LabelBar = new UILabel();
            FullScreenButton = new UIButton();
            // Bar holds the account label and the full-screen button; the bar and menu area sit on
            // the root view, while the border and tab content views go inside TabsView.
            Bar.AddSubviews(LabelBar, FullScreenButton);
            MainMenuAreaView = new UIView();
            MainMenuRightBorder = new UIView();
            TabContentView = new UIView();
            TabsView.AddSubviews(MainMenuRightBorder, TabContentView);
            View.AddSubviews(Bar, MainMenuAreaView);
            TabsView.TranslatesAutoresizingMaskIntoConstraints = false;
            FullScreenButton.TranslatesAutoresizingMaskIntoConstraints = false;
            MainMenuAreaView.TranslatesAutoresizingMaskIntoConstraints = false;
            // Full and minimized menu widths in points; MinimizeOrMaximizeMenu switches the width
            // constraint between them.
            MainMenuWidth = 320;
            MainMenuWidthMinimized = 64;
            // Width-only constraint: with no second item, its constant of 320 is the width itself.
            MainMenuAreaWidthConstraint = NSLayoutConstraint.Create(MainMenuAreaView, NSLayoutAttribute.Width, NSLayoutRelation.Equal, 1, MainMenuWidth);
            // MarginLeft and MarginRight start at 0, which the swipe and rotate handlers treat as
            // the unshifted layout.
            MarginLeft = NSLayoutConstraint.Create(MainMenuAreaView, NSLayoutAttribute.Left, NSLayoutRelation.Equal, View, NSLayoutAttribute.Left, 1, 0);
            MarginRight = NSLayoutConstraint.Create(TabsView, NSLayoutAttribute.Right, NSLayoutRelation.Equal, View, NSLayoutAttribute.Right, 1, 0);
            MarginFullScreenButton = NSLayoutConstraint.Create(FullScreenButton, NSLayoutAttribute.Left, NSLayoutRelation.Equal, Bar, NSLayoutAttribute.Left, 1, 0);
            // These four are kept in fields because their constants change later; the embedding
            // constraints for the child views are not kept.
            NSLayoutConstraint.ActivateConstraints(new[] { MainMenuAreaWidthConstraint, MarginLeft, MarginRight, MarginFullScreenButton });

            _tabsView.BackgroundColor = UIColor.White;
            _mainMenuAreaView.BackgroundColor = UIColor.White;
            _mainMenuRightBorder.BackgroundColor = UIColor.Gray;
            _tabContentView.BackgroundColor = UIColor.White;
			_bar.BackgroundColor = UIColor.Clear;
			LabelBar.TextColor = UIColor.White;
		    // Shows the login stored in Settings by AuthorizationVM.SaveUsersData.
		    WelcomeLabel.Text = Settings.LoginUser;

            FullScreenButton.HorizontalAlignment = UIControlContentHorizontalAlignment.Left;
            FullScreenButton.SetImage(UIImage.FromBundle("menu"), UIControlState.Normal);
            FullScreenButton.SetTitle(null, UIControlState.Normal);

            _fullScreenButton.UserInteractionEnabled = true;
            _fullScreenButton.TouchUpInside += FullScreen_TouchUpInside;

            // The account name is shown in the bar and also copied into Settings.
            LabelBar.Text = ViewModel.AccountName;
            Settings.AccountName = ViewModel.AccountName;
        }

		/// <summary>
		/// Rotation toggles the swipe margins only while the menu is minimized, flipping between
		/// shifted and unshifted.
		/// </summary>
		public override void WillRotate(UIInterfaceOrientation toInterfaceOrientation, double duration)
        {
			base.WillRotate(toInterfaceOrientation, duration);
			if (MainMenuMinimized)
                SetMarginsForX();
        }

		void SetMarginsForX()
        {
			var width = UIScreen.MainScreen.Bounds.Width;
			// The left and full-screen button margins share one value: if MarginLeft is 0, both
			// become -width/1.7, otherwise both return to 0; for a 1024-point screen that is about
			// -602.35.
			this.MarginLeft.Constant = MarginFullScreenButton.Constant = (this.MarginLeft.Constant == 0 ? -width / 1.7f : 0);
			// MarginRight toggles on its own constant between 0 and width/1.7, so the two sides
			// move together only while both start in the same state.
			this.MarginRight.Constant = (this.MarginRight.Constant == 0 ?  width / 1.7f : 0);
        }

		void LogoButton_TouchUpInside(object sender, EventArgs e)
        {
            UIApplication.SharedApplication.OpenUrl(new NSUrl("itms-apps://" + _settings.AddressURL), new NSDictionary(), null);
		}

		/// <summary>
		/// Flips the status bar between hidden and shown with a slide animation.
		/// </summary>
		void FullScreen_TouchUpInside(object sender, EventArgs e)
        {
            UIApplication.SharedApplication.SetStatusBarHidden(!UIApplication.SharedApplication.StatusBarHidden, UIStatusBarAnimation.Slide);
        }

		/// <summary>
		/// The flag starts false, so the first call narrows the menu to 64 points and the next call
		/// restores it to 320.
		/// </summary>
		void MinimizeOrMaximizeMenu()
        {
            _mainMenuMinimized = !_mainMenuMinimized;
            _mainMenuAreaWidthConstraint.Constant = _mainMenuMinimized ? _mainMenuWidthMinimized : _mainMenuWidth;
        }

        /// <summary>
        /// The NavigationMenuVM starts loading in its constructor, and its DidUpdate points back at
        /// ViewModelDidUpdate so the navigation menu opens when loading ends.
        /// </summary>
        public void MainMenuItemSelected(MainMenuItem mainMenuItem)
        {
                var navigationMenuVM = new NavigationMenuVM(mainMenuItem.Title, mainMenuItem.UUID);
                navigationMenuVM.DidUpdate = ViewModelDidUpdate;
                // If loading finished before DidUpdate was assigned, the callback found no
                // handler, so the view model is shown directly; ViewState 0 means still loading.
                if (navigationMenuVM.ViewState != BaseVM.ViewStateLoading)
                    ViewModelDidUpdate(navigationMenuVM);
        }

		public void NavigationMenuItemSelected(NavigationItem navigationItem)
        {
            // Items with children open a deeper level in the menu navigation controller, which
            // exists only after an earlier navigation-menu update; childless items open as
            // dashboard tabs.
            if(navigationItem.NumberChildren != 0)
            {
                _menuNavigationController.PushMenu(new NavigationMenuVM(navigationItem.Name, navigationItem.RefID));
            }
            else
            {
                // The dashboard URL is the global session's root folder URL for the item's RefID,
                // and the item's enum type is stored as an int.
                _tabsVM.AddTab(new DashboardVM(new NSUrl(AppContext.GlobalSession.GetRootFolderURL(navigationItem.RefID)), navigationItem.Name, navigationItem.RefID) { Type = (int)navigationItem.Type });
                // The tabs controller already exists after ViewDidLoad, so this call loads the
                // current tab instead of rebuilding the controller.
                ViewModelDidUpdate(_tabsVM);
            }
        }

		partial void MenuButton_TouchUpInside(UIButton sender)
        {
			MinimizeOrMaximizeMenu();
        }

		/// <summary>
		/// Called through IHiddenContentView and toggles the menu width the same way the menu
		/// button does.
		/// </summary>
		public void HiddenContentView()
        {
			MinimizeOrMaximizeMenu();
        }
    }
}
