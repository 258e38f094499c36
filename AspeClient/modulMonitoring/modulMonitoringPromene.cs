/*
 * Static state shared by the monitoring screens: classification values, option flags and six
 * parallel ArrayLists that describe the printable item fields. Entry i of each list belongs to the
 * same field, so all six lists must grow together, which DoplnArrayListyPr does by appending one
 * value to each list per field. Nothing here clears the lists, so a second call would duplicate
 * every field.
 */
using System.Collections;

namespace AspeClient.modulMonitoring
{
	public class modulMonitoringPromene
	{
		public static int kodVybranZatrideni;
		public static string Zatrideni; 
		public static string PopisZatrideni;
		public static string MjZatrideni;
		// Vybrana stranka reportu. 0.-  strana s hlavickou.
		// 1. - strana s objekty
		// 2. - strana s prihracenymi doklady
		public static int VybranaStranka = 0;
		/// <summary>
		/// Static fields hold one value for the whole process, so every form that reads them sees
		/// the last value written.
		/// </summary>
		public static bool AktCheckboxy;
		public static bool FiltrPodleStromu;
		public static bool ZatridovatNezatridene;
		public static bool JeTrebaUlozit;
		public static bool PravoZapisu;
		public static ArrayList aPopisy = new ArrayList();	// názvy položek levého okna
		public static ArrayList aPoradi = new ArrayList();	// pořadí položek levého okna
		public static ArrayList aSirka = new ArrayList();	// šířky položek levého okna
		public static ArrayList aPole = new ArrayList();	// pole v tabulce, na které odkazují položky levého okna
		/// <summary>
		/// "1" for the two fields stored in bool columns (monitoring_ridici and zatridit), "0" for
		/// the rest.
		/// </summary>
		public static ArrayList aChk = new ArrayList();
		/// <summary>
		/// "0" for the three key fields, "1" for the rest.
		/// </summary>
		public static ArrayList aVisible = new ArrayList();

		/// <summary>
		/// Funkce na naplněni arraylist - pro kontrolní tisk - která pole se mají a mohou vypisovat.
		/// </summary>
		public static void DoplnArrayListyPr()
		{
			// Appends 19 fields in the column order of MonitoringDSPolozky, so each aPoradi value
			// equals its list index and each aPole entry names a column there. Every value is a
			// string, widths included. The three key fields use their raw column names as
			// captions; the others get captions from StringResource, which returns null for a
			// missing resource name.
			aPopisy.Add("kod"); aPoradi.Add("0"); aSirka.Add("10"); aPole.Add("kod");aChk.Add("0");aVisible.Add("0");

			aPopisy.Add("k_monitoring_polozka"); aPoradi.Add("1"); aSirka.Add("10"); aPole.Add("k_monitoring_polozka");aChk.Add("0");aVisible.Add("0");
			aPopisy.Add("k_mj"); aPoradi.Add("2"); aSirka.Add("10"); aPole.Add("k_mj");aChk.Add("0");aVisible.Add("0");
			aPopisy.Add(StringResource.LoadString("strRidici"));aPoradi.Add("3");aSirka.Add("50");aPole.Add("monitoring_ridici");aChk.Add("1");aVisible.Add("1");
			aPopisy.Add(StringResource.LoadString("strPC"));aPoradi.Add("4");aSirka.Add("50");aPole.Add("por_cislo");aChk.Add("0");aVisible.Add("1");
			aPopisy.Add(StringResource.LoadString("strZnacka"));aPoradi.Add("5"); aSirka.Add("100"); aPole.Add("znacka");aChk.Add("0");aVisible.Add("1");
			aPopisy.Add(StringResource.LoadString("strVar"));aPoradi.Add("6"); aSirka.Add("50"); aPole.Add("varianta");aChk.Add("0"); aVisible.Add("1");
			aPopisy.Add(StringResource.LoadString("strNazev"));aPoradi.Add("7"); aSirka.Add("200"); aPole.Add("nazev");aChk.Add("0");	aVisible.Add("1");
			aPopisy.Add(StringResource.LoadString("strMnozstvi"));aPoradi.Add("8");aSirka.Add("100");aPole.Add("mnozstvi");aChk.Add("0");	aVisible.Add("1");
			aPopisy.Add(StringResource.LoadString("strMNRidici"));aPoradi.Add("9");aSirka.Add("100");aPole.Add("monitoring_ridici_mnozstvi");aChk.Add("0");	aVisible.Add("1");
			aPopisy.Add(StringResource.LoadString("strJC"));aPoradi.Add("10");aSirka.Add("100");	aPole.Add("joc");aChk.Add("0");aVisible.Add("1");
			aPopisy.Add(StringResource.LoadString("strCena"));aPoradi.Add("11");aSirka.Add("100");aPole.Add("cena");aChk.Add("0");aVisible.Add("1");
			aPopisy.Add(StringResource.LoadString("strMJ"));aPoradi.Add("12"); aSirka.Add("50"); aPole.Add("mj");aChk.Add("0"); aVisible.Add("1");
			aPopisy.Add(StringResource.LoadString("strZatridit"));aPoradi.Add("13");aSirka.Add("50");	aPole.Add("zatridit");aChk.Add("1");aVisible.Add("1");
			aPopisy.Add(StringResource.LoadString("strZatrideni1"));aPoradi.Add("14");aSirka.Add("50");	aPole.Add("zatrideni");aChk.Add("0");aVisible.Add("1");
			aPopisy.Add(StringResource.LoadString("strPopisZatrideni"));aPoradi.Add("15");aSirka.Add("200");aPole.Add("zatrid_pop");aChk.Add("0"); aVisible.Add("1");
			aPopisy.Add(StringResource.LoadString("strMJZatrideni"));aPoradi.Add("16"); aSirka.Add("50"); aPole.Add("zatrid_mj");aChk.Add("0");aVisible.Add("1");
			aPopisy.Add(StringResource.LoadString("strEtapa"));aPoradi.Add("17");aSirka.Add("100");	aPole.Add("etapa");aChk.Add("0");	aVisible.Add("1");
			aPopisy.Add(StringResource.LoadString("strStavDil"));aPoradi.Add("18");aSirka.Add("100");	aPole.Add("sd");aChk.Add("0");	aVisible.Add("1");
		}
	}
}
