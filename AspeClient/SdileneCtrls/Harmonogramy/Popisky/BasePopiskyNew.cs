using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using AspeClient.Harmonogram.Definice;
namespace AspeClient.SdileneCtrls.Harmonogramy.Popisky
{
	/// <summary>
	/// vzor pro základní implementace třídy implementující IPopisky
	/// </summary>
	public class BasePopiskyNew : IPopisky
	{
		/// <summary>
		///  parametry odpovidaji jednotlivym editacnim polim
		/// </summary>
		private System.Drawing.Font	fPismo = Control.DefaultFont;
		private Size				sipka = new Size(10, 10);
		private int					sipka_delka = 3;
		private int					sirkaRamecek = 2;
		private Color				_BarvaVyplne = Color.White;  // vychozi barva vyplne
		private Color				_BarvaRamecku = Color.Black;  // vychozi barva ramecku
		private Color				_BarvaPisma = Color.Black;  // vychozi barva pisma
		private int					_Typ = 1;  // vychozi typ oznaceni
		private string				_Nazev = StringResource.LoadString("strNovyPopis");  // vychozi nazev popisku
		private string				_Popis = "";  // vychozi popis popisku
		private RectangleF			_PoziceObdelniku = new RectangleF(0, 0, 0, 0);
		private PointF[]			_PoziceSipky       = new PointF[] { new PointF(0, 0), new PointF(0, 0) };
		private int					_Kod = 0;
		private DateTime			_Datum;

		public BasePopiskyNew()
		{
		}

		/// <summary>
		/// Kod popisku, ktery se pouzije pro vyvolani kresleni specifickeho popisku na panelu v ReadOnly rezimu
		/// </summary>
		public int Kod
		{
			get	{ return _Kod; }
			set	{ _Kod = value; }
		}

		public Color BarvaVyplne
		{
			get	{ return _BarvaVyplne; }
			set	{ _BarvaVyplne = value; }
		}

		public Color BarvaRamecku
		{
			get	{ return _BarvaRamecku; }
			set	{ _BarvaRamecku = value; }
		}

		public Color BarvaPisma
		{
			get	{  return _BarvaPisma; }
			set	{ _BarvaPisma = value; }
		}

		public int Typ
		{
			get	{ return _Typ; }
			set	{ _Typ = value; }
		}

		public string Nazev
		{
			get	{ return _Nazev; }
			set	{ _Nazev = value; }
		}

		public string Popis
		{
			get	{ return _Popis; }
			set	{ _Popis = value; }
		}

		/// <summary>
		/// datum popisku pro lepsi umistovani popisku
		/// </summary>
		public DateTime Datum
		{
			get { return _Datum; }
			set { _Datum = value; }
		}

		/// <summary>
		/// Data o poloze obdelnika ve vytisku = setrvacnik v mape casoveho useku a Harmonogramu
		/// </summary>
		public RectangleF PoziceObdelniku
		{
			get { return _PoziceObdelniku; }
			set { _PoziceObdelniku = value; }
		}

		/// <summary>
		/// Data o poloze šipky ve vytisku = všechno kreslene kromě usečkovitého setrvačníku v mape casoveho useku a harmonogramu
		/// </summary>
		public PointF[] PoziceSipky
		{
			get { return _PoziceSipky; }
			set { _PoziceSipky = value; }
		}

		/// <summary>
		/// vykresli popis na zadané souřadnici.
		/// popis je vykreslován formou zadaného typu
		/// </summary>
		/// <param name="gr">parametr gr obsahuje vykreslovaci obrazek, do ktereho se kresli</param>
		/// <param name="body">vykreslovaci souradnice</param>
		public void KresliTextSem(Graphics gr, PointF[] body, bool ruzne)
		{
			// The caller's Typ and Nazev are saved here and restored after the loop, so the
			// preview leaves this label unchanged.
			int sipkaTyp = Typ;
			string nazev = Nazev;
			// A fresh instance is built only to read the default name; every preview box shows
			// that default text instead of the current Nazev.
			BasePopiskyNew pop = new BasePopiskyNew(); // prazdnou novou instanci abychom získali vychozi nazev
			Nazev = pop.Nazev; // vychozi nazev
			// Point i gets arrow type sipkyRuzne[i], so with ruzne set, body may hold at most six
			// points or indexing throws.
			int[] sipkyRuzne = { 9, 7,
								11, 3,
								5, 1 };

			for (int i = 0; i < body.Length; i++)
			{
				if (ruzne)
					Typ = sipkyRuzne[i];

				KresliTextSem(gr, body[i]);
			}

			Typ = sipkaTyp;
			Nazev = nazev;
		}

