/*
 * Drives the module through xUnit tests: each test starts a fresh module through Run, feeds serial
 * changes into input 0 and compares the recorded output updates, in order, with the expected list.
 * The last test checks the module's nested wait-handle helpers and IsNull, which report their
 * results as 1 or 0 rather than bool.
 */
using System.Collections.Generic;
using Crestron.Logos.SplusObjects;
using UserModule_IXVAZO;
using Xunit;

public class UserModuleTests
{
    // Starts the module as the example does, puts each change on FM_SWT_MOD$ and returns the
    // output updates as "signal: value".
    private static List<string> Run( params string[] changes )
    {
        UserModuleClass_IXVAZO module = new UserModuleClass_IXVAZO( "IXVAZO", "1", CrestronStringEncoding.eEncodingANSI );
        module.LogosSplusInitialize();
        module.FunctionMain( null );
        List<string> updates = new List<string>();
        // The handler is set after FunctionMain, so updates raised during startup are not
        // recorded, and assigning it replaces any earlier handler rather than adding one.
        module.OnOutputChange = ( signal, value ) => updates.Add( signal + ": " + value );
        foreach ( string change in changes )
            module.SetSerialInput( 0, change );
        return updates;
    }

    [Theory]
    [InlineData( "RS232Zone32[OK]\r\n", "32: RS232Zone32[OK]\r\n" )]
    [InlineData( "#*port1[on]\r\n", "1: #*port1[on]\r\n" )]
    public void ZoneAndPortRepliesReachTheirZoneOutput( string reply, string update )
    {
        Assert.Equal( new[] { update }, Run( reply ) );
    }

    [Fact]
    public void PlainLineReachesMain()
    {
        Assert.Equal( new[] { "0: hello\r\n" }, Run( "hello\r\n" ) );
    }

    [Fact]
    public void TextWithNoCompleteLineIsDroppedAndNotHeld()
    {
        Assert.Equal( new[] { "0: line\r\n" }, Run( "partial", "line\r\n" ) );
    }

    [Fact]
    public void OnlyTheFirstLineOfAChangeIsSent()
    {
        Assert.Equal( new[] { "0: one\r\n" }, Run( "one\r\ntwo\r\n" ) );
    }

    [Fact]
    public void HelpersAnswerOneOrZero()
    {
        UserModuleClass_IXVAZO.__CEvent__ signal = new UserModuleClass_IXVAZO.__CEvent__();
        // An unset event times out after 10 ms and gives 0; after Set, the next Wait gives 1.
        Assert.Equal( 0, signal.Wait( 10 ) );
        Assert.Equal( 1, signal.Set() );
        Assert.Equal( 1, signal.Wait( 10 ) );
        Assert.Equal( 1, new UserModuleClass_IXVAZO.__CMutex__().WaitForMutex() );
        UserModuleClass_IXVAZO module = new UserModuleClass_IXVAZO( "IXVAZO", "1", CrestronStringEncoding.eEncodingANSI );
        Assert.Equal( 1, module.IsNull( null ) );
        Assert.Equal( 0, module.IsNull( module ) );
    }
}
