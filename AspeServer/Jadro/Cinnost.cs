/*
 * Represents one activity row of p_cinnosti and answers queries about it through stored procedures
 * run by the shared table service. Parent reads k_predchudce and k_varianta to climb the tree, and
 * VratVariantu repeats Parent until it reaches a variant, whose KodVety SeznamCinnosti needs.
 * DoplnCeny copies activity prices into a caller's DataSet.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Remoting;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
namespace AspeServer.Jadro
{
	public class Cinnost : AspeServer.Jadro.Base, AspeServer.Interface.ICinnost
	{
		private const string TAB = "p_cinnosti";

		private Cinnost(int kod_cinnosti) : base(kod_cinnosti,TAB,TYP_UZLU.CINNOST)
		{
		}

		public static Cinnost Create(int kod_cinnosti)
		{
			return new Cinnost(kod_cinnosti);
		}

		public override AspeServer.Interface.IPrvek Parent
		{
			get
			{
				DataSet ds = VratVlastnosti(new string[2]{"k_predchudce","k_varianta"});
				// A null predecessor means the activity sits directly under its variant, so the
				// variant is returned; otherwise the parent is the preceding activity.
				if(ds.Tables[0].Rows[0]["k_predchudce"] == System.DBNull.Value)
					return AspeVratInterface.VratIPrvek(TYP_UZLU.VARIANTA,(int)ds.Tables[0].Rows[0]["k_varianta"]);
				else
					return AspeVratInterface.VratIPrvek(TYP_UZLU.CINNOST,(int)ds.Tables[0].Rows[0]["k_predchudce"]);
			}
		}
	
		public int[] VratKodyUseku()
		{
			// Stays null when the procedure yields no rows, so callers get null rather than an
			// empty array.
			int[] pole = null;
			ArrayList seznam = new ArrayList();
			SqlParameter[] parList;
			parList = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SeznamKoduUseku");
			parList[0].Value = this.Kod;			
			
			using (SqlDataReader reader = modulAspeServer.modulAspeSpravce.AspeTabulky.
					ProvedProceduruVracejiciReader("usp_SeznamKoduUseku", parList))
			{
			while(reader.Read())
				seznam.Add(reader.GetInt32(0));	
			}
			
			if(seznam.Count > 0)
			{
				pole = new int[seznam.Count];
				seznam.CopyTo(pole);
				seznam.Clear();
			}
			return pole;
		}
		
		private AspeServer.Interface.IVarianta VratVariantu()
		{
			// Climbs through Parent until an IVarianta is met; reaching a null parent ends the
			// walk with null.
			AspeServer.Interface.IPrvek obj = this.Parent;
			while(true)
			{
				if(obj == null)
				return null;

				if(obj is IVarianta)
					return (obj as IVarianta);
				
				obj = obj.Parent;
			}
		}

		public DataSet SeznamCinnosti()
		{
			SqlParameter[] parList;
			parList = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_seznamCinnosti");
			// The first parameter takes the enclosing variant's KodVety, the second this
			// activity's own key.
			parList[0].Value = ((AspeServer.Interface.IRstrom)VratVariantu()).KodVety;
			parList[1].Value = this.Kod;
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(
				"usp_SeznamCinnosti",parList);
		}

		public DataSet SeznamPolozekKalkulace()
		{
			SqlParameter[] parList;
			parList = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_SeznamPolozekHgm");
			parList[0].Value = this.Kod;
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(
				"usp_SeznamPolozekHgm",parList);
		}
	

		public int PocetNasledniku
		{
			get
			{
				SqlParameter[] parList;
				parList = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_PocetPodcinnosti");
				parList[0].Value = this.Kod;
				return (int)modulAspeServer.modulAspeSpravce.AspeTabulky.
					ProvedProceduruVracejiciHodnotu("usp_PocetPodcinnosti",parList);
			}
		}

		[AspeSdilene.ModifyAttribute("PS","25.1.2005", AspeSdilene.TypUpravy.Spec ,Popis="fce: DataSet DoplnCeny(DataSet ds);")]
		public DataSet DoplnCeny(DataSet ds)
		{
			SqlParameter[] parList;

			string col = "POL" ;

			// Reads kod back from the activity's own row, which by the filter in Base equals Kod.
			int kod_cin = (int)VratVlastnosti(new string[]{"kod"}).Tables[0].Rows[0]["kod"];
			

			string sp = "usp_limcinn";
			parList = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sp);
			parList[0].Value = kod_cin;
			

			// Only the second result table of usp_limcinn is read; each of its rows supplies a
			// k_typ_pkv and a price.
			foreach(DataRow r in modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sp,parList).Tables[1].Rows)
			{
				DataRow[] rs = ds.Tables[col].Select("k_typ_pkv =" + r["k_typ_pkv"]);

				// Only the first POL row with a matching k_typ_pkv gets the price; unmatched rows
				// keep their values.
				if(rs.Length > 0)
				{
					rs[0]["CENA"] = r["cena"];
				}
			}
			// AcceptChanges marks the copied prices as original values, so the returned DataSet
			// reports no pending changes.
			ds.AcceptChanges();
			return ds;
		}
	}
}
