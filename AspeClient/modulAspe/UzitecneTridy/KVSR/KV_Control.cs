/*
 * A WinForms user control, built on KVSR_Control_Skelet, shows items in FlexGrid1 and keeps their
 * price columns and formula text in step with data supplied through _allData. Prices come in
 * through AktualizujCeny, which keeps the last shown dataset in _datasetCENY and, after the first
 * full fill, rewrites only the cells whose value changed. Editing a price cell passes the new
 * value to OsetritZmenuCeny and then reloads prices the same way. BeforeEdit, StartEdit and
 * ValidateEdit decide which cells may be edited and share puvodniString, the cell text before the
 * edit. Formula text in grid column 2 is rebuilt from coefficient tables by UpdateOnlyKoef or
 * replaced through a formula dialog.
 */
namespace AspeClient.modulAspe.UzitecneTridy.KVSR
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using AspeShared.Vypocet_KVSR.KV;
	using System.Windows.Forms;
	using C1.Win.C1FlexGrid;

	public class KV_Control : KVSR_Control_Skelet
	{
		private System.Windows.Forms.ColumnHeader columnHeaderCena;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Prices last written to the grid, used as the baseline for comparison; null means the
		/// next refresh fills every price cell.
		/// </summary>
		private KV_Dataset _datasetCENY;
		/// <summary>
		/// Incoming price dataset currently being applied; it becomes the baseline once
		/// AktualizujCenyFlex has run.
		/// </summary>
		private KV_Dataset _newDatasetCENY;
		private System.Windows.Forms.TextBox tbEdit;
		public delegate void StartEdit(object sender, System.EventArgs e);
		/// <summary>
		/// Raised at the start of every grid edit, before the handler decides whether the edit is
		/// allowed.
		/// </summary>
		public event StartEdit OnStartEdit;

		public KV_Control()
		{
			InitializeComponent();
			
			// At runtime one added price column is compared per row, so AktualizujCenyFlex reads
			// only data column index 1.
			if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
				_iPocetPridanychSloupcu = 1;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KV_Control));
			this.columnHeaderCena = new System.Windows.Forms.ColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.FlexGrid1)).BeginInit();
			this.FlexGrid1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			resources.ApplyResources(this.dataGrid1, "dataGrid1");
			this.errorProvider.SetError(this.dataGrid1, resources.GetString("dataGrid1.Error"));
			this.helpProvider.SetHelpKeyword(this.dataGrid1, resources.GetString("dataGrid1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.dataGrid1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dataGrid1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.dataGrid1, resources.GetString("dataGrid1.HelpString"));
			this.errorProvider.SetIconAlignment(this.dataGrid1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dataGrid1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.dataGrid1, ((int)(resources.GetObject("dataGrid1.IconPadding"))));
			this.helpProvider.SetShowHelp(this.dataGrid1, ((bool)(resources.GetObject("dataGrid1.ShowHelp"))));
			this.toolTip.SetToolTip(this.dataGrid1, resources.GetString("dataGrid1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.dataGrid1, resources.GetString("dataGrid1.ToolTipTitle"));
			this.dataGrid1.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
			this.helpProvider.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
			this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
			this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
			this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.errorProvider.SetError(this.panel2, resources.GetString("panel2.Error"));
			this.helpProvider.SetHelpKeyword(this.panel2, resources.GetString("panel2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.panel2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel2.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.panel2, resources.GetString("panel2.HelpString"));
			this.errorProvider.SetIconAlignment(this.panel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panel2, ((int)(resources.GetObject("panel2.IconPadding"))));
			this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
			this.toolTip.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
			this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
			// 
			// splitter1
			// 
			resources.ApplyResources(this.splitter1, "splitter1");
			this.errorProvider.SetError(this.splitter1, resources.GetString("splitter1.Error"));
			this.helpProvider.SetHelpKeyword(this.splitter1, resources.GetString("splitter1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.splitter1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("splitter1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.splitter1, resources.GetString("splitter1.HelpString"));
			this.errorProvider.SetIconAlignment(this.splitter1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitter1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.splitter1, ((int)(resources.GetObject("splitter1.IconPadding"))));
			this.helpProvider.SetShowHelp(this.splitter1, ((bool)(resources.GetObject("splitter1.ShowHelp"))));
			this.toolTip.SetToolTip(this.splitter1, resources.GetString("splitter1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.splitter1, resources.GetString("splitter1.ToolTipTitle"));
			// 
			// imageListStrom
			// 
			resources.ApplyResources(this.imageListStrom, "imageListStrom");
			// 
			// imageListToolBarKoef
			// 
			resources.ApplyResources(this.imageListToolBarKoef, "imageListToolBarKoef");
			this.imageListToolBarKoef.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBarKoef.ImageStream")));
			this.imageListToolBarKoef.Images.SetKeyName(0, "aspe-ikony_11.png");
			this.imageListToolBarKoef.Images.SetKeyName(1, "aspe-ikony_13.png");
			// 
			// FlexGrid1
			// 
			resources.ApplyResources(this.FlexGrid1, "FlexGrid1");
			this.errorProvider.SetError(this.FlexGrid1, resources.GetString("FlexGrid1.Error"));
			this.helpProvider.SetHelpKeyword(this.FlexGrid1, resources.GetString("FlexGrid1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.FlexGrid1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("FlexGrid1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.FlexGrid1, resources.GetString("FlexGrid1.HelpString"));
			this.errorProvider.SetIconAlignment(this.FlexGrid1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("FlexGrid1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.FlexGrid1, ((int)(resources.GetObject("FlexGrid1.IconPadding"))));
			this.FlexGrid1.Rows.Count = 1;
			this.helpProvider.SetShowHelp(this.FlexGrid1, ((bool)(resources.GetObject("FlexGrid1.ShowHelp"))));
			this.toolTip.SetToolTip(this.FlexGrid1, resources.GetString("FlexGrid1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.FlexGrid1, resources.GetString("FlexGrid1.ToolTipTitle"));
			this.FlexGrid1.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.FlexGrid1_StartEdit);
			this.FlexGrid1.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.FlexGrid1_BeforeEdit);
			this.FlexGrid1.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.FlexGrid1_AfterEdit);
			this.FlexGrid1.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.FlexGrid1_SetupEditor);
			this.FlexGrid1.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.FlexGrid1_ValidateEdit);
			// 
			// _myEditor
			// 
			resources.ApplyResources(this._myEditor, "_myEditor");
			this.errorProvider.SetError(this._myEditor, resources.GetString("_myEditor.Error"));
			this.helpProvider.SetHelpKeyword(this._myEditor, resources.GetString("_myEditor.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this._myEditor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_myEditor.HelpNavigator"))));
			this.helpProvider.SetHelpString(this._myEditor, resources.GetString("_myEditor.HelpString"));
			this.errorProvider.SetIconAlignment(this._myEditor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_myEditor.IconAlignment"))));
			this.errorProvider.SetIconPadding(this._myEditor, ((int)(resources.GetObject("_myEditor.IconPadding"))));
			this.toolTip.SetToolTip(this._myEditor, resources.GetString("_myEditor.ToolTip"));
			this.toolTip.SetToolTipTitle(this._myEditor, resources.GetString("_myEditor.ToolTipTitle"));
			// 
			// _myCleanEditor
			// 
			resources.ApplyResources(this._myCleanEditor, "_myCleanEditor");
			this.errorProvider.SetError(this._myCleanEditor, resources.GetString("_myCleanEditor.Error"));
			this.helpProvider.SetHelpKeyword(this._myCleanEditor, resources.GetString("_myCleanEditor.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this._myCleanEditor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("_myCleanEditor.HelpNavigator"))));
			this.helpProvider.SetHelpString(this._myCleanEditor, resources.GetString("_myCleanEditor.HelpString"));
			this.errorProvider.SetIconAlignment(this._myCleanEditor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("_myCleanEditor.IconAlignment"))));
			this.errorProvider.SetIconPadding(this._myCleanEditor, ((int)(resources.GetObject("_myCleanEditor.IconPadding"))));
			this.toolTip.SetToolTip(this._myCleanEditor, resources.GetString("_myCleanEditor.ToolTip"));
			this.toolTip.SetToolTipTitle(this._myCleanEditor, resources.GetString("_myCleanEditor.ToolTipTitle"));
			// 
			// toolBar2
			// 
			resources.ApplyResources(this.toolBar2, "toolBar2");
			this.helpProvider.SetHelpKeyword(this.toolBar2, resources.GetString("toolBar2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.toolBar2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("toolBar2.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.toolBar2, resources.GetString("toolBar2.HelpString"));
			this.helpProvider.SetShowHelp(this.toolBar2, ((bool)(resources.GetObject("toolBar2.ShowHelp"))));
			this.toolTip.SetToolTip(this.toolBar2, resources.GetString("toolBar2.ToolTip"));
			this.toolTip.SetToolTipTitle(this.toolBar2, resources.GetString("toolBar2.ToolTipTitle"));
			// 
			// errorProvider
			// 
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// helpProvider
			// 
			resources.ApplyResources(this.helpProvider, "helpProvider");
			// 
			// columnHeaderCena
			// 
			resources.ApplyResources(this.columnHeaderCena, "columnHeaderCena");
			// 
			// KV_Control
			// 
			resources.ApplyResources(this, "$this");
			this.errorProvider.SetError(this, resources.GetString("$this.Error"));
			this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.Name = "KV_Control";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.FlexGrid1)).EndInit();
			this.FlexGrid1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}

		

		/// <summary>
		/// Hlavní metoda pro naplnění ovládacího prvku KVSR
		/// </summary>
		/// <param name="allData">instance, která obsahuje objekty třídy KVSR_GridEx_DataSet, KV_Dataset, CP_Dataset, CENY_Dataset. Zajišťuje komunikaci s databází</param>
		public void NactiStromFlexi(IKVSR_Control_Data allData)
		{
			base.NactiStromFlexi(allData);
		}
		
		
		/// <summary>
		/// An empty price table returns early and leaves the baseline untouched. Passing
		/// boolInicializace true drops the baseline and forces a full fill. Afterwards the new
		/// dataset becomes the baseline for the next call.
		/// </summary>
		public void AktualizujCeny(KV_Dataset datasetCENY, bool boolInicializace)
		{			
			if (datasetCENY.Tables[0].Rows.Count == 0) 
			{
				return;
			}
			_newDatasetCENY = datasetCENY;
			if (boolInicializace) 
			{
				_datasetCENY = null;
			}
			AktualizujCenyFlex();
			_datasetCENY = _newDatasetCENY;
		}

        /// <summary>
        /// Rebuilds column 2 for each grid row from 1 up; row 0 is the header. Rows whose DataRow
        /// has a null k_vzorec are left as they are.
        /// </summary>
        public void UpdateOnlyKoef(System.Data.DataSet dsSKoef)
		{
			DataView dvVzorce = new DataView(dsSKoef.Tables["r_kv_vzorce"]);
			string stringVzorec;
			int kodKvVzorce;
			int iPocet = FlexGrid1.Rows.Count;

            for (int i = 1; i < iPocet; i++)
			{
				stringVzorec = "";
				
				System.Data.DataRow drCurrent = FlexGrid1.Rows[i].UserData as System.Data.DataRow;
				if (drCurrent["k_vzorec"] != System.DBNull.Value)
				{
                    kodKvVzorce = (int)drCurrent["k_vzorec"];
					dvVzorce.RowFilter = string.Format("kod = {0}", kodKvVzorce);
					if (dvVzorce.Count > 0)
					{
                        System.Data.DataRowView drvCurr = dvVzorce[0];
                        System.Collections.Hashtable htKeyValCisla = new System.Collections.Hashtable();
						//estarvivaani hodnot koeficientu pro dany vzorec
						DataRow[] drarrKoef = dsSKoef.Tables["r_kv_koef"].Select(string.Format("k_vzorec = {0}", kodKvVzorce));
						
						for (int j = 0, iDelka = drarrKoef.Length; j < iDelka; j++)
						{
							//naplneni hashtabulky hodnotami
							try 
							{
								// A duplicate znacka for the same formula makes Hashtable.Add
								// throw. The message names the mark, the later duplicate row is
								// deleted, the first value is kept, and changes in
								// _kvsrDataset.Koeficienty are accepted.
								htKeyValCisla.Add(((string) drarrKoef[j]["znacka"]).Trim(), (decimal) drarrKoef[j]["koef"]);
							}
							catch (ArgumentException)
							{
                                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strInsertingProhibited") + ((string) drarrKoef[j]["znacka"]).Trim() + StringResource.GetString("strIsAlreadyInUse") + ((string) drarrKoef[j]["znacka"]).Trim());
								drarrKoef[j].Delete();
								
								_kvsrDataset.Koeficienty.AcceptChanges();
							}
						}
						
						stringVzorec = drvCurr["vzorec"].ToString();
						// Only in VzorecSCisly mode are the coefficient values put into the
						// formula text; otherwise the raw formula is shown.
						if (__TypEditaceVzorce == TypEdituVzorce.VzorecSCisly) 
						{
							//nahrazeni hodnot z hash tabulky v textu vzorce
							stringVzorec = EditKoefInVzorec2.VlozKoefDoVzorce(stringVzorec, htKeyValCisla);
						}
					}
					// Stays empty when no row in r_kv_vzorce has that kod.
					FlexGrid1[i, 2] = stringVzorec;
				}
			}
		}

		/// <summary>  
		/// aktualizace flex gridu s cenami
		/// </summary>
		protected void AktualizujCenyFlex()
		{
			// new poprve
			if (_datasetCENY == null) 
			{
				// First fill: the baseline is a copy of the new data passed through
				// VynulujObsahDecimalDataSetu, and NaplnCenyFlex writes all cells.
				_datasetCENY = (KV_Dataset) _newDatasetCENY.Copy();
				VynulujObsahDecimalDataSetu(_datasetCENY);
				NaplnCenyFlex();
				return;
			}
			
			//napln ceny jen tam, kde se zmenily
            System.Data.DataRow drCurrent = null;
			string stringfiltr;
			decimal cenaNova;
            System.Data.DataRow[] drarrNew = null;
            System.Data.DataRow[] drarrOld =null;

			for (int i = 1; i < FlexGrid1.Rows.Count; i++) 
			{
				drCurrent = FlexGrid1.Rows[i].UserData as System.Data.DataRow;

				stringfiltr = string.Format("kod = {0}", (int) drCurrent["kod"]);

				//najdi radek v novych a v starych datech

				drarrNew = _newDatasetCENY.Tables[0].Select(stringfiltr);
				drarrOld = _datasetCENY.Tables[0].Select(stringfiltr);
				// Items missing from either the new or the old data are skipped and keep their
				// current text.
				if (drarrNew.Length == 0 || drarrOld.Length == 0)
				{
					continue;
				}
                
				// Price columns are read by position, from 1 through _iPocetPridanychSloupcu.
				for (int j = 1; j < (1 + _iPocetPridanychSloupcu); j++)
				{
					// A DBNull price would make this cast throw.
					cenaNova = (decimal) drarrNew[0][j];
					// pokud neni stejna novy cena a cena je v novych datech a v starych a je stejna zmen ji
					if (drarrNew.Length > 0 && drarrOld.Length > 0 && cenaNova != (decimal) drarrOld[0][j]) 
					{
						// A changed value goes to cena_nova when the grid has that column,
						// otherwise to CENA. For example, old 100 and new 120 writes 120 with two
						// decimals; 100 and 100 writes nothing.
						if (FlexGrid1.Cols.Contains("cena_nova")) 
						{
							FlexGrid1[i, "cena_nova"] = GlobalObj.FormatujCisloNaText(cenaNova, 2, true);
						}
						else 
						{
							FlexGrid1[i, "CENA"] = GlobalObj.FormatujCisloNaText(cenaNova, 2, true);
						}
					}
				}
			}
		}
		/// <summary>
		///  naplni sloupec s cenami hodnotami z daneho datasetu
		/// </summary>
		protected void NaplnCenyFlex()
		{
			//protoze na zacatku neexistuje dataset s predchozimi cenami pripravi si ho
			if (_datasetCENY == null) 
			{
				_datasetCENY = (KV_Dataset) _newDatasetCENY.Copy();
				VynulujObsahDecimalDataSetu(_datasetCENY);
			}

            System.Data.DataRow drCurrent = null;
			
			string sFiltr;

			// Each grid row is looked up in the new data by kod, and every price column present in
			// both the data and the grid is written.
			for (int i = 1; i < FlexGrid1.Rows.Count; i++) 
			{
                decimal cenaNova = new decimal(), cenaOld = new decimal();
				drCurrent = FlexGrid1.Rows[i].UserData as System.Data.DataRow;
				
				sFiltr = string.Format("kod = {0}", (int) drCurrent["kod"]);

				DataRow[] drNewRow = _newDatasetCENY.Tables[0].Select(sFiltr);
							
				if (drNewRow.Length > 0)
				{
					int iSloupceCen = 0;
					//	sloupec CENA aktualni
					if(_newDatasetCENY.Tables[0].Columns.Contains("cena"))
					{
					    cenaOld = (decimal) drNewRow[0]["cena"];
						if(FlexGrid1.Cols.Contains("cena")) 
						{
							FlexGrid1[i, "CENA"] = GlobalObj.FormatujCisloNaText((double) cenaOld, 2, true);
							iSloupceCen++;
						}
					}
					//	sloupec cena_nova nova
					if(_newDatasetCENY.Tables[0].Columns.Contains("cena_nova"))
					{
						cenaNova = (decimal) drNewRow[0]["cena_nova"];
						if(FlexGrid1.Cols.Contains("cena_nova")) 
						{
                            FlexGrid1[i, "cena_nova"] = GlobalObj.FormatujCisloNaText((double)cenaNova, 2, true);
							iSloupceCen++;
						}
					}
					// When both prices were written and are equal, cena_nova is blanked, so only a
					// differing new price is shown. For example, cena 50 and cena_nova 50 leaves
					// cena_nova empty.
					if (iSloupceCen == 2 && cenaOld == cenaNova) 
					{
						FlexGrid1[i, "cena_nova"] = "";
					}

				}
			}
		}

		private void dataGrid1_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Moving the current cell reloads prices, and only changed cells are rewritten.
			AktualizujCeny(((IKV_Control_Data)_allData).VratAktualniCeny(), false);
		}
		
		#region Akce na FlexGridu
		private void FlexGrid1_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			// A read-only control cancels every edit before any other check.
			if(ReadOnly)
			{
				e.Cancel = true; 
				return;
			}
			//rutina pro nacitani 
			System.Data.DataRow drCurrent = FlexGrid1.Rows[e.Row].UserData as System.Data.DataRow;

            // The coefficient column (4 when the grid has five columns, else 3) can be edited when
            // the row's formula has exactly one coefficient row.
            if (((FlexGrid1.Cols.Count == 5 ? e.Col == 4 : e.Col == 3)) && (drCurrent["k_vzorec"] != null && drCurrent["k_vzorec"] != DBNull.Value && _kvsrDataset.Tables["Koeficienty"].Select(string.Format("k_vzorec = {0}", (int) drCurrent["k_vzorec"])).Length == 1)) 
			{
				e.Cancel = false;
				return;
			}
			// Columns below 3 are left to the grid's default behaviour.
			if (e.Col < 3)
			{
				return;
			}
			if (e.Col == 3) 
			{			
				// Column 3 is editable only when _allData allows it for this item; the current
				// text is saved for ValidateEdit to compare against.
				if (_allData.JePovolenaEditace((int) drCurrent["kod"], e.Col)) 
				{
					e.Cancel = false;
					if (FlexGrid1[e.Row, e.Col] != null)
                        puvodniString = FlexGrid1[e.Row, e.Col].ToString();
				}
			}
			else 
			{
				e.Cancel = true;
				return;
			}
		}
            


		private void FlexGrid1_ValidateEdit(object sender, C1.Win.C1FlexGrid.ValidateEditEventArgs e)
		{
            //rutina pro nacitani
			// pokud se edituje cena nebo castka nacitani probehne pokud je zjisteno, ze cena je jina. Pokud se edituji pevne koef. nebo vlastni koef. tak se nacita vzdycky protoze hodnota je v jine tabulce nez puvodni cena
			if (e.Col < 3) 
			{
				return;
			}
			e.Cancel = false;
			System.Data.DataRow drCurrent = FlexGrid1.Rows[e.Row].UserData as System.Data.DataRow; //nacteni polozky
			string stringNovaCena = FlexGrid1.Editor.Text; //nacteni nove ceny

			// Unchanged text does nothing, so leaving a price as it was does not call
			// OsetritZmenuCeny.
			if (stringNovaCena != puvodniString)
			{
				switch (e.Col)
				{
					case 3:		//	EDITACE CENY
						e.Cancel = false;
						decimal dcNovaCena = (decimal) GlobalObj.FormatujTextNaDouble(stringNovaCena);

						((IKV_Control_Data)_allData).OsetritZmenuCeny((int) drCurrent["kod"], dcNovaCena);
						// The editor text is reformatted to two decimals and prices are reloaded
						// to show the effect of the change.
						FlexGrid1.Editor.Text = GlobalObj.FormatujCisloNaText((double) dcNovaCena, 2, true);

						AktualizujCeny(((IKV_Control_Data)_allData).VratAktualniCeny(), false);
						//nacitani							
						break;
					default:	//	NENI VALIDOVANO
						e.Cancel = false;
						return;
				}
			}
		}
		private void FlexGrid1_StartEdit(object sender, RowColEventArgs e)
		{
			if (OnStartEdit != null) 
			{
				OnStartEdit(this, new EventArgs());
			}
			// When Built_inEditor is false, edits in columns above 2 go to _myCleanEditor instead
			// of the grid's own editor.
			if (!Built_inEditor)
			{
				if (e.Col > 2)
				{
					//	ATRIBUTY PRO EDITOR 
					this._myCleanEditor.TextAlign = HorizontalAlignment.Right;
					
					//rutina pro nacitani 
                    System.Data.DataRow drCurrent = FlexGrid1.Rows[e.Row].UserData as System.Data.DataRow;

					if (_allData.JePovolenaEditace((int) drCurrent["kod"], e.Col))
					{
						//		- POKUD POVOLIM NACITANI TAK NECHAM ZAPNUTY OHR
						e.Cancel = false;
						// An empty cell gives an empty original string.
						puvodniString = Convert.ToString(FlexGrid1.GetData(e.Row, e.Col));
						
				
						//rutina pro editor 
						_myCleanEditor.TextAlign = HorizontalAlignment.Right;
						
						this._myCleanEditor.Reinit(puvodniString);
						this._myCleanEditor.StartEditing(e.Row, e.Col);
						// The grid edit is cancelled after _myCleanEditor has started, so the
						// grid's own editor does not open as well.
						e.Cancel = true;
					}
				}
			}
		}

		private void FlexGrid1_AfterEdit(object sender, RowColEventArgs e)
		{

		}
		#endregion

		/// <summary>
		/// ridici metoda pro vyvolani programu pro editaci vzorcu
		/// </summary>
		protected override void VyvolaniEditoru( int r, string e)
		{
            // The dialog gets the current formula text and the coefficient table. Whatever Vzorec
            // holds after the dialog closes is written back to column 2, and the form is disposed.
            using (frmKV_Vzorec frmVzorec = new frmKV_Vzorec(_allData, _kvsrDataset, e, imageListMhd))
            {
                frmVzorec.Vzorec = FlexGrid1[r, 2].ToString();
                frmVzorec.DATA = _kvsrDataset.Tables["Koeficienty"];
                frmVzorec.ShowDialog();
                FlexGrid1[r, 2] = frmVzorec.Vzorec;
            }
		}
		/// <summary>
		/// Passing true makes the control editable; false also disables the toolbar and dataGrid1.
		/// </summary>
		public void NastavReadOnly(bool enabled)
		{
			ReadOnly = !enabled;
			toolBar2.Enabled = enabled;
			dataGrid1.ReadOnly = !enabled;
		}
		public new void Aktualizuj()
		{
			dataGrid1.Focus();
            // The Tab key moves dataGrid1's current cell, which raises CurrentCellChanged and so
            // reloads prices.
            System.Windows.Forms.SendKeys.Send("{TAB}");
		}
		#region chytre editory

		/// <summary>
		/// True keeps the grid's own editor for all columns.
		/// </summary>
		public bool Built_inEditor;

		private void FlexGrid1_SetupEditor(object sender, RowColEventArgs e)
		{
            tbEdit = this.FlexGrid1.Editor as System.Windows.Forms.TextBox;

            if (tbEdit != null)
            {
                // SetupEditor runs for every edit on a reused TextBox, so unsubscribing first
                // keeps a single handler attached.
                tbEdit.TextChanged -= new EventHandler(tbEdit_SelectedValueChanged);
                tbEdit.TextChanged += new EventHandler(tbEdit_SelectedValueChanged);
            }
		}

		private void tbEdit_SelectedValueChanged(object sender, EventArgs e)
        {
            
				int iAktualniPozice = tbEdit.SelectionStart;
				// In column 3 the text is cut to two digits after the first comma. For example,
				// "12,345" has its comma at 2 and length 6 > 5, so it becomes "12,34". Text
				// without a comma stays as typed.
				if (FlexGrid1.ColSel == 3)
                {
                    if (tbEdit.Text.Length <= (tbEdit.Text.IndexOf(',') + 3) || tbEdit.Text.IndexOf(',') == -1)
                    {
                        return;
                    }
                    // orizni
                    tbEdit.Text = tbEdit.Text.Substring(0, tbEdit.Text.IndexOf(',') + 3);
                }
				// Setting Text moves the caret, so its previous position is restored.
				tbEdit.SelectionStart = iAktualniPozice;
			
		}
		#endregion
	}
}
