/*
 * Serializable data classes for the messages of the IndExs SOAP service. There is one request
 * class per operation holding its only parameter, the IndExs record with ID, title, abbreviation
 * and editors, and response wrappers whose return member carries the results. XmlSerializer reads
 * and writes the public properties, each a plain get and set over a private field, in the
 * service's XML namespace. The delegates give the types of the Completed events of the client's
 * Async calls.
 */
#pragma warning disable 1591

namespace DiversityWorkbench.IndExs.info.alnerio.www {
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.indexs.sample/xsd")]
    public partial class SearchExsiccataeTitles {
        
        /// <summary>
        /// The title text sent with SearchExsiccataeTitles; XmlSerializer leaves a null string out
        /// of the request.
        /// </summary>
        private string titleField;
        
        /// <remarks/>
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.indexs.sample/xsd")]
    public partial class SearchExsiccataeEditors {
        
        /// <summary>
        /// The editors text sent with SearchExsiccataeEditors; a null value is left out just like
        /// the title.
        /// </summary>
        private string editorsField;
        
        /// <remarks/>
        public string editors {
            get {
                return this.editorsField;
            }
            set {
                this.editorsField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.indexs.sample/xsd")]
    public partial class SearchByExsiccataID {
        
        /// <summary>
        /// The ID searched for. Being an int, it is always written, and it is 0 when never set.
        /// </summary>
        private int idField;
        
        /// <remarks/>
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.indexs.sample/xsd")]
    public partial class intarray {
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.indexs.sample/xsd")]
    public partial class IndExs {
        
        /// <summary>
        /// The record's ID; as a value type it reads 0 when the element is missing from the
        /// response, while the string fields below read null.
        /// </summary>
        private int idField;
        
        /// <summary>
        /// The title, printed by the example next to the ID.
        /// </summary>
        private string titleField;
        
        /// <summary>
        /// The abbreviation, printed after the title.
        /// </summary>
        private string abbreviationField;
        
        /// <summary>
        /// The editors, the field that SearchExsiccataeEditors matches its text against.
        /// </summary>
        private string editorsField;
        
        /// <remarks/>
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        /// <remarks/>
        public string abbreviation {
            get {
                return this.abbreviationField;
            }
            set {
                this.abbreviationField = value;
            }
        }
        
        /// <remarks/>
        public string editors {
            get {
                return this.editorsField;
            }
            set {
                this.editorsField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.indexs.sample/xsd")]
    public partial class SearchExsiccataeEditorsResponse {
        
        /// <summary>
        /// XmlElement("return") on an array serializes each record as its own return element
        /// without an enclosing element. A response with no records therefore leaves the array null
        /// rather than empty, which the example's Print handles.
        /// </summary>
        private IndExs[] returnField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("return")]
        public IndExs[] @return {
            get {
                // Callers get this array as it was deserialized; null is not replaced by an empty
                // array here.
                return this.returnField;
            }
            set {
                this.returnField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.indexs.sample/xsd")]
    public partial class SearchByExsiccataIDResponse {
        
        /// <summary>
        /// A single record that is null when the response carries no return element; the example's
        /// Single turns that into an empty array.
        /// </summary>
        private IndExs returnField;
        
        /// <remarks/>
        public IndExs @return {
            get {
                return this.returnField;
            }
            set {
                this.returnField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.indexs.sample/xsd")]
    public partial class intarrayResponse {
        
        /// <summary>
        /// The IDs, one return element each, and null when there are none.
        /// </summary>
        private int[] returnField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("return")]
        public int[] @return {
            get {
                return this.returnField;
            }
            set {
                this.returnField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void SearchExsiccataeEditorsCompletedEventHandler(object sender, SearchExsiccataeEditorsCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void SearchExsiccataeTitlesCompletedEventHandler(object sender, SearchExsiccataeTitlesCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void intarrayCompletedEventHandler(object sender, intarrayCompletedEventArgs e);
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void SearchByExsiccataIDCompletedEventHandler(object sender, SearchByExsiccataIDCompletedEventArgs e);
}

#pragma warning restore 1591
