/*
 * Builds the parameter page for a report over a range of months. The constructor fills the month
 * and level lists, restores the last From/To month and year from stored configuration (or takes
 * them from a protocol's issue date), and reads a few flags from the enclosing variant and its
 * parent. The report side calls DejParametry, which reads every control into a one-row "Parametry"
 * DataTable. Change handlers on the four period controls write each new value back to
 * configuration, but only after the Nacitase flag, held true for the whole of construction, is
 * cleared.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.ZalozkaVolitelne;

namespace AspeClient.zalozkaParametry
{
	/// <summary>
	/// ucFENMERENSoupisZP
	/// </summary>
    public partial class ucFENMERENSoupisZP : UserControl, IParametrySestavy
	{
		#region INIT
        /// <summary>
        /// Places the header panel and the date/time checkbox on a Volitelne control at fixed
        /// points, moves that control's label1 and comboBox1 into the same column, and returns it
        /// as the extra tab.
        /// </summary>
        public Control GetOptionalTab()
        {
            Volitelne vol = new Volitelne();
            vol.pridejControl(asPanel_Zhotovitel_v_zahlavi, new Point(16, 16));
            vol.pridejControl(cb_tisk_datum_cas, new Point(194, 61));
            vol.label1.Location = new Point(194, 16);
            vol.comboBox1.Location = new Point(194, 33);
            return vol;
        }
		/// <summary>
		/// True while the constructor runs; the four period change handlers return early while it
		/// is set, so loading the stored or default period does not write it straight back to
		/// configuration.
		/// </summary>
		private bool Nacitase = false;
		/// <summary>
		/// Returned unchanged by PovolTisk; nothing in this class sets it to false.
		/// </summary>
		private bool PovoleniTisku = true;
		
		private IPrvek prvek = null;
        private bool cerpat_zapocitatelne = false;
        private bool cerpani_dodatku = false;
        private DataSet dsObjednatele;
        /// <summary>
        /// Holds one code per CB_OBJ item, in the same order, so a combo index maps directly to the
        /// code written as ObjektSkladba.
        /// </summary>
        private ArrayList Kod_OBJ_OS = new ArrayList();
		#endregion

        public ucFENMERENSoupisZP(IPrvek prvek)
        {
            Nacitase = true;
            InitializeComponent();
            this.prvek = prvek;
            // GetService finds an IDesignerHost only when the control is hosted in the form
            // designer; in that case data loading and the tree walk are skipped.
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                MyInit(prvek);

                // Climbs Parent links from the given node to its enclosing VARIANTA node, whose
                // allowed object levels decide which level choices are listed.
                IPrvek parent = prvek;
                while (parent.TypPrvku != TYP_UZLU.VARIANTA)
                    parent = parent.Parent;

                int maxUroven = ((IVarianta)parent).PovoleneUrovneObjProZobrazovani();

                Napln_CB_Objektova_Skladba(maxUroven);
                // Napln_CB_Objektova_Skladba hides this panel and its combo at its end, so they
                // are shown again here after filling.
                asPanel_obj_skladba.Visible = true;
                CB_OBJ.Visible = true;
                // The header panel title depends on the firm's role: investor firms get one
                // resource string, all others get the other.
                if (RoleFirmy.TypFirmy() == TYP_FIRMY.INVESTOR)
                {
                    asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strZahlaviInv");
                }
                else
                {
                    asPanel_Zhotovitel_v_zahlavi.Text = StringResource.GetString("strZahlaviDod");
                }
                asPanelOd.Enabled = true;
                asPanelDo.Enabled = true;
                asPanel_Zhotovitel_v_zahlavi.Enabled = true;
                asPanel_obj_skladba.Enabled = true;
                cb_Pouze_Cerpane.Enabled = true;
                cb_tisk_datum_cas.Enabled = true;
                cb_tisk_podpisy_zapati.Enabled = true;
            }
            
            Nacitase = false;
        }

        public IPrvek VratPrvek
        {
            get { return prvek; }
        }

        #region objekty

        private void MyInit(IPrvek prvek)
        {
            //Měsíce
            NaplnMesice(comboBox1);
            NaplnMesice(comboBox2);

            object o = Konfigurace.VratKonfiguraci("MesCerpaniODSZDC", false);
            // A stored int is taken as a zero-based month index; a missing value or one of another
            // type falls back to the current month, e.g. index 2 in March.
            if (o is int) comboBox1.SelectedIndex = Convert.ToInt32(o);
            else comboBox1.SelectedIndex = DateTime.Now.Month - 1;

            //roky
            o = Konfigurace.VratKonfiguraci("RokCerpaniODSZDC", false);
            // Year values must lie within the 1900–2100 range set in the designer, because
            // NumericUpDown throws when Value falls outside Minimum and Maximum.
            if (o is int) numericUpDown1.Value = Convert.ToInt32(o);
            else numericUpDown1.Value = DateTime.Now.Year;

            o = Konfigurace.VratKonfiguraci("MesCerpaniDOSZDC", false);
            if (o is int) comboBox2.SelectedIndex = Convert.ToInt32(o);
            else comboBox2.SelectedIndex = DateTime.Now.Month - 1;

            o = Konfigurace.VratKonfiguraci("RokCerpaniDOSZDC", false);
            if (o is int) numericUpDown2.Value = Convert.ToInt32(o);
            else numericUpDown2.Value = DateTime.Now.Year;

            o = Konfigurace.VratKonfiguraci("DateZPODSZDC", false);

            //u uzlu ZJISTOVACI_PROTOKOL je první a poslední položka tohoto uzlu
            if (prvek.TypPrvku == TYP_UZLU.ZJISTOVACI_PROTOKOL)
            {
                // For a protocol node, its "vystaveni" date replaces the stored period for both
                // From and To, so the report covers that one month; a March date sets both month
                // indexes to 2. If the property is not a DateTime, the stored values stay.
                object od = ((IZjistovaciProtokol)prvek).VratVlastnost("vystaveni");
                if (od is DateTime)
                {
                    comboBox1.SelectedIndex = ((DateTime)od).Month - 1;
                    numericUpDown1.Value = ((DateTime)od).Year;

                    comboBox2.SelectedIndex = ((DateTime)od).Month - 1;
                    numericUpDown2.Value = ((DateTime)od).Year;
                }
            }

            // Same climb to the variant as in the constructor, here to read the orderer data and
            // the variant's flags; the variant's own parent is read as IZakazka below.
            IPrvek temp = prvek;
            while (temp.TypPrvku != TYP_UZLU.VARIANTA)
                temp = temp.Parent;

            dsObjednatele = ((IVarianta)temp).VratObjednateleZP();

            //test na započítatelnost
            o = ((IRstrom)(IVarianta)temp).VratVlastnost("cerp_zapocitatelne");
            // Each flag falls back to false when the property is not a bool.
            cerpat_zapocitatelne = o is bool ? System.Convert.ToBoolean(o) : false;

            //test na čerpání dodatku
            o = ((IZakazka)temp.Parent).VratVlastnost("cerpani_dodatku");
            cerpani_dodatku = o is bool ? System.Convert.ToBoolean(o) : false;

            // Both signature dates start at today, replacing the designer's fixed default.
            dtZaObjednateleDne.Value = DateTime.Today;
            dtZaZhotoviteleDne.Value = DateTime.Today;

            NastavCisloSestavy();
        }
		#endregion

        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        /// <summary>
        /// Builds a new single-row table on each call, so every call gets a fresh snapshot of the
        /// controls. Columns that no control drives are filled with fixed values, false or 0.
        /// </summary>
        private DataTable NaplnTabulku()
        {
            DataTable dt2Rep = new DataTable("Parametry")
            {
                Columns = {
                    {"po_dodavatelich", typeof(bool)}, {"po_objednatelich", typeof(bool)},
                    {"Obdobi_rokOD", typeof(int)}, {"Obdobi_mesicOD", typeof(int)}, {"Obdobi_mesic_textOD", typeof(string)},
                    {"Obdobi_rokDO", typeof(int)}, {"Obdobi_mesicDO", typeof(int)}, {"Obdobi_mesic_textDO", typeof(string)},
                    { "jen_cerpane", typeof(bool) }, {"zapati", typeof(bool)}, {"datum_cas", typeof(bool)}, 
                    {"treti_podpisy", typeof(bool)}, {"pocitatzvlast", typeof(bool)},  
                    {"ObjektSkladba", typeof(int)},  {"ZhotovitelVZahlavi", typeof(int)},  {"Typ_sestavy", typeof(int)},  
                    {"Excel", typeof(bool)},  {"Prehled", typeof(bool)},  {"Investor", typeof(int)}, 
                    {"Zapocitatelny", typeof(bool)}, {"vyberPol", typeof(int)}, {"zn_Investor", typeof(string)},
                    {"tiskDatumu", typeof(bool)}, {"DatumVystaveni", typeof(DateTime)},{"TiskPozastavka", typeof(bool)},   
                    {"Poznamka", typeof(string)}, {"DatZhotovitele", typeof(DateTime)},{"DatObjednatele", typeof(DateTime)}, {"ProstavenostP", typeof(bool)}
                } };

            DataRow dr2Rep = dt2Rep.NewRow();
//kompatibilita
            dr2Rep["Excel"] = false;
            dr2Rep["Prehled"] = false;
            dr2Rep["TiskPozastavka"] = chbTiskPozastavky.Checked;

            dr2Rep["Typ_sestavy"] = 1; // normalní soupis
            dr2Rep["po_dodavatelich"] = false;
            dr2Rep["po_objednatelich"] = false;
            dr2Rep["Obdobi_rokOD"] = numericUpDown1.Value;
            // Month columns store the one-based month, so index 0 becomes 1, alongside the item's
            // display text from NaplnMesice.
            dr2Rep["Obdobi_mesicOD"] = comboBox1.SelectedIndex + 1;
            dr2Rep["Obdobi_mesic_textOD"] = comboBox1.SelectedItem.ToString();
            dr2Rep["Obdobi_rokDO"] = numericUpDown2.Value;
            dr2Rep["Obdobi_mesicDO"] = comboBox2.SelectedIndex + 1;
            dr2Rep["Obdobi_mesic_textDO"] = comboBox2.SelectedItem.ToString();

            dr2Rep["jen_cerpane"] = cb_Pouze_Cerpane.Checked;
            dr2Rep["zapati"] = cb_tisk_podpisy_zapati.Checked;
            dr2Rep["datum_cas"] = cb_tisk_datum_cas.Checked;
            dr2Rep["treti_podpisy"] = false;
            dr2Rep["pocitatzvlast"] = false;

            // Indexes outside 0–4, including -1 for no selection, give 0; otherwise the code comes
            // from Kod_OBJ_OS. For example, with maxUroven 2 the codes are 0,1,2,99, so index 3
            // yields 99. The list holds at most five entries, when maxUroven is 3.
            if (CB_OBJ.SelectedIndex < 0 || CB_OBJ.SelectedIndex > 4)
                dr2Rep["ObjektSkladba"] = 0;
            else
                dr2Rep["ObjektSkladba"] = Kod_OBJ_OS[CB_OBJ.SelectedIndex];

            dr2Rep["Investor"] = 0;
            dr2Rep["vyberPol"] = 0;

            //zhotovitel v zahlaví
            if (rbNetiknout.Checked)
            {
                // Maps the header choice to 0 for rbNetiknout, 1 for rbZKorene (checked by
                // default) or 2 for rBZestavby; if several were checked, the later test overwrites
                // the earlier value.
                dr2Rep["ZhotovitelVZahlavi"] = 0;
            }
            if (rbZKorene.Checked)
            {
                dr2Rep["ZhotovitelVZahlavi"] = 1;
            }
            if (rBZestavby.Checked)
            {
                dr2Rep["ZhotovitelVZahlavi"] = 2;
            }

            dr2Rep["tiskDatumu"] = false;
            // True for the percentage option; false when rbVMene, the designer default, is chosen.
            dr2Rep["ProstavenostP"] = rbProcento.Checked;

            dr2Rep["Poznamka"] = tbPoznamka.Text;
            dr2Rep["DatZhotovitele"] = dtZaZhotoviteleDne.Value;
            dr2Rep["DatObjednatele"] = dtZaObjednateleDne.Value;
//kompatibilita

            dt2Rep.Rows.Add(dr2Rep);
            return dt2Rep;
        }

        public bool PovolTisk()
        {
            return PovoleniTisku;
        }
        /// <summary>
        /// Returns a resource key, not display text.
        /// </summary>
        public string TextChyby
        {
            get { return "strSouborPrazdny"; }
        }

        #region nacist
		
        /// <summary>
        /// Adds the twelve month names in calendar order, so an item's index is the month number
        /// minus one, which MyInit and NaplnTabulku rely on.
        /// </summary>
        private void NaplnMesice(ComboBox combo)
        {
            combo.Items.Add(StringResource.GetString("strLeden"));
            combo.Items.Add(StringResource.GetString("strUnor"));
            combo.Items.Add(StringResource.GetString("strBrezen"));
            combo.Items.Add(StringResource.GetString("strDuben"));
            combo.Items.Add(StringResource.GetString("strKveten"));
            combo.Items.Add(StringResource.GetString("strCerven"));
            combo.Items.Add(StringResource.GetString("strCervenec"));
            combo.Items.Add(StringResource.GetString("strSrpen"));
            combo.Items.Add(StringResource.GetString("strZari"));
            combo.Items.Add(StringResource.GetString("strRijen"));
            combo.Items.Add(StringResource.GetString("strListopad"));
            combo.Items.Add(StringResource.GetString("strProsinec"));
        }
        /// <summary>
        /// Items and codes are added in pairs to keep their indexes aligned. The list always starts
        /// with code 0 and ends with 99; maxUroven 1, 2 or 3 inserts codes 1 up to maxUroven
        /// between them, and any other value inserts nothing, leaving codes 0,99.
        /// </summary>
        private void Napln_CB_Objektova_Skladba( int maxUroven )
        {
            asPanel_obj_skladba.Text = StringResource.GetString("strCB_OBJ_NadpisUrovenVypoctu");
            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_OS"));
            Kod_OBJ_OS.Add(0);
            if (maxUroven == 1) 
            { 
                CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PrvniUroven")); 
                Kod_OBJ_OS.Add(1);
            }
            if (maxUroven == 2)
            {
                CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PrvniUroven"));
                CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_DruhaUroven"));
                Kod_OBJ_OS.Add(1);
                Kod_OBJ_OS.Add(2);
            }
            if (maxUroven == 3)
            {
                CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PrvniUroven"));
                CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_DruhaUroven"));
                CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_TretiUroven"));
                Kod_OBJ_OS.Add(1);
                Kod_OBJ_OS.Add(2);
                Kod_OBJ_OS.Add(3);
            }
            CB_OBJ.Items.Add(StringResource.GetString("strCB_OBJ_PosledniUroven"));
            Kod_OBJ_OS.Add(99);
            // Preselects the first entry, code 0.
            CB_OBJ.SelectedIndex = 0;
            asPanel_obj_skladba.Visible = false;
            CB_OBJ.Visible = false;
        }
        /// <summary>
        /// Re-enables every option panel and checkbox; the suspension checkbox stays enabled only
        /// when the sender is named "rbSoupis". The sender must be a RadioButton, or the cast
        /// throws.
        /// </summary>
        private void rbSoupis_CheckedChanged(object sender, EventArgs e)
        {
            asPanelOd.Enabled = true;
            asPanelDo.Enabled = true;
            asPanel_Zhotovitel_v_zahlavi.Enabled = true;
            asPanel_obj_skladba.Enabled = true;
            cb_Pouze_Cerpane.Enabled = true;
            cb_tisk_datum_cas.Enabled = true;
            cb_tisk_podpisy_zapati.Enabled = true;
            chbTiskPozastavky.Enabled = false;

            string name = ((RadioButton)sender).Name;
            if (name == "rbSoupis")
                chbTiskPozastavky.Enabled = true;

            NastavCisloSestavy();
        }
		#endregion

        /// <summary>
        /// Writes a fixed report number into the maroon label; it is set again on each radio change
        /// handled above.
        /// </summary>
        private void NastavCisloSestavy()
        {
            lbCisloSestavy.Text = "6.15.1";
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Nacitase) return;
            // Saves the zero-based month index under the same key that MyInit reads, so the next
            // opening restores it.
            Konfigurace.ZapisKonfiguraci("MesCerpaniODSZDC", comboBox1.SelectedIndex, true);
        }
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            if (Nacitase) return;
            // The year is stored as an int so that MyInit's "is int" test accepts it when it
            // reloads the value.
            Konfigurace.ZapisKonfiguraci("RokCerpaniODSZDC", Convert.ToInt32(numericUpDown1.Value), true);
        }
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Nacitase) return;
            Konfigurace.ZapisKonfiguraci("MesCerpaniDOSZDC", comboBox2.SelectedIndex, true);
        }
        private void numericUpDown2_ValueChanged(object sender, EventArgs e)
        {
            if (Nacitase) return;
            Konfigurace.ZapisKonfiguraci("RokCerpaniDOSZDC", Convert.ToInt32(numericUpDown2.Value), true);
        }
	}
}
