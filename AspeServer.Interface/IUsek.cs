namespace AspeServer.Interface
{
    /// <summary>
    /// Usek harmonogramu (tabulka p_useky); k prvku nepridava zadne vlastni cleny.
    /// </summary>
    public interface IUsek : IPrvek
    {
    }
}
