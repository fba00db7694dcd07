/*
 * Holds two password strings for JSON serialization.
 */
using Newtonsoft.Json;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace CyneTo
{
    public class BodyStructChangePassword
    {
        public string password;
        /// <summary>
        /// The JSON key differs from the C# field name.
        /// </summary>
        [JsonProperty(PropertyName = "new-password")]
        public string newPassword;
    }
}
