/*
 * Brings up the module and a peer on one loopback link for all tests, then offers helpers that
 * wait for results. start subscribes to the module's outputs and messages, initializes the module,
 * sets the offset, runs FunctionMain, then links it to a listener it accepts itself. The peer's
 * reader records each message and answers gets it knows with a push; tests push device changes
 * through the same stream. Logs are appended by other threads and read under lock through after
 * and since.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using Crestron.Logos.SplusObjects;
using libAnalogway;
using UserModule_LIVEPREMIER_SCREENPRESETS_V2_3;

/// <summary>
/// The module as the host joins it (offset 950, so device presets 951 to 1000), linked over
/// 127.0.0.1 to a peer that plays the device: it records each message, answers gets from
/// `values` and pushes what a test gives it. One for all tests, as the link is static: the
/// "link" collection starts it once.
/// </summary>
[CollectionDefinition( "link" )]
public class Linked : ICollectionFixture<Linked>
{
    /// <summary>
    /// xUnit builds this fixture once, before the first test of the "link" collection.
    /// </summary>
    public Linked() { Link.start(); }
}

static class Link
{
    /// <summary>
    /// Values are raw JSON, so strings carry their quotes; a get for a path not listed gets no
    /// answer at all.
    /// </summary>
    static readonly Dictionary<string, string> values = new()
    {
        ["DeviceObject/presetBank/$bank/@items/955/status/@props/isValid"] = "true",
        ["DeviceObject/presetBank/$bank/@items/955/control/@props/label"] = "\"Intro\"",
        ["DeviceObject/presetBank/$bank/@items/955/status/@props/screenWidth"] = "1920",
        ["DeviceObject/presetBank/$bank/@items/955/status/@props/screenHeight"] = "1080",
        ["DeviceObject/$screenGroup/@items/S1/status/@props/transition"] = "\"AT_UP\"",
        ["DeviceObject/$screen/@items/S1/$preset/@items/A/presetId/status/@props/id"] = "955",
        ["DeviceObject/$screen/@items/S1/$preset/@items/B/presetId/status/@props/id"] = "951",
        ["DeviceObject/$screen/@items/S1/$preset/@items/A/presetId/status/@props/isNotModified"] = "true",
        ["DeviceObject/layerBank/$bank/@items/1/control/@props/label"] = "\"Logo\"",
    };
    /// <summary>
    /// Filled by the peer's reader thread; read only through after and since, which take the same
    /// lock.
    /// </summary>
    public static readonly List<string> received = new();
    public static readonly List<string> changes = new();
    public static readonly List<string> messages = new();
    /// <summary>
    /// Concurrent because the link's reader thread writes while expect polls from the test thread;
    /// only the latest value of each output is kept.
    /// </summary>
    static readonly ConcurrentDictionary<string, string> outputs = new();
    static Stream device;
    public static readonly UserModuleClass_LIVEPREMIER_SCREENPRESETS_V2_3 module = new( "test", "1", CrestronStringEncoding.eEncodingASCII );

    public static void start()
    {
        // Subscribed before Initialize and Start so no output change goes unseen.
        module.OutputChanged += ( name, value ) =>
        {
            outputs[name] = value;
            lock (changes)
                changes.Add( name + " = " + value );
        };
        AnalogwayInterface.messageDisplayed += text => { lock (messages) messages.Add( text ); };
        module.Initialize();
        // Set before Start, since the stub's host runs FunctionMain only after the parameters are
        // set.
        module.Input( "SCREENAUXPRESETOFFSET", 950 );
        module.Start();
        // Port 0 has the system pick a free port.
        var listener = new TcpListener( IPAddress.Loopback, 0 );
        listener.Start();
        // connect runs alongside the accept below; linking.Wait then shows the subscription and
        // refresh gets were sent and rethrows any failure of connect.
        var linking = Task.Run( () => AnalogwayInterface.connect( "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port ) );
        device = listener.AcceptTcpClient().GetStream();
        // The peer's reader must run for the refresh gets to be answered.
        new Thread( read ) { IsBackground = true }.Start();
        linking.Wait();
        // Waits until the refresh's layer label has been applied, so tests start from refreshed
        // outputs; after five seconds the assertion fails the fixture.
        expect( "LAYERPRESETLABEL_TXT[1]", "Logo" );
    }

    static void read()
    {
        var reader = new StreamReader( device, Encoding.UTF8 );
        var message = new StringBuilder();
        for (int c; (c = reader.Read()) >= 0; )
            if (c != 4)
                message.Append( (char)c );
            else
            {
                var text = message.ToString();
                message.Clear();
                lock (received)
                    received.Add( text );
                // Only a get for a known path is answered, as a replace push the module handles
                // like any device push.
                var json = JsonDocument.Parse( text ).RootElement;
                var path = json.GetProperty( "path" ).GetString();
                if (json.GetProperty( "op" ).GetString() == "get" && values.TryGetValue( path, out var value ))
                    push( path, value );
            }
    }

    public static void push( string path, string value )
    {
        // The value goes in raw and must already be JSON: "\"AT_UP\"" for a string, "true" or
        // "955" otherwise.
        var bytes = Encoding.UTF8.GetBytes( $"{{\"op\":\"replace\",\"path\":\"{path}\",\"value\":{value}}}\x04" );
        // The lock keeps a test's push and the reader's answers from interleaving on the stream.
        lock (device)
            device.Write( bytes );
    }

    public static void waitFor( Func<bool> condition )
    {
        // Polls every 10 ms for up to five seconds and returns quietly on timeout, leaving the
        // assertion to the caller.
        for (var until = DateTime.Now.AddSeconds( 5 ); !condition() && DateTime.Now < until; )
            Thread.Sleep( 10 );
    }

    public static void expect( string output, string value )
    {
        // An output never written reads as null.
        waitFor( () => outputs.GetValueOrDefault( output ) == value );
        Assert.Equal( value, outputs.GetValueOrDefault( output ) );
    }

    /// <summary>Runs the action; returns the first message other than a get that the peer receives after it.</summary>
    public static string request( Action action )
    {
        // The mark is taken before the action so earlier traffic is ignored; gets are skipped
        // since refresh gets can come in between. Gives null if no other message arrives within
        // five seconds.
        int mark = after( received );
        action();
        waitFor( () => since( received, mark ).Any( m => !m.Contains( "\"op\":\"get\"" ) ) );
        return since( received, mark ).FirstOrDefault( m => !m.Contains( "\"op\":\"get\"" ) );
    }

    public static int after( List<string> log )
    {
        // Count is read under the lock its writers use.
        lock (log)
            return log.Count;
    }

    public static string[] since( List<string> log, int mark )
    {
        lock (log)
            return log.Skip( mark ).ToArray();
    }

    public static string load( string preset, string group, string location )
    {
        // Matches the module's load request exactly, with value true and no space, e.g.
        // load("955", "S1", "PREVIEW").
        return "{\"op\":\"replace\",\"path\":\"DeviceObject/presetBank/control/load/$slot/@items/" + preset + "/$screen/@items/" + group + "/$preset/@items/" + location + "/@props/xRequest\",\"value\":true}";
    }
}
