/*
 * Dialog that hosts either the occurrence history control or the reverse history control, chosen
 * by mode. `ShowDialog` creates the control and its data object and links them. It then fills the
 * filter's building list, loads the first grid, shows the form modally and returns whether the
 * data object reported a change. Window geometry, the splitter and the upper table height are kept
 * per mode: they are loaded in `Load` and written in `Closing`, while `Resize` and `Move` keep the
 * stored geometry current.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace AspeClient.Rozpocet.ucUdaje.PR.Akce.HistorieVyskytu
{
	/// <summary>
	/// Summary description for frmHistorieVyskytu.
	/// </summary>
	public class frmHistorieVyskytu: Tools.AspeBaseForm
	{
		// Required designer variable.
		private System.ComponentModel.Container components = null;

		//Členské proměnné 
		//--------------------------

		private AspeServer.Interface.IPrvek _prvekPR;
		/// <summary>
		/// Holds default values until `Load` finds a saved configuration; `Closing` writes it back
		/// either way.
		/// </summary>
		private ConfigHistorieVyskytu cfg;
		public Rozpocet.ucUdaje.PR.Akce.HistorieVyskytu.UserControl.ucSkeletHistorieVyskytu kontrol;

		private enumRezimFormuHistorieVyskytu _rezim = enumRezimFormuHistorieVyskytu.HistorieVyskytu;
		/// <summary>
		/// `Load` adds the suffix "_Opacna" in reverse mode, so the two modes keep separate
		/// settings.
		/// </summary>
		private string configName = "configHistorieVyskytu";

		//Konstruktor
		//---------------

		public frmHistorieVyskytu()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Veřejné metody
		//----------------

		public bool ShowDialog(int iKodVarianty, AspeServer.Interface.IPrvek prvekPR, string znackaPolozky, object k_PKV, enumRezimFormuHistorieVyskytu enumRezim, bool pravoEditace)
		{
			try
			{
				_prvekPR = prvekPR;
				_rezim = enumRezim;

				// An unknown mode returns false without showing the form.
				switch (_rezim)
				{
					case  enumRezimFormuHistorieVyskytu.HistorieVyskytu:
						kontrol = new UserControl.ucHistorieVyskytu();
						// The data object needs this back reference because it reads the filter
						// settings and grids from the control.
						kontrol._data = new UserControl.dataHistorieVyskytu(_rezim);
						(kontrol._data as UserControl.dataHistorieVyskytu)._hlavni = kontrol as UserControl.ucHistorieVyskytu;
						this.Text = StringResource.GetString("strOccurrenceHistory");
					break;
					case  enumRezimFormuHistorieVyskytu.OpacnaHistorieVyskytu:
						kontrol = new UserControl.ucOpacnaHistorieVyskytu();
						kontrol._data = new UserControl.dataOpacnaHistorieVyskytu(_rezim);
						(kontrol._data as UserControl.dataOpacnaHistorieVyskytu)._hlavni = kontrol as UserControl.ucOpacnaHistorieVyskytu;
						this.Text = StringResource.GetString("strReverseOccurrenceHistory");
					break;
					default :
						return false;
				}

				kontrol.ucFiltrSettings1.NaplnSeznamStaveb(iKodVarianty);
				kontrol.PravoEdit = pravoEditace; 

				if (kontrol != null)
				{
					kontrol.NactiDataFlex1(iKodVarianty, _prvekPR, znackaPolozky, k_PKV);
					kontrol.Dock = DockStyle.Fill;
                    Controls.Add(kontrol);
					// Blocks until the form closes; only then is the change flag read.
					this.ShowDialog();

					if (kontrol._data.boolPolozkaZmenena())
						return true;
				}
			}
			catch (Exception ex)
			{
				// Any exception is shown with its source, stack trace and message, and the method
				// returns false.
				System.Windows.Forms.MessageBox.Show(ex.Source + "\n\n" + ex.StackTrace + "\n\n" + ex.Message);
			}

			return false;
		}

		#region Konfigurace
		/// <summary>
		/// Stored and read back through `Tools.Konfigurace`; `windowSize` keeps the width and
		/// height in a Point.
		/// </summary>
		[Serializable]
		private struct ConfigHistorieVyskytu
		{

			public bool windowMaximized;

			public System.Drawing.Point windowPosition;

			public System.Drawing.Point windowSize;

			public int splitterPosition;

			public int SplitDistance;
		}
		#endregion Konfigurace


		#region "kod z designeru"
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHistorieVyskytu));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// frmHistorieVyskytu
			// 
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			resources.ApplyResources(this, "$this");
			this.Name = "frmHistorieVyskytu";
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.Activated += new System.EventHandler(this.frmHistorieVyskytu_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmHistorieVyskytu_Closing);
			this.Load += new System.EventHandler(this.frmHistorieVyskytu_Load);
			this.Move += new System.EventHandler(this.frmHistorieVyskytu_Move);
			this.Resize += new System.EventHandler(this.frmHistorieVyskytu_Resize);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion  "kod z designeru"

		#region Události
		private void frmHistorieVyskytu_Activated(System.Object sender, System.EventArgs e)
		{
			kontrol.Obarvit();
		}


		private void frmHistorieVyskytu_Closing(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Saves the grids and drops the cached archive module so that the next opening
			// connects again, then stores the splitter values with the geometry.
			kontrol.SaveGrids();

			if (Tools.SdileneObjekty.ModulASPESpravceArchiv != null)
				Tools.SdileneObjekty.ModulASPESpravceArchiv = null; 

			this.cfg.splitterPosition = this.kontrol.SplitterPosition;
			this.cfg.SplitDistance = this.kontrol.VyskaVrchniTable;
			Tools.Konfigurace.ZapisKonfiguraci(this.configName, this.cfg, false);
		}


		private void frmHistorieVyskytu_Load(System.Object sender, System.EventArgs e)
		{
			string konfigLicencovani = configName;
			if (_rezim == enumRezimFormuHistorieVyskytu.OpacnaHistorieVyskytu)
			{
				this.configName = konfigLicencovani + "_Opacna";
			}

			//nastavení určitých vlastností konfigurace (object, aby byla schopná dědičnost pro všechny vše - ostatní konfigurace se nesmí smazat)
			object tempObject = Tools.Konfigurace.VratKonfiguraci(this.configName);
			if (tempObject is ConfigHistorieVyskytu)
			{
				//získání uložené konfigurace
				this.cfg = (ConfigHistorieVyskytu)tempObject;

				//odebrání listeneru na velikost a polohu
				this.Resize -= new System.EventHandler(this.frmHistorieVyskytu_Resize);
				this.Move -= new System.EventHandler(this.frmHistorieVyskytu_Move);

				try
				{
					//vlastní nastavení velikosti a polohy formu
					this.Left = this.cfg.windowPosition.X;
					this.Top = this.cfg.windowPosition.Y;
					this.Width = this.cfg.windowSize.X;
					this.Height = this.cfg.windowSize.Y;
					// Maximizing after setting the bounds keeps the saved normal size for
					// restoring the window.
					if ((this.cfg.windowMaximized == true))
					{
						this.WindowState = FormWindowState.Maximized;
					}

					this.kontrol.SplitterPosition = this.cfg.splitterPosition;
					this.kontrol.VyskaVrchniTable = this.cfg.SplitDistance;
				}
				finally
				{
					//po dokončení opět přidání eventů na velikost a polohu
					this.Resize += new System.EventHandler(this.frmHistorieVyskytu_Resize);
					this.Move += new System.EventHandler(this.frmHistorieVyskytu_Move);
				}
			}
		}


		private void frmHistorieVyskytu_Resize(System.Object sender, System.EventArgs e)
		{
			//nastavení aktuální velikosti forumu
			if (this.WindowState == FormWindowState.Normal)
			{
				// Only the normal state is recorded, so a maximized or minimized size never
				// replaces the stored normal size.
				this.cfg.windowSize = new System.Drawing.Point(this.Width, this.Height);
			}
		}


		private void frmHistorieVyskytu_Move(System.Object sender, System.EventArgs e)
		{
			//nastavení aktuální polohy forumu
			if (this.WindowState == FormWindowState.Normal)
			{
				this.cfg.windowPosition = new System.Drawing.Point(this.Left, this.Top);
			}
		}
		#endregion  Události

	}



}
