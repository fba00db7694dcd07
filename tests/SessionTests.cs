/*
 * Checks MainProg's guards on sign-in and its simple device calls. An empty user name gives
 * progError with nothing sent, and a host with no listener also gives progError. Without a
 * session, ping still works while reboot is refused. In a session, reboot and the factory-reset
 * permission carry their replies, and factory reset reaches its path.
 */
using System.Linq;
using CyneTo;
using Xunit;

namespace Tests
{
    [Collection("device")]
    public class SessionTests
    {
        private readonly DeviceFixture device;

        public SessionTests(DeviceFixture device)
        {
            this.device = device;
        }

        [Fact]
        public void SignInNeedsAUserNameAndAHostThatListens()
        {
            MainProg noUser = device.Open(false);
            noUser.pUsername = "";
            int sent = device.Sent();
            // With no user name set, the login is refused before any request, which the unchanged
            // request count shows.
            Assert.Equal((int)mwStatusEnum.progError, noUser.sLogin());
            Assert.Equal(sent, device.Sent());

            MainProg nowhere = device.Open(false);
            nowhere.pHostIp = "127.0.0.1:" + DeviceFixture.FreePort();
            Assert.Equal((int)mwStatusEnum.progError, nowhere.sLogin());
        }

        [Fact]
        public void PingRebootAndFactoryReset()
        {
            MainProg signedOut = device.Open(false);
            Assert.Equal(0, signedOut.sPing());
            Assert.Equal("/api/ping", device.Server.Requests.Last().Path);
            // The callback fails the test if it is called, so a refused reboot must not deliver
            // anything.
            signedOut.RebootCallBack = arg => Assert.Fail("a refused reboot reached the callback");
            Assert.Equal((int)mwStatusEnum.MW_STATUS_NOT_LOGGED_IN, signedOut.sReboot());

            MainProg main = device.Open();
            RebootArg reboot = null;
            main.RebootCallBack = arg => reboot = arg;
            Assert.Equal(0, main.sReboot());
            DeviceFixture.Carries(device.Reply("/api/reboot"), reboot);

            FactoryResetPermissionArg permission = null;
            main.FactoryResetPermissionCallBack = arg => permission = arg;
            Assert.Equal(0, main.sFactoryResetPermission());
            DeviceFixture.Carries(device.Reply("/api/factory-reset-permission"), permission);

            Assert.Equal(0, main.sFactoryReset());
            Assert.Equal("/api/factory-reset", device.Server.Requests.Last().Path);
        }
    }
}
