namespace AspeClient {
    using System;
    
    internal class ImportOffersReport : ReportBase
    {
        private System.Data.DataTable dt_imp;
        
        public ImportOffersReport(string cislo, System.Data.DataTable vstPrvek)
                 {
			
			this.Jmeno = AspeServer.Interface.TISK_TYP_SESTAVY.ImportNabidek;			
			dt_imp = vstPrvek.Copy();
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
		public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
		{
                     get
        {
            if ((this._report == null))
            {
                 
                this._report = new AspeClient.CR_cz.CR_import_nabidek();
                this.JmenoDataSetu = "import_nabidek";
             }
            return this._report;
             }
		}

		public override System.Data.DataSet VytvorDataSet()
		{

			System.Data.DataRow dr_hlavicka = (this.dt_imp.Rows[0]);
			System.Data.DataTable dt_h = this.dt_imp.Clone();
			dt_h.TableName = "stavba";
			dt_h.ImportRow(dr_hlavicka);
			this.dt_imp.Rows[0].Delete();

			bool bKontrolniVypis=false;
			int index_posledniho_radku=this.dt_imp.Rows.Count-1;
			if ((index_posledniho_radku >= 0) && (this.dt_imp.Rows[index_posledniho_radku]["kontrola_typ"] != System.DBNull.Value) && (this.dt_imp.Rows[index_posledniho_radku]["kontrola_typ"].ToString().Equals("export"))) 
			{
				this.dt_imp.Rows.RemoveAt(index_posledniho_radku);
				bKontrolniVypis=true;
			}

			dt_h.Columns.Add("typ", typeof(int));
			dt_h.Rows[0]["typ"] = (bKontrolniVypis) ? 1:0;

            System.Data.DataSet ds = new System.Data.DataSet();

			ds.Tables.Add(dt_imp);
			ds.Tables.Add(dt_h);
			this.UpdateReportObjectsLocalization();
			return ds;
		}
    }
}
