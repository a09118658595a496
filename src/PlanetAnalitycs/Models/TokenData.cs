/*
 * Maps a token response with snake_case keys onto properties. The key names follow the OAuth 2.0
 * token response, where expires_in is a lifetime in seconds.
 */
using System;
using Newtonsoft.Json;

namespace GalteTec.Models
{
    [Serializable]
    public class TokenData
    {
        [JsonProperty(PropertyName = "token_type")]
        public string TokenType { get; set; }
        [JsonProperty(PropertyName = "access_token")]
        public string AccessToken { get; set; }
        [JsonProperty(PropertyName = "expires_in")]
        public int ExpiresIn { get; set; }
        [JsonProperty(PropertyName = "refresh_token")]
        public string RefreshToken { get; set; }
        [JsonProperty(PropertyName = "scope")]
        public string Scope { get; set; }
    }
}
