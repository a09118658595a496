// Stand-in for Xamarin.iOS's UIKit namespace (Apple's UIKit, iOS only): the views, controls, view controllers,
// navigation, tables, collections, alerts and storyboard loading that the app calls, kept in memory with no drawing.
// The host's members (UIView.Dump, UIGestureRecognizer.Recognize, UIBarButtonItem.Tap, UIAlertView.Shown,
// UIAlertAction.Handler) let a launcher and a test play iOS and the user's finger.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using CoreAnimation;
using CoreGraphics;
using Foundation;

namespace UIKit
{
    public enum UIControlState { Normal }

    public enum UIControlEvent { TouchUpInside, EditingDidBegin, EditingDidEnd }

    public enum UIControlContentHorizontalAlignment { Center, Left }

    public enum UIStatusBarAnimation { None, Fade, Slide }

    public enum UIInterfaceOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

    [Flags]
    public enum UIViewAutoresizing { None = 0, FlexibleWidth = 2, FlexibleHeight = 16 }

    public enum UIKeyboardType { Default, ASCIICapable, NumberPad = 4 }

    public enum UIViewAnimationOptions { CurveLinear }

    public enum UISwipeGestureRecognizerDirection { Right = 1, Left = 2 }

    public enum UIActivityIndicatorViewStyle { Gray }

    public enum UIBarButtonItemStyle { Plain }

    public enum UIAlertControllerStyle { ActionSheet, Alert }

    public enum UIAlertActionStyle { Default, Cancel }

    public enum NSLayoutAttribute { Left = 1, Right, Top, Bottom, Width = 7 }

    public enum NSLayoutRelation { Equal }

    public delegate bool UITextFieldCondition(UITextField textField);

    public struct UIEdgeInsets
    {
        public double Top, Left, Bottom, Right;

        public UIEdgeInsets(double top, double left, double bottom, double right)
        {
            Top = top;
            Left = left;
            Bottom = bottom;
            Right = right;
        }

        public CGRect InsetRect(CGRect rect)
        {
            return new CGRect(rect.X + Left, rect.Y + Top, rect.Width - Left - Right, rect.Height - Top - Bottom);
        }
    }

    public class UIColor : NSObject
    {
        public UIColor(double red, double green, double blue, double alpha)
        {
            Red = red;
            Green = green;
            Blue = blue;
            Alpha = alpha;
        }

        public double Red { get; }
        public double Green { get; }
        public double Blue { get; }
        public double Alpha { get; }

        public static UIColor White { get { return new UIColor(1, 1, 1, 1); } }
        public static UIColor Gray { get { return new UIColor(0.5, 0.5, 0.5, 1); } }
        public static UIColor Clear { get { return new UIColor(0, 0, 0, 0); } }
    }

    public class UIFont : NSObject
    {
        public string Name { get; private set; }
        public double PointSize { get; private set; }

        public static UIFont FromName(string name, double size)
        {
            return new UIFont { Name = name, PointSize = size };
        }
    }

    public class UIImage : NSObject
    {
        // Loads the file from the app's Resources folder, as iOS loads it from the app bundle.
        public UIImage(string filename)
        {
            var path = Path.Combine(System.AppContext.BaseDirectory, "Resources", filename);
            if (!File.Exists(path))
                throw new FileNotFoundException("Image not in the app bundle", filename);
            Name = filename;
        }

        public string Name { get; }

        public static UIImage FromBundle(string name)
        {
            foreach (var filename in new[] { name, name + ".png" })
                if (File.Exists(Path.Combine(System.AppContext.BaseDirectory, "Resources", filename)))
                    return new UIImage(filename);
            return null;
        }
    }

    public class UIResponder : NSObject
    {
        public virtual UIResponder NextResponder
        {
            get { return null; }
        }

        /// <summary>
        /// In this stub every responder accepts first-responder status and returns true, whereas on
        /// iOS the base UIResponder cannot become first responder by default, so the call returns
        /// false.
        /// </summary>
        public virtual bool BecomeFirstResponder()
        {
            return true;
        }

        public virtual bool ResignFirstResponder()
        {
            return true;
        }
    }

