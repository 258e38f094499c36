/*
 * Two import steps that share A8_ds and other class state. The first resolves partner and stage
 * keys in the SR breakdown tables against code rows for the variant's SR, moves matched rows into
 * the zaloha tables, then drops the helper columns. The second reads invoice elements from XML,
 * adds f_faktury rows with negative codes, and links z_zjist_prot rows to them through htFA and
 * htFAV. Column removal runs only after every loop that reads those columns.
 */
#define PORTOVAN
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Runtime.Remoting;

using AspeSdilene;
using AspeServer.Jadro;
using System.Xml;
using System.Linq;
namespace AspeServer.Jadro
{
	public partial class ImportCteniXMLA8_v2
	{
		private void DoplnHodnotyPartneruAEtapDoSR()
		{
			// When k_sr_inv is not an int, such as DBNull, the whole step is skipped and every
			// table keeps its helper columns.
			if (A8_ds.Tables["r_zakazky_var"].Rows[0]["k_sr_inv"] is int)
			{
				DataSet d = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_sr_pol", new string[] { "kod", "k_typ_sr", "typ_vypoctu", "nepocitat_skutecnost" }, "k_sr=" + A8_ds.Tables["r_zakazky_var"].Rows[0]["k_sr_inv"]);
				foreach (DataRow r in A8_ds.Tables["r_sr_hodnoty_rozpis"].Rows)
				{
					// The trimmed partner key is looked up in sls.sl_partneri. When no partner is
					// found the value is DBNull, so the row is never copied.
					r["k_partner"] = _nullSafe(sls.sl_partneri[r["klic_partnera"].ToString().Trim()]);
					if (r["k_partner"] != DBNull.Value)
					{
						// Rows without a stage accept only typ_vypoctu 1, and the first matching
						// code's kod is used.
						DataRow[] rs = d.Tables[0].Select("typ_vypoctu = 1 and k_typ_sr=" + r["k_typ_sr"]);
						if (rs.Length > 0)
						{
							r["k_psr"] = rs[0]["kod"];
							A8_ds.Tables["r_sr_hodnoty_rozpis_zaloha"].ImportRow(r);
						}
					}
				}
				// Clearing after the copy leaves only matched rows, which now live in the zaloha
				// table.
				A8_ds.Tables["r_sr_hodnoty_rozpis"].Rows.Clear();

				foreach (DataRow r in A8_ds.Tables["r_sr_hodnoty_rozpis_eta"].Rows)
				{
					r["k_partner"] = _nullSafe(sls.sl_partneri[r["klic_partnera"].ToString().Trim()]);
					if (r["k_partner"] != DBNull.Value)
					{
						// Quotes are doubled so a key such as O'B stays a valid filter literal.
						// Stages are the tree nodes with k_typ_uzlu 12, matched by seq.
						DataRow[] r2 = A8_ds.Tables["r_strom"].Select("k_typ_uzlu = 12 and seq = '" + r["klic_etapy"].ToString().Trim().Replace("'", "''") + "'");
						if (r2.Length > 0)
						{
							r["k_etapa"] = r2[0]["k_vety"];
							// Stage rows also accept typ_vypoctu 0, but only when its
							// nepocitat_skutecnost equals the row's own flag.
							DataRow[] rs = d.Tables[0].Select("((typ_vypoctu = 1) or ((typ_vypoctu=0) and (nepocitat_skutecnost = " + r["nepocitat_skutecnost"] + "))) and k_typ_sr=" + r["k_typ_sr"]);
							if (rs.Length > 0)
							{
								r["k_psr"] = rs[0]["kod"];
								A8_ds.Tables["r_sr_hodnoty_rozpis_eta_zaloha"].ImportRow(r);
							}
						}
					}
				}
				A8_ds.Tables["r_sr_hodnoty_rozpis_eta"].Rows.Clear();

				// The copy lets the loop read the original rows while the live table is cleared
				// and refilled.
				DataTable table = A8_ds.Tables["r_sr_koef_inv"].Copy();
				A8_ds.Tables["r_sr_koef_inv"].Rows.Clear();
				foreach (DataRow r in table.Rows)
				{
					// Rows with typ_vety 1 are dropped when their stage is not found. All other
					// rows pass through unchanged.
					if (Convert.ToInt32(r["typ_vety"]) == 1)
					{
						DataRow[] r2 = A8_ds.Tables["r_strom"].Select("k_typ_uzlu = 12 and seq = '" + r["klic_etapy"].ToString().Trim().Replace("'", "''") + "'");
						if (r2.Length > 0)
						{
							r["k_vety"] = r2[0]["k_vety"];
							A8_ds.Tables["r_sr_koef_inv"].ImportRow(r);
						}
					}
					else
					{
						A8_ds.Tables["r_sr_koef_inv"].ImportRow(r);
					}
				}

				A8_ds.Tables["r_sr_hodnoty_rozpis"].Columns.Remove("klic_partnera");
				A8_ds.Tables["r_sr_hodnoty_rozpis"].Columns.Remove("nepocitat_skutecnost");
				A8_ds.Tables["r_sr_hodnoty_rozpis_eta"].Columns.Remove("klic_partnera");
				A8_ds.Tables["r_sr_hodnoty_rozpis_eta"].Columns.Remove("nepocitat_skutecnost");
				A8_ds.Tables["r_sr_hodnoty_rozpis_eta"].Columns.Remove("klic_etapy");
				A8_ds.Tables["r_sr_hodnoty_rozpis_eta"].Columns.Remove("k_typ_sr");
				A8_ds.Tables["r_sr_hodnoty_rozpis"].Columns.Remove("k_typ_sr");
				A8_ds.Tables["r_sr_koef_inv"].Columns.Remove("klic_etapy");
				A8_ds.Tables["r_sr_koef_inv"].Columns.Remove("k_psr");
			}
		}

