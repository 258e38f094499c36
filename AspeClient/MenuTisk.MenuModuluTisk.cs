using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.Tools;

namespace AspeClient
{
    /// <summary>
    /// třída obsahující metody, které najdou typ vybraného prvku
    /// </summary>
    public sealed partial class MenuTisk
    {
        #region Metody

        #region Privátní metody

        /// <summary>
        /// Metoda vrací informaci o existenci prvku hierarchie prvků
        /// </summary>
        /// <param name="required">požadovaný typ</param>
        /// <param name="listPrvku">Listt prvků hierarchie</param>
        /// <returns></returns>
        private static bool IsChildOrEqual(TYP_UZLU[] required, List<TYP_UZLU> listPrvku)
        {
            foreach (TYP_UZLU p in required)
            {
                // Returns true as soon as any required type appears in the hierarchy list; an
                // empty required array gives false.
                if (listPrvku.IndexOf(p) >= 0)
                { return true; }
            }
            return false;
        }

        /// <summary>
        /// Metoda vrací požadovaný typ uzlu k tisku sestavy
        /// </summary>
        /// <param name="sestava">Kód sestavy</param>
        /// <returns></returns>
        private static TYP_UZLU[] RequiredTyp(TISK_TYP_SESTAVY sestava)
        {
            // If no report matches, a one-element array holding the enum's default value is
            // returned rather than null.
            TYP_UZLU[] re = new TYP_UZLU[1];
            foreach (Sestava s in sestavy)
            {
                if (s.ID == sestava) { re = s.TypPrvku; break; }
            }
            return re;
        }

        /// <summary>
        /// Metoda vrací prvek ze zadaného typu
        /// </summary>
        /// <param name="required">Požadovaný typ</param>
        /// <param name="current">Prvek hierarchie</param>
        /// <returns></returns>
        private static IPrvek GetRequiredIPrvek(TYP_UZLU[] required, IPrvek current)
        {
            // Walks from the given element up through its parents and returns the nearest one of
            // any required type, or null at the root.
            for (IPrvek p = current; p != null; p = p.Parent)
            {
                foreach (TYP_UZLU t in required)
                { if (p.TypPrvku == t) return p; }
            }
            return null;
        }

        /// <summary>
        /// Záhlaví okna tisku (PrintForm.NastavZahlavi): značka a název prvku, pro který se sestava tiskne;
        /// bez prvku prázdné. Napsáno podle volajících (MenuTisk.SpusteniTisku).
        /// </summary>
        private static string VytvorZahlavi(IPrvek prvek)
        {
            if (prvek == null)
                return "";
            DataSet ds = prvek.VratVlastnosti("znacka", "nazev");
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return "";
            DataRow r = ds.Tables[0].Rows[0];
            return (r["znacka"].ToString().Trim() + " " + r["nazev"].ToString().Trim()).Trim();
        }

        /// <summary>
        /// metoda informuje zda je modul kompatibilní s typem zadaného modulu
        /// </summary>
        /// <param name="modul"></param>
        /// <param name="akt_modul"></param>
        /// <returns></returns>
        private static bool SpravnyModul(TYP_MODULU[] modul, TYP_MODULU akt_modul)
        {
            bool ret = false;
            //i prázdné pole znamená globální sestavu
            if (modul.Length == 0) { ret = true; }
            else
            {
                foreach (TYP_MODULU t in modul)
                {
                    if (t == akt_modul) ret = true;
                }
            }
            return ret;
        }
        #endregion

        #region Public metody

        /// <summary>
        /// Metoda, která generuje menu tisku
        /// </summary>
        /// <param name="_tbbc">Kolekce tlačítek menu</param>
        /// <param name="typ">databázový typ uzlu</param>
        /// <param name="kod_uzlu">kód prvku ze kterého vychází tisk</param>
        public static void GenerujMenu(ToolBarButtonMenuEventArgs _tbbc, TYP_UZLU typ, int kod_uzlu)
        {
            
            CurrentMenuArgs = _tbbc;
            // Every stored submenu row is cleared and marked unused before the menu is rebuilt.
            foreach (DataRow dr in submenu.Tables[tab].Rows)
            {
                dr[CommandColumn] = DBNull.Value;
                dr[UsedColumn] = false;
            }


            // The favourites layout is used only when the settings button was pressed and the
            // favourites query returned at least one table; otherwise the plain list is built.
            bool oblibene = (_tbbc.Button == ToolBarButton.TisknutiSetting);
            DataSet ds_oblibene = new DataSet();
            if (oblibene)
            {
                ds_oblibene = SdileneObjekty.ModulASPESpravce.VratTiskOblibeneUzivatele();
                oblibene = (ds_oblibene != null && ds_oblibene.Tables.Count > 0);
            }

            int indexOblibene = 1;
            foreach (Sestava s in sestavy)
            {
                if (s.TypModulu.Contains(TYP_MODULU.Tisk))
                {
                    string nazev = s.Cislo + s.Nazev;
                    ToolBarButtonCommand button;
                    if (oblibene)
                    {
                        nazev = s.Nazev.Trim() + " (" + nazev + ")";
                        // In favourites mode the command carries the report ID together with a
                        // 1-based position that counts only printing-module reports, so the first
                        // such report gets 1.
                        button = new ToolBarButtonCommand(nazev, new object[] { s.ID, indexOblibene });
                        indexOblibene++;
                    }
                    else
                    {
                        button = new ToolBarButtonCommand(nazev, s.ID);
                    }
                    // Taken before anything is added for this report, so index - 1 points at the
                    // last entry already in the menu.
                    int index = CurrentMenuArgs.Count;
                    
                    ToolBarButtonCommand delimiter = new ToolBarButtonCommand("-");
                    delimiter.Enabled = false;
                    delimiter.Delimiter = true;
                    if (s.Cara == KamDatCaru.PRED && index > 0)
                    {
                        // A separator before the report is skipped at the top of the menu and
                        // after an existing separator, so two lines never sit together on this
                        // path.
                        if (CurrentMenuArgs[index - 1].Text != "-") CurrentMenuArgs.AddCommand(delimiter);
                    }
                    button.Enabled = s.Enabled;

                    CurrentMenuArgs.AddCommand(button);

                    // A separator after the report is added unconditionally and can be followed by
                    // another report's leading separator check, which then sees "-" and adds none.
                    if (s.Cara == KamDatCaru.ZA) { CurrentMenuArgs.AddCommand(delimiter); }
                }
            }

            if (oblibene)
            {
                CurrentMenuArgs = PridejCommand(new ToolBarButtonCommand(StringResource.GetString("strNastaveniOblibenychSestav"), new object[] { TISK_TYP_SESTAVY.NastaveniOblibenychSestav, 0 }), CurrentMenuArgs, true, KamDatCaru.PRED);
            }
        }
        #endregion
        #endregion
    }
}