    public class UIView : UIResponder
    {
        private readonly List<UIView> subviews = new List<UIView>();
        private readonly List<UIGestureRecognizer> gestureRecognizers = new List<UIGestureRecognizer>();
        private readonly List<NSLayoutConstraint> constraints = new List<NSLayoutConstraint>();
        internal UIViewController viewController;

        public UIView()
        {
        }

        public UIView(CGRect frame)
        {
            Frame = frame;
        }

        public CGRect Frame { get; set; }
        /// <summary>
        /// Here the bounds always start at (0,0), take the frame's size and cannot be set. On iOS
        /// they can be set, and a scroll view's bounds origin moves with its content offset.
        /// </summary>
        public CGRect Bounds { get { return new CGRect(0, 0, Frame.Width, Frame.Height); } }
        public virtual UIColor BackgroundColor { get; set; }
        public double Alpha { get; set; } = 1;
        public bool Hidden { get; set; }
        public bool UserInteractionEnabled { get; set; } = true;
        public UIViewAutoresizing AutoresizingMask { get; set; }
        public bool TranslatesAutoresizingMaskIntoConstraints { get; set; } = true;
        public UIColor TintColor { get; set; }
        public CALayer Layer { get; } = new CALayer();
        public UIView Superview { get; private set; }

        public UIView[] Subviews
        {
            get { lock (subviews) return subviews.ToArray(); }
        }

        public UIGestureRecognizer[] GestureRecognizers
        {
            get { lock (gestureRecognizers) return gestureRecognizers.ToArray(); }
        }

        public NSLayoutConstraint[] Constraints
        {
            get { lock (constraints) return constraints.ToArray(); }
        }

        // A touch reaches a view only when it and every view above it take user interaction, as iOS's hit-testing does.
        internal bool ReceivesTouches
        {
            get { return UserInteractionEnabled && (Superview == null || Superview.ReceivesTouches); }
        }

        // A controller's root view answers to its controller, any other view to its superview.
        public override UIResponder NextResponder
        {
            get { return (UIResponder)viewController ?? Superview; }
        }

        public void AddConstraint(NSLayoutConstraint constraint)
        {
            lock (constraints) constraints.Add(constraint);
        }

        public void AddSubview(UIView view)
        {
            view.RemoveFromSuperview();
            lock (subviews) subviews.Add(view);
            view.Superview = this;
        }

        public void Add(UIView view)
        {
            AddSubview(view);
        }

        public void AddSubviews(params UIView[] views)
        {
            foreach (var view in views)
                AddSubview(view);
        }

        public void InsertSubview(UIView view, int index)
        {
            view.RemoveFromSuperview();
            lock (subviews) subviews.Insert(Math.Min(index, subviews.Count), view);
            view.Superview = this;
        }

        public void RemoveFromSuperview()
        {
            var superview = Superview;
            if (superview == null)
                return;
            lock (superview.subviews) superview.subviews.Remove(this);
            Superview = null;
        }

        public void AddGestureRecognizer(UIGestureRecognizer gestureRecognizer)
        {
            lock (gestureRecognizers) gestureRecognizers.Add(gestureRecognizer);
            gestureRecognizer.View = this;
        }

        /// <summary>
        /// Here the animation block and then the completion run at once on the caller's thread, and
        /// the duration, delay and options are ignored. On iOS the completion runs only when the
        /// animation has finished.
        /// </summary>
        public static void Animate(double duration, double delay, UIViewAnimationOptions options, Action animation, Action completion)
        {
            animation();
            completion?.Invoke();
        }

        // Host: the visible text of this view tree, one line a label, field, button, spinner or page, indented by nesting.
        public string Dump()
        {
            var text = new StringBuilder();
            Dump(text, 0);
            return text.ToString();
        }

        private void Dump(StringBuilder text, int depth)
        {
            if (Hidden)
                return;
            var line = Describe();
            if (line != null)
                text.Append(' ', depth * 2).AppendLine(line);
            foreach (var view in Subviews)
                view.Dump(text, line != null ? depth + 1 : depth);
        }

        internal virtual string Describe()
        {
            return null;
        }
    }

    public class UILabel : UIView
    {
        public string Text { get; set; }
        public UIColor TextColor { get; set; }
        public UIFont Font { get; set; }
        public bool AdjustsFontSizeToFitWidth { get; set; }

        internal override string Describe()
        {
            return string.IsNullOrEmpty(Text) ? null : Text;
        }
    }

