using AspeSdilene.Enums;
using System;
using System.Collections;
using System.Data;

namespace AspeServer.Interface
{
    /// <summary>
    /// Imports budgets from a zipped XML package; call Init before any other member.
    /// </summary>
    public interface IImportovacRozpA8
    {
        bool Init(byte[] zip_buff);
        /// <summary>
        /// Imports under the given node; returns the log as bytes and the codes of the KV and SR it
        /// created.
        /// </summary>
        int ImportZXML8_v2(TYP_UZLU odkud, int KodUzlu, bool zeStavby, DataSet dsVoleb, out byte[] buffLog, out int[] kody_k_kv_sr, bool doplnKalk, out ArrayList ImportPOlDodOK);
        /// <summary>
        /// Overload for importing a whole variant; ImportOK lists the items that went in.
        /// </summary>
        int ImportZXML8_v2(TYP_UZLU odkud, int KodUzlu, bool zeStavby, DataSet dsVoleb, out byte[] buffLog, bool ImportVarianty, out ArrayList ImportOK);

        /// <summary>
        /// Import utvaru z XML.
        /// </summary>
        DataSet ImportUtvaruZXML8_v2();
        /// <summary>
        /// With ImportVarianty, reads the units as part of a variant import.
        /// </summary>
        DataSet ImportUtvaruZXML8_v2(bool ImportVarianty);
        /// <summary>
        /// Text of the current activity, for showing progress.
        /// </summary>
        string PopisCinnost { get; }
        /// <summary>
        /// Metoda provede kontrolu zakladnich elementu xml
        /// </summary>
        /// <returns></returns>
        bool KontrolaZakladnichElemementuXMLSouboru(out string strVerze, out string cmnt, out bool SouborVarianty, out bool jeXC4, out string importVyssiVerzeXC4, out bool jeClenskeMn);
        /// <summary>
        /// Checks the package's MD5 checksum.
        /// </summary>
        bool KontrolaMD5();
        /// <summary>
        /// Tells whether the import may go into the given variant.
        /// </summary>
        bool LzeProvestImport(int kodRStromVar);
        /// <summary>
        /// Opravi hodnoty SR.
        /// </summary>
        void OpravHodnotySR(int kod_r_strom_var, int k_sr);

        /// <summary>
        /// Metoda provede transformaci dat do dokumentu .xml.
        /// </summary>
        /// <param name="teldarel"></param>
        bool TransformaceDoXML(Boolean teldarel);

        /// <summary>
        /// Metoda provede transformaci xml dokumentu pro zadaný typ
        /// </summary>
        /// <param name="typ"></param>
        /// <returns></returns>
        bool TransformaceDoXML(TypExportu typ, Transformace transformace);

        /// <summary>
        /// Returns the XML after transformation, zipped.
        /// </summary>
        byte[] VratZipovanyXML();
        /// <summary>
        /// Marks the source as EstiCon.
        /// </summary>
        bool ZdrojEstiCon { get; set; }

        /// <summary>
        /// Provede smazani docasnych tabulek
        /// </summary>
        void Hotovo();
    }
}
