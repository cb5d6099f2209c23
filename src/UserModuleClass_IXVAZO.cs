/*
 * Splits a serial stream arriving on one buffered input into two kinds of outgoing traffic. Each
 * time the buffer changes, a message ending in "]" plus CR LF is treated as addressed to a zone:
 * the text before "[" loses a fixed-length tag, the remaining digits give a zone number, and the
 * whole message, terminator included, goes to that numbered port output. Any other message ending
 * in CR LF goes to the single main output. The buffered text is cleared at the end of every change
 * event, so it never carries over between events.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_IXVAZO
{
    public class UserModuleClass_IXVAZO : Crestron.Logos.SplusObjects.SplusObject
    {
        private const uint FM_SWT_MOD___DOLLAR____AnalogSerialInput__ = 0;
        private const uint TO_MAIN___DOLLAR____AnalogSerialOutput__ = 0;
        private const uint TO_COMPORT_MOD___DOLLAR____AnalogSerialOutput__ = 1;
        /// <summary>
        /// The nonvolatile structure declares no members, so nothing is stored in it.
        /// </summary>
        [Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : Crestron.Logos.SplusObjects.SplusStructureBase
        {

            public SplusNVRAM( Crestron.Logos.SplusObjects.SplusObject __caller__ ) : base( __caller__ ) {}

        }
        
        SplusNVRAM _SplusNVRAM = null;
        
        Crestron.Logos.SplusObjects.BufferInput FM_SWT_MOD___DOLLAR__;
        Crestron.Logos.SplusObjects.StringOutput TO_MAIN___DOLLAR__;
        Crestron.Logos.SplusObjects.InOutArray<Crestron.Logos.SplusObjects.StringOutput> TO_COMPORT_MOD___DOLLAR__;
        /// <summary>
        /// Receives the tag characters stripped from the front of STEMP; its content is not read
        /// afterwards.
        /// </summary>
        Crestron.Logos.SplusObjects.CrestronString SJUNK__DOLLAR__;
        /// <summary>
        /// Holds the message prefix before "[", then only the zone digits once the tag is removed.
        /// </summary>
        Crestron.Logos.SplusObjects.CrestronString STEMP__DOLLAR__;
        ushort NLEN = 0;
        /// <summary>
        /// As a field, NSTART keeps its last value between events and starts at 0, so a zone
        /// message matching neither tag reuses whatever tag length was set before.
        /// </summary>
        ushort NSTART = 0;
        ushort NZONE = 0;
        object FM_SWT_MOD___DOLLAR___OnChange_0 ( Object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                Crestron.Logos.SplusObjects.SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                __context__.SourceCodeLine = 33;
                // Find returns a 1-based position or 0, and TestForTrue treats any nonzero value
                // as true, so this branch runs only when a "]" plus CR LF terminator is present.
                if ( Crestron.Logos.SplusLibrary.Functions.TestForTrue  ( ( Crestron.Logos.SplusLibrary.Functions.Find( "]\r\n" , FM_SWT_MOD___DOLLAR__ ) ) ) ) 
                    { 
                    __context__.SourceCodeLine = 35;
                    // "RS232Zone" is nine characters and "#*PORT" is six, so each NSTART value is
                    // exactly the tag length to strip; FindNoCase ignores letter case.
                    if ( Crestron.Logos.SplusLibrary.Functions.TestForTrue  ( ( Crestron.Logos.SplusLibrary.Functions.FindNoCase( "RS232Zone" , FM_SWT_MOD___DOLLAR__ ) ) ) ) 
                        { 
                        __context__.SourceCodeLine = 36;
                        NSTART = 9 ; 
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 37;
                        if ( Crestron.Logos.SplusLibrary.Functions.TestForTrue  ( ( Crestron.Logos.SplusLibrary.Functions.FindNoCase( "#*PORT" , FM_SWT_MOD___DOLLAR__ ) ) ) ) 
                            { 
                            __context__.SourceCodeLine = 38;
                            NSTART = 6 ; 
                            } 
                        
                        } 
                    
                    __context__.SourceCodeLine = 40;
                    // Because Find is 1-based, subtracting one gives the length of the text before
                    // "[". Example: "RS232Zone3[x]\r\n" has "[" at 11, so NLEN is 10 and STEMP
                    // becomes "RS232Zone3".
                    NLEN = (ushort) ((Crestron.Logos.SplusLibrary.Functions.Find( "[" , FM_SWT_MOD___DOLLAR__) - 1)) ; 
                    __context__.SourceCodeLine = 41;
                    STEMP__DOLLAR__  .UpdateValue ( Crestron.Logos.SplusLibrary.Functions.Left( FM_SWT_MOD___DOLLAR__ , NLEN )  ) ; 
                    __context__.SourceCodeLine = 42;
                    // Remove with a count takes the first NSTART characters out of STEMP and
                    // returns them, leaving only the digits behind; in the example, removing 9
                    // leaves "3".
                    SJUNK__DOLLAR__  .UpdateValue ( Crestron.Logos.SplusLibrary.Functions.Remove ( NSTART, STEMP__DOLLAR__ )  ) ; 
                    __context__.SourceCodeLine = 43;
                    // Example: "#*PORT12[x]\r\n" has "[" at 9, giving NLEN 8, STEMP "#*PORT12",
                    // then "12" after removing 6, so NZONE is 12.
                    NZONE = (ushort) (Crestron.Logos.SplusLibrary.Functions.Atoi( STEMP__DOLLAR__ )) ; 
                    __context__.SourceCodeLine = 45;
                    // Remove with a delimiter returns everything up to and including the first
                    // "]\r\n", so the port output receives the full message with its terminator;
                    // the port outputs are numbered 1 to 32.
                    TO_COMPORT_MOD___DOLLAR__[ NZONE ] . UpdateValue ( Crestron.Logos.SplusLibrary.Functions.Remove( "]\r\n" , FM_SWT_MOD___DOLLAR__ )  ) ; 
                    __context__.SourceCodeLine = 46;
                    // Clearing also discards any text that followed the first terminator in the
                    // buffer.
                    Crestron.Logos.SplusLibrary.Functions.ClearBuffer (  FM_SWT_MOD___DOLLAR__  ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 49;
                    if ( Crestron.Logos.SplusLibrary.Functions.TestForTrue  ( ( Crestron.Logos.SplusLibrary.Functions.Find( "\r\n" , FM_SWT_MOD___DOLLAR__ ) ) ) ) 
                        { 
                        __context__.SourceCodeLine = 51;
                        // Sends everything through the first CR LF, terminator included, to the
                        // main output.
                        TO_MAIN___DOLLAR__  .UpdateValue ( Crestron.Logos.SplusLibrary.Functions.Remove( "\r\n" , FM_SWT_MOD___DOLLAR__ )  ) ; 
                        __context__.SourceCodeLine = 52;
                        Crestron.Logos.SplusLibrary.Functions.ClearBuffer (  FM_SWT_MOD___DOLLAR__  ) ; 
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 56;
                        // Text with no CR LF yet is dropped here instead of being kept for the
                        // next change.
                        Crestron.Logos.SplusLibrary.Functions.ClearBuffer (  FM_SWT_MOD___DOLLAR__  ) ; 
                        }
                    
                    }
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            }
            
        public override object FunctionMain ( object __obj__ )
        
            { 
            try
            {
                SplusExecutionContext __context__ = SplusFunctionMainStartCode();
                
                __context__.SourceCodeLine = 62;
                // FunctionMain only waits for initialization; all message handling happens in the
                // change handler.
                WaitForInitializationComplete ( ) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( ); }
            return __obj__;
            }
            
        public override void LogosSplusInitialize()
        {
            SocketInfo __socketinfo__ = new SocketInfo( 1, this );
            InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
            _SplusNVRAM = new SplusNVRAM( this );
            
            // Both working strings are sized for at most 12 characters.
            SJUNK__DOLLAR__  = new Crestron.Logos.SplusObjects.CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingANSI, 12, this );
            STEMP__DOLLAR__  = new Crestron.Logos.SplusObjects.CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingANSI, 12, this );
            TO_MAIN___DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( TO_MAIN___DOLLAR____AnalogSerialOutput__, this );
            m_StringOutputList.Add( TO_MAIN___DOLLAR____AnalogSerialOutput__, TO_MAIN___DOLLAR__ );
            
            // The array is used from index 1: the loop fills slots 1 to 32, registered under
            // output keys 1 to 32 after the main output's key 0.
            TO_COMPORT_MOD___DOLLAR__  = new InOutArray<StringOutput>( 32, this );
            for( uint i = 0; i < 32; i++ )
            {
                TO_COMPORT_MOD___DOLLAR__[i+1] = new Crestron.Logos.SplusObjects.StringOutput( TO_COMPORT_MOD___DOLLAR____AnalogSerialOutput__ + i, this );
                m_StringOutputList.Add( TO_COMPORT_MOD___DOLLAR____AnalogSerialOutput__ + i, TO_COMPORT_MOD___DOLLAR__[i+1] );
            }
            
            // The input buffer holds up to 256 characters before the handler clears it.
            FM_SWT_MOD___DOLLAR__ = new Crestron.Logos.SplusObjects.BufferInput( FM_SWT_MOD___DOLLAR____AnalogSerialInput__, 256, this );
            m_StringInputList.Add( FM_SWT_MOD___DOLLAR____AnalogSerialInput__, FM_SWT_MOD___DOLLAR__ );
            
            
            // Registers the handler so every serial change on the input runs it.
            FM_SWT_MOD___DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( FM_SWT_MOD___DOLLAR___OnChange_0, true ) );
            
            _SplusNVRAM.PopulateCustomAttributeList( true );
            
            NVRAM = _SplusNVRAM;
            
        }
        
        public override void LogosSimplSharpInitialize()
        {
        }
        
        
        
        public UserModuleClass_IXVAZO ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
        
        
        /// <summary>
        /// Returns 1 or 0 instead of a bool, matching the integer truth tests used elsewhere.
        /// </summary>
        public int IsNull ( object obj )
        { return (obj == null) ? 1 : 0; }
        private static Crestron.SimplSharp.CCriticalSection g_criticalSection = new Crestron.SimplSharp.CCriticalSection();
        /// <summary>
        /// Wraps the event so its bool results come back as 1 or 0.
        /// </summary>
        public class __CEvent__ : Crestron.SimplSharp.CEvent
        {
            public __CEvent__() {}
            public void Close() { base.Close(); }
            public int Reset() { return base.Reset() ? 1 : 0; }
            public int Set() { return base.Set() ? 1 : 0; }
            public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
        }
        /// <summary>
        /// Wraps the mutex the same way, giving WaitForMutex an integer result of 1 or 0.
        /// </summary>
        public class __CMutex__ : Crestron.SimplSharp.CMutex
        {
            public __CMutex__() {}
            public void Close() { base.Close(); }
            public void ReleaseMutex() { base.ReleaseMutex(); }
            public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
        }
    }
}
