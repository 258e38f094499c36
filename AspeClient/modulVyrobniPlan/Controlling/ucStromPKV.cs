/*
 * Shows a tree of calculation items in a C1FlexGrid. Source rows are linked by kod and k_predch
 * and are flattened depth-first into outline rows with a level. Row 0 is the header and data rows
 * start at 1, which is why every selection check tests r1 > 0. The read-only properties describe
 * the selected row. NaplnCenyDoStromuKV sums planned and actual amounts for each row's code over a
 * date range and a set of k_etapa values. BeforeRowSelect and AfterRowSelected pass row changes to
 * the host, which can veto a move.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using AspeClient.Tools;



namespace AspeClient.modulVyrobniPlan.Controlling
{
    public partial class ucStromPKV : UserControl
    {
        #region Konstruktory
        public ucStromPKV()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Returns the node image of the selected data row, or null when only the header or nothing
        /// is selected.
        /// </summary>
        public System.Drawing.Image Ikona
        {
            get 
            {
                if (fgStromPKV.Selection.r1 > 0)
                {
                    return fgStromPKV.Rows[fgStromPKV.Selection.r1].Node.Image;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the k_typ_pkv stored in the hidden kod column, or -1 without a selected data
        /// row.
        /// </summary>
        public int kTypPKV
        {
            get 
            {
                if (fgStromPKV.Selection.r1 > 0)
                {
                    return (int)fgStromPKV[fgStromPKV.Selection.r1, "kod"];
                }
                return -1;
            }
        }

        /// <summary>
        /// Reads the typ_vypoctu copied into the vypocet column.
        /// </summary>
        public int typVypoctu
        {
            get
            {
                if (fgStromPKV.Selection.r1 > 0)
                {
                    return (int)fgStromPKV[fgStromPKV.Selection.r1, "vypocet"];
                }
                return -1;
            }
        }

        /// <summary>
        /// True only for a selected leaf row (no child nodes) whose typ_pkv is not 6.
        /// </summary>
        public bool editKorekce
        {
            get
            {
                int typPKV = -1;
                if (fgStromPKV.Selection.r1 > 0)
                {
                    typPKV = (int)((fgStromPKV.Rows[fgStromPKV.Selection.r1].UserData as DataRow)["typ_pkv"]);
                }
                
                return (typPKV > -1  && typPKV != 6 && fgStromPKV.Rows[fgStromPKV.Selection.r1].Node.Children == 0);
            }
        }

        /// <summary>
        /// Reads typ_pkv from the DataRow kept in the row's UserData, or returns -1 without a
        /// selected data row.
        /// </summary>
        public int typPKV
        {
            get
            {
                if (fgStromPKV.Selection.r1 > 0)
                {
                    return (int)(fgStromPKV.Rows[fgStromPKV.Selection.r1].UserData as DataRow)["typ_pkv"];
                }
                return -1;
            }
        }
        public void VytvorStromKV(System.Data.DataTable dtKV)
        {
            // Removes every row after header row 0; with only the header, the count to remove is
            // 0.
            fgStromPKV.Rows.RemoveRange(1, fgStromPKV.Rows.Count - 1);
            System.Data.DataTable dtData = new System.Data.DataTable();
	        dtData.Columns.Add("k_pkv", typeof(int));
	        dtData.Columns.Add("k_predch", typeof(int));
	        dtData.Columns.Add("popis", typeof(string));
	        dtData.Columns.Add("uroven", typeof(int));
	        dtData.Columns.Add("k_ikona", typeof(int));
            dtData.Columns.Add("k_typ_pkv", typeof(int));
            dtData.Columns.Add("typ_vypoctu", typeof(int));
            dtData.Columns.Add("typ_pkv", typeof(int));
	        // Starts at level 0 with the rows whose k_predch is null; predch is not used at that
	        // level.
	        zpracujDataProStromPKV(dtKV, 0, ref dtData, -1);
            // The handler is detached so that adding rows cannot raise AfterRowSelected, and
            // finally reattaches it even if filling throws.
            fgStromPKV.AfterRowColChange -= new C1.Win.C1FlexGrid.RangeEventHandler(this.fgStromPKV_AfterRowColChange);
            try
            {
                foreach (System.Data.DataRow r in dtData.Rows)
                {
                    Row row = fgStromPKV.Rows.Add();
                    // Rows arrive in depth-first order, so setting IsNode and Level on each
                    // appended row is enough to build the outline under the right parent.
                    row.IsNode = true;
                    Node n = row.Node;
                    n.Level = (int)r["uroven"];
                    if (r["k_ikona"] is int)
                    {
                        n.Image = SdileneObjekty.VratImage((int)r["k_ikona"]);
                    }
                    // UserData keeps the flattened row, which editKorekce and typPKV read.
                    n.Row.UserData = r;
                    fgStromPKV[n.Row.Index, 1] = r["popis"];
                    // Amount columns start at zero until NaplnCenyDoStromuKV fills them.
                    fgStromPKV[n.Row.Index, "CENA"] = 0;
                    fgStromPKV[n.Row.Index, "SK"] = 0;
                    fgStromPKV[n.Row.Index, "PLUS"] = 0;
                    fgStromPKV[n.Row.Index, "kod"] = r["k_typ_pkv"];
                    fgStromPKV[n.Row.Index, "vypocet"] = r["typ_vypoctu"];
                }
            }
            finally
            {
                fgStromPKV.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.fgStromPKV_AfterRowColChange);
            }

        }

        public void ClearData()
        {
            fgStromPKV.Rows.RemoveRange(1, fgStromPKV.Rows.Count - 1);
        }

        public void NaplnCenyDoStromuKV(DateTime dtOd, DateTime dtDo, System.Collections.ArrayList kody, System.Data.DataTable dtPlan, System.Data.DataTable dtSkut)
        {
            // Rows must start on or after dtOd and end before the day after dtDo, so a row ending
            // on dtDo is included. For example, dtDo = 31 Jan gives do < 1 Feb. Both dates use the
            // current culture's short date format.
            string strFiltr = string.Format("od >= '{0}' and do < '{1}'", dtOd.ToString("d"), dtDo.AddDays(1.0d).ToString("d"));
            for (int i = 1; i < fgStromPKV.Rows.Count; i++)
			{
                int kTypPKV = (int)fgStromPKV[i, "kod"];
                decimal dCenaPlan = 0; decimal dCenaSkut = 0;
                string strFiltrPKV = strFiltr + string.Format(" and k_typ_pkv = {0}", kTypPKV);    
                // A null or empty kody leaves k_etapa unrestricted. For example, kody {3, 7}
                // appends " and (k_etapa = 3 or k_etapa = 7)".
                if (kody != null && kody.Count > 0)
                {
                    strFiltrPKV += " and (";
                    for (int j = 0; j < kody.Count; j++)
                    {
                        strFiltrPKV += string.Format("k_etapa = {0}", (int)kody[j]);
                        if (j < (kody.Count - 1))
                        {
                            strFiltrPKV += " or ";
                        }
                    }
                    strFiltrPKV += ")";
                }
                foreach (System.Data.DataRow dr in dtPlan.Select(strFiltrPKV))
                {
                    // Planned cena is cast directly, while actual castka and korekce that are not
                    // decimal, such as DBNull, count as zero.
                    dCenaPlan += (decimal)dr["cena"];
                }
                foreach (System.Data.DataRow dr in dtSkut.Select(strFiltrPKV))
                {
                    dCenaSkut += (((dr["castka"] is decimal) ? (decimal)dr["castka"] : decimal.Zero) +
                                    ((dr["korekce"] is decimal) ? (decimal)dr["korekce"] : decimal.Zero));
                }

                fgStromPKV[i, "CENA"] = dCenaPlan;
                fgStromPKV[i, "SK"] = dCenaSkut;
                // The difference is actual minus plan; for example, plan 100 and actual 120 give
                // 20.
                fgStromPKV[i, "PLUS"] = dCenaSkut - dCenaPlan;
            }
            
        }


        /// <summary>
        /// Selects the first row with the given code and keeps the current column; without a match
        /// the selection stays as it is.
        /// </summary>
        public void VyberPolozkuKV(int k_typ_pkv)
        {
            for (int i = 1; i < fgStromPKV.Rows.Count; i++)
            {              
                if ((int)fgStromPKV[i, "kod"] == k_typ_pkv)
                {
                    fgStromPKV.Select(i, fgStromPKV.Selection.c1);
                    return;
                }
            }
        }


        public delegate void OnBeforeRowSelect(CancelEventArgs e);
        public event OnBeforeRowSelect BeforeRowSelect;
        public delegate void OnRowSelected();
        public event OnRowSelected AfterRowSelected;

        #region Metody pro naplneni stromu kalkulacnich vzorcu
        /// <summary>
        /// Each row is added to dtResult before its children are processed recursively, so the
        /// output is in preorder and uroven holds the depth. For example, root 1 with children 2
        /// and 3 gives 1(0), 2(1), then 2's children, then 3(1).
        /// </summary>
        private void zpracujDataProStromPKV(System.Data.DataTable dtKV, int level, ref System.Data.DataTable dtResult, int predch)
        {
            System.Data.DataRow[] rows;
            if (level == 0)
            {
                rows = dtKV.Select("k_predch is null");
            }
            else
            {
                rows = dtKV.Select("k_predch = " + predch);
            }

            if (rows != null)
            {
                foreach (System.Data.DataRow r in rows)
                {
                    System.Data.DataRow rNew = dtResult.NewRow();
                    rNew["k_pkv"] = r["kod"];
                    rNew["k_predch"] = r["k_predch"];
                    rNew["k_typ_pkv"] = r["k_typ_pkv"];
                    rNew["typ_pkv"] = r["typ_pkv"];
                    rNew["typ_vypoctu"] = r["typ_vypoctu"];
                    rNew["k_ikona"] = r["k_ikona"];
                    rNew["popis"] = (r["znacka"] is string ? r["znacka"].ToString().Trim() : string.Empty) +
                                    " - " + (r["nazev"] is string ? r["nazev"].ToString().Trim() : string.Empty);
                    rNew["uroven"] = level;
                    dtResult.Rows.Add(rNew);
                    zpracujDataProStromPKV(dtKV, level + 1, ref dtResult, (int)r["kod"]);
                }
            }
        }
        #endregion

        private void fgStromPKV_BeforeRowColChange(object sender, RangeEventArgs e)
        {
            // Raised only when the row changes, not on a column-only move; a subscriber that sets
            // Cancel keeps the old row.
            if (e.OldRange.r1 != e.NewRange.r1 && BeforeRowSelect != null)
            {
                System.ComponentModel.CancelEventArgs args = new System.ComponentModel.CancelEventArgs();
                BeforeRowSelect(args);
                e.Cancel = args.Cancel;
            }
        }

        private void fgStromPKV_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            // Fires only for a move to a different data row, never for the header row.
            if (e.NewRange.r1 > 0 && e.NewRange.r1 != e.OldRange.r1 && AfterRowSelected != null)
            {
                AfterRowSelected();
            }
        }
    }
}
