/*
 * Writes parts of a budget export as XML. It covers item sub-records (amendment quantities,
 * wastes, attributes, and the cost breakdown with its period schedule), the monitoring tree, and
 * catalogs such as partners, organisational units, categories, units, amendment categories and
 * groups, classification types and wastes. Each method reads rows from tables of the shared
 * DataSet and writes elements at the writer's current position, so the caller must already have
 * opened the parent element. Tree tables are walked recursively by k_predch, starting from rows
 * without a parent. Catalog references go through prevedID, which returns the row's znacka and
 * sets its exportovat to 1; the catalog exporters write only rows whose exportovat is the int 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using Aldemex.Dms;
using AspeServer;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
	public partial class ExportRozpoctuV8_v2
	{
		#region Monitoring

		/// <summary>
		/// Only the first row of m_monitoring is written. When that table is empty, nothing is
		/// written at all, not even an empty PolozkyMonitoring element.
		/// </summary>
		private void ExportMonitoring(XmlTextWriter xWrite, DataSet ds)
		{
			if (ds.Tables["m_monitoring"].Rows.Count > 0)
			{
				DataRow dr = ds.Tables["m_monitoring"].Rows[0];

				xWrite.WriteElementString("id_monitoring", kString(dr["znacka"]));
				xWrite.WriteElementString("nazev", kString(dr["nazev"]));

				xWrite.WriteStartElement("PolozkyMonitoring");
				// A null key makes ExportPolozkyMonitoring select the root rows, those whose
				// k_predch is null.
				ExportPolozkyMonitoring(xWrite, ds, null);
				xWrite.WriteEndElement();
			}
		}

		/// <summary>
		/// Writes one level of the monitoring tree and recurses into each row's children. An int
		/// key selects rows whose k_predch equals it; any other value, including null, selects the
		/// roots. Every item gets a nested PolozkyMonitoring element, which stays empty for a leaf.
		/// </summary>
		private void ExportPolozkyMonitoring(XmlTextWriter xWrite, DataSet ds, object kod)
		{
			DataRow[] drs;
			if (kod is int)
				drs = ds.Tables["m_monitoring_polozky"].Select(String.Format("k_predch = {0}", kod));
			else
				drs = ds.Tables["m_monitoring_polozky"].Select("k_predch is null");

			foreach (DataRow dr in drs)
			{
				xWrite.WriteStartElement("PolozkaMonitoring");


				xWrite.WriteElementString("id_PolozkaMonitoring", kString(dr["znacka"]));

				xWrite.WriteElementString("nazev", kString(dr["nazev"]));

				// prevedID gives an empty string when k_mj is null, and otherwise also marks that
				// unit row in c_mj for export.
				xWrite.WriteElementString("id_mj", kString(prevedID(ds, "c_mj", dr["k_mj"])));

				xWrite.WriteStartElement("PolozkyMonitoring");
				ExportPolozkyMonitoring(xWrite, ds, dr["kod"]);
				xWrite.WriteEndElement();

				xWrite.WriteEndElement();
			}
		}



		#endregion


		/// <summary>
		/// For one item key, writes a mnozstvi_dodatek element for each r_polozky_dod row whose
		/// k_dodatek gives a non-null value in _ht_DodatkuVObjektu. That value becomes id_dodatek;
		/// rows that give null are skipped entirely. The flags BezKategDod1, BezKategDod2 and
		/// BezSkupiny blank or empty whole sections, and ZBVproSZ chooses which group tables are
		/// read.
		/// </summary>
		private void ExportPolozkyDodatku(XmlTextWriter xWrite, DataSet ds, int kPolozka)
		{

			DataRow[] drpol = ds.Tables["r_polozky_dod"].Select("k_polozka = " + kPolozka.ToString());

			foreach (DataRow dr in drpol)
			{
				Object dod = _ht_DodatkuVObjektu[dr["k_dodatek"]];

				if (dod != null)
				{


					xWrite.WriteStartElement("mnozstvi_dodatek");

					xWrite.WriteElementString("id_dodatek", kString(dod));

					xWrite.WriteElementString("mnozstvi", kDecimal(dr["mnozstvi"]));

					xWrite.WriteElementString("mnozstvi_prov", kDecimal(dr["mnozstvi_prov"]));

					// With KodClenaSdruzeni set to anything other than -1, the measure text comes
					// from ZapisDoXmlVymeruClenSdruzeni instead of the row's vymera column.
					if (KodClenaSdruzeni != -1)
					{
						ZapisDoXmlVymeruClenSdruzeni(xWrite, dr);
					}
					else
					{
						xWrite.WriteElementString("vymera", kString(dr["vymera"]));
					}

					// A value that is not a Boolean, such as DBNull, is written as "1" here. kBool
					// would give "0" for the same value.
					if (dr["zapocitatelne"] is Boolean)
						xWrite.WriteElementString("zapocitatelne", kBool(dr["zapocitatelne"]));
					else
						xWrite.WriteElementString("zapocitatelne", "1");


					xWrite.WriteElementString("SZ_reklamace", kBool(dr["SZ_reklamace"]));

					// The four elements are still written when BezKategDod1 is set, only empty, so
					// the element sequence stays the same in both cases.
					if (BezKategDod1)
					{
						xWrite.WriteElementString("kategDod", "");
						xWrite.WriteElementString("hodnota_kategDod", "");

						xWrite.WriteElementString("mnozstvi_skup_1", "");

						xWrite.WriteElementString("mnozstvi_skup_5", "");
					}
					else
					{
						xWrite.WriteElementString("kategDod", kString(prevedID(ds, "c_torlador_kateg_dod", dr["k_torlador_kateg_dod"])));

						xWrite.WriteElementString("hodnota_kategDod", kDecimal(dr["hodnota_torlador_kateg_dod"]));

						xWrite.WriteElementString("mnozstvi_skup_1", kDecimal(dr["mnozstvi_skup_1"]));

						xWrite.WriteElementString("mnozstvi_skup_5", kDecimal(dr["mnozstvi_skup_5"]));
					}



					// Category rows are linked to the amendment row by its own kod, not by the
					// item key.
					DataRow[] drs = ds.Tables["r_polozky_dod_kateg_dod"].Select("k_polozka_dod=" + dr["kod"]);

					// The kategDod and hodnota_kategDod pairs are written flat inside this
					// element, with no wrapper per pair. With BezKategDod2 set, the element stays
					// empty.
					xWrite.WriteStartElement("zatrideni_poldod");

					if (!BezKategDod2)
					foreach (DataRow d in drs)
					{

						xWrite.WriteElementString("kategDod", kString(prevedID(ds, "c_kateg_dod", d["k_kateg_dod"])));

						xWrite.WriteElementString("hodnota_kategDod", kDecimal(d["mnozstvi"]));

					}

					xWrite.WriteEndElement();



					// ZBVproSZ switches to the SZ group table and the c_skupiny_dod_SZ catalog. In
					// that mode the souvislost_s_vicepraci element and the link data are not
					// written.
					if (ZBVproSZ)
					{
						drs = ds.Tables["r_polozky_dod_skupiny_dod_sz"].Select("k_polozka_dod=" + dr["kod"]);

						xWrite.WriteStartElement("skupiny_poldodSZ");

						if (!BezSkupiny)
							foreach (DataRow d in drs)
							{
								xWrite.WriteStartElement("skupina_poldodSZ");

								xWrite.WriteElementString("skupinaDod", kString(prevedID(ds, "c_skupiny_dod_SZ", d["k_skupina_dod"])));

								xWrite.WriteElementString("hodnota_skupinaDod", kDecimal(d["mnozstvi"]));

								xWrite.WriteEndElement();

							}

						xWrite.WriteEndElement();

					}
					else
					{
						// With BezSkupiny set, souvislost_s_vicepraci is left out entirely rather
						// than written empty. When the flag is clear, DBNull gives an empty
						// element and a value gives "1" or "0".
						if (!BezSkupiny)
							if (dr["souvislost_s_vicepraci"] != DBNull.Value)
								xWrite.WriteElementString("souvislost_s_vicepraci", kBool(dr["souvislost_s_vicepraci"]));
							else
								xWrite.WriteElementString("souvislost_s_vicepraci", "");

						DataRow[] drs_2 = null;

						drs = ds.Tables["r_polozky_dod_skupiny_dod"].Select("k_polozka_dod=" + dr["kod"]);

						xWrite.WriteStartElement("skupiny_poldod");

						if (!BezSkupiny)
							foreach (DataRow d in drs)
							{
								xWrite.WriteStartElement("skupina_poldod");

								xWrite.WriteElementString("skupinaDod", kString(prevedID(ds, "c_skupiny_dod", d["k_skupina_dod"])));

								xWrite.WriteElementString("hodnota_skupinaDod", kDecimal(d["mnozstvi"]));

								// Selects the links in which this group row is the extra-work
								// side. Each link names its reduced-work group row through
								// k_polozka_dod_skupiny_dod_meneprace.
								drs_2 = ds.Tables["r_polozky_dod_skupiny_dod_vazba"].Select("k_polozka_dod_skupiny_dod_viceprace=" + d["kod"]);

								// Unlike the other wrappers in this method, vazby_skupina_pd is
								// written only when at least one link exists.
								if (drs_2.Length > 0)
								{
									xWrite.WriteStartElement("vazby_skupina_pd");

									foreach (DataRow d2 in drs_2)
									{
										xWrite.WriteStartElement("vazba_skupina_pd");

										xWrite.WriteElementString("hodnota_sk_pd_vazba", kDecimal(d2["mnozstvi_viceprace"]));

										// For each link this runs one database query to resolve
										// the reduced-work group into its item and construction
										// part codes through the r_strom tree (node type 15 under
										// type 14). When the query returns no row, both ids are
										// written as empty elements.
										DataSet ds_5 = varianta.ProvedPrikazVracejiciData("SELECT rp.znacka as znacka_pol, torlador.znacka as znacka_sd FROM r_polozky_dod_skupiny_dod rpdsd INNER JOIN r_polozky_dod rpd ON rpd.kod = rpdsd.k_polozka_dod INNER JOIN r_polozky rp ON rp.kod = rpd.k_polozka INNER JOIN r_strom rs1 ON rs1.k_vety = rp.kod AND rs1.k_typ_uzlu = 15 INNER JOIN r_strom rs2 ON rs2.kod = rs1.k_predch AND rs2.k_typ_uzlu = 14 INNER JOIN R_STAV_DILY torlador ON torlador.KOD = rs2.k_vety WHERE rpdsd.kod = " + d2["k_polozka_dod_skupiny_dod_meneprace"]);

										// Only the first returned row is used.
										DataRow dr_5 = ds_5.Tables[0].Rows.Count > 0 ? ds_5.Tables[0].Rows[0] : null;

										xWrite.WriteElementString("id_stavdil", dr_5 != null ? dr_5["znacka_sd"].ToString().Trim() : "");

										xWrite.WriteElementString("id_polozka", dr_5 != null ? dr_5["znacka_pol"].ToString().Trim() : "");

										xWrite.WriteElementString("hodnota_sk_pd_vazba_mene", kDecimal(d2["mnozstvi_meneprace"]));

										xWrite.WriteEndElement();


									}

									xWrite.WriteEndElement();
								}



								xWrite.WriteEndElement();

							}

						xWrite.WriteEndElement();

					}


					// The association percentage is written only for a realisation import with no
					// association member selected, that is, KodClenaSdruzeni equal to -1.
					if (ImportRealizace && KodClenaSdruzeni == -1)
					{
						// The cast requires kod to be a boxed int; any other type throws
						// InvalidCastException.
						ExportujProcentoSdruzeniPolDod(xWrite, ds, (int)dr["kod"]);
					}

					xWrite.WriteEndElement();
				}
			}
		}

		/// <summary>
		/// Writes one PolozkaOdpadu element for each waste row of the item. Resolving id_odpad
		/// through prevedID marks the matching c_odpady row, so ExportOdpady will include it.
		/// </summary>
		private void ExportPolozkyOdpadu(XmlTextWriter xWrite, DataSet ds, int kPolozka, object kPredch)
		{
				DataRow[] drs = ds.Tables["r_polozky_odpady"].Select("k_polozka = "+kPolozka.ToString());
			foreach (DataRow dr in drs)
			{
				xWrite.WriteStartElement("PolozkaOdpadu");
				xWrite.WriteElementString("id_odpad", kString(prevedID(ds, "c_odpady", dr["k_odpad"])));
				xWrite.WriteElementString("mnozstvi", kDecimal(dr["mnozstvi"]));
				xWrite.WriteElementString("jc", kDecimal(dr["jc"]));
				xWrite.WriteElementString("vymera", kString(dr["vymera"]));
				xWrite.WriteEndElement();
			}
		}
		
		/// <summary>
		/// Writes the item's attributes as name and value text pairs taken straight from the rows,
		/// with no catalog lookup.
		/// </summary>
		private void ExportPolozkyAtributy(XmlTextWriter xWrite, DataSet ds, int kPolozka)
		{
				DataRow[] drs = ds.Tables["r_polozky_atributy"].Select("k_polozka = "+kPolozka.ToString());
			foreach (DataRow dr in drs)
			{
				xWrite.WriteStartElement("Atribut");
						xWrite.WriteElementString("Atribut_nazev", kString(dr["nazev_atribut"]));
						xWrite.WriteElementString("Atribut_hodnota", kString(dr["nazev_hodnoty"]));
				xWrite.WriteEndElement();
			}
		}

		/// <summary>
		/// Writes the cost breakdown of one item as a tree. A non-int kPredch selects the item's
		/// top-level rows, and an int selects the children of that breakdown row. Each row recurses
		/// with its own kod into a nested Rozpad element, and its period schedule is written first.
		/// </summary>
		private void ExportPolozkyRozpadu(XmlTextWriter xWrite, DataSet ds, int kPolozka, object kPredch)
		{
			DataRow[] drs;
			if (kPredch is int)
				drs = ds.Tables["r_polozky_kalk"].Select(String.Format("k_polozka = {0} and k_predch = {1}", kPolozka, kPredch));
			else
				drs = ds.Tables["r_polozky_kalk"].Select(String.Format("k_polozka = {0} and k_predch is null", kPolozka));

			foreach (DataRow dr in drs)
			{
				xWrite.WriteStartElement("PolozkaRozpadu");
				xWrite.WriteElementString("id_polozka", kString(dr["znacka"]));
				xWrite.WriteElementString("id_PKV", kString(prevedID(ds, "c_kv_typy", dr["k_typ_pkv"])));
				xWrite.WriteElementString("varianta", kString(dr["varianta"]));
				xWrite.WriteElementString("nazev", kString(dr["nazev"]));
				xWrite.WriteElementString("id_mj", kString(prevedID(ds, "c_mj", dr["k_mj"])));
				xWrite.WriteElementString("faktor", kDecimal(dr["faktor"]));
				xWrite.WriteElementString("vymera_faktor", kString(dr["vymera_faktor"]));
				xWrite.WriteElementString("typ_vykon", kInteger(dr["typ_vykon"]));
				xWrite.WriteElementString("norma", kDecimal(dr["norma"]));
				xWrite.WriteElementString("vymera", kString(dr["vymera"]));
				xWrite.WriteElementString("mnozstvi", kDecimal(dr["mnozstvi"]));
				xWrite.WriteElementString("jc", kDecimal(dr["jc"]));
                xWrite.WriteElementString("jhm1", kDecimal(dr["jhm1"]));
                xWrite.WriteElementString("jhm2", kDecimal(dr["jhm2"]));
				xWrite.WriteElementString("typ_dodavatele", kInteger(dr["typ_dodavatele"]));

				// id_dodavatel stays empty unless both k_typ_pkv and k_dodavatel are set and the
				// type row exists in C_KV_TYPY.
				String id_dod = String.Empty;
				if (dr["k_typ_pkv"] != DBNull.Value && dr["k_dodavatel"] != DBNull.Value)
				{
					Object typ_pkv = typ_pkv_dle_ID(ds, dr["k_typ_pkv"]);

					if (typ_pkv != DBNull.Value)
					{
						// The comparisons are against a boxed Byte, so a typ_pkv stored as another
						// numeric type, for example int 4, matches neither value. Only a byte 4
						// resolves the supplier in c_utvary, which also marks that unit's
						// ancestors. Type 3 and every other type use c_partneri.
						if (Object.Equals(typ_pkv, (Byte)3))
							id_dod = kString(prevedID(ds, "c_partneri", dr["k_dodavatel"]));
						else
						{
							if (Object.Equals(typ_pkv, (Byte)4))
								id_dod = kString(prevedID(ds, "c_utvary", dr["k_dodavatel"]));
							else
								id_dod = kString(prevedID(ds, "c_partneri", dr["k_dodavatel"]));
						}
					}
				}
				xWrite.WriteElementString("id_dodavatel", id_dod);
				xWrite.WriteElementString("id_kategorie", kString(prevedID(ds, "c_kategorie", dr["k_kategorie"])));
				xWrite.WriteElementString("dz", kString(dr["dz"]));
				xWrite.WriteElementString("mnozstvi_dny", kString(dr["mnozstvi_dny"]));
				// kDateTime returns an empty string for anything that is not a DateTime, so both
				// dates are always written empty.
				xWrite.WriteElementString("zahajeni", kDateTime(""));
				xWrite.WriteElementString("dokonceni", kDateTime(""));
				xWrite.WriteStartElement("RozpisMnozPotreby");
				ExportRozpisMnozPotreby(xWrite, ds, dr["kod"]);
				xWrite.WriteEndElement();
				xWrite.WriteStartElement("Rozpad");
					// Recursion keeps the same item key and passes this row's kod as the parent,
					// which descends one level.
					ExportPolozkyRozpadu(xWrite, ds, (int) dr["k_polozka"], dr["kod"]);
				xWrite.WriteEndElement();
				xWrite.WriteEndElement();
			}
		}

		/// <summary>
		/// Writes one ObdobiMnozPotreby element, holding order and quantity, for each schedule row
		/// linked to the breakdown row key kPR.
		/// </summary>
		private void ExportRozpisMnozPotreby(XmlTextWriter xWrite, DataSet ds, object kPR)
		{
			foreach (DataRow dr in ds.Tables["r_polozky_kalk_rozpis"].Select(String.Format("k_polozka_kalk = {0}", kPR)))
			{
				xWrite.WriteStartElement("ObdobiMnozPotreby");
				xWrite.WriteElementString("poradi", kInteger(dr["poradi"]));
				xWrite.WriteElementString("mnozstvi", kDecimal(dr["mnozstvi"]));
				xWrite.WriteEndElement();
			}
		}

		/// <summary>
		/// Writes the partner tree recursively, including only rows whose exportovat is 1. A
		/// partner is reached only through its parent. prevedID does not mark ancestors for
		/// c_partneri, so a marked partner under an unmarked parent is not written.
		/// </summary>
		private void ExportPartneri(XmlTextWriter xWrite, DataSet ds, object kod)
		{

			DataRow[] drs;
			if (kod is int)
				drs = ds.Tables["c_partneri"].Select(String.Format("exportovat = 1 and k_predch = {0}", kod));
			else
				drs = ds.Tables["c_partneri"].Select("exportovat = 1 and (k_predch is null or k_predch=-1)");  // incializuji se kody na -1, a Export se na to pak neptá.... 

			foreach (DataRow dr in drs)
			{
				xWrite.WriteStartElement("Partner");
				xWrite.WriteElementString("id_partner", kString(dr["znacka"]));
				xWrite.WriteElementString("nazev", kString(dr["nazev"]));
				xWrite.WriteElementString("nazev_jazyk", kString(dr["nazev_jazyk"]));
				xWrite.WriteElementString("ico", kString(dr["ico"]));
				xWrite.WriteElementString("dic", kString(dr["dic"]));
				xWrite.WriteElementString("k_zastupce", kInteger(dr["k_zastupce"]));
				xWrite.WriteElementString("ulice", kString(dr["ulice"]));
				xWrite.WriteElementString("mesto", kString(dr["mesto"]));
				xWrite.WriteElementString("psc", kString(dr["psc"]));
				xWrite.WriteElementString("pobox", kString(dr["pobox"]));
				xWrite.WriteElementString("telefon", kString(dr["telefon"]));
				xWrite.WriteElementString("telefon_1", kString(dr["telefon_1"]));
				xWrite.WriteElementString("telefon_2", kString(dr["telefon_2"]));
				xWrite.WriteElementString("telefon_3", kString(dr["telefon_3"]));
					
				xWrite.WriteElementString("fax", kString(dr["fax"]));
				
				xWrite.WriteElementString("fax_1", kString(dr["fax_1"]));

				xWrite.WriteElementString("icdph", kString(dr["icdph"]));
				xWrite.WriteElementString("email", kString(dr["e_mail"]));

				String ucet = String.Empty;
				String kod_banky = String.Empty;
				// The default account needs two database queries per partner: one for the account
				// row, and one for its bank to get the bank code.
				if (dr["def_k_bank_ucet"] is int)
				{
					DataSet ds_pu = varianta.ProvedPrikazVracejiciData("select * from c_partneri_bu where kod = " + dr["def_k_bank_ucet"]);
					if (ds_pu.Tables[0].Rows.Count > 0)
					{
						DataRow dr_pu = ds_pu.Tables[0].Rows[0];
						if (dr_pu["k_banka"] is int) 
						{
							DataSet ds_banky = varianta.ProvedPrikazVracejiciData("select * from c_banky where kod = " + dr_pu["k_banka"].ToString().Trim());
							if (ds_banky.Tables[0].Rows.Count > 0)
							{
								kod_banky = ds_banky.Tables[0].Rows[0]["kod_banky"].ToString().Trim();
								ucet = dr_pu["znacka"].ToString().Trim();
							}
						}
					}
				}

				// The account is written as "account/bankcode". When no account or bank is found,
				// both parts are empty and the element holds just "/".
				xWrite.WriteElementString("bank_ucet", kString(ucet+"/"+kod_banky));

				xWrite.WriteElementString("fakt_misto", kString(dr["fakt_misto"]));
				xWrite.WriteElementString("pracoviste", kString(dr["pracoviste"]));
				xWrite.WriteElementString("registr1", kString(dr["registr1"]));
				xWrite.WriteElementString("registr2", kString(dr["registr2"]));
				xWrite.WriteElementString("pl_dph", kBool(dr["pl_dph"]));
				xWrite.WriteElementString("prohlaseni_DPH", kString(dr["prohlaseni_DPH"]));
				xWrite.WriteElementString("adresa_banky", kString(dr["adresa_banky"]));
				xWrite.WriteElementString("doruc_adresa", kString(dr["doruc_adresa"]));

				xWrite.WriteStartElement("dcery");
				ExportPartneri(xWrite, ds, dr["kod"]);
				xWrite.WriteEndElement();

				//zatřídění
				if (ds.Tables.Contains("c_zatrideni_Ex0"))
					ExportZatrideni(xWrite, ds, dr["kod"], "c_partneri");
				// Closes the Partner element after its children and its optional classification.
				xWrite.WriteEndElement();


			}
		}

		/// <summary>
		/// Writes the classification of one record, identified by key and source table name, from
		/// two tables. Rows from c_zatrideni_Ex0 always write their path. Rows from c_zatrideni_Ex1
		/// write a path only when tabulka2 is c_utvary; otherwise they write a single reference
		/// holding znackaVTb.
		/// </summary>
		private void ExportZatrideni(XmlTextWriter xWrite, DataSet ds, object kod, String tabulka)
		{
			xWrite.WriteStartElement("Zatrideni");

			DataRow[] drs = ds.Tables["c_zatrideni_Ex0"].Select(String.Format("k_veta1 = {0} and tabulka1 = '{1}'", kod, tabulka));
			foreach (DataRow dr in drs)
			{
				xWrite.WriteStartElement("UdajeZatrideni");
				xWrite.WriteElementString("id_zatrideni", kString(dr["znackaZatrideni"]));
				xWrite.WriteElementString("n1", kString(dr["n1"]));
				String cesta = dr["cesta"].ToString();
				// The path is split on the '×' character, and each segment becomes one more nested
				// OdkazZatrideni level. For example, "A×B×C" gives nested references A, B and C,
				// plus an innermost empty OdkazZatrideni.
				String[] cestaPole = cesta.Split('×');
				ExportOdkazuZatrideni(xWrite, cestaPole.GetEnumerator());
				xWrite.WriteEndElement();
			}

			drs = ds.Tables["c_zatrideni_Ex1"].Select(String.Format("k_veta1 = {0} and tabulka1 = '{1}'", kod, tabulka));
			foreach (DataRow dr in drs)
			{
				xWrite.WriteStartElement("UdajeZatrideni");
				xWrite.WriteElementString("id_zatrideni", kString(dr["znackaZatrideni"]));
				xWrite.WriteElementString("n1", kString(dr["n1"]));
				if (Object.Equals(dr["tabulka2"], "c_utvary"))
				{
					String cesta = dr["cesta"].ToString();
					String[] cestaPole = cesta.Split('×');
					ExportOdkazuZatrideni(xWrite, cestaPole.GetEnumerator());
				}
				else
				{
					xWrite.WriteStartElement("OdkazZatrideni");
					xWrite.WriteElementString("id_element_zatrideni", kString(dr["znackaVTb"]));
					xWrite.WriteEndElement();
				}
				xWrite.WriteEndElement();
			}

			xWrite.WriteEndElement();
		}

		/// <summary>
		/// Each call always writes one OdkazZatrideni element and nests the next call inside it.
		/// Reading past the last segment therefore still writes an empty innermost element, which
		/// ends the recursion.
		/// </summary>
		private void ExportOdkazuZatrideni(XmlTextWriter xWrite, IEnumerator enumer)
		{
			xWrite.WriteStartElement("OdkazZatrideni");
			if (enumer.MoveNext())
			{
				//identifikační znak
				xWrite.WriteElementString("id_element_zatrideni", kString(enumer.Current as String));

				ExportOdkazuZatrideni(xWrite, enumer);
			}
			xWrite.WriteEndElement();
		}

		/// <summary>
		/// Writes the organisational unit tree recursively for rows whose exportovat is 1, starting
		/// at rows without a parent. prevedID marks every ancestor of a referenced unit, so the
		/// whole chain from a root down to that unit passes this filter.
		/// </summary>
		private void ExportUtvary(XmlTextWriter xWrite, DataSet ds, object kod)
		{

			DataRow[] drs;
			if (kod is int)
				drs = ds.Tables["c_utvary"].Select(String.Format("exportovat = 1 and k_predch = {0}", kod));
			else
				drs = ds.Tables["c_utvary"].Select("exportovat = 1 and k_predch is null");

			foreach (DataRow dr in drs)
			{
				xWrite.WriteStartElement("Utvar");
				xWrite.WriteElementString("id_utvar", kString(dr["znacka"]));
				// The level is read through AspeTabulky.VratHodnotu from c_typy_utvaru, not from
				// the DataSet.
				xWrite.WriteElementString("uroven", kString(modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("uroven", "c_typy_utvaru", "kod = " + dr["k_uroven"].ToString())));
				xWrite.WriteElementString("nazev", kString(dr["nazev"]));
				xWrite.WriteElementString("ico", kString(dr["ico"]));
				xWrite.WriteElementString("dic", kString(dr["dic"]));
				xWrite.WriteElementString("ulice", kString(dr["ulice"]));
				xWrite.WriteElementString("mesto", kString(dr["mesto"]));
				xWrite.WriteElementString("psc", kString(dr["psc"]));
				xWrite.WriteElementString("telefon", kString(dr["telefon"]));
				xWrite.WriteElementString("fax", kString(dr["fax"]));
				xWrite.WriteElementString("email", kString(dr["email"]));
				// The account key column is written as it stands; it is not resolved to an account
				// number as it is for partners.
				xWrite.WriteElementString("bank_ucet", kString(dr["k_def_bank_ucet"]));
				xWrite.WriteElementString("poznamka", kString(dr["poznamka"]));
				xWrite.WriteElementString("icdph", kString(dr["icdph"]));
				xWrite.WriteElementString("adresa_banky", kString(dr["adresa_banky"]));

				xWrite.WriteStartElement("podutvary");
				ExportUtvary(xWrite, ds, dr["kod"]);
				xWrite.WriteEndElement();
				xWrite.WriteEndElement();
			}
		}

		/// <summary>
		/// Writes the category tree recursively, as nested UdajeKategorie and Kategorie elements.
		/// For this table, root rows are those whose k_predch is null or 0.
		/// </summary>
		private void ExportKategorie(XmlTextWriter xWrite, DataSet ds, object kod)
		{

			DataRow[] drs;
			if (kod is int)
				drs = ds.Tables["c_kategorie"].Select(String.Format("exportovat = 1 and k_predch = {0}", kod));
			else
				drs = ds.Tables["c_kategorie"].Select("exportovat = 1 and IsNull(k_predch, 0) = 0");

			foreach (DataRow dr in drs)
			{
				xWrite.WriteStartElement("UdajeKategorie");
				xWrite.WriteElementString("id_kategorie", kString(dr["znacka"]));
				xWrite.WriteElementString("nazev_kategorie", kString(dr["nazev"]));
				xWrite.WriteStartElement("Kategorie");
				ExportKategorie(xWrite, ds, dr["kod"]);
				xWrite.WriteEndElement();
				xWrite.WriteEndElement();
			}
		}

		/// <summary>
		/// Writes a flat list of units. A row is included only when exportovat holds the int 1;
		/// DBNull or a value of another type is skipped.
		/// </summary>
		private void ExportMJ(XmlTextWriter xWrite, DataSet ds)
		{
			foreach (DataRow dr in ds.Tables["c_mj"].Rows)
			{
				if (dr["exportovat"] is int && (int)dr["exportovat"] == 1)
				{
					xWrite.WriteStartElement("MJ");
					xWrite.WriteElementString("id_mj", kString(dr["znacka"]));
					xWrite.WriteElementString("znacka_jazyk", kString(dr["znacka_jazyk"]));
					xWrite.WriteElementString("nazev", kString(dr["nazev"]));
					xWrite.WriteElementString("nazev_jazyk", kString(dr["nazev_jazyk"]));
					xWrite.WriteElementString("symbol", kString(dr["symbol"]));
					xWrite.WriteEndElement();
				}
			}
		}

		/// <summary>
		/// Writes only those amendment categories from c_torlador_kateg_dod that are marked for
		/// export, as code and name.
		/// </summary>
		private void ExportKategTORLADOR(XmlTextWriter xWrite, DataSet ds)
		{
			foreach (DataRow dr in ds.Tables["c_torlador_kateg_dod"].Rows)
			{
				if (dr["exportovat"] is int && (int)dr["exportovat"] == 1)
				{
					xWrite.WriteStartElement("kategDod");
					xWrite.WriteElementString("id_kategDod", kString(dr["znacka"]));
					xWrite.WriteElementString("nazev", kString(dr["nazev"]));
					xWrite.WriteEndElement();
				}
			}
		}

		/// <summary>
		/// Writes only those amendment categories from c_kateg_dod that are marked for export, as
		/// code, name and description.
		/// </summary>
		private void ExportKategDodatku(XmlTextWriter xWrite, DataSet ds)
		{
			foreach (DataRow dr in ds.Tables["c_kateg_dod"].Rows)
			{
				if (dr["exportovat"] is int && (int)dr["exportovat"] == 1)
				{
					xWrite.WriteStartElement("kategDod");
					xWrite.WriteElementString("id_kategDod", kString(dr["znacka"]));
					xWrite.WriteElementString("nazev", kString(dr["nazev"]));
					xWrite.WriteElementString("popis", kString(dr["popis"]));
					xWrite.WriteEndElement();
				}
			}
		}

		/// <summary>
		/// Writes only those amendment groups that are marked for export.
		/// </summary>
		private void ExportSkupinyDodatku(XmlTextWriter xWrite, DataSet ds)
		{
			foreach (DataRow dr in ds.Tables["c_skupiny_dod"].Rows)
			{
				if (dr["exportovat"] is int && (int)dr["exportovat"] == 1)
				{
					xWrite.WriteStartElement("skupinaDod");
					xWrite.WriteElementString("id_skupinyDod", kString(dr["znacka"]));
					xWrite.WriteElementString("nazev", kString(dr["nazev"]));
					xWrite.WriteElementString("popis", kString(dr["popis"]));
					// A missing change type gives an empty element here; kInteger would give "0"
					// instead.
					if (dr["typ_zmeny"] is int)
						xWrite.WriteElementString("typ_zmeny", kInteger(dr["typ_zmeny"]));
					else
						xWrite.WriteElementString("typ_zmeny", "");
					xWrite.WriteEndElement();
				}
			}
		}

		/// <summary>
		/// Writes only those SZ amendment groups that are marked for export, using the same fields
		/// as ExportSkupinyDodatku apart from typ_zmeny.
		/// </summary>
		private void ExportSkupinyDodatkuSZ(XmlTextWriter xWrite, DataSet ds)
		{
			foreach (DataRow dr in ds.Tables["c_skupiny_dod_SZ"].Rows)
			{
				if (dr["exportovat"] is int && (int)dr["exportovat"] == 1)
				{
					xWrite.WriteStartElement("skupinaDodSZ");
					xWrite.WriteElementString("id_skupinyDod", kString(dr["znacka"]));
					xWrite.WriteElementString("nazev", kString(dr["nazev"]));
					xWrite.WriteElementString("popis", kString(dr["popis"]));
					xWrite.WriteEndElement();
				}
			}
		}

		/// <summary>
		/// Writes only those classification types that are marked for export.
		/// </summary>
		private void ExportTypyZatrideni(XmlTextWriter xWrite, DataSet ds)
		{
			foreach (DataRow dr in ds.Tables["c_typy_zatrideni"].Rows)
			{
				if (dr["exportovat"] is int && (int)dr["exportovat"] == 1)
				{
					xWrite.WriteStartElement("TypZatrideni");
					xWrite.WriteElementString("id_zatrideni", kString(dr["znacka"]));
					xWrite.WriteElementString("nazev_zatrideni", kString(dr["nazev"]));
					xWrite.WriteElementString("typ_vazby", kInteger(dr["typ_vazby"]));
					xWrite.WriteElementString("multivyber", kBool(dr["multivyber"]));
					xWrite.WriteElementString("element_triden", kString(dr["tabulka1"]));

					// The lookup adds "k_predch is null", so it finds a znacka only when the
					// type's category is a top-level category.
					if (dr["k_kategorie"] != (DBNull.Value))
						xWrite.WriteElementString("id_druh_kategorie", kString(modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("znacka", "c_kategorie", "k_predch is null and kod = " + dr["k_kategorie"].ToString())));
					else
						xWrite.WriteElementString("id_druh_kategorie", string.Empty);


					xWrite.WriteElementString("element_zatrideni", kString(dr["tabulka2"]));
					xWrite.WriteElementString("typ_zatrideni", kInteger(dr["typ_zatrideni"]));
					xWrite.WriteElementString("system", kBool(dr["system"]));
					xWrite.WriteEndElement();
				}
			}
		}

		/// <summary>
		/// Writes only those waste catalog rows that are marked for export. Their unit is resolved
		/// through prevedID, which marks that unit in c_mj.
		/// </summary>
		private void ExportOdpady(XmlTextWriter xWrite, DataSet ds)
		{
			foreach (DataRow dr in ds.Tables["c_odpady"].Rows)
			{
				if (dr["exportovat"] is int && (int)dr["exportovat"] == 1)
				{
					xWrite.WriteStartElement("Odpad");

					xWrite.WriteElementString("id_odpad", kString(dr["znacka"]));
					xWrite.WriteElementString("nazev", kString(dr["nazev"]));
					xWrite.WriteElementString("id_mj", kString(prevedID(ds, "c_mj", dr["k_mj"])));
					xWrite.WriteElementString("jc", kDecimal(dr["jc"]));
					xWrite.WriteElementString("koeficient", kDecimal(dr["koeficient"]));
					xWrite.WriteElementString("typ_odpadu", kInteger(dr["typ_odpadu"]));

					xWrite.WriteEndElement();
				}
			}
		}

		#region převodní funkce

		/// <summary>
		/// Null gives an empty string. DBNull also ends up empty, because its ToString returns an
		/// empty string. Trailing spaces are removed, for example "AB  " becomes "AB".
		/// </summary>
		private string kString(Object o)
		{
			if (o != null)
				return o.ToString().TrimEnd();
			else
				return "";
		}

		/// <summary>
		/// Uses the short date pattern of CI. A non-DateTime value, including DBNull or a string,
		/// gives an empty string.
		/// </summary>
		private string kDateTime(Object o)
		{
			if (o is DateTime)
				return ((DateTime)o).ToString("d", CI.DateTimeFormat);
			else
				return "";
		}

		/// <summary>
		/// Same as kDateTime, but uses the general pattern "G", which includes the time.
		/// </summary>
		private string kDateTime2(Object o)
		{
			if (o is DateTime)
				return ((DateTime)o).ToString("G", CI.DateTimeFormat);
			else
				return "";
		}

		/// <summary>
		/// The fallback "0,0" is a fixed literal and does not follow CI's number format.
		/// </summary>
		private string kDecimal(Object o)
		{
			if (o is Decimal)
				return ((Decimal)o).ToString(CI.NumberFormat);
			else
				return "0,0";
		}

		/// <summary>
		/// A non-decimal value counts as 0 before it goes through Roundy.Round with pocetMist, so
		/// DBNull yields a formatted zero rather than "0,0".
		/// </summary>
		private string kDecimal(Object o, byte pocetMist)
		{
			decimal castka = 0;
			if (o is Decimal)
				castka = (Decimal)o;

			castka = Roundy.Round(castka, pocetMist);
			return castka.ToString(CI.NumberFormat);
		}

		/// <summary>
		/// Only Int32 and byte values are converted; Int16, Int64, DBNull and every other value
		/// give "0".
		/// </summary>
		private string kInteger(Object o)
		{
			if ((o is Int32)||(o is byte))
				return o.ToString();
			else
				return "0";
		}

		/// <summary>
		/// Only a boxed true gives "1"; false, null, DBNull and any non-Boolean value give "0".
		/// </summary>
		private string kBool(Object o)
		{
			if (Object.Equals(o, true))
				return "1";
			else
				return "0";
		}


		//ověří jestli je v DataSetu data s klíčem kod a v tabulce tabulka, 
		//pokud je, tak zapíše do příslušného sloupce "exportovat" hodnotu 1
		//a vrátí hodnotu identifikačního čísla tohoto záznamu
		private string prevedID(DataSet ds, string tabulka, object kod)
		{
			// Only int or byte keys are resolved; any other key returns an empty string without
			// marking a row. For c_kategorie the table may be missing from the DataSet, whereas
			// the other table names are looked up directly.
			if (kod is int || kod is byte)
			{
				//c_utvary a c_kategorie mají stromovou strukturu a podřízené jednotky patří 
				//pod nadřízené - proto je nutno nadřízené nastavit jako platné
				if (tabulka == "c_utvary" || tabulka == "c_kategorie")
				{
					if (tabulka == "c_kategorie" ? ds.Tables.Contains("c_kategorie") : true)
					{
						DataRow[] drs = ds.Tables[tabulka].Select("kod = " + kod.ToString());

						// Climbs through k_predch and marks each row on the way. The climb stops
						// at a row whose parent is not an int, or whose parent key finds no row.
						// For example, unit 7 with parent 3, where 3 is a root, marks both 7 and
						// 3.
						while (drs != null && drs.Length != 0)
						{
							drs[0]["exportovat"] = 1;
							if (drs[0]["k_predch"] is int)
								drs = ds.Tables[tabulka].Select("kod = " + drs[0]["k_predch"].ToString());
							else
								drs = null;
						}
					}
				}
				if (tabulka == "c_kategorie" ? ds.Tables.Contains("c_kategorie") : true)
				{
					DataRow[] drs = ds.Tables[tabulka].Select("kod =" + kod.ToString());
					// Returns an empty string when no row matches or the table has no exportovat
					// column; in the latter case nothing is marked.
					if (drs.Length != 0 && ds.Tables[tabulka].Columns.Contains("exportovat"))
					{
						drs[0]["exportovat"] = 1;
						return drs[0]["znacka"].ToString();
					}
				}
			}
			return "";
		}

		//podmínka ve stylu like nebo =
		private string prevedID_Ex(DataSet ds, string tabulka, string sloupec_tabulky, object kod, string podminka)
		{
			// When podminka ends with "=", the condition is ignored and only the key is matched.
			// Otherwise it is joined with AND; for example, kod 5 and "typ = 1" give "kod = 5 AND
			// typ = 1". The matched row is marked for export, and its sloupec_tabulky value is
			// returned.
			if (kod is int || kod is byte)
			{
				DataRow[] drs = null;
				if (podminka.EndsWith("="))
				{
					drs = ds.Tables[tabulka].Select("kod = " + kod.ToString());
				}
				else
				{
					drs = ds.Tables[tabulka].Select(String.Format("kod = {0} AND {1}", kod, podminka));
				}
				if (drs.Length != 0)
				{
					drs[0]["exportovat"] = 1;
					return drs[0][sloupec_tabulky].ToString();
				}
			}
			return "";
		}

		private object typ_pkv_dle_ID(DataSet ds,object kod)
		{
			// Returns the typ_pkv value of the matching row as it is stored, or DBNull when no row
			// matches. The caller relies on that DBNull to leave the supplier empty.
			DataRow[] drs = ds.Tables["C_KV_TYPY"].Select("kod =" + kod.ToString());
			if (drs.Length != 0)
			{
				return drs[0]["typ_pkv"];
			}
			else
				return DBNull.Value;
		}




		#endregion
	}
}
