/*
 * Builds receive-side live stream settings for an event from a RetStructRxLiveInfo. The
 * constructor copies the limits, then for each stream entry picks a protocol from the URL prefix,
 * creates the matching argument object and passes the URL to the matching Parse method. Each Parse
 * method splits the URL with System.Uri and reads known query keys into fields. The Get*Url
 * methods work the other way, rebuilding a base URL from one entry's stored scheme, host, port and
 * path. NDI options and a capped list of discovered NDI sources are copied last.
 */
using System;
using System.Linq;

namespace CyneTo
{ 
    public class RxLiveInfoArg : EventArgs
    {
        /// <summary>
        /// Upper bound on the number of discovered NDI sources kept; longer discovery lists are cut
        /// to this many entries. Because the field is static, changing it affects every instance
        /// built afterward.
        /// </summary>
        public static ushort MAX_RX_DISCOVERY_COUNT = 150;
        public ushort streamNoMax;
        public string bufferDurationMin;
        public string bufferDurationMax;
        public string bufferDurationDef;
        public ushort gstCountMax;
        /// <summary>
        /// Clamped by the constructor to gstCountMax, so after construction gst.Length equals
        /// gstCount.
        /// </summary>
        public ushort gstCount;
        public RxLiveItemArg[] gst;
        public NdiOptionsArg ndiOptions;
        public ushort discoveryCount;
        public RxNdiDiscoveryArg[] discovery;

        public RxLiveInfoArg()
        {
        }

        ~RxLiveInfoArg()
        {
            Dispose();
        }

        public string GetRtspUrl(int index)
        {
            string url = gst[index].rtsp.scheme;
            url += "://";
            url += gst[index].rtsp.host;

            if (gst[index].rtsp.port != 0)
            {
                url += ":";
                url += gst[index].rtsp.port.ToString();
            }

            if (gst[index].rtsp.absolutePath != "/")
            {
                url += gst[index].rtsp.absolutePath;
            }

            return url;
        }

        public string GetRtmpUrl(int index)
        {
            string url = gst[index].rtmp.scheme;
            url += "://";
            url += gst[index].rtmp.host;

            if (gst[index].rtmp.port != 0)
            {
                url += ":";
                url += gst[index].rtmp.port.ToString();
            }

            if (gst[index].rtmp.absolutePath != "/")
            {
                url += gst[index].rtmp.absolutePath.Substring(0, gst[index].rtmp.absolutePath.LastIndexOf('/'));
            }

            return url;
        }

        public string GetHttpUrl(int index)
        {
            string url = gst[index].http.scheme;
            url += "://";
            url += gst[index].http.host;

            if (gst[index].http.port != 0)
            {
                url += ":";
                url += gst[index].http.port.ToString();
            }

            if (gst[index].http.absolutePath != "/")
            {
                url += gst[index].http.absolutePath;
            }

            return url;
        }

        /// <summary>
        /// Fills arg from an RTSP URL. Scheme, host, port and path come from System.Uri, and the
        /// query is walked pair by pair to pick out mw-tcp-first, mw-buffer-duration and
        /// mw-headroom-db. new Uri throws on a string it cannot parse as an absolute URI, and
        /// ushort.Parse throws on a non-numeric mw-tcp-first; either exception propagates out of
        /// the constructor.
        /// </summary>
        public void ParseRtspUrl(string url, RxLiveRtspArg arg)
        {
            int index = 0;
            int posEnd = 0;
            string item = "";
            string key = "";
            string value = "";
            Uri uri = new Uri(url);
            arg.scheme = uri.Scheme;
            arg.host = uri.Host;
            // Uri.Port is -1 when neither the URL nor its scheme supplies a port. In that case 0
            // is stored instead, and the Get*Url methods treat 0 as no port.
            if (uri.Port < 0)
            {
                arg.port = 0;
            }
            else
            {
                arg.port = (ushort)uri.Port;
            }
            arg.absolutePath = uri.AbsolutePath;
            // Uri.Query starts with "?" when a query exists, so index becomes 1 and the walk
            // starts after it. With no query, IndexOf returns -1 and index becomes 0. The single
            // item is then the empty string, and the loop ends without setting anything.
            index = uri.Query.IndexOf('?');
            index ++;
            do
            {
                key = "";
                value = "";
                // Each pass takes the text up to the next '&', or to the end for the last pair.
                // For "?mw-tcp-first=1&mw-buffer-duration=500", the first pass finds posEnd 15 and
                // reads "mw-tcp-first=1". The second pass starts at 16 and reads the rest with
                // posEnd -1, which ends the loop.
                posEnd = uri.Query.IndexOf('&', index);
                if (posEnd >= 0)
                {
                    item = uri.Query.Substring(index, posEnd - index);
                }
                else
                {
                    item = uri.Query.Substring(index);
                }
                // Pairs without '=' are skipped. The key is the text before the first '=' and the
                // value is everything after it, so "a=b=c" gives key "a" and value "b=c". Keys not
                // listed below are ignored, and a repeated key keeps its last value.
                if (item.IndexOf('=') >= 0)
                {
                    key = item.Substring(0, item.IndexOf('='));
                    value = item.Substring(item.IndexOf('=') + 1, item.Length - item.IndexOf('=') - 1);
                    if (key == "mw-tcp-first")
                    {
                        arg.mwTcpFirst = ushort.Parse(value);
                    }
                    else if (key == "mw-buffer-duration")
                    {
                        arg.mwBufferDuration = value;
                    }
                    else if (key == "mw-headroom-db")
                    {
                        arg.mwHeadroomDb = value;
                    }
                }
                // When posEnd is -1 this sets index to 0, but the loop condition ends the walk
                // before index is used again.
                index = posEnd + 1;
            } while (posEnd >= 0);
        }

