/*
 * Shows the protocol identified by kod_zp for the current variant inside a hosted protocol
 * control, adds a tab with a grid of its items and offers a print menu. Outside the designer the
 * constructor reads the period type of the variant's order and its valorization type, passes them
 * to the control, builds a tree node for kod_zp and loads the record. The grid is created in code
 * and given a layout name chosen from a global setting. A flag set at the end of the constructor
 * makes the first switch to the list tab select all rows once. Printing goes through a context
 * menu whose item prints using the control's protocol object.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeServer.Interface;

using AspeClient.Tools;
using AspeSdilene.Enums;

using AspeClient.modulRealizace.Controls;

using AspeClient.modulAspe;
using NODEDATA = AspeClient.modulRealizace.Controls.NODEDATA; // uzly předává ucZjistovaciProkol (028)

namespace AspeClient.Rozpocet.mr
{
    public class frmZjistProt : AspeBaseForm
    {
        private AspeClient.modulRealizace.Controls.ZjistovaciProtokoly.Udaje_ZjistovaciProtokol ucZjistovaciProkol;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel Menu;
        private AspeClient.SdileneCtrls.MenuControl.MenuButton menuButtonTisk;
        private TabPage tabPageSeznam;
        private AspeClient.SdileneCtrls.MR.XGrid xGrid1;
        private Ixgrid igrid;
        /// <summary>
        /// Set true at the end of the constructor and cleared by tcPravy_SelectionChanged after the
        /// first visit to the list tab, so the select-all happens only once per form.
        /// </summary>
        private bool prvniZobrazeniGridu = false;

        private System.ComponentModel.IContainer components;

        public frmZjistProt(int kod_zp)
        {
            InitializeComponent();

            // All data loading sits inside this check, so the designer, where the host service
            // exists, never queries the database.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                IVarianta var = AspeClient.Rozpocet.AktualniV.Varianta.IVar;
                this.ucZjistovaciProkol = new AspeClient.modulRealizace.Controls.ZjistovaciProtokoly.Udaje_ZjistovaciProtokol();


                // The variant row is found by the node's KodVety and its order by k_zakazka.
                // Rows[0] throws if either query returns no row.
                DataSet dsVetaOdbobi = var.ProvedPrikazVracejiciData("select k_zakazka from r_zakazky_var where kod = " + ((IRstrom)var).KodVety);
                object k_zakazka = dsVetaOdbobi.Tables[0].Rows[0]["k_zakazka"];

                DataSet dsZakazky = var.ProvedPrikazVracejiciData("select typ_obdobi_cerpani from r_zakazky where kod = " + k_zakazka.ToString().Trim());
                int typ_obdobi_cerpani = Convert.ToInt32(dsZakazky.Tables[0].Rows[0]["typ_obdobi_cerpani"]);
                ucZjistovaciProkol.typ_obdobi_cerpani = typ_obdobi_cerpani;

                // A value of 1 turns valorization on. Any failure reading the value, such as a
                // missing row or a DBNull that Convert cannot turn into an int, is caught and
                // leaves valorization off.
                DataSet valorizace = GlobalObj.modulAspeI.VratTypValorizaci(((IRstrom)var).KodVety);
                try
                {
                    if (Convert.ToInt32(valorizace.Tables[0].Rows[0]["typ_valorizace"]) == 1)
                    {
                        ucZjistovaciProkol.JeVetevValorizace = true;
                    }
                    else
                    {
                        ucZjistovaciProkol.JeVetevValorizace = false;
                    }
                }
                catch
                {
                    ucZjistovaciProkol.JeVetevValorizace = false;
                }

                //umisteni dodatkoveho prvku na formular
                panel1.Controls.Add(this.ucZjistovaciProkol);
                this.ucZjistovaciProkol.Dock = System.Windows.Forms.DockStyle.Fill;

                // Table 0 of this result supplies k_etapa and table 1 supplies kod and k_predch
                // for VratEtapu, so both tables need at least one row.
                DataSet dvtc = var.VratDataProNacteniZP(kod_zp);

                System.Windows.Forms.TreeNode treeNodeCerpani = new System.Windows.Forms.TreeNode();
                // The node passed to ZobrazVetu carries kod_zp and is given a parent node before
                // the call.
                NODEDATA uzelCerpani = new NODEDATA(TYP_UZLU.Cerpani, kod_zp);
                treeNodeCerpani.Tag = uzelCerpani;

                TreeNode treeNode0 = new TreeNode();
                NODEDATA uzel0 = new NODEDATA(TYP_UZLU.Etapa, (int)dvtc.Tables[0].Rows[0]["k_etapa"]);
                treeNode0.Nodes.Add(treeNodeCerpani);

                ucZjistovaciProkol.ZobrazVetu(kod_zp, var.VratEtapu((int)dvtc.Tables[1].Rows[0]["kod"], (int)dvtc.Tables[1].Rows[0]["k_predch"]), var, treeNodeCerpani, ((IRstrom)var).KodVety);

                ucZjistovaciProkol.PravoZapisu = AspeClient.modulAspe.GlobalObj.PravoZapisu;

                // The list tab is appended to the control's own tab control after ZobrazVetu has
                // filled it, and the handler attached next watches that tab control.
                tabPageSeznam = new TabPage(StringResource.GetString("strZjistProtSeznamPol"));
                this.ucZjistovaciProkol.tabControlZjistovaciProtokol.TabPages.Add(tabPageSeznam);

                this.ucZjistovaciProkol.tabControlZjistovaciProtokol.SelectedIndexChanged += new EventHandler(tcPravy_SelectionChanged);

                // Set up here rather than in InitializeComponent. Paging is on and 50 lines are
                // read ahead.
                this.xGrid1 = new SdileneCtrls.MR.XGrid();
                this.xGrid1.AllowDragDrop = false;
                this.xGrid1.AutoSearch = true;
                this.xGrid1.BackColor = System.Drawing.SystemColors.Window;
                this.xGrid1.BackgroundColor = System.Drawing.Color.White;
                this.xGrid1.DataSet = null;
                this.xGrid1.EnabledButtonEnabled = false;
                this.xGrid1.FilterButtonEnabled = false;
                this.xGrid1.FilterLine = true;
                this.xGrid1.IndexPredchoziho = 0;
                this.xGrid1.IndexVybranehoRadku = -1;
                this.xGrid1.KodVybranehoRadku = -1;
                this.xGrid1.Name = "xGrid1";
                this.xGrid1.NastaveniGridu = null;
                this.xGrid1.NastaveniVzhledu = null;
                this.xGrid1.PagingEnabled = true;
                this.xGrid1.PamatujOznacene = false;
                this.xGrid1.PocetMistZaTeckou = 2;
                this.xGrid1.PovolHledani = false;
                this.xGrid1.PrereadLines = 50;
                this.xGrid1.RozlisovatFirmu = true;
                this.xGrid1.SearchDelay = 1000;
                this.xGrid1.SettingEnabled = false;
                this.xGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.tabPageSeznam.Controls.Add(this.xGrid1);

                DataSet gParam = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratGParam();
                bool velnevio = false;
                // A null VELNEVIO flag in the global settings counts as false and selects the ordinary
                // list layout.
                if (gParam.Tables[0].Rows[0]["velnevio"] != DBNull.Value)
                {
                    velnevio = (bool)gParam.Tables[0].Rows[0]["velnevio"];
                }

                // The layout name given to the grid below follows the VELNEVIO setting, while the item
                // data always comes from the same protocol.
                this.igrid = var.VratIXGridDodatekPolozkyZP(kod_zp);
                if (velnevio == true)
                    this.xGrid1.NastavArgumenty(igrid, "Dodatek-SeznamZPSFDI");
                else
                    this.xGrid1.NastavArgumenty(igrid, "Dodatek-SeznamZP");


                // Rows end up deselected here; the full selection is applied again when the list
                // tab is first shown.
                this.xGrid1.vyberOznacVsechny();
                this.xGrid1.vyberOdOznacVsechny();

                this.prvniZobrazeniGridu = true;
            }
        }

        /// <summary>
        /// Runs on every tab change but acts only while the flag is set and the list tab is
        /// selected. Clearing the flag lets later visits keep whatever the user has selected.
        /// </summary>
        private void tcPravy_SelectionChanged(object sender, EventArgs e)
        {
            if (this.prvniZobrazeniGridu && this.ucZjistovaciProkol.tabControlZjistovaciProtokol.SelectedTab == tabPageSeznam)
            {
                this.xGrid1.vyberOznacVsechny();
                this.prvniZobrazeniGridu = false;
            }
        }


        /// <summary>
        /// A new menu is built on each click and shown just below the button, 2 pixels under its
        /// bottom edge.
        /// </summary>
        private void menuButtonTisk_Click(object sender, EventArgs e)
        {

            System.Windows.Forms.ContextMenuStrip contextMenuStripSestavy = new System.Windows.Forms.ContextMenuStrip();

            System.Windows.Forms.ToolStripMenuItem menuItemTiskDodatkuRekapitulace = new System.Windows.Forms.ToolStripMenuItem();
            menuItemTiskDodatkuRekapitulace.Text = "6.1 - Měsíční čerpání";
            menuItemTiskDodatkuRekapitulace.Tag = 1;
            menuItemTiskDodatkuRekapitulace.Enabled = true;
            menuItemTiskDodatkuRekapitulace.Click += new EventHandler(MenuCommand_Click);
            contextMenuStripSestavy.Items.Add(menuItemTiskDodatkuRekapitulace);

            contextMenuStripSestavy.Show(this, new System.Drawing.Point(this.menuButtonTisk.Location.X, this.menuButtonTisk.Location.Y + this.menuButtonTisk.Height + 2));

        }
        /// <summary>
        /// Prints the same report whichever item raised the event; the item's Tag is not read.
        /// </summary>
        private void MenuCommand_Click(object sender, EventArgs e)
        {
            AspeClient.Tools.Tisk.Tiskni(TISK_TYP_SESTAVY.MESICNI_CERPANI, ucZjistovaciProkol._zjiPr);
        }

        /// <summary>
        /// Uvolněte všechny používané prostředky.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel1 starts at y = 34, directly under the 34-pixel Menu strip, and is anchored on all
        /// four sides so it grows with the form. The constructor docks the protocol control into
        /// it. errorProvider, toolTip and helpProvider come from the base form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZjistProt));
            this.panel1 = new System.Windows.Forms.Panel();
            this.Menu = new System.Windows.Forms.Panel();
            this.menuButtonTisk = new AspeClient.SdileneCtrls.MenuControl.MenuButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.Menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Location = new System.Drawing.Point(0, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(867, 454);
            this.panel1.TabIndex = 1;
            this.toolTip.SetToolTipTitle(this.panel1, "");
            // 
            // Menu
            // 
            this.Menu.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Menu.Controls.Add(this.menuButtonTisk);
            this.Menu.Dock = System.Windows.Forms.DockStyle.Top;
            this.Menu.Location = new System.Drawing.Point(0, 0);
            this.Menu.Name = "Menu";
            this.Menu.Size = new System.Drawing.Size(867, 34);
            this.Menu.TabIndex = 2;
            this.toolTip.SetToolTipTitle(this.Menu, "");
            // 
            // menuButtonTisk
            // 
            this.menuButtonTisk.ButtonText = null;
            this.menuButtonTisk.C1Command = null;
            this.menuButtonTisk.Checked = false;
            this.menuButtonTisk.DropDown = true;
            this.menuButtonTisk.Image = ((System.Drawing.Image)(resources.GetObject("menuButtonTisk.Image")));
            this.menuButtonTisk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.menuButtonTisk.IsSplited = false;
            this.menuButtonTisk.Location = new System.Drawing.Point(2, 2);
            this.menuButtonTisk.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.menuButtonTisk.MyEnabled = true;
            this.menuButtonTisk.Name = "menuButtonTisk";
            this.helpProvider.SetShowHelp(this.menuButtonTisk, true);
            this.menuButtonTisk.Size = new System.Drawing.Size(43, 29);
            this.menuButtonTisk.TabIndex = 6;
            this.menuButtonTisk.Text = "Tisk";
            this.menuButtonTisk.ToolBarButton = AspeClient.Tools.ToolBarButton.Tisk;
            this.menuButtonTisk.ToolBarButtonAkce = null;
            this.menuButtonTisk.ToolBarButtonAkceSlider = null;
            this.toolTip.SetToolTip(this.menuButtonTisk, "Umožňuje výběr tiskové sestavy \r\nv závislosti na aktuální pozici Aspe");
            this.toolTip.SetToolTipTitle(this.menuButtonTisk, "");
            this.menuButtonTisk.UseVisualStyleBackColor = true;
            this.menuButtonTisk.Click += new System.EventHandler(this.menuButtonTisk_Click);
            // 
            // frmZjistProt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(867, 488);
            this.Controls.Add(this.Menu);
            this.Controls.Add(this.panel1);
            this.Name = "frmZjistProt";
            this.helpProvider.SetShowHelp(this, false);
            this.Text = "Zjišťovací protokol";
            this.toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.Menu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
