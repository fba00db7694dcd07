/*
 * Exercises MainProg's system, network and user commands against a shared DeviceFixture. Each test
 * opens a MainProg, stores callback arguments in locals, and checks that every command returns 0.
 * device.Reply(path) supplies the reply that the callbacks are compared with, and
 * device.Body(path) exposes the JSON each setter sent, so flags, arrays and hashed passwords can
 * be checked field by field. Callbacks are assigned before the query calls, and the assertions
 * rely on them having run by the time each call returns.
 */
using System.Linq;
using CyneTo;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Joining the "device" collection lets xUnit give every class in it the same DeviceFixture and
    /// keeps these tests from running in parallel with each other.
    /// </summary>
    [Collection("device")]
    public class SystemTests
    {
        private readonly DeviceFixture device;

        public SystemTests(DeviceFixture device)
        {
            this.device = device;
        }

        [Fact]
        public void InfoCarriesTheReplyAndTheSystemSettingsBodies()
        {
            MainProg main = device.Open();
            InfoArg info = null;
            // The lambda only stores the argument in a local, so info stays null unless the
            // callback fires during sInfo; the Carries check below depends on that.
            main.InfoCallBack = arg => info = arg;
            Assert.Equal(0, main.sInfo());
            DeviceFixture.Carries(device.Reply("/api/system/info"), info);

            Assert.Equal(0, main.sSetDeviceName("Stage-02"));
            Assert.Equal("Stage-02", (string)device.Body("/api/system/set-device-name")["name"]);

            // The leading 1 is sent as ntp-enable true, so integer flags become JSON booleans; the
            // two server names and the time string pass through unchanged.
            Assert.Equal(0, main.sSetDateTime(1, "ntp1.example.com", "ntp2.example.com", "2026-12-14 22:00:00"));
            JObject time = device.Body("/api/system/set-date-time");
            DeviceFixture.IsBool(true, time["ntp-enable"]);
            Assert.Equal(new[] { "ntp1.example.com", "ntp2.example.com", "2026-12-14 22:00:00" }, new[] { "ntp-server1", "ntp-server2", "time" }.Select(key => (string)time[key]));

            Assert.Equal(0, main.sSetTimeZone("Asia/Tokyo"));
            Assert.Equal("Asia/Tokyo", (string)device.Body("/api/system/timezone-set")["zonename"]);

            // Worked example: enable 0 becomes false, hour 4 and minute 15 pass as numbers, and
            // the count 2 keeps only the first two entries of {2, 6, 7}, so week is [2, 6].
            Assert.Equal(0, main.sSetAutoReboot(0, 4, 15, new ushort[] { 2, 6, 7 }, 2));
            JObject reboot = device.Body("/api/system/auto-reboot");
            DeviceFixture.IsBool(false, reboot["enable"]);
            Assert.Equal(new[] { 4, 15 }, new[] { "hour", "min" }.Select(key => (int)reboot[key]));
            Assert.Equal(new[] { 2, 6 }, reboot["week"].Select(day => (int)day));
        }

        [Fact]
        public void NetworkInfoCarriesTheReplyAndTheNetworkSettingsBodies()
        {
            MainProg main = device.Open();
            IfInfoArg interfaces = null;
            IfRouteArg route = null;
            GetDNSArg dns = null;
            main.IfInfoCallBack = arg => interfaces = arg;
            main.IfRouteCallBack = arg => route = arg;
            main.GetDNSCallBack = arg => dns = arg;
            Assert.Equal(0, main.sIfInfo());
            Assert.Equal(0, main.sIfRoute());
            Assert.Equal(0, main.sGetDNS());

            JToken reply = device.Reply("/api/network/if-info");
            Assert.Equal((string)reply["device-name"], interfaces.deviceName);
            Assert.Equal(reply["net"].Count(), interfaces.ifCount);
            // Interfaces are compared by index, and the loop bound comes from ifCount, which was
            // just checked against the length of the reply's net array.
            for (int i = 0; i < interfaces.ifCount; i++)
            {
                DeviceFixture.Carries(reply["net"][i], interfaces, "", i);
            }
            DeviceFixture.Carries(device.Reply("/api/network/route"), route);
            DeviceFixture.Carries(device.Reply("/api/network/get-dns"), dns);

            // Mode 0 is sent as use-dhcp false, and the static address fields are copied as given.
            Assert.Equal(0, main.sIfSet("eth1", 0, "192.0.2.30", "255.255.255.0", "192.0.2.1"));
            JObject address = device.Body("/api/network/if-set");
            DeviceFixture.IsBool(false, address["use-dhcp"]);
            Assert.Equal(new[] { "eth1", "192.0.2.30", "255.255.255.0", "192.0.2.1" }, new[] { "iface", "ipaddr", "netmask", "gateway" }.Select(key => (string)address[key]));

            Assert.Equal(0, main.sSetDNS(1, "192.0.2.53", "192.0.2.54"));
            JObject servers = device.Body("/api/network/set-dns");
            DeviceFixture.IsBool(true, servers["is-manual"]);
            Assert.Equal(new[] { "192.0.2.53", "192.0.2.54" }, new[] { "dns1", "dns2" }.Select(key => (string)servers[key]));

            Assert.Equal(0, main.sUSBConfig("usb0", "192.0.2.40"));
            JObject usb = device.Body("/api/network/usb-config");
            Assert.Equal(new[] { "usb0", "192.0.2.40" }, new[] { "iface", "ipaddr" }.Select(key => (string)usb[key]));
        }

        [Fact]
        public void UsersAndTheirPasswordsAsSha256Hex()
        {
            MainProg main = device.Open();
            UserArg users = null;
            main.UserCallBack = arg => users = arg;
            Assert.Equal(0, main.sGetUsers());
            JToken listed = device.Reply("/api/user/get-all")["users"];
            Assert.Equal(listed.Count(), users.GetUserCount());
            for (int i = 0; i < users.GetUserCount(); i++)
            {
                Assert.Equal((string)listed[i]["username"], users.GetUsername(i));
                Assert.Equal((string)listed[i]["group"], users.GetGroup(i));
            }

            // Lengths that end in one block of padding, in two, and after a whole block.
            foreach (string password in new[] { "guest", new string('p', 60), new string('q', 70) })
            {
                // The user name is the same on every pass, so only the hashed password differs.
                // SHA-256 works in 64-byte blocks and adds at least 9 bytes of padding: 5 bytes
                // fits in one block, 60 needs a second (60 + 9 = 69), and 70 already exceeds one
                // block.
                Assert.Equal(0, main.sUserAdd("guest", password));
                JObject added = device.Body("/api/user/add");
                Assert.Equal("guest", (string)added["username"]);
                Assert.Equal(DeviceFixture.Sha256Hex(password), (string)added["password"]);
            }

            // Both fields must carry SHA-256 hex digests, not the plain old and new strings.
            Assert.Equal(0, main.sUserChangePassword("old-pass", "new-pass"));
            JObject change = device.Body("/api/user/ch-password");
            Assert.Equal(new[] { DeviceFixture.Sha256Hex("old-pass"), DeviceFixture.Sha256Hex("new-pass") }, new[] { "password", "new-password" }.Select(key => (string)change[key]));

            Assert.Equal(0, main.sUserSetPassword("guest", "set-pass"));
            JObject set = device.Body("/api/user/set-password");
            Assert.Equal(new[] { "guest", DeviceFixture.Sha256Hex("set-pass") }, new[] { "username", "password" }.Select(key => (string)set[key]));

            Assert.Equal(0, main.sUserDel("guest"));
            Assert.Equal("guest", (string)device.Body("/api/user/del")["username"]);

            // Index 1 refers to the list fetched by sGetUsers above, so that reply must hold at
            // least two users. Body must return the latest set-password request here, because
            // sUserSetPassword posted to the same path earlier.
            Assert.Equal(0, main.sSetPasswordByIndex(1, "again"));
            set = device.Body("/api/user/set-password");
            Assert.Equal(new[] { (string)listed[1]["username"], DeviceFixture.Sha256Hex("again") }, new[] { "username", "password" }.Select(key => (string)set[key]));

            // The index resolves to the second fetched user name, not to the guest added above, so
            // index calls map onto the list from sGetUsers.
            Assert.Equal(0, main.sDelUserByIndex(1));
            Assert.Equal((string)listed[1]["username"], (string)device.Body("/api/user/del")["username"]);
        }
    }
}
