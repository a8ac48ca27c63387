/*
 * Looks up terms in an online terminology search service and shows them in the workbench's query
 * list, item tables and tree views. A query runs from Restriction, which builds the search string,
 * through getQueryResults and readJsonInQueryTable, which fetch the list URL plus that string and
 * fill one DataTable row per result. ReadJson makes every HTTP request in the class and returns
 * the JSON "results" array. Single items are fetched by URI through getItemResults, which fills
 * the _UnitValues dictionary that UriValues copies and SetUnitValues replaces, and BuildUnitTree
 * turns the same JSON into TreeView nodes. The static UriCurrentHtmlRecord is written by several
 * of these paths.
 */
using System;
using System.Collections.Generic;
using System.Data; 
using System.Xml;
using System.Linq;
using System.Web;
using System.Net;
using System.Web.Script.Serialization;
using System.Text;

namespace DiversityWorkbench
{
    /// <summary>
    /// Adapts the terminology search service to the workbench's webservice contract: query
    /// conditions become a query string, JSON results become DataTable rows, dictionaries or tree
    /// nodes, and the database-related members return empty, null or false.
    /// </summary>
    public class WebserviceGfbioTerminology : Webservice, IWebservice, IWorkbenchUnit
    {
        #region Parameter
        protected WebserviceGfbioTerminology _WebserviceGfbioTerminology; // dummy to allow the serversetting
        /// <summary>
        /// Holds the name of the last term read by AddNode, with author text appended when present;
        /// AddAndBuildUnitTree uses it as the display text for a row it inserts. It may be null,
        /// which CurrentTerm maps to an empty string.
        /// </summary>
        protected string _CurrentTerm = "";
        /// <summary>
        /// Rebuilt from scratch by initOrderColumns on each call of QueryDisplayColumnList or
        /// QueryDisplayColumns, so those callers get a new list each time.
        /// </summary>
        protected List<string> _OrderColumns;
        /// <summary>
        /// Reused across calls to UriValues, which clears it first, so a dictionary returned
        /// earlier changes when UriValues runs again.
        /// </summary>
        protected Dictionary<string, string> _UriValues;
        /// <summary>
        /// Created empty on first use and returned as is by AdditionalControls; nothing in this
        /// class adds controls to it.
        /// </summary>
        protected Dictionary<string, System.Windows.Forms.Control> _AdditionalControls;
        
        #region privat

        /// <summary>
        /// Built once by QueryConditions and then returned on every later call; its DisplayText
        /// values are the ones Restriction switches on.
        /// </summary>
        List<QueryCondition> _QueryConditions;

        /// <summary>
        /// Prepended to every result URI stored in _URI and URL, and again when getItemResults
        /// searches dtQuery by _URI, so both places must use the same prefix for a row to be found.
        /// </summary>
        private string QueryListPrefix = "";
        /// <summary>
        /// Sent as the "max" pair by Restriction and overwritten by getQueryResults with the
        /// caller's record limit, so a new limit only shows in query strings built after that call.
        /// </summary>
        public int MaxResults = 50;

        #endregion

        #endregion

        /// <summary>
        /// Never returns null: a null backing field is replaced with an empty string before it is
        /// returned.
        /// </summary>
        public string CurrentTerm
        {
            get
            {
                if (_CurrentTerm == null)
                    _CurrentTerm = "";
                return _CurrentTerm;
            }
        }

        #region Module interaction

        public override string ServiceName()
        {
            return "GfbioTerminology";
        }

        public virtual string UriHtmlRecord()
        {
            return "";
        }
        public virtual string UriXmlRecord()
        {
            return "http://purl.obolibrary.org/obo/";
        }
        public virtual string UriXmlList()
        {
            return "https://terminologies.gfbio.org/api/terminologies/search?query=";
        }
        public virtual string UriXmlSuffix()
        {
            return "";
        }
        /// <summary>
        /// Creates a temporary instance of this exact class, so the value is this class's
        /// UriHtmlRecord even when a subclass overrides that method; here it is an empty string.
        /// </summary>
        public static string UriBaseNamesRecord
        {
            get 
            {
                WebserviceGfbioTerminology W = new WebserviceGfbioTerminology();
                return W.UriHtmlRecord();
            }
        }

        /// <summary>
        /// Same throwaway-instance pattern as UriBaseNamesRecord, so it yields this class's record
        /// base URI and not a subclass override.
        /// </summary>
        public static string UriBaseWeb
        {
            get
            {
                WebserviceGfbioTerminology W = new WebserviceGfbioTerminology();
                return W.UriXmlRecord();
            }
        }

        public override List<string> QueryDisplayColumnList()
        {
            initOrderColumns();
            return _OrderColumns;
        }
        /// <summary>
        /// Also serves as the prefix that IdFromURI strips from URIs.
        /// </summary>
        public override string BaseURI()
        {
            return UriXmlRecord();
        }
        /// <summary>
        /// Marks header nodes in AddNode, and RemoveEmptyNodesFromTree compares against the same
        /// colour to tell header nodes from value nodes.
        /// </summary>
        protected System.Drawing.Color NodeColorForHeaders
        {
            get
            {
                return System.Drawing.Color.Gray;
            }
        }


