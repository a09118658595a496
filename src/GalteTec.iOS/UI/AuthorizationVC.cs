/*
 * Builds the login screen in code, feeds the entered server, ports, protocol and credentials to
 * AuthorizationVM, and opens the welcome screen once a token comes back. Each view property's
 * setter both stores the view and adds it to its parent, so ParentViewInit has to create parents
 * before children: View, then Background, ScrollView, MainView, BackgroundView, and finally the
 * fields, labels and ComboBox. ViewDidLoad styles the views and wires the events, ViewWillAppear
 * refills the fields from Settings, and the keyboard handlers resize the scroll insets.
 * WelcomeWindowVC picks a background by time of day and immediately segues to the home window with
 * a fresh MainVM.
 */
using System;
using System.Linq;
using Foundation;
using GalteTec.Helpers;
using GalteTec.Service;
using GalteTec.ViewModels;
using UIKit;

namespace GalteTec.UI
{
    [Register("AuthorizationVC")]
    public partial class AuthorizationVC : BaseVC<AuthorizationVM>
    {
        #region Fields
        /// <summary>
        /// Written by ViewDidLoad and WillRotate; nothing in this class reads them.
        /// </summary>
        int screenWidth, screenHeight;
        int sizeSpinner;
        UIView parentView;
        UIView mainView;
        UILabel labelUrl;
        UILabel loginLabel;
        UILabel passwordLabel;
        UIImageView background;
        UIImageView imageView;
        UILabel authLabel;
        UIButton loginButton;
        UIView backgroundView;
        UIActivityIndicatorView spinner;
        UITextField loginTextField;
        UITextField passwordTextField;
        UITextField urlField;
        UIView lineLogin;
        UIView linePassword;
        UIView lineUrl;
        UITextField portField;
        UIView linePort;
        UILabel labelPort;
        UITextField portApiField;
        UIView linePortApi;
        UILabel labelPortApi;
        UIScrollView scrollView;
        UIImageView visiblePasswordImage;
        UIView comboBox;
        UILabel comboBoxText;
        UIImageView comboBoxImage;
        UILabel comboBoxLabel;
        NSLayoutConstraint buttonLoginWidth;

