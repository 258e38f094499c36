using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using AspeClient.Harmonogram.Helper;
using AspeSdilene;
using AspeSdilene.Enums;

namespace AspeClient.Harmonogram.Controls
{
	public class Udaje : System.Windows.Forms.UserControl
	{
		#region konstruktor, destruktor a promenne
		private TYP_UZLU _typ;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Int32.MinValue means no object is bound yet, so the first real code always differs and
		/// triggers binding.
		/// </summary>
		private int _kod = Int32.MinValue;

		public Udaje()
		{
			InitializeComponent();
		}

		// vraceni vsech zdroju
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Designer generated code - nevymazat
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Udaje));
			// 
			// Udaje
			// 
			this.SuspendLayout();
			resources.ApplyResources(this, "$this");
			this.Name = "Udaje";
			this.ResumeLayout(false);
		}
		#endregion

		#region privatni properties
		// typ, ktery je zobrazen
		[Modify("AU", "6.10.2004")]		// upraveno - nastaveni typu na "vse false"
		private TYP_UZLU TypUdaju
		{
			get {return _typ;}
			// Changing the type clears Kod, so the rebinding check below also runs for the newly
			// created control, even when the new object has the same code as the old one.
			set 
			{
				_typ = value;
				this.Kod = Int32.MinValue;
			}
		}


		// kod objektu, ktery je zobrazen
		[Modify("AU", "6.10.2004")]		// upraveno - nastaveni typu na "vse false"
		private int Kod
		{
			get {return _kod;}
			set {_kod = value;}
		}

		#endregion

		#region public methody
		// nastavi se zobrazeni dle typu objektu
		[Modify("AU", "6.10.2004")]		// refaktorovano kvuly novym BO
		public void NastavZobrazeni (VybranyPrvekHarmonogramu prvek)
		{
			// The child control is recreated only when the node kind changes. Selecting another
			// node of the same kind reuses it and only rebinds.
			if (prvek.Typ != TypUdaju)
			{
				TypUdaju = prvek.Typ;
				// Only an activity creates a control. For the other kinds the panel stays empty
				// and no binding happens.
				Control[] stare = new Control[this.Controls.Count];
				this.Controls.CopyTo(stare, 0);
				this.Controls.Clear();
				foreach (Control c in stare)
					c.Dispose();
				switch (prvek.Typ)
				{
					case TYP_UZLU.CINNOST:
					{
						CreateUdajeCinnost(prvek);
						break;
					}
					case TYP_UZLU.VARIANTA:
					{
						CreateUdajeVarianta();
						break;
					}
					case TYP_UZLU.MILNIK:
					{
						CreateUdajeMilnik();
						break;
					}
					case TYP_UZLU.POTREBA:
					{
						CreateUdajePotreba ();
						break;
					}
				}
			}

			// zmeny kodu se taky musi projevit
			if (prvek.Kod != Kod && this.Controls.Count > 0)
			{
				IControlUdaje icu = this.Controls[0] as IControlUdaje;
				if (icu != null)
				{
					icu.SetDataBinding(prvek);
					// Kod is stored only after a successful bind, so a panel with nothing to bind
					// is tried again on the next selection.
					Kod = prvek.Kod;
				}
			}
		}


		// reset databindingu
		public void ResetDataBinding()
		{
			// Does nothing when the panel is empty or its first child is not an IControlUdaje.
			if (this.Controls.Count > 0)
			{
				IControlUdaje icu = this.Controls[0] as IControlUdaje;
				if (icu != null)
				{
					icu.ResetDataBinding();
				}
			}
		}

		#endregion

		#region privatni metody

		// inicializuje user control pro cinnost
		[Modify("AU", "6.10.2004")]
		private void CreateUdajeCinnost (VybranyPrvekHarmonogramu prvek)
		{
			// Layout is suspended while the child is docked and added, then resumed so the Fill
			// docking takes effect.
			this.SuspendLayout();
			// udaje o cinnosti
			UdajeCinnosti udajeCinnosti = new UdajeCinnosti ();
			udajeCinnosti.Dock = System.Windows.Forms.DockStyle.Fill;
			udajeCinnosti.Location = new System.Drawing.Point(0, 0);
			udajeCinnosti.Name = "udajeCinnosti";
			udajeCinnosti.Size = new System.Drawing.Size(513, 573);
			udajeCinnosti.TabIndex = 0;
		
			// pridani na formular
			this.Controls.Add(udajeCinnosti);
			this.ResumeLayout(true);
		}


		// inicializuje user control pro varianta
		[Modify("AU", "6.10.2004")]		// namisto varianta je harmonogram
		private void CreateUdajeVarianta()
		{
		}


		// inicializuje user control pro milnik
		[Modify("AU", "6.10.2004")]		// refaktorovano pro novy BO
		private void CreateUdajeMilnik()
		{
		}


		// inicializuje user control pro potrebu
		[Modify("AU", "14.10.2004")]		// vyjmuto - je vlastni objekt
		private void CreateUdajePotreba()
		{
		}
		#endregion
	
	}
}
