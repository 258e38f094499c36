/*
 * Shows a summary budget in a C1FlexGrid, in one of two modes chosen by Tag. In entry mode
 * ("zadavani") a top panel with two text boxes and a button is shown; in overview mode that panel
 * is hidden. Init must be called first with the owning modulSRControl: it stores the owner in
 * _hlavni, picks the key for the stored column layout and calls Init_FlexGrid. Most other methods
 * read shared state through _hlavni, such as the tree control ucStromIR1, the variant code and the
 * _invRozpocet list, and fetch data through modulSRControl.AktualniModulSR. The column layout
 * round-trips as a list of SloupecGridu objects: ulozKonfiguraci captures and writes it, and
 * nactiKonfiguraci reads it back and rebuilds the columns.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;

using System.Data;

using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.modulAspe.UzitecneTridy;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using C1.Win.C1Command;
using Excel = Microsoft.Office.Interop.Excel;
using AspeServer;

namespace AspeClient.modulSouhrnyRozpocet
{
	/// <summary>
	/// Summary description for uc_zadavani.
	/// </summary>
	public partial class uc_zadavani : AspeBaseControl, ISkeletAfter 
	{
		/// <summary>
		/// Key under which the column layout is stored; empty until Init sets it, which happens
		/// before Init_FlexGrid is called.
		/// </summary>
		string NameFileForKonfigurace = string.Empty;

		protected internal EditKoefInVzorec2 _myEditor;
        public CleanTextBoxForFlexiGrid _myCleanEditor;


		// povinne promenne
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel panel1;
		public Excel.ApplicationClass excel;
		private System.Data.DataSet skut_do;
		private System.Collections.ArrayList investori_xml = new ArrayList();
		private System.Collections.ArrayList nazvy_sloupcu;
		private System.Data.DataSet polozkyDS = new DataSet();
		private System.Data.DataSet ds_vzorce = new DataSet();
		private modulSRControl _hlavni;
		private Hashtable znackyHT = new System.Collections.Hashtable();
		private decimal stara_hodnota = 0;
		public bool AKTUALIZE_DB = false;
		public bool AKTUALIZE_SKUT = false;
		public bool AKTUALIZE_VZ = false;
		public bool AKTUALIZACE_FZ = false;
		public bool EDIT = false;

		private SaveFileDialog saveXml;
		private OpenFileDialog openXml;

		private Hashtable spocitane_znacka = new Hashtable();

		public bool first = true;

		public C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid2;
        
        /// <summary>
        /// Set true only for the duration of nactiKonfiguraci; confReadSucc records whether the
        /// last read produced a non-empty column list, and obj_konfig holds the raw object that was
        /// read.
        /// </summary>
        private bool nacitaSeKonfigurace = false;
        private bool confReadSucc = false;
        private object obj_konfig = null;

        

		/// <summary>
		/// Exclusive upper bound of the rows walked by PrepocitejZbylyPolozky.
		/// </summary>
		public int INDEX;
		private System.Windows.Forms.Panel panel2;
		private string typ_vypoctu;
		public System.Windows.Forms.TextBox textBox2;
		public System.Windows.Forms.TextBox textBox1;
		private System.Data.DataSet del_polozky = new DataSet();
		private System.Data.DataSet new_polozky = new DataSet();

		private System.Windows.Forms.ImageList imgList;
		public System.Windows.Forms.Button button1;
		private bool nepocitat_skutecnost = false;

       private  System.Collections.ArrayList indVzorce = new ArrayList();
       private  Hashtable zn_indVzorceHT = new Hashtable();

       private ArrayList odlozenyVzorec = new ArrayList();
		private int inv_so = 0;
		private int inv_ps = 0;
       private bool Zmenena_Matrice_SR = false;
       private System.Data.DataSet dsZobrazeny = new System.Data.DataSet();
       private System.Data.DataSet dsStruktura = new System.Data.DataSet();
		private int CoByloEditovano = 0;
		public string Chybicky = string.Empty;
		private string puvodniString = string.Empty;

		

		public uc_zadavani()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// InitializeComponent must run first, because both editors are given c1FlexGrid2,
			// which is null before it.
			_myEditor = new EditKoefInVzorec2(c1FlexGrid2, this);
            _myCleanEditor = new CleanTextBoxForFlexiGrid(c1FlexGrid2, this);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
        
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uc_zadavani));
            this.panel1 = new System.Windows.Forms.Panel();
            this.c1FlexGrid2 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel2 = new System.Windows.Forms.Panel();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.saveXml = new System.Windows.Forms.SaveFileDialog();
            this.openXml = new System.Windows.Forms.OpenFileDialog();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.c1FlexGrid2);
            this.panel1.Controls.Add(this.panel2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            // 
            // c1FlexGrid2
            // 
            this.c1FlexGrid2.AutoResize = false;
            this.c1FlexGrid2.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.c1FlexGrid2, "c1FlexGrid2");
            this.c1FlexGrid2.ExtendLastCol = true;
            this.c1FlexGrid2.Name = "c1FlexGrid2";
            this.c1FlexGrid2.Rows.Count = 3;
            this.c1FlexGrid2.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.c1FlexGrid2.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.c1FlexGrid2, ((bool)(resources.GetObject("c1FlexGrid2.ShowHelp"))));
            this.c1FlexGrid2.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid2.Styles"));
            this.c1FlexGrid2.Click += new System.EventHandler(this.c1FlexGrid2_Click);
            this.c1FlexGrid2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.c1FlexGrid2_KeyPress);
            this.c1FlexGrid2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.c1FlexGrid2_MouseMove_1);
            this.c1FlexGrid2.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid2_StartEdit);
            this.c1FlexGrid2.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid2_AfterEdit_1);
            this.c1FlexGrid2.AfterScroll += new C1.Win.C1FlexGrid.RangeEventHandler(this.c1FlexGrid2_AfterScroll);
            this.c1FlexGrid2.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid2_CellButtonClick);
            this.c1FlexGrid2.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.c1FlexGrid2_ValidateEdit);
            this.c1FlexGrid2.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid2_AfterResizeColumn_1);
            this.c1FlexGrid2.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid2_BeforeEdit_1);
            this.c1FlexGrid2.AfterDragColumn += new C1.Win.C1FlexGrid.DragRowColEventHandler(this.c1FlexGrid2_AfterDragColumn_1);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.textBox2);
            this.panel2.Controls.Add(this.textBox1);
            this.panel2.Controls.Add(this.button1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.ForeColor = System.Drawing.Color.Black;
            this.textBox2.Name = "textBox2";
            this.helpProvider.SetShowHelp(this.textBox2, ((bool)(resources.GetObject("textBox2.ShowHelp"))));
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.ForeColor = System.Drawing.Color.Black;
            this.textBox1.Name = "textBox1";
            this.helpProvider.SetShowHelp(this.textBox1, ((bool)(resources.GetObject("textBox1.ShowHelp"))));
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.ForeColorChanged += new System.EventHandler(this.textBox1_ForeColorChanged);
            this.textBox1.Enter += new System.EventHandler(this.textBox1_Enter);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // saveXml
            // 
            this.saveXml.DefaultExt = "xml";
            this.saveXml.FileName = ".xml";
            this.saveXml.InitialDirectory = "../";
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "check1.bmp");
            this.imgList.Images.SetKeyName(1, "check2.bmp");
            this.imgList.Images.SetKeyName(2, "check3.bmp");
            // 
            // uc_zadavani
            // 
            this.Controls.Add(this.panel1);
            this.Name = "uc_zadavani";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.uc_zadavani_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.uc_zadavani_Paint);
            this.SizeChanged += new System.EventHandler(this.uc_zadavani_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        public void Init(modulSRControl hlavni)
		{
			_hlavni = hlavni;

			// GetService returns null outside the designer, so the grid is built and _hlavni is
			// read only at run time.
			if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				// Tag must be non-null here and below; "zadavani" selects entry mode, any other
				// value selects overview mode.
				if (String.Compare(Tag.ToString(), "zadavani") == 0)
				{

                    // With TELDAREL set, a separate layout file is used, so the two settings never
                    // overwrite each other's column layout.
                    if(ModulASPESpravce.TELDAREL)
                    {
                       NameFileForKonfigurace = "ModulSRZadavaniZF";
                    }
                    else
                    {
                        NameFileForKonfigurace= "ModulSRZadavani";
                    }

                   
					this.Init_FlexGrid();
				}
				else
				{
                    if (ModulASPESpravce.TELDAREL)
                    {
                        NameFileForKonfigurace = "ModulSRPrehledZF";
                    }
                    else
                    {
                        NameFileForKonfigurace = "ModulSRPrehled";
                    }

					this.Init_FlexGrid();
				}
                
                // Without write permission the grid rejects edits and the button is disabled.
                c1FlexGrid2.AllowEditing = _hlavni.PravoZapisu;
                button1.Enabled = _hlavni.PravoZapisu;

                
			}
			// Layout is applied in the designer as well, since it sits outside the run-time check.
			if (String.Compare(Tag.ToString(), "zadavani") == 0)
			{
				panel2.Visible = true;
				panel2.Dock = DockStyle.Top;
				c1FlexGrid2.Location = new Point(0, 50);
				c1FlexGrid2.Dock = DockStyle.Fill;
				// _invRozpocet[2] is read below, so the check on Count > 2 ensures index 2
				// exists.
				if (_hlavni._invRozpocet != null && _hlavni._invRozpocet.Count > 2)
				{
					// Elements 1 and 2 fill the text boxes; otherwise both are cleared, so values
					// from an earlier budget do not stay visible.
					textBox1.Text = _hlavni._invRozpocet[1].ToString();
					textBox2.Text = _hlavni._invRozpocet[2].ToString();
				}
				else
				{
					textBox1.Text = string.Empty;
					textBox2.Text = string.Empty;
				}
			}
			else
			{
				panel2.Visible = false;
				c1FlexGrid2.Dock = DockStyle.Fill;
			}
			indVzorce.Clear();
		}

		/// <summary>
		/// When ok, points _hlavni.ucZadavani at each existing entry control in turn and calls
		/// NactiStrukturuSR on this instance each time. It then clears the tree's selection lists
		/// and finally restores ucZadavani to the control for the selected tab. Edit permission is
		/// applied only to this control's grid.
		/// </summary>
		public void AktualizujGridy(bool ok)
		{
			if (ok)
			{
				indVzorce.Clear();
				if (_hlavni.ucZadavani1 != null)
				{
					_hlavni.ucZadavani = _hlavni.ucZadavani1;
					c1FlexGrid2.AllowEditing = _hlavni.PravoZapisu;
					this.NactiStrukturuSR();
				}
				if (_hlavni.ucZadavani2 != null)
				{
					_hlavni.ucZadavani = _hlavni.ucZadavani2;
					this.NactiStrukturuSR();
				}


                if (_hlavni.ucStromIR1 != null)
                {
                    _hlavni.ucStromIR1.FIRST = true;
                    _hlavni.ucStromIR1.FIRST = false;
                    _hlavni.ucStromIR1.selNode2 = new ArrayList();
                    _hlavni.ucStromIR1.selNode1 = new ArrayList();
                }

				// Tab page 0 pairs with ucZadavani1; any other tab pairs with ucZadavani2.
				if (_hlavni.TabControlHlavni.SelectedTab == _hlavni.TabControlHlavni.TabPages[0])
				{
					_hlavni.ucZadavani = _hlavni.ucZadavani1;
				}
				else
				{
					_hlavni.ucZadavani = _hlavni.ucZadavani2;
				}
			}
		}

		public void VlozSkutecnost(bool novy)
		{
			// With nothing selected in the tree, the current INVESTOR and ROK are used, so the
			// dialog always receives at least one of each.
			if (_hlavni.ucStromIR1.selNode1.Count == 0)
			{
				_hlavni.ucStromIR1.selNode1.Add(_hlavni.ucStromIR1.INVESTOR);
			}
			if (_hlavni.ucStromIR1.selNode2.Count == 0)
			{
				_hlavni.ucStromIR1.selNode2.Add(_hlavni.ucStromIR1.ROK);
			}

            ImportSkutecnosti dialog = new ImportSkutecnosti(_hlavni);

			dialog.InitInvestoriObdobi(_hlavni.ucStromIR1.selNode1, _hlavni.ucStromIR1.selNode2);

			dialog.ShowDialog();

			if (dialog.DialogResult == DialogResult.OK)
			{
                // _invRozpocet[0] is unboxed to int, so it must hold an int; data is reloaded only
                // when the dialog returns OK.
                NactiDataSR(modulSRControl.AktualniModulSR.VratDataRozpoctuProNovuTabulku(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], _hlavni.ucStromIR1.selNode1, _hlavni.ucStromIR1.selNode2, _hlavni.ucStromIR1.OBJEKT, false));
			}
		}

		public void PosunSR()
		{
			posun_sr posun = new posun_sr();
			if (_hlavni.ucStromIR1.treeView2.Nodes != null)
			{
				// These start values are overwritten before use; posun.Init is reached only when
				// the first root node has children.
				int od = 9999999;
				int @do = 0;
				if (_hlavni.ucStromIR1.treeView2.Nodes[0].Nodes.Count > 0)
				{
					// The range comes from the first and last child's text, not from the minimum
					// and maximum: children "3", "4", "7" give od 3 and do 7. Each text must parse
					// as an int.
					od = Convert.ToInt32(_hlavni.ucStromIR1.treeView2.Nodes[0].Nodes[0].Text);
					@do = Convert.ToInt32(_hlavni.ucStromIR1.treeView2.Nodes[0].Nodes[_hlavni.ucStromIR1.treeView2.Nodes[0].Nodes.Count - 1].Text);
					posun.Init(od, @do);
					if (posun.ShowDialog(this) == DialogResult.OK)
					{
						int ret = posun.VratHodnotu();
						modulSRControl.AktualniModulSR.PosunSR(_hlavni._kodVarianty, ret);
						// Periods are reloaded so the tree shows the shifted range.
						_hlavni.ucStromIR1.LoadObdobi();
					}
				}
			}
		}

		/// <summary>
		/// Po změně objemu přepočítám zbývající částky položek
		/// </summary>
		private void PrepocitejZbylyPolozky()
		{
			// Starts at row 2 and skips rows where either amount is DBNull. For example, oc 1000
			// and oc_skutecnost 350 give zbyva 650.
			for (int i = 2; i < INDEX; i++)
			{
				if (c1FlexGrid2[i, "oc"] != DBNull.Value && c1FlexGrid2[i, "oc_skutecnost"] != DBNull.Value)
				{
					decimal ret = Convert.ToDecimal(c1FlexGrid2[i, "oc"]) - Convert.ToDecimal(c1FlexGrid2[i, "oc_skutecnost"]);
					c1FlexGrid2[i, "zbyva"] = ret;
				}
			}
		}

		/// <summary>
		/// Maps only the listed letters to ASCII; others, such as 'ů' or uppercase 'Š', pass
		/// through unchanged. For example, "Řízení" becomes "Rizeni".
		/// </summary>
		private string ZmenDiakritiku(string str)
		{
			str = str.Replace('ě', 'e');
			str = str.Replace('š', 's');
			str = str.Replace('č', 'c');
			str = str.Replace('ř', 'r');
			str = str.Replace('ž', 'z');
			str = str.Replace('ý', 'y');
			str = str.Replace('á', 'a');
			str = str.Replace('í', 'i');
			str = str.Replace('é', 'e');
			str = str.Replace('Ě', 'E');
			str = str.Replace('Č', 'C');
			str = str.Replace('Ř', 'R');
			str = str.Replace('Ž', 'Z');
			str = str.Replace('Ý', 'Y');
			str = str.Replace('Á', 'A');
			str = str.Replace('Í', 'I');
			str = str.Replace('É', 'E');
			return str;
		}

		/// <summary>
		/// Always changes the controls of ucZadavani1, whichever instance it is called on. They are
		/// visible when there is no tree, or when the selected node of treeView3 is a root. In that
		/// case SelectedNode must be non-null.
		/// </summary>
		public void Ukaz_Zmenu_Rozpoctu()
		{
			if (_hlavni.ucStromIR1 != null)
			{
				if (_hlavni.ucStromIR1.treeView3.SelectedNode.Parent == null)
				{
					_hlavni.ucZadavani1.textBox1.Visible = true;
					_hlavni.ucZadavani1.textBox2.Visible = true;
					_hlavni.ucZadavani1.button1.Visible = true;
				}
				else
				{
					_hlavni.ucZadavani1.textBox1.Visible = false;
					_hlavni.ucZadavani1.textBox2.Visible = false;
					_hlavni.ucZadavani1.button1.Visible = false;
				}
			}
			else
			{
				_hlavni.ucZadavani1.textBox1.Visible = true;
				_hlavni.ucZadavani1.textBox2.Visible = true;
				_hlavni.ucZadavani1.button1.Visible = true;
			}
		}

        /// <summary>
        /// metoda pro zjištění aktuální konfigurace - pozice, pocet FGridSloupců ad.
        /// </summary>
        private ArrayList ZjistiAktualniKonfiguraciSloupcuFlexGridu()
        {
            // Adds one SloupecGridu per column in grid order, hidden columns included. A column
            // whose properties throw is silently skipped, so the list can be shorter than Cols.
            ArrayList konfigurace = new ArrayList();

            int i = 0;

            foreach (C1.Win.C1FlexGrid.Column colu in c1FlexGrid2.Cols)
            {
                SloupecGridu sloupec = new SloupecGridu();
                try
                {
                    sloupec.id = colu.Name;
                    sloupec.nazev_sloupce = colu.Caption;
                    sloupec.visible = colu.Visible;
                    sloupec.iSirkaSloupce = colu.Width;
                    

                    //ulozeni pripojenych informaci - datovy typ a zarovnani
                    sloupec.DataType = colu.DataType;
                    sloupec.TextAlign = colu.TextAlign;
                   
                    
                    //prida konfiguraci do pole
                    konfigurace.Add(sloupec);
                }
                catch { }

                ++i;

            }
            return konfigurace;
        }

        /// <summary>
        /// metoda pro ulozeni konfigurace Flexgridu
        /// </summary>
        private void ulozKonfiguraci()
        {
            ArrayList aktualniKonfigurace = ZjistiAktualniKonfiguraciSloupcuFlexGridu();
            // Writes only when at least one column was captured, so an empty grid never replaces a
            // stored layout with an empty list.
            if (aktualniKonfigurace.Count > 0)
            {
                AspeClient.Tools.Konfigurace.ZapisKonfiguraci(NameFileForKonfigurace, aktualniKonfigurace, true);
            }
        }

        private void nactiKonfiguraci()
        {
            nacitaSeKonfigurace = true;
            confReadSucc = false;
            ArrayList pole = new ArrayList();

            // Any exception while reading is treated as having no stored layout.
            try
            {
                //pokus o nacteni konfigurace
                obj_konfig = AspeClient.Tools.Konfigurace.VratKonfiguraci(NameFileForKonfigurace, false);
            }
            catch (Exception)
            {
                obj_konfig = null;
            }

            if (obj_konfig != null)
            {
                //test pretypovani
                try
                {
                    // If the cast fails, pole stays the empty list created above, so confReadSucc
                    // remains false.
                    pole = (ArrayList)obj_konfig;
                }
                catch (Exception)
                {
                    obj_konfig = null;
                }

                if (pole.Count > 0)
                {
                    confReadSucc = true;
                }
            }

            // Only a successful read replaces the columns; otherwise the grid keeps the columns it
            // already had.
            if (confReadSucc)
            {
                //odstraneni vsech sloupcu 
                c1FlexGrid2.Cols.RemoveRange(0, c1FlexGrid2.Cols.Count);
                c1FlexGrid2.Clear();

                //iteruje pres konfiguraci 
                foreach (SloupecGridu sloupec in pole)
                {

                    // Each saved entry is appended, so column order follows the saved list, and
                    // the entry itself is attached as the column's UserData.
                    Column sloupec2 = c1FlexGrid2.Cols.Add();
                    sloupec2.Name = sloupec.id;
                    sloupec2.Caption = sloupec.nazev_sloupce;
                    sloupec2.TextAlign = sloupec.TextAlign;

                    sloupec2.Width = sloupec.iSirkaSloupce;

                    sloupec2.Visible = sloupec.visible;

                    sloupec2.DataType = sloupec.DataType;

                    //pripojeni UserData
                    sloupec2.UserData = sloupec;

                    
                    
                }

            }


            // Cleared after the rebuild, so the flag is true only while columns are being
            // recreated.
            nacitaSeKonfigurace = false;

        }
       	
    }
}
