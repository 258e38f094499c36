/*
 * Records a change of activity for one budget item. The constructor fills two drop-downs from the
 * activity count: a disabled one showing the current activity, and a second one that leaves the
 * current activity out. It also pre-fills the worker name and, through _var, limits the validity
 * date to after the item's last recorded change. Changes to the date, the worker pick, the target
 * activity and the description each re-check whether the confirm button may be enabled. Confirming
 * maps the chosen entry back to a full-list index, turns both indexes into activity codes by
 * subtracting one, and hands a single-row DataTable to _var before closing.
 */
using System;
using System.Windows.Forms;
using System.Data;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface;
using AspeClient.modulCiselniky;

namespace AspeClient.Rozpocet.PS
{
    public class frmZmenaAktivity : AspeClient.Tools.AspeBaseForm
    {
        //Rozhraní fcí pro práci s rozpočtem
        private AspeServer.Interface.IVarianta _var;



        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private AspeClient.SdileneCtrls.AspeDescriptionDDP dropDownPopis;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Target activity list; it holds the same entries as aspEdbComboAktivita except the
        /// current one, so its indexes at or after _aktivitaIndex are one lower than in the full
        /// list.
        /// </summary>
        private AspeClient.SdileneCtrls.ASPEdbCombo aspEdbComboAktivitaZmena;
        private System.Windows.Forms.Label lAktivita;
        /// <summary>
        /// Full activity list, kept disabled and used to show and report the current activity;
        /// entry k stands for activity code k - 1, so the first entry (not assigned) is code -1.
        /// </summary>
        private AspeClient.SdileneCtrls.ASPEdbCombo aspEdbComboAktivita;
        private System.Windows.Forms.Label label2;
        private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUp_Vypracoval;
        private AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dateTimePickerDatumVypracovani;
        private System.Windows.Forms.Label labelDatum;
        private System.Windows.Forms.Button bZmenaAktivity;
        private System.Windows.Forms.Button bStorno;
        /// <summary>
        /// Key of the budget item being changed; it is passed to _var both for the date limit and
        /// in the saved row.
        /// </summary>
        private int _k_polozka = -1;
        /// <summary>
        /// Full-list index of the item's current activity; it is the entry left out of
        /// aspEdbComboAktivitaZmena and the pivot for mapping that combo's indexes back.
        /// </summary>
        private int _aktivitaIndex = -1;

