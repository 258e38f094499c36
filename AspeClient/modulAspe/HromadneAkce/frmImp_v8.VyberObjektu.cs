/*
 * Drives row selection for an import wizard: a tree-shaped flex grid whose rows carry DataRows,
 * where the mark in a row mirrors that row's "vyber" column. Button clicks go through
 * CheckByButton and grid edits through _flex_AfterEdit; both push a new mark down to descendants
 * with _AktualizujThrough, and checking an edited row also pushes the mark up to its ancestors
 * with _DejIDoPredchudcu. Two modes decide what may change: with rBkategPolozek checked only rows
 * whose "prepis" is true may change, otherwise "r_dodatky" rows whose "kod_r_strom_old" is in
 * DodatkyZakazaneVyber may not be checked. The file also holds zip helpers, a tree-view check sync
 * guarded by the shared Nast flag, pickers that write a new code and značka into flexPKV/flexPSR
 * rows, and wizard page checks.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Data.SqlClient;


using ICSharpCode.SharpZipLib.Zip;

using Crownwood.Magic.Controls;

using C1.Win.C1FlexGrid;

using AspeServer.Interface;
using AspeSdilene.Enums;

using AspeClient.Tools;
using AspeClient.SdileneCtrls.CombaPKVaSR;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.SdileneCtrls;

namespace AspeClient.modulAspe.HromadneAkce
{
    /// <summary>
    /// Summary description for frmImp_v8
    /// </summary>
    public partial class frmImp_v8 : Tools.AspeBaseForm
    {
        /// <summary>
        /// Applies one selection action to the whole grid: opt "0" clears every row, "1" checks
        /// every allowed row, "-1" toggles each top-level row and carries its new state down to its
        /// descendants. The loop starts at row 1, skipping row 0. Any other opt value matches no
        /// case and changes nothing. BylaHlaska is reset first, so _AktualizujThrough shows the
        /// refusal message at most once per button action.
        /// </summary>
        private void CheckByButton(String opt)
        {
            BylaHlaska = false;

            for (int i = 1; i != _flex.Rows.Count; i++)
            {
                // For a toggle only Level 0 nodes are visited, because their descendants get the
                // new state through _AktualizujThrough; for "0" and "1" every row is visited.
                if ((opt == "-1" && _flex.Rows[i].Node.Level == 0) || opt != "-1")
                {

                    System.Data.DataRow irow = _flex.Rows[i].UserData as System.Data.DataRow;
                    bool chk;

                    switch (opt)
                    {
                        case "0":
                            {
                                var c = _flex.GetCellCheck(i, 0);
                                // Clearing applies to every row, whatever the mode or the
                                // forbidden list.
                                _flex.SetCellCheck(i, 0, C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                                irow["vyber"] = false;
                                _AktualizujThrough(_flex.Rows[i].Node, false);
                                continue;
                            }
                        case "1":
                            {
                                // In normal mode a forbidden dodatek is skipped with continue,
                                // which also skips the propagation step at the end of the case.
                                if (!rBkategPolozek.Checked)
                                {
                                    if (irow.Table.TableName == "r_dodatky")
                                    {
                                        if (DodatkyZakazaneVyber.Contains(irow["kod_r_strom_old"]))
                                        {
                                            continue;
                                        }
                                    }
                                    _flex.SetCellCheck(i, 0, C1.Win.C1FlexGrid.CheckEnum.Checked);
                                    irow["vyber"] = true;
                                }
                                else
                                {
                                    // A "prepis" value that is not a bool, such as DBNull, counts
                                    // as false here.
                                    if (irow["prepis"] is bool ? Convert.ToBoolean(irow["prepis"]) : false)
                                    {
                                        _flex.SetCellCheck(i, 0, C1.Win.C1FlexGrid.CheckEnum.Checked);
                                        irow["vyber"] = true;
                                    }
                                }
                                // This runs even when the row itself was not checked in category
                                // mode, so children whose "prepis" is true still get checked.
                                _AktualizujThrough(_flex.Rows[i].Node, true);
                                break;
                            }
                        case "-1":
                            {
                                // The new state is the opposite of the current "vyber"; the cast
                                // expects "vyber" to hold a bool.
                                chk = !((bool)irow["vyber"]);
                                var c = _flex.GetCellCheck(i, 0);
                                if (rBkategPolozek.Checked == true)
                                {
                                    if (irow["prepis"] is bool ? Convert.ToBoolean(irow["prepis"]) : false)
                                    {
                                        _flex.SetCellCheck(i, 0, chk == true ? C1.Win.C1FlexGrid.CheckEnum.Checked : C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                                        irow["vyber"] = chk;
                                    }
                                    else
                                    {

                                        // In category mode a row whose "prepis" is not true may be
                                        // unchecked but never checked.
                                        if (chk == false)
                                        {
                                            _flex.SetCellCheck(i, 0, chk == true ? C1.Win.C1FlexGrid.CheckEnum.Checked : C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                                            irow["vyber"] = chk;
                                        }
                                        else
                                        {
                                            // Flipping chk back to false means the propagation
                                            // below unchecks descendants rather than checking
                                            // them. Example: vyber false and prepis DBNull gives
                                            // chk true, which becomes false, so the row stays as
                                            // it is and descendants whose prepis is true are
                                            // unchecked.
                                            chk = !chk;
                                        }
                                    }
                                }
                                else
                                {
                                    // Checking a forbidden dodatek is refused, and continue also
                                    // skips its descendants; unchecking it is allowed.
                                    if (chk && irow.Table.TableName == "r_dodatky")
                                    {
                                        if (DodatkyZakazaneVyber.Contains(irow["kod_r_strom_old"]))
                                        {
                                            continue;
                                        }
                                    }
                                    _flex.SetCellCheck(i, 0, chk == true ? C1.Win.C1FlexGrid.CheckEnum.Checked : C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                                    irow["vyber"] = chk;
                                }
                                _AktualizujThrough(_flex.Rows[i].Node, chk);
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// In category mode an edit is cancelled before it starts unless the grid cell "prepis" of
        /// that row holds true.
        /// </summary>
        private void _flex_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            _flex.GetCellCheck(e.Row, e.Col);
            if (rBkategPolozek.Checked)
            {
                if (!(_flex[e.Row, "prepis"] is bool ? Convert.ToBoolean(_flex[e.Row, "prepis"]) : false))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Reacts only to edits in the "znacka" column and keeps the grid mark, the DataRow's
        /// "vyber" and the tree's ancestors and descendants in step.
        /// </summary>
        private void _flex_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (_flex.Cols[e.Col].Name == "znacka")
            {
                System.Data.DataRow irow = _flex.Rows[e.Row].UserData as System.Data.DataRow;
                try
                {
                    CheckEnum check = _flex.GetCellCheck(e.Row, e.Col);

                    // An emptied cell is written to the DataRow as DBNull and nothing else is
                    // updated.
                    if (_flex[e.Row, e.Col] == null)
                    {
                        irow[_flex.Cols[e.Col].Name] = DBNull.Value;
                        return;
                    }

                    // On unchecking, descendants are cleared first and then the row's own "vyber".
                    if (check == CheckEnum.Unchecked)
                    {
                        _AktualizujThrough(_flex.Rows[e.Row].Node, false);
                        irow["vyber"] = false;
                    }

                    if (check == CheckEnum.Checked)
                    {
                        // A forbidden dodatek shows the message and reverts the mark; returning
                        // here leaves "vyber" unchanged.
                        if (irow.Table.TableName == "r_dodatky")
                        {
                            if (DodatkyZakazaneVyber.Contains(irow["kod_r_strom_old"]))
                            {
                                MessageBox.Show("ZBV není možné přepsat, na položku jím založenou je vystaven Zjišťovací protokol.", "Aspe");
                                _flex.SetCellCheck(e.Row, e.Col, C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                                return;
                            }
                        }
                        // On checking, ancestors are marked, the node is expanded so its children
                        // are visible, and then all descendants are checked.
                        _DejIDoPredchudcu(_flex.Rows[e.Row].Node, true);
                        _flex.Rows[e.Row].Node.Expanded = true;
                        _AktualizujThrough(_flex.Rows[e.Row].Node, true);
                        irow["vyber"] = true;
                    }
                }
                catch (Exception)
                {}
            }
        }

        /// <summary>
        /// Draws each top-level node row normally and then adds a line along its top edge with
        /// _bdrPen, so each top-level group starts with a separator.
        /// </summary>
        private void _flex_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {

            if (_flex.Rows[e.Row].IsNode && _flex.Rows[e.Row].Node.Level == 0)
            {
                e.DrawCell();
                Rectangle r = e.Bounds;
                e.Graphics.DrawLine(_bdrPen, r.X, r.Y, r.X + r.Width, r.Y);
            }
        }

        /// <summary>
        /// Walks the Parent chain up to the root and marks each ancestor. In category mode nothing
        /// is changed. A non-bool "prepis" counts as true here, unlike elsewhere in the file.
        /// "vyber" is set to true whatever chk is, while the grid mark follows chk; the shown
        /// callers pass true.
        /// </summary>
        private void _DejIDoPredchudcu(C1.Win.C1FlexGrid.Node itNode, bool chk)
        {
            Node itNodePredch = itNode;
            DataRow dr = null;

            while ((itNodePredch = itNodePredch.GetNode(NodeTypeEnum.Parent)) != null)
            {
                dr = itNodePredch.Row.UserData as DataRow;
                if ((dr["prepis"] is bool ? Convert.ToBoolean(dr["prepis"]) : true) && (!rBkategPolozek.Checked))
                {
                    dr["vyber"] = true;
                    _flex.SetCellCheck(itNodePredch.Row.SafeIndex, 0, chk == true ? C1.Win.C1FlexGrid.CheckEnum.Checked : C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                }
            }
        }

        /// <summary>
        /// Like _DejIDoPredchudcu, but it skips ancestors whose mark is grayed instead of testing
        /// "prepis" or the mode.
        /// </summary>
        private void _DejIDoPredchudcuRealizace(C1.Win.C1FlexGrid.Node itNode, bool chk)
        {
            Node itNodePredch = itNode;

            while ((itNodePredch = itNodePredch.GetNode(NodeTypeEnum.Parent)) != null)
            {
                if(_flex.GetCellCheck(itNodePredch.Row.SafeIndex, 0) != C1.Win.C1FlexGrid.CheckEnum.TSGrayed)
                {
                    (itNodePredch.Row.UserData as DataRow)["vyber"] = true;
                    _flex.SetCellCheck(itNodePredch.Row.SafeIndex, 0, chk == true ? C1.Win.C1FlexGrid.CheckEnum.Checked : C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                }
            }
        }
        /// <summary>
        /// Aktualizace Thr..Potomek...data
        /// </summary>
        /// <param name="itNode"></param>
        /// <param name="ceNastav"></param>
        private void _AktualizujThroughRealizace(C1.Win.C1FlexGrid.Node itNode, CheckEnum ceNastav)
        {
            // Visits every descendant depth-first: each child is updated and then its own subtree.
            // A grayed child keeps its state, but its descendants are still visited. "vyber"
            // becomes true only for TSChecked; any other CheckEnum value, including Checked,
            // writes false.
            itNode = itNode.GetNode(NodeTypeEnum.FirstChild);

            while (itNode != null)
            {
                C1.Win.C1FlexGrid.CheckEnum check = _flex.GetCellCheck(itNode.Row.SafeIndex, 0);
                DataRow orig = itNode.Row.UserData as DataRow;
                
                if (check != C1.Win.C1FlexGrid.CheckEnum.TSGrayed)
                {
                    orig["vyber"] = ceNastav == CheckEnum.TSChecked ? true : false;
                    _flex.SetCellCheck(itNode.Row.SafeIndex, 0, ceNastav);
                }
                if (itNode != null)
                {
                    _AktualizujThroughRealizace(itNode, ceNastav);
                }

                itNode = itNode.GetNode(NodeTypeEnum.NextSibling);
            }
        }
        
        /// <summary>
        /// Aktualizace Thr..Potomek...data
        /// </summary>
        /// <param name="itNode"></param>
        /// <param name="chk"></param>
		private void _AktualizujThrough(C1.Win.C1FlexGrid.Node itNode, bool chk)
		{
			// Visits every descendant depth-first, so a child that was refused still has its own
			// descendants updated. The rules depend on the mode and are checked per row.
			itNode = itNode.GetNode(NodeTypeEnum.FirstChild);

			while (itNode != null)
			{
                DataRow orig = itNode.Row.UserData as DataRow;
                if (rBkategPolozek.Checked == false)
                {
                    // Normal mode: checking a forbidden dodatek leaves it untouched and shows the
                    // message once, until BylaHlaska is reset; unchecking always applies.
                    if ((orig.Table.TableName == "r_dodatky" && DodatkyZakazaneVyber.Contains(orig["kod_r_strom_old"])) && chk == true)
                    {
                        if (BylaHlaska == false)
                        {
                            BylaHlaska = true;
                            MessageBox.Show("ZBV není možné přepsat, na položku jím založenou je vystaven Zjišťovací protokol.", "Aspe");
                        }
                    }
                    else
                    {
                        orig["vyber"] = chk;
                        _flex.SetCellCheck(itNode.Row.SafeIndex, 0, chk == true ? C1.Win.C1FlexGrid.CheckEnum.Checked : C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                    }
                }
                else
                {
                    // Category mode: forbidden dodatky are never checked and no message is shown;
                    // other rows change only when their "prepis" is true.
                    if (!((orig.Table.TableName == "r_dodatky" && DodatkyZakazaneVyber.Contains(orig["kod_r_strom_old"])) && chk == true))
                    { 
                        if (orig["prepis"] is bool ? Convert.ToBoolean(orig["prepis"]) : false)
                        {
                            orig["vyber"] = chk;
                            _flex.SetCellCheck(itNode.Row.SafeIndex, 0, chk == true ? C1.Win.C1FlexGrid.CheckEnum.Checked : C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                        }
                    }
                }
				if (itNode != null)
				{
                    _AktualizujThrough(itNode, chk);
                }

                itNode = itNode.GetNode(NodeTypeEnum.NextSibling);
			}
		}

        /// <summary>
        /// Gives the node and its whole subtree the "Nezparovatelne" grid style, recursing through
        /// each child.
        /// </summary>
        private void _StrikeOutThrough(C1.Win.C1FlexGrid.Node itNode)
        {
            ((RowCol)itNode.Row).Style = _flex.Styles["Nezparovatelne"];

			itNode = itNode.GetNode(NodeTypeEnum.FirstChild);

			while (itNode != null)
			{
                if (itNode != null)
                {
                    _StrikeOutThrough(itNode);
                }

                itNode = itNode.GetNode(NodeTypeEnum.NextSibling);
			}
        }
        

		private void button2_Click(object sender, System.EventArgs e)
		{
			// The clicked button's Tag string selects the CheckByButton action, so several buttons
			// can share this handler.
			String opt = (String)((Button)sender).Tag;
            CheckByButton(opt);
            
		}

		/// <summary>
		/// Choosing a new zakázka enables the name and code fields and the base-budget options.
		/// "Jen dodatky" is not offered then, so a selection on it moves to radioButtonZaklRozp
		/// first. Category mode is disabled.
		/// </summary>
		private void rbZakZalozit_CheckedChanged(object sender, EventArgs e)
		{
			if (rbZakZalozit.Checked)
			{
				this.txtNazevNoveVar.Enabled = this.txtZnackaNoveVar.Enabled = this.txtZnackaNoveZak.Enabled = this.txtNazevNoveZak.Enabled = true;
				this.radioButtonZaklRozp.Enabled = true;
				this.radioButtonZRVcetneDod.Enabled = true;
			    if (radioButtonJenDodatky.Checked)
			    {
			        this.radioButtonZaklRozp.Checked = true;
			    }
			    this.radioButtonJenDodatky.Enabled = false;
                this.rBkategPolozek.Enabled = false;
				// Inside this branch rbZakZalozit is checked, so the condition holds and Next is
				// enabled.
				if (this.cmbVyberZak.SelectedIndex > -1 || this.rbZakZalozit.Checked) this.wizardControl1.NextButton.Enabled = true;
				this.asPanelImportovat.Enabled = true;
				ZmenaVarianty();
			}
			else
			{
				// Leaving this option disables only the four text fields; the other controls keep
				// their state. ZmenaVarianty runs in both branches.
				this.txtNazevNoveVar.Enabled = this.txtZnackaNoveVar.Enabled = this.txtZnackaNoveZak.Enabled = this.txtNazevNoveZak.Enabled = false;
				ZmenaVarianty();
			}
		}

		private void wizardControl1_MouseDown(object sender, MouseEventArgs e)
		{
		}

        /// <summary>
        /// Mouse, pokud Prostredni Mouse Tltacitko -> zobrazeni Data sety
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void wizardPage2_MouseDown(object sender, MouseEventArgs e)
		{
			// A middle click opens frmShowDS on a new DataSet holding copies of dtObjekty and
			// dtDodatky.
			switch(e.Button)
			{
				case MouseButtons.Middle:
					modulCiselniky.frmShowDS frm1=new modulCiselniky.frmShowDS();
					System.Data.DataSet ds1=new System.Data.DataSet();
					// Copies are needed because a DataTable can belong to only one DataSet, and
					// adding a table already owned by another would throw.
					ds1.Tables.Add(this.dtObjekty.Copy());
					ds1.Tables.Add(this.dtDodatky.Copy());
					frm1.Show(ds1);
					break;
			}
		}

		/// <summary>
		/// Dekomprese Zip souboru to memory streamu
		/// </summary>
		/// <param name="buff"></param>
		/// <param name="ms2"></param>
		private void zipDekomprimuj(byte[] buff, ref MemoryStream ms2)
		{
			// Decompresses only the first entry of the zip held in buff and appends its bytes to
			// ms2 at ms2's current position, 2048 bytes per read. ms2 is left positioned at its
			// end, so a caller that reads it must seek back first.
			MemoryStream ms=new MemoryStream(buff);
			ms.Seek(0, System.IO.SeekOrigin.Begin);

			using(ZipInputStream z=new ZipInputStream(ms))
			{
				int size = 2048;
				byte[] db = new byte[2048];

				// Positions the zip stream at the first entry; later entries are never read.
				ZipEntry zd=z.GetNextEntry();

				while( true)
				{
					size = z.Read(db, 0, db.Length);

					if (size > 0)
						ms2.Write(db, 0, size);					
					else
						break;
				}
			}
		}

		/// <summary>
		/// Zazipuj to memory streamu
		/// </summary>
		private MemoryStream zazipuj(Stream ms1, string nazev)
		{
			// The entry is named nazev + ".xml", or "file1.xml" when nazev is null or empty.
			string NazevSouboru="file1.xml";
			if(nazev!=null && nazev!="")	NazevSouboru=nazev+".xml";
			int ibuffsize=2048;
			byte[] bb=new byte[ibuffsize];

			// Seeking to the start compresses the whole of ms1 whatever its position, which
			// requires ms1 to be seekable.
			ms1.Seek(0, System.IO.SeekOrigin.Begin);

			MemoryStream ms2=new MemoryStream();
			ZipOutputStream zs=new ZipOutputStream(ms2);
			ZipEntry ze=new ZipEntry(NazevSouboru);
			zs.PutNextEntry(ze);
			// Deflate level 5 on SharpZipLib's 0–9 scale.
			zs.SetLevel(5);

			while( true)
			{
				ibuffsize = ms1.Read(bb, 0, bb.Length);

				if( ibuffsize > 0)
					zs.Write(bb, 0, ibuffsize);
				else break;
			}
			// Finish writes the zip's central directory without closing ms2, so the returned
			// stream stays usable; its position is at the end.
			zs.Finish();
			
			return ms2;
		}

		/// <summary>
		/// Before Check
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void treeView1_BeforeCheck(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// While Nast is set, the code itself is changing checks and every change is allowed;
			// otherwise the user may check or uncheck only root nodes.
			if (this.Nast) return;
			if (e.Node.Parent != null)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Mirrors a root node's check into its DataRow's "vyber" and into its direct children.
		/// Nast is set while the children are changed, so their BeforeCheck is not cancelled and
		/// their AfterCheck returns at once instead of recursing.
		/// </summary>
		private void treeView1_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (this.Nast) return;
			this.Nast = true;
			System.Data.DataRow ipolozka = (System.Data.DataRow)e.Node.Tag;
			ipolozka["vyber"] = e.Node.Checked;
			if (e.Node.Checked)
			{

				foreach(System.Windows.Forms.TreeNode Node1 in e.Node.Nodes)
				{
					// Red children are skipped when checking but are still cleared when
					// unchecking.
					if (Node1.ForeColor == System.Drawing.Color.Red) continue;
					Node1.Checked = true;
					System.Data.DataRow idrpotomek = (System.Data.DataRow)Node1.Tag;
					idrpotomek["vyber"] = true;
				}
			}
			else
			{
				foreach(System.Windows.Forms.TreeNode Node1 in e.Node.Nodes)
				{
					Node1.Checked = false;
					System.Data.DataRow idrpotomek = (System.Data.DataRow)Node1.Tag;
					idrpotomek["vyber"] = false;
				}
			}
			this.Nast = false;
		}

		
		/// <summary>
		/// Nastaveni Checked vsem dodatkuum
		/// </summary>
		/// <param name="dr"></param>
		/// <param name="check"></param>
		private void NastavChecked(DataRow dr, bool check)
		{
			// Sets the check of every second-level node in TreeVJRBU whose DataRow "kod" equals
			// dr's "kod", so duplicates of the same dodatek all follow. Nast is raised so the
			// check handlers let child nodes change and do not propagate.
			this.Nast=true;

			foreach (System.Windows.Forms.TreeNode tnRST in this.TreeVJRBU.Nodes)
			{
				foreach (System.Windows.Forms.TreeNode toSTJDodatek in tnRST.Nodes)
				{
					DataRow d = (DataRow)toSTJDodatek.Tag;

					//rovna se ID
					if (GlobalObj.VratJakoIntIDBnull(d["kod"]) == GlobalObj.VratJakoIntIDBnull(dr["kod"]))
						toSTJDodatek.Checked = check;
				}
			}
			this.Nast=false;
		}

		/// <summary>
		/// Click na bunku
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void flexPKV_CellButtonClick(object sender, RowColEventArgs e)
		{
			// Only columns with an ellipsis button ("...") react, and only "nova_znacka" opens a
			// picker.
			if(((RowCol)flexPKV.Cols[e.Col]).ComboList == "...")
			{
				string jmenoSloupce = this.flexPKV.Cols[e.Col].Name;
				switch(jmenoSloupce)
				{
					case "nova_znacka":
						VyvolaniTypuPKV(e.Row);
						break;
				}
			}
		}

		/// <summary>
		/// Okno vyberu typu PKV
		/// </summary>
		/// <param name="row"></param>
		private void VyvolaniTypuPKV(int row)
		{
			// With the own-KV option chosen and an int code in the lookup, the picker is built
			// from @var and that code; otherwise it uses the "kv" table of A8ds.
			int IDK = -1;
			if (this.ucZamUtvaru1.radioButtonKVvlast.Checked && this.ucZamUtvaru1.ucAutoLookUpKV.likeTextBox.KodX is int)
			{
				IDK = (int)this.ucZamUtvaru1.ucAutoLookUpKV.likeTextBox.KodX;
				this.dropDownKV_T0 = new DropDownKV_T0(@var, IDK);
			}
			else
			{
				this.dropDownKV_T0 = new DropDownKV_T0(ucZamUtvaru1.A8ds.Tables["kv"]);
			}

			System.Data.DataRow dr = (flexPKV.DataSource as DataView)[(flexPKV.Rows[row]).DataIndex].Row;

			this.dropDownKV_T0.Closing += new System.ComponentModel.CancelEventHandler(this.dropDownKV_T0_Closing);
			// The grid row index travels in Tag so the Closing handler knows which row to fill.
			this.dropDownKV_T0.Tag = row;
			this.dropDownKV_T0.ZpusobZobrazeni = DropDownKV_T0.StromZpusobZobrazeni.FULL;
			this.dropDownKV_T0.ShowFromFlexGrid(this.flexPKV, DBNull.Value, row, 3);
		}

		/// <summary>
		/// Po zavreni okna vyberu typu PKV
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dropDownKV_T0_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only an OK result writes anything. The chosen node's k_typ_pkv and znacka go into
			// both the grid cell and the bound DataRow, which is marked "zaradene".
			if(this.dropDownKV_T0.DialogResult == DialogResult.OK)
			{
				int row = (int)this.dropDownKV_T0.Tag;

				// DataIndex maps the grid row to its index in the bound DataView.
				System.Data.DataRow dr = (flexPKV.DataSource as DataView)[(flexPKV.Rows[row]).DataIndex].Row;

				if(this.dropDownKV_T0.treeView1.SelectedNode != null && this.dropDownKV_T0.treeView1.SelectedNode.Tag is DataRow)
				{
                    System.Data.DataRow irow;
                    if ((irow = (System.Data.DataRow)this.dropDownKV_T0.treeView1.SelectedNode.Tag) != null)
					{
						dr["novy_kod"] = this.flexPKV[row, "novy_kod"] = irow["k_typ_pkv"];
						dr["nova_znacka"] = this.flexPKV[row, "nova_znacka"] = irow["znacka"];
						dr["zaradene"] = true;
					}
				}
			}
			// Removing with a new delegate instance works because delegates compare by target and
			// method; the handler detaches itself whether or not OK was chosen.
			this.dropDownKV_T0.Closing -= new System.ComponentModel.CancelEventHandler(this.dropDownKV_T0_Closing);
		}

		/// <summary>
		/// Click na buňce
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void flexPSR_CellButtonClick(object sender, RowColEventArgs e)
		{
			if(((RowCol)flexPSR.Cols[e.Col]).ComboList == "...")
			{
				string jmenoSloupce = this.flexPSR.Cols[e.Col].Name;
				switch(jmenoSloupce)
				{
					case "nova_znacka":
						VyvolaniTypuPSR(e.Row);
						break;
				}
			}
		}

		/// <summary>
		/// Volba SR
		/// </summary>
		/// <param name="row"></param>
		private void VyvolaniTypuPSR(int row)
		{
			// With the own-KL option chosen and an int code in the lookup, the SR tree comes from
			// VratUdajeStromSR2 for that code; otherwise from the "sr" table of A8ds.
			int IDK = -1;
			System.Data.DataTable dtSR = null;
			if (this.ucZamUtvaru1.radioButtonKLvlast.Checked && this.ucZamUtvaru1.ucAutoLookUpKL.likeTextBox.KodX is int)
			{
				IDK = (int)this.ucZamUtvaru1.ucAutoLookUpKL.likeTextBox.KodX;
				dtSR = GlobalObj.modulAspeI.VratUdajeStromSR2(IDK);
			}
			else
			{
				dtSR = ucZamUtvaru1.A8ds.Tables["sr"];
			}

			this.dropDownSR_T0 = new DropDownT4(dtSR);
			this.dropDownSR_T0.Closing += new System.ComponentModel.CancelEventHandler(this.dropDownSR_T0_Closing);
			this.dropDownSR_T0.Tag = row;
			this.dropDownSR_T0.UpDropDown = false;
			System.Data.DataRow dr = (flexPSR.DataSource as DataView)[(flexPSR.Rows[row]).DataIndex].Row;
			this.dropDownSR_T0.ShowFromFlexGrid(this.flexPSR, -1, row, 3);
		}

		/// <summary>
		/// Po zavreni okna vyberu SR
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dropDownSR_T0_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Same pattern as the PKV picker, writing k_typ_sr and znacka into the grid cell and
			// the bound DataRow and marking it "zaradene".
			if(this.dropDownSR_T0.DialogResult == DialogResult.OK)
			{
				int row = (int)this.dropDownSR_T0.Tag;

				DataRow dr = (flexPSR.DataSource as DataView)[(flexPSR.Rows[row]).DataIndex].Row;
                System.Data.DataRow irow;
                if((irow=(System.Data.DataRow)this.dropDownSR_T0.treeView1.SelectedNode.Tag)!=null)
				{
					dr["novy_kod"] = this.flexPSR[row, "novy_kod"] = irow["k_typ_sr"];
					dr["nova_znacka"] = this.flexPSR[row, "nova_znacka"] = irow["znacka"];
					dr["zaradene"] = true;
				}
			}
			this.dropDownSR_T0.Closing -= new System.ComponentModel.CancelEventHandler(this.dropDownSR_T0_Closing);
		}

        /// <summary>
        /// When items are being added to an existing zakázka, the selected variant is opened and
        /// iA8 is asked whether its KodRStrom accepts the import. On refusal an error is shown and
        /// Next is disabled; this method never re-enables it.
        /// </summary>
        private void kontrolaDuplicitDodatku()
        {
            if (this.cmbVyberZak.SelectedItem != null && this.cmbVyberZak.Items.Count > 0
                && this.rbZakPridat.Checked == true && iA8 != null)
            {
                IVarianta varc = GlobalObj.modulAspeI.OtevriVariantu((this.cmbVyberZak.VybranaHodnota));
                if (iA8.LzeProvestImport(varc.KodRStrom) == false)
                {
                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strImportDuplPolozky"),
                                                         StringResource.GetString("strASPE"),
                                                         System.Windows.Forms.MessageBoxButtons.OK,
                                                         System.Windows.Forms.MessageBoxIcon.Error);
                    this.wizardControl1.NextButton.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Applies only when A8ds is loaded, an existing zakázka is the target and the source is
        /// one of the two RIO node types. If the target allows higher aggregation, rows of
        /// r_zakazky_var are checked in order; otherwise Next and the import panel are enabled.
        /// With an empty table nothing changes.
        /// </summary>
        private void kontrolaVyssiAgregaceImport()
        {
            if (ucZamUtvaru1.A8ds != null && this.rbZakPridat.Checked == true)
            {
                if (odkud == TYP_UZLU.ZAKAZKA_RIO_PM5 || odkud == TYP_UZLU.ZAKAZKA_RIO_ASTAV)
                {
                    if (ModulASPESpravce.povolVyssiAgregace(this.cmbVyberZak.VybranaHodnota))
                    {
                        // A message appears for the first row that is DBNull or false, and that
                        // row leaves Next and the import panel disabled.
                        foreach (System.Data.DataRow dr in ucZamUtvaru1.A8ds.Tables["r_zakazky_var"].Rows)
                        {
                            // Example: for rows [true, false], the first row enables Next, then
                            // the second disables it, shows the message and stops, so the block
                            // from the later row is what remains.
                            if (dr["vyssi_agregace"] == System.DBNull.Value)
                            {
                                this.wizardControl1.NextButton.Enabled = false;
                                this.asPanelImportovat.Enabled = false;
                                MessageBox.Show(StringResource.GetString("strNelzeImportVyssiAgr"),
                                                         StringResource.GetString("strASPE"),
                                                         System.Windows.Forms.MessageBoxButtons.OK,
                                                         System.Windows.Forms.MessageBoxIcon.Error);
                                break;
                            }
                            else if (!(bool)dr["vyssi_agregace"])
                            {
                                this.wizardControl1.NextButton.Enabled = false;
                                this.asPanelImportovat.Enabled = false;
                                MessageBox.Show(StringResource.GetString("strNelzeImportVyssiAgr"),
                                                         StringResource.GetString("strASPE"),
                                                         System.Windows.Forms.MessageBoxButtons.OK,
                                                         System.Windows.Forms.MessageBoxIcon.Error);
                                break;
                            }
                            else
                            {
                                if (this.cmbVyberZak.SelectedIndex > -1 || this.rbZakZalozit.Checked) this.wizardControl1.NextButton.Enabled = true;
                                this.asPanelImportovat.Enabled = true;
                            }
                        }
                    }
                    else
                    {
                        if (this.cmbVyberZak.SelectedIndex > -1 || this.rbZakZalozit.Checked) this.wizardControl1.NextButton.Enabled = true;
                        this.asPanelImportovat.Enabled = true;
                    }
                }
            }
        }

		/// <summary>
		/// Zmena typu eviodence vstupu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rBkategPolozek_CheckedChanged(object sender, System.EventArgs e)
		{
			// The net effect is that panel2 is enabled exactly when rBkategPolozek is unchecked.
			this.panel2.Enabled = true;
            this.panel2.Enabled = !rBkategPolozek.Checked;
		}

		/// <summary>
		/// Zmena typu evidence vstupu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void radioButtonZaklRozp_CheckedChanged(object sender, System.EventArgs e)
		{
			this.panel2.Enabled = true;
            this.panel2.Enabled = !radioButtonZaklRozp.Checked;
			// The groups panel is enabled only outside the base-budget option, and then only for a
			// new zakázka or for a target that uses groups (_KamPouzivaSkupiny).
			this.PanelSkupiny.Enabled = (!radioButtonZaklRozp.Checked && ((rbZakPridat.Checked && _KamPouzivaSkupiny) || (!rbZakPridat.Checked)));
		}

        /// <summary>
        /// Zpet
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void wizardControl1_BackClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only page 3 has extra back steps, and the decrements can add up. Example: category
			// mode with the categories tab present, base budget not chosen and StavbaJRBU true
			// moves from 3 to 2. Category mode without the tab, plus the base budget option, moves
			// from 3 to 0.
			int iIndex = this.wizardControl1.SelectedIndex;
			switch (iIndex)
			{
				case 3:
                    if (rBkategPolozek.Checked == true && ucZamUtvaru1.JeZalozkaKategorii)
                    {
                        this.wizardControl1.SelectedIndex -= 1;
                    }
                    else if (rBkategPolozek.Checked == true && ucZamUtvaru1.JeZalozkaKategorii == false)
                    {
                        this.wizardControl1.SelectedIndex -= 1;
                        this.wizardControl1.SelectedIndex -= 1;
                    }
                    if (this.radioButtonZaklRozp.Checked == true || this.StavbaJRBU == false)
                    {
                        this.wizardControl1.SelectedIndex -= 1;
                    }
					break;
			}
		}
    }
}
