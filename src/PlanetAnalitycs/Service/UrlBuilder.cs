/*
 * Keeps a URL string and makes a new NSUrl from it on each BuildUrl call.
 */
using Foundation;

namespace GalteTec.Service
{
    public class UrlBuilder
    {
        private readonly string _url;

        public UrlBuilder(string url)
        {
            _url = url;
        }

        public NSUrl BuildUrl()
        {
            return new NSUrl(_url);
        }
    }
}
