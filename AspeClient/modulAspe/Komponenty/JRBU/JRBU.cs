/*
 * A user control that fills itself with a JRBUTabs panel and adds a toolbar whose navigation,
 * create, save and delete commands are forwarded to that panel. _Prepni opens a variant through
 * GlobalObj.modulAspeI, sets the create and delete commands' enabled state from it, hands hlavni
 * to the tabs and switches them. Save and delete outcomes go to subscribers through the
 * clickZmenaDodatky event. When not in a designer, each constructor subscribes to the shared
 * AppToolBar events, and Dispose removes those subscriptions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;

using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeSdilene;
using AspeClient.modulAspe.Komponenty;
using System.Data;

namespace AspeClient.modulAspe.Komponenty.JRBU
{
	public class JRBU : AspeBaseControl
	{
		private C1.Win.C1Command.C1CommandLink c1CommandLinkOdstranit;
		private C1.Win.C1Command.C1Command c1CommandOdstranit;
		private C1.Win.C1Command.C1CommandLink c1CommandLinkZalozit;
		private C1.Win.C1Command.C1ToolBar c1ToolBar;
		private C1.Win.C1Command.C1CommandHolder c1CommandHolder;
		private C1.Win.C1Command.C1Command c1CommandUlozit;
		private C1.Win.C1Command.C1CommandLink c1CommandLinkUlozit;
		private C1.Win.C1Command.C1CommandLink c1CommandLinkPrvni;
		private C1.Win.C1Command.C1Command c1CommandPrvni;
		private C1.Win.C1Command.C1CommandLink c1CommandLinkPredchazejici;
		private C1.Win.C1Command.C1Command c1CommandPredchazejici;
		private C1.Win.C1Command.C1CommandLink c1CommandLinkDalsi;
		private C1.Win.C1Command.C1Command c1CommandDalsi;
		private C1.Win.C1Command.C1CommandLink c1CommandLinkPosledni;
		private C1.Win.C1Command.C1Command c1CommandPosledni;
		private C1.Win.C1Command.C1Command c1CommandZalozit;
		private System.Windows.Forms.Splitter splitter;
		/// <summary>
		/// Panel that holds the data and does the work; every toolbar handler here only delegates
		/// to it.
		/// </summary>
		private AspeClient.modulAspe.Komponenty.JRBU.JRBUTabs JRBUTabs;
		/// <summary>
		/// The create command linked into the toolbar and holder; its Click runs
		/// c1ContextMenuZalozit_Click and _Prepni sets its Enabled state.
		/// </summary>
		private C1.Win.C1Command.C1Command c1C1CommandZalozit;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Job data passed to JRBUTabs on every _Prepni; it stays null unless the runtime
		/// constructor or the _hlavni setter supplies it.
		/// </summary>
		modulAspe.UdajeZakazka hlavni;

		/// <summary>
		/// Konstruktor pro DesignTime
		/// </summary>
		public JRBU()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Docked to fill so the tabs take whatever area the toolbar and splitter leave.
			this.JRBUTabs.Dock = System.Windows.Forms.DockStyle.Fill;

			// The tab selection and toolbar subscription are skipped when a designer host is
			// found.
			if(GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				this.JRBUTabs._SelectedIndex = 0;

				RegistraceOvladacu();
			}
		}

		/// <summary>
		/// Konstruktor pro RunTime
		/// </summary>
		/// <param name="_hlavni"></param>
		public JRBU(modulAspe.UdajeZakazka _hlavni)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.JRBUTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			
			if(GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				this.JRBUTabs._SelectedIndex = 0;				
				RegistraceOvladacu();
			}


			// The value is only stored here; it reaches the tabs on the next _Prepni.
			hlavni = _hlavni;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Unsubscribing from the shared AppToolBar drops its references to this control, so a
			// disposed instance stops receiving toolbar events.
			if( disposing )
			{
				DeRegistraceOvladacu();

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vlastnosti

		/// <summary>
		/// Nastavi hlavni kartu s daty
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public modulAspe.UdajeZakazka _hlavni
		{
			set { hlavni = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Modify("AB", "10.6.2005", TypUpravy.Zmena)]
		public string NastavMenu
		{
			set
			{
				// Forwarded straight to the tabs; this control keeps no copy.
				JRBUTabs.NastavMenu = value;
			}
		}
		#endregion


		/// <summary>
		/// Must be balanced by DeRegistraceOvladacu, or a second subscription would run each
		/// handler twice per toolbar event.
		/// </summary>
		private void RegistraceOvladacu()
		{
			AppToolBar.OnToolBarButtonClickedEvent += new AspeClient.Tools.ToolBarInterpret.ToolBarButtonClicked(AppToolBar_OnToolBarButtonClickedEvent);
			AppToolBar.OnToolBarButtonMenuExpandingEvent += new AspeClient.Tools.ToolBarInterpret.ToolBarButonMenuExpanding(AppToolBar_OnToolBarButtonMenuExpandingEvent);
		}

		private void DeRegistraceOvladacu()
		{
			// Removing with a fresh delegate works because delegates compare equal by target and
			// method.
			AppToolBar.OnToolBarButtonMenuExpandingEvent -= new AspeClient.Tools.ToolBarInterpret.ToolBarButonMenuExpanding(AppToolBar_OnToolBarButtonMenuExpandingEvent);
			AppToolBar.OnToolBarButtonClickedEvent -= new AspeClient.Tools.ToolBarInterpret.ToolBarButtonClicked(AppToolBar_OnToolBarButtonClickedEvent);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JRBU));
			this.JRBUTabs = new AspeClient.modulAspe.Komponenty.JRBU.JRBUTabs();
			this.c1ToolBar = new C1.Win.C1Command.C1ToolBar();
			this.c1CommandHolder = new C1.Win.C1Command.C1CommandHolder();
			this.c1CommandOdstranit = new C1.Win.C1Command.C1Command();
			this.c1CommandUlozit = new C1.Win.C1Command.C1Command();
			this.c1CommandPrvni = new C1.Win.C1Command.C1Command();
			this.c1CommandPredchazejici = new C1.Win.C1Command.C1Command();
			this.c1CommandDalsi = new C1.Win.C1Command.C1Command();
			this.c1CommandPosledni = new C1.Win.C1Command.C1Command();
			this.c1C1CommandZalozit = new C1.Win.C1Command.C1Command();
			this.c1CommandLinkPrvni = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLinkPredchazejici = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLinkDalsi = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLinkPosledni = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLinkZalozit = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLinkUlozit = new C1.Win.C1Command.C1CommandLink();
			this.c1CommandLinkOdstranit = new C1.Win.C1Command.C1CommandLink();
			this.splitter = new System.Windows.Forms.Splitter();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder)).BeginInit();
			this.SuspendLayout();
			// 
			// JRBUTabs
			// 
			this.JRBUTabs._hlavni = null;
			resources.ApplyResources(this.JRBUTabs, "JRBUTabs");
			this.JRBUTabs.Name = "JRBUTabs";
			this.toolTip.SetToolTipTitle(this.JRBUTabs, resources.GetString("JRBUTabs.ToolTipTitle"));
			// 
			// c1ToolBar
			// 
			this.c1ToolBar.CommandHolder = this.c1CommandHolder;
			this.c1ToolBar.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLinkPrvni,
            this.c1CommandLinkPredchazejici,
            this.c1CommandLinkDalsi,
            this.c1CommandLinkPosledni,
            this.c1CommandLinkZalozit,
            this.c1CommandLinkUlozit,
            this.c1CommandLinkOdstranit});
            resources.ApplyResources(this.c1ToolBar, "c1ToolBar");
            this.c1ToolBar.Name = "c1ToolBar";
            this.toolTip.SetToolTipTitle(this.c1ToolBar, resources.GetString("c1ToolBar.ToolTipTitle"));
            // 
            // c1CommandHolder
            // 
            this.c1CommandHolder.Commands.AddRange(new C1.Win.C1Command.C1Command[] {
            this.c1CommandOdstranit,
            this.c1CommandUlozit,
            this.c1CommandPrvni,
            this.c1CommandPredchazejici,
            this.c1CommandDalsi,
            this.c1CommandPosledni,
            this.c1C1CommandZalozit});
            this.c1CommandHolder.Owner = this;
            // 
            // c1CommandOdstranit
            // 
            this.c1CommandOdstranit.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_13;
            this.c1CommandOdstranit.Name = "c1CommandOdstranit";
            resources.ApplyResources(this.c1CommandOdstranit, "c1CommandOdstranit");
            this.c1CommandOdstranit.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CommandOdstranit_Click);
            // 
            // c1CommandUlozit
            // 
            this.c1CommandUlozit.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_15_1;
            this.c1CommandUlozit.Name = "c1CommandUlozit";
            resources.ApplyResources(this.c1CommandUlozit, "c1CommandUlozit");
            this.c1CommandUlozit.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CommandUlozit_Click);
            // 
            // c1CommandPrvni
            // 
            this.c1CommandPrvni.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_03;
            this.c1CommandPrvni.Name = "c1CommandPrvni";
            resources.ApplyResources(this.c1CommandPrvni, "c1CommandPrvni");
            this.c1CommandPrvni.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CommandPrvni_Click);
            // 
            // c1CommandPredchazejici
            // 
            this.c1CommandPredchazejici.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_05;
            this.c1CommandPredchazejici.Name = "c1CommandPredchazejici";
            resources.ApplyResources(this.c1CommandPredchazejici, "c1CommandPredchazejici");
            this.c1CommandPredchazejici.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CommandPredchazejici_Click);
            // 
            // c1CommandDalsi
            // 
            this.c1CommandDalsi.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_07;
            this.c1CommandDalsi.Name = "c1CommandDalsi";
            resources.ApplyResources(this.c1CommandDalsi, "c1CommandDalsi");
            this.c1CommandDalsi.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CommandDalsi_Click);
            // 
            // c1CommandPosledni
            // 
            this.c1CommandPosledni.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_09;
            this.c1CommandPosledni.Name = "c1CommandPosledni";
            resources.ApplyResources(this.c1CommandPosledni, "c1CommandPosledni");
            this.c1CommandPosledni.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CommandPosledni_Click);
            // 
            // c1C1CommandZalozit
            // 
            this.c1C1CommandZalozit.Image = global::AspeClient.modulAspe.Properties.Resources.aspe_ikony_11;
            this.c1C1CommandZalozit.Name = "c1C1CommandZalozit";
            resources.ApplyResources(this.c1C1CommandZalozit, "c1C1CommandZalozit");
            this.c1C1CommandZalozit.Click += new C1.Win.C1Command.ClickEventHandler(this.c1ContextMenuZalozit_Click);
            // 
            // c1CommandLinkPrvni
            // 
            this.c1CommandLinkPrvni.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLinkPrvni.Command = this.c1CommandPrvni;
            resources.ApplyResources(this.c1CommandLinkPrvni, "c1CommandLinkPrvni");
            // 
            // c1CommandLinkPredchazejici
            // 
            this.c1CommandLinkPredchazejici.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLinkPredchazejici.Command = this.c1CommandPredchazejici;
            resources.ApplyResources(this.c1CommandLinkPredchazejici, "c1CommandLinkPredchazejici");
            // 
            // c1CommandLinkDalsi
            // 
            this.c1CommandLinkDalsi.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLinkDalsi.Command = this.c1CommandDalsi;
            resources.ApplyResources(this.c1CommandLinkDalsi, "c1CommandLinkDalsi");
            // 
            // c1CommandLinkPosledni
            // 
            this.c1CommandLinkPosledni.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLinkPosledni.Command = this.c1CommandPosledni;
            resources.ApplyResources(this.c1CommandLinkPosledni, "c1CommandLinkPosledni");
            // 
            // c1CommandLinkZalozit
            // 
            this.c1CommandLinkZalozit.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLinkZalozit.Command = this.c1C1CommandZalozit;
            this.c1CommandLinkZalozit.Delimiter = true;
            resources.ApplyResources(this.c1CommandLinkZalozit, "c1CommandLinkZalozit");
            // 
            // c1CommandLinkUlozit
            // 
            this.c1CommandLinkUlozit.Command = this.c1CommandUlozit;
            resources.ApplyResources(this.c1CommandLinkUlozit, "c1CommandLinkUlozit");
            // 
            // c1CommandLinkOdstranit
            // 
            this.c1CommandLinkOdstranit.ButtonLook = C1.Win.C1Command.ButtonLookFlags.Image;
            this.c1CommandLinkOdstranit.Command = this.c1CommandOdstranit;
            resources.ApplyResources(this.c1CommandLinkOdstranit, "c1CommandLinkOdstranit");
            // 
            // splitter
            // 
            resources.ApplyResources(this.splitter, "splitter");
            this.splitter.Name = "splitter";
            this.splitter.TabStop = false;
            this.toolTip.SetToolTipTitle(this.splitter, resources.GetString("splitter.ToolTipTitle"));
            // 
            // JRBU
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.JRBUTabs);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.c1ToolBar);
            this.Name = "JRBU";
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		public void _Prepni(int kodVar)
		{
			// A kodJRBU of -1 is passed through unchanged to the tabs.
			_Prepni(kodVar, -1);
		}
		/// <summary>
		/// A negative kodVar opens no variant, so both create and delete are disabled. For example,
		/// kodVar = -1 gives a null varianta and disables both. A cancelled variant is treated the
		/// same way. Otherwise delete is enabled, and create is enabled only when
		/// NaslednikTypuObjekt returns false for that variant.
		/// </summary>
		public void _Prepni(int kodVar, int kodJRBU)
		{
			IVarianta varianta = null;

			// Ziskani variany
			if (kodVar >= 0)
				varianta = GlobalObj.modulAspeI.OtevriVariantu(kodVar);

            // Vypnuti/Zapnuti tlacitka Zalozit
            if (c1C1CommandZalozit != null) {
            	if (varianta == null || 
                    varianta.TypStav == Zakazky_VAR_typ_stav.ZrusenaVariantaZakazky) {
                    
					c1C1CommandZalozit.Enabled = false;
                    c1CommandOdstranit.Enabled = false;
            	} else {
                	c1C1CommandZalozit.Enabled = !JRBUTabs.NaslednikTypuObjekt(kodVar);
                    c1CommandOdstranit.Enabled = true;
            	}
            }

			// Handed over before the switch so the tabs switch with the current job data.
			JRBUTabs.NastavHlavni = hlavni;
			JRBUTabs._Prepni(kodVar, kodJRBU);
		}
        #region Vlastnosti

		[Modify("CD", "08.11.2004", TypUpravy.Zmena)]
		public bool _DataZmenena() {
			// The changed data set is discarded; only the changed flag is returned.
			DataSet data;
			return JRBUTabs._DataZmenena(out data);
		}

        public bool _UlozDodatek() {
            // Saves through the same call the save button uses, passing true, and returns the
            // tabs' result.
            return JRBUTabs._DejSanciUlozit(true);
        }

		/// <summary>
		/// Generuje nabidku pro tlacitko zmen typ pro specialni dodatky
		/// </summary>
		/// <remarks>
		/// <code name="c#">
		/// AspeClient.Tools.ToolBar tb = new ToolBarButtonCommand();
		/// tb.Buttons[1].ToolBarButtonCollection.Add(GenerujNabidkuToolBaruZmenitTyp());
		/// </code>
		/// <code name="VB.Net">
		/// Dim tb As ToolBar = New ToolBarButtonCommand()
		/// tb.Buttons(1).ToolBarButtonCollection.Add(GenerujNabidkuToolBaruZmenitTyp())
		/// </code>
		/// </remarks>
		private AspeClient.Tools.ToolBarButtonCommand GenerujNabidkuToolBaruZmenitTyp()
		{						
			return new ToolBarButtonCommand(StringResource.GetString("strAddition_TypeAdjustment"), "dzt");
		}

		/// <summary>
		/// Aktualizuje dostupnost tlacitek podle vyplneni udaju
		/// </summary>
		[Modify("CD", "08.11.2004", TypUpravy.Zmena)]
		private void UpdateEnabledStatus()
		{
			// The delete command's availability comes entirely from the tabs.
			c1CommandOdstranit.Enabled = JRBUTabs._UpdateEnabledStatus();
		}

		#endregion

		#region Udalosti

		private void c1CommandPrvni_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// The four navigation handlers only move the position inside the tabs.
			JRBUTabs._PozicePrvni();
		}

		private void c1CommandPredchazejici_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			JRBUTabs._PozicePredchazejici();
		}

		private void c1CommandDalsi_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			JRBUTabs._PoziceDalsi();
		}

		private void c1CommandPosledni_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			JRBUTabs._PozicePosledni();
		}

		private void c1ContextMenuZalozit_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			// Creation is done by the tabs.
			JRBUTabs._ZalozJRBU();
		}

		private void c1CommandUlozit_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{			
			// Ulozeni dodatku
			JRBUTabs._DejSanciUlozit(true);
			// Raised with 0 after every save click, whatever the save call returned.
			OnClickZmenaDodatky(this, 0);
		}

		/// <summary>
		/// A zero result from _OdstranDodatek raises no event; any nonzero value is passed on to
		/// subscribers.
		/// </summary>
		private void c1CommandOdstranit_Click(object sender, C1.Win.C1Command.ClickEventArgs e) 
		{						
			// Odstraneni dodatku
			int smazat = JRBUTabs._OdstranDodatek();
			
			// Odezva na smazani
			if(smazat != 0)
				OnClickZmenaDodatky(this, smazat);
		}

		/// <summary>
		/// Zachytava stisk OK pro konkretni dodatky
		/// </summary>
		private void AppToolBar_OnToolBarButtonClickedEvent(object sender, ToolBarButtonEventArgs tbbc)
		{
			if(tbbc.Tag != null)
			{
				string s = tbbc.Tag as string;				
			}
		}

		/// <summary>
		/// Zmena ComboBoxu v Tabu udalosti
		/// </summary>
		private void JRBUTabs__ComboBoxChanged(object sender, System.EventArgs e)
		{
			UpdateEnabledStatus();
		}

		[Modify("AB", "27.1.2005", TypUpravy.Oprava, Popis="Zmena: odstraneni akce zmen typ dodatku")]
		private void AppToolBar_OnToolBarButtonMenuExpandingEvent(object sender, ToolBarButtonMenuEventArgs tbbc)
		{
			AspeClient.Tools.ToolBarButton tb = tbbc.Button;
		}

		#endregion

		#region Custom events

		[Modify("AB", "20.1.2005", TypUpravy.Zmena)]
		public delegate void ClickZmenaDodatky(object sender, int co);

		public event ClickZmenaDodatky clickZmenaDodatky;

		/// <summary>
		/// The sender argument is ignored; subscribers always receive this control as sender.
		/// </summary>
		protected virtual void OnClickZmenaDodatky(object sender, int co)
		{
			if(clickZmenaDodatky != null)
				clickZmenaDodatky(this, co);
		}

		#endregion
        
    }
}
