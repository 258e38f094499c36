/*
 * Hosts one detail editor, chosen by the selected schedule item's node type, and forwards that
 * editor's change event to its own subscribers. SetDataBinding swaps the editor only when the type
 * changes: it unhooks and disposes the old one, clears Controls, builds the new one and records
 * the type. It then passes the item to the editor and stores the item's code. ResetDataBinding
 * reaches the editor through Controls[0], so that editor must stay the only child control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.Harmonogram.Helper;
using QuareNia.Tools;

namespace AspeClient.Harmonogram.Controls
{
	public class UdajeKalkulace : AldemexBaseControl, IControlUdaje
	{
		private VybranyPrvekEventHandler onUdajeChanged=null;

		private TYP_UZLU    _typ    ;
		/// <summary>
		/// int.MinValue means no item is bound. The Typ setter resets the code to this value.
		/// </summary>
		private int			_kod	= int.MinValue;

		private Control udaje=null;
		private System.ComponentModel.Container components = null;

		public UdajeKalkulace()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UdajeKalkulace));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // UdajeKalkulace
            // 
            this.Name = "UdajeKalkulace";
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Vlastni vlastnosti
		#region Typ
		[ModifyAttribute("AB", "14.10.2004")]
		private TYP_UZLU Typ
		{
			get
			{
				return _typ;
			}
			set
			{
				_typ = value;
				Kod = int.MinValue;
			}
		}
		#endregion

		#region Kod
		[ModifyAttribute("AB", "14.10.2004")]
		private int Kod
		{
			get
			{
				return _kod;
			}
			set
			{
				_kod = value; 
			}
		}
		#endregion
		#endregion


		#region Vlastni metody
		#region CreateUdajeCinnost
		[ModifyAttribute("AB", "14.10.2004")]
		private void CreateUdajeCinnost()
		{
		}
		#endregion

		#region CreateUdajePotreba
		[ModifyAttribute("AB", "14.10.2004")]
		private void CreateUdajePotreba()
		{
			// 
			// udajePotreby
			// 
            this.SuspendLayout();
			this.udaje = new UdajePotreba();
            this.udaje.Dock = System.Windows.Forms.DockStyle.Fill;
            this.udaje.Location = new System.Drawing.Point(0, 0);
            this.udaje.Name = "udajePotreby";
            this.udaje.Size = new System.Drawing.Size(513, 573);
            this.udaje.TabIndex = 0;

			this.Controls.Add(udaje);
			(udaje as UdajePotreba).UdajeChanged += new VybranyPrvekEventHandler(OnUdajeChanged);
			this.ResumeLayout(true);
		}
		#endregion
		#endregion

		#region IControlUdaje metody
		#region SetDataBinding
		public void SetDataBinding(VybranyPrvekHarmonogramu prvek)
		{
			// _typ starts at TYP_UZLU's default value, so a first item of that type builds no
			// editor. An item of the current type reuses the existing editor and is only rebound.
			if(Typ!=prvek.Typ)
			{
				if(udaje!=null)
				{
					switch (Typ)
					{
						// Removing a newly built delegate works because delegate equality compares
						// target and method, so it matches the one added in CreateUdajePotreba.
						case TYP_UZLU.POTREBA:
							(udaje as UdajePotreba).UdajeChanged -= new VybranyPrvekEventHandler(OnUdajeChanged);
							break;
						case TYP_UZLU.CINNOST:
							break;
					}
					udaje.Dispose();
					udaje=null;
				}
				// Clearing makes the new editor Controls[0], which is where ResetDataBinding looks
				// for it.
				this.Controls.Clear();
			
				switch (prvek.Typ)
				{
					case TYP_UZLU.POTREBA:
						CreateUdajePotreba();
						break;
					case TYP_UZLU.CINNOST:
						CreateUdajeCinnost();
						break;
				}
				// Typ is set before Kod is assigned below, so the setter's reset cannot erase the
				// new code.
				Typ=prvek.Typ; // nastuje vzdy nove vytvoreni kontrolek a tim i novy charakter hodnoty v this.Udaje
			}

			if(udaje is IControlUdaje)
			{
				(udaje as IControlUdaje).SetDataBinding(prvek);
				Kod = prvek.Kod;
			}
		}
		#endregion

		#region ResetDataBinding
		public void ResetDataBinding()
		{
			if(Controls.Count>0)
			{
				IControlUdaje icu=Controls[0] as IControlUdaje;
				if(icu!=null)
				{
					icu.ResetDataBinding();
				}
			}
		}
		#endregion
		#endregion


		#region Desing Udalosti
		#region UdajeChanged
		public event VybranyPrvekEventHandler UdajeChanged
		{
			add
			{
				onUdajeChanged+=value;
			}
			remove
			{
				onUdajeChanged-=value;
			}
		}

		private void FireUdajeChanged(VybranyPrvekEventArgs e)
		{
			// With no subscribers the delegate is null.
			if(this.onUdajeChanged!=null)
				onUdajeChanged(this, e);
		}
		#endregion

		#region OnUdajeChanged
		/// <summary>
		/// Re-raises the editor's event with this control as sender.
		/// </summary>
		private void OnUdajeChanged(Object sender, VybranyPrvekEventArgs e)
		{
			FireUdajeChanged(e);
		}
		#endregion
		#endregion

	}
}
