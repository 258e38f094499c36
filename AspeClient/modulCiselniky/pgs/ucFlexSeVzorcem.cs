/*
 * Shows the rows of the c_kv_pkv table as an outline tree in a C1FlexGrid, and shows the
 * coefficients of the selected tree row in a DataGrid below it. Init stores the rights and module,
 * then UkazDetaily binds the record DataSet and calls VytvorStrom. The first VytvorStrom call
 * loads icons, builds columns from the saved or default layout and adds styles; every call
 * rebuilds the tree from the data. Each tree row keeps its source DataRow in UserData, and the
 * handlers use it to write edits back, filter coefficients and raise OnSmazKoeficienty. ZrusStrom
 * saves the column layout, and Kontrola writes check results into column 5.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Collections.Specialized;
using System.Data;
using System.Xml;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using C1.Win.C1FlexGrid;

namespace AspeClient.modulCiselniky.pgs
{
    /// <summary>
    /// Init must run before UkazDetaily, because UkazDetaily and the handlers read U_Práva and
    /// modulCiselnikKVSeznam.
    /// </summary>
    public class ucFlexSeVzorcem : AspeBaseControl
    {
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// Tree grid; every data row (index 1 and up) carries its source DataRow in UserData, and
        /// the handlers cast it back from there.
        /// </summary>
        public C1.Win.C1FlexGrid.C1FlexGrid flex1;
        public System.Windows.Forms.Panel panel1;
        private ImageList imageListProFlexiGrid;
        private ImageList imageList2;

        private System.Windows.Forms.GroupBox groupBoxKoef;
        /// <summary>
        /// Shows c_kv_koef rows through dv1, so it only lists coefficients of the tree row selected
        /// last.
        /// </summary>
        private System.Windows.Forms.DataGrid dataGridKoef;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Button btnEdit;
        private AspeClient.Tools.mySplitter splitter1;
        private System.ComponentModel.IContainer components;

        // instance custom interfacu
        private global::AspeServer.Interface.ImodulCiselnik modulCiselnik = null;
        /// <summary>
        /// Stored by Init; used for the caption lookup in UkazDetaily and handed to the formula
        /// editor.
        /// </summary>
        private global::AspeServer.Interface.ImodulCiselnikKVSeznam modulCiselnikKVSeznam = null;
        /// <summary>
        /// Zapis decides whether the button, the tree and the coefficient grid may be edited.
        /// </summary>
        private global::AspeSdilene.Struct.CiselnikyUserPrava U_Práva;


        // datasety vytvorene z interface itemu:
        // hlavni metadata pro koeficienty
        private DataView dv1;
        // update data view pro data source z grigu dataGridKoeficienty
        // view s aktualnim radkem vety, koeficienty se
        // updatuji jedine radku vety, s ktere se pracuje
        private DataSet VetaDS;

        /// <summary>
        /// Source table for the tree; set by VytvorStrom and read by the recursive builders.
        /// </summary>
        public DataTable dt_pkv;
        /// <summary>
        /// Boxed SloupecGridu values in grid column order, filled by ReadXMLConf and walked again
        /// when cells are filled from a DataRow.
        /// </summary>
        private ArrayList sloupce;
        /// <summary>
        /// Set by ReadXMLConf so that later VytvorStrom calls only refill data and do not rebuild
        /// icons, columns or styles.
        /// </summary>
        private bool layoutReaded;
        private SortedList sl_kodysubd, sl_kodypouzpkv;


        /// <summary>
        /// Konfigurace gridu pro ulozeni usera
        /// </summary>
        [Serializable()]
        public struct KonfiguraceGridu
        {
            public System.Collections.ArrayList Sloupce;
        }
        /// <summary>
        /// Konfigurace sloupce gridu pro ulozeni usera
        /// </summary>
        [Serializable()]
        private struct SloupecGridu
        {
            // pojmenovat
            public string nazev_sloupce;
            // technicky nazev
            public string id;
            /// <summary>
            /// Type name resolved with Type.GetType when the grid column is created.
            /// </summary>
            public string DataType;
            /// <summary>
            /// Column width in pixels; a live value is copied back here before the layout is saved.
            /// </summary>
            public int width;
            public C1.Win.C1FlexGrid.TextAlignEnum align;
            /// <summary>
            /// Format string passed straight to the grid column.
            /// </summary>
            public string format;
            // zdroj pro vyber hodnot sloupce
            public string linkedOn;
            // whether it is allowed to edit or not
            public AllowEditPKVEnum allowEdit;
        }
        // xml dokument pro standartni konfiguraci gridu
        private XmlDocument xmlDocConfig = new XmlDocument();

        // path
        private static string config = "Cis-KonfFlexPKV060106";
        /// <summary>
        /// Icon codes from the module; _PlnNovyRow uses a code's position in this list as the index
        /// into imageListProFlexiGrid.
        /// </summary>
        protected ArrayList m_ImgIndexes = null;
        private int _old_row = -1;
        private bool _IngnoreRowColChange = true; // nechavam oznaceny radek vety, dokud nedojde k inicializaci gridu nebo k uzavreni

        public ArrayList ImgIndexes
        {
            get { return m_ImgIndexes; }
            set { if (m_ImgIndexes != value) m_ImgIndexes = value; }
        }
        /// <summary>
        /// ReadXMLConf treats 'yes' and 'pkv' alike; only 'no' makes a column read-only.
        /// </summary>
        public enum AllowEditPKVEnum { yes, no, pkv  }

        /// <summary>
        /// Only builds the child controls; the grid has no columns until VytvorStrom runs.
        /// </summary>
        public ucFlexSeVzorcem()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFlexSeVzorcem));
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnEdit = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.flex1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBoxKoef = new System.Windows.Forms.GroupBox();
            this.dataGridKoef = new System.Windows.Forms.DataGrid();
            this.imageListProFlexiGrid = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.splitter1 = new AspeClient.Tools.mySplitter();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flex1)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBoxKoef.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridKoef)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnEdit);
            this.panel4.Controls.Add(this.label1);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.toolTip.SetToolTipTitle(this.panel4, resources.GetString("panel4.ToolTipTitle"));
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.toolTip.SetToolTipTitle(this.btnEdit, resources.GetString("btnEdit.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // flex1
            // 
            this.flex1.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.flex1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.flex1, "flex1");
            this.flex1.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.flex1.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.flex1.Name = "flex1";
            this.flex1.Rows.Count = 1;
            this.flex1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.flex1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.ExistingOnly;
            this.flex1.ShowErrors = true;
            this.flex1.ShowSort = false;
            this.flex1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flex1.Styles"));
            this.toolTip.SetToolTipTitle(this.flex1, resources.GetString("flex1.ToolTipTitle"));
            this.flex1.Tree.Column = 0;
            this.flex1.Tree.Indent = 14;
            this.flex1.Tree.Style = ((C1.Win.C1FlexGrid.TreeStyleFlags)((C1.Win.C1FlexGrid.TreeStyleFlags.Symbols | C1.Win.C1FlexGrid.TreeStyleFlags.Lines)));
            this.flex1.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex1_AfterResizeColumn);
            this.flex1.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex1_BeforeEdit);
            this.flex1.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex1_CellButtonClick);
            this.flex1.ComboDropDown += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex1_ComboDropDown);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.groupBoxKoef);
            this.panel1.Name = "panel1";
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // groupBoxKoef
            // 
            this.groupBoxKoef.Controls.Add(this.dataGridKoef);
            resources.ApplyResources(this.groupBoxKoef, "groupBoxKoef");
            this.groupBoxKoef.Name = "groupBoxKoef";
            this.groupBoxKoef.TabStop = false;
            this.toolTip.SetToolTipTitle(this.groupBoxKoef, resources.GetString("groupBoxKoef.ToolTipTitle"));
            // 
            // dataGridKoef
            // 
            resources.ApplyResources(this.dataGridKoef, "dataGridKoef");
            this.dataGridKoef.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridKoef.CaptionVisible = false;
            this.dataGridKoef.DataMember = "";
            this.dataGridKoef.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridKoef.Name = "dataGridKoef";
            this.toolTip.SetToolTipTitle(this.dataGridKoef, resources.GetString("dataGridKoef.ToolTipTitle"));
            // 
            // imageListProFlexiGrid
            // 
            this.imageListProFlexiGrid.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageListProFlexiGrid, "imageListProFlexiGrid");
            this.imageListProFlexiGrid.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.White;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            this.imageList2.Images.SetKeyName(3, "");
            this.imageList2.Images.SetKeyName(4, "");
            this.imageList2.Images.SetKeyName(5, "");
            this.imageList2.Images.SetKeyName(6, "");
            this.imageList2.Images.SetKeyName(7, "");
            this.imageList2.Images.SetKeyName(8, "");
            this.imageList2.Images.SetKeyName(9, "");
            this.imageList2.Images.SetKeyName(10, "");
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.splitter1, resources.GetString("splitter1.ToolTipTitle"));
            // 
            // ucFlexSeVzorcem
            // 
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.flex1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel4);
            this.Name = "ucFlexSeVzorcem";
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flex1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBoxKoef.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridKoef)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

        /// <summary>
        /// Raised by SmazASkryjPripadneKoeficienty with the kod of the row whose coefficients were
        /// deleted.
        /// </summary>
        public event SmazKoeficientyEventHandler OnSmazKoeficienty;
        public delegate void SmazKoeficientyEventHandler(object sender, int k_pkv);

        /// <summary>
        /// Applies the write right to the button, the tree and the coefficient grid, and keeps the
        /// tree hidden until UkazDetaily shows it.
        /// </summary>
        public void Init(AspeServer.Interface.ImodulCiselnikKVSeznam modulCiselnikKVSeznam,
                            AspeSdilene.Struct.CiselnikyUserPrava U_Práva)
        {
            this.modulCiselnikKVSeznam = modulCiselnikKVSeznam;
            this.U_Práva = U_Práva;
            btnEdit.Enabled = U_Práva.Zapis;
            flex1.AllowEditing = U_Práva.Zapis;
            dataGridKoef.ReadOnly = !U_Práva.Zapis;
            flex1.Visible = false;
        }

        /// <summary>
        /// Commits a pending cell edit in the tree first and then one in the coefficient grid, so
        /// typed values reach the bound DataRows.
        /// </summary>
        public void UkonciEditaci()
        {
            flex1.FinishEditing();
            UkonciEditaciVGridu();
        }

        // nacteni datasetu u editu
        // prepnuti chovani udalosti a z RowColChange na RowChanging
        public void UkazDetaily(int KodVety, DataSet VetaDS)
        {
            // Handlers are detached while the tree is rebuilt, because the rebuild sets the
            // current row and changes columns; removing a handler that is not attached does
            // nothing, so the first call is fine too.
            flex1.RowColChange -= new EventHandler(flex1_RowColChange);
            flex1.ValidateEdit -= new C1.Win.C1FlexGrid.ValidateEditEventHandler(flex1_ValidateEdit);
            flex1.AfterEdit -= new RowColEventHandler(flex1_AfterEdit);

            this.VetaDS = VetaDS;
            // The coefficient grid style is built only once, on the first call, from the columns
            // of c_kv_koef.
            if (dataGridKoef.TableStyles.Count == 0) VytvorStylVGriduKoef();

            // A code of zero or less hides the whole control, and its grids are left as they were.
            if (KodVety > 0)
            {
                label1.Show();
                groupBoxKoef.Show();
                btnEdit.Show();
                dataGridKoef.ReadOnly = !U_Práva.Zapis;
                // Caption is the strCF resource text followed by the Nazev looked up for KodVety.
                label1.Text = StringResource.GetString("strCF") + this.modulCiselnikKVSeznam.VratHodnotuPodleKodu(KodVety, "c_kv_seznam", "Nazev").ToString();
                // dv1 must be set before VytvorStrom, because the tree rebuild calls
                // flex1_RowColChange, which filters dv1.
                dv1 = VetaDS.Tables[2].DefaultView;
                // Passing false lets ReadXMLConf try the saved user layout before the default one.
                VytvorStrom(VetaDS.Tables["c_kv_pkv"], false);
                dataGridKoef.DataSource = dv1;
                VetaDS.Tables["c_kv_koef"].RowChanging += new DataRowChangeEventHandler(pgsCisPKV2_RowChanging);
                this.Show();
                flex1.Show();
                // pokud se nejedna o bazi vetu pro novou verzi (puvodni "K" rok 2009), je nutne zaznam povolit editovat
                if (!VetaDS.Tables["c_kv_seznam"].Rows[0][3].ToString().Trim().Equals("1"))
                {
                    // Any value other than "1" in field 3 of the first c_kv_seznam row unlocks
                    // columns 2 and 3 and shows columns 4 and 5; "1" (after trim) does the
                    // reverse.
                    this.flex1.Cols[2].AllowEditing = true;
                    this.flex1.Cols[4].Visible = true;
                    this.flex1.Cols[3].AllowEditing = true;
                    this.flex1.Cols[5].Visible = true;
                }
                else
                {
                    this.flex1.Cols[4].Visible = false;
                    this.flex1.Cols[3].AllowEditing = false;
                    this.flex1.Cols[2].AllowEditing = false;
                    this.flex1.Cols[5].Visible = false;
                }
            }
            else
            {
                this.Hide();
            }

            // Reattached here once, so repeated UkazDetaily calls do not stack duplicate handlers.
            flex1.RowColChange += new EventHandler(flex1_RowColChange);
            flex1.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(flex1_ValidateEdit);
            flex1.AfterEdit += new RowColEventHandler(flex1_AfterEdit);

        }

        /// <summary>
        /// Picks the column list in this order: saved user layout (skipped when defaultOnly), then
        /// the default XML. It then creates one grid column for each entry, attaches the
        /// typ_vypoctu value map and freezes the first two columns.
        /// </summary>
        private void ReadXMLConf(bool defaultOnly)
        {
            XmlNodeList nodeList;
            String str;
            bool bFromConf = false;
            object oConfig = null;


            if (!defaultOnly)
            {
                // nejdriv zkusim konfiguraci ctyce, pokud je nacteni uspesne vykreslim ji
                try
                {
                    // Any failure while reading shows the stack trace and falls back to the
                    // default XML.
                    oConfig = Tools.Konfigurace.VratKonfiguraci(config, false);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.StackTrace);
                    oConfig = null;
                }
            }

            if (oConfig != null)
            {
                // tady se rozlisuje datovy typ DataTable nebo ArrayList
                try
                {
                    // A stored object that is not an ArrayList throws InvalidCastException here;
                    // this is caught and the default layout is used.
                    sloupce = (ArrayList)oConfig;
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.StackTrace);
                    oConfig = null; // pokud se to nepodari, jdu na standardni konfiguraci
                }

                // An empty saved list also counts as no layout, so the default XML is used.
                if (oConfig != null && sloupce.Count > 0) bFromConf = true;
            }
            int fullWidth = Tools.SdileneObjekty.SirkaScrollBoxu() + 1;
            
            
            
            // Old columns are dropped before either source is applied.
            flex1.Cols.RemoveRange(0, flex1.Cols.Count);

            if (!bFromConf)
            {
                // Each child of the first grid element must have the attributes name, typ, width,
                // align, format and linkedOn, because .Value is read without a check.
                str = (String)Tools.SdileneObjekty.ModulASPESpravce.VratVychoziKonfiguraci(config);
                xmlDocConfig.LoadXml(str);
                nodeList = xmlDocConfig.DocumentElement.GetElementsByTagName("grid");
                if (nodeList != null && nodeList.Count > 0)
                {
                    XmlNode node = nodeList.Item(0);
                    if (sloupce != null) sloupce.Clear();
                    else sloupce = new ArrayList();
                    foreach (XmlElement elem in node.ChildNodes)
                    {
                        SloupecGridu sl;
                        sl = new SloupecGridu();
                        sl.id = elem.Attributes["name"].Value;
                        sl.DataType = elem.Attributes["typ"].Value;
                        int intWidth = Convert.ToInt32(elem.Attributes["width"].Value);
                        // A width of exactly 18 is replaced by the scroll box width plus one; for
                        // example, with a scroll box width of 20, 18 becomes 21, while 60 stays
                        // 60.
                        sl.width = intWidth == 18 ? fullWidth : intWidth;
                        // align must be a TextAlignEnum member name; any other text makes
                        // Enum.Parse throw.
                        sl.align = (C1.Win.C1FlexGrid.TextAlignEnum)Enum.Parse(typeof(C1.Win.C1FlexGrid.TextAlignEnum), elem.Attributes["align"].Value);
                        sl.format = elem.Attributes["format"].Value;
                        sl.linkedOn = elem.Attributes["linkedOn"].Value;
                        sl.allowEdit = AllowEditPKVEnum.yes;

                        // pokud mam naplneno InnerText, hledat ve jmem resources
                        if (elem.InnerText != "")
                            sl.nazev_sloupce = SdileneCtrls.MR.XGrid.GetLocalizedColumnCaption(elem.InnerText);
                        else
                            sl.nazev_sloupce = elem.InnerText;

                        sloupce.Add(sl);
                    }
                    bFromConf = true;        // nacist konfiguraci ze xml
                }
            }

            if (bFromConf)
            {
                // vyhodit abych znovu zalozil, bud defaultni nebo uloenou konfiguraci
                flex1.Clear();

                int n = 0;
                // Columns are added in list order, so the fixed indices used elsewhere (2, 3, 4,
                // 5) depend on this order.
                foreach (SloupecGridu sl in sloupce)
                {

                    C1.Win.C1FlexGrid.Column col = flex1.Cols.Add();
                    ((C1.Win.C1FlexGrid.RowCol)(col)).DataType = System.Type.GetType(sl.DataType);

                    col.Name = sl.id;
                    col.Caption = sl.nazev_sloupce;
                    int intWidth = sl.width;
                    col.Width = intWidth == 18 ? fullWidth : intWidth;
                    col.Format = sl.format;
                    // The "..." combo list, with ShowButtons set to ExistingOnly, draws a cell
                    // button whose clicks reach flex1_CellButtonClick.
                    if (sl.linkedOn != "")
                    {
                        ((C1.Win.C1FlexGrid.RowCol)(col)).ComboList = "...";
                        ((C1.Win.C1FlexGrid.RowCol)(col)).AllowResizing = false;
                        ((C1.Win.C1FlexGrid.RowCol)(col)).AllowDragging = false;
                    }
                    else
                    {
                        ((C1.Win.C1FlexGrid.RowCol)(col)).AllowResizing = true;
                    }
                    ((C1.Win.C1FlexGrid.RowCol)(col)).AllowDragging = (n > 6);
                    ((C1.Win.C1FlexGrid.RowCol)(col)).TextAlign = sl.align;
                    ((C1.Win.C1FlexGrid.RowCol)(col)).AllowEditing = sl.allowEdit == AllowEditPKVEnum.no ? false : true;
                    ((C1.Win.C1FlexGrid.RowCol)(col)).UserData = sl;

                    n++;
                }

                DataTable dtTypyPkv;
                // The enum values for typ_vypoctu; the DataMap shows the popis text instead of the
                // stored byte, e.g. a stored hodnota of 2 shows the popis of the row whose hodnota
                // is 2.
                dtTypyPkv = Tools.SdileneObjekty.ModulASPESpravce.VratSeznamVyctovychTypu("c_kv_pkv", "typ_vypoctu");
                // Mapovat nazvy typu vypoctu do sloupce slovne
                ListDictionary dictTypVypoctu;
                dictTypVypoctu = new ListDictionary();
                foreach (DataRow drw in dtTypyPkv.Rows)
                    dictTypVypoctu.Add((byte)Convert.ToByte(drw["hodnota"]), drw["popis"]);
                // The layout must contain a column named typ_vypoctu.
                flex1.Cols["typ_vypoctu"].DataMap = dictTypVypoctu;
            }

            // pokud se nacital grid, nenacitat jej znova
            layoutReaded = true;

            // Only the header row is kept; data rows are added by NaplnStromDaty2.
            flex1.Rows.Count = 1;
            // nastaveni frozenu
            flex1.Cols.Frozen = 2;

            flex1.Cols[0].AllowEditing = false;
            flex1.Cols[1].AllowEditing = false;
        }

        /// <summary>
        /// Builds the list that ZrusStrom saves; the width comes from the live column, so user
        /// resizing is kept.
        /// </summary>
        private ArrayList ZjistiAktualniKonfiguraciSloupcuFlexGridu()
        {
            ArrayList sloupce = new ArrayList();
            foreach (C1.Win.C1FlexGrid.Column col in flex1.Cols)
            {
                ucFlexSeVzorcem.SloupecGridu sl = (ucFlexSeVzorcem.SloupecGridu)((C1.Win.C1FlexGrid.RowCol)(col)).UserData;
                // Only the unboxed copy gets the new width; the struct stored in the column's
                // UserData stays as it was.
                sl.width = col.Width;
                sloupce.Add(sl);
            }
            return sloupce;
        }

        /// <summary>
        /// Every call replaces dt_pkv and refills the tree. Only the first call also loads icons,
        /// builds columns and adds styles.
        /// </summary>
        public void VytvorStrom(DataTable _dt, bool defaultOnly)
        {
            dt_pkv = _dt;

            if (!layoutReaded)
            {
                // prvni kontruktor, definice sloupcu a runddownColumns
                AspeServer.Interface.ImodulCiselnik modulko = Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikKVTypy();
                try
                {
                    this.NaplnImageListZDb(modulko);
                }
                finally
                {
                    Tools.SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikKVTypy();
                    modulko = null;
                }

                ReadXMLConf(defaultOnly);

                // rozlisovaci sada stylu
                CellStyle stnorm = flex1.Styles.Normal;
                // These named styles are added only once, because the whole block is guarded by
                // layoutReaded.
                CellStyle stne = flex1.Styles.Add("NeEditovatelne");
                stne.ForeColor = System.Drawing.Color.Black;
                stne.BackColor = System.Drawing.Color.LightGray;

                CellStyle stno = flex1.Styles.Add("Normalni");
                stno.ForeColor = System.Drawing.Color.Black;

                CellStyle stch = flex1.Styles.Add("ChybnePKV");
                stch.ForeColor = System.Drawing.Color.Red;
            }
            NaplnStromDaty2();
        }

        /// <summary>
        /// Detaches the row-change handler and saves the current column layout under config.
        /// </summary>
        public void ZrusStrom()
        {
            flex1.RowColChange -= new EventHandler(flex1_RowColChange);
            // zapisu konfiguraci pouze pokud grid obsahuje sloupce
            ArrayList sloupce = ZjistiAktualniKonfiguraciSloupcuFlexGridu();
            // A grid that was never built has no columns, so nothing is written and the saved
            // layout stays as it was.
            if (sloupce.Count > 0)
            {
                Tools.Konfigurace.ZapisKonfiguraci(config, sloupce, true);
            }
        }

        // Vybuduji vetvu pod iParent
        private void VytvorPodvetve(int iParent, C1.Win.C1FlexGrid.Node pNode)
        {
            // A local view that hides the dv1 field, so the coefficient filter is not touched.
            DataView dv1 = new DataView(dt_pkv);
            // rozliseni pouze podle polohy v strome
            dv1.RowFilter = "[k_predch] = " + iParent.ToString();
            dv1.Sort = "setrid";
            foreach (DataRowView drv1 in dv1)
            {
                C1.Win.C1FlexGrid.Node child = pNode.AddNode(C1.Win.C1FlexGrid.NodeTypeEnum.Outline, "");
                _PlnNovyRow(child.Row, drv1.Row);
                VytvorPodvetve((int)drv1["kod"], child);
            }
        }

        /// <summary>
        /// Copies values from the DataRow into the cells, keeps the DataRow in the row's UserData
        /// and sets the node icon.
        /// </summary>
        private void _PlnNovyRow(C1.Win.C1FlexGrid.Row row, DataRow data)
        {
            // neukladam radek (row), ale pouze data do odpovidajici bunky
            int rowId = row.SafeIndex;

            int col = 0;
            foreach (SloupecGridu sl in sloupce)
            {
                // kromi sloupce 
                if (col != 4)
                {
                    flex1[rowId, sl.id] = data[sl.id];
                    ++col;
                }
            }
            // user data do uzlu nastavim jako datovy platek z datasetu 'vety'
            ((C1.Win.C1FlexGrid.RowCol)(row)).UserData = data;

            // Icons are set only after NaplnImageListZDb has filled ImgIndexes.
            if (ImgIndexes != null)
            {
                int IndexIkonyKVTypuVyctu;
                // A row without an icon code falls back to code 1.
                if (data["k_typ_pkv-c_kv_typy-k_ikona"] != DBNull.Value)
                    IndexIkonyKVTypuVyctu = (int)data["k_typ_pkv-c_kv_typy-k_ikona"];
                else IndexIkonyKVTypuVyctu = 1;

                // Rows with no k_typ_pkv get the first image of imageList2 and skip the lookup
                // below.
                if (data["k_typ_pkv"] == DBNull.Value)
                {
                    row.Node.Image = this.imageList2.Images[0];
                    return;
                }

                int imagePos;
                // IndexOf returns -1 for a code that is not listed, and then the node gets no
                // image.
                imagePos = this.ImgIndexes.IndexOf(IndexIkonyKVTypuVyctu);
                if (imagePos >= 0)
                {
                    try
                    {
                        row.Node.Image = imageListProFlexiGrid.Images[imagePos];
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole tree from dt_pkv: clears the old rows, adds roots (k_predch null) in
        /// setrid order, then their subtrees.
        /// </summary>
        private void NaplnStromDaty2()
        {
            // A pending edit is committed before the rows it belongs to are thrown away.
            flex1.FinishEditing();
            // DataRow links are cleared from the old rows before they are removed.
            for (int i = 1; i != flex1.Rows.Count; ++i)
                ((C1.Win.C1FlexGrid.RowCol)(flex1.Rows[i])).UserData = null;
            // pole pro ulozeni source sdroje
            flex1.Rows.Count = 1;
            // Pro kazdeho root notu vytvorim odpovedajici vetve
            DataView dv1 = new DataView(dt_pkv);
            dv1.RowFilter = "k_predch is null";
            dv1.Sort = "setrid";

            foreach (DataRowView drw1 in dv1)
            {
                // najdu knihu a vytvorim novou vetev
                C1.Win.C1FlexGrid.Row row = flex1.Rows.Add();
                row.IsNode = true;
                // Root levels come from the Tree-Level column of the data, not from the position
                // in the tree.
                row.Node.Level = (int)drw1["Tree-Level"];
                C1.Win.C1FlexGrid.Node rrnode = row.Node;
                _PlnNovyRow(row, drw1.Row);
                VytvorPodvetve((int)drw1["kod"], rrnode);
            }

            // The first row is selected and the row-change handler is called directly, so dv1 and
            // the caption match it; with no data rows the whole control is hidden.
            if (flex1.Rows.Count > 1)
            {
                this.flex1.Row = 1;
                this.flex1.RowSel = 1;
                this.flex1_RowColChange(null, null);
                this.Visible = true;
            }
            else
                this.Visible = false;
        }

        /// <summary>
        /// Loads one bitmap for each distinct k_ikona code and makes the result the tree's icon
        /// list. A code whose image is null or fails to load is skipped.
        /// </summary>
        public void NaplnImageListZDb(AspeServer.Interface.ImodulCiselnik _modulCiselnik)
        {
            ArrayList alImgIndexes = null;
            ImageList ImageListFromDb = new ImageList();

            // The foreach below casts each element to int, so the module must return boxed ints.
            alImgIndexes = _modulCiselnik.VratPoleDistinctHodnot("k_ikona");           
        
            int intIndexObrazku = 0;
            foreach (int _mIdtIndexObrazku in alImgIndexes)
            {
                intIndexObrazku = _mIdtIndexObrazku;
                try
                {
                    Bitmap _mBitmap = (Bitmap)Tools.SdileneObjekty.VratImage(intIndexObrazku);

                    if (_mBitmap != null)
                        ImageListFromDb.Images.Add(_mBitmap);
                }
                catch
                {
                }                
            }

            // Both the code list and the image list are replaced together, since _PlnNovyRow pairs
            // them by position.
            this.ImgIndexes = alImgIndexes;
            imageListProFlexiGrid = ImageListFromDb;
        }

        /// <summary>
        /// Copies the values of the row's DataRow back into its cells after the DataRow was changed
        /// outside the grid, as in VyvolaniEditoru.
        /// </summary>
        private void SynchronizujFlexSDS(int wRow)
        {
            DataRow row = (DataRow)((C1.Win.C1FlexGrid.RowCol)(flex1.Rows[wRow])).UserData; // DataRow u radku v flexu
            int colPos = 0;
            foreach (SloupecGridu sl in sloupce)
            {
                if (colPos != 4)
                {
                    flex1[wRow, sl.id] = row[sl.id];
                    ++colPos;
                }
            }
        }

        private void pgsCisPKV2_RowChanging(object sender, DataRowChangeEventArgs e)
        {
            DataRowAction a = e.Action;
        }

        private void flex1_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Only button columns are handled, and of them only the one named kod opens the
            // formula editor.
            if (flex1.Cols[e.Col].ComboList == "...")
            {
                string sys_nazev;
                sys_nazev = flex1.Cols[e.Col].Name;

                if (sys_nazev == "kod")
                {
                    VyvolaniEditoru(e);
                    return;
                }
            }
        }

        /// <summary>
        /// Opens the formula editor for the clicked row and stores the edited formula in the row's
        /// DataRow, then refreshes the cells.
        /// </summary>
        private void VyvolaniEditoru(C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            DataRow row = (DataRow)((C1.Win.C1FlexGrid.RowCol)(flex1.Rows[e.Row])).UserData;
            // Object.Equals compares the boxed values, so the column must hold a byte; for
            // example, an int with the same number would not match and no editor opens.
            if (!Object.Equals(row["typ_vypoctu"], (byte)AspeSdilene.Enums.TypVypoctuKV.Vzorec))
                return;

            using (frmSestaveniVzorce frmNewEditForm = new frmSestaveniVzorce(modulCiselnikKVSeznam, VetaDS, (int)row["kod"]))
            {
                frmNewEditForm.Vzorec = row["vzorec"].ToString();
                // Table index 2 (the coefficients) is handed to the editor as its data.
                frmNewEditForm.DATA = VetaDS.Tables[2];
                frmNewEditForm.ShowDialog();

                // The Vzorec property is read back after ShowDialog returns and written to the
                // row.
                row["vzorec"] = frmNewEditForm.Vzorec;
            }


            this.SynchronizujFlexSDS(e.Row);
        }

        /// <summary>
        /// Filters coefficients to the selected row's kod and makes that kod the default k_pkv of
        /// new coefficient rows; e.g. kod 42 gives filter "k_pkv=42", and a row added in the
        /// coefficient grid gets k_pkv 42.
        /// </summary>
        private void flex1_RowColChange(object sender, EventArgs e)
        {
            DataRow drM = (DataRow)((C1.Win.C1FlexGrid.RowCol)(flex1.Rows[flex1.Row])).UserData; // DataRow u radku v flexu

            dv1.RowFilter = "k_pkv=" + drM["kod"];
            VetaDS.Tables["c_kv_koef"].Columns["k_pkv"].DefaultValue = (int)drM["kod"];
            // typ_vypoctu must hold a byte here; DBNull would fail the cast.
            if ((byte)drM["typ_vypoctu"] == (byte)AspeSdilene.Enums.TypVypoctuKV.Vzorec)
            {
                groupBoxKoef.Text = StringResource.GetString("strKoeficientyVzorcePKV") + drM["k_typ_pkv-c_kv_typy-znacka"].ToString().Trim() + " - " + drM["k_typ_pkv-c_kv_typy-nazev"].ToString();
                // Formula rows get a caption with the type mark and name, and the grid is editable
                // if rights allow; all other rows get an empty caption and a read-only grid.
                dataGridKoef.ReadOnly = !U_Práva.Zapis;
            }
            else
            {
                groupBoxKoef.Text = "";
                dataGridKoef.ReadOnly = true;
            }
        }

        /// <summary>
        /// Only znacka (width 80) and koef (width 160) get column styles; every other column is
        /// skipped by continue and so not shown.
        /// </summary>
        private void VytvorStylVGriduKoef()
        {
            string sHeaderCaption = "";
            int iWidth = 0;
            dataGridKoef.TableStyles.Clear();
            System.Windows.Forms.DataGridTableStyle DGridTS = new System.Windows.Forms.DataGridTableStyle();
            // The style applies only because MappingName equals the name of the bound table.
            DGridTS.MappingName = "c_kv_koef";

            foreach (System.Data.DataColumn dc in VetaDS.Tables["c_kv_koef"].Columns)
            {
                switch (dc.ColumnName)
                {
                    case "znacka":
                        sHeaderCaption = StringResource.GetString("strName");
                        iWidth = 80;
                        break;
                    case "koef":
                        sHeaderCaption = StringResource.GetString("strValue");
                        iWidth = 160;
                        break;
                    default:
                        continue;
                }
                System.Windows.Forms.DataGridTextBoxColumn tsCol1 = new System.Windows.Forms.DataGridTextBoxColumn();
                tsCol1.MappingName = dc.ColumnName;
                tsCol1.HeaderText = sHeaderCaption;
                tsCol1.Width = iWidth;
                tsCol1.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
                tsCol1.NullText = "";
                DGridTS.GridColumnStyles.Add(tsCol1);
            }

            DGridTS.AllowSorting = false;
            dataGridKoef.TableStyles.Add(DGridTS);
        }

        /// <summary>
        /// Ends the grid's edit on the first column style at the current row, then EndCurrentEdit
        /// pushes the value into the DataRow. The style table built in UkazDetaily must already
        /// exist.
        /// </summary>
        private void UkonciEditaciVGridu()
        {
            System.Windows.Forms.CurrencyManager cM = (System.Windows.Forms.CurrencyManager)this.BindingContext[VetaDS.Tables["c_kv_koef"]];
            int pos = dataGridKoef.CurrentRowIndex;
            System.Windows.Forms.DataGridColumnStyle s = dataGridKoef.TableStyles[0].GridColumnStyles[0];
            dataGridKoef.EndEdit(s, pos, false);
            cM.EndCurrentEdit();
        }

        #region Handlers

        private void flex1_ComboDropDown(object sender, RowColEventArgs e)
        {
            DataRow dr;

            dr = (DataRow)((C1.Win.C1FlexGrid.RowCol)(flex1.Rows[e.Row])).UserData; // DataRow u radku v flexu
            // Rows of type PKV never open the drop-down.
            if ( ((byte)dr["typ_vypoctu"])== (byte)AspeSdilene.Enums.TypVypoctuKV.PKV)
                e.Cancel = true;
        }

        private void flex1_BeforeEdit(object sender, RowColEventArgs e)
        {
            // Columns past index 4 can never be edited.
            if (e.Col > 4)
            {
                e.Cancel = true;
                return;
            }

            SloupecGridu sl = (SloupecGridu)((C1.Win.C1FlexGrid.RowCol)(flex1.Cols[e.Col])).UserData;


            // Stays 0 when the row has no calculation type.
            AspeSdilene.Enums.TypVypoctuKV typVypoctu = (AspeSdilene.Enums.TypVypoctuKV)0;
            DataRow dr = (DataRow)((C1.Win.C1FlexGrid.RowCol)(flex1.Rows[e.Row])).UserData;
            if (dr.RowState == DataRowState.Deleted) return;

            if (dr != null)
            {
                if (dr["typ_vypoctu"] != DBNull.Value)
                    typVypoctu = (AspeSdilene.Enums.TypVypoctuKV)(byte)dr["typ_vypoctu"];
            }
            // pokud neni typ vypoctu vzorec, neni vzorec ELI(edit line interface) vyvolan
            if (sl.id == "vzorec" && typVypoctu != AspeSdilene.Enums.TypVypoctuKV.Vzorec)
                e.Cancel = true;
            // A PKV row that already has child nodes keeps its type; rows without children may
            // change it.
            if (sl.id == "typ_vypoctu" && typVypoctu == AspeSdilene.Enums.TypVypoctuKV.PKV)
            {
                if (e.Row > 0)
                {
                    if (flex1.Rows[e.Row].Node.Children > 0)
                    {
                        e.Cancel = true;
                    }
                }
            }
            // kod muze byt vybran pouze pokud u radku je typ vypoctu vzorce
            if (sl.id == "kod" && typVypoctu != AspeSdilene.Enums.TypVypoctuKV.Vzorec)
                e.Cancel = true;
        }

        /// <summary>
        /// Writes an edited cell of columns 0 to 3 back to the row's DataRow; button columns are
        /// skipped because their value is set elsewhere.
        /// </summary>
        private void flex1_AfterEdit(object sender, RowColEventArgs e)
        {

            if (e.Col >= 4) return;

            string sys_nazev = flex1.Cols[e.Col].Name;

            if (flex1.Cols[e.Col].ComboList.Length == 0)
            {
                DataRow dr = (DataRow)((C1.Win.C1FlexGrid.RowCol)(flex1.Rows[e.Row])).UserData; // DataRow u radku v flexu
                try
                {
                    // An empty cell stores DBNull in the DataRow.
                    if (flex1[e.Row, e.Col] == null)
                        dr[sys_nazev] = DBNull.Value;
                    else
                    {
                        dr[sys_nazev] = flex1[e.Row, e.Col];
                        // Column 2 is treated as the calculation type column, so a change there
                        // may clear the formula and coefficients.
                        if (e.Col == 2)
                        {
                            SmazASkryjPripadneKoeficienty(e, dr);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Write errors, for example a value of the wrong type, go to the common error
                    // handler instead of leaving the edit.
                    AspeZpracovaniChyby.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(exception));
                }

             }
        }

        /// <summary>
        /// When the row's new type is not a formula: empties the formula in the row and its cells,
        /// clears the check message in column 5, deletes every coefficient visible in dv1 (the
        /// filtered view of this row) and raises OnSmazKoeficienty.
        /// </summary>
        private void SmazASkryjPripadneKoeficienty(RowColEventArgs e, DataRow dr)
        {
            if ((byte)dr["typ_vypoctu"] != (byte)AspeSdilene.Enums.TypVypoctuKV.Vzorec)
            {
                dr["vzorec"] = string.Empty;
                flex1[e.Row, "vzorec"] = string.Empty;
                flex1[e.Row, 5] = string.Empty;

                // Runs backwards because deleting an added row removes it from the view and moves
                // the rows after it down; going backwards keeps the positions still to be visited
                // valid.
                for(int i = dv1.Count-1; i>=0; i--) 
                {
                    DataRow drv = dv1[i].Row;
                    if (drv.RowState != DataRowState.Deleted)
                         drv.Delete();
                }
                foreach (DataRowView drw in dv1) { drw.Delete(); }

                // Refreshes the caption and read-only state of the coefficient grid for the
                // current row.
                flex1_RowColChange(null, null);

                if (OnSmazKoeficienty != null)
                    OnSmazKoeficienty(this, (int)dr["kod"]);
            }

        }

        /// <summary>
        /// For a combo box editor, the selected index decides what happens: 0 makes the coefficient
        /// grid editable as rights allow, 1 makes it editable, and 2 puts the DataRow value back
        /// into the cell and cancels the edit.
        /// </summary>
        private void flex1_ValidateEdit(object sender, ValidateEditEventArgs e)
        {
            if (flex1.Editor != null)
            {
                DataRow dr = (DataRow)((C1.Win.C1FlexGrid.RowCol)(flex1.Rows[e.Row])).UserData;
                //Pokud je editorem combobox
                if (flex1.Editor is ComboBox)
                {
                    object opt = ((ComboBox)(flex1.Editor)).SelectedIndex;

                    if (Object.Equals(opt, 0))
                    {
                        dataGridKoef.ReadOnly = !U_Práva.Zapis;
                    }
                    if (Object.Equals(opt, 2))
                    {
                        ((ComboBox)(flex1.Editor)).SelectedIndex = 0;
                        flex1[e.Row, e.Col] = dr[flex1.Cols[e.Col].Name];
                        e.Cancel = true;
                    }
                    if (Object.Equals(opt, 1))
                        dataGridKoef.ReadOnly = false;
                }

            }
        }

        /// <summary>
        /// Clears column 5 on every row, then matches each row's type mark (trimmed) to the znacka
        /// of the rows in dtPodrobnosti. If dokonceni_vypoctu is neither blank nor "OK", the detail
        /// text is shown; for example, mark "A1" with "ERR" shows its detail. When several result
        /// rows fail, the last one wins.
        /// </summary>
        public void Kontrola(AspeShared.Vypocet_KVSR.ResultDatasetKontroly dsRes)
        {
            AspeShared.Vypocet_KVSR.ResultDatasetKontroly ds = dsRes;
            DataRow dr = null;

            for (int i = 1; i != flex1.Rows.Count; ++i)
                flex1[i, 5] = "";

            for (int i = 1; i != flex1.Rows.Count; ++i)
            {
                dr = (DataRow)((C1.Win.C1FlexGrid.RowCol)(flex1.Rows[i])).UserData; // DataRow u radku v flexu
                foreach (DataRow results in ds.Tables["dtPodrobnosti"].Rows)
                {
                    if (dr["k_typ_pkv-c_kv_typy-znacka"].ToString().Trim() == results["znacka"].ToString().Trim()) // odpovida radek ve vypoctu KVSR s radkem PKV
                    {
                        // pokud ten radek obsahuje chybu
                        if (!results["dokonceni_vypoctu"].ToString().Trim().Equals("") &&
                            !results["dokonceni_vypoctu"].ToString().Trim().Equals("OK"))
                        {
                            flex1[i, 5] = results["detail"].ToString();
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Button columns are pushed back to the scroll box width plus one when resized narrower;
        /// other columns keep any width.
        /// </summary>
        private void flex1_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // sloupec s tlacitkem nesmi byt uzsi nez sirka scrollbaru
            if (flex1.Cols[e.Col].ComboList != "" && flex1.Cols[e.Col].Width < Tools.SdileneObjekty.SirkaScrollBoxu()+1)
            {
                flex1.Cols[e.Col].Width = Tools.SdileneObjekty.SirkaScrollBoxu() + 1;
            }

        }

        #endregion
    }
}
