/*
 * Converts device responses into event argument objects, hashes byte buffers with a self-contained
 * SHA-256, and sends HTTP and HTTPS GET and POST requests through the Crestron client classes.
 * Each *Arg constructor takes a RetStruct* response object and copies its strings. It turns text
 * flags into ushort 1 or 0 and caps list lengths (7 week days, 150 users) before sizing its
 * arrays. SHA256.zsha256 pads the message and feeds 64-byte blocks to ztransform, which updates an
 * eight-word state in place. HttpHelper picks the HTTPS or HTTP client from the URL prefix and
 * wraps GET responses in HttpRet, whose headerAnalysis splits header lines into a name-to-value
 * dictionary. Failures are logged through ErrorLog and returned as null or the string "error"
 * rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Crestron.SimplSharp;
using Crestron.SimplSharp.Net.Http;
using Newtonsoft.Json;

namespace CyneTo
{
    #region EventArgs Defination

    /// <summary>
    /// Event payload carrying a device's identity strings and its capability flags. Each flag
    /// becomes 1 when the response text is exactly "True" or "true" and 0 otherwise.
    /// </summary>
    public class DeviceInfoArg : System.EventArgs
    {
        public string deviceName;                                                       /* 设备名称*/
        public string productId;                                                        /* 产品序号*/
        public string productName;                                                      /* 产品名称*/
        public string hardwareRev;                                                      /* 硬件序号*/
        public string serialNumber;                                                     /* 序列号*/
        public string firmwareVer;                                                      /* 固件版本*/
        public string firmwareName;                                                     /* 固件名称*/
        public string buildTime;                                                        /* 构建时间*/

        public ushort supportUsbcName;                                                  /* 支持支持usb*/
        public ushort supportTimezone;                                                  /* 支持时区*/
        public ushort supportNtp;                                                       /* 支持NTP*/
        public ushort support4G;                                                        /* 支持4G*/
        public ushort supportStation;                                                   /* 支持站点*/
        public ushort supportAp;                                                        /* 支持AP*/
        public ushort supportOnlineUpgrade;                                             /* 支持升级*/
        public ushort supportScControl;                                                 /* 支持控制*/
        public ushort supportIfPrio;                                                    /* 支持网卡优先级*/
        public ushort supportUsbNcm;                                                    /* 支持USB虚拟网卡*/
        public ushort supportWifiMutex;                                                 /* 支持wifi互斥*/
        /// <summary>
        /// Set to 1 or 0 from capability.supportIpv6 by the same exact-text rule as the flags
        /// above.
        /// </summary>
        public ushort supportIpv6;

        public DeviceInfoArg() { }

        /// <summary>
        /// The finalizer only forwards to Dispose, whose body is empty in this class.
        /// </summary>
        ~DeviceInfoArg() { Dispose(); }

        /// <summary>
        /// Virtual so a derived class can clear its own members; the base body does nothing.
        /// </summary>
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceInfoArg"/> class.
        /// </summary>
        /// <param name="ret">The response of device info.</param>
        public DeviceInfoArg(RetStructDeviceInfo ret)
        {
            // ret and ret.capability must be non-null, since both are dereferenced without a
            // check. Strings are copied by reference, so a null field in ret stays null here.
            deviceName = ret.deviceName;
            productId = ret.productId;
            productName = ret.productName;
            hardwareRev = ret.hardwareRev;
            serialNumber = ret.serialNumber;
            firmwareVer = ret.firmwareVer;
            firmwareName = ret.firmwareName;
            buildTime = ret.buildTime;

            // Only the exact spellings "True" and "true" count as enabled; "TRUE", "1", "yes" or
            // null all give 0. For example, supportUsbcName = "true" gives 1, and "True " with a
            // trailing space gives 0.
            if (ret.capability.supportUsbcName == "True" || ret.capability.supportUsbcName == "true")
                supportUsbcName = 1;
            else
                supportUsbcName = 0;
            if (ret.capability.supportTimezone == "True" || ret.capability.supportTimezone == "true")
                supportTimezone = 1;
            else
                supportTimezone = 0;
            if (ret.capability.supportNtp == "True" || ret.capability.supportNtp == "true")
                supportNtp = 1;
            else
                supportNtp = 0;
            if (ret.capability.support4G == "True" || ret.capability.support4G == "true")
                support4G = 1;
            else
                support4G = 0;
            if (ret.capability.supportStation == "True" || ret.capability.supportStation == "true")
                supportStation = 1;
            else
                supportStation = 0;
            if (ret.capability.supportAp == "True" || ret.capability.supportAp == "true")
                supportAp = 1;
            else
                supportAp = 0;
            if (ret.capability.supportOnlineUpgrade == "True" || ret.capability.supportOnlineUpgrade == "true")
                supportOnlineUpgrade = 1;
            else
                supportOnlineUpgrade = 0;
            if (ret.capability.supportScControl == "True" || ret.capability.supportScControl == "true")
                supportScControl = 1;
            else
                supportScControl = 0;
            if (ret.capability.supportIfPrio == "True" || ret.capability.supportIfPrio == "true")
                supportIfPrio = 1;
            else
                supportIfPrio = 0;
            if (ret.capability.supportUsbNcm == "True" || ret.capability.supportUsbNcm == "true")
                supportUsbNcm = 1;
            else
                supportUsbNcm = 0;
            if (ret.capability.supportWifiMutex == "True" || ret.capability.supportWifiMutex == "true")
                supportWifiMutex = 1;
            else
                supportWifiMutex = 0;
            if (ret.capability.supportIpv6 == "True" || ret.capability.supportIpv6 == "true")
                supportIpv6 = 1;
            else
                supportIpv6 = 0;
        }
    }

    /// <summary>
    /// Event payload for the runtime status response. It holds uptime, CPU and memory figures kept
    /// as strings, the clock and NTP settings, and the scheduled reboot with its repeat days.
    /// </summary>
    public class InfoArg : System.EventArgs
    {
        /// <summary>
        /// Upper bound on the repeat-day array. It is a public static field, so a change at runtime
        /// affects every InfoArg built afterwards.
        /// </summary>
        public static ushort MAX_WEEK_COUNT = 7;

        public string deviceName;                                                       /* 设备名称*/
        public string uptime;                                                           /* 运行时间*/

        public string cpuTotal;                                                         /* cpu总占有*/
        public string cpuIdle;                                                          /* cpu空闲*/
        public string cpuUsage;                                                         /* cpu占用率*/
        public string memTotal;                                                         /* 总内存*/
        public string memAvail;                                                         /* 可用内存*/

        public string curTime;                                                          /* 当前时间*/
        public string zonename;                                                         /* 当前格式*/
        public ushort ntpEnable;                                                        /* NTP开启*/
        public string ntpServer1;                                                       /* NTP服务器1*/
        public string ntpServer2;                                                       /* NTP服务器2*/

        public ushort enable;                                                           /* 自动重启开启*/
        public ushort hour;                                                             /* 定时重启时*/
        public ushort min;                                                              /* 定时重启分*/

        public ushort weekCount;                                                        /* 周总数*/
        /// <summary>
        /// Sized to weekCount, or null when the response lists no days; each entry is copied
        /// unchanged from the response.
        /// </summary>
        public ushort[] week;                                                           /* 周重复*/

        public InfoArg() { }

        ~InfoArg() { Dispose(); }

        public virtual void Dispose()
        {
            // Drops the array reference; the scalar and string fields keep their values.
            week = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see class="InfoArg" /> class.
        /// </summary>
        public InfoArg(RetStructInfo ret)
        {
            #region device info
            // ret and its nested cpu, mem, datetime and autoReboot objects must all be non-null,
            // because each is dereferenced without a check.
            deviceName = ret.deviceName;
            uptime = ret.uptime;
            #endregion

            #region cpu
            // CPU and memory values stay as the response's strings; no numeric parsing happens
            // here, so units and format come straight from the device.
            cpuTotal = ret.cpu.total;
            cpuIdle = ret.cpu.idle;
            cpuUsage = ret.cpu.usage;
            #endregion

            #region memery
            memTotal = ret.mem.total;
            memAvail = ret.mem.avail;
            #endregion

            #region datetime
            curTime = ret.datetime.curTime;
            zonename = ret.datetime.zonename;
            // Same exact-text rule as the capability flags: only "True" or "true" gives 1.
            if (ret.datetime.ntpEnable == "True" || ret.datetime.ntpEnable == "true")
                ntpEnable = 1;
            else
                ntpEnable = 0;
            ntpServer1 = ret.datetime.ntpServer1;
            ntpServer2 = ret.datetime.ntpServer2;
            #endregion

            #region autoReboot
            // This enable field is the auto-reboot switch, not a device or network enable.
            if (ret.autoReboot.enable == "True" || ret.autoReboot.enable == "true")
                enable = 1;
            else
                enable = 0;
            // hour and min are copied as numbers without any range check, so out-of-range values
            // from the response pass through.
            hour = ret.autoReboot.hour;
            min = ret.autoReboot.min;
            // Count() is the LINQ extension, so week must be non-null. A list of 9 days gives 9
            // here, which the next step clamps to 7.
            weekCount = (ushort)ret.autoReboot.week.Count();
            if (weekCount > MAX_WEEK_COUNT)
                weekCount = MAX_WEEK_COUNT;
            // Zero days leaves week null rather than an empty array, so readers must check
            // weekCount or null before indexing.
            if (weekCount > 0)
            {
                week = new ushort[weekCount];
            }
            else
            {
                week = null;
            }
            // Copies only the first weekCount entries; with 9 days in the response, the last two
            // are dropped.
            for (ushort ix = 0; ix < weekCount; ix++)
            {
                week[ix] = ret.autoReboot.week[ix];
            }
            #endregion
        }
    }

    /// <summary>
    /// Event payload for the network interface list, stored as parallel arrays where index ix of
    /// every array describes the same interface ret.net[ix].
    /// </summary>
    public class IfInfoArg : System.EventArgs
    {
        public string deviceName;                                                       /* 设备名称*/
        public ushort ifCount;                                                          /* 网卡总数*/

        public ushort[] enable;                                                         /* 网卡开关*/
        public string[] iface;                                                          /* 网卡名*/
        public ushort[] type;                                                           /* 网卡类型*/
        public ushort[] mode;                                                           /* 网卡模式*/
        public string[] ssid;                                                           /* wifi名称*/
        public ushort[] rebootRequire;                                                  /* 重启？*/
        public ushort[] useDhcp;                                                        /* 开启DHCP？*/
        public string[] ipaddr;                                                         /* ip地址*/
        public string[] netmask;                                                        /* 子网掩码*/
        public string[] ipv6addr;                                                       /* ipv6地址*/
        public string[] gateway;                                                        /* 网关*/
        public string[] mac;                                                            /* mac地址*/
        public ushort[] linkSpeed;                                                      /* 连接速度*/
        public ushort[] linkState;                                                      /* 连接状态*/
        public string[] vendor;                                                         /* 驱动提供者*/
        public string[] product;                                                        /* 网卡名*/
        public string[] txSpeedKbps;                                                    /* 平均上行数据*/
        public string[] rxSpeedKbps;                                                    /* 平均下行数据*/

        public IfInfoArg() { }

        ~IfInfoArg() { Dispose(); }

        /// <summary>
        /// Nulls every parallel array; deviceName and ifCount keep their values.
        /// </summary>
        public virtual void Dispose()
        {
            enable = null;
            iface = null;
            type = null;
            mode = null;
            ssid = null;
            rebootRequire = null;
            useDhcp = null;
            ipaddr = null;
            netmask = null;
            ipv6addr = null;
            gateway = null;
            mac = null;
            linkSpeed = null;
            linkState = null;
            vendor = null;
            product = null;
            txSpeedKbps = null;
            rxSpeedKbps = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see class="IfInfoArg" /> class.
        /// </summary>
        public IfInfoArg(RetStructIfInfo ret)
        {
            #region device info
            deviceName = ret.deviceName;
            // The interface count sets the length of every array below, and no upper limit is
            // applied to it here.
            ifCount = (ushort)ret.net.Count();
            #endregion

            // All eighteen arrays are allocated before the loop. With ifCount 0 they are empty
            // arrays rather than null, which differs from how InfoArg.week is handled.
            enable = new ushort[ifCount];
            iface = new string[ifCount];
            type = new ushort[ifCount];
            mode = new ushort[ifCount];
            ssid = new string[ifCount];
            rebootRequire = new ushort[ifCount];
            useDhcp = new ushort[ifCount];
            ipaddr = new string[ifCount];
            netmask = new string[ifCount];
            ipv6addr = new string[ifCount];
            gateway = new string[ifCount];
            mac = new string[ifCount];
            linkSpeed = new ushort[ifCount];
            linkState = new ushort[ifCount];
            vendor = new string[ifCount];
            product = new string[ifCount];
            txSpeedKbps = new string[ifCount];
            rxSpeedKbps = new string[ifCount];
            #region net
            for (ushort ix = 0; ix < ifCount; ix++)
            {
                // enable, rebootRequire and useDhcp are text flags turned into 1 or 0 by an exact
                // match on "True" or "true"; the remaining fields are copied as they come.
                if (ret.net[ix].enable == "True" || ret.net[ix].enable == "true")
                    enable[ix] = 1;
                else
                    enable[ix] = 0;
                iface[ix] = ret.net[ix].iface;
                // type, mode, linkSpeed and linkState are already numeric in the response and are
                // stored without translation.
                type[ix] = ret.net[ix].type;
                mode[ix] = ret.net[ix].mode;
                ssid[ix] = ret.net[ix].ssid;
                if (ret.net[ix].rebootRequire == "True" || ret.net[ix].rebootRequire == "true")
                    rebootRequire[ix] = 1;
                else
                    rebootRequire[ix] = 0;
                if (ret.net[ix].useDhcp == "True" || ret.net[ix].useDhcp == "true")
                    useDhcp[ix] = 1;
                else
                    useDhcp[ix] = 0;
                ipaddr[ix] = ret.net[ix].ipaddr;
                netmask[ix] = ret.net[ix].netmask;
                ipv6addr[ix] = ret.net[ix].ipv6addr;
                gateway[ix] = ret.net[ix].gateway;
                mac[ix] = ret.net[ix].mac;
                linkSpeed[ix] = ret.net[ix].linkSpeed;
                linkState[ix] = ret.net[ix].linkState;
                vendor[ix] = ret.net[ix].vendor;
                product[ix] = ret.net[ix].product;
                // Traffic rates stay strings, so their formatting comes straight from the
                // response.
                txSpeedKbps[ix] = ret.net[ix].txSpeedKbps;
                rxSpeedKbps[ix] = ret.net[ix].rxSpeedKbps;
            }
            #endregion
        }
    }

    /// <summary>
    /// Event payload holding only the interface name taken from a route response.
    /// </summary>
    public class IfRouteArg : System.EventArgs
    {
        public string iface;                                                            /* 网卡名*/
		
        public IfRouteArg() { }

        ~IfRouteArg() { Dispose(); }

        public virtual void Dispose()
        {
        }

        /// <summary>
        /// ret must be non-null; its iface string is copied by reference.
        /// </summary>
        public IfRouteArg(RetStructIfRoute ret)
        {
            iface = ret.iface;
        }
    }

    /// <summary>
    /// Event payload for DNS settings: a manual-mode flag and the two server strings.
    /// </summary>
    public class GetDNSArg : System.EventArgs
    {
        public ushort isManual;
        public string dns1;
        public string dns2;

        public GetDNSArg() { }

        ~GetDNSArg() { Dispose(); }

        public virtual void Dispose()
        {
        }
        public GetDNSArg(RetStructGetDNS ret)
        {
            // isManual follows the exact "True"/"true" rule, so any other text, including null,
            // gives 0.
            if (ret.isManual == "True" || ret.isManual == "true")
                isManual = 1;
            else
                isManual = 0;
            dns1 = ret.dns1;
            // dns2 is copied even when empty or null; no validation of the address text happens
            // here.
            dns2 = ret.dns2;
        }
    }

    /// <summary>
    /// Event payload for the user list. Names and groups are kept in private parallel arrays and
    /// read through index accessors.
    /// </summary>
    public class UserArg : System.EventArgs
    {
        public static ushort MAX_USER_COUNT = 150;          /* 用户最大数（不超150个） */
        private string[] username;                          /* 用户名*/
        private string[] group;                             /* 组*/
        private ushort userCount = 0;                       /* 用户总数*/

        /// <summary>
        /// The parameterless form leaves both arrays null and userCount at 0.
        /// </summary>
        public UserArg() { }

        ~UserArg() { Dispose(); }

        public virtual void Dispose()
        {
            username = null;
            group = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserArg" /> class.
        /// </summary>
        public UserArg(List<UserItem> users)
        {
            // users must be non-null. A list of 200 entries gives userCount 200, which is clamped
            // to 150, so only users[0] to users[149] are copied.
            userCount = (ushort)users.Count;
            if (userCount > MAX_USER_COUNT)
            {
                userCount = MAX_USER_COUNT;
            }
            // The arrays are sized to the clamped count, never the raw list size, so every index
            // below userCount is valid.
            username = new string[userCount];
            group = new string[userCount];

            for (int i = 0; i < userCount; i++)
            {
                username[i] = users[i].username;
                group[i] = users[i].group;
            }
        }

        /// <summary>
        /// Returns the clamped count, which is the only valid bound for the index accessors below.
        /// </summary>
        public ushort GetUserCount()
        {
            return userCount;
        }

        /// <summary>
        /// The index is not checked here. Callers must keep 0 &lt;= index &lt; GetUserCount(), or
        /// the array access throws IndexOutOfRangeException.
        /// </summary>
        public string GetUsername(int index)
        {
            return username[index];
        }

        /// <summary>
        /// Same index rule as GetUsername; the group at index i belongs to the user at index i.
        /// </summary>
        public string GetGroup(int index)
        {
            return group[index];
        }
    }
    #endregion

    /// <summary>
    /// SHA-256 digest over a byte array, built from 32-bit words and explicit message padding. It
    /// produces eight 32-bit output words rather than a byte array.
    /// </summary>
    public class SHA256
    {
        #region param defination

        /// <summary>
        /// Bytes per compression block; ztransform reads exactly this many bytes from its input.
        /// </summary>
        public static uint SHA256_BLOCK_SIZE = 64;
        /// <summary>
        /// Padding buffer size of two blocks. The second block is needed when the leftover tail,
        /// the 0x80 marker and the length field do not fit in one.
        /// </summary>
        public static uint SHA256_COVER_SIZE = SHA256_BLOCK_SIZE * 2;

        /// <summary>
        /// Round constants; ztransform adds k[i] in round i for i from 0 to 63.
        /// </summary>
        private static UInt32[] k = {
        0x428a2f98, 0x71374491, 0xb5c0fbcf, 0xe9b5dba5, 0x3956c25b, 0x59f111f1, 0x923f82a4, 0xab1c5ed5,
        0xd807aa98, 0x12835b01, 0x243185be, 0x550c7dc3, 0x72be5d74, 0x80deb1fe, 0x9bdc06a7, 0xc19bf174,
        0xe49b69c1, 0xefbe4786, 0x0fc19dc6, 0x240ca1cc, 0x2de92c6f, 0x4a7484aa, 0x5cb0a9dc, 0x76f988da,
        0x983e5152, 0xa831c66d, 0xb00327c8, 0xbf597fc7, 0xc6e00bf3, 0xd5a79147, 0x06ca6351, 0x14292967,
        0x27b70a85, 0x2e1b2138, 0x4d2c6dfc, 0x53380d13, 0x650a7354, 0x766a0abb, 0x81c2c92e, 0x92722c85,
        0xa2bfe8a1, 0xa81a664b, 0xc24b8b70, 0xc76c51a3, 0xd192e819, 0xd6990624, 0xf40e3585, 0x106aa070,
        0x19a4c116, 0x1e376c08, 0x2748774c, 0x34b0bcb5, 0x391c0cb3, 0x4ed8aa4a, 0x5b9cca4f, 0x682e6ff3,
        0x748f82ee, 0x78a5636f, 0x84c87814, 0x8cc70208, 0x90befffa, 0xa4506ceb, 0xbef9a3f7, 0xc67178f2
    };
        #endregion

        #region marco

        /// <summary>
        /// Logical right shift; zero bits enter from the left because x is unsigned.
        /// </summary>
        private static UInt32 SHFR(UInt32 x, int n) { return (x >> n); }

        /// <summary>
        /// Right rotation for n between 1 and 31, as every caller here uses; bits shifted out on
        /// the right come back in on the left.
        /// </summary>
        private static UInt32 ROTR(UInt32 x, int n) { return ((x >> n) | (x << (32 - n))); }

        private static UInt32 ROTL(UInt32 x, int n) { return ((x << n) | (x >> (32 - n))); }

        /// <summary>
        /// Per bit, picks y where x is 1 and z where x is 0; bits x=1, y=0, z=1 give 0.
        /// </summary>
        private static UInt32 CHX(UInt32 x, UInt32 y, UInt32 z) { return ((x & y) ^ (~x & z)); }

        /// <summary>
        /// Per bit, the value held by at least two of x, y and z; bits 1, 1, 0 give 1.
        /// </summary>
        private static UInt32 MAJ(UInt32 x, UInt32 y, UInt32 z) { return ((x & y) ^ (x & z) ^ (y & z)); }

        /// <summary>
        /// Mixes working variable a in each round; it uses three rotations and no plain shift.
        /// </summary>
        private static UInt32 BSIG0(UInt32 x) { return (ROTR(x, 2) ^ ROTR(x, 13) ^ ROTR(x, 22)); }

        /// <summary>
        /// Mixes working variable e in each round through rotations by 6, 11 and 25.
        /// </summary>
        private static UInt32 BSIG1(UInt32 x) { return (ROTR(x, 6) ^ ROTR(x, 11) ^ ROTR(x, 25)); }

        /// <summary>
        /// The small sigma functions only expand the message schedule. Each ends with a plain shift
        /// rather than a rotation, so its top bits are filled with zeros.
        /// </summary>
        private static UInt32 SSIG0(UInt32 x) { return (ROTR(x, 7) ^ ROTR(x, 18) ^ SHFR(x, 3)); }

        private static UInt32 SSIG1(UInt32 x) { return (ROTR(x, 17) ^ ROTR(x, 19) ^ SHFR(x, 10)); }
        #endregion

        #region sha256 function

        /// <summary>
        /// Compresses one 64-byte block into the running state h in place. msg must hold at least
        /// 64 bytes and h at least eight words. It always returns 0.
        /// </summary>
        public static int ztransform(byte[] msg, UInt32[] h)
        {
            // unchecked makes every uint addition wrap modulo 2^32, as the algorithm requires,
            // even if the project enables overflow checking.
            unchecked
            {
                UInt32[] w = new UInt32[64];
                UInt32 a, b, c, d, e, f, g, hh, t1, t2;
                int i = 0, j = 0;

                // Reads the 16 message words big-endian, so bytes 0x01, 0x02, 0x03, 0x04 become
                // 0x01020304.
                for (i = 0, j = 0; i < 16; i++, j += 4)
                {
                    w[i] = (UInt32)((msg[j] << 24) | (msg[j + 1] << 16) |
                        (msg[j + 2] << 8) | (msg[j + 3]));
                }

                // Extends the schedule to 64 words, each built from four earlier ones; for
                // example, w[16] depends on w[14], w[9], w[1] and w[0].
                for (i = 16; i < 64; i++)
                {
                    w[i] = SSIG1(w[i - 2]) + w[i - 7] + SSIG0(w[i - 15]) + w[i - 16];
                }

                // Working copies of the state. h itself is not touched until all 64 rounds finish.
                a = h[0];
                b = h[1];
                c = h[2];
                d = h[3];
                e = h[4];
                f = h[5];
                g = h[6];
                hh = h[7];

                // Each round computes t1 and t2 from the current values, then moves the eight
                // variables down one place. Assigning from hh upward reads each variable before it
                // is overwritten.
                for (i = 0; i < 64; i++)
                {
                    t1 = hh + BSIG1(e) + CHX(e, f, g) + k[i] + w[i];
                    t2 = BSIG0(a) + MAJ(a, b, c);
                    hh = g;
                    g = f;
                    f = e;
                    e = d + t1;
                    d = c;
                    c = b;
                    b = a;
                    a = t1 + t2;
                }

                // Adds the round result to the incoming state; this addition chains each block to
                // the next one in zsha256.
                h[0] += a;
                h[1] += b;
                h[2] += c;
                h[3] += d;
                h[4] += e;
                h[5] += f;
                h[6] += g;
                h[7] += hh;
            }
            return 0;
        }

        /// <summary>
        /// Hashes the first len bytes of src and writes the eight state words to hash when hash is
        /// non-null. src must hold at least len bytes. Full blocks are read straight from src, and
        /// the leftover bytes plus padding are built in pad and hashed as one or two more blocks.
        /// It always returns 0.
        /// </summary>
        public static int zsha256(byte[] src, UInt32 len, UInt32[] hash)
        {
            unchecked
            {
                // One block-sized buffer is reused for every ztransform call, from both src and
                // pad.
                byte[] buf = new byte[SHA256_BLOCK_SIZE];
                byte[] pad = new byte[SHA256_COVER_SIZE];
                UInt32 n = 0;       // n指向pad数组当前索引
                UInt32 i = 0, j = 0, m = 0;
                UInt32 bc = 0, el = 0;
                // The state is new on every call, so zsha256 keeps nothing between calls.
                UInt32[] h = new UInt32[8];

                // Fixed starting state loaded before the first block is compressed.
                h[0] = 0x6a09e667;
                h[1] = 0xbb67ae85;
                h[2] = 0x3c6ef372;
                h[3] = 0xa54ff53a;
                h[4] = 0x510e527f;
                h[5] = 0x9b05688c;
                h[6] = 0x1f83d9ab;
                h[7] = 0x5be0cd19;

                for (i = 0; i < SHA256_COVER_SIZE; i++)
                {
                    pad[i] = 0;
                }

                // bc counts whole 64-byte blocks and el the leftover bytes; len 100 gives bc 1 and
                // el 36.
                bc = len / SHA256_BLOCK_SIZE;
                el = len % SHA256_BLOCK_SIZE;

                // 0x38 is 56. A tail shorter than 56 bytes leaves room in one block for the 0x80
                // byte and the 8-byte length area; otherwise a second block is needed. el 36 gives
                // n 64, and el 60 gives n 128.
                if (el < 0x38) { n = SHA256_BLOCK_SIZE; }
                else { n = SHA256_BLOCK_SIZE * 2; }

                // Copies the leftover tail, which starts right after the last full block at offset
                // bc*64; for len 100, src[64..99] goes into pad[0..35].
                if (el != 0)
                {
                    for (i = 0; i < el; i++)
                        pad[i] = src[bc * SHA256_BLOCK_SIZE + i];
                }

                // Marker byte placed right after the data. When el is 0 it lands at pad[0], so a
                // message that is an exact multiple of 64 bytes gets one whole block of padding.
                pad[el] = 0x80;
                // The bit length len*8 goes big-endian into the last four bytes of the padded
                // area, and the four bytes before it stay zero. For len 100, 800 is 0x320, so
                // pad[n-2] is 0x03 and pad[n-1] is 0x20.
                pad[n - 4] = (byte)((len * 8 & 0xff000000) >> 24);
                pad[n - 3] = (byte)((len * 8 & 0xff0000) >> 16);
                pad[n - 2] = (byte)((len * 8 & 0xff00) >> 8);
                pad[n - 1] = (byte)(len * 8 & 0xff);

                // Hashes every full block of src in order. j keeps running across blocks, so block
                // i reads src[i*64] to src[i*64+63].
                for (i = 0, j = 0; i < bc; i++)
                {
                    for (m = 0; m < SHA256_BLOCK_SIZE; m++, j++)
                    {
                        buf[m] = src[j];
                    }
                    ztransform(buf, h);
                }

                // bc is reused as the padding block count: 1 when n is 64, 2 when n is 128.
                bc = n / SHA256_BLOCK_SIZE;

                // j restarts at 0 because these blocks are read from pad, not src.
                for (i = 0, j = 0; i < bc; i++)
                {
                    for (m = 0; m < SHA256_BLOCK_SIZE; m++, j++)
                    {
                        buf[m] = pad[j];
                    }
                    ztransform(buf, h);
                }

                // A null hash skips the copy, so the digest is computed and then discarded.
                if (null != hash)
                {
                    for (i = 0; i < 8; i++)
                        hash[i] = h[i];
                }
            }
            return 0;
        }
        #endregion
    }

    /// <summary>
    /// Static helpers for form-style URL encoding and for GET and POST requests that pick the
    /// Crestron HTTPS or HTTP client by URL prefix.
    /// </summary>
    public class HttpHelper
    {
        #region UrlEncode
        /// <summary>
        /// Uppercase hex digits used for the two characters of each percent escape.
        /// </summary>
        private static char[] hexCharArray = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };

        /// <summary>
        /// Encodes the UTF-8 bytes of url. Letters, digits, '-', '.' and '_' pass through, a space
        /// becomes '+', and every other byte becomes %XX. "a b~" gives "a+b%7E", and "é" (bytes C3
        /// A9) gives "%C3%A9". A null url throws from GetBytes.
        /// </summary>
        public static string UrlEncode(string url)
        {
            string encoded = "";
            byte[] bstr = Encoding.UTF8.GetBytes(url);

            for (int i = 0; i < bstr.Length; i++)
            {
                if (' ' == bstr[i])
                {
                    encoded += "+";
                }
                else
                {
                    if ('-' == bstr[i] || '.' == bstr[i] || '_' == bstr[i] || ('0' <= bstr[i] && bstr[i] <= '9')
                        || ('A' <= bstr[i] && bstr[i] <= 'Z') || ('a' <= bstr[i] && bstr[i] <= 'z'))
                    {
                        // Casting the byte to char keeps its character because only ASCII bytes
                        // reach this branch.
                        encoded += (char)bstr[i];
                    }
                    else
                    {
                        // High nibble first, so byte 0x2F gives '2' and then 'F'.
                        encoded += '%';
                        encoded += hexCharArray[bstr[i] >> 4];
                        encoded += hexCharArray[bstr[i] & 0xf];
                    }
                }
            }
            return encoded;
        }
        #endregion

        #region HttpGet

        /// <summary>
        /// Returns only the body of a GET. Any failure, including a null HttpRet from httpGet, ends
        /// in the catch and yields the literal string "error".
        /// </summary>
        public static string HttpGet(string httpUrl, Dictionary<string, string> headers)
        {
            try
            {
                // get http request
                HttpRet ret = httpGet(httpUrl, headers);

                // httpGet returns null on failure; reading retString from null throws, and the
                // catch below turns that into "error".
                var respStr = ret.retString;
                if (MainProg.Debugging)
                {
                    CrestronConsole.PrintLine("------Https get return string is: {0}", respStr);
                }
                return respStr;
            }
            catch (Exception e)
            {
                ErrorLog.Error("------Error in http get simple: {0}", e.Message);
                return "error";
            }
        }
        /// <summary>
        /// http get function. with full return value : HttpRet
        /// </summary>
        /// <returns>The full return value. if failed, return null</returns>
        /// <param name="httpUrl">http url, start with "http://" os "https://"</param>
        /// <param name="headers">The Request's headers.Dictionary style, can be null</param>        
        public static HttpRet HttpGetFull(string httpUrl, Dictionary<string, string> headers)
        {
            try
            {
                // get http request
                HttpRet ret = httpGet(httpUrl, headers);

                // With debugging on, a null ret throws here and the catch returns null; with
                // debugging off, a null ret is returned directly. Either way, a failed request
                // gives null.
                if (MainProg.Debugging)
                {
                    CrestronConsole.PrintLine("------Https get return string is: {0}", ret.retString);
                }
                return ret;
            }
            catch (Exception e)
            {
                ErrorLog.Error("------Error in http get full: {0}", e.Message);
                return null;
            }
        }

        /// <summary>
        /// private http get method
        /// </summary>
        /// <returns>get request return string</returns>
        /// <param name="httpUrl">http request</param>
        /// <param name="headers">request's headers</param>
        private static HttpRet httpGet(string httpUrl, Dictionary<string, string> headers)
        {
            try
            {
                #region https implement
                if (httpUrl.ToLower().StartsWith("https://"))
                {
                    try
                    {
                        Crestron.SimplSharp.Net.Https.HttpsClient httpsClient = new Crestron.SimplSharp.Net.Https.HttpsClient();
                        // Both the certificate chain and the host name are verified, so a server
                        // whose certificate fails either check does not give a response here.
                        httpsClient.PeerVerification = true;
                        httpsClient.HostVerification = true;
                        Crestron.SimplSharp.Net.Https.HttpsClientRequest request = new Crestron.SimplSharp.Net.Https.HttpsClientRequest();
                        // The URL is parsed before the headers are added. A URL that does not
                        // parse throws and is logged as an https get error.
                        request.Url.Parse(httpUrl);
                        request.RequestType = Crestron.SimplSharp.Net.Https.RequestType.Get;
                        //headers
                        if (!(null == headers || headers.Count == 0))
                        {
                            foreach (var p in headers)
                            {
                                request.Header.AddHeader(new Crestron.SimplSharp.Net.Https.HttpsHeader(p.Key, p.Value));
                            }
                        }

                        // Dispatch is synchronous, so the calling thread waits here for the
                        // response or an exception.
                        Crestron.SimplSharp.Net.Https.HttpsClientResponse resp = httpsClient.Dispatch(request);

                        // Body, status code and headers are copied into an HttpRet so the caller
                        // can inspect all three.
                        return new HttpRet(resp);
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Error("------Error when https get: " + ex.Message);
                        return null;
                    }
                }
                #endregion

                #region http implement
                else if (httpUrl.ToLower().StartsWith("http://"))
                {
                    try
                    {
                        // The plain HTTP branch follows the HTTPS steps without any certificate
                        // settings.
                        Crestron.SimplSharp.Net.Http.HttpClient httpClient = new Crestron.SimplSharp.Net.Http.HttpClient();
                        Crestron.SimplSharp.Net.Http.HttpClientRequest request = new Crestron.SimplSharp.Net.Http.HttpClientRequest();
                        request.RequestType = Crestron.SimplSharp.Net.Http.RequestType.Get;
                        request.Url.Parse(httpUrl);
                        //headers
                        if (!(null == headers || headers.Count == 0))
                        {
                            foreach (var p in headers)
                            {
                                request.Header.AddHeader(new Crestron.SimplSharp.Net.Http.HttpHeader(p.Key, p.Value));
                            }
                        }

                        Crestron.SimplSharp.Net.Http.HttpClientResponse resp = httpClient.Dispatch(request);

                        return new HttpRet(resp);
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Error("------Error when http get: " + ex.Message);
                        return null;
                    }
                }
                #endregion

                else
                {
                    // A URL with neither prefix never reaches a client; it is logged and null is
                    // returned.
                    ErrorLog.Error("------Error in http function get: url illegal.");
                    return null;
                }
            }
            catch (Exception e)
            {
                // Catches failures outside the branches, such as a null httpUrl throwing at
                // ToLower.
                ErrorLog.Error("------Error in http function get: {0}", e.Message);

                return null;
            }
        }
        #endregion

        #region HttpPost
        /// <summary>
        /// http post function. with only string return value
        /// </summary>
        /// <returns>The return string. if failed, return "error"</returns>
        /// <param name="httpUrl">http url, start with "http://" os "https://"</param>
        /// <param name="body">The Request's body, has to be format of JSON, can be empty string</param>
        /// <param name="headers">The Request's headers.Dictionary style, can be null</param>
        public static string HttpPost(string httpUrl, string body, Dictionary<string, string> headers)
        {
            try
            {
                #region https implement

                // https request
                if (httpUrl.ToLower().StartsWith("https://"))
                {
                    try
                    {
                        Crestron.SimplSharp.Net.Https.HttpsClient httpsClient = new Crestron.SimplSharp.Net.Https.HttpsClient();
                        httpsClient.PeerVerification = true;
                        httpsClient.HostVerification = true;
                        Crestron.SimplSharp.Net.Https.HttpsClientRequest request = new Crestron.SimplSharp.Net.Https.HttpsClientRequest();
                        request.Url.Parse(httpUrl);
                        request.RequestType = Crestron.SimplSharp.Net.Https.RequestType.Post;
                        //headers
                        if (!(null == headers || headers.Count == 0))
                        {
                            foreach (var p in headers)
                            {
                                request.Header.AddHeader(new Crestron.SimplSharp.Net.Https.HttpsHeader(p.Key, p.Value));
                            }
                        }
                        // Content-Type application/json is added, after the caller's headers, only
                        // when the body is non-empty; an empty body sends no content.
                        if (!String.IsNullOrEmpty(body))
                        {
                            request.Header.AddHeader(new Crestron.SimplSharp.Net.Https.HttpsHeader("Content-Type", "application/json"));
                            request.ContentString = body;
                        }


                        Crestron.SimplSharp.Net.Https.HttpsClientResponse resp = httpsClient.Dispatch(request);

                        // Only the body is returned. The status code and headers are discarded, so
                        // a server error page comes back as an ordinary string.
                        string respStr = resp.ContentString;
                        if (MainProg.Debugging)
                        {
                            CrestronConsole.PrintLine("------Https post return string is: {0}", respStr);
                        }
                        return respStr;
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Error("------Error when https post: " + ex.Message);
                        return "error";
                    }
                }
                #endregion

                #region http implement
                // http request
                else if (httpUrl.ToLower().StartsWith("http://"))
                {
                    try
                    {
                        Crestron.SimplSharp.Net.Http.HttpClient httpClient = new Crestron.SimplSharp.Net.Http.HttpClient();

                        Crestron.SimplSharp.Net.Http.HttpClientRequest request = new Crestron.SimplSharp.Net.Http.HttpClientRequest();
                        request.Url.Parse(httpUrl);
                        request.RequestType = Crestron.SimplSharp.Net.Http.RequestType.Post;
                        //headers
                        if (!(null == headers || headers.Count == 0))
                        {
                            foreach (var p in headers)
                            {
                                request.Header.AddHeader(new Crestron.SimplSharp.Net.Http.HttpHeader(p.Key, p.Value));
                            }
                        }
                        if (!String.IsNullOrEmpty(body))
                        {
                            request.Header.AddHeader(new Crestron.SimplSharp.Net.Http.HttpHeader("Content-Type", "application/json"));
                            request.ContentString = body;
                            // On the HTTP branch, the request body is encoded as UTF-8.
                            request.Encoding = Encoding.UTF8;
                        }

                        Crestron.SimplSharp.Net.Http.HttpClientResponse resp = httpClient.Dispatch(request);
                        // Setting Encoding before reading ContentString makes the response body
                        // decode as UTF-8.
                        resp.Encoding = Encoding.UTF8;
                        if (MainProg.Debugging)
                        {
                            CrestronConsole.PrintLine("------Http post return string is: {0}", resp.ContentString);
                        }
                        return resp.ContentString;
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Error("------Error when http post: {0}", ex.Message);
                        return "error";
                    }
                }
                #endregion

                else
                {
                    // Any other prefix yields "error" without sending a request.
                    ErrorLog.Error("------Error in http function post: url illegal.");
                    return "error";
                }
            }
            catch (Exception e)
            {
                // The outer catch covers failures before a branch is chosen, such as a null
                // httpUrl.
                ErrorLog.Error("------Error in http function post: {0}", e.Message);

                return "error";
            }
        }
        #endregion
    }

    /// <summary>
    /// -----Class Declaration -----
    /// For http and https return. Converted from HttpClientResponse and HttpsClientResponse
    /// </summary> 
    public class HttpRet
    {
        public int code;                                            // http response code
        public Dictionary<string, string> headers;                  // http response headers
        public string retString;                                    // the string returned when sending the get request

        /// <summary>
        /// Copies the status, the UTF-8 body and the headers from an HTTP response. headers stays
        /// an empty dictionary when the response has none.
        /// </summary>
        public HttpRet(Crestron.SimplSharp.Net.Http.HttpClientResponse ret)
        {
            code = ret.Code;
            // Encoding is set before ContentString is read so the body decodes as UTF-8; this also
            // changes the response object passed in.
            ret.Encoding = Encoding.UTF8;
            retString = ret.ContentString;
            headers = new Dictionary<string, string>();
            if (ret.Header.Count != 0)
            {
                List<string> headerList = new List<string>();
                // Each header is turned back into text with ToString, and headerAnalysis expects
                // each string in "Name: value" form.
                foreach (var h in ret.Header)
                {
                    headerList.Add(h.ToString());
                }
                // If headerAnalysis fails it returns null, so headers becomes null rather than
                // empty.
                headers = headerAnalysis(headerList);
            }
        }

        /// <summary>
        /// HTTPS counterpart with identical steps; both constructors must fill the same fields in
        /// the same way.
        /// </summary>
        public HttpRet(Crestron.SimplSharp.Net.Https.HttpsClientResponse ret)
        {
            code = ret.Code;
            ret.Encoding = Encoding.UTF8;
            retString = ret.ContentString;
            headers = new Dictionary<string, string>();
            if (ret.Header.Count != 0)
            {
                List<string> headerList = new List<string>();
                foreach (var h in ret.Header)
                {
                    headerList.Add(h.ToString());
                }
                headers = headerAnalysis(headerList);
            }
        }
        /// <summary>
        /// analysis headers string list returned from https or http server.
        /// </summary>
        /// <returns>The analysis.</returns>
        /// <param name="headerList">Header list.</param>
        public static Dictionary<string, string> headerAnalysis(List<string> headerList)
        {
            try
            {
                Dictionary<string, string> h = new Dictionary<string, string>();
                foreach (string s in headerList)
                {
                    // Strings without a colon, such as a status line, are skipped.
                    if (s.IndexOf(":") < 0)
                    {
                        continue;
                    }
                    // The name is everything before the first colon. Only the first colon splits,
                    // so "X: a:b" gives name "X" and value "a:b".
                    string name = s.Substring(0, s.IndexOf(":"));
                    // The value starts two characters after the colon, skipping ": ", and runs to
                    // the end. For "A: bc" the colon is at 1, so the start is 3 and the length is
                    // 2, giving "bc".
                    string value = s.Substring(s.IndexOf(":") + 2, s.Length - s.IndexOf(":") - 2);
                    // Repeated names are merged in arrival order with ", ", so two Set-Cookie
                    // lines carrying a and b give "a, b". Name matching is case-sensitive, so
                    // "set-cookie" and "Set-Cookie" stay separate keys.
                    h[name] = h.ContainsKey(name) ? h[name] + ", " + value : value;
                }
                return h;
            }
            catch (Exception ex)
            {
                // A string such as "A:" with nothing after the colon makes Substring throw. The
                // whole parse then returns null, not a partial dictionary.
                ErrorLog.Error("------Error when analysis header in http helper: {0}", ex.Message);
                return null;
            }
        }
    }
}