        int SizeSpinner { set
            {
                sizeSpinner = value;
            }
        }
        protected override UIEdgeInsets ContentInsets { set
            {
            }
        }
        /// <summary>
        /// Runs only when a different view is assigned. It creates the full-size Background image
        /// view, which then receives ScrollView, so this setter must run before any other view
        /// setter.
        /// </summary>
        protected override UIView ParentView { set
           {
               if (parentView == value) return;

               parentView = value;

               // The autoresizing mask below keeps this view matching the parent's size after
               // rotation.
               Background = new UIImageView(parentView.Bounds);

               Background.BackgroundColor = Utils.Colors.MainMenuBackgroundColor;
               Background.Alpha = 1.0f;
               Background.AutoresizingMask = UIViewAutoresizing.FlexibleHeight | UIViewAutoresizing.FlexibleWidth;
               Background.UserInteractionEnabled = true;

               parentView.Add(Background);
           }
        }
        /// <summary>
        /// Adding to ScrollView means ScrollView must already be set, or this throws a
        /// NullReferenceException.
        /// </summary>
        UIView MainView { get { return mainView; } set
            {
                mainView = value;
                ScrollView.Add(value);
            }
        }
        UILabel LabelUrl { set
            {
                labelUrl = value;
                BackgroundView.Add(value);
            }
        }
        UILabel LabelLogin { set
            {
                loginLabel = value;
                BackgroundView.Add(value);
            }
        }
        UILabel LabelPassword { set
            {
                passwordLabel = value;
                BackgroundView.Add(value);
            }
        }
        UIImageView Background { get { return background; } set
            {
                background = value;
            } 
        }
        UIImageView ImageView { set
            {
                imageView = value;
                BackgroundView.Add(value);
            }
        }
        UILabel LabelAuth { set
            {
                authLabel = value;
                BackgroundView.Add(value);
            }
        }
        UIButton ButtonLogin { set
            {
                loginButton = value;
                BackgroundView.Add(value);
            }
        }
        /// <summary>
        /// Every field, label, line and ComboBox setter adds to BackgroundView, so it must be
        /// assigned before them.
        /// </summary>
        UIView BackgroundView { get { return backgroundView; } set
            {
                backgroundView = value;
                MainView.Add(value);
            }
        }
        UIActivityIndicatorView Spinner { get { return spinner; } set
            {
                spinner = value;
                BackgroundView.Add(value);
            }
        }
        UITextField LoginField { get { return loginTextField; } set
            {
                loginTextField = value;
                BackgroundView.Add(value);
            }
        }
        UITextField PasswordField { get { return passwordTextField; } set
            {
                passwordTextField = value;
                BackgroundView.Add(value);
            }
        }
        UITextField URLField { get { return urlField; } set
            {
                urlField = value;
                BackgroundView.Add(value);
            }
        }
        UIView LineLogin { get { return lineLogin; } set
            {
                lineLogin = value;
                BackgroundView.Add(value);
            }
        }
        UIView LinePassword { get { return linePassword; } set
            {
                linePassword = value;
                BackgroundView.Add(value);
            }
        }
        UIView LineURL { get { return lineUrl; } set
            {
                lineUrl = value;
                BackgroundView.Add(value);
            }
        }
        UITextField PortField { get { return portField; } set
            {
                portField = value;
                BackgroundView.Add(value);
            }
        }
        UIView LinePort { get { return linePort; } set
            {
                linePort = value;
                BackgroundView.Add(value);
            }
        }
        UILabel LabelPort { set
            {
                labelPort = value;
                BackgroundView.Add(value);
            }
        }
        UITextField PortApiField { get { return portApiField; } set
            {
                portApiField = value;
                BackgroundView.Add(value);
            }
        }
        UIView LinePortApi { get { return linePortApi; } set
            {
                linePortApi = value;
                BackgroundView.Add(value);
            }
        }
        UILabel LabelPortApi { set
            {
                labelPortApi = value;
                BackgroundView.Add(value);
            }
        }
        /// <summary>
        /// Adds to Background, so ParentView must already have been set.
        /// </summary>
        UIScrollView ScrollView { get { return scrollView; } set
            {
                scrollView = value;
                Background.Add(value);
            }
        }
        UIImageView VisiblePasswordImage { get { return visiblePasswordImage; } set
            {
                visiblePasswordImage = value;
                BackgroundView.Add(value);
            }
        }
        /// <summary>
        /// ComboBoxLabel, ComboBoxText and ComboBoxImage add themselves here, so ComboBox must be
        /// assigned first.
        /// </summary>
        UIView ComboBox { get { return comboBox; } set
            {
                comboBox = value;
                BackgroundView.Add(value);
            }
        }
        UILabel ComboBoxText { set
            {
                comboBoxText = value;
                ComboBox.Add(value);
            }
        }
        UIImageView ComboBoxImage { set
            {
                comboBoxImage = value;
                ComboBox.Add(value);
            }
        }

