namespace AspeClient.DatoveZakladny.CounterWeb {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceCWSoap", Namespace="http://ssl.aldemex.example/ServiceCW")]
    public partial class ServiceCW : System.Web.Services.Protocols.SoapHttpClientProtocol {
    }
}
