namespace AspeClient {
    using CrystalDecisions.CrystalReports.Engine;
    using System;

    internal class SuppliersReport : ReportBase {
        private string _cisloSestavy = "";
        public SuppliersReport(string cislo, AspeServer.Interface.IPrvek vstPrvek) {
            this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.HadiceOdberateli;
            prvekVlastnost = vstPrvek;
            this.CisloSestavy = cislo;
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
					_report = new AspeClient.CR_cz.CR_Prazdny();
					JmenoDataSetu = "dodavatele";
				}
				return this._report;
			}
		}

        public override string CisloSestavy
        {
            get
            {
                string pnaz = this.TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString().Trim();
                pnaz = _cisloSestavy + "." + pnaz;

                return pnaz;
            }

            set
            {
                _cisloSestavy = value;
            }
        }


		public override System.Data.DataSet VytvorDataSet()
		{
            System.Data.DataSet result = (System.Data.DataSet)AspeClient.Tools.SdileneObjekty.ModulASPESpravce.Tisk(this.Jmeno, new object[]{this.prvekVlastnost});
			this.UpdateReportObjectsLocalization();
			return result;
        }
    }
}
