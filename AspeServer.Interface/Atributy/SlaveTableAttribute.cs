using System;

namespace AspeServer.Interface.Atributy
{
    //-----------------------------------------------------------------------------------------------
    /// <summary>
    /// Atribut používaný u třídy odvozené od [AspeServer.Interface.BaseClass]
    /// Slouží jako indikace toho, že tahle property/vlastnost udává název pole master tabulky.
    /// A tedy tato třída vystupuje v roli SLAVE tabulky k souvisejícímu master recordu nebo recordům 
    /// </summary>    
    //-----------------------------------------------------------------------------------------------
    [AttributeUsage(AttributeTargets.Property)]
    public class SlaveTableAttribute : Attribute
    {
        /// <summary>
        /// Název DB pole v master tabulce [AspeServer.Interface.BaseClass]
        /// </summary>
        public string MasterFieldName { get; private set; }

        /// <summary>
        /// Jestli se má 0 na daném slave poli zapsat jako Null
        /// </summary>
        public bool SaveZeroAsNull { get; private set; }

        /// <summary>
        /// Zero is written as a value unless the two-argument form is used.
        /// </summary>
        public SlaveTableAttribute(string masterFieldName) : this(masterFieldName, false)
        {
        }

        /// <summary>
        /// The name is stored as given, with no check for null or empty; the private setters leave
        /// both values fixed once the attribute is built.
        /// </summary>
        public SlaveTableAttribute(string masterFieldName, bool saveZeroAsNull)
        {
            MasterFieldName = masterFieldName;
            SaveZeroAsNull = saveZeroAsNull;
        }
    }
}
