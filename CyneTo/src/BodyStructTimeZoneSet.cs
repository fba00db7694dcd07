using Newtonsoft.Json;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace CyneTo
{
    /// <summary>
    /// Request body that sets the time zone. It uses the same key as DateTimeInfo.zonename.
    /// </summary>
    public class BodyStructTimeZoneSet
    {
        public string zonename;
    }
}
