using Newtonsoft.Json;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace CyneTo
{
    /// <summary>
    /// Request body for renaming the device, serialised as {"name": ...}.
    /// </summary>
    public class BodyStructDeviceName
    {
        public string name;
    }
}