        /// <summary>
        /// Opens a record by numeric ID: builds the record URI as the base plus the ID, for example
        /// ID 42 gives the base followed by "42", then makes sure DtQuery holds a row for it,
        /// selects that row in ListBox and fills TreeView. A missing row gets the ID in column 0
        /// and _CurrentTerm in column 1, so DtQuery needs at least two columns.
        /// </summary>
        public virtual void AddAndBuildUnitTree(int ID, System.Windows.Forms.TreeView TreeView, System.Windows.Forms.ListBox ListBox, DataTable DtQuery)
        {
            string URI = UriXmlRecord() + ID.ToString();
            // A table without columns cannot be filtered, so the list handling is skipped and only
            // the tree is built.
            if (DtQuery.Columns.Count > 0)
            {
                string sFilter = DtQuery.Columns[0].ColumnName + " = " + ID.ToString();
                DataRow[] Rows = DtQuery.Select(sFilter);
                if (Rows.Length == 0)
                {
                    DataRow R = DtQuery.NewRow();
                    R[0] = ID;
                    R[1] = _CurrentTerm;
                    DtQuery.Rows.Add(R);
                }
                // Clears the selection first so that it stays cleared when no row matches. The
                // row's position in DtQuery is used as the ListBox index, which assumes the list
                // shows the rows in table order.
                ListBox.SelectedIndex = -1;
                int i = 0;
                foreach (DataRow Ro in DtQuery.Rows)
                {
                    if (Ro[0].ToString() == ID.ToString())
                    { ListBox.SelectedIndex = i; break; }
                    i++;
                }
            }
            this.BuildUnitTree(URI, TreeView);
        }

