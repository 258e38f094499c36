namespace QuareNia.SdileneCtrls.C1Ex
{
    /// <summary>
    /// Textové pole C1Ex pod jménem, které používají prvky QuareNia; chování má
    /// AspeClient.SdileneCtrls.C1Ex.C1ExTextBox (jediná kopie třídy).
    /// </summary>
    public class C1ExTextBox : AspeClient.SdileneCtrls.C1Ex.C1ExTextBox
    {
    }
}
