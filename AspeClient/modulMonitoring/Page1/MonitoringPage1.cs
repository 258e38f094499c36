using System;
using System.Collections;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;
using QuareNia.modulMonitoring.Page1;

namespace AspeClient.modulMonitoring.Page1
{
    /// <summary>
    /// První stránka monitoringu: vlevo strom varianty (Strom, zaškrtnuté uzly plní pracovní data),
    /// vpravo nahoře zatřídění položek (Zatrideni), dole řídicí položky (Ridici). Rozdělení stránky
    /// si pamatuje konfigurace uživatele (ulozNastaveni, načte se v Init).
    /// </summary>
    public class MonitoringPage1 : AspeBaseControl
    {
        private const string KonfiguraceRozdeleni = "Monitoring-Page1Rozdeleni";

        private SplitContainer splitStrom;
        private SplitContainer splitPrava;
        private Strom strom1;
        private Zatrideni zatrideni1;
        private Ridici ridici1;

        public MonitoringPage1()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.splitStrom = new SplitContainer();
            this.splitPrava = new SplitContainer();
            this.strom1 = new Strom();
            this.zatrideni1 = new Zatrideni();
            this.ridici1 = new Ridici();
            this.splitStrom.SuspendLayout();
            this.splitPrava.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitStrom
            // 
            this.splitStrom.Dock = DockStyle.Fill;
            this.splitStrom.Name = "splitStrom";
            this.splitStrom.SplitterDistance = 250;
            this.splitStrom.Panel1.Controls.Add(this.strom1);
            this.splitStrom.Panel2.Controls.Add(this.splitPrava);
            // 
            // splitPrava
            // 
            this.splitPrava.Dock = DockStyle.Fill;
            this.splitPrava.Orientation = Orientation.Horizontal;
            this.splitPrava.Name = "splitPrava";
            this.splitPrava.Panel1.Controls.Add(this.zatrideni1);
            this.splitPrava.Panel2.Controls.Add(this.ridici1);
            // 
            // strom1, zatrideni1, ridici1
            // 
            this.strom1.Dock = DockStyle.Fill;
            this.strom1.Name = "strom1";
            this.zatrideni1.Dock = DockStyle.Fill;
            this.zatrideni1.Name = "zatrideni1";
            this.ridici1.Dock = DockStyle.Fill;
            this.ridici1.Name = "ridici1";
            // Strom monitoringu (MonitoringStrom) obnoví po výběru kategorie tu část, ve které uživatel pracuje.
            this.zatrideni1.Enter += delegate { modulMonitoringPromene.VybranaStranka = 0; };
            this.ridici1.Enter += delegate { modulMonitoringPromene.VybranaStranka = 1; };
            // 
            // MonitoringPage1
            // 
            this.Controls.Add(this.splitStrom);
            this.Name = "MonitoringPage1";
            this.splitPrava.ResumeLayout(false);
            this.splitStrom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Naplní stránku pro variantu: strom, zatřídění a řídicí položky (data modulu už jsou načtena).
        /// </summary>
        public void Init(IVarianta varianta)
        {
            ArrayList rozdeleni = Konfigurace.VratKonfiguraci(KonfiguraceRozdeleni) as ArrayList;
            if (rozdeleni != null && rozdeleni.Count == 2)
            {
                splitStrom.SplitterDistance = Convert.ToInt32(rozdeleni[0]);
                splitPrava.SplitterDistance = Convert.ToInt32(rozdeleni[1]);
            }
            strom1.Init(varianta);
            zatrideni1.Init(varianta);
            ridici1.Init(varianta);
        }

        /// <summary>
        /// Uloží rozdělení stránky do konfigurace uživatele.
        /// </summary>
        public void ulozNastaveni()
        {
            ArrayList rozdeleni = new ArrayList();
            rozdeleni.Add(splitStrom.SplitterDistance);
            rozdeleni.Add(splitPrava.SplitterDistance);
            Konfigurace.ZapisKonfiguraci(KonfiguraceRozdeleni, rozdeleni, true);
        }
    }
}