    // An image view takes no user interaction until it is enabled, as on iOS.
    public class UIImageView : UIView
    {
        public UIImageView()
        {
            UserInteractionEnabled = false;
        }

        public UIImageView(CGRect frame) : base(frame)
        {
            UserInteractionEnabled = false;
        }

        public UIImageView(UIImage image)
        {
            Image = image;
            UserInteractionEnabled = false;
        }

        public UIImage Image { get; set; }
    }

    public class UIControl : UIView
    {
        public event EventHandler TouchUpInside;
        public event EventHandler EditingDidBegin;
        public event EventHandler EditingDidEnd;

        public UIControl()
        {
        }

        public UIControl(CGRect frame) : base(frame)
        {
        }

        public UIControlContentHorizontalAlignment HorizontalAlignment { get; set; }

        // Host: the user's finger; it reaches only a control that takes touches.
        public void SendActionForControlEvents(UIControlEvent events)
        {
            // Unlike iOS, the events here are dropped when the control or any view above it
            // refuses interaction. On iOS, sending control events from code fires the handlers
            // whatever the view's interaction settings.
            if (!ReceivesTouches)
                return;
            var handler = events == UIControlEvent.TouchUpInside ? TouchUpInside : events == UIControlEvent.EditingDidBegin ? EditingDidBegin : EditingDidEnd;
            handler?.Invoke(this, EventArgs.Empty);
        }
    }

    public class UIButton : UIControl
    {
        public UIButton()
        {
        }

        public UIButton(CGRect frame) : base(frame)
        {
        }

        public string CurrentTitle { get; private set; }
        public UIImage CurrentImage { get; private set; }
        public UIFont Font { get; set; }

        public void SetTitle(string title, UIControlState forState)
        {
            CurrentTitle = title;
        }

        public void SetImage(UIImage image, UIControlState forState)
        {
            CurrentImage = image;
        }

        internal override string Describe()
        {
            return "<" + (CurrentTitle ?? CurrentImage?.Name) + ">";
        }
    }

    public class UITextField : UIControl
    {
        public string Text { get; set; }
        public string Placeholder { get; set; }
        public UIFont Font { get; set; }
        public UIColor TextColor { get; set; }
        public UIKeyboardType KeyboardType { get; set; }
        public bool SecureTextEntry { get; set; }
        public UITextFieldCondition ShouldReturn { get; set; }
        public UITextFieldCondition ShouldBeginEditing { get; set; }

        internal override string Describe()
        {
            var text = SecureTextEntry ? new string('*', Text?.Length ?? 0) : Text;
            return "[" + (string.IsNullOrEmpty(text) ? Placeholder : text) + "]";
        }
    }

    public class UIScrollView : UIView
    {
        public UIScrollView()
        {
        }

        public UIScrollView(CGRect frame) : base(frame)
        {
        }

        public UIEdgeInsets ContentInset { get; set; }
        public UIEdgeInsets ScrollIndicatorInsets { get; set; }
        public CGSize ContentSize { get; set; }
        public bool AlwaysBounceVertical { get; set; }
    }

    public class UIActivityIndicatorView : UIView
    {
        public UIActivityIndicatorView()
        {
        }

        public UIActivityIndicatorView(UIActivityIndicatorViewStyle style)
        {
        }

        public bool IsAnimating { get; private set; }

        public void StartAnimating()
        {
            IsAnimating = true;
        }

        public void StopAnimating()
        {
            IsAnimating = false;
        }

        internal override string Describe()
        {
            return IsAnimating ? "(loading)" : null;
        }
    }

    public class UIWebView : UIView
    {
        public UIWebView(CGRect frame) : base(frame)
        {
        }

        public NSUrlRequest Request { get; private set; }

        public void LoadRequest(NSUrlRequest request)
        {
            Request = request;
        }

        internal override string Describe()
        {
            return "web page " + Request?.Url.AbsoluteString;
        }
    }

    public class UINavigationBar : UIView
    {
    }

    public class UITableViewHeaderFooterView : UIView
    {
    }

    public class UITableViewCell : UIView
    {
        public UITableViewCell()
        {
            ContentView = new UIView();
            TextLabel = new UILabel();
            ContentView.AddSubview(TextLabel);
            AddSubview(ContentView);
        }

