/*
 * Runs long server-side category pairing jobs for the selected part of the budget tree, and
 * handles menu actions that open forms or raise events and then refresh the tree, grid or detail
 * panel. It also intercepts scroll, mouse-wheel and paint messages to keep the grid, the time axis
 * and the synchronized view aligned with the tree. It saves and restores which nodes are expanded.
 * Each pairing job runs on its own thread while a thread-pool loop keeps a modal progress window
 * alive. The two share per-job flags: a done flag that ends the polling and a success flag that
 * decides whether the detail panel is reloaded, plus a dataset for the category five results.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;

using AspeClient.modulAspe;

using AspeClient.SdileneCtrls.Harmonogramy;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Akce;
using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.Progress;

using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;


/*
 * vetsina obsluhy udalosti se provadi rodicovskem komponente rozpocetControl a jsou zde jen o navratove hodnote z teto udalsti
 * udalost moze byt zobrazeno hlaseni a v tomto pripade mohou byt zde potrebne operace pro refresh
 */

namespace AspeClient.Rozpocet
{
    /// <summary>
    /// Zobrazeni stromu polozek rozpoctu
    /// </summary>
    public partial class RozpocetStrom : QuareNia.SdileneCtrls.Harmonogramy.TreeViewACasOsa
    {
        #region ParovaniKategorieJedna

        /// <summary>
        /// Asks for confirmation, then runs the category one pairing for the selected node off the
        /// UI thread while a modal progress window is shown, and finally reloads the detail panel
        /// if the pairing succeeded on a variant item node.
        /// </summary>
        private void ParovaniKategorieJedna()
        {
            if (MessageBox.Show(String.Format(StringResource.GetString("strParovaniKategorieJednaDotaz"),
                VratPopisVybranehoUzlu()), "Info", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Remembers whether this call switched the cursor on, so that only that case
                // switches it back off.
                bool nechatKurzor = WaitingCursor(this, true);

                // The server context is read on the UI thread because the worker thread must put
                // it back into its own call context before calling the server.
                object context = CallContext.GetData("ASPE");

                // Both flags are cleared before any thread starts, so the polling loop cannot see
                // a finished state left from an earlier run.
                povedlo_se_ParKaregJedna = th_end_ParKaregJedna = false;
                ObecnyThread parovani = new ObecnyThread(context);
                parovani.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(ParovaniKategJedna);
                parovani.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(OperaceHotova_ParovaniKategJedna);

                ProgressWindow progress = new ProgressWindow();
                progress.InfiniteMode = true;
                progress.Cursor = Cursors.WaitCursor;

                // The pairing runs on a dedicated thread that starts the ObecnyThread callbacks;
                // OnOperaceProved does the work and OnOperaceHotova sets the done flag.
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(parovani.Starter));
                thread.Start();

                // The pool work item polls the done flag and drives the progress window;
                // ShowDialog then blocks the UI thread until that window is closed.
                System.Threading.ThreadPool.QueueUserWorkItem(DoSomeWork_ParovaniKategJedna, progress);
                progress.ShowDialog(this);
                if (nechatKurzor)
                    WaitingCursor(this, false);
                MessageBox.Show(this, StringResource.GetString("strParovaniKategorieJednaHotovo"), "Aspe");
            }
            //pokud je vybrana polozka a probehlo paorvani kategorie
            if (povedlo_se_ParKaregJedna && (base.SelectedNode != null) && (base.SelectedNode.Tag != null) && (base.SelectedNode.Tag is Uzel)
                && (((Uzel)base.SelectedNode.Tag).TypUzlu == TYP_UZLU.POLOZKA_VARIANTY))
            {
                (ucBaseStrongRef as ucUdaje.ucUdajeBase).NactiZnovu(base.SelectedNode);
            }
        }


        /// <summary>
        /// Polling loop for the progress window: it refreshes the text every 500 ms and returns
        /// when the user aborts or the done flag is set, and the finally block always calls End,
        /// also after an exception.
        /// </summary>
        private void DoSomeWork_ParovaniKategJedna(System.Object status)
        {
            IProgressCallback progress = status as IProgressCallback;
            try
            {
                progress.Begin();
                while (true)
                {
                    progress.SetText(StringResource.GetString("strParovaniKategorieJednaThread"));
                    if (progress.IsAborting)
                        return;
                    if (th_end_ParKaregJedna)
                        return;
                    System.Threading.Thread.Sleep(500);
                }
            }
            catch
            { return; }
            finally
            {
                if (progress != null)
                    progress.End();
            }
        }

        /// <summary>
        /// Completion callback from ObecnyThread; setting the flag lets the polling loop stop at
        /// its next 500 ms check.
        /// </summary>
        private void OperaceHotova_ParovaniKategJedna(object status)
        {
            th_end_ParKaregJedna = true;
        }

        /// <param name="context">IAspeServer</param>
        /// <param name="status"></param>
        private void ParovaniKategJedna(object context, object status)
        {
            // Cleared at the start of the worker, and set again by the pairing call on success or
            // failure.
            th_end_ParKaregJedna = false;

            //vetev thread... je nutno znovu vlozit IAspeServer, protoze muze jit o dalsi appdomain
            CallContext.SetData("ASPE", context);
            ParovaniKategorJedna();
        }

