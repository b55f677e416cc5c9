/*
 * Thin wrappers over System.Console: WriteLine prints unless MuteConsole is set, the
 * three-argument form prefixes a source location, and Clear ignores any exception the console
 * raises.
 */
using System;

namespace ExtCore
{
    public static class ExtCore_Console
	{
        public static readonly bool MuteConsole                 = false;

        public static void Clear(ExtCore_Context context)
        {
            try
            {
                System.Console.Clear();
            }
            catch (Exception)
            {
            }
        }
        public static void OnClick_ClearConsole(object sender, System.EventArgs evArgs)
        {
            System.Console.Clear();
        }
        /// <summary>
        ///     Wrapper for Console.Writeline
        /// </summary>
		public static void WriteLine(ExtCore_Context context, string strLine)
        {
            if (MuteConsole)
            {
                return;
            }

            System.Console.WriteLine(strLine);
        }
        /// <summary>
        /// Joins location and text with " - ", so "Load" and "done" print as "Load - done"; muting
        /// still applies.
        /// </summary>
        public static void WriteLine(ExtCore_Context context, string strSourceLoc, string strLine)
        {
            WriteLine(context, strSourceLoc + " - " + strLine);
        }
    }
}
