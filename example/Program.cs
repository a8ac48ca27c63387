/*
 * Runs one example command chosen by the first argument, with the spreadsheet window as the
 * default, and returns its exit code, which is 1 for an unknown command. The SOAP commands get the
 * arguments after the command name, while the terminology and spreadsheet commands get the whole
 * array and skip the name themselves.
 */
using System;
using System.Linq;

namespace Example
{
    /// <summary>
    /// A caller of the library: each command does one caller's part.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            string Command = args.Length > 0 ? args[0] : "spreadsheet";
            switch (Command)
            {
                case "indexs":
                    return SoapServices.Indexs(args.Skip(1).ToArray());
                case "pesi":
                    return SoapServices.Pesi(args.Skip(1).ToArray());
                case "terminology":
                    return TerminologyExample.Run(args);
                case "spreadsheet":
                    return SpreadsheetExample.Run(args);
                default:
                    Console.WriteLine("Commands: spreadsheet, indexs TITLE EDITORS ID, pesi NAME [GUID], terminology SERVICE TEXT");
                    return 1;
            }
        }
    }
}
