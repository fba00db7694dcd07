/*
 * Holds a manual flag and two DNS strings; only the flag gets a hyphenated JSON key.
 */
using Newtonsoft.Json;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace CyneTo
{
    public class BodyStructSetDNS
    {
        [JsonProperty(PropertyName = "is-manual")]
        public bool isManual;
        public string dns1;
        public string dns2;
    }
}
