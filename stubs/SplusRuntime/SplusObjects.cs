// Stand-in for the SIMPL+ runtime (Crestron.Logos.SplusObjects), the control system's host of a
// compiled S+ module, which no registry serves: the members the module calls, and the host's side
// of it (name the signals, set a parameter, push or change an input, see each output change).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding { eEncodingASCII }

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    /// <summary>Text with a maximum length; every update is truncated to it.</summary>
    public class CrestronString
    {
        readonly int maxLength;
        string text = "";
        internal Action changed;

        public CrestronString( CrestronStringEncoding encoding, int maxLength, SplusObject owner ) { this.maxLength = maxLength; }

        public static implicit operator CrestronString( string text )
        {
            var result = new CrestronString( CrestronStringEncoding.eEncodingASCII, text.Length, null );
            result.UpdateValue( text );
            return result;
        }

        public void UpdateValue( string value )
        {
            text = value.Length > maxLength ? value.Substring( 0, maxLength ) : value;
            changed?.Invoke();
        }

        public override string ToString() { return text; }
    }

    public abstract class Signal
    {
        /// <summary>The module's field name, with "[index]" for an element of an InOutArray.</summary>
        public string Name;
        public readonly uint Join;
        protected readonly SplusObject Owner;

        protected Signal( uint join, SplusObject owner ) { Join = join; Owner = owner; }
    }

    public class DigitalInput : Signal
    {
        public readonly List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();

        public DigitalInput( uint join, SplusObject owner ) : base( join, owner ) { }
    }

    public class AnalogInput : Signal
    {
        public readonly uint ArrayBaseJoin;
        public readonly List<InputChangeHandlerWrapper> OnAnalogChange = new List<InputChangeHandlerWrapper>();

        public AnalogInput( uint join, uint arrayBaseJoin, SplusObject owner ) : base( join, owner ) { ArrayBaseJoin = arrayBaseJoin; }

        public ushort UshortValue { get; internal set; }
    }

    public class UShortParameter : Signal
    {
        public UShortParameter( uint join, SplusObject owner ) : base( join, owner ) { }

        public ushort Value { get; internal set; }
    }

    public abstract class UShortOutput : Signal
    {
        ushort value;

        protected UShortOutput( uint join, SplusObject owner ) : base( join, owner ) { }

        public ushort Value
        {
            get { return value; }
            set { this.value = value; Owner.OutputChange( this, value.ToString() ); }
        }
    }

    public class DigitalOutput : UShortOutput
    {
        public DigitalOutput( uint join, SplusObject owner ) : base( join, owner ) { }
    }

    public class AnalogOutput : UShortOutput
    {
        public AnalogOutput( uint join, SplusObject owner ) : base( join, owner ) { }
    }

    /// <summary>The module writes it through a cast to CrestronString.</summary>
    public class StringOutput : Signal
    {
        readonly CrestronString text;

        public StringOutput( uint join, SplusObject owner ) : base( join, owner )
        {
            text = new CrestronString( CrestronStringEncoding.eEncodingASCII, ushort.MaxValue, owner );
            text.changed = () => owner.OutputChange( this, text.ToString() );
        }

        public static explicit operator CrestronString( StringOutput output ) { return output.text; }
    }

    /// <summary>A 1-based array of signals.</summary>
    public class InOutArray<T> : IEnumerable<T> where T : Signal
    {
        readonly T[] items;

        public InOutArray( int size, SplusObject owner ) { items = new T[size]; }

        public T this[long index]
        {
            get { return items[index - 1]; }
            set { items[index - 1] = value; }
        }

        public IEnumerator<T> GetEnumerator() { return ((IEnumerable<T>)items).GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class SignalEventArgs : EventArgs
    {
        public readonly Signal Signal;

        public SignalEventArgs( Signal signal ) { Signal = signal; }
    }

    public class InputChangeHandlerWrapper
    {
        readonly Func<object, object> handler;

        public InputChangeHandlerWrapper( Func<object, object> handler, bool option ) { this.handler = handler; }

        internal void Invoke( Signal signal ) { handler( new SignalEventArgs( signal ) ); }
    }

    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute( int index, bool isStructure, bool isNvram ) { }
    }

    public abstract class SplusStructureBase
    {
        protected SplusObject Owner { get; }

        protected SplusStructureBase( SplusObject owner, bool isVolatile ) { Owner = owner; }

        protected SplusStructureBase( SplusObject owner ) : this( owner, false ) { }

        /// <summary>The control system lists the SplusStruct fields for its debugger; nothing here reads them.</summary>
        public void PopulateCustomAttributeList( bool isNvram ) { }
    }

    public abstract class SplusObject
    {
        protected readonly Dictionary<uint, Signal> m_DigitalInputList = new Dictionary<uint, Signal>();
        protected readonly Dictionary<uint, Signal> m_DigitalOutputList = new Dictionary<uint, Signal>();
        protected readonly Dictionary<uint, Signal> m_AnalogInputList = new Dictionary<uint, Signal>();
        protected readonly Dictionary<uint, Signal> m_AnalogOutputList = new Dictionary<uint, Signal>();
        protected readonly Dictionary<uint, Signal> m_StringOutputList = new Dictionary<uint, Signal>();
        protected readonly Dictionary<uint, Signal> m_ParameterList = new Dictionary<uint, Signal>();
        protected SplusStructureBase NVRAM;

        /// <summary>Host side: the module's signals by name, once Initialize has run.</summary>
        public readonly Dictionary<string, Signal> Signals = new Dictionary<string, Signal>();

        /// <summary>Host side: raised with the output's name and new value on each write.</summary>
        public event Action<string, string> OutputChanged;

        protected SplusObject( string instanceName, string referenceId, CrestronStringEncoding encoding ) { }

        public abstract object FunctionMain( object obj );
        public abstract void LogosSplusInitialize();
        public abstract void LogosSimplSharpInitialize();

        /// <summary>Host side: creates the signals and names them after the module's fields.</summary>
        public void Initialize()
        {
            LogosSplusInitialize();
            LogosSimplSharpInitialize();
            foreach (var field in GetType().GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic ))
            {
                var value = field.GetValue( this );
                if (value is Signal signal)
                    AddSignal( signal, field.Name );
                else if (value is IEnumerable<Signal> array)
                {
                    int index = 1;
                    foreach (var element in array)
                        AddSignal( element, field.Name + "[" + index++ + "]" );
                }
            }
        }

        void AddSignal( Signal signal, string name )
        {
            signal.Name = name;
            Signals.Add( name, signal );
        }

        /// <summary>Host side: sets a parameter, pushes a digital input or changes an analog input.</summary>
        public void Input( string name, ushort value )
        {
            switch (Signals[name])
            {
                case UShortParameter parameter:
                    parameter.Value = value;
                    break;
                case DigitalInput digital:
                    // A digital input here only has push: any value, 0 included, runs the push
                    // handlers and no level is kept, unlike the control system, where a push event
                    // follows only a rise from 0 to 1.
                    foreach (var handler in digital.OnDigitalPush)
                        handler.Invoke( digital );
                    break;
                case AnalogInput analog:
                    analog.UshortValue = value;
                    // Handlers run one after another on the caller's thread and Input returns when
                    // they finish, whereas the control system starts each S+ event as its own
                    // thread.
                    foreach (var handler in analog.OnAnalogChange)
                        handler.Invoke( analog );
                    break;
                default:
                    throw new ArgumentException( name + " is not an input" );
            }
        }

        /// <summary>Host side: runs FunctionMain once the parameters are set.</summary>
        public void Start() { FunctionMain( null ); }

        internal void OutputChange( Signal output, string value ) { OutputChanged?.Invoke( output.Name, value ); }

        /// <summary>The host runs FunctionMain (Start) only after it has set the parameters.</summary>
        protected void WaitForInitializationComplete() { }

        protected SplusExecutionContext SplusFunctionMainStartCode() { return new SplusExecutionContext(); }
        protected SplusExecutionContext SplusThreadStartCode( SignalEventArgs args ) { return new SplusExecutionContext(); }
        protected SplusExecutionContext SplusSimplSharpDelegateThreadStartCode() { return new SplusExecutionContext(); }
        protected void ObjectFinallyHandler() { }
        protected void ObjectFinallyHandler( SignalEventArgs args ) { }
        protected void ObjectCatchHandler( Exception e ) { Trace( "{0}\r\n", e ); }

        protected void MakeString( CrestronString destination, string format, params object[] args ) { destination.UpdateValue( string.Format( format, args ) ); }

        protected void Trace( string format, params object[] args ) { Console.Write( format, args ); }
    }
}
