namespace AspeClient.SdileneCtrls.TextBoxs
{
    /// <summary>
    /// Výběr měsíce pod jménem, které používají klientské moduly (019, 020, 037); je to
    /// QuareNia.SdileneCtrls.TextBoxs.MonthPicker, jediná kopie ve stromu.
    /// </summary>
    public class MonthPicker : QuareNia.SdileneCtrls.TextBoxs.MonthPicker
    {
    }
}
