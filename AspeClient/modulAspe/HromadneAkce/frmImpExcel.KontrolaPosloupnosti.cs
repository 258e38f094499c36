/*
 * Part of the Excel import wizard form: it prepares mapping grids for three lookup tables, checks
 * the row-type order of the imported sheet and cuts over-long texts, and controls which wizard
 * options and buttons are enabled. kontrola_posloupnosti first checks the order of rows, logs "OK"
 * into log_client and only then trims and truncates values, so a failed check leaves the data
 * untouched. The error helpers show message boxes; two of them also set DialogResult to Abort. The
 * Load handler reads the selected building (k_stavba) and variant (k_varianta) from the server to
 * decide which import modes the user may pick.
 */
using System;
using System.Data;
using System.Collections;
using System.Configuration;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using AspeCommon = AspeClient.Tools;
using AspeClient.Tools;

namespace AspeClient.modulAspe.HromadneAkce
{
	public partial class frmImpExcel : AspeBaseForm
	{
		/// <summary>
		/// This method sets up one mapping tab for each of three lookup tables: teldarel_spp_v,
		/// teldarel_komponenty and teldarel_typy_objektu. A tab is shown only when its table has rows, and
		/// each old znacka is matched to the first catalogue row with the same trimmed znacka.
		/// </summary>
		private void ParamObjektTELDAREL(System.Data.DataSet ds_orig)
		{
			// A tab page is added only if missing and removed only if present, so calling this
			// again does not duplicate or fail on the tab itself.
			if(ds_orig.Tables["teldarel_spp_v"].Rows.Count!=0)//je ndsko
			{
				if (!aspeTabControl21.Controls.Contains(tabPage2)) 
				{
					this.aspeTabControl21.Controls.Add(tabPage2);
				}
				//znacka_nova
				DataTable dt2=ds_orig.Tables["teldarel_spp_v"];
				// The two helper columns are added to the source table itself; a second call on
				// the same DataSet would throw DuplicateNameException because the columns already
				// exist.
				dt2.Columns.Add("znacka_nova",typeof(string));
				dt2.Columns.Add("kod_nova",typeof(int));
				DataView dv2=new DataView(dt2);
				foreach(DataRowView dr in dv2)
				{
					DataRow row=dr.Row;
					// Rows whose znacka is DBNull are skipped, so their kod_nova keeps the column
					// default of DBNull and the user must pick a value by hand.
					if(row["znacka"]!=null && row["znacka"]!=System.DBNull.Value)
					{
						// Single quotes are doubled so the value stays inside the filter literal:
						// a znacka of O'B becomes the filter znacka='O''B'.
						DataRow[] row_array=ds_orig.Tables["c_teldarel_spp_v"].Select(string.Format("znacka='{0}'",row["znacka"].ToString().Trim().Replace("'","''")));
						// Only the first match is used if the catalogue holds the same znacka more
						// than once.
						if(row_array.Length!=0)
						{
							row["znacka_nova"]=row_array[0]["znacka"];
							row["kod_nova"]=row_array[0]["kod"];
						}
						else 
						{
							row["kod_nova"]=System.DBNull.Value;
						}
					}
				}
				c1FlexGrid2.DataSource=dv2;
				// Maps each catalogue kod to the text shown in the grid cell, so kod_nova stores
				// the code while the user sees the znacka; Hashtable.Add throws if two catalogue
				// rows share a kod.
				Hashtable ht=new Hashtable(ds_orig.Tables["c_teldarel_spp_v"].Rows.Count);
				foreach(DataRow dr in ds_orig.Tables["c_teldarel_spp_v"].Rows)
				{
					ht.Add(dr["kod"],string.Format("{0}",dr["znacka"].ToString().Trim()));
				}
				this.c1FlexGrid2.Cols["kod_nova"].DataMap=ht;
				// Unlike the other two grids, this column gets the "..." combo list, which in
				// C1FlexGrid shows an ellipsis button instead of a drop-down.
				this.c1FlexGrid2.Cols["kod_nova"].ComboList="...";
				this.c1FlexGrid2.Cols["znacka_nova"].Visible=false;
				this.c1FlexGrid2.Cols["znacka"].Caption=StringResource.GetString("strOld");
				this.c1FlexGrid2.Cols["znacka"].AllowEditing=false;
				this.c1FlexGrid2.Cols["kod_nova"].Caption=StringResource.GetString("strNova");
				this.c1FlexGrid2.Cols["kod_nova"].Width=150;
				this.c1FlexGrid2.Cols["kod_nova"].TextAlign=TextAlignEnum.LeftCenter;
				// The old kod is hidden; only the old znacka (read-only) and the new mapped value
				// are shown.
				this.c1FlexGrid2.Cols["kod"].Visible=false;
			}
			else
			{

				if (aspeTabControl21.Controls.Contains(tabPage2)) 
				{
					this.aspeTabControl21.Controls.Remove(tabPage2);
				}
			}

			if(ds_orig.Tables["teldarel_komponenty"].Rows.Count!=0)//je ndsko
			{
				if (!aspeTabControl21.Controls.Contains(tabPage3)) 
				{
					this.aspeTabControl21.Controls.Add(tabPage3);
				}
				//znacka_nova
				DataTable dt3=ds_orig.Tables["teldarel_komponenty"];
				dt3.Columns.Add("znacka_nova",typeof(string));
				dt3.Columns.Add("kod_nova",typeof(int));

				DataView dv3=new DataView(dt3);
				foreach(DataRowView dr in dv3)
				{
					DataRow row=dr.Row;
					if(row["znacka"]!=null && row["znacka"]!=System.DBNull.Value)
					{
						DataRow[] row_array=ds_orig.Tables["c_teldarel_komponenty"].Select(string.Format("znacka='{0}'",row["znacka"].ToString().Trim().Replace("'","''")));
						if(row_array.Length!=0)
						{
							row["znacka_nova"]=row_array[0]["znacka"];
							row["kod_nova"]=row_array[0]["kod"];
						}
						else 
						{
							row["kod_nova"]=System.DBNull.Value;
						}
					}
				}
				c1FlexGrid3.DataSource=dv3;
				Hashtable ht=new Hashtable(ds_orig.Tables["c_teldarel_komponenty"].Rows.Count);
				foreach(DataRow dr in ds_orig.Tables["c_teldarel_komponenty"].Rows)
				{
					// Here the displayed text is "znacka - nazev", while the first grid shows
					// znacka alone.
					ht.Add(dr["kod"],string.Format("{0} - {1}",dr["znacka"].ToString().Trim(),dr["nazev"]));
				}
				this.c1FlexGrid3.Cols["kod_nova"].DataMap=ht;
				this.c1FlexGrid3.Cols["znacka_nova"].Visible=false;
				this.c1FlexGrid3.Cols["znacka"].Caption=StringResource.GetString("strOld");
				this.c1FlexGrid3.Cols["znacka"].AllowEditing=false;
				this.c1FlexGrid3.Cols["kod_nova"].Caption=StringResource.GetString("strNova");
				this.c1FlexGrid3.Cols["kod_nova"].Width=150;
				this.c1FlexGrid3.Cols["kod_nova"].TextAlign=TextAlignEnum.LeftCenter;
				this.c1FlexGrid3.Cols["kod"].Visible=false;
			}
			else
			{

				if (aspeTabControl21.Controls.Contains(tabPage3)) 
				{
					this.aspeTabControl21.Controls.Remove(tabPage3);
				}
			}

			if(ds_orig.Tables["teldarel_typy_objektu"].Rows.Count!=0)//je ndsko
			{
				if (!aspeTabControl21.Controls.Contains(tabPage4)) 
				{
					this.aspeTabControl21.Controls.Add(tabPage4);
				}
				//znacka_nova
				DataTable dt4=ds_orig.Tables["teldarel_typy_objektu"];
				dt4.Columns.Add("znacka_nova",typeof(string));
				dt4.Columns.Add("kod_nova",typeof(int));

				DataView dv4=new DataView(dt4);
				foreach(DataRowView dr in dv4)
				{
					DataRow row=dr.Row;
					if(row["znacka"]!=null && row["znacka"]!=System.DBNull.Value)
					{
						DataRow[] row_array=ds_orig.Tables["c_teldarel_typy_objektu"].Select(string.Format("znacka='{0}'",row["znacka"].ToString().Trim().Replace("'","''")));
						if(row_array.Length!=0)
						{
							row["znacka_nova"]=row_array[0]["znacka"];
							row["kod_nova"]=row_array[0]["kod"];
						}
						else 
						{
							row["kod_nova"]=System.DBNull.Value;
						}
					}
				}
				c1FlexGrid4.DataSource=dv4;
				Hashtable ht=new Hashtable(ds_orig.Tables["c_teldarel_typy_objektu"].Rows.Count);
				foreach(DataRow dr in ds_orig.Tables["c_teldarel_typy_objektu"].Rows)
				{
					ht.Add(dr["kod"],string.Format("{0} - {1}",dr["znacka"].ToString().Trim(),dr["nazev"]));
				}
				this.c1FlexGrid4.Cols["kod_nova"].DataMap=ht;
				this.c1FlexGrid4.Cols["znacka_nova"].Visible=false;
				this.c1FlexGrid4.Cols["znacka"].Caption=StringResource.GetString("strOld");
				this.c1FlexGrid4.Cols["znacka"].AllowEditing=false;
				this.c1FlexGrid4.Cols["kod_nova"].Caption=StringResource.GetString("strNova");
				this.c1FlexGrid4.Cols["kod_nova"].Width=150;
				this.c1FlexGrid4.Cols["kod_nova"].TextAlign=TextAlignEnum.LeftCenter;
				this.c1FlexGrid4.Cols["kod"].Visible=false;
			}
			else
			{

				if (aspeTabControl21.Controls.Contains(tabPage4)) 
				{
					this.aspeTabControl21.Controls.Remove(tabPage4);
				}
			}
		}

