/*
 * Models one node of a navigation tree read from JSON. Children nest as further NavigationItem
 * arrays, and a parent id points back up the tree.
 */
using System;
using Newtonsoft.Json;
using GalteTec.Enums;
using GalteTec.ViewModels;

namespace GalteTec.Models
{
    [Serializable]
    public class NavigationItem
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "id")]
        public string UUID { get; set; }

        [JsonProperty(PropertyName = "refId")]
        public string RefID { get; set; }

        /// <summary>
        /// Excluded from JSON mapping, so its value comes only from the constructor's integer type
        /// argument.
        /// </summary>
        [JsonIgnore]
        public ContentType Type { get; set; }

        [JsonProperty(PropertyName = "children")]
        public NavigationItem[] ChildItems { get; set; }

        [JsonProperty(PropertyName = "numberChildren")]
        public int NumberChildren { get; set; }

        [JsonProperty(PropertyName = "parentId")]
        public string ParentId { get; set; }

        /// <summary>
        /// Releases the name, ids and child array; NumberChildren, ParentId and Type keep their
        /// values.
        /// </summary>
        public void Dispose()
        {
            Name = null;
            UUID = null;
            RefID = null;
            ChildItems = null;
        }

        [JsonConstructor]
        public NavigationItem(string name, string id, int type, int numberChildren, string refId, string parentId, NavigationItem[] childItems)
        {
            Name = name;
            UUID = id;
            RefID = refId;
            // The cast does no range check, so an integer with no matching member still becomes a
            // ContentType value.
            Type = (ContentType)type;            
            NumberChildren = numberChildren;
            ParentId = parentId;
            ChildItems = childItems;
        }
    }
}