        #region Properties
        /// <summary>
        /// Vrací novou aktivitu.
        /// </summary>
        public int AktivitaNew
        {
            get
            {
                // Shift past the omitted entry, then subtract one to get the code. Example: if the
                // current index is 2, the target list shows full entries 0, 1, 3 and 4; picking
                // position 2 gives 3, which is returned as code 2.
                int vyber = aspEdbComboAktivitaZmena.SelectedIndex;
                if (vyber >= _aktivitaIndex) vyber++;
                return vyber - 1;
            }
        }
        #endregion

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="pocetAktivit">pocet aktivit varianty</param>
        /// <param name="aktivitaIndex">index aktuální aktivity položky</param>
        public frmZmenaAktivity(object pocetAktivit, int aktivitaIndex, IVarianta var, int k_polozka, string polozka)
        {
            InitializeComponent();

            // Appends the item label to the designer caption, which ends with a colon.
            this.Text = this.Text + " " + polozka;
            // Clearing the date replaces the designer value, so the user must pick one; together
            // with the disabled button, this keeps confirming blocked until EnabledZmenaAktivity
            // sees all inputs filled.
            this.dateTimePickerDatumVypracovani.Value = null;
            this.bZmenaAktivity.Enabled = false;
            this.aspEdbComboAktivita.Enabled = false;

            _var = var;
            _k_polozka = k_polozka;
            _aktivitaIndex = aktivitaIndex;
            //naplníme combo

            if (pocetAktivit != System.DBNull.Value)
            {
                // The loop runs from 0 to pocetAktivit + 1 inclusive, and the switch handles only
                // 0 to 6, so indexes past 6 add no entries. Example: pocetAktivit 2 adds
                // not-assigned plus activities 1 to 3, four entries in all. The index equal to
                // _aktivitaIndex goes only into the full list.
                for (int i = 0; i <= ((int)pocetAktivit) + 1; i++)
                {
                    switch (i)
                    {
                        case 0:
                            {
                                this.aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivitaNezarazeno"));
                                if (i != _aktivitaIndex) this.aspEdbComboAktivitaZmena.Items.Add(StringResource.GetString("strAktivitaNezarazeno"));
                                break;
                            }
                        case 1:
                            {
                                this.aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita1"));
                                if (i != _aktivitaIndex) this.aspEdbComboAktivitaZmena.Items.Add(StringResource.GetString("strAktivita1"));
                                break;
                            }
                        case 2:
                            {
                                this.aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita2"));
                                if (i != _aktivitaIndex) this.aspEdbComboAktivitaZmena.Items.Add(StringResource.GetString("strAktivita2"));
                                break;
                            }
                        case 3:
                            {
                                this.aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita3"));
                                if (i != _aktivitaIndex) this.aspEdbComboAktivitaZmena.Items.Add(StringResource.GetString("strAktivita3"));
                                break;
                            }
                        case 4:
                            {
                                this.aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita4"));
                                if (i != _aktivitaIndex) this.aspEdbComboAktivitaZmena.Items.Add(StringResource.GetString("strAktivita4"));
                                break;
                            }
                        case 5:
                            {
                                this.aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita5"));
                                if (i != _aktivitaIndex) this.aspEdbComboAktivitaZmena.Items.Add(StringResource.GetString("strAktivita5"));
                                break;
                            }
                        case 6:
                            {
                                this.aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivita6"));
                                if (i != _aktivitaIndex) this.aspEdbComboAktivitaZmena.Items.Add(StringResource.GetString("strAktivita6"));
                                break;
                            }
                    }
                }
            }
            //není žádná aktivita
            else
            {
                // With no count, both lists hold just the not-assigned entry, so the target list
                // still offers it even when it is the current one.
                this.aspEdbComboAktivita.Items.Add(StringResource.GetString("strAktivitaNezarazeno"));
                this.aspEdbComboAktivitaZmena.Items.Add(StringResource.GetString("strAktivitaNezarazeno"));
            }

            // Selecting by the raw index needs aktivitaIndex to lie within the list just built;
            // this selection is what the saved row reports as the original activity.
            this.aspEdbComboAktivita.SelectedIndex = aktivitaIndex;
            //přihlášeného pracovníka načteme do textu
            this.ucAutoLookUp_Vypracoval.likeTextBox.Text = ModulASPESpravce.JmenoAktualnihoPracovnika;


            //nastavení min datumu pro datum zmeny
            DateTime datumPlatnostiMax;
            // DateTime.MinValue means the item has no earlier change, which leaves the designer
            // minimum in place. Otherwise the picker cannot go on or before the latest validity
            // date, so a new change starts at least one day later.
            datumPlatnostiMax = _var.VratNejvyssiDatumPlatnostiZmenyAktivityPol(k_polozka);
            if (datumPlatnostiMax != DateTime.MinValue)
                dateTimePickerDatumVypracovani.MinDate = datumPlatnostiMax.AddDays(1);


        }


        /// <summary>
        /// Operace enabled položky Změnit aktivitu
        /// </summary>
        private void EnabledZmenaAktivity()
        {
            // The button is enabled only when a date is set, the worker name is non-empty, a
            // target activity is chosen and a description is entered.
            if (this.dateTimePickerDatumVypracovani.Value != null
                && this.ucAutoLookUp_Vypracoval.likeTextBox.Text != ""
                && this.aspEdbComboAktivitaZmena.SelectedIndex != -1
                && this.dropDownPopis.Text != "")
                this.bZmenaAktivity.Enabled = true;
            else
                this.bZmenaAktivity.Enabled = false;

        }

