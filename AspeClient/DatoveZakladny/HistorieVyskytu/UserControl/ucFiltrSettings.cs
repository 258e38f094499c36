/*
 * Holds the settings panel for the occurrence history: which data to take over, how to filter, and
 * which data base to show. The host ucHistorieVyskytu sets _hlavni and then calls Init with a
 * database code. Init binds the root databases to cbDZ. Each selection puts the database name into
 * the read-only tbDZ, passes the code to _hlavni._data and reloads the grid. Filter toggles reload
 * through the parent chain. OK and Cancel only forward to the host's data object, and the host
 * reads the choices through the bool properties.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace AspeClient.DatoveZakladny.HistorieVyskytu.UserControl
{
    public class ucFiltrSettings : 
        AspeClient.Tools.AspeBaseControl
    {
        private Button button_OK;
        private Button button_Storno;

        private AspeClient.SdileneCtrls.Expander.AspePanel asPanel_Prevzit;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanel_Filtrovat;

        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButtonPrevzitVsechnyUdaje;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxFiltrovatPodlePolozky;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButtonFiltrovatPresne;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButtonFiltrovatPriblizne;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxFiltrovatPodlePKV;

        private System.ComponentModel.Container components = null;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButtonPrevzitJenVybraneUdaje;

        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxPrevzitRozpad;
        private Label label1;
        private ComboBox cbDZ;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbDZ;

        /// <summary>
        /// Init, the OK and Cancel buttons and the database handler all use this without a null
        /// check, so it must be set before any of them runs. The shown host sets it in its
        /// constructor.
        /// </summary>
        public ucHistorieVyskytu _hlavni = null;

        /// <summary>
        /// Init fills this, and the combo handler reads its d_str_dz_jazyk table. It must therefore
        /// be the same DataSet whose d_str_dz view feeds cbDZ.
        /// </summary>
        DataSet dsDZ = null;
        DataView dvDZ = null;

        public ucFiltrSettings()
        {
            InitializeComponent();
            // Set after InitializeComponent, so when the control opens the designer's choice of
            // all data is replaced by the selected data only.
            radioButtonPrevzitJenVybraneUdaje.Checked = true;
        }

        /// <summary>
        /// _hlavni must be set before this is called. Setting SelectedValue raises
        /// SelectedIndexChanged, which fills tbDZ and reloads the list for kDZ.
        /// </summary>
        public void Init(int kDZ)
        {
            
            // The result must contain the d_str_dz and d_str_dz_jazyk tables, because both are
            // looked up by name below.
            dsDZ = _hlavni.modulDZ.VratKorenoveZakladny(AspeServer.Interface.PRAVA_VARIANTY.SPRAVCE);
            // The default view is sorted in place, so other users of this DataTable's DefaultView
            // also see it sorted by znacka.
            dvDZ = dsDZ.Tables["d_str_dz"].DefaultView;
            dvDZ.Sort = "znacka";
            cbDZ.DisplayMember = "znacka";
            cbDZ.ValueMember = "kod";
            // The display and value members are set before the data source, so the first binding
            // already uses znacka for text and kod for the value.
            cbDZ.DataSource = dvDZ;
            // For example, kDZ = 5 selects the row whose kod is 5, so the grid is loaded for
            // database 5 at the end of Init.
            cbDZ.SelectedValue = kDZ;
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFiltrSettings));
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Storno = new System.Windows.Forms.Button();
            this.asPanel_Prevzit = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.checkBoxPrevzitRozpad = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.radioButtonPrevzitVsechnyUdaje = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButtonPrevzitJenVybraneUdaje = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanel_Filtrovat = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.tbDZ = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.cbDZ = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxFiltrovatPodlePKV = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.radioButtonFiltrovatPriblizne = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButtonFiltrovatPresne = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBoxFiltrovatPodlePolozky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.asPanel_Prevzit.SuspendLayout();
            this.asPanel_Filtrovat.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.toolTip.SetToolTipTitle(this.button_OK, resources.GetString("button_OK.ToolTipTitle"));
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Storno
            // 
            resources.ApplyResources(this.button_Storno, "button_Storno");
            this.button_Storno.Name = "button_Storno";
            this.toolTip.SetToolTipTitle(this.button_Storno, resources.GetString("button_Storno.ToolTipTitle"));
            this.button_Storno.Click += new System.EventHandler(this.button_Storno_Click);
            // 
            // asPanel_Prevzit
            // 
            this.asPanel_Prevzit.BackColor = System.Drawing.Color.White;
            this.asPanel_Prevzit.Controls.Add(this.checkBoxPrevzitRozpad);
            this.asPanel_Prevzit.Controls.Add(this.radioButtonPrevzitVsechnyUdaje);
            this.asPanel_Prevzit.Controls.Add(this.radioButtonPrevzitJenVybraneUdaje);
            this.asPanel_Prevzit.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanel_Prevzit.HeaderHeight = 24;
            resources.ApplyResources(this.asPanel_Prevzit, "asPanel_Prevzit");
            this.asPanel_Prevzit.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanel_Prevzit.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Off;
            this.asPanel_Prevzit.Name = "asPanel_Prevzit";
            this.toolTip.SetToolTipTitle(this.asPanel_Prevzit, resources.GetString("asPanel_Prevzit.ToolTipTitle"));
            // 
            // checkBoxPrevzitRozpad
            // 
            resources.ApplyResources(this.checkBoxPrevzitRozpad, "checkBoxPrevzitRozpad");
            this.checkBoxPrevzitRozpad.Checked = true;
            this.checkBoxPrevzitRozpad.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPrevzitRozpad.Name = "checkBoxPrevzitRozpad";
            this.toolTip.SetToolTipTitle(this.checkBoxPrevzitRozpad, resources.GetString("checkBoxPrevzitRozpad.ToolTipTitle"));
            // 
            // radioButtonPrevzitVsechnyUdaje
            // 
            resources.ApplyResources(this.radioButtonPrevzitVsechnyUdaje, "radioButtonPrevzitVsechnyUdaje");
            this.radioButtonPrevzitVsechnyUdaje.Checked = true;
            this.radioButtonPrevzitVsechnyUdaje.Name = "radioButtonPrevzitVsechnyUdaje";
            this.radioButtonPrevzitVsechnyUdaje.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButtonPrevzitVsechnyUdaje, resources.GetString("radioButtonPrevzitVsechnyUdaje.ToolTipTitle"));
            this.radioButtonPrevzitVsechnyUdaje.CheckedChanged += new System.EventHandler(this.radioButtonPrevzitVsechnyUdaje_CheckedChanged);
            // 
            // radioButtonPrevzitJenVybraneUdaje
            // 
            resources.ApplyResources(this.radioButtonPrevzitJenVybraneUdaje, "radioButtonPrevzitJenVybraneUdaje");
            this.radioButtonPrevzitJenVybraneUdaje.Name = "radioButtonPrevzitJenVybraneUdaje";
            this.toolTip.SetToolTipTitle(this.radioButtonPrevzitJenVybraneUdaje, resources.GetString("radioButtonPrevzitJenVybraneUdaje.ToolTipTitle"));
            // 
            // asPanel_Filtrovat
            // 
            this.asPanel_Filtrovat.BackColor = System.Drawing.Color.White;
            this.asPanel_Filtrovat.Controls.Add(this.tbDZ);
            this.asPanel_Filtrovat.Controls.Add(this.cbDZ);
            this.asPanel_Filtrovat.Controls.Add(this.label1);
            this.asPanel_Filtrovat.Controls.Add(this.checkBoxFiltrovatPodlePKV);
            this.asPanel_Filtrovat.Controls.Add(this.radioButtonFiltrovatPriblizne);
            this.asPanel_Filtrovat.Controls.Add(this.radioButtonFiltrovatPresne);
            this.asPanel_Filtrovat.Controls.Add(this.checkBoxFiltrovatPodlePolozky);
            this.asPanel_Filtrovat.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanel_Filtrovat.HeaderHeight = 24;
            resources.ApplyResources(this.asPanel_Filtrovat, "asPanel_Filtrovat");
            this.asPanel_Filtrovat.HomeLocation = new System.Drawing.Point(231, 12);
            this.asPanel_Filtrovat.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Off;
            this.asPanel_Filtrovat.Name = "asPanel_Filtrovat";
            this.toolTip.SetToolTipTitle(this.asPanel_Filtrovat, resources.GetString("asPanel_Filtrovat.ToolTipTitle"));
            // 
            // tbDZ
            // 
            this.tbDZ.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbDZ.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbDZ.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbDZ.EmptyORFull = true;
            resources.ApplyResources(this.tbDZ, "tbDZ");
            this.tbDZ.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbDZ.MaxLength = 32767;
            this.tbDZ.Multiline = false;
            this.tbDZ.Name = "tbDZ";
            this.tbDZ.PasswordChar = '\0';
            this.tbDZ.ReadOnly = true;
            this.tbDZ.SelectionStart = 0;
            this.tbDZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbDZ.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.tbDZ, resources.GetString("tbDZ.ToolTipTitle"));
            // 
            // cbDZ
            // 
            this.cbDZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbDZ, "cbDZ");
            this.cbDZ.Name = "cbDZ";
            this.toolTip.SetToolTipTitle(this.cbDZ, resources.GetString("cbDZ.ToolTipTitle"));
            this.cbDZ.SelectedIndexChanged += new System.EventHandler(this.cbDZ_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // checkBoxFiltrovatPodlePKV
            // 
            resources.ApplyResources(this.checkBoxFiltrovatPodlePKV, "checkBoxFiltrovatPodlePKV");
            this.checkBoxFiltrovatPodlePKV.Name = "checkBoxFiltrovatPodlePKV";
            this.toolTip.SetToolTipTitle(this.checkBoxFiltrovatPodlePKV, resources.GetString("checkBoxFiltrovatPodlePKV.ToolTipTitle"));
            this.checkBoxFiltrovatPodlePKV.CheckedChanged += new System.EventHandler(this.checkBoxFiltrovatPodlePKV_CheckedChanged);
            // 
            // radioButtonFiltrovatPriblizne
            // 
            resources.ApplyResources(this.radioButtonFiltrovatPriblizne, "radioButtonFiltrovatPriblizne");
            this.radioButtonFiltrovatPriblizne.Name = "radioButtonFiltrovatPriblizne";
            this.toolTip.SetToolTipTitle(this.radioButtonFiltrovatPriblizne, resources.GetString("radioButtonFiltrovatPriblizne.ToolTipTitle"));
            // 
            // radioButtonFiltrovatPresne
            // 
            resources.ApplyResources(this.radioButtonFiltrovatPresne, "radioButtonFiltrovatPresne");
            this.radioButtonFiltrovatPresne.Checked = true;
            this.radioButtonFiltrovatPresne.Name = "radioButtonFiltrovatPresne";
            this.radioButtonFiltrovatPresne.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButtonFiltrovatPresne, resources.GetString("radioButtonFiltrovatPresne.ToolTipTitle"));
            this.radioButtonFiltrovatPresne.CheckedChanged += new System.EventHandler(this.radioButtonFiltrovatPresne_CheckedChanged);
            // 
            // checkBoxFiltrovatPodlePolozky
            // 
            resources.ApplyResources(this.checkBoxFiltrovatPodlePolozky, "checkBoxFiltrovatPodlePolozky");
            this.checkBoxFiltrovatPodlePolozky.Checked = true;
            this.checkBoxFiltrovatPodlePolozky.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFiltrovatPodlePolozky.Name = "checkBoxFiltrovatPodlePolozky";
            this.toolTip.SetToolTipTitle(this.checkBoxFiltrovatPodlePolozky, resources.GetString("checkBoxFiltrovatPodlePolozky.ToolTipTitle"));
            this.checkBoxFiltrovatPodlePolozky.CheckedChanged += new System.EventHandler(this.checkBoxFiltrovatPodlePolozky_CheckedChanged);
            // 
            // ucFiltrSettings
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.asPanel_Prevzit);
            this.Controls.Add(this.asPanel_Filtrovat);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Storno);
            this.Name = "ucFiltrSettings";
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.asPanel_Prevzit.ResumeLayout(false);
            this.asPanel_Prevzit.PerformLayout();
            this.asPanel_Filtrovat.ResumeLayout(false);
            this.asPanel_Filtrovat.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// These properties read the controls live on each call, so every refresh and every OK uses
        /// the state the user sees right then.
        /// </summary>
        public bool _boolFiltrPodlePolozky
        {
            get { return checkBoxFiltrovatPodlePolozky.Checked; }
        }

        public bool _boolFiltrPresne_ProPodlePolozky
        {
            // This only matters when filtering by item is on. The two filter radios share
            // asPanel_Filtrovat, so false means the approximate option is checked.
            get { return radioButtonFiltrovatPresne.Checked; }
        }

        public bool _boolFiltrPodlePKV
        {
            get { return checkBoxFiltrovatPodlePKV.Checked; }
        }

        public bool _boolPrevzitVsechnyUdaje
        {
            // False means the selected-data radio is checked, which the constructor makes the
            // starting state.
            get { return radioButtonPrevzitVsechnyUdaje.Checked; }
        }

        public bool _boolPrevzitRozpady
        {
            get { return checkBoxPrevzitRozpad.Checked; }
        }
       
        private void button_OK_Click(object sender, System.EventArgs e)
        {
            // The panel does no work of its own here; the host's data object decides what OK and
            // Cancel do.
            _hlavni._data.OnOk();
        }

        private void button_Storno_Click(object sender, System.EventArgs e)
        {
            _hlavni._data.OnCancel();
        }

        private void checkBoxFiltrovatPodlePolozky_CheckedChanged(object sender, EventArgs e)
        {
            // The filter handlers reload through ZajistiRefresh, that is through the parent chain,
            // and not through _hlavni.
            ZajistiRefresh();
        }

        private void checkBoxFiltrovatPodlePKV_CheckedChanged(object sender, EventArgs e)
        {
            ZajistiRefresh();
        }

        /// <summary>
        /// Only the exact radio is wired. Switching between the pair always changes its Checked
        /// value, so each switch causes exactly one reload.
        /// </summary>
        private void radioButtonFiltrovatPresne_CheckedChanged(object sender, EventArgs e)
        {
            ZajistiRefresh();
        }

        private void checkBoxPrevzitTypCeny_CheckedChanged(object sender, EventArgs e)
        {
            _hlavni.Obarvit();
        }

        /// <summary>
        /// Obarvit is called only when _hlavni is set, because this handler also fires inside
        /// InitializeComponent, when the designer checks the button and _hlavni is still null.
        /// </summary>
        private void radioButtonPrevzitVsechnyUdaje_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonPrevzitVsechnyUdaje.Checked)
            {
                checkBoxPrevzitRozpad.Enabled = false;
            }
            else
            {
                checkBoxPrevzitRozpad.Enabled = false;                
            }

            if (_hlavni != null)
            {
                _hlavni.Obarvit();
            }
        }


        /// <summary>
        /// This assumes the control sits two levels below a ucHistorieVyskytu. Any other
        /// nesting gives null and throws here.
        /// </summary>
        public void ZajistiRefresh()
        {
            (Parent.Parent as ucHistorieVyskytu).RefreshFlex1();
        }

        /// <summary>
        /// This fires while DataSource and SelectedValue are being set in Init. The cast further
        /// down runs only when SelectedValue is an int.
        /// </summary>
        private void cbDZ_SelectedIndexChanged(object sender, EventArgs ea)
        {
            // The box is cleared first, so a non-int selection or a database without any name
            // leaves it empty.
            tbDZ.Text = "";

            //prijmou se prislusne zmeny v ComboBoxu
            if (cbDZ.SelectedValue is int)
            {
                //vytahne se aktualni jazyk
                int kJazyk = AspeClient.Tools.SdileneObjekty.VratKodAktualnihoJazyku();

                //z DS se vytahne nazev
                DataRow[] rows = dsDZ.Tables["d_str_dz_jazyk"].Select(string.Format("k_str_dz = {0} and k_jazyk = {1}",cbDZ.SelectedValue, kJazyk));

                //z DS se vytahne nazev v aktualnim jazyku
                if (rows.Length > 0)
                {
                    // The name in the current language comes first. For example, code 5 with
                    // language 2 searches for k_str_dz = 5 and k_jazyk = 2 and shows the first
                    // match.
                    tbDZ.Text = rows[0]["nazev"].ToString();
                }
                else if (cbDZ.SelectedItem is DataRowView) // pokud se nenalezne prislusny nazev ... vytahne se jiny
                {
                    // The fallback reads nazev from the bound d_str_dz row, and a DBNull name
                    // leaves the box empty.
                    DataRowView drv = (DataRowView)cbDZ.SelectedItem;
                    tbDZ.Text = drv["nazev"] != DBNull.Value ? tbDZ.Text = drv["nazev"].ToString() : "";
                }
                // The new database code is stored before the refresh, so RefreshFlex1 queries with it.
                _hlavni._data.iSetDZ((int)cbDZ.SelectedValue);
                // This reload goes through _hlavni directly, so it works no matter how deeply the
                // panel is nested.
                _hlavni.RefreshFlex1();
            }
        }


    }
}
