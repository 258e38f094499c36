/*
 * Links the tree view to a schedule timeline. Menu handlers open dialogs for the selected node and
 * then reload the tree. Overrides report node codes, visible rows and scroll moves so the timeline
 * grid can line up with the tree rows; each row number is a node's Bounds.Y divided by ItemHeight,
 * sampled one item height apart down the control. Two long server operations run on a separate
 * thread while a modal progress window polls shared flags every half second; the worker sets the
 * flags that end the polling and decide whether the schedule is refreshed. Other methods check
 * cost-element assignment, export links, back up a schedule and measure the tree for printing.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using AspeClient;
using AspeClient.SdileneCtrls.Harmonogramy;
using AspeSdilene;
using AspeSdilene.Enums;
using System.Data;
using Crownwood.Magic.Menus;
using System.Threading;
using AspeClient.SdileneCtrls.Forms;
using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.Progress;
using static AspeClient.SdileneCtrls.VyberObjektu;
using AspeServer.Interface;
using AspeClient.SdileneCtrls;
using PrechodnaData = QuareNia.SdileneCtrls.Harmonogramy.PrechodnaData;

namespace AspeClient.Rozpocet
{
    /// <summary>
    /// TreeView konkretního finančího programu 
    /// </summary>
    public partial class RozpocetStrom : QuareNia.SdileneCtrls.Harmonogramy.TreeViewACasOsa
	{
		#region "context menu items"
		/// <summary>
		/// Needs a selected node tagged with a Uzel and a first root node. The change form is
		/// opened either for the rows picked in the grid or for the whole current variant, and the
		/// tree is reloaded afterwards.
		/// </summary>
		private void _mnCmdZmenaUdajuPRDleDZ_Click(object sender, System.EventArgs e)
		{
			TreeNode t = SelectedNode;
            TreeNode tRoot = base.Nodes[0];
			if (t != null && tRoot != null && t.Tag is Uzel)
			{
				// Only the budget data editor asks to save first; Cancel aborts the whole
				// action.
				if (ucBaseStrongRef is AspeClient.Rozpocet.ucUdaje.PR.ucPRUdaje)
				{
					DialogResult d = DialogResult.None;
					d = _modulRozpocetControlRef.DotazPredUlozenimPR();
					// pokud jsme klinkli na Ano a OK, tak se data ulozi a jedeme dal
					// v pripadne NE se pokracuje, ale uloz se nebude, kdyz odmitnul storno se nebude dal
					if (d == DialogResult.Cancel)
					{
						return;
					}
				}

				// The list stays null for any node type other than a budget item, and an empty
				// pick gives Count 0, so both cases fall to the whole-variant form below.
				System.Collections.ArrayList alKodyUzlu = null;
				if (((Uzel)t.Tag).TypUzlu == TYP_UZLU.POLOZKA_ROZPOCTU)
				{
					alKodyUzlu = _modulRozpocetControlRef.VratVybraneZGridu();
				}

				if (alKodyUzlu != null && alKodyUzlu.Count > 0)
				{
					// This overload gets the root node's code, the selected node's type and the
					// codes picked in the grid.
					AspeClient.Rozpocet.HromadneAkce.frmZmenaPRDleDZ frm = new AspeClient.Rozpocet.HromadneAkce.frmZmenaPRDleDZ(((Uzel)tRoot.Tag).Kod, ((Uzel)t.Tag).TypUzlu, alKodyUzlu);
					frm.ShowDialog();
				}
				else
				{					
					AspeClient.Rozpocet.HromadneAkce.frmZmenaPRDleDZ frm = new AspeClient.Rozpocet.HromadneAkce.frmZmenaPRDleDZ(AktualniV.Varianta.IVar.KodVety);
					frm.ShowDialog();
				}
				// The tree is reloaded whatever the dialog returned, since the ShowDialog result
				// is not read.
				RefresniStrom();
			}		
		}

        private void _mnCmdHistorieVyskytu_Click(object sender, System.EventArgs e)
        {
          HistorieVyskytu();
        }

        /// <summary>
        /// The save prompt runs before the selection is read. Returns without opening anything when
        /// the selected node does not map to an IPrvek.
        /// </summary>
        public void HistorieVyskytu()
        {
          _modulRozpocetControlRef.DotazPredUlozenim();

          IPrvek prvek = VybranyUzelJakoIPrvek();
          if (prvek == null)
            return;

          string popisObjektu = "";
          string Konstanty = null;
          AspeClient.Rozpocet.ucUdaje.PR.Akce.HistorieVyskytu.frmHistorieVyskytu frm = new AspeClient.Rozpocet.ucUdaje.PR.Akce.HistorieVyskytu.frmHistorieVyskytu();
          // Only a true result from this ShowDialog overload reloads the data editor for the
          // selected node and the tree; a false result leaves both as they were.
          if (frm.ShowDialog(AktualniV.Varianta.IVar.KodVety, prvek, popisObjektu, Konstanty, Rozpocet.ucUdaje.PR.Akce.HistorieVyskytu.enumRezimFormuHistorieVyskytu.HistorieVyskytu, AspeClient.modulAspe.GlobalObj.PravoZapisu))
          {
            (ucBaseStrongRef as AspeClient.Rozpocet.ucUdaje.ucUdajeBase).NactiZnovu(SelectedNode);
            RefresniStrom();
          }
        }


      private void _mnCmdOpacnaHistorieVyskytu_Click(object sender, System.EventArgs e)
      {
        OpacnaHistorieVyskytu();
      }

      /// <summary>
      /// Opens the same history form in the opposite mode, with an empty description and null
      /// constants. Unlike HistorieVyskytu, the dialog result is ignored, the tree is always
      /// reloaded and the data editor is not reloaded.
      /// </summary>
      public void OpacnaHistorieVyskytu()
      {
        _modulRozpocetControlRef.DotazPredUlozenim();

        IPrvek prvek = VybranyUzelJakoIPrvek();
        if (prvek == null)
          return;

        AspeClient.Rozpocet.ucUdaje.PR.Akce.HistorieVyskytu.frmHistorieVyskytu frm = new AspeClient.Rozpocet.ucUdaje.PR.Akce.HistorieVyskytu.frmHistorieVyskytu();
        frm.ShowDialog(AktualniV.Varianta.IVar.KodVety, prvek, "", null, Rozpocet.ucUdaje.PR.Akce.HistorieVyskytu.enumRezimFormuHistorieVyskytu.OpacnaHistorieVyskytu, AspeClient.modulAspe.GlobalObj.PravoZapisu);
        RefresniStrom();
      }

		#endregion 
	
		#region vlastni metody
		/// <summary>
		/// Vrati Kod a Typ uzlu
		/// </summary>
		/// <param name="uzel"></param>
		/// <param name="kod" type="int">referencni parametr kod uzlu</param>
		/// <param name="typ" type="TYP_UZLU">referencni parametr typ uzlu</param>
		[Modify("PS", "16.3.2005")]
		public override void _VratKodATyp(TreeNode uzel, out int kod, out TYP_UZLU typ)
		{
			// Each node's Tag must be a Uzel; any other tag makes the cast throw.
			Uzel u = (Uzel)uzel.Tag;
			kod = u.Kod;
			typ = u.TypUzlu;
		}		

		/// <summary>
		/// Nastaveni kritickych datumu
		/// </summary>
		[Modify("PS", "16.3.2005")]
		public override void _NastavKritickeDatumy(bool ZobrazujZalohaHGM)
		{
			// The range starts as the variant's own start and finish. When the backup schedule is
			// shown it is widened to cover the backup too, e.g. start on day 10 with backup start
			// on day 5 gives 5, while finish on day 90 with backup finish on day 80 stays 90.
			DateTime zahajeniJakoMin = ((IPrvekHarmonogram)AktualniV.Varianta.IVar).Zahajeni;
			DateTime dokonceniJakoMax = ((IPrvekHarmonogram)AktualniV.Varianta.IVar).Dokonceni;
			if (ZobrazujZalohaHGM)
			{
				DateTime zahajeniZaloha = ((IPrvekHarmonogram)AktualniV.Varianta.IVar).ZahajeniZaloha;
				DateTime dokonceniZaloha = ((IPrvekHarmonogram)AktualniV.Varianta.IVar).DokonceniZaloha;
				if (zahajeniZaloha < zahajeniJakoMin)
				{
					zahajeniJakoMin = zahajeniZaloha;
				}
				if (dokonceniZaloha > dokonceniJakoMax)
				{
					dokonceniJakoMax = dokonceniZaloha;
				}
			}
			// The widened range goes to the shared PrechodnaData, so every timeline reading it
			// uses the same bounds.
			PrechodnaData.NastavKritickeDatumy(zahajeniJakoMin, dokonceniJakoMax);
		}

        /// <summary>
        /// zajistuje navigaci na uzel, ktery se ma zvyraznit (v treeView)
        /// </summary>
        /// <param name="data">pole s konkretnimi daty</param>
        /// <returns></returns>
        [Modify("PS", "4.4.2005")]
        public override TreeNode _VratUzel(object[] data)
        {
            // data must hold a boxed int code at index 0 and a boxed TYP_UZLU at index 1; any
            // other boxed type fails on unboxing. An empty tree returns null because tn is never
            // set.
            int kod = (int)data[0];
            TYP_UZLU typ = (TYP_UZLU)data[1];
            TreeNode tn = null;
            if(base.Nodes.Count > 0)
            {
                tn = base.Nodes[0];
                // Prochazej rewrites tn through ref, so on success tn is the matching node and not
                // the root.
                if (!Prochazej(ref tn, kod, typ))
                {
                    // pokud se nepodari najit zaznam vracime null
                    return null;

                }                
            }
            return tn;
        }              

        /// <summary>
        /// Pomocna funkce, ktera zajistuje hledani konkretniho uzlu v treeView
        /// </summary>
        /// <param name="node"></param>
        /// <param name="kod"></param>
        /// <param name="typ"></param>
        /// <returns></returns>
        private bool Prochazej(ref TreeNode node, int kod, TYP_UZLU typ)
        {
            // Depth-first, pre-order search on code and type together. It descends only into
            // expanded nodes, so a match hidden under a collapsed parent is reported as not found.
            // Each node's Tag must be a Uzel, otherwise u is null and the comparison throws.
            bool nasel;
            Uzel u = node.Tag as Uzel;
            if (u.Kod == kod && u.TypUzlu == typ)
            {
                nasel = true;
            }
            else
            {
                if (node.IsExpanded)
                {
                    nasel = false;
                    for (int i = 0; i < node.Nodes.Count; i++)
                    {
                        TreeNode tn = node.Nodes[i];
                        nasel = Prochazej(ref tn, kod, typ);
                        if (nasel)
                        {
                            // The inner call has already replaced tn with the matching descendant,
                            // so this assignment passes that descendant up one level; the first
                            // matching child in order wins.
                            node = tn;
                            break;
                        }
                    }
                }
                else
                {
                    nasel = false;
                }
            }
            return nasel;
        }

        /// <summary>
        /// Umoznuje scrollovat treeView po radecich
        /// </summary>
        /// <param name="smer"></param>
        [Modify("PS", "27.4.2005")]
        public override bool _Scrolluj(int smer)
        {
            // Direction 2 sends line-down (wParam 1) and direction 1 sends line-up (wParam 0). The
            // method returns true only when the top node changed, after the grid has been updated
            // to follow. Any other direction, a non-scrollable tree, or a scroll that does not
            // move at the end of the list returns false.
            if (Scrollable)
            {
                if(smer == 2)
                {
                    TreeNode tnTopNode_stare = TopNode;
                    SendMessage(Handle.ToInt32(), WM_VSCROLL, 1, ItemHeight/2);
                    if (tnTopNode_stare != TopNode)
                    {
                        // zajistuje akutalizaci gridu
                        AktualizujGrid();
                        return true;
                    }
                }
                else if (smer == 1)
                {
                    TreeNode tnTopNode_stare = TopNode;
                    SendMessage(Handle.ToInt32(), WM_VSCROLL, 0, ItemHeight - 2);
                    if (tnTopNode_stare != TopNode)
                    {
                        // zajistuje akutalizaci gridu
                        AktualizujGrid();
                        return true;
                    }
                }                
            }
            return false;
        }

		/// <summary>
		/// Column layout shared by the visible-node and all-node tables; radek is the zero-based
		/// display row.
		/// </summary>
		private DataTable VytvorStrukturuTabulky()
		{
		  DataTable dt = new DataTable();
		  dt.Columns.Add("kod",typeof(int));
		  dt.Columns.Add("typ",typeof(int));
		  dt.Columns.Add("k_rstrom",typeof(int));
		  dt.Columns.Add("k_predch_rstrom",typeof(int));
          dt.Columns.Add("radek", typeof(int));
          return dt;
		}		

        /// <summary>
        /// Vrati data o viditelnych uzlech treeView
        /// </summary>
        /// <returns></returns>
        [Modify("PS", "28.4.2005")]
        public override DataTable _VratDataOViditelnychUzlech()
        {
            // Samples x = 0 every ItemHeight pixels from 0 to Height inclusive. With ItemHeight 16
            // and Height 100 the samples are 0, 16, ..., 96, so up to seven rows are added, in
            // top-to-bottom order.
            DataTable dt = VytvorStrukturuTabulky();

            int bodx = 0;
            TreeNode tnode;
            DataRow dr;
            for (int body = 0; body <= Height; body += ItemHeight)
            {
                tnode = GetNodeAt(bodx, body);
                if (tnode != null)
                {
                    // The tag must be a Uzel; with any other tag u is null and the next lines
                    // throw.
                    Uzel u = tnode.Tag as Uzel;
                    dr = dt.NewRow();
					dr["kod"] = u.Kod;
					dr["typ"] = (int)u.TypUzlu;
					dr["k_rstrom"] = u.KodRStrom;
					dr["k_predch_rstrom"] = u.KodPredchudceRStrom;
					// Integer division turns the pixel offset into a row index: Bounds.Y 48 with
					// ItemHeight 16 gives row 3.
					dr["radek"] = (tnode.Bounds.Y / ItemHeight);
					dt.Rows.Add(dr);
                }
            }
            return dt;
        }

        /// <summary>
        /// Vraci data o vsech uzlech v strome
        /// </summary>
        /// <returns></returns>
        [Modify("PS", "29.4.2005")]
        public override DataTable _VratDataOVsechUzlech()
        {
            // Only the first root node and its expanded descendants are walked, so any further
            // root nodes are left out. An empty tree gives an empty table with the columns set.
            DataTable dt = VytvorStrukturuTabulky();
            if (Nodes.Count > 0)
            {
                TreeNode tn = Nodes[0];
                ProchazejUzle(tn, ref dt);
            }
			return dt;
        }

    	/// <summary>
    	/// The rows come from the server's successor list for the root's KodRStrom, not from the
    	/// tree. Only nodes currently on screen get a radek value; every other row keeps DBNull
    	/// there. The tree must contain at least one node. A null or empty DataSet returns null.
    	/// </summary>
    	public override DataTable _VratDataOVsechUzlech2()
    	{
			Uzel u = (Nodes[0].Tag as Uzel);
			DataSet ds = AktualniV.Varianta.IVar.VratNasledniky(u.KodRStrom);
			if (ds == null || ds.Tables.Count == 0)
			{
				return null;
			}
			ds.Tables[0].Columns.Add("radek", typeof(int));
			// The key makes Rows.Find possible below; duplicate kod values in the server data make
			// this assignment throw.
			ds.Tables[0].PrimaryKey = new System.Data.DataColumn[] { ds.Tables[0].Columns["kod"] };

			int bodx = 0;
			TreeNode tnode;
			DataRow dr;
			for (int body = 0; body <= Height; body += ItemHeight)
			{
				tnode = GetNodeAt(bodx, body);
				if (tnode != null)
				{
					Uzel uu = tnode.Tag as Uzel;
					// The lookup matches the node's KodRStrom against the key column kod, so the
					// server's kod values are tree-structure codes here. Visible nodes without a
					// matching row are skipped.
					dr = ds.Tables[0].Rows.Find(uu.KodRStrom);
					if (dr != null)
					{
						dr["radek"] = tnode.Bounds.Y / ItemHeight;
					}
				}
			}
			return ds.Tables[0];
    	}

        /// <summary>
        /// Adds the node first, then recurses into its children only when it is expanded, so the
        /// table holds rows in display order for every node the user can reach by scrolling.
        /// </summary>
        private void ProchazejUzle(TreeNode node, ref DataTable dt)
        {
            // procedura ulozi hodnoty do ds
            Uzel u = node.Tag as Uzel;
            DataRow dr = dt.NewRow();
            dr["kod"] = u.Kod;
            dr["typ"] = (int)u.TypUzlu;
            dr["k_rstrom"] = u.KodRStrom;
            dr["k_predch_rstrom"] = u.KodPredchudceRStrom;
            dr["radek"] = (node.Bounds.Y / ItemHeight);
            dt.Rows.Add(dr);

            if (node.IsExpanded)
            {
                foreach (TreeNode tn in node.Nodes)
                {
                    ProchazejUzle(tn, ref dt);
                }
            }
        }		

        /// <summary>
        /// zajistuje vraceni poradi (radku) vyselektovaneho uzlu v aktualne zobrazenych
		/// </summary>
        /// <returns></returns>
        public int SelectedRowIndexVisible()
        {
            // position of item - rows
            int bodx = 0;
            TreeNode tnode;
            int poradi = 0;
            for (int body = 0; body <= Height; body += ItemHeight)
            {
                tnode = GetNodeAt(bodx, body);
                if (tnode != null && tnode.IsSelected)
                {
                    return poradi;
                }
                poradi += 1;
            }
            return -1;
        }

        /// <summary>
        /// Metoda zajistuje prebrani dat ze zalezitosti a zalozeni noveho PR uzlu, pripadne prevzeti dat z existujiciho
        /// </summary>
        /// <param name="e"></param>
        /// <param name="tn"></param>
        /// <param name="pouzeKontrola"></param>
        /// <returns></returns>
        public bool PrebraniZDZaZalozeniPR(AspeClient.SdileneCtrls.PS.RuzneDefinice.PrebiraniArg e, TreeNode tn, bool pouzeKontrola)
        {
			// Null arguments, or a node whose code is zero or negative, give false with no change.
			if (e != null && tn != null)
			{
				Uzel u = (Uzel)tn.Tag;
				if (u.Kod <= 0)
				{
					return false;
				}
				// Copying accepts only a budget item whose parent is not itself a budget item, and
				// then the item itself stays the target.
				if (e.Akce == AspeClient.SdileneCtrls.PS.RuzneDefinice.PrebiraniAkce.ZkopirovatPolozky)
				{
					if (u.TypUzlu == TYP_UZLU.POLOZKA_ROZPOCTU)
					{
						// The item's parent must exist and be tagged with a Uzel for this check.
						if (((Uzel)tn.Parent.Tag).TypUzlu == TYP_UZLU.POLOZKA_ROZPOCTU)
						{
							// nic nedelejme
							tn = null;
						}
					}
					else
					{
						// nic nedelejme - zkopirovat lze jen na ROZPOCTovou POLOZKU
						tn = null;
					}
				}
				else
				{
					// For the other actions a program level is the target itself, a price level is
					// the target only when its first successor is not another price level, and a
					// budget item passes the target to its parent.
					switch (u.TypUzlu)
					{
						case TYP_UZLU.PR_UROVEN:
							break;
						case TYP_UZLU.CENA_UROVNE:
							if (AktualniV.Varianta.IVar.VratPouzityTypPrvnihoNaslednika(u.KodRStrom) == TYP_UZLU.CENA_UROVNE)
							{
								// nic nedelejme
								tn = null;
							}
							break;
						case TYP_UZLU.POLOZKA_ROZPOCTU:
							tn = tn.Parent;
							break;
						default:
							// nic nedelejme
							tn = null;
							break;
					}
				}
				if (tn != null)
				{
					// With pouzeKontrola set, the method only answers whether a target exists;
					// otherwise a new budget-item node is created under the target before
					// returning true.
					if (!pouzeKontrola)
					{
						ZalozNovouSUdanimTypu(tn, TYP_UZLU.POLOZKA_ROZPOCTU);
					}
					return true;
				}
			}
        	
			return false;
        }

        #region kriticka cesta a obalova krivka (thready)

        /// <summary>
        /// Runs only after the user confirms. The remoting call-context value is captured here
        /// because the server call runs on another thread. The progress window is shown modally
        /// while a pool thread polls th_end. The completion message appears after the window closes
        /// even when the operation failed, and the schedule is refreshed only when pocedlo_se was
        /// set.
        /// </summary>
        public void KritickaCestaVThreadu()
        {
            DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(StringResource.GetString("strKritCesDotaz"), "Info", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (dialogResult == DialogResult.Yes)
            {
                bool wc = WaitingCursor(this, true);
                object context = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
                // Both flags are cleared before starting; a th_end left true by an earlier run
                // would end the new polling loop at once.
                pocedlo_se = th_end = false;

                ObecnyThread thd = new ObecnyThread(context);
                thd.OnOperaceProved += KritickaCesta;
                thd.OnOperaceHotova += OperaceHotova;

                ProgressWindow pw = new ProgressWindow();
                pw.InfiniteMode = true;
                pw.Cursor = Cursors.WaitCursor;

                new System.Threading.Thread(new System.Threading.ThreadStart(thd.Starter)).Start();
                // The progress window is passed to the polling loop as its IProgressCallback.
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(DoSomeWorkKrit), pw);
                pw.ShowDialog(this);
                if (wc)
                    WaitingCursor(this, false);

                MessageBox.Show(this, StringResource.GetString("strKritCesAJeTo"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            if (pocedlo_se)
                _modulRozpocetControlRef.RefreshHarmonogramu();
        }

        /// <summary>
        /// Event handler pro OnOperaceHotova objektu ObecnyThrad - kriticka cesta a obalova krivka
        /// </summary>
        /// <param name="status"></param>
        private void OperaceHotova(object status)
        {
            // Sets the same flag that KritickaCesta sets on both of its paths, so the polling loop
            // also stops once ObecnyThread reports completion.
            th_end = true;
        }

        private void DoSomeWorkKrit(object status)
        {
            // Refreshes the text and checks the abort request and the end flag every 500 ms. If
            // status is not an IProgressCallback, callback is null, the exception is swallowed and
            // End is not called.
            IProgressCallback callback = status as IProgressCallback;
            try
            {
                callback.Begin();
                while (true)
                {
                    callback.SetText(StringResource.GetString("strKritCesThread"));
                    if (callback.IsAborting)
                        return;
                    if (th_end)
                        return;
                    Thread.Sleep(500);
                }
            }
            catch
            {
                return;
            }
            finally
            {
                // Runs on every exit, abort, finish or swallowed exception, so the progress window
                // is told to end.
                if (callback != null)
                    callback.End();
            }
        }

        private void KritickaCesta(object context, object status)
        {
            // CallContext data set with SetData belongs to the thread that set it, so the captured
            // value is set again on this thread before the server call.
            this.th_end = false;

            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);
            KritickaCesta();
        }

        private void KritickaCesta()
        {
            // Success sets both the end flag and the success flag. Failure sets only the end flag
            // and shows the exception text, so the caller does not refresh the schedule.
            string err = "";
            try
            {
                // volani metody na serveru
                ((IPrvekHarmonogram)AktualniV.Varianta.IVar).NastavKritickouCestu();

                this.th_end = true;
                this.pocedlo_se = true;
            }
            catch (Exception err_all)
            {
                this.th_end = true;

                // Falls back to a generic message text if the exception's string is empty.
                if ((err = err_all.ToString()) == "")
                    err = StringResource.GetString("strUndeclareError");

                MessageBox.Show(this, StringResource.GetString("strKritCesError") + "\n\n" + err, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Follows the same pattern as KritickaCestaVThreadu but uses its own _ob flags, so the two
        /// operations never end or refresh each other.
        /// </summary>
        public void ObalovaKrivkaVThreadu()
        {
            DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(StringResource.GetString("strObalKrivkaDotaz"), "Info", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (dialogResult == DialogResult.Yes)
            {
                bool wc = WaitingCursor(this, true);
                object context = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
                pocedlo_se_ob = th_end_ob = false;

                ObecnyThread thd = new ObecnyThread(context);
                thd.OnOperaceProved += ObalKrivka;
                thd.OnOperaceHotova += ObalKrivkaOperaceHotova;

                ProgressWindow pw = new ProgressWindow();
                pw.InfiniteMode = true;
                pw.Cursor = Cursors.WaitCursor;

                new System.Threading.Thread(new System.Threading.ThreadStart(thd.Starter)).Start();
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(DoSomeWorkObalKrivka), pw);
                pw.ShowDialog(this);
                if (wc)
                    WaitingCursor(this, false);

                MessageBox.Show(this, StringResource.GetString("strObalKrivkaAJeTo"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            if (pocedlo_se_ob)
                _modulRozpocetControlRef.RefreshHarmonogramu();
        }

        /// <summary>
        /// Event handler pro OnOperaceHotova objektu ObecnyThrad - obalova krivka
        /// </summary>
        /// <param name="status"></param>
        private void ObalKrivkaOperaceHotova(object status)
        {
            // Sets the end flag for the envelope-curve polling loop when ObecnyThread reports
            // completion.
            th_end_ob = true;
        }

        /// <summary>
        /// Polls the envelope-curve end flag and the abort request every 500 ms, with the same null
        /// and exception handling as DoSomeWorkKrit.
        /// </summary>
        private void DoSomeWorkObalKrivka(object status)
        {
            IProgressCallback callback = status as IProgressCallback;
            try
            {
                callback.Begin();
                while (true)
                {
                    callback.SetText(StringResource.GetString("strObalKrivkaThread"));
                    if (callback.IsAborting)
                        return;
                    if(th_end_ob)
                        return;
                    Thread.Sleep(500);
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (callback != null)
                    callback.End();
            }
        }

        private void ObalKrivka(object context, object status)
        {
            // Sets the captured call-context value again on this thread before the server call, as
            // KritickaCesta does.
            this.th_end_ob = false;

            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);
            ObalKrivka();
        }

        private void ObalKrivka()
        {
            // Success sets both envelope-curve flags; failure sets only the end flag and shows the
            // error, so no refresh follows.
            string err = "";

            try
            {
                // volani metody na serveru
                ((IPrvekHarmonogram)AktualniV.Varianta.IVar).NastavObalovouKrivku();

                this.th_end_ob = true;
                this.pocedlo_se_ob = true;

            }
            catch (Exception err_all)
            {
                this.th_end_ob = true;

                if ((err = err_all.ToString()) == "")
                    err = StringResource.GetString("strUndeclareError");

                MessageBox.Show(this, StringResource.GetString("strObalKrivkaError") + "\n\n" + err, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Does nothing without a current variant. object.Equals with a boxed byte 1 means only a
        /// byte value of 1 selects the activity check. Any other value, including an int 1, checks
        /// objects by name. Each result row becomes one line of the error dialog, and an empty
        /// result shows the OK message.
        /// </summary>
        void SPPKontrola()
        {
            MsgTextBox frmMsgTextBox = new MsgTextBox();
            if (AktualniV.Varianta != null)
            {
                if (!object.Equals(AktualniV.Varianta.IVar.VratVlastnost("typ_hgm"), (byte)1))
                {
                    DataSet ds = AktualniV.Varianta.IVar.KontrolaPrirazeniSPP();
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        List<string> errorMsgs = new List<string>();
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            errorMsgs.Add("Objekt \"" + dr["nazev"] + "\" nemá priradený SPP prvok" + Environment.NewLine);
                        }
                        frmMsgTextBox.ShowDialog("Chyba", errorMsgs.ToArray());
                    }
                    else
                    {
                        MessageBox.Show(StringResource.GetString("strSPPOK"), StringResource.GetString("strInfo"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    DataTable dataTable = AktualniV.Varianta.IVar.KontrolaPrirazeniSPPHGM().Tables[0];
                    if (dataTable.Rows.Count == 0)
                    {
                        MessageBox.Show(StringResource.GetString("strSPPOKHGM"), StringResource.GetString("strInfo"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        List<string> errorMsgs = new List<string>();
                        foreach (DataRow dr in dataTable.Rows)
                        {
                            // The mark is trimmed before being joined with the name.
                            errorMsgs.Add("Naplánovaná činnosť \"" + dr["znacka"].ToString().Trim() + " - " + dr["nazev"] + "\" nemá priradený SPP prvok" + Environment.NewLine);
                        }
                        frmMsgTextBox.ShowDialog("Chyba", errorMsgs.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Zajistuje export svazeb stavebniho programu na investicni program. Svazby se nastavi na radcich polozek rozpoctu. Nasledneze se da pomoci funkci pro
        /// dopocty (posuny dat v harmonogramu rozpoctu) tyto svazby zabudovat do hlavniho harmonogramu (promitnout do nej)
        /// </summary>
        void ExpSPP2IP()
        {
            // Stops with a message when the verification-type check for the current user returns
            // false.
            if (!AspeClient.Tools.SdileneObjekty.AspeServer.VratTypOvereni(AspeClient.Tools.SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele))
            {
                MessageBox.Show(StringResource.GetString("strWindOvereni1"));
                return;
            }

            IVarianta varianta = AktualniV.Varianta.IVar;
            object typHgm = varianta.VratVlastnost("typ_hgm");
            // Convert.ToBoolean treats any nonzero byte as true, so a byte 2 also qualifies here.
            // The export then runs on the base variant of the parent order, read from the first
            // cell of the query result.
            if (typHgm is byte && Convert.ToBoolean(typHgm))
            {
                // jde o PTR takze variantu budu aktivovat jako VZOR
                DataSet ds = varianta.ProvedPrikazVracejiciData("SELECT rz.k_var_zakl " +
                  "FROM r_zakazky rz INNER JOIN r_zakazky_var rzv ON rz.kod = rzv.k_zakazka WHERE rzv.kod = " + varianta.KodVety);
                varianta = modulAspe.GlobalObj.modulAspeI.OtevriVariantu((int)ds.Tables[0].Rows[0][0]);
            }
            // The second argument is true whenever the running module is not PR.
            DataSet data = varianta.ExpSPP2IP(varianta.KodVety, AspeClient.Tools.SdileneObjekty.BeziciModul != AspeClient.Tools.TYP_MODULU.PR);
            // A null result means the order lock failed. A result with tables means an object lock
            // failed, and its first cell fills the message placeholder. Only a result with no
            // tables counts as success.
            if (data == null)
            {
                // selhal zamek na zakazku
                MessageBox.Show(StringResource.GetString("strExpSPPError1"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if (data.Tables.Count > 0)
            {
                // selhal zamek na objekty, pouziti SPP
                MessageBox.Show(string.Format(StringResource.GetString("strExpSPPError2"), data.Tables[0].Rows[0][0]), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MessageBox.Show(StringResource.GetString("strExportSPP2IPOK"), StringResource.GetString("strInfo"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        } 

        /// <summary>
        /// Setting PrumerneCenyHotovo ends the DoSomeWork polling loop. The finish message is shown
        /// only when the operation succeeded.
        /// </summary>
        private void ts_OnOperaceHotova(object status, bool povedlo_se)
        {
            PrumerneCenyHotovo = true;
            if (povedlo_se)
                MessageBox.Show(hlaska_hotovo, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The text is set once before polling starts. Only thread abort and interrupt exceptions
        /// are caught; any other exception propagates after finally has ended the progress window.
        /// </summary>
        private void DoSomeWork(object status)
        {          
            IProgressCallback callback = status as IProgressCallback;
            try
            {
                callback.Begin();
                callback.SetText(hlaska_progres + " ...");
                while (true)
                {
                    if (callback.IsAborting)
                        return;
                    if (PrumerneCenyHotovo)
                        return;
                    Thread.Sleep(500);
                }
            }
            catch (ThreadAbortException)
            {
                return;
            }
            catch (ThreadInterruptedException)
            {
                return;
            }
            finally
            {
                if (callback != null)
                    callback.End();
            }           
        }      

        /// <summary>
        /// Clears the done flag and sets the call-context value on this thread, then copies with no
        /// addenda and sets the item average prices from the source code co. On an exception the
        /// done flag is set so polling stops, the error is shown and the method returns false. Only
        /// this failure path sets the flag here.
        /// </summary>
        private bool ProvedZalohovani(object context, object status, string znacka, AspeServer.Interface.KOPIE_CEHO[] co_kopirovat, int co, TYP_UZLU co_typ, int kam, TYP_UZLU kam_typ, ArrayList seznamKodu, bool Zatrideni, System.Collections.ArrayList idExterniNew)
        {
            PrumerneCenyHotovo = false;
            bool povedlo = false;

            System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", context);

            int new_kod = -1;
            try
            {
                KOPIE_S_DODATKY dodatky = KOPIE_S_DODATKY.NIC_NEKOPIRUJ;
                ImodulRozpocet imr = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
                povedlo = imr.Kopiruj(znacka, co_kopirovat, co, co_typ, kam, kam_typ, dodatky, out new_kod, true);
                imr.NastaveniPrumCenyPolozek(co);
                AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulRozpocet();
            }
            catch (Exception err)
            {
                PrumerneCenyHotovo = true;
                MessageBox.Show(this, StringResource.GetString("strAkce") + "\n" + err.ToString().Trim(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }            

            return povedlo;
        }


        /// <summary>
        /// Runs only after a Yes answer. The copy goes from the variant's structure code, as a row
        /// structure, into the parent order with CENTRALISE addenda. After it, the backup is
        /// enabled, the schedule is fully refreshed, and the main tree is refreshed when it exists.
        /// </summary>
        private void TELDARELZalohaHGM()
        {
            DialogResult dlgResult = MessageBox.Show(StringResource.GetString("strZalohaHGM"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dlgResult == DialogResult.Yes)
            {
                // vytvoreni zalohy
                KOPIE_S_DODATKY dodatky = KOPIE_S_DODATKY.CENTRALISE;
                // The backup copies schedules, cost-element links, the hierarchy and rates of the
                // current variant into the parent order under the mark "TELDAREL_Zaloha".
                KOPIE_CEHO[] co_copy = new KOPIE_CEHO[4] { KOPIE_CEHO.HARMONOGRAMY, KOPIE_CEHO.SPP_EL, KOPIE_CEHO.PR_HIERARCHII, KOPIE_CEHO.PR_SAZEB };
                string znacka = "TELDAREL_Zaloha";
                int new_kod;
                AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRozpocet().Kopiruj(znacka, co_copy, AktualniV.Varianta.IVar.KodRStrom, TYP_UZLU.RADKOVA_STRUKTURA,
                    ((IZakazka)AktualniV.Varianta.IVar.Parent).KodVety, TYP_UZLU.ZAKAZ, dodatky, true, out new_kod, true);
                AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulRozpocet();
                _modulRozpocetControlRef.EnableZalohaHGM();
                _modulRozpocetControlRef.KompletniRefreshHGM();
                if (modulAspe.GlobalObj.hlavniAspeControl != null)
                    modulAspe.GlobalObj.hlavniAspeControl.RefreshStromuAspe();
                    
                MessageBox.Show(StringResource.GetString("strZalohaHGMOK"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Metoda, ktera na zaklade vstupu vraci hodnoty (grafikon uzlu, velikost, maximalni zobrazenou souradnici X            
        /// </summary>
        /// <param name="g"></param>
        /// <param name="s"></param>
        /// <param name="maxX"></param>
        public void VratDataProTiskHarmonogramu(out Graphics g, out Size s, out int maxX)
        {
            // maxX becomes the largest right edge (X + Width) of any node bounds found on screen,
            // starting from 0.
            int bodx = 0;
            TreeNode tnode;
            
            maxX = 0;
            for (int body = 0; body <= Height; body += ItemHeight)
            {
                tnode = GetNodeAt(bodx, body);
                if (tnode != null)
                    if (tnode.Bounds.X + tnode.Bounds.Width > maxX)
                        maxX = tnode.Bounds.X + tnode.Bounds.Width;
            }

            // wParam 4 is the thumb-position scroll with position 0 in its high word, which moves
            // the horizontal scroll to its left end before the capture.
            SendMessage(Handle.ToInt32(), WM_HSCROLL, 4, 0);

            // The caller receives a new Graphics for this control and owns it.
            g = this.CreateGraphics();
            s = this.ClientRectangle.Size;

            // The width is cut to the node extent when the nodes are narrower than the client
            // area, e.g. client width 800 with maxX 620 gives 620.
            if (maxX < s.Width)
            {
                s.Width = maxX;
            }
        }

        #endregion

    }
}
