using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using AspeShared;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Převzetí údajů položky rozpočtu z datové základny (DZ): údaje (název, MJ, typ PKV, jazyk), ceny
	/// (typ ceny, jednotkové ceny, rozpis cen PKV) a rozpad agregace (PrevzetiRozpadu). Data položky DZ
	/// dává VratPrislusneUdajeDZ (usp_DataPolozkyDZProPR), z archivu modul rozpočtu archivu.
	/// </summary>
	public partial class PolozkaRozpoctu
	{
		/// <summary>
		/// Převezme do dest_ds (údaje položky z VratVlastnostiProUdaje) údaje vybrané položky DZ.
		/// ParovaniPKV páruje typy PKV z DZ na typy varianty (null = beze změny), zArchivu čte DZ z archivu.
		/// Vrací text protokolu (prázdný, když není co hlásit).
		/// </summary>
		public string PrevezmiPrislusneUdajeZDZ(ref DataSet dest_ds, int vybranaPolozkaDZ, int vybranaDZ, TYP_UZLU vybranyTypPolozkyDZ, int kodCU, bool _vzitRozpad, bool _vzitCeny, bool _vzitUdaje, bool DotahnoutVykon, out bool vynut_zmenu_typu, Hashtable ParovaniPKV, bool zArchivu)
		{
			return PrevezmiUdajeZDZ(ref dest_ds, vybranaPolozkaDZ, vybranaDZ, vybranyTypPolozkyDZ, kodCU, _vzitRozpad, _vzitCeny, _vzitUdaje,
				DotahnoutVykon, out vynut_zmenu_typu, ParovaniPKV, zArchivu, Common_enum.Prebirani_S_Kalkulacemi.Prebirat, true);
		}

		/// <summary>
		/// Převzetí při přeceňování podle DZ: bere ceny a podle voleb kalkulaci (rozpad). Položka s fixní
		/// cenou se podle prebirani_Polozek_SFixCenou přecení, ponechá si cenu, nebo se vůbec neoceňuje;
		/// položka bez kalkulace dostane rozpad jen s u_pr_bez_dotahnout; položka DZ s fixní cenou se
		/// přebírá jen s DotahnoutFIXzDZ.
		/// </summary>
		public string PrevezmiPrislusneUdajeZDZ(ref DataSet dest_ds, int vybranaPolozkaDZ, int vybranaDZ, TYP_UZLU vybranyTypPolozkyDZ, int kodCU, Common_enum.Prebirani_S_Kalkulacemi prebirani_s_kalkulacemi, Common_enum.Prebirani_Polozek_SFixCenou prebirani_Polozek_SFixCenou, bool u_pr_bez_dotahnout, bool DotahnoutFIXzDZ, bool zArchivu, bool DotahnoutVykon, out bool vynut_zmenu_typu)
		{
			vynut_zmenu_typu = false;
			DataRow cil = dest_ds.Tables["r_polozky"].Rows[0];

			bool vzitCeny = true;
			if (cil.Table.Columns.Contains("fix_cena") && object.Equals(cil["fix_cena"], true))
			{
				if (prebirani_Polozek_SFixCenou == Common_enum.Prebirani_Polozek_SFixCenou.Neoceňovat)
				{
					return "\r\n Položka má fixní cenu, neoceňuje se.";
				}
				vzitCeny = prebirani_Polozek_SFixCenou == Common_enum.Prebirani_Polozek_SFixCenou.S_preberanim_FC;
			}

			bool maKalkulaci = false;
			if (dest_ds.Tables.Contains("r_polozky_kalk"))
			{
				foreach (DataRow dr in dest_ds.Tables["r_polozky_kalk"].Rows)
				{
					if (dr.RowState != DataRowState.Deleted)
					{
						maKalkulaci = true;
						break;
					}
				}
			}
			bool vzitRozpad;
			switch (prebirani_s_kalkulacemi)
			{
				case Common_enum.Prebirani_S_Kalkulacemi.Prebirat:
					vzitRozpad = true;
					break;
				case Common_enum.Prebirani_S_Kalkulacemi.Jen_pokud_jsou_v_nke_kalkulace:
					vzitRozpad = maKalkulaci;
					break;
				case Common_enum.Prebirani_S_Kalkulacemi.Jen_pokud_nejsou_v_nke_kalkulace:
					vzitRozpad = !maKalkulaci;
					break;
				default:
					vzitRozpad = false;
					break;
			}
			if (!maKalkulaci && !u_pr_bez_dotahnout)
			{
				vzitRozpad = false;
			}

			return PrevezmiUdajeZDZ(ref dest_ds, vybranaPolozkaDZ, vybranaDZ, vybranyTypPolozkyDZ, kodCU, vzitRozpad, vzitCeny, false,
				DotahnoutVykon, out vynut_zmenu_typu, null, zArchivu, prebirani_s_kalkulacemi, DotahnoutFIXzDZ);
		}

		/// <summary>
		/// Údaje položky se značkou znackavDZ v datové základně se značkou DZ (kořen d_str_dz) jako text
		/// pro uživatele (značka, název, ceny za MJ); prázdný text, když tam položka není.
		/// </summary>
		public string ZjistiUdajePRvDZ(string znackavDZ, string DZ, TYP_UZLU tu)
		{
			object kodDZ = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
				"select top 1 kod from d_str_dz where k_predch is null and rtrim(znacka) = @dz",
				new SqlParameter[] { new SqlParameter("@dz", (DZ ?? string.Empty).Trim()) });
			if (!(kodDZ is int))
			{
				return "";
			}

			string tabulka = JmenoTabulkyDZ(tu);
			string[] tabulky = tabulka != null ? new string[] { tabulka } : new string[] { "d_agregace", "d_hmoty", "d_profese", "d_stroje", "d_ostatni" };
			foreach (string t in tabulky)
			{
				DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
					"select top 1 t.*, m.znacka as mj_znacka from " + t + " t left join c_mj m on m.kod = t.k_mj where t.k_dz = @k_dz and rtrim(t.znacka) = @znacka",
					new SqlParameter[] { new SqlParameter("@k_dz", (int)kodDZ), new SqlParameter("@znacka", (znackavDZ ?? string.Empty).Trim()) });
				if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				{
					return PopisPolozkyDZ(ds.Tables[0].Rows[0]);
				}
			}
			return "";
		}

		/// <summary>Text údajů jedné věty položky DZ: značka a název, jednotková (jc) a nákladová (pc) cena za MJ.</summary>
		internal static string PopisPolozkyDZ(DataRow dr)
		{
			StringBuilder sb = new StringBuilder();
			string mj = dr.Table.Columns.Contains("mj_znacka") && dr["mj_znacka"] != DBNull.Value ? " / " + dr["mj_znacka"].ToString().Trim() : "";
			sb.Append(Convert.ToString(dr["znacka"]).Trim());
			if (dr.Table.Columns.Contains("nazev") && dr["nazev"] != DBNull.Value)
			{
				sb.Append(" - " + dr["nazev"].ToString().Trim());
			}
			if (dr.Table.Columns.Contains("jc") && dr["jc"] != DBNull.Value)
			{
				sb.Append("\r\nJednotková cena: " + Convert.ToDecimal(dr["jc"]).ToString("N2") + mj);
			}
			if (dr.Table.Columns.Contains("pc") && dr["pc"] != DBNull.Value)
			{
				sb.Append("\r\nNákladová cena: " + Convert.ToDecimal(dr["pc"]).ToString("N2") + mj);
			}
			return sb.ToString();
		}

		/// <summary>Tabulka položek DZ pro typ uzlu (jeho různá jména v TYP_UZLU), null když ho nelze určit.</summary>
		string JmenoTabulkyDZ(TYP_UZLU tu)
		{
			return _jmenoTabulkyPodleTypuCiselniku(tu) ?? modulRozpocet._jmenoTabulkyPodleTypuCiselniku(tu);
		}

		/// <summary>
		/// Vlastní převzetí. fixZDZ false: položka DZ s fixní cenou se nepřebírá. psk se předává převzetí rozpadu.
		/// </summary>
		string PrevezmiUdajeZDZ(ref DataSet dest_ds, int vybranaPolozkaDZ, int vybranaDZ, TYP_UZLU vybranyTypPolozkyDZ, int kodCU, bool vzitRozpad, bool vzitCeny, bool vzitUdaje, bool DotahnoutVykon, out bool vynut_zmenu_typu, Hashtable ParovaniPKV, bool zArchivu, Common_enum.Prebirani_S_Kalkulacemi psk, bool fixZDZ)
		{
			vynut_zmenu_typu = false;
			StringBuilder sb = new StringBuilder();

			DataSet dsDZ = NactiPrislusneUdajeDZ(vybranaPolozkaDZ, vybranaDZ, vybranyTypPolozkyDZ, kodCU, zArchivu);
			if (dsDZ == null || dsDZ.Tables.Count == 0 || dsDZ.Tables[0].Rows.Count == 0)
			{
				return "\r\n " + StringResource.LoadStringCLI("strPolozkaNenalezenavDZ");
			}
			DataRow zdroj = dsDZ.Tables[0].Rows[0];
			DataRow cil = dest_ds.Tables["r_polozky"].Rows[0];

			if (!fixZDZ && zdroj.Table.Columns.Contains("fix_cena") && object.Equals(zdroj["fix_cena"], true))
			{
				return "\r\n Položka má v DZ fixní cenu, nepřebírá se.";
			}

			#region údaje
			if (vzitUdaje)
			{
				foreach (string sloupec in new string[] { "nazev", "popis", "specifikace", "varianta", "k_kategorie", "typ_sazby", "jhm1", "jhm2", "prebirat_vykon", "k_typ_sr", "k_typ_sr_ps", "fix_cena" })
				{
					PrevezmiSloupec(cil, zdroj, sloupec);
				}
				if (cil.Table.Columns.Contains("k_mj") && zdroj.Table.Columns.Contains("k_mj"))
				{
					cil["k_mj"] = zArchivu ? KodZArchivu("c_mj", zdroj["k_mj"]) : zdroj["k_mj"];
				}
				if (cil.Table.Columns.Contains("k_typ_pkv") && zdroj.Table.Columns.Contains("k_typ_pkv"))
				{
					cil["k_typ_pkv"] = ParujPKV(zArchivu ? KodZArchivu("c_kv_typy", zdroj["k_typ_pkv"]) : zdroj["k_typ_pkv"], ParovaniPKV);
				}

				// název a popis v druhém jazyce varianty z tabulky jazyků položky DZ
				DataTable dtJazyky = null;
				foreach (DataTable dt in dsDZ.Tables)
				{
					if (dt.Columns.Contains("k_jazyk") && dt.Columns.Contains("nazev"))
					{
						dtJazyky = dt;
						break;
					}
				}
				if (dtJazyky != null)
				{
					int kodJ2 = PrislusnaVarianta.KodJ2;
					if (cil.Table.Columns.Contains("nazev_jazyk"))
						cil["nazev_jazyk"] = PoleZJazykuVybranePolozky(dtJazyky, kodJ2, "nazev", true);
					if (cil.Table.Columns.Contains("popis_jazyk") && dtJazyky.Columns.Contains("popis"))
						cil["popis_jazyk"] = PoleZJazykuVybranePolozky(dtJazyky, kodJ2, "popis", true);
				}

				if (cil.Table.Columns.Contains("dz"))
				{
					if (zArchivu) SdileneObjekty.IsArchiv = true;
					try
					{
						object znackaDZ = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
							"select znacka from d_str_dz where kod = @kod", new SqlParameter[] { new SqlParameter("@kod", vybranaDZ) });
						cil["dz"] = znackaDZ == null ? DBNull.Value : znackaDZ;
					}
					finally
					{
						if (zArchivu) SdileneObjekty.IsArchiv = false;
					}
				}
			}
			if (vzitUdaje || DotahnoutVykon)
			{
				PrevezmiSloupec(cil, zdroj, "produktivita");
			}
			#endregion

			#region ceny
			object novyTypCeny = zdroj.Table.Columns.Contains("typ_ceny") ? zdroj["typ_ceny"] : DBNull.Value;
			if (vzitCeny)
			{
				if (novyTypCeny is byte && cil.Table.Columns.Contains("typ_ceny") && !object.Equals(cil["typ_ceny"], novyTypCeny))
				{
					TypCeny_PR staryTyp = cil["typ_ceny"] is byte ? (TypCeny_PR)(byte)cil["typ_ceny"] : TypCeny_PR.Naklad;
					ZmenaTypuCenyPR(dest_ds, staryTyp, (TypCeny_PR)(byte)novyTypCeny);
					cil["typ_ceny"] = novyTypCeny;
					vynut_zmenu_typu = true;
				}

				object jc = zdroj.Table.Columns.Contains("jc") ? zdroj["jc"] : zdroj.Table.Columns.Contains("joc") ? zdroj["joc"] : null;
				object nc = zdroj.Table.Columns.Contains("pc") ? zdroj["pc"] : zdroj.Table.Columns.Contains("jnc") ? zdroj["jnc"] : null;
				if (jc != null && cil.Table.Columns.Contains("joc"))
					cil["joc"] = jc;
				if (nc != null && cil.Table.Columns.Contains("jnc"))
					cil["jnc"] = nc;
				// vlastní (první) věta r_polozky_subd nese jednotkovou cenu nákladu položky
				DataRow subd = PrvniPlatnaVeta(dest_ds, "r_polozky_subd");
				object cenaNakladu = nc != null && nc != DBNull.Value ? nc : jc;
				if (subd != null && cenaNakladu != null && cenaNakladu != DBNull.Value && subd.Table.Columns.Contains("jc"))
					subd["jc"] = cenaNakladu;

				if (object.Equals(novyTypCeny, (byte)TypCeny_PR.CenyPKV) && dsDZ.Tables.Contains("d_kv_hodnoty") && dest_ds.Tables.Contains("r_kv_hodnoty"))
				{
					PrevezmiHodnotyPKV(dest_ds.Tables["r_kv_hodnoty"], dsDZ.Tables["d_kv_hodnoty"], vybranaPolozkaDZ, cil["kod"], ParovaniPKV, zArchivu);
				}
			}
			#endregion

			#region rozpad agregace
			if (vzitRozpad && dsDZ.Tables.Contains("d_agregace_kalk") && dest_ds.Tables.Contains("r_polozky_kalk")
				&& (novyTypCeny == DBNull.Value || object.Equals(novyTypCeny, (byte)TypCeny_PR.RozpadNaPotreby)))
			{
				DataTable dtKalk = dsDZ.Tables["d_agregace_kalk"];
				// jen přímé potřeby agregace, vnořené agregace rozvine PrevzetiRozpadu sám
				DataTable dtHorni = dtKalk.Clone();
				DataRow[] horni = dtKalk.Columns.Contains("k_agregace") ? dtKalk.Select("k_agregace = " + vybranaPolozkaDZ) : dtKalk.Select();
				foreach (DataRow dr in horni)
				{
					dtHorni.ImportRow(dr);
				}
				DataRow subd = PrvniPlatnaVeta(dest_ds, "r_polozky_subd");
				object oMnozstvi = subd != null && subd.Table.Columns.Contains("mnozstvi") ? subd["mnozstvi"]
					: cil.Table.Columns.Contains("mnozstvi") ? cil["mnozstvi"] : DBNull.Value;
				decimal mnozstvi = oMnozstvi == DBNull.Value ? 0m : Convert.ToDecimal(oMnozstvi);
				PrevzetiRozpadu prevzeti = new PrevzetiRozpadu(this, dest_ds.Tables["r_polozky_kalk"], mnozstvi, psk, ParovaniPKV, sb);
				prevzeti.VlozPKVVRamciAgregace(dtHorni, NegativeTonull(kodCU), zArchivu);
			}
			#endregion

			// typ PKV, který vzorec varianty nepoužívá (bez párování se jen ohlásí)
			if (ParovaniPKV == null && cil.Table.Columns.Contains("k_typ_pkv") && cil["k_typ_pkv"] != DBNull.Value
				&& !PrislusnaVarianta.KalkVzorec.PouzitePKVTyp0().ContainsValue(cil["k_typ_pkv"]))
			{
				sb.Append("\r\n Typ PKV " + ZnackaPKVDleKPKV(cil["k_typ_pkv"]) + " není v kalkulačním vzorci varianty.");
			}
			return sb.ToString();
		}

		/// <summary>Data položky DZ; z archivu je čte modul rozpočtu archivu s jazykem varianty zjištěným předem.</summary>
		DataSet NactiPrislusneUdajeDZ(int vybranaPolozkaDZ, int vybranaDZ, TYP_UZLU vybranyTypPolozkyDZ, int kodCU, bool zArchivu)
		{
			if (!zArchivu)
			{
				return VratPrislusneUdajeDZ(vybranaPolozkaDZ, vybranaDZ, vybranyTypPolozkyDZ, kodCU);
			}
			int kodJ2 = PrislusnaVarianta.KodJ2;
			ImodulRozpocet modul = modulAspeServer.modulAspeSpravce.VratModulRozpocet();
			SdileneObjekty.IsArchiv = true;
			try
			{
				return modul.VratPrislusneUdajeDZ(vybranaPolozkaDZ, vybranaDZ, vybranyTypPolozkyDZ, kodCU, kodJ2);
			}
			finally
			{
				SdileneObjekty.IsArchiv = false;
				modulAspeServer.modulAspeSpravce.UvolniModulRozpocet();
			}
		}

		/// <summary>Rozpis cen PKV agregace (d_kv_hodnoty) do r_kv_hodnoty položky; typy se párují, stejné typy se sčítají.</summary>
		void PrevezmiHodnotyPKV(DataTable r_kv_hodnoty, DataTable d_kv_hodnoty, int kodAgregace, object kodPolozky, Hashtable ParovaniPKV, bool zArchivu)
		{
			DataRow[] zdroje = d_kv_hodnoty.Columns.Contains("k_agregace") ? d_kv_hodnoty.Select("k_agregace = " + kodAgregace) : d_kv_hodnoty.Select();
			for (int i = r_kv_hodnoty.Rows.Count - 1; i >= 0; i--)
			{
				if (r_kv_hodnoty.Rows[i].RowState != DataRowState.Deleted)
				{
					r_kv_hodnoty.Rows[i].Delete();
				}
			}
			foreach (DataRow dr in zdroje)
			{
				object k_typ_pkv = ParujPKV(zArchivu ? KodZArchivu("c_kv_typy", dr["k_typ_pkv"]) : dr["k_typ_pkv"], ParovaniPKV);
				if (k_typ_pkv == DBNull.Value)
				{
					continue;
				}
				DataRow existujici = null;
				foreach (DataRow r in r_kv_hodnoty.Rows)
				{
					if (r.RowState != DataRowState.Deleted && object.Equals(r["k_typ_pkv"], k_typ_pkv))
					{
						existujici = r;
						break;
					}
				}
				if (existujici != null)
				{
					existujici["jc"] = (existujici["jc"] == DBNull.Value ? 0m : Convert.ToDecimal(existujici["jc"])) + (dr["jc"] == DBNull.Value ? 0m : Convert.ToDecimal(dr["jc"]));
					continue;
				}
				DataRow nova = r_kv_hodnoty.NewRow();
				if (r_kv_hodnoty.Columns.Contains("k_polozka"))
					nova["k_polozka"] = kodPolozky;
				nova["k_typ_pkv"] = k_typ_pkv;
				nova["jc"] = dr["jc"];
				r_kv_hodnoty.Rows.Add(nova);
			}
		}

		/// <summary>Typ PKV podle párování (klíč typ z DZ, hodnota typ varianty nebo null = bez typu).</summary>
		internal static object ParujPKV(object k_typ_pkv, Hashtable ParovaniPKV)
		{
			if (ParovaniPKV != null && k_typ_pkv != null && k_typ_pkv != DBNull.Value && ParovaniPKV.ContainsKey(k_typ_pkv))
			{
				object parovany = ParovaniPKV[k_typ_pkv];
				return parovany ?? DBNull.Value;
			}
			return k_typ_pkv ?? DBNull.Value;
		}

		/// <summary>Kód archivní věty číselníku převedený přes značku na kód v aktuální databázi (DBNull, když tam není).</summary>
		object KodZArchivu(string tabulka, object kod)
		{
			if (!(kod is int))
			{
				return DBNull.Value;
			}
			object znacka;
			SdileneObjekty.IsArchiv = true;
			try
			{
				znacka = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
					"select znacka from " + tabulka + " where kod = @kod", new SqlParameter[] { new SqlParameter("@kod", (int)kod) });
			}
			finally
			{
				SdileneObjekty.IsArchiv = false;
			}
			if (znacka == null || znacka == DBNull.Value)
			{
				return DBNull.Value;
			}
			object novy = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(
				"select kod from " + tabulka + " where znacka = @znacka", new SqlParameter[] { new SqlParameter("@znacka", znacka) });
			return novy is int ? novy : DBNull.Value;
		}

		static void PrevezmiSloupec(DataRow cil, DataRow zdroj, string sloupec)
		{
			if (cil.Table.Columns.Contains(sloupec) && zdroj.Table.Columns.Contains(sloupec) && !cil.Table.Columns[sloupec].ReadOnly)
			{
				cil[sloupec] = zdroj[sloupec];
			}
		}

		static DataRow PrvniPlatnaVeta(DataSet ds, string tabulka)
		{
			if (!ds.Tables.Contains(tabulka))
			{
				return null;
			}
			foreach (DataRow dr in ds.Tables[tabulka].Rows)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					return dr;
				}
			}
			return null;
		}
	}
}