        public UIView ContentView { get; }
        public UILabel TextLabel { get; }
    }

    public abstract class UITableViewSource : NSObject
    {
        public virtual int NumberOfSections(UITableView tableView)
        {
            return 1;
        }

        public abstract int RowsInSection(UITableView tableview, int section);

        public abstract UITableViewCell GetCell(UITableView tableView, NSIndexPath indexPath);

        public virtual void RowSelected(UITableView tableView, NSIndexPath indexPath)
        {
        }
    }

    public class UITableView : UIScrollView
    {
        public UITableView(CGRect frame) : base(frame)
        {
        }

        public UITableViewSource Source { get; set; }

        /// <summary>
        /// Every row that ReloadData built counts as visible here, whatever the frame or scroll
        /// position, because ReloadData adds all of them. On iOS only the cells actually on screen
        /// are listed.
        /// </summary>
        public UITableViewCell[] VisibleCells
        {
            get { return Subviews.OfType<UITableViewCell>().ToArray(); }
        }

        // Asks the source for every row again and keeps the cells, as a table on screen does; one reload at a time,
        // as on iOS, where the main thread runs them all.
        public void ReloadData()
        {
            lock (this)
            {
                foreach (var cell in VisibleCells)
                    cell.RemoveFromSuperview();
                if (Source == null)
                    return;
                for (int section = 0; section < Source.NumberOfSections(this); section++)
                    for (int row = 0; row < Source.RowsInSection(this, section); row++)
                        AddSubview(Source.GetCell(this, NSIndexPath.FromRowSection(row, section)));
            }
        }
    }

    public class UICollectionViewLayout : NSObject
    {
    }

    public class UICollectionViewCell : UIView
    {
        public UICollectionViewCell()
        {
            ContentView = new UIView();
            AddSubview(ContentView);
        }

        public UIView ContentView { get; }
    }

    public abstract class UICollectionViewSource : NSObject
    {
        public virtual int NumberOfSections(UICollectionView collectionView)
        {
            return 1;
        }

        public abstract int GetItemsCount(UICollectionView collectionView, int section);

        public abstract UICollectionViewCell GetCell(UICollectionView collectionView, NSIndexPath indexPath);

        public virtual void ItemSelected(UICollectionView collectionView, NSIndexPath indexPath)
        {
        }
    }

    public class UICollectionView : UIScrollView
    {
        public UICollectionView(CGRect frame, UICollectionViewLayout layout) : base(frame)
        {
            CollectionViewLayout = layout;
        }

        public UICollectionViewLayout CollectionViewLayout { get; set; }
        public UICollectionViewSource Source { get; set; }

        public UICollectionViewCell[] VisibleCells
        {
            get { return Subviews.OfType<UICollectionViewCell>().ToArray(); }
        }

        public void ReloadData()
        {
            foreach (var cell in VisibleCells)
                cell.RemoveFromSuperview();
            if (Source == null)
                return;
            for (int section = 0; section < Source.NumberOfSections(this); section++)
                for (int item = 0; item < Source.GetItemsCount(this, section); item++)
                    AddSubview(Source.GetCell(this, NSIndexPath.FromRowSection(item, section)));
        }
    }

    public class UIGestureRecognizer : NSObject
    {
        private readonly Action action;

        public UIGestureRecognizer(Action action)
        {
            this.action = action;
        }

        public bool Enabled { get; set; } = true;
        public UIView View { get; internal set; }

        // Host: the user's finger made this gesture on its view, which must take touches.
        public void Recognize()
        {
            if (Enabled && View != null && View.ReceivesTouches)
                action();
        }
    }

    public class UITapGestureRecognizer : UIGestureRecognizer
    {
        public UITapGestureRecognizer(Action action) : base(action)
        {
        }
    }

    public class UISwipeGestureRecognizer : UIGestureRecognizer
    {
        public UISwipeGestureRecognizer(Action action) : base(action)
        {
        }

        public UISwipeGestureRecognizerDirection Direction { get; set; }
    }

    public class UIKeyboardEventArgs : EventArgs
    {
        public CGRect FrameEnd { get; set; }
    }

    public static class UIKeyboard
    {
        // There is no on-screen keyboard here, so its notifications never come.
        public static class Notifications
        {
            public static NSObject ObserveWillShow(EventHandler<UIKeyboardEventArgs> handler)
            {
                return new NSObject();
            }

