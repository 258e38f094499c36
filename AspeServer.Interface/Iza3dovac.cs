using System.Data;
using AspeSdilene.Enums;

namespace AspeServer.Interface
{
    /// <summary>
    /// Gridy využívající funkcionality zařazení (E2, Záložka Struktury)
    /// </summary>
    public interface Iza3dovac
    {
        string ZatridovanaTabulka { get; set; }

        /// <summary>
        /// Typed as object, so it can hold DBNull when records are classified without a variant.
        /// </summary>
        object KodVariantyPriZatrideniNaObjektu { get; set; }

        bool ExistujiVazbyProZa3deni();

        #region DataTable zatřizování
        DataTable VratPouziteTypyZa3deni();

        /// <summary>
        /// trideni is a byte that gives the sort order of the subcategories.
        /// </summary>
        DataSet VratSubKategorieZa3deni(int kodkategorie, byte trideni);
        
        DataTable VratZa3deni(int k_veta1, int k_typ_zatrideni);

        DataSet VratVazbyZa3deni(int k_veta1, int k_typ_zatrideni);

        /// <summary>
        /// A link is identified by both record codes together with the classification type, and
        /// OdeberZeZa3deni removes it by the same three values.
        /// </summary>
        void PridejDoZa3deni(int k_veta1, int k_veta2, int k_typ_zatrideni);

        void OdeberZeZa3deni(int k_veta1, int k_veta2, int k_typ_zatrideni);

        TypZatrideni_c_typy_zatrideni TypZa3deni(int k_c_typy_zatrideni);

        /// <summary>
        /// Vrací první hodnotu, která odpovídá podmínce
        /// </summary>
        /// <param name="kod">Podmínka kód</param>
        /// <param name="nazev_tabulky2">Zdrojová tabulka</param>
        /// <param name="pole">sloupec ve zdrojové tabulce ke kterému se vracý hodnota</param>
        /// <returns>Hodnota odpovídající minimálnímu kódu</returns>
        object VratHodnotuPodleKodu(int kod, string nazev_tabulky2, string pole);

        DataSet VratVlastnosti(string[] pole, string podminka);

        /// <summary>
        /// The podminka condition is a raw string, so it must match the filter syntax of the target
        /// table.
        /// </summary>
        DataSet VratVlastnosti(string nazev_tabulky2, string[] pole, string podminka);

        /// <summary>
        /// Update hodnoty sloupce Název u zdrojové tabulky
        /// </summary>
        /// <param name="dt">Tabulka obsahující potřebné sloupce pro update</param>
        /// <param name="k_tabulka_1">Jemnovavá ID_SeznamTabulek NazevTabulky1</param>
        void UpdateN1(DataTable dt, int k_typ_zatrideni, int k_tabulka_1);

        /// <summary>
        /// Checks whether the partner appears in the invoice breakdown of the given variant.
        /// </summary>
        bool JsouPartneriVRozpisuFa(int kodPartnera, int kodVarianty);
        #endregion
    }
}
