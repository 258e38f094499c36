/*
 * Declares the fields of a Windows Forms user control derived from AspeBaseControl: labels,
 * panels, expanders and C1ExTextBox fields for quantities and prices, plus flags and cached
 * values. The constructor runs InitializeComponent first, so every designer-created control exists
 * before two inner text boxes get KeyDown handlers. Only at run time does it then create a
 * VykazVymerEdit, fill panelProVykazVymer with it and listen to its PosledniVysledekChanged event.
 * Dispose releases the designer's components container before the base control's own cleanup.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using AspeClient.Tools;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.C1Ex;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.Buttons;
using AspeClient.SdileneCtrls.TabControls;
using AspeClient.modulCiselniky;
using AspeClient.modulCiselniky.ucCis;

using System.Data;


using Aldemex.Dms.Shared;
using AspeServer.Interface;
using System.Drawing.Drawing2D;
using System.Reflection.Emit;
using ICSharpCode.SharpZipLib.Zip;
using System.Timers;
using C1.Win.C1TrueDBGrid;
using C1.Win.C1FlexGrid;
using System.ComponentModel.Design;


namespace AspeClient.modulRealizace.Controls.PolozkaZP.Udaje
{
    public partial class Udaje_PolozkaZP_Udaje : AspeClient.Tools.AspeBaseControl
    {
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private AspeTextBox textBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel dropDown;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;   
        private AspeTextBox textBoxPoradoveCisloPolozky;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxPR_OC_Celkem;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxPR_jNC;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxPR_jOC;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBoxPR_NC_Celk;
        private bool UzaviratCerpani = false;
        private bool Cerpat_Dodatky_zvlast = false;
        private AspeServer.Interface.IZakazka iZak = null;
        public AspeClient.modulRealizace.Controls.PolozkaZP.ucDod.ucPRDodRezim ucRozpisDodavatele;

        private System.Windows.Forms.Panel panel1;

        private int newRadek = -1000;
        private System.Windows.Forms.Label label11;
        private int mnOCcerp = 0;
        private int mnOC = 0;
        private int mnJC = 0;

        private System.Windows.Forms.Label label5;
        private decimal StareMnozstvi = 0;
        private decimal StareProvedeno = 0;

        private System.Windows.Forms.Label label2;
        public C1ExTextBox c1ExTBZbyvaCelkem;
        private bool progShut = false;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel2;
        private Panel dropDownPanel4;
        private ucAutoLookUpTextBox ucAutoLookUpTextBox2;
        private ucAutoLookUpTextBox ucAutoLookUpTextBox1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        public C1ExTextBox c1ExTextBox1;
        public C1ExTextBox c1TBAktMnozstvi;
        private System.Windows.Forms.Label label32;
        private string puvodniTechSpec = "";
        private AspeExpander dropDownRozpoctovano;
        private AspeDescriptionExpander dropDownPopis;
        private TextBox textBoxAnglPopis;
        private TextBox textBoxCeskiPopis;
        private Panel HorniPanel;
        public mySplitter splitter2;
        public C1ExTextBox c1ExTBCerpanoCelkem;
        private AspeTabControl2Ex aspeTabControl2Ex1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private AspeExpander dropDownPanel3;
        private Panel dropDownPanel1;
        public C1ExTextBox c1TextBoxFakturovanoCenaCelkem;
        public C1ExTextBox c1TextBoxFakturovanoMnozstviZbyva;
        public C1ExTextBox c1TextBoxFakturovanoMnozstviCelkem;
        public C1ExTextBox c1TextBoxFakturovanoCenaZbyva;
        public C1ExTextBox c1TextBoxFakturovanoCenaNaPolozce;
        private System.Windows.Forms.Label label12;
        public C1ExTextBox c1TextBoxFakturovanoMnozstviNaPolozce;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label25;
        /// <summary>
        /// The property only forwards get and set to aspeDescriptionExpander1. Setting it swaps the
        /// field's reference but does not add the new expander to, or remove the old one from, any
        /// Controls collection.
        /// </summary>
        public AspeDescriptionExpander specifikace { set { aspeDescriptionExpander1 = value; } get { return aspeDescriptionExpander1; } }
        private AspeExpander dropDownPanel5;
        private Panel dropDownPanel2;
        public C1ExTextBox c1TextBoxProvedenoCenaZbyva;
        public C1ExTextBox c1TextBoxProvedenoMnozstviNaPolozce; 
        public C1ExTextBox c1TextBoxProvedenoCenaNaPolozce;
        private System.Windows.Forms.Label label15;
        public C1ExTextBox c1TextBoxProvedenoMnozstviZbyva;
        public C1ExTextBox c1TextBoxProvedenoCenaCelkem;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label3;
        public C1ExTextBox c1TextBoxProvedenoMnozstviCelkem;
       
        private Panel panelProVykazVymer;
       /// <summary>
       /// This stays null when the control is hosted in the designer, because the constructor
       /// creates it only outside design time. Code that uses it must allow for null.
       /// </summary>
       public AspeClient.SdileneCtrls.MR.VykazVymerEdit _vykazVymer = null;
        private AspeDescriptionExpander aspeDescriptionExpander1;
        private TextBox textBox1;
        private TextBox textBox3;
        private AspeDescriptionExpander dropDownPopisJazyk;
        private TextBox textBox4;
        private TextBox textBox5;
        private DateTime dat_uzaverky;
        private Panel panelJazyk;
        private System.Windows.Forms.Label labelJazyk;
        private DataRowView radekMow;
        private AspeTextBox2 textBoxNazev_Jazyk;
        private AspeRichtTextBox aspeRichtTextBox1;
        private frmPoznamka frmPoznamka1;

        /// <summary>
        /// Udaje_PolozkaZP_Udaje
        /// </summary>
        public Udaje_PolozkaZP_Udaje()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // The handlers are attached to the inner box rather than to the wrapper, so keys typed
            // into the editable field reach them. This must follow InitializeComponent, because
            // before that call the text box fields are still null and this line would throw a
            // NullReferenceException.
            c1TextBoxFakturovanoMnozstviNaPolozce.box.KeyDown += new KeyEventHandler(c1TextBoxFakturovanoMnozstviNaPolozce_KeyDown);
            c1TextBoxProvedenoMnozstviNaPolozce.box.KeyDown += new KeyEventHandler(c1TextBoxProvedenoMnozstviNaPolozce_KeyDown);
            // LicenseManager.UsageMode is Designtime while a forms designer hosts the control.
            // Skipping this block there keeps the designer from building and embedding the live
            // VykazVymerEdit editor.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)//ze vykaz vymeru
            {
                _vykazVymer = new SdileneCtrls.MR.VykazVymerEdit();
                // Fill docking sizes the editor to the whole of panelProVykazVymer and keeps it
                // that size whenever the panel resizes.
                _vykazVymer.Dock = DockStyle.Fill;
                this.panelProVykazVymer.Controls.Add(_vykazVymer);
                // After this subscription, every change of the editor's last result calls
                // _vykazVymer_PosledniVysledekChanged on this control.
                _vykazVymer.PosledniVysledekChanged += new SdileneCtrls.MR.VykazVymerEdit.PosledniVysledekChangedHandler(_vykazVymer_PosledniVysledekChanged);
            }
         
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
           
            // disposing is true only on an explicit Dispose call. On the finalizer path other
            // managed objects may already be gone, so the container is released only in this
            // branch.
            if (disposing)
            {
               
                // components stays null unless designer code assigns a container to it, hence the
                // null check.
                if (components != null)
                    components.Dispose();
              
            }
            
            // The base call runs on both paths, so the underlying control's own resources are
            // released after the container.
            base.Dispose(disposing);
            
        }
        /// <summary>
        /// hlavni is a public field and stays null until a caller assigns it; the constructor never
        /// sets it.
        /// </summary>
        public Udaje_PolozkaZP hlavni = null;

        
        /// <summary>
        /// The event uses the ZmenFormatNode delegate type and is null until something subscribes,
        /// so any code raising it has to check for subscribers first.
        /// </summary>
        public event ZmenFormatNode MyZmenaNode;

        private System.ComponentModel.Container components = null;
        
    }
}
