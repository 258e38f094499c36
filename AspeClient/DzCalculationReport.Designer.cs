namespace AspeClient {
    using System;
    
    internal class DzCalculationReport : ReportBase
    {
        private System.Data.DataSet ds_imp;
        
        public DzCalculationReport(string cislo, System.Data.DataSet vstPrvek)
            {
			
			this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.OpisCiselnikuKalku;			
			ds_imp = vstPrvek.Copy();

			CisloSestavy = cislo;
		}
		
		public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
		{
			get
			{
				if (_zalozka == null)
				{
					_zalozka = new AspeClient.zalozkaParametry.uc_opis_kalk_dz();
				}
				return _zalozka;
			}
		}
		public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
		{
                     get
        {
            if ((this._report == null))
            {
                 
                this._report = new AspeClient.CR_cz.Modul_05_DZ.CR_opis_kalk_dz();
                this.JmenoDataSetu = "kr_pol_dz";
             }
            return this._report;
             }
		}

		public override System.Data.DataSet VytvorDataSet()
		{

			int i_pocet_radku;
			System.Data.DataSet result=new System.Data.DataSet();
			result=ds_imp;
			//protože značky čísleníků typ=1 jsou vlastně číselníky `Agregace
			i_pocet_radku = result.Tables["d_agregace_kalk"].Rows.Count;
			for (int i = 0; i< i_pocet_radku; i++) {	
				if (System.Convert.ToInt32(result.Tables["d_agregace_kalk"].Rows[i]["typ_ciselniku"]) == 1) {
					result.Tables["d_agregace_kalk"].Rows[i]["pkv"] = "Agregace";
				}
			}

			if (this.TabulkaNastaveni !=null) {
				result.Merge(this.TabulkaNastaveni);
			}
			
			System.Data.DataSet hDataSet = (System.Data.DataSet)AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(AspeServer.Interface.TISK_TYP_SESTAVY.Rozpocet, null);
			result.Merge(hDataSet);
			this.UpdateReportObjectsLocalization();
			return result;
        }
        
    }
}
