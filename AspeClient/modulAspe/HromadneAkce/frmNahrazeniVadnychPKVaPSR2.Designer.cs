using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using C1.Win.C1List;
using C1.Win.C1FlexGrid;

namespace AspeClient.modulAspe.HromadneAkce
{
	public class frmNahrazeniVadnychPKVaPSR2 : AspeClient.Tools.AspeBaseForm
	{		
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
		private C1.Win.C1FlexGrid.C1FlexGrid flexPKV;
		private AspeClient.SdileneCtrls.TabControls.AspeTabControl2 TabControl1;
		private C1.Win.C1FlexGrid.C1FlexGrid flexPSR;
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.Container components;
		#region definice datasetu
		private AspeServer.Interface.IVarianta var;
		private System.Data.DataSet dsKV;
		private System.Data.DataSet dsSR;
		private System.Data.DataTable dtZameny_SR;
		private System.Data.DataTable dtZameny_KV;
		#endregion

		private int novy_k_kv;
		private int novy_k_sr;
		AspeClient.SdileneCtrls.CombaPKVaSR.DropDownKV_T0 dropDownKV_T0;
		AspeClient.SdileneCtrls.CombaPKVaSR.DropDownT4 dropDownSR_T0;
		AspeClient.SdileneCtrls.CombaPKVaSR.DropDownKV_Subd dropDownKV_Subd;

		#region constructor	

		public frmNahrazeniVadnychPKVaPSR2()
		{
			InitializeComponent();
		}

