/*
 * Wraps a single type string read from the JSON key "type".
 */
using System;
using Newtonsoft.Json;

namespace GalteTec.Models
{
    [Serializable]
    public class BritelioData
    {
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }
    }
}
