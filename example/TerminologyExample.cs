using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Net;
using System.Windows.Forms;
using DiversityWorkbench;

namespace Example
{
    /// <summary>
    /// Command "terminology SERVICE TEXT": searches the service (geonames, isocountries, pnu,
    /// worldseas or json) for TEXT and prints the rows, then the tree, the HTML link and the values
    /// of the first row's record. A TEXT starting with "http" is taken as the uri of a record and
    /// shown without a search.
    /// </summary>
    static class TerminologyExample
    {
        #region Command

        public static int Run(string[] Args)
        {
            Webservice Service = null;
            switch (Args.Length > 1 ? Args[1] : "")
            {
                case "geonames": Service = new WebserviceGfbioGeonames(); break;
                case "isocountries": Service = new WebserviceGfbioIsoCountries(); break;
                case "pnu": Service = new WebserviceGfbioProkaryoticNomenclature(); break;
                case "worldseas": Service = new WebserviceGfbioWorldSeas(); break;
                case "json": Service = new WebserviceGfbioTerminology(); break;
            }
            if (Service == null || Args.Length < 3)
            {
                Console.WriteLine("Usage: terminology geonames|isocountries|pnu|worldseas|json TEXT|URI");
                return 1;
            }
            string Text = string.Join(" ", Args, 2, Args.Length - 2);
            string URI;
            if (Text.StartsWith("http"))
            {
                URI = Service is WebserviceGfbio ? ((WebserviceGfbio)Service).UriXmlRecord() + Text : Text;
            }
            else
            {
                List<QueryCondition> Conditions = Service.QueryConditions();
                Conditions[0].Value = Text;
                string Restriction = Service.Restriction(Conditions);
                Console.WriteLine("Search " + Service.ServiceName() + ": " + Restriction);
                DataTable Table = new DataTable();
                Service.getQueryResults(Restriction, 50, ref Table);
                foreach (DataRow R in Table.Rows)
                {
                    List<string> Cells = new List<string>();
                    foreach (DataColumn C in Table.Columns)
                    {
                        Cells.Add(C.ColumnName + "=" + R[C]);
                    }
                    Console.WriteLine(string.Join(" | ", Cells));
                }
                Console.WriteLine(Table.Rows.Count + " rows");
                if (Table.Rows.Count == 0)
                {
                    return 0;
                }
                URI = Table.Rows[0]["_URI"].ToString();
            }
            Console.WriteLine("Record " + URI);
            TreeView Tree = new TreeView();
            Service.BuildUnitTree(URI, Tree);
            PrintNodes(Tree.Nodes, "  ");
            Dictionary<string, string> Values = Service.UriValues(URI);
            Console.WriteLine("HTML link: " + Webservice.UriCurrentHtmlRecord);
            Console.WriteLine("Values:");
            foreach (KeyValuePair<string, string> KV in Values)
            {
                Console.WriteLine("  " + KV.Key + ": " + KV.Value);
            }
            return 0;
        }

        static void PrintNodes(TreeNodeCollection Nodes, string Indent)
        {
            foreach (TreeNode N in Nodes)
            {
                Console.WriteLine(Indent + N.Text.TrimEnd() + (N.NodeFont != null && N.NodeFont.Bold ? "  (bold)" : ""));
                PrintNodes(N.Nodes, Indent + "  ");
            }
        }

        #endregion
    }

    /// <summary>
    /// Sends a request for a fixed address of the terminology server to the address in the
    /// appSetting "TerminologyServer"; registered for those prefixes in App.config.
    /// </summary>
    public class TerminologyServerRedirect : IWebRequestCreate
    {
        public WebRequest Create(Uri Uri)
        {
            return WebRequest.CreateHttp(ConfigurationManager.AppSettings["TerminologyServer"].TrimEnd('/') + Uri.PathAndQuery);
        }
    }
}
