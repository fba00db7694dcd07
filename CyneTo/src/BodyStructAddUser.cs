/*
 * Holds a username and password, serialized by Json.NET under their field names.
 */
using Newtonsoft.Json;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace CyneTo
{
    public class BodyStructAddUser
    {
        public string username;
        public string password;
    }
}
