/*
 * Carries an id and token bound from the JSON keys "id" and "token"; IsValid uses default name
 * matching.
 */
using System;
using Newtonsoft.Json;

namespace GalteTec.Models
{
    [Serializable]
    public class AuthData
    {
        [JsonProperty(PropertyName = "id")]
		public string id { get; set; }
        [JsonProperty(PropertyName = "token")]
        public string Token { get; set; }
        public bool IsValid { get; set; }
    }
}
