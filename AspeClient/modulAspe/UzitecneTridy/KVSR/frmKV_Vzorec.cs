/*
 * Runs a two-page wizard that builds a calculation formula for one item of the PolozkyStromu tree
 * in the shared DataSet. The constructor finds the item's row from the mark in brackets at the
 * start of the passed text. Next on the first page picks replace or append mode, collects the
 * codes of the item and its ancestors, and fills the grid with the whole tree, greying those
 * items. Items double-clicked or dragged from the grid are added to the formula box as "[mark]"
 * terms joined by "+". Finish turns that text and an optional coefficient into the Vzorec string
 * and, when a coefficient is given, a "K" row in the DATA table.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static System.Windows.Forms.TreeListView;
using System.Data;
using System.Data.SqlClient;
using C1.Win.C1TrueDBGrid;
using AspeClient.modulAspe;
using Crownwood.Magic.Menus;
using C1.Win.C1Input;
using AspeShared;
using AspeServer;
using AspeClient.Tools;
using System.Globalization;

namespace AspeClient.modulAspe.UzitecneTridy.KVSR
{
    public class frmKV_Vzorec : AspeClient.Tools.AspeBaseForm
    {
        private System.ComponentModel.Container components;
        /// <summary>
        /// Source data; its PolozkyStromu table holds the tree rows with the kod, znacka, popis,
        /// k_predch, k_ikona and k_vzorec columns used here.
        /// </summary>
        private DataSet ds;
        private AspeClient.SdileneCtrls.Expander.AspePanel groupBox1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textVzorec;
        private System.Windows.Forms.Panel panel1;
        private IKVSR_Control_Data KVSeznam;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Code of the item last checked by AfterSelect, or null when that item is the edited one
        /// or one of its ancestors.
        /// </summary>
        private object kod;
        /// <summary>
        /// Row of the item whose formula is being built; its k_vzorec value keys the coefficient
        /// rows in dt.
        /// </summary>
        private DataRow cdr;
        private int cislovetve;
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private System.Windows.Forms.Panel panel2;
        private AspeClient.SdileneCtrls.Expander.AspePanel groupBox2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
        private DataTable dt;
        /// <summary>
        /// 0 means the formula is replaced and 1 means a part is appended to it; set when leaving
        /// the first page.
        /// </summary>
        private int radio;
        private int[] table;
        private C1.Win.C1FlexGrid.C1FlexGrid FlexGrid1;
        private System.Windows.Forms.Label label1;
        private ImageListIntelligent imageListMhd;
        /// <summary>
        /// Whether the item last checked by AfterSelect may enter the formula; it starts true.
        /// </summary>
        private bool pretahnut = true;
        /// <summary>
        /// Set on mouse down in the grid and cleared on mouse up or once a drag starts, so one
        /// press starts at most one drag.
        /// </summary>
        private bool Drag;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox koef;
        /// <summary>
        /// Mark of the grid row last clicked or pressed, cut from its "[mark] - text" cell.
        /// </summary>
        private string znacka;



        public frmKV_Vzorec()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// CisloVetve arrives as display text such as "[A1] - text"; only the mark between the
        /// brackets is used to find the row.
        /// </summary>
        public frmKV_Vzorec(IKVSR_Control_Data _KVSeznam, DataSet ds, string CisloVetve, ImageListIntelligent image)
        {
            InitializeComponent();
            imageListMhd = image;
            this.ds = ds;
            KVSeznam = _KVSeznam;
            textVzorec.AllowDrop = true;
            CisloVetve = VratZnacku(CisloVetve);
            // The cast throws if no PolozkyStromu row has this mark, because VratKodPodleHodnoty
            // then returns null.
            cislovetve = (int)(VratKodPodleHodnoty(CisloVetve, "PolozkyStromu", "znacka"));
            // If several rows share the code, the last one wins.
            foreach (DataRow r in ds.Tables["PolozkyStromu"].Rows)
            {
                if (cislovetve == (int)r["kod"])
                {
                    cdr = r;
                }
            }
            wizardControl1.Title = StringResource.GetString("strSestavKalkVzorceProPol") + " [" + cdr["znacka"].ToString().Trim() + "]";
            
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Designer generated code

        private string _Vzorec;
        /// <summary>
        /// Holds the result after Finish. In append mode its earlier value is the base that
        /// PridameVzorec extends and that the second page title shows.
        /// </summary>
        public string Vzorec
        {
            get
            {
                return _Vzorec;
            }
            set
            {
                _Vzorec = value;
            }
        }


        /// <summary>
        /// Page one holds the two mode radio buttons. Page two holds the item grid, the coefficient
        /// box and the formula text box. Grid mouse events, text box drag events and the wizard
        /// buttons are wired to the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKV_Vzorec));
            this.textVzorec = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.groupBox1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.koef = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.label1 = new System.Windows.Forms.Label();
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.koef)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FlexGrid1)).BeginInit();
            this.wizardPage2.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.textVzorec, "textVzorec");
            this.textVzorec.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textVzorec.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textVzorec.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textVzorec.EmptyORFull = true;
            this.textVzorec.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textVzorec.MaxLength = 32767;
            this.textVzorec.Multiline = false;
            this.textVzorec.Name = "textVzorec";
            this.textVzorec.PasswordChar = '\0';
            this.textVzorec.PovinnePole = false;
            this.textVzorec.ReadOnly = false;
            this.textVzorec.SelectionStart = 0;
            this.textVzorec.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textVzorec.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textVzorec, resources.GetString("textVzorec.ToolTipTitle"));
            this.textVzorec.DragDrop += new System.Windows.Forms.DragEventHandler(this.textVzorec_DragDrop);
            this.textVzorec.DragOver += new System.Windows.Forms.DragEventHandler(this.textVzorec_DragOver);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.koef);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textVzorec);
            this.groupBox1.HeaderHeight = 24;
            this.groupBox1.HomeLocation = new System.Drawing.Point(12, 329);
            this.groupBox1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Gripper;
            this.groupBox1.Name = "groupBox1";
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // koef
            // 
            this.koef.AcceptsTab = false;
            this.koef.AllowDbNull = true;
            this.koef.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.koef.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.koef.CaseSensitive = false;
            this.koef.CopyWithLiterals = true;
            this.koef.Culture = 1029;
            this.koef.CurrentTimeZone = true;
            this.koef.CustomFormat = "";
            this.koef.DataSource = null;
            this.koef.DataType = typeof(decimal);
            this.koef.DateTimeInput = true;
            this.koef.EditMask = null;
            this.koef.EmptyAsNull = false;
            resources.ApplyResources(this.koef, "koef");
            this.koef.ForeColor = System.Drawing.SystemColors.WindowText;
            this.koef.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.koef.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.koef.MaxLength = 32767;
            this.koef.Multiline = false;
            this.koef.Name = "koef";
            this.koef.NullText = "";
            this.koef.PasswordChar = '\0';
            this.koef.PovinnePole = false;
            this.koef.ReadOnly = false;
            this.koef.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.koef.Tag = "4";
            this.koef.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTipTitle(this.koef, resources.GetString("koef.ToolTipTitle"));
            this.koef.TrimEnd = true;
            this.koef.TrimStart = false;
            this.koef.UserCultureOverride = true;
            this.koef.Value = resources.GetObject("koef.Value");
            this.koef.WordWrap = true;
            this.koef.CultureInfoSetup += new C1.Win.C1Input.CultureInfoSetupEventHandler(this.koef_CultureInfoSetup);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.toolTip.SetToolTipTitle(this.label5, resources.GetString("label5.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.toolTip.SetToolTipTitle(this.label4, resources.GetString("label4.ToolTipTitle"));
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.FlexGrid1);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // FlexGrid1
            // 
            resources.ApplyResources(this.FlexGrid1, "FlexGrid1");
            this.FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.FlexGrid1.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.FlexGrid1.Name = "FlexGrid1";
            this.FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("");
            this.toolTip.SetToolTipTitle(this.FlexGrid1, resources.GetString("FlexGrid1.ToolTipTitle"));
            this.FlexGrid1.Click += new System.EventHandler(this.FlexGrid1_Click);
            this.FlexGrid1.DoubleClick += new System.EventHandler(this.FlexGrid1_DoubleClick);
            this.FlexGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FlexGrid1_MouseDown);
            this.FlexGrid1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FlexGrid1_MouseMove);
            this.FlexGrid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FlexGrid1_MouseUp);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.modulAspe.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 1;
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.panel1);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.panel2);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Selected = false;
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.radioButton2);
            this.groupBox2.Controls.Add(this.radioButton1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.HeaderHeight = 24;
            this.groupBox2.HomeLocation = new System.Drawing.Point(12, 11);
            this.groupBox2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Gripper;
            this.groupBox2.Name = "groupBox2";
            this.toolTip.SetToolTipTitle(this.groupBox2, resources.GetString("groupBox2.ToolTipTitle"));
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.toolTip.SetToolTipTitle(this.radioButton2, resources.GetString("radioButton2.ToolTipTitle"));
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButton1, resources.GetString("radioButton1.ToolTipTitle"));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.Name = "frmKV_Vzorec";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmSestaveniVzorce_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.koef)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FlexGrid1)).EndInit();
            this.wizardPage2.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        private void frmSestaveniVzorce_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Sets pretahnut to false when the mark belongs to the edited item or an ancestor, since
        /// such a term would make the formula refer to itself. Any exception, such as an unknown
        /// mark or table not yet filled, is swallowed and leaves pretahnut unchanged.
        /// </summary>
        private void AfterSelect(string row)
        {

            try
            {

                kod = VratKodPodleHodnoty(row, "PolozkyStromu", "znacka");
                for (int j = 0; j < table.Length; j++)
                {
                    pretahnut = true;
                    if (kod.ToString().Trim() == table[j].ToString().Trim())
                    {
                        pretahnut = false;
                        break;
                    }
                }
                // kod is cleared so that a blocked item does not stay selected.
                if (pretahnut == false)
                    kod = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// The dropped string is the mark sent by FlexGrid1_MouseMove. It is wrapped in brackets,
        /// and a "+" is added in front when text already exists, so "[A]" then "[B]" gives
        /// "[A]+[B]".
        /// </summary>
        private void textVzorec_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {

            if (e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                if (textVzorec.Text != "")
                    textVzorec.Text = textVzorec.Text + "+[" + e.Data.GetData(DataFormats.StringFormat).ToString().Trim() + "]";
                else
                    textVzorec.Text = "[" + e.Data.GetData(DataFormats.StringFormat).ToString().Trim() + "]";
            }
        }

        /// <summary>
        /// Every drag is accepted here; DragDrop then acts only on string data.
        /// </summary>
        private void textVzorec_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }



        /// <summary>
        /// Replace mode. First every live dt row with this item's k_vzorec is deleted, and then
        /// Vzorec is built from the coefficient and the text box.
        /// </summary>
        private void NovyVzorec()
        {
            if (dt.Rows.Count != 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i].RowState != DataRowState.Deleted)
                    {
                        if (dt.Rows[i]["k_vzorec"].ToString().Trim() == cdr["k_vzorec"].ToString().Trim())
                        {
                            bool b = false;
                            // Deleting an Added row removes it from the collection, so the index
                            // steps back to avoid skipping the next row; other rows only turn
                            // Deleted and stay in place.
                            if (dt.Rows[i].RowState == DataRowState.Added)
                                b = true;
                            dt.Rows[i].Delete();
                            if (b)
                                i--;
                        }
                    }
                }
            }
            // With no coefficient the text is just bracketed, e.g. "([A]+[B])". With a coefficient
            // a K1 row is added and the result is "{K1}*([A]+[B])", or "{K1}" alone when the text
            // is empty.
            if (koef.Text.Trim() == "")
            {
                if (textVzorec.Text.Trim() != "")
                    _Vzorec = "(" + textVzorec.Text + ")";
            }
            else
            {
                NewVzorec();
                if (textVzorec.Text.Trim() == "")
                    _Vzorec = "{K1}";
                else
                    _Vzorec = "{K1}*(" + textVzorec.Text + ")";
            }
        }

        /// <summary>
        /// Append mode. The existing Vzorec is kept, and a new term is joined to it with "+".
        /// </summary>
        private void PridameVzorec()
        {
            string Kk = "K";
            int aa = 1;
            try
            {
                if (koef.Text.Trim() != "")
                {
                    // Finds the highest number among this formula's K marks and uses the next one.
                    // With K1 and K3 present, aa becomes 4 and the new row is K4; with none, aa
                    // stays 1.
                    foreach (DataRow r in dt.Rows)
                    {
                        if (r.RowState != DataRowState.Deleted)
                        {
                            if (r["k_vzorec"].ToString().Trim() == cdr["k_vzorec"].ToString().Trim() && r["znacka"].ToString().Substring(0, 1) == "K")
                            {
                                int g = Convert.ToInt32(r["znacka"].ToString().Trim().Substring(1));
                                if (aa <= g)
                                    aa = g + 1;
                            }
                        }
                    }
                    // The new row stores the coefficient text as typed, trimmed.
                    DataRow t = dt.NewRow();
                    t["k_vzorec"] = cdr["k_vzorec"];
                    t["znacka"] = Kk.Trim() + aa.ToString().Trim();
                    t["koef"] = koef.Text.Trim();
                    dt.Rows.Add(t);

                }
                // The term is "{K4}*(text)" with both inputs, "(text)" with text only, or "{K4}"
                // with a coefficient only.
                string help = "";
                if (textVzorec.Text.Trim() != "")
                {
                    if (koef.Text.Trim() != "")
                        help = "{" + Kk.Trim() + aa.ToString().Trim() + "}*(" + textVzorec.Text.Trim() + ")";
                    else if (koef.Text.Trim() == "")
                        help = "(" + textVzorec.Text.Trim() + ")";
                }
                else
                    help = "{" + Kk.Trim() + aa.ToString().Trim() + "}";

                // When Vzorec is "{K1}*([A])" and the term is "([B])", the result is
                // "{K1}*([A])+([B])".
                if (_Vzorec.Trim() != "" && help != "")
                    _Vzorec = _Vzorec + "+" + help;
                else
                    _Vzorec = help;

            }
            catch (Exception ex)
            {
                ex.ToString();
                // Any exception in this method, such as a K mark with no number after it, shows
                // this message and closes the form.
                MessageBox.Show(StringResource.GetString("strUlozteVzorec"));
                this.Close();
            }
        }


        private void koef_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                Convert.ToDouble(koef.Text);
            }
            catch
            {
                MessageBox.Show(StringResource.GetString("strZkontrolujteUdaje"));
            }
        }

        /// <summary>
        /// Cancel closes the form with a Cancel result and leaves Vzorec and dt unchanged.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// On the first page Finish only cancels. On the second page it builds the formula in the
        /// chosen mode and returns OK, or returns Cancel when both the coefficient and the text are
        /// empty.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, System.EventArgs e)
        {
            if (wizardControl1.SelectedIndex == 0)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            if (wizardControl1.SelectedIndex == 1)
            {
                if (koef.Text != "" || textVzorec.Text != "")
                {
                    if (this.radio == 0)
                    {
                        NovyVzorec();
                        this.DialogResult = DialogResult.OK;
                        this.Close();

                    }
                    else
                    {

                        PridameVzorec();
                        this.DialogResult = DialogResult.OK;
                        this.Close();

                    }
                }
                else
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Runs when leaving the first page. It fixes the mode, collects the blocked codes and only
        /// then builds the grid, because VytvorPodvetveFlexi reads table to grey those rows.
        /// </summary>
        private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (wizardControl1.SelectedIndex == 0)
            {
                // radioButton1 is checked by default, so append mode is the default.
                if (radioButton2.Checked == true)
                    this.radio = 0;
                else
                    this.radio = 1;
                object help = cdr["kod"];
                // Holds the codes of the current item and all its ancestors. The chain is followed
                // through k_predch until DBNull or a code with no row, so the item cannot pick
                // itself or any item above it. The array has a fixed size of 20, so the chain must
                // not be longer than that.
                // Slots that are not filled stay 0.
                this.table = new int[20];

                int pocitadlo = 0;

                while (help != System.DBNull.Value && help != null)
                {
                    table[pocitadlo] = (int)help;

                    help = VratHodnotuPodleKodu(table[pocitadlo], "PolozkyStromu", "k_predch");
                    pocitadlo++;
                }


                // The group title shows the current Vzorec in append mode, so it must be set
                // before this point.
                NactiStromFlexi();
                if (radio == 1)
                    groupBox1.Text = StringResource.GetString("strPridavameCastDoVzorce") + this.Vzorec + "'";
                else
                    groupBox1.Text = StringResource.GetString("strNovyVzorec");
            }
        }
        /// <summary>
        /// Coefficient table that NovyVzorec and PridameVzorec write into; it must be set before
        /// Finish is clicked.
        /// </summary>
        public DataTable DATA
        {
            get
            {
                return dt;
            }
            set
            {
                dt = value;
            }
        }
        /// <summary>
        /// Always uses the mark K1, which is correct here because NovyVzorec has already deleted
        /// this formula's earlier rows.
        /// </summary>
        private void NewVzorec()
        {

            DataRow SouborOznaceni = dt.NewRow();
            SouborOznaceni["k_vzorec"] = cdr["k_vzorec"];
            SouborOznaceni["znacka"] = "K1";
            SouborOznaceni["koef"] = koef.Text;
            dt.Rows.Add(SouborOznaceni);
        }
        /// <summary>
        /// Linear search that compares codes as trimmed strings. It returns the named field of the
        /// first match, or null when no row matches.
        /// </summary>
        private object VratHodnotuPodleKodu(int kod, string jmenotabulky, string pole)
        {
            object vrat = null;
            foreach (DataRow r in ds.Tables[jmenotabulky].Rows)
            {
                if (r["kod"].ToString().Trim() == kod.ToString().Trim())
                {
                    vrat = r[pole];
                    break;
                }
            }
            return vrat;
        }
        /// <summary>
        /// Linear search on the znacka column. It returns the first matching row's kod, or null
        /// when no row matches.
        /// </summary>
        private object VratKodPodleHodnoty(object hodnota, string jmenotabulky, string pole)
        {
            object vrat = null;
            foreach (DataRow r in ds.Tables[jmenotabulky].Rows)
            {
                if (hodnota.ToString().Trim() == r["znacka"].ToString().Trim())
                {
                    vrat = r["kod"];
                    break;
                }
            }
            return vrat;
        }
        /// <summary>
        /// Rebuilds the whole grid from scratch each time the second page is entered.
        /// </summary>
        public void NactiStromFlexi()
        {
            FlexGrid1.Clear();
            // Row 0 is the header row, so every row after it is removed.
            if (FlexGrid1.Rows.Count > 1)
                FlexGrid1.Rows.RemoveRange(1, FlexGrid1.Rows.Count - 1);

            // The icon list is emptied together with the rows, because each row gets its icon
            // index again while it is added.
            imageListMhd.Clear();

            FlexGrid1.BeginInit();

            FlexGrid1.Cols[0].Visible = false;
            FlexGrid1.Rows[0].Visible = false;
            // Column 0 and row 0 are hidden, so the tree is shown in column 1 only.
            FlexGrid1.Tree.Column = 1;
            FlexGrid1.Cols[1].Caption = StringResource.GetString("strMoznePolozky");
            FlexGrid1.Cols[1].Width = 400;
            FlexGrid1.Cols[1].AllowEditing = false;
            FlexGrid1.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Lines | C1.Win.C1FlexGrid.TreeStyleFlags.Symbols | C1.Win.C1FlexGrid.TreeStyleFlags.Leaf;
            // stylování bunek
            C1.Win.C1FlexGrid.CellStyle at = this.FlexGrid1.Styles.Normal;
            at.Border.Direction = C1.Win.C1FlexGrid.BorderDirEnum.Vertical;
            at.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
            at.WordWrap = false;
            // Grey style given to the edited item and its ancestors, which cannot be picked.
            FlexGrid1.Styles.Add("Neaktivni").ForeColor = Color.Gray;

            // zobrazeni ikon u celeho stromu
            if (ds != null)
                VytvorPodvetveFlexi(0, 1);

            FlexGrid1.EndInit();

        }
        /// <summary>
        /// Adds the children of iParent depth-first, each directly under its parent at the given
        /// level, so the grid's node levels form the tree. The call with 0 adds the roots.
        /// </summary>
        private void VytvorPodvetveFlexi(int iParent, int AktualniLevel)
        {


            DataView _v = new DataView(ds.Tables["PolozkyStromu"]);
            if (iParent == 0)
            {
                // Rows with k_predch either null or 0 count as roots.
                _v.RowFilter = @"IsNull(k_predch, 0) = 0";
            }
            else
            {
                _v.RowFilter = "[k_predch] = " + iParent;
            }
            foreach (DataRowView _r in _v)
            {
                string strHodnota = "[" + _r["znacka"].ToString().Trim() + "] - " + _r["popis"].ToString().Trim();

                C1.Win.C1FlexGrid.Row n = FlexGrid1.Rows.Add();
                int i = FlexGrid1.Rows.Count - 1;
                // Greys the row when its code is one of the blocked codes collected in NextClick.
                for (int j = 0; j < table.Length; j++)
                {
                    if (_r["kod"].ToString().Trim() == table[j].ToString().Trim())
                    {
                        this.FlexGrid1.SetCellStyle(i, 1, this.FlexGrid1.Styles["Neaktivni"]);

                    }

                }
                // The "[mark] - description" text is what VratZnacku later parses when the row is
                // clicked or dragged.
                FlexGrid1[i, "Strom"] = strHodnota;
                n.UserData = _r.Row;
                n.IsNode = true;
                n.Node.Level = AktualniLevel;
                // The icon is looked up by the row's k_ikona code, and the returned index selects
                // the image.
                int pozice = imageListMhd.VlozitIkonuSKodem((int)_r["k_ikona"]);
                n.Node.Image = imageListMhd.imikList.Images[pozice];

                // Recursion gives each child's subtree the next level.
                VytvorPodvetveFlexi(int.Parse(_r["kod"].ToString()), AktualniLevel + 1);
            }
        }

        /// <summary>
        /// Adds the double-clicked item exactly like a drop, but only when AfterSelect allows it.
        /// </summary>
        private void FlexGrid1_DoubleClick(object sender, System.EventArgs e)
        {
            int iRow = FlexGrid1.Row;

            znacka = VratZnacku(FlexGrid1[iRow, "Strom"].ToString());
            AfterSelect(znacka);
            if (pretahnut)
            {
                if (textVzorec.Text != "")
                    textVzorec.Text = textVzorec.Text + "+[" + znacka + "]";
                else
                    textVzorec.Text = "[" + znacka + "]";
            }

        }
        /// <summary>
        /// Collects characters from index 1 up to the first ']', so "[A12] - text" gives "A12". It
        /// returns null for "[]", and it throws when the text has no ']'.
        /// </summary>
        private string VratZnacku(string zn)
        {
            string cislo = null;
            zn.Trim();
            for (int i = 1; zn[i] != ']'; i++)
            {
                cislo = cislo + zn[i];
            }
            return cislo;
        }

        /// <summary>
        /// Only records the mark and arms the drag; the drag itself starts on mouse move.
        /// </summary>
        private void FlexGrid1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int iRow = FlexGrid1.Row;
            znacka = VratZnacku(FlexGrid1[iRow, "Strom"].ToString());
            Drag = true;


        }

        private void FlexGrid1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Drag = false;
        }

        /// <summary>
        /// A drag starts on the first move with the left button down after a press. It is refused
        /// silently for blocked items.
        /// </summary>
        private void FlexGrid1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) != 0)
                if (Drag == true)
                {

                    AfterSelect(znacka);
                    if (pretahnut)
                    {
                        // The mark is sent as plain string data, which textVzorec_DragDrop
                        // accepts.
                        DoDragDrop(znacka, DragDropEffects.Copy);
                        Drag = false;
                    }

                }



        }

        /// <summary>
        /// Selecting a row only updates znacka and the allowed flag; nothing is added to the
        /// formula.
        /// </summary>
        private void FlexGrid1_Click(object sender, System.EventArgs e)
        {

            int iRow = FlexGrid1.Row;

            znacka = VratZnacku(FlexGrid1[iRow, "Strom"].ToString());
            AfterSelect(znacka);



        }

        /// <summary>
        /// Finish is enabled only on the second page, where the formula is built.
        /// </summary>
        private void wizardControl1_SelectionChanged(object sender, System.EventArgs e)
        {
            switch (this.wizardControl1.SelectedIndex)
            {
                case 0:
                    this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                    break;
                case 1:
                    this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                    break;
            }
        }

        /// <summary>
        /// The control's Tag holds the number of decimal places, so the designer value "4" shows
        /// the coefficient with four decimals.
        /// </summary>
        private void koef_CultureInfoSetup(object sender, C1.Win.C1Input.CultureInfoSetupEventArgs e)
        {
            CultureInfo cinf = e.CultureInfo;
            try
            {
                if ((sender as AspeClient.SdileneCtrls.C1Ex.C1ExTextBox).Tag != null)
                {
                    cinf.NumberFormat.NumberDecimalDigits = Convert.ToInt32((sender as AspeClient.SdileneCtrls.C1Ex.C1ExTextBox).Tag);
                }
            }
            catch (InvalidCastException)
            {
                MessageBox.Show(StringResource.GetString("strNeniNastavenaHodnotaTag"));
            }

        }
    }
}
