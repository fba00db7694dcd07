/*
 * Connects control-system signals to a CyneTo.MainProg object named TALDEVAN and carries device
 * details back. TALDEVAN is created in LogosSimplSharpInitialize. LogosSplusInitialize builds and
 * indexes every signal and attaches the three input handlers. FunctionMain turns debugging on,
 * passes the HOSTIP parameter and registers DEVICEINFOFUNCTION as TALDEVAN's device-info callback.
 * A DEVICE_INFO push reports the result of sDeviceInfo on STATUS, each COOKIE change is forwarded
 * to sSetApiCookie, and ENABLE_DEBUG is mirrored into pDebugging. Whenever the callback is
 * invoked, the record's text fields fill the string outputs and its feature fields set the digital
 * outputs.
 */
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;

using System;
using Crestron.SimplSharp;
using Crestron.SimplSharpPro;
using Crestron.SimplSharpPro.CrestronThread;
using Crestron.SimplSharpPro.Diagnostics;
using Amib.Threading;
using Crestron.SimplSharpPro.DeviceSupport;
using CyneTo;

namespace UserModule_EVVIRENDX_DEVICEINFO
{
        /// <summary>
        /// One module instance: its signal objects, its own TALDEVAN object, and the handlers and
        /// callback that move values between them.
        /// </summary>
        public class UserModuleClass_EVVIRENDX_DEVICEINFO : SplusObject
        {
            /// <summary>
            /// Being static, this one lock object is shared by every instance of this module class
            /// in the program, not held per instance.
            /// </summary>
            static CCriticalSection g_criticalSection = new CCriticalSection();
            
            
            Crestron.Logos.SplusObjects.DigitalInput ENABLE_DEBUG;
            /// <summary>
            /// Only the rising edge is acted on, because its handler is registered for pushes;
            /// releasing the input does nothing.
            /// </summary>
            Crestron.Logos.SplusObjects.DigitalInput DEVICE_INFO;
            /// <summary>
            /// Holds at most 256 characters, the capacity given when it is created, and each new
            /// value is forwarded whole to TALDEVAN.
            /// </summary>
            Crestron.Logos.SplusObjects.StringInput COOKIE;
            /// <summary>
            /// These twelve feature flags are written only inside DEVICEINFOFUNCTION, so each keeps
            /// its last state until the next callback arrives.
            /// </summary>
            Crestron.Logos.SplusObjects.DigitalOutput SUPPORT_USBC_NAME_OUTPUT;
            Crestron.Logos.SplusObjects.DigitalOutput SUPPORT_TIME_ZONE_OUTPUT;
            Crestron.Logos.SplusObjects.DigitalOutput SUPPORT_NTP_OUTPUT;
            Crestron.Logos.SplusObjects.DigitalOutput SUPPORT_4G_OUTPUT;
            Crestron.Logos.SplusObjects.DigitalOutput SUPPORT_STATION_OUTPUT;
            Crestron.Logos.SplusObjects.DigitalOutput SUPPORT_AP_OUTPUT;
            Crestron.Logos.SplusObjects.DigitalOutput SUPPORT_ONLINE_UPGRADE_OUTPUT;
            Crestron.Logos.SplusObjects.DigitalOutput SUPPORT_SC_CONTROL_OUTPUT;
            Crestron.Logos.SplusObjects.DigitalOutput SUPPORT_IF_PRIO_OUTPUT;
            Crestron.Logos.SplusObjects.DigitalOutput SUPPORT_USB_NCM_OUTPUT;
            Crestron.Logos.SplusObjects.DigitalOutput SUPPORT_WIFI_MUTEX_OUTPUT;
            Crestron.Logos.SplusObjects.DigitalOutput SUPPORT_IPV6_OUTPUT;
            /// <summary>
            /// Written only on a DEVICE_INFO push, with the value returned by sDeviceInfo narrowed
            /// to ushort.
            /// </summary>
            Crestron.Logos.SplusObjects.AnalogOutput STATUS;
            /// <summary>
            /// Like the flags, these eight text outputs are written only by the callback and keep
            /// their previous text between callbacks.
            /// </summary>
            Crestron.Logos.SplusObjects.StringOutput DEVICE_NAME_OUTPUT;
            Crestron.Logos.SplusObjects.StringOutput PRODUCT_ID_OUTPUT;
            Crestron.Logos.SplusObjects.StringOutput PRODUCT_NAME_OUTPUT;
            Crestron.Logos.SplusObjects.StringOutput HARDWARE_REV_OUTPUT;
            Crestron.Logos.SplusObjects.StringOutput SERIAL_NUMBER_OUTPUT;
            Crestron.Logos.SplusObjects.StringOutput FIRMWARE_VER_OUTPUT;
            Crestron.Logos.SplusObjects.StringOutput FIRMWARE_NAME_OUTPUT;
            Crestron.Logos.SplusObjects.StringOutput BUILD_TIME_OUTPUT;
            /// <summary>
            /// Read once in FunctionMain, so TALDEVAN keeps the host address it had at startup;
            /// pHostIp is not assigned anywhere else here.
            /// </summary>
            StringParameter HOSTIP;
            /// <summary>
            /// Each module instance owns a separate library object, and the handlers and the
            /// callback of that instance all act on it.
            /// </summary>
            CyneTo.MainProg TALDEVAN;
            
