namespace AspeClient {
    using CrystalDecisions.CrystalReports.Engine;

    
    internal class EmptyLimitSheetReport : ReportBase {
        public EmptyLimitSheetReport(string cislo, AspeServer.Interface.IPrvek vstPrvek) {
			
			this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.LimitkySRozpisem;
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
					this._zalozka = new ucPrazdne();
				}
				return this._zalozka;
			}
		}
        public override ReportClass Report {
            get {
                if ((this._report == null))
				{
					this._report = new AspeClient.CR_cz.CR_Prazdny();
					this.JmenoDataSetu = "limitky_s_rozpisem";
				}
				return this._report;
            }
        }

		public override System.Data.DataSet VytvorDataSet()
		{
			this.UpdateReportObjectsLocalization();
			return null;
		}
		

    }
}
