/*
 * Holds an interface name and address, serialized under their field names.
 */
using Newtonsoft.Json;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace CyneTo
{
    public class BodyStructUSBConfig
    {
        public string iface;
        public string ipaddr;
    }
}
