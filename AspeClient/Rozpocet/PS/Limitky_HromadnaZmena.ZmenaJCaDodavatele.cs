/*
 * Applies bulk edits from the requirement grid to the PR rows the user has ticked: a new unit
 * price, a new supplier, or marking rows for deletion. Both bulk-edit handlers take the same path.
 * They find each selected requirement row (table nazev1, keyed by "rozlis") that is visible in
 * c1TrueDBGrid1. If only some of its PR rows (table nazev2) are ticked, they split it into an
 * untouched copy under the old key and an edited row under a new key taken from rozlisKod. They
 * then write the change and rebuild vybranePKV and vybranePRHromadne once the loop ends. Deletions
 * are first queued in tabSmazatVyskyt, and ZapsatMazaniVyskytuDoDavky later turns that queue into
 * rows of the dsZmeny change set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeShared;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeClient.Rozpocet.ucUdaje;
using AspeSdilene.Enums;


namespace AspeClient.Rozpocet.PS
{
    public partial class Limitky_HromadnaZmena : AspeBaseForm
    {

        /// <summary>
        /// Bulk unit-price change. It only acts when at least one requirement key and one PR code
        /// are selected and the dialog returns OK. hromadnaZmena stays true for the whole run and
        /// is reset only at the end.
        /// </summary>
        private void bZmenaJC_Click(object sender, EventArgs e)
        {
            if (vybranePKV.Count == 0 || vybranePRHromadne.Count == 0)
                return;
            frmHromZmenaJC fhzjc = new frmHromZmenaJC();
            if (fhzjc.ShowDialog() == DialogResult.OK)
            {
                // Both lists collect key changes during the loop, and the selection sets are
                // updated from them only after the loop.
                hromadnaZmena = true;

                hromadnaSmazPKV.Clear();
                hromadnaPridejPKV.Clear();
                Boolean PostavitNovyPKVPS = false;
                DataRow rowPKV = null;
                bool nalezenPKVvGridu = false;
                foreach (int kl in vybranePKV)    //vyhodnoceni, zda se pridava novy radek PKV a zda bude v grid2 vsechny pr
                {
                    nalezenPKVvGridu = false;
                    // The grid scan stops at the first row whose "rozlis" cell is empty, so a key
                    // is looked for only among the filled grid rows above it.
                    for (int i = 0; i < ds_grid1.Tables[nazev1].Rows.Count; i++)
                    {
                        if (c1TrueDBGrid1[i, "rozlis"].ToString() == "")
                            break;
                        if ((int)c1TrueDBGrid1[i, "rozlis"] == kl)
                        {
                            nalezenPKVvGridu = true;
                            break;
                        }
                    }
                    if (nalezenPKVvGridu == false)   // nedulezite v aktifni variante jsou jen PKV v gridu
                        continue;      //pokud PKV neni v gridu vyber se dalsi

                    // Sorts the key's PR rows into ticked ones (their codes go to kodyPRpamet) and
                    // unticked ones. One unticked row is enough to make the requirement row split.
                    PostavitNovyPKVPS = false;
                    kodyPRpamet.Clear();
                    rowPKV = ds_grid1.Tables[nazev1].Select("rozlis = " + kl)[0];
                    foreach (DataRow rowHromPR in ds_grid1.Tables[nazev2].Select("rozlis = " + kl))
                    {
                        if (!vybranePRHromadne.Contains((int)rowHromPR["kod"]))
                            PostavitNovyPKVPS = true;
                        else
                            kodyPRpamet.Add((int)rowHromPR["kod"]);
                    }

                    // With no ticked PR under this key, the requirement row is left untouched.
                    if (kodyPRpamet.Count != 0)
                    {
                        if (PostavitNovyPKVPS)
                        {
                            // The copy keeps the old key, the unticked PR rows and vybrano =
                            // false, while rowPKV itself gets the new key and the edit.
                            DataRow rowNovaStara = ds_grid1.Tables[nazev1].NewRow();
                            rowNovaStara["vybrano"] = false;
                            // The copy's "check" is true when any pending change exists (unit
                            // k_mj, type p_pkv_novy or supplier k_dod_novy set to something other
                            // than null or -2, or joc differing from zmena_joc). With no such
                            // change, it is true only when kodPolozky is DBNull.
                            rowNovaStara["check"] = (rowPKV["k_mj"] == System.DBNull.Value || (int)rowPKV["k_mj"] == -2) && (rowPKV["p_pkv_novy"] == System.DBNull.Value || (int)rowPKV["p_pkv_novy"] == -2) && (rowPKV["k_dod_novy"] == System.DBNull.Value || (int)rowPKV["k_dod_novy"] == -2) && (decimal)rowPKV["joc"] == (decimal)rowPKV["zmena_joc"] ? (rowPKV["kodPolozky"] == System.DBNull.Value ? true : false) : true;
                            rowNovaStara["znacka"] = rowPKV["znacka"];
                            rowNovaStara["znacka_pkv"] = rowPKV["znacka_pkv"];
                            rowNovaStara["znacka_pkv_novy"] = rowPKV["znacka_pkv_novy"];
                            rowNovaStara["nazev"] = rowPKV["nazev"];
                            rowNovaStara["nazev_novy"] = rowPKV["nazev_novy"];
                            rowNovaStara["mnozstvi"] = rowPKV["mnozstvi"];
                            rowNovaStara["joc_puv"] = rowPKV["joc_puv"];
                            rowNovaStara["joc"] = rowPKV["joc"];
                            rowNovaStara["procento"] = rowPKV["procento"];
                            rowNovaStara["zmena_joc"] = rowPKV["zmena_joc"];
                            rowNovaStara["kalk_cena"] = rowPKV["kalk_cena"];
                            rowNovaStara["mj"] = rowPKV["mj"];
                            rowNovaStara["mj_novy"] = rowPKV["mj_novy"];
                            rowNovaStara["procento_ceny"] = rowPKV["procento_ceny"];
                            rowNovaStara["dodavatel"] = rowPKV["dodavatel"];
                            rowNovaStara["dodavatel_novy"] = rowPKV["dodavatel_novy"];
                            rowNovaStara["k_dodavatel"] = rowPKV["k_dodavatel"];
                            rowNovaStara["dodavatel_zmena"] = rowPKV["dodavatel_zmena"];
                            rowNovaStara["p_znacka"] = rowPKV["p_znacka"];
                            rowNovaStara["p_pkv"] = rowPKV["p_pkv"];
                            rowNovaStara["p_pkv_novy"] = rowPKV["p_pkv_novy"];
                            rowNovaStara["p_mj"] = rowPKV["p_mj"];
                            rowNovaStara["k_mj"] = rowPKV["k_mj"];
                            rowNovaStara["mj_zmena"] = rowPKV["mj_zmena"];
                            rowNovaStara["k_dod_novy"] = rowPKV["k_dod_novy"];
                            rowNovaStara["p_nazev"] = rowPKV["p_nazev"];
                            rowNovaStara["nazev_zmena"] = rowPKV["nazev_zmena"];
                            rowNovaStara["rozlis"] = rowPKV["rozlis"];
                            rowNovaStara["kodPolozky"] = rowPKV["kodPolozky"];
                            rowNovaStara["typ_zadani"] = rowPKV["typ_zadani"];
                            // Inserting at rowPKV's current index places the copy directly above
                            // the edited row.
                            ds_grid1.Tables[nazev1].Rows.InsertAt(rowNovaStara, ds_grid1.Tables[nazev1].Rows.IndexOf(rowPKV));
                            // The old key is queued for removal from the selection, because after
                            // the split it names only unticked PR rows.
                            if (vybranePKV.Contains(rowPKV["rozlis"]))
                                hromadnaSmazPKV.Add(rowPKV["rozlis"]);
                            // For example, with rozlisKod at 40 the edited row becomes key 41, and
                            // 41 is later added to the selection through hromadnaPridejPKV.
                            rozlisKod++;
                            rowPKV["rozlis"] = rozlisKod;
                            rowPKV["vybrano"] = true;

                            Boolean parHledana = false;
                            ArrayList seznamVymenenychPR = new ArrayList();
                            List<DataRow> seznamPridanychNN = new List<DataRow>();
                            List<DataRow> seznamOdebranychNN = new List<DataRow>();
                            DataRow rowNN;
                            // Moves the ticked PR codes out of each replacement record of the old
                            // key into a new record under the new key. The Select is rerun on each
                            // pass, which is why new and emptied records are only collected here
                            // and applied after the loop.
                            for (int i = 0; i < dtNahrazenePKV.Select("kodPKV = " + kl).Length; i++)
                            {
                                rowNN = dtNahrazenePKV.Select("kodPKV = " + kl)[i];
                                parHledana = false;
                                seznamVymenenychPR.Clear();
                                // For example, if a record holds kody_PR {5, 7, 9} and kodyPRpamet
                                // is {7, 9}, the record keeps {5} and a new record gets {7, 9}.
                                foreach (int kodPR in kodyPRpamet)
                                {
                                    if (((ArrayList)rowNN["kody_PR"]).Contains(kodPR))
                                    {
                                        ((ArrayList)rowNN["kody_PR"]).Remove(kodPR);
                                        seznamVymenenychPR.Add(kodPR);
                                        parHledana = true;
                                    }
                                }
                                if (parHledana)
                                {
                                    DataRow rowNovaNN = dtNahrazenePKV.NewRow();
                                    rowNovaNN["kodPKV"] = rozlisKod;
                                    rowNovaNN["text"] = rowNN["text"];
                                    rowNovaNN["znacka"] = rowNN["znacka"];
                                    rowNovaNN["nazev"] = rowNN["nazev"];
                                    rowNovaNN["znacka_pkv"] = rowNN["znacka_pkv"];
                                    rowNovaNN["joc_puv"] = rowNN["joc_puv"];
                                    rowNovaNN["joc"] = rowNN["joc"];
                                    rowNovaNN["kalk_cena"] = rowNN["kalk_cena"];
                                    rowNovaNN["mj"] = rowNN["mj"];
                                    rowNovaNN["procento_ceny"] = rowNN["procento_ceny"];
                                    rowNovaNN["dodavatel"] = rowNN["dodavatel"];
                                    rowNovaNN["k_dodavatel"] = rowNN["k_dodavatel"];
                                    rowNovaNN["p_pkv"] = rowNN["p_pkv"];
                                    rowNovaNN["p_mj"] = rowNN["p_mj"];
                                    rowNovaNN["p_nazev"] = rowNN["p_nazev"];
                                    rowNovaNN["kodPolozky"] = rowNN["kodPolozky"];
                                    // A clone is stored because seznamVymenenychPR is cleared and
                                    // reused for the next record.
                                    rowNovaNN["kody_PR"] = seznamVymenenychPR.Clone();
                                    seznamPridanychNN.Add(rowNovaNN);

                                    // A record that has lost all its PR codes is removed, so none
                                    // remains without any PR.
                                    if (((ArrayList)rowNN["kody_PR"]).Count == 0)
                                        seznamOdebranychNN.Add(rowNN);
                                }
                            }

                            foreach (DataRow rowAdd in seznamPridanychNN)
                            {
                                dtNahrazenePKV.Rows.Add(rowAdd);
                            }
                            foreach (DataRow rowDel in seznamOdebranychNN)
                            {
                                dtNahrazenePKV.Rows.Remove(rowDel);
                            }

                            // Re-keys only the ticked PR rows, so the old key keeps the unticked
                            // ones and the new key takes the ticked ones.
                            hromadnaPridejPKV.Add(rozlisKod);
                            foreach (DataRow rowHromPR in ds_grid1.Tables[nazev2].Select("rozlis = " + kl))
                            {
                                if (vybranePRHromadne.Contains((int)rowHromPR["kod"]))
                                    rowHromPR["rozlis"] = rozlisKod;
                            }
                            // The copy's quantity is rebuilt as the sum of the PR rows still under
                            // the old key.
                            rowNovaStara["mnozstvi"] = (decimal)0;
                            foreach (DataRow rowPR in ds_grid1.Tables[nazev2].Select("rozlis = " + (int)rowNovaStara["rozlis"]))
                            {
                                rowNovaStara["mnozstvi"] = (decimal)rowNovaStara["mnozstvi"] + (decimal)rowPR["mnozstvi"];
                            }
                        }

                        // The new price from the dialog replaces zmena_joc, and the percentage
                        // change is measured against joc.
                        rowPKV["zmena_joc"] = fhzjc.Hodnota;

                        if ((decimal)rowPKV["joc"] != 0)
                        {
                            // For example, joc = 200 and a new price of 250 give 250 / (200 / 100)
                            // - 100 = 25 percent.
                            rowPKV["procento"] = fhzjc.Hodnota / (((decimal)rowPKV["joc"]) / 100) - 100;
                        }
                        else
                        {
                            // With joc = 0 the percentage cannot be computed, so the row's key is
                            // recorded in maskujProcentoNaRadku. The "Procento" cell of the
                            // matching selected grid row is then refetched so the grid shows the
                            // masked state.
                            maskujProcentoNaRadku.Add((int)rowPKV["rozlis"]);
                            for (int i = 0; i < ds_grid1.Tables[nazev1].Rows.Count; i++)
                            {
                                if (c1TrueDBGrid1[i, "rozlis"].ToString() == "")
                                    break;
                                if ((bool)c1TrueDBGrid1[i, "vybrano"] && (int)c1TrueDBGrid1[i, "rozlis"] == (int)rowPKV["rozlis"])
                                {
                                    c1TrueDBGrid1.Columns["Procento"].RefetchCell(i);
                                    break;
                                }
                            }
                        }
                        // The edited row's quantity is rebuilt from the PR rows that now carry its
                        // key. This key is the new one after a split, or the old one when every PR
                        // row was ticked.
                        rowPKV["check"] = true;
                        rowPKV["mnozstvi"] = (decimal)0;
                        foreach (DataRow rowPR in ds_grid1.Tables[nazev2].Select("rozlis = " + (int)rowPKV["rozlis"]))
                        {
                            rowPKV["mnozstvi"] = (decimal)rowPKV["mnozstvi"] + (decimal)rowPR["mnozstvi"];
                        }
                        slouceniNaRadkuGridu = false;
                        // The flag is cleared before SlouceniStejnychRadku is called with the
                        // edited row's current table index.
                        SlouceniStejnychRadku(ds_grid1.Tables[nazev1].Rows.IndexOf(rowPKV));
                    }
                }

                // Old keys of split rows leave the selection together with the PR codes still
                // filed under them, so the selection is not changed while the loop above
                // enumerates it.
                foreach (int klice in hromadnaSmazPKV)
                {
                    vybranePKV.Remove(klice);
                    foreach (DataRow rowPR in ds_grid1.Tables[nazev2].Select("rozlis = " + klice))
                    {
                        vybranePRHromadne.Remove((int)rowPR["kod"]);
                    }
                }
                // New keys enter the selection with their PR codes. The Contains checks keep
                // either set from getting duplicates.
                foreach (int kl in hromadnaPridejPKV)
                {
                    if (!vybranePKV.Contains(kl))
                    {
                        vybranePKV.Add(kl);
                        foreach (DataRow rowPR in ds_grid1.Tables[nazev2].Select("rozlis = " + kl))
                        {
                            if (!vybranePRHromadne.Contains((int)rowPR["kod"]))
                                vybranePRHromadne.Add((int)rowPR["kod"]);
                        }
                    }
                }

                hromadnaSmazPKV.Clear();
                hromadnaPridejPKV.Clear();
                hromadnaZmena = false;
            }
        }

        /// <summary>
        /// Bulk supplier change. A requirement row whose grid row has typ_zadani 1 is skipped in
        /// both passes. Rows are split in two groups by the type of their effective requirement
        /// code: p_pkv_novy when it is set and not -2, otherwise p_pkv. NN rows form one group and
        /// all other types the other.
        /// </summary>
        private void bZmenaDod_Click(object sender, EventArgs e)
        {
            if (vybranePKV.Count == 0 || vybranePRHromadne.Count == 0)
                return;

            hromadnaZmena = true;
            // The first pass only records the first code found for each group, and it stops as
            // soon as both groups have one.
            bool jeTuVlastni = false;
            int Vlastnikod = 0;
            bool jeTuCiziPomocnik = false;
            int PomocnikKod = 0;
            bool nalznenPKVGrid = false;
            foreach (int kl in vybranePKV)
            {
                nalznenPKVGrid = false;
                for (int i = 0; i < ds_grid1.Tables[nazev1].Rows.Count; i++)
                {
                    if (c1TrueDBGrid1[i, "rozlis"].ToString() == "")
                        break;
                    if ((int)c1TrueDBGrid1[i, "rozlis"] == kl)
                    {
                        if ((int)c1TrueDBGrid1[i, "typ_zadani"] == 1)   //potreba pro vyskyt
                            break;

                        nalznenPKVGrid = true;
                        break;
                    }
                }
                if (nalznenPKVGrid == false)    // nedulezite v aktifni variante jsou jen PKV v gridu
                    continue;      //pokud PKV neni v gridu vyber se dalsi

                DataRow rowPKV = ds_grid1.Tables[nazev1].Select("rozlis = " + kl)[0];
                // For example, p_pkv = 12 with p_pkv_novy = -2 or DBNull uses 12, while p_pkv_novy
                // = 15 uses 15.
                TypPKV_C_KV_TYPY typPKV = AktualniV.Varianta.IVar.KalkVzorec.VratTypPKV((rowPKV["p_pkv_novy"] == System.DBNull.Value ? (int)rowPKV["p_pkv"] : ((int)rowPKV["p_pkv_novy"] == -2 ? (int)rowPKV["p_pkv"] : (int)rowPKV["p_pkv_novy"])));
                if (typPKV == TypPKV_C_KV_TYPY.NN)
                {
                    if (!jeTuVlastni)
                    {
                        jeTuVlastni = true;
                        Vlastnikod = (rowPKV["p_pkv_novy"] == System.DBNull.Value ? (int)rowPKV["p_pkv"] : ((int)rowPKV["p_pkv_novy"] == -2 ? (int)rowPKV["p_pkv"] : (int)rowPKV["p_pkv_novy"]));
                    }
                }
                else
                {
                    if (!jeTuCiziPomocnik)
                    {
                        jeTuCiziPomocnik = true;
                        PomocnikKod = (rowPKV["p_pkv_novy"] == System.DBNull.Value ? (int)rowPKV["p_pkv"] : ((int)rowPKV["p_pkv_novy"] == -2 ? (int)rowPKV["p_pkv"] : (int)rowPKV["p_pkv_novy"]));
                    }
                }
                if (jeTuVlastni && jeTuCiziPomocnik)
                    break;
            }

            AspeClient.Rozpocet.ucUdaje.PR.Rozpad.obecneFceRozpadu fceRozpad = new AspeClient.Rozpocet.ucUdaje.PR.Rozpad.obecneFceRozpadu();
            // Each group gets its own obecneFceRozpadu, so the supplier chosen for one group does
            // not overwrite the other's.
            AspeClient.Rozpocet.ucUdaje.PR.Rozpad.obecneFceRozpadu fceRozpadPomocnik = new AspeClient.Rozpocet.ucUdaje.PR.Rozpad.obecneFceRozpadu();

            // The starting supplier comes from the grid's current row. It is k_dod_novy when that
            // is an int other than -2, otherwise k_dodavatel when that is an int, otherwise -1.
            object aktKodDodavatel = c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dod_novy"] is int ? (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dod_novy"] != -2 ? (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dod_novy"] : c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dodavatel"] is int ? (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dodavatel"] : -1 : c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dodavatel"] is int ? (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_dodavatel"] : -1;
            string DodavatelCizi = "";
            string DodavatelVlast = "";
            int koddodcizi = 0, koddodvlast = 0;
            bool potvrzenVlast = false, potvrzenCizi = false;
            // The supplier chooser is called once per group present. Dodavatel_znacka and
            // Dodavatel_kod are read only when VyvolaniDod returns true, and potvrzenVlast or
            // potvrzenCizi then allows that group to be changed.
            if (jeTuVlastni)
            {
                if (fceRozpadPomocnik.VyvolaniDod(Vlastnikod, aktKodDodavatel, akt_var))
                {
                    DodavatelVlast = fceRozpadPomocnik.Dodavatel_znacka;
                    koddodvlast = fceRozpadPomocnik.Dodavatel_kod;
                    potvrzenVlast = true;
                }
            }
            if (jeTuCiziPomocnik)
            {
                if (fceRozpad.VyvolaniDod(PomocnikKod, aktKodDodavatel, akt_var))
                {
                    DodavatelCizi = fceRozpad.Dodavatel_znacka;
                    koddodcizi = fceRozpad.Dodavatel_kod;
                    potvrzenCizi = true;
                }
            }


            // The second pass repeats the visibility check and the split logic of the price
            // change, but it writes the confirmed supplier instead of a price.
            hromadnaZmena = true;
            hromadnaSmazPKV.Clear();
            hromadnaPridejPKV.Clear();
            Boolean PostavitNovyPKVPS = false;
            foreach (int kl in vybranePKV)
            {
                nalznenPKVGrid = false;

                for (int i = 0; i < ds_grid1.Tables[nazev1].Rows.Count; i++)
                {
                    if (c1TrueDBGrid1[i, "rozlis"].ToString() == "")
                        break;
                    if ((int)c1TrueDBGrid1[i, "rozlis"] == kl)
                    {
                        if ((int)c1TrueDBGrid1[i, "typ_zadani"] == 1)     //potreba pro vyskyt
                            break;

                        nalznenPKVGrid = true;
                        break;
                    }
                }
                if (nalznenPKVGrid == false)      // nedulezite v aktifni variante jsou jen PKV v gridu
                    continue;      //pokud PKV neni v gridu vyber se dalsi

                PostavitNovyPKVPS = false;
                kodyPRpamet.Clear();
                DataRow rowPKV = ds_grid1.Tables[nazev1].Select("rozlis = " + kl)[0];
                TypPKV_C_KV_TYPY typSkupiny = AktualniV.Varianta.IVar.KalkVzorec.VratTypPKV((rowPKV["p_pkv_novy"] == System.DBNull.Value ? (int)rowPKV["p_pkv"] : ((int)rowPKV["p_pkv_novy"] == -2 ? (int)rowPKV["p_pkv"] : (int)rowPKV["p_pkv_novy"])));
                // Rows whose group had no confirmed supplier are left unchanged, so cancelling the
                // chooser for one group still lets the other group be edited.
                if (typSkupiny == TypPKV_C_KV_TYPY.NN ? !potvrzenVlast : !potvrzenCizi)
                    continue;
                foreach (DataRow rowHromPR in ds_grid1.Tables[nazev2].Select("rozlis = " + kl))
                {
                    if (!vybranePRHromadne.Contains((int)rowHromPR["kod"]))
                        PostavitNovyPKVPS = true;
                    else
                        kodyPRpamet.Add((int)rowHromPR["kod"]);
                }

                if (kodyPRpamet.Count != 0)
                {
                    if (PostavitNovyPKVPS)
                    {
                        DataRow rowNovaStara = ds_grid1.Tables[nazev1].NewRow();
                        rowNovaStara["vybrano"] = false;
                        rowNovaStara["check"] = (rowPKV["k_mj"] == System.DBNull.Value || (int)rowPKV["k_mj"] == -2) && (rowPKV["p_pkv_novy"] == System.DBNull.Value || (int)rowPKV["p_pkv_novy"] == -2) && (rowPKV["k_dod_novy"] == System.DBNull.Value || (int)rowPKV["k_dod_novy"] == -2) && (decimal)rowPKV["joc"] == (decimal)rowPKV["zmena_joc"] ? (rowPKV["kodPolozky"] == System.DBNull.Value ? true : false) : true;
                        rowNovaStara["znacka"] = rowPKV["znacka"];
                        rowNovaStara["znacka_pkv"] = rowPKV["znacka_pkv"];
                        rowNovaStara["znacka_pkv_novy"] = rowPKV["znacka_pkv_novy"];
                        rowNovaStara["nazev"] = rowPKV["nazev"];
                        rowNovaStara["nazev_novy"] = rowPKV["nazev_novy"];
                        rowNovaStara["mnozstvi"] = rowPKV["mnozstvi"];
                        rowNovaStara["joc_puv"] = rowPKV["joc_puv"];
                        rowNovaStara["joc"] = rowPKV["joc"];
                        rowNovaStara["procento"] = rowPKV["procento"];
                        rowNovaStara["zmena_joc"] = rowPKV["zmena_joc"];
                        rowNovaStara["kalk_cena"] = rowPKV["kalk_cena"];
                        rowNovaStara["mj"] = rowPKV["mj"];
                        rowNovaStara["mj_novy"] = rowPKV["mj_novy"];
                        rowNovaStara["procento_ceny"] = rowPKV["procento_ceny"];
                        rowNovaStara["dodavatel"] = rowPKV["dodavatel"];
                        rowNovaStara["dodavatel_novy"] = rowPKV["dodavatel_novy"];
                        rowNovaStara["k_dodavatel"] = rowPKV["k_dodavatel"];
                        rowNovaStara["dodavatel_zmena"] = rowPKV["dodavatel_zmena"];
                        rowNovaStara["p_znacka"] = rowPKV["p_znacka"];
                        rowNovaStara["p_pkv"] = rowPKV["p_pkv"];
                        rowNovaStara["p_pkv_novy"] = rowPKV["p_pkv_novy"];
                        rowNovaStara["p_mj"] = rowPKV["p_mj"];
                        rowNovaStara["k_mj"] = rowPKV["k_mj"];
                        rowNovaStara["mj_zmena"] = rowPKV["mj_zmena"];
                        rowNovaStara["k_dod_novy"] = rowPKV["k_dod_novy"];
                        rowNovaStara["p_nazev"] = rowPKV["p_nazev"];
                        rowNovaStara["nazev_zmena"] = rowPKV["nazev_zmena"];
                        rowNovaStara["rozlis"] = rowPKV["rozlis"];
                        rowNovaStara["kodPolozky"] = rowPKV["kodPolozky"];
                        rowNovaStara["typ_zadani"] = rowPKV["typ_zadani"];
                        ds_grid1.Tables[nazev1].Rows.InsertAt(rowNovaStara, ds_grid1.Tables[nazev1].Rows.IndexOf(rowPKV));
                        if (vybranePKV.Contains(rowPKV["rozlis"]))
                            hromadnaSmazPKV.Add(rowPKV["rozlis"]);
                        rozlisKod++;
                        rowPKV["rozlis"] = rozlisKod;
                        rowPKV["vybrano"] = true;
                        Boolean parHledana = false;
                        ArrayList seznamVymenenychPR = new ArrayList();
                        List<DataRow> seznamPridanychNN = new List<DataRow>();
                        List<DataRow> seznamOdebranychNN = new List<DataRow>();
                        DataRow rowNN;
                        for (int i = 0; i < dtNahrazenePKV.Select("kodPKV = " + kl).Length; i++)
                        {
                            rowNN = dtNahrazenePKV.Select("kodPKV = " + kl)[i];
                            parHledana = false;
                            seznamVymenenychPR.Clear();
                            foreach (int kodPR in kodyPRpamet)
                            {
                                if (((ArrayList)rowNN["kody_PR"]).Contains(kodPR))
                                {
                                    ((ArrayList)rowNN["kody_PR"]).Remove(kodPR);
                                    seznamVymenenychPR.Add(kodPR);
                                    parHledana = true;
                                }
                            }
                            if (parHledana)
                            {
                                DataRow rowNovaNN = dtNahrazenePKV.NewRow();
                                rowNovaNN["kodPKV"] = rozlisKod;
                                rowNovaNN["text"] = rowNN["text"];
                                rowNovaNN["znacka"] = rowNN["znacka"];
                                rowNovaNN["nazev"] = rowNN["nazev"];
                                rowNovaNN["znacka_pkv"] = rowNN["znacka_pkv"];
                                rowNovaNN["joc_puv"] = rowNN["joc_puv"];
                                rowNovaNN["joc"] = rowNN["joc"];
                                rowNovaNN["kalk_cena"] = rowNN["kalk_cena"];
                                rowNovaNN["mj"] = rowNN["mj"];
                                rowNovaNN["procento_ceny"] = rowNN["procento_ceny"];
                                rowNovaNN["dodavatel"] = rowNN["dodavatel"];
                                rowNovaNN["k_dodavatel"] = rowNN["k_dodavatel"];
                                rowNovaNN["p_pkv"] = rowNN["p_pkv"];
                                rowNovaNN["p_mj"] = rowNN["p_mj"];
                                rowNovaNN["p_nazev"] = rowNN["p_nazev"];
                                rowNovaNN["kodPolozky"] = rowNN["kodPolozky"];
                                rowNovaNN["kody_PR"] = seznamVymenenychPR.Clone();
                                seznamPridanychNN.Add(rowNovaNN);

                                if (((ArrayList)rowNN["kody_PR"]).Count == 0)
                                    seznamOdebranychNN.Add(rowNN);
                            }
                        }

                        foreach (DataRow rowAdd in seznamPridanychNN)
                        {
                            dtNahrazenePKV.Rows.Add(rowAdd);
                        }
                        foreach (DataRow rowDel in seznamOdebranychNN)
                        {
                            dtNahrazenePKV.Rows.Remove(rowDel);
                        }

                        hromadnaPridejPKV.Add(rozlisKod);
                        foreach (DataRow rowHromPR in ds_grid1.Tables[nazev2].Select("rozlis = " + kl))
                        {
                            if (vybranePRHromadne.Contains((int)rowHromPR["kod"]))
                                rowHromPR["rozlis"] = rozlisKod;
                        }
                        rowNovaStara["mnozstvi"] = (decimal)0;
                        foreach (DataRow rowPR in ds_grid1.Tables[nazev2].Select("rozlis = " + (int)rowNovaStara["rozlis"]))
                        {
                            rowNovaStara["mnozstvi"] = (decimal)rowNovaStara["mnozstvi"] + (decimal)rowPR["mnozstvi"];
                        }
                    }
                    // Looks up the row now carrying the old key. It is the copy after a split, or
                    // rowPKV itself otherwise; both hold the same p_pkv and p_pkv_novy, so the
                    // type matches rowPKV.
                    DataRow rowTyp = ds_grid1.Tables[nazev1].Select("rozlis = " + kl)[0];
                    TypPKV_C_KV_TYPY typPKV = AktualniV.Varianta.IVar.KalkVzorec.VratTypPKV((rowTyp["p_pkv_novy"] == System.DBNull.Value ? (int)rowTyp["p_pkv"] : ((int)rowTyp["p_pkv_novy"] == -2 ? (int)rowTyp["p_pkv"] : (int)rowTyp["p_pkv_novy"])));
                    if (typPKV == TypPKV_C_KV_TYPY.NN)
                    {
                        // Both the supplier label and its code are written to the edited row, and
                        // dodavatel_zmena marks it as changed.
                        rowPKV["dodavatel_novy"] = DodavatelVlast;
                        rowPKV["k_dod_novy"] = koddodvlast;
                    }
                    else
                    {
                        rowPKV["dodavatel_novy"] = DodavatelCizi;
                        rowPKV["k_dod_novy"] = koddodcizi;
                    }
                    rowPKV["dodavatel_zmena"] = true;
                    rowPKV["check"] = true;
                    // Quantity is summed again from the PR rows under the edited row's current key
                    // before the merge call.
                    rowPKV["mnozstvi"] = (decimal)0;
                    foreach (DataRow rowPR in ds_grid1.Tables[nazev2].Select("rozlis = " + (int)rowPKV["rozlis"]))
                    {
                        rowPKV["mnozstvi"] = (decimal)rowPKV["mnozstvi"] + (decimal)rowPR["mnozstvi"];
                    }
                    slouceniNaRadkuGridu = false;
                    SlouceniStejnychRadku(ds_grid1.Tables[nazev1].Rows.IndexOf(rowPKV));
                }
            }

            // The selection sets are rebuilt after the loop, in the same way as in the price
            // change.
            foreach (int klice in hromadnaSmazPKV)
            {
                vybranePKV.Remove(klice);
                foreach (DataRow rowPR in ds_grid1.Tables[nazev2].Select("rozlis = " + klice))
                {
                    vybranePRHromadne.Remove((int)rowPR["kod"]);
                }
            }
            foreach (int kl in hromadnaPridejPKV)
            {
                if (!vybranePKV.Contains(kl))
                {
                    vybranePKV.Add(kl);
                    foreach (DataRow rowPR in ds_grid1.Tables[nazev2].Select("rozlis = " + kl))
                    {
                        if (!vybranePRHromadne.Contains((int)rowPR["kod"]))
                            vybranePRHromadne.Add((int)rowPR["kod"]);
                    }
                }
            }

            hromadnaSmazPKV.Clear();
            hromadnaPridejPKV.Clear();

            hromadnaZmena = false;
        }

        /// <summary>
        /// Marks the ticked PR rows of c1FlexGrid1 for deletion. It only restyles the rows and
        /// queues them in tabSmazatVyskyt; ZapsatMazaniVyskytuDoDavky writes them into dsZmeny
        /// later.
        /// </summary>
        private void bSmazatPotrebu_Click(object sender, EventArgs e)
        {
            if (c1TrueDBGrid1.VisibleRows == 0)
                return;

            // Rows with typ_zadani 1 or 2 are refused with an error message and nothing is queued.
            if ((int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "typ_zadani"] == 1 || (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "typ_zadani"] == 2)
            {
                MessageBox.Show(StringResource.GetString("strLimitkyZmenaNelzeMazatVyskyt"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The loop starts at index 1, so row 0 of the flex grid is never read as data.
            for (int i = 1; i < c1FlexGrid1.Rows.Count; i++)
            {
                if ((bool)c1FlexGrid1[i, "vybrano"])
                {
                    // A PR code already in the queue is skipped, so repeated clicks neither
                    // duplicate queue rows nor restyle the row again.
                    if (tabSmazatVyskyt.Select("k_polozka_kalk = " + (int)c1FlexGrid1[i, "kod"]).Length == 0)
                    {
                        // The row gets the "smazat" style, a struck-out font and a red background
                        // so it is shown as queued for deletion.
                        c1FlexGrid1.Rows[i].Style = c1FlexGrid1.Styles["smazat"];
                        c1FlexGrid1.Rows[i].Style.Font = new Font(c1FlexGrid1.Rows[i].Style.Font, FontStyle.Strikeout);
                        c1FlexGrid1.Rows[i].StyleDisplay.BackColor = Color.Red;

                        // Each queue row stores the record key k_vety, the PR code and the
                        // requirement key "rozlis" it belonged to.
                        DataRow row = tabSmazatVyskyt.NewRow();
                        row["k_vety"] = (int)c1FlexGrid1[i, "k_vety"];
                        row["k_polozka_kalk"] = (int)c1FlexGrid1[i, "kod"];
                        row["k_limitka"] = (int)c1FlexGrid1[i, "rozlis"];
                        tabSmazatVyskyt.Rows.Add(row);
                    }
                }
            }
        }

        /// <summary>
        /// After an edit is stored, the grid moves back to pametRow when one is remembered, and the
        /// selection handler runs again with null arguments. The grid row is set to pametRow's
        /// index in table nazev1.
        /// </summary>
        private void c1TrueDBGrid1_AfterUpdate(object sender, EventArgs e)
        {
            if (pametRow != null)
            {
                c1TrueDBGrid1.Row = ds_grid1.Tables[nazev1].Rows.IndexOf(pametRow);
                c1TrueDBGrid1_SelChange(null, null);
            }
            // pametRow is cleared on every call, so a remembered row is used by only one update.
            pametRow = null;
        }

        /// <summary>
        /// Turns each queued deletion into two change rows in dsZmeny.
        /// </summary>
        private void ZapsatMazaniVyskytuDoDavky()
        {
            foreach (DataRow rowSmaz in tabSmazatVyskyt.Rows)
            {
                // A limitky_pr row names the PR occurrence by k_vety, k_polozka_kalk and
                // k_limitka.
                DataRow rowAdd = dsZmeny.Tables["limitky_pr"].NewRow();
                rowAdd["k_vety"] = (int)rowSmaz["k_vety"];
                rowAdd["k_polozka_kalk"] = (int)rowSmaz["k_polozka_kalk"];
                rowAdd["k_limitka"] = (int)rowSmaz["k_limitka"];
                dsZmeny.Tables["limitky_pr"].Rows.Add(rowAdd);

                // A limitky_kalk row is added for every queued PR, so two PR rows of the same
                // requirement give two rows with the same k_limitka. Apart from the key and stav,
                // its fields are filled with empty strings and zeros.
                rowAdd = dsZmeny.Tables["limitky_kalk"].NewRow();
                rowAdd["k_limitka"] = (int)rowSmaz["k_limitka"];
                rowAdd["stav"] = 3;
                rowAdd["dz"] = "";
                rowAdd["k_typ_pkv"] = 0;
                rowAdd["znacka_potreby"] = "";
                rowAdd["nazev_potreby"] = "";
                rowAdd["k_dodavatel"] = 0;
                rowAdd["k_mj_potreby"] = 0;
                rowAdd["jc_potreby"] = 0;
                rowAdd["jhm1"] = 0;
                rowAdd["jhm2"] = 0;
                dsZmeny.Tables["limitky_kalk"].Rows.Add(rowAdd);
            }
        }
    }
}
