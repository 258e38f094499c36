using System;
using AspeClient.modulAspe.Komponenty.UdajeZakazka;
using AspeClient.SdileneCtrls.TabControls;
using AspeClient.Tools;
using AspeShared;


namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{

  /// <summary>
  /// Summary description for UdajeZakazka_Parametry.
  /// </summary>
  public partial class UdajeZakazka_Parametry : AspeClient.Tools.AspeBaseControl
  {
    /// <summary>
    /// Created in InitializeComponent with the four visible tab pages; the invoicing page is built
    /// but never added to it.
    /// </summary>
    private AspeTabControl2 tabControl1;

    //Tabcontrol z formu, pro nastaveni ukazanych zalozek a HitTestem nastaveni spravne zalozky
    public AspeTabControl2 tControl { set { tabControl1 = value; } get { return tabControl1; } }

    
    /// <summary>
    /// Runs on Load, after InitializeComponent and after any tControl replacement, so it selects
    /// the budget page in whichever tab control is current.
    /// </summary>
    private void UdajeZakazka_Parametry_Load(object sender, EventArgs e)
    {
      tabControl1.SelectedTab = tabPageRozpocet;
    }

  }
}
