/*
 * Carries an interface name, DHCP flag, address, netmask and gateway strings; only the flag's JSON
 * key is renamed.
 */
using Newtonsoft.Json;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace CyneTo
{
    public class BodyStructIfSet
    {
        public string iface;
        [JsonProperty(PropertyName = "use-dhcp")]
        public bool useDhcp;
        public string ipaddr;
        public string netmask;
        public string gateway;
    }
}