            /// <summary>
            /// Runs when TALDEVAN invokes DeviceInfoCallBack. It has no signal event to pass, so it
            /// enters through the delegate start code rather than the signal one. With no catch
            /// block, an exception such as one from a null ARG runs ObjectFinallyHandler and then
            /// propagates to whatever invoked the callback.
            /// </summary>
            public void DEVICEINFOFUNCTION ( CyneTo.DeviceInfoArg ARG ) 
                { 
                try
                {
                    SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
                    __context__.SourceCodeLine = 80;
                    // The eight text fields are written first and the feature flags after them, so
                    // if one text write throws, no flag is updated for that callback.
                    DEVICE_NAME_OUTPUT  .UpdateValue ( ARG . deviceName  ) ; 
                    __context__.SourceCodeLine = 81;
                    PRODUCT_ID_OUTPUT  .UpdateValue ( ARG . productId  ) ; 
                    __context__.SourceCodeLine = 82;
                    PRODUCT_NAME_OUTPUT  .UpdateValue ( ARG . productName  ) ; 
                    __context__.SourceCodeLine = 83;
                    HARDWARE_REV_OUTPUT  .UpdateValue ( ARG . hardwareRev  ) ; 
                    __context__.SourceCodeLine = 84;
                    SERIAL_NUMBER_OUTPUT  .UpdateValue ( ARG . serialNumber  ) ; 
                    __context__.SourceCodeLine = 85;
                    FIRMWARE_VER_OUTPUT  .UpdateValue ( ARG . firmwareVer  ) ; 
                    __context__.SourceCodeLine = 86;
                    FIRMWARE_NAME_OUTPUT  .UpdateValue ( ARG . firmwareName  ) ; 
                    __context__.SourceCodeLine = 87;
                    BUILD_TIME_OUTPUT  .UpdateValue ( ARG . buildTime  ) ; 
                    __context__.SourceCodeLine = 89;
                    // Each feature field drives its digital output: a nonzero value drives it high
                    // and zero drives it low.
                    SUPPORT_USBC_NAME_OUTPUT  .Value = ARG.supportUsbcName ; 
                    __context__.SourceCodeLine = 90;
                    SUPPORT_TIME_ZONE_OUTPUT  .Value = ARG.supportTimezone ; 
                    __context__.SourceCodeLine = 91;
                    SUPPORT_NTP_OUTPUT  .Value = ARG.supportNtp ; 
                    __context__.SourceCodeLine = 92;
                    SUPPORT_4G_OUTPUT  .Value = ARG.support4G ; 
                    __context__.SourceCodeLine = 93;
                    SUPPORT_STATION_OUTPUT  .Value = ARG.supportStation ; 
                    __context__.SourceCodeLine = 94;
                    SUPPORT_AP_OUTPUT  .Value = ARG.supportAp ; 
                    __context__.SourceCodeLine = 95;
                    SUPPORT_ONLINE_UPGRADE_OUTPUT  .Value = ARG.supportOnlineUpgrade ; 
                    __context__.SourceCodeLine = 96;
                    SUPPORT_SC_CONTROL_OUTPUT  .Value = ARG.supportScControl ; 
                    __context__.SourceCodeLine = 97;
                    SUPPORT_IF_PRIO_OUTPUT  .Value = ARG.supportIfPrio ; 
                    __context__.SourceCodeLine = 98;
                    SUPPORT_USB_NCM_OUTPUT  .Value = ARG.supportUsbNcm ; 
                    __context__.SourceCodeLine = 99;
                    SUPPORT_WIFI_MUTEX_OUTPUT  .Value = ARG.supportWifiMutex ; 
                    __context__.SourceCodeLine = 100;
                    SUPPORT_IPV6_OUTPUT  .Value = ARG.supportIpv6 ; 
                    
                    
                }
                
                finally { ObjectFinallyHandler(); }
                
            }
            
