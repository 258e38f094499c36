namespace AspeClient {
    using CrystalDecisions.CrystalReports.Engine;
    using System;

    
    internal class FurtherBudgetReport : ReportBase {
        private int typ_sestavy;
        public FurtherBudgetReport(string cislo, AspeServer.Interface.IPrvek vstPrvek) {
			
			this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.RozpocetDalsiSO;
			this.prvekVlastnost = vstPrvek;
			
			//vytvořím tisk dle čísla
			CisloSestavy = cislo;

        }
		
		
		public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
		{
			get
			{
				if (this._zalozka == null)
				{
					this._zalozka = new zalozkaParametry.ucRadioSELDARO(this.prvekVlastnost, CisloSestavy);
				}
				return this._zalozka;
			}
		}
        public override ReportClass Report {
            get {
                if ((this._report == null))
				{
                    this.typ_sestavy = System.Convert.ToInt32(this.TabulkaNastaveni.Rows[0]["Typ_sestavy"]);
					this._report = new AspeClient.CR_cz.Modul_03_Stavba.CR_Rozpocet_dalsi_SO();
					
					this.JmenoDataSetu = "rozpocet_SO";
				}
                return this._report;
            }
        }

        public AspeServer.Interface.IPrvek PrvekVlastnost
        {
            get
            {
                return this.prvekVlastnost;
            }
            set
            {
                this.prvekVlastnost = value;
            }
        }

        public override System.Data.DataSet VytvorDataSet()
		{
			
			//spouštet vyhledání datasetu až při spuštění samotného tisku
            this.typ_sestavy = System.Convert.ToInt32(this.TabulkaNastaveni.Rows[0]["Typ_sestavy"]);

			System.Data.DataSet result=null;
			result = (System.Data.DataSet)AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(this.Jmeno, new object[]{this.prvekVlastnost, this.typ_sestavy});

				
			if (result.Tables.Contains("chybova_hlaseni"))
			{
				if (result.Tables["chybova_hlaseni"].Rows.Count == 0)
				{
					if (this.TabulkaNastaveni != null) {
						this.TabulkaNastaveni.Columns.Add("NazevFormularu", typeof(string));
						this.TabulkaNastaveni.Columns.Add("NazevTisku", typeof(string));
						this.TabulkaNastaveni.Columns.Add("nazev", typeof(string));
						this.TabulkaNastaveni.Columns.Add("cislo", typeof(string));
						if (System.Convert.ToInt32(this.TabulkaNastaveni.Rows[0]["typ_sestavy"]) == 0) {
							this.TabulkaNastaveni.Rows[0]["NazevFormularu"] = "FORMULÁŘ 7 a";
							this.TabulkaNastaveni.Rows[0]["NazevTisku"] = "DALŠÍ ROZPOČTOVÉ NÁKLADY pro SO";
							this.TabulkaNastaveni.Rows[0]["nazev"] = "Název SO :";
							this.TabulkaNastaveni.Rows[0]["cislo"] = "Číslo SO :";
						} else {
							this.TabulkaNastaveni.Rows[0]["NazevFormularu"] = "FORMULÁŘ 7 b";
							this.TabulkaNastaveni.Rows[0]["NazevTisku"] = "DALŠÍ ROZPOČTOVÉ NÁKLADY pro PS";
							this.TabulkaNastaveni.Rows[0]["nazev"] = "Název PS :";
							this.TabulkaNastaveni.Rows[0]["cislo"] = "Číslo PS :";
						}
						result.Tables.Add(this.TabulkaNastaveni);
						
				}
					this.UpdateReportObjectsLocalization();
				} else {
					using (AspeSdilene.Utils.frmChybove_hlaseni dlg_chyb = new AspeSdilene.Utils.frmChybove_hlaseni(result.Tables["chybova_hlaseni"],"Sestavu nelze vytisknout. V KL nejsou tyto položky:")) {
							dlg_chyb.ShowDialog();
							result=null;
					}
				}
			}
			
            return result;


		}
		

    }
}
