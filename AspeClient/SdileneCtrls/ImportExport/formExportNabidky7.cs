/*
 * Holds the fields and constructors of a wizard form that exports a job (zakázka) from a list
 * loaded from the server. Each full constructor first builds the designer controls and docks the
 * wizard. It then reads the default save folder from configuration and applies the export type.
 * Next it asks IExportNab7 for the job list and fills comboBox1 with one entry per row. The
 * variant constructor also preselects the job that is the parent of the given variant.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using AspeClient.Tools;
using System.Data;
using System.Data.SqlClient;
using AspeShared;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.Expander;
using Aspose.Cells;
using C1.Win.C1FlexGrid;
using System.Drawing.Design;

namespace AspeClient.SdileneCtrls.ImportExport
{
	public partial class formExportNabidky7 : AspeClient.Tools.AspeBaseForm
	{
        private AspeSdilene.AspeStorage aspeStorage;

        DataSet dsZak;
        DataSet dsVar;
        IExportNab7 iExpNab;
        IVarianta varianta;
        /// <summary>
        /// Only the value 1 changes what the constructors do: it sets the title and a height of 530
        /// and shows the parameter panel. Any other value keeps the designer defaults.
        /// </summary>
        byte typExportu;  // 0 ... použit pro nabídku   1 ... pro export rozpočtu
        string jmeno = "beznazvu";
        string cesta = "";
        private System.Data.DataTable objekty_inv;
        ArrayList zvoleneObjekty = new ArrayList();


        private System.Data.DataTable dt_chyba_mnozstvi;




        #region nazvy sloupcu pro novy export
        
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Label label4;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox2;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelParametryExp;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbSCenami;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbBezCen;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbBezNakladoveCeny;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbKalkulacniVzorec;



        // data ze stromu nabidky - nova struktura
        DataSet       _dsNabidka; // data celkem
        bool _boolVstupniKontrolaOK; // default false, pri spravne inic na true
        /// <summary>
        /// log
        /// </summary>
        DataTable log_dt;

        private System.ComponentModel.Container components;


        #endregion zaverecny export

        /// <summary>
        /// Runs only InitializeComponent, so the wizard is not docked, no job list is loaded and
        /// the Back and Next buttons keep their designer state.
        /// </summary>
        public formExportNabidky7()
        {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
        }

        public formExportNabidky7(byte typExportu,ImageList imgList)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
            // Must follow InitializeComponent, because wizardControl1 only exists after the
            // designer code has run.
            registruj();

            // Skips the configuration and server calls when the form is hosted in the designer.
            if (!DesignMode)
            {
                #region Načtení nastaveni
                this.imageList = imgList;
                // Nastaveni vychozí cesty pro ukládání z konfigurace
                object path = Konfigurace.VratKonfiguraci("ExportRozpoctuAdresar", false);
                // When the setting is missing, the folder dialog keeps its default selected path.
                if (path != null)
                {
                    folderBrowserDialog1.SelectedPath = path.ToString();
                }
                #endregion Načtení nastaveni
                //inicializace
                this.typExportu = typExportu;
                if (this.typExportu == 1)
                {
                    this.Text = StringResource.LoadString("strExportRozpoctuProAspe7");
                    this.Height = 530;
                    this.asPanelParametryExp.Visible = true;
                }

                // Reaches the export interface through the shared module manager; dsZak keeps the
                // whole result, not just the displayed text.
                IImportExport importExport = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulDatoveZakladny().VratImportEport();
                this.iExpNab = importExport.VratIExportNab7();
                this.dsZak = this.iExpNab.VratSeznamZakazek();
                // Only the first table is read. The combo index of each entry equals its row index
                // there, e.g. a row with znacka "Z1" and nazev "Most" is shown as "Z1-Most".
                if (dsZak != null && dsZak.Tables.Count > 0)
                {
                    foreach (DataRow r in this.dsZak.Tables[0].Rows)
                    {
                        this.comboBox1.Items.Add(string.Format("{0}-{1}",r["znacka"], r["nazev"]));
                    }
                }

                // Preselects the first job when the list is not empty; with no rows, nothing is
                // selected.
                if (this.comboBox1.Items.Count > 0) this.comboBox1.SelectedIndex = 0;

            }

            // Hides Back and Next in every full constructor, so the wizard is not navigated with
            // its own page buttons.
            this.wizardControl1.ShowBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.wizardControl1.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
        }

        /// <summary>
        /// Makes the wizard's inner tab control fill the wizard instead of keeping its designer
        /// size.
        /// </summary>
        private void registruj()
        {
            ((System.Windows.Forms.Control)this.wizardControl1.TabControl).Dock = System.Windows.Forms.DockStyle.Fill; 
        }

        /// <summary>
        /// Same steps as the two-argument constructor, plus preselection of the variant's parent
        /// job in comboBox1.
        /// </summary>
        public formExportNabidky7(IVarianta varianta, byte typExportu, ImageList imgList)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            registruj();
            if (!DesignMode)
            {

                #region Načtení nastaveni
                this.imageList = imgList;
                // Nastaveni vychozí cesty pro ukládání z konfigurace
                object path = Konfigurace.VratKonfiguraci("ExportRozpoctuAdresar", false);
                if (path != null)
                {
                    folderBrowserDialog1.SelectedPath = path.ToString();
                }
                #endregion Načtení nastaveni
                //inicializace
                this.typExportu = typExportu;
              

                this.varianta = varianta;
                if (this.typExportu == 1)
                {
                    this.Text = StringResource.LoadString("strExportRozpoctu");
                    this.Height = 530;
                    this.asPanelParametryExp.Visible = true;
                }

                // Stays 0 when the variant's parent is null or not an IZakazka, so then only a row
                // whose kod is 0 could be matched.
                int zakKod = 0;  // vstupni parametr pri vystupu z formu

                AspeServer.Interface.IPrvek parentZakaz = this.varianta.Parent;  // je to zakazka
                if (parentZakaz != null && parentZakaz is AspeServer.Interface.IZakazka)
                {
                    zakKod = (parentZakaz as AspeServer.Interface.IZakazka).KodVety;
                 }

                IImportExport importExport = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulDatoveZakladny().VratImportEport();
                this.iExpNab = importExport.VratIExportNab7();
                this.dsZak = this.iExpNab.VratSeznamZakazek();

                if (dsZak != null && dsZak.Tables.Count > 0)
                {
                    foreach (DataRow r in this.dsZak.Tables[0].Rows)
                    {
                        this.comboBox1.Items.Add(string.Format("{0}-{1}", r["znacka"], r["nazev"]));

                        //vyber zakazky v comboboxu
                        if ((int)r["kod"] == zakKod)
                        {
                            this.comboBox1.SelectedIndex = this.comboBox1.Items.Count - 1;
                        } 
                       
                    }
                  }

                // Falls back to the first job when no row matched the parent's code.
                if (this.comboBox1.Items.Count > 0 && this.comboBox1.SelectedIndex == -1) 
                    this.comboBox1.SelectedIndex = 0;
            }

            this.wizardControl1.ShowBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.wizardControl1.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Releases the designer components only on an explicit Dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


        #region zaverecny export

        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Button buttonNic;
        private System.Windows.Forms.Button buttonVse;
        private System.Windows.Forms.Button buttonInverze;

        /// <summary>
        /// Static, so one value is shared by every instance of this form.
        /// </summary>
        public static ImodulNabidky modulNabidky;

        private System.Windows.Forms.ImageList imageList;

        #endregion zaverecny export



        private frmZamenaPolozekKL frmZamenaKamenu;



        // volba nahradni soupisky
        bool vysledek;
        bool _afterCheckBloked;
    }
}
