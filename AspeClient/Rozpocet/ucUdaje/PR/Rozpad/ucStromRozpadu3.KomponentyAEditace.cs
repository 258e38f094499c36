/*
 * Edits a tree-shaped breakdown in a C1FlexGrid whose rows each carry their backing DataRow in
 * UserData, with a toolbar, context menus and an icon list loaded from a codebook. After a cell
 * edit, flex1_AfterEdit writes the cleaned value into that DataRow and hands the row and column to
 * AktualizujPodleZmenenychUdajuVRozpadu. That method runs the recalculations or code lookups that
 * belong to the column. The same dispatch can also be driven by an AkceKalkulaciArg that gives a
 * row number and a column name. Norm, quantity and price logic reads shared state from
 * Aktualni.PolRozp and the _prebiratNormuProVK flag.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Text;
using C1.Win.C1FlexGrid;
using AspeClient;
using AspeClient.Tools;
using AspeClient.modulCiselniky;
using AspeSdilene;
using System.Resources;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AspeClient.Rozpocet.ucUdaje.PR.Rozpad
{
	/// <summary>
	/// jak LV
	/// </summary>
	public partial class ucStromRozpadu3 : System.Windows.Forms.UserControl
    {        
		// prvky, které InitializeComponent zakládá; jejich deklarace v kódu chyběly
		private System.ComponentModel.Container components;
		private System.Windows.Forms.ContextMenu contextMenuIkonyNovy;
		private System.Windows.Forms.ContextMenu contextMenuNaPravejButton;
		private C1.Win.C1FlexGrid.C1FlexGrid flex1;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.ImageList imageListProFlexiGrid;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItemNova;
		private System.Windows.Forms.MenuItem menuItemNovaKoren;
		private System.Windows.Forms.MenuItem menuItemZrusit;
		private System.Windows.Forms.ToolBarButton tbCopy;
		private System.Windows.Forms.ToolBarButton tbbDelete;
		private System.Windows.Forms.ToolBarButton tbbNew;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.Windows.Forms.ToolBarButton toolBarButtonS;
		private System.Windows.Forms.ToolTip toolTip1;

		/// <summary>
		/// Column 0 of flex1 holds the tree and cells are owner-drawn. The "new" toolbar button
		/// drops down contextMenuIkonyNovy, whose two items share their Click handlers with
		/// menuItem3 and menuItem1 of the right-click menu. The other buttons carry Tag strings
		/// ("copy", "del", "1" to "4"), and the four numbered toggle buttons start pushed.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStromRozpadu3));
			this.imageListProFlexiGrid = new System.Windows.Forms.ImageList(this.components);
			this.flex1 = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.contextMenuNaPravejButton = new System.Windows.Forms.ContextMenu();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItemZrusit = new System.Windows.Forms.MenuItem();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.tbbNew = new System.Windows.Forms.ToolBarButton();
			this.contextMenuIkonyNovy = new System.Windows.Forms.ContextMenu();
			this.menuItemNovaKoren = new System.Windows.Forms.MenuItem();
			this.menuItemNova = new System.Windows.Forms.MenuItem();
			this.tbCopy = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonS = new System.Windows.Forms.ToolBarButton();
			this.tbbDelete = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.flex1)).BeginInit();
			this.SuspendLayout();
			// 
			// imageListProFlexiGrid
			// 
			this.imageListProFlexiGrid.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources(this.imageListProFlexiGrid, "imageListProFlexiGrid");
			this.imageListProFlexiGrid.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// flex1
			// 
			resources.ApplyResources(this.flex1, "flex1");
			this.flex1.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.flex1.AutoResize = false;
			this.flex1.BackColor = System.Drawing.SystemColors.Window;
			this.flex1.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.flex1.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Inset;
			this.flex1.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveDown;
			this.flex1.Name = "flex1";
			this.flex1.Rows.Count = 1;
			this.flex1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
			this.flex1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
			this.flex1.ShowCursor = true;
			this.flex1.ShowErrors = true;
			this.flex1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flex1.Styles"));
			this.toolTip1.SetToolTip(this.flex1, resources.GetString("flex1.ToolTip"));
			this.flex1.Tree.Column = 0;
			this.flex1.Tree.Indent = 14;
			this.flex1.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.SimpleLeaf;
			this.flex1.BeforeDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.flex1_BeforeDragColumn);
			this.flex1.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.flex1_AfterDragColumn);
			this.flex1.SelChange += new System.EventHandler(this.flex1_SelChange);
			this.flex1.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex1_BeforeEdit);
			this.flex1.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex1_AfterEdit);
			this.flex1.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this._flex_CellButtonClick);
			this.flex1.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex1_SetupEditor);
			this.flex1.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.flex1_ValidateEdit);
			this.flex1.AfterCollapse += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex1_AfterCollapse);
			this.flex1.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.flex1_OwnerDrawCell);
			this.flex1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.flex1_KeyDown);
			this.flex1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.flex1_MouseDown);
			this.flex1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.flex1_MouseMove);
			// 
			// contextMenuNaPravejButton
			// 
			this.contextMenuNaPravejButton.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									   this.menuItem3,
																									   this.menuItem1,
																									   this.menuItem2,
																									   this.menuItem4,
																									   this.menuItemZrusit});
			resources.ApplyResources(this.contextMenuNaPravejButton, "contextMenuNaPravejButton");
			// 
			// menuItem3
			// 
			resources.ApplyResources(this.menuItem3, "menuItem3");
			this.menuItem3.Index = 0;
			this.menuItem3.Click += new System.EventHandler(this.menuItemNovejRoot_Click);
			// 
			// menuItem1
			// 
			resources.ApplyResources(this.menuItem1, "menuItem1");
			this.menuItem1.Index = 1;
			this.menuItem1.Click += new System.EventHandler(this.menuItemPodrizena_Click);
			// 
			// menuItem2
			// 
			resources.ApplyResources(this.menuItem2, "menuItem2");
			this.menuItem2.Index = 2;
			this.menuItem2.Click += new System.EventHandler(this.menuItemMazani_Click);
			// 
			// menuItem4
			// 
			resources.ApplyResources(this.menuItem4, "menuItem4");
			this.menuItem4.Index = 3;
			// 
			// menuItemZrusit
			// 
			resources.ApplyResources(this.menuItemZrusit, "menuItemZrusit");
			this.menuItemZrusit.Index = 4;
			this.menuItemZrusit.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// toolBar1
			// 
			resources.ApplyResources(this.toolBar1, "toolBar1");
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.tbbNew,
																						this.tbCopy,
																						this.toolBarButtonS,
																						this.tbbDelete,
																						this.toolBarButton7,
																						this.toolBarButton1,
																						this.toolBarButton2,
																						this.toolBarButton3,
																						this.toolBarButton4});
			this.toolBar1.ImageList = this.imageList2;
			this.toolBar1.Name = "toolBar1";
			this.toolTip1.SetToolTip(this.toolBar1, resources.GetString("toolBar1.ToolTip"));
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// tbbNew
			// 
			this.tbbNew.DropDownMenu = this.contextMenuIkonyNovy;
			resources.ApplyResources(this.tbbNew, "tbbNew");
			this.tbbNew.Name = "tbbNew";
			this.tbbNew.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tbbNew.Tag = "new";
			// 
			// contextMenuIkonyNovy
			// 
			this.contextMenuIkonyNovy.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								  this.menuItemNovaKoren,
																								  this.menuItemNova});
			resources.ApplyResources(this.contextMenuIkonyNovy, "contextMenuIkonyNovy");
			// 
			// menuItemNovaKoren
			// 
			resources.ApplyResources(this.menuItemNovaKoren, "menuItemNovaKoren");
			this.menuItemNovaKoren.Index = 0;
			this.menuItemNovaKoren.MergeType = System.Windows.Forms.MenuMerge.Replace;
			this.menuItemNovaKoren.Click += new System.EventHandler(this.menuItemNovejRoot_Click);
			// 
			// menuItemNova
			// 
			resources.ApplyResources(this.menuItemNova, "menuItemNova");
			this.menuItemNova.Index = 1;
			this.menuItemNova.Click += new System.EventHandler(this.menuItemPodrizena_Click);
			// 
			// tbCopy
			// 
			resources.ApplyResources(this.tbCopy, "tbCopy");
			this.tbCopy.Name = "tbCopy";
			this.tbCopy.Tag = "copy";
			// 
			// toolBarButtonS
			// 
			resources.ApplyResources(this.toolBarButtonS, "toolBarButtonS");
			this.toolBarButtonS.Name = "toolBarButtonS";
			this.toolBarButtonS.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbDelete
			// 
			resources.ApplyResources(this.tbbDelete, "tbbDelete");
			this.tbbDelete.Name = "tbbDelete";
			this.tbbDelete.Tag = "del";
			// 
			// toolBarButton7
			// 
			resources.ApplyResources(this.toolBarButton7, "toolBarButton7");
			this.toolBarButton7.Name = "toolBarButton7";
			this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton1
			// 
			resources.ApplyResources(this.toolBarButton1, "toolBarButton1");
			this.toolBarButton1.Name = "toolBarButton1";
			this.toolBarButton1.Pushed = true;
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButton1.Tag = "1";
			// 
			// toolBarButton2
			// 
			resources.ApplyResources(this.toolBarButton2, "toolBarButton2");
			this.toolBarButton2.Name = "toolBarButton2";
			this.toolBarButton2.Pushed = true;
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButton2.Tag = "2";
			// 
			// toolBarButton3
			// 
			resources.ApplyResources(this.toolBarButton3, "toolBarButton3");
			this.toolBarButton3.Name = "toolBarButton3";
			this.toolBarButton3.Pushed = true;
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButton3.Tag = "3";
			// 
			// toolBarButton4
			// 
			resources.ApplyResources(this.toolBarButton4, "toolBarButton4");
			this.toolBarButton4.Name = "toolBarButton4";
			this.toolBarButton4.Pushed = true;
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButton4.Tag = "4";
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
			this.imageList2.Images.SetKeyName(5, "aspe-ikony_11.png");
			this.imageList2.Images.SetKeyName(6, "aspe-ikony_13.png");
			this.imageList2.Images.SetKeyName(7, "");
			this.imageList2.Images.SetKeyName(8, "");
			this.imageList2.Images.SetKeyName(9, "");
			this.imageList2.Images.SetKeyName(10, "");
			this.imageList2.Images.SetKeyName(11, "aspe-ikony_14.png");
			// 
			// ucStromRozpadu3
			// 
			resources.ApplyResources(this, "$this");
			this.ContextMenu = this.contextMenuNaPravejButton;
			this.Controls.Add(this.flex1);
			this.Controls.Add(this.toolBar1);
			this.Name = "ucStromRozpadu3";
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			((System.ComponentModel.ISupportInitialize)(this.flex1)).EndInit();
			this.ResumeLayout(false);
		}
		/// <summary>
		/// jak LV
		/// </summary>
		public ArrayList ImgIndexes
		{
			get{return m_ImgIndexes;}
			set
			{
				// Only the reference is stored; the list is not copied, so later changes to the
				// caller's list show through ImgIndexes.
				if(m_ImgIndexes != value)
				{
					m_ImgIndexes=value;
				}
			}
		}
		/// <summary>
		/// jak LV
		/// </summary>
		/// <param name="_modulCiselnik"></param>
		public void NaplnImageListZDb(AspeServer.Interface.ImodulCiselnik _modulCiselnik)
		{
			// For every distinct k_ikona value of the codebook, the image is fetched and added to
			// a fresh ImageList, and its key goes at the same position. For example, with keys 3,
			// 7 and 9 where 7 has no image, ImgIndexes becomes [3, 9] and image index 1 holds key
			// 9.
			ArrayList distinctIkonyTabulkyCiselniku = null;
			ImageList imagelist = new ImageList();
			distinctIkonyTabulkyCiselniku = _modulCiselnik.VratPoleDistinctHodnot("k_ikona");
			
			ArrayList pridaneIkony = new ArrayList();
			int indexV_c_ikony=0;
			foreach (Object obi in distinctIkonyTabulkyCiselniku)
			{
				indexV_c_ikony=((int)obi);
				// Icons that are missing or fail to load are skipped, and so is their key, so
				// ImgIndexes stays aligned with the image list.
				try
				{
					Bitmap b = (Bitmap)SdileneObjekty.VratImage(indexV_c_ikony);
					if(b!=null)
					{
						imagelist.Images.Add(b);
						pridaneIkony.Add(obi);
					}
				}
				catch{;}
			}
			// ImgIndexes keeps only the icon keys whose image was added.
			ImgIndexes = pridaneIkony;
			// Only the field is replaced; nothing here attaches the new list to flex1 or the
			// toolbar.
			this.imageListProFlexiGrid=imagelist;
		}
		
		private void flex1_ValidateEdit(object sender, C1.Win.C1FlexGrid.ValidateEditEventArgs e)
		{
		}
		private void flex1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
            if (ReadOnly) return;
			
			// Only columns without a ComboList are written back and recalculated here.
			if(flex1.Cols[e.Col].ComboList.Length == 0)
			{
				DataRow o_dataRow = (DataRow)flex1.Rows[e.Row].UserData;
				
				// An emptied cell becomes DBNull in the DataRow, and the dispatch below still runs
				// for it.
				if(flex1[e.Row,e.Col] == null)
				{
					o_dataRow[flex1.Cols[e.Col].Name]=DBNull.Value;
				}
				else
				{
					switch(flex1.Cols[e.Col].Name)
					{
						case "znacka":
							// Split with a limit of 2 cuts only at the first dot, so "ABC.12.5"
							// gives znacka "ABC" and varianta "12.5", which is then cut to "12.".
							string[] znackaVariaPOLE=flex1[e.Row,e.Col].ToString().Split(new char[]{'.'},2);
							switch(znackaVariaPOLE.Length)
							{
								case 1:
									if(znackaVariaPOLE[0].Length>15)//d_rozp.znacka   varchar (15) 
									{
										znackaVariaPOLE[0]=znackaVariaPOLE[0].Substring(0,15);//15 znaku
									}
									o_dataRow["znacka"]=znackaVariaPOLE[0];
									// Input without a dot clears any earlier varianta.
									o_dataRow["varianta"]=DBNull.Value;
									break;
								case 2:
									if(znackaVariaPOLE[0].Length>15)//d_rozp.znacka   varchar (15) 
									{
										znackaVariaPOLE[0]=znackaVariaPOLE[0].Substring(0,15);//15 znaku
									}
									if(znackaVariaPOLE[1].Length>3)
									{
										znackaVariaPOLE[1]=znackaVariaPOLE[1].Substring(0,3);
									}
									o_dataRow["znacka"]=znackaVariaPOLE[0];
									o_dataRow["varianta"]=znackaVariaPOLE[1];
									break;
								default:
									if(flex1[e.Row,e.Col].ToString().Length>15)//d_rozp.znacka   varchar (15) 
									{
										flex1[e.Row,e.Col]=flex1[e.Row,e.Col].ToString().Substring(0,15);//15 znaku
									}
									o_dataRow[flex1.Cols[e.Col].Name]=flex1[e.Row,e.Col];
									break;
							}

                            AutomatickePretahovaniZDZ(o_dataRow, null);

							break;
						case "nazev":
							if(flex1[e.Row,e.Col].ToString().Length>200)
							{
								flex1[e.Row,e.Col]=flex1[e.Row,e.Col].ToString().Substring(0,200);
							}
							o_dataRow[flex1.Cols[e.Col].Name]=flex1[e.Row,e.Col];
							break;

						// For the total price, the unit price is derived backwards as total
						// divided by quantity.
						case "nonDB_Cena_Celkem":
							PrepocetMnozstvi_x_JC(e.Row);
							e.Cancel=true;
							try
							{
								// When the stored total is empty, quantity is set to 1.0 (10 with
								// scale 1). A total of 250 then gives jc = 250 / 1.0 = 250.
								if (o_dataRow["cena-celkem"]==DBNull.Value)
                                {
                                    o_dataRow["mnozstvi"]=flex1[e.Row, "mnozstvi"] = new decimal(10, 0, 0, false, 1);
                                }
								o_dataRow["jc"]=flex1[e.Row, "jc"] 
									= (decimal)flex1[e.Row, "nonDB_Cena_Celkem"] / (decimal)flex1[e.Row, "mnozstvi"];
							}
							catch(System.InvalidCastException)
							{
								// A non-decimal cell, such as an empty quantity, or a zero
								// quantity sets only the grid's jc to 0.0. The DataRow's jc is
								// left as it was.
								flex1[e.Row, "jc"] = new decimal(0,0,0,false,1);
							}
							catch(System.DivideByZeroException)
							{
								flex1[e.Row, "jc"] = new decimal(0, 0, 0, false, 1);
							}
							break;
						
						case "jc":
							o_dataRow[flex1.Cols[e.Col].Name]=flex1[e.Row,e.Col];
							// A hand-entered unit price is also kept in jc_puv.
							o_dataRow["jc_puv"]=o_dataRow["jc"];
							break;

						default:
							o_dataRow[flex1.Cols[e.Col].Name]=flex1[e.Row,e.Col];
							break;
					}
                }

                // The row and column come from the grid event itself, so no explicit row or column
                // is passed.
                AktualizujPodleZmenenychUdajuVRozpadu(e, -1, "");
			}

			
		}

        private void PreberNormuProVykonKalkulaci(int radek)
        {
            DataRow dr = (DataRow)flex1.Rows[radek].UserData;
            // Applies only to rows whose typ_vykon is 1, and only when the first r_polozky row has
            // a productivity that is neither null nor zero. Decimal equality compares value, so 0
            // at any scale counts as zero.
            if ((dr["typ_vykon"] != DBNull.Value) && (((byte)dr["typ_vykon"]) == (byte)1) && (dr != null) 
                && (dr.RowState != DataRowState.Deleted)
                && (Aktualni.PolRozp.VetaDS.Tables["r_polozky"].Rows[0]["produktivita"] != DBNull.Value)
                && (!object.Equals(Aktualni.PolRozp.VetaDS.Tables["r_polozky"].Rows[0]["produktivita"], new decimal(0, 0, 0, false, 1))))
            {
                // The flag set through PrebiratNormuProVK decides whether the norm takes that
                // productivity or is reset to zero.
                if (_prebiratNormuProVK)
                    flex1[flex1.Row, "norma"] = dr["norma"] = Aktualni.PolRozp.VetaDS.Tables["r_polozky"].Rows[0]["produktivita"];
                else
                    flex1[flex1.Row, "norma"] = dr["norma"] = decimal.Zero;
            }
        }
        /// <summary>
        /// Ridi jestli se prebira produktivita a je na vykon kalkulacich z REALIZACE EP
        /// </summary>
        public bool PrebiratNormuProVK
        {
            // Write-only; the value is read by PreberNormuProVykonKalkulaci.
            set
            {
                _prebiratNormuProVK = value;
            }
        }

        /// <summary>
        /// Aktualizuje podle v eventu zmenenych udaju. Pokud tam je zmenena hodnota v typ_vykon(vykon kalkulace), tak zkopiruje normu z r_polozky do d_rozp
        /// Pokud je v eventu zmena v "faktor" nebo v "norma"(dolu), tak prepocita mnozstvi v d_rozp - v rodicovskem zaznamu. Taky v eventu muze byt zmena udaje v mnozstvi nebo v jc, nebo v nonDb_Cena_Celkem.
        /// </summary>
        /// <param name="_e">RowColEventArgs z C1FlexGridu, nebo AkceKalkulaciArg</param>
        private void AktualizujPodleZmenenychUdajuVRozpadu(System.EventArgs _e, int _radek, string _sloupec)
        {
            int rowEventove;
            int colEventove;

            // Grid events supply row and column directly. An AkceKalkulaciArg needs an existing
            // column name and a row of 0 or more; otherwise the method returns without setting
            // PovedloSe.
            if (_e is RowColEventArgs)
            {
                RowColEventArgs rowColEventArgs = _e as RowColEventArgs;
                rowEventove = rowColEventArgs.Row;
                colEventove = rowColEventArgs.Col;
            }
            else if (_e is AkceKalkulaciArg)
            {
                if (flex1.Cols.Contains(_sloupec) && _radek >= 0)//radek muze byt -1
                {
                    rowEventove = _radek;
                    colEventove = flex1.Cols[_sloupec].Index;
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }


            switch (flex1.Cols[colEventove].Name)
            {
                // The order matters: the norm is taken over first, so the quantity recalculated
                // from factor and norm uses it. Prices are then summed, and the row weight is
                // computed before the weight total.
                case "typ_vykon":
                    PreberNormuProVykonKalkulaci(rowEventove);
                    AktualizujMnozstviPodleFactorNorma_Dolu(rowEventove);
                    this.VypocetCenZPolozekRozpadu();
                    PrepocetMnozstvi_x_Jhm(rowEventove);
                    this.ProvedSoucetHmotnosti(true);
                    break;
                case "faktor":
                case "norma":
                    AktualizujMnozstviPodleFactorNorma_Dolu(rowEventove);
                    VypocetCenZPolozekRozpadu();
                    PrepocetMnozstvi_x_Jhm(rowEventove);
                    this.ProvedSoucetHmotnosti(true);
                    break;
                // Quantity, unit price and total price affect only price, so weights are not
                // recomputed.
                case "mnozstvi":
                case "nonDB_Cena_Celkem":
                case "jc":
                    PrepocetMnozstvi_x_JC(rowEventove);
                    VypocetCenZPolozekRozpadu();
                    break;
                case "jhm2":
                case "jhm1":
                    PrepocetMnozstvi_x_Jhm(rowEventove);
                    this.ProvedSoucetHmotnosti(true);
                    break;
                // Lookup columns hold a typed mark that is resolved to a code and a full mark.
                case "k_mj-c_mj-znacka":
                    NajdiMJPodleLikeArg(rowEventove);
                    break;
                case "k_kategorie-c_kategorie-znacka":
                    NajdiKategoriiPodleLikeArg(rowEventove);
                    break;
                case "DZ":
                    NajdiDZPodleLikeArg(rowEventove);
                    break;
            }


            // Also set when the column matched no case, since the request was still handled.
            if (_e is AkceKalkulaciArg)
            {
                (_e as AkceKalkulaciArg).PovedloSe = true;
            }
        }

        /// <summary>
        /// Pokud je vyplnena ve flexu hodnota, vyhledavane podle v bunce neuplne vyplnene znacky(namapovane v db 'z_dz.d_str_dz') , pak nastavi do db_dataRow a taky ve flexu do buky odpovedajici odpovidajici hodnote v z_dz 
        /// </summary>
        /// <param name="e_row"></param>
        private void NajdiDZPodleLikeArg(int e_row)
        {
            DataRow o_dataRow = (DataRow)flex1.Rows[e_row].UserData;
            // Blank input is left untouched; no lookup and no clearing take place.
            string likeArg = o_dataRow["DZ"].ToString().Trim();
            if (likeArg.Length > 0)
            {
                //musi se hledat jen DZ(bez podstrojku, coz se pozna podle toho ze a poleni k_predch uplne chybi
                object o_knihaPolozekVRozpadu = _NajdiPodleLikeArg(likeArg, "d_str_dz", "k_predch is null");
                if (o_knihaPolozekVRozpadu != DBNull.Value && o_knihaPolozekVRozpadu != null)
                {
                    int k_dz = (int)o_knihaPolozekVRozpadu;
                    // Only the full mark text is stored in DZ, not the found key.
                    o_dataRow["DZ"] = flex1[e_row, "DZ"] = Aktualni.PolRozp.IPR.VratHodnotuZJineTabulky(k_dz, "d_str_dz", "znacka");
                }
                else//je treba smazat
                {
                    // An unmatched mark is removed from both the DataRow and the grid cell.
                    o_dataRow["DZ"] = DBNull.Value;
                    flex1[e_row, "DZ"] = null;
                }
            }
        }

        private void NajdiMJPodleLikeArg(int e_row)
        {
            DataRow o_dataRow = (DataRow)flex1.Rows[e_row].UserData;
            string likeArg = o_dataRow["k_mj-c_mj-znacka"].ToString().Trim();
            if (likeArg.Length > 0)
            {
                // An empty where string passes no extra filter to the lookup.
                object o_knihaPolozek = _NajdiPodleLikeArg(likeArg,"c_mj", "");
                if (o_knihaPolozek != DBNull.Value && o_knihaPolozek != null)
                {
                    int k_knihaPolozek = (int)o_knihaPolozek;
                    // The key and the displayed mark are updated together, so the grid shows the
                    // full mark even if the user typed only part of it.
                    o_dataRow["k_mj"] = k_knihaPolozek;
                    o_dataRow["k_mj-c_mj-znacka"] = flex1[e_row, "k_mj-c_mj-znacka"] = Aktualni.PolRozp.IPR.VratHodnotuZJineTabulky(k_knihaPolozek, "c_mj", "znacka");
                }
                else//je treba smazat
                {
                    o_dataRow["k_mj-c_mj-znacka"] = DBNull.Value;
                    flex1[e_row, "k_mj-c_mj-znacka"] = null;
                }
            }
        }

        private void NajdiKategoriiPodleLikeArg(int e_row)
        {
            DataRow o_dataRow = (DataRow)flex1.Rows[e_row].UserData;
            string likeArg = o_dataRow["k_kategorie-c_kategorie-znacka"].ToString().Trim();
            if (likeArg.Length > 0)
            {
                // Matches are limited to categories whose parent is a category listed with
                // typ_zatrideni 9.
                object o_knihaPolozek = _NajdiPodleLikeArg(likeArg, "c_kategorie", "k_predch in (select k_kategorie from c_typy_zatrideni where typ_zatrideni=9)");
                if (o_knihaPolozek != DBNull.Value && o_knihaPolozek != null)
                {
                    int k_knihaPolozek = (int)o_knihaPolozek;
                    o_dataRow["k_kategorie"] = k_knihaPolozek;
                    o_dataRow["k_kategorie-c_kategorie-znacka"] = flex1[e_row, "k_kategorie-c_kategorie-znacka"] 
                        = Aktualni.PolRozp.IPR.VratHodnotuZJineTabulky(k_knihaPolozek, "c_kategorie", "znacka");
                }
                else//je treba smazat
                {
                    o_dataRow["k_kategorie-c_kategorie-znacka"] = DBNull.Value;
                    flex1[e_row, "k_kategorie-c_kategorie-znacka"] = null;
                    // Unlike the unit lookup, a failed category lookup also clears the key.
                    o_dataRow["k_kategorie"] = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Any lookup exception is swallowed and returns null, so callers treat an error like "not
        /// found" and clear the cell.
        /// </summary>
        private object _NajdiPodleLikeArg(string likeArg, string tabname, string where)
        {
            object knihaPolozek = null;
            try
            {
                knihaPolozek = GlobalMethods.VratKodPodleSloupceSWhere(tabname, "znacka", likeArg, where);
            }
            catch (Exception)
            {
            }
            return knihaPolozek;
        }

		/// <summary>
		/// Mnozstvi agregovane(rekurzivne) sumarizovane(cyklicky)
		/// </summary>
		/// <param name="e_row_num"></param>
		/// <returns></returns>
		private object _MnozstviAgregovanePOM(int e_row_num)
		{
			object mnozstviAgregovane=DBNull.Value;
			// A child row takes its parent's nonDB_mnozstvi_celkem; a top-level row falls back to
			// the item's MnozstviVV.
			Node n2=flex1.Rows[e_row_num].Node.GetNode(NodeTypeEnum.Parent);
			if(n2!=null)
			{
				mnozstviAgregovane = ((DataRow)n2.Row.UserData)["nonDB_mnozstvi_celkem"];
			}
			else
			{
				mnozstviAgregovane=Aktualni.PolRozp.MnozstviVV;
			}
			return mnozstviAgregovane;

		}



		/// <summary>
		/// Protoze listy de facto do vypoctu ceny zadny vliv nemaji.
		/// </summary>
		/// <param name="e_row_num"></param>
		/// <returns></returns>
		private object _MnozstviAgregovane(int e_row_num)
		{
			object mnozstviAgregovane=DBNull.Value;
			// The parent's own mnozstvi is returned. A top-level row, or an index that fails this
			// check, yields 1.0, so multiplying by it leaves a value unchanged.
			if(flex1.Rows.Count >= e_row_num)
			{
				Node n2=flex1.Rows[e_row_num].Node.GetNode(NodeTypeEnum.Parent);
				if(n2!=null)
				{
					mnozstviAgregovane = ((DataRow)n2.Row.UserData)["mnozstvi"];
				}
				else
				{
					mnozstviAgregovane = 1.0m;
				}
			}
			else
			{
				mnozstviAgregovane = 1.0m;
			}
			
			return mnozstviAgregovane;

		}

	}
}
