/*
 * Lets the user pair each row of a supplied table with a new criterion code for the key kKV, then
 * returns the pairs as old and new codes. Init loads the allowed criteria, adds the editing
 * columns "txt" and "nove" to the caller's table and binds that table to the grid. A code reaches
 * "nove" in one of two ways: Enter on text that the popup resolves to a code, or a pick in the
 * popup list. The popup list opens from the cell button or from Enter on unmatched text, and
 * timer1 collects its pick once it hides. CellChanged then refreshes "txt", and the form closes
 * only through OK once every row has a code.
 */
using System;
using System.Text;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using QuareNia.Tools;
using AspeClient.SdileneCtrls;
using C1.Win.C1FlexGrid;

namespace AspeClient.SdileneCtrls {
	/// <summary>
	/// Summary description for frmParovaniPKV.
	/// </summary>
	public class frmParovaniPKV : QuareNia.Tools.AldemexBaseForm
	{
		private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
		private Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private AspeServer.Interface.ImodulDatoveZakladny modulDZ;
		/// <summary>
		/// One popup instance is reused for every row, and timer1_Tick reads its Visible, OK and
		/// _vybranyKod once it hides.
		/// </summary>
		private AspeClient.DatoveZakladny.fTreeListPKV _fPkv=new AspeClient.DatoveZakladny.fTreeListPKV();
		private int kKV;
		private System.Windows.Forms.Timer timer1;
		private DataSet dsKv;
		/// <summary>
		/// The result is filled only by button1_Click; the Init parameter of the same name is the
		/// caller's input table, not this field.
		/// </summary>
		public DataSet ds;

