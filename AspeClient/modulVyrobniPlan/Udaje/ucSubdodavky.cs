/*
 * Builds and edits a tree grid of subcontract costs from GlobalObj.dsSubdodavky, one
 * GlobalObj.NodeDataSubd per row in UserData. ZobrazAktualniData clears the grid and adds rows 1
 * to 3 (Celkem, VlastniVykony, Subdodavky). It then inserts internal and external groups from
 * table 1 and their supplier rows from table 2, sums nc and cerpano up the tree, writes the cells
 * and applies styles. Adding, changing or deleting a supplier sets the novySub or editSub flag.
 * saveData then checks dates and duplicates, calls GlobalObj.modulVyrobniPlanI, reloads the data
 * on a VPThread and rebuilds the grid. Row changes, SaveData and the context menu all pass through
 * saveData first, so pending edits are saved or discarded before the selection moves.
 */
#region Using

using System;
using C1.Win.C1FlexGrid;
using Crownwood.Magic.Menus;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.modulAspe;
using AspeClient.modulAspe.UzitecneTridy;
using AspeClient.SdileneCtrls;

#endregion


namespace AspeClient.modulVyrobniPlan.Udaje
{
	/// <summary>
	/// The control passes itself as the second constructor argument of the numeric cell editor.
	/// Other code finds rows by matching k_typ_pkv, typUzluDetail and k_dodavatel, because a
	/// rebuild replaces every row object and shifts the indices.
	/// </summary>
	public class ucSubdodavky : AspeClient.Tools.AspeBaseControl, ISkeletAfter
	{
		#region Events

		/// <summary>
		/// Receives the NodeDataSubd stored in UserData of the row just selected.
		/// </summary>
		public delegate void OnNodeSelected(GlobalObj.NodeDataSubd nodeData);
		/// <summary>
		/// Raised when the selected row changes and at the end of each rebuild with row 1 (Celkem),
		/// unless onVyberUzel is false.
		/// </summary>
		public event OnNodeSelected NodeSelected;

		#endregion

		#region Designer Stuff
		private QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport flexGrid1;
		private System.ComponentModel.IContainer components;
		private ImageList imageListStrom;
		#endregion
		/// <summary>
		/// Lookup editor for the Dodavatel column; StartEdit switches its catalogue between
		/// internal and external suppliers to match the row.
		/// </summary>
		private flexCiselnik _myEditor;
		/// <summary>
		/// Numeric editor that EnterCell opens on the nc column of supplier rows; its keystrokes
		/// are filtered through alZnaky.
		/// </summary>
		private CleanTextBoxForFlexiGrid _myCleanEditor;
		/// <summary>
		/// Set by ZobrazAktualniData. When false, cell editing, the context menu and both cell
		/// editors are blocked, and every row is painted with the Disabled style.
		/// </summary>
		private bool boolFlexEnabled;
		/// <summary>
		/// Set by the menu commands just before StartEditing so that StartEdit opens the lookup
		/// dialog at once; StartEdit clears it again.
		/// </summary>
		private bool vyvolejDialog;
		/// <summary>
		/// Grid row of the last right-click; the menu handlers act on this row. It stays -1 until
		/// the first right-click.
		/// </summary>
		private int iIndexRowAktualMenu = -1;
		/// <summary>
		/// Node of row 3 (Subdodavky), under which pridejCiCe hangs the groups and from which
		/// vyscitejData starts summing.
		/// </summary>
		private Node nodSub;
		/// <summary>
		/// True while a row inserted by the add command has not been saved yet.
		/// </summary>
		private bool novySub;
		/// <summary>
		/// True once an existing supplier row has a changed supplier, date or nc.
		/// </summary>
		private bool editSub;
		/// <summary>
		/// nc cell text captured when the numeric editor opens; AfterEdit compares new input with
		/// it and falls back to it when the input is not a number.
		/// </summary>
		private string puvodniString = "";
		/// <summary>
		/// Recreated and cleared on every rebuild, so icon indices for k_ikona codes start over
		/// each time.
		/// </summary>
		private ImageListIntelligent imageListMhd;
		/// <summary>
		/// Built once on first rebuild; images are added in the order that IndexContext numbers
		/// them.
		/// </summary>
		private ImageList imageListContext;
		/// <summary>
		/// Characters the numeric editor accepts: digits, backspace and the decimal separator of
		/// the current culture.
		/// </summary>
		private System.Collections.ArrayList alZnaky;
		/// <summary>
		/// param1 and param2 are set in StartEdit for the internal catalogue and handed to the
		/// lookup in _myEditor_OnBeforeSelectRow.
		/// </summary>
		private object param1;
		private object param2;
		/// <summary>
		/// Image positions in imageListContext, used as icon indexes of the context menu commands.
		/// </summary>
		private enum IndexContext
		{
			icNovy = 0,
			icOdstranit,
			icZmen
		}
		/// <summary>
		/// Dodavatel equals 0 and serves both as the tree column and as the column index the lookup
		/// editor edits.
		/// </summary>
		private enum sloupceFlexSubd
		{
			Dodavatel
		}
		/// <summary>
		/// Row data from the last successful save; SaveData uses its keys to reselect the same row
		/// in the rebuilt grid.
		/// </summary>
		private GlobalObj.NodeDataSubd nodeData;
		/// <summary>
		/// Cleared around the rebuilds done after save or delete, so those rebuilds do not raise
		/// NodeSelected.
		/// </summary>
		private bool onVyberUzel = true;
		/// <summary>
		/// Index of the row the add command inserted; saveData reads it for a new row and the
		/// discard path removes it.
		/// </summary>
		private int iIndexZalozenehoRow = -1;
		/// <summary>
		/// Supplier key before the current change, passed to ZmenDodavatele as the old key; it
		/// holds -2 until a row is first selected or edited.
		/// </summary>
		private int puvDodavatel = -2;

		#region Constructor
		public ucSubdodavky()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

			//
			//Complicato - toto je to aby VS netahalo stromy spojene s tridou, ale fungovalo Inicializovat jde jen na ne ve VS
			//
			if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				// The editors are created only when no designer host is present, so in the
				// designer _myEditor, _myCleanEditor and alZnaky stay null.
				_myCleanEditor = new CleanTextBoxForFlexiGrid(flexGrid1, this);
				_myCleanEditor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				_myCleanEditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._myCleanEditor_KeyPress);

				// The lookup shows a second text box bound to the "nazev" expression next to the
				// code.
				_myEditor = new flexCiselnik(flexGrid1);
				_myEditor.SecondTextBoxVisible = true;
				_myEditor.SecondTextExpression = "nazev";
				// OnMHDVyberUdaje delivers the chosen supplier, and OnBeforeSelectRow supplies the
				// extra parameters for the internal catalogue.
				_myEditor.OnMHDVyberUdaje += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnMHDVyberUdajeCallBack(_myEditor_OnMHDVyberUdaje);
				_myEditor.OnBeforeSelectRow += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.BeforeSelectRowDelg(_myEditor_OnBeforeSelectRow);

