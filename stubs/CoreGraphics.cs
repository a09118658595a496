// Stand-in for Xamarin.iOS's CoreGraphics and CoreAnimation namespaces (Apple's frameworks, iOS only):
// geometry and layer values, with no drawing. nfloat is double here.
namespace CoreGraphics
{
    public struct CGPoint
    {
        public static readonly CGPoint Empty;

        public CGPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }

    public struct CGSize
    {
        public CGSize(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; set; }

        public double Height { get; set; }
    }

    public struct CGRect
    {
        public static readonly CGRect Empty;

        public CGRect(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public CGRect(CGPoint location, CGSize size) : this(location.X, location.Y, size.Width, size.Height)
        {
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        /// <summary>
        /// This stub's Size can only be read, while Xamarin.iOS's CGRect lets Size be set too.
        /// </summary>
        public CGSize Size
        {
            get { return new CGSize(Width, Height); }
        }
    }
}

namespace CoreAnimation
{
    public class CALayer
    {
        public double CornerRadius { get; set; }

        public bool MasksToBounds { get; set; }
    }
}
