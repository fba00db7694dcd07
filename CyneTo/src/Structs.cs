/*
 * Holds the data shapes exchanged with a device's JSON API, read and written through
 * Newtonsoft.Json. The section banners name the API path each group belongs to. Reply types derive
 * from RetStruct, so every reply carries status beside its own fields, while request bodies are
 * separate BodyStruct classes. JsonProperty attributes map hyphenated or keyword keys onto C#
 * fields, and fields without one use their own name as the key. Replies carry many values as
 * strings where the matching request bodies and the classes ending in 2 use bool, int or ushort,
 * so read values need converting before they are sent back.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CyneTo
{
    /// <summary>
    /// Base of every reply class here; each derived reply inherits status, so one deserialization
    /// fills both the status and the endpoint-specific fields.
    /// </summary>
    public class RetStruct
    {
        public int status;
    }

    //**********************************
    //           login/logout
    //**********************************
    public class BodyStructLogin
    {
        public string username;
        public string password;
    }

    /// <summary>
    /// Adds sid to the inherited status for the login reply.
    /// </summary>
    public class RetStructLogin : RetStruct
    {
        public string sid;
    }

    //**********************************
    //    system/control/device-cmd
    //**********************************

    public class RetStructReboot : RetStruct
    {
        public string delay;

        /// <summary>
        /// A hyphenated key such as estimate-sec cannot be a C# identifier, so the attribute binds
        /// it to the field; only the attribute string is matched against the JSON.
        /// </summary>
        [JsonProperty(PropertyName = "estimate-sec")]
        public string estimateSec;
    }

    /// <summary>
    /// reset-enable comes back as a string, not a bool, so it is compared as text rather than
    /// tested as a flag.
    /// </summary>
    public class RetStructFactoryResetPermission : RetStruct
    {
        [JsonProperty(PropertyName = "reset-enable")]
        public string resetEnable;
    }

    //**********************************
    //system/info/summary-info
    //**********************************
    public class IOUnit
    {
        public string linked;
        public string depth;

        [JsonProperty(PropertyName = "channel-num")]
        public string channelNum;
    }

    public class IOGroup
    {
        /// <summary>
        /// in and out are C# keywords, so the fields are named in1 and out1 and the attribute keeps
        /// the JSON keys as in and out.
        /// </summary>
        [JsonProperty(PropertyName = "in")]
        public IOUnit in1;
        [JsonProperty(PropertyName = "out")]
        public IOUnit out1;
    }

    /// <summary>
    /// Same as IOUnit plus sample-rate.
    /// </summary>
    public class UacIOUnit
    {
        public string linked;
        [JsonProperty(PropertyName = "sample-rate")]
        public string sampleRate;
        public string depth;
        [JsonProperty(PropertyName = "channel-num")]
        public string channelNum;
    }

    /// <summary>
    /// Adds usb-connected beside the in and out units, which IOGroup lacks.
    /// </summary>
    public class UacIOGroup
    {
        [JsonProperty(PropertyName = "usb-connected")]
        public string usbConnected;
        [JsonProperty(PropertyName = "in")]
        public UacIOUnit in1;
        [JsonProperty(PropertyName = "out")]
        public UacIOUnit out1;
    }

    /// <summary>
    /// unbalance and balance share the IOGroup shape while uac uses UacIOGroup; any absent key
    /// leaves its field null after deserialization.
    /// </summary>
    public class RetStructSummaryInfo : RetStruct
    {
        public string temperature;

        [JsonProperty(PropertyName = "card-address")]
        public string cardAddress;
        public IOGroup unbalance;
        public IOGroup balance;
        public UacIOGroup uac;
    }

    //**********************************
    //system/info/get-general-range
    //**********************************
    public class RetStructGeneralRange : RetStruct
    {
        [JsonProperty(PropertyName = "tx-sample-rate")]
        public List<string> txSampleRate;

        [JsonProperty(PropertyName = "unbld-in")]
        public List<string> unbldIn;

        [JsonProperty(PropertyName = "unbld-out")]
        public List<string> unbldOut;

        [JsonProperty(PropertyName = "bld-in")]
        public List<string> bldIn;

        [JsonProperty(PropertyName = "bld-out")]
        public List<string> bldOut;
        public List<string> igmp;

        [JsonProperty(PropertyName = "audio-pattern")]
        public List<string> audioPattern;

        [JsonProperty(PropertyName = "uac-num-channels")]
        public List<string> uacNumChannels;
    }

    //**********************************
    //system/info/get-general-info
    //**********************************
    public class RetStructGeneralInfo : RetStruct
    {
        [JsonProperty(PropertyName = "device-lock")]
        public string deviceLock;

        [JsonProperty(PropertyName = "tx-sample-rate")]
        public string txSampleRate;

        [JsonProperty(PropertyName = "unbld-in")]
        public string unbldIn;

        [JsonProperty(PropertyName = "unbld-out")]
        public string unbldOut;

        [JsonProperty(PropertyName = "bld-in")]
        public string bldIn;

        [JsonProperty(PropertyName = "bld-out")]
        public string bldOut;
        public string igmp;
        public string micbias;

        [JsonProperty(PropertyName = "audio-pattern")]
        public string audioPattern;

        [JsonProperty(PropertyName = "uac-num-channels")]
        public string uacNumChannels;
    }

    //**********************************
    //system/info/set-general-setting
    //**********************************
    public class BodyStructGeneralSetting
    {
        [JsonProperty(PropertyName = "device-lock")]
        public bool deviceLock;

        [JsonProperty(PropertyName = "tx-sample-rate")]
        public string txSampleRate;

        [JsonProperty(PropertyName = "unbld-in")]
        public string unbldIn;

        [JsonProperty(PropertyName = "unbld-out")]
        public string unbldOut;

        [JsonProperty(PropertyName = "bld-in")]
        public string bldIn;

        [JsonProperty(PropertyName = "bld-out")]
        public string bldOut;
        public bool micbias;
        public string igmp;

        [JsonProperty(PropertyName = "audio-pattern")]
        public string audioPattern;

        /// <summary>
        /// led-identify exists only in this request body; the matching info reply has no such key.
        /// </summary>
        [JsonProperty(PropertyName = "led-identify")]
        public bool ledIdentify;

        /// <summary>
        /// int here, while both RetStructGeneralInfo and RetStructGeneralRange hold
        /// uac-num-channels as strings.
        /// </summary>
        [JsonProperty(PropertyName = "uac-num-channels")]
        public int uacNumChannels;
    }

    //**********************************
    //multicast/tx-live/get-info, multicast/tx-live/apply
    //**********************************

    public class TxLiveRtsp
    {
        [JsonProperty(PropertyName = "bind-port")]
        public string bindPort;

        [JsonProperty(PropertyName = "max-client-num")]
        public string maxClientNum;
        public string key;

        [JsonProperty(PropertyName = "enable-auth")]
        public string enableAuth;
        public string username;
        public string password;

        [JsonProperty(PropertyName = "enable-logo")]
        public string enableLogo;
    }

    public class TxLiveRtmp
    {
        public string url;
        public string key;

        [JsonProperty(PropertyName = "enable-auth")]
        public string enableAuth;
        public string username;
        public string password;

        [JsonProperty(PropertyName = "enable-logo")]
        public string enableLogo;
    }

    public class TxLiveRtp
    {
        [JsonProperty(PropertyName = "dst-ip")]
        public string dstIp;

        [JsonProperty(PropertyName = "dst-port")]
        public string dstPort;
        /// <summary>
        /// mtu is a ushort even in this read shape, so deserialization fails if a reply holds a
        /// value outside 0 to 65535 or a non-numeric one.
        /// </summary>
        public ushort mtu;

        [JsonProperty(PropertyName = "enable-logo")]
        public string enableLogo;
    }

    public class TxLiveUdp
    {
        [JsonProperty(PropertyName = "dst-ip")]
        public string dstIp;

        [JsonProperty(PropertyName = "dst-port")]
        public string dstPort;
        public ushort mtu;

        [JsonProperty(PropertyName = "enable-logo")]
        public string enableLogo;
    }

    /// <summary>
    /// Carries both dst-ip/dst-port and bind-port, so either set may appear in a reply; mtu is
    /// again a ushort.
    /// </summary>
    public class TxLiveSrt
    {
        public string mode;

        [JsonProperty(PropertyName = "dst-ip")]
        public string dstIp;

        [JsonProperty(PropertyName = "dst-port")]
        public string dstPort;

        [JsonProperty(PropertyName = "bind-port")]
        public string bindPort;

        [JsonProperty(PropertyName = "stream-id")]
        public string streamId;

        [JsonProperty(PropertyName = "connect-timeout")]
        public string connectTimeout;

        [JsonProperty(PropertyName = "retry-duration")]
        public string retryDuration;
        public string latency;
        public string bandwidth;
        public ushort mtu;
        public string enc;
        public string passphrase;

        [JsonProperty(PropertyName = "enable-logo")]
        public string enableLogo;
    }

    public class TxLiveNdi
    {
        [JsonProperty(PropertyName = "source-name")]
        public string sourceName;

        [JsonProperty(PropertyName = "group-name")]
        public string groupName;

        [JsonProperty(PropertyName = "enable-full")]
        public string enableFull;

        [JsonProperty(PropertyName = "audio-standard")]
        public string audioStandard;

        [JsonProperty(PropertyName = "enable-discovery")]
        public string enableDiscovery;

        [JsonProperty(PropertyName = "discovery-server")]
        public string discoveryServer;

        [JsonProperty(PropertyName = "transport-mode")]
        public string transportMode;

        [JsonProperty(PropertyName = "mcast-addr")]
        public string mcastAddr;

        [JsonProperty(PropertyName = "mcast-mask")]
        public string mcastMask;

        /// <summary>
        /// Typed as ushort while its neighbours are strings, so a reply value outside ushort range
        /// fails deserialization.
        /// </summary>
        [JsonProperty(PropertyName = "mcast-ttl")]
        public ushort mcastTtl;

        [JsonProperty(PropertyName = "enable-fail-over")]
        public string enableFailOver;

        [JsonProperty(PropertyName = "fail-over-ndi-name")]
        public string failOverNdiName;

        [JsonProperty(PropertyName = "fail-over-ip-addr")]
        public string failOverIpAddr;

        [JsonProperty(PropertyName = "enable-web-control")]
        public string enableWebControl;

        [JsonProperty(PropertyName = "enable-logo")]
        public string enableLogo;
    }

    /// <summary>
    /// type and the six protocol sub-objects sit side by side; nothing here ties type to a
    /// sub-object, and each one whose key is absent stays null.
    /// </summary>
    public class TxLiveItem
    {
        public string uid;
        public string enable;
        public string name;

        [JsonProperty(PropertyName = "stream-no")]
        public string streamNo;
        public string type;
        public TxLiveRtsp rtsp;
        public TxLiveRtmp rtmp;
        public TxLiveRtp rtp;
        public TxLiveUdp udp;
        public TxLiveSrt srt;
        public TxLiveNdi ndi;

        [JsonProperty(PropertyName = "aac-bitrate-kbps")]
        public string aacBitrateKbps;
    }

    /// <summary>
    /// Same keys as RxNdiDiscoveryItem, kept as a separate class.
    /// </summary>
    public class TxNdiDiscoveryItem
    {
        [JsonProperty(PropertyName = "is-ndi")]
        public string isNdi;

        [JsonProperty(PropertyName = "ndi-name")]
        public string ndiName;

        [JsonProperty(PropertyName = "ndi-url")]
        public string ndiUrl;
    }

    /// <summary>
    /// Same reply shape as RetStructRxLiveInfo, but the active streams are listed under streaming
    /// instead of gst.
    /// </summary>
    public class RetStructTxLiveInfo : RetStruct
    {
        /// <summary>
        /// The three counts are ushorts; this code does not check the length of streaming against
        /// streaming-count.
        /// </summary>
        [JsonProperty(PropertyName = "stream-no-max")]
        public ushort streamNoMax;

        [JsonProperty(PropertyName = "streaming-count-max")]
        public ushort streamingCountMax;

        [JsonProperty(PropertyName = "streaming-count")]
        public ushort streamingCount;
        public List<TxLiveItem> streaming;
        public List<TxNdiDiscoveryItem> discovery;
    }

    /// <summary>
    /// Typed counterpart of TxLiveRtsp with the same keys; a value read there as the string "8554"
    /// must be parsed to the ushort 8554 before assignment here.
    /// </summary>
    public class TxLiveRtsp2
    {
        [JsonProperty(PropertyName = "bind-port")]
        public ushort bindPort;

        /// <summary>
        /// int here while bind-port is ushort, so parse each with its own type.
        /// </summary>
        [JsonProperty(PropertyName = "max-client-num")]
        public int maxClientNum;
        public string key;

        /// <summary>
        /// Both flags are bool here but strings in TxLiveRtsp, so a read value needs converting
        /// before it is sent back.
        /// </summary>
        [JsonProperty(PropertyName = "enable-auth")]
        public bool enableAuth;
        public string username;
        public string password;

        [JsonProperty(PropertyName = "enable-logo")]
        public bool enableLogo;
    }

    public class TxLiveRtmp2
    {
        public string url;
        public string key;

        [JsonProperty(PropertyName = "enable-auth")]
        public bool enableAuth;
        public string username;
        public string password;

        [JsonProperty(PropertyName = "enable-logo")]
        public bool enableLogo;
    }

    /// <summary>
    /// dst-port is a ushort here but a string in TxLiveRtp; mtu is a ushort in both.
    /// </summary>
    public class TxLiveRtp2
    {
        [JsonProperty(PropertyName = "dst-ip")]
        public string dstIp;

        [JsonProperty(PropertyName = "dst-port")]
        public ushort dstPort;
        public ushort mtu;

        [JsonProperty(PropertyName = "enable-logo")]
        public bool enableLogo;
    }

    public class TxLiveUdp2
    {
        [JsonProperty(PropertyName = "dst-ip")]
        public string dstIp;

        [JsonProperty(PropertyName = "dst-port")]
        public ushort dstPort;
        public ushort mtu;

        [JsonProperty(PropertyName = "enable-logo")]
        public bool enableLogo;
    }

    /// <summary>
    /// connect-timeout, retry-duration, latency and bandwidth are int here, while TxLiveSrt holds
    /// them as strings; mode and stream-id stay strings in both.
    /// </summary>
    public class TxLiveSrt2
    {
        public string mode;

        [JsonProperty(PropertyName = "dst-ip")]
        public string dstIp;

        [JsonProperty(PropertyName = "dst-port")]
        public ushort dstPort;

        [JsonProperty(PropertyName = "bind-port")]
        public ushort bindPort;

        [JsonProperty(PropertyName = "stream-id")]
        public string streamId;

        [JsonProperty(PropertyName = "connect-timeout")]
        public int connectTimeout;

        [JsonProperty(PropertyName = "retry-duration")]
        public int retryDuration;
        public int latency;
        public int bandwidth;
        public ushort mtu;
        public string enc;
        public string passphrase;

        [JsonProperty(PropertyName = "enable-logo")]
        public bool enableLogo;
    }

    /// <summary>
    /// The flags become bool here while audio-standard, transport-mode and the address fields stay
    /// strings, matching TxLiveNdi key for key.
    /// </summary>
    public class TxLiveNdi2
    {
        [JsonProperty(PropertyName = "source-name")]
        public string sourceName;

        [JsonProperty(PropertyName = "group-name")]
        public string groupName;

        [JsonProperty(PropertyName = "enable-full")]
        public bool enableFull;

        [JsonProperty(PropertyName = "audio-standard")]
        public string audioStandard;

        [JsonProperty(PropertyName = "enable-discovery")]
        public bool enableDiscovery;

        [JsonProperty(PropertyName = "discovery-server")]
        public string discoveryServer;

        [JsonProperty(PropertyName = "transport-mode")]
        public string transportMode;

        [JsonProperty(PropertyName = "mcast-addr")]
        public string mcastAddr;

        [JsonProperty(PropertyName = "mcast-mask")]
        public string mcastMask;

        [JsonProperty(PropertyName = "mcast-ttl")]
        public ushort mcastTtl;

        [JsonProperty(PropertyName = "enable-fail-over")]
        public bool enableFailOver;

        [JsonProperty(PropertyName = "fail-over-ndi-name")]
        public string failOverNdiName;

        [JsonProperty(PropertyName = "fail-over-ip-addr")]
        public string failOverIpAddr;

        [JsonProperty(PropertyName = "enable-web-control")]
        public bool enableWebControl;

        [JsonProperty(PropertyName = "enable-logo")]
        public bool enableLogo;
    }

    /// <summary>
    /// uid is int and enable is bool here, but both are strings in TxLiveItem; stream-no and
    /// aac-bitrate-kbps stay strings in both. Unset protocol sub-objects serialize as null under
    /// default settings.
    /// </summary>
    public class BodyStructTxLiveApply
    {
        public int uid;
        public bool enable;
        public string name;

        [JsonProperty(PropertyName = "stream-no")]
        public string streamNo;
        public string type;
        public TxLiveRtsp2 rtsp;
        public TxLiveRtmp2 rtmp;
        public TxLiveRtp2 rtp;
        public TxLiveUdp2 udp;
        public TxLiveSrt2 srt;
        public TxLiveNdi2 ndi;

        [JsonProperty(PropertyName = "aac-bitrate-kbps")]
        public string aacBitrateKbps;
    }

    //**********************************
    //multicast/tx-live/del
    //**********************************
    public class BodyStructTxLiveDel
    {
        public int uid;
    }
    //**********************************
    //multicast/rx-live/get-info
    //**********************************

    public class RxLiveItem
    {
        public string uid;
        public string enable;
        public string name;

        [JsonProperty(PropertyName = "stream-no")]
        public string streamNo;
        public string url;
    }

    /// <summary>
    /// extra-ips is one string, not a list.
    /// </summary>
    public class RxLiveNdiOptions
    {
        [JsonProperty(PropertyName = "enable-discovery")]
        public string enableDiscovery;

        [JsonProperty(PropertyName = "discovery-server")]
        public string discoveryServer;

        [JsonProperty(PropertyName = "group-name")]
        public string groupName;

        [JsonProperty(PropertyName = "extra-ips")]
        public string extraIps;
    }

    public class RxNdiDiscoveryItem
    {
        [JsonProperty(PropertyName = "is-ndi")]
        public string isNdi;

        [JsonProperty(PropertyName = "ndi-name")]
        public string ndiName;

        [JsonProperty(PropertyName = "ndi-url")]
        public string ndiUrl;
    }

    public class RetStructRxLiveInfo : RetStruct
    {
        [JsonProperty(PropertyName = "stream-no-max")]
        public ushort streamNoMax;

        /// <summary>
        /// The JSON keys carry an mw- prefix that the field names drop, so a search for the key
        /// text finds only the attribute.
        /// </summary>
        [JsonProperty(PropertyName = "mw-buffer-duration-min")]
        public string bufferDurationMin;

        [JsonProperty(PropertyName = "mw-buffer-duration-max")]
        public string bufferDurationMax;

        [JsonProperty(PropertyName = "mw-buffer-duration-def")]
        public string bufferDurationDef;

        /// <summary>
        /// Counts for the gst list are ushorts; this code does not check the list length against
        /// gst-count.
        /// </summary>
        [JsonProperty(PropertyName = "gst-count-max")]
        public ushort gstCountMax;

        [JsonProperty(PropertyName = "gst-count")]
        public ushort gstCount;
        public List<RxLiveItem> gst;

        [JsonProperty(PropertyName = "ndi-options")]
        public RxLiveNdiOptions ndiOptions;
        public List<RxNdiDiscoveryItem> discovery;
    }

    //**********************************
    //multicast/rx-live/apply
    //**********************************

    public class BodyStructRxLiveApply
    {
        public int uid;
        public bool enable;
        public string name;

        [JsonProperty(PropertyName = "stream-no")]
        public string streamNo;
        public string url;
    }

    //**********************************
    //multicast/rx-live/del
    //**********************************
    public class BodyStructRxLiveDel
    {
        public int uid;
    }

    //**********************************
    //multicast/rx-live/set-ndi-options
    //**********************************
    public class BodyStructNdiOptionsApply
    {
        [JsonProperty(PropertyName = "enable-discovery")]
        public bool enableDiscovery;

        [JsonProperty(PropertyName = "discovery-server")]
        public string discoveryServer;

        [JsonProperty(PropertyName = "group-name")]
        public string groupName;

        [JsonProperty(PropertyName = "extra-ips")]
        public string extraIps;
    }

    //**********************************
    //Client matrix
    //**********************************

    public class MatrixDescItem
    {
        public string name;

        [JsonProperty(PropertyName = "channel-count")]
        public ushort channelCount;

        [JsonProperty(PropertyName = "channel-start")]
        public ushort channelStart;

        [JsonProperty(PropertyName = "channel-end")]
        public ushort channelEnd;
        public string show;
    }

    //**********************************
    //multicast/audio-source-matrix/get-info
    //**********************************
    public class RetStructMatrixDesc : RetStruct
    {
        [JsonProperty(PropertyName = "max-tx-channels")]
        public ushort maxTxChannels;

        [JsonProperty(PropertyName = "max-rx-channels")]
        public ushort maxRxChannels;
        public List<MatrixDescItem> tx;
        public List<MatrixDescItem> rx;
    }

    //**********************************
    //Client matrix
    //**********************************
    public class MatrixItem
    {
        [JsonProperty(PropertyName = "tx-no")]
        public ushort txNo;

        [JsonProperty(PropertyName = "tx-mute")]
        public string txMute;

        /// <summary>
        /// short rather than ushort, so negative volumes are read as they come; a value outside
        /// short range fails deserialization.
        /// </summary>
        [JsonProperty(PropertyName = "tx-volume")]
        public short txVolume;

        [JsonProperty(PropertyName = "mix-state")]
        public List<ushort> mixState;

        [JsonProperty(PropertyName = "rx-mute")]
        public List<string> rxMute;

        [JsonProperty(PropertyName = "rx-volume")]
        public List<short> rxVolume;
    }

    /// <summary>
    /// UacTx and UacRx have the same single key but remain distinct types for the uac-tx and uac-rx
    /// fields.
    /// </summary>
    public class UacTx
    {
        [JsonProperty(PropertyName = "channel-num")]
        public string channelNum;
    }

    public class UacRx
    {
        [JsonProperty(PropertyName = "channel-num")]
        public string channelNum;
    }

    /// <summary>
    /// Every field is a string, including stream-index and channel-num.
    /// </summary>
    public class StreamItem
    {
        [JsonProperty(PropertyName = "stream-no")]
        public string streamNo;

        [JsonProperty(PropertyName = "stream-index")]
        public string streamIndex;
        public string name;
        public string type;

        [JsonProperty(PropertyName = "channel-num")]
        public string channelNum;
    }

    public class RetStructMatrixInfo : RetStruct
    {
        [JsonProperty(PropertyName = "max-tx-channels")]
        public ushort maxTxChannels;

        [JsonProperty(PropertyName = "max-rx-channels")]
        public ushort maxRxChannels;
        public List<MatrixItem> matrix;

        [JsonProperty(PropertyName = "uac-tx")]
        public UacTx uacTx;

        [JsonProperty(PropertyName = "uac-rx")]
        public UacRx uacRx;

        [JsonProperty(PropertyName = "stream-tx")]
        public List<StreamItem> streamTx;

        [JsonProperty(PropertyName = "stream-rx")]
        public List<StreamItem> streamRx;
    }

    /// <summary>
    /// Signed shorts let negative dB readings through; a value outside short range fails
    /// deserialization.
    /// </summary>
    public class RetStructAudioMeter : RetStruct
    {
        [JsonProperty(PropertyName = "tx-db")]
        public List<short> txDb;

        [JsonProperty(PropertyName = "rx-db")]
        public List<short> rxDb;
    }

    /// <summary>
    /// Asks about one tx-no together with a list of rx-no values in one body.
    /// </summary>
    public class BodyStructAudioMeterLimit
    {
        [JsonProperty(PropertyName = "tx-no")]
        public ushort txNo;

        [JsonProperty(PropertyName = "rx-no")]
        public List<ushort> rxNo;
    }

    public class RxAudioLimit
    {
        [JsonProperty(PropertyName = "rx-no")]
        public ushort rxNo;
        /// <summary>
        /// No attribute, so the JSON key is the field name dBFS itself, and renaming the field
        /// changes the key.
        /// </summary>
        public short dBFS;

        [JsonProperty(PropertyName = "min-db")]
        public short minDb;

        [JsonProperty(PropertyName = "max-db")]
        public short maxDb;
    }

    public class RetStructAudioMeterLimit : RetStruct
    {
        /// <summary>
        /// The key tx-dBFS is mixed-case and is matched as written in the attribute.
        /// </summary>
        [JsonProperty(PropertyName = "tx-dBFS")]
        public short txDbfs;

        [JsonProperty(PropertyName = "tx-min-db")]
        public short txMinDb;

        [JsonProperty(PropertyName = "tx-max-db")]
        public short txMaxDb;

        [JsonProperty(PropertyName = "rx-channels")]
        public List<RxAudioLimit> rxChannels;
    }

    /// <summary>
    /// One crosspoint: the tx-no and rx-no pair and its mix value, all ushorts.
    /// </summary>
    public class MatrixSettingItem
    {
        [JsonProperty(PropertyName = "tx-no")]
        public ushort txNo;

        [JsonProperty(PropertyName = "rx-no")]
        public ushort rxNo;
        public ushort mix;
    }

    /// <summary>
    /// Wraps the crosspoints under the matrix key, so several can go in one body.
    /// </summary>
    public class BodyStructMatrixSettings
    {
        public List<MatrixSettingItem> matrix;
    }

    /// <summary>
    /// tx-mute is a bool here although MatrixItem reports it as a string; db is a signed short, so
    /// negative levels can be sent.
    /// </summary>
    public class VolumeTxItem
    {
        [JsonProperty(PropertyName = "tx-no")]
        public ushort txNo;

        [JsonProperty(PropertyName = "tx-mute")]
        public bool txMute;
        public short db;
    }

    public class BodyStructVolumeTx
    {
        public List<VolumeTxItem> volumes;
    }

    /// <summary>
    /// Addressed by the tx-no and rx-no pair; rx-mute is a bool here while MatrixItem reads rx-mute
    /// as a list of strings.
    /// </summary>
    public class VolumeMixItem
    {
        [JsonProperty(PropertyName = "tx-no")]
        public ushort txNo;

        [JsonProperty(PropertyName = "rx-no")]
        public ushort rxNo;

        [JsonProperty(PropertyName = "rx-mute")]
        public bool rxMute;
        public short db;
    }

    /// <summary>
    /// Wraps the mix items under the volumes key, so several can go in one body.
    /// </summary>
    public class BodyStructVolumeMix
    {
        public List<VolumeMixItem> volumes;
    }

    //**********************************
    //Audio over IP
    //**********************************

    public class DanteDevice
    {
        /// <summary>
        /// Only the attribute string is matched against the reply; the field name plays no part, so
        /// keep the attribute text exactly as written.
        /// </summary>
        [JsonProperty(PropertyName = "deivce-lock")]
        public string deviceLock;
    }

    /// <summary>
    /// Every clock value, freq-ppm included, is a string and must be parsed before any numeric use.
    /// </summary>
    public class DanteClockBasic
    {
        public string uuid;

        [JsonProperty(PropertyName = "master-uuid")]
        public string masterUuid;

        [JsonProperty(PropertyName = "grandmaster-uuid")]
        public string grandMasterUuid;

        [JsonProperty(PropertyName = "is-mute")]
        public string isMute;

        [JsonProperty(PropertyName = "is-locked")]
        public string isLocked;

        [JsonProperty(PropertyName = "freq-ppm")]
        public string freqPpm;
    }

    /// <summary>
    /// priority1, priority2, domain and ttl have no attribute, so the field names are the JSON
    /// keys; the two interval keys are hyphenated and mapped.
    /// </summary>
    public class DanteClockParams
    {
        public string priority1;
        public string priority2;
        public string domain;

        [JsonProperty(PropertyName = "sync-interval")]
        public string syncInterval;

        [JsonProperty(PropertyName = "announce-interval")]
        public string announceInterval;
        public string ttl;
    }

    public class DanteAudioFormat
    {
        [JsonProperty(PropertyName = "sample-rate")]
        public string sampleRate;
        public string encoding;
    }

    /// <summary>
    /// Groups four sub-objects under hyphenated keys; any one absent from the reply leaves its
    /// field null, so check each before reading.
    /// </summary>
    public class RetStructDanteState : RetStruct
    {
        public DanteDevice device;

        [JsonProperty(PropertyName = "clock-basic")]
        public DanteClockBasic clockBasic;

        [JsonProperty(PropertyName = "clock-params")]
        public DanteClockParams clockParams;

        [JsonProperty(PropertyName = "audio-format")]
        public DanteAudioFormat audioFormat;
    }
}
