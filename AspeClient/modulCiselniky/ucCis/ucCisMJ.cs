/*
 * A panel derived from ucCisBase that shows a record's code in a label and the first two tables of
 * VetaDS in an upper and a lower grid. DoDatabindings binds the label to the "kod" column of the
 * passed table and fills both grids with the same four columns and captions. The edit-end handler
 * commits pending cell edits in both grids, and SetPrava sets their read-only state from
 * U_Práva.Zapis.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using QuareNia.SdileneCtrls;


namespace AspeClient.modulCiselniky.ucCis
{
	//Rozšíření ucCisBase
	public class ucCisMJ :  ucCisBase
	{
		private System.Windows.Forms.Label lblkod;
		private QuareNia.SdileneCtrls.MDataGrid HorniGrid1;
		private QuareNia.SdileneCtrls.MDataGrid DolniGrid1;
		private System.ComponentModel.IContainer components = null;

		public ucCisMJ() 
		{
			InitializeComponent();

			// The handler is hooked only at run time, not when the panel is open in the designer.
			if( GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				OnBeforeEndEdit +=new BeforeEndEditEventHandler(ucCisMJ_OnBeforeEndEdit);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so the null check is what keeps
			// disposal from failing here.
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisMJ));
			this.lblkod = new System.Windows.Forms.Label();
			this.HorniGrid1 = new QuareNia.SdileneCtrls.MDataGrid();
			this.DolniGrid1 = new QuareNia.SdileneCtrls.MDataGrid();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HorniGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DolniGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// helpProvider
			// 
			resources.ApplyResources(this.helpProvider, "helpProvider");
			// 
			// lblkod
			// 
			resources.ApplyResources(this.lblkod, "lblkod");
			this.errorProvider.SetError(this.lblkod, resources.GetString("lblkod.Error"));
			this.helpProvider.SetHelpKeyword(this.lblkod, resources.GetString("lblkod.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.lblkod, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblkod.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.lblkod, resources.GetString("lblkod.HelpString"));
			this.errorProvider.SetIconAlignment(this.lblkod, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblkod.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblkod, ((int)(resources.GetObject("lblkod.IconPadding"))));
			this.lblkod.Name = "lblkod";
			this.helpProvider.SetShowHelp(this.lblkod, ((bool)(resources.GetObject("lblkod.ShowHelp"))));
			this.toolTip.SetToolTip(this.lblkod, resources.GetString("lblkod.ToolTip"));
			this.toolTip1.SetToolTip(this.lblkod, resources.GetString("lblkod.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.lblkod, resources.GetString("lblkod.ToolTipTitle"));
			// 
			// HorniGrid1
			// 
			resources.ApplyResources(this.HorniGrid1, "HorniGrid1");
			this.HorniGrid1.BackgroundColor = System.Drawing.SystemColors.Window;
			this.HorniGrid1.CaptionVisible = false;
			this.HorniGrid1.DataMember = "";
			this.HorniGrid1.DisableDirectDelete = false;
			this.errorProvider.SetError(this.HorniGrid1, resources.GetString("HorniGrid1.Error"));
			this.HorniGrid1.FlatMode = true;
			this.HorniGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.helpProvider.SetHelpKeyword(this.HorniGrid1, resources.GetString("HorniGrid1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.HorniGrid1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("HorniGrid1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.HorniGrid1, resources.GetString("HorniGrid1.HelpString"));
			this.errorProvider.SetIconAlignment(this.HorniGrid1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("HorniGrid1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.HorniGrid1, ((int)(resources.GetObject("HorniGrid1.IconPadding"))));
			this.HorniGrid1.Name = "HorniGrid1";
			this.HorniGrid1.RowHeadersVisible = false;
			this.helpProvider.SetShowHelp(this.HorniGrid1, ((bool)(resources.GetObject("HorniGrid1.ShowHelp"))));
			this.toolTip1.SetToolTip(this.HorniGrid1, resources.GetString("HorniGrid1.ToolTip"));
			this.toolTip.SetToolTip(this.HorniGrid1, resources.GetString("HorniGrid1.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.HorniGrid1, resources.GetString("HorniGrid1.ToolTipTitle"));
			// 
			// DolniGrid1
			// 
			resources.ApplyResources(this.DolniGrid1, "DolniGrid1");
			this.DolniGrid1.BackgroundColor = System.Drawing.SystemColors.Window;
			this.DolniGrid1.CaptionVisible = false;
			this.DolniGrid1.DataMember = "";
			this.DolniGrid1.DisableDirectDelete = false;
			this.errorProvider.SetError(this.DolniGrid1, resources.GetString("DolniGrid1.Error"));
			this.DolniGrid1.FlatMode = true;
			this.DolniGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.helpProvider.SetHelpKeyword(this.DolniGrid1, resources.GetString("DolniGrid1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.DolniGrid1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("DolniGrid1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.DolniGrid1, resources.GetString("DolniGrid1.HelpString"));
			this.errorProvider.SetIconAlignment(this.DolniGrid1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("DolniGrid1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.DolniGrid1, ((int)(resources.GetObject("DolniGrid1.IconPadding"))));
			this.DolniGrid1.Name = "DolniGrid1";
			this.DolniGrid1.RowHeadersVisible = false;
			this.DolniGrid1.RowHeaderWidth = 0;
			this.helpProvider.SetShowHelp(this.DolniGrid1, ((bool)(resources.GetObject("DolniGrid1.ShowHelp"))));
			this.toolTip1.SetToolTip(this.DolniGrid1, resources.GetString("DolniGrid1.ToolTip"));
			this.toolTip.SetToolTip(this.DolniGrid1, resources.GetString("DolniGrid1.ToolTip1"));
			this.toolTip.SetToolTipTitle(this.DolniGrid1, resources.GetString("DolniGrid1.ToolTipTitle"));
			// 
			// ucCisMJ
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.lblkod);
			this.Controls.Add(this.HorniGrid1);
			this.Controls.Add(this.DolniGrid1);
			this.errorProvider.SetError(this, resources.GetString("$this.Error"));
			this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.Name = "ucCisMJ";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HorniGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DolniGrid1)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// VetaDS must hold at least two tables, because Tables[1] is read for the lower grid.
		/// </summary>
		public override void DoDatabindings(System.Data.DataTable dt)
		{
			//Prováže kód
			BindThis(lblkod,"Text",dt, "kod");

			//Načtu colecci
			HorniGrid1.DataSource = VetaDS.Tables[0];
			
			string symbol = StringResource.GetString("strSymbol");
			string nazev = StringResource.GetString("strName");
			string vlajka = StringResource.GetString("strFlag");
			// Both tables refuse new rows through their default views, so the grids cannot add
			// units.
			VetaDS.Tables[0].DefaultView.AllowNew = false;  
			// The first array names the table columns and the second gives their captions in the
			// same order. The "Symbol" caption is a literal, while the other three come from
			// StringResource.
			HorniGrid1.UserFormat(new string[4]{"znacka","nazev","symbol","vlajka-Image"},new string[4]{symbol,nazev,"Symbol",vlajka});


			DolniGrid1.DataSource = VetaDS.Tables[1];
			VetaDS.Tables[1].DefaultView.AllowNew = false;
			DolniGrid1.UserFormat(new string[4]{"znacka","nazev","symbol","vlajka-Image"},new string[4]{symbol,nazev,"Symbol",vlajka});


			// The base call comes last, after both grids are bound.
			base.DoDatabindings(dt);
		}
		/// <summary>
		/// Without write permission both grids become read-only.
		/// </summary>
		public void SetPrava()
		{
			HorniGrid1.ReadOnly = ! U_Práva.Zapis;
			DolniGrid1.ReadOnly = ! U_Práva.Zapis;
		}

		private void ucCisMJ_OnBeforeEndEdit(object sender)
		{
			// Commits any cell edit still open in each grid before the record is saved, so the
			// save picks up the typed value. The edit is ended at the current row of that table's
			// binding manager and at its first column style.
			int bmPos=BindingContext[VetaDS.Tables[0]].Position;
			// Requires each grid to have at least one table style with at least one column style,
			// or this indexing throws.
			DataGridColumnStyle dgcol=HorniGrid1.TableStyles[0].GridColumnStyles[0];
			// false means the edit is committed, not rolled back.
			HorniGrid1.EndEdit(dgcol, bmPos, false);

			// konec editace v druhém gridu
			bmPos=BindingContext[VetaDS.Tables[1]].Position;
			dgcol=DolniGrid1.TableStyles[0].GridColumnStyles[0];
			DolniGrid1.EndEdit(dgcol, bmPos, false);

		}
	}
}
