// The start: the host's part. Creates the module, sets its offset, initializes it and runs
// FunctionMain, brings up the device link (which runs the module's refresh), then feeds each typed
// line to the module's input of that name and prints each output change and each message.
// Usage: Example <offset> <address> <port>; lines such as "REFRESHINFOS" or "SCREENPREVPRESET_CMD 1 5".
using System;
using Crestron.Logos.SplusObjects;
using libAnalogway;
using UserModule_LIVEPREMIER_SCREENPRESETS_V2_3;

var module = new UserModuleClass_LIVEPREMIER_SCREENPRESETS_V2_3( "ScreenPresets", "1", CrestronStringEncoding.eEncodingASCII );
module.OutputChanged += ( name, value ) => Console.WriteLine( name + " = " + value );
AnalogwayInterface.messageDisplayed += text => Console.WriteLine( "MESSAGE: " + text );
module.Initialize();
module.Input( "SCREENAUXPRESETOFFSET", ushort.Parse( args[0] ) );
module.Start();
AnalogwayInterface.connect( args[1], int.Parse( args[2] ) );
for (string line; (line = Console.ReadLine()) != null; )
{
    var words = line.Split( ' ', StringSplitOptions.RemoveEmptyEntries );
    try
    {
        if (words.Length == 3)
            module.Input( words[0] + "[" + words[1] + "]", ushort.Parse( words[2] ) );
        else if (words.Length == 1)
            module.Input( words[0], 1 );
        else if (words.Length > 0)
            Console.WriteLine( "type NAME, or NAME INDEX VALUE" );
    }
    catch (Exception e)
    {
        Console.WriteLine( e.Message );
    }
}
