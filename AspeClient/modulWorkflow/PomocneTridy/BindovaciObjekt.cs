using System.ComponentModel;

namespace AspeClient.modulWorkflow.PomocneTridy
{
    /// <summary>
    /// Předek pomocných objektů, na které se váže WPF GUI workflow (výběry, přepínače, zdroje
    /// položek): hlásí změnu vlastnosti přes INotifyPropertyChanged.
    /// </summary>
    public abstract class BindovaciObjekt : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Ohlásí změnu vlastnosti <paramref name="propertyName"/> navázaným prvkům.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
