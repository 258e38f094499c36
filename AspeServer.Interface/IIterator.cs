namespace AspeServer.Interface
{
    /// <summary>
    /// Interface iteratoru nad prvky.
    /// </summary>
    public interface IIterator
    {
        /// <summary>
		/// Nastavi se na pozici 0.
		/// </summary>
		IPrvek Reset();

        /// <summary>
        /// Posune se na dalsi prvek.
        /// </summary>
        /// <returns></returns>
        IPrvek Next();

        /// <summary>
        /// Vrati prvek na aktualni pozici.
        /// </summary>
        /// <returns></returns>
        IPrvek CurrentItem();

        /// <summary>
        /// Testuje, zda je IIterator na konci seznamu.
        /// </summary>
        /// <returns></returns>
        bool IsDone();

        /// <summary>
        /// Vraci pocet prvku seznamu.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Gives direct access by position, next to Next and CurrentItem.
        /// </summary>
        IPrvek this[int index] { get; }
    }
}
