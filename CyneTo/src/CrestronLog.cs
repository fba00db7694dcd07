/*
 * Wraps Crestron console and error-log output so each message is prefixed with a marker, the
 * stored function name and a local timestamp before the caller's args are applied.
 */
using System;
using Crestron.SimplSharp;

namespace CyneTo
{
    public class CrestronLog
    {
        private string functionName;

        public CrestronLog(string functionName)
        {
            this.functionName = functionName;
        }
        public void PrintLine(string message, params object[] args)
        {
            CrestronConsole.PrintLine(formString(message), args);
        }

        public void Error(string message, params object[] args)
        {
            ErrorLog.Error(formString(message), args);
        }

        public void Notice(string message, params object[] args)
        {
            ErrorLog.Notice(formString(message), args);
        }

        private string formString(string message)
        {
            // The message goes in as an argument, so placeholders such as {0} in it survive here
            // and are filled from args by the platform call.
            return string.Format("****** {0} # {1} # {2}", functionName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), message);
        }

    }
}
