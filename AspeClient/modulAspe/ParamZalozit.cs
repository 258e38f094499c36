/*
 * Pairs an EnumZalozit value with a Zakladani_Typ_Varianta value in one struct, with public fields
 * set together by its constructor.
 */
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using UtilityLibrary;

using C1.Win.C1TrueDBGrid;
using C1.Win.C1Input;
using AspeClient.modulCiselniky;




namespace AspeClient.modulAspe
{
    /// <summary>
    /// Parametr pro funkci založení
    /// </summary>
    public struct ParamZalozit
    {
        public EnumZalozit enumZalozit;
        public Zakladani_Typ_Varianta typ_ceny;

        /// <summary>
        /// Because this is a struct, default(ParamZalozit) still exists and leaves both fields at
        /// their enum's zero value.
        /// </summary>
        public ParamZalozit(EnumZalozit enumZalozit, Zakladani_Typ_Varianta typ_ceny) 
        {
            this.enumZalozit = enumZalozit;
            this.typ_ceny = typ_ceny;
        }
    }
}
