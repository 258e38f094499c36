/*
 * Rewrites the points (cas, fakturovano) of a curve stored in one of the r_vp_popis_krivky tables.
 * The constructor picks the table suffix from the price type (_var for CENA_VARIANTY, otherwise
 * _eta), adds _subd for SUBDODAVATEL, and resolves kodVazba, which is written into the link column
 * that vratVazbu names. UlozKVP and ZalozBodyZCiselniku both first call smazRelativniBody, which
 * removes only points with no absolute values, and then insert new rows. Rows that carry abs_cas
 * or abs_fakturovano survive a rewrite.
 */
using System;
using System.Globalization;
using System.Data;
using System.Data.SqlClient;

namespace AspeServer.Jadro
{
	public class EditorKVP : RemotingObject , Interface.IEditorKVP
	{
		private AspeSdilene.Enums.TypCeny_Varianta typCeny;
		private AspeSdilene.Enums.typUzluSubd typUzlu;
		private System.Globalization.NumberFormatInfo nfi;
		private int kodVazba;
		private string nazevTabulky = string.Empty;

		public EditorKVP(AspeSdilene.Enums.TypCeny_Varianta typCeny, AspeSdilene.Enums.typUzluSubd typUzlu, int kod, int k_dodavatel, int k_typ_pkv)
		{
			this.typCeny = typCeny;
			this.typUzlu = typUzlu;

			nfi = new NumberFormatInfo();
			nfi.NumberDecimalSeparator = ".";

			nazevTabulky = "r_vp_popis_krivky";
			nazevTabulky += typCeny == AspeSdilene.Enums.TypCeny_Varianta.CENA_VARIANTY ? "_var" : "_eta";
			kodVazba = -1;

			// For SUBDODAVATEL the link is a vp_zak_subd or vp_eta_subd row matched by kod,
			// k_typ_pkv and supplier, and k_dodavatel of 0 or less is matched as null. Example: an
			// etapa price with kod 7, k_typ_pkv 2 and k_dodavatel 0 queries vp_eta_subd with
			// k_etapa = 7, k_typ_pkv = 2 and k_dodavatel is null.
			if (typUzlu == AspeSdilene.Enums.typUzluSubd.SUBDODAVATEL)
			{
				nazevTabulky += "_subd";

				string sqlExe = "select kod from ";
				if (typCeny == AspeSdilene.Enums.TypCeny_Varianta.CENA_VARIANTY)
				{
					sqlExe += "vp_zak_subd where k_varianta = {0}";
				}
				else
				{
					sqlExe += "vp_eta_subd where k_etapa = {0}";
				}
				sqlExe += " and k_typ_pkv = {1} and ";
				sqlExe = string.Format(sqlExe, kod, k_typ_pkv);
				if (k_dodavatel > 0)
				{
					sqlExe += string.Format("k_dodavatel = {0}", k_dodavatel);
				}
				else
				{
					sqlExe += "k_dodavatel is null";
				}

				object oKod = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sqlExe);
				if (oKod is int)
				{
					kodVazba = (int)oKod;
				}
				else if (typCeny != AspeSdilene.Enums.TypCeny_Varianta.CENA_VARIANTY)
				{
					DataSet newEtaSubd = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("vp_eta_subd");
					newEtaSubd.Tables[0].Rows[0]["k_etapa"] = kod;
					newEtaSubd.Tables[0].Rows[0]["k_typ_pkv"] = k_typ_pkv;
					if (k_dodavatel > 0) newEtaSubd.Tables[0].Rows[0]["k_dodavatel"] = k_dodavatel;

					oKod = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(newEtaSubd.Tables[0], false);
					if ((oKod is int[]) && ((int[])oKod).Length > 0)
					{
						kodVazba = ((int[])oKod)[0];
					}
				}
			}
			else
			{
				kodVazba = kod;
			}
		}

		/// <summary>
		/// Copies cas and fakturovano from each input row and sets the link column. For curves
		/// other than SUBDODAVATEL it also sets typ_krivky: 0 for FINANCNI_KRIVKA and 1 otherwise.
		/// VytvorDefaultniVetu followed by Rows.Clear gives an empty table with the target schema.
		/// An empty input only deletes the old points.
		/// </summary>
		public void UlozKVP(DataSet dsData)
		{
			smazRelativniBody();

			DataSet newVP = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu(nazevTabulky);
			newVP.Tables[0].Rows.Clear();

			DataRow newRow;
			string vazba = vratVazbu();

			foreach (DataRow oldRow in dsData.Tables[0].Rows)
			{
				newRow = newVP.Tables[0].NewRow();
				newRow["cas"] = oldRow["cas"];
				newRow["fakturovano"] = oldRow["fakturovano"];
				newRow[vazba] = kodVazba;
				if (typUzlu != AspeSdilene.Enums.typUzluSubd.SUBDODAVATEL)
				{
					newRow["typ_krivky"] = typUzlu == AspeSdilene.Enums.typUzluSubd.FINANCNI_KRIVKA ? (int)0 : (int)1;
				}
				newVP.Tables[0].Rows.Add(newRow);
			}

			if (newVP.Tables[0].Rows.Count > 0)
			modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(newVP.Tables[0], true);
		}

