/*
 * Runs the form that builds a joint ZP and the member ZPs from selected budget items, including
 * setup, row checks and saving. Load reads the variant's settings (decimal places, overdraw
 * permissions, supplements, investor, saved size) and fills the controls. The price checkboxes and
 * text boxes pass percentages to narviCenuDoPolozek, and prebarviRadkyPodleTypu colours rows
 * before zobrazSchovejRows hides them. btnOK_Click checks the grid, removes hidden rows from
 * dsPol, packs the options into a Hashtable and sends them with the datasets to
 * realizace.PreberPRZRozpoctuSdruzeni. Layout and checkbox state are saved to and restored from
 * Konfigurace under shared key names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeClient.modulRealizace.Controls;
using AspeClient.modulAspe;
using Microsoft.Win32;


namespace AspeClient.modulRealizace.Akce
{
    public partial class frmTvorbaZPProcentem : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Switches between whole-percentage mode and manual per-row entry. When checked, the three
        /// period columns are locked and greyed so the computed values cannot be edited. When
        /// unchecked, they are reopened in yellow, either only mn_prov_obdobi or all three,
        /// depending on typ_dodatku.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBox1.Checked)
            {
                c1TextBox2.Enabled = checkBox1.Checked;
                // Inside this branch checkBox1 is true, so checkBox3 always ends up unchecked and
                // disabled, which keeps the two modes exclusive.
                this.checkBox3.Checked = !checkBox1.Checked;
                this.checkBox3.Enabled = false;
                this.c1TextBox1.Enabled = false;
                // Each overdraw percentage counts only while its own checkbox is ticked. Otherwise
                // zero is passed, so no overdraw allowance goes into the calculation.
                decimal ProcPrecerpFakt =  this.chBPrecerpFakt.Checked ? GlobalObj.VratJakoDecimalIDBnull(this.c1TBProcPrecerpFakt.Value) : decimal.Zero;
                decimal ProcPrecerpProv = this.chBPrecerpProv.Checked ? GlobalObj.VratJakoDecimalIDBnull(this.c1TBProcPrecerpProv.Value) : decimal.Zero;
                narviCenuDoPolozek(-1, GlobalObj.VratJakoDecimalIDBnull(c1TextBox2.Value), ProcPrecerpFakt, ProcPrecerpProv,false);
                // The period columns may be absent from the grid, and the name lookups below
                // assume they exist.
                if(this.flex.Cols.Contains("mn_prov_obdobi"))
                {
                    this.flex.Cols["mn_prov_obdobi"].AllowEditing = false;
                    this.flex.Cols["mn_fakt_obdobi"].AllowEditing = false;
                    this.flex.Cols["pr_fakt_obdobi"].AllowEditing = false;
                    this.flex.Cols["mn_prov_obdobi"].Style.BackColor = Color.LightGray;
                    this.flex.Cols["mn_fakt_obdobi"].Style.BackColor = Color.LightGray;
                    this.flex.Cols["pr_fakt_obdobi"].Style.BackColor = Color.LightGray;
                }
            }
            else
            {
                this.c1TextBox2.Enabled = false;
                if (this.flex.Cols.Contains("mn_prov_obdobi"))
                {
                    // For the fixed-price supplement type only the performed quantity column is
                    // reopened, and checkBox3 stays disabled.
                    if (typ_dodatku == (int)AspeSdilene.Global.DodatekTyp.zapocitatelnyVicepraceFixni)
                    {
                        this.flex.Cols["mn_prov_obdobi"].AllowEditing = true;
                        this.flex.Cols["mn_prov_obdobi"].Style.BackColor = Color.FromArgb(255, 255, 153);
                    }
                    else
                    {
                        this.checkBox3.Enabled = true;
                        this.flex.Cols["mn_prov_obdobi"].AllowEditing = true;
                        this.flex.Cols["mn_fakt_obdobi"].AllowEditing = true;
                        this.flex.Cols["pr_fakt_obdobi"].AllowEditing = true;
                        this.flex.Cols["mn_prov_obdobi"].Style.BackColor = Color.FromArgb(255, 255, 153);
                        this.flex.Cols["mn_fakt_obdobi"].Style.BackColor = Color.FromArgb(255, 255, 153);
                        this.flex.Cols["pr_fakt_obdobi"].Style.BackColor = Color.FromArgb(255, 255, 153);
                    }
                }
            }
        }

        /// <summary>
        /// Validates the selection, removes hidden rows from dsPol, then sends everything to the
        /// server call and shows its outcome. Any failed check returns before the call, leaving
        /// DialogResult unchanged.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            bool exist = false;
            // Row 0 is the grid header, so data rows start at index 1.
            for (int j = 1; j < flex.Rows.Count; j++)
            {
                if ((bool)flex[j, "vybrano"] == true)
                {
                    exist = true;
                }
                // A non-white background is set by prebarviRadkyPodleTypu for rows over their
                // limits. The first selected, visible such row is focused and the save stops
                // there.
                if (flex.Rows[j].StyleNew.BackColor != Color.White && ((bool)flex[j, "vybrano"] == true) && flex.Rows[j].Visible )
                {
                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strCervenePolozky"), StringResource.GetString("strASPE"));
                    flex.Row = j;
                    return;
                }
            }
            // Hidden rows are matched to dsPol by kod and removed, so only visible rows reach the
            // server. This runs before the empty check, so a grid with every row hidden ends in
            // the "no items" message.
            for (int i = 1; i < flex.Rows.Count; i++)
            {
                if (!flex.Rows[i].Visible)
                    foreach (DataRow d in dsPol.Tables[0].Select("kod = " + (int)flex[i, "kod"]))
                        dsPol.Tables[0].Rows.Remove(d);
            }
            // exist is true when any row has vybrano set, whether or not that row is visible.
            if (!exist || dsPol.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("Nejsou položky k tvorbě ZP", "Aspe",MessageBoxButtons.OK);
                return;
            }

            // kod_Investora is filled in Load from the investor lookup box, so this check depends
            // on Load having found an investor.
            if (kod_Investora < 1)
            {
                MessageBox.Show("Pro pokračování vyberte si investora", "Aspe", MessageBoxButtons.OK);
                return;
            }

            Hashtable hParams = new Hashtable();
            hParams.Add("kodEtapy", kodRealizace);
            hParams.Add("kodvarianty", this.varianta.KodVety );
            hParams.Add("vystaveni", c1dateMesicARokProtokolu.Value );
            hParams.Add("rozlisovatZApocitatelne", RozlisovatZapocitatelne);
            hParams.Add("zapocitatenyZP", chBZapocit.Checked);
            hParams.Add("RozdilneCerp", CerpatVsechny);
            // -1 means the original quantities (rbPuvmn). Otherwise the combo's selected index
            // picks a code from KodyDodatku, which Load fills in the same order as
            // cbVyberDodatku.Items.
            hParams.Add("puv_dod",rbPuvmn.Checked ? -1 : (int)KodyDodatku[cbVyberDodatku.SelectedIndex]);
            hParams.Add("PrebiratSubd", chbSubd.Checked);
            hParams.Add("ZnackaZP", ZnackaSdruzenehoZP);
            // Sends the combo index cBTypDph.SelectedIndex, not the prenes_DPH flag read in Load.
            hParams.Add("prenesDPH",cBTypDph.SelectedIndex );
            hParams.Add("rok_dan_obdobi", rokDanObdobi);
            hParams.Add("mesic_dan_obdobi", mesicDanObdobi);
            hParams.Add("k_investor", kod_Investora);
            // The new array is replaced by the returned one. Below, [0] is read as the success
            // flag, [1] as an ArrayList of member entries, [2] as the joint ZP text and [3] as the
            // failure message.
            object[] arrObjRet = new object[5];
            arrObjRet = realizace.PreberPRZRozpoctuSdruzeni(this.dsPol, this.dsZnackyZP, this.dsSdruzeni, hParams, this.varianta, this.aktualniEtapa);
            
            string zprava = string.Empty;
            if ((bool)arrObjRet[0]==true)
            {
                zprava = "Byl vytvořen společný ZP: " + arrObjRet[2];
                zprava += "\na ZP jednotlivých členů:";
                foreach (object o in (ArrayList)arrObjRet[1])
                {
                    zprava += "\n" + o.ToString();
                }    
                // On a modal form, setting DialogResult closes it once this handler returns, after
                // the message box below is dismissed.
                this.DialogResult = DialogResult.OK;

            }
           else
            {
                zprava = arrObjRet[3].ToString();
                this.DialogResult = DialogResult.Cancel;
            }
 
            System.Windows.Forms.MessageBox.Show(zprava, "Aspe", MessageBoxButtons.OK);
        }

      
        /// <summary>
        /// Enter in c1TextBox1 recalculates prices from the remaining quantity using the entered
        /// value. decimal.MinusOne is passed as the second argument.
        /// </summary>
        private void c1TextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                decimal ProcPrecerpFakt = new decimal();
                // If reading the billing overdraw percentage throws, it stays zero and the
                // recalculation still runs.
                try
                {
                    ProcPrecerpFakt = this.chBPrecerpFakt.Checked ? GlobalObj.VratJakoDecimalIDBnull(this.c1TBProcPrecerpFakt.Value) : decimal.Zero;
                }
                catch
                {
                }
                narviCenuDoPolozekProCenuPodleZbyvajicihomnozstvi(GlobalObj.VratJakoDecimalIDBnull(c1TextBox1.Value), decimal.MinusOne, ProcPrecerpFakt,false);
                c1TextBox1.Tag = false;
            }
        }

        /// <summary>
        /// Enter in c1TextBox2 repeats the same call the checkBox1 handler makes, using the
        /// percentage now in the box.
        /// </summary>
        private void c1TextBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                decimal ProcPrecerpFakt = this.chBPrecerpFakt.Checked ? GlobalObj.VratJakoDecimalIDBnull(this.c1TBProcPrecerpFakt.Value) : decimal.Zero;
                decimal ProcPrecerpProv = this.chBPrecerpProv.Checked ? GlobalObj.VratJakoDecimalIDBnull(this.c1TBProcPrecerpProv.Value) : decimal.Zero;
                narviCenuDoPolozek(-1, GlobalObj.VratJakoDecimalIDBnull(c1TextBox2.Value),ProcPrecerpFakt,ProcPrecerpProv,false);
            }
        }

        /// <summary>
        /// Setting checkBox1.Checked raises CheckedChanged only when the value actually changes,
        /// which can run one calculation with the old field values. The explicit call then applies
        /// 100 with zero overdraws and true as the last argument.
        /// </summary>
        private void btnZustatek_Click(object sender, System.EventArgs e)
        {
            this.checkBox1.Checked = true;
            this.c1TextBox2.Value = 100;
            narviCenuDoPolozek(-1, 100, 0, 0, true);
        }

        /// <summary>
        /// Colours each data row by its limits and sets its font, then hands over to
        /// zobrazSchovejRows. A row turns pink when pr_celkem exceeds 100 plus the billing overdraw
        /// percentage. It also turns pink when the negative remaining billing quantity exceeds the
        /// allowed overdraw of the budget quantity.
        /// </summary>
        private void prebarviRadkyPodleTypu() 
        {
            for (int i = 1; i < flex.Rows.Count; i++)
            {
                decimal ProcPrecerpFakt = new decimal();
                if (this.chBPrecerpFakt.Checked)
                {
                    ProcPrecerpFakt = GlobalObj.VratJakoDecimalIDBnull(this.c1TBProcPrecerpFakt.Value);
                }
                decimal ProcPrecerpProv = new decimal();
                if (this.chBPrecerpProv.Checked)
                {
                    ProcPrecerpProv = GlobalObj.VratJakoDecimalIDBnull(this.c1TBProcPrecerpProv.Value);
                }
                decimal mn_rozpocet = new decimal();
                mn_rozpocet = System.Convert.ToDecimal(flex[i, "mn_rozpocet"]);
                // Example: with mn_rozpocet 200 and ProcPrecerpFakt 10, the allowed overdraw is
                // 200*10/100 = 20. mn_fakt_zbyva -25 gives 25 > 20, so the row is pink. pr_celkem
                // 105 alone would pass, since the limit is 110.
                if (System.Convert.ToDecimal(flex[i, "pr_celkem"]) > (100 + ProcPrecerpFakt) || ((decimal.Zero - System.Convert.ToDecimal(flex[i, "mn_fakt_zbyva"])) > mn_rozpocet * ProcPrecerpFakt/100))
                {
                    flex.Rows[i].StyleNew.BackColor = (Color.FromArgb(255, 200, 200));
                }
                else
                {
                    flex.Rows[i].StyleNew.BackColor = Color.White;
                }
                // Rows whose kod is listed in drArrayPodPolozek get an italic serif font. All
                // others get a regular sans-serif font.
                if (drArrayPodPolozek.Contains(Convert.ToInt32(flex[i, "kod"])))
                {
                    flex.Rows[i].Style.Font = new Font(FontFamily.GenericSerif, 8F, FontStyle.Italic);
                }
                else
                {
                    flex.Rows[i].Style.Font = new Font(FontFamily.GenericSansSerif, 8F, FontStyle.Regular);
                }
            }
            // Visibility is set after colouring, so btnOK_Click sees colours on every row but
            // stops only on visible ones.
            zobrazSchovejRows();
        }

        private void c1TextBox3_Validated(object sender, EventArgs e)
        {

            prebarviRadkyPodleTypu();              
        }

        /// <summary>
        /// Hides rows whose billing is already used up, unless chBDocerpane is ticked. A row is
        /// hidden when mn_fakt_dosud &gt;= mn_rozpocet*(1+pct/100). Example: budget 100 with 10 %
        /// gives 110, so 110 already billed hides the row. A row below the threshold keeps its
        /// current visibility.
        /// </summary>
        private void zobrazSchovejRows()
        {
            for (int i = 1; i < flex.Rows.Count; i++)
            {
                decimal ProcPrecerpFakt = new decimal();
                if (this.chBPrecerpFakt.Checked)
                {
                    ProcPrecerpFakt = GlobalObj.VratJakoDecimalIDBnull(this.c1TBProcPrecerpFakt.Value);
                }

                if (!this.chBDocerpane.Checked && System.Convert.ToDecimal(flex[i, "mn_fakt_dosud"]) >= System.Convert.ToDecimal(flex[i, "mn_rozpocet"]) + System.Convert.ToDecimal(flex[i, "mn_rozpocet"] ) * Convert.ToDecimal(ProcPrecerpFakt) / 100)
                    flex.Rows[i].Visible = false;
                if (this.chBDocerpane.Checked)
                    flex.Rows[i].Visible = true;
                // This runs after the chBDocerpane step, so it overrides it. Rows whose
                // zapocitatelne differs from ZapocitatelnyZP are deselected and hidden, and a
                // non-Boolean value such as DBNull counts as true.
                if (this.RozlisovatZapocitatelne)
                {
                    if ((flex[i, "zapocitatelne"] is Boolean ? Convert.ToBoolean(flex[i, "zapocitatelne"]) : true) != ZapocitatelnyZP)
                    {
                        flex[i, "vybrano"] = false;
                        flex.Rows[i].Visible = false;
                    }
                }
            
            }
        }

    
        /// <summary>
        /// Initialises the form in a fixed order. It reads the variant's decimal places and flags,
        /// loads the ZP mark, DPH periods and chargeable supplements, and restores saved
        /// configuration. It then sets up the overdraw controls, calls VratSdruzeni,
        /// nastavPolozkyDleZP and GenerujZnackyPodrizenychZP, and resolves the investor.
        /// </summary>
        private void frmHromadneCerpani_Load(object sender, System.EventArgs e)
        {
            AspeServer.Interface.IZakazka z = (AspeServer.Interface.IZakazka)this.varianta.Parent;
            // Fixed defaults of 2 and 6 are set here. The counts read from the variant's parent
            // below go into separate fields.
            desCena = 2;
            desMnozstvi = 6;
            DataSet ds = z.VratVlastnosti(new string[] { "pocet_des_celk_oc_pr_cerp", "pocet_des_jedn_oc_pr", "pocet_des_celk_oc_pr", "pocet_des_mnoz_pr", "pocet_des_mnoz_pr_cerp", "cerpani_dodatku" });
            desCenaCerp = GlobalObj.VratJakoIntIDBnull(ds.Tables[0].Rows[0]["pocet_des_celk_oc_pr_cerp"]);
            desCenaJCRozp = GlobalObj.VratJakoIntIDBnull(ds.Tables[0].Rows[0]["pocet_des_jedn_oc_pr"]);
            desCenaRozp = GlobalObj.VratJakoIntIDBnull(ds.Tables[0].Rows[0]["pocet_des_celk_oc_pr"]);
            desMnozstviRozp = GlobalObj.VratJakoIntIDBnull(ds.Tables[0].Rows[0]["pocet_des_mnoz_pr"]);
            desMnozstviCerp = GlobalObj.VratJakoIntIDBnull(ds.Tables[0].Rows[0]["pocet_des_mnoz_pr_cerp"]);
            // The mark comes from the SQL function for this variant's code. It is shown in the
            // protocol box and sent again as ZnackaZP in btnOK_Click.
            ZnackaSdruzenehoZP = varianta.ProvedPrikazVracejiciData("select dbo.uf_GetZnackaSdruzZP(" + varianta.KodVety.ToString() + ")").Tables[0].Rows[0][0].ToString();
            this.textBoxCisloProtokolu.Text = ZnackaSdruzenehoZP;
            prenes_DPH = varianta.JeFirmaPlatcemDPH();
            NactiComboObdobiDPH();

            this.cBTypDph.SelectedIndex = 0;

            RozlisovatZapocitatelne = Convert.ToBoolean(varianta.VratVlastnost("isnull(cerp_zapocitatelne,0) as cerp_zapocitatelne"));
            PovolitPrecerpaniFakt = Convert.ToBoolean(varianta.VratVlastnost("isnull(povolit_precerpani_fakt,0) as povolit_precerpani_fakt"));
            PovolitPrecerpaniProv = Convert.ToBoolean(varianta.VratVlastnost("isnull(povolit_precerpani_prov,0) as povolit_precerpani_prov"));
            this.Visible = RozlisovatZapocitatelne;
            c1dateMesicARokProtokolu.Value = DateTime.Today;
            kodRealizace = aktualniUzel.kod;

            aktualniEtapa = varianta.VratEtapu(aktualniUzel.KodRStrom, aktualniUzel.KodRStromPredchudce);
            cbVyberDodatku.Text = string.Empty;
            cbVyberDodatku.Items.Clear();
            cbVyberDodatku.Enabled = true;
            dsDodatky = aktualniEtapa.VratDodatky();
            KodyDodatku = new ArrayList();
            // Only supplements of the two chargeable extra-work types are listed. KodyDodatku is
            // appended in step, so its indexes match the combo items.
            foreach (DataRow dr in dsDodatky.Tables[1].Rows)
            {
                if (Convert.ToInt16(dr["typ_dodatku"]) == (int)AspeSdilene.Global.DodatekTyp.zapocitatelnyVicepracePuvodnimCenami || Convert.ToInt16(dr["typ_dodatku"]) == (int)AspeSdilene.Global.DodatekTyp.zapocitatelnyVicepraceFixni)
                {
                    this.cbVyberDodatku.Items.Add(dr["znacka"].ToString().Trim() + "-" + dr["nazev"].ToString().Trim());
                    KodyDodatku.Add(dr["kod"]);
                }
            }
            // Without a matching supplement, the supplement radio button cannot be chosen.
            if (cbVyberDodatku.Items.Count == 0)
            {
                this.rbDod.Enabled = false;
            }

            
            c1TextBox2.Value = 0;
            NactiJesteKonfiguraci();
            this.chBZapocit.Enabled = true;
            this.chBZapocit.Visible = RozlisovatZapocitatelne;
            // When overdraw is not permitted, the controls are hidden and the value is set to 0.
            // When it is permitted, they are shown and preset to 10000.
            if (!PovolitPrecerpaniFakt)
            { 
                this.chBPrecerpFakt.Visible = false;
                this.c1TBProcPrecerpFakt.Visible = false;
                this.c1TBProcPrecerpFakt.Value = 0;
                label6.Visible = false;
                
            }
            else
            {
                this.chBPrecerpFakt.Visible = true;
                this.c1TBProcPrecerpFakt.Visible = true;
                this.c1TBProcPrecerpFakt.Value = 10000;
                label6.Visible = true;
            }

            if (!PovolitPrecerpaniProv)
            {
                this.chBPrecerpProv.Visible = false;
                this.c1TBProcPrecerpProv.Visible = false;
                this.c1TBProcPrecerpProv.Value = 0;
                label4.Visible = false;
            }
            else
            {
                this.chBPrecerpProv.Visible = true;
                this.c1TBProcPrecerpProv.Visible = true;
                this.c1TBProcPrecerpProv.Value = 10000;
                label4.Visible = true;
            }
            // If cerpani_dodatku cannot be converted to Boolean (DBNull makes Convert.ToBoolean
            // throw), CerpatVsechny falls back to true. dropDownPanel1 is shown only when
            // CerpatVsechny is false.
            try
            {
                this.CerpatVsechny = !Convert.ToBoolean(ds.Tables[0].Rows[0]["cerpani_dodatku"]);
            }
            catch
            {
                this.CerpatVsechny = true;
            }
            if(this.CerpatVsechny )
            {
                this.dropDownPanel1.Visible = false;
            }
            else
            {
                this.dropDownPanel1.Visible = true;
            }

            // Nacitase is cleared before the loading calls below, and UlozJesteKonfiguraci writes
            // only while it is false.
            Nacitase = false;
            VratSdruzeni();
            nastavPolozkyDleZP();
            GenerujZnackyPodrizenychZP();

            // The investor is taken from the current etapa. While it is DBNull, the loop walks up
            // parent nodes of type ETAPA, and the variant's parent is the final fallback.
            this.ucAutoLookUpTextBoxObjednatel.likeTextBox.KodX = this.aktualniEtapa.VratVlastnost("k_investor");
            IEtapa pEtapa = aktualniEtapa;
            while (this.ucAutoLookUpTextBoxObjednatel.likeTextBox.KodX == DBNull.Value && pEtapa.Parent.TypPrvku == AspeSdilene.Enums.TYP_UZLU.ETAPA)
            {
                pEtapa = (IEtapa)pEtapa.Parent;
                object o = pEtapa.VratVlastnost("k_investor");
                this.ucAutoLookUpTextBoxObjednatel.likeTextBox.KodX = o;
            }
            if(this.ucAutoLookUpTextBoxObjednatel.likeTextBox.KodX == DBNull.Value)
                this.ucAutoLookUpTextBoxObjednatel.likeTextBox.KodX = ((AspeServer.Interface.IZakazka)this.varianta.Parent).VratVlastnost("k_investor");
                

            kod_Investora = GlobalObj.VratJakoIntIDBnull(this.ucAutoLookUpTextBoxObjednatel.likeTextBox.KodX);
            this.chbSubd.Enabled = true;

            // AutoSearch comes from the FiltrHC.nastaveni setting and is false whenever the stored
            // value is not a bool.
            object o1 = AspeClient.Tools.Konfigurace.VratKonfiguraci(String.Format("{0}.{1}", "FiltrHC", "nastaveni"));
            if(o1 is bool)
            {
                this.AutoSearch = Convert.ToBoolean(o1);
            }
            else
            {
                this.AutoSearch = false;
            }
         }

        /// <summary>
        /// Builds a SloupecGridu entry for each c1FlexGridFiltrace column not in PoleSdruzeni,
        /// copying its caption, visibility, width, type and alignment. Two captions are matched
        /// literally and their ids swap with the mode. When CerpatVsechny is false and dodatek is
        /// not an int, "Mn. ZBV" maps to mn_rozpocet_puv and "Mn. rozpočet původní" to mn_rozpocet.
        /// In every other case the mapping is reversed, and renaming either caption breaks the
        /// match.
        /// </summary>
        private ArrayList ZjistiAktualniKonfiguraciSloupcuFlexGridu()
        {
            ArrayList drArray;
            drArray = new ArrayList();
            int poradi = 0;
            foreach (C1.Win.C1FlexGrid.Column col in c1FlexGridFiltrace.Cols)
            {
                if (!PoleSdruzeni.ContainsKey(col.Name))
                {
                    AspeClient.modulRealizace.Akce.frmTvorbaZPProcentem.SloupecGridu r = new AspeClient.modulRealizace.Akce.frmTvorbaZPProcentem.SloupecGridu();
                    if (col.Caption == "Mn. ZBV")
                    {
                        if (!CerpatVsechny && !(dodatek is int))
                        {
                            r.id = "mn_rozpocet_puv";
                            r.nazev_sloupce = StringResource.GetString("strMnRozpPuv");
                        }
                        else
                        {
                            r.id = "mn_rozpocet";
                            r.nazev_sloupce = StringResource.GetString("strMNRozp");
                        }
                    }
                    else if (col.Caption == "Mn. rozpočet původní")
                    {
                        if (CerpatVsechny || dodatek is int)
                        {
                            r.id = "mn_rozpocet_puv";
                            r.nazev_sloupce = StringResource.GetString("strMnRozpPuv");
                        }
                        else
                        {
                            r.id = "mn_rozpocet";
                            r.nazev_sloupce = StringResource.GetString("strMNRozp");
                        }
                    }
                    else
                    {
                        r.nazev_sloupce = col.Caption;
                        r.id = col.Name;
                    }

                    r.visible = col.Visible;
                    r.iSirkaSloupce = col.Width;
                    r.DataType = col.DataType;
                    r.TextAlign = col.TextAlign;
                    drArray.Add(r);
                    poradi++;
                }
            }
            return drArray;
        }

        /// <summary>
        /// Restores the chbSubd state and the window size saved by UlozJesteKonfiguraci, using the
        /// same key names. If the state cannot be read or cast, chbSubd becomes Checked.
        /// </summary>
        private void NactiJesteKonfiguraci()
        {
            try
            {
                obj_konfig = AspeClient.Tools.Konfigurace.VratKonfiguraci("HromCerpani_check2", false);
                chbSubd.CheckState = (CheckState)obj_konfig;
            }
            catch (Exception ex)
            {
                chbSubd.CheckState = CheckState.Checked;
            }

            try
            {
                obj_konfig = AspeClient.Tools.Konfigurace.VratKonfiguraci("HromCerpani_hodnota2", false);
            }
            catch (Exception ex)
            {
            }
            int velikost_Size_H = this.Size.Height;
            int velikost_Size_W = this.Size.Width;
            // A failed read or conversion keeps the current height, and the width below is handled
            // the same way.
            try
            {
                obj_konfig = AspeClient.Tools.Konfigurace.VratKonfiguraci("Hrom_cerpaniSize_H2", false);
                velikost_Size_H = System.Convert.ToInt32(obj_konfig);
            }
            catch (Exception ex)
            {
                velikost_Size_H = this.Size.Height;
            }
            try
            {
                obj_konfig = AspeClient.Tools.Konfigurace.VratKonfiguraci("Hrom_cerpaniSize_W2", false);
                velikost_Size_W = System.Convert.ToInt32(obj_konfig);
            }
            catch (Exception ex)
            {
                velikost_Size_W = this.Size.Width;
            }
            // A size is applied only when both stored dimensions are positive, so a zero or
            // negative value leaves the designer size.
            if (velikost_Size_W > 0 && velikost_Size_H > 0) this.Size = new Size(velikost_Size_W, velikost_Size_H);

        }

        /// <summary>
        /// Writes the chbSubd state and the current size under the keys NactiJesteKonfiguraci
        /// reads, so the two key lists must stay in step. Nothing is written while Nacitase is
        /// true.
        /// </summary>
        private void UlozJesteKonfiguraci()
        {
            if (!Nacitase)
            {
                AspeClient.Tools.Konfigurace.ZapisKonfiguraci("HromCerpani_check2", chbSubd.CheckState, true);
                AspeClient.Tools.Konfigurace.ZapisKonfiguraci("Hrom_cerpaniSize_H2", this.Size.Height, true);
                AspeClient.Tools.Konfigurace.ZapisKonfiguraci("Hrom_cerpaniSize_W2", this.Size.Width, true);
            }
        }

    }
}
