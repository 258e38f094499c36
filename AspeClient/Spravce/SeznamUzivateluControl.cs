/*
 * A WinForms control that lists logged-in users and lets an administrator send them a message,
 * disconnect them, or refresh the list. At runtime the constructor fills the list, then disables
 * the disconnect button unless the current user's role contains "SPR_Firmy" for the configured
 * mode. Toolbar clicks are dispatched by button Tag. For message or disconnect, a dialog picks
 * recipients, and the server calls then run while a second thread shows a progress window. The two
 * threads coordinate through the threadEnd and disconn fields.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using ToolBarButton = System.Windows.Forms.ToolBarButton;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.Progress;

namespace AspeClient.Spravce
{
	public class SeznamUzivateluControl : AspeBaseControl
	{
		private ToolBar toolBar1;
		private ToolBarButton tbbZprava;
		private ImageList imageList1;
		private IContainer components;
		private ToolBarButton tbbOdpojit;
		private ListView lvUzivatele;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ToolBarButton tbbRefresh;

		/// <summary>
		/// Set to false before ThProc starts and to true once sending finishes. ThProc checks it
		/// every 50 ms and exits its loop when it becomes true.
		/// </summary>
		private bool threadEnd;	// ukoncene threadu
        /// <summary>
        /// ThProc reads this to pick the progress text, so it must be set before the thread starts.
        /// </summary>
        private bool disconn;   // zda se jedna o odpojeni nebo zpravu

		public SeznamUzivateluControl()
		{
			InitializeComponent();			

			// The list load and the role check run only outside the designer, so the form can open
			// in design mode without server calls.
			if (this.GetService(typeof(IDesignerHost)) == null && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
				NactiSeznam();

                if (!((object)SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity).RoleAktualnihoUzivateleObsahuje("SPR_Firmy", System.Configuration.ConfigurationSettings.AppSettings["rezim"])) 
                    this.tbbOdpojit.Enabled = false;
            }
		}
		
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeznamUzivateluControl));
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.tbbZprava = new System.Windows.Forms.ToolBarButton();
			this.tbbOdpojit = new System.Windows.Forms.ToolBarButton();
			this.tbbRefresh = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.lvUzivatele = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// toolBar1
			// 
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbbZprava,
            this.tbbOdpojit,
            this.tbbRefresh});
			resources.ApplyResources(this.toolBar1, "toolBar1");
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Name = "toolBar1";
			this.helpProvider.SetShowHelp(this.toolBar1, ((bool)(resources.GetObject("toolBar1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.toolBar1, resources.GetString("toolBar1.ToolTipTitle"));
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// tbbZprava
			// 
			resources.ApplyResources(this.tbbZprava, "tbbZprava");
			this.tbbZprava.Name = "tbbZprava";
			this.tbbZprava.Tag = "1";
			// 
			// tbbOdpojit
			// 
			resources.ApplyResources(this.tbbOdpojit, "tbbOdpojit");
			this.tbbOdpojit.Name = "tbbOdpojit";
			this.tbbOdpojit.Tag = "2";
			// 
			// tbbRefresh
			// 
			resources.ApplyResources(this.tbbRefresh, "tbbRefresh");
			this.tbbRefresh.Name = "tbbRefresh";
			this.tbbRefresh.Tag = "3";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "aspe-ikony_13.png");
			this.imageList1.Images.SetKeyName(2, "aspe-ikony_17.png");
			// 
			// lvUzivatele
			// 
			this.lvUzivatele.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
			resources.ApplyResources(this.lvUzivatele, "lvUzivatele");
			this.lvUzivatele.FullRowSelect = true;
			this.lvUzivatele.GridLines = true;
			this.lvUzivatele.Name = "lvUzivatele";
			this.helpProvider.SetShowHelp(this.lvUzivatele, ((bool)(resources.GetObject("lvUzivatele.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.lvUzivatele, resources.GetString("lvUzivatele.ToolTipTitle"));
			this.lvUzivatele.UseCompatibleStateImageBehavior = false;
			this.lvUzivatele.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// columnHeader3
			// 
			resources.ApplyResources(this.columnHeader3, "columnHeader3");
			// 
			// SeznamUzivateluControl
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.lvUzivatele);
			this.Controls.Add(this.toolBar1);
			this.Name = "SeznamUzivateluControl";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			resources.ApplyResources(this, "$this");
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Udalosti

		private void NactiSeznam()
		{
			// Each entry is an object[]: two strings, a DateTime and a tag value, in column order.
			// Items are appended, not replaced, so callers clear the view first.
			ArrayList seznam = SdileneObjekty.ModulASPESpravce.VsichniPrihlaseniUzivateleDetail();

			for (int i = 0; i < seznam.Count; i++)
			{
				object[] radek = (object[]) seznam[i];

				ListViewItem item = lvUzivatele.Items.Add((string) radek[0]);
				item.SubItems.Add((string) radek[1]);
				item.SubItems.Add(((DateTime) radek[2]).ToString());
				item.Tag = radek[3];
			}
		}

		private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			int kodUzivatele = SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele;

			// The values "1", "2" and "3" match the Tags assigned to tbbZprava, tbbOdpojit and
			// tbbRefresh in InitializeComponent.
			switch (e.Button.Tag.ToString())
			{
				case "1":	// zprava
				case "2":	// odpojit
				{
					// vyber uzivatelu
					ArrayList uzivatele = SdileneObjekty.AspeServer.VratSeznamVsechAktivnichUzivatelu();
					// Recipients come from the server's list of active users, not from the rows
					// shown in the list view.
					if (uzivatele.Count > 0)
					{
						MessageForm mf = new MessageForm();
						this.disconn = false;
						if (e.Button.Tag.ToString().Equals("2"))
						{
							mf.setAsClose();
							this.disconn = true;
						}

						if (mf.ShowMessageForm(uzivatele, SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele, SdileneObjekty.ModulASPESpravce.idFirmy) ==	DialogResult.OK)
						{
							string zprava = SdileneObjekty.ModulASPESpravce.JmenoAktualnihoUzivatele + ": " + Environment.NewLine;

							ArrayList adresati = mf.SelectedUsers;

							// The progress thread is started before the sends and joined in
							// finally, so its window closes even if a send throws.
							threadEnd = false;
							Thread th = new Thread(new ThreadStart(ThProc));
							th.Start();

							try
							{
								for (int i = 0; i < adresati.Count; i++)
								{
									// The first two ints of each selected row identify the target
									// client for SendMessage or CloseClient.
									object[] radek = (object[]) adresati[i];

									if (e.Button.Tag.ToString().Equals("1"))		// zprava
										SdileneObjekty.AspeServer.SendMessage((int) radek[0], (int) radek[1], zprava + mf.Message);
									else						// odpojit
										SdileneObjekty.AspeServer.CloseClient((int) radek[0], (int) radek[1]);
								}
							}
							finally
							{
								threadEnd = true;
								th.Join();
							}
						}
                        // The list reloads after any disconnect attempt, including a cancelled
                        // dialog.
                        if (e.Button.Tag.ToString().Equals("2"))
                        {
                            lvUzivatele.Items.Clear();
                            NactiSeznam();
                        }
                    }
                    else
					{
                        MessageBox.Show(StringResource.GetString("strNoLoggedUsers"));
                    }
				}
					break;

				case "3":	// refresh
					lvUzivatele.Items.Clear();
					NactiSeznam();
					break;

			}
		}

		#endregion

		/// <summary>
		/// Runs on its own thread. It creates and shows the progress window there, then pumps that
		/// thread's messages with DoEvents until threadEnd is true, and disposes the window in
		/// finally.
		/// </summary>
		private void ThProc()
		{
			ProgressWindow progBar = null;

			try
			{
				progBar = new ProgressWindow();
				progBar.InfiniteMode = true;
				progBar.TopMost = true;
				progBar.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
				progBar.Show();
                progBar.SetText(disconn ? StringResource.GetString("strDisconnecting") : StringResource.GetString("strSendingMessage"));

                while (!threadEnd)
				{
					Application.DoEvents();
					Thread.Sleep(50);
				}
			}
			finally
			{
				if (progBar != null)
				{
					progBar.DialogResult = DialogResult.OK;
					progBar.Dispose();
					progBar = null;
				}
			}

		}

    }
}
