/*
 * A Windows Forms control that shows two combo boxes inside an expander, both filled with the
 * variants of the current job, and moves the chosen variant codes between them and the job row of
 * the parent's dataset. The parent assigns hlavni and then calls ZobrazAktualniData, which clears
 * both lists, refills them through naplnComba and selects the codes already stored in the row.
 * UpdateUdajeDoDataSetu writes the selections back into that row. The shared dsVar rows line up
 * one-to-one with the combo items, so naplnComba must have run before either selection method
 * reads an index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeSdilene.Enums;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    /// <summary>
    /// Lets the user pick which open planning variant of the job drives revenue (cbVynos) and which
    /// drives costs (cbNaklad).
    /// </summary>
    public class UdajeZakazka_VyrobniPlan : AspeBaseControl
    {
        #region Promenne
        /// <summary>
        /// Parent that supplies _zak, _var, _dsUdajeSave and AktivujJeZmena. It is dereferenced
        /// with no null check, so it has to be assigned before data is shown or a selection
        /// changes.
        /// </summary>
        public AspeClient.modulAspe.UdajeZakazka hlavni;

        /// <summary>
        /// Variant rows of the current job, left after naplnComba has filtered them. It is null
        /// until naplnComba first runs.
        /// </summary>
        private System.Data.DataSet dsVar;
        #endregion
        #region Konstruktory, Destruktory

        public UdajeZakazka_VyrobniPlan()
        {
            InitializeComponent();
        }

            /// <summary> 
            /// Clean up any resources being used.
            /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
        #region UDÁLOSTI konktroly
        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UdajeZakazka_VyrobniPlan));
            this.cbVynos = new System.Windows.Forms.ComboBox();
            this.cbNaklad = new System.Windows.Forms.ComboBox();
            this.labelVynos = new System.Windows.Forms.Label();
            this.labelNaklad = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dropDownPanel1 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.dropDownPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // cbVynos
            // 
            resources.ApplyResources(this.cbVynos, "cbVynos");
            this.errorProvider.SetError(this.cbVynos, resources.GetString("cbVynos.Error"));
            this.helpProvider.SetHelpKeyword(this.cbVynos, resources.GetString("cbVynos.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cbVynos, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbVynos.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cbVynos, resources.GetString("cbVynos.HelpString"));
            this.errorProvider.SetIconAlignment(this.cbVynos, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbVynos.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cbVynos, ((int)(resources.GetObject("cbVynos.IconPadding"))));
            this.cbVynos.Name = "cbVynos";
            this.helpProvider.SetShowHelp(this.cbVynos, ((bool)(resources.GetObject("cbVynos.ShowHelp"))));
            this.toolTip.SetToolTip(this.cbVynos, resources.GetString("cbVynos.ToolTip"));
            this.toolTip.SetToolTipTitle(this.cbVynos, resources.GetString("cbVynos.ToolTipTitle"));
            this.cbVynos.SelectedIndexChanged += new System.EventHandler(this.cbVynos_SelectedIndexChanged);
            // 
            // cbNaklad
            // 
            resources.ApplyResources(this.cbNaklad, "cbNaklad");
            this.errorProvider.SetError(this.cbNaklad, resources.GetString("cbNaklad.Error"));
            this.helpProvider.SetHelpKeyword(this.cbNaklad, resources.GetString("cbNaklad.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cbNaklad, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbNaklad.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cbNaklad, resources.GetString("cbNaklad.HelpString"));
            this.errorProvider.SetIconAlignment(this.cbNaklad, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbNaklad.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cbNaklad, ((int)(resources.GetObject("cbNaklad.IconPadding"))));
            this.cbNaklad.Name = "cbNaklad";
            this.helpProvider.SetShowHelp(this.cbNaklad, ((bool)(resources.GetObject("cbNaklad.ShowHelp"))));
            this.toolTip.SetToolTip(this.cbNaklad, resources.GetString("cbNaklad.ToolTip"));
            this.toolTip.SetToolTipTitle(this.cbNaklad, resources.GetString("cbNaklad.ToolTipTitle"));
            this.cbNaklad.SelectedIndexChanged += new System.EventHandler(this.cbVynos_SelectedIndexChanged);
            // 
            // labelVynos
            // 
            resources.ApplyResources(this.labelVynos, "labelVynos");
            this.errorProvider.SetError(this.labelVynos, resources.GetString("labelVynos.Error"));
            this.helpProvider.SetHelpKeyword(this.labelVynos, resources.GetString("labelVynos.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelVynos, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelVynos.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelVynos, resources.GetString("labelVynos.HelpString"));
            this.errorProvider.SetIconAlignment(this.labelVynos, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelVynos.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelVynos, ((int)(resources.GetObject("labelVynos.IconPadding"))));
            this.labelVynos.Name = "labelVynos";
            this.helpProvider.SetShowHelp(this.labelVynos, ((bool)(resources.GetObject("labelVynos.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelVynos, resources.GetString("labelVynos.ToolTip"));
            this.toolTip.SetToolTipTitle(this.labelVynos, resources.GetString("labelVynos.ToolTipTitle"));
            // 
            // labelNaklad
            // 
            resources.ApplyResources(this.labelNaklad, "labelNaklad");
            this.errorProvider.SetError(this.labelNaklad, resources.GetString("labelNaklad.Error"));
            this.helpProvider.SetHelpKeyword(this.labelNaklad, resources.GetString("labelNaklad.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelNaklad, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelNaklad.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelNaklad, resources.GetString("labelNaklad.HelpString"));
            this.errorProvider.SetIconAlignment(this.labelNaklad, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelNaklad.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelNaklad, ((int)(resources.GetObject("labelNaklad.IconPadding"))));
            this.labelNaklad.Name = "labelNaklad";
            this.helpProvider.SetShowHelp(this.labelNaklad, ((bool)(resources.GetObject("labelNaklad.ShowHelp"))));
            this.toolTip.SetToolTip(this.labelNaklad, resources.GetString("labelNaklad.ToolTip"));
            this.toolTip.SetToolTipTitle(this.labelNaklad, resources.GetString("labelNaklad.ToolTipTitle"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.cbVynos);
            this.panel1.Controls.Add(this.labelNaklad);
            this.panel1.Controls.Add(this.cbNaklad);
            this.panel1.Controls.Add(this.labelVynos);
            this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
            this.helpProvider.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.dropDownPanel1, 2, 0);
            this.errorProvider.SetError(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.Error"));
            this.helpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.tableLayoutPanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tableLayoutPanel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tableLayoutPanel1, ((int)(resources.GetObject("tableLayoutPanel1.IconPadding"))));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // dropDownPanel1
            // 
            resources.ApplyResources(this.dropDownPanel1, "dropDownPanel1");
            this.dropDownPanel1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ActionIcon")));
            this.dropDownPanel1.Controls.Add(this.panel1);
            this.errorProvider.SetError(this.dropDownPanel1, resources.GetString("dropDownPanel1.Error"));
            this.dropDownPanel1.ExpandedHeight = 70;
            this.dropDownPanel1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownPanel1.ExpandIcon")));
            this.helpProvider.SetHelpKeyword(this.dropDownPanel1, resources.GetString("dropDownPanel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.dropDownPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dropDownPanel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.dropDownPanel1, resources.GetString("dropDownPanel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.dropDownPanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dropDownPanel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.dropDownPanel1, ((int)(resources.GetObject("dropDownPanel1.IconPadding"))));
            this.dropDownPanel1.Name = "dropDownPanel1";
            this.helpProvider.SetShowHelp(this.dropDownPanel1, ((bool)(resources.GetObject("dropDownPanel1.ShowHelp"))));
            this.toolTip.SetToolTip(this.dropDownPanel1, resources.GetString("dropDownPanel1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.dropDownPanel1, resources.GetString("dropDownPanel1.ToolTipTitle"));
            // 
            // UdajeZakazka_VyrobniPlan
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "UdajeZakazka_VyrobniPlan";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.dropDownPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.ComboBox cbVynos;
        private System.Windows.Forms.ComboBox cbNaklad;
        private System.Windows.Forms.Label labelVynos;
        private System.Windows.Forms.Label labelNaklad;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.ComponentModel.Container components = null;
        private void cbVynos_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both combo boxes share this handler. Programmatic selection in ZobrazAktualniData
            // also raises it, so loading data flags the parent as changed too.
            this.hlavni.AktivujJeZmena(true);
        }
        #endregion

        #region METODY konktroly

        /// <summary>
        /// Leaves both lists empty with nothing selected, but dsVar keeps its rows until naplnComba
        /// replaces it.
        /// </summary>
        public void VycistiForm()
        {
            // Reset the selection before clearing the items.
            cbVynos.SelectedIndex = -1;
            cbNaklad.SelectedIndex = -1;
            this.cbVynos.Items.Clear();
            this.cbNaklad.Items.Clear();
        }

        public void ZobrazAktualniData()
        {
            // Clear and refill before the selection code runs, since SelectedIndex values below
            // refer to the freshly loaded dsVar.
            VycistiForm();
            naplnComba();

            AspeServer.Interface.ILicence licence = SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ILicence;
            // Editing requires at least one licence for module 2 in addition to the job not being
            // closed.
            bool allow = licence.NactiPocetLicenciModulu(2, "") > 0;

            // With no job object, both boxes stay disabled whatever the licence count is. The
            // stored selection below is still loaded and displayed.
            if (this.hlavni._zak != null)
            {
                this.cbVynos.Enabled = (this.hlavni._zak.TypStav != Zakazky_typ_stav.e_uzavrena) && allow;
                this.cbNaklad.Enabled = (this.hlavni._zak.TypStav != Zakazky_typ_stav.e_uzavrena) && allow;
            }
            else
            {
                this.cbVynos.Enabled = false;
                this.cbNaklad.Enabled = false;
            }

            // Expects r_zakazky to hold the current job as its first row.
            DataRow row = hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0];
            // A DBNull value fails the is-int test, so the box is left with no selection. For
            // example, if the stored value is 7 and dsVar holds kod 3 then 7, the loop selects
            // index 1. If no row matches, the -1 set by VycistiForm remains.
            if (row["k_varianta_vynos"] is int)
            {
                int var = (int) row["k_varianta_vynos"];
                for (int j = 0; j < this.dsVar.Tables[0].Rows.Count; j++)
                {
                    // Open variants are left in dsVar, plus a closed variant the job still refers
                    // to, so a saved selection always finds its match.
                    if ((int) this.dsVar.Tables[0].Rows[j]["kod"] == var)
                    {
                        this.cbVynos.SelectedIndex = j;
                        break;
                    }
                }
            }
            else
            {
                this.cbVynos.SelectedIndex = -1;
            }

            // The cost side is matched on its own, so both boxes may show the same variant.
            if (row["k_varianta_naklad"] is int)
            {
                int var = (int) row["k_varianta_naklad"];
                for (int j = 0; j < dsVar.Tables[0].Rows.Count; j++)
                {
                    if ((int) this.dsVar.Tables[0].Rows[j]["kod"] == var)
                    {
                        this.cbNaklad.SelectedIndex = j;
                        break;
                    }
                }
            }
            else
            {
                this.cbNaklad.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Writes the chosen variant codes back into the job row, or DBNull when nothing is
        /// selected.
        /// </summary>
        public void UpdateUdajeDoDataSetu()
        {
            // Writes to the same first row that ZobrazAktualniData read from.
            DataRow row = hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0];
            if (this.cbVynos.SelectedIndex > -1)
            {
                // The combo index is used directly as a dsVar row index. This depends on
                // naplnComba keeping the two lists aligned.
                row["k_varianta_vynos"] = this.dsVar.Tables[0].Rows[this.cbVynos.SelectedIndex]["kod"];
            }
            else
            {
                row["k_varianta_vynos"] = DBNull.Value;
            }

            // The cost side follows the same pattern, with its own DBNull fallback.
            if (this.cbNaklad.SelectedIndex > -1)
            {
                row["k_varianta_naklad"] = this.dsVar.Tables[0].Rows[this.cbNaklad.SelectedIndex]["kod"];
            }
            else
            {
                row["k_varianta_naklad"] = DBNull.Value;
            }
        }
        #endregion

        private SdileneCtrls.Expander.AspeExpander dropDownPanel1;

        /// <summary>
        /// Rebuilds dsVar and both item lists for the job that the first r_zakazky row identifies.
        /// The clears make it work when called on its own, not only after VycistiForm.
        /// </summary>
        private void naplnComba()
        {
            if (cbVynos.Items.Count > 0)
                cbVynos.Items.Clear();

            if (cbNaklad.Items.Count > 0)
                cbNaklad.Items.Clear();

            // When there is no _var, both lists stay empty and dsVar is not reloaded.
            if (this.hlavni._var != null)
            {
                // The job's kod is cast to int and formatted straight into the query. The query
                // has no ORDER BY, so the items appear in whatever order the rows come back.
                this.dsVar = this.hlavni._var.ProvedPrikazVracejiciData(string.Format("select kod, znacka, nazev, typ_stav from r_zakazky_var where k_zakazka = {0}", (int) this.hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["kod"]));
                System.Data.DataRow zakRow = this.hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0];
                foreach (System.Data.DataRow row in this.dsVar.Tables[0].Select())
                {
                    // typ_stav is read as a byte, so the enum is cast to byte for the comparison.
                    if (((byte)row["typ_stav"]) != (byte) Zakazky_typ_stav.e_uzavrena
                        || row["kod"].Equals(zakRow["k_varianta_vynos"])
                        || row["kod"].Equals(zakRow["k_varianta_naklad"]))
                    {
                        // Each item reads "znacka - nazev" with both parts trimmed. The text is
                        // added to both boxes at the same position, which keeps the lists aligned
                        // with dsVar.
                        string text = row["znacka"].ToString().Trim() + " - " + row["nazev"].ToString().Trim();
                        this.cbVynos.Items.Add(text);
                        this.cbNaklad.Items.Add(text);
                    }
                    else
                    {
                        // Drop closed variants from dsVar too, so that row j of dsVar always
                        // matches item j of both combo boxes. Select() returns an array copy, so
                        // removing rows here does not disturb the loop.
                        this.dsVar.Tables[0].Rows.Remove(row);
                    }
                }
            }
        }

    }
}
