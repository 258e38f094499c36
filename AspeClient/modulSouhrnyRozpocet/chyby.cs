/*
 * A read-only error list form. The constructor binds the given DataTable to a C1FlexGrid, hides
 * grid column 0 and gives the znacka and popis_chyby columns localized captions where they exist.
 * It uses the second argument as the window title. The single button closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;


namespace AspeClient.modulSouhrnyRozpocet
{
	public class chyby : AspeClient.Tools.AspeBaseForm
	{
		private C1.Win.C1FlexGrid.C1FlexGrid dataGrid1;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public chyby(System.Data.DataTable dt, string Napis_nad_Gridem)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

      // Binding, captions and title are skipped when a designer host is present, so the form opens
      // in the designer without data.
      if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
      {
				this.dataGrid1.DataSource = dt;
        dataGrid1.Cols[0].Visible = false;
        // Each caption change is guarded by Contains, so tables without these columns keep their
        // own headers.
        if (dataGrid1.Cols.Contains("znacka"))
          dataGrid1.Cols["znacka"].Caption = StringResource.GetString("strZnackaMal");
        if (dataGrid1.Cols.Contains("popis_chyby"))
          dataGrid1.Cols["popis_chyby"].Caption = StringResource.GetString("strPopisChyby");
        // Editing, adding and deleting are all turned off, so the grid only displays the rows.
        dataGrid1.AllowEditing = false;
        dataGrid1.AllowAddNew = false;
        dataGrid1.AllowDelete = false;
        this.Text = Napis_nad_Gridem;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(chyby));
			this.dataGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.button1 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.dataGrid1, "dataGrid1");
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("dataGrid1.Styles"));
			this.toolTip.SetToolTipTitle(this.dataGrid1, resources.GetString("dataGrid1.ToolTipTitle"));
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Name = "button1";
			this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// chyby
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.button1);
			this.Controls.Add(this.dataGrid1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "chyby";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The button also has DialogResult OK from the designer, so a ShowDialog caller gets OK
		/// when it closes the form.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

	}
}
