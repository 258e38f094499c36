/*
 * Gathers the parameters for an item calculation report: four lookup boxes each hold a chosen PKV
 * type code, and a checkbox tree lists the variant's object structure so items can be picked. The
 * constructor climbs from the given element to its variant and chooses between printing the
 * current item or a selection. It then restores the four lookups from configuration and builds the
 * tree from one stored-procedure result. Checking an item node adds its k_kod to VybranePolozky,
 * while gray group nodes get no checkbox and cannot be checked. DejParametry packs everything into
 * a one-row table, and PovolTisk reports whether that row is complete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AspeClient.modulCiselniky;
using AspeClient.modulCiselniky.pgs;
using AspeClient.SdileneCtrls.Expander;
using QuareNia.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Report parameter panel used through IParametrySestavy; the host reads DejParametry,
    /// PovolTisk and TextChyby from it.
    /// </summary>
    public class uc_KalkulacniRozborPolozky : UserControl, SdileneCtrls.IParametrySestavy
    {
        //KODY pro TreeView
        public struct TVITEM
        {
            /// <summary>
            /// Field order and types follow the Win32 TVITEM layout, because HideCheckBox copies
            /// this struct to unmanaged memory with StructureToPtr; reordering or retyping a field
            /// would corrupt the message.
            /// </summary>
            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
            public string lpszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        }
        /// <summary>
        /// Raw Win32 SendMessage, used only to send TVM_SETITEM to the tree's native handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        public const int TVIF_STATE = 0x8;
        /// <summary>
        /// The state-image bits of a tree item's state; clearing them with state 0 removes the
        /// checkbox image.
        /// </summary>
        public const int TVIS_STATEIMAGEMASK = 0xF000;
        public const int TV_FIRST = 0x1100;
        /// <summary>
        /// TV_FIRST + 63 gives 0x113F, the standard TVM_SETITEM message.
        /// </summary>
        public const int TVM_SETITEM = TV_FIRST + 63;


        #region Globalni promene

        private string zhotovitel_dat = "";
        private string vypracoval_dat = "";

        private System.ComponentModel.Container components;

        private Panel panelSO;

        private AspePanel asPanelParovaniPolKV;
        private Label label1;
        private Label label2;
        private Label label3;
        private int typ_objektu;
        private IVarianta varianta = null;

        /// <summary>
        /// Dataset s daty pro nastaveni RV,O,RS,Z
        /// </summary>
        private DataSet dsSR;

        private AspePanel asPanelTisknout;
        private AspeRadioButton rBTiskVyber;
        private AspeRadioButton rBTisknoutAktual;

        private DataSet dsStrom;
        private TreeView treeView1;

        /// <summary>
        /// Pole kodu, ktera bude tisknuta
        /// </summary>
        private ArrayList VybranePolozky = new ArrayList();
        private AspePanel asPanelPolProVyber;
        private Label label4;
        private AldemexCheckBox checkBox1;
        private ucAutoLookUpTextBox ucAutoLookOdvody;
        private ucAutoLookUpTextBox ucAutoLookRezieVyr;
        private ucAutoLookUpTextBox ucAutoLookRezieSprav;
        private ucAutoLookUpTextBox ucAutoLookZisk;

        /// <summary>
        /// Pomocny prvek pri prochazeni stromem
        /// </summary>
        private IPrvek IPrvekTemp;

        /// <summary>
        /// Aktualita zpracovavany prvek
        /// </summary>
        private IPrvek AktualPrvek;
        private Label cislo_sestavy;

        /// <summary>
        /// Varianta stromu, kterou chceme zpracovavat
        /// </summary>
        private IVarianta IVar;
        
        /// <summary>
        /// Prvek, ktery je hlavnim uzlem pri vyberu PKV
        /// </summary>
        private IPrvek prvek;

        /// <summary>
        /// Atribut urcuje, zda strukturu zpracovavat selektivne podle nastaveni hierarchie
        /// </summary>
        private bool VyssiAgregace;
        #endregion

        /// <summary>
        /// Pomocna promena pro konfiguraci
        /// </summary>
        private bool NacitaSeKonfigurace = false;

        /// <summary>
        /// Konfigurace nactena pro tuto chvili z aplikace.
        /// </summary>
        private object obj_konfig;



        #region public uc_KalkulacniRozborPolozky()
        /// <summary>
        /// Builds the controls only; IVar and AktualPrvek stay null and neither the tree nor the
        /// configuration is loaded.
        /// </summary>
        public uc_KalkulacniRozborPolozky()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Returns null, so this panel supplies no extra tab.
        /// </summary>
        public Control GetOptionalTab()
        {
            return null;
        }

        #region public uc_KalkulacniRozborPolozky(IPrvek prvek)
        /// <summary>
        /// Precondition: prvek must be, or have above it, an element of type VARIANTA, because the
        /// loop below follows Parent until it finds one.
        /// </summary>
        public uc_KalkulacniRozborPolozky(IPrvek prvek )
        {
            InitializeComponent();

                AktualPrvek = prvek;
                IPrvekTemp = prvek;
                while (IPrvekTemp.TypPrvku != TYP_UZLU.VARIANTA)
                {
                    IPrvekTemp = (IPrvek)IPrvekTemp.Parent;
                }
                IVar = (IVarianta)IPrvekTemp;
                // Current-item mode is offered only when the element's parent is a POLOZKA or a
                // SKUPINA_VYSOKE_AGREGACE; otherwise the selection mode is forced and the
                // current-item button is disabled.
                if (AktualPrvek.Parent != null)
                {
                    if (AktualPrvek.Parent.TypPrvku == TYP_UZLU.POLOZKA ||
                        AktualPrvek.Parent.TypPrvku == TYP_UZLU.SKUPINA_VYSOKE_AGREGACE)
                    {
                        rBTisknoutAktual.Enabled = true;
                        rBTisknoutAktual.Checked = true;
                    }
                    else
                    {
                        rBTiskVyber.Checked = true;
                        rBTisknoutAktual.Enabled = false;
                    }
                }
                else
                {
                    rBTiskVyber.Checked = true;
                    rBTisknoutAktual.Enabled = false;
                }
                
            // IVar must already be set here, because NactiKonfiguraci asks the variant to resolve
            // each stored code.
            NactiKonfiguraci(ucAutoLookRezieSprav);
            NactiKonfiguraci(ucAutoLookRezieVyr);
            NactiKonfiguraci(ucAutoLookZisk);
            NactiKonfiguraci(ucAutoLookOdvody);

            //Nactu stromovou strukturu objektu
            NactiStrom();
            // Tree is usable only in selection mode, matching what the two radio handlers do on
            // later changes.
            if (rBTisknoutAktual.Checked == true)
            {
                treeView1.Enabled = false;
            }
            else
            {
                treeView1.Enabled = true;
            }
        }
        #endregion
        #region private void NactiStrom()

        /// <summary>
        /// Draw mode and the DrawNode handler are set before nodes are added, so every gray node
        /// has its checkbox hidden when first painted.
        /// </summary>
        private void NactiStrom()
        {
            treeView1.CheckBoxes = true;
            treeView1.DrawMode = TreeViewDrawMode.OwnerDrawText;
            treeView1.DrawNode += tree_DrawNode;
            object cfg = IVar.VratVlastnost("vyssi_agregace");
            // A missing or non-bool vyssi_agregace property counts as false.
            VyssiAgregace = cfg is bool ? Convert.ToBoolean(cfg) : false;
            // Root shows the variant's parent IZakazka; it is gray, so it gets no checkbox and
            // cannot be checked.
            TreeNode koren = new TreeNode(((IZakazka)((IPrvek)IVar).Parent).VratPopisDoStromu());
            koren.ForeColor = System.Drawing.Color.Gray;
            // The whole structure is fetched once into dsStrom; NactiPodvetve then only filters
            // that table in memory.
            dsStrom =
                IVar.ProvedPrikazVracejiciData(
                    "exec dbo.usp_VratObjektovuStrukturuVarZnAZnPredch @kod_r_strom_varianta = " +
                    ((IRstrom)IVar).KodRStrom);
            treeView1.Nodes.Add(koren);

            NactiPodvetve(((IRstrom)IVar).KodRStrom, koren);
            treeView1.ExpandAll();
        }
        #endregion
        #region private void NactiPodvetve(int kod_r_strom,TreeNode tn)

        /// <summary>
        /// Recursively adds, under tn, one node per row whose k_predch equals kod_r_strom, ordered
        /// by znacka, then descends into each row's own k_kod. The recursion ends at codes that no
        /// row names as k_predch.
        /// </summary>
        private void NactiPodvetve(int kod_r_strom,TreeNode tn)
        {
            DataRow[] rows =
                dsStrom.Tables[0].Select("k_predch=" + kod_r_strom, "znacka ASC");
            // With VyssiAgregace, a level of SKUPINA_VYSOKE_AGREGACE groups is skipped: if the
            // first child is such a group, rows become the children of all sibling groups. For
            // example, group codes 5 and 7 give the filter "k_predch in (5,7)". Only the first
            // row's type is tested.
            if (VyssiAgregace == true)
            {
                String sel = String.Empty;
                if (rows.Length != 0)
                {
                    if ((int) rows[0]["k_typ_uzlu"] == (int) TYP_UZLU.SKUPINA_VYSOKE_AGREGACE)
                    {
                        sel = "(";
                        foreach (DataRow dr in rows)
                        {
                            // A length of 1 means sel holds only "(", so the first code is written
                            // without a leading comma.
                            if (sel.Length == 1)
                            {
                                sel += dr["k_kod"].ToString().Trim();
                            }
                            else
                            {
                                sel += "," + dr["k_kod"].ToString().Trim();
                            }
                        }
                        sel += ")";
                        rows = dsStrom.Tables[0].Select("k_predch in " + sel, "znacka ASC");
                    }
                }
            }
            

            foreach ( DataRow dr in rows)
            {
                TreeNode buffer;

                // Item label is znacka, then "." and varianta when varianta is non-empty, then "-"
                // and nazev. For example, "12", "", "Beton" gives "12-Beton", while varianta "A"
                // gives "12.A-Beton".
                if ((int)dr["k_typ_uzlu"] == (int)TYP_UZLU.POLOZKA)
                {
                    buffer = new TreeNode(dr["znacka"].ToString().Trim()
                                          + (dr["varianta"].ToString().Trim().Length == 0
                                                 ? ""
                                                 : ".") + dr["varianta"].ToString().Trim()
                                          + "-" + dr["nazev"].ToString().Trim());
                }
                else
                {
                    
                    buffer = new TreeNode(dr["znacka"].ToString().Trim() +
                                          "-" + dr["nazev"].ToString().Trim());
                }
                // Keeps the source row so treeView1_AfterCheck can read k_kod from it.
                buffer.Tag = dr;
                
                


                // Gray is the only marker for non-item nodes: tree_DrawNode and
                // treeView1_BeforeCheck compare ForeColor with Color.Gray, so changing this color
                // would bring back checkboxes on groups.
                if ((int) dr["k_typ_uzlu"] != (int) TYP_UZLU.POLOZKA)
                {
                    buffer.ForeColor = System.Drawing.Color.Gray;
                }
                else
                {
                    buffer.ForeColor = System.Drawing.Color.Black;
                }
                tn.Nodes.Add(buffer);
                
                NactiPodvetve((int) dr["k_kod"], buffer);
            }
        }
        #endregion

        #region private void tree_DrawNode (object sender,DrawTreeNodeEventArgs e)

        /// <summary>
        /// Owner-draws only the text; gray nodes first lose their checkbox through HideCheckBox.
        /// The node's own font is used, falling back to the tree's font.
        /// </summary>
        private void tree_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e.Node.ForeColor == Color.Gray)
            {
                HideCheckBox(e.Node);
            }
            Font font = e.Node.NodeFont;
            if (font == null)
            {
                font = ((TreeView)sender).Font;
            }
            e.Graphics.DrawString(e.Node.Text, font, new SolidBrush(e.Node.ForeColor),
                e.Bounds.X, e.Bounds.Y);
        }
        #endregion

        #region private void HideCheckBox(TreeNode node)

        /// <summary>
        /// Clears the node's state image by sending TVM_SETITEM with TVIF_STATE, the state-image
        /// mask and state 0. The struct is copied into unmanaged memory that is freed in finally
        /// even if the send throws.
        /// </summary>
        private void HideCheckBox(TreeNode node)
        {
            TVITEM tvi = new TVITEM();
            tvi.hItem = node.Handle;
            tvi.mask = TVIF_STATE;
            tvi.stateMask = TVIS_STATEIMAGEMASK;
            tvi.state = 0;
            IntPtr lparam = Marshal.AllocHGlobal(Marshal.SizeOf(tvi));
            try
            {
                Marshal.StructureToPtr(tvi, lparam, false);
                SendMessage(treeView1.Handle, TVM_SETITEM, IntPtr.Zero, lparam);
            }
            finally
            {
                Marshal.FreeHGlobal(lparam);
            }
        }
        #endregion


        #region protected override void Dispose( bool disposing )
         protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if(components !=null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region	private void InitializeComponent()
         /// <summary>
         /// Designer layout; it also wires the three-dot buttons, both radio CheckedChanged events
         /// and the tree's BeforeCheck and AfterCheck. It sets rBTisknoutAktual as checked by
         /// default until the constructor decides.
         /// </summary>
         private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uc_KalkulacniRozborPolozky));
            this.panelSO = new System.Windows.Forms.Panel();
            this.asPanelParovaniPolKV = new SdileneCtrls.Expander.AspePanel();
            this.ucAutoLookZisk = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookRezieSprav = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookRezieVyr = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookOdvody = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.asPanelTisknout = new SdileneCtrls.Expander.AspePanel();
            this.rBTiskVyber = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBTisknoutAktual = new SdileneCtrls.TextBoxs.AspeRadioButton();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.asPanelPolProVyber = new SdileneCtrls.Expander.AspePanel();
            this.checkBox1 = new QuareNia.SdileneCtrls.TextBoxs.AldemexCheckBox();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.panelSO.SuspendLayout();
            this.asPanelParovaniPolKV.SuspendLayout();
            this.asPanelTisknout.SuspendLayout();
            this.asPanelPolProVyber.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSO
            // 
            resources.ApplyResources(this.panelSO, "panelSO");
            this.panelSO.Controls.Add(this.asPanelParovaniPolKV);
            this.panelSO.Name = "panelSO";
            // 
            // asPanelParovaniPolKV
            // 
            resources.ApplyResources(this.asPanelParovaniPolKV, "asPanelParovaniPolKV");
            this.asPanelParovaniPolKV.BackColor = System.Drawing.Color.White;
            this.asPanelParovaniPolKV.Controls.Add(this.ucAutoLookZisk);
            this.asPanelParovaniPolKV.Controls.Add(this.ucAutoLookRezieSprav);
            this.asPanelParovaniPolKV.Controls.Add(this.ucAutoLookRezieVyr);
            this.asPanelParovaniPolKV.Controls.Add(this.ucAutoLookOdvody);
            this.asPanelParovaniPolKV.Controls.Add(this.label4);
            this.asPanelParovaniPolKV.Controls.Add(this.label3);
            this.asPanelParovaniPolKV.Controls.Add(this.label2);
            this.asPanelParovaniPolKV.Controls.Add(this.label1);
            this.asPanelParovaniPolKV.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelParovaniPolKV.HeaderHeight = 24;
            this.asPanelParovaniPolKV.HomeLocation = new System.Drawing.Point(0, 0);
            this.asPanelParovaniPolKV.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelParovaniPolKV.Name = "asPanelParovaniPolKV";
            this.asPanelParovaniPolKV.Tag = "X";
            // 
            // ucAutoLookZisk
            // 
            resources.ApplyResources(this.ucAutoLookZisk, "ucAutoLookZisk");
            this.ucAutoLookZisk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookZisk.ExpressionFilter = null;
            this.ucAutoLookZisk.FirstBoxWidth = 80;
            this.ucAutoLookZisk.Name = "ucAutoLookZisk";
            this.ucAutoLookZisk.ReadOnly = false;
            this.ucAutoLookZisk.SecondTextBoxVisible = true;
            this.ucAutoLookZisk.SecondTextExpression = "nazev";
            this.ucAutoLookZisk.Tag = "X";
            this.ucAutoLookZisk.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.CisloKalkKProcVety;
            this.ucAutoLookZisk.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookZisk_OnThreeDotButtonClick);
            // 
            // ucAutoLookRezieSprav
            // 
            resources.ApplyResources(this.ucAutoLookRezieSprav, "ucAutoLookRezieSprav");
            this.ucAutoLookRezieSprav.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookRezieSprav.ExpressionFilter = null;
            this.ucAutoLookRezieSprav.FirstBoxWidth = 80;
            this.ucAutoLookRezieSprav.Name = "ucAutoLookRezieSprav";
            this.ucAutoLookRezieSprav.ReadOnly = false;
            this.ucAutoLookRezieSprav.SecondTextBoxVisible = true;
            this.ucAutoLookRezieSprav.SecondTextExpression = "nazev";
            this.ucAutoLookRezieSprav.Tag = "X";
            this.ucAutoLookRezieSprav.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.CisloKalkKProcVety;
            this.ucAutoLookRezieSprav.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookRezieSprav_OnThreeDotButtonClick);
            // 
            // ucAutoLookRezieVyr
            // 
            resources.ApplyResources(this.ucAutoLookRezieVyr, "ucAutoLookRezieVyr");
            this.ucAutoLookRezieVyr.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookRezieVyr.ExpressionFilter = null;
            this.ucAutoLookRezieVyr.FirstBoxWidth = 80;
            this.ucAutoLookRezieVyr.Name = "ucAutoLookRezieVyr";
            this.ucAutoLookRezieVyr.ReadOnly = false;
            this.ucAutoLookRezieVyr.SecondTextBoxVisible = true;
            this.ucAutoLookRezieVyr.SecondTextExpression = "nazev";
            this.ucAutoLookRezieVyr.Tag = "X";
            this.ucAutoLookRezieVyr.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.CisloKalkKProcVety;
            this.ucAutoLookRezieVyr.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookRezieVyr_OnThreeDotButtonClick);
            // 
            // ucAutoLookOdvody
            // 
            resources.ApplyResources(this.ucAutoLookOdvody, "ucAutoLookOdvody");
            this.ucAutoLookOdvody.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookOdvody.ExpressionFilter = null;
            this.ucAutoLookOdvody.FirstBoxWidth = 80;
            this.ucAutoLookOdvody.Name = "ucAutoLookOdvody";
            this.ucAutoLookOdvody.ReadOnly = false;
            this.ucAutoLookOdvody.SecondTextBoxVisible = true;
            this.ucAutoLookOdvody.SecondTextExpression = "nazev";
            this.ucAutoLookOdvody.Tag = "X";
            this.ucAutoLookOdvody.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.CisloKalkKProcVety;
            this.ucAutoLookOdvody.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookOdvody_OnThreeDotButtonClick);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // asPanelTisknout
            // 
            resources.ApplyResources(this.asPanelTisknout, "asPanelTisknout");
            this.asPanelTisknout.BackColor = System.Drawing.Color.White;
            this.asPanelTisknout.Controls.Add(this.rBTiskVyber);
            this.asPanelTisknout.Controls.Add(this.rBTisknoutAktual);
            this.asPanelTisknout.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelTisknout.HeaderHeight = 24;
            this.asPanelTisknout.HomeLocation = new System.Drawing.Point(19, 79);
            this.asPanelTisknout.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelTisknout.Name = "asPanelTisknout";
            // 
            // rBTiskVyber
            // 
            resources.ApplyResources(this.rBTiskVyber, "rBTiskVyber");
            this.rBTiskVyber.Name = "rBTiskVyber";
            this.rBTiskVyber.Tag = "X";
            this.rBTiskVyber.UseVisualStyleBackColor = true;
            this.rBTiskVyber.CheckedChanged += new System.EventHandler(this.rBTiskVyber_CheckedChanged);
            // 
            // rBTisknoutAktual
            // 
            resources.ApplyResources(this.rBTisknoutAktual, "rBTisknoutAktual");
            this.rBTisknoutAktual.Checked = true;
            this.rBTisknoutAktual.Name = "rBTisknoutAktual";
            this.rBTisknoutAktual.TabStop = true;
            this.rBTisknoutAktual.Tag = "X";
            this.rBTisknoutAktual.UseVisualStyleBackColor = true;
            this.rBTisknoutAktual.CheckedChanged += new System.EventHandler(this.rBTisknoutAktual_CheckedChanged);
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.Name = "treeView1";
            this.treeView1.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCheck);
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            // 
            // asPanelPolProVyber
            // 
            resources.ApplyResources(this.asPanelPolProVyber, "asPanelPolProVyber");
            this.asPanelPolProVyber.BackColor = System.Drawing.Color.White;
            this.asPanelPolProVyber.Controls.Add(this.treeView1);
            this.asPanelPolProVyber.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.asPanelPolProVyber.HeaderHeight = 24;
            this.asPanelPolProVyber.HomeLocation = new System.Drawing.Point(19, 177);
            this.asPanelPolProVyber.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelPolProVyber.Name = "asPanelPolProVyber";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanelPolProVyber);
            this.Controls.Add(this.asPanelTisknout);
            this.Controls.Add(this.panelSO);
            this.Controls.Add(this.checkBox1);
            this.Name = "uc_KalkulacniRozborPolozky";
            this.panelSO.ResumeLayout(false);
            this.asPanelParovaniPolKV.ResumeLayout(false);
            this.asPanelTisknout.ResumeLayout(false);
            this.asPanelTisknout.PerformLayout();
            this.asPanelPolProVyber.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region public System.Data.DataTable DejParametry()

        /// <summary>
        /// The host's entry point for the parameters; each call builds a new table.
        /// </summary>
        public System.Data.DataTable DejParametry()
        {
            return NaplnTabulku();
        }
#endregion
        #region private System.Data.DataTable NaplnTabulku()

        /// <summary>
        /// Builds a one-row table named Parametry; kody_polozek holds an ArrayList of codes, and
        /// the four rate columns are int or DBNull.
        /// </summary>
        private System.Data.DataTable NaplnTabulku()
        {

            DataTable table = new DataTable("Parametry");
            table.Columns.Add("kody_polozek", typeof(object));
            table.Columns.Add("RS", typeof(int));
            table.Columns.Add("RV", typeof(int));
            table.Columns.Add("Zisk", typeof(int));
            table.Columns.Add("Odvody", typeof(int));
            table.Columns.Add("TisknoutSRozpadem", typeof(bool));

            DataRow dr = table.NewRow();
            ArrayList kody_polozek = new ArrayList();

            // Selection mode stores the VybranePolozky list itself, not a copy. In current mode a
            // list with the item's KodRStrom is stored only when AktualPrvek is a POLOZKA;
            // otherwise kody_polozek stays DBNull.
            if (rBTiskVyber.Checked == true)
            {
                dr["kody_polozek"] = VybranePolozky;
            }
            else
            {
                //aktualni
                if (AktualPrvek.TypPrvku == TYP_UZLU.POLOZKA)
                {
                    // A separate list is used, so the codes checked in the tree stay in
                    // VybranePolozky.
                    kody_polozek.Add(((IRstrom)((IPolozkaRozpoctu)AktualPrvek)).KodRStrom);
                    dr["kody_polozek"] = kody_polozek;
                }
            }
            dr["TisknoutSRozpadem"] = checkBox1.Checked;
            // Each rate column takes the lookup's Tag when it is an int, set by NastavPKV or
            // NactiKonfiguraci, and DBNull otherwise.
            dr["RV"] = (ucAutoLookRezieVyr.Tag is int ? ucAutoLookRezieVyr.Tag : System.DBNull.Value);
            dr["RS"] = (ucAutoLookRezieSprav.Tag is int ? ucAutoLookRezieSprav.Tag : System.DBNull.Value);
            dr["Zisk"] = (ucAutoLookZisk.Tag is int ? ucAutoLookZisk.Tag : System.DBNull.Value);
            dr["Odvody"] = (ucAutoLookOdvody.Tag is int ? ucAutoLookOdvody.Tag : System.DBNull.Value);
            table.Rows.Add(dr);

            return table;
        }
        #endregion

        #region public IPrvek VratPrvek

        public IPrvek VratPrvek
        {
            get { return prvek; }
        }
        #endregion
        #region public bool PovolTisk()
        /// <summary>
        /// True only when all four lookups hold an int code and either selection mode has at least
        /// one checked item or current mode has a POLOZKA; these are the same conditions under
        /// which NaplnTabulku fills every column.
        /// </summary>
        public bool PovolTisk()
        {
            if (ucAutoLookRezieVyr.Tag is int &&
                ucAutoLookZisk.Tag is int &&
                ucAutoLookRezieSprav.Tag is int &&
                ucAutoLookOdvody.Tag is int
                )
            {
                if (((rBTiskVyber.Checked == true) && (VybranePolozky.Count != 0)) ||
                    ((rBTisknoutAktual.Checked == true) && (AktualPrvek.TypPrvku == TYP_UZLU.POLOZKA)))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region public string TextChyby

        /// <summary>
        /// Returns the same fixed string whichever condition in PovolTisk failed.
        /// </summary>
        public string TextChyby
        {
            get { return "strNejsouParametry"; }
        }
        #endregion

        /// <summary>
        /// Opens the PKV type dialog only when the variant's k_kv is an int; otherwise nothing
        /// happens. The dialog is filtered to types linked to that k_kv with typ_vypoctu = 1 and
        /// one of two typ_ciselniku values.
        /// </summary>
        private void NastavPKV(Label lbl, ucAutoLookUpTextBox txtText )
        {
            object objKKV = IVar.VratVlastnost("k_kv");
            if (objKKV is int)
            {
                frmCisKVTypy CisKVTypDlg = new frmCisKVTypy();
                // The "any(" opened here is closed by the last ")" of the next appended fragment,
                // so the two parts must stay together and in this order.
                CisKVTypDlg.pgsCisKVTypy1.GridWhere =
                    String.Format(
                        "kod = any(SELECT k_typ_pkv FROM c_kv_pkv where k_kv = {0} AND (typ_vypoctu = 1)", objKKV);
                CisKVTypDlg.pgsCisKVTypy1.GridWhere += " AND ((typ_ciselniku_popis = dbo.PopVyctu(0, 'c_kv_typy','typ_ciselniku')) OR (typ_ciselniku_popis = dbo.PopVyctu(3, 'c_kv_typy','typ_ciselniku'))))";
                if (CisKVTypDlg.ShowDialog() == DialogResult.OK)
                {
                    // Rejects a type already held by another lookup box, so each code appears at
                    // most once among the four; the box being edited is excluded, and nothing is
                    // stored on rejection.
                    foreach (System.Windows.Forms.Control ctrl in asPanelParovaniPolKV.Controls)
                    {
                        if (ctrl is ucAutoLookUpTextBox
                                    && !ctrl.Equals(txtText)
                                    && (ctrl as ucAutoLookUpTextBox).Tag is int
                                    && ((int)(ctrl as ucAutoLookUpTextBox).Tag == CisKVTypDlg.pgsCisKVTypy1.KodVety))
                        {
                            MessageBox.Show(StringResource.GetString("strKamenJenJednou"));
                            return;
                        }
                    }

                    // Displayed as "znacka - nazev" with spaces, while NactiKonfiguraci writes
                    // "znacka-nazev".
                    txtText.likeTextBox.Text =
                        CisKVTypDlg.pgsCisKVTypy1.Veta["znacka"].ToString().Trim()
                        + " - " +
                        CisKVTypDlg.pgsCisKVTypy1.Veta["nazev"].ToString().Trim();
                    // Tag carries the code that PovolTisk and NaplnTabulku read; the text is only
                    // for display.
                    txtText.Tag = CisKVTypDlg.pgsCisKVTypy1.KodVety;
                    ZapisVyber(txtText);
                }
            }
        }

        /// <summary>
        /// The configuration key is the control's Name, so renaming a lookup box in the designer
        /// orphans its stored value.
        /// </summary>
        private void ZapisVyber(ucAutoLookUpTextBox txt)
        {
            Konfigurace.ZapisKonfiguraci(txt.Name, txt.Tag, true);
        }

        /// <summary>
        /// Restores one lookup from configuration. A read error, a value that is not a boxed int or
        /// a failed or empty lookup leaves the box empty with no int Tag, so PovolTisk stays false
        /// until the user picks a type.
        /// </summary>
        private void NactiKonfiguraci(ucAutoLookUpTextBox txt)
        {
            NacitaSeKonfigurace = true;
            ArrayList al = new System.Collections.ArrayList();
            try
            {
                obj_konfig = Konfigurace.VratKonfiguraci(txt.Name, false);
            }
            catch (System.Exception)
            {
                obj_konfig = null;
            }
            if (obj_konfig != null)
            {
                try
                {
                    int iKod = (int)obj_konfig;
                    DataSet d_s = IVar.VratPkvProParovaniTisk(iKod);
                    if (d_s != null
                        && d_s.Tables.Count > 0
                        && d_s.Tables[0].Rows.Count > 0
                        )
                    {
                        txt.likeTextBox.Text = d_s.Tables[0].Rows[0]["znacka"].ToString().Trim() + "-" + d_s.Tables[0].Rows[0]["nazev"].ToString().Trim();
                        // Tag takes k_typ_pkv from the first returned row, not the stored value
                        // itself.
                        txt.Tag = d_s.Tables[0].Rows[0]["k_typ_pkv"];
                    }
                }
                catch { }
            }
            NacitaSeKonfigurace = false;
        }



        


        /// <summary>
        /// Selection mode enables the tree; rBTisknoutAktual_CheckedChanged applies the inverse
        /// rule.
        /// </summary>
        private void rBTiskVyber_CheckedChanged(object sender, EventArgs e)
        {
            if (rBTiskVyber.Checked == true)
            {
                treeView1.Enabled = true;
            }
            else
            {
                treeView1.Enabled = false;
            }
        }

        /// <summary>
        /// Keeps VybranePolozky in step with checked item nodes. Only item nodes reach here,
        /// because gray nodes are cancelled in BeforeCheck, so Tag is always a DataRow. Remove
        /// matches the boxed k_kod by value.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Checked == true)
            {
                VybranePolozky.Add(((DataRow)e.Node.Tag)["k_kod"]);
            }
            else
            {
                VybranePolozky.Remove(((DataRow)e.Node.Tag)["k_kod"]);
            }
        }

        private void rBTisknoutAktual_CheckedChanged(object sender, EventArgs e)
        {
            if (rBTisknoutAktual.Checked == true)
            {
                treeView1.Enabled = false;
            }
            else
            {
                treeView1.Enabled = true;
            }
        }

        /// <summary>
        /// Cancelling for gray nodes also covers the root, whose Tag is not a DataRow, which keeps
        /// the cast in treeView1_AfterCheck valid.
        /// </summary>
        private void treeView1_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.ForeColor == System.Drawing.Color.Gray)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Each three-dot handler passes its own box, so NastavPKV writes to that box and skips it
        /// in the duplicate check.
        /// </summary>
        private void ucAutoLookOdvody_OnThreeDotButtonClick(object sender)
        {
            NastavPKV(label4, ucAutoLookOdvody);
        }

        private void ucAutoLookRezieVyr_OnThreeDotButtonClick(object sender)
        {
            NastavPKV(label1, ucAutoLookRezieVyr);
        }

        private void ucAutoLookRezieSprav_OnThreeDotButtonClick(object sender)
        {
            NastavPKV(label2, ucAutoLookRezieSprav);
        }

        private void ucAutoLookZisk_OnThreeDotButtonClick(object sender)
        {
            NastavPKV(label3, ucAutoLookZisk);
        }
    }
}
