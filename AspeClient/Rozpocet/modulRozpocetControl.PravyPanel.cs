/*
 * Keeps the budget module's right-hand panel in step with the budget tree on the left, and sets
 * which of its menu buttons are enabled. Changing a tab or a tree node first goes through
 * DotazPredUlozenim, which can cancel the change. SelectionChanged then prepares the chosen tab:
 * the list grid, the details view, the documents view or the time axis with its strip in the left
 * panel. The fields oldTabPage, zakaz_update_PuvodniTabPage, prepinam and mouseDownOnRowHeader are
 * shared between these handlers. The remaining methods load and save activity assignments and
 * realization data for the budget item selected in the tree.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.MenuControl;
using AspeClient.Tools;
using AspeClient.Rozpocet.ucUdaje;
using AspeClient.Rozpocet.ucUdaje.PR;
using static AspeClient.Rozpocet.ucKalkulace;
using AspeClient.modulAspe;
using AspeClient.DatoveZakladny;
using AspeClient.modulCiselniky;
using static AspeClient.Tools.Tisk;
using AspeClient.modulDMS;
using AspeClient.modulRealizace;

using AspeSdilene;
using AspeSdilene.Enums;

using AspeServer.Interface;

using C1.Win.C1TrueDBGrid;

using ToolBarButton = AspeClient.Tools.ToolBarButton;
namespace AspeClient.Rozpocet
{
  public partial class modulRozpocetControl : AspeControl, IAspeModul
  {
    #region Enabled tlačítek v menu
    /// <summary>
    /// With a value, each button simply takes that value, except menuButtonHZPorCiselPR. Without a
    /// value, each button is worked out from one shared MenuCache: muzuPridatMenu decides whether
    /// the action is allowed at all. vratEnableMenuButtonu can give an explicit state, and null
    /// falls back to GlobalObj.PravoZapisu or to true. Because ?? binds tighter than ?:, a line
    /// reads as allowed ? (explicit ?? fallback) : false.
    /// </summary>
    private void NastavMenuButtony(bool? enable = null)
    {
      if (enable.HasValue)
      {
        menuButtonImpOstatni.MyEnabled = enable.Value;
        menuButtonOceneni.MyEnabled = enable.Value;
        menuButtonExpOstatni.MyEnabled = enable.Value;
        menuButtonExpNabOstatni.MyEnabled = enable.Value;
        menuButtonHZObjektu.MyEnabled = enable.Value;
        menuButtonHZPolozek.MyEnabled = enable.Value;
        menuButtonHZLimitek.MyEnabled = enable.Value;
        menuButtonHZDodatku.MyEnabled = enable.Value;
        // This button ignores the passed value: it needs a variant that is not closed, write
        // permission and the ZAK_ROZP_SD_PR_edit role for the configured mode.
        menuButtonHZPorCiselPR.MyEnabled = AktualniV.Varianta.IVar.TypStav != AspeSdilene.Enums.Zakazky_VAR_typ_stav.Uzavrena
            && GlobalObj.PravoZapisu
            && (Tools.SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_ROZP_SD_PR_edit", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
        menuButtonPreceneni.MyEnabled = enable.Value;
        menuButtonPrecenPodleKoef.MyEnabled = enable.Value;
        menuButtonPrumCeny.MyEnabled = enable.Value;
        menuButtonRozpusteni.MyEnabled = enable.Value;
        menuButtonDotazeniZDZ.MyEnabled = enable.Value;
        menuButtonAktulizaceDZ.MyEnabled = enable.Value;
        menuButtonOpravyDatumu.MyEnabled = enable.Value;
        menuButtonNO.MyEnabled = enable.Value;
        menuButtonImpXC4.MyEnabled = enable.Value;
        menuButtonImpExcel.MyEnabled = enable.Value;
        menuButtonExpXC4.MyEnabled = enable.Value;
        menuButtonExpExcel.MyEnabled = enable.Value;
        menuButtonExpNabXC4.MyEnabled = enable.Value;
        but_referencovaneDokumenty.MyEnabled = enable.Value;
      }
      else
      {
        // A single cache is created per call and passed to every muzuPridatMenu /
        // vratEnableMenuButtonu lookup below.
        MenuCache mc = new MenuCache();
        menuButtonImpOstatni.MyEnabled = true;
        menuButtonOceneni.MyEnabled = true;
        menuButtonExpOstatni.MyEnabled = true;
        menuButtonExpNabOstatni.MyEnabled = true;
        menuButtonHZObjektu.MyEnabled = muzuPridatMenu("HromadnaZmenaObjektu", mc) ?
            vratEnableMenuButtonu("HromadnaZmenaObjektu", mc) ?? GlobalObj.PravoZapisu : false;
        menuButtonHZPolozek.MyEnabled = muzuPridatMenu("HromadnaZmenaPR", mc) ?
            vratEnableMenuButtonu("HromadnaZmenaPR", mc) ?? GlobalObj.PravoZapisu : false;
        menuButtonHZLimitek.MyEnabled = muzuPridatMenu("Limitky", mc) ?
            vratEnableMenuButtonu("Limitky", mc) ?? GlobalObj.PravoZapisu : false;
        menuButtonHZDodatku.MyEnabled = muzuPridatMenu("HromadnaZmenaDodatku", mc) ?
            vratEnableMenuButtonu("HromadnaZmenaDodatku", mc) ?? GlobalObj.PravoZapisu : false;
        menuButtonHZPorCiselPR.MyEnabled = AktualniV.Varianta.IVar.TypStav != AspeSdilene.Enums.Zakazky_VAR_typ_stav.Uzavrena
            && GlobalObj.PravoZapisu
            && (Tools.SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_ROZP_SD_PR_edit", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
        menuButtonPreceneni.MyEnabled = muzuPridatMenu("OC", mc) ?
            vratEnableMenuButtonu("OC", mc) ?? GlobalObj.PravoZapisu : false;
        menuButtonPrecenPodleKoef.MyEnabled = muzuPridatMenu("PreCenKoef", mc) ?
            vratEnableMenuButtonu("PreCenKoef", mc) ?? GlobalObj.PravoZapisu : false;
        // Example: if PrumCenPol is allowed and vratEnableMenuButtonu returns null, the button is
        // enabled even without write permission, because this entry falls back to true. The same
        // holds for Rozpusteni, NO and the export entries.
        menuButtonPrumCeny.MyEnabled = muzuPridatMenu("PrumCenPol", mc) ?
            vratEnableMenuButtonu("PrumCenPol", mc) ?? true : false;
        menuButtonRozpusteni.MyEnabled = muzuPridatMenu("PreRozpusteni", mc) ?
            vratEnableMenuButtonu("PreRozpusteni", mc) ?? true : false;
        menuButtonDotazeniZDZ.MyEnabled = muzuPridatMenu("DataFromDZ", mc) ?
            vratEnableMenuButtonu("DataFromDZ", mc) ?? GlobalObj.PravoZapisu : false;
        menuButtonAktulizaceDZ.MyEnabled = muzuPridatMenu("AktDZ", mc) ?
            vratEnableMenuButtonu("AktDZ", mc) ?? GlobalObj.PravoZapisu : false;
        menuButtonOpravyDatumu.MyEnabled = muzuPridatMenu("opravyDatumu", mc) ?
            vratEnableMenuButtonu("opravyDatumu", mc) ?? GlobalObj.PravoZapisu : false;
        menuButtonNO.MyEnabled = muzuPridatMenu("NO", mc) ?
            vratEnableMenuButtonu("NO", mc) ?? true : false;
        menuButtonImpXC4.MyEnabled = muzuPridatMenu("ImpA8_bezKalkXC4", mc) ?
            vratEnableMenuButtonu("ImpA8_bezKalkXC4", mc) ?? GlobalObj.PravoZapisu : false;
        menuButtonImpExcel.MyEnabled = muzuPridatMenu("ImpExcel", mc) ?
            vratEnableMenuButtonu("ImpExcel", mc) ?? GlobalObj.PravoZapisu : false;
        menuButtonExpXC4.MyEnabled = muzuPridatMenu("ExpRozp8XC4", mc) ?
            vratEnableMenuButtonu("ExpRozp8XC4", mc) ?? true : false;
        menuButtonExpExcel.MyEnabled = muzuPridatMenu("ExpExcel", mc) ?
            vratEnableMenuButtonu("ExpExcel", mc) ?? true : false;
        menuButtonExpNabXC4.MyEnabled = muzuPridatMenu("ExpNab8", mc) ?
            vratEnableMenuButtonu("ExpNab8", mc) ?? true : false;
        // The referenced-documents button depends only on the DMS module licence, not on the menu
        // cache.
        but_referencovaneDokumenty.MyEnabled = modulDMS.wpfModulDMSControl.Licensed();
      }
    }
    #endregion
    #region Metody pro manipulaci pravého panelu a synchronizaci levých panelů
    /// <summary>
    /// Rows are refreshed only while the list tab is shown; on other tabs the notification is
    /// ignored.
    /// </summary>
    private void OnAktualizujGrid(object zdroj, ArrayList nodes)
    {
      if (TabControlHlavni.SelectedTab == tpRozpocetSeznam)
      {
        dgRozpocet.AktualizujGrid(nodes);
        //přepočítat velký součet nákladový a mat 
        dgRozpocet.DoplnSouctyVse2(ChovaniPrepoctu.PrepoctiJeliPotreba);
      }
    }
    /// <summary>
    /// Selects the tree node at visible row y counted from the top node. For example, y = 3 steps
    /// three times through NextVisibleNode and selects the fourth visible row. If y exceeds
    /// VisibleCount, or the tree is empty, nothing is selected. zeSynchra is set even then and is
    /// not cleared here.
    /// </summary>
    private void OnSynchronizujPolozky(object zdroj, int y)
    {
      zeSynchra = true;
      TreeNode nod = tvRozpocet.TopNode;
      if (nod == null || tvRozpocet.VisibleCount < y)
      {
        return;
      }
      // A negative y never equals itt, so the walk runs until the nodes run out, and nothing gets
      // selected.
      for (int itt = 0; itt != y; itt++)
      {
        nod = nod.NextVisibleNode;
        if (nod == null)
        {
          break;
        }
      }
      if (nod != null)
      {
        tvRozpocet.SelectedNode = nod;
      }
    }
    #endregion
    private void tpRozpocetSeznam_Resize(object sender, EventArgs e)
    {
      TabPage tp = TabControlHlavni.SelectedTab;
      if (tp == tpRozpocetSeznam)
      {
      }
    }
    #region BeforeSelect metody
    /// <summary>
    /// Picks the check that fits the tab about to be shown: calculation tab to ZakazKalkulace,
    /// activity breakdown or realization tab to ZakazRozpisCinnosti1. Any other tab, or no ucPR
    /// yet, returns false.
    /// </summary>
    public bool ZakazKalkulace(TabPage tp)
    {
      if (ucPR != null)
      {
        if (tp == ucPR.tpKalkulace)
        {
          return ZakazKalkulace(null, false);
        }
        if (tp == ucPR.tpRC || tp == ucPR.tpRealizace)
        {
          return ZakazRozpisCinnosti1(null);
        }
      }
      return false;
    }
    /// <summary>
    /// Returns false when the element, or the tree selection if ip is null, is an item whose price
    /// type is Autorska. Otherwise it returns true. When zmena_typu is set and the calculation tab
    /// is shown, it also moves the panel to the basic tab before returning true. When zmena_typu is
    /// set and another tab is shown, it returns true with no other effect.
    /// </summary>
    public bool ZakazKalkulace(IPrvek ip, bool zmena_typu) // VAR služby
    {
      if (!zmena_typu || ucPR.tcPR.SelectedTab == ucPR.tpKalkulace)
      {
          if (ip != null)
          {
              if (ip.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Polozka && ((IPolozkaRozpoctu)ip).TypCeny == TypCeny_PR.Autorska) { return false; }
          }
          else if (tvRozpocet.SelectedNode != null && tvRozpocet.SelectedNode.Tag != null && ((tvRozpocet.SelectedNode.Tag as Uzel).TypUzlu == AspeSdilene.Enums.TYP_UZLU.Polozka)
              && ucBaseStrongRef is ucPRUdaje && ((ucPRUdaje)ucBaseStrongRef).TypCenyPR_Aktualni == TypCeny_PR.Autorska)
          { return false; }
          if (zmena_typu)
          {
              // The flag stops tcPravy_SelectionChanging from overwriting oldTabPage during this
              // forced switch, so the tab the user came from stays recorded.
              zakaz_update_PuvodniTabPage = true;
              ucPR.tcPR.SelectedTab = ucPR.tpZakladni;
              ucPR.tpKalkulace.SendToBack();
              zakaz_update_PuvodniTabPage = false;
              // Growing and shrinking the main form by one pixel forces a resize pass, so the
              // layout is redone after the tab switch.
              SdileneObjekty.AppForm.Width += 1;
              SdileneObjekty.AppForm.Width -= 1;
          }
      }
      return true;
    }

    public bool ZakazRozpisCinnosti(TabPage tp)
    {
      if (ucPR != null && tp == ucPR.tpRC)
      {
        return ZakazRozpisCinnosti1(null);
      }
      return false;
    }
    /// <summary>
    /// Items (TYP_UZLU.Polozka) return false. For any other element it returns true, and when the
    /// activity breakdown or realization tab is open, it first switches to the basic tab in the
    /// same way as ZakazKalkulace. With no ip and no selected node, it returns true without
    /// switching.
    /// </summary>
    public bool ZakazRozpisCinnosti1(IPrvek ip)
    {
      if (ucPR.tcPR.SelectedTab == ucPR.tpRC || ucPR.tcPR.SelectedTab == ucPR.tpRealizace)
      {
        if (ip != null)
        {
          if (ip.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Polozka) { return false; }
          zakaz_update_PuvodniTabPage = true;
          ucPR.tcPR.SelectedTab = ucPR.tpZakladni;
          ucPR.tpKalkulace.SendToBack();
          zakaz_update_PuvodniTabPage = false;
          SdileneObjekty.AppForm.Width += 1;
          SdileneObjekty.AppForm.Width -= 1;
        }
        else if (tvRozpocet.SelectedNode != null && tvRozpocet.SelectedNode.Tag != null)
        {
          if ((tvRozpocet.SelectedNode.Tag as Uzel).TypUzlu == AspeSdilene.Enums.TYP_UZLU.Polozka) { return false; }
          zakaz_update_PuvodniTabPage = true;
          ucPR.tcPR.SelectedTab = ucPR.tpZakladni;
          ucPR.tpKalkulace.SendToBack();
          zakaz_update_PuvodniTabPage = false;
          SdileneObjekty.AppForm.Width += 1;
          SdileneObjekty.AppForm.Width -= 1;
        }
      }
      else if (ip != null)
      {
        if (ip.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Polozka) { return false; }
      }
      else if (tvRozpocet.SelectedNode != null && tvRozpocet.SelectedNode.Tag != null
          && (tvRozpocet.SelectedNode.Tag as Uzel).TypUzlu == AspeSdilene.Enums.TYP_UZLU.Polozka)
      { return false; }
      return true;
    }

    #endregion
    #region Události controlu
    /// <summary>
    /// prepinam stays true for the whole handler so other code can tell a tab switch is running; it
    /// is reset only at the end. The prompt before saving is issued only when the tab now shown is
    /// not the details tab.
    /// </summary>
    private void tcPravy_SelectionChanged(object sender, EventArgs e)
    {
      prepinam = true;
      if (TabControlHlavni.SelectedTab != tpRozpocetUdaje)
      {
        DotazPredUlozenim();
      }
      tvRozpocet.UpdateToolBarButtonStates();
      EnabledIkonyCasoveOsy(false);
      if (ucPR != null)
      {
          ucPR.ucKalkulace_Registrace(false);
      }
      c1CmdMenu.Enabled = TabControlHlavni.SelectedTab == tpSeleSeznam;
      SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Seskupeni, (TabControlHlavni.SelectedTab == tpSeleSeznam));

      //*********************
      //Predchozi zalozka Casova osa
      //*********************
      if (oldTabPage == tpCasovaOsa)
      {
        // The first visible date is kept when leaving the time axis, and is restored when the user
        // comes back to it.
        prvniZobrazeneDatum = pso.PrvniViditelny;
        pso.StopZalozky();
      }

      // *********************
      // Zobrazuji se Dokumenty pod položkou
      // *********************
      if (TabControlHlavni.SelectedTab == tpDokumenty)
      {
        // Assumes a tree node is selected; its code and node type select which documents are
        // loaded.
        Uzel UzelPolozka = (Uzel)tvRozpocet.SelectedNode.Tag;
        int ivd = UzelPolozka.Kod;
        int itu = (int)UzelPolozka.TypUzlu;
        ctrlDokumenty1.RefreshDokumenty(ivd, itu);
      }

      //*****************      
      //Zobrazena zalozka Seznam
      //*****************      
      if (TabControlHlavni.SelectedTab == tpSeleSeznam)
      {
        // The note window is closed with ProgShut raised, and ProgShut is lowered straight after
        // Close.
        if (ucBaseStrongRef is ucPRUdaje && ((ucPRUdaje)ucBaseStrongRef).Poznamka != null)
        {
          ((ucPRUdaje)ucBaseStrongRef).ProgShut = true;
          ((AspeClient.modulCiselniky.ucCis.frmPoznamka)((ucPRUdaje)ucBaseStrongRef).Poznamka).Close();
          ((ucPRUdaje)ucBaseStrongRef).ProgShut = false;
        }
        // CtiData and BlokovaniSelectu are raised only for the duration of GridRefresh and lowered
        // again straight after.
        tvRozpocet.CtiData = true;
        tvRozpocet.BlokovaniSelectu = true;
        GridRefresh();
        tvRozpocet.BlokovaniSelectu = false;
        tvRozpocet.CtiData = false;
      }

      //******************
      //zobrazni udaju
      //******************
      else if (TabControlHlavni.SelectedTab == tpRozpocetUdaje)
      {
        ZobrazUdaje();
      }

      //*******************
      //Zobrazena zalozka Seznam      
      //*******************      
      else if (TabControlHlavni.SelectedTab == tpRozpocetSeznam)
      {
        if (ucBaseStrongRef is ucPRUdaje && ((ucPRUdaje)ucBaseStrongRef).Poznamka != null)
        {
          ((ucPRUdaje)ucBaseStrongRef).ProgShut = true;
          ((AspeClient.modulCiselniky.ucCis.frmPoznamka)((ucPRUdaje)ucBaseStrongRef).Poznamka).Close();
          ((ucPRUdaje)ucBaseStrongRef).ProgShut = false;
        }
        // The grid is set up again for this control, then the selection is aligned with the node
        // selected in the linked tree. The Create toolbar button is disabled on this tab.
        dgRozpocet.InitSNovymiParametry(this);
        tvRozpocet.AktualizujGridAUdaje();
        Uzel uz = (Uzel)linkNaStromRozpocet.SelectedNode.Tag;
        synchroNastav(uz.Kod, uz.TypUzlu);
        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Create, false);
      }

      //*******************************
      // Zobrazena zalozka Casova osa
      //*******************************
      else if (TabControlHlavni.SelectedTab == tpCasovaOsa)
      {
        //**************
        // Ikony casove osy nutne explicitni Enablovat aby se nezaledovaly z ostaanich Panelu
        //**************
        EnabledIkonyCasoveOsy(true);

        // Header height of the time axis plus the tab's top offset. panel3 is resized to this
        // height so that the rows in the left panel line up with the axis rows.
        int datumovaOsaY = casovaOsa1.VyskaRadkuHlavicky + tpCasovaOsa.Location.Y;

        //**** Aktualizce zalozkovaciho okna Casove osy - data se muzou zmenit behem provozu nez je zalozka zapnuta
        pso.StartZalozky();

        // The drawing range comes from the variant's zahajeni and dokonceni properties, and both
        // casts require them to hold DateTime values.
        panel3.SetBounds(panel3.Location.X, panel3.Location.Y, panel3.Width, datumovaOsaY);

        /**********************
         * Nastaveni rozsahu casove osy v pripade, ze rozsah je patrny z dat - aby prilis nepovyskakovala danost zobrazitk z jine zalozky
       *********************************/
        casovaOsa1.NastavRozsahKresleni((DateTime)((IRstrom)AktualniV.Varianta.IVar).VratVlastnost("zahajeni"), (DateTime)((IRstrom)AktualniV.Varianta.IVar).VratVlastnost("dokonceni"));
        // new DateTime(1, 1, 1) is DateTime.MinValue, the default of an unassigned field, meaning
        // no date has been stored yet.
        if (!DateTime.Equals(prvniZobrazeneDatum, new DateTime(1, 1, 1)))
        {
          pso.PrvniViditelny = prvniZobrazeneDatum;
        }

        ZvyrazneniHarmonogramu();
      }

      if (TabControlHlavni.SelectedTab != tpCasovaOsa)
      {
        // Panel height is reset only when the tree has moved from its standard Y position. The
        // bottom timeline strip lives in the left panel only while the time axis tab is shown, and
        // the Contains checks prevent double adds or removes.
        if (tvRozpocet.Location.Y != iStandardPozStromuY)
        {
          panel3.SetBounds(panel3.Location.X, panel3.Location.Y, panel3.Width, iStandardPozStromuY);
        }

        if (LevyPanel.Controls.Contains(ucDolniListaHGMStrom1))
        {
          LevyPanel.Controls.Remove(ucDolniListaHGMStrom1);
        }
      }
      else
      {
        if (!LevyPanel.Controls.Contains(ucDolniListaHGMStrom1))
        {
          LevyPanel.Controls.Add(ucDolniListaHGMStrom1);
        }
      }

      prepinam = false;
    }

    /// <summary>
    /// Records the tab being left, except during a programmatic switch, so the handler above can
    /// react to the page that was open before.
    /// </summary>
    private void tcPravy_SelectionChanging(object sender, TabControlCancelEventArgs e)
    {
      if (!zakaz_update_PuvodniTabPage)
      {
        oldTabPage = TabControlHlavni.SelectedTab;
      }
    }
    /// <summary>
    /// Returns false to block the tab change when the user cancels the save prompt. When the first
    /// branch prompts and the answer is not Cancel, the second branch is still evaluated and can
    /// prompt a second time.
    /// </summary>
    public bool tcPravy_PovolSelectZalozky(TabPage tp)
    {
      if (tvRozpocet.SelectedNode != null // je vybrana polozka
              && tp != tpRozpocetUdaje  // neni to vybrana zalozka
              && ((Uzel)tvRozpocet.SelectedNode.Tag).Kod == ConstDef.NOVAPOLOZKA
              && DotazPredUlozenim() == DialogResult.Cancel)
      {
        return false;
      }

      else if (TabControlHlavni.SelectedTab != tp // neni to vybrana zalozka
               && DotazPredUlozenim() == DialogResult.Cancel)
      {
        return false;
      }

      return true;
    }
    /// <summary>
    /// Finds the top-level control, starting from the application form if one exists. While it
    /// shows the wait cursor, every tree selection is cancelled.
    /// </summary>
    private void tvRozpocetBeforeSelect(object sender, TreeViewCancelEventArgs e)
    {
      System.Windows.Forms.Control c;
      if (SdileneObjekty.AppForm != null)
        c = SdileneObjekty.AppForm;
      else
        c = this;
      while (c.Parent != null) c = c.Parent;
      if (c != null && c.Cursor == Cursors.WaitCursor)
      {
        e.Cancel = true;
        return;
      }
      // nehneju se v stromu znemaena se muze selectovat
      if (tvRozpocet.SuspendBeforeSelect == false && e.Node != tvRozpocet.SelectedNode && tvRozpocet.SelectedNode != null)
      {
        // An open note window is hidden while the save prompt is shown. Afterwards it is made
        // visible whenever it exists, whether or not it was visible before.
        if ((tvRozpocet.SelectedNode.Tag as Uzel).TypUzlu == AspeSdilene.Enums.TYP_UZLU.Polozka &&
          ucBaseStrongRef is ucPRUdaje && ((ucPRUdaje)ucBaseStrongRef).Poznamka != null
        && ((ucPRUdaje)ucBaseStrongRef).Poznamka.Visible)
        {
          ((ucPRUdaje)ucBaseStrongRef).Poznamka.Visible = false;
        }
        if (DotazPredUlozenim() == DialogResult.Cancel)
        {
          e.Cancel = true;
        }
        if (ucBaseStrongRef is ucPRUdaje && ((ucPRUdaje)ucBaseStrongRef).Poznamka != null)
        {
          ((ucPRUdaje)ucBaseStrongRef).Poznamka.Visible = true;
        }
      }


    } // tvRozpocetBeforeSelect
    /// <summary>
    /// A new element is edited on the details tab, so that tab is made visible and selected before
    /// SrovnejOkno.
    /// </summary>
    private void tvRozpocetBeforeZalozeniNove(object sender, EventArgs e)
    {
      tpRozpocetUdaje.Visible = true;
      TabControlHlavni.SelectedTab = tpRozpocetUdaje;
      SrovnejOkno();
    }
    #endregion
    #region Události datagridu
    private void dgRozpocet_DoubleClick(object sender, EventArgs e)
    {
      // Double-clicks that end on a column header, as recorded by MouseUp, do not open the details
      // tab.
      if (!mouseDownOnRowHeader)
      {
        tpRozpocetUdaje.Visible = true;
        TabControlHlavni.SelectedTab = tpRozpocetUdaje;
        mouseDownOnRowHeader = false;
      }
    }
    private void dgRozpocet_MouseUp(object sender, MouseEventArgs e)
    {
      System.Windows.Forms.DataGridView.HitTestInfo hti = dgRozpocet.HitTest(e.X, e.Y);
      if (hti.Type == DataGridViewHitTestType.ColumnHeader)
      {
        // Set when the mouse goes up over a column header and cleared when it goes up anywhere
        // else; DoubleClick reads it.
        mouseDownOnRowHeader = true;
      }
      else
      {
        mouseDownOnRowHeader = false;
      }
    }
    #endregion

    /// <summary>
    /// Works only for items. It climbs to the nearest Vyrobek ancestor, then collects znacka values
    /// upward until the node whose parent is an Objekt. That last node's own znacka is not
    /// collected. Example: Objekt &gt; A &gt; B(Vyrobek) &gt; item gives the list [B]. The code
    /// requires both a Vyrobek ancestor and an Objekt ancestor to exist.
    /// </summary>
    public DataSet VratDataProRozpisCinnosti(IPrvek prvek)
    {
      IPrvek ip = prvek;
      if (ip == null) return null;

      if (ip.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Polozka) { return null; }
      int kod_r_strom_pol = ((ip as IRstrom).KodVety);

      while (ip.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Vyrobek)
      {
        ip = ip.Parent;
      }

      ArrayList al_z = new ArrayList();
      while (ip.Parent.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Objekt)
      {
        DataSet _ds = ip.VratVlastnosti("znacka");
        al_z.Add(_ds.Tables[0].Rows[0]["znacka"]);
        ip = ip.Parent;
      }

      DataSet _ds1 = ip.Parent.VratVlastnosti("k_varianta_vynos");
      // Returns null when the object has no k_varianta_vynos, so callers must handle a null
      // result.
      if (_ds1 == null || _ds1.Tables.Count == 0 || _ds1.Tables[0].Rows.Count == 0 || _ds1.Tables[0].Rows[0]["k_varianta_vynos"] == DBNull.Value) return null;

      // The variant key, the item's row code and the collected znacka values (innermost first)
      // select the items offered for activity assignment.
      _ds1 = modulRozpocet.VratPolozkyRozpoctuProPrizazeniKCinnostem((int)_ds1.Tables[0].Rows[0]["k_varianta_vynos"], kod_r_strom_pol, al_z);
      return _ds1;
    }

    /// <summary>
    /// Saves the assigned rows plus one extra row for each sub-item of every row marked with btn
    /// '...'. Example: a marked row with kod_r_strom 15 and procento 40, with two podpolozky whose
    /// k_predch is 15, adds two rows that each carry 40. The marked row itself is kept.
    /// </summary>
    public void SavePrirazeniKCinnostem()
    {
      if (ucPR != null && ucPR.ucRozpisCinnosti1 != null)
      {
        if (ucPR.ucRozpisCinnosti1._ds != null && ucPR.ucRozpisCinnosti1._ds.Tables.Contains("prirazene"))
        {
          DataSet p_ds = new DataSet();
          // A copy is used, so the rows added below do not appear in the control's own table.
          p_ds.Tables.Add(ucPR.ucRozpisCinnosti1._ds.Tables["prirazene"].Copy());

          IPrvek ip = Aktualni_IPrvek();

          if (ip.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Polozka)
          {
            return;
          }
          int kod_r_strom_pol = ((ip as IRstrom).KodVety);

          DataRow[] dra = p_ds.Tables[0].Select("btn = '...'");
          foreach (DataRow dr in dra)
          {
            DataRow[] dra1 = ucPR.ucRozpisCinnosti1._ds.Tables["podpolozky"].Select(string.Format("k_predch = {0}", dr["kod_r_strom"]));
            foreach (DataRow dr1 in dra1)
            {
              DataRow dr2 = p_ds.Tables[0].NewRow();
              dr2["kod_r_prev_hgm_pol"] = dr1["kod_r_prev_hgm_pol"];
              dr2["k_vety"] = dr1["k_vety"];
              dr2["procento"] = dr["procento"];
              p_ds.Tables[0].Rows.Add(dr2);
            }
          }
          modulRozpocet.SavePrirazeniKCinnostem(p_ds, kod_r_strom_pol);
          // Clearing the change flag after a successful call stops the same changes from being
          // reported as unsaved.
          ucPR.ucRozpisCinnosti1._boolJeZmena = false;
        }

      }
    }

    public void RefreshPrirazeniKCinnostem()
    {
      if (ucPR != null && ucPR.ucRozpisCinnosti1 != null)
      {
        /*
         * Data pro RC
         * */
        IPrvek ip = Aktualni_IPrvek();
        // The control is handed a reference back to this module, and ucBaseStrongRef is pointed at
        // ucPR before loading. When no data comes back, Init is skipped and the control keeps its
        // earlier data.
        ucPR.ucRozpisCinnosti1.SetmodulRozpocetControlRef(this);
        ucBaseStrongRef = ucPR;
        DataSet _dds = VratDataProRozpisCinnosti(ip);
        if (_dds != null)
        {
          ucPR.ucRozpisCinnosti1.Init(_dds);
        }
      }
    }
    /// <summary>
    /// Only the rows are removed. The prirazene table and its columns stay, so later Save and Init
    /// calls still find the table.
    /// </summary>
    public void ClearTablePrirazeneKCinnostem()
    {
      if (ucPR != null && ucPR.ucRozpisCinnosti1 != null)
      {
        if (ucPR.ucRozpisCinnosti1._ds != null && ucPR.ucRozpisCinnosti1._ds.Tables.Contains("prirazene"))
        {
          ucPR.ucRozpisCinnosti1._ds.Tables["prirazene"].Clear();
        }
      }
    }
    public void SavePRRealizace()
    {
      if (ucPR != null && ucPR.ucPRRealizace != null)
      {
        DataSet _dsVetaDT = new DataSet();
        // AcceptChanges runs before copying, so every copied row is passed in the Unchanged state
        // and carries its current values.
        ucPR.VetaDT.AcceptChanges();
        _dsVetaDT.Tables.Add(ucPR.VetaDT.Copy());

        IPrvek ip = Aktualni_IPrvek();

        if (ip.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Polozka)
        {
          return;
        }
        (ip as IPolozkaRozpoctu).UpdateVlastnosti(_dsVetaDT);
        // The change flag reset here belongs to the activity breakdown control, not to
        // ucPRRealizace.
        ucPR.ucRozpisCinnosti1._boolJeZmena = false;
      }
    }
  }
}
