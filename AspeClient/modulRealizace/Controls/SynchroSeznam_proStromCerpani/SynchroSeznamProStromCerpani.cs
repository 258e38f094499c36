/*
 * Shows a DataGridView whose rows follow, one for one, the visible nodes of the tree in hlavni (a
 * StromCerpani), and edits quantities and percentages for those nodes. VytvorGridD builds the grid
 * columns and a typed table "aspe" from an XML configuration. AktualizujGrid2 fetches the rows for
 * the visible nodes through var.DataProSynchroCerpani, binds them, formats the columns and fills
 * the progress column. ObarvitJedenRadekDataGridu then colors each row by node type and protocol
 * state. An edit runs through CellEnter, which records the old value and sets ReadOnly via
 * JeEditovatelne, then tb_KeyPress, which filters keys, then CellEndEdit, which applies the value,
 * checks it against the budget, updates the tree's cache tables and calls hlavni.NastavSynchroData
 * to redraw. The flags posledniRadek, zeSejvu, zadaval and mysi are shared by these handlers and
 * decide whether ending an edit redraws at once or leaves that to the caller.
 */
#define DEBUG   //  pro diagnostiku
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using AspeClient.modulAspe;
using AspeClient.modulAspe.Komponenty;
using System.Diagnostics;
using AspeClient.modulAspe.UzitecneTridy;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.Tools;

namespace AspeClient.modulRealizace.Controls.SynchroSeznam_proStromCerpani
{
    /// <summary>
    /// User control that pairs its grid with the tree in hlavni, so grid row i stands for the i-th
    /// visible tree node. Most members read or write the shared table Ds_grid, the column indices
    /// found by ReindexColumn2, and the cache tables that hlavni exposes (dtCachePolozkyRozpoctu,
    /// dtCacheZjistovaciProtokoly, dtCacheObjekty, dtCacheVarianta). hlavni and var must be set
    /// before data is loaded or any edit is made.
    /// </summary>
    public class SynchroSeznamProStromCerpani : AspeBaseControl
    {
        #region Win API
        /// <summary>
        /// Win32 GetScrollPos takes the window handle as an int here, so callers cast the tree's
        /// Handle to int before passing it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetScrollPos(int hWnd, int nBar);
        /// <summary>
        /// Win32 SetScrollPos moves only the scroll box of the chosen bar; it sends no scroll
        /// message, so the tree's content is not scrolled by this call alone.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);
        /// <summary>
        /// Scroll bar selectors for the two imported functions: 1 picks the vertical bar and 0 the
        /// horizontal bar.
        /// </summary>
        const int SB_VERT = 0x1;
        const int SB_HORZ = 0x0;
        #endregion
        #region Variables
        private DataGridView dataGridView1;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Configuration key under which VytvorGridD reads the grid layout XML and under which the
        /// Leave handler writes the updated layout back.
        /// </summary>
        private static string config = "SynchroSeznamCerpaniAspe1011032016";

        /// <summary>
        /// When true, a percentage typed on a protocol row or on an SD row is checked against the
        /// protocol's storno state in CellEndEdit: a positive value is refused for a storno
        /// protocol and a negative value for any other protocol.
        /// </summary>
        public bool RozlisovatStornoZP = false;
        /// <summary>
        /// When false, CellEndEdit puts back the old invoiced quantity whenever the new one would
        /// overdraw the budget quantity of the row.
        /// </summary>
        public bool PovolitPrecerpaniFakt = false;
        /// <summary>
        /// When false, CellEndEdit puts back the old performed quantity whenever the new one would
        /// overdraw the budget, and an invoiced edit on a pol15 row does not carry over into the
        /// performed quantity.
        /// </summary>
        public bool PovolitPrecerpaniProv = false;
        /// <summary>
        /// View over table "aspe" without delete or add. VytvorGridD binds the grid to it;
        /// AktualizujGrid2 later binds the grid straight to the fetched table instead.
        /// </summary>
        private DataView dvCerpani;
        private bool pravoZapisu = false;

        private bool RowChangeFlag = false;
        private string vracenyConfig;
        public TextBoxNewodCleanTextBox _myCleanEditor;
        /// <summary>
        /// List of tree nodes indexed by the index_radku values stored in grid rows;
        /// RefreshUpProPolozkuZP, VratViditelnyUzel, OsetritZmenuCenyJenvDS and
        /// PrepocetNaPolozceRozpoctu2 index into it.
        /// </summary>
        private ArrayList _nodes;
        private AspeClient.SdileneCtrls.TextBoxs.AspeListCheckBox mCheckedListBox;
        private TextBox editingBox;
        /// <summary>
        /// Value of the invoiced-quantity cell captured in CellEnter. CellEndEdit compares the new
        /// value against it and sets it to decimal.MinValue after an unchanged edit, so a stale
        /// copy cannot match a later value.
        /// </summary>
        private decimal puvFakt;
        /// <summary>
        /// Performed-quantity counterpart of puvFakt; CellEndEdit also uses it as the old value in
        /// the overdraw test and writes it back into the cell when overdraw is refused.
        /// </summary>
        private decimal puvProv;
        /// <summary>
        /// Percentage value captured in CellEnter; a refused percentage on an SD row puts its text
        /// into opravenyText.
        /// </summary>
        private decimal puvProc;

        /// <summary>
        /// DataSet whose table 0 holds the rows now shown, in grid order, so Ds_grid row r
        /// describes grid row r; coloring, editability checks and edits all read it by that index.
        /// </summary>
        private DataSet Ds_grid = new DataSet();
        /// <summary>
        /// Header texts of hidden columns. VytvorGridD fills it from the configuration and
        /// mCheckedListBox_ItemCheck keeps it in step with what the user shows or hides.
        /// </summary>
        private ArrayList schovane = new ArrayList();
        /// <summary>
        /// Second DataSet, read by RefreshUpProPolozkuZP, RefreshUpProZP,
        /// PrepocetNaPolozceZPjenVDS, OsetritZmenuCenyJenvDS, HromadneUkladaniPolozek and
        /// c1FlexGrid1_BeforeEdit; ZrusGrid clears its tables.
        /// </summary>
        private DataSet ds_grid = new DataSet();
        // sloupce a jejich sirky v gridu
        private ArrayList sloupce = new ArrayList();
        /// <summary>
        /// Map from TYP_UZLU to a list of MapovaniGridu entries, loaded from the "mapovani" section
        /// of the configuration.
        /// </summary>
        private SortedList mapovani = new SortedList();
        /// <summary>
        /// Loaded configuration document. upravConfig rewrites its width, visible and displayindex
        /// attributes in place, and the Leave handler saves its OuterXml under the key in config.
        /// </summary>
        private XmlDocument xmlDocConfig = new XmlDocument();
        /// <summary>
        /// Owning tree control. Almost every method dereferences it (its tree strom, its cache
        /// tables and its NastavSynchroData), so it must be assigned before AktualizujGrid2 or any
        /// edit runs.
        /// </summary>
        public StromCerpani hlavni = null;
        /// <summary>
        /// Grid column positions of the performed quantity, invoiced quantity and percentage
        /// columns. They stay -1 until ReindexColumn2 finds the columns by DataPropertyName, and
        /// the coloring code uses them directly as cell indices.
        /// </summary>
        private int iSloupecMnozstviProvedenoVObdobi = -1;
        private int iSloupecMnozstviFakturovanoVObdobi = -1;
        private int iSloupecPodilProc = -1;
        /// <summary>
        /// While true, dataGridView1_CurrentCellChanged does not pass grid selection on to the
        /// tree.
        /// </summary>
        private bool nesmim = false;
        /// <summary>
        /// True after a mouse press in the grid or focus on the editing text box, false after a
        /// navigation key. tb_Leave commits an edit from the mouse position only while it is true.
        /// </summary>
        private bool mysi = true;
        /// <summary>
        /// Set when the editing text box gets focus and cleared at the end of tb_Leave's mouse
        /// path. ProcessCmdKey and konciEditaci use it to decide whether an open edit must be ended
        /// before the tree selection moves.
        /// </summary>
        private bool zadaval = false;
        /// <summary>
        /// Set around explicit EndEdit calls so that CellEndEdit skips its own
        /// hlavni.NastavSynchroData; the caller then redraws once after the flag is cleared.
        /// </summary>
        private bool posledniRadek = false;
        private byte PocetDesMistCerpani = 2;
        private byte PocetDesMistOC = 2;
        /// <summary>
        /// Editovatelne, Editovatelne2 and EditovatelneTucne share one light yellow and mark
        /// editable cells; Normalni, ZP, PolozkaNeaktivni and NormalniTucne are all white. The gray
        /// fore color (195,195,195) painted on inactive rows also acts as a marker, because
        /// JeEditovatelne refuses editing in any cell drawn with it.
        /// </summary>
        private Color Editovatelne2 = Color.FromArgb(255, 255, 192);
        private Color ZP = Color.White;
        private Color Editovatelne = Color.FromArgb(255, 255, 192);
        private Color Normalni = Color.White;
        private Color PolozkaNeaktivni = Color.White;
        private Color NormalniTucne = Color.White;
        /// <summary>
        /// Back color given to the two cells beside the editable block of an overdrawn row.
        /// </summary>
        private Color PolozkaTucne = Color.FromArgb(240, 206, 211);
        private Color EditovatelneTucne = Color.FromArgb(255, 255, 192);
        private TreeNode nalezen = null;
        private DataTable tabulkySouctu = new DataTable();
        private DataTable OldZobrazovanaData = new DataTable();
        /// <summary>
        /// Variant object passed into AktualizujGrid2. It is used to fetch data and to persist
        /// quantity and percentage edits.
        /// </summary>
        private IVarianta var = null;
        /// <summary>
        /// Copy of the DataSet returned by the last fetch, handed back to DataProSynchroCerpani on
        /// the next fetch. smazCache sets it to null before any redraw that must not reuse it.
        /// </summary>
        private DataSet vystupni = null;
        private bool meziStovka = false;
        private bool byledit = false;
        private bool BylaZmena = false;
        public int Radek = 0;
        /// <summary>
        /// Next temporary code for an in-memory item. It starts at -1 and
        /// PrepocetNaPolozceRozpoctu2 decrements it after each use, so codes run -1, -2, -3;
        /// HromadneUkladaniPolozek later picks rows with kod below 0.
        /// </summary>
        private int newKod = -1;
        /// <summary>
        /// Result of hit-testing a left click inside the header band, stored by
        /// dataGridView1_MouseDown.
        /// </summary>
        private DataGridView.HitTestInfo myHitForDrag = null;
        /// <summary>
        /// Set to the previous text when CellEndEdit refuses a percentage because of the storno
        /// rule.
        /// </summary>
        private string opravenyText = "";
        /// <summary>
        /// Backing field of expandujuHromadne, true while CellEndEdit reloads the tree and expands
        /// it again.
        /// </summary>
        private bool hromadnyExpand = false;
        #endregion Variables
        #region Constructors, Destructors

        public event ExpandNode MyExpand;
        public event CollapseNode MyCollapse;
        public event ZmenFormatNode MyZmenaNode;
        public event ZmenFormatNode2 MyZmenaNode2;
        public event RozklikniNode MyDoubleClick;
        

        /// <summary>
        /// Builds the designer controls and wires the double-click handler.
        /// </summary>
        public SynchroSeznamProStromCerpani()
        {
            InitializeComponent();
            dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(dataGridView1_CellDoubleClick);
           
            
            // When the control's site gives no IDesignerHost service, the DataView is created and
            // the grid's Leave event is wired; VytvorGridD assigns dvCerpani.Table, so it needs
            // this branch to have run.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                dvCerpani = new DataView();
                dvCerpani.AllowDelete = false;
                dvCerpani.AllowNew = false;
                dataGridView1.Leave += new EventHandler(dataGridView1_Leave);
            }
            }



        /// <summary>
        /// Rebuilds the list of visible nodes through hlavni.VytvorSeznamJenUzlu on every call and
        /// returns the entry at the grid row index, which relies on grid row i matching list entry
        /// i. An index past the end of the list throws ArgumentOutOfRangeException from ArrayList.
        /// </summary>
        private TreeNode NajitUzelPodleRadku(int radek)
        {
            TreeNode nalezen = null;
            ArrayList plnyZoznam = hlavni.VytvorSeznamJenUzlu();
            nalezen = (TreeNode)plnyZoznam[radek];
           
            return nalezen;
        }

