/*
 * Turns a report type plus loosely typed inputs into a printable report object. The two-argument
 * overload forwards to the full overload with an empty report number. The full overload's switch
 * picks the report class for the type, builds it from cislo and the inputs, and returns it as
 * ISestavy. No state is kept, so calls are independent and each one that succeeds yields a new
 * object. Most types cast vstup[0] to IPrvek with as. A few test for DataTable, DataSet, Int32, a
 * Gantt node or IVarianta and return null on a mismatch, as does any type with no case.
 */
using System;
using System.Data;
using AspeShared;
using AspeServer;
using AspeServer.Interface;
using AspeSdilene;
using Interface = AspeServer.Interface;

namespace AspeClient
{
    /// <summary>
    /// Holds only static methods and no fields, so nothing carries over between calls and callers
    /// on different threads share no data through it. The switch in the three-argument overload is
    /// the only link between a TISK_TYP_SESTAVY value and a report class. Supporting a new type
    /// means adding a case there, and the two-argument overload then reaches it without change.
    /// </summary>
    [Modify("JN", "12.1.2004", TypUpravy.Pridani, Popis = "pridani objektu")]
    public class TiskoveObjektyClient 
    {
        /// <summary>
        /// Overload with an empty report number; the input array passes through unchanged.
        /// </summary>
        public static ISestavy VratTiskObjekt(Interface.TISK_TYP_SESTAVY ID, params object[] vstup)
        {
            // The report number becomes an empty string, not null, and the input array is
            // forwarded as the same reference. A call with no inputs still produces a zero-length
            // array, so the full overload receives an empty vstup and most of its cases throw
            // IndexOutOfRangeException. A call with a single string input, such as
            // VratTiskObjekt(ID, "A1"), does not come here. A string-to-string conversion beats
            // string-to-object, so the three-argument overload wins, "A1" becomes the report
            // number and vstup is empty.
            return VratTiskObjekt(ID, "", vstup);
        }
        /// <summary>
        /// Maps a report type to its printable report object. Most cases read only vstup[0], so an
        /// empty vstup throws IndexOutOfRangeException before any check. Report types with no case
        /// give null.
        /// </summary>
        public static ISestavy VratTiskObjekt(Interface.TISK_TYP_SESTAVY ID, string cislo, params object[] vstup)
        {
            // Every case ends in return, so nothing falls through, and only the stacked labels
            // share a body. The switch is over an enum, so an integer cast to TISK_TYP_SESTAVY
            // that names no member reaches default instead of throwing. cislo is handed unchanged
            // to every constructor, but ID itself never is. Two types that map to the same class
            // therefore produce objects built alike from the same inputs.
            switch (ID)
            {
                case Interface.TISK_TYP_SESTAVY.REQUEST:
                    // "as" turns a non-IPrvek input into null instead of throwing, so the report
                    // object is created with a null element and no error appears here.
                    return new BudgetReportSetup(cislo, vstup[0] as IPrvek);
                // A null vstup[0] and one of another type both reach the constructor as null, so
                // the report cannot tell a missing element from a wrong one. Any such check has to
                // happen in the report class.
                case Interface.TISK_TYP_SESTAVY.TIS_FASE:
                    return new ObjectListReportSetup(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TIS_POLOZKA:
                    return new MaterialListReportSetup(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.KALKULACE:
                    return new CalculationFormulasReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.SOUHRRPR:
                    return new BudgetSummaryVariantReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.SOUHRRPRVAZBA:
                    return new BudgetSummaryObjectReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.DOD:
                    return new SupplierReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.POSTK:
                    return new PayslipListReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.POSTK1:
                    return new MachineListReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.POSTK2:
                    return new OtherListReport(cislo, vstup[0] as IPrvek);
                // vstup goes on as the array the caller passed, or the one built for the params
                // call, as the same reference rather than a copy. Apart from ODDELENI, this is the
                // only case that never indexes vstup here, so an empty array reaches the report
                // without an exception at this point.
                case Interface.TISK_TYP_SESTAVY.PROTOCOL:
                    // The only case that passes the whole input array on, so the report may read
                    // any number of values.
                    return new AggregationListReport(cislo, vstup);
                // TISC_1 builds BuildingPartsRecapReport and TISC_4 builds BuildingRecapReport.
                // The names are alike but the classes are separate, so editing one leaves the
                // other type unchanged.
                case Interface.TISK_TYP_SESTAVY.TISC_1:
                    return new BuildingPartsRecapReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.DENIK:
                    return new AddendumReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TISC_2:
                    return new AddendumListReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.PFA:
                    return new MaterialLimitsReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TISK_STAV_REGISTRU:
                    return new MaterialDemandByObjectReport(cislo, vstup[0] as IPrvek);
                // TISC_3 builds ItemOccurrencesReport, while GATE_PODKLADY builds
                // ItemOccurrencesReport2. They are separate classes, so a change to one report
                // does not reach the other type.
                case Interface.TISK_TYP_SESTAVY.TISC_3:
                    return new ItemOccurrencesReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TISC_4:
                    return new BuildingRecapReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TISK_STAV_REGISTRU2:
                    return new CalculationDescriptionReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.FA:
                    return new CalculationItemsReport(cislo, vstup[0] as IPrvek);
                // DL builds CalculationFormulaReport, in the singular, which is a separate class
                // from the CalculationFormulasReport built for KALKULACE. The names differ by one
                // letter, so check which class a change is meant for.
                case Interface.TISK_TYP_SESTAVY.DL:
                    return new CalculationFormulaReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.KVYKAZ_POLOZEK:
                    return new BuildingsByPhaseReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.SESTAVAKC:
                    return new ChangeQuantityListReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.NABIDKOVEHO_STROME:
                    return new MonthlyDrawdownReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.VYKAZ_VYMERU:
                    return new CostRecapReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.POPISUOBJEKTU:
                    return new InvoicePrintReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.ASZ:
                    return new SubcontractorInvoiceReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.NVY:
                    return new InvoiceRecapReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.SYNTPRIZN:
                    return new CostFormulaReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.POST:
                    return new CostBreakdownByTimeReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.REK_PFA:
                    return new LimitsInTimeReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.DENIK_OBJEKTU:
                    return new ClassifiedSdSummaryReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TISK_BON:
                    return new ScheduleOfWorksWithBreakdownReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.SESTAVAKC_PRUB:
                    return new CostObjectFormulaReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.ANALYZA_NACEN:
                    return new BudgetHistoryReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.SESTAVAKC_PRUB_HV:
                    return new PhareInvoiceReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.VYKAZ_ZASOBMNK:
                    return new SummaryBudgetReport(cislo, vstup[0] as IPrvek);
                // SuppliersReport here, SupplierReport for DOD, SupplierByObjectReport for
                // VYKAZ_VYMERU_HV and SuppliersByObjectsReport for TISK_FORMY_OSBED are four
                // distinct classes whose names differ only in plural forms. A change must target
                // the one bound to the intended type.
                case Interface.TISK_TYP_SESTAVY.TISK_DODAVKY_OBJEKTU:
                    return new SuppliersReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TISK_TISKACNC_NAKLADY:
                    return new WasteRecapReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TISK_PRILOZENE_DOKLADY:
                    return new FurtherBudgetReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TISK_ZADANI_OBJEKTU:
                    return new EmptyLimitSheetReport(cislo, vstup[0] as IPrvek);
                // A null vstup[0] fails the is test, so this type gives null rather than a report
                // built on a null table.
                case Interface.TISK_TYP_SESTAVY.TISK_OSOBNI_NAKLADY_OBJ:
                    // Cases that take a table or data set check the type first and return null on
                    // a mismatch, so callers must handle a null result.
                    if (vstup[0] is DataTable) return new ImportOffersReport(cislo, vstup[0] as DataTable);
                    return null;
                // The test is on type only. A DataSet with no tables, or with tables of any shape,
                // still passes and is handed to the report.
                case Interface.TISK_TYP_SESTAVY.SESTAVA_POTRUB:
                    if (vstup[0] is DataSet) return new DzCalculationReport(cislo, vstup[0] as DataSet);
                    return null;
                // DataTable and DataSet are unrelated classes, so a lone table passed here gives
                // null, and the report is only built from a DataSet.
                case Interface.TISK_TYP_SESTAVY.SESTAVAVY_ZPRU:
                    if (vstup[0] is DataSet) return new LimitSheetWithBreakdownReport(cislo, vstup[0] as DataSet);
                    return null;
                // Like most cases, this reads only vstup[0]; further values in vstup are accepted
                // and ignored.
                case Interface.TISK_TYP_SESTAVY.NVY_PRUB:
                    return new SeldaroInvoiceReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TS:
                    return new DrawdownSummaryReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.NVYKAZ_PRACI_DOV_DOD:
                    return new OfferSummaryReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.INVESTOR_INFO_NVY:
                    return new OverheadSummaryReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.Cost_Report:
                    return new TenderDescriptionReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TISK_PODKLADY_MERE:
                    return new SeldaroBudgetReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TISK_PROVADECIK:
                    return new SeldaroBuildingPartsSummaryReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TISK_POZ_STAVEBNI:
                    return new StructureBillReport(cislo, vstup[0] as IPrvek);
                // InvoiceSeldaroReport here, SeldaroInvoiceReport for NVY_PRUB and
                // InvoiceSeldaro763Report for EVVANIX_221 are three distinct classes with
                // near-identical names.
                case Interface.TISK_TYP_SESTAVY.POSTKOVY_SEZNAM:
                    return new InvoiceSeldaroReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TISK_CARNIK_VV:
                    // This type shares its report class with DENIK; only the report type it was
                    // requested under differs.
                    return new AddendumReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TISK_CARNIK_NVYKAZ:
                    // Same report class as REQUEST.
                    return new BudgetReportSetup(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TISK_CARNIK_SESTAVAKC:
                    // Same report class as SESTAVAKC.
                    return new ChangeQuantityListReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TISK_CARNIK_PRUVODNI_SCHR:
                    // Same report class as TISC_2.
                    return new AddendumListReport(cislo, vstup[0] as IPrvek);
                  
                // A DataTable is checked before a DataSet, and the two get different report
                // classes; any other input gives null.
                case Interface.TISK_TYP_SESTAVY.CIS_UNIVERZAL:
                    // Example: passing ds.Tables[0] builds ciselnik and passing ds itself builds
                    // ciselnikDS. A DataRow or null falls through both tests to the null below.
                    if (vstup[0] is DataTable) return new ciselnik(cislo, vstup[0] as DataTable);
                    if (vstup[0] is DataSet) return new ciselnikDS(cislo, vstup[0] as DataSet);
                    return null;
                case Interface.TISK_TYP_SESTAVY.SESTAVA_DEMONTAZ:
                    return new ObjectItemsRecapReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TZ:
                    return new InvoiceTorladorReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.NVY_SOUHRN_HLAV_OBJEKTU_pro_SD:
                    return new RetentionSummaryReport(cislo, vstup[0] as IPrvek);
                // && stops at the first failed test. When vstup[0] is not a DataTable, the result
                // is null without vstup[1] being read, even if vstup holds only one value. Only a
                // DataTable with no second value throws IndexOutOfRangeException.
                case Interface.TISK_TYP_SESTAVY.SESTAVA_KOTELEN:
                    // Needs at least two inputs. vstup[1] must be a boxed Int32 exactly, so a long
                    // or a string holding a number gives null rather than being converted.
                    if (vstup[0] is DataTable && vstup[1] is Int32 )
                        return new TenderExportReport(cislo, vstup[0] as DataTable, (int)vstup[1]);
                    // Example: (table, 5) builds the report with 5. Both (table, (short)5) and
                    // (table, 5L) end here, because a boxed Int16 or Int64 is not a boxed Int32.
                    return null;
                case Interface.TISK_TYP_SESTAVY.VYKAZ_VYMERU_HV:
                    return new SupplierByObjectReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.NVYKAZ_HUTNI:
                    return new TenderVariantsSupplierReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.SESTAVAKC_HLAVNI_JEDNOTKY:
                    return new FaTorladorControlReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.PROLISTOVACI_VYKAZ_VYMERU:
                    return new NabidkaKontrolaPolozekReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.NAJEZDOV_VYKAZ_DOD:
                    return new NabidkaChybejiciPolozkyReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.NVYKAZ_HUTNI_POJEZD:
                    return new RekapitulacePrecerpaniReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.NVYKAZ_HUTNI_NAJEZD:
                    return new FaTorladorZdrojeReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.KALKULACE_DOD:
                    return new PorovnaniVariantReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.KALKULACE_DOD_prokalk_POLOHY:
                    return new UnassignedItemsReportSetup(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.NVY_HROMOSUM:
                    return new MonthlyValorizationReportSetup(cislo, vstup[0] as IPrvek);
                // VpSummaryReportSetup here and VpSummary2ReportSetup for SESTAVAKC_DEMONTAZ are
                // separate classes, so a change to one does not carry over.
                case Interface.TISK_TYP_SESTAVY.SOUPIS_OBJEKTU:
                    return new VpSummaryReportSetup(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.VYKAZ_ZASOBMNK_SOUHRNNY:
                    return new BuildingSummaryByObjectsReportSetup(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.VYKAZ_ZASOBMNK_DETAILNI:
                    return new TorladorCdsConformityReportSetup(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.RCS_DOD:
                    return new HgmBuildingPlanReportSetup(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TISK_ISP_PRILOHA:
                    return new BillOfQuantitiesReportSetup(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.MC_KLIENT:
                    // As with SESTAVAVY_ZPRU, only a DataSet is accepted and a lone DataTable
                    // gives null.
                    if (vstup[0] is DataSet) return new ImportLogReportSetup(cislo, vstup[0] as DataSet);
                    return null;
                case Interface.TISK_TYP_SESTAVY.SESTAVAKC_DEMONTAZ:
                    return new VpSummary2ReportSetup(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.ZAMERENI_ZEMNICH_PRACI:
                    return new ControllingPerBuildingReportSetup(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TISK_PORUCHA:
                    return new ObjectCostReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.POLOZKY_POPISU_DIL:
                    return new CorrectionRecapReport(cislo, vstup[0] as IPrvek);
                // vstup[1] is cast with as, so a value that is not a DataTable arrives as null.
                // vstup[2] keeps its own type, null included, and values past the third are
                // ignored.
                case Interface.TISK_TYP_SESTAVY.KONTROLNI_SOUHRN:
                    // Reads three inputs, so fewer than three throws IndexOutOfRangeException. The
                    // third one goes on as a plain object, with no type check.
                    return new PeriodClosingReport(cislo, vstup[0] as IPrvek, vstup[1] as DataTable, vstup[2]);
                case Interface.TISK_TYP_SESTAVY.TISK_PRED_PROTOKOL:
                    return new ChangeSheetReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.ANALYZA_NUM:
                    return new CostStructureReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TISK_ANALYZA_MNOZSTVI:
                    return new CostDevelopmentReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.BONY:
                    return new MarginDevelopmentReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.FAKTURA_DPH:
                    return new VatInvoiceReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.CENIK_SEKCE:
                    return new SupplierWorksReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TISK_FORMY_OSBED:
                    return new SuppliersByObjectsReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.KVANTOVE_VYRAZY:
                    // Takes either a project element or any other single value. A non-element is
                    // wrapped in a one-item array and goes to the other constructor.
                    if ( vstup[0] is IPrvek )
                    {
                        return new KontrolaPrProtiDzReport(cislo, vstup[0] as IPrvek);
                    }
                    else
                    {
                        // A null vstup[0] also lands here, because null is never IPrvek, so the
                        // report gets a one-item array holding null instead of a null element.
                        // Values past the first are dropped in both branches.
                        return new KontrolaPrProtiDzReport(cislo, new object[] { vstup[0] });
                    }
                case Interface.TISK_TYP_SESTAVY.TISK_GEST_SLOZKA:
                    return new KalkulacniRozpadReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.KSP_SCR:
                    return new VyporadaniProzCenyReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.SSP_SCR:
                    // No type check here: anything other than a DataSet reaches the report as
                    // null.
                    return new PendingApprovalItemsReport(cislo, vstup[0] as DataSet);
                case Interface.TISK_TYP_SESTAVY.VYBER_HLAV_JEDN:
                    return new HeliosInvoiceReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TISK_VAZBA_HLAVJED_PODKLAD:
                    return new TeldarelSupplementOverviewReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.GATE_PODKLADY:
                    return new ItemOccurrencesReport2(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.BENIK:
                    return new TypeLevelReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.VYKAZ_CINNOSTI:
                    return new BuildingTypeLevelReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.EVI_LIST_VAJRO:
                    return new RecapTeldarelCerpaniReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.EVI_LIST:
                    return new HistoryCerpaniXlsReport(cislo, vstup[0] as IPrvek);
                // All four variants share one report class.
                case Interface.TISK_TYP_SESTAVY.EVVANIX_ZENSALIO_111:
                case Interface.TISK_TYP_SESTAVY.EVVANIX_ZENSALIO_112:
                case Interface.TISK_TYP_SESTAVY.EVVANIX_ZENSALIO_113:
                case Interface.TISK_TYP_SESTAVY.EVVANIX_ZENSALIO_114:
                    // The four labels share one construction and ID is not passed on, so the
                    // report object carries no sign of which of the four was requested.
                    return new QuantityChangeReport(cislo, vstup[0] as IPrvek);

                case Interface.TISK_TYP_SESTAVY.EVI_LIST_VRATNY:
                    return new TypicalLevel15Report(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.PODKOVA_URS:
                    return new TypicalLevel15CodeListReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.UZNANI_UKONCENI:
                    return new UnitCategoryReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.ZABEZP_INFO_CINNOSTI:
                    return new BuildingDetailReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.ZABEZP_INFO_DOPLNKY:
                    return new UnapprovedAddendaReport(cislo, vstup[0] as IPrvek);
                    
                case Interface.TISK_TYP_SESTAVY.PROTAZNY_LIST:
                    return new BudgetUsageReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.PRIPRAVA_ETAPY:
                    return new ChangeOverviewReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.URS:
                    return new ProdexSpecificationReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.KSP_NACENENE:
                    return new CharacterByPhaseReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.EVVANIX_221:
                    return new InvoiceSeldaro763Report(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.EVVANIX_222:
                    // ProductionCalculationReport here and ProductionCalculationReport2 for
                    // LP_190058_STAT are different classes, so editing one does not affect the
                    // other type.
                    return new ProductionCalculationReport(cislo, vstup[0] as IPrvek);

                case Interface.TISK_TYP_SESTAVY.TAB_LIST_KSP:
                    return new ChangeRecordsReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.TAB_LIST_DOD:
                    return new UnconfirmedQuantityReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.POZ_PRISLUSENSTVI:
                    return new SupplementGroupsReport(cislo, vstup[0] as IPrvek);

                case Interface.TISK_TYP_SESTAVY.EVVANIX_ZENSALIO_171:
                    return new VelnevioActivityScheduleReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.EVVANIX_ZENSALIO_181:
                    return new VelnevioRoadFaReport(cislo, vstup[0] as IPrvek);
                // ChangeSheetReport for TISK_PRED_PROTOKOL, ChangeSheetReport2 here,
                // ChangeSheetP100Report and ChangeSheetP222Report are four separate classes, each
                // bound to one type only.
                case Interface.TISK_TYP_SESTAVY.PROTOKOL_RO:
                    return new ChangeSheetReport2(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.PROTOKOL_SUSPEND:
                    return new CoverSheetZbvReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.PROTOKOL_OBJEDNANA_ZMENA:
                    return new ChangeSheetP100Report(cislo, vstup[0] as IPrvek);

                case Interface.TISK_TYP_SESTAVY.PREDAVACI_PROTOKOL_ALT:
                    return new ChangeSheetP222Report(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.PROTOKOL_PROTOKCE:
                    return new ProcurementRecordReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.HARMONOGRAM_1:
                    return new GroupChangeOverviewReport(cislo, vstup[0] as IPrvek);
                // Any subclass of Node and any implementer of IVarianta pass these is tests, while
                // a null in either slot fails them.
                case Interface.TISK_TYP_SESTAVY.HARMONOGRAM_2:
                    // Both inputs are type-checked, and null comes back unless vstup[0] is a Gantt
                    // node and vstup[1] is an IVarianta.
                    if (vstup[0] is WpfAspeControls.GanttChart.Node && vstup[1] is IVarianta)
                        return new CostPlanByPeriodReport(cislo, vstup[0] as WpfAspeControls.GanttChart.Node,vstup[1] as IVarianta);
                    return null;
                case Interface.TISK_TYP_SESTAVY.REZIJNI_VYKAZ_UZNANI:
                    return new ProjectEnrollmentReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.PRETOCENY_ROC_PLAN_ALT:
                    return new FenmerenUsageRecapReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.EVI_LIST_ALT:
                    return new UsageRecapMonthlyReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.ROC_PLAN_ALT:
                    return new AssociationUsageMonthlyReport(cislo, vstup[0] as IPrvek);
                 case Interface.TISK_TYP_SESTAVY.VV_OZBOZOVANI:
                    return new AssociationRecapInvoicingReport(cislo, vstup[0] as IPrvek);
                // The three universal statement types share one report class.
                case Interface.TISK_TYP_SESTAVY.UNIVERZALNI_VYKAZ_1:
                case Interface.TISK_TYP_SESTAVY.UNIVERZALNI_VYKAZ_2:
                case Interface.TISK_TYP_SESTAVY.UNIVERZALNI_VYKAZ_3:
                    // As with the four EVVANIX_ZENSALIO labels, the report is not told which of
                    // the three types was asked for.
                    return new GroupInvoiceReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.NVYKAZ_ORIG:
                    return new CefChangeHistoryReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.PROPOCET_DETEKCE:
                    return new RecapitulationReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.LP_190054_DOD_STAT_A:
                    return new HealthInsuranceRecapitulationReport(cislo, vstup[0] as IPrvek);
                // ChangeRecordReport here differs by one letter from ChangeRecordsReport built for
                // TAB_LIST_KSP, and they are separate classes.
                case Interface.TISK_TYP_SESTAVY.LP_190047_SME_NVY_A:
                    return new ChangeRecordReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.LP_190058_STAT:
                    return new ProductionCalculationReport2(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.LP_CE_191119:
                    // Same tests and inputs as HARMONOGRAM_2, but a different report class. When
                    // vstup[0] is not a node, && skips vstup[1] and a one-value vstup gives null.
                    // A node with no second value throws IndexOutOfRangeException.
                    if (vstup[0] is WpfAspeControls.GanttChart.Node && vstup[1] is IVarianta)
                        return new WorkItemsReport(cislo, vstup[0] as WpfAspeControls.GanttChart.Node, vstup[1] as IVarianta);
                    return null;
                case Interface.TISK_TYP_SESTAVY.EXPORT_KC:
                    return new WorkCategoryScheduleReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.STAVEB_PRIKAZ_ALT:
                    return new GroupTotalExpenditureReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.PREDAVACI_PROTOKOL_STA:
                    return new CefItemsReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.SOUHRN_FAKTUR_OBDOBI:
                    return new InvoiceSummaryByPeriodReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.SKUPINY_PORUSENI_PRAVIDEL:
                    return new RuleViolationGroupsReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.FINANCNI_SOUHRN_STAVBY:
                    return new ProjectFinancialSummaryReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.SOUHRN_ZMEN:
                    return new ChangeSummaryReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.ZMENA_STAVBY:
                    return new ConstructionChangeReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.KONTROLA_XC4:
                    return new XC4CheckReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.SOUHRN_ROZPADU_NAKLADU:
                    return new CostAllocationSummaryReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.PRILOHA_ZMENY:
                    // The second value is optional. Convert.ToInt32 accepts any convertible type,
                    // so "3" and 3L both give 3. Null gives 0, and text that is not a number
                    // throws FormatException.
                    if (vstup.Length == 1)
                        return new ChangeAttachmentReport(cislo, vstup[0] as IPrvek);
                    // Reached with two or more values and also with none, and an empty vstup
                    // throws at vstup[0] here. Values past the second are ignored. Convert.ToInt32
                    // rounds a double to the nearest integer with ties to even, so 2.5 gives 2 and
                    // 3.5 gives 4. A long outside the Int32 range throws OverflowException.
                    return new ChangeAttachmentReport(cislo, vstup[0] as IPrvek, Convert.ToInt32(vstup[1]));
                case Interface.TISK_TYP_SESTAVY.SOUHRN_POLOZEK:
                    return new ItemsSummaryReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.ODDELENI:
                    // The input is ignored and null is passed in, so this case works even when
                    // vstup is empty.
                    return new DepartmentsReport(cislo, null);
                // UZAVRENI_ZBV_OBJEKTY and UZAVRENI_ZBV_POLOZKY build two different classes from
                // the same kind of input, a single element in vstup[0].
                case Interface.TISK_TYP_SESTAVY.UZAVRENI_ZBV_OBJEKTY:
                    return new ClosingZbvObjectsReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.UZAVRENI_ZBV_POLOZKY:
                    return new ClosingZbvItemsReport(cislo, vstup[0] as IPrvek);
                case Interface.TISK_TYP_SESTAVY.OBECNA_SESTAVA:
                    return new ReportSetup(cislo, vstup[0] as IPrvek);

                // Unknown report types give null instead of throwing.
                default: return null;
            }
        }
    }
}
