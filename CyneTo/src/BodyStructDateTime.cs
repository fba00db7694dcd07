/*
 * Holds an NTP switch, two server strings and a time string; attributes give the hyphenated JSON
 * keys, while time keeps its own name.
 */
using Newtonsoft.Json;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace CyneTo
{
    public class BodyStructDateTime
    {
        [JsonProperty(PropertyName = "ntp-enable")]
        public bool ntpEnable;
        [JsonProperty(PropertyName = "ntp-server1")]
        public string ntpServer1;
        [JsonProperty(PropertyName = "ntp-server2")]
        public string ntpServer2;
        public string time;
    }
}
