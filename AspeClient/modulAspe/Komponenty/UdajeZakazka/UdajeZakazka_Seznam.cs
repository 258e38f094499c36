/*
 * A user control that hosts a single XGrid, set up by InitializeComponent when the constructor
 * runs; its layout and tooltip titles come from the control's resources, and its Load event is
 * wired to a handler.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.MR;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    public class UdajeZakazka_Seznam : AspeBaseControl
    {
        private XGrid xGrid1;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private Container components = null;

        public UdajeZakazka_Seznam()
        {
            InitializeComponent();
        }

        public void InicializujSeznamZakazekVGridu()
        {
            string[] sPole = { "" };
            string[] sOrdinace = { "r_zakazky.znacka ASC" };
        }

        public void NastaNaRadekSKodem(int iKodZakazky)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// errorProvider and toolTip are inherited from AspeBaseControl; layout stays suspended
        /// while the grid is configured and added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UdajeZakazka_Seznam));
            this.xGrid1 = new XGrid();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // xGrid1
            // 
            this.xGrid1.AllowDragDrop = false;
            this.xGrid1.AutoSearch = false;
            this.xGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.xGrid1.BackgroundColor = System.Drawing.Color.White;
            this.xGrid1.DataSet = null;
            resources.ApplyResources(this.xGrid1, "xGrid1");
            this.xGrid1.EnabledButtonEnabled = false;
            this.xGrid1.FilterButtonEnabled = false;
            this.xGrid1.FilterLine = true;
            this.xGrid1.IndexPredchoziho = 0;
            this.xGrid1.IndexVybranehoRadku = -1;
            this.xGrid1.KodVybranehoRadku = -1;
            this.xGrid1.Name = "xGrid1";
            this.xGrid1.NastaveniGridu = null;
            this.xGrid1.NastaveniVzhledu = null;
            this.xGrid1.PagingEnabled = true;
            this.xGrid1.PamatujOznacene = false;
            this.xGrid1.PocetMistZaTeckou = 2;
            this.xGrid1.PovolHledani = false;
            this.xGrid1.PrereadLines = 50;
            this.xGrid1.RozlisovatFirmu = true;
            this.xGrid1.SearchDelay = 1000;
            this.xGrid1.SettingEnabled = false;
            this.toolTip.SetToolTipTitle(this.xGrid1, resources.GetString("xGrid1.ToolTipTitle"));
            this.xGrid1.ZakazaneSchovat = ((ArrayList)(resources.GetObject("xGrid1.ZakazaneSchovat")));
            this.xGrid1.ZobrazitCheckboxy = false;
            // 
            // UdajeZakazka_Seznam
            // 
            this.Controls.Add(this.xGrid1);
            this.Name = "UdajeZakazka_Seznam";
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.UdajeZakazka_Seznam_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private void UdajeZakazka_Seznam_Load(object sender, EventArgs e)
        {

        }
    }
}