		public frmParovaniPKV() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Call this before showing the form. ds.Tables[0] must have kod, typ_ciselniku and popis,
		/// and it gains txt and nove, so a second call on the same table fails on the duplicate
		/// column names.
		/// </summary>
		public void Init(AspeServer.Interface.ImodulDatoveZakladny modulDZ, DataSet ds, int noveKV) {
			this.modulDZ=modulDZ;
			kKV=noveKV;

			string prikaz=String.Format(
				@"select * from c_kv_pkv where k_kv = {0};
					select * from c_kv_typy where kod = any(select k_typ_pkv from c_kv_pkv where k_kv = {0})
					", kKV);
			dsKv=modulDZ.SpustPrikaz(prikaz);
			// The "table1" result supplies the allowed codes. The map shows a code as trimmed
			// znacka, a dash, then nazev: kod 12 with znacka "A1 " and nazev "X" displays "A1 -
			// X". On a duplicate kod the first row wins.
			Hashtable typovyKriteriumLokalni=new Hashtable(dsKv.Tables["table1"].Rows.Count);
			foreach (DataRow r in dsKv.Tables["table1"].Rows) {
				if (!typovyKriteriumLokalni.ContainsKey(r["kod"]))
					typovyKriteriumLokalni.Add(r["kod"], r["znacka"].ToString().Trim()+" - "+r["nazev"]);
				}

			c1FlexGrid1.ExtendLastCol=false;
			// Přidám sloupce pro editaci
			ds.Tables[0].Columns.Add("txt", typeof(string));
			ds.Tables[0].Columns.Add("nove", typeof(int));
			c1FlexGrid1.DataSource=ds.Tables[0];
			c1FlexGrid1.Cols["kod"].Visible=false;
			c1FlexGrid1.Cols["typ_ciselniku"].Visible=false;
			// Vyřeším sloupec se starým typovým kritériem
			c1FlexGrid1.Cols["popis"].Width=175;
			c1FlexGrid1.Cols["popis"].AllowEditing=false;
			c1FlexGrid1.Cols["popis"].Caption=StringResource.LoadString("strPopis");
			c1FlexGrid1.Cols["popis"].TextAlign=TextAlignEnum.LeftCenter;
			// Vyřeším sloupec s novým typovým kritériem
			c1FlexGrid1.Cols["nove"].Width=AspeClient.Tools.SdileneObjekty.SirkaScrollBoxu()+1;
			c1FlexGrid1.Cols["nove"].AllowResizing=false;
			c1FlexGrid1.Cols["nove"].ComboList="...";
			c1FlexGrid1.Cols["nove"].Caption="";
			c1FlexGrid1.Cols["nove"].DataMap=typovyKriteriumLokalni;
			c1FlexGrid1.Cols["nove"].TextAlign=TextAlignEnum.LeftCenter;
			//
			c1FlexGrid1.Cols["txt"].Caption=StringResource.LoadString("strNahradit");
			c1FlexGrid1.Cols["txt"].TextAlign=TextAlignEnum.LeftCenter;
			c1FlexGrid1.Cols["txt"].AllowEditing=true;
			c1FlexGrid1.Cols["txt"].Width=124;
			// Grid row 0 is the header, so data starts at 1. A DBNull code yields an empty txt.
			for(int i=1; i<c1FlexGrid1.Rows.Count;i++) {
				// naplním sloupec s textem
				c1FlexGrid1[i, "txt"] = c1FlexGrid1[i, "nove"] is int ? c1FlexGrid1.Cols["nove"].DataMap[c1FlexGrid1[i,"nove"]] : "";
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) 
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmParovaniPKV));
			this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// c1FlexGrid1
			// 
			this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
			this.c1FlexGrid1.ExtendLastCol = true;
			this.c1FlexGrid1.Name = "c1FlexGrid1";
			this.c1FlexGrid1.Rows.Count = 1;
			this.c1FlexGrid1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WhenFocused;
			this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
			this.c1FlexGrid1.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_CellButtonClick);
			this.c1FlexGrid1.KeyDownEdit += new C1.Win.C1FlexGrid.KeyEditEventHandler(this.c1FlexGrid1_KeyDownEdit);
			this.c1FlexGrid1.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_CellChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button1);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.c1FlexGrid1);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// frmParovaniPKV
			// 
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmParovaniPKV";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmParovaniPKV_Closing);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void c1FlexGrid1_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e) {
			// vystavím okno PKV
			Rectangle a=c1FlexGrid1.RectangleToScreen(c1FlexGrid1.ClientRectangle);
			// The popup goes at the left edge of txt, just under the clicked row, in screen
			// coordinates.
			int x=a.X+c1FlexGrid1.Cols["txt"].Left+c1FlexGrid1.ScrollPosition.X;
			int y=a.Y+c1FlexGrid1.Rows[e.Row].Bottom+c1FlexGrid1.ScrollPosition.Y+_fPkv.Height;
			_fPkv._Nastav(this.dsKv.Tables["table1"], this.dsKv.Tables["table"], kKV, c1FlexGrid1[e.Row, e.Col], c1FlexGrid1[e.Row, "typ_ciselniku"], x, y, "", true, false);
			_fPkv.Show();
			// The popup is shown non-modally, so the timer polls for it closing instead of
			// waiting.
			timer1.Enabled=true;
		}

		private void button1_Click(object sender, System.EventArgs e) {
			// vytvořím dataset nových PKV
			foreach (DataRow r in (c1FlexGrid1.DataSource as DataTable).Rows) {
				// projdu všechna PKV a navíc aktivuji tlačítko OK jen pokud nová nejsou NULL
				if(!(r["nove"] is int)){
					// Setting DialogResult to None overrides the OK button's own result, so the
					// dialog stays open.
					MessageBox.Show(StringResource.LoadString("strNejsouSparovaneVsechnyPKV"));
					DialogResult=DialogResult.None;
					return;
				}
			}
			// Each grid row becomes one pair, e.g. a row with kod 5 and nove 12 gives old 5, new
			// 12.
			ds=new DataSet();
			DataTable dt=new DataTable();
			dt.Columns.Add("old", typeof(int));
			dt.Columns.Add("new", typeof(int));
			ds.Tables.Add(dt);
			foreach (DataRow r in (c1FlexGrid1.DataSource as DataTable).Rows) {
				dt.Rows.Add(new object[] {r["kod"], r["nove"]});
			}
		}

		/// <summary>
		/// Timer slouží k zachycení zavření okna výběru PKV
		/// (uživatel používá fTreeListPKV)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void timer1_Tick(object sender, System.EventArgs e) {
			if(_fPkv.Visible==false) {
				timer1.Enabled=false;
				// A code of -1 means nothing was picked. The pick goes to the grid's current row,
				// which is the row that opened the popup unless the selection has moved.
				if(_fPkv.OK && _fPkv._vybranyKod !=-1) {
					int index=-1;
					try {
						index=c1FlexGrid1.Row;
					} catch {}
					c1FlexGrid1[index,"nove"]=_fPkv._vybranyKod;
				}
			}
		}

		private void frmParovaniPKV_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			// ControlBox is false, so only a successful OK press can close the form.
			e.Cancel=DialogResult!=DialogResult.OK;
		}

		private void c1FlexGrid1_CellChanged(object sender, C1.Win.C1FlexGrid.RowColEventArgs e) {
			// Keeps txt in step with nove after every change, whether it came from the popup,
			// typing or code.
			if (e.Col != -1 && c1FlexGrid1.Cols[e.Col].Name == "nove")
				c1FlexGrid1[e.Row, "txt"] = c1FlexGrid1[e.Row, "nove"] is int ? c1FlexGrid1.Cols["nove"].DataMap[c1FlexGrid1[e.Row, "nove"]] : "";
		}

		private void c1FlexGrid1_KeyDownEdit(object sender, C1.Win.C1FlexGrid.KeyEditEventArgs e) {
			if (e.KeyCode == Keys.Return && c1FlexGrid1.Cols[e.Col].Name == "txt") {
				// Empty text is ignored, so nove keeps its value.
				if (c1FlexGrid1.Editor.Text.Equals(String.Empty))
					return;
				// vystavím okno PKV
				Rectangle a=c1FlexGrid1.RectangleToScreen(c1FlexGrid1.ClientRectangle);
				int x=a.X+c1FlexGrid1.Cols["txt"].Left+c1FlexGrid1.ScrollPosition.X;
				int y=a.Y+c1FlexGrid1.Rows[e.Row].Bottom+c1FlexGrid1.ScrollPosition.Y+_fPkv.Height;
				_fPkv._Nastav(this.dsKv.Tables["table1"], this.dsKv.Tables["table"], kKV, c1FlexGrid1[e.Row, "nove"], c1FlexGrid1[e.Row, "typ_ciselniku"], x, y, "", true, false);
				// A positive code is accepted at once. Otherwise the editor text reverts to the
				// current pairing and the popup list opens for a manual pick.
				int kod=_fPkv.GetPKVCodeFromName(c1FlexGrid1.Editor.Text);
				if(kod>0) {
					c1FlexGrid1[e.Row, "nove"]=kod;
					c1FlexGrid1.Editor.Text=c1FlexGrid1.Cols["nove"].DataMap[kod].ToString();
				}
				else {
					c1FlexGrid1.Editor.Text=c1FlexGrid1[e.Row, "nove"] is int ? c1FlexGrid1.Cols["nove"].DataMap[c1FlexGrid1[e.Row, "nove"]].ToString() : "";
					_fPkv.Show();
					timer1.Enabled=true;
				}
			}
		}
	}
}
