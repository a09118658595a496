/*
 * Base for every controller that shows a view model. Setting ViewModel points the model's
 * WillUpdate and DidUpdate at this controller's abstract handlers. ViewDidLoad calls
 * ParentViewInit once the base view has loaded, so subclasses build their views there. Each
 * controller owns its own ViewFactory.
 */
using UIKit;
using GalteTec.Lib;
using GalteTec.ViewModels;

namespace GalteTec.UI
{
    /// <summary>
    /// Base class for all view controllers that show a view model
    /// </summary>
    /// <typeparam name="VM"></typeparam>
    public abstract class BaseVC<VM> : UIViewController where VM : BaseVM
    {
        private VM viewModel;
        private UIEdgeInsets contentInsets;
        /// <summary>
        /// Each controller instance gets its own factory.
        /// </summary>
        private readonly ViewFactory viewFactory = new ViewFactory();

        /// <summary>
        /// The view model; its updates are handed to ViewModelWillUpdate and ViewModelDidUpdate
        /// </summary>
        public VM ViewModel
        {
            get
            {
                return viewModel;
            }
            set
            {
                viewModel = value;
                // Assigning replaces whatever handlers the model had, so when one model is given
                // to two controllers, only the last one is told of updates. A null value throws
                // here.
                viewModel.WillUpdate = ViewModelWillUpdate;
                viewModel.DidUpdate = ViewModelDidUpdate;
            }
        }

        /// <summary>
        /// Defaults to View; subclasses may override it to build into a different view.
        /// </summary>
        protected virtual UIView ParentView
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

        protected virtual UIEdgeInsets ContentInsets
        {
            get
            {
                return contentInsets;
            }
            set
            {
                contentInsets = value;
            }
        }

        protected ViewFactory ViewFactory
        {
            get
            {
                return viewFactory;
            }
        }

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            // Subclasses that read ViewModel in ParentViewInit need it set before the view loads.
            ParentViewInit();
        }

        /// <summary>
        /// Builds the controller's views
        /// </summary>
        protected abstract void ParentViewInit();

        protected abstract void ViewModelWillUpdate(BaseVM viewModel);

        protected abstract void ViewModelDidUpdate(BaseVM viewModel);
    }
}