        /// <summary>
        /// zakladni volani pro paovani kategorie jedna
        /// </summary>
        private void ParovaniKategorJedna()
        {
            // The pairing needs a selected node whose Tag is a Uzel; in any other case a warning
            // is shown and the server is not called.
            if ((base.SelectedNode != null) && (base.SelectedNode.Tag != null))
            {
                Uzel uzel = base.SelectedNode.Tag as Uzel;
                if (uzel != null)
                {
                    try
                    {
                        // The server pairs category one for the subtree identified by the node's
                        // KodRStrom.
                        AktualniV.Varianta.IVar.ParovaniKategorieJedna(uzel.KodRStrom);
                        // Both flags are set only after the server call returns, so the success
                        // flag means the pairing finished without an exception.
                        povedlo_se_ParKaregJedna = th_end_ParKaregJedna = true;
                    }
                    catch (Exception e)
                    {
                        // On failure only the done flag is set, which ends the progress window but
                        // leaves the success flag false, so the detail panel is not reloaded.
                        th_end_ParKaregJedna = true;
                        MessageBox.Show(this, e.Message, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                else
                    MessageBox.Show(this, StringResource.GetString("strNoSelectNode"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
                MessageBox.Show(this, StringResource.GetString("strNoSelectNode"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion



        #region ParovaniKategzatrid
        /// <summary>
        /// Opens the first pairing and classification form for the selected node; it casts
        /// SelectedNode.Tag to Uzel directly, so a node must be selected.
        /// </summary>
        private void ParovaniKategZatridAkce1()
        {
            var frm = new frmParovaniKategZatridAkce1();
            // The form receives the variant interface, the tree's image list, and the KodRStrom
            // and node type of the selected node.
            frm.Init(AktualniV.Varianta.IVar, ImageList, ((AspeClient.Rozpocet.Uzel)SelectedNode.Tag).KodRStrom, ((AspeClient.Rozpocet.Uzel)SelectedNode.Tag).TypUzlu);
            frm.ShowDialog();
        }

        /// <summary>
        /// Opens the second pairing and classification form; it needs only the current variant, not
        /// a selected node.
        /// </summary>
        private void ParovaniKategZatridAkce2()
        {
            var frm = new frmParovaniKategZatridAkce2(AktualniV.Varianta.IVar);
            frm.ShowDialog();
        }




        #endregion

        /// <summary>
        /// zobrazi formular pro nelinearni polozky
        /// </summary>
        private void NelinearniRozp()
        {
            // A node must be selected and its Tag must be a Uzel; the form gets the node's Kod and
            // displayed text.
            TreeNode tnn = base.SelectedNode;
            AspeClient.modulCiselniky.frmNelinearniRozp frm = new AspeClient.modulCiselniky.frmNelinearniRozp(((Uzel)tnn.Tag).Kod, tnn.Text, AktualniV.Varianta.IVar);
            frm.ShowDialog();

            // After the form closes, the codes of the selected node and of all its ancestors are
            // collected to mark the schedule rows that need refreshing.
            ArrayList aVybrane = new ArrayList();

            // Walks from the selected node up to its root; for an item under an object under a
            // root this adds three codes, in the order item, object, root.
            while (tnn != null)
            {
                aVybrane.Add(((Uzel)tnn.Tag).KodRStrom);
                tnn = tnn.Parent as TreeNode;
            }
            _modulRozpocetControlRef.NastavKodyProRefreshHGM(aVybrane);
        }

        #region modifkace
        /// <summary>
        /// pohyb ve stromu na uzly ktere jsou videt (expanded)
        /// </summary>
        private void PohybPoStromu(AspeClient.Tools.ToolBarButton tbb)
        {
            // Focus is taken first so that the new selection is shown as active in the tree.
            this.Focus();
            // Assumes a node is selected; the move is always relative to it.
            TreeNode tn = SelectedNode;
            switch (tbb)
            {
                // Moves to the next node reachable without expanding anything; at the last such
                // node the selection stays.
                case AspeClient.Tools.ToolBarButton.NasledujiciUroven:
                    if (tn.NextVisibleNode != null)
                    {
                        SelectedNode = tn.NextVisibleNode;
                        return;
                    }
                    return;

                // Moves to the previous node reachable without expanding anything; at the first
                // such node the selection stays.
                case AspeClient.Tools.ToolBarButton.PredchoziUroven:
                    if (tn.PrevVisibleNode != null)
                    {
                        SelectedNode = tn.PrevVisibleNode;
                        return;
                    }
                    return;
                // Jumps to the first sibling under the same parent; a root-level node has no
                // parent, so nothing moves.
                case AspeClient.Tools.ToolBarButton.StejnyParent:
                    if (tn.Parent != null)
                    {
                        SelectedNode = tn.Parent.FirstNode;
                        return;
                    }
                    return;
                // Jumps to the last sibling under the same parent; a root-level node does not move
                // here either.
                case AspeClient.Tools.ToolBarButton.DalsiParent:
                    if (tn.Parent != null)
                    {
                        SelectedNode = tn.Parent.LastNode;
                        return;
                    }
                    return;
            }
        }

        #endregion

        private int ImgListIndexPodleTypuUzlu(TYP_UZLU typ_uzlu)
        {
            return -1;
        }

        #region Udalosti controlu

        /// <summary>
        /// override for extra treeview handling
        /// </summary>
        /// <param name="m"></param>
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Each handled message is first passed to the base class, so the tree has already
            // scrolled or painted before the grid, the time axis and the synchronized view are
            // updated.
            switch (m.Msg)
            {
                case WM_VSCROLL:
                    base.WndProc(ref m);
                    // Scroll messages whose window handle is not this tree's are left after base
                    // processing without any syncing.
                    if (m.HWnd != this.Handle) { return; }
                    // ThumbTrack is not in the list, so dragging the thumb does not sync the grid.
                    // The sync happens on ThumbPosition or EndScroll. Both groups sync only
                    // when a node is selected.
                    switch (getScrollEventType(m.WParam))
                    {
                        // Small steps and the final thumb position realign the grid and, if a node
                        // is selected, sync the other view to the node's Kod, converted to an int,
                        // and its type.
                        case ScrollEventType.SmallDecrement:
                        case ScrollEventType.SmallIncrement:
                        case ScrollEventType.ThumbPosition:
                        case ScrollEventType.EndScroll:
                            AktualizujGrid();
                            if (SelectedNode != null)
                                _modulRozpocetControlRef.synchroNastav(Convert.ToInt32((SelectedNode.Tag as Uzel).Kod), (SelectedNode.Tag as Uzel).TypUzlu);
                            break;
                        // Page steps trigger the same grid and view sync as small steps.
                        case ScrollEventType.LargeDecrement:
                        case ScrollEventType.LargeIncrement:
                            AktualizujGrid();
                            if (SelectedNode != null)
                                _modulRozpocetControlRef.synchroNastav(Convert.ToInt32((SelectedNode.Tag as Uzel).Kod), (SelectedNode.Tag as Uzel).TypUzlu);
                            break;
                    }
                    break;
                case 0x020A:
                    //kolecko mysi
                    base.WndProc(ref m);
                    // After a wheel scroll the grid is realigned and the change of visible
                    // selection is processed before the selected node is synced.
                    AktualizujGrid();
                    AktualizujZmenuVybrane();
                    if (SelectedNode != null)
                        _modulRozpocetControlRef.synchroNastav(Convert.ToInt32((SelectedNode.Tag as Uzel).Kod), (SelectedNode.Tag as Uzel).TypUzlu);
                    break;
                case 0x000F:
                    //paint
                    base.WndProc(ref m);
                    //kresli osu casu
                    if (base.Nodes.Count > 0)
                        OnPrekresliOsuCasu(new EventArgs());

                    // Scroll bar information is read after every paint; cbSize must hold the
                    // structure size before the native call reads it.
                    SCROLLBARINFO scrollinfo;
                    scrollinfo = new SCROLLBARINFO();
                    scrollinfo.cbSize = Marshal.SizeOf(scrollinfo);
                    if (GetScrollBarInfo(this.Handle, 0xfffffffb, ref scrollinfo) == 0)
                    {
                        int errorCode = Marshal.GetLastWin32Error();
                    }
                    break;



                default:
                    // let the base class deal with this window message
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// prekreslení čar v li a postupna
        /// </summary>
        public void KresliRadkyStromu()
        {
            // Draws a one-pixel horizontal line in the system control colour along the bottom edge
            // of each node, from the node's left edge to the control width, starting at the top
            // displayed node.
            TreeNode aktualniUzel = null;
            aktualniUzel = base.TopNode;
            while (aktualniUzel != null)
            {
                Rectangle rect = aktualniUzel.Bounds;

                // A Graphics and a Pen are created for each node and disposed right after its line
                // is drawn.
                Graphics g = Graphics.FromHwnd(this.Handle);

                Pen p = new Pen(SystemColors.Control);
                g.DrawLine(p, rect.Left,
                             rect.Bottom - 1,
                             this.Width,
                             rect.Bottom - 1);
                p.Dispose();
                g.Dispose();
                //inkrementuj

                TreeNode pom = aktualniUzel;
                // NextVisibleNode follows every node whose ancestors are expanded, including nodes
                // scrolled below the view, so the loop ends only when it returns null or the same
                // node.
                aktualniUzel = (aktualniUzel.NextVisibleNode);
                if (pom == aktualniUzel) aktualniUzel = null;
            }

        }




        /// <summary>
        /// ulozi konfiguraci stromu (expandovane uzly) do aktualne pevolene databaze
        /// </summary>
        public void UlozCfgStromu()
        {
            // Builds the expansion configuration from the current tree and stores it under the key
            // built by StromName.
            try
            {
                StromKonfiguraceR sc = new StromKonfiguraceR();
                sc.Sestav(this);
                //pokud je typ varianty Rozpocet neni IOborPodzakazky a SelectedVarianta
                //je v tom pripade null
                sc.WriteSettingsToDB(this.StromName());
            }
            catch (AspeSdilene.AspeException e)
            {
                // A server exception is reported to the user and then rethrown, so the caller also
                // sees that saving failed.
                modulRozpocetControl.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(e));
                throw;
            }
        }

        public void SkryjSB(IntPtr i)
        {
            // Only the cached flag is cleared here; the scroll bar's native visibility is not
            // changed.
            visibleAutoVertical = false;
            System.Threading.Thread.Sleep(1000);
        }

        #region public funkce
        /// <summary>
        /// Bar 0 is the horizontal bar and bar 1 the vertical one, matching the property names;
        /// both read and write the native position directly.
        /// </summary>
        public int HScrollPos
        {
            set
            {
                RozpocetStrom.SetScrollPos(this.Handle, 0, value, true);
            }
            get
            {
                return RozpocetStrom.GetScrollPos(this.Handle, 0);
            }
        }
        public int VScrollPos
        {
            set
            {
                RozpocetStrom.SetScrollPos(this.Handle, 1, value, true);
            }
            get
            {
                return RozpocetStrom.GetScrollPos(this.Handle, 1);
            }

        }

        /// <summary>
        /// The getter returns the cached flag, not the native state; the setter stores the flag and
        /// passes 0 to enable the bar or 3 to disable it.
        /// </summary>
        public bool EnableAutoScrollHorizontal
        {
            get
            {
                return enableAutoHorizontal;
            }
            set
            {
                enableAutoHorizontal = value;
                if (value == true)
                    RozpocetStrom.EnableScrollBar(this.Handle, 0, 0);
                else
                    RozpocetStrom.EnableScrollBar(this.Handle, 0, 3);
            }
        }

        public bool EnableAutoScrollVertical
        {
            get
            {
                return enableAutoVertical;
            }
            set
            {
                enableAutoVertical = value;
                if (value == true)
                    RozpocetStrom.EnableScrollBar(this.Handle, 1, 0);
                else
                    RozpocetStrom.EnableScrollBar(this.Handle, 1, 3);
            }
        }

        /// <summary>
        /// Stores the flag and shows or hides the horizontal bar; the getter returns only the
        /// stored flag.
        /// </summary>
        public bool VisibleAutoScrollHorizontal
        {
            get
            {
                return visibleAutoHorizontal;
            }
            set
            {
                visibleAutoHorizontal = value;
                RozpocetStrom.ShowScrollBar(this.Handle, 0, value);
            }
        }

        /// <summary>
        /// Same as the horizontal variant, for bar 1.
        /// </summary>
        public bool VisibleAutoScrollVertical
        {
            get
            {
                return visibleAutoVertical;
            }
            set
            {
                visibleAutoVertical = value;
                RozpocetStrom.ShowScrollBar(this.Handle, 1, value);
            }
        }

        /// <summary>
        /// Sets the scroll position of any window handle, either relative to the current position
        /// or absolute, and then posts the matching scroll message so the window scrolls its
        /// content.
        /// </summary>
        public void scrollControl(IntPtr hWnd, eScrollDirection Direction, eScrollAction Action, int Amount)
        {
            int pos;
            if (Direction == eScrollDirection.Horizontal)
            {
                // With relative action, current position 5 and Amount 3 give pos 8; with any other
                // action pos is Amount itself.
                if (Action == eScrollAction.Relitive)
                    pos = (RozpocetStrom.GetScrollPos(hWnd, 0) + Amount);
                else
                    pos = Amount;

                // The message is posted only if SetScrollPos did not return -1; wParam carries 4
                // in the low word, which getScrollEventType reads as ThumbPosition, and the
                // position in the high word, so pos 8 gives 4 + 524288 = 524292.
                if (RozpocetStrom.SetScrollPos(hWnd, 0, pos, true) != -1)
                    RozpocetStrom.PostMessageA(hWnd, WM_HSCROLL, 4 + (65536 * pos), 0);
            }
            else
            {
                if (Action == eScrollAction.Relitive)
                    pos = (RozpocetStrom.GetScrollPos(hWnd, 1) + Amount);
                else
                    pos = Amount;

                if (RozpocetStrom.SetScrollPos(hWnd, 1, pos, true) != -1)
                    RozpocetStrom.PostMessageA(hWnd, WM_VSCROLL, 4 + (65536 * pos), 0);
            }
        }
        #endregion

        #region eventy

        /// <summary>
        /// Reverse of getScrollEventType: turns a ScrollEventType into its numeric scroll code, and
        /// returns -1 for a type not listed.
        /// </summary>
        private int getSBFromScrollEventType(ScrollEventType type)
        {
            int sbType = -1;
            switch (type)
            {
                case ScrollEventType.SmallDecrement: sbType = 0; break;
                case ScrollEventType.SmallIncrement: sbType = 1; break;
                case ScrollEventType.LargeDecrement: sbType = 2; break;
                case ScrollEventType.LargeIncrement: sbType = 3; break;
                case ScrollEventType.ThumbTrack: sbType = 5; break;
                case ScrollEventType.First: sbType = 6; break;
                case ScrollEventType.Last: sbType = 7; break;
                case ScrollEventType.ThumbPosition: sbType = 4; break;
                case ScrollEventType.EndScroll: sbType = 8; break;
            }
            return sbType;
        }

        /// <param name="number">the number from which to extract the low word.</param>
        /// <returns>the low word from the given number.</returns>
        private int LoWord(int number)
        {
            // Masks the lower 16 bits, so 0x000A0004 gives 4.
            return number & 0xffff;
        } // LoWord

        /// <summary>
        /// Reads the scroll code from the low word of wParam; the high word, which holds the
        /// position, is ignored here.
        /// </summary>
        private ScrollEventType getScrollEventType(IntPtr wParam)
        {
            ScrollEventType type = ScrollEventType.SmallDecrement;
            switch (LoWord(wParam.ToInt32()))
            {
                case 0:
                    type = ScrollEventType.SmallDecrement;
                    break;
                case 1:
                    type = ScrollEventType.SmallIncrement;
                    break;
                case 2:
                    type = ScrollEventType.LargeDecrement;
                    break;
                case 3:
                    type = ScrollEventType.LargeIncrement;
                    break;
                case 5:
                    type = ScrollEventType.ThumbTrack;
                    break;
                case 6:
                    type = ScrollEventType.First;
                    break;
                case 7:
                    type = ScrollEventType.Last;
                    break;
                case 4:
                    type = ScrollEventType.ThumbPosition;
                    break;
                case 8:
                    type = ScrollEventType.EndScroll;
                    break;
                // Unknown codes become EndScroll, so WndProc still realigns the grid for them.
                default:
                    type = ScrollEventType.EndScroll;
                    break;
            }
            return type;
        }

        #endregion

        #region ReadWriteConfig

        /// <summary>
        /// natse nastaveni stromu (expandalce uzlu) pro klic StromName
        /// </summary>
        public void PrectiCfgStromu()
        {
           // Restores the expansion saved under StromName, reselects the last selected item,
           // refreshes the grid and details, and scrolls horizontally back to the start.
           StromKonfiguraceR sc = new StromKonfiguraceR();
            try
            {
                // When nothing has been stored for this key, the tree is left as it is.
                if (sc.ReadSettingsFromDB(this.StromName()))
                {
                    sc.ExpandujStrom(this);
                    sc.NajdiAVyberNaposledyVybranouPolozku(this);
                    sc = null;
                    AktualizujGridAUdaje();
                   // wParam 4 has ThumbPosition in the low word and position 0 in the high word,
                   // so the tree is scrolled fully to the left.
                   SendMessage(base.Handle.ToInt32(), RozpocetStrom.WM_HSCROLL, 4, 0);
                }
            }
            catch (AspeSdilene.AspeException)
            {
                // A server error while reading the settings is ignored and the tree stays as
                // built.
                return;
            }
        }

        /// <summary>
        /// tvori jednoznacny zaznam o nastaveni stromu
        /// ulozene v tabulce Configurace
        /// </summary>
        /// <returns></returns>
        private string StromName()
        {
            try
            {
                // The key is the prefix followed by KodVety of the current variant seen as
                // IRstrom.
                return string.Format("{0}{1}", VarKonfiguraceRStromPrefix, (AktualniV.Varianta.IVar as IRstrom).KodVety);
            }
            catch
            {
                // Any failure, including a variant that is not IRstrom and so gives null, returns
                // the fixed key "...", which such variants then share.
                return "...";
            }
        }
        #endregion



        #endregion

        private void ZmenaPorCiselPolozek()
        {
            // The using block disposes the form whether or not the dialog was confirmed.
            using (AspeClient.Rozpocet.HromadneAkce.frmPrecislovaniPoradovaCisla frm = new AspeClient.Rozpocet.HromadneAkce.frmPrecislovaniPoradovaCisla())
            {
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Renumbering runs only on OK; the argument tells the server whether the "by
                    // parameter" option was checked.
                    AktualniV.Varianta.IVar.UdrzbaPoradi(frm.rbPodleParam.Checked);
                    System.Windows.Forms.MessageBox.Show(AspeClient.StringResource.GetString("strUdrbaPorCiselProvedena"), "Aspe", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Opens the item-calculation replacement form for the selected element and the rows
        /// selected in the grid, and after a confirmed change recalculates the enclosing object and
        /// refreshes the view that is currently shown.
        /// </summary>
        private void _mnCmdZmenaPolozekKalkulace()
        {
            ArrayList ar = null;
            IPrvek iprvek = this.VybranyUzelJakoIPrvek();
            if (iprvek != null)
            {
                // The rows selected in the grid are read only when the selected node gives an
                // element.
                ar = _modulRozpocetControlRef.VratVybraneZGridu();

                PS.Zamena_pol_kal frm = new PS.Zamena_pol_kal(iprvek, ar);
                // With no variant above the element the form closes itself in its constructor.
                if (frm.IsDisposed)
                    return;
                DialogResult dr = frm.ShowDialog();
                // Pending window messages are processed before the recalculation starts.
                System.Windows.Forms.Application.DoEvents();
                //pokud se zmena provedla
                if (dr == DialogResult.OK)
                {
                    // Climbs from the changed element to the nearest object or object set; if
                    // neither exists above it, iprvek ends null and no recalculation is run.
                    while (iprvek != null && iprvek.TypPrvku != TYP_UZLU.SOUBOR_OBJEKTU_STAVBY &&
                        iprvek.TypPrvku != TYP_UZLU.OBJEKT_STAVBY
                         )
                    {
                        iprvek = iprvek.Parent;
                    }

                    if (iprvek != null)
                    {
                        GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem(iprvek);
                    }

                    // Refresh order: the synchronized list refreshes the grid and details; the
                    // plain list refreshes only the grid; otherwise the detail panel for the
                    // selected node is reloaded.
                    if (_modulRozpocetControlRef.JeAktualniSynchSeznam)
                        AktualizujGridAUdaje();
                    else
                        if (_modulRozpocetControlRef.JeAktualniSeznam)
                        {
                            // Both flags are raised before the grid refresh and lowered after it,
                            // so selection changes made by the refresh are handled in that mode.
                            this.CtiData = true;
                            this.BlokovaniSelectu = true;
                            this._modulRozpocetControlRef.GridRefresh();
                            this.BlokovaniSelectu = false;
                            this.CtiData = false;

                        }
                        else
                            if (base.SelectedNode != null)
                            {

                                // pokud jde o uzel polozky
                                if (ucBaseStrongRef is ucUdaje.ucUdajeBase)
                                {
                                    (ucBaseStrongRef as ucUdaje.ucUdajeBase).NactiZnovu(base.SelectedNode);

                                }
                                else
                                {
                                    (ucBaseStrongRef as UdajeZakazka).RefreshVsechnaData();
                                }
                            }
                }
            }
        }


        /// <summary>
        /// nastavit priznak "Neoceňovat odapdy" pro soubory odpadu
        /// </summary>
        private void NeOcenovatOdpady()
        {
            // The server sets the flag for the variant; the tree is then rebuilt so the change
            // shows.
            AktualniV.Varianta.IVar.NeOcenovatOdpady();
            MessageBox.Show("Akce proběhla uspěšně", "Aspe", MessageBoxButtons.OK);
            RefresniStrom();
        }

        private void OpravyDatumu()
        {

            // Uses the element selected in the control, or the whole variant as an element when
            // none is selected, together with the rows selected in the grid.
            IPrvek aktPrvek = _modulRozpocetControlRef.Aktualni_IPrvek();
            if (aktPrvek == null)
                aktPrvek = AktualniV.Varianta.IVar as IPrvek;
            ArrayList aVybrane = _modulRozpocetControlRef.VratVybraneZGridu();

            PS.OpravaDatumu frm = new PS.OpravaDatumu(aktPrvek, aVybrane);
            if (frm.ShowDialog() == DialogResult.OK)
            {

                // The schedule is refreshed only when the date correction form was confirmed.
                _modulRozpocetControlRef.RefreshHarmonogramu();

            }
        }
        /// <summary>
        /// z datoveho zdroje aktalizovat ceniky vazane na davodi polozky k aktualni datovem
        /// zdroji.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [AspeSdilene.ModifyAttribute("XY", "7.2.2005", 0, Popis = "")]
        private void _mnCmdAktualizaceDZ(object sender, System.EventArgs e)
        {
            // The update is handled by whoever subscribes to the event; the tree is refreshed
            // after the event returns.
            OnAktualizaceDZ(sender);
            RefresniStrom();
        }

        /// <summary>
        /// hromadna zmena poznamky k rozpoctovym polozkam 
        /// vyvoalni udalosti
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [AspeSdilene.ModifyAttribute("XY", "10.2.2005", 0, Popis = "")]
        private void _mnCmdHromadnaZmenaPR(object sender, System.EventArgs e)
        {
            // Raises the bulk note change event and then rebuilds the tree.
            OnHromadnaZmenaPR(sender);
            RefresniStrom();
        }

        private void _mnCmdHromadnaZmenaObjektu(object sender, System.EventArgs e)
        {
            // Raises the bulk object change event and then rebuilds the tree.
            OnHromadnaZmenaObjektu(sender);
            RefresniStrom();
        }
        private void _mnCmdHromadnaZmenaDodatku(object sender, System.EventArgs e)
        {
            // Raises the bulk addendum change event and then rebuilds the tree.
            OnHromadnaZmenaDodatku(sender);
            RefresniStrom();
        }

        /// <summary>
        /// Přecenění položek po změně koeficientu KV (pouze u variant ve stavu Realizační rozpočet)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _mnCmd_PreceneniPoZmeneKoefKV(object sender, System.EventArgs e)
        {
            // The form opens only for the two contract price types; for any other price type the
            // command does nothing.
            if (AktualniV.Varianta.IVar.TypCeny == TypCeny_Varianta.SmlouvaORealizaciProDilo ||
                AktualniV.Varianta.IVar.TypCeny == TypCeny_Varianta.SmlouvaORealizaciRealCena)
            {
                Rozpocet.HromadneAkce.frmPreceneniPoZmeneKoefKV frmKV = new AspeClient.Rozpocet.HromadneAkce.frmPreceneniPoZmeneKoefKV();
                frmKV.ShowDialog();
            }
        }

        /// <summary>
        /// zmeni cenu montaze podle zmeny koeficientu Ocenovani
        /// jekikoli vetev, varianta
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [AspeSdilene.ModifyAttribute("XY", "2.3.2005", AspeSdilene.TypUpravy.Zmena, Popis = "pouziti eventy a presun kodu do rozpocetControl")]
        private void _mnCmdPreceneniZmenouOC_Click(object sender, System.EventArgs e)
        {
            // The event is raised only for the two contract price types and only when it has a
            // subscriber.
            if (AktualniV.Varianta.IVar.TypCeny == TypCeny_Varianta.SmlouvaORealizaciProDilo ||
                AktualniV.Varianta.IVar.TypCeny == TypCeny_Varianta.SmlouvaORealizaciRealCena)
            {

                if (this.OnPreceneniZmenouOC != null)
                    this.OnPreceneniZmenouOC(sender);
            }
        }

        private void _mnCmdPrepocetPodleKoef_Click(object sender, EventArgs e)
        {
            // Raises the recalculation event with the tree as sender, not with the menu item.
            if (this.OnPrepocetPodleKoef != null) this.OnPrepocetPodleKoef(this);
        }


        private void _mnCmdPrepocetRozpusteni_Click(object sender, EventArgs e)
        {
            // Raises the dissolution recalculation event with the tree as sender when it has a
            // subscriber.
            if (this.OnPrepocetRozpusteni != null) this.OnPrepocetRozpusteni(this);
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _mnCmdKontrolaPRPodleDZ_Click(object sender, System.EventArgs e)
        {
            // Opens the check of items against the data source and then rebuilds the tree whatever
            // the dialog result.
            Oceneni.frmKontrolaPR_DZ frm = new AspeClient.Rozpocet.Oceneni.frmKontrolaPR_DZ();
            frm.ShowDialog();
            this.RefresniStrom();
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _mnCmdOceneniPodleDZ_Click(object sender, System.EventArgs e)
        {
            // Raises the pricing event with the menu item as sender when it has a subscriber.
            if (this.OnOceneniPodleDZ != null)
                this.OnOceneniPodleDZ(sender);
        }


        private void _mnCmdOceneniPotrebPodleDZ_Click(object sender, System.EventArgs e)
        {
            // Raises the requirements pricing event with the menu item as sender when it has a
            // subscriber.
            if (this.OnOceneniPotrebPodleDZ != null)
                this.OnOceneniPotrebPodleDZ(sender);
        }

        /// <summary>
        /// Works out the series code and the sub-order id for the disputed quantities form from the
        /// type of the selected node; a node must be selected, and its Tag is cast to Uzel.
        /// </summary>
        private void _mnCmdKontrolaZpochybneniMnozstvi_Click(object sender, EventArgs e)
        {
            // These defaults are passed unchanged when no branch applies, for example -2 and -1
            // for a selected object set.
            int id_podzakazky = -2;
            int kod_radu = -1;

            // pokud je uzel pro polozku
            if (((Uzel)base.SelectedNode.Tag).TypUzlu == TYP_UZLU.POLOZKA_OCENENA)
            {
                // For a priced item, the item's own code is the sub-order id and its parent's code
                // is the series code.
                id_podzakazky = ((Uzel)base.SelectedNode.Tag).KodRStrom;
                kod_radu = ((Uzel)base.SelectedNode.Parent.Tag).KodRStrom;
            }

            // pokud je uzel pro Objekt stavby
            if (((Uzel)base.SelectedNode.Tag).TypUzlu == TYP_UZLU.OBJEKT_STAVBY)
            {
                TreeNode uzlak = base.SelectedNode;

                // For an object, descends through first children while they are objects too, so
                // object A whose first child is object B uses B's code.
                while (uzlak.Nodes.Count != 0)
                {
                    if (((Uzel)uzlak.Nodes[0].Tag) != null && ((Uzel)uzlak.Nodes[0].Tag).TypUzlu == TYP_UZLU.OBJEKT_STAVBY)
                    {
                        uzlak = uzlak.Nodes[0];
                    }
                    else
                    {
                        break;
                    }
                }

                kod_radu = ((Uzel)uzlak.Tag).KodRStrom;
            }

            // pokud je uzel např investiční akce nebo stavba dio
            if (((Uzel)base.SelectedNode.Tag).TypUzlu != TYP_UZLU.OBJEKT_STAVBY && ((Uzel)base.SelectedNode.Tag).TypUzlu != TYP_UZLU.POLOZKA_OCENENA && ((Uzel)base.SelectedNode.Tag).TypUzlu != TYP_UZLU.SOUBOR_OBJEKTU_STAVBY)
            {
                TreeNode uzlak = base.SelectedNode;
                // For other node types, climbs until the parent is an object and takes that
                // parent's code; if no object is found above, the default series code stays.
                while (uzlak.Parent != null && uzlak.Parent.Tag != null && ((Uzel)uzlak.Parent.Tag).TypUzlu != TYP_UZLU.OBJEKT_STAVBY)
                {
                    uzlak = uzlak.Parent;
                }
                if (uzlak.Parent != null && uzlak.Parent.Tag != null)
                    kod_radu = ((Uzel)uzlak.Parent.Tag).KodRStrom;
            }

            PS.frmZpochybneneMnozstvi frmMnoz = new PS.frmZpochybneneMnozstvi();
            frmMnoz.Init(AktualniV.Varianta.IVar, kod_radu, id_podzakazky);
            frmMnoz.ShowDialog();
        }

        /// <summary>
        /// Runs the category five pairing for the whole variant in the same way as category one,
        /// then shows either a plain completion message or the list of items whose quantity was not
        /// fully paired.
        /// </summary>
        private void ParovaniKategoriePet()
        {
            // The question names the first root node, because the pairing covers the whole variant
            // and not the selected node.
            if (System.Windows.Forms.MessageBox.Show(String.Format(StringResource.GetString("strParovaniKategoriePetDotaz"),
                this.Nodes[0].Text),
                "Info", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                bool nechatKurzor = WaitingCursor(this, true);

                object context = CallContext.GetData("ASPE");

                povedlo_se_ParKaregPet = th_end_ParKaregPet = false;
                // The result dataset is cleared so that a failed run cannot show rows left from an
                // earlier run.
                parovaniKategPet = null;
                ObecnyThread parovani = new ObecnyThread(context);
                parovani.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(ParovaniKategPet);
                parovani.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(OperaceHotova_ParovaniKategPet);

                ProgressWindow progress = new ProgressWindow();
                progress.InfiniteMode = true;
                progress.Cursor = Cursors.WaitCursor;

                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(parovani.Starter));
                thread.Start();

                System.Threading.ThreadPool.QueueUserWorkItem(DoSomeWork_ParovaniKategPet, progress);
                progress.ShowDialog(this);
                if (nechatKurzor)
                    WaitingCursor(this, false);
                //kontrola jestli se naplnil dataset spatne spatovanymi polozkami
                if (parovaniKategPet == null || parovaniKategPet.Tables.Count == 0)
                {
                    MessageBox.Show(this, StringResource.GetString("strParovaniKategoriePetHotovo"), "Aspe");
                }
                else
                {
                    AspeClient.SdileneCtrls.Forms.MsgTextBox frm = new SdileneCtrls.Forms.MsgTextBox();
                    List<string> messages = new List<string>();

                    messages.Add(StringResource.GetString("strParovaniKategoriePetHotovo") + Environment.NewLine + Environment.NewLine);
                    // Only the first table is read; with no rows, the form shows just the
                    // completion message.
                    if (parovaniKategPet.Tables[0].Rows.Count > 0)
                    {
                        messages.Add("Seznam položek s nedoparovaným množstvím:" + Environment.NewLine);
                        foreach (DataRow polozka in parovaniKategPet.Tables[0].Rows)
                        {
                            // Null columns get placeholders: a missing mark becomes "[bez
                            // znacky]", JOC and the sum become "0", the unit becomes a space, and
                            // an empty variant is left out.
                            var znacka = polozka["znacka"] == DBNull.Value ? "[bez znacky]" : polozka["znacka"].ToString().Trim();
                            var varianta = polozka["varianta"] == DBNull.Value ? "" : polozka["varianta"].ToString().Trim();
                            var joc = polozka["joc"] == DBNull.Value ? "0" : polozka["joc"].ToString().Trim();
                            var znacka_mj = polozka["znacka_mj"] == DBNull.Value ? " " : polozka["znacka_mj"].ToString().Trim();
                            var suma = polozka["suma"] == DBNull.Value ? "0" : polozka["suma"].ToString().Trim();

                            // A mark 123 with variant 1 prints as "Značka: 123.1", followed by the
                            // unit, the JOC and the unpaired sum on one line.
                            messages.Add("Značka: " + znacka + (varianta.Length > 0 ? "." + varianta : "") + "   MJ: " + znacka_mj + "   JOC: " + joc + "   Nedopárované množství: " + suma + Environment.NewLine);
                        }
                    }
                    frm.ShowDialog("Parování kategorie 5", messages.ToArray());
                }
            }
            //pokud je vybrana polozka a probehlo paorvani kategorie
            if (povedlo_se_ParKaregPet && (base.SelectedNode != null) && (base.SelectedNode.Tag != null) && (base.SelectedNode.Tag is Uzel)
                && (((Uzel)base.SelectedNode.Tag).TypUzlu == TYP_UZLU.POLOZKA_VARIANTY))
            {
                (ucBaseStrongRef as ucUdaje.ucUdajeBase).NactiZnovu(base.SelectedNode);
            }
        }

        /// <summary>
        /// Same polling loop as for category one, but it watches the category five done flag.
        /// </summary>
        private void DoSomeWork_ParovaniKategPet(object status)
        {
            IProgressCallback progress = status as IProgressCallback;
            try
            {
                progress.Begin();
                while (true)
                {
                    progress.SetText(StringResource.GetString("strParovaniKategoriePetThread"));
                    if (progress.IsAborting)
                        return;
                    if (th_end_ParKaregPet)
                        return;
                    System.Threading.Thread.Sleep(500);
                }
            }
            catch
            { return; }
            finally
            {
                if (progress != null)
                    progress.End();
            }
        }

        /// <summary>
        /// Completion callback from ObecnyThread that ends the category five polling.
        /// </summary>
        private void OperaceHotova_ParovaniKategPet(object status)
        {
            th_end_ParKaregPet = true;
        }

        /// <param name="context">IAspeServer</param>
        /// <param name="status"></param>
        private void ParovaniKategPet(object context, object status)
        {
            // Cleared at the start of the worker; the pairing call sets it again when it ends.
            th_end_ParKaregPet = false;

            //vetev thread... je nutno znovu vlozit IAspeServer, protoze muze jit o dalsi appdomain
            CallContext.SetData("ASPE", context);
            ParovaniKategorPet();
        }

        /// <summary>
        /// zakladni volani pro paovani kategorie pet
        /// </summary>
        private void ParovaniKategorPet()
        {
            // Requires a current variant; without one a warning is shown and the server is not
            // called.
            if (AktualniV.Varianta.IVar != null)
            {
                try
                {
                    //kvuli dodelani kontroly spravnosti paovani kategorie pet bylo nutne udelat 
                    //navratovou hodnotu dataset 
                    parovaniKategPet = AktualniV.Varianta.IVar.ParovaniKategoriePet();
                    //pokud se povede zavolat WS pro paovani5, takoze o povedlo_se... = true;
                    povedlo_se_ParKaregPet = th_end_ParKaregPet = true;

                }
                catch (Exception e)
                {
                    // On failure the dataset stays null, so after the progress window closes only
                    // the plain completion message is shown.
                    th_end_ParKaregPet = true;
                    MessageBox.Show(this, e.Message, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
                MessageBox.Show(this, StringResource.GetString("strNoSelectVar"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

    }
}
