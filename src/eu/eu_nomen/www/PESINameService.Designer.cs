#pragma warning disable 1591

namespace DiversityWorkbench.eu.eu_nomen.www {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="PESINameServiceBinding", Namespace="http://PESI/v0.1")]
    public class PESINameService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback getGUIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPESIRecordsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPESINameByGUIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPESIRecordByGUIDOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public PESINameService() {
            this.Url = global::DiversityWorkbench.Properties.Settings.Default.DiversityWorkbench_eu_eu_nomen_www_PESINameService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event getGUIDCompletedEventHandler getGUIDCompleted;
        
        /// <remarks/>
        public event getPESIRecordsCompletedEventHandler getPESIRecordsCompleted;
        
        /// <remarks/>
        public event getPESINameByGUIDCompletedEventHandler getPESINameByGUIDCompleted;
        
        /// <remarks/>
        public event getPESIRecordByGUIDCompletedEventHandler getPESIRecordByGUIDCompleted;
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("getGUID", RequestNamespace="http://PESI/v0.1/GUID", ResponseNamespace="http://PESI/v0.1/GUID")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getGUID(string scientificname) {
            object[] results = this.Invoke("getGUID", new object[] {
                        scientificname});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getGUIDAsync(string scientificname) {
            this.getGUIDAsync(scientificname, null);
        }
        
        /// <remarks/>
        public void getGUIDAsync(string scientificname, object userState) {
            if ((this.getGUIDOperationCompleted == null)) {
                this.getGUIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetGUIDOperationCompleted);
            }
            this.InvokeAsync("getGUID", new object[] {
                        scientificname}, this.getGUIDOperationCompleted, userState);
        }
        
        private void OngetGUIDOperationCompleted(object arg) {
            if ((this.getGUIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getGUIDCompleted(this, new getGUIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("getPESIRecords", RequestNamespace="http://PESI/v0.1/PESIRecords", ResponseNamespace="http://PESI/v0.1/PESIRecords")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public PESIRecord[] getPESIRecords(string scientificname, bool like) {
            object[] results = this.Invoke("getPESIRecords", new object[] {
                        scientificname,
                        like});
            return ((PESIRecord[])(results[0]));
        }
        
        /// <remarks/>
        public void getPESIRecordsAsync(string scientificname, bool like) {
            this.getPESIRecordsAsync(scientificname, like, null);
        }
        
        /// <remarks/>
        public void getPESIRecordsAsync(string scientificname, bool like, object userState) {
            if ((this.getPESIRecordsOperationCompleted == null)) {
                this.getPESIRecordsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPESIRecordsOperationCompleted);
            }
            this.InvokeAsync("getPESIRecords", new object[] {
                        scientificname,
                        like}, this.getPESIRecordsOperationCompleted, userState);
        }
        
        private void OngetPESIRecordsOperationCompleted(object arg) {
            if ((this.getPESIRecordsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPESIRecordsCompleted(this, new getPESIRecordsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("getPESINameByGUID", RequestNamespace="http://PESI/v0.1/PESIName", ResponseNamespace="http://PESI/v0.1/PESIName")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getPESINameByGUID(string GUID) {
            object[] results = this.Invoke("getPESINameByGUID", new object[] {
                        GUID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getPESINameByGUIDAsync(string GUID) {
            this.getPESINameByGUIDAsync(GUID, null);
        }
        
        /// <remarks/>
        public void getPESINameByGUIDAsync(string GUID, object userState) {
            if ((this.getPESINameByGUIDOperationCompleted == null)) {
                this.getPESINameByGUIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPESINameByGUIDOperationCompleted);
            }
            this.InvokeAsync("getPESINameByGUID", new object[] {
                        GUID}, this.getPESINameByGUIDOperationCompleted, userState);
        }
        
        private void OngetPESINameByGUIDOperationCompleted(object arg) {
            if ((this.getPESINameByGUIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPESINameByGUIDCompleted(this, new getPESINameByGUIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("getPESIRecordByGUID", RequestNamespace="http://PESI/v0.1/PESIRecord", ResponseNamespace="http://PESI/v0.1/PESIRecord")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public PESIRecord getPESIRecordByGUID(string GUID) {
            object[] results = this.Invoke("getPESIRecordByGUID", new object[] {
                        GUID});
            return ((PESIRecord)(results[0]));
        }
        
        /// <remarks/>
        public void getPESIRecordByGUIDAsync(string GUID) {
            this.getPESIRecordByGUIDAsync(GUID, null);
        }
        
        /// <remarks/>
        public void getPESIRecordByGUIDAsync(string GUID, object userState) {
            if ((this.getPESIRecordByGUIDOperationCompleted == null)) {
                this.getPESIRecordByGUIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetPESIRecordByGUIDOperationCompleted);
            }
            this.InvokeAsync("getPESIRecordByGUID", new object[] {
                        GUID}, this.getPESIRecordByGUIDOperationCompleted, userState);
        }
        
        private void OngetPESIRecordByGUIDOperationCompleted(object arg) {
            if ((this.getPESIRecordByGUIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPESIRecordByGUIDCompleted(this, new getPESIRecordByGUIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.SoapTypeAttribute(Namespace="http://PESI/v0.1")]
    public class PESIRecord {
        
        private string gUIDField;
        
        private string urlField;
        
        private string scientificnameField;
        
        private string authorityField;
        
        private string rankField;
        
        private string statusField;
        
        private int valid_guidField;
        
        private string valid_nameField;
        
        private string valid_authorityField;
        
        private string kingdomField;
        
        private string phylumField;
        
        private string classField;
        
        private string orderField;
        
        private string familyField;
        
        private string genusField;
        
        private string citationField;
        
        /// <remarks/>
        public string GUID {
            get {
                return this.gUIDField;
            }
            set {
                this.gUIDField = value;
            }
        }
        
        /// <remarks/>
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        /// <remarks/>
        public string scientificname {
            get {
                return this.scientificnameField;
            }
            set {
                this.scientificnameField = value;
            }
        }
        
        /// <remarks/>
        public string authority {
            get {
                return this.authorityField;
            }
            set {
                this.authorityField = value;
            }
        }
        
        /// <remarks/>
        public string rank {
            get {
                return this.rankField;
            }
            set {
                this.rankField = value;
            }
        }
        
        /// <remarks/>
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public int valid_guid {
            get {
                return this.valid_guidField;
            }
            set {
                this.valid_guidField = value;
            }
        }
        
        /// <remarks/>
        public string valid_name {
            get {
                return this.valid_nameField;
            }
            set {
                this.valid_nameField = value;
            }
        }
        
        /// <remarks/>
        public string valid_authority {
            get {
                return this.valid_authorityField;
            }
            set {
                this.valid_authorityField = value;
            }
        }
        
        /// <remarks/>
        public string kingdom {
            get {
                return this.kingdomField;
            }
            set {
                this.kingdomField = value;
            }
        }
        
        /// <remarks/>
        public string phylum {
            get {
                return this.phylumField;
            }
            set {
                this.phylumField = value;
            }
        }
        
        /// <remarks/>
        public string @class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        /// <remarks/>
        public string order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
        
        /// <remarks/>
        public string family {
            get {
                return this.familyField;
            }
            set {
                this.familyField = value;
            }
        }
        
        /// <remarks/>
        public string genus {
            get {
                return this.genusField;
            }
            set {
                this.genusField = value;
            }
        }
        
        /// <remarks/>
        public string citation {
            get {
                return this.citationField;
            }
            set {
                this.citationField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class getGUIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getGUIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class getPESIRecordsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getPESIRecordsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public PESIRecord[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((PESIRecord[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class getPESINameByGUIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getPESINameByGUIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class getPESIRecordByGUIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getPESIRecordByGUIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public PESIRecord Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((PESIRecord)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
