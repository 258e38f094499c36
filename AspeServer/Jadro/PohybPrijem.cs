/*
 * An income item (type Prijem); Create first asks AspeVratInterface for an existing node with this
 * code and builds a new one only when that yields no PohybPrijem.
 */
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Summary description for PohybPrijem.
	/// </summary>
	public class PohybPrijem : Pohyb
	{

		public PohybPrijem(int kodPohybu, int kodInvZameru): base(TYP_UZLU.Prijem,kodPohybu,kodInvZameru)
		{
	
		}
		public static PohybPrijem Create(int kodPohybu, int kodInvZameru)
		{
			PohybPrijem pohyb = AspeVratInterface.VratVytvorenyIPrvek(kodPohybu,TYP_UZLU.Prijem) as PohybPrijem;
			if(pohyb == null)
				pohyb = new PohybPrijem(kodPohybu,kodInvZameru);
			return pohyb;
		}
	}

}
