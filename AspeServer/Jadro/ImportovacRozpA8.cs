using System.Data;
using System.Collections;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Zajištuje všechno co souviset
	/// s importem AspeXml v8 ze souboru
	/// - zapina se při chce-li uživatel
	/// importovat data ze XML souboru </summary>
	public class ImportovacRozpA8 : RemotingObject, IImportovacRozpA8
	{
		/// <summary>
		/// Objekt provádějící samotný import
		/// </summary>
		private ImportRozpoctuV8_v2 impRozp;

		public ImportovacRozpA8()
		{
		}
		
		public bool ZdrojEstiCon { get; set; }

		public string PopisCinnost
		{
			get
			{
				return impRozp.importCteni.provadena_cinnost;
			}
		}
		
		/// <summary>
		/// Replaces any earlier worker with one built from the new zipped buffer, so one instance
		/// can be reused by calling Init again after Hotovo; it always returns true.
		/// </summary>
		public bool Init(byte[] zip_buff)
		{
			impRozp = new ImportRozpoctuV8_v2(zip_buff);
			return true;
		}

		/// <summary>
		/// Původně napsáno v A6, ale sdíleno s A8. Následně upraveno pro A8.
		/// </summary>
		/// <param name="zeStavby">pokud false pak Odkud==typ kornajsi stavby jinak Odkud==typ poln dod</param>
		/// <param name="KodUzlu">Kod uzlu odkud se importuje</param>
		/// <param name="odkud">Typ uzlu odkud se importuje</param>
		/// <returns>Pokud -1 pak stalo se neco velkeho nepominutelneho</returns>
		public int ImportZXML8_v2(TYP_UZLU odkud, int KodUzlu, bool zeStavby, DataSet dsVoleb, out byte[] buffLog, bool ImportVarianty, out ArrayList ImportOK)
		{
			// Hotovo runs right after the import, so a later call on this object other than Init
			// fails because Hotovo clears impRozp.
			int intVrat =impRozp.Importuj(odkud, KodUzlu, zeStavby, dsVoleb, out buffLog, ImportVarianty, out ImportOK);
			impRozp.Hotovo();
			return intVrat;
		}

		/// <summary>
		/// Původně napsáno v A6, ale sdíleno s A8. Následně upraveno pro A8.
		/// </summary>
		/// <param name="odkud">typ uzlu odkud</param>
		/// <param name="zeStavby">pokud false pak Odkud==typ kornajsi stavby jinak Odkud==typ poln dod</param>
		/// <param name="KodUzlu">Kod uzlu odkud se importuje</param>
		/// <param name="buffLog">Log, o tom co se nenaimportovalo do XML souboru</param>
		/// <param name="dsVoleb">dataset voleb</param>
		/// <param name="kody_k_kv_sr">Pole kodu u kterych je v p_r_strom fl_opravit = 1</param>
		/// <returns>Navratová hodnota</returns>
		public int ImportZXML8_v2(TYP_UZLU odkud, int KodUzlu, bool zeStavby, DataSet dsVoleb, out byte[] buffLog, out int[] kody_k_kv_sr, bool doplnKalk, out System.Collections.ArrayList ImportPolDodOK)
		{
			int intVrat = impRozp.Importuj(odkud, KodUzlu, zeStavby, dsVoleb, out buffLog, out kody_k_kv_sr, doplnKalk, out ImportPolDodOK);
			impRozp.Hotovo();
			return intVrat;
		}

		public DataSet ImportUtvaruZXML8_v2()
		{
			DataSet dsUtvary = impRozp.ImportujPouzeUtvary();
			// ZdrojEstiCon is copied only after loading the structures, so it holds the source
			// flag of the last import; before any such call it is false.
			ZdrojEstiCon = impRozp.ZdrojEsticon;
            
			return dsUtvary;
		}

		public DataSet ImportUtvaruZXML8_v2(bool ImportVarianty)
		{
			DataSet dsUtvary = impRozp.ImportujPouzeUtvary(ImportVarianty);
			ZdrojEstiCon = impRozp.ZdrojEsticon;

			return dsUtvary;
		}

		/// <summary>
		/// Otevre pomoci XmlReadru prvni 
		/// element ZAKLADTEXT a ZER a zjistuje
		/// vrací geopsů pokud je v ZAKLADTEXT
		/// - dále pokud je zapnut debug mód a načten debug soubor, 
		/// tak zjišťuje, zda je zapotřebí nahradit zdrojový soubor
		/// souborem načteným z HDD </summary>
		public bool KontrolaZakladnichElemementuXMLSouboru(out string strVerze, out string cmnt, out bool souborVarianty, out bool jeXC4, out string importVyssiVerzeXC4, out bool jeClenskeMn)
		{        
			return impRozp.KontrolaZakladnichElemementuXMLSouboru(out strVerze, out cmnt, out souborVarianty, out jeXC4, out importVyssiVerzeXC4, out jeClenskeMn);
		}

		public bool KontrolaMD5()
		{
			return impRozp.KontrolaMD5();
		}

		public bool LzeProvestImport(int kodRStromVar)
		{
			return impRozp.LzeProvestImport(kodRStromVar);
		}

		/// <summary>
		/// Sets impRozp to null after finishing it, so every member except Init and ZdrojEstiCon
		/// then throws until Init is called again, including the Hotovo call itself.
		/// </summary>
		public void Hotovo()
		{
			impRozp.Hotovo();
			impRozp = null;
		}

		public void OpravHodnotySR(int kod_r_strom_var, int k_sr)
		{
			impRozp.OpravHodnotySR(kod_r_strom_var, k_sr);
		}

		public bool TransformaceDoXML(bool teldarel)
		{
			// Shortcut for the AspeXML export: true selects Transformace.Teldarel, false
			// Transformace.Pln.
			return impRozp.TransformaceDoXML(TypExportu.AspeXML, teldarel ? Transformace.Teldarel : Transformace.Pln );
		}
		
		public bool TransformaceDoXML(TypExportu typ, Transformace transformace)
		{
			return impRozp.TransformaceDoXML(typ, transformace);
		}

		public byte[] VratZipovanyXML()
		{
			return impRozp.VratTransformovanyXML();
		}
	}
}