        /// <summary>
        /// Parses an RTMP or RTMPS URL with the same steps as ParseRtspUrl, recognizing
        /// mw-buffer-duration and mw-headroom-db in the query. The last path segment is also stored
        /// as key, for example "stream1" from "/app/stream1"; GetRtmpUrl leaves that segment off
        /// when rebuilding.
        /// </summary>
        public void ParseRtmpUrl(string url, RxLiveRtmpArg arg)
        {
            int index = 0;
            int posEnd = 0;
            string item = "";
            string key = "";
            string value = "";
            Uri uri = new Uri(url);
            arg.scheme = uri.Scheme;
            arg.host = uri.Host;
            if (uri.Port < 0)
            {
                arg.port = 0;
            }
            else
            {
                arg.port = (ushort)uri.Port;
            }
            arg.absolutePath = uri.AbsolutePath;
            // When the path contains a slash, the text after the last one becomes the key; a path
            // of "/" gives an empty key.
            if (uri.AbsolutePath.LastIndexOf('/') >= 0)
            {
                arg.key = uri.AbsolutePath.Substring(uri.AbsolutePath.LastIndexOf('/') + 1);
            }
            else
            {
                arg.key = "";
            }
            index = uri.Query.IndexOf('?');
            index++;
            do
            {
                key = "";
                value = "";
                posEnd = uri.Query.IndexOf('&', index);
                if (posEnd >= 0)
                {
                    item = uri.Query.Substring(index, posEnd - index);
                }
                else
                {
                    item = uri.Query.Substring(index);
                }
                if (item.IndexOf('=') >= 0)
                {
                    key = item.Substring(0, item.IndexOf('='));
                    value = item.Substring(item.IndexOf('=') + 1, item.Length - item.IndexOf('=') - 1);
                    if (key == "mw-buffer-duration")
                    {
                        arg.mwBufferDuration = value;
                    }
                    else if (key == "mw-headroom-db")
                    {
                        arg.mwHeadroomDb = value;
                    }
                }
                index = posEnd + 1;
            } while (posEnd >= 0);
        }

        /// <summary>
        /// Reads a UDP URL like ParseRtspUrl, recognizing mw-buffer-duration, mw-headroom-db and
        /// mw-audio-track. The audio track must parse as a ushort, or ushort.Parse throws.
        /// </summary>
        public void ParseUdpUrl(string url, RxLiveUdpArg arg)
        {
            int index = 0;
            int posEnd = 0;
            string item = "";
            string key = "";
            string value = "";
            Uri uri = new Uri(url);
            arg.scheme = uri.Scheme;
            arg.host = uri.Host;
            if (uri.Port < 0)
            {
                arg.port = 0;
            }
            else
            {
                arg.port = (ushort)uri.Port;
            }
            arg.absolutePath = uri.AbsolutePath;
            index = uri.Query.IndexOf('?');
            index++;
            do
            {
                key = "";
                value = "";
                posEnd = uri.Query.IndexOf('&', index);
                if (posEnd >= 0)
                {
                    item = uri.Query.Substring(index, posEnd - index);
                }
                else
                {
                    item = uri.Query.Substring(index);
                }
                if (item.IndexOf('=') >= 0)
                {
                    key = item.Substring(0, item.IndexOf('='));
                    value = item.Substring(item.IndexOf('=') + 1, item.Length - item.IndexOf('=') - 1);
                    if (key == "mw-buffer-duration")
                    {
                        arg.mwBufferDuration = value;
                    }
                    else if (key == "mw-headroom-db")
                    {
                        arg.mwHeadroomDb = value;
                    }
                    else if (key == "mw-audio-track")
                    {
                        arg.mwAudioTrack = ushort.Parse(value);
                    }
                }
                index = posEnd + 1;
            } while (posEnd >= 0);
        }

