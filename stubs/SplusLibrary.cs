// A stand-in for the control system's SIMPL+ runtime: the string functions that the module calls.
using System;
using System.Text.RegularExpressions;
using Crestron.Logos.SplusObjects;

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static bool TestForTrue( int value ) { return value != 0; }

        // 1-based position of text in source, 0 where it is absent.
        public static int Find( string text, CrestronString source ) { return source.Text.IndexOf( text, StringComparison.Ordinal ) + 1; }
        public static int FindNoCase( string text, CrestronString source ) { return source.Text.IndexOf( text, StringComparison.OrdinalIgnoreCase ) + 1; }

        public static string Left( CrestronString source, int count ) { return source.Text.Substring( 0, Math.Min( count, source.Text.Length ) ); }

        // Takes the first count characters out of source and returns them.
        public static string Remove( int count, CrestronString source )
        {
            string removed = Left( source, count );
            source.Text = source.Text.Substring( removed.Length );
            return removed;
        }

        // Takes everything up to and including the first delimiter out of source and returns it.
        public static string Remove( string delimiter, CrestronString source )
        {
            int position = Find( delimiter, source );
            return Remove( position == 0 ? 0 : position - 1 + delimiter.Length, source );
        }

        public static int Atoi( CrestronString source )
        {
            Match digits = Regex.Match( source.Text, "[0-9]+" );
            return digits.Success ? int.Parse( digits.Value ) : 0;
        }

        public static void ClearBuffer( CrestronString buffer ) { buffer.Text = ""; }
    }
}
