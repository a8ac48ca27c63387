/*
 * Builds a two-table sheet over the sample database and opens it in FormSpreadsheet. Connection
 * reads host, port, database, login and password from appSettings. BuildSheet declares the
 * observation table and its identification table, marks the columns used by the map, the picture
 * and the link look-ups, and sets up the project restriction. Run applies the optional password
 * and runs the window until it is closed.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using DiversityWorkbench;
using DiversityWorkbench.Spreadsheet;

namespace Example
{
    /// <summary>
    /// The "spreadsheet" command: a sheet over the sample database (example/schema.sql, created by
    /// stubs/start.sh) opened in the spreadsheet window. An optional argument replaces the password.
    /// </summary>
    static class SpreadsheetExample
    {
        public static ServerConnection Connection()
        {
            System.Collections.Specialized.NameValueCollection Settings = ConfigurationManager.AppSettings;
            // int.Parse throws when SpreadsheetPort is missing or not a number, so that setting is
            // required; the other settings may be absent, and then null is passed on.
            return new ServerConnection(Settings["SpreadsheetHost"], int.Parse(Settings["SpreadsheetPort"]),
                Settings["SpreadsheetDatabase"], Settings["SpreadsheetLogin"], Settings["SpreadsheetPassword"]);
        }

        /// <summary>
        /// Observations in projects with their identifications.
        /// </summary>
        public static Sheet BuildSheet(ServerConnection Connection)
        {
            Sheet Sheet = new Sheet("Observations", Connection);
            // The last argument names the key column. The colour tints this table's headers,
            // markers and cells in the window.
            Table Observation = Sheet.AddTable(new Table("observation", "Observation", Color.LightYellow, "id"));
            Observation.AddColumn("taxon", "Taxon", "Scientific name of the organism");
            Observation.AddColumn("individuals", "Individuals", "Number of individuals seen");
            Observation.AddColumn("observed_on", "Date", "Day of the observation");
            // Attaching a terminology service makes locality a link column, whose values can be
            // looked up and chosen in the window.
            Observation.AddColumn("locality", "Locality", "Place of the observation").Webservices.Add(new WebserviceGfbioGeonames());
            Column Country = Observation.AddColumn("country", "Country", "Country of the place");
            Country.Webservices.Add(new WebserviceGfbioIsoCountries());
            Country.Webservices.Add(new WebserviceGfbioGeonames());
            // When a record is chosen for a country, its URI is written into country_uri of the
            // same row; that column is marked read-only for editing in the grid.
            Country.UriColumn = "country_uri";
            Observation.AddColumn("country_uri", "Country URI", "Link of the country in the terminology").ReadOnly = true;
            // These assignments tell the sheet which columns the map places rows by (coordinates,
            // or TK25 sheet and quadrant) and which column the picture box loads its image path
            // from.
            Sheet.LongitudeColumn = Observation.AddColumn("longitude", "Longitude", "WGS84 longitude");
            Sheet.LatitudeColumn = Observation.AddColumn("latitude", "Latitude", "WGS84 latitude");
            Sheet.TK25Column = Observation.AddColumn("tk25", "TK25", "Sheet of the topographic map 1:25000");
            Sheet.QuadrantColumn = Observation.AddColumn("quadrant", "Quadrant", "Quadrant of the TK25 sheet");
            Sheet.ImageColumn = Observation.AddColumn("image", "Image", "Path of a picture");
            // Identification gets Observation and the column observation_id, which links each of
            // its rows to an observation.
            Table Identification = Sheet.AddTable(new Table("identification", "Identification", Color.LightGreen, "id", Observation, "observation_id"));
            Identification.AddColumn("identified_by", "Identified by", "Person who identified the organism");
            Identification.AddColumn("remark", "Remark", null);
            // Naming a project table makes the window show its project selection; the restriction
            // goes through project_id.
            Sheet.ProjectTable = "project";
            Sheet.ProjectColumn = "project_id";
            // The window calls this with the observation key of the current row; here it only
            // shows that key in a message box.
            Sheet.ShowInMainForm = Key => MessageBox.Show("Observation " + Key.ToString(), "Main form");
            return Sheet;
        }

        public static int Run(string[] Args)
        {
            ServerConnection Connection = SpreadsheetExample.Connection();
            // Args[0] is the command name, so the password is the second argument.
            if (Args.Length > 1)
            {
                Connection.Password = Args[1];
            }
            Application.EnableVisualStyles();
            // Application.Run blocks until the window is closed, and only then does the command
            // return 0.
            Application.Run(new FormSpreadsheet(SpreadsheetExample.BuildSheet(Connection)));
            return 0;
        }
    }
}
