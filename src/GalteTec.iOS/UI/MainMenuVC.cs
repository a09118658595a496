using System;
using System.CodeDom.Compiler;

using CoreGraphics;
using Foundation;
using GalteTec.ViewModels;
using GalteTec.Primitives;
using UIKit;
using GalteTec.Lib;
using GalteTec.Models;

namespace GalteTec.UI
{
	[Register("MainMenuVC")]
	internal class MainMenuVC : BaseTableVC<MainMenuVM, MainMenuTVCell, MainMenuCellVM>
	{
		private UIView parentView;
		private UITableView menuTableView;
		private UIActivityIndicatorView spinner;
		private UIButton buttonLoad;
		private int widthTextMenuItem;
		private int sizeTextMenuItem;
		private int marginItemMenu;
		private IMainMenuDelegate mainMenuDelegate;

		protected override string CellIdentifier
		{
			get { return ("MainMenuTVCell"); }
		}

		protected override UIView ParentView
		{
			set
			{
				this.parentView = value;
			}
		}

		protected override UITableView TableView
		{
			set
			{
				this.menuTableView = value;
				base.TableView = value;
			}
		}

		protected override MainMenuCellVM[] CellVMs
		{
			get { return this.ViewModel.MenuCellVMs; }
		}
		private UIActivityIndicatorView Spinner
		{
			set
			{
				this.spinner = value;
			}
		}
		protected UIButton ButtonLoad
		{
			set
			{
				this.buttonLoad = value;
			}
		}
		protected override UIEdgeInsets ContentInsets
		{
			set
			{
				base.ContentInsets = value;
			}
		}
		private int WidthTextMenuItem
		{
			set
			{
				this.widthTextMenuItem = value;
			}
		}
		private int SizeTextMenuItem
		{
			set
			{
				this.sizeTextMenuItem = value;
			}
		}
		private int MarginItemMenu
		{
			set
			{
				this.marginItemMenu = value;
			}
		}

		public IMainMenuDelegate MainMenuDelegate
		{
			set
			{
				this.mainMenuDelegate = value;
			}
		}

		/// <summary>
		/// Manually clean up for exceptions from forms that throw within their construct methods.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (this.parentView != null)
			{
				base.Dispose(disposing);
			}
		}

		protected override void ParentViewInit()
		{
			this.parentView = new UIView();
			this.parentView.Frame = this.ViewFactory.FullFrame;
			this.parentView.BackgroundColor = UIColor.White;
			this.ContentInsets = new UIEdgeInsets(PaddingFactory.TopBarInset, PaddingFactory.DefaultInset, PaddingFactory.DefaultInset, PaddingFactory.DefaultInset);
			this.View.AddSubview(this.parentView);
		}

		public override void ViewDidLoad()
		{
			base.ViewDidLoad();
			this.TableView = ViewFactory.CreateTable(this.ParentView.Frame, this.ContentInsets);
			this.menuTableView.Hidden = true;
			this.menuTableView.AlwaysBounceVertical = false;
			this.ParentView.AddSubview(this.menuTableView);
			UIEdgeInsets spinnerInsets = new UIEdgeInsets(
			0,
			(this.ContentInsets.Left * 2) + (PaddingFactory.MaxControlHeight / 2),
		   this.ContentInsets.Bottom + (PaddingFactory.MaxControlHeight / 2),
		   0
			);
			this.spinner = ViewFactory.CreateSpinner(this.ParentView.Frame, spinnerInsets);
			this.spinner.Hidden = true;
			this.ParentView.AddSubview(this.spinner);
			UIEdgeInsets buttonInsets = new UIEdgeInsets(
			0,
				this.ContentInsets.Left * 2,
				this.ContentInsets.Bottom + PaddingFactory.MaxControlHeight,
				0
				);
			this.buttonLoad = ViewFactory.CreateSecondaryButtonRounded(this.ParentView.Frame, buttonInsets);
			int buttonLoadHeight = (int)(this.buttonLoad.Frame.Height);
			this.buttonLoad.Hidden = true;
			int viewWidth = (int)(this.TableView.Frame.Width - (this.ContentInsets.Left * 2) - (buttonLoadHeight * 7));
			this.widthTextMenuItem = (int)(viewWidth * 3f / 5f);
			this.sizeTextMenuItem = (int)(this.widthTextMenuItem / 3f);
			this.marginItemMenu = (int)((viewWidth - (this.widthTextMenuItem * 3f)) / 8f);
			this.ParentView.AddSubview(this.buttonLoad);
			this.buttonLoad.TouchUpInside += ButtonLoad_TouchUpInside;
		}

		protected override void ViewModelWillUpdate(BaseVM viewModel)
		{
			this.ParentView.Hidden = true;
		}

		protected override void ViewModelDidUpdate(BaseVM viewModel)
		{
			MainMenuVM vm = viewModel as MainMenuVM;
			if (vm.ViewState == BaseVM.ViewStateLoaded)
			{
				this.spinner.StopAnimating();
				this.menuTableView.Hidden = false;
			}
			else
			{
				this.spinner.StartAnimating();
				this.menuTableView.Hidden = true;
			}
			if (vm.ViewState == BaseVM.ViewStateError)
			{
				this.buttonLoad.SetTitle("Couldn't Load Application Menu.  Try Again?", UIControlState.Normal);
				this.buttonLoad.Hidden = false;
			}
			else
			{
				this.buttonLoad.Hidden = true;
			}
			this.TableView.ReloadData();
			this.ParentView.Hidden = false;
		}

		protected override void CellSelected(NSIndexPath indexPath)
		{
			if (this.mainMenuDelegate != null)
			{
				this.mainMenuDelegate.MainMenuItemSelected(this.ViewModel.MenuCellVMs[indexPath.Row].Item);
			}
		}

		public void InitializateOrUpdate(MainMenuVM viewModel, UIView parentView, string title)
		{
			this.Title = title;
			this.View.Frame = parentView.Bounds;
			this.ViewModel = viewModel;
			this.ViewModelDidUpdate(viewModel);
		}

		public override void ViewDidLayoutSubviews()
		{
			base.ViewDidLayoutSubviews();
			if (this.buttonLoad != null)
			{
				this.buttonLoad.Frame = new CGRect(
					this.ContentInsets.Left,
					this.ParentView.Frame.Height - (this.ContentInsets.Bottom + this.buttonLoad.Frame.Height),
					this.ParentView.Frame.Width - (this.ContentInsets.Left * 2),
					this.buttonLoad.Frame.Height
				);
			}
		}

		#region onClick
		async void ButtonLoad_TouchUpInside(object sender, EventArgs e)
		{
			await this.ViewModel.LoadApplicationMenu();
		}
		#endregion

		[Outlet]
		[GeneratedCode("iOS Designer", "1.0")]
		private UIKit.UINavigationBar navigationBar { get; set; }

		[Outlet]
		[GeneratedCode("iOS Designer", "1.0")]
		private UIKit.UITableView tableView { get; set; }

		void ReleaseDesignerOutlets()
		{
			if (navigationBar != null)
			{
				navigationBar.Dispose();
				navigationBar = null;
			}

			if (tableView != null)
			{
				tableView.Dispose();
				tableView = null;
			}
		}
	}
}
