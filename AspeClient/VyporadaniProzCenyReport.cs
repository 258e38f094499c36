/*
 * Prepares the data for the provisional price settlement printout. The settings control lists
 * partners linked to protocols of the enclosing variant, either suppliers or investors depending
 * on the company role. VytvorDataSet sends the selected variant or protocol key plus six settings
 * values to ModulASPESpravce.Tisk and sets hierarchy flags on the Objekty rows. It then adds a
 * blank placeholder partner and points each ZP row's header, footer and ordering-party references
 * at it or at real partners, collecting those partners in zhotovitel_hlavicka and zhotovitel_pata.
 * Finally it adds the settings and the common header data.
 */
using System;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeSdilene;
using CrystalDecisions.CrystalReports.Engine;
using AspeClient;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeSdilene.Enums;
using System.Data;

namespace AspeClient
{
	internal class VyporadaniProzCenyReport : ReportBase
	{
		public VyporadaniProzCenyReport(string cislo, IPrvek vstPrvek):base()
		{
			this.Jmeno= TISK_TYP_SESTAVY.VYPOR_PROZATIMNI_CENY;
			this.prvekVlastnost=vstPrvek;
			this.CisloSestavy=cislo;
		}
		
		// ===========================================================
		public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
		{
			get
			{
				if(_zalozka==null)
				{
					// kod varianty
					IPrvek curPrvek=this.prvekVlastnost;
					// Climbs to the variant; its KodRStrom is read through IRstrom, so the variant
					// must also implement that interface.
					while(!(curPrvek is IVarianta))
						curPrvek = curPrvek.Parent;
					int kod_varianty = ((IRstrom)curPrvek).KodRStrom;

					DataSet dtDodavatele =null;
					// A general contractor gets the suppliers (k_dodavatel) of the variant's
					// protocols, and any other role gets the investors (k_investor). Both queries
					// return distinct partners sorted by znacka.
					if(RoleFirmy.TypFirmy()== TYP_FIRMY.GENERALNI_DODAVATEL)
						dtDodavatele = ((IVarianta)curPrvek).ProvedPrikazVracejiciData("SELECT distinct CP.kod, CP.znacka, CP.nazev" + 
							" FROM dbo.z_zjist_prot as ZP" + 
							" INNER JOIN c_partneri as CP ON (ZP.k_dodavatel = CP.kod) " + 
							" INNER JOIN r_strom as r ON (ZP.k_varianta=r.k_vety and k_typ_uzlu=11)" + 
							" WHERE r.kod=" + kod_varianty + " ORDER BY CP.znacka");
					else 
						dtDodavatele = ((IVarianta)curPrvek).ProvedPrikazVracejiciData("SELECT distinct CP.kod, CP.znacka, CP.nazev" + 
							" FROM dbo.z_zjist_prot as ZP" + 
							" INNER JOIN c_partneri as CP ON (ZP.k_investor = CP.kod) " + 
							" INNER JOIN r_strom as r ON (ZP.k_varianta=r.k_vety and k_typ_uzlu=11)" + 
							" WHERE r.kod=" + kod_varianty + " ORDER BY CP.znacka");

					_zalozka = new zalozkaParametry.ucVyporadaniProzCeny(this.prvekVlastnost, dtDodavatele);
				}
				return _zalozka;
			}
		}

		// ===========================================================
		public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
		{
			get
			{
				if(_report==null)
				{
					_report = new AspeClient.CR_cz.Modul_06_Cerpani.CR_VyporadaniProzCeny();
					JmenoDataSetu = "vyporadani_prozatimni_ceny";
				}
				return _report;
			}
		}
		
