namespace AspeClient.DatoveZakladny.StavData_SyncService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SyncServiceSoap", Namespace="http://ssl.aldemex.example/SyncService")]
    public partial class SyncService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GET_SYNC_RESPONSE_ZIPOperationCompleted;
        
        private System.Threading.SendOrPostCallback DEL_SYNC_RESPONSE_ZIPOperationCompleted;
        
        public event GET_SYNC_RESPONSE_ZIPCompletedEventHandler GET_SYNC_RESPONSE_ZIPCompleted;
        
        public event DEL_SYNC_RESPONSE_ZIPCompletedEventHandler DEL_SYNC_RESPONSE_ZIPCompleted;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void GET_SYNC_RESPONSE_ZIPCompletedEventHandler(object sender, GET_SYNC_RESPONSE_ZIPCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GET_SYNC_RESPONSE_ZIPCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void DEL_SYNC_RESPONSE_ZIPCompletedEventHandler(object sender, DEL_SYNC_RESPONSE_ZIPCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DEL_SYNC_RESPONSE_ZIPCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    }
}
