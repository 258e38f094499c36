namespace QuareNia.SdileneCtrls.MHD
{
    /// <summary>
    /// Tato třída definuje položku nabízenou ke zobrazení v comboboxu.
    /// </summary>
    public class ComboItem
    {
        private int _kod;
        private string _Popis;
        /// <summary>
        /// Both values are fixed at construction; there are no setters, so a changed entry needs a
        /// new instance.
        /// </summary>
        public ComboItem(int kod, string Popis)
        {
            _kod = kod;
            _Popis = Popis;
        }
        /// <summary>
        /// Kod polozky, tato hodnota je vracena v SelectedValue comboboxu.
        /// </summary>
        public int Kod
        {
            get { return _kod; }
        }
        /// <summary>
        /// Popis polozky, zobrazeny v comboboxu.
        /// </summary>
        public string Popis
        {
            get 
            {
                return _Popis; 
            }
            
        }
        /// <summary>
        /// Retezec jenz je zobrazen v comboboxu, sklada se z kodu a popisu oddelenych lomitkem.
        /// </summary>
        public override string ToString()
        {
            // The display text puts the code first, so code 7 with description "Praha" shows as
            // "7/Praha"; a null description gives just "7/".
            return Kod.ToString() + "/" + Popis;
        }
    }
}