        UILabel ComboBoxLabel { set
            {
                comboBoxLabel = value;
                ComboBox.Add(value);
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Dispose the specified disposing.
        /// </summary>
        /// <param name="disposing">If set to <c>true</c> disposing.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        public override void DidReceiveMemoryWarning()
        {
            base.DidReceiveMemoryWarning();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Hides the bar and turns off the swipe-back gesture, so the user cannot leave this screen
        /// by swiping.
        /// </summary>
        void HideNavigationBar()
        {
            NavigationController.SetNavigationBarHidden(true, false);
            NavigationController.InteractivePopGestureRecognizer.Enabled = false;
        }

        /// <summary>
        /// Assignment order follows the view tree. Designer outlets such as logoImage, loginField
        /// and buttonLogin are passed through the setters, which moves them into BackgroundView.
        /// </summary>
        protected override void ParentViewInit()
        {
            ParentView = View;
            // Registers this controller on WebLogin under that property name.
            WebLogin.UsersSettignsVC = this;
            // The content size equals the bounds, so nothing scrolls until OnKeyboardShown adds a
            // bottom inset.
            ScrollView = new UIScrollView(View.Bounds) { ContentSize = View.Bounds.Size };
            MainView = new UIView(View.Bounds);
            BackgroundView = new UIView(View.Bounds);
            ImageView = logoImage;
            LabelAuth = labelAuth;
            LabelUrl = new UILabel { Text = "Сервер" };
            URLField = new UITextField();
            LineURL = new UIView();
            LabelPort = new UILabel { Text = "Порт" };
            PortField = new UITextField();
            LinePort = new UIView();
            LabelPortApi = new UILabel { Text = "Порт API" };
            PortApiField = new UITextField();
            LinePortApi = new UIView();
            ComboBox = new UIView();
            ComboBoxLabel = new UILabel { Text = "Протокол" };
            ComboBoxText = new UILabel { Text = Settings.ProtocolSocket };
            ComboBoxImage = new UIImageView();
            // A tap opens AlertMessage.ShowDialog. Its callback reloads the label from
            // Settings.ProtocolSocket, so the label only changes if the dialog has updated that
            // setting.
            ComboBox.AddGestureRecognizer(new UITapGestureRecognizer(() => AlertMessage.ShowDialog(() => comboBoxText.Text = Settings.ProtocolSocket)));
            LabelLogin = labelLogin;
            LoginField = loginField;
            LineLogin = new UIView();
            LabelPassword = labelPassword;
            PasswordField = passwordField;
            LinePassword = new UIView();
            VisiblePasswordImage = new UIImageView(new UIImage("VisiblePasswordOn.png"));
            ButtonLogin = buttonLogin;
            Spinner = new UIActivityIndicatorView();
        }

        /// <summary>
        /// The button is dimmed and disabled so repeated taps cannot send several logins.
        /// ViewModelDidUpdate restores it.
        /// </summary>
        void ButtonLogin_TouchUpInside(object sender, EventArgs e)
        {
            buttonLogin.Alpha = 0.3f;
            buttonLogin.UserInteractionEnabled = false;

            // Passes the raw field texts in this order: server, login, password, port, API port,
            // protocol.
            ViewModel.GoToMenu(URLField.Text, LoginField.Text, PasswordField.Text, PortField.Text, PortApiField.Text, comboBoxText.Text);
        }

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();

            // Returning false stops the port field from taking focus, so it shows only the value
            // loaded from Settings. The later EditingDidBegin handlers and ShouldReturn for this
            // field apply only if this rule changes.
            PortField.ShouldBeginEditing = (UITextField textField) => 
            {
                return false;
            };

            // NavigationController must not be null here; this screen is expected to be inside a
            // navigation stack.
            HideNavigationBar();

            loginField.KeyboardType = UIKeyboardType.ASCIICapable;
            passwordField.KeyboardType = UIKeyboardType.ASCIICapable;

            screenWidth = (int)UIScreen.MainScreen.Bounds.Width;
            screenHeight = (int)UIScreen.MainScreen.Bounds.Height;

            // This loop gives every text field a shared font, a shared colour and a "dismiss
            // keyboard on Return" handler. The ShouldReturn assignments further down replace it
            // for the URL, login, password and port fields, so only the API port keeps this
            // behaviour. The loop must stay above those assignments.
            foreach (UITextField item in BackgroundView.Subviews.OfType<UITextField>())
            {
                item.Font = UIFont.FromName("Outfit-Light", 16);
                item.TextColor = new UIColor(red: 0.98f, green: 0.97f, blue: 0.99f, alpha: 1.0f);

                item.ShouldReturn = (textBox) =>
                {
                    textBox.ResignFirstResponder();
                    return true;
                };
            }

            foreach (UILabel item in Background.Subviews.OfType<UILabel>())
            {
                item.Font = UIFont.FromName("Outfit-Light", 20);
                item.TextColor = new UIColor(red: 0.98f, green: 0.97f, blue: 0.99f, alpha: 1.0f);
                
                item.AdjustsFontSizeToFitWidth = true;
            }

            labelPassword.Text = "Пароль";
            labelLogin.Text = "Логин";
            buttonLogin.SetTitle("Войти", UIControlState.Normal);
            buttonLogin.Font = UIFont.FromName("Outfit-Light", 22);
            labelAuth.Font = UIFont.FromName("Outfit-Light", 24);
            // A radius of half the height gives rounded ends. For example, a 44 pt tall button
            // gets a radius of 22. The height is read now, so a later size change is not
            // reflected.
            buttonLogin.Layer.CornerRadius = buttonLogin.Bounds.Height / 2;
            buttonLogin.Layer.MasksToBounds = true;
            buttonLogin.BackgroundColor = Utils.Colors.ButtonColor;
            buttonLogin.TouchUpInside += ButtonLogin_TouchUpInside;

            // Each field's underline turns the accent colour while the field is being edited and
            // returns to the input colour afterwards.
            PasswordField.EditingDidBegin += (sender, e) =>
            {
                LinePassword.BackgroundColor = Utils.Colors.AccentColor;
            };
            PasswordField.EditingDidEnd += (sender, e) =>
            {
                LinePassword.BackgroundColor = Utils.Colors.InputColor;
            };

            LoginField.EditingDidBegin += (sender, e) =>
            {
                LineLogin.BackgroundColor = Utils.Colors.AccentColor;
            };
            LoginField.EditingDidEnd += (sender, e) =>
            {
                LineLogin.BackgroundColor = Utils.Colors.InputColor;
            };

            URLField.EditingDidBegin += (sender, e) =>
            {
                LineURL.BackgroundColor = Utils.Colors.AccentColor;
            };
            URLField.EditingDidEnd += (sender, e) =>
            {
                LineURL.BackgroundColor = Utils.Colors.InputColor;
            };

            PortField.EditingDidBegin += (sender, e) =>
            {
                LinePort.BackgroundColor = Utils.Colors.AccentColor;
            };
            PortField.EditingDidEnd += (sender, e) =>
            {
                LinePort.BackgroundColor = Utils.Colors.InputColor;
            };

            PortField.KeyboardType = UIKeyboardType.NumberPad;

            PortApiField.EditingDidBegin += (sender, e) =>
            {
                LinePortApi.BackgroundColor = Utils.Colors.AccentColor;
            };
            PortApiField.EditingDidEnd += (sender, e) =>
            {
                LinePortApi.BackgroundColor = Utils.Colors.InputColor;
            };

            PortApiField.KeyboardType = UIKeyboardType.NumberPad;

            // The variable is declared as null first so the lambda can refer to itself and
            // unsubscribe.
            UITextFieldCondition uTFCPassword = null;
            // On the first focus of the password field this shows the password as plain text,
            // switches the eye icon, and makes the icon tappable. The handler then removes itself,
            // so the setup and the single tap recognizer are added only once.
            uTFCPassword = PasswordField.ShouldBeginEditing += (UITextField textField) =>
            {
                textField.SecureTextEntry = false;

                VisiblePasswordImage.Image = new UIImage("VisiblePasswordOff.png");

                VisiblePasswordImage.UserInteractionEnabled = true;
                VisiblePasswordImage.AddGestureRecognizer(new UITapGestureRecognizer(() =>
                {
                    // This toggles the masking. If the text was masked (true), it becomes visible
                    // and the icon becomes "Off". If it was visible, it is masked again and the
                    // icon becomes "On".
                    bool passwordState = PasswordField.SecureTextEntry;

                    PasswordField.SecureTextEntry = !passwordState;
                    VisiblePasswordImage.Image = new UIImage(passwordState ? "VisiblePasswordOff.png" : "VisiblePasswordOn.png");
                }));

                textField.ShouldBeginEditing -= uTFCPassword;

                return true;
            };

            // Return moves focus from the server field to login and from login to password.
            URLField.ShouldReturn = delegate
            {

                LoginField.BecomeFirstResponder();
                return true;
            };

            LoginField.ShouldReturn = delegate
            {

                PasswordField.BecomeFirstResponder();
                return true;
            };

            // Return in the password field submits the same way as the button, but the button is
            // disabled only while GoToMenu runs and its alpha is not changed.
            PasswordField.ShouldReturn = delegate
            {
                PasswordField.ResignFirstResponder();

                buttonLogin.UserInteractionEnabled = false;

                ViewModel.GoToMenu(URLField.Text, LoginField.Text, PasswordField.Text, PortField.Text, PortApiField.Text, comboBoxText.Text);

                buttonLogin.UserInteractionEnabled = true;
                return true;
            };

            PortField.ShouldReturn = delegate
            {
                PortField.ResignFirstResponder();
                return true;
            };

            // Must run after ParentViewInit, because it resizes the scroll view's first subview.
            SetScroolViewSize();

            // Background was already set to an alpha of 1 in the ParentView setter. The completion
            // block hides and stops the spinner.
            UIView.Animate(0.3f, 0, UIViewAnimationOptions.CurveLinear,
                          () => { Background.Alpha = 1.0f; },
                          () => { 
                              Spinner.Hidden = true;
                              Spinner.StopAnimating();
                         });

            // Registered in ViewDidLoad, so the observers stay in place while this controller
            // exists.
            UIKeyboard.Notifications.ObserveWillShow(OnKeyboardShown);
            UIKeyboard.Notifications.ObserveWillHide(OnKeyboardHidden);
        }

        /// <summary>
        /// The keyboard's height becomes the bottom inset so fields under the keyboard can be
        /// scrolled into view. For example, a 260 pt keyboard gives an inset of (0, 0, 260, 0).
        /// </summary>
        void OnKeyboardShown(object sender, UIKeyboardEventArgs e)
        {
            var contentInsets = new UIEdgeInsets(0.0f, 0.0f, e.FrameEnd.Size.Height, 0.0f);
            ScrollView.ContentInset = contentInsets;
            ScrollView.ScrollIndicatorInsets = contentInsets;
        }

        /// <summary>
        /// Removes the inset when the keyboard hides, so the content once again matches the view's
        /// size.
        /// </summary>
        void OnKeyboardHidden(object sender, UIKeyboardEventArgs e)
        {
            var contentInsets = new UIEdgeInsets(0.0f, 0.0f, 0.0f, 0.0f);
            ScrollView.ContentInset = contentInsets;
            ScrollView.ScrollIndicatorInsets = contentInsets;
        }
        /// <summary>
        /// Depends on MainView being Subviews[0] of the scroll view. It stretches MainView to the
        /// full ContentSize starting at the origin.
        /// </summary>
        void SetScroolViewSize()
        {
            ScrollView.Subviews[0].Frame = new CoreGraphics.CGRect(CoreGraphics.CGPoint.Empty, ScrollView.ContentSize);
        }

        /// <summary>
        /// Called after the view model updates. The button is re-enabled in every case. A non-null
        /// Token means success and pushes WelcomeWindowVC from the Main storyboard; null shows a
        /// failure alert.
        /// </summary>
        protected override void ViewModelDidUpdate(BaseVM viewModel)
        {
            buttonLogin.Alpha = 1.0f;
            buttonLogin.UserInteractionEnabled = true;
            if (ViewModel.Token != null)
                NavigationController.PushViewController(UIStoryboard.FromName("Main", null).InstantiateViewController("WelcomeWindowVC"), true);
            else
                AlertMessage.ShowAlert("Log in failed", "Check the server, its ports, the login and the password.", "OK");
        }

        protected override void ViewModelWillUpdate(BaseVM viewModel)
        {
        }
        /// <summary>
        /// The fields are refilled from Settings each time the screen appears, which replaces any
        /// text typed but not stored. The protocol label is set only in ParentViewInit.
        /// </summary>
        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);
            loginField.Text = Settings.LoginUser;
            passwordField.Text = Settings.PasswordUser;
            URLField.Text = Settings.ServerURL;
            PortField.Text = Settings.PortSocket;
            PortApiField.Text = Settings.PortAPI;
        }
        /// <summary>
        /// Width and height are read swapped because the screen bounds still have the old
        /// orientation when this runs.
        /// </summary>
        public override void WillRotate(UIInterfaceOrientation toInterfaceOrientation, double duration)
        {
            screenWidth = (int)UIScreen.MainScreen.Bounds.Height;
            screenHeight = (int)UIScreen.MainScreen.Bounds.Width;

            SetScroolViewSize();
        }
        #endregion
    }

