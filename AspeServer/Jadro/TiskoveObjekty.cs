/*
 * Maps a TISK_TYP_SESTAVY value to a newly created ITisk object through one static method built on
 * a switch. Each call constructs a fresh instance, and every constructor is called without
 * arguments. The chosen type therefore does not reach the object from here, and types that share a
 * class get identical objects. Several types are stacked or repeated onto one class. Any value
 * without a case yields null. The class holds no state and, having no access modifier, is internal
 * to its assembly.
 */
using AspeServer.Interface;

namespace AspeServer.Jadro
{
	using AspeSdilene.Enums;
	using AspeSdilene;

	/// <summary>
	/// metody pro získání tiskových objektů
	/// </summary>
	[ModifyAttribute("AB", "6.1.2005", TypUpravy.Zmena, Popis = "server - TiskoveObjekty - pridana sestava")]
	class TiskoveObjekty
	{
		/// <summary>
		/// objekt tisková služba zadaného typu
		/// </summary>
		/// <param name="ID">kód sestavy</param>
		/// <returns>objekt tisková služba zadaného typu</returns>
		public static ITisk VratTiskObjekt(TISK_TYP_SESTAVY ID)
		{
			// Every case returns directly, so no break is needed. C# rejects a repeated case
			// label, so each enum value can appear only once, and a value already handled cannot
			// be added a second time.
			switch (ID)
			{
				// The only case here whose class name does not follow the sesNNNS pattern.
				case TISK_TYP_SESTAVY.TISK_S_CISLO_FIRMY:
					return new sesFirmaS();
                // SES001S_VZDALENOST_vymery further down also builds ses001S, so this method
                // returns the same kind of object for both types.
                case TISK_TYP_SESTAVY.SES001S_VZDALENOST:
                    return new ses001S();
                case TISK_TYP_SESTAVY.SES002S_ELEKTRO:
                    return new ses002S();
                case TISK_TYP_SESTAVY.SES003S_ELEKTRO_KOMPL:
                  return new ses003S();
                case TISK_TYP_SESTAVY.SES004S_ELEKTRO_KOMPLOZICE:
                return new ses004S();
                case TISK_TYP_SESTAVY.SES005S_KABEL:
                return new ses005S();
                case TISK_TYP_SESTAVY.SES006S_KABEL_INDIV:
                return new ses006S();
                case TISK_TYP_SESTAVY.SES007S_ROZPOCT:
                return new ses007S();
                // The enum member names do not always spell the report the same way, but the
                // mapping depends only on the value, so ses008S is reached here.
                case TISK_TYP_SESTAVY.SES008S_ROZPOCET_HSV:
                return new ses008S();
                case TISK_TYP_SESTAVY.SES012S_SPRILEZ:
                return new ses012S();
                case TISK_TYP_SESTAVY.SES021S_SPRIL_PRIPLATEK:
                return new ses021S();
                // SES009S_REKAPITULACE and TISK_REKAPITULACE_DODAVATELE are written as two
                // separate cases, yet both build ses009S.
                case TISK_TYP_SESTAVY.SES009S_REKAPITULACE:
                    return new ses009S();
                case TISK_TYP_SESTAVY.TISK_REKAPITULACE_DODAVATELE:
                    return new ses009S();
                case TISK_TYP_SESTAVY.SES010S_KRYCI_LIST:
                    return new ses010S();
                case TISK_TYP_SESTAVY.SES011S_KRYCI_LISTDODAVATELE:
                    return new ses011S();
                case TISK_TYP_SESTAVY.SES013S_REKAP_PODOBJ:
                    return new ses013S();
                case TISK_TYP_SESTAVY.SES014S_REKAP_STAVBY:
                    return new ses014S();
                case TISK_TYP_SESTAVY.SES015S_JEDEN_VYKAZ_V_LISTE:
                    return new ses015S();
                // A second route to ses001S, matching the VZDALENOST case above.
                case TISK_TYP_SESTAVY.SES001S_VZDALENOST_vymery:
                    return new ses001S();
                // Both HSV supplier types, the plain one and the one for variants, build ses016S.
                case TISK_TYP_SESTAVY.SES016S_ROZ_DOD_HSV:
                    return new ses016S();
                case TISK_TYP_SESTAVY.SES016S_ROZ_DOD_HSV_VARIANTY:
                    return new ses016S();
                case TISK_TYP_SESTAVY.SES017S_ROZ_DOD_PSV:
                    return new ses017S();
                // The cases are not kept in numeric order: ses054S and ses055S sit between ses017S
                // and ses018S. Find a value by searching for it rather than by its position.
                case TISK_TYP_SESTAVY.SES054S_ROSNAKL_DOD_ZAKL:
                    return new ses054S();
                case TISK_TYP_SESTAVY.SES055S_ROSNAKL_DOD_VAR:
                    return new ses055S();
                // This enum member starts with SEZ rather than SES, yet it maps to ses018S.
                case TISK_TYP_SESTAVY.SEZ018S_XLS_HSV:
                    return new ses018S();
                // From here most cases pair an enum value with the class of the same number. The
                // exceptions are the stacked or repeated mappings noted at their own cases.
                case TISK_TYP_SESTAVY.SES020S_DRUH_VODICIHO:
                    return new ses020S();
                case TISK_TYP_SESTAVY.SES022S_MEDZIKRABICE_INDIV:
                    return new ses022S();
                case TISK_TYP_SESTAVY.SES024S_STAVKY_K_UCETNIMU_DOKLADU:
                    return new ses024S();
                case TISK_TYP_SESTAVY.SES025S_INDIVIDUALNI_ROZVADECE:
                    return new ses025S();
                case TISK_TYP_SESTAVY.SES026S_KONTROLA_DISPECINKU:
                    return new ses026S();
                case TISK_TYP_SESTAVY.SES027S_MEDZIKRABICE_SOUHRN:
                    return new ses027S();
                case TISK_TYP_SESTAVY.SES028S_TECH_PROSTUPY_INDIV:
                    return new ses028S();
                case TISK_TYP_SESTAVY.SES029S_PLANNER:
                    return new ses029S();
                case TISK_TYP_SESTAVY.SES030S_RESENI_VYKUPU:
                    return new ses030S();
                case TISK_TYP_SESTAVY.SES031S_RESENI_VYKUPU_MULTI:
                    return new ses031S();
                case TISK_TYP_SESTAVY.SES032S_PREDBEZNY_VYKUPNI_PODLE_DAT_DODAV:
                    return new ses032S();
                case TISK_TYP_SESTAVY.SES033S_RESENI_VND_REKAP:
                    return new ses033S();
                case TISK_TYP_SESTAVY.SES034S_RESENI_VND_POPIS_ZAKL:
                    return new ses034S();
                case TISK_TYP_SESTAVY.SES035S_RESENI_VND_POPIS_VARIANTY:
                    return new ses035S();
                case TISK_TYP_SESTAVY.SES036S_RESENI_VND_ROZPOCET_ZAKL:
                    return new ses036S();
                case TISK_TYP_SESTAVY.SES037S_RESENI_VND_ROZPOCET_VARIANTY:
                    return new ses037S();
                case TISK_TYP_SESTAVY.SES038S_ZMENOVY_LIST:
                    return new ses038S();
                case TISK_TYP_SESTAVY.SES039S_VYUCTOVANI_PODLE_VYSTUPNIHO_DOKLADU:
                    return new ses039S();
                case TISK_TYP_SESTAVY.SES040S_DELTA:
                    return new ses040S();
                case TISK_TYP_SESTAVY.SES041S_VYUCTOVANI_PODLE_VYSTUPNIHO_DOKLADU_REKAP:
                    return new ses041S();
                case TISK_TYP_SESTAVY.SES042S_DELTA_REKAP:
                    return new ses042S();
                case TISK_TYP_SESTAVY.SES043S_PROPE_K_VYSTUP_DOKL:
                    return new ses043S();
                case TISK_TYP_SESTAVY.SES044S_PREDBEZNY_VYKUPNI_PODLE_DAT_DODAV_CLENEN_PODLE_ZAKAZEK:
                    return new ses044S();
                // Each of the cases from ses045S to ses065S maps one value to one class with no
                // sharing.
                case TISK_TYP_SESTAVY.SES045S_RESENI_FAZ:
                    return new ses045S();
				case TISK_TYP_SESTAVY.SES046S_ODECTY_RSTEJ:
                    return new ses046S();
				case TISK_TYP_SESTAVY.SES047S_ODECTY_RSTEJ_DODAV:
                    return new ses047S();
                case TISK_TYP_SESTAVY.SES048S_P_V_P_PODLE_DODAVATELE_A_RST:
                    return new ses048S();
                case TISK_TYP_SESTAVY.SES049S_POPISNA_SESTAVA_VARIANTNI_REKAPITULACE:
                    return new ses049S();
                case TISK_TYP_SESTAVY.SES050S_PATERNOSTER:
                    return new ses050S();
                case TISK_TYP_SESTAVY.SES051S_REZIMY_VYSTUPU:
                    return new ses051S();
                case TISK_TYP_SESTAVY.SES052S_KOMINY:
                    return new ses052S();
                case TISK_TYP_SESTAVY.SES053S_BAZENY:
                    return new ses053S();
                case TISK_TYP_SESTAVY.SES056S_PREDBEZNY_VYKUPNI_PODLE_DODAVATELU:
                    return new ses056S();
                case TISK_TYP_SESTAVY.SES057S_VYUCTOVANI_PODLE_VYSTUPNIHO_DOKLADU_DODAVATELU:
                    return new ses057S();
                case TISK_TYP_SESTAVY.SES058S_ZAVOZOVA_TABULE_VYSTUPU:
                    return new ses058S();
                case TISK_TYP_SESTAVY.SES059S_PROVOZNI_REZIM:
                    return new ses059S();
                case TISK_TYP_SESTAVY.SES060S_KRITICKA_CESTA:
                    return new ses060S();
                case TISK_TYP_SESTAVY.SES061S_ROZPIS_V_LITROV:
                    return new ses061S();
                case TISK_TYP_SESTAVY.SES062S_SESTAVA_OPLASTENI:
                    return new ses062S();
                case TISK_TYP_SESTAVY.SES063S_SESTAVA_ATYPICKE_STAVBY:
                    return new ses063S();
                case TISK_TYP_SESTAVY.SES064S_SESTAVA_PRIRAZENI_VODORO:
                    return new ses064S();
                case TISK_TYP_SESTAVY.SES065S_TABULE_SCHOPNOSTI:
                    return new ses065S();
                // Four acoustic table types are stacked on one return, so all of them get ses066S.
                case TISK_TYP_SESTAVY.SES066_AKUSTICKA_NAVRHOVA_TABULKA:
                case TISK_TYP_SESTAVY.SES066MBS_AKUSTICKA_NAVRHOVA_TABULKA:
                case TISK_TYP_SESTAVY.SES066_AKUSTICKA_NAVRHOVA_TABULKA_VENT:
				case TISK_TYP_SESTAVY.SES066_AKUSTICKA_NAVRHOVA_TABULKA_VENT_117:
                    return new ses066S();
                case TISK_TYP_SESTAVY.SES067S_PREDBEZNY_VYKUPNI_VARIANT_PODLE_DODAV:
                    return new ses067S();
                case TISK_TYP_SESTAVY.SES068S_VODI_KAB_STIT_DVEPOLE:
                    return new ses068S();
                case TISK_TYP_SESTAVY.SES069S_VTD_POPISNA_SESTAVA:
                    return new ses069S();
				case TISK_TYP_SESTAVY.SES070S_KABELOVE_TRASY_PLAN_TRASY:
                    return new ses070S();
				case TISK_TYP_SESTAVY.SES071S_PREDVETEVI:
					return new ses071S();
				// SES131S is stacked with SES072S and builds ses072S, so the enum number need not
				// match the class number.
				case TISK_TYP_SESTAVY.SES072S_KRITERIALNI_SESTAVA_REKAP_RSTEJ:
				case TISK_TYP_SESTAVY.SES131S_KRITERIALNI_SESTAVA_REKAP_RSTEJ_DODAV:
					return new ses072S();
				case TISK_TYP_SESTAVY.SES073S_POUZITE_RADEK_SCH:
					return new ses073S();
				// The _BEZ_CEN types have their own classes, ses074S to ses077S, instead of
				// reusing the classes of their counterparts with prices.
				case TISK_TYP_SESTAVY.SES074S_ODECTY_RSTEJ_BEZ_CEN:
					return new ses074S();
				case TISK_TYP_SESTAVY.SES075S_ODECTY_RSTEJ_DODAV_BEZ_CEN:
					return new ses075S();
				case TISK_TYP_SESTAVY.SES076S_KRITERIALNI_SESTAVA_REKAP_RSTEJ_BEZ_CEN:
					return new ses076S();
				case TISK_TYP_SESTAVY.SES077S_ODECTY_RSTEJ_FAZE_BEZ_CEN:
					return new ses077S();
				case TISK_TYP_SESTAVY.SES078S_VENT_KAB_STITKY_V1V2:
					return new ses078S();
				case TISK_TYP_SESTAVY.SES079S_KuCHZ:
					return new ses079S();
				case TISK_TYP_SESTAVY.SES080S_CEPY:
					return new ses080S();
                case TISK_TYP_SESTAVY.SES081S_VAR1_VZOREK_TABULKOVEHO_VYPISU_CYKLU_DIFUZORU: 
					return new ses081S();
                case TISK_TYP_SESTAVY.SES082S_VAR2_VZOREK_TABULKOVEHO_VYPISU_CYKLU_DIFUZORU:
					return new ses082S();
                // ses083S is reached from six values in three places in the switch: this case, the
                // CSN730560 case just below, and the V2 to V5 cases further down.
                case TISK_TYP_SESTAVY.SES083S_AKUSTICKA_NAVRHOVA_TABULKA_DLAZDO: 
					return new ses083S();
				case TISK_TYP_SESTAVY.SES083S_AKUSTICKA_NAVRHOVA_TABULKA_DLAZDO_CSN730560:
					return new ses083S();
                case TISK_TYP_SESTAVY.SES084S_SESTAVA_PROUDU_VZDUCHU: 
					return new ses084S();
				case TISK_TYP_SESTAVY.SES085S_VIXLETY:
                    return new ses085S();
                case TISK_TYP_SESTAVY.SES086S_VIXLETY_HSV_PSV:
                    return new ses086S();
                case TISK_TYP_SESTAVY.SES087S_REKAPITULACE_VIXLETU:
                    return new ses087S();
                case TISK_TYP_SESTAVY.SES088S_POTRUBI_ZMENA_POVRCHU:
                    return new ses088S();
                case TISK_TYP_SESTAVY.SES089S_METALOWE_ITEMY:
                    return new ses089S();
                case TISK_TYP_SESTAVY.SES090S_MATERIALY:
                    return new ses090S();
                case TISK_TYP_SESTAVY.SES091S_MONTAZE_PRACE:
                    return new ses091S();
                case TISK_TYP_SESTAVY.SES092S_REKAPITULACE_MATERIALU:
                    return new ses092S();
                case TISK_TYP_SESTAVY.SES093S_REKAPITULACE_MONTAZNI_PRACE:
                    return new ses093S();
                case TISK_TYP_SESTAVY.SES094S_ROZDELENI_NAKLADU_PODLE_DODAV:
                    return new ses094S();
                // The plain, DELTA and EKIND variants of SES095S are three separate cases that all
                // build ses095S.
                case TISK_TYP_SESTAVY.SES095S_MULTI:
                return new ses095S();
                case TISK_TYP_SESTAVY.SES095S_MULTI_DELTA:
                return new ses095S();
                case TISK_TYP_SESTAVY.SES095S_MULTI_EKIND:
                return new ses095S();
                case TISK_TYP_SESTAVY.SES096S_POZICKA:
                return new ses096S();
                case TISK_TYP_SESTAVY.SES097S_MULTI_POZICKA:
                return new ses097S();
                case TISK_TYP_SESTAVY.SES098S_MULTI_REKAPITULACE:
                return new ses098S();
                // The V2, V3 and V4 variants are stacked; V5 follows as its own case; all of them
                // build ses083S.
                case TISK_TYP_SESTAVY.SES083S_AKUSTICKA_NAVRHOVA_TABULKA_DLAZDO_V2:
                case TISK_TYP_SESTAVY.SES083S_AKUSTICKA_NAVRHOVA_TABULKA_DLAZDO_V3:
                case TISK_TYP_SESTAVY.SES083S_AKUSTICKA_NAVRHOVA_TABULKA_DLAZDO_V4:
                return new ses083S();
                case TISK_TYP_SESTAVY.SES083S_AKUSTICKA_NAVRHOVA_TABULKA_DLAZDO_V5:
                return new ses083S();
                case TISK_TYP_SESTAVY.SES099S_MULTI_MATERIALY:
                return new ses099S();
                case TISK_TYP_SESTAVY.SES100S_MULTI_MONT_PRACE:
                return new ses100S();
                case TISK_TYP_SESTAVY.SES101S_MULTI_REKAP_MATERIALU:
                return new ses101S();
                case TISK_TYP_SESTAVY.SES102S_MULTI_REKAP_MONT_PRACI:
                return new ses102S();
                // Each of the cases from SES099S to SES110S returns its own class, one value per
                // class.
                case TISK_TYP_SESTAVY.SES103S_MULTI_KMO:
                return new ses103S();
                case TISK_TYP_SESTAVY.SES104S_MULTI_OTCOVANI_POTRUBI:
                return new ses104S();
                case TISK_TYP_SESTAVY.SES105S_OD_ND:
                return new ses105S();
                case TISK_TYP_SESTAVY.SES106S_MULTI_OD_P:
                return new ses106S();
                case TISK_TYP_SESTAVY.SES107S_MULTI_OD_PR:
                return new ses107S();
                case TISK_TYP_SESTAVY.SES108S_MULTI_OD_PAR:
                return new ses108S();
                case TISK_TYP_SESTAVY.SES109S_MULTI_OD_RP:
                return new ses109S();
                case TISK_TYP_SESTAVY.SES110S_FORMA:
                return new ses110S();
                // Both microphone types, including the _TABULKA one, build ses111S.
                case TISK_TYP_SESTAVY.SES111S_MIKROFONY:
                case TISK_TYP_SESTAVY.SES111S_MIKROFONY_TABULKA:
                return new ses111S();
            }
            // Any value without a case ends here, including enum members added later, so callers
            // must handle a null ITisk.
            return null;
		}

	}
}
