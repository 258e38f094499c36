/*
 * A user control that shows four child views on tabs and passes load, display, position and save
 * calls on to them. InitData gets the controlling module and loads a shared DataSet into
 * GlobalObj.dsControlling through a VPThread callback. It then initialises each child view with
 * kodyObj and subscribes to edits from ucKorekce1. ZobrazData stores the object codes and prvek
 * and refreshes only the selected tab. Tab changes refresh the corrections tab at once and the
 * other tabs after a 200 ms timer. Each saved correction is written through the module, and then
 * the shared DataSet is reloaded.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using AspeShared;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeClient.modulAspe;

namespace AspeClient.modulVyrobniPlan.Controlling
{
    public class ucControlling : UserControl
    {
        /// <summary>
        /// Set in InitData. nactiData and ucKorekce1_SaveNeeded both call it, so neither works
        /// before InitData has run.
        /// </summary>
        private AspeServer.Interface.ImodulControling modulControlling;
        private IPrvek prvek;
        /// <summary>
        /// Codes from the last ZobrazData call. They are passed unchanged to every child view.
        /// </summary>
        private ArrayList kodyObj;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// One-shot delay timer for tab refresh. It is null whenever no delayed refresh is pending.
        /// </summary>
        private System.Windows.Forms.Timer tmr;
        private AspeClient.Tools.TabControlCrown tcControlling;
        private Crownwood.Magic.Controls.TabPage tpKorekce;
        private Crownwood.Magic.Controls.TabPage tpStrukturaNakladu;
        private Crownwood.Magic.Controls.TabPage tpVyvojNakladu;
        private ucKorekce ucKorekce1;
        private ucStrukturaNakladu ucStrukturaNakladu1;
        private ucVyvojNakladu ucVyvojNakladu1;
        private Crownwood.Magic.Controls.TabPage tpVyvojMarze;
        private ucVyvojMarze ucVyvojMarze1;

        public ucControlling()
        {
            this.InitializeComponent();
          
            // The handler is detached so these selections do not call ZobrazData before InitData
            // and ZobrazData have set kodyObj and prvek. The finally block re-attaches it even if
            // a selection throws. The selection ends on the corrections tab.
            this.tcControlling.SelectionChanged -= new EventHandler(this.tcControlling_SelectionChanged);
            try
            {
                this.tcControlling.SelectedTab = this.tpStrukturaNakladu;
                this.tcControlling.SelectedTab = this.tpKorekce;
            }
            finally
            {
                this.tcControlling.SelectionChanged += new EventHandler(this.tcControlling_SelectionChanged);
            }
        }

        public void InitData()
        {
            this.modulControlling = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulControling();
            // The load runs as the callback nactiData. That callback writes its result into the
            // global DataSet rather than returning it.
            GlobalObj.vpThread = new VPThread(new BackOperationThread.OperaceCallBack(this.nactiData));
            GlobalObj.vpThread.Start(StringResource.GetString("strLoadingDataControling"));
            // The global is cleared after Start returns, and nactiData calls Hotovo only while it
            // is still set.
            GlobalObj.vpThread = null;
            // kodyObj is whatever the last ZobrazData call stored, and null if ZobrazData has not
            // been called yet.
            this.ucKorekce1.Init(this.kodyObj);
            this.ucStrukturaNakladu1.Init(this.kodyObj);
            this.ucVyvojNakladu1.Init(this.kodyObj);
            this.ucVyvojMarze1.Init(this.kodyObj);
            // Each InitData adds a handler and each ClearData removes one. Without that pairing,
            // one edit would save more than once.
            this.ucKorekce1.SaveNeeded += new ucSkutecnost.OnSaveNeeded(this.ucKorekce1_SaveNeeded);
        }

        public void ClearData()
        {
            // The handler is detached first, so an edit made during the clearing below no longer
            // reaches the module that is released at the end.
            this.ucKorekce1.SaveNeeded -= new ucSkutecnost.OnSaveNeeded(this.ucKorekce1_SaveNeeded);
            GlobalObj.dsControlling = (System.Data.DataSet)null;
            this.ucKorekce1.ClearData();
            this.ucStrukturaNakladu1.ClearData();
            this.ucVyvojNakladu1.ClearData();
            // After this call, modulControlling still holds the old reference until the next
            // InitData replaces it.
            AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulControlling();
        }

        public void ZobrazData(ArrayList kodyObjektu, IPrvek prv)
        {
            this.kodyObj = kodyObjektu;
            this.prvek = prv;
            // Only the visible tab is refreshed. The other tabs load when they are selected,
            // through SelectionChanged.
            if (this.tcControlling.SelectedTab == this.tpKorekce)
                this.ucKorekce1.ZobrazData(this.kodyObj);
            if (this.tcControlling.SelectedTab == this.tpStrukturaNakladu)
                this.ucStrukturaNakladu1.ZobrazData(this.kodyObj, this.prvek);
            if (this.tcControlling.SelectedTab == this.tpVyvojNakladu)
                this.ucVyvojNakladu1.ZobrazData(this.kodyObj, this.prvek);
            if (this.tcControlling.SelectedTab == this.tpVyvojMarze)
                this.ucVyvojMarze1.ZobrazData(this.kodyObj, this.prvek);
        }

        /// <summary>
        /// Forwards the call to all four child views in tab order.
        /// </summary>
        public void NastavPosledniZnamouPozici()
        {
            this.ucKorekce1.NastavPosledniZnamouPozici();
            this.ucStrukturaNakladu1.NastavPosledniZnamouPozici();
            this.ucVyvojNakladu1.NastavPosledniZnamouPozici();
            this.ucVyvojMarze1.NastavPosledniZnamouPozici();
        }

        /// <summary>
        /// Forwards the call to all four child views in the same order as
        /// NastavPosledniZnamouPozici.
        /// </summary>
        public void UlozPozici()
        {
            this.ucKorekce1.UlozPozici();
            this.ucStrukturaNakladu1.UlozPozici();
            this.ucVyvojNakladu1.UlozPozici();
            this.ucVyvojMarze1.UlozPozici();
        }

        /// <summary>
        /// Only ucKorekce1 takes part in saving. dotaz is passed through, and its bool result is
        /// returned unchanged.
        /// </summary>
        public bool SaveData(bool dotaz)
        {
            return this.ucKorekce1.SaveData(dotaz);
        }

        /// <summary>
        /// VPThread callback, and the parameters are not read. The data is loaded for the variant
        /// code of GlobalObj.selectedStavba, so a building must already be selected.
        /// </summary>
        private void nactiData(object _context, object status)
        {
            try
            {
                GlobalObj.dsControlling = this.modulControlling.VratDataProControlling(GlobalObj.selectedStavba.kodVarianty);
            }
            finally
            {
                // Because this is in finally, Hotovo is still signalled when the load throws, and
                // the exception then propagates to VPThread.
                if (GlobalObj.vpThread != null)
                    GlobalObj.vpThread.Hotovo();
            }
        }

        /// <summary>
        /// Receives the correction key and value from ucKorekce1. The value is stored first, and
        /// the shared DataSet is replaced only after that call returns.
        /// </summary>
        private void ucKorekce1_SaveNeeded(int k_korekce, decimal korekce)
        {
            this.modulControlling.NastavKorekci(k_korekce, korekce);
            // After a correction is stored, the whole dataset for the variant is fetched again so
            // that the other tabs read current figures.
            GlobalObj.dsControlling = this.modulControlling.VratDataProControlling(GlobalObj.selectedStavba.kodVarianty);
        }

      private bool tcControlling_OnPovolSelectZalozky(Crownwood.Magic.Controls.TabPage tp)
        {
            // If corrections are not loaded, true is returned. Otherwise the result of the save
            // prompt decides.
            if (this.ucKorekce1.DataLoaded)
                return this.ucKorekce1.SaveData(true);
            else
                return true;
        }

        /// <summary>
        /// Example: if the user picks tpStrukturaNakladu and then tpVyvojMarze within 200 ms, the
        /// second selection finds tmr set and reuses it. Only one Tick follows, and it refreshes
        /// tpVyvojMarze.
        /// </summary>
        private void tcControlling_SelectionChanged(object sender, EventArgs e)
        {
            // Heavy tabs load 200 ms after selection. A new timer is created only when none
            // exists, so only one Tick handler is ever attached.
            if (this.tcControlling.SelectedTab == this.tpStrukturaNakladu || this.tcControlling.SelectedTab == this.tpVyvojNakladu || this.tcControlling.SelectedTab == this.tpVyvojMarze)
            {
                if (this.tmr == null)
                {
                    this.tmr = new System.Windows.Forms.Timer();
                    this.tmr.Tick += new EventHandler(this.tmr_Tick);
                }
                this.tmr.Interval = 200;
                this.tmr.Start();
            }
            else
                this.ZobrazData(this.kodyObj, this.prvek);
        }

        private void tmr_Tick(object sender, EventArgs e)
        {
            // The timer is used once: it is stopped, detached and dropped, and the next heavy-tab
            // selection creates a new one. ZobrazData reads the tab that is selected when the
            // timer fires.
            this.tmr.Stop();
            this.tmr.Enabled = false;
            this.tmr.Tick -= new EventHandler(this.tmr_Tick);
            this.tmr = (System.Windows.Forms.Timer)null;
            this.ZobrazData(this.kodyObj, this.prvek);
        }

        /// <summary>
        /// Disposes the designer components container and then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It builds the tab control with four pages, each holding one child view,
        /// and applies sizes and text from resources. It wires SelectionChanged and
        /// OnPovolSelectZalozky, and tpKorekce starts as the selected tab.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucControlling));
            this.tcControlling = new AspeClient.Tools.TabControlCrown();
            this.tpKorekce = new Crownwood.Magic.Controls.TabPage();
            this.ucKorekce1 = new ucKorekce();
            this.tpStrukturaNakladu = new Crownwood.Magic.Controls.TabPage();
            this.ucStrukturaNakladu1 = new ucStrukturaNakladu();
            this.tpVyvojNakladu = new Crownwood.Magic.Controls.TabPage();
            this.ucVyvojNakladu1 = new ucVyvojNakladu();
            this.tpVyvojMarze = new Crownwood.Magic.Controls.TabPage();
            this.ucVyvojMarze1 = new ucVyvojMarze();
            this.tcControlling.SuspendLayout();
            this.tpKorekce.SuspendLayout();
            this.tpStrukturaNakladu.SuspendLayout();
            this.tpVyvojNakladu.SuspendLayout();
            this.tpVyvojMarze.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcControlling
            // 
            this.tcControlling.AccessibleDescription = null;
            this.tcControlling.AccessibleName = null;
            resources.ApplyResources(this.tcControlling, "tcControlling");
            this.tcControlling.BackgroundImage = null;
            this.tcControlling.Font = null;
            this.tcControlling.IDEPixelArea = true;
            this.tcControlling.Name = "tcControlling";
            this.tcControlling.PositionTop = true;
            this.tcControlling.SelectedIndex = 0;
            this.tcControlling.SelectedTab = this.tpKorekce;
            this.tcControlling.TabPages.AddRange(new Crownwood.Magic.Controls.TabPage[] {
            this.tpKorekce,
            this.tpStrukturaNakladu,
            this.tpVyvojNakladu,
            this.tpVyvojMarze});
            this.tcControlling.SelectionChanged += new EventHandler(this.tcControlling_SelectionChanged);
            this.tcControlling.OnPovolSelectZalozky += new AspeClient.Tools.TabControlCrown.PovolSelectZalozky(this.tcControlling_OnPovolSelectZalozky);
            // 
            // tpKorekce
            // 
            this.tpKorekce.AccessibleDescription = null;
            this.tpKorekce.AccessibleName = null;
            resources.ApplyResources(this.tpKorekce, "tpKorekce");
            this.tpKorekce.BackgroundImage = null;
            this.tpKorekce.Controls.Add(this.ucKorekce1);
            this.tpKorekce.Font = null;
            this.tpKorekce.Name = "tpKorekce";
            // 
            // ucKorekce1
            // 
            this.ucKorekce1.AccessibleDescription = null;
            this.ucKorekce1.AccessibleName = null;
            resources.ApplyResources(this.ucKorekce1, "ucKorekce1");
            this.ucKorekce1.BackgroundImage = null;
            this.ucKorekce1.Font = null;
            this.ucKorekce1.Name = "ucKorekce1";
            // 
            // tpStrukturaNakladu
            // 
            this.tpStrukturaNakladu.AccessibleDescription = null;
            this.tpStrukturaNakladu.AccessibleName = null;
            resources.ApplyResources(this.tpStrukturaNakladu, "tpStrukturaNakladu");
            this.tpStrukturaNakladu.BackgroundImage = null;
            this.tpStrukturaNakladu.Controls.Add(this.ucStrukturaNakladu1);
            this.tpStrukturaNakladu.Font = null;
            this.tpStrukturaNakladu.Name = "tpStrukturaNakladu";
            this.tpStrukturaNakladu.Selected = false;
            // 
            // ucStrukturaNakladu1
            // 
            this.ucStrukturaNakladu1.AccessibleDescription = null;
            this.ucStrukturaNakladu1.AccessibleName = null;
            resources.ApplyResources(this.ucStrukturaNakladu1, "ucStrukturaNakladu1");
            this.ucStrukturaNakladu1.BackgroundImage = null;
            this.ucStrukturaNakladu1.Font = null;
            this.ucStrukturaNakladu1.Name = "ucStrukturaNakladu1";
            // 
            // tpVyvojNakladu
            // 
            this.tpVyvojNakladu.AccessibleDescription = null;
            this.tpVyvojNakladu.AccessibleName = null;
            resources.ApplyResources(this.tpVyvojNakladu, "tpVyvojNakladu");
            this.tpVyvojNakladu.BackgroundImage = null;
            this.tpVyvojNakladu.Controls.Add(this.ucVyvojNakladu1);
            this.tpVyvojNakladu.Font = null;
            this.tpVyvojNakladu.Name = "tpVyvojNakladu";
            this.tpVyvojNakladu.Selected = false;
            // 
            // ucVyvojNakladu1
            // 
            this.ucVyvojNakladu1.AccessibleDescription = null;
            this.ucVyvojNakladu1.AccessibleName = null;
            resources.ApplyResources(this.ucVyvojNakladu1, "ucVyvojNakladu1");
            this.ucVyvojNakladu1.BackgroundImage = null;
            this.ucVyvojNakladu1.Font = null;
            this.ucVyvojNakladu1.Name = "ucVyvojNakladu1";
            // 
            // tpVyvojMarze
            // 
            this.tpVyvojMarze.AccessibleDescription = null;
            this.tpVyvojMarze.AccessibleName = null;
            resources.ApplyResources(this.tpVyvojMarze, "tpVyvojMarze");
            this.tpVyvojMarze.BackgroundImage = null;
            this.tpVyvojMarze.Controls.Add(this.ucVyvojMarze1);
            this.tpVyvojMarze.Font = null;
            this.tpVyvojMarze.Name = "tpVyvojMarze";
            this.tpVyvojMarze.Selected = false;
            // 
            // ucVyvojMarze1
            // 
            this.ucVyvojMarze1.AccessibleDescription = null;
            this.ucVyvojMarze1.AccessibleName = null;
            resources.ApplyResources(this.ucVyvojMarze1, "ucVyvojMarze1");
            this.ucVyvojMarze1.BackgroundImage = null;
            this.ucVyvojMarze1.Font = null;
            this.ucVyvojMarze1.Name = "ucVyvojMarze1";
            // 
            // ucControlling
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.tcControlling);
            this.Font = null;
            this.Name = "ucControlling";
            this.tcControlling.ResumeLayout(false);
            this.tpKorekce.ResumeLayout(false);
            this.tpStrukturaNakladu.ResumeLayout(false);
            this.tpVyvojNakladu.ResumeLayout(false);
            this.tpVyvojMarze.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
