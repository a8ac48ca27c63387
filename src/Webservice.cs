using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace DiversityWorkbench
{
    /// <summary>
    /// Base of the terminology services: a service is searched with QueryConditions and
    /// Restriction, lists its records with getQueryResults and shows one with BuildUnitTree.
    /// </summary>
    public abstract class Webservice
    {
        #region Parameter

        protected Dictionary<string, string> _UnitValues;

        /// <summary>
        /// The link of the record shown last, set when a record is built or read.
        /// </summary>
        public static string UriCurrentHtmlRecord = "";

        #endregion

        #region Service

        public abstract string ServiceName();
        public abstract string ServiceURI();
        public abstract string BaseURI();
        public abstract string _URI();
        public abstract string _DisplayText();
        public abstract string MainTable();
        public abstract bool IsAnyServiceAvailable();
        public abstract void setServerConnection(ServerConnection ServerConnection);
        public abstract ServerConnection getServerConnection();
        public abstract List<DatabaseService> DatabaseServices();
        public abstract Dictionary<string, string> DataBaseURIs();
        public abstract List<string> DatabaseList();
        public abstract Dictionary<string, string> DatabaseAndServiceURIs();

        /// <summary>
        /// The address of the record shown in the browser, else that of the record shown last.
        /// </summary>
        public virtual string SourceURI(WebBrowser WebBrowser)
        {
            if (WebBrowser != null && WebBrowser.Url != null)
            {
                return WebBrowser.Url.ToString();
            }
            return Webservice.UriCurrentHtmlRecord;
        }

        #endregion

        #region Query

        public abstract string TitleQueryField();
        public abstract List<QueryCondition> QueryConditions();
        public abstract QueryDisplayColumn[] QueryDisplayColumns();
        public abstract List<string> QueryDisplayColumnList();
        public abstract void getQueryResults(string QueryRestriction, int MaxRecords, ref DataTable dtQuery);
        public abstract void getItemResults(string URI, ref DataTable dtQuery);

        /// <summary>
        /// The text searched for: the value of the first condition that has one.
        /// </summary>
        public virtual string Restriction(List<QueryCondition> QueryConditions)
        {
            foreach (QueryCondition QC in QueryConditions)
            {
                if (QC.Value != null && QC.Value.Length > 0)
                {
                    return QC.Value;
                }
            }
            return "";
        }

        /// <summary>
        /// Gives the table the columns _URI (index 0) and _DisplayText (index 1).
        /// </summary>
        protected void initTable(DataTable Table)
        {
            Table.Columns.Add(new DataColumn("_URI", typeof(string)));
            Table.Columns.Add(new DataColumn("_DisplayText", typeof(string)));
        }

        #endregion

        #region Unit

        public abstract void BuildUnitTree(int ID, TreeView TreeView);
        public abstract void BuildUnitTree(string URI, TreeView TreeView);
        public abstract Dictionary<string, string> UriValues(string URI);
        public abstract Dictionary<string, Control> AdditionalControls(DataRowView R);
        public abstract Dictionary<string, string> UnitValues();
        public abstract Dictionary<string, string> UnitValues(int ID);
        public abstract void SetUnitValues(Dictionary<string, string> UnitValues);
        public abstract bool DoesExist(int ID);

        #endregion
    }

    public interface IWebservice
    {
    }

    public interface IWorkbenchUnit
    {
        Dictionary<string, string> AccessibleDatabasesAndServicesOfModule();
    }

    public class QueryCondition
    {
        public bool ShowCondition;
        public string Column;
        public string DisplayText;
        public string Description;
        public string Value = "";
        public string UpperValue = "";

        public QueryCondition(bool ShowCondition, string Column, string DisplayText, string Description)
        {
            this.ShowCondition = ShowCondition;
            this.Column = Column;
            this.DisplayText = DisplayText;
            this.Description = Description;
        }
    }

    public struct QueryDisplayColumn
    {
        public string DisplayColumn;
        public string DisplayText;
    }

    public class DatabaseService
    {
    }

    public class ExceptionHandling
    {
        /// <summary>
        /// Appends the time and the exception to ErrorLog.txt in the user's application data.
        /// </summary>
        public static void WriteToErrorLogFile(Exception ex)
        {
            try
            {
                string Folder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DiversityWorkbench");
                System.IO.Directory.CreateDirectory(Folder);
                System.IO.File.AppendAllText(System.IO.Path.Combine(Folder, "ErrorLog.txt"), DateTime.Now.ToString("s") + " " + ex.ToString() + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }
    }
}
