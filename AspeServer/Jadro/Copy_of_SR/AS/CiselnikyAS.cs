/*
 * Each of the four classes binds one MODULY identifier to one database table: its constructor sets
 * _NazevTabulky and _UzPrava, and all other behaviour is inherited from modulCiselnik. Each rights
 * array lists a base right followed by its _del, _new and _edit forms.
 */
using AspeServer.Interface;

namespace AspeServer.Jadro.Copy_of_SR.AS
{
    /// <summary>
    /// Číselník přerušení (p_preruseni), modul správce VratModulCiselnikPreruseni.
    /// </summary>
    public class modulCiselnikPreruseni : modulCiselnik, ImodulCiselnik
    {
        public modulCiselnikPreruseni() : base(MODULY.CiselnikPreruseni)
        {
            _NazevTabulky = "p_preruseni";
            _UzPrava = new string[] { "CIS_PRERUSENI", "CIS_PRERUSENI_del", "CIS_PRERUSENI_new", "CIS_PRERUSENI_edit" };
        }
    }

    /// <summary>
    /// Číselník klasifikace stavebních děl CZ-CC (c_czcc).
    /// </summary>
    public class modulCiselnikCZCC : modulCiselnik, ImodulCiselnik
    {
        public modulCiselnikCZCC() : base(MODULY.CiselnikCZCC)
        {
            _NazevTabulky = "c_czcc";
            _UzPrava = new string[] { "CIS_CZ_CC", "CIS_CZ_CC_del", "CIS_CZ_CC_new", "CIS_CZ_CC_edit" };
        }
    }

    /// <summary>
    /// Číselník SKP (c_skp).
    /// </summary>
    public class modulCiselnikIBRSKP : modulCiselnik, ImodulCiselnik
    {
        public modulCiselnikIBRSKP() : base(MODULY.CiselnikSKP)
        {
            _NazevTabulky = "c_skp";
            _UzPrava = new string[] { "CIS_SKP", "CIS_SKP_del", "CIS_SKP_new", "CIS_SKP_edit" };
        }
    }

    /// <summary>
    /// Seznam SKP (c_skp_casti_mnozstvi).
    /// </summary>
    public class modulCiselnikSKPSeznam : modulCiselnik, ImodulCiselnik
    {
        public modulCiselnikSKPSeznam() : base(MODULY.CiselnikSKPSeznam)
        {
            _NazevTabulky = "c_skp_casti_mnozstvi";
            // Uses the same CIS_SKP rights as modulCiselnikIBRSKP, so the c_skp and
            // c_skp_casti_mnozstvi modules are governed by one set of rights.
            _UzPrava = new string[] { "CIS_SKP", "CIS_SKP_del", "CIS_SKP_new", "CIS_SKP_edit" };
        }
    }
}
