/*
 * Holds one NSUrl for a report, set by the constructor and replaceable through the URL setter.
 */
using Foundation;

namespace GalteTec.Models
{
    public class Report
    {
        private NSUrl _url;
        public NSUrl URL
        {
            get
            {
                return _url;
            }
            set
            {
                _url= value;
            }
        }

        public Report(NSUrl url)
        {
            URL = url;
        }
    }
}
