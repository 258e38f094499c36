/*
 * A WinForms user control that shows and edits one order's fields. The data lives in two datasets
 * owned by the parent object that is set through _hlavni: the r_zakazky row of _dsUdajeSave and
 * the first row of _dsUdajeSaveVar. ZobrazAktualniData fills the controls from those rows while
 * the inicializace flag is set, so the change handlers do not mark the parent as edited, and
 * UpdateUdajeDoDataSetu writes the control values back into the same rows. Edit handlers report
 * changes to the parent through AktivujJeZmena or AktivujJeZmenaVar, keep the start date no later
 * than the end date, check the eight-character person codes, and pass date and financing changes
 * on to the parent. Two child controls on other tabs share the same parent and reload from
 * _dsUdajeSave whenever their tab is entered. _hlavni must be set before loading, because most
 * methods read hlavni.
 */
using AspeClient.modulCiselniky;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using AspeClient.modulCiselniky.pgs;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    public partial class UdajeZakazka_TELDAREL : UserControl
    {
        /// <summary>
        /// Both hlavni and Hlav are assigned only in the _hlavni setter, so they always refer to
        /// the same object; the getter returns Hlav.
        /// </summary>
        AspeClient.modulAspe.UdajeZakazka hlavni;
        AspeClient.modulAspe.UdajeZakazka Hlav;
        /// <summary>
        /// True for the whole of ZobrazAktualniData. Basic_Changed, NastavFinancovanie and
        /// cBFinancovanie_SelectedIndexChanged check it, so values written while loading do not
        /// count as user edits.
        /// </summary>
        bool inicializace;
        /// <summary>
        /// Baseline financing-type index, taken from the last load or from NastavFinancovanie.
        /// Leaving a type above 0 is judged against this value, both for the confirmation prompt
        /// and for deleting phases on save.
        /// </summary>
        int pouzivatEUFondy = 0;
        /// <summary>
        /// Collects the warnings raised during one load, one per line, and shows them together in a
        /// single message box at the end of ZobrazAktualniData.
        /// </summary>
        string STRUpozortneni = string.Empty;
        public UdajeZakazka_TELDAREL()
        {
            // The control only has designer defaults here; it needs _hlavni and a call to
            // ZobrazAktualniData before it shows real data.
            InitializeComponent();
        }
        
        /// <summary>
        /// Lets the parent set the financing type. During this control's own load it does nothing.
        /// While the parent is initialising it records selectItemn as the new baseline but leaves
        /// the combo alone. Otherwise it moves the combo, which raises
        /// cBFinancovanie_SelectedIndexChanged with pouzivatEUFondy already equal to the new index.
        /// </summary>
        public void NastavFinancovanie(int selectItemn)
        {
            if (inicializace)
                return;
            pouzivatEUFondy = selectItemn;
            if (hlavni._boolProbihaInicializace) { return; }
            this.cBFinancovanie.SelectedIndex = selectItemn;
        }

        /// <summary>
        /// Reloads every field from the parent's datasets: it clears the form, rebuilds both combo
        /// lists, then copies the stored values in. A DBNull value becomes an empty text, an
        /// unchecked box or today's date.
        /// </summary>
        public void ZobrazAktualniData()
        {
            inicializace = true;
            STRUpozortneni = string.Empty;
            VycistiForm();
            cBFinancovanie.Visible = true;
            labelFinancovani.Visible = true;
            // The list is rebuilt on every load so that repeated loads do not add the entries
            // twice.
            cBFinancovanie.Items.Clear();
            // Items are added in dtVyctoveTypy row order, so a stored typ_teldarel_faze is a
            // position in that table, not a key.
            foreach (System.Data.DataRow vet in hlavni.dtVyctoveTypy.Rows)
            {
                cBFinancovanie.Items.Add(vet["popis"].ToString().Trim());
            }
            // The stored value is used as an index only when the cell holds a boxed int; DBNull
            // gives 0. The value becomes both the selection and the baseline. For example, a
            // stored 2 selects the third row of dtVyctoveTypy and sets pouzivatEUFondy to 2. The
            // SelectedIndexChanged raised here returns at once because inicializace is true.
            pouzivatEUFondy = cBFinancovanie.SelectedIndex = hlavni._dsUdajeSave.Tables[0].Rows[0]["typ_teldarel_faze"] is int ? Convert.ToInt32(hlavni._dsUdajeSave.Tables[0].Rows[0]["typ_teldarel_faze"]) : 0;
            // Start, end, contract date and classification code come from the variant dataset; the
            // other fields come from r_zakazky further down.
            DataRow radekVar = hlavni._dsUdajeSaveVar.Tables[0].Rows[0];
            if (radekVar["zahajeni"] != System.DBNull.Value)
            {
                dtpZahajeni.Value = (DateTime)radekVar["zahajeni"];
            }
            else
            {
                // A missing start date is shown as today, because the picker is not left empty
                // here as the contract date is.
                dtpZahajeni.Value = DateTime.Today;
            }
            if (radekVar["dokonceni"] != System.DBNull.Value)
            {
                dtpDokonceni.Value = (DateTime)radekVar["dokonceni"];
            }
            else
            {
                dtpDokonceni.Value = DateTime.Today;
            }
            // Run after both dates are set, so the day count matches the loaded values.
            prepocitajDniVystavby();

            if (radekVar["teldarel_datum_smlouvy"] != System.DBNull.Value)
            {
                dtpDatumSmlouvy.Value = ((DateTime)radekVar["teldarel_datum_smlouvy"]);
            }
            else
            {
                // The contract-date picker accepts DBNull and then shows its NullValue text
                // instead of a date.
                dtpDatumSmlouvy.Value = System.DBNull.Value;
            }
            if (radekVar["teldarel_kod_klasifikace"] != System.DBNull.Value)
            {
                tbKodKlasifikaceStavby.Text = radekVar["teldarel_kod_klasifikace"].ToString();
            }
            else
            {
                tbKodKlasifikaceStavby.Text = "";
            }
            cmbTah.Items.Clear();
            // The route list is fetched again on every load. If the call returns null, the user is
            // told and the list stays empty.
            System.Data.DataSet dsTahy = (GlobalObj.modulAspeI.NactiNDStahy());
            if (dsTahy != null)
            {
                foreach (DataRow vet in dsTahy.Tables[0].Rows)
                {
                    cmbTah.Items.Add(vet["tah"]);
                }
            }
            else
            {
                MessageBox.Show(StringResource.GetString("strTahyNenacteny"), StringResource.GetString("strInfo"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // From here on radekVar points at the r_zakazky row of _dsUdajeSave, not at the
            // variant row.
            radekVar = hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0];
            if (radekVar["teldarel_natura2000"] != System.DBNull.Value)
            {
                // Any non-null value that is not a bool is shown as unchecked.
                if (radekVar["teldarel_natura2000"] is bool)
                {
                    cbNatura2000.Checked = (bool)radekVar["teldarel_natura2000"];
                }
                else
                {
                    cbNatura2000.Checked = false;
                }
            }
            else
            {
                cbNatura2000.Checked = false;
            }
            if (radekVar["teldarel_tah"] != System.DBNull.Value)
            {
                cmbTah.Text = radekVar["teldarel_tah"].ToString();
            }
            else
            {
                cmbTah.Text = "";
            }
            if (radekVar["teldarel_tah_poradi"] != System.DBNull.Value)
            {
                tbPoradiVTahu.Text = radekVar["teldarel_tah_poradi"].ToString();
            }
            else
            {
                tbPoradiVTahu.Text = "";
            }
            if (radekVar["teldarel_priorita"] != System.DBNull.Value)
            {
                tbPriorita.Text = radekVar["teldarel_priorita"].ToString();
            }
            else
            {
                tbPriorita.Text = "";
            }
            if (radekVar["teldarel_c_stavby_ris"] != System.DBNull.Value)
            {
                tbRIS.Text = radekVar["teldarel_c_stavby_ris"].ToString();
            }
            else
            {
                tbRIS.Text = "";
            }
            if (radekVar["teldarel_ppp"] != System.DBNull.Value)
            {
                if ((bool)radekVar["teldarel_ppp"])
                {
                    rdbPPPAno.Checked = true;
                }
                else
                {
                    rdbPPPNe.Checked = true;
                }
            }
            else
            {
                // With no stored value, neither option is selected. On save, that leaves
                // teldarel_ppp unchanged.
                rdbPPPAno.Checked = false;
                rdbPPPNe.Checked = false;
            }
            if (radekVar["k_teldarel_ESD"] != System.DBNull.Value)
            {
                // The shown name is read from the first row of the partner table, not looked up by
                // the stored key. If that table is missing or empty, the box keeps the empty text
                // set by VycistiForm.
                if (hlavni._dsUdajeSave.Tables["partner"] != null && (hlavni._dsUdajeSave.Tables["partner"].Rows.Count) > 0)
                {
                    ALUTB_ESD.likeTextBox.Text = hlavni._dsUdajeSave.Tables["partner"].Rows[0]["nazev"].ToString().Trim();
                }
            }
            else
            {
                ALUTB_ESD.likeTextBox.Text = "";
            }
            if (radekVar["teldarel_usneseni"] != System.DBNull.Value)
            {
                DDDPPopis.Text = radekVar["teldarel_usneseni"].ToString();
            }
            else
            {
                DDDPPopis.Text = "";
            }
            if (radekVar["teldarel_valorizace_rok"] != System.DBNull.Value)
            {
                tbValorizaceRok.Text = radekVar["teldarel_valorizace_rok"].ToString();
            }
            else
            {
                tbValorizaceRok.Text = "";
            }
            if (radekVar["teldarel_valorizace_proc"] != System.DBNull.Value)
            {
                tbValorizaceProc.Text = radekVar["teldarel_valorizace_proc"].ToString();
            }
            else
            {
                tbValorizaceProc.Text = "";
            }
            if (radekVar["teldarel_HIS"] != System.DBNull.Value)
            {
                tBHIS.Text = radekVar["teldarel_HIS"].ToString();
            }
            else
            {
                tBHIS.Text = "";
            }
            // A stored code whose length is not exactly 8 is still shown but adds a warning. For
            // example, a 7-character HIS gives one warning line, and UpdateUdajeDoDataSetu would
            // later store it as an empty string unless the user corrects it.
            if (!String.IsNullOrEmpty(tBHIS.Text) && tBHIS.Text.Length != 8)
            {
                if (STRUpozortneni == "")
                    STRUpozortneni = string.Format(StringResource.GetString("strJinaMaska"), "HIS");
                else
                    STRUpozortneni = STRUpozortneni + "\n" + string.Format(StringResource.GetString("strJinaMaska"), "HIS");
            }
            if (radekVar["teldarel_HIP"] != System.DBNull.Value)
            {
                tBHIP.Text = radekVar["teldarel_HIP"].ToString();
            }
            else
            {
                tBHIP.Text = "";
            }
            if (!String.IsNullOrEmpty(tBHIP.Text) && tBHIP.Text.Length != 8)
            {
                if (STRUpozortneni == "")
                    STRUpozortneni = string.Format(StringResource.GetString("strJinaMaska"), "HIP");
                else
                    STRUpozortneni = STRUpozortneni + "\n" + string.Format(StringResource.GetString("strJinaMaska"), "HIP");
            }
            if (radekVar["teldarel_ISP"] != System.DBNull.Value)
            {
                tBISP.Text = radekVar["teldarel_ISP"].ToString();
            }
            else
            {
                tBISP.Text = "";
            }
            if (!String.IsNullOrEmpty(tBISP.Text) && tBISP.Text.Length != 8)
            {
                // The warning for tBISP uses the name "ISD", the same as that box's Tag, so
                // messages from loading and from validation match.
                if (STRUpozortneni == "")
                    STRUpozortneni = string.Format(StringResource.GetString("strJinaMaska"), "ISD");
                else
                    STRUpozortneni = STRUpozortneni + "\n" + string.Format(StringResource.GetString("strJinaMaska"), "ISD");
            }
            if (radekVar["teldarel_MPV"] != System.DBNull.Value)
            {
                tBMPV.Text = radekVar["teldarel_MPV"].ToString();
            }
            else
            {
                tBMPV.Text = "";
            }
            if (!String.IsNullOrEmpty(tBMPV.Text) && tBMPV.Text.Length != 8)
            {
                if (STRUpozortneni == "")
                    STRUpozortneni = string.Format(StringResource.GetString("strJinaMaska"), "MPV");
                else
                    STRUpozortneni = STRUpozortneni + "\n" + string.Format(StringResource.GetString("strJinaMaska"), "MPV");
            }
            if (radekVar["teldarel_MPV2"] != System.DBNull.Value)
            {
                tBMPV2.Text = radekVar["teldarel_MPV2"].ToString();
            }
            else
            {
                tBMPV2.Text = "";
            }
            if (!String.IsNullOrEmpty(tBMPV2.Text) && tBMPV2.Text.Length != 8)
            {
                if (STRUpozortneni == "")
                    STRUpozortneni = string.Format(StringResource.GetString("strJinaMaska"), "MPV2");
                else
                    STRUpozortneni = STRUpozortneni + "\n" + string.Format(StringResource.GetString("strJinaMaska"), "MPV2");
            }
            if (radekVar["teldarel_MPV3"] != System.DBNull.Value)
            {
                tBMPV3.Text = radekVar["teldarel_MPV3"].ToString();
            }
            else
            {
                tBMPV3.Text = "";
            }
            if (!String.IsNullOrEmpty(tBMPV3.Text) && tBMPV3.Text.Length != 8)
            {
                if (STRUpozortneni == "")
                    STRUpozortneni = string.Format(StringResource.GetString("strJinaMaska"), "MPV3");
                else
                    STRUpozortneni = STRUpozortneni + "\n" + string.Format(StringResource.GetString("strJinaMaska"), "MPV3");
            }
            if (radekVar["teldarel_MPV4"] != System.DBNull.Value)
            {
                tBMPV4.Text = radekVar["teldarel_MPV4"].ToString();
            }
            else
            {
                tBMPV4.Text = "";
            }
            if (!String.IsNullOrEmpty(tBMPV4.Text) && tBMPV4.Text.Length != 8)
            {
                if (STRUpozortneni == "")
                    STRUpozortneni = string.Format(StringResource.GetString("strJinaMaska"), "MPV4");
                else
                    STRUpozortneni = STRUpozortneni + "\n" + string.Format(StringResource.GetString("strJinaMaska"), "MPV4");
            }
            // This sets DDDPPopis from the same column as the earlier block, so the result does
            // not change.
            if (radekVar["teldarel_usneseni"] != System.DBNull.Value)
            {
                DDDPPopis.Text = radekVar["teldarel_usneseni"].ToString();
            }
            else
            {
                DDDPPopis.Text = "";
            }
            if (radekVar["teldarel_pfh_vyjadreni"] != System.DBNull.Value)
            {
                DDDPVyjKPlneFinHar.Text = radekVar["teldarel_pfh_vyjadreni"].ToString();
            }
            else
            {
                DDDPVyjKPlneFinHar.Text = "";
            }
            if (radekVar["teldarel_komentar"] != System.DBNull.Value)
            {
                DDDPKomentar.Text = radekVar["teldarel_komentar"].ToString();
            }
            else
            {
                DDDPKomentar.Text = "";
            }
            // All collected warnings appear in one box; for example, two codes of wrong length
            // produce a two-line message.
            if (STRUpozortneni.Length > 0)
                MessageBox.Show(STRUpozortneni);
            // The preparation-status child is refreshed on every load as well as on entering its
            // tab.
            InitStavPrip();
            // The flag is cleared only after the child has loaded, so events raised up to this
            // point never mark the parent as changed.
            inicializace = false;
        }
        

        /// <summary>
        /// Resets the editable fields to an empty state; the two main date pickers get today's date
        /// rather than staying empty. It leaves the financing combo, the PPP options, the
        /// valorisation boxes and DDDPPopis alone. When called outside a load, the text changes
        /// fire Basic_Changed and mark the parent as changed.
        /// </summary>
        public void VycistiForm()
        {
            dtpZahajeni.Value = DateTime.Today;
            dtpDokonceni.Value = DateTime.Today;
            dtpDatumSmlouvy.Value = System.DBNull.Value;
            tbDniVystavby.Text = "";
            cmbTah.Text = "";
            tbPoradiVTahu.Text = "";
            DDDPKomentar.Text = "";
            DDDPVyjKPlneFinHar.Text = "";
            cbNatura2000.Checked = false;
            tbPriorita.Text = "";
            tbRIS.Text = "";
            tBHIS.Text = "";
            tBHIP.Text = "";
            tBISP.Text = "";
            tBMPV.Text = "";
            tBMPV2.Text = "";
            tBMPV3.Text = "";
            tBMPV4.Text = "";
            tbKodKlasifikaceStavby.Text = "";
            this.ALUTB_ESD.likeTextBox.Text = "";
        }
        

        /// <summary>
        /// Copies the control values into the parent's in-memory rows without saving anything to
        /// the server. Numeric fields are taken from IntValue or DecimalValue rather than from the
        /// text. Person codes of wrong length are written as empty strings, and for every code
        /// except HIS the box is cleared as well.
        /// </summary>
        public void UpdateUdajeDoDataSetu()
        {
            DataRow radekSave = hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0];
            radekSave["teldarel_natura2000"] = cbNatura2000.Checked;
            radekSave["teldarel_komentar"] = DDDPKomentar.Text;
            radekSave["teldarel_pfh_vyjadreni"] = DDDPVyjKPlneFinHar.Text;
            radekSave["teldarel_tah"] = cmbTah.Text;
            radekSave["teldarel_c_stavby_ris"] = tbRIS.Text;
            radekSave["teldarel_usneseni"] = DDDPPopis.Text;
            radekSave["teldarel_tah_poradi"] = tbPoradiVTahu.IntValue;
            radekSave["teldarel_priorita"] = tbPriorita.IntValue;
            radekSave["teldarel_valorizace_rok"] = tbValorizaceRok.IntValue;
            // Only the percentage box allows decimals, so it is read through DecimalValue; the
            // other numeric boxes go through IntValue.
            radekSave["teldarel_valorizace_proc"] = tbValorizaceProc.DecimalValue;
            // The stored type is the combo index. Index 0 means teldarel_EUfondy = 0 and any other
            // index means 1. Going from a loaded type above 0 to 0 deletes the variant's phases
            // through SmazFazeZPaFA. pouzivatEUFondy changes only on load or in
            // NastavFinancovanie, so the comparison is against that value, not the previous
            // selection.
            if (cBFinancovanie.SelectedIndex >= 0)
            {
                radekSave["typ_teldarel_faze"] = cBFinancovanie.SelectedIndex;
                if (cBFinancovanie.SelectedIndex == 0)
                {
                    if (pouzivatEUFondy > 0)
                    {
                        ModulASPESpravce.SmazFazeZPaFA(hlavni._iKodVarianty);
                    }
                    radekSave["teldarel_EUfondy"] = 0;
                }
                else
                {
                    radekSave["teldarel_EUfondy"] = 1;
                }
            }
            else
            {
                // With no selection, type 0 and no EU funds are stored, and no phases are deleted.
                radekSave["typ_teldarel_faze"] = 0;
                radekSave["teldarel_EUfondy"] = 0;
            }
            // If neither PPP option is checked, the existing teldarel_ppp value is kept.
            if (rdbPPPAno.Checked)
            {
                radekSave["teldarel_ppp"] = true;
            }
            if (rdbPPPNe.Checked)
            {
                radekSave["teldarel_ppp"] = false;
            }
            // Only a code of exactly 8 characters is stored; any other length, including empty,
            // stores an empty string rather than DBNull.
            if (tBHIS.Text.Length == 8)
            {
                radekSave["teldarel_HIS"] = tBHIS.Text;
            }
            else
            {
                radekSave["teldarel_HIS"] = "";
            }
            if (tBHIP.Text.Length == 8)
            {
                radekSave["teldarel_HIP"] = tBHIP.Text;
            }
            else
            {
                // Clearing the box raises TextChanged. With inicializace false, Basic_Changed then
                // marks the parent as changed during the save.
                tBHIP.Text = "";
                radekSave["teldarel_HIP"] = "";
            }
            if (tBISP.Text.Length == 8)
            {
                radekSave["teldarel_ISP"] = tBISP.Text;
            }
            else
            {
                tBISP.Text = "";
                radekSave["teldarel_ISP"] = "";
            }
            if (tBMPV.Text.Length == 8)
            {
                radekSave["teldarel_MPV"] = tBMPV.Text;
            }
            else
            {
                tBMPV.Text = "";
                radekSave["teldarel_MPV"] = "";
            }
            if (tBMPV2.Text.Length == 8)
            {
                radekSave["teldarel_MPV2"] = tBMPV2.Text;
            }
            else
            {
                tBMPV2.Text = "";
                radekSave["teldarel_MPV2"] = "";
            }
            if (tBMPV3.Text.Length == 8)
            {
                radekSave["teldarel_MPV3"] = tBMPV3.Text;
            }
            else
            {
                tBMPV3.Text = "";
                radekSave["teldarel_MPV3"] = "";
            }
            if (tBMPV4.Text.Length == 8)
            {
                radekSave["teldarel_MPV4"] = tBMPV4.Text;
            }
            else
            {
                tBMPV4.Text = "";
                radekSave["teldarel_MPV4"] = "";
            }

            // The dates and the contract fields go into the variant row, mirroring where
            // ZobrazAktualniData read them from.
            DataRow radekVar = hlavni._dsUdajeSaveVar.Tables[0].Rows[0];
            // ValueIsDbNull tells an empty picker apart from one holding a date, so an empty
            // picker stores DBNull.
            if (!dtpZahajeni.ValueIsDbNull)
            {
                radekVar["zahajeni"] = dtpZahajeni.Value;
            }
            else
            {
                radekVar["zahajeni"] = System.DBNull.Value;
            }
            if (!dtpDokonceni.ValueIsDbNull)
            {
                radekVar["dokonceni"] = dtpDokonceni.Value;
            }
            else
            {
                radekVar["dokonceni"] = System.DBNull.Value;
            }


            if ((dtpDatumSmlouvy.Value) != null)
            {
                radekVar["teldarel_datum_smlouvy"] = dtpDatumSmlouvy.Value;
            }
            else
            {
                radekVar["teldarel_datum_smlouvy"] = System.DBNull.Value;
            }
            if (tbKodKlasifikaceStavby.Text != null)
            {
                radekVar["teldarel_kod_klasifikace"] = tbKodKlasifikaceStavby.Text;
            }
            else
            {
                radekVar["teldarel_kod_klasifikace"] = System.DBNull.Value;
            }
        }

        /// <summary>
        /// Counts construction days inclusively, using only the date parts. For example, a start on
        /// the 1st and an end on the 3rd of the same month give 2 + 1 = 3. If either picker is
        /// empty, the previous text stays.
        /// </summary>
        public void prepocitajDniVystavby()
        {
            if (!dtpZahajeni.ValueIsDbNull && !dtpDokonceni.ValueIsDbNull)
            {
                tbDniVystavby.Text = (((DateTime)dtpDokonceni.Value).Date).Subtract(((DateTime)dtpZahajeni.Value).Date).TotalDays + 1 + "";
            }

        }

        /// <summary>
        /// Creates the preparation-status child if it is missing and adds it to its tab if it is
        /// not there. It then gives the child the same parent and loads it from _dsUdajeSave, so
        /// each call reloads the child from the dataset.
        /// </summary>
        private void InitStavPrip()
        {
            if (udajeZakazka_TELDAREL_StavPrip1 == null)
            {
                udajeZakazka_TELDAREL_StavPrip1 = new UdajeZakazka_TELDAREL_StavPrip();
            }
            if (!(tpStavPripravy.Controls.Contains(udajeZakazka_TELDAREL_StavPrip1)))
            {
                tpStavPripravy.Controls.Add(udajeZakazka_TELDAREL_StavPrip1);
            }

            this.udajeZakazka_TELDAREL_StavPrip1.Name = "udajeZakazka_TELDAREL_StavPrip1";
            // The _hlavni getter returns Hlav, which is the same object as hlavni.
            this.udajeZakazka_TELDAREL_StavPrip1._hlavni = _hlavni;

            udajeZakazka_TELDAREL_StavPrip1.ZobrazAktualniData(hlavni._dsUdajeSave);
        }

        /// <summary>
        /// Shared TextChanged and CheckedChanged handler for most editable controls. The start and
        /// end pickers use Validated handlers instead, the financing combo and the partner box have
        /// their own handlers, and tbDniVystavby has none. It marks the order data as changed only
        /// outside a load.
        /// </summary>
        private void Basic_Changed(object sender, System.EventArgs e)
        {
            if (!inicializace)
            {
                hlavni.AktivujJeZmena(true);
            }
        }

        /// <summary>
        /// Shared validation for the seven person-code boxes; each box's Tag supplies the name used
        /// in messages. An empty box passes. Exactly 8 characters triggers a server lookup, and if
        /// the code is not found, answering No keeps focus in the box. Any other length shows a
        /// message and clears the box without cancelling, so with "1234" the box is emptied and
        /// focus moves on.
        /// </summary>
        private void responsiblePersons_Validating(object sender, CancelEventArgs e)
        {
            AspeIntegerTextBox tb = (AspeIntegerTextBox)sender;
            if (!String.IsNullOrEmpty(tb.Text))
            {
                if (tb.Text.Length == 8)
                {
                    // The wait cursor covers the server round trip of NajdiUIDvAD. It is reset
                    // before the question is shown and again after the check.
                    Cursor.Current = Cursors.WaitCursor;
                    if ((tb.Text.Trim() != String.Empty) && (AspeClient.Tools.SdileneObjekty.AspeServer.NajdiUIDvAD(tb.Text.Trim()) == false))
                    {
                        Cursor.Current = Cursors.Default;
                        if (MessageBox.Show(string.Format(StringResource.GetString("strNenivAD"), tb.Tag), "", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            e.Cancel = true;
                        }
                    }
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    MessageBox.Show(string.Format(StringResource.GetString("strJinaMaska"), tb.Tag));
                    tb.Text = "";
                }
            }
        }

        /// <summary>
        /// Changing the financing type is ignored while the panel is loading. Index 0, or no
        /// selection, counts as "no EU funds". Leaving a type above 0 needs confirmation only when
        /// existujiNaStavbeZPNeboVar reports data for the variant. Answering No restores
        /// pouzivatEUFondy. That re-enters this handler with the restored index, so
        /// zmenaTELDAREL_EU_Fondy runs twice, both times with the restored index.
        /// </summary>
        private void cBFinancovanie_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (inicializace)
                return;
            // Index 0 and no selection (-1) are both treated as "no EU funds".
            if (cBFinancovanie.SelectedIndex < 1)
            {
                hlavni._zak.VratVlastnost("typ_teldarel_faze");
                // When the baseline is already 0, moving to 0 or -1 does not mark the parent as
                // changed.
                if (pouzivatEUFondy > 0)
                {
                    if (ModulASPESpravce.existujiNaStavbeZPNeboVar(hlavni._iKodVarianty))
                    {
                        if (MessageBox.Show(StringResource.GetString("strAkceStavby"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            hlavni.AktivujJeZmena(true);
                        }
                        else
                        {
                            this.cBFinancovanie.SelectedIndex = pouzivatEUFondy;
                        }
                    }
                    else
                    { hlavni.AktivujJeZmena(true); }
                }
            }
            else
            {
                // Any type above 0 marks the parent as changed without confirmation.
                hlavni.AktivujJeZmena(true);
            }
            // The parent always gets the final index, which can be -1 when nothing is selected.
            hlavni.zmenaTELDAREL_EU_Fondy(cBFinancovanie.SelectedIndex, true);
        }

        /// <summary>
        /// Runs after the start date is edited and keeps the start no later than the end; the
        /// comparison uses the full DateTime values. For a variant where _boolJeFiktivniVar is
        /// true, the end date is moved up to the start. Otherwise the start is restored from
        /// _dsUdajeVar (or today) and an error is shown. An emptied start is restored the same way,
        /// and in that case nothing is passed on to the parent.
        /// </summary>
        private void dtpZahajeni_Validated(object sender, System.EventArgs e)
        {
            // Handlers do nothing while the parent is initialising, so setting values in code
            // during its setup triggers no checks.
            if (hlavni._boolProbihaInicializace) { return; }
            if (!(dtpZahajeni.ValueIsDbNull))
            {
                if (System.DateTime.Compare((DateTime)dtpZahajeni.Value, (DateTime)dtpDokonceni.Value) > 0)
                {
                    if (hlavni._boolJeFiktivniVar)
                    {
                        dtpDokonceni.Value = dtpZahajeni.Value;
                    }
                    else
                    {
                        String strMessage = StringResource.GetString("strDatumJeVetsiNez");
                        String strCaption = "Aspe";
                        if (hlavni._dsUdajeVar.Tables[0].Rows[0]["zahajeni"] != System.DBNull.Value)
                        {
                            dtpZahajeni.Value = (DateTime)hlavni._dsUdajeVar.Tables[0].Rows[0]["zahajeni"];
                        }
                        else
                        {
                            dtpZahajeni.Value = DateTime.Today;
                        }
                        dtpDokonceni.MinDate = (DateTime)dtpZahajeni.Value;
                        MessageBoxButtons msgButtons = MessageBoxButtons.OK;
                        MessageBox.Show(strMessage, strCaption, msgButtons, MessageBoxIcon.Error);
                    }
                }
                // Raising the end picker's MinDate to the start keeps the user from picking an end
                // before the start.
                dtpDokonceni.MinDate = (DateTime)dtpZahajeni.Value;
                if (!inicializace)
                {
                    // Start and end belong to the variant, so the variant's change flag is set
                    // rather than the order's.
                    hlavni.AktivujJeZmenaVar(true);
                }
                prepocitajDniVystavby();
                // The parent receives the start date only after it has been checked and the day
                // count updated.
                hlavni.zmenaZahajeni((DateTime)dtpZahajeni.Value);
            }
            else
            {
                String strMessage = "Datum zahájení musí být vyplněn!";
                String strCaption = "Aspe";
                if (hlavni._dsUdajeVar.Tables[0].Rows[0]["zahajeni"] != System.DBNull.Value)
                {
                    dtpZahajeni.Value = (DateTime)hlavni._dsUdajeVar.Tables[0].Rows[0]["zahajeni"];
                }
                else
                {
                    dtpZahajeni.Value = DateTime.Today;
                }
                dtpDokonceni.MinDate = (DateTime)dtpZahajeni.Value;
                MessageBoxButtons msgButtons = MessageBoxButtons.OK;
                MessageBox.Show(strMessage, strCaption, msgButtons, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Mirror of dtpZahajeni_Validated for the end date. An end earlier than the start is
        /// raised to the start for a variant where _boolJeFiktivniVar is true, and otherwise
        /// restored from _dsUdajeVar (or today). This handler does not change any MinDate.
        /// </summary>
        private void dtpDokonceni_Validated(object sender, System.EventArgs e)
        {
            if (hlavni._boolProbihaInicializace) { return; }
            if (!(dtpDokonceni.ValueIsDbNull))
            {
                if (System.DateTime.Compare((DateTime)dtpDokonceni.Value, (DateTime)dtpZahajeni.Value) < 0)
                {
                    if (hlavni._boolJeFiktivniVar)
                    {
                        dtpDokonceni.Value = dtpZahajeni.Value;
                    }
                    else
                    {
                        String strMessage = StringResource.GetString("strDatumJeVetsiNez2");
                        String strCaption = "Aspe";
                        if (hlavni._dsUdajeVar.Tables[0].Rows[0]["dokonceni"] != System.DBNull.Value)
                        {
                            dtpDokonceni.Value = (DateTime)hlavni._dsUdajeVar.Tables[0].Rows[0]["dokonceni"];
                        }
                        else
                        {
                            dtpDokonceni.Value = DateTime.Today;
                        }

                        MessageBoxButtons msgButtons = MessageBoxButtons.OK;
                        MessageBox.Show(strMessage, strCaption, msgButtons, MessageBoxIcon.Error);
                    }
                }
                if (!inicializace)
                {
                    hlavni.AktivujJeZmenaVar(true);
                }
                prepocitajDniVystavby();
                hlavni.zmenaDokonceni((DateTime)dtpDokonceni.Value);
            }
            else
            {
                String strMessage = "Datum dokončení musí být vyplněn!";
                String strCaption = "Aspe";
                if (hlavni._dsUdajeVar.Tables[0].Rows[0]["dokonceni"] != System.DBNull.Value)
                {
                    dtpDokonceni.Value = (DateTime)hlavni._dsUdajeVar.Tables[0].Rows[0]["dokonceni"];
                }
                else
                {
                    dtpDokonceni.Value = DateTime.Today;
                }

                MessageBoxButtons msgButtons = MessageBoxButtons.OK;
                MessageBox.Show(strMessage, strCaption, msgButtons, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the partner list with the stored k_teldarel_ESD preselected. The form is disposed
        /// when the using block ends. The row is updated only on OK with a code that differs from
        /// the stored one and is not -1. For example, stored 15 and picked 15 changes nothing,
        /// while picked 20 stores 20, shows the third column of the chosen record and marks the
        /// order as changed.
        /// </summary>
        private void ALUTB_ESD_OnKodXChanged(object zdroj)
        {
            using (frmCisPartneri ciselnik = new frmCisPartneri())
            {
                Object ktx = null;
                ktx = hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["k_teldarel_ESD"];
                int kodTemp = -1;
                int kod = -1;
                // A DBNull key leaves kod at -1, so the dialog opens without a preselected record.
                if ((ktx != System.DBNull.Value))
                {
                    kod = (int)ktx;
                    kodTemp = kod;
                    ciselnik.pgsCisPartneri1.KodVety = kodTemp;
                }
                if (ciselnik.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    kodTemp = ciselnik.pgsCisPartneri1.KodVety;
                    if (kod != kodTemp && kodTemp != -1)
                    {
                        hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["k_teldarel_ESD"] = kodTemp;
                        ALUTB_ESD.likeTextBox.Text = ciselnik.pgsCisPartneri1.Veta.Table.Rows[0][2].ToString().Trim();
                        hlavni.AktivujJeZmena(true);
                    }
                }
            }
        }

        /// <summary>
        /// Clicking an empty area of a tab moves focus to its layout panel, which makes the
        /// previously focused control run its Validating and Validated handlers.
        /// </summary>
        private void tpZakladni_Click(object sender, EventArgs e)
        {
            this.tableLayoutPanel.Focus();
        }

        private void tpRizikaOpatreni_Click(object sender, EventArgs e)
        {
            this.udajeZakazka_TELDAREL_RizikaOpatreni.TableLayout.Focus();
        }

        private void tpStavPripravy_Click(object sender, EventArgs e)
        {
            this.udajeZakazka_TELDAREL_StavPrip1.TableLayout.Focus();
        }

        /// <summary>
        /// Entering the tab reloads the child from the dataset, with a wait cursor shown during the
        /// load.
        /// </summary>
        private void tpStavPripravy_Enter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            InitStavPrip();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The risks child is reloaded from _dsUdajeSave each time its tab is entered.
        /// </summary>
        private void tpRizikaOpatreni_Enter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            udajeZakazka_TELDAREL_RizikaOpatreni.ZobrazAktualniData(hlavni._dsUdajeSave);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Hidden from the designer and the property grid, so the designer never writes a parent
        /// object into InitializeComponent. The setter also passes the parent to the risks child;
        /// the preparation-status child gets it in InitStavPrip.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public AspeClient.modulAspe.UdajeZakazka _hlavni
        {
            set
            {
                hlavni = value;
                Hlav = value;
                udajeZakazka_TELDAREL_RizikaOpatreni._hlavni = value;
            }
            get
            {
                return Hlav;
            }
        }
    }
}
