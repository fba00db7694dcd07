/*
 * Calls HttpHelper's static methods straight against the shared device server, with no MainProg
 * involved. A login post returns a sid, which is then sent as a Cookie header with a plain GET and
 * a full GET of the device info. The test also covers the error results for a port that nothing
 * listens on and for an ftp URL. A second test holds HttpHelper.UrlEncode to the output of
 * WebUtility.UrlEncode.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using CyneTo;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    [Collection("device")]
    public class HttpHelperTests
    {
        private readonly DeviceFixture device;

        public HttpHelperTests(DeviceFixture device)
        {
            this.device = device;
        }

        [Fact]
        public void PostAndGetOverHttp()
        {
            string url = "http://" + device.Address;
            // The device server compares the password with the lower-case SHA-256 hex of the
            // account's password, so the password is hashed before it is sent.
            string body = new JObject { ["username"] = device.User, ["password"] = DeviceFixture.Sha256Hex(device.Password) }.ToString();
            JObject login = JObject.Parse(HttpHelper.HttpPost(url + "/api/user/login", body, null));
            Assert.Equal(body, device.Server.Requests.Last().Body);
            Assert.Equal(0, (int)login["status"]);

            Dictionary<string, string> cookie = new Dictionary<string, string> { { "Cookie", "sid=" + (string)login["sid"] } };
            string info = HttpHelper.HttpGet(url + "/api/system/device-info", cookie);
            Assert.True(JToken.DeepEquals(device.Reply("/api/system/device-info"), JToken.Parse(info)));

            HttpRet full = HttpHelper.HttpGetFull(url + "/api/system/device-info", cookie);
            Assert.Equal(200, full.code);
            Assert.Equal(info, full.retString);
            // The full GET exposes the reply headers by name. Content-Length must equal the UTF-8
            // byte count of the body text.
            Assert.Equal(Encoding.UTF8.GetByteCount(full.retString).ToString(), full.headers["Content-Length"]);

            // FreePort gives a port with no listener, so the connection fails. The test expects
            // HttpPost and HttpGet to return the text "error" and HttpGetFull to return null.
            string nowhere = "http://127.0.0.1:" + DeviceFixture.FreePort() + "/api/ping";
            Assert.Equal("error", HttpHelper.HttpPost(nowhere, "", null));
            Assert.Equal("error", HttpHelper.HttpGet(nowhere, null));
            Assert.Null(HttpHelper.HttpGetFull(nowhere, null));
            Assert.Equal("error", HttpHelper.HttpPost("ftp://" + device.Address + "/api/ping", "", null));
        }

        [Fact]
        public void UrlEncodeKeepsUnreservedCharactersAndEscapesTheRest()
        {
            // The text mixes reserved signs, a space and letters outside ASCII. Every one of them
            // must encode exactly as WebUtility.UrlEncode encodes it.
            string text = "Stage 1/a&b=c?d:e-f_g.h~ Bühne 舞台";
            Assert.Equal(WebUtility.UrlEncode(text), HttpHelper.UrlEncode(text));
        }
    }
}
