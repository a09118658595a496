/*
 * A tab view model for a dashboard page. It turns a stored NSUrl into a fresh NSUrlRequest on
 * demand and removes any cached response for that request before returning it.
 */
using Foundation;
using GalteTec.Models;
using GalteTec.Service;
using UIKit;

namespace GalteTec.ViewModels
{
    public sealed class DashboardVM : BaseTabContentVM
    {
        public string Token 
        { 
            set
            {
				token = value;
            } 
        }

        private string token;
        private NSUrl _url;

        public NSUrl URL
        {
            set
            {            
                 _url = value;
            }
        }

        /// <summary>
        /// Each read builds a new request from the URL passed through UrlBuilder, with a
        /// three-second timeout. The cached response is removed before the request is returned, so
        /// ReturnCacheDataElseLoad finds no entry and loads from the network.
        /// </summary>
        public NSUrlRequest URLRequest
        {
            get
            {
                // Reading this before URL is set throws, because _url is null; the two-argument
                // constructor leaves it unset.
                UrlBuilder urlHelper = new UrlBuilder(_url.AbsoluteString);
                var req = new NSUrlRequest(urlHelper.BuildUrl(), NSUrlRequestCachePolicy.ReturnCacheDataElseLoad, 3);

                NSCachedUrlResponse existingCache = NSUrlCache.SharedCache.CachedResponseForRequest(req);
                if (existingCache != null)
                {
                    NSUrlCache.SharedCache.RemoveCachedResponse(req);
                }

                return req;
            }
        }
        string tabOrderName;
        string tabType;

        public override string ContentID { set; get; }

        public override string Title { set; get; }
        
        /// <summary>
        /// Clears the strings and the URL so a disposed tab holds no page data.
        /// </summary>
        public override void Dispose()
        {
            Title = null;
            ContentID = null;
            tabOrderName = null;
            tabType = null;            
            _url = null;
        }

        
                
        public DashboardVM(NSUrl url, string title, string contentID)
        {
            Title = title;
            ContentID = contentID;
            URL = url;
        }

        public DashboardVM(string title, string contentID)
        {
            Title = title;
            ContentID = contentID;
        }
    }
}
