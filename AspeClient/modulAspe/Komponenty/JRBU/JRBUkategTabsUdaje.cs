/*
 * Shows and edits the header of one JRBU record, bound to table r_jrbu in data, plus read-only
 * price totals bound to table jrbu in ceny. The container held in hlavni calls _UdajePrepni to
 * switch records: it drops the old bindings, loads the record and its price sums through
 * GlobalObj.modulAspeI, rebinds, and enables or disables editing from the variant state and the
 * closed checkbox. Saving is a fixed order: _DataZmenena commits pending edits and returns the
 * changes, then _UlozJRBU stores them and accepts them, or _OdmitniJRBU rolls them back. hlavni
 * must be set before any switch, since clearing and loading call into it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1Input;
using AspeClient.SdileneCtrls;
using AspeSdilene;
using AspeClient.modulCiselniky;
using AspeClient.Tools;
using AspeClient.modulCiselniky.pgs;
using AspeSdilene.Enums;
using AspeClient.modulDMS;

namespace AspeClient.modulAspe.Komponenty.JRBU
{
    /// <summary>
    /// Komponenta spravující data a GUI pro JRBU kategorie.
    /// </summary>
    public partial class JRBUkategTabsUdaje : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// True while VypniKomponenty has locked the editors; chbUzavren_CheckedChanged then keeps
        /// the items in hlavni disabled even when the checkbox is cleared.
        /// </summary>
        private bool komponentyVypnuty;

        /// <summary>
        /// Price sums for the shown record; null for a record being created, in which case every
        /// price box shows 0.
        /// </summary>
        private DataSet ceny;
        /// <summary>
        /// Record data with table r_jrbu, whose first row feeds every header editor; set to null
        /// when the grid is empty.
        /// </summary>
        public DataSet data;

        /// <summary>
        /// Position manager of r_jrbu, taken in ZapniDataBinding; _DataZmenena ends its edit so
        /// that bound values reach the row.
        /// </summary>
        private CurrencyManager cm;


        /// <summary>
        /// Code of the record shown; -1 before any load, -2 after _ZalozJRBU.
        /// </summary>
        public int kodJRBU = -1;
        /// <summary>
        /// While true, a switch with a code of -1 or more clears and locks the editors instead of
        /// loading.
        /// </summary>
        private bool gridPrazdny = true;
        /// <summary>
        /// Last code loaded from the grid, reused when a switch passes -1.
        /// </summary>
        private int gridKodJRBU;

        /// <summary>
        /// Read from the checkbox, so it follows the bound uzavren column only once binding is on.
        /// </summary>
        public bool _UzavrenJRBU
        {
            get { return chbUzavren.Checked; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [ModifyAttribute("XY", "5.6.2013", TypUpravy.Pridani)]
        public string NastavMenu
        {
            // Sets the currency label beside the price boxes.
            set { labelmena.Text = value; }
          
        }

        [ModifyAttribute("XY", "5.6.2013", TypUpravy.Pridani)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool _GridPrazdny
        {
            set
            {
                gridPrazdny = value;
            }
        }
        [ModifyAttribute("XY", "5.6.2013", TypUpravy.Pridani)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int _GridKodJRBU
        {
            set
            {
                gridKodJRBU = value;
            }
        }

        private JRBUkategTabs ITabsNadr;
        [ModifyAttribute("XY", "5.6.2013", TypUpravy.Pridani)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public JRBUkategTabs _ITabsNadr
        {
            // Stored without being read in this class.
            set { ITabsNadr = value; }
        }

        /// <summary>
        /// Container used to clear and reload the item grid and to enable or disable its items.
        /// </summary>
        private JRBUkategTabs hlavni;
        public JRBUkategTabs NAstavhlavni
        {
            set { hlavni = value; }
        }

        /// <summary>
        /// Konstruktor nastaví texty pro controly v komponentě.
        /// </summary>
        public JRBUkategTabsUdaje()
        {
            // Captions are set after InitializeComponent so that they replace the texts applied
            // from resources.
            InitializeComponent();
            this.lZnacka.Text = StringResource.GetString("strJRBUKategZnacka");
            this.lPopis.Text = StringResource.GetString("strJRBUKategPopis");
            this.chbUzavren.Text = StringResource.GetString("strJRBUKategUzavren");
            this.lVypracoval.Text = StringResource.GetString("strJRBUKategVypracoval");
            this.lDatumVyst.Text = StringResource.GetString("strJRBUKategDatVyprac");
            this.lCelkova.Text = StringResource.GetString("strJRBUKategCelkova");
            this.lDPH.Text = StringResource.GetString("strJRBUKategDPH");
            this.lCelkSDPH.Text = StringResource.GetString("strJRBUKategCelkDPH");
            this.lDatumschvaleni.Text = StringResource.GetString("strJRBUKategDatSchval");
        }

        /// <summary>
        /// Je-li nově pracováno s dokumenty se změnami, daná metoda detekuje jejich změnu.
        /// </summary>
        /// <param name="diff">Data se změnami.</param>
        /// <returns>True = jsou změny</returns>
        [ModifyAttribute("XY", "6.6.2013", TypUpravy.Pridani)]
        public bool _DataZmenena(out DataSet diff)
        {
            diff = null;
            // Without data or an active binding there is nothing to compare, so the result is
            // false and diff is null.
            if (data == null || textBoxZnacka.DataBindings.Count == 0) return false;
            // Validate pushes the focused editor's text into its binding, and EndCurrentEdit then
            // commits the row edit; without both, the last typed value would not show in
            // GetChanges.
            this.Validate();
            cm.EndCurrentEdit();
            diff = data.GetChanges();
            return SdileneObjekty.HasDSChanges(data);
        }

        /// <summary>
        /// Metoda vrací název JRBU složený znače a názvu.
        /// </summary>
        /// <returns>Název JRBU</returns>
        [ModifyAttribute("XY", "13.6.2013", TypUpravy.Pridani)]
        public string _VratNazevJRBU()
        {
            return textBoxZnacka.Text.Trim() + " - " + textBoxNazev.Text.Trim();
        }

        /// <summary>
        /// Daná metoda uloží udaje JRBU pomocí třidy modulAspeI.
        /// </summary>
        /// <param name="diff">Data se změnami</param>
        /// <param name="kodObjektRS"></param>
        /// <returns></returns>
        [ModifyAttribute("XY", "6.6.2013", TypUpravy.Pridani)]
        public int _UlozJRBU(DataSet diff, int kodObjektRS)
        {
            // Saves when diff is null or when its first r_jrbu row has a kod value; a diff whose
            // first row has a null kod is not sent.
            if (diff == null || diff.Tables["r_jrbu"].Rows[0]["kod"] != DBNull.Value)
                GlobalObj.modulAspeI.UlozJRBUkateg(diff, kodJRBU);

            // Accepting here makes _DataZmenena report no changes until the next edit.
            data.AcceptChanges();
            return kodJRBU;
        }

        /// <summary>
        /// Daná metoda zruší všechny změny udajů JRBU.
        /// </summary>
        [ModifyAttribute("XY", "6.6.2013", TypUpravy.Pridani)]
        public void _OdmitniJRBU()
        {
            data.RejectChanges();
        }



        /// <summary>
        /// Daná metoda odstraní data binding.
        /// </summary>
        [ModifyAttribute("XY", "5.6.2013", TypUpravy.Pridani)]
        private void VypniDataBinding()
        {
            // Only direct children are cleared; the price boxes inside the expander lose their
            // bindings through BindControl, which clears each control before binding it.
            foreach (Control k in Controls)
            {
                k.DataBindings.Clear();
            }
            DataBindings.Clear();
        }

        /// <summary>
        /// Daná metoda zapíná komponenty.
        /// </summary>
        [ModifyAttribute("XY", "5.6.2013", TypUpravy.Pridani)]
        private void ZapniKomponenty()
        {
            komponentyVypnuty = false;
            // Enables the editors and both parts of the worker lookup, including the approval
            // date.
            textBoxZnacka.Enabled = textBoxNazev.Enabled = textBoxPopis.Enabled = chbUzavren.Enabled = ucAutoLookVypracoval.likeTextBox.Enabled = ucAutoLookVypracoval.buttonVyber.Enabled = dtpVystaveni.Enabled=dtPDatumSChvaleni.Enabled = true;
        }

        /// <summary>
        /// Daná metoda čistí komponenty při přepínání JRBU.
        /// </summary>
        [ModifyAttribute("XY", "5.6.2013", TypUpravy.Pridani)]
        private void VycistiKomponenty()
        {
            // Resets every editor when no record is shown; data becomes null so that _DataZmenena
            // reports no changes.
            textBoxZnacka.Clear();
            textBoxNazev.Clear();
            textBoxPopis.Clear();
            chbUzavren.Checked = false;

            

            this.ucAutoLookVypracoval.likeTextBox.Clear();
            // The approval date is set empty, while the issue date is given the current time.
            dtPDatumSChvaleni.Value = System.DBNull.Value;
               dtpVystaveni.Value = DateTime.Now;
            if (this.ceny != null)
                this.ceny.Clear();

            c1TextBox1.Value = c1TextBox2.Value =
                c1TextBox3.Value = c1TextBox4.Value = c1TextBox5.Value = c1TextBox6.Value = 0;

            this.data = null;
            // Clears the item grid of the container, so hlavni must already be set.
            this.hlavni.VycistiGrid();
        }
        [ModifyAttribute("XY", "5.6.2013", TypUpravy.Pridani)]
        private void VypniKomponenty()
        {
            komponentyVypnuty = true;
            // Same set of controls as ZapniKomponenty, all disabled.
            textBoxZnacka.Enabled = textBoxNazev.Enabled = textBoxPopis.Enabled = chbUzavren.Enabled = ucAutoLookVypracoval.likeTextBox.Enabled = ucAutoLookVypracoval.buttonVyber.Enabled = dtpVystaveni.Enabled = dtPDatumSChvaleni.Enabled  = false;
        }

        /// <summary>
        /// Zavola metodu vyzadovana pro prepinani JRBU podle skupiniJRBU.
        /// </summary>
        /// <param name="kodJRBU">Kod položky JRBU přepínaný.</param>
        [ModifyAttribute("XY", "5.6.2013", TypUpravy.Pridani)]
        public void _UdajePrepni(int kodJRBU)
        {
            // Bindings are dropped and editors enabled first, so every path starts from an
            // unbound, editable state.
            this.SuspendLayout();
            VypniDataBinding();
            ZapniKomponenty();
            if (kodJRBU >= -1)
            {
                // An empty grid ends here with cleared, locked editors and no binding.
                if (this.gridPrazdny)
                {
                    VycistiKomponenty();
                    VypniKomponenty();
                    this.ResumeLayout();
                    return;
                }
                else
                {
                    // Example: with gridKodJRBU 15 and kodJRBU -1, record 15 is loaded again and
                    // stays remembered.
                    if (kodJRBU == -1)
                    {
                        kodJRBU = this.gridKodJRBU;                        
                    }
                    if (kodJRBU >= 0)
                    {
                        this.kodJRBU = kodJRBU;
                        this.gridKodJRBU = kodJRBU;
                        DataSet dd = new DataSet();
                        DataTable dtNovy = new DataTable("what");
                        DataRow row = dtNovy.NewRow();
                        dd.Tables.Add(dtNovy);
                        dtNovy.Rows.Add(row);
                        // Record data is loaded before the items of hlavni and the price sums, all
                        // for the same code.
                        data = GlobalObj.modulAspeI.VratUdajeJRBU(kodJRBU);

                        this.hlavni.NactiPolozkyJRBU();
                        ceny = GlobalObj.modulAspeI.VratSoucetCenJRBUkateg(kodJRBU);

                        // The variant of the record decides editability: a closed variant locks
                        // the editors, any other state unlocks them.
                        DataSet r_jrbu = GlobalObj.modulAspeI.VratVlastnostiZTabulky("r_jrbu", kodJRBU, new String[] { "k_varianta" });
                        AspeServer.Interface.IVarianta var = GlobalObj.modulAspeI.OtevriVariantu(Convert.ToInt32(r_jrbu.Tables[0].Rows[0]["k_varianta"]));
                        if (var.TypStav == Zakazky_VAR_typ_stav.Uzavreno)
                        {
                            VypniKomponenty();
                        }
                        else    
                        {
                            ZapniKomponenty();
                        }
                    }
                    else
                    {
                        // Reached when -1 resolves to a negative remembered code; only the grid
                        // items are reloaded and the current data is rebound.
                        this.hlavni.NactiPolozkyJRBU();
                    }
                }
            }
            else
            {
                // Codes below -1, such as -2 from _ZalozJRBU, keep the data already held and drop
                // the prices, so the price boxes show 0.
                DataRow row;
                row = data.Tables[0].Rows[0];
                ceny = null;                
            }
            ZapniDataBinding();

            // Runs after binding, because the checkbox only gets its stored value from the bound
            // uzavren column.
            if (chbUzavren.Checked) EnabledUzavreneJRBU();

            this.ResumeLayout();
        }

        private  void EnabledUzavreneJRBU()
        {
            // Locks or unlocks the header editors from the checkbox; the approval date and the
            // checkbox itself are left as they are.
            textBoxZnacka.Enabled = textBoxNazev.Enabled = textBoxPopis.Enabled =
                ucAutoLookVypracoval.likeTextBox.Enabled =
                ucAutoLookVypracoval.buttonVyber.Enabled = dtpVystaveni.Enabled = !(chbUzavren.Checked);
        }

        /// <summary>
        /// Daná metoda dělá základní binding.
        /// </summary>
        /// <param name="c">Ovládácí prvek ke kterému se nabinduje vlastnost.</param>
        /// <param name="propertyName">Jméno vlastnosti do které se bindNe.</param>
        /// <param name="ds">Data.</param>
        /// <param name="navigationPath">Cesta v datech ke sloupci dat.</param>
        private void BindControl(Control c, string propertyName, DataSet ds, string navigationPath)
        {
            // Clearing first prevents a second binding to the same property when a record is shown
            // again.
            c.DataBindings.Clear();
            c.DataBindings.Add(propertyName, ds, navigationPath);
        }

        /// <summary>
        /// Daná metoda zapíná binding.
        /// </summary>
        private void ZapniDataBinding()
        {
            if (this.BindingContext[data, "r_jrbu"] != null)
            {
                cm = (CurrencyManager)this.BindingContext[data, "r_jrbu"];
            }

            BindControl(this.textBoxZnacka, "Text", data, "r_jrbu.znacka");
            BindControl(this.textBoxNazev, "Text", data, "r_jrbu.nazev");
            BindControl(this.textBoxPopis, "Text", data, "r_jrbu.popis");
            BindControl(this.chbUzavren, "Checked", data, "r_jrbu.uzavren");
            BindControl(this.ucAutoLookVypracoval.likeTextBox, "Text", data, "r_jrbu.vypracoval");
           
            // A missing issue date is filled with the current time before binding so that the
            // picker always gets a DateTime.
            if (!(data.Tables[0].Rows[0]["dat_vyprac"] is DateTime)) data.Tables[0].Rows[0]["dat_vyprac"] = DateTime.Now;
            BindControl(this.dtpVystaveni, "Value", data, "r_jrbu.dat_vyprac");

            BindControl(this.dtPDatumSChvaleni, "Value", data, "r_jrbu.schvaleno");

            if (ceny != null && ceny.Tables.Count > 0)
            {
                // An empty sum table gets one row of zeros so that the price boxes have a row to
                // bind to.
                if (ceny.Tables[0].Rows.Count == 0)
                {
                    DataRow radek = ceny.Tables[0].NewRow();
                    radek["cenaFakt_mena"] = 0m;
                    radek["dph_mena"] = 0m;
                    radek["cenaFakt"] = 0m;
                    radek["dph"] = 0m;                   
                    ceny.Tables[0].Rows.Add(radek);
                    ceny.AcceptChanges();
                }
                else
                {
                    DataRow radek = ceny.Tables[0].Rows[0];
                    // Each price column is passed through VratJakoDecimalIDBnull before binding;
                    // AcceptChanges then keeps these writes out of the change set.
                    radek["cenaFakt_mena"] = GlobalObj.VratJakoDecimalIDBnull(radek["cenaFakt_mena"]);
                    radek["dph_mena"] = GlobalObj.VratJakoDecimalIDBnull(radek["dph_mena"]);
                    radek["cenaFakt"] = GlobalObj.VratJakoDecimalIDBnull(radek["cenaFakt"]);
                    radek["dph"] = GlobalObj.VratJakoDecimalIDBnull(radek["dph"]);
            
                    ceny.AcceptChanges();
                }

                BindControl(this.c1TextBox1, "Value", ceny, "jrbu.cenaFakt_mena");
                BindControl(this.c1TextBox2, "Value", ceny, "jrbu.dph_mena");
                BindControl(this.c1TextBox4, "Value", ceny, "jrbu.cenaFakt");
                BindControl(this.c1TextBox5, "Value", ceny, "jrbu.dph");
            }
            else
            {
                this.c1TextBox1.Value = 0;
                this.c1TextBox2.Value = 0;
                this.c1TextBox4.Value = 0;
                this.c1TextBox5.Value = 0;
            }

            // Totals are computed once from the current box values, e.g. 1000 net plus 210 VAT
            // gives 1210; they are not bound and do not follow later changes.
            this.c1TextBox3.Value = GlobalObj.VratJakoDecimalIDBnull(this.c1TextBox1.Value) + GlobalObj.VratJakoDecimalIDBnull(this.c1TextBox2.Value);
            this.c1TextBox6.Value = GlobalObj.VratJakoDecimalIDBnull(this.c1TextBox4.Value) + GlobalObj.VratJakoDecimalIDBnull(this.c1TextBox5.Value);
            // Accepts the default issue date and any other writes made above, so that loading
            // alone never counts as a user change.
            data.AcceptChanges();
        }

        /// <summary>
        /// Metoda pro založení nového JRBU.
        /// </summary>
        /// <param name="kodVar"></param>
        internal void _ZalozJRBU(int kodVar)
        {
            // Loads a new record for the variant; code -2 marks it as unsaved.
            data = GlobalObj.modulAspeI.ZalozJRBUkateg(kodVar);
            this.kodJRBU = -2;
        }


        /// <summary>
        /// Metoda pro výběr jména pracovníka.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPracovnici_Click(object sender, EventArgs e)
        {
            using (frmCisPracovnici FormularCisPrac = new frmCisPracovnici())
            {
                // The choice is dropped when the dialog is cancelled or no data is loaded.
                if (FormularCisPrac.ShowDialog() == DialogResult.OK && data != null)
                {
                    string prac = this.SestavJmeno(FormularCisPrac);

                    // Writes the name to both the row and the lookup text, so the row holds it
                    // without relying on the binding.
                    data.Tables[0].Rows[0]["vypracoval"] = ucAutoLookVypracoval.likeTextBox.Text = prac;
                    
                }
            }            
        }

        private String SestavJmeno(frmCisPracovnici f)
        {
            // Joins front title, first name, surname and back title with spaces; the outer Trim
            // removes the edge spaces left by empty titles, so " jmeno prijmeni " becomes "jmeno
            // prijmeni".
            return ((((pgsCisBs)(f.pgsCisPrac1)).Veta)["titul_pred"].ToString().TrimEnd() + " " + (((pgsCisBs)(f.pgsCisPrac1)).Veta)["jmeno"].ToString().TrimEnd() + " " + (((pgsCisBs)(f.pgsCisPrac1)).Veta)["prijmeni"].ToString().TrimEnd() + " " + (((pgsCisBs)(f.pgsCisPrac1)).Veta)["titul_za"].ToString().TrimEnd()).Trim(); 
        }

        /// <summary>
        /// Metoda pro uzavření nebo odemčení JRBU a zablokování položek.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chbUzavren_CheckedChanged(object sender, EventArgs e)
        {
            // Items are enabled again only when the checkbox is cleared and the editors are not
            // locked; any other state, including a closed variant, disables the items in hlavni.
            if (chbUzavren.Checked == false && !komponentyVypnuty)
            {
                this.hlavni.NastavEnablePolozek(true);
                EnabledUzavreneJRBU();

            }
            else
            {
                this.hlavni.NastavEnablePolozek(false);
            }
        }

        /// <summary>
        /// Metoda pro výběr jména pracovníka.
        /// </summary>
        /// <param name="sender"></param>
        private void ucAutoLookVypracoval_OnThreeDotButtonClick(object sender)
        {
            using (frmCisPracovnici FormularCisPrac = new frmCisPracovnici())
            {
                if (FormularCisPrac.ShowDialog() == DialogResult.OK && data != null)
                {
                    string prac = this.SestavJmeno(FormularCisPrac);
                    // Same selection as buttonPracovnici_Click, started from the lookup's
                    // three-dot button.
                    data.Tables[0].Rows[0]["vypracoval"] = ucAutoLookVypracoval.likeTextBox.Text = prac;
                }
            }            
        }

        private void lDPH_Click(object sender, EventArgs e)
        {
            
        }
    }
}
