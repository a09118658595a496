/*
 * Represents one main menu entry: title, link, child count, default flag, sort order and content
 * type. Three constructors cover JSON input, a link looked up from the session, and a bare title.
 */
using System;
using Newtonsoft.Json;
using GalteTec.Enums;

namespace GalteTec.Models
{
    [Serializable]
    public class MainMenuItem
    {        
        [JsonProperty(PropertyName = "uuid")]
        public string UUID { get; protected set; }

        [JsonProperty(PropertyName = "name")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "url")]
        public string URLString { get; set; }

        [JsonProperty(PropertyName = "countChildrens")]
        public int CountChildrens { get; set; }

        [JsonProperty(PropertyName = "defaultMenu")]
        public bool IsDefaultMenu { get; set; }

        [JsonProperty(PropertyName = "sortOrder")]
        public int SortOrder { get; set; }

        [JsonProperty(PropertyName = "type")]
        public ContentType Type { get; set; }

        public void Dispose()
        {
            
        }

        /// <summary>
        /// Newtonsoft passes matching JSON values to these parameters, then sets the remaining
        /// mapped properties, such as sortOrder and type, through their setters.
        /// </summary>
        [JsonConstructor]
        public MainMenuItem(string name, string uuid, string url, int countChildrens)
        {
            Title = name;
            UUID = uuid;
            // A link is kept only for leaf entries. With countChildrens 0 the url is stored; with
            // 3 children URLString becomes null.
            URLString = countChildrens == 0 ? url : null;
            CountChildrens = countChildrens;
        }

        public MainMenuItem(string name, int countChildrens, string uuid)
        {
            Title = name;
            // The link is not passed in but derived from the global session's root folder URL for
            // this uuid.
            URLString = AppContext.GlobalSession.GetRootFolderURL(uuid);
            CountChildrens = countChildrens;
            UUID = uuid;
        }

        /// <summary>
        /// UUID and URLString stay null here.
        /// </summary>
        public MainMenuItem(string title, int countChildrens)
        {
            Title = title;
            CountChildrens = countChildrens;
        }
    }
}
