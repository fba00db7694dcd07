/*
 * Extends RetStruct with a manual flag and two DNS strings.
 */
using Newtonsoft.Json;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace CyneTo
{
    public class RetStructGetDNS : RetStruct
    {
        /// <summary>
        /// A string here, unlike the bool in BodyStructSetDNS.
        /// </summary>
        [JsonProperty(PropertyName = "is-manual")]
        public string isManual;
        public string dns1;
        public string dns2;
        
    }
}
