namespace QuareNia.SdileneCtrls.TextBoxs
{
    /// <summary>
    /// Zaškrtávací pole pod jménem druhé verze programu; je to AspeCheckBox klienta.
    /// </summary>
    public class AldemexCheckBox : AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox
    {
    }
}
