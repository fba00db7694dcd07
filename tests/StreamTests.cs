/*
 * Tests MainProg's live-stream calls for sending (tx) and receiving (rx) against the shared device
 * server. The info calls load the stream lists that the select, enable, delete and new-uid calls
 * then work on by index, so each test makes the info call first. LowestFreeUid gives the uid the
 * tests expect for a new stream. One test starts a second DeviceServer from an edited copy of the
 * fixture's data, to serve a reply that the shared data doesn't hold.
 */
using System;
using System.IO;
using System.Linq;
using CyneTo;
using Device;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    [Collection("device")]
    public class StreamTests
    {
        private readonly DeviceFixture device;

        public StreamTests(DeviceFixture device)
        {
            this.device = device;
        }

        /// <summary>
        /// Returns the smallest positive uid not yet used. With n uids, the range 1 to n+1 always
        /// holds at least one free value. For example, uids "1", "2", "4" give 3, and "1", "2", "3"
        /// give 4. A uid that isn't a number makes int.Parse throw.
        /// </summary>
        private static int LowestFreeUid(JToken list)
        {
            int[] uids = list.Select(item => int.Parse((string)item["uid"])).ToArray();
            return Enumerable.Range(1, uids.Length + 1).First(uid => !uids.Contains(uid));
        }

        [Fact]
        public void TxLiveInfoCarriesEveryStreamTypeAndTheSelections()
        {
            MainProg main = device.Open();
            // Before any info call there is no list to select from, so even index 0 is refused.
            Assert.Equal((int)mwStatusEnum.progError, main.sTxLiveSelectByIndex(0));
            TxLiveInfoArg info = null;
            main.TxLiveInfoCallBack = arg => info = arg;
            Assert.Equal(0, main.sTxLiveInfo());
            JToken reply = device.Reply("/api/tx/live-info");
            DeviceFixture.Carries(reply, info);

            TxLiveInfoArg selectedArg = null;
            int selected = -1;
            main.TxLiveSelectCallBack = (arg, index) => { selectedArg = arg; selected = index; };
            // Selecting index 2 must hand the very object the info call delivered, together with
            // the index, to the callback. After that, only index 2 reads as selected.
            Assert.Equal(0, main.sTxLiveSelectByIndex(2));
            Assert.Same(info, selectedArg);
            Assert.Equal(2, selected);
            Assert.Equal(1, main.sIsTxLiveSelected(2));
            Assert.Equal(0, main.sIsTxLiveSelected(1));
            // An index equal to streamingCount is one past the end of the list, so it is refused.
            Assert.Equal((int)mwStatusEnum.progError, main.sTxLiveSelectByIndex(info.streamingCount));

            // The discovery list keeps its own selection, apart from the streaming one.
            main.TxLiveDiscoverySelectCallBack = (arg, index) => { selectedArg = arg; selected = index; };
            Assert.Equal(0, main.sTxLiveDiscoverySelectByIndex(1));
            Assert.Equal(1, selected);
            Assert.Equal(1, main.sIsTxLiveDiscoverySelected(1));
            Assert.Equal(0, main.sIsTxLiveDiscoverySelected(0));
            Assert.Equal((int)mwStatusEnum.progError, main.sTxLiveDiscoverySelectByIndex(info.discoveryCount));

            Assert.Equal(LowestFreeUid(reply["streaming"]), main.sGetNewTxLiveUid());
        }

        [Fact]
        public void TxLiveEnableByIndexResendsEachStreamAndDelSendsItsUid()
        {
            MainProg main = device.Open();
            Assert.Equal(0, main.sTxLiveInfo());
            JToken streams = device.Reply("/api/tx/live-info")["streaming"];
            // The fixture helper calls the lambda for each stream index and checks what is resent
            // to the apply path.
            device.ResendsEachEnabled(streams, index => main.sTxLiveEnableByIndex(index, 1), "/api/tx/live-apply");
            // All three flag arguments here are 0, so enable, enable-auth and enable-logo must all
            // go out as false.
            Assert.Equal(0, main.sTxLiveRtspApply("9", 0, "n", "1", "128", "8554", "4", "k", 0, "u", "p", 0));
            JObject off = device.Body("/api/tx/live-apply");
            DeviceFixture.IsBool(false, off["enable"]);
            DeviceFixture.IsBool(false, off["rtsp"]["enable-auth"]);
            DeviceFixture.IsBool(false, off["rtsp"]["enable-logo"]);

            // The uid given as the string "12" must be sent as the number 12.
            Assert.Equal(0, main.sTxLiveDel("12"));
            Assert.Equal(12, (int)device.Body("/api/tx/live-del")["uid"]);
            // Deleting by index sends the uid of the list's fourth stream. The test compares it as
            // text with the reply.
            Assert.Equal(0, main.sTxLiveDelByIndex(3));
            Assert.Equal((string)streams[3]["uid"], (string)device.Body("/api/tx/live-del")["uid"]);
        }

        [Fact]
        public void TxLiveCallsRefuseWhatIsNoNumberOrPastTheListAndSendNothing()
        {
            MainProg main = device.Open();
            Assert.Equal(0, main.sTxLiveInfo());
            int sent = device.Sent();
            int error = (int)mwStatusEnum.progError;
            // Each apply gets the text "port" where a port number belongs and must be refused.
            Assert.Equal(error, main.sTxLiveRtspApply("9", 1, "n", "1", "128", "port", "4", "k", 1, "u", "p", 1));
            Assert.Equal(error, main.sTxLiveRtpApply("9", 1, "n", "1", "128", "239.1.1.1", "port", 1400, 1));
            Assert.Equal(error, main.sTxLiveUdpApply("9", 1, "n", "1", "128", "239.1.1.1", "port", 1400, 1));
            Assert.Equal(error, main.sTxLiveSrtApply("9", 1, "n", "1", "128", "caller", "198.51.100.1", "port", "9001", "s", "5", "30", "120", "25", 1456, "aes128", "pw", 1));
            // Indexes 6 and -1 must both lie outside the list that the data file gives. Neither
            // this call nor any of the refused applies above may send a request.
            Assert.Equal(error, main.sTxLiveDelByIndex(6));
            Assert.Equal(error, main.sTxLiveDelByIndex(-1));
            Assert.Equal(sent, device.Sent());
        }

        [Fact]
        public void RxLiveInfoParsesEachUrlScheme()
        {
            MainProg main = device.Open();
            RxLiveInfoArg info = null;
            main.RxLiveInfoCallBack = arg => info = arg;
            Assert.Equal(0, main.sRxLiveInfo());
            JToken reply = device.Reply("/api/rx/live-info");
            // The buffer durations are compared as strings and the counts as integers.
            Assert.Equal((string)reply["mw-buffer-duration-min"], info.bufferDurationMin);
            Assert.Equal((string)reply["mw-buffer-duration-max"], info.bufferDurationMax);
            Assert.Equal((string)reply["mw-buffer-duration-def"], info.bufferDurationDef);
            Assert.Equal((int)reply["stream-no-max"], info.streamNoMax);
            Assert.Equal((int)reply["gst-count-max"], info.gstCountMax);
            Assert.Equal((int)reply["gst-count"], info.gstCount);

            for (int i = 0; i < info.gstCount; i++)
            {
                JToken listed = reply["gst"][i];
                RxLiveItemArg item = info.gst[i];
                Assert.Equal(new[] { (string)listed["uid"], (string)listed["name"], (string)listed["stream-no"] }, new[] { item.uid, item.name, item.streamNo });
                Assert.Equal((string)listed["enable"] == "true" ? 1 : 0, item.enable);

                // What the URL holds, taken apart by System.Uri: the scheme names the type, and
                // each query key a field of that type's part.
                Uri uri = new Uri((string)listed["url"]);
                JObject expected = new JObject();
                // An NDI URL expects only its query fields, with no host, port or path, and its
                // item type reads "ndi" instead of the URL's scheme.
                if (uri.Scheme != "ntkndi")
                {
                    expected["scheme"] = uri.Scheme;
                    expected["host"] = uri.Host;
                    expected["port"] = uri.Port;
                    expected["absolute-path"] = uri.AbsolutePath;
                }
                // Each query pair is split at its first "=". For example, "?mw-audio-track=0&a=b"
                // expects mw-audio-track "0" and a "b".
                foreach (string pair in uri.Query.TrimStart('?').Split('&'))
                {
                    expected[pair.Substring(0, pair.IndexOf('='))] = pair.Substring(pair.IndexOf('=') + 1);
                }
                if (uri.Scheme == "rtmp")
                {
                    expected["key"] = uri.Segments.Last();
                }
                Assert.Equal(uri.Scheme == "ntkndi" ? "ndi" : uri.Scheme, item.type);
                // The item has a field named after its type, and that field holds the parts of
                // that type, found here by reflection.
                DeviceFixture.Carries(expected, typeof(RxLiveItemArg).GetField(item.type).GetValue(item));
            }

            for (int i = 0; i < info.discoveryCount; i++)
            {
                DeviceFixture.Carries(reply["discovery"][i], info.discovery[i]);
            }
            // The discovery count must match the number of entries in the reply.
            Assert.Equal(reply["discovery"].Count(), info.discoveryCount);

            // The finalizer runs Dispose once more after the caller's own.
            info.Dispose();
            info.Dispose();
        }

        [Fact]
        public void RxLiveInfoWithANonNumericOptionFailsAndIsCollected()
        {
            // The shared data is deep-cloned, so the fixture's data stays unchanged. The first
            // stream's URL gets an option value, "on", that isn't a number.
            JObject data = (JObject)device.Data.DeepClone();
            data["replies"]["/api/rx/live-info"]["gst"][0]["url"] = "rtsp://cam.example.com:554/live/main?mw-tcp-first=on";
            string file = Path.GetTempFileName();
            File.WriteAllText(file, data.ToString());
            // The second server listens on a free port and reads its own temporary file. Both are
            // cleaned up in finally, even when an assertion fails.
            string address = "127.0.0.1:" + DeviceFixture.FreePort();
            DeviceServer server = new DeviceServer(address, file);
            server.Start();
            try
            {
                MainProg main = device.Open(false);
                main.pHostIp = address;
                // The cloned data keeps the fixture's accounts, so the login succeeds, and only
                // the edited reply makes the info call fail.
                Assert.Equal(0, main.sLogin());
                Assert.Equal((int)mwStatusEnum.progError, main.sRxLiveInfo());

                // The finalizer clears the part of the list the constructor filled.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            finally
            {
                server.Stop();
                File.Delete(file);
            }
        }

        [Fact]
        public void RxLiveNdiOptionsSelectionsAndNewUid()
        {
            MainProg main = device.Open();
            Assert.Equal(0, main.sRxLiveInfo());
            JToken reply = device.Reply("/api/rx/live-info");
            JToken options = reply["ndi-options"];
            // The enable-discovery text "true" is expected as 1, and anything else as 0.
            Assert.Equal((string)options["enable-discovery"] == "true" ? 1 : 0, main.sNdiOptionsGetEnableDiscovery());
            Assert.Equal((string)options["discovery-server"], main.sNdiOptionsGetDiscoveryServer());
            Assert.Equal((string)options["group-name"], main.sNdiOptionsGetGroupName());
            Assert.Equal((string)options["extra-ips"], main.sNdiOptionsGetExtraIps());

            int selected = -1;
            main.RxLiveSelectCallBack = (arg, index) => selected = index;
            Assert.Equal(0, main.sRxLiveSelectByIndex(3));
            Assert.Equal(3, selected);
            Assert.Equal(1, main.sIsRxLiveSelected(3));
            Assert.Equal(0, main.sIsRxLiveSelected(4));
            // A count equal to the list length is one past the last index, so it is refused.
            Assert.Equal((int)mwStatusEnum.progError, main.sRxLiveSelectByIndex((ushort)reply["gst"].Count()));

            main.RxLiveDiscoverySelectCallBack = (arg, index) => selected = index;
            Assert.Equal(0, main.sRxLiveDiscoverySelectByIndex(1));
            Assert.Equal(1, selected);
            Assert.Equal(1, main.sIsRxLiveDiscoverySelected(1));
            Assert.Equal(0, main.sIsRxLiveDiscoverySelected(0));
            Assert.Equal((int)mwStatusEnum.progError, main.sRxLiveDiscoverySelectByIndex((ushort)reply["discovery"].Count()));

            Assert.Equal(LowestFreeUid(reply["gst"]), main.sGetNewRxLiveUid());
        }

        [Fact]
        public void RxLiveApplyEnableByIndexAndDel()
        {
            MainProg main = device.Open();
            Assert.Equal(0, main.sRxLiveInfo());
            // The string uid "9" must go out as the number 9 and the flag 0 as enable false, while
            // the name, stream number and URL pass through unchanged. GetStrTest must return
            // exactly the body the server received.
            Assert.Equal(0, main.sRxLiveApply("9", 0, "New feed", "8", "udp://239.9.9.9:5000?mw-audio-track=0"));
            JObject body = device.Body("/api/rx/live-apply");
            Assert.Equal(device.Server.Requests.Last().Body, main.GetStrTest().ToString());
            Assert.Equal(9, (int)body["uid"]);
            DeviceFixture.IsBool(false, body["enable"]);
            Assert.Equal(new[] { "New feed", "8", "udp://239.9.9.9:5000?mw-audio-track=0" }, new[] { "name", "stream-no", "url" }.Select(key => (string)body[key]));

            // Each scheme's URL is rebuilt through its sMake…Url call from the parsed parts.
            JToken streams = device.Reply("/api/rx/live-info")["gst"];
            device.ResendsEachEnabled(streams, index => main.sRxLiveEnableByIndex(index, 1), "/api/rx/live-apply");

            Assert.Equal(0, main.sRxLiveDel("11"));
            Assert.Equal(11, (int)device.Body("/api/rx/live-del")["uid"]);
            Assert.Equal(0, main.sRxLiveDelByIndex(2));
            Assert.Equal((string)streams[2]["uid"], (string)device.Body("/api/rx/live-del")["uid"]);
            // Deleting at an index equal to the list length is refused, and no request is sent.
            int sent = device.Sent();
            Assert.Equal((int)mwStatusEnum.progError, main.sRxLiveDelByIndex(streams.Count()));
            Assert.Equal(sent, device.Sent());

            // The 0 must become enable-discovery false, while the three strings are sent
            // unchanged.
            Assert.Equal(0, main.sNdiOptionsApply(0, "198.51.100.70", "studio", "198.51.100.71"));
            JObject ndi = device.Body("/api/rx/ndi-options-apply");
            DeviceFixture.IsBool(false, ndi["enable-discovery"]);
            Assert.Equal(new[] { "198.51.100.70", "studio", "198.51.100.71" }, new[] { "discovery-server", "group-name", "extra-ips" }.Select(key => (string)ndi[key]));
        }
    }
}
