/*
 * Builds the print of user rights to organisational units. usp__SES_PravaUtvary is called without
 * arguments, and user names whose typ is not 2 are decoded by Kodovani. Each Utvary row then gets
 * comma-joined lists of users with read and with write rights. Users without rights whose kod is
 * above zero are joined into one string, stored in the first cell of UzivateleBezPravTisk. Names
 * are decoded before the lists are built, because the lists read and sort the jmeno column.
 */
using System;
using System.Collections;
using System.Data;

using AspeSdilene;
using AspeSdilene.Kodovani;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Tisk prav uzivatelu k utvarum
    /// </summary>
    class ses110S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            DataSet dsTisk = null;
            object[] paramVetve = new object[0];

            dsTisk = VratDataSet("usp__SES_PravaUtvary", paramVetve, new string[] {"Utvary", "Uzivatele", "UzivateleBezPrav", "UzivateleBezPravTisk" });


            Kodovani kod = new Kodovani();
            if (dsTisk != null)
            {
                foreach (DataRow dr in dsTisk.Tables["Uzivatele"].Rows)
                {
                    // Names of typ 2 are kept as stored; every other typ is decoded.
                    dr["jmeno"] = Convert.ToUInt32(dr["typ"]) == 2 ? dr["jmeno"].ToString() : kod.DekodujJakoRetezec(dr["jmeno"].ToString());
                }

                foreach (DataRow dr in dsTisk.Tables["UzivateleBezPrav"].Rows)
                {
                    dr["jmeno"] = Convert.ToUInt32(dr["typ"]) == 2 ? dr["jmeno"].ToString() : kod.DekodujJakoRetezec(dr["jmeno"].ToString());
                }

                foreach (DataRow dr in dsTisk.Tables["Utvary"].Rows)
                {
                    string cteni = string.Empty;
                    string zapis = string.Empty;
                    ArrayList cteniAL = new ArrayList();
                    ArrayList zapisAL = new ArrayList();
                    // Users are filtered to the unit's kod and sorted by name, so each list comes
                    // out alphabetical.
                    foreach (DataRow drUzivatel in dsTisk.Tables["Uzivatele"].Select("kodUtv=" + dr["kod"], "jmeno ASC"))
                    {
                        string jmeno = drUzivatel["jmeno"].ToString();
                        // A name enters each list at most once, and no name is added once the text
                        // has reached 50000 characters; the last addition may still push it past
                        // that length. A blocked user gets (blok.) appended, giving for example A,
                        // B(blok.).
                        if (Convert.ToBoolean(drUzivatel["cteni"]) && cteni.Length < 50000 && !cteniAL.Contains(jmeno))
                        {
                            cteni += cteni == string.Empty ? jmeno : ", " + jmeno;
                            cteni += Convert.ToBoolean(drUzivatel["blokovan"]) ? "(blok.)" : "";
                            cteniAL.Add(jmeno);
                        }

                        if (Convert.ToBoolean(drUzivatel["zapis"]) && zapis.Length < 50000 && !zapisAL.Contains(jmeno))
                        {
                            zapis += zapis == string.Empty ? jmeno : ", " + jmeno;
                            zapis += Convert.ToBoolean(drUzivatel["blokovan"]) ? "(blok.)" : "";
                            zapisAL.Add(jmeno);
                        }
                    }
                    dr["cteni"] = cteni;
                    dr["zapis"] = zapis;
                }

                string uzBezPrav = string.Empty;
                // Only rows with kod above zero are listed, and names are not deduplicated here,
                // unlike the per-unit lists.
                foreach (DataRow dr in dsTisk.Tables["UzivateleBezPrav"].Select("kod>0", "jmeno ASC"))
                {
                    string jmeno = dr["jmeno"].ToString();
                    uzBezPrav += uzBezPrav == string.Empty ? jmeno : ", " + jmeno;
                    uzBezPrav += Convert.ToBoolean(dr["blokovan"]) ? "(blok.)" : "";
                }

                // UzivateleBezPravTisk must already have at least one row and one column.
                dsTisk.Tables["UzivateleBezPravTisk"].Rows[0][0] = uzBezPrav;

                return dsTisk;
            }
            dsTisk = null;
            return dsTisk;
        }

        #endregion
    }
}
