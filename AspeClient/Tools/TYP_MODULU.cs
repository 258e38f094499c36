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
								// used by the print menu (037, MenuTisk): the report table's group KP (9.x cost plan in a period) and the editions
								// that SdileneObjekty.BeziciModul names; Tisk marks a report of the print module's own list
								KP = 41,
								tm_ASPE_FENMEREN = 42,
								tm_ASPE_GARROLIX = 43,
								tm_ASPE_RSO = 44,
								Tisk = 45,
								// the modules the print menu's report table (037, MenuTisk.DefiniceSestav) assigns its report groups to, by their numbers:
								// 1.x (Modul_01_ASPE) the contracts tab, 3.x/4.x/8.x/9.x (Stavba, Kalkulace, Harmonogram) the budget,
								// 6.x/7.x (Cerpani, Fakturace) Realizace with its Faktury tab, 2.x/10.x (VpSouhrn, Controlling) the production plan,
								// 3.6.x lists and 12.x (comparison of suppliers' offers) the offers module
								PRO = ASPE,
								TORLADOR = ROZPOCET,
								CEN = REALIZACE,
								KON = VYROBNIPLAN,
								NAB = NABIDKY,
								POR = NABIDKY,
								tm_ASPE_NABIDKY = NABIDKY,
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
								OBLAST_HARMONOGRAMU = VYROBNIPLAN,
								// používá klient (029, rozpočet): jména z jiných verzí (aliasy) a hodnoty, které enum neměl
								ASPE_ADP = 29,
								ASPE_LITE = 30,
								DODATKY_STAVEB = 31,
								MR = REALIZACE,
								ModulZBV = ZBV,
								OBEZ = 34,
								Oceneni = 35,
								PR = 36,
								Planovani = 37,
								REALIZACE_NAKLADY_POSTUP_VYSTAVBY = 38,
								REALIZACE_NAKL_DODATKY = 39,
								Zakazka = 40,
								// names under which 019, 028, 032, 035 use the modules (aliases) and a module the enum lacked
								modulRealizace_Cerpani = REALIZACE,
								modulRealizace_Dodatky = DODATKY,
								modulRealizace_Fakturace = FAKTURACE,
								ModulAspe = ASPE,
								modulAspe = ASPE,
								Rozpocty = ROZPOCET,
								modulTechnologickyModel = TECHNOLOGICKY_MODEL,
								VardatySpravce = 46,
    }
}
