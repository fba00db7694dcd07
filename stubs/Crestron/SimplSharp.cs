// Stands in for the control system's SIMPL# runtime (Crestron.SimplSharp), which hosts this code
// on site: console and error log go to standard output and error, events and mutexes to
// System.Threading.
using System;
using System.Threading;

namespace Crestron.SimplSharp
{
    /// <summary>
    /// A string passed between SIMPL# and SIMPL+.
    /// </summary>
    public class SimplSharpString
    {
        private readonly string text;

        public SimplSharpString(string text)
        {
            this.text = text ?? "";
        }

        public static implicit operator SimplSharpString(string text)
        {
            return new SimplSharpString(text);
        }

        public override string ToString()
        {
            return text;
        }
    }

    public static class CrestronConsole
    {
        public static void PrintLine(string format, params object[] args)
        {
            Console.Out.WriteLine(format, args);
        }
    }

    public static class ErrorLog
    {
        public static void Error(string format, params object[] args)
        {
            Console.Error.WriteLine("Error: " + format, args);
        }

        public static void Notice(string format, params object[] args)
        {
            Console.Error.WriteLine("Notice: " + format, args);
        }
    }

    /// <summary>
    /// This stub class has no members, unlike the SIMPL# CCriticalSection, which provides Enter,
    /// TryEnter and Leave for locking.
    /// </summary>
    public class CCriticalSection
    {
    }

    public class CEvent
    {
        private readonly AutoResetEvent handle = new AutoResetEvent(false);

        public void Close()
        {
            handle.Close();
        }

        public bool Reset()
        {
            return handle.Reset();
        }

        public bool Set()
        {
            return handle.Set();
        }

        public bool Wait(int timeOutInMs)
        {
            return handle.WaitOne(timeOutInMs);
        }
    }

    public class CMutex
    {
        private readonly Mutex mutex = new Mutex();

        public void Close()
        {
            mutex.Close();
        }

        public void ReleaseMutex()
        {
            mutex.ReleaseMutex();
        }

        public bool WaitForMutex()
        {
            return mutex.WaitOne();
        }
    }
}
