using System.Data;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeServer.Interface;
namespace AspeClient.zalozkaParametry.Modul_01_ASPE
{
  public partial class ucTypovaUrovenStavby : UserControl, 
                                                IParametrySestavy
  {
    /// <summary>
    /// Vrací referenci na objekt prvku, pokud je zadán při konstrukci controlu
    /// </summary>
      public IPrvek VratPrvek { get { return this.prvek; } }
    private IPrvek prvek = null;
    private int x_cislo_sestavy = 1;


    public ucTypovaUrovenStavby()
    {
      InitializeComponent();
    }

    /// <summary>
    /// No optional tab is supplied for this report.
    /// </summary>
    public System.Windows.Forms.Control GetOptionalTab() { return null; }

    /// <summary>
    /// Sestaví a vrátí data o parametrech pro výstupní sestavu
    /// </summary>
    /// <returns></returns>
    public DataTable DejParametry()
    {

      // Always returns exactly one row. x_cislo_sestavy is never reassigned in this class, so
      // Typ_sestavy is always 1.
      DataTable vyslVol = new DataTable("Parametry"); // Obdoba ADO.net Recordsetu
      vyslVol.Columns.Add("Typ_sestavy",            typeof(int));                                       // v tomto případě je s číslem 1.
      vyslVol.Columns.Add("zobraz_kategorii_0",     typeof(bool));                                      // zajistí zobrazení kategorií, které nemají žádný prvek
      DataRow nRadek = vyslVol.NewRow();
      nRadek["Typ_sestavy"] = x_cislo_sestavy;
      nRadek["zobraz_kategorii_0"] = chB_zobraz_kategorii_0.Checked;
      vyslVol.Rows.Add(nRadek);
      return vyslVol;
    }

    /// <summary>
    /// Printing is never blocked here, whatever the checkbox state.
    /// </summary>
    public bool PovolTisk() { return true; }

    /// <summary>
    /// V případě, že je z nějakého důvodu controlu zakázáno spustit dotaz nebo tisk, 
    /// ve stavovém listu se zobrazí uložený text
    /// </summary>
    public string TextChyby
    {
      get { return "strNejsouParametry"; }
    }   
  }
}
