/*
 * Shows the rows of a DataSet's first table in a grid and records the kod and trimmed znacka of
 * the row the user clicks; a double-click records them and closes the form. Init must be called to
 * bind the data. The public fields Kod and Znacka hold the pick, and Kod stays -1 until a data row
 * is clicked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data ;

using AspeClient.Tools ;

namespace AspeClient.modulRealizace.Controls.Export
{
	/// <summary>
	/// Summary description for vyber_polozek.
	/// </summary>
	public class vyber_polozek : AspeClient.Tools.AspeBaseForm
	{

		private C1.Win.C1FlexGrid.C1FlexGrid fg;
		private System.Windows.Forms.Button button1;
		DataSet dsUkaz = new DataSet();
		public int Kod = -1 ;
		public string Znacka ;
		private System.ComponentModel.Container components = null;

		public vyber_polozek()
		{
			InitializeComponent();


		}
		/// <summary>
		/// Binds only the first table and leaves the grid unbound when ds has no tables; the first
		/// grid column is hidden either way.
		/// </summary>
		public void Init( DataSet ds)
		{

			dsUkaz = ds;
			if( dsUkaz.Tables.Count > 0 )
				fg.DataSource = dsUkaz.Tables[0];
			fg.Cols[0].Visible = false;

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

		#region Kód vygenerovaný pomocí Návrháře Windows Form

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(vyber_polozek));
			this.fg = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.button1 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
			this.SuspendLayout();
			// 
			// fg
			// 
			this.fg.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.fg, "fg");
			this.fg.ExtendLastCol = true;
			this.fg.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
			this.fg.Name = "fg";
			this.fg.Rows.Count = 1;
			this.fg.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WhenEditing;
			this.fg.ShowCursor = true;
			this.fg.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fg.Styles"));
			this.toolTip.SetToolTipTitle(this.fg, resources.GetString("fg.ToolTipTitle"));
			this.fg.RowColChange += new System.EventHandler(this.fg_RowColChange);
			this.fg.SelChange += new System.EventHandler(this.fg_SelChange);
			this.fg.Click += new System.EventHandler(this.fg_Click);
			this.fg.DoubleClick += new System.EventHandler(this.fg_DoubleClick);
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
			// 
			// vyber_polozek
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.button1);
			this.Controls.Add(this.fg);
			this.Name = "vyber_polozek";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void fg_Click(object sender, System.EventArgs e)
		{
			// Row 0 is the grid's fixed row, so clicks on it are ignored; the bound table needs
			// kod and znacka columns.
			if( fg.Row > 0 )
			{
				this.Kod = Convert.ToInt32(fg[fg.Row,"kod"]);
				this.Znacka = fg[fg.Row,"znacka"].ToString().Trim();		
			}
		}

		private void fg_DoubleClick(object sender, System.EventArgs e)
		{
			if( fg.Row > 0 )
			{
				this.Kod = Convert.ToInt32(fg[fg.Row,"kod"]);
				this.Znacka = fg[fg.Row,"znacka"].ToString().Trim();	
				this.Close();		
			}
		}

		private void fg_SelChange(object sender, System.EventArgs e)
		{
		
		}

		private void fg_RowColChange(object sender, System.EventArgs e)
		{
		
		}
	}
}