    /// <summary>
    /// Shows a time-of-day background, removes the screens beneath it from the navigation stack,
    /// and goes straight on to the home window.
    /// </summary>
    [Register("WelcomeWindowVC")]
    public class WelcomeWindowVC:UIViewController
    {
        #region Fields

        #region Files fields.
        private UIImageView background;
        private UIView parentView;
        private UIImageView logoImage;
        private UILabel label;
        #endregion

        /// <summary>
        /// Set by CreateUI and cleared in Dispose. It stops the view tree from being built twice.
        /// </summary>
        private bool uiCreated;
        /// <summary>
        /// These four boundaries all use the date 1/1/0001, so only their times of day (6:00,
        /// 12:00, 17:00, 22:00) matter when compared.
        /// </summary>
        private DateTime morning;
        private DateTime day;
        private DateTime evening;
        private DateTime night;
        private UIImage morningImage;
        private UIImage dayImage;
        private UIImage eveningImage;
        private UIImage nightImage; 
        #endregion


        #region Files
        /// <summary>
        /// Swaps the background image view. The old one is removed, and the new one is inserted at
        /// index 0 so it sits behind everything else. ParentView must be set first.
        /// </summary>
        UIImageView Background
        {
            get
            {
                return background;
            }
            set
            {
                if (background == value) return;

                if (background != null) background.RemoveFromSuperview();

                background = value;

                ParentView.InsertSubview(background, 0);
            }
        }

