/*
 * JSON data holder for an enable flag, hour, minute and a list of ushort week values.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace CyneTo
{
    public class BodyStructAutoReboot
    {
        public bool enable;
        public ushort hour;
        public ushort min;
        public List<ushort> week;
    }
}
