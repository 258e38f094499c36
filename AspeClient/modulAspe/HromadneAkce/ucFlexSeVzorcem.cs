/*
 * Shows a tree of records from the c_kv_pkv table in a C1FlexGrid, with a second grid for the
 * coefficient rows (c_kv_koef) of the selected record. UkazDetaily is the entry point: it binds
 * the coefficient view, builds the column layout and icons once through VytvorStrom, and then
 * fills the tree recursively from the k_predch parent links. Each grid row keeps its source
 * DataRow in UserData, and each column keeps its SloupecGridu description there too, so the event
 * handlers and the configuration snapshot can go from a cell back to data and layout. ZrusStrom
 * saves the current column widths under the config key, and ReadXMLConf reads them back on the
 * next first load.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.Runtime.Serialization;

using AspeServer.Interface;
using AspeClient.Tools;

namespace AspeClient.modulAspe.HromadneAkce
{
	/// <summary>
	/// Description of ucFlexSeVzorcem.
	/// </summary>
	public class ucFlexSeVzorcem : AspeClient.Tools.AspeBaseControl
	{
		public C1.Win.C1FlexGrid.C1FlexGrid flex1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ImageList imageListProFlexiGrid;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.Panel groupBoxKoef;
		private System.Windows.Forms.DataGrid dataGridKoef;
		private AspeClient.Tools.mySplitter splitter1;
		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Data.DataView dv1;
		private System.Data.DataSet VetaDS;
		public System.Data.DataTable dt_pkv;
		/// <summary>
		/// Column descriptions (SloupecGridu) in display order; _PlnNovyRow and SynchronizujFlexSDS
		/// walk this list to map cells to DataRow fields.
		/// </summary>
		private System.Collections.ArrayList sloupce;
		/// <summary>
		/// Set after the first layout build so VytvorStrom loads icons, columns and styles only
		/// once per control instance.
		/// </summary>
		private bool layoutReaded;
		protected System.Collections.ArrayList m_ImgIndexes;
		private System.Xml.XmlDocument xmlDocConfig = new XmlDocument();
		/// <summary>
		/// Key under which the column layout is stored with Konfigurace and requested as the
		/// default XML.
		/// </summary>
		private static string config = "Cis-ImportFlexPKV230206";
		public enum AllowEditPKVEnum
		{
			/// <summary>
			/// Per-column edit permission; only the value no makes a column read-only in
			/// ReadXMLConf.
			/// </summary>
			yes = 0,
			no = 1,
			pkv = 2
		}
		[Serializable]
		public struct KonfiguraceGridu
		{
			public System.Collections.ArrayList Sloupce;
		}
		/// <summary>
		/// Serializable because an ArrayList of these is written by ZrusStrom and cast back in
		/// ReadXMLConf.
		/// </summary>
		[Serializable]
		private struct SloupecGridu
		{
			public string nazev_sloupce;
			public string id;
			public string DataType;
			public int width;
			public C1.Win.C1FlexGrid.TextAlignEnum align;
			public string format;
			public string linkedOn;
			public AllowEditPKVEnum allowEdit;
		}

		public ucFlexSeVzorcem()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region WindowsFormsDesigner
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFlexSeVzorcem));
			this.flex1 = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBoxKoef = new System.Windows.Forms.Panel();
			this.imageListProFlexiGrid = new System.Windows.Forms.ImageList(this.components);
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.dataGridKoef = new System.Windows.Forms.DataGrid();
			this.splitter1 = new AspeClient.Tools.mySplitter();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flex1)).BeginInit();
			this.panel1.SuspendLayout();
			this.groupBoxKoef.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridKoef)).BeginInit();
			this.SuspendLayout();
			// 
			// flex1
			// 
			this.flex1.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.flex1.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.flex1, "flex1");
			this.flex1.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
			this.flex1.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
			this.flex1.Name = "flex1";
			this.flex1.Rows.Count = 1;
			this.flex1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
			this.flex1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.flex1.ShowErrors = true;
			this.flex1.ShowSort = false;
			this.flex1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flex1.Styles"));
			this.toolTip.SetToolTipTitle(this.flex1, resources.GetString("flex1.ToolTipTitle"));
			this.flex1.Tree.Column = 0;
			this.flex1.Tree.Indent = 14;
			this.flex1.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Dots | C1.Win.C1FlexGrid.TreeStyleFlags.Lines | C1.Win.C1FlexGrid.TreeStyleFlags.Symbols;
			this.flex1.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex1_BeforeEdit);
			this.flex1.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex1_CellButtonClick);
			this.flex1.ComboDropDown += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex1_ComboDropDown);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.groupBoxKoef);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
			// 
			// groupBoxKoef
			// 
			this.groupBoxKoef.Controls.Add(this.dataGridKoef);
			resources.ApplyResources(this.groupBoxKoef, "groupBoxKoef");
			this.groupBoxKoef.Name = "groupBoxKoef";
			this.toolTip.SetToolTipTitle(this.groupBoxKoef, resources.GetString("groupBoxKoef.ToolTipTitle"));
			// 
			// dataGridKoef
			// 
			resources.ApplyResources(this.dataGridKoef, "dataGridKoef");
			this.dataGridKoef.CaptionVisible = false;
			this.dataGridKoef.DataMember = "";
			this.dataGridKoef.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridKoef.Name = "dataGridKoef";
			this.dataGridKoef.ReadOnly = true;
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
			this.Name = "ucFlexSeVzorcem";
			resources.ApplyResources(this, "$this");
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flex1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.groupBoxKoef.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridKoef)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public void Init(AspeServer.Interface.ImodulCiselnikKVSeznam modulCiselnikKVSeznam)
		{
			this.flex1.Visible=false;
		}


		public void UkonciEditaci()
		{
			this.flex1.FinishEditing();
			this.UkonciEditaciVGridu();
		}

		public void UkazDetaily(int KodVety, DataSet VetaDS)
		{
			// Handlers are detached while the data source and tree are rebuilt, so filling rows
			// does not fire selection or edit logic against half-built state.
			this.flex1.RowColChange -= new System.EventHandler(this.flex1_RowColChange);
			this.flex1.ValidateEdit -= new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.flex1_ValidateEdit);
			this.flex1.AfterEdit -= new C1.Win.C1FlexGrid.RowColEventHandler(this.flex1_AfterEdit);
			this.VetaDS = VetaDS;
			
			if (this.dataGridKoef.TableStyles.Count == 0)
				{
					this.VytvorStylVGriduKoef();
				}
				this.groupBoxKoef.Show();
				this.dataGridKoef.ReadOnly = false;
				// dv1 has to be assigned before VytvorStrom, which selects row 1 and calls
				// flex1_RowColChange, and that handler filters dv1.
				dv1 = VetaDS.Tables["c_kv_koef"].DefaultView;

				VytvorStrom((DataTable)VetaDS.Tables["c_kv_pkv"], false);
				
				// New coefficient rows created through the grid default their k_pkv link to the
				// record being shown.
				this.VetaDS.Tables["c_kv_koef"].Columns["k_pkv"].DefaultValue=KodVety;
				this.dataGridKoef.DataSource = dv1;
				this.VetaDS.Tables["c_kv_koef"].RowChanging += new DataRowChangeEventHandler(this.pgsCisPKV2_RowChanging);

				
				base.Show();
				this.flex1.RowColChange += new System.EventHandler(this.flex1_RowColChange);
				this.flex1.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.flex1_ValidateEdit);
				this.flex1.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex1_AfterEdit);
		}

		private void ReadXMLConf(bool defaultOnly)
		{
			XmlNodeList elemList;
			string strRetVal;
			// Local flag, separate from the field, that records whether this call obtained a
			// usable column list; the field is set unconditionally at the end.
			bool layoutReaded = false;
			Object retVal = null;
			if (!defaultOnly)
			{
				try
				{
					retVal = Konfigurace.VratKonfiguraci(config, false);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.StackTrace);
					retVal = null;
				}
			}

			if (retVal != null)
			{
				try
				{
					// The stored object is expected to be the ArrayList of SloupecGridu that
					// ZrusStrom saved; a failed cast falls back to the default XML layout.
					this.sloupce = (ArrayList)retVal;
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.StackTrace);
					retVal = null;
				}
				if (retVal != null && this.sloupce.Count > 0)
				{
					layoutReaded = true;
				}
			}
			// All existing columns are removed before either layout source is applied, so columns
			// are never appended twice.
			this.flex1.Cols.RemoveRange(0,this.flex1.Cols.Count);
			if (!layoutReaded)
			{
				// Fallback when no saved layout exists: the first grid element of the default XML
				// gives one child element per column, with name, typ, width, align, format and
				// linkedOn attributes and the caption as inner text.
				strRetVal = (string)SdileneObjekty.ModulASPESpravce.VratVychoziKonfiguraci(config);
				xmlDocConfig.LoadXml(strRetVal);

				elemList = xmlDocConfig.DocumentElement.GetElementsByTagName("grid");
				if (elemList != null)
				{
					if (elemList.Count > 0)
					{
						XmlNode xmlNodeGrid = elemList.Item(0);
						if (this.sloupce != null)
						{
							this.sloupce.Clear();
						}
						else
						{
							this.sloupce = new ArrayList();
						}

						SloupecGridu sl;
						foreach(XmlElement xmlNode in xmlNodeGrid.ChildNodes)
						{
							sl = new SloupecGridu();
							sl.id = xmlNode.Attributes["name"].Value;
							sl.DataType = xmlNode.Attributes["typ"].Value;
							sl.width = Convert.ToInt32(xmlNode.Attributes["width"].Value);
							sl.align = (C1.Win.C1FlexGrid.TextAlignEnum)Enum.Parse(typeof(C1.Win.C1FlexGrid.TextAlignEnum), xmlNode.Attributes["align"].Value);
							sl.format = xmlNode.Attributes["format"].Value;
							sl.linkedOn = xmlNode.Attributes["linkedOn"].Value;
							sl.allowEdit = AllowEditPKVEnum.yes;
							sl.nazev_sloupce = xmlNode.InnerText;
							this.sloupce.Add(sl);
						}
						layoutReaded = true;
					}
				}
			}

			if (layoutReaded)
			{
                
				this.flex1.Clear();
				int index = 0;
				foreach (SloupecGridu sl in this.sloupce)
				{
					C1.Win.C1FlexGrid.Column col = this.flex1.Cols.Add();
					// Type.GetType returns null for a name it cannot resolve, so the typ attribute
					// must be a fully qualified type name such as System.Int32.
					col.DataType = Type.GetType(sl.DataType);
					col.Name = sl.id;
					col.Caption = sl.nazev_sloupce;
					col.Width = sl.width;
					col.Format = sl.format;
					
					// A non-empty linkedOn marks a lookup column; it gets the ellipsis button, and
					// flex1_AfterEdit skips it when writing back to the DataRow.
					if (sl.linkedOn != "")
					{
						col.ComboList = "...";
						col.AllowResizing = false;
						col.AllowDragging = false;
					}
					else
					{
						col.AllowResizing = true;
					}
					// This overrides the earlier dragging setting: only columns from index 7
					// onward can be dragged, whatever their linkedOn value.
					col.AllowDragging = (index > 6);
					
					col.TextAlign = sl.align;
					col.AllowEditing = (sl.allowEdit != AllowEditPKVEnum.no);
					col.UserData = sl;
					index ++;
				}
				// Builds a data map from the byte code in hodnota to its text in popis, so
				// typ_vypoctu cells show descriptions; this needs a column named typ_vypoctu in
				// the layout.
				DataTable typyVypoctu = SdileneObjekty.ModulASPESpravce.VratSeznamVyctovychTypu("c_kv_pkv","typ_vypoctu");
				Hashtable hbps_typu = new Hashtable();
				int j = 0;
				foreach (DataRow row in typyVypoctu.Rows)
				{
					j ++;
					hbps_typu.Add(Convert.ToByte(row["hodnota"]),row["popis"]);
				}
				this.flex1.Cols["typ_vypoctu"].DataMap = hbps_typu;
			}

			this.layoutReaded = true;
			this.flex1.Rows.Count = 1;
			// The first two columns are frozen and made read-only, so they act as fixed key
			// columns while the rest scroll.
			this.flex1.Cols.Frozen = 2;
			// zafixování sloupců;
			this.flex1.Cols[0].AllowEditing = false;
			this.flex1.Cols[1].AllowEditing = false;


		}

		private ArrayList ZjistiAktualniKonfiguraciSloupcuFlexGridu()
		{
			ArrayList aktKonfSloup = new ArrayList();
			SloupecGridu sl;

			foreach (C1.Win.C1FlexGrid.Column col in flex1.Cols)
			{
				// The width is read back from the live column, so user resizing is kept; the other
				// fields are the ones stored at layout time.
				sl = (SloupecGridu)col.UserData;
				sl.width = col.Width;
				aktKonfSloup.Add(sl);
			}

			return aktKonfSloup;
		}


		public void VytvorStrom(DataTable _dt, bool defaultOnly)
		{
			this.dt_pkv = _dt;
			// Icons, layout and styles are built only on the first call; later calls only refill
			// rows from the new table.
			if (!this.layoutReaded)
			{
				ImodulCiselnik modulCiselnikK = (ImodulCiselnik)SdileneObjekty.ModulASPESpravce.VratModulCiselnikKVTypy();
				try
				{
					this.NaplnImageListZDb(modulCiselnikK);
				}
				finally
				{
					// The shared type module is released only when it was obtained, even if
					// loading the icons throws.
					if (modulCiselnikK != null)
					{
						SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikKVTypy();
					}
				}
				this.ReadXMLConf(defaultOnly);

				C1.Win.C1FlexGrid.CellStyle cs = this.flex1.Styles.Add("NeEditovatelne");
				cs.ForeColor = System.Drawing.Color.Black;
				cs.BackColor = System.Drawing.Color.LightGray;
				
				this.flex1.Styles.Add("Normalni").ForeColor = System.Drawing.Color.Black;
				this.flex1.Styles.Add("ChybnePKV").ForeColor = System.Drawing.Color.Red;
				
			}
			this.NaplnStromDaty2();
			if (this.flex1.Rows.Count > 1)
			{
				this.flex1.Row = 1;
				// Called directly because the handler is detached during UkazDetaily, so the
				// coefficient panel still follows the initial selection.
				this.flex1_RowColChange(null,null);
			}

		}


		public void ZrusStrom()
		{
			this.flex1.RowColChange -= new System.EventHandler(this.flex1_RowColChange);
			ArrayList aktKonfigurace = this.ZjistiAktualniKonfiguraciSloupcuFlexGridu();
			if (aktKonfigurace.Count > 0)
			{
				Konfigurace.ZapisKonfiguraci(config, aktKonfigurace, true);
			}

		}


		private void NaplnStromDaty2()
		{
			this.flex1.FinishEditing();
			// Drops every data row but keeps the header row, so each call rebuilds the whole tree.
			this.flex1.Rows.Count = 1;

			DataView dv = new DataView(dt_pkv);

			// Roots are rows without a parent, ordered by setrid; each root becomes a level-1 node
			// and its descendants are added below it.
			dv.RowFilter = "k_predch is null";
			dv.Sort="setrid";
			foreach (DataRowView row in dv)
			{
				C1.Win.C1FlexGrid.Row myRow = this.flex1.Rows.Add();
				myRow.IsNode=true;
				myRow.Node.Level = 1;

				C1.Win.C1FlexGrid.Node myNode = myRow.Node;
				this._PlnNovyRow(myRow,row.Row);

				VytvorPodvetve((int)row["kod"], myNode);
			}

		}


		/// <summary>
		/// Vyplní řádek daty ze záznamu
		/// </summary>
		/// <param name="row">Row</param>
		/// <param name="data">Datový řádek</param>
		private void _PlnNovyRow(C1.Win.C1FlexGrid.Row row, DataRow data)
		{
			int i = row.SafeIndex;
			
			int j = 0;

			// Only the first four configured columns are copied: after four copies j stays at 4,
			// so every later column is skipped.
			foreach (SloupecGridu sl in this.sloupce)
			{
				if (j != 4)
				{
					this.flex1[i,sl.id] = data[sl.id];
					j++;
				}
			}
			row.UserData = data;

			int ikona;
			if (this.ImgIndexes != null)
			{
				if (data["k_typ_pkv-c_kv_typy-k_ikona"] != DBNull.Value)
				{
					ikona = (int)data["k_typ_pkv-c_kv_typy-k_ikona"];
				}
				else
				{
					// Records whose type has no icon use icon 1, which NaplnImageListZDb always
					// adds to the index list.
					ikona = 1;
				}
				if (data["k_typ_pkv"] == DBNull.Value)
				{
					row.Node.Image = this.imageList2.Images[0];
				}
				else
				{
					// The icon number is turned into a position in imageListProFlexiGrid through
					// ImgIndexes; an icon number not in the list leaves the node without an image.
					int img =  this.ImgIndexes.IndexOf(ikona);
					if (img >= 0)
					{
						row.Node.Image = this.imageListProFlexiGrid.Images[img];
					}
				}					
			}
		}

		private void VytvorPodvetve(int iParent, C1.Win.C1FlexGrid.Node pNode)
		{
			DataView dv = new DataView(dt_pkv);
			
			// Children are rows whose k_predch equals the parent's kod; the recursion goes as deep
			// as the parent chain in the data.
			dv.RowFilter = "[k_predch] = " +  iParent.ToString();

			foreach (DataRowView row in dv)
			{
				C1.Win.C1FlexGrid.Node node = pNode.AddNode(C1.Win.C1FlexGrid.NodeTypeEnum.Child, "");
				this._PlnNovyRow(node.Row,row.Row);

				VytvorPodvetve((int)row.Row["kod"], node);
			}
		}

		public ArrayList ImgIndexes
		{
			get
			{
				return this.m_ImgIndexes;
			}
			set
			{
				// Assigns only when a different list reference is given.
				if (this.m_ImgIndexes != value)
				{
					this.m_ImgIndexes = value;
				}
			}
		}

		/// <summary>
		/// Naplní image list ikonami načtenými z databáze
		/// </summary>
		/// <param name="_modulCiselnik"></param>
		public void NaplnImageListZDb(ImodulCiselnik _modulCiselnik)
		{
			ArrayList indexesImg = null;
			int ikona;
			ImageList imgList = new ImageList();

			indexesImg = _modulCiselnik.VratPoleDistinctHodnot("k_ikona");
			// Icon 1 is added when missing because _PlnNovyRow uses it as the fallback for types
			// without an icon.
			if (indexesImg.IndexOf(1) < 0)
			{
				indexesImg.Add(1);
			}
			foreach (object img in indexesImg)
			{
				ikona = (int)img;
				try
				{
					Bitmap bmp = (Bitmap)SdileneObjekty.VratImage(ikona);
					if (bmp != null)
					{
						imgList.Images.Add(bmp);
					}
				}
				catch
				{
				}
			}
			this.ImgIndexes = indexesImg;
			// Replaces the designer-created image list with the one built here from the database
			// icons.
			this.imageListProFlexiGrid = imgList;
		}


		/// <param name="indexVeFlexu">Index v Flex gridu</param>
		private void SynchronizujFlexSDS(int indexVeFlexu)
		{
			System.Data.DataRow DLF;
			object oVal;
			// Copies DataRow values back into the grid cells, the reverse of _PlnNovyRow, over the
			// same first four columns.
			DLF = (System.Data.DataRow)((C1.Win.C1FlexGrid.Row)this.flex1.Rows[indexVeFlexu]).UserData;
			int i = 0;
			foreach (SloupecGridu sl in this.sloupce)
			{
				if (i != 4)
				{
					oVal = DLF[sl.id];
					this.flex1[indexVeFlexu,sl.id] = oVal;
					i ++;
				}
			}
		}

		private void pgsCisPKV2_RowChanging(object sender, System.Data.DataRowChangeEventArgs e)
		{
		}


		private void flex1_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
		}


		private void flex1_RowColChange(object sender, System.EventArgs e)
		{
			DataRow row = ((DataRow)((C1.Win.C1FlexGrid.RowCol)this.flex1.Rows[this.flex1.Row]).UserData);
			// Shows only the coefficients of the selected record, for example k_pkv=15 when that
			// row's kod is 15.
			this.dv1.RowFilter = "k_pkv=" + row["kod"];		
			
			// A calculation type of 1 shows the editable coefficient grid with a caption built
			// from the type's znacka and nazev; any other type hides the grid but keeps the panel
			// and splitter visible.
			if ((byte)row["typ_vypoctu"] == (byte)1)
			{
				this.dataGridKoef.Visible = true;
				this.groupBoxKoef.Text = StringResource.GetString("strKoeficientyPKV") 
				+ row["k_typ_pkv-c_kv_typy-znacka"].ToString().Trim() + " - " + row["k_typ_pkv-c_kv_typy-nazev"].ToString();
				this.groupBoxKoef.ForeColor = System.Drawing.Color.Black;
				this.dataGridKoef.Enabled = true;
				this.splitter1.Visible = true;
				this.panel1.Visible = true;
				this.panel1.Height = 100;
			}
			else
			{
				this.groupBoxKoef.Text = "";
				this.dataGridKoef.Enabled = false;				
				this.panel1.Visible = true;
				this.dataGridKoef.Visible = false;
				this.panel1.Height = 100;
				this.splitter1.Visible = true;
			}
		}


		private void VytvorStylVGriduKoef()
		{
			string headerName="";
			int width =0;
			this.dataGridKoef.TableStyles.Clear();
			System.Windows.Forms.DataGridTableStyle myTableStyle = new System.Windows.Forms.DataGridTableStyle();
			// The mapping name must equal the table name for the DataGrid to apply this style to
			// the bound c_kv_koef view.
			myTableStyle.MappingName = "c_kv_koef";
			
			foreach ( DataColumn col in this.VetaDS.Tables["c_kv_koef"].Columns)
			{
				// Only znacka and koef get visible columns; any other column is left out of the
				// style and so is not shown.
				switch (col.ColumnName)
				{
					case "znacka":
						headerName = StringResource.GetString("strZN");
						width = 80;
						break;
					case "koef":
						headerName = StringResource.GetString("strCoeff");
						width = 160;
						break;
					default :

						continue;
				}


				System.Windows.Forms.DataGridTextBoxColumn col1 = new System.Windows.Forms.DataGridTextBoxColumn();
				col1.MappingName = col.ColumnName;
				col1.HeaderText = headerName;
				col1.Width = width;
				col1.Alignment = HorizontalAlignment.Center;
				col1.NullText = "";
				myTableStyle.GridColumnStyles.Add(col1);
				
			}

			myTableStyle.AllowSorting = false;
			this.dataGridKoef.TableStyles.Add(myTableStyle);
		}


		private void UkonciEditaciVGridu()
		{
			int ctrlPosition;
			DataGridColumnStyle columnStyle;

			ctrlPosition = this.dataGridKoef.CurrentRowIndex;
			// Commits a pending edit in the coefficient grid; this uses TableStyles[0], so
			// VytvorStylVGriduKoef must have run first.
			columnStyle = this.dataGridKoef.TableStyles[0].GridColumnStyles[0];
			this.dataGridKoef.EndEdit(columnStyle, ctrlPosition, false);
		}

		private void flex1_ComboDropDown(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			DataRow row = ((DataRow)((C1.Win.C1FlexGrid.RowCol)this.flex1.Rows[e.Row]).UserData);
			// Rows whose calculation type is 2 cannot open the dropdown in any combo column.
			if ((byte)row["typ_vypoctu"] == (byte)2)
			{
				e.Cancel = true;
			}
		}

		private void flex1_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			// Editing is cancelled for every column after the second.
			if (e.Col >1 )
			{
				e.Cancel = true;
				return;
			}
		}

		private void flex1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{

			// Only columns 0 to 3 are written back, the same range that _PlnNovyRow fills.
			if (e.Col >= 4)
			{
				return;
			}

			string colName = this.flex1.Cols[e.Col].Name;
			// Lookup columns (those with a ComboList) are not written here; plain cells copy their
			// value into the underlying DataRow, with null stored as DBNull.
			if (this.flex1.Cols[e.Col].ComboList.Length == 0)
			{
				System.Data.DataRow DLF = (System.Data.DataRow)((C1.Win.C1FlexGrid.RowCol)this.flex1.Rows[e.Row]).UserData;
				try
				{
					if(this.flex1[e.Row,e.Col] == null)
					{	
						DLF[colName] = System.DBNull.Value;
					}
					else
					{
						DLF[colName] = this.flex1[e.Row,e.Col];
					}
				}
				catch (Exception ex)
				{
					AspeZpracovaniChyby.ZpracujChybu(this,new System.Threading.ThreadExceptionEventArgs(ex));
				}
			}

		}

		private void flex1_ValidateEdit(object sender, C1.Win.C1FlexGrid.ValidateEditEventArgs e)
		{
			if (this.flex1.Editor  != null)
			{
				System.Data.DataRow DLF = (System.Data.DataRow)((C1.Win.C1FlexGrid.RowCol)this.flex1.Rows[e.Row]).UserData;


				System.Windows.Forms.TextBox txt = this.flex1.Editor as System.Windows.Forms.TextBox;
					
				if (txt != null)
				{
					// An emptied text editor clears both the DataRow field and the cell to DBNull.
					if (txt.Text == "")
					{
						DLF[e.Col] = System.DBNull.Value;
						this.flex1[e.Row, e.Col] = System.DBNull.Value;
						e.Cancel = false;
					}
				}
				if (this.flex1.Editor is System.Windows.Forms.ComboBox)
				{
					// Picking the first combo entry is rejected: the selection moves to the second
					// entry, the cell gets its DataRow value back, and the edit is cancelled.
					if (Object.Equals((this.flex1.Editor as System.Windows.Forms.ComboBox).SelectedIndex, 0 ))
					{
						(this.flex1.Editor as System.Windows.Forms.ComboBox).SelectedIndex = 1;
						this.flex1[e.Row, e.Col] = DLF[e.Col];
						e.Cancel = true;
					}
				}
			}
		}
	}
}