		private void pridej_tabulku_temp(DataSet ds)
		{
			// Tables.Add throws if a "temp" table already exists, so this must run at most once
			// per DataSet.
			ds.Tables.Add("temp");
			ds.Tables["temp"].Columns.Add("kod_utvaru",typeof(int));
			ds.Tables["temp"].Columns.Add("kod_zakazka",typeof(int));
			ds.Tables["temp"].Columns.Add("kod_varianta",typeof(int));
			ds.Tables["temp"].Columns.Add("poradova_cisla",typeof(bool));
			ds.Tables["temp"].Columns.Add("kod_SR",typeof(int));
			ds.Tables["temp"].Columns.Add("kod_DOD",typeof(int));
			ds.Tables["temp"].Columns.Add("kod_MON",typeof(int));

			// The single row carries the wizard's current choices (unit, building, variant,
			// numbering flag and the three partner codes) alongside the imported data.
			DataRow dr=ds.Tables["temp"].NewRow();
			dr["kod_utvaru"]=k_utvar;
			dr["kod_zakazka"]=k_stavba;
			dr["kod_varianta"]=k_varianta;
			dr["poradova_cisla"]=por_c;
			dr["kod_SR"]=kod_sr;
			dr["kod_DOD"]=kod_dod;
			dr["kod_MON"]=kod_mon;
			ds.Tables["temp"].Rows.Add(dr);
			// AcceptChanges applies to the whole DataSet, so after this every row in every table,
			// not only the temp row, is in the Unchanged state.
			ds.AcceptChanges();
		}

