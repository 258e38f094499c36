using System;
using System.Collections;
using System.Data;

namespace AspeShared
{
    /// <summary>
    /// Priprava hromadneho ulozeni: seznam prvku (jeden prvek = jedna tabulka databaze) s radky
    /// k zalozeni, zmene a smazani. Server je uklada v poradi prvku (ImodulAspe.SaveMulti).
    /// </summary>
    [Serializable]
    public class CSaveMultiPriprava
    {
        /// <summary>
        /// Prvky (CPrvekSaveMultiPriprava) v poradi ukladani.
        /// </summary>
        public ArrayList _PrvkySave = new ArrayList();

        /// <summary>
        /// Zalozi novy prvek pro tabulku nazevTabulky a zaradi ho na konec seznamu.
        /// </summary>
        public CPrvekSaveMultiPriprava NovyPrvek(string nazevTabulky)
        {
            CPrvekSaveMultiPriprava prvek = new CPrvekSaveMultiPriprava(nazevTabulky);
            _PrvkySave.Add(prvek);
            return prvek;
        }

        /// <summary>
        /// Vrati index prvku s tabulkou nazevTabulky, nebo -1, kdyz takovy prvek neni.
        /// </summary>
        public int VratIndexPrvkuChild(string nazevTabulky)
        {
            for (int i = 0; i < _PrvkySave.Count; i++)
            {
                if (((CPrvekSaveMultiPriprava)_PrvkySave[i])._csNazevTabulkyPrvku == nazevTabulky)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Odstrani vsechny pripravene prvky.
        /// </summary>
        public void RemoveAllData()
        {
            _PrvkySave.Clear();
        }
    }

    /// <summary>
    /// Jeden prvek hromadneho ulozeni: nove, zmenene a smazane radky jedne tabulky a vazby,
    /// kterymi se docasne (zaporne) kody novych radku prepisuji v podrizenych prvcich.
    /// </summary>
    [Serializable]
    public class CPrvekSaveMultiPriprava
    {
        public const string VnitrniVazba = "VnitrniVazbaSamaNaSebe";

        public string _csNazevTabulkyPrvku;
        public DataTable _tabulkaNew;
        public DataTable _tabulkaChange;
        /// <summary>Smazane radky: sloupce kod a razitko.</summary>
        public DataTable _tabulkaDelete;
        /// <summary>Dvojice {nazev tabulky podrizeneho prvku, vazebni sloupec v jeho novych radcich}.</summary>
        public ArrayList _poleVazeb = new ArrayList();
        public object Tag;

        public CPrvekSaveMultiPriprava(string nazevTabulky)
        {
            _csNazevTabulkyPrvku = nazevTabulky;
        }

        /// <summary>
        /// Nove radky tohoto prvku nesou v sloupci vazebniSloupec podrizeneho prvku
        /// nazevTabulkyChild docasny kod; po zalozeni se v nem nahradi skutecnym kodem.
        /// </summary>
        public void PridejVazbuNaJinyPrvek(string nazevTabulkyChild, string vazebniSloupec)
        {
            _poleVazeb.Add(new string[] { nazevTabulkyChild, vazebniSloupec });
        }

        public void PridatTabulkuPorovnanim(DataTable puvodni, DataTable aktualni)
        {
            PridatTabulkuPorovnanim(puvodni, aktualni, "");
        }

        /// <summary>
        /// Porovna puvodni a aktualni stav tabulky podle sloupce kod: radky jen v aktualni jsou
        /// nove, radky jen v puvodni se smazou, radky v obou s rozdilnou hodnotou se zmeni.
        /// vnitrniVazba je sloupec, kterym se nove radky odkazuji na jine nove radky teze tabulky.
        /// </summary>
        public void PridatTabulkuPorovnanim(DataTable puvodni, DataTable aktualni, string vnitrniVazba)
        {
            Porovnej(puvodni, aktualni, "kod", vnitrniVazba, false);
        }

        /// <summary>
        /// Porovna tabulky podle sloupce sloupecShody misto kodu: aktualni radek, ktery ma shodnou
        /// hodnotu s puvodnim radkem, prevezme jeho kod a razitko a ulozi se jako zmena; ostatni
        /// jako pri PridatTabulkuPorovnanim.
        /// </summary>
        public void PridatTabulkuPorovnanimSeZachovanimPuvodnihoKodu(DataTable puvodni, DataTable aktualni, string sloupecShody)
        {
            Porovnej(puvodni, aktualni, sloupecShody, "", true);
        }

        private void Porovnej(DataTable puvodni, DataTable aktualni, string klic, string vnitrniVazba, bool prevzitKod)
        {
            DataTable vzor = aktualni ?? puvodni;
            _tabulkaNew = vzor.Clone();
            _tabulkaNew.TableName = _csNazevTabulkyPrvku;
            _tabulkaNew.ExtendedProperties[VnitrniVazba] = vnitrniVazba ?? "";
            _tabulkaChange = vzor.Clone();
            _tabulkaChange.TableName = _csNazevTabulkyPrvku;
            _tabulkaChange.ExtendedProperties[VnitrniVazba] = "";
            _tabulkaDelete = new DataTable(_csNazevTabulkyPrvku);
            _tabulkaDelete.Columns.Add("kod", typeof(int));
            bool sRazitkem = vzor.Columns.Contains("razitko");
            if (sRazitkem)
                _tabulkaDelete.Columns.Add("razitko", typeof(byte[]));

            Hashtable puvodniRadky = new Hashtable();
            if (puvodni != null)
            {
                foreach (DataRow r in puvodni.Rows)
                {
                    if (r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Detached)
                        continue;
                    object k = r[klic];
                    if (k != DBNull.Value && !puvodniRadky.ContainsKey(k))
                        puvodniRadky.Add(k, r);
                }
            }

            Hashtable nalezene = new Hashtable();
            if (aktualni != null)
            {
                foreach (DataRow r in aktualni.Rows)
                {
                    if (r.RowState == DataRowState.Deleted || r.RowState == DataRowState.Detached)
                        continue;
                    object k = r[klic];
                    DataRow stary = (k == DBNull.Value) ? null : (DataRow)puvodniRadky[k];
                    if (stary == null || nalezene.ContainsKey(k))
                    {
                        _tabulkaNew.ImportRow(r);
                        continue;
                    }
                    nalezene.Add(k, stary);
                    if (prevzitKod)
                    {
                        DataRow zmena = _tabulkaChange.Rows.Add(r.ItemArray);
                        zmena["kod"] = stary["kod"];
                        if (sRazitkem && puvodni.Columns.Contains("razitko"))
                            zmena["razitko"] = stary["razitko"];
                        if (JeZmeneny(stary, zmena, puvodni))
                            zmena.AcceptChanges();
                        else
                            _tabulkaChange.Rows.Remove(zmena);
                    }
                    else if (JeZmeneny(stary, r, puvodni))
                    {
                        _tabulkaChange.ImportRow(r);
                    }
                }
            }

            foreach (DictionaryEntry de in puvodniRadky)
            {
                if (nalezene.ContainsKey(de.Key))
                    continue;
                DataRow stary = (DataRow)de.Value;
                DataRow smaz = _tabulkaDelete.NewRow();
                smaz["kod"] = stary["kod"];
                if (sRazitkem && puvodni.Columns.Contains("razitko"))
                    smaz["razitko"] = stary["razitko"];
                _tabulkaDelete.Rows.Add(smaz);
            }
        }

        /// <summary>
        /// True, kdyz se aktualni radek v nektere hodnote lisi od puvodniho.
        /// </summary>
        private static bool JeZmeneny(DataRow stary, DataRow novy, DataTable puvodni)
        {
            foreach (DataColumn c in novy.Table.Columns)
            {
                if (!puvodni.Columns.Contains(c.ColumnName))
                    return true;
                if (!StejneHodnoty(stary[c.ColumnName], novy[c]))
                    return true;
            }
            return false;
        }

        private static bool StejneHodnoty(object a, object b)
        {
            byte[] ba = a as byte[];
            byte[] bb = b as byte[];
            if (ba != null && bb != null)
            {
                if (ba.Length != bb.Length)
                    return false;
                for (int i = 0; i < ba.Length; i++)
                    if (ba[i] != bb[i])
                        return false;
                return true;
            }
            return object.Equals(a, b);
        }
    }
}
