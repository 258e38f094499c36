using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data;
using C1.Win.C1FlexGrid;

namespace AspeClient.modulRealizace.Controls.PolozkaZP.Odpady
{
	public class ucPrevzateOdpady : Tools.AspeBaseControl
	{
		public System.Windows.Forms.RichTextBox txtOdpady;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Starts as false (empty), matching the empty box after construction, so the first
		/// change from empty to filled raises the event with true.
		/// </summary>
		private bool _minule_prazdna_plna = false;

		public ucPrevzateOdpady()
		{
			//
			// Requerido para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null ) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de componentes
		/// <summary> 
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPrevzateOdpady));
			this.txtOdpady = new System.Windows.Forms.RichTextBox();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// txtOdpady
			// 
			resources.ApplyResources(this.txtOdpady, "txtOdpady");
			this.txtOdpady.Name = "txtOdpady";
			this.helpProvider.SetShowHelp(this.txtOdpady, ((bool)(resources.GetObject("txtOdpady.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.txtOdpady, resources.GetString("txtOdpady.ToolTipTitle"));
			this.txtOdpady.TextChanged += new System.EventHandler(this.txtPrevzateOdpady_TextChanged);
			// 
			// ucPrevzateOdpady
			// 
			this.Controls.Add(this.txtOdpady);
			this.Name = "ucPrevzateOdpady";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			resources.ApplyResources(this, "$this");
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Event

		public delegate void ZmenaObsahu(object sender, bool PrazdnaPlna);
		public event ZmenaObsahu OnZmenaObsahu;
		private void VyvolejZmenuObsahu()
		{
			bool prazdna_plna = (txtOdpady.TextLength > 0);

			// Raises the event only when the box crosses between empty and filled, not on every
			// keystroke; the state is stored either way.
			if (prazdna_plna != _minule_prazdna_plna)
			{
				if (OnZmenaObsahu != null)
					OnZmenaObsahu(this, prazdna_plna);
			}
			_minule_prazdna_plna = prazdna_plna;
		}
		private void txtPrevzateOdpady_TextChanged(object sender, System.EventArgs e)
		{
			VyvolejZmenuObsahu();
		}
		#endregion

		/// <summary>
		/// True allows editing; false makes the text box read-only.
		/// </summary>
		public void nastavEditaci(bool value)
		{
			txtOdpady.ReadOnly = !value;
		}
	}
}
