/*
 * Handles the end of a cell edit in the grid that shows data.Tables[0]. It checks the new value,
 * undoes it when it is not allowed, and keeps dependent columns, change flags and the side tables
 * dataZatrideniKateg and dataZatrideniSkupinyZBV in step with it. Control runs through an early
 * exit for souvislost_s_vicepraci, a zero check, a drawing-limit check against data fetched by
 * item code, a sign-change branch for kategoriePolDod, a general block guarded by uzJsemToDelal,
 * and a last pass that sets souvislost_s_vicepraci from the sign of mnozstvi. Grid column and row
 * indexes are used directly as indexes into data.Tables[0], so grid and table must line up.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;
using C1.Win.C1TrueDBGrid;
using AspeSdilene;

namespace AspeClient.SdileneCtrls.MR
{
    public partial class VykazVymerDodatky : AspeClient.Tools.AspeBaseControl
    {

        #region metody a funkce formulare

        /// <summary>
        /// Runs after a grid cell edit. When e is null, every "e != null ? e.ColIndex : 2" treats
        /// the call as an edit of column 2, which the code treats as mnozstvi. The rejecting
        /// branches put back predHodnotaF or predHodnotaP, so those fields must hold the cell's
        /// value from before the edit when this runs. Each return ends the handler early, so later
        /// steps on that path are skipped: the header recount, the update calls and the final
        /// souvislost pass.
        /// </summary>
        [Modify("AB", "20.5.2005", TypUpravy.Add, Popis = "doplneno aktualizovani poctu dodatku")]
        //09.03.2005	pokud je vypnuto zaznamenava pouze do dpvodneho datasetu + datova kontrola pro pecerpani + priznaky pro nutnost ulozeni
        private void c1TrueDBGridData_AfterColEdit(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            // With skupinyZBV set, an edit of souvislost_s_vicepraci only marks that column as
            // changed, and none of the checks below run for it.
            if (e != null && skupinyZBV && c1TrueDBGridData.Columns[e.ColIndex].DataField == "souvislost_s_vicepraci")
            {
                dataZmenenaSouvislostKl = true;
                return;
            }
            // Convert.ToDecimal and Convert.ToBoolean throw InvalidCastException on DBNull. An
            // empty column 2, column 3 or muzunulovat cell therefore ends this try quietly, and
            // the handler goes on to the sections below without the zero and drawing checks.
            try
            {
                // A row whose columns 2 and 3 are both zero is kept only when muzunulovat is true.
                // Otherwise the edited cell goes back to predHodnotaF, or to DBNull when there was
                // no earlier value, and nothing else runs.
                if (Convert.ToDecimal(data.Tables[0].Rows[c1TrueDBGridData.Row][2]) == 0 && Convert.ToDecimal(data.Tables[0].Rows[c1TrueDBGridData.Row][3]) == 0 && !Convert.ToBoolean(data.Tables[0].Rows[c1TrueDBGridData.Row]["muzunulovat"]))
                {
                    if(!predHodnotaF.HasValue) 
                        data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] = DBNull.Value;
                    else
                        data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] = predHodnotaF;
                    return;
                }
                
                // The drawing limit is checked only when at least one kind of overdraw is
                // disallowed and the row's kod is greater than zero.
                if (!PovolitPrecerpaniFakt || !PovolitPrecerpaniProv)
                {
                    if (Convert.ToInt32(data.Tables[0].Rows[c1TrueDBGridData.Row]["kod"]) > 0)
                    {
                        // CerpaniPolozky is called once per edit with the row's kod, and only the
                        // first row of its first table is read. A null result, no tables or no
                        // rows all skip the limit check.
                        DataSet CerpaniPol = iVar.CerpaniPolozky(Convert.ToInt32(data.Tables[0].Rows[c1TrueDBGridData.Row]["kod"]));
                        if (CerpaniPol != null)
                        {
                            if (CerpaniPol.Tables.Count > 0)
                            {
                                if (CerpaniPol.Tables[0].Rows.Count != 0)
                                {
                                    // The limits below apply only while CerpaniDodatku is set.
                                    if (CerpaniDodatku)
                                    {

                                        if ((e != null ? e.ColIndex : 2) == 2 && !PovolitPrecerpaniFakt)
                                        {
                                            // The new quantity may not fall short of the drawn
                                            // mnozstvi in the direction of its sign. With 10
                                            // drawn, 8 is refused and 12 accepted; with -5 drawn,
                                            // -3 is refused and -7 accepted. A drawn value of 0
                                            // counts as non-negative, so it refuses any negative
                                            // entry.
                                            if ((Convert.ToDecimal(CerpaniPol.Tables[0].Rows[0]["mnozstvi"]) >= 0 && Convert.ToDecimal(CerpaniPol.Tables[0].Rows[0]["mnozstvi"]) > Convert.ToDecimal(data.Tables[0].Rows[c1TrueDBGridData.Row][2])) ||
                                                (Convert.ToDecimal(CerpaniPol.Tables[0].Rows[0]["mnozstvi"]) < 0 && Convert.ToDecimal(CerpaniPol.Tables[0].Rows[0]["mnozstvi"]) < Convert.ToDecimal(data.Tables[0].Rows[c1TrueDBGridData.Row][2])))
                                            {
                                                MessageBox.Show(StringResource.LoadString("String3"), StringResource.LoadString("strASPE"), MessageBoxButtons.OK);
                                                // On refusal the cell falls back to predHodnotaF, or
                                                // to 0 when it holds no value. The handler then
                                                // stops, so none of the later steps see the refused
                                                // number.
                                                if (!predHodnotaF.HasValue)
                                                    data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] = 0;
                                                else
                                                    data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] = predHodnotaF;
                                                return;
                                            }
                                        }
                                        // Column 3 follows the same rule against provedeno and
                                        // restores predHodnotaP. For example, with 4 executed, 3
                                        // is refused in column 3 and 6 is accepted.
                                        if ((e != null ? e.ColIndex : 2) == 3 && !PovolitPrecerpaniProv)
                                        {
                                            if ((Convert.ToDecimal(CerpaniPol.Tables[0].Rows[0]["provedeno"]) >= 0 && Convert.ToDecimal(CerpaniPol.Tables[0].Rows[0]["provedeno"]) > Convert.ToDecimal(data.Tables[0].Rows[c1TrueDBGridData.Row][3])) ||
                                                (Convert.ToDecimal(CerpaniPol.Tables[0].Rows[0]["provedeno"]) < 0 && Convert.ToDecimal(CerpaniPol.Tables[0].Rows[0]["provedeno"]) < Convert.ToDecimal(data.Tables[0].Rows[c1TrueDBGridData.Row][3])))
                                            {
                                                MessageBox.Show(StringResource.LoadString("String4"), StringResource.LoadString("strASPE"), MessageBoxButtons.OK);
                                                if (!predHodnotaP.HasValue)
                                                    data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] = 0;
                                                else
                                                    data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] = predHodnotaP;
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (InvalidCastException) { }

            #region Obsluha editace vz2012
            // For kategoriePolDod, a column 2 edit whose sign differs from predHodnotaF, or one
            // with no earlier value, decides the less-work category. An empty cell fails TryParse
            // and gives i = 0, so it counts as non-negative. Example: 5 to -2 or -2 to 5 enters
            // this block, while 5 to 3 does not.
            if (kategoriePolDod)
            {
                if ((e != null ? e.ColIndex : 2) == 2)
                {
                    decimal i = 0;
                    decimal.TryParse(data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2].ToString(), out i);
                    if ((i >= 0 && predHodnotaF < 0) || (i < 0 && predHodnotaF >= 0) || predHodnotaF == null)
                    {
                        // The query asks for the kod of the category flagged meneprace = 1, and
                        // only the first returned row is used. With no such category, a negative
                        // quantity cannot be classified and takes the branch below, while a
                        // non-negative or empty one falls through to the general section.
                        DataSet CerpaniPol = iVar.ProvedPrikazVracejiciData("SELECT kod FROM c_kateg_dod WHERE meneprace = 1");
                        if (CerpaniPol == null || CerpaniPol.Tables[0].Rows.Count == 0)
                        {
                            if (data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] != System.DBNull.Value)
                            {
                                if (i < 0)
                                {// pokud je zaporna hodnota a nemam nastavenou kategorii dodatku pro mene prace vyhodim msg ze vyberu polozku
                                    MessageBox.Show(StringResource.LoadString("strNeniUrcenaMeneprace"), StringResource.LoadString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    // Every side-table row for this grid row gets kodKategDod -1
                                    // and zmena true, and column 4 is set to -1 to match, so after
                                    // the warning the row has no category.
                                    if (dataZatrideniKateg != null)
                                        foreach (DataRow r in dataZatrideniKateg.Select("cisloRadku = " + c1TrueDBGridData.Row))
                                        {
                                            r["kodKategDod"] = -1;
                                            r["zmena"] = true;
                                        }
                                    data.Tables[0].Rows[c1TrueDBGridData.Row][4] = -1;
                                    // For skupinyZBV or Reklamace, a changed quantity clears the
                                    // group category when it is now 0. Otherwise it reopens the
                                    // group dialog when the row already has a group entry and a
                                    // category in column 7, which is the column chosen because
                                    // kategoriePolDod is set here. The same block follows each
                                    // update further down.
                                    if ((skupinyZBV || Reklamace) && (e != null ? e.ColIndex : 2) == 2)
                                    {//začátek kódování pro uživatelské skupiny cen volených dodatků pokud nemám do polozky mnozstvi
                                        // The "is double" test fails when predHodnotaF holds no
                                        // value, so a first entry with no earlier value skips the
                                        // group handling.
                                        if (predHodnotaF is double)
                                        {
                                            if (data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] is double && predHodnotaF != (double)data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2])
                                            {
                                                if ((double)data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] == 0)
                                                {
                                                    if (dataZatrideniSkupinyZBV != null)
                                                        foreach (DataRow r in dataZatrideniSkupinyZBV.Select("cisloRadku = " + c1TrueDBGridData.Row))
                                                        {
                                                            r["kodKategDod"] = -1;
                                                            r["zmena"] = true;
                                                        }
                                                    // Column 7 is set to -1 to mark the group category
                                                    // as unset, matching kodKategDod -1 in the group
                                                    // side table.
                                                    data.Tables[0].Rows[c1TrueDBGridData.Row][7] = -1;
                                                    return;
                                                }
                                                else
                                                {//nemam do záporný privu zadanou hodnotu kategorie ve zpracovanych datech
                                                    // a don ich chce prmnodit rozdilny od 0 - nezishavly jsem ceny '
                                                    int idkatdod = -1;
                                                    // When the cell is DBNull, TryParse fails and leaves
                                                    // idkatdod at 0, not -1. An empty category therefore
                                                    // passes the "!= -1" test below.
                                                    int.TryParse(data.Tables[0].Rows[c1TrueDBGridData.Row][kategoriePolDod ? 7 : 4].ToString(), out idkatdod);
                                                    if (dataZatrideniSkupinyZBV != null && dataZatrideniSkupinyZBV.Select("cisloRadku = " + c1TrueDBGridData.Row).Length >= 1 && idkatdod != -1)
                                                    {
                                                        MessageBox.Show(StringResource.LoadString("strVVZmenaMnozstviPolDodSkupZBV"), StringResource.LoadString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                        // The two flags are raised only around the direct
                                                        // call to c1TrueDBGridData_ButtonClick and lowered
                                                        // right after it, so they are set only while that
                                                        // handler runs from here. The same sender and e,
                                                        // which may be null, are passed on.
                                                        povolButtonSkupZBV = true;
                                                        nepovolZavritFrmSkupinyZBV = true;
                                                        c1TrueDBGridData_ButtonClick(sender, e);
                                                        nepovolZavritFrmSkupinyZBV = false;
                                                        povolButtonSkupZBV = false;
                                                    }
                                                }
                                            } //ukonceni kódování pro uživatelské skupiny cen volených dodatků do 
                                        }
                                    }

                                    // The negative value stays in the cell, but the handler ends
                                    // here and skips the rounding, counting and update steps of
                                    // the general section.
                                    return;
                                }
                            }
                        }
                        else if (data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] != System.DBNull.Value)
                        {
                            int idMeneprace = 0;
                            // idMeneprace stays 0 if the returned kod cannot be parsed as an int.
                            int.TryParse(CerpaniPol.Tables[0].Rows[0][0].ToString(), out idMeneprace);
                            if (i < 0)
                            {
                                // This block runs only for column 2, so column index + 2 is column
                                // 4, which receives the less-work category.
                                data.Tables[0].Rows[c1TrueDBGridData.Row][(e != null ? e.ColIndex : 2) + 2] = idMeneprace;
                                // The side table is created on first use with the six columns that
                                // both writers below fill. Rows are tied to grid rows through
                                // cisloRadku.
                                if (dataZatrideniKateg == null)
                                {
                                    dataZatrideniKateg = new DataTable();
                                    dataZatrideniKateg.Columns.Add("kodDod", typeof(int));
                                    dataZatrideniKateg.Columns.Add("kodKategDod", typeof(int));
                                    dataZatrideniKateg.Columns.Add("mnozstvi", typeof(decimal));
                                    dataZatrideniKateg.Columns.Add("zmena", typeof(bool));
                                    dataZatrideniKateg.Columns.Add("cisloRadku", typeof(int));
                                    dataZatrideniKateg.Columns.Add("kodPolDodKategDod", typeof(int));
                                }
                                // Any earlier entry for this grid row is removed first, so these
                                // writes leave at most one classification row per grid row.
                                foreach (DataRow r in dataZatrideniKateg.Select("cisloRadku = " + c1TrueDBGridData.Row))
                                    dataZatrideniKateg.Rows.Remove(r);
                                DataRow row = dataZatrideniKateg.NewRow();
                                row["kodDod"] = c1TrueDBGridData[c1TrueDBGridData.Row, "kod"];
                                // novaKodKategPolDod supplies kodPolDodKategDod for the new row
                                // and is then decremented, so rows added one after another get
                                // distinct values counting down.
                                row["kodPolDodKategDod"] = novaKodKategPolDod;
                                row["kodKategDod"] = idMeneprace;
                                row["mnozstvi"] = i;
                                row["zmena"] = true;
                                row["cisloRadku"] = c1TrueDBGridData.Row;
                                dataZatrideniKateg.Rows.Add(row);
                                novaKodKategPolDod = novaKodKategPolDod - 1;

                                // When suppressDataAfterColEdit is already set, the row is
                                // classified but the follow-up writes are skipped. Because of that
                                // return, the value saved next is always false, so the later
                                // restore clears the flag.
                                if (suppressDataAfterColEdit)
                                    return;
                                bool docasnevypniSDACE = suppressDataAfterColEdit;
                                suppressDataAfterColEdit = true;
                                int cisloRadku = this.c1TrueDBGridData.Row;
                                // After a column 2 edit with an empty mnozstvi_prov, mnozstvi is
                                // copied into it. For skupinyZBV, a negative quantity also
                                // defaults souvislost_s_vicepraci to true and marks it changed.
                                // Example: entering -4 in an empty row gives mnozstvi_prov -4 and
                                // souvislost true.
                                if (this.c1TrueDBGridData.Col == 2 && data.Tables[0].Rows[cisloRadku]["mnozstvi_prov"] == DBNull.Value)
                                {
                                    data.Tables[0].Rows[cisloRadku]["mnozstvi_prov"] = data.Tables[0].Rows[cisloRadku]["mnozstvi"];
                                    if (e != null && skupinyZBV &&  // defaulty editace
                                        c1TrueDBGridData.Columns[e.ColIndex].DataField != "souvislost_s_vicepraci" &&
                                         Convert.ToDecimal(data.Tables[0].Rows[c1TrueDBGridData.Row][2]) < 0)
                                    {
                                        data.Tables[0].Rows[c1TrueDBGridData.Row]["souvislost_s_vicepraci"] = true;
                                        dataZmenenaSouvislostKl = true;
                                    }
                                }
                                // An edit of column 3 on a row with no mnozstvi fills mnozstvi
                                // with 0, so the row ends up with both quantities set.
                                if (this.c1TrueDBGridData.Col == 3 && data.Tables[0].Rows[cisloRadku]["mnozstvi"] == DBNull.Value)
                                    data.Tables[0].Rows[cisloRadku]["mnozstvi"] = 0;
                                suppressDataAfterColEdit = docasnevypniSDACE;
                                // These four calls come after every cell write of this branch, so
                                // the header recount sees the final mnozstvi and mnozstvi_prov
                                // values.
                                RecountHeaders();
                                _AcceptChanges();
                                _RejectChanges();
                                base.Update();
                                // This is the same group handling as after the warning above, now
                                // run after the update.
                                if ((skupinyZBV || Reklamace) && (e != null ? e.ColIndex : 2) == 2)
                                {
                                    if (predHodnotaF is double)
                                    {
                                        if (data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] is double && predHodnotaF != (double)data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2])
                                        {
                                            if ((double)data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] == 0)
                                            {
                                                if (dataZatrideniSkupinyZBV != null)
                                                    foreach (DataRow r in dataZatrideniSkupinyZBV.Select("cisloRadku = " + c1TrueDBGridData.Row))
                                                    {
                                                        r["kodKategDod"] = -1;
                                                        r["zmena"] = true;
                                                    }
                                                data.Tables[0].Rows[c1TrueDBGridData.Row][7] = -1;
                                                return;
                                            }
                                            else
                                            {//nemam do záporný privu zadanou hodnotu kategorie ve zpracovanych datech
                                                // a don ich chce prmnodit rozdilny od 0 - nezishavly jsem ceny '
                                                int idkatdod = -1;
                                                int.TryParse(data.Tables[0].Rows[c1TrueDBGridData.Row][kategoriePolDod ? 7 : 4].ToString(), out idkatdod);
                                                if (dataZatrideniSkupinyZBV != null && dataZatrideniSkupinyZBV.Select("cisloRadku = " + c1TrueDBGridData.Row).Length >= 1 && idkatdod != -1)
                                                {
                                                    MessageBox.Show(StringResource.LoadString("strVVZmenaMnozstviPolDodSkupZBV"), StringResource.LoadString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                    povolButtonSkupZBV = true;
                                                    nepovolZavritFrmSkupinyZBV = true;
                                                    c1TrueDBGridData_ButtonClick(sender, e);
                                                    nepovolZavritFrmSkupinyZBV = false;
                                                    povolButtonSkupZBV = false;
                                                }
                                            }
                                        }
                                    }
                                } 
                                return;
                            }
                            // For a non-negative quantity, a row still carrying the less-work
                            // category in column 4 loses it: the cell becomes -1 and its
                            // side-table entry is replaced by one with kodKategDod -1. A
                            // non-negative quantity with any other category falls through to the
                            // general section.
                            if ((int)data.Tables[0].Rows[c1TrueDBGridData.Row][(e != null ? e.ColIndex : 2) + 2] == idMeneprace)
                            { // smazu kod kategorie vzshledem k tomu ze uz neni monze z tohoto duvodu nic ulozit
                                data.Tables[0].Rows[c1TrueDBGridData.Row][(e != null ? e.ColIndex : 2) + 2] = -1;
                                foreach (DataRow r in dataZatrideniKateg.Select("cisloRadku = " + c1TrueDBGridData.Row))
                                    dataZatrideniKateg.Rows.Remove(r);

                                DataRow row = dataZatrideniKateg.NewRow();
                                row["kodDod"] = c1TrueDBGridData[c1TrueDBGridData.Row, "kod"];
                                row["kodPolDodKategDod"] = novaKodKategPolDod;
                                row["kodKategDod"] = -1;
                                row["mnozstvi"] = i;
                                row["zmena"] = true;
                                row["cisloRadku"] = c1TrueDBGridData.Row;
                                dataZatrideniKateg.Rows.Add(row);
                                novaKodKategPolDod = novaKodKategPolDod - 1;

                                // This repeats the guard and follow-up writes of the negative
                                // branch. Only the order of the souvislost default and the
                                // mnozstvi_prov copy differs, and both orders give the same row
                                // values.
                                if (suppressDataAfterColEdit)
                                    return;
                                bool docasnevypniSDACE = suppressDataAfterColEdit;
                                suppressDataAfterColEdit = true;
                                int cisloRadku = this.c1TrueDBGridData.Row;
                                if (this.c1TrueDBGridData.Col == 2 && data.Tables[0].Rows[cisloRadku]["mnozstvi_prov"] == DBNull.Value)
                                {
                                    if (e != null && skupinyZBV &&  // defaulty editace
                                        c1TrueDBGridData.Columns[e.ColIndex].DataField != "souvislost_s_vicepraci" &&
                                         Convert.ToDecimal(data.Tables[0].Rows[c1TrueDBGridData.Row][2]) < 0)
                                    {
                                        data.Tables[0].Rows[c1TrueDBGridData.Row]["souvislost_s_vicepraci"] = true;
                                        dataZmenenaSouvislostKl = true;
                                    }
                                    data.Tables[0].Rows[cisloRadku]["mnozstvi_prov"] = data.Tables[0].Rows[cisloRadku]["mnozstvi"];
                                }
                                    

                                if (this.c1TrueDBGridData.Col == 3 && data.Tables[0].Rows[cisloRadku]["mnozstvi"] == DBNull.Value)
                                    data.Tables[0].Rows[cisloRadku]["mnozstvi"] = 0;
                                suppressDataAfterColEdit = docasnevypniSDACE;
                                RecountHeaders();
                                _AcceptChanges();
                                _RejectChanges();
                                base.Update();
                                if ((skupinyZBV || Reklamace) && (e != null ? e.ColIndex : 2) == 2)
                                {
                                    if (predHodnotaF is double)
                                    {
                                        if (data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] is double && predHodnotaF != (double)data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2])
                                        {
                                            if ((double)data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] == 0)
                                            {
                                                if (dataZatrideniSkupinyZBV != null)
                                                    foreach (DataRow r in dataZatrideniSkupinyZBV.Select("cisloRadku = " + c1TrueDBGridData.Row))
                                                    {
                                                        r["kodKategDod"] = -1;
                                                        r["zmena"] = true;
                                                    }
                                                data.Tables[0].Rows[c1TrueDBGridData.Row][7] = -1;
                                                return;
                                            }
                                            else
                                            {//nemam do záporný privu zadanou hodnotu kategorie ve zpracovanych datech
                                                // a don ich chce prmnodit rozdilny od 0 - nezishavly jsem ceny '
                                                int idkatdod = -1;
                                                int.TryParse(data.Tables[0].Rows[c1TrueDBGridData.Row][kategoriePolDod ? 7 : 4].ToString(), out idkatdod);
                                                if (dataZatrideniSkupinyZBV != null && dataZatrideniSkupinyZBV.Select("cisloRadku = " + c1TrueDBGridData.Row).Length >= 1 && idkatdod != -1)
                                                {
                                                    MessageBox.Show(StringResource.LoadString("strVVZmenaMnozstviPolDodSkupZBV"), StringResource.LoadString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                    povolButtonSkupZBV = true;
                                                    nepovolZavritFrmSkupinyZBV = true;
                                                    c1TrueDBGridData_ButtonClick(sender, e);
                                                    nepovolZavritFrmSkupinyZBV = false;
                                                    povolButtonSkupZBV = false;
                                                }
                                            }
                                        }
                                    }
                                }
                                return;
                            }
                        }
                    }
                }
            }
            #endregion VZ2012


            // uzJsemToDelal is raised only around the rounding write further down. A call back
            // into this handler during that write skips the whole general section and goes
            // straight to the final souvislost pass.
            if (!uzJsemToDelal)
            {
                // In any of the three modes, edits of columns 2, 3 or 6 mark the category data as
                // changed, and with skupinyZBV they also mark the souvislost data.
                if (kategoriePolDod || skupinyZBV || Reklamace)
                {
                    //028799 - nahrazeno ColIndex =1 pomoci e.ColIndex 
                    //071482 - nahrazena o tri radky ColIndex 2, 3, a 6 pomoci e.ColIndex
                    if ((e != null ? e.ColIndex : 2) == 2 || ((e != null ? e.ColIndex : 2) == 3 || (e != null ? e.ColIndex : 2) == 6))//pokud nastala udalost zmen prace, dodatecne prace nebo mnozstvi prove
                    {
                        dataZmenenaKategorieDod = true;
                        if (skupinyZBV)
                            dataZmenenaSouvislostKl = true;
                    }
                }
                // 046847 - RozlisovatZapocitatelne  pridano
                // 077260 - Reklamace pridano
                if ((RozlisovatZapocitatelne && (skupinyZBV || Reklamace) ? (e != null ? e.ColIndex : 2) == 14 : (e != null ? e.ColIndex : 2) == 12))//pokud nastala udalost editace u zapocitatelny
                    dataZmenenaZapocitatelne = true;
                // 077780 - dodelavka pro ukladani vicepraci u skupin a k dodatku
                if (skupinyZBV ? (e != null ? e.ColIndex : 2) == 14 : (e != null ? e.ColIndex : 2) == 12)//pokud nastala udalost editace u souvislosti s klasickými praci
                    dataZmenenaSouvislostKl = true;
                // The conditional operator binds more loosely than &&, so this reads as (Reklamace
                // && (skupinyZBV || Reklamace)) ? 15 : 13. That picks column 15 when Reklamace is
                // set and column 13 otherwise. The two tests above follow the same precedence and
                // choose between columns 14 and 12.
                if (Reklamace && (skupinyZBV || Reklamace) ? (e != null ? e.ColIndex : 2) == 15 : (e != null ? e.ColIndex : 2) == 13)//pokud nastala udalost editace u souvislosti s klasickými praci
                    dataZmenenaReklamace = true;
                // Negative values in columns 5, 6 or 7 are replaced by 0, and the handler stops.
                // The test applies only when the cell holds a decimal.
                if (((e != null ? e.ColIndex : 2) == 5 || ((e != null ? e.ColIndex : 2) == 6 || (e != null ? e.ColIndex : 2) == 7)) &&
                    data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] is decimal
                    && (decimal)data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] < 0)
                {
                    data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] = 0;
                    return;
                }

                // Column 5 is emptied when column 4 holds a negative int, such as the -1 used for
                // no category, so a row without a category keeps no value in column 5.
                if ((e != null ? e.ColIndex : 2) == 5 && data.Tables[0].Rows[c1TrueDBGridData.Row][(e != null ? e.ColIndex : 2) - 1] is int &&
                                    (int)data.Tables[0].Rows[c1TrueDBGridData.Row][(e != null ? e.ColIndex : 2) - 1] < 0)
                {
                    data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] = DBNull.Value;
                    return;
                }
                //ukonceni vyhodnoceni udalost editace u kategorie dodatku
                int npd = 0;
                // pocetDodatku counts rows with a nonzero mnozstvi or mnozstvi_prov. The casts
                // require both columns to hold doubles. Example: rows (3, empty), (0, 0) and
                // (empty, 2) give 2.
                foreach (DataRow r in data.Tables[0].Rows)
                {
                    if ((r["mnozstvi"] != DBNull.Value && (double)r["mnozstvi"] != 0) ||
                        (r["mnozstvi_prov"] != DBNull.Value && (double)r["mnozstvi_prov"] != 0))
                        npd++;
                }
                pocetDodatku = npd;
                // An emptied cell gets the string "0", which the DataTable converts to the
                // column's type, but bool columns are left empty. A filled cell is converted to
                // double and rounded by Matika.Round to pocetDesetinnychMist places.
                if (data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] == DBNull.Value)
                {
                    if (!data.Tables[0].Columns[e != null ? e.ColIndex : 2].DataType.Equals(typeof(bool)))
                        data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] = "0";
                }
                else
                {
                    // The guard is set only for this single write and cleared right after it.
                    uzJsemToDelal = true;
                    data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] = Matika.Round(Convert.ToDouble(data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2]), pocetDesetinnychMist);
                    uzJsemToDelal = false;
                }
                //zacatek kategorie dodatecnych praci a méně praci
                // pokud je zadavan sloupec mnozstvi
                // - pokud se na radku s danou polozkou zapisuji tri sloupce pak je povoleno znovo si nastavit kategorii
                if (kategoriePolDod)
                {
                    // For kategoriePolDod, when the column 2 value changed from a known earlier
                    // value to 0, the category is reset. The side-table entries get -1 and zmena,
                    // column 4 gets -1, and the grid's mnozstvi_skup_1 value is set to false.
                    if ((e != null ? e.ColIndex : 2) == 2 && predHodnotaF is double
                        && data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] is double
                        && predHodnotaF != (double)data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2])
                    { //pokud nemam hodnotu pomocí ktere se lze udat
                        if ((double)data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] == 0)
                        {
                            if (dataZatrideniKateg != null)
                                foreach (DataRow r in dataZatrideniKateg.Select("cisloRadku = " + c1TrueDBGridData.Row))
                                {
                                    r["kodKategDod"] = -1;
                                    r["zmena"] = true;
                                }
                            data.Tables[0].Rows[c1TrueDBGridData.Row][4] = -1;
                            c1TrueDBGridData.Columns["mnozstvi_skup_1"].Value = false;
                        }
                        //hledani jestli nemam nictko kategorie dodatku
                        else if (dataZatrideniKateg != null && dataZatrideniKateg.Select("cisloRadku = " + c1TrueDBGridData.Row).Length >= 1
                                && (int)data.Tables[0].Rows[c1TrueDBGridData.Row][4] != -1
                                && (double)data.Tables[0].Rows[c1TrueDBGridData.Row][2] >= 0)
                        {
                            // Otherwise, a non-negative quantity on a row with a category entry
                            // and a category in column 4 (read as int) reopens the category
                            // dialog. povolButton and nepovolZavritFrmKategPolDod are raised only
                            // during that call.
                            MessageBox.Show(StringResource.LoadString("strVVZmenaMnozstviPolDod"), StringResource.LoadString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            povolButton = true;
                            nepovolZavritFrmKategPolDod = true;
                            c1TrueDBGridData_ButtonClick(sender, e);
                            nepovolZavritFrmKategPolDod = false;
                            povolButton = false;
                        }
                    }
                }
                //konec kategorie dodatecnych praci a méně praci
                //začátek kódování pro uživatelské skupiny cen volených dodatků
                if (skupinyZBV || Reklamace)
                {
                    // With skupinyZBV but not Reklamace, a changed quantity clears the group
                    // category (column 7 with kategoriePolDod, otherwise column 4) when it is 0.
                    // Otherwise it reopens the group dialog when a group entry exists and the
                    // category is not -1. With Reklamace, the next block handles this case
                    // instead.
                    if (skupinyZBV && !Reklamace && (e != null ? e.ColIndex : 2) == 2 && predHodnotaF is double
                        && data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] is double
                        && predHodnotaF != (double)data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2])
                    { //pokud nemam hodnotu pomocí ktere se lze udat
                        if ((double)data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] == 0)
                        {
                            if (dataZatrideniSkupinyZBV != null)
                                foreach (DataRow r in dataZatrideniSkupinyZBV.Select("cisloRadku = " + c1TrueDBGridData.Row))
                                {
                                    r["kodKategDod"] = -1;
                                    r["zmena"] = true;
                                }
                            data.Tables[0].Rows[c1TrueDBGridData.Row][kategoriePolDod ? 7 : 4] = -1;
                        }
                        else
                        {//nemam do záporný privu zadanou hodnotu kategorie ve zpracovanych datech
                        // a don ich chce prmnodit rozdilny od 0 - nezishavly jsem ceny '
                            int idkatdod = -1;
                            int.TryParse(data.Tables[0].Rows[c1TrueDBGridData.Row][kategoriePolDod ? 7 : 4].ToString(), out idkatdod);
                            if (dataZatrideniSkupinyZBV != null && dataZatrideniSkupinyZBV.Select("cisloRadku = " + c1TrueDBGridData.Row).Length >= 1 && idkatdod != -1)
                            {
                                MessageBox.Show(StringResource.LoadString("strVVZmenaMnozstviPolDodSkupZBV"), StringResource.LoadString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                povolButtonSkupZBV = true;
                                nepovolZavritFrmSkupinyZBV = true;
                                c1TrueDBGridData_ButtonClick(sender, e);
                                nepovolZavritFrmSkupinyZBV = false;
                                povolButtonSkupZBV = false;
                            }
                        }
                        
                    }

                    // With Reklamace, a changed nonzero quantity is written into every group entry
                    // of this grid row and flagged zmena, without opening the dialog. A new value
                    // of 0 clears the group category as in the block above.
                    if (Reklamace) // Ukladání hromadně do sloupce mnozstvi a ne do sloupcu mnozstvi_skup_1 pokud je vyplnen
                        if ((e != null ? e.ColIndex : 2) == 2 && predHodnotaF is double
                            && data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] is double
                            && predHodnotaF != (double)data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2])
                        { //pokud nemam hodnotu pomocí ktere se lze udat
                            if ((double)data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] == 0)
                            {
                                if (dataZatrideniSkupinyZBV != null)
                                    foreach (DataRow r in dataZatrideniSkupinyZBV.Select("cisloRadku = " + c1TrueDBGridData.Row))
                                    {
                                        r["kodKategDod"] = -1;
                                        r["zmena"] = true;
                                    }
                                data.Tables[0].Rows[c1TrueDBGridData.Row][kategoriePolDod ? 7 : 4] = -1;
                            }
                            else
                            {//nemam do záporný privu zadanou hodnotu kategorie ve zpracovanych datech
                            // a don ich chce prmnodit rozdilny od 0 - nezishavly jsem ceny '
                                int idkatdod = -1;
                                int.TryParse(data.Tables[0].Rows[c1TrueDBGridData.Row][kategoriePolDod ? 7 : 4].ToString(), out idkatdod);
                                if (dataZatrideniSkupinyZBV != null && dataZatrideniSkupinyZBV.Select("cisloRadku = " + c1TrueDBGridData.Row).Length >= 1 && idkatdod != -1)
                                {
                                    foreach (DataRow r in dataZatrideniSkupinyZBV.Select("cisloRadku = " + c1TrueDBGridData.Row))
                                    {
                                        r["mnozstvi"] = (double)data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2];
                                        r["zmena"] = true;
                                    }
                                }
                            }
                        }
                }

                //informace nemam undat udalost u hmnoty a mnostvi'

                if (!kategoriePolDod && !skupinyZBV && !Reklamace
                    && (e != null ? e.ColIndex : 2) == 2 && predHodnotaF is double
                    && data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2] is double
                    && predHodnotaF != (double)data.Tables[0].Rows[c1TrueDBGridData.Row][e != null ? e.ColIndex : 2])
                {
                    // With none of the three modes set, a changed quantity resets column 4 to -1
                    // and empties columns 5, 6 and 7 together with it.
                    data.Tables[0].Rows[c1TrueDBGridData.Row][4] = -1;
                    data.Tables[0].Rows[c1TrueDBGridData.Row][5] = System.DBNull.Value;
                    data.Tables[0].Rows[c1TrueDBGridData.Row][6] = System.DBNull.Value;
                    data.Tables[0].Rows[c1TrueDBGridData.Row][7] = System.DBNull.Value;
                }
                //konec kategorie dodatecnych praci a méně praci
                //ukonceni kódování pro uživatelské skupiny cen volených dodatků
                if (suppressDataAfterColEdit)
                    return;
                // This is the same guarded follow-up as in the vz2012 branches: copy mnozstvi into
                // an empty mnozstvi_prov after a column 2 edit, defaulting souvislost for a
                // negative skupinyZBV quantity, and fill an empty mnozstvi with 0 after a column 3
                // edit. Unlike those branches, _AcceptChanges and _RejectChanges are not called,
                // and base.Update runs only in one of the modes.
                bool docasnevypniSDACE2 = suppressDataAfterColEdit;
                suppressDataAfterColEdit = true;
                int cisloRadku2 = this.c1TrueDBGridData.Row;
                if (this.c1TrueDBGridData.Col == 2 && data.Tables[0].Rows[cisloRadku2]["mnozstvi_prov"] == DBNull.Value)
                {
                    if (Convert.ToDecimal(data.Tables[0].Rows[cisloRadku2]["mnozstvi"]) < 0 && skupinyZBV)
                    { // default editace
                        data.Tables[0].Rows[c1TrueDBGridData.Row]["souvislost_s_vicepraci"] = true;
                        dataZmenenaSouvislostKl = true;
                    }
                    data.Tables[0].Rows[cisloRadku2]["mnozstvi_prov"] = data.Tables[0].Rows[cisloRadku2]["mnozstvi"];
                }
                if (this.c1TrueDBGridData.Col == 3 && data.Tables[0].Rows[cisloRadku2]["mnozstvi"] == DBNull.Value)
                    data.Tables[0].Rows[cisloRadku2]["mnozstvi"] = 0;
                suppressDataAfterColEdit = docasnevypniSDACE2;
                RecountHeaders();
                if (kategoriePolDod || skupinyZBV || Reklamace)
                    base.Update();
                //konec kódování pro uživatelské skupiny cen volených dodatků

            }//generované udalovosti skupin
            // The final pass runs for every edit that reaches this point, including calls made
            // while uzJsemToDelal is set. A missing or non-bool souvislost_s_vicepraci counts as
            // false. Nothing changes when the current grid column is souvislost_s_vicepraci
            // itself.
            if (skupinyZBV && data.Tables[0].Rows[c1TrueDBGridData.Row]["mnozstvi"] != DBNull.Value)
            {
                bool souv = (data.Tables[0].Rows[c1TrueDBGridData.Row]["souvislost_s_vicepraci"] is bool ? Convert.ToBoolean(data.Tables[0].Rows[c1TrueDBGridData.Row]["souvislost_s_vicepraci"]) : false);
                // The non-short-circuit & still evaluates both sides. An empty quantity is
                // skipped by the check above.
                if ((Convert.ToDecimal(data.Tables[0].Rows[c1TrueDBGridData.Row]["mnozstvi"]) >= 0 & souv) && data.Tables[0].Columns[c1TrueDBGridData.Col].ColumnName !="souvislost_s_vicepraci")
                {
                    // A non-negative quantity clears a set souvislost, and a negative one sets it.
                    // Example: 2 with souvislost true clears it to DBNull, while -3 with
                    // souvislost empty sets it to true.
                    data.Tables[0].Rows[c1TrueDBGridData.Row]["souvislost_s_vicepraci"] = DBNull.Value;
                    dataZmenenaSouvislostKl = true;
                }
                if ((Convert.ToDecimal(data.Tables[0].Rows[c1TrueDBGridData.Row]["mnozstvi"]) < 0 && !souv) && data.Tables[0].Columns[c1TrueDBGridData.Col].ColumnName != "souvislost_s_vicepraci")
                {
                    data.Tables[0].Rows[c1TrueDBGridData.Row]["souvislost_s_vicepraci"] = true;
                    dataZmenenaSouvislostKl = true;
                }
            }
        }

        #endregion metody a funkce formulare
    }
}
