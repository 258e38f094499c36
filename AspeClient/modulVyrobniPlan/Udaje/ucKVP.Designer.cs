namespace AspeClient.modulVyrobniPlan.Udaje
{
	public class ucKVP: AspeClient.Tools.AspeBaseControl
	{
		QuareNia.modulVyrobniPlan.Udaje.ucKVPCanvas ucKVPCnv;
		private System.ComponentModel.Container components = null;

		public bool CurveVisible
		{
			get { return ucKVPCnv.Visible; }
			set { ucKVPCnv.Visible = value; }
		}

		public ucKVP()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucKVP));
			this.ucKVPCnv = new QuareNia.modulVyrobniPlan.Udaje.ucKVPCanvas();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// ucKVPCnv
			// 
			this.ucKVPCnv.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.ucKVPCnv, "ucKVPCnv");
			this.ucKVPCnv.Name = "ucKVPCnv";
			this.toolTip.SetToolTipTitle(this.ucKVPCnv, resources.GetString("ucKVPCnv.ToolTipTitle"));
			// 
			// ucKVP
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.ucKVPCnv);
			this.Name = "ucKVP";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.Resize += new System.EventHandler(this.ucKVP_Resize);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		
		public void Init()
		{
			running = true;
			ucKVPCnv.Init();
		}

		public void ZobrazKrivku(GlobalObj.NodeDataSubd nodeData, int year)
		{
			ucKVPCnv.ZobrazKrivku(nodeData, year);
		}

		public void ZobrazKrivku(GlobalObj.NodeDataSubd nodeData)
		{
			ucKVPCnv.ZobrazKrivku(nodeData);
		}

		bool running = false;
		private void ucKVP_Resize(object sender, System.EventArgs e)
		{
			if (running)
			{
				ucKVPCnv.ZobrazKrivku();
				ucKVPCnv.Refresh();
			}	
		}
	}
}
