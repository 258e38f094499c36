/*
 * Shows a variant's breakdown as a tree in FlexGrid1. The grid has a header row, a total row at
 * index 1 and an own-outputs row at index 2, followed by tsSoucInformaci folder rows built from
 * tablePkvSubd and tsKonkretDod rows placed under them. ZobrazAktualniData must run first, because
 * it sets typceny and creates tabkaSoucty; AktualizujProVybranyKodKVZeSeznamu then reloads the
 * data, builds the rows, sums them with PrepocetCenStromu and styles them. With
 * _boolCenyBratZMezisouctu set, amounts come from hlavni._dsMeziSoucty and nothing can be added or
 * saved; otherwise rows are backed by dsSubdodavkySave, an editable copy that SaveData compares
 * with dsSubdodavky. Each grid row keeps a FlexGridInfo in UserData, which links its node type to
 * the DataRow holding its amounts.
 */
using System;
using AspeClient.modulAspe.Komponenty;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using System.Data;
using Crownwood.Magic.Menus;

using AspeSdilene;
using AspeClient.Tools;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls;

namespace AspeClient.modulAspe.UzitecneTridy.Subdodavky
{
	/// <summary>
	/// Hosts FlexGrid1 with two cell editors, a lookup for column 0 and a plain text box for nc,
	/// and implements ISkeletAfter through AfterEdit; the text box receives this control in its
	/// constructor.
	/// </summary>
	public class Subdodavky: AspeClient.Tools.AspeBaseControl, ISkeletAfter
	{
        /// <summary>
        /// The values double as image indexes into imageListContext: icNovy 0, icOdstranit 1 and
        /// icNavrat 2. This matches the order in which NaplnImageList adds the icons.
        /// </summary>
        public enum IndexContext { icNovy, icOdstranit, icNavrat }

        #region PROMENNE

        /// <summary>
        /// Supplies the variant code, the decNC and decOC totals, _dsMeziSoucty, dates and lookup
        /// codes, and receives change notices through AktivujJeZmenaProSave and
        /// OsetriZmenuV_KV_SR_Udaje. It must be set before ZobrazAktualniData.
        /// </summary>
        public IUdajeHlavni           hlavni;                 //instance
        public QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport FlexGrid1;
        /// <summary>
        /// Lookup editor shown over column 0. Its typCiselniku is switched between typtcSubdVsechny
        /// and typtcSubdOdberatele before each use. It is created only at run time, so it stays
        /// null in the designer.
        /// </summary>
        public flexCiselnik           _myEditor;              //Autolookup pouzity v bunce
        internal IContainer          components;
		/// <summary>
		/// Chosen in AktualizujProVybranyKodKVZeSeznamu. True makes amounts come from
		/// hlavni._dsMeziSoucty, leaves dsSubdodavkySave null and so blocks adding rows and saving.
		/// </summary>
		public	bool				 _boolCenyBratZMezisouctu;	//zda se v cenach ma pracovat s neocenenou/ocenenou hodnootu z mezisouctu vyplynoucich z vkladani polozek
        /// <summary>
        /// Set false when ZobrazAktualniData starts and true only at the end of a rebuild that
        /// found folder rows.
        /// </summary>
        public bool                  _boolJizNacteno;
        /// <summary>
        /// Row under the last right-click, or the row just added. The add and delete handlers act
        /// on this row, not on the menu command's Tag.
        /// </summary>
        public int                   iIndexRowAktualMenu;

        /// <summary>
        /// Folder rows for the tree. They are reloaded on each rebuild and reduced to the rsOwnIn,
        /// rsOswTyp and rsObh types, and cena and nc columns are added after loading.
        /// </summary>
        public DataTable             tablePkvSubd;           //tabulka obsahujici udaje v tz podstruktractu
        /// <summary>
        /// Data as returned by hlavni.NactiSubodavkyVP, left untouched as the baseline SaveData
        /// compares against. It is null in mezisoucty mode.
        /// </summary>
        public DataSet               dsSubdodavky;
        /// <summary>
        /// tabulka pracujici s veskerymi zavytimi v dane variante; nejsou to jen subd podstruktury; vdycky se vyplni daty
        /// </summary>
        public DataSet               dsSubdodavkySave;
        /// <summary>
        /// Backing list wrapped by imageListMhd; folder and concrete rows take their icons from it
        /// by k_ikona.
        /// </summary>
        public ImageList             imageListStrom;         //Ikonky pro stromovou strukturu
        public ImageList             imageListContext;	    //Ikonky pro kontextove menu
        /// <summary>
        /// VlozitIkonuSKodem returns the index in imikList of the icon for a k_ikona code. The
        /// wrapper is recreated and cleared on each rebuild.
        /// </summary>
        public ImageListIntelligent  imageListMhd;

        /// <summary>
        /// Maps each folder's k_typ_pkv to its typ_pkv. It is filled by VytvorPodvetveFlexi and
        /// cleared before each rebuild, because Hashtable.Add throws on a key that is already
        /// present.
        /// </summary>
        public Hashtable tabulkaSubdTyp = new Hashtable();

        /// <summary>
        /// Submenu with one command per leaf rsOswTyp folder. It is rebuilt on each refresh and
        /// offered in the context menu of concrete rows that sit under an rsObh folder.
        /// </summary>
        public MenuCommand slozkaPridatPodDodavatele;

        /// <summary>
        /// Written when the context menu for a concrete row under an rsObh folder is built.
        /// </summary>
        int iIndexParentaProZakladaniPodSubdodavky = -1;
        /// <summary>
        /// Schema-only table created in ZobrazAktualniData. Its NewRow supplies detached rows for
        /// the total, own-outputs and mezisoucty-mode concrete rows, and none of these rows is
        /// added to it.
        /// </summary>
        DataTable tabkaSoucty;

        /// <summary>
        /// Governs context-menu enabling and the single dynamic row NaplnitStrukturuSubdodavkama
        /// may add; exclusions are allowed only while it is cikKandidat.
        /// </summary>
        public TypPKV_C_KV_TYPY _nadrazenyTypSubdKV = TypPKV_C_KV_TYPY.cikKandidat;

        /// <summary>
        /// Plain text editor opened over the nc cell of concrete rows. Its result is compared with
        /// puvodniString in AfterEdit.
        /// </summary>
        public CleanTextBoxForFlexiGrid _myCleanEditor;
        /// <summary>
        /// Text of the nc cell at the moment the text editor opened; AfterEdit treats equal text as
        /// no change.
        /// </summary>
        string puvodniString = "";

        /// <summary>
        /// Own-outputs row kept by VytvorCelkemAndVV so that the rebuild can select it at the end;
        /// it is cleared after selection.
        /// </summary>
        Row ownOutputsRow;
        /// <summary>
        /// Holds tablePkvSubd in a DataSet for the current rebuild.
        /// </summary>
        DataSet dsView;
        /// <summary>
        /// Filter values handed to the lookup in _myEditor_OnBeforeSelectRow. They are set in
        /// StartEdit only when typtcSubdOdberatele is chosen.
        /// </summary>
        public object _Param1;
        public object _Param2;
        /// <summary>
        /// False locks the grid: no editing, no context menu, the Disabled style, and SaveData does
        /// nothing.
        /// </summary>
        public bool boolFlexEnabled = true;
        /// <summary>
        /// Code from hlavni.VratKodDoC_KV_Seznam, stored by ZobrazAktualniData; it is -1 until
        /// then.
        /// </summary>
        public int _iKod_do_C_KV_SEZNAM = -1;
        #endregion

        #region KONSTRUKTORY

        public Subdodavky()
		{
			InitializeComponent();
            // Both editors bind to FlexGrid1, so they are created after InitializeComponent. They
            // are skipped at design time.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime) 
            {
                // Passing this control lets the text editor report back through the ISkeletAfter
                // member AfterEdit.
                _myCleanEditor = new CleanTextBoxForFlexiGrid(FlexGrid1, this);
                _myCleanEditor.TextAlign = HorizontalAlignment.Right;
                
                _myEditor                     = new flexCiselnik(FlexGrid1);
                _myEditor.SecondTextBoxVisible = true;
                _myEditor.SecondTextExpression = "nazev";
                // A chosen entry is written back by FlexCiselnik_mhd, and filter parameters are
                // supplied on demand by _myEditor_OnBeforeSelectRow.
                _myEditor.OnMHDVyberUdaje += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnMHDVyberUdajeCallBack(FlexCiselnik_mhd);
                _myEditor.OnBeforeSelectRow += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.BeforeSelectRowDelg(_myEditor_OnBeforeSelectRow);
            }
		}

        #endregion

        #region DISPOSE

        /// <summary>
        /// Disposes the designer container, which owns imageListStrom, before the base class
        /// disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #endregion

        #region DESIGNER

		/// <summary>
		/// Designer layout: FlexGrid1 with one fixed header row, owner drawing, and Enter and Tab
		/// moving across. Handlers cover editing, cell entry, scrolling, right-click and column
		/// layout changes.
		/// </summary>
		void InitializeComponent()
		{
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new 
                System.ComponentModel.ComponentResourceManager(
                     typeof(AspeClient.modulAspe.UzitecneTridy.Subdodavky.Subdodavky)
                );

            this.FlexGrid1 = new QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport();
            this.imageListStrom = new ImageList(this.components);

            ((System.ComponentModel.ISupportInitialize)( this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)( this.FlexGrid1)).BeginInit();

            this.SuspendLayout();

            // --- errorProvider ---
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            this.helpProvider.HelpNamespace = null;

            // --- FlexGrid1 ---
            // 
            this.FlexGrid1._boolPiicaSupportEnabled = false;
            this.FlexGrid1.AccessibleDescription = null;
            this.FlexGrid1.AccessibleName = null;
            resources.ApplyResources(this.FlexGrid1, "FlexGrid1");
            this.FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.FlexGrid1.BackgroundImage = null;
            this.FlexGrid1.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.FlexGrid1.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.errorProvider.SetError(this.FlexGrid1, resources.GetString("FlexGrid1.Error"));
            this.FlexGrid1.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.FlexGrid1.Font = null;
            this.FlexGrid1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.FlexGrid1, null);
            this.helpProvider.SetHelpNavigator(this.FlexGrid1, (System.Windows.Forms.HelpNavigator)(resources.GetObject("FlexGrid1.HelpNavigator")));
            this.helpProvider.SetHelpString(this.FlexGrid1, null);
            this.errorProvider.SetIconAlignment(this.FlexGrid1, (ErrorIconAlignment)(resources.GetObject("FlexGrid1.IconAlignment")));
            this.errorProvider.SetIconPadding(this.FlexGrid1, ((int)(resources.GetObject("FlexGrid1.IconPadding"))));
            this.FlexGrid1.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.FlexGrid1.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.FlexGrid1.Name = "FlexGrid1";
            this.FlexGrid1.Rows.Count = 1;
            this.helpProvider.SetShowHelp(this.FlexGrid1, ((bool)(resources.GetObject("FlexGrid1.ShowHelp"))));
            this.FlexGrid1.ShowSort = false;
            this.FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("FlexGrid1.Styles"));
            this.toolTip.SetToolTip(this.FlexGrid1, resources.GetString("FlexGrid1.ToolTip"));
            this.FlexGrid1.KeyPress += new KeyPressEventHandler(FlexGrid1_KeyPress);
            this.FlexGrid1.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(FlexGrid1_StartEdit);
            this.FlexGrid1.EnterCell += new EventHandler(FlexGrid1_EnterCell);
            this.FlexGrid1.AfterScroll += new C1.Win.C1FlexGrid.RangeEventHandler(FlexGrid1_AfterScroll);
            this.FlexGrid1.MouseDown += new MouseEventHandler(FlexGrid1_MouseDown);
            this.FlexGrid1.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(FlexGrid1_ValidateEdit);
            this.FlexGrid1.EnabledChanged += new EventHandler(FlexGrid1_EnabledChanged);
            this.FlexGrid1.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(FlexGrid1_AfterResizeColumn);
            this.FlexGrid1.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(FlexGrid1_BeforeEdit);
            this.FlexGrid1.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(FlexGrid1_AfterDragColumn);


