/*
 * Builds a white full-screen container inside the presented controller's view, topped by a
 * 64-point white bar holding a square close button in the view's tint color. Tapping the button
 * hands the presented controller to the OnClose callback, and each view-model update reruns that
 * controller's ViewDidLoad. PresentedVC must be set before ParentViewInit runs, because that
 * method adds the container to it.
 */
using System;
using CoreGraphics;
using GalteTec.ViewModels;
using UIKit;

namespace GalteTec.UI
{
	public class ModalFullscreenVC : BaseVC<BaseVM>
	{
		private UIViewController presentedVC;
		private int barHeight;
		private UIView parentView;
		private UIView barView;
		private UIButton closeButton;
		private Action<UIViewController> onClose;

		public UIViewController PresentedVC
		{
			set
			{
				this.presentedVC = value;
			}
		}
		protected override UIEdgeInsets ContentInsets
		{
			set
			{
				base.ContentInsets = value;
			}
		}
		private int BarHeight
		{
			set
			{
				this.barHeight = value;
			}
		}

		protected override UIView ParentView
		{
			set
			{
				this.parentView = value;
			}
		}

		private UIView BarView
		{
			set
			{
				this.barView = value;
			}
		}

		private UIButton CloseButton
		{
			set
			{
				this.closeButton = value;
			}
		}

		public Action<UIViewController> OnClose
		{
			set
			{
				this.onClose = value;
			}
		}

		/// <summary>
		/// Manually clean up for exceptions from forms that throw within their construct methods.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The base cleanup runs only once ParentViewInit has created the container.
			if (this.parentView != null)
			{
				base.Dispose(disposing);
			}
		}

		protected override void ParentViewInit()
		{
			this.parentView = new UIView();
			this.parentView.Frame = this.View.Frame;
			this.parentView.BackgroundColor = UIColor.White;
			this.presentedVC.Add(this.parentView);
			// This one value sets both the bar height and the button's width and height, so the
			// button is a 64x64 square in the bar's top-left corner.
			this.BarHeight = 64;
			this.barView = new UIView(new CGRect(0, 0, this.parentView.Frame.Width, this.barHeight));
			this.barView.BackgroundColor = UIColor.White;
			this.parentView.Add(this.barView);
			this.closeButton = new UIButton(new CGRect(0, 0, this.barHeight, this.barHeight));
			this.closeButton.BackgroundColor = this.View.TintColor;
			this.closeButton.TouchUpInside += this.CloseButton_TouchUpInside;
			this.barView.Add(this.closeButton);
		}

		#region onClick
		void CloseButton_TouchUpInside(object sender, EventArgs e)
		{
			// With no callback set, a tap does nothing.
			if (this.onClose != null)
			{
				this.onClose(presentedVC);
			}
		}
		#endregion

		protected override void ViewModelDidUpdate(BaseVM viewModel)
		{
			this.presentedVC.ViewDidLoad();
		}

		protected override void ViewModelWillUpdate(BaseVM viewModel)
		{
		}
	}
}
