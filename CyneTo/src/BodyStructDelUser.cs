using Newtonsoft.Json;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace CyneTo
{
    /// <summary>
    /// Request body for deleting an account by username.
    /// </summary>
    public class BodyStructDelUser
    {
        public string username;
    }
}
