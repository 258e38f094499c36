/*
 * Represents a section of an activity; Cinnost draws each section as its own bar. Its InitPrvek
 * override loads only start and finish in one server call, for the first instance with a given
 * code, and caches them. Unlike the base version, it stores the raw row values, so a DBNull is
 * cached as DBNull and not as null.
 */
using System.Data;
using AspeClient.Harmonogram.Definice;
using AspeServer.Interface;
using AspeSdilene.Enums;


namespace AspeClient.Harmonogram.BO
{
	public sealed class Usek : BaseItem
	{
		private static string[] _defVlastnosti = new string[] {"zahajeni", "dokonceni"};


		public override TYP_UZLU Typ
		{
			get
			{
				return TYP_UZLU.USEK;
			}
		}
		
		/// <summary>
		/// Asks the schedule module for the section on every access; nothing is cached here.
		/// </summary>
		private IUsek InterfaceUseku
		{
			get
			{
				return  HarmonogramSingleton.Instance.InterfaceHarmonogram.VratUsek (this.Kod);
			}
		}

		protected override IPrvek ServerInterface
		{
			get
			{
				return InterfaceUseku;
			}
		}


		protected override void InitPrvek ()
		{
			IPrvek prvek = ServerInterface;
			if (prvek != null && !ObsahujeKlic ("_init"))
			{
				InsertCacheItem ("_init", true);
				//sdilene informace se nactou jednoratove pro vsechny instance a ulozi se do chache
				using (DataSet data = prvek.VratVlastnosti (_defVlastnosti))
				{
					
					if (data.Tables.Count > 0 && data.Tables[0].Rows.Count > 0)
					{
						DataRow r = data.Tables[0].Rows[0];

						InsertCacheItem ("zahajeni", r["zahajeni"]);
						InsertCacheItem ("dokonceni", r["dokonceni"]);
			
					}
				}
			} 
		}

	
		public Usek(int kod) : base (kod)
		{
			InitPrvek();
		}
		
		
	}
	
}
