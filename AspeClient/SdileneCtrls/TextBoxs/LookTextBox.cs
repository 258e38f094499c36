namespace AspeClient.SdileneCtrls.TextBoxs
{
    /// <summary>
    /// Textove pole s tlacitkem "..." pod jmenem, ktere pouzivaji jeho volajici (tisk harmonogramu,
    /// moduly); chovani ma QuareNia.SdileneCtrls.TextBoxs.LookTextBox (jedina kopie tridy).
    /// </summary>
    public class LookTextBox : QuareNia.SdileneCtrls.TextBoxs.LookTextBox
    {
    }
}
