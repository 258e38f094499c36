/*
 * Prepares the dataset and Crystal report for a change-attachment printout. The first row of the
 * TabulkaNastaveni settings table drives everything: its Typ_sestavy picks the report class and
 * the number suffix, and its kody_zmen and TiskPodrobnosti values shape the server query and the
 * detail flags. VytvorDataSet asks the server for the raw tables, then builds per-addendum
 * summaries of item groups and complaint items for the report to bind to. Report is created lazily
 * and kept until ClearReport drops it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using AspeServer.Interface;
using System.Collections;

namespace AspeClient
{
	internal class ChangeAttachmentReport:ReportBase
	{
		private int KodZmeny = -1;

		private string _cisloSestavy = "";
		
		/// <summary>
		/// Sets the change code that is handed on to the settings tab; the other constructor uses
		/// -1 instead.
		/// </summary>
		public ChangeAttachmentReport(string cislo,IPrvek vstPrvek,int _kodZmeny)
		{
			this.Jmeno = TISK_TYP_SESTAVY.ReportyTest;//166
			prvekVlastnost = vstPrvek;
			CisloSestavy = cislo;
			this.KodZmeny = _kodZmeny;
		}

		public ChangeAttachmentReport(string cislo,IPrvek vstPrvek)
		{
			this.Jmeno = TISK_TYP_SESTAVY.ReportyTest;//166
			prvekVlastnost = vstPrvek;
			CisloSestavy = cislo;
			this.KodZmeny = -1;
		}
		/// <summary>
		/// Dropping the cached report makes the next Report read choose the class again from the
		/// current Typ_sestavy.
		/// </summary>
		public void ClearReport()
		{
			if (_report != null)
			{
				_report = null;
			}
		}
		public override Control ZalozkaNastaveniSestavy
		{
			get{
				// A new settings control is built on every read, bound to the element and to
				// KodZmeny.
				_zalozka = new zalozkaParametry.Modul_18_ZBV.ucTiskSZPriloha1(prvekVlastnost,this.KodZmeny);
				return _zalozka;}
		}
		public override ReportClass Report
		{
			get{
				if(_report == null)
				{
				// Row 0 of TabulkaNastaveni must exist at this point. Type 1 selects the
				// change-sheet report with dataset name "prilohaSZ1", and any other value falls
				// back to the empty report.
				int TypSestavy = (int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"];
				switch (TypSestavy)
				{
					case 1:
						_report = new CR_cz.Modul_03_Stavba.CR_SZZmenovyList();
						JmenoDataSetu = "prilohaSZ1";
						break;

					default:
						_report = new CR_cz.CR_Prazdny();
						JmenoDataSetu = "xxxx";
						break;
				}
				}
				return _report;
			}
		}

		public override string CisloSestavy
		{
			get
			{
				// Appends the report type to the stored number, so "3.9" with Typ_sestavy 1 reads
				// back as "3.9.1".
				return _cisloSestavy + '.' + this.TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString();
			}
			set
			{
				_cisloSestavy = value;
			}
		}

		public override DataSet VytvorDataSet()
		{
			DataSet ds = null;
			object [] parametry = new object[2];

			IPrvek rrPrvek = prvekVlastnost;
			// Climbs the Parent chain until it reaches an IVarianta.
			while(!(rrPrvek is IVarianta))
			{
				rrPrvek = rrPrvek.Parent;
			}
			
			if(TabulkaNastaveni!=null)
			{
				int TypSestavy = (int)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
						// The server receives the element, the selected change codes and the
						// report type, in that order.
						parametry = new object[3];
						parametry[0] = (object)prvekVlastnost;
						parametry[1] = (object)TabulkaNastaveni.Rows[0]["kody_zmen"];
						parametry[2] = (object)TabulkaNastaveni.Rows[0]["Typ_sestavy"];
				ds = Tools.SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.ReportyTest,parametry);
				// Processing goes on only when a dataset came back and its third table has rows;
				// otherwise control falls through to the final return null.
				if (ds!=null && ds.Tables[2].Rows.Count>0)
				{
					PridejVykaz(ds,"PolozkyVicePrace","vymera","vymera",false,false);
					PridejVykaz(ds,"PolozkyMenePrace","vymera","vymera",false,false);
					PridejVykaz(ds,"PolozkyVsechny","vymera","vymera",false,false);

                    // TiskPodrobnosti holds the change codes chosen for detailed printing; each
                    // Zmeny row gets podrobnosti true only when its kod is in that list.
                    ArrayList PodrobnostiZmen = (ArrayList)TabulkaNastaveni.Rows[0]["TiskPodrobnosti"];

                    foreach (DataRow drz in ds.Tables["Zmeny"].Rows)
					{
                        if (PodrobnostiZmen.Contains(drz["kod"]))
						{
							drz["podrobnosti"]=true;
						}
						else
						{
							drz["podrobnosti"]=false;
						}
					}

					// nieco navyše
					ds.Tables["Dodatky"].Columns.Add("skupiny",typeof(string));
					ds.Tables["Dodatky"].Columns.Add("reklamace",typeof(bool));


					//reklamace
					ds.Tables.Add("PolozkySkupinyVicePrace");
					ds.Tables["PolozkySkupinyVicePrace"].Columns.Add("polozky_zmen",typeof(string));
					ds.Tables["PolozkySkupinyVicePrace"].Columns.Add("skupina",typeof(string));
					ds.Tables["PolozkySkupinyVicePrace"].Columns.Add("skupina_kod",typeof(int));
					ds.Tables["PolozkySkupinyVicePrace"].Columns.Add("kod_dod",typeof(int));

					ds.Tables.Add("PolozkyReklamaceVicePrace");
					ds.Tables["PolozkyReklamaceVicePrace"].Columns.Add("polozky_zmen",typeof(string));
					ds.Tables["PolozkyReklamaceVicePrace"].Columns.Add("skupiny_zmen",typeof(string));
					ds.Tables["PolozkyReklamaceVicePrace"].Columns.Add("kod_dod",typeof(int));


					ds.Tables.Add("PolozkySkupinyMenePrace");
					ds.Tables["PolozkySkupinyMenePrace"].Columns.Add("polozky_zmen",typeof(string));
					ds.Tables["PolozkySkupinyMenePrace"].Columns.Add("skupina",typeof(string));
					ds.Tables["PolozkySkupinyMenePrace"].Columns.Add("skupina_kod",typeof(int));
					ds.Tables["PolozkySkupinyMenePrace"].Columns.Add("kod_dod",typeof(int));

					ds.Tables.Add("PolozkyReklamaceMenePrace");
					ds.Tables["PolozkyReklamaceMenePrace"].Columns.Add("polozky_zmen",typeof(string));
					ds.Tables["PolozkyReklamaceMenePrace"].Columns.Add("skupiny_zmen",typeof(string));
					ds.Tables["PolozkyReklamaceMenePrace"].Columns.Add("kod_dod",typeof(int));

					foreach (DataRow drPV in ds.Tables["PolozkyVicePrace"].Rows)
					{
						// A null SZ_reklamace counts as no complaint.
						if (drPV["SZ_reklamace"]!=DBNull.Value? Convert.ToBoolean(drPV["SZ_reklamace"]) : false)
						{
							DataRow[] nasla = ds.Tables["PolozkyReklamaceVicePrace"].Select("kod_dod = " + drPV["k_dodatek"]);
							if (nasla.Length>0)
							{
								nasla[0]["polozky_zmen"] = nasla[0]["polozky_zmen"] + ", " + drPV["zn_pol"];
							}
							else
							{
								DataRow drNovy = ds.Tables["PolozkyReklamaceVicePrace"].NewRow();
								drNovy["kod_dod"] = drPV["k_dodatek"];
								drNovy["polozky_zmen"] = drPV["zn_pol"];
								ds.Tables["PolozkyReklamaceVicePrace"].Rows.Add(drNovy);
							}
						}
						// Groups items by addendum and group code. For example, items "A" and "B"
						// both with k_dodatek 5 and kod_sk 2 end up as one row whose polozky_zmen
						// is "A, B".
						DataRow[] nasla2 = ds.Tables["PolozkySkupinyVicePrace"].Select("kod_dod = " + drPV["k_dodatek"] + " and skupina_kod = " + drPV["kod_sk"]);
						if (nasla2.Length>0)
						{
							nasla2[0]["polozky_zmen"] = nasla2[0]["polozky_zmen"].ToString().TrimEnd() + ", " + drPV["zn_pol"].ToString().TrimEnd();
						}
						else
						{
							DataRow drNovy = ds.Tables["PolozkySkupinyVicePrace"].NewRow();
							drNovy["kod_dod"] = drPV["k_dodatek"];
							drNovy["polozky_zmen"] = drPV["zn_pol"];
							drNovy["skupina"] = drPV["nz_skupina"];
							drNovy["skupina_kod"] = drPV["kod_sk"];
							ds.Tables["PolozkySkupinyVicePrace"].Rows.Add(drNovy);
						}
					}
					foreach (DataRow drZM in ds.Tables["Dodatky"].Rows)
					{
						// Collects the distinct group names from both more-work and less-work
						// items of this addendum, in first-seen order. For example, groups X, Y, X
						// give skupiny "X, Y".
						ArrayList skupinyZmeny = new ArrayList();
						drZM["reklamace"] = false;
						foreach(DataRow drPol in ds.Tables["PolozkyVicePrace"].Select("k_dodatek ="+ drZM["kod"])) 
						{ 
							if (!skupinyZmeny.Contains(drPol["nz_skupina"]))
							{
								skupinyZmeny.Add(drPol["nz_skupina"]);
							}
							// Only a real bool true sets the flag, so a single complaint item
							// marks the whole addendum.
							if ((drPol["SZ_reklamace"] is bool)? Convert.ToBoolean(drPol["SZ_reklamace"]): false)
							{
								drZM["reklamace"] = true;
							}

						}

						foreach(DataRow drPol in ds.Tables["PolozkyMenePrace"].Select("k_dodatek ="+ drZM["kod"]))
						{
							if (!skupinyZmeny.Contains(drPol["nz_skupina"]))
							{
								skupinyZmeny.Add(drPol["nz_skupina"]);
							}
							if ((drPol["SZ_reklamace"] is bool)? Convert.ToBoolean(drPol["SZ_reklamace"]): false)
							{
								drZM["reklamace"] = true;
							}
						}
		
						string skupiny = string.Empty;
						for (int zz = 0; zz < skupinyZmeny.Count;zz++)
						{
							if (zz==0)
							{
								skupiny = skupinyZmeny[zz].ToString();
							}
							else
							{
								skupiny = skupiny + ", " +skupinyZmeny[zz].ToString();   
							}
						}
						drZM["skupiny"]=skupiny;
					}
					// Works the same way as the more-work loop, here for less-work items, but
					// trims the item markings.
					foreach (DataRow drPV in ds.Tables["PolozkyMenePrace"].Rows)
					{
						if (drPV["SZ_reklamace"]!=DBNull.Value? Convert.ToBoolean(drPV["SZ_reklamace"]) : false)
						{
							DataRow[] nasla = ds.Tables["PolozkyReklamaceMenePrace"].Select("kod_dod = " + drPV["k_dodatek"]);
							if (nasla.Length>0)
							{
								nasla[0]["polozky_zmen"] = nasla[0]["polozky_zmen"].ToString().TrimEnd() + ", " + drPV["zn_pol"].ToString().TrimEnd();
							}
							else
							{
								DataRow drNovy = ds.Tables["PolozkyReklamaceMenePrace"].NewRow();
								drNovy["kod_dod"] = drPV["k_dodatek"];
								drNovy["polozky_zmen"] = drPV["zn_pol"];
								ds.Tables["PolozkyReklamaceMenePrace"].Rows.Add(drNovy);
							}
						}
						DataRow[] nasla2 = ds.Tables["PolozkySkupinyMenePrace"].Select("kod_dod = " + drPV["k_dodatek"] + " and skupina_kod = " + drPV["kod_sk"]);
						if (nasla2.Length>0)
						{
							nasla2[0]["polozky_zmen"] = nasla2[0]["polozky_zmen"].ToString().TrimEnd() + ", " + drPV["zn_pol"].ToString().TrimEnd();
						}
						else
						{
							DataRow drNovy = ds.Tables["PolozkySkupinyMenePrace"].NewRow();
							drNovy["kod_dod"] = drPV["k_dodatek"];
							drNovy["polozky_zmen"] = drPV["zn_pol"].ToString().TrimEnd();
							drNovy["skupina"] = drPV["nz_skupina"];
							drNovy["skupina_kod"] = drPV["kod_sk"];
							ds.Tables["PolozkySkupinyMenePrace"].Rows.Add(drNovy);
						}
					}
					// A copy is added because a DataTable can belong to only one DataSet at a
					// time.
					ds.Tables.Add(this.TabulkaNastaveni.Copy());
					// Runs only after all derived tables exist, just before the dataset is handed
					// back.
					PridejAktualniMenu(ref ds);
					this.UpdateReportObjectsLocalization();
					return ds;
				}
			}
			else
			{
				return null;
			}
			return null;
		}
	}
}
