using System.Data;
using AspeSdilene;
using AspeServer;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeServer.Jadro
{

	/// <summary>
	/// Třída modulCiselnikTypySubd modul pro práci s číselníkem typů subdodavatelů.
	/// </summary>
	public class modulCiselnikTypySubd : modulCiselnik, ImodulCiselnik 
	{
		/// <summary>Modul modulu</summary>
		const MODULY	_modul	= MODULY.TypySubd;
		
		/// <summary>
		/// Konstruktor. Inicializuje modul.
		/// </summary>
		public modulCiselnikTypySubd() : base(_modul)
		{
			// do základní přidá tabulku c_typy_subd
			_NazevTabulky = "c_typy_subd";
			_UzPrava = new string[]{"CIS_TYPY UTV", "CIS_TYPY UTV_del", "CIS_TYPY UTV_new", "CIS_TYPY UTV_edit"};
		}

		/// <summary>
		/// Vytvoří defaultní datovou strukturu.
		/// </summary>
		/// <return>Datová struktura DataSet obsahující definovanou jednu tabulku s jednou větou.</return>
		public override System.Data.DataSet VytvorDefaultniVetu() 
		{
			DataSet	ds	= modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu(_NazevTabulky);

			DataRow	dr	= ds.Tables[0].Rows[0];
			
			// od úrovně je první použitelná úroveň typu útvaru níže než je nejnižší úroveň montáže
			object min_upr_montaze    = modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "c_typy_utvaru", "uroven = 1");
			// The three level fields all default to the kod of the level-1 unit type. Without such
			// a row no default can be built, so creation fails.
			if (min_upr_montaze != null && min_upr_montaze != System.DBNull.Value)
			{
				// The value must be a boxed int, or these casts throw.
				dr["od_urovne"]    = (int)min_upr_montaze;
				dr["jake_urovni"]  = (int)min_upr_montaze;
				dr["max_navrat"] = (int)min_upr_montaze;
			}
			else
			{
				throw new AspeException(ErrorID.Chyba_aplikace, StringResource.LoadString("strNeexistujeZaznam"));
			}

			KvTypy typPkv = KvTypy.SubIntern;
			// The internal subcontractor KV type is found by the byte value of KvTypy.SubIntern.
			// If it is missing, creation is aborted.
			object vnitropod = modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "c_kv_typy", "typ_pkv = " + ((byte) typPkv));
			if (vnitropod != null && vnitropod != System.DBNull.Value)
			{
				dr["k_typ_pkv"] = (int) vnitropod;
			}
			else
			{
				throw new AspeException(ErrorID.Chyba_aplikace, StringResource.LoadString("strNedefinovanaInterniSubd"));
			}

			return ds;
		}  
		
		
	}
}
