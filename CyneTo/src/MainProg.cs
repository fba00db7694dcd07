/*
 * Drives a networked audio and streaming device through its HTTP JSON API on behalf of a Crestron
 * SIMPL+ program. Each public s-prefixed method takes SIMPL-friendly ushort flags and strings and
 * calls a private method. That method fills a body object, serializes it with Json.NET and posts
 * it through trigApiPost or trigHttpPost. It then deserializes the reply and hands a wrapped
 * result to the matching callback delegate. Login must succeed first, because it stores the
 * session id that every later request sends back. The tx stream, rx stream and user fetches keep
 * their last good reply, and the index-based methods read only from that cached copy.
 */
using System;
using System.Collections.Generic;
using Crestron.SimplSharp;
using Crestron.SimplSharp.Net;
using Crestron.SimplSharp.Net.Http;
using Crestron.SimplSharp.Cryptography;
using Newtonsoft.Json;
using System.Text;

namespace CyneTo
{
    public class MainProg
    {
        /// <summary>
        /// Static, so one switch covers every instance in the program. It only gates the PrintLine
        /// success and failure lines in the s-prefixed methods; myLog.Error calls are written
        /// whether it is set or not.
        /// </summary>
        public static bool Debugging = false;

        /// <summary>
        /// Each delegate type carries the wrapped reply of one fetch. Matching callback properties
        /// below hold the handlers, and the private methods invoke them directly on the calling
        /// thread, inside the same call, only when the device reports status 0. If a handler
        /// throws, the private method's catch turns a successful request into progError.
        /// </summary>
        public delegate void DelegateAudioMeter(AudioMeterArg arg);
        public delegate void DelegateAudioMeterLimit(AudioMeterLimitArg arg);
        public delegate void DelegateDanteState(DanteStateArg arg);
        public delegate void DelegateDeviceInfo(DeviceInfoArg arg);
        public delegate void DelegateFactoryResetPermission(FactoryResetPermissionArg arg);
        public delegate void DelegateGeneralInfo(GeneralInfoArg arg);
        public delegate void DelegateGeneralRange(GeneralRangeArg arg);
        public delegate void DelegateGetDNS(GetDNSArg arg);
        public delegate void DelegateIfInfo(IfInfoArg arg);
        public delegate void DelegateIfRoute(IfRouteArg arg);
        public delegate void DelegateInfo(InfoArg arg);
        public delegate void DelegateMatrixDesc(MatrixDescArg arg);
        /// <summary>
        /// One matrix-info reply is split into three views, so this delegate takes all three and
        /// the handler gets them together from the same response.
        /// </summary>
        public delegate void DelegateMatrixInfo(MatrixInfoArg matrixArg, UacInfoArg uacInfoArg, StreamInfoArg streamInfoArg);
        public delegate void DelegateReboot(RebootArg arg);
        /// <summary>
        /// The selection delegates pass the whole cached snapshot plus the chosen position, so the
        /// handler reads the entry from the same object the index was checked against.
        /// </summary>
        public delegate void DelegateRxLiveDiscoverySelect(RxLiveInfoArg arg, ushort index);
        public delegate void DelegateRxLiveInfo(RxLiveInfoArg arg);
        public delegate void DelegateRxLiveSelect(RxLiveInfoArg arg, ushort index);
        public delegate void DelegateSummaryInfo(SummaryInfoArg arg);
        public delegate void DelegateTxLiveDiscoverySelect(TxLiveInfoArg arg, ushort index);
        public delegate void DelegateTxLiveInfo(TxLiveInfoArg arg);
        public delegate void DelegateTxLiveSelect(TxLiveInfoArg arg, ushort index);
        public delegate void DelegateUsers(UserArg arg);

        /// <summary>
        /// Shared logger for both the error paths and the debug lines; every message is prefixed
        /// with dashes so they stand out in the console.
        /// </summary>
        private CrestronLog myLog = new CrestronLog("MainProg");
        
        private string hostIp;
        /// <summary>
        /// Sent twice: in the login body and, after login, as the userId part of the Cookie header
        /// that trigApiPost builds for every request.
        /// </summary>
        private string username;
        /// <summary>
        /// Kept as entered; only the hex digest from calcClientPassword goes into the login body.
        /// </summary>
        private string password;

        /// <summary>
        /// Last successful /api/tx/live-info reply. It stays null until sTxLiveInfo succeeds and is
        /// replaced only on status 0, so a failed refresh leaves the older snapshot for the
        /// index-based tx methods.
        /// </summary>
        private TxLiveInfoArg txLiveInfoArg = null;
        /// <summary>
        /// ndiName of the tx discovery entry chosen by sTxLiveDiscoverySelectByIndex. An empty
        /// string means nothing is chosen, and the value is kept across refreshes of the snapshot.
        /// </summary>
        private string txDiscoveryNdiSelectName = "";
        /// <summary>
        /// uid of the tx stream chosen by sTxLiveSelectByIndex. Matching is by uid rather than by
        /// position, so the choice follows the stream if a refresh reorders the list.
        /// </summary>
        private string txLiveSelectUid = "";

        /// <summary>
        /// Last successful /api/rx/live-info reply. The rx index methods and the sNdiOptionsGet
        /// getters all read from it, and it is replaced only when the device reports status 0.
        /// </summary>
        private RxLiveInfoArg rxLiveInfoArg = null;
        /// <summary>
        /// uid of the rx entry chosen by sRxLiveSelectByIndex; empty means none. Because it is a
        /// uid, sIsRxLiveSelected still matches after the list order changes.
        /// </summary>
        private string rxLiveSelectUid = "";
        /// <summary>
        /// ndiName of the rx discovery entry chosen by sRxLiveDiscoverySelectByIndex; compared by
        /// name against the current snapshot's discovery list.
        /// </summary>
        private string rxDiscoveryNdiSelectName = "";
        
        /// <summary>
        /// The three views built from one matrix-info reply. They are written by MatrixInfo and
        /// then only passed to MatrixInfoCallBack, so their lifetime is until the next successful
        /// fetch.
        /// </summary>
        private MatrixInfoArg matrixArg = null;
        private UacInfoArg uacInfoArg = null;
        private StreamInfoArg streamInfoArg = null;
        /// <summary>
        /// Latest meter and meter-limit replies, each replaced on every successful poll of its
        /// endpoint.
        /// </summary>
        private AudioMeterArg audioMeterArg = null;
        private AudioMeterLimitArg audioMeterLimitArg = null;

        /// <summary>
        /// Latest interface reply from IfInfo, kept until the next successful fetch.
        /// </summary>
        private IfInfoArg ifInfoArg = null;

        /// <summary>
        /// Latest user list. sSetPasswordByIndex and sDelUserByIndex resolve an index to a username
        /// through it, so sGetUsers must have succeeded first.
        /// </summary>
        private UserArg userArg = null;

        /// <summary>
        /// Holds the JSON body of the most recent rx live-apply request, exactly as posted;
        /// GetStrTest returns it.
        /// </summary>
        private string str_test = "";

        /// <summary>
        /// Session id returned by login. It starts empty, becomes the reply's sid on status 0, and
        /// is cleared on any non-zero login status. sSetApiCookie can also set it directly, for
        /// example to reuse a session id.
        /// </summary>
        private string apiCookie = string.Empty;

        /// <summary>
        /// Takes no arguments; an instance can make no useful request until pHostIp, and for
        /// authenticated calls pUsername and pPassword, have been set through the write-only
        /// properties below.
        /// </summary>
        public MainProg()
        {
        }
        
        /// <summary>
        /// Only the value 1 turns debugging on. Any other value, for example 2, turns it off, and
        /// because the field is static the change affects every instance.
        /// </summary>
        public ushort pDebugging { set { Debugging = (value == 1); } }
        public string pHostIp { set { hostIp = value; }}
        /// <summary>
        /// Write-only. Login refuses to send anything while this or pPassword is null or empty.
        /// </summary>
        public string pUsername { set { username = value; }}
        /// <summary>
        /// Write-only; the plain text is kept and hashed only when Login builds its body.
        /// </summary>
        public string pPassword { set { password = value; }}
        
        /// <summary>
        /// Handlers are optional. Every invocation site checks for null first, so an unset callback
        /// just means the fetched data is cached (or discarded) without notification.
        /// </summary>
        public DelegateReboot RebootCallBack { get; set; }
        public DelegateFactoryResetPermission FactoryResetPermissionCallBack { get; set; }
        public DelegateSummaryInfo SummaryInfoCallBack { get; set; }
        public DelegateGeneralRange GeneralRangeCallBack { get; set; }
        public DelegateGeneralInfo GeneralInfoCallBack { get; set; }
        /// <summary>
        /// Also fires after each successful sTxLiveInfo, by which time txLiveInfoArg already holds
        /// the new snapshot the handler receives.
        /// </summary>
        public DelegateTxLiveInfo TxLiveInfoCallBack { get; set; }
        public DelegateTxLiveSelect TxLiveSelectCallBack { get; set; }
        public DelegateTxLiveDiscoverySelect TxLiveDiscoverySelectCallBack { get; set; }
        /// <summary>
        /// Receives the same object stored in rxLiveInfoArg, so a handler can call the rx index
        /// methods right away.
        /// </summary>
        public DelegateRxLiveInfo RxLiveInfoCallBack { get; set; }
        public DelegateRxLiveSelect RxLiveSelectCallBack { get; set; }
        public DelegateRxLiveDiscoverySelect RxLiveDiscoverySelectCallBack { get; set; }
        public DelegateMatrixDesc MatrixDescCallBack { get; set; }
        /// <summary>
        /// Invoked with the three views that MatrixInfo built from a single reply.
        /// </summary>
        public DelegateMatrixInfo MatrixInfoCallBack { get; set; }  
        public DelegateAudioMeter AudioMeterCallBack { get; set; }
        public DelegateAudioMeterLimit AudioMeterLimitCallBack { get; set; }
        public DelegateDanteState DanteStateCallBack { get; set; }
        public DelegateDeviceInfo DeviceInfoCallBack { get; set; }
        public DelegateInfo InfoCallBack { get; set; }
        public DelegateIfInfo IfInfoCallBack { get; set; }
        public DelegateIfRoute IfRouteCallBack { get; set; }
        public DelegateGetDNS GetDNSCallBack { get; set; }
        /// <summary>
        /// Receives a UserArg built from the reply's users list only; the status and any other
        /// reply fields are not included.
        /// </summary>
        public DelegateUsers UserCallBack { get; set; }

        #region Basic APIs

