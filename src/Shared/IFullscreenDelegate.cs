using Foundation;
using UIKit;

namespace GalteTec
{
    /// <summary>
    /// This is the definition of action to take to enter fullscreen mode
    /// </summary>
    public interface IFullscreenDelegate
    {
        /// <summary>
        /// Parent controller performs action to enable fullscreen mode
        /// </summary>
        /// <param name="view">Content view object to present in fullscreen</param>
        void GoToFullscreen(UIView view);

        /// <summary>
        /// Parent controller performs action to enable fullscreen mode
        /// </summary>
        /// <param name="vc">Content view controller to present in fullscreen</param>
        void GoToFullscreen(UIViewController vc);
    }
}
