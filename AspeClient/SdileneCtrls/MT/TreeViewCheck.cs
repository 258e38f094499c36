namespace AspeClient.SdileneCtrls.MT
{
    /// <summary>
    /// Strom se zaškrtávátky pod jménem, které používají formuláře ASPE; chování má
    /// QuareNia.SdileneCtrls.MT.TreeViewCheck (jediná kopie třídy).
    /// </summary>
    public class TreeViewCheck : QuareNia.SdileneCtrls.MT.TreeViewCheck
    {
    }
}
