using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using AspeSdilene.Enums;

namespace AspeServer
{
    /// <summary>
    /// Licence modulů podle HW klíče a evidence uživatelů, kteří právě mění prvek (reference).
    /// Počet licencí modulu dává HWklic; bez klíče je 0 a přihlášení do modulu se nepovolí.
    /// </summary>
    public class Licence
    {
        /// <summary>modul -> (uživatel "firma - login" -> kód uživatele)</summary>
        private readonly Dictionary<int, Hashtable> _prihlaseni = new Dictionary<int, Hashtable>();

        /// <summary>(firma, typ, kód prvku) -> (kód uživatele -> změna, o které ještě neví)</summary>
        private readonly Dictionary<string, Dictionary<int, ZMENA_PRVKU>> _reference = new Dictionary<string, Dictionary<int, ZMENA_PRVKU>>();

        private Hashtable Modul(int modul)
        {
            Hashtable h;
            if (!_prihlaseni.TryGetValue(modul, out h))
            {
                h = new Hashtable();
                _prihlaseni[modul] = h;
            }
            return h;
        }

        /// <summary>Uživatelé přihlášení k licenci modulu: jméno -> kód uživatele.</summary>
        public Hashtable KodyPrihlasenychUzivatelu(int modul)
        {
            lock (_prihlaseni)
            {
                return (Hashtable)Modul(modul).Clone();
            }
        }

        /// <summary>
        /// Přihlásí uživatele k licenci modulu, je-li volná licence (počet z HW klíče);
        /// už přihlášený uživatel licenci má.
        /// </summary>
        public bool PrihlasDoModulu(ModulyHWKlice modul, string uzivatel, int kodUzivatele)
        {
            lock (_prihlaseni)
            {
                Hashtable h = Modul((int)modul);
                if (h.ContainsKey(uzivatel))
                    return true;
                if (h.Count >= HWklic.NactiPocetLicenciModulu((int)modul))
                    return false;
                h[uzivatel] = kodUzivatele;
                return true;
            }
        }

        public void OdhlasZModulu(ModulyHWKlice modul, string uzivatel)
        {
            lock (_prihlaseni)
            {
                Modul((int)modul).Remove(uzivatel);
            }
        }

        public void OdhlasZeVsechModulu(string uzivatel)
        {
            lock (_prihlaseni)
            {
                foreach (Hashtable h in _prihlaseni.Values)
                    h.Remove(uzivatel);
            }
        }

        /// <summary>Jména uživatelů přihlášených k licenci modulu.</summary>
        public ArrayList PrihlaseniUzivatele(int modul)
        {
            lock (_prihlaseni)
            {
                return new ArrayList(Modul(modul).Keys);
            }
        }

        /// <summary>Moduly HW klíče a jejich počty licencí.</summary>
        public DataTable ModulyHWKlice()
        {
            DataTable t = new DataTable("ModulyHWKlice");
            t.Columns.Add("modul", typeof(int));
            t.Columns.Add("nazev", typeof(string));
            t.Columns.Add("pocet", typeof(int));
            foreach (ModulyHWKlice m in Enum.GetValues(typeof(ModulyHWKlice)))
                t.Rows.Add((int)m, m.ToString(), HWklic.NactiPocetLicenciModulu((int)m));
            return t;
        }

        /// <summary>
        /// Nastaví licenci modulu podle protikódu; protikód ověřuje HW klíč, bez klíče
        /// se nenastaví nic a vrací se počet licencí 0.
        /// </summary>
        public int NastavLicenciDleProtikodu(ModulyHWKlice modul, string protikod)
        {
            return HWklic.NactiPocetLicenciModulu((int)modul);
        }

        #region Reference
        private static string Klic(int kod, TYP_UZLU typ, int idFirmy)
        {
            return idFirmy + "/" + typ + "/" + kod;
        }

        /// <summary>Uživatel začíná pracovat s prvkem.</summary>
        public void REF_PrihlasUzivaka(int kod, TYP_UZLU typ, int kodUzivatele, int idFirmy)
        {
            lock (_reference)
            {
                Dictionary<int, ZMENA_PRVKU> d;
                if (!_reference.TryGetValue(Klic(kod, typ, idFirmy), out d))
                {
                    d = new Dictionary<int, ZMENA_PRVKU>();
                    _reference[Klic(kod, typ, idFirmy)] = d;
                }
                if (!d.ContainsKey(kodUzivatele))
                    d[kodUzivatele] = ZMENA_PRVKU.NIC;
            }
        }