        #region STORNO
        /// <summary>
        /// Obsluha události kliknutí na tlačítko Storno.
        /// Zavřeme modální okno.
        /// </summary>
        private void bStorno_Click(object sender, System.EventArgs e)
        {
            // Nothing is saved; closing a modal dialog this way leaves the caller with Cancel,
            // because this button sets no DialogResult.
            this.Close();
        }

        #endregion

        /// <summary>
        /// Obsluha události kliknutí na tlačítko Zmena aktivity.
        /// Pro danou položku rozpočtu zaznamenáme provedenou změnu aktivity do databáze.
        /// </summary>
        private void bZmenaAktivity_Click(object sender, System.EventArgs e)
        {
            // Column names and types form the row layout that UlozDataZmenaAktivity receives; the
            // date columns are typed object so the picker's Value goes in as it is.
            DataTable dt = new DataTable();
            int novaAktivita;


            dt.Columns.Add("k_polozka", typeof(int));
            dt.Columns.Add("datum_platnost_od", typeof(object));
            dt.Columns.Add("datum_zmeny", typeof(object));
            dt.Columns.Add("vypracoval", typeof(string));
            dt.Columns.Add("typ_zmena_z", typeof(int));
            dt.Columns.Add("typ_zmena_na", typeof(int));
            dt.Columns.Add("zduvodneni", typeof(string));

            // Same mapping as AktivitaNew: the index is shifted past the omitted current entry
            // here, and one is subtracted from both indexes below to give codes.
            novaAktivita = this.aspEdbComboAktivitaZmena.SelectedIndex;
            if (novaAktivita >= _aktivitaIndex) novaAktivita++;

            DataRow dr = dt.NewRow();
            dr["k_polozka"] = _k_polozka;
            dr["datum_platnost_od"] = dateTimePickerDatumVypracovani.Value;
            // The change is stamped with the client's current time, separate from the chosen
            // validity start.
            dr["datum_zmeny"] = DateTime.Now;
            dr["vypracoval"] = this.ucAutoLookUp_Vypracoval.likeTextBox.Text;
            dr["typ_zmena_z"] = this.aspEdbComboAktivita.SelectedIndex - 1;
            dr["typ_zmena_na"] = novaAktivita - 1;
            dr["zduvodneni"] = this.dropDownPopis.Text;

            dt.Rows.Add(dr);
            // Saving comes before closing, so an exception here leaves the dialog open; after
            // Close runs, the caller sees the OK result set on this button in the designer.
            _var.UlozDataZmenaAktivity(dt);

            this.Close();
        }

