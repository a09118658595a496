/*
 * Holds one shared HttpClient whose handler keeps cookies in a static container. It also keeps
 * write-only slots for tokens and cookies. It defines a proxy that routes every request to one
 * fixed URI.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Threading;
using Foundation;
using Plugin.Settings;
using GalteTec.Models;
using Newtonsoft.Json;
using UIKit;
using System.Net.Http.Headers;

namespace GalteTec.Service
{
    public static class WebService
    {
        public static bool IsUseTELLERIOProxy;
        private static Cookie _token;

        private static TokenData _tokenPlanet;
        private static Cookie _magicValue;
        public static string ApiZalveren;
        public static string BaseUrlZalveren = "https://reports.example";

        public static readonly HttpClient Client;

        private static CookieContainer _cookies;
        private static HttpClientHandler _handler;

        public static Cookie MagicValue
        {
            set
            {
                _magicValue = value;
            }
        }
        public static TokenData TokenPlanet
        {
            set
            {
                _tokenPlanet = value;
            }
        }
        public static Cookie Token
        {
            set
            {                
                _token = value;
            }
        }

        /// <summary>
        /// Assigning a new container here does not reach the handler, which keeps the instance
        /// created in the static constructor.
        /// </summary>
        public static CookieContainer cookies
        {
            set
            {
                _cookies = value;
            }
        }

        /// <summary>
        /// Order matters: the cookie container is built first, then the handler that uses it, then
        /// the client over that handler. The timeout is read from WebLogin.timeOut once, when the
        /// class is first used.
        /// </summary>
        static WebService()
        {           
            _cookies = new CookieContainer();
            
            _handler = new HttpClientHandler {
                CookieContainer = _cookies,
                UseCookies = true,
                UseDefaultCredentials = false
            };

            Client = new HttpClient(Handler)
            {
                Timeout = TimeSpan.FromSeconds(WebLogin.timeOut)
            };
        }

        public static HttpClientHandler Handler
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _handler;
            }
        }
    }

    /// <summary>
    /// Preserve(AllMembers = true) tells the Xamarin linker to keep every member of this class.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    public class MyProxy : System.Net.IWebProxy
    {
        readonly Uri _proxyUri;
        ICredentials _credentials;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MyProxy(Uri proxyUri)
        {
            _proxyUri = proxyUri;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MyProxy(string proxyUri) : this(new Uri(proxyUri))
        { }

        public ICredentials Credentials 
        { 
            get
            {
                return _credentials;
            }
            set
            {
                _credentials = value;
            } 
        }

        /// <summary>
        /// Returns the same proxy URI for any destination. Together with IsBypassed returning
        /// false, every host goes through the proxy.
        /// </summary>
        public Uri GetProxy(Uri destination)
        {
            return _proxyUri;
        }

        public bool IsBypassed(Uri host)
        {
            return false;
        }
    }
}