		// ===========================================================
		/// <summary>
		/// Vytvori a vrati dataset s tisknutymi daty
		/// </summary>
		public override DataSet VytvorDataSet()
		{
			DataSet dsTmp=null;
            object[] parmPrikaz = new object[8];
			// Only one of the first two slots is filled: slot 0 for a variant, otherwise slot 1,
			// where prvekVlastnost must be an IZjistovaciProtokol or the cast throws.
			if(this.prvekVlastnost is IVarianta)
                parmPrikaz[0] = ((IVarianta)this.prvekVlastnost).KodVety;
            else
                parmPrikaz[1] = ((IZjistovaciProtokol)this.prvekVlastnost).KodVety;


			// Without settings, slots 2 to 7 stay null.
			if(this.TabulkaNastaveni!=null)
			{
				parmPrikaz[2] = this.TabulkaNastaveni.Rows[0]["mesic"];
				parmPrikaz[3] = this.TabulkaNastaveni.Rows[0]["rok"];				
				parmPrikaz[4] = this.TabulkaNastaveni.Rows[0]["dodavatel"];
                parmPrikaz[5] = this.TabulkaNastaveni.Rows[0]["rezim_firmy"];
                parmPrikaz[6] = this.TabulkaNastaveni.Rows[0]["typ_dodavatele"];
                parmPrikaz[7] = this.TabulkaNastaveni.Rows[0]["typ_firmy"];
			}


			dsTmp = ModulASPESpravce.Tisk(Jmeno,parmPrikaz);

		    if(dsTmp != null)
			{
                // No protocol or no protocol items means there is nothing to print.
                if (dsTmp.Tables["ZP"].Rows.Count == 0 || dsTmp.Tables["PolozkyZP"].Rows.Count == 0)
                    return null;
				// u sestavy budu nastavovat priznak kod_celek != kod
				foreach (DataRow drO in dsTmp.Tables["Objekty"].Rows)
				{
					// ma_celek marks an object whose whole differs from itself, and ma_predch
					// marks one whose predecessor differs from both itself and its whole. Example:
					// kod 7, kod_celek 3 and kod_predch 3 give ma_celek true and ma_predch false.
					if (drO["kod_celek"] != System.DBNull.Value && (int)drO["kod"] != (int)drO["kod_celek"])
						drO["ma_celek"] = true;
					else
						drO["ma_celek"] = false;

					if (drO["kod_predch"] != System.DBNull.Value && (int)drO["kod"] != (int)drO["kod_predch"] && (int)drO["kod_celek"] != (int)drO["kod_predch"])
						drO["ma_predch"] = true;
					else
						drO["ma_predch"] = false;
				}

                // The placeholder partner gets one above the highest existing kod, so it cannot
                // share a kod with a real partner. Example: kods 4, 9 and 12 give 13, and an empty
                // table gives 1.
                int maxKod = 0;
                foreach (DataRow drI in dsTmp.Tables["Partneri"].Rows)
                {
                    if ((int)drI["kod"] > maxKod)
                        maxKod = (int)drI["kod"];
                }
                maxKod++;
                DataRow drNew = dsTmp.Tables["Partneri"].NewRow();
                drNew["kod"] = maxKod;
                dsTmp.Tables["Partneri"].Rows.Add(drNew);

                // The clones keep the Partneri columns so that whole partner rows can be copied
                // through ItemArray; the new names tell the two tables apart inside dsTmp.
                DataTable dt_zhotovitelH = dsTmp.Tables["Partneri"].Clone();
                DataTable dt_zhotovitelP = dsTmp.Tables["Partneri"].Clone();
                dt_zhotovitelH.TableName = "zhotovitel_hlavicka";
                dt_zhotovitelP.TableName = "zhotovitel_pata";

                DataRow[] drExist = null;
                DataRow drAdd = null;
                foreach (DataRow dr in dsTmp.Tables["ZP"].Rows)
                {
                    // tady musim vzdy nastavit nejakou hodnotu
                    // pokud bude bez hodnoty a v druhe tabulce se <> kod polozky...pada

                    object oZ_hlav = dr["k_zhotovitel_hlavcka"];
                    object oZ_pata = dr["k_zhotovitel_pata"];
                    object oObjed = dr["k_objednatel"];

                    drExist = null;

                    //if 'kdo dostane tisk hlavicky/paty' == ZJP (=0) nebo pokud nebyl vyselektovan zadny CP
                    if ((int)TabulkaNastaveni.Rows[0]["typ_dodavatele"] == 0 || oZ_hlav == System.DBNull.Value)
                    {
                        oZ_hlav = dr["k_zhotovitel_hlavcka"] = maxKod; //bude to jeden radek v 'Partneri'
                    }
                    //'zakontroluj jestli uz to v dt_zhotovitelH nemas a pak to pridej 
                    drExist = dt_zhotovitelH.Select(String.Format("kod = {0}", oZ_hlav));
                    if (drExist == null || drExist.Length == 0)
                    {
                        drExist = null;
                        drExist = dsTmp.Tables["Partneri"].Select(String.Format("kod = {0}", oZ_hlav));
                        if (drExist != null && drExist.Length != 0)
                        {
                            drAdd = dt_zhotovitelH.NewRow();
                            drAdd.ItemArray = drExist[0].ItemArray;
                            dt_zhotovitelH.Rows.Add(drAdd);
                        }
                    }

                    drExist = null;

                    //if 'kdo dostane tisk hlavicky/paty' == ZJP (=0) nebo pokud nebyl vyselektovan zadny CP
                    if ((int)TabulkaNastaveni.Rows[0]["typ_firmy"] == 0 || oZ_pata == System.DBNull.Value)
                    {
                        oZ_pata = dr["k_zhotovitel_pata"] = maxKod; //bude to jeden radek v 'Partneri'
                    }
                    //'zakontroluj jestli uz to v dt_zhotovitelP nemas a pak to pridej 
                    drExist = dt_zhotovitelP.Select(String.Format("kod = {0}", oZ_pata));
                    if (drExist == null || drExist.Length == 0)
                    {
                        drExist = null;
                        drExist = dsTmp.Tables["Partneri"].Select(String.Format("kod = {0}", oZ_pata));
                        if (drExist != null && drExist.Length != 0)
                        {
                            drAdd = dt_zhotovitelP.NewRow();
                            drAdd.ItemArray = drExist[0].ItemArray;
                            dt_zhotovitelP.Rows.Add(drAdd);
                        }
                    }

                    //neni zadny investor...je to 'priznak' (docasny) je to ZJPerP
                    if (oObjed == System.DBNull.Value)
                    {
                        dr["k_objednatel"] = maxKod;
                    }
                }
                dsTmp.Tables.Add(dt_zhotovitelH.Copy());
                dsTmp.Tables.Add(dt_zhotovitelP.Copy());
			}
            else
                return null;

            // Reached only when the protocol data had rows; the settings are copied because a
            // DataTable can belong to only one DataSet.
            dsTmp.Tables.Add(this.TabulkaNastaveni.Copy());

			// The common report header is merged into the result last.
			DataSet ds = ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.HLAVICKA_SESTAVY,null);
			dsTmp.Merge(ds);
			UpdateReportObjectsLocalization();
			return dsTmp;
		}
	}
}
