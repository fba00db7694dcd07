/*
 * Turns the RetStruct input structures into event-argument and settings classes. Each constructor
 * that takes such a structure copies string fields unchanged and turns boolean-like strings into
 * ushort flags: 1 for exactly "True" or "true", 0 for any other text or null. Range lists are
 * copied into fresh arrays, each with a count field beside it. Streaming information is capped at
 * fixed maxima and split by stream type into one protocol settings object per item. The classes
 * with finalizers offer Dispose, which only drops array and child references, while the
 * receive-side classes have only empty constructors and are filled field by field.
 */
using System;
using System.Linq;
using Newtonsoft.Json;

namespace CyneTo
{
    /// <summary>
    /// Event data for a restart notice; both values stay as the strings the input structure held,
    /// so callers parse the seconds themselves.
    /// </summary>
    public class RebootArg : EventArgs
    {
        public string delay;// string; // restart time: restart after delay # times (sec)
        public string estimateSec;// string; // expected time to restart (sec)
        /// <summary>
        /// Leaves both fields null, for callers that fill the object by hand.
        /// </summary>
        public RebootArg() : base()
        {
            
        }

        /// <summary>
        /// Copies the two string references with no parsing or range check, so a null or
        /// non-numeric delay passes through unchanged.
        /// </summary>
        public RebootArg(RetStructReboot stru): base()
        {
            this.delay = stru.delay;
            this.estimateSec = stru.estimateSec;
        }
    }

    /// <summary>
    /// Event data telling whether a factory reset is allowed, reduced to a 1/0 flag.
    /// </summary>
    public class FactoryResetPermissionArg : EventArgs
    {
        public ushort resetEnable; // bool;
        public FactoryResetPermissionArg() : base()
        {

        }

        public FactoryResetPermissionArg(RetStructFactoryResetPermission stru) : base()
        {
            // The match is exact and case-sensitive on two spellings: "True" or "true" gives 1,
            // while "TRUE", "1", "yes", an empty string or null all give 0. Comparing null with ==
            // does not throw, so a missing value reads as not allowed.
            if ((stru.resetEnable == "True") || (stru.resetEnable == "true"))
                resetEnable = 1;
            else
                resetEnable = 0;
        }
    }

    /// <summary>
    /// Flattens the nested summary structure into one level of fields, so event handlers never walk
    /// its unbalance, balance and uac groups or their in1 and out1 entries.
    /// </summary>
    public class SummaryInfoArg : EventArgs
    {
        public string temperature; // string; // machine temperature, celsius degree
        public string cardAddress; // string; // card slot address

        /// <summary>
        /// Holds 1 or 0 after the string-to-flag conversion in the constructor; the depth and
        /// channel fields beside it keep the raw text.
        /// </summary>
        public ushort unbalanceInLinked; // ushort; // linked ? 1 : 0;
        public string unbalanceInDepth; // string; // analog in source depth
        public string unbalanceInChannelNum; // string; // channel number of source

        public ushort unbalanceOutLinked; // ushort; // linked ? 1 : 0;
        public string unbalanceOutDepth; // string; // analog out source depth
        public string unbalanceOutChannelNum; // string; // channel number of source

        public ushort balanceInLinked; // ushort; // linked ? 1 : 0;
        public string balanceInDepth; // string; // AES in signal depth
        public string balanceInChannelNum; // string; // channel number of source
        public ushort balanceOutLinked; // ushort; // linked ? 1 : 0;
        public string balanceOutDepth; // string; // AES out signal depth
        public string balanceOutChannelNum; // string; // channel number of source

        /// <summary>
        /// Comes from stru.uac.usbConnected rather than from an in or out entry, so it is set
        /// independently of both uac link flags.
        /// </summary>
        public ushort usbConnected; // ushort; // dac connected ? 1 : 0
        public ushort uacInLinked; // ushort; // linked ? 1 : 0;
        public string uacInSampleRate; // string; // uac in sample rate
        public string uacInDepth; // string; // uac in source depth
        public string uacInChannelNum; // string; // channel number of source
        public ushort uacOutLinked; // ushort; // linked ? 1 : 0;
        public string uacOutSampleRate; // string; // uac out sample rate
        public string uacOutDepth; // string; // uac out source depth
        public string uacOutChannelNum; // string; // channel number of source


        public SummaryInfoArg() : base()
        {

        }