        UIView ParentView
        {
            get
            {
                return parentView;
            }
            set
            {
                parentView = value;
            }
        }

        UIImageView LogoImage
        {
            set
            {
                logoImage = value;
            }
        }

        UILabel Label
        {
            set
            {
                label = value;
            }
        }

        UIEdgeInsets ContentInsets
        {
            set
            {
            }
        }

        bool UICreated
        {
            get
            {
                return uiCreated;
            }
            set
            {
                uiCreated = value;
            }
        }
        #endregion
        #region Constructor
        public WelcomeWindowVC()
        {
        }

        /// <summary>
        /// Dispose the specified disposing.
        /// </summary>
        /// <param name="disposing">If set to <c>true</c> disposing.</param>
        protected override void Dispose(bool disposing)
        {
            UICreated = false;
            base.Dispose(disposing);
        }
        #endregion

        #region View
        public override void ViewDidLoad()
        {
            base.ViewDidLoad();

            morning = new DateTime(1, 1, 1, 6, 0, 0);
            day = new DateTime(1, 1, 1, 12, 0, 0);
            evening = new DateTime(1, 1, 1, 17, 0, 0);
            night = new DateTime(1, 1, 1, 22, 0, 0);

            morningImage = new UIImage("Morning.jpg");
            dayImage = new UIImage("Day.jpg");
            eveningImage = new UIImage("Evening.jpg");
            nightImage = new UIImage("Night.jpg");

            // If screens are already on the stack, such as the login screen, the stack is replaced
            // with just this controller, so the user cannot navigate back to them.
            if (NavigationController.ViewControllers.Length > 1)
                NavigationController.ViewControllers = new UIViewController[] { this };

            CreateUI();

            // The segue starts straight from ViewDidLoad, so this screen is shown only briefly
            // before the home window appears.
            PerformSegue("HomeWindow", this);
        }

