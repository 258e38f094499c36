/*
 * Plain data holder for a variable: the Znacka and Popis strings and a double Hodnota, all set by
 * the constructor and freely settable afterwards.
 */
namespace AspeShared.Dodatky
{
	/// <summary>
	/// Summary description for Promenna.
	/// </summary>
	public class Promenna
	{
		private string znacka;
		private string popis;
		private double hodnota;

		public string Znacka
		{
			get{return znacka;}
			set{znacka = value;}
		}

		public string Popis
		{
			get{return popis;}
			set{popis= value;}
		}

		public double Hodnota
		{
			get{return hodnota;}
			set{hodnota= value;}
		}

		public Promenna(string znacka, string popis, double hodnota)
		{
			this.Znacka = znacka;
			this.Popis = popis;
			this.Hodnota = hodnota;
		}
	}
}
