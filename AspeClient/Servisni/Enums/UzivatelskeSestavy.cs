namespace Servisni.Enums
{
    /// <summary>
    /// Čísla uživatelských sestav (jméno z jiné verze programu), kterými se sestavy SELDARO/Tender představují serveru.
    /// V žádném souboru nebyl; hodnoty jsou členy TISK_TYP_SESTAVY, pod kterými TiskoveObjektyClient tytéž sestavy vytváří.
    /// </summary>
    public enum UZIVATELSKE_SESTAVY
    {
        SESTAVA_16 = (int)AspeServer.Interface.TISK_TYP_SESTAVY.TISK_PODKLADY_MERE,   // SeldaroBudgetReport
        SESTAVA_31 = (int)AspeServer.Interface.TISK_TYP_SESTAVY.Cost_Report,          // TenderDescriptionReport
        SESTAVA_32 = (int)AspeServer.Interface.TISK_TYP_SESTAVY.TISK_POZ_STAVEBNI,    // StructureBillReport
        SESTAVA_64 = (int)AspeServer.Interface.TISK_TYP_SESTAVY.TISK_PROVADECIK       // SeldaroBuildingPartsSummaryReport
    }
}