        /// <summary>
        /// Reads every nested group without null checks, so stru.unbalance, stru.balance, stru.uac
        /// and each of their in1 and out1 entries must be present, or the constructor throws a
        /// NullReferenceException before any event can be raised.
        /// </summary>
        public SummaryInfoArg(RetStructSummaryInfo stru) : base()
        {
            this.temperature = stru.temperature;
            this.cardAddress = stru.cardAddress;

            // Uses the same exact-match rule as every other flag here. Example: linked = "false"
            // gives unbalanceInLinked = 0, while unbalanceInDepth and unbalanceInChannelNum are
            // still copied.
            if ((stru.unbalance.in1.linked == "True") || (stru.unbalance.in1.linked == "true"))
                this.unbalanceInLinked = 1;
            else
                this.unbalanceInLinked = 0;
            this.unbalanceInDepth = stru.unbalance.in1.depth;
            this.unbalanceInChannelNum = stru.unbalance.in1.channelNum;

            if ((stru.unbalance.out1.linked == "True") || (stru.unbalance.out1.linked == "true"))
                this.unbalanceOutLinked = 1;
            else
                this.unbalanceOutLinked = 0;
            this.unbalanceOutDepth = stru.unbalance.out1.depth;
            this.unbalanceOutChannelNum = stru.unbalance.out1.channelNum;

            if ((stru.balance.in1.linked == "True") || (stru.balance.in1.linked == "true"))
                this.balanceInLinked = 1;
            else
                this.balanceInLinked = 0;
            this.balanceInDepth = stru.balance.in1.depth;
            this.balanceInChannelNum = stru.balance.in1.channelNum;
            if ((stru.balance.out1.linked == "True") || (stru.balance.out1.linked == "true"))
                this.balanceOutLinked = 1;
            else
                this.balanceOutLinked = 0;
            this.balanceOutDepth = stru.balance.out1.depth;
            this.balanceOutChannelNum = stru.balance.out1.channelNum;

            // The usb flag is converted on its own, before and apart from the uac in and out link
            // flags.
            if ((stru.uac.usbConnected == "True") || (stru.uac.usbConnected == "true"))
                this.usbConnected = 1;
            else
                this.usbConnected = 0;
            if ((stru.uac.in1.linked == "True") || (stru.uac.in1.linked == "true"))
                this.uacInLinked = 1;
            else
                this.uacInLinked = 0;
            // Only the uac entries carry a sample rate; the balance and unbalance groups copy
            // depth and channel count only.
            this.uacInSampleRate = stru.uac.in1.sampleRate;
            this.uacInDepth = stru.uac.in1.depth;
            this.uacInChannelNum = stru.uac.in1.channelNum;
            if ((stru.uac.out1.linked == "True") || (stru.uac.out1.linked == "true"))
                this.uacOutLinked = 1;
            else
                this.uacOutLinked = 0;
            this.uacOutSampleRate = stru.uac.out1.sampleRate;
            this.uacOutDepth = stru.uac.out1.depth;
            this.uacOutChannelNum = stru.uac.out1.channelNum;
        }
    }

    /// <summary>
    /// Holds the choices offered for each general setting. Each list is paired with a count field
    /// equal to its length, so consumers can loop on the count without reading Length.
    /// </summary>
    public class GeneralRangeArg : EventArgs
    {
        /// <summary>
        /// Equals txSampleRate.Length after the structure constructor runs; the parameterless
        /// constructor leaves it at 0 with the array null.
        /// </summary>
        public ushort txSampleRateCount; // string[]; // TX audio sampling rate range
        public string[] txSampleRate; // string[]; // TX audio sampling rate range

        public ushort unbldInCount; // string[]; // unbalance in depth range
        public string[] unbldIn; // string[]; // unbalance in depth range

        public ushort unbldOutCount; // string[]; // unbalance out depth range
        public string[] unbldOut; // string[]; // unbalance out depth range

        public ushort bldInCount; // string[]; // balance in depth range
        public string[] bldIn; // string[]; // balance in depth range

        public ushort bldOutCount; // string[]; // balance out depth range
        public string[] bldOut; // string[]; // balance out depth range

        public ushort igmpCount; // string[];	// igmp range setting range
        public string[] igmp; // string[];	// igmp range setting range

        public ushort audioPatternCount; // string[]; // audio PATTERN range
        public string[] audioPattern; // string[]; // audio PATTERN range

        public ushort uacNumChannelsCount; // string[]; // uac num channels range
        public string[] uacNumChannels; // string[]; // uac num channels range

        public GeneralRangeArg() : base()
        {

        }

        /// <summary>
        /// The finalizer calls Dispose, which only clears managed references.
        /// </summary>
        ~GeneralRangeArg()
        {
            Dispose();
        }

