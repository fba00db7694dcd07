// Plays the SIMPL program's part on site for the LOGIN and DEVICEINFO modules: creates them, gives
// them their parameters, runs their main, joins LOGIN's COOKIE output to DEVICEINFO's COOKIE input,
// then pushes and releases the named inputs and prints the outputs of the module that has each.
using System;
using System.Linq;
using System.Reflection;
using Crestron.Logos.SplusObjects;
using UserModule_EVVIRENDX_DEVICEINFO;
using UserModule_EVVIRENDX_LOGIN;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// These constants are keys into m_ParameterList. Both modules get HOSTIP, but only LOGIN
        /// gets the user name and password.
        /// </summary>
        private const uint HOSTIP = 10;
        private const uint USERNAME = 11;
        private const uint PASSWORD = 12;

        public static int Main(string[] args)
        {
            // The address, user name and password are required. Any later arguments are input
            // names, which are pressed in the order given. Missing arguments end the run with exit
            // code 2.
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- <ip:port> <user name> <password> [LOGIN|LOGOUT|DEVICE_INFO|ENABLE_DEBUG ...]");
                return 2;
            }
            SplusObject login = new UserModuleClass_EVVIRENDX_LOGIN("LOGIN", "1", CrestronStringEncoding.Ascii);
            SplusObject deviceInfo = new UserModuleClass_EVVIRENDX_DEVICEINFO("DEVICEINFO", "2", CrestronStringEncoding.Ascii);
            SplusObject[] modules = { login, deviceInfo };
            // Each module is initialized before its parameters are set, and every parameter is set
            // before any main runs.
            foreach (SplusObject module in modules)
            {
                module.LogosSplusInitialize();
                module.LogosSimplSharpInitialize();
                module.m_ParameterList[HOSTIP].SetValue(args[0]);
            }
            login.m_ParameterList[USERNAME].SetValue(args[1]);
            login.m_ParameterList[PASSWORD].SetValue(args[2]);
            foreach (SplusObject module in modules)
            {
                module.FunctionMain(null);
            }

            // Both modules must declare a COOKIE field of these types. If the field is missing,
            // Signal returns null, and reading its Value below throws.
            StringOutput cookieOut = (StringOutput)Signal(login, "COOKIE");
            StringInput cookieIn = (StringInput)Signal(deviceInfo, "COOKIE");
            // cookie holds the last value forwarded, so the DEVICEINFO input is written only when
            // LOGIN's output changes.
            string cookie = cookieOut.Value;
            foreach (string name in args.Skip(3))
            {
                // Every module that has a digital input of that name is pressed, LOGIN first. A
                // name that no module has is excluded, because null is never a DigitalInput.
                SplusObject[] owners = modules.Where(m => Signal(m, name) is DigitalInput).ToArray();
                if (owners.Length == 0)
                {
                    // An unknown name stops the run with exit code 2. Names before it have already
                    // been pressed and printed.
                    Console.Error.WriteLine("no module has the input {0}", name);
                    return 2;
                }
                foreach (SplusObject module in owners)
                {
                    DigitalInput input = (DigitalInput)Signal(module, name);
                    // The input is pushed and then released, which forms one pulse.
                    input.Push();
                    input.Release();
                    // A new cookie is forwarded before the outputs are printed. With the arguments
                    // LOGIN DEVICE_INFO, the login's new sid reaches DEVICEINFO before its button
                    // is pressed.
                    if (cookieOut.Value != cookie)
                    {
                        cookie = cookieOut.Value;
                        cookieIn.SetValue(cookie);
                    }
                    // Only the outputs of the module just pressed are printed.
                    PrintOutputs(module);
                }
            }
            return 0;
        }

        /// <summary>
        /// The module's signal fields carry the names that the SIMPL program wires by.
        /// </summary>
        private static FieldInfo[] Signals(SplusObject module)
        {
            // Only instance fields that aren't public are searched, so a public field with a
            // signal's name is never found.
            return module.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic);
        }

        private static object Signal(SplusObject module, string name)
        {
            // The first field with the name wins, and a name that no field has gives null.
            FieldInfo field = Signals(module).FirstOrDefault(f => f.Name == name);
            return field == null ? null : field.GetValue(module);
        }

        private static void PrintOutputs(SplusObject module)
        {
            // Any module that isn't LOGIN is labelled DEVICEINFO.
            string label = module is UserModuleClass_EVVIRENDX_LOGIN ? "LOGIN" : "DEVICEINFO";
            foreach (FieldInfo field in Signals(module))
            {
                object signal = field.GetValue(module);
                // Fields that aren't digital, analog or string outputs give null and are skipped.
                // Inputs and other fields are never printed, and neither is a string output whose
                // value is null.
                object value = signal is DigitalOutput ? ((DigitalOutput)signal).Value
                    : signal is AnalogOutput ? ((AnalogOutput)signal).Value
                    : signal is StringOutput ? (object)((StringOutput)signal).Value : null;
                if (value != null)
                {
                    Console.WriteLine("{0} {1} = {2}", label, field.Name, value);
                }
            }
        }
    }
}
