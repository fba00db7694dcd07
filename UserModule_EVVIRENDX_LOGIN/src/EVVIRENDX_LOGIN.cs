/*
 * Bridges a SIMPL+ program to a CyneTo.MainProg instance held in MAGEWELL: the module's signals
 * carry commands in and results out. LogosSplusInitialize creates the inputs, outputs and
 * parameters and attaches the handlers, and LogosSimplSharpInitialize creates MAGEWELL.
 * FunctionMain then waits and copies the host, username and password parameters into MAGEWELL. The
 * LOGIN and LOGOUT handlers read those fields through MAGEWELL's calls, so they depend on
 * FunctionMain having run first. Results come back as an analog status and a cookie string.
 */
using System;
using Crestron.SimplSharp;                          				// For Basic SIMPL#Pro classes
using Crestron.SimplSharpPro;                       				// For Basic SIMPL#Pro classes
using Crestron.SimplSharpPro.CrestronThread;        				// For Threading
using Crestron.SimplSharpPro.Diagnostics;		    				// For System Monitor Access
using Crestron.SimplSharpPro.DeviceSupport;         				// For Generic Device Support
using Crestron.SimplSharpPro.UI;
using CyneTo;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_EVVIRENDX_LOGIN
{
    public class UserModuleClass_EVVIRENDX_LOGIN : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        /// <summary>
        /// Inputs are numbered from 0. Analog and string outputs share one index sequence, so
        /// STATUS is 0 and COOKIE is 1. Parameters start at 10.
        /// </summary>
        private const uint ENABLE_DEBUG__DigitalInput__ = 0;
        private const uint LOGIN__DigitalInput__ = 1;
        private const uint LOGOUT__DigitalInput__ = 2;
        private const uint STATUS__AnalogSerialOutput__ = 0;
        private const uint COOKIE__AnalogSerialOutput__ = 1;
        private const uint HOSTIP__Parameter__ = 10;
        private const uint USERNAME__Parameter__ = 11;
        private const uint PASSWORD__Parameter__ = 12;
        
        DigitalInput ENABLE_DEBUG;
        DigitalInput LOGIN;
        DigitalInput LOGOUT;
        AnalogOutput STATUS;
        StringOutput COOKIE;
        MainProg MAGEWELL;
        StringParameter HOSTIP;
        StringParameter USERNAME;
        StringParameter PASSWORD;
        SplusNVRAM _SplusNVRAM;
        object ENABLE_DEBUG_OnChange_0(Object __EventInfo__)
        
            { 
            SignalEventArgs __eventInfo__ = (SignalEventArgs)__EventInfo__;
            // Every handler uses the same pattern: any exception goes to ObjectCatchHandler, and
            // ObjectFinallyHandler always runs with the event info.
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__eventInfo__);
                
                
                __context__.SourceCodeLine = 84;
                // Runs on each change of the input, so a push turns debugging on and a release
                // turns it off.
                MAGEWELL . pDebugging = (ushort) ( ENABLE_DEBUG  .Value  ) ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __eventInfo__ ); }
            return this;
            
        }
        
    object LOGIN_OnPush_1(Object __EventInfo__)
    
        { 
        SignalEventArgs __eventInfo__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__eventInfo__);
            
            
            __context__.SourceCodeLine = 88;
            // The status is written before the cookie is read, so COOKIE comes from sGetApiCookie
            // after sLogin has returned. The ushort cast would wrap a negative int result, turning
            // -1 into 65535.
            STATUS  .Value = (ushort) ( MAGEWELL.sLogin()  ) ; 
            __context__.SourceCodeLine = 89;
            // UpdateValue pushes the string out on COOKIE even when the text is the same as
            // before.
            COOKIE  .UpdateValue ( MAGEWELL . sGetApiCookie ( )  ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __eventInfo__ ); }
        return this;
        
    }
    
object LOGOUT_OnPush_2(Object __EventInfo__)

    { 
    SignalEventArgs __eventInfo__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__eventInfo__);
        
        
        __context__.SourceCodeLine = 94;
        // Only STATUS changes here, so COOKIE keeps the value from the last login.
        STATUS  .Value = (ushort) ( MAGEWELL.sLogout()  ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __eventInfo__ ); }
    return this;
    
}

public override object FunctionMain (object __obj__) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        
        
        __context__.SourceCodeLine = 99;
        // The delay comes before MAGEWELL is configured, so any push during this pause reaches
        // MAGEWELL before its host and credentials are set.
        Functions.Delay ( 100 ) ; 
        __context__.SourceCodeLine = 101;
        // Debugging is always on after startup regardless of the ENABLE_DEBUG input; only a later
        // change of that input changes it.
        MAGEWELL . pDebugging = 1 ; 
        __context__.SourceCodeLine = 103;
        // Each parameter is copied once at startup as a string, so later changes to a parameter do
        // not reach MAGEWELL.
        MAGEWELL.pHostIp = HOSTIP  .ToString ( ) ; 
        __context__.SourceCodeLine = 104;
        MAGEWELL.pUsername = USERNAME  .ToString ( ) ; 
        __context__.SourceCodeLine = 105;
        MAGEWELL.pPassword = PASSWORD  .ToString ( ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( ); }
    // Hands back the object it was given, unchanged.
    return __obj__;
    
}