        /// <summary>
        /// Sets every array field to null but leaves the count fields unchanged, so after this call
        /// a count can be nonzero while its array is null. Code that reads the arrays afterwards
        /// must test them for null. A second call does nothing more.
        /// </summary>
        public virtual void Dispose()
        {
            txSampleRate = null;
            unbldIn = null;
            unbldOut = null;
            bldIn = null;
            bldOut = null;
            igmp = null; // each argument free string
            audioPattern = null;
            uacNumChannels = null;
        }

        /// <summary>
        /// Builds a new array for each list and copies the elements one by one, so these arrays are
        /// separate objects from the lists in stru, although the strings inside are shared. Count()
        /// from System.Linq throws ArgumentNullException if any source list is null.
        /// </summary>
        public GeneralRangeArg(RetStructGeneralRange stru):base()
        {
            // The cast keeps only the low 16 bits of the count, so lists of up to 65535 entries
            // fit. Example: three sample rates give txSampleRateCount 3 and a three-slot array
            // filled from indices 0, 1 and 2.
            txSampleRateCount = (ushort)stru.txSampleRate.Count();
            txSampleRate = new string[txSampleRateCount];
            for (ushort i = 0; i < txSampleRateCount; i++)
                this.txSampleRate[i] = stru.txSampleRate[i];

            unbldInCount = (ushort)stru.unbldIn.Count();
            unbldIn = new string[unbldInCount];
            for (ushort i = 0; i < unbldInCount; i++)
                this.unbldIn[i] = stru.unbldIn[i];

            unbldOutCount = (ushort)stru.unbldOut.Count();
            unbldOut = new string[unbldOutCount];
            for (ushort i = 0; i < unbldOutCount; i++)
                this.unbldOut[i] = stru.unbldOut[i];

            bldInCount = (ushort)stru.bldIn.Count();
            bldIn = new string[bldInCount];
            for (ushort i = 0; i < bldInCount; i++)
                this.bldIn[i] = stru.bldIn[i];

            bldOutCount = (ushort)stru.bldOut.Count();
            bldOut = new string[bldOutCount];
            for (ushort i = 0; i < bldOutCount; i++)
                this.bldOut[i] = stru.bldOut[i];

            // An empty source list gives a count of 0 and an empty array rather than null, so
            // later loops simply run zero times.
            igmpCount = (ushort)stru.igmp.Count();
            igmp = new string[igmpCount];
            for (ushort i = 0; i < igmpCount; i++)
                this.igmp[i] = stru.igmp[i];

            audioPatternCount = (ushort)stru.audioPattern.Count();
            audioPattern = new string[audioPatternCount];
            for (ushort i = 0; i < audioPatternCount; i++)
                this.audioPattern[i] = stru.audioPattern[i];

            uacNumChannelsCount = (ushort)stru.uacNumChannels.Count();
            uacNumChannels = new string[uacNumChannelsCount];
            for (ushort i = 0; i < uacNumChannelsCount; i++)
                this.uacNumChannels[i] = stru.uacNumChannels[i];
        }
    }

    /// <summary>
    /// Holds the current values of the general settings. The string fields share their names with
    /// the lists in GeneralRangeArg but hold one value each.
    /// </summary>
    public class GeneralInfoArg : EventArgs
    {
        public ushort deviceLock; // ushort; // bool;		//lock
        public string txSampleRate; // string; // TX audio sampling rate
        public string unbldIn; // string; // unbalance in depth
        public string unbldOut; // string; // unbalance out depth
        public string bldIn; // string; // balance in depth
        public string bldOut; // string; // balance out depth
        public string igmp; // string;		//igmp
        public ushort micbias; // ushort; // bool;		//micbias
        public string audioPattern; // string; // audio PATTERN
        public string uacNumChannels; // string; // uac num channels
        public GeneralInfoArg() : base()
        {

        }

        /// <summary>
        /// Copies the string settings unchanged and turns the two boolean-like strings into flags
        /// with the exact "True"/"true" test.
        /// </summary>
        public GeneralInfoArg(RetStructGeneralInfo stru) : base()
        {
            if ((stru.deviceLock == "True") || (stru.deviceLock == "true"))
                this.deviceLock = 1;
            else
                this.deviceLock = 0;
            this.txSampleRate = stru.txSampleRate;
            this.unbldIn = stru.unbldIn;
            this.unbldOut = stru.unbldOut;
            this.bldIn = stru.bldIn;
            this.bldOut = stru.bldOut;
            this.igmp = stru.igmp;
            // Micbias follows the same rule as deviceLock, so a null or differently cased value
            // reads as 0.
            if ((stru.micbias == "True") || (stru.micbias == "true"))
                this.micbias = 1;
            else
                this.micbias = 0;
            this.audioPattern = stru.audioPattern;
            this.uacNumChannels = stru.uacNumChannels;
        }
    }

