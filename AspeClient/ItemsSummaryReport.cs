/*
 * Builds the dataset for a summary of items based on change sheets. It takes the KodRStrom of the
 * element, whether variant or stage, sends it to the server's Tisk, and accepts only a two-table
 * result, to which it adds a copy of the settings table. The report number is fixed at "3.9.7"
 * whatever is passed as cislo, and Report only returns whatever _report already holds.
 */
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using AspeServer.Interface;
using System.Data;

namespace AspeClient
{
	internal class ItemsSummaryReport:ReportBase
	{
		private string _cisloSestavy = "";
		
		public ItemsSummaryReport(string cislo,IPrvek vstPrvek)
		{
			this.Jmeno = TISK_TYP_SESTAVY.NaPodkladeZBV;//167
			prvekVlastnost = vstPrvek;
			CisloSestavy = "3.9.7";
		}

		public void ClearReport()
		{
			if (_report != null)
			{
				_report = null;
			}
		}
		public override Control ZalozkaNastaveniSestavy
		{
			get{
				_zalozka = new zalozkaParametry.ucPolozkyZalozenyZBV();
				return _zalozka;}
		}
		public override ReportClass Report
		{
			get{
				return _report;
			}
		}

		public override string CisloSestavy
		{
			get
			{
				return _cisloSestavy;
			}
			set
			{
				_cisloSestavy = value;
			}
		}

		public override DataSet VytvorDataSet()
		{
			DataSet ds = null;
			object [] parametry = new object[1];
			int kodUser = - 1;
			// Any element that is neither IVarianta nor IEtapa makes the cast throw
			// InvalidCastException.
			if (prvekVlastnost is IVarianta)
			{
				kodUser = ((IVarianta)prvekVlastnost).KodRStrom;
			}
			else
			{
				kodUser = ((IEtapa)prvekVlastnost).KodRStrom;
			}
			parametry[0] = (object)kodUser;
			ds = Tools.SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.NaPodkladeZBV,parametry);
			if (ds != null)
			{
                // A null result, or any table count other than two, makes the method return null.
                if (ds.Tables.Count == 2)
                {
                    ds.Tables.Add(this.TabulkaNastaveni.Copy());
                    return ds;

                }
                return null;
            }
            return null;
        }
	}
}
