/*
 * A modal dialog that collects filter text and a sort direction for each of seven columns and
 * hands them back to the code that opened it. The caller reads them from the public text boxes and
 * the public trideni fields. Each sort button, when clicked, moves its own field one step through
 * its three states and swaps the button image to match. The clear button empties only the text
 * boxes. The OK and cancel buttons end the dialog through their DialogResult values, which are set
 * in InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using AspeClient.Tools;
using AspeClient.modulCiselniky;
using AspeClient.modulRealizace;



using AspeShared;
using AspeSdilene;

namespace AspeClient.Rozpocet.ucUdaje.PR.Rozpad.Doplneni
{
	/// <summary>
	/// Summary description for frmFiltrAgr.
	/// </summary>
	public class frmFiltrAgr : AspeBaseForm
	{
        /// <summary>
        /// Sort state per column, read by the caller once the dialog closes: 0 is unsorted, 1
        /// ascending, 2 descending. The click handlers move it through 0, 1, 2 and back to 0. Any
        /// other value matches no branch, so clicks then change neither the state nor the icon.
        /// </summary>
        public int trideniZnacka;
        /// <summary>
        /// Same three-state encoding as trideniZnacka, each paired with one sort button:
        /// trideniNazev with bNazev, trideniMJ with bMJ, trideniJC with bJednCena, trideniDodavatel
        /// with bDodavatel, and trideniJHm1 and trideniJHm2 with bJHm1 and bJHm2.
        /// </summary>
        public int trideniNazev;
        public int trideniMJ;
        public int trideniJC;
        public int trideniDodavatel;
        public int trideniJHm1;
        public int trideniJHm2;

        /// <summary>
        /// Caption labels whose text comes from StringResource in the constructor, after the
        /// resource captions have been applied.
        /// </summary>
        private System.Windows.Forms.Label lZnacka;
		private System.Windows.Forms.Label lNazev;
		private System.Windows.Forms.Label lmj;
		private System.Windows.Forms.Label lJednCena;
		private System.Windows.Forms.Label lDodavatel;
		private System.Windows.Forms.Label lJHm1;
		private System.Windows.Forms.Label lJHm2;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bStorno;
		private System.Windows.Forms.Button bSmazatFiltr;
		/// <summary>
		/// The filter text boxes are public so the caller can read their values after the dialog
		/// returns.
		/// </summary>
		public System.Windows.Forms.TextBox tbZnacka;
		public System.Windows.Forms.TextBox tbNazev;
		public System.Windows.Forms.TextBox tbMJ;
		public System.Windows.Forms.TextBox tbJednCena;
		public System.Windows.Forms.TextBox tbDodavatel;
		public System.Windows.Forms.TextBox tbJHm1;
		public System.Windows.Forms.TextBox tbJHm2;
		/// <summary>
		/// The sort state is held in the trideni fields, not in these buttons; each button's
		/// background image is the only per-button mark of it.
		/// </summary>
		private System.Windows.Forms.Button bZnacka;
		private System.Windows.Forms.Button bNazev;
		private System.Windows.Forms.Button bMJ;
		private System.Windows.Forms.Button bJednCena;
		private System.Windows.Forms.Button bDodavatel;
		private System.Windows.Forms.Button bJHm1;
		private System.Windows.Forms.Button bJHm2;
		/// <summary>
		/// Lookup box set up in InitializeComponent with typCiselniku StandardniAgregace and its
		/// second text box hidden.
		/// </summary>
		private modulCiselniky.ucAutoLookUpTextBox ucAutoLookZnacka;
        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Every sort button starts with the "netrid" icon. This matches only because the sort
		/// fields default to 0. A field set before the dialog is shown will not change the icon
		/// until its button is clicked.
		/// </summary>
		public frmFiltrAgr()
		{

			// The resource manager is keyed by the form type, so the "netrid" image below comes
			// from this form's own resources, the same ones InitializeComponent applies.
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFiltrAgr));
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            bZnacka.BackgroundImage = (System.Drawing.Image)(resources.GetObject("netrid"));
            bZnacka.Tag = 0;
            bNazev.BackgroundImage = (System.Drawing.Image)(resources.GetObject("netrid"));
            bNazev.Tag = 0;
            bMJ.BackgroundImage = (System.Drawing.Image)(resources.GetObject("netrid"));
            bMJ.Tag = 0;
            bJednCena.BackgroundImage = (System.Drawing.Image)(resources.GetObject("netrid"));
            bJednCena.Tag = 0;
            bDodavatel.BackgroundImage = (System.Drawing.Image)(resources.GetObject("netrid"));
            bDodavatel.Tag = 0;
            bJHm1.BackgroundImage = (System.Drawing.Image)(resources.GetObject("netrid"));
            bJHm1.Tag = 0;
            bJHm2.BackgroundImage = (System.Drawing.Image)(resources.GetObject("netrid"));
            bJHm2.Tag = 0;
            
            // The captions are set after InitializeComponent, so these localized strings replace
            // whatever text the resources applied.
            this.Text = StringResource.GetString("strFiltrAgrFiltrovaniAgr");
            this.lZnacka.Text = StringResource.GetString("strLabelZnacka");
            this.lNazev.Text = StringResource.GetString("strLabelNazev");
            this.lmj.Text = StringResource.GetString("strLabelMJ");
            this.lJednCena.Text = StringResource.GetString("strLabelJC");
            this.lDodavatel.Text = StringResource.GetString("strLabelDodavatel");
            this.lJHm1.Text = StringResource.GetString("strLabelJHm1");
            this.lJHm2.Text = StringResource.GetString("strLabelJHm2");
            this.bSmazatFiltr.Text = StringResource.GetString("strVyprazdnitObsahFltru");
            this.bOK.Text = StringResource.GetString("strFiltrAgrOK");
            this.bStorno.Text = StringResource.GetString("strFiltrAgrStorno");
        }
        
        /// <summary>
        /// Subscribed to Load in InitializeComponent; it runs once before the form is first shown
        /// and currently does nothing.
        /// </summary>
        private void frmFiltrAgr_Load(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// bStorno has DialogResult set to Cancel, so ShowDialog returns Cancel. The fields keep
        /// whatever the user changed, so the caller must ignore them.
        /// </summary>
        private void bStorno_Click(object sender, System.EventArgs e)
		{
            // Close leaves the Cancel result the button has already set, and the modal loop then
            // returns it.
            this.Close();
		}
        
        /// <summary>
        /// Only the filter text is emptied. The sort states and their button icons stay as they
        /// are.
        /// </summary>
        private void bSmazatFiltr_Click(object sender, System.EventArgs e)
        {
            // The cleared boxes hold an empty string, not null, when the caller reads them.
            tbZnacka.Text = "";
            tbNazev.Text = "";
            tbMJ.Text = ""; 
            tbJednCena.Text = ""; 
            tbDodavatel.Text = "";
            tbJHm1.Text = "";
            tbJHm2.Text = "";
        }
        
        /// <summary>
        /// bOK has DialogResult set to OK in InitializeComponent, so ShowDialog returns OK. The
        /// caller should read the filter and sort fields only in that case.
        /// </summary>
        private void bOK_Click(object sender, System.EventArgs e)
		{
            // A form shown with ShowDialog is hidden, not disposed, by Close, so the caller can
            // still read the fields afterwards and must dispose the form itself. Close keeps the
            // OK result the button has already set.
            this.Close();
		}
        
        /// <summary>
        /// Each of the seven sort handlers follows the same pattern. The state and the button image
        /// must change together, because the image is the only sign of the state the user sees. The
        /// image keys "vzestupne", "sestupne" and "netrid" must exist in this form's resources, or
        /// the cast yields a null image.
        /// </summary>
        private void bZnacka_Click(object sender, System.EventArgs e)
		{
            // A new resource manager is built on every click and the image is loaded again each
            // time. State 1 shows "vzestupne", state 2 shows "sestupne", and state 0 shows
            // "netrid".
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFiltrAgr));

			// The else-if chain tests the value once before changing it, so one click moves
			// exactly one step. With separate ifs, a click at 0 would pass through 1 and 2 and end
			// at 0 again.
			if (trideniZnacka == 0)
			{
			    bZnacka.BackgroundImage = (System.Drawing.Image)(resources.GetObject("vzestupne"));
				trideniZnacka = 1;
			}
			else if (trideniZnacka == 1)
			{
                bZnacka.BackgroundImage = (System.Drawing.Image)(resources.GetObject("sestupne"));
                trideniZnacka = 2;
			}
			else if (trideniZnacka == 2)
			{
                bZnacka.BackgroundImage = (System.Drawing.Image)(resources.GetObject("netrid"));
                trideniZnacka = 0;
            }
		}
        
        /// <summary>
        /// Same cycle as bZnacka_Click, driving trideniNazev and bNazev. When copying this pattern,
        /// the field and the button must be changed together.
        /// </summary>
        private void bNazev_Click(object sender, System.EventArgs e)
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFiltrAgr));

			if (trideniNazev == 0)
			{
			    bNazev.BackgroundImage = (System.Drawing.Image)(resources.GetObject("vzestupne"));
				trideniNazev = 1;
			}
			else if (trideniNazev == 1)
			{
                bNazev.BackgroundImage = (System.Drawing.Image)(resources.GetObject("sestupne"));
                trideniNazev = 2;
			}
			else if (trideniNazev == 2)
			{
                bNazev.BackgroundImage = (System.Drawing.Image)(resources.GetObject("netrid"));
                trideniNazev = 0;
            }
		}
        
        /// <summary>
        /// Same cycle, driving trideniMJ and the bMJ image.
        /// </summary>
        private void bMJ_Click(object sender, System.EventArgs e)
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFiltrAgr));

			if (trideniMJ == 0)
			{
			    bMJ.BackgroundImage = (System.Drawing.Image)(resources.GetObject("vzestupne"));
				trideniMJ = 1;
			}
			else if (trideniMJ == 1)
			{
                bMJ.BackgroundImage = (System.Drawing.Image)(resources.GetObject("sestupne"));
                trideniMJ = 2;
			}
			else if (trideniMJ == 2)
			{
                bMJ.BackgroundImage = (System.Drawing.Image)(resources.GetObject("netrid"));
                trideniMJ = 0;
            }
		}
        
        /// <summary>
        /// Same cycle, but the field is named trideniJC while the button is bJednCena; the caller
        /// reads trideniJC.
        /// </summary>
        private void bJednCena_Click(object sender, System.EventArgs e)
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFiltrAgr));

			if (trideniJC == 0)
			{
			    bJednCena.BackgroundImage = (System.Drawing.Image)(resources.GetObject("vzestupne"));
				trideniJC = 1;
			}
			else if (trideniJC == 1)
			{
                bJednCena.BackgroundImage = (System.Drawing.Image)(resources.GetObject("sestupne"));
                trideniJC = 2;
			}
			else if (trideniJC == 2)
			{
                bJednCena.BackgroundImage = (System.Drawing.Image)(resources.GetObject("netrid"));
                trideniJC = 0;
            }
		}
        
        /// <summary>
        /// Same cycle, driving trideniDodavatel and the bDodavatel image.
        /// </summary>
        private void bDodavatel_Click(object sender, System.EventArgs e)
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFiltrAgr));

			if (trideniDodavatel == 0)
			{
			    bDodavatel.BackgroundImage = (System.Drawing.Image)(resources.GetObject("vzestupne"));
				trideniDodavatel = 1;
			}
			else if (trideniDodavatel == 1)
			{
                bDodavatel.BackgroundImage = (System.Drawing.Image)(resources.GetObject("sestupne"));
                trideniDodavatel = 2;
			}
			else if (trideniDodavatel == 2)
			{
                bDodavatel.BackgroundImage = (System.Drawing.Image)(resources.GetObject("netrid"));
                trideniDodavatel = 0;
            }
		}
        
        /// <summary>
        /// Same cycle, driving trideniJHm1 and the bJHm1 image.
        /// </summary>
        private void bJHm1_Click(object sender, System.EventArgs e)
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFiltrAgr));

			if (trideniJHm1 == 0)
			{
			    bJHm1.BackgroundImage = (System.Drawing.Image)(resources.GetObject("vzestupne"));
				trideniJHm1 = 1;
			}
			else if (trideniJHm1 == 1)
			{
                bJHm1.BackgroundImage = (System.Drawing.Image)(resources.GetObject("sestupne"));
                trideniJHm1 = 2;
			}
			else if (trideniJHm1 == 2)
			{
                bJHm1.BackgroundImage = (System.Drawing.Image)(resources.GetObject("netrid"));
                trideniJHm1 = 0;
            }
		}
        
        /// <summary>
        /// Same cycle, driving trideniJHm2 and the bJHm2 image.
        /// </summary>
        private void bJHm2_Click(object sender, System.EventArgs e)
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFiltrAgr));

			if (trideniJHm2 == 0)
			{
			    bJHm2.BackgroundImage = (System.Drawing.Image)(resources.GetObject("vzestupne"));
				trideniJHm2 = 1;
			}
			else if (trideniJHm2 == 1)
			{
                bJHm2.BackgroundImage = (System.Drawing.Image)(resources.GetObject("sestupne"));
                trideniJHm2 = 2;
			}
			else if (trideniJHm2 == 2)
			{
                bJHm2.BackgroundImage = (System.Drawing.Image)(resources.GetObject("netrid"));
                trideniJHm2 = 0;
            }
		}

        private void ucAutoLookZnacka_OnThreeDotButtonClick(object sender)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only on an explicit Dispose, not from the finalizer.
			// The base call runs in both cases.
			if( disposing )
			{
				// The null check lets Dispose run when no container was ever created.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Called last, so this form's own components are released before the base form tears
			// down its controls and handle.
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFiltrAgr));
			this.lZnacka = new System.Windows.Forms.Label();
			this.tbZnacka = new System.Windows.Forms.TextBox();
			this.tbNazev = new System.Windows.Forms.TextBox();
			this.lNazev = new System.Windows.Forms.Label();
			this.tbMJ = new System.Windows.Forms.TextBox();
			this.lmj = new System.Windows.Forms.Label();
			this.tbJednCena = new System.Windows.Forms.TextBox();
			this.lJednCena = new System.Windows.Forms.Label();
			this.tbDodavatel = new System.Windows.Forms.TextBox();
			this.lDodavatel = new System.Windows.Forms.Label();
			this.tbJHm1 = new System.Windows.Forms.TextBox();
			this.lJHm1 = new System.Windows.Forms.Label();
			this.tbJHm2 = new System.Windows.Forms.TextBox();
			this.lJHm2 = new System.Windows.Forms.Label();
			this.bOK = new System.Windows.Forms.Button();
			this.bStorno = new System.Windows.Forms.Button();
			this.bSmazatFiltr = new System.Windows.Forms.Button();
			this.bZnacka = new System.Windows.Forms.Button();
			this.bNazev = new System.Windows.Forms.Button();
			this.bMJ = new System.Windows.Forms.Button();
			this.bJednCena = new System.Windows.Forms.Button();
			this.bDodavatel = new System.Windows.Forms.Button();
			this.bJHm1 = new System.Windows.Forms.Button();
			this.bJHm2 = new System.Windows.Forms.Button();
			this.ucAutoLookZnacka = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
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
			// lZnacka
			// 
			resources.ApplyResources(this.lZnacka, "lZnacka");
			this.errorProvider.SetError(this.lZnacka, resources.GetString("lZnacka.Error"));
			this.helpProvider.SetHelpKeyword(this.lZnacka, resources.GetString("lZnacka.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.lZnacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lZnacka.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.lZnacka, resources.GetString("lZnacka.HelpString"));
			this.errorProvider.SetIconAlignment(this.lZnacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lZnacka.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lZnacka, ((int)(resources.GetObject("lZnacka.IconPadding"))));
			this.lZnacka.Name = "lZnacka";
			this.helpProvider.SetShowHelp(this.lZnacka, ((bool)(resources.GetObject("lZnacka.ShowHelp"))));
			this.toolTip.SetToolTip(this.lZnacka, resources.GetString("lZnacka.ToolTip"));
			this.toolTip.SetToolTipTitle(this.lZnacka, resources.GetString("lZnacka.ToolTipTitle"));
			// 
			// tbZnacka
			// 
			resources.ApplyResources(this.tbZnacka, "tbZnacka");
			this.errorProvider.SetError(this.tbZnacka, resources.GetString("tbZnacka.Error"));
			this.helpProvider.SetHelpKeyword(this.tbZnacka, resources.GetString("tbZnacka.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.tbZnacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbZnacka.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.tbZnacka, resources.GetString("tbZnacka.HelpString"));
			this.errorProvider.SetIconAlignment(this.tbZnacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbZnacka.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.tbZnacka, ((int)(resources.GetObject("tbZnacka.IconPadding"))));
			this.tbZnacka.Name = "tbZnacka";
			this.helpProvider.SetShowHelp(this.tbZnacka, ((bool)(resources.GetObject("tbZnacka.ShowHelp"))));
			this.toolTip.SetToolTip(this.tbZnacka, resources.GetString("tbZnacka.ToolTip"));
			this.toolTip.SetToolTipTitle(this.tbZnacka, resources.GetString("tbZnacka.ToolTipTitle"));
			// 
			// tbNazev
			// 
			resources.ApplyResources(this.tbNazev, "tbNazev");
			this.errorProvider.SetError(this.tbNazev, resources.GetString("tbNazev.Error"));
			this.helpProvider.SetHelpKeyword(this.tbNazev, resources.GetString("tbNazev.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.tbNazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbNazev.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.tbNazev, resources.GetString("tbNazev.HelpString"));
			this.errorProvider.SetIconAlignment(this.tbNazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbNazev.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.tbNazev, ((int)(resources.GetObject("tbNazev.IconPadding"))));
			this.tbNazev.Name = "tbNazev";
			this.helpProvider.SetShowHelp(this.tbNazev, ((bool)(resources.GetObject("tbNazev.ShowHelp"))));
			this.toolTip.SetToolTip(this.tbNazev, resources.GetString("tbNazev.ToolTip"));
			this.toolTip.SetToolTipTitle(this.tbNazev, resources.GetString("tbNazev.ToolTipTitle"));
			// 
			// lNazev
			// 
			resources.ApplyResources(this.lNazev, "lNazev");
			this.errorProvider.SetError(this.lNazev, resources.GetString("lNazev.Error"));
			this.helpProvider.SetHelpKeyword(this.lNazev, resources.GetString("lNazev.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.lNazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lNazev.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.lNazev, resources.GetString("lNazev.HelpString"));
			this.errorProvider.SetIconAlignment(this.lNazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lNazev.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lNazev, ((int)(resources.GetObject("lNazev.IconPadding"))));
			this.lNazev.Name = "lNazev";
			this.helpProvider.SetShowHelp(this.lNazev, ((bool)(resources.GetObject("lNazev.ShowHelp"))));
			this.toolTip.SetToolTip(this.lNazev, resources.GetString("lNazev.ToolTip"));
			this.toolTip.SetToolTipTitle(this.lNazev, resources.GetString("lNazev.ToolTipTitle"));
			// 
			// tbMJ
			// 
			resources.ApplyResources(this.tbMJ, "tbMJ");
			this.errorProvider.SetError(this.tbMJ, resources.GetString("tbMJ.Error"));
			this.helpProvider.SetHelpKeyword(this.tbMJ, resources.GetString("tbMJ.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.tbMJ, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbMJ.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.tbMJ, resources.GetString("tbMJ.HelpString"));
			this.errorProvider.SetIconAlignment(this.tbMJ, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbMJ.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.tbMJ, ((int)(resources.GetObject("tbMJ.IconPadding"))));
			this.tbMJ.Name = "tbMJ";
			this.helpProvider.SetShowHelp(this.tbMJ, ((bool)(resources.GetObject("tbMJ.ShowHelp"))));
			this.toolTip.SetToolTip(this.tbMJ, resources.GetString("tbMJ.ToolTip"));
			this.toolTip.SetToolTipTitle(this.tbMJ, resources.GetString("tbMJ.ToolTipTitle"));
			// 
			// lmj
			// 
			resources.ApplyResources(this.lmj, "lmj");
			this.errorProvider.SetError(this.lmj, resources.GetString("lmj.Error"));
			this.helpProvider.SetHelpKeyword(this.lmj, resources.GetString("lmj.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.lmj, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lmj.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.lmj, resources.GetString("lmj.HelpString"));
			this.errorProvider.SetIconAlignment(this.lmj, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lmj.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lmj, ((int)(resources.GetObject("lmj.IconPadding"))));
			this.lmj.Name = "lmj";
			this.helpProvider.SetShowHelp(this.lmj, ((bool)(resources.GetObject("lmj.ShowHelp"))));
			this.toolTip.SetToolTip(this.lmj, resources.GetString("lmj.ToolTip"));
			this.toolTip.SetToolTipTitle(this.lmj, resources.GetString("lmj.ToolTipTitle"));
			// 
			// tbJednCena
			// 
			resources.ApplyResources(this.tbJednCena, "tbJednCena");
			this.errorProvider.SetError(this.tbJednCena, resources.GetString("tbJednCena.Error"));
			this.helpProvider.SetHelpKeyword(this.tbJednCena, resources.GetString("tbJednCena.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.tbJednCena, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbJednCena.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.tbJednCena, resources.GetString("tbJednCena.HelpString"));
			this.errorProvider.SetIconAlignment(this.tbJednCena, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbJednCena.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.tbJednCena, ((int)(resources.GetObject("tbJednCena.IconPadding"))));
			this.tbJednCena.Name = "tbJednCena";
			this.helpProvider.SetShowHelp(this.tbJednCena, ((bool)(resources.GetObject("tbJednCena.ShowHelp"))));
			this.toolTip.SetToolTip(this.tbJednCena, resources.GetString("tbJednCena.ToolTip"));
			this.toolTip.SetToolTipTitle(this.tbJednCena, resources.GetString("tbJednCena.ToolTipTitle"));
			// 
			// lJednCena
			// 
			resources.ApplyResources(this.lJednCena, "lJednCena");
			this.errorProvider.SetError(this.lJednCena, resources.GetString("lJednCena.Error"));
			this.helpProvider.SetHelpKeyword(this.lJednCena, resources.GetString("lJednCena.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.lJednCena, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lJednCena.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.lJednCena, resources.GetString("lJednCena.HelpString"));
			this.errorProvider.SetIconAlignment(this.lJednCena, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lJednCena.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lJednCena, ((int)(resources.GetObject("lJednCena.IconPadding"))));
			this.lJednCena.Name = "lJednCena";
			this.helpProvider.SetShowHelp(this.lJednCena, ((bool)(resources.GetObject("lJednCena.ShowHelp"))));
			this.toolTip.SetToolTip(this.lJednCena, resources.GetString("lJednCena.ToolTip"));
			this.toolTip.SetToolTipTitle(this.lJednCena, resources.GetString("lJednCena.ToolTipTitle"));
			// 
			// tbDodavatel
			// 
			resources.ApplyResources(this.tbDodavatel, "tbDodavatel");
			this.errorProvider.SetError(this.tbDodavatel, resources.GetString("tbDodavatel.Error"));
			this.helpProvider.SetHelpKeyword(this.tbDodavatel, resources.GetString("tbDodavatel.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.tbDodavatel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbDodavatel.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.tbDodavatel, resources.GetString("tbDodavatel.HelpString"));
			this.errorProvider.SetIconAlignment(this.tbDodavatel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbDodavatel.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.tbDodavatel, ((int)(resources.GetObject("tbDodavatel.IconPadding"))));
			this.tbDodavatel.Name = "tbDodavatel";
			this.helpProvider.SetShowHelp(this.tbDodavatel, ((bool)(resources.GetObject("tbDodavatel.ShowHelp"))));
			this.toolTip.SetToolTip(this.tbDodavatel, resources.GetString("tbDodavatel.ToolTip"));
			this.toolTip.SetToolTipTitle(this.tbDodavatel, resources.GetString("tbDodavatel.ToolTipTitle"));
			// 
			// lDodavatel
			// 
			resources.ApplyResources(this.lDodavatel, "lDodavatel");
			this.errorProvider.SetError(this.lDodavatel, resources.GetString("lDodavatel.Error"));
			this.helpProvider.SetHelpKeyword(this.lDodavatel, resources.GetString("lDodavatel.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.lDodavatel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lDodavatel.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.lDodavatel, resources.GetString("lDodavatel.HelpString"));
			this.errorProvider.SetIconAlignment(this.lDodavatel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lDodavatel.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lDodavatel, ((int)(resources.GetObject("lDodavatel.IconPadding"))));
			this.lDodavatel.Name = "lDodavatel";
			this.helpProvider.SetShowHelp(this.lDodavatel, ((bool)(resources.GetObject("lDodavatel.ShowHelp"))));
			this.toolTip.SetToolTip(this.lDodavatel, resources.GetString("lDodavatel.ToolTip"));
			this.toolTip.SetToolTipTitle(this.lDodavatel, resources.GetString("lDodavatel.ToolTipTitle"));
			// 
			// tbJHm1
			// 
			resources.ApplyResources(this.tbJHm1, "tbJHm1");
			this.errorProvider.SetError(this.tbJHm1, resources.GetString("tbJHm1.Error"));
			this.helpProvider.SetHelpKeyword(this.tbJHm1, resources.GetString("tbJHm1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.tbJHm1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbJHm1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.tbJHm1, resources.GetString("tbJHm1.HelpString"));
			this.errorProvider.SetIconAlignment(this.tbJHm1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbJHm1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.tbJHm1, ((int)(resources.GetObject("tbJHm1.IconPadding"))));
			this.tbJHm1.Name = "tbJHm1";
			this.helpProvider.SetShowHelp(this.tbJHm1, ((bool)(resources.GetObject("tbJHm1.ShowHelp"))));
			this.toolTip.SetToolTip(this.tbJHm1, resources.GetString("tbJHm1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.tbJHm1, resources.GetString("tbJHm1.ToolTipTitle"));
			// 
			// lJHm1
			// 
			resources.ApplyResources(this.lJHm1, "lJHm1");
			this.errorProvider.SetError(this.lJHm1, resources.GetString("lJHm1.Error"));
			this.helpProvider.SetHelpKeyword(this.lJHm1, resources.GetString("lJHm1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.lJHm1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lJHm1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.lJHm1, resources.GetString("lJHm1.HelpString"));
			this.errorProvider.SetIconAlignment(this.lJHm1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lJHm1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lJHm1, ((int)(resources.GetObject("lJHm1.IconPadding"))));
			this.lJHm1.Name = "lJHm1";
			this.helpProvider.SetShowHelp(this.lJHm1, ((bool)(resources.GetObject("lJHm1.ShowHelp"))));
			this.toolTip.SetToolTip(this.lJHm1, resources.GetString("lJHm1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.lJHm1, resources.GetString("lJHm1.ToolTipTitle"));
			// 
			// tbJHm2
			// 
			resources.ApplyResources(this.tbJHm2, "tbJHm2");
			this.errorProvider.SetError(this.tbJHm2, resources.GetString("tbJHm2.Error"));
			this.helpProvider.SetHelpKeyword(this.tbJHm2, resources.GetString("tbJHm2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.tbJHm2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tbJHm2.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.tbJHm2, resources.GetString("tbJHm2.HelpString"));
			this.errorProvider.SetIconAlignment(this.tbJHm2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tbJHm2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.tbJHm2, ((int)(resources.GetObject("tbJHm2.IconPadding"))));
			this.tbJHm2.Name = "tbJHm2";
			this.helpProvider.SetShowHelp(this.tbJHm2, ((bool)(resources.GetObject("tbJHm2.ShowHelp"))));
			this.toolTip.SetToolTip(this.tbJHm2, resources.GetString("tbJHm2.ToolTip"));
			this.toolTip.SetToolTipTitle(this.tbJHm2, resources.GetString("tbJHm2.ToolTipTitle"));
			// 
			// lJHm2
			// 
			resources.ApplyResources(this.lJHm2, "lJHm2");
			this.errorProvider.SetError(this.lJHm2, resources.GetString("lJHm2.Error"));
			this.helpProvider.SetHelpKeyword(this.lJHm2, resources.GetString("lJHm2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.lJHm2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lJHm2.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.lJHm2, resources.GetString("lJHm2.HelpString"));
			this.errorProvider.SetIconAlignment(this.lJHm2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lJHm2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lJHm2, ((int)(resources.GetObject("lJHm2.IconPadding"))));
			this.lJHm2.Name = "lJHm2";
			this.helpProvider.SetShowHelp(this.lJHm2, ((bool)(resources.GetObject("lJHm2.ShowHelp"))));
			this.toolTip.SetToolTip(this.lJHm2, resources.GetString("lJHm2.ToolTip"));
			this.toolTip.SetToolTipTitle(this.lJHm2, resources.GetString("lJHm2.ToolTipTitle"));
			// 
			// bOK
			// 
			resources.ApplyResources(this.bOK, "bOK");
			this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.errorProvider.SetError(this.bOK, resources.GetString("bOK.Error"));
			this.helpProvider.SetHelpKeyword(this.bOK, resources.GetString("bOK.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.bOK, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bOK.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.bOK, resources.GetString("bOK.HelpString"));
			this.errorProvider.SetIconAlignment(this.bOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("bOK.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.bOK, ((int)(resources.GetObject("bOK.IconPadding"))));
			this.bOK.Name = "bOK";
			this.helpProvider.SetShowHelp(this.bOK, ((bool)(resources.GetObject("bOK.ShowHelp"))));
			this.toolTip.SetToolTip(this.bOK, resources.GetString("bOK.ToolTip"));
			this.toolTip.SetToolTipTitle(this.bOK, resources.GetString("bOK.ToolTipTitle"));
			this.bOK.UseVisualStyleBackColor = true;
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// bStorno
			// 
			resources.ApplyResources(this.bStorno, "bStorno");
			this.bStorno.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.errorProvider.SetError(this.bStorno, resources.GetString("bStorno.Error"));
			this.helpProvider.SetHelpKeyword(this.bStorno, resources.GetString("bStorno.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.bStorno, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bStorno.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.bStorno, resources.GetString("bStorno.HelpString"));
			this.errorProvider.SetIconAlignment(this.bStorno, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("bStorno.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.bStorno, ((int)(resources.GetObject("bStorno.IconPadding"))));
			this.bStorno.Name = "bStorno";
			this.helpProvider.SetShowHelp(this.bStorno, ((bool)(resources.GetObject("bStorno.ShowHelp"))));
			this.toolTip.SetToolTip(this.bStorno, resources.GetString("bStorno.ToolTip"));
			this.toolTip.SetToolTipTitle(this.bStorno, resources.GetString("bStorno.ToolTipTitle"));
			this.bStorno.UseVisualStyleBackColor = true;
			this.bStorno.Click += new System.EventHandler(this.bStorno_Click);
			// 
			// bSmazatFiltr
			// 
			resources.ApplyResources(this.bSmazatFiltr, "bSmazatFiltr");
			this.errorProvider.SetError(this.bSmazatFiltr, resources.GetString("bSmazatFiltr.Error"));
			this.helpProvider.SetHelpKeyword(this.bSmazatFiltr, resources.GetString("bSmazatFiltr.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.bSmazatFiltr, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bSmazatFiltr.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.bSmazatFiltr, resources.GetString("bSmazatFiltr.HelpString"));
			this.errorProvider.SetIconAlignment(this.bSmazatFiltr, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("bSmazatFiltr.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.bSmazatFiltr, ((int)(resources.GetObject("bSmazatFiltr.IconPadding"))));
			this.bSmazatFiltr.Name = "bSmazatFiltr";
			this.helpProvider.SetShowHelp(this.bSmazatFiltr, ((bool)(resources.GetObject("bSmazatFiltr.ShowHelp"))));
			this.toolTip.SetToolTip(this.bSmazatFiltr, resources.GetString("bSmazatFiltr.ToolTip"));
			this.toolTip.SetToolTipTitle(this.bSmazatFiltr, resources.GetString("bSmazatFiltr.ToolTipTitle"));
			this.bSmazatFiltr.UseVisualStyleBackColor = true;
			this.bSmazatFiltr.Click += new System.EventHandler(this.bSmazatFiltr_Click);
			// 
			// bZnacka
			// 
			resources.ApplyResources(this.bZnacka, "bZnacka");
			this.errorProvider.SetError(this.bZnacka, resources.GetString("bZnacka.Error"));
			this.helpProvider.SetHelpKeyword(this.bZnacka, resources.GetString("bZnacka.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.bZnacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bZnacka.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.bZnacka, resources.GetString("bZnacka.HelpString"));
			this.errorProvider.SetIconAlignment(this.bZnacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("bZnacka.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.bZnacka, ((int)(resources.GetObject("bZnacka.IconPadding"))));
			this.bZnacka.Name = "bZnacka";
			this.helpProvider.SetShowHelp(this.bZnacka, ((bool)(resources.GetObject("bZnacka.ShowHelp"))));
			this.toolTip.SetToolTip(this.bZnacka, resources.GetString("bZnacka.ToolTip"));
			this.toolTip.SetToolTipTitle(this.bZnacka, resources.GetString("bZnacka.ToolTipTitle"));
			this.bZnacka.UseVisualStyleBackColor = true;
			this.bZnacka.Click += new System.EventHandler(this.bZnacka_Click);
			// 
			// bNazev
			// 
			resources.ApplyResources(this.bNazev, "bNazev");
			this.errorProvider.SetError(this.bNazev, resources.GetString("bNazev.Error"));
			this.helpProvider.SetHelpKeyword(this.bNazev, resources.GetString("bNazev.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.bNazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bNazev.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.bNazev, resources.GetString("bNazev.HelpString"));
			this.errorProvider.SetIconAlignment(this.bNazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("bNazev.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.bNazev, ((int)(resources.GetObject("bNazev.IconPadding"))));
			this.bNazev.Name = "bNazev";
			this.helpProvider.SetShowHelp(this.bNazev, ((bool)(resources.GetObject("bNazev.ShowHelp"))));
			this.toolTip.SetToolTip(this.bNazev, resources.GetString("bNazev.ToolTip"));
			this.toolTip.SetToolTipTitle(this.bNazev, resources.GetString("bNazev.ToolTipTitle"));
			this.bNazev.UseVisualStyleBackColor = true;
			this.bNazev.Click += new System.EventHandler(this.bNazev_Click);
			// 
			// bMJ
			// 
			resources.ApplyResources(this.bMJ, "bMJ");
			this.errorProvider.SetError(this.bMJ, resources.GetString("bMJ.Error"));
			this.helpProvider.SetHelpKeyword(this.bMJ, resources.GetString("bMJ.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.bMJ, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bMJ.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.bMJ, resources.GetString("bMJ.HelpString"));
			this.errorProvider.SetIconAlignment(this.bMJ, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("bMJ.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.bMJ, ((int)(resources.GetObject("bMJ.IconPadding"))));
			this.bMJ.Name = "bMJ";
			this.helpProvider.SetShowHelp(this.bMJ, ((bool)(resources.GetObject("bMJ.ShowHelp"))));
			this.toolTip.SetToolTip(this.bMJ, resources.GetString("bMJ.ToolTip"));
			this.toolTip.SetToolTipTitle(this.bMJ, resources.GetString("bMJ.ToolTipTitle"));
			this.bMJ.UseVisualStyleBackColor = true;
			this.bMJ.Click += new System.EventHandler(this.bMJ_Click);
			// 
			// bJednCena
			// 
			resources.ApplyResources(this.bJednCena, "bJednCena");
			this.errorProvider.SetError(this.bJednCena, resources.GetString("bJednCena.Error"));
			this.helpProvider.SetHelpKeyword(this.bJednCena, resources.GetString("bJednCena.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.bJednCena, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bJednCena.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.bJednCena, resources.GetString("bJednCena.HelpString"));
			this.errorProvider.SetIconAlignment(this.bJednCena, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("bJednCena.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.bJednCena, ((int)(resources.GetObject("bJednCena.IconPadding"))));
			this.bJednCena.Name = "bJednCena";
			this.helpProvider.SetShowHelp(this.bJednCena, ((bool)(resources.GetObject("bJednCena.ShowHelp"))));
			this.toolTip.SetToolTip(this.bJednCena, resources.GetString("bJednCena.ToolTip"));
			this.toolTip.SetToolTipTitle(this.bJednCena, resources.GetString("bJednCena.ToolTipTitle"));
			this.bJednCena.UseVisualStyleBackColor = true;
			this.bJednCena.Click += new System.EventHandler(this.bJednCena_Click);
			// 
			// bDodavatel
			// 
			resources.ApplyResources(this.bDodavatel, "bDodavatel");
			this.errorProvider.SetError(this.bDodavatel, resources.GetString("bDodavatel.Error"));
			this.helpProvider.SetHelpKeyword(this.bDodavatel, resources.GetString("bDodavatel.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.bDodavatel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bDodavatel.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.bDodavatel, resources.GetString("bDodavatel.HelpString"));
			this.errorProvider.SetIconAlignment(this.bDodavatel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("bDodavatel.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.bDodavatel, ((int)(resources.GetObject("bDodavatel.IconPadding"))));
			this.bDodavatel.Name = "bDodavatel";
			this.helpProvider.SetShowHelp(this.bDodavatel, ((bool)(resources.GetObject("bDodavatel.ShowHelp"))));
			this.toolTip.SetToolTip(this.bDodavatel, resources.GetString("bDodavatel.ToolTip"));
			this.toolTip.SetToolTipTitle(this.bDodavatel, resources.GetString("bDodavatel.ToolTipTitle"));
			this.bDodavatel.UseVisualStyleBackColor = true;
			this.bDodavatel.Click += new System.EventHandler(this.bDodavatel_Click);
			// 
			// bJHm1
			// 
			resources.ApplyResources(this.bJHm1, "bJHm1");
			this.errorProvider.SetError(this.bJHm1, resources.GetString("bJHm1.Error"));
			this.helpProvider.SetHelpKeyword(this.bJHm1, resources.GetString("bJHm1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.bJHm1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bJHm1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.bJHm1, resources.GetString("bJHm1.HelpString"));
			this.errorProvider.SetIconAlignment(this.bJHm1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("bJHm1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.bJHm1, ((int)(resources.GetObject("bJHm1.IconPadding"))));
			this.bJHm1.Name = "bJHm1";
			this.helpProvider.SetShowHelp(this.bJHm1, ((bool)(resources.GetObject("bJHm1.ShowHelp"))));
			this.toolTip.SetToolTip(this.bJHm1, resources.GetString("bJHm1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.bJHm1, resources.GetString("bJHm1.ToolTipTitle"));
			this.bJHm1.UseVisualStyleBackColor = true;
			this.bJHm1.Click += new System.EventHandler(this.bJHm1_Click);
			// 
			// bJHm2
			// 
			resources.ApplyResources(this.bJHm2, "bJHm2");
			this.errorProvider.SetError(this.bJHm2, resources.GetString("bJHm2.Error"));
			this.helpProvider.SetHelpKeyword(this.bJHm2, resources.GetString("bJHm2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.bJHm2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bJHm2.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.bJHm2, resources.GetString("bJHm2.HelpString"));
			this.errorProvider.SetIconAlignment(this.bJHm2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("bJHm2.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.bJHm2, ((int)(resources.GetObject("bJHm2.IconPadding"))));
			this.bJHm2.Name = "bJHm2";
			this.helpProvider.SetShowHelp(this.bJHm2, ((bool)(resources.GetObject("bJHm2.ShowHelp"))));
			this.toolTip.SetToolTip(this.bJHm2, resources.GetString("bJHm2.ToolTip"));
			this.toolTip.SetToolTipTitle(this.bJHm2, resources.GetString("bJHm2.ToolTipTitle"));
			this.bJHm2.UseVisualStyleBackColor = true;
			this.bJHm2.Click += new System.EventHandler(this.bJHm2_Click);
			// 
			// ucAutoLookZnacka
			// 
			resources.ApplyResources(this.ucAutoLookZnacka, "ucAutoLookZnacka");
			this.ucAutoLookZnacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.errorProvider.SetError(this.ucAutoLookZnacka, resources.GetString("ucAutoLookZnacka.Error"));
			this.ucAutoLookZnacka.ExpressionFilter = null;
			this.ucAutoLookZnacka.FirstBoxWidth = 0;
			this.helpProvider.SetHelpKeyword(this.ucAutoLookZnacka, resources.GetString("ucAutoLookZnacka.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.ucAutoLookZnacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucAutoLookZnacka.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.ucAutoLookZnacka, resources.GetString("ucAutoLookZnacka.HelpString"));
			this.errorProvider.SetIconAlignment(this.ucAutoLookZnacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucAutoLookZnacka.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.ucAutoLookZnacka, ((int)(resources.GetObject("ucAutoLookZnacka.IconPadding"))));
			this.ucAutoLookZnacka.Name = "ucAutoLookZnacka";
			this.ucAutoLookZnacka.ReadOnly = false;
			this.ucAutoLookZnacka.SecondTextBoxVisible = false;
			this.ucAutoLookZnacka.SecondTextExpression = null;
			this.helpProvider.SetShowHelp(this.ucAutoLookZnacka, ((bool)(resources.GetObject("ucAutoLookZnacka.ShowHelp"))));
			this.toolTip.SetToolTip(this.ucAutoLookZnacka, resources.GetString("ucAutoLookZnacka.ToolTip"));
			this.toolTip.SetToolTipTitle(this.ucAutoLookZnacka, resources.GetString("ucAutoLookZnacka.ToolTipTitle"));
			this.ucAutoLookZnacka.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.StandardniAgregace;
			// 
			// frmFiltrAgr
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ucAutoLookZnacka);
			this.Controls.Add(this.bJHm2);
			this.Controls.Add(this.bJHm1);
			this.Controls.Add(this.bDodavatel);
			this.Controls.Add(this.bJednCena);
			this.Controls.Add(this.bMJ);
			this.Controls.Add(this.bNazev);
			this.Controls.Add(this.bZnacka);
			this.Controls.Add(this.bSmazatFiltr);
			this.Controls.Add(this.bStorno);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.tbJHm2);
			this.Controls.Add(this.lJHm2);
			this.Controls.Add(this.tbJHm1);
			this.Controls.Add(this.lJHm1);
			this.Controls.Add(this.tbDodavatel);
			this.Controls.Add(this.lDodavatel);
			this.Controls.Add(this.tbJednCena);
			this.Controls.Add(this.lJednCena);
			this.Controls.Add(this.tbMJ);
			this.Controls.Add(this.lmj);
			this.Controls.Add(this.tbNazev);
			this.Controls.Add(this.lNazev);
			this.Controls.Add(this.tbZnacka);
			this.Controls.Add(this.lZnacka);
			this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.Name = "frmFiltrAgr";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.Load += new System.EventHandler(this.frmFiltrAgr_Load);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
