using System;
using System.Data;
using System.Windows;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;

using AspeSdilene.Enums;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.zalozkaParametry;

namespace AspeClient
{
    /// <summary>
    /// Ses 053 - Clenena rekapitulace stavebnich dilu
    /// </summary>
    [AspeSdilene.Modify("XY", "17.5.2005", AspeSdilene.TypUpravy.Vytvoreni, Popis = "client - Clenena rekapitulace stavebnich dilu")]
    class SeldaroBuildingPartsSummaryReport : AspeClient.ReportBase
    {
        /// <summary>
        /// Summary of building parts with one amount column per cost type (SR type); the node must
        /// be a stage.
        /// </summary>
        public SeldaroBuildingPartsSummaryReport(string cislo, AspeServer.Interface.IPrvek vstPrvek)
            : base()
        {
            Jmeno = (AspeServer.Interface.TISK_TYP_SESTAVY)(int)Servisni.Enums.UZIVATELSKE_SESTAVY.SESTAVA_64;
            prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
        }

        public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    _zalozka = new ucRekapSD_SELDARO_f6(prvekVlastnost);
                }
                return _zalozka;
            }

        }

        public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    _report = new CR_cz.Modul_03_Stavba.CR_RekapSD_SELDARO_f_6();
                    JmenoDataSetu = "rekapitulace_sd_seldaro";
                }
                return _report;
            }
        }

		public AspeServer.Interface.IPrvek PrvekVlastnost{
			get{return prvekVlastnost;}
			set{prvekVlastnost = value;}
		}

        /**
        * <summary> Priprava datasetu.</summary>
        */
        public override System.Data.DataSet VytvorDataSet()
        {
			
            DataSet vstup = null;
			DataSet typUpSR = null;
			string prikaz = "";
			
			object[] param = new object[4];
			param[0] = new int[1] { ((AspeServer.Interface.IEtapa)prvekVlastnost).KodVety };
			param[1] = 1;
			param[2] = null; //intarray s číslama běhu z linieck
			param[3] = 0;//0 pro všechny řádky, 1 pro kmen - neograniceno podradkovani, 2 pro navazujici
   			vstup = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk((AspeServer.Interface.TISK_TYP_SESTAVY)(16), param);               
				
				
			if ((vstup != null)&&(TabulkaNastaveni != null))
			{
		    	vstup.Merge(TabulkaNastaveni);
				

				// hledani varianty - pocatecni objekt muze byt napr. stavebni dil
				AspeServer.Interface.IPrvek VarSearch = prvekVlastnost;
				while (VarSearch.TypPrvku != TYP_UZLU.VARIANTA)
				{
					VarSearch = VarSearch.Parent;
				}
				prikaz = string.Format("kod = any(select k_typ_sr from c_sr_pol where k_sr = {0})"
					, ((AspeServer.Interface.IRstrom)(AspeServer.Interface.IVarianta)VarSearch).VratVlastnost("k_sr"));
				
				typUpSR = ((AspeServer.Interface.IVarianta)VarSearch).VratVlastnostiZTabulky("c_sr_typy", new string[] {"*"},prikaz);
				

				// tabulky pro zobrazovani jsou v ni 2x -priznak pouziti a datatable je const. , tak je treba vytvorit
				// novou tabulku s filtrovanymi daty
				System.Data.DataTable helpTabu = typUpSR.Tables[0].Clone();
				vstup.Tables.Add(helpTabu);

				// copy XXXX_typ_ZZZZ descibing SR types for summary columns with respect to order and langauge
				int pocSlOrder = (System.Int32)vstup.Tables["Parametry"].Rows[0]["typ_objektu"]*6; 
				for(int i = 2; i <= 7; i++)
				{
					object foo = TabulkaNastaveni.Rows[0][i + pocSlOrder];
					// Only integer settings are taken as codes; empty or unset cells are skipped.
					if ( foo is int )
					{
						DataRow[] bar = typUpSR.Tables[0].Select("kod = "+ foo.ToString());
						if ( bar.Length != 0)
						{
							// set name = title and language
							switch (i)
							{
								case 2:
									bar[0]["nazev"] = AspeClient.StringResource.GetString("strHSV");
									break;
								case 3:
									bar[0]["nazev"] = AspeClient.StringResource.GetString("strPSV");
									break;
								case 4:
									bar[0]["nazev"] = AspeClient.StringResource.GetString("strMontaz");
									break;
								case 5:
									bar[0]["nazev"] = AspeClient.StringResource.GetString("strDodavka");
									break;
								case 6:
									bar[0]["nazev"] = AspeClient.StringResource.GetString("strManipulaceSOdpady");
									break;
								case 7:
									bar[0]["nazev"] = AspeClient.StringResource.GetString("strHZS");
									break;
								default:
									break;
							}	
							// The row is copied with its localized heading, so the lookup table
							// itself keeps these names too.
							helpTabu.Rows.Add(bar[0].ItemArray);
						}
					}
				}

				int sumCount = helpTabu.Rows.Count;
				if (sumCount == 0)
				{
					// With no selected cost types for this structure there is nothing to sum and no report
					// is produced.
					return null;
				}
				// set number of SRTypes as required by report
				vstup.Tables["Parametry"].Columns.Add("typuSR", typeof(System.Int32));
				vstup.Tables["Parametry"].Rows[0]["typuSR"] = sumCount;
				
				// filtering of un used columns check of possible conflects fetched vs. postet in case od CB box
				DataTable sourceTable = vstup.Tables["c_sr_typy"].Clone();
				sourceTable.TableName = "sr_typy";
				
				// The new column starts out null, so this filter selects every row; sr_typy ends
				// up as a plain copy with the same column layout as c_sr_typy.
				vstup.Tables["c_sr_typy"].Columns.Add("pouzito", typeof(System.Int32));
				DataRow[] findSimple = vstup.Tables["c_sr_typy"].Select("pouzito is null");

				for(int i = 0; i < findSimple.Length; i++)
				{
					sourceTable.ImportRow(findSimple[i]);
				}

				vstup.Tables.Add(sourceTable);
				// compute unbound number to present values according to counted summary  
				int delkaNastavovani = 6; // column where setting of report name must be stopped
				for(int index =1; index <= vstup.Tables["sr_typy"].Rows.Count; index ++)
				{
					int i = 0;
					string formule = "";
					DataRow sumRow = vstup.Tables["sr_typy"].Rows[index-1];
					  // Report formula UnboundNumberN sums cena_kc for the Nth type only. The
					  // report must define as many numbered fields as there are rows, or the
					  // lookup fails.
					  formule = "if {Polozky.k_typ_sr}="+sumRow["kod"].ToString()+" \n then {Polozky.cena_kc} \n else 0";
					  this.Report.DataDefinition.FormulaFields["UnboundNumber" + index.ToString()].Text = formule;

					  i = index;
					if ((System.Int32)vstup.Tables["Parametry"].Rows[0]["typuSR"] <= delkaNastavovani)
					{
						formule = "\""+sumRow["nazev"].ToString().Trim()+"\"";
					}
				    else
				    {
						formule = "\""+sumRow["nazev"].ToString().Trim()+"\"";
				    }
					// Sets the heading text for column N; both branches produce the same quoted
					// name.
					this.Report.DataDefinition.FormulaFields["nadpis" + i.ToString()].Text = formule;
				}
			}
        	UpdateReportObjectsLocalization();
			return vstup;
        }
    }
}