		/// <summary>
		/// Copies template points of curve kod from c_vp_popis_krivek in order of cas and
		/// fakturovano, after deleting the relative points.
		/// </summary>
		public void ZalozBodyZCiselniku(int kod, System.DateTime dtTA, System.DateTime dtZahajeni, System.DateTime dtDokonceni, decimal cena)
		{
			string sqlExe;
			sqlExe = "select * from c_vp_popis_krivek where k_krivka = {0} order by cas, fakturovano";
			DataSet dsBodyVP = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(string.Format(sqlExe, kod));

			smazRelativniBody();

			string where_condition = vratVazbu() + " = " + kodVazba;
			if (typUzlu != AspeSdilene.Enums.typUzluSubd.SUBDODAVATEL)
			{
				where_condition += " and typ_krivky = " + (typUzlu == AspeSdilene.Enums.typUzluSubd.FINANCNI_KRIVKA ? (int)0 :(int)1);
			}

			sqlExe = "select max(abs_fakturovano) from {0} where abs_fakturovano is not null and ";
			sqlExe += where_condition;
			object ofaktMax = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sqlExe, nazevTabulky, kodVazba));
			// The largest abs_fakturovano already stored, expressed as a percentage of cena; it is
			// 0 when cena is 0 or when the query returns no decimal. Example: 250000 of 1000000
			// gives 25, so a template fakturovano of 10 is raised to 25.
			decimal factMax = (cena != 0) ? ((ofaktMax is decimal) ? (decimal)ofaktMax : 0) / cena * 100 : 0;

			DataSet newVP = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu(nazevTabulky);
			newVP.Tables[0].Rows.Clear();
		
			DataRow newRow;
			decimal cas;
			decimal fakt;
			TimeSpan ts = dtDokonceni - dtZahajeni;
			foreach (DataRow oldRow in dsBodyVP.Tables[0].Rows)
			{
				cas = Convert.ToDecimal(oldRow["cas"]);
				fakt = Convert.ToDecimal(oldRow["fakturovano"]);
				if (fakt < factMax) fakt = factMax;
				// A point is kept only if its date, start plus cas percent of the whole days
				// between start and completion, falls after dtTA. Example: with 100 days, cas 50
				// maps to start plus 50 days.
				if ((dtZahajeni.AddDays(Convert.ToDouble(ts.Days * (cas/100.0m)))) > dtTA)
				{
					newRow = newVP.Tables[0].NewRow();
					newRow["cas"] = cas;
					newRow["fakturovano"] = fakt;

					if (typUzlu == AspeSdilene.Enums.typUzluSubd.SUBDODAVATEL)
					{
						if (typCeny == AspeSdilene.Enums.TypCeny_Varianta.CENA_VARIANTY)
						{
							newRow["k_vp_zak_subd"] = kodVazba;
						}
						else
						{
							newRow["k_vp_eta_subd"] = kodVazba;
						}
					}
					else
					{
						if (typCeny == AspeSdilene.Enums.TypCeny_Varianta.CENA_VARIANTY)
						{
							newRow["k_varianta"] = kodVazba;
						}
						else
						{
							newRow["k_etapa"] = kodVazba;
						}
						newRow["typ_krivky"] = typUzlu == AspeSdilene.Enums.typUzluSubd.FINANCNI_KRIVKA ? (int)0 : (int)1;
					}

					newVP.Tables[0].Rows.Add(newRow);
				}
			}

			if (newVP.Tables[0].Rows.Count > 0)
			modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(newVP.Tables[0], true);
		}

		/// <summary>
		/// Deletes only rows where both abs_cas and abs_fakturovano are null, limited to this link
		/// and, for curves other than SUBDODAVATEL, to the same typ_krivky.
		/// </summary>
		private void smazRelativniBody()
		{
			string sqlExe;
			sqlExe = "delete from {0} where abs_cas is null and abs_fakturovano is null and ";
			string vazba = vratVazbu();
			sqlExe  += vazba + " = " + kodVazba;
			if (typUzlu != AspeSdilene.Enums.typUzluSubd.SUBDODAVATEL)
			{
				sqlExe += " and typ_krivky = " + (typUzlu == AspeSdilene.Enums.typUzluSubd.FINANCNI_KRIVKA ? (int)0 :(int)1);
			}
			modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz(string.Format(sqlExe, nazevTabulky, kodVazba), nazevTabulky);
		}

		/// <summary>
		/// Link column: k_vp_zak_subd or k_vp_eta_subd for SUBDODAVATEL, otherwise k_varianta or
		/// k_etapa, chosen by price type.
		/// </summary>
		private string vratVazbu()
		{
			string vazba = string.Empty;
			if (typUzlu == AspeSdilene.Enums.typUzluSubd.SUBDODAVATEL)
			{
				vazba = typCeny == AspeSdilene.Enums.TypCeny_Varianta.CENA_VARIANTY ? "k_vp_zak_subd" : "k_vp_eta_subd";
			}
			else
			{
				vazba = (typCeny == AspeSdilene.Enums.TypCeny_Varianta.CENA_VARIANTY ? "k_varianta" : "k_etapa");
			}
			return vazba;
		}
	}
}
