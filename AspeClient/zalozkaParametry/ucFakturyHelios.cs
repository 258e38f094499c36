/*
 * Offers invoice print parameters: three check boxes choose the outputs, and a grid lists the rows
 * from the element's VratZPproFA so single entries can be ticked. The constructor binds that data
 * set to the grid, or disables cbZP when it has no rows. The two cbZP handlers show groupBox2 only
 * while that box is both enabled and checked. The three buttons rewrite the vyber column in place,
 * and DejParametry reads the boxes and that column back into a one-row table.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeServer.Interface;

namespace AspeClient.zalozkaParametry
{
    public class ucFakturyHelios : AspeClient.Tools.AspeBaseControl, SdileneCtrls.IParametrySestavy
    {
        IPrvek prvek;
        /// <summary>
        /// Its first table is renamed ZP and bound to fgZP, so grid edits and the button handlers
        /// change the same rows that VratVyber reads.
        /// </summary>
        DataSet dsZP;

        IContainer components;
        SdileneCtrls.Expander.AspePanel asPanelKTisku;
        SdileneCtrls.TextBoxs.AspeCheckBox cbZP;
        SdileneCtrls.TextBoxs.AspeCheckBox cbRekapitulace;
        SdileneCtrls.TextBoxs.AspeCheckBox cbFaktura;
        GroupBox groupBox2;
        C1.Win.C1FlexGrid.C1FlexGrid fgZP;
        Button btnReverse;
        Button btnNic;
        Button btnVse;

        public ucFakturyHelios(IPrvek prvek)
        {
            InitializeComponent();
            this.prvek = prvek;
            // The element must implement IFakturace, or this cast throws InvalidCastException.
            dsZP = ((IFakturace)prvek).VratZPproFA();
            if (dsZP != null && dsZP.Tables.Count > 0 && dsZP.Tables[0].Rows.Count > 0) {
                cbZP.Enabled = true;
                // The rename lets SetDataBinding find the table under the fixed member name ZP,
                // whatever name it arrived with.
                dsZP.Tables[0].TableName = "ZP";
                fgZP.SetDataBinding(dsZP, "ZP");
                fgZP.Cols["kod"].Visible = false;                    // kod
                fgZP.Cols["vyber"].DataType = typeof(bool);          // výběr 
                fgZP.Cols["vyber"].Caption = StringResource.GetString("strVyber");
                fgZP.Cols["vyber"].StyleDisplay.BackColor = System.Drawing.Color.LightYellow;
                fgZP.Cols["vyber"].Width = 50;
                fgZP.Cols["znacka"].Caption = StringResource.GetString("strZnacka");
                // The name column takes the rest of the width: for a 300-pixel grid, 300 - 50 - 5
                // = 245 pixels.
                fgZP.Cols["znacka"].Width = fgZP.Width - fgZP.Cols["vyber"].Width - 5;

            } else {
                cbZP.Enabled = false;
            }
        }

        /// <summary>
        /// Tento control žádnou volitelnou záložku s parametry nemá.
        /// </summary>
        /// <returns>null</returns>
        public System.Windows.Forms.Control GetOptionalTab()
        {
            return null;
        }

        /// <summary>
        /// Builds one row holding the three box states and the list from VratVyber.
        /// </summary>
        public DataTable DejParametry()
        {
            //udělej tabulku dat
            DataTable tabPar = new DataTable("Parametry")
        {
                Columns = {
                {"Faktura", typeof(bool)},
                {"Cerpani", typeof(bool)},
                {"ZP", typeof(bool)},
                {"Vyber", typeof(ArrayList)}
                }
            };
            DataRow rowPar = tabPar.NewRow();
            rowPar["Faktura"] = (cbFaktura.Checked ? 1 : 0) == 1;
            rowPar["Cerpani"] = (cbRekapitulace.Checked ? 1 : 0) == 1;
            rowPar["ZP"] = (cbZP.Checked ? 1 : 0) == 1;
            rowPar["Vyber"] = VratVyber();
            tabPar.Rows.Add(rowPar);

            return tabPar;
        }

        /// <summary>
        /// Returns null when cbZP is unchecked. Otherwise it collects the kod of every row whose
        /// vyber text is "false" in any letter case, and returns an empty list when no row matches.
        /// </summary>
        private ArrayList VratVyber()
        {
            ArrayList alVyber = new ArrayList();

            if (!cbZP.Checked)
                return null;

            foreach (DataRow dr in dsZP.Tables[0].Rows) {
                if (dr["vyber"].ToString().ToLower().Equals("false"))
                    alVyber.Add((int)dr["kod"]);
            }
            return alVyber;
        }

        /// <summary>
        /// Vstupní podmínka dohledává záložku v dlg
        /// </summary>
        /// <returns>Vrátí FALSE pokud nejsou parametry pro tisk FA</returns>
        public bool PovolTisk()
        {
            if (!cbFaktura.Checked && !cbRekapitulace.Checked && !cbZP.Checked)
                return false;

            return true;
        }

        /// <summary>
        /// Text se zobrazí když nejsou parametry pro tisk
        /// </summary>
        public string TextChyby { get { return ("strNejsouParametry"); } }     // string pro MesBox

        /// <summary>
        /// Vrátí prvek s kterým controla pracují (okno vstupních parametrů)
        /// </summary>
        public IPrvek VratPrvek { get { return prvek; } }

        private void cbZP_CheckedChanged(object sender, EventArgs e)
        {
            if (cbZP.Checked && cbZP.Enabled)
                groupBox2.Visible = true;
            else
                groupBox2.Visible = false;
        }

        /// <summary>
        /// Writes the same text to every vyber cell; VratVyber and btnReverse_Click compare that
        /// text case-insensitively.
        /// </summary>
        private void NastavVyberVyber(string chceck)
        {
            foreach (DataRow dr in dsZP.Tables[0].Rows) {
                dr["vyber"] = chceck;
            }
        }

        private void btnVse_Click(object sender, EventArgs e)
        {
            NastavVyberVyber("true");
        }

        private void btnNic_Click(object sender, EventArgs e)
        {
            NastavVyberVyber("false");
        }

        /// <summary>
        /// Any value other than "true", such as "false" or an empty cell, becomes "true", so each
        /// row flips on its own.
        /// </summary>
        private void btnReverse_Click(object sender, EventArgs e)
        {
            foreach (DataRow dr in dsZP.Tables[0].Rows) {
                if (dr["vyber"].ToString().ToLower().Equals("true"))
                    dr["vyber"] = "false";
                else
                    dr["vyber"] = "true";
            }
        }

        /// <summary>
        /// Applies the cbZP_CheckedChanged rule when Enabled changes, such as when the constructor
        /// disables the box.
        /// </summary>
        private void cbZP_EnabledChanged(object sender, EventArgs e)
        {
            if (cbZP.Enabled && cbZP.Checked)
                groupBox2.Visible = true;
            else
                groupBox2.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Copies per-control help, error and tooltip settings from entries named like
        /// "&lt;name&gt;.HelpKeyword". The entries cast to HelpNavigator, ErrorIconAlignment, int
        /// and bool must exist, since unboxing a missing one throws.
        /// </summary>
        private void NastavZdrojePomocniku(ComponentResourceManager resources, Control control, string name)
        {
            errorProvider.SetError(control, resources.GetString(name + ".Error"));
            helpProvider.SetHelpKeyword(control, resources.GetString(name + ".HelpKeyword"));
            helpProvider.SetHelpNavigator(control, (HelpNavigator)resources.GetObject(name + ".HelpNavigator"));
            helpProvider.SetHelpString(control, resources.GetString(name + ".HelpString"));
            errorProvider.SetIconAlignment(control, (ErrorIconAlignment)resources.GetObject(name + ".IconAlignment"));
            errorProvider.SetIconPadding(control, (int)resources.GetObject(name + ".IconPadding"));
            helpProvider.SetShowHelp(control, (bool)resources.GetObject(name + ".ShowHelp"));
            toolTip.SetToolTip(control, resources.GetString(name + ".ToolTip"));
            toolTip.SetToolTipTitle(control, resources.GetString(name + ".ToolTipTitle"));
        }

        /// <summary>
        /// BeginInit and SuspendLayout calls opened near the top must stay paired with the EndInit
        /// and ResumeLayout calls at the end, around all resource and event setup.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucFakturyHelios));
            groupBox2 = new GroupBox();
            btnReverse = new Button();
            btnNic = new Button();
            btnVse = new Button();
            fgZP = new C1.Win.C1FlexGrid.C1FlexGrid();
            asPanelKTisku = new SdileneCtrls.Expander.AspePanel();
            cbZP = new SdileneCtrls.TextBoxs.AspeCheckBox();
            cbRekapitulace = new SdileneCtrls.TextBoxs.AspeCheckBox();
            cbFaktura = new SdileneCtrls.TextBoxs.AspeCheckBox();
            ((ISupportInitialize)errorProvider).BeginInit();
            groupBox2.SuspendLayout();
            ((ISupportInitialize)fgZP).BeginInit();
            asPanelKTisku.SuspendLayout();
            SuspendLayout();
            resources.ApplyResources(errorProvider, "errorProvider");
            resources.ApplyResources(helpProvider, "helpProvider");
            // 
            // groupBox2
            // 
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Controls.Add(btnReverse);
            groupBox2.Controls.Add(btnNic);
            groupBox2.Controls.Add(btnVse);
            groupBox2.Controls.Add(fgZP);
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            NastavZdrojePomocniku(resources, groupBox2, "groupBox2");
            // 
            // btnReverse
            // 
            resources.ApplyResources(btnReverse, "btnReverse");
            btnReverse.Name = "btnReverse";
            NastavZdrojePomocniku(resources, btnReverse, "btnReverse");
            btnReverse.UseVisualStyleBackColor = true;
            btnReverse.Click += new EventHandler(btnReverse_Click);
            // 
            // btnNic
            // 
            resources.ApplyResources(btnNic, "btnNic");
            btnNic.Name = "btnNic";
            NastavZdrojePomocniku(resources, btnNic, "btnNic");
            btnNic.UseVisualStyleBackColor = true;
            btnNic.Click += new EventHandler(btnNic_Click);
            // 
            // btnVse
            // 
            resources.ApplyResources(btnVse, "btnVse");
            btnVse.Name = "btnVse";
            NastavZdrojePomocniku(resources, btnVse, "btnVse");
            btnVse.UseVisualStyleBackColor = true;
            btnVse.Click += new EventHandler(btnVse_Click);
            // 
            // fgZP
            // 
            resources.ApplyResources(fgZP, "fgZP");
            fgZP.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            fgZP.BackColor = SystemColors.Window;
            fgZP.Name = "fgZP";
            fgZP.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            fgZP.ShowCursor = true;
            fgZP.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fgZP.Styles"));
            NastavZdrojePomocniku(resources, fgZP, "fgZP");
            // 
            // asPanelKTisku
            // 
            resources.ApplyResources(asPanelKTisku, "asPanelKTisku");
            asPanelKTisku.BackColor = Color.White;
            asPanelKTisku.Controls.Add(cbZP);
            asPanelKTisku.Controls.Add(cbRekapitulace);
            asPanelKTisku.Controls.Add(cbFaktura);
            asPanelKTisku.HeaderFont = new Font("Microsoft Sans Serif", 10f);
            asPanelKTisku.HeaderHeight = 24;
            asPanelKTisku.HomeLocation = new Point(12, 12);
            asPanelKTisku.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            asPanelKTisku.Name = "asPanelKTisku";
            NastavZdrojePomocniku(resources, asPanelKTisku, "asPanelKTisku");
            // 
            // cbZP
            // 
            resources.ApplyResources(cbZP, "cbZP");
            cbZP.Name = "cbZP";
            NastavZdrojePomocniku(resources, cbZP, "cbZP");
            cbZP.UseVisualStyleBackColor = true;
            cbZP.CheckedChanged += new EventHandler(cbZP_CheckedChanged);
            cbZP.EnabledChanged += new EventHandler(cbZP_EnabledChanged);
            // 
            // cbRekapitulace
            // 
            resources.ApplyResources(cbRekapitulace, "cbRekapitulace");
            cbRekapitulace.Name = "cbRekapitulace";
            NastavZdrojePomocniku(resources, cbRekapitulace, "cbRekapitulace");
            cbRekapitulace.UseVisualStyleBackColor = true;
            // 
            // cbFaktura
            // 
            resources.ApplyResources(cbFaktura, "cbFaktura");
            cbFaktura.Name = "cbFaktura";
            NastavZdrojePomocniku(resources, cbFaktura, "cbFaktura");
            cbFaktura.UseVisualStyleBackColor = true;
            // 
            // ucFakturyHelios
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBox2);
            Controls.Add(asPanelKTisku);
            Name = "ucFakturyHelios";
            NastavZdrojePomocniku(resources, this, "$this");
            ((ISupportInitialize)errorProvider).EndInit();
            groupBox2.ResumeLayout(false);
            ((ISupportInitialize)fgZP).EndInit();
            asPanelKTisku.ResumeLayout(false);
            asPanelKTisku.PerformLayout();
            ResumeLayout(false);
        }
    }
}