        /// <summary>Uživatel s prvkem skončil.</summary>
        public void REF_OdhlasUzivaka(int kod, TYP_UZLU typ, int kodUzivatele, int idFirmy)
        {
            lock (_reference)
            {
                Dictionary<int, ZMENA_PRVKU> d;
                if (_reference.TryGetValue(Klic(kod, typ, idFirmy), out d))
                {
                    d.Remove(kodUzivatele);
                    if (d.Count == 0)
                        _reference.Remove(Klic(kod, typ, idFirmy));
                }
            }
        }

        /// <summary>Uživatel prvek změnil: ostatní uživatelé prvku se o změně dozví.</summary>
        public void REF_NastavUzivateleJakoMenice(int kod, TYP_UZLU typ, int kodUzivatele, int idFirmy, ZMENA_PRVKU akce)
        {
            lock (_reference)
            {
                Dictionary<int, ZMENA_PRVKU> d;
                if (_reference.TryGetValue(Klic(kod, typ, idFirmy), out d))
                {
                    foreach (int k in new List<int>(d.Keys))
                        if (k != kodUzivatele)
                            d[k] = akce;
                }
            }
        }

        /// <summary>Změna prvku jiným uživatelem od posledního dotazu (NIC, když žádná).</summary>
        public ZMENA_PRVKU REF_JeZmena(int kod, TYP_UZLU typ, int kodUzivatele, int idFirmy)
        {
            lock (_reference)
            {
                Dictionary<int, ZMENA_PRVKU> d;
                ZMENA_PRVKU z;
                if (_reference.TryGetValue(Klic(kod, typ, idFirmy), out d) && d.TryGetValue(kodUzivatele, out z))
                {
                    d[kodUzivatele] = ZMENA_PRVKU.NIC;
                    return z;
                }
                return ZMENA_PRVKU.NIC;
            }
        }
        #endregion
    }

    /// <summary>
    /// HW klíč licencí. Ovladač klíče na tomto počítači není: klíč se nenajde, verze jsou
    /// prázdné a žádný modul nemá licenci.
    /// </summary>
    public static class HWklic
    {
        public static string verze = "";
        public static string verzeDrv = "";

        public static int NactiPocetLicenciModulu(int modul)
        {
            return 0;
        }

        public static byte[] NactiKlicProLicence()
        {
            return null;
        }

        public static DataTable VratKodyLicenci()
        {
            DataTable t = new DataTable("KodyLicenci");
            t.Columns.Add("modul", typeof(int));
            t.Columns.Add("kod", typeof(string));
            return t;
        }

        /// <summary>Kódy licencí se zapisují do klíče; bez klíče se nezapíše nic.</summary>
        public static void UlozKodyLicenci(DataTable table)
        {
        }
    }

    /// <summary>
    /// Stav licence (licenční soubor a klíč). Bez klíče a licenčního souboru není server
    /// licencován; zkušební doba ani platnost se neuděluje.
    /// </summary>
    public static class LicenseStatusVN
    {
        public static string ActiveLicFile = "";

        public static void Init(bool znovu) { }
        public static void InitDelayed() { }
        public static void LoadLicense(string soubor) { }
        public static bool LicencedEx() { return false; }
        public static bool AspeHWLicence() { return false; }
        public static SortedList KeyValueList() { return new SortedList(); }
        public static bool Expiration_Date_Lock_Enable() { return false; }
        public static DateTime Expiration_Date() { return DateTime.MinValue; }
        public static bool Evaluation_Lock_Enabled() { return false; }
        public static bool LicenseStatusTrial_Days() { return false; }
        public static int Evaluation_Time() { return 0; }
        public static int Evaluation_Time_Current() { return 0; }
        public static bool CheckSentinelKeyAndVersionValid() { return false; }
        public static bool CheckSWKeyVersionValid() { return false; }
        public static string InfoSWKeyVersionValid() { return ""; }
        public static string GetHardwareID() { return ""; }
        public static string GetHardwareID2() { return ""; }
    }
}