		private bool kontrola_posloupnosti(DataSet ds)
		{
			bool OK=true;//prepone et. kontrol posloupnosti

			bool SDObjekt=false;//promenna, ktera znaci, ze muze nastat past SD a dilci dilu

			// The selected index is zero-based, so +1 turns it into the 1-based type number;
			// returning here also skips the trimming and length cuts below, not only the order
			// check.
			if(comboBox1.SelectedIndex+1==7||comboBox1.SelectedIndex+1==8||comboBox1.SelectedIndex+1==9||comboBox1.SelectedIndex+1==10)//IBE, IBE_INT, TELDAREL - rozliseni podle poradoveho cisla
			{
				//kontrola posloupnosti je vynechana
				return OK;
			}

			
			
			// An empty import table passes the order check and, having no S row, also the building
			// count check.
			if(ds.Tables["import"].Rows.Count>0)
			{
				// Passing 0 makes ZobrazChybuPosloupnost show the "no building" message instead of
				// a row number.
				if(ds.Tables["import"].Rows[0]["typ_radku"].ToString().Trim()!="S")
				{
					ZobrazChybuPosloupnost(0);
					OK=false;
				}
				else
				{
					string previousTypRadku="S";
					// Rules applied from the second row on: SD needs an O somewhere before it, P
					// must follow SD, P, PN or DODMON, and PN must follow P, PN or DODMON. For
					// example S, O, SD, P, PN passes, while S, O, P fails at P because the
					// previous type is O. Only the first error is reported.
					for(int i=1;i<ds.Tables["import"].Rows.Count;i++)
					{
						
						string actualTypRadku=ds.Tables["import"].Rows[i]["typ_radku"].ToString().Trim();
						//objekt muze byt kdekoliv
						if(actualTypRadku=="O")
							SDObjekt=true;

						//sd - musi byt za objektem
						if(actualTypRadku=="SD" && SDObjekt==false)//nebyl zatim objekt
						{
							// radek_excel is unboxed with a direct cast, so it must hold an int;
							// the message shows the spreadsheet row, not the table index.
							ZobrazChybuPosloupnost((int)ds.Tables["import"].Rows[i]["radek_excel"]);
							OK=false;
							break;
						}

						//p - za sd nebo di nebo ... a jeste i za p
						if(actualTypRadku=="P")
						{
							if(previousTypRadku=="SD" || previousTypRadku=="P" || previousTypRadku=="PN" || previousTypRadku=="DODMON")
							{
							}
							else
							{
								ZobrazChybuPosloupnost((int)ds.Tables["import"].Rows[i]["radek_excel"]);
								OK=false;
								break;
							}
						}
					
						//pn - za p
						if(actualTypRadku=="PN" && !(previousTypRadku=="PN" || previousTypRadku=="P" || previousTypRadku=="DODMON") )
						{
							ZobrazChybuPosloupnost((int)ds.Tables["import"].Rows[i]["radek_excel"]);
							OK=false;
							break;
						}
						// The previous type is updated for every row, including O and S rows, so
						// an O directly before P breaks the P rule.
						previousTypRadku=actualTypRadku;
					}
				}
			}
			//pocet staveb v excel. souboru - musi byt max 1
			int pocet_stavoveho_radku=0;
			string vyskyt_stavoveho_radku="";
			for(int i=0;i<ds.Tables["import"].Rows.Count;i++)
			{
				if(ds.Tables["import"].Rows[i]["typ_radku"].ToString().Trim()=="S")
				{
					pocet_stavoveho_radku=pocet_stavoveho_radku+1;
					// Collects row numbers with a trailing comma, e.g. "3,17,", which
					// ZobrazChybuViceStaveb strips before display.
					vyskyt_stavoveho_radku=vyskyt_stavoveho_radku+ds.Tables["import"].Rows[i]["radek_excel"].ToString()+",";
				}
			}
			
			if(pocet_stavoveho_radku>1)
			{
				ZobrazChybuViceStaveb(pocet_stavoveho_radku,vyskyt_stavoveho_radku);
				OK=false;
			}

			if(OK==true)
			{
				log_client+="OK\n";
			}
			else
			{
				// Returning here keeps all values as read when the file is rejected.
				return OK;
			}

			for(int i=0;i<ds.Tables[0].Rows.Count;i++)//odebrane mezery typu radku,znacky a popisu ve stavu, typu radku a znacky
			{
				// DBNull cells are left alone so that Trim does not turn them into empty strings.
				if(ds.Tables[0].Rows[i]["typ_radku"]!=System.DBNull.Value)
					ds.Tables[0].Rows[i]["typ_radku"]=ds.Tables[0].Rows[i]["typ_radku"].ToString().Trim();
				if(ds.Tables[0].Rows[i]["polozka"]!=System.DBNull.Value)
					ds.Tables[0].Rows[i]["polozka"]=ds.Tables[0].Rows[i]["polozka"].ToString().Trim();
				if(ds.Tables[0].Rows[i]["popis"]!=System.DBNull.Value)
					ds.Tables[0].Rows[i]["popis"]=ds.Tables[0].Rows[i]["popis"].ToString().Trim();
			}
			if(ds_imp!=null)
			{
				if(ds_imp.Tables.Count>0)
				{
					if(ds_imp.Tables[0].Columns.Contains("doplnujici_popis"))
					{
						log_client+="\n";
						foreach(DataRow dr in ds_imp.Tables[0].Rows)
						{
                            // The type is compared after ToUpper but without Trim, so "p" matches
                            // while "P " with a space does not.
                            if (dr["typ_radku"].ToString().ToUpper() == "P")//jen pro pol.
                            if(dr["popis"].ToString().Length>200)
							{
								log_client+="Oříznut název položky : "+dr["polozka"].ToString()+" - "+dr["popis"].ToString()+"\n";
								// The part beyond 200 characters goes in front of the existing
								// extra description, separated by a line break and "~": a
								// 250-character popis moves its last 50 characters there and keeps
								// the first 200.
								dr["doplnujici_popis"]=dr["popis"].ToString().Substring(200,dr["popis"].ToString().Length-200)+"\r\n~"+dr["doplnujici_popis"];
								dr["popis"]=dr["popis"].ToString().Substring(0,200);
							}
						}
					}
				}
			}

			// Limits per row type for polozka / popis / popis_anglicky: P 15/200/150, SD
			// 10/150/150, O 15/100/200, S 15/100/100. The English text is neither read nor cut
			// when typ_excelu is 5.
			for(int i=0;i<ds.Tables["import"].Rows.Count;i++)
			{
				if(ds.Tables["import"].Rows[i]["typ_radku"].ToString().Trim()=="P")//sit. polozka
				{
					if(ds.Tables["import"].Rows[i]["polozka"].ToString().Length>15)
					{
						// Each cut is logged before it happens, so the log shows the full popis;
						// the polozka in later log lines is already cut.
						log_client+=StringResource.GetString("strOriznutaZnacka")+StringResource.GetString("strPolozky")+ds.Tables["import"].Rows[i]["polozka"].ToString()+" - "+ds.Tables["import"].Rows[i]["popis"].ToString()+"\n";
						ds.Tables["import"].Rows[i]["polozka"]=ds.Tables["import"].Rows[i]["polozka"].ToString().Substring(0,15);
					}
					if(ds.Tables["import"].Rows[i]["popis"].ToString().Length>200)
					{
						log_client+=StringResource.GetString("strOriznutNazev")+StringResource.GetString("strPolozky")+ds.Tables["import"].Rows[i]["polozka"].ToString()+" - "+ds.Tables["import"].Rows[i]["popis"].ToString()+"\n";
						ds.Tables["import"].Rows[i]["popis"]=ds.Tables["import"].Rows[i]["popis"].ToString().Substring(0,200);
					}
					if(typ_excelu!=5 && ds.Tables["import"].Rows[i]["popis_anglicky"].ToString().Length>150)
					{
						log_client+=StringResource.GetString("strOriznutAngNazev")+StringResource.GetString("strPolozky")+ds.Tables["import"].Rows[i]["polozka"].ToString()+" - "+ds.Tables["import"].Rows[i]["popis"].ToString()+"\n";
						ds.Tables["import"].Rows[i]["popis_anglicky"]=ds.Tables["import"].Rows[i]["popis_anglicky"].ToString().Substring(0,150);
					}
					
				}
				else if(ds.Tables["import"].Rows[i]["typ_radku"].ToString().Trim()=="DODMON")//sit. polozka
				{
					if(ds.Tables["import"].Rows[i]["polozka"].ToString().Length>15)
					{
						log_client+=StringResource.GetString("strOriznutaZnacka")+StringResource.GetString("strPolozky")+ds.Tables["import"].Rows[i]["polozka"].ToString()+" - "+ds.Tables["import"].Rows[i]["popis"].ToString()+"\n";
						ds.Tables["import"].Rows[i]["polozka"]=ds.Tables["import"].Rows[i]["polozka"].ToString().Substring(0,15);
					}
					if(ds.Tables["import"].Rows[i]["popis"].ToString().Length>200)
					{
						log_client+=StringResource.GetString("strOriznutNazev")+StringResource.GetString("strPolozky")+ds.Tables["import"].Rows[i]["polozka"].ToString()+" - "+ds.Tables["import"].Rows[i]["popis"].ToString()+"\n";
						ds.Tables["import"].Rows[i]["popis"]=ds.Tables["import"].Rows[i]["popis"].ToString().Substring(0,200);
					}
					if(typ_excelu!=5 && ds.Tables["import"].Rows[i]["popis_anglicky"].ToString().Length>150)
					{
						log_client+=StringResource.GetString("strOriznutAngNazev")+StringResource.GetString("strPolozky")+ds.Tables["import"].Rows[i]["polozka"].ToString()+" - "+ds.Tables["import"].Rows[i]["popis"].ToString()+"\n";
						ds.Tables["import"].Rows[i]["popis_anglicky"]=ds.Tables["import"].Rows[i]["popis_anglicky"].ToString().Substring(0,80);
					}
					
				}
				else if(ds.Tables["import"].Rows[i]["typ_radku"].ToString().Trim()=="SD")//sit. slozeny dil
				{
					if(ds.Tables["import"].Rows[i]["polozka"].ToString().Length>10)
					{
						log_client+=StringResource.GetString("strOriznutaZnacka")+StringResource.GetString("strSDil")+ds.Tables["import"].Rows[i]["polozka"].ToString()+" - "+ds.Tables["import"].Rows[i]["popis"].ToString()+"\n";
						ds.Tables["import"].Rows[i]["polozka"]=ds.Tables["import"].Rows[i]["polozka"].ToString().Substring(0,10);
					}
					if(ds.Tables["import"].Rows[i]["popis"].ToString().Length>150)
					{
						log_client+=StringResource.GetString("strOriznutNazev")+StringResource.GetString("strSDil")+ds.Tables["import"].Rows[i]["polozka"].ToString()+" - "+ds.Tables["import"].Rows[i]["popis"].ToString()+"\n";
						ds.Tables["import"].Rows[i]["popis"]=ds.Tables["import"].Rows[i]["popis"].ToString().Substring(0,150);
					}
					if(typ_excelu!=5 && ds.Tables["import"].Rows[i]["popis_anglicky"].ToString().Length>150)
					{
						log_client+=StringResource.GetString("strOriznutAngNazev")+StringResource.GetString("strSDil")+ds.Tables["import"].Rows[i]["polozka"].ToString()+" - "+ds.Tables["import"].Rows[i]["popis"].ToString()+"\n";
						ds.Tables["import"].Rows[i]["popis_anglicky"]=ds.Tables["import"].Rows[i]["popis_anglicky"].ToString().Substring(0,150);
					}
					
				}
				else if(ds.Tables["import"].Rows[i]["typ_radku"].ToString().Trim().StartsWith("O",StringComparison.Ordinal))//sit. objekt
				{
					if(ds.Tables["import"].Rows[i]["polozka"].ToString().Length>15)
					{
						log_client+=StringResource.GetString("strOriznutaZnacka")+StringResource.GetString("strObjek")+ds.Tables["import"].Rows[i]["polozka"].ToString()+" - "+ds.Tables["import"].Rows[i]["popis"].ToString()+"\n";
						ds.Tables["import"].Rows[i]["polozka"]=ds.Tables["import"].Rows[i]["polozka"].ToString().Substring(0,15);
					}
					if(ds.Tables["import"].Rows[i]["popis"].ToString().Length>100)
					{
						log_client+=StringResource.GetString("strOriznutNazev")+StringResource.GetString("strObjek")+ds.Tables["import"].Rows[i]["polozka"].ToString()+" - "+ds.Tables["import"].Rows[i]["popis"].ToString()+"\n";
						ds.Tables["import"].Rows[i]["popis"]=ds.Tables["import"].Rows[i]["popis"].ToString().Substring(0,100);
					}
					if(typ_excelu!=5 && ds.Tables["import"].Rows[i]["popis_anglicky"].ToString().Length>200)
					{
						log_client+=StringResource.GetString("strOriznutAngNazev")+StringResource.GetString("strObjek")+ds.Tables["import"].Rows[i]["polozka"].ToString()+" - "+ds.Tables["import"].Rows[i]["popis"].ToString()+"\n";
						ds.Tables["import"].Rows[i]["popis_anglicky"]=ds.Tables["import"].Rows[i]["popis_anglicky"].ToString().Substring(0,200);
					}
					
				}
				else if(ds.Tables["import"].Rows[i]["typ_radku"].ToString().Trim()=="S")//sit. stavba
				{
					if(ds.Tables["import"].Rows[i]["polozka"].ToString().Length>15)
					{
						log_client+=StringResource.GetString("strOriznutaZnacka")+StringResource.GetString("strStavba")+ds.Tables["import"].Rows[i]["polozka"].ToString()+" - "+ds.Tables["import"].Rows[i]["popis"].ToString()+"\n";
						ds.Tables["import"].Rows[i]["polozka"]=ds.Tables["import"].Rows[i]["polozka"].ToString().Substring(0,15);
					}
					if(ds.Tables["import"].Rows[i]["popis"].ToString().Length>100)
					{
						log_client+=StringResource.GetString("strOriznutNazev")+StringResource.GetString("strStavba")+ds.Tables["import"].Rows[i]["polozka"].ToString()+" - "+ds.Tables["import"].Rows[i]["popis"].ToString()+"\n";
						ds.Tables["import"].Rows[i]["popis"]=ds.Tables["import"].Rows[i]["popis"].ToString().Substring(0,100);
					}
					if(typ_excelu!=5 && ds.Tables["import"].Rows[i]["popis_anglicky"].ToString().Length>100)
					{
						log_client+=StringResource.GetString("strOriznutAngNazev")+StringResource.GetString("strStavba")+ds.Tables["import"].Rows[i]["polozka"].ToString()+" - "+ds.Tables["import"].Rows[i]["popis"].ToString()+"\n";
						ds.Tables["import"].Rows[i]["popis_anglicky"]=ds.Tables["import"].Rows[i]["popis_anglicky"].ToString().Substring(0,100);
					}
					
				}
			}
			// Reaching this point means every check passed, so OK is true here.
			return OK;
		}
		private void ZobrazChybuViceStaveb(int pocet_staveb,string vyskyt)
		{
			// Drops the trailing comma; the caller only calls this with at least two rows, so the
			// string is never empty here.
			vyskyt=vyskyt.Substring(0,vyskyt.Length-1);
			MessageBox.Show(StringResource.GetString("strExcelPocetStaveb")+pocet_staveb.ToString()+StringResource.GetString("strSeznamRadku")+vyskyt,StringResource.GetString("strASPE"),MessageBoxButtons.OK,MessageBoxIcon.Error);
			// Setting DialogResult on a form shown modally closes it, so the wizard ends with
			// Abort.
			DialogResult=DialogResult.Abort;
		}
		private void ZobrazChybuSpatnyTypExcelu()
		{
			MessageBox.Show(StringResource.GetString("strUnknownTypeOfExcel"),StringResource.GetString("strASPE"),MessageBoxButtons.OK,MessageBoxIcon.Error);
			// Same Abort pattern as ZobrazChybuViceStaveb: the modal form closes after the
			// message.
			DialogResult=DialogResult.Abort;
		}

