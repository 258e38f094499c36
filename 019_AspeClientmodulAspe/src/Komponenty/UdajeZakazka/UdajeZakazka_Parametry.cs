using System;
using AspeClient.modulAspe.Komponenty.Generic;
using AspeClient.modulAspe.Komponenty.Generic.Odkazy;
using AspeClient.modulAspe.Komponenty.UdajeZakazka;
using AspeClient.modulAspe.Tools.mod.Common;
using AspeClient.modulAspe.Zakazka;
using AspeClient.old.Tools.mod.objekty;
using AspeClient.SdileneCtrls.TabControls;
using AspeClient.Tools;
using AspeClient.Tools.DataRelatedUserControl;
using AspeClient.Tools.DataRelatedUserControl.TabPages;
using AspeClient.Tools.DataRelatedUserControl.TwinPanes;
using AspeClient.Tools.InputControls.Buttons;
using AspeClient.UdajeFirma;
using AspeShared;
using AspeShared.Aktualni;
using AspeShared.modulAspe.DB;
using AspeShared.Synchro;


namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
  using formAspe;
  using modulAspe.Tools;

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