        /// <summary>
        /// Reads an SRT URL like ParseRtspUrl and picks up the SRT options mode, streamid, latency,
        /// encryption and passphrase, plus the mw-audio-track, mw-buffer-duration and
        /// mw-headroom-db keys. All of them except encryption and the audio track are stored as the
        /// raw value text.
        /// </summary>
        public void ParseSrtUrl(string url, RxLiveSrtArg arg)
        {
            int index = 0;
            int posEnd = 0;
            string item = "";
            string key = "";
            string value = "";
            Uri uri = new Uri(url);
            arg.scheme = uri.Scheme;
            arg.host = uri.Host;
            if (uri.Port < 0)
            {
                arg.port = 0;
            }
            else
            {
                arg.port = (ushort)uri.Port;
            }
            arg.absolutePath = uri.AbsolutePath;
            index = uri.Query.IndexOf('?');
            index++;
            do
            {
                key = "";
                value = "";
                posEnd = uri.Query.IndexOf('&', index);
                if (posEnd >= 0)
                {
                    item = uri.Query.Substring(index, posEnd - index);
                }
                else
                {
                    item = uri.Query.Substring(index);
                }
                if (item.IndexOf('=') >= 0)
                {
                    key = item.Substring(0, item.IndexOf('='));
                    value = item.Substring(item.IndexOf('=') + 1, item.Length - item.IndexOf('=') - 1);
                    if (key == "mode")
                    {
                        arg.mode = value;
                    }
                    else if (key == "streamid")
                    {
                        arg.streamId = value;
                    }
                    else if (key == "latency")
                    {
                        arg.latency = value;
                    }
                    else if (key == "encryption")
                    {
                        // encryption becomes 1 only for the value "True" or "true"; any other
                        // value, including "1", stores 0.
                        if (value == "True" || value == "true") { arg.encryption = 1; }
                        else { arg.encryption = 0; }
                    }
                    else if (key == "passphrase")
                    {
                        arg.passphrase = value;
                    }
                    else if (key == "mw-audio-track")
                    {
                        arg.mwAudioTrack = ushort.Parse(value);
                    }
                    else if (key == "mw-buffer-duration")
                    {
                        arg.mwBufferDuration = value;
                    }
                    else if (key == "mw-headroom-db")
                    {
                        arg.mwHeadroomDb = value;
                    }
                }
                index = posEnd + 1;
            } while (posEnd >= 0);
        }

        /// <summary>
        /// Reads an RTP URL like ParseRtspUrl. Besides buffer duration, headroom and audio track,
        /// it keeps mw-ts-progid as text.
        /// </summary>
        public void ParseRtpUrl(string url, RxLiveRtpArg arg)
        {
            int index = 0;
            int posEnd = 0;
            string item = "";
            string key = "";
            string value = "";
            Uri uri = new Uri(url);
            arg.scheme = uri.Scheme;
            arg.host = uri.Host;
            if (uri.Port < 0)
            {
                arg.port = 0;
            }
            else
            {
                arg.port = (ushort)uri.Port;
            }
            arg.absolutePath = uri.AbsolutePath;
            index = uri.Query.IndexOf('?');
            index++;
            do
            {
                key = "";
                value = "";
                posEnd = uri.Query.IndexOf('&', index);
                if (posEnd >= 0)
                {
                    item = uri.Query.Substring(index, posEnd - index);
                }
                else
                {
                    item = uri.Query.Substring(index);
                }
                if (item.IndexOf('=') >= 0)
                {
                    key = item.Substring(0, item.IndexOf('='));
                    value = item.Substring(item.IndexOf('=') + 1, item.Length - item.IndexOf('=') - 1);
                    if (key == "mw-buffer-duration")
                    {
                        arg.mwBufferDuration = value;
                    }
                    else if (key == "mw-headroom-db")
                    {
                        arg.mwHeadroomDb = value;
                    }
                    else if (key == "mw-audio-track")
                    {
                        arg.mwAudioTrack = ushort.Parse(value);
                    }
                    else if (key == "mw-ts-progid")
                    {
                        arg.mwTsProgId = value;
                    }
                }
                index = posEnd + 1;
            } while (posEnd >= 0);
        }

