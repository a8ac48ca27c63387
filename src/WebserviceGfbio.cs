/*
 * Searches the GFBio terminology web API over XML and turns its answers into a search table, a
 * tree view of one term, and per-record value dictionaries. A search runs from getQueryResults
 * into readXmlInQuerytable, which fills a table whose column 0 holds a record URL (the record
 * endpoint plus the term's uri) and whose column 1 holds its label. That record URL is later
 * handed to BuildUnitTree, getItemResults or UriValues. BuildUnitTree loads the record and AddNode
 * walks it recursively, setting the shared _CurrentTerm and Webservice.UriCurrentHtmlRecord as
 * side effects that AddAndBuildUnitTree reads afterwards. Each subclass overrides only the service
 * name and the URL pieces, so all parsing is shared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.Drawing;

namespace DiversityWorkbench
{
	/// <summary>
	/// provides access to the Gfbio terminology services
	/// </summary>
    public abstract class WebserviceGfbio : Webservice, IWebservice, IWorkbenchUnit
    {
        #region Parameter
        
        protected WebserviceGfbio _WebserviceGfbio;
        /// <summary>
        /// Label of the record last loaded into the tree; BuildUnitTree resets it, and AddNode sets
        /// it from an untagged label directly under a results element.
        /// </summary>
        protected string _CurrentTerm = "";
        /// <summary>
        /// Overwritten by getQueryResults with each call's MaxRecords; readXmlInQuerytable itself
        /// uses its parameter, not this field.
        /// </summary>
        public int MaxResults = 50;
        /// <summary>
        /// Rebuilt by initOrderColumns on every call, so it always holds the single entry
        /// "_DisplayText".
        /// </summary>
        protected List<string> _OrderColumns;
        /// <summary>
        /// One dictionary reused across UriValues calls: it is cleared and refilled each time, so a
        /// caller keeping the returned reference sees its contents change on the next call.
        /// </summary>
        protected Dictionary<string, string> _UriValues;
        protected Dictionary<string, Control> _AdditionalControls;
        /// <summary>
        /// Created on first use by QueryConditions and returned as the same instance afterwards.
        /// </summary>
        private List<QueryCondition> _QueryConditions;

		public WebserviceGfbio()
		{}

        #endregion

        #region Interface

        /// <summary>
        /// Never returns null; a null field is replaced by an empty string first.
        /// </summary>
        public string CurrentTerm { get { if (_CurrentTerm == null) _CurrentTerm = ""; return _CurrentTerm; } }

        public override string ServiceName()
        {
            return "Gfbio";
        }

        public virtual string UriHtmlRecord()
        {
            return "";
        }
        public virtual string UriXmlRecord()
        {
            // A term's uri is appended straight after "uri=", so the record URL is this string
            // plus the uri, with nothing escaped.
            return "https://terminologies.gfbio.org/api/terminologies/RECORDBASIS/term?format=xml&uri=";
        }
        public virtual string UriXmlList()
        {
            return "https://terminologies.gfbio.org/api/terminologies/search?format=xml&query=";
        }

        public virtual string UriXmlSuffix()
        {
            // Appended after the escaped search term; the base service matches by regex, while the
            // subclasses use "included".
            return "&terminologies=RecordBasis&match_type=regex"; 
        }

        public static string UriBaseNamesRecord
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Static members cannot be overridden, so subclasses hide this with "new"; which value is
        /// returned depends on the type named at the call site, not on the instance.
        /// </summary>
        public static string UriBaseWeb
        {
            get
            {
                return "https://terminologies.gfbio.org/api/terminologies/RECORDBASIS/term?format=xml&uri=";
            }
        }

        /// <summary>
        /// Only "_DisplayText", the column that readXmlInQuerytable fills at index 1, is offered
        /// for display.
        /// </summary>
        public override List<string> QueryDisplayColumnList()
        {
            this.initOrderColumns();
            return _OrderColumns;
        }

        /// <summary>
        /// Equals the record endpoint, so any record URL built by readXmlInQuerytable starts with
        /// BaseURI.
        /// </summary>
        public override string BaseURI()
        {
            return this.UriXmlRecord();
        }

        /// <summary>
        /// Gray marks nodes named after XML elements; AddNode turns leaf text nodes black, and
        /// RemoveEmptyNodesFromTree uses this color to recognise element nodes.
        /// </summary>
        protected Color NodeColorForHeaders { get { return Color.Gray; } }

        /// <summary>
        /// The ID is appended to the record endpoint without UriXmlSuffix, unlike
        /// BuildUnitTree(int), before the tree is built and the listed row is found or added.
        /// </summary>
        public virtual void AddAndBuildUnitTree(int ID, TreeView TreeView, ListBox ListBox, DataTable DtQuery)
        {
            string URI = this.UriXmlRecord() + ID.ToString();
            this.BuildUnitTree(URI, TreeView);
            // Update in List
            if (DtQuery.Columns.Count > 0)
            {
                // The first column of DtQuery is taken as the ID column; an ID not yet listed is
                // appended with the term of the record just built as its text.
                string Restriction = DtQuery.Columns[0].ColumnName + " = " + ID.ToString();
                // Numeric filter such as "_URI = 12" on the first column; a match means the ID is
                // already listed.
                DataRow[] R = DtQuery.Select(Restriction);
                if (R.Length == 0)
                {
                    DataRow L = DtQuery.NewRow();
                    L[0] = ID;
                    L[1] = _CurrentTerm;
                    DtQuery.Rows.Add(L);
                }
                // Cleared first so the list box ends up with no selection when no row matches the
                // ID.
                ListBox.SelectedIndex = -1;
                int i = 0;
                // The selection index is the row's position in DtQuery.Rows, so the list box items
                // must be in the same order as the table rows.
                foreach (DataRow L in DtQuery.Rows)
                {
                    // Compared as strings so a first column holding the ID as text or as a number
                    // matches alike.
                    if (L[0].ToString() == ID.ToString())
                    {
                        ListBox.SelectedIndex = i;
                        break;
                    }
                    i++;
                }
            }
        }

        public override void BuildUnitTree(int ID, TreeView TreeView)
        {
            try
            {
                // The ID goes between the record endpoint and the suffix, and the string overload
                // does the loading.
                string URI = this.UriXmlRecord() + ID.ToString() + this.UriXmlSuffix();
                this.BuildUnitTree(URI, TreeView);
            }
            catch (System.Exception ex)
            {
            }
        }

        public override void BuildUnitTree(string URI, TreeView TreeView)
        {
            // Bold is applied to the root only once a term has been found.
            Font FontName = new Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, FontStyle.Bold);
            // Cleared before loading so that a failed or empty response leaves no HTML link or
            // term from an earlier record; AddNode sets them again from a uri leaf and an
            // untagged label.
            Webservice.UriCurrentHtmlRecord = "";
            this._CurrentTerm = "";
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // Fetches and parses the record over HTTP; a network or XML error goes to the
                // catch and is logged, and the tree is left as it was because it is only cleared
                // after a successful load.
                doc.Load(URI);
                // A document element without children is treated as an error reply, and the
                // existing tree is kept.
                if (doc.DocumentElement.ChildNodes.Count > 0)
                {
                    TreeView.Nodes.Clear();
                    // The root is first named after the document element and is replaced by the
                    // term below when one was found.
                    TreeView.Nodes.Add(new TreeNode(doc.DocumentElement.Name));
                    TreeNode tNode = TreeView.Nodes[0];
                    tNode.ForeColor = this.NodeColorForHeaders;
                    this.AddNode(doc.DocumentElement, tNode);
                    this.RemoveEmptyNodesFromTree(tNode);
                    if (_CurrentTerm.Length > 0)
                    {
                        TreeView.Nodes[0].Text = _CurrentTerm + "       ";
                        TreeView.Nodes[0].ForeColor = Color.Black;
                        TreeView.Nodes[0].NodeFont = FontName;
                        tNode.Expand();
                    }
                }
                else
                {
                    // 2024-01-23, ComTaxonName/cs/CastorTaxonName.cs, FillTree, ticket #612
                    if (doc.DocumentElement.Attributes["error_message"].InnerText.Length > 0)
                    {
                        // When the attribute is missing, the indexer above returns null and
                        // reading InnerText throws, so the outer catch logs it instead of showing
                        // a message.
                        string ErrorMessage = doc.DocumentElement.Attributes["error_message"].InnerText;
                        MessageBox.Show(ErrorMessage);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandling.WriteToErrorLogFile(ex);
            }
        }

        /// <summary>
        /// Mirrors the XML under inXmlNode into inTreeNode: each child element gets a gray node
        /// named after it and is descended into, and a node without children (a text node) puts its
        /// own text into the tree node built for it.
        /// </summary>
        protected virtual void AddNode(XmlNode inXmlNode, TreeNode inTreeNode)
        {
            try
            {
                if (inXmlNode.HasChildNodes)
                {
                    XmlNode nodeLoop;
                    TreeNode tNode;
                    XmlNodeList nodeList = inXmlNode.ChildNodes;
                    for (int i = 0; i <= nodeList.Count - 1; i++)
                    {
                        nodeLoop = inXmlNode.ChildNodes[i];
                        // inTreeNode starts empty here, so the node just added is at index i,
                        // which the check below relies on.
                        inTreeNode.Nodes.Add(new TreeNode(nodeLoop.Name));
                        // Expanding at each results element opens every result block together with
                        // its parent.
                        if (nodeLoop.Name == "results")
                        {
                            if (inTreeNode.Parent != null)
                                inTreeNode.Parent.ExpandAll();
                            inTreeNode.ExpandAll();
                        }
                        if (i < inTreeNode.Nodes.Count)
                        {
                            tNode = inTreeNode.Nodes[i];
                            tNode.ForeColor = this.NodeColorForHeaders;
                            // NotShownColumns yields a new empty list on every access, so every
                            // child is descended into.
                            if (!this.NotShownColumns.Contains(nodeLoop.Name))
                            {
                                this.AddNode(nodeLoop, tNode);
                            }
                        }
                    }
                }
                else
                {
                    Font FontLink = new Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, FontStyle.Underline);
                    // For a text node, OuterXml is its text with XML escaping applied, and it
                    // replaces the "#text" name the node was created with.
                    inTreeNode.Text = inXmlNode.OuterXml.Trim();
                    inTreeNode.ForeColor = System.Drawing.Color.Black;
                    // Only a label directly inside a results element is treated as a term name;
                    // labels elsewhere stay plain black text.
                    if (inXmlNode.ParentNode.Name == "label" && inXmlNode.ParentNode.ParentNode.Name == "results")
                    {
                        inTreeNode.NodeFont = FontLink;
                        // Tagged example: text "Berlin@de" turns the parent "label" node into
                        // "label @de" and leaves "Berlin" as the leaf text.
                        if (inXmlNode.Value.IndexOf("@") > -1)
                        {
                            inTreeNode.Parent.Text += " " + inTreeNode.Text.Substring(inXmlNode.Value.IndexOf("@"));
                            inTreeNode.Text = inTreeNode.Text.Substring(0, inXmlNode.Value.IndexOf("@"));
                        }
                        else
                        {
                            // An untagged label becomes the current term; if several appear, the
                            // last one wins, and the branch up to the results element is expanded.
                            this._CurrentTerm = inXmlNode.Value;
                            inTreeNode.ExpandAll();
                            inTreeNode.Parent.ExpandAll();
                            inTreeNode.Parent.Parent.ExpandAll();
                        }
                    }
                    else if (inXmlNode.ParentNode.Name == "uri")
                    {
                        // Text under any element named "uri", at any depth, becomes the current
                        // HTML record link; a later uri replaces an earlier one.
                        Webservice.UriCurrentHtmlRecord = inXmlNode.Value;
                    }
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        protected virtual void RemoveEmptyNodesFromTree(TreeNode Node)
        {
            try
            {
                foreach (TreeNode TN in Node.Nodes)
                {
                    if (TN.Nodes.Count == 0 && TN.ForeColor == this.NodeColorForHeaders)
                        continue;
                    this.RemoveEmptyNodesFromTree(TN);
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        public override string ServiceURI()
        {
            return "https://terminologies.gfbio.org/api/#/";
        }

        public override string SourceURI(WebBrowser WebBrowser)
        {
            return base.SourceURI(WebBrowser);
        }

        public override string _URI()
        {
            return "uri";
        }
        public override string _DisplayText()
        {
            return "term";
        }

        public override string TitleQueryField()
        {
            return "Term";
        }

        /// <summary>
        /// Errors are logged, and dtQuery keeps whatever was written before the failure.
        /// </summary>
        public override void getQueryResults(string QueryRestriction, int MaxRecords, ref DataTable dtQuery)
        {
            try
            {
                this.MaxResults = MaxRecords;
                this.readXmlInQuerytable(QueryRestriction, MaxRecords, ref dtQuery);                
            }
            catch (Exception ex)
            {
                ExceptionHandling.WriteToErrorLogFile(ex);
            }
        }

        /// <summary>
        /// Flattens every child of each top-level result into a name/value pair in Values, adding a
        /// string column to dtQuery for each new name. The pairs are then copied into the row whose
        /// _URI equals URI, or into a new row when the table is empty.
        /// </summary>
        public override void getItemResults(string URI, ref DataTable dtQuery)
        {
            try
            {
                // Ensures label, description and uri columns exist; a search table with _URI and
                // _DisplayText grows to five columns, with label at index 2.
                this.AddItemColumns(ref dtQuery);
                XmlDocument doc = new XmlDocument();
                doc.Load(URI);
                List<string> Columns = new List<string>();
                Dictionary<string, string> Values = new Dictionary<string, string>();
                if (doc.DocumentElement.ChildNodes.Count > 0)
                {
                    // Enumerating the document element yields its child nodes, one per result.
                    foreach (XmlNode result in doc.DocumentElement)
                    {
                        foreach (XmlNode N in result.ChildNodes)
                        {
                            if (N.InnerText.IndexOf("@") > -1)
                            {
                                // A tagged value is stored under its element name plus the tag, so
                                // label "Berlin@de" gives column "label de" with value "Berlin";
                                // each tag gets its own column, a repeated name and tag is numbered
                                // from 2, as "label de_2".
                                string Column = N.Name + " " + N.InnerText.Substring(N.InnerText.IndexOf("@") + 1);
                                string Text = N.InnerText.Substring(0, N.InnerText.IndexOf("@"));
                                string TaggedColumn = Column;
                                for (int i = 2; Values.ContainsKey(Column); i++)
                                    Column = TaggedColumn + "_" + i.ToString();
                                Values.Add(Column, Text);
                                Columns.Add(Column);
                                if (!dtQuery.Columns.Contains(Column))
                                {
                                    DataColumn dc = new DataColumn(Column, System.Type.GetType("System.String"));
                                    dtQuery.Columns.Add(dc);
                                }
                            }
                            else
                            {
                                string Column = "";
                                // Repeated untagged names are numbered from 2, as "synonym",
                                // "synonym_2", "synonym_3".
                                if (Values.ContainsKey(N.Name))
                                {
                                    int i = 2;
                                    Column = N.Name + "_" + i.ToString();
                                    while (Values.ContainsKey(Column))
                                    {
                                        i++;
                                        Column = N.Name + "_" + i.ToString();
                                    }
                                    Values.Add(Column, N.InnerText);
                                    Columns.Add(Column);
                                    if (!dtQuery.Columns.Contains(Column))
                                    {
                                        DataColumn dc2 = new DataColumn(Column, System.Type.GetType("System.String"));
                                        dtQuery.Columns.Add(dc2);
                                    }
                                }
                                else
                                {
                                    // A column that an earlier record added gets this record's value too.
                                    Values.Add(N.Name, N.InnerText);
                                    // A first untagged name is listed in Columns here only when
                                    // its column already exists; otherwise the column is created,
                                    // and the name listed, just below.
                                    if (dtQuery.Columns.Contains(N.Name))
                                        Columns.Add(N.Name);
                                }
                                if (!dtQuery.Columns.Contains(N.Name))
                                {
                                    // Children of a "request" element are kept in Values but never
                                    // get a column of their own.
                                    if (N.ParentNode.Name != "request")
                                    {
                                        Columns.Add(N.Name);
                                        DataColumn dc = new DataColumn(N.Name, System.Type.GetType("System.String"));
                                        dtQuery.Columns.Add(dc);
                                    }
                                }
                            }
                        }
                    }
                }
                // Single quotes are doubled for the DataTable filter syntax, so "a'b" becomes
                // "_URI = 'a''b'"; a null URI matches an empty _URI.
                string UriFilter = "_URI = '" + (URI == null ? "" : URI.Replace("'", "''")) + "'";
                try
                {
                    // Only the first matching row is updated.
                    DataRow[] Rows = dtQuery.Select(UriFilter);
                    if (Rows.Length > 0)
                    {
                        // Values has "uri" only when the record holds that element; otherwise
                        // the indexer throws and the inner catch skips the remaining copies.
                        if (Values.ContainsKey("label") && Values["label"].Length > 0)
                        {
                            // Values are copied only when non-empty, so a blank value in this
                            // record never erases one already in the row.
                            Rows[0]["label"] = Values["label"];
                        }
                        if (Values.ContainsKey("description"))
                        {
                            if (Values["description"].Length > 0)
                            {
                                Rows[0]["description"] = Values["description"];
                            }
                        }
                        if (Values["uri"].Length > 0)
                        {
                            Rows[0]["uri"] = Values["uri"];
                        }
                        if (Columns.Count > 0)
                        {
                            // Columns may repeat label or description already set above; writing
                            // the same value twice changes nothing.
                            foreach (string S in Columns)
                            {
                                if (Values[S].Length > 0)
                                {
                                    Rows[0][S] = Values[S];
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                }
                if (this._UnitValues == null)
                    this._UnitValues = new Dictionary<string, string>();
                /// 2022-01-28
                /// Added to display available values
                if (dtQuery.Rows.Count > 0)
                {
                    DataRow[] R = dtQuery.Select(UriFilter);
                    // With rows present, this branch ends the method either way, so _UnitValues is
                    // refreshed only in the empty-table branch below. With the five-column layout
                    // it checks label, description, uri and any added columns from index 2 on.
                    if (dtQuery.Columns.Count > 2)
                    {
                        // Ticket #603 2022-10-16	Avoid empty expansion of a node for gfbio services
                        for (int i = 2; i < dtQuery.Columns.Count; i++)
                        {
                            if (R[0][dtQuery.Columns[i]].ToString().Length > 0)
                                return;
                        }
                    }
                }
                else if (dtQuery.Rows.Count == 0 && Values.Count > 0)
                {
                    // 2022-10-16, Ticket #603 fill unit results
                    DataRow DR = dtQuery.NewRow();
                    // With an empty table, the record's values become its first row.
                    if (Values.ContainsKey("label"))
                    {
                        DR["label"] = Values["label"];
                    }
                    if (Values.ContainsKey("description"))
                    {
                        DR["description"] = Values["description"];
                    }
                    // A record without a uri element throws here, so no row is added and the outer
                    // catch logs it.
                    DR["uri"] = Values["uri"];
                    if (Columns.Count > 0)
                    {
                        foreach (string S in Columns)
                        {
                            if (Values[S].Length > 0)
                            {
                                DR[S] = Values[S];
                            }
                        }
                    }
                    dtQuery.Rows.Add(DR);
                    // The dictionary is cleared rather than replaced, so after SetUnitValues this
                    // empties the dictionary the caller passed in. It then receives every pair,
                    // including request children and numbered keys such as "synonym_2".
                    this._UnitValues.Clear();
                    foreach (KeyValuePair<string, string> KV in Values)
                    {
                        this._UnitValues.Add(KV.Key, KV.Value);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandling.WriteToErrorLogFile(ex);
            }
        }

        private void AddItemColumns(ref DataTable DT)
        {
            // Columns are added only to a table with fewer than three, so a wider table lacking
            // these names gets none and the assignments in getItemResults fail.
            if (DT.Columns.Count < 3)
            {
                DataColumn c = new DataColumn("label", System.Type.GetType("System.String"));
                DT.Columns.Add(c);
                DataColumn c1 = new DataColumn("description", System.Type.GetType("System.String"));
                DT.Columns.Add(c1);
                DataColumn c2 = new DataColumn("uri", System.Type.GetType("System.String"));
                DT.Columns.Add(c2);
            }
        }

        public override QueryDisplayColumn[] QueryDisplayColumns()
        {
            this.initOrderColumns();
            // One display column per order column, each using the same name as column and caption;
            // in practice only "_DisplayText".
            QueryDisplayColumn[] Columns = new QueryDisplayColumn[this._OrderColumns.Count];
            for (int i = 0; i < this._OrderColumns.Count; i++)
            {
                Columns[i].DisplayColumn = this._OrderColumns[i];
                Columns[i].DisplayText = this._OrderColumns[i];
            }
            return Columns;
        }

        public override Dictionary<string, string> UriValues(string URI)
        {
            if (this._UriValues == null)
                this._UriValues = new Dictionary<string, string>();
            else
                this._UriValues.Clear();
            // "URI" differs in case from the record's "uri" column, and the default dictionary
            // comparer is case-sensitive, so both keys can coexist.
            _UriValues.Add("URI", URI);
            DataTable Table = new DataTable();
            this.initTable(Table);

            // The table is built fresh for each call, so getItemResults takes its empty-table
            // branch and adds the record as row 0.
            this.getItemResults(URI, ref Table);
            if (Table.Rows.Count > 0)
            {
                foreach (DataColumn Column in Table.Columns)
                {
                    // Internal columns whose names start with an underscore, such as _URI and
                    // _DisplayText, are left out.
                    if (!Column.ColumnName.StartsWith("_"))
                        this._UriValues.Add(Column.ColumnName, Table.Rows[0][Column.ColumnName].ToString());
                }
            }
            return this._UriValues;
        }

        public override Dictionary<string, Control> AdditionalControls(DataRowView R)
        {
            // The row is not used; the same empty dictionary is returned on every call.
            if (this._AdditionalControls == null)
                this._AdditionalControls = new Dictionary<string, Control>();
            return this._AdditionalControls;
        }

        public override bool IsAnyServiceAvailable()
        {
            return false;
        }

        public override void setServerConnection(ServerConnection ServerConnection)
        {
        }

        public override ServerConnection getServerConnection()
        {
            return null;
        }

        public override string MainTable()
        {
            return "";
        }

        public override List<QueryCondition> QueryConditions()
        {
            if (this._QueryConditions == null)
            {
                this._QueryConditions = new List<QueryCondition>();
                // A single condition on the term, which becomes the QueryRestriction passed to the
                // search.
                QueryCondition QC = new QueryCondition(true, "", "Term", "Term");
                this._QueryConditions.Add(QC);
            }
            return this._QueryConditions;
        }

        public override Dictionary<string, string> UnitValues()
        {
            if (this._UnitValues == null)
                this._UnitValues = new Dictionary<string, string>();
            return this._UnitValues;
        }

        /// <summary>
        /// Always a fresh empty dictionary; neither the ID nor _UnitValues is read.
        /// </summary>
        public override Dictionary<string, string> UnitValues(int ID)
        {
            return new Dictionary<string, string>();
        }

        public override bool DoesExist(int ID)
        {
            return false;
        }

        public override void SetUnitValues(Dictionary<string, string> UnitValues)
        {
            // Stores the caller's reference, not a copy, so later changes on either side are
            // shared.
            this._UnitValues = UnitValues;
        }

        public override List<DatabaseService> DatabaseServices()
        {
            return null;
        }

        public override Dictionary<string, string> DataBaseURIs()
        {
            return null;
        }

        public override List<string> DatabaseList()
        {
            return null;
        }

        public virtual Dictionary<string, string> AccessibleDatabasesAndServicesOfModule()
        {
            // ServiceName is virtual, so a subclass yields its own name, for example
            // "Gfbio_Geonames", as both key and value.
            return new Dictionary<string, string>() { { this.ServiceName(), this.ServiceName() } };
        }

        public override Dictionary<string, string> DatabaseAndServiceURIs()
        {
            return new Dictionary<string, string>();
        }

        private string IdFromURI(string URI)
        {
            int ID = 0;
            if (int.TryParse(URI, out ID))
                return ID.ToString();

            string S;
            if (URI.StartsWith(this.BaseURI()))
                S = URI.Substring(this.BaseURI().Length);
            else
                S = URI;
            return S;
        }

        #endregion

        #region Worker
        protected void initOrderColumns()
        {
            // A new list on every call, so nothing added by a caller survives the next call.
            _OrderColumns = new List<string>();
            _OrderColumns.Add("_DisplayText");
        }

        /// <summary>
        /// Streams the search reply with XmlTextReader and writes one row per result that has a
        /// uri, stopping after MaxRecords rows.
        /// </summary>
        protected void readXmlInQuerytable(string QueryRestriction, int MaxRecords, ref DataTable dtQuery)
        {
            try
            {
                // Columns are always rebuilt with _URI at index 0 and _DisplayText at index 1, the
                // positions that AddAndBuildUnitTree and AddItemColumns rely on; the rows of an
                // earlier search go with them.
                dtQuery.Rows.Clear();
                dtQuery.Columns.Clear();
                if (dtQuery.Columns.Count == 0)
                {
                    DataColumn dtColumnURI = new DataColumn("_URI", System.Type.GetType("System.String"));
                    dtQuery.Columns.Add(dtColumnURI);
                    DataColumn dtColumnName = new DataColumn("_DisplayText", System.Type.GetType("System.String"));
                    dtQuery.Columns.Add(dtColumnName);
                }
                // The search URL is the list endpoint, then the restriction (the term, escaped for
                // the URL), then the service suffix naming the terminology and match type.
                string uri = this.UriXmlList() + System.Uri.EscapeDataString(QueryRestriction) + this.UriXmlSuffix();
                XmlTextReader reader = new XmlTextReader(uri);
                // DTD declarations in the reply are skipped instead of processed.
                reader.DtdProcessing = DtdProcessing.Ignore;
                try
                {
                    // The first read is where a bad URL or an unreachable server fails, so the
                    // retry below is placed only around it.
                    reader.Read();
                    reader.MoveToContent();
                }
                catch (Exception ex)
                {
                    // Retry only when the URL holds a space, which the escaped term no longer
                    // brings: spaces become "+" and commas are dropped.
                    if (uri.IndexOf(" ") > -1)
                    {
                        uri = uri.Replace(" ", "+");
                        uri = uri.Replace(",", "");
                        reader.Close();
                        reader = new XmlTextReader(uri);
                        reader.DtdProcessing = DtdProcessing.Ignore;
                    }
                }
                string Label = "";
                string Uri = "";
                // Each results element resets Label and Uri, so one result's values do not carry
                // over into the next.
                while (reader.Read())
                {
                    reader.MoveToContent();
                    if (reader.Name == "results")
                    {
                        Label = "";
                        Uri = "";
                    }

                    if (reader.Name != "")
                    {
                        if (reader.Name == "description" && reader.NodeType == XmlNodeType.Element)
                        {
                            reader.Read();
                            if (reader.Value != "" && reader.Value.Trim() != "")
                            {
                            }
                        }
                        else if (reader.Name == "label" && reader.NodeType == XmlNodeType.Element)
                        {
                            // Moves from the label element onto its text node, whose Value is the
                            // label text.
                            reader.Read();
                            // Labels "Berlin@de" then "Berlin" give "Berlin"; "Berlin@de" then
                            // "Berlin@en" keep "Berlin@de", because a tagged label only fills an
                            // empty Label.
                            if (reader.Value != "" && reader.Value.Trim() != "")
                                if (Label.Length == 0 || reader.Value.IndexOf("@") == -1) // 2021-11-17, only postinion without the @ language indication should be taken, besause the result can be in multiple languages
                                    Label = reader.Value;
                        }
                        else if (reader.Name == "uri" && reader.NodeType == XmlNodeType.Element)
                        {
                            reader.Read();
                            if (reader.Value != "" && reader.Value.Trim() != "")
                                Uri = reader.Value;
                        }
                        // A row is written as soon as a uri is read, so a label that comes after
                        // the uri in the same result is not part of that row, and the row gets an
                        // empty label.
                        if (Uri.Length > 0)
                        {
                            // Column 0 holds the full record URL that BuildUnitTree and
                            // getItemResults load later.
                            string URI = this.UriXmlRecord() + Uri;
                            DataRow R = dtQuery.NewRow();
                            R[0] = URI;
                            R[1] = Label;
                            dtQuery.Rows.Add(R);
                            Uri = "";
                            // Rows are counted in the whole table, which was emptied at the start,
                            // so at most MaxRecords results are kept.
                            if (dtQuery.Rows.Count >= MaxRecords)
                                break;
                        }
                    }
                }
                reader.Close();
            }
            catch (System.Exception ex)
            { 
                ExceptionHandling.WriteToErrorLogFile(ex);
            }
        }

        /// <summary>
        /// A new empty list on each access, so changing the returned list has no effect on AddNode.
        /// </summary>
        protected List<string> NotShownColumns
        {
            get
            {
                return new List<string>();
            }
        }
        #endregion
    }


    /// <summary>
    /// Points the shared parsing at the GEONAMES terminology by overriding the service name and the
    /// record, HTML and search-suffix URL pieces.
    /// </summary>
    public class WebserviceGfbioGeonames : WebserviceGfbio
    {
        public override string ServiceName()
        {
            return "Gfbio_Geonames";
        }
        public override string UriHtmlRecord()
        {
            return "https://terminologies.gfbio.org/describe/?url=http://terminologies.gfbio.org/terms/GEONAMES/";
        }

        public override string UriXmlRecord()
        {
            return "https://terminologies.gfbio.org/api/terminologies/GEONAMES/term?format=xml&uri=";
        }

        public override string UriXmlSuffix()
        {
            return "&terminologies=GEONAMES&match_type=included";
        }

        /// <summary>
        /// Builds a throwaway instance to call the instance method, so this static value always
        /// matches UriXmlRecord; it hides the base property only when accessed through this type.
        /// </summary>
        public static new string UriBaseWeb
        {
            get
            {
                WebserviceGfbioGeonames W = new WebserviceGfbioGeonames();
                return W.UriXmlRecord();
            }
        }

    }

    /// <summary>
    /// Points the shared parsing at the ISOCOUNTRIES terminology through the same overrides of name
    /// and URL pieces.
    /// </summary>
    public class WebserviceGfbioIsoCountries : WebserviceGfbio
    {
        public override string ServiceName()
        {
            return "Gfbio_IsoCountries";
        }
        public override string UriHtmlRecord()
        {
            return "https://terminologies.gfbio.org/describe/?url=http://terminologies.gfbio.org/terms/ISOCOUNTRIES/";
        }
        public override string UriXmlRecord()
        {
            return "https://terminologies.gfbio.org/api/terminologies/ISOCOUNTRIES/term?format=xml&uri=";
        }
        public override string UriXmlSuffix()
        {
            return "&terminologies=ISOCOUNTRIES&match_type=included";
        }

        /// <summary>
        /// Same pattern as the other subclasses: the static value comes from a fresh instance's
        /// UriXmlRecord.
        /// </summary>
        public static new string UriBaseWeb
        {
            get
            {
                WebserviceGfbioIsoCountries W = new WebserviceGfbioIsoCountries();
                return W.UriXmlRecord();
            }
        }
    }

    /// <summary>
    /// Points the shared parsing at the PNU terminology through the same overrides of name and URL
    /// pieces.
    /// </summary>
    public class WebserviceGfbioProkaryoticNomenclature : WebserviceGfbio
    {
        public override string ServiceName()
        {
            return "Gfbio_ProkaryoticNomenclature";
        }

        public override string UriHtmlRecord()
        {
            return "https://terminologies.gfbio.org/describe/?url=http://terminologies.gfbio.org/terms/PNU/";
        }
        public override string UriXmlRecord()
        {
            return "https://terminologies.gfbio.org/api/terminologies/PNU/term?format=xml&uri=";
        }
        public override string UriXmlSuffix()
        {
            return "&terminologies=PNU&match_type=included";
        }

        /// <summary>
        /// The static value comes from a fresh instance, so it cannot drift from UriXmlRecord.
        /// </summary>
        public static new string UriBaseWeb
        {
            get
            {
                WebserviceGfbioProkaryoticNomenclature W = new WebserviceGfbioProkaryoticNomenclature();
                return W.UriXmlRecord();
            }
        }
        
    }

    /// <summary>
    /// Points the shared parsing at the IHO terminology through the same overrides of name and URL
    /// pieces.
    /// </summary>
    public class WebserviceGfbioWorldSeas : WebserviceGfbio
    {
        public override string ServiceName()
        {
            return "Gfbio_WorldSeas";
        }
        public override string UriHtmlRecord()
        {
            return "https://terminologies.gfbio.org/describe/?url=http://terminologies.gfbio.org/terms/IHO/";
        }

        public override string UriXmlRecord()
        {
            return "https://terminologies.gfbio.org/api/terminologies/IHO/term?format=xml&uri=";
        }

        public override string UriXmlSuffix()
        {
            return "&terminologies=IHO&match_type=included";
        }

        /// <summary>
        /// The static value comes from a fresh instance, so it cannot drift from UriXmlRecord.
        /// </summary>
        public static new string UriBaseWeb
        {
            get
            {
                WebserviceGfbioWorldSeas W = new WebserviceGfbioWorldSeas();
                return W.UriXmlRecord();
            }
        }
    }
}