		private void wizardControl1_Load(object sender, System.EventArgs e)
		{
			// Finish stays disabled and hidden at load.
			this.wizardControl1.FinishButton.Enabled=false;
			this.wizardControl1.ShowFinishButton=Crownwood.Magic.Controls.WizardControl.Status.No;

			// With no building and no variant selected, only creating a new building is possible;
			// the early return also skips the ZAK_new role check below.
			if(k_stavba==0 && k_varianta==0)
			{
				this.rbZalozVariantuStavby.Enabled=false;
				this.rbImportujDoStavby.Enabled=false;
				return;
			}
			//doplneni textu do vberu
			string PopisDoStromu;
				// The building's tree description is appended to both option labels so the user
				// sees which building they act on.
				AspeServer.Interface.IZakazka zak=SdileneObjekty.ModulASPESpravce.VratZakazku(k_stavba);
			PopisDoStromu=zak.VratPopisDoStromu();
			this.rbZalozVariantuStavby.Text=StringResource.GetString("strCreateNewOptionOfBuilding")+PopisDoStromu;
			this.rbImportujDoStavby.Text=StringResource.GetString("strImportToBuilding")+PopisDoStromu;


			AspeServer.Interface.IVarianta var=SdileneObjekty.ModulASPESpravce.VratVariantu(k_varianta);
			// For Tender and TenderQS price types, importing into the existing building is
			// blocked, but a new variant can still be created.
			if(var.TypCeny==AspeSdilene.Enums.TypCeny_Varianta.Tender ||var.TypCeny==AspeSdilene.Enums.TypCeny_Varianta.TenderQS)
			{
				this.rbImportujDoStavby.Enabled=false;
			}
			// Variants in these states block both importing and creating a new variant.
			if(var.TypStav==AspeSdilene.Enums.Zakazky_VAR_typ_stav.ZAURCENA || var.TypStav==AspeSdilene.Enums.Zakazky_VAR_typ_stav.PODEPSANO || var.TypStav==AspeSdilene.Enums.Zakazky_VAR_typ_stav.SCHVALENO
				||var.TypStav==AspeSdilene.Enums.Zakazky_VAR_typ_stav.PONECHANA||var.TypStav==AspeSdilene.Enums.Zakazky_VAR_typ_stav.BERE_SE_V_POTAZ)
			{
				this.rbImportujDoStavby.Enabled=false;
				this.rbZalozVariantuStavby.Enabled=false;
			}

			// Archived, rejected or signed buildings also block both options.
			if(zak.TypStav==AspeSdilene.Enums.Zakazky_typ_stav.Archivovana || zak.TypStav==AspeSdilene.Enums.Zakazky_typ_stav.Odmitnuta || zak.TypStav==AspeSdilene.Enums.Zakazky_typ_stav.Podepsana)
			{
				this.rbImportujDoStavby.Enabled=false;
				this.rbZalozVariantuStavby.Enabled=false;
			}
				
			// Missing write right on the variant blocks only direct import.
			if(!var.PravoAktualnihoUzivaka_Zapis)
				rbImportujDoStavby.Enabled=false;

			// This check runs last so it sees the Enabled flags set above: without the ZAK_new
			// role in the configured "rezim" mode, the new-building option is unchecked and
			// disabled, the selection moves to the first remaining enabled option, and Next is
			// disabled if none is left.
			if(!((SdileneObjekty.ModulASPESpravce as AspeServer.Interface.ISecurity)).RoleAktualnihoUzivateleObsahuje("ZAK_new",ConfigurationSettings.AppSettings["rezim"]))
			{
				this.rbZalozStavbu.Checked=false;
				this.rbZalozStavbu.Enabled=false;
				if(this.rbZalozVariantuStavby.Enabled)
				{
					this.rbZalozVariantuStavby.Checked=true;
				}
				else if(this.rbImportujDoStavby.Enabled)
				{
					this.rbImportujDoStavby.Checked=true;
				}
				if(this.rbZalozStavbu.Enabled==false && this.rbZalozVariantuStavby.Enabled==false && this.rbImportujDoStavby.Enabled==false)
				{
					this.wizardControl1.NextButton.Enabled=false;
				}
			}
		}