    /// <summary>
    /// Settings of one RTSP output, reached through TXLiveItemArg.rtsp rather than raised as an
    /// event. Numbers stay as strings and flags are 1/0 ushorts.
    /// </summary>
    public class TxLiveRtspArg
    {
        public string bindPort; // string; // 1-65535
        public string maxClientNum; // string; // 1-5
        public string key; // string;

        /// <summary>
        /// Is set to 1 only when the source text was exactly "True" or "true", as converted in
        /// TxLiveInfoArg.
        /// </summary>
        public ushort enableAuth; // ushort; // bool; // 1 : enable, 0 : disable
        public string username; // string;
        public string password; // string;
        public ushort enableLogo; // ushort; // bool;
        public TxLiveRtspArg():base()
        {
            
        }
    }

    /// <summary>
    /// RTMP output settings: a destination url and key, with the same auth and logo flags as RTSP.
    /// </summary>
    public class TxLiveRtmpArg
    {
        public string url; // string;
        public string key; // string;

        public ushort enableAuth; // bool; // 1 : enable, 0 : disable
        public string username; // string;
        public string password; // string;
        public ushort enableLogo; // bool;

        public TxLiveRtmpArg() : base()
        {

        }
    }
    /// <summary>
    /// RTP output target, whose mtu is numeric while its ports stay textual.
    /// </summary>
    public class TxLiveRtpArg
    {
        public string dstIp; // string;
        public string dstPort; // string;
        /// <summary>
        /// Because this field is a ushort, it cannot hold a value above 65535.
        /// </summary>
        public ushort mtu; // uint;
        public ushort enableLogo; // bool;

        public TxLiveRtpArg() : base()
        {

        }
    }

    /// <summary>
    /// UDP output target with the same fields as TxLiveRtpArg, kept as its own type so that
    /// TXLiveItemArg has one field per protocol.
    /// </summary>
    public class TxLiveUdpArg
    {
        public string dstIp; // string;
        public string dstPort; // string; // 1-65535
        public ushort mtu; // uint;
        public ushort enableLogo; // bool;

        public TxLiveUdpArg() : base()
        {

        }
    }

    /// <summary>
    /// SRT output settings. Every numeric setting except mtu is held as a string and copied without
    /// checks, so this class does not enforce the ranges in the field notes.
    /// </summary>
    public class TxLiveSrtArg
    {
        public string mode; // string; // caller, listener, rendezvous
        public string dstIp; // string;
        public string dstPort; // string; // 1-65535
        public string bindPort; // string; // 1-65535
        public string streamId; // string;
        public string connectTimeout; // string; // 1-255
        public string retryDuration; // string; // 0-60
        public string latency; // string; // 1-65535
        public string bandwidth; // string; // negative : means 0;
        public ushort mtu; // int;
        public string enc; // string; // off, aes128, aes192, aes256
        public string passphrase; // string;
        public ushort enableLogo; // bool;

        public TxLiveSrtArg() : base()
        {

        }
    }
    /// <summary>
    /// NDI output settings, with five flags converted from text and the multicast ttl copied as a
    /// number.
    /// </summary>
    public class TxLiveNdiArg
    {

        public string sourceName; // string;
        public string groupName; // string;
        public ushort enableFull; // bool;
        public string audioStandard; // string; // combo; // AES11, BWF, OPUS
        public ushort enableDiscovery; // bool;
        public string discoveryServer; // string;
        public string transportMode; // string; // combo; // unicast, multicast
        public string mcastAddr; // string;
        public string mcastMask; // string;
        public ushort mcastTtl;
        public ushort enableFailOver; // bool;
        public string failOverNdiName; // string;
        public string failOverIpAddr; // string;
        public ushort enableWebControl; // bool;
        public ushort enableLogo; // bool;

        public TxLiveNdiArg() : base()
        {

        }
    }

    /// <summary>
    /// One transmit stream. The type string decides which protocol field is filled and the others
    /// stay null, so readers must branch on type before touching rtsp, rtmp, rtp, udp, srt or ndi.
    /// </summary>
    public class TXLiveItemArg
    {
        public string uid; // string;
        public ushort enable; // bool;
        public string name; // string;
        public string streamNo; // string;
        public string type; // string;

        public TxLiveRtspArg rtsp; // TXLiveRtsp;
        public TxLiveRtmpArg rtmp; // TXLiveRtmp;
        public TxLiveRtpArg rtp; // TXLiveRtp;
        public TxLiveUdpArg udp; // TXLiveUdp;
        public TxLiveSrtArg srt; // TXLiveSrt;
        public TxLiveNdiArg ndi; // TXLiveNdi;

