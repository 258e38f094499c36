namespace AspeClient {
    using CrystalDecisions.CrystalReports.Engine;
    using System;
    
    
    internal class SummaryBudgetReport : ReportBase {
        public SummaryBudgetReport(string cislo, AspeServer.Interface.IPrvek vstPrvek) {
            this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.SoupisPraci;
            prvekVlastnost = vstPrvek;
            CisloSestavy = cislo;
        }
	
		
		public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
		{
			get
			{
				if (_zalozka == null)
				{
					_zalozka = new zalozkaParametry.ucSouhrnyRozpocet(prvekVlastnost);
				}
				return _zalozka;
			}
		}
        public override ReportClass Report {
            get {
                if ((this._report == null)) {
                    switch (((int)(this.TabulkaNastaveni.Rows[0]["Typ_sestavy"]))) {
                        case 0:
                            this._report = new AspeClient.CR_cz.Modul_03_Stavba.CR_SR_kryciList();
                            break;
                        case 1:
                            this._report = new AspeClient.CR_cz.Modul_03_Stavba.CR_SR_PS();
                            break;
                        default:
                            this._report = new AspeClient.CR_cz.CR_Prazdny();
                            break;
                    }
                    this.JmenoDataSetu = "souhrnny_rozpocet";
                }
                return this._report;
            }
        }
        
        public AspeServer.Interface.IPrvek PrvekVlastnost
        {
            get
            {
                return prvekVlastnost;
            }
            set
            {
                prvekVlastnost = value;
            }
        }
		
		 public void ClearReport() {
            this._report = null;	
        }
        
        public override System.Data.DataSet VytvorDataSet()
		{
			int typ_sestavy = System.Convert.ToInt32(this.TabulkaNastaveni.Rows[0]["Typ_sestavy"]);
			AspeShared.Vypocet_KVSR.SR.VypocetniDataset_SR vypocetni_sr;
            AspeServer.Interface.IPrvek pprvek = prvekVlastnost.Parent;
            while (!(pprvek is AspeServer.Interface.IVarianta)) {
                pprvek = pprvek.Parent;
            }
            AspeServer.Interface.IVarianta pvariant = ((AspeServer.Interface.IVarianta)(pprvek));
            int k_sr = ((int)(pvariant.VratVlastnost("k_sr")));
            int kod = ((int)(pvariant.VratVlastnost("kod")));
            
			(( AspeServer.Interface.IDatasety_KVSR)(this.prvekVlastnost)).SR_VytvorVypocetniDataset(out vypocetni_sr, k_sr, kod);

			System.Collections.ArrayList pozadovane_kody = new System.Collections.ArrayList(19);
			if (typ_sestavy == 0) {
				pozadovane_kody.Add("B.1.1");
				pozadovane_kody.Add("B.1.1.1");
				pozadovane_kody.Add("B.1.1.1.1");
				pozadovane_kody.Add("B.1.1.1.2");
				pozadovane_kody.Add("B.1.1.1.2.H");
				pozadovane_kody.Add("B.1.1.1.2.P");
				pozadovane_kody.Add("B.1.1.1.2.M");
				pozadovane_kody.Add("B.1.1.1.3");
				pozadovane_kody.Add("B.1.1.1.4");
				pozadovane_kody.Add("B.1.1.2");
				pozadovane_kody.Add("B.1.1.2.1");
				pozadovane_kody.Add("B.1.1.2.2");
				pozadovane_kody.Add("B.1.1.3");
				pozadovane_kody.Add("B.1.1.4");
				pozadovane_kody.Add("B.1.1.5");
				pozadovane_kody.Add("B.1.1.6");
				pozadovane_kody.Add("B.1.1.7");
				pozadovane_kody.Add("A.5.3.1.1");
			}
			else {
				pozadovane_kody.Add("B.2.1");
				pozadovane_kody.Add("B.2.1.1");
				pozadovane_kody.Add("B.2.1.1.1");
				pozadovane_kody.Add("B.2.1.1.2");
				pozadovane_kody.Add("B.2.1.1.2.H");
				pozadovane_kody.Add("B.2.1.1.2.P");
				pozadovane_kody.Add("B.2.1.1.2.M");
				pozadovane_kody.Add("B.2.1.1.3");
				pozadovane_kody.Add("B.2.1.1.4");
				pozadovane_kody.Add("B.2.1.2");
				pozadovane_kody.Add("B.2.1.2.1");
				pozadovane_kody.Add("B.2.1.2.2");
				pozadovane_kody.Add("B.2.1.3");
				pozadovane_kody.Add("B.2.1.4");
				pozadovane_kody.Add("B.2.1.5");
				pozadovane_kody.Add("B.2.1.6");
				pozadovane_kody.Add("A.5.3.1.2");
			}
			
			bool vypistiSR = false;
			int pocet_pozadovanych_kodu = pozadovane_kody.Count;
            int pocet_radku_pol = vypocetni_sr.POL.Count;
            string vypocetni_sr_znacka = "";
            int i_naleseno_celkem = 0;
            int i_nenalezeno_celkem = 0;
            for (int i = 0; (i < pocet_radku_pol); i++) {
                vypocetni_sr_znacka = ((string)(vypocetni_sr.POL.Rows[i]["znacka"].ToString().Trim()));
                for (int j = 0; j < pozadovane_kody.Count; j++) {
                    if (vypocetni_sr_znacka == ((string)(pozadovane_kody[j].ToString()))) {
                        pozadovane_kody.RemoveAt(j);
                        i_naleseno_celkem = (i_naleseno_celkem + 1);
                        j = (j - 1);
                        break;
                    }
                    i_nenalezeno_celkem = (i_nenalezeno_celkem + 1);
                }
            }
            if (i_naleseno_celkem == pocet_pozadovanych_kodu) {
                 vypistiSR = true;
			}
            if(vypistiSR) {
				System.Data.DataSet dsObjednavka = (System.Data.DataSet)this.prvekVlastnost.VratVlastnosti(new string[] {
                                "nazev",
                                "znacka",
                                "k_mj",
                                "mnozstvi",
                                "k_cpv"});
				System.Data.DataSet dsStavba = (System.Data.DataSet)pprvek.Parent.VratVlastnosti(new string[] {
                                "nazev",
                                "znacka",
                                "sazba1",
                                "sazba2",
                                "sazba3"});
				
				System.Data.DataSet dsHlavicka_dop_info = (System.Data.DataSet)AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.Rozpocet, null);
				
				vypocetni_sr.Tables.Add("TiskData");
				//sloucím tabulku pro Crystal
				int iPocetDatovychSloupcu = vypocetni_sr.POL.Rows.Count;
				//vytvořím prazdné sloupce podle vypocetni_sr.POL.Rows.Count
				for (int i = 0; i < iPocetDatovychSloupcu ; i++) {
					vypocetni_sr.Tables["TiskData"].Columns.Add(i.ToString(), typeof(decimal));
				}
				System.Data.DataRow drTemp;
				drTemp = vypocetni_sr.Tables["TiskData"].NewRow();
				//naplním hodnoty
				for (int i = 0; i < iPocetDatovychSloupcu; i++) {
					vypocetni_sr.Tables["TiskData"].Columns[i].ColumnName = ((string)(vypocetni_sr.POL.Rows[i]["znacka"].ToString().Trim()));
					drTemp[i] = vypocetni_sr.POL.Rows[i]["oc_mena"];			
				}
				vypocetni_sr.Tables["TiskData"].Rows.Add(drTemp);
				
				
			    decimal m_35 = 0, m_23 = 0, m_35co = 0, m_23co = 0, m35 = 0, m23 = 0;		
				System.Data.DataRow[] result_sr = vypocetni_sr.POL.Select("znacka = 'B.1.1'");
                if (result_sr.Length != 0) {
					if (result_sr.Length!=0) {
						m_23=((decimal)result_sr[0]["zaklad2"]);
						m_23co=((decimal)result_sr[0]["zaklad3"]);
						m23=((decimal)result_sr[0]["zaklad1"]);
					}
                }
                //k m_23 a m23 se připočtou volby o pevné ceně
                result_sr = vypocetni_sr.POL.Select("znacka = 'A.5.3.1.1'");
                if (result_sr.Length != 0) {
					if (result_sr.Length!=0) {
						m_23+=((decimal)result_sr[0]["zaklad2"]);
						m_23co+=((decimal)result_sr[0]["zaklad3"]);
						m23+=((decimal)result_sr[0]["zaklad1"]);
					}
                }
                
                
                
                System.Data.DataRow[] result_sr2 = vypocetni_sr.POL.Select("znacka = 'B.2.1'");
                if (result_sr2.Length != 0) {
					if (result_sr2.Length!=0) {
						m_35=((decimal)result_sr2[0]["zaklad2"]);
						m_35co=((decimal)result_sr2[0]["zaklad3"]);
						m35=((decimal)result_sr2[0]["zaklad1"]);
					}
                }
                result_sr2 = vypocetni_sr.POL.Select("znacka = 'A.5.3.1.2'");
                if (result_sr2.Length != 0) {
					if (result_sr2.Length!=0) {
						m_35+=((decimal)result_sr2[0]["zaklad2"]);
						m_35co+=((decimal)result_sr2[0]["zaklad3"]);
						m35+=((decimal)result_sr2[0]["zaklad1"]);
					}
                }
				
				//do nastavení se přidají sloupce tak, aby report tabulka s nastavením byla prvkem v datasetu
	            this.TabulkaNastaveni.Columns.Add("z_dph5_1", typeof(decimal));
	            this.TabulkaNastaveni.Columns.Add("z_dph5_2", typeof(decimal));
	            this.TabulkaNastaveni.Columns.Add("z_dph19_1", typeof(decimal));
	            this.TabulkaNastaveni.Columns.Add("z_dph19_2", typeof(decimal));
	            this.TabulkaNastaveni.Columns.Add("zaklad1", typeof(decimal));
	            this.TabulkaNastaveni.Columns.Add("zaklad2", typeof(decimal));
				this.TabulkaNastaveni.Rows[0]["z_dph5_1"] = m_23;
				this.TabulkaNastaveni.Rows[0]["z_dph5_2"] = m_35;
				this.TabulkaNastaveni.Rows[0]["z_dph19_1"] = m_23co;
				this.TabulkaNastaveni.Rows[0]["z_dph19_2"] = m_35co;
				this.TabulkaNastaveni.Rows[0]["zaklad1"] = m23;
				this.TabulkaNastaveni.Rows[0]["zaklad2"] = m35;
				this.TabulkaNastaveni.AcceptChanges();									
				if (this.TabulkaNastaveni != null) {
					vypocetni_sr.Tables.Add(this.TabulkaNastaveni);
				}
				vypocetni_sr.Merge(dsObjednavka);
				vypocetni_sr.Merge(dsStavba);
				vypocetni_sr.Merge(dsHlavicka_dop_info);
				this.UpdateReportObjectsLocalization();
            } else {
				
				System.Data.DataSet dsTypySR = pvariant.VratVlastnostiZTabulky("c_sr_typy",new string[]{"kod","znacka","nazev"},"kod>0");
				//zjistím které značky nebyly nalezeny a vyplnim dataset
				System.Data.DataSet dataSetTisk=new System.Data.DataSet();
				
				dataSetTisk.Tables.Add("chybejici_polozky");
	            dataSetTisk.Tables["chybejici_polozky"].Columns.Add("znacka");
	            dataSetTisk.Tables["chybejici_polozky"].Columns.Add("nazev");
				System.Data.DataRow[] result;
				System.Data.DataRow drField1; 
				for(int i=0; i < pozadovane_kody.Count; i++) { 
					drField1 = dataSetTisk.Tables["chybejici_polozky"].NewRow();
					result = dsTypySR.Tables[0].Select("znacka='" + pozadovane_kody[i].ToString().Trim() + "'");
                    if (result.Length==0) {
						drField1["znacka"] = pozadovane_kody[i].ToString().Trim();
						drField1["nazev"] = "";
						dataSetTisk.Tables["chybejici_polozky"].Rows.Add(drField1);
					} else {
						if (result.Length == 1) {
							drField1["znacka"] = result[0]["znacka"];
							if ((result[0]["nazev"] != System.DBNull.Value)) {
								drField1["nazev"] = result[0]["nazev"];
							} else {
								drField1["nazev"] = "";
							}
							dataSetTisk.Tables["chybejici_polozky"].Rows.Add(drField1);
						} else {
							//dane cislo skrývá více než jednu záznamu - nemělo by na
							for (int j=0;j<result.Length;j++) {
								drField1["znacka"] = result[j]["znacka"].ToString().Trim();
								if ((result[j]["nazev"] != System.DBNull.Value)) {
									drField1["nazev"] = result[j]["nazev"].ToString().Trim();
								} else {
									drField1["nazev"] = "";
								}
			                    dataSetTisk.Tables["chybejici_polozky"].Rows.Add(drField1);
			                    drField1 = dataSetTisk.Tables["chybejici_polozky"].NewRow();
			                }
			            }
			        }
                }
				using (AspeSdilene.Utils.frmChybove_hlaseni dlg_chyb = new AspeSdilene.Utils.frmChybove_hlaseni(dataSetTisk.Tables["chybejici_polozky"],"Sestavu nelze vytisknout. V KL nejsou tyto položky:")) {
					dlg_chyb.ShowDialog();
				}
                vypocetni_sr = null;
            }
            this.UpdateReportObjectsLocalization();
            return vypocetni_sr;
		}
    }
}
