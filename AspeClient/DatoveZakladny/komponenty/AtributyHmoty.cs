/*
 * Shows a material item's basic data (marking, name, description, unit) and a table of its
 * attributes, all read-only. Setting Kod to a non-negative value while the shared module exists
 * fetches the item and fills the fixed fields from table "d_hmoty". It then fetches the attribute
 * rows and passes them to VytvorAtributy. VytvorAtributy first disposes the previous dynamic
 * controls through ZrusControlsAtributy, then builds one label plus one value control per row in
 * tableLayoutPanel1. Clicking a link goes through ll_LinkClicked, which opens only http or https
 * addresses.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.C1Ex;
using AspeClient.modulCiselniky;
using AspeSdilene.Enums;
using AspeClient.Tools;

namespace AspeClient.DatoveZakladny.komponenty
{
    public class AtributyHmoty : AspeBaseControl
    {
        /// <summary>
        /// Parallel arrays of dynamically created controls, indexed by attribute row position; for
        /// each row only the slot matching its type is filled and the others stay null.
        /// </summary>
        private Label[] lb;
        private AspeTextBox[] tb;
        private LinkLabel[] ll;
        private ComboBox[] cb;

        private System.ComponentModel.IContainer components;
        private C1ExTextBox cbNazev;
        private C1ExTextBox cbZnacka;
        private ucAutoLookUpTextBox uctbMJ;
        private Label label15;
        private Label label1;
        private Label label2;
        private Panel groupBox3;
        private Panel panel6;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel7;
        private Panel panel5;
        private Label label3;
        private Label label4;
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanel2;
        private AspeDescriptionExpander dropDownPopis;
        private TextBox textBoxAnglPopis;
        private TextBox textBoxCeskiPopis;
        private Panel panel3;
        private Panel panel2;
        private AspeExpander dropDownPanel5;
        private Panel panel4;
        private Panel panel8;
        private AspeTextBox tbMJ;

        /// <summary>
        /// -1 means no item is loaded yet; the Kod getter returns it until a valid code has been
        /// assigned.
        /// </summary>
        private int kod = -1;

        public AtributyHmoty()
        {
            InitializeComponent();
        }

        public int Kod
        {
            get { return kod; }
            set
            {
                // A negative value, or a missing shared module, leaves kod and every displayed
                // field unchanged.
                if (SharedObjectsDZ.ModulDatoveZakladny != null && value > -1)
                {// Pokud se jedna o existujici kod

                    kod = value;
                    // The raw code is shown first and is replaced by the "znacka" column when the
                    // item row exists.
                    cbZnacka.Value = value.ToString();

                    // Vyzadani zakladnich dat
                    AspeServer.Interface.IDatoveZakladny dz =
                        SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu(TYP_UZLU.HMOTY, kod);
                    if (dz != null)
                    {
                        DataSet ds = dz.VratVlastnosti();
                        if (ds != null)
                        {
                            if (ds.Tables.Contains("d_hmoty")
                                && ds.Tables["d_hmoty"].Rows.Count > 0)
                            {
                                cbZnacka.Value = ds.Tables["d_hmoty"].Rows[0]["znacka"];
                                dropDownPopis.Text = ds.Tables["d_hmoty"].Rows[0]["popis"].ToString();
                                uctbMJ.likeTextBox.KodX = ds.Tables[0].Rows[0]["k_mj"];
                                // Copies the text the lookup box shows once KodX has been
                                // assigned, so the read-only tbMJ displays the same unit.
                                tbMJ.Text = uctbMJ.likeTextBox.Text;
                                cbNazev.Value = ds.Tables["d_hmoty"].Rows[0]["nazev"];
                            }
                        }
                        // Vytvoreni atributu
                        DataSet ds2 = SharedObjectsDZ.ModulDatoveZakladny.VratAtributyStavData(this.kod);
                        // Attributes are rebuilt only when the item was found; if dz is null, the
                        // previous attribute controls stay on screen.
                        VytvorAtributy(ds2);
                    }
                }
            }
        }

        private void VytvorAtributy(DataSet ds)
        {
            // Layout stays suspended while controls are added; the finally block resumes it even
            // if a cast in the loop throws.
            this.tableLayoutPanel1.SuspendLayout();

            try
            {
                // Zruseni vsech komponent
                ZrusControlsAtributy();

                // Rozdeleni do radku
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // j advances for every row, including rows skipped by the type check, so a
                    // skipped row leaves an empty grid row and null array slots.
                    int j = 0;
                    this.lb = new Label[ds.Tables[0].Rows.Count];
                    this.tb = new AspeTextBox[ds.Tables[0].Rows.Count];
                    this.ll = new LinkLabel[ds.Tables[0].Rows.Count];
                    this.cb = new ComboBox[ds.Tables[0].Rows.Count];
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Rows whose typ_atributu is DBNull or not a byte get no controls at all.
                        if (dr["typ_atributu"] is Byte)
                        {
                            // Atribut a Identifikacni cislo
                            this.lb[j] = new Label();
                            this.lb[j].Name = "lh" + j.ToString();
                            // After ZrusControlsAtributy RowCount is 1, so j = 0 and j = 1 leave
                            // it at 1, j = 2 raises it to 2, and j = 3 raises it to 3.
                            if (this.tableLayoutPanel1.RowCount < j)
                            {
                                this.tableLayoutPanel1.RowCount++;
                            }
                            tableLayoutPanel1.Controls.Add(this.lb[j], 0, j);
                            lb[j].Text = dr["nazev"].ToString();
                            // The label's Tag carries the attribute type and key; the casts throw
                            // if the columns hold other types.
                            lb[j].Tag = new atributyValue((byte)dr["typ_atributu"], (int)dr["k_hmoty_VTA"]);
                            lb[j].AutoSize = true;
                            lb[j].Dock = DockStyle.Fill;
                            lb[j].Margin = new System.Windows.Forms.Padding(0, 0, 3, 10);
                            lb[j].TextAlign = ContentAlignment.MiddleRight;

                            switch ((byte)dr["typ_atributu"])
                            {
                                // Numbers and text share one read-only textbox; type 0 reads the
                                // NUM column and type 1 reads the TEXT column.
                                case 0: // Cislo
                                case 1: // Text
                                    // Vytvoreni textboxu
                                    this.tb[j] = new AspeTextBox();
                                    this.tb[j].Name = "tb" + j.ToString();
                                    // Value controls carry their row index in Tag, unlike the
                                    // label, which carries an atributyValue.
                                    this.tb[j].Tag = j;
                                    this.tb[j].Margin = new Padding(0, 0, 0, 8);
                                    this.tb[j].ReadOnly = true;

                                    this.tableLayoutPanel1.Controls.Add(this.tb[j], 1, j);

                                    this.tb[j].Height = 20;
                                    this.tb[j].Width = 250;
                                    if ((byte)dr["typ_atributu"] == 0)
                                    {
                                        this.tb[j].Text = dr["NUM"].ToString();
                                    }
                                    else
                                    {
                                        this.tb[j].Text = dr["TEXT"].ToString();
                                    }
                                    break;
                                case 3: // URL
                                    this.ll[j] = new LinkLabel();
                                    this.ll[j].Name = "rb" + j.ToString();
                                    this.ll[j].Tag = j;
                                    this.ll[j].AutoSize = true;
                                    this.ll[j].Top = 0;
                                    this.ll[j].Left = 0;
                                    this.ll[j].Visible = true;
                                    this.tableLayoutPanel1.Controls.Add(this.ll[j], 1, j);
                                    this.ll[j].Text = dr["TEXT"].ToString();
                                    // Links[0] is the link covering the whole text; its LinkData
                                    // is what ll_LinkClicked reads as the address.
                                    this.ll[j].Links[0].LinkData = this.ll[j].Text;
                                    this.ll[j].LinkClicked +=
                                        new LinkLabelLinkClickedEventHandler(ll_LinkClicked);
                                    break;
                                // A true/false value is shown as a disabled drop-down list holding
                                // at most one item, so the user sees it but cannot change it.
                                case 2: // Pravda/Nepravda
                                    this.cb[j] = new ComboBox();
                                    this.cb[j].Name = "cb" + j.ToString();
                                    this.cb[j].Tag = j;
                                    this.cb[j].Dock = DockStyle.Fill;
                                    this.cb[j].Enabled = false;
                                    this.tableLayoutPanel1.Controls.Add(this.cb[j], 1, j);
                                    this.cb[j].DropDownStyle = ComboBoxStyle.DropDownList;

                                    // Matches rows of the second table by this attribute's kod;
                                    // only the first match is used.
                                    DataRow[] dra = ds.Tables[1].Select(string.Format("k_hmoty_atribut = {0}", dr["kod"]));
                                    if (dra != null && dra.Length > 0)
                                    {
                                        // A DBNull name leaves the combo box empty with no
                                        // selection.
                                        if (dra[0]["nazev"] is string)
                                        {
                                            this.cb[j].Items.Add(dra[0]["nazev"].ToString());
                                            this.cb[j].SelectedIndex = 0;
                                        }
                                    }
                                    break;
                            }
                        }
                        j++;
                    }
                }
            }
            finally
            {
                this.tableLayoutPanel1.ResumeLayout();

                // Aligns label3 with the width of the attribute-name column; a width under 10,
                // e.g. 0 when no rows were added, falls back to 100.
                this.label3.Left = this.tableLayoutPanel1.GetColumnWidths()[0];
                if (this.label3.Left < 10)
                {
                    this.label3.Left = 100;
                }
            }
        }

        private void ll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A link with no data does nothing.
            if (e.Link.LinkData == null)
            {
                return;
            }

            string odkaz = e.Link.LinkData.ToString().Trim();
            Uri uri;
            if (!Uri.TryCreate(odkaz, UriKind.Absolute, out uri))
            {
                // Odkaz bez uvedeneho schematu (napr. www.neco.cz) se otevre jako http
                Uri.TryCreate("http://" + odkaz, UriKind.Absolute, out uri);
            }

            // uri stays null when both parse attempts fail, and then nothing is opened.
            if (uri != null
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                // Hands the normalized absolute address to Process.Start.
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
        }

        /// <summary>
        /// Zrusi vsechny prvky na panelu atributu.
        /// </summary>
        private void ZrusControlsAtributy()
        {
            // Zruseni puvodnich labelu
            if (this.lb != null)
            {
                // Disposing a control also removes it from its parent, so this empties
                // tableLayoutPanel1 of the old labels.
                foreach (Label tb in this.lb)
                {
                    if (tb != null)
                    {
                        tb.Dispose();
                    }
                }
            }

            // Zruseni puvodnich linklabelu
            if (this.ll != null)
            {
                foreach (LinkLabel tb in this.ll)
                {
                    if (tb != null)
                    {
                        tb.LinkClicked -= new LinkLabelLinkClickedEventHandler(ll_LinkClicked);
                        tb.Dispose();
                    }
                }
            }

            // Zruseni puvodnich textboxu
            if (this.tb != null)
            {
                foreach (AspeTextBox tb in this.tb)
                {
                    if (tb != null)
                    {
                        tb.Dispose();
                    }
                }
            }

            // Zruseni puvodnich comboboxu
            if (this.cb != null)
            {
                foreach (ComboBox cb in this.cb)
                {
                    if (cb != null)
                    {
                        cb.Dispose();
                    }
                }
            }

            // Clearing the arrays makes a repeated call a no-op and lets VytvorAtributy allocate
            // fresh arrays sized to the new row count.
            this.lb = null;
            this.tb = null;
            this.ll = null;
            this.cb = null;

            // Resets to the baseline that the row-growing check in VytvorAtributy counts from.
            this.tableLayoutPanel1.RowCount = 1;
        }

        /// <summary>
        /// Only the designer component container is disposed here; child controls, including the
        /// dynamic attribute controls still on the panel, are disposed by the base class with the
        /// control tree.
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
        /// Designer layout; most sizes and texts come from the resource file through
        /// ApplyResources. errorProvider, helpProvider and toolTip are not declared in this class
        /// and come from AspeBaseControl. Every data field is set read-only, so the control only
        /// displays values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AtributyHmoty));
            this.cbNazev = new C1ExTextBox();
            this.cbZnacka = new C1ExTextBox();
            this.uctbMJ = new ucAutoLookUpTextBox();
            this.label15 = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.groupBox3 = new Panel();
            this.panel6 = new Panel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.panel7 = new Panel();
            this.panel5 = new Panel();
            this.label3 = new Label();
            this.label4 = new Label();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.dropDownPanel5 = new AspeExpander();
            this.dropDownPopis = new AspeDescriptionExpander();
            this.textBoxAnglPopis = new TextBox();
            this.textBoxCeskiPopis = new TextBox();
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            this.tbMJ = new AspeTextBox();
            this.panel2 = new Panel();
            this.panel8 = new Panel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbNazev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbZnacka)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.dropDownPanel5.SuspendLayout();
            this.dropDownPopis.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbNazev
            // 
            this.cbNazev.AcceptsTab = false;
            this.cbNazev.AllowDbNull = true;
            resources.ApplyResources(this.cbNazev, "cbNazev");
            this.cbNazev.BackColor = Color.FromArgb(76, 125, 178);
            this.cbNazev.BorderColor = Color.FromArgb(88, 177, 199);
            this.cbNazev.BorderWidth = 2;
            this.cbNazev.CaseSensitive = false;
            this.cbNazev.CopyWithLiterals = true;
            this.cbNazev.Culture = 0;
            this.cbNazev.CurrentTimeZone = true;
            this.cbNazev.CustomFormat = "";
            this.cbNazev.DataSource = null;
            this.cbNazev.DataType = typeof(string);
            this.cbNazev.DateTimeInput = true;
            this.cbNazev.EditMask = null;
            this.cbNazev.EmptyAsNull = false;
            this.cbNazev.ForeColor = SystemColors.WindowText;
            this.cbNazev.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.cbNazev.GMTOffset = TimeSpan.Parse("00:00:00");
            this.cbNazev.MaxLength = 150;
            this.cbNazev.Multiline = false;
            this.cbNazev.Name = "cbNazev";
            this.cbNazev.NullText = "";
            this.cbNazev.PasswordChar = '\0';
            this.cbNazev.ReadOnly = true;
            this.cbNazev.ScrollBars = ScrollBars.None;
            this.helpProvider.SetShowHelp(this.cbNazev, ((bool)(resources.GetObject("cbNazev.ShowHelp"))));
            this.cbNazev.TextAlign = HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.cbNazev, resources.GetString("cbNazev.ToolTipTitle"));
            this.cbNazev.TrimEnd = true;
            this.cbNazev.TrimStart = false;
            this.cbNazev.UserCultureOverride = true;
            this.cbNazev.Value = resources.GetObject("cbNazev.Value");
            this.cbNazev.WordWrap = true;
            // 
            // cbZnacka
            // 
            this.cbZnacka.AcceptsTab = false;
            this.cbZnacka.AllowDbNull = true;
            this.cbZnacka.BackColor = Color.FromArgb(204, 204, 204);
            this.cbZnacka.BorderColor = Color.FromArgb(204, 204, 204);
            this.cbZnacka.CaseSensitive = false;
            this.cbZnacka.CopyWithLiterals = true;
            this.cbZnacka.Culture = 0;
            this.cbZnacka.CurrentTimeZone = true;
            this.cbZnacka.CustomFormat = "";
            this.cbZnacka.DataSource = null;
            this.cbZnacka.DataType = typeof(string);
            this.cbZnacka.DateTimeInput = true;
            this.cbZnacka.EditMask = null;
            this.cbZnacka.EmptyAsNull = false;
            resources.ApplyResources(this.cbZnacka, "cbZnacka");
            this.cbZnacka.ForeColor = SystemColors.WindowText;
            this.cbZnacka.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
            this.cbZnacka.GMTOffset = TimeSpan.Parse("00:00:00");
            this.cbZnacka.MaxLength = 15;
            this.cbZnacka.Multiline = false;
            this.cbZnacka.Name = "cbZnacka";
            this.cbZnacka.NullText = "";
            this.cbZnacka.PasswordChar = '\0';
            this.cbZnacka.ReadOnly = true;
            this.cbZnacka.ScrollBars = ScrollBars.None;
            this.helpProvider.SetShowHelp(this.cbZnacka, ((bool)(resources.GetObject("cbZnacka.ShowHelp"))));
            this.cbZnacka.TextAlign = HorizontalAlignment.Left;
            this.toolTip.SetToolTipTitle(this.cbZnacka, resources.GetString("cbZnacka.ToolTipTitle"));
            this.cbZnacka.TrimEnd = true;
            this.cbZnacka.TrimStart = false;
            this.cbZnacka.UserCultureOverride = true;
            this.cbZnacka.Value = resources.GetObject("cbZnacka.Value");
            this.cbZnacka.WordWrap = true;
            // 
            // uctbMJ
            // 
            this.uctbMJ.BorderColor = Color.FromArgb(204, 204, 204);
            this.uctbMJ.ExpressionFilter = null;
            this.uctbMJ.FirstBoxWidth = 0;
            resources.ApplyResources(this.uctbMJ, "uctbMJ");
            this.uctbMJ.Name = "uctbMJ";
            this.uctbMJ.ReadOnly = true;
            this.uctbMJ.SecondTextBoxVisible = false;
            this.uctbMJ.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.uctbMJ, ((bool)(resources.GetObject("uctbMJ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.uctbMJ, resources.GetString("uctbMJ.ToolTipTitle"));
            this.uctbMJ.typCiselniku = TypCiselnika.MerneJednotky;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.helpProvider.SetShowHelp(this.label15, ((bool)(resources.GetObject("label15.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label15, resources.GetString("label15.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.panel6);
            this.groupBox3.Controls.Add(this.panel7);
            this.groupBox3.Controls.Add(this.panel5);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.helpProvider.SetShowHelp(this.groupBox3, ((bool)(resources.GetObject("groupBox3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox3, resources.GetString("groupBox3.ToolTipTitle"));
            // 
            // panel6
            // 
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Controls.Add(this.tableLayoutPanel1);
            this.panel6.Controls.Add(this.panel1);
            this.panel6.Name = "panel6";
            this.helpProvider.SetShowHelp(this.panel6, ((bool)(resources.GetObject("panel6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel6, resources.GetString("panel6.ToolTipTitle"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // panel7
            // 
            this.panel7.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.ForeColor = SystemColors.Control;
            this.panel7.Name = "panel7";
            this.helpProvider.SetShowHelp(this.panel7, ((bool)(resources.GetObject("panel7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel7, resources.GetString("panel7.ToolTipTitle"));
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label3);
            this.panel5.Controls.Add(this.label4);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.helpProvider.SetShowHelp(this.panel5, ((bool)(resources.GetObject("panel5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel5, resources.GetString("panel5.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.dropDownPanel5, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.dropDownPopis, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel3, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.ToolTipTitle"));
            // 
            // dropDownPanel5
            // 
            this.dropDownPanel5.ActionIcon = ((Bitmap)(resources.GetObject("dropDownPanel5.ActionIcon")));
            this.dropDownPanel5.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.dropDownPanel5, "dropDownPanel5");
            this.dropDownPanel5.ExpandedHeight = 289;
            this.dropDownPanel5.ExpandIcon = ((Bitmap)(resources.GetObject("dropDownPanel5.ExpandIcon")));
            this.dropDownPanel5.Name = "dropDownPanel5";
            this.helpProvider.SetShowHelp(this.dropDownPanel5, ((bool)(resources.GetObject("dropDownPanel5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPanel5, resources.GetString("dropDownPanel5.ToolTipTitle"));
            // 
            // dropDownPopis
            // 
            this.dropDownPopis.ActionIcon = ((Bitmap)(resources.GetObject("dropDownPopis.ActionIcon")));
            this.dropDownPopis.BackColor = SystemColors.Control;
            this.dropDownPopis.Controls.Add(this.textBoxAnglPopis);
            this.dropDownPopis.Controls.Add(this.textBoxCeskiPopis);
            resources.ApplyResources(this.dropDownPopis, "dropDownPopis");
            this.dropDownPopis.ExpandedHeight = 143;
            this.dropDownPopis.ExpandIcon = ((Bitmap)(resources.GetObject("dropDownPopis.ExpandIcon")));
            this.dropDownPopis.Name = "dropDownPopis";
            this.dropDownPopis.ReadOnly = true;
            this.helpProvider.SetShowHelp(this.dropDownPopis, ((bool)(resources.GetObject("dropDownPopis.ShowHelp"))));
            this.dropDownPopis.TextColor = SystemColors.WindowText;
            this.dropDownPopis.TextFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.toolTip.SetToolTipTitle(this.dropDownPopis, resources.GetString("dropDownPopis.ToolTipTitle"));
            // 
            // textBoxAnglPopis
            // 
            this.textBoxAnglPopis.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.textBoxAnglPopis, "textBoxAnglPopis");
            this.textBoxAnglPopis.Name = "textBoxAnglPopis";
            this.helpProvider.SetShowHelp(this.textBoxAnglPopis, ((bool)(resources.GetObject("textBoxAnglPopis.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.textBoxAnglPopis, resources.GetString("textBoxAnglPopis.ToolTipTitle"));
            // 
            // textBoxCeskiPopis
            // 
            this.textBoxCeskiPopis.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.textBoxCeskiPopis, "textBoxCeskiPopis");
            this.textBoxCeskiPopis.Name = "textBoxCeskiPopis";
            this.helpProvider.SetShowHelp(this.textBoxCeskiPopis, ((bool)(resources.GetObject("textBoxCeskiPopis.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.textBoxCeskiPopis, resources.GetString("textBoxCeskiPopis.ToolTipTitle"));
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.cbNazev);
            this.panel3.Controls.Add(this.cbZnacka);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel3, resources.GetString("panel3.ToolTipTitle"));
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.tbMJ);
            this.panel4.Controls.Add(this.uctbMJ);
            this.panel4.Controls.Add(this.label15);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
            // 
            // tbMJ
            // 
            this.tbMJ.BackColor = Color.FromArgb(204, 204, 204);
            this.tbMJ.BorderColor = Color.FromArgb(204, 204, 204);
            this.tbMJ.CharacterCasing = CharacterCasing.Normal;
            this.tbMJ.EmptyORFull = true;
            resources.ApplyResources(this.tbMJ, "tbMJ");
            this.tbMJ.ForeColor = SystemColors.WindowText;
            this.tbMJ.MaxLength = 32767;
            this.tbMJ.Multiline = false;
            this.tbMJ.Name = "tbMJ";
            this.tbMJ.PasswordChar = '\0';
            this.tbMJ.ReadOnly = true;
            this.tbMJ.SelectionStart = 0;
            this.tbMJ.TextAlign = HorizontalAlignment.Left;
            this.tbMJ.TextBoxColor = SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tbMJ, resources.GetString("tbMJ.ToolTipTitle"));
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label2);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // panel8
            // 
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Controls.Add(this.tableLayoutPanel2);
            this.panel8.Name = "panel8";
            this.toolTip.SetToolTipTitle(this.panel8, resources.GetString("panel8.ToolTipTitle"));
            // 
            // AtributyHmoty
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel8);
            this.Name = "AtributyHmoty";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbNazev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbZnacka)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.dropDownPanel5.ResumeLayout(false);
            this.dropDownPopis.ResumeLayout(false);
            this.dropDownPopis.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Holder stored in each attribute label's Tag, pairing the attribute type code with its
        /// k_hmoty_VTA key.
        /// </summary>
        private class atributyValue
        {
            public byte typ_atributu;
            public int k_hmoty_VTA;
            public atributyValue(byte Typ_atributu, int K_hmoty_VTA)
            {
                this.typ_atributu = Typ_atributu;
                this.k_hmoty_VTA = K_hmoty_VTA;
            }
        }
    }
}
