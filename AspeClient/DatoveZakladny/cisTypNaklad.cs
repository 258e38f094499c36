/*
 * Holds a selected code in _KodX and shows it as "znacka - nazev" taken from _dtTypy. _Nastav must
 * run first: it loads _dtTypy and _dtPkv for a k_kv, deriving k_kv from k_dz when needed. The
 * lookup button hands these tables, the current code and the list type to fPkv and shows it.
 * timer1 then polls until fPkv is hidden and takes _vybranyKod when fPkv.OK is set.
 */
using System;
using System.Data;
using System.Windows.Forms;

using AspeClient.Tools;
using AspeServer;
using AspeServer.Interface;
using AspeSdilene;
using AspeShared;
using System.Drawing;

namespace AspeClient.DatoveZakladny
{
	public partial class cisTypNaklad : AspeBaseControl
	{
		public event KodXChangedHandler KodXChanged;
		public delegate void KodXChangedHandler(object sender);

		private byte _typCiselniku;

		public DataTable _dtTypy;
		public DataTable _dtPkv;
		public bool _bezSubd;

		/// <summary>
		/// Holds a code, DBNull.Value when cleared, or null before the first assignment.
		/// </summary>
		protected object _kodX;

		public object _KodX 
		{ 
			get
			{
				return _kodX;
			}
			set
			{
				_kodX=value;
				try
				{
				// If no row matches, or the filter throws (for example when _dtTypy is null), the
				// raw value is shown instead.
				DataRow[] dr=_dtTypy.Select(string.Format("kod={0}",_kodX));
					if(dr.Length>0)
					{
						c1TextBox1.Value=dr[0]["znacka"]+" - "+dr[0]["nazev"];
					}
					else
						c1TextBox1.Value=_kodX;
				}
				catch
				{
					c1TextBox1.Value=_kodX;
				}
				// Fires on every assignment, even when the value is unchanged.
				if(KodXChanged!=null)
					KodXChanged(null);
			}
		}

		public byte _TypCiselniku 
		{ 
			set
			{ 
				_typCiselniku=value;
			} 
		}

		public object _K_KV;
		private fTreeListPKV fPkv = new fTreeListPKV();

		public cisTypNaklad()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A null k_kv is resolved from the d_str_dz row with kod = k_dz. Any failure is swallowed
		/// and leaves the affected field unchanged.
		/// </summary>
		public void _Nastav(object k_kv,object k_dz)
		{
			AspeServer.Interface.ImodulDatoveZakladny modul=SharedObjectsDZ.ModulDatoveZakladny;
			_K_KV=k_kv;
			if(_K_KV==null && k_dz!=null)
			{
				try
				{
					DataSet dsKV=modul.VratVlastnostiZTabulky("d_str_dz",new string[]{"k_kv"},string.Format("kod={0}",k_dz));
					_K_KV=dsKV.Tables[0].Rows[0][0];
				}
				catch
				{}
			}				
			try
			{
				_dtTypy=modul.VratVlastnostiZTabulky("c_kv_typy",new string[]{"kod","znacka","nazev","k_ikona","typ_ciselniku","typ_pkv","pouzivat"},"kod>0").Tables[0];
			}
			catch
			{}
			try
			{
				_dtPkv=modul.VratVlastnostiZTabulky("c_kv_pkv",new string[] {"*"},string.Format("k_kv={0}",_K_KV)).Tables[0];
			}
			catch
			{}
		}

		public void  Otevri()
		{
			buttonVyber_Click(null,null);
			button1_Click(null,null);
		}

		
		private void button1_Click(object sender, EventArgs e)
		{
			Rectangle r = RectangleToScreen(ClientRectangle);
			fPkv.Width=this.Width;
			fPkv._bezSubd=_bezSubd;
			if(_typCiselniku==255)
			{
				fPkv._Nastav(_dtTypy,_dtPkv,_K_KV,_KodX,(byte)255,r.X,r.Bottom+fPkv.Height,"",true,false);
			}
			else if(_typCiselniku==254)
			{
				fPkv._Nastav(_dtTypy,_dtPkv,_K_KV,_KodX,(byte)255,r.X,r.Bottom+fPkv.Height,"",true,true);
			}
			else
			{
				fPkv._Nastav(_dtTypy,_dtPkv,_K_KV,_KodX,_typCiselniku,r.X,r.Bottom+fPkv.Height,"",true,false);
			}
			
			fPkv.Show();
			timer1.Enabled=true;
		}

		private void c1TextBox1_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == Convert.ToChar(13))
			{
				if (c1TextBox1.Text == "")
				{
					_KodX = DBNull.Value;
					return;
				}
				try
				{
					// Unlike a prefix search, this matches text at the end of znacka ('%text'),
					// and only among rows with typ_pkv = 0.
					String vyraz = String.Format("(znacka like '%{0}')AND(typ_pkv=0)", c1TextBox1.Text.Replace("'", "''"));
					DataRow[] dr = _dtTypy.Select(vyraz);
					if (dr.Length > 0)
					{
						_KodX = dr[0]["kod"];
					}
					else
					{
						buttonVyber_Click(null, null);
						button1_Click(null, null);
					}
				}
				catch
				{
					
				}


			}
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			if(!fPkv.Visible)
			{
				timer1.Enabled=false;
				// OK false leaves _KodX untouched.
				if(fPkv.OK)
				{
					_KodX=fPkv._vybranyKod;
				}
				buttonVyber.Focus();
			}
		}

		private void cisTypNaklad_EnabledChanged(object sender, System.EventArgs e)
		{
			if(this.Enabled)
			{
				buttonVyber.BackColor=Color.White;
			}
			else
			{
				buttonVyber.BackColor=SystemColors.Control;
			}
			Refresh();
		}

		/// <summary>
		/// Only clears the code when the text is emptied; typed text is not matched here.
		/// </summary>
		[ModifyAttribute("XX","22.03.2005",TypUpravy.Uprava)]
		private void cisTypNaklad_Leave(object sender, System.EventArgs e)
		{
			if(c1TextBox1.Text=="" && _kodX!=System.DBNull.Value)
			{
				_KodX=System.DBNull.Value;
			}
		}

		private void buttonVyber_Click(object sender, EventArgs e)
		{
			Rectangle r = RectangleToScreen(ClientRectangle);
			fPkv.Width=this.Width;
			fPkv._bezSubd=_bezSubd;
			// Types 255 and 254 both pass 255 to fPkv; 254 differs only by a true final argument.
			// Any other value is passed through unchanged.
			if(_typCiselniku==255)
			{
				fPkv._Nastav(_dtTypy,_dtPkv,_K_KV,_KodX,(byte)255,r.X,r.Bottom+fPkv.Height,"",true,false);
			}
			else if(_typCiselniku==254)
			{
				fPkv._Nastav(_dtTypy,_dtPkv,_K_KV,_KodX,(byte)255,r.X,r.Bottom+fPkv.Height,"",true,true);
			}
			else
			{
				fPkv._Nastav(_dtTypy,_dtPkv,_K_KV,_KodX,_typCiselniku,r.X,r.Bottom+fPkv.Height,"",true,false);
			}
			
			fPkv.Show();
			timer1.Enabled=true;
		}
	}
}
