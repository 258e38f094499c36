namespace AspeShared
{
    /// <summary>
    /// Vycty spolecne klientu i serveru.
    /// </summary>
    public static class Common_enum
    {
        /// <summary>
        /// Druh matice (sady vzorcu), ke ktere se pri importu hleda podobna existujici matice.
        /// </summary>
        public enum Typy_Matric
        {
            KV = 0,
            SR = 1,
            NSR = 2,
            AJDKV = 3,
            AJDSR = 4,
            INVDOD = 5
        }

        /// <summary>
        /// Zda se pri preceneni podle stavby preberou i kalkulace polozek.
        /// </summary>
        public enum Prebirani_S_Kalkulacemi
        {
            Neprebirat = 0,
            Prebirat = 1,
            Jen_pokud_jsou_v_nke_kalkulace = 2,
            Jen_pokud_nejsou_v_nke_kalkulace = 3,
            // používá klient (029, frmOceneniDZ_wizard): volby, které enum neměl
            nedotahne_kalkulace = Neprebirat,
            pouze_cena = 4,
            pouze_cena_nerozpad = 5,
            oceni_a_nerozpada = 6,
        }

        /// <summary>
        /// Jak se pri preceneni zachazi s polozkami s fixni cenou.
        /// </summary>
        public enum Prebirani_Polozek_SFixCenou
        {
            Bez_preberani_FC = 0,
            S_preberanim_FC = 1,
            Neoceňovat = 2,
            Prebirat = S_preberanim_FC,
            // používá klient (029, frmOceneniDZ_wizard: přepínače rbFCNeoceni, rbFCOceni, rbPretahnoutNC)
            nedotahnout = Neoceňovat, // rbFCNeoceni
            jen_vytvorit = Bez_preberani_FC, // rbFCOceni
            jen_dotahnout = S_preberanim_FC, // rbPretahnoutNC
        }
    }
}