            // --- imageListStrom ---
            // 
            this.imageListStrom.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageListStrom, "imageListStrom");
            this.imageListStrom.TransparentColor = System.Drawing.Color.Transparent;

            // --- Subdodavky ---
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.FlexGrid1);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.Font = null;
            this.helpProvider.SetHelpKeyword(this, null);
            this.helpProvider.SetHelpNavigator(this, (System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator")));
            this.helpProvider.SetHelpString(this, null);
            this.errorProvider.SetIconAlignment(this, (ErrorIconAlignment)(resources.GetObject("$this.IconAlignment")));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "Subdodavky";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));

            ((System.ComponentModel.ISupportInitialize)( this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)( this.FlexGrid1)).EndInit();

            this.ResumeLayout(false);

        }
        #endregion

        #region METODY KONTEJNERU

        /// <summary>
        /// Creates the five named styles only once. The check on Editovatelne stands for all of
        /// them because this method adds them together.
        /// </summary>
        private void InitStyly() 
        {
            CellStyle cellStyleNormalni = FlexGrid1.Styles.Normal;
            CellStyle csEditovatelne;
            CellStyle csFolder;
            CellStyle csPodEditovatelne;

            if (!FlexGrid1.Styles.Contains("Editovatelne"))
            {
                csEditovatelne                = FlexGrid1.Styles.Add("Editovatelne");
                csEditovatelne.ForeColor    = System.Drawing.Color.Blue;
                csEditovatelne.BackColor    = System.Drawing.Color.LightYellow;
                // The same variable is reused here to create the Normalni style.
                csEditovatelne              = FlexGrid1.Styles.Add("Normalni");
                csEditovatelne.ForeColor    = System.Drawing.Color.Black;
                csEditovatelne.BackColor    = System.Drawing.Color.White;
                csFolder                    = FlexGrid1.Styles.Add("Folder");
                csFolder.ForeColor          = System.Drawing.Color.DarkBlue;
                csFolder.BackColor          = System.Drawing.Color.White;
                csPodEditovatelne           = FlexGrid1.Styles.Add("PodEditovatelne");
                csPodEditovatelne.ForeColor = System.Drawing.Color.DarkRed;
                csPodEditovatelne.BackColor = System.Drawing.Color.LightYellow;
                CellStyle csDisabled = FlexGrid1.Styles.Add("Disabled");
                csDisabled.ForeColor = System.Drawing.Color.Black;
                csDisabled.BackColor = System.Drawing.SystemColors.ControlLight;
            }
        }

        /// <summary>
        /// Naplni ImageListu s Ikonkami pro Strom
        /// </summary>
        public void NaplnImageList()
        {
            // Icons must be added in IndexContext order, because menu commands pass the enum value
            // as their image index.
            imageListContext = new System.Windows.Forms.ImageList();
            imageListContext.Images.Add(AspeClient.Tools.Resource.VratIkonu("modulAspe","icNovy"));
            imageListContext.Images.Add(AspeClient.Tools.Resource.VratIkonu("modulAspe","icOdstranit"));
            imageListContext.Images.Add(AspeClient.Tools.Resource.VratIkonu("modulAspe","icNavrat"));
        }

        /// <summary>
        /// Reapplies row styles from row 1 on, skipping the header. With editing locked, every cell
        /// gets Disabled. Otherwise folder rows get Normalni and concrete rows get Editovatelne or
        /// PodEditovatelne, while the total and own-outputs rows keep their current style.
        /// </summary>
        public void ObarvitFlexiKV()
        {
            FlexGridInfo  info = null;
            bool bEnabled = boolFlexEnabled;

            for (int i = 1; i < FlexGrid1.Rows.Count; i++)
            {
                 info = FlexGrid1.Rows[i].UserData as FlexGridInfo;

                if (!bEnabled)
                {
                    for(int j = 0; j < FlexGrid1.Cols.Count; j++)
                        FlexGrid1.SetCellStyle(i, j, FlexGrid1.Styles["Disabled"]);
                    continue;
                }

                if (info._typUzlu == typUzluSubd.tsSoucInformaci)
                    for(int j = 0; j < FlexGrid1.Cols.Count; j++)
                        FlexGrid1.SetCellStyle(i, j, FlexGrid1.Styles["Normalni"]);
                else if (info._typUzlu == typUzluSubd.tsKonkretDod)
                    for(int j = 0; j < FlexGrid1.Cols.Count; j++)
                    {
                        // Editovatelne marks a concrete row attached directly to a folder (no
                        // k_predch) outside mezisoucty mode. Nested rows, and all concrete rows in
                        // mezisoucty mode, use PodEditovatelne.
                        if (!_boolCenyBratZMezisouctu && (!info._dataRow.Table.Columns.Contains("k_predch") || info._dataRow["k_predch"] == DBNull.Value))
                            FlexGrid1.SetCellStyle(i, j, FlexGrid1.Styles["Editovatelne"]);
                        else
                            FlexGrid1.SetCellStyle(i, j, FlexGrid1.Styles["PodEditovatelne"]);
                    }
            }
        }

        /// <summary>
        /// Appends the total row (index 1, level 1) and the own-outputs row (index 2, level 2)
        /// right after the header; later code relies on these fixed indexes. Only the total row is
        /// seeded, with hlavni.decNC, decOC and 100 percent. The own-outputs row starts at zero and
        /// gets its value later from PrepocetCenStromu or AktualizujCenyUzlu.
        /// </summary>
        public void VytvorCelkemAndVV()
        {
            // Relies on tabkaSoucty having been created by ZobrazAktualniData.
            tabkaSoucty.Clear();

            for (int i = 1; i <= 2; i++) //jen radek celkemand radek VV
            {
                Row row = FlexGrid1.Rows.Add();
                DataRow dataRow = tabkaSoucty.NewRow();
                decimal NC = 0;
                decimal OC = 0;
                FlexGridInfo info;

                if (i == 1)
                {
                    info = new FlexGridInfo(typUzluSubd.tsSoucTotalUzlu, dataRow);
                }
                else
                {
                    info = new FlexGridInfo( typUzluSubd.tsSoucOwnOutputs, dataRow);
                }
                row.UserData = info;
                row.IsNode = true;
                row.Node.Level = i;
                string txt;

                if (i == 2) //VV radek
                {
                    ownOutputsRow = row;
                    txt = StringResource.GetString("strOwnOutputs");
                }
                else
                {
                    txt = StringResource.GetString("strTOTAL");

                    NC = hlavni.decNC;
                    OC = hlavni.decOC;
                    FlexGrid1[i, "procento"] = GlobalObj.FormatujCisloNaText(100d, 2, true);
                    FlexGrid1[i, "cena"] = GlobalObj.FormatujCisloNaText((double)OC, 2, true);
                    FlexGrid1[i, "nc"] = GlobalObj.FormatujCisloNaText((double)NC, 2, true);
                }
                // Each row's amounts live in a detached tabkaSoucty row referenced from its
                // FlexGridInfo. The summing code reads and overwrites that row, not the grid text.
                dataRow["cena"] = OC;
                dataRow["nc"] = NC;

                FlexGrid1[i, "dodavatel"] = txt;
            }

        }

        /// <summary>
        /// Adds folder rows depth-first. Each tablePkvSubd row whose k_predch equals iParent is
        /// appended and immediately followed by its own descendants, one level deeper. Called with
        /// 0 and level 2, which picks roots whose k_predch is null or 0. Example: roots A and B,
        /// with C under A, give A at level 2, then C at level 3, then B at level 2.
        /// </summary>
        protected virtual void VytvorPodvetveFlexi(int iParent, int AktualniLevel)
        {
            DataView dv = new DataView(tablePkvSubd);
            //pouze podvetvi
            if (iParent == 0)
                dv.RowFilter = "IsNull(k_predch, 0) = 0";
            else
                dv.RowFilter = "[k_predch] = " + iParent;

            int iRows = 0;
            string txt;
            FlexGridInfo info = null;
            foreach (DataRowView dr in dv)
            {
                // The caption is the trimmed znacka in brackets, followed by the trimmed nazev.
                txt = "[" + dr["znacka"].ToString().Trim() + "] - " + dr["nazev"].ToString().Trim();

                Row row = FlexGrid1.Rows.Add();
                // Throws if two folders share a k_typ_pkv, since every key may be added only once
                // per rebuild.
                tabulkaSubdTyp.Add((int)dr["k_typ_pkv"], Convert.ToInt32(dr["typ_pkv"]));

                iRows = FlexGrid1.Rows.Count - 1;
                FlexGrid1[iRows, "dodavatel"] = txt;
                info = new FlexGridInfo(typUzluSubd.tsSoucInformaci, dr.Row);
                row.UserData = info;
                row.IsNode = true;
                row.Node.Level = AktualniLevel;

                // iRows is reused here for the icon index returned for k_ikona.
                iRows = imageListMhd.VlozitIkonuSKodem((int) dr["k_ikona"]);
                row.Node.Image = imageListMhd.imikList.Images[iRows];
                // Recursing with this row's kod places its children directly below it, before the
                // next sibling.
                VytvorPodvetveFlexi(int.Parse(dr["kod"].ToString()), AktualniLevel + 1);
            }
        }

        /// <summary>
        /// Vytvari sklozku na pridani noveho dodavatele pod aktualni provadi
        /// </summary>
        private void VytvorSlozkuPridatPodDodavateleProMenu()
        {
            // The parent command is enabled only with write permission; each child command targets
            // one folder through its Tag.
            slozkaPridatPodDodavatele = new MenuCommand(StringResource.GetString("strAddNewSubSupplier"), imageListContext, (int)IndexContext.icNovy);
            slozkaPridatPodDodavatele.Enabled = GlobalObj.PravoZapisu;
                        
            int countRows = FlexGrid1.Rows.Count;
            FlexGridInfo info;
            MenuCommand commadSubProvider = null;

            // This runs before any concrete rows are inserted, so the first-child test matches
            // folders without sub-folders. Of those, only rsOswTyp folders get a command.
            for (int i = 1; i < countRows; i++)
            {
                info = (FlexGridInfo)FlexGrid1.Rows[i].UserData;
                if (info._typUzlu == typUzluSubd.tsSoucInformaci)
                {
                    Node aktNode = FlexGrid1.Rows[i].Node.GetNode(NodeTypeEnum.FirstChild);
                    if (aktNode == null || ((FlexGridInfo)aktNode.Row.UserData)._typUzlu == typUzluSubd.tsKonkretDod)
                    {
                        if (Convert.ToInt32(info._dataRow["typ_pkv"]) == (int)TypPKV_C_KV_RESTYP.rsOswTyp)
                        {
                            // The caption is a resource prefix, then the folder's trimmed znacka
                            // and a closing bracket.
                            slozkaPridatPodDodavatele.MenuCommands.Add(commadSubProvider = new MenuCommand(StringResource.GetString("strAddNewSubSupplier2") + ((string)info._dataRow["znacka"]).Trim() + "]", imageListContext, (int)IndexContext.icNovy));
                            commadSubProvider.Enabled = GlobalObj.PravoZapisu;
                            commadSubProvider.Tag = info;
                            commadSubProvider.Click += new EventHandler(OnEventZalozitPodSubdodavku);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nastavi moznosti editace v bunce dodavatele
        /// </summary>
        /// <param name="typ_pkv"></param>
        void NastavTypCiselniku(int typ_pkv)
        {
            // rsObh folders use the typtcSubdOdberatele lookup and all other types use
            // typtcSubdVsechny; the property is written only when it differs.
            if ((TypPKV_C_KV_RESTYP)typ_pkv == TypPKV_C_KV_RESTYP.rsObh)
            {
                if (_myEditor.typCiselniku != modulCiselniky.TypCiselnika.typtcSubdOdberatele)
                    _myEditor.typCiselniku = modulCiselniky.TypCiselnika.typtcSubdOdberatele;
            }
            else
            {
                if (_myEditor.typCiselniku != modulCiselniky.TypCiselnika.typtcSubdVsechny)
                    _myEditor.typCiselniku = modulCiselniky.TypCiselnika.typtcSubdVsechny;
            }

        }

        /// <summary>
        /// Cupne tabulku data subdodavek sem rekuzivne do gridu. pokud je zadan kod dodavatel pouzije tento kod namisto sub_dodavatele - protoze ten se zde naplnuje az pri saveData()
        /// </summary>
        protected void NaplnitStrukturuSubdodavkama()
        {

        // Pokud je to možné, pak použije hodnotu dynamického subdodavatele a k_typ_pkv
            //      - "subdodavky" faktory se primo vklkadaji primo do podstruktury jako jeden aktualizovany zaznam, 
            //      - ostatni (pevne dane) od subdodavatele se vlozi az na konci do stromove struktury;
        int i = FlexGrid1.Rows.Count;
        // The row count i is the loop bound. It grows through the ref parameter each time
        // ZalozPrvekPodUzel inserts a row, so the loop also visits rows it has just inserted.
        int dynamickySubdodTypPKV = -1;
        int dynamickysub_Dod = -1;
        int index_noveVloz = -1;

            // A dynamic row is looked up only outside mezisoucty mode, with a parent type other
            // than cikKandidat and editing allowed. Null or DBNull results leave the codes at -1,
            // which keeps that branch off.
            if (!_boolCenyBratZMezisouctu && _nadrazenyTypSubdKV != TypPKV_C_KV_TYPY.cikKandidat && boolFlexEnabled)
            {
                object dynamSubdTypPKV;
                object dynamSubd_Dod;

                hlavni.Vrat_Dodvatele_KtypPKV(out dynamSubdTypPKV, out dynamSubd_Dod);

                if (dynamSubdTypPKV != null && dynamSubdTypPKV != System.DBNull.Value) dynamickySubdodTypPKV = Convert.ToInt32(dynamSubdTypPKV);
                if (dynamSubd_Dod    != null && dynamSubd_Dod    != System.DBNull.Value) dynamickysub_Dod = Convert.ToInt32(dynamSubd_Dod);

            }

            for (int j = 1; j < i; j++)
            {
                FlexGridInfo info = FlexGrid1.Rows[j].UserData as FlexGridInfo;
                int k_dodavatel;
                DataRow dr = info._dataRow;
                int k_typ_pkv = -1;

                if (dr.Table.Columns.Contains("k_typ_pkv") && dr["k_typ_pkv"] != DBNull.Value)
                    k_typ_pkv = (int)dr["k_typ_pkv"];

                // The first folder whose k_typ_pkv equals the dynamic code gets one concrete row,
                // priced with hlavni.decNC and decOC. The method then returns at once, so no other
                // rows are filled on that load.
                if ((dynamickySubdodTypPKV > 0) && info._typUzlu == typUzluSubd.tsSoucInformaci && (k_typ_pkv == dynamickySubdodTypPKV) ) 
                {
                             //  toto muze byt jen v ramci jednoho typu pkv 
                    DataRow dr2 = ZalozPrvekPodUzel(j, ref i, dynamickysub_Dod, dynamickySubdodTypPKV, out index_noveVloz);
                    dr2["nc"] = hlavni.decNC;
                    dr2["cena"] = hlavni.decOC;
                    return;
                }


                // Folders are filled in both modes. Concrete rows are revisited only outside
                // mezisoucty mode, to attach the dsSubdodavkySave rows whose k_predch names them;
                // this builds deeper levels one row at a time.
                if (info._typUzlu == typUzluSubd.tsSoucInformaci || ((!_boolCenyBratZMezisouctu) && info._typUzlu == typUzluSubd.tsKonkretDod))
                {
                    // The lookup type is set before ZalozPrvekPodUzel, which reads display names
                    // through _myEditor.
                    if (info._typUzlu == typUzluSubd.tsKonkretDod)
                    {
                        if (_myEditor.typCiselniku != modulCiselniky.TypCiselnika.typtcSubdVsechny)
                            _myEditor.typCiselniku = modulCiselniky.TypCiselnika.typtcSubdVsechny;
                    }
                    else
                    {
                        NastavTypCiselniku(Convert.ToInt32(info._dataRow["typ_pkv"]));
                    }



                    DataRow[] radkyPKV;

                    // In mezisoucty mode the children are the rsOwnOut subtotal rows whose
                    // k_typ_pkv_puvodni matches the folder. There are none when _dsMeziSoucty is
                    // null.
                    if (_boolCenyBratZMezisouctu)
                    {
                        radkyPKV = new DataRow[0];

                        if (hlavni._dsMeziSoucty != null)
                            radkyPKV = hlavni._dsMeziSoucty.Tables[0].Select(" ( typ_pkv = " + ((int)TypPKV_C_KV_RESTYP.rsOwnOut).ToString()
                                                             + " ) AND k_typ_pkv_puvodni = " + k_typ_pkv, "k_dodavatel");
                    }
                    else
                    {
                        if (info._typUzlu == typUzluSubd.tsSoucInformaci) //vsechny druhy subdodavatelu
                        {
                            // Rows are sorted by k_dodavatel, so rows with equal codes come next
                            // to each other.
                            radkyPKV = dsSubdodavkySave.Tables[0].Select("k_predch is null AND k_typ_pkv =" + k_typ_pkv, "k_dodavatel");
                        }
                        else //polozky od konkretnich dodavatelu (ostatni jsou autogenorovane/dynamicke)
                        {
                            radkyPKV = dsSubdodavkySave.Tables[0].Select("k_predch = " + dr["kod"], "k_dodavatel"); //jen navazujici prvky!
                        }
                    }

                    if (radkyPKV.Length != 0)
                    {
                        // -2 never equals a read code, because a missing code becomes -1, so the
                        // first row always creates a node. Example: codes 5, 5 and 7 yield two
                        // nodes, one for 5 and one for 7.
                        int iPoslednyKodDodavatele = -2;
                        foreach (DataRow drPKV in radkyPKV)
                        {
                            k_dodavatel = drPKV["k_dodavatel"] == DBNull.Value ? -1 : (int)drPKV["k_dodavatel"];
                            //pokud byly s jednim typem v aktualnim radku subdodavatelu na stejneho dodavatele, pak to zaloz jako jeden prvek
                            if (k_dodavatel != iPoslednyKodDodavatele)
                            {
                                iPoslednyKodDodavatele = k_dodavatel;
                                DataRow dr2;
                                // Outside mezisoucty mode the dsSubdodavkySave row itself backs
                                // the node, so later edits change the data that SaveData compares.
                                if (_boolCenyBratZMezisouctu)
                                {
                                    dr2 = ZalozPrvekPodUzel(j, ref i, k_dodavatel, k_typ_pkv, out index_noveVloz);
                                }
                                //zde je nactena cela struktura subdodavek, proto je mozne do zalozeni podstruktury predat datarow z tabulky subdodavek a tim se zkopiruji vsehcny hodnoty
                                else
                                {
                                    dr2 = ZalozPrvekPodUzel(j, ref i, k_dodavatel, k_typ_pkv, out index_noveVloz, drPKV);
                                }
                                // In mezisoucty mode the new node takes its cena and nc from the
                                // subtotals; outside it the call changes nothing.
                                AktualizujCenyUzlu((FlexGridInfo)FlexGrid1.Rows[index_noveVloz].UserData); //jelikoz tabulka v gridu je pravdepodobne odlisna od tabulky se soucty, musi se toto provest
                            }
                        }
                    }
                }

                else if (_boolCenyBratZMezisouctu && info._typUzlu == typUzluSubd.tsSoucOwnOutputs) //propocitat ownOutputs
                    AktualizujCenyUzlu(info);

            }


        }

        /// <summary>
        /// Inserts a tsKonkretDod node one level below row i and returns the DataRow behind it.
        /// Given dr_z_dsSubd, that row is used as is and the node goes directly below row i.
        /// Otherwise a detached tabkaSoucty row gets popis and k_typ_pkv_puvodni, and the node is
        /// placed among the children by popis. iPocet is raised so the caller's bound covers the
        /// new row, and index_nodu returns its position.
        /// </summary>
        DataRow ZalozPrvekPodUzel(int i, ref int iPocet, int k_dodavatel, int iFiltrovanyKtypPKV, out int index_nodu, DataRow dr_z_dsSubd)
        {

            FlexGridInfo _infoPod;
            FlexGridInfo infottttt;
            string showName = "";

            index_nodu = i + 1;

            DataRow dr2 = dr_z_dsSubd != null ? dr_z_dsSubd : tabkaSoucty.NewRow(); //pokud je null, dom by nemohl s vysledkem pracovat

            // A code of 0 or less leaves k_dodavatel unset and the caption empty.
            if (k_dodavatel > 0)
            {
                dr2["k_dodavatel"] = k_dodavatel;

                // The display name is read back from the lookup's text box after its code has been
                // set.
                _myEditor.likeTextBox.KodX = k_dodavatel;
                showName = _myEditor.likeTextBox.Text.Trim();

            }

            _infoPod = new FlexGridInfo(typUzluSubd.tsKonkretDod, dr2);

            if (dr_z_dsSubd == null)
            {
                dr2["popis"] = showName;
                dr2["k_typ_pkv_puvodni"] = iFiltrovanyKtypPKV; //zde se ulozi pro prezentaci puvodni k_typ_pkv: aby se pak dalo sumaorovat zde je tenhle udaj jen pro vnitrni potreby

                index_nodu = i + 1;
     
                // index_nodu moves forward one row per check. The scan stops at the first concrete
                // row whose popis sorts after showName by string.Compare.
                if (FlexGrid1.Rows[i].Node.Children > 0)
                {
                    for (int j = 0; j < FlexGrid1.Rows[i].Node.Children; j++)
                    {
                        infottttt = (FlexGridInfo)FlexGrid1.Rows[i + j].Node.Row.UserData;
                        if (infottttt._typUzlu == typUzluSubd.tsKonkretDod && string.Compare(infottttt._dataRow["popis"].ToString(), showName) > 0)
                        {
                            break;
                        }
                        index_nodu++;
                    }
                }
            }

            // InsertNode shifts the row at index_nodu and every later row down by one.
            Node newNode = FlexGrid1.Rows.InsertNode(index_nodu, FlexGrid1.Rows[i].Node.Level + 1);
            newNode.Row.UserData = _infoPod;
            newNode.Row.IsNode = true;


            // The new node reuses the parent row's icon.
            newNode.Image = FlexGrid1.Rows[i].Node.Image;
            iPocet = iPocet + 1;

            FlexGrid1[index_nodu, "dodavatel"] = showName;
            return dr2;

        }
        /// <summary>
        /// Overload for nodes without an existing data row; the node gets a detached tabkaSoucty
        /// row and is sorted by name.
        /// </summary>
        DataRow ZalozPrvekPodUzel(int i, ref int iPocet, int k_dodavatel, int iFiltrovanyKtypPKV, out int  index_nodu)
        {
            return ZalozPrvekPodUzel(i, ref iPocet, k_dodavatel, iFiltrovanyKtypPKV, out index_nodu, null);
        }

        /// <summary>
        /// Proces gridu pod: inicializace, pokud jsou kolekce prazdne; naplneni kolekce strom. structury soubory a nastaveni gridu
        /// </summary>
        public void ZobrazAktualniData()
        {

            // Does nothing when hlavni reports variant code -1. Otherwise typceny and tabkaSoucty,
            // both needed by the reload, are set before it runs.
            _boolJizNacteno = false;
            if (hlavni.VratKodVarianty() != -1)
            {
                typceny = GlobalObj.modulAspeI.OtevriVariantu(hlavni.VratKodVarianty()).TypCeny;

                // Schema for detached rows: popis for captions and ordering, k_dodavatel, nc and
                // cena for amounts, k_typ_pkv_puvodni to find subtotals, and dates that
                // PrepocetCenStromu copies into the grid.
                tabkaSoucty = new DataTable("soucty");
                // sloupecky nc, cena uz nemusim cist
                tabkaSoucty.Columns.Add("popis", typeof(string));
                tabkaSoucty.Columns.Add("k_dodavatel", typeof(int));
                tabkaSoucty.Columns.Add("nc", typeof(decimal));
                tabkaSoucty.Columns.Add("cena", typeof(decimal));
                tabkaSoucty.Columns.Add("k_typ_pkv_puvodni", typeof(int));

                // sloupecky s terminy
                tabkaSoucty.Columns.Add("zahajeni", typeof(DateTime));
                tabkaSoucty.Columns.Add("dokonceni", typeof(DateTime));


                //Naplneni kolekce grafikou
                if (imageListContext == null) NaplnImageList();

                Cursor oldCursor;
                oldCursor = Cursor.Current;
                // The wait cursor covers the reload and is restored after it returns normally.
                Cursor.Current = Cursors.WaitCursor;

                int codePK_Struct = hlavni.VratKodDoC_KV_Seznam();
                this._iKod_do_C_KV_SEZNAM = codePK_Struct;

                AktualizujProVybranyKodKVZeSeznamu(_iKod_do_C_KV_SEZNAM, hlavni.VratBoolJeFiktivni());

                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Opakovane naceni kolackci s vyuzitim stavajiciho cistsu; soucelst zobrazvani dat; pouzito pro zavolani z Sdileneho
        /// </summary>
        /// <param name="iKodMatriceKV"></param>
        /// <param name="boolZakladani"></param>
        public void AktualizujProVybranyKodKVZeSeznamu(int iKodMatriceKV, bool boolZakladani)
        {
            // Rebuilds everything for one list code. It relies on typceny and tabkaSoucty set by
            // ZobrazAktualniData.
            dsView = new DataSet();
            tablePkvSubd = GlobalObj.modulAspeI.VratUdajeStromKVSubd(iKodMatriceKV, 2, null);//1-jen neocen.z., 2-jen ocen.z., 3 - oba
            dsView.Tables.Add(tablePkvSubd);
            // Walks backwards so deletions never disturb rows not yet visited. rsOwnIn and
            // rsOswTyp rows are kept by the continue, rsObh rows by the test below, and every
            // other typ_pkv is deleted.
            for (int i = tablePkvSubd.Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = tablePkvSubd.Rows[i];
                byte typ_pkv = Convert.ToByte(dr["typ_pkv"]);
                switch (typ_pkv)
                {
                    case ((byte)TypPKV_C_KV_RESTYP.rsOwnIn): 
                    case ((byte)TypPKV_C_KV_RESTYP.rsOswTyp):
                        continue;
					default:
						break;
                }
                if (typ_pkv != ((byte)TypPKV_C_KV_RESTYP.rsObh)) dr.Delete();
            }
            // AcceptChanges drops the deleted rows from the table.
            tablePkvSubd.AcceptChanges();

            // After filtering, a k_predch that points to a removed row is cleared, so that row is
            // built as a root at level 2 instead of being left out.
            foreach (DataRow dr in tablePkvSubd.Rows)
            {
                if (dr["k_predch"] != DBNull.Value && tablePkvSubd.Select(String.Format("kod = {0}", (int)dr["k_predch"])).Length == 0)
                    dr["k_predch"] = DBNull.Value; //udelat kontrolu predchu: odmazat nexistujici predky
            }

            
            // Folder rows need cena and nc for the sums that VyscitejSubdodavkuRekurz writes.
            tablePkvSubd.Columns.Add("cena", typeof(decimal));
            tablePkvSubd.Columns.Add("nc", typeof(decimal));
            
            // Mezisoucty mode applies only to a non-fictive variant priced ctCenaDodavatele or
            // ctCenaDodavateleZmena, and both datasets are then null. Otherwise the loaded data is
            // copied, so edits touch only dsSubdodavkySave.
            if (!hlavni.VratBoolJeFiktivni() && (typceny == TypCeny_Varianta.ctCenaDodavatele || typceny == TypCeny_Varianta.ctCenaDodavateleZmena))
            {
                dsSubdodavky = null;
                dsSubdodavkySave = null;
                _boolCenyBratZMezisouctu = true;
            }
            else
            {
                dsSubdodavky = hlavni.NactiSubodavkyVP(); //vsechny subdodavky
                dsSubdodavkySave  = dsSubdodavky.Copy(); //kopie pro save
                _boolCenyBratZMezisouctu = false;
            }
                
            // The editing lock follows hlavni, and a grey back colour shows it.
            if (!hlavni.VratJePovolenaEditaceSubdodavek())
            {
                boolFlexEnabled = false;
                FlexGrid1.BackColor = System.Drawing.SystemColors.Control;
            }
            else
            {
                boolFlexEnabled = true;
                FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            }

            // Removes every row except the fixed header before rebuilding.
            if (FlexGrid1.Rows.Count > 1)
                FlexGrid1.Rows.RemoveRange(1, FlexGrid1.Rows.Count - 1);

            // With no folder rows the grid keeps only its header, and the method returns before
            // _boolJizNacteno is set.
            if (tablePkvSubd.Rows.Count == 0) //zadna data -> zadny strom, vrat se
                return;


            



            imageListMhd = new ImageListIntelligent(ref imageListStrom);
            imageListMhd.Clear();

            // BeginInit and EndInit bracket the bulk changes, and tree lines are drawn in column
            // 0.
            FlexGrid1.BeginInit();

            FlexGrid1.Tree.Column = 0;
            FlexGrid1.Tree.Style = TreeStyleFlags.SimpleLeaf;

            InitStyly();


            VytvorCelkemAndVV();

            tabulkaSubdTyp.Clear(); //kazde aktualizaci se smi tabulka s hashTably vymazat: jelikoz ta pouze urcuje co bylo zadano o dodavatel

            VytvorPodvetveFlexi(0, 2);
            VytvorSlozkuPridatPodDodavateleProMenu();

            NaplnitStrukturuSubdodavkama();

            // Sums run once all rows exist. The saved column layout, written by the drag and
            // resize handlers, is reloaded afterwards.
            PrepocetCenStromu();
            _boolJizNacteno = true;

            if (FlexGrid1.Rows.Count > 1)
                ObarvitFlexiKV();
            //nastav se 
            FlexGrid1.NactiNastaveni("Aspe", "FlexProSubdodavky");

            FlexGrid1.EndInit();

            // Selecting the own-outputs row leaves row 2 current, which
            // PrepocetCenKvuliZmenamKoefIJinde requires.
            if (this.ownOutputsRow != null)
            {
                FlexGrid1.Select(this.ownOutputsRow.Index, FlexGrid1.Cols["dodavatel"].Index, true);
                ownOutputsRow = null;
            }

        }

        #endregion

        #region UDALOSTI


        /// <summary>
        /// Editing is refused unless the grid is enabled and the row is neither a folder nor the
        /// total or own-outputs row; those rows show computed values.
        /// </summary>
        private void FlexGrid1_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            //pri zakazane editaci: jen kopirovat dodavatele, jakoz se deje v editoru. ostatni: budou jen ak. podle modifikace zadani pkos
            e.Cancel = true;
            if (!boolFlexEnabled) return;


            FlexGridInfo info = (FlexGridInfo)FlexGrid1.Rows[e.Row].UserData;

            if (info._typUzlu == typUzluSubd.tsSoucInformaci || info._typUzlu == typUzluSubd.tsSoucTotalUzlu || info._typUzlu == typUzluSubd.tsSoucOwnOutputs) //zakaz edit na soucetoch; 
                return;

            e.Cancel = false;

        }

        /// <summary>
        /// Column 0 opens the lookup instead of the grid's own editor, so e.Cancel ends as true
        /// there. Other columns edit in place.
        /// </summary>
        private void FlexGrid1_StartEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            e.Cancel = false;

            Row aktRadek = FlexGrid1.Rows[e.Row];

            FlexGridInfo infoAkt = (FlexGridInfo)aktRadek.UserData;
            int indexKoloneAktualni = e.Col;
            switch (indexKoloneAktualni)
            {
                case 0:   //Editace dodavatel

                        e.Cancel = false;
                        // The parent node's data decides the lookup. A row with k_predch, or one
                        // whose parent's typ_pkv is not rsObh, may pick any entry. A top-level row
                        // under an rsObh folder uses typtcSubdOdberatele.
                        FlexGridInfo info2 = (FlexGridInfo)((RowCol) aktRadek.Node.GetNode(NodeTypeEnum.Parent).Row).UserData;

                        if ((infoAkt._dataRow.Table.Columns.Contains("k_predch") && infoAkt._dataRow["k_predch"] != DBNull.Value) || Convert.ToInt32(info2._dataRow["typ_pkv"]) != ((int)TypPKV_C_KV_RESTYP.rsObh))//prvky jen pod pouziti 
                        {
                            if (_myEditor.typCiselniku != modulCiselniky.TypCiselnika.typtcSubdVsechny)
                                _myEditor.typCiselniku = modulCiselniky.TypCiselnika.typtcSubdVsechny;

                        }
                        else
                        {
                            if (_myEditor.typCiselniku != modulCiselniky.TypCiselnika.typtcSubdOdberatele)
                                _myEditor.typCiselniku = modulCiselniky.TypCiselnika.typtcSubdOdberatele;
                        }

                        // For typtcSubdOdberatele the parent's k_typ_pkv and hlavni.VratKodProvadi
                        // are stored for _myEditor_OnBeforeSelectRow to pass on.
                        if (_myEditor.typCiselniku == modulCiselniky.TypCiselnika.typtcSubdOdberatele)
                        {
                            this._Param1 = info2._dataRow["k_typ_pkv"];
                            this._Param2 = hlavni.VratKodProvadi();
                        }

                        // The lookup starts from the row's current code and hides the entry whose
                        // kod equals VratKodProvadi.
                        _myEditor.likeTextBox.KodX = infoAkt._dataRow["k_dodavatel"];
                        _myEditor.ExpressionFilter = "kod <> " + ((int)hlavni.VratKodProvadi());
                        _myEditor.SecondTextExpression = StringResource.GetString("strNaz");
                        _myEditor.SecondTextBoxVisible = true;
                        _myEditor.FirstBoxWidth        = 45;
                        _myEditor.Visible = true;
                        _myEditor.StartEditing(e.Row, e.Col);//Modalni editace musi byt, aspon u prvku pod pouziti
                        e.Cancel = true;
                        

                    break;


            

                default:  //Editace ostatni                        
                    e.Cancel = false;


                    break;
            }
        }

        /// <summary>
        /// Any cell move hides an open lookup. When editing is allowed and the current cell is nc
        /// of a concrete row, the text editor opens at once, seeded with the cell text that
        /// puvodniString keeps for AfterEdit.
        /// </summary>
        private void FlexGrid1_EnterCell(object sender, EventArgs e)
        {
            if (_myEditor.Visible == true)
            {
                _myEditor.Visible = false;
            }

            if (!boolFlexEnabled) 
                return;
            int indexRowAkt = this.FlexGrid1.RowSel;
            int indexColAkt = this.FlexGrid1.ColSel;
            // A negative index means nothing is selected.
            if (indexRowAkt < 0 || indexColAkt < 0) return;

            FlexGridInfo info = ((FlexGridInfo)FlexGrid1.Rows[indexRowAkt].UserData);
            if (info._typUzlu != typUzluSubd.tsKonkretDod) 
                return;

            if (indexColAkt == FlexGrid1.Cols["nc"].Index)
            {
                puvodniString = FlexGrid1.GetData(indexRowAkt, indexColAkt).ToString();
                _myCleanEditor.TextAlign = HorizontalAlignment.Right;
                _myCleanEditor.Reinit(puvodniString);
                _myCleanEditor.StartEditing(indexRowAkt, indexColAkt);

            }

        }

        /// <summary>
        /// Vyvola kontextove menu
        /// </summary>
        private void FlexGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Pokud je flex zamčený, tak žádné kontextové, protože nic nefunguje. DP 2006030049
                if (!this.boolFlexEnabled)
                    return;
                // Zjistíme aktually řádek který je nad kurzorem
                HitTestInfo hit = FlexGrid1.HitTest(e.X, e.Y);
                // Row 0 is the header and -1 is outside the rows; neither gets a menu.
                if (hit.Row < 1)
                    return;
                // Stored for the handlers, which act on this row; it is selected before the menu
                // opens.
                iIndexRowAktualMenu = hit.Row;
                FlexGrid1.Select(iIndexRowAktualMenu, 0); // select this item

                // The total and own-outputs rows get a null menu, so nothing opens for them.
                PopupMenu popMenu = GenerujContextMenuStromu(iIndexRowAktualMenu);
                if (popMenu != null)
                    popMenu.TrackPopup(FlexGrid1.PointToScreen(new Point(e.X,e.Y)));
            }
        }

        /// <summary>
        /// Generuje kontextove menu pro stromovou strukturu ze pkv na zaklade aktualniho radku a + soucasne tabulky.
        /// </summary>
        /// <param name="indexRow">razek, pro ktery se bude generovat template</param>
        /// <returns></returns>
        private PopupMenu GenerujContextMenuStromu(int indexRow)
        {

            // Commands depend on the row's node type. Action commands carry the row's FlexGridInfo
            // in Tag, but the delete handlers work from iIndexRowAktualMenu.
            FlexGridInfo info;
            info = (FlexGridInfo)FlexGrid1.Rows[indexRow].UserData;

            PopupMenu popMenu = new PopupMenu();
            DataRow dr;
            MenuCommand comm = null;
            

            //podvetev
            switch (info._typUzlu)
            {
                case typUzluSubd.tsSoucInformaci:
                    dr = info._dataRow;
                    // Header colour follows the folder's typ_pkv: rsOswTyp is dark red, rsObh
                    // green and the rest dark blue.
                    if (Convert.ToInt32(dr["typ_pkv"]) == (int)TypPKV_C_KV_RESTYP.rsOswTyp)
                        popMenu.MenuCommands.ExtraBackColor = System.Drawing.Color.DarkRed;
                    else if (Convert.ToInt32(dr["typ_pkv"]) == (int)TypPKV_C_KV_RESTYP.rsObh)
                        popMenu.MenuCommands.ExtraBackColor = System.Drawing.Color.Green;
                    else
                        popMenu.MenuCommands.ExtraBackColor = System.Drawing.Color.DarkBlue;

                    popMenu.MenuCommands.ExtraFont = new Font("Arial", 10, FontStyle.Bold);
                    popMenu.MenuCommands.ExtraTextColor = System.Drawing.Color.White;
                    popMenu.MenuCommands.ExtraText = (string)dr["znacka"];
                    popMenu.MenuCommands.Add( comm = new MenuCommand(StringResource.GetString("strAddNewSupplier"), imageListContext, (int)IndexContext.icNovy));

                    comm.Tag = info;
                    comm.Click += new EventHandler(OnEventZalozitSubdodavku);

                    // Adding under a folder is off when the next row is a deeper folder, meaning
                    // this folder has sub-folders; otherwise it follows write permission.
                    if ((FlexGrid1.Rows.Count > (indexRow + 1)) && FlexGrid1.Rows[indexRow + 1].Node.Level > FlexGrid1.Rows[indexRow].Node.Level
                        && ((FlexGridInfo)FlexGrid1.Rows[(indexRow + 1)].UserData)._typUzlu == typUzluSubd.tsSoucInformaci)
                        comm.Enabled = false; //zakaz folderů ostatních 
                    else
                        comm.Enabled = GlobalObj.PravoZapisu;

                    // The parent type can still forbid adding: always under cikOwnType, and for
                    // rsObh folders under cikObh.
                    if (_nadrazenyTypSubdKV == TypPKV_C_KV_TYPY.cikOwnType || (_nadrazenyTypSubdKV == TypPKV_C_KV_TYPY.cikObh && Convert.ToInt32(dr["typ_pkv"]) == (int)TypPKV_C_KV_RESTYP.rsObh))
                        comm.Enabled = false;


                    popMenu.MenuCommands.Add(comm = new MenuCommand(StringResource.GetString("strExcludeAllSuppliersOfSelectedType"), imageListContext, (int)IndexContext.icOdstranit));
                    // Excluding a whole type needs cikKandidat and write permission.
                    comm.Enabled = ((_nadrazenyTypSubdKV == TypPKV_C_KV_TYPY.cikKandidat)&& GlobalObj.PravoZapisu);
                    comm.Tag = info;
                    comm.Click += new EventHandler(OnEventSmazatSubdodavkyTypu);

                    break;

                    //podvetev
                case typUzluSubd.tsKonkretDod:
                    popMenu.MenuCommands.Add( comm = new MenuCommand(StringResource.GetString("strExcludeThisSupplier"), imageListContext, (int)IndexContext.icOdstranit));
                    comm.Tag = info;
                    // Excluding one concrete row starts disabled and is enabled only under
                    // cikKandidat, subject to write permission.
                    comm.Enabled = false;
                    comm.Click += new EventHandler(OnEventSmazatSubdodavku);
                    if (_nadrazenyTypSubdKV == TypPKV_C_KV_TYPY.cikKandidat)
                    {
                        comm.Enabled = GlobalObj.PravoZapisu;
                        FlexGridInfo info2 = (FlexGridInfo)FlexGrid1.Rows[indexRow].Node.GetNode(NodeTypeEnum.Parent).Row.UserData;
                        // The further commands apply only to concrete rows directly under a
                        // folder.
                        if (info2._typUzlu == typUzluSubd.tsSoucInformaci)//jen pro vkladani konkretnich dodavatelu a jejich zaklospi & subdodavatelu jinych dodavatelu
                        {
                            if (Convert.ToInt32(info2._dataRow["typ_pkv"]) == ((int)TypPKV_C_KV_RESTYP.rsObh)) //folder na vkladaní nových dodavatelu
                            {
                                iIndexParentaProZakladaniPodSubdodavky = indexRow; //pro otevreni kat/subkat dodavatele
                                if (slozkaPridatPodDodavatele != null)
                                {
                                    // A single prepared command is shown directly rather than as a
                                    // submenu of one entry.
                                    if (slozkaPridatPodDodavatele.MenuCommands.Count == 1)
                                        popMenu.MenuCommands.Add(slozkaPridatPodDodavatele.MenuCommands[0]);
                                    else
                                        popMenu.MenuCommands.Add(slozkaPridatPodDodavatele);
                                }
                            }

                            popMenu.MenuCommands.Add(comm = new MenuCommand(StringResource.GetString("strExcludeAllSubSuppliers"), imageListContext, (int)IndexContext.icOdstranit));
                            comm.Enabled = GlobalObj.PravoZapisu;
                            comm.Tag = info;
                            comm.Click += new EventHandler(OnEventSmazatPodSubdodavky);
                            // Excluding sub-rows is disabled when the row has no children.
                            if (FlexGrid1.Rows[indexRow].Node.GetNode(NodeTypeEnum.FirstChild) == null)
                                comm.Enabled = false;
                        }


                    }

                    break;
                default:
                    return null;
            }

            //vetev pro vsechny
            MenuCommand Comm11 = new MenuCommand(StringResource.GetString("strReturn"), imageListContext, (int)IndexContext.icNavrat);
            popMenu.MenuCommands.Add(Comm11);
            return popMenu;
        }

        /// <summary>
        /// Akce, ktera odstrani pouze jednu subdodavku
        /// </summary>
        protected void OnEventSmazatSubdodavku(object sender, EventArgs e)
        {

            // Removal works from iIndexRowAktualMenu, the right-clicked row, through
            // SmazatSubdodavkyPodRow.
            FlexGridInfo infoRadku;

            infoRadku = ((MenuCommand)sender).Tag as FlexGridInfo;
            SmazatSubdodavkyPodRow(infoRadku);
        }
        /// <summary>
        /// Removes each direct child of the menu row: the child's DataRow is deleted and its grid
        /// row removed. FirstChild is read again each time because the removal brings the next
        /// child into that place.
        /// </summary>
        protected void OnEventSmazatPodSubdodavky(object sender, EventArgs e)
        {
            MenuCommand newFlexCommand = (MenuCommand)sender;

            Node currentNode = FlexGrid1.Rows[iIndexRowAktualMenu].Node;

            Node childNode = currentNode.GetNode(NodeTypeEnum.FirstChild);

            while (childNode != null)
            {
                int rowIndex = childNode.Row.Index;
                ((FlexGridInfo)(childNode.Row.UserData))._dataRow.Delete();
                FlexGrid1.Rows.Remove(rowIndex);

                childNode = currentNode.GetNode(NodeTypeEnum.FirstChild);
            }

            // AcceptChanges purges the deleted rows from dsSubdodavkySave, while dsSubdodavky
            // still holds them for SaveData's comparison.
            dsSubdodavkySave.AcceptChanges();
            PrepocetCenStromu();
            hlavni.OsetriZmenuV_KV_SR_Udaje();
            hlavni.AktivujJeZmenaProSave(true);
        }

        protected void OnEventSmazatSubdodavkyTypu(object sender, EventArgs e)
        {
            FlexGridInfo infoRadku = ((MenuCommand)sender).Tag as FlexGridInfo;
            SmazatSubdodavkyPodRow(infoRadku);
        }
        

        /// <summary>
        /// Shared by both exclusion commands. It removes the concrete rows under the right-clicked
        /// row, and the row itself when it is concrete, then purges, re-sums and flags the change.
        /// dsSubdodavkySave is null in mezisoucty mode, hence the check.
        /// </summary>
        protected void SmazatSubdodavkyPodRow(FlexGridInfo info)
        {
            SmazatPodUzlyTypuSubdodavka(iIndexRowAktualMenu);
            if (dsSubdodavkySave != null)
                dsSubdodavkySave.AcceptChanges();
            PrepocetCenStromu();
            hlavni.OsetriZmenuV_KV_SR_Udaje();
            hlavni.AktivujJeZmenaProSave(true);
        }

        /// <summary>
        /// odstrani vsechny subdodavatele pod radkem/uzlem-subdavateli v gridu. konci rekurze a da se to povazovat za hotovou podstrukturu
        /// </summary>
        /// <param name="indexRowParent"></param>
        protected void SmazatPodUzlyTypuSubdodavka(int indexRowParent)
        {
            // Post-order walk: the next sibling is taken before recursing, because the recursion
            // may remove the current child's row. Only concrete rows are removed. Example: on a
            // folder holding concrete X, which has child Z, and concrete Y, the rows Z, X and Y go
            // while the folder stays.
            Node actNode = FlexGrid1.Rows[indexRowParent].Node.GetNode(NodeTypeEnum.FirstChild);
            Node actNode2 = actNode;
            while (actNode2 != null)
            {
                actNode2 = actNode.GetNode(NodeTypeEnum.NextSibling);
                SmazatPodUzlyTypuSubdodavka(actNode.Row.Index);
                actNode = actNode2;
            }

            FlexGridInfo actInfo = (FlexGridInfo)FlexGrid1.Rows[indexRowParent].UserData;

            //odstranit se smi jen odparzovatele subdodavek
            if (actInfo._typUzlu == typUzluSubd.tsKonkretDod)
            {
                // Detached rows, which are tabkaSoucty rows never added to it, are only dropped
                // from the grid. Rows of dsSubdodavkySave are marked deleted.
                if (actInfo._dataRow.RowState != DataRowState.Detached)
                    actInfo._dataRow.Delete();
                FlexGrid1.Rows.Remove(indexRowParent);
            }
        }

        /// <summary>
        ///Aktualizuje pouze ty uzly ve strome, ktere jsou subdodavetele (poslení úroven stromu)
        /// </summary>
        /// <param name="uzel">uzel pro modifikaci ceny a nc</param>
        private void AktualizujCenyUzlu(FlexGridInfo uzel)
        {
            // Returns without subtotals, and the body runs only in mezisoucty mode.
            if (hlavni._dsMeziSoucty == null) return;

            DataSet dsSubdodMezisoucty = hlavni._dsMeziSoucty;
            DataRow dr = uzel._dataRow;

            if (_boolCenyBratZMezisouctu)
            {
                //cňy v tabulce stromu a mezisoucty by mely vzdydy dohromady svitit
                if (uzel._typUzlu == typUzluSubd.tsSoucOwnOutputs)
                {
                    DataRow[] jenSubody;

                    // For the own-outputs row, rsOwnOut subtotals with typ_subd equal to
                    // tsSoucInformaci add to cena and rsOwnInLog ones add to nc. Example: rsOwnOut
                    // 400 and 100 with rsOwnInLog 350 give cena 500 and nc 350.
                    jenSubody = dsSubdodMezisoucty.Tables[0].Select(" ( typ_pkv = " + ((int)TypPKV_C_KV_RESTYP.rsOwnOut) + " OR typ_pkv = " + ((int)TypPKV_C_KV_RESTYP.rsOwnInLog) + " )  AND typ_subd = " + (byte)typUzluSubd.tsSoucInformaci + " ");
                    decimal cena = 0;
                    decimal nc = 0;
                    foreach (DataRow drPKV in jenSubody)
                    {
                        if ((int)drPKV["typ_pkv"] == ((int)TypPKV_C_KV_RESTYP.rsOwnOut))//zde zaregistrovat rozdil ucetni vlastni vykon a materialy
                            cena += (decimal)drPKV["cena"];
                        else if ((int)drPKV["typ_pkv"] == ((int)TypPKV_C_KV_RESTYP.rsOwnInLog))
                            nc += (decimal)drPKV["cena"];
                    }
                    uzel._dataRow["cena"] = cena;
                    uzel._dataRow["nc"] = nc;
                }
                else if (uzel._typUzlu == typUzluSubd.tsKonkretDod)
                {
                    // Subtotals are matched by the row's k_dodavatel, or to rows whose code is
                    // null or 0 when the row has none, within its k_typ_pkv_puvodni.
                    string podminkaObhOsw = (dr["k_dodavatel"] == DBNull.Value) ? " AND isnull(k_dodavatel,0) = 0 " : " AND k_dodavatel =" + dr["k_dodavatel"].ToString();

                    DataRow[] radkyPKV;
                    if (_boolCenyBratZMezisouctu)
                        radkyPKV = hlavni._dsMeziSoucty.Tables[0].Select(" ( typ_pkv = " + ((int)TypPKV_C_KV_RESTYP.rsOwnOut) + " OR typ_pkv = " + ((int)TypPKV_C_KV_RESTYP.rsOwnInLog)
                                                                  + " )  AND k_typ_pkv_puvodni = " + Convert.ToInt32(dr["k_typ_pkv_puvodni"]) + podminkaObhOsw, "k_dodavatel");
                    else
                    {
                        string podminkaPredchu;
                        if (dr["k_predch"] == DBNull.Value)
                            podminkaPredchu = " isnull(k_predch,0) = 0 ";
                        else
                            podminkaPredchu = " k_predch = " + Convert.ToInt32(dr["k_predch"]);


                        radkyPKV = dsSubdodavkySave.Tables[0].Select(podminkaPredchu + podminkaObhOsw +
                                                                     " AND k_typ_pkv = " + Convert.ToInt32(dr["k_typ_pkv"]), "k_dodavatel");
                    }

                    // With no matching subtotals the row keeps its previous cena and nc.
                    if (radkyPKV.Length != 0)
                    {
                        decimal nc = 0;
                        decimal cena = 0;

                        for (int k = 0; k < radkyPKV.Length; k++)// budou zde jen soubory typu rsOwnOut a rsObh
                        {
                            DataRow drPKV = radkyPKV[k];
                            if (_boolCenyBratZMezisouctu)
                            {
                                if ((int)drPKV["typ_pkv"] == (int)TypPKV_C_KV_RESTYP.rsOwnOut)   // to ten aktualny rozdiel
                                    cena += (decimal)drPKV["cena"];
                                else if ((int)drPKV["typ_pkv"] == (int)TypPKV_C_KV_RESTYP.rsOwnInLog)
                                    nc += (decimal)drPKV["cena"];
                            }
                            else
                                nc += (decimal)drPKV["jc"];
                        }

                        if (_boolCenyBratZMezisouctu)
                        {
                            dr["nc"] = nc;
                            dr["cena"] = cena;
                        }
                        else
                            dr["jc"] = nc;
                    }

                }
            }
        }

        /// <summary>
        /// Runs only while the own-outputs row 2 is current. For each concrete row with a code, it
        /// checks whether every znacka in dt has a dsKoef row for that k_partner. At the first
        /// missing one, that row is made current and CisteJenPrepocitej is called on hlavni's data.
        /// The finally block puts the current row back to 2 even when a call throws.
        /// </summary>
        public void PrepocetCenKvuliZmenamKoefIJinde(DataTable dt)
        {
            if (FlexGrid1.Row == 2)
            {
                try
                {
                    DataSet dsKoef = hlavni.VratAllKoef();
                    for (int i = 3; i < FlexGrid1.Rows.Count; i++)
                    {
                        FlexGridInfo info = (FlexGridInfo)FlexGrid1.Rows[i].UserData;

                        if (info._typUzlu == typUzluSubd.tsKonkretDod && info._dataRow["k_dodavatel"] != DBNull.Value)
                        {
                            int k_dodavatel = (int)info._dataRow["k_dodavatel"];
                            bool bVlozitKoefjenProNekdoDod = false;
                            foreach (DataRow driKV in dt.Rows)
                            {
                                //zaradi don o prepocet pokud :-existuje znacka v tekdejsim seznamu koefu (. a zaradek pkv (i=3 ignoruje soucty a owninputs
                                string expre = " k_partner = " + k_dodavatel + " AND znacka = '" + driKV["znacka"].ToString().Trim().Replace("'", "''") + "'";
                                if (dsKoef.Tables[0].Select(expre).Length == 0)
                                {
                                    bVlozitKoefjenProNekdoDod = true;
                                    break;
                                }
                            }
                            if (bVlozitKoefjenProNekdoDod)
                            {
                                FlexGrid1.Row = i;
                                ((AspeClient.modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele.dataKV_dodavatel)(hlavni.VratUcDodavatele().ucKoefProDod_KV1.AllDataKV)).CisteJenPrepocitej();
                            }
                        }
                    }
                }
                finally
                {
                    FlexGrid1.Row = 2;
                }
            }
        }

        /// <summary>
        /// Copies new amounts onto the current row when it is concrete, or the own-outputs row in
        /// mezisoucty mode. cena_nova of rsOwnOut goes to cena and of rsOwnInLog to nc; with
        /// several rows of one type, the last wins. No re-sum is run here.
        /// </summary>
        public void PrenacistCenyDoStrukturyZaDodavatele(DataSet ds)
        {
            int iAktivni = FlexGrid1.Row;
            if (iAktivni >0)
            {
                string exp = " typ_pkv = " + ((int)TypPKV_C_KV_RESTYP.rsOwnOut) + " OR typ_pkv = " + ((int)TypPKV_C_KV_RESTYP.rsOwnInLog) + " ";
                DataRow[] drrr = ds.Tables[0].Select(exp);
                FlexGridInfo iii = (FlexGridInfo)FlexGrid1.Rows[iAktivni].UserData;
                if (iii._typUzlu == typUzluSubd.tsKonkretDod || ((_boolCenyBratZMezisouctu) && iii._typUzlu == typUzluSubd.tsSoucOwnOutputs))
                    foreach (DataRow drx in drrr)
                    {
                        if ((int)drx["typ_pkv"] == ((int)TypPKV_C_KV_RESTYP.rsOwnOut))
                            iii._dataRow["cena"] = drx["cena_nova"];
                        else if ((int)drx["typ_pkv"] == ((int)TypPKV_C_KV_RESTYP.rsOwnInLog))
                            iii._dataRow["nc"] = drx["cena_nova"];
                    }
            }
            


        }

        /// <summary>
        /// projde cely flex a v subdodavatelich ho prerovna. Na konci provede jonak sumarizaci
        /// </summary>
        public void PrenacistCenyDoStruktury()
        {

            // Refreshes every row except the header from the subtotals through AktualizujCenyUzlu;
            // it does not call PrepocetCenStromu itself.
            FlexGridInfo infoSectionRow;

            int iRowCount = FlexGrid1.Rows.Count;
            // Převedeme nacene množste ze vstupni tabulky do tabulky soucet, podle typu
            for (int i = 1; i < iRowCount; i++)
            {
                infoSectionRow = (FlexGridInfo)FlexGrid1.Rows[i].UserData;
                AktualizujCenyUzlu(infoSectionRow);
                
            }
        }

        /// <summary>
        /// Sums the tree and writes amounts, dates and percentages into the grid. The level-2
        /// branches from row 3 on are summed bottom-up first. In mezisoucty mode the total row 1
        /// becomes the sum of all level-2 rows, own outputs included. Otherwise the own-outputs row
        /// 2 receives what remains of the total nc.
        /// </summary>
        public void PrepocetCenStromu()
        {
            FlexGridInfo infoSubdodavky;
            int rowCount = FlexGrid1.Rows.Count;
            decimal percentageTOTAL, OCdodavka, NCdodavky, SFSSTOTAL, SFSSStrom;

            SFSSStrom = 0;
            SFSSTOTAL = 0;
            
            // One percent of the base, decOC in mezisoucty mode and decNC otherwise. Example:
            // decNC 2000 gives 20, so a row with nc 500 shows 25 percent.
            percentageTOTAL = (_boolCenyBratZMezisouctu == true) ? hlavni.decOC / 100 : hlavni.decNC / 100;

            for (int i = 3/*NEprekreslovat i vlastni vykon*/; i < rowCount; i++)
            {
                if (FlexGrid1.Rows[i].Node.Level == 2)
                    VyscitejSubdodavkuRekurz(i, out OCdodavka, out NCdodavky);
            }
            if (_boolCenyBratZMezisouctu)
            {
                for (int i = 2/*krome vlastni cinnosti*/; i < rowCount; i++)
                {
                    if (FlexGrid1.Rows[i].Node.Level == 2)
                    {
                        infoSubdodavky = (FlexGridInfo)FlexGrid1.Rows[i].UserData;
                        // Values that are not decimal, such as DBNull, count as zero.
                        SFSSTOTAL = SFSSTOTAL + ((infoSubdodavky._dataRow["cena"] is decimal) ? (decimal)infoSubdodavky._dataRow["cena"] : Decimal.Zero);
                        SFSSStrom = SFSSStrom + ((infoSubdodavky._dataRow["nc"] is decimal) ? (decimal)infoSubdodavky._dataRow["nc"] : Decimal.Zero);
                    }
                }
                infoSubdodavky = (FlexGridInfo)FlexGrid1.Rows[1].UserData;
                infoSubdodavky._dataRow["cena"] = SFSSTOTAL;
                infoSubdodavky._dataRow["nc"] = SFSSStrom;
            }
            else
            {
                // Example: a total nc of 1000 with branches of 300 and 200 leaves 500 on the
                // own-outputs row.
                SFSSStrom = (decimal)((FlexGridInfo)FlexGrid1.Rows[1].UserData)._dataRow["nc"]; //celkem nc
                for (int i = 3/*NEprekreslovat i vlastni vykon*/; i < rowCount; i++)
                {
                    if (FlexGrid1.Rows[i].Node.Level == 2)
                    {
                        infoSubdodavky = (FlexGridInfo)FlexGrid1.Rows[i].UserData;
                        SFSSStrom = SFSSStrom - ((infoSubdodavky._dataRow["nc"] is decimal) ? (decimal)infoSubdodavky._dataRow["nc"] : Decimal.Zero);
                    }
                }

                ((FlexGridInfo)FlexGrid1.Rows[2].UserData)._dataRow["nc"] = SFSSStrom;
            }
                    // musim a prepocet cen v gridu


            for (int i = 1; i < rowCount; i++)
            {
                infoSubdodavky = (FlexGridInfo)FlexGrid1.Rows[i].UserData;
                // Dates are copied only from rows whose table has the columns, and only when they
                // are set.
                if (infoSubdodavky._dataRow.Table.Columns.Contains("zahajeni")) {
                    if (infoSubdodavky._dataRow["zahajeni"]  != DBNull.Value)
                        FlexGrid1[i, "zahajeni"] = ((DateTime) infoSubdodavky._dataRow["zahajeni"]);
                    if (infoSubdodavky._dataRow["dokonceni"]  != DBNull.Value)
                        FlexGrid1[i, "dokonceni"] = ((DateTime) infoSubdodavky._dataRow["dokonceni"]);

                }


                FlexGrid1[i, "procento"] = "";
                // Rows without jc show cena and nc. Rows with jc, which come from
                // dsSubdodavkySave, show jc in the nc column.
                if (!infoSubdodavky._dataRow.Table.Columns.Contains("jc"))
                {
                    decimal OC = (infoSubdodavky._dataRow["cena"] is decimal) ? (decimal)infoSubdodavky._dataRow["cena"] : Decimal.Zero;
                    decimal NC = (infoSubdodavky._dataRow["nc"] is decimal) ? (decimal)infoSubdodavky._dataRow["nc"] : Decimal.Zero;

                    FlexGrid1[i, "cena"] = GlobalObj.FormatujCisloNaText((double)OC, 2, true);
                    FlexGrid1[i, "nc"] = GlobalObj.FormatujCisloNaText((double)NC, 2, true);

                    // No percentage is written when the base is zero, which avoids dividing by
                    // zero.
                    if (percentageTOTAL != Decimal.Zero)
                    {
                        if (_boolCenyBratZMezisouctu)
                            FlexGrid1[i, "procento"] = GlobalObj.FormatujCisloNaText((double)(OC / percentageTOTAL), 2, true);
                        else
                            FlexGrid1[i, "procento"] = GlobalObj.FormatujCisloNaText((double)(NC / percentageTOTAL), 2, true);
                    }
                }
                else
                {
                    decimal NC = (infoSubdodavky._dataRow["jc"] != DBNull.Value) ? (decimal)infoSubdodavky._dataRow["jc"] : Decimal.Zero;
                    FlexGrid1[i, "nc"] = GlobalObj.FormatujCisloNaText((double)NC, 2, true);
                    if (percentageTOTAL != Decimal.Zero)
                    {
                        FlexGrid1[i, "procento"] = GlobalObj.FormatujCisloNaText((double)(NC / percentageTOTAL), 2, true);
                    }
                }

                // Outside mezisoucty mode only the total row keeps a cena value.
                if (!_boolCenyBratZMezisouctu && i >= 2)
                {
                    // v tomto režimu se používá pouze "nc", sloupec 'cena' se nevypisuje
                    FlexGrid1[i, "cena"] = ""; 
                }
            }
        }

        /// <summary>
        /// Price type of the open variant, set in ZobrazAktualniData and read when choosing the
        /// mode.
        /// </summary>
        TypCeny_Varianta typceny;

        /// <summary>
        /// Returns and stores the sum for the subtree at iIndex. A childless folder is zeroed. Any
        /// other leaf returns its own values: jc as nc when its table has jc, else cena and nc.
        /// With children, folder children are summed recursively and other children add their
        /// stored values. Example: concrete children with jc 100 and 50 plus a sub-folder summing
        /// to nc 30 give nc 180.
        /// </summary>
        private void VyscitejSubdodavkuRekurz(int iIndex, out decimal oc, out decimal nc)
        {
            FlexGridInfo info = (FlexGridInfo)FlexGrid1.Rows[iIndex].UserData;
            nc = oc = Decimal.Zero;
            decimal cena2, cojekomuvNC2;
            DataRow dr = info._dataRow;

            Node RodicUzel = FlexGrid1.Rows[iIndex].Node.GetNode(NodeTypeEnum.FirstChild);
            if (RodicUzel == null)
            {
                if (info._typUzlu == typUzluSubd.tsSoucInformaci)
                {
                    dr["cena"] = Decimal.Zero;
                    dr["nc"] = Decimal.Zero;
                    return;
                }

                if (dr.Table.Columns.Contains("jc"))
                {
                    oc = 0;
                    nc = (decimal)dr["jc"];
                }
                else
                {
                    oc = (decimal)dr["cena"];
                    nc = (decimal)dr["nc"];
                }
            }

            Node prouzelnext;
            for (prouzelnext = RodicUzel; prouzelnext != null; prouzelnext = prouzelnext.GetNode(NodeTypeEnum.NextSibling))
            {
                FlexGridInfo info2 = (FlexGridInfo)prouzelnext.Row.UserData;
                if (info2._typUzlu == typUzluSubd.tsSoucInformaci)
                {
                    VyscitejSubdodavkuRekurz(prouzelnext.Row.Index, out cena2, out cojekomuvNC2);
                    oc = oc + cena2;
                    nc = nc + cojekomuvNC2;
                }
                else
                {
                    if (info2._dataRow.Table.Columns.Contains("jc"))
                        nc = nc + ((info2._dataRow["jc"] != System.DBNull.Value) ? (decimal)info2._dataRow["jc"] : System.Decimal.Zero);
                    else
                    {
                        oc = oc + (decimal)info2._dataRow["cena"];
                        nc = nc + (decimal)info2._dataRow["nc"];
                    }
                }
            }

            if (dr.Table.Columns.Contains("jc")) //znamena to, ze co je potrebne je zde v mezisoucte, kam je mozne dat jen jeden udaj
            {
                dr["jc"] = nc;
            }
            else
            {
                // DataRow column lookup falls back to a case-insensitive match, so CENA reaches
                // the cena column.
                dr["CENA"] = oc;
                dr["nc"] = nc;
            }
        }


        private void VyscitejRekurz(Node uzel, AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetkv, out decimal cena, out decimal nc)
        {
            cena = nc = System.Decimal.Zero;
            decimal cena2, cojekomuvNC2;


            if (uzel.Children == 0)
            {
                int iTypSubd;
                object KodDodPar;
                FlexGridInfo info1 = (FlexGridInfo)uzel.Row.UserData;
                if (info1._typUzlu == typUzluSubd.tsKonkretDod)
                {
                    DataRow dr = info1._dataRow;

                    KodDodPar = dr["k_dodavatel"];
                    iTypSubd  = (int)this.tabulkaSubdTyp[(int)dr["k_typ_pkv"]];

                    VratCenuZMezisouctu(datasetkv, GlobalObj.modulAspeI.OtevriVariantu(hlavni.VratKodVarianty()), KodDodPar, (TypPKV_C_KV_TYPY)iTypSubd, out cena, out nc);

                    
                }
                //hotovo, cena jde nahoru
            }
            else //spocitej podstrukturu, a potom teda nahoru
            {
                int ikamcitam = uzel.Children;
                Node UzelAkt = uzel.GetNode(NodeTypeEnum.FirstChild);
                do
                {
                    VyscitejRekurz(UzelAkt, datasetkv, out cena2, out cojekomuvNC2);
                    nc = nc + cojekomuvNC2;
                    cena = cena + cena2;
                    ikamcitam--;
                    if (ikamcitam > 0)
                        UzelAkt = (UzelAkt.GetNode(NodeTypeEnum.NextSibling));
                }
                while (ikamcitam > 0);
            }

            FlexGrid1[uzel.Row.Index, "cena"] = GlobalObj.FormatujCisloNaText(cena, 2, true);
            FlexGrid1[uzel.Row.Index, "nc"] = GlobalObj.FormatujCisloNaText(nc, 2, true);
            //cena rodice je vzdy zadfany
        }


        /// <summary>
        /// Recomputes datasetkv from the subtotals with PrepocitejObjektVarZMezisouctu, then reads
        /// cena from the rsOwnOut row and nc from the rsOwnInLog row of POL. It returns zeros
        /// without subtotals.
        /// </summary>
        public void VratCenuZMezisouctu(AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV datasetkv, AspeServer.Interface.IPrvek prvek, object KodDodPar, TypPKV_C_KV_TYPY typ_subd, out decimal cena, out decimal nc)
        {
            nc = cena = Decimal.Zero;
            if (hlavni._dsMeziSoucty == null) return;
            object kod_dodavatel_rodice = null, kod_dodavatel_obh_OSW = null;

            // typ_subd chooses which argument KodDodPar fills: cikOwnType sets
            // kod_dodavatel_obh_OSW, cikObh sets kod_dodavatel_rodice, and other types leave both
            // null.
            if (typ_subd == TypPKV_C_KV_TYPY.cikOwnType) //zde subdodavatel z mezisoucty je urcen kodem dodavatele provadi, z kterehou je kandidat id subodavatel; musi nacitat takovy znak se "K" v sobe.
                kod_dodavatel_obh_OSW = KodDodPar;
            else if (typ_subd == TypPKV_C_KV_TYPY.cikObh) //zde subdodavatel z mezisoucty je urcen alespon kodem dodavatele z ktereho je tento subdodavatel "Obh", tak se tato podminka vlozi pro stavajici sql select
                kod_dodavatel_rodice = KodDodPar;

            DataSet dsAllKoefny = null;
            hlavni.VratAllKoef(ref dsAllKoefny);

            datasetkv = GlobalObj.modulAspeI.PrepocitejObjektVarZMezisouctu(datasetkv, prvek,
                                                                        hlavni.VratKodDoC_KV_Seznam(), prvek, kod_dodavatel_rodice, kod_dodavatel_obh_OSW,
                                                                        hlavni._dsMeziSoucty, dsAllKoefny, hlavni.boolVracetZMezisouctuBezPrepoctu);

            // Counts matched rows of either type and stops reading at the second.
            int jejejeje = 0;
            foreach (DataRow drpkv in ((DataTable)datasetkv.POL).Rows)
            {
                if ((int)drpkv["typ_pkv"] == ((int)TypPKV_C_KV_RESTYP.rsOwnOut))
                {
                    cena = (decimal)drpkv["CENA"];
                    jejejeje++;
                }
                else if ((int)drpkv["typ_pkv"] == ((int)TypPKV_C_KV_RESTYP.rsOwnInLog))
                {
                    nc = (decimal)drpkv["CENA"];
                    jejejeje++;
                }
                if (jejejeje == 2)
                    return;
            }
        }


        /// <summary>
        /// Kontextovy zalozit subdodavku - vyvola dialog a novy radek vazany nad aktualni
        /// </summary>
        protected virtual void OnEventZalozitPodSubdodavku(object sender, EventArgs e)
        {

            // The Tag row supplies k_typ_pkv, typ_pkv and the icon, while iIndexRowAktualMenu is
            // the row the new node goes under. From the submenu, the Tag is an rsOswTyp folder and
            // the menu row is a concrete row.
            FlexGridInfo infoParent = ((MenuCommand)sender).Tag as FlexGridInfo;//parent na subdodavatele; se strm. udaji typpkv atd..
            int iPetra;
            FlexGridInfo info = (FlexGridInfo)FlexGrid1.Rows[iIndexRowAktualMenu].UserData;//vsemobecnej radek
            FlexGridInfo info1 = new FlexGridInfo(typUzluSubd.tsKonkretDod, null); //novy radek v gridu - konkretni dodavatel - dat navzdy & jeste jeden pro datasetSave

            // Adding needs the save copy, so nothing happens in mezisoucty mode.
            if (dsSubdodavkySave == null)
                return;
            // The new data row starts with jc 0 and hlavni's start and end dates.
            DataRow dr = dsSubdodavkySave.Tables[0].NewRow();
            dr["jc"] = 0;
            dr["zahajeni"] = hlavni.Zahajeni;
            dr["dokonceni"] = hlavni.Dokonceni;

            // k_typ_pkv_puvodni takes precedence when the Tag row has that column. A Tag row with
            // neither column ends the handler before anything is added.
            if (infoParent._dataRow.Table.Columns.Contains("k_typ_pkv_puvodni"))
                dr["k_typ_pkv"] = infoParent._dataRow["k_typ_pkv_puvodni"];   //viz. popiis vyse volani "ZalozPrvekPodUzel"
            else if (infoParent._dataRow.Table.Columns.Contains("k_typ_pkv"))
                dr["k_typ_pkv"] = infoParent._dataRow["k_typ_pkv"];
            else
                return;

            //kotextove zalozeni z typovaho prvku, tak ten se nebere v potaz = jen zebratko index parnta; z gridu se casto modifikuje
            if (info._typUzlu == typUzluSubd.tsKonkretDod && info._dataRow.Table.Columns.Contains("kod")) //pokud je jiz v ramci stromu, i kot. menu, tak dodavatel muze byt predchozi, atr.
                dr["k_predch"] = ((FlexGridInfo)FlexGrid1.Rows[iIndexRowAktualMenu].UserData)._dataRow["kod"]; //tady je teprve PRO GRID cislo int kod
                
            info1._dataRow = dr;
            // The row joins dsSubdodavkySave before the grid node exists, so SaveData includes it
            // even if no entry is picked.
            dsSubdodavkySave.Tables[0].Rows.Add(dr); 
            int sss = iIndexRowAktualMenu + 1;
            // The new node goes directly below the menu row. When that row is last, a row is
            // appended instead, which also lands at index sss.
            if (iIndexRowAktualMenu + 1 != FlexGrid1.Rows.Count)
            {
                    Node newNode = FlexGrid1.Rows.InsertNode(iIndexRowAktualMenu + 1, FlexGrid1.Rows[iIndexRowAktualMenu].Node.Level + 1);
                    newNode.Row.UserData = info1;
                    iPetra = imageListMhd.VlozitIkonuSKodem((int)infoParent._dataRow["k_ikona"]);
                    newNode.Image = imageListMhd.imikList.Images[iPetra];
            }

            else
            {
                Row noderow = FlexGrid1.Rows.Add();

                noderow.UserData = info1;
                noderow.IsNode = true;
                noderow.Node.Level = FlexGrid1.Rows[iIndexRowAktualMenu].Node.Level + 1;

                iPetra = imageListMhd.VlozitIkonuSKodem((int)infoParent._dataRow["k_ikona"]);

                noderow.Node.Image = imageListMhd.imikList.Images[iPetra];

            }

            FlexGrid1[sss, "dodavatel"] = "";
            FlexGrid1[sss, "nc"] = GlobalObj.FormatujCisloNaText((double)(decimal) dr["jc"], 2, true);
            FlexGrid1[sss, "zahajeni"] = dr["zahajeni"];
            FlexGrid1[sss, "dokonceni"] = dr["dokonceni"];

            // Recoloured so that the new row takes the Editovatelne or PodEditovatelne style.
            this.ObarvitFlexiKV();

            // The lookup type follows the Tag row's typ_pkv before editing starts.
            if (Convert.ToInt32(infoParent._dataRow["typ_pkv"]) == ((int)TypPKV_C_KV_RESTYP.rsObh))
            {
                if (_myEditor.typCiselniku != modulCiselniky.TypCiselnika.typtcSubdOdberatele)
                    _myEditor.typCiselniku = modulCiselniky.TypCiselnika.typtcSubdOdberatele;
            }
            else
            {
                if (_myEditor.typCiselniku != modulCiselniky.TypCiselnika.typtcSubdVsechny)
                    _myEditor.typCiselniku = modulCiselniky.TypCiselnika.typtcSubdVsechny;
            }


            FlexGrid1.Select(sss, 0);
            FlexGrid1.Select();
            FlexGrid1.Focus();
            // Editing column 0 goes through FlexGrid1_StartEdit, which opens the lookup for
            // picking the entry.
            FlexGrid1.StartEditing(sss, 0);


            iIndexRowAktualMenu = sss;//aby se mohl odstranit

            hlavni.AktivujJeZmenaProSave(true);
        }

        /// <summary>
        /// Kontextovy zalozit subdodavku - vyvola dialog a novy radek vazany nad aktualni
        /// </summary>
        protected virtual void OnEventZalozitSubdodavku(object sender, EventArgs e) 
        {
            // The folder-level add uses the same path; there the Tag is the folder itself.
            OnEventZalozitPodSubdodavku(sender, e); 
        }            
        
        #endregion

        #region SAVE

        /// <summary>
        ///  - zaradi do SaveMulti edowycozene soubory subdodavek
        /// </summary>
        public void SaveData(AspeShared.CSaveMultiPriprava MultiSejvik)
        {
            // A locked grid saves nothing.
            if (!boolFlexEnabled) return;

            //Zaradim ke ulozeni udaje z SUBFODAVKY
            if ((dsSubdodavkySave != null) && (dsSubdodavkySave.Tables[0] != null))
            {
                // Hands the untouched dsSubdodavky table and the edited copy to the batch, with
                // k_predch as the extra argument. dsSubdodavky is set together with
                // dsSubdodavkySave, so it is present here.
                MultiSejvik.NovyPrvek(dsSubdodavkySave.Tables[0].TableName).PridatTabulkuPorovnanim(dsSubdodavky.Tables[0], dsSubdodavkySave.Tables[0], "k_predch");
            }
        }
        
        private void KontrolaNaSubdBezDod()
        {
            for (int i = FlexGrid1.Rows.Count - 1; i > 1; i--)
            {
                FlexGridInfo info = (FlexGridInfo)FlexGrid1.Rows[i].UserData;
                if (info != null && info._typUzlu == typUzluSubd.tsKonkretDod)
                {
                    if (FlexGrid1[i, 0] == null || object.Equals(FlexGrid1[i, 0], String.Empty))
                    {
                        //Smazat radek
                        SmazatPodUzlyTypuSubdodavka(i);
                    }
                }
            }

        }
        #endregion

        /// <summary>
        /// For each POL row with typ_vypoctu 0, writes into CENA the nc of the tablePkvSubd row
        /// with the same k_typ_pkv.
        /// </summary>
        public void DoplnAktSubdodavkyDoVypocetnihoDatasetu(AspeShared.Vypocet_KVSR.KV.VypocetniDataset_KV vypocetDataSetKV)
        {
            if (this.tablePkvSubd != null)
            {
                foreach (DataRow dr in vypocetDataSetKV.POL.Rows)
                {
                    foreach (DataRow drNove in this.tablePkvSubd.Rows)
                    {
                        if (Convert.ToInt32(drNove["k_typ_pkv"]) == Convert.ToInt32(dr["k_typ_pkv"]))

                            if (Convert.ToInt32(dr["typ_vypoctu"]) == 0)
                                dr["CENA"] = (decimal)drNove["nc"];
                    }
                }
            }
        }


        /// <summary>
        /// Commits the grid's own editors: dates from the DateTimePicker editor, and typed nc. The
        /// data row is written and the change flagged only when the value differs.
        /// </summary>
        private void FlexGrid1_ValidateEdit(object sender, C1.Win.C1FlexGrid.ValidateEditEventArgs e)
        {
            e.Cancel = false; //default

            FlexGridInfo info = (FlexGridInfo)FlexGrid1.Rows[e.Row].UserData;
            if (e.Col == FlexGrid1.Cols["zahajeni"].Index)
            {
                if (!Convert.ToDateTime(info._dataRow["zahajeni"]).Equals(Convert.ToDateTime(((DateTimePicker) ((C1FlexGrid)sender).Editor).Value)))
                {
                    info._dataRow["zahajeni"] = ((DateTimePicker) ((C1FlexGrid)sender).Editor).Value;
                    hlavni.AktivujJeZmenaProSave(true);
                }
            } 
            else if (e.Col == FlexGrid1.Cols["dokonceni"].Index)
            {
                if (!Convert.ToDateTime(info._dataRow["dokonceni"]).Equals(Convert.ToDateTime(((DateTimePicker) ((C1FlexGrid)sender).Editor).Value)))
                {
                    info._dataRow["dokonceni"] = ((DateTimePicker) ((C1FlexGrid)sender).Editor).Value;
                    hlavni.AktivujJeZmenaProSave(true);
                }
            } 
            else if (e.Col == FlexGrid1.Cols["nc"].Index)
            {
                // The typed text is parsed and written back to the editor through
                // FormatujCisloNaText. A value different from JC is stored, the tree re-summed and
                // hlavni notified.
                decimal cost = (decimal)GlobalObj.FormatujTextNaDouble(((C1FlexGrid)sender).Editor.Text);

                ((C1FlexGrid)sender).Editor.Text = GlobalObj.FormatujCisloNaText((double)cost, 2, true);
                if ((decimal)info._dataRow["JC"] != cost)
                {
                    info._dataRow["JC"] = cost;
                    PrepocetCenStromu();    //zarovna vagonnu:) 
                    hlavni.OsetriZmenuV_KV_SR_Udaje();
                    hlavni.AktivujJeZmenaProSave(true);
                }
            }


        }



        #region POMOCNE UDALOSTI KLAVESNICE, UI, ???

        ///Tahle funkce přeposílá stisknutou klávesu předaem i na stavající FlexGrid aby se event v této funkci chytil
        ///a nemuselo se psat kazdy event klavesy i tomu flexu, i protoze v nem je instance tohoto datasetu a tak je 
        ///prstě nemůžem obsluhovat
        private void FlexGrid1_KeyPress(object sender, KeyPressEventArgs e)
        {
            _myEditor.SetPendingKey(e.KeyChar);
        }

        //pokud bude scrollovat tak to natahne autolookovací textbox a...
        private void FlexGrid1_AfterScroll(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            if (_myEditor.Visible == true)
            {
                _myEditor.UpdatePosition();
            }
        }

        //...kdyz se vybere v ramci stromu a ho se nedelalo jiak nez zde: presun data z "_myEditor" do flexi a stejne tak provede save
        public void FlexCiselnik_mhd(object zdroj, bool Changed)
        {
            // Writes a chosen lookup entry back: the code goes into k_dodavatel of the row where
            // editing began (_InitRow), and the trimmed text into column 0, then the change is
            // flagged. A DBNull code leaves the row unchanged.
            if (_myEditor != null)
            {
                if (_myEditor.Visible == true)
                {
                    if (_myEditor.likeTextBox.KodX != System.DBNull.Value)
                    {
                        //Kód dodavatele
                        ((FlexGridInfo)FlexGrid1.Rows[_myEditor._InitRow].UserData)._dataRow["k_dodavatel"]  = (int)_myEditor.likeTextBox.KodX;
                        //Název dodavatele
                        string sText = "";
                        sText = _myEditor.likeTextBox.Text.Trim();
                        FlexGrid1[_myEditor._InitRow, 0] = sText;

                        hlavni.AktivujJeZmenaProSave(true);
                    }
                }
            }
        }

        private void _myEditor_OnBeforeSelectRow(object sender, modulCiselniky.BeforeSelectRowArgs e)
        {

            // The parameters are cleared first and filled only for typtcSubdOdberatele, with the
            // values StartEdit stored.
            e.Param1 = null;
            e.Param2 = null;

            if (_myEditor.typCiselniku != modulCiselniky.TypCiselnika.typtcSubdOdberatele)
                return;
            try
            {
                e.Param1 = this._Param1;
                e.Param2 = this._Param2;

            }
            catch (InvalidCastException)
            {
                e.Param1 = null;
                e.Param2 = null;
            }
        }


        private void FlexGrid1_EnabledChanged(object sender, EventArgs e)
        {

        }

        private void FlexGrid1_AfterDragColumn(object sender, C1.Win.C1FlexGrid.DragRowColEventArgs e)
        {
            // The column layout is saved after drags and resizes and reloaded on each rebuild.
            FlexGrid1.UlozNastaveni();
        }

        private void FlexGrid1_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            FlexGrid1.UlozNastaveni();
        }

        /// <summary>
        /// ISkeletAfter callback for the nc text editor. Equal text returns true and leaves the
        /// data alone. Changed text is parsed to a decimal, formatted back into the cell and
        /// opravenyText, and the method returns false. If the value differs from JC, it is stored,
        /// the tree re-summed and hlavni notified. Example: original text for 10 and new text for
        /// 12 set JC to 12.
        /// </summary>
        public bool AfterEdit(int row, int col, string novyText, out string opravenyText)
        {
            bool vratFalse = true;
            string vratithle = novyText;
            if (puvodniString != novyText)
            {
                vratFalse = false;
                decimal tmp = GlobalObj.FormatujTextNaDecimal(novyText);
                vratithle = GlobalObj.FormatujCisloNaText(tmp, 2, true);
                FlexGrid1[row, col] = vratithle;
                DataRow dt = ((FlexGridInfo)FlexGrid1.Rows[row].UserData)._dataRow;
                if ((decimal)dt["JC"] != tmp)
                {
                    dt["JC"] = tmp;
                    PrepocetCenStromu();    //zarovna vagonnu:) 
                    hlavni.OsetriZmenuV_KV_SR_Udaje();
                    hlavni.AktivujJeZmenaProSave(true);
                }
            }
            opravenyText = vratithle;
            // Repaints so that the formatted text and the new sums show at once.
            FlexGrid1.Refresh();
            return vratFalse;
        }
        #endregion
    }
}
