/*
 * Tests the terminology web service classes against a local HTTP server, covering the XML services
 * (ISO countries, geonames, world seas, prokaryotic nomenclature) and the JSON-based
 * WebserviceGfbioTerminology. The constructor registers TerminologyStandIn, which sends requests
 * under two fixed prefixes to a server on localhost at TERMINOLOGY_PORT, else 8071, so every test
 * reads fixed answers from it. Search fills only the first query condition and runs a query capped
 * at 50 rows, and ShownMessage captures the text of a message box that a call opens. The asserts
 * then check rows, columns, tree nodes and the shared Webservice.UriCurrentHtmlRecord.
 */
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DiversityWorkbench.Tests
{
    public class TerminologyTests
    {
        const string BerlinUri = "http://sws.geonames.org/2950159/";
        const string BalticUri = "http://marineregions.org/mrgid/2401";
        const string ColiUri = "http://purl.obolibrary.org/obo/NCBITaxon_562";

        public TerminologyTests()
        {
            // xUnit builds a new instance for each test, so the prefixes are registered again
            // before every test.
            TerminologyStandIn.Register();
        }

        static DataTable Search(Webservice Service, string Text)
        {
            // Only the first condition gets the text, so each service's first condition must be
            // its free-text one.
            List<QueryCondition> Conditions = Service.QueryConditions();
            Conditions[0].Value = Text;
            DataTable Table = new DataTable();
            // The restriction string built from the conditions is the query, and at most 50 rows
            // are asked for.
            Service.getQueryResults(Service.Restriction(Conditions), 50, ref Table);
            return Table;
        }

        /// <summary>
        /// Runs Action and returns the text of the message box it shows (closed from a timer).
        /// </summary>
        static string ShownMessage(System.Action Action)
        {
            string Message = null;
            // The WinForms timer ticks inside the message loop of a modal box, so it can read and
            // close the box while Action is still blocked on it.
            Timer Timer = new Timer { Interval = 100 };
            Timer.Tick += (s, e) =>
            {
                foreach (Form F in Application.OpenForms)
                {
                    // The box is found by its type name and its text by a private field, so this
                    // depends on the WinForms implementation in use; if no such form opens,
                    // Message stays null.
                    if (F.GetType().Name == "MessageBoxForm")
                    {
                        Message = (string)F.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(F);
                        // Stopping before Close keeps a later tick from matching the same box
                        // again.
                        Timer.Stop();
                        F.Close();
                        return;
                    }
                }
            };
            Timer.Start();
            Action();
            Timer.Stop();
            return Message;
        }

        [Fact]
        public void XmlSearchListsTheMatchingTermsWithTheirRecordUrl()
        {
            WebserviceGfbioIsoCountries Service = new WebserviceGfbioIsoCountries();
            DataTable Table = Search(Service, "an");

            Assert.Equal(new[] { "Germany", "France", "Japan" }, new[] { Table.Rows[0]["_DisplayText"], Table.Rows[1]["_DisplayText"], Table.Rows[2]["_DisplayText"] });
            Assert.Equal(Service.UriXmlRecord() + "http://terminologies.gfbio.org/terms/ISOCOUNTRIES/276", Table.Rows[0]["_URI"]);
            Assert.Equal(3, Table.Rows.Count);

            // A bare term is also accepted as the query, and the single row expected means the
            // rows from the first search are replaced rather than added to.
            Service.getQueryResults("Japan", 50, ref Table);
            Assert.Equal("Japan", Assert.Single(Table.Select())["_DisplayText"]);
        }

        [Fact]
        public void XmlRecordTreeIsTitledWithTheTermAndSetsTheLinkFromTheUri()
        {
            WebserviceGfbioGeonames Service = new WebserviceGfbioGeonames();
            TreeView Tree = new TreeView();
            // A record is addressed as the service's UriXmlRecord() prefix followed by the term's
            // own URI.
            Service.BuildUnitTree(Service.UriXmlRecord() + BerlinUri, Tree);

            TreeNode Root = Tree.Nodes[0];
            Assert.Equal("Berlin", Root.Text.Trim());
            Assert.True(Root.NodeFont.Bold);
            Assert.Equal("label @de", Root.Nodes[0].Nodes[0].Text);
            Assert.Equal("Berlin", Root.Nodes[0].Nodes[0].Nodes[0].Text);
            Assert.Equal(BerlinUri, Webservice.UriCurrentHtmlRecord);

            // This overload takes a numeric identifier instead of a URI and rebuilds the same
            // tree.
            Service.BuildUnitTree(2988507, Tree);
            Assert.Equal("Paris", Tree.Nodes[0].Text.Trim());

            DataTable Ids = new DataTable();
            Ids.Columns.Add("ID", typeof(int));
            Ids.Columns.Add("Term", typeof(string));
            Ids.Rows.Add(2950159, "Berlin");
            ListBox List = new ListBox { DataSource = Ids, DisplayMember = "Term" };
            // The list sits on a shown form so its data binding is active and its selection can
            // follow the new row.
            using (Form F = new Form())
            {
                F.Controls.Add(List);
                F.Show();
                // Expected to add the looked-up term as a second row of Ids and select it, so
                // SelectedIndex becomes 1.
                Service.AddAndBuildUnitTree(2867714, Tree, List, Ids);
            }
            Assert.Equal("Munich", Tree.Nodes[0].Text.Trim());
            Assert.Equal("Munich", Ids.Rows[1]["Term"]);
            Assert.Equal(1, List.SelectedIndex);
        }

        [Fact]
        public void XmlRecordValuesHoldTheTaggedLabelsAsColumns()
        {
            // Labels tagged with a language become keys such as "label de" next to the untagged
            // "label".
            Dictionary<string, string> Values = new WebserviceGfbioGeonames().UriValues(WebserviceGfbioGeonames.UriBaseWeb + BerlinUri);

            Assert.Equal("Berlin", Values["label"]);
            Assert.Equal("Berlin", Values["label de"]);
            Assert.Equal(BerlinUri, Values["uri"]);
            Assert.Equal("DE", Values["countryCode"]);

            WebserviceGfbioGeonames Service = new WebserviceGfbioGeonames();
            DataTable Table = Search(Service, "Lake");
            // Each call fills a row's value columns from one record; a key that repeats within a
            // record gets numbered columns, as countryCode, countryCode_2 and up to countryCode_4
            // in the second row.
            Service.getItemResults((string)Table.Rows[0]["_URI"], ref Table);
            Service.getItemResults((string)Table.Rows[1]["_URI"], ref Table);
            Assert.Equal(new object[] { "Bodensee", "Schwäbisches Meer", "AT", "CH" }, new[] { Table.Rows[0]["label de"], Table.Rows[0]["label de_2"], Table.Rows[0]["countryCode_2"], Table.Rows[0]["countryCode_3"] });
            Assert.Equal(new object[] { "Tanganjikasee", "TZ", "CD", "ZM" }, new[] { Table.Rows[1]["label de"], Table.Rows[1]["countryCode"], Table.Rows[1]["countryCode_2"], Table.Rows[1]["countryCode_4"] });
        }

        [Fact]
        public void XmlRecordWithOnlyTaggedLabelsKeepsItsOwnTitleAndValues()
        {
            WebserviceGfbioWorldSeas Service = new WebserviceGfbioWorldSeas();
            TreeView Tree = new TreeView();
            Service.BuildUnitTree(Service.UriXmlRecord() + "http://marineregions.org/mrgid/2350", Tree);
            // The second record is built into the same tree, and its root is expected to show
            // "response" rather than a label, unlike the Berlin record.
            Service.BuildUnitTree(Service.UriXmlRecord() + BalticUri, Tree);
            Assert.Equal("response", Tree.Nodes[0].Text);

            Assert.Equal("Ostsee", Service.UriValues(Service.UriXmlRecord() + BalticUri)["label de"]);
            DataTable Table = Search(Service, "Baltic");
            Service.getItemResults(Service.UriXmlRecord() + BalticUri, ref Table);
            Assert.Equal("Baltic Sea", Table.Rows[0]["label en"]);
        }

        [Fact]
        public void XmlSearchWithoutMatchGivesNoRowsAndAnUnknownUriShowsTheServerMessage()
        {
            WebserviceGfbioProkaryoticNomenclature Service = new WebserviceGfbioProkaryoticNomenclature();
            // A search with no match yields an empty table rather than an error.
            Assert.Equal(0, Search(Service, "Nosuchbacter").Rows.Count);

            TreeView Tree = new TreeView();
            // An unknown URI is expected to show the server's message in a box, and the current
            // record URI is left empty afterwards.
            string Message = ShownMessage(() => Service.BuildUnitTree(Service.UriXmlRecord() + "http://terminologies.gfbio.org/terms/PNU/9", Tree));
            Assert.Equal("The term 'http://terminologies.gfbio.org/terms/PNU/9' is not known in the terminology PNU.", Message);
            Assert.Equal("", Webservice.UriCurrentHtmlRecord);
        }

        [Fact]
        public void JsonSearchListsTheTaxaWithTheirDetails()
        {
            DataTable Table = Search(new WebserviceGfbioTerminology(), "coli");

            // The first row is checked only for its Citation; the second carries the full set of
            // taxon columns.
            Assert.Equal(2, Table.Rows.Count);
            Assert.Equal("Int. J. Syst. Bacteriol. 23: 122-134 (1973)", Table.Rows[0]["Citation"]);
            DataRow R = Table.Rows[1];
            Assert.Equal(new object[] { ColiUri, "Escherichia coli", "species", "Bacteria", "E. coli", "562", "NCBITAXON" },
                new[] { R["_URI"], R["_DisplayText"], R["rank"], R["Kingdom"], R["commonNames"], R["externalID"], R["sourceTerminology"] });
        }

        [Fact]
        public void JsonRestrictionSearchesByTitleYearsAndAuthors()
        {
            WebserviceGfbioTerminology Service = new WebserviceGfbioTerminology();
            List<QueryCondition> Conditions = Service.QueryConditions();
            Conditions[0].Value = "Quercus";
            Conditions[1].Value = "1750";
            Conditions[1].UpperValue = "1760";
            // Title, year range and authors map to t1, fr/to and au, with an empty au when no
            // author is given and max fixed at 50.
            Assert.Equal("Quercus&max=50&au=&fr=1750&to=1760&t1=Quercus", Service.Restriction(Conditions));
            DataTable Table = new DataTable();
            Service.getQueryResults(Service.Restriction(Conditions), 50, ref Table);
            Assert.Equal("Quercus robur", Assert.Single(Table.Select())["label"]);

            // Clearing both years and setting the author condition narrows the search to a
            // different single taxon.
            Conditions[1].Value = Conditions[1].UpperValue = "";
            Conditions[2].Value = "Liebl";
            Service.getQueryResults(Service.Restriction(Conditions), 50, ref Table);
            Assert.Equal("Quercus petraea", Assert.Single(Table.Select())["label"]);
        }

        [Fact]
        public void JsonRecordTreeShowsTheTaxon()
        {
            TreeView Tree = new TreeView();
            new WebserviceGfbioTerminology().BuildUnitTree("http://purl.obolibrary.org/obo/NCBITaxon_38942", Tree);

            TreeNode Root = Tree.Nodes[0];
            Assert.Equal("Quercus robur", Root.Text);
            Assert.Equal("Kingdom: Plantae", Root.Nodes[0].Text);
            // The indexes fix the expected order of child nodes, with common names under the sixth
            // and distribution under the seventh.
            Assert.Equal("English oak", Root.Nodes[5].Nodes[1].Text);
            Assert.Equal("Western Asia", Root.Nodes[6].Nodes[1].Text);
        }

        [Fact]
        public void JsonRecordValuesAreReadAgainForEachUri()
        {
            Assert.Equal(new[] { "URI" }, new WebserviceGfbioTerminology().UriValues("http://purl.obolibrary.org/obo/NCBITaxon_1").Keys);
            WebserviceGfbioTerminology Service = new WebserviceGfbioTerminology();
            Dictionary<string, string> Values = Service.UriValues(ColiUri);
            Assert.Equal("Escherichia coli", Values["Taxon"]);
            Assert.Equal("Bacteria", Values["Kingdom"]);
            Assert.Equal("worldwide", Values["Distribution"]);
            Assert.Equal(ColiUri, Webservice.UriCurrentHtmlRecord);

            // After a full lookup on the same instance, an unknown taxon again gives only the URI
            // key, so no values carry over from the earlier URI.
            Values = Service.UriValues("http://purl.obolibrary.org/obo/NCBITaxon_1");
            Assert.Equal(new[] { "URI" }, Values.Keys);
            Assert.Equal(0, Search(Service, "Nosuchtaxon").Rows.Count);
        }
    }
}