		public void KresliTextSem(Graphics gr, PointF bod)
		{
			SizeF vyskaPisma = gr.MeasureString(Nazev, fPismo);
			// The arrow meets the box at the middle of its left edge; pIS below is the middle of
			// the right edge.
			PointF lIS = new PointF(bod.X, bod.Y + vyskaPisma.Height / 2); // L-interni-stred
			PointF pIS = new PointF(bod.X + vyskaPisma.Width, bod.Y + vyskaPisma.Height / 2); // P-interni-stred
			RectangleF ramecek = new RectangleF(bod, vyskaPisma);
			PointF sipkaOd;
			PointF sipkaK;
			// Only the odd types 1, 3, 5, 7, 9 and 11 draw anything; any other value returns
			// without drawing and without updating the stored print position.
			switch (Typ)
			{
				// sipka zleva
				case 7: // dolu
					sipkaK = lIS;
					sipkaOd = new PointF(sipkaK.X - sipka.Width, sipkaK.Y + sipka.Height);
					break;
				case 11: // nahoru
					sipkaK = lIS;
					sipkaOd = new PointF(sipkaK.X - sipka.Width, sipkaK.Y - sipka.Height);
					break;
				case 9: // do rovna
					sipkaK = lIS;
					sipkaOd = new PointF(sipkaK.X - sipka.Width, sipkaK.Y);
					break;

				// Sipka zprava
				case 5: // dolu
					sipkaK = pIS;
					sipkaOd = new PointF(sipkaK.X + sipka.Width, sipkaK.Y + sipka.Height);
					break;
				case 1: // nahoru
					sipkaK = pIS;
					sipkaOd = new PointF(sipkaK.X + sipka.Width, sipkaK.Y - sipka.Height);
					break;
				case 3: // do rovna
					sipkaK = pIS;
					sipkaOd = new PointF(sipkaK.X + sipka.Width, sipkaK.Y);
					break;
				case 2:
				case 4:
				case 6:
				case 8:
				case 10:
					return;
				default:
					return;
			}

			// Here the arrow runs from sipkaOd to sipkaK, so the cap points into the box, the
			// opposite of KresliSipkuSem.
			Vykresli(gr, ramecek, sipkaK, sipkaOd);

		}