        /// <summary>
        /// Is copied for every item whatever its type, even when type matches none of the known
        /// protocols.
        /// </summary>
        public string aacBitrateKbps; // string; // AAC bitrate kbps (1~1024)

        public TXLiveItemArg() : base()
        {

        }
    }

    /// <summary>
    /// One entry of the discovery list that TxLiveInfoArg holds beside the streams.
    /// </summary>
    public class TxNdiDiscoveryArg
    {
        public ushort isNdi; // bool;
        public string ndiName; // string;
        public string ndiUrl; // string;
        public TxNdiDiscoveryArg() : base()
        {

        }
    }

    /// <summary>
    /// Event data carrying the transmit streams and discovered sources, each array sized to its
    /// count field after clamping.
    /// </summary>
    public class TxLiveInfoArg : EventArgs
    {
        public ushort streamNoMax; // uint;
        public ushort streamingCountMax; // uint;
        public ushort streamingCount; // uint;
        /// <summary>
        /// Declared static and writable rather than const, so changing it alters the clamp for
        /// every later construction.
        /// </summary>
        public static ushort MAX_TX_LIVE_COUNT= 16;
        public TXLiveItemArg[] streaming; // [] // TXLiveItem;

        /// <summary>
        /// Is derived from the length of stru.discovery, unlike streamingCount, which is copied
        /// from a field of stru.
        /// </summary>
        public ushort discoveryCount;// uint;
        public static ushort MAX_TX_DISCOVERY_COUNT = 150;
        public TxNdiDiscoveryArg[] discovery; // TxNdiDiscoveryItem;

        public TxLiveInfoArg() : base()
        {
            
        }

        /// <summary>
        /// The finalizer reuses Dispose to drop references.
        /// </summary>
        ~TxLiveInfoArg()
        {
            Dispose();
        }

        /// <summary>
        /// Clears the protocol objects of each item, then the items, then the arrays. The loops run
        /// on the count fields and stop at once when an array is already null, so a second call, or
        /// a call on an object built with the empty constructor, does nothing.
        /// </summary>
        public virtual void Dispose()
        {
            // each argument
            for (ushort i = 0; streaming != null && i < streamingCount; i++)
            {
                streaming[i].rtsp = null;
                streaming[i].rtmp = null;
                streaming[i].rtp = null;
                streaming[i].udp = null;
                streaming[i].srt = null;
                streaming[i].ndi = null;
                streaming[i] = null;
            }
            streaming = null;

            for (ushort i = 0; discovery != null && i < discoveryCount; i++)
                this.discovery[i] = null;
            discovery = null;
        }

