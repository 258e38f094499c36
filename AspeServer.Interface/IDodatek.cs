using System.Data;

namespace AspeServer.Interface
{
    public interface IDodatek : IRstrom, IPrvek
    {
        /// <summary>
        /// Returns the menu text for the given add-on code.
        /// </summary>
        string VratMenu(int kodDod);
        /// <summary>
        /// Returns item counts for less work and extra work on the add-on.
        /// </summary>
        DataSet VratMenePraceVicePracePoctyPolozek();
        DataSet VratSoucetCenDodatku();
        /// <summary>
        /// Poskytne dataset vsech ZP na tomto DOD.
        /// </summary>
        /// <returns></returns>
        DataSet VratSeznamRealizaceNaDodatku();
        /// <summary>
        /// Saves the group descriptions given in the table.
        /// </summary>
        void UlozPopisSkupinyZBV(DataTable dsPopisSkupZBV);
        /// <summary>
        /// Checks whether the mark is already used under the given parent.
        /// </summary>
        bool ZkontolujExistenciZnackyDodatku(string znacka, int k_predch);

        /// <summary>
        /// Vrati počet ZP pro daný dodatek.
        /// </summary>
        /// <param name="kodDodatku"></param>
        int VratPocetZPDodatku(int kodDodatku);

        /// <summary>
        /// Vrati počet JRBU pro daný dodatek.
        /// </summary>
        /// <param name="kodDodatku"></param>
        int VratPocetJRBUDodatku(int kodDodatku);

        /// <summary>
        /// Zjisti, zda lze mazat dodatek
        /// </summary>
        /// <returns></returns>
        int MuzuMazatDodatek();
    }
}
