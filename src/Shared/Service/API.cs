using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using GalteTec.Helpers;
using GalteTec.Models;

namespace GalteTec.Service
{
    /// <summary>
    /// Static Class with all supported API requests
    /// </summary>
    public static class API
    {
        /// <summary>
        /// Base Class for all API requests
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public class BaseRequest<T> : IBaseRequest<T>
        {
            public async Task<T> GetResult()
            {
                try
                {
                    // A relative path beginning with "/" resolves from the root of BaseUri,
                    // dropping any path in it.
                    Uri requestUri = new Uri(GetRequestString(), UriKind.Relative);

                    // A new client is created and disposed per request; the timeout is
                    // WebLogin.timeOut seconds.
                    using (var httpClient = new HttpClient() { BaseAddress = ApplicationSettings.Current.BaseUri, Timeout = TimeSpan.FromSeconds(WebLogin.timeOut) })
                    {
                        // POST sends APICommand as a form body; GET carries it in the query string
                        // instead.
                        var response = Method == HttpMethod.Post ? await httpClient.PostAsync(requestUri, new StringContent(APICommand(), Encoding.UTF8, "application/x-www-form-urlencoded")) : await httpClient.GetAsync(requestUri);

                        var result = await response.Content.ReadAsStringAsync();

                        return JsonConvert.DeserializeObject<T>(result);
                    }

                }
                catch (Exception ex)
                {
                    // Every failure, timeouts and bad JSON included, is logged and swallowed; only
                    // the request class and exception type names are recorded.
                    Crashes.TrackError(ex, new Dictionary<string, string> { { "Request", "Error reading https://api.reports.example/" + this.GetType().Name + " " + ex.GetType().Name } });
                }

                // Callers get default(T), which is null for the array request types, and must
                // check for it.
                return default(T);
            }

            public virtual string GetRequestString()
            {
                // E.g. GetMenuItemRequest yields "/test/mobil/list.jsp?action=getMenu"; POST
                // requests get no query.
                return "/test/mobil/list.jsp" + (Method == HttpMethod.Post ? "" : "?" + APICommand());
            }

            public virtual HttpMethod Method
            {
                get
                {
                    return HttpMethod.Get;
                }
            }

            public virtual string APICommand()
            {
                return "";
            }
        }

        /// <summary>
        /// Main menu, from left slide menu
        /// </summary>
        public class GetMenuItemRequest : BaseRequest<MainMenuItem[]>
        {
            public override string APICommand()
            {
                return "action=getMenu";
            }
        }

        /// <summary>
        /// Sub menu items under selected main menu item
        /// </summary>
        public class GetNavigationItemsRequest : BaseRequest<NavigationItem[]>
        {
            public string UUID;
            public int[] Filters;
            public bool AsTree;
            public string UrlString;

            public GetNavigationItemsRequest(string uuid, int[] filters, bool asTree)
            {
                UUID = uuid;
                Filters = filters;
                AsTree = asTree;
            }

            public override string APICommand()
            {
                // E.g. filters {1,2} become "1,2".
                string param = (Filters != null) ? string.Join(",", Filters) : "";

                UrlString = "menu/getNavigationItems";

                // E.g. uuid "abc", filters {1,2}, asTree true give
                // "action=getNavigationItems&asTree=true&filters=[1,2]&uuid=[abc]". Null filters
                // or uuid omit that parameter; values are not escaped.
                return "action=getNavigationItems&asTree=" + AsTree.ToString().ToLower() + ((Filters != null) ? "&filters=[" + param + "]" : "") + ((UUID != null) ? "&uuid=[" + UUID + "]" : "");
            }
        }

        /// <summary>
        /// Get authentication token
        /// </summary>
        public class GetToken : BaseRequest<TokenData>
        {
            private string grantType = "password";
            private string username = "<username>";
            private string password = "<password>";
            private string clientId = "<client-id>";
            private string clientSecret = "";

            /// <summary>
            /// Only username and password vary; grant type and client id stay fixed.
            /// </summary>
            public GetToken(string username, string password)
            {
                this.username = username;
                this.password = password;
            }

            /// <summary>
            /// POST keeps the credentials in the body instead of the URL.
            /// </summary>
            public override HttpMethod Method
            {
                get
                {
                    return HttpMethod.Post;
                }
            }

            public override string APICommand()
            {
                // Escaping stops an '&' or '=' in a password from splitting the form fields.
                return "grant_type=" + grantType + "&username=" + Uri.EscapeDataString(username) + "&password=" + Uri.EscapeDataString(password) + "&client_id=" + Uri.EscapeDataString(clientId);
            }
        }

        /// <summary>
        /// Get authentication cookie
        /// </summary>
        public class GetCookie : BaseRequest<BritelioData>
        {
            public override string APICommand()
            {
                return "j_username=<username>&j_password=<password>";
            }
        }

        public interface IBaseRequest<T>
        {
            /// <summary>
            /// Get the command used for API request.  That the position of different parameters in request string might matter
            /// </summary>
            /// <returns></returns>
            string APICommand();

            /// <summary>
            /// Get the complete url with parameters for the API request; a POST request sends its parameters in the body instead
            /// </summary>
            /// <returns></returns>
            string GetRequestString();

            /// <summary>
            /// Process the API request when MenuVC is created
            /// </summary>
            /// <returns></returns>
            Task<T> GetResult();
        }
    }

    /// <summary>
    /// Available API requests
    /// </summary>
    public enum RequestType
    {
        /// <summary>
        /// Order sets the values: GetMenu is 0.
        /// </summary>
        GetMenu,
        GetNavigationItems,
    }
}