        /// <summary>
        /// Obsluha události kliknutí na "třitečkové" tlačítko - výběr 
        /// pracovníka z číselníku pracovníků
        /// </summary>
        private void ucAutoLookUp_Vypracoval_OnThreeDotButtonClick(object sender)
        {
            // The worker picker is disposed afterwards; the name is written and the button state
            // re-checked only when the user confirms the pick.
            using (frmCisPracovnici f = new frmCisPracovnici())
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    this.ucAutoLookUp_Vypracoval.likeTextBox.Text = SestavJmeno(f);
                    this.EnabledZmenaAktivity();
                }
            }
        }

        /// <summary>
        /// Sestaví celé jméno vybraného pracovníka
        /// </summary>
        /// <param name="f">Form s číselníkem pracovníků</param>
        private string SestavJmeno(AspeClient.modulCiselniky.frmCisPracovnici f)
        {

            // Joins title before, first name, surname and title after, each right-trimmed, with
            // single spaces between them. The outer Trim drops the space left by an empty leading
            // or trailing title, but an empty middle part leaves a double space. The same shape
            // appears in the lookup's SecondTextExpression.
            return (
                ((AspeClient.modulCiselniky.pgs.pgsCisBs)f.pgsCisPrac1).Veta["titul_pred"].ToString().TrimEnd() + " " +
                ((AspeClient.modulCiselniky.pgs.pgsCisBs)f.pgsCisPrac1).Veta["jmeno"].ToString().TrimEnd() + " " +
                ((AspeClient.modulCiselniky.pgs.pgsCisBs)f.pgsCisPrac1).Veta["prijmeni"].ToString().TrimEnd() + " " +
                ((AspeClient.modulCiselniky.pgs.pgsCisBs)f.pgsCisPrac1).Veta["titul_za"].ToString().TrimEnd()
                ).Trim();
        }

        /// <summary>
        /// This handler and the date and description handlers below keep the confirm button in step
        /// with the inputs.
        /// </summary>
        private void aspEdbComboAktivitaZmena_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            this.EnabledZmenaAktivity();
        }

        private void dateTimePickerDatumVypracovani_ValueChanged(object sender, System.EventArgs e)
        {

            this.EnabledZmenaAktivity();
        }

        private void dropDownPopis_TextChanged(object sender, System.EventArgs e)
        {
            this.EnabledZmenaAktivity();
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, not on the finalizer path.
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dropDownPopis = new AspeClient.SdileneCtrls.AspeDescriptionDDP();
            this.label1 = new System.Windows.Forms.Label();
            this.aspEdbComboAktivitaZmena = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.lAktivita = new System.Windows.Forms.Label();
            this.aspEdbComboAktivita = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.ucAutoLookUp_Vypracoval = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.dateTimePickerDatumVypracovani = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            this.labelDatum = new System.Windows.Forms.Label();
            this.bZmenaAktivity = new System.Windows.Forms.Button();
            this.bStorno = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerDatumVypracovani)).BeginInit();
            this.SuspendLayout();
            // 
            // dropDownPopis
            // 
            this.dropDownPopis.Akce = false;
            this.dropDownPopis.AutoCollapseDelay = -1;
            this.dropDownPopis.BackColor = System.Drawing.Color.White;
            this.dropDownPopis.EnableHeaderMenu = false;
            this.dropDownPopis.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Medium;
            this.dropDownPopis.Expanded = true;
            this.dropDownPopis.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dropDownPopis.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownPopis.HeaderHeight = 24;
            this.dropDownPopis.HeaderIconNormal = null;
            this.dropDownPopis.HeaderIconOver = null;
            this.dropDownPopis.HeaderText = "Popis";
            this.dropDownPopis.HomeLocation = new System.Drawing.Point(12, 99);
            this.dropDownPopis.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Style1;
            this.dropDownPopis.Location = new System.Drawing.Point(12, 99);
            this.dropDownPopis.ManageControls = false;
            this.dropDownPopis.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.dropDownPopis.MaximumSize = new System.Drawing.Size(1500, 500);
            this.dropDownPopis.MinimumSize = new System.Drawing.Size(100, 0);
            this.dropDownPopis.Moveable = false;
            this.dropDownPopis.Name = "dropDownPopis";
            this.dropDownPopis.ReadOnly = false;
            this.dropDownPopis.RoundedCorners = false;
            this.dropDownPopis.Size = new System.Drawing.Size(459, 155);
            this.dropDownPopis.TabIndex = 56;
            this.toolTip.SetToolTipTitle(this.dropDownPopis, "");
            this.dropDownPopis.TextChanged += new AspeClient.SdileneCtrls.AspeDescriptionDDP.OnTextChanged(this.dropDownPopis_TextChanged);
            // 
            // label1
            // 
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(246, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 21);
            this.label1.TabIndex = 55;
            this.label1.Text = "Změna aktivity";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.label1, "");
            // 
            // aspEdbComboAktivitaZmena
            // 
            this.aspEdbComboAktivitaZmena.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aspEdbComboAktivitaZmena.ItemHeight = 13;
            this.aspEdbComboAktivitaZmena.Location = new System.Drawing.Point(338, 68);
            this.aspEdbComboAktivitaZmena.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.aspEdbComboAktivitaZmena.Name = "aspEdbComboAktivitaZmena";
            this.aspEdbComboAktivitaZmena.Size = new System.Drawing.Size(133, 21);
            this.aspEdbComboAktivitaZmena.TabIndex = 54;
            this.toolTip.SetToolTipTitle(this.aspEdbComboAktivitaZmena, "");
            this.aspEdbComboAktivitaZmena.SelectedIndexChanged += new System.EventHandler(this.aspEdbComboAktivitaZmena_SelectedIndexChanged);
            // 
            // lAktivita
            // 
            this.lAktivita.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lAktivita.Location = new System.Drawing.Point(37, 67);
            this.lAktivita.Name = "lAktivita";
            this.lAktivita.Size = new System.Drawing.Size(65, 21);
            this.lAktivita.TabIndex = 53;
            this.lAktivita.Text = "Aktivita";
            this.lAktivita.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.lAktivita, "");
            // 
            // aspEdbComboAktivita
            // 
            this.aspEdbComboAktivita.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aspEdbComboAktivita.ItemHeight = 13;
            this.aspEdbComboAktivita.Location = new System.Drawing.Point(105, 68);
            this.aspEdbComboAktivita.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.aspEdbComboAktivita.Name = "aspEdbComboAktivita";
            this.aspEdbComboAktivita.Size = new System.Drawing.Size(133, 21);
            this.aspEdbComboAktivita.TabIndex = 52;
            this.toolTip.SetToolTipTitle(this.aspEdbComboAktivita, "");
            // 
            // label2
            // 
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(3, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 20);
            this.label2.TabIndex = 51;
            this.label2.Text = "Vypracoval";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.label2, "");
            // 
            // ucAutoLookUp_Vypracoval
            // 
            this.ucAutoLookUp_Vypracoval.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUp_Vypracoval.ExpressionFilter = "";
            this.ucAutoLookUp_Vypracoval.FirstBoxWidth = 112;
            this.ucAutoLookUp_Vypracoval.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ucAutoLookUp_Vypracoval.Location = new System.Drawing.Point(105, 40);
            this.ucAutoLookUp_Vypracoval.Name = "ucAutoLookUp_Vypracoval";
            this.ucAutoLookUp_Vypracoval.Padding = new System.Windows.Forms.Padding(1);
            this.ucAutoLookUp_Vypracoval.ReadOnly = false;
            this.ucAutoLookUp_Vypracoval.SecondTextBoxVisible = true;
            this.ucAutoLookUp_Vypracoval.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,\'\')) + \' \' + RTRIM(ISNULL(jmeno,\'\')) + \' \'+ RTRIM(I" +
    "SNULL(prijmeni,\'\')) + \' \'+ RTRIM(ISNULL(titul_za,\'\')))";
            this.ucAutoLookUp_Vypracoval.Size = new System.Drawing.Size(366, 20);
            this.ucAutoLookUp_Vypracoval.TabIndex = 50;
            this.toolTip.SetToolTipTitle(this.ucAutoLookUp_Vypracoval, "");
            this.ucAutoLookUp_Vypracoval.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.tcPracovnici;
            this.ucAutoLookUp_Vypracoval.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUp_Vypracoval_OnThreeDotButtonClick);
            // 
            // dateTimePickerDatumVypracovani
            // 
            this.dateTimePickerDatumVypracovani.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePickerDatumVypracovani.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dateTimePickerDatumVypracovani.Checked = true;
            this.dateTimePickerDatumVypracovani.CustomFormat = null;
            this.dateTimePickerDatumVypracovani.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dateTimePickerDatumVypracovani.Location = new System.Drawing.Point(105, 12);
            this.dateTimePickerDatumVypracovani.Margin = new System.Windows.Forms.Padding(0);
            this.dateTimePickerDatumVypracovani.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerDatumVypracovani.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerDatumVypracovani.Name = "dateTimePickerDatumVypracovani";
            this.dateTimePickerDatumVypracovani.NullValue = " ";
            this.dateTimePickerDatumVypracovani.Padding = new System.Windows.Forms.Padding(1);
            this.dateTimePickerDatumVypracovani.PovinnePole = false;
            this.dateTimePickerDatumVypracovani.ReadOnly = false;
            this.dateTimePickerDatumVypracovani.Size = new System.Drawing.Size(120, 20);
            this.dateTimePickerDatumVypracovani.TabIndex = 46;
            this.toolTip.SetToolTipTitle(this.dateTimePickerDatumVypracovani, "");
            this.dateTimePickerDatumVypracovani.Value = new System.DateTime(2018, 5, 24, 9, 30, 14, 35);
            this.dateTimePickerDatumVypracovani.ValueChanged += new System.EventHandler(this.dateTimePickerDatumVypracovani_ValueChanged);
            // 
            // labelDatum
            // 
            this.labelDatum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDatum.Location = new System.Drawing.Point(3, 12);
            this.labelDatum.Name = "labelDatum";
            this.labelDatum.Size = new System.Drawing.Size(99, 20);
            this.labelDatum.TabIndex = 47;
            this.labelDatum.Text = "Datum platnosti od";
            this.labelDatum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.labelDatum, "");
            // 
            // bZmenaAktivity
            // 
            this.bZmenaAktivity.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bZmenaAktivity.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bZmenaAktivity.Location = new System.Drawing.Point(142, 261);
            this.bZmenaAktivity.Margin = new System.Windows.Forms.Padding(0);
            this.bZmenaAktivity.Name = "bZmenaAktivity";
            this.helpProvider.SetShowHelp(this.bZmenaAktivity, true);
            this.bZmenaAktivity.Size = new System.Drawing.Size(105, 23);
            this.bZmenaAktivity.TabIndex = 57;
            this.bZmenaAktivity.Text = "Změnit";
            this.toolTip.SetToolTipTitle(this.bZmenaAktivity, "");
            this.bZmenaAktivity.UseVisualStyleBackColor = true;
            this.bZmenaAktivity.Click += new System.EventHandler(this.bZmenaAktivity_Click);
            // 
            // bStorno
            // 
            this.bStorno.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bStorno.Location = new System.Drawing.Point(256, 261);
            this.bStorno.Margin = new System.Windows.Forms.Padding(0);
            this.bStorno.Name = "bStorno";
            this.helpProvider.SetShowHelp(this.bStorno, true);
            this.bStorno.Size = new System.Drawing.Size(105, 23);
            this.bStorno.TabIndex = 58;
            this.bStorno.Text = "Zrušit";
            this.toolTip.SetToolTipTitle(this.bStorno, "");
            this.bStorno.UseVisualStyleBackColor = true;
            this.bStorno.Click += new System.EventHandler(this.bStorno_Click);
            // 
            // frmZmenaAktivity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(483, 293);
            this.Controls.Add(this.bStorno);
            this.Controls.Add(this.bZmenaAktivity);
            this.Controls.Add(this.dropDownPopis);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aspEdbComboAktivitaZmena);
            this.Controls.Add(this.lAktivita);
            this.Controls.Add(this.aspEdbComboAktivita);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ucAutoLookUp_Vypracoval);
            this.Controls.Add(this.dateTimePickerDatumVypracovani);
            this.Controls.Add(this.labelDatum);
            this.MaximumSize = new System.Drawing.Size(499, 332);
            this.MinimumSize = new System.Drawing.Size(499, 332);
            this.Name = "frmZmenaAktivity";
            this.helpProvider.SetShowHelp(this, false);
            this.Text = "Změna aktivity položky:";
            this.toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerDatumVypracovani)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
