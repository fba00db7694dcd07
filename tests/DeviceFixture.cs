using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using CyneTo;
using Device;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The device stand-in, started once on 127.0.0.1 at a free port with the shipped device.json,
    /// for all the tests of the "device" collection, which run one after another.
    /// </summary>
    public class DeviceFixture : IDisposable
    {
        public readonly string Address = "127.0.0.1:" + FreePort();
        public readonly JObject Data;
        public readonly DeviceServer Server;

        public DeviceFixture()
        {
            string file = Path.Combine(AppContext.BaseDirectory, "device.json");
            Data = JObject.Parse(File.ReadAllText(file));
            Server = new DeviceServer(Address, file);
            Server.Start();
        }

        public string User { get { return (string)Data["accounts"][0]["username"]; } }

        public string Password { get { return (string)Data["accounts"][0]["password"]; } }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static string Sha256Hex(string text)
        {
            return Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
        }

        public JToken Reply(string path)
        {
            return Data["replies"][path];
        }

        /// <summary>
        /// A MainProg on the stand-in with the first account, signed in unless asked otherwise.
        /// </summary>
        public MainProg Open(bool signIn = true)
        {
            MainProg main = new MainProg();
            main.pHostIp = Address;
            main.pUsername = User;
            main.pPassword = Password;
            if (signIn)
            {
                Assert.Equal(0, main.sLogin());
            }
            return main;
        }

        public int Sent()
        {
            return Server.Requests.Count;
        }

        /// <summary>
        /// The body of the last request that reached the path.
        /// </summary>
        public JObject Body(string path)
        {
            return JObject.Parse(Server.Requests.Last(r => r.Path == path).Body);
        }

        public void Dispose()
        {
            Server.Stop();
        }

        /// <summary>
        /// Asserts that every key of the reply object reached the Arg: the field named as the key in
        /// camel case, case aside, or else with the prefix; a flag "true" or "True" as 1 and any
        /// other text as 0; a list as an array of its length, with its Count field where there is
        /// one; a nested object as the object in its field, or, where there is no such field, as
        /// fields prefixed with its key. With an index, each field is an array and its element at
        /// that index is compared.
        /// </summary>
        public static void Carries(JToken reply, object arg, string prefix = "", int index = -1)
        {
            foreach (JProperty property in ((JObject)reply).Properties().Where(p => p.Name != "status"))
            {
                string prefixed = prefix == "" ? property.Name : prefix + "-" + property.Name;
                FieldInfo field = Field(arg, property.Name) ?? Field(arg, prefixed);
                if (field == null && property.Value is JObject)
                {
                    Carries(property.Value, arg, prefixed, index);
                    continue;
                }
                Assert.True(field != null, property.Name + " has no field in " + arg.GetType().Name);
                object value = index >= 0 ? ((Array)field.GetValue(arg)).GetValue(index) : field.GetValue(arg);
                if (property.Value is JObject)
                {
                    Carries(property.Value, value);
                }
                else if (property.Value is JArray)
                {
                    JArray list = (JArray)property.Value;
                    Array array = (Array)value;
                    Assert.Equal(list.Count, array.Length);
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i] is JObject)
                        {
                            Carries(list[i], array.GetValue(i));
                        }
                        else
                        {
                            Leaf(list[i], array.GetValue(i), property.Name);
                        }
                    }
                    FieldInfo count = Field(arg, field.Name + "-count");
                    if (count != null)
                    {
                        Assert.Equal(list.Count, Convert.ToInt32(count.GetValue(arg)));
                    }
                }
                else
                {
                    Leaf(property.Value, value, property.Name);
                }
            }
        }

        private static FieldInfo Field(object arg, string key)
        {
            string name = Regex.Replace(key, "-(.)", m => m.Groups[1].Value.ToUpperInvariant());
            return arg.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }

        private static void Leaf(JToken expected, object actual, string key)
        {
            string text = (string)expected;
            if (actual is ushort && (text.ToLowerInvariant() == "true" || text.ToLowerInvariant() == "false"))
            {
                text = text == "true" || text == "True" ? "1" : "0";
            }
            Assert.True(text == (actual == null ? null : actual.ToString()), key + ": " + text + " expected, " + actual + " carried");
        }

        /// <summary>
        /// Enables each listed stream by its index and asserts that the body sent to the path holds
        /// the listed stream, enabled.
        /// </summary>
        public void ResendsEachEnabled(JToken streams, Func<ushort, int> enableByIndex, string path)
        {
            for (ushort i = 0; i < streams.Count(); i++)
            {
                Assert.Equal(0, enableByIndex(i));
                JObject listed = (JObject)streams[(int)i].DeepClone();
                listed["enable"] = "true";
                Resent(listed, Body(path));
            }
        }

        /// <summary>
        /// Asserts that the body holds a JSON bool, not its text.
        /// </summary>
        public static void IsBool(bool expected, JToken sent)
        {
            Assert.Equal(JTokenType.Boolean, sent.Type);
            Assert.Equal(expected, (bool)sent);
        }

        /// <summary>
        /// Asserts that each key of the listed object stands in the body with the same value, the
        /// body's numbers and bools as the list's text, nested objects alike.
        /// </summary>
        public static void Resent(JToken listed, JToken body)
        {
            foreach (JProperty property in ((JObject)listed).Properties())
            {
                JToken sent = body[property.Name];
                Assert.True(sent != null, property.Name + " not sent");
                if (property.Value is JObject)
                {
                    Resent(property.Value, sent);
                    continue;
                }
                string text = sent.Type == JTokenType.Boolean ? sent.ToString().ToLowerInvariant() : sent.ToString();
                Assert.Equal((string)property.Value, text);
            }
        }
    }

    [CollectionDefinition("device")]
    public class DeviceCollection : ICollectionFixture<DeviceFixture>
    {
    }
}
