namespace AspeServer.Jadro.HO
{
    /// <summary>
    /// Fakturace (uzel TYP_UZLU.Fakturace): prvek nad tabulkou faktur f_faktury, jak ho otevírá
    /// AspeVratInterface.OtevriFakturaci (Create a přihlášení uživatele; jako Dodatek).
    /// </summary>
    public class Fakturace : Trida, AspeServer.Interface.IPrvek
    {
        public Fakturace(int kod) : base(kod, "f_faktury")
        {
        }

        public static Fakturace Create(int kod)
        {
            Fakturace result = AspeVratInterface.VratVytvorenyIPrvek(kod, AspeSdilene.Enums.TYP_UZLU.Fakturace) as Fakturace;
            if (result == null)
            {
                result = new Fakturace(kod);
            }
            return result;
        }

        protected override void OverUzivatele()
        { }

        public System.Data.DataSet VratVlastnosti(System.Data.DataSet pole)
        {
            return null;
        }

        public void UlozVlastnosti(System.Data.DataSet hodnoty)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(hodnoty);
        }

        // Fakturace nemá ve stromu následníky.
        public AspeServer.Interface.IIterator CreateChildIterator()
        {
            return new NullIterator();
        }

        public AspeServer.Interface.IIterator CreateChildIterator(AspeSdilene.Enums.TYP_UZLU typPrvku)
        {
            return new NullIterator();
        }

        public AspeSdilene.Enums.TYP_UZLU[] MozneTypyNasledniku
        {
            get { return new AspeSdilene.Enums.TYP_UZLU[0]; }
        }
    }
}
