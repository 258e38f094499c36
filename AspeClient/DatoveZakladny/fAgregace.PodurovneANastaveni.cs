/*
 * Builds and maintains the structure grid cfgStrukt for an aggregation item, and remembers the
 * form's column widths and panel height between sessions. nactiPodurovenKV fills the grid
 * recursively: the top level comes from dsKalk and each deeper level from
 * modulDZ.VratKalkAgregace. Each grid row keeps its source DataRow as the node key. Later edits go
 * through pridejPKV, odstranRow and nascitejHmotnosti, which read and write the same named grid
 * columns. At runtime the constructor clears the data references and steps through every tab page,
 * while nactiNastaveni and ulozNastaveni read and write the layout under matching setting keys.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using AspeClient.Tools;

namespace AspeClient.DatoveZakladny
{
	/// <summary>
	/// Summary description for fAgregace.
	/// </summary>
	public partial class fAgregace : AspeBaseControl
	{
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the designer components container; the base class is
			// disposed in both cases.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        private bool enabledRozpis = true;
        private int k_specifikace = -1;
        private fTreeListPKV _fPkv = new fTreeListPKV();
        /// <summary>
        /// Starts true and stays true in the designer; the constructor sets it to false at runtime.
        /// </summary>
        private bool nacitaSe = true;
        private int _k_kv = -1;
        private int _kodJazyku = 1;

        /// <summary>
        /// Adds the rows of one aggregation level under noud, or at the grid's top level when noud
        /// is null, and recurses into every row that links to another item.
        /// </summary>
        private void nactiPodurovenKV(int kod, C1.Win.C1FlexGrid.Node noud)
        {
            int novaUroven = 0;            
            if (noud != null)
            {
                novaUroven = noud.Level + 1;
            }

            // Depth is capped at 16 levels; reaching it shows the circular-binding message and
            // loads nothing more on this branch.
            if(novaUroven == 16)
            {
                MessageBox.Show(StringResource.GetString("strCircularBindingDetected"));
                return;
            }

            DataSet dsk = null;
            // Only the top level uses the already loaded dsKalk; each subordinate level is fetched
            // for its item code and kodDZ.
            if (novaUroven == 0)
            {
                dsk = dsKalk;
            }
            else
            {
                dsk = (modulDZ.VratKalkAgregace(kod, kodDZ, null));
            }
            // A null result, a result with fewer than two tables or one without d_agregace_kalk
            // leaves this level empty.
            if (dsk != null && dsk.Tables.Count > 1 && dsk.Tables.Contains("d_agregace_kalk"))
            {
                seraditRozpad(dsk);

                for (int i = 0; i < dsk.Tables["d_agregace_kalk"].Rows.Count; i++)
                {
                    DataRow r = dsk.Tables["d_agregace_kalk"].Rows[i];
                    // Subordinate rows are always inserted directly below the parent. Reading them
                    // last-to-first therefore leaves them in their source order, with each row's
                    // own subtree kept beneath it.
                    if (novaUroven > 0)
                    {
                        r = dsk.Tables["d_agregace_kalk"].Rows[dsk.Tables["d_agregace_kalk"].Rows.Count - i - 1];
                    }
                    
                    if (r["k_pol_dz"] != System.DBNull.Value)
                    {
                        // Removing the key before adding it replaces an entry that is already
                        // present instead of adding it a second time. For example, item 25 of
                        // codebook type 2 is keyed as 25 + 2 * multipl.
                        htDZPolozky.Remove((int)r["k_pol_dz"] + multipl * ((byte)r["typ_ciselniku"]));
                        htDZPolozky.Add((int)r["k_pol_dz"]
                            + multipl * ((byte)r["typ_ciselniku"]), r["nazev"].ToString().Trim());
                    }

                    int t;
                    if (noud != null)
                    {
                        // Insert at parent index + 1 places the new row directly under its parent
                        // node, ahead of siblings inserted earlier.
                        t = cfgStrukt.Rows.Insert(noud.Row.Index + 1).Index;
                    }
                    else
                    {
                        t = cfgStrukt.Rows.Add().Index;
                    }

                    cfgStrukt[t, "kod"] = r["kod"];
                    DataRow[] dr = null;
                    if (r["k_typ_pkv"] != System.DBNull.Value)
                    {
                        // Rows that have a PKV type take their icon from the matching c_kv_typy
                        // row, and the first match is used. Rows without a type get the generic
                        // aggregation icon.
                        dr = dsNastaveniKV.Tables["c_kv_typy"].Select(string.Format("kod={0}", r["k_typ_pkv"]));
                        cfgStrukt[t, "k_pkv"] = dr[0]["kod"];
                        cfgStrukt.Rows[t].IsNode = true;
                        cfgStrukt.Rows[t].Node.Image = SdileneObjekty.VratImage(Convert.ToInt32(dr[0]["k_ikona"]));
                        cfgStrukt.Rows[t].Node.Level = novaUroven;

                    }
                    else
                    {
                        cfgStrukt[t, "typ_ciselniku"] = r["typ_ciselniku"];
                        cfgStrukt.Rows[t].IsNode = true;
                        cfgStrukt.Rows[t].Node.Image = AspeClient.Tools.SdileneObjekty.VratImage("agr");
                        cfgStrukt.Rows[t].Node.Level = novaUroven;
                    }
                    cfgStrukt[t, "jhm1"] = r["jhm1"];
                    cfgStrukt[t, "jhm2"] = r["jhm2"];
                    cfgStrukt[t, "typ_dodavatel"] = r["typ_dodavatele"];
                    // Suppliers of type 1 are stored negated, so code 7 becomes -7. If the cast
                    // throws, the dodavatel cell is left unset.
                    if (r["typ_dodavatele"] != System.DBNull.Value && (byte)r["typ_dodavatele"] == 1)
                    {
                        try
                        {
                            cfgStrukt[t, "dodavatel"] = 0 - (int)r["k_dodavatel"];
                        }
                        catch
                        { }
                    }
                    else
                    {
                        cfgStrukt[t, "dodavatel"] = r["k_dodavatel"];
                    }

                    cfgStrukt[t, "typ_ciselniku"] = r["typ_ciselniku"];
                    cfgStrukt[t, "mj"] = r["k_mj"];
                    cfgStrukt[t, "znacka"] = r["znacka"];
                    cfgStrukt[t, "dz"] = r["k_dz"];
                    cfgStrukt[t, "jc"] = r["jc"];
                    cfgStrukt[t, "puvodni_jc"] = r["puvodni_jc"];

                    if (r["k_pol_dz"] != System.DBNull.Value)
                    {
                        // The grid stores the combined key, in the same form as the key in
                        // htDZPolozky.
                        cfgStrukt[t, "k_pol_dz"] = (int)r["k_pol_dz"] + multipl * ((byte)r["typ_ciselniku"]);
                    }
                    cfgStrukt[t, "typ_vykon"] = r["typ_vykon"];
                    cfgStrukt[t, "faktor"] = r["faktor"];

                    cfgStrukt[t, "norma"] = r["norma"];
                    cfgStrukt[t, "vymera"] = r["vymera"];
                    cfgStrukt[t, "vymera-faktor"] = r["vymera_faktor"];

                    if(cfgStrukt[t, "typ_ciselniku"] != null && cfgStrukt[t, "typ_ciselniku"].ToString() == "1" && r["typ_ceny"].ToString() == "2")

                    if (cfgStrukt[t, "kod"] != null && cfgStrukt[t, "k_pol_dz"] != System.DBNull.Value)
                    {
                        // Subtracting multipl times the codebook type recovers the raw item code.
                        // With the example above, 25 + 2 * multipl gives 25 again, and that code
                        // is used to load the child level.
                        nactiPodurovenKV( (int)cfgStrukt[t, "k_pol_dz"]
                            - multipl * Convert.ToInt32( cfgStrukt[t, "typ_ciselniku"]), cfgStrukt.Rows[t].Node);
                    }
                    cfgStrukt[t, "k_kategorie"] = r["k_kategorie"];
                    // The source DataRow is kept as the node key so later code can reach the
                    // original record.
                    cfgStrukt.Rows[t].Node.Key = r;
                }
            }
        }

        /// <summary>
        /// nacte ulozene nastaveni
        /// </summary>
        private void nactiNastaveni()
        {
            object o = null;
            for (int i = 0; i < dgCU.Cols.Count; i++)
            {
                if ((o = SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", string.Format("AG_CU_{0}", i))) != null)
                {
                    dgCU.Cols[i].Width = (int)o;
                }
            }

            for (int i = 0; i < cfgKV.Cols.Count; i++)
            {
                if ((o = SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", string.Format("AG_KV_{0}", i))) != null)
                {
                    cfgKV.Cols[i].Width = (int)o;
                }
            }

            for (int i = 0; i < cfgStrukt.Cols.Count; i++)
            {
                if ((o = SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", string.Format("AG_ST_{0}", i))) != null)
                {
                    cfgStrukt.Cols[i].Width = (int)o;
                }
            }

            // The height of groupBox3 is restored only when a value was saved.
            if ((o = SdileneObjekty.AspeAppSettings.VratHodnotu("Datove Zakladny", "AG.groupBox3.Height")) != null)
            {
                groupBox3.Height = (int)o;
            }
        }

        /// <summary>
        /// ulozi aktualni nastaveni
        /// </summary>
        private void ulozNastaveni()
        {
            SdileneObjekty.AspeAppSettings.NastavHodnotu("Datove Zakladny", "AG.groupBox3.Height", groupBox3.Height);
            for (int i = 0; i < dgCU.Cols.Count; i++)
            {
                SdileneObjekty.AspeAppSettings.NastavHodnotu("Datove Zakladny", string.Format("AG_CU_{0}", i), dgCU.Cols[i].Width);
            }

            for (int i = 0; i < cfgKV.Cols.Count; i++)
            {
                SdileneObjekty.AspeAppSettings.NastavHodnotu("Datove Zakladny", string.Format("AG_KV_{0}", i), cfgKV.Cols[i].Width);
            }

            for (int i = 0; i < cfgStrukt.Cols.Count; i++)
            {
                SdileneObjekty.AspeAppSettings.NastavHodnotu("Datove Zakladny", string.Format("AG_ST_{0}", i), cfgStrukt.Cols[i].Width);
            }
        }

        /// <summary>
        /// Removes a node row together with its whole subtree; an index of zero or less and rows
        /// without a node are left alone.
        /// </summary>
        private void odstranRow(int index)
        {
            if (index <= 0)
                return;
            if (cfgStrukt.Rows[index].Node != null)
            {
                // Always removes the current first child until none remain, so child indexes are
                // re-read after every removal shifts the rows below.
                while (cfgStrukt.Rows[index].Node.Children > 0)
                {
                    odstranRow(cfgStrukt.Rows[index].Node.GetNode(C1.Win.C1FlexGrid.NodeTypeEnum.FirstChild).Row.Index);
                }

                cfgStrukt.Rows.Remove(index);
                // Calculation data is refreshed after every removed row, including each child
                // removed through recursion.
                fillCalculationData();
            }
        }

        /// <summary>
        /// Same as the three-argument overload with smazZnacku set to true.
        /// </summary>
        private void pridejPKV(int radek, object kodPKV)
        {
            pridejPKV(radek, kodPKV, true);
        }

        /// <summary>
        /// Sets the row's PKV type and aligns its codebook type and icon with the c_kv_typy entry;
        /// DBNull only stores the value and changes nothing else.
        /// </summary>
        private void pridejPKV(int radek, object kodPKV, bool smazZnacku)
        {
            cfgStrukt[radek, "k_pkv"] = kodPKV;
            if (cfgStrukt[radek, "k_pkv"] != System.DBNull.Value)
            {
                DataRow[] dr = dsNastaveniKV.Tables["c_kv_typy"].Select(string.Format("kod = {0}", cfgStrukt[radek, "k_pkv"]));
                var _typ_pkv = dr[0]["typ_pkv"];
                var _ikona = (int)dr[0]["k_ikona"];
                var _typ_ciselniku = dr[0]["typ_ciselniku"];

                // The codebook type is rewritten when either value is not a byte or the two bytes
                // differ.
                if ((!(cfgStrukt[radek, "typ_ciselniku"] is byte) || !(_typ_ciselniku is byte))
                    ||
                    ((byte)cfgStrukt[radek, "typ_ciselniku"]
                    !=
                    (byte)_typ_ciselniku))
                {
                    cfgStrukt[radek, "typ_ciselniku"] = _typ_ciselniku;
                    
                    // A changed codebook type makes the current mark and item link refer to the
                    // wrong codebook, so they are cleared unless the caller asks to keep them.
                    if (smazZnacku)
                    {
                        cfgStrukt[radek, "znacka"] = "";
                        cfgStrukt[radek, "k_pol_dz"] = System.DBNull.Value;
                    }
                }

                if (cfgStrukt.Rows[radek].Node != null)
                    cfgStrukt.Rows[radek].Node.Image = SdileneObjekty.VratImage(_ikona);

                
            }
        }

        /// <summary>
        /// Computes per-row weights and sums only top-level rows into the two total boxes, so
        /// nested rows do not add their weight to the totals twice.
        /// </summary>
        private void nascitejHmotnosti()
        {
            decimal hmotnost1 = 0, hmotnost2 = 0;
            // Walks from the last row up to row 1; row 0 is never read.
            for (int i = cfgStrukt.Rows.Count - 1; i > 0; i--)
            {
                if (cfgStrukt[i, "jhm1"] != null
                    && cfgStrukt[i, "jhm1"] != System.DBNull.Value
                    && cfgStrukt[i, "mnozstvi"] != null
                    && cfgStrukt[i, "mnozstvi"] != System.DBNull.Value)
                {
                    // Example: mnozstvi 2 and jhm1 1.5 give hm1 = 3. The casts need both cells to
                    // hold decimals.
                    cfgStrukt[i, "hm1"] = (decimal)cfgStrukt[i, "mnozstvi"] * (decimal)cfgStrukt[i, "jhm1"];
                }
                if (cfgStrukt[i, "jhm2"] != null
                    && cfgStrukt[i, "jhm2"] != System.DBNull.Value
                    && cfgStrukt[i, "mnozstvi"] != null
                    && cfgStrukt[i, "mnozstvi"] != System.DBNull.Value)
                {
                    cfgStrukt[i, "hm2"] = (decimal)cfgStrukt[i, "mnozstvi"] * (decimal)cfgStrukt[i, "jhm2"];
                }

                if (cfgStrukt.Rows[i].Node != null && cfgStrukt.Rows[i].Node.Level == 0)
                {
                    if (cfgStrukt[i, "hm1"] != null)
                    {
                        hmotnost1 += (decimal)cfgStrukt[i, "hm1"];
                    }
                    if (cfgStrukt[i, "hm2"] != null)
                    {
                        hmotnost2 += (decimal)cfgStrukt[i, "hm2"];
                    }
                }
            }

            cbHmotnost.Value = hmotnost1;
            cbOdvozSuti.Value = hmotnost2;
        }

        /// <summary>
        /// Marks the form as changed through tbChanged whenever the alternative description text is
        /// edited.
        /// </summary>
        private void nastavNoveControls()
        {
            this.aspeDescriptionExpanderAltPopis.txtBox.TextChanged += new EventHandler(tbChanged);
        }

        public
		fAgregace()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            nastavNoveControls();

			// The runtime set-up below is skipped when a designer host is present.
			if( base.GetService( typeof( System.ComponentModel.Design.IDesignerHost ) )== null)
            {
                this.nacitaSe = false;

                this.ds = null;
                this.modulDZ = null;
                this.ZMENENO = false;

                this.Visible = false;

                // With the handler detached, the tabs are selected from the last to the first, so
                // every page is shown once without side effects and the control finishes on tab 0.
                this.tabControl1.SelectedIndexChanged -= new EventHandler(tabControl1_SelectionChanged);
                try
                {
                    this.tabControl1.SelectedIndex = 3;
                    this.tabControl1.SelectedIndex = 2;
                    this.tabControl1.SelectedIndex = 1;
                    this.tabControl1.SelectedIndex = 0;
                }
                finally
                {
                    this.tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectionChanged);
                }

                // If the shared image list cannot be assigned, the toolbar is simply left without
                // icons.
                try
                {
                    toolBar1.ImageList = SdileneObjekty.AspeImageList;
                    tbDelete.ImageIndex = 0;
                    tbNew.ImageIndex = 10;
                }
                catch
                { }

            }
        }

        private int previousRowIndex = -1;
        /// <summary>
        /// Passed to VratKalkAgregace when subordinate aggregation levels are loaded.
        /// </summary>
        private int kodDZ = -1;

        private DataSet dsKalkDZ = new DataSet();

        private int oldDZIndex = -1;
	}
}
