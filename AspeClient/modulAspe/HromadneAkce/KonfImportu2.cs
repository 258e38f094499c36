/*
 * Holds the settings for one import run as public fields with no logic of their own; callers fill
 * them in and read them back, as ImportR7Common.Init does when it puts DataSourceDirectory into
 * the OLE DB connection string.
 */
using System.Data;

namespace AspeClient.modulAspe.HromadneAkce
{
	/// <summary>
	/// Konfigurace importu.
	/// </summary>
	public class KonfImportu2
	{
		public bool PrepsatExist;
		public string DataSourceDirectory;
		public string prefixFXPfiles;
		public string znacka;
		public string nazev;
		public object KodExUtvaru;
		public object KodUtvaruNejnizsiUrovne;
		public object KodExVarianty;
		public VolbyUtvary opt1;
		public VolbyZakazka opt2;
		public VolbyIRozpoctu volbyIRozpoctu;
		public bool FixCeny;
		public AspeSdilene.Enums.TypCeny_Varianta typ_var;
		public AspeServer.Interface.IVarianta varianta;
		public int k_kv;
		public bool k_kv_vytvoren;
		public int k_sr;
		public DataSet DataZamen;
		public bool SAPvjecy;
		public VolbyNCKalkPol NCKalkPol;
		public bool bezZatrideni;
	}
}
