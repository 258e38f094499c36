namespace AspeClient {
    using CrystalDecisions.CrystalReports.Engine;
    using System;

    
    internal class WasteRecapReport : ReportBase {
        private int typ_sestavy;
        public WasteRecapReport(string cislo, AspeServer.Interface.IPrvek vstPrvek) {
			
			this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.RekapitulaceODPMI;			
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

					this._report = new AspeClient.CR_cz.Modul_03_Stavba.CR_rekapOdpady();

					this.JmenoDataSetu = "rekapitulace_odpady";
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
			
			System.Data.DataSet result=null;
			this.typ_sestavy = System.Convert.ToInt32(this.TabulkaNastaveni.Rows[0]["Typ_sestavy"]);
            result = (System.Data.DataSet)AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(this.Jmeno, new object[]{this.prvekVlastnost, this.typ_sestavy});
			//robustnost kódu - zjištění názvu zakázky a jeho přidání s tisku
            AspeServer.Interface.IPrvek pprvek = this.prvekVlastnost;
            while (pprvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.NT_ZAKAZKA)
            {
				pprvek = pprvek.Parent;
			}
			AspeServer.Interface.IZakazka pzakazka = ((AspeServer.Interface.IZakazka)(pprvek.Parent));
            System.Data.DataSet pds = pzakazka.VratVlastnosti(new string[] {
							"znacka",
							"nazev"});

			pds.Tables[0].TableName = "Zakazka";
			result.Merge(pds);

			if (result.Tables["odpady"].Rows.Count > 0) {
				this.TabulkaNastaveni.Columns.Add("NazevFormularu", typeof(string));
				this.TabulkaNastaveni.Columns.Add("znacka", typeof(string));
				this.TabulkaNastaveni.Columns.Add("nazev", typeof(string));
				this.TabulkaNastaveni.Columns.Add("cislo", typeof(string));

				
				//nadpis formuláře
				if (System.Convert.ToInt32(this.TabulkaNastaveni.Rows[0]["typ_sestavy"]) == 0) {
					this.TabulkaNastaveni.Rows[0]["NazevFormularu"] = "FORMULÁŘ 8 a";
					this.TabulkaNastaveni.Rows[0]["znacka"] = "A.5.3.1.1";
					this.TabulkaNastaveni.Rows[0]["nazev"] = "Název SO : ";
					this.TabulkaNastaveni.Rows[0]["cislo"] = "Číslo SO :";
				} else {
					this.TabulkaNastaveni.Rows[0]["NazevFormularu"] = "FORMULÁŘ 8 b";
					this.TabulkaNastaveni.Rows[0]["znacka"] = "A.5.3.1.2";
					this.TabulkaNastaveni.Rows[0]["nazev"] = "Název PS :";
					this.TabulkaNastaveni.Rows[0]["cislo"] = "Číslo PS :";
				}
				result.Tables.Add(this.TabulkaNastaveni);
				this.UpdateReportObjectsLocalization();
			} else {
				//nejsou žádné odpady
				result = null;
			}


			return result;

		}
		

    }
}
