#pragma warning disable 1591

namespace DiversityWorkbench.IndExs.info.alnerio.www {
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
    [global::System.Web.Services.WebServiceBindingAttribute(Name="IndExsServiceSOAP11Binding", Namespace="http://service.indexs.sample")]
    public class IndExsService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback SearchExsiccataeEditorsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchExsiccataeTitlesOperationCompleted;
        
        private System.Threading.SendOrPostCallback intarrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchByExsiccataIDOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public IndExsService() {
            this.Url = global::DiversityWorkbench.Properties.Settings.Default.DiversityWorkbench_IndExs_info_alnerio_www_IndExsService;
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
        public event SearchExsiccataeEditorsCompletedEventHandler SearchExsiccataeEditorsCompleted;
        
        /// <remarks/>
        public event SearchExsiccataeTitlesCompletedEventHandler SearchExsiccataeTitlesCompleted;
        
        /// <remarks/>
        public event intarrayCompletedEventHandler intarrayCompleted;
        
        /// <remarks/>
        public event SearchByExsiccataIDCompletedEventHandler SearchByExsiccataIDCompleted;
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:SearchExsiccataeEditors", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SearchExsiccataeEditorsResponse", Namespace="http://service.indexs.sample/xsd")]
        public SearchExsiccataeEditorsResponse SearchExsiccataeEditors([System.Xml.Serialization.XmlElementAttribute("SearchExsiccataeEditors", Namespace="http://service.indexs.sample/xsd")] SearchExsiccataeEditors SearchExsiccataeEditors1) {
            object[] results = this.Invoke("SearchExsiccataeEditors", new object[] {
                        SearchExsiccataeEditors1});
            return ((SearchExsiccataeEditorsResponse)(results[0]));
        }
        
        /// <remarks/>
        public void SearchExsiccataeEditorsAsync(SearchExsiccataeEditors SearchExsiccataeEditors1) {
            this.SearchExsiccataeEditorsAsync(SearchExsiccataeEditors1, null);
        }
        
        /// <remarks/>
        public void SearchExsiccataeEditorsAsync(SearchExsiccataeEditors SearchExsiccataeEditors1, object userState) {
            if ((this.SearchExsiccataeEditorsOperationCompleted == null)) {
                this.SearchExsiccataeEditorsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchExsiccataeEditorsOperationCompleted);
            }
            this.InvokeAsync("SearchExsiccataeEditors", new object[] {
                        SearchExsiccataeEditors1}, this.SearchExsiccataeEditorsOperationCompleted, userState);
        }
        
        private void OnSearchExsiccataeEditorsOperationCompleted(object arg) {
            if ((this.SearchExsiccataeEditorsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchExsiccataeEditorsCompleted(this, new SearchExsiccataeEditorsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:SearchExsiccataeTitles", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlArrayAttribute("SearchExsiccataeTitlesResponse", Namespace="http://service.indexs.sample/xsd")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("return")]
        public IndExs[] SearchExsiccataeTitles([System.Xml.Serialization.XmlElementAttribute("SearchExsiccataeTitles", Namespace="http://service.indexs.sample/xsd")] SearchExsiccataeTitles SearchExsiccataeTitles1) {
            object[] results = this.Invoke("SearchExsiccataeTitles", new object[] {
                        SearchExsiccataeTitles1});
            return ((IndExs[])(results[0]));
        }
        
        /// <remarks/>
        public void SearchExsiccataeTitlesAsync(SearchExsiccataeTitles SearchExsiccataeTitles1) {
            this.SearchExsiccataeTitlesAsync(SearchExsiccataeTitles1, null);
        }
        
        /// <remarks/>
        public void SearchExsiccataeTitlesAsync(SearchExsiccataeTitles SearchExsiccataeTitles1, object userState) {
            if ((this.SearchExsiccataeTitlesOperationCompleted == null)) {
                this.SearchExsiccataeTitlesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchExsiccataeTitlesOperationCompleted);
            }
            this.InvokeAsync("SearchExsiccataeTitles", new object[] {
                        SearchExsiccataeTitles1}, this.SearchExsiccataeTitlesOperationCompleted, userState);
        }
        
        private void OnSearchExsiccataeTitlesOperationCompleted(object arg) {
            if ((this.SearchExsiccataeTitlesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchExsiccataeTitlesCompleted(this, new SearchExsiccataeTitlesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:intarray", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("intarrayResponse", Namespace="http://service.indexs.sample/xsd")]
        public intarrayResponse intarray([System.Xml.Serialization.XmlElementAttribute("intarray", Namespace="http://service.indexs.sample/xsd")] intarray intarray1) {
            object[] results = this.Invoke("intarray", new object[] {
                        intarray1});
            return ((intarrayResponse)(results[0]));
        }
        
        /// <remarks/>
        public void intarrayAsync(intarray intarray1) {
            this.intarrayAsync(intarray1, null);
        }
        
        /// <remarks/>
        public void intarrayAsync(intarray intarray1, object userState) {
            if ((this.intarrayOperationCompleted == null)) {
                this.intarrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnintarrayOperationCompleted);
            }
            this.InvokeAsync("intarray", new object[] {
                        intarray1}, this.intarrayOperationCompleted, userState);
        }
        
        private void OnintarrayOperationCompleted(object arg) {
            if ((this.intarrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.intarrayCompleted(this, new intarrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:SearchByExsiccataID", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("SearchByExsiccataIDResponse", Namespace="http://service.indexs.sample/xsd")]
        public SearchByExsiccataIDResponse SearchByExsiccataID([System.Xml.Serialization.XmlElementAttribute("SearchByExsiccataID", Namespace="http://service.indexs.sample/xsd")] SearchByExsiccataID SearchByExsiccataID1) {
            object[] results = this.Invoke("SearchByExsiccataID", new object[] {
                        SearchByExsiccataID1});
            return ((SearchByExsiccataIDResponse)(results[0]));
        }
        
        /// <remarks/>
        public void SearchByExsiccataIDAsync(SearchByExsiccataID SearchByExsiccataID1) {
            this.SearchByExsiccataIDAsync(SearchByExsiccataID1, null);
        }
        
        /// <remarks/>
        public void SearchByExsiccataIDAsync(SearchByExsiccataID SearchByExsiccataID1, object userState) {
            if ((this.SearchByExsiccataIDOperationCompleted == null)) {
                this.SearchByExsiccataIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchByExsiccataIDOperationCompleted);
            }
            this.InvokeAsync("SearchByExsiccataID", new object[] {
                        SearchByExsiccataID1}, this.SearchByExsiccataIDOperationCompleted, userState);
        }
        
        private void OnSearchByExsiccataIDOperationCompleted(object arg) {
            if ((this.SearchByExsiccataIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchByExsiccataIDCompleted(this, new SearchByExsiccataIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SearchExsiccataeEditorsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchExsiccataeEditorsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public SearchExsiccataeEditorsResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SearchExsiccataeEditorsResponse)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SearchExsiccataeTitlesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchExsiccataeTitlesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public IndExs[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((IndExs[])(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class intarrayCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal intarrayCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public intarrayResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((intarrayResponse)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SearchByExsiccataIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SearchByExsiccataIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public SearchByExsiccataIDResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SearchByExsiccataIDResponse)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
