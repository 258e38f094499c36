/*
 * Runs the editing form for the partner codebook: ucCisPartneri1 becomes the base editor, and two
 * nested editors, one for bank accounts and one for contact persons, sit on their own tabs.
 * Entering either tab points its nested editor at the partner in KodVety and shows its list page,
 * and leaving the tab switches it back to its detail page. The grid definition depends on whether
 * tlbARES is visible, which the Load handler sets from a global parameter. StopModul stops the
 * started nested editors before releasing the shared partner module and calling the base class.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using C1.Win.C1TrueDBGrid;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.modulCiselniky.ucCis;

namespace AspeClient.modulCiselniky.pgs {
    /// <summary>
    /// vstupni formular pro ciselnik partneri
    /// </summary>
    public partial class pgsCisPartneri : pgsCisBs {
        #region Konstruktory
        /// <summary>
        /// konstruktor - nastavuje zakladni uzivatelske rozhrani ciselniku
        /// </summary>
        public pgsCisPartneri() {
            InitializeComponent();
            // This must follow InitializeComponent, because ucCisPartneri1 is only created there.
            _ucBase = this.ucCisPartneri1;
        }
        #endregion Konstruktory

        #region Metody
        /// <summary>
        /// spusti modul ciselniku partneru, pripravi taby a prida XGrid
        /// </summary>
        public override void StartModul() {
            // SetXGridDS and the tab handlers read modulCiselnik, so it is assigned before
            // base.StartModul and PridejXGrid run.
            modulCiselnik = ModulASPESpravce.VratModulCiselnikPartneri();
            base.StartModul();
            this.tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectionChanged);
            this.MovetabSeznamLast();  // presune tab seznam na posledni misto
            // nahod panely
            this.tabControl1.SuspendLayout();
            // Selecting each tab from index 1 to the last in turn shows every page once, with
            // layout suspended; the loop leaves the last tab selected.
            for (int i = 1; i < this.tabControl1.TabPages.Count; i++)
            {
                this.tabControl1.SelectedIndex = i;
            }
            this.tabControl1.ResumeLayout();
            PridejXGrid();
        }

        public override void StopModul() {
            // A nested editor is stopped only when its modulCiselnik is set.
            if (this.pgsCisPartneriKO1.modulCiselnik != null)
                this.pgsCisPartneriKO1.StopModul();
            if (this.pgsCisPartneriBU1.modulCiselnik != null)
                this.pgsCisPartneriBU1.StopModul();
            // A new delegate with the same target and method compares equal, so this removes the
            // handler added in StartModul.
            this.tabControl1.SelectedIndexChanged -= new EventHandler(tabControl1_SelectionChanged);
            ModulASPESpravce.UvolniModulCiselnikPartneri();
            base.StopModul();
        }

        protected override void SetXGridDS() {
            // The grid name chosen here must match the one passed to NastavArgumenty below.
            if (!(this.tlbARES.Visible)) {
                this.CisXGrid = this.modulCiselnik.VratICisXGrid("CiselnikPartneriXGrid");
            } else {
                this.CisXGrid = this.modulCiselnik.VratICisXGrid("CiselnikPartneriXGridARES");
            }

            // A null or empty filter leaves the grid's own GridWhere unchanged.
            if (this.GridWhere != null && this.GridWhere != "") {
                this.CisXGrid.GridWhere = this.GridWhere;
            }

            if (!(this.tlbARES.Visible)) {
                this.xGrid.NastavArgumenty(CisXGrid, "CiselnikPartneriXGrid");
            } else {
                this.xGrid.NastavArgumenty(CisXGrid, "CiselnikPartneriXGridARES");
                // Only the ARES grid gets this handler, which blocks editing of one column.
                this.xGrid.grid.BeforeColEdit += new BeforeColEditEventHandler(c1TrueDBGrid1_BeforeColEdit);
            }
        }

        private void c1TrueDBGrid1_BeforeColEdit(object sender, BeforeColEditEventArgs e) {
            // ColIndex is zero-based, so this cancels edits in the eleventh column.
            if (e.ColIndex == 10)
                e.Cancel = true;
        }

        private void tabPageKO_Enter(object sender, EventArgs e) {
            // A KodVety of 0 or less means no partner is selected, so the nested editor is
            // disabled instead of loaded.
            if (this.KodVety > 0) {
                this.pgsCisPartneriKO1.Enabled = true;
                pgsCisPartneriKO1.KodPartneraDefault = this.KodVety;
                // skryj tlbOK
                this.pgsCisPartneriKO1.Hide_tlbOK();
                // prepni na tabPageSeznam
                this.pgsCisPartneriKO1.PrepniNaTabPageSeznam();
                // vypln caption
                object nazev = modulCiselnik.VratHodnotuPodleKodu(this.KodVety, "c_partneri", "nazev");
                // The caption is set only when the name lookup returns a value; otherwise the
                // previous text stays.
                if (nazev != null) {
                    this.lblKOCaption.Text = StringResource.GetString("strContactPersons") + nazev.ToString();
                }
            } else {
                // disable it because the user cannot work with it
                this.pgsCisPartneriKO1.Enabled = false;
            }
        }

        public string DejJmenoAPrijmeniKO() {
            // KodVety is an integer and is formatted straight into the SQL text; the query can
            // match several contact persons, but only the first row is used.
            DataSet ds1 = modulCiselnik.ProvedPrikazVracejiciData(string.Format("select jmeno+' '+prijmeni as nazev from c_kont_osoby where k_partner= {0}", this.KodVety.ToString()));
            // If there is no data set, no table or no row, an empty string is returned.
            if (ds1 != null && ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0)
                return ds1.Tables[0].Rows[0]["nazev"].ToString().Trim();
            else
                return string.Empty;
        }

        private void tabPageKO_Leave(object sender, EventArgs e) {
            // Returns the nested editor to its detail page, so the next Enter switches it to the
            // list again.
            this.pgsCisPartneriKO1.PrepniNaTabPageUdaje();
        }

        private void tabPageBU_Enter(object sender, EventArgs e) {
            // Same steps as tabPageKO_Enter, applied to the nested bank-account editor and its
            // caption.
            if (this.KodVety > 0) {
                this.pgsCisPartneriBU1.Enabled = true;
                this.pgsCisPartneriBU1.KodPartneraDefault = this.KodVety;
                // skryj tlbOK
                this.pgsCisPartneriBU1.Hide_tlbOK();
                // prepni na tabPageSeznam
                this.pgsCisPartneriBU1.PrepniNaTabPageSeznam();
                // vypln caption
                object nazev = modulCiselnik.VratHodnotuPodleKodu(this.KodVety, "c_partneri", "nazev");
                if (nazev != null) {
                    this.lblBUCaption.Text = StringResource.GetString("strBankAccounts") + nazev.ToString();
                }
            } else {
                // disable it because the user cannot work with it
                this.pgsCisPartneriBU1.Enabled = false;
            }
        }

        private void tabPageBU_Leave(object sender, EventArgs e) {
            this.pgsCisPartneriBU1.PrepniNaTabPageUdaje();
        }

        /// <summary>
        /// otevre detaily k vybranemu zaznamu
        /// </summary>
        protected override void UkazDetaily() {
            base.UkazDetaily();
        }

        /// <summary>
        /// handler pro zmenu tabu na TabControl
        /// nastavi prava na tabu kontaktnich osob
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void tabControl1_SelectionChanged(object sender, EventArgs e) {
            // SetPrava runs on every tab change, before the ignore check and whether or not the
            // flag is set.
            this.pgsCisPartneriKO1.SetPrava();            
            if (Ignore_tabControl1_SelectionChanged) {
                return;
            }
        }
        protected override void UpdateVety() {
            // Focus moves to the mark field first, so after the error message the user is already
            // on the missing value; the save runs only when it is filled.
            this.ucCisPartneri1.FocusOnEditZnacka();
            if (!this.ucCisPartneri1.jeVyplnenaZnacka()) {
                MessageBox.Show(StringResource.GetString("strZnackaPovinnyUdaj"),
                              "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else {
                base.UpdateVety();
            }
        }

        #endregion Metody

        private void pgsCisPartneri_Load(object sender, EventArgs e) {
            // In the designer the global-parameter lookup is skipped.
            if (this.GetService(typeof(IDesignerHost)) != null || LicenseManager.UsageMode == LicenseUsageMode.Designtime) {
                // in designer
            } else {
                // not in designer
                DataSet dsGP = ModulASPESpravce.VratGParam();
                // Reads the first row of the first table; a DBNull value hides the ARES button.
                if (dsGP.Tables[0].Rows[0]["povolit_ares"] != DBNull.Value) {
                    this.tlbARES.Visible = (bool)dsGP.Tables[0].Rows[0]["povolit_ares"];
                } else {
                    this.tlbARES.Visible = false;
                }
            }
        }        
    }
}