            public static NSObject ObserveWillHide(EventHandler<UIKeyboardEventArgs> handler)
            {
                return new NSObject();
            }
        }
    }

    public class NSLayoutConstraint : NSObject
    {
        public object FirstItem { get; private set; }
        public NSLayoutAttribute FirstAttribute { get; private set; }
        public object SecondItem { get; private set; }
        public NSLayoutAttribute SecondAttribute { get; private set; }
        public double Multiplier { get; private set; }
        public double Constant { get; set; }
        /// <summary>
        /// Setting this flag alone neither adds the constraint to a view nor checks it against the
        /// autoresizing mask; only ActivateConstraints does that here. On iOS, activating a
        /// constraint installs it, and no layout pass here ever moves a frame.
        /// </summary>
        public bool Active { get; set; }

        public static NSLayoutConstraint Create(NSObject view1, NSLayoutAttribute attribute1, NSLayoutRelation relation, NSObject view2, NSLayoutAttribute attribute2, double multiplier, double constant)
        {
            return new NSLayoutConstraint { FirstItem = view1, FirstAttribute = attribute1, SecondItem = view2, SecondAttribute = attribute2, Multiplier = multiplier, Constant = constant };
        }

        public static NSLayoutConstraint Create(NSObject view1, NSLayoutAttribute attribute1, NSLayoutRelation relation, double multiplier, double constant)
        {
            return Create(view1, attribute1, relation, null, attribute1, multiplier, constant);
        }

        // Each constraint is kept by its first view (iOS keeps it in the views' nearest common ancestor).
        // A view that still translates its autoresizing mask into constraints has its frame fixed by them: iOS can't
        // satisfy both: it logs the conflict and breaks a constraint, here the new one.
        public static void ActivateConstraints(NSLayoutConstraint[] constraints)
        {
            foreach (var constraint in constraints)
            {
                if (((UIView)constraint.FirstItem).TranslatesAutoresizingMaskIntoConstraints)
                {
                    Console.Error.WriteLine("Unable to simultaneously satisfy constraints: breaking " + constraint.FirstAttribute + " of " + constraint.FirstItem.GetType().Name);
                    continue;
                }
                constraint.Active = true;
                ((UIView)constraint.FirstItem).AddConstraint(constraint);
            }
        }
    }

    public class UIScreen : NSObject
    {
        public static UIScreen MainScreen { get; } = new UIScreen();

        /// <summary>
        /// The screen is fixed at 1024 by 768 points in this stub, whereas on iOS it depends on the
        /// device and its orientation.
        /// </summary>
        public CGRect Bounds { get; } = new CGRect(0, 0, 1024, 768);
    }

    public class UIBarButtonItem : NSObject
    {
        public UIBarButtonItem(string title, UIBarButtonItemStyle style, EventHandler handler)
        {
            Title = title;
            Clicked += handler;
        }

        public string Title { get; }

        public event EventHandler Clicked;

        // Host: the user's finger tapped the bar button.
        public void Tap()
        {
            Clicked?.Invoke(this, EventArgs.Empty);
        }
    }

    public class UINavigationItem : NSObject
    {
        public UIBarButtonItem LeftBarButtonItem { get; set; }
    }

    public class UIStoryboardSegue : NSObject
    {
        public UIStoryboardSegue(string identifier, UIViewController source, UIViewController destination)
        {
            Identifier = identifier;
            SourceViewController = source;
            DestinationViewController = destination;
        }

        public string Identifier { get; }
        public UIViewController SourceViewController { get; }
        public UIViewController DestinationViewController { get; }
    }

    public class UIViewController : UIResponder
    {
        private UIView view;
        internal XElement scene;

        // Loaded when first asked for, then ViewDidLoad, as iOS does.
        public UIView View
        {
            get
            {
                if (view == null)
                {
                    LoadView();
                    ViewDidLoad();
                }
                return view;
            }
            set
            {
                view = value;
                view.viewController = this;
            }
        }

        public bool IsViewLoaded { get { return view != null; } }
        public string Title { get; set; }
        public UIStoryboard Storyboard { get; internal set; }
        public UINavigationController NavigationController { get; internal set; }
        public UINavigationItem NavigationItem { get; } = new UINavigationItem();
        public UIViewController PresentedViewController { get; private set; }

