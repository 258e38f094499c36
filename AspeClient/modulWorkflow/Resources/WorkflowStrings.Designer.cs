namespace AspeClient.modulWorkflow.Resources {
    /// <summary>
    ///   Třída prostředku s přísným nastavením typu pro vyhledávání lokalizovaných řetězců atd.
    /// </summary>
    // Tato třída se generuje automaticky pomocí třídy StronglyTypedResourceBuilder.
    // Pro přidání nebo odebrání člena upravte soubor .ResX a spusťte znovu program ResGen
    // s možností /str nebo znovu vytvořte projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class WorkflowStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal WorkflowStrings() {
        }
        
        /// <summary>
        ///   Vrací ResourceManager, který používá tuto třídu.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AspeClient.modulWorkflow.Resources.WorkflowStrings", typeof(WorkflowStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost CurrentUICulture aktuálního vlákna pro všechny
        ///   vyhledávání prostředků pomocí této třídy prostředku s přísným nastavením typu.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Aldemex.
        /// </summary>
        public static string Aldemex {
            get {
                return ResourceManager.GetString("Aldemex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Náhled.
        /// </summary>
        public static string WF_CM_NahledDok {
            get {
                return ResourceManager.GetString("WF_CM_NahledDok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Neschválit dokument.
        /// </summary>
        public static string WF_CM_NeschvalDok {
            get {
                return ResourceManager.GetString("WF_CM_NeschvalDok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Nová verze dokumentu.
        /// </summary>
        public static string WF_CM_NovaVerzeDok {
            get {
                return ResourceManager.GetString("WF_CM_NovaVerzeDok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Nová pozdavek.
        /// </summary>
        public static string WF_CM_NovyPozDok {
            get {
                return ResourceManager.GetString("WF_CM_NovyPozDok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Odpojit dokument.
        /// </summary>
        public static string WF_CM_OdpojDok {
            get {
                return ResourceManager.GetString("WF_CM_OdpojDok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Požadovat dokument.
        /// </summary>
        public static string WF_CM_PozadovatDok {
            get {
                return ResourceManager.GetString("WF_CM_PozadovatDok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Přidat / Vytvořit nový dokument.
        /// </summary>
        public static string WF_CM_PridatDok {
            get {
                return ResourceManager.GetString("WF_CM_PridatDok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Připojit dokument.
        /// </summary>
        public static string WF_CM_PripojDok {
            get {
                return ResourceManager.GetString("WF_CM_PripojDok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Schválit dokument.
        /// </summary>
        public static string WF_CM_SchvalDok {
            get {
                return ResourceManager.GetString("WF_CM_SchvalDok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Smazat.
        /// </summary>
        public static string WF_CM_Smazat {
            get {
                return ResourceManager.GetString("WF_CM_Smazat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Chybějící položka na obrazovce, kterou je třeba vyplnit: Pozadavek - Dokument;.
        /// </summary>
        public static string WFChybejiciPozDokPredUlozenim {
            get {
                return ResourceManager.GetString("WFChybejiciPozDokPredUlozenim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Dokument chybí.
        /// </summary>
        public static string WFDokChybi {
            get {
                return ResourceManager.GetString("WFDokChybi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Náhled dokumentu.
        /// </summary>
        public static string WFDokNahled {
            get {
                return ResourceManager.GetString("WFDokNahled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Smazat dokument.
        /// </summary>
        public static string WFDokSmazat {
            get {
                return ResourceManager.GetString("WFDokSmazat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Chybějící.
        /// </summary>
        public static string WFDokStavChybi {
            get {
                return ResourceManager.GetString("WFDokStavChybi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Není posouzeno.
        /// </summary>
        public static string WFDokStavNeposouzeno {
            get {
                return ResourceManager.GetString("WFDokStavNeposouzeno", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Neschváleno.
        /// </summary>
        public static string WFDokStavNeschvaleno {
            get {
                return ResourceManager.GetString("WFDokStavNeschvaleno", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Schváleno.
        /// </summary>
        public static string WFDokStavSchvaleno {
            get {
                return ResourceManager.GetString("WFDokStavSchvaleno", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Nelze uživateli přidat dokument mimo&apos;Uživatelské úlohy&apos; nebo &apos;Instance&apos;..
        /// </summary>
        public static string WFDropDokumentuJenNaUzivTaskNeboInstanci {
            get {
                return ResourceManager.GetString("WFDropDokumentuJenNaUzivTaskNeboInstanci", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Skrýt plán.
        /// </summary>
        public static string WFGantt_skrytPlan {
            get {
                return ResourceManager.GetString("WFGantt_skrytPlan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Zobrazit jen běžící.
        /// </summary>
        public static string WFGantt_zobrazitJenUBezicichWF {
            get {
                return ResourceManager.GetString("WFGantt_zobrazitJenUBezicichWF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Zobrazit plán.
        /// </summary>
        public static string WFGantt_zobrazPlan {
            get {
                return ResourceManager.GetString("WFGantt_zobrazPlan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Nejdříve je nutné provést aktualizaci na datech na serveru aby bylo možné přidávat zástupce definovaný uživatel..
        /// </summary>
        public static string WFNeedSaveAfterAddDefUserOnTask {
            get {
                return ResourceManager.GetString("WFNeedSaveAfterAddDefUserOnTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Datum pozadavku.
        /// </summary>
        public static string WFPozDokDatumPozadavku {
            get {
                return ResourceManager.GetString("WFPozDokDatumPozadavku", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Datum vložení.
        /// </summary>
        public static string WFPozDokDatumVlozeni {
            get {
                return ResourceManager.GetString("WFPozDokDatumVlozeni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Název dokumentu .
        /// </summary>
        public static string WFPozDokNazevDok {
            get {
                return ResourceManager.GetString("WFPozDokNazevDok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Neschválit dokument.
        /// </summary>
        public static string WFPozDokNeschvalDok {
            get {
                return ResourceManager.GetString("WFPozDokNeschvalDok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Nový.
        /// </summary>
        public static string WFPozDokNovy {
            get {
                return ResourceManager.GetString("WFPozDokNovy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Odpovědná osoba.
        /// </summary>
        public static string WFPozDokOdpovednaOsoba {
            get {
                return ResourceManager.GetString("WFPozDokOdpovednaOsoba", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Popis.
        /// </summary>
        public static string WFPozDokPopis {
            get {
                return ResourceManager.GetString("WFPozDokPopis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Stav.
        /// </summary>
        public static string WFPozDokStav {
            get {
                return ResourceManager.GetString("WFPozDokStav", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Schválit dokument.
        /// </summary>
        public static string WFPozDokSvalitDok {
            get {
                return ResourceManager.GetString("WFPozDokSvalitDok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Termín.
        /// </summary>
        public static string WFPozDokTermin {
            get {
                return ResourceManager.GetString("WFPozDokTermin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Nemáte právo pro přidání pozadavku na dokument..
        /// </summary>
        public static string wfPravaNewPozdDok {
            get {
                return ResourceManager.GetString("wfPravaNewPozdDok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Nemáte právo pro schválení dokumentu..
        /// </summary>
        public static string wfPravaSchvalDok {
            get {
                return ResourceManager.GetString("wfPravaSchvalDok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Uložit a ukončit.
        /// </summary>
        public static string WFStartWindowUlozVystup {
            get {
                return ResourceManager.GetString("WFStartWindowUlozVystup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Celkem: {0}.
        /// </summary>
        public static string wfString_Celkem {
            get {
                return ResourceManager.GetString("wfString_Celkem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Autor.
        /// </summary>
        public static string wfString_detailSablonyAuto {
            get {
                return ResourceManager.GetString("wfString_detailSablonyAuto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Autor.
        /// </summary>
        public static string wfString_detailSablonyAutor {
            get {
                return ResourceManager.GetString("wfString_detailSablonyAutor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Datum.
        /// </summary>
        public static string wfString_detailSablonyData {
            get {
                return ResourceManager.GetString("wfString_detailSablonyData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný ID.
        /// </summary>
        public static string wfString_detailSablonyID {
            get {
                return ResourceManager.GetString("wfString_detailSablonyID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Název.
        /// </summary>
        public static string wfString_detailSablonyNazev {
            get {
                return ResourceManager.GetString("wfString_detailSablonyNazev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Odpovědná osoba.
        /// </summary>
        public static string wfString_detailSablonyOdpOsoba {
            get {
                return ResourceManager.GetString("wfString_detailSablonyOdpOsoba", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Schvalování místa.
        /// </summary>
        public static string wfString_detailSablonySmiPrevzit {
            get {
                return ResourceManager.GetString("wfString_detailSablonySmiPrevzit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Spouštění místa.
        /// </summary>
        public static string wfString_detailSablonySmiSpustit {
            get {
                return ResourceManager.GetString("wfString_detailSablonySmiSpustit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Tabulka.
        /// </summary>
        public static string wfString_detailSablonyTabulka {
            get {
                return ResourceManager.GetString("wfString_detailSablonyTabulka", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Termín.
        /// </summary>
        public static string wfString_detailSablonyTermin {
            get {
                return ResourceManager.GetString("wfString_detailSablonyTermin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Typ.
        /// </summary>
        public static string wfString_detailSablonyTyp {
            get {
                return ResourceManager.GetString("wfString_detailSablonyTyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Značka.
        /// </summary>
        public static string wfString_detailSablonyZnacka {
            get {
                return ResourceManager.GetString("wfString_detailSablonyZnacka", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Detail.
        /// </summary>
        public static string wfString_detailTabDetail {
            get {
                return ResourceManager.GetString("wfString_detailTabDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Úlohy.
        /// </summary>
        public static string wfString_detailTabUlohy {
            get {
                return ResourceManager.GetString("wfString_detailTabUlohy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Instance.
        /// </summary>
        public static string wfString_headerGridInstance {
            get {
                return ResourceManager.GetString("wfString_headerGridInstance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Název.
        /// </summary>
        public static string wfString_headerGridNazev {
            get {
                return ResourceManager.GetString("wfString_headerGridNazev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Úlohy.
        /// </summary>
        public static string wfString_headerGridUlohy {
            get {
                return ResourceManager.GetString("wfString_headerGridUlohy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Značka.
        /// </summary>
        public static string wfString_headerGridZnacka {
            get {
                return ResourceManager.GetString("wfString_headerGridZnacka", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Celkem instancí: {0}, dokončeno {1}, spuštěno {2}..
        /// </summary>
        public static string wfString_instanceCelkem {
            get {
                return ResourceManager.GetString("wfString_instanceCelkem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Dokončeno.
        /// </summary>
        public static string wfString_instanceDokonceno {
            get {
                return ResourceManager.GetString("wfString_instanceDokonceno", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Kód.
        /// </summary>
        public static string wfString_instanceKod {
            get {
                return ResourceManager.GetString("wfString_instanceKod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Odpovědná osoba.
        /// </summary>
        public static string wfString_instanceOdpOsoba {
            get {
                return ResourceManager.GetString("wfString_instanceOdpOsoba", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Pozice.
        /// </summary>
        public static string wfString_instancePozice {
            get {
                return ResourceManager.GetString("wfString_instancePozice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Spuštěno.
        /// </summary>
        public static string wfString_instanceSpusteno {
            get {
                return ResourceManager.GetString("wfString_instanceSpusteno", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Stav.
        /// </summary>
        public static string wfString_instanceStav {
            get {
                return ResourceManager.GetString("wfString_instanceStav", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Schvalování místa a předání.
        /// </summary>
        public static string wfString_join {
            get {
                return ResourceManager.GetString("wfString_join", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Nová barva přechodu.
        /// </summary>
        public static string wfString_newColorConnection {
            get {
                return ResourceManager.GetString("wfString_newColorConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Uživatelská úloha.
        /// </summary>
        public static string wfString_newUzivTask {
            get {
                return ResourceManager.GetString("wfString_newUzivTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Nový.
        /// </summary>
        public static string wfString_newWorkflow {
            get {
                return ResourceManager.GetString("wfString_newWorkflow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný OK.
        /// </summary>
        public static string wfString_OK {
            get {
                return ResourceManager.GetString("wfString_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Počet konektorů: I: {0}, O: {1}, U: {2}.
        /// </summary>
        public static string wfString_pocetKonektoru {
            get {
                return ResourceManager.GetString("wfString_pocetKonektoru", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Celkem šablon: {0}.
        /// </summary>
        public static string wfString_sablonyCelkem {
            get {
                return ResourceManager.GetString("wfString_sablonyCelkem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Rozdělení.
        /// </summary>
        public static string wfString_split {
            get {
                return ResourceManager.GetString("wfString_split", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Storno.
        /// </summary>
        public static string wfString_Storno {
            get {
                return ResourceManager.GetString("wfString_Storno", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Celkem úloh {0}.
        /// </summary>
        public static string wfString_ulohyCelkem {
            get {
                return ResourceManager.GetString("wfString_ulohyCelkem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Značka úlohy je v sablonách duplicitní.
        /// </summary>
        public static string wfString_validaceTaskuDuplicitniZnacka {
            get {
                return ResourceManager.GetString("wfString_validaceTaskuDuplicitniZnacka", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Přidej referenční dokument.
        /// </summary>
        public static string wfStrings_dmsPripojitDokument {
            get {
                return ResourceManager.GetString("wfStrings_dmsPripojitDokument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Značka v šablonách není jednoznačná, je použita u:{0}.
        /// </summary>
        public static string wfStrings_duplicitniZnacka {
            get {
                return ResourceManager.GetString("wfStrings_duplicitniZnacka", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Značka v uživatelských úlohách není jednoznačná..
        /// </summary>
        public static string wfStrings_duplicitniZnackaUzivUlohy {
            get {
                return ResourceManager.GetString("wfStrings_duplicitniZnackaUzivUlohy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Nedokončenou instanci nelze spustit..
        /// </summary>
        public static string wfStrings_instanceNelzeSpustit {
            get {
                return ResourceManager.GetString("wfStrings_instanceNelzeSpustit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Propojení bylo vytvořeno.
        /// </summary>
        public static string wfStrings_kontrolaSpojeni {
            get {
                return ResourceManager.GetString("wfStrings_kontrolaSpojeni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Propojení bylo vytvořeno..
        /// </summary>
        public static string wfStrings_kontrolaSpojeniBezUkladani {
            get {
                return ResourceManager.GetString("wfStrings_kontrolaSpojeniBezUkladani", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Spojení je v pořádku..
        /// </summary>
        public static string wfStrings_kontrolaSpojeniOK {
            get {
                return ResourceManager.GetString("wfStrings_kontrolaSpojeniOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Nedokončená instance, {0}, {1},{2}.
        /// </summary>
        public static string wfStrings_nedokoncenaInstance {
            get {
                return ResourceManager.GetString("wfStrings_nedokoncenaInstance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Nemáte právo ke spuštění Workflow {0}.
        /// </summary>
        public static string wfStrings_nemaPravaKeSpusteni {
            get {
                return ResourceManager.GetString("wfStrings_nemaPravaKeSpusteni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Na diagramu jsou nekompletní nebo nesprávné propojení..
        /// </summary>
        public static string wfStrings_nevalidniSchemaUlozit {
            get {
                return ResourceManager.GetString("wfStrings_nevalidniSchemaUlozit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Taskové propojení není kompletní, chybí spojení {0} -&gt; {1}..
        /// </summary>
        public static string wfStrings_nevalidniSpojeni {
            get {
                return ResourceManager.GetString("wfStrings_nevalidniSpojeni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Do textového pole &quot;Schvalování místa&quot; zaeviduj pouze číselnou hodnotu..
        /// </summary>
        public static string wfStrings_precislujPoradi {
            get {
                return ResourceManager.GetString("wfStrings_precislujPoradi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Pokud pokračujete bez uložení, budou prováděné změny ztraceny..
        /// </summary>
        public static string wfStrings_saveMessage {
            get {
                return ResourceManager.GetString("wfStrings_saveMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Auto.
        /// </summary>
        public static string wfStrings_schemaAutoTask {
            get {
                return ResourceManager.GetString("wfStrings_schemaAutoTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Rozhodnutí.
        /// </summary>
        public static string wfStrings_schemaDecision {
            get {
                return ResourceManager.GetString("wfStrings_schemaDecision", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Konec.
        /// </summary>
        public static string wfStrings_schemaFinish {
            get {
                return ResourceManager.GetString("wfStrings_schemaFinish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Schvalování místa a předání workflow.
        /// </summary>
        public static string wfStrings_schemaJoin {
            get {
                return ResourceManager.GetString("wfStrings_schemaJoin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Schvalování místa a spuštění workflow.
        /// </summary>
        public static string wfStrings_schemaSplit {
            get {
                return ResourceManager.GetString("wfStrings_schemaSplit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Smazat položku ze schématu?.
        /// </summary>
        public static string wfStrings_smazatPolozkuZeSchematu {
            get {
                return ResourceManager.GetString("wfStrings_smazatPolozkuZeSchematu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Chcete smazat úlohu &quot;{0}&quot;?.
        /// </summary>
        public static string wfStrings_smazatTypUzivUlohy {
            get {
                return ResourceManager.GetString("wfStrings_smazatTypUzivUlohy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Chcete smazat WorkFlow &apos;{0}&apos;?.
        /// </summary>
        public static string wfStrings_smazatWF {
            get {
                return ResourceManager.GetString("wfStrings_smazatWF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Smazat Workflow {0}.
        /// </summary>
        public static string wfStrings_smazatWFDialog {
            get {
                return ResourceManager.GetString("wfStrings_smazatWFDialog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Cesta instance.
        /// </summary>
        public static string wfStrings_spravaInstanceCesta {
            get {
                return ResourceManager.GetString("wfStrings_spravaInstanceCesta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Cesta.
        /// </summary>
        public static string wfStrings_spravaInstanceCestaNazev {
            get {
                return ResourceManager.GetString("wfStrings_spravaInstanceCestaNazev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Nazev.
        /// </summary>
        public static string wfStrings_spravaInstanceNazev {
            get {
                return ResourceManager.GetString("wfStrings_spravaInstanceNazev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Značka.
        /// </summary>
        public static string wfStrings_spravaInstanceZnacka {
            get {
                return ResourceManager.GetString("wfStrings_spravaInstanceZnacka", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Pro vybráný prvek je nutné do schématu přidat dvě nebo více spojení na předcházející prvky..
        /// </summary>
        public static string wfStrings_spravaJoinMinSpojeni {
            get {
                return ResourceManager.GetString("wfStrings_spravaJoinMinSpojeni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Kopie existuje, uložením se vytvoří nové tempalte, chcete pokračovat?.
        /// </summary>
        public static string wfStrings_spravaNovyKopii {
            get {
                return ResourceManager.GetString("wfStrings_spravaNovyKopii", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Pole &apos;Typ&apos; je povinné..
        /// </summary>
        public static string wfStrings_spravaNovyTypUlohyValidace {
            get {
                return ResourceManager.GetString("wfStrings_spravaNovyTypUlohyValidace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Přidej dokument.
        /// </summary>
        public static string wfStrings_startWF_pridejDok {
            get {
                return ResourceManager.GetString("wfStrings_startWF_pridejDok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Spustit.
        /// </summary>
        public static string wfStrings_startWF_spustit {
            get {
                return ResourceManager.GetString("wfStrings_startWF_spustit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Storno.
        /// </summary>
        public static string wfStrings_startWF_storno {
            get {
                return ResourceManager.GetString("wfStrings_startWF_storno", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Pro typ úlohy &apos;{0}&apos; není definován výstup. Takové propojení nelze uložit..
        /// </summary>
        public static string wfStrings_ulohaBezVystupu {
            get {
                return ResourceManager.GetString("wfStrings_ulohaBezVystupu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Úloha je používána, nelze smazat.
        /// </summary>
        public static string wfStrings_userTaskChybaMazani {
            get {
                return ResourceManager.GetString("wfStrings_userTaskChybaMazani", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Nejsou definovány žádné typy výstupu.
        /// </summary>
        public static string wfStrings_userTaskDefaultVystup {
            get {
                return ResourceManager.GetString("wfStrings_userTaskDefaultVystup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Založit nový typ.
        /// </summary>
        public static string wfStrings_userTaskNovyTyp {
            get {
                return ResourceManager.GetString("wfStrings_userTaskNovyTyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Definice výstupů.
        /// </summary>
        public static string wfStrings_userTaskVystupy {
            get {
                return ResourceManager.GetString("wfStrings_userTaskVystupy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Typ úlohy je v programu duplicitní.
        /// </summary>
        public static string wfStrings_ValidaceTaskuZnacka {
            get {
                return ResourceManager.GetString("wfStrings_ValidaceTaskuZnacka", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Workflow není ve vztahu k požadované tabulce jednoznačné.
        /// </summary>
        public static string wfStrings_ValidaceWorkflowTabulka {
            get {
                return ResourceManager.GetString("wfStrings_ValidaceWorkflowTabulka", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Značka workflow je v programu duplicitní..
        /// </summary>
        public static string wfStrings_ValidaceWorkflowZnacka {
            get {
                return ResourceManager.GetString("wfStrings_ValidaceWorkflowZnacka", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Smazání není dovoleno, protože položka seznamu obsahuje instanci. Chcete pokračovat a smazat také instance ?.
        /// </summary>
        public static string wfStrings_ZakazMazaniObsahujeInstance {
            get {
                return ResourceManager.GetString("wfStrings_ZakazMazaniObsahujeInstance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Spojení instance: {0}, Spuštěno: {1}, Dokončeno {2}, Operace dokončena {3}, Spustit {4}.
        /// </summary>
        public static string wfStrings_zpracovaniCestaNazev {
            get {
                return ResourceManager.GetString("wfStrings_zpracovaniCestaNazev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Spojení instance.
        /// </summary>
        public static string wfStrings_zpracovaniCestaZnacka {
            get {
                return ResourceManager.GetString("wfStrings_zpracovaniCestaZnacka", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Hlavní referenční dok.
        /// </summary>
        public static string wfStrings_zpracovaniHlavniRefDok {
            get {
                return ResourceManager.GetString("wfStrings_zpracovaniHlavniRefDok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Vstupnik na WF, komentar.
        /// </summary>
        public static string wfStrings_zpracovaniKomentar {
            get {
                return ResourceManager.GetString("wfStrings_zpracovaniKomentar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Klíčové věty.
        /// </summary>
        public static string wfStrings_zpracovaniKVety {
            get {
                return ResourceManager.GetString("wfStrings_zpracovaniKVety", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Jméno položky.
        /// </summary>
        public static string wfStrings_zpracovaniNazevPolozky {
            get {
                return ResourceManager.GetString("wfStrings_zpracovaniNazevPolozky", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Předat.
        /// </summary>
        public static string wfStrings_zpracovaniPredat {
            get {
                return ResourceManager.GetString("wfStrings_zpracovaniPredat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Referenční dokumenty na task.
        /// </summary>
        public static string wfStrings_zpracovaniRefDokNaTasku {
            get {
                return ResourceManager.GetString("wfStrings_zpracovaniRefDokNaTasku", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Spuštěno.
        /// </summary>
        public static string wfStrings_zpracovaniSpusteno {
            get {
                return ResourceManager.GetString("wfStrings_zpracovaniSpusteno", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Tabulka.
        /// </summary>
        public static string wfStrings_zpracovaniTabulka {
            get {
                return ResourceManager.GetString("wfStrings_zpracovaniTabulka", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Termín.
        /// </summary>
        public static string wfStrings_zpracovaniTermin {
            get {
                return ResourceManager.GetString("wfStrings_zpracovaniTermin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Úloha.
        /// </summary>
        public static string wfStrings_zpracovaniUloha {
            get {
                return ResourceManager.GetString("wfStrings_zpracovaniUloha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Uložit.
        /// </summary>
        public static string wfStrings_zpracovaniUlozit {
            get {
                return ResourceManager.GetString("wfStrings_zpracovaniUlozit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Workflow.
        /// </summary>
        public static string wfStrings_zpracovaniWorkflow {
            get {
                return ResourceManager.GetString("wfStrings_zpracovaniWorkflow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Zápisek.
        /// </summary>
        public static string wfStrings_zpracovaniZáznam {
            get {
                return ResourceManager.GetString("wfStrings_zpracovaniZáznam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Značka.
        /// </summary>
        public static string wfStrings_zpracovaniZnackaPolozky {
            get {
                return ResourceManager.GetString("wfStrings_zpracovaniZnackaPolozky", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Plánování workflow.
        /// </summary>
        public static string WFTabGantt {
            get {
                return ResourceManager.GetString("WFTabGantt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný Schéma workflow.
        /// </summary>
        public static string WFTabSchema {
            get {
                return ResourceManager.GetString("WFTabSchema", resourceCulture);
            }
        }
    }
}
