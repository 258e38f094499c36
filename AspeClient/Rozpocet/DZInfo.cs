/*
 * Holds a code, a mark and a description as plain settable values, with no validation and no
 * change notification.
 */
namespace AspeClient.Rozpocet
{
    public class DZInfo
    {
        private object kod;
        private object znacka;
        private string popis;

        public DZInfo() { }

        /// <summary>
        /// Chains to the empty constructor, then stores the three values as given, nulls included.
        /// </summary>
        public DZInfo(object kod, object znacka, string popis)
            :this()
        {
            this.kod = kod;
            this.znacka = znacka;
            this.popis = popis;
        }

        public object Kod
        {
            get { return kod; }
            set { kod = value; }
        }

        public object Znacka
        {
            get { return znacka; }
            set { znacka = value; }
        }

        public string Popis
        {
            get { return popis; }
            set { popis = value; }
        }
    }
}
