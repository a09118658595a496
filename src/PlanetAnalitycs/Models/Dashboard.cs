/*
 * Describes a dashboard by name, uuid and folder uuid, all filled through the JSON constructor.
 * UUID has a private setter, so after construction only the name and folder uuid can change.
 */
using System;
using Newtonsoft.Json;
using GalteTec.Service;

namespace GalteTec.Models
{
    [Serializable]
    public class Dashboard
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "uuid")]
        public string UUID { get; private set; }

        [JsonProperty(PropertyName = "folderUuid")]
        public string FolderUUID { get; set; }

        [JsonConstructor]
        public Dashboard(string name, string uuid, string folderUuid)
        {
            Name = name;
            UUID = uuid;
            FolderUUID = folderUuid;
        }
    }
}
