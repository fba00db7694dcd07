/*
 * Tests MainProg's audio calls against the device server that the "device" collection shares. Each
 * test opens a MainProg that is in a session, sets the callbacks it reads, makes the calls and
 * expects status 0. It then checks either the callback's argument against the reply the device's
 * data file holds for that path, or the body that last reached that path. A call given text where
 * it must send a number has to return progError, and the request count taken before and after the
 * call proves that it sent nothing.
 */
using System.Linq;
using CyneTo;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another and gives them the same
    /// DeviceFixture. Without that, another class's requests could land between a call and the
    /// Body, Requests or Sent check that follows it.
    /// </summary>
    [Collection("device")]
    public class AudioTests
    {
        private readonly DeviceFixture device;

        public AudioTests(DeviceFixture device)
        {
            this.device = device;
        }

        [Fact]
        public void SummaryRangeAndGeneralInfoCarryTheReply()
        {
            MainProg main = device.Open();
            SummaryInfoArg summary = null;
            GeneralRangeArg range = null;
            GeneralInfoArg general = null;
            // The calls deliver their results through these callbacks, so the callbacks are set
            // before the calls. A callback left unset leaves its variable null, and the Carries
            // check below then fails.
            main.SummaryInfoCallBack = arg => summary = arg;
            main.GeneralRangeCallBack = arg => range = arg;
            main.GeneralInfoCallBack = arg => general = arg;

            // Each call makes its own request, and 0 means the device answered with success.
            Assert.Equal(0, main.sSummaryInfo());
            Assert.Equal(0, main.sGeneralRange());
            Assert.Equal(0, main.sGeneralInfo());
            DeviceFixture.Carries(device.Reply("/api/aoip/summary-info"), summary);
            DeviceFixture.Carries(device.Reply("/api/aoip/general-range"), range);
            DeviceFixture.Carries(device.Reply("/api/aoip/general-info"), general);
        }

        [Fact]
        public void GeneralSettingsSendFlagsAsBoolsAndTheChannelCountAsANumber()
        {
            MainProg main = device.Open();
            // The two arguments given as 1 must go out as true for device-lock and led-identify,
            // and the 0 as false for micbias. The string arguments are passed through unchanged,
            // and "8" must be sent as the JSON integer 8 rather than as a string.
            Assert.Equal(0, main.sGeneralSettings(1, "96000", "16", "24", "20", "32", 0, "v2", "pink-noise", 1, "8"));
            JObject body = device.Body("/api/aoip/general-apply");
            DeviceFixture.IsBool(true, body["device-lock"]);
            DeviceFixture.IsBool(false, body["micbias"]);
            DeviceFixture.IsBool(true, body["led-identify"]);
            Assert.Equal(JTokenType.Integer, body["uac-num-channels"].Type);
            Assert.Equal(8, (int)body["uac-num-channels"]);
            Assert.Equal(new[] { "96000", "16", "24", "20", "32", "v2", "pink-noise" },
                new[] { "tx-sample-rate", "unbld-in", "unbld-out", "bld-in", "bld-out", "igmp", "audio-pattern" }.Select(key => (string)body[key]));

            // Sent is taken before the call so that the check below can prove that the refused
            // call made no request.
            int sent = device.Sent();
            // The last argument "eight" can't be read as a channel count, so the call must return
            // progError before anything is sent.
            Assert.Equal((int)mwStatusEnum.progError, main.sGeneralSettings(0, "48000", "24", "16", "20", "32", 1, "v3", "sine", 0, "eight"));
            Assert.Equal(sent, device.Sent());
        }

        [Fact]
        public void MatrixDescAndMatrixInfoCarryTheReply()
        {
            MainProg main = device.Open();
            MatrixDescArg desc = null;
            MatrixInfoArg matrix = null;
            UacInfoArg uac = null;
            StreamInfoArg streams = null;
            main.MatrixDescCallBack = arg => desc = arg;
            // One matrix-info reply fills three arguments, which are delivered together in a
            // single callback.
            main.MatrixInfoCallBack = (matrixArg, uacArg, streamArg) => { matrix = matrixArg; uac = uacArg; streams = streamArg; };
            Assert.Equal(0, main.sMatrixDesc());
            Assert.Equal(0, main.sMatrixInfo());

            JToken layout = device.Reply("/api/aoip/matrix-desc");
            // The channel maxima and the tx and rx entry counts come straight from the reply. Each
            // entry is then checked by its side and index.
            Assert.Equal((int)layout["max-tx-channels"], desc.maxTxChannels);
            Assert.Equal((int)layout["max-rx-channels"], desc.maxRxChannels);
            Assert.Equal(layout["tx"].Count(), desc.txCount);
            Assert.Equal(layout["rx"].Count(), desc.rxCount);
            foreach (string side in new[] { "tx", "rx" })
            {
                for (int i = 0; i < layout[side].Count(); i++)
                {
                    DeviceFixture.Carries(layout[side][i], desc, side, i);
                }
            }

            JToken state = device.Reply("/api/aoip/matrix-info");
            Assert.Equal((int)state["max-tx-channels"], matrix.maxTxChannels);
            Assert.Equal((int)state["max-rx-channels"], matrix.maxRxChannels);
            // The matrix rows are counted through GetItemCount, and that count also bounds the
            // loop that compares each row with the reply.
            Assert.Equal(state["matrix"].Count(), matrix.GetItemCount());
            for (int i = 0; i < matrix.GetItemCount(); i++)
            {
                DeviceFixture.Carries(state["matrix"][i], matrix.items[i]);
            }
            // The single uac argument carries both sides: the tx fields come from uac-tx and the
            // rx fields from uac-rx.
            DeviceFixture.Carries(state["uac-tx"], uac, "tx");
            DeviceFixture.Carries(state["uac-rx"], uac, "rx");
            Assert.Equal(state["stream-tx"].Count(), streams.txItemCount);
            Assert.Equal(state["stream-rx"].Count(), streams.rxItemCount);
            foreach (string side in new[] { "tx", "rx" })
            {
                for (int i = 0; i < state["stream-" + side].Count(); i++)
                {
                    DeviceFixture.Carries(state["stream-" + side][i], streams, side, i);
                }
            }

            // The finalizer runs Dispose once more after the caller's own.
            matrix.Dispose();
            matrix.Dispose();
        }

        [Fact]
        public void AudioMeterAndItsLimits()
        {
            MainProg main = device.Open();
            AudioMeterArg meter = null;
            AudioMeterLimitArg limit = null;
            main.AudioMeterCallBack = arg => meter = arg;
            main.AudioMeterLimitCallBack = arg => limit = arg;

            Assert.Equal(0, main.sAudioMeter());
            DeviceFixture.Carries(device.Reply("/api/aoip/audio-meter"), meter);

            // The last argument caps how many rx numbers are sent. With 2, only the first two
            // entries of { 3, 1, 7 } go out, so the body holds rx-no [3, 1] and the 7 is left out.
            Assert.Equal(0, main.sAudioMeterLimit(2, new ushort[] { 3, 1, 7 }, 2));
            JObject body = device.Body("/api/aoip/audio-meter-limit");
            Assert.Equal(2, (int)body["tx-no"]);
            Assert.Equal(new[] { 3, 1 }, body["rx-no"].Select(no => (int)no));
            JToken limits = device.Reply("/api/aoip/audio-meter-limit");
            // The tx limits are compared one by one, and the rx channels are compared by index up
            // to rxCount.
            Assert.Equal((int)limits["tx-dBFS"], limit.txDbfs);
            Assert.Equal((int)limits["tx-min-db"], limit.txMinDb);
            Assert.Equal((int)limits["tx-max-db"], limit.txMaxDb);
            Assert.Equal(limits["rx-channels"].Count(), limit.rxCount);
            for (int i = 0; i < limit.rxCount; i++)
            {
                DeviceFixture.Carries(limits["rx-channels"][i], limit, "rx", i);
            }
        }

        [Fact]
        public void MatrixAndVolumeSettingsBodies()
        {
            MainProg main = device.Open();
            // A single call sends a matrix list that holds exactly one cell, with the arguments in
            // the order tx-no, rx-no, mix.
            Assert.Equal(0, main.sMatrixSettings(2, 3, 1));
            JToken cell = device.Body("/api/aoip/matrix-settings")["matrix"].Single();
            Assert.Equal(new[] { 2, 3, 1 }, new[] { "tx-no", "rx-no", "mix" }.Select(key => (int)cell[key]));

            // matrix-clear sends no data, so only the path of the last request is checked.
            Assert.Equal(0, main.sMatrixClear());
            Assert.Equal("/api/aoip/matrix-clear", device.Server.Requests.Last().Path);

            // sVolumeTx(4, 1, -12) must send one volume with tx-no 4, tx-mute true from the 1, and
            // the negative db -12 unchanged.
            Assert.Equal(0, main.sVolumeTx(4, 1, -12));
            JToken tx = device.Body("/api/aoip/volume-tx")["volumes"].Single();
            Assert.Equal(4, (int)tx["tx-no"]);
            DeviceFixture.IsBool(true, tx["tx-mute"]);
            Assert.Equal(-12, (int)tx["db"]);

            // For sVolumeMix the third argument is the mute flag: the 0 becomes rx-mute false,
            // while 1, 2 and 6 go out as tx-no, rx-no and db.
            Assert.Equal(0, main.sVolumeMix(1, 2, 0, 6));
            JToken mix = device.Body("/api/aoip/volume-mix")["volumes"].Single();
            Assert.Equal(new[] { 1, 2, 6 }, new[] { "tx-no", "rx-no", "db" }.Select(key => (int)mix[key]));
            DeviceFixture.IsBool(false, mix["rx-mute"]);
        }

        [Fact]
        public void DanteStateCarriesTheReply()
        {
            MainProg main = device.Open();
            DanteStateArg dante = null;
            main.DanteStateCallBack = arg => dante = arg;
            Assert.Equal(0, main.sDanteState());
            JToken reply = device.Reply("/api/dante/state");
            // deviceLock is expected to be 1 only when that field of the reply reads exactly
            // "true", and 0 for any other text.
            Assert.Equal((string)reply["device"]["deivce-lock"] == "true" ? 1 : 0, dante.deviceLock);
            // All three parts of the reply are checked against the same argument, so one
            // DanteStateArg must carry the fields of all of them.
            foreach (string part in new[] { "clock-basic", "clock-params", "audio-format" })
            {
                DeviceFixture.Carries(reply[part], dante);
            }
        }
    }
}
