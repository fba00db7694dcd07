/*
 * Runs the two modules against the shared device server. Start gives the parameters and then runs
 * main, and Press pulses a digital input. OpensTheDevice tests a sid by using it from a fresh
 * MainProg that has no session of its own, which returns 0 while the sid is live and
 * MW_STATUS_NOT_LOGGED_IN once it has ended. The tests read the status, cookie and info outputs
 * after a good login, a wrong password, a logout, and device-info requests made without and then
 * with a cookie.
 */
using Crestron.Logos.SplusObjects;
using CyneTo;
using Newtonsoft.Json.Linq;
using UserModule_EVVIRENDX_DEVICEINFO;
using UserModule_EVVIRENDX_LOGIN;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives the two SIMPL+ modules through their signals, by the slots of their declarations, as
    /// the SIMPL program does.
    /// </summary>
    [Collection("device")]
    public class ModuleTests
    {
        /// <summary>
        /// These are slot numbers within each list, so the same number can name different signals
        /// in the two modules. LOGIN and LOGOUT are digital inputs of the login module, DEVICE_INFO
        /// is a digital input of the info module, and COOKIE is string output 1 of the login module
        /// and string input 0 of the info module.
        /// </summary>
        private const uint HOSTIP = 10;
        private const uint USERNAME = 11;
        private const uint LOGIN = 1;
        private const uint LOGOUT = 2;
        private const uint DEVICE_INFO = 1;
        private const uint STATUS = 0;
        private const uint COOKIE_OUTPUT = 1;
        private const uint COOKIE_INPUT = 0;

        private readonly DeviceFixture device;

        public ModuleTests(DeviceFixture device)
        {
            this.device = device;
        }

        /// <summary>
        /// Initializes the module, gives HOSTIP and the parameters that follow it, and runs main.
        /// </summary>
        private T Start<T>(T module, params string[] parameters) where T : SplusObject
        {
            module.LogosSplusInitialize();
            module.LogosSimplSharpInitialize();
            module.m_ParameterList[HOSTIP].SetValue(device.Address);
            // The parameters fill consecutive slots starting at USERNAME. For the login module,
            // the user name goes to slot 11 and the password to slot 12.
            for (uint i = 0; i < parameters.Length; i++)
            {
                module.m_ParameterList[USERNAME + i].SetValue(parameters[i]);
            }
            module.FunctionMain(null);
            return module;
        }

        private static void Press(SplusObject module, uint input)
        {
            // The input is pushed and then released, which forms one pulse.
            module.m_DigitalInputList[input].Push();
            module.m_DigitalInputList[input].Release();
        }

        private int OpensTheDevice(string sid)
        {
            // Open(false) gives a MainProg without a session, so only the sid set here decides
            // whether the call is accepted.
            MainProg main = device.Open(false);
            main.sSetApiCookie(sid);
            return main.sDeviceInfo();
        }

        [Fact]
        public void LoginGivesTheIssuedSidAndLogoutEndsIt()
        {
            SplusObject login = Start(new UserModuleClass_EVVIRENDX_LOGIN("LOGIN", "1", CrestronStringEncoding.Ascii), device.User, device.Password);
            // A second login module, under its own name and id, gets a password with an "x"
            // appended so that its login fails.
            SplusObject wrong = Start(new UserModuleClass_EVVIRENDX_LOGIN("LOGIN2", "2", CrestronStringEncoding.Ascii), device.User, device.Password + "x");

            Press(login, LOGIN);
            string sid = login.m_StringOutputList[COOKIE_OUTPUT].Value;
            Assert.Equal(0, login.m_AnalogOutputList[STATUS].Value);
            Assert.NotEqual("", sid);
            Assert.Equal(0, OpensTheDevice(sid));

            Press(wrong, LOGIN);
            Assert.Equal((int)mwStatusEnum.MW_STATUS_AUTH_FAILED, wrong.m_AnalogOutputList[STATUS].Value);
            // A failed login must leave the cookie output empty.
            Assert.Equal("", wrong.m_StringOutputList[COOKIE_OUTPUT].Value);

            Press(login, LOGOUT);
            Assert.Equal(0, login.m_AnalogOutputList[STATUS].Value);
            // Logout ends the sid on the server, so the same sid is refused afterwards.
            Assert.Equal((int)mwStatusEnum.MW_STATUS_NOT_LOGGED_IN, OpensTheDevice(sid));
        }

        [Fact]
        public void DeviceInfoFillsTheOutputsOnlyInASession()
        {
            SplusObject info = Start(new UserModuleClass_EVVIRENDX_DEVICEINFO("DEVICEINFO", "3", CrestronStringEncoding.Ascii));

            // With no cookie given, the request is refused, and every string output stays empty
            // and every digital output stays 0.
            Press(info, DEVICE_INFO);
            Assert.Equal((int)mwStatusEnum.MW_STATUS_NOT_LOGGED_IN, info.m_AnalogOutputList[STATUS].Value);
            Assert.All(info.m_StringOutputList.Values, output => Assert.Equal("", output.Value));
            Assert.All(info.m_DigitalOutputList.Values, output => Assert.Equal(0, output.Value));

            // The cookie comes from a session that the fixture opens, so this input holds a live
            // sid.
            info.m_StringInputList[COOKIE_INPUT].SetValue(device.Open().sGetApiCookie().ToString());
            Press(info, DEVICE_INFO);
            Assert.Equal(0, info.m_AnalogOutputList[STATUS].Value);
            JToken reply = device.Reply("/api/system/device-info");
            string[] identity = { "device-name", "product-id", "product-name", "hardware-rev", "serial-number", "firmware-ver", "firmware-name", "build-time" };
            // The identity strings fill string outputs 1 to 8 in the order listed, so device-name
            // goes to slot 1 and build-time to slot 8.
            for (uint i = 0; i < identity.Length; i++)
            {
                Assert.Equal((string)reply[identity[i]], info.m_StringOutputList[i + 1].Value);
            }
            string[] flags = { "usbc-name", "timezone", "ntp", "4g", "station", "ap", "online-upgrade", "sc-control", "if-prio", "usb-ncm", "wifi-mutex", "ipv6" };
            // The capability flags fill digital outputs 0 to 11 in the order listed. Each output
            // is 1 only when support-<name> reads exactly "true".
            for (uint i = 0; i < flags.Length; i++)
            {
                Assert.Equal((string)reply["capability"]["support-" + flags[i]] == "true" ? 1 : 0, info.m_DigitalOutputList[i].Value);
            }
        }
    }
}