        /// <summary>
        /// Reads only the query of an ntkndi URL, the scheme the constructor maps to type "ndi";
        /// scheme, host, port and path are not stored. The source is identified by the ndi-name and
        /// ndi-url query values, stored alongside buffer duration, headroom and mw-audio-standard.
        /// </summary>
        public void ParseNdiUrl(string url, RxLiveNdiArg arg)
        {
            int index = 0;
            int posEnd = 0;
            string item = "";
            string key = "";
            string value = "";
            Uri uri = new Uri(url);
            index = uri.Query.IndexOf('?');
            index++;
            do
            {
                key = "";
                value = "";
                posEnd = uri.Query.IndexOf('&', index);
                if (posEnd >= 0)
                {
                    item = uri.Query.Substring(index, posEnd - index);
                }
                else
                {
                    item = uri.Query.Substring(index);
                }
                if (item.IndexOf('=') >= 0)
                {
                    key = item.Substring(0, item.IndexOf('='));
                    value = item.Substring(item.IndexOf('=') + 1, item.Length - item.IndexOf('=') - 1);
                    if (key == "mw-buffer-duration")
                    {
                        arg.mwBufferDuration = value;
                    }
                    else if (key == "mw-headroom-db")
                    {
                        arg.mwHeadroomDb = value;
                    }
                    else if (key == "mw-audio-standard")
                    {
                        arg.mwAudioStandard = value;
                    }
                    else if (key == "ndi-name")
                    {
                        arg.ndiName = value;
                    }
                    else if (key == "ndi-url")
                    {
                        arg.ndiUrl = value;
                    }
                }
                index = posEnd + 1;
            } while (posEnd >= 0);
        }

        /// <summary>
        /// Reads an HTTP or HTTPS URL like ParseRtspUrl, keeping only mw-buffer-duration and
        /// mw-headroom-db from the query.
        /// </summary>
        public void ParseHttpUrl(string url, RxLiveHttpArg arg)
        {
            int index = 0;
            int posEnd = 0;
            string item = "";
            string key = "";
            string value = "";
            Uri uri = new Uri(url);
            arg.scheme = uri.Scheme;
            arg.host = uri.Host;
            if (uri.Port < 0)
            {
                arg.port = 0;
            }
            else
            {
                arg.port = (ushort)uri.Port;
            }
            arg.absolutePath = uri.AbsolutePath;
            index = uri.Query.IndexOf('?');
            index++;
            do
            {
                key = "";
                value = "";
                posEnd = uri.Query.IndexOf('&', index);
                if (posEnd >= 0)
                {
                    item = uri.Query.Substring(index, posEnd - index);
                }
                else
                {
                    item = uri.Query.Substring(index);
                }
                if (item.IndexOf('=') >= 0)
                {
                    key = item.Substring(0, item.IndexOf('='));
                    value = item.Substring(item.IndexOf('=') + 1, item.Length - item.IndexOf('=') - 1);
                    if (key == "mw-buffer-duration")
                    {
                        arg.mwBufferDuration = value;
                    }
                    else if (key == "mw-headroom-db")
                    {
                        arg.mwHeadroomDb = value;
                    }
                }
                index = posEnd + 1;
            } while (posEnd >= 0);
        }

        /// <summary>
        /// Clears the references so the arrays can be collected. It walks gstCount and
        /// discoveryCount entries, which match the array lengths set in the constructor, and stops
        /// at an array already cleared or at the first gst entry a failed constructor left unset.
        /// </summary>
        public virtual void Dispose()
        {
            for (ushort i = 0; gst != null && i < gstCount && gst[i] != null; i++)
            {
                gst[i].rtsp = null;
                gst[i].rtmp = null;
                gst[i].rtp = null;
                gst[i].udp = null;
                gst[i].srt = null;
                gst[i].ndi = null;
                gst[i].http = null;
                gst[i] = null;
            }
            gst = null;
            ndiOptions = null;
            for (ushort i = 0; discovery != null && i < discoveryCount; i++)
            {
                discovery[i] = null;
            }
            discovery = null;
        }

