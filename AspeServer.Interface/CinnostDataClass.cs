using System;

namespace AspeServer.Interface
{
    /// <summary>
    /// Datova struktura operace. Vyuziva se pro vkladani cinnosti rady. Techto operaci muze byt v jedne rade teoreticky neomezeny pocet.
    /// </summary>
    [Serializable]
    public class CinnostDataClass
    {
        /// <summary>
        /// The class is marked serializable, so any object stored in Razitko must be serializable
        /// itself or null, or serializing the operation fails.
        /// </summary>
        public CinnostDataClass()
        {
            // Delka starts at 1, so a new operation counts as one displayed activity. Every other
            // number starts at zero, the dates at DateTime.MinValue, and strings and Razitko at
            // null.
            Delka = 1;
        }
        /// <summary>
        /// Kod polozky v datovem modelu reference pracovniku
        /// </summary>
        public int Kod { set; get; }
        /// <summary>
        /// Znacka operace, ve ktere je ulozena v refenreci pracovniku
        /// </summary>
        public string Znacka { set; get; }
        /// <summary>
        /// Plný název operace z datoveho modelu reference pracovniku
        /// </summary>
        public string Nazev { set; get; }
        /// <summary>
        /// Kod merne jednotky
        /// </summary>
        public int K_MJ { set; get; }
        /// <summary>
        /// Text merne jednotky
        /// </summary>
        public string MJ_Text { set; get; }
        /// <summary>
        /// Kod predchozi operace, ktery se pouziva k vypoctu poradi dalsi operace
        /// </summary>
        public int k_predch { set; get; }
        /// <summary>
        /// Pocet zobrazenych cinnosti v rade
        /// </summary>
        public int Delka { set; get; }
        /// <summary>
        /// Normovany cas v NORMOHODINAHCH
        /// </summary>
        public decimal NC { set; get; }
        /// <summary>
        /// Skutecny cas v NORMOHODINACH
        /// </summary>
        public decimal Skut_NC { set; get; }
        /// <summary>
        /// Mnozstvi
        /// </summary>
        public decimal Mnozstvi { set; get; }
        /// <summary>
        /// Priznak, zda se jedna o milnikovou operaci
        /// </summary>
        public bool Milnik { set; get; }
        /// <summary>
        /// Datum zahajeni operace
        /// </summary>
        public DateTime Zahajeni { set; get; }
        /// <summary>
        /// Datum dokonceni operace
        /// </summary>
        public DateTime Dokonceni { set; get; }
        /// <summary>
        /// Obsahuje razitko, pokud byla vypsana, jinak je null
        /// </summary>
        public object Razitko { get; set; }
    }
}
