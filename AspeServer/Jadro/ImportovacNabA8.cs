/*
 * Exposes an offer import over remoting by forwarding each property and method to one
 * ImportNabidky instance built by Init from the zipped buffer. Init must run before any other
 * member, since each one dereferences that instance. Import runs the import and then calls Hotovo,
 * returning the import's result.
 */
using System;
using System.Data;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
	public class ImportovacNabA8 : RemotingObject, IImportovacNabA8
	{
		/// <summary>
		/// Null until Init runs; each Init call replaces it with a new instance.
		/// </summary>
		private ImportNabidky impRozp;
		
		public DataTable LogKontroly
		{
			get
			{
				return impRozp.logKontroly;
			}
		}
		
		public int KodDodavatele
		{
			get
			{
				return impRozp.KodDodavatele;
			}
			set
			{
				
				impRozp.KodDodavatele = value;
			}
		}
		
		public bool VyssiAgregace
		{
			get
			{
				return impRozp.VyssiAgregace;
			}
		}
		
		public bool NekontrolovatNazev
		{
			set
			{
				impRozp.NekontrolovatNazev = value;
			}
		}
		
		public bool NekontrolovatKL
		{
			set
			{
				impRozp.NekontrolovatKL = value;
			}
		}
		
		public string PopisCinnost
		{
			get
			{
				return impRozp.provadena_cinnost;
			}
		}
		
		public string PoznamkaVar
		{
			set
			{
				impRozp.PoznamkaVar = value;
			}
		}
		#region konstruktor
		public ImportovacNabA8()
		{
		}

		public bool Init(byte[] zip_buff, bool teldarel, Transformace transf)
		{
			impRozp = new ImportNabidky(zip_buff, teldarel, transf);
			// Always true; a failure in the ImportNabidky constructor surfaces as an exception
			// instead.
			return true;
		}
		#endregion konstruktor
		//   PUBLIC METODY A ENTITY ///////////////////////////////////////////
		public int Import()
		{
			int i = impRozp.Importuj() ;
			// Hotovo runs only after Importuj returns, so an exception from Importuj skips it.
			impRozp.Hotovo();
			return i;
		}
		
		/// <summary>
		/// kontroluje kmenovy_list a vkl_pol 
		/// a zjistuje ze zdrojoveho souboru, zda je nacteni
		/// v ramci castky nebo castky a sazby </summary>
		public bool KontrolaXMLSouboru(int kodVarianty, Boolean import)
		{
			return impRozp.KontrolaXMLSouboru(kodVarianty, import);
		}

		public void Hotovo()
		{
			// The instance stays assigned, so its properties remain readable after Hotovo.
			impRozp.Hotovo();
		}
	}
}