		private void wizardControl1_CancelClick(object sender, System.EventArgs e)
		{
			// Close is called directly, so the result is whatever DialogResult the form holds at
			// that moment.
			Close();
		}

		private void wizardControl1_FinishClick(object sender, System.EventArgs e)
		{
			// The duplicate item check runs before the result is set; once the call returns,
			// DialogResult becomes OK and the modal form closes.
			KontrolaDuplicityPolozek();
			DialogResult=DialogResult.OK;
		}

		private void wizardControl1_BackClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Always returns to the first wizard page, whatever page is shown.
			this.wizardControl1.SelectedIndex=0;
		}

		private void ZobrazChybu(int radek)
		{
			// Unlike the other error helpers, this one does not set DialogResult, so the form
			// stays open.
			MessageBox.Show(StringResource.GetString("strErrorOnRow")+radek.ToString(),StringResource.GetString("strASPE"),MessageBoxButtons.OK,MessageBoxIcon.Error);
		}
		private void ZobrazChybuPosloupnost(int radek)
		{
			// Row 0 means the first row is not a building (S) row; any other value is the Excel
			// row number where the order broke. The form stays open and the caller returns false.
			if (radek==0)
				MessageBox.Show(StringResource.GetString("strExcelNotContainsBuilding"),StringResource.GetString("strASPE"),MessageBoxButtons.OK,MessageBoxIcon.Error);
			else
				MessageBox.Show(StringResource.GetString("strFoundBadSequenceOnRow")+radek.ToString(),StringResource.GetString("strASPE"),MessageBoxButtons.OK,MessageBoxIcon.Error);
		}

		private void likeTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Next is enabled for any non-empty supplier text, including whitespace only.
			if(ucAutoLookSR_Dodavatel.likeTextBox.Text!="")
			{
				this.wizardControl1.NextButton.Enabled=true;
			}
			else
			{
				this.wizardControl1.NextButton.Enabled=false;
			}
		}

	}
}
