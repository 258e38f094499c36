using System;
using System.Linq;
using System.Data;

using AspeSdilene;

using AspeServer.Interface;
using AspeServer;
using Aldemex.Dms.Shared;

namespace AspeServer.Jadro
{
	public abstract partial class Trida : RemotingObject, IPrvekHarmonogram
	{
		/// <summary>
		/// Kontroluje, jeslti jsou uz provedeny nejake zmeny v datumech, a nastavi k tomu prislusne akce, jestli je potreba provadet dalsi posuny
		/// </summary>
		/// <param name="drrs">Radek, se kterym budeme pracovat</param>
		/// <param name="dA">O kolik je treba se zahajenim posunout</param>
		/// <param name="dB">O kolik je treba s dokoncenim posunout</param>
		/// <param name="zah">Aktualni zahajeni</param>
		/// <param name="dok">Aktualni dokonceni</param>
		/// <param name="akce">Akce ktera se bude v metode dalej provadet</param>
		/// <returns>True pokud se dalej ma pokracovat v posunovani a jinak false</returns>
		private bool KontrolaAZmena(DataRow drrs, ref int dA, ref int dB, DateTime zah, DateTime dok, ZMENY_DATUMU akce)
		{
			if (akce == ZMENY_DATUMU.Zadna)
			{
				return false;
			}

			// Pokud je nastaven prvek, ktery se zmenil a neni rovny 0
			if (KOD_PRVKU_KTERY_SE_ZMENIL > 0)
			{
				// Jestlize je nektere z te dvou zmenenych pri pohybu
				if (dA != 0 || dB != 0)
				{
					// Only when the row being checked is the one the user changed and it actually
					// moves does the method return true at once, asking the caller to restart
					// shifting.
					int kodDrrs = Convert.ToInt32(drrs["kod"]);
					
					// Pokud se jedna o prvek, ktery se ma vubec pohnout tak skoncime
					if (kodDrrs == KOD_PRVKU_KTERY_SE_ZMENIL)
					{
						return true;
					}
				}
			}

			// A closing node whose start is exactly the day after dat_uzaverky, with no rows in
			// z_zjist_prot, skips the closing-date check here and instead has its dat_uzaverky
			// reset to the day before its new start further down.
			bool zmenovat = !(Convert.ToInt32(drrs["k_typ_uzlu"]) == (int)ENUM_TYPY_UZLU.UZEL_UZAVERKY && zah == dat_uzaverky.AddDays(1) && dsHarm.Tables["z_zjist_prot"].Rows.Count == 0);
			if (!DATUMY_NUTNE && zmenovat)
			{
				// Zkontrolovat datum uzaverky
				ZkontrolujDatumUzaverky(ref dA, ref dB, zah, dok, akce);
			}
			// Zkontrolovat vuci prerusenim
			ZkontrolujVuciPreruseni(drrs, ref dA, ref dB, zah, dok, akce);

			// Zkontrolujeme i vuci predchudcum - muze to ovlivnit i nasledniky
			ZkontrolujVuciPredchudci(drrs, ref dA, ref dB, zah, dok, akce);

			// Zkontrolujeme vuci ZP
			ZkontrolujVuciZP(drrs, ref dA, ref dB, zah, dok, akce);

			// Jeslti jsou varianty a uzel je ve variantach a je dokonceny tak uz se v nem ztracet nebudeme
			if (Convert.ToInt32(drrs["k_typ_uzlu"]) == (int)ENUM_TYPY_UZLU.UZEL_VARIANTY && (byte)(VratRadek(drrs)["typ_pozice"]) == (byte)ENUM_STATUSY_POHYBU.HOTOVO)
			{
				// The caller's shifts are cleared first so a finished variant node ends with its
				// own dates kept; the call passes unchanged dates, so dA and dB are recomputed
				// from a zero move.
				dA = 0;
				dB = 0;
				PrepoctiDatumyNastavAkceAposuny(zah, dok, zah, dok, ref akce, out dA, out dB);
				return false;
			}

			// Zkontrolovat vuci predchudcum a nastupcum v siti vazeb
			if (dA != 0 || dB != 0)
			{
				int posunVazba;

				// Projdeme si vsechny vazby ktere obsahuji prvek na kterem cokoliv zavisi
				foreach (DataRow drVazby in dsHarm.Tables["r_vazby"].Select(string.Format("{0} = {1} or {2} = {1}", "k_strom_od", (int)drrs["kod"], "k_strom_do")))
				{
					// Odstup a typ vazby
					int odstup = Convert.ToInt32(drVazby["odstup"]);
					byte typVazby = Convert.ToByte(drVazby["typ_vazby"]);

					// O kolik lze se aktualniho prvku posunout
					int odPovolehModelovani = 0;

					// Jestlize je prvek 'od' ten aktualni tak kontroluje predchudce
					if ((int)drVazby["k_strom_od"] == (int)drrs["kod"])
					{
						// Najdeme si vazbu
						DataRow drVazba = dsHarm.Tables["r_strom"].Rows.Find((int)drVazby["k_strom_do"]);

						DateTime zahPredchudce;
						DateTime dokPredchudce;

						// Pokud neni nalezena a nemuzeme ani vratit datumy tak nemusime nic pocitat
						if (VratRadek(drVazba) == null || !VratDatumy(drVazba, out zahPredchudce, out dokPredchudce))
						{
							continue;
						}

						int dAPredchudce;
						int dBPredchudce;

						if (typVazby == (byte)ENUM_TYPY_VAZEB.ZAHAJENI)
						{
							if (zah.AddDays(dA + odstup) > zahPredchudce)
							{
								// Predchudce je zavisly na svem zahajeni
								// Musime si prohodit zahajeni a dokonceni
								int pom = VratRozdilVeDnech(zah.AddDays(dA + odstup), zahPredchudce);

								// Budeme predchudci nastavovat misto posunu akci
								ZMENY_DATUMU akcePredchudce = ZMENY_DATUMU.ZahajeniADokonceni;
								// The linked task is recomputed with its own start moved by pom
								// and the end taken from this task's dok; only its start shift
								// dAPredchudce is read back afterwards.
								PrepoctiDatumyNastavAkceAposuny(zahPredchudce, dokPredchudce, zahPredchudce.AddDays(pom), dok, ref akcePredchudce, out dAPredchudce, out dBPredchudce);

								// pom keeps the requested start shift so it can be compared after
								// the recursive check changes dAPredchudce; if the recursion
								// returns true or did not cut the shift, this link adds no
								// constraint.
								pom = dAPredchudce;
								// Jestlize jsou provedeny nejake zmeny v datumech tak zjistime, jestli je potreba posouvat nasledniky, jinak smyckujeme furt :-(
								// Nebo musi byt nove dosazitelny nastupce
								if ((KontrolaAZmena(drVazba, ref dAPredchudce, ref dBPredchudce, zahPredchudce, dokPredchudce, akcePredchudce)) || pom <= dAPredchudce)
								{
									continue;
								}

								// Zjistime kolik to je dni
								posunVazba = VratRozdilVeDnech(zahPredchudce.AddDays(dAPredchudce - odstup), zah);

								// Jestlize je posun jenom u zahajeni
								if (dB == 0)
								{
									// Nastavi se dA
									dA = posunVazba;
								}
								else if (dB > 0)
								{
									// Jestlize je vazba na posun dokonceni a je potreba se rozdelit na akce
									if (akce == ZMENY_DATUMU.ZahajeniADokonceni || akce == ZMENY_DATUMU.ZahajeniAUzaverka)
									{
										PrepoctiDatumyNastavAkceAposuny(zah, dok, zah.AddDays(posunVazba), dok, ref akce, out dA, out dB);
									}
									else if (akce == ZMENY_DATUMU.ZahajeniADobaTrvani || akce == ZMENY_DATUMU.ZahajeniAKapacita)
									{

										// Vypocitame pocet dni
										int prac = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);

										// Zjistime dokonceni
										DateTime dokoncenSpravne = AspeSpravce.Kalendar.VratDokonceni(zah.AddDays(posunVazba), prac);

										PrepoctiDatumyNastavAkceAposuny(zah, dok, zah, dokoncenSpravne, ref akce, out dA, out dB);
									}
								}
							}
						}
						else if (typVazby == (byte)ENUM_TYPY_VAZEB.DOKONCENI)
						{
							// Pokud je posunuto dokonceni
							if (dok.AddDays(dB + odstup + 1) > zahPredchudce)
							{
								// Predchudce je zavisly na svem zahajeni
								// Musime si prohodit zahajeni a dokonceni
								int pom = VratRozdilVeDnech(dok.AddDays(dB + odstup + 1), zahPredchudce);

								// Budeme predchudci nastavovat misto posunu akci
								ZMENY_DATUMU akcePredchudce = ZMENY_DATUMU.ZahajeniADokonceni;
								PrepoctiDatumyNastavAkceAposuny(zahPredchudce, dokPredchudce, zahPredchudce.AddDays(pom), dok, ref akcePredchudce, out dAPredchudce, out dBPredchudce);

								pom = dAPredchudce;

								// Jestlize jsou provedeny nejake zmeny v datumech tak zjistime, jestli je potreba posouvat nasledniky, jinak smyckujeme furt :-(
								// Nebo musi byt nove dosazitelny nastupce
								if ((KontrolaAZmena(drVazba, ref dAPredchudce, ref dBPredchudce, zahPredchudce, dokPredchudce, akcePredchudce)) || pom <= dAPredchudce)
								{
									continue;
								}

								// Zjistime kolik to je dni
								posunVazba = VratRozdilVeDnech(zahPredchudce.AddDays(dAPredchudce - 1 - odstup), dok);

								// Jestlize je posun jenom u dokonceni
								if ((dA == 0))
								{
									// Nastavi se dB
									dB = posunVazba;
								}
								else if (dA > 0)
								{
									// Jestlize je vazba na posun dokonceni a je potreba se rozdelit na akce

									if (akce == ZMENY_DATUMU.ZahajeniADokonceni || akce == ZMENY_DATUMU.ZahajeniAUzaverka)
									{
										// Jelikoz posouvame dokonce, zyska se mensi zahajeni, protoze se bude delat kratseji

										// Vypocitame pocet dni
										int prac = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);

										// Zjistime zahajeni
										DateTime dokTmp2 = dok.AddDays(posunVazba);
										// Keeps the working-day count: the end moves by posunVazba
										// and the start is recalculated backwards from it over the
										// same number of working days.
										DateTime zahTmp2 = AspeSpravce.Kalendar.VratZahajeni(dokTmp2, prac);

										dA = VratRozdilVeDnech(zahTmp2, zah);
										dB = VratRozdilVeDnech(dokTmp2, dok);
									}
									else if (akce == ZMENY_DATUMU.ZahajeniADobaTrvani || akce == ZMENY_DATUMU.ZahajeniAKapacita)
									{
										// Musi se nastavit, se kterym se bude dal unasledni pracovat
										PrepoctiDatumyNastavAkceAposuny(zah, dok, zah, dok.AddDays(posunVazba), ref akce, out dA, out dB);
									}
								}
							}
						}
					}
					else
					{
						// Najdeme si vazbu
						DataRow drVazba = dsHarm.Tables["r_strom"].Rows.Find((int)drVazby["k_strom_od"]);

						DateTime zahNastupce;
						DateTime dokNastupce;

						// Pokud neni nalezena a nemuzeme ani vratit datumy tak nemusime nic pocitat
						if (VratRadek(drVazba) == null || !VratDatumy(drVazba, out zahNastupce, out dokNastupce))
						{
							continue;
						}

						bool pohnutNastupce = false;

						// For these two actions the linked successor is first pushed itself,
						// recursively; only if that push falls short is this task pulled back to
						// what it allows.
						if (akce == ZMENY_DATUMU.ZahajeniAKapacita || akce == ZMENY_DATUMU.ZahajeniAUzaverka)
						{
							int pom = 0;
							int dANastupce;
							int dBNastupce;
							ZMENY_DATUMU akceNastupce = ZMENY_DATUMU.Zadna;

							// Jestlize nastupce je zavisly na svem zahajeni
							if (typVazby == (byte)ENUM_TYPY_VAZEB.ZAHAJENI && zah.AddDays(dA) < zahNastupce.AddDays(odstup))
							{
								pom = VratRozdilVeDnech(zah.AddDays(dA), zahNastupce.AddDays(odstup));
								akceNastupce = ZMENY_DATUMU.ZahajeniAUzaverka;
								PrepoctiDatumyNastavAkceAposuny(zahNastupce, dokNastupce, zahNastupce.AddDays(pom), dokNastupce, ref akceNastupce, out dANastupce, out dBNastupce);
								// After the call pom holds the requested start shift so a cut made
								// by the recursive check can be detected by comparing it with
								// dANastupce.
								pom = dANastupce;

								// Jestlize jsou provedeny nejake zmeny v datumech tak zjistime, jestli je potreba posouvat nasledniky, jinak smyckujeme furt :-(
								if (KontrolaAZmena(drVazba, ref dANastupce, ref dBNastupce, zahNastupce, dokNastupce, akceNastupce))
								{
									continue;
								}

								// Jeslti se provadely nejake zmeny tak je potreba zase menit datumy
								if (pom != dANastupce)
								{
									// Distance from zah to the start the successor could actually
									// reach plus the lag; this becomes the limit for this task's
									// start.
									odPovolehModelovani = VratRozdilVeDnech(zahNastupce.AddDays(dANastupce + odstup), zah);
									pohnutNastupce = true;
								}
							}
							// Jestlize nastupce je zavisly na svem dokonceni
							else if (typVazby == (byte)ENUM_TYPY_VAZEB.DOKONCENI && zah.AddDays(dA) < dokNastupce.AddDays(odstup + 1))
							{
								pom = VratRozdilVeDnech(zah.AddDays(dA), dokNastupce.AddDays(odstup + 1));
								akceNastupce = ZMENY_DATUMU.ZahajeniAKapacita;
								PrepoctiDatumyNastavAkceAposuny(zahNastupce, dokNastupce, zahNastupce, dokNastupce.AddDays(pom), ref akceNastupce, out dANastupce, out dBNastupce);
								// For a finish-type link the successor's end shift is what
								// matters, so pom stores dBNastupce rather than dANastupce.
								pom = dBNastupce;

								// Jestlize jsou provedeny nejake zmeny v datumech tak zjistime, jestli je potreba posouvat nasledniky, jinak smyckujeme furt :-(
								if (KontrolaAZmena(drVazba, ref dANastupce, ref dBNastupce, zahNastupce, dokNastupce, akceNastupce))
								{
									continue;
								}

								// Jeslti se provadely nejake zmeny tak je potreba zase menit datumy
								if (pom != dBNastupce)
								{
									// Same +1 rule as for finish links: this task may start no
									// earlier than the day after the successor's reachable end
									// plus the lag.
									odPovolehModelovani = VratRozdilVeDnech(dokNastupce.AddDays(dBNastupce + 1 + odstup), zah);
									pohnutNastupce = true;
								}
							}

							if (pohnutNastupce)
							{
								if (akce == ZMENY_DATUMU.ZahajeniAUzaverka)
								{
									PrepoctiDatumyNastavAkceAposuny(zah, dok, zah.AddDays(odPovolehModelovani), dok, ref akce, out dA, out dB);
								}
								else if (akce == ZMENY_DATUMU.ZahajeniAKapacita)
								{
									// Vypocitame pocet dni
									int prac = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);

									// Zjistime dokonceni
									DateTime dokoncenSpravne = AspeSpravce.Kalendar.VratDokonceni(zah.AddDays(odPovolehModelovani), prac);

									PrepoctiDatumyNastavAkceAposuny(zah, dok, zah, dokoncenSpravne, ref akce, out dA, out dB);
								}
							}
						}
						else
						{
							// For other actions the successor is not moved; this task's start is
							// simply clamped to the successor's current dates plus the lag.
							if (typVazby == (byte)ENUM_TYPY_VAZEB.ZAHAJENI)
							{
								if (zah.AddDays(dA) < zahNastupce.AddDays(odstup))
								{
									odPovolehModelovani = VratRozdilVeDnech(zahNastupce.AddDays(odstup), zah);
									pohnutNastupce = true;
								}
							}
							else if (typVazby == (byte)ENUM_TYPY_VAZEB.DOKONCENI)
							{
								if (zah.AddDays(dA) < dokNastupce.AddDays(odstup + 1))
								{
									odPovolehModelovani = VratRozdilVeDnech(dokNastupce.AddDays(odstup + 1), zah);
									pohnutNastupce = true;
								}
							}

							if (pohnutNastupce)
							{
								// With no end shift only the start is clamped; otherwise the
								// action decides whether the end stays or moves with the
								// working-day duration.
								if (dB == 0)
								{
									// Nastavi se dA
									dA = odPovolehModelovani;
								}
								else if (akce == ZMENY_DATUMU.ZahajeniADokonceni)
								{
									PrepoctiDatumyNastavAkceAposuny(zah, dok, zah.AddDays(odPovolehModelovani), dok, ref akce, out dA, out dB);
								}
								else if (akce == ZMENY_DATUMU.ZahajeniADobaTrvani)
								{
									// Vypocitame pocet dni
									int prac = AspeSpravce.Kalendar.PocetPracovnichDni(zah, dok);

									// Zjistime dokonceni
									DateTime dokoncenSpravne = AspeSpravce.Kalendar.VratDokonceni(zah.AddDays(odPovolehModelovani), prac);

									PrepoctiDatumyNastavAkceAposuny(zah, dok, zah, dokoncenSpravne, ref akce, out dA, out dB);
								}
							}
						}
					}
				}
			}

			// Zjistime sourozence a nekoho se nemenili datumy - pokus se posune tak se musi drrs posunout
			if (ZkontrolujNaStejneUrovni(drrs, ref dA, ref dB, zah, dok, akce))
			{
				// Pak je potreba se posouvat se vsemi :-)
				return true;
			}

			// Pak je nastavime
			UpdateDatumy(drrs, dA, dB, true);

			if (!zmenovat)
			{
				DataRow drrs2 = VratRadek(drrs);

				// Keeps the closing date one day before the node's new start.
				drrs2["dat_uzaverky"] = ((DateTime)drrs2["zahajeni_new"]).AddDays(-1);
			}

			// Kdyz to je uzel uzaverky tak nastavime termin cerpani
			if (!DATUMY_NUTNE && Convert.ToInt32(drrs["k_typ_uzlu"]) == (int)ENUM_TYPY_UZLU.UZEL_UZAVERKY)
			{
				DataRow drrs2 = VratRadek(drrs);

				if (drrs2["dat_uzaverky"] is System.DateTime)
				{
					DateTime zah2 = (DateTime)drrs2["dat_uzaverky"];
					DateTime dok2 = zah2.AddDays(1);

					// A missing step type is stored as monthly, so the switch below always sees a
					// value.
					if (drrs2["typ_krok_uzaverky"] == System.DBNull.Value)
					{
						drrs2["typ_krok_uzaverky"] = ENUM_TYPY_KROKU_UZAVERKY.MESIC;
					}
					byte typ = (byte)drrs2["typ_krok_uzaverky"];

					switch (typ)
					{
						case (byte)ENUM_TYPY_KROKU_UZAVERKY.DEN:
							int poc_dni;
							if (drrs2["pocet_dni_uzaverky"] == DBNull.Value)
							{
								// With no day count set the drawdown deadline falls one day after
								// the closing date.
								poc_dni = 1;
							}
							else
							{
								poc_dni = (int)drrs2["pocet_dni_uzaverky"];
							}

							dok2 = zah2.AddDays(poc_dni);
							break;
						case (byte)ENUM_TYPY_KROKU_UZAVERKY.TYDEN:
							// Moves to the end of the week by DayOfWeek, where Sunday is 0.
							// Example: a Wednesday (3) closing gives 7 - 3 = 4 days later, a
							// Sunday; a Sunday closing gives 7 days later.
							dok2 = zah2.AddDays(7 - (int)((DateTime)drrs2["dat_uzaverky"]).DayOfWeek);
							break;
						case (byte)ENUM_TYPY_KROKU_UZAVERKY.MESIC:
							dok2 = (DateTime)drrs2["dat_uzaverky"];
							// A closing already on the last day of its month moves to the end of
							// the next month. Example: 31 Jan gives 28 or 29 Feb, while 15 Jan
							// gives 31 Jan.
							if (DateTime.DaysInMonth(dok2.Year, dok2.Month) == dok2.Day)
							{
								dok2 = dok2.AddMonths(1);
							}

							dok2 = new DateTime(dok2.Year, dok2.Month, DateTime.DaysInMonth(dok2.Year, dok2.Month));
							break;
					}

					// The drawdown deadline never goes beyond the node's new end.
					if (dok2 > (DateTime)drrs2["dokonceni_new"])
					{
						dok2 = (DateTime)drrs2["dokonceni_new"];
					}

					drrs2["termin_cerpani"] = dok2;
				}
			}

			if (DATUMY_NUTNE)
			{
				// Zjistime rozsah kolik se v aktualnim prvku muzeme posouvat
				int aO = (dA);

				// In this mode dA and dB are widened to the largest possible move and then
				// narrowed by the successors.
				GenerujMaximalniPosun(zah, dok, ref dA, ref dB);

				// Zkontrolujeme nasledniky
				ZkontrolujNasledniky(drrs, ref dA, ref dB, zah, dok, -1, akce);

				// Jestlize nasledniky byly posunuty min tak se prvek musi posunout taky
				if (aO < dA)
				{
					// The start shift never exceeds the one requested on entry, even if successors
					// would allow more.
					dA = aO;
				}
			}
			else
			{
				// Jestliz je nejaky posun tak se musi provest posunuti vsech vazeb
				if (dB != 0 || dA != 0)
				{
					// Pokud se ma jenom provadet kontrola jako id kdyz se nepocita posun v harmonogramu
					if (POUZE_KONTROLA)
					{
						int? min = null;

						int pom = 0;
						bool pohnulySe;
						// Repeats until neither shift changes, because each update of this row can
						// change what the successors allow; successor dates are cleared on each
						// pass so they are recomputed from scratch.
						do
						{
							pom = dA;
							min = dB;

							// Posuneme vsechny nasledniky
							pohnulySe = ZkontrolujNasledniky(drrs, ref dA, ref dB, zah, dok, -1, akce);

							// Odstanime
							ProcistiDatumyVsechNasledniku(drrs);

							// Provedeme updatovani prvku abychom si vypocitali super veci
							UpdateDatumy(drrs, dA, dB, true);
						}
						while (pom != dA || dB != min);

						// Jestlize se neco pohnulo
						if (pohnulySe)
						{
							return true;
						}
					}
					else
					{
						// Pokud neni nelze posunout vsechny nasledniky o jednu podminka skonceni
						if (ZkontrolujNasledniky(drrs, ref dA, ref dB, zah, dok, -1, akce))
						{
							// Pak je potreba se posouvat se vsemi :-)
							return true;
						}
						else
						{
							// Provedeme updatovani prvku abychom si vypocitali super veci
							UpdateDatumy(drrs, dA, dB, true);
						}
					}
				}

				// Pokud je nutne provest dalsi upravy
				DalsiUpravyPriPosouvaniPrvku(drrs, zah, dok, ref dA, ref dB, akce);
			}

			if (!POUZE_KONTROLA)
			{
				// Jestlize je nejaky posun tak se prvek posune
				if (dA != 0 || dB != 0)
				{
					// Posuneme prvek o dA a dB
					UpdateDatumy(drrs, dA, dB, false);
				}
			}
			return false;
		}

		/// <summary>
		/// True only for a closing node whose variant has a recap price state and a schedule type
		/// other than harmonogram; a missing typ_hgm gives false, and unparsable values count as 0.
		/// </summary>
		private bool VariantaProvadenaNeharmonogramova(DataRow drrs)
		{
			if ((int)drrs["k_typ_uzlu"] == (int)ENUM_TYPY_UZLU.UZEL_UZAVERKY)
			{
				int typStav = 0;
				int typHgm = 0;

				DataSet dsVeta = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT typ_stav, typ_hgm FROM r_zakazky_var WHERE kod = " + Convert.ToInt32(drrs["k_vety"]));

				// Expects the variant row to exist; an empty result would throw on Rows[0].
				if (dsVeta.Tables[0].Rows[0]["typ_hgm"] == DBNull.Value)
					return false;

				int.TryParse(dsVeta.Tables[0].Rows[0]["typ_stav"].ToString(), out typStav);
				int.TryParse(dsVeta.Tables[0].Rows[0]["typ_hgm"].ToString(), out typHgm);

				if (typStav == (int)ENUM_STAV_VARIANT.CENA_REKAPITULACE)
				{
					if (typHgm != (int)ENUM_TYP_HGM_ZAKAZKY.HARMONOGRAM)
					{
						return true;
					}
				}


				return false;
			}

			return false;
		}

    }
}
