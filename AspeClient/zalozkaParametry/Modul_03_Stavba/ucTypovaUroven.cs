/*
 * Builds print parameters from the state of this control. The four radio buttons carry Tag values
 * 1 to 4, which are copied into x_cislo_sestavy and pick the branch taken by DejParametry, which
 * returns a one-row "Parametry" table. The constructor moves prvek up to a cisloStavbyObjekty node
 * unless it is already that type or cisloHlStrom, binds comboBox1 to the caller's table, and fills
 * the ZBV combo only for object nodes. For type 4, DejParametry calls NaplnObje, which turns the
 * objects marked in ucOblastTisku into record codes and also sets the dt field that decides
 * varianta. The CheckedChanged handlers keep panel visibility, enabled state and the shown number
 * in step with the choice.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeSdilene;
using AspeServer.Interface;
using AspeSdilene.Enums;


namespace AspeClient.zalozkaParametry.Modul_03_Stavba
{
    public partial class ucTypovaUroven : UserControl, SdileneCtrls.IParametrySestavy
    {
        /// <summary>
        /// The node the parameters refer to, after the constructor has moved it up the tree;
        /// NaplnObje and NaplnDodatkyCombo read it and cast it to IEtapa when its type is
        /// cisloStavbyObjekty.
        /// </summary>
        IPrvek prvek;
        ucOblastTisku oblastTisku;
        /// <summary>
        /// Result of NaplnObje, rebuilt on every call. A slot keeps 0 when no r_strom row matches
        /// its marked object.
        /// </summary>
        int[] kodObj;
        /// <summary>
        /// Starts at 1 and changes only when a radio button becomes checked, so DejParametry
        /// returns a type 1 table if the user picks nothing.
        /// </summary>
        int x_cislo_sestavy = 1;
        /// <summary>
        /// Replaced by NaplnDodatkyCombo and bound to cbZBV, so cbZBV.SelectedIndex is also a row
        /// index into this view.
        /// </summary>
        DataView dv = new DataView();
        DataTable dt;
        public ucTypovaUroven(DataSet dsT, IPrvek _prvek)
        {
            // Controls must exist before any of them is bound or enabled below.
            InitializeComponent();
            rb_ZBV_01.Enabled = true;
            // comboBox1 shows "znacka" and holds "kod"; DejParametry later also reads the
            // "nazev_tisk" column of the selected row, so the first table of dsT must contain all
            // three columns.
            comboBox1.DataSource = dsT.Tables[0];
            comboBox1.DisplayMember = "znacka";
            comboBox1.ValueMember = "kod";


            prvek = _prvek;
            // Nodes that are neither object nor main-tree nodes are walked upward through Parent
            // until an object node is reached.
            if (this.prvek.TypPrvku != TYP_UZLU.cisloStavbyObjekty && this.prvek.TypPrvku != TYP_UZLU.cisloHlStrom)
            {
                while (this.prvek.TypPrvku != TYP_UZLU.cisloStavbyObjekty)
                {
                    this.prvek = this.prvek.Parent;
                }
            }

            // Only an object node can be cast to IEtapa in NaplnDodatkyCombo, so the ZBV filter is
            // enabled and filled only in that case.
            gBFiltrZBV.Enabled = this.prvek.TypPrvku == TYP_UZLU.cisloStavbyObjekty;
            if (gBFiltrZBV.Enabled) NaplnDodatkyCombo();
            // Selecting the first row keeps PovolTisk from failing for type 4; with an empty table
            // the index stays -1.
            if(dsT.Tables[0].Rows.Count > 0)   comboBox1.SelectedIndex = 0;

        }


        #region IParametrySestavy Members

        public Control GetOptionalTab()
        {
            // No extra tab is supplied.
            return null;
        }

        /// <summary>
        /// Vrátí si právě editovaný položkový strom pro další editaci - celý projekt
        /// </summary>
        public IPrvek VratPrvek
        {
            get { return this.prvek; }
        }

        public DataTable DejParametry()
        {
            DataTable dt = new DataTable("Parametry");

            // Types 1 to 3 get a short table of category filter flags; only type 4 builds the long
            // set of print options.
            if (x_cislo_sestavy < 4)
            {
                dt.Columns.Add("Typ_sestavy", typeof(int));
           
                    dt.Columns.Add("filtr_pouze_kateg_0", typeof(bool));
                    dt.Columns.Add("filtr_pouze_kateg_1", typeof(bool));
                    dt.Columns.Add("filtr_pouze_kateg_5", typeof(bool));

                
                dt.Columns.Add("zobraz_kategorii_0", typeof(bool));

                DataRow dr = dt.NewRow();


                dr["Typ_sestavy"] = x_cislo_sestavy;

               
                if(x_cislo_sestavy < 4)
                {
                    dr["filtr_pouze_kateg_0"] = chB_pouze_kategorii_0.Checked;
                    dr["filtr_pouze_kateg_1"] = chB_pouze_kategorii_1.Checked;
                    dr["filtr_pouze_kateg_5"] = chB_pouze_kategorii_5.Checked;
                    dr["zobraz_kategorii_0"] = chB_zobraz_kategorii_0.Checked;
                }
                dt.Rows.Add(dr);
            }
            else
            {
                dt.Columns.Add("Typ_sestavy", typeof(int));
                dt.Columns.Add("TisknoutCeny", typeof(string));
                dt.Columns.Add("NazevKryciList", typeof(string));
                dt.Columns.Add("NazevPolozky", typeof(string));
                dt.Columns.Add("Trideni", typeof(string));
                dt.Columns.Add("TiskMena", typeof(string));
                dt.Columns.Add("TiskPKV", typeof(string));
                dt.Columns.Add("TiskNaklCena", typeof(string));
                dt.Columns.Add("TiskCislaPartneru", typeof(string));
                dt.Columns.Add("TiskSDodatky", typeof(string));
                dt.Columns.Add("TiskSVykazem", typeof(string));
                dt.Columns.Add("TiskVyberDodatku", typeof(string));
                dt.Columns.Add("chci_dodatky", typeof(int[][]));
                dt.Columns.Add("Jazyk", typeof(int));
                dt.Columns.Add("Phare", typeof(string));
                dt.Columns.Add("Cd", typeof(string));
                dt.Columns.Add("tisk_zhotovitele", typeof(string));
                dt.Columns.Add("tisk_zhotovitele_zahlavi", typeof(string));
                dt.Columns.Add("tisk_specifikace", typeof(string));
                dt.Columns.Add("zhotovitel", typeof(string));
                dt.Columns.Add("tisk_datetime_zahlavi", typeof(string));
                dt.Columns.Add("TiskAtribPol", typeof(string));
                dt.Columns.Add("Tisk4mista", typeof(bool));
                dt.Columns.Add("kod", typeof(int[]));
                dt.Columns.Add("varianta", typeof(int));
                        
                dt.Columns.Add("zvyraznit_hl_polozky", typeof(bool));

                dt.Columns.Add("filtr", typeof(String));
                dt.Columns.Add("nazev_tisk", typeof(String));
                dt.Columns.Add("popis", typeof(bool));
                dt.Columns.Add("zapocet", typeof(bool));
                dt.Columns.Add("ZBV", typeof(String));
                dt.Columns.Add("tiskViceMenePrace", typeof(bool));
                
                DataRow dr = dt.NewRow();


                dr["Typ_sestavy"] = x_cislo_sestavy;
                dr["filtr"] = comboBox1.Text;
                // Needs a selected row: SelectedItem is cast to DataRowView, and PovolTisk refuses
                // printing for type 4 while the index is -1.
                dr["nazev_tisk"] = ((DataRowView)comboBox1.SelectedItem)["nazev_tisk"];
                // Reads the checkbox only when it is enabled, which radioButton_CheckedChanged
                // allows only for type 4.
                dr["zapocet"] = chBVzajemnyZApocet.Enabled && chBVzajemnyZApocet.Checked;
                dr["kod"] = NaplnObje();
                dr["chci_dodatky"] = new int[0][];
                
                if (chBVzajemnyZApocet.Checked)
                {
                    dr["TiskVyberDodatku"] = "false";
                    dr["TiskSDodatky"] = "true";

                    // Index 0 is the "Za všechny ZBV" row: its znacka is empty, so the ascending
                    // sort puts it first. Any higher index selects one addendum, and printing
                    // switches from all addenda to a chosen list holding that one code.
                    if (gBFiltrZBV.Enabled && cbZBV.SelectedIndex > 0)
                    {
                        dr["chci_dodatky"] = new[] { new[] { Convert.ToInt32(dv[cbZBV.SelectedIndex]["kod"]) } };
                        dr["TiskVyberDodatku"] = "true";
                        dr["TiskSDodatky"] = "false";
                        dr["ZBV"] = dv[cbZBV.SelectedIndex]["znacka"];
                    }

                }
                else
                {
                    dr["TiskSDodatky"] = "true";
                    dr["TiskVyberDodatku"] = "false";
                }

                // 1 when no marked-object table was returned, 0 otherwise.
                if (this.dt == null) dr["varianta"] = 1;
                else dr["varianta"] = 0;
                
                dr["Trideni"] ="1";
                dr["tiskViceMenePrace"] =rBVicePrace.Checked;



                dr["Jazyk"] = 0;

                dr["NazevKryciList"] = "SOUPIS PRACÍ";
                dr["NazevPolozky"] = "POLOŽKY SOUPISU PRACÍ";
                dr["Phare"] = "false";
                dr["Cd"] = "false";
                // Inverted: a ticked checkBox1 gives "false".
                dr["TisknoutCeny"] = checkBox1.Checked ? "false":"true";

                dr["TiskMena"] = "false";
                dr["TiskPKV"] = "false";
                dr["TiskNaklCena"] = "false";
                dr["TiskCislaPartneru"] = "false";
                dr["TiskSVykazem"] = chVykazVymer.Checked ? "true" : "false";
                dr["popis"] = chPopis.Checked;
                dr["tisk_specifikace"] = "false";
                // Only a company of type dodavatel prints the contractor fields, as "objekt" and
                // "utvar"; all others get "false".
                if (RoleFirmy.TypFirmy() == TYP_FIRMY.dodavatel)
                {
                    dr["tisk_zhotovitele"] = "objekt";
                    dr["tisk_zhotovitele_zahlavi"] = "utvar";

                }
                else
                {
                    dr["tisk_zhotovitele"] = "false";
                    dr["tisk_zhotovitele_zahlavi"] = "false";

                }

                dr["zhotovitel"] = "";
                dr["tisk_datetime_zahlavi"] =checkBox2.Checked?"true":"false";
                dr["TiskAtribPol"] = "false";
                dr["Tisk4mista"] = false;

                dr["zvyraznit_hl_polozky"] = false;


                dt.Rows.Add(dr);




            }
            return dt;
        }

        /// <summary>
        /// Returns one code when one object is marked, one code per marked row when there are
        /// several or none, and the variant's own code when ucOblastTisku returns null. For
        /// example, three marked rows go to NactiDodatky and give a three-element array, and zero
        /// rows give an empty array.
        /// </summary>
        int[] NaplnObje()
        {
            oblastTisku = new ucOblastTisku(prvek);
            kodObj = new int[1];
            dt = oblastTisku.VratOznaceneObj();
            if (dt != null && dt.Rows.Count == 1)
            {
                kodObj = new int[1];
                // When the one marked row is the current object itself, its KodVety is used
                // without querying the database.
                if (prvek.TypPrvku == TYP_UZLU.cisloStavbyObjekty && ((IEtapa)prvek).KodRStrom == (int)dt.Rows[0][0])
                {
                    kodObj[0] = ((IEtapa)prvek).KodVety;
                }

                else
                {
                    // The nearest IVarianta ancestor runs the query; k_predch of the marked
                    // r_strom row is passed with its kod to VratEtapu. If no row matches,
                    // kodObj[0] stays 0.
                    IPrvek px = prvek;
                    while (!(px is IVarianta)) px = px.Parent;
                    IVarianta vp = (IVarianta)px;
                    DataTable vdt = vp.ProvedPrikazVracejiciData("select k_predch from r_strom where kod = " + ((int)dt.Rows[0][0]).ToString()).Tables[0];
                    DataRow[] drtemp = vdt.Select();
                    if (drtemp.Length > 0)
                    {
                        IEtapa etapa = vp.VratEtapu((int)dt.Rows[0][0], (int)drtemp[0][0]);
                        kodObj[0] = etapa.KodVety;



                    }
                }


            }

            else if (dt != null)
            {
                NactiDodatky();


            }
            else
            {
                kodObj = new int[1];
                IPrvek px = prvek;
                while (!(px is IVarianta)) px = px.Parent;
                IVarianta vp = (IVarianta)px;
                kodObj[0] = vp.KodVety;
            }
            return kodObj;
        }

        /// <summary>
        /// Resizes kodObj to the marked row count and fills each slot with the KodVety of the stage
        /// found through the IVarianta ancestor by kod and k_predch.
        /// </summary>
        private void NactiDodatky()
        {
            IPrvek px = prvek;
            while (!(px is IVarianta)) px = px.Parent;
            IVarianta vp = (IVarianta)px;


            kodObj = new int[this.dt.Rows.Count];

            for (int i = 0; i < this.dt.Rows.Count; i++)
            {

                // The first column of each marked row must be a boxed int, or the cast throws.
                DataTable vdt = vp.ProvedPrikazVracejiciData("select k_predch, k_vety from r_strom where kod = " + ((int)dt.Rows[i][0]).ToString()).Tables[0];
                DataRow[] drtemp = vdt.Select();
                if (drtemp.Length > 0)
                {
                    IEtapa etapa = vp.VratEtapu((int)dt.Rows[i][0], (int)drtemp[0][0]);
                    kodObj[i] = etapa.KodVety;



                    DataRow[] drr = etapa.VratDodatky().Tables[1].Select("typ_dodatku = 2");

                    int[] kody = new int[drr.Length];
                    for (int j = 0; j < drr.Length; ++j)
                    {
                        kody[j] = (int)drr[j]["kod"];
                    }

                }
            }

        }

        /// <summary>
        /// Assumes prvek is an IEtapa, which the constructor checks. Adds a display column joining
        /// trimmed znacka and nazev, so " Z1 " and "Změna" give "Z1-Změna", then shows only rows
        /// with typ_dodatku = 2 sorted by znacka.
        /// </summary>
        void NaplnDodatkyCombo()
        {
            DataSet ds = ((IEtapa)prvek).VratDodatky();

            ds.Tables[1].Columns.Add("nazstring", typeof(string));

            foreach (DataRow drRow in ds.Tables[1].Rows)
            {
                drRow["nazstring"] = drRow["znacka"].ToString().Trim() + "-" + drRow["nazev"].ToString().Trim();
            }


            // A DataView over CurrentRows follows later changes to the table, so the row inserted
            // below still appears in the view.
            dv = new DataView(ds.Tables[1], "typ_dodatku =2", "znacka ASC", DataViewRowState.CurrentRows);
            DataRow dR = ds.Tables[1].NewRow();
            // kod 0 and an empty znacka mark the "all addenda" choice, which DejParametry
            // recognises only by its position at index 0.
            dR["kod"] = 0;
            dR["typ_dodatku"] = 2;
            dR["znacka"] = "";
            dR["nazstring"] = "Za všechny ZBV";
            ds.Tables[1].Rows.InsertAt(dR, 0);
            cbZBV.DataSource = dv;
            cbZBV.DisplayMember = "nazstring";
            if(dv.Count > 0) cbZBV.SelectedIndex = 0;
        }



        #endregion

        #region IParametrySestavy Members


        /// <summary>
        /// Printing is refused only for type 4 with no comboBox1 selection; every other state is
        /// accepted.
        /// </summary>
        public bool PovolTisk()
        {
            if (rBtnSoupisPrace.Checked && comboBox1.SelectedIndex == -1)
            {
                return false;
            }
            return true;
        }

        public string TextChyby
        {
            // A fixed key is returned whatever the cause.
            get { return "strNejsouParametry"; }
        }

        #endregion

        private void Zobrazeni_cisla_Sestavy(string cislo)
        {
            // For example, cislo "4.1" gives "3.6.14.4.1".
            cislo_sestavy.Text = "3.6.14." + cislo;
        }


        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Both the button being unchecked and the one being checked raise this event; only the
            // newly checked one is handled.
            if ((sender as RadioButton).Checked)
            {
                // Everything optional is first disabled or hidden, and each case then turns back
                // on only what its type uses.
                asPanel_filtr_kategorie.Enabled = false;
                chB_zobraz_kategorii_0.Enabled = false;
                chBVzajemnyZApocet.Enabled = false;
                // Tag is a string from the designer ("1" to "4"); any other value reaches default
                // and leaves the controls reset.
                x_cislo_sestavy = Convert.ToInt32((sender as RadioButton).Tag);
                gBFiltrZBV.Visible = false;
                GBMnozViceMeneprace.Visible = false;
                switch (x_cislo_sestavy)
                {
                    case 1:
                        chB_zobraz_kategorii_0.Enabled = true;
                        groupBox2.Visible = false;
                        comboBox1.Visible = false;
                        panelDole.Visible = false;

                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy.ToString());
                        break;
                    case 2:
                        asPanel_filtr_kategorie.Enabled = true;
                        groupBox2.Visible = false;
                        comboBox1.Visible = false;
                        panelDole.Visible = false;
                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy.ToString());
                        break;
                    case 3:
                        asPanel_filtr_kategorie.Enabled = true;
                        groupBox2.Visible = false;
                        comboBox1.Visible = false;
                        panelDole.Visible = false;
                        Zobrazeni_cisla_Sestavy(x_cislo_sestavy.ToString());
                        break;
                    case 4:
                        comboBox1.Visible = true;
                        groupBox2.Visible = true;
                        panelDole.Visible = true;
                        chBVzajemnyZApocet.Enabled = true;
                        // The number and the ZBV and more/less-work panels follow the offset
                        // checkbox, the same way as in chBVzajemnyZApocet_CheckedChanged.
                        if (chBVzajemnyZApocet.Checked)
                        {
                            Zobrazeni_cisla_Sestavy("4.1");
                            GBMnozViceMeneprace.Visible = true;
                        }
                        else
                            Zobrazeni_cisla_Sestavy(x_cislo_sestavy.ToString());
                        gBFiltrZBV.Visible = chBVzajemnyZApocet.Checked;

                        break;
                    default:
                        break;
                }
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }



        private void rBtnSoupisPrace_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Does not check the current type; it has effect only under type 4, where panelDole
        /// holding the checkbox is visible.
        /// </summary>
        private void chBVzajemnyZApocet_CheckedChanged(object sender, EventArgs e)
        {
            if (chBVzajemnyZApocet.Checked)
            {
                Zobrazeni_cisla_Sestavy("4.1");
                gBFiltrZBV.Visible = true;
                GBMnozViceMeneprace.Visible = true;

            }
            else
            {
                Zobrazeni_cisla_Sestavy("4");
                gBFiltrZBV.Visible = false;
                GBMnozViceMeneprace.Visible = false;
            }
        }
    }
}
