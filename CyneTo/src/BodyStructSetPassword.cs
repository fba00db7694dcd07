/*
 * Holds a username and password, both serialized under their field names.
 */
using Newtonsoft.Json;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace CyneTo
{
    public class BodyStructSetPassword
    {
        public string username;
        public string password;
    }
}
