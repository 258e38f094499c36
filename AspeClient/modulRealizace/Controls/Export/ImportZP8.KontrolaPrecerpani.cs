/*
 * Runs the checks on one step of an import wizard and decides whether the user may go on to the
 * next one. At step 1, LogBudoucihoImportu and then LogPrecerpaniPolozek collect messages into
 * ArrPredbImport. LogBudoucihoImportu reports selected protocols whose rows lack a budget item.
 * LogPrecerpaniPolozek compares the selected quantities against budgeted and already drawn
 * amounts, and fills dsProTisk with the items that go over. Both methods read the z_zjist_prot,
 * z_polozky and objekty tables and depend on each row's "vyber" flag. Later steps check
 * assignments and partner flags, and the last one starts the save through UkladejData.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using System.Linq;

using AspeClient.Tools;
using AspeClient.modulAspe;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeServer.Interface;

using AspeSdilene;
using AspeSdilene.Enums;
using System.Windows.Forms.VisualStyles;
using AspeClient.Rozpocet;

namespace AspeClient.modulRealizace.Controls.Export
{
    public partial class ImportZP8 : AspeBaseForm
    {
        /// <summary>
        /// Vrací pole záznamů s položkami, čerpání u kterých bude překročeno.
        /// </summary>
        //metoda pro logovaní předběžného překročení
        private ArrayList LogPrecerpaniPolozek()
        {
            // dsObjektovaStruktura is set here so that the key and name lookups for nodes of type
            // 15 further down read the shared object structure.
            dsObjektovaStruktura = SpolecneFunkce._dsVsechnyObjekty;

            // The later Select filters use "vyber = true" on z_polozky, so the column must exist
            // first; on a repeated call the existing column is reused.
            if (!ds.Tables["z_polozky"].Columns.Contains("vyber"))
            {
                ds.Tables["z_polozky"].Columns.Add("vyber", typeof(bool));
            }

            // Copies each protocol's selection flag onto all item rows of that protocol, so an
            // item row counts as selected exactly when its protocol is. This has to run before the
            // filter that picks the rows to check.
            foreach (DataRow rZP in ds.Tables["z_zjist_prot"].Rows)
            {
                DataRow[] zaj = ds.Tables["z_polozky"].Select("k_zjist_protokol = " + rZP["kod"]);
                foreach (DataRow ea in zaj)
                {
                    ea["vyber"] = rZP["vyber"];
                }
            }

            ArrayList logMalaSuma = new ArrayList();

            // Read from the parent of the current variant and passed unchanged to every quantity
            // lookup below.
            int varCerpani = GlobalObj.VratJakoIntIDBnull(((IZakazka)((IPrvek)_hlavni.varianta).Parent).VratVlastnost("cerpani_dodatku"));
            // Rebuilt on every call, so rows from an earlier pass never mix in. It ends with one
            // row per item and addendum pair found to be overdrawn.
            dsProTisk = new DataSet();
            dsProTisk.Tables.Add("Polozky");
            dsProTisk.Tables["Polozky"].Columns.Add("kod", typeof(int));
            dsProTisk.Tables["Polozky"].Columns.Add("id_dod", typeof(string));
            dsProTisk.Tables["Polozky"].Columns.Add("klic", typeof(string));
            dsProTisk.Tables["Polozky"].Columns.Add("nazev", typeof(string));
            dsProTisk.Tables["Polozky"].Columns.Add("mnozstvi", typeof(decimal));
            dsProTisk.Tables["Polozky"].Columns.Add("cerpano", typeof(decimal));
            dsProTisk.Tables["Polozky"].Columns.Add("provedeno", typeof(decimal));
            dsProTisk.Tables["Polozky"].Columns.Add("jeDod", typeof(bool));

            // Only selected rows that are linked to a budget item (k_polozky2 set) are checked.
            DataRow[] poleLogMalaSuma = ds.Tables["z_polozky"].Select("k_polozky2 not is null and vyber = true");
            
            foreach (DataRow zap in poleLogMalaSuma)
            {
                DataRow[] poleProTisk;
                // A pair already in dsProTisk has been reported, so a non-empty result skips it
                // and each overdrawn pair is listed once. A null addendum needs "is null", because
                // an equality filter never matches a null.
                if (zap["ID_dodatek"] == System.DBNull.Value)
                {                   
                    poleProTisk = dsProTisk.Tables["Polozky"].Select("kod = " + zap["k_polozky2"] + " and id_dod is null");
                }
                else
                {
                    poleProTisk = dsProTisk.Tables["Polozky"].Select("kod = " + zap["k_polozky2"] + " and id_dod='" + zap["ID_dodatek"] +"'");
                }

                // Extra parameters for the quantity lookup. The table stays empty when
                // radioButton1 is checked; otherwise it gets the protocol's prenes_DPH, its
                // k_etapa2 under the key k_etapa, and its znacka.
                Hashtable deH = new Hashtable();
                if (poleProTisk.Length == 0)
                {
                    DataSet dziskaniMnozstviCerpani = new DataSet();
                    // Picks the lookup call. The last argument is true only when radioButton3 is
                    // checked and radioButton4 is not; every other branch passes false.
                    if (radioButton1.Checked == true)
                    {
                        dziskaniMnozstviCerpani = _hlavni.modulRealizace.VratMnozstviRozpoctuACerpaniPolozky(varCerpani, (int)zap["k_polozky2"], zap["ID_dodatek"], deH,false);
                    }
                    else
                    {
                        // Takes the first protocol row whose kod matches this item row's protocol;
                        // that row supplies the lookup parameters.
                        DataRow rSPV = ds.Tables["z_zjist_prot"].Select("kod=" + zap["k_zjist_protokol"])[0];
                        deH.Add("prenes_DPH", rSPV["prenes_DPH"]);
                        deH.Add("k_etapa", rSPV["k_etapa2"]);
                        deH.Add("znacka", rSPV["znacka"]);
                        if (radioButton2.Checked == true)	//dokončené etapy
                        {
                            dziskaniMnozstviCerpani = _hlavni.modulRealizace.VratMnozstviRozpoctuACerpaniPolozky(varCerpani, (int)zap["k_polozky2"], zap["ID_dodatek"], deH, false);
                        }
                        else
                        {
                            if (radioButton3.Checked == true)	//období
                            {
                                if (radioButton4.Checked == true)
                                {
                                    dziskaniMnozstviCerpani = _hlavni.modulRealizace.VratMnozstviRozpoctuACerpaniPolozky(varCerpani, (int)zap["k_polozky2"], zap["ID_dodatek"], deH,false);
                                }
                                else
                                {
                                    dziskaniMnozstviCerpani = _hlavni.modulRealizace.VratMnozstviRozpoctuACerpaniPolozky(varCerpani, (int)zap["k_polozky2"], zap["ID_dodatek"], deH, true);

                                }
                            }
                        }
                    }
                                       
                    // All selected rows for the same item and addendum are summed,
                    // not just the current row. Rows from several protocols therefore add up into
                    // one total.
                    DataRow[] zaj;
                    // As at the dsProTisk search, a row without an addendum must be matched with
                    // "is null", or it would never be found.
                    if (zap["ID_dodatek"] == System.DBNull.Value)
                    {
                        zaj = ds.Tables["z_polozky"].Select("k_polozky2 = " + zap["k_polozky2"] + " and ID_dodatek is null and vyber = true");
                    }
                    else
                    {
                        zaj = ds.Tables["z_polozky"].Select("k_polozky2 = " + zap["k_polozky2"] + " and ID_dodatek='" + zap["ID_dodatek"]  +"' and vyber = true");
                    }                                       
                    decimal mnoz = 0;
                    decimal prove = 0;
                    // Totals the selected quantity (mnoz) and executed amount (prove) over all
                    // matching rows.
                    foreach (DataRow ea in zaj)
                    {
                        //pokud je vybraný filtr "období" 
                        // a je daný požadovaný režim pro obchodní jednoduše to v logu nechceme!
                        if (radioButton3.Checked == true && radioButton5.Checked == true)
                        {
                            // With both radioButton3 and radioButton5 checked, every row is
                            // skipped. mnoz and prove then stay 0, and only the amounts returned
                            // by the lookup are compared.
                            continue;
                        }
                        mnoz += GlobalObj.VratJakoDecimalIDBnull(ea["mnozstvi"]);
                        prove += GlobalObj.VratJakoDecimalIDBnull(ea["provedeno"]);
                    }
                    // Only the first row of the first table returned by the lookup is read.
                    // pomerRoz and pomerProv are the budgeted limits. pomerCer and pomerCerProv
                    // add the selected totals to the amounts already drawn and executed.
                    decimal pomerRoz = GlobalObj.VratJakoDecimalIDBnull(dziskaniMnozstviCerpani.Tables[0].Rows[0]["mnozstvi"]);
                    decimal pomerProv = GlobalObj.VratJakoDecimalIDBnull(dziskaniMnozstviCerpani.Tables[0].Rows[0]["mnozstvi_prov"]);
                    decimal pomerCer = mnoz + GlobalObj.VratJakoDecimalIDBnull(dziskaniMnozstviCerpani.Tables[0].Rows[0]["cerpano"]);
                    decimal pomerCerProv = prove + GlobalObj.VratJakoDecimalIDBnull(dziskaniMnozstviCerpani.Tables[0].Rows[0]["provedeno"]);

                    // Checks for overdrawing with either sign. A limit of zero or more is exceeded
                    // when the total is larger: budget 10, drawn 7, selected 4 gives 11 > 10, so
                    // it is overdrawn; a total of exactly 10 is not. A negative limit is exceeded
                    // when the total is more negative: limit -10 and total -12 gives -10 > -12,
                    // which is overdrawn.
                    bool bMnozstvi = ((pomerRoz >= 0) && (pomerRoz < pomerCer)) || (pomerRoz < 0 && pomerRoz > pomerCer);
                    bool bProvedeno = ((pomerProv >= 0) && (pomerProv < pomerCerProv)) || (pomerProv < 0 && pomerProv > pomerCerProv);

                    // When chkBLogPrecerpani is enabled, only its check and the quantity test
                    // decide. When it is disabled, a quantity overdraw counts if
                    // PovolitPrecerpaniFakt is false, and an executed overdraw counts if
                    // PovolitPrecerpaniProv is false.
                    if ((this.chkBLogPrecerpani.Enabled && chkBLogPrecerpani.Checked && bMnozstvi)
                       || (!this.chkBLogPrecerpani.Enabled && !PovolitPrecerpaniFakt && bMnozstvi) || (!this.chkBLogPrecerpani.Enabled && !PovolitPrecerpaniProv && bProvedeno))
                    {
                        object klicPolozky = null;
                        string klic = string.Empty;
                        // The key is taken from dtZalohaKlicu first. Any exception, such as
                        // indexing an empty Select result, falls through to the object structure
                        // lookup below.
                        try
                        {
                            klicPolozky = dtZalohaKlicu.Select("kod =" + zap["k_polozky2"])[0]["klic"];
                            klic = klicPolozky.ToString().Trim();
                        }
                        catch
                        {
                        klic = dsObjektovaStruktura.Tables[0].Select("k_typ_uzlu = 15 and kod = " + zap["k_polozky2"])[0]["klic"].ToString().Trim();
                        }                  

                        string kliczakpol = ds.Tables["objekty"].Select("k_typ_uzlu = 15 and kod = " + zap["k_polozka"])[0]["klic"].ToString().Trim();
                        // The name always comes from the node of type 15 in the object structure
                        // that has the item's code.
                        string nazev = dsObjektovaStruktura.Tables[0].Select("k_typ_uzlu = 15 and kod = " + zap["k_polozky2"])[0]["nazev"].ToString().Trim();
                        // Same quantity condition as above, so a pair can produce both this
                        // message and the executed one below.
                        if ((this.chkBLogPrecerpani.Enabled && chkBLogPrecerpani.Checked && bMnozstvi)||
                            (!this.chkBLogPrecerpani.Enabled && !PovolitPrecerpaniFakt && bMnozstvi))
                        {
                            if (zap["ID_dodatek"] == System.DBNull.Value)
                            {
                                // Quantity message without an addendum: localized item label, key,
                                // name in brackets, the budgeted quantity and the total drawn
                                // including the selected rows. The addendum version also carries
                                // the addendum ID.
                                logMalaSuma.Add(StringResource.GetString("strPOlozka") + " " + klic + " - [" + nazev + "] " + StringResource.GetString("strRozpoctovano") + " " + GlobalObj.VratJakoDecimalIDBnull(dziskaniMnozstviCerpani.Tables[0].Rows[0]["mnozstvi"]).ToString().Trim() + ", " + StringResource.GetString("strFFF") + " " + Convert.ToString(mnoz + GlobalObj.VratJakoDecimalIDBnull(dziskaniMnozstviCerpani.Tables[0].Rows[0]["cerpano"])).Trim() + "\n");
                            }
                            else
                            {
                                logMalaSuma.Add(StringResource.GetString("strPOlozka") + " " + klic + " - [" + nazev + "] " + StringResource.GetString("strDodatek") + " [" + zap["ID_Dodatek"].ToString().Trim() + "] " + StringResource.GetString("strDodatkovano") + " " + GlobalObj.VratJakoDecimalIDBnull(dziskaniMnozstviCerpani.Tables[0].Rows[0]["mnozstvi"]).ToString().Trim() + ", " + StringResource.GetString("strFFF") + " " + Convert.ToString(mnoz + GlobalObj.VratJakoDecimalIDBnull(dziskaniMnozstviCerpani.Tables[0].Rows[0]["cerpano"])).Trim() + "\n");
                            }                            
                        }
                        // Executed message, added only when chkBLogPrecerpani is disabled and
                        // executed overdrawing is not allowed.
                        if ((!this.chkBLogPrecerpani.Enabled && !PovolitPrecerpaniProv && bProvedeno))
                        {
                            if (zap["ID_dodatek"] == System.DBNull.Value)
                            {
                                logMalaSuma.Add(StringResource.GetString("strPOlozka") + " " + klic + " - [" + nazev + "] " + StringResource.GetString("strRozpoctovano") + " " + GlobalObj.VratJakoDecimalIDBnull(dziskaniMnozstviCerpani.Tables[0].Rows[0]["mnozstvi"]).ToString().Trim() + ", " + StringResource.GetString("strProvedeno") + " " + Convert.ToString(prove + GlobalObj.VratJakoDecimalIDBnull(dziskaniMnozstviCerpani.Tables[0].Rows[0]["provedeno"])).Trim() + "\n");
                            }
                            else
                            {
                                logMalaSuma.Add(StringResource.GetString("strPOlozka") + " " + klic + " - [" + nazev + "] " + StringResource.GetString("strDodatek") + " [" + zap["ID_Dodatek"].ToString().Trim() + "] " + StringResource.GetString("strDodatkovano") + " " + GlobalObj.VratJakoDecimalIDBnull(dziskaniMnozstviCerpani.Tables[0].Rows[0]["mnozstvi"]).ToString().Trim() + ", " + StringResource.GetString("strProvedeno") + " " + Convert.ToString(prove + GlobalObj.VratJakoDecimalIDBnull(dziskaniMnozstviCerpani.Tables[0].Rows[0]["provedeno"])).Trim() + "\n");
                            }
                        }
                        
                        //přidání do datového setu pro tisk.
                        DataRow masterRow = dsProTisk.Tables["Polozky"].NewRow();
                        // id_dod is set only for addendum rows. Rows without an addendum keep
                        // DBNull, which is what the "id_dod is null" search above matches.
                        masterRow["kod"] = zap["k_polozky2"];

                        masterRow["klic"] = klic;
                        masterRow["nazev"] = nazev;
                        if (zap["ID_dodatek"] == System.DBNull.Value)
                        {
                            masterRow["jeDod"] = false;
                        }
                        else
                        {
                            masterRow["id_dod"] = zap["ID_dodatek"];
                            masterRow["jeDod"] = true;
                        }
                        
         
                        // mnozstvi is copied as returned, while cerpano and provedeno hold totals
                        // that include this import. For example, with 7 already drawn and 4
                        // selected, cerpano is 11.
                        masterRow["mnozstvi"] = dziskaniMnozstviCerpani.Tables[0].Rows[0]["mnozstvi"];
                        masterRow["cerpano"] = GlobalObj.VratJakoDecimalIDBnull(dziskaniMnozstviCerpani.Tables[0].Rows[0]["cerpano"]) + mnoz;
                        masterRow["provedeno"] = GlobalObj.VratJakoDecimalIDBnull(dziskaniMnozstviCerpani.Tables[0].Rows[0]["provedeno"]) + prove;
                        this.dsProTisk.Tables[0].Rows.Add(masterRow);
                    }
                }



            }
            // One message string per reported case. The list is empty when nothing goes over, and
            // a single pair can add two messages.
            return logMalaSuma;
        }
        /// <summary>
        /// Logovaní pro informování uživatele o tom že mu chybí informace pro import,
        /// např. když nebyl vybrán protokol ke konkrétní etapě nebo jsou ve změně i položky,
        /// jejichž etapy nejsou vybrány.
        /// </summary>
        private ArrayList LogBudoucihoImportu()
        {
            // Message lines for the preliminary log; the caller appends the overdraw messages
            // after them.
            ArrayList alPozTisk = new ArrayList();
            string radkaPro_Tisk = string.Empty;

            // Only selected protocols whose typ_zp differs from 2 are checked.
            DataRow[] fremProVyber = ds.Tables["z_zjist_prot"].Select("vyber=true and typ_zp<>2");

            foreach (DataRow zp in fremProVyber)
            {
                //Tisk pro nepřiřazené položky...
                DataRow[] vybranePolozky = ds.Tables["z_polozky"].Select("k_polozky2 is not null and k_zjist_protokol=" + zp["kod"].ToString());
                DataRow[] nepriraz = ds.Tables["z_polozky"].Select("k_polozky2 is null and k_zjist_protokol=" + zp["kod"].ToString());
                // A protocol with no linked items gets a single assignment message with its znacka
                // and etapazn2. A protocol with some unlinked rows gets a header, one line per
                // unlinked row and a blank separator. A protocol whose rows are all linked adds
                // nothing.
                if (vybranePolozky.Length == 0)
                {
                    radkaPro_Tisk = string.Format(StringResource.GetString("strFormatPrirazeni"), zp["znacka"].ToString().Trim(),zp["etapazn2"].ToString().Trim());
                    alPozTisk.Add(radkaPro_Tisk);
                }
                else if (nepriraz.Length != 0)
                {
                    radkaPro_Tisk = string.Format(StringResource.GetString("strFormatCerpaniImp"),zp["znacka"].ToString().Trim(),zp["etapazn2"].ToString().Trim());
                    alPozTisk.Add(radkaPro_Tisk);
                    foreach (DataRow polozkaBezVazbyRow in nepriraz)
                    {
                        // Finds the item node in objekty, then climbs through k_predch until it
                        // reaches a node of type 12. The chain must reach such a node, or indexing
                        // an empty Select result throws.
                        DataRow rr = ds.Tables["objekty"].Select("kod = " + polozkaBezVazbyRow["k_polozka"])[0];

                        DataRow poli = rr;
                        while (Convert.ToInt32(poli["k_typ_uzlu"]) != 12)
                        {
                            poli = ds.Tables["objekty"].Select("kod=" + poli["k_predch"])[0];
                        }

                        // The message shows the item's znacka, its ID_Varianta and the znacka of
                        // the type 12 ancestor.
                        radkaPro_Tisk =string.Format(StringResource.GetString("strFormatPolozkaImp"),rr["znacka"],rr["ID_Varianta"],poli["znacka"]);
                        alPozTisk.Add(radkaPro_Tisk);
                    }
                    alPozTisk.Add("\n \n");
                }
            }
            return alPozTisk;
        }

        /// <summary>
        /// The branches test SelectedIndex one after another, and some of them raise it. A single
        /// click can therefore run several steps: a step 1 with nothing to log moves on to 2 and
        /// runs step 2's check in the same call. Setting e.Cancel and returning keeps the current
        /// page.
        /// </summary>
        private void wizardControl1_NextClick(object sender, CancelEventArgs e)
        {
            zpjet = false;
            if (this.wizardControl1.SelectedIndex == 0)
            {
                // For a subcontractor whose typSdruzeni is not 1, a supplier is required when
                // radioButton7 is checked; a KodDodavatele below zero counts as no choice.
                if (typ_F == TYP_FIRMY.SUBDODAVATEL && (typSdruzeni != 1))
                {
                    if (KodDodavatele < 0 && radioButton7.Checked && (typSdruzeni != 1))
                    {
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strVzberteDod"), StringResource.GetString("strASPE"));
                        e.Cancel = true;
                        return;
                    }
                    chBSubdodavky.Checked = ImportSubd;
                }
                // Finish is switched off here. Next is allowed only when the lookup box contains
                // non-blank text.
                wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                wizardControl1.EnableNextButton = ucAutoLookUpTextBox1.AspeTextBox.Text.Trim() == string.Empty ? Crownwood.Magic.Controls.WizardControl.Status.No : Crownwood.Magic.Controls.WizardControl.Status.Yes;
            }
            //Zobrazí protokoly k importu a povolí imporrt
            if (this.wizardControl1.SelectedIndex == 1)
            {
                // Step 1 needs at least one selected protocol, counting both z_zjist_prot and
                // z_valor_zjist_prot.
                if (ds.Tables["z_zjist_prot"].Select("vyber = true").Length + ds.Tables["z_valor_zjist_prot"].Select("vyber = true").Length > 0)
                {
                    // Every selected protocol needs a k_etapa2. For the z_valor_zjist_prot
                    // protocols, their rows in z_objekty_valor must all have one.
                    if (ds.Tables["z_zjist_prot"].Select("vyber = true and k_etapa2 is null").Length != 0)
                    {
                        System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNeniEtapaNaZP"), StringResource.GetString("strASPE"));
                        e.Cancel = true;
                        return;
                    }
                    DataRow[] arVybraneZjistProtokoly = ds.Tables["z_valor_zjist_prot"].Select("vyber = true");
                    foreach (DataRow
                        zp in arVybraneZjistProtokoly)
                    {
                        if (ds.Tables["z_objekty_valor"].Select("k_etapa2 is null and k_zjist_prot= " + zp["kod"]).Length != 0)
                        {
                            System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNeniEtapaNaVZP"), StringResource.GetString("strASPE"));
                            e.Cancel = true;
                            return;
                        }
                    }
                    // ArrPredbImport is rebuilt on every pass. The overdraw check is skipped only
                    // when the log box is unchecked and both kinds of overdraw are allowed.
                    ArrPredbImport = LogBudoucihoImportu();
                        if (!chkBLogPrecerpani.Checked && PovolitPrecerpaniFakt && PovolitPrecerpaniProv)
                    {
                        btnTiskLogu.Enabled = false;
                    }
                    else
                    {
                        // If overdraw messages exist, the header and the Next button depend on the
                        // allowances. If either is disallowed, the log is marked preliminary and
                        // Next is turned off, so the import cannot go on; otherwise the messages
                        // are informational and Next stays on.
                        ArrayList alMaleSumy = this.LogPrecerpaniPolozek();
                        if (alMaleSumy.Count > 0)
                        {
                            btnTiskLogu.Enabled = true;
                            if (!PovolitPrecerpaniFakt || !PovolitPrecerpaniProv)
                            {
                                //jen předběžné logování...
                                ArrPredbImport.Add(StringResource.GetString("strPredbImportPrecerpani"));
                            }
                            else
                                ArrPredbImport.Add(StringResource.GetString("strPrecerpanoPriImportu"));

                            foreach (object obj in alMaleSumy)
                                ArrPredbImport.Add(obj);

                            if (!PovolitPrecerpaniFakt || !PovolitPrecerpaniProv)
                                wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                            else
                                wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                        }
                        else
                        {
                            btnTiskLogu.Enabled = false;
                            wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                        }
                    }
                    // With nothing to show, the log page is skipped, and step 2's check below then
                    // runs in the same click.
                    if (ArrPredbImport.Count == 0)
                    {
                        this.wizardControl1.SelectedIndex++;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNeniVyberProImportZP"), StringResource.GetString("strASPE"));
                    e.Cancel = true;
                }
            }
            if (this.wizardControl1.SelectedIndex == 2)
            {
                // TabulkyPrirazeni fills the partner and unit assignment tables. If both are
                // empty, the assignment page is skipped.
                TabulkyPrirazeni();
                if (this.dsPrirazeniPartneri.Tables[0].Rows.Count == 0 && this.dsPrirazeniUtvary.Tables[0].Rows.Count == 0)
                {
                    this.wizardControl1.SelectedIndex++;
                }
            }

            if (this.wizardControl1.SelectedIndex == 3)
            {
                // Step 3 goes on only when KontrolaPrirazeni returns true.
                if (!KontrolaPrirazeni())
            {
                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strNejsouHodnoty"), StringResource.GetString("strASPE"));
                    e.Cancel = true;
                    return;
                }
                // bylastr is set when the user answers No below, so a later Next does not run
                // PrirazovaniUdaju again.
                if (!bylastr)
                    PrirazovaniUdaju();

                string auto = string.Empty;
                string require = string.Empty;

                // The auto and require filters look at the opposite dod_pl/inv_pl combinations for
                // each company type, and both accept only prenes_DPH 1 or 2. For a subcontractor
                // with typSdruzeni 1, auto stays empty and only require is checked.
                if (typ_F == TYP_FIRMY.DODAVATEL)
                {
                    auto = "vyber = true and dod_pl = true and ((prenes_DPH = 1) or (prenes_DPH = 2)) and inv_pl = false";
                }
                else if (typ_F == TYP_FIRMY.SUBDODAVATEL && (typSdruzeni != 1))
                {
                    auto = "vyber = true and dod_pl = false and ((prenes_DPH = 1) or (prenes_DPH = 2)) and inv_pl = true";
                }

                if (typ_F == TYP_FIRMY.DODAVATEL)
                {
                    require = "vyber = true and dod_pl = false and ((prenes_DPH = 1)or(prenes_DPH = 2)) and inv_pl = true";
                }
                else
                {
                    require = "vyber = true and dod_pl = true and ((prenes_DPH = 1)or(prenes_DPH = 2)) and inv_pl = false";
                }
                DataRow[] ar_Auto = new DataRow[0];
                DataRow[] arVyberAuto = new DataRow[0];
                if (auto != string.Empty)
                {
                    ar_Auto = ds.Tables["z_zjist_prot"].Select(auto);
                    arVyberAuto = ds.Tables["z_valor_zjist_prot"].Select(auto);
                }

                DataRow[] ar_Require = new DataRow[0];
                DataRow[] arVyberReait = new DataRow[0];
                if (require != string.Empty)
                {
                    ar_Require = ds.Tables["z_zjist_prot"].Select(require);
                    arVyberReait = ds.Tables["z_valor_zjist_prot"].Select(require);
                }

                // Matches on the auto filter block the import and list the affected partners.
                // Matches on the require filter only ask the user to confirm.
                if (ar_Auto.Length != 0 || arVyberAuto.Length != 0)
                {
                    string msg = string.Empty;
                    if (typ_F == TYP_FIRMY.DODAVATEL)
                    {
                        msg = StringResource.GetString("strInvPl");
                    }
                    else if (typ_F == TYP_FIRMY.SUBDODAVATEL && (typSdruzeni != 1))
                    {
                        msg = StringResource.GetString("strDodPl");
                    }

                    //musí se to filtrovat, jelikož se někdy vyskytují shodné instituce
                    ArrayList instituce = new ArrayList();
                    // instituce keeps each partner ID once, so a partner that appears on several
                    // protocols is listed a single time.
                    foreach (DataRow rr in ar_Auto)
                    {
                        int instit = -1;
                        if (typ_F == TYP_FIRMY.DODAVATEL)
                        {
                            instit = (int)rr["k_investor"];
                        }
                        else if (typ_F == TYP_FIRMY.SUBDODAVATEL && (typSdruzeni != 1))
                        {
                            instit = (int)rr["k_dodavatel"];
                        }
                        if (!instituce.Contains(instit))
                        {
                            instituce.Add(instit);
                            // The partner's znacka and nazev are read from c_partneri and joined
                            // with a dash.
                            object a_nazev = ((IRstrom)_hlavni.varianta).VratHodnotuZJineTabulky(instit, "c_partneri", "rtrim(znacka)+'-'+ rtrim(nazev)");
                            msg += "\n " + a_nazev;
                        }
                    }
                    foreach (DataRow rr in arVyberAuto)
                    {
                        int instit = -1;
                        if (typ_F == TYP_FIRMY.DODAVATEL)
                        {
                            instit = (int)rr["k_investor"];
                        }
                        else if (typ_F == TYP_FIRMY.SUBDODAVATEL && (typSdruzeni != 1))
                        {
                            instit = (int)rr["k_dodavatel"];
                        }

                        if (!instituce.Contains(instit))
                        {
                            instituce.Add(instit);
                            object a_nazev = ((IRstrom)_hlavni.varianta).VratHodnotuZJineTabulky(instit, "c_partneri", "rtrim(znacka)+'-'+ rtrim(nazev)");
                            msg += "\n " + a_nazev.ToString().Trim();
                        }
                    }

                    // After the list is shown, the step is cancelled, so the user has to change
                    // the selection first.
                    System.Windows.Forms.MessageBox.Show(msg, StringResource.GetString("strASPE"), System.Windows.Forms.MessageBoxButtons.OK);
                    e.Cancel = true;
                    return;
                }
                else if (ar_Require.Length != 0 || arVyberReait.Length != 0)
                {
                    string msg = "";
                    if (typ_F == TYP_FIRMY.DODAVATEL)
                    {
                        msg = StringResource.GetString("strDodRez");
                    }
                    else
                    {
                        msg = StringResource.GetString("strInvRez");
                    }
                    // Any answer other than Yes cancels the step and sets bylastr.
                    if (System.Windows.Forms.MessageBox.Show(msg, StringResource.GetString("strASPE"), System.Windows.Forms.MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                    {
                        this.bylastr = true;
                        e.Cancel = true;
                        return;
                    }
                }
                // A new ChybyCteni list is created before the save runs, so the save always starts
                // from an empty list.
                ChybyCteni = new ArrayList();
   
                UkladejData();


            }
        }
    }
}