		public frmNahrazeniVadnychPKVaPSR2(AspeServer.Interface.IVarianta var)
		{
			InitializeComponent();
			this.var = var;
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
					components.Dispose();
				}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNahrazeniVadnychPKVaPSR2));
			this.flexPKV = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.button1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.TabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.flexPSR = new C1.Win.C1FlexGrid.C1FlexGrid();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flexPKV)).BeginInit();
			this.TabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.flexPSR)).BeginInit();
			this.SuspendLayout();
			// 
			// helpProvider
			// 
			resources.ApplyResources(this.helpProvider, "helpProvider");
			// 
			// flexPKV
			// 
			this.flexPKV.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.flexPKV, "flexPKV");
			this.flexPKV.Name = "flexPKV";
			this.helpProvider.SetShowHelp(this.flexPKV, ((bool)(resources.GetObject("flexPKV.ShowHelp"))));
			this.flexPKV.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexPKV.Styles"));
			this.toolTip.SetToolTipTitle(this.flexPKV, resources.GetString("flexPKV.ToolTipTitle"));
			this.flexPKV.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexPKV_CellButtonClick);
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Name = "button1";
			this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			// 
			// checkBox1
			// 
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.checkBox1, "checkBox1");
			this.checkBox1.Name = "checkBox1";
			this.helpProvider.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
			// 
			// TabControl1
			// 
			this.TabControl1.Controls.Add(this.tabPage1);
			this.TabControl1.Controls.Add(this.tabPage2);
			this.TabControl1.HotTrack = true;
			resources.ApplyResources(this.TabControl1, "TabControl1");
			this.TabControl1.Name = "TabControl1";
			this.TabControl1.SelectedIndex = 0;
			this.helpProvider.SetShowHelp(this.TabControl1, ((bool)(resources.GetObject("TabControl1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.TabControl1, resources.GetString("TabControl1.ToolTipTitle"));
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.flexPKV);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.helpProvider.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.flexPSR);
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.helpProvider.SetShowHelp(this.tabPage2, ((bool)(resources.GetObject("tabPage2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.tabPage2, resources.GetString("tabPage2.ToolTipTitle"));
			// 
			// flexPSR
			// 
			this.flexPSR.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.flexPSR, "flexPSR");
			this.flexPSR.Name = "flexPSR";
			this.helpProvider.SetShowHelp(this.flexPSR, ((bool)(resources.GetObject("flexPSR.ShowHelp"))));
			this.flexPSR.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexPSR.Styles"));
			this.toolTip.SetToolTipTitle(this.flexPSR, resources.GetString("flexPSR.ToolTipTitle"));
			this.flexPSR.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid2_CellButtonClick);
			// 
			// frmNahrazeniVadnychPKVaPSR2
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.TabControl1);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button1);
			this.Name = "frmNahrazeniVadnychPKVaPSR2";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flexPKV)).EndInit();
			this.TabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.flexPSR)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#region casteni


		public System.Windows.Forms.DialogResult ShowDialog3(int novy_k_kv, int novy_k_sr)
		{
			this.novy_k_kv = novy_k_kv;
			this.novy_k_sr = novy_k_sr;
			try
			{
				dsKV = var.VratVadnaPKVPrvkuEx((AspeServer.Interface.IPrvek)var, novy_k_kv,1);
				dsSR = var.VratVadnaPSRPrvkuEx((AspeServer.Interface.IPrvek)var, novy_k_sr);
			}
			catch (AspeSdilene.AspeException ex)
			{
				MessageBox.Show(ex.Message);
				return System.Windows.Forms.DialogResult.Cancel;
			}
			Init((int)var.KalkVzorec.Vrat_k_typ_pkv_neurceno(), 1);
			return this.ShowDialog();
		}

		private void Init(int kodNeurcenoKV, int defaultPSR)
		{
			#region KV
			dtZameny_KV = VytvorStrukturuTabulky();
			foreach (System.Data.DataRow row in dsKV.Tables["tab_zameny_pkv"].Rows)
			{
				dtZameny_KV.Rows.Add(new object[] { row["k_typ_pkv"], (int)kodNeurcenoKV, row["PKVZnacka"], "[neurč.]", true });
			}				
			NastaveniFlexePKV();				
			#endregion

			#region SR
			dtZameny_SR = VytvorStrukturuTabulky();
			foreach (System.Data.DataRow row in dsSR.Tables["tab_zameny_psr"].Rows)
			{					
					dtZameny_SR.Rows.Add(new object[] { row["k_typ_sr"], (int)defaultPSR, row["PSRZnacka"], "[neurč.]", true });
			}
			NastaveniFlexePSR();
			#endregion
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
				ProvedZamenu();
		}

		private void ProvedZamenu()
		{
			System.Data.DataSet ds = new DataSet();
			ds.Tables.Add(dtZameny_KV.Copy());
			ds.Tables.Add(dtZameny_SR.Copy());
			var.ZaktualizujVadneOdkazyPKVaPSR((AspeServer.Interface.IPrvek)var, this.novy_k_kv, this.novy_k_sr, ds);
		}

		private System.Data.DataTable VytvorStrukturuTabulky()
		{
			System.Data.DataTable dt = new System.Data.DataTable();
			dt.Columns.Add("kod_stara", typeof(int));
			dt.Columns.Add("kod_nova", typeof(int));
			dt.Columns.Add("znacka_stara", typeof(string));
			dt.Columns.Add("znacka_nova", typeof(string));
			dt.Columns.Add("pouzit", typeof(bool));
			dt.PrimaryKey = new System.Data.DataColumn[] { dt.Columns["kod_stara"] };
			return dt;
		}

		private void NastaveniFlexePKV()
		{
			CellStyle normal = flexPKV.Styles.Normal;
			CellStyle styleNeEditovatelne = flexPKV.Styles.Add("NeEditovatelne");
			styleNeEditovatelne.ForeColor = System.Drawing.Color.Black;
			styleNeEditovatelne.BackColor = System.Drawing.Color.LightGray;
			CellStyle styleNormalni = flexPKV.Styles.Add("Normalni");
			styleNormalni.ForeColor = System.Drawing.Color.Black;
			CellStyle styleChybnePKV = flexPKV.Styles.Add("ChybnePKV");
			styleChybnePKV.ForeColor = System.Drawing.Color.Red;

			DataView dview = new DataView(dtZameny_KV);
			dview.Sort = "znacka_stara";
			dview.RowFilter = "pouzit = true";
			flexPKV.DataSource = dview;
			flexPKV.Cols[0].Width = 0;
			flexPKV.Cols[1].Width = 0;
			flexPKV.Cols[4].Width = 0;
			flexPKV.Cols[3].ComboList = "...";
			flexPKV.Cols[3].AllowResizing = false;
			flexPKV.Cols[3].AllowDragging = false;

			flexPKV.Cols[2].Caption = StringResource.GetString("strCFI");
			flexPKV.Cols[3].Caption = StringResource.GetString("strNovePKV");			

			OStylujSloupcePKV();			
		}

		private void VyvolaniTypuPKV(C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			dropDownKV_T0 = new AspeClient.SdileneCtrls.CombaPKVaSR.DropDownKV_T0(var, novy_k_kv);
			dropDownKV_T0.Closing += new System.ComponentModel.CancelEventHandler(dropDownKV_T0_Closing);
			dropDownKV_T0.Tag = e.Row;
	
			dropDownKV_T0.ZpusobZobrazeni = AspeClient.SdileneCtrls.CombaPKVaSR.DropDownKV_T0.StromZpusobZobrazeni.Povolene;
			object obj = (int)(((System.Data.DataView)flexPKV.DataSource)[flexPKV.Rows[e.Row].DataIndex].Row["kod_nova"]);
			
			dropDownKV_T0.UpDropDown = false;			
			dropDownKV_T0.ShowFromFlexGrid(this.flexPKV, obj, e.Row, e.Col);
		}
		
		private void VyvolaniTypuPKVSubd(C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			dropDownKV_Subd = new AspeClient.SdileneCtrls.CombaPKVaSR.DropDownKV_Subd(var, novy_k_kv);
			dropDownKV_Subd.Closing += new System.ComponentModel.CancelEventHandler(dropDownKV_Subd_Closing);
			dropDownKV_Subd.Tag = e.Row;

			//aktualni typ PKV
			object obj = (int)(((System.Data.DataView)flexPKV.DataSource)[flexPKV.Rows[e.Row].DataIndex].Row["kod_nova"]);
			
			dropDownKV_Subd.UpDropDown = false;
			dropDownKV_Subd.ShowFromFlexGrid(this.flexPKV, obj, e.Row, e.Col);
		}
		
		private void dropDownKV_T0_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{	
			if (dropDownKV_T0.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				int row = (int)dropDownKV_T0.Tag;
				System.Data.DataRow r = ((System.Data.DataView)flexPKV.DataSource)[flexPKV.Rows[row].DataIndex].Row;
				System.Data.DataRow prvek = (System.Data.DataRow)dropDownKV_T0.treeView1.SelectedNode.Tag;
				if (prvek != null)
				{
					r["kod_nova"] = flexPKV[row, "kod_nova"] = prvek["k_typ_pkv"];
					r["znacka_nova"] = flexPKV[row, "znacka_nova"] = prvek["znacka"];							
				}
			}
			dropDownKV_T0.Closing -= new System.ComponentModel.CancelEventHandler(dropDownKV_T0_Closing);
		}	

		private void dropDownKV_Subd_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (dropDownKV_Subd.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				int row = (int)dropDownKV_Subd.Tag;
				System.Data.DataRow r =((System.Data.DataView)flexPKV.DataSource)[flexPKV.Rows[row].DataIndex].Row;
				System.Data.DataRow prvek = (System.Data.DataRow)dropDownKV_Subd.treeView1.SelectedNode.Tag;
				if (prvek != null)
				{
					r["kod_nova"] = flexPKV[row, "kod_nova"] = prvek["k_typ_pkv"];
					r["znacka_nova"] = flexPKV[row, "znacka_nova"] = prvek["znacka"];
				}
			}
			dropDownKV_Subd.Closing -= new System.ComponentModel.CancelEventHandler(dropDownKV_Subd_Closing); 
		}

		public void OStylujSloupcePKV()
		{
			if (flexPKV.Rows.Count > 1)
			{
				for (int i = 1; i < flexPKV.Rows.Count; i++)
				{
					flexPKV.SetCellStyle(i, 1, flexPKV.Styles["ChybnePKV"]);					
				}
			}
		}
		
		private void flexPKV_CellButtonClick(object sender, RowColEventArgs e)
		{			
			if (flexPKV.Cols[e.Col].ComboList == "...")
			{
				 string sCol = flexPKV.Cols[e.Col].Name;
				 switch (sCol)
				 {
					 case "znacka_nova":
						 System.Data.DataRow row = ((System.Data.DataView)flexPKV.DataSource)[flexPKV.Rows[e.Row].DataIndex].Row;
						 if (row != null)
						 {							 
							 AspeSdilene.Enums.TypPKV_C_KV_TYPY typ = var.KalkVzorec.VratTypPKV((int)row["kod_stara"]);
							 if (typ == AspeSdilene.Enums.TypPKV_C_KV_TYPY.PKV_kotva_subdukcni
								|| typ == AspeSdilene.Enums.TypPKV_C_KV_TYPY.PKV_zavaze_subdukcni)
							 {
								 VyvolaniTypuPKVSubd(e);
							 }
							 else
							 {
								 VyvolaniTypuPKV(e);
							 }
						 }
						 break;
				}
			}
		}

		public void OStylujSloupcePSR()
		{
			if (flexPSR.Rows.Count > 1)
			{
				for (int i = 1; i < flexPSR.Rows.Count; i++)
				{
					flexPSR.SetCellStyle(i, 1, flexPSR.Styles["ChybnePKV"]);
				}
			}
		}

		private void c1FlexGrid2_CellButtonClick(object sender, RowColEventArgs e)
		{
			string sCol = flexPSR.Cols[e.Col].Name;
			switch (sCol)
			{
				case "znacka_nova":
					VyvolaniTypuPSR(e);
					break;
			}
		}

		private void NastaveniFlexePSR()
		{
			CellStyle normal = flexPSR.Styles.Normal;
			CellStyle styleNeEditovatelne = flexPSR.Styles.Add("NeEditovatelne");
			styleNeEditovatelne.ForeColor = System.Drawing.Color.Black;
			styleNeEditovatelne.BackColor = System.Drawing.Color.LightGray;
			CellStyle styleNormalni = flexPSR.Styles.Add("Normalni");
			styleNormalni.ForeColor = System.Drawing.Color.Black;
			CellStyle styleChybnePKV = flexPSR.Styles.Add("ChybnePKV");
			styleChybnePKV.ForeColor = System.Drawing.Color.Red;

			DataView dview = new DataView(dtZameny_SR);
			dview.Sort = "znacka_stara";
			flexPSR.DataSource = dview;

			flexPSR.Cols[0].Width = 0;
			flexPSR.Cols[1].Width = 0;
			flexPSR.Cols[4].Width = 0;
			flexPSR.Cols[3].ComboList = "...";
			flexPSR.Cols[3].AllowResizing = false;
			flexPSR.Cols[3].AllowDragging = false;

			flexPSR.Cols[2].Caption = StringResource.GetString("strPSR");
			flexPSR.Cols[3].Caption = StringResource.GetString("strNovaPSR");

			OStylujSloupcePSR();
		}

		private void VyvolaniTypuPSR(C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			dropDownSR_T0 = new AspeClient.SdileneCtrls.CombaPKVaSR.DropDownT4(var, this.novy_k_sr);
			dropDownSR_T0.Closing += new System.ComponentModel.CancelEventHandler(dropDownSR_T0_Closing);
			dropDownSR_T0.Tag = e.Row;

			object obj = (int)(((System.Data.DataView)flexPSR.DataSource)[flexPSR.Rows[e.Row].DataIndex].Row["kod_nova"]);
			dropDownSR_T0.ShowFromFlexGrid(this.flexPSR, obj, e.Row, e.Col);
		}

		private void dropDownSR_T0_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (dropDownSR_T0.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				#region vybrano
				int row = (int)dropDownSR_T0.Tag;
				System.Data.DataRow r = ((System.Data.DataView)flexPSR.DataSource)[flexPSR.Rows[row].DataIndex].Row;
				System.Data.DataRow prvek = (System.Data.DataRow)dropDownSR_T0.treeView1.SelectedNode.Tag;
				if (prvek != null)
				{
					r["kod_nova"] = flexPSR[row, "kod_nova"] = prvek["k_typ_sr"];
					r["znacka_nova"] = flexPSR[row, "znacka_nova"] = prvek["znacka"];
				}
				#endregion
			}
			dropDownSR_T0.Closing -= new System.ComponentModel.CancelEventHandler(dropDownSR_T0_Closing);
		}
		#endregion


	}
}
