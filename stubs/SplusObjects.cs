// A stand-in for the control system's SIMPL+ runtime: the module's base class, its signals and
// the host's bookkeeping. Events run at once on the caller's thread.
using System;
using System.Collections.Generic;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding { eEncodingANSI }

    public class SignalEventArgs : EventArgs
    {
    }

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute( int id, bool isNvram, bool isInternal ) {}
    }

    public class SplusStructureBase
    {
        public SplusStructureBase( SplusObject caller ) {}
        public void PopulateCustomAttributeList( bool isNvram ) {}
    }

    public class SocketInfo
    {
        public bool ResolveHostName;
        public SocketInfo( int socketCount, SplusObject caller ) {}
    }

    public static class InitialParametersClass
    {
        public static bool ResolveHostName;
    }

    public abstract class SplusObject
    {
        protected Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        protected Dictionary<uint, BufferInput> m_StringInputList = new Dictionary<uint, BufferInput>();
        public SplusStructureBase NVRAM;

        // The host's side: told of each output update, with the output's signal number and value.
        public Action<uint, string> OnOutputChange;

        public SplusObject( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) {}

        public abstract void LogosSplusInitialize();
        public abstract void LogosSimplSharpInitialize();
        public abstract object FunctionMain( object obj );

        // The host's side: puts serial text on the input with this signal number.
        public void SetSerialInput( uint signal, string text ) { m_StringInputList[signal].Receive( text ); }

        protected SplusExecutionContext SplusThreadStartCode( SignalEventArgs args ) { return new SplusExecutionContext(); }
        protected SplusExecutionContext SplusFunctionMainStartCode() { return new SplusExecutionContext(); }
        /// <summary>
        /// Returns at once in this stub, whereas the real runtime blocks here until the control
        /// system has finished initializing the program.
        /// </summary>
        protected void WaitForInitializationComplete() {}
        /// <summary>
        /// Writes the exception to standard error in this stub, whereas the real runtime reports it
        /// to the control system's error log.
        /// </summary>
        protected void ObjectCatchHandler( Exception e ) { Console.Error.WriteLine( e ); }
        protected void ObjectFinallyHandler( SignalEventArgs args = null ) {}
    }

    public class CrestronString
    {
        private readonly int capacity;
        private string text = "";

        public CrestronString( CrestronStringEncoding encoding, int capacity, SplusObject owner ) { this.capacity = capacity; }

        // Holds at most capacity characters; longer text is cut to fit.
        internal string Text
        {
            get { return text; }
            set { text = value.Length > capacity ? value.Substring( 0, capacity ) : value; }
        }

        public virtual void UpdateValue( string value ) { Text = value; }
    }

    public class StringOutput : CrestronString
    {
        private readonly uint signal;
        private readonly SplusObject owner;

        public StringOutput( uint signal, SplusObject owner ) : base( CrestronStringEncoding.eEncodingANSI, 65535, owner )
        {
            this.signal = signal;
            this.owner = owner;
        }

        public override void UpdateValue( string value )
        {
            base.UpdateValue( value );
            owner.OnOutputChange?.Invoke( signal, Text );
        }
    }

    public class InputChangeHandlerWrapper
    {
        internal readonly Func<object, object> Handler;
        public InputChangeHandlerWrapper( Func<object, object> handler, bool isAsync ) { Handler = handler; }
    }

    public class BufferInput : CrestronString
    {
        public List<InputChangeHandlerWrapper> OnSerialChange = new List<InputChangeHandlerWrapper>();

        public BufferInput( uint signal, int capacity, SplusObject owner ) : base( CrestronStringEncoding.eEncodingANSI, capacity, owner ) {}

        // New text goes after what the buffer holds, then each handler runs.
        internal void Receive( string text )
        {
            Text += text;
            foreach ( InputChangeHandlerWrapper wrapper in OnSerialChange )
                wrapper.Handler( new SignalEventArgs() );
        }
    }

    // 1-based: index 1 is the first element.
    public class InOutArray<T>
    {
        private readonly T[] items;
        public InOutArray( int count, SplusObject owner ) { items = new T[count]; }

        public T this[long index]
        {
            get { return items[index - 1]; }
            set { items[index - 1] = value; }
        }
    }
}
