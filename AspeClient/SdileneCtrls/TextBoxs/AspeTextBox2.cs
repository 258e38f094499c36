namespace AspeClient.SdileneCtrls.TextBoxs
{
    /// <summary>
    /// Druhá varianta textového pole s rámečkem; je to AldemexTextBox2 pod jménem,
    /// které používají formuláře klienta.
    /// </summary>
    public class AspeTextBox2 : QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox2
    {
    }
}
