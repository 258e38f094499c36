namespace AspeClient {
    using CrystalDecisions.CrystalReports.Engine;

    
    internal class LimitSheetWithBreakdownReport : ReportBase {
        private System.Data.DataSet ds;
        
        public LimitSheetWithBreakdownReport(string cislo, System.Data.DataSet vstPrvek) {
			this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.Kalkulace;
			ds = vstPrvek.Copy();
			CisloSestavy = cislo;
              
        }
		
		
		public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
		{
			get
			{
				if (_zalozka == null)	
				{
					_zalozka = new ucPrazdne();
				}
				return _zalozka;
			}
		}
		public override ReportClass Report
		{
            get {
                if ((this._report == null))
                {
					_report = new AspeClient.CR_cz.Modul_04_Kalkulace.CR_limitky_s_rozpisem();
					JmenoDataSetu = "limitky_s_rozpisem";
                 }
				return this._report;
            }
		}

		public override System.Data.DataSet VytvorDataSet()
		{
			System.Data.DataSet dsHDI = (System.Data.DataSet)AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.Rozpocet, null);
			ds.Merge(dsHDI);
			this.UpdateReportObjectsLocalization();
			return ds;
        }
		

    }
}
