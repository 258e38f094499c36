using System.Windows.Forms;

namespace AspeClient.Tools
{
	/// <summary>
	/// Values are explicit and contiguous from 0 to 14; keep existing numbers unchanged when adding
	/// kinds, since code may store or compare them as integers.
	/// </summary>
	public enum TYP_MODULU {	ASPE = 0, 
								ROZPOCET = 1, 
								InvesticniZamer = 2, 
								HARMONOGRAM = 3,
								REALIZACE = 4,
								DODATKY = 5,
								FAKTURACE = 6,
								INVESTOR = 7,
								SOUHRNNY_ROZPOCET = 8,
								NABIDKY = 9,
								MONITORING = 10,
								VYROBNIPLAN = 11,
								HARM10 = 12,
								TECHNOLOGICKY_MODEL = 13,
								DMS = 14	}
}