		public void KresliSipkuSem(Graphics gr, int radek, VypocetSouradnic fceVypoctuSouradnic, int PocetRadkuHlavicky)
		{
			// The same date is passed as start and end, so the rectangle is that one day's mark in
			// the row.
			RectangleF sLomka = fceVypoctuSouradnic(radek, Datum, Datum);
			SizeF vyskaPisma = gr.MeasureString(Nazev, fPismo);
			PointF sLomkaSIN = new PointF(sLomka.X + sLomka.Width / 2, sLomka.Y + sLomka.Height / 2); // S-Lomka-Interni-Stred
			PointF		sipkaHO	= new PointF(sLomka.X + sLomka.Width / 2,							sLomka.Y); // S-Lomka-Horni-Okraj
			// One pixel is subtracted so the tip lands on the last row of the mark rather than
			// just below it.
			PointF		sipkaDO	= new PointF(sLomka.X + sLomka.Width / 2,							sLomka.Y + sLomka.Height - 1 ); // S-Lomka-Dolni-Okraj

			RectangleF	ramecek;
			PointF		sipkaOd;
			PointF		sipkaK;
			// The type numbers match KresliTextSem, but here they place the box around the date
			// mark: 7 and 5 put it above, 11 and 1 below, 3 and 9 level with it.
			switch (Typ)
			{
				//sipka do lomky
				case 7:
					sipkaK = sipkaHO;
					sipkaOd = new PointF(sipkaK.X + sipka.Width, sipkaK.Y - sipka.Height);
					// The box is centred vertically on the arrow tail; for example, a 20 px high
					// text puts its top 10 px above sipkaOd.
					ramecek = new RectangleF(new PointF(sipkaOd.X, sipkaOd.Y - vyskaPisma.Height / 2), vyskaPisma);
					break;
				case 5:
					sipkaK = sipkaHO;
					sipkaOd = new PointF(sipkaK.X - sipka.Width, sipkaK.Y - sipka.Height);
					ramecek = new RectangleF(new PointF(sipkaOd.X - vyskaPisma.Width, sipkaOd.Y - vyskaPisma.Height / 2), vyskaPisma);
					break;
				case 11:
					sipkaK = sipkaDO;
					sipkaOd = new PointF(sipkaK.X + sipka.Width, sipkaK.Y + sipka.Height);
					ramecek = new RectangleF(new PointF(sipkaOd.X, sipkaOd.Y - vyskaPisma.Height / 2), vyskaPisma);
					break;
				case 1:
					sipkaK = sipkaDO;
					sipkaOd = new PointF(sipkaK.X - sipka.Width, sipkaK.Y + sipka.Height);
					ramecek = new RectangleF(new PointF(sipkaOd.X - vyskaPisma.Width, sipkaOd.Y - vyskaPisma.Height / 2), vyskaPisma);
					break;
				case 3:
					sipkaK = sLomkaSIN;
					sipkaOd = new PointF(sipkaK.X - sipka.Width, sipkaK.Y);
					ramecek = new RectangleF(new PointF(sipkaOd.X - vyskaPisma.Width, sipkaOd.Y - vyskaPisma.Height / 2), vyskaPisma);
					break;
				case 9:
					sipkaK = sLomkaSIN;
					sipkaOd = new PointF(sipkaK.X + sipka.Width, sipkaK.Y);
					ramecek = new RectangleF(new PointF(sipkaOd.X, sipkaOd.Y - vyskaPisma.Height / 2), vyskaPisma);
					break;
				case 2:
				case 4:
				case 6:
				case 8:
				case 10:
					return;
				default:
					return;
			}

			//Kvuli dimenzovani zpravy, pokud je rectangle hodne svisly aspon pro ten jeden bod musi vrazit do apfka!!!
			if (gr.IsVisible(new RectangleF(ramecek.X, ramecek.Y - PocetRadkuHlavicky * 16, ramecek.Width, ramecek.Height)))
				Vykresli(gr, ramecek, sipkaOd, sipkaK);
		}

		private void Vykresli(Graphics gr, RectangleF ramecek, PointF od, PointF k)
		{
			// The position is stored before drawing and only for labels that are actually drawn,
			// so the print layout reuses the last drawn place.
			this.PoziceObdelniku = ramecek;
			this.PoziceSipky = new PointF[] { od, k };

			using (Pen ramecekPero = new Pen(BarvaRamecku, sirkaRamecek))
			using (Brush pismoStetec = new SolidBrush(BarvaPisma))
			using (Brush ramecekStetec = new SolidBrush(BarvaVyplne))
			{
				// definování šipky 
				AdjustableArrowCap sipkaHrot = new AdjustableArrowCap(sipka_delka, sipka_delka, true);
				// The pen's end cap makes the arrowhead appear at the second point given to
				// DrawLine.
				ramecekPero.CustomEndCap = sipkaHrot;

				// kreslení popisku
				gr.DrawLine(ramecekPero, od, k);
				// The line is drawn before the box is filled, so any part of it under the box is
				// covered and the arrow seems to start at the frame.
				gr.FillRectangle(ramecekStetec, ramecek);
				gr.DrawRectangles(ramecekPero, new RectangleF[] { ramecek });
				gr.DrawString(Nazev, fPismo, pismoStetec, ramecek);
			}
		}
	}
}
