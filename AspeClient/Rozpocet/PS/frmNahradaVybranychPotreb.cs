/*
 * Runs a dialog in which the user picks a replacement calculation item and a coefficient. Two
 * separate radio groups drive it. One picks the source: a variant found in a lazily loaded tree of
 * units, orders and variants, or a data base from a list. The other picks the type: aggregation
 * (code 1) or one of four resource types (codes 2 to 5). The event handlers write the shared
 * fields kodPKV, kodZak, kodDZ and kodPKVDZ, and the lookup buttons and OK read them. Any change
 * of source or type clears the picked items, so a new lookup must follow before OK; OK then loads
 * the item row and exposes it with the coefficient.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.C1Ex;
using QuareNia.SdileneCtrls.Ja;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.modulAspe;
using AspeClient.DatoveZakladny;
using AspeClient.SdileneCtrls.GALVOTO;

namespace AspeClient.Rozpocet.PS
{
    /// <summary>
    /// Derives from AspeBaseForm, whose errorProvider, helpProvider and toolTip the designer code
    /// sets up for every control of this form.
    /// </summary>
    public class frmNahradaVybranychPotreb : AspeBaseForm
    {
        #region Variables

        /// <summary>
        /// Variant that is current when the form is built. Every list, catalogue and item query in
        /// the form goes through it, and the tree opens on it.
        /// </summary>
        private IVarianta akt_var;
        /// <summary>
        /// Code of the data base chosen in the combo or returned by the catalogue. It stays 0 until
        /// a positive value is selected, and both catalogue handlers do nothing while it is 0.
        /// </summary>
        private int kodDZ;
        /// <summary>
        /// Record code of the variant selected in the tree. Only cbVarianta_SelectedIndexChanged
        /// writes it, and it stays 0 until a variant node is selected.
        /// </summary>
        private int kodZak;

        /// <summary>
        /// Current type code: 1 for aggregation, 2 to 5 for the resource types in comboBox1. It
        /// filters the variant item list, picks the catalogue table and goes with kodPKVDZ when OK
        /// loads a data base item.
        /// </summary>
        private int kodPKV;

        /// <summary>
        /// Code of the item returned by the catalogue as DzKodX. OK reads it only when the data
        /// base source is checked.
        /// </summary>
        private int kodPKVDZ;

        /// <summary>
        /// Result row set by bOK_Click. It stays null when the dialog is closed with Storno.
        /// </summary>
        private DataRow polKalkRow;

        /// <summary>
        /// Returned through _Koeficient. The coefficient box starts at 1.000 too, because its
        /// designer value is 1000 with scale 3.
        /// </summary>
        private decimal koeficient = 1;
        /// <summary>
        /// Catalogue dialog, created on first use and kept, so later clicks show the same instance
        /// again.
        /// </summary>
        private CiselnikDZ cisDZ = null;
        /// <summary>
        /// Lookup box for the data base source. Its text shows the mark of the catalogue item, and
        /// its three-dot button opens the catalogue.
        /// </summary>
        private ucAutoLookUpTextBox ucAutoLookDZ;
        /// <summary>
        /// Lookup box for the variant source. Its Tag holds the whole grid row picked from the
        /// variant item list, and OK reads the item code from that row.
        /// </summary>
        private ucAutoLookUpTextBox ucAutoLookPKV;

        /// <summary>
        /// Read by the caller after the dialog closes. It is null unless OK got past loading the
        /// item.
        /// </summary>
        public DataRow _PolKalkRow { get { return polKalkRow; } }
        public decimal _Koeficient { get { return koeficient; } }
        /// <summary>
        /// Source option for picking from a variant. It shares panel1 with rbDatovaZakladna, while
        /// the two type options share panel2, so the panels act as two separate radio groups and
        /// one option in each can be checked.
        /// </summary>
        private AspeRadioButton rbVarianta;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private AspeClient.SdileneCtrls.ASPEdbCombo aspeDbComboSeznamDZ;
        private AspeClient.SdileneCtrls.GALVOTO.comboTreeView cbVarianta;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bStorno;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbZamenaPotrebou;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbZamenaAgregaci;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbDatovaZakladna;

        #endregion Variables

        #region Constructors

        public frmNahradaVybranychPotreb()
        {
            // The designer code creates the controls and attaches all the event handlers, so the
            // Nastav methods and the Checked assignments below already raise those handlers.
            InitializeComponent();

            // akt_var has to be set first, because the Nastav methods below read from it.
            this.akt_var = AktualniV.Varianta.IVar;

            // The type combo selects its first row, code 2, so kodPKV holds 2 once the resource
            // option is checked.
            NastavComboBoxPotreby();
            NastavCbVarianta();
            NastavComboBoxSeznamDZ();

            // The radio buttons are checked last. Their CheckedChanged handlers then run against
            // combos that are already filled.
            rbZamenaPotrebou.Checked = rbVarianta.Checked = true;
        }

        #endregion Constructors

        #region Methods

        #region Nastaveni Comboboxu

        /// <summary>
        /// Fills the resource type combo. The codes are 2 material, 3 labour, 4 machinery and 5
        /// other. Code 1 is aggregation and is set by its own radio button, not through this combo.
        /// The same codes select the table in the catalogue lookups and the node type in
        /// VratTypUzluPodleTypuCiselniku.
        /// </summary>
        private void NastavComboBoxPotreby()
        {
            // The combo is bound to a small in-memory table of display names and codes. The names
            // come from StringResource, so only the codes carry meaning for the rest of the form.
            DataTable token = new DataTable("pkv");
            token.Columns.Add("nazev", typeof(string));
            token.Columns.Add("kod", typeof(int));

            DataRow radek = token.NewRow();
            radek["kod"] = 2;
            radek["nazev"] = StringResource.GetString("strHmoty");
            token.Rows.Add(radek);

            radek = token.NewRow();
            radek["kod"] = 3;
            radek["nazev"] = StringResource.GetString("strProfese");
            token.Rows.Add(radek);

            radek = token.NewRow();
            radek["kod"] = 4;
            radek["nazev"] = StringResource.GetString("strStroje");
            token.Rows.Add(radek);

            radek = token.NewRow();
            radek["kod"] = 5;
            radek["nazev"] = StringResource.GetString("strOstatni");
            token.Rows.Add(radek);

            // The table always has four rows here, so both controls stay enabled.
            rbZamenaPotrebou.Enabled = comboBox1.Enabled = token.Rows.Count > 0;

            // With ValueMember set to the int column, SelectedValue is a boxed int, which the
            // handlers unbox with (int).
            comboBox1.DisplayMember = "nazev";
            comboBox1.ValueMember = "kod";
            comboBox1.DataSource = token;

            if (token.Rows.Count > 0)
            {
                comboBox1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Loads the tree icons, adds the root unit with a placeholder child, then opens the tree
        /// on the current variant.
        /// </summary>
        private void NastavCbVarianta()
        {
            Image temp;
            // Icons go in a fixed order and nodes refer to them by index: 0 to 3 for unit depth, 4
            // for orders and 5 for variants. A null image is skipped, which moves every image
            // after it down one index.
            temp = SdileneObjekty.VratImage("fi");
            if (temp != null) cbVarianta.ImageList.Images.Add(temp); //0
            temp = SdileneObjekty.VratImage("za");
            if (temp != null) cbVarianta.ImageList.Images.Add(temp); //1
            temp = SdileneObjekty.VratImage("pj");
            if (temp != null) cbVarianta.ImageList.Images.Add(temp); //2
            temp = SdileneObjekty.VratImage("ok");
            if (temp != null) cbVarianta.ImageList.Images.Add(temp); //3
            temp = SdileneObjekty.VratImage(12);
            if (temp != null) cbVarianta.ImageList.Images.Add(temp); //4
            temp = SdileneObjekty.VratImage(13);
            if (temp != null) cbVarianta.ImageList.Images.Add(temp); //5

            // The root unit becomes the only top node. Everything below it is loaded on demand by
            // cbVarianta_BeforeTreeExpand.
            IUtvar iRootUtvar = GlobalObj.modulAspeI.VratRootUtvar();
            TreeNode rootNode = new TreeNode(iRootUtvar.VratPopisDoStromu());
            rootNode.Tag = iRootUtvar;
            // The "*" child is only a placeholder so the root shows an expand sign.
            // cbVarianta_BeforeTreeExpand treats a node whose only child has the text "*" as not
            // yet loaded and replaces that child with the real children.
            rootNode.Nodes.Add("*"); //zastupny uzel, aby sel uzel rozbalit
            rootNode.ImageIndex = 0;
            cbVarianta.Nodes.Add(rootNode);

            najdiVariantu();
        }

        /// <summary>
        /// Opens the tree along the path from the root to the current variant and selects that
        /// variant, so the dialog starts on it.
        /// </summary>
        private void najdiVariantu()
        {
            // Collects the chain from the current variant up through Parent links, so the list
            // ends with the root.
            ArrayList nalezeneRoutry = new ArrayList();
            IPrvek prvek = akt_var;
            while (prvek != null)
            {
                nalezeneRoutry.Add(prvek);
                prvek = prvek.Parent;
            }
            // The last element collected is the root. The root is already node 0 of the tree, so
            // it is removed and the path starts one level below it.
            nalezeneRoutry.RemoveAt(nalezeneRoutry.Count - 1); //odebere Root
            bool nalezen = false;
            //Najde oddil ve stromu
            TreeNode nal_rodic = cbVarianta.TreeView.Nodes[0];
            TreeViewCancelEventArgs e = new TreeViewCancelEventArgs(nal_rodic, false, TreeViewAction.Expand);
            // The handler is called directly, not through Expand(), so the children exist before
            // the loop looks for the next element of the path. Each matching unit or order on the
            // way down is loaded the same way.
            cbVarianta_BeforeTreeExpand(null, e);

            try
            {
                // The list runs from the variant up to the root, so it is walked backwards to go
                // from the top down.
                for (int i = nalezeneRoutry.Count - 1; i >= 0; i--)
                {
                    // Each step searches only the children of nal_rodic, the node matched one
                    // level up. If no child matches, nal_rodic stays where it is and the next
                    // element is searched at that same level.
                    prvek = nalezeneRoutry[i] as IPrvek;
                    switch (prvek.TypPrvku)
                    {
                        case TYP_UZLU.UTVAR:
                            foreach (TreeNode uzel in nal_rodic.Nodes)
                            {
                                if (uzel.Tag != null && uzel.Tag is IPrvek &&
                                    (uzel.Tag as IPrvek).TypPrvku == TYP_UZLU.UTVAR &&
                                    ((uzel.Tag as IUtvar).KodVety == (prvek as IUtvar).KodVety))
                                {
                                    // Expanding the matched node loads its children before the
                                    // next pass searches them. The break stops at the first match.
                                    e = new TreeViewCancelEventArgs(uzel, false, TreeViewAction.Expand);
                                    cbVarianta_BeforeTreeExpand(null, e);
                                    nal_rodic = uzel;
                                    break;
                                }
                            }
                            break;
                        case TYP_UZLU.ZAKAZKA:
                            foreach (TreeNode uzel in nal_rodic.Nodes)
                            {
                                if (uzel.Tag != null && uzel.Tag is IPrvek && (uzel.Tag as IPrvek).TypPrvku ==
                                    TYP_UZLU.ZAKAZKA && (uzel.Tag as IZakazka).KodVety == (prvek as IZakazka).KodVety)
                                {
                                    e = new TreeViewCancelEventArgs(uzel, false, TreeViewAction.Expand);
                                    cbVarianta_BeforeTreeExpand(null, e);
                                    nal_rodic = uzel;
                                    break;
                                }
                            }
                            break;
                        case TYP_UZLU.VARIANTA:
                            foreach (TreeNode uzel in nal_rodic.Nodes)
                            {
                                if (uzel.Tag != null && uzel.Tag is IPrvek && (uzel.Tag as IPrvek).TypPrvku ==
                                    TYP_UZLU.VARIANTA && ((IRstrom)(uzel.Tag as IVarianta)).KodVety == ((IRstrom)(prvek as IVarianta)).KodVety
                                    )
                                {
                                    // Only a variant match counts as found. Matching units and
                                    // orders alone leave nalezen false.
                                    cbVarianta.SelectedNode = uzel;
                                    nalezen = true;
                                    break;
                                }
                            }
                            break;
                        default:
                            // Any element type other than unit, order or variant stops the walk.
                            // The finally block still runs.
                            return;
                    }
                }
            }
            finally
            {
                // If no variant was selected, the partly expanded path is folded back so only the
                // root level is shown.
                if (!nalezen)
                {
                    cbVarianta.TreeView.CollapseAll();
                    cbVarianta.TreeView.Nodes[0].Expand();
                }
            }
        }

        /// <summary>
        /// Fills a node's children the first time it expands. The tree raises it, and najdiVariantu
        /// also calls it directly with a null sender.
        /// </summary>
        private void cbVarianta_BeforeTreeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Children are loaded only on the first expansion. Once the "*" child is replaced,
            // later expansions skip this block, so each node queries the server only once. Variant
            // nodes never get a "*" child, so they never pass this check.
            if (e.Node != null && e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Text.Equals("*") && e.Node.Tag != null && e.Node.Tag is IPrvek)
            {
                // Only unit and order nodes have loaders. A node of any other type is left as it
                // is, placeholder included.
                TYP_UZLU typ = (e.Node.Tag as IPrvek).TypPrvku;
                switch (typ)
                {
                    case TYP_UZLU.UTVAR:
                        {
                            // Clearing removes the placeholder before the real children are added.
                            e.Node.Nodes.Clear();
                            IUtvar newUtvar = e.Node.Tag as IUtvar;
                            IUtvar[] utvary = newUtvar.VratVsechnyPodUtvary();
                            // A unit lists either its sub-units or, when it has none (null), its
                            // orders. It never lists both.
                            if (utvary != null)
                            {
                                // An empty but non-null array adds no children and does not fall
                                // back to orders, so such a unit ends up with no children.
                                foreach (IUtvar porizUtvar in utvary)
                                {
                                    TreeNode newNode = new TreeNode(porizUtvar.VratPopisDoStromu());
                                    newNode.Tag = porizUtvar;
                                    // Unit icons step down one level per depth from the parent's
                                    // icon and stop at index 3. For example, root 0 gives a child
                                    // 1 and a grandchild 2, and every level after that uses 3.
                                    // Index 4 is for orders and 5 is for variants.
                                    int ni = e.Node.ImageIndex + 1;
                                    if (ni > 3) ni = 3;
                                    newNode.ImageIndex = ni;
                                    newNode.SelectedImageIndex = ni;
                                    e.Node.Nodes.Add(newNode);
                                    // Each unit gets its own "*" child, so its sub-units or orders
                                    // are fetched only when the user opens it.
                                    newNode.Nodes.Add("*"); //abych poznal, ze se jedna o zakalou uzel, jelikoz do nej trvale nezabiram
                                }
                            }
                            else
                            {
                                // A null order list leaves the unit with no children once the
                                // placeholder is cleared.
                                IZakazka[] zakazky = newUtvar.VratVsechnyZakazky();
                                if (zakazky != null)
                                {
                                    foreach (IZakazka zak in zakazky)
                                    {
                                        TreeNode newNode = new TreeNode(zak.VratPopisDoStromu());
                                        newNode.Tag = zak;
                                        // Orders always use icon 4, whatever their depth.
                                        newNode.ImageIndex = 4;
                                        newNode.SelectedImageIndex = 4;
                                        e.Node.Nodes.Add(newNode);
                                        newNode.Nodes.Add("*"); //abych poznal, ze se jedna o zakalou uzel, jelikoz do nej trvale nezabiram
                                    }
                                }
                            }
                            break;
                        }
                    case TYP_UZLU.ZAKAZKA:
                        {
                            e.Node.Nodes.Clear();
                            IVarianta[] variatny = (e.Node.Tag as IZakazka).VratVsechnyVarianty();
                            if (variatny != null)
                            {
                                foreach (IVarianta var in variatny)
                                {
                                    // Variant nodes get no placeholder, so they are leaves and
                                    // cannot be expanded.
                                    TreeNode newNode = new TreeNode(var.VratPopisDoStromu());
                                    newNode.Tag = var;
                                    newNode.ImageIndex = 5;
                                    newNode.SelectedImageIndex = 5;
                                    e.Node.Nodes.Add(newNode);
                                }
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Only variant nodes can be selected. Clicks on units or orders are cancelled, so kodZak
        /// always holds a variant's record code.
        /// </summary>
        private void cbVarianta_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            e.Cancel = e.Node == null || (!(e.Node.Tag is IVarianta));
        }

        private void cbVarianta_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a variant node updates the text and kodZak. Any other selection is ignored
            // here.
            if (cbVarianta.SelectedNode != null && cbVarianta.SelectedNode.Tag is IPrvek &&
                (cbVarianta.SelectedNode.Tag as IPrvek).TypPrvku == TYP_UZLU.VARIANTA)
            {
                // Writing the combo text can raise SelectedIndexChanged again. The handler is
                // detached for that write and reattached in finally, even if building the text
                // throws.
                cbVarianta.SelectedIndexChanged -= cbVarianta_SelectedIndexChanged;
                try
                {
                    // The displayed text is the order mark, then " / ", then the variant mark. The
                    // parent node is always an order, because variants are added only under order
                    // nodes.
                    cbVarianta.ComboBox.Items[0] =
                        (cbVarianta.SelectedNode.Parent.Tag as IZakazka).VratVlastnost("znacka").ToString().Trim() +
                        " / " +
                        ((IRstrom)(cbVarianta.SelectedNode.Tag as IVarianta)).VratVlastnost("znacka").ToString().Trim();
                }
                finally
                {
                    cbVarianta.SelectedIndexChanged += cbVarianta_SelectedIndexChanged;
                }
                // kodZak is the record code of the chosen variant. It is passed to
                // VratDataProZmenuPKV when the item list is requested.
                if (((IRstrom) (IVarianta) cbVarianta.SelectedNode.Tag).KodVety != kodZak)
                    kodZak = ((IRstrom) (IVarianta) cbVarianta.SelectedNode.Tag).KodVety;
            }
        }

        private void NastavComboBoxSeznamDZ()
        {
            // The list depends on the current variant. When it has rows, the combo is filled from
            // them and the user selects a data base there.
            DataTable dt = akt_var.VratSeznamDostupnychDZ();
            if (dt == null || dt.Rows.Count == 0)
            {
                // With no data base available, the data base option is switched off and unchecked,
                // so only the variant source is left.
                rbDatovaZakladna.Enabled = aspeDbComboSeznamDZ.Enabled = rbDatovaZakladna.Checked = false;
            }
            else
            {
                aspeDbComboSeznamDZ.FillCombo(dt);
            }
        }

        private void aspeDbComboSeznamDZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            int token = aspeDbComboSeznamDZ.VybranaHodnota;
            // Non-positive values, meaning nothing is selected, are ignored. Reselecting the same
            // data base does nothing.
            if (token > 0 && token != kodDZ)
            {
                // The mark of the chosen data base is read from d_str_dz by its code. kodDZ is set
                // only after that read, so an exception in the read leaves kodDZ unchanged.
                string nazevDz =
                    ((IRstrom) akt_var).VratHodnotuZJineTabulky(token, "d_str_dz", "znacka").ToString();
                nazevDz = nazevDz.Trim();
                kodDZ = token;
            }
        }

        #endregion

        /// <summary>
        /// Closes without setting polKalkRow, so the caller sees null and the field default for the
        /// coefficient.
        /// </summary>
        private void bStorno_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs when the resource option is checked and when it is unchecked. For example, after
        /// aggregation set kodPKV to 1, checking this option again with code 3 in the combo finds 1
        /// != 3, sets kodPKV to 3 and clears the picks.
        /// </summary>
        private void rbZamenaPotrebou_CheckedChanged(object sender, EventArgs e)
        {
            comboBox1.Visible = rbZamenaPotrebou.Checked;
            if (comboBox1.SelectedValue != null)
            {
                if (kodPKV != (int) comboBox1.SelectedValue)
                {
                    kodPKV = (int) comboBox1.SelectedValue;
                    EnVisPravaStrana();
                }
            }
            else
            {
                // With no value, the first type is selected. That raises
                // comboBox1_SelectedIndexChanged, which sets kodPKV.
                comboBox1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Every change of source or type clears both picked items and disables OK. The user must
        /// pick again, so a stale row never goes with a new type.
        /// </summary>
        private void EnVisPravaStrana()
        {
            bOK.Enabled = false;

            // Tag is cleared together with the text, so bOK_Click cannot read a row that the box
            // no longer shows.
            ucAutoLookDZ.likeTextBox.Tag = null;
            ucAutoLookDZ.likeTextBox.Text = string.Empty;

            ucAutoLookPKV.likeTextBox.Tag = null;
            ucAutoLookPKV.likeTextBox.Text = string.Empty;

            // Variant controls show only with the variant source, and data base controls only with
            // the data base source.
            cbVarianta.Visible = ucAutoLookPKV.Visible = rbVarianta.Checked;

            aspeDbComboSeznamDZ.Visible = ucAutoLookDZ.Visible = rbDatovaZakladna.Checked;
            comboBox1.Visible = rbZamenaPotrebou.Checked;
        }

        private void rbZamenaAgregaci_CheckedChanged(object sender, EventArgs e)
        {
            EnVisPravaStrana();
            // Set after EnVisPravaStrana. Code 1 selects aggregations in the lookups.
            kodPKV = 1;
        }

        /// <summary>
        /// Switching the source only changes which controls are shown and clears the picks. kodPKV
        /// keeps its value.
        /// </summary>
        private void rbDatovaZakladna_CheckedChanged(object sender, EventArgs e)
        {
            EnVisPravaStrana();
        }

        private void rbVarianta_CheckedChanged(object sender, EventArgs e)
        {
            EnVisPravaStrana();
        }

        /// <summary>
        /// PKV->Polkalk
        /// </summary>
        private void bPKV_Click(object sender, EventArgs e)
        {
            // The list comes from the variant chosen in the tree (kodZak) and is filtered to the
            // current type code kodPKV.
            DataSet ds = akt_var.VratDataProZmenuPKV(kodZak, TYP_UZLU.VARIANTA, kodPKV, false);
            // A null or empty result opens no grid and leaves OK as it was.
            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                // One grid parameter per column, so the column count of the table sets how many
                // entries getGridParams fills.
                frmDBGrid.GridParam[] gridParams = new frmDBGrid.GridParam[dt.Columns.Count];
                getGridParams(ref gridParams);

                // The grid form is disposed when the block ends. The selected row is read into the
                // lookup box before that.
                using (frmDBGrid dbgrid = new frmDBGrid(dt, gridParams, "znacka"))
                {
                    dbgrid.Text = StringResource.GetString("strVyberPolozky");
                    if (dbgrid.ShowDialog() == DialogResult.OK)
                    {
                        ucAutoLookPKV.likeTextBox.Text = dbgrid.SelectedRow["znacka"].ToString();
                        // The whole grid row is kept in Tag, and bOK_Click reads the item code
                        // from it.
                        ucAutoLookPKV.likeTextBox.Tag = dbgrid.SelectedRow;
                        bOK.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// The first four columns are expected to be mark, name, unit and unit price. All other
        /// columns are hidden with zero width. GridParam elements are changed in place inside the
        /// array.
        /// </summary>
        private void getGridParams(ref frmDBGrid.GridParam[] pars)
        {
            // The loop sets every element, so no column keeps an unset caption, visibility or
            // width.
            for (int i = 0; i < pars.Length; i++)
            {
                switch (i)
                {
                    case 0: //"znacka"
                        pars[0].caption = StringResource.GetString("strOdpadyZnacka");
                        pars[0].visible = true;
                        pars[0].width = 100;
                        break;
                    case 1: //"nazev"
                        pars[1].caption = StringResource.GetString("strNazev");
                        pars[1].visible = true;
                        pars[1].width = 300;
                        break;
                    case 2: //"mj"
                        pars[2].caption = StringResource.GetString("strMJ");
                        pars[2].visible = true;
                        pars[2].width = 50;
                        break;
                    case 3: //"c_jednotky"
                        pars[3].caption = StringResource.GetString("strUnitPrice");
                        pars[3].visible = true;
                        pars[3].width = 100;
                        break;
                    default:
                        pars[i].caption = string.Empty;
                        pars[i].visible = false;
                        pars[i].width = 0;
                        break;
                }
            }
        }


        /// <summary>
        /// Also raised when code sets SelectedIndex or SelectedValue, for example from
        /// VratTypCiselnikuPodleTypuUzlu. A synced type therefore clears the picks just as a user
        /// change does.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox1.SelectedValue != null)
            {
                kodPKV = (int) comboBox1.SelectedValue;
                EnVisPravaStrana();
            }
        }

        /// <summary>
        /// Does nothing until a data base is selected (kodDZ &gt; 0). The catalogue dialog is
        /// created once and reused, and it opens on the current data base and type.
        /// </summary>
        private void bOtevriDZ_Click(object sender, EventArgs e)
        {
            if (kodDZ > 0)
            {
                if (cisDZ == null)
                {
                    cisDZ = new CiselnikDZ();
                }
                cisDZ.DzParent = kodDZ;

                // The current type code chooses the catalogue type. For example, kodPKV 4 opens it
                // on STROJE.
                cisDZ.DzTypCiselniku = VratTypUzluPodleTypuCiselniku(kodPKV);

                // The catalogue is shown as a dialog. Any result other than OK leaves every field
                // unchanged.
                DialogResult token = cisDZ.ShowDialog();
                if (DialogResult.OK == token)
                {
                    // The catalogue may come back with a different data base or type. The combo
                    // and the radio buttons are synced to what it returned, so kodPKV below
                    // matches the picked item.
                    kodDZ = (int) cisDZ.DzParent;
                    aspeDbComboSeznamDZ.SelectedValue = kodDZ;
                    kodPKVDZ = (int) cisDZ.DzKodX;

                    // Syncing the options raises their handlers, which clear the lookup text and
                    // disable OK. So this must run before the text is filled and OK is enabled
                    // below.
                    VratTypCiselnikuPodleTypuUzlu(cisDZ.DzTypCiselniku);
                    DataSet dszm = null;
                    switch (kodPKV)
                    {
                        // Each type code reads the mark and name from its own catalogue table,
                        // filtered by the picked item's code.
                        case 1:
                            // The filter is built as text. For example, kodPKVDZ 42 gives "kod
                            // =42".
                            dszm = akt_var.VratVlastnostiZTabulky("d_agregace",
                                                                  new string[] {"znacka", "nazev"},
                                                                  "kod =" + kodPKVDZ);
                            break;
                        case 2:
                            dszm = akt_var.VratVlastnostiZTabulky("d_hmoty",
                                                                  new string[] {"znacka", "nazev"},
                                                                  "kod =" + kodPKVDZ);
                            break;
                        case 3:
                            dszm = akt_var.VratVlastnostiZTabulky("d_profese",
                                                                  new string[] {"znacka", "nazev"},
                                                                  "kod =" + kodPKVDZ);
                            break;
                        case 4:
                            dszm = akt_var.VratVlastnostiZTabulky("d_stroje",
                                                                  new string[] {"znacka", "nazev"},
                                                                  "kod =" + kodPKVDZ);
                            break;
                        case 5:
                            dszm = akt_var.VratVlastnostiZTabulky("d_ostatni",
                                                                  new string[] {"znacka", "nazev"},
                                                                  "kod =" + kodPKVDZ);
                            break;
                        default:
                            // Unknown type codes end here, and OK stays disabled.
                            return;
                    }
                    // OK is enabled only when the picked item was found.
                    if (dszm != null && dszm.Tables.Count > 0 && dszm.Tables[0].Rows.Count > 0)
                    {
                        ucAutoLookDZ.likeTextBox.Text = DBHelper.VratString(dszm.Tables[0].Rows[0], "znacka", "");
                        bOK.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Maps type codes 1 to 5 to catalogue node types. Any other code gives 0.
        /// </summary>
        private TYP_UZLU VratTypUzluPodleTypuCiselniku(int kod)
        {
            // For example, code 3 gives PROFESE. The same codes also pick the tables read after
            // the catalogue closes.
            switch (kod)
            {
                case 1:
                    return TYP_UZLU.AGREGACE;
                case 2:
                    return TYP_UZLU.HMOTY;
                case 3:
                    return TYP_UZLU.PROFESE;
                case 4:
                    return TYP_UZLU.STROJE;
                case 5:
                    return TYP_UZLU.OSTATNI;
            }
            return 0;
        }

        /// <summary>
        /// Sets the radio buttons and the type combo to match a node type. Their handlers update
        /// kodPKV. The returned value is the argument unchanged.
        /// </summary>
        private TYP_UZLU VratTypCiselnikuPodleTypuUzlu(TYP_UZLU typ)
        {
            // Example: PROFESE checks the resource option and sets the combo to 3, and through
            // their handlers kodPKV ends at 3. A node type not listed here changes nothing.
            switch (typ)
            {
                case TYP_UZLU.AGREGACE:
                    rbZamenaAgregaci.Checked = true;
                    break;
                case TYP_UZLU.HMOTY:
                    rbZamenaPotrebou.Checked = true;
                    comboBox1.SelectedValue = 2;
                    break;
                case TYP_UZLU.PROFESE:
                    rbZamenaPotrebou.Checked = true;
                    comboBox1.SelectedValue = 3;
                    break;
                case TYP_UZLU.STROJE:
                    rbZamenaPotrebou.Checked = true;
                    comboBox1.SelectedValue = 4;
                    break;
                case TYP_UZLU.OSTATNI:
                    rbZamenaPotrebou.Checked = true;
                    comboBox1.SelectedValue = 5;
                    break;
            }
            return typ;
        }

        /// <summary>
        /// Builds the result from the source that is checked: the item row picked from the variant
        /// list, or the catalogue item given by kodPKVDZ and its type. Callers read it through
        /// _PolKalkRow and _Koeficient.
        /// </summary>
        private void bOK_Click(object sender, EventArgs e)
        {
            // The checked source option decides which pick is used, not the lookup used last. In
            // the variant branch, column 5 of the stored grid row is read by position, so the
            // variant item list must keep that column order.
            if (rbVarianta.Checked)
            {
                //plk Variannty                    
                polKalkRow =
                    akt_var.VratPolozkuKalkulace(
                        (int) (ucAutoLookPKV.likeTextBox.Tag as DataRow)[5]).Tables[0].Rows[0]; //[5] kod_pol_kalk         
            }
            else
            {
                //plk PKV              
                polKalkRow = akt_var.VratPolozkuDatZakladny(kodPKVDZ, kodPKV).Tables[0].Rows[0];
            }

            // If the text is not a number, the dialog stays open and koeficient keeps its value.
            // The field default of 1 only applies when OK is never pressed.
            decimal parsedKoef;
            // The item row is loaded before the coefficient is checked, so a bad coefficient keeps
            // the dialog open with polKalkRow already replaced. decimal.TryParse uses the current
            // culture, so the decimal separator follows the user's settings.
            if (!decimal.TryParse(c1TextBox1.Text, out parsedKoef))
            {
                // The designer gives the OK button DialogResult.OK. Resetting it to None keeps a
                // modal dialog open.
                DialogResult = DialogResult.None;
                c1TextBox1.Focus();
                return;
            }
            koeficient = parsedKoef;

            // DialogResult is already OK from the button, so Close keeps that result for the
            // caller.
            Close();
        }

        private void frmNahradaVybranychPotreb_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same steps as bOtevriDZ_Click. This is the handler wired to the data base lookup box.
        /// </summary>
        private void ucAutoLookKoef_OnThreeDotButtonClick(object sender)
        {
            if (kodDZ > 0)
            {
                if (cisDZ == null)
                {
                    cisDZ = new CiselnikDZ();
                }
                cisDZ.DzParent = kodDZ;

                cisDZ.DzTypCiselniku = VratTypUzluPodleTypuCiselniku(kodPKV);

                DialogResult token = cisDZ.ShowDialog();
                if (DialogResult.OK == token)
                {
                    kodDZ = (int) cisDZ.DzParent;
                    aspeDbComboSeznamDZ.SelectedValue = kodDZ;
                    kodPKVDZ = (int) cisDZ.DzKodX;

                    // As in bOtevriDZ_Click, the options are synced before the text is filled,
                    // because their handlers clear it and disable OK.
                    VratTypCiselnikuPodleTypuUzlu(cisDZ.DzTypCiselniku);
                    DataSet dszm = null;
                    switch (kodPKV)
                    {
                        case 1:
                            dszm = akt_var.VratVlastnostiZTabulky("d_agregace",
                                                                  new string[] {"znacka", "nazev"},
                                                                  "kod =" + kodPKVDZ);
                            break;
                        case 2:
                            dszm = akt_var.VratVlastnostiZTabulky("d_hmoty",
                                                                  new string[] {"znacka", "nazev"},
                                                                  "kod =" + kodPKVDZ);
                            break;
                        case 3:
                            dszm = akt_var.VratVlastnostiZTabulky("d_profese",
                                                                  new string[] {"znacka", "nazev"},
                                                                  "kod =" + kodPKVDZ);
                            break;
                        case 4:
                            dszm = akt_var.VratVlastnostiZTabulky("d_stroje",
                                                                  new string[] {"znacka", "nazev"},
                                                                  "kod =" + kodPKVDZ);
                            break;
                        case 5:
                            dszm = akt_var.VratVlastnostiZTabulky("d_ostatni",
                                                                  new string[] {"znacka", "nazev"},
                                                                  "kod =" + kodPKVDZ);
                            break;
                        default:
                            // Unknown type codes return here and leave OK as it was.
                            return;
                    }
                    if (dszm != null && dszm.Tables.Count > 0 && dszm.Tables[0].Rows.Count > 0)
                    {
                        ucAutoLookDZ.likeTextBox.Text = DBHelper.VratString(dszm.Tables[0].Rows[0], "znacka", "");
                        bOK.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as bPKV_Click. This is the handler wired to the variant item lookup box.
        /// </summary>
        private void ucAutoLookPKV_OnThreeDotButtonClick(object sender)
        {
            DataSet ds = akt_var.VratDataProZmenuPKV(kodZak, TYP_UZLU.VARIANTA, kodPKV, false);
            if (ds != null && ds.Tables.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                frmDBGrid.GridParam[] gridParams = new frmDBGrid.GridParam[dt.Columns.Count]
                    ;
                getGridParams(ref gridParams);

                using (frmDBGrid dbgrid = new frmDBGrid(dt, gridParams, "znacka"))
                {
                    dbgrid.Text = StringResource.GetString("strVyberPolozky");
                    if (dbgrid.ShowDialog() == DialogResult.OK)
                    {
                        ucAutoLookPKV.likeTextBox.Text = dbgrid.SelectedRow["znacka"].ToString();
                        ucAutoLookPKV.likeTextBox.Tag = dbgrid.SelectedRow;
                        bOK.Enabled = true;
                    }
                }
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The coefficient box shows three decimals ("#########0.000"), for example 1.000 or 2.500.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNahradaVybranychPotreb));
            this.rbZamenaPotrebou = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbZamenaAgregaci = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.rbDatovaZakladna = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbVarianta = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbVarianta = new AspeClient.SdileneCtrls.GALVOTO.comboTreeView();
            this.aspeDbComboSeznamDZ = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.bOK = new System.Windows.Forms.Button();
            this.bStorno = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.c1TextBox1 = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
            this.ucAutoLookDZ = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookPKV = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // rbZamenaPotrebou
            // 
            resources.ApplyResources(this.rbZamenaPotrebou, "rbZamenaPotrebou");
            this.errorProvider.SetError(this.rbZamenaPotrebou, resources.GetString("rbZamenaPotrebou.Error"));
            this.helpProvider.SetHelpKeyword(this.rbZamenaPotrebou, resources.GetString("rbZamenaPotrebou.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rbZamenaPotrebou, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rbZamenaPotrebou.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rbZamenaPotrebou, resources.GetString("rbZamenaPotrebou.HelpString"));
            this.errorProvider.SetIconAlignment(this.rbZamenaPotrebou, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbZamenaPotrebou.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbZamenaPotrebou, ((int)(resources.GetObject("rbZamenaPotrebou.IconPadding"))));
            this.rbZamenaPotrebou.Name = "rbZamenaPotrebou";
            this.rbZamenaPotrebou.TabStop = true;
            this.toolTip.SetToolTip(this.rbZamenaPotrebou, resources.GetString("rbZamenaPotrebou.ToolTip"));
            this.toolTip.SetToolTipTitle(this.rbZamenaPotrebou, resources.GetString("rbZamenaPotrebou.ToolTipTitle"));
            this.rbZamenaPotrebou.UseVisualStyleBackColor = true;
            this.rbZamenaPotrebou.CheckedChanged += new System.EventHandler(this.rbZamenaPotrebou_CheckedChanged);
            // 
            // rbZamenaAgregaci
            // 
            resources.ApplyResources(this.rbZamenaAgregaci, "rbZamenaAgregaci");
            this.errorProvider.SetError(this.rbZamenaAgregaci, resources.GetString("rbZamenaAgregaci.Error"));
            this.helpProvider.SetHelpKeyword(this.rbZamenaAgregaci, resources.GetString("rbZamenaAgregaci.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rbZamenaAgregaci, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rbZamenaAgregaci.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rbZamenaAgregaci, resources.GetString("rbZamenaAgregaci.HelpString"));
            this.errorProvider.SetIconAlignment(this.rbZamenaAgregaci, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbZamenaAgregaci.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbZamenaAgregaci, ((int)(resources.GetObject("rbZamenaAgregaci.IconPadding"))));
            this.rbZamenaAgregaci.Name = "rbZamenaAgregaci";
            this.rbZamenaAgregaci.TabStop = true;
            this.toolTip.SetToolTip(this.rbZamenaAgregaci, resources.GetString("rbZamenaAgregaci.ToolTip"));
            this.toolTip.SetToolTipTitle(this.rbZamenaAgregaci, resources.GetString("rbZamenaAgregaci.ToolTipTitle"));
            this.rbZamenaAgregaci.UseVisualStyleBackColor = true;
            this.rbZamenaAgregaci.CheckedChanged += new System.EventHandler(this.rbZamenaAgregaci_CheckedChanged);
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.comboBox1, resources.GetString("comboBox1.Error"));
            this.comboBox1.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.comboBox1, resources.GetString("comboBox1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.comboBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("comboBox1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.comboBox1, resources.GetString("comboBox1.HelpString"));
            this.errorProvider.SetIconAlignment(this.comboBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBox1, ((int)(resources.GetObject("comboBox1.IconPadding"))));
            this.comboBox1.Name = "comboBox1";
            this.toolTip.SetToolTip(this.comboBox1, resources.GetString("comboBox1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.comboBox1, resources.GetString("comboBox1.ToolTipTitle"));
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // rbDatovaZakladna
            // 
            resources.ApplyResources(this.rbDatovaZakladna, "rbDatovaZakladna");
            this.errorProvider.SetError(this.rbDatovaZakladna, resources.GetString("rbDatovaZakladna.Error"));
            this.helpProvider.SetHelpKeyword(this.rbDatovaZakladna, resources.GetString("rbDatovaZakladna.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rbDatovaZakladna, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rbDatovaZakladna.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rbDatovaZakladna, resources.GetString("rbDatovaZakladna.HelpString"));
            this.errorProvider.SetIconAlignment(this.rbDatovaZakladna, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbDatovaZakladna.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbDatovaZakladna, ((int)(resources.GetObject("rbDatovaZakladna.IconPadding"))));
            this.rbDatovaZakladna.Name = "rbDatovaZakladna";
            this.rbDatovaZakladna.TabStop = true;
            this.toolTip.SetToolTip(this.rbDatovaZakladna, resources.GetString("rbDatovaZakladna.ToolTip"));
            this.toolTip.SetToolTipTitle(this.rbDatovaZakladna, resources.GetString("rbDatovaZakladna.ToolTipTitle"));
            this.rbDatovaZakladna.UseVisualStyleBackColor = true;
            this.rbDatovaZakladna.CheckedChanged += new System.EventHandler(this.rbDatovaZakladna_CheckedChanged);
            // 
            // rbVarianta
            // 
            resources.ApplyResources(this.rbVarianta, "rbVarianta");
            this.errorProvider.SetError(this.rbVarianta, resources.GetString("rbVarianta.Error"));
            this.helpProvider.SetHelpKeyword(this.rbVarianta, resources.GetString("rbVarianta.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rbVarianta, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rbVarianta.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rbVarianta, resources.GetString("rbVarianta.HelpString"));
            this.errorProvider.SetIconAlignment(this.rbVarianta, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbVarianta.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbVarianta, ((int)(resources.GetObject("rbVarianta.IconPadding"))));
            this.rbVarianta.Name = "rbVarianta";
            this.rbVarianta.TabStop = true;
            this.toolTip.SetToolTip(this.rbVarianta, resources.GetString("rbVarianta.ToolTip"));
            this.toolTip.SetToolTipTitle(this.rbVarianta, resources.GetString("rbVarianta.ToolTipTitle"));
            this.rbVarianta.UseVisualStyleBackColor = true;
            this.rbVarianta.CheckedChanged += new System.EventHandler(this.rbVarianta_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.helpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.errorProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this.helpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
            this.errorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // cbVarianta
            // 
            resources.ApplyResources(this.cbVarianta, "cbVarianta");
            this.cbVarianta.DropDownHeight = 300;
            this.cbVarianta.DropDownWidth = 350;
            this.errorProvider.SetError(this.cbVarianta, resources.GetString("cbVarianta.Error"));
            this.helpProvider.SetHelpKeyword(this.cbVarianta, resources.GetString("cbVarianta.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.cbVarianta, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbVarianta.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.cbVarianta, resources.GetString("cbVarianta.HelpString"));
            this.errorProvider.SetIconAlignment(this.cbVarianta, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbVarianta.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cbVarianta, ((int)(resources.GetObject("cbVarianta.IconPadding"))));
            this.cbVarianta.Name = "cbVarianta";
            this.cbVarianta.SelectedNode = null;
            this.toolTip.SetToolTip(this.cbVarianta, resources.GetString("cbVarianta.ToolTip"));
            this.toolTip.SetToolTipTitle(this.cbVarianta, resources.GetString("cbVarianta.ToolTipTitle"));
            this.cbVarianta.BeforeSelect += new AspeClient.SdileneCtrls.GALVOTO.comboTreeView.dBeforeSelect(this.cbVarianta_BeforeSelect);
            this.cbVarianta.BeforeTreeExpand += new AspeClient.SdileneCtrls.GALVOTO.comboTreeView.dBeforeTreeExpand(this.cbVarianta_BeforeTreeExpand);
            this.cbVarianta.SelectedIndexChanged += new AspeClient.SdileneCtrls.GALVOTO.comboTreeView.dSelectedIndexChanged(this.cbVarianta_SelectedIndexChanged);
            // 
            // aspeDbComboSeznamDZ
            // 
            resources.ApplyResources(this.aspeDbComboSeznamDZ, "aspeDbComboSeznamDZ");
            this.aspeDbComboSeznamDZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.aspeDbComboSeznamDZ, resources.GetString("aspeDbComboSeznamDZ.Error"));
            this.aspeDbComboSeznamDZ.FormattingEnabled = true;
            this.helpProvider.SetHelpKeyword(this.aspeDbComboSeznamDZ, resources.GetString("aspeDbComboSeznamDZ.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.aspeDbComboSeznamDZ, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("aspeDbComboSeznamDZ.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.aspeDbComboSeznamDZ, resources.GetString("aspeDbComboSeznamDZ.HelpString"));
            this.errorProvider.SetIconAlignment(this.aspeDbComboSeznamDZ, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("aspeDbComboSeznamDZ.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.aspeDbComboSeznamDZ, ((int)(resources.GetObject("aspeDbComboSeznamDZ.IconPadding"))));
            this.aspeDbComboSeznamDZ.Name = "aspeDbComboSeznamDZ";
            this.toolTip.SetToolTip(this.aspeDbComboSeznamDZ, resources.GetString("aspeDbComboSeznamDZ.ToolTip"));
            this.toolTip.SetToolTipTitle(this.aspeDbComboSeznamDZ, resources.GetString("aspeDbComboSeznamDZ.ToolTipTitle"));
            this.aspeDbComboSeznamDZ.SelectedIndexChanged += new System.EventHandler(this.aspeDbComboSeznamDZ_SelectedIndexChanged);
            // 
            // bOK
            // 
            resources.ApplyResources(this.bOK, "bOK");
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.errorProvider.SetError(this.bOK, resources.GetString("bOK.Error"));
            this.helpProvider.SetHelpKeyword(this.bOK, resources.GetString("bOK.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.bOK, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bOK.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.bOK, resources.GetString("bOK.HelpString"));
            this.errorProvider.SetIconAlignment(this.bOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("bOK.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.bOK, ((int)(resources.GetObject("bOK.IconPadding"))));
            this.bOK.Name = "bOK";
            this.toolTip.SetToolTip(this.bOK, resources.GetString("bOK.ToolTip"));
            this.toolTip.SetToolTipTitle(this.bOK, resources.GetString("bOK.ToolTipTitle"));
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bStorno
            // 
            resources.ApplyResources(this.bStorno, "bStorno");
            this.errorProvider.SetError(this.bStorno, resources.GetString("bStorno.Error"));
            this.helpProvider.SetHelpKeyword(this.bStorno, resources.GetString("bStorno.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.bStorno, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bStorno.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.bStorno, resources.GetString("bStorno.HelpString"));
            this.errorProvider.SetIconAlignment(this.bStorno, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("bStorno.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.bStorno, ((int)(resources.GetObject("bStorno.IconPadding"))));
            this.bStorno.Name = "bStorno";
            this.toolTip.SetToolTip(this.bStorno, resources.GetString("bStorno.ToolTip"));
            this.toolTip.SetToolTipTitle(this.bStorno, resources.GetString("bStorno.ToolTipTitle"));
            this.bStorno.UseVisualStyleBackColor = true;
            this.bStorno.Click += new System.EventHandler(this.bStorno_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.aspeDbComboSeznamDZ);
            this.panel1.Controls.Add(this.cbVarianta);
            this.panel1.Controls.Add(this.rbDatovaZakladna);
            this.panel1.Controls.Add(this.rbVarianta);
            this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
            this.helpProvider.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
            this.panel1.Name = "panel1";
            this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.comboBox1);
            this.panel2.Controls.Add(this.rbZamenaPotrebou);
            this.panel2.Controls.Add(this.rbZamenaAgregaci);
            this.errorProvider.SetError(this.panel2, resources.GetString("panel2.Error"));
            this.helpProvider.SetHelpKeyword(this.panel2, resources.GetString("panel2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel2, resources.GetString("panel2.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel2, ((int)(resources.GetObject("panel2.IconPadding"))));
            this.panel2.Name = "panel2";
            this.toolTip.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // c1TextBox1
            // 
            this.c1TextBox1.AcceptsTab = false;
            resources.ApplyResources(this.c1TextBox1, "c1TextBox1");
            this.c1TextBox1.AllowDbNull = true;
            this.c1TextBox1.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.c1TextBox1.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.c1TextBox1.CaseSensitive = false;
            this.c1TextBox1.CopyWithLiterals = true;
            this.c1TextBox1.Culture = 0;
            this.c1TextBox1.CurrentTimeZone = true;
            this.c1TextBox1.CustomFormat = "#########0.000";
            this.c1TextBox1.DataSource = null;
            this.c1TextBox1.DataType = typeof(decimal);
            this.c1TextBox1.DateTimeInput = true;
            this.c1TextBox1.EditMask = null;
            this.c1TextBox1.EmptyAsNull = false;
            this.errorProvider.SetError(this.c1TextBox1, resources.GetString("c1TextBox1.Error"));
            this.c1TextBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.c1TextBox1.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.c1TextBox1.GMTOffset = System.TimeSpan.Parse("00:00:00");
            this.helpProvider.SetHelpKeyword(this.c1TextBox1, resources.GetString("c1TextBox1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1TextBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBox1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1TextBox1, resources.GetString("c1TextBox1.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1TextBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBox1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1TextBox1, ((int)(resources.GetObject("c1TextBox1.IconPadding"))));
            this.c1TextBox1.MaxLength = 32767;
            this.c1TextBox1.Multiline = false;
            this.c1TextBox1.Name = "c1TextBox1";
            this.c1TextBox1.NullText = "";
            this.c1TextBox1.PasswordChar = '\0';
            this.c1TextBox1.ReadOnly = false;
            this.c1TextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.helpProvider.SetShowHelp(this.c1TextBox1, ((bool)(resources.GetObject("c1TextBox1.ShowHelp"))));
            this.c1TextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip.SetToolTip(this.c1TextBox1, resources.GetString("c1TextBox1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1TextBox1, resources.GetString("c1TextBox1.ToolTipTitle"));
            this.c1TextBox1.TrimEnd = true;
            this.c1TextBox1.TrimStart = false;
            this.c1TextBox1.UserCultureOverride = true;
            this.c1TextBox1.Value = new decimal(new int[] { 1000, 0, 0, 196608 });
            this.c1TextBox1.WordWrap = true;
            // 
            // ucAutoLookDZ
            // 
            resources.ApplyResources(this.ucAutoLookDZ, "ucAutoLookDZ");
            this.ucAutoLookDZ.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.errorProvider.SetError(this.ucAutoLookDZ, resources.GetString("ucAutoLookDZ.Error"));
            this.ucAutoLookDZ.ExpressionFilter = null;
            this.ucAutoLookDZ.FirstBoxWidth = 0;
            this.helpProvider.SetHelpKeyword(this.ucAutoLookDZ, resources.GetString("ucAutoLookDZ.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucAutoLookDZ, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucAutoLookDZ.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucAutoLookDZ, resources.GetString("ucAutoLookDZ.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucAutoLookDZ, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucAutoLookDZ.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucAutoLookDZ, ((int)(resources.GetObject("ucAutoLookDZ.IconPadding"))));
            this.ucAutoLookDZ.Name = "ucAutoLookDZ";
            this.ucAutoLookDZ.ReadOnly = false;
            this.ucAutoLookDZ.SecondTextBoxVisible = true;
            this.ucAutoLookDZ.SecondTextExpression = "\"nazev\"";
            this.helpProvider.SetShowHelp(this.ucAutoLookDZ, ((bool)(resources.GetObject("ucAutoLookDZ.ShowHelp"))));
            this.toolTip.SetToolTip(this.ucAutoLookDZ, resources.GetString("ucAutoLookDZ.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ucAutoLookDZ, resources.GetString("ucAutoLookDZ.ToolTipTitle"));
            this.ucAutoLookDZ.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Uzivatelsky;
            this.ucAutoLookDZ.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookKoef_OnThreeDotButtonClick);
            // 
            // ucAutoLookPKV
            // 
            resources.ApplyResources(this.ucAutoLookPKV, "ucAutoLookPKV");
            this.ucAutoLookPKV.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.errorProvider.SetError(this.ucAutoLookPKV, resources.GetString("ucAutoLookPKV.Error"));
            this.ucAutoLookPKV.ExpressionFilter = null;
            this.ucAutoLookPKV.FirstBoxWidth = 0;
            this.helpProvider.SetHelpKeyword(this.ucAutoLookPKV, resources.GetString("ucAutoLookPKV.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucAutoLookPKV, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucAutoLookPKV.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucAutoLookPKV, resources.GetString("ucAutoLookPKV.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucAutoLookPKV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucAutoLookPKV.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucAutoLookPKV, ((int)(resources.GetObject("ucAutoLookPKV.IconPadding"))));
            this.ucAutoLookPKV.Name = "ucAutoLookPKV";
            this.ucAutoLookPKV.ReadOnly = false;
            this.ucAutoLookPKV.SecondTextBoxVisible = true;
            this.ucAutoLookPKV.SecondTextExpression = "\"nazev\"";
            this.helpProvider.SetShowHelp(this.ucAutoLookPKV, ((bool)(resources.GetObject("ucAutoLookPKV.ShowHelp"))));
            this.toolTip.SetToolTip(this.ucAutoLookPKV, resources.GetString("ucAutoLookPKV.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ucAutoLookPKV, resources.GetString("ucAutoLookPKV.ToolTipTitle"));
            this.ucAutoLookPKV.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Uzivatelsky;
            this.ucAutoLookPKV.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookPKV_OnThreeDotButtonClick);
            // 
            // frmNahradaVybranychPotreb
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ucAutoLookPKV);
            this.Controls.Add(this.ucAutoLookDZ);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.bStorno);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.c1TextBox1);
            this.Controls.Add(this.label2);
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "frmNahradaVybranychPotreb";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmNahradaVybranychPotreb_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TextBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
