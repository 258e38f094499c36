using System.ComponentModel;

namespace AspeClient.modulDMS
{
    /// <summary>
    /// Šířka sloupce seznamu dokumentů, na kterou se váže záhlaví i řádky; tažením rozdělovače
    /// záhlaví (Dokumenty.gsColumn_Drop) se mění a navázané prvky to převezmou.
    /// </summary>
    public class PropertiesHolder : INotifyPropertyChanged
    {
        private double width;

        public event PropertyChangedEventHandler PropertyChanged;

        public double Width
        {
            get { return width; }
            set
            {
                if (width == value) return;
                width = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Width"));
            }
        }
    }
}
