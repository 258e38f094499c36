/*
 * A grid over i_vydaje or i_prijmy that extends the base filter so that only rows of one parent,
 * one investment plan and one skupina value are shown. These values are set beforehand through
 * write-only properties.
 */
using AspeSdilene;
namespace AspeServer.Jadro
{
	public class modifiedXGrid : xgrid
	{
		private int kodPredchoziho = -1;
		private int kodInvZamer = -1;
		private int skupina = -1;
		public modifiedXGrid(string configName) : base(configName) 
		{
		}

		public int KodPredchoziho
		{
			set
			{
				kodPredchoziho = value;
			}
		}

		public int KodInvZamer
		{
			set
			{
				kodInvZamer = value;
			}
		}

		public int Skupina
		{
			set
			{
				skupina = value;
			}
		}


		protected override string SestavRetezecFiltrovacichSloupcu(AspeServer.Interface.NastaveniGridu nastaveni)
		{
			string tmp = base.SestavRetezecFiltrovacichSloupcu(nastaveni);
			// For any other table, the base filter is returned unchanged.
			if(tableName == "i_vydaje" || tableName == "i_prijmy")
			{
				if(tmp != null)
				{
					if(tmp.Length > 0) 
						tmp += " AND ";	
				}
				// A parent code of 0 selects top-level items, whose k_predch is NULL.
				if(kodPredchoziho == 0)
					tmp += string.Format("{0}.k_predch IS NULL AND ", tableName);
				else
					tmp += string.Format("{0}.k_predch = '{1}' AND ", tableName, kodPredchoziho);
				// Example: parent 7, plan 3, skupina 1 on i_prijmy appends "i_prijmy.k_predch =
				// '7' AND i_prijmy.k_inv_zamer='3' AND i_prijmy.skupina='1'".
				tmp += string.Format("{0}.k_inv_zamer='{1}' AND {0}.skupina='{2}'", tableName, kodInvZamer, skupina);
			}
			return tmp;	
		}
	}
}