        /// <summary>
        /// Copies and clamps the counts, then rebuilds each stream and discovery entry as new
        /// objects instead of keeping stru's items.
        /// </summary>
        public TxLiveInfoArg(RetStructTxLiveInfo stru) : base()
        {
            streamNoMax = stru.streamNoMax;
            streamingCountMax = stru.streamingCountMax;
            // Comes from stru.streamingCount rather than from the array length, so stru.streaming
            // must hold at least this many entries, after the clamp, or indexing throws.
            streamingCount = stru.streamingCount;
            // Caps the stream list at 16. Example: streamingCount 20 becomes 16, and
            // stru.streaming entries 16 to 19 are never read.
            if (streamingCount > MAX_TX_LIVE_COUNT)
                streamingCount = MAX_TX_LIVE_COUNT;

            // The array has exactly the clamped size, so a count of 0 gives an empty array rather
            // than null.
            streaming = new TXLiveItemArg[streamingCount];
            for (ushort i = 0; i < streamingCount; i++)
            {
                streaming[i] = new TXLiveItemArg();
                this.streaming[i].uid = stru.streaming[i].uid;
                if ((stru.streaming[i].enable == "True") || (stru.streaming[i].enable == "true"))
                    this.streaming[i].enable = 1;
                else
                    this.streaming[i].enable = 0;
                this.streaming[i].name = stru.streaming[i].name;
                this.streaming[i].streamNo = stru.streaming[i].streamNo;
                this.streaming[i].type = stru.streaming[i].type;
                // The match is exact and case-sensitive, so "RTSP" or " rtsp" falls through every
                // branch and leaves all protocol fields of the item null.
                if (streaming[i].type == "rtsp")
                {
                    // Only the sub-structure that matches the type is read, so stru may lack the
                    // others for this item.
                    streaming[i].rtsp = new TxLiveRtspArg();
                    streaming[i].rtsp.bindPort = stru.streaming[i].rtsp.bindPort;
                    streaming[i].rtsp.maxClientNum = stru.streaming[i].rtsp.maxClientNum;
                    streaming[i].rtsp.key = stru.streaming[i].rtsp.key;
                    if ((stru.streaming[i].rtsp.enableAuth == "True") || (stru.streaming[i].rtsp.enableAuth == "true"))
                        streaming[i].rtsp.enableAuth = 1;
                    else
                        streaming[i].rtsp.enableAuth = 0;
                    streaming[i].rtsp.username = stru.streaming[i].rtsp.username;
                    streaming[i].rtsp.password = stru.streaming[i].rtsp.password;
                    if ((stru.streaming[i].rtsp.enableLogo == "True") || (stru.streaming[i].rtsp.enableLogo == "true"))
                        streaming[i].rtsp.enableLogo = 1;
                    else
                        streaming[i].rtsp.enableLogo = 0;
                }
                else if (streaming[i].type == "rtmp")
                {
                    streaming[i].rtmp = new TxLiveRtmpArg();
                    streaming[i].rtmp.url = stru.streaming[i].rtmp.url;
                    streaming[i].rtmp.key = stru.streaming[i].rtmp.key;
                    if ((stru.streaming[i].rtmp.enableAuth == "True") || (stru.streaming[i].rtmp.enableAuth == "true"))
                        streaming[i].rtmp.enableAuth = 1;
                    else
                        streaming[i].rtmp.enableAuth = 0;
                    streaming[i].rtmp.username = stru.streaming[i].rtmp.username;
                    streaming[i].rtmp.password = stru.streaming[i].rtmp.password;
                    if ((stru.streaming[i].rtmp.enableLogo == "True") || (stru.streaming[i].rtmp.enableLogo == "true"))
                        streaming[i].rtmp.enableLogo = 1;
                    else
                        streaming[i].rtmp.enableLogo = 0;
                }
                else if (streaming[i].type == "rtp")
                {
                    streaming[i].rtp = new TxLiveRtpArg();
                    streaming[i].rtp.dstIp = stru.streaming[i].rtp.dstIp;
                    streaming[i].rtp.dstPort = stru.streaming[i].rtp.dstPort;
                    // The value is assigned without a cast, so the source value must already be a
                    // ushort or implicitly convertible to one.
                    streaming[i].rtp.mtu = stru.streaming[i].rtp.mtu;
                    if ((stru.streaming[i].rtp.enableLogo == "True") || (stru.streaming[i].rtp.enableLogo == "true"))
                        streaming[i].rtp.enableLogo = 1;
                    else
                        streaming[i].rtp.enableLogo = 0;
                }
                else if (streaming[i].type == "udp")
                {
                    streaming[i].udp = new TxLiveUdpArg();
                    streaming[i].udp.dstIp = stru.streaming[i].udp.dstIp;
                    streaming[i].udp.dstPort = stru.streaming[i].udp.dstPort;
                    streaming[i].udp.mtu = stru.streaming[i].udp.mtu;
                    if ((stru.streaming[i].udp.enableLogo == "True") || (stru.streaming[i].udp.enableLogo == "true"))
                        streaming[i].udp.enableLogo = 1;
                    else
                        streaming[i].udp.enableLogo = 0;
                }
                else if (streaming[i].type == "srt")
                {
                    streaming[i].srt = new TxLiveSrtArg();
                    streaming[i].srt.mode = stru.streaming[i].srt.mode;
                    streaming[i].srt.dstIp = stru.streaming[i].srt.dstIp;
                    streaming[i].srt.dstPort = stru.streaming[i].srt.dstPort;
                    streaming[i].srt.bindPort = stru.streaming[i].srt.bindPort;
                    streaming[i].srt.streamId = stru.streaming[i].srt.streamId;
                    streaming[i].srt.connectTimeout = stru.streaming[i].srt.connectTimeout;
                    streaming[i].srt.retryDuration = stru.streaming[i].srt.retryDuration;
                    streaming[i].srt.latency = stru.streaming[i].srt.latency;
                    streaming[i].srt.bandwidth = stru.streaming[i].srt.bandwidth;
                    streaming[i].srt.mtu = stru.streaming[i].srt.mtu;
                    streaming[i].srt.enc = stru.streaming[i].srt.enc;
                    streaming[i].srt.passphrase = stru.streaming[i].srt.passphrase;
                    if ((stru.streaming[i].srt.enableLogo == "True") || (stru.streaming[i].srt.enableLogo == "true"))
                        streaming[i].srt.enableLogo = 1;
                    else
                        streaming[i].srt.enableLogo = 0;
                }
                else if (streaming[i].type == "ndi")
                {
                    // The NDI branch converts five flags separately and copies mcastTtl as a
                    // number.
                    streaming[i].ndi = new TxLiveNdiArg();
                    streaming[i].ndi.sourceName = stru.streaming[i].ndi.sourceName;
                    streaming[i].ndi.groupName = stru.streaming[i].ndi.groupName;
                    if ((stru.streaming[i].ndi.enableFull == "True") || (stru.streaming[i].ndi.enableFull == "true"))
                        streaming[i].ndi.enableFull = 1;
                    else
                        streaming[i].ndi.enableFull = 0;
                    streaming[i].ndi.audioStandard = stru.streaming[i].ndi.audioStandard;
                    if ((stru.streaming[i].ndi.enableDiscovery == "True") || (stru.streaming[i].ndi.enableDiscovery == "true"))
                        streaming[i].ndi.enableDiscovery = 1;
                    else
                        streaming[i].ndi.enableDiscovery = 0;
                    streaming[i].ndi.discoveryServer = stru.streaming[i].ndi.discoveryServer;
                    streaming[i].ndi.transportMode = stru.streaming[i].ndi.transportMode;
                    streaming[i].ndi.mcastAddr = stru.streaming[i].ndi.mcastAddr;
                    streaming[i].ndi.mcastMask = stru.streaming[i].ndi.mcastMask;
                    streaming[i].ndi.mcastTtl = stru.streaming[i].ndi.mcastTtl;
                    if ((stru.streaming[i].ndi.enableFailOver == "True") || (stru.streaming[i].ndi.enableFailOver == "true"))
                        streaming[i].ndi.enableFailOver = 1;
                    else
                        streaming[i].ndi.enableFailOver = 0;
                    streaming[i].ndi.failOverNdiName = stru.streaming[i].ndi.failOverNdiName;
                    streaming[i].ndi.failOverIpAddr = stru.streaming[i].ndi.failOverIpAddr;
                    if ((stru.streaming[i].ndi.enableWebControl == "True") || (stru.streaming[i].ndi.enableWebControl == "true"))
                        streaming[i].ndi.enableWebControl = 1;
                    else
                        streaming[i].ndi.enableWebControl = 0;
                    if ((stru.streaming[i].ndi.enableLogo == "True") || (stru.streaming[i].ndi.enableLogo == "true"))
                        streaming[i].ndi.enableLogo = 1;
                    else
                        streaming[i].ndi.enableLogo = 0;
                }
                // Runs after the type branches for every item, including items whose type is
                // unknown.
                this.streaming[i].aacBitrateKbps = stru.streaming[i].aacBitrateKbps;
            }

            // Count() throws ArgumentNullException when stru.discovery is null.
            discoveryCount = (ushort)stru.discovery.Count();
            // Caps the discovery list at 150 entries and skips the rest of stru.discovery.
            if (discoveryCount > MAX_TX_DISCOVERY_COUNT)
                discoveryCount = MAX_TX_DISCOVERY_COUNT;
            discovery = new TxNdiDiscoveryArg[discoveryCount];
            for (ushort i = 0; i < discoveryCount; i++)
            {
                discovery[i] = new TxNdiDiscoveryArg();
                // isNdi uses the same exact "True"/"true" test as the stream flags.
                if ((stru.discovery[i].isNdi == "True") || (stru.discovery[i].isNdi == "true"))
                    discovery[i].isNdi = 1;
                else
                    discovery[i].isNdi = 0;
                this.discovery[i].ndiName = stru.discovery[i].ndiName;
                this.discovery[i].ndiUrl = stru.discovery[i].ndiUrl;
            }
        }

    }

