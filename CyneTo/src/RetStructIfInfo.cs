/*
 * Describes a RetStruct result that names a device and lists its network interfaces, one IfItem
 * per element of the net array. IfItem mixes string-typed flags (enable, use-dhcp, reboot-require)
 * with ushort codes for type, mode, link speed and link state; hyphenated keys are bound through
 * JsonProperty.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace CyneTo
{
    public class IfItem
    {
        public string enable;
        public string iface;
        public ushort type;
        public ushort mode;
        public string ssid;
        [JsonProperty(PropertyName = "reboot-require")]
        public string rebootRequire;
        [JsonProperty(PropertyName = "use-dhcp")]
        public string useDhcp;
        public string ipaddr;
        public string netmask;
        public string ipv6addr;
        public string gateway;
        public string mac;
        [JsonProperty(PropertyName = "link-speed")]
        public ushort linkSpeed;
        [JsonProperty(PropertyName = "link-state")]
        public ushort linkState;
        public string vendor;
        public string product;
        /// <summary>
        /// Rates are kept as strings, so arithmetic needs parsing first.
        /// </summary>
        [JsonProperty(PropertyName = "tx-speed-kbps")]
        public string txSpeedKbps;
        [JsonProperty(PropertyName = "rx-speed-kbps")]
        public string rxSpeedKbps;
    }
    public class RetStructIfInfo : RetStruct
    {
        [JsonProperty(PropertyName = "device-name")]
        public string deviceName;
        /// <summary>
        /// Null if the JSON has no net key.
        /// </summary>
        public List<IfItem> net;
    }
}
