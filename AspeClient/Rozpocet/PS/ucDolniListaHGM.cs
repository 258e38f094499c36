using System;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Harmonogram.Definice;
using AspeClient.SdileneCtrls.Harmonogramy;

namespace AspeClient.Rozpocet.PS
{
	/// <summary>
	/// Dolní lišta pod stromem harmonogramu rozpočtu (levý panel záložky HarmonogramSA): ukazuje časovou jednotku,
	/// v níž časová osa právě kreslí, zarovnaná s lištou pod osou (ucDolniListaHGMCasovaOsa).
	/// Napsáno podle volajících (modulRozpocetControl: SetCasovaOsaControlRef, Refresh po změně zobrazení).
	/// </summary>
	public class ucDolniListaHGMStrom : UserControl
	{
		private CasovaOsa casovaOsa;

		public ucDolniListaHGMStrom()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			Dock = DockStyle.Bottom;
			Height = 20;
		}

		/// <summary>Časová osa, jejíž jednotku lišta ukazuje.</summary>
		public void SetCasovaOsaControlRef(CasovaOsa osa)
		{
			casovaOsa = osa;
			Invalidate();
		}

		/// <summary>Jméno časové jednotky (Den, Týden, …).</summary>
		public static string JmenoJednotky(CasovaJednotka jednotka)
		{
			switch (jednotka)
			{
				case CasovaJednotka.Minuta: return "Minuta";
				case CasovaJednotka.Hodina: return "Hodina";
				case CasovaJednotka.Den: return "Den";
				case CasovaJednotka.Tyden: return "Týden";
				case CasovaJednotka.Mesic: return "Měsíc";
				case CasovaJednotka.Ctvrtleti: return "Čtvrtletí";
				default: return "Rok";
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (casovaOsa == null) return;
			string text = JmenoJednotky(casovaOsa.ZakladniJednotka) + ": " + casovaOsa.PrvniViditelny.ToShortDateString()
				+ " – " + casovaOsa.PosledniViditelny.ToShortDateString();
			using (Brush b = new SolidBrush(ForeColor == SystemColors.ControlText && BackColor == SystemColors.ControlDarkDark ? SystemColors.HighlightText : ForeColor))
			{
				StringFormat sf = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap };
				e.Graphics.DrawString(text, Font, b, new RectangleF(4, 0, Width - 8, Height), sf);
			}
		}
	}

	/// <summary>
	/// Dolní lišta pod časovou osou harmonogramu rozpočtu: stupnice dat po základních jednotkách osy, posunutá
	/// spolu s osou (RePaint po vodorovném posunu, AfterHScroll). Popisky se kreslí jen tam, kam se vejdou.
	/// Napsáno podle volajících (modulRozpocetControl: SetCasovaOsaControlRef, RePaint, Refresh).
	/// </summary>
	public class ucDolniListaHGMCasovaOsa : UserControl
	{
		private CasovaOsa casovaOsa;

		public ucDolniListaHGMCasovaOsa()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			Height = 20;
		}

		/// <summary>Časová osa, pod níž lišta kreslí stupnici.</summary>
		public void SetCasovaOsaControlRef(CasovaOsa osa)
		{
			casovaOsa = osa;
			Invalidate();
		}

		/// <summary>Překreslí stupnici po posunu osy.</summary>
		public void RePaint()
		{
			Invalidate();
			Update();
		}

		private string Popisek(DateTime d)
		{
			switch (casovaOsa.ZakladniJednotka)
			{
				case CasovaJednotka.Minuta:
				case CasovaJednotka.Hodina:
					return d.ToString("d.M. HH:mm");
				case CasovaJednotka.Mesic:
				case CasovaJednotka.Ctvrtleti:
					return d.ToString("M/yyyy");
				case CasovaJednotka.Rok:
					return d.Year.ToString();
				default:
					return d.ToString("d.M.yy");
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (casovaOsa == null || casovaOsa.PixeluNaZakladniJednotku <= 0) return;
			Graphics g = e.Graphics;
			float krok = casovaOsa.PixeluNaZakladniJednotku;
			float sirkaPopisku = g.MeasureString(Popisek(casovaOsa.PrvniViditelny), Font).Width + 6;
			// po kolika jednotkách se vejde popisek
			int kazdy = Math.Max(1, (int)Math.Ceiling(sirkaPopisku / krok));
			using (Pen p = new Pen(SystemColors.ControlDark))
			using (Brush b = new SolidBrush(ForeColor))
			{
				g.DrawLine(p, 0, 0, Width, 0);
				// husté jednotky: čárka jen u popisku
				if (krok < 3)
				{
					krok *= kazdy;
					kazdy = 1;
				}
				int i = 0;
				for (float x = 0; x < Width; x += krok, i++)
				{
					bool popsat = i % kazdy == 0;
					g.DrawLine(p, x, 0, x, popsat ? Height / 2 : Height / 4);
					if (popsat)
						g.DrawString(Popisek(casovaOsa.PrevedSouradniciNaDatum((int)Math.Round(x))), Font, b, x + 2, Height / 2 - Font.Height / 2 + 2);
				}
			}
		}
	}
}