        /// <summary>
        /// Double-clicking a data row toggles its tree node. A double click on a cell in edit mode
        /// only cancels that edit and stops.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.CurrentCell.IsInEditMode)
            {
                dataGridView1.CancelEdit();
                return;
            }
            // Clears the cached fetch result first so that the redraw after expanding or
            // collapsing fetches fresh data.
            smazCache();
            // Row index -1 is the header row, which has no tree node.
            if (e.RowIndex == -1) return;
            TreeNode rozkliknutej = NajitUzelPodleRadku(e.RowIndex);
            if (!rozkliknutej.IsExpanded)
            {
                rozkliknutej.Expand();
            }
            else
            {
                // CellEndEdit is detached while the node collapses so that an edit ended as a side
                // effect is not processed; the finally block attaches it again even if Collapse
                // throws.
                try
                {
                    dataGridView1.CellEndEdit -= new DataGridViewCellEventHandler(dataGridView1_CellEndEdit);
                    rozkliknutej.Collapse();
                }
                finally
                {
                    dataGridView1.CellEndEdit += new DataGridViewCellEventHandler(dataGridView1_CellEndEdit);
                }
                // Only the collapse path asks hlavni to refresh after scrolling; the expand path
                // leaves the redraw to what Expand sets off.
                hlavni.AktualizujPoSkonceniSkrolu();
            }
        }
        /// <summary>
        /// Leaving the grid commits any open edit through konciNaSave.
        /// </summary>
        void dataGridView1_Leave(object sender, EventArgs e)
        {
            konciNaSave();
        }
        void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Sets the horizontal position from X and the vertical position from Y of scrollPosition,
        /// redrawing each bar.
        /// </summary>
        private void SetTreeViewScrollPos(TreeViewScroll treeView, Point scrollPosition)
        {
            SetScrollPos(treeView.Handle, SB_HORZ, scrollPosition.X, true);
            SetScrollPos(treeView.Handle, SB_VERT, scrollPosition.Y, true);
        }

        /// <summary>
        /// Returns the tree's horizontal scroll position as X and its vertical position as Y.
        /// </summary>
        private Point GetTreeViewScrollPos(TreeViewScroll treeView)
        {
            return new Point(GetScrollPos((int)treeView.Handle, SB_HORZ), GetScrollPos((int)treeView.Handle, SB_VERT));
        }

        /// <summary>
        /// Pastes a single column of numbers from the clipboard downwards from the current cell,
        /// one line per row.
        /// </summary>
        private void Paste()
        {
            string text = Clipboard.GetText(TextDataFormat.Text);
            // Text holding a tab came from more than one column and is ignored as a whole.
            if (text.Contains("\t")) return;

            // Splits on CRLF, so a trailing line break yields a final empty string, which fails to
            // parse and is skipped.
            string[] radky = text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            decimal hodnota;
            DataGridViewCell bunka = dataGridView1.CurrentCell;
            for (int i = 0; i < radky.Length; i++)
            {
                // Stops when the current cell sits on the last row, so the last row never receives
                // a pasted value. Example: 5 rows, paste starting at row 3 — row 3 is written, the
                // cell moves to row 4, then 5 <= 4 + 1 ends the loop. Leaving here also skips the
                // cache clear and redraw at the end.
                if (dataGridView1.Rows.Count <= bunka.RowIndex + 1) return;
                // Spaces are removed before parsing, so "1 234" becomes 1234; parsing uses the
                // current culture's decimal separator. A line that does not parse leaves the
                // current cell where it is.
                if (decimal.TryParse(radky[i].Trim().Replace(" ", ""), out hodnota))
                {
                    // A value is written only when the cell passes JeEditovatelne; a refused cell
                    // is not skipped over, so the following lines are tried on the same cell
                    // again.
                    if (JeEditovatelne(bunka.RowIndex, bunka.ColumnIndex))
                    {
                        // Setting Value from code does not start or end an edit, so CellEndEdit
                        // does not run; the two helpers below apply the value to Ds_grid and the
                        // caches without CellEndEdit's overdraw checks.
                        bunka.Value = hodnota;
                        if (bunka.ColumnIndex == iSloupecMnozstviFakturovanoVObdobi) vlozCerpaniNaPRiZP();
                        else if (bunka.ColumnIndex == iSloupecMnozstviProvedenoVObdobi) vlozProvedenoNaPRiPZ();
                        // Moves to the same column one row down and continues from that cell.
                        dataGridView1.CurrentCell = dataGridView1.Rows[bunka.RowIndex + 1].Cells[bunka.ColumnIndex];
                        bunka = dataGridView1.CurrentCell;
                    }
                }
            }
            // One cache clear and one redraw for the whole paste instead of one per line.
            posledniRadek = false;
            smazCache();
            hlavni.NastavSynchroData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

   
        /// <summary>
        /// Builds the grid from the XML configuration under config: one text column per "grid"
        /// child, a typed DataColumn in table "aspe" for each, extra hidden helper columns, the
        /// progress column, then visibility and display order.
        /// </summary>
        public void VytvorGridD()
        {
     
            dataGridView1.MultiSelect = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect; 
           dataGridView1.DataError += dataGridView1_DataError;
            dataGridView1.AllowUserToOrderColumns = true;
            dataGridView1.RowTemplate.Height = 24;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.AllowUserToAddRows = false;
            pravoZapisu = GlobalObj.PravoZapisu;
            XmlElement xmlRoot;
            XmlNodeList xmlNodesList, xmlNodesList2;
            XmlNode xmlNode;
            DataGridTableStyle myStyle;
            ArrayList atr = new ArrayList();
            sloupce.Clear();
            mapovani.Clear();
            // Columns are created by hand below, so the helper table columns added after binding
            // get no grid column.
            dataGridView1.AutoGenerateColumns = false;
            //hlavni grid
            vracenyConfig = Konfigurace.VratKonfiguraci(config, true).ToString();
            
            if (vracenyConfig == null) throw new Exception(StringResource.GetString("strMissingEntryWithConfiguration") + config);
            // LoadXml throws XmlException when the configuration text is not well-formed XML.
            xmlDocConfig.LoadXml(vracenyConfig);
            xmlRoot = xmlDocConfig.DocumentElement;
            // Only the first "grid" element is read; its direct children describe the columns in
            // order.
            xmlNodesList = xmlRoot.GetElementsByTagName("grid");
            // Maps each column's displayindex attribute text to its name, applied as display order
            // at the end of the method.
            Hashtable SorteredValues = new Hashtable();
            if ((xmlNodesList != null) && (xmlNodesList.Count > 0))
            {
                xmlNode = xmlNodesList.Item(0);
                foreach (XmlElement nn in xmlNode.ChildNodes)
                {
                    try
                    {
                        // Hashtable.Add throws on a duplicate key; catching ArgumentException
                        // keeps the first column that claimed a display index and drops the later
                        // ones.
                        SorteredValues.Add(nn.Attributes["displayindex"].Value, nn.Attributes["name"].Value);
                    }
                    catch (ArgumentException){ }
                 
                    SloupecGridu sl = new SloupecGridu();
                    sl.id = nn.Attributes["name"].Value;
                    sl.DataType = nn.Attributes["typ"].Value;
                    // Width must be an integer string, or Convert.ToInt32 throws FormatException.
                    sl.width = Convert.ToInt32(nn.Attributes["width"].Value);

                    // align must be a HorizontalAlignment name (Left, Right or Center); Enum.Parse
                    // is case-sensitive here and throws on any other text.
                    sl.align = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), nn.Attributes["align"].Value);
                    // The caption is the localized text looked up by the element's inner text.
                    sl.nazev_sloupce = string.Format(AspeClient.SdileneCtrls.MR.XGrid.GetLocalizedColumnCaption(nn.InnerText));

                    // visible is optional; without it the column stays visible because only
                    // columns listed in schovane are hidden below.
                    if (nn.HasAttribute("visible"))
                    {
                        sl.viditelny = Convert.ToBoolean(nn.Attributes["visible"].Value);
                        // schovane stores the inner text, and the hiding loop below compares it
                        // with each column's HeaderText, which holds the localized caption.
                        if (!sl.viditelny) schovane.Add(nn.InnerText);
                    }
                    sloupce.Add(sl);
                }
           
                // ted nacist mapovani
                xmlNodesList = xmlRoot.GetElementsByTagName("mapovani");
                // Only the first "mapovani" element is read; each child gives a node type and its
                // sloupec entries.
                xmlNode = xmlNodesList.Item(0);
                if ((xmlNodesList != null) && (xmlNodesList.Count > 0))
                {
                    foreach (XmlElement nn in xmlNode.ChildNodes)
                    {
                        // The typ attribute is an integer cast to TYP_UZLU.
                        TYP_UZLU typ_uzlu = (TYP_UZLU)Convert.ToInt32(nn.Attributes["typ"].Value);
                        atr = new ArrayList();
                        xmlNodesList2 = nn.GetElementsByTagName("sloupec");
                        if ((xmlNodesList2 != null) && (xmlNodesList2.Count > 0))
                        {
                            foreach (XmlNode o in xmlNodesList2)
                            {
                                MapovaniGridu mg = new MapovaniGridu();
                                mg.id = o.Attributes["name"].Value;
                                mg.pole = o.InnerText;
                                atr.Add(mg);
                            }
                        }
                        // SortedList.Add throws ArgumentException when two entries give the same
                        // typ.
                        mapovani.Add((TYP_UZLU)typ_uzlu, atr);
                    }
                }

                // Resets Ds_grid to a single empty table "aspe" before its columns are defined.
                Ds_grid.Clear();
                Ds_grid.Tables.Clear();
                Ds_grid.Tables.Add("aspe");
                myStyle = new DataGridTableStyle();
                myStyle.MappingName = "cerpani";

                dataGridView1.Columns.Clear();

                dataGridView1.Columns.Clear();

            
                // Name and DataPropertyName both equal the configured id, so FindColumnByName (by
                // DataPropertyName) and the name-based hiding below both find the column.
                foreach (SloupecGridu sl in sloupce)
                {
                    DataGridViewTextBoxColumn sloupec = new DataGridViewTextBoxColumn();
                    sloupec.DataPropertyName = sl.id;

                    sloupec.Name = sl.id;
                    sloupec.Width = sl.width;
                    sloupec.HeaderText = sl.nazev_sloupce;
                    if (sl.align == HorizontalAlignment.Center) sloupec.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    if (sl.align == HorizontalAlignment.Left) sloupec.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    if (sl.align == HorizontalAlignment.Right) sloupec.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridView1.Columns.Add(sloupec);

                }

                dataGridView1.RowHeadersVisible = false;
                // Whole-grid read-only without write right; cell-level ReadOnly is still set again
                // on every CellEnter.
                dataGridView1.ReadOnly =!AspeClient.modulAspe.GlobalObj.PravoZapisu;
    

                foreach (SloupecGridu sl in sloupce)
                {
                   
                    DataColumn tmp = new DataColumn();
                    tmp.ColumnName = sl.id;
                    tmp.Caption = sl.nazev_sloupce;
                    // typ must name a type Type.GetType can resolve from its string, for example
                    // System.Decimal or System.Int32.
                    tmp.DataType = System.Type.GetType(sl.DataType);
                    Ds_grid.Tables["aspe"].Columns.Add(tmp);

                }

                // The grid is bound before the helper columns are added; with AutoGenerateColumns
                // off, those columns stay in the table only.
                dvCerpani.Table = Ds_grid.Tables["aspe"];
                dataGridView1.DataSource = dvCerpani;
               

                // Helper columns kod, typ_uzlu, k_zjist_protokol, index_radku, k_polozka,
                // k_vyr_fak and typ_skupina_nadr carry node identity, type, owning protocol,
                // position in the visible-node list, budget item code and an equalizing flag; the
                // coloring and editing code reads them by these names.
                DataColumn pom = new DataColumn();
                pom.ColumnName = "kod";
                pom.DataType = typeof(Int32);
                Ds_grid.Tables["aspe"].Columns.Add(pom);

                pom = new DataColumn();
                pom.ColumnName = "typ_uzlu";
                pom.DataType = typeof(Int32);
                Ds_grid.Tables["aspe"].Columns.Add(pom);

                pom = new DataColumn();
                pom.ColumnName = "k_zjist_protokol";
                pom.DataType = typeof(Int32);
                // A row without a protocol keeps DBNull here; code that reads k_zjist_protokol
                // checks for DBNull before using it.
                pom.DefaultValue = DBNull.Value;
                Ds_grid.Tables["aspe"].Columns.Add(pom);

                pom = new DataColumn();
                pom.ColumnName = "index_radku";
                pom.DataType = typeof(Int32);
                Ds_grid.Tables["aspe"].Columns.Add(pom);

                pom = new DataColumn();
                pom.ColumnName = "k_polozka";
                pom.DataType = typeof(Int32);
                Ds_grid.Tables["aspe"].Columns.Add(pom);

                pom = new DataColumn();
                pom.ColumnName = "k_vyr_fak";
                pom.DataType = typeof(bool);
                Ds_grid.Tables["aspe"].Columns.Add(pom);
                Ds_grid.Tables["aspe"].Columns.Add("typ_skupina_nadr", typeof(int));

                //pridani sloupce s progress barem
                var prog = new DataGridViewProgressColumn();
                // The progress column is unbound and has no table column; AktualizujGrid2 writes a
                // value into each of its cells.
                prog.Name = "progress";
                prog.HeaderText = StringResource.GetString("strProcenta");
                prog.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns.Add(prog);

                // skryty sloupec s razitky
                pom = new DataColumn();
                pom.ColumnName = "razitko";
                pom.DataType = typeof(Boolean);
                Ds_grid.Tables["aspe"].Columns.Add(pom);
                // Hides technical columns by Name, then any column whose header text is in
                // schovane.
                foreach (DataGridViewColumn col in dataGridView1.Columns)
                {
                    if (col.Name == "check" || col.Name == "kod" || col.Name == "typ_uzlu" || col.Name == "k_zjist_protokol"
                        || col.Name == "index_radku" || col.Name == "k_polozka" || col.Name == "k_vyr_fak"
                        || col.Name == "typ_skupina_nadr" || col.Name == "podil_procent_cerp_mn_na_celk"|| col.Name == "razitko")
                    {
                        col.Visible = false;
                    }

                    foreach (string sch in schovane)
                    {
                        if (col.HeaderText == sch)
                        {
                            col.Visible = false;
                        }
                    }
                }
            }

            // Applies display order by trying keys "0", "1", … up to the number of stored entries
            // minus one. Keys are compared as text, so "01" never matches; with displayindex
            // values 0, 1 and 5, only 0 and 1 are applied, because the loop ends at 2.
            for (int i = 0; i < SorteredValues.Count; i++)
            {
                DataGridViewColumn col = null;
                try
                {
                    if (SorteredValues.ContainsKey(i.ToString()))
                    {
                        // A name without a matching column gives null from FindColumnByName and is
                        // skipped below.
                        col = this.FindColumnByName(SorteredValues[i.ToString()].ToString());
                    }
                }
                catch (ArgumentNullException) { }
                if (col != null)
                {
                    col.DisplayIndex = i;
                }
            }

        }

        /// <summary>
        /// Linear search by DataPropertyName returning the first match or null; the unbound
        /// progress column has an empty DataPropertyName and is never found by a configured name.
        /// </summary>
        private DataGridViewColumn FindColumnByName(string name)
        {
            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                if (col.DataPropertyName == name)
                {
                    return col;
                }
            }
         return null;
        }

        /// <summary>
        /// Handling DataError replaces the grid's default error dialog with one debug line;
        /// Debug.WriteLine stays in the build because DEBUG is defined at the top of the file.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Debug.WriteLine(e.RowIndex + ". řádek má dataerror");
        }
        /// <summary>
        /// Designer setup: the grid fills the control, and KeyDown, CellEndEdit, CellEnter,
        /// CellValidating, EditingControlShowing, SelectionChanged and MouseDown are wired, with
        /// SelectionChanged going to dataGridView1_CurrentCellChanged. errorProvider and toolTip
        /// are inherited members.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeight = 34;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(599, 444);
            this.dataGridView1.TabIndex = 1;
            this.toolTip.SetToolTipTitle(this.dataGridView1, "");
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_CurrentCellChanged);
            this.dataGridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDown);
            // 
            // SynchroSeznamProStromCerpani
            // 
            this.Controls.Add(this.dataGridView1);
            this.Name = "SynchroSeznamProStromCerpani";
            this.Size = new System.Drawing.Size(599, 444);
            this.toolTip.SetToolTipTitle(this, "");
            this.Leave += new System.EventHandler(this.SynchroSeznamProStromCerpani_Leave);
            this.Resize += new System.EventHandler(this.SynchroSeznamProStromCerpani_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Ctrl+V runs the single-column paste.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
            {
                Paste();
            }
        }

        /// <summary>
        /// Ends editing and redraws. When the user is not typing, EndEdit runs with posledniRadek
        /// set so CellEndEdit does not redraw on its own; when skok is true, the tree selection
        /// first moves to the next visible node.
        /// </summary>
        void konciEditaci(bool skok)
         {
             if (!zadaval)
             {
                 posledniRadek = true;
                 dataGridView1.EndEdit();
                 posledniRadek = false;
             }
                 if (skok)   {
                    hlavni.strom.SelectedNode = hlavni.strom.SelectedNode.NextVisibleNode;
                 }
                hlavni.NastavSynchroData();
         }
        #endregion Constructors, Destructors

        /// <summary>
        /// Up on the first row, and Down or Return on the row at index Rows.Count - 2, move the
        /// tree selection instead of the grid cell and redraw; the key is then swallowed by
        /// returning true. Example: with 10 rows, Down on row 8 selects the next visible tree node.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Up:
                    // Keyboard navigation clears mysi, so tb_Leave will not commit based on where
                    // the mouse is.
                    mysi = false;
                    if (dataGridView1.CurrentCell.RowIndex == 0)
                    {
              
                        // When no edit text box has focus there is nothing to commit, so only the
                        // tree selection moves.
                        if (!zadaval)
                        {
                            hlavni.strom.SelectedNode = hlavni.strom.SelectedNode.PrevVisibleNode;
                            hlavni.NastavSynchroData();
                        }
                        else
                        {
                            // With an open edit, EndEdit runs with posledniRadek set so
                            // CellEndEdit skips its redraw; NastavSynchroData redraws once after
                            // the selection moves.
                            posledniRadek = true;
                            dataGridView1.EndEdit();
                            posledniRadek = false;
                            hlavni.strom.SelectedNode = hlavni.strom.SelectedNode.PrevVisibleNode;
                            hlavni.NastavSynchroData();
                        }
 


                        return true;
                    }
                    break;
                case Keys.Down:
              
                     mysi = false;
                     if (dataGridView1.CurrentCell.RowIndex == (dataGridView1.Rows.Count - 2))
                    {
               
                        if (!zadaval)
                        {
                            hlavni.strom.SelectedNode = hlavni.strom.SelectedNode.NextVisibleNode;
                            hlavni.NastavSynchroData();
                        }
                        else
                        {
                                posledniRadek = true;
                                dataGridView1.EndEdit();
                                posledniRadek = false;
                            hlavni.strom.SelectedNode = hlavni.strom.SelectedNode.NextVisibleNode;
                            hlavni.NastavSynchroData();
                        }


                        return true;
                    }
                    break;
                case Keys.Return:
                    mysi = false;
                    if (dataGridView1.CurrentCell.RowIndex == (dataGridView1.Rows.Count - 2))
                    {
   
                        if (!zadaval)
                        {
                            hlavni.strom.SelectedNode = hlavni.strom.SelectedNode.NextVisibleNode;
                            hlavni.NastavSynchroData();
                        }
                        else
                        {
                                posledniRadek = true;
                                dataGridView1.EndEdit();
                                posledniRadek = false;
                            hlavni.strom.SelectedNode = hlavni.strom.SelectedNode.NextVisibleNode;
                            hlavni.NastavSynchroData();
                        }

                        return true;
                    }
                    break;
                case Keys.Tab:
                    mysi = false;
                    break;
                case Keys.Left:
                    mysi = false;
                    break;
                case Keys.Right:
                    mysi = false;
                    break;
                // Escape sets zeSejvu before cancelling, so the tb_Leave raised as the editor
                // closes skips its mouse-based commit and resets the flag.
                case Keys.Escape:
                    zeSejvu = true;
                    dataGridView1.CancelEdit();
                    break;
                   
            }

            return base.ProcessCmdKey(ref msg, keyData);

        }
        /// <summary>
        /// Clears only the tables of ds_grid; Ds_grid, which the grid's rows mirror, is untouched.
        /// </summary>
        public void ZrusGrid()
        {
            ds_grid.Tables.Clear();
        }
        /// <summary>
        /// Finds the three editable columns by DataPropertyName and stores their position in the
        /// Columns collection, which is not their display index. A column that is not found leaves
        /// the previous value in place.
        /// </summary>
        public void ReindexColumn2()
        {

            for (int col = 0; col < dataGridView1.Columns.Count; col++)
            {
                if (dataGridView1.Columns[col].DataPropertyName == "mn_provedeno_obdobi")
                {
                    iSloupecMnozstviProvedenoVObdobi = col;
                }
                if (dataGridView1.Columns[col].DataPropertyName == "mn_fakturovano_obdobi")
                {
                    iSloupecMnozstviFakturovanoVObdobi = col;
                }
                if (dataGridView1.Columns[col].DataPropertyName == "podil_procenta_cerpani")
                {
                    iSloupecPodilProc = col;
                }
            }

        }

        /// <summary>
        /// Walks from hlavni.strom.TopNode through at most VisibleCount nodes and returns the
        /// offset of the first node whose IsSelected is true; it returns 0 when none within that
        /// window is selected or the list of visible nodes ends. Example: TopNode A, then B
        /// selected gives 1, used as the grid row of the selection.
        /// </summary>
        private int TheIndexOf(TreeNode tn, TreeViewScroll treeView1)
        {
            TreeNode nd = hlavni.strom.TopNode;

            for (int i = 0; i < hlavni.strom.VisibleCount; i++)
            {
                if (nd.IsSelected)
                {
                    return i;
                }
                if (nd.NextVisibleNode != null)
                    nd = nd.NextVisibleNode;
                else
                    return 0;
            }
            return 0;
        }

        /// <summary>
        /// Recolors every row, then paints the row of the selected tree node with the selection
        /// color and selects the cell in the column of the first selected cell if that cell is
        /// visible. At least one selected cell must exist, since SelectedCells[0] is read.
        /// </summary>
        public void ObarvitFlexiGrid2()
        {

            // Column indices are found again first because the coloring code uses them as cell
            // indices.
            ReindexColumn2();

            for (int radekFlexiGridu = 0; radekFlexiGridu < dataGridView1.Rows.Count; radekFlexiGridu++)
            {
                ObarvitJedenRadekDataGridu(radekFlexiGridu);
            }
            int indexRadku = TheIndexOf(hlavni.strom.SelectedNode, hlavni.strom);

            for (int i = 0; i < dataGridView1.Columns.Count; i++)
                dataGridView1.Rows[indexRadku].Cells[i].Style.BackColor = SdileneObjekty.AspeColors.Ostani.SelectedBackColor;

            
            if (dataGridView1.Rows[indexRadku].Cells[dataGridView1.SelectedCells[0].ColumnIndex].Visible)
                dataGridView1.Rows[indexRadku].Cells[dataGridView1.SelectedCells[0].ColumnIndex].Selected = true;

        }

        /// <summary>
        /// Sets back color, fore color, font and, for percentage cells, the Tag "edit" for grid row
        /// r, based on the row's typ_uzlu in Ds_grid and on the cached budget items and protocols.
        /// Styles are set per cell and persist, so a branch that paints nothing leaves the colors
        /// from the previous pass.
        /// </summary>
        public void ObarvitJedenRadekDataGridu(int r)
        {
            // An empty table means no rows to color.
            if (Ds_grid.Tables[0].Rows.Count == 0) return;
            int typUzlu;

            // typ_uzlu DBNull counts as type 0 and is colored like a variant row.
            if (Ds_grid.Tables[0].Rows[r]["typ_uzlu"] == DBNull.Value)
                typUzlu = 0;
            else
                typUzlu = Convert.ToInt32(Ds_grid.Tables[0].Rows[r]["typ_uzlu"]);

            // Type 14 rows are drawn in the node color with the tree's font; only their percentage
            // cell gets the editable color and the "edit" tag.
            if (typUzlu == 14) // stavebni dil
            {
               for (int j = 0; j < dataGridView1.Columns.Count; j++)
               {
                    dataGridView1.Rows[r].Cells[j].Style.BackColor = SdileneObjekty.AspeColors.StavebniDil.BackColor;
                    dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                    dataGridView1.Rows[r].Cells[j].Style.ForeColor = Color.Black;
                    if (j == iSloupecPodilProc)
                    {
                        dataGridView1.Rows[r].Cells[j].Style.BackColor = Editovatelne2;
                        dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                        dataGridView1.Rows[r].Cells[j].Tag = "edit";
                    }
                }
            }
            if (typUzlu == 11) // varianta
            {
                for (int j = 0; j < dataGridView1.Columns.Count; j++)
                {
                    dataGridView1.Rows[r].Cells[j].Style.BackColor = SdileneObjekty.AspeColors.Varinata.BackColor;
                    dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                    dataGridView1.Rows[r].Cells[j].Style.ForeColor = Color.Black;
                }
            }
            if (typUzlu == 0) // Popis Variantu
            {
                for (int j = 0; j < dataGridView1.Columns.Count; j++)
                {
                    dataGridView1.Rows[r].Cells[j].Style.BackColor = SdileneObjekty.AspeColors.Varinata.BackColor;
                    dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                    dataGridView1.Rows[r].Cells[j].Style.ForeColor = Color.Black;
                }
            }
            // Object rows: every cell in the object color, black text, tree font.
            if (typUzlu == 12) // objekt
            {
                for (int j = 0; j < dataGridView1.Columns.Count; j++)
                {
                    dataGridView1.Rows[r].Cells[j].Style.BackColor = SdileneObjekty.AspeColors.Objekt.BackColor;
                    dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                    dataGridView1.Rows[r].Cells[j].Style.ForeColor = Color.Black;
                }
            }

            //zjistovaci protokol
            if (typUzlu == 24)
            {
                // Protocol rows: only the percentage cell can become editable; every other cell is
                // plain white. The cell is editable when k_vyr_fak is a false boolean and some
                // later row of type pol15, pol25 or SD carries the same k_zjist_protokol.
                for (int j = 0; j < dataGridView1.Columns.Count; j++)
                {
                    if (j == iSloupecPodilProc)
                    {
                        if (Ds_grid.Tables[0].Rows[r]["k_vyr_fak"] is Boolean)
                        {
                            if (!(bool)Ds_grid.Tables[0].Rows[r]["k_vyr_fak"]) // neni vyrovnavaci ZP
                            {
                                bool maPolozkyZP = false;
                                int iRadek = r + 1;



                                // The search runs to the end of the table and does not stop at the
                                // next protocol row; it ends at the first item with a matching
                                // protocol code.
                                while (iRadek < Ds_grid.Tables[0].Rows.Count)
                                {
                                    if ((TYP_UZLU)Ds_grid.Tables[0].Rows[iRadek]["typ_uzlu"] == TYP_UZLU.pol15 ||
                                        (TYP_UZLU)Ds_grid.Tables[0].Rows[iRadek]["typ_uzlu"] == TYP_UZLU.pol25 ||
                                        (TYP_UZLU)Ds_grid.Tables[0].Rows[iRadek]["typ_uzlu"] == TYP_UZLU.SD)
                                    {
                                        // Both protocol codes must be present; a DBNull on either
                                        // side counts as no match.
                                        if (Ds_grid.Tables[0].Rows[r]["k_zjist_protokol"] != DBNull.Value && Ds_grid.Tables[0].Rows[iRadek]["k_zjist_protokol"] != DBNull.Value)
                                        {
                                            if ((int)Ds_grid.Tables[0].Rows[iRadek]["k_zjist_protokol"] == (int)Ds_grid.Tables[0].Rows[r]["k_zjist_protokol"])
                                            {
                                                maPolozkyZP = true;
                                                break;
                                            }
                                        }
                                    }
                                    iRadek++;
                                }

                                if (maPolozkyZP)
                                {
                                    dataGridView1.Rows[r].Cells[j].Style.BackColor = Editovatelne2;
                                    dataGridView1.Rows[r].Cells[j].Tag = "edit";
                                }
                                else
                                {
                                    dataGridView1.Rows[r].Cells[j].Style.BackColor = ZP;
                                    dataGridView1.Rows[r].Cells[j].Tag = null;
                                }
                            }
                            else
                            {
                                dataGridView1.Rows[r].Cells[j].Style.BackColor = ZP;
                                dataGridView1.Rows[r].Cells[j].Tag = null;
                            }
                        }
                        else
                        {
                            dataGridView1.Rows[r].Cells[j].Style.BackColor = ZP;
                            dataGridView1.Rows[r].Cells[j].Tag = null;
                        }
                        // A protocol whose cached typ_dodatku trims to "1" never gets an editable
                        // percentage, whatever the search above found.
                        DataRow zjistProt1 = hlavni.dtCacheZjistovaciProtokoly.Rows.Find(Ds_grid.Tables[0].Rows[r]["kod"]);
                        if (zjistProt1 != null)
                        {
                            if (zjistProt1["typ_dodatku"].ToString().Trim() == "1")
                            {
                                dataGridView1.Rows[r].Cells[j].Style.BackColor = ZP;
                                dataGridView1.Rows[r].Cells[j].Tag = null;
                            }
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[r].Cells[j].Style.BackColor = ZP;
                        dataGridView1.Rows[r].Cells[j].Tag = null;
                    }
                    // Protocol rows are drawn in italic, using the tree font's family and size.
                    Font fnt = new Font(hlavni.strom.Font.FontFamily, hlavni.strom.Font.Size, FontStyle.Italic);
                    dataGridView1.Rows[r].Cells[j].Style.Font = fnt;
                    dataGridView1.Rows[r].Cells[j].Style.ForeColor = Color.Black;
                }
            }

            //polozka rozpoctu
            if (typUzlu == 15)
            {
                //zjisti dodatek podle kteryho takovy radek v Ds_grid je zabarven
                DataRow dr1 = hlavni.dtCachePolozkyRozpoctu.Select("kod = " + Ds_grid.Tables[0].Rows[r]["kod"] + " and k_zjist_protokol = " + Ds_grid.Tables[0].Rows[r]["k_zjist_protokol"])[0];
                // dr1 is the cached budget item matched by this row's kod and k_zjist_protokol,
                // and dr2 is the cached protocol of dr1; the Select above takes element 0, so a
                // budget row missing from the cache throws IndexOutOfRangeException.
                DataRow dr2 = hlavni.dtCacheZjistovaciProtokoly.Rows.Find(dr1["k_zjist_protokol"]);
                bool jeDodatek = false;
                // jeDodatek is true when the row's protocol is not in the cache or has a non-null
                // k_dodatek.
                if (hlavni.dtCacheZjistovaciProtokoly.Rows.Find(Ds_grid.Tables[0].Rows[r]["k_zjist_protokol"]) == null) jeDodatek = true;
                else
                {
                    Object o3 = hlavni.dtCacheZjistovaciProtokoly.Rows.Find(Ds_grid.Tables[0].Rows[r]["k_zjist_protokol"])["k_dodatek"];
                    if (o3 != DBNull.Value)
                    {
                        jeDodatek = true;
                    }
                }


                // casIuzavreno stays true unless TELDAREL mode is on, the protocol is approved
                // (teldarel_schvaleno), and the user lacks the REAL_SCHVAL_ZP_edit role in the
                // configured rezim. When it is false, cells that would be editable are drawn as
                // normal.
                bool casIuzavreno = true;
                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL)
                {
                    if (dr2 != null && dr2["teldarel_schvaleno"] != System.DBNull.Value && (bool)dr2["teldarel_schvaleno"])
                    {
                        ISecurity rozhraniISecurity = AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity;
                        if (rozhraniISecurity != null && !rozhraniISecurity.RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_edit", System.Configuration.ConfigurationSettings.AppSettings["rezim"]))
                            casIuzavreno = false;
                    }
                }
                // Rows that are not equalizing rows: which cells are editable depends on jeDodatek
                // and on whether the budget item belongs to the protocol (patri_ZP).
                if (!Convert.ToBoolean(Ds_grid.Tables[0].Rows[r]["k_vyr_fak"])) //neni vyrovnavaci
                {

                    if (!(jeDodatek))
                    {
                        // When the item belongs to the protocol, both quantity cells are editable
                        // and the percentage cell is editable and tagged; if the approval check
                        // failed they are drawn plain instead. Other cells are white with the
                        // tree's item fore color.
                        if (Convert.ToBoolean(dr1["patri_ZP"]))//pol. patri do RealizZP
                        {
                                for (int j = 0; j < dataGridView1.Columns.Count; j++)
                                {
                                    if (j == iSloupecMnozstviFakturovanoVObdobi || j == iSloupecMnozstviProvedenoVObdobi)
                                    {
                                        if (casIuzavreno)
                                        {
                                            dataGridView1.Rows[r].Cells[j].Style.BackColor = Editovatelne;
                                            dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                                        }
                                        else
                                        {
                                            dataGridView1.Rows[r].Cells[j].Style.BackColor = Normalni;
                                            dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                                            dataGridView1.Rows[r].Cells[j].Style.ForeColor = System.Drawing.Color.Black;
                                        }
                                    }
                                    else
                                        if (j == iSloupecPodilProc)
                                        {
                                            if (casIuzavreno)
                                            {
                                                dataGridView1.Rows[r].Cells[j].Style.BackColor = Editovatelne2;
                                                dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                                                dataGridView1.Rows[r].Cells[j].Tag = "edit";
                                            }
                                            else
                                            {
                                                dataGridView1.Rows[r].Cells[j].Style.BackColor = Normalni;
                                                dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                                                dataGridView1.Rows[r].Cells[j].Style.ForeColor = System.Drawing.Color.Black;
                                                dataGridView1.Rows[r].Cells[j].Tag = null;
                                            }
                                        }
                                        else
                                        {
                                            dataGridView1.Rows[r].Cells[j].Style.BackColor = System.Drawing.Color.White;
                                            dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                                            dataGridView1.Rows[r].Cells[j].Style.ForeColor = QuareNia.SdileneCtrls.Barvy.PRObycejna;
                                        }
                                }
                        }
                        else
                        {
                            // An item not belonging to the protocol is drawn gray on every cell,
                            // which also blocks editing through JeEditovatelne.
                            for (int j = 0; j < dataGridView1.Columns.Count; j++)
                            {
                                dataGridView1.Rows[r].Cells[j].Style.BackColor = PolozkaNeaktivni;
                                dataGridView1.Rows[r].Cells[j].Style.ForeColor = Color.FromArgb(195, 195, 195);
                                dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                            }
                        }


                    }
                    else //je dodatek
                    {
                        if (Convert.ToBoolean(dr1["patri_ZP"]))//pol. patri do RealizZP
                        {
                            // Without a cached protocol for dr1, coloring of this row stops here,
                            // so the overdraw check at the end of this branch is skipped too.
                            if (dr2 == null) return;
                            // For typ_dodatku "1" only the performed-quantity cell is repainted,
                            // editable or plain depending on the approval check; all other cells
                            // keep their earlier styles.
                            if (dr2["typ_dodatku"].ToString().Trim() == "1")
                            {
                                for (int j = 0; j < dataGridView1.Columns.Count; j++)
                                {
                                    if (j == iSloupecMnozstviProvedenoVObdobi)
                                    {
                                        if (casIuzavreno)
                                        {
                                            dataGridView1.Rows[r].Cells[j].Style.BackColor = Editovatelne;
                                            dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                                            dataGridView1.Rows[r].Cells[j].Style.ForeColor = System.Drawing.Color.Black;
                                        }
                                        else
                                        {
                                            dataGridView1.Rows[r].Cells[j].Style.BackColor = Normalni;
                                            dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                                            dataGridView1.Rows[r].Cells[j].Style.ForeColor = System.Drawing.Color.Black;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // For other addendum types, both quantity cells and the percentage
                                // cell are editable, or plain if the approval check failed; the
                                // remaining cells become plain white.
                                for (int j = 0; j < dataGridView1.Columns.Count; j++)
                                    {
                                        if (j == iSloupecMnozstviFakturovanoVObdobi || j == iSloupecMnozstviProvedenoVObdobi)
                                        {
                                            if (casIuzavreno)
                                            {
                                                dataGridView1.Rows[r].Cells[j].Style.BackColor = Editovatelne;
                                                dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                                                dataGridView1.Rows[r].Cells[j].Style.ForeColor = System.Drawing.Color.Black;
                                            }
                                            else
                                            {
                                                dataGridView1.Rows[r].Cells[j].Style.BackColor = Normalni;
                                                dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                                                dataGridView1.Rows[r].Cells[j].Style.ForeColor = System.Drawing.Color.Black;
                                            }
                                        }
                                        else
                                        if (j == iSloupecPodilProc)
                                        {
                                            if (casIuzavreno)
                                            {
                                                dataGridView1.Rows[r].Cells[j].Style.BackColor = Editovatelne2;
                                                dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                                                dataGridView1.Rows[r].Cells[j].Tag = "edit";
                                            }
                                            else
                                            {
                                                dataGridView1.Rows[r].Cells[j].Style.BackColor = Normalni;
                                                dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                                                dataGridView1.Rows[r].Cells[j].Style.ForeColor = System.Drawing.Color.Black;
                                                dataGridView1.Rows[r].Cells[j].Tag = null;
                                            }
                                        }
                                        else
                                        {
                                            dataGridView1.Rows[r].Cells[j].Style.BackColor = Normalni;
                                            dataGridView1.Rows[r].Cells[j].Style.ForeColor = System.Drawing.Color.Black;
                                            dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                                        }
                                    }
                            }
                        }
                        else
                        {
                            for (int j = 0; j < dataGridView1.Columns.Count; j++)
                            {
                                dataGridView1.Rows[r].Cells[j].Style.BackColor = PolozkaNeaktivni;
                                dataGridView1.Rows[r].Cells[j].Style.ForeColor = Color.FromArgb(195, 195, 195);
                                dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                            }
                        }
                    }

                }
                else //je vyrovnavaci
                {
                    // Equalizing rows of an addendum whose item does not belong to the protocol
                    // are drawn gray; other equalizing rows are not repainted in this block.
                    if (jeDodatek) //neumoznuje se editovat nad PZ dodatku
                    {
                        if (!Convert.ToBoolean(dr1["patri_ZP"]))
                        {
                            for (int j = 0; j < dataGridView1.Columns.Count; j++)
                            {
                                dataGridView1.Rows[r].Cells[j].Style.BackColor = PolozkaNeaktivni;
                                dataGridView1.Rows[r].Cells[j].Style.ForeColor = Color.FromArgb(195, 195, 195);
                                dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                            }
                        }
                    }
                }
                //nove zavazne sloupce
                if (Ds_grid.Tables[0].Rows[r]["mn_fakturovano_zbyva"] is Decimal &&
                    Ds_grid.Tables[0].Rows[r]["mn_rozpocet"] is Decimal &&
                    (((Decimal)Ds_grid.Tables[0].Rows[r]["mn_rozpocet"] >= Decimal.Zero && (Decimal)Ds_grid.Tables[0].Rows[r]["mn_fakturovano_zbyva"] < Decimal.Zero) ||
                    ((Decimal)Ds_grid.Tables[0].Rows[r]["mn_rozpocet"] < Decimal.Zero && (Decimal)Ds_grid.Tables[0].Rows[r]["mn_fakturovano_zbyva"] < Decimal.Zero))
                  )
                {
                    // The row is overdrawn when mn_fakturovano_zbyva is below zero, for a budget
                    // of either sign. Example: budget 10, remaining -2 draws red text on every
                    // cell; the quantity and percentage cells then get the editable color, or red
                    // on white when the approval check failed.
                    for (int j = 0; j < dataGridView1.Columns.Count; j++)
                    {
                        dataGridView1.Rows[r].Cells[j].Style.BackColor = NormalniTucne;
                        dataGridView1.Rows[r].Cells[j].Style.ForeColor = System.Drawing.Color.Red;
                        dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                    }

                    if (casIuzavreno)
                    {
                        dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.BackColor = EditovatelneTucne;
                        dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.BackColor = EditovatelneTucne;
                        dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.Font = hlavni.strom.Font;
                        dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.Font = hlavni.strom.Font;
                        dataGridView1.Rows[r].Cells[iSloupecPodilProc].Style.BackColor = Editovatelne2;
                        dataGridView1.Rows[r].Cells[iSloupecPodilProc].Tag = "edit";
                    }
                    else
                    {
                        dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.BackColor = NormalniTucne;
                        dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.ForeColor = System.Drawing.Color.Red;
                        dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.Font = hlavni.strom.Font;
                        dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.BackColor = NormalniTucne;
                        dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.ForeColor = System.Drawing.Color.Red;
                        dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.Font = hlavni.strom.Font;
                    }

                    // These two cells are picked by position next to the percentage and performed
                    // columns, so the cells highlighted depend on the configured column order.
                    dataGridView1.Rows[r].Cells[iSloupecPodilProc - 1].Style.BackColor = PolozkaTucne;
                    dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi + 1].Style.BackColor = PolozkaTucne;
                }

            }

            //polozka zjistovaciho protokolu
            if (typUzlu == 25)
            {
                // Item-of-protocol rows that are not equalizing rows; the budget item dr1 is found
                // first through its kod_polozkyZP link.
                if (!Convert.ToBoolean(Ds_grid.Tables[0].Rows[r]["k_vyr_fak"]))
                {
                    // k_pol starts from k_polozka when that is an int; a DBNull leaves it 0, which
                    // is then looked up as a kod_polozkyZP.
                    int k_pol = 0;
                    //zjistim pol. rozpoctu stejnou jako je dotycna polozka ZP
                    if (Ds_grid.Tables[0].Rows[r]["k_polozka"] is int)
                        k_pol = Convert.ToInt32(Ds_grid.Tables[0].Rows[r]["k_polozka"]);
                    // Select builds its filter by concatenation, so k_pol is inserted as an
                    // integer literal.
                    var polRozpoctu = hlavni.dtCachePolozkyRozpoctu.Select("kod_polozkyZP=" + k_pol);
                    DataRow dr1;
                    if (polRozpoctu.Length != 0)
                        dr1 = polRozpoctu[0];
                    else
                    {
                        // Without a match on k_polozka, the row's own kod is tried as
                        // kod_polozkyZP.
                        k_pol = Convert.ToInt32(Ds_grid.Tables[0].Rows[r]["kod"]);
                        var polZP = hlavni.dtCachePolozkyRozpoctu.Select("kod_polozkyZP=" + k_pol);
                        if (polZP.Length == 0)
                        {
                            // toto se stava kdyz existuji polozky ZP, ktere jsou ve vazbe na polozku rozpoctu, ktera ale neexistuje v grafickem stromu zakazky
                            // proto se jim nenastavuje zadna barva
                            for (int j = 0; j < dataGridView1.Columns.Count; j++)
                            {
                                dataGridView1.Rows[r].Cells[j].Style.BackColor = Normalni;
                                dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                                dataGridView1.Rows[r].Cells[j].Style.ForeColor = System.Drawing.Color.Black;
                            }
                            return;
                        }
                        // Repeats the lookup that just succeeded and takes its first match.
                        dr1 = hlavni.dtCachePolozkyRozpoctu.Select("kod_polozkyZP=" + k_pol)[0];
                    }
                    //zjistim protokol z dotycne polozky rozpoctu
                    DataRow dr2 = hlavni.dtCacheZjistovaciProtokoly.Rows.Find(dr1["k_zjist_protokol"]);

                    // The approval test here uses dr2, the protocol reached through the budget row
                    // dr1, not this row's own k_zjist_protokol.
                    bool casIuzavreno = true;
                    if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL)
                    {
                        if (dr2 != null && dr2["teldarel_schvaleno"] != System.DBNull.Value && (bool)dr2["teldarel_schvaleno"])
                        {
                            ISecurity rozhraniISecurity = AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity;
                            if (rozhraniISecurity != null && !rozhraniISecurity.RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_edit", System.Configuration.ConfigurationSettings.AppSettings["rezim"]))
                                casIuzavreno = false;
                        }
                    }
                    //pokud ma polozka rozpoctu vymer bude zablokovan sloupec provedeno
                    if (dr1["ma_vymer"] is Boolean ? Convert.ToBoolean(dr1["ma_vymer"]) : false) //existuje vymer
                    {
                        // Items with a measurement and typ_dodatku "1": when the row is not
                        // overdrawn, every cell is drawn plain and none is editable. Example:
                        // budget 10, remaining 3 is plain; an overdrawn row is not repainted here
                        // and keeps its earlier styles.
                        if (dr2["typ_dodatku"].ToString().Trim() == "1") // dodatk je fakturacni
                        {
                            if (Ds_grid.Tables[0].Rows[r]["mn_fakturovano_zbyva"] is Decimal &&
                                Ds_grid.Tables[0].Rows[r]["mn_rozpocet"] is Decimal &&
                                (((Decimal)Ds_grid.Tables[0].Rows[r]["mn_rozpocet"] >= Decimal.Zero && (Decimal)Ds_grid.Tables[0].Rows[r]["mn_fakturovano_zbyva"] >= Decimal.Zero) ||
                                ((Decimal)Ds_grid.Tables[0].Rows[r]["mn_rozpocet"] < Decimal.Zero && (Decimal)Ds_grid.Tables[0].Rows[r]["mn_fakturovano_zbyva"] <= Decimal.Zero))
                              ) //nebo se nemuze fakturovat min
                            {
                                for (int j = 0; j < dataGridView1.Columns.Count; j++)
                                {
                                    dataGridView1.Rows[r].Cells[j].Style.BackColor = Normalni;
                                    dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                                    dataGridView1.Rows[r].Cells[j].Style.ForeColor = System.Drawing.Color.Black;
                                }
                                dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.BackColor = Normalni;
                                dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.Font = hlavni.strom.Font;
                                dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.ForeColor = System.Drawing.Color.Black;
                            }
                        }
                        else
                        {
                            // Items with a measurement under any other addendum type: a row that
                            // is not overdrawn is drawn plain, and with a passing approval check
                            // both quantity cells and the percentage cell become editable.
                            if (Ds_grid.Tables[0].Rows[r]["mn_fakturovano_zbyva"] is Decimal &&
                                Ds_grid.Tables[0].Rows[r]["mn_rozpocet"] is Decimal &&
                                (((Decimal)Ds_grid.Tables[0].Rows[r]["mn_rozpocet"] >= Decimal.Zero && (Decimal)Ds_grid.Tables[0].Rows[r]["mn_fakturovano_zbyva"] >= Decimal.Zero) ||
                                ((Decimal)Ds_grid.Tables[0].Rows[r]["mn_rozpocet"] < Decimal.Zero && (Decimal)Ds_grid.Tables[0].Rows[r]["mn_fakturovano_zbyva"] <= Decimal.Zero))
                              ) //nebo se nemuze fakturovat min
                            {
                                for (int j = 0; j < dataGridView1.Columns.Count; j++)
                                {
                                    dataGridView1.Rows[r].Cells[j].Style.BackColor = Normalni;
                                    dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                                    dataGridView1.Rows[r].Cells[j].Style.ForeColor = System.Drawing.Color.Black;
                                }
                                if (casIuzavreno)
                                {
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.BackColor = Editovatelne;
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.Font = hlavni.strom.Font;
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.BackColor = Editovatelne;
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.Font = hlavni.strom.Font;
                                    dataGridView1.Rows[r].Cells[iSloupecPodilProc].Style.BackColor = Editovatelne2;
                                    dataGridView1.Rows[r].Cells[iSloupecPodilProc].Style.Font = hlavni.strom.Font;
                                    dataGridView1.Rows[r].Cells[iSloupecPodilProc].Tag = "edit";
                                }
                            }
                        }
                    }
                    else //neexistuje vymer
                    {
                        // Items without a measurement and typ_dodatku "1": a row that is not
                        // overdrawn keeps the invoiced cell plain and makes only the performed
                        // cell editable.
                        if (dr2["typ_dodatku"].ToString().Trim() == "1") // uzavrit zjist. protokol
                        {
                            if (Ds_grid.Tables[0].Rows[r]["mn_fakturovano_zbyva"] is Decimal &&
                                Ds_grid.Tables[0].Rows[r]["mn_rozpocet"] is Decimal &&
                                (((Decimal)Ds_grid.Tables[0].Rows[r]["mn_rozpocet"] >= Decimal.Zero && (Decimal)Ds_grid.Tables[0].Rows[r]["mn_fakturovano_zbyva"] >= Decimal.Zero) ||
                                ((Decimal)Ds_grid.Tables[0].Rows[r]["mn_rozpocet"] < Decimal.Zero && (Decimal)Ds_grid.Tables[0].Rows[r]["mn_fakturovano_zbyva"] <= Decimal.Zero))
                              ) //nebo se nemuze fakturovat min
                            {
                                for (int j = 0; j < dataGridView1.Columns.Count; j++)
                                {
                                    dataGridView1.Rows[r].Cells[j].Style.BackColor = Normalni;
                                    dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                                    dataGridView1.Rows[r].Cells[j].Style.ForeColor = System.Drawing.Color.Black;
                                }
                                dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.BackColor = Normalni;
                                dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.Font = hlavni.strom.Font;
                                dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.ForeColor = System.Drawing.Color.Black;

                                if (casIuzavreno)
                                {
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.BackColor = Editovatelne;
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.Font = hlavni.strom.Font;
                                }

                            }
                            else  // nebo se neni pres co
                            {
                                // Otherwise the performed and percentage cells become editable
                                // only when dr1's mn_fakturovano_akt is not a decimal, for example
                                // DBNull.
                                if (!(dr1["mn_fakturovano_akt"] is Decimal))
                                {
                                    if (casIuzavreno)
                                    {
                                        dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.BackColor = Editovatelne;
                                        dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.Font = hlavni.strom.Font;
                                        dataGridView1.Rows[r].Cells[iSloupecPodilProc].Style.BackColor = Editovatelne2;
                                        dataGridView1.Rows[r].Cells[iSloupecPodilProc].Style.Font = hlavni.strom.Font;
                                        dataGridView1.Rows[r].Cells[iSloupecPodilProc].Tag = "edit";
                                    }

                                }
                            }
                        }
                        else
                        {
                            // Other addendum types, no measurement: overdraw is tested with the
                            // budget's sign, remaining below zero for a non-negative budget or
                            // above zero for a negative one. Example: budget -5, remaining 1 draws
                            // red text on every cell with the quantity cells highlighted.
                            if (Ds_grid.Tables[0].Rows[r]["mn_fakturovano_zbyva"] is Decimal &&
                                Ds_grid.Tables[0].Rows[r]["mn_rozpocet"] is Decimal &&
                                (((Decimal)Ds_grid.Tables[0].Rows[r]["mn_rozpocet"] >= Decimal.Zero && (Decimal)Ds_grid.Tables[0].Rows[r]["mn_fakturovano_zbyva"] < Decimal.Zero) ||
                                ((Decimal)Ds_grid.Tables[0].Rows[r]["mn_rozpocet"] < Decimal.Zero && (Decimal)Ds_grid.Tables[0].Rows[r]["mn_fakturovano_zbyva"] > Decimal.Zero))
                              ) //nebo se jiz nemuze fakturovat moc
                            {
                                for (int j = 0; j < dataGridView1.Columns.Count; j++)
                                {
                                    dataGridView1.Rows[r].Cells[j].Style.BackColor = NormalniTucne;
                                    dataGridView1.Rows[r].Cells[j].Style.ForeColor = System.Drawing.Color.Red;
                                    dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                                }

                                if (casIuzavreno)
                                {
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.BackColor = EditovatelneTucne;
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.BackColor = EditovatelneTucne;
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.Font = hlavni.strom.Font;
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.Font = hlavni.strom.Font;
                                    dataGridView1.Rows[r].Cells[iSloupecPodilProc].Style.BackColor = Editovatelne2;
                                    dataGridView1.Rows[r].Cells[iSloupecPodilProc].Tag = "edit";
                                }
                                else
                                {
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.BackColor = NormalniTucne;
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.ForeColor = System.Drawing.Color.Red;
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.Font = hlavni.strom.Font;
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.BackColor = NormalniTucne;
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.ForeColor = System.Drawing.Color.Red;
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.Font = hlavni.strom.Font;
                                }

                                dataGridView1.Rows[r].Cells[iSloupecPodilProc - 1].Style.BackColor = PolozkaTucne;
                                dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi + 1].Style.BackColor = PolozkaTucne;
                            }
                            else if (Ds_grid.Tables[0].Rows[r]["mn_fakturovano_zbyva"] is Decimal &&
                                Ds_grid.Tables[0].Rows[r]["mn_rozpocet"] is Decimal &&
                                (((Decimal)Ds_grid.Tables[0].Rows[r]["mn_rozpocet"] >= Decimal.Zero && (decimal)Ds_grid.Tables[0].Rows[r]["mn_fakturovano_zbyva"] >= Decimal.Zero) ||
                                ((Decimal)Ds_grid.Tables[0].Rows[r]["mn_rozpocet"] < Decimal.Zero && (Decimal)Ds_grid.Tables[0].Rows[r]["mn_fakturovano_zbyva"] <= Decimal.Zero))
                              ) //nebo se nemuze fakturovat min
                            {
                                // The row is not overdrawn: plain cells, with both quantities and
                                // the percentage editable when the approval check passed;
                                // otherwise those three cells are plain and the percentage cell
                                // loses its "edit" tag.
                                for (int j = 0; j < dataGridView1.Columns.Count; j++)
                                {
                                    dataGridView1.Rows[r].Cells[j].Style.BackColor = Normalni;
                                    dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                                    dataGridView1.Rows[r].Cells[j].Style.ForeColor = System.Drawing.Color.Black;
                                }
                                if (casIuzavreno)
                                {
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.BackColor = Editovatelne;
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.Font = hlavni.strom.Font;
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.BackColor = Editovatelne;
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.Font = hlavni.strom.Font;
                                    dataGridView1.Rows[r].Cells[iSloupecPodilProc].Style.BackColor = Editovatelne2;
                                    dataGridView1.Rows[r].Cells[iSloupecPodilProc].Tag = "edit";
                                    dataGridView1.Rows[r].Cells[iSloupecPodilProc].Style.Font = hlavni.strom.Font;
                                }
                                else
                                {
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.BackColor = Normalni;
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.Font = hlavni.strom.Font;
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.ForeColor = System.Drawing.Color.Black;
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.BackColor = Normalni;
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.Font = hlavni.strom.Font;
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.ForeColor = System.Drawing.Color.Black;
                                    dataGridView1.Rows[r].Cells[iSloupecPodilProc].Style.BackColor = Normalni;
                                    dataGridView1.Rows[r].Cells[iSloupecPodilProc].Tag = null;
                                    dataGridView1.Rows[r].Cells[iSloupecPodilProc].Style.Font = hlavni.strom.Font;
                                }
                            }
                            else //nebo se neni pres co
                            {
                                // This branch is reached only when mn_fakturovano_zbyva or
                                // mn_rozpocet is not a decimal, because the two tests above
                                // between them cover every pair of decimals.
                                if (Ds_grid.Tables[0].Rows[r]["mn_fakturovano_zbyva"] is Decimal &&
                                Ds_grid.Tables[0].Rows[r]["mn_rozpocet"] is Decimal &&
                                (((Decimal)Ds_grid.Tables[0].Rows[r]["mn_rozpocet"] >= Decimal.Zero && (Decimal)Ds_grid.Tables[0].Rows[r]["mn_fakturovano_zbyva"] < Decimal.Zero) ||
                                ((Decimal)Ds_grid.Tables[0].Rows[r]["mn_rozpocet"] < Decimal.Zero && (Decimal)Ds_grid.Tables[0].Rows[r]["mn_fakturovano_zbyva"] > Decimal.Zero))
                              ) //nebo se jiz nemuze fakturovat moc
                                {
                                    for (int j = 0; j < dataGridView1.Columns.Count; j++)
                                    {
                                        dataGridView1.Rows[r].Cells[j].Style.BackColor = NormalniTucne;
                                        dataGridView1.Rows[r].Cells[j].Style.ForeColor = System.Drawing.Color.Red;
                                        dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                                    }

                                    if (casIuzavreno)
                                    {
                                        dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.BackColor = EditovatelneTucne;
                                        dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.BackColor = EditovatelneTucne;
                                        dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.Font = hlavni.strom.Font;
                                        dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.Font = hlavni.strom.Font;
                                        dataGridView1.Rows[r].Cells[iSloupecPodilProc].Style.BackColor = Editovatelne2;
                                        dataGridView1.Rows[r].Cells[iSloupecPodilProc].Tag = "edit";
                                    }
                                    else
                                    {
                                        dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.BackColor = NormalniTucne;
                                        dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.ForeColor = System.Drawing.Color.Red;
                                        dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.Font = hlavni.strom.Font;
                                        dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.BackColor = NormalniTucne;
                                        dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.ForeColor = System.Drawing.Color.Red;
                                        dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.Font = hlavni.strom.Font;
                                    }

                                    dataGridView1.Rows[r].Cells[iSloupecPodilProc - 1].Style.BackColor = PolozkaTucne;
                                    dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi + 1].Style.BackColor = PolozkaTucne;
                                }
                                else
                                {
                                    // Row drawn plain; with a passing approval check the three
                                    // quantity and percentage cells get the Editovatelne color,
                                    // and the "edit" tag is not set.
                                    for (int j = 0; j < dataGridView1.Columns.Count; j++)
                                    {
                                        dataGridView1.Rows[r].Cells[j].Style.BackColor = Normalni;
                                        dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                                        dataGridView1.Rows[r].Cells[j].Style.ForeColor = System.Drawing.Color.Black;
                                    }
                                    if (casIuzavreno)
                                    {
                                        dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.BackColor = Editovatelne;
                                        dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.BackColor = Editovatelne;
                                        dataGridView1.Rows[r].Cells[iSloupecPodilProc].Style.BackColor = Editovatelne;
                                        dataGridView1.Rows[r].Cells[iSloupecMnozstviProvedenoVObdobi].Style.Font = hlavni.strom.Font;
                                        dataGridView1.Rows[r].Cells[iSloupecMnozstviFakturovanoVObdobi].Style.Font = hlavni.strom.Font;
                                        dataGridView1.Rows[r].Cells[iSloupecPodilProc].Style.Font = hlavni.strom.Font;
                                    }
                                }
                            }
                        }
                    }

                    // When dr1's protocol has no k_dodatek and the item does not belong to the
                    // protocol (patri_ZP false), the whole row is drawn gray on top of the
                    // coloring above. The Find must return a row, or reading k_dodatek throws
                    // NullReferenceException.
                    bool jeDodatekzz = false;
                    Object obbj = hlavni.dtCacheZjistovaciProtokoly.Rows.Find(dr1["k_zjist_protokol"])["k_dodatek"];

                    if (obbj != DBNull.Value)
                        jeDodatekzz = true;

                    if (!jeDodatekzz)
                    {
                        if (!Convert.ToBoolean(dr1["patri_ZP"]))//pol. nepatri do RealizZP
                        {
                            for (int j = 0; j < dataGridView1.Columns.Count; j++)
                            {
                                dataGridView1.Rows[r].Cells[j].Style.BackColor = PolozkaNeaktivni;
                                dataGridView1.Rows[r].Cells[j].Style.ForeColor = Color.FromArgb(195, 195, 195);
                                dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                            }
                        }
                    }
                }
                else //je vyrovnavaci
                {
                    // Equalizing item rows: only the percentage cell is repainted, as editable and
                    // tagged "edit"; other cells keep their earlier styles.
                    for (int j = 0; j < dataGridView1.Columns.Count; j++)
                    {
                        if (j == iSloupecPodilProc)
                        {
                            dataGridView1.Rows[r].Cells[j].Style.BackColor = Editovatelne;
                            dataGridView1.Rows[r].Cells[j].Tag = "edit";
                            dataGridView1.Rows[r].Cells[j].Style.Font = hlavni.strom.Font;
                            dataGridView1.Rows[r].Cells[j].Style.ForeColor = System.Drawing.Color.Black;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passes a grid selection change on to the tree by walking from TopNode the same number of
        /// visible nodes as the selected row index. The handler detaches itself first so that
        /// selection changes caused by setting SelectedNode do not re-enter it.
        /// </summary>
        void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            if (!nesmim)
            {
                dataGridView1.SelectionChanged -= new EventHandler(dataGridView1_CurrentCellChanged);
                // Only a single selected cell is passed on; multi-cell selection is ignored.
                if (dataGridView1.SelectedCells.Count == 1)
                {
                    int index = dataGridView1.SelectedCells[0].RowIndex;

                    TreeNode tn = hlavni.strom.TopNode;
                    for (int i = 0; i <= index; i++)
                    {

                        if (i == index)
                        {
                            hlavni.strom.SelectedNode = tn;
                            break;
                        }
                        tn = tn.NextVisibleNode;
                    }
                    tn = null;
                }
                dataGridView1.SelectionChanged += new EventHandler(dataGridView1_CurrentCellChanged);
            }
        }
        public bool Zpusobilost { get; set; }

        /// <summary>
        /// Reloads the grid for the given visible nodes: builds the code and type lists, finds the
        /// enclosing protocol code, fetches through var, binds the result, applies number formats,
        /// fills the progress column, recolors the tree's items and the grid, and restores the
        /// horizontal scroll position. cache and topRow are not read in this method.
        /// </summary>
        public void AktualizujGrid2(System.Collections.ArrayList nodes, System.Data.DataSet cache,
                                   IVarianta _var, int topRow)
        {

            // Selection handling is detached while rows are replaced and attached again at the
            // end, so rebinding does not move the tree selection.
            dataGridView1.SelectionChanged -= new EventHandler(dataGridView1_CurrentCellChanged);

            ReindexColumn2();
            this.var = _var;


            // Shows the wait cursor for the reload and restores the previous cursor at the end.
            Cursor tmpCr = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            System.Collections.ArrayList kody = new System.Collections.ArrayList();
            System.Collections.ArrayList typy = new System.Collections.ArrayList();

            dataGridView1.PerformLayout();
            // The horizontal offset is saved before rebinding and restored afterwards, so
            // reloading does not scroll the grid back to the left.
            int vodorovna_scroolbar = dataGridView1.HorizontalScrollingOffset;
            int kod_k_s = -1;

            // Nodes whose Tag is not a NODEDATA are skipped, so kody and typy stay the same length
            // and in node order.
            foreach (TreeNode tn in nodes)
            {
                NODEDATA nodedata = (tn.Tag as NODEDATA);
                if ((tn != null) && (nodedata != null))
                {
                    kody.Add(nodedata.kod);
                    typy.Add(nodedata.TypDatUzlu);
                }
            }

            // With no nodes the data is loaded for the variant, and kod_k_s stays -1.
            if (nodes.Count == 0)  //nacitam pro variantu
            {
                kod_k_s = -1;
            }
            else
            {
                // For a first node of type pol15, SD, pol25 or objekt, walks up the parents until
                // a zjp node; each step stores the parent's kod, so the loop ends holding the
                // protocol's kod. Example: pol15 under SD under zjp 7 gives SD's kod, then 7, and
                // the loop stops at the zjp. Meeting the varianta instead gives -1.
                TreeNode nd = (TreeNode)(nodes[0]);
                if ((nd.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.pol15 ||
                    (nd.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.SD ||
                    (nd.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.pol25 ||
                    (nd.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.objekt)
                {
                    if (nd.Parent != null)
                    {
                        while ((nd.Tag as NODEDATA).TypDatUzlu != TYP_UZLU.zjp)
                        {
                            nd = nd.Parent;
                            if ((nd.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.varianta)
                            {
                                kod_k_s = -1;
                                break;
                            }
                            kod_k_s = (nd.Tag as NODEDATA).kod;
                        }

                    }
                }

            }
            // The previous fetch result in vystupni is passed back to the fetch; smazCache clears
            // it when fresh data is needed.
            DataSet dataSet1 = var.DataProSynchroCerpani(kody, typy, kod_k_s, var.KodVety, this.vystupni);
            // A copy is kept so later changes to dataSet1 do not affect the cache passed to the
            // next fetch.
            vystupni = dataSet1.Copy();
            // Ds_grid receives its own copy of table "aspe", while the grid binds to
            // dataSet1.Tables[0]. Writes to Ds_grid, as CellEndEdit makes, therefore do not change
            // the bound table.
            Ds_grid.Tables.Clear();
            Ds_grid.AcceptChanges();

            // The current cell's row and column are remembered so that the same cell can be
            // selected again after rebinding, when it still exists.
            int iRdk = -1;
            int iSloupec = -1;
            bool existujeRadek = true;
            if (dataGridView1.CurrentCell != null)
            {
                iRdk = dataGridView1.CurrentCell.RowIndex;
                iSloupec = dataGridView1.CurrentCell.ColumnIndex;
            }
            else existujeRadek = false;

            System.Data.DataTable bestTable = dataSet1.Tables["aspe"].Copy();
            Ds_grid.Tables.Add(bestTable);
            dataGridView1.DataSource = dataSet1.Tables[0];
            if ((existujeRadek) && (dataGridView1.Rows.Count > iRdk) && (dataGridView1.Columns.Count > iSloupec))
                dataGridView1.Rows[iRdk].Cells[iSloupec].Selected = true;
            // Table 1 row 0 holds five digit counts used to build "N" format strings. Example: 2
            // gives "N2", which shows 1234.567 as 1,234.57 with invariant culture separators.
            string fcena = "N" + dataSet1.Tables[1].Rows[0][0];
            string ffloatcena = "N" + dataSet1.Tables[1].Rows[0][1];
            string fmnozstvi = "N" + dataSet1.Tables[1].Rows[0][2];
            string fprocento = "N" + dataSet1.Tables[1].Rows[0][3];
            string fjoc = "N" + dataSet1.Tables[1].Rows[0][4];
            //formatovani aplikovat zde;
            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                // Sorting is disabled because grid row order has to stay equal to the tree's node
                // order.
                col.SortMode = DataGridViewColumnSortMode.NotSortable;

                if (col.HeaderText == "podil_procent_cerp_mn_na_celk")
                    col.Visible = false;

                if (col.DataPropertyName == "joc")
                {
                    col.DefaultCellStyle.Format = fjoc;
                }

                if ((col.DataPropertyName == "oc")
                    || (col.DataPropertyName == "cena_rozpocet_provedeno")
                    || (col.DataPropertyName == "cena_fakturovano_celkem")
                    || (col.DataPropertyName == "cena_provedeno_zbyva")
                    || (col.DataPropertyName == "cena_fakturovano_zbyva")
                    )
                {
                    col.DefaultCellStyle.Format = fcena;
                }
                if (col.DataPropertyName == "mn_rozpocet" ||
                    col.DataPropertyName == "mn_rozpocet_provedeno")
                {
                    col.DefaultCellStyle.Format = fmnozstvi;
                }

                // All invoiced, performed and percentage columns share the fourth digit count,
                // fprocento.
                if ((col.DataPropertyName == "mn_fakturovano_celkem")
                    || (col.DataPropertyName == "mn_fakturovano_celkem")
                    || (col.DataPropertyName == "mn_fakturovano_obdobi")
                    || (col.DataPropertyName == "mn_fakturovano_zbyva")
                    || (col.DataPropertyName == "podil_procenta_cerpani")
                    || (col.DataPropertyName == "mn_provedeno_celkem")
                    || (col.DataPropertyName == "mn_provedeno_obdobi")
                    || (col.DataPropertyName == "mn_provedeno_zbyva")
                    )
                {
                    col.DefaultCellStyle.Format = fprocento;
                }
                if ((col.DataPropertyName == "cena_fakturovano_obdobi")
                    || (col.DataPropertyName == "cena_provedeno_celkem")
                    || (col.DataPropertyName == "cena_provedeno_celkem_obdobi"))
                {
                    col.DefaultCellStyle.Format = ffloatcena;
                }
                // Work on the progress column: position it and fill it from Ds_grid, one value per
                // row.
                if (col is DataGridViewProgressColumn && col.Name == "progress")
                {
                    //nastaveni poradi sloupce s progress barem
                    int progIndex = -1;
                    // The stored display index is unboxed as int; a missing entry unboxes null,
                    // which throws NullReferenceException, so the catch turns it into -1 and the
                    // column stays where it is.
                    try
                    {
                        progIndex = (int)Konfigurace.VratKonfiguraci("SynchroCerpaniSloupecProcento");
                    }
                    catch (NullReferenceException)
                    {
                        progIndex = -1;
                    }
                    if (progIndex != -1)
                    {
                        col.DisplayIndex = progIndex;
                    }
                    int row = 0;
                    // The tree's _blokAfterSelectu flag is raised for the whole loop and cleared
                    // after it.
                    hlavni.strom._blokAfterSelectu = true;
                    // Ds_grid row order is used as grid row order, so the counter row serves both
                    // as a Ds_grid row index and as a grid row index.
                    foreach (DataRow drow in Ds_grid.Tables[0].Rows)
                    {
                        // The overdraw test below uses the values of this row.
                        decimal vybratyCelkRozpocRaw = (drow["mn_rozpocet"] is decimal) ?
                                       (decimal)drow["mn_rozpocet"]
                                       : Decimal.Zero;
                        // A row with a share value shows that value in the progress column; a row
                        // without one gets -1.
                        if (Ds_grid.Tables[0].Rows[row]["podil_procent_cerp_mn_na_celk"] != DBNull.Value) //nastaveni hodnoty do sloupce s progress barem z procenty na ZP
                        {
                            decimal zbyvajiciMnoziZavaznyRaw;
                            // Remaining quantity is mn_rozpocet - mn_fakturovano_celkem when these
                            // and mn_fakturovano_obdobi are all decimals, else
                            // mn_fakturovano_zbyva with DBNull read as zero. Example: budget 100,
                            // invoiced total 120 gives -20, which the test below reports as
                            // overdrawn.
                            if ((drow["mn_rozpocet"] is decimal) && (drow["mn_fakturovano_celkem"] is decimal) && (drow["mn_fakturovano_obdobi"] is decimal))
                            {
                                zbyvajiciMnoziZavaznyRaw = (decimal)drow["mn_rozpocet"]
                                - (decimal)drow["mn_fakturovano_celkem"];
                            }
                            else zbyvajiciMnoziZavaznyRaw = GlobalObj.VratJakoDecimalIDBnull(drow["mn_fakturovano_zbyva"]);

                            decimal progressSloupecRaw = (decimal)Ds_grid.Tables[0].Rows[row]["podil_procent_cerp_mn_na_celk"];

                            // Rounds up to a whole percent before the int cast. Example: 42.1
                            // becomes 43.
                            progressSloupecRaw = Math.Ceiling(progressSloupecRaw);

                            float progressSloupecFin = (float)progressSloupecRaw;
                            dataGridView1.Rows[row].Cells["progress"].Value = (int)progressSloupecFin;

                            // Only item rows (pol25 or pol15) are passed on to recolor their tree
                            // nodes, with true when the remaining quantity crosses zero against
                            // the budget's sign.
                            if ((TYP_UZLU)drow["typ_uzlu"] == TYP_UZLU.pol25 ||
                                (TYP_UZLU)drow["typ_uzlu"] == TYP_UZLU.pol15)
                                hlavni.ZabarviStejnePolZP((int)drow["kod"], ((vybratyCelkRozpocRaw >= decimal.Zero && zbyvajiciMnoziZavaznyRaw < decimal.Zero) || (vybratyCelkRozpocRaw < decimal.Zero && zbyvajiciMnoziZavaznyRaw > decimal.Zero)), (int)drow["k_zjist_protokol"]);

                        }
                       
                        else //nastaveni prazdnych polozek pro progress bar
                        {
                            decimal zbyvajiciMnoziZavaznyRaw;
                            if ((drow["mn_rozpocet"] is decimal) && (drow["mn_fakturovano_celkem"] is decimal) && (drow["mn_fakturovano_obdobi"] is decimal))
                            {
                                zbyvajiciMnoziZavaznyRaw = (decimal)drow["mn_rozpocet"]
                                - (decimal)drow["mn_fakturovano_celkem"];
                            }
                            else zbyvajiciMnoziZavaznyRaw = GlobalObj.VratJakoDecimalIDBnull(drow["mn_fakturovano_zbyva"]);
                            dataGridView1.Rows[row].Cells["progress"].Value = -1;
                            if ((TYP_UZLU)drow["typ_uzlu"] == TYP_UZLU.pol25 ||
                                (TYP_UZLU)drow["typ_uzlu"] == TYP_UZLU.pol15)
                                hlavni.ZabarviStejnePolZP((int)drow["kod"], ((vybratyCelkRozpocRaw >= decimal.Zero && zbyvajiciMnoziZavaznyRaw < decimal.Zero) || (vybratyCelkRozpocRaw < decimal.Zero && zbyvajiciMnoziZavaznyRaw > decimal.Zero)), (int)drow["k_zjist_protokol"]);
                        }

                        row++;
                    }
                    hlavni.strom._blokAfterSelectu = false;
                }
            }
            // Header height is fixed at 32, which is the band dataGridView1_MouseDown treats as
            // the header.
            dataGridView1.ColumnHeadersHeight = 32;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // Only a horizontal scroll bar is shown; vertical position follows the tree.
            dataGridView1.ScrollBars = ScrollBars.Horizontal;

            // Row coloring and selection highlight run only when there is at least one node.
            if (nodes.Count > 0) ObarvitFlexiGrid2();
            dataGridView1.SelectionChanged+= dataGridView1_CurrentCellChanged;
            dataGridView1.HorizontalScrollingOffset = vodorovna_scroolbar;

            dataGridView1.ResumeLayout();
           
            Cursor.Current = tmpCr;
            
           
        }

        /// <summary>
        /// Commits any open edit, then reloads the grid for the tree's current visible nodes with
        /// the variant from the last load; the radek argument is not read.
        /// </summary>
        public void nastavPoSkrol(int radek)
        {
            konciNaSave();
            AktualizujGrid2(hlavni.VytvorSeznamJenUzlu(), new DataSet(), var, hlavni.getFirstVisibleNodeIndex());
        }
        // metoda volana, pokud doslo k zmene ceny v gridu
        // vrati TreeNode, jehoz text je treba obarvit zvlast - na cervena, pokud obsahuje zakazkovou komponentu

        private TreeNode OsetritZmenuCeny(int rowFlexu)
        {
            // Same handling without computing price deltas.
            return OsetritZmenuCeny(rowFlexu, false);
        }

        /// <summary>
        /// Applies a quantity change on grid row rowFlexu to the tree. A pol15 row may be turned
        /// into a protocol item by PrepocetNaPolozceRozpoctu; a pol25 row with both period
        /// quantities at zero is turned back into a budget item in the tree. Returns the node
        /// turned back, or null.
        /// </summary>
        private TreeNode OsetritZmenuCeny(int rowFlexu, bool bAktualizaceCen)
        {
            DataRow dataRow = Ds_grid.Tables[0].Rows[rowFlexu];
            TreeNode upravenyUzel = null;
            // v tucnem radku spocitat, kolik bylo puvodne provedeno, a rozdil k danemu uzlu/uzly prictu


            decimal ddmo = GlobalObj.VratJakoDecimalIDBnull(dataRow["cena_fakturovano_obdobi"]);
            // Prices are read before conversion so that, with bAktualizaceCen, the deltas in
            // drZmeny are new minus old. Example: invoiced price 100 before and 150 after gives
            // 50.
            decimal ddpc = GlobalObj.VratJakoDecimalIDBnull(dataRow["cena_provedeno_celkem"]);

            DataTable dtZmeny = new DataTable("tbZmeny");
            dtZmeny.Columns.Add("cena_fakturovano_obdobi", typeof(decimal));
            dtZmeny.Columns.Add("cena_provedeno_celkem", typeof(decimal));
            DataRow drZmeny = dtZmeny.NewRow();

            switch ((int)dataRow["typ_uzlu"])
            {
                case (int)TYP_UZLU.pol15:
                    PrepocetNaPolozceRozpoctu(dataRow);
                    if (bAktualizaceCen)
                    {
                        drZmeny["cena_fakturovano_obdobi"] = decimal.Subtract(GlobalObj.VratJakoDecimalIDBnull(dataRow["cena_fakturovano_obdobi"]), ddmo);
                        drZmeny["cena_provedeno_celkem"] = decimal.Subtract(GlobalObj.VratJakoDecimalIDBnull(dataRow["cena_provedeno_celkem"]), ddpc);
                    }
                    break;

                case (int)TYP_UZLU.pol25:
                    if (GlobalObj.VratJakoDecimalIDBnull(dataRow["mn_fakturovano_obdobi"]) == decimal.Zero &&
                        GlobalObj.VratJakoDecimalIDBnull(dataRow["mn_provedeno_obdobi"]) == decimal.Zero
                        )
                    {
                        // Here index_radku is used directly as the position in the visible-node
                        // list.
                        upravenyUzel = (TreeNode)hlavni.VytvorSeznamJenUzlu()[(int)dataRow["index_radku"]];
                        hlavni.PrevedPZPnaPR(upravenyUzel);
                        (upravenyUzel.Tag as NODEDATA).TypDatUzlu = TYP_UZLU.pol15;
                    }
                    if (bAktualizaceCen)
                    {
                        drZmeny["cena_fakturovano_obdobi"] = decimal.Subtract(GlobalObj.VratJakoDecimalIDBnull(dataRow["cena_fakturovano_obdobi"]), ddmo);
                        drZmeny["cena_provedeno_celkem"] = decimal.Subtract(GlobalObj.VratJakoDecimalIDBnull(dataRow["cena_provedeno_celkem"]), ddpc);
                    }
                    break;

                default:
                    return upravenyUzel;
            }
            return upravenyUzel;
        }

        /// <summary>
        /// Optionally saves the protocol item, then marks its budget item's cache rows as not
        /// loaded and reloads their detail. The Select on kod_polozkyZP takes element 0, so an item
        /// missing from the cache throws IndexOutOfRangeException.
        /// </summary>
        public void PrepocetNaPolozceZP(DataRow row_ds_grid, bool provedSave)
        {
            DataRow dr = row_ds_grid;
            if (provedSave)
            {
                // Quantities are written as text and parsed back with FormatujTextNaDecimal before
                // saving.
                UlozitPolozku((int)dr["kod"],
                    GlobalObj.FormatujTextNaDecimal(dr["mn_provedeno_obdobi"].ToString()),
                    GlobalObj.FormatujTextNaDecimal(dr["mn_fakturovano_obdobi"].ToString()));
            }
            DataRow dr1 = hlavni.dtCachePolozkyRozpoctu.Select("kod_polozkyZP=" + dr["kod"])[0];
            int kodpol = (int)dr1["kod"];
            TreeNode ptn;
            DataRow[] qw = hlavni.dtCachePolozkyRozpoctu.Select(String.Format("kod = {0}", kodpol));
            if (qw.Length != 0)
            {
                for (int i = 0; i < qw.Length; i++)
                {
                    qw[i]["nactenoDetailne"] = false;
                    hlavni.NactiDetail((int)qw[i]["kod"], TYP_UZLU.pol15, qw[i]);
                }
            }

            DataRow[] zz1 = Ds_grid.Tables[0].Select(String.Format("kod = {0} AND typ_uzlu = {1}", kodpol, (int)TYP_UZLU.pol15));
            if (zz1.Length != 0)
            {
                for (int j = 0; j < zz1.Length; j++)
                {
                    // The tree nodes looked up here are found through index_radku in a freshly
                    // built visible-node list; an index outside the list throws.
                    ptn = (TreeNode)hlavni.VytvorSeznamJenUzlu()[(int)zz1[j]["index_radku"]];
                }
            }
            DataRow[] zz = Ds_grid.Tables[0].Select(String.Format("k_polozka = {0} AND typ_uzlu = {1}", kodpol, (int)TYP_UZLU.pol25));
            if (zz.Length != 0)
            {
                for (int i = 0; i < zz.Length - 1; i++)
                {
                    ArrayList Akt_Zobraz = hlavni.VytvorSeznamJenUzlu();
                    ptn = (TreeNode)Akt_Zobraz[(int)zz[i]["index_radku"]];
                }
            }
        }

        /// <summary>
        /// Forwards with no price update and no change row.
        /// </summary>
        public void RefreshUpProPolozkuZP(DataRow row_ds_grid, bool boolProvedAktualizaciGridu)
        {
            RefreshUpProPolozkuZP(row_ds_grid, boolProvedAktualizaciGridu, false, null);
            return;
        }

        /// <summary>
        /// Finds the tree node of a grid row through its index_radku in _nodes.
        /// </summary>
        public void RefreshUpProPolozkuZP(DataRow row_ds_grid, bool boolProvedAktualizaciGridu, bool bAktualizaceCen, DataRow drZmeny)
        {
            TreeNode uzelPolZP = (TreeNode)_nodes[(int)row_ds_grid["index_radku"]];
            RefreshUpProPolozkuZP(uzelPolZP, boolProvedAktualizaciGridu, bAktualizaceCen, drZmeny);
        }

        public void RefreshUpProPolozkuZP(TreeNode uzelPolZP, bool boolProvedAktualizaciGridu)
        {
            RefreshUpProPolozkuZP(uzelPolZP, boolProvedAktualizaciGridu, false, null);
        }

        /// <summary>
        /// Refreshes every level above a protocol item up to the variant. With bAktualizaceCen, the
        /// deltas in drZmeny are added to the cached price fields of each protocol, object and
        /// variant row met; otherwise each such row is marked not loaded and its detail reloaded.
        /// </summary>
        public void RefreshUpProPolozkuZP(TreeNode uzelPolZP, bool boolProvedAktualizaciGridu, bool bAktualizaceCen, DataRow drZmeny)
        {
            TreeNode vetevZP;
            // A protocol node is its own starting point; any other node starts from its parent.
            if ((uzelPolZP.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.zjp)
            {
                vetevZP = uzelPolZP;
            }
            else
            {
                vetevZP = uzelPolZP.Parent;

                // For an item under another item, both positions are found in _nodes and their
                // ds_grid rows read; the walk then jumps two levels up, past the parent group.
                if (((vetevZP.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.pol15) || ((vetevZP.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.pol25))
                {
                    int index = -1; int index1 = -1; // index ze souboru ze synchronizace
                    int k = 0; //index v sezname
                    foreach (TreeNode s1 in _nodes)
                    { 
                        if (s1 == vetevZP) index = k;
                        if (s1 == uzelPolZP) { index1 = k; }
                        k++;
                    }
                    NODEDATA vetev = vetevZP.Tag as NODEDATA;
                    NODEDATA polZP = uzelPolZP.Tag as NODEDATA;

                    DataRow dr1 = ds_grid.Tables[0].Rows[index];
                    DataRow dr2 = ds_grid.Tables[0].Rows[index1];
                    if (dr1 != null && dr2 != null)
                    {
                        // With change data present, this case clears bAktualizaceCen, so the whole
                        // protocol branch is reloaded instead of having deltas added.
                        if (Convert.ToInt32(dr2["typ_skupina_nadr"]) == 0) // s datovym uzlem je v datasetu spojen radek bez skupiny nadrazene - v tomto pripade se musi aktualizovat cela vetev ZP
                        {
                            uzelPolZP = vetevZP;
                            if (drZmeny != null)
                            {
                                bAktualizaceCen = false;

                            }
                        }

                    }
                    vetevZP = vetevZP.Parent; //vetevZP = skupina nadrazena ZP - ta se rovnou preskakuje
                    vetevZP = vetevZP.Parent; //vetevZP =ZP                                  
                }
            }

            while (vetevZP != null)
            {
                NODEDATA dt = vetevZP.Tag as NODEDATA;
                switch (dt.TypDatUzlu)
                {
                    case TYP_UZLU.zjp:
                        DataRow dr = hlavni.dtCacheZjistovaciProtokoly.Rows.Find(dt.kod);

                        //spocitani hodnot - soucet z uzlu nad uzlem a necim, co by v nem melo byt
                        if (dr != null)
                        {
                            if (bAktualizaceCen)
                            {
                                // Example: cached invoiced price 200 plus delta 50 stores 250;
                                // DBNull on either side counts as zero.
                                dr["cena_fakturovano_obdobi"] = GlobalObj.VratJakoDecimalIDBnull(dr["cena_fakturovano_obdobi"])
                                          + GlobalObj.VratJakoDecimalIDBnull(drZmeny["cena_fakturovano_obdobi"]);
                                dr["cena_provedeno_celkem"] = GlobalObj.VratJakoDecimalIDBnull(dr["cena_provedeno_celkem"])
                                         + GlobalObj.VratJakoDecimalIDBnull(drZmeny["cena_provedeno_celkem"]);
                            }
                            else
                            {
                                dr["nactenoDetailne"] = false;
                                hlavni.NactiDetail((int)dr["kod"], TYP_UZLU.zjp, dr);
                            }
                        }
                        // pokud se jedna o upraveny uzel, tak ho prvne zmenim v gridu
                        if (boolProvedAktualizaciGridu)
                        {
                            DataRow[] zz1 = ds_grid.Tables["aspe"].Select(String.Format("kod={0} AND typ_uzlu={1}", dt.kod, (int)dt.TypDatUzlu));
                            if (zz1.Length != 0)
                            {
                                for (int i = 0; i < zz1.Length; i++)
                                {
                                    {
                                        TreeNode ptn = (TreeNode)_nodes[(int)zz1[i]["index_radku"]];
                                        break;
                                    }
                                }
                            }
                        }
                        vetevZP = vetevZP.Parent;
                        break;
                    case TYP_UZLU.objekt:
                        DataRow dr2 = hlavni.dtCacheObjekty.Rows.Find(dt.kod);

                        if (bAktualizaceCen)
                        {
                            dr2["cena_fakturovano_obdobi"] = GlobalObj.VratJakoDecimalIDBnull(dr2["cena_fakturovano_obdobi"])
                                                           + GlobalObj.VratJakoDecimalIDBnull(drZmeny["cena_fakturovano_obdobi"]);
                            dr2["cena_provedeno_celkem"] = GlobalObj.VratJakoDecimalIDBnull(dr2["cena_provedeno_celkem"])
                                                           + GlobalObj.VratJakoDecimalIDBnull(drZmeny["cena_provedeno_celkem"]);
                        }
                        else
                        {
                        dr2["nactenoDetailne"] = false;
                        hlavni.NactiDetail(vetevZP, dr2);
                        }
                        // pokud se jedna o upraveny uzel, tak ho prvne zmenim v gridu
                        if (boolProvedAktualizaciGridu)
                        {
                            DataRow[] zz1 = ds_grid.Tables["aspe"].Select(String.Format("kod={0} AND typ_uzlu={1}", dt.kod, (int)dt.TypDatUzlu));
                            if (zz1.Length != 0)
                            {
                                for (int i = 0; i < zz1.Length; i++)
                                {
                                    {
                                        TreeNode ptn = (TreeNode)_nodes[(int)zz1[i]["index_radku"]];
                                        break;
                                    }
                                }
                            }
                        }
                        // The walk continues from the object to its parent.
                        vetevZP = vetevZP.Parent;
                        break;
                    // The variant is the top: its cached row 0 is updated or reloaded, and the
                    // walk ends.
                    case TYP_UZLU.varianta:
                        DataRow dr33 = hlavni.dtCacheVarianta.Rows[0];
                        if (bAktualizaceCen)
                        {
                            dr33["cena_fakturovano_obdobi"] = GlobalObj.VratJakoDecimalIDBnull(dr33["cena_fakturovano_obdobi"])
                                                           + GlobalObj.VratJakoDecimalIDBnull(drZmeny["cena_fakturovano_obdobi"]);
                            dr33["cena_provedeno_celkem"] = GlobalObj.VratJakoDecimalIDBnull(dr33["cena_provedeno_celkem"])
                                                           + GlobalObj.VratJakoDecimalIDBnull(drZmeny["cena_provedeno_celkem"]);
                        }
                        else
                        {
                        dr33["nactenoDetailne"] = false;
                        hlavni.NactiDetail((int)dr33["kod"],TYP_UZLU.varianta, dr33);
                        }
                        // pokud se jedna o upraveny uzel, tak ho prvne zmenim v gridu
                        if (boolProvedAktualizaciGridu)
                        {
                            DataRow[] zz1 = ds_grid.Tables["aspe"].Select(String.Format("kod={0} AND typ_uzlu={1}", (int)dr33["kod"], (int)TYP_UZLU.varianta));
                            if (zz1.Length != 0)
                            {
                                for (int i = 0; i < zz1.Length; i++)
                                {
                                    {
                                        TreeNode ptn = (TreeNode)_nodes[(int)zz1[i]["index_radku"]];
                                        break;
                                    }
                                }
                            }

                        }
                        vetevZP = null;
                        break;
                    default:
                        vetevZP = vetevZP.Parent;
                        break;
                }
            }

        }

        /// <summary>
        /// Walks from a protocol node, or from an item's parent (its grandparent when the parent is
        /// pol15), up to the variant and stops there; each step only moves to the parent.
        /// </summary>
        public void RefreshUpProPolozkuZP2(TreeNode uzelPolZP, bool boolProvedAktualizaciGridu)
        {
            TreeNode vetevZP;
            if ((uzelPolZP.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.zjp)
            {
                vetevZP = uzelPolZP;
            }
            else
            {
                vetevZP = uzelPolZP.Parent;
                if ((vetevZP.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.pol15)
                {
                    vetevZP = vetevZP.Parent;
                }         
            
            }

            while (vetevZP != null)
            {
                NODEDATA dt = vetevZP.Tag as NODEDATA;
                switch (dt.TypDatUzlu)
                {
                    case TYP_UZLU.zjp:
                        vetevZP = vetevZP.Parent;
                        break;
                    case TYP_UZLU.objekt:
                        vetevZP = vetevZP.Parent;
                        break;
                    case TYP_UZLU.varianta:
                        vetevZP = null;
                        break;
                    default:
                        vetevZP = vetevZP.Parent;
                        break;
                }
            }

        }
        /// <summary>
        /// Starting at the protocol's parent, reloads the detail of every object met and then of
        /// the variant, where it stops. A node without a parent continues to its previous visible
        /// node, so the walk ends at the variant or when no node is left.
        /// </summary>
        public void RefreshUpProZP(TreeNode uzelZP, bool boolProvedAktualizaciGridu)
        {

            TreeNode treeNode = uzelZP.Parent;
            while (treeNode != null)
            {
                NODEDATA nodedata = (NODEDATA)treeNode.Tag;
                switch (nodedata.TypDatUzlu)
                {
                    case TYP_UZLU.objekt:
                        DataRow dr2 = hlavni.dtCacheObjekty.Rows.Find(nodedata.kod);
                        dr2["nactenoDetailne"] = false;
                        hlavni.NactiDetail(treeNode, dr2);
                        if (boolProvedAktualizaciGridu)
                        {
                            DataRow[] tableRowArr = ds_grid.Tables["aspe"].Select(String.Format("kod={0} AND typ_uzlu={1}", nodedata.kod, (int)nodedata.TypDatUzlu));
                            if (tableRowArr.Length != 0)
                            {
                                for (int i = 0; i < tableRowArr.Length; i++)
                                {
                                    TreeNode uzelPtr = (TreeNode)_nodes[(int)tableRowArr[i]["index_radku"]];
                                    break;
                                }
                            }
                        }
                        if (treeNode.Parent == null)
                            treeNode = treeNode.PrevVisibleNode;
                        else
                            treeNode = treeNode.Parent;
                        break;
                    case TYP_UZLU.varianta:
                        DataRow dr3 = hlavni.dtCacheVarianta.Rows[0];
                        dr3["nactenoDetailne"] = false;
                        hlavni.NactiDetail((int)dr3["kod"],TYP_UZLU.varianta, dr3);
                        if (boolProvedAktualizaciGridu)
                        {
                            DataRow[] tableRowArr = ds_grid.Tables["aspe"].Select(String.Format("kod={0} AND typ_uzlu={1}", (int)dr3["kod"], (int)TYP_UZLU.varianta));
                            if (tableRowArr.Length != 0)
                            {
                                for (int i = 0; i < tableRowArr.Length; i++)
                                {
                                    TreeNode uzelPtr = (TreeNode)_nodes[(int)tableRowArr[i]["index_radku"]];
                                    break;
                                }
                            }
                        }
                        treeNode = null;
                        break;
                    default:
                        if (treeNode.Parent == null)
                            treeNode = treeNode.PrevVisibleNode;
                        else
                            treeNode = treeNode.Parent;
                        break;
                }
            }
        }

        private void OsetritZadaniProcentaVZjistProtokolu(int rowFlexu)
        {
        }

        /// <summary>
        /// Recursively turns budget-item nodes into protocol-item nodes for protocol izp. A pol15
        /// node first recurses into its children when they are loaded; then, if the cache holds its
        /// row for this protocol, the node takes type pol25 and the kod_polozkyZP code, and the
        /// cache row is flagged as a protocol item and as not loaded.
        /// </summary>
        public void HledejUzlyPolozkyRozpoctuAZmenNaPolozkyZP(TreeNode uzel, IZjistovaciProtokol izp)
        {
            // A node without a Tag ends the search below it, so its whole subtree is skipped.
            if (uzel.Tag == null) return;
            NODEDATA uzel2 = (uzel.Tag as NODEDATA);
            int kZjist = izp.KodVety;

            if (uzel2.TypDatUzlu == TYP_UZLU.pol15)
            {
                if (uzel2.boolNacteno)
                {
                    foreach (TreeNode s in uzel.Nodes)
                    {

                        HledejUzlyPolozkyRozpoctuAZmenNaPolozkyZP(s, izp);
                    }
                }
                DataRow[] z = hlavni.dtCachePolozkyRozpoctu.Select(String.Format("kod={0} AND k_zjist_protokol={1}", uzel2.kod, izp.KodVety));
                if (z.Length != 0)
                {
                    DataRow r = z[0];
                    r["nactenoDetailne"] = false;
                    r["JePolZP"] = true;
                    uzel2.TypDatUzlu = TYP_UZLU.pol25;
                    uzel2.kod = (int)z[0]["kod_polozkyZP"];
                    uzel.ForeColor = SystemColors.WindowText;
                }
            }
            else
            {
                // Other node types only pass the search down to their children.
                foreach (TreeNode s in uzel.Nodes)
                {
                    HledejUzlyPolozkyRozpoctuAZmenNaPolozkyZP(s, izp);
                }
            }
        }

        /// <summary>
        /// Reverse of the conversion above for one pol25 node, without recursion: the cache row
        /// linked by kod_polozkyZP and the protocol is unlinked (kod_polozkyZP set to -1) and the
        /// node gets type pol15 with the budget item's kod.
        /// </summary>
        private void HledejUzlyPolozkyZPAZmenNaPolozkyRozpoctu(TreeNode uzel, IZjistovaciProtokol izp)
        {
            if (uzel.Tag == null) return;
            NODEDATA uzel2 = (uzel.Tag as NODEDATA); 
            int kZjist = izp.KodVety;

            if (uzel2.TypDatUzlu == TYP_UZLU.pol25)
            {
                DataRow[] z = hlavni.dtCachePolozkyRozpoctu.Select(String.Format("kod_polozkyZP={0} AND k_zjist_protokol={1}", uzel2.kod, kZjist));
                if (z.Length != 0)
                {
                    // DataRow column lookup by name falls back to a case-insensitive match, so
                    // "JePOlZP" reaches the JePolZP column.
                    z[0]["JePOlZP"] = false;
                    z[0]["kod_polozkyZP"] = -1;
                    z[0]["nactenoDetailne"] = false;
                    DataRow r;
                    DataRow[] rr = hlavni.dtCachePolozkyRozpoctu.Select("kod=" + z[0]["kod"] + " and k_zjist_protokol=" + kZjist);
                    if (rr.Length != 0)
                    {
                        r = rr[0];
                        r["nactenoDetailne"] = false;
                    }
                    uzel2.TypDatUzlu = TYP_UZLU.pol15;
                    uzel2.kod = (int)rr[0]["kod"];
                    uzel2.boolNacteno = false;
                    uzel.ForeColor = QuareNia.SdileneCtrls.Barvy.PRObycejna;
                }
            }
        }

        /// <summary>
        /// Linear search of _nodes for the first node with the given kod and type; null when none
        /// matches.
        /// </summary>
        public TreeNode VratViditelnyUzel(int kod, TYP_UZLU typ_uzlu)
        {
            for (int i = 0; i < _nodes.Count; i++)
            {
                NODEDATA nd = (_nodes[i] as TreeNode).Tag as NODEDATA;
                if (nd.kod == kod && nd.TypDatUzlu == typ_uzlu)
                {
                    return (_nodes[i] as TreeNode);
                }
            }
            return null;
        }

        /// <summary>
        /// Turns a budget-item row with a non-zero period quantity into a protocol item: creates
        /// the item through ZalozitPolozkuZP, switches the row and its tree node to pol25 with the
        /// new code, and adds the item to hlavni's cache. With both quantities zero, nothing
        /// happens.
        /// </summary>
        public void PrepocetNaPolozceRozpoctu(DataRow row_ds_grid)
        {
            if (GlobalObj.FormatujTextNaDecimal(row_ds_grid["mn_provedeno_obdobi"].ToString()) == decimal.Zero
                && GlobalObj.FormatujTextNaDecimal(row_ds_grid["mn_fakturovano_obdobi"].ToString()) == decimal.Zero)
            {
                return;
            }
            // k_polozka must be copied from kod before kod is replaced by the new item's code
            // below. Example: budget item 120 gives k_polozka 120, then kod becomes the new item's
            // KodVety.
            row_ds_grid["k_polozka"] = (int)row_ds_grid["kod"];
            row_ds_grid["typ_uzlu"] = (int)TYP_UZLU.pol25;

            IPolozkaZP polZP = ZalozitPolozkuZP((int)row_ds_grid["kod"], (int)row_ds_grid["k_zjist_protokol"],
                                     GlobalObj.FormatujTextNaDecimal(row_ds_grid["mn_provedeno_obdobi"].ToString()),
                                     GlobalObj.FormatujTextNaDecimal(row_ds_grid["mn_fakturovano_obdobi"].ToString()));
            // This conversion takes the tree node at index_radku - 1 in the visible-node list.
            int index = (int)row_ds_grid["index_radku"] - 1;
            TreeNode uzelPolZP = hlavni.VytvorSeznamJenUzlu()[index] as TreeNode;
            NODEDATA nodedata = uzelPolZP.Tag as NODEDATA;
            nodedata.TypDatUzlu = TYP_UZLU.pol25;
            nodedata.kod = polZP.KodVety;
            row_ds_grid["kod"] = nodedata.kod;
            uzelPolZP.ForeColor = SystemColors.WindowText;
            hlavni.NovouPolozkuZPVlozitDoCache(nodedata.kod);
        }

        /// <summary>
        /// Creates a protocol item from a default "z_polozky" row with mnozstvi, provedeno,
        /// protocol and budget item filled in. Returns null when the protocol cannot be opened or
        /// both quantities are zero. Callers pass the performed quantity before the invoiced one,
        /// which lands in mnozstvi.
        /// </summary>
        public IPolozkaZP ZalozitPolozkuZP(int iKodPolozkyRozpoctu, int iKodZP, decimal decProvedeno, decimal decMnozstvi)
        {
            IZjistovaciProtokol _izp = hlavni._ImodulAspe.OtevriZjistovaciProtokol(iKodZP);
            if (_izp == null || (decMnozstvi == Decimal.Zero && decProvedeno == Decimal.Zero))
            {
                return null;
            }
            DataSet dsEmptyPolZP = hlavni._ImodulAspe.VytvorDefaultniVetu("z_polozky");
            DataRow drPolZP = dsEmptyPolZP.Tables[0].Rows[0];
            drPolZP["mnozstvi"] = decMnozstvi;
            drPolZP["provedeno"] = decProvedeno;
            drPolZP["k_zjist_protokol"] = iKodZP;
            drPolZP["k_polozka"] = iKodPolozkyRozpoctu;
            IPolozkaZP _ipz = null;
            _ipz = _izp.VytvorNovouPolozkuZP(dsEmptyPolZP);
            return _ipz;
        }

        /// <summary>
        /// Saves new quantities on an existing protocol item and recomputes its sub-rows in
        /// Tables[1] by their procento. An item that cannot be opened is skipped without notice,
        /// and a failed save shows a message instead of throwing.
        /// </summary>
        public void UlozitPolozku(int iKodPolozkyZP, decimal decProvedeno, decimal decMnozstvi)
        {
            IPolozkaZP _ipz = hlavni._ImodulAspe.OtevriPolozkuZP(iKodPolozkyZP);
            if (_ipz == null) return;
            DataSet ds = _ipz.VratVlastnosti();
            DataRow dr = ds.Tables[0].Rows[0];
            decimal prev = Convert.ToDecimal(dr["mnozstvi"]);
            dr["mnozstvi"] = decMnozstvi;
            dr["provedeno"] = decProvedeno;
            bool fakturacniDodatek = false;
            // The protocol's k_dodatek comes from the cache; when set, the addendum's typ_dodatku
            // is read from r_dodatky and value 1 marks an invoicing addendum.
            object typDdodatku = hlavni.dtCacheZjistovaciProtokoly.Select("kod=" + dr["k_zjist_protokol"])[0]["k_dodatek"];
            if (typDdodatku != DBNull.Value)
            {
                int typDodatku = Convert.ToInt16(hlavni._ImodulAspe.VratHodnotu("typ_dodatku", "r_dodatky", "kod = " + typDdodatku.ToString().Trim()));
                if (typDodatku == 1)
                {
                    fakturacniDodatek = true;
                }
            }

            if (fakturacniDodatek)
            {
                // For an invoicing addendum only the sub-rows' provedeno is recomputed, and only
                // when the stored quantity was not zero. Example: provedeno 40 and procento 25
                // give 10.
                if (prev != 0)//ne pro cerpanipz
                {
                    foreach (DataRow du in ds.Tables[1].Rows)
                    {
                        du["provedeno"] = (decProvedeno / 100) * Convert.ToDecimal(du["procento"]);
                    }
                }
            }
            else
            {
                dr["mnozstvi"] = decMnozstvi;
                dr["provedeno"] = decProvedeno;
                // Otherwise both mnozstvi and provedeno of every sub-row are recomputed from their
                // procento, with DBNull counting as zero.
                foreach (DataRow du in ds.Tables[1].Rows)
                {
                    du["mnozstvi"] = (decMnozstvi / 100) * GlobalObj.VratJakoDecimalIDBnull(du["procento"]);
                    du["provedeno"] = (decProvedeno / 100) * GlobalObj.VratJakoDecimalIDBnull(du["procento"]);
                }
            }

            if (!_ipz.SaveUdaje(ds))
            {
                MessageBox.Show(StringResource.VratString("strDataSaveFailed"));
            }
        }

        /// <summary>
        /// Edit gate for an event carrying row and column numbers: it starts cancelled and allows
        /// editing only the two quantity columns of non-equalizing pol15 or pol25 rows. e.Row - 1
        /// is used as the ds_grid row index.
        /// </summary>
        private void c1FlexGrid1_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            e.Cancel = true;
            if (e.Col == iSloupecMnozstviProvedenoVObdobi || e.Col == iSloupecMnozstviFakturovanoVObdobi)
            {
                DataRow dr = ds_grid.Tables[0].Rows[e.Row - 1];
                ImodulRealizace modulRealizaceInt = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRealizace();
                // When protocol state is shown, the nearest protocol row above is checked and
                // editing is refused while its teldarel_schvaleno is false. The scan stops at
                // index 1, so row 0 is never checked.
                if (modulRealizaceInt.zobrazitStavZP(var.KodVety))
                {
                    DataRow drRadekUzel = null;
                    for (int i = e.Row - 2; i > 0; i--)
                    {
                        drRadekUzel = ds_grid.Tables[0].Rows[i];
                        if ((int)drRadekUzel["TYP_UZLU"] == (int)TYP_UZLU.zjp)
                        {
                            DataSet dsDataStavuZP = modulRealizaceInt.VratDataStavZP((int)drRadekUzel["kod"]);
                            if (dsDataStavuZP.Tables[0].Rows[0]["teldarel_schvaleno"] != DBNull.Value)
                            {
                                if (!(bool)dsDataStavuZP.Tables[0].Rows[0]["teldarel_schvaleno"])
                                {
                                    e.Cancel = true;
                                    return;
                                }
                            }
                            break;
                        }
                    }
                }
                // dt_4 holds the budget rows linked to this row's kod; it serves as fallback for
                // the protocol code and for the measurement test below.
                DataRow[] dt_4 =  hlavni.dtCachePolozkyRozpoctu.Select (String.Format("kod_polozkyZP = {0}", dr["kod"]));
                //zakazani editace polozky, pokud je to trzba na limitke
                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL)
                {
                    if (dr != null && ((int)dr["TYP_UZLU"] == (int)TYP_UZLU.pol25 || (int)dr["TYP_UZLU"] == (int)TYP_UZLU.pol15))
                    {
                        Object o = dr["k_zjist_protokol"];

                        if (o == DBNull.Value)
                        {
                            if (dt_4.Length != 0 && dt_4[0]["k_zjist_protokol"] != null) o = dt_4[0]["k_zjist_protokol"];
                        }

                        if (o != DBNull.Value && hlavni.dtCacheZjistovaciProtokoly.Rows.Find(o)["teldarel_schvaleno"] != DBNull.Value && (bool)hlavni.dtCacheZjistovaciProtokoly.Rows.Find(o)["teldarel_schvaleno"])
                        {
                            ISecurity rozhraniISecurity = AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity;
                            if (rozhraniISecurity != null && !rozhraniISecurity.RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_edit", System.Configuration.ConfigurationSettings.AppSettings["rezim"]))
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                }

                if (((int)dr["TYP_UZLU"] == (int)TYP_UZLU.pol25 || (int)dr["TYP_UZLU"] == (int)TYP_UZLU.pol15) && !Convert.ToBoolean(dr["k_vyr_fak"]))
                {
                    // The invoiced column of a pol25 row whose budget item has a measurement stays
                    // locked.
                    if (e.Col == iSloupecMnozstviFakturovanoVObdobi && (int)dr["TYP_UZLU"] == (int)TYP_UZLU.pol25)
                    {
                        DataRow dr4 = dt_4[0];
                        
                        if (dr4["ma_vymer"] is bool && (bool)dr4["ma_vymer"])
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }



            }
            else e.Cancel = true;
        }

        /// <summary>
        /// Decides whether cell (radek, columns) may be edited. Quantity columns require a pol15 or
        /// pol25 row whose protocol is not locked by approval, closing date, k_faktura or
        /// k_ZP_sdruzeni; the percentage column requires a row other than varianta or objekt whose
        /// protocol allows editing. It is called on every CellEnter, EditingControlShowing and
        /// pasted cell, and opens server objects on each call.
        /// </summary>
        private bool JeEditovatelne(int radek, int columns)
        {
            // The gray fore color painted by ObarvitJedenRadekDataGridu on inactive rows blocks
            // editing. This reads the current cell, not the cell given by the arguments.
            if (dataGridView1.CurrentCell.Style.ForeColor == Color.FromArgb(195, 195, 195)) return false;

            if (columns == iSloupecMnozstviProvedenoVObdobi || columns == iSloupecMnozstviFakturovanoVObdobi)
            {
                // The variant's uzavirat_cerpani flag and closing date drive the date lock below;
                // a DBNull date becomes DateTime.MinValue, which locks nothing.
                DataSet rslt001 = ((IPrvek)hlavni._var).VratVlastnosti(new string[] { "uzavirat_cerpani", "dat_uzaverky_fa" });
                bool uzavirat_cerpani = (rslt001.Tables[0].Rows[0]["uzavirat_cerpani"] is bool) ? Convert.ToBoolean(rslt001.Tables[0].Rows[0]["uzavirat_cerpani"]) : false;
                DateTime dat = rslt001.Tables[0].Rows[0]["dat_uzaverky_fa"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rslt001.Tables[0].Rows[0]["dat_uzaverky_fa"]);

                DataRow row_ds_grid = Ds_grid.Tables[0].Rows[radek];

                //zruseni editace kvuli potvrzeni na limitke
                ImodulRealizace modulRealizaceInt = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRealizace();
                DataRow drRadekUzel = null;
                // Scans upward from radek - 2 for the nearest protocol row and checks its state;
                // the scan stops at index 1.
                for (int i = radek - 2; i > 0; i--)
                {
                    drRadekUzel = Ds_grid.Tables[0].Rows[i];
                    if ((int)drRadekUzel["TYP_UZLU"] == (int)TYP_UZLU.zjp)
                    {
                        DataSet dsDataStavuZP = modulRealizaceInt.VratDataStavZP((int)drRadekUzel["kod"]);
                        if (modulRealizaceInt.zobrazitStavZP(var.KodVety))
                        {
                            if (dsDataStavuZP.Tables[0].Rows[0]["teldarel_schvaleno"] is bool && !(bool)dsDataStavuZP.Tables[0].Rows[0]["teldarel_schvaleno"])
                            {
                                return false;
                            }
                        }

                        // jestli se nudi zmena ukonceneho rozpoctu
                        if (uzavirat_cerpani && dat.Date >= Convert.ToDateTime(dsDataStavuZP.Tables[0].Rows[0]["vystaveni"]).Date)
                            return false;

                        // Either field above zero locks the quantity columns.
                        if (Convert.ToInt32(dsDataStavuZP.Tables[0].Rows[0]["k_faktura"]) > 0 || Convert.ToInt32(dsDataStavuZP.Tables[0].Rows[0]["k_ZP_sdruzeni"]) > 0) return false;
                        break;
                    }
                }



                if (row_ds_grid != null && ((int)row_ds_grid["TYP_UZLU"] == (int)TYP_UZLU.pol25 || (int)row_ds_grid["TYP_UZLU"] == (int)TYP_UZLU.pol15))
                {
                    // The row's protocol code, or for a row without one, the protocol of the
                    // budget item linked through kod_polozkyZP.
                    Object o = row_ds_grid["k_zjist_protokol"];
                    if (o == DBNull.Value)
                    {
                        DataRow[] dr = hlavni.dtCachePolozkyRozpoctu.Select(String.Format("kod_polozkyZP = {0}", row_ds_grid["kod"]));
                        if (dr.Length != 0 && dr[0]["k_zjist_protokol"] != null) o = dr[0]["k_zjist_protokol"];
                    }
                    // With TELDAREL on, items of an approved protocol are editable only with the
                    // REAL_SCHVAL_ZP_edit role in the configured rezim.
                    if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL)
                    {
                        if (o != DBNull.Value && hlavni.dtCacheZjistovaciProtokoly.Rows.Find(o)["teldarel_schvaleno"] != DBNull.Value && (bool)hlavni.dtCacheZjistovaciProtokoly.Rows.Find(o)["teldarel_schvaleno"])
                        {
                            ISecurity rozhraniISecurity = AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity;
                            if (rozhraniISecurity != null && !rozhraniISecurity.RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_edit", System.Configuration.ConfigurationSettings.AppSettings["rezim"]))
                            {
                                return false;
                            }
                        }
                    }

                    // Non-equalizing items: the budget row dr1 is found (reloading its detail when
                    // a pol25 has to be matched through k_polozka), then the closing date and
                    // k_faktura or k_ZP_sdruzeni of the row's own protocol are checked.
                    if (!Convert.ToBoolean(row_ds_grid["k_vyr_fak"]) && ((int)row_ds_grid["TYP_UZLU"] == (int)TYP_UZLU.pol25 || (int)row_ds_grid["TYP_UZLU"] == (int)TYP_UZLU.pol15))
                    {
                        DataRow dr1;

                        if((int)row_ds_grid["TYP_UZLU"] == (int)TYP_UZLU.pol25)
                        { 
                        DataRow[] uu = hlavni.dtCachePolozkyRozpoctu.Select("kod_polozkyZP=" + row_ds_grid["kod"]);
                        if (uu.Length != 0) dr1 = uu[0];
                        else
                        {
                            dr1 = hlavni.dtCachePolozkyRozpoctu.Select("kod=" + row_ds_grid["k_polozka"] + " and k_zjist_protokol=" + row_ds_grid["k_zjist_protokol"])[0];
                            dr1["nactenoDetailne"] = false;
                            dr1["JePOlZP"] = true;
                            hlavni.NactiDetail((int)dr1["kod"], TYP_UZLU.pol25, dr1);
                        }
                        }
                        else
                        {
                            dr1 = hlavni.dtCachePolozkyRozpoctu.Select("kod=" + row_ds_grid["kod"] + " and k_zjist_protokol=" + row_ds_grid["k_zjist_protokol"])[0];
                        }

                        // A protocol issued on or before the variant's closing date is locked when
                        // uzavirat_cerpani is set.
                        if (uzavirat_cerpani && dat.Date >= Convert.ToDateTime(hlavni.dtCacheZjistovaciProtokoly.Rows.Find(row_ds_grid["k_zjist_protokol"])["vystaveni"]).Date)
                        {
                            return false;
                        }
                        DataRow zz = hlavni.dtCacheZjistovaciProtokoly.Rows.Find(row_ds_grid["k_zjist_protokol"]);
                        if (GlobalObj.VratJakoIntIDBnull(zz["k_faktura"]) > 0 || GlobalObj.VratJakoIntIDBnull(zz["k_ZP_sdruzeni"]) > 0)
                        {
                            return false;
                        }
                        // An item whose budget row has a measurement is editable here; without one
                        // it still reaches the general item rule below.
                        if (dr1["ma_vymer"] is bool)
                        {
                            if ((bool)dr1["ma_vymer"])
                            {
                                return true;
                            }
                        }

                    }
                    // Any item row that passed the checks above is editable; other rows in a
                    // quantity column fall through to the test below, which returns false for
                    // them.
                    if ((int)row_ds_grid["TYP_UZLU"] == (int)TYP_UZLU.pol25 || (int)row_ds_grid["TYP_UZLU"] == (int)TYP_UZLU.pol15)
                    {
                        return true;
                    }
                }
            }
            // The percentage column needs a non-empty table and a row other than varianta or
            // objekt. The row type and protocol below are read at the current cell's row, not at
            // radek.
            if (Ds_grid.Tables[0].Rows.Count > 0 && (int)Ds_grid.Tables[0].Rows[radek]["TYP_UZLU"] != (int)TYP_UZLU.varianta && (int)Ds_grid.Tables[0].Rows[radek]["TYP_UZLU"] != (int)TYP_UZLU.objekt && columns == iSloupecPodilProc)
            {
                if ((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["typ_uzlu"] == (int)TYP_UZLU.zjp)
                {
                    IZjistovaciProtokol izp = hlavni._ImodulAspe.OtevriZjistovaciProtokol((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["kod"]);
                    if (!izp.MuzuEditovat())
                    {
                        return false;
                    }
                }
                if ((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["typ_uzlu"] == (int)TYP_UZLU.SD)
                {
                    IZjistovaciProtokol izp = hlavni._ImodulAspe.OtevriZjistovaciProtokol((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["k_zjist_protokol"]);
                    if (!izp.MuzuEditovat())
                    {
                        return false;
                    }
                }
                if ((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["typ_uzlu"] == (int)TYP_UZLU.pol15)
                {
                    IZjistovaciProtokol izp = hlavni._ImodulAspe.OtevriZjistovaciProtokol((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["k_zjist_protokol"]);
                    if (!izp.MuzuEditovat())
                    {
                        return false;
                    }
                }
                if ((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["typ_uzlu"] == (int)TYP_UZLU.pol25)
                {
                    IZjistovaciProtokol izp = hlavni._ImodulAspe.OtevriZjistovaciProtokol((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["k_zjist_protokol"]);
                    if (!izp.MuzuEditovat())
                    {
                        return false;
                    }
                }
                // Row types not checked above accept the percentage edit.
                return true;
            }
            else
            {
                return false;
            }
        }

        private void c1FlexGrid1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void SynchroSeznamProStromCerpani_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Creates a protocol item for each ds_grid row with a temporary negative kod, as given out
        /// by PrepocetNaPolozceRozpoctu2.
        /// </summary>
        public void HromadneUkladaniPolozek()
        {
            DataRow[] z = ds_grid.Tables["aspe"].Select(String.Format("kod<{0}", 0));
            foreach (DataRow d in z)
            {
                ZalozitPolozkuZP((int)d["k_polozka"], (int)d["k_zjist_protokol"],
                        (decimal)d["mn_provedeno_obdobi"],
                        (decimal)d["mn_fakturovano_obdobi"]);
            }
        }


        /// <summary>
        /// Converts a budget row to a protocol item in memory only, using the next temporary code;
        /// newKod then moves down by one, so -1 is followed by -2. The tree node is taken from
        /// _nodes at index_radku, and PrepocetNaPolozceZP then runs without saving.
        /// </summary>
        public void PrepocetNaPolozceRozpoctu2(DataRow row_ds_grid)
        {
            row_ds_grid["k_polozka"] = (int)row_ds_grid["kod"];
            row_ds_grid["typ_uzlu"] = (int)TYP_UZLU.pol25;

            row_ds_grid["kod"] = newKod;

            int index = (int)row_ds_grid["index_radku"];
            TreeNode uzelPolZP = _nodes[index] as TreeNode;
            NODEDATA nodedata = uzelPolZP.Tag as NODEDATA;
            nodedata.TypDatUzlu = TYP_UZLU.pol25;
            nodedata.kod = newKod;
            newKod--;
            uzelPolZP.ForeColor = SystemColors.WindowText;
            PrepocetNaPolozceZP(row_ds_grid, false);
        }

        /// <summary>
        /// Same refresh as PrepocetNaPolozceZP without the save, using ds_grid and _nodes: the
        /// budget item's cache rows are reloaded and the related tree nodes looked up.
        /// </summary>
        public void PrepocetNaPolozceZPjenVDS(DataRow row_ds_grid, bool provedSave)
        {
            DataRow dr = row_ds_grid;
            DataRow dr1 = hlavni.dtCachePolozkyRozpoctu.Select("kod_polozkyZP=" + dr["kod"].ToString())[0];
            int kodpol = (int)dr1["kod"];
            TreeNode ptn;
            DataRow[] qw = hlavni.dtCachePolozkyRozpoctu.Select(String.Format("kod = {0}", kodpol));
            if (qw.Length != 0)
            {
                foreach (DataRow w in qw)
                {
                    w["nactenoDetailne"] = false;
                    hlavni.NactiDetail((int)w["kod"], TYP_UZLU.pol15, w);
                }
            }

            DataRow[] zz1 = ds_grid.Tables[0].Select(String.Format("kod = {0} AND typ_uzlu = {1}", (int)dr1["k_polozka"], (int)TYP_UZLU.pol15));
            if (zz1.Length != 0)
            {
                for (int j = 0; j < zz1.Length; j++)
                {
                    ptn = (TreeNode)_nodes[(int)zz1[j]["index_radku"]];
                }
            }
            DataRow[] zz = ds_grid.Tables[0].Select(String.Format("k_polozka = {0} AND typ_uzlu = {1}", kodpol, (int)TYP_UZLU.pol25));
            if (zz.Length != 0)
            {
                for (int i = 0; i < zz.Length; i++)
                {
                    ptn = (TreeNode)_nodes[(int)zz[i]["index_radku"]];
                }
            }
        }

        /// <summary>
        /// Recomputes totals of ds_grid row rowFlexu - 1 for each changed column index, using
        /// puvodniString as the previous period value.
        /// </summary>
        private TreeNode OsetritZmenuCenyJenvDS(int rowFlexu, ArrayList ZmeneneSloupce)
        {
      
            DataRow dataRow = ds_grid.Tables[0].Rows[rowFlexu-1];
            TreeNode upravenyUzel = null;
            upravenyUzel = (TreeNode)_nodes[(int)dataRow["index_radku"]];
         
            // v tucnem radku spocitat, kolik bylo puvodne provedeno, a rozdil k danemu uzlu/uzly prictu
            foreach (int rd in ZmeneneSloupce)
            {
                if (rd == iSloupecMnozstviFakturovanoVObdobi)
                {
                         DataRow dr = ds_grid.Tables["aspe"].Rows[rowFlexu - 1];
                         // Example: total 50, previous period 10, new period 15 gives 55; with
                         // budget 100, remaining is 45. The percentage is period over budget times
                         // 100, passed through Znacky.Round5 and stored as text with "%"; a zero
                         // budget makes the decimal division throw DivideByZeroException.
                         dr["mn_fakturovano_celkem"] = Convert.ToDecimal(dr["mn_fakturovano_celkem"]) - Convert.ToDecimal(puvodniString) + Convert.ToDecimal(dr["mn_fakturovano_obdobi"]);
                        dr["mn_fakturovano_zbyva"]  = Convert.ToDecimal(dr["mn_rozpocet"]) - Convert.ToDecimal(dr["mn_fakturovano_celkem"]);
                         dr["podil_procenta_cerpani"] = Convert.ToString(AspeShared.Dodatky.Znacky.Round5(Convert.ToDecimal(dr["mn_fakturovano_obdobi"]) / Convert.ToDecimal(dr["mn_rozpocet"]) * 100, 2)).Trim() + "%";
                      
                }
                if (rd == iSloupecMnozstviProvedenoVObdobi)
                {

                    DataRow dr = ds_grid.Tables["aspe"].Rows[rowFlexu - 1];
                    // Same arithmetic for the performed quantity, with remaining measured against
                    // mn_rozpocet_provedeno.
                    dr["mn_provedeno_celkem"] = Convert.ToDecimal(dr["mn_provedeno_celkem"]) - Convert.ToDecimal(puvodniString) + Convert.ToDecimal(dr["mn_provedeno_obdobi"]);
                    dr["mn_provedeno_zbyva"] = Convert.ToDecimal(dr["mn_rozpocet_provedeno"]) - Convert.ToDecimal(dr["mn_provedeno_celkem"]);
                }



            }
            return upravenyUzel;
        }

        /// <summary>
        /// True when every character is a digit or '.', so "" and "12.5" are true while "-3" and
        /// "1,5" are false; Char.IsDigit also accepts digits from other scripts.
        /// </summary>
        private bool IsNumeric(string s)
        {
            foreach (char c in s)
            {
                if (!Char.IsDigit(c) && c != '.') return false;
            }
            return true;
        }
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// A right click in the header band opens a drop-down with a checked list of column headers
        /// that toggles visibility; a left click there records the hit for dragging. 32 matches the
        /// header height set in AktualizujGrid2.
        /// </summary>
        private void dataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
           
            mysi = true;
         
            if (e.Button == MouseButtons.Right && e.Location.Y < 32)
            {
                // A new list box and drop-down are created on every right click.
                mCheckedListBox = new AspeClient.SdileneCtrls.TextBoxs.AspeListCheckBox();
                ToolStripControlHost mListBoxHost = new ToolStripControlHost(mCheckedListBox);
                mListBoxHost.Padding = Padding.Empty;
                mListBoxHost.Margin = Padding.Empty;
                mListBoxHost.AutoSize = false;
                ToolStripDropDown toolStripDropDown = new ToolStripDropDown();
                toolStripDropDown.Padding = Padding.Empty;
                mCheckedListBox.Height = mCheckedListBox.Height + 60;
                mCheckedListBox.ItemCheck += new AspeClient.SdileneCtrls.TextBoxs.AspeListCheckBox.ItemCheckedEventHandler(mCheckedListBox_ItemCheck);

                toolStripDropDown.Items.Add(mListBoxHost);

                foreach (DataGridViewColumn current in dataGridView1.Columns)
                {
                    // Technical columns are left out of the list by Name; each item starts checked
                    // when its column is visible.
                    if (current.Name.ToString() != "kod"
                        && current.Name.ToString() != "typ_uzlu"
                        && current.Name.ToString() != "kod_r_strom"
                        && current.Name.ToString() != "kod_r_strom_predch"
                        && current.Name.ToString() != "k_zjist_protokol"
                        && current.Name.ToString() != "index_radku"
                        && current.Name.ToString() != "k_vyr_fak"
                        && current.Name.ToString() != "k_polozka"
                        && current.Name.ToString() != "typ_skupina_nadr"
                        && current.Name.ToString() != "dodatek_uzavren"
                        && current.Name.ToString() != "Vybrat")
                        this.mCheckedListBox.Add(current.HeaderText, current.Visible);
                }

                toolStripDropDown.Show(base.PointToScreen(new Point(e.X, e.Y)));
            }
            else
                if (e.Button == MouseButtons.Left && e.Location.Y < 32)
                {
                    myHitForDrag = dataGridView1.HitTest(e.X , e.Y);
                }
        }

        /// <summary>
        /// Shows or hides every column whose header text matches the toggled item and keeps
        /// schovane in step. ArrayList.Remove drops only the first occurrence, and hiding adds the
        /// text again each time.
        /// </summary>
        private void mCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                if (e.NewValue == CheckState.Checked)
                {
                    if (column.HeaderText == ((Control)mCheckedListBox.Items[e.Index]).Text)
                    {
                        column.Visible = true;
                        if (schovane.Contains(((Control)mCheckedListBox.Items[e.Index]).Text)) schovane.Remove(((Control)mCheckedListBox.Items[e.Index]).Text);
                    }
                    
                }
                else
                {

                    if (column.HeaderText == ((Control)mCheckedListBox.Items[e.Index]).Text)
                    {
                        column.Visible = false;
                        schovane.Add(((Control)mCheckedListBox.Items[e.Index]).Text);
                    }
                }
              
            }

        }

        /// <summary>
        /// Saves layout on leaving: upravConfig first copies widths, visibility and order into the
        /// XML, then the XML is written, then the progress column's position.
        /// </summary>
        private void SynchroSeznamProStromCerpani_Leave(object sender, EventArgs e)
        {
            upravConfig();
            AspeClient.Tools.Konfigurace.ZapisKonfiguraci(config, xmlDocConfig.OuterXml, false);
            UkladaniKonfiguraceSloupceProcento();
        }
        /// <summary>
        /// The progress column has no entry in the XML, so its display index is stored under its
        /// own configuration key.
        /// </summary>
        private void UkladaniKonfiguraceSloupceProcento()
        {
            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                if (col is DataGridViewProgressColumn && col.Name == "progress")
                {
                    int progIndex = col.DisplayIndex;
                    AspeClient.Tools.Konfigurace.ZapisKonfiguraci("SynchroCerpaniSloupecProcento", progIndex, false);
                    break;
                }
            }
        }

        /// <summary>
        /// Copies each configured column's current width, visibility and display index into the
        /// matching "grid" element; each element must already carry width, visible and displayindex
        /// attributes.
        /// </summary>
        private void upravConfig()
        {
            OsetriNepojmenovaneSloupce();
            XmlNodeList xmlNodesList;
            XmlNode xmlNode;
            XmlElement xmlRoot = xmlDocConfig.DocumentElement;


            xmlNodesList = xmlRoot.GetElementsByTagName("grid");


            if ((xmlNodesList != null) && (xmlNodesList.Count > 0))
            {
                xmlNode = xmlNodesList.Item(0);
                foreach (XmlElement nn in xmlNode.ChildNodes)
                {
                    foreach (DataGridViewColumn col in dataGridView1.Columns)
                    {
                        if (nn.Attributes["name"].Value == col.DataPropertyName)
                        {
                            nn.Attributes["width"].Value = col.Width.ToString();
                            nn.Attributes["visible"].Value = col.Visible.ToString();
                            nn.Attributes["displayindex"].Value = col.DisplayIndex.ToString();
                            
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives a column with an empty Name its index as a name.
        /// </summary>
        private void OsetriNepojmenovaneSloupce()
        {
            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                if (col.Name == "") col.Name = col.Index.ToString();
            }
        }

     

        /// <summary>
        /// Sets ReadOnly for the entered cell from JeEditovatelne and records the cell's current
        /// value as the old value for CellEndEdit. A non-decimal value, for example DBNull, leaves
        /// the old value from an earlier cell in place.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (!JeEditovatelne(e.RowIndex, e.ColumnIndex))
                dataGridView1.CurrentCell.ReadOnly = true;
            else
                dataGridView1.CurrentCell.ReadOnly = false;
            if (dataGridView1.CurrentCell.ColumnIndex == iSloupecMnozstviFakturovanoVObdobi)
            {
                if (dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[iSloupecMnozstviFakturovanoVObdobi].Value is decimal)
                    puvFakt = (decimal)dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[iSloupecMnozstviFakturovanoVObdobi].Value;
            }
            else if (dataGridView1.CurrentCell.ColumnIndex == iSloupecMnozstviProvedenoVObdobi)
            {
                if (dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[iSloupecMnozstviProvedenoVObdobi].Value is decimal)
                    puvProv = (decimal)dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[iSloupecMnozstviProvedenoVObdobi].Value;
            }
            else if (dataGridView1.CurrentCell.ColumnIndex == iSloupecPodilProc)
            {
                if (dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[iSloupecPodilProc].Value is decimal)
                    puvProc = (decimal)dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[iSloupecPodilProc].Value;
            }

        }

        /// <summary>
        /// Marks that an edit was validated; the cell's text is not changed here.
        /// </summary>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            byledit = true;
            if (dataGridView1.CurrentCell.Value == null) return;
            string novehodnota = dataGridView1.CurrentCell.Value.ToString();

            if (e.ColumnIndex != iSloupecPodilProc)
            {
                if (novehodnota == null || novehodnota == string.Empty)
                {
                    novehodnota = System.Convert.ToString(decimal.Zero);
                }
            }
        }

        /// <summary>
        /// For an editable cell, makes it writable and hooks the editing TextBox's KeyPress, Enter
        /// and Leave. tb_Leave removes the KeyPress and Leave subscriptions, since the grid reuses
        /// its editing control between edits.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (dataGridView1.CurrentCell.ColumnIndex < 0) return;
            if (!JeEditovatelne(dataGridView1.CurrentCell.RowIndex, dataGridView1.CurrentCell.ColumnIndex))
            {
                if (dataGridView1.CurrentCell != null) dataGridView1.CurrentCell.ReadOnly = true;
                else
                {
                    dataGridView1.CurrentCell.ReadOnly = false;
                   TextBox textBox = e.Control as TextBox;
                    if (textBox == null) return;

                    editingBox = textBox;
                    textBox.KeyPress += new KeyPressEventHandler(tb_KeyPress);
                    textBox.Enter += new EventHandler(tb_Enter);
                    textBox.Leave += new EventHandler(tb_Leave);



                }
            }
            else
            {
                //vsechno editovatelne
                dataGridView1.CurrentCell.ReadOnly = false;
                TextBox textBox = e.Control as TextBox;
                if (textBox == null) return;

                editingBox = textBox;
                textBox.KeyPress += new KeyPressEventHandler(tb_KeyPress);
                textBox.Enter += new EventHandler(tb_Enter);
                textBox.Leave += new EventHandler(tb_Leave);
            }
              }
        /// <summary>
        /// Set by Escape and konciNaSave so that the next tb_Leave skips its mouse-based commit;
        /// tb_Leave resets it on that path.
        /// </summary>
        private bool zeSejvu = false;

        /// <summary>
        /// Reports whether the user has been typing in the editing text box.
        /// </summary>
        public bool PosunKlavesou
        {
            get { return zadaval; }
        }


        public bool PosledniRadekEditu
        {
            get { return posledniRadek; }
            set { posledniRadek = value; }
        }

        /// <summary>
        /// Reads and writes posledniRadek, not the zeSejvu field.
        /// </summary>
        public bool ZeSejvu
        {
            get { return posledniRadek; }
            set { posledniRadek = value; }
        }

      

        /// <summary>
        /// Commits an open edit with posledniRadek set, so CellEndEdit skips its redraw, and
        /// zeSejvu set, so tb_Leave skips its own commit; both flags are cleared afterwards. With
        /// no current cell it does nothing.
        /// </summary>
        public void konciNaSave()
        {
            if (dataGridView1.CurrentCell == null) return;
            posledniRadek = true;
            zeSejvu = true;
            if (dataGridView1.CurrentCell.IsInEditMode) dataGridView1.EndEdit();
           posledniRadek = false;
           zeSejvu = false;
        }
        /// <summary>
        /// When focus leaves the editor after mouse use, and not through save or Escape, and the
        /// mouse is over a grid cell, commits the edit and redraws once. Double-click handling is
        /// detached meanwhile so the commit is not taken for a toggle.
        /// </summary>
        private void tb_Leave(object sender, EventArgs e)
        {
            if (mysi && !zeSejvu)
            {
                 Point mousePos = MousePosition;
                    // With the grid docked to fill the control, its Left and Top are 0, so this is
                    // the grid's client origin on screen and the difference below is a client
                    // coordinate.
                    Point zelinkaP = dataGridView1.PointToScreen(new Point(dataGridView1.Left, dataGridView1.Top));
                    DataGridView.HitTestInfo test = dataGridView1.HitTest(mousePos.X - zelinkaP.X, mousePos.Y - zelinkaP.Y);
                    if (test.Type == DataGridViewHitTestType.Cell)
                    {
                        dataGridView1.CellDoubleClick -= new DataGridViewCellEventHandler(dataGridView1_CellDoubleClick);

                        posledniRadek = true;
                        if (dataGridView1.CurrentCell.IsInEditMode) dataGridView1.EndEdit();
                        posledniRadek = false;
                        hlavni.NastavSynchroData();
                        dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(dataGridView1_CellDoubleClick);

                    }
                    zadaval = false;
                }
            else zeSejvu = false;
            // Unhooks the KeyPress and Leave handlers from the editor used in this edit.
            if (editingBox != null)
            {
                editingBox.KeyPress -= new KeyPressEventHandler(tb_KeyPress);
                editingBox.Leave -= new EventHandler(tb_Leave);
                editingBox = null;
            }
            
            // The progress column's position is saved after every edit.
            UkladaniKonfiguraceSloupceProcento();
            

        }

        private void tb_Enter(object sender, EventArgs e)
        {
            zadaval = true;
            mysi = true;

        }
        
        /// <summary>
        /// Filters keys typed into a cell. Once the text already reached ±999999999999.999999,
        /// further keys are refused unless the whole text is selected. Only digits, backspace (8),
        /// ',', '.' and '-' pass. The test reads the text before the current key is applied.
        /// </summary>
        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            String newText = dataGridView1.CurrentCell.GetEditedFormattedValue(dataGridView1.CurrentCell.RowIndex, DataGridViewDataErrorContexts.Display).ToString();

            decimal newValue;
            if (decimal.TryParse(newText, out newValue))
            {
                if (newValue <= -999999999999.999999m || newValue >= 999999999999.999999m)
                {
                    if ((sender as TextBox).SelectionLength != 0 && (sender as TextBox).SelectionLength == (sender as TextBox).TextLength)
                        e.Handled = false;
                    else e.Handled = true;
                }
            }

            // char.IsNumber also lets through other numeric characters, for example superscript
            // digits.
            if ((!char.IsNumber(e.KeyChar)) && (e.KeyChar != (char)8) && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != '-' )
            {
                e.Handled = true;
            }
            else if (e.KeyChar == '\t' || e.KeyChar == '.' || e.KeyChar == (char)8)
            {
                // Tab never gets here because the test above already refused it; '.' and backspace
                // are allowed again even past the size limit, so an over-long value can still be
                // shortened.
                e.Handled = false;
            }
        }
        /// <summary>
        /// Serializes any object into bytes with BinaryFormatter; a type without [Serializable]
        /// makes Serialize throw SerializationException.
        /// </summary>
        public static byte[] ObjectToByteArray(Object obj)
        {
            BinaryFormatter bf = new BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                bf.Serialize(ms, obj);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Applies an invoiced quantity written by Paste to Ds_grid and the caches. An unchanged
        /// value only resets puvFakt. A pol15 row also gets the performed quantity and goes through
        /// OsetritZmenuCeny; a pol25 row is persisted through var.
        /// </summary>
        private void vlozCerpaniNaPRiZP()
        {
            int index = dataGridView1.CurrentCell.RowIndex;
            if (puvFakt == (decimal)dataGridView1.CurrentCell.Value)
            {
                puvFakt = decimal.MinValue;
                return;
            }

            TYP_UZLU typ = (TYP_UZLU)(int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["typ_uzlu"];

            if (typ == TYP_UZLU.pol15)
            {
                Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"] = (decimal)dataGridView1.CurrentCell.Value;
                Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_provedeno_obdobi"] = Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"];
                OsetritZmenuCeny(dataGridView1.CurrentCell.RowIndex, true);
                DataRow dr = null;
                // After OsetritZmenuCeny the row's kod may already be a protocol item code, so the
                // cache row is looked up by kod first and by kod_polozkyZP after.
                DataRow[] d1 = hlavni.dtCachePolozkyRozpoctu.Select("kod=" + Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["kod"]);
                if (d1.Length != 0) dr = d1[0];
                else
                    dr = hlavni.dtCachePolozkyRozpoctu.Select("kod_polozkyZP=" + Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["kod"])[0];
                dr["mn_fakturovano_obdobi"] = Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"];
                dr["mn_provedeno_obdobi"] = Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_provedeno_obdobi"];
                // Remaining amount on the item: mnozstvi_polozka minus the new period quantity.
                // Example: 100 - 30 = 70.
                dr["mn_fakturovano_akt"] = (decimal)dr["mnozstvi_polozka"] - (decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"];
            }
            else if (typ == TYP_UZLU.pol25)
            {
                Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"] = (decimal)dataGridView1.CurrentCell.Value;

                // For a protocol item, the performed quantity takes the invoiced value only while
                // it is still zero.
                if ((decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_provedeno_obdobi"] == decimal.Zero)
                    Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_provedeno_obdobi"] = Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"];

                var.updatujMnozstviNaSynchroCerpani(Ds_grid, index);
                int ka = Convert.ToInt32(Ds_grid.Tables[0].Rows[index]["kod"]);
                DataRow dr = hlavni.dtCachePolozkyRozpoctu.Select("kod_polozkyZP=" + ka)[0];
                dr["mn_fakturovano_obdobi"] = Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"];
                dr["mn_provedeno_obdobi"] = Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_provedeno_obdobi"];
                dr["mn_fakturovano_akt"] = (decimal)dr["mnozstvi_polozka"] -
                                           (decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"];
            }
        }
        /// <summary>
        /// Clears the stored fetch result so that the next load fetches fresh data.
        /// </summary>
        public void smazCache()
        {
            vystupni = null;
        }

        /// <summary>
        /// Applies a performed quantity written by Paste. An unchanged value only resets puvProv. A
        /// pol15 row goes through OsetritZmenuCeny; a pol25 row whose period quantities are both
        /// zero is turned back into a budget item, otherwise it is persisted through var.
        /// </summary>
        private void vlozProvedenoNaPRiPZ()
        {
            int index = dataGridView1.CurrentCell.RowIndex;
            if (puvProv == (decimal)dataGridView1.CurrentCell.Value)
            {
                puvProv = decimal.MinValue;
                return;
            }
            index = dataGridView1.CurrentCell.RowIndex;
            TYP_UZLU typ = (TYP_UZLU)(int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["typ_uzlu"];
            Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_provedeno_obdobi"] = (decimal)dataGridView1.CurrentCell.Value;

            if (typ == TYP_UZLU.pol15)
            {
                OsetritZmenuCeny(dataGridView1.CurrentCell.RowIndex, true);
                smazCache();

            }
            else if (typ == TYP_UZLU.pol25)
            {
                if (GlobalObj.VratJakoDecimalIDBnull(Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"]) == decimal.Zero
                    && GlobalObj.VratJakoDecimalIDBnull(Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_provedeno_obdobi"]) == decimal.Zero)
                {
                    // This conversion takes the node at index_radku itself in the visible-node
                    // list.
                    TreeNode upravenyUzel = (TreeNode)hlavni.VytvorSeznamJenUzlu()[(int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["index_radku"]];
                    hlavni.PrevedPZPnaPR(upravenyUzel);
                    Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["typ_uzlu"] = (int)TYP_UZLU.pol15;
                    (upravenyUzel.Tag as NODEDATA).TypDatUzlu = TYP_UZLU.pol15;
                }else var.updatujMnozstviNaSynchroCerpani(Ds_grid, index);
                smazCache();

            }
        }
        public delegate void CollapseNode(int radek);
        public delegate void ExpandNode(int radek);
        public delegate void ZmenFormatNode(bool tucne, int k_polozka);
        public delegate void ZmenFormatNode2(bool tucne, int polozka, TYP_UZLU typ_u);
        public delegate void RozklikniNode(int radek);
        public delegate void NahoruDolu(int radek, bool nahoru);
        public event NahoruDolu MySmer;
        /// <summary>
        /// Previous period value used by OsetritZmenuCenyJenvDS, and the text put back into
        /// opravenyText when a protocol percentage is refused.
        /// </summary>
        string puvodniString;

        /// <summary>
        /// One entry of a node type's mapping: column id and data field.
        /// </summary>
        private struct MapovaniGridu
        {
            public string id;
            public string pole;
        }

        /// <summary>
        /// Column description read from one "grid" child; VytvorGridD fills id, DataType, width,
        /// align, nazev_sloupce and viditelny.
        /// </summary>
        private struct SloupecGridu
        {
            public string nazev_sloupce;
            public string id;
            public string DataType;
            public int width;
            public int iSirkaSloupce;
            public HorizontalAlignment align;
            public string format;
            public string csZarovnani;
            public bool viditelny;
        }

        /// <summary>
        /// Expands the children of koren that match nodes remembered before the tree reload, and
        /// recurses into each expanded child. Matching is by stored keys, not node identity:
        /// KodRStrom plus KodRStromPredchudce for non-protocol nodes, kod for protocol nodes.
        /// Object.Equals compares boxed values, so equal numbers match.
        /// </summary>
        private void expandujRekurzivne(TreeNode koren, ArrayList expandovane)
        {
            foreach (TreeNode s in koren.Nodes)
            {

                for (int i = 0; i < expandovane.Count; i++)
                {
                    if ((s.Tag as NODEDATA).TypDatUzlu != TYP_UZLU.zjp)
                    {
                        if (Object.Equals((s.Tag as NODEDATA).KodRStrom, ((NODEDATA)(expandovane[i] as TreeNode).Tag).KodRStrom))
                        {
                            if (Object.Equals((s.Tag as NODEDATA).KodRStromPredchudce, ((NODEDATA)(expandovane[i] as TreeNode).Tag).KodRStromPredchudce))
                            {
                                s.Expand();
                                expandujRekurzivne(s, expandovane);
                            }
                        }
                    }
                    else
                    {
                        if (Object.Equals((s.Tag as NODEDATA).kod, ((NODEDATA)(expandovane[i] as TreeNode).Tag).kod))
                        {
                            s.Expand();
                            expandujRekurzivne(s, expandovane);
                        }
                    }

                }
            }

        }

        /// <summary>
        /// True while CellEndEdit rebuilds the tree and expands it again.
        /// </summary>
        public bool expandujuHromadne { get { return hromadnyExpand; } set { hromadnyExpand = value; }}
        /// <summary>
        /// Applies a finished edit of the invoiced, performed or percentage column to Ds_grid, the
        /// caches and the server, refuses overdraw where not allowed, and recolors or reloads.
        /// CellEnter is detached meanwhile so its ReadOnly toggling and old-value capture do not
        /// run in between; the finally block attaches it again on every return path.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            bool zmeneno = false;
            dataGridView1.CellEnter -= this.dataGridView1_CellEnter;
            try
            {
                // A cleared cell is ignored.
                if (dataGridView1.CurrentCell.Value == DBNull.Value) return;
                int index = dataGridView1.CurrentCell.RowIndex;

                if (dataGridView1.CurrentCell.ColumnIndex == iSloupecMnozstviFakturovanoVObdobi)
                {
                    // An unchanged value only resets puvFakt so it cannot match a later edit.
                    if (puvFakt == (decimal)dataGridView1.CurrentCell.Value)
                    {
                        puvFakt = decimal.MinValue;
                        return;
                    }

                    TYP_UZLU typ = (TYP_UZLU)(int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["typ_uzlu"];

                    if (typ == TYP_UZLU.pol15)
                    {
                        // Ds_grid is not updated by the grid's binding, so it still holds the
                        // previous invoiced period value.
                        decimal noveHodnota3 = (decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"];

                        // Projected remaining is budget - (total - old + new). Example: budget
                        // 100, total 90 with old 10, new 25 gives 100 - 105 = -5, an overdraw for
                        // a non-negative budget; without PovolitPrecerpaniFakt the old 10 goes
                        // back into the cell and Ds_grid.
                        decimal pomMnFa = (decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_rozpocet"] -
                                           ((decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_celkem"] - noveHodnota3 + (decimal)dataGridView1.CurrentCell.Value);
                        if (((decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_rozpocet"] >= decimal.Zero && pomMnFa < decimal.Zero) ||
                           ((decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_rozpocet"] < decimal.Zero && pomMnFa > decimal.Zero))
                        {
                            if (!PovolitPrecerpaniFakt)
                            {
                                Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"] = noveHodnota3;
                                dataGridView1.CurrentCell.Value = noveHodnota3;
                            }
                            else
                                Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"] = (decimal)dataGridView1.CurrentCell.Value;
                        }
                        else
                            Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"] = (decimal)dataGridView1.CurrentCell.Value;
                        // The performed quantity follows the invoiced one only when that does not
                        // overdraw the budget, or when overdraw of performed quantity is allowed.
                        // Otherwise performed stays as it was. The old performed value is read
                        // from this row in Ds_grid.
                        pomMnFa = (decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_rozpocet"] -
                                           ((decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_provedeno_celkem"] - GlobalObj.VratJakoDecimalIDBnull(Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_provedeno_obdobi"]) + (decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"]);
                        if (((decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_rozpocet"] >= decimal.Zero && pomMnFa < decimal.Zero) ||
                           ((decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_rozpocet"] < decimal.Zero && pomMnFa > decimal.Zero))
                        {
                            if (PovolitPrecerpaniProv)
                                Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_provedeno_obdobi"] = Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"];
                        }
                        else
                            Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_provedeno_obdobi"] = Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"];

                        // Passes the change on to the tree, which may turn the row into a protocol
                        // item; the cache row is then found by kod or kod_polozkyZP as in
                        // vlozCerpaniNaPRiZP.
                        OsetritZmenuCeny(dataGridView1.CurrentCell.RowIndex, true);
                        DataRow dr = null;
                        DataRow[] d1 = hlavni.dtCachePolozkyRozpoctu.Select("kod=" + Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["kod"]);
                        if (d1.Length != 0) dr = d1[0];
                        else
                            dr = hlavni.dtCachePolozkyRozpoctu.Select("kod_polozkyZP=" + Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["kod"])[0];
                        dr["mn_fakturovano_obdobi"] = Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"];
                        dr["mn_provedeno_obdobi"] = Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_provedeno_obdobi"];
                        dr["mn_fakturovano_akt"] = (decimal)dr["mnozstvi_polozka"] - (decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"];
                        // The overdraw test is repeated with the stored value to color the
                        // selected tree node and the matching items red or black, then the grid is
                        // recolored.
                        pomMnFa = (decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_rozpocet"] -
                                           ((decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_celkem"] - noveHodnota3 + (decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"]);
                        if ((((decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_rozpocet"] >= decimal.Zero && pomMnFa < decimal.Zero) ||
                           ((decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_rozpocet"] < decimal.Zero && pomMnFa > decimal.Zero)))
                        {
                            ((System.Windows.Forms.TreeView)hlavni.strom).SelectedNode.ForeColor = System.Drawing.Color.Red;
                            hlavni.ZabarviStejnePolZP((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["kod"], true, (int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["k_zjist_protokol"]);
                            ObarvitFlexiGrid2();
                        }
                        else
                        {
                            ((System.Windows.Forms.TreeView)hlavni.strom).SelectedNode.ForeColor = System.Drawing.Color.Black;
                            hlavni.ZabarviStejnePolZP((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["kod"], false, (int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["k_zjist_protokol"]);
                            ObarvitFlexiGrid2();
                        }
                    }
                    else if (typ == TYP_UZLU.pol25)
                    {
                        decimal noveHodnota3 = (decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"];
                        // Protocol items use the same projected-remaining test; a DBNull budget
                        // counts as zero in the difference.
                        decimal pomMnFa = AspeClient.modulAspe.GlobalObj.VratJakoDecimalIDBnull(Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_rozpocet"]) -
                                           ((decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_celkem"] - (decimal)noveHodnota3 + (decimal)dataGridView1.CurrentCell.Value);
                        if (((decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_rozpocet"] >= decimal.Zero && pomMnFa < decimal.Zero) ||
                               ((decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_rozpocet"] < decimal.Zero && pomMnFa > decimal.Zero))
                        {
                            // Only the cell is reset here; the next line copies the cell into
                            // Ds_grid, so both end up equal.
                            if (!PovolitPrecerpaniFakt) dataGridView1.CurrentCell.Value = noveHodnota3;
                        }
                        Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"] = (decimal)dataGridView1.CurrentCell.Value;

                        if ((decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_provedeno_obdobi"] == decimal.Zero)
                            Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_provedeno_obdobi"] = Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"];

                        // The new quantities of the protocol item are persisted through var for
                        // row index.
                        var.updatujMnozstviNaSynchroCerpani(Ds_grid, index);
                        int ka = Convert.ToInt32(Ds_grid.Tables[0].Rows[index]["kod"]);
                        DataRow dr = hlavni.dtCachePolozkyRozpoctu.Select("kod_polozkyZP=" + ka)[0];
                        dr["mn_fakturovano_obdobi"] = Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"];
                        dr["mn_provedeno_obdobi"] = Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_provedeno_obdobi"];
                        dr["mn_fakturovano_akt"] = (decimal)dr["mnozstvi_polozka"] -
                                                    (decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"];
                        pomMnFa = (decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_rozpocet"] -
                                           ((decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_celkem"] - noveHodnota3 + (decimal)dataGridView1.CurrentCell.Value);
                        if ((((decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_rozpocet"] >= decimal.Zero && pomMnFa < decimal.Zero) ||
                           ((decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_rozpocet"] < decimal.Zero && pomMnFa > decimal.Zero)))
                        {
                            ((System.Windows.Forms.TreeView)hlavni.strom).SelectedNode.ForeColor = System.Drawing.Color.Red;
                            hlavni.ZabarviStejnePolZP((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["kod"], true, (int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["k_zjist_protokol"]);
                            ObarvitFlexiGrid2();
                        }
                        else
                        {
                            ((System.Windows.Forms.TreeView)hlavni.strom).SelectedNode.ForeColor = System.Drawing.Color.Black;
                            hlavni.ZabarviStejnePolZP((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["kod"], false, (int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["k_zjist_protokol"]);
                            ObarvitFlexiGrid2();
                        }
                    }
                    // Redraws unless posledniRadek shows that the caller will redraw after
                    // EndEdit.
                    smazCache();
                    if (!posledniRadek )hlavni.NastavSynchroData();
                }
                else if (dataGridView1.CurrentCell.ColumnIndex == iSloupecMnozstviProvedenoVObdobi)
                {
                    // An unchanged performed value only resets puvProv.
                    if (puvProv == (decimal)dataGridView1.CurrentCell.Value)
                    {
                        puvProv = decimal.MinValue;
                        return;
                    }
                    index=   dataGridView1.CurrentCell.RowIndex;

                    TYP_UZLU typ = (TYP_UZLU)(int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["typ_uzlu"];
                    // Projected remaining for the performed quantity uses puvProv as the old
                    // value. Example: budget 50, performed total 48 with old 8, new 12 gives 50 -
                    // 52 = -2; without PovolitPrecerpaniProv the cell gets 8 back and Ds_grid is
                    // left unchanged.
                    decimal pomMnFa = (decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_rozpocet"] -
                                           ((decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_provedeno_celkem"] - puvProv +
                                           (decimal)dataGridView1.CurrentCell.Value);

                    if (((decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_rozpocet"] >= decimal.Zero && pomMnFa < decimal.Zero) ||
                          ((decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_rozpocet"] < decimal.Zero && pomMnFa > decimal.Zero))
                    {
                        if (!PovolitPrecerpaniProv)
                            dataGridView1.CurrentCell.Value = puvProv;
                        else
                            Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_provedeno_obdobi"] = (decimal)dataGridView1.CurrentCell.Value;
                    }
                    else
                        Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_provedeno_obdobi"] = (decimal)dataGridView1.CurrentCell.Value;


                    if (typ == TYP_UZLU.pol15)
                    {
                        OsetritZmenuCeny(dataGridView1.CurrentCell.RowIndex, true);
                        smazCache();

                    }
                    else if (typ == TYP_UZLU.pol25)
                    {
                        // A protocol item with both period quantities back at zero becomes a
                        // budget item again, in the tree and in Ds_grid; otherwise its quantities
                        // are persisted.
                        if (GlobalObj.VratJakoDecimalIDBnull(Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_fakturovano_obdobi"]) == decimal.Zero
                            && GlobalObj.VratJakoDecimalIDBnull(Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_provedeno_obdobi"]) == decimal.Zero)
                        {
                            // This conversion takes the node at index_radku - 1 in the
                            // visible-node list.
                            TreeNode upravenyUzel = (TreeNode)hlavni.VytvorSeznamJenUzlu()[(int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["index_radku"] - 1];
                            hlavni.PrevedPZPnaPR(upravenyUzel);

                            Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["typ_uzlu"] = (int)TYP_UZLU.pol15;
                            (upravenyUzel.Tag as NODEDATA).TypDatUzlu = TYP_UZLU.pol15;
                        }
                        else   var.updatujMnozstviNaSynchroCerpani(Ds_grid, index);
                        smazCache();
                    }
                    if (!posledniRadek ) hlavni.NastavSynchroData();
                }
                else if (dataGridView1.CurrentCell.ColumnIndex == iSloupecPodilProc)
                {
                    // Percentage on a protocol row: checks the storno rule, asks how to apply the
                    // value when the protocol already has drawn items, applies it through var,
                    // redraws and returns, so the tree reload below does not run for protocol
                    // rows.
                    if ((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["typ_uzlu"] == (int)TYP_UZLU.zjp)
                    {
                        // Decimal places come from the order's pocet_des_mnoz_pr_cerp when it is a
                        // byte, otherwise 2.
                        object dd = (((IPrvek)var).Parent as IZakazka).VratVlastnost("pocet_des_mnoz_pr_cerp");
                        int pocdesmist = (dd is Byte) ? (byte)dd : 2;
                        string noveHodnota = AspeClient.modulAspe.GlobalObj.FormatujCisloNaText((decimal)dataGridView1.CurrentCell.Value, pocdesmist, true);
                        DataRow dr = Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex];
                        bool storno = false;
                        int kod = (int)dr["kod"];
                        IZjistovaciProtokol zjp = hlavni._ImodulAspe.OtevriZjistovaciProtokol(kod);
                        storno = zjp.JeStornoZP();
                        if (RozlisovatStornoZP)
                        {
                            if (storno)
                            {
                                if (GlobalObj.VratJakoDecimalIDBnull(noveHodnota) > decimal.Zero)
                                {
                                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strCeprPolPatri"));
                                    opravenyText = puvodniString;
                                    return;
                                }
                            }
                            else
                            {
                                if (GlobalObj.VratJakoDecimalIDBnull(noveHodnota) < decimal.Zero)
                                {
                                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strCeprPolNepatri"));
                                    opravenyText = puvodniString;
                                    return;
                                }
                            }
                        }
                        Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["podil_procenta_cerpani"] = (decimal)dataGridView1.CurrentCell.Value;
                        bool vyhod1 = true;
                        decimal podil_procenta_cerpani;
                        podil_procenta_cerpani = 0;
                        // A value that does not convert to decimal leaves vyhod1 false, and then
                        // the question below is not asked.
                        try
                        {
                            podil_procenta_cerpani = Convert.ToDecimal(dr["podil_procenta_cerpani"]);
                        }
                        catch
                        {
                            vyhod1 = false;
                        }

                        var DataSet123 = zjp.VratKodyCerpanychPolozek();
                        bool otazka = true;
                        if (DataSet123 != null && DataSet123.Tables.Count > 0 && DataSet123.Tables[0].Rows.Count > 0 && vyhod1)
                        {
                            DialogResult result = System.Windows.Forms.MessageBox.Show(String.Format(StringResource.GetString("strSynchroDotaz"),
                                AspeClient.modulAspe.GlobalObj.FormatujCisloNaText(podil_procenta_cerpani, 2, true)),
                            StringResource.GetString("strNastaveniPodilu"),
                                MessageBoxButtons.YesNoCancel);
                            // Cancel drops the change and redraws from fresh data; No applies the
                            // value with otazka false.
                            if (result == DialogResult.Cancel)
                            {
                                smazCache();
                                hlavni.NastavSynchroData();
                                return;
                            }
                            if (result == DialogResult.No)
                                otazka = false;
                        }
                        zmeneno = var.zadejProcentoNaZP((int)dr["kod"], TYP_UZLU.zjp, (decimal)dataGridView1.CurrentCell.Value, otazka, (int)dr["kod"]);
                        smazCache();
                        hlavni.NastavSynchroData();
                        return;
                    }
                    // Percentage on an SD row: storno check on the typed value, then a
                    // Yes/No/Cancel question when var reports items under this element. Cancel
                    // returns without redrawing; Yes and No set how other addenda are summed.
                    if ((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["typ_uzlu"] == (int)TYP_UZLU.SD)  // stavebni dil
                    {
                        bool storno = false;
                        IZjistovaciProtokol zjp = hlavni._ImodulAspe.OtevriZjistovaciProtokol((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["k_zjist_protokol"]);
                        storno = zjp.JeStornoZP();
                        if (RozlisovatStornoZP)
                        {
                            if (storno == true)
                            {
                                if (GlobalObj.VratJakoDecimalIDBnull(dataGridView1.CurrentCell.Value) > decimal.Zero)
                                {
                                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strCeprPolPatri"));
                                    opravenyText = puvProc.ToString();
                                    return;
                                }
                            }
                            else
                            {
                                if (GlobalObj.VratJakoDecimalIDBnull(dataGridView1.CurrentCell.Value) < decimal.Zero)
                                {
                                    System.Windows.Forms.MessageBox.Show(StringResource.GetString("strCeprPolNepatri"));
                                    opravenyText = puvProc.ToString();
                                    return;
                                }
                            }
                        }

                        bool soucetJinejDodatek = false;
                        if (var.jsouPodPrvkemZPolozky((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["kod"],
                            (int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["k_zjist_protokol"]))
                        {
                            DialogResult result = System.Windows.Forms.MessageBox.Show(String.Format(StringResource.GetString("strSynchroDotaz"),
                                AspeClient.modulAspe.GlobalObj.FormatujCisloNaText((decimal)dataGridView1.CurrentCell.Value, 2, true)),
                            StringResource.GetString("strNastaveniPodilu"),
                                MessageBoxButtons.YesNoCancel);
                            if (result == DialogResult.Cancel) return;
                            if (result == DialogResult.Yes) soucetJinejDodatek = true;
                            else if (result == DialogResult.No) soucetJinejDodatek = false;
                        }
                        zmeneno = var.zadejProcentoNaZP((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["kod"], TYP_UZLU.SD, Convert.ToDecimal(dataGridView1.CurrentCell.Value), soucetJinejDodatek, (int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["k_zjist_protokol"]);
                        smazCache();
                        hlavni.NastavSynchroData();


                    }
                    else if ((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["typ_uzlu"] == (int)TYP_UZLU.pol15)  // polozka rozpoctu
                    {
                        // Percentage on a budget item: a non-zero value on an item whose budget is
                        // zero or not a decimal is dropped without change. Otherwise it is applied
                        // with false as the fourth argument.
                        IZjistovaciProtokol zjp = hlavni._ImodulAspe.OtevriZjistovaciProtokol((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["k_zjist_protokol"]);
                        decimal mnozstviNaPolozce;
                        mnozstviNaPolozce = 0;
                        if ((dataGridView1.CurrentCell.Value is decimal) && (decimal)dataGridView1.CurrentCell.Value != decimal.Zero)
                        {
                            try
                            {
                                mnozstviNaPolozce = (decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_rozpocet"];
                                if (mnozstviNaPolozce == decimal.Zero) return;
                            }
                            catch (InvalidCastException)
                            {
                                return;
                            }
                        }
                        zmeneno = var.zadejProcentoNaZP((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["kod"], TYP_UZLU.pol15, Convert.ToDecimal(dataGridView1.CurrentCell.Value), false, (int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["k_zjist_protokol"]);
                        smazCache();
                        hlavni.NastavSynchroData();
                    }
                    else if ((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["typ_uzlu"] == (int)TYP_UZLU.pol25)
                    {
                        IZjistovaciProtokol zjp = hlavni._ImodulAspe.OtevriZjistovaciProtokol((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["k_zjist_protokol"]);
                       decimal mnozstviNaPolozce;
                       mnozstviNaPolozce = 0;
                        // Same checks for a protocol item, applied with true as the fourth
                        // argument.
                        if ((dataGridView1.CurrentCell.Value is decimal) && (decimal)dataGridView1.CurrentCell.Value != decimal.Zero)
                        {
                            try
                            {
                                mnozstviNaPolozce = (decimal)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["mn_rozpocet"];
                                if (mnozstviNaPolozce == decimal.Zero) return;
                            }
                            catch (InvalidCastException)
                            {
                                return;
                            }
                        }
                        zmeneno = var.zadejProcentoNaZP((int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["kod"], TYP_UZLU.pol25, Convert.ToDecimal(dataGridView1.CurrentCell.Value), true, (int)Ds_grid.Tables[0].Rows[dataGridView1.CurrentCell.RowIndex]["k_zjist_protokol"]);
                        smazCache();
                        hlavni.NastavSynchroData();
                    }

                    // After a change reported by var, the tree is rebuilt: expanded nodes are
                    // remembered, hlavni.NactiStrom reloads, the remembered nodes are expanded
                    // again by key, and the root is selected when no node is.
                    if (zmeneno)
                    {
                        expandujuHromadne = true;
                        ArrayList rozbalene = hlavni.VytvorSeznamViditelnychUzlu();

                        ArrayList zapamDat = new ArrayList();

                        foreach (TreeNode p in rozbalene)
                        {
                            if (p.IsExpanded) zapamDat.Add(p);
                        }

                        // The tree's bylProvedenImport flag is set before the reload.
                        hlavni.bylProvedenImport = true;
                        ((System.Windows.Forms.Control)hlavni.strom).SuspendLayout();
                        hlavni.NactiStrom();
                        TreeNode koren = ((System.Windows.Forms.TreeView)hlavni.strom).Nodes[0];

                        expandujRekurzivne(koren, zapamDat);
                        if (((System.Windows.Forms.TreeView)hlavni.strom).SelectedNode == null) ((System.Windows.Forms.TreeView)hlavni.strom).SelectedNode = ((System.Windows.Forms.TreeView)hlavni.strom).Nodes[0];
                        ((System.Windows.Forms.Control)hlavni.strom).ResumeLayout();
                        expandujuHromadne = false;
                    }

                    // Final redraw, skipped when the caller will redraw after EndEdit.
                    if (!posledniRadek) hlavni.NastavSynchroData();
                }
            }
            finally
            {
                // CellEnter is attached again on every path out of the handler, including the
                // early returns.
                dataGridView1.CellEnter += this.dataGridView1_CellEnter;
            }
        }
    }
}