        /// <summary>
        /// Authenticates and stores the session. It requires non-empty username and password, posts
        /// the hashed password to /api/user/login without a cookie, and on status 0 keeps the
        /// returned sid in apiCookie. Every failure path, including an exception, returns
        /// progError; a device rejection returns the device's own status.
        /// </summary>
        private mwStatusEnum Login()
        {
            BodyStructLogin body = new BodyStructLogin();

            try
            {
                // Both credentials must be set; otherwise no request is made and the method falls
                // through to progError after logging.
                if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
                {
                    body.username = username;
                    // The body carries the 64-character hex digest from calcClientPassword, not
                    // the plain password.
                    body.password = calcClientPassword(password);

                    RetStructLogin ret;

                    string bodyStr = JsonConvert.SerializeObject(body);
                    // Uses trigHttpPost directly with no headers, since no session exists yet to
                    // put in a cookie.
                    string retStr = trigHttpPost("/api/user/login", bodyStr, null);
                    if (retStr != null)
                    {
                        ret = JsonConvert.DeserializeObject<RetStructLogin>(retStr);
                        if (ret != null)
                        {
                            // Only status 0 counts as a successful login; the sid from any other
                            // reply is ignored.
                            if (ret.status == 0)
                            {
                                apiCookie = ret.sid;
                            }
                            else
                            {
                                // Clearing the old session here means later trigApiPost calls send
                                // "sid=" with an empty value instead of a stale id.
                                apiCookie = "";
                            }
                            
                            // The device's numeric status is cast straight into the enum, so a
                            // code the enum does not name still comes back as that number.
                            return (mwStatusEnum)(ret.status);
                        }
                        else
                        {
                            myLog.Error("------login failed, ret is null");
                        }
                    }
                    else
                    {
                        myLog.Error("------Error when login: http response is null");
                    }
                }
                else
                {
                    myLog.Error("------Error when login: info not complete");
                }
                // Reached when credentials are missing, the HTTP call returned null, or the reply
                // parsed to null.
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when login: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Ends the session on the device through the cookie-bearing path; apiCookie itself is left
        /// as it was.
        /// </summary>
        private mwStatusEnum Logout()
        {
            try
            {
                // An empty body is posted; the cookie header alone identifies the session to
                // close.
                string retStr = trigApiPost("/api/user/logout", string.Empty);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when logout: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Posts to /api/ping without a cookie, so it works before login and reports only whether
        /// the device answered with a status.
        /// </summary>
        private mwStatusEnum Ping()
        {
            try
            {
                string retStr = trigHttpPost("/api/ping", string.Empty, null);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when ping: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Asks the device to reboot. RebootCallBack fires only when the device accepted the
        /// request with status 0, carrying the reply wrapped in a RebootArg.
        /// </summary>
        private mwStatusEnum Reboot()
        {
            try
            {
                string retStr = trigApiPost("/api/reboot", string.Empty);

                if (retStr != null)
                {
                    RetStructReboot ret = JsonConvert.DeserializeObject<RetStructReboot>(retStr);
                    if (ret != null)
                    {
                        if (ret.status == 0)
                        {
                            RebootArg arg = new RebootArg(ret);
                            if (RebootCallBack != null) RebootCallBack(arg);
                        }
                        
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when reboot: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Queries the factory-reset permission endpoint and reports the reply through
        /// FactoryResetPermissionCallBack on status 0; the result does not gate FactoryReset in
        /// this code.
        /// </summary>
        private mwStatusEnum FactoryResetPermission()
        {
            try
            {
                string retStr = trigApiPost("/api/factory-reset-permission", string.Empty);

                if (retStr != null)
                {
                    RetStructFactoryResetPermission ret = JsonConvert.DeserializeObject<RetStructFactoryResetPermission>(retStr);
                    if (ret != null)
                    {
                        if (ret.status == 0)
                        {
                            FactoryResetPermissionArg arg = new FactoryResetPermissionArg(ret);
                            if (FactoryResetPermissionCallBack != null) FactoryResetPermissionCallBack(arg);
                        }
                        
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when factory reset permission: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Posts an empty body to /api/factory-reset; only the reply status is returned, and no
        /// callback or cached state is touched.
        /// </summary>
        private mwStatusEnum FactoryReset()
        {
            try
            {
                string retStr = trigApiPost("/api/factory-reset", string.Empty);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when factory reset: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Fetches the summary and hands a new SummaryInfoArg to its callback; nothing is cached,
        /// so each call's result lives only as long as the handler keeps it.
        /// </summary>
        private mwStatusEnum SummaryInfo()
        {
            try
            {
                string retStr = trigApiPost("/api/aoip/summary-info", string.Empty);

                if (retStr != null)
                {
                    RetStructSummaryInfo ret = JsonConvert.DeserializeObject<RetStructSummaryInfo>(retStr);
                    if (ret != null)
                    {
                        if (ret.status == 0)
                        {
                            SummaryInfoArg arg = new SummaryInfoArg(ret);
                            if (SummaryInfoCallBack != null) SummaryInfoCallBack(arg);
                        }

                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when summary info: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Fetches the allowed ranges for general settings and forwards them through
        /// GeneralRangeCallBack on status 0.
        /// </summary>
        private mwStatusEnum GeneralRange()
        {
            try
            {
                string retStr = trigApiPost("/api/aoip/general-range", string.Empty);

                if (retStr != null)
                {
                    RetStructGeneralRange ret = JsonConvert.DeserializeObject<RetStructGeneralRange>(retStr);
                    if (ret != null)
                    {
                        if (ret.status == 0)
                        {
                            GeneralRangeArg arg = new GeneralRangeArg(ret);
                            if (GeneralRangeCallBack != null) GeneralRangeCallBack(arg);
                        }
                        
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when general range: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Unlike SummaryInfo, this builds the GeneralInfoArg only when a handler is set, so with
        /// no callback the reply is parsed for its status and then dropped.
        /// </summary>
        private mwStatusEnum GeneralInfo()
        {
            try
            {
                string retStr = trigApiPost("/api/aoip/general-info", string.Empty);

                if (retStr != null)
                {
                    RetStructGeneralInfo ret = JsonConvert.DeserializeObject<RetStructGeneralInfo>(retStr);
                    if (ret != null)
                    {
                        if (ret.status == 0)
                        {
                            if (GeneralInfoCallBack != null)
                            {
                                GeneralInfoArg arg = new GeneralInfoArg(ret);
                                GeneralInfoCallBack(arg);
                            } 
                        }
        
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when get general info: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Sends all general settings in one body to /api/aoip/general-apply. The three ushort
        /// flags become booleans (non-zero is true), the strings go through unchanged, and
        /// uacNumChannels must parse as an int before anything is sent.
        /// </summary>
        private mwStatusEnum GeneralSettings(ushort deviceLock, string txSampleRate, string unbldIn, string unbldOut, string bldIn, string bldOut, ushort micbias, string igmp, string audioPattern, ushort ledIdentify, string uacNumChannels)
        {
            BodyStructGeneralSetting body = new BodyStructGeneralSetting();

            try
            {
                // Same ushort-to-bool rule as everywhere in this class: 0 is false and any other
                // value, such as 1 or 255, is true.
                if (deviceLock != 0)
                {
                    body.deviceLock = true;
                }
                else
                {
                    body.deviceLock = false;
                }

                body.txSampleRate = txSampleRate;
                body.unbldIn = unbldIn;
                body.unbldOut = unbldOut;
                body.bldIn = bldIn;
                body.bldOut = bldOut;

                if (micbias != 0)
                {
                    body.micbias = true;
                }
                else
                {
                    body.micbias = false;
                }

                body.igmp = igmp;
                body.audioPattern = audioPattern;

                if (ledIdentify != 0)
                {
                    body.ledIdentify = true;
                }
                else
                {
                    body.ledIdentify = false;
                }

                // Parsed before serialization, so "2" sends 2, while "" or "two" throws
                // FormatException, the catch logs it and progError is returned without any HTTP
                // request.
                body.uacNumChannels = int.Parse(uacNumChannels);

                string bodyStr = JsonConvert.SerializeObject(body);
                string retStr = trigApiPost("/api/aoip/general-apply", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when set general settings: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Refreshes the cached tx stream snapshot. On status 0 it replaces txLiveInfoArg even when
        /// no callback is set, because the index-based tx methods depend on it.
        /// </summary>
        private mwStatusEnum TxLiveInfo()
        {
            try
            {
                string retStr = trigApiPost("/api/tx/live-info", string.Empty);

                if (retStr != null)
                {
                    RetStructTxLiveInfo ret = JsonConvert.DeserializeObject<RetStructTxLiveInfo>(retStr);
                    if (ret != null)
                    {
                        if (ret.status == 0)
                        {
                            // The old snapshot reference is dropped and a collection is forced
                            // before the new one is built, so two full snapshots are not both
                            // reachable at once.
                            if (txLiveInfoArg != null)
                            {
                                txLiveInfoArg = null;
                                GC.Collect();
                            }

                            // Assigned before the callback runs, so a handler that calls
                            // sTxLiveSelectByIndex or sTxLiveEnableByIndex sees the fresh data.
                            txLiveInfoArg = new TxLiveInfoArg(ret);

                            if (TxLiveInfoCallBack != null) TxLiveInfoCallBack(txLiveInfoArg);
                        }
        
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when tx live info: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Creates or updates one tx stream of type "rtsp" through /api/tx/live-apply. Numeric text
        /// fields are parsed first; the body is serialized with null members omitted, so the unused
        /// rtmp, rtp, udp, srt and ndi sub-objects do not appear in the JSON.
        /// </summary>
        private mwStatusEnum TxLiveRtspApply(string uid, ushort enable, string name, string streamNo, string aacBitrateKbps, string bindPort, string maxClientNum, string key, ushort enableAuth, string username, string password, ushort enableLogo)
        {
            BodyStructTxLiveApply body = new BodyStructTxLiveApply();
            body.rtsp = new TxLiveRtsp2();

            // NullValueHandling.Ignore is what omits the null sub-objects.
            // DefaultValueHandling.Include keeps zero and false values, so a disabled flag or a
            // port of 0 is still written out.
            var jsonSerializerSettings = new JsonSerializerSettings();
            jsonSerializerSettings.NullValueHandling = NullValueHandling.Ignore;
            jsonSerializerSettings.DefaultValueHandling = DefaultValueHandling.Include;

            try
            {
                // The uid arrives as text from SIMPL: "12" becomes 12, while "abc" throws
                // FormatException, which the catch turns into progError before any request is
                // made.
                body.uid = int.Parse(uid);

                if (enable != 0)
                {
                    body.enable = true;
                }
                else
                {
                    body.enable = false;
                }

                body.name = name;
                body.streamNo = streamNo;
                // The type string is fixed per method and must match the one sub-object that was
                // filled in.
                body.type = "rtsp";
                body.aacBitrateKbps = aacBitrateKbps;
                // ushort.Parse bounds the port to 0–65535, so "70000" throws OverflowException and
                // the method returns progError.
                body.rtsp.bindPort = ushort.Parse(bindPort);
                body.rtsp.maxClientNum = int.Parse(maxClientNum);
                body.rtsp.key = key;

                if (enableAuth != 0)
                {
                    body.rtsp.enableAuth = true;
                }
                else
                {
                    body.rtsp.enableAuth = false;
                }

                body.rtsp.username = username;
                body.rtsp.password = password;

                if (enableLogo != 0)
                {
                    body.rtsp.enableLogo = true;
                }
                else
                {
                    body.rtsp.enableLogo = false;
                }

                // This is the only apply method that passes settings to the serializer; the others
                // use the defaults.
                string bodyStr = JsonConvert.SerializeObject(body, Formatting.None, jsonSerializerSettings);

                // The JSON text has already been built, so clearing the sub-object here does not
                // change what is posted.
                body.rtsp = null;

                string retStr = trigApiPost("/api/tx/live-apply", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when tx live apply: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Same flow as the rtsp variant but for type "rtmp", carrying url, key, the auth flag,
        /// credentials and the logo flag in the rtmp sub-object. No numeric field needs parsing
        /// apart from uid.
        /// </summary>
        private mwStatusEnum TxLiveRtmpApply(string uid, ushort enable, string name, string streamNo, string aacBitrateKbps, string url, string key, ushort enableAuth, string username, string password, ushort enableLogo)
        {
            BodyStructTxLiveApply body = new BodyStructTxLiveApply();
            body.rtmp = new TxLiveRtmp2();

            try
            {
                body.uid = int.Parse(uid);

                if (enable != 0)
                {
                    body.enable = true;
                }
                else
                {
                    body.enable = false;
                }

                body.name = name;
                body.streamNo = streamNo;
                body.type = "rtmp";
                body.aacBitrateKbps = aacBitrateKbps;
                // The stream url and key are passed as given; nothing here joins or checks them.
                body.rtmp.url = url;
                body.rtmp.key = key;

                if (enableAuth != 0)
                {
                    body.rtmp.enableAuth = true;
                }
                else
                {
                    body.rtmp.enableAuth = false;
                }

                body.rtmp.username = username;
                body.rtmp.password = password;

                if (enableLogo != 0)
                {
                    body.rtmp.enableLogo = true;
                }
                else
                {
                    body.rtmp.enableLogo = false;
                }

                // Default serializer settings, so the unused rtsp, rtp, udp, srt and ndi members
                // are written as JSON null rather than left out.
                string bodyStr = JsonConvert.SerializeObject(body);
                
                body.rtmp = null;

                string retStr = trigApiPost("/api/tx/live-apply", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when tx live apply: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Type "rtp" apply: destination address and port plus MTU. The port string is parsed to
        /// ushort, and the MTU already arrives as a ushort from SIMPL.
        /// </summary>
        private mwStatusEnum TxLiveRtpApply(string uid, ushort enable, string name, string streamNo, string aacBitrateKbps, string dstIp, string dstPort, ushort mtu, ushort enableLogo)
        {
            BodyStructTxLiveApply body = new BodyStructTxLiveApply();
            body.rtp = new TxLiveRtp2();

            try
            {
                body.uid = int.Parse(uid);

                if (enable != 0)
                {
                    body.enable = true;
                }
                else
                {
                    body.enable = false;
                }

                body.name = name;
                body.streamNo = streamNo;
                body.type = "rtp";
                body.aacBitrateKbps = aacBitrateKbps;
                body.rtp.dstIp = dstIp;
                // "5004" becomes 5004; an empty string throws FormatException and aborts the
                // request with progError.
                body.rtp.dstPort = ushort.Parse(dstPort);
                body.rtp.mtu = mtu;

                if (enableLogo != 0)
                {
                    body.rtp.enableLogo = true;
                }
                else
                {
                    body.rtp.enableLogo = false;
                }

                string bodyStr = JsonConvert.SerializeObject(body);
                
                body.rtp = null;

                string retStr = trigApiPost("/api/tx/live-apply", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when tx live apply: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }
        
        /// <summary>
        /// Type "udp" apply, with the same fields and parsing rules as the rtp variant but filling
        /// the udp sub-object.
        /// </summary>
        private mwStatusEnum TxLiveUdpApply(string uid, ushort enable, string name, string streamNo, string aacBitrateKbps, string dstIp, string dstPort, ushort mtu, ushort enableLogo)
        {
            BodyStructTxLiveApply body = new BodyStructTxLiveApply();
            body.udp = new TxLiveUdp2();

            try
            {
                body.uid = int.Parse(uid);

                if (enable != 0)
                {
                    body.enable = true;
                }
                else
                {
                    body.enable = false;
                }

                body.name = name;
                body.streamNo = streamNo;
                body.type = "udp";
                body.aacBitrateKbps = aacBitrateKbps;
                body.udp.dstIp = dstIp;
                body.udp.dstPort = ushort.Parse(dstPort);
                body.udp.mtu = mtu;


                if (enableLogo != 0)
                {
                    body.udp.enableLogo = true;
                }
                else
                {
                    body.udp.enableLogo = false;
                }

                string bodyStr = JsonConvert.SerializeObject(body);
                
                body.udp = null;

                string retStr = trigApiPost("/api/tx/live-apply", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when tx live apply: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Type "srt" apply with the largest numeric set: two ports parsed as ushort and
        /// connectTimeout, retryDuration, latency and bandwidth parsed as int. The first field that
        /// fails to parse aborts the whole request.
        /// </summary>
        private mwStatusEnum TxLiveSrtApply(string uid, ushort enable, string name, string streamNo, string aacBitrateKbps, string mode, string dstIp, string dstPort, string bindPort, string streamId, string connectTimeout, string retryDuration, string latency, string bandwidth, ushort mtu, string enc, string passphrase, ushort enableLogo)
        {
            BodyStructTxLiveApply body = new BodyStructTxLiveApply();
            body.srt = new TxLiveSrt2();

            try
            {
                body.uid = int.Parse(uid);

                if (enable != 0)
                {
                    body.enable = true;
                }
                else
                {
                    body.enable = false;
                }

                body.name = name;
                body.streamNo = streamNo;
                body.type = "srt";
                body.aacBitrateKbps = aacBitrateKbps;
                // mode, streamId, enc and passphrase are copied as text; the device decides
                // whether their values are valid.
                body.srt.mode = mode;
                body.srt.dstIp = dstIp;
                body.srt.dstPort = ushort.Parse(dstPort);
                body.srt.bindPort = ushort.Parse(bindPort);
                body.srt.streamId = streamId;
                // Each of these int.Parse calls runs in order, so in a call with a bad bandwidth
                // the earlier values were parsed but nothing is sent.
                body.srt.connectTimeout = int.Parse(connectTimeout);
                body.srt.retryDuration = int.Parse(retryDuration);
                body.srt.latency = int.Parse(latency);
                body.srt.bandwidth = int.Parse(bandwidth);
                body.srt.mtu = mtu;
                body.srt.enc = enc;
                body.srt.passphrase = passphrase;

                if (enableLogo != 0)
                {
                    body.srt.enableLogo = true;
                }
                else
                {
                    body.srt.enableLogo = false;
                }

                string bodyStr = JsonConvert.SerializeObject(body);
                
                body.srt = null;

                string retStr = trigApiPost("/api/tx/live-apply", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when tx live apply: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Type "ndi" apply. It has five ushort flags (full, discovery, failover, web control,
        /// logo) turned into booleans and a ushort multicast TTL; every other NDI field is passed
        /// through as text.
        /// </summary>
        private mwStatusEnum TxLiveNdiApply(string uid, ushort enable, string name, string streamNo, string aacBitrateKbps, string sourceName, string groupName, ushort enableFull, string audioStandard, ushort enableDiscovery, string discoveryServer, string transportMode, string mcastAddr, string mcastMask, ushort mcastTtl, ushort enableFailOver, string failOverNdiName, string failOverIpAddr, ushort enableWebControl, ushort enableLogo)
        {
            BodyStructTxLiveApply body = new BodyStructTxLiveApply();
            body.ndi = new TxLiveNdi2();

            try
            {
                body.uid = int.Parse(uid);

                if (enable != 0)
                {
                    body.enable = true;
                }
                else
                {
                    body.enable = false;
                }

                body.name = name;
                body.streamNo = streamNo;
                body.type = "ndi";
                body.aacBitrateKbps = aacBitrateKbps;

                body.ndi.sourceName = sourceName;
                body.ndi.groupName = groupName;

                if (enableFull != 0)
                {
                    body.ndi.enableFull = true;
                }
                else
                {
                    body.ndi.enableFull = false;
                }

                body.ndi.audioStandard = audioStandard;

                if (enableDiscovery != 0)
                {
                    body.ndi.enableDiscovery = true;
                }
                else
                {
                    body.ndi.enableDiscovery = false;
                }

                body.ndi.discoveryServer = discoveryServer;
                body.ndi.transportMode = transportMode;
                body.ndi.mcastAddr = mcastAddr;
                body.ndi.mcastMask = mcastMask;
                // mcastTtl is sent as the ushort it arrived as, with no range check here.
                body.ndi.mcastTtl = mcastTtl;

                if (enableFailOver != 0)
                {
                    body.ndi.enableFailOver = true;
                }
                else
                {
                    body.ndi.enableFailOver = false;
                }

                body.ndi.failOverNdiName = failOverNdiName;
                body.ndi.failOverIpAddr = failOverIpAddr;

                if (enableWebControl != 0)
                {
                    body.ndi.enableWebControl = true;
                }
                else
                {
                    body.ndi.enableWebControl = false;
                }

                if (enableLogo != 0)
                {
                    body.ndi.enableLogo = true;
                }
                else
                {
                    body.ndi.enableLogo = false;
                }

                string bodyStr = JsonConvert.SerializeObject(body);
                
                body.ndi = null;

                string retStr = trigApiPost("/api/tx/live-apply", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when tx live apply: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Deletes a tx stream by numeric uid; the text uid is parsed first, so a non-numeric uid
        /// never reaches the device.
        /// </summary>
        private mwStatusEnum TxLiveDel(string uid)
        {
            BodyStructTxLiveDel body = new BodyStructTxLiveDel();

            try
            {
                body.uid = int.Parse(uid);

                string bodyStr = JsonConvert.SerializeObject(body);
                string retStr = trigApiPost("/api/tx/live-del", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when tx live del: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Refreshes the cached rx snapshot the same way TxLiveInfo does for tx, replacing
        /// rxLiveInfoArg only when the device reports status 0.
        /// </summary>
        private mwStatusEnum RxLiveInfo()
        {
            try
            {
                string retStr = trigApiPost("/api/rx/live-info", string.Empty);

                if (retStr != null)
                {
                    RetStructRxLiveInfo ret = JsonConvert.DeserializeObject<RetStructRxLiveInfo>(retStr);
                    if (ret != null)
                    {
                        if (ret.status == 0)
                        {
                            if (rxLiveInfoArg != null)
                            {
                                rxLiveInfoArg = null;
                                GC.Collect();
                            }

                            // Assigned before RxLiveInfoCallBack runs so handlers and later index
                            // calls share this object.
                            rxLiveInfoArg = new RxLiveInfoArg(ret);

                            if (RxLiveInfoCallBack != null) RxLiveInfoCallBack(rxLiveInfoArg);
                        }
        
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when rx live info: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Applies an rx entry. Only uid, enable, name, streamNo and a url are sent; every protocol
        /// setting must already be encoded in that url, which sRxLiveEnableByIndex builds with the
        /// sMake methods.
        /// </summary>
        private mwStatusEnum RxLiveApply(string uid, ushort enable, string name, string streamNo, string url)
        {
            BodyStructRxLiveApply body = new BodyStructRxLiveApply();

            try
            {
                body.uid = int.Parse(uid);

                if (enable != 0)
                {
                    body.enable = true;
                }
                else
                {
                    body.enable = false;
                }

                body.name = name;
                body.streamNo = streamNo;
                body.url = url;

                string bodyStr = JsonConvert.SerializeObject(body);
                // The exact body text is kept so GetStrTest can return what was last posted.
                str_test = bodyStr;

                string retStr = trigApiPost("/api/rx/live-apply", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when rx live apply: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Deletes an rx entry by numeric uid; parsing rules match TxLiveDel.
        /// </summary>
        private mwStatusEnum RxLiveDel(string uid)
        {
            BodyStructRxLiveDel body = new BodyStructRxLiveDel();

            try
            {
                body.uid = int.Parse(uid);

                string bodyStr = JsonConvert.SerializeObject(body);
                string retStr = trigApiPost("/api/rx/live-del", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when rx live del: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Sends the receiver-side options, one discovery flag and three strings. Their current
        /// values come back inside the rx snapshot and are read through the sNdiOptionsGet methods
        /// after a fresh sRxLiveInfo.
        /// </summary>
        private mwStatusEnum NdiOptionsApply(ushort enableDiscovery, string discoveryServer, string groupName, string extraIps)
        {
            BodyStructNdiOptionsApply body = new BodyStructNdiOptionsApply();

            try
            {
                if (enableDiscovery != 0)
                {
                    body.enableDiscovery = true;
                }
                else
                {
                    body.enableDiscovery = false;
                }

                body.discoveryServer = discoveryServer;
                body.groupName = groupName;
                body.extraIps = extraIps;

                string bodyStr = JsonConvert.SerializeObject(body);
                string retStr = trigApiPost("/api/rx/ndi-options-apply", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when ndi options apply: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Fetches the matrix description and forwards it through MatrixDescCallBack; no copy is
        /// kept in a field.
        /// </summary>
        private mwStatusEnum MatrixDesc()
        {
            try
            {
                string retStr = trigApiPost("/api/aoip/matrix-desc", string.Empty);

                if (retStr != null)
                {
                    RetStructMatrixDesc ret = JsonConvert.DeserializeObject<RetStructMatrixDesc>(retStr);
                    if (ret != null)
                    {
                        if (ret.status == 0)
                        {
                            MatrixDescArg arg = new MatrixDescArg(ret);
                            if (MatrixDescCallBack != null) MatrixDescCallBack(arg);
                        }
                        
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when matrix desc: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Fetches the matrix state and builds three views from the one reply, replacing all three
        /// cached fields together before calling MatrixInfoCallBack.
        /// </summary>
        private mwStatusEnum MatrixInfo()
        {
            try
            {
                string retStr = trigApiPost("/api/aoip/matrix-info", string.Empty);

                if (retStr != null)
                {
                    RetStructMatrixInfo ret = JsonConvert.DeserializeObject<RetStructMatrixInfo>(retStr);
                    if (ret != null)
                    {
                        if (ret.status == 0)
                        {
                            // Each old view is released before any new one is built, so until the
                            // assignments below finish all three fields may be null.
                            if (matrixArg != null)
                            {
                                matrixArg = null;
                                GC.Collect();
                            }

                            if (uacInfoArg != null)
                            {
                                uacInfoArg = null;
                                GC.Collect();
                            }

                            if (streamInfoArg != null)
                            {
                                streamInfoArg = null;
                                GC.Collect();
                            }

                            // All three constructors read the same ret, so the views always
                            // describe one moment of the device.
                            matrixArg = new MatrixInfoArg(ret);
                            uacInfoArg = new UacInfoArg(ret);
                            streamInfoArg = new StreamInfoArg(ret);

                            if (MatrixInfoCallBack != null) MatrixInfoCallBack(matrixArg, uacInfoArg, streamInfoArg);
                        }
        
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when matrix info: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Polls the audio meters; the previous AudioMeterArg is released and replaced on each
        /// successful poll.
        /// </summary>
        private mwStatusEnum AudioMeter()
        {
            try
            {
                string retStr = trigApiPost("/api/aoip/audio-meter", string.Empty);

                if (retStr != null)
                {
                    RetStructAudioMeter ret = JsonConvert.DeserializeObject<RetStructAudioMeter>(retStr);
                    if (ret != null)
                    {
                        if (ret.status == 0)
                        {
                            if (audioMeterArg != null)
                            {
                                audioMeterArg = null;
                                GC.Collect();
                            }

                            audioMeterArg = new AudioMeterArg(ret);

                            if (AudioMeterCallBack != null) AudioMeterCallBack(audioMeterArg);
                        }
        
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when audio meter: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Requests meter values for one tx channel and a chosen set of rx channels. Only the first
        /// rxNoCount entries of rxNo are used, since SIMPL arrays can be larger than the part in
        /// use.
        /// </summary>
        private mwStatusEnum AudioMeterLimit(ushort txNo, ushort[] rxNo, ushort rxNoCount)
        {
            BodyStructAudioMeterLimit body = new BodyStructAudioMeterLimit();

            try
            {
                body.txNo = txNo;
                body.rxNo = new List<ushort>();

                // With rxNo {3, 5, 7} and rxNoCount 2 the body holds [3, 5]; a count larger than
                // the array throws IndexOutOfRangeException, which is caught and returned as
                // progError.
                for (ushort i = 0; i < rxNoCount; i++)
                {
                    body.rxNo.Add(rxNo[i]);
                }

                string bodyStr = JsonConvert.SerializeObject(body);
                string retStr = trigApiPost("/api/aoip/audio-meter-limit", bodyStr);

                if (retStr != null)
                {
                    RetStructAudioMeterLimit ret = JsonConvert.DeserializeObject<RetStructAudioMeterLimit>(retStr);
                    if (ret != null)
                    {
                        if (ret.status == 0)
                        {
                            if (audioMeterLimitArg != null)
                            {
                                audioMeterLimitArg = null;
                                GC.Collect();
                            }

                            audioMeterLimitArg = new AudioMeterLimitArg(ret);

                            if (AudioMeterLimitCallBack != null) AudioMeterLimitCallBack(audioMeterLimitArg);
                        }
        
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when audio meter limit: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Sets one crosspoint. The single item is wrapped in a list because the body format takes
        /// a list, so each call changes exactly one tx/rx pair.
        /// </summary>
        private mwStatusEnum MatrixSettings(ushort txNo, ushort rxNo, ushort mix)
        {
            BodyStructMatrixSettings body = new BodyStructMatrixSettings();
            MatrixSettingItem mat = new MatrixSettingItem();

            try
            {
                mat.txNo = txNo;
                mat.rxNo = rxNo;
                mat.mix = mix;

                body.matrix = new List<MatrixSettingItem>() { mat };

                string bodyStr = JsonConvert.SerializeObject(body);
                string retStr = trigApiPost("/api/aoip/matrix-settings", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when matrix settings: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Posts an empty body to clear the whole matrix; only the status is returned.
        /// </summary>
        private mwStatusEnum MatrixClear()
        {
            try
            {
                string retStr = trigApiPost("/api/aoip/matrix-clear", string.Empty);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when matrix clear: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Sets mute and gain for one tx channel, wrapped as a one-item list in the same way as
        /// MatrixSettings.
        /// </summary>
        private mwStatusEnum VolumeTx(ushort txNo, ushort txMute, short db)
        {
            BodyStructVolumeTx body = new BodyStructVolumeTx();
            VolumeTxItem vol = new VolumeTxItem();

            try
            {
                vol.txNo = txNo;

                if (txMute != 0)
                {
                    vol.txMute = true;
                }
                else
                {
                    vol.txMute = false;
                }

                // db is a signed short, so attenuation such as -20 passes through unchanged; no
                // range check happens here.
                vol.db = db;

                body.volumes = new List<VolumeTxItem>() { vol };

                string bodyStr = JsonConvert.SerializeObject(body);
                string retStr = trigApiPost("/api/aoip/volume-tx", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when volume tx: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Sets mute and gain on the crosspoint between one tx and one rx channel, again as a
        /// one-item list.
        /// </summary>
        private mwStatusEnum VolumeMix(ushort txNo, ushort rxNo, ushort rxMute, short db)
        {
            BodyStructVolumeMix body = new BodyStructVolumeMix();
            VolumeMixItem vol = new VolumeMixItem();

            try
            {
                vol.txNo = txNo;
                vol.rxNo = rxNo;

                if (rxMute != 0)
                {
                    vol.rxMute = true;
                }
                else
                {
                    vol.rxMute = false;
                }

                vol.db = db;

                body.volumes = new List<VolumeMixItem>() { vol };

                string bodyStr = JsonConvert.SerializeObject(body);
                string retStr = trigApiPost("/api/aoip/volume-mix", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when volume mix: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Reads the state from /api/dante/state and forwards it through DanteStateCallBack on
        /// status 0.
        /// </summary>
        private mwStatusEnum DanteState()
        {
            try
            {
                string retStr = trigApiPost("/api/dante/state", string.Empty);

                if (retStr != null)
                {
                    RetStructDanteState ret = JsonConvert.DeserializeObject<RetStructDanteState>(retStr);
                    if (ret != null)
                    {
                        if (ret.status == 0)
                        {
                            DanteStateArg arg = new DanteStateArg(ret);
                            if (DanteStateCallBack != null) DanteStateCallBack(arg);
                        }
                        
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when dante state: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Fetches device information; as with GeneralInfo, the arg is built only when a handler is
        /// set.
        /// </summary>
        private mwStatusEnum DeviceInfo()
        {
            try
            {
                string retStr = trigApiPost("/api/system/device-info", string.Empty);

                if (retStr != null)
                {
                    RetStructDeviceInfo ret = JsonConvert.DeserializeObject<RetStructDeviceInfo>(retStr);
                    if (ret != null)
                    {
                        if (ret.status == 0)
                        {
                            if (DeviceInfoCallBack != null)
                            {
                                DeviceInfoArg arg = new DeviceInfoArg(ret);
                                DeviceInfoCallBack(arg);
                            }
                        }
        
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when get device info: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Fetches system info, building InfoArg only when InfoCallBack is set.
        /// </summary>
        private mwStatusEnum Info()
        {
            try
            {
                string retStr = trigApiPost("/api/system/info", string.Empty);

                if (retStr != null)
                {
                    RetStructInfo ret = JsonConvert.DeserializeObject<RetStructInfo>(retStr);
                    if (ret != null)
                    {
                        if (ret.status == 0)
                        {
                            if (InfoCallBack != null)
                            {
                                InfoArg arg = new InfoArg(ret);
                                InfoCallBack(arg);
                            }
                        }
        
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when get info: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Renames the device; the name is posted as given, with no length or character check here.
        /// </summary>
        private mwStatusEnum SetDeviceName(string name)
        {
            BodyStructDeviceName body = new BodyStructDeviceName();

            try
            {
                body.name = name;

                string bodyStr = JsonConvert.SerializeObject(body);
                string retStr = trigApiPost("/api/system/set-device-name", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when set device name: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Sets the NTP flag, two NTP servers and a manual time string. The time text is sent
        /// unchanged, so its format is whatever the device accepts.
        /// </summary>
        private mwStatusEnum SetDateTime(ushort ntpEnable, string ntpServer1, string ntpServer2, string time)
        {
            BodyStructDateTime body = new BodyStructDateTime();

            try
            {
                if (ntpEnable != 0)
                {
                    body.ntpEnable = true;
                }
                else
                {
                    body.ntpEnable = false;
                }

                body.ntpServer1 = ntpServer1;
                body.ntpServer2 = ntpServer2;
                body.time = time;

                string bodyStr = JsonConvert.SerializeObject(body);
                string retStr = trigApiPost("/api/system/set-date-time", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when set date time: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Sets the time zone by name; the zone name is passed through unchanged.
        /// </summary>
        private mwStatusEnum SetTimeZone(string zonename)
        {
            BodyStructTimeZoneSet body = new BodyStructTimeZoneSet();

            try
            {
                body.zonename = zonename;

                string bodyStr = JsonConvert.SerializeObject(body);
                string retStr = trigApiPost("/api/system/timezone-set", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when set time zone: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Sets the scheduled reboot: enable flag, hour, minute and the first weekCount entries of
        /// week. With week {1, 3, 5} and weekCount 2 the body's list is [1, 3], and weekCount 0
        /// sends an empty list.
        /// </summary>
        private mwStatusEnum SetAutoReboot(ushort enable, ushort hour, ushort min, ushort[] week, ushort weekCount)
        {
            BodyStructAutoReboot body = new BodyStructAutoReboot();

            try
            {
                if (enable != 0)
                {
                    body.enable = true;
                }
                else
                {
                    body.enable = false;
                }

                body.hour = hour;
                body.min = min;
                body.week = new List<ushort>();

                for (ushort i = 0; i < weekCount; i++)
                {
                    body.week.Add(week[i]);
                }

                string bodyStr = JsonConvert.SerializeObject(body);
                string retStr = trigApiPost("/api/system/auto-reboot", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when set auto reboot: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Fetches interface information and replaces ifInfoArg on status 0 before calling
        /// IfInfoCallBack.
        /// </summary>
        private mwStatusEnum IfInfo()
        {
            try
            {
                string retStr = trigApiPost("/api/network/if-info", string.Empty);

                if (retStr != null)
                {
                    RetStructIfInfo ret = JsonConvert.DeserializeObject<RetStructIfInfo>(retStr);
                    if (ret != null)
                    {
                        if (ret.status == 0)
                        {
                            if (ifInfoArg != null)
                            {
                                ifInfoArg = null;
                                GC.Collect();
                            }

                            ifInfoArg = new IfInfoArg(ret);

                            if (IfInfoCallBack != null) IfInfoCallBack(ifInfoArg);
                        }
        
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when if info: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Configures one interface by name. useDhcp becomes a boolean, and the address, mask and
        /// gateway strings are sent as given.
        /// </summary>
        private mwStatusEnum IfSet(string iface, ushort useDhcp, string ipaddr, string netmask, string gateway)
        {
            BodyStructIfSet body = new BodyStructIfSet();

            try
            {
                body.iface = iface;

                if (useDhcp != 0)
                {
                    body.useDhcp = true;
                }
                else
                {
                    body.useDhcp = false;
                }

                body.ipaddr = ipaddr;
                body.netmask = netmask;
                body.gateway = gateway;

                string bodyStr = JsonConvert.SerializeObject(body);
                string retStr = trigApiPost("/api/network/if-set", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when if set: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Fetches the routing table from /api/network/route, building IfRouteArg only when a
        /// handler is set.
        /// </summary>
        private mwStatusEnum IfRoute()
        {
            try
            {
                string retStr = trigApiPost("/api/network/route", string.Empty);

                if (retStr != null)
                {
                    RetStructIfRoute ret = JsonConvert.DeserializeObject<RetStructIfRoute>(retStr);
                    if (ret != null)
                    {
                        if (ret.status == 0)
                        {
                            if (IfRouteCallBack != null)
                            {
                                IfRouteArg arg = new IfRouteArg(ret);
                                IfRouteCallBack(arg);
                            }
                        }
        
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when if route: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Fetches DNS settings; GetDNSArg is built only when GetDNSCallBack is set.
        /// </summary>
        private mwStatusEnum GetDNS()
        {
            try
            {
                string retStr = trigApiPost("/api/network/get-dns", string.Empty);

                if (retStr != null)
                {
                    RetStructGetDNS ret = JsonConvert.DeserializeObject<RetStructGetDNS>(retStr);
                    if (ret != null)
                    {
                        if (ret.status == 0)
                        {
                            if (GetDNSCallBack != null)
                            {
                                GetDNSArg arg = new GetDNSArg(ret);
                                GetDNSCallBack(arg);
                            }
                        }
        
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when get dns: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Sets DNS mode and two servers; isManual non-zero becomes true.
        /// </summary>
        private mwStatusEnum SetDNS(ushort isManual, string dns1, string dns2)
        {
            BodyStructSetDNS body = new BodyStructSetDNS();

            try
            {
                if (isManual != 0)
                {
                    body.isManual = true;
                }
                else
                {
                    body.isManual = false;
                }

                body.dns1 = dns1;
                body.dns2 = dns2;

                string bodyStr = JsonConvert.SerializeObject(body);
                string retStr = trigApiPost("/api/network/set-dns", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when set dns: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Sets the USB interface address using an interface name and address string.
        /// </summary>
        private mwStatusEnum USBConfig(string iface, string ipaddr)
        {
            BodyStructUSBConfig body = new BodyStructUSBConfig();

            try
            {
                body.iface = iface;
                body.ipaddr = ipaddr;

                string bodyStr = JsonConvert.SerializeObject(body);
                string retStr = trigApiPost("/api/network/usb-config", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when usb config: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Fetches all users and caches them in userArg for the index-based user methods.
        /// </summary>
        private mwStatusEnum GetUsers()
        {
            try
            {
                string retStr = trigApiPost("/api/user/get-all", string.Empty);

                if (retStr != null)
                {
                    RetStructUsers ret = JsonConvert.DeserializeObject<RetStructUsers>(retStr);
                    if (ret != null)
                    {
                        if (ret.status == 0)
                        {
                            if (userArg != null)
                            {
                                userArg = null;
                                GC.Collect();
                            }

                            // Only the users list is passed to the constructor; a reply with
                            // status 0 but no list still produces a UserArg.
                            userArg = new UserArg(ret.users);

                            if (UserCallBack != null) UserCallBack(userArg);
                        }
                        
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when get users: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Adds a user. The password is hashed with calcClientPassword before it is put in the
        /// body, the same way login does it.
        /// </summary>
        private mwStatusEnum UserAdd(string username, string password)
        {
            BodyStructAddUser body = new BodyStructAddUser();

            try
            {
                body.username = username;
                body.password = calcClientPassword(password);

                string bodyStr = JsonConvert.SerializeObject(body);
                string retStr = trigApiPost("/api/user/add", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when user add: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Deletes a user by name; no body field besides username.
        /// </summary>
        private mwStatusEnum UserDel(string username)
        {
            BodyStructDelUser body = new BodyStructDelUser();

            try
            {
                body.username = username;

                string bodyStr = JsonConvert.SerializeObject(body);
                string retStr = trigApiPost("/api/user/del", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when user del: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Changes the password of the logged-in session. Both old and new passwords are hashed;
        /// the body names no user, so the account is the one identified by the cookie that
        /// trigApiPost adds.
        /// </summary>
        private mwStatusEnum UserChangePassword(string password, string newPassword)
        {
            BodyStructChangePassword body = new BodyStructChangePassword();

            try
            {
                body.password = calcClientPassword(password);
                body.newPassword = calcClientPassword(newPassword);

                string bodyStr = JsonConvert.SerializeObject(body);
                string retStr = trigApiPost("/api/user/ch-password", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when user change password: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Sets another user's password by name, with the new password hashed like the others.
        /// </summary>
        private mwStatusEnum UserSetPassword(string username, string password)
        {
            BodyStructSetPassword body = new BodyStructSetPassword();

            try
            {
                body.username = username;
                body.password = calcClientPassword(password);

                string bodyStr = JsonConvert.SerializeObject(body);
                string retStr = trigApiPost("/api/user/set-password", bodyStr);

                if (retStr != null)
                {
                    RetStruct ret = JsonConvert.DeserializeObject<RetStruct>(retStr);
                    if (ret != null)
                    {
                        return (mwStatusEnum)(ret.status);
                    }
                    return mwStatusEnum.progError;
                }
                return mwStatusEnum.progError;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when user set password: {0}", e.Message);
                return mwStatusEnum.progError;
            }
        }

        #endregion

        #region Simpl APIs

        /// <summary>
        /// SIMPL entry point for login. It returns the status as an int, so SIMPL can tell a device
        /// rejection (its own code) from a local failure (progError). The private method already
        /// catches its own exceptions, so this outer catch is a second layer.
        /// </summary>
        public int sLogin()
        {
            try
            {
                mwStatusEnum ret = Login();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Login success");
                    else
                        myLog.PrintLine("------Login failed");
                }
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl login: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for logout. Because apiCookie is not cleared, sGetApiCookie still returns
        /// the old sid afterwards.
        /// </summary>
        public int sLogout()
        {
            try
            {
                mwStatusEnum ret = Logout();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Logout success");
                    else
                        myLog.PrintLine("------Logout failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl logout: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for the ping, which needs no login; useful to check reachability before
        /// sLogin.
        /// </summary>
        public int sPing()
        {
            try
            {
                mwStatusEnum ret = Ping();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Ping success");
                    else
                        myLog.PrintLine("------Ping failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl ping: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for reboot; RebootCallBack has already run by the time this returns with a
        /// success code.
        /// </summary>
        public int sReboot()
        {
            try
            {
                mwStatusEnum ret = Reboot();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Reboot success");
                    else
                        myLog.PrintLine("------Reboot failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl reboot: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for the permission query; the handler, if any, runs before the status is
        /// returned.
        /// </summary>
        public int sFactoryResetPermission()
        {
            try
            {
                mwStatusEnum ret = FactoryResetPermission();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Factory reset permission success");
                    else
                        myLog.PrintLine("------Factory reset permission failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl factory reset permission: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for factory reset; it returns the device's status with no callback.
        /// </summary>
        public int sFactoryReset()
        {
            try
            {
                mwStatusEnum ret = FactoryReset();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Factory reset success");
                    else
                        myLog.PrintLine("------Factory reset failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl factory reset: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry that triggers SummaryInfoCallBack on success.
        /// </summary>
        public int sSummaryInfo()
        {
            try
            {
                mwStatusEnum ret = SummaryInfo();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Summary info success");
                    else
                        myLog.PrintLine("------Summary info failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl summary info: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry that triggers GeneralRangeCallBack on success.
        /// </summary>
        public int sGeneralRange()
        {
            try
            {
                mwStatusEnum ret = GeneralRange();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------General range success");
                    else
                        myLog.PrintLine("------General range failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl general range: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for general info; with no handler set it is only a status check.
        /// </summary>
        public int sGeneralInfo()
        {
            try
            {
                mwStatusEnum ret = GeneralInfo();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Get general info success");
                    else
                        myLog.PrintLine("------Get general info failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl get general info: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for general settings. Parameters pass straight through, so the
        /// uacNumChannels parsing rule of GeneralSettings applies.
        /// </summary>
        public int sGeneralSettings(ushort deviceLock, string txSampleRate, string unbldIn, string unbldOut, string bldIn, string bldOut, ushort micbias, string igmp, string audioPattern, ushort ledIdentify, string uacNumChannels)
        {
            try
            {
                mwStatusEnum ret = GeneralSettings(deviceLock, txSampleRate, unbldIn, unbldOut, bldIn, bldOut, micbias, igmp, audioPattern, ledIdentify, uacNumChannels);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Set general settings success");
                    else
                        myLog.PrintLine("------Set general settings failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl set general settings: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry that refreshes txLiveInfoArg; call it before any tx index method, which
        /// otherwise report the snapshot as missing.
        /// </summary>
        public int sTxLiveInfo()
        {
            try
            {
                mwStatusEnum ret = TxLiveInfo();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Tx live info success");
                    else
                        myLog.PrintLine("------Tx live info failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when tx live info: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }
        
        /// <summary>
        /// SIMPL entry for rtsp apply, also used by sTxLiveEnableByIndex to resend a cached rtsp
        /// stream.
        /// </summary>
        public int sTxLiveRtspApply(string uid, ushort enable, string name, string streamNo, string aacBitrateKbps, string bindPort, string maxClientNum, string key, ushort enableAuth, string username, string password, ushort enableLogo)
        {
            try
            {
                mwStatusEnum ret = TxLiveRtspApply(uid, enable, name, streamNo, aacBitrateKbps, bindPort, maxClientNum, key, enableAuth, username, password, enableLogo);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Tx live rtsp apply success");
                    else
                        myLog.PrintLine("------Tx live rtsp apply failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl tx live rtsp apply: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for rtmp apply; sTxLiveEnableByIndex reuses it for cached rtmp streams.
        /// </summary>
        public int sTxLiveRtmpApply(string uid, ushort enable, string name, string streamNo, string aacBitrateKbps, string url, string key, ushort enableAuth, string username, string password, ushort enableLogo)
        {
            try
            {
                mwStatusEnum ret = TxLiveRtmpApply(uid, enable, name, streamNo, aacBitrateKbps, url, key, enableAuth, username, password, enableLogo);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Tx live rtmp apply success");
                    else
                        myLog.PrintLine("------Tx live rtmp apply failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl tx live rtmp apply: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for rtp apply.
        /// </summary>
        public int sTxLiveRtpApply(string uid, ushort enable, string name, string streamNo, string aacBitrateKbps, string dstIp, string dstPort, ushort mtu, ushort enableLogo)
        {
            try
            {
                mwStatusEnum ret = TxLiveRtpApply(uid, enable, name, streamNo, aacBitrateKbps, dstIp, dstPort, mtu, enableLogo);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Tx live rtp apply success");
                    else
                        myLog.PrintLine("------Tx live rtp apply failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl tx live rtp apply: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for udp apply.
        /// </summary>
        public int sTxLiveUdpApply(string uid, ushort enable, string name, string streamNo, string aacBitrateKbps, string dstIp, string dstPort, ushort mtu, ushort enableLogo)
        {
            try
            {
                mwStatusEnum ret = TxLiveUdpApply(uid, enable, name, streamNo, aacBitrateKbps, dstIp, dstPort, mtu, enableLogo);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Tx live udp apply success");
                    else
                        myLog.PrintLine("------Tx live udp apply failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl tx live udp apply: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for srt apply; its eighteen parameters match TxLiveSrtApply in order.
        /// </summary>
        public int sTxLiveSrtApply(string uid, ushort enable, string name, string streamNo, string aacBitrateKbps, string mode, string dstIp, string dstPort, string bindPort, string streamId, string connectTimeout, string retryDuration, string latency, string bandwidth, ushort mtu, string enc, string passphrase, ushort enableLogo)
        {
            try
            {
                mwStatusEnum ret = TxLiveSrtApply(uid, enable, name, streamNo, aacBitrateKbps, mode, dstIp, dstPort, bindPort, streamId, connectTimeout, retryDuration, latency, bandwidth, mtu, enc, passphrase, enableLogo);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Tx live srt apply success");
                    else
                        myLog.PrintLine("------Tx live srt apply failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl tx live srt apply: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for ndi apply with twenty parameters in the same order as TxLiveNdiApply.
        /// </summary>
        public int sTxLiveNdiApply(string uid, ushort enable, string name, string streamNo, string aacBitrateKbps, string sourceName, string groupName, ushort enableFull, string audioStandard, ushort enableDiscovery, string discoveryServer, string transportMode, string mcastAddr, string mcastMask, ushort mcastTtl, ushort enableFailOver, string failOverNdiName, string failOverIpAddr, ushort enableWebControl, ushort enableLogo)
        {
            try
            {
                mwStatusEnum ret = TxLiveNdiApply(uid, enable, name, streamNo, aacBitrateKbps, sourceName, groupName, enableFull, audioStandard, enableDiscovery, discoveryServer, transportMode, mcastAddr, mcastMask, mcastTtl, enableFailOver, failOverNdiName, failOverIpAddr, enableWebControl, enableLogo);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Tx live ndi apply success");
                    else
                        myLog.PrintLine("------Tx live ndi apply failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl tx live ndi apply: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry to delete a tx stream by uid text; sTxLiveDelByIndex offers the same by
        /// position in the cache.
        /// </summary>
        public int sTxLiveDel(string uid)
        {
            try
            {
                mwStatusEnum ret = TxLiveDel(uid);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Tx live del success");
                    else
                        myLog.PrintLine("------Tx live del failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl tx live del: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Turns a cached tx stream on or off by position. Every other field of the stream is read
        /// back from txLiveInfoArg and resent with only the enable value changed, so the result
        /// reflects the snapshot of the last sTxLiveInfo, not edits made on the device since.
        /// </summary>
        public int sTxLiveEnableByIndex(ushort index, ushort enable)
        {
            if (txLiveInfoArg != null)
            {
                // index is a ushort, so only the upper bound needs checking. This path returns -1
                // rather than progError.
                if (index >= txLiveInfoArg.streamingCount)
                {
                    myLog.Error("------Error when invalid index");
                    return -1;
                }

                // The stream's type string chooses which apply method and which sub-object supply
                // the fields; a type mismatch with the filled sub-object would read a null.
                if (txLiveInfoArg.streaming[index].type == "rtsp")
                {
                    return sTxLiveRtspApply(txLiveInfoArg.streaming[index].uid, enable, txLiveInfoArg.streaming[index].name, txLiveInfoArg.streaming[index].streamNo, txLiveInfoArg.streaming[index].aacBitrateKbps, txLiveInfoArg.streaming[index].rtsp.bindPort, txLiveInfoArg.streaming[index].rtsp.maxClientNum, txLiveInfoArg.streaming[index].rtsp.key, txLiveInfoArg.streaming[index].rtsp.enableAuth, txLiveInfoArg.streaming[index].rtsp.username, txLiveInfoArg.streaming[index].rtsp.password, txLiveInfoArg.streaming[index].rtsp.enableLogo);
                }
                else if (txLiveInfoArg.streaming[index].type == "rtmp")
                {
                    return sTxLiveRtmpApply(txLiveInfoArg.streaming[index].uid, enable, txLiveInfoArg.streaming[index].name, txLiveInfoArg.streaming[index].streamNo, txLiveInfoArg.streaming[index].aacBitrateKbps, txLiveInfoArg.streaming[index].rtmp.url, txLiveInfoArg.streaming[index].rtmp.key, txLiveInfoArg.streaming[index].rtmp.enableAuth, txLiveInfoArg.streaming[index].rtmp.username, txLiveInfoArg.streaming[index].rtmp.password, txLiveInfoArg.streaming[index].rtmp.enableLogo);
                }
                else if (txLiveInfoArg.streaming[index].type == "rtp")
                {
                    return sTxLiveRtpApply(txLiveInfoArg.streaming[index].uid, enable, txLiveInfoArg.streaming[index].name, txLiveInfoArg.streaming[index].streamNo, txLiveInfoArg.streaming[index].aacBitrateKbps, txLiveInfoArg.streaming[index].rtp.dstIp, txLiveInfoArg.streaming[index].rtp.dstPort, txLiveInfoArg.streaming[index].rtp.mtu, txLiveInfoArg.streaming[index].rtp.enableLogo);
                }
                else if (txLiveInfoArg.streaming[index].type == "udp")
                {
                    return sTxLiveUdpApply(txLiveInfoArg.streaming[index].uid, enable, txLiveInfoArg.streaming[index].name, txLiveInfoArg.streaming[index].streamNo, txLiveInfoArg.streaming[index].aacBitrateKbps, txLiveInfoArg.streaming[index].udp.dstIp, txLiveInfoArg.streaming[index].udp.dstPort, txLiveInfoArg.streaming[index].udp.mtu, txLiveInfoArg.streaming[index].udp.enableLogo);
                }
                else if (txLiveInfoArg.streaming[index].type == "srt")
                {
                    return sTxLiveSrtApply(txLiveInfoArg.streaming[index].uid, enable, txLiveInfoArg.streaming[index].name, txLiveInfoArg.streaming[index].streamNo, txLiveInfoArg.streaming[index].aacBitrateKbps, txLiveInfoArg.streaming[index].srt.mode, txLiveInfoArg.streaming[index].srt.dstIp, txLiveInfoArg.streaming[index].srt.dstPort, txLiveInfoArg.streaming[index].srt.bindPort, txLiveInfoArg.streaming[index].srt.streamId, txLiveInfoArg.streaming[index].srt.connectTimeout, txLiveInfoArg.streaming[index].srt.retryDuration, txLiveInfoArg.streaming[index].srt.latency, txLiveInfoArg.streaming[index].srt.bandwidth, txLiveInfoArg.streaming[index].srt.mtu, txLiveInfoArg.streaming[index].srt.enc, txLiveInfoArg.streaming[index].srt.passphrase, txLiveInfoArg.streaming[index].srt.enableLogo);
                }
                else if (txLiveInfoArg.streaming[index].type == "ndi")
                {
                    return sTxLiveNdiApply(txLiveInfoArg.streaming[index].uid, enable, txLiveInfoArg.streaming[index].name, txLiveInfoArg.streaming[index].streamNo, txLiveInfoArg.streaming[index].aacBitrateKbps, txLiveInfoArg.streaming[index].ndi.sourceName, txLiveInfoArg.streaming[index].ndi.groupName, txLiveInfoArg.streaming[index].ndi.enableFull, txLiveInfoArg.streaming[index].ndi.audioStandard, txLiveInfoArg.streaming[index].ndi.enableDiscovery, txLiveInfoArg.streaming[index].ndi.discoveryServer, txLiveInfoArg.streaming[index].ndi.transportMode, txLiveInfoArg.streaming[index].ndi.mcastAddr, txLiveInfoArg.streaming[index].ndi.mcastMask, txLiveInfoArg.streaming[index].ndi.mcastTtl, txLiveInfoArg.streaming[index].ndi.enableFailOver, txLiveInfoArg.streaming[index].ndi.failOverNdiName, txLiveInfoArg.streaming[index].ndi.failOverIpAddr, txLiveInfoArg.streaming[index].ndi.enableWebControl, txLiveInfoArg.streaming[index].ndi.enableLogo);
                }
                else
                {
                    // A type outside the six handled here returns -1 without sending anything.
                    return -1;
                }
            }
            else
            {
                myLog.Error("------Error when ndiSenderArg is null");
                return -1;
            }
        }

        /// <summary>
        /// Deletes a tx stream by position in the cache. index is an int here, so both the negative
        /// and the too-large cases are checked, and both return progError.
        /// </summary>
        public int sTxLiveDelByIndex(int index)
        {
            if (txLiveInfoArg != null)
            {
                try
                {
                    if (index >= 0 && index < txLiveInfoArg.streamingCount)
                    {
                        // The uid comes from the cached snapshot; if the device list changed since
                        // the last fetch, this position may name a different stream than the one
                        // shown.
                        mwStatusEnum ret = TxLiveDel(txLiveInfoArg.streaming[index].uid);

                        if (Debugging)
                        {
                            if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                                myLog.PrintLine("------Tx live del by index success");
                            else
                                myLog.PrintLine("------Tx live del by index failed");
                        }
                        
                        return (int)ret;
                    }
                    else
                    {
                        myLog.Error("------Error when invalid index");
                        return (int)mwStatusEnum.progError;
                    }
                }
                catch (Exception e)
                {
                    myLog.Error("------Error when simpl tx live del by index: {0}", e.Message);
                    return (int)mwStatusEnum.progError;
                }
            }
            else
            {
                myLog.Error("------Error when sinkArg is null");
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Records which tx stream is chosen and notifies the handler. The return is a literal 0 on
        /// success, and progError when the index is out of range or the snapshot is missing.
        /// </summary>
        public int sTxLiveSelectByIndex(ushort index)
        {
            if (txLiveInfoArg != null)
            {
                try
                {
                    if (index >= txLiveInfoArg.streamingCount) 
                    { 
                        return ((int)mwStatusEnum.progError); 
                    }
                    
                    // The uid is stored before the callback runs, so the choice stands even if the
                    // handler throws and the method returns progError.
                    txLiveSelectUid = txLiveInfoArg.streaming[index].uid;
                    
                    if (TxLiveSelectCallBack != null) TxLiveSelectCallBack(txLiveInfoArg, index);

                    return 0;
                }
                catch (Exception e)
                {
                    myLog.Error("------Error when simpl tx live select by index: {0}", e.Message);
                    return (int)mwStatusEnum.progError;
                }
            }
            else
            {
                myLog.Error("------Error when txLiveInfoArg is null");
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Reports 1 when the stream at this position is the chosen one, 0 otherwise and -1 with no
        /// snapshot. An empty selection never matches, even against an empty uid.
        /// </summary>
        public int sIsTxLiveSelected(int index)
        {
            if (txLiveInfoArg != null)
            {
                if (txLiveSelectUid != "" && txLiveSelectUid == txLiveInfoArg.streaming[index].uid)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                myLog.Error("------Error when txLiveInfoArg is null");
                return -1;
            }
        }

        /// <summary>
        /// Records a tx discovery entry by its ndiName rather than position, checked against
        /// discoveryCount, then notifies TxLiveDiscoverySelectCallBack.
        /// </summary>
        public int sTxLiveDiscoverySelectByIndex(ushort index)
        {
            if (txLiveInfoArg != null)
            {
                try
                {
                    if (index >= txLiveInfoArg.discoveryCount) 
                    { 
                        return ((int)mwStatusEnum.progError); 
                    }
                    
                    txDiscoveryNdiSelectName = txLiveInfoArg.discovery[index].ndiName;
                    
                    if (TxLiveDiscoverySelectCallBack != null) TxLiveDiscoverySelectCallBack(txLiveInfoArg, index);

                    return 0;
                }
                catch (Exception e)
                {
                    myLog.Error("------Error when simpl tx live discovery select by index: {0}", e.Message);
                    return (int)mwStatusEnum.progError;
                }
            }
            else
            {
                myLog.Error("------Error when txLiveInfoArg is null");
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Compares the stored discovery name with the entry at this position in the current
        /// snapshot; returns 1, 0, or -1 with no snapshot.
        /// </summary>
        public int sIsTxLiveDiscoverySelected(int index)
        {
            if (txLiveInfoArg != null)
            {
                if (txDiscoveryNdiSelectName != "" && txDiscoveryNdiSelectName == txLiveInfoArg.discovery[index].ndiName)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                myLog.Error("------Error when txLiveInfoArg is null");
                return -1;
            }
        }

        /// <summary>
        /// Finds the lowest positive number not used as a tx stream uid in the cached snapshot, so
        /// a new stream can be created without collision. With uids "1", "2" and "4" it returns 3;
        /// with none, 1.
        /// </summary>
        public ushort sGetNewTxLiveUid()
        {
            if (txLiveInfoArg != null)
            {
                try
                {
                    ushort i;
                    for (ushort pos = 1; pos <= 65535; pos++)
                    {
                        bool usedTag = false;

                        for (i = 0; i < txLiveInfoArg.streamingCount; i++)
                        {
                            // Each uid is parsed as an int, so one non-numeric uid throws, the
                            // catch logs it and 0 is returned.
                            if (pos == int.Parse(txLiveInfoArg.streaming[i].uid))
                            {
                                usedTag = true;
                            }
                        }

                        if (!usedTag)
                        {
                            return pos;
                        }
                    }

                    return 0;
                }
                catch (Exception e)
                {
                    myLog.Error("------Error when simpl get new tx live uid: {0}", e.Message);
                    return 0;
                }
            }
            else
            {
                myLog.Error("------Error when txLiveInfoArg is null");
                return 0;
            }
        }

        /// <summary>
        /// SIMPL entry that refreshes rxLiveInfoArg; needed before any rx index method and before
        /// the sNdiOptionsGet getters return live values.
        /// </summary>
        public int sRxLiveInfo()
        {
            try
            {
                mwStatusEnum ret = RxLiveInfo();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Rx live info success");
                    else
                        myLog.PrintLine("------Rx live info failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when rx live info: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for rx apply with a ready-made url; sRxLiveEnableByIndex builds that url and
        /// calls this method.
        /// </summary>
        public int sRxLiveApply(string uid, ushort enable, string name, string streamNo, string url)
        {
            try
            {
                mwStatusEnum ret = RxLiveApply(uid, enable, name, streamNo, url);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Rx live apply success");
                    else
                        myLog.PrintLine("------Rx live apply failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl rx live apply: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry to delete an rx entry by uid text.
        /// </summary>
        public int sRxLiveDel(string uid)
        {
            try
            {
                mwStatusEnum ret = RxLiveDel(uid);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Rx live del success");
                    else
                        myLog.PrintLine("------Rx live del failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl rx live del: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for the receiver options; they are read back only after the next successful
        /// sRxLiveInfo.
        /// </summary>
        public int sNdiOptionsApply(ushort enableDiscovery, string discoveryServer, string groupName, string extraIps)
        {
            try
            {
                mwStatusEnum ret = NdiOptionsApply(enableDiscovery, discoveryServer, groupName, extraIps);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Ndi options apply success");
                    else
                        myLog.PrintLine("------Ndi options apply failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl ndi options apply: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }
        
        /// <summary>
        /// Deletes an rx entry by position in the cached gst list, with the same bounds rule and
        /// error codes as sTxLiveDelByIndex.
        /// </summary>
        public int sRxLiveDelByIndex(int index)
        {
            if (rxLiveInfoArg != null)
            {
                try
                {
                    if (index >= 0 && index < rxLiveInfoArg.gstCount)
                    {
                        mwStatusEnum ret = RxLiveDel(rxLiveInfoArg.gst[index].uid);

                        if (Debugging)
                        {
                            if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                                myLog.PrintLine("------Rx live del by index success");
                            else
                                myLog.PrintLine("------Rx live del by index failed");
                        }

                        return (int)ret;
                    }
                    else
                    {
                        myLog.Error("------Error when invalid index");
                        return (int)mwStatusEnum.progError;
                    }
                }
                catch (Exception e)
                {
                    myLog.Error("------Error when simpl rx live del by index: {0}", e.Message);
                    return (int)mwStatusEnum.progError;
                }
            }
            else
            {
                myLog.Error("------Error when rxLiveInfoArg is null");
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Records the chosen rx entry by uid and notifies RxLiveSelectCallBack; 0 on success,
        /// progError when out of range or with no snapshot.
        /// </summary>
        public int sRxLiveSelectByIndex(ushort index)
        {
            if (rxLiveInfoArg != null)
            {
                try
                {
                    if (index >= rxLiveInfoArg.gstCount) 
                    { 
                        return ((int)mwStatusEnum.progError); 
                    }
                    
                    rxLiveSelectUid = rxLiveInfoArg.gst[index].uid;
                    
                    if (RxLiveSelectCallBack != null) RxLiveSelectCallBack(rxLiveInfoArg, index);

                    return 0;
                }
                catch (Exception e)
                {
                    myLog.Error("------Error when simpl rx live select by index: {0}", e.Message);
                    return (int)mwStatusEnum.progError;
                }
            }
            else
            {
                myLog.Error("------Error when rxLiveInfoArg is null");
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Returns 1 when the entry at this position carries the stored uid, 0 if not, -1 with no
        /// snapshot.
        /// </summary>
        public int sIsRxLiveSelected(int index)
        {
            if (rxLiveInfoArg != null)
            {
                if (rxLiveSelectUid != "" && rxLiveSelectUid == rxLiveInfoArg.gst[index].uid)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                myLog.Error("------Error when rxLiveInfoArg is null");
                return -1;
            }


        }

        /// <summary>
        /// Records an rx discovery entry by ndiName, bounded by discoveryCount, then calls
        /// RxLiveDiscoverySelectCallBack.
        /// </summary>
        public int sRxLiveDiscoverySelectByIndex(ushort index)
        {
            if (rxLiveInfoArg != null)
            {
                try
                {
                    if (index >= rxLiveInfoArg.discoveryCount) 
                    { 
                        return ((int)mwStatusEnum.progError); 
                    }
                    
                    rxDiscoveryNdiSelectName = rxLiveInfoArg.discovery[index].ndiName;
                    
                    if (RxLiveDiscoverySelectCallBack != null) RxLiveDiscoverySelectCallBack(rxLiveInfoArg, index);

                    return 0;
                }
                catch (Exception e)
                {
                    myLog.Error("------Error when simpl rx live discovery select by index: {0}", e.Message);
                    return (int)mwStatusEnum.progError;
                }
            }
            else
            {
                myLog.Error("------Error when rxLiveInfoArg is null");
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Checks a position in the current rx discovery list against the stored name; 1, 0 or -1
        /// as in the tx version.
        /// </summary>
        public int sIsRxLiveDiscoverySelected(int index)
        {
            if (rxLiveInfoArg != null)
            {
                if (rxDiscoveryNdiSelectName != "" && rxDiscoveryNdiSelectName == rxLiveInfoArg.discovery[index].ndiName)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                myLog.Error("------Error when rxLiveInfoArg is null");
                return -1;
            }
        }

        /// <summary>
        /// Turns a cached rx entry on or off. The rx apply body has no protocol fields, so the
        /// entry's url is rebuilt from its cached settings by the sMake method for its type, then
        /// sent with the new enable value.
        /// </summary>
        public int sRxLiveEnableByIndex(ushort index, ushort enable)
        {
            if (rxLiveInfoArg != null)
            {
                // Out-of-range positions return -1 before any url is built.
                if (index >= rxLiveInfoArg.gstCount)
                {
                    myLog.Error("------Error when invalid index");
                    return -1;
                }

                string url;

                // Seven types are handled, including "http", which tx streams do not have;
                // anything else returns -1 without a request.
                if (rxLiveInfoArg.gst[index].type == "rtsp")
                {
                    url = sMakeRtspUrl(rxLiveInfoArg.GetRtspUrl(index), rxLiveInfoArg.gst[index].rtsp.mwTcpFirst, rxLiveInfoArg.gst[index].rtsp.mwBufferDuration, rxLiveInfoArg.gst[index].rtsp.mwHeadroomDb);
                }
                else if (rxLiveInfoArg.gst[index].type == "rtmp")
                {
                    url = sMakeRtmpUrl(rxLiveInfoArg.GetRtmpUrl(index), rxLiveInfoArg.gst[index].rtmp.key, rxLiveInfoArg.gst[index].rtmp.mwBufferDuration, rxLiveInfoArg.gst[index].rtmp.mwHeadroomDb);
                }
                else if (rxLiveInfoArg.gst[index].type == "rtp")
                {
                    url = sMakeRtpUrl(rxLiveInfoArg.gst[index].rtp.port, rxLiveInfoArg.gst[index].rtp.mwAudioTrack, rxLiveInfoArg.gst[index].rtp.host, rxLiveInfoArg.gst[index].rtp.mwTsProgId, rxLiveInfoArg.gst[index].rtp.mwBufferDuration, rxLiveInfoArg.gst[index].rtp.mwHeadroomDb);
                }
                else if (rxLiveInfoArg.gst[index].type == "udp")
                {
                    url = sMakeUdpUrl(rxLiveInfoArg.gst[index].udp.port, rxLiveInfoArg.gst[index].udp.mwAudioTrack, rxLiveInfoArg.gst[index].udp.host, rxLiveInfoArg.gst[index].udp.mwBufferDuration, rxLiveInfoArg.gst[index].udp.mwHeadroomDb);
                }
                else if (rxLiveInfoArg.gst[index].type == "srt")
                {
                    url = sMakeSrtUrl(rxLiveInfoArg.gst[index].srt.encryption, rxLiveInfoArg.gst[index].srt.port, rxLiveInfoArg.gst[index].srt.mwAudioTrack, rxLiveInfoArg.gst[index].srt.host, rxLiveInfoArg.gst[index].srt.mode, rxLiveInfoArg.gst[index].srt.streamId, rxLiveInfoArg.gst[index].srt.latency, rxLiveInfoArg.gst[index].srt.passphrase, rxLiveInfoArg.gst[index].srt.mwBufferDuration, rxLiveInfoArg.gst[index].srt.mwHeadroomDb);
                }
                else if (rxLiveInfoArg.gst[index].type == "ndi")
                {
                    url = sMakeNdiUrl(rxLiveInfoArg.gst[index].ndi.ndiName, rxLiveInfoArg.gst[index].ndi.ndiUrl, rxLiveInfoArg.gst[index].ndi.mwBufferDuration, rxLiveInfoArg.gst[index].ndi.mwHeadroomDb, rxLiveInfoArg.gst[index].ndi.mwAudioStandard);
                }
                else if (rxLiveInfoArg.gst[index].type == "http")
                {
                    url = sMakeHttpUrl(rxLiveInfoArg.gst[index].http.port, rxLiveInfoArg.GetHttpUrl(index), rxLiveInfoArg.gst[index].http.mwBufferDuration, rxLiveInfoArg.gst[index].http.mwHeadroomDb);
                }
                else
                {
                    return -1;
                }

                // uid, name and streamNo come from the same cached entry as the url, so the
                // request rewrites that entry with its snapshot values.
                return sRxLiveApply(rxLiveInfoArg.gst[index].uid, enable, rxLiveInfoArg.gst[index].name, rxLiveInfoArg.gst[index].streamNo, url);
            }
            else
            {
                myLog.Error("------Error when rxLiveInfoArg is null");
                return -1;
            }
        }

        /// <summary>
        /// Reads the discovery flag from the rx snapshot; 0 before any successful sRxLiveInfo, the
        /// same as when the flag is off.
        /// </summary>
        public ushort sNdiOptionsGetEnableDiscovery()
        {
            if (rxLiveInfoArg != null)
            {
                return rxLiveInfoArg.ndiOptions.enableDiscovery;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Discovery server text from the rx snapshot, or an empty string when there is none.
        /// </summary>
        public string sNdiOptionsGetDiscoveryServer()
        {
            if (rxLiveInfoArg != null)
            {
                return rxLiveInfoArg.ndiOptions.discoveryServer;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Group name from the rx snapshot, or empty.
        /// </summary>
        public string sNdiOptionsGetGroupName()
        {
            if (rxLiveInfoArg != null)
            {
                return rxLiveInfoArg.ndiOptions.groupName;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Extra IP text from the rx snapshot, or empty.
        /// </summary>
        public string sNdiOptionsGetExtraIps()
        {
            if (rxLiveInfoArg != null)
            {
                return rxLiveInfoArg.ndiOptions.extraIps;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Lowest positive number not used as an rx uid in the cached gst list; with uids "1" and
        /// "3" it returns 2. A non-numeric uid ends in the catch and 0.
        /// </summary>
        public ushort sGetNewRxLiveUid()
        {
            if (rxLiveInfoArg != null)
            {
                try
                {
                    ushort i;

                    for (ushort pos = 1; pos <= 65535; pos++)
                    {
                        bool usedTag = false;

                        for (i = 0; i < rxLiveInfoArg.gstCount; i++)
                        {
                            if (pos == int.Parse(rxLiveInfoArg.gst[i].uid))
                            {
                                usedTag = true;
                            }
                        }

                        if (!usedTag)
                        {
                            return pos;
                        }
                    }

                    return 0;
                }
                catch (Exception e)
                {
                    myLog.Error("------Error when simpl get new rx live uid: {0}", e.Message);
                    return 0;
                }
            }
            else
            {
                myLog.Error("------Error when rxLiveInfoArg is null");
                return 0;
            }
        }

        public string sMakeRtspUrl(string url, ushort mwTcpFirst, string mwBufferDuration, string mwHeadroomDb)
        {
            string urlOut = url;
            urlOut += "?";
            urlOut += "mw-tcp-first=";
            urlOut += mwTcpFirst.ToString();
            urlOut += "&mw-buffer-duration=";
            urlOut += mwBufferDuration;
            urlOut += "&mw-headroom-db=";
            urlOut += mwHeadroomDb;

            return urlOut;
        }

        public string sMakeRtmpUrl(string url, string key, string mwBufferDuration, string mwHeadroomDb)
        {
            string urlOut = url;
            urlOut += "/";
            urlOut += key;
            urlOut += "?mw-buffer-duration=";
            urlOut += mwBufferDuration;
            urlOut += "&mw-headroom-db=";
            urlOut += mwHeadroomDb;

            return urlOut;
        }

        public string sMakeRtpUrl(ushort port, ushort mwAudioTrack, string ipAddr, string mwTsProgId, string mwBufferDuration, string mwHeadroomDb)
        {
            string urlOut = "rtp://";
            urlOut += ipAddr;

            if (port != 0)
            {
                urlOut += ":";
                urlOut += port.ToString();
            }

            urlOut += "?mw-ts-progid=";
            urlOut += mwTsProgId;
            urlOut += "&mw-audio-track=";
            urlOut += mwAudioTrack.ToString();
            urlOut += "&mw-buffer-duration=";
            urlOut += mwBufferDuration;
            urlOut += "&mw-headroom-db=";
            urlOut += mwHeadroomDb;

            return urlOut;
        }

        public string sMakeUdpUrl(ushort port, ushort mwAudioTrack, string ipAddr, string mwBufferDuration, string mwHeadroomDb)
        {
            string urlOut = "udp://";
            urlOut += ipAddr;

            if (port != 0)
            {
                urlOut += ":";
                urlOut += port.ToString();
            }

            urlOut += "?mw-audio-track=";
            urlOut += mwAudioTrack.ToString();
            urlOut += "&mw-buffer-duration=";
            urlOut += mwBufferDuration;
            urlOut += "&mw-headroom-db=";
            urlOut += mwHeadroomDb;

            return urlOut;
        }

        /// <summary>
        /// Builds the srt url with mode, streamid, latency, encryption and passphrase before the
        /// common receive options. encryption is written as the text "true" for any non-zero value
        /// and "false" for 0. Empty strings still produce their parameter name, as in
        /// "&amp;streamid=&amp;latency=...".
        /// </summary>
        public string sMakeSrtUrl(ushort encryption, ushort port, ushort mwAudioTrack, string ipAddr, string mode, string streamId, string latency, string passphrase, string mwBufferDuration, string mwHeadroomDb)
        {
            string urlOut = "srt://";
            urlOut += ipAddr;

            if (port != 0)
            {
                urlOut += ":";
                urlOut += port.ToString();
            }

            urlOut += "?mode=";
            urlOut += mode;
            urlOut += "&streamid=";
            urlOut += streamId;
            urlOut += "&latency=";
            urlOut += latency;
            urlOut += "&encryption=";

            if (encryption != 0)
            {
                urlOut += "true";
            }
            else
            {
                urlOut += "false";
            }

            urlOut += "&passphrase=";
            urlOut += passphrase;
            urlOut += "&mw-audio-track=";
            urlOut += mwAudioTrack.ToString();
            urlOut += "&mw-buffer-duration=";
            urlOut += mwBufferDuration;
            urlOut += "&mw-headroom-db=";
            urlOut += mwHeadroomDb;

            return urlOut;
        }

        /// <summary>
        /// The scheme and host part are fixed; the source is chosen only by the ndi-name and
        /// ndi-url parameters, followed by buffer, headroom and audio-standard.
        /// </summary>
        public string sMakeNdiUrl(string ndiName, string ndiUrl, string mwBufferDuration, string mwHeadroomDb, string mwAudioStandard)
        {
            string urlOut = "ntkndi://";
            urlOut += "ndi";
            urlOut += "?ndi-name=";
            urlOut += ndiName;
            urlOut += "&ndi-url=";
            urlOut += ndiUrl;
            urlOut += "&mw-buffer-duration=";
            urlOut += mwBufferDuration;
            urlOut += "&mw-headroom-db=";
            urlOut += mwHeadroomDb;
            urlOut += "&mw-audio-standard=";
            urlOut += mwAudioStandard;

            return urlOut;
        }

        /// <summary>
        /// Appends only buffer and headroom to the given url; the port argument is not used in
        /// building the string.
        /// </summary>
        public string sMakeHttpUrl(ushort port, string url, string mwBufferDuration, string mwHeadroomDb)
        {
            string urlOut = url;
            urlOut += "?mw-buffer-duration=";
            urlOut += mwBufferDuration;
            urlOut += "&mw-headroom-db=";
            urlOut += mwHeadroomDb;

            return urlOut;
        }

        /// <summary>
        /// SIMPL entry that triggers MatrixDescCallBack on success.
        /// </summary>
        public int sMatrixDesc()
        {
            try
            {
                mwStatusEnum ret = MatrixDesc();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Matrix desc success");
                    else
                        myLog.PrintLine("------Matrix desc failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl matrix desc: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry that refreshes the three matrix views and calls MatrixInfoCallBack with
        /// them.
        /// </summary>
        public int sMatrixInfo()
        {
            try
            {
                mwStatusEnum ret = MatrixInfo();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Matrix info success");
                    else
                        myLog.PrintLine("------Matrix info failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when matrix info: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for one meter poll; call it repeatedly to keep the meters current, since
        /// nothing here polls on a timer.
        /// </summary>
        public int sAudioMeter()
        {
            try
            {
                mwStatusEnum ret = AudioMeter();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Audio meter success");
                    else
                        myLog.PrintLine("------Audio meter failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when audio meter: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for the limited meter query; the rxNoCount bound rule of AudioMeterLimit
        /// applies.
        /// </summary>
        public int sAudioMeterLimit(ushort txNo, ushort[] rxNo, ushort rxNoCount)
        {
            try
            {
                mwStatusEnum ret = AudioMeterLimit(txNo, rxNo, rxNoCount);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Audio meter limit success");
                    else
                        myLog.PrintLine("------Audio meter limit failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl audio meter limit: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for one crosspoint change.
        /// </summary>
        public int sMatrixSettings(ushort txNo, ushort rxNo, ushort mix)
        {
            try
            {
                mwStatusEnum ret = MatrixSettings(txNo, rxNo, mix);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Matrix settings success");
                    else
                        myLog.PrintLine("------Matrix settings failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl matrix settings: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry that clears the whole matrix.
        /// </summary>
        public int sMatrixClear()
        {
            try
            {
                mwStatusEnum ret = MatrixClear();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Matrix clear success");
                    else
                        myLog.PrintLine("------Matrix clear failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl matrix clear: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for tx gain and mute; db arrives as a signed short.
        /// </summary>
        public int sVolumeTx(ushort txNo, ushort txMute, short db)
        {
            try
            {
                mwStatusEnum ret = VolumeTx(txNo, txMute, db);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Volume tx success");
                    else
                        myLog.PrintLine("------Volume tx failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl volume tx: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for crosspoint gain and mute.
        /// </summary>
        public int sVolumeMix(ushort txNo, ushort rxNo, ushort rxMute, short db)
        {
            try
            {
                mwStatusEnum ret = VolumeMix(txNo, rxNo, rxMute,  db);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Volume mix success");
                    else
                        myLog.PrintLine("------Volume mix failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl volume mix: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for the state fetch on the dante endpoint.
        /// </summary>
        public int sDanteState()
        {
            try
            {
                mwStatusEnum ret = DanteState();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Dante state success");
                    else
                        myLog.PrintLine("------Dante state failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl dante state: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for device info.
        /// </summary>
        public int sDeviceInfo()
        {
            try
            {
                mwStatusEnum ret = DeviceInfo();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Device info success");
                    else
                        myLog.PrintLine("------Device info failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl device info: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for system info.
        /// </summary>
        public int sInfo()
        {
            try
            {
                mwStatusEnum ret = Info();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Info success");
                    else
                        myLog.PrintLine("------Info failed");
                }
                
                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl info: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry that renames the device.
        /// </summary>
        public int sSetDeviceName(string name)
        {
            try
            {
                mwStatusEnum ret = SetDeviceName(name);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Set device name success");
                    else
                        myLog.PrintLine("------Set device name failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl set device name: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for date, time and NTP settings.
        /// </summary>
        public int sSetDateTime(ushort ntpEnable, string ntpServer1, string ntpServer2, string time)
        {
            try
            {
                mwStatusEnum ret = SetDateTime(ntpEnable, ntpServer1, ntpServer2, time);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Set date time success");
                    else
                        myLog.PrintLine("------Set date time failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl set date time: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for the time zone.
        /// </summary>
        public int sSetTimeZone(string zonename)
        {
            try
            {
                mwStatusEnum ret = SetTimeZone(zonename);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Set time zone success");
                    else
                        myLog.PrintLine("------Set time zone failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl set time zone: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for the reboot schedule; only the first weekCount days of week are sent.
        /// </summary>
        public int sSetAutoReboot(ushort enable, ushort hour, ushort min, ushort[] week, ushort weekCount)
        {
            try
            {
                mwStatusEnum ret = SetAutoReboot(enable, hour, min, week, weekCount);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Set auto reboot success");
                    else
                        myLog.PrintLine("------Set auto reboot failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl set auto reboot: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry that refreshes ifInfoArg and calls IfInfoCallBack.
        /// </summary>
        public int sIfInfo()
        {
            try
            {
                mwStatusEnum ret = IfInfo();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------If info success");
                    else
                        myLog.PrintLine("------If info failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when if info: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for interface addressing.
        /// </summary>
        public int sIfSet(string iface, ushort useDhcp, string ipaddr, string netmask, string gateway)
        {
            try
            {
                mwStatusEnum ret = IfSet(iface, useDhcp, ipaddr, netmask, gateway);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------If set success");
                    else
                        myLog.PrintLine("------If set failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl if set: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for the routing table.
        /// </summary>
        public int sIfRoute()
        {
            try
            {
                mwStatusEnum ret = IfRoute();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------If route success");
                    else
                        myLog.PrintLine("------If route failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl if route: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for DNS settings.
        /// </summary>
        public int sGetDNS()
        {
            try
            {
                mwStatusEnum ret = GetDNS();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Get dns success");
                    else
                        myLog.PrintLine("------Get dns failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl get dns: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry that sets DNS mode and servers.
        /// </summary>
        public int sSetDNS(ushort isManual, string dns1, string dns2)
        {
            try
            {
                mwStatusEnum ret = SetDNS(isManual, dns1, dns2);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Set dns success");
                    else
                        myLog.PrintLine("------Set dns failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl set dns: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for the USB interface address.
        /// </summary>
        public int sUSBConfig(string iface, string ipaddr)
        {
            try
            {
                mwStatusEnum ret = USBConfig(iface, ipaddr);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------USB config success");
                    else
                        myLog.PrintLine("------USB config failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl USB config: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry that refreshes userArg; needed before sSetPasswordByIndex or
        /// sDelUserByIndex.
        /// </summary>
        public int sGetUsers()
        {
            try
            {
                mwStatusEnum ret = GetUsers();

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------Get users success");
                    else
                        myLog.PrintLine("------Get users failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when get users: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry that adds a user with a hashed password.
        /// </summary>
        public int sUserAdd(string username, string password)
        {
            try
            {
                mwStatusEnum ret = UserAdd(username, password);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------User add success");
                    else
                        myLog.PrintLine("------User add failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl user add: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry that deletes a user by name.
        /// </summary>
        public int sUserDel(string username)
        {
            try
            {
                mwStatusEnum ret = UserDel(username);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------User del success");
                    else
                        myLog.PrintLine("------User del failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl user del: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry for changing the session user's own password.
        /// </summary>
        public int sUserChangePassword(string password, string newPassword)
        {
            try
            {
                mwStatusEnum ret = UserChangePassword(password, newPassword);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------User change password success");
                    else
                        myLog.PrintLine("------User change password failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl user change password: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// SIMPL entry that sets a named user's password.
        /// </summary>
        public int sUserSetPassword(string username, string password)
        {
            try
            {
                mwStatusEnum ret = UserSetPassword(username, password);

                if (Debugging)
                {
                    if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                        myLog.PrintLine("------User set password success");
                    else
                        myLog.PrintLine("------User set password failed");
                }

                return (int)ret;
            }
            catch (Exception e)
            {
                myLog.Error("------Error when simpl user set password: {0}", e.Message);
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Resolves a position in the cached user list to a username through userArg and sets that
        /// user's password. Any exception, including one raised by the lookup, ends as progError.
        /// </summary>
        public int sSetPasswordByIndex(int index, string password)
        {
            if (userArg != null)
            {
                try
                {
                    mwStatusEnum ret = UserSetPassword(userArg.GetUsername(index), password);

                    if (Debugging)
                    {
                        if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                            myLog.PrintLine("------Set password by index success");
                        else
                            myLog.PrintLine("------Set password by index failed");
                    }

                    return (int)ret;
                }
                catch (Exception e)
                {
                    myLog.Error("------Error when simpl set password by index: {0}", e.Message);
                    return (int)mwStatusEnum.progError;
                }
            }
            else
            {
                myLog.Error("------Error when userArg is null");
                return (int)mwStatusEnum.progError;
            }
        }

        /// <summary>
        /// Deletes the user at a position in the cached list; a stale list can point at a different
        /// user than the one displayed.
        /// </summary>
        public int sDelUserByIndex(int index)
        {
            if (userArg != null)
            {
                try
                {
                    mwStatusEnum ret = UserDel(userArg.GetUsername(index));

                    if (Debugging)
                    {
                        if (ret == mwStatusEnum.MW_STATUS_SUCCESS)
                            myLog.PrintLine("------Del user by index success");
                        else
                            myLog.PrintLine("------Del user by index failed");
                    }

                    return (int)ret;
                }
                catch (Exception e)
                {
                    myLog.Error("------Error when simpl del user by index: {0}", e.Message);
                    return (int)mwStatusEnum.progError;
                }
            }
            else
            {
                myLog.Error("------Error when userArg is null");
                return (int)mwStatusEnum.progError;
            }
        }
        #endregion

        /// <summary>
        /// Wraps trigHttpPost with the session cookie every authenticated endpoint needs. With
        /// apiCookie "abc" and username "op" the header value is "sid=abc;userId=op"; before login
        /// the sid part is empty.
        /// </summary>
        private string trigApiPost(string method, string body)
        {
            try
            {
                // The header is rebuilt on every call, so a new apiCookie from Login or
                // sSetApiCookie takes effect on the next request.
                Dictionary<string, string> myHeader = new Dictionary<string, string>()
                {
                    { "Cookie", "sid=" + apiCookie + ";userId=" + username },
                };
                
                return trigHttpPost(method, body, myHeader);
            }
            catch (Exception e)
            {
                myLog.Error("------Error when trig api {0}: {1}", method, e.Message);
                return null;
            }
        }

        /// <summary>
        /// Single exit to the network for every request. It returns the reply text, or null on any
        /// exception. Every caller treats null as progError, so a refused connection and a timeout
        /// look the same to SIMPL.
        /// </summary>
        private string trigHttpPost(string method, string body, Dictionary<string, string> headers)
        {
            try
            {
                string url = string.Format("http://{0}{1}", hostIp, method);

                return HttpHelper.HttpPost(url, body, headers);
            }
            catch (Exception e)
            {
                myLog.Error("------Error when trig http post: {0}", e.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the body of the last rx live-apply request, or an empty string before any has
        /// been made.
        /// </summary>
        public SimplSharpString GetStrTest()
        {
            return str_test;
        }

        /// <summary>
        /// Exposes the current session id so SIMPL can store it and later give it back through
        /// sSetApiCookie.
        /// </summary>
        public SimplSharpString sGetApiCookie()
        {
            return apiCookie;
        }

        /// <summary>
        /// Replaces the session id without a login; the next trigApiPost call sends it as given.
        /// </summary>
        public void sSetApiCookie(SimplSharpString cookie)
        {
            apiCookie = cookie.ToString();
        }

        /// <summary>
        /// Turns a password into the hex digest the API expects. zsha256 fills eight 32-bit words,
        /// and each is written as eight lowercase hex digits, so the result is always 64
        /// characters.
        /// </summary>
        private string calcClientPassword(string password)
        {
            string result = "";

            uint[] hash = new uint[8];

            // The length argument is the string's character count, taken from password.Length,
            // while the data is its UTF-8 bytes.
            SHA256.zsha256(Encoding.UTF8.GetBytes(password), (uint)password.Length, hash);

            for (int i = 0; i < hash.Length; i++)
            {
                // "x8" pads each word to eight digits, so a word of 255 becomes "000000ff" and the
                // digest keeps a fixed width.
                result += hash[i].ToString("x8");
            }

            return result;
        }
    }
}
