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

        /// <summary>Služba STAVDATA: adresu (Url) dá server (VratUrlStavDataService).</summary>
        public SyncService() {
        }

        /// <summary>Připraví na serveru služby soubor se změnami podle požadavku a vrátí jeho jméno (ke stažení z Temp/).</summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ssl.aldemex.example/SyncService/GET_SYNC_RESPONSE_ZIP", RequestNamespace="http://ssl.aldemex.example/SyncService", ResponseNamespace="http://ssl.aldemex.example/SyncService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GET_SYNC_RESPONSE_ZIP(string request, string log) {
            object[] results = this.Invoke("GET_SYNC_RESPONSE_ZIP", new object[] {
                        request,
                        log});
            return ((string)(results[0]));
        }

        /// <summary>Smaže na serveru služby stažený soubor se změnami.</summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ssl.aldemex.example/SyncService/DEL_SYNC_RESPONSE_ZIP", RequestNamespace="http://ssl.aldemex.example/SyncService", ResponseNamespace="http://ssl.aldemex.example/SyncService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DEL_SYNC_RESPONSE_ZIP(string fileName) {
            this.Invoke("DEL_SYNC_RESPONSE_ZIP", new object[] {
                        fileName});
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void GET_SYNC_RESPONSE_ZIPCompletedEventHandler(object sender, GET_SYNC_RESPONSE_ZIPCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GET_SYNC_RESPONSE_ZIPCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GET_SYNC_RESPONSE_ZIPCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void DEL_SYNC_RESPONSE_ZIPCompletedEventHandler(object sender, DEL_SYNC_RESPONSE_ZIPCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DEL_SYNC_RESPONSE_ZIPCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        internal DEL_SYNC_RESPONSE_ZIPCompletedEventArgs(System.Exception exception, bool cancelled, object userState) :
                base(exception, cancelled, userState) {
        }
    }
}
