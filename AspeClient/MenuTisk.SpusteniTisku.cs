/*
 * Builds the print menu and runs report printing. PridejCommand and PredejNadrazenym turn rows of
 * the static submenu table into a tree of ToolBarButtonCommand objects. Each command is attached
 * under its parent row's command, with optional separators, and top-level commands are hung on
 * CurrentMenuArgs. The Tiskni overloads get a report object from TiskoveObjektyClient and show a
 * PrintForm dialog; they then enrich the one-row settings table it returns with context columns
 * and either call the report's Tisk or route batch reports through TiskVThreadu. Batch printing
 * relies on static ReportBase fields, which callers set before printing and clear in finally
 * blocks.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using AspeSdilene;
using AspeClient.SdileneCtrls;
using System.Runtime.Remoting.Messaging;
using AspeClient.Tools;

namespace AspeClient
{
	public sealed partial class MenuTisk 
	{
        // vnitrni metoda pro pridani commandu do MenuTisk
        private static ToolBarButtonMenuEventArgs PridejCommand(ToolBarButtonCommand pridam, ToolBarButtonMenuEventArgs kam, 
            bool enable, KamDatCaru cara)
        {
            // Appends pridam to the top-level argument list kam and returns that same list. The
            // separator rule depends on cara. PRED puts a separator before the new command only
            // when the list holds items and the last one is not "-", so no list starts with or
            // doubles a separator. ZA always appends one after the command, and any other value
            // adds none. Example: [A] with B as PRED gives [A, -, B]; adding C as ZA gives [A, -,
            // B, C, -]; adding D as PRED adds no separator, because the last text is "-", giving
            // [A, -, B, C, -, D].
            int Pocet = kam.Count;
            // A fresh separator is built on each call, disabled and flagged as Delimiter so it
            // acts as a divider rather than a clickable command.
            ToolBarButtonCommand del = new ToolBarButtonCommand("-");
            del.Enabled = false;
            del.Delimiter = true;

            if (cara == KamDatCaru.PRED && Pocet>0 && kam[Pocet-1].Text != "-")
            {
                kam.AddCommand(del);
            }
            // The enable flag is written onto the passed command itself, so the caller's object
            // carries that state from here on.
            pridam.Enabled = enable;
            kam.AddCommand(pridam);
            if (cara == KamDatCaru.ZA)
            {
                kam.AddCommand(del);
            }
            return kam;
        }

        /// <summary>
        /// metoda vraci ToolBarButtonCommand ($kam) jehoz submenu je rozsireno prikazem $pridam
        /// </summary>
        private static ToolBarButtonCommand PridejCommand(ToolBarButtonCommand pridam, ToolBarButtonCommand kam, bool enable, KamDatCaru cara)
        {
            // Same separator rules as the list overload, but the PRED check reads kam's own Count
            // and last item, and new items go in through AddSubCommand. The caller can therefore
            // store the returned kam back into the row it came from.
            int Pocet = kam.Count;
            ToolBarButtonCommand del = new ToolBarButtonCommand("-");
            del.Enabled = false;
            del.Delimiter = true;

            if (cara == KamDatCaru.PRED && Pocet > 0 && kam[Pocet - 1].Text != "-")
            {
                kam.AddSubCommand(del);
            }
            pridam.Enabled = enable;
            kam.AddSubCommand(pridam);
            if (cara == KamDatCaru.ZA)
            {
                kam.AddSubCommand(del);
            }
            return kam;
        }
        /// <summary>
        /// Attaches the command of row kod under the command of row kod_predch, then walks up the
        /// parent chain, so a leaf's whole ancestry ends up in the menu. Both keys are looked up
        /// with Rows.Find on the primary key of submenu.Tables[tab], and UsedColumn ensures each
        /// row is attached once. Example: chain A (no parent) → B → C. PredejNadrazenym(C, B) puts
        /// C under B and recurses with (B, A) to put B under A; A has no parent, so A goes onto
        /// CurrentMenuArgs. A later call for a sibling D of C puts D under B, and the recursion
        /// stops because B is already used.
        /// </summary>
        private static void PredejNadrazenym(Int16 kod, Int16 kod_predch)
		{
			DataRow dr = submenu.Tables[tab].Rows.Find(kod);
			DataRow dr_predch = submenu.Tables[tab].Rows.Find(kod_predch);
			// UsedColumn must hold a non-null boolean. A row already marked used was attached
			// earlier, and skipping it keeps a command from appearing twice in its parent's
			// submenu.
			if(!(bool)dr[UsedColumn])
			{
                // A parent row may have no command yet (DBNull); one is created from its name
                // column so children have something to hang under.
                if (dr_predch[CommandColumn] == DBNull.Value)
                {
                    dr_predch[CommandColumn] = new ToolBarButtonCommand(dr_predch[ColumnName].ToString());
                }
                // The child's own enable and appearance columns decide its enabled state and
                // separator placement; the appearance value is cast to KamDatCaru. The returned
                // parent command is written back to the parent row.
                dr_predch[CommandColumn] = PridejCommand((ToolBarButtonCommand)dr[CommandColumn], (ToolBarButtonCommand)dr_predch[CommandColumn], (bool)dr[ColumnEnable], (KamDatCaru)(dr[ColumnAppearance]));
                dr[UsedColumn] = true;
				// A non-null parent id means the parent is itself nested, so the recursion repeats
				// one level up with the parent as the child.
				if(dr_predch[ColumnParentId] != DBNull.Value)
				{
					PredejNadrazenym((Int16)dr_predch[ColumnId], (Int16)dr_predch[ColumnParentId]);
				}
				else
				{
					// With no parent id the parent row is a top-level entry. It goes onto
					// CurrentMenuArgs once, guarded by its own used flag, which also stops later
					// siblings from adding it again.
					if(!(bool)dr_predch[UsedColumn])
					{
                       // slo o objekt zacatek menu tisku
                        CurrentMenuArgs = PridejCommand((ToolBarButtonCommand)dr_predch[CommandColumn], CurrentMenuArgs, (bool)dr_predch[ColumnEnable], (KamDatCaru)(dr_predch[ColumnAppearance]));
                        dr_predch[UsedColumn] = true;
					}
				}
			}
		}
        /// <summary>
        /// Prints a report from an argument array vstup. A null vstup, or a null report object from
        /// TiskoveObjektyClient, ends the call silently, and cancelling PrintForm prints nothing.
        /// On OK, the settings table gains the module flags and the assembly version, and the
        /// report type picks the route. ChangeAttachmentReport prints once per checked attachment,
        /// and KontrolaPrProtiDzReport goes through TiskVThreadu in batch mode. Any other report
        /// calls Tisk once.
        /// </summary>
        [ModifyAttribute("XY", "28.12.2004", TypUpravy.PRIDANI, Popis = "tisky ciselniku")]
        public static void Tiskni(AspeServer.Interface.TISK_TYP_SESTAVY sestava, Int32 oblibeneKod, params object[] vstup)
        {
            // 11-11-2004
            if (vstup != null)
            {
                string cis_sest = VratCisloSestavy(sestava);
                // VratCisloSestavy supplies the report number string used with sestava to build
                // the report object; vstup is passed on unchanged.
                ISestavy tiskovy_objekt = TiskoveObjektyClient.VratTiskObjekt(sestava, cis_sest, vstup);
                bool zobrazen_formular = false;
                SdileneCtrls.PrintForm.PARAMETRY parametryTisku = new SdileneCtrls.PrintForm.PARAMETRY();
                DataTable parametry_sestavy = null;

                if (tiskovy_objekt != null)
                {
                    // The settings tab is cast with as, so a tab that does not implement
                    // IParametrySestavy reaches PrintForm as null. The form is disposed when the
                    // using block ends, after its settings have been copied out.
                    using (PrintForm OknoForm = new PrintForm((tiskovy_objekt.ZalozkaNastaveniSestavy as SdileneCtrls.IParametrySestavy), tiskovy_objekt.Jmeno, oblibeneKod))
                    {
                        // The dialog is owned by SdileneObjekty.AppForm. Any result other than OK
                        // leaves zobrazen_formular false, and the method ends without printing.
                        if (OknoForm.ShowDialog(SdileneObjekty.AppForm) == DialogResult.OK)
                        {
                            zobrazen_formular = true;
                            parametryTisku = OknoForm.NastaveniTisku;
                            parametry_sestavy = OknoForm.NastaveniSestavy;
                        }
                    }
                    if (zobrazen_formular)
                    {
                        // Pending window messages are processed so the closed dialog is repainted
                        // away before the wait cursor appears and printing starts.
                        Application.DoEvents();
                        Cursor.Current = Cursors.WaitCursor;
                        // A null settings table skips the enrichment, and the branches below then
                        // receive null as their settings.
                        if (parametry_sestavy != null)
                        {
                            bool prozatimni_ceny = false;
                            bool reg_CD = false;
                            bool reg_Renvevo = false;
                            bool reg_Lantabex = false;
                            bool reg_TELDAREL = false;
                            bool reg_OHL = false;
                            bool reg_TORLADOR = false;
                            bool reg_SAP = false;
                            bool reg_GARROLIX = false;
                            bool reg_developer = false;
                            bool reg_podpora = false;
                            bool reg_ZBVskupiny = false;
                            bool vyssi_agregace = false;

                            // Columns.Add throws when a name already exists, so the dialog's table
                            // must not contain any of these names. In this overload the four
                            // akt_k_ columns are added but left DBNull. prozatimni_ceny and
                            // vyssi_agregace stay false because nothing here reads them from a
                            // variant.
                            parametry_sestavy.Columns.Add("akt_k_utvar", typeof(int));
                            parametry_sestavy.Columns.Add("akt_k_zakazka", typeof(int));
                            parametry_sestavy.Columns.Add("akt_k_varianta", typeof(int));
                            parametry_sestavy.Columns.Add("akt_k_etapy", typeof(int));
                            parametry_sestavy.Columns.Add("reg_CD", typeof(bool));
                            parametry_sestavy.Columns.Add("reg_Renvevo", typeof(bool));
                            parametry_sestavy.Columns.Add("reg_Lantabex", typeof(bool));
                            parametry_sestavy.Columns.Add("reg_TELDAREL", typeof(bool));
                            parametry_sestavy.Columns.Add("reg_OHL", typeof(bool));
                            parametry_sestavy.Columns.Add("reg_TORLADOR", typeof(bool));
                            parametry_sestavy.Columns.Add("reg_SAP", typeof(bool));
                            parametry_sestavy.Columns.Add("reg_GARROLIX", typeof(bool));
                            parametry_sestavy.Columns.Add("reg_developer", typeof(bool));
                            parametry_sestavy.Columns.Add("reg_podpora", typeof(bool));
                            parametry_sestavy.Columns.Add("reg_ZBVskupiny", typeof(bool));
                            parametry_sestavy.Columns.Add("prozatimni_ceny", typeof(bool));
                            parametry_sestavy.Columns.Add("Trida_sestavy", typeof(string));
                            parametry_sestavy.Columns.Add("vyssi_agregace", typeof(bool));
                            parametry_sestavy.Columns.Add("verzeASPE", typeof(string));
                            string verzeASPE = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(4);
                            parametry_sestavy.Rows[0]["verzeASPE"] = verzeASPE;

                            // Each module flag of ModulASPESpravce is copied into a local that
                            // starts false, so a flag that is off writes false rather than leaving
                            // DBNull.
                            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.CD) { reg_CD = true; }
                            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Renvevo) { reg_Renvevo = true; }
                            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.LANTABEX) { reg_Lantabex = true; }
                            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL) { reg_TELDAREL = true; }
                            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.OHL) { reg_OHL = true; }
                            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR) { reg_TORLADOR = true; }
                            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Sap) { reg_SAP = true; }
                            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.GARROLIX) { reg_GARROLIX = true; }
                            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.developer) { reg_developer = true; }
                            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.podpora) { reg_podpora = true; }
                            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.ZBVskupiny) { reg_ZBVskupiny = true; }

                            parametry_sestavy.Rows[0]["reg_CD"] = reg_CD;
                            parametry_sestavy.Rows[0]["reg_Renvevo"] = reg_Renvevo;
                            parametry_sestavy.Rows[0]["reg_Lantabex"] = reg_Lantabex;
                            parametry_sestavy.Rows[0]["reg_TELDAREL"] = reg_TELDAREL;
                            parametry_sestavy.Rows[0]["reg_OHL"] = reg_OHL;
                            parametry_sestavy.Rows[0]["reg_TORLADOR"] = reg_TORLADOR;
                            parametry_sestavy.Rows[0]["reg_SAP"] = reg_SAP;
                            parametry_sestavy.Rows[0]["reg_GARROLIX"] = reg_GARROLIX;
                            parametry_sestavy.Rows[0]["reg_developer"] = reg_developer;
                            parametry_sestavy.Rows[0]["reg_podpora"] = reg_podpora;
                            parametry_sestavy.Rows[0]["reg_ZBVskupiny"] = reg_ZBVskupiny;
                            parametry_sestavy.Rows[0]["prozatimni_ceny"] = prozatimni_ceny;
                            parametry_sestavy.Rows[0]["Trida_sestavy"] = tiskovy_objekt;
                            parametry_sestavy.Rows[0]["vyssi_agregace"] = vyssi_agregace;
                        }

                        // The report is matched by its runtime type name, so a subclass with a
                        // different name falls to the generic branch below.
                        if (tiskovy_objekt.GetType().Name == "ChangeAttachmentReport")
                        {
                            // Priloha1 and Priloha3 must be non-null booleans in the settings row.
                            // Each checked attachment prints separately: Typ_sestavy and
                            // hromTiskKonecJmenaSouboru get the same digit, 1 or 3, and
                            // ClearReport runs before Tisk. With both checked, Tisk runs twice
                            // with different settings; with neither checked, nothing prints.
                            if ((bool)parametry_sestavy.Rows[0]["Priloha1"] == true)
                            {
                                parametry_sestavy.Rows[0]["Typ_sestavy"] = 1;
                                (tiskovy_objekt as ChangeAttachmentReport).ClearReport();
                                ReportBase.hromTiskKonecJmenaSouboru = "1";
                                tiskovy_objekt.Tisk(parametryTisku, parametry_sestavy);
                            }
                            if ((bool)parametry_sestavy.Rows[0]["Priloha3"] == true)
                            {
                                parametry_sestavy.Rows[0]["Typ_sestavy"] = 3;
                                (tiskovy_objekt as ChangeAttachmentReport).ClearReport();
                                ReportBase.hromTiskKonecJmenaSouboru = "3";
                                tiskovy_objekt.Tisk(parametryTisku, parametry_sestavy);
                            }
                        }
                        else if (tiskovy_objekt.GetType().Name == "KontrolaPrProtiDzReport")
                        {
                            // Batch mode is switched on before the call and off in the finally
                            // block, so a failing print does not leave later prints in batch mode
                            // with stale file and printer names.
                            ReportBase.hromTisk = true;
                            // The aggregation flag comes from the current variant held by
                            // Rozpocet.AktualniV, not from vstup.
                            AspeServer.Interface.IVarianta v = Rozpocet.AktualniV.Varianta.IVar;
                            bool vyssiAgregace = false;
                            if (!parametry_sestavy.Columns.Contains("vyssi_agregace"))
                            {
                                parametry_sestavy.Columns.Add("vyssi_agregace", typeof(Boolean));
                            }

                            // A DBNull property leaves vyssiAgregace false.
                            object tt = v.VratVlastnost("vyssi_agregace");
                            if (tt != DBNull.Value)
                            {
                                // Convert.ToBoolean also accepts numeric values, for example 1
                                // becomes true.
                                vyssiAgregace = Convert.ToBoolean(tt);
                            }

                            // This overwrites the false written during enrichment with the
                            // variant's own flag.
                            parametry_sestavy.Rows[0]["vyssi_agregace"] = vyssiAgregace;

                            try
                            {
                                // No item list is passed, so TiskVThreadu prints this single
                                // report object in batch mode.
                                TiskVThreadu(parametryTisku, parametry_sestavy, null, tiskovy_objekt);
                            }
                            finally
                            {
                                ReportBase.hromTisk = false;
                                ReportBase.hromTiskJmenoSouboru = string.Empty;
                                ReportBase.hromTiskPrinterName = string.Empty;
                            }
                        }
                        else
                        {
                            // Every other report prints once with the dialog's print and report
                            // settings.
                            tiskovy_objekt.Tisk(parametryTisku, parametry_sestavy);
                        }
                    }
                }
            }
        }
        //metoda pouziva formular limitky_zmena tak aby nedocházelo k hlášení "naš hlídací pes ..."
        [ModifyAttribute("XY", "8.10.2004", TypUpravy.OPRAVA,Popis="opravena chyba pri volani tisku z DZ")]
        public static void Tiskni(AspeServer.Interface.TISK_TYP_SESTAVY sestava, Int32 oblibeneKod, AspeServer.Interface.IPrvek akt_prvek)
        {
            // Prints a report for the element akt_prvek. Some types first run their own dialog or
            // Excel object, and T_083 and T_084 require an etapa element. The switch below picks
            // the element the report works on: most types take the ancestor that GetRequiredIPrvek
            // finds for RequiredTyp, while the listed ones keep the given element. The generic
            // path shows PrintForm, fills the settings row with ancestor codes, module flags and
            // variant flags, and prints directly or in batch mode. A final switch runs tools for
            // T_050, T_129 and T_130.
            AspeServer.Interface.IPrvek rlv = akt_prvek;
            //tisk limitek zmena
            if (sestava == AspeServer.Interface.TISK_TYP_SESTAVY.T_059)
            {
                // Clearing rlv makes T_059 skip the generic print path. T_059 is listed in the
                // switch below, which keeps rlv as is, so the null survives to the rlv check. The
                // Limitky_zmena dialog is shown modally and disposed.
                rlv = null;
                using (Rozpocet.PS.Limitky_zmena limitky = new Rozpocet.PS.Limitky_zmena(true))
                {
                    limitky.ShowDialog();
                }
            }

            //02.04.2015 text a tabulky do skupin
            if (sestava == AspeServer.Interface.TISK_TYP_SESTAVY.T_034)
            {
                // The loop climbs Parent until it meets an IEtapa and has no other stop, so the
                // element must lie under an etapa. The T_034, T_035 and T_033 blocks share this
                // walk and differ only in the object they create; only T_033 shows its form.
                AspeServer.Interface.IPrvek etapa = rlv;
                while (!(etapa is AspeServer.Interface.IEtapa))
                {
                    etapa = etapa.Parent;
                }
                Form ex = new TiskyExcel.SoupisPraciRozpisPKV(etapa);
            }
            if (sestava == AspeServer.Interface.TISK_TYP_SESTAVY.T_035)
            {
                AspeServer.Interface.IPrvek etapa = rlv;
                while (!(etapa is AspeServer.Interface.IEtapa))
                {
                    etapa = etapa.Parent;
                }
                var ex = new TiskyExcel.SoupisPraciRenvevoSR(etapa);
            }

            //tisk vykazu prac dodavky
            if (sestava == AspeServer.Interface.TISK_TYP_SESTAVY.T_033)
            {
                AspeServer.Interface.IPrvek etapa = rlv;
                while (!(etapa is AspeServer.Interface.IEtapa))
                {
                    etapa = etapa.Parent;
                }
                Form ex = new TiskyExcel.ParametryTiskXLS.VykazKonstrukciExcel(etapa);
                ex.ShowDialog();
            }
            //tisk vyhodnoceni status staveb
            if (sestava == AspeServer.Interface.TISK_TYP_SESTAVY.T_061)
            {
                // Same climb, but to the enclosing IVarianta, which the T_061, T_062 and T_070
                // blocks pass to their Excel objects.
                AspeServer.Interface.IPrvek wId_var = rlv;
                while (!(wId_var is AspeServer.Interface.IVarianta))
                {
                    wId_var = wId_var.Parent;
                }
                var ex = new TiskyExcel.Controling_VyhodnoceniStaveb(wId_var);
            }
            //tisk souhrn rozpoctu developer
            if (sestava == AspeServer.Interface.TISK_TYP_SESTAVY.T_062)
            {
                AspeServer.Interface.IPrvek wId_var = rlv;
                while (!(wId_var is AspeServer.Interface.IVarianta))
                {
                    wId_var = wId_var.Parent;
                }
                var ex = new TiskyExcel.SouhrRozpDorrivo(wId_var);
            }
            // souhrn rozpocutu Peldarex
            //tisk souhrn rozpoctu
            if (sestava == AspeServer.Interface.TISK_TYP_SESTAVY.T_070)
            {
                AspeServer.Interface.IPrvek wId_var = rlv;
                while (!(wId_var is AspeServer.Interface.IVarianta))
                {
                    wId_var = wId_var.Parent;
                }
                var ex = new TiskyExcel.SoupisPraciPeldarex(wId_var);
            }

            //tisk souhrn rozpoctu, titulky rozpoctu
            if (sestava == AspeServer.Interface.TISK_TYP_SESTAVY.T_083 ||
                sestava == AspeServer.Interface.TISK_TYP_SESTAVY.T_084)
            {
                // For these two types only an element whose TypPrvku is ETAPA is accepted. Any
                // other element ends the call before any dialog or the final switch.
                if (rlv.TypPrvku != AspeSdilene.Enums.TYP_UZLU.ETAPA)
                {
                    return;
                }
            }

            // Listed types print for the element as given (null for T_059). All others replace rlv
            // with what GetRequiredIPrvek returns for RequiredTyp(sestava), starting from
            // akt_prvek rather than rlv.
            switch (sestava)
            {
                case AspeServer.Interface.TISK_TYP_SESTAVY.T_008:
                case AspeServer.Interface.TISK_TYP_SESTAVY.T_011:
                case AspeServer.Interface.TISK_TYP_SESTAVY.T_012:
                case AspeServer.Interface.TISK_TYP_SESTAVY.T_040:
                case AspeServer.Interface.TISK_TYP_SESTAVY.T_059:
                case AspeServer.Interface.TISK_TYP_SESTAVY.T_106:
                case AspeServer.Interface.TISK_TYP_SESTAVY.T_109:
                    break;
                default:
                    rlv = GetRequiredIPrvek(RequiredTyp(sestava), akt_prvek);
                    break;
            }

            // A null rlv skips the whole dialog and print path but still reaches the final switch.
            if (rlv != null)
            {
                string cis_sest = VratCisloSestavy(sestava);
                // The element is wrapped in a one-item array, the same argument form the params
                // overload passes on.
                ISestavy tiskovy_objekt = TiskoveObjektyClient.VratTiskObjekt(sestava, cis_sest, new object[] { rlv });
                bool zobrazen_formular = false;
                string SaveXMLPath = "";
                SdileneCtrls.PrintForm.PARAMETRY parametryTisku = new SdileneCtrls.PrintForm.PARAMETRY();
                DataTable parametry_sestavy = null;
                if (tiskovy_objekt != null)
                {
                    //06.11.2014 Ticket id 31744       
                    if (tiskovy_objekt.ZalozkaNastaveniSestavy == null)
                    {
                        // When the report has no settings tab, these four report types end the
                        // call at once with the default cursor and no dialog. Other reports
                        // continue to PrintForm with a null tab.
                        if (tiskovy_objekt is AssociationRecapInvoicingReport || tiskovy_objekt is GroupInvoiceReport || tiskovy_objekt is AssociationUsageMonthlyReport || tiskovy_objekt is GroupTotalExpenditureReport)
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                    }
                    using (PrintForm OknoForm = new PrintForm((tiskovy_objekt.ZalozkaNastaveniSestavy as SdileneCtrls.IParametrySestavy), sestava, oblibeneKod))
                    {
                        // The form header is built from rlv by VytvorZahlavi before the dialog
                        // opens.
                        OknoForm.NastavZahlavi(VytvorZahlavi(rlv));
                        //09.02.2011 rmz pr.c.435701
                        if ((int)sestava == 152 || (int)sestava == 153)
                        {
                            // For sestava values 152 and 153 the preview is disabled before the
                            // dialog is shown.
                            OknoForm.ZakazNahled();
                        }
                        if (OknoForm.ShowDialog() == DialogResult.OK)
                        {
                            zobrazen_formular = true;
                            // SaveXMLPath stays empty unless the form returned a non-empty path.
                            // It is assigned to WriteXMLPath below either way, replacing any
                            // earlier value on the report object.
                            if (OknoForm.SaveXMLPath != "")
                            {
                                SaveXMLPath = OknoForm.SaveXMLPath;
                            }
                            parametryTisku = OknoForm.NastaveniTisku;
                            parametry_sestavy = OknoForm.NastaveniSestavy;
                        }
                    }
                    if (zobrazen_formular)
                    {
                        Application.DoEvents();
                        Cursor.Current = Cursors.WaitCursor;
                        // The try spans the whole print, so the outer finally restores the default
                        // cursor even when printing throws.
                        try
                        {
                            tiskovy_objekt.WriteXMLPath = SaveXMLPath;

                            // hromtisk records whether a batch route printed; while it stays
                            // false, the report prints once through Tisk at the end.
                            bool hromtisk = false;

                            if (parametry_sestavy != null)
                            {
                                bool prozatimni_ceny = false;
                                bool reg_CD = false;
                                bool reg_Renvevo = false;
                                bool reg_Lantabex = false;
                                bool reg_TELDAREL = false;
                                bool reg_OHL = false;
                                bool reg_TORLADOR = false;
                                bool reg_SAP = false;
                                bool reg_GARROLIX = false;
                                bool reg_developer = false;
                                bool reg_podpora = false;
                                bool reg_ZBVskupiny = false;
                                bool vyssi_agregace_zdroj = false;

                                int akt_k_utvar;
                                int akt_k_zakazka;
                                int akt_k_varianta;
                                int akt_k_etapy;

                                // As in the array overload, Columns.Add throws on an existing
                                // name, so the dialog's table must not hold these columns yet.
                                // Unlike that overload, the four akt_k_ columns are filled below.
                                parametry_sestavy.Columns.Add("akt_k_utvar", typeof(int));
                                parametry_sestavy.Columns.Add("akt_k_zakazka", typeof(int));
                                parametry_sestavy.Columns.Add("akt_k_varianta", typeof(int));
                                parametry_sestavy.Columns.Add("akt_k_etapy", typeof(int));
                                parametry_sestavy.Columns.Add("reg_CD", typeof(bool));
                                parametry_sestavy.Columns.Add("reg_Renvevo", typeof(bool));
                                parametry_sestavy.Columns.Add("reg_Lantabex", typeof(bool));
                                parametry_sestavy.Columns.Add("reg_TELDAREL", typeof(bool));
                                parametry_sestavy.Columns.Add("reg_OHL", typeof(bool));
                                parametry_sestavy.Columns.Add("reg_TORLADOR", typeof(bool));
                                parametry_sestavy.Columns.Add("reg_SAP", typeof(bool));
                                parametry_sestavy.Columns.Add("reg_GARROLIX", typeof(bool));
                                parametry_sestavy.Columns.Add("reg_developer", typeof(bool));
                                parametry_sestavy.Columns.Add("reg_podpora", typeof(bool));
                                parametry_sestavy.Columns.Add("reg_ZBVskupiny", typeof(bool));
                                parametry_sestavy.Columns.Add("prozatimni_ceny", typeof(bool));
                                parametry_sestavy.Columns.Add("Trida_sestavy", typeof(string));
                                parametry_sestavy.Columns.Add("vyssi_agregace", typeof(bool));
                                parametry_sestavy.Columns.Add("verzeASPE", typeof(string));
                                string verzeASPE = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(4);
                                parametry_sestavy.Rows[0]["verzeASPE"] = verzeASPE;

                                // Each ancestor code is found by climbing Parent to the wanted
                                // type and reading its kod property. Any exception sets that code
                                // to 0, including a null reference when no such ancestor exists
                                // and an empty result table. Example: an element under a variant
                                // but not under an etapa gives a real akt_k_varianta and
                                // akt_k_etapy 0.
                                try
                                {
                                    AspeServer.Interface.IPrvek utvar = rlv;
                                    while (!(utvar is AspeServer.Interface.IUtvar)) { utvar = utvar.Parent; }
                                    akt_k_utvar = Convert.ToInt32((utvar.VratVlastnosti("kod")).Tables[0].Rows[0]["kod"]);
                                }
                                catch { akt_k_utvar = 0; }
                                try
                                {
                                    AspeServer.Interface.IPrvek zakazka = rlv;
                                    while (!(zakazka is AspeServer.Interface.IZakazka)) { zakazka = zakazka.Parent; }
                                    akt_k_zakazka = Convert.ToInt32((zakazka.VratVlastnosti("kod")).Tables[0].Rows[0]["kod"]);
                                }
                                catch { akt_k_zakazka = 0; }
                                try
                                {
                                    AspeServer.Interface.IPrvek var = rlv;
                                    while (!(var is AspeServer.Interface.IVarianta)) { var = var.Parent; }
                                    // One call reads kod and both variant flags, and a DBNull flag
                                    // keeps false. If a flag conversion throws after kod was read,
                                    // the catch still resets akt_k_varianta to 0. A flag set
                                    // before the failure keeps its value.
                                    DataSet dom = var.VratVlastnosti("kod", "prozatimni_ceny", "vyssi_agregace");
                                    akt_k_varianta = Convert.ToInt32(dom.Tables[0].Rows[0]["kod"]);
                                    if (!(dom.Tables[0].Rows[0]["prozatimni_ceny"] is DBNull))
                                    {
                                        prozatimni_ceny = Convert.ToBoolean(dom.Tables[0].Rows[0]["prozatimni_ceny"]);
                                    }

                                    if (!(dom.Tables[0].Rows[0]["vyssi_agregace"] is DBNull))
                                    {
                                        vyssi_agregace_zdroj = Convert.ToBoolean(dom.Tables[0].Rows[0]["vyssi_agregace"]);
                                    }
                                }
                                catch { akt_k_varianta = 0; }
                                try
                                {
                                    AspeServer.Interface.IPrvek etapa = rlv;
                                    while (!(etapa is AspeServer.Interface.IEtapa)) { etapa = etapa.Parent; }
                                    akt_k_etapy = Convert.ToInt32((etapa.VratVlastnosti("kod")).Tables[0].Rows[0]["kod"]);
                                }
                                catch { akt_k_etapy = 0; }

                                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.CD) { reg_CD = true; }
                                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Renvevo) { reg_Renvevo = true; }
                                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.LANTABEX) { reg_Lantabex = true; }
                                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL) { reg_TELDAREL = true; }
                                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.OHL) { reg_OHL = true; }
                                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR) { reg_TORLADOR = true; }
                                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Sap) { reg_SAP = true; }
                                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.GARROLIX) { reg_GARROLIX = true; }
                                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.developer) { reg_developer = true; }
                                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.podpora) { reg_podpora = true; }
                                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.ZBVskupiny) { reg_ZBVskupiny = true; }


                                // The codes go in as plain ints, with 0 for any level that could
                                // not be resolved above.
                                parametry_sestavy.Rows[0]["akt_k_utvar"] = (object)akt_k_utvar;
                                parametry_sestavy.Rows[0]["akt_k_zakazka"] = akt_k_zakazka;
                                parametry_sestavy.Rows[0]["akt_k_varianta"] = akt_k_varianta;
                                parametry_sestavy.Rows[0]["akt_k_etapy"] = akt_k_etapy;
                                parametry_sestavy.Rows[0]["reg_CD"] = (object)reg_CD;
                                parametry_sestavy.Rows[0]["reg_Renvevo"] = reg_Renvevo;
                                parametry_sestavy.Rows[0]["reg_Lantabex"] = reg_Lantabex;
                                parametry_sestavy.Rows[0]["reg_TELDAREL"] = reg_TELDAREL;
                                parametry_sestavy.Rows[0]["reg_OHL"] = reg_OHL;
                                parametry_sestavy.Rows[0]["reg_TORLADOR"] = reg_TORLADOR;
                                parametry_sestavy.Rows[0]["reg_SAP"] = reg_SAP;
                                parametry_sestavy.Rows[0]["reg_GARROLIX"] = reg_GARROLIX;
                                parametry_sestavy.Rows[0]["reg_developer"] = reg_developer;
                                parametry_sestavy.Rows[0]["reg_podpora"] = reg_podpora;
                                parametry_sestavy.Rows[0]["reg_ZBVskupiny"] = reg_ZBVskupiny;
                                parametry_sestavy.Rows[0]["prozatimni_ceny"] = prozatimni_ceny;
                                parametry_sestavy.Rows[0]["Trida_sestavy"] = tiskovy_objekt;
                                parametry_sestavy.Rows[0]["vyssi_agregace"] = vyssi_agregace_zdroj;
                            }


                            //24.09.2008 Sjednocene Cs. 7 a Cs. 8 pro Dortevio
                            if (tiskovy_objekt is SummaryBudgetReport || tiskovy_objekt is WasteRecapReport || tiskovy_objekt is FurtherBudgetReport || tiskovy_objekt is SeldaroBudgetReport ||
                                tiskovy_objekt is SeldaroBuildingPartsSummaryReport || tiskovy_objekt is ChangeSheetReport || tiskovy_objekt is KontrolaPrProtiDzReport || tiskovy_objekt is QuantityChangeReport ||
                                tiskovy_objekt is ChangeOverviewReport || tiskovy_objekt is ChangeRecordsReport || tiskovy_objekt is ChangeSheetReport2 || tiskovy_objekt is ChangeRecordReport ||
                                tiskovy_objekt is ChangeSummaryReport || tiskovy_objekt is ChangeAttachmentReport || tiskovy_objekt is ConstructionChangeReport || tiskovy_objekt is ReportSetup ||
                                ((tiskovy_objekt is AssociationUsageMonthlyReport || tiskovy_objekt is MonthlyDrawdownReport) && Convert.ToBoolean(parametry_sestavy.Rows[0]["Dortevio"])))
                            {
                                // The batch route is taken by the reports named in the condition
                                // above. MonthlyDrawdownReport and AssociationUsageMonthlyReport
                                // join only when the boolean settings column tested there is true,
                                // which needs parametry_sestavy non-null with that column present.
                                // For the four budget report types, rr_objekty collects the
                                // checked objects from the settings tab. That tab must be of the
                                // control type named for each report.
                                ArrayList rr_objekty = null;

                                if (tiskovy_objekt is SummaryBudgetReport)
                                {
                                    rr_objekty = (tiskovy_objekt.ZalozkaNastaveniSestavy as zalozkaParametry.ucSouhrnyRozpocet).GetCheckedObjects();
                                }
                                if (tiskovy_objekt is WasteRecapReport || tiskovy_objekt is FurtherBudgetReport)
                                {
                                    rr_objekty = (tiskovy_objekt.ZalozkaNastaveniSestavy as zalozkaParametry.ucRadioSELDARO).GetCheckedObjects();
                                }
                                if (tiskovy_objekt is SeldaroBudgetReport)
                                {
                                    rr_objekty = (tiskovy_objekt.ZalozkaNastaveniSestavy as zalozkaParametry.ucRozpocetSELDARO_f5).GetCheckedObjects();
                                }
                                if (tiskovy_objekt is SeldaroBuildingPartsSummaryReport)
                                {
                                    rr_objekty = (tiskovy_objekt.ZalozkaNastaveniSestavy as zalozkaParametry.ucRekapSD_SELDARO_f6).GetCheckedObjects();
                                }
                                // The change-related reports, ReportSetup and the two monthly
                                // reports print once in batch mode with no object list. This sets
                                // hromtisk, so the direct Tisk call below is skipped.
                                if (tiskovy_objekt is ChangeSheetReport || tiskovy_objekt is KontrolaPrProtiDzReport || tiskovy_objekt is QuantityChangeReport || tiskovy_objekt is ChangeOverviewReport ||
                                    tiskovy_objekt is ChangeRecordsReport || tiskovy_objekt is ChangeSheetReport2 || tiskovy_objekt is ChangeRecordReport || tiskovy_objekt is ChangeSummaryReport ||
                                    tiskovy_objekt is ChangeAttachmentReport || tiskovy_objekt is MonthlyDrawdownReport || tiskovy_objekt is AssociationUsageMonthlyReport || tiskovy_objekt is ConstructionChangeReport ||
                                    tiskovy_objekt is ReportSetup)
                                {
                                    hromtisk = true;
                                    ReportBase.hromTisk = true;
                                    try
                                    {
                                        TiskVThreadu(parametryTisku, parametry_sestavy, null, tiskovy_objekt);
                                    }
                                    finally
                                    {
                                        ReportBase.hromTisk = false;
                                        ReportBase.hromTiskJmenoSouboru = string.Empty;
                                        ReportBase.hromTiskPrinterName = string.Empty;
                                    }
                                }
                                // Only a non-empty checked list triggers the list-based batch
                                // print. Example: SummaryBudgetReport with three objects checked
                                // passes all three to TiskVThreadu. With none checked, hromtisk
                                // stays false and it prints once as a normal report.
                                if (rr_objekty != null && rr_objekty.Count > 0)
                                {
                                    hromtisk = true;
                                    ReportBase.hromTisk = true;
                                    try
                                    {
                                        TiskVThreadu(parametryTisku, parametry_sestavy, rr_objekty, tiskovy_objekt);
                                    }
                                    finally
                                    {
                                        // Resetting in finally keeps the static batch state from
                                        // carrying into the next print if TiskVThreadu throws.
                                        ReportBase.hromTisk = false;
                                        ReportBase.hromTiskJmenoSouboru = string.Empty;
                                        ReportBase.hromTiskPrinterName = string.Empty;
                                    }
                                }
                            }

                            // Reached for reports outside the batch condition and for budget
                            // reports with no checked objects.
                            if (!hromtisk)
                            {
                                tiskovy_objekt.Tisk(parametryTisku, parametry_sestavy);
                            }
                        }
                        finally
                        {
                            // Restores the cursor that was set to WaitCursor above, on success or
                            // failure.
                            Cursor.Current = Cursors.Default;
                        }
                    }   // if (zobrazen_formular)...
                }
            }

            // Runs after the generic path for every type that did not return earlier, whether or
            // not a print happened. Each case climbs from rlv to the enclosing IVarianta before
            // opening its own dialog.
            switch (sestava)
            {
                case AspeServer.Interface.TISK_TYP_SESTAVY.T_050:
                    {
                        AspeServer.Interface.IPrvek wId_var = rlv;
                        while (!(wId_var is AspeServer.Interface.IVarianta))
                        {
                            wId_var = wId_var.Parent;
                        }

                        SdileneCtrls.Harmonogramy.Tisky.TiskDoEmf tisk = new SdileneCtrls.Harmonogramy.Tisky.TiskDoEmf();
                        // The variant is passed to the EMF tool by its KodVety record code, read
                        // through the IRstrom interface.
                        tisk.Init(((wId_var as AspeServer.Interface.IRstrom)as AspeServer.Interface.IVarianta).KodVety);
                        tisk.ShowDialog();
                        break;
                    }
                //tisk slozkovych
                case AspeServer.Interface.TISK_TYP_SESTAVY.T_129:
                    {
                        AspeServer.Interface.IPrvek wId_var = rlv;
                        while (!(wId_var is AspeServer.Interface.IVarianta))
                        {
                            wId_var = wId_var.Parent;
                        }
                        // T_129 opens the RekapitulaceNO form for the variant modally.
                        TiskyExcel.ParametryTiskXLS.RekapitulaceNO tisk = new AspeClient.TiskyExcel.ParametryTiskXLS.RekapitulaceNO(wId_var);
                        tisk.ShowDialog();
                        break;
                    }
                //tisk SOUPIS PRACI - POSOUZENI CENY 
                case AspeServer.Interface.TISK_TYP_SESTAVY.T_130:
                    {
                        AspeServer.Interface.IPrvek wId_var = rlv;
                        while (!(wId_var is AspeServer.Interface.IVarianta))
                        {
                            wId_var = wId_var.Parent;
                        }
                        //kontrola jestli uz exitstuji data
                        if ((wId_var as AspeServer.Interface.IVarianta).ProvedPrikazVracejiciData("SELECT * FROM n_zakazky_var, c_partneri WHERE (n_zakazky_var.k_varianta = " + Convert.ToInt64((wId_var as AspeServer.Interface.IRstrom).KodVety) + ") AND (c_partneri.kod = n_zakazky_var.k_dodavatel)").Tables[0].Rows.Count == 0)
                        {
                            // The variant needs at least one n_zakazky_var row whose k_dodavatel
                            // matches a c_partneri kod. With none, a stop message is shown and the
                            // call returns without opening the form. Both queries embed the
                            // variant code, converted to Int64, into the SQL text.
                            MessageBox.Show(StringResource.GetString("strPosouzeniCenyNejsouNab"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }

                        // The second check reads column oc from uf__kVAR_obj_vypocet_rozp_Ceny for
                        // this variant; the (decimal) unboxing needs the first cell to hold a
                        // decimal. A zero total stops with a message.
                        if ((decimal)(wId_var as AspeServer.Interface.IVarianta).ProvedPrikazVracejiciData("SELECT oc FROM uf__kVAR_obj_vypocet_rozp_Ceny(" + Convert.ToInt64((wId_var as AspeServer.Interface.IRstrom).KodVety) + ", 11, null,null,null, null,null,null)").Tables[0].Rows[0][0] == 0)
                        {
                            MessageBox.Show(StringResource.GetString("strPosouzeniCenySoupisPraciBezCen"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }

                        // The PosouzeniCeny form is created and shown modally only when both
                        // checks pass.
                        TiskyExcel.ParametryTiskXLS.PosouzeniCeny tisk = new AspeClient.TiskyExcel.ParametryTiskXLS.PosouzeniCeny(wId_var);
                        tisk.ShowDialog();
                        break;
                    }
            }
        }

        /// <summary>
        /// pouze pro ses134
        /// </summary>
        public static void Tiskni(AspeServer.Interface.TISK_TYP_SESTAVY sestava, Int32 oblibeneKod, WpfAspeControls.GanttChart.Node uzel, AspeServer.Interface.IVarianta varianta)
        {
            // Prints a report for a chart node and a variant, both passed to TiskoveObjektyClient.
            // A report whose Jmeno is 156 skips PrintForm and prints straight to preview with a
            // one-row settings table that has no columns. Every other report goes through the
            // dialog, whose header is built from a null element. Only Trida_sestavy is added to
            // the settings, and the cursor is restored in finally.
            string cis_sest = VratCisloSestavy(sestava);
            ISestavy tiskovy_objekt = TiskoveObjektyClient.VratTiskObjekt(sestava, cis_sest, uzel, varianta);
            bool zobrazen_formular = false;
            string SaveXMLPath = "";
            PrintForm.PARAMETRY parametryTisku = new PrintForm.PARAMETRY();
            DataTable parametry_sestavy = null;

            if (tiskovy_objekt != null)
            {
                if ((int)tiskovy_objekt.Jmeno != 156)
                {
                    using (PrintForm OknoForm = new PrintForm((tiskovy_objekt.ZalozkaNastaveniSestavy as SdileneCtrls.IParametrySestavy), sestava, oblibeneKod))
                    {
                        OknoForm.NastavZahlavi(VytvorZahlavi(null));

                        if (OknoForm.ShowDialog() == DialogResult.OK)
                        {
                            zobrazen_formular = true;
                            if (OknoForm.SaveXMLPath != "")
                            {
                                SaveXMLPath = OknoForm.SaveXMLPath;
                            }
                            parametryTisku = OknoForm.NastaveniTisku;
                            parametry_sestavy = OknoForm.NastaveniSestavy;
                        }
                    }
                }
                else // u tohoto se zadne dotazy nevypisuji, protoze hned pri tisku se vytovry data .. je to takova vyhrada
                {
                    zobrazen_formular = true;
                    // The table gets one empty row because the code below writes into Rows[0];
                    // PREVIEW is the only print setting given.
                    parametry_sestavy = new DataTable("Parametry");
                    DataRow dr = parametry_sestavy.NewRow();
                    parametry_sestavy.Rows.Add(dr);

                    parametryTisku = new PrintForm.PARAMETRY();
                    parametryTisku.smerTisku = PrintForm.SmerTisku.PREVIEW;
                }
                if (zobrazen_formular)
                {
                    Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;

                    try
                    {
                        tiskovy_objekt.WriteXMLPath = SaveXMLPath;

                        // Columns.Add with only a name creates a string column. This step needs
                        // parametry_sestavy non-null with a row 0.
                        parametry_sestavy.Columns.Add("Trida_sestavy");
                        parametry_sestavy.Rows[0]["Trida_sestavy"] = tiskovy_objekt;

                        tiskovy_objekt.Tisk(parametryTisku, parametry_sestavy);
                    }
                    finally
                    {
                        // Restores the cursor set to WaitCursor above, whether or not Tisk throws.
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
        }
        /// <summary>
        /// metoda pro tisk
        /// dale zajistuje spolecny tisk vice ses.
        /// v pripade spolecneho tisku se vyuziva globalni promenna hromTisk a jeji nastavovani se provadi v tiskovem objektu. ja u SummaryBudgetReport, WasteRecapReport, FurtherBudgetReport, ...
        /// </summary>
        private static void TiskVThreadu(SdileneCtrls.PrintForm.PARAMETRY NastTisku, DataTable NastSestavy, ArrayList al, object o)
        {
            // Reads the object stored in the named CallContext slot of the current logical call.
            // Resetting povedlo_se and hotovo to false lets them reflect only this run. The
            // context object, settings, item list al (null for a single report) and report object
            // o are then handed to ProvedTisk.
            object ocd = CallContext.GetData("ASPE");
            povedlo_se = hotovo = false;

            ProvedTisk(ocd, null, NastTisku, NastSestavy, al, o);
        }

        /// <summary>
        /// Completion callback: it ignores status and sets hotovo, the flag TiskVThreadu clears
        /// before each print.
        /// </summary>
        private static void ts_OnOperaceHotova(object status)
        {
            hotovo = true;
        }

    }
}