				alZnaky = new System.Collections.ArrayList();
				alZnaky.Add('0');
				alZnaky.Add('1');
				alZnaky.Add('2');
				alZnaky.Add('3');
				alZnaky.Add('4');
				alZnaky.Add('5');
				alZnaky.Add('6');
				alZnaky.Add('7');
				alZnaky.Add('8');
				alZnaky.Add('9');
				alZnaky.Add('\b');
				// The CultureInfo is built with useUserOverride false, so the separator is the
				// culture default and ignores any user setting in the system's regional options.
				alZnaky.Add(new System.Globalization.CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.Name, false).NumberFormat.NumberDecimalSeparator[0]);
			}
		}
		#endregion

		#region Dispose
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
		#endregion

		#region InitializeComponent
		/// <summary>
		/// The grid starts with a single header row, so all data rows begin at index 1. Enter and
		/// Tab move across columns. Every grid handler in this class is attached here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSubdodavky));
			this.flexGrid1 = new QuareNia.SdileneCtrls.C1FlexGrid_RememberSupport();
			this.imageListStrom = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flexGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			resources.ApplyResources(this.errorProvider, "errorProvider");
			this.helpProvider.HelpNamespace = null;
			// 
			// flexGrid1
			// 
			this.flexGrid1._boolPiicaSupportEnabled = false;
			this.flexGrid1.AccessibleDescription = null;
			this.flexGrid1.AccessibleName = null;
			resources.ApplyResources(this.flexGrid1, "flexGrid1");
			this.flexGrid1.BackColor = System.Drawing.SystemColors.Window;
			this.flexGrid1.BackgroundImage = null;
			this.flexGrid1.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
			this.flexGrid1.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.errorProvider.SetError(this.flexGrid1, resources.GetString("flexGrid1.Error"));
			this.flexGrid1.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
			this.flexGrid1.Font = null;
			this.flexGrid1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.helpProvider.SetHelpKeyword(this.flexGrid1, null);
			this.helpProvider.SetHelpNavigator(this.flexGrid1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("flexGrid1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.flexGrid1, null);
			this.errorProvider.SetIconAlignment(this.flexGrid1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("flexGrid1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.flexGrid1, ((int)(resources.GetObject("flexGrid1.IconPadding"))));
			this.flexGrid1.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
			this.flexGrid1.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
			this.flexGrid1.Name = "flexGrid1";
			this.flexGrid1.Rows.Count = 1;
			this.helpProvider.SetShowHelp(this.flexGrid1, ((bool)(resources.GetObject("flexGrid1.ShowHelp"))));
			this.flexGrid1.ShowSort = false;
			this.flexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexGrid1.Styles"));
			this.toolTip.SetToolTip(this.flexGrid1, resources.GetString("flexGrid1.ToolTip"));
			this.flexGrid1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.flexGrid1_KeyPress);
			this.flexGrid1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.flexGrid1_MouseMove);
			this.flexGrid1.BeforeRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.flexGrid1_BeforeRowColChange);
			this.flexGrid1.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.flexGrid1_AfterRowColChange);
			this.flexGrid1.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexGrid1_StartEdit);
			this.flexGrid1.EnterCell += new System.EventHandler(this.flexGrid1_EnterCell);
			this.flexGrid1.AfterScroll += new C1.Win.C1FlexGrid.RangeEventHandler(this.flexGrid1_AfterScroll);
			this.flexGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.flexGrid1_MouseDown);
			this.flexGrid1.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.flexGrid1_ValidateEdit);
			this.flexGrid1.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexGrid1_AfterResizeColumn);
			this.flexGrid1.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexGrid1_BeforeEdit);
			this.flexGrid1.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexGrid1_CellChanged);
			this.flexGrid1.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.flexGrid1_AfterDragColumn);
			// 
			// imageListStrom
			// 
			this.imageListStrom.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources(this.imageListStrom, "imageListStrom");
			this.imageListStrom.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ucSubdodavky
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.Controls.Add(this.flexGrid1);
			this.errorProvider.SetError(this, resources.GetString("$this.Error"));
			this.Font = null;
			this.helpProvider.SetHelpKeyword(this, null);
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, null);
			this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.Name = "ucSubdodavky";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flexGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Public methods
		/// <summary>
		/// First ends any numeric edit still open. When a new or edited row is pending, it calls
		/// saveData, passing dotaz to choose between asking the user or saving straight away, then
		/// selects the grid row whose keys match nodeData. The result is true when nothing was
		/// pending.
		/// </summary>
		public bool SaveData(bool dotaz)
		{
			// Ends the numeric editor first so a value still being typed reaches the grid before
			// the pending flags are read.
			if (_myCleanEditor.Visible)
				_myCleanEditor.EndEditing();

			bool res = true;

			if (novySub || editSub)
			{
				res = saveData(dotaz);
				// nodeData changes only on a successful save; after a discard it still refers to
				// the previously saved row, or is null if none was saved, which skips the loop.
				for (int i = 1; nodeData != null && i < flexGrid1.Rows.Count; i++)
				{
					GlobalObj.NodeDataSubd info = flexGrid1.Rows[i].UserData as GlobalObj.NodeDataSubd;
					if (nodeData.k_typ_pkv == info.k_typ_pkv && nodeData.typUzluDetail == info.typUzluDetail && nodeData.k_dodavatel == info.k_dodavatel)
					{
						flexGrid1.Select(i, 0);
						break;
					}
				}
			}

			return res;


		}

		public void ZobrazAktualniData()
		{
			// The wait cursor is put back in the finally block even when the rebuild throws.
			System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			// BeginInit and EndInit bracket the whole rebuild so the grid is not redrawn row by
			// row.
			flexGrid1.BeginInit();
			try
			{
				// Removes every row except the header at index 0.
				if (flexGrid1.Rows.Count > 1)
					flexGrid1.Rows.RemoveRange(1, flexGrid1.Rows.Count - 1);

				if (imageListContext == null) naplnImageList();

				imageListMhd = new ImageListIntelligent(ref imageListStrom);
				imageListMhd.Clear();

				// The tree lines and expand symbols are drawn in column 0, the Dodavatel column.
				flexGrid1.Tree.Column = (int)sloupceFlexSubd.Dodavatel;
				flexGrid1.Tree.Style = TreeStyleFlags.Lines | TreeStyleFlags.Symbols | TreeStyleFlags.Leaf;
				flexGrid1.BackColor = SystemColors.Control;

				// Without a loaded dataset the grid keeps only its header and NodeSelected is not
				// raised.
				if (GlobalObj.dsSubdodavky != null)
				{
					// The order matters: rows 1 to 3 must exist before groups are inserted from
					// index 4. Sums must be computed before zobrazData writes them. Supplier
					// percentages read row 1's nc, so that row is created first.
					initStyly();
					//vytvorenu CELKEM,VV,SUBDODAVKY
					nodSub = vytvorCelkemAndVV();

					//presunuti ICE CE pod SEBE
					pridejCiCe(nodSub);

					vyscitejData(nodSub);

					zobrazData();

					// Every row is first painted Disabled; obarvitFlexiKV below repaints each row
					// once boolFlexEnabled is known.
					nastavStyl();
					if (NodeSelected != null && onVyberUzel) NodeSelected((GlobalObj.NodeDataSubd)flexGrid1.Rows[1].UserData);
				}


				// Editing is allowed only when not read-only and either of two cases holds. The
				// first is the Prehled view of a STAVBA node whose variant type is Stavba. The
				// second is the Stavba view of an Objektova variant whose selected OBJEKT has
				// k_typ_pkv -1 and no child nodes.
				if (GlobalObj.readOnly == false && (
					(GlobalObj.typZobrazeni == GlobalObj.TypZobrazeni.Prehled
					&& GlobalObj.selectedStavba.typDatUzlu == AspeSdilene.Enums.TYP_UZLU.STAVBA
					&& GlobalObj.selectedStavba.typCenyVar == GlobalObj.Zakladani_Typ_Varianta.Stavba)

					|| (GlobalObj.typZobrazeni == GlobalObj.TypZobrazeni.Stavba
					&& GlobalObj.selectedStavba.typCenyVar == GlobalObj.Zakladani_Typ_Varianta.Objektova
					&& GlobalObj.selectedObjekt.k_typ_pkv == -1
					&& GlobalObj.selectedObjekt.typDatUzlu == AspeSdilene.Enums.TYP_UZLU.OBJEKT
					&& GlobalObj.selectedObjekt.uzel.GetNodeCount(false) == 0))
					)
				{
					boolFlexEnabled = true;
					flexGrid1.BackColor = SystemColors.Window;
				}
				else
				{
					boolFlexEnabled = false;
					flexGrid1.BackColor = SystemColors.Control;
				}

				// Restores the saved column layout; AfterDragColumn and AfterResizeColumn store it
				// under the same two keys.
				flexGrid1.NactiNastaveni("Vyrobni plan", "FlexProSubdodavky");
				obarvitFlexiKV();
			}
			finally
			{
				flexGrid1.EndInit();
				System.Windows.Forms.Cursor.Current = oldCursor;
			}
		}

		/// <summary>
		/// Selects the first data row whose k_typ_pkv, typUzluDetail and k_dodavatel match info and
		/// returns the current row's data. When nothing matches, the selection stays where it was
		/// and that row's data is returned.
		/// </summary>
		public GlobalObj.NodeDataSubd VyberUzel(GlobalObj.NodeDataSubd info)
		{
			for (int i = 1; i < flexGrid1.Rows.Count; i++)
			{
				GlobalObj.NodeDataSubd infVybrana = flexGrid1.Rows[i].UserData as GlobalObj.NodeDataSubd;
				if (info.k_typ_pkv == infVybrana.k_typ_pkv && info.typUzluDetail == infVybrana.typUzluDetail && info.k_dodavatel == infVybrana.k_dodavatel)
				{
					flexGrid1.Select(i, 0);
					break;
				}
			}
			return flexGrid1.Rows[flexGrid1.Row].UserData as GlobalObj.NodeDataSubd;
		}

		/// <summary>
		/// Checks text typed into an nc cell. Unchanged text returns true and is passed back as is.
		/// Input that Convert.ToDecimal rejects with a FormatException returns true and hands back
		/// puvodniString. Any other exception is rethrown. Valid changed text is reformatted
		/// through GlobalObj's helpers, written into the cell, sets editSub and returns false.
		/// </summary>
		public bool AfterEdit(int row, int col, string novyText, out string opravenyText)
		{
			bool vracet = true;
			string text = novyText;
			if (puvodniString != novyText)
			{
				try
				{
					System.Convert.ToDecimal(novyText);
				}
				catch (Exception ex)
				{
					if (ex is System.FormatException)
					{
						opravenyText = puvodniString;
						return vracet;
					}

					throw ex;
				}

				vracet = false;
				// For example, "2500" typed over "0,00" parses, is reformatted by
				// FormatujTextNaDecimal and FormatujCisloNaText, and the formatted text replaces
				// the cell value.
				text = GlobalObj.FormatujCisloNaText(GlobalObj.FormatujTextNaDecimal(novyText),2,true);
				flexGrid1[row, col] = text;
				editSub = true;
			}
			opravenyText = text;
			flexGrid1.Refresh();
			return vracet;
		}
		#endregion

		#region private Methods
		/// <summary>
		/// Adds the five named styles once; the presence of "Editovatelne" is taken as proof that
		/// all five already exist.
		/// </summary>
		private void initStyly()
		{
			CellStyle oldStyle = flexGrid1.Styles.Normal;

			if (!flexGrid1.Styles.Contains("Editovatelne"))
			{
				CellStyle editoveatelne = flexGrid1.Styles.Add("Editovatelne");
				editoveatelne.ForeColor = Color.Blue;
				editoveatelne.BackColor = Color.LightYellow;

				CellStyle normalni = flexGrid1.Styles.Add("Normalni");
				normalni.ForeColor = Color.Black;
				normalni.BackColor = Color.White;

				CellStyle folder = flexGrid1.Styles.Add("Folder");
				folder.ForeColor = Color.DarkBlue;
				folder.BackColor = Color.White;

				CellStyle podEditovatelne = flexGrid1.Styles.Add("PodEditovatelne");
				podEditovatelne.ForeColor = Color.DarkRed;
				podEditovatelne.BackColor = Color.LightYellow;

				CellStyle disabled = flexGrid1.Styles.Add("Disabled");
				disabled.ForeColor = Color.Black;
				disabled.BackColor = SystemColors.ControlLight;
			}
		}
		/// <summary>
		/// The add order (new, delete, edit) must match IndexContext, since menu commands use those
		/// values as image indexes.
		/// </summary>
		private void naplnImageList()
		{
			imageListContext = new System.Windows.Forms.ImageList();
			imageListContext.Images.Add(Tools.Resource.VratIkonu("modulAspe", "icNovy"));
			imageListContext.Images.Add(Tools.Resource.VratIkonu("modulAspe", "icOdstranit"));
			imageListContext.Images.Add(Tools.Resource.VratIkonu("modulAspe", "icEdit"));
		}
		/// <summary>
		/// Paints each data row in one of three ways. Every row gets Disabled when editing is off.
		/// Otherwise InterniSubd and ExterniSubd rows get Editovatelne and all other rows get
		/// Normalni.
		/// </summary>
		private void obarvitFlexiKV()
		{
            GlobalObj.NodeDataSubd info = null;

            for(int row = 1;row<flexGrid1.Rows.Count;row++)
            {
                info = flexGrid1.Rows[row].UserData as GlobalObj.NodeDataSubd;
                
                if (boolFlexEnabled == false)
				{
					for (int col = 0; col < flexGrid1.Cols.Count; col++)
					{
						flexGrid1.SetCellStyle(row, col, flexGrid1.Styles["Disabled"]);
					}
				}
				else if (info.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.InterniSubd
					|| info.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.ExterniSubd)
				{
					for (int col = 0; col < flexGrid1.Cols.Count; col++)
					{
						flexGrid1.SetCellStyle(row, col, flexGrid1.Styles["Editovatelne"]);
					}
				}
				else
				{
					for (int col = 0; col < flexGrid1.Cols.Count; col++)
					{
						flexGrid1.SetCellStyle(row, col, flexGrid1.Styles["Normalni"]);
					}
				}
            }
        }
		/// <summary>
		/// Paints every data cell Disabled as a base before the per-row colouring.
		/// </summary>
		private void nastavStyl()
		{
			for (int row = 1; row < flexGrid1.Rows.Count; row++)
			{
				for (int col = 0; col < flexGrid1.Cols.Count; col++)
				{
					flexGrid1.SetCellStyle(row, col, flexGrid1.Styles["Disabled"]);
				}
			}
			return;
		}
		/// <summary>
		/// Callback run through VPThread: reloads the detail data into GlobalObj and, even if
		/// loading throws, calls Hotovo on the running VPThread when GlobalObj.vpThread is still
		/// set.
		/// </summary>
		private void nactiData(object _context, object status)
		{
			try
			{
				GlobalObj.NactiDataProDetail();
				return;
			}
			finally
			{
				if (GlobalObj.vpThread != null)
				{
					GlobalObj.vpThread.Hotovo();
				}
			}			
		}
		/// <summary>
		/// Builds the Interni branch from table 1 rows with typ_pkv 4 and the Externi branch from
		/// rows with typ_pkv 3. One matching row becomes the group node itself, with its own
		/// k_typ_pkv. Several matching rows get a wrapper node with k_typ_pkv -1 and resource text,
		/// and each row goes one level below it. No match adds nothing.
		/// </summary>
		private void pridejCiCe(Node NodeSub)
		{
			GlobalObj.NodeDataSubd info;
			Node nod;
			// Rows 1 to 3 are taken by Celkem, VlastniVykony and Subdodavky, so groups start at 4.
			// index is passed by ref so supplier rows keep counting on. For example, two internal
			// types with 2 and 1 suppliers fill rows 4 (wrapper), 5, 6–7, 8 and 9, and the
			// external branch starts at 10.
			int index = 4;

			if (GlobalObj.dsSubdodavky != null)
			{
				DataRow[] drs = GlobalObj.dsSubdodavky.Tables[1].Select("typ_pkv = 4");
				if (drs.Length == 1)
				{
					// popis is "znacka - nazev", with an empty string for either part that is
					// DBNull.
					string popis = ((drs[0]["znacka"] == System.DBNull.Value) ? "" : drs[0]["znacka"].ToString().Trim())
						+ " - " + ((drs[0]["nazev"] == System.DBNull.Value) ? "" : drs[0]["nazev"].ToString().Trim());

					info = new GlobalObj.NodeDataSubd(GlobalObj.Typ_Uzlu_Detail.Interni,
						-1, (int)drs[0]["k_typ_pkv"], -1, -1, -1, popis);

					// A DBNull k_ikona becomes -1, which tells zalozUzel to set no icon.
					int k_ikonySK = ((drs[0]["k_ikona"] == System.DBNull.Value) ? -1 : (int)drs[0]["k_ikona"]);

					nod = zalozUzel(info, index++, NodeSub.Level + 1, k_ikonySK);
					zalozDodavatele(nod, (int)drs[0]["k_typ_pkv"], GlobalObj.Typ_Uzlu_Detail.InterniSubd, ref index, k_ikonySK);
				}
				if (drs.Length > 1)
				{

					string popis = AspeClient.modulVyrobniPlan.StringResource.GetString("strInterni");
					info = new GlobalObj.NodeDataSubd(GlobalObj.Typ_Uzlu_Detail.Interni, -1, -1, -1, -1, -1, popis);

                    int k_ikonySK = -1;

					nod = zalozUzel(info, index++, NodeSub.Level + 1, k_ikonySK);
					foreach (DataRow dr in drs)
					{
						popis = ((dr["znacka"] == System.DBNull.Value) ? "" : dr["znacka"].ToString().Trim()) 
							+ " - " + ((dr["nazev"] == System.DBNull.Value) ? "" : dr["nazev"].ToString().Trim());
						
						info = new GlobalObj.NodeDataSubd(GlobalObj.Typ_Uzlu_Detail.Interni,
							-1, (int)dr["k_typ_pkv"], -1, -1, -1, popis);

						k_ikonySK = ((dr["k_ikona"] == System.DBNull.Value) ? -1 : (int)dr["k_ikona"]);

						Node nod2 = zalozUzel(info, index++, nod.Level + 1, k_ikonySK);
						zalozDodavatele(nod2, (int)dr["k_typ_pkv"], GlobalObj.Typ_Uzlu_Detail.InterniSubd, ref index, k_ikonySK);
					}
				}

				drs = GlobalObj.dsSubdodavky.Tables[1].Select("typ_pkv = 3");
				if (drs.Length == 1)
				{
					string popis = ((drs[0]["znacka"] == System.DBNull.Value) ? "" : drs[0]["znacka"].ToString().Trim())
						+ " - "	+ ((drs[0]["nazev"] == System.DBNull.Value) ? "" : drs[0]["nazev"].ToString().Trim());

					info = new GlobalObj.NodeDataSubd(GlobalObj.Typ_Uzlu_Detail.Externi,
						-1, (int)drs[0]["k_typ_pkv"], -1, -1, -1, popis);
					int k_ikonySK = ((drs[0]["k_ikona"] == System.DBNull.Value) ? -1 : (int)drs[0]["k_ikona"]);

					nod = zalozUzel(info, index++, NodeSub.Level + 1, k_ikonySK);
					zalozDodavatele(nod, (int)drs[0]["k_typ_pkv"], GlobalObj.Typ_Uzlu_Detail.ExterniSubd, ref index, k_ikonySK);

				}
				if (drs.Length > 1)
				{
					string popis = AspeClient.modulVyrobniPlan.StringResource.GetString("strExterni");
					info = new GlobalObj.NodeDataSubd(GlobalObj.Typ_Uzlu_Detail.Externi, -1, -1, -1, -1, -1, popis);

                    int k_ikonySK = -1;

					nod = zalozUzel(info, index++, NodeSub.Level + 1, k_ikonySK);
					foreach (DataRow dr in drs)
					{
						popis = ((dr["znacka"] == System.DBNull.Value) ? "" : dr["znacka"].ToString().Trim())
							+ " - " + ((dr["nazev"] == null) ? "" : dr["nazev"].ToString().Trim());
						
						info = new GlobalObj.NodeDataSubd(GlobalObj.Typ_Uzlu_Detail.Externi,
							-1, (int)dr["k_typ_pkv"], -1, -1, -1, popis);

						k_ikonySK = ((dr["k_ikona"] == System.DBNull.Value) ? -1 : (int)dr["k_ikona"]);

						Node nod2 = zalozUzel(info,	index++, nod.Level + 1, k_ikonySK);
						zalozDodavatele(nod2, (int)dr["k_typ_pkv"], GlobalObj.Typ_Uzlu_Detail.ExterniSubd, ref index, k_ikonySK);
					}
				}
			}
		}
		/// <summary>
		/// Inserts a tree node at grid row index and the given level, stores info in the row,
		/// writes popis into the "dodavatel" column and, for k_ikona 0 or above, attaches the icon
		/// that imageListMhd registers for that code.
		/// </summary>
		private Node zalozUzel(GlobalObj.NodeDataSubd info, int index, int level, int k_ikona)
		{
			Node nod = flexGrid1.Rows.InsertNode(index, level);
			((RowCol)nod.Row).UserData = info;
			flexGrid1[index, "dodavatel"] = info.popis;

			if (k_ikona >= 0)
			{
				int iconIndex = imageListMhd.VlozitIkonuSKodem(k_ikona);
				nod.Image = imageListMhd.imikList.Images[iconIndex];
			}
			return nod;
		}
		/// <summary>
		/// Adds one child row under nod for each table 2 row with the given k_typ_pkv, advancing
		/// the shared index. A DBNull k_dodavatel becomes -1, which saveData later matches with
		/// "k_dodavatel is null".
		/// </summary>
		private void zalozDodavatele(Node nod, int k_typ_pkv
			, GlobalObj.Typ_Uzlu_Detail typUzluDetail, ref int index, int k_ikona)
		{
			foreach (DataRow dr in GlobalObj.dsSubdodavky.Tables[2].Select(string.Format("k_typ_pkv = {0}", k_typ_pkv)))
			{
				GlobalObj.NodeDataSubd info;
				string popis = ((dr["znacka"] == System.DBNull.Value) ? "" : dr["znacka"].ToString().Trim()) 
					+ " - " + ((dr["nazev"] == System.DBNull.Value) ? "" : dr["nazev"].ToString().Trim());

				// A zahajeni or dokonceni that is not a DateTime falls back to the selected
				// objekt's date in the Stavba view, otherwise to the selected stavba's date.
				DateTime zahajeni;
				if(dr["zahajeni"] is DateTime) zahajeni = (DateTime) dr["zahajeni"];
				else if (GlobalObj.typZobrazeni == GlobalObj.TypZobrazeni.Stavba)
					zahajeni = ((GlobalObj.NodeDataObjekt)GlobalObj.selectedObjekt.uzel.Tag).zahajeni;
				else zahajeni = ((GlobalObj.NodeDataStavba)GlobalObj.selectedStavba.uzel.Tag).zahajeni;

				DateTime dokonceni;
				if (dr["dokonceni"] is DateTime) dokonceni = (DateTime)dr["dokonceni"];
				else if (GlobalObj.typZobrazeni == GlobalObj.TypZobrazeni.Stavba)
					dokonceni = ((GlobalObj.NodeDataObjekt)GlobalObj.selectedObjekt.uzel.Tag).dokonceni;
				else dokonceni = ((GlobalObj.NodeDataStavba)GlobalObj.selectedStavba.uzel.Tag).dokonceni;

				// The jc column fills the fifth constructor argument, the slot that carries nc in
				// the Celkem row, so info.nc below holds it.
				info = new GlobalObj.NodeDataSubd(
					typUzluDetail, (dr["k_dodavatel"]==System.DBNull.Value ? -1 : (int)dr["k_dodavatel"])
					, k_typ_pkv, 0, Convert.ToDecimal(dr["jc"]), Convert.ToDecimal(dr["cerpano"])
					, zahajeni, dokonceni, popis);

				// The share is taken against row 1 (Celkem). For example, Celkem nc 200000 and a
				// supplier with 50000 give 25; when Celkem nc is 0, procento keeps its initial
				// value.
				decimal celkem = ((GlobalObj.NodeDataSubd)flexGrid1.Rows[1].UserData).nc;
				if (celkem != 0) info.procento = info.nc / celkem * 100;
				zalozUzel (info, index++, nod.Level +1, k_ikona);
			}
		}
		/// <summary>
		/// Appends rows 1 to 3 in fixed positions that vyscitejData, zalozDodavatele and the
		/// tooltips rely on. Celkem is at level 1 with nc, oc and cerpano from the first row of
		/// table 0. VlastniVykony is at level 2 with cerpano_VV. Subdodavky is at level 2. When
		/// table 0 is empty these values stay -1. Returns the Subdodavky node.
		/// </summary>
		private Node vytvorCelkemAndVV()
		{
            GlobalObj.NodeDataSubd info;

			for (int i = 1; i<=2;i++)
			{
				// With only the header present, each appended row lands at index i, which is why
				// the cell is addressed by i.
				Row rca = flexGrid1.Rows.Add();
				if (i == 1) 
				{
					decimal nc = -1;
					decimal oc = -1;
					decimal cerpino = -1;
					
					if (GlobalObj.dsSubdodavky.Tables[0].Rows.Count > 0)
					{
						nc = (decimal)GlobalObj.dsSubdodavky.Tables[0].Rows[0]["nc"];
						oc = (decimal)GlobalObj.dsSubdodavky.Tables[0].Rows[0]["oc"];
						cerpino = (decimal)GlobalObj.dsSubdodavky.Tables[0].Rows[0]["cerpano"];
					}
					info = new GlobalObj.NodeDataSubd(GlobalObj.Typ_Uzlu_Detail.Celkem, -1, -1, oc, nc, cerpino, AspeClient.modulVyrobniPlan.StringResource.GetString("strCelkem"));
					// Celkem is the base of every percentage, so its own share is 100.
					info.procento = 100;
				}
				else
				{
					decimal cerpinoVV = -1;
					if (GlobalObj.dsSubdodavky.Tables[0].Rows.Count > 0)
					{
						cerpinoVV = (decimal)GlobalObj.dsSubdodavky.Tables[0].Rows[0]["cerpano_VV"];
					}
					info = new GlobalObj.NodeDataSubd(GlobalObj.Typ_Uzlu_Detail.VlastniVykony, -1, -1, -1, -1, cerpinoVV, AspeClient.modulVyrobniPlan.StringResource.GetString("strVlastniVykony"));
				}

				rca.UserData = info;
				rca.IsNode = true;
				rca.Node.Level = i;

				flexGrid1[i, "dodavatel"] = info.popis;
			}

			Row rs = flexGrid1.Rows.Add();
			info = new GlobalObj.NodeDataSubd(GlobalObj.Typ_Uzlu_Detail.Subdodavky, -1, -1, -1, -1, -1, AspeClient.modulVyrobniPlan.StringResource.GetString("strSubdodavky"));
			rs.UserData = info;
			rs.IsNode = true;
			rs.Node.Level = 2;

			flexGrid1[3, "dodavatel"] = info.popis;
			return rs.Node;
		}
		/// <summary>
		/// Writes nc, procento, popis and cerpano of every data row. Supplier rows also get their
		/// dates when they are later than DateTime.MinValue, and Celkem and VlastniVykony get oc in
		/// the "cena" column.
		/// </summary>
		private void zobrazData()
		{
			for (int i = 1; i < flexGrid1.Rows.Count; i++)
			{
				GlobalObj.NodeDataSubd info = (GlobalObj.NodeDataSubd)flexGrid1.Rows[i].UserData;
				flexGrid1[i, "nc"] = GlobalObj.FormatujCisloNaText(info.nc, 2, true);
                flexGrid1[i, "procento"] = GlobalObj.FormatujCisloNaText(info.procento, 2, true);
				flexGrid1[i, "dodavatel"] = info.popis;
				flexGrid1[i, "cerpano"] = GlobalObj.FormatujCisloNaText(info.cerpano, 2, true);

				switch (info.typUzluDetail)
				{
					case GlobalObj.Typ_Uzlu_Detail.InterniSubd:
					case GlobalObj.Typ_Uzlu_Detail.ExterniSubd:
						if(info.Zahajeni > DateTime.MinValue) flexGrid1[i, "zahajeni"] = info.Zahajeni;
						if(info.Dokonceni> DateTime.MinValue) flexGrid1[i, "dokonceni"] = info.Dokonceni;
						break;
					case GlobalObj.Typ_Uzlu_Detail.VlastniVykony:
					case GlobalObj.Typ_Uzlu_Detail.Celkem:
						flexGrid1[i, "cena"] = GlobalObj.FormatujCisloNaText(info.oc, 2, true);
						break;
					default:
						break;
				}
			}
		}
		/// <summary>
		/// Recomputes nc and cerpano of node by zeroing them and scanning the whole grid for rows
		/// exactly one level deeper. Subdodavky adds all of them. Interni and Externi add only
		/// children of their own kind or their own supplier type with the same k_typ_pkv. A child
		/// with a negative nc or cerpano, such as a group created with -1, is summed first by
		/// recursion.
		/// </summary>
		private void vyscitejData(Node node)
		{
			GlobalObj.NodeDataSubd info =(GlobalObj.NodeDataSubd) ((RowCol)node.Row).UserData;
			info.nc = 0;
			info.cerpano = 0;
			
			for (int i = 1; i < flexGrid1.Rows.Count;i ++ )
			{
                GlobalObj.NodeDataSubd info2 = (GlobalObj.NodeDataSubd)((RowCol)flexGrid1.Rows[i]).UserData;
                // Children are picked by level alone, so the type and k_typ_pkv checks below are
                // what keep internal and external rows at the same depth apart.
                if (node.Level == flexGrid1.Rows[i].Node.Level-1)
				{
					switch (info.typUzluDetail)
					{
						case GlobalObj.Typ_Uzlu_Detail.Subdodavky:
							if (info2.nc < 0 || info2.cerpano < 0) vyscitejData(flexGrid1.Rows[i].Node);
							sectiInfa(info, info2);
							break;
						case GlobalObj.Typ_Uzlu_Detail.Interni:
							if (info2.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.InterniSubd
								&& info.k_typ_pkv == info2.k_typ_pkv)
							{
								sectiInfa(info, info2);
							}
							if (info2.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.Interni)
							{
								if (info2.nc < 0 || info2.cerpano < 0) vyscitejData(flexGrid1.Rows[i].Node);
                                sectiInfa(info, info2);
							}
							break;
						case GlobalObj.Typ_Uzlu_Detail.Externi:
							if (info2.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.ExterniSubd
								&& info.k_typ_pkv == info2.k_typ_pkv)
							{
								sectiInfa(info, info2);
							}
							if (info2.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.Externi)
							{
								if (info2.nc < 0 || info2.cerpano < 0) vyscitejData(flexGrid1.Rows[i].Node);
                                sectiInfa(info, info2);
							}
							break;
						default:
							break;
					}
				}
			}
			//procento
			decimal celkemNc = ((GlobalObj.NodeDataSubd)flexGrid1.Rows[1].UserData).nc;
			// For example, Celkem nc 1000 and a group with nc 250 give procento 25; when Celkem nc
			// is 0 the old value stays.
			if(celkemNc!=0)info.procento = info.nc/celkemNc*100;

			//kalulak pro vypocet subdodavek
			if (info.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.Subdodavky)
			{
				((GlobalObj.NodeDataSubd)flexGrid1.Rows[2].UserData).nc =
					((GlobalObj.NodeDataSubd)flexGrid1.Rows[1].UserData).nc - info.nc;
				((GlobalObj.NodeDataSubd)flexGrid1.Rows[2].UserData).oc =
					((GlobalObj.NodeDataSubd)flexGrid1.Rows[1].UserData).oc - ((GlobalObj.NodeDataSubd)flexGrid1.Rows[3].UserData).nc;

				celkemNc = ((GlobalObj.NodeDataSubd)flexGrid1.Rows[1].UserData).nc;
				if (celkemNc != 0)
					((GlobalObj.NodeDataSubd)flexGrid1.Rows[2].UserData).procento
						= ((GlobalObj.NodeDataSubd)flexGrid1.Rows[2].UserData).nc / celkemNc * 100;

			}
		}
		/// <summary>
		/// Adds only nc and cerpano; oc and procento of the target stay as they were.
		/// </summary>
		private void sectiInfa(GlobalObj.NodeDataSubd info, GlobalObj.NodeDataSubd info2)
		{
			info.nc += info2.nc;
			info.cerpano += info2.cerpano;
		}
		/// <summary>
		/// Returns the right-click menu for a row, or null when it has none. A group of one
		/// supplier type (k_typ_pkv above -1) offers adding a supplier. A supplier row offers
		/// delete and change. Wrappers and the three top rows get no menu. Each command's Tag
		/// carries the row's data.
		/// </summary>
		private PopupMenu generujContextMenuStromu( int indexRow)
		{
            GlobalObj.NodeDataSubd info = flexGrid1.Rows[indexRow].UserData as GlobalObj.NodeDataSubd;
			PopupMenu resultMenu = new PopupMenu();

			switch (info.typUzluDetail)
			{
				case GlobalObj.Typ_Uzlu_Detail.Interni:
				case GlobalObj.Typ_Uzlu_Detail.Externi:
					if (info.k_typ_pkv > -1)
					{
						setPopupMenuStyle(info, ref resultMenu);

						MenuCommand mcmd = null;
						resultMenu.MenuCommands.Add(mcmd = new MenuCommand(AspeClient.modulVyrobniPlan.StringResource.GetString( "strAddDodavatel"), imageListContext, (int)IndexContext.icNovy));
						mcmd.Tag = info;
						mcmd.Click += new System.EventHandler(this.mcmdAddDodavatel_Click);
					}
					break;
				case GlobalObj.Typ_Uzlu_Detail.InterniSubd:
				case GlobalObj.Typ_Uzlu_Detail.ExterniSubd:
					setPopupMenuStyle(info, ref resultMenu);
					
					MenuCommand mcmd1 = null;
					resultMenu.MenuCommands.Add(mcmd1 = new MenuCommand(AspeClient.modulVyrobniPlan.StringResource.GetString( "strDelDodavetel"), imageListContext, (int)IndexContext.icOdstranit));
					mcmd1.Tag = info;
					mcmd1.Click += new System.EventHandler(this.mcmdDelDodavatel_Click);

					MenuCommand mcmd2 = null;
					resultMenu.MenuCommands.Add(mcmd2 = new MenuCommand(AspeClient.modulVyrobniPlan.StringResource.GetString("strChangeDodavetel"), imageListContext, (int)IndexContext.icZmen));
					mcmd2.Tag = info;
					mcmd2.Click += new System.EventHandler(this.mcmdChangeDodavatel_Click);
					
					break;
				default:
					return null;
			}
			return resultMenu;
		}
		/// <summary>
		/// Sets the menu's side strip to the row's popis in white bold text, green for Interni,
		/// dark red for Externi and dark blue otherwise.
		/// </summary>
		private void setPopupMenuStyle(GlobalObj.NodeDataSubd info, ref PopupMenu result)
		{
			switch (info.typUzluDetail)
			{
				case GlobalObj.Typ_Uzlu_Detail.Interni:
					result.MenuCommands.ExtraBackColor = Color.Green;
					break;
				case GlobalObj.Typ_Uzlu_Detail.Externi:
					result.MenuCommands.ExtraBackColor = Color.DarkRed;
					break;
				default:
					result.MenuCommands.ExtraBackColor = Color.DarkBlue;
					break;
			}
			result.MenuCommands.ExtraFont = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold);
			result.MenuCommands.ExtraTextColor = System.Drawing.Color.White;
			result.MenuCommands.ExtraText = info.popis;
		}
		/// <summary>
		/// Returns true when the grid may move on: nothing pending, the user discarded, or the save
		/// succeeded. It returns false and keeps the flags on Cancel, when the end date falls
		/// before the start date, or when the supplier already exists. dotaz false saves without
		/// asking.
		/// </summary>
		private bool saveData(bool dotaz)
		{
			if (_myCleanEditor.Visible)
				_myCleanEditor.EndEditing();

			bool res = false;

			if (novySub || editSub)
			{
				DialogResult dr = DialogResult.Yes;
				if (dotaz)
				{
					dr = MessageBox.Show(AspeClient.modulVyrobniPlan.StringResource.GetString("strSaveActualData"),
						"Aspe", MessageBoxButtons.YesNoCancel);
				}

				// editSub wins when both flags are set, since the edited row is then the current
				// one rather than the one that was inserted.
				int indexRow = iIndexZalozenehoRow;
				if (editSub) indexRow = flexGrid1.Row;
                GlobalObj.NodeDataSubd info = flexGrid1.Rows[indexRow].UserData as GlobalObj.NodeDataSubd;

				if (dr == DialogResult.Yes)
				{
					// The parent is the supplier-type node; its k_typ_pkv is used for the
					// duplicate lookup.
					GlobalObj.NodeDataSubd infoParent = flexGrid1.Rows[indexRow].Node.GetNode(NodeTypeEnum.Parent).Row.UserData as GlobalObj.NodeDataSubd;

                    //kontrola na to, zda datum dokonceni neni mensi nez zahajeni
                    if ((DateTime)flexGrid1[indexRow, "dokonceni"] < (DateTime)flexGrid1[indexRow, "zahajeni"])
                    {
                        MessageBox.Show(AspeClient.modulVyrobniPlan.StringResource.GetString("strDokonceniMensiNezZahajeni"),
                                    "Aspe", MessageBoxButtons.OK);

                        res = false;
                    }
					else
					{
						DataRow[] drsNewedit = null;
						// k_dodavatel -1 stands for a row without supplier, so it is looked up
						// with "is null".
						if (info.k_dodavatel == -1)
						{
							drsNewedit = GlobalObj.dsSubdodavky.Tables[2].Select(
								string.Format("k_typ_pkv = {0} and k_dodavatel is null", infoParent.k_typ_pkv));
						}
						else
						{
							drsNewedit = GlobalObj.dsSubdodavky.Tables[2].Select(
								string.Format("k_typ_pkv = {0} and k_dodavatel = {1}", infoParent.k_typ_pkv, info.k_dodavatel));
						}

						// A new row may not match any existing record; an edited row already
						// matches its own record, so only more than one match counts as a
						// duplicate.
						if (novySub && drsNewedit != null && drsNewedit.Length > 0)
						{
							MessageBox.Show(AspeClient.modulVyrobniPlan.StringResource.GetString("strDodavatelExistuje"),
							 "Aspe", MessageBoxButtons.OK);
							res = false;
						}
						else if (editSub && drsNewedit != null && drsNewedit.Length>1)
						{
							MessageBox.Show(AspeClient.modulVyrobniPlan.StringResource.GetString("strDodavatelExistuje"),
	                        "Aspe", MessageBoxButtons.OK);
							res = false;
						}
						else
						{
							// The price variant type is Stavbova when the selected stavba's
							// variant is Stavba, otherwise Objektova. The key is kodVarianty in
							// the Prehled view and kodObjektu in the Stavba view; other views
							// leave -1.
							AspeSdilene.Enums.TypCeny_Varianta typCenyVar = AspeSdilene.Enums.TypCeny_Varianta.Objektova;
							if (GlobalObj.selectedStavba.typCenyVar == GlobalObj.Zakladani_Typ_Varianta.Stavba)
								typCenyVar = AspeSdilene.Enums.TypCeny_Varianta.Stavbova;

							int k_cena_var = -1;
							switch (GlobalObj.typZobrazeni)
							{
								case GlobalObj.TypZobrazeni.Prehled:
									k_cena_var = GlobalObj.selectedStavba.kodVarianty;
									break;
								case GlobalObj.TypZobrazeni.Stavba:
									k_cena_var = GlobalObj.selectedObjekt.kodObjektu;
									break;
							}

							if (novySub)
							{
								// A new row carries the k_typ_pkv it was created with. A change
								// uses the parent's k_typ_pkv and passes puvDodavatel as the old
								// supplier so the stored record can be found.
								GlobalObj.modulVyrobniPlanI.ZalozDodavatele(typCenyVar, k_cena_var, info.k_typ_pkv, info.k_dodavatel,
								Convert.ToDecimal(flexGrid1[indexRow, "nc"]), (DateTime)flexGrid1[indexRow, "zahajeni"],
								(DateTime)flexGrid1[indexRow, "dokonceni"]);
							}
							else if (editSub)
							{
								GlobalObj.modulVyrobniPlanI.ZmenDodavatele(typCenyVar, k_cena_var, infoParent.k_typ_pkv, puvDodavatel, info.k_dodavatel,
								Convert.ToDecimal(flexGrid1[indexRow, "nc"]), 
								(DateTime)flexGrid1[indexRow, "zahajeni"], (DateTime)flexGrid1[indexRow, "dokonceni"]);
							}
							// The dataset is reloaded through a VPThread running nactiData before
							// the grid is rebuilt from it.
							GlobalObj.vpThread = new VPThread(new AspeClient.modulAspe.BackOperationThread.OperaceCallBack(nactiData));
							GlobalObj.vpThread.Start(AspeClient.modulVyrobniPlan.StringResource.GetString("strLoadingDataDetail"));
							GlobalObj.vpThread = null;

	                        // NodeSelected is suppressed during the rebuild, and the flags are
	                        // cleared only after it. nodeData keeps the saved row's keys so
	                        // SaveData can find that row again.
	                        onVyberUzel = false; ZobrazAktualniData(); novySub = false; editSub = false;
	                        onVyberUzel = true;

							res = true; nodeData = info;
						}
					}
				}
				else if (dr == DialogResult.No)
				{
					// Discarding removes an unsaved new row or writes the row's stored dates, nc
					// and popis back into its cells.
					if (novySub)
					{
						flexGrid1.Rows.Remove(indexRow);
					}
					else if (editSub)
					{
						flexGrid1[indexRow, "dokonceni"] = info.Dokonceni;
						flexGrid1[indexRow, "zahajeni"] = info.Zahajeni;
						flexGrid1[indexRow, "nc"] = GlobalObj.FormatujCisloNaText((double)info.nc, 2, true);
						flexGrid1[indexRow, "dodavatel"] = info.popis;
					}

                    novySub = false;
                    editSub = false;
					res = true;
				}
			}
			else { res = true; }
			return res;
		}
		#endregion

		#region Events
		/// <summary>
		/// Reacts only to a change of row: records the row's supplier key as puvDodavatel and
		/// raises NodeSelected unless suppressed.
		/// </summary>
		private void flexGrid1_AfterRowColChange(object sender, RangeEventArgs e)
		{
			if (e.NewRange.r1 != e.OldRange.r1)
			{
				GlobalObj.NodeDataSubd info = (GlobalObj.NodeDataSubd)flexGrid1.Rows[e.NewRange.r1].UserData;
				puvDodavatel = info.k_dodavatel;
				if (NodeSelected != null && onVyberUzel)NodeSelected(info);
			}
		}
		/// <summary>
		/// The grid's own editing starts cancelled and is allowed only when editing is on and the
		/// row is an InterniSubd or ExterniSubd supplier; this holds for every column of such a
		/// row.
		/// </summary>
		private void flexGrid1_BeforeEdit(object sender, RowColEventArgs e)
		{
			e.Cancel = true;
			if (boolFlexEnabled)
			{
				GlobalObj.NodeDataSubd info = flexGrid1.Rows[e.Row].UserData as GlobalObj.NodeDataSubd;

				e.Cancel =
					info.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.ExterniSubd
					||
					info.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.InterniSubd
					? false : true;
			}
		}
		/// <summary>
		/// Right-click with editing on: selects the clicked row, which may trigger the save prompt
		/// in BeforeRowColChange, then shows its menu at the pointer when one exists.
		/// </summary>
		private void flexGrid1_MouseDown(object sender, MouseEventArgs e)
		{
			if (boolFlexEnabled && e.Button == MouseButtons.Right)
			{
				HitTestInfo info = flexGrid1.HitTest(e.X, e.Y);
				// The header row and the space below the last row carry no node data.
				if (info.Row < flexGrid1.Rows.Fixed) return;
				iIndexRowAktualMenu = info.Row;

				flexGrid1.Select(iIndexRowAktualMenu, 0);
				PopupMenu contextMenu = generujContextMenuStromu(iIndexRowAktualMenu);
				if (contextMenu != null)
				{
					contextMenu.TrackPopup(flexGrid1.PointToScreen(new Point(e.X, e.Y)));
				}
				return;
			}
		}
		/// <summary>
		/// In the Dodavatel column, replaces the grid's editor with the lookup editor. InterniSubd
		/// rows get the internal catalogue and all other rows the external one. The filter drops
		/// the code equal to kodVarianty of the tree parent of the selected stavba node. Other
		/// columns keep the grid's built-in editor.
		/// </summary>
		private void flexGrid1_StartEdit(object sender, RowColEventArgs e)
		{
			e.Cancel = false;
			Row ra = flexGrid1.Rows[e.Row];

			GlobalObj.NodeDataSubd info = ra.UserData as GlobalObj.NodeDataSubd;

			switch (e.Col)
			{
				case (int)sloupceFlexSubd.Dodavatel:
					e.Cancel = false;

					GlobalObj.NodeDataSubd infoParent = ra.Node.GetNode(NodeTypeEnum.Parent).Row.UserData as 
						GlobalObj.NodeDataSubd;

					if (info.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.InterniSubd)
					{
						//Interni
						if (_myEditor.typCiselniku != AspeClient.modulCiselniky.TypCiselnika.InterniSubdodavatel)
							_myEditor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.InterniSubdodavatel;
					}
					else
					{
						//Externi
						if (_myEditor.typCiselniku != AspeClient.modulCiselniky.TypCiselnika.ExterniSubdodavatel)
							_myEditor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.ExterniSubdodavatel;
					}

					// The internal catalogue also gets the parent's k_typ_pkv and that kodVarianty
					// as parameters, which _myEditor_OnBeforeSelectRow passes on.
					if (_myEditor.typCiselniku == AspeClient.modulCiselniky.TypCiselnika.InterniSubdodavatel)
					{
						param1 = infoParent.k_typ_pkv;
						param2 = ((GlobalObj.NodeDataStavba)GlobalObj.selectedStavba.uzel.Parent.Tag).kodVarianty;
					}

					//vefiltrovani
					_myEditor.likeTextBox.KodX = info.k_dodavatel;
					_myEditor.ExpressionFilter = string.Format("kod <> {0}",
						((GlobalObj.NodeDataStavba)GlobalObj.selectedStavba.uzel.Parent.Tag).kodVarianty);
					//
					_myEditor.SecondTextExpression = "nazev";
					_myEditor.SecondTextBoxVisible = true;
					_myEditor.FirstBoxWidth = 45;
					_myEditor.Visible = true;
					_myEditor.StartEditing(e.Row, e.Col);
					// Cancelling stops the grid's own editor; the lookup editor stays open over
					// the cell.
					e.Cancel = true;
					if (vyvolejDialog) _myEditor.VyvolejDialog();
					vyvolejDialog = false;
					break;
				default:
					e.Cancel = false;
					return;
			}

			// The row's popis and Dodavatel cell take the lookup's text, and puvDodavatel keeps
			// the key from before any new choice.
			info.popis = _myEditor.likeTextBox.Text.Trim();
			flexGrid1[e.Row, "dodavatel"] = info.popis;
			puvDodavatel = info.k_dodavatel;
		}
		/// <summary>
		/// Entering a cell hides the lookup editor. On the nc column of a supplier row, with
		/// editing on, it opens the numeric editor on the current text and keeps that text in
		/// puvodniString for AfterEdit.
		/// </summary>
		private void flexGrid1_EnterCell(object sender, System.EventArgs e)
		{
			if (_myEditor.Visible) _myEditor.Visible = false;
			if (boolFlexEnabled)
			{
				int rowIndex = flexGrid1.RowSel;
				int colIndex = flexGrid1.ColSel;

				if (rowIndex >= 0 && colIndex >= 0)
				{
					GlobalObj.NodeDataSubd info = flexGrid1.Rows[rowIndex].UserData as GlobalObj.NodeDataSubd;
					if (info.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.InterniSubd
						|| info.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.ExterniSubd)
					{
						if (colIndex == flexGrid1.Cols["nc"].Index)
						{
							puvodniString = flexGrid1.GetData(rowIndex,colIndex).ToString();
							_myCleanEditor.TextAlign = HorizontalAlignment.Right;
							_myCleanEditor.Reinit(puvodniString);
							_myCleanEditor.StartEditing(rowIndex, colIndex);
						}
					}
				}
			}
		}
		/// <summary>
		/// Hands each character typed on the grid to the lookup editor through SetPendingKey.
		/// </summary>
		private void flexGrid1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			_myEditor.SetPendingKey(e.KeyChar);
		}
		/// <summary>
		/// Keeps the open lookup editor aligned with its cell after scrolling.
		/// </summary>
		private void flexGrid1_AfterScroll(object sender, RangeEventArgs e)
		{
			if (_myEditor.Visible)
			{
				_myEditor.UpdatePosition();
			}
		}
		/// <summary>
		/// Dragging or resizing a column stores the layout under the keys ZobrazAktualniData reads.
		/// </summary>
		private void flexGrid1_AfterDragColumn(object sender, DragRowColEventArgs e)
		{
			flexGrid1.UlozNastaveni("Vyrobni plan","FlexProSubdodavky");
		}
		private void flexGrid1_AfterResizeColumn(object sender, RowColEventArgs e)
		{
			flexGrid1.UlozNastaveni("Vyrobni plan","FlexProSubdodavky");
		}
		/// <summary>
		/// For a date column, clamps the picker's value to the selected objekt's range in the
		/// Stavba view, otherwise the stavba's. For example, a range from 1 March to 30 June turns
		/// 15 February into 1 March. editSub is set only if the result differs from the row's
		/// stored date.
		/// </summary>
		private void flexGrid1_ValidateEdit(object sender, ValidateEditEventArgs e)
		{
			e.Cancel = false;
			GlobalObj.NodeDataSubd info = flexGrid1.Rows[e.Row].UserData as GlobalObj.NodeDataSubd;
			
			if (e.Col == flexGrid1.Cols["zahajeni"].Index || e.Col == flexGrid1.Cols["dokonceni"].Index)
			{
                DateTime miniDate = (flexGrid1.Editor as System.Windows.Forms.DateTimePicker).Value;
				DateTime zahajeni;
				DateTime dokonceni;
				if (GlobalObj.typZobrazeni == GlobalObj.TypZobrazeni.Stavba)
				{
					zahajeni = ((GlobalObj.NodeDataObjekt)GlobalObj.selectedObjekt.uzel.Tag).zahajeni;
					dokonceni = ((GlobalObj.NodeDataObjekt)GlobalObj.selectedObjekt.uzel.Tag).dokonceni;
				}
				else 
				{
					zahajeni = ((GlobalObj.NodeDataStavba)GlobalObj.selectedStavba.uzel.Tag).zahajeni;
					dokonceni = ((GlobalObj.NodeDataStavba)GlobalObj.selectedStavba.uzel.Tag).dokonceni;
				}

				if (miniDate < zahajeni) { miniDate = zahajeni; }
				if (miniDate > dokonceni) { miniDate = dokonceni; }

				(flexGrid1.Editor as System.Windows.Forms.DateTimePicker).Value = miniDate;

                if (e.Col == flexGrid1.Cols["zahajeni"].Index && info.Zahajeni.Equals(miniDate) == false)
                {
                    editSub = true;
                }
                else if (e.Col == flexGrid1.Cols["dokonceni"].Index && info.Dokonceni.Equals(miniDate) == false)
                {
                    editSub = true;
                }
			}
            else if (e.Col == flexGrid1.Cols["nc"].Index)
            {
                // For nc, the editor text is parsed and reformatted, and editSub is set only when
                // the number differs from the row's nc.
                decimal jc = (decimal)GlobalObj.FormatujTextNaDouble(flexGrid1.Editor.Text);
                flexGrid1.Editor.Text = GlobalObj.FormatujCisloNaText((double)jc, 2, true);
                if (info.nc != jc) editSub = true;
            }
		}
		/// <summary>
		/// When the row changes while a save is pending, saveData(true) asks the user, and a false
		/// result cancels the move. After a successful save the grid has been rebuilt and indices
		/// have shifted. The target row is therefore found again by its keys, read before saving,
		/// and selected directly, and the original change is cancelled. If no row matches, the move
		/// continues with the original index.
		/// </summary>
		private void flexGrid1_BeforeRowColChange(object sender, RangeEventArgs e)
		{
			if (e.NewRange.r1 != e.OldRange.r1)
			{
				if (novySub || editSub)
				{
                    GlobalObj.NodeDataSubd info = flexGrid1.Rows[e.NewRange.r1].UserData as GlobalObj.NodeDataSubd;
					e.Cancel = !saveData(true);
					if (!e.Cancel)
					{
						for (int i = 1; i < flexGrid1.Rows.Count; i++)
						{
                            GlobalObj.NodeDataSubd infoNew = flexGrid1.Rows[i].UserData as GlobalObj.NodeDataSubd;
							if (info.k_typ_pkv == infoNew.k_typ_pkv && info.typUzluDetail == infoNew.typUzluDetail && info.k_dodavatel == infoNew.k_dodavatel)
							{
								flexGrid1.Select(i, e.NewRange.c1);
								e.Cancel = true;
								return;
							}
						}
					}
				}
			}
		}
		private void flexGrid1_CellChanged(object sender, RowColEventArgs e)
		{
		}
		/// <summary>
		/// Shows a tooltip for the cell under the pointer. nc has texts for rows 1 to 3, cena for
		/// rows 1 and 2, and cerpano for any data row. Everywhere else all of the shared toolTip's
		/// texts are removed.
		/// </summary>
		private void flexGrid1_MouseMove(object sender, MouseEventArgs e)
		{
			flexGrid1.HitTest(e.X, e.Y);
			int col = (flexGrid1.HitTest(e.X, e.Y)).Column;
			int row = (flexGrid1.HitTest(e.X, e.Y)).Row;
			string hint = string.Empty;
			if (col >= 0 && col < flexGrid1.Cols.Count && row > 0 && row < flexGrid1.Rows.Count)
			{
				switch (flexGrid1.Cols[col].Name)
				{
					case "nc":
						switch (row)
						{
							case 1: hint = AspeClient.modulVyrobniPlan.StringResource.GetString("strCelkNaklady");
								break;
							case 2: hint = AspeClient.modulVyrobniPlan.StringResource.GetString("strNakladyVV");
								break;
							case 3: hint = AspeClient.modulVyrobniPlan.StringResource.GetString("strNakladyNaSubd");
								break;
						}
						break;
					case "cena":
						switch (row)
						{
							case 1: hint = AspeClient.modulVyrobniPlan.StringResource.GetString("strCelkovaOC");
								break;
							case 2: hint = AspeClient.modulVyrobniPlan.StringResource.GetString("strCistyVykon");
								break;
						}
						break;
					case "cerpano":
						hint = AspeClient.modulVyrobniPlan.StringResource.GetString("strJizCerpano");
						break;
				}
			}

			if (hint.Equals(string.Empty))
			{
				toolTip.RemoveAll();
				return;
			}

			toolTip.SetToolTip(flexGrid1, hint);
		}
		/// <summary>
		/// Adds an unsaved supplier row straight below the group row of the menu, one level deeper
		/// and with the group's icon. It starts with nc 0 and dates taken from the selected objekt
		/// in the Stavba view, otherwise from the stavba. The row then opens in the lookup editor
		/// with its dialog.
		/// </summary>
		private void mcmdAddDodavatel_Click(object sender, System.EventArgs e)
		{
			GlobalObj.NodeDataSubd info = ((MenuCommand)sender).Tag as GlobalObj.NodeDataSubd;

			GlobalObj.NodeDataSubd infInternal = flexGrid1.Rows[iIndexRowAktualMenu].UserData as GlobalObj.NodeDataSubd;

			GlobalObj.NodeDataSubd infoNew = new GlobalObj.NodeDataSubd(
				(info.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.Interni
				? GlobalObj.Typ_Uzlu_Detail.InterniSubd
				: GlobalObj.Typ_Uzlu_Detail.ExterniSubd), -1, infInternal.k_typ_pkv, 0, 0, 0, "");

			iIndexZalozenehoRow = iIndexRowAktualMenu + 1;

			// InsertNode is used inside the grid. When the group is the last row, a plain row is
			// appended and turned into a node.
			if ((iIndexRowAktualMenu + 1) != flexGrid1.Rows.Count)
			{
				Node nod = flexGrid1.Rows.InsertNode(iIndexRowAktualMenu + 1,
					flexGrid1.Rows[iIndexRowAktualMenu].Node.Level + 1);

				((RowCol)nod.Row).UserData = infoNew;

				nod.Image = flexGrid1.Rows[iIndexRowAktualMenu].Node.Image;
			}
			else
			{
				Row ra = flexGrid1.Rows.Add();

				((RowCol)ra).UserData = infoNew;
				ra.IsNode = true;
				ra.Node.Level = flexGrid1.Rows[iIndexRowAktualMenu].Node.Level + 1;
				ra.Node.Image = flexGrid1.Rows[iIndexRowAktualMenu].Node.Image;
			}
			flexGrid1[iIndexZalozenehoRow, "dodavatel"] = "";
			flexGrid1[iIndexZalozenehoRow, "nc"] = GlobalObj.FormatujCisloNaText((double)infoNew.nc, 2, true);
			
			if (GlobalObj.typZobrazeni == GlobalObj.TypZobrazeni.Stavba)
			{
				infoNew.Zahajeni = ((GlobalObj.NodeDataObjekt)GlobalObj.selectedObjekt.uzel.Tag).zahajeni;
				infoNew.Dokonceni = ((GlobalObj.NodeDataObjekt)GlobalObj.selectedObjekt.uzel.Tag).dokonceni;
			}
			else
			{
				infoNew.Zahajeni = ((GlobalObj.NodeDataStavba)GlobalObj.selectedStavba.uzel.Tag).zahajeni;
				infoNew.Dokonceni = ((GlobalObj.NodeDataStavba)GlobalObj.selectedStavba.uzel.Tag).dokonceni;
			}
			flexGrid1[iIndexZalozenehoRow, "zahajeni"] = infoNew.Zahajeni;
			flexGrid1[iIndexZalozenehoRow, "dokonceni"] = infoNew.Dokonceni;
			
			info.procento = 0;
			flexGrid1[iIndexZalozenehoRow, "procento"] = GlobalObj.FormatujCisloNaText(info.procento, 2, true);
			
			obarvitFlexiKV();

			if (info.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.InterniSubd)
			{
				if (_myEditor.typCiselniku != AspeClient.modulCiselniky.TypCiselnika.InterniSubdodavatel)
					_myEditor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.InterniSubdodavatel;
			}
			else
			{
				if (_myEditor.typCiselniku != AspeClient.modulCiselniky.TypCiselnika.ExterniSubdodavatel)
					_myEditor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.ExterniSubdodavatel;
			}

			// The row is selected before novySub is set, so this move still checks only edits that
			// were pending before. Once the flag is set, leaving the new row asks whether to save
			// it.
			flexGrid1.Select(iIndexZalozenehoRow, 0);
			flexGrid1.Select();
			flexGrid1.Focus();
			novySub = true;
			vyvolejDialog = true;
			flexGrid1.StartEditing(iIndexZalozenehoRow, 0);

			// Points the menu row at the new row so that the delete command removes it while it is
			// unsaved.
			iIndexRowAktualMenu = iIndexZalozenehoRow;
		}
		/// <summary>
		/// Reopens the lookup editor with its dialog on the clicked supplier row; a choice arrives
		/// in _myEditor_OnMHDVyberUdaje, which sets editSub.
		/// </summary>
		private void mcmdChangeDodavatel_Click(object sender, System.EventArgs e)
		{
			GlobalObj.NodeDataSubd info = ((MenuCommand)sender).Tag as GlobalObj.NodeDataSubd;

			flexGrid1.Select(iIndexRowAktualMenu, 0);
			flexGrid1.Select();
			flexGrid1.Focus();
			vyvolejDialog = true;
			flexGrid1.StartEditing(iIndexRowAktualMenu, 0);
		}
		/// <summary>
		/// Acts only on supplier rows and drops any pending edit. An unsaved new row is removed
		/// from the grid. A saved row is deleted through SmazDodavatele, using the same variant
		/// type and key rules as saveData, then the data is reloaded, the grid rebuilt and the
		/// parent group selected. In views other than Prehled and Stavba nothing is deleted.
		/// </summary>
		private void mcmdDelDodavatel_Click(object sender, System.EventArgs e)
		{
			GlobalObj.NodeDataSubd info = ((MenuCommand)sender).Tag as GlobalObj.NodeDataSubd;

			if (info.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.InterniSubd
				|| info.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.ExterniSubd)
			{
				editSub = false;
				if (novySub)
				{
					flexGrid1.Rows.Remove(iIndexRowAktualMenu);
					novySub = false;
				}
				else
				{
					// The parent's data is read before the rebuild, since the rebuild replaces all
					// rows; its k_typ_pkv then finds the group again.
					GlobalObj.NodeDataSubd infParrent = flexGrid1.Rows[iIndexRowAktualMenu].Node.GetNode(NodeTypeEnum.Parent).Row.UserData as GlobalObj.NodeDataSubd;
					int idStavba = -1;
					switch (GlobalObj.typZobrazeni)
					{
						case GlobalObj.TypZobrazeni.Prehled:
							idStavba = GlobalObj.selectedStavba.kodVarianty;
							break;
						case GlobalObj.TypZobrazeni.Stavba:
							idStavba = GlobalObj.selectedObjekt.kodObjektu;
							break;
						default:
							return;
					}

					AspeSdilene.Enums.TypCeny_Varianta typCenyVar = AspeSdilene.Enums.TypCeny_Varianta.Objektova;
					if (GlobalObj.selectedStavba.typCenyVar == GlobalObj.Zakladani_Typ_Varianta.Stavba)
						typCenyVar = AspeSdilene.Enums.TypCeny_Varianta.Stavbova;


					GlobalObj.modulVyrobniPlanI.SmazDodavatele(typCenyVar, idStavba, info.k_typ_pkv, info.k_dodavatel);
					GlobalObj.vpThread = new VPThread(new AspeClient.modulAspe.BackOperationThread.OperaceCallBack(nactiData));
					GlobalObj.vpThread.Start(AspeClient.modulVyrobniPlan.StringResource.GetString("strLoadingDataDetail"));
					GlobalObj.vpThread = null;
                    onVyberUzel = false; ZobrazAktualniData(); onVyberUzel = true;

					for (int i = 1; i < flexGrid1.Rows.Count; i++)
					{
						info = flexGrid1.Rows[i].UserData as GlobalObj.NodeDataSubd;
						if (info.k_typ_pkv == infParrent.k_typ_pkv)
						{
							if (info.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.Interni || info.typUzluDetail == GlobalObj.Typ_Uzlu_Detail.Externi)
							{
								flexGrid1.Select(i, 0);
								return;
							}
						}
					}

				}
			}
			return;
		}
		/// <summary>
		/// Lets through only the characters in alZnaky; any other key is marked handled and so
		/// never reaches the text box.
		/// </summary>
		private void _myCleanEditor_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (alZnaky.Contains(e.KeyChar)) return;
			e.Handled = true;
		}
		/// <summary>
		/// Parameters are cleared first and filled only for the internal catalogue, so the external
		/// lookup always gets null.
		/// </summary>
		private void _myEditor_OnBeforeSelectRow(object sender, AspeClient.modulCiselniky.BeforeSelectRowArgs e)
		{
            e.Param1 = null; e.Param2 = null;
			if (_myEditor.typCiselniku == AspeClient.modulCiselniky.TypCiselnika.InterniSubdodavatel)
			{ try { e.Param1 = param1; e.Param2 = param2; } catch (System.InvalidCastException) { e.Param1 = null; e.Param2 = null; } }
		}
		/// <summary>
		/// When the visible lookup holds a chosen code, it stores that code as the row's
		/// k_dodavatel and keeps the previous key in puvDodavatel. It writes the lookup text into
		/// the Dodavatel cell and marks the row as edited.
		/// </summary>
		private void _myEditor_OnMHDVyberUdaje(object zdroj, bool Changed)
		{
			if (_myEditor != null && _myEditor.Visible && _myEditor.likeTextBox.KodX != DBNull.Value)
			{
				GlobalObj.NodeDataSubd info = flexGrid1.Rows[_myEditor._InitRow].UserData as GlobalObj.NodeDataSubd;
				puvDodavatel = info.k_dodavatel;
				info.k_dodavatel = (int)_myEditor.likeTextBox.KodX;

				string popis = "";
				popis = _myEditor.likeTextBox.Text.Trim();

				flexGrid1[_myEditor._InitRow, (int)sloupceFlexSubd.Dodavatel] = popis;
				editSub = true;
			}
		}
		#endregion
	}
}
