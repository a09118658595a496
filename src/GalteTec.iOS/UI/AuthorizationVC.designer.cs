using System.CodeDom.Compiler;
using Foundation;
using UIKit;
using GalteTec.ViewModels;

namespace GalteTec.UI
{
    partial class AuthorizationVC
    {
        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UIButton buttonLogin { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UILabel labelAuth { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UILabel labelLogin { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UILabel labelPassword { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UITextField loginField { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UIImageView logoImage { get; set; }

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        UITextField passwordField { get; set; }

        void ReleaseDesignerOutlets()
        {
            if (buttonLogin != null)
            {
                buttonLogin.Dispose();
                buttonLogin = null;
            }

            if (labelAuth != null)
            {
                labelAuth.Dispose();
                labelAuth = null;
            }

            if (labelLogin != null)
            {
                labelLogin.Dispose();
                labelLogin = null;
            }

            if (labelPassword != null)
            {
                labelPassword.Dispose();
                labelPassword = null;
            }

            if (loginField != null)
            {
                loginField.Dispose();
                loginField = null;
            }

            if (logoImage != null)
            {
                logoImage.Dispose();
                logoImage = null;
            }

            if (passwordField != null)
            {
                passwordField.Dispose();
                passwordField = null;
            }
        }
    }

}
