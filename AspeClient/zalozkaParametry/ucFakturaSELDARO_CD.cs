/*
 * Collects the print parameters for an invoice report in a Windows Forms panel. MyInit reads the
 * invoice code, investor, place, issue date and a zapocitatelne value from the given node. It then
 * climbs to the variant to look up the investor's mark, and restores the last saved date, place
 * and two attachment texts from one configuration key. Every control edit calls ZapisKonfiguraci,
 * which writes those four values back unless loading is still running. DejParametry turns the
 * current control values and the fields read at load into a one-row table for the report.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// ucFakturaSELDARO_CD - Žádost o úhradu
    /// </summary>
    public class ucFakturaSELDARO_CD : UserControl, SdileneCtrls.IParametrySestavy
    {
        private Container components;
        /// <summary>
        /// kod_faktury is set only for standard nodes; for any other node type it stays 0 and
        /// reaches the report as the Faktura value.
        /// </summary>
        int kod_faktury, kod_seldaro, kod_cd;
        bool zalohova;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelzapatiFaktury;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox7;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox9;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox10;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dateTimePicker1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxDateTime;
        private System.Windows.Forms.Label cislo_sestavy;
        /// <summary>
        /// The variant found above the node; MyInit uses it to run the partner query for the
        /// investor's mark.
        /// </summary>
        IVarianta var;
        private IPrvek prvek;
        private bool Nacitase;
        /// <summary>
        /// Investor partner code read from k_investor; 0 means none, and then the mark lookup is
        /// skipped.
        /// </summary>
        int k_inv;
        /// <summary>
        /// True only when the investor's mark equals "čd" after trimming and lowercasing; it
        /// reaches the report as the CD column.
        /// </summary>
        bool TiskCD;
        /// <summary>
        /// Read through VratJakoIntIDBnull and Convert.ToInt32, and left at 0 for non-standard
        /// nodes.
        /// </summary>
        int zapocitatelna;
        string znackaInv;
        public ucFakturaSELDARO_CD(IPrvek prvek)
        {
            InitializeComponent();
            // The node is stored before the design-time check, so VratPrvek returns it even when
            // MyInit is skipped.
            this.prvek = prvek;
            // The designer host is present only at design time, and there no node data is loaded.
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                this.MyInit(prvek);
            }
     
        }
        /// <summary>
        /// Vracím předaný prvek
        /// </summary>
        public AspeServer.Interface.IPrvek VratPrvek
        {
            get { return prvek; }
        }

        /// <summary>
        /// Vrací control pro dodatečné parametry v maximizované podobě
        /// </summary>
        public Control GetOptionalTab()
        {
            // A new optional tab is built on every call, and the same checkBoxDateTime instance is
            // handed to it each time.
            AspeClient.ZalozkaVolitelne.Volitelne dd = new AspeClient.ZalozkaVolitelne.Volitelne();
            // The date-time checkbox is moved into the optional tab and placed at the same column
            // as the tab's own label and combo box.
            dd.pridejControl(checkBoxDateTime, new Point(203, 64));
            dd.label1.Location = new Point(203, 16);
            dd.comboBox1.Location = new Point(203, 33);
            return dd;
        }
        private void MyInit(IPrvek p)
        {
            // Setting the controls below raises their change handlers, and this flag makes
            // ZapisKonfiguraci ignore those calls so loading never overwrites the stored settings.
            Nacitase = true;

            // Only standard nodes are read for invoice properties; any other node type keeps every
            // invoice field at its default.
            if (p.TypPrvku == TYP_UZLU.c_standard)
            {
                // All values come from the first row of the first table, so this call must return
                // at least one row.
                DataSet data = p.VratVlastnosti(new string[] { "kod", "k_investor","kde", "vystaveni", "zapocitatelne" });

                kod_faktury = (int)data.Tables[0].Rows[0]["kod"];
                if (data.Tables[0].Rows[0]["k_investor"] != System.DBNull.Value)
                {
                    k_inv = (int)data.Tables[0].Rows[0]["k_investor"];
                }
                // Place and issue date are copied only when present; otherwise the controls keep
                // the values set in InitializeComponent until the saved settings below replace
                // them.
                if (data.Tables[0].Rows[0]["kde"] != System.DBNull.Value)
                   textBox7.Text=   data.Tables[0].Rows[0]["kde"].ToString().Trim();
                if (data.Tables[0].Rows[0]["vystaveni"] != System.DBNull.Value)
                dateTimePicker1.Value = Convert.ToDateTime(data.Tables[0].Rows[0]["vystaveni"]);
                    zapocitatelna = Convert.ToInt32(AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(data.Tables[0].Rows[0]["zapocitatelne"]));

            }

            // This climbs the parent chain until it reaches the variant, which must exist above
            // every node this panel is given.
            while (p.TypPrvku != TYP_UZLU.c_varianta)
            {
                p = p.Parent;
            }
            var = (IVarianta)p;

            // k_inv stays 0 when the node is not standard or has no investor. In that case
            // znackaInv stays null and TiskCD ends up false.
            if (k_inv != 0)
            {
                // The first row is read directly, so a partner with this code must exist for the
                // lookup to succeed.
                DataSet zn = var.ProvedPrikazVracejiciData("select znacka from c_partneri where kod =" + k_inv.ToString());
                // The mark is trimmed and lowercased, so " ČD " and "čd" both match below.
                znackaInv = zn.Tables[0].Rows[0]["znacka"].ToString().Trim().ToLower();
            }

            if (znackaInv == "čd")
            {
                TiskCD = true;
            }
            else
            {
                TiskCD = false;
            }

            // This runs after the invoice values are read, so a stored date, place and attachment
            // texts replace the invoice's place and issue date. If the stored list is missing, too
            // short or unreadable, the exception is swallowed and whatever was already set stays.
            try
            {
                // The indexes 0 to 3 must match the order in which ZapisKonfiguraci adds the
                // items.
                ArrayList konfig = (ArrayList)AspeClient.Tools.Konfigurace.VratKonfiguraci("fakturaceSELDARO_EU");

                dateTimePicker1.Value = Convert.ToDateTime(konfig[0]);
                textBox7.Text = konfig[1].ToString().Trim();
                textBox9.Text = konfig[2].ToString().Trim();
                textBox10.Text = konfig[3].ToString().Trim();

            }
            catch
            {

            }
            // Saving is enabled again only after every control has its starting value.
            Nacitase = false;

        }


        /// <summary>
        /// This is called on every edit, so the stored settings always follow the last change.
        /// </summary>
        private void ZapisKonfiguraci()
        {

            if (Nacitase)
            {
                return;
            }

            // A new list is built on each call and written under the same key that MyInit reads.
            ArrayList konfigurace = new ArrayList();
            // The order is date, place, then the two attachment texts, and the reader in MyInit
            // depends on it.
            konfigurace.Add(dateTimePicker1.Value);
            konfigurace.Add(textBox7.Text.Trim());
            konfigurace.Add(textBox9.Text.Trim());
            konfigurace.Add(textBox10.Text.Trim());
            AspeClient.Tools.Konfigurace.ZapisKonfiguraci("fakturaceSELDARO_EU", konfigurace, true);

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFakturaSELDARO_CD));
            this.asPanelzapatiFaktury = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.dateTimePicker1 = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox10 = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBox9 = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBox7 = new SdileneCtrls.TextBoxs.AspeTextBox();
            this.checkBoxDateTime = new SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.asPanelzapatiFaktury.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker1)).BeginInit();
            this.SuspendLayout();
            // 
            // asPanelzapatiFaktury
            // 
            resources.ApplyResources(this.asPanelzapatiFaktury, "asPanelzapatiFaktury");
            this.asPanelzapatiFaktury.BackColor = System.Drawing.Color.White;
            this.asPanelzapatiFaktury.Controls.Add(this.dateTimePicker1);
            this.asPanelzapatiFaktury.Controls.Add(this.label8);
            this.asPanelzapatiFaktury.Controls.Add(this.label7);
            this.asPanelzapatiFaktury.Controls.Add(this.label5);
            this.asPanelzapatiFaktury.Controls.Add(this.label4);
            this.asPanelzapatiFaktury.Controls.Add(this.textBox10);
            this.asPanelzapatiFaktury.Controls.Add(this.textBox9);
            this.asPanelzapatiFaktury.Controls.Add(this.textBox7);
            this.asPanelzapatiFaktury.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelzapatiFaktury.HeaderHeight = 24;
            this.asPanelzapatiFaktury.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanelzapatiFaktury.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.SingleItemHighlight;
            this.asPanelzapatiFaktury.Name = "asPanelzapatiFaktury";
            // 
            // dateTimePicker1
            // 
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePicker1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePicker1.Checked = true;
            this.dateTimePicker1.CustomFormat = null;
            this.dateTimePicker1.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dateTimePicker1.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.NullValue = " ";
            this.dateTimePicker1.ReadOnly = false;
            this.dateTimePicker1.Tag = "";
            this.dateTimePicker1.Value = new System.DateTime(2014, 9, 1, 10, 47, 22, 455);
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textBox10
            // 
            resources.ApplyResources(this.textBox10, "textBox10");
            this.textBox10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox10.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox10.EmptyORFull = true;
            this.textBox10.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox10.MaxLength = 32767;
            this.textBox10.Multiline = false;
            this.textBox10.Name = "textBox10";
            this.textBox10.PasswordChar = '\0';
            this.textBox10.ReadOnly = false;
            this.textBox10.SelectionStart = 0;
            this.textBox10.Tag = "";
            this.textBox10.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox10.TextBoxColor = System.Drawing.SystemColors.Window;
            this.textBox10.TextChanged += new System.EventHandler(this.textBox10_TextChanged);
            // 
            // textBox9
            // 
            resources.ApplyResources(this.textBox9, "textBox9");
            this.textBox9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox9.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox9.EmptyORFull = true;
            this.textBox9.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox9.MaxLength = 32767;
            this.textBox9.Multiline = false;
            this.textBox9.Name = "textBox9";
            this.textBox9.PasswordChar = '\0';
            this.textBox9.ReadOnly = false;
            this.textBox9.SelectionStart = 0;
            this.textBox9.Tag = "";
            this.textBox9.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox9.TextBoxColor = System.Drawing.SystemColors.Window;
            this.textBox9.TextChanged += new System.EventHandler(this.textBox9_TextChanged);
            // 
            // textBox7
            // 
            resources.ApplyResources(this.textBox7, "textBox7");
            this.textBox7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox7.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox7.EmptyORFull = true;
            this.textBox7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox7.MaxLength = 32767;
            this.textBox7.Multiline = false;
            this.textBox7.Name = "textBox7";
            this.textBox7.PasswordChar = '\0';
            this.textBox7.ReadOnly = false;
            this.textBox7.SelectionStart = 0;
            this.textBox7.Tag = "";
            this.textBox7.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox7.TextBoxColor = System.Drawing.SystemColors.Window;
            this.textBox7.TextChanged += new System.EventHandler(this.textBox7_TextChanged);
            // 
            // checkBoxDateTime
            // 
            resources.ApplyResources(this.checkBoxDateTime, "checkBoxDateTime");
            this.checkBoxDateTime.Name = "checkBoxDateTime";
            this.checkBoxDateTime.Tag = "";
            this.checkBoxDateTime.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucFakturaSELDARO_CD
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.checkBoxDateTime);
            this.Controls.Add(this.asPanelzapatiFaktury);
            this.Name = "ucFakturaSELDARO_CD";
            this.asPanelzapatiFaktury.ResumeLayout(false);
            this.asPanelzapatiFaktury.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePicker1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// Vracím data pro sestavu
        /// </summary>
        public System.Data.DataTable DejParametry()
        {
            // A new table is built on each call from the controls' current values, so edits made
            // after loading are included.
            return NaplnTabulku();

        }


        /// <summary>
        /// Připravím datovou tabulku
        /// </summary>
        private DataTable NaplnTabulku()
        {
            // The report receives exactly one row holding all the print parameters.
            DataTable tabulkat = new DataTable("Parametry");
            tabulkat.Columns.Add("Typ_sestavy", typeof(int));
            tabulkat.Columns.Add("Faktura", typeof(int));            
            tabulkat.Columns.Add("text", typeof(string));

            tabulkat.Columns.Add("datum_podpisu", typeof(DateTime));
            tabulkat.Columns.Add("misto", typeof(string));
            tabulkat.Columns.Add("soupis_zp", typeof(string));
            tabulkat.Columns.Add("zp", typeof(string));
            tabulkat.Columns.Add("DatCasVZahl", typeof(bool));
            tabulkat.Columns.Add("zapocitatelna", typeof(bool));
            tabulkat.Columns.Add("kod_inv", typeof(int));
            tabulkat.Columns.Add("CD", typeof(bool));


            DataRow rowtabulkat;
            rowtabulkat = tabulkat.NewRow();
            // The report type is always 1 for this panel.
            rowtabulkat["Typ_sestavy"] = 1;
            rowtabulkat["Faktura"] = kod_faktury;
            rowtabulkat["datum_podpisu"] = dateTimePicker1.Value;
            rowtabulkat["misto"] = textBox7.Text.Trim();
            rowtabulkat["soupis_zp"] = textBox9.Text.Trim();
            rowtabulkat["zp"] = textBox10.Text.Trim();
            // The checkbox may be shown in the optional tab from GetOptionalTab, but its state is
            // read here from the same control.
            rowtabulkat["DatCasVZahl"] = checkBoxDateTime.Checked;
            // The int is converted to the column's bool type, so 0 gives false and any other value
            // gives true.
            rowtabulkat["zapocitatelna"] = zapocitatelna;
            rowtabulkat["CD"] = TiskCD;

            // When no investor is set, the value here is 0.
            rowtabulkat["kod_inv"] = k_inv;
            tabulkat.Rows.Add(rowtabulkat);

            return tabulkat;
        }

        /// <summary>
        /// Povolím tisk bez nutnosti výběru volitelných parametrů
        /// </summary>
        public bool PovolTisk()
        {
            // Printing is always allowed, so TextChyby is never needed to block it.
            return true;
        }

        /// <summary>
        /// Vracím text chyby, pokud nejsou uvedeny všechny potřebné parametry pro tisk
        /// </summary>
        public string TextChyby
        {
            // The same string is returned whatever the controls hold.
            get { return "strNejsouParametry"; }
        }

        /// <summary>
        /// Each value handler only saves the settings and changes no other control.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            ZapisKonfiguraci();
        }

        private void textBox7_TextChanged(object sender, EventArgs e)
        {
            ZapisKonfiguraci();
        }

        private void textBox9_TextChanged(object sender, EventArgs e)
        {
            ZapisKonfiguraci();
        }

        private void textBox10_TextChanged(object sender, EventArgs e)
        {
            ZapisKonfiguraci();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox state itself is not stored, but toggling it still saves the other four
            // values.
            ZapisKonfiguraci();
        }
    }
}
