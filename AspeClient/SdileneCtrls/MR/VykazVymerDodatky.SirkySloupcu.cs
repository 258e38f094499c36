/*
 * Pairs nine integer values with nine fixed string keys in the IsolatedStorageData constructor,
 * and declares a delegate type using the standard event signature. Each value is stored exactly as
 * passed, with no range checks, so zero or negative inputs are kept.
 */
using System;
using AspeClient.Tools;

namespace AspeClient.SdileneCtrls.MR
{

    public partial class VykazVymerDodatky : AspeBaseControl
    {
        /// <summary>
        /// Any method taking an object sender and EventArgs can be bound to this type.
        /// </summary>
        public delegate void comboMnozstviChanged(object sender, EventArgs e);

        private partial struct IsolatedStorageData
        {
            /// <summary>
            /// All nine parameters are int, so swapping two arguments still compiles but stores the
            /// values under the wrong keys.
            /// </summary>
            public IsolatedStorageData(int typ, int nazev, int mnozstvi, int mnozstviProv, int kategorieDod, int hodnotaKategorieDod, int hodnotaPrvniKategorieDod, int hodnotaPetKategorieDod, int skupinyZBV)
            {
                this.typ = typ;
                this.nazev = nazev;
                this.mnozstvi = mnozstvi;
                this.mnozstviProv = mnozstviProv;
                this.kategorieDod = kategorieDod;
                this.hodnotaKategorieDod = hodnotaKategorieDod;
                this.hodnotaPrvniKategorieDod = hodnotaPrvniKategorieDod;
                this.hodnotaPetKategorieDod = hodnotaPetKategorieDod;
                this.skupinyZBV = skupinyZBV;

                // The keys do not depend on the arguments, so every instance carries the same keys
                // and differs only in its integer values.
                this.isfnSirkaTyp = "isfnDodatkySirkaTyp";
                this.isfnSirkaNazev = "isfnDodatkySirkaNazev";
                this.isfnSirkaMnozstvi = "isfnDodatkySirkaMnozstvi";
                this.isfnSirkaMnozstviProv = "isfnDodatkySirkaMnozstviProv";
                this.isfnSirkaKategorieDod = "isfnDodatkySirkaKategorieDod";
                this.isfnSirkaHodnotaKategorieDod = "isfnDodatkySirkaHodnotaKategorieDod";
                this.isfnSirkaHodnotaPrvniKategorieDod = "isfnDodatkySirkaHodnotaPrvniKategorieDod";
                this.isfnSirkaHodnotaPetKategorieDod = "isfnDodatkySirkaHodnotaPetKategorieDod";
                this.isfnSirkaSkupinyZBV = "isfnSirkaSkupinyZBV";
            }
        }

    }
}
