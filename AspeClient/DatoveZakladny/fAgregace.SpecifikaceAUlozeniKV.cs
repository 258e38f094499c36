/*
 * Edits the specification rows of an aggregation and saves its calculation data.
 * ZobrazGridSpecifikaci moves the table d_vazby_spec_predpis out of ds into dtSpecifikace, adds an
 * akce column (0 loaded, 2 added, 3 deleted) and binds it to c1FlexGrid1. PridejNovouSpecifikaci
 * and SmazSpecifikaci change that table, and UpdatujSpecifikace stamps the header values into it
 * and passes it to modulDZ. UlozKV builds a new DataSet from dsKalk and the grids cfgKV or
 * cfgStrukt, depending on cmbTypCeny, saves it and then recalculates prices. It reads modulDZ and
 * dsNastaveniKV, which nactiNastaveniKV assigns along with the grid DataMaps.
 */
#pragma warning disable 1591

namespace AspeClient.DatoveZakladny
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Windows.Forms;

    using AspeClient.SdileneCtrls;
    using StringResource = AspeClient.StringResource;
    using TYP_POLOZKY = AspeSdilene.Enums.TypCiselniku_C_KV_TYPY; // typ_ciselniku položky rozpadu (jméno z jiné verze)
    using AspeClient.SdileneCtrls.GALVOTO;
    using AspeClient.Tools;

    using AspeServer.Interface;

    using AspeSdilene;
    using AspeSdilene.Enums;

    using C1.Win.C1FlexGrid;
    using C1.Win.C1Input;

    public partial class fAgregace : AspeBaseControl
    {
        /// <summary>
        /// Writes the current header values into every row that is not deleted: k_specifikace, the
        /// trimmed text of cbZnacka as polozka, the KodX of uctbMJ as k_mj, and a default
        /// koeficient. It then hands the whole table to modulDZ.UpdateSpecifikace. Any exception is
        /// shown as text in a message box and is not rethrown, so callers carry on as if the update
        /// had succeeded.
        /// </summary>
        private void UpdatujSpecifikace()
        {
            try
            {
                // dtSpecifikace stays null when the aggregation has no specification or ds held no
                // table, and then nothing is sent.
                if (dtSpecifikace != null)
                {
                    object mj = this.uctbMJ.likeTextBox.KodX;
                    string polozka = this.cbZnacka.Text.ToString().Trim();
                    dtSpecifikace.PrimaryKey = new DataColumn[0];
                    for (int i = dtSpecifikace.Rows.Count - 1; i >= 0; i--)
                    {
                        DataRow row = dtSpecifikace.Rows[i];

                        // A deleted row only keeps its Original values, and reading or writing its
                        // current values throws, so such rows are left as they are.
                        if (row.RowState == DataRowState.Deleted)
                        {
                            continue;
                        }

                        string specifikace = row["specifikace"].ToString().Trim();
                        // The specification text is cut to its first 12 characters after trimming,
                        // so "ABCDEFGHIJKLMN" (14 characters) is stored as "ABCDEFGHIJKL". A null
                        // cell becomes an empty string through ToString.
                        if (specifikace.Length > 12)
                        {
                            specifikace = specifikace.Substring(0, 12);
                        }

                        row["k_specifikace"] = this.k_specifikace;
                        row["specifikace"] = specifikace;
                        row["polozka"] = polozka;
                        // Only a missing koeficient gets the default 1. A value that is present,
                        // zero included, is kept.
                        if (row["koeficient"] == DBNull.Value)
                        {
                            row["koeficient"] = 1;
                        }
                        row["k_mj"] = mj;
                    }
                    // Setting PrimaryKey again re-checks that each kod is unique and not null. A
                    // clash throws here and ends in the catch before UpdateSpecifikace is called.
                    dtSpecifikace.PrimaryKey = new DataColumn[] { dtSpecifikace.Columns["kod"] };
                    this.modulDZ.UpdateSpecifikace(this.dtSpecifikace);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Returns a temporary negative kod that is lower than every kod in the table, so rows
        /// added before saving never share a key. For kods 5, -1 and -3 the loop goes -1, then -2
        /// (at -1), then -4 (at -3), and returns -4. An empty table or one with only positive kods
        /// gives -1.
        /// </summary>
        private int VratNejnizsiKodSpec()
        {
            int kNew = -1; // nelze pou¾ít 0
            foreach (DataRow row in this.dtSpecifikace.Rows)
            {
                // Deleted rows are read through their Original version, so the kod of a removed
                // temporary row is still counted and is not handed out again.
                int k = (int)(row.RowState == DataRowState.Deleted ? row["kod", DataRowVersion.Original] : row["kod"]);
                if (k <= kNew)
                {
                    kNew = k - 1;
                }
            }

            return kNew;
        }

        /// <summary>
        /// Adds an empty specification row marked as added (akce 2) with koeficient 1, then calls
        /// tbChanged so the form counts as changed. Its text stays empty until the user fills it;
        /// UpdatujSpecifikace writes the header columns.
        /// </summary>
        private void PridejNovouSpecifikaci()
        {
            DataRow rowNew = this.dtSpecifikace.NewRow();
            rowNew["kod"] = this.VratNejnizsiKodSpec();
            rowNew["akce"] = 2;
            rowNew["koeficient"] = 1;
            this.dtSpecifikace.Rows.Add(rowNew);
            this.tbChanged(null, null);
        }

        /// <summary>
        /// Row 0 is the grid's header row and -1 means no selection, so only data rows can be
        /// deleted.
        /// </summary>
        private void SmazSpecifikaci()
        {
            if (this.c1FlexGrid1.Row > 0)
            {
                // The grid row is mapped to the table by kod. Find needs the primary key set in
                // ZobrazGridSpecifikaci; UpdatujSpecifikace clears it only while rewriting rows
                // and then sets it again.
                int k_radek = (int)this.c1FlexGrid1[this.c1FlexGrid1.Row, "kod"];
                DataRow row = this.dtSpecifikace.Rows.Find(k_radek);
                if (row != null)
                {
                    // akce is written before Delete, because a row's current values can no longer
                    // be set once it is deleted.
                    row["akce"] = 3;
                    row.Delete();
                }

                this.tbChanged(null, null);
            }
        }

        /// <summary>
        /// Zobrazí grid se specifikací
        /// </summary>
        /// <param name="nacti_z_datasetu">Naèítat data z pamìti nebo prázdné pro novou agregaci</param>
        private void ZobrazGridSpecifikaci(bool nacti_z_datasetu)
        {
            // Does nothing until the aggregation has a positive kodDZ. ParametrySpecifikace then
            // supplies k_specifikace, and a value below 1 hides the specification tab page
            // tabPage5.
            if (this.kodDZ > 0)
            {
                int k_typ_rozpadu_nove;
                this.modulDZ.ParametrySpecifikace(this.kodDZ,out this.k_specifikace, out k_typ_rozpadu_nove);

                if (this.k_specifikace < 1)
                {
                    if (this.tabControl1.TabPages.Contains(this.tabPage5))
                    {
                        this.tabControl1.TabPages.Remove(this.tabPage5);
                    }
                }
                else
                {
                    // The grid edit handlers are detached while the data source and columns are
                    // set up, so binding does not fire them. They are attached again at the end of
                    // this branch.
                    this.c1FlexGrid1.TextChanged -= this.c1FlexGrid1_TextChanged;
                    this.c1FlexGrid1.AfterEdit -= this.c1FlexGrid1_AfterEdit;
                    // With false, the dtSpecifikace already in memory is rebound instead of a
                    // table taken from ds.
                    if (nacti_z_datasetu)
                    {
                        // The specification table is taken once from ds and then removed from it.
                        // A later call with true finds no table, leaves dtSpecifikace null and
                        // hides the specification tab; the grid is then not rebound.
                        this.dtSpecifikace = null;
                        if (this.ds != null && this.ds.Tables.Contains("d_vazby_spec_predpis"))
                        {
                            if(! this.tabControl1.TabPages.Contains(this.tabPage5))
                            {
                                this.tabControl1.TabPages.Add(this.tabPage5);
                            }
                            this.dtSpecifikace = this.ds.Tables["d_vazby_spec_predpis"].Copy();
                            this.ds.Tables.Remove("d_vazby_spec_predpis");
                        }
                        else if (this.tabControl1.TabPages.Contains(this.tabPage5))
                        {
                            this.tabControl1.TabPages.Remove(this.tabPage5);
                        }
                    }

                    if (this.dtSpecifikace != null)
                    {
                        // The key on kod lets SmazSpecifikaci find the table row for a grid row
                        // through Rows.Find.
                        this.dtSpecifikace.PrimaryKey = new DataColumn[] { this.dtSpecifikace.Columns["kod"] };
                        this.dtSpecifikace.Columns.Add("akce", typeof(int));
                        foreach (DataRow row in this.dtSpecifikace.Rows)
                        {
                            row["akce"] = 0;
                        }

                        // Every row starts with akce 0, and AcceptChanges turns the column fill
                        // into the baseline, so the rows are Unchanged before any user edit.
                        this.dtSpecifikace.AcceptChanges();
                        //
                        // bindování dat
                        //
                        this.c1FlexGrid1.DataSource = this.dtSpecifikace;
                        this.c1FlexGrid1.Cols[0].Width = 17;
                        // Only the specifikace and koeficient columns are shown. Every other
                        // column, including an unnamed one whose name falls back to the empty
                        // string, is hidden.
                        foreach (Column col in this.c1FlexGrid1.Cols)
                        {
                            string colName = col.Name ?? string.Empty;
                            switch (colName)
                            {
                                case "specifikace":
                                    col.Caption = AspeClient.SdileneCtrls.StringResource.LoadString("modulCiselniky", "strSpecifikace");
                                    col.Visible = true;
                                    col.DataType = typeof(System.String);
                                    col.Width = 120;
                                    // The grid view is sorted ascending by specification text.
                                    // This orders the displayed rows, while table rows keep their
                                    // own order.
                                    this.c1FlexGrid1.Sort(SortFlags.Ascending, col.Index);
                                    break;
                                case "koeficient":
                                    col.Caption = AspeClient.SdileneCtrls.StringResource.LoadString("modulCiselniky", "strKoeficient");
                                    col.Visible = true;
                                    col.DataType = typeof(System.Decimal);
                                    // The custom format groups the integer digits and shows six
                                    // decimals, so 1234.5 is shown as 1,234.500000 with the
                                    // culture's separators.
                                    col.Format = "############,0.000000";
                                    col.TextAlignFixed = col.TextAlign = TextAlignEnum.RightCenter;
                                    col.Width = 120;
                                    break;
                                default:
                                    col.Visible = false;
                                    break;
                            }
                        }

                        // Column 0 can be hidden by the default branch of the loop above, so its
                        // width and visibility are set again afterwards.
                        this.c1FlexGrid1.Cols[0].Width = 17;
                        this.c1FlexGrid1.Cols[0].Visible = true;
                    }

                    this.c1FlexGrid1.TextChanged += this.c1FlexGrid1_TextChanged;
                    this.c1FlexGrid1.AfterEdit += this.c1FlexGrid1_AfterEdit;
                }
            }
        }

        /// <summary>
        /// Asks the hosting FormDZ to add an item for this aggregation's kod. Nothing happens when
        /// the control sits on a different form.
        /// </summary>
        private void novaPolozka()
        {
            FormDZ fdz = this.ParentForm as FormDZ;
            if (fdz != null)
            {
                fdz.PridejPolozku(this.kod);
            }
        }

        /// <summary>
        /// Saves the price data for the price type selected in cmbTypCeny. Index 1 updates KV
        /// values from cfgKV into d_kv_hodnoty. Index 2 rebuilds d_agregace_kalk from the tree grid
        /// cfgStrukt and deletes the rows queued in drRozpadKSmazani. Both branches need dsKalk,
        /// and only one can run for a given index. Afterwards, for any index, prices of other
        /// aggregations referenced in cfgStrukt are recalculated.
        /// </summary>
        private void UlozKV()
        {
            DataSet dsAds = new DataSet();

            int k_cena;

            // 2008.02.25 {1;"Kalk"}
            if (this.dsKalk != null && this.cmbTypCeny.SelectedIndex == 1)
            {
                // The table is copied, so changes made here do not reach dsKalk itself.
                dsAds.Tables.Add(this.dsKalk.Tables["d_kv_hodnoty"].Copy());
                // Grid rows start at 1 because row 0 is the header.
                for (int i = 1; i < this.cfgKV.Rows.Count; i++)
                {
                    // jde o KV
                    if (Convert.ToInt32(this.cfgKV[i, "typVyp"]) == 0)
                    {
                        // A grid row is matched to a stored value by cena_kod against kod, and
                        // only the first match gets the new jc. With no match, a row is appended
                        // from the server template returned by VytvorNovouVetu and linked to this
                        // aggregation and its typ_pkv.
                        DataRow[] rsAds = dsAds.Tables["d_kv_hodnoty"].Select(string.Format("kod={0}", this.cfgKV[i, "cena_kod"]));
                        if (rsAds.Length != 0)
                        {
                            rsAds[0]["jc"] = this.cfgKV[i, "cena"];
                        }
                        else
                        {
                            DataSet d = this.modulDZ.VytvorNovouVetu("d_kv_hodnoty");
                            dsAds.Tables["d_kv_hodnoty"].Rows.Add(d.Tables["d_kv_hodnoty"].Rows[0].ItemArray);
                            int lastRow = dsAds.Tables["d_kv_hodnoty"].Rows.Count - 1;
                            dsAds.Tables["d_kv_hodnoty"].Rows[lastRow]["jc"] = this.cfgKV[i, "cena"];
                            dsAds.Tables["d_kv_hodnoty"].Rows[lastRow]["k_agregace"] = this.kod;
                            dsAds.Tables["d_kv_hodnoty"].Rows[lastRow]["k_typ_pkv"] = this.cfgKV[i, "typ_pkv"];
                        }
                    }
                }

                // Both new and edited rows are accepted before the set is passed on, so they reach
                // UlozData in state Unchanged.
                dsAds.AcceptChanges();
                this.modulDZ.UlozData(dsAds);
            }

            // 2008.02.25 {2;"Ceník"}
            if (this.dsKalk != null && this.cmbTypCeny.SelectedIndex == 2)
            {
                // Only the schema of d_agregace_kalk is kept; the rows are cleared and rebuilt
                // from cfgStrukt below.
                dsAds.Tables.Add(this.dsKalk.Tables["d_agregace_kalk"].Copy());
                dsAds.Tables["d_agregace_kalk"].Rows.Clear();

                // odstraníní mazaných položek
                foreach (DataRow row in this.drRozpadKSmazani)
                {
                    // Queued rows without a positive int kod were never stored, so there is
                    // nothing to delete on the server for them.
                    if (!(row is DataRow && row["kod"] is int && (int)row["kod"] > 0))
                    {
                        continue;
                    }

                    // pokud kod z databáze neodpovídá aktuálnímu záznamu, pak se jedná o záznam z rozlišené pamìti a není tøeba v DM rozpad mazat
                    if ((int)row["k_agregace"] != this.kod)
                    {
                        bool mazMozna = false;
                        foreach (DataRow rowN in this.drRozpadKSmazani)
                        {
                            if (rowN["k_pol_dz"] is int
                                && rowN["typ_ciselniku"] is byte
                                && (byte)rowN["typ_ciselniku"] == (byte)TYP_POLOZKY.AGREGACE
                                && (int)rowN["k_pol_dz"] == ((int)row["k_agregace"] + (multipl * (byte)rowN["typ_ciselniku"])))
                            {
                                mazMozna = true;
                                break;
                            }
                        }

                        if (mazMozna)
                        {
                            continue;
                        }
                    }

                    // The row is deleted on the server right away, before the rest of the data is
                    // saved, and any row with the same kod is also dropped from dsAds.
                    this.modulDZ.OdstranData("Rozpad_Kalkulace", (int)row["kod"]);
                    DataRow[] rowA = dsAds.Tables[0].Select("kod=" + row["kod"].ToString());
                    if (rowA.Length != 0)
                    {
                        dsAds.Tables[0].Rows.Remove(rowA[0]);
                    }
                }

                // Grid rows without a tree node carry no data row and are skipped.
                for (int i = 1; i < this.cfgStrukt.Rows.Count; i++)
                {
                    if (this.cfgStrukt.Rows[i].Node == null)
                    {
                        continue;
                    }

                    DataRow drNew;
                    //
                    //  vkládání nové kalkulace z z typového ceníku
                    //
                    if (this.cfgStrukt[i, "kod"] == null || (int)this.cfgStrukt[i, "kod"] == -1)
                    {
                        DataSet d = this.modulDZ.VytvorNovouVetu("d_agregace_kalk");
                        if (d == null || d.Tables.Count <= 0 || d.Tables[0].Rows.Count <= 0)
                        {
                            continue;
                        }

                        DataRow r = d.Tables["d_agregace_kalk"].Rows[0];
                        drNew = dsAds.Tables["d_agregace_kalk"].Rows.Add(r.ItemArray);
                        // Writing the new kod back into the grid uses the row just added to the
                        // saved table.
                        this.cfgStrukt[i, "kod"] = drNew["kod"];
                    }
                    else
                    {
                        drNew = dsAds.Tables["d_agregace_kalk"].Rows.Add(((DataRow)this.cfgStrukt.Rows[i].Node.Key).ItemArray);
                    }

                    //
                    //  ulozeni pouze zmenenych poloz
                    //
                    if (this.cfgStrukt[i, "jc"] != null)
                    {
                        if (this.cfgStrukt[i, "puvodni_jc"] == null || (decimal)this.cfgStrukt[i, "jc"] != (decimal)this.cfgStrukt[i, "puvodni_jc"])
                        {
                            drNew["jc"] = this.cfgStrukt[i, "jc"];
                        }
                    }

                    if (this.cfgStrukt[i, "jc"] != null && this.cfgStrukt[i, "puvodni_jc"] != null)
                    {
                        if ((decimal)this.cfgStrukt[i, "jc"] == (decimal)this.cfgStrukt[i, "puvodni_jc"])
                        {
                            drNew["jc"] = DBNull.Value;
                        }
                    }

                    //
                    //  typ polozky
                    //
                    if (this.cfgStrukt[i, "k_pkv"] != null)
                    {
                        // A price type is saved only if its kod is found in c_kv_typy with a
                        // non-null typ_pkv; otherwise k_typ_pkv is stored as null.
                        DataRow[] typ = this.dsNastaveniKV.Tables["c_kv_typy"].Select(string.Format("kod={0}", this.cfgStrukt[i, "k_pkv"]));
                        if (typ != null && typ.Length > 0 && typ[0]["typ_pkv"] != DBNull.Value)
                        {
                            drNew["k_typ_pkv"] = this.cfgStrukt[i, "k_pkv"];
                        }
                        else
                        {
                            drNew["k_typ_pkv"] = DBNull.Value;
                        }
                    }
                    else
                    {
                        drNew["k_typ_pkv"] = DBNull.Value;
                    }

                    //
                    //  typ dodavatele
                    //
                    if (this.cfgStrukt[i, "typ_dodavatel"] != null)
                    {
                        drNew["typ_dodavatele"] = this.cfgStrukt[i, "typ_dodavatel"];
                    }
                    else
                    {
                        drNew["typ_dodavatele"] = DBNull.Value;
                    }

                    //
                    //  typ ciselniku
                    //
                    if (this.cfgStrukt[i, "typ_ciselniku"] != null)
                    {
                        drNew["typ_ciselniku"] = this.cfgStrukt[i, "typ_ciselniku"];
                    }
                    else
                    {
                        drNew["typ_ciselniku"] = DBNull.Value;
                    }

                    //
                    // dodavatel
                    //
                    if (this.cfgStrukt[i, "dodavatel"] != null)
                    {
                        try
                        {
                            // A supplier code of zero or below is stored negated, so -7 is saved
                            // as 7 and positive codes as they are. If the cell does not hold an
                            // int, the cast throws, the error is swallowed, and k_dodavatel keeps
                            // its copied value.
                            if ((int)this.cfgStrukt[i, "dodavatel"] <= 0)
                            {
                                drNew["k_dodavatel"] = 0 - (int)this.cfgStrukt[i, "dodavatel"];
                            }
                            else
                            {
                                drNew["k_dodavatel"] = this.cfgStrukt[i, "dodavatel"];
                            }
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        drNew["k_dodavatel"] = DBNull.Value;
                    }

                    //
                    // kod polozky DZ
                    //
                    if (this.cfgStrukt[i, "k_pol_dz"] != null && this.cfgStrukt[i, "k_pol_dz"] != DBNull.Value)
                    {
                        // The grid keeps k_pol_dz offset by multipl times typ_ciselniku;
                        // subtracting the same amount gives the stored code. When typ_ciselniku is
                        // null, Convert.ToInt32 returns 0 and no offset is taken off.
                        drNew["k_pol_dz"] = (int)this.cfgStrukt[i, "k_pol_dz"] - (multipl * Convert.ToInt32(this.cfgStrukt[i, "typ_ciselniku"]));
                    }
                    else
                    {
                        drNew["k_pol_dz"] = DBNull.Value;
                    }

                    drNew["typ_vykon"] = this.cfgStrukt[i, "typ_vykon"];
                    drNew["faktor"] = this.cfgStrukt[i, "faktor"];
                    drNew["norma"] = this.cfgStrukt[i, "norma"];
                    drNew["vymera"] = this.cfgStrukt[i, "vymera"];
                    // The grid column name uses a hyphen while the table column uses an
                    // underscore.
                    drNew["vymera_faktor"] = this.cfgStrukt[i, "vymera-faktor"];

                    // k_kategorie and k_mj are written only when the grid holds a value; otherwise
                    // the value from the source row stays.
                    if (this.cfgStrukt[i, "k_kategorie"] != null && this.cfgStrukt[i, "k_kategorie"] != DBNull.Value)
                    {
                        drNew["k_kategorie"] = this.cfgStrukt[i, "k_kategorie"];
                    }

                    if (this.cfgStrukt[i, "mj"] is int)
                    {
                        drNew["k_mj"] = this.cfgStrukt[i, "mj"];
                    }

                    // vazby MTZ
                    if (this.cfgStrukt.Rows[i].Node.Level == 0)
                    {
                        drNew["k_agregace"] = this.kod;
                    }
                    else
                    {
                        Node node = this.cfgStrukt.Rows[i].Node.GetNode(NodeTypeEnum.Parent);
                        if (node != null && node.Key is DataRow)
                        {
                            drNew["k_agregace"] = (node.Key as DataRow)["k_pol_dz"];
                        }
                    }
                }

                // remove extra columns - 2011.08.31
                if (dsAds.Tables[0].Columns["k_dz"] != null)
                {
                    dsAds.Tables[0].Columns.RemoveAt(dsAds.Tables[0].Columns["k_dz"].Ordinal);
                }

                if (dsAds.Tables[0].Columns["znacka"] != null)
                {
                    dsAds.Tables[0].Columns.RemoveAt(dsAds.Tables[0].Columns["znacka"].Ordinal);
                }

                if (dsAds.Tables[0].Columns["nazev"] != null)
                {
                    dsAds.Tables[0].Columns.RemoveAt(dsAds.Tables[0].Columns["nazev"].Ordinal);
                }

                if (dsAds.Tables[0].Columns["cena"] != null)
                {
                    dsAds.Tables[0].Columns.RemoveAt(dsAds.Tables[0].Columns["cena"].Ordinal);
                }

                if (dsAds.Tables[0].Columns["mj"] != null)
                {
                    dsAds.Tables[0].Columns.RemoveAt(dsAds.Tables[0].Columns["mj"].Ordinal);
                }

                if (dsAds.Tables[0].Columns["puvodni_jc"] != null)
                {
                    dsAds.Tables[0].Columns.RemoveAt(dsAds.Tables[0].Columns["puvodni_jc"].Ordinal);
                }

                if (dsAds.Tables[0].Columns["jhm1"] != null)
                {
                    dsAds.Tables[0].Columns.RemoveAt(dsAds.Tables[0].Columns["jhm1"].Ordinal);
                }

                if (dsAds.Tables[0].Columns["jhm2"] != null)
                {
                    dsAds.Tables[0].Columns.RemoveAt(dsAds.Tables[0].Columns["jhm2"].Ordinal);
                }

                if (dsAds.Tables[0].Columns["typ_ceny"] != null)
                {
                    dsAds.Tables[0].Columns.RemoveAt(dsAds.Tables[0].Columns["typ_ceny"].Ordinal);
                }


                // remove duplicate kod
                dsAds.AcceptChanges();
                // For each int kod, every later row with the same kod is queued for removal and
                // the first is kept. Non-int kods are never compared. With kods 5, 8, 5, 5, the
                // third and fourth rows are queued, and the fourth is queued twice.
                ArrayList removeList = new ArrayList(dsAds.Tables[0].Rows.Count);
                for (int i = 0; i < dsAds.Tables[0].Rows.Count - 1; i++)
                {
                    if (dsAds.Tables[0].Rows[i]["kod"] is int)
                    {
                        for (int j = i + 1; j < dsAds.Tables[0].Rows.Count; j++)
                        {
                            if (dsAds.Tables[0].Rows[j]["kod"] is int && (int)dsAds.Tables[0].Rows[i]["kod"] == (int)dsAds.Tables[0].Rows[j]["kod"])
                            {
                                removeList.Add(dsAds.Tables[0].Rows[j]);
                            }
                        }
                    }
                }

                foreach (DataRow rowRem in removeList)
                {
                    try
                    {
                        // A row queued twice is already gone on its second Remove, and that
                        // exception is swallowed here.
                        dsAds.Tables[0].Rows.Remove(rowRem);
                    }
                    catch
                    {
                    }
                }

                try
                {
                    // A failed save is reported but not rethrown, so the recalculation below still
                    // runs.
                    this.modulDZ.UlozData(dsAds);
                }
                catch (Exception ex)
                {
                    Vyjimky.ZobrazVyjimku(ex, StringResource.GetString("strProblemPriUkladaniKalkulRozpadu"));
                }
            }


            //
            ////  aktualizace kalkulacnich kodu u materialu
            //
            k_cena = -1;
            // Runs a price recalculation for each aggregation other than this one that a grid
            // row's data row points to, when the row has an int dz. k_cena only skips a repeat of
            // the code just handled, so the sequence A, A, B, A triggers three recalculations: A,
            // B and A again.
            for (int i = 1; i < this.cfgStrukt.Rows.Count; i++)
            {
                if (this.cfgStrukt.Rows[i].Node == null)
                {
                    continue;
                }

                if (
                    this.cfgStrukt.Rows[i].Node.Key is DataRow
                    && (this.cfgStrukt.Rows[i].Node.Key as DataRow)["k_agregace"] is int
                    && (int)(this.cfgStrukt.Rows[i].Node.Key as DataRow)["k_agregace"] != this.kod
                    && (int)(this.cfgStrukt.Rows[i].Node.Key as DataRow)["k_agregace"] != k_cena
                    && this.cfgStrukt[i, "dz"] is int
                    )
                {
                    k_cena = (int)(this.cfgStrukt.Rows[i].Node.Key as DataRow)["k_agregace"];
                    // The same dz value is passed for both of the last two arguments. A failure is
                    // shown and the loop goes on.
                    QuareNia.SdileneCtrls.Prepocet prepoctiCeny = new QuareNia.SdileneCtrls.Prepocet(TYP_UZLU.AGREGACE, (int)(this.cfgStrukt.Rows[i].Node.Key as DataRow)["k_agregace"], (int)this.cfgStrukt[i, "dz"], (int)this.cfgStrukt[i, "dz"]);
                    try
                    {
                        prepoctiCeny.Prepocti();
                    }
                    catch (Exception ex)
                    {
                        Vyjimky.ZobrazVyjimku(ex, StringResource.GetString("strCalculationError"));
                    }
                }
            }
        }

        /// <summary>
        /// Nastaví zobrazení formuláøe
        /// </summary>
        private void zmenFormular()
        {
            FormDZ fdz = this.ParentForm as FormDZ;
            if (fdz != null)
            {
                fdz.KodDZ = fdz.NajdiAktualniDZ();
                ((FormDZ)this.ParentForm).NastavTlacitkaToolbaru(this.ZMENENO);
            }
        }

        /// <summary>
        /// Loads modulDZ and the KV settings, then builds the DataMaps through which grid cells
        /// that store a kod show text instead. Hashtable.Add throws if a settings table holds a
        /// duplicate kod.
        /// </summary>
        private void nactiNastaveniKV()
        {
            //
            //  nacte konfiguracni ciselniky pro KV
            //
            this.modulDZ = SharedObjectsDZ.ModulDatoveZakladny;
            this.dsNastaveniKV = this.modulDZ.VratNastaveniVzorcu();

            this._htKVTypy = new Hashtable();
            Hashtable htKVTypy2 = new Hashtable();
            foreach (DataRow dr in this.dsNastaveniKV.Tables["c_kv_typy"].Rows)
            {
                // cfgStrukt shows a price type by its znacka only, while cfgKV gets "znacka -
                // nazev" from the second map.
                this._htKVTypy.Add(dr["kod"], string.Format("{0}", dr["znacka"].ToString().Trim()));
                htKVTypy2.Add(dr["kod"], string.Format("{0} - {1}", dr["znacka"].ToString().Trim(), dr["nazev"].ToString().Trim()));
            }

            this.cfgStrukt.Cols["k_pkv"].DataMap = this._htKVTypy;
            this.cfgKV.Cols["pkv"].DataMap = htKVTypy2;
            Hashtable htMJ = new Hashtable();
            foreach (DataRow dr in this.dsNastaveniKV.Tables["c_mj"].Rows)
            {
                htMJ.Add(dr["kod"], string.Format("{0}", dr["znacka"].ToString().Trim()));
            }

            this.cfgStrukt.Cols["mj"].DataMap = htMJ;
            Hashtable htKategorie = new Hashtable();
            foreach (DataRow dr in this.dsNastaveniKV.Tables["c_kategorie"].Rows)
            {
                htKategorie.Add(dr["kod"], string.Format("{0} - {1}", dr["znacka"].ToString().Trim(), dr["nazev"].ToString().Trim()));
            }

            this.cfgStrukt.Cols["k_kategorie"].DataMap = htKategorie;

            //
            //  grid KV - Trida 1
            //
            this.cfgKV.Tree.Column = 3;
            // Tree lines and node symbols are drawn in column 3 of cfgKV and, below, in column 4
            // of cfgStrukt.
            this.cfgKV.Tree.Style = TreeStyleFlags.SymbolsLeaf | TreeStyleFlags.Lines;

            //
            //  grid KV - Trida 4
            //
            this.cfgStrukt.Tree.Column = 4;
            this.cfgStrukt.Tree.Style = TreeStyleFlags.SymbolsLeaf | TreeStyleFlags.Lines;

            return;
        }
    }
}
