/*
 * Edits one change record and shows its price totals. _UdajePrepni loads one row of r_zmeny_stavby
 * through GlobalObj.modulAspeI into data, and the price sums of its variant into ceny, then binds
 * both to the controls. _DataZmenena pushes pending edits and returns the changed rows,
 * _UlozZmenyStavby inserts or updates them and accepts them, and _OdmitniZmenyStavby rolls back to
 * the last accepted state. For a new change the parent calls _ZalozZmenuStavby, sets
 * ZalozZmenuStavby and then calls _UdajePrepni, so the created data is bound instead of reloaded.
 * A ticked closed box or a variant in state hotova_jrbu disables the editing controls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.modulCiselniky;
using AspeClient.modulCiselniky.pgs;
using AspeClient.Tools;
using AspeServer;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls.C1Ex;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Expander;

namespace AspeClient.modulAspe.Komponenty.JRBU
{
	/// <summary>
	/// Edits one row of r_zmeny_stavby for the change picked in the parent's grid and shows its
	/// price totals. The parent drives it through _UdajePrepni, _DataZmenena, _UlozZmenyStavby and
	/// _OdmitniZmenyStavby.
	/// </summary>
	public class ZmenaStavbyUdaje : System.Windows.Forms.UserControl
	{
        #region private

        // data pro tento formular
		private DataSet ceny;
		/// <summary>
		/// Holds the bound r_zmeny_stavby row and stays null until the first load or
		/// _ZalozZmenuStavby. Several methods read Tables[0].Rows[0], so once set it must contain
		/// at least one row.
		/// </summary>
		private DataSet data;
        /// <summary>
        /// Set by the parent before _UdajePrepni so that it keeps freshly created data, then reset
        /// there.
        /// </summary>
        public bool ZalozZmenuStavby{ get; set; }
        /// <summary>
        /// Reads the check box, not the row, so a tick that is not yet pushed into data already
        /// counts.
        /// </summary>
        public bool _UzavrenZmenaStavby
        {
            get
            {
                return chbUzavren.Checked;
            }
        }

        /// <summary>
        /// Taken from the BindingContext in ZapniDataBinding. _DataZmenena only reaches
        /// EndCurrentEdit after a binding exists, so this is assigned by then.
        /// </summary>
        private CurrencyManager cm;
        /// <summary>
        /// The code last reported by the parent's grid. _UdajePrepni uses it to resolve an argument
        /// of -1 and overwrites it whenever it loads a change.
        /// </summary>
        private int gridKodZmenyStavby;
        private ZmenaStavbyTabs ITabsNadr;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        [ModifyAttribute("AB", "5.6.2013", TypUpravy.Nove)] 
        public bool _GridPrazdny { set { gridPrazdny = value; } }
        /// <summary>
        /// Starts true, so until the parent reports rows, _DataZmenena returns false and
        /// _UdajePrepni clears and disables the panel.
        /// </summary>
        private bool gridPrazdny = true;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        [ModifyAttribute("AB", "5.6.2013", TypUpravy.Nove)] 
        public int _GridKodZmenyStavby { set { gridKodZmenyStavby = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        [ModifyAttribute("AB", "5.6.2013", TypUpravy.Nove)] 
        public ZmenaStavbyTabs _ITabsNadr { set { ITabsNadr = value; } }
        #endregion

        /// <summary>
        /// -1 means no change is selected, -2 a new unsaved change, and 0 or more a saved kod in
        /// r_zmeny_stavby.
        /// </summary>
        public int kodZmenyStavby=-1;

        #region init

		/// <summary>
		/// The constructor reads the g_param row once. Its velnevio flag picks the caption of the
		/// znacka label and its Mena column fills the currency label next to the totals.
		/// </summary>
		public ZmenaStavbyUdaje()
		{
			InitializeComponent();

            DataSet pomDS = SdileneObjekty.ModulASPESpravce.VratGParam();
            bool velnevio = false;
            // A DBNull velnevio flag counts as false. The g_param result must have at least one row.
            if (pomDS.Tables[0].Rows[0]["velnevio"] != DBNull.Value)
            {
                velnevio = (bool)pomDS.Tables[0].Rows[0]["velnevio"];
            }
            if (velnevio)
            {
                lZnacka.Text = StringResource.GetString("strJRBUKategZnackaVELNEVIO");
            }
            else
            {
                lZnacka.Text = StringResource.GetString("strJRBUKategZnacka"); 
            }
			lPopis.Text          = StringResource.GetString("strJRBUKategPopis");
            chbUzavren.Text = StringResource.GetString("strJRBUKategUzavren"); 
			lVypracoval.Text     = StringResource.GetString("strJRBUKategVypracoval");
			lDatumVyst.Text      = StringResource.GetString("strJRBUKategDatVyprac");
			lCelkova.Text        = StringResource.GetString("strJRBUKategCelkova");
			lDPH.Text            = StringResource.GetString("strJRBUKategDPH");
			lCelkSDPH.Text       = StringResource.GetString("strJRBUKategCelkDPH");
            lDatumschvaleni.Text = StringResource.GetString("strJRBUKategDatSchval");
            aspeDescriptionDDP1.HeaderText = StringResource.GetString("strJRBUKategZduvodneni");
            if (!this.DesignMode)
            {
                string Mena = pomDS.Tables[0].Rows[0]["Mena"].ToString();
                labelkc.Text = Mena;
            }
		}
        #endregion
            #region Events
        [ModifyAttribute("AB", "6.6.2013", TypUpravy.Nove)] 
        public bool _DataZmenena(out DataSet diff)
		{
            diff = null;
            // Reports nothing when no row is loaded, before binding, or while the grid is empty.
            // The exception is kodZmenyStavby == -2, a change created by _ZalozZmenuStavby that is
            // not saved yet, so its edits still count.
            if (data == null || this.textBoxZnacka.DataBindings.Count == 0 || (gridPrazdny && this.kodZmenyStavby != -2)) return false;
			// Validate and EndCurrentEdit push the value still being typed into the bound row.
			// Without them GetChanges would miss the last edit.
			this.Validate();
			 
			this.cm.EndCurrentEdit();

			//existuje v tabulce nejaky rozdil ?
			diff = data.GetChanges();
			// diff is assigned before the return in every branch that gets this far.
			// DataSet.GetChanges gives null when nothing changed, and HasDSChanges alone decides
			// the return value.
			return SdileneObjekty.HasDSChanges(data);
		}


        //<summary> Vrati nazev zmeny stavby </summary>
        //<returns> Vrati nazev zmeny stavby </returns>
        [ModifyAttribute("AB", "13.6.2013", TypUpravy.Nove)] 
        public string _VratNazevZmenyStavby()
        {
            // A znacka of "Z01" and a nazev of "Road" give "Z01 - Road".
            return this.textBoxZnacka.Text.Trim() + " - " + this.textBoxNazev.Text.Trim();
        }

        /// <summary>
        /// Ulozi udaje o zmene stavby do tabulky r_zmeny_stavby
        /// </summary>
        /// <param name="diff">Zmenene data, ktore sa maju ulozit</param>
        /// <param name="kodObjektRS">Kod objektu RS</param>
        /// <returns>Kod zmeny stavby v tabulce r_zmeny_stavby </returns>
        [ModifyAttribute("AB", "6.6.2013", TypUpravy.Nove)] 
        public int _UlozZmenyStavby(DataSet diff, int kodObjektRS)
        {
            // A DBNull kod means the row is not in r_zmeny_stavby yet, so it takes the insert
            // path. A null diff goes to the update branch. A non-null diff must hold
            // r_zmeny_stavby with at least one row.
            if (diff != null && diff.Tables["r_zmeny_stavby"].Rows[0]["kod"] == DBNull.Value)
            {
                // The insert returns the new key, or -1 when the znacka already exists.
                int Kod = GlobalObj.modulAspeI.UlozZmenyStavbyZalozenouVetu(diff);
                // -1 from the insert is shown as a duplicate znacka. The changes are not accepted,
                // so the user can correct the code and save again.
                if (Kod == -1)
                {
                    ZobrazChybuZnacky();
                    return -1;
                }
                // The new key goes into both the row and kodZmenyStavby, so the next save takes
                // the update path.
                data.Tables["r_zmeny_stavby"].Rows[0]["kod"] = this.kodZmenyStavby = Kod;
            }
            else
            {
                // The update is keyed by kodZmenyStavby. A null diff also ends up here.
                GlobalObj.modulAspeI.UlozZmenyStavby(diff, kodZmenyStavby);
            }
            // After a save the current values become the baseline for _DataZmenena and
            // _OdmitniZmenyStavby.
            data.AcceptChanges();

            // After a successful insert this is the new key, otherwise the code already loaded.
            // Only the duplicate-znacka path returns -1.
            return kodZmenyStavby;
        }

        /// <summary>
        /// Builds the error text as the word for a change followed by the "already exists" text,
        /// for example "Change" plus that text, and shows it in a modal error box.
        /// </summary>
        private void ZobrazChybuZnacky()
        {
            object o = GlobalObj.modulAspeI.VratHodnotu("zmena_nazev1", "g_param");
            string zmena = StringResource.GetString("strZmenyStavbyZmenaStavby");
            // A non-empty zmena_nazev1 in g_param replaces the default word for a change in the
            // message.
            if (o != DBNull.Value && o.ToString() != "")
                zmena = o.ToString();

            MessageBox.Show(zmena.Trim() + " " + StringResource.GetString("strZmenaStavbyZnackaExistuje"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        //<summary>Odmitne zmeny v zmenach stavby</summary>
        [ModifyAttribute("AB", "6.6.2013", TypUpravy.Nove)] 
        public void _OdmitniZmenyStavby()
        {
			// Reverts to the state at the last AcceptChanges, which is after binding or after the
			// last save.
			data.RejectChanges();
		}
        #endregion
        #region prepinani komponenet

        // Vypnuti a zapnuti databindingu na kontrolkach
        [ModifyAttribute("AB", "5.6.2013", TypUpravy.Nove)] 
        private void VypniDataBinding()
        {
            // Clears bindings on the direct children and on the control itself. BindControl also
            // clears each control's bindings before it adds one.
            foreach (Control control in this.Controls)
            {
                control.DataBindings.Clear();
            }
            this.DataBindings.Clear();
        }

        [ModifyAttribute("AB", "5.6.2013", TypUpravy.Nove)] 
        private void ZapniKomponenty()
        {
            // Enables every editing control and makes the justification text writable.
            // _UdajePrepni calls this first, so each switch starts editable before the grid,
            // variant and closed checks narrow it down.
            AspeTextBox TB1 = textBoxZnacka;
            AspeTextBox2 TB2 = textBoxNazev;
            AspeTextBox TB3 = textBoxPopis;
            AspeCheckBox CB1 = chbUzavren;
            LikeTextBox TB4 = ucAutoLookVypracoval.likeTextBox;
            Button B1 = ucAutoLookVypracoval.buttonVyber;
            bool en;
            // The chained assignment sets both date pickers and en to true in one statement, and
            // en then drives the remaining controls.
            dtpVystaveni.Enabled = dtPDatumSChvaleni.Enabled = en = true;
            B1.Enabled = en;
            TB4.Enabled = en;
            CB1.Enabled = en;
            TB3.Enabled = en;
            TB2.Enabled = en;
            TB1.Enabled= en;
            aspeDescriptionDDP1.ReadOnly = false;

        }

        [ModifyAttribute("AB", "5.6.2013", TypUpravy.Nove)] 
        private void VycistiKomponenty()
        {
            // Called only from _UdajePrepni when the grid is empty. It resets every visible value
            // so the panel does not keep showing the previous change.
            textBoxZnacka.Clear();
            textBoxNazev.Clear();
            textBoxPopis.Clear();
            aspeDescriptionDDP1.txtBox.Clear();
            chbUzavren.Checked = false;
            ucAutoLookVypracoval.likeTextBox.Clear();
            // Clearing leaves the approval date empty and puts today in the issue date.
            dtPDatumSChvaleni.Value = DBNull.Value;
            dtpVystaveni.Value = DateTime.Now;
            if (ceny != null)
            {
                // DataSet.Clear removes the rows but keeps the tables. ZapniDataBinding can still
                // find ceny.Tables[0] and add a zero row to it.
                ceny.Clear();
            }
            // All three totals are reset, including the computed total with VAT, which has no
            // binding.
            c1TextBox4.Value = c1TextBox6.Value = c1TextBox5.Value = 0;
        }

        [ModifyAttribute("AB", "5.6.2013", TypUpravy.Nove)] 
        private void VypniKomponenty()
        {
            // The read-only counterpart of ZapniKomponenty. It is used for an empty grid and for a
            // variant in state hotova_jrbu, and it also makes the justification text read-only.
            AspeTextBox TB1 = textBoxZnacka;
            AspeTextBox2 TB2 = textBoxNazev;
            AspeTextBox TB3 = textBoxPopis;
            AspeCheckBox CB1 = chbUzavren;
            LikeTextBox TB4 = ucAutoLookVypracoval.likeTextBox;
            Button B1 = ucAutoLookVypracoval.buttonVyber;
            bool en;
            dtpVystaveni.Enabled = dtPDatumSChvaleni.Enabled = en=false;
            B1.Enabled = en;
            TB4.Enabled = en;
            CB1.Enabled = en;
            TB3.Enabled = en;
            TB2.Enabled = en;
            TB1.Enabled = en;
            aspeDescriptionDDP1.ReadOnly = true;
        }

        // prepne se kod zmeny stavby
        [ModifyAttribute("AB", "5.6.2013", TypUpravy.Nove)] 
        public void _UdajePrepni(int kodZmenyStavby)
        {
            // The order is suspend layout, drop bindings, enable controls, load or reuse data,
            // bind, apply the closed lock, resume layout. For example, with gridKodZmenyStavby 5
            // and an argument of -1, change 5 is loaded and bound.
            this.SuspendLayout();
            this.VypniDataBinding();
            this.ZapniKomponenty();
            
            // -1 means "use the grid's current code" and values of 0 or more load that change.
            // Anything below -1, or a pending ZalozZmenuStavby, keeps the data already created by
            // _ZalozZmenuStavby.
            if (kodZmenyStavby >= -1 && !ZalozZmenuStavby)
            {
                //pokud je prazdny grid vyprazdni se komponenty a zakazou se
                if (gridPrazdny)
                {
                    VycistiKomponenty();
                    VypniKomponenty();
                    // Layout must be resumed before this early return to match SuspendLayout.
                    // Binding is skipped, so the cleared controls stay unbound.
                    this.ResumeLayout();
                    return;
                }
                else
                {
                    if (kodZmenyStavby == -1)
                        kodZmenyStavby = this.gridKodZmenyStavby;

                    // If -1 resolves to a negative grid code, nothing is loaded and the previous
                    // data is bound again.
                    if (kodZmenyStavby >= 0)
                    {

                        // Both fields get the code, so a later call with -1 reloads this same
                        // change.
                        this.kodZmenyStavby = kodZmenyStavby;
                        this.gridKodZmenyStavby = kodZmenyStavby;
                        //r_zmeny_stavby.kod, znacka, nazev, popis, razitko, vypracoval, dat_vyprac, , uzavren
                        data = GlobalObj.modulAspeI.VratVlastnostiZTabulky(
                               "r_zmeny_stavby",
                               new string[] { "kod", "znacka", "nazev", "popis", "vypracoval", "dat_vyprac",
                               "uzavren", "razitko", "schvaleno", "k_varianta", "zduvodneni" }, "kod =" + kodZmenyStavby.ToString());
                        // A second query reads only k_varianta by key. It must return one row,
                        // because the cast and the indexer below need it.
                        DataSet dsPom1 = GlobalObj.modulAspeI.VratVlastnostiZTabulky(
                               "r_zmeny_stavby",
                               kodZmenyStavby,
                                new string[] { "k_varianta" });

                        // Prices are summed for the change within its own variant, so the variant
                        // is opened first.
                        IVarianta var = GlobalObj.modulAspeI.OtevriVariantu((int)dsPom1.Tables[0].Rows[0]["k_varianta"]);
                        // ceny is rebuilt for every load. ZapniDataBinding shows its first row as
                        // the totals.
                        ceny=GlobalObj.modulAspeI.VratSoucetCenZmen(kodZmenyStavby,var.KodVety);

                        // A variant in state hotova_jrbu makes the change read-only.
                        if (var.TypStav == Zakazky_VAR_typ_stav.hotova_jrbu)
                        {
                            VypniKomponenty();
                        }
                        else
                        {
                            ZapniKomponenty();
                        }
                    }
                }
            }
            else
            {
                // This branch binds data as it is. ceny is set to null, so ZapniDataBinding shows
                // zero totals for the new change.
                DataRow drow = data.Tables[0].Rows[0];
                ceny = null;
                // The flag is consumed here, so the next switch loads from the server again.
                this.ZalozZmenuStavby = false;
            }


            // Binding comes after any reload, so the controls always point at the current data and
            // ceny objects.
            ZapniDataBinding();
            // The closed flag is read from the bound row. A closed change locks the text fields,
            // author lookup and issue date. The closed box and approval date stay editable.
            if (chbUzavren.Checked == true)
            {
                EnabledUzavreneZmenyStavby();
            }
            
            this.ResumeLayout();
        }

        /// <summary>
        /// Works in both directions: a ticked box disables the fields and an unticked box enables
        /// them. It serves both _UdajePrepni and the check box handler.
        /// </summary>
        private void EnabledUzavreneZmenyStavby()
        {
            AspeTextBox TB1 = textBoxZnacka;
            AspeTextBox2 TB2 = textBoxNazev;
            AspeTextBox TB3 = textBoxPopis;
            LikeTextBox TB4 = ucAutoLookVypracoval.likeTextBox;
            bool en;
            ucAutoLookVypracoval.buttonVyber.Enabled = dtpVystaveni.Enabled = en = !chbUzavren.Checked;
            TB4.Enabled = en;
            TB3.Enabled = en;
            TB2.Enabled = en;
            TB1.Enabled = en;
            aspeDescriptionDDP1.ReadOnly = chbUzavren.Checked;
        }


        private void BindControl(Control c, string propertyName, DataSet ds, string navigationPath)
        {
            // Clearing first lets ZapniDataBinding run on every switch.
            // ControlBindingsCollection.Add rejects a second binding to the same property.
            c.DataBindings.Clear();
            c.DataBindings.Add(propertyName, ds, navigationPath);
        }

        /// <summary>
        /// Requires data with at least one row. The bindings use the path r_zmeny_stavby while
        /// dat_vyprac is read through Tables[0], so those must be the same table.
        /// </summary>
        private void ZapniDataBinding()
        {
            // Nastavi currency manager na zmenu stavby v data, aby se pohybem v gridu presunoval i tady
            if (this.BindingContext[data, "r_zmeny_stavby"] != null)
            {
                // Same data source and member as the bindings below, so cm is the manager those
                // controls use and EndCurrentEdit reaches them.
                cm = (CurrencyManager)this.BindingContext[data, "r_zmeny_stavby"];
            }
            // Binding zakladnich udaju
            BindControl(this.textBoxZnacka, "Text", data, "r_zmeny_stavby.znacka");
            BindControl(this.textBoxNazev,  "Text", data, "r_zmeny_stavby.nazev");
            BindControl(this.textBoxPopis,  "Text", data, "r_zmeny_stavby.popis");
            BindControl(this.aspeDescriptionDDP1.txtBox,  "Text", data, "r_zmeny_stavby.zduvodneni");
            BindControl(this.chbUzavren,    "Checked", data, "r_zmeny_stavby.uzavren");
            BindControl(this.ucAutoLookVypracoval.likeTextBox, "Text", data, "r_zmeny_stavby.vypracoval");
            // A missing issue date is set to now before binding, so the picker never receives
            // DBNull.
            if (!(data.Tables[0].Rows[0]["dat_vyprac"] is DateTime))
            {
                // This default is accepted at the end of the method, so only a date the user
                // changes counts as an edit.
                data.Tables[0].Rows[0]["dat_vyprac"] = DateTime.Now;
            }
            BindControl(this.dtpVystaveni, "Value", data, "r_zmeny_stavby.dat_vyprac");
            BindControl(this.dtPDatumSChvaleni, "Value", data, "r_zmeny_stavby.schvaleno");
            if (ceny!=null&&ceny.Tables.Count > 0)
            {
                // With no price row, a zero row is added so the bound boxes show 0 instead of
                // nothing.
                if (ceny.Tables[0].Rows.Count == 0)
                {
                    DataRow drw = ceny.Tables[0].NewRow();
                    drw["cenaFakt_mena"] = decimal.Zero;
                    drw["dph_mena"] = decimal.Zero;
                    drw["cenaFakt"] = decimal.Zero;
                    drw["dph"] = decimal.Zero;
                    ceny.Tables[0].Rows.Add(drw);
                    ceny.AcceptChanges();
                }
                else
                {
                    DataRow dr = ceny.Tables[0].Rows[0];
                    // Each total is rewritten through GlobalObj.VratJakoDecimalIDBnull and then
                    // accepted, so the rewrite is not left as a pending change in ceny.
                    dr["cenaFakt_mena"] = GlobalObj.VratJakoDecimalIDBnull(dr["cenaFakt_mena"]);
                    dr["dph_mena"] = GlobalObj.VratJakoDecimalIDBnull(dr["dph_mena"]);
                    dr["cenaFakt"] = GlobalObj.VratJakoDecimalIDBnull(dr["cenaFakt"]);
                    dr["dph"] = GlobalObj.VratJakoDecimalIDBnull(dr["dph"]);
                    ceny.AcceptChanges();
                }
                // The navigation path assumes ceny.Tables[0] is named "zmeny".
                BindControl(c1TextBox4, "Value", ceny, "zmeny.cenaFakt");
                BindControl(c1TextBox5, "Value", ceny, "zmeny.dph");
            }
            else
            {
                // Without price data the two boxes get 0 and stay unbound, and the total with VAT
                // below then also comes out as 0.
                c1TextBox4.Value = c1TextBox5.Value = 0;
            }

            // The total with VAT is computed once at bind time and is not bound. For example,
            // 100000 + 21000 gives 121000.
            c1TextBox6.Value = GlobalObj.VratJakoDecimalIDBnull(c1TextBox4.Value) + GlobalObj.VratJakoDecimalIDBnull(c1TextBox5.Value);

            // Makes the bound state the baseline. The defaulted issue date and the normalised
            // totals are then not reported by _DataZmenena, and RejectChanges returns to this
            // state.
            data.AcceptChanges();
        }
        #endregion






        /// <summary>
        /// Follows the same flow as ucAutoLookVypracoval_OnThreeDotButtonClick but does nothing
        /// while data is null. The name goes into the row as a pending change that _DataZmenena
        /// reports.
        /// </summary>
        private void buttonPracovnici_Click(object sender, System.EventArgs e)
        {
            using (frmCisPracovnici frm = new frmCisPracovnici())
            {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK && data != null)
                {
                    string jmeno = this.SestavJmeno(frm);
                    // The name is written both to the row and to the box, so the row changes
                    // without waiting for the binding to push the value.
                    data.Tables[0].Rows[0]["vypracoval"] = ucAutoLookVypracoval.likeTextBox.Text = jmeno;
                }
            }
        }

        /// <summary>
        /// Reads titul_pred, jmeno, prijmeni and titul_za from the record chosen in the dialog. The
        /// cast requires the dialog's pgsCisPrac1 to be a pgsCisBs.
        /// </summary>
        private string SestavJmeno(frmCisPracovnici f)
        {
            // Each part is end-trimmed and the outer blanks are trimmed. "Ing.", "A", "B", ""
            // gives "Ing. A B".
            return (((pgsCisBs)f.pgsCisPrac1).Veta["titul_pred"].ToString().TrimEnd() + " "
														   + ((pgsCisBs)f.pgsCisPrac1).Veta["jmeno"].ToString().TrimEnd()
														   + " " + ((pgsCisBs)f.pgsCisPrac1).Veta["prijmeni"].ToString().TrimEnd()
														   + " " + ((pgsCisBs)f.pgsCisPrac1).Veta["titul_za"].ToString().TrimEnd()).Trim();
        }

        /// <summary>
        /// Also fires when the binding sets Checked during ZapniDataBinding, not only when the user
        /// clicks.
        /// </summary>
        private void chbUzavren_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only unticking re-enables fields here. Locking for a ticked box happens in
            // _UdajePrepni after binding.
            if (chbUzavren.Checked == false)
            {
                EnabledUzavreneZmenyStavby();
            }
        }



        //<summary>Založí novou změnu stavby a vyplní data novou tabulkou</summary>
        public void _ZalozZmenuStavby(int kodVar)
        {
            // The created row's kod decides the save path later: _UlozZmenyStavby inserts when it
            // is DBNull. This method does not set ZalozZmenuStavby, so the caller must set it
            // before _UdajePrepni or the created data is replaced by a reload.
            data = GlobalObj.modulAspeI.ZalozZmenyStavby(kodVar);
            // -2 marks a new, unsaved change. _DataZmenena and _UdajePrepni test for it.
            kodZmenyStavby = -2;
        }



        /// <summary>
        /// With a row loaded, the chosen name goes into both the row and the box. Without one, only
        /// the box is filled.
        /// </summary>
        private void ucAutoLookVypracoval_OnThreeDotButtonClick(object sender)
        {
            using (frmCisPracovnici frm = new frmCisPracovnici())
            {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Without loaded data only the box shows the chosen name. Nothing is stored.
                    if (data != null)
                    {
                        string jmeno = this.SestavJmeno(frm);
                        data.Tables[0].Rows[0]["vypracoval"] = ucAutoLookVypracoval.likeTextBox.Text = jmeno;
                    }
                    else
                    {
                        string jmeno = this.SestavJmeno(frm);
                        ucAutoLookVypracoval.likeTextBox.Text = jmeno;
                    }
                }
            }
        }

        
        /// <summary>
        /// Puts the cursor in the znacka box when the control is first shown.
        /// </summary>
        private void ZmenaStavbyUdaje_Load(object sender, EventArgs e)
        {
            textBoxZnacka.Focus();
        }

        #region Component Designer generated code

        /// <summary>
        /// Owns the tooltip and the error provider created in InitializeComponent and is disposed
        /// with the control.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lZnacka;
        private AspeTextBox textBoxZnacka;
        private AspeTextBox2 textBoxNazev;
        private System.Windows.Forms.Label lPopis;
        private AspeTextBox textBoxPopis;
        private AspeCheckBox chbUzavren;
        private System.Windows.Forms.Label lVypracoval;
        private System.Windows.Forms.Label lDatumVyst;
        private AspeDateTimePicker dtpVystaveni;
        private System.Windows.Forms.Label lCelkova;
        private System.Windows.Forms.Label lDPH;
        private System.Windows.Forms.Label lCelkSDPH;
        private C1ExTextBox c1TextBox4;
        private C1ExTextBox c1TextBox5;
        private C1ExTextBox c1TextBox6;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label labelkc;
        private System.Windows.Forms.Label lDatumschvaleni;
        private AspeDateTimePicker dtPDatumSChvaleni;
        private AspeDescriptionExpander aspeDescriptionDDP1;
        private ucAutoLookUpTextBox ucAutoLookVypracoval;
        private System.Windows.Forms.Label label1;
        private AspeExpander dropDownCenabezDPH;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;

        /// <summary>
        /// Disposes the designer container before the base class releases the control and its
        /// children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: panelMain holds tableLayoutPanel, labels sit in the left column and
        /// editor panels span two columns, and the totals sit in the dropDownCenabezDPH expander.
        /// Maximum lengths are 10 for znacka, 60 for nazev and 5000 for popis. The three total
        /// boxes are read-only decimal inputs. The author lookup uses the Pracovnici list with an
        /// expression filter. The wired events are CheckedChanged, OnThreeDotButtonClick and Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZmenaStavbyUdaje));
            this.lZnacka = new System.Windows.Forms.Label();
            this.textBoxZnacka = new AspeTextBox();
            this.textBoxNazev = new AspeTextBox2();
            this.lPopis = new System.Windows.Forms.Label();
            this.textBoxPopis = new AspeTextBox();
            this.chbUzavren = new AspeCheckBox();
            this.lVypracoval = new System.Windows.Forms.Label();
            this.lDatumVyst = new System.Windows.Forms.Label();
            this.dtpVystaveni = new AspeDateTimePicker();
            this.c1TextBox4 = new C1ExTextBox();
            this.c1TextBox5 = new C1ExTextBox();
            this.c1TextBox6 = new C1ExTextBox();
            this.lCelkova = new System.Windows.Forms.Label();
            this.lDPH = new System.Windows.Forms.Label();
            this.lCelkSDPH = new System.Windows.Forms.Label();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.ucAutoLookVypracoval = new ucAutoLookUpTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dropDownCenabezDPH = new AspeExpander();
            this.labelkc = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.lDatumschvaleni = new System.Windows.Forms.Label();
            this.dtPDatumSChvaleni = new AspeDateTimePicker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.aspeDescriptionDDP1 = new AspeDescriptionExpander();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panelMain = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dtpVystaveni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox6)).BeginInit();
            this.dropDownCenabezDPH.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtPDatumSChvaleni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.tableLayoutPanel.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lZnacka
            // 
            resources.ApplyResources(this.lZnacka, "lZnacka");
            this.lZnacka.Name = "lZnacka";
            // 
            // textBoxZnacka
            // 
            this.textBoxZnacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZnacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxZnacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxZnacka.EmptyORFull = true;
            resources.ApplyResources(this.textBoxZnacka, "textBoxZnacka");
            this.textBoxZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxZnacka.MaxLength = 10;
            this.textBoxZnacka.Multiline = false;
            this.textBoxZnacka.Name = "textBoxZnacka";
            this.textBoxZnacka.PasswordChar = '\0';
            this.textBoxZnacka.PovinnePole = false;
            this.textBoxZnacka.ReadOnly = false;
            this.textBoxZnacka.SelectionStart = 0;
            this.textBoxZnacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxZnacka.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // textBoxNazev
            // 
            this.textBoxNazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.textBoxNazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxNazev.EmptyORFull = true;
            resources.ApplyResources(this.textBoxNazev, "textBoxNazev");
            this.textBoxNazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxNazev.MaxLength = 60;
            this.textBoxNazev.Multiline = false;
            this.textBoxNazev.Name = "textBoxNazev";
            this.textBoxNazev.PovinnePole = false;
            this.textBoxNazev.ReadOnly = false;
            this.textBoxNazev.SelectionStart = 0;
            this.textBoxNazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // lPopis
            // 
            resources.ApplyResources(this.lPopis, "lPopis");
            this.lPopis.Name = "lPopis";
            // 
            // textBoxPopis
            // 
            this.textBoxPopis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPopis.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBoxPopis.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBoxPopis.EmptyORFull = true;
            resources.ApplyResources(this.textBoxPopis, "textBoxPopis");
            this.textBoxPopis.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxPopis.MaxLength = 5000;
            this.textBoxPopis.Multiline = false;
            this.textBoxPopis.Name = "textBoxPopis";
            this.textBoxPopis.PasswordChar = '\0';
            this.textBoxPopis.PovinnePole = false;
            this.textBoxPopis.ReadOnly = false;
            this.textBoxPopis.SelectionStart = 0;
            this.textBoxPopis.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBoxPopis.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // chbUzavren
            // 
            resources.ApplyResources(this.chbUzavren, "chbUzavren");
            this.chbUzavren.Name = "chbUzavren";
            this.chbUzavren.UseVisualStyleBackColor = true;
            this.chbUzavren.CheckedChanged += new System.EventHandler(this.chbUzavren_CheckedChanged);
            // 
            // lVypracoval
            // 
            resources.ApplyResources(this.lVypracoval, "lVypracoval");
            this.lVypracoval.Name = "lVypracoval";
            // 
            // lDatumVyst
            // 
            resources.ApplyResources(this.lDatumVyst, "lDatumVyst");
            this.lDatumVyst.Name = "lDatumVyst";
            // 
            // dtpVystaveni
            // 
            this.dtpVystaveni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpVystaveni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtpVystaveni.Checked = true;
            this.dtpVystaveni.CustomFormat = null;
            resources.ApplyResources(this.dtpVystaveni, "dtpVystaveni");
            this.dtpVystaveni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtpVystaveni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtpVystaveni.Name = "dtpVystaveni";
            this.dtpVystaveni.NullValue = " ";
            this.dtpVystaveni.PovinnePole = false;
            this.dtpVystaveni.ReadOnly = false;
            this.dtpVystaveni.Value = new System.DateTime(2014, 10, 22, 8, 52, 49, 736);
            // 
            // c1TextBox4
            // 
            this.c1TextBox4.AcceptsTab = false;
            this.c1TextBox4.AllowDbNull = true;
            this.c1TextBox4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox4.CaseSensitive = false;
            this.c1TextBox4.CopyWithLiterals = true;
            this.c1TextBox4.Culture = 0;
            this.c1TextBox4.CurrentTimeZone = true;
            this.c1TextBox4.CustomFormat = "";
            this.c1TextBox4.DataSource = null;
            this.c1TextBox4.DataType = typeof(decimal);
            this.c1TextBox4.DateTimeInput = true;
            this.c1TextBox4.EditMask = null;
            this.c1TextBox4.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBox4, "c1TextBox4");
            this.c1TextBox4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox4.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBox4.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox4.MaxLength = 32767;
            this.c1TextBox4.Multiline = false;
            this.c1TextBox4.Name = "c1TextBox4";
            this.c1TextBox4.NullText = "";
            this.c1TextBox4.PasswordChar = '\0';
            this.c1TextBox4.PovinnePole = false;
            this.c1TextBox4.ReadOnly = true;
            this.c1TextBox4.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.c1TextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.c1TextBox4.TrimEnd = true;
            this.c1TextBox4.TrimStart = false;
            this.c1TextBox4.UserCultureOverride = true;
            this.c1TextBox4.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBox4.WordWrap = true;
            // 
            // c1TextBox5
            // 
            this.c1TextBox5.AcceptsTab = false;
            this.c1TextBox5.AllowDbNull = true;
            this.c1TextBox5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.c1TextBox5.CaseSensitive = false;
            this.c1TextBox5.CopyWithLiterals = true;
            this.c1TextBox5.Culture = 0;
            this.c1TextBox5.CurrentTimeZone = true;
            this.c1TextBox5.CustomFormat = "";
            this.c1TextBox5.DataSource = null;
            this.c1TextBox5.DataType = typeof(decimal);
            this.c1TextBox5.DateTimeInput = true;
            this.c1TextBox5.EditMask = null;
            this.c1TextBox5.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBox5, "c1TextBox5");
            this.c1TextBox5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox5.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBox5.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox5.MaxLength = 32767;
            this.c1TextBox5.Multiline = false;
            this.c1TextBox5.Name = "c1TextBox5";
            this.c1TextBox5.NullText = "";
            this.c1TextBox5.PasswordChar = '\0';
            this.c1TextBox5.PovinnePole = false;
            this.c1TextBox5.ReadOnly = true;
            this.c1TextBox5.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.c1TextBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.c1TextBox5.TrimEnd = true;
            this.c1TextBox5.TrimStart = false;
            this.c1TextBox5.UserCultureOverride = true;
            this.c1TextBox5.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBox5.WordWrap = true;
            // 
            // c1TextBox6
            // 
            this.c1TextBox6.AcceptsTab = false;
            this.c1TextBox6.AllowDbNull = true;
            this.c1TextBox6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(125)))), ((int)(((byte)(178)))));
            this.c1TextBox6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(177)))), ((int)(((byte)(199)))));
            this.c1TextBox6.BorderWidth = 2;
            this.c1TextBox6.CaseSensitive = false;
            this.c1TextBox6.CopyWithLiterals = true;
            this.c1TextBox6.Culture = 0;
            this.c1TextBox6.CurrentTimeZone = true;
            this.c1TextBox6.CustomFormat = "";
            this.c1TextBox6.DataSource = null;
            this.c1TextBox6.DataType = typeof(decimal);
            this.c1TextBox6.DateTimeInput = true;
            this.c1TextBox6.EditMask = null;
            this.c1TextBox6.EmptyAsNull = false;
            resources.ApplyResources(this.c1TextBox6, "c1TextBox6");
            this.c1TextBox6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox6.FormatType = C1.Win.C1Input.FormatTypeEnum.StandardNumber;
            this.c1TextBox6.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.c1TextBox6.MaxLength = 32767;
            this.c1TextBox6.Multiline = false;
            this.c1TextBox6.Name = "c1TextBox6";
            this.c1TextBox6.NullText = "";
            this.c1TextBox6.PasswordChar = '\0';
            this.c1TextBox6.PovinnePole = false;
            this.c1TextBox6.ReadOnly = true;
            this.c1TextBox6.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.c1TextBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.c1TextBox6.TrimEnd = true;
            this.c1TextBox6.TrimStart = false;
            this.c1TextBox6.UserCultureOverride = true;
            this.c1TextBox6.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.c1TextBox6.WordWrap = true;
            // 
            // lCelkova
            // 
            resources.ApplyResources(this.lCelkova, "lCelkova");
            this.lCelkova.Name = "lCelkova";
            // 
            // lDPH
            // 
            resources.ApplyResources(this.lDPH, "lDPH");
            this.lDPH.Name = "lDPH";
            // 
            // lCelkSDPH
            // 
            resources.ApplyResources(this.lCelkSDPH, "lCelkSDPH");
            this.lCelkSDPH.Name = "lCelkSDPH";
            // 
            // ucAutoLookVypracoval
            // 
            this.ucAutoLookVypracoval.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookVypracoval.ExpressionFilter = "k_uroven = (select max(uroven) from c_typy_utvaru)";
            this.ucAutoLookVypracoval.FirstBoxWidth = 112;
            resources.ApplyResources(this.ucAutoLookVypracoval, "ucAutoLookVypracoval");
            this.ucAutoLookVypracoval.Name = "ucAutoLookVypracoval";
            this.ucAutoLookVypracoval.ReadOnly = false;
            this.ucAutoLookVypracoval.SecondTextBoxVisible = true;
            this.ucAutoLookVypracoval.SecondTextExpression = "nazev";
            this.helpProvider1.SetShowHelp(this.ucAutoLookVypracoval, ((bool)(resources.GetObject("ucAutoLookVypracoval.ShowHelp"))));
            this.ucAutoLookVypracoval.typCiselniku = TypCiselnika.Pracovnici;
            this.ucAutoLookVypracoval.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookVypracoval_OnThreeDotButtonClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider1.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // dropDownCenabezDPH
            // 
            this.dropDownCenabezDPH.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownCenabezDPH.ActionIcon")));
            this.dropDownCenabezDPH.Controls.Add(this.c1TextBox4);
            this.dropDownCenabezDPH.Controls.Add(this.c1TextBox6);
            this.dropDownCenabezDPH.Controls.Add(this.lCelkova);
            this.dropDownCenabezDPH.Controls.Add(this.lDPH);
            this.dropDownCenabezDPH.Controls.Add(this.c1TextBox5);
            this.dropDownCenabezDPH.Controls.Add(this.lCelkSDPH);
            this.dropDownCenabezDPH.Controls.Add(this.labelkc);
            resources.ApplyResources(this.dropDownCenabezDPH, "dropDownCenabezDPH");
            this.dropDownCenabezDPH.ExpandedHeight = 136;
            this.dropDownCenabezDPH.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("dropDownCenabezDPH.ExpandIcon")));
            this.dropDownCenabezDPH.Name = "dropDownCenabezDPH";
            this.helpProvider1.SetShowHelp(this.dropDownCenabezDPH, ((bool)(resources.GetObject("dropDownCenabezDPH.ShowHelp"))));
            // 
            // labelkc
            // 
            this.labelkc.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelkc, "labelkc");
            this.labelkc.Name = "labelkc";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lZnacka);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider1.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider1.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lPopis);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider1.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lDatumVyst);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.helpProvider1.SetShowHelp(this.panel4, ((bool)(resources.GetObject("panel4.ShowHelp"))));
            // 
            // panel5
            // 
            this.tableLayoutPanel.SetColumnSpan(this.panel5, 2);
            this.panel5.Controls.Add(this.textBoxZnacka);
            this.panel5.Controls.Add(this.ucAutoLookVypracoval);
            this.panel5.Controls.Add(this.lVypracoval);
            this.panel5.Controls.Add(this.chbUzavren);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.helpProvider1.SetShowHelp(this.panel5, ((bool)(resources.GetObject("panel5.ShowHelp"))));
            // 
            // panel6
            // 
            this.tableLayoutPanel.SetColumnSpan(this.panel6, 2);
            this.panel6.Controls.Add(this.textBoxNazev);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            this.helpProvider1.SetShowHelp(this.panel6, ((bool)(resources.GetObject("panel6.ShowHelp"))));
            // 
            // panel7
            // 
            this.tableLayoutPanel.SetColumnSpan(this.panel7, 2);
            this.panel7.Controls.Add(this.textBoxPopis);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            this.helpProvider1.SetShowHelp(this.panel7, ((bool)(resources.GetObject("panel7.ShowHelp"))));
            // 
            // panel8
            // 
            this.tableLayoutPanel.SetColumnSpan(this.panel8, 2);
            this.panel8.Controls.Add(this.dtpVystaveni);
            this.panel8.Controls.Add(this.lDatumschvaleni);
            this.panel8.Controls.Add(this.dtPDatumSChvaleni);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            this.helpProvider1.SetShowHelp(this.panel8, ((bool)(resources.GetObject("panel8.ShowHelp"))));
            // 
            // lDatumschvaleni
            // 
            resources.ApplyResources(this.lDatumschvaleni, "lDatumschvaleni");
            this.lDatumschvaleni.Name = "lDatumschvaleni";
            // 
            // dtPDatumSChvaleni
            // 
            this.dtPDatumSChvaleni.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtPDatumSChvaleni.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dtPDatumSChvaleni.Checked = true;
            this.dtPDatumSChvaleni.CustomFormat = null;
            resources.ApplyResources(this.dtPDatumSChvaleni, "dtPDatumSChvaleni");
            this.dtPDatumSChvaleni.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.dtPDatumSChvaleni.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtPDatumSChvaleni.Name = "dtPDatumSChvaleni";
            this.dtPDatumSChvaleni.NullValue = " ";
            this.dtPDatumSChvaleni.PovinnePole = false;
            this.dtPDatumSChvaleni.ReadOnly = false;
            this.dtPDatumSChvaleni.Value = new System.DateTime(2014, 10, 22, 8, 54, 31, 978);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // aspeDescriptionDDP1
            // 
            this.aspeDescriptionDDP1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeDescriptionDDP1.ActionIcon")));
            this.aspeDescriptionDDP1.Container = false;
            resources.ApplyResources(this.aspeDescriptionDDP1, "aspeDescriptionDDP1");
            this.aspeDescriptionDDP1.ExpandedHeight = 136;
            this.aspeDescriptionDDP1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeDescriptionDDP1.ExpandIcon")));
            this.aspeDescriptionDDP1.Name = "aspeDescriptionDDP1";
            this.aspeDescriptionDDP1.PovinnePole = false;
            this.aspeDescriptionDDP1.TextColor = System.Drawing.SystemColors.WindowText;
            this.aspeDescriptionDDP1.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.aspeDescriptionDDP1, 2, 4);
            this.tableLayoutPanel.Controls.Add(this.panel3, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.panel4, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.panel5, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.panel6, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.panel7, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.panel8, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.dropDownCenabezDPH, 1, 4);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // panelMain
            // 
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Controls.Add(this.tableLayoutPanel);
            this.panelMain.Name = "panelMain";
            // 
            // ZmenaStavbyUdaje
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelMain);
            this.Name = "ZmenaStavbyUdaje";
            this.Load += new System.EventHandler(this.ZmenaStavbyUdaje_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dtpVystaveni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox6)).EndInit();
            this.dropDownCenabezDPH.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtPDatumSChvaleni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.tableLayoutPanel.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
