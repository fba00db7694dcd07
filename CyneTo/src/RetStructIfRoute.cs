using Newtonsoft.Json;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace CyneTo
{
    /// <summary>
    /// Reply naming the interface, through the single iface field.
    /// </summary>
    public class RetStructIfRoute : RetStruct
    {
        public string iface;
    }
}
