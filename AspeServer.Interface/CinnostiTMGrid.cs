using System;
using System.ComponentModel;

namespace AspeServer.Interface
{
    /// <summary>
    /// The setters never call notifyPropertyChanged, so bound views refresh only when a caller
    /// passes the property name.
    /// </summary>
    [Serializable]
    public class CinnostiTMGrid: INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void notifyPropertyChanged(String info)
        {
            // With no subscribers the event is null, so nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Kod polozky v datovem modelu reference pracovniku
        /// </summary>
        public int Kod { set; get; }
        /// <summary>
        /// Kod znacky
        /// </summary>
        public string Znacka{set; get;}
        /// <summary>
        /// Název ŠM
        /// </summary>
        public string Nazev {set;get;}
        /// <summary>
        /// Nastavuje nebo zjišťuje normočas
        /// </summary>
        public decimal NC { set; get; }
    }
}
