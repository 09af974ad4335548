/*
 * Carries every module's traffic to and from the device over one TCP stream. Modules register
 * their CallbackRegister before connect, which opens the stream, starts a background reader,
 * subscribes the distinct paths of all registers in a single message, then runs each register's
 * refresh. The reader splits the incoming text at each 0x04, parses it as JSON and hands its path
 * and raw value to every register. Any thread may send once connect has set the stream; before
 * that, send throws NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using libAnalogway.parser;

namespace libAnalogway
{
    /// <summary>
    /// The link to the device: JSON messages over TCP, each ended by the byte 0x04. Received
    /// messages go to the handlers of the registers' matching templates.
    /// </summary>
    public static class AnalogwayInterface
    {
        const char END = '\x04';
        /// <summary>
        /// A register added after connect still gets messages, since receive takes a new snapshot
        /// each time, but its paths are never subscribed and its retrieveInfoFn never runs.
        /// </summary>
        static readonly List<CallbackRegister> registers = new List<CallbackRegister>();
        static readonly object sendLock = new object();
        static Stream stream;

        /// <summary>Raised with each text that displayMessage shows; the host puts it before the user.</summary>
        public static event Action<string> messageDisplayed;

        public static void addFunctionRegister( CallbackRegister register )
        {
            lock (registers)
                registers.Add( register );
        }

        /// <summary>
        /// Brings the link up: connects, starts the reader, subscribes the registered paths, then
        /// runs each register's retrieveInfoFn.
        /// </summary>
        public static void connect( string address, int port )
        {
            stream = new TcpClient( address, port ).GetStream();
            // Handlers therefore run on this reader thread, not on the caller's; being a
            // background thread, it does not keep the process alive.
            new Thread( read ) { IsBackground = true }.Start( stream );
            var all = snapshot();
            // Distinct makes several templates sharing a prefix subscribe it once, e.g. every
            // "DeviceObject/$screen/@items/_?_VAL_!_/..." template gives
            // "DeviceObject/$screen/@items/".
            var paths = all.SelectMany( register => register.registeredPaths() ).Distinct();
            send( "{\"op\":\"replace\",\"path\":\"Subscriptions\",\"value\":[\"" + string.Join( "\",\"", paths ) + "\"]}" );
            // Runs only after the subscription is sent, on the caller's thread, in registration
            // order.
            foreach (var register in all)
                register.retrieveInfoFn?.Invoke();
        }

        /// <summary>
        /// The copy lets connect and receive iterate and run handlers without holding the lock that
        /// addFunctionRegister takes.
        /// </summary>
        static CallbackRegister[] snapshot()
        {
            lock (registers)
                return registers.ToArray();
        }

        static void read( object input )
        {
            var reader = new StreamReader( (Stream)input, Encoding.UTF8 );
            var message = new StringBuilder();
            try
            {
                // A message is everything between two 0x04 characters; text still pending when the
                // stream ends is dropped.
                for (int c; (c = reader.Read()) >= 0; )
                    if (c != END)
                        message.Append( (char)c );
                    else
                    {
                        receive( message.ToString() );
                        message.Clear();
                    }
            }
            catch (IOException e)
            {
                Console.WriteLine( "libAnalogway: " + e.Message );
            }
            // Reached both on an orderly close and after an IOException; nothing here reconnects.
            Console.WriteLine( "libAnalogway: link closed" );
        }

        static void receive( string text )
        {
            try
            {
                // Messages without both path and value, such as an answer carrying "error", are
                // skipped; the value goes on as raw JSON, so a string keeps its quotes
                // ("\"Intro\"") and true stays "true".
                using (var json = JsonDocument.Parse( text ))
                    if (json.RootElement.TryGetProperty( "path", out var path ) && json.RootElement.TryGetProperty( "value", out var value ))
                        foreach (var register in snapshot())
                            register.dispatch( path.GetString(), value.GetRawText() );
            }
            catch (JsonException e)
            {
                Console.WriteLine( "libAnalogway: unreadable message: " + e.Message );
            }
        }

        /// <summary>Writes one message; safe from several threads.</summary>
        public static void send( string text )
        {
            // The terminator goes into the same buffer, so one Write under the lock keeps
            // concurrent messages from interleaving.
            var bytes = Encoding.UTF8.GetBytes( text + END );
            lock (sendLock)
                stream.Write( bytes, 0, bytes.Length );
        }

        public static string buildGetFunction( string path )
        {
            // "Preset/x" gives {"op":"get","path":"Preset/x"}.
            return "{\"op\":\"get\",\"path\":\"" + path + "\"}";
        }

        public static void displayMessage( string text )
        {
            messageDisplayed?.Invoke( text );
        }

        /// <summary>
        /// Both tests compare the exact raw JSON text, so the string "\"true\"" gives 0 from each.
        /// </summary>
        public static int isValueTrue( string value ) { return value == "true" ? 1 : 0; }

        public static int isValueFalse( string value ) { return value == "false" ? 1 : 0; }

        /// <summary>The text of a JSON string value, without its quotes.</summary>
        public static string extractValueString( string value )
        {
            // "\"Intro\"" gives Intro with escapes decoded; a non-string such as 1920 comes back
            // unchanged.
            return value.StartsWith( "\"" ) ? JsonSerializer.Deserialize<string>( value ) : value;
        }

        public static int getSignedValueFromString( string value )
        {
            // "-3" gives -3; "true", "1.5" or a quoted number give 0.
            return int.TryParse( value, out int result ) ? result : 0;
        }
    }
}