        public override void BuildUnitTree(int ID, System.Windows.Forms.TreeView TreeView)
        {

        }
        /// <summary>
        /// Fetches the JSON at URI and shows each result as a top-level node labelled with its
        /// "label", with one child per optional field and nested children for each entry of the
        /// commonNames and Distribution arrays. The tree is cleared only when at least one result
        /// came back, so an empty answer leaves the previous tree in place.
        /// </summary>
        public override void BuildUnitTree(string URI, System.Windows.Forms.TreeView TreeView)
        {
            try
            {
                // Reset before the request, so a failed request leaves UriCurrentHtmlRecord empty
                // rather than pointing at the previous record.
                WebserviceGfbioTerminology.UriCurrentHtmlRecord = "";

                object[] Results = ReadJson(URI);
                if (Results.Length > 0)
                {
                    TreeView.Nodes.Clear();
                    for (int i = 0; i < Results.Length; i++)
                    {

                        // The serializer returns each JSON object as a Dictionary<string, object>.
                        // A result without "label" throws here, and the exception handler below
                        // logs it and leaves the nodes built so far.
                        Dictionary<string, object> Result = (Dictionary<string, object>)Results[i];
                        System.Windows.Forms.TreeNode Node = new System.Windows.Forms.TreeNode(Result["label"].ToString());
                        TreeView.Nodes.Add(Node);
                        if (Result.ContainsKey("kingdom"))
                        {
                            System.Windows.Forms.TreeNode k = new System.Windows.Forms.TreeNode("Kingdom: " + Result["kingdom"].ToString());
                            Node.Nodes.Add(k);
                        }
                        if (Result.ContainsKey("rank"))
                        {
                            System.Windows.Forms.TreeNode k = new System.Windows.Forms.TreeNode("Rank: " + Result["rank"].ToString());
                            Node.Nodes.Add(k);
                        }
                        if (Result.ContainsKey("status"))
                        {
                            System.Windows.Forms.TreeNode k = new System.Windows.Forms.TreeNode("Status: " + Result["status"].ToString());
                            Node.Nodes.Add(k);
                        }
                        if (Result.ContainsKey("externalID"))
                        {
                            System.Windows.Forms.TreeNode k = new System.Windows.Forms.TreeNode("ExternalID: " + Result["externalID"].ToString());
                            Node.Nodes.Add(k);
                        }
                        if (Result.ContainsKey("embeddedDatabase"))
                        {
                            System.Windows.Forms.TreeNode k = new System.Windows.Forms.TreeNode("Database: " + Result["embeddedDatabase"].ToString());
                            Node.Nodes.Add(k);
                        }
                        if (Result.ContainsKey("commonNames"))
                        {
                            System.Windows.Forms.TreeNode k = new System.Windows.Forms.TreeNode("Common names:");
                            Node.Nodes.Add(k);

                            // JSON arrays arrive as object[]; each element becomes one child node
                            // through its ToString.
                            object[] Names = (object[])Result["commonNames"];
                            foreach (object o in Names)
                            {
                                System.Windows.Forms.TreeNode k2 = new System.Windows.Forms.TreeNode(o.ToString());
                                k.Nodes.Add(k2);

                            }
                        }
                        if (Result.ContainsKey("Distribution"))
                        {
                            System.Windows.Forms.TreeNode k = new System.Windows.Forms.TreeNode("Distribution: ");
                            Node.Nodes.Add(k);

                            object[] Names = (object[])Result["Distribution"];
                            foreach (object o in Names)
                            {
                                System.Windows.Forms.TreeNode k2 = new System.Windows.Forms.TreeNode(o.ToString());
                                k.Nodes.Add(k2);

                            }
                        }
                        // Only the result node itself is expanded, so the "Common names" and
                        // "Distribution" groups stay collapsed.
                        Node.Expand();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the request, the parsing or a cast are logged and not rethrown, so
                // callers cannot tell a failed build from an empty one.
                DiversityWorkbench.ExceptionHandling.WriteToErrorLogFile(ex);
            }

        }

        /// <summary>
        /// Copies an XML subtree into inTreeNode, one tree node per XML child, recursing into
        /// element children except those named in NotShownColumns. Leaf nodes show their trimmed
        /// OuterXml, and the names of the parent and grandparent elements decide the special cases:
        /// the term name, accepted name, id links, record URLs and the author. Any exception ends
        /// the walk silently, leaving a partial tree.
        /// </summary>
        protected virtual void AddNode(XmlNode inXmlNode, System.Windows.Forms.TreeNode inTreeNode)
        {
            try
            {
                if (inXmlNode.HasChildNodes)
                {
                    XmlNodeList nodeList;
                    System.Windows.Forms.TreeNode tNode;
                    nodeList = inXmlNode.ChildNodes;
                    // Each XML child is paired with the tree node at the same index, which holds
                    // only when inTreeNode had no children on entry; the index check guards
                    // against reading past the tree node's child list.
                    for (int i = 0; i <= nodeList.Count - 1; i++)
                    {
                        XmlNode xNode = inXmlNode.ChildNodes[i];
                        inTreeNode.Nodes.Add(new System.Windows.Forms.TreeNode(xNode.Name));
                        if (xNode.Name == "result")
                        {
                            if (inTreeNode.Parent != null)
                                inTreeNode.Parent.ExpandAll();
                            inTreeNode.ExpandAll();
                        }

                        if (i < inTreeNode.Nodes.Count)
                        {
                            tNode = inTreeNode.Nodes[i];
                            // Every node added for an XML child starts grey as a header; the leaf
                            // branch below turns value nodes black.
                            tNode.ForeColor = NodeColorForHeaders;
                            if (!NotShownColumns.Contains(xNode.Name))
                                AddNode(xNode, tNode);
                        }
                    }
                }
                else
                {
                    System.Drawing.Font FontName = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Underline);
                    System.Drawing.Font FontLink = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Underline);
                    // here you need to pull the data out of the XML nodes
                    inTreeNode.Text = inXmlNode.OuterXml.Trim();
                    inTreeNode.ForeColor = System.Drawing.Color.Black;
                    if (inXmlNode.ParentNode.Name == "name" && inXmlNode.ParentNode.ParentNode.Name == "result")
                    {
                        inTreeNode.NodeFont = FontName;
                        // For a name text directly under result, for example result/name/"Abies
                        // alba", the text becomes _CurrentTerm and three levels of ancestors are
                        // expanded, which requires the tree node to have a parent and a
                        // grandparent.
                        this._CurrentTerm = inXmlNode.Value;
                        inTreeNode.ExpandAll();
                        inTreeNode.Parent.ExpandAll();
                        inTreeNode.Parent.Parent.ExpandAll();
                    }
                    else if (inXmlNode.ParentNode.Name == "name" && inXmlNode.ParentNode.ParentNode.Name == "accepted_name")
                    {
                        inTreeNode.NodeFont = FontName;
                        inTreeNode.Parent.ExpandAll();
                        inTreeNode.Parent.Parent.ExpandAll();
                    }
                    else if (inXmlNode.ParentNode.Name == "id" && inXmlNode.ParentNode.ParentNode.Name != "result")
                    {
                        inTreeNode.NodeFont = FontLink;
                        inTreeNode.ForeColor = System.Drawing.Color.Blue;
                        // The id text is kept in Tag so that a click handler can read the link
                        // target.
                        inTreeNode.Tag = inXmlNode.OuterXml.Trim();
                    }
                    else if (inXmlNode.ParentNode.Name == "url")
                    {
                        // Url and online_resource values set the static UriCurrentHtmlRecord, so
                        // the last such node in document order wins.
                        WebserviceGfbioTerminology.UriCurrentHtmlRecord = inXmlNode.Value;
                    }
                    else if (inXmlNode.ParentNode.Name == "online_resource")
                    {
                        WebserviceGfbioTerminology.UriCurrentHtmlRecord = inXmlNode.Value;
                    }
                    else if (inXmlNode.ParentNode.Name == "author" && inXmlNode.ParentNode.ParentNode.Name == "result")
                    {
                        // Appends the author to the current term and pads the result with trailing
                        // spaces; the Trim on the next author text drops that padding again before
                        // it appends.
                        this._CurrentTerm = this._CurrentTerm.Trim() + " " + inXmlNode.Value.ToString() + "             ";
                        inTreeNode.ExpandAll();
                        inTreeNode.Parent.ExpandAll();
                    }
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Walks the tree depth-first below Node, recursing into every child except grey header
        /// nodes that have no children; nodes are only visited, not removed. Exceptions end the
        /// walk silently.
        /// </summary>
        protected virtual void RemoveEmptyNodesFromTree(System.Windows.Forms.TreeNode Node)
        {
            try
            {
                foreach (System.Windows.Forms.TreeNode TN in Node.Nodes)
                {
                    if (!(TN.Nodes.Count == 0 && TN.ForeColor == NodeColorForHeaders))
                        RemoveEmptyNodesFromTree(TN);
                }
            }
            catch (System.Exception ex)
            {
            }

        }

        public override string ServiceURI()
        {
            return "https://terminologies.gfbio.org/browse/";
        }

        public override string SourceURI(System.Windows.Forms.WebBrowser WebBrowser)
        {
            return base.SourceURI(WebBrowser); 
        }

        #endregion

        /// <summary>
        /// Names the field that holds a record's URI in this service's records.
        /// </summary>
        public override string _URI()
        {
            return "id";
        }
        /// <summary>
        /// Names the field that holds a record's display text.
        /// </summary>
        public override string _DisplayText()
        {
            return "name";
        }

        #region Query

        public override string TitleQueryField()
        {
            return "Name";
        }

        /// <summary>
        /// Builds the search string from the query conditions: "Title" sets t1, "Year" sets fr and
        /// to, each only when non-empty, "Authors" sets au, and any other condition is ignored.
        /// Every pair is joined as "&amp;key=escaped value", the leading "&amp;" is cut, and the
        /// escaped title is put in front. For example, a limit of 50 and the title "Abies alba"
        /// give "Abies%20alba&amp;max=50&amp;au=&amp;fr=&amp;to=&amp;t1=Abies%20alba".
        /// </summary>
        public override string Restriction(List<QueryCondition> QueryConditions)
        {
            string R = "";
            // All five keys are added up front, so each one is always sent, with an empty value
            // when no condition sets it.
            Dictionary<string, string> d = new Dictionary<string, string>();
            d.Add("max", MaxResults.ToString());
            d.Add("au", "");
            d.Add("fr", "");
            d.Add("to", "");
            d.Add("t1", "");

            foreach (QueryCondition QC in QueryConditions)
            {
                switch (QC.DisplayText)
                {
                    case "Title":
                        d["t1"] = QC.Value;
                        break;
                    case "Year":
                        if (QC.Value.Length > 0)
                            d["fr"] = QC.Value;
                        if (QC.UpperValue.Length > 0)
                            d["to"] = QC.UpperValue;
                        break;
                    case "Authors":
                        d["au"] = QC.Value;
                        break;
                    default:
                        break;
                }
            }
            foreach (var v in d)
            {
                // Each value is escaped with EscapeDataString, so spaces become %20 and & or =
                // inside a value cannot split a pair.
                R += "&" + v.Key + "=" + Uri.EscapeDataString(v.Value);
            }

            if (R.StartsWith("&"))
                R = R.Substring(1);
            // The list URL ends in "query=", so the title comes first as the term searched for.
            R = Uri.EscapeDataString(d["t1"]) + "&" + R;
            return R;

        }

        /// <summary>
        /// Stores the record limit for later Restriction calls and fills dtQuery from the service.
        /// Network, parsing or cast errors are logged here and leave whatever rows were added
        /// before the failure.
        /// </summary>
        public override void getQueryResults(string QueryRestriction, int MaxRecords, ref DataTable dtQuery)
        {
            try
            {
                this.MaxResults = MaxRecords;
                
                this.readJsonInQueryTable(QueryRestriction, MaxRecords, ref dtQuery);
            }
            catch (Exception ex)
            {
                DiversityWorkbench.ExceptionHandling.WriteToErrorLogFile(ex);
            }
        }
        
        /// <summary>
        /// Fetches the item JSON at URI and rebuilds _UnitValues from it, with the keys _URL,
        /// _DisplayText and Taxon plus optional Kingdom, Rank, Status, External ID, Database,
        /// commonNames and Distribution. A Distribution value is also written into the matching
        /// dtQuery row when there is one.
        /// </summary>
        public override void getItemResults(string URI, ref DataTable dtQuery)
        {
            try
            {
                // ReadJson runs before _UnitValues is reset, so a failed request leaves the
                // previous values in place.
                object[] Results = ReadJson(URI);

                if (_UnitValues == null)
                    _UnitValues = new Dictionary<string, string>();
                _UnitValues.Clear();
                for (int i = 0; i < Results.Length; i++)
                {

                    // Dictionary.Add throws on a duplicate key, so when more than one result
                    // arrives the second result stops the loop and the exception is logged,
                    // leaving the first result's values.
                    Dictionary<string, object> Result = (Dictionary<string, object>)Results[i];
                    int RecordStart = URI.IndexOf("http://www.eu-nomen.eu");
                    // When the URI contains a fixed host prefix, only the part from that prefix
                    // onward becomes the current record URI; otherwise the whole URI is used.
                    WebserviceGfbioTerminology.UriCurrentHtmlRecord = RecordStart > -1 ? URI.Substring(RecordStart) : URI;
                    // A result without "uri" or "label" throws here, and the handler logs it with
                    // _UnitValues only partly filled.
                    _UnitValues.Add("_URL", "http://dev-gfbio.bgbm.org/api/terminologies/GfbioTerminology/term?uri=" + Result["uri"].ToString());
                    _UnitValues.Add("_DisplayText", Result["label"].ToString());
                    _UnitValues.Add("Taxon", Result["label"].ToString());
                    if (Result.ContainsKey("kingdom"))
                        _UnitValues.Add("Kingdom", Result["kingdom"].ToString());
                    if (Result.ContainsKey("rank"))
                        _UnitValues.Add("Rank", Result["rank"].ToString());
                    if (Result.ContainsKey("status"))
                        _UnitValues.Add("Status", Result["status"].ToString());
                    if (Result.ContainsKey("externalID"))
                        _UnitValues.Add("External ID", Result["externalID"].ToString());
                    if (Result.ContainsKey("embeddedDatabase"))
                        _UnitValues.Add("Database", Result["embeddedDatabase"].ToString());
                    if (Result.ContainsKey("commonNames"))
                    {
                        object[] cn = (object[])Result["commonNames"];
                        // Joins the array entries with ", ", for example ["fir", "silver fir"]
                        // gives "fir, silver fir"; an empty array gives "".
                        string c = "";
                        for( int ic = 0; ic < cn.Length; ic++ )
                        {
                            if (c.Length > 0)
                                c += ", ";
                            c += cn[ic].ToString();
                        }
                        _UnitValues.Add("commonNames", c);
                    }
                    if (Result.ContainsKey("Distribution"))
                    {
                        object[] Distribution = (object[])Result["Distribution"];
                        string D = "";
                        for (int i2 = 0; i2 < Distribution.Length; i2++)
                        {
                            if (D.Length > 0)
                                D += ", ";
                            D += Distribution[i2].ToString();
                        }
                        _UnitValues.Add("Distribution", D);
                        // The URI is matched the way readJsonInQueryTable stored it, with the
                        // prefix in front, and single quotes are doubled so that a quote inside
                        // the URI cannot end the filter literal.
                        DataRow[] Rows = dtQuery.Select("_URI = '" + (this.QueryListPrefix + Result["uri"].ToString()).Replace("'", "''") + "'", "");
                        // Only an exact single match is updated; the Distribution column is added
                        // on demand because the query table is built without it.
                        if (Rows.Length == 1)
                        {
                            if (!dtQuery.Columns.Contains("Distribution"))
                                dtQuery.Columns.Add("Distribution", System.Type.GetType("System.String"));
                            Rows[0]["Distribution"] = D;
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                DiversityWorkbench.ExceptionHandling.WriteToErrorLogFile(ex);
            }
        }

        /// <summary>
        /// Adds fourteen string columns only when the table has fewer than three, so a second call
        /// on the same table adds nothing.
        /// </summary>
        private void AddItemColumns(ref DataTable DT)
        {
            if (DT.Columns.Count < 3)
            {
                DataColumn Authors = new DataColumn("Authors", System.Type.GetType("System.String"));
                DT.Columns.Add(Authors);
                DataColumn Database = new DataColumn("Database", System.Type.GetType("System.String"));
                DT.Columns.Add(Database);
                DataColumn PublicationType = new DataColumn("PublicationType", System.Type.GetType("System.String"));
                DT.Columns.Add(PublicationType);
                DataColumn Year = new DataColumn("Year", System.Type.GetType("System.String"));
                DT.Columns.Add(Year);
                DataColumn Title = new DataColumn("Title", System.Type.GetType("System.String"));
                DT.Columns.Add(Title);
                DataColumn Journal = new DataColumn("Journal", System.Type.GetType("System.String"));
                DT.Columns.Add(Journal);
                DataColumn Volume = new DataColumn("Volume", System.Type.GetType("System.String"));
                DT.Columns.Add(Volume);
                DataColumn Pages = new DataColumn("Pages", System.Type.GetType("System.String"));
                DT.Columns.Add(Pages);
                DataColumn Publisher = new DataColumn("Publisher", System.Type.GetType("System.String"));
                DT.Columns.Add(Publisher);
                DataColumn Editor = new DataColumn("Editor", System.Type.GetType("System.String"));
                DT.Columns.Add(Editor);
                DataColumn Keywords = new DataColumn("Keywords", System.Type.GetType("System.String"));
                DT.Columns.Add(Keywords);
                DataColumn Abstract = new DataColumn("Abstract", System.Type.GetType("System.String"));
                DT.Columns.Add(Abstract);
                DataColumn PaperUrl = new DataColumn("PaperUrl", System.Type.GetType("System.String"));
                DT.Columns.Add(PaperUrl);
                DataColumn JournalUrl = new DataColumn("JournalUrl", System.Type.GetType("System.String"));
                DT.Columns.Add(JournalUrl);
            }
        }

        /// <summary>
        /// Returns one entry per order column, using the column name as both the column and its
        /// caption; with the current order list that is a single _DisplayText entry.
        /// </summary>
        public override QueryDisplayColumn[] QueryDisplayColumns()
        {
            initOrderColumns();
            QueryDisplayColumn[] DCs = new QueryDisplayColumn[_OrderColumns.Count];
            for (int i = 0; i < _OrderColumns.Count; i++)
            {
                DCs[i].DisplayColumn = _OrderColumns[i];
                DCs[i].DisplayText = _OrderColumns[i];
            }
            return DCs;
        }

        /// <summary>
        /// Collects everything known about one record: the passed URI under "URI", followed by the
        /// values getItemResults reads from the service. The "URI" key is the one SetUnitValues
        /// requires, so this result can be handed back to it.
        /// </summary>
        public override Dictionary<string, string> UriValues(string URI)
        {
            if (_UriValues == null)
                _UriValues = new Dictionary<string, string>();
            else
                _UriValues.Clear();
            _UriValues.Add("URI", URI);

            DataTable DT = new DataTable();

            // initTable and getItemResults work on this scratch table; it is discarded afterwards
            // and only the dictionaries carry results out.
            initTable(DT);

            // UnitValues() creates _UnitValues when it is missing, so the copy loop below has a
            // dictionary to iterate even when getItemResults fails before resetting it.
            UnitValues().Clear();
            getItemResults(URI, ref DT);
            foreach (KeyValuePair<string, string> P in _UnitValues)
            {
                _UriValues.Add(P.Key, P.Value);
            }

            return _UriValues;
        }

        public override System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control> AdditionalControls(System.Data.DataRowView R)
        {
            if (_AdditionalControls == null)
                _AdditionalControls = new System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control>();
            return _AdditionalControls;
        }

        #endregion

        #region Service not available

        /// <summary>
        /// The members in this region report no server connection, main table or databases; for
        /// this service only the query conditions and unit values carry data.
        /// </summary>
        public override bool IsAnyServiceAvailable()
        { return false; }
        public override void setServerConnection(ServerConnection ServerConnection)
        { }
        public override ServerConnection getServerConnection()
        {return null;}
        public override string MainTable()
        { return ""; }
        /// <summary>
        /// Lazily creates the three conditions once; their display texts Title, Year and Authors
        /// are the cases that Restriction recognises.
        /// </summary>
        public override List<QueryCondition> QueryConditions()
        {
            if (_QueryConditions == null)
            {
                _QueryConditions = new List<QueryCondition>();
                QueryCondition QC = new QueryCondition(true, "", "Title", "Title of the publication");
                _QueryConditions.Add(QC);
                QueryCondition QC2 = new QueryCondition(true, "", "Year", "Year of the publication");
                _QueryConditions.Add(QC2);
                QueryCondition QC3 = new QueryCondition(true, "", "Authors", "Authors of the publication");
                _QueryConditions.Add(QC3);

            }
            return _QueryConditions;
        }

        /// <summary>
        /// Creates the dictionary on first use so that callers never receive null.
        /// </summary>
        public override Dictionary<string, string> UnitValues()
        {
            if (_UnitValues == null)
                _UnitValues = new Dictionary<string, string>();
            return _UnitValues;
        }

        public override Dictionary<string, string> UnitValues(int ID)
        {
            return new Dictionary<string, string>();
        }
        #endregion

        public override bool DoesExist(int ID)
        {
            return false;
        }
        /// <summary>
        /// Takes the caller's dictionary itself instead of a copy, so later changes by either side
        /// are shared. It requires a "URI" key, as produced by UriValues, and throws
        /// KeyNotFoundException without it.
        /// </summary>
        public override void SetUnitValues(Dictionary<string, string> UnitValues)
        {
            _UnitValues = UnitValues;
            WebserviceGfbioTerminology.UriCurrentHtmlRecord = UnitValues["URI"];
        }
        public override List<DatabaseService> DatabaseServices()
        { return null; }
        public override Dictionary<string, string> DataBaseURIs()
        { return null; }
        public override List<string> DatabaseList()
        { return null; }
        /// <summary>
        /// Offers the service as its own single entry, with the service name as both key and value.
        /// </summary>
        public virtual Dictionary<string, string> AccessibleDatabasesAndServicesOfModule()
        {
            return new Dictionary<string, string> { { this.ServiceName(), this.ServiceName() } };
        }
        public override Dictionary<string, string> DatabaseAndServiceURIs()
        { 
            return new Dictionary<string, string>();
        }

        #region Query

        #region Essential parts

        /// <summary>
        /// Turns a URI into an ID: a string that parses as an integer comes back normalised, for
        /// example "007" becomes "7"; otherwise the BaseURI prefix is stripped when present, so the
        /// base URI followed by "GO_0008150" becomes "GO_0008150", and any other string is returned
        /// unchanged.
        /// </summary>
        private string IdFromURI(string URI)
        {
            int i = 0;
            if (Int32.TryParse(URI, out i))
            {
                return i.ToString();
            }
            else
            {
                string URI2;
                if (URI.StartsWith(this.BaseURI()))
                    URI2 = URI.Substring(this.BaseURI().Length);
                else
                    URI2 = URI;
                return URI2;
            }
        }

        /// <summary>
        /// Replaces the list instead of clearing it, so lists handed out earlier keep their
        /// contents.
        /// </summary>
        protected void initOrderColumns()
        {
            _OrderColumns = new List<string>();
            _OrderColumns.Add("_DisplayText");
        }

        /// <summary>
        /// Sends a GET request to URI, reads the whole response as UTF-8 text in 256-character
        /// chunks, parses it with JavaScriptSerializer and returns the top-level "results" array.
        /// Errors while creating the request or getting the response are not caught here and go to
        /// the caller, as do a non-object top level or a missing "results" key.
        /// </summary>
        protected Object[] ReadJson(String URI)
        {

            var request = (HttpWebRequest)WebRequest.Create(URI);
            var response = (HttpWebResponse)request.GetResponse();

            string Json = "";
            // A read error is logged and the text read so far is still parsed below, so a
            // truncated body fails in the deserializer instead.
            try
            {
                System.IO.Stream stream = response.GetResponseStream();
                Encoding encode = Encoding.GetEncoding("utf-8");
                System.IO.StreamReader sr = new System.IO.StreamReader(stream, encode);
                Char[] read = new Char[256];
                int count = sr.Read(read, 0, read.Length);
                while (count > 0)
                {
                    String str = new String(read, 0, count);
                    Json += str;
                    count = sr.Read(read, 0, read.Length);
                }

            }
            catch (System.Exception ex)
            {
                DiversityWorkbench.ExceptionHandling.WriteToErrorLogFile(ex);
            }
            // The response is closed whether or not the read succeeded, releasing the connection
            // before parsing starts.
            response.Close();

            var s = new JavaScriptSerializer();
            object json = s.DeserializeObject(Json);
            Dictionary<string, object> d = (Dictionary<string, object>)json;
            Object[] JsonValues = (object[])d["results"];
            return JsonValues;
        }

        /// <summary>
        /// Rebuilds dtQuery from scratch, dropping its rows and columns, then creates the ten query
        /// columns and adds one row per result that has a "uri". The first two columns hold the
        /// prefixed URI and the label, which are the _URI and _DisplayText values the rest of the
        /// workbench reads.
        /// </summary>
        protected void readJsonInQueryTable(string QueryRestriction, int MaxRecords, ref System.Data.DataTable dtQuery)
        {
            try
            {
                dtQuery.Rows.Clear();
                dtQuery.Columns.Clear();
                if (dtQuery.Columns.Count == 0)
                {
                    DataColumn URIColumn = new DataColumn("_URI", System.Type.GetType("System.String"));
                    dtQuery.Columns.Add(URIColumn);
                    DataColumn DisplayText = new DataColumn("_DisplayText", System.Type.GetType("System.String"));
                    dtQuery.Columns.Add(DisplayText);
                    DataColumn Taxon = new DataColumn("label", System.Type.GetType("System.String"));
                    dtQuery.Columns.Add(Taxon);
                    DataColumn URL = new DataColumn("URL", System.Type.GetType("System.String"));
                    dtQuery.Columns.Add(URL);
                    DataColumn Rank = new DataColumn("rank", System.Type.GetType("System.String"));
                    dtQuery.Columns.Add(Rank);
                    DataColumn Kingdom = new DataColumn("Kingdom", System.Type.GetType("System.String"));
                    dtQuery.Columns.Add(Kingdom);
                    DataColumn CommonName = new DataColumn("commonNames", System.Type.GetType("System.String"));
                    dtQuery.Columns.Add(CommonName);
                    DataColumn ExternalID = new DataColumn("externalID", System.Type.GetType("System.String"));
                    dtQuery.Columns.Add(ExternalID);
                    DataColumn Terminology = new DataColumn("sourceTerminology", System.Type.GetType("System.String"));
                    dtQuery.Columns.Add(Terminology);
                    DataColumn Citation = new DataColumn("Citation", System.Type.GetType("System.String"));
                    dtQuery.Columns.Add(Citation);
                }


                // QueryRestriction is appended directly after the list URL, which ends in
                // "query=", and before the suffix, so it must already be escaped, as Restriction
                // does.
                string URI = this.UriXmlList() + QueryRestriction + this.UriXmlSuffix();
                object[] Results = ReadJson(URI);
                for (int i = 0; i < Results.Length; i++)
                {

                    Dictionary<string, object> Result = (Dictionary<string, object>)Results[i];
                    DataRow Row = dtQuery.NewRow();
                    // Results without a "uri" are skipped and do not count toward MaxRecords; a
                    // result with "uri" but no "label" throws, and the handler logs it, keeping
                    // the rows already added.
                    if (Result.ContainsKey("uri"))
                    {
                        Row[0] = this.QueryListPrefix + Result["uri"].ToString();
                        Row[1] = Result["label"].ToString();
                        Row["URL"] = this.QueryListPrefix + Result["uri"].ToString();
                        Row["label"] = Result["label"].ToString();
                        if (Result.ContainsKey("kingdom"))
                            Row["Kingdom"] = Result["kingdom"].ToString();
                        if (Result.ContainsKey("rank"))
                            Row["rank"] = Result["rank"].ToString();
                        if (Result.ContainsKey("externalID"))
                            Row["externalID"] = Result["externalID"].ToString();
                        if (Result.ContainsKey("sourceTerminology"))
                            Row["sourceTerminology"] = Result["sourceTerminology"].ToString();
                        if (Result.ContainsKey("Citation"))
                            Row["Citation"] = Result["Citation"].ToString();
                        if (Result.ContainsKey("commonNames"))
                        {
                            object[] cn = (object[])Result["commonNames"];
                            string c = "";
                            for (int ic = 0; ic < cn.Length; ic++)
                            {
                                if (c.Length > 0)
                                    c += ", ";
                                c += cn[ic].ToString();
                            }
                            Row["commonNames"] = c;
                        }
                        dtQuery.Rows.Add(Row);
                        // The limit is checked after each row is added, so a limit of 2 with five
                        // results yields two rows, and a limit of 0 still yields one row.
                        if (dtQuery.Rows.Count >= MaxRecords)
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                DiversityWorkbench.ExceptionHandling.WriteToErrorLogFile(ex);
            }
        }

        protected void readXmlInQuerytable(string QueryRestriction, int MaxRecords, ref System.Data.DataTable dtQuery)
        {
        }

        #endregion

        #endregion

        /// <summary>
        /// Element names listed here are shown as header nodes in AddNode but their content is not
        /// expanded; a new list is created on each access.
        /// </summary>
        protected List<string> NotShownColumns
        {
            get{
                return new List<string>() { "name_html" };
            }
        }


    }

    #region JsonTaxon
    /// <summary>
    /// Plain property bag with the top-level fields of a search response; results and Term are
    /// typed independently of the array shape that ReadJson parses.
    /// </summary>
    public class JsonTermResults
    {
        public string request { get; set; }
        public string results { get; set; }
        public JsonTerm Term { get; set; }
        public string diagnostics { get; set; }

    }

    /// <summary>
    /// Flat string properties matching the keys that the query and item code read from each result,
    /// including the array fields as single strings.
    /// </summary>
    public class JsonTerm {
        public string label { get; set; }
        public string kingdom { get; set; }
        public string rank { get; set; }
        public string status { get; set; }
        public string uri { get; set; }
        public string externalID { get; set; }
        public string sourceTerminology { get; set; }
        public string commonNames { get; set; }
        public string Distribution { get; set; }
        public string Citation { get; set; }
    }

    /// <summary>
    /// Data contract for a search response in which the JSON "results" array binds to Taxa.
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class TermList
    {
        [System.Runtime.Serialization.DataMember(Name = "results")]
        public Term[] Taxa { get; set; }
    }
    [System.Runtime.Serialization.DataContract()]
    public class Term
    {
        /// <summary>
        /// Label is marked required, so DataContractJsonSerializer rejects an entry without it,
        /// while every other member may be missing and then stays null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "label", IsRequired = true)]
        public string label { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "kingdom", IsRequired = false)]
        public string kingdom { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "rank", IsRequired = false)]
        public string rank { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "uri", IsRequired = false)]
        public string uri { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "externalID", IsRequired = false)]
        public string externalID { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "sourceTerminology", IsRequired = false)]
        public string sourceTerminology { get; set; }
        /// <summary>
        /// commonNames and Distribution are declared as strings even though ReadJson treats the
        /// same keys as JSON arrays.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "commonNames", IsRequired = false)]
        public string commonNames { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "Distribution", IsRequired = false)]
        public string Distribution { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "Citation", IsRequired = false)]
        public string Citation { get; set; }

    }

    #endregion
}
