/*
 * Builds shared views whose frames are worked out from a given frame and edge insets.
 */
using System;
using CoreGraphics;
using UIKit;
using GalteTec.Primitives;

namespace GalteTec.Lib
{
    /// <summary>
    /// Creates the views the controllers share
    /// </summary>
    public class ViewFactory
    {
        public CGRect FullFrame
        {
            get
            {
                return UIScreen.MainScreen.Bounds;
            }
        }

        public UITableView CreateTable(CGRect frame, UIEdgeInsets insets)
        {
            // The frame shrinks by the insets. For example, 320×568 with a top inset of 64 and 16
            // on the other sides gives x 16, y 64, width 288, height 488.
            return new UITableView(insets.InsetRect(frame));
        }

        public UIActivityIndicatorView CreateSpinner(CGRect frame, UIEdgeInsets insets)
        {
            return new UIActivityIndicatorView(UIActivityIndicatorViewStyle.Gray) { Frame = insets.InsetRect(frame) };
        }

        public UIButton CreateSecondaryButtonRounded(CGRect frame, UIEdgeInsets insets)
        {
            // The frame's own X and Y are ignored. The top edge sits at Height minus the bottom
            // inset (568 − 60 = 508), and the height is always 44.
            var button = new UIButton(new CGRect(insets.Left, frame.Height - insets.Bottom, frame.Width - insets.Left - insets.Right, PaddingFactory.MaxControlHeight));
            // A radius of half the height (22) gives the button round ends.
            button.Layer.CornerRadius = PaddingFactory.MaxControlHeight / 2;
            return button;
        }

        public UIBarButtonItem CreateBackButton(EventHandler handler)
        {
            return new UIBarButtonItem("Back", UIBarButtonItemStyle.Plain, handler);
        }
    }
}
