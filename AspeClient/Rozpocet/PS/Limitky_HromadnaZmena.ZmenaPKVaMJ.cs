namespace AspeClient.Rozpocet.PS
{
    using AspeClient.modulCiselniky;
    using AspeClient.modulCiselniky.pgs;
    using AspeClient.DatoveZakladny;
    using AspeClient.SdileneCtrls.CombaPKVaSR;
    using AspeClient.Tools;
    using C1.Win.C1TrueDBGrid;
    using CancelEventArgs = System.ComponentModel.CancelEventArgs;
    using CancelEventHandler = System.ComponentModel.CancelEventHandler;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public partial class Limitky_HromadnaZmena : AspeBaseForm
    {
        /// <summary>
        /// Runs when the category dropdown opened by bZmenaPKV_Click closes. For every selected
        /// item it assigns the chosen category to the selected sub-rows. An item whose sub-rows are
        /// only partly selected is first split in two. Quantities are then recomputed and equal
        /// rows merged.
        /// </summary>
        private void dropDownKV_T0_ClosingPKVvybrane(object sender, CancelEventArgs e)
        {
            // A cancelled dropdown skips all edits, but the handler is still detached and the grid
            // refreshed below.
            if (dropDownKV_T0.DialogResult == DialogResult.OK)
            {
                if (dropDownKV_T0.treeView1.SelectedNode != null)
                {
                    //poznačeným položkám se nastaví nová PKV
                    DataRow r;
                    if ((r = (DataRow)dropDownKV_T0.treeView1.SelectedNode.Tag) != null)
                    {
                        // Raised only while the bulk change runs and lowered again at the end of
                        // this block.
                        hromadnaZmena = true;
                        // These lists collect selection changes that cannot be made inside the
                        // foreach over vybranePKV, because changing that collection while
                        // enumerating it would throw. They are applied after the loop.
                        hromadnaSmazPKV.Clear();
                        hromadnaPridejPKV.Clear();
                        bool vice = false;
                        DataRow rNaRadku = null;
                        bool pridejRadek = false;

                        //projdu už jen vybrané PKV
                        foreach (int id in vybranePKV)
                        {
                            // Reset for every item, so a match on an earlier id never carries
                            // over.
                            pridejRadek = false;
                            //najdu řádek v tabulce podle rozlišovacího kódu
                            //teď jen ty ze subodborů pro které je možné nastavit PKV vybrané v dropdownu, tím ušetřím čas v recalc gridu
                            //aktuálně projekčně nastavené subodbory nejspíše bude nutné nastavovat nově pokaždé (protože vím, kde je můžou mít a tak do indexu, kde je rozProjektNastaveno=true zahrnout jen ty znich seznamu dropdownu...)
                            DataRow r1;
                            // Walks the grid, not the table, so rows are read in displayed order.
                            for (int i = 0; i < ds_grid1.Tables[nazev1].Rows.Count; i++)
                            {
                                // The first empty rozlis cell ends the search. Grid rows past the
                                // data read as null, and null.ToString() is not called because the
                                // indexer returns an object whose string form is "".
                                if (c1TrueDBGrid1[i, "rozlis"].ToString() == "")
                                {//empty cells are null not DBNull
                                    break;
                                }
                                else if ((int)c1TrueDBGrid1[i, "rozlis"] == id)
                                {
                                    //BEZ PKV
                                    if ((int)c1TrueDBGrid1[i, "typ_zadani"] == (int)TypyZadaniPotrebPS.Bez_PKV
                                        && dsKodySubd.Tables[0].Select("kod = " + (int)r["k_typ_pkv"]).Length != 0)
                                    { break; }
                                    //S PKV
                                    else if ((int)c1TrueDBGrid1[i, "typ_zadani"] == (int)TypyZadaniPotrebPS.S_PKV
                                        && dsKodySubd.Tables[0].Select("kod = " + (int)r["k_typ_pkv"]).Length == 0)
                                    { break; }

                                    // Reached only when typ_zadani is compatible with the chosen
                                    // category. Bez_PKV rows are skipped if the category's
                                    // k_typ_pkv is one of the dsKodySubd codes, and S_PKV rows are
                                    // skipped if it is not.
                                    pridejRadek = true; ;
                                    break;
                                }
                            }
                            //pokud jsem nalezl souhlasný řádek, a PKV nebo typ zadání nesouhlasí, tak to musím resit...
                            if (pridejRadek)
                            {
                                // vice becomes true when at least one sub-row of this item is not
                                // selected. That is the case where the item must be split.
                                vice = false;
                                kodyPRpamet.Clear();
                                // Taking the first match relies on rozlis identifying exactly one
                                // item row at this point.
                                r1 = ds_grid1.Tables[nazev1].Select("rozlis = " + id)[0];
                                foreach (DataRow pol in ds_grid1.Tables[nazev2].Select("rozlis = " + id))
                                {
                                    if (!vybranePRHromadne.Contains((int)pol["kod"]))
                                    { vice = true; }
                                    else
                                    { kodyPRpamet.Add((int)pol["kod"]); }
                                }
                                // With no selected sub-rows the item is left untouched, even if
                                // the item itself is selected.
                                if (kodyPRpamet.Count != 0)
                                {
                                    // Partial selection: a copy of the item is inserted to keep
                                    // the unselected sub-rows under the old rozlis. The original
                                    // row r1 gets a fresh code and carries the change.
                                    if (vice)
                                    {
                                        //jak se něco nahrazuje nahoru, tak se provede duplikát celé položky, pokud to vyřeším v selectu, tak ano? nebo je lepší to provést i po dobu editace? (podařilo se to i po dobu editace)                                
                                        DataRow rNew = ds_grid1.Tables[nazev1].NewRow();      //vytvořím prázdný řádek

                                        rNew["vybrano"] = false;
                                        // -2 is handled like DBNull, meaning no new value. check
                                        // is false only when unit, category and supplier have no
                                        // new value, joc equals zmena_joc, and kodPolozky is set.
                                        rNew["check"] = !(
                                            (r1["k_mj"] == DBNull.Value || (int)r1["k_mj"] == -2) &&
                                            (r1["p_pkv_novy"] == DBNull.Value || (int)r1["p_pkv_novy"] == -2) &&
                                            (r1["k_dod_novy"] == DBNull.Value || (int)r1["k_dod_novy"] == -2) &&
                                            ((decimal)r1["joc"] == (decimal)r1["zmena_joc"]) &&
                                            r1["kodPolozky"] != DBNull.Value
                                        );
                                        rNew["znacka"] = r1["znacka"];
                                        rNew["znacka_pkv"] = r1["znacka_pkv"];
                                        rNew["znacka_pkv_novy"] = r1["znacka_pkv_novy"];
                                        rNew["nazev"] = r1["nazev"];
                                        rNew["nazev_novy"] = r1["nazev_novy"];
                                        rNew["mnozstvi"] = r1["mnozstvi"];
                                        rNew["joc_puv"] = r1["joc_puv"];
                                        rNew["joc"] = r1["joc"];
                                        rNew["procento"] = r1["procento"];
                                        rNew["zmena_joc"] = r1["zmena_joc"];
                                        rNew["kalk_cena"] = r1["kalk_cena"];
                                        rNew["mj"] = r1["mj"];
                                        rNew["mj_novy"] = r1["mj_novy"];
                                        rNew["procento_ceny"] = r1["procento_ceny"];
                                        rNew["dodavatel"] = r1["dodavatel"];
                                        rNew["dodavatel_novy"] = r1["dodavatel_novy"];
                                        rNew["k_dodavatel"] = r1["k_dodavatel"];
                                        rNew["dodavatel_zmena"] = r1["dodavatel_zmena"];
                                        rNew["p_znacka"] = r1["p_znacka"];
                                        rNew["p_pkv"] = r1["p_pkv"];
                                        rNew["p_pkv_novy"] = r1["p_pkv_novy"];
                                        rNew["p_mj"] = r1["p_mj"];
                                        rNew["k_mj"] = r1["k_mj"];
                                        rNew["mj_zmena"] = r1["mj_zmena"];
                                        rNew["k_dod_novy"] = r1["k_dod_novy"];
                                        rNew["p_nazev"] = r1["p_nazev"];
                                        rNew["nazev_zmena"] = r1["nazev_zmena"];
                                        rNew["rozlis"] = r1["rozlis"];
                                        rNew["kodPolozky"] = r1["kodPolozky"];
                                        rNew["typ_zadani"] = r1["typ_zadani"];
                                        // InsertAt places the copy directly before r1, so both
                                        // halves of the split stay adjacent in the grid.
                                        ds_grid1.Tables[nazev1].Rows.InsertAt(rNew, ds_grid1.Tables[nazev1].Rows.IndexOf(r1));  //vložím nový řádek pod aktuální a před ten odkterého vycházím..
                                        // The old code must leave the selection, because after the
                                        // split it refers only to the unselected remainder. It is
                                        // queued rather than removed here, since vybranePKV is
                                        // being enumerated.
                                        if (vybranePKV.Contains(r1["rozlis"]))                                           //pokud by aktuální rozlis byl ve vybranch, tak nove vznikliý nebude
                                        { hromadnaSmazPKV.Add(r1["rozlis"]); }
                                        // A new unused code for the selected half. Every split
                                        // takes the next value, so codes never repeat within this
                                        // form.
                                        rozlisKod++;
                                        r1["rozlis"] = rozlisKod;

                                        // The selected half stays marked as selected.
                                        r1["vybrano"] = true;            //jelikož se rozděluje položka, tak jasně ta vybraná chci mít v mých vybraných při hromadném rozděleni

                                        bool hitHrom = false;           //byla zasažena nějaká PŘ v hromadné tabulce, pokud ne, tak tam zbytečně nepřidávám ani ji nemažu
                                        ArrayList zmazat = new ArrayList();
                                        List<DataRow> pridat = new List<DataRow>();
                                        List<DataRow> mazatP = new List<DataRow>();
                                        // Select is evaluated again on each pass. That is correct
                                        // only because rows are added and removed after this loop,
                                        // so the result and its indexes stay the same.
                                        for (int i = 0; i < dtNahrazenePKV.Select("kodPKV = " + id).Length; i++)                              //hledám, v jak velkém druhém detailu je použita, proskrtám od spodu žesng
                                        {
                                            // dtNahrazenePKV rows hold the sub-row codes in an
                                            // ArrayList in kody_PR. Those lists are edited in
                                            // place below.
                                            rNaRadku = dtNahrazenePKV.Select("kodPKV = " + id)[i];                             //u nově vloženého je nutné nahradit i kodPKV

                                            hitHrom = false;

                                            // zmazat is reused. The codes it gathers are the
                                            // selected sub-row codes moved from this replacement
                                            // row to the new code.
                                            zmazat.Clear();
                                            foreach (int idf in kodyPRpamet)     //kody pr z aktuelniho contextu, kod rozlisovaci v databazi nas nezajima
                                            {
                                                // Each selected code found here is removed from the
                                                // old row's list, so it ends up in exactly one of
                                                // the two rows.
                                                if (((ArrayList)rNaRadku["kody_PR"]).Contains(idf))
                                                {
                                                    ((ArrayList)rNaRadku["kody_PR"]).Remove(idf);
                                                    zmazat.Add(idf);
                                                    hitHrom = true;
                                                }
                                            }

                                            if (hitHrom)
                                            {
                                                // The moved codes get a replacement row of their own
                                                // under the new code, copying the descriptive
                                                // values.
                                                DataRow rN = dtNahrazenePKV.NewRow();
                                                rN["kodPKV"] = rozlisKod;
                                                rN["text"] = rNaRadku["text"];
                                                rN["znacka"] = rNaRadku["znacka"];
                                                rN["nazev"] = rNaRadku["nazev"];
                                                rN["znacka_pkv"] = rNaRadku["znacka_pkv"];
                                                rN["joc_puv"] = rNaRadku["joc_puv"];
                                                rN["joc"] = rNaRadku["joc"];
                                                rN["kalk_cena"] = rNaRadku["kalk_cena"];
                                                rN["mj"] = rNaRadku["mj"];
                                                rN["procento_ceny"] = rNaRadku["procento_ceny"];
                                                rN["dodavatel"] = rNaRadku["dodavatel"];
                                                rN["k_dodavatel"] = rNaRadku["k_dodavatel"];
                                                rN["p_pkv"] = rNaRadku["p_pkv"];
                                                rN["p_mj"] = rNaRadku["p_mj"];
                                                rN["p_nazev"] = rNaRadku["p_nazev"];
                                                rN["kodPolozky"] = rNaRadku["kodPolozky"];
                                                // Clone is needed because zmazat is cleared on the
                                                // next pass. Without it, every new row would share
                                                // one list that ends up empty.
                                                rN["kody_PR"] = zmazat.Clone();

                                                pridat.Add(rN);
                                                // An old row left with no codes has been fully moved
                                                // and is dropped.
                                                if (((ArrayList)rNaRadku["kody_PR"]).Count == 0)
                                                {
                                                    mazatP.Add(rNaRadku);
                                                }
                                            }
                                        }


                                        // Added and removed only after the loop, so the indexed
                                        // Select results above are not shifted.
                                        foreach (DataRow rAdd in pridat)
                                        {
                                            dtNahrazenePKV.Rows.Add(rAdd);
                                        }

                                        foreach (DataRow rRemove in mazatP)
                                        {
                                            dtNahrazenePKV.Rows.Remove(rRemove);
                                        }


                                        //ostatním vybraným pr v další tabulce po rozlisu, který se s hromadnou zmenu mění, musím rozlisPKV kód upravit, aby pracovali správně
                                        hromadnaPridejPKV.Add(rozlisKod);
                                        // Only the selected sub-rows move to the new code. The
                                        // unselected ones keep the old id, which now belongs to
                                        // rNew.
                                        foreach (DataRow r2 in ds_grid1.Tables[nazev2].Select("rozlis = " + id))
                                        {
                                            if (vybranePRHromadne.Contains((int)r2["kod"]))
                                                r2["rozlis"] = rozlisKod;
                                        }

                                        //v novém vzniklém řádku musím upravit hodnotu, může tam být nově pro PKV i nenulové malnožství, MJ
                                        rNew["mnozstvi"] = 0;
                                        foreach (DataRow r2 in ds_grid1.Tables[nazev2].Select("rozlis = " + rNew["rozlis"]))
                                        {
                                            rNew["mnozstvi"] = (decimal)rNew["mnozstvi"] + (decimal)r2["mnozstvi"];
                                        }
                                    }

                                    // The effective current category is p_pkv_novy when set and
                                    // not -2, otherwise p_pkv.
                                    AspeSdilene.Enums.TypPKV_C_KV_TYPY topn = AktualniV.Varianta.IVar.KalkVzorec.VratTypPKV((r1["p_pkv_novy"] == DBNull.Value) ?
                                                                                        (int)r1["p_pkv"] :
                                                                                        ((int)r1["p_pkv_novy"] == -2) ?
                                                                                            (int)r1["p_pkv"] : (int)r1["p_pkv_novy"]);
                                    AspeSdilene.Enums.TypPKV_C_KV_TYPY tpkn = AktualniV.Varianta.IVar.KalkVzorec.VratTypPKV(r["k_typ_pkv"]);

                                    // Clearing the new supplier only when the category type
                                    // changes and either side is MateriálPR.
                                    if (topn != tpkn)
                                    {
                                        if (topn == AspeSdilene.Enums.TypPKV_C_KV_TYPY.MateriálPR || tpkn == AspeSdilene.Enums.TypPKV_C_KV_TYPY.MateriálPR)
                                        {
                                            //pokud jsou v loňským PKV a novém nakonec je MATERIAL takový, že zaniká Dodavatel, tak bych ho mel vymazat...                           
                                            r1["dodavatel_novy"] = "";
                                            // -2 marks "no new value", matching the check tests
                                            // above.
                                            r1["k_dod_novy"] = -2;
                                        }
                                    }

                                    // Applies the chosen category to r1. Without a split this is
                                    // the whole item, and after a split it is the selected half.
                                    r1["znacka_pkv_novy"] = r["znacka"].ToString().Trim();
                                    r1["p_pkv_novy"] = (int)r["k_typ_pkv"];
                                    // The row is flagged as changed regardless of its previous
                                    // check value.
                                    r1["check"] = true;     //tohle aby tam pro kontrolu nemuselo být na tom samém řádku...
                                    // Quantity is rebuilt from the sub-rows now under r1's code,
                                    // which after a split are only the selected ones.
                                    r1["mnozstvi"] = 0;
                                    foreach (DataRow r2 in ds_grid1.Tables[nazev2].Select("rozlis = " + r1["rozlis"]))
                                    {
                                        r1["mnozstvi"] = (decimal)r1["mnozstvi"] + (decimal)r2["mnozstvi"];
                                    }

                                    //Slučuji položky na jednom řádku, kvůli expanznímu sloupci - POZOR SLOUČENÍ CELÉ RODINY .. TOTO MI NEMÁ PROMĚNIT TY HODNOTY, KTERÉ BYCH ČISTÉ MĚL MÍT NA PŘED TEÍTM,
                                    // KDŽ NEMĚNÍM VZOREC A PŘÍSLUŠNÉ CENY...      --- JE TŘEBA VZNÍT POZOR NA RECALC ROUTINU !!!!!!!!
                                    slouceniNaRadkuGridu = false;
                                    // Merging runs after the quantity and code updates. The index
                                    // is taken freshly because the insert before r1 shifted it by
                                    // one.
                                    SlouceniStejnychRadku(ds_grid1.Tables[nazev1].Rows.IndexOf(r1));
                                }
                            }
                        }

                        // Runs after the loop, so vybranePKV is no longer being enumerated. The
                        // sub-rows still under an old id are the unselected remainder, and their
                        // codes leave the bulk selection.
                        foreach (int id in hromadnaSmazPKV)
                        {
                            vybranePKV.Remove(id);
                            foreach (DataRow r2 in ds_grid1.Tables[nazev2].Select("rozlis = " + id))
                            {
                                vybranePRHromadne.Remove((int)r2["kod"]);
                            }
                        }

                        // New codes join the selection together with their sub-rows. The Contains
                        // checks prevent duplicates.
                        foreach (int id in hromadnaPridejPKV)
                        {
                            if (!vybranePKV.Contains(id))
                            {
                                vybranePKV.Add(id);
                                foreach (DataRow r2 in ds_grid1.Tables[nazev2].Select("rozlis = " + id))
                                {
                                    if (!vybranePRHromadne.Contains((int)r2["kod"]))
                                        vybranePRHromadne.Add((int)r2["kod"]);
                                }
                            }
                        }

                        // Emptied so no leftovers reach the next bulk change.
                        hromadnaSmazPKV.Clear();
                        hromadnaPridejPKV.Clear();
                        hromadnaZmena = false;
                    }
                }
            }
            // Detached every time, because each click creates a new dropdown and attaches this
            // handler again.
            dropDownKV_T0.Closing -= new CancelEventHandler(dropDownKV_T0_ClosingPKVvybrane);
            c1TrueDBGrid1.RefreshRow(c1TrueDBGrid1.Row);
            c1TrueDBGrid1.Refresh();
        }

        /// <summary>
        /// Opens the category dropdown at the cursor. The change itself happens in
        /// dropDownKV_T0_ClosingPKVvybrane when it closes.
        /// </summary>
        private void bZmenaPKV_Click(object sender, EventArgs e)
        {
            // Nothing to change unless both an item and at least one of its sub-rows are selected.
            if (vybranePKV.Count == 0 || vybranePRHromadne.Count == 0) { return; }

            dropDownKV_T0 = new DropDownKV_T0(k_kv);
            dropDownKV_T0.ZpusobZobrazeni = DropDownKV_T0.StromZpusobZobrazeni.Razeni_Prip;
            dropDownKV_T0.Closing += new CancelEventHandler(dropDownKV_T0_ClosingPKVvybrane);
            dropDownKV_T0.ShowFromPoint(new Point(Cursor.Position.X, Cursor.Position.Y));
        }

        /// <summary>
        /// Bulk unit change. It follows the same split, move and merge steps as the category
        /// change, but sets k_mj and mj_novy instead.
        /// </summary>
        private void bZmenaMJ_Click(object sender, EventArgs e)
        {
            // Nothing to change unless both an item and at least one of its sub-rows are selected.
            if (vybranePKV.Count == 0 || vybranePRHromadne.Count == 0) { return; }

            frmCisMJ f = new frmCisMJ();
            // The dialog starts on the current row's unit. That is k_mj when it is an int other
            // than -2, otherwise p_mj when it is an int, otherwise -1.
            f.pgsCisMJ1.KodVety = c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_mj"] is int ? ((int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_mj"] != -2 ? (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "k_mj"] : c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_mj"] is int ? (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_mj"] : -1) :
                (c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_mj"] is int ? (int)c1TrueDBGrid1[c1TrueDBGrid1.Row, "p_mj"] : -1);

            // A cancelled dialog leaves everything unchanged, and nothing is refreshed here.
            if (f.ShowDialog() == DialogResult.OK)
            {
                hromadnaZmena = true;
                // Old codes of split items are collected here and removed from the selection after
                // the loop.
                hromadnaSmazPKV.Clear();    //důležité pro hromadnou změnu, kdy se jedna a více položaek od jednoho typu položky nemusí hromadné změny zůčastnit v ôplnosti, ale u něj chci provát rozdělení - smazat ji v aktuálním prohledávání
                hromadnaPridejPKV.Clear();
                bool vice = false;
                DataRow rNaRadku = null;
                bool pridejRadek = false;

                //projdu už jen vybrané PKV
                foreach (int id in vybranePKV)
                {
                    // Reset for every item, so a match on an earlier id never carries over.
                    pridejRadek = false;
                    //najdu řádek v tabulce podle rozlišovacího kódu
                    //teď jen ty ze subodborů pro které je možné nastavit PKV vybrané v dropdownu, tím ušetřím čas v recalc gridu
                    //aktuálně projekčně nastavené subodbory nejspíše bude nutné nastavovat nově pokaždé (protože vím, kde je můžou mít a tak do indexu, kde je rozProjektNastaveno=true zahrnout jen ty znich seznamu dropdownu...)
                    DataRow r1;
                    for (int i = 0; i < ds_grid1.Tables[nazev1].Rows.Count; i++)
                    {
                        // The first empty rozlis cell ends the search. Empty grid cells are null,
                        // not DBNull.
                        if (c1TrueDBGrid1[i, "rozlis"].ToString() == "")
                        {//empty cells are null not DBNull
                            break;
                        }
                        else if ((int)c1TrueDBGrid1[i, "rozlis"] == id)   //nadále riziko spatneho prirazeni PKV, kdž chci przit jen s nějakými subodbory, tomu lze ale předejít TAGem, kter odkazuje na místo v databázi
                        {
                            //BEZ PKV
                            if ((int)c1TrueDBGrid1[i, "typ_zadani"] == (int)TypyZadaniPotrebPS.Bez_PKV)
                            { break; }
                            //S PKV
                            else if ((int)c1TrueDBGrid1[i, "typ_zadani"] == (int)TypyZadaniPotrebPS.S_PKV)
                            { break; }

                            // Unlike the category change, rows of both typ_zadani kinds Bez_PKV
                            // and S_PKV are always skipped for a unit change.
                            pridejRadek = true;
                            break;
                        }
                    }
                    //pokud jsem nalezl souhlasný řádek, a PKV nebo typ zadání nesouhlasí, tak to musím resit...
                    if (pridejRadek)
                    {
                        // vice becomes true when at least one sub-row of this item is not
                        // selected. That is the case where the item must be split.
                        vice = false;
                        kodyPRpamet.Clear();
                        // Taking the first match relies on rozlis identifying exactly one item row
                        // at this point.
                        r1 = ds_grid1.Tables[nazev1].Select("rozlis = " + id)[0];
                        foreach (DataRow pol in ds_grid1.Tables[nazev2].Select("rozlis = " + id))
                        {
                            if (!vybranePRHromadne.Contains((int)pol["kod"]))
                            { vice = true; }
                            else
                            { kodyPRpamet.Add((int)pol["kod"]); }
                        }

                        if (kodyPRpamet.Count != 0)       //pokud není PR vybrana, tak stale mohlo byt vybrano PKV a nic se nemeni
                        {
                            //pro správný recalc grid musím duplikovat celý první row, protože zde nedojde při agregaci ke slučování
                            if (vice)
                            {
                                //jak se něco nahrazuje nahoru, tak se provede duplikát celé položky, pokud to vyřeším v selectu, tak ano? nebo je lepší to provést i po dobu editace? (podařilo se to i po dobu editace)                                
                                DataRow rNew = ds_grid1.Tables[nazev1].NewRow();      //vytvořím prázdný řádek

                                //ZKOPÍROVAT VŠECHNY PŘÍSLUŠNÉ DATOVÉ HODNOTY

                                rNew["vybrano"] = false;
                                // -2 is handled like DBNull. check is false only when nothing is
                                // pending and kodPolozky is set.
                                rNew["check"] = !(
                                    (r1["k_mj"] == DBNull.Value || (int)r1["k_mj"] == -2) &&
                                    (r1["p_pkv_novy"] == DBNull.Value || (int)r1["p_pkv_novy"] == -2) &&
                                    (r1["k_dod_novy"] == DBNull.Value || (int)r1["k_dod_novy"] == -2) &&
                                    ((decimal)r1["joc"] == (decimal)r1["zmena_joc"]) &&
                                    r1["kodPolozky"] != DBNull.Value
                                );
                                rNew["znacka"] = r1["znacka"];
                                rNew["znacka_pkv"] = r1["znacka_pkv"];
                                rNew["znacka_pkv_novy"] = r1["znacka_pkv_novy"];
                                rNew["nazev"] = r1["nazev"];
                                rNew["nazev_novy"] = r1["nazev_novy"];
                                rNew["mnozstvi"] = r1["mnozstvi"];
                                rNew["joc_puv"] = r1["joc_puv"];
                                rNew["joc"] = r1["joc"];
                                rNew["procento"] = r1["procento"];
                                rNew["zmena_joc"] = r1["zmena_joc"];
                                rNew["kalk_cena"] = r1["kalk_cena"];
                                rNew["mj"] = r1["mj"];
                                rNew["mj_novy"] = r1["mj_novy"];
                                rNew["procento_ceny"] = r1["procento_ceny"];
                                rNew["dodavatel"] = r1["dodavatel"];
                                rNew["dodavatel_novy"] = r1["dodavatel_novy"];
                                rNew["k_dodavatel"] = r1["k_dodavatel"];
                                rNew["dodavatel_zmena"] = r1["dodavatel_zmena"];
                                rNew["p_znacka"] = r1["p_znacka"];
                                rNew["p_pkv"] = r1["p_pkv"];
                                rNew["p_pkv_novy"] = r1["p_pkv_novy"];
                                rNew["p_mj"] = r1["p_mj"];
                                rNew["k_mj"] = r1["k_mj"];
                                rNew["mj_zmena"] = r1["mj_zmena"];
                                rNew["k_dod_novy"] = r1["k_dod_novy"];
                                rNew["p_nazev"] = r1["p_nazev"];
                                rNew["nazev_zmena"] = r1["nazev_zmena"];
                                rNew["rozlis"] = r1["rozlis"];
                                rNew["kodPolozky"] = r1["kodPolozky"];
                                rNew["typ_zadani"] = r1["typ_zadani"];
                                // The copy goes directly before r1 and keeps the old rozlis for
                                // the unselected sub-rows.
                                ds_grid1.Tables[nazev1].Rows.InsertAt(rNew, ds_grid1.Tables[nazev1].Rows.IndexOf(r1));  //vložím nový řádek pod aktuální a před ten odkterého vycházím..

                                //pokud je rozlis v mých pkv uložen, tak by pozdější chyba ve vybranných grafech měl pomoci pozdější smazání toho jiného, co nemam vybrano v gridu u druhého detailu
                                if (vybranePKV.Contains(r1["rozlis"]))     //pokud by aktuální rozlis byl ve vybranch, tak nove vznikliý nebude
                                { hromadnaSmazPKV.Add(r1["rozlis"]); }
                                // The selected half gets a new unique code.
                                rozlisKod++;
                                r1["rozlis"] = rozlisKod;

                                r1["vybrano"] = true;            //jelikož se rozděluje položka, tak jasně ta vybraná chci mít v mých vybraných při hromadném rozděleni


                                bool hitHrom = false;           //byla zasažena nějaká PŘ v hromadné tabulce, pokud ne, tak tam zbytečně nepřidávám ani ji nemažu
                                ArrayList zmazat = new ArrayList();
                                List<DataRow> pridat = new List<DataRow>();
                                List<DataRow> mazatP = new List<DataRow>();
                                // Select is evaluated again each pass. This works because table
                                // changes are deferred until after the loop.
                                for (int i = 0; i < dtNahrazenePKV.Select("kodPKV = " + id).Length; i++)                              //hledám, v jak velkém druhém detailu je použita, proskrtám od spodu žesng
                                {
                                    rNaRadku = dtNahrazenePKV.Select("kodPKV = " + id)[i];      //paměťová tabulka se zobrazuje v detailu pro aktuální pkv, přičemž jsou vybrány položky k editaci z detailu od první hladiny, (i pro adresovou dedikaci editace mohu zde využit ten co užšjiz fukguje)

                                    hitHrom = false;

                                    zmazat.Clear();
                                    foreach (int idf in kodyPRpamet)     //kody pr z aktuelniho contextu, kod rozlisovaci v databazi nas nezajima
                                    {
                                        if (((ArrayList)rNaRadku["kody_PR"]).Contains(idf))
                                        {
                                            ((ArrayList)rNaRadku["kody_PR"]).Remove(idf);
                                            zmazat.Add(idf);
                                            hitHrom = true;
                                        }
                                    }

                                    if (hitHrom)
                                    {
                                        DataRow rN = dtNahrazenePKV.NewRow();
                                        rN["kodPKV"] = rozlisKod;
                                        rN["text"] = rNaRadku["text"];
                                        rN["znacka"] = rNaRadku["znacka"];
                                        rN["nazev"] = rNaRadku["nazev"];
                                        rN["znacka_pkv"] = rNaRadku["znacka_pkv"];
                                        rN["joc_puv"] = rNaRadku["joc_puv"];
                                        rN["joc"] = rNaRadku["joc"];
                                        rN["kalk_cena"] = rNaRadku["kalk_cena"];
                                        rN["mj"] = rNaRadku["mj"];
                                        rN["procento_ceny"] = rNaRadku["procento_ceny"];
                                        rN["dodavatel"] = rNaRadku["dodavatel"];
                                        rN["k_dodavatel"] = rNaRadku["k_dodavatel"];
                                        rN["p_pkv"] = rNaRadku["p_pkv"];
                                        rN["p_mj"] = rNaRadku["p_mj"];
                                        rN["p_nazev"] = rNaRadku["p_nazev"];
                                        rN["kodPolozky"] = rNaRadku["kodPolozky"];
                                        // Clone is needed because zmazat is cleared on the next
                                        // pass.
                                        rN["kody_PR"] = zmazat.Clone();

                                        pridat.Add(rN);
                                        if (((ArrayList)rNaRadku["kody_PR"]).Count == 0)
                                        {
                                            mazatP.Add(rNaRadku);
                                        }
                                    }
                                }


                                // Deferred adds and removes keep the indexes of the loop above
                                // stable.
                                foreach (DataRow rAdd in pridat)
                                {
                                    dtNahrazenePKV.Rows.Add(rAdd);
                                }

                                foreach (DataRow rRemove in mazatP)
                                {
                                    dtNahrazenePKV.Rows.Remove(rRemove);
                                }


                                //ostatním vybraným pr v další tabulce po rozlisu, který se s hromadnou zmenu mění, musím rozlisPKV kód upravit, aby pracovali správně
                                hromadnaPridejPKV.Add(rozlisKod);
                                // Only selected sub-rows move to the new code.
                                foreach (DataRow r2 in ds_grid1.Tables[nazev2].Select("rozlis = " + id))
                                {
                                    if (vybranePRHromadne.Contains((int)r2["kod"]))
                                        r2["rozlis"] = rozlisKod;
                                }

                                //v novém vzniklém řádku musím upravit hodnotu, může tam být nově pro PKV i nenulové malnožství, MJ
                                rNew["mnozstvi"] = 0;
                                // The copy's quantity is rebuilt from the remaining unselected
                                // sub-rows.
                                foreach (DataRow r2 in ds_grid1.Tables[nazev2].Select("rozlis = " + rNew["rozlis"]))
                                {
                                    rNew["mnozstvi"] = (decimal)rNew["mnozstvi"] + (decimal)r2["mnozstvi"];
                                }
                            }

                            // Uses the unit picked in the dialog. KodVety now holds the chosen
                            // code, not the starting value set above.
                            r1["mj_novy"] = f.pgsCisMJ1.Veta["znacka"];
                            r1["k_mj"] = f.pgsCisMJ1.KodVety;

                            // mj_zmena and check mark r1 as changed whatever their previous values
                            // were.
                            r1["mj_zmena"] = true;          //tohle aby tam pro kontrolu nemuselo být na tom samém řádku...
                            r1["check"] = true;
                            // Quantity is rebuilt from the sub-rows now under r1's code.
                            r1["mnozstvi"] = 0;
                            foreach (DataRow r2 in ds_grid1.Tables[nazev2].Select("rozlis = " + r1["rozlis"]))
                            {
                                r1["mnozstvi"] = (decimal)r1["mnozstvi"] + (decimal)r2["mnozstvi"];
                            }

                            //Slučuji položky na jednom řádku, kvůli expanznímu sloupci - POZOR SLOUČENÍ CELÉ RODINY .. TOTO MI NEMÁ PROMĚNIT TY HODNOTY, KTERÉ BYCH ČISTÉ MĚL MÍT NA PŘED TEÍTM,
                            // KDŽ NEMĚNÍM VZOREC A PŘÍSLUŠNÉ CENY...      --- JE TŘEBA VZNÍT POZOR NA RECALC ROUTINU !!!!!!!!
                            slouceniNaRadkuGridu = false;
                            // The index is read after the insert, so it points at r1 and not the
                            // copy.
                            SlouceniStejnychRadku(ds_grid1.Tables[nazev1].Rows.IndexOf(r1));
                        }
                    }
                }

                // Old codes of split items now cover only unselected sub-rows, so they and those
                // sub-row codes leave the selection.
                foreach (int id in hromadnaSmazPKV)
                {
                    vybranePKV.Remove(id);
                    foreach (DataRow r2 in ds_grid1.Tables[nazev2].Select("rozlis = " + id))
                    {
                        vybranePRHromadne.Remove((int)r2["kod"]);
                    }
                }

                // New codes and their sub-rows join the selection without duplicates.
                foreach (int id in hromadnaPridejPKV)
                {
                    if (!vybranePKV.Contains(id))
                    {
                        vybranePKV.Add(id);
                        foreach (DataRow r2 in ds_grid1.Tables[nazev2].Select("rozlis = " + id))
                        {
                            if (!vybranePRHromadne.Contains((int)r2["kod"]))
                                vybranePRHromadne.Add((int)r2["kod"]);
                        }
                    }
                }

                hromadnaSmazPKV.Clear();
                hromadnaPridejPKV.Clear();
                hromadnaZmena = false;
            }
        }
    }
}