        /// <summary>
        /// Copies the limits and buffer durations as given, then builds gst from the first gstCount
        /// source entries. The NDI options and the discovery list are filled after that.
        /// </summary>
        public RxLiveInfoArg(RetStructRxLiveInfo stru)
        {
            streamNoMax = stru.streamNoMax;
            bufferDurationMin = stru.bufferDurationMin;
            bufferDurationMax = stru.bufferDurationMax;
            bufferDurationDef = stru.bufferDurationDef;
            gstCountMax = stru.gstCountMax;
            gstCount = stru.gstCount;
            // A source reporting gstCount 12 with gstCountMax 8 yields 8 entries, and only
            // stru.gst[0] through stru.gst[7] are read.
            if (gstCount > gstCountMax)
            {
                gstCount = gstCountMax;
            }
            gst = new RxLiveItemArg[gstCount];
			for (ushort i = 0; i < gstCount; i++)
			{
                gst[i] = new RxLiveItemArg();
                gst[i].uid = stru.gst[i].uid;
                // "True" or "true" enables the entry (1); any other text disables it (0).
                if (stru.gst[i].enable == "True" || stru.gst[i].enable == "true") { gst[i].enable = 1; }
                else { gst[i].enable = 0; }
                gst[i].name = stru.gst[i].name;
                gst[i].streamNo = stru.gst[i].streamNo;
                // The protocol is chosen by a case-insensitive prefix check in this order, and
                // rtmps and https share the rtmp and http handlers. A URL with none of these
                // prefixes leaves type unset and every protocol part null, so code reading the
                // entry must check type before calling a Get*Url method.
                if (stru.gst[i].url.ToLower().StartsWith("rtsp://"))
                {
                    gst[i].type = "rtsp";
                    gst[i].rtsp = new RxLiveRtspArg();
                    ParseRtspUrl(stru.gst[i].url, gst[i].rtsp);
                }
                else if (stru.gst[i].url.ToLower().StartsWith("rtmp://") || stru.gst[i].url.ToLower().StartsWith("rtmps://"))
                {
                    gst[i].type = "rtmp";
                    gst[i].rtmp = new RxLiveRtmpArg();
                    ParseRtmpUrl(stru.gst[i].url, gst[i].rtmp);
                }
                else if(stru.gst[i].url.ToLower().StartsWith("udp://"))
                {
                    gst[i].type = "udp";
                    gst[i].udp = new RxLiveUdpArg();
                    ParseUdpUrl(stru.gst[i].url, gst[i].udp);
                }
                else if (stru.gst[i].url.ToLower().StartsWith("srt://"))
                {
                    gst[i].type = "srt";
                    gst[i].srt = new RxLiveSrtArg();
                    ParseSrtUrl(stru.gst[i].url, gst[i].srt);
                }
                else if (stru.gst[i].url.ToLower().StartsWith("rtp://"))
                {
                    gst[i].type = "rtp";
                    gst[i].rtp = new RxLiveRtpArg();
                    ParseRtpUrl(stru.gst[i].url, gst[i].rtp);
                }
                else if (stru.gst[i].url.ToLower().StartsWith("ntkndi://"))
                {
                    gst[i].type = "ndi";
                    gst[i].ndi = new RxLiveNdiArg();
                    ParseNdiUrl(stru.gst[i].url, gst[i].ndi);
                }
                else if (stru.gst[i].url.ToLower().StartsWith("http://") || stru.gst[i].url.ToLower().StartsWith("https://"))
                {
                    gst[i].type = "http";
                    gst[i].http = new RxLiveHttpArg();
                    ParseHttpUrl(stru.gst[i].url, gst[i].http);
                }
			}
            // NDI options are always created, even when discovery is disabled. Only
            // enableDiscovery is converted; the server, group name and extra addresses are copied
            // as text.
            ndiOptions = new NdiOptionsArg();
            if (stru.ndiOptions.enableDiscovery == "True" || stru.ndiOptions.enableDiscovery == "true") { ndiOptions.enableDiscovery = 1; }
            else { ndiOptions.enableDiscovery = 0; }
            ndiOptions.discoveryServer = stru.ndiOptions.discoveryServer;
            ndiOptions.groupName = stru.ndiOptions.groupName;
            ndiOptions.extraIps = stru.ndiOptions.extraIps;
            discoveryCount = (ushort)stru.discovery.Count();
            // A list of 200 discovered sources keeps the first 150 (MAX_RX_DISCOVERY_COUNT), and
            // the rest are dropped.
            if (discoveryCount > MAX_RX_DISCOVERY_COUNT)
            {
                discoveryCount = MAX_RX_DISCOVERY_COUNT;
            }
            discovery = new RxNdiDiscoveryArg[discoveryCount];
            for (ushort i = 0; i < discoveryCount; i++)
            {
                discovery[i] = new RxNdiDiscoveryArg();
                // isNdi follows the same "True"/"true" rule as the other flags.
                if (stru.discovery[i].isNdi == "True" || stru.discovery[i].isNdi == "true") { discovery[i].isNdi = 1; }
                else { discovery[i].isNdi = 0; }
                discovery[i].ndiName = stru.discovery[i].ndiName;
                discovery[i].ndiUrl = stru.discovery[i].ndiUrl;
            }
        }
    }
}
