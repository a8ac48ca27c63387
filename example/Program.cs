using System;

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
                case "spreadsheet":
                    return SpreadsheetExample.Run(args);
                default:
                    Console.WriteLine("Commands: spreadsheet");
                    return 1;
            }
        }
    }
}
