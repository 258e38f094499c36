/*
 * Drives the realization module's left tab control, which holds three trees: stromDodatky at index
 * 0, stromCerpani1 at index 1 and stromFakturace1 at index 2. Changing tabs tells the old tree it
 * was left and the new tree it was entered, then sets toolbar buttons, menu buttons and button
 * panels from the write right and the current node. Changes on the right-hand tabs go to the tree
 * of the active left tab, and xGrid1 is bound to a data interface matching the selected node type.
 * Objekt and Sd nodes start a background price recalculation that refreshes the grid through the
 * UI thread. The field _iLastIndex holds the previously active tab, and the worker thread reads it
 * as well.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Configuration;
using System.Threading;

using AspeServer;
using AspeServer.Interface;
using AspeClient.Tools; //aspe tools
using AspeSdilene;
using AspeSdilene.Enums;
using static AspeClient.SdileneCtrls.MR.XGrid; //xgrid
using AspeClient.modulRealizace.Misc; //Iaspemodul
using C1.Win.C1FlexGrid;
using C1.Win.C1TrueDBGrid;
using AspeClient.modulAspe;
using AspeClient.modulWorkflow;
using System.Data.OleDb;
using AspeClient.modulDMS;

using static AspeClient.Tools.Tisk;

using ToolBarButton = AspeClient.Tools.ToolBarButton;

namespace AspeClient.modulRealizace.Controls
{
	public partial class modulRealizaceControl : AspeClient.Tools.AspeControl, AspeClient.Tools.IAspeModul, AspeClient.modulRealizace.Misc.IVyber
	{		
        #region MOJE PŘIDANE METODY
        /// <summary>
        /// Runs on every left-tab change. It sets the filter flags, sends the leave notification to
        /// the old tree, enables all toolbar buttons, and lets the new tree's enter handler and the
        /// write-right checks narrow them. Then it shows the button panels for the tab and raises
        /// OnNastavButtonPanely. _iLastIndex is written only at the very end, so throughout the
        /// handler it still names the tab being left.
        /// </summary>
        [Modify("AB","5.10.2004",TypUpravy.Zmena)]
        [Modify("CD","22.11.2004",TypUpravy.Doplneni,Popis="pridan stromDodatky")]
        [Modify("EF","8.3.2005",TypUpravy.Doplneni,Popis="povoleni vsech tlacitekna toolbaru at si je kazdej obslouzi ve svem strome")]
		private void tcLevy_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            //filtr
            if (tcLevy.SelectedIndex == 0)
            {
                checkBoxZobrazovatPolozkyRozpoctu.Visible = true;
                _EnableCerpFiltr = true;
                _EnableOBJFiltr = false;
                // The BtSlozit checked state follows each tree's own vyvolanoRozvazani flag, so
                // the toggle shows the state of the tree now shown.
                SdileneObjekty.AppToolBar.CheckedToolBarButton(ToolBarButton.BtSlozit,this.stromDodatky.vyvolanoRozvazani);
            }
            if (tcLevy.SelectedIndex == 1)
            {
                checkBoxZobrazovatPolozkyRozpoctu.Visible = true;
                _EnableOBJFiltr = true;
                _EnableCerpFiltr = true;
                SdileneObjekty.AppToolBar.CheckedToolBarButton(ToolBarButton.BtSlozit,this.stromCerpani1.vyvolanoRozvazani);
            }
            if (tcLevy.SelectedIndex == 2)
            {
                // On tab 2 the checkbox is hidden and both filter flags are off.
                checkBoxZobrazovatPolozkyRozpoctu.Visible = false;
                _EnableCerpFiltr = false;
                _EnableOBJFiltr = false;
            }
			// The leave notification goes to the tree that was active before, looked up by
			// _iLastIndex, and it runs before the new tree's enter handler below.
			if (_iLastIndex == 1) this.stromCerpani1.BylProvedenLeaveZalozky();
			if (_iLastIndex == 2) this.stromFakturace1.BylProvedenLeaveZalozky();
			if (_iLastIndex == 0) this.stromDodatky.BylProvedenLeaveZalozky();
			// Every button is enabled first; the switch only disables what does not apply, so any
			// button not named below stays enabled.
			SdileneObjekty.AppToolBar.EnableAllToolBarButtons(true);			
            // Reset on every change; only tab 1 turns it back on.
            _EnableFiltCerpKCerp = false;
			switch (this.tcLevy.SelectedIndex)
			{
				case 0:
					this.stromDodatky.BylProvedenEnterZalozky();
                    if (GlobalObj.PravoZapisu)
                    {
                        // With write right, BtNove depends on _VratKodPredchudce: a value below 1,
                        // such as 0 or -1, disables it, and 1 or more enables it. BtKopirovat is
                        // not touched in this branch.
                        if (stromDodatky._VratKodPredchudce < 1)
				        {
					        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtNove, false);
				        }
				        else
				        {
					        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtNove, GlobalObj.PravoZapisu);
				        }
				        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtSmazat, GlobalObj.PravoZapisu);
                    }
                    else
                    {
                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtNove, false);
                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtKopirovat, false);
                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtSmazat, false);
                    }
                    // Restores the value remembered for tab 0 by
                    // checkBoxZobrazovatPolozkyRozpoctu_CheckedChanged, which keeps separate
                    // values for each tab.
                    this.checkBoxZobrazovatPolozkyRozpoctu.Checked = this.zobrazovatPolozkyRozpCheckedDod;
                    break;
				case 1:
					this.stromCerpani1.BylProvedenEnterZalozky(false);                    
					// BtMinusneRadek is disabled on tabs 1 and 2 but left enabled on tab 0.
					SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtMinusneRadek,false);
                    if (GlobalObj.PravoZapisu)
                    {
                        // When the current element is an IVarianta, BtNove is disabled even for a
                        // user with write right.
                        if (this.stromCerpani1.VratAktualniIPrvek() is IVarianta)
                        {
                            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtNove, false);                            
                        }
                        else
                        {
                            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtNove, GlobalObj.PravoZapisu);
                        }
				        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtSmazat, GlobalObj.PravoZapisu);
                    }
                    else
                    {                        
                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtNove, false);
                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtKopirovat, false);
                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtSmazat, false);
                    }
                    _EnableFiltCerpKCerp = true;
                    // CheckState is restored before Checked, so an indeterminate state survives.
                    // Setting Checked to true on an indeterminate box changes nothing, because
                    // Checked already reads true for it.
                    this.checkBoxZobrazovatPolozkyRozpoctu.CheckState = zobrazovatPolozkyRozpCheckState;
                    this.checkBoxZobrazovatPolozkyRozpoctu.Checked = this.zobrazovatPolozkyRozpCheckedCerp;
                    break;
				case 2:
					this.stromFakturace1.BylProvedenEnterZalozky();
					SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtMinusneRadek,false);
                    if (GlobalObj.PravoZapisu)
                    {                        
                        // On tab 2, new, copy and delete all follow the write right directly.
                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtNove,GlobalObj.PravoZapisu);
				        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtKopirovat,GlobalObj.PravoZapisu);
				        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtSmazat,GlobalObj.PravoZapisu);
                    }
                    else
                    {
                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtNove, false);
                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtKopirovat, false);
                        SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtSmazat, false);
                    }
                    break;
				default:
					break;
			}
			// Panels 1 to 3 belong to tab 1, panel 4 to tab 0 and panels 5 to 7 to tab 2. Each is
			// shown only while its tab is active.
			this.buttonPanel1.Visible = (this.tcLevy.SelectedIndex == 1);
			this.buttonPanel2.Visible = (this.tcLevy.SelectedIndex == 1);
            this.buttonPanel3.Visible = (this.tcLevy.SelectedIndex == 1);
			this.buttonPanel4.Visible = (this.tcLevy.SelectedIndex == 0);
			this.buttonPanel5.Visible = (this.tcLevy.SelectedIndex == 2);
			this.buttonPanel6.Visible = (this.tcLevy.SelectedIndex == 2);
            this.buttonPanel7.Visible = (this.tcLevy.SelectedIndex == 2);
                // Panel 8 holds the filter menus and is shown on tabs 0 and 1. Tab 0 shows only
                // menuButtonFiltr2, and tab 1 shows both. On tab 2 the whole panel is hidden and
                // the buttons' own visibility is left as it was.
                if (tcLevy.SelectedIndex == 0 || tcLevy.SelectedIndex == 1)
                {
                    this.buttonPanel8.Visible = true;
                    if (tcLevy.SelectedIndex == 0)
                    {
                        this.menuButtonFiltr.Visible = false;
                        this.menuButtonFiltr2.Visible = true;
                    }
                    else
                    {
                        this.menuButtonFiltr.Visible = true;
                        this.menuButtonFiltr2.Visible = true;
                    }
                }
                else
                {
                    this.buttonPanel8.Visible = false;
                }
			this.c1CmdMenu.Enabled = (this.tcLevy.SelectedIndex == 1 && this.stromCerpani1 != null && this.stromCerpani1._VratAktualniUzel != null && ((NODEDATA)this.stromCerpani1._VratAktualniUzel.Tag).TypDatUzlu == TYP_UZLU.ZP);
			// The command menu is enabled only on the list page, and only when stromCerpani1's
			// current node is a ZP or stromDodatky's current node is a Dodatek. Both trees are
			// checked whichever tab is active. The Tag casts assume NODEDATA in one tree and
			// Dodatky.Znacka in the other.
			this.c1CmdMenu.Enabled = (this.TabControlHlavni.SelectedTab == this.tabPageVpravo_Seznam && ((this.stromCerpani1 != null && this.stromCerpani1._VratAktualniUzel != null && ((NODEDATA)this.stromCerpani1._VratAktualniUzel.Tag).TypDatUzlu == TYP_UZLU.ZP) || (this.stromDodatky != null && this.stromDodatky._VratAktualniUzel != null && ((Dodatky.Znacka)this.stromDodatky._VratAktualniUzel.Tag)._Typ == TYP_UZLU.Dodatek)));
            // BtSlozit uses the same condition and has to be set again here because
            // EnableAllToolBarButtons above turned it on.
            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtSlozit, (this.TabControlHlavni.SelectedTab == this.tabPageVpravo_Seznam &&
                ((this.stromCerpani1 != null && this.stromCerpani1._VratAktualniUzel != null && ((NODEDATA)this.stromCerpani1._VratAktualniUzel.Tag).TypDatUzlu == TYP_UZLU.ZP) || 
                (this.stromDodatky != null && this.stromDodatky._VratAktualniUzel != null && ((Dodatky.Znacka)this.stromDodatky._VratAktualniUzel.Tag)._Typ == TYP_UZLU.Dodatek))));
            // Subscribers are notified after all panels are set, so they see the final visibility.
            if (OnNastavButtonPanely != null) OnNastavButtonPanely(this);
			// Remembered for the next leave notification and for
			// VratAktualniUzel_AsynchroPrepocet.
			_iLastIndex = this.tcLevy.SelectedIndex;
			
		}
        #endregion
        #region NASTAV BUTTONY
        public event NastavButtonPanelyEventHandler OnNastavButtonPanely;
		/// <summary>
		/// With an explicit value, each menu button of the current tab and
		/// but_referencovaneDokumenty are forced to that value. With null, each state is
		/// recomputed: the "Ost" import and export buttons are always on, the others follow
		/// VratEnableMenuButtonu with their ToolBarButtonAkce, and the documents button follows the
		/// DMS licence. Buttons belonging to other tabs keep their state.
		/// </summary>
		public void NastavMenuButtony(bool? enable = null)
		{
			// For example, NastavMenuButtony(false) on tab 2 disables the five invoice buttons and
			// the documents button, and the tab 1 buttons stay as they were.
			if (enable != null)
			{
				if (tcLevy.SelectedIndex == 1)
				{
                    this.menuButtonExpZPOst.MyEnabled = (bool)enable;
                    this.menuButtonExpZPXC4.MyEnabled = (bool)enable;			
					this.menuButtonImpZPOst.MyEnabled = (bool)enable;
					this.menuButtonImpZPXC4.MyEnabled = (bool)enable;		
					this.menuButtonPrevzetiPol.MyEnabled = (bool)enable;				
					this.menuButtonHromZmenaZP.MyEnabled = (bool)enable;
                    this.menuButtonHromadnaZmenaObj.MyEnabled = (bool)enable;
				}
				if (tcLevy.SelectedIndex == 2)
				{
                    this.menuButtonExpFaOst.MyEnabled = (bool)enable;
                    this.menuButtonExpFaXC4.MyEnabled = (bool)enable;			
					this.menuButtonImpFaOst.MyEnabled = (bool)enable;
					this.menuButtonImpFaXC4.MyEnabled = (bool)enable;
					this.menuButtonTvorbaFaktur.MyEnabled = (bool)enable;
				}
                if (tcLevy.SelectedIndex == 0)
				{
					this.menuButtonHromZmenaDod.MyEnabled = (bool)enable;
				}
                // In the forced branch, the documents button takes the given value whether or not
                // DMS is licensed.
                but_referencovaneDokumenty.MyEnabled = (bool)enable;
			}
			else
			{
				if (tcLevy.SelectedIndex == 1)
				{                    
                    this.menuButtonExpZPOst.MyEnabled = true;										
					this.menuButtonImpZPOst.MyEnabled = true;						
					this.menuButtonExpZPXC4.MyEnabled = VratEnableMenuButtonu(this.menuButtonExpZPXC4.ToolBarButtonAkce);
					this.menuButtonPrevzetiPol.MyEnabled = VratEnableMenuButtonu(this.menuButtonPrevzetiPol.ToolBarButtonAkce);
					this.menuButtonHromZmenaZP.MyEnabled = VratEnableMenuButtonu(this.menuButtonHromZmenaZP.ToolBarButtonAkce); 
					this.menuButtonHromadnaZmenaObj.MyEnabled = VratEnableMenuButtonu(this.menuButtonHromadnaZmenaObj.ToolBarButtonAkce);
					this.menuButtonImpZPXC4.MyEnabled = VratEnableMenuButtonu(this.menuButtonImpZPXC4.ToolBarButtonAkce);                    
				}
				if (tcLevy.SelectedIndex == 2) 
				{                    
                    this.menuButtonExpFaOst.MyEnabled = true;										
					this.menuButtonImpFaOst.MyEnabled = true;					
					this.menuButtonImpFaXC4.MyEnabled = VratEnableMenuButtonu(this.menuButtonImpFaXC4.ToolBarButtonAkce);
					this.menuButtonExpFaXC4.MyEnabled = VratEnableMenuButtonu(this.menuButtonExpFaXC4.ToolBarButtonAkce);
					this.menuButtonTvorbaFaktur.MyEnabled = VratEnableMenuButtonu(this.menuButtonTvorbaFaktur.ToolBarButtonAkce);					
				}
                if (tcLevy.SelectedIndex == 0)
                {
                    // On tab 0 the amendment bulk change depends only on the write right.
                    this.menuButtonHromZmenaDod.MyEnabled = (GlobalObj.PravoZapisu);
                }
                but_referencovaneDokumenty.MyEnabled = AspeClient.modulDMS.wpfModulDMSControl.Licensed();
			}
		}
			
		/// <summary>
		/// Maps a toolbar action string to its enabled state; any string not listed returns false.
		/// Most actions follow GlobalObj.PravoZapisu. Import and Export also need
		/// stromCerpani1.ZobrazeniBezSD to be false, the invoice actions also need the variant's
		/// write right for the current user, and the listed exports are always true.
		/// </summary>
		public bool VratEnableMenuButtonu (string akce)
		{
			switch (akce)
			{
                case "pol_z_rozp":
                    // For "pol_z_rozp" the result starts from the write right and the checks below
                    // can only lower it.
                    bool retVal = GlobalObj.PravoZapisu;
                    #region navic seda pro XC seda pr. protokoly
                    TreeNode nodeTemp = this.stromCerpani1._VratAktualniUzel;
                    // With no current node in stromCerpani1 the action is disabled, even for a
                    // user with write right.
                    if (nodeTemp == null)
                    {
                        return false;
                    }
                    // Only a ZP node with the TELDAREL setting on is checked further.
                    // DataRowCollection.Find needs a primary key on the cache table, and it
                    // returns null when no row matches, which leaves retVal as it is.
                    if (((NODEDATA)nodeTemp.Tag).TypDatUzlu == TYP_UZLU.ZP &&
                        (SdileneObjekty.ModulASPESpravce).TELDAREL)
                    {
                        NODEDATA nodeDt = ((NODEDATA)nodeTemp.Tag);
                        if (nodeDt.TypDatUzlu == TYP_UZLU.ZP)
                        {
                            #region cache   
                            System.Data.DataRow rowP;
                            rowP = stromCerpani1.dtCacheZjistovaciProtokoly.Rows.Find(nodeDt.kod);
                            // The null and DBNull checks come before the bool cast, because
                            // unboxing DBNull.Value to bool would throw.
                            if (rowP != null &&
                                rowP["teldarel_schvaleno"] != null && rowP["teldarel_schvaleno"] != DBNull.Value &&
                                (bool)rowP["teldarel_schvaleno"] == true)
                            {
                                #region uzivatelova agenda                        
                                // For an approved protocol, a user without the REAL_SCHVAL_ZP_edit
                                // role in the mode given by the "rezim" app setting loses the
                                // action. If ModulASPESpravce is not an ISecurity, isecu is null
                                // and retVal stays unchanged.
                                ISecurity isecu = (SdileneObjekty.ModulASPESpravce) as ISecurity;
                                if (isecu != null && !isecu.RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_edit", ConfigurationSettings.AppSettings["rezim"]))
                                {
                                    // Besides returning false, this disables menuButtonPrevzetiPol
                                    // directly.
                                    this.menuButtonPrevzetiPol.MyEnabled = false;
                                    retVal = false;
                                }
                                #endregion

                            }
                            #endregion
                        }
                    }
                    #endregion
                    return retVal;
				case "HromadnaZmenaZP":
				case "HromadnaZmenaObjektu":
                case "ImprotXC4":
                case "ImportZP8":
                case "ImportTELDAREL":
                case "ImportXDC":
					return GlobalObj.PravoZapisu;
				case "Import":
					// Example: write right true and ZobrazeniBezSD true gives false.
					return GlobalObj.PravoZapisu && !this.stromCerpani1.ZobrazeniBezSD;
				case "Export":
					return !this.stromCerpani1.ZobrazeniBezSD;
				case "tvorba_faktur":
				case "import_xc4":
				case "import_faktur8":
                case "import_faktur_ZP":
                case "import_faktur8TELDAREL":
                case "import_faktur8XDC":
				case "import_faktur":
					// Needs both the global write right and the variant's write right for the
					// current user.
					return GlobalObj.PravoZapisu && this.varianta.PravoAktualnihoUzivaka_Zapis;
                case "export_xc4":
                case "ExportXC4":
                case "ExportZP8":
                case "ExportXDC":
				case "export_faktur8XDC":
                case "export_fakturaSeZP":
					return true;
				default:
					return false;
			}
		}
        #endregion
        #region CheckBox ZobrazovatPolozkyRozpoctu
        /// <summary>
        /// Stores the checkbox state per tab. On the drawing tab it stores both CheckState and
        /// Checked and tells stromCerpani1 to re-evaluate and refresh the right side. On any other
        /// tab it stores only the Dod value. tcLevy_SelectedIndexChanged restores these values.
        /// </summary>
        private void checkBoxZobrazovatPolozkyRozpoctu_CheckedChanged(object sender, System.EventArgs e)
		{
            if (this.tcLevy.SelectedTab == this.tabPageCerpani)
			{
				this.stromCerpani1.OsetriZmenuCheckedZobrazovatPR();
				this.stromCerpani1.OsetritcPravy_SelectionChanged();
                zobrazovatPolozkyRozpCheckState = checkBoxZobrazovatPolozkyRozpoctu.CheckState;
                zobrazovatPolozkyRozpCheckedCerp = checkBoxZobrazovatPolozkyRozpoctu.Checked;
			}
            else
            {
                zobrazovatPolozkyRozpCheckedDod = checkBoxZobrazovatPolozkyRozpoctu.Checked;
            }
		}
        #endregion

        [Modify("GH","19.10.2004",TypUpravy.Zmena)]
		private void LevyPanel_SizeChanged(object sender, System.EventArgs e)
		{
            // Keeps the checkbox 3 px from LevyPanel's right edge while its Y and size stay fixed.
            // Example: a panel width of 300 and a checkbox width of 120 give X = 177.
            this.checkBoxZobrazovatPolozkyRozpoctu.SetBounds(
                LevyPanel.Width - 3 - checkBoxZobrazovatPolozkyRozpoctu.Width,
                checkBoxZobrazovatPolozkyRozpoctu.Location.Y,
                checkBoxZobrazovatPolozkyRozpoctu.Width,
                checkBoxZobrazovatPolozkyRozpoctu.Height);

		}

        #region ASYNCHRONNI PREPOCET
        /// <summary>
        /// Builds a new Dodatky.Znacka for the current node of the tree named by _iLastIndex,
        /// always with -1 as the second argument. It returns null when that tab is not 0 or 1, when
        /// the tree has no current node, or when the node is neither an Objekt nor an Sd. It is
        /// called from the worker thread.
        /// </summary>
        private Dodatky.Znacka VratAktualniUzel_AsynchroPrepocet()
        {
            Dodatky.Znacka znackaClone;
            switch (_iLastIndex)
            {
                case 0:
                    TreeNode node_0 = this.stromDodatky._VratAktualniUzel;
                    if (node_0 == null)
                    {
                        return null;
                    }
                    Dodatky.Znacka znacka = (Dodatky.Znacka)node_0.Tag;
                    if (znacka._Typ == TYP_UZLU.Objekt ||
                        znacka._Typ == TYP_UZLU.Sd)
                    {
                        // On tab 0 the mark's own _KodPredchRStrom is reused as the parent code.
                        znackaClone = new Dodatky.Znacka(znacka._Kod, -1, znacka._KodPredchRStrom, znacka._Typ);
                    }
                    else
                    {
                        return null;
                    }
                    break;
                case 1:
                    TreeNode node_1 = this.stromCerpani1._VratAktualniUzel;
                    if (node_1 == null)
                    {
                        return null;
                    }
                    else
                    {
                        TYP_UZLU typ = ((NODEDATA)node_1.Tag).TypDatUzlu;
                        if (typ == TYP_UZLU.Objekt || typ == TYP_UZLU.Sd)
                        {
                            // On tab 1 the parent code is found by climbing ancestors. An Objekt
                            // stops at the first Varianta or Objekt above it, and an Sd stops at
                            // the first Objekt. The node's Parent chain must reach such an
                            // ancestor. Example: for an Sd directly under an Objekt, the loop body
                            // never runs and that Objekt's KodRStrom is used.
                            TreeNode node_1_temp = node_1.Parent;
                            NODEDATA nodedata_1_temp = (NODEDATA)node_1_temp.Tag;
                            while (!((typ == TYP_UZLU.Objekt &&
                                (nodedata_1_temp.TypDatUzlu == TYP_UZLU.Varianta ||
                                 nodedata_1_temp.TypDatUzlu == TYP_UZLU.Objekt)) ||
                                 (typ == TYP_UZLU.Sd &&
                                 nodedata_1_temp.TypDatUzlu == TYP_UZLU.Objekt)))
                            {
                                node_1_temp = node_1_temp.Parent;
                                nodedata_1_temp = (NODEDATA)node_1_temp.Tag;
                            }
                            znackaClone = new Dodatky.Znacka(((NODEDATA)node_1.Tag).kod, -1, nodedata_1_temp.KodRStrom, typ);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    break;
                default:
                    return null;
            }
            return znackaClone;
        }

        /// <summary>
        /// Starts a new thread for each call and gives it the caller's UI culture, so text
        /// localized on the worker matches the UI. The thread is not kept or joined.
        /// </summary>
        private void AsynchronniPrepocet()
        {

            System.Globalization.CultureInfo lokalizace = Thread.CurrentThread.CurrentUICulture;
            Thread thread = new Thread(new ThreadStart(Async));
            thread.CurrentUICulture = lokalizace;
            thread.Start();
        }
        
        /// <summary>
        /// Holding locker makes recalculations run one at a time. After a recalculation that
        /// changed data, a second snapshot is taken, and the grid is refreshed only if the user is
        /// still on a node of the same type with the same parent code. This keeps a late result
        /// from reloading a grid that now shows something else.
        /// </summary>
        private void Async()
        {
            lock (locker)
            {
                Dodatky.Znacka znackaClone_1 = VratAktualniUzel_AsynchroPrepocet();
                if (znackaClone_1 != null &&
                    (znackaClone_1._Typ == TYP_UZLU.Sd ||
                     znackaClone_1._Typ == TYP_UZLU.Objekt))
                {
                    // Recalculates prices for the parent code and the node type passed as int;
                    // true means data was modified.
                    bool bModifikovano = GlobalObj.modulAspeI.AktualizujCenyGridu(znackaClone_1._KodPredchRStrom, (int)znackaClone_1._Typ);  //vlastni prepocet
                    if (bModifikovano)
                    {
                        Dodatky.Znacka znackaClone_2 = VratAktualniUzel_AsynchroPrepocet();
                        if (znackaClone_2 != null &&
                            znackaClone_2._Typ == znackaClone_1._Typ &&
                            znackaClone_2._KodPredchRStrom == znackaClone_1._KodPredchRStrom)
                        {
                            // The first snapshot's node code is passed so that the same row is
                            // selected again after the reload.
                            RefreshXgrid(znackaClone_1._Kod); 
                        }
                    }
                }
            }
        }
        delegate void RefreshXgridDelegate(int kodUzlu);
        /// <summary>
        /// When called off the UI thread, this re-enters itself through Invoke, which is
        /// synchronous, so the worker waits while still holding locker. On the UI thread it reloads
        /// the grid, selects the row and shows the grid.
        /// </summary>
        private void RefreshXgrid(int kodUzlu)
        {
            if (xGrid1.InvokeRequired) //[C1FlexGrid] [16.10.2012] Problematicke misto - cross-thread operation.
            {
                RefreshXgridDelegate inv = new RefreshXgridDelegate(RefreshXgrid);
                this.xGrid1.Invoke(inv, new object[] { kodUzlu } );
            }
            else
            {
                xGrid1.Obnov();
                xGrid1.KodVybranehoRadku = kodUzlu;
                xGrid1.Visible = true;
            }
        }
        #endregion
        #region ALOKACE IDACOVEHO INTERFACU PRO XGRID
        /// <summary>
        /// Binds xGrid1 to a data interface for the node type. Nic only hides the grid. Otherwise
        /// igrid is fetched first, because the filtering setup and NastavArgumenty both use it, and
        /// then the row iAktualniKod is selected. The grid Tag is set to a string for the type, and
        /// Objekt and Sd also start the background recalculation.
        /// </summary>
        public void ZajistiAlokaciDatovehoInterfaceProXGrid(TYP_UZLU typ_uzlu, object[] poleFiltracnichHodnot, int iAktualniKod)
        {
            if (typ_uzlu == TYP_UZLU.Nic)
            {
                this.xGrid1.Visible = false;
            }
            else
            {                
                this.xGrid1.Visible = true;                
                this.igrid = this.modulRealizace.VratIModifiedXGridRealizace(typ_uzlu, poleFiltracnichHodnot);
                this.modulRealizace.NastavProFiltrovani(typ_uzlu, poleFiltracnichHodnot, this.igrid);
                this.xGrid1.NastavArgumenty(this.igrid, this.modulRealizace.VratJmenoKonfigurace(typ_uzlu, poleFiltracnichHodnot));
                this.xGrid1.KodVybranehoRadku = iAktualniKod;
                this.xGrid1.Visible = true;
                // When higher aggregation is allowed for the variant's KodVety, the sd columns are
                // hidden in item grids. This needs display columns named "sd název" and "sd" in
                // split 0.
                if (SdileneObjekty.ModulASPESpravce.povolVyssiAgregace(((IRstrom)this.varianta).KodVety) &&
                    (typ_uzlu == TYP_UZLU.PolozkaDodatku ||
                     typ_uzlu == TYP_UZLU.PolozkaRozpoctu))
                {
                    xGrid1.grid.Splits[0].DisplayColumns["sd název"].Visible = false;
                    xGrid1.grid.Splits[0].DisplayColumns["sd"].Visible = false;
                }
                // Types not listed here leave the Tag from the previous binding.
                switch (typ_uzlu)
                {
                    case TYP_UZLU.Dodatek: 
                        xGrid1.grid.Tag = "Dodatek";
                        break;
                    case TYP_UZLU.PolozkaDodatku: 
                        xGrid1.grid.Tag = "PolozkaDod"; 
                        break;                    
                    case TYP_UZLU.Faktura: 
                        xGrid1.grid.Tag = "Faktura";
                        break;
                    case TYP_UZLU.ZP:
                        xGrid1.grid.Tag = "ZP"; 
                        break;
                    case TYP_UZLU.VZP : //vazba
                        xGrid1.grid.Tag = "VZP";
                        break;
                    case TYP_UZLU.ZpPolozka :
                        xGrid1.grid.Tag = "PolozkaZP";
                        break;
                    case TYP_UZLU.Varianta:
                        xGrid1.grid.Tag = "Varianta";                        
                        break;
                    case TYP_UZLU.Objekt:
                        xGrid1.grid.Tag = "Objekt";                        
                        // The recalculation starts only after the grid is bound, so its refresh
                        // reloads this grid.
                        this.AsynchronniPrepocet();
                        break;
                    case TYP_UZLU.Sd:
                        xGrid1.grid.Tag = "SD";                        
                        this.AsynchronniPrepocet();
                        break;
                    case TYP_UZLU.PolozkaRozpoctu:
                        xGrid1.grid.Tag = "PolozkaRozp";                        
                        break;
                }
            }
        }
        #endregion
        #region TAB PAGE GRID ZA OBJEDNAVKOU - CHANGE EVENT
		private void tabPageSynchroSeznamGrid_Enter(object sender, System.EventArgs e)
		{
			switch (this.tcLevy.SelectedIndex)
			{
				case 0:
					break;
				case 1:
					break;
				case 2:
					break;				
			}
		}
        #endregion

        /// <summary>
        /// Always returns 1, whatever tab is selected.
        /// </summary>
        public int VybranaZalozkaVpravo { get { return 1; } }

		/// <summary>
		/// Returns the current element of the tree for the active left tab. Any other index, such
		/// as -1 with no tab selected, gives null.
		/// </summary>
		public IPrvek Aktualni_IPrvek()
		{
			IPrvek prvek = null;
			switch (this.tcLevy.SelectedIndex)
			{
				case 0:
					prvek = this.stromDodatky.VratAktualniIPrvek();
					break;
				case 1:										
					prvek = this.stromCerpani1.VratAktualniIPrvek(); 
					break;
				case 2:
					prvek = this.stromFakturace1.VratAktualniIPrvek();
					break;
			}
			return prvek;
		}

        /// <summary>
        /// Same routing as Aktualni_IPrvek, but tabs 0 and 1 use the print-specific call and tab 2
        /// uses the ordinary one.
        /// </summary>
        public IPrvek Aktualni_IPrvek_ProTisk()
        {
            IPrvek prvek = null;
            switch (this.tcLevy.SelectedIndex)
            {
                case 0:
                    prvek = this.stromDodatky.VratAktualniIPrvekProTisk();
                    break;
                case 1:
                    prvek = this.stromCerpani1.VratAktualniIPrvekProTisk();
                    break;
                case 2:
                    prvek = this.stromFakturace1.VratAktualniIPrvek();
                    break;
            }
            return prvek;
        }

		/// <summary>
		/// Routes a right-side change to the tree of the active left tab. Each tree first handles
		/// the change itself and then loads the page that is shown: the synchro page inserts its
		/// grid and then its data, and the list page sets the xGrid. Afterwards the command menu
		/// and BtSlozit are recomputed with the same condition as on a left-tab change.
		/// </summary>
		private void tcPravy_SelectionChanged(object sender, System.EventArgs e)
		{
			if (this.tcLevy.SelectedTab == this.tabPageFakturace)
			{
				this.stromFakturace1.OsetritcPravy_SelectionChanged();
                if (this.TabControlHlavni.SelectedTab == this.tabPageVpravo_Seznam) this.stromFakturace1.NastavXGrid();
			}
			if (this.tcLevy.SelectedTab == this.tabPageCerpani)
			{
                // The synchro cache is cleared before the tree reacts, so the synchro page is
                // rebuilt from fresh data.
                if (this.stromCerpani1.Synchro != null) this.stromCerpani1.Synchro.smazCache();
				this.stromCerpani1.OsetritcPravy_SelectionChanged();		
				if (this.TabControlHlavni.SelectedTab == this.tabPageSynchroSeznamGrid)
				{
					this.stromCerpani1.VlozSynchroGrid();
					this.stromCerpani1.NastavSynchroData();
				}
				else if (this.TabControlHlavni.SelectedTab == this.tabPageVpravo_Seznam)
				{
					this.stromCerpani1.NastavXGrid();
				}
			}
			if (this.tcLevy.SelectedTab == this.tabPageDodatky)
			{
				this.stromDodatky.OsetritcPravy_SelectionChanged();
				// Resets the parent before the save below, as the existing note on SaveComponent
				// relies on.
				this.stromDodatky.NastavParenta(null);
                this.SaveComponent();//ulozi i udaje pro where v metode stromDodatky.NastavParenta()
                if (this.TabControlHlavni.SelectedTab == this.tabPageVpravo_Udaje)
				{                    
                    // On the details page the tree's selected mark is pushed into the vyber
                    // selector; a null mark skips this.
                    Dodatky.Znacka znacka = this.stromDodatky._ZnackaSelectUzlu;
                    if (znacka != null) this.stromDodatky.vyber.SelectItem(znacka);
				}
				else if (this.TabControlHlavni.SelectedTab == this.tabPageSynchroSeznamGrid)
				{
					this.stromDodatky.VlozSynchroGrid();
					this.stromDodatky.NastavSynchroData();
				}
				else if (this.TabControlHlavni.SelectedTab == this.tabPageVpravo_Seznam)
				{            
					this.stromDodatky.NastavXGrid();
                    // The amendment change flag is cleared once the list grid has been reloaded.
                    this._ZmenaDod = false;
				}
			}
			this.c1CmdMenu.Enabled = (this.TabControlHlavni.SelectedTab == this.tabPageVpravo_Seznam && ((this.stromCerpani1 != null && this.stromCerpani1._VratAktualniUzel != null && ((NODEDATA)this.stromCerpani1._VratAktualniUzel.Tag).TypDatUzlu == TYP_UZLU.ZP) || (this.stromDodatky != null && this.stromDodatky._VratAktualniUzel != null && ((Dodatky.Znacka)this.stromDodatky._VratAktualniUzel.Tag)._Typ == TYP_UZLU.Dodatek)));
			
            SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.BtSlozit, this.TabControlHlavni.SelectedTab == this.tabPageVpravo_Seznam && 
                ((this.stromCerpani1 != null && this.stromCerpani1._VratAktualniUzel != null && ((NODEDATA)this.stromCerpani1._VratAktualniUzel.Tag).TypDatUzlu == TYP_UZLU.ZP) || (this.stromDodatky != null && this.stromDodatky._VratAktualniUzel != null && ((Dodatky.Znacka)this.stromDodatky._VratAktualniUzel.Tag)._Typ == TYP_UZLU.Dodatek)));
		}

        private void tabPageVpravo_Udaje_Paint(object sender, PaintEventArgs e)
		{
            // Focuses each child with TabIndex 0, so when several match the last one keeps the
            // focus. This runs on every repaint.
            foreach (System.Windows.Forms.Control ctrl in ((System.Windows.Forms.Control)sender).Controls)
			{
				if (ctrl.TabIndex == 0) ctrl.Focus();
			}
            if (this.TabControlHlavni.SelectedTab == this.tabPageVpravo_Udaje)
			{
                // On the data page the scroll is reset to the top left. The label takes tcLevy's
                // width, and tcLevy's width is changed by +1 and then -1, which leaves it
                // unchanged but runs its resize handling twice.
                this.tabPageVpravo_Udaje.AutoScrollPosition = new Point(0, 0);
				this.labelVariantaNazev.Width = this.tcLevy.Width;
                this.tcLevy.Width++;
                this.tcLevy.Width--;
            }
		}

        /// <summary>
        /// Vraci ID tagu aktualni vybrane zalozky
        /// </summary>
        public override string ContextHelpID
        {
            get
            {
                // The selected tab page is joined in through its ToString text rather than its
                // index; a null tab adds nothing after "#".
                return this.GetType().FullName + "#" + this.tcLevy.SelectedTab;
            }
        }
        /// <summary>
        /// A row change in the grid selects the node with key e.klic at the current level of the
        /// active tree. The key must be a boxed int for the cast to succeed.
        /// </summary>
        private void xGrid1_RowChanged(object sender, SelectEventArgs e)
        {
            if (this.tcLevy.SelectedIndex == 0)
            {
                stromDodatky.NastavSelectUzelNaDaneUrovni((int)e.klic);
            }
            else if (this.tcLevy.SelectedIndex == 1)
            {
                stromCerpani1.NastavSelectUzelNaDaneUrovni((int)e.klic);
            }
            else if (this.tcLevy.SelectedIndex == 2)
            {
                stromFakturace1.NastavSelectUzelNaDaneUrovni((int)e.klic);
            }
        }
	}
}
