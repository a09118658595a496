/*
 * Shows a dashboard page in a web view that fills the view, loading the view model's URLRequest
 * when the view is built and again on each update.
 */
using Foundation;
using UIKit;
using GalteTec.ViewModels;

namespace GalteTec.UI
{
    /// <summary>
    /// Shows the tab's dashboard in a web view
    /// </summary>
    [Register("DashboardVC")]
    public class DashboardVC : BaseVC<DashboardVM>
    {
        private UIWebView webView;

        protected override void ParentViewInit()
        {
            webView = new UIWebView(View.Bounds);
            View.AddSubview(webView);
            // Loads the first page straight away, so ViewModel must already be set.
            ViewModelDidUpdate(ViewModel);
        }

        protected override void ViewModelWillUpdate(BaseVM viewModel)
        {
        }

        protected override void ViewModelDidUpdate(BaseVM viewModel)
        {
            webView.LoadRequest(ViewModel.URLRequest);
        }
    }
}