    /// <summary>
    /// Receive-side RTSP source, split into scheme, host, port and path, with the port held as a
    /// ushort. Multiview tuning values stay as text.
    /// </summary>
    public class RxLiveRtspArg
    {
        public string scheme; // string;
        public string host; // string;
        public ushort port; // uint;
        public string absolutePath; // string;

        // multiview params
        public ushort mwTcpFirst; // bool; // true / false
        /// <summary>
        /// Kept as text; nothing in this class parses it or checks the range in its note.
        /// </summary>
        public string mwBufferDuration; // string;	// 0..8.000000
        public string mwHeadroomDb; // string; // 0.0..24.0

        public RxLiveRtspArg():base()
        {

        }
    }

    /// <summary>
    /// Receive-side RTMP source, with the same address split as RTSP plus a stream key, and no
    /// transport preference flag.
    /// </summary>
    public class RxLiveRtmpArg
    {
        public string scheme; // string;
        public string host; // string;
        public ushort port; // uint;
        public string absolutePath; // string;
        public string key; // string;
        // multiview params
        public string mwBufferDuration; // string;// 0..8.000000
        public string mwHeadroomDb; // string; // 0.0..24.0

        public RxLiveRtmpArg() : base()
        {

        }
    }

    /// <summary>
    /// Receive-side UDP source, which adds an audio track selector to the address fields.
    /// </summary>
    public class RxLiveUdpArg
    {
        public string scheme; // string;
        public string host; // string;
        public ushort port; // uint;
        public string absolutePath; // string;