        public virtual void LoadView()
        {
            View = new UIView(UIScreen.MainScreen.Bounds);
            Storyboard?.LoadView(this);
        }

        public virtual void ViewDidLoad()
        {
        }

        public virtual void ViewWillAppear(bool animated)
        {
        }

        public virtual void ViewDidLayoutSubviews()
        {
        }

        public virtual void WillRotate(UIInterfaceOrientation toInterfaceOrientation, double duration)
        {
        }

        public virtual void DidRotate(UIInterfaceOrientation fromInterfaceOrientation)
        {
        }

        public virtual void DidReceiveMemoryWarning()
        {
        }

        public virtual void PrepareForSegue(UIStoryboardSegue segue, NSObject sender)
        {
        }

        public void PerformSegue(string identifier, NSObject sender)
        {
            Storyboard.PerformSegue(this, identifier, sender);
        }

        /// <summary>
        /// The presented controller's view is not loaded here, it gets no ViewWillAppear, and the
        /// completion runs at once. On iOS the presented view is loaded and appears, and the
        /// completion runs after the presentation.
        /// </summary>
        public void PresentViewController(UIViewController viewController, bool animated, Action completionHandler)
        {
            PresentedViewController = viewController;
            completionHandler?.Invoke();
        }

        /// <summary>
        /// Here only this controller's own PresentedViewController is cleared. On iOS, when the
        /// presented controller itself calls this, its presenter handles the dismissal.
        /// </summary>
        public void DismissViewController(bool animated, Action completionHandler)
        {
            PresentedViewController = null;
            completionHandler?.Invoke();
        }

        public void Add(UIView view)
        {
            View.AddSubview(view);
        }
    }

    public class UINavigationController : UIViewController
    {
        private readonly List<UIViewController> stack = new List<UIViewController>();

        public UINavigationController()
        {
        }

        public UINavigationController(UIViewController rootViewController)
        {
            rootViewController.NavigationController = this;
            stack.Add(rootViewController);
        }

        /// <summary>
        /// Recognizing this gesture does nothing here, unlike iOS, where this edge swipe pops the
        /// top controller.
        /// </summary>
        public UIGestureRecognizer InteractivePopGestureRecognizer { get; } = new UIGestureRecognizer(() => { });
        public bool NavigationBarHidden { get; private set; }

        public UIViewController TopViewController
        {
            get { lock (stack) return stack.LastOrDefault(); }
        }

        public UIViewController[] ViewControllers
        {
            get
            {
                lock (stack) return stack.ToArray();
            }
            set
            {
                lock (stack)
                {
                    stack.Clear();
                    stack.AddRange(value);
                }
                foreach (var viewController in value)
                    viewController.NavigationController = this;
                ShowTop();
            }
        }

        public void SetNavigationBarHidden(bool hidden, bool animated)
        {
            NavigationBarHidden = hidden;
        }

        public virtual void PushViewController(UIViewController viewController, bool animated)
        {
            viewController.NavigationController = this;
            lock (stack) stack.Add(viewController);
            ShowTop();
            if (viewController == TopViewController)
                viewController.ViewWillAppear(animated);
        }

        public virtual UIViewController PopViewController(bool animated)
        {
            UIViewController popped;
            lock (stack)
            {
                if (stack.Count < 2)
                    return null;
                popped = stack[stack.Count - 1];
                stack.RemoveAt(stack.Count - 1);
            }
            ShowTop();
            TopViewController.ViewWillAppear(animated);
            return popped;
        }

