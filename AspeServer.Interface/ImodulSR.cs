/*
 * Declares a second server contract. Its members mostly take an integer variant key, often
 * together with an integer inv_rozpocet value. Data is exchanged as DataSet, DataTable,
 * non-generic ArrayList or Hashtable. A few members use a StreamReader, a byte array or a
 * caller-supplied XmlTextWriter for bulk transfer. The interface states no call order or shared
 * state, so any such rules live in the implementation.
 */
using System.Collections;
using System.Data;
using System.IO;
using AspeShared;
using System.Xml;

namespace AspeServer.Interface
{
	public interface ImodulSR
	{
        void AktualizujDBSR(DataSet polozkyDS, DataSet new_polozky, string tabulka);
        void SmazHodnoty_Po_Zmene_Matrice(int _kodVarianty, int inv_rozpocet);
        /// <summary>
        /// Only this overload returns a StreamReader. The caller then holds an IDisposable object
        /// and is responsible for disposing it; the other overloads return a DataSet instead.
        /// </summary>
        StreamReader VratPolozkyRozpoctu(int _kodVarianty, int inv_rozpocet);
        DataSet VratPolozkyRozpoctu(int inv_rozpocet);
        DataSet VratPolozkyRozpoctu_neXML(int _kodVarianty, int inv_rozpocet);
		DataSet VratKoeficienty_pro_polozku(int k_var, int kod_polozky);
		DataSet VratKoeficienty_pro_polozku(int k_var, int kod_objektu, int kod_polozky);
        /// <summary>
        /// Each VratDataRozpoctu overload fills a DataSet. This one accepts lists of investors and
        /// years, the next one a single investor and year, and the _varianta form needs only the
        /// variant key.
        /// </summary>
        DataSet VratDataRozpoctu(int k_varianta, int inv_rozpocet, ArrayList investori, ArrayList years, int objekty);
		DataSet VratObjektyVarianty(int k_varianta);
		DataSet VratObjektyNejnizsiUrovniVarianty(int k_varianta);
        DataSet VratDataRozpoctu(int k_varianta, int inv_rozpocet, int investor, int year, int objekty);
        DataSet VratDataRozpoctu_varianta(int k_varianta);
		bool ZalozInvRozpocet(int _kodVarianty, int inv_rozpocet);
		ArrayList VratInvRozpocet(int _kodVarianty);
		ArrayList VratNazevStavbyArray(int kod);
		DataSet VratInvestoryPodleObjektuVarianty(int k_varianta);
		DataSet VratBudouciMajitelePodleObjektuVarianty(int k_varianta);
		DataSet ProvedPrepocetSR(int k_varianta, int inv_rozpocet, DataSet dsHodnoty);
		DataSet VratJenHodnotyProUkladani(int k_varianta);
		void AktualizujSR(int kod);
        DataSet AktualizujInvestory(int varianta_old, int varianta_new);
		DataTable VratCiselnikPartneri();
		DataTable VratInvestory(int k_varianty);
        DataTable VratInvestoriPlne(int k_varianty);
		DataTable VratObdobi(int k_varianta);
        /// <summary>
        /// The five-argument form of ZmenObdobi takes two further period values beyond the
        /// three-argument form below.
        /// </summary>
        void ZmenObdobi(int kod_var, int obd1, int obd2, int obd1_o, int obd2_o);
        void ZmenObdobi(int kod_var, int obd1, int obd2);
		void ZmenInvestory(ArrayList investori, ArrayList toDelDT, int kod_var);
		/// <summary>
		/// Both DataSets are out parameters, so the implementation must assign each before
		/// returning. The caller receives new instances rather than passing its own.
		/// </summary>
		void ImportXml(byte[] zip_buff, int var_new, out DataSet pol_SR, out DataSet hodnoty_SR);
        ArrayList DokoncitImport(DataSet vetaDS, int k_sr_rozp, int akt_var, DataSet dsHodnoty);
        byte[] ExportSRZvlast(int var, DataTable VybraneObjekty);
        bool KontrolaSR_db_xml(string sr);
        bool VyhledavaniVhodnehoSR_import();
        int VratVhodnySR();
        ArrayList ZalozNovySR();
        DataSet VratStrukturuSR_import();
        /// <summary>
        /// The caller supplies the XmlTextWriter and so controls where the output goes and when the
        /// writer is closed. ExportSRZvlast above returns its export as a byte array instead.
        /// </summary>
        bool ExportSR(XmlTextWriter xml_Writer, int var, DataTable Objekty);
		/// <summary>
		/// The result is typed object, so the caller must test or cast it before use.
		/// </summary>
		object VratKodPodobneMatrice(DataSet ds_hledany);
		void PosunSR(int k_varianty, int posun);
		string VratNazevStavby(int kod);
		DataSet VratSkutecnost(int k_varianta, int inv_rozpocet, ArrayList investori, ArrayList years);
        DataSet VratSkutecnost1(int k_varianta, int inv_rozpocet, ArrayList investori, ArrayList years);
		void SmazSkutecnost(int k_varianta);
		void SmazXmlka();
		void SmazPolozky(DataSet dt, string st);
		DataSet VratDataKL(int k_varianta);
        DataSet VratDataKLHGM(int k_varianta);
        DataSet VratDataKLbezRozpisu(int k_varianta);
        DataSet VratDataKLbezRozpisuHGM(int k_varianta);
		void Smaz_Hodnoty_Objektu(int k_varianta);
		/// <summary>
		/// This overload takes an ArrayList of object keys instead of a single variant key, and its
		/// elements are passed as object.
		/// </summary>
		void Smaz_Hodnoty_Objektu(ArrayList ArrObjekty);
        DataSet VratDataRozpoctuProNovuTabulku(int k_varianta, int inv_rozpocet, ArrayList investori, ArrayList years, int objekty, bool zadani);
		string NahradVzorceAKoeficientyZKL(int k_varianta);
		void AktualizujZF(DataSet dsSmaz, DataSet dsZaloz);
        void PriradVzorceVariante(int var, int sr);
        /// <summary>
        /// The Hashtable arguments are non-generic, so keys and values travel as object. The second
        /// overload adds an obj argument to the same call.
        /// </summary>
        string UlozVzorce(System.Collections.Hashtable ht_vzorce, System.Collections.Hashtable ht_koef, int var, int sr);
        string UlozVzorce(System.Collections.Hashtable ht_vzorce, System.Collections.Hashtable ht_koef, int var, int sr, int obj);
		DataSet VratBilanci(int k_varianta, int inv_sr, ArrayList investori, int akt_rok);
		/// <summary>
		/// Every VratData_Formular_ member returns a DataSet. They differ only in which mix of
		/// variant key, kod_matrice, year, year list, investor lists, form type and object key they
		/// require.
		/// </summary>
		DataSet VratData_Formular_2a(int kod_varianty, int kod_matrice, int Akt_Rok, ArrayList Roky, int typ_formy, int OBJEKT);
		DataSet VratData_Formular_2d(int kod_varianty, int kod_matrice, int Akt_Rok, ArrayList Roky);
		DataSet VratData_Formular_3a(int kod_varianty, int kod_matrice, ArrayList Hlavni_Investori, ArrayList Vsechny_Investori, int Akt_Rok, ArrayList Roky, int typ_formy);
		DataSet VratData_Formular_3d(int kod_varianty, int kod_matrice, ArrayList Hlavni_Investori, ArrayList Vsechny_Investori, int Akt_Rok, ArrayList Roky);
		DataSet VratData_Formular_1a(int kod_varianty, int kod_matrice, int Akt_Rok, ArrayList Roky, int typ_formy);
		DataSet VratData_Formular_1d(int kod_varianty, int kod_matrice, int Akt_Rok, ArrayList Roky);
		DataSet VratData_Formular_0(int kod_varianty, int kod_matrice, int Akt_Rok);
		DataSet VratData_Formular_PS(int kod_varianty, int kod_matrice, ArrayList Hlavni_Investori, ArrayList Investori, int Akt_Rok, ArrayList ArrROK, int OBJEKT);
		DataSet VratData_Formular_SO(int kod_varianty, int kod_matrice, ArrayList Hlavni_Investori, ArrayList Investori, int Akt_Rok, ArrayList ArrROK, int OBJEKT);
		DataSet VratVetaDS();
		DataSet VratRegistrAkci(int k_varianta, int inv_sr, ArrayList investori, int akt_rok);
	}
}
