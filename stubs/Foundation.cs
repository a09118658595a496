// Stand-in for Xamarin.iOS's Foundation namespace (Apple's Foundation framework), which runs only on iOS:
// the members the app calls, kept in memory on plain .NET.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Foundation
{
    [AttributeUsage(AttributeTargets.Class)]
    public class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }

        // Finds the class registered under the name, as the Objective-C runtime does for storyboards and UIApplication.Main.
        internal static Type FindType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a.GetReferencedAssemblies().Any(r => r.Name == typeof(RegisterAttribute).Assembly.GetName().Name))
                .SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => (t.GetCustomAttributes(typeof(RegisterAttribute), false).FirstOrDefault() as RegisterAttribute)?.Name == name)
                ?? throw new InvalidOperationException("No class is registered as " + name);
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class OutletAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ActionAttribute : Attribute
    {
        public ActionAttribute(string selector)
        {
            Selector = selector;
        }

        public string Selector { get; }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public class ExportAttribute : Attribute
    {
        /// <summary>
        /// The selector is dropped here, whereas Xamarin.iOS keeps it in the attribute's Selector
        /// property.
        /// </summary>
        public ExportAttribute(string selector)
        {
        }
    }

    public class PreserveAttribute : Attribute
    {
        public bool AllMembers { get; set; }
    }

    public class NSObject : IDisposable
    {
        public void InvokeOnMainThread(Action action)
        {
            // Runs the action at once on the calling thread, unlike Xamarin.iOS, which runs it on
            // the main thread.
            action();
        }

        public void BeginInvokeOnMainThread(Action action)
        {
            // Runs the action before returning, unlike Xamarin.iOS, which queues it on the main
            // thread and returns at once.
            action();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public class NSBundle : NSObject
    {
    }

    public class NSDictionary : NSObject
    {
    }

    public class NSData : NSObject
    {
        private byte[] bytes;

        public static NSData FromString(string s)
        {
            return new NSData { bytes = Encoding.UTF8.GetBytes(s) };
        }

        public override string ToString()
        {
            return Encoding.UTF8.GetString(bytes);
        }
    }

    public class NSUrl : NSObject
    {
        public NSUrl(string urlString)
        {
            AbsoluteString = new Uri(urlString).AbsoluteUri;
        }

        public string AbsoluteString { get; }
    }

    public enum NSUrlRequestCachePolicy
    {
        UseProtocolCachePolicy,
        ReloadIgnoringLocalCacheData,
        ReturnCacheDataElseLoad,
    }

    public class NSUrlRequest : NSObject
    {
        public NSUrlRequest(NSUrl url, NSUrlRequestCachePolicy cachePolicy, double timeoutInterval)
        {
            Url = url;
            CachePolicy = cachePolicy;
            TimeoutInterval = timeoutInterval;
        }

        public NSUrl Url { get; }

        public NSUrlRequestCachePolicy CachePolicy { get; }

        public double TimeoutInterval { get; }
    }

    public class NSCachedUrlResponse : NSObject
    {
    }

    public class NSUrlCache : NSObject
    {
        private readonly Dictionary<string, NSCachedUrlResponse> responses = new Dictionary<string, NSCachedUrlResponse>();

        public static NSUrlCache SharedCache { get; } = new NSUrlCache();

        public NSCachedUrlResponse CachedResponseForRequest(NSUrlRequest request)
        {
            lock (responses)
            {
                // Nothing in this stub stores a response, so this always gives null, unlike iOS,
                // which returns what URL loading cached.
                return responses.TryGetValue(request.Url.AbsoluteString, out var response) ? response : null;
            }
        }

        public void RemoveCachedResponse(NSUrlRequest request)
        {
            lock (responses)
            {
                responses.Remove(request.Url.AbsoluteString);
            }
        }
    }

    public class NSIndexPath : NSObject
    {
        public int Row { get; private set; }

        public int Section { get; private set; }

        public static NSIndexPath FromRowSection(int row, int section)
        {
            return new NSIndexPath { Row = row, Section = section };
        }
    }
}
