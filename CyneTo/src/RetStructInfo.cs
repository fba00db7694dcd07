/*
 * Models a RetStruct result with a device name, an uptime and nested CPU, memory, date-time and
 * auto-reboot objects, each mapped to a small class here. Numeric-looking CPU and memory values
 * are strings, so callers parse them before doing arithmetic. AutoReboot mirrors
 * BodyStructAutoReboot, except that enable is a string instead of a bool.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace CyneTo
{
    public class CpuInfo
    {
        public string total;
        public string idle;
        public string usage;
    }
    public class MemInfo
    {
        public string total;
        public string avail;
    }
    public class DateTimeInfo
    {
        [JsonProperty(PropertyName = "cur-time")]
        public string curTime;
        public string zonename;
        [JsonProperty(PropertyName = "ntp-enable")]
        public string ntpEnable;
        [JsonProperty(PropertyName = "ntp-server1")]
        public string ntpServer1;
        [JsonProperty(PropertyName = "ntp-server2")]
        public string ntpServer2;
    }
    public class AutoReboot
    {
        public string enable;
        public ushort hour;
        public ushort min;
        public List<ushort> week;
    }

    public class RetStructInfo : RetStruct
    {
        [JsonProperty(PropertyName = "device-name")]
        public string deviceName;
        public string uptime;
        public CpuInfo cpu;
        public MemInfo mem;
        public DateTimeInfo datetime;
        /// <summary>
        /// Bound to the hyphenated key; null when it is absent from the JSON.
        /// </summary>
        [JsonProperty(PropertyName = "auto-reboot")]
        public AutoReboot autoReboot;
    }
}
