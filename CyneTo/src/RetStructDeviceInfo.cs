/*
 * Extends RetStruct with device identity strings and a nested DeviceCapability; every string field
 * binds a hyphenated key through JsonProperty, while capability binds under its own name.
 */
using Newtonsoft.Json;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace CyneTo
{
    public class RetStructDeviceInfo : RetStruct
    {
        [JsonProperty(PropertyName = "device-name")]
        public string deviceName;
        [JsonProperty(PropertyName = "product-id")]
        public string productId;
        [JsonProperty(PropertyName = "product-name")]
        public string productName;
        [JsonProperty(PropertyName = "hardware-rev")]
        public string hardwareRev;
        [JsonProperty(PropertyName = "serial-number")]
        public string serialNumber;
        [JsonProperty(PropertyName = "firmware-ver")]
        public string firmwareVer;
        [JsonProperty(PropertyName = "firmware-name")]
        public string firmwareName;
        [JsonProperty(PropertyName = "build-time")]
        public string buildTime;
        /// <summary>
        /// Nested object; it stays null if the JSON has no capability key.
        /// </summary>
        public DeviceCapability capability;
    }
}
