using System.Web.Services.Protocols;

namespace AspeClient.modulRealizace.HeliosWS
{
    /// <summary>
    /// Klient webové služby datové brány ERP Helios (data.asmx), kterou má panel údajů faktury (udajeFakturace.data1:
    /// Url, Credentials, UseDefaultCredentials nastavuje návrhář). Napsáno podle volajících; žádnou operaci služby
    /// kód nevolá, proto klient nemá žádnou vlastní metodu.
    /// </summary>
    [System.Web.Services.WebServiceBinding(Name = "DataSoap", Namespace = "http://tempuri.org/")]
    public class Data : SoapHttpClientProtocol
    {
    }
}
