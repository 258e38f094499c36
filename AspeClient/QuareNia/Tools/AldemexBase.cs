namespace QuareNia.Tools
{
    /// <summary>
    /// Bázový ovládací prvek pod jménem, které používají soubory převzaté z druhé verze programu;
    /// je to AspeBaseControl klienta.
    /// </summary>
    public class AldemexBaseControl : AspeClient.Tools.AspeBaseControl
    {
    }

    /// <summary>
    /// Bázový formulář pod jménem druhé verze programu; je to AspeBaseForm klienta.
    /// </summary>
    public class AldemexBaseForm : AspeClient.Tools.AspeBaseForm
    {
    }

    /// <summary>
    /// Uložená konfigurace pod jménem druhé verze programu; je to Konfigurace klienta.
    /// </summary>
    public class Konfigurace : AspeClient.Tools.Konfigurace
    {
    }
}
