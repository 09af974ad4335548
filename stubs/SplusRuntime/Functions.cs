// Stand-in for the SIMPL+ runtime's function library (Crestron.Logos.SplusLibrary): the functions
// the module calls, with the semantics S+ gives them.
using System;
using System.Text.RegularExpressions;
using System.Threading;
using Crestron.Logos.SplusObjects;

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static bool TestForTrue( int value ) { return value != 0; }

        public static int BoolToInt( bool value ) { return value ? 1 : 0; }

        public static int Not( int value ) { return value == 0 ? 1 : 0; }

        public static int Min( int first, int second ) { return Math.Min( first, second ); }

        /// <summary>1-based position of needle in haystack, or 0; an empty needle finds nothing.</summary>
        public static int Find( CrestronString needle, CrestronString haystack )
        {
            string text = needle.ToString();
            return text.Length == 0 ? 0 : haystack.ToString().IndexOf( text, StringComparison.Ordinal ) + 1;
        }

        /// <summary>The first run of digits anywhere in the text ("S3" gives 3), or 0.</summary>
        public static int Atoi( CrestronString text )
        {
            var digits = Regex.Match( text.ToString(), "[0-9]+" );
            return digits.Success ? int.Parse( digits.Value ) : 0;
        }

        public static string ItoA( int value ) { return value.ToString(); }

        /// <summary>Waits the given hundredths of a second.</summary>
        public static void Delay( int hundredths ) { Thread.Sleep( hundredths * 10 ); }

        /// <summary>The changed input's 1-based place in its array.</summary>
        public static int GetLastModifiedArrayIndex( SignalEventArgs args )
        {
            var input = (AnalogInput)args.Signal;
            return (int)(input.Join - input.ArrayBaseJoin + 1);
        }
    }
}
