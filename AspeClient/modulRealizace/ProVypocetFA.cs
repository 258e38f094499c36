namespace AspeClient.modulRealizace
{
    /// <summary>
    /// Základ panelů s údaji faktury (udajeFakturace, ucUdajeSFA), ze kterých VypocetFakturace
    /// čte údaje k výpočtu faktury a kterým přepočet faktury předává.
    /// </summary>
    public abstract class ProVypocetFA : AspeClient.Tools.AspeBaseControl
    {
        /// <summary>
        /// Typ sdružení faktury (0 = nesdružená)
        /// </summary>
        public abstract int TypSdruzeni { get; }

        /// <summary>
        /// Nezaokrouhlovat DPH
        /// </summary>
        public abstract bool _chBNEzaokrouhlovatDPH { get; set; }

        /// <summary>
        /// Zálohu nepřepočítávat (při načítání údajů)
        /// </summary>
        public abstract bool _NePrepocitavejZalohu { get; }

        /// <summary>
        /// Údaje se změnily
        /// </summary>
        public abstract bool Zmeneno { get; set; }

        /// <summary>
        /// Nastavení DPH faktury
        /// </summary>
        public abstract AspeShared.Fakturace.Conf _confDPH { get; set; }

        /// <summary>
        /// Modul realizace serveru
        /// </summary>
        public abstract AspeServer.Interface.ImodulRealizace IRealizace { get; }

        public abstract void NastavNeprepocitavat(bool Nastav);

        public abstract void rozpocitejHodnotuPozastavkyDoPolozek(object sender, bool typ_pozastavky);

        public abstract void NactiRDS();

        public abstract void PrepocitejFakturu(object sender, bool _pocitatZhora, bool prepoctizaklady, bool PrvniNacteni, int pokus);

        /// <summary>
        /// Přepočet faktury po změně v poli výpočtu (VypocetFakturace): ne první načtení
        /// </summary>
        public void PrepocitejFakturu(object sender, bool _pocitatZhora, bool prepoctizaklady)
        {
            PrepocitejFakturu(sender, _pocitatZhora, prepoctizaklady, false, 0);
        }
    }
}
