// Stand-in for the video processor, a device these machines lack: a plain TCP server on 127.0.0.1
// speaking the device link's wire (JSON messages, each ended by the byte 0x04). It holds
// path -> value, loaded from device.txt beside it; answers gets from it; keeps each client's
// subscriptions; stores each replace and pushes it to the clients subscribed to it; and plays
// the load and save requests on its table.
// Usage: Device <port>
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

var table = new Dictionary<string, string>();
foreach (var line in File.ReadAllLines( Path.Combine( AppContext.BaseDirectory, "device.txt" ) ))
    if (line.Length > 0 && !line.StartsWith( '#' ))
    {
        var pathAndValue = line.Split( ' ', 2 );
        table[pathAndValue[0]] = pathAndValue[1];
    }
var clients = new List<Client>();
var listener = new TcpListener( IPAddress.Loopback, int.Parse( args[0] ) );
listener.Start();
Console.WriteLine( "device stand-in listening on 127.0.0.1:" + args[0] );
while (true)
{
    var client = new Client( listener.AcceptTcpClient().GetStream() );
    lock (clients)
        clients.Add( client );
    new Thread( () => serve( client ) ).Start();
}

void serve( Client client )
{
    var reader = new StreamReader( client.stream, Encoding.UTF8 );
    var message = new StringBuilder();
    try
    {
        for (int c; (c = reader.Read()) >= 0; )
            if (c != '\x04')
                message.Append( (char)c );
            else
            {
                try
                {
                    handle( client, message.ToString() );
                }
                catch (Exception e) when (e is JsonException || e is KeyNotFoundException || e is InvalidOperationException)
                {
                    Console.WriteLine( "unreadable message: " + e.Message );
                }
                message.Clear();
            }
    }
    catch (IOException) { }
    lock (clients)
        clients.Remove( client );
}

void handle( Client client, string text )
{
    Console.WriteLine( "<- " + text );
    using var json = JsonDocument.Parse( text );
    var path = json.RootElement.GetProperty( "path" ).GetString();
    if (json.RootElement.GetProperty( "op" ).GetString() == "get")
    {
        var value = lookup( path );
        client.send( value == null ? $"{{\"path\":\"{path}\",\"error\":\"unknown path\"}}" : $"{{\"path\":\"{path}\",\"value\":{value}}}" );
        return;
    }
    var newValue = json.RootElement.GetProperty( "value" );
    var rawValue = newValue.GetRawText();
    if (path == "Subscriptions")
    {
        client.subscriptions = newValue.EnumerateArray().Select( prefix => prefix.GetString() ).ToArray();
        return;
    }
    replace( path, rawValue );
    if (rawValue != "true")
        return;
    var load = Regex.Match( path, @"^DeviceObject/presetBank/control/load/\$slot/@items/(\d+)/\$screen/@items/(\w+)/\$preset/@items/(\w+)/@props/xRequest$" );
    var save = Regex.Match( path, @"^DeviceObject/presetBank/control/save/\$screen/@items/\w+/\$preset/@items/\w+/\$slot/@items/(\d+)/@props/xRequest$" );
    if (load.Success && lookup( $"DeviceObject/presetBank/$bank/@items/{load.Groups[1]}/status/@props/isValid" ) == "true")
    {
        var loading = path.Replace( "/@props/xRequest", "/@props/isLoading" );
        replace( loading, "true" );
        // AT_DOWN makes preview B and program A, AT_UP the reverse.
        bool up = lookup( $"DeviceObject/$screenGroup/@items/{load.Groups[2]}/status/@props/transition" ) == "\"AT_UP\"";
        var location = (load.Groups[3].Value == "PREVIEW") == up ? "A" : "B";
        var preset = $"DeviceObject/$screen/@items/{load.Groups[2]}/$preset/@items/{location}/presetId/status/@props/";
        replace( preset + "id", load.Groups[1].Value );
        replace( preset + "isNotModified", "true" );
        replace( loading, "false" );
    }
    if (save.Success)
        replace( $"DeviceObject/presetBank/$bank/@items/{save.Groups[1]}/status/@props/isValid", "true" );
}

string lookup( string path )
{
    lock (table)
        return table.GetValueOrDefault( path );
}

void replace( string path, string value )
{
    lock (table)
        table[path] = value;
    lock (clients)
        foreach (var client in clients.Where( client => client.subscriptions.Any( path.StartsWith ) ))
            client.send( $"{{\"op\":\"replace\",\"path\":\"{path}\",\"value\":{value}}}" );
}

class Client( Stream stream )
{
    public readonly Stream stream = stream;
    public string[] subscriptions = [];

    public void send( string text )
    {
        Console.WriteLine( "-> " + text );
        var bytes = Encoding.UTF8.GetBytes( text + '\x04' );
        lock (this)
            stream.Write( bytes );
    }
}
