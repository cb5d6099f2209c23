// Does the control system's part: starts the module, puts each line of standard input on
// FM_SWT_MOD$ (signal 0) as one serial change and prints each output update.
using System;
using Crestron.Logos.SplusObjects;
using UserModule_IXVAZO;

UserModuleClass_IXVAZO module = new UserModuleClass_IXVAZO( "IXVAZO", "1", CrestronStringEncoding.eEncodingANSI );
module.LogosSplusInitialize();
module.FunctionMain( null );
module.OnOutputChange = ( signal, value ) => Console.WriteLine( signal + ": " + value.Replace( "\r", "\\r" ).Replace( "\n", "\\n" ) );

string line;
while ( ( line = Console.ReadLine() ) != null )
    module.SetSerialInput( 0, line.Replace( "\\r", "\r" ).Replace( "\\n", "\n" ) );
