using System.Windows.Forms;

namespace AspeClient.Tools
{
	/// <summary>
	/// Values are explicit; keep existing numbers unchanged when adding kinds, since code may store
	/// or compare them as integers.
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
								DMS = 14,
								// modules and states added later; new numbers follow the old ones
								NEZADAN = 15,
								NEPLATNY = 16,
								POSTAVENI = 17,
								ZBV = 18,
								Historie = 19,
								Informace = 20,
								Kalkulace = 21,
								MonitorovaciZprava = 22,
								ZaverecnaZprava = 23,
								HarmonogramSA = 24,
								HarmonogramSP = 25,
								RealizaceTest = 26,
								SOUHRNVPRop = 27,
								PROJEKT = 28,
								// names under which the main window and the modules use the same modules
								Aspe = ASPE,
								Rozpocet = ROZPOCET,
								IZ = InvesticniZamer,
								MODUL_INVESTICNI_ZAMER = InvesticniZamer,
								// the group budget (030) reports itself under this name; AppForm files it as SouhrnyRozpocet
								CisNab = SOUHRNNY_ROZPOCET,
								MODUL_NABIDKY = NABIDKY,
								HGM = HARMONOGRAM,
								MODUL_HGM = HARM10,
								Realizace = REALIZACE,
								Faktury = FAKTURACE,
								SouhrnyRozpocet = SOUHRNNY_ROZPOCET,
								SouhrnRozpoctu = SOUHRNNY_ROZPOCET,
								Nabidky = NABIDKY,
								NABIDKA = NABIDKY,
								Monitoring = MONITORING,
								VyrobniPlan = VYROBNIPLAN,
								VPRoZ = VYROBNIPLAN,
								TechnologickyModel = TECHNOLOGICKY_MODEL,
								TM = TECHNOLOGICKY_MODEL,
								MODUL_TM = TECHNOLOGICKY_MODEL,
								// names under which the schedule controller (038, PropojovacStromOsa) tells its modules apart:
								// the budget tree (029 creates it with ROZPOCET) and the production plan's schedule (VyrPlanItem bars)
								STROM_ROZPOCTU = ROZPOCET,
								OBLAST_HARMONOGRAMU = VYROBNIPLAN	}
}
