/*
 * Handles the closing of the data-base form. It first asks each open editor control to save, and
 * if any one refuses it cancels the close. Only a close that goes ahead then stores the layout,
 * tree selection and option states to the application settings. Last, it releases the module
 * licence, writes the full-tree option and resets the shared data-base modules.
 */
using System;
using System.Windows.Forms;
using AspeClient;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface;

namespace AspeClient.DatoveZakladny
{
  public partial class FormDZ : AspeBaseForm
  {
    private void FormDZ_Closing(object sender, System.ComponentModel.CancelEventArgs e) 
    //====================================================================================
    {

      // Each of the six editors is asked to save in turn, and a refusal only sets Cancel, so the
      // rest still get their forceUloz call before the close is dropped.
      if(upravControls[0] != null && !((fDatovaZakladna)upravControls[0]).forceUloz(false))                //Datovky
        { e.Cancel = true;  }

      if(upravControls[1] != null && !((fHmoty)upravControls[1]).forceUloz(false))                         //Hmoty
        { e.Cancel = true; }

      if(upravControls[2] != null && !((fMzdy)upravControls[2]).forceUloz(false))                     //Mzdy
        { e.Cancel = true; }

      if(upravControls[3] != null && !((fStroje)upravControls[3]).forceUloz(false))                     //Stroje
        { e.Cancel = true; }

      if(upravControls[4] != null && !((fOstatni)upravControls[4]).forceUloz(false))                     //Ostatni
        { e.Cancel = true; }

      if(upravControls[5] != null && !((fAgregace)upravControls[5]).forceUloz(false))                     //Agregace
        { e.Cancel = true; }

      // If any editor refused, nothing is stored and the form stays open.
      if(e.Cancel) { return; }

      xGrid1.UlozNastaveni();
			AspeAppSettings.NastavHodnotu("Datove Zakladny", "FormDZ_panel2_Width",panel2.Width);
      AspeAppSettings.NastavHodnotu("Datove Zakladny", "FormDZ_WindowState", WindowState);

      // The checkbox states are stored only while the takeover panel is shown.
      if(dzPrebirani1.Visible)
      {
        AspeAppSettings.NastavHodnotu("Datove Zakladny", "FormDZ_VratUdaje", dzPrebirani1._chbUdajeDZ.Checked);
        AspeAppSettings.NastavHodnotu("Datove Zakladny", "FormDZ_VratRozpad", dzPrebirani1._chbRozpad.Checked);
      }

      // Bounds are stored only in the normal state, so a maximized or minimized form keeps its
      // last normal position and size.
      if(WindowState == FormWindowState.Normal)
      {
        AspeAppSettings.NastavHodnotu("Datove Zakladny", "FormDZ_Left", Left);
        AspeAppSettings.NastavHodnotu("Datove Zakladny", "FormDZ_Top", Top);
        AspeAppSettings.NastavHodnotu("Datove Zakladny", "FormDZ_Height", Height);
        AspeAppSettings.NastavHodnotu("Datove Zakladny", "FormDZ_Width", Width);
      }
      if(treeView1.SelectedNode != null)
      {
        // The node Tag must be stNodAgr, and the loop below climbs to the top-level node so that
        // its kod is stored as well.
        AspeAppSettings.NastavHodnotu("Datove Zakladny", "FormDZ_treeKod", ((stNodAgr)treeView1.SelectedNode.Tag).kod);
        AspeAppSettings.NastavHodnotu("Datove Zakladny", "FormDZ_treeTyp", ((stNodAgr)treeView1.SelectedNode.Tag).typ);
        TreeNode root = treeView1.SelectedNode;
        while(root.Parent != null) { root = root.Parent; }
        AspeAppSettings.NastavHodnotu("Datove Zakladny", "FormDZ_treeDZKod", ((stNodAgr)root.Tag).kod);
      }

      if(_typInicializace != 0) { AspeAppSettings.NastavHodnotu("Datove Zakladny", "FormDZ_panel3_Height", panel3.Height); }

      // Hidden entries are saved only when the grid is bound and uses this data-base list
      // configuration.
      if(xGrid1.grid.DataSource != null && xGrid1.ConfigNazev.Equals("Ciselnik_dz_datovezakladny")) { UlozSkryteDatovky(); }

      if(hideNodes != null) {AspeAppSettings.NastavHodnotu("Datove Zakladny", "HideDZ", hideNodes.ToArray()); }

      if(!e.Cancel)
      {
        ((ILicence)SdileneObjekty.ModulASPESpravce).OdhlasLicenciModulu(AspeSdilene.Enums.ModulyHWKlice.DZ);

      }
      Konfigurace.ZapisKonfiguraci("DZ_ZobrazovatCelyStromHmot", c1ZobrCelyStrom.Checked);
      SharedObjectsDZ.ResetModulyDatoveZakladny();
    }

  }
}
