using Foundation;
using System.CodeDom.Compiler;
using UIKit;

namespace GalteTec.UI
{
    partial class MainVC
    {
        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        UIView contentView { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        UILabel labelUserName { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        UIButton menuButton { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        UIView navigationView { get; set; }

        [Action ("MenuButton_TouchUpInside:")]
        [GeneratedCode ("iOS Designer", "1.0")]
        partial void MenuButton_TouchUpInside (UIButton sender);

        void ReleaseDesignerOutlets ()
        {
            if (contentView != null) {
                contentView.Dispose ();
                contentView = null;
            }

            if (labelUserName != null) {
                labelUserName.Dispose ();
                labelUserName = null;
            }

            if (menuButton != null) {
                menuButton.Dispose ();
                menuButton = null;
            }

            if (navigationView != null) {
                navigationView.Dispose ();
                navigationView = null;
            }
        }
    }
}
