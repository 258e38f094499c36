using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;
using P = AspeClient.zalozkaParametry.ParametryOvladace;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Parametry popisu položek pro tender (TenderDescriptionReport): specifikace ("true"/"false") – zda se ke
    /// stavebním dílům limitky doplní popis (specifikace) dílu. V žádném souboru nebyl; napsáno z volajícího.
    /// </summary>
    public class ucPopisPolozekTender : UserControl, SdileneCtrls.IParametrySestavy
    {
        private readonly IPrvek prvek;
        private readonly CheckBox chBSpecifikace;

        public ucPopisPolozekTender(IPrvek prvek)
        {
            this.prvek = prvek;
            chBSpecifikace = P.Volba(this, "Tisknout specifikaci stavebních dílů", 8, 8, false);
        }

        public DataTable DejParametry()
        {
            return P.Tabulka(new object[] { "specifikace", typeof(string) },
                new object[] { chBSpecifikace.Checked ? "true" : "false" });
        }

        public bool PovolTisk()
        {
            return true;
        }

        public string TextChyby { get { return string.Empty; } }

        public Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek { get { return prvek; } }
    }
}
