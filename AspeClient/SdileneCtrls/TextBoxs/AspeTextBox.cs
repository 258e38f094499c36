namespace AspeClient.SdileneCtrls.TextBoxs
{
    /// <summary>
    /// Textové pole klienta s rámečkem a kontrolou povinného pole; je to AldemexTextBox
    /// (tentýž prvek pod jménem, které používají formuláře klienta).
    /// </summary>
    public class AspeTextBox : QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox
    {
    }
}