public override void LogosSplusInitialize()
{
    // Each signal is built with its index and added to its list under that same index, so the two
    // numbers must stay equal.
    _SplusNVRAM = new SplusNVRAM(this);
    
    ENABLE_DEBUG = new DigitalInput( ENABLE_DEBUG__DigitalInput__, this );
    m_DigitalInputList.Add( ENABLE_DEBUG__DigitalInput__, ENABLE_DEBUG );
    
    LOGIN = new DigitalInput( LOGIN__DigitalInput__, this );
    m_DigitalInputList.Add( LOGIN__DigitalInput__, LOGIN );
    
    LOGOUT = new DigitalInput( LOGOUT__DigitalInput__, this );
    m_DigitalInputList.Add( LOGOUT__DigitalInput__, LOGOUT );
    
    STATUS = new AnalogOutput( STATUS__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( STATUS__AnalogSerialOutput__, STATUS );
    
    COOKIE = new StringOutput( COOKIE__AnalogSerialOutput__, this );
    m_StringOutputList.Add( COOKIE__AnalogSerialOutput__, COOKIE );
    
    HOSTIP = new StringParameter( HOSTIP__Parameter__, this );
    m_ParameterList.Add( HOSTIP__Parameter__, HOSTIP );
    
    USERNAME = new StringParameter( USERNAME__Parameter__, this );
    m_ParameterList.Add( USERNAME__Parameter__, USERNAME );
    
    PASSWORD = new StringParameter( PASSWORD__Parameter__, this );
    m_ParameterList.Add( PASSWORD__Parameter__, PASSWORD );
    
    
    // ENABLE_DEBUG's handler runs on each change; the others on the rising edge only, so
    // releases of LOGIN and LOGOUT do nothing.
    ENABLE_DEBUG.OnDigitalChange.Add( new InputChangeHandlerWrapper( ENABLE_DEBUG_OnChange_0, false ) );
    LOGIN.OnDigitalPush.Add( new InputChangeHandlerWrapper( LOGIN_OnPush_1, false ) );
    LOGOUT.OnDigitalPush.Add( new InputChangeHandlerWrapper( LOGOUT_OnPush_2, false ) );
    
    // SplusNVRAM has no members, so no values are kept here.
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
}

public override void LogosSimplSharpInitialize()
{
    // MAGEWELL is created here rather than in LogosSplusInitialize, and every handler and
    // FunctionMain uses it.
    MAGEWELL  = new CyneTo.MainProg();
    
    
}

/// <summary>
/// Passes the instance name, reference ID and string encoding straight to SplusObject.
/// </summary>
public UserModuleClass_EVVIRENDX_LOGIN ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}




/// <summary>
/// Gives an integer answer for SIMPL+ code: 1 for null, 0 otherwise.
/// </summary>
public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }

/// <summary>
/// A structure with no fields, used only as the NVRAM object set up in LogosSplusInitialize.
/// </summary>
[SplusStructAttribute(-1, true, false)]
public class SplusNVRAM : SplusStructureBase
{

    public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
    
    
};

/// <summary>
/// Hides CEvent's bool-returning methods behind versions that return 1 for true and 0 for false.
/// </summary>
public class __CEvent__ : CEvent
	{
	/// <summary>
	/// CEvent constructor
	/// </summary>
	public __CEvent__() : base() {}
	
	/// <summary>
	/// Close Method
	/// </summary>
	public new void Close ()
	{
		base.Close ();
	}
	
	/// <summary>
	/// Reset Method
	/// </summary>
	public new int Reset()
	{
		// For example, a successful base Reset returns true, so this returns 1.
		return (base.Reset() == true) ? 1 : 0;
	}
	
	/// <summary>
	/// Set Method
	/// </summary>
	public new int Set()
	{
		return (base.Set() == true) ? 1 : 0;
	}
	
	/// <summary>
	/// Wait Method
	/// </summary>
	public new int Wait( int timeOutInMs )
	{
		// Returns 0 when base.Wait returns false for the given timeOutInMs.
		return (base.Wait( timeOutInMs ) == true) ? 1 : 0;
	}
	
	
	}

/// <summary>
/// Wraps CMutex the same way as __CEvent__, turning WaitForMutex's bool into 1 or 0.
/// </summary>
public class __CMutex__ : CMutex
	{
	/// <summary>
	/// CMutex constructor
	/// </summary>
	public __CMutex__() : base() {}
	
	/// <summary>
	/// Close Method
	/// </summary>
	public new void Close ()
	{
		base.Close ();
	}
	
	/// <summary>
	/// ReleaseMutex Method
	/// </summary>
	public new void ReleaseMutex ()
	{
		// Only forwards to the base ReleaseMutex. The new keyword hides the base method when it is
		// called through this type.
		base.ReleaseMutex ();
	}
	
	/// <summary>
	/// WaitForMutex Method
	/// </summary>
	public new int WaitForMutex()
	{
		// Returns 1 when base.WaitForMutex returns true and 0 otherwise.
		return (base.WaitForMutex() == true) ? 1 : 0;
	}
	
	
	}
	}
}