        /// <summary>
        /// Any exception here is passed to ObjectCatchHandler instead of escaping. Returning this
        /// satisfies the object-returning signature that InputChangeHandlerWrapper expects.
        /// </summary>
        private object ENABLE_DEBUG_OnChange_0 ( Object __EventInfo__ ) 
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 105;
                // This runs on each change of ENABLE_DEBUG, so a push turns debugging on and a
                // release turns it off.
                TALDEVAN . pDebugging = (ushort) ( ENABLE_DEBUG  .Value ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            
        }
        
    /// <summary>
    /// Runs only on the rising edge of DEVICE_INFO, so holding the input high triggers one request
    /// and not a stream of them.
    /// </summary>
    private object DEVICE_INFO_OnPush_1 ( Object __EventInfo__ ) 
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 109;
                // The cast narrows whatever integer sDeviceInfo returns. If it returns an int, a
                // value of -1 would show on STATUS as 65535, and 65536 would show as 0.
                STATUS . Value = (ushort) ( TALDEVAN . sDeviceInfo ( ) ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            
        }
        
    /// <summary>
    /// Fires on every serial change of COOKIE, including a change to an empty string, which is
    /// forwarded like any other value.
    /// </summary>
    private object COOKIE_OnChange_2 ( Object __EventInfo__ ) 
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 114;
                // The signal's text is converted to a .NET string before the call, so TALDEVAN
                // receives a plain string rather than the signal object.
                TALDEVAN . sSetApiCookie ( COOKIE . ToSimplSharpString() ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__SignalEventArg__); }
            return this;
            
        }
        
    public override object FunctionMain (  object __obj__ ) 
        { 
        try
        {
            SplusExecutionContext __context__ = SplusFunctionMainStartCode();
            __context__.SourceCodeLine = 119;
            // Pauses before TALDEVAN is configured; the three settings below are made only after
            // this wait.
            Functions.Delay ( 100 ) ; 
            __context__.SourceCodeLine = 121;
            // Debugging starts on whatever ENABLE_DEBUG reads. It only follows the input after
            // that input next changes, because the change handler is the only other place that
            // writes pDebugging.
            TALDEVAN . pDebugging = 1 ; 
            __context__.SourceCodeLine = 123;
            // Copies the parameter's current text. A later edit to HOSTIP is not seen, since this
            // is the only place that reads it.
            TALDEVAN . pHostIp = ( HOSTIP .ToString() ) ; 
            __context__.SourceCodeLine = 125;
            // Set last, after debugging and the host address. Until this line runs,
            // DEVICEINFOFUNCTION is not attached to TALDEVAN, so no device-info record can reach
            // the outputs.
            TALDEVAN . DeviceInfoCallBack = new MainProg . DelegateDeviceInfo ( DEVICEINFOFUNCTION ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        
        return __obj__;
        }
        
    /// <summary>
    /// Maps a reference to an integer flag: 1 for null and 0 for anything else. For example,
    /// IsNull(TALDEVAN) gives 0 once LogosSimplSharpInitialize has run.
    /// </summary>
    public int IsNull( object obj ) {
        if( obj == null )
            return 1;
        else
            return 0;
        }
        
    public override void LogosSplusInitialize()
    {
        // Makes the module's host-name resolution available through InitialParametersClass before
        // any signals are created.
        SocketInfo __socketinfo__ = new SocketInfo( 1, this );
        InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
        _SplusNVRAM = new SplusNVRAM( this );
        
        // Each signal is built with its index constant and then added to the matching list under
        // that same constant, so a signal's constant serves as both its position and its key.
        ENABLE_DEBUG = new Crestron.Logos.SplusObjects.DigitalInput( ENABLE_DEBUG__DigitalInput__, this );
        m_DigitalInputList.Add( ENABLE_DEBUG__DigitalInput__, ENABLE_DEBUG );
        
        DEVICE_INFO = new Crestron.Logos.SplusObjects.DigitalInput( DEVICE_INFO__DigitalInput__, this );
        m_DigitalInputList.Add( DEVICE_INFO__DigitalInput__, DEVICE_INFO );
        
        SUPPORT_USBC_NAME_OUTPUT = new Crestron.Logos.SplusObjects.DigitalOutput( SUPPORT_USBC_NAME_OUTPUT__DigitalOutput__, this );
        m_DigitalOutputList.Add( SUPPORT_USBC_NAME_OUTPUT__DigitalOutput__, SUPPORT_USBC_NAME_OUTPUT );
        
        SUPPORT_TIME_ZONE_OUTPUT = new Crestron.Logos.SplusObjects.DigitalOutput( SUPPORT_TIME_ZONE_OUTPUT__DigitalOutput__, this );
        m_DigitalOutputList.Add( SUPPORT_TIME_ZONE_OUTPUT__DigitalOutput__, SUPPORT_TIME_ZONE_OUTPUT );
        
        SUPPORT_NTP_OUTPUT = new Crestron.Logos.SplusObjects.DigitalOutput( SUPPORT_NTP_OUTPUT__DigitalOutput__, this );
        m_DigitalOutputList.Add( SUPPORT_NTP_OUTPUT__DigitalOutput__, SUPPORT_NTP_OUTPUT );
        
        SUPPORT_4G_OUTPUT = new Crestron.Logos.SplusObjects.DigitalOutput( SUPPORT_4G_OUTPUT__DigitalOutput__, this );
        m_DigitalOutputList.Add( SUPPORT_4G_OUTPUT__DigitalOutput__, SUPPORT_4G_OUTPUT );
        
        SUPPORT_STATION_OUTPUT = new Crestron.Logos.SplusObjects.DigitalOutput( SUPPORT_STATION_OUTPUT__DigitalOutput__, this );
        m_DigitalOutputList.Add( SUPPORT_STATION_OUTPUT__DigitalOutput__, SUPPORT_STATION_OUTPUT );
        
        SUPPORT_AP_OUTPUT = new Crestron.Logos.SplusObjects.DigitalOutput( SUPPORT_AP_OUTPUT__DigitalOutput__, this );
        m_DigitalOutputList.Add( SUPPORT_AP_OUTPUT__DigitalOutput__, SUPPORT_AP_OUTPUT );
        
        SUPPORT_ONLINE_UPGRADE_OUTPUT = new Crestron.Logos.SplusObjects.DigitalOutput( SUPPORT_ONLINE_UPGRADE_OUTPUT__DigitalOutput__, this );
        m_DigitalOutputList.Add( SUPPORT_ONLINE_UPGRADE_OUTPUT__DigitalOutput__, SUPPORT_ONLINE_UPGRADE_OUTPUT );
        
        SUPPORT_SC_CONTROL_OUTPUT = new Crestron.Logos.SplusObjects.DigitalOutput( SUPPORT_SC_CONTROL_OUTPUT__DigitalOutput__, this );
        m_DigitalOutputList.Add( SUPPORT_SC_CONTROL_OUTPUT__DigitalOutput__, SUPPORT_SC_CONTROL_OUTPUT );
        
        SUPPORT_IF_PRIO_OUTPUT = new Crestron.Logos.SplusObjects.DigitalOutput( SUPPORT_IF_PRIO_OUTPUT__DigitalOutput__, this );
        m_DigitalOutputList.Add( SUPPORT_IF_PRIO_OUTPUT__DigitalOutput__, SUPPORT_IF_PRIO_OUTPUT );
        
        SUPPORT_USB_NCM_OUTPUT = new Crestron.Logos.SplusObjects.DigitalOutput( SUPPORT_USB_NCM_OUTPUT__DigitalOutput__, this );
        m_DigitalOutputList.Add( SUPPORT_USB_NCM_OUTPUT__DigitalOutput__, SUPPORT_USB_NCM_OUTPUT );
        
        SUPPORT_WIFI_MUTEX_OUTPUT = new Crestron.Logos.SplusObjects.DigitalOutput( SUPPORT_WIFI_MUTEX_OUTPUT__DigitalOutput__, this );
        m_DigitalOutputList.Add( SUPPORT_WIFI_MUTEX_OUTPUT__DigitalOutput__, SUPPORT_WIFI_MUTEX_OUTPUT );
        
        SUPPORT_IPV6_OUTPUT = new Crestron.Logos.SplusObjects.DigitalOutput( SUPPORT_IPV6_OUTPUT__DigitalOutput__, this );
        m_DigitalOutputList.Add( SUPPORT_IPV6_OUTPUT__DigitalOutput__, SUPPORT_IPV6_OUTPUT );
        
        // STATUS and the string outputs share one output numbering. That is why STATUS takes index
        // 0 and the eight string outputs take 1 through 8.
        STATUS = new Crestron.Logos.SplusObjects.AnalogOutput( STATUS__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( STATUS__AnalogSerialOutput__, STATUS );
        
        // The 256 passed here is the input's capacity, which limits how much of a cookie is
        // forwarded to sSetApiCookie.
        COOKIE = new Crestron.Logos.SplusObjects.StringInput( COOKIE__AnalogSerialInput__, 256, this );
        m_StringInputList.Add( COOKIE__AnalogSerialInput__, COOKIE );
        
        DEVICE_NAME_OUTPUT = new Crestron.Logos.SplusObjects.StringOutput( DEVICE_NAME_OUTPUT__AnalogSerialOutput__, this );
        m_StringOutputList.Add( DEVICE_NAME_OUTPUT__AnalogSerialOutput__, DEVICE_NAME_OUTPUT );
        
        PRODUCT_ID_OUTPUT = new Crestron.Logos.SplusObjects.StringOutput( PRODUCT_ID_OUTPUT__AnalogSerialOutput__, this );
        m_StringOutputList.Add( PRODUCT_ID_OUTPUT__AnalogSerialOutput__, PRODUCT_ID_OUTPUT );
        
        PRODUCT_NAME_OUTPUT = new Crestron.Logos.SplusObjects.StringOutput( PRODUCT_NAME_OUTPUT__AnalogSerialOutput__, this );
        m_StringOutputList.Add( PRODUCT_NAME_OUTPUT__AnalogSerialOutput__, PRODUCT_NAME_OUTPUT );
        
        HARDWARE_REV_OUTPUT = new Crestron.Logos.SplusObjects.StringOutput( HARDWARE_REV_OUTPUT__AnalogSerialOutput__, this );
        m_StringOutputList.Add( HARDWARE_REV_OUTPUT__AnalogSerialOutput__, HARDWARE_REV_OUTPUT );
        
        SERIAL_NUMBER_OUTPUT = new Crestron.Logos.SplusObjects.StringOutput( SERIAL_NUMBER_OUTPUT__AnalogSerialOutput__, this );
        m_StringOutputList.Add( SERIAL_NUMBER_OUTPUT__AnalogSerialOutput__, SERIAL_NUMBER_OUTPUT );
        
        FIRMWARE_VER_OUTPUT = new Crestron.Logos.SplusObjects.StringOutput( FIRMWARE_VER_OUTPUT__AnalogSerialOutput__, this );
        m_StringOutputList.Add( FIRMWARE_VER_OUTPUT__AnalogSerialOutput__, FIRMWARE_VER_OUTPUT );
        
        FIRMWARE_NAME_OUTPUT = new Crestron.Logos.SplusObjects.StringOutput( FIRMWARE_NAME_OUTPUT__AnalogSerialOutput__, this );
        m_StringOutputList.Add( FIRMWARE_NAME_OUTPUT__AnalogSerialOutput__, FIRMWARE_NAME_OUTPUT );
        
        BUILD_TIME_OUTPUT = new Crestron.Logos.SplusObjects.StringOutput( BUILD_TIME_OUTPUT__AnalogSerialOutput__, this );
        m_StringOutputList.Add( BUILD_TIME_OUTPUT__AnalogSerialOutput__, BUILD_TIME_OUTPUT );
        
        // HOSTIP is a parameter, so it is added to the parameter list and attached to no change
        // handler.
        HOSTIP = new Crestron.Logos.SplusObjects.StringParameter( HOSTIP__Parameter__, this );
        m_ParameterList.Add( HOSTIP__Parameter__, HOSTIP );
        
        
        // Handlers are attached only after every signal exists. ENABLE_DEBUG reacts to both edges,
        // DEVICE_INFO only to pushes, and COOKIE to each serial change.
        ENABLE_DEBUG.OnDigitalChange.Add( new InputChangeHandlerWrapper( ENABLE_DEBUG_OnChange_0, false ) );
        DEVICE_INFO.OnDigitalPush.Add( new InputChangeHandlerWrapper( DEVICE_INFO_OnPush_1, false ) );
        COOKIE.OnSerialChange.Add( new InputChangeHandlerWrapper( COOKIE_OnChange_2, false ) );
        
        // The NVRAM structure declares no fields, so filling its attribute list records nothing
        // for this module to keep across restarts.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
    public override void LogosSimplSharpInitialize()
    {
        // The library object is created here, before FunctionMain and the signal handlers run.
        // Every handler dereferences TALDEVAN without a null check.
        TALDEVAN = new CyneTo.MainProg();
        
    }
    
    /// <summary>
    /// Passes the instance name, reference ID and string encoding to the base class; all signal
    /// setup happens in LogosSplusInitialize instead.
    /// </summary>
    public UserModuleClass_EVVIRENDX_DEVICEINFO ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    
    
    
    /// <summary>
    /// Indexes restart at 0 for each signal kind: two digital inputs, one string input, twelve
    /// digital outputs, and nine analog or string outputs. HOSTIP alone uses 10.
    /// </summary>
    const uint ENABLE_DEBUG__DigitalInput__ = 0;
    const uint DEVICE_INFO__DigitalInput__ = 1;
    const uint COOKIE__AnalogSerialInput__ = 0;
    const uint SUPPORT_USBC_NAME_OUTPUT__DigitalOutput__ = 0;
    const uint SUPPORT_TIME_ZONE_OUTPUT__DigitalOutput__ = 1;
    const uint SUPPORT_NTP_OUTPUT__DigitalOutput__ = 2;
    const uint SUPPORT_4G_OUTPUT__DigitalOutput__ = 3;
    const uint SUPPORT_STATION_OUTPUT__DigitalOutput__ = 4;
    const uint SUPPORT_AP_OUTPUT__DigitalOutput__ = 5;
    const uint SUPPORT_ONLINE_UPGRADE_OUTPUT__DigitalOutput__ = 6;
    const uint SUPPORT_SC_CONTROL_OUTPUT__DigitalOutput__ = 7;
    const uint SUPPORT_IF_PRIO_OUTPUT__DigitalOutput__ = 8;
    const uint SUPPORT_USB_NCM_OUTPUT__DigitalOutput__ = 9;
    const uint SUPPORT_WIFI_MUTEX_OUTPUT__DigitalOutput__ = 10;
    const uint SUPPORT_IPV6_OUTPUT__DigitalOutput__ = 11;
    const uint STATUS__AnalogSerialOutput__ = 0;
    const uint DEVICE_NAME_OUTPUT__AnalogSerialOutput__ = 1;
    const uint PRODUCT_ID_OUTPUT__AnalogSerialOutput__ = 2;
    const uint PRODUCT_NAME_OUTPUT__AnalogSerialOutput__ = 3;
    const uint HARDWARE_REV_OUTPUT__AnalogSerialOutput__ = 4;
    const uint SERIAL_NUMBER_OUTPUT__AnalogSerialOutput__ = 5;
    const uint FIRMWARE_VER_OUTPUT__AnalogSerialOutput__ = 6;
    const uint FIRMWARE_NAME_OUTPUT__AnalogSerialOutput__ = 7;
    const uint BUILD_TIME_OUTPUT__AnalogSerialOutput__ = 8;
    const uint HOSTIP__Parameter__ = 10;
    
    /// <summary>
    /// Declares no fields, so an instance carries only what SplusStructureBase provides.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) { }
        
    }
    
    /// <summary>
    /// Assigned in LogosSplusInitialize and then also exposed through the inherited NVRAM member.
    /// </summary>
    SplusNVRAM _SplusNVRAM = null;
    
    /// <summary>
    /// Exposes CEvent with integer results: each bool-returning call gives 1 for true and 0 for
    /// false. For example, a Wait that times out returns 0.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() : base() {}
        public void Close() { base.Close(); }
        public int Reset() { return base.Reset() ? 1 : 0; }
        public int Set() { return base.Set() ? 1 : 0; }
        public int Wait( int timeOutInMs ){ return base.Wait( timeOutInMs ) ? 1 : 0; }
    }
    /// <summary>
    /// Wraps CMutex the same way, so WaitForMutex reports 1 when the mutex is obtained and 0 when
    /// it is not.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() : base() {}
        public void Close() { base.Close(); }
        public void ReleaseMutex() { base.ReleaseMutex(); }
        public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
    }
}

}
