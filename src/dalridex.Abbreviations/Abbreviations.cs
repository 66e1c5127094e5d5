namespace dalridex.Abbreviations {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Collections.ObjectModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class results : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.ObjectModel.ObservableCollection<resultsResult> itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("result", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Collections.ObjectModel.ObservableCollection<resultsResult> Items {
            get {
                if ((this.itemsField == null)) {
                    this.itemsField = new ObservableCollection<resultsResult>();
                }
                return this.itemsField;
            }
            set {
                if ((value != this.itemsField)) {
                    this.itemsField = value;
                    this.NotifyPropertyChanged("Items");
                }
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        private void NotifyPropertyChanged(String info)
        {
            if ((PropertyChanged != null))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class resultsResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string termField;
        
        private string definitionField;
        
        private string exampleField;
        
        private string partofspeechField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string term {
            get {
                return this.termField;
            }
            set {
                if ((value != this.termField)) {
                    this.termField = value;
                    this.NotifyPropertyChanged("term");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string definition {
            get {
                return this.definitionField;
            }
            set {
                if ((this.definitionField != value)) {
                    this.definitionField = value;
                    this.NotifyPropertyChanged("definition");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string example {
            get {
                return this.exampleField;
            }
            set {
                if ((this.exampleField != value)) {
                    this.exampleField = value;
                    this.NotifyPropertyChanged("example");
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string partofspeech {
            get {
                return this.partofspeechField;
            }
            set {
                if ((this.partofspeech != value)) {
                    this.partofspeechField = value;
                    this.NotifyPropertyChanged("partofspeech");
                }
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        private void NotifyPropertyChanged(String propertyName)
        {
            if ((PropertyChanged != null))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
