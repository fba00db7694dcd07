// Stands in for the control system's SIMPL+ runtime (Crestron.Logos.SplusObjects), which hosts the
// compiled SIMPL+ modules on site. The host's side (the SIMPL program) reads the signal lists,
// gives the parameters their values, pushes and releases the inputs, sets string inputs and reads
// the outputs; every handler runs on the caller's thread.
using System;
using System.Collections.Generic;
using System.Net;
using Crestron.SimplSharp;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding { Ascii }

    public class SignalEventArgs : EventArgs
    {
    }

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    public delegate object InputChangeHandler(object eventInfo);

    public class InputChangeHandlerWrapper
    {
        private readonly InputChangeHandler handler;

        /// <summary>
        /// The flag is accepted as the modules pass it; handlers always run on the caller's thread.
        /// </summary>
        public InputChangeHandlerWrapper(InputChangeHandler handler, bool flag)
        {
            this.handler = handler;
        }

        internal static void RunAll(List<InputChangeHandlerWrapper> handlers)
        {
            foreach (InputChangeHandlerWrapper wrapper in handlers)
            {
                wrapper.handler(new SignalEventArgs());
            }
        }
    }

    public class DigitalInput
    {
        public readonly List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();
        public readonly List<InputChangeHandlerWrapper> OnDigitalChange = new List<InputChangeHandlerWrapper>();

        public DigitalInput(uint index, SplusObject owner) { }

        public ushort Value { get; private set; }

        /// <summary>
        /// The host drives the input high, then runs its change and push handlers.
        /// </summary>
        public void Push()
        {
            Value = 1;
            InputChangeHandlerWrapper.RunAll(OnDigitalChange);
            InputChangeHandlerWrapper.RunAll(OnDigitalPush);
        }

        /// <summary>
        /// The host drives the input low, then runs its change handlers.
        /// </summary>
        public void Release()
        {
            Value = 0;
            InputChangeHandlerWrapper.RunAll(OnDigitalChange);
        }
    }

    public class DigitalOutput
    {
        public DigitalOutput(uint index, SplusObject owner) { }

        public ushort Value;
    }

    public class AnalogOutput
    {
        public AnalogOutput(uint index, SplusObject owner) { }

        public ushort Value;
    }

    public class StringInput
    {
        private readonly int maxLength;
        private string value = "";

        public readonly List<InputChangeHandlerWrapper> OnSerialChange = new List<InputChangeHandlerWrapper>();

        public StringInput(uint index, int maxLength, SplusObject owner)
        {
            this.maxLength = maxLength;
        }

        public SimplSharpString ToSimplSharpString()
        {
            return value;
        }

        /// <summary>
        /// The host sets the text, cut to the input's maximum length, then runs its change handlers.
        /// </summary>
        public void SetValue(string text)
        {
            value = text.Length > maxLength ? text.Substring(0, maxLength) : text;
            InputChangeHandlerWrapper.RunAll(OnSerialChange);
        }
    }

    public class StringOutput
    {
        public StringOutput(uint index, SplusObject owner) { }

        public string Value { get; private set; } = "";

        public void UpdateValue(SimplSharpString text)
        {
            Value = text.ToString();
        }
    }

    public class StringParameter
    {
        private string value = "";

        public StringParameter(uint index, SplusObject owner) { }

        public void SetValue(string text)
        {
            value = text;
        }

        public override string ToString()
        {
            return value;
        }
    }

    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int number, bool first, bool second) { }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase(SplusObject owner) { }

        public void PopulateCustomAttributeList(bool populate) { }
    }

    public delegate string ResolveHostNameHandler(string hostName);

    public class SocketInfo
    {
        public SocketInfo(int count, SplusObject owner) { }

        public string ResolveHostName(string hostName)
        {
            return Dns.GetHostAddresses(hostName)[0].ToString();
        }
    }

    public static class InitialParametersClass
    {
        public static ResolveHostNameHandler ResolveHostName;
    }

    /// <summary>
    /// Base of a compiled SIMPL+ module. The host creates it, runs LogosSplusInitialize and
    /// LogosSimplSharpInitialize, gives the parameters their values, then runs FunctionMain.
    /// </summary>
    public abstract class SplusObject
    {
        private readonly string instanceName;

        public readonly Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        public readonly Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        public readonly Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        public readonly Dictionary<uint, StringInput> m_StringInputList = new Dictionary<uint, StringInput>();
        public readonly Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        public readonly Dictionary<uint, StringParameter> m_ParameterList = new Dictionary<uint, StringParameter>();

        protected SplusStructureBase NVRAM;

        protected SplusObject(string instanceName, string referenceId, CrestronStringEncoding encoding)
        {
            this.instanceName = instanceName;
        }

        public abstract object FunctionMain(object obj);

        public abstract void LogosSplusInitialize();

        public abstract void LogosSimplSharpInitialize();

        protected SplusExecutionContext SplusThreadStartCode(SignalEventArgs args)
        {
            return new SplusExecutionContext();
        }

        protected SplusExecutionContext SplusSimplSharpDelegateThreadStartCode()
        {
            return new SplusExecutionContext();
        }

        protected SplusExecutionContext SplusFunctionMainStartCode()
        {
            return new SplusExecutionContext();
        }

        protected void ObjectCatchHandler(Exception e)
        {
            ErrorLog.Error("{0}: {1}", instanceName, e);
        }

        protected void ObjectFinallyHandler() { }

        protected void ObjectFinallyHandler(SignalEventArgs args) { }
    }
}