		private object _importRealizaciPreread(XmlTextReader xRead)
		{
			int iRoot = xRead.Depth;
			string value = string.Empty;
			preRead = true;
			DataRow r = null;

			int iKodFaktury = 0;
			while (_nactiDalsi(xRead, iRoot))
			{
				// A stopped thread returns DBNull instead of -1.
				if (!threadBezi)
				{
					return System.DBNull.Value;
				}
				string name = xRead.Name;
				switch (name)
				{
					case "prenes_DPH":
						//	kód daňové klasifikace (obdobně jako v kapitole 5.6.18): pro vystavení 1 - běžná DPH, daňový doklad, na který se vztahuje oproti případu s kódem 2 vyšší nárok na odpočet DPH
						if (xRead.IsEmptyElement || BylDPH)
						{
							continue;
						}
						value = xRead.ReadString();
						if (value.Trim() == "1" || value.Trim() == "2")
						{
							BylDPH = true;
							r["prenes_DPH"] = value;
						}

						break;
					case "id_faktura":
						//	Identifikace záznamu pro realizaci předepsaných faktur
						NacitamOBD = false;
						if (xRead.IsEmptyElement)
						{
							continue;
						}
						value = xRead.ReadString();

						//Ulož fakturu
						iKodFaktury = checked(-(A8_ds.Tables["f_faktury"].Rows.Count + 1));
						r = A8_ds.Tables["f_faktury"].NewRow();

						A8_ds.Tables["f_faktury"].Rows.Add(r);
						r["kod"] = iKodFaktury;
						r["kod_novy"] = iKodFaktury;
						r["k_varianta"] = -1;
						r["zaloha"] = 0;
						r["znacka"] = value;
						r["zapocitatelne"] = true;
						r["prenes_DPH"] = 0;
						BylDPH = false;
						r["sleva_bez_valor"] = false;

						// Both tables are keyed by the end-trimmed invoice mark and hold lists of
						// z_zjist_prot codes to point at this invoice.
						if (htFA[value.TrimEnd()] != null)
						{
							foreach (object o in ((ArrayList)htFA[value.TrimEnd()]))
							{
								foreach (DataRow z in A8_ds.Tables["z_zjist_prot"].Select("kod =" + o.ToString()))
								{
									z["k_faktura"] = iKodFaktury;
								}
							}
						}
						if (htFAV[value.TrimEnd()] != null)
						{
							foreach (object o in ((ArrayList)htFAV[value.TrimEnd()]))
							{
							
								foreach (DataRow z in A8_ds.Tables["z_zjist_prot"].Select("kod =" + o.ToString()))
								{
									z["k_faktura"] = iKodFaktury;
								}
							}
						}
						break;
				}
			}

			return -1;
		}
	}
}