        // multiview params
        public ushort mwAudioTrack; // uint; // 0 - highest stream-index audio
        public string mwBufferDuration; // string;// 0..8.000000
        public string mwHeadroomDb; // string; // 0.0..24.0

        public RxLiveUdpArg() : base()
        {

        }
    }

    /// <summary>
    /// Receive-side SRT source. Its encryption field is a ushort, while the transmit SRT class
    /// keeps enc as a string.
    /// </summary>
    public class RxLiveSrtArg
    {
        public string scheme; // string;
        public string host; // string;
        public ushort port; // uint;
        public string absolutePath; // string;
        public string mode; // string; // caller, listener, rendezvous
        public string streamId; // string;
        public string latency; // string; // number
        public ushort encryption; // int; // off, aes128, aes192, aes256
        public string passphrase; // string;

        // multiview params
        public ushort mwAudioTrack; // uint; // 0 - highest stream-index audio
        public string mwBufferDuration; // string;// 0..8.000000
        public string mwHeadroomDb; // string; // 0.0..24.0

        public RxLiveSrtArg() : base()
        {

        }
    }
    /// <summary>
    /// Receive-side RTP source, which adds a transport-stream program selector held as text.
    /// </summary>
    public class RxLiveRtpArg
    {
        public string scheme; // string;
        public string host; // string;
        public ushort port; // uint;
        public string absolutePath; // string;

        // multiview params
        public ushort mwAudioTrack; // int; // -1; // 0 - highest stream-index audio
        public string mwTsProgId; // string; // “auto”, “all”, “<number>”
        public string mwBufferDuration; // string;// 0..8.000000
        public string mwHeadroomDb; // string; // 0.0 .. 24.0

        public RxLiveRtpArg() : base()
        {

        }
    }

    /// <summary>
    /// Receive-side NDI source, addressed by name and url rather than by host and port.
    /// </summary>
    public class RxLiveNdiArg
    {
        public string ndiName; // string;
        public string ndiUrl; // string;

        // multiview params
        public string mwBufferDuration; // string;	// 0..8.000000
        public string mwHeadroomDb; // string; // 0.0..24.0
        public string mwAudioStandard; // string; // combo; // AES11, BWF, OPUS

        public RxLiveNdiArg() : base()
        {

        }
    }

    /// <summary>
    /// Receive-side HTTP source; TXLiveItemArg has no transmit counterpart for it.
    /// </summary>
    public class RxLiveHttpArg
    {
        public string scheme; // string;
        public string host; // string;
        public ushort port; // uint;
        public string absolutePath; // string;

        // multiview params
        public string mwBufferDuration; // string;// 0..8.000000
        public string mwHeadroomDb; // string; // 0.0..24.0

        public RxLiveHttpArg(): base()
        {

        }
    }

    /// <summary>
    /// One receive stream. Like TXLiveItemArg, it has one field per protocol, with http added, and
    /// type tells which of them applies.
    /// </summary>
    public class RxLiveItemArg
    {
        public string uid; // string;
        public ushort enable; // bool;
        public string name; // string;
        public string streamNo; // string;
        public string type; // string;
        // params
        public RxLiveRtspArg rtsp; // RxLiveRtsp;
        public RxLiveRtmpArg rtmp; // RxLiveRtmp;
        public RxLiveUdpArg udp; // RxLiveUdp;
        public RxLiveRtpArg rtp; // RxLiveRtp;
        public RxLiveSrtArg srt; // RxLiveSrt;
        public RxLiveNdiArg ndi; // RxLiveNdi;
        public RxLiveHttpArg http; // RxLiveHttp;

        public RxLiveItemArg() : base()
        {

        }
    }

    /// <summary>
    /// NDI network options: a discovery flag plus server, group and extra addresses held as text.
    /// </summary>
    public class NdiOptionsArg
    {
        public ushort enableDiscovery; // bool;
        public string discoveryServer; // string;
        public string groupName; // string;
        public string extraIps; // string;

        public NdiOptionsArg() : base()
        {

        }
    }


    /// <summary>
    /// One discovered receive source, with the same fields as TxNdiDiscoveryArg but declared as a
    /// separate type for the receive side.
    /// </summary>
    public class RxNdiDiscoveryArg
    {
        public ushort isNdi; // bool;	// NDI name or not
        public string ndiName; // string;
        public string ndiUrl; // string;

        public RxNdiDiscoveryArg() : base()
        {

        }
    }

}
