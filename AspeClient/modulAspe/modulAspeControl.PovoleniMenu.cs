/*
 * Decides which actions and toolbar buttons are enabled for the node selected in the tree, reacts
 * to toolbar clicks, saves the current node's data and recomputes the user's rights for that node.
 * muzuPridatMenu and vratEnableMenuButtonu both take a SeznamAkci and a MenuCache.
 * vratEnableMenuButtonu hands the decision to UtvarMenu, StavbaMenu or VariantaMenu according to
 * the node type, and returns null where none of them has a rule. Those methods read the Pravo_*
 * properties, which are backed by fields that PravoAPoradek fills from the selected node, so
 * PravoAPoradek must run after the selection changes and before the checks are evaluated. The
 * toolbar handler sets RefreshXgrid on every click and, on most paths, ends with Prekreslit.
 * SaveAktual saves variant or project data first and unit data second, then reports any change to
 * the start or end date.
 */
using System;
using System.Data;
using System.Windows.Forms;

using AspeServer;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.MR.xgrid;
using ToolBarButton = AspeClient.Tools.ToolBarButton;

namespace AspeClient.modulAspe
{
    public partial class modulAspeControl : AspeControl, AspeClient.Tools.IAspeModul
    {
        #region Enabled cache
        /// <summary>
        /// Returns whether the action is allowed from module flags, the first row of cache.gParam,
        /// the node type and the rights read from PravoAPoradek's fields. Any action without its
        /// own case falls through to vsechnoOK, so it yields true. For example, with typ_is 2 in
        /// gParam, Helios gives true and Karat gives false.
        /// </summary>
        private Boolean muzuPridatMenu(SeznamAkci akce, MenuCache cache)
        {
            // Starts as true so that unlisted actions are allowed. Only the ZobrazLWCHarmonogram
            // case changes it and leaves the switch by break instead of return.
            Boolean vsechnoOK = true;
            switch (akce)
            {
                // These five Excel exports depend only on the TELDAREL flag of
                // SdileneObjekty.ModulASPESpravce, not on the node or on any rights.
                case SeznamAkci.ExportExcelPrehledStaveb:
                case SeznamAkci.ExportExcelFinancniPlan:
                case SeznamAkci.ExportExcelVecnyInvesticnyPlan:
                case SeznamAkci.ExportExcelDlouhodobyPlan:
                case SeznamAkci.ExportExcelFaktPlneniInvPlanu:
                    return SdileneObjekty.ModulASPESpravce.TELDAREL;
                case SeznamAkci.Karat:
                    // Karat and Helios exclude each other through typ_is in the first row of the
                    // first gParam table: 1 enables Karat, 2 enables Helios and any other value
                    // enables neither. The unboxing cast to Byte succeeds only if the column
                    // actually holds a Byte.
                    return (Byte)(cache.gParam.Tables[0].Rows[0]["typ_is"]) == 1;
                case SeznamAkci.Helios:
                    return (Byte)(cache.gParam.Tables[0].Rows[0]["typ_is"]) == 2;
                case SeznamAkci.PrevestNaHarmonogramovou:
                case SeznamAkci.PrepocetCen:
                case SeznamAkci.VytvoreniDodVariant:
                    // Allowed on variant and project nodes only; unit nodes and other types get
                    // false.
                    return ((cache.Info.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.UZLU_typ_zakazky_var) ||
                        (cache.Info.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.UZLU_typ_zakazky_staveb));
                case SeznamAkci.ZmenaFazeStavby:
                    // On a project node it needs loaded order data (udajeZakazka) whose variant is
                    // not fictitious, plus either Pravo_Zapis or Pravo_Mazani. The two disjuncts
                    // differ only in which right they test.
                    if (cache.Info.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.UZLU_typ_zakazky_staveb)
                        return ((udajeZakazka != null) && (!udajeZakazka._boolJeFiktivniVar) && Pravo_Zapis) ||
                                ((udajeZakazka != null) && (!udajeZakazka._boolJeFiktivniVar) && Pravo_Mazani);
                    // On a variant node it needs write right, a variant that is not a backup
                    // (ZalohovaVar false) and typ_ceny 2 or 3 in the first saved variant row. For
                    // example, typ_ceny 3 with write right gives true, while typ_ceny 1 gives
                    // false.
                    if (cache.Info.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.UZLU_typ_zakazky_var)
                        return (!udajeZakazka._boolJeFiktivniVar &&
                            Pravo_Zapis && (cache.ZalohovaVar == false) &&
                            (((System.Convert.ToInt32(udajeZakazka._dsUdajeSaveVar.Tables[0].Rows[0]["typ_ceny"]) == 3) ||
                            (System.Convert.ToInt32(udajeZakazka._dsUdajeSaveVar.Tables[0].Rows[0]["typ_ceny"]) == 2))));
                    // Node types other than project and variant cannot change the phase.
                    return false;
                case SeznamAkci.PrevodTypuCenyVar:
                    // Uses the same typ_ceny test (2 or 3) as ZmenaFazeStavby but accepts only
                    // write right, not delete right. When no order data is loaded, the result is
                    // false.
                    if (cache.Info.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.UZLU_typ_zakazky_staveb)
                        if (udajeZakazka == null) return false;
                        else return !udajeZakazka._boolJeFiktivniVar &&
                            Pravo_Zapis &&
                            ((System.Convert.ToInt32(udajeZakazka._dsUdajeSaveVar.Tables[0].Rows[0]["typ_ceny"]) == 3) ||
                            (System.Convert.ToInt32(udajeZakazka._dsUdajeSaveVar.Tables[0].Rows[0]["typ_ceny"]) == 2));
                    // The variant branch adds the condition that the variant is not a backup
                    // (ZalohovaVar false).
                    if (cache.Info.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.UZLU_typ_zakazky_var)
                        if (udajeZakazka == null) return false;
                        else return !udajeZakazka._boolJeFiktivniVar &&
                            Pravo_Zapis &&
                            (cache.ZalohovaVar == false) &&
                            ((System.Convert.ToInt32(udajeZakazka._dsUdajeSaveVar.Tables[0].Rows[0]["typ_ceny"]) == 3) ||
                            (System.Convert.ToInt32(udajeZakazka._dsUdajeSaveVar.Tables[0].Rows[0]["typ_ceny"]) == 2));
                    return false;
                // Allowed only on project nodes and only when the GARROLIX module flag is set.
                case SeznamAkci.VytvoreniNaklVariant:
                    return (cache.Info.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.UZLU_typ_zakazky_staveb) &&
                        (SdileneObjekty.ModulASPESpravce.GARROLIX);
                // Allowed only on variant nodes and only when TELDAREL is off, which is the
                // opposite of the condition for the Excel exports above.
                case SeznamAkci.NastavitVariantuJakoZakladni:
                    return (cache.Info.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.UZLU_typ_zakazky_var) &&
                        (!SdileneObjekty.ModulASPESpravce.TELDAREL);
                // Starts from false and becomes true only when every nested check passes. This
                // case uses break, so the result comes from the return after the switch.
                case SeznamAkci.ZobrazLWCHarmonogram:
                    vsechnoOK = false;
                    if ((cache.Info.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.UZLU_typ_zakazky_var) || (cache.Info.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.UZLU_typ_zakazky_staveb))
                    {//pokud se jedna o variantu nebo UTVAR pokus se dale prosetrit
                        try
                        {
                            // Needs a variant that is not fictitious and a non-empty urllwc in
                            // gParam. Convert.ToString turns DBNull into an empty string, so a
                            // null column counts as missing.
                            if (!udajeZakazka._boolJeFiktivniVar && (!string.IsNullOrEmpty(Convert.ToString(cache.gParam.Tables[0].Rows[0]["urllwc"]))))
                            {
                                // Opens the variant by the node's kod through modulAspeI and asks
                                // for the three properties in one DataSet. Only row 0 of that
                                // DataSet is read.
                                DataSet vlast = ((IPrvek)GlobalObj.modulAspeI.OtevriVariantu(cache.Info.kod)).VratVlastnosti(new string[] { "typ_ceny", "typ_hgm", "typ_stav" });

                                // The integers are cast straight to the enums; values outside the
                                // defined members are not rejected here.
                                AspeSdilene.Enums.TypCeny_Varianta typCeny = (AspeSdilene.Enums.TypCeny_Varianta)Convert.ToInt32(vlast.Tables[0].Rows[0]["typ_ceny"]);
                                AspeSdilene.Enums.Typ_Hgm typHGM = (AspeSdilene.Enums.Typ_Hgm)Convert.ToInt32(vlast.Tables[0].Rows[0]["typ_hgm"]);
                                AspeSdilene.Enums.Zakazky_VAR_typ_stav typStav = (AspeSdilene.Enums.Zakazky_VAR_typ_stav)Convert.ToInt32(vlast.Tables[0].Rows[0]["typ_stav"]);

                                // All three conditions must hold. The price type must be HGM_NCN
                                // or HGM_NCN_V_OBALCE, the schedule type must not be
                                // HGM_dynamicke_nekripl, and the state must be NEZPRACOVANA or
                                // UPLNA_zpracovana. For example, HGM_NCN with a non-dynamic
                                // schedule type and the state UPLNA_zpracovana enables the action.
                                if ((typCeny == AspeSdilene.Enums.TypCeny_Varianta.HGM_NCN)
                                    || (typCeny == AspeSdilene.Enums.TypCeny_Varianta.HGM_NCN_V_OBALCE))
                                {//pokud se jednaná o variantu varianta s nábeh. cenou nebo obalová křivka
                                    if (typHGM != AspeSdilene.Enums.Typ_Hgm.HGM_dynamicke_nekripl)
                                    {//pokud se nejedná o dynamickou nákladovou křívku
                                        if ((typStav == AspeSdilene.Enums.Zakazky_VAR_typ_stav.NEZPRACOVANA)
                                            || (typStav == AspeSdilene.Enums.Zakazky_VAR_typ_stav.UPLNA_zpracovana))
                                        {//pokud je varianta v jednom ze správných typů zpracování
                                            vsechnoOK = true;
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                            vsechnoOK = false;
                        }
                    }
                    break;
                // Allowed only on project nodes.
                case SeznamAkci.SetTU:
                    return (cache.Info.TypDatUzlu == AspeSdilene.Enums.TYP_UZLU.UZLU_typ_zakazky_staveb);
                // These exports need only Pravo_Cteni, which PravoAPoradek sets from the variant
                // or the unit.
                case SeznamAkci.HromadneAkce_ExportVar8:
                    return Pravo_Cteni;
                case SeznamAkci.ExportVarSELDARO:
                case SeznamAkci.ExportSELDARO20:
                    return Pravo_Cteni;
            }
            return vsechnoOK;
        }
        #endregion
        #region menu cache
        /// <summary>
        /// Returns the enabled state for the action on the cached node. Unit, project and variant
        /// nodes each go to their own method. Any other node type, and any action that method does
        /// not list, gives null.
        /// </summary>
        private Boolean? vratEnableMenuButtonu(SeznamAkci akce, MenuCache cache)
        {
            // A node whose kod is below zero, for example -1, disables every action regardless of
            // its type.
            if (cache.Info.kod < 0)
                return false;
            switch (cache.Info.TypDatUzlu)
            {
                case AspeSdilene.Enums.TYP_UZLU.Typ_Utvaru:
                    return UtvarMenu(akce, cache);
                case AspeSdilene.Enums.TYP_UZLU.UZLU_typ_zakazky_staveb:
                    return StavbaMenu(akce, cache);
                case AspeSdilene.Enums.TYP_UZLU.UZLU_typ_zakazky_var:
                    return VariantaMenu(akce, cache);
            }
            return null;
        }
        
        /// <summary>
        /// Rules for unit nodes. Imports need both UrovenUtvaru and the unit write right, the
        /// SELDARO and Var8 exports are always off, Karat and Helios use the global write right,
        /// and the remaining actions copy precomputed flags from the cache.
        /// </summary>
        private Boolean? UtvarMenu(SeznamAkci akce, MenuCache cache)
        {
            switch (akce)
            {
                case SeznamAkci.HromadneAkce_ImportV72:
                case SeznamAkci.HromadneAkce_ImportExcel:
                case SeznamAkci.HromadneAkce_ImportV8:
                case SeznamAkci.HromadneAkce_ImportVar8:
                case SeznamAkci.HromadneAkce_ImportV8_bezKalk:
                case SeznamAkci.HromadneAkce_ImportV8_bezKalkProXC4:
                case SeznamAkci.HromadneAkce_ImportXLSRozpad: 
                case SeznamAkci.HromadneAkce_ImportV8_bezKalkTELDAREL:
                case SeznamAkci.HromadneAkce_ImportXDC:
                case SeznamAkci.HromadneAkce_ImportExcelRozpracovany:
                case SeznamAkci.ImportSELDARO20:
                case SeznamAkci.ImportUNIXML:
                case SeznamAkci.Import_Clenskych_Mn:
                    // Both flags must be true: a user with write right on a unit for which
                    // UrovenUtvaru is false still cannot import.
                    return (cache.UrovenUtvaru && Pravo_Zapis_Utvar);
                case SeznamAkci.ExportVarSELDARO:
                case SeznamAkci.ExportSELDARO20:
                    // On unit nodes these exports are disabled, whereas StavbaMenu and
                    // VariantaMenu return true for them.
                    return false;
                case SeznamAkci.HromadneAkce_ExportVar8:
                    return false;
                case SeznamAkci.Karat:
                case SeznamAkci.Helios:
                    // Here the global GlobalObj.PravoZapisu decides, not the node-level
                    // Pravo_Zapis.
                    return GlobalObj.PravoZapisu;
                case SeznamAkci.ExportExcelPrehledStaveb:
                case SeznamAkci.ExportExcelFinancniPlan:
                case SeznamAkci.ExportExcelVecnyInvesticnyPlan:
                case SeznamAkci.ExportExcelDlouhodobyPlan:
                case SeznamAkci.ExportExcelFaktPlneniInvPlanu:
                    return cache.ASPE_exp_fin;
                case SeznamAkci.SloucDuplZazmMJ:
                    return cache.CIS_SlouceniMJ;
                case SeznamAkci.SlouceniDuplZaznPartneri:
                    return cache.CIS_SlouceniPartneri;
                case SeznamAkci.KopieStavebDoArchivu:
                    return cache.KopieDoArchivu;
                case SeznamAkci.OdeslaniStavebKeKontrole:
                    return cache.OdeslaniKeKontrole;
            }
            return null;
        }

        /// <summary>
        /// Rules for project nodes. Most results come from the global write right, the unit write
        /// right or flags precomputed in the cache.
        /// </summary>
        private Boolean? StavbaMenu(SeznamAkci akce, MenuCache cache)
        {
            switch (akce)
            {
                case SeznamAkci.HromadneAkce_ImportV8:
                case SeznamAkci.HromadneAkce_ImportVar8:
                case SeznamAkci.HromadneAkce_ImportV8_bezKalk:
                case SeznamAkci.HromadneAkce_ImportV8_bezKalkProXC4:
                case SeznamAkci.HromadneAkce_ImportV8_bezKalkTELDAREL:
                case SeznamAkci.HromadneAkce_ImportXDC:
                case SeznamAkci.ImportSELDARO20:
                case SeznamAkci.ImportUNIXML:
                case SeznamAkci.Import_Clenskych_Mn:
                    // These imports need the global write right together with write right on the
                    // unit.
                    return (GlobalObj.PravoZapisu && Pravo_Zapis_Utvar);
                case SeznamAkci.Karat:
                case SeznamAkci.Helios:
                case SeznamAkci.ZmenaFazeStavby:
                    return GlobalObj.PravoZapisu;
                case SeznamAkci.PrevodTypuCenyVar:
                    // Also requires typ_stav 0 in the first saved variant row: with the global
                    // write right, typ_stav 0 enables the action and typ_stav 1 disables it.
                    return GlobalObj.PravoZapisu && (Convert.ToInt32(udajeZakazka._dsUdajeSaveVar.Tables[0].Rows[0]["typ_stav"])==0);
                case SeznamAkci.HromadneAkce_ImportV72:
                case SeznamAkci.HromadneAkce_ImportExcel:
                case SeznamAkci.HromadneAkce_ImportXLSRozpad:
                case SeznamAkci.HromadneAkce_ImportExcelRozpracovany:
                    // These four imports use the same rights as the imports above, but the cache
                    // flag PovolVyssiAgregace disables them. For example, with both write rights
                    // true and PovolVyssiAgregace true the result is false.
                    Boolean result = GlobalObj.PravoZapisu && Pravo_Zapis_Utvar;
                    if (cache.PovolVyssiAgregace) 
                    {
                        result = false;
                    }
                    return result;
                case SeznamAkci.ExportVarSELDARO:
                case SeznamAkci.ExportSELDARO20:
                    return true;
                case SeznamAkci.HromadneAkce_ExportVar8:
                    return true;
                case SeznamAkci.ExportExcelPrehledStaveb:
                case SeznamAkci.ExportExcelFinancniPlan:
                case SeznamAkci.ExportExcelVecnyInvesticnyPlan:
                case SeznamAkci.ExportExcelDlouhodobyPlan:
                case SeznamAkci.ExportExcelFaktPlneniInvPlanu:
                    return cache.ASPE_exp_fin;
                case SeznamAkci.PrevestNaHarmonogramovou:
                    // The cache flag is inverted: the conversion is offered only while
                    // IsHGMConvert is false.
                    return !cache.IsHGMConvert;
                case SeznamAkci.PrepocetCen:
                    return cache.PrepocetCen;
                case SeznamAkci.VytvoreniDodVariant:
                    return cache.VytvoreniDodVar;
                case SeznamAkci.VytvoreniNaklVariant:
                    return cache.VytvoreniNaklVar;
                case SeznamAkci.SloucDuplZazmMJ:
                    return cache.CIS_SlouceniMJ;
                case SeznamAkci.SlouceniDuplZaznPartneri:
                    return cache.CIS_SlouceniPartneri;
                case SeznamAkci.KopieStavebDoArchivu:
                    return cache.KopieDoArchivu;
                case SeznamAkci.SetTU:
                    return cache.VP_uzavirani;
                case SeznamAkci.OdeslaniStavebKeKontrole:
                    return (cache.OdeslaniKeKontrole);
            }
            return null;
        }

        /// <summary>
        /// Rules for variant nodes. Imports, the price-type conversion, Karat and Helios need both
        /// write rights, the Excel imports are off, the exports are on, and the remaining actions
        /// use cache flags.
        /// </summary>
        private Boolean? VariantaMenu(SeznamAkci akce, MenuCache cache)
        {
            switch (akce)
            {
                case SeznamAkci.HromadneAkce_ImportV72:
                case SeznamAkci.PrevodTypuCenyVar:
                case SeznamAkci.Karat:
                case SeznamAkci.Helios:
                case SeznamAkci.HromadneAkce_ImportV8:
                case SeznamAkci.HromadneAkce_ImportVar8:
                case SeznamAkci.HromadneAkce_ImportV8_bezKalk:
                case SeznamAkci.HromadneAkce_ImportV8_bezKalkProXC4:
                case SeznamAkci.ImportSELDARO20:
                case SeznamAkci.ImportUNIXML:
                case SeznamAkci.Import_Clenskych_Mn:
                    // Here PrevodTypuCenyVar, Karat and Helios share the import rule: both the
                    // global write right and the unit write right are required.
                    return GlobalObj.PravoZapisu && Pravo_Zapis_Utvar;
                case SeznamAkci.HromadneAkce_ImportExcel:
                case SeznamAkci.HromadneAkce_ImportXLSRozpad:
                case SeznamAkci.HromadneAkce_ImportExcelRozpracovany:
                    // The spreadsheet imports are never offered on a variant node.
                    return false;
                case SeznamAkci.HromadneAkce_ExportVar8:
                    return true;
                case SeznamAkci.ExportVarSELDARO:
                case SeznamAkci.ExportSELDARO20:
                    return true;
                case SeznamAkci.ExportExcelPrehledStaveb:
                case SeznamAkci.ExportExcelFinancniPlan:
                case SeznamAkci.ExportExcelVecnyInvesticnyPlan:
                case SeznamAkci.ExportExcelDlouhodobyPlan:
                case SeznamAkci.ExportExcelFaktPlneniInvPlanu:
                    return cache.ASPE_exp_fin;
                case SeznamAkci.PrepocetCen:
                case SeznamAkci.ZmenaFazeStavby:
                    // Recalculation and phase change need the global write right on a variant that
                    // is not a backup.
                    return (!cache.ZalohovaVar) && (GlobalObj.PravoZapisu);
                case SeznamAkci.NastavitVariantuJakoZakladni:
                    return cache.NastavitVarJakoZakladni;
                case SeznamAkci.PrevestNaHarmonogramovou:
                    {
                        // Starts from the global write right and is cleared if the variant is
                        // fictitious, Pravo_Zapis is false, the variant is a backup or
                        // IsHGMConvert is set. For example, with global write true, Pravo_Zapis
                        // true, no backup and IsHGMConvert true, the result is false.
                        Boolean vysl = GlobalObj.PravoZapisu;
                        if (!udajeZakazka._boolJeFiktivniVar && Pravo_Zapis && (!cache.ZalohovaVar))
                        {
                            if (cache.IsHGMConvert)
                                vysl = false;
                        }
                        else
                            vysl = false;
                        return vysl;
                    }
                case SeznamAkci.VytvoreniDodVariant:
                    return cache.VytvoreniDodVar;
                case SeznamAkci.SloucDuplZazmMJ:
                    return cache.CIS_SlouceniMJ;
                case SeznamAkci.SlouceniDuplZaznPartneri:
                    return cache.CIS_SlouceniPartneri;
                case SeznamAkci.KopieStavebDoArchivu:
                    return cache.KopieDoArchivu;
                case SeznamAkci.OdeslaniStavebKeKontrole:
                    return (cache.OdeslaniKeKontrole);
            }
            return null;
        }
        #endregion

        #region ActiveToolBarButton
        /// <summary>
        /// Handles every toolbar button. RefreshXgrid is set before the switch, so every click sets
        /// it. Obnovit, Save and a Zalozit on fictitious data return without Prekreslit; the other
        /// buttons break and redraw.
        /// </summary>
        private void AppToolBar_OnToolBarButtonClickedEvent(object sender, ToolBarButtonEventArgs tbbc)
        {
            RefreshXgrid = true;
            switch (tbbc.Button)
            {
                case ToolBarButton.Obnovit:
                    this.RefreshStromuAspe();
                    return;
                case ToolBarButton.Save:
                    this.SaveAktual();
                    return;
                case ToolBarButton.JednaNahoruClicked:
                case ToolBarButton.JednaDolClicked:
                case ToolBarButton.JednaVpravoClicked:
                case ToolBarButton.JednaVlevoClicked:
                    // The four one-step moves pass the button value itself to the tree, which
                    // moves the selection.
                    stromUtvary1.PohybPoStromu(tbbc.Button);
                    break;
                case ToolBarButton.Zalozit:
                    // Creating a node is skipped when the loaded unit or variant data is
                    // fictitious.
                    if ((udajeUtvar != null && udajeUtvar._boolJeFiktivni) || (udajeZakazka != null && udajeZakazka._boolJeFiktivniVar))
                        return;
                    // With a null Tag the new node has the same type as the selected one.
                    // Otherwise the Tag must be a ParamZalozit, or the cast throws.
                    if (tbbc.Tag == null)
                        stromUtvary1.ZalozitNovyStejnehoTypu();
                    else
                        stromUtvary1.ZalozitNovyDleTypu((ParamZalozit)tbbc.Tag);
                    break;
                case ToolBarButton.KopirujUzel:
                    stromUtvary1.KopirujUzel();
                    break;
                case ToolBarButton.SmazNaser:
                    // After deleting the current node it also empties the grid's kodVariantyKAkci
                    // list, returns hled to its initial state and clears refText.
                    stromUtvary1.MazaniAktUzlu();
                    if (ucXGrid1 != null && ucXGrid1.kodVariantyKAkci.Count > 0)
                        ucXGrid1.kodVariantyKAkci.Clear();
                    hled.doPuvodnihoStavu();
                    this.refText = "";
                    break;
                case ToolBarButton.MenuAkci:
                    if (tbbc.Tag != null)
                    {

                        // An int Tag is taken as a SeznamAkci value. Only
                        // HromadneAkce_ImportV8_bezKalk, run while tabPageSeznamDleVyberu is the
                        // selected tab, also receives the rows marked in xGrid1.
                        if (tbbc.Tag is int)
                        {
                            if ((int)tbbc.Tag == (int)SeznamAkci.HromadneAkce_ImportV8_bezKalk)
                            {
                                if (((TabControl)this.TabControlHlavni).SelectedTab == this.tabPageSeznamDleVyberu)
                                {
                                    stromUtvary1.ProvedAkci(((TreeView)stromUtvary1.treeUtvary).SelectedNode, (SeznamAkci)tbbc.Tag, ucXGrid1.xGrid1.vyberVratOznacene());
                                }
                                else
                                {
                                    stromUtvary1.ProvedAkci(((TreeView)stromUtvary1.treeUtvary).SelectedNode, (SeznamAkci)tbbc.Tag);
                                }
                            }
                            else
                            {
                                stromUtvary1.ProvedAkci(((TreeView)stromUtvary1.treeUtvary).SelectedNode, (SeznamAkci)tbbc.Tag);
                            }
                        }
                        else
                        {
                            // Any other Tag is parsed by its ToString text as an enum member. A
                            // failed parse shows an error and leaves Nic, so nothing is run, and a
                            // Tag whose text is Nic is also ignored.
                            SeznamAkci sa = SeznamAkci.Nic;
                            try { sa = (SeznamAkci)Enum.Parse(typeof(SeznamAkci), tbbc.Tag.ToString()); }
                            catch { MessageBox.Show(StringResource.GetString("strPazadovanouAkciNelzeVyhledat"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error); }
                            if (sa != SeznamAkci.Nic)
                                stromUtvary1.ProvedAkci(((TreeView)stromUtvary1.treeUtvary).SelectedNode, sa);
                        }
                    }
                    break;
                case ToolBarButton.Zalohovat:
                    if (tbbc.Tag != null)
                    {
                        // The Tag, when present, becomes the sender of c1CmdRozvazovani_Click;
                        // otherwise c1CmdMenu is passed as the sender.
                        this.c1CmdRozvazovani_Click(tbbc.Tag, System.EventArgs.Empty);
                    }
                    else
                    {
                        this.c1CmdRozvazovani_Click(this.c1CmdMenu, System.EventArgs.Empty);
                    }

                    break;
            }
            // Redraws after every button that reached the end of the switch, including buttons
            // with no case.
            Prekreslit();
        }
        #endregion

        #region SaveAktual
        //==========================================================================================================
        //SaveAktual()
        //==========================================================================================================
        public DialogResult SaveAktual()
        {
            // Starts as No, which is what the method returns when it saves nothing.
            DialogResult res = DialogResult.No;
            // Without the global write right it shows GlobalObj.PravoHlaska and returns No before
            // anything is saved.
            if (!GlobalObj.PravoZapisu) { MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error); return res; }
            ((TabControl)this.TabControlHlavni).SelectedTab.Focus();

            // Both dates default to Now. They are overwritten only in the variant or project
            // branch, and the comparison at the end runs only under the same condition.
            DateTime origZah = DateTime.Now;
            DateTime origDok = DateTime.Now;

            // The node type is read once from the selected node and used for both the save and the
            // date checks below.
            TYP_UZLU typUzlu = (((TreeView)stromUtvary1.treeUtvary).SelectedNode.Tag as NODEDATA).TypDatUzlu;
            if (udajeZakazka != null)
            {
                if (typUzlu == TYP_UZLU.UZLU_typ_zakazky_var || typUzlu == TYP_UZLU.UZLU_typ_zakazky_staveb)
                {
                    origZah = (DateTime)udajeZakazka.udajeZakazka_Udaje1.c1dateTimePickerZahajeniVarianta.Value;
                    origDok = (DateTime)udajeZakazka.udajeZakazka_Udaje1.c1dateTimePickerDokonceniVarianta.Value;
                    // Saves the order data through SaveUdaje(false). Any result other than Yes
                    // returns at once, which skips the unit save, Prekreslit and the date
                    // messages.
                    res = udajeZakazka.SaveUdaje(false);
                    if (res == DialogResult.Yes) //pouze je ulozeno a nedoslo k chybe, kdy je uzivatel vyzvan k ulozeni, ale nechtel ulozit
                    {
                        if (udajeZakazka != null)
                        {
                            // After a successful save, both change flags are cleared and the tree
                            // cache receives the variant's new start and end dates. The calendar
                            // is then updated through NastavDoKalendareDatumy.
                            udajeZakazka.AktivujJeZmena(false);
                            udajeZakazka.AktivujJeZmenaVar(false);
                            GlobalObj.aspeTreeCache.UpdatePrvekVTree_Varianta(udajeZakazka._iKodVarianty, udajeZakazka.Zahajeni, udajeZakazka.Dokonceni);
                        }

                        this.NastavDoKalendareDatumy();

                    }
                    else  //došlo k chybě a že je uživatel vyzván k ulození a ne chce,
                    {
                        return res;
                    }
                }
            }
            // Unit data is saved only when the selected node is a unit, and its result replaces
            // res.
            if (udajeUtvar != null)
            {
                if (((TreeView)stromUtvary1.treeUtvary).SelectedNode.Tag != null && (((TreeView)stromUtvary1.treeUtvary).SelectedNode.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.Typ_Utvaru)
                {
                    res = udajeUtvar.SaveUdaje(false, false);
                }
            }
            // Redraws after the saves, whichever of them ran.
            this.Prekreslit();

            if (udajeZakazka != null)
            {
                if (typUzlu == TYP_UZLU.UZLU_typ_zakazky_var || typUzlu == TYP_UZLU.UZLU_typ_zakazky_staveb)
                {
                    // Compares the date pickers after saving with the values captured before. With
                    // VratHgmJakoObalKrivka true, only a change of the start date is reported.
                    if (udajeZakazka.VratHgmJakoObalKrivka() == true)
                    {
                        if (origZah != (DateTime)udajeZakazka.udajeZakazka_Udaje1.c1dateTimePickerZahajeniVarianta.Value)
                        {
                            MessageBox.Show(StringResource.GetString("strZmenaDatumuZah"));
                        }
                    }
                    else
                    {
                        // When both dates changed, one combined message is shown; otherwise each
                        // changed date gets its own message. For example, a moved start date with
                        // an unchanged end date shows only strZmenaDatumuZah.
                        if (origZah != (DateTime)udajeZakazka.udajeZakazka_Udaje1.c1dateTimePickerZahajeniVarianta.Value && origDok != (DateTime)udajeZakazka.udajeZakazka_Udaje1.c1dateTimePickerDokonceniVarianta.Value)
                        {
                            MessageBox.Show(StringResource.GetString("strZmenaDatumuOba"));
                        }
                        else
                        {
                            if (origZah != (DateTime)udajeZakazka.udajeZakazka_Udaje1.c1dateTimePickerZahajeniVarianta.Value)
                            {
                                MessageBox.Show(StringResource.GetString("strZmenaDatumuZah"));
                            }
                            if (origDok != (DateTime)udajeZakazka.udajeZakazka_Udaje1.c1dateTimePickerDokonceniVarianta.Value)
                            {
                                MessageBox.Show(StringResource.GetString("strZmenaDatumuDok"));
                            }
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Saves the variant through SaveUdaje(true), with ProvadenSaveVarianty set to true only
        /// during the call. It returns false when VELNEVIOCancel or KVCancel was set and clears
        /// that flag. VELNEVIOCancel is checked first, so if both are set only VELNEVIOCancel is
        /// cleared in this call. With no order data loaded, it returns true.
        /// </summary>
        public Boolean SaveVarianta()
        {
            if (udajeZakazka != null)
            {
                udajeZakazka.ProvadenSaveVarianty = true;
                udajeZakazka.SaveUdaje(true);
                udajeZakazka.ProvadenSaveVarianty = false;
                if (udajeZakazka.VELNEVIOCancel) 
                { 
                    udajeZakazka.VELNEVIOCancel = false; return false; 
                }
                if (udajeZakazka.KVCancel) 
                { 
                    udajeZakazka.KVCancel = false; return false; 
                }
            }
            return true;
        }
        //==========================================================================================================
        //SaveAktual() - konec
        //==========================================================================================================
        #endregion

        #region Prekreslit
        public void Prekreslit()
        {//uzivatel zmenu dat provedl, aktualizuj strom
            // Clears dsAspeStromCeny on aspeFlexGrid_Seznam1 every time, but rebuilds the tree
            // grid only while tabPageSeznam is the selected tab.
            aspeFlexGrid_Seznam1.dsAspeStromCeny = null;
            if (((TabControl)this.TabControlHlavni).SelectedTab == tabPageSeznam) stromUtvary1.AktualizujGrid();
        }
        #endregion

        #region Doplnění dopočtů výroby a práv na ZJ, VT nebo strom
        //*****************************************************************************************************************
        //modulAspeControl * doplnění dopočtů výroby a práv na ZJ, VT nebo strom  
        //*****************************************************************************************************************
        private void stromUtvary1_OnTypZobrazeniChanged(object sender, bool vsechnyFirmy)
        {
            ((TabControl)this.TabControlHlavni).SelectedTab = tabPageUdaje; //pokaždé se aktivuje TabPage s údaji
        }
        //==========================================================================
        //PravaNaUtvary()
        //==========================================================================
        public Boolean Pravo_Zapis { get { return _Pravo_Zapis; } }
        /// <summary>
        /// These read-only properties expose the fields that PravoAPoradek sets; the menu checks
        /// above read them.
        /// </summary>
        public Boolean Pravo_Mazani { get { return _Pravo_Mazani; } }
        public Boolean Pravo_Zapis_Utvar { get { return _Pravo_Zapis_Utvar; } }
        public Boolean Pravo_Cteni { get { return _Pravo_Cteni; } }
        //==========================================================================
        //PravaNaUtvary() - konec
        //==========================================================================
        public void PravoAPoradek()
        {
            // Only the read and write rights are reset to false. The delete right and the unit
            // write right keep their previous values unless a branch below sets them, for example
            // on a project node with no order data loaded.
            TreeNode tn = ((TreeView)stromUtvary1.treeUtvary).SelectedNode;
            _Pravo_Cteni = _Pravo_Zapis = false;
            // EnablujToolBar(true) runs first, and EnablujToolBar(false) follows only once a
            // branch has computed the rights. A node that is neither a loaded variant or project
            // nor a unit therefore keeps the state set by EnablujToolBar(true), with read and
            // write set to false.
            this.EnablujToolBar(true);
            if (tn != null && tn.Tag != null)
            {
                NODEDATA nd = (NODEDATA)tn.Tag;
                
                if (nd.TypDatUzlu == TYP_UZLU.UZLU_typ_zakazky_staveb || nd.TypDatUzlu == TYP_UZLU.UZLU_typ_zakazky_var)
                {//varianta a strom
                    if (udajeZakazka != null && udajeZakazka._var != null)
                    {
                        // On project and variant nodes the read, write and delete rights come from
                        // the loaded variant object _var.
                        this._Pravo_Cteni = udajeZakazka._var.PravoAktualnihoUzivaka_Cteni;
                        this._Pravo_Zapis = udajeZakazka._var.PravoAktualnihoUzivaka_Zapis;
                        this._Pravo_Mazani = udajeZakazka._var.PravoAktualnihoUzivaka_Mazani;
                        // On a fully processed project in TELDAREL mode, the TELDAREL tab allows writing
                        // even without write right to the variant.
                        if (SdileneObjekty.ModulASPESpravce.TELDAREL && ((TabControl)udajeZakazka.tabControlZakazka).TabPages.Contains(udajeZakazka.tabPageTELDAREL)
							&& udajeZakazka._zak.TypStav == AspeSdilene.Enums.Zakazky_typ_stav.UPLNA_zpracovana
							&& ((TabControl)udajeZakazka.tabControlZakazka).SelectedTab == udajeZakazka.tabPageTELDAREL)
                        {
                            this._Pravo_Zapis = true;
                        }
                        // The VELNEVIO evaluation tab likewise allows writing regardless of the
                        // variant's own right.
                        if (((TabControl)udajeZakazka.tabControlZakazka).TabPages.Contains(udajeZakazka.tpVELNEVIO)
                            && ((TabControl)udajeZakazka.tabControlZakazka).SelectedTab == udajeZakazka.tpVELNEVIO
                            && ((TabControl)udajeZakazka.ucVELNEVIOControl.tabControl1).Contains(udajeZakazka.ucVELNEVIOControl.tabPageVyhodnoceni)
                            && ((TabControl)udajeZakazka.ucVELNEVIOControl.tabControl1).SelectedTab == udajeZakazka.ucVELNEVIOControl.tabPageVyhodnoceni)
                        {
                            this._Pravo_Zapis = true;
                        }

                        // Walks up the Parent chain to the nearest IUtvar, whether that is the
                        // direct parent or several levels higher, and takes the unit write right
                        // from it.
                        IPrvek parent = udajeZakazka._var;
                        while (!(parent is IUtvar)) //k variante bude urcite existovat nadrazeny utvar, at uz primo nadrazeny nebo utvar nekolik urovni vysse
                            parent = parent.Parent;
                        this._Pravo_Zapis_Utvar = ((IUtvar)parent).PravoAktualnihoUzivaka_Zapis;
                        this.EnablujToolBar(false);
                    }
                }
                if (nd.TypDatUzlu == TYP_UZLU.Typ_Utvaru)
                {//utvar
                    // On unit nodes read and delete start as true. For kod 0 or above, the unit is
                    // opened through modulAspeI and the write and delete rights come from it, with
                    // Pravo_Zapis equal to the unit write right. For a negative kod both write
                    // rights become true.
                    this._Pravo_Cteni = true;
                    this._Pravo_Mazani = true;
                    if (nd.kod >= 0)
                    {//utvar
                        IUtvar utv = GlobalObj.modulAspeI.OtevriUtvar(nd.kod);
                        this._Pravo_Zapis_Utvar = utv.PravoAktualnihoUzivaka_Zapis;
                        this._Pravo_Zapis = this.Pravo_Zapis_Utvar;
                        this._Pravo_Mazani = utv.PravoAktualnihoUzivaka_Mazani;
                    }
                    else
                    {
                        this._Pravo_Zapis_Utvar = true;
                        this._Pravo_Zapis = this.Pravo_Zapis_Utvar;
                    }
                    this.EnablujToolBar(false);
                }
            }
        }
        //=======================================================================================================
        //Doplnění dopočtů výroby a práv na ZJ, VT nebo strom - konec
        //=======================================================================================================
        #endregion
    }
}
