using System.Windows.Forms;
using AspeSdilene.Enums;

namespace AspeClient.Rozpocet
{
	/// <summary>
	/// Bod rozvázání synchronizovaného seznamu (modulRozpocetControl: body_rozvazani, uzel_rozvazani, UserData
	/// příkazů menu rozvázání): typ uzlu, úroveň ve stromu a kód uzlu v r_strom; kód -1 = rozvázání nevybráno.
	/// Napsáno z volajících; žádný soubor ho nenese.
	/// </summary>
	public class UzelRozvazani
	{
		public TYP_UZLU typ_uzlu;
		public int level;
		public int kodRstrom;

		/// <summary>Bod na dané úrovni bez uzlu (kořen, předchozí výběr).</summary>
		public UzelRozvazani(TYP_UZLU typ_uzlu, int level) : this(typ_uzlu, level, -1)
		{
		}

		public UzelRozvazani(TYP_UZLU typ_uzlu, int level, int kodRstrom)
		{
			this.typ_uzlu = typ_uzlu;
			this.level = level;
			this.kodRstrom = kodRstrom;
		}

		/// <summary>Jen kód uzlu; -1 = rozvázání vypnuto (žádná úroveň).</summary>
		public UzelRozvazani(int kodRstrom) : this(TYP_UZLU.STROM, -1, kodRstrom)
		{
		}

		/// <summary>Bod podle uzlu stromu rozpočtu (tag Uzel).</summary>
		public UzelRozvazani(TreeNode node) : this(((Uzel)node.Tag).TypUzlu, node.Level, ((Uzel)node.Tag).KodRStrom)
		{
		}
	}
}
