/*
 * Maps a JSON object of twelve support flags onto string fields, each bound by JsonProperty to its
 * hyphenated support key. It is the type of RetStructDeviceInfo.capability, so it is filled as
 * part of that object.
 */
using Newtonsoft.Json;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace CyneTo
{
    /// <summary>
    /// Every member is a string rather than a bool, so reading code compares text; a key missing
    /// from the JSON leaves its field null.
    /// </summary>
    public class DeviceCapability
    {
        [JsonProperty(PropertyName = "support-usbc-name")]
        public string supportUsbcName;
        [JsonProperty(PropertyName = "support-timezone")]
        public string supportTimezone;
        [JsonProperty(PropertyName = "support-ntp")]
        public string supportNtp;
        [JsonProperty(PropertyName = "support-4g")]
        public string support4G;
        [JsonProperty(PropertyName = "support-station")]
        public string supportStation;
        [JsonProperty(PropertyName = "support-ap")]
        public string supportAp;
        [JsonProperty(PropertyName = "support-online-upgrade")]
        public string supportOnlineUpgrade;
        [JsonProperty(PropertyName = "support-sc-control")]
        public string supportScControl;
        [JsonProperty(PropertyName = "support-if-prio")]
        public string supportIfPrio;
        [JsonProperty(PropertyName = "support-usb-ncm")]
        public string supportUsbNcm;
        [JsonProperty(PropertyName = "support-wifi-mutex")]
        public string supportWifiMutex;
        [JsonProperty(PropertyName = "support-ipv6")]
        public string supportIpv6;
    }
}
