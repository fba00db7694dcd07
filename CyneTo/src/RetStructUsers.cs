/*
 * Extends RetStruct with a list of users, each holding a username and a group string.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Crestron.SimplSharp;                          				// For Basic SIMPL# Classes

namespace CyneTo
{
    public class UserItem
    {
        public string username;
        public string group;
    }
    public class RetStructUsers : RetStruct
    {
        public List<UserItem> users;
    }
}