        public override void LoadView()
        {
            base.LoadView();
            ShowTop();
        }

        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);
            TopViewController?.ViewWillAppear(animated);
        }

        // The navigation controller's view holds the view of the controller on top of the stack.
        private void ShowTop()
        {
            if (!IsViewLoaded || TopViewController == null)
                return;
            // Loading the top view may change the stack (a controller that segues as it loads): show what is on top after it.
            _ = TopViewController.View;
            foreach (var subview in View.Subviews)
                subview.RemoveFromSuperview();
            View.AddSubview(TopViewController.View);
        }
    }

    public class UIAlertAction : NSObject
    {
        public string Title { get; private set; }
        public UIAlertActionStyle Style { get; private set; }

        // Host: what runs when the user picks this action.
        public Action<UIAlertAction> Handler { get; private set; }

        public static UIAlertAction Create(string title, UIAlertActionStyle style, Action<UIAlertAction> handler)
        {
            return new UIAlertAction { Title = title, Style = style, Handler = handler };
        }
    }

    public class UIAlertController : UIViewController
    {
        private readonly List<UIAlertAction> actions = new List<UIAlertAction>();

        public string Message { get; private set; }
        public UIAlertControllerStyle PreferredStyle { get; private set; }
        public UIAlertAction[] Actions { get { return actions.ToArray(); } }

        public static UIAlertController Create(string title, string message, UIAlertControllerStyle preferredStyle)
        {
            return new UIAlertController { Title = title, Message = message, PreferredStyle = preferredStyle };
        }

        public void AddAction(UIAlertAction action)
        {
            actions.Add(action);
        }
    }

    public class UIButtonEventArgs : EventArgs
    {
        public UIButtonEventArgs(int buttonIndex)
        {
            ButtonIndex = buttonIndex;
        }

        public int ButtonIndex { get; }
    }

    public class UIAlertView : UIView
    {
        private readonly List<string> buttons = new List<string>();

        // Host: the alerts on screen, oldest first.
        public static List<UIAlertView> Shown { get; } = new List<UIAlertView>();

        public string Title { get; set; }
        public string Message { get; set; }

        public event EventHandler<UIButtonEventArgs> Clicked;

        public int AddButton(string title)
        {
            buttons.Add(title);
            return buttons.Count - 1;
        }

        public void Show()
        {
            lock (Shown) Shown.Add(this);
        }

        public void DismissWithClickedButtonIndex(int index, bool animated)
        {
            lock (Shown) Shown.Remove(this);
            Clicked?.Invoke(this, new UIButtonEventArgs(index));
        }
    }

    public class UIWindow : UIView
    {
        public UIWindow(CGRect frame) : base(frame)
        {
        }

        public UIViewController RootViewController { get; set; }

        public void MakeKeyAndVisible()
        {
            UIApplication.SharedApplication.KeyWindow = this;
            AddSubview(RootViewController.View);
            RootViewController.ViewWillAppear(false);
        }
    }

    public class UIApplicationDelegate : NSObject
    {
        public virtual UIWindow Window { get; set; }

        public virtual bool FinishedLaunching(UIApplication application, NSDictionary launchOptions)
        {
            return false;
        }

        public virtual void OnResignActivation(UIApplication application)
        {
        }

        public virtual void DidEnterBackground(UIApplication application)
        {
        }

        public virtual void WillEnterForeground(UIApplication application)
        {
        }

        public virtual void OnActivated(UIApplication application)
        {
        }

        public virtual void WillTerminate(UIApplication application)
        {
        }
    }

    public class UIApplication : NSObject
    {
        public static UIApplication SharedApplication { get; } = new UIApplication();

        public UIWindow KeyWindow { get; internal set; }
        public UIApplicationDelegate Delegate { get; private set; }
        public bool NetworkActivityIndicatorVisible { get; set; }
        public bool StatusBarHidden { get; private set; }

        public void SetStatusBarHidden(bool hidden, UIStatusBarAnimation animation)
        {
            StatusBarHidden = hidden;
        }

        // Other apps (the App Store) can't be opened here.
        public void OpenUrl(NSUrl url, NSDictionary options, Action<bool> completion)
        {
            completion?.Invoke(false);
        }

        // Runs the app as iOS does: in its bundle's folder, through the class registered as its delegate;
        // then prints the screen it launched to and returns.
        public static void Main(string[] args, string principalClassName, string delegateClassName)
        {
            Directory.SetCurrentDirectory(System.AppContext.BaseDirectory);
            SharedApplication.Delegate = (UIApplicationDelegate)Activator.CreateInstance(RegisterAttribute.FindType(delegateClassName), true);
            // Here principalClassName is ignored and only FinishedLaunching runs. On iOS,
            // OnActivated follows the launch, and Main keeps running the event loop instead of
            // returning.
            SharedApplication.Delegate.FinishedLaunching(SharedApplication, null);
            Console.Write(SharedApplication.KeyWindow?.Dump());
        }
    }

    public class UIStoryboard : NSObject
    {
        private readonly XDocument document;

        private UIStoryboard(XDocument document)
        {
            this.document = document;
        }

        // Reads Resources/<name>.storyboard, the app's Xcode storyboard.
        public static UIStoryboard FromName(string name, NSBundle storyboardBundleOrNil)
        {
            return new UIStoryboard(XDocument.Load(Path.Combine(System.AppContext.BaseDirectory, "Resources", name + ".storyboard")));
        }

        public UIViewController InstantiateViewController(string identifier)
        {
            return Instantiate(document.Descendants().First(e => (string)e.Attribute("storyboardIdentifier") == identifier));
        }

        private UIViewController Instantiate(XElement scene)
        {
            var customClass = (string)scene.Attribute("customClass");
            var type = customClass != null ? RegisterAttribute.FindType(customClass) : scene.Name.LocalName == "navigationController" ? typeof(UINavigationController) : typeof(UIViewController);
            var controller = (UIViewController)Activator.CreateInstance(type, true);
            controller.Storyboard = this;
            controller.scene = scene;
            return controller;
        }

        // Builds the scene's views, sets the controller's outlets and connects its actions.
        internal void LoadView(UIViewController controller)
        {
            var views = new Dictionary<string, UIView>();
            foreach (var element in controller.scene.Element("view")?.Element("subviews")?.Elements() ?? Enumerable.Empty<XElement>())
                controller.View.AddSubview(Build(element, views, controller));
            foreach (var outlet in controller.scene.Element("connections")?.Elements("outlet") ?? Enumerable.Empty<XElement>())
                controller.GetType().GetProperty((string)outlet.Attribute("property"), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .SetValue(controller, views[(string)outlet.Attribute("destination")]);
        }

        private UIView Build(XElement element, Dictionary<string, UIView> views, UIViewController controller)
        {
            UIView view;
            // Of each storyboard element only the kind, id, button title, label or field text,
            // placeholder and secure entry are read. Frames, colours, images, hidden flags and all
            // other attributes stay at their defaults, whereas iOS applies every one of them.
            switch (element.Name.LocalName)
            {
                case "button":
                    var button = new UIButton();
                    button.SetTitle((string)element.Element("state")?.Attribute("title"), UIControlState.Normal);
                    view = button;
                    break;
                case "label":
                    view = new UILabel { Text = (string)element.Attribute("text") };
                    break;
                case "textField":
                    view = new UITextField { Text = (string)element.Attribute("text"), Placeholder = (string)element.Attribute("placeholder"), SecureTextEntry = (string)element.Element("textInputTraits")?.Attribute("secureTextEntry") == "YES" };
                    break;
                case "imageView":
                    view = new UIImageView();
                    break;
                case "collectionView":
                    view = new UICollectionView(CGRect.Empty, new UICollectionViewLayout());
                    break;
                default:
                    view = new UIView();
                    break;
            }
            views[(string)element.Attribute("id")] = view;
            foreach (var subview in element.Element("subviews")?.Elements() ?? Enumerable.Empty<XElement>())
                view.AddSubview(Build(subview, views, controller));
            foreach (var action in element.Element("connections")?.Elements("action") ?? Enumerable.Empty<XElement>())
            {
                var method = controller.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .First(m => m.GetCustomAttribute<ActionAttribute>()?.Selector == (string)action.Attribute("selector"));
                ((UIControl)view).TouchUpInside += (sender, e) => method.Invoke(controller, new object[] { sender });
            }
            return view;
        }

        internal void PerformSegue(UIViewController source, string identifier, NSObject sender)
        {
            var segue = source.scene.Element("connections").Elements("segue").First(s => (string)s.Attribute("identifier") == identifier);
            var destination = Instantiate(document.Descendants().First(e => (string)e.Attribute("id") == (string)segue.Attribute("destination")));
            source.PrepareForSegue(new UIStoryboardSegue(identifier, source, destination), sender);
            // A segue of kind show is pushed on the source's navigation controller, and any other
            // kind is presented. On iOS a show segue from a controller with no navigation
            // controller is presented modally, and ShouldPerformSegue is asked before any segue.
            if ((string)segue.Attribute("kind") == "show")
                source.NavigationController.PushViewController(destination, true);
            else
                source.PresentViewController(destination, true, null);
        }
    }
}