        /// <summary>
        /// The order matters: ParentViewInit sets ParentView, which the Background setter needs.
        /// </summary>
        void CreateUI()
        {
            if (UICreated)
                return;

            ParentViewInit();
            Background = new UIImageView(ParentView.Bounds);
            InitBackgroungAndText();
            UICreated = true;
        }

        void InitBackgroungAndText()
        {
            // The current time is placed on the same 1/1/0001 date as the boundaries, so only the
            // times of day are compared.
            var CurrentHour = new DateTime(1, 1, 1).Add(DateTime.Now.TimeOfDay);

            // The comparisons are strict, so exact boundary times fall through to Morning. For
            // example, 18:30 gives Evening and 23:00 gives Night, but exactly 12:00, 17:00 or
            // 22:00 gives Morning.
            if (CurrentHour > night || CurrentHour < morning)
                Background.Image = new UIImage("Night.jpg");
            else if (CurrentHour > evening && CurrentHour < night)
                Background.Image = new UIImage("Evening.jpg");
            else if (CurrentHour > day && CurrentHour < evening)
                Background.Image = new UIImage("Day.jpg");
            else
                Background.Image = new UIImage("Morning.jpg");
        }

        protected void ParentViewInit()
        {
            ParentView = View;
        }

        /// <summary>
        /// The destination is cast to MainVC, so a segue to any other controller type throws
        /// InvalidCastException. Each segue gets a new MainVM.
        /// </summary>
        public override void PrepareForSegue(UIStoryboardSegue segue, NSObject sender)
        {
            base.PrepareForSegue(segue, sender);
            ((MainVC)segue.DestinationViewController).ViewModel = new MainVM();
        }
        #endregion


        public override void DidReceiveMemoryWarning()
        {
            base.DidReceiveMemoryWarning();
        }
    }
}
