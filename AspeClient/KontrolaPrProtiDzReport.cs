/*
 * Prepares the data for the KONTROLA_PR_PROTI_DZ printout. The settings control and the report are
 * created lazily. VytvorDataSet passes six values from the first settings row to
 * ModulASPESpravce.Tisk and returns null when there are no settings or PolozkyRozp comes back
 * empty. Otherwise it appends a copy of the settings and merges in the common report header.
 */
using System.Windows.Forms;
using System.Collections;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer;
using AspeShared;

namespace AspeClient
{
	internal class KontrolaPrProtiDzReport : ReportBase
	{
		/// <summary>
		/// Backing field for the overridden CisloSestavy, which both constructors set.
		/// </summary>
		private string _cisloSestavy = "";
		private ArrayList kody;
		private int struktura;
		public KontrolaPrProtiDzReport(string cislo, IPrvek vstPrvek):base()
		{
			this.Jmeno=TISK_TYP_SESTAVY.KONTROLA_PR_PROTI_DZ;
			this.prvekVlastnost=vstPrvek;
			this.CisloSestavy=cislo;
		}
		/// <summary>
		/// Takes the item code list from the first argument, which must be an ArrayList;
		/// prvekVlastnost stays unset with this constructor.
		/// </summary>
		public KontrolaPrProtiDzReport(string cislo, params object[] vstup):base()
		{
			this.Jmeno=TISK_TYP_SESTAVY.KONTROLA_PR_PROTI_DZ;
			kody=(ArrayList)vstup[0];
			this.CisloSestavy=cislo;
		}

		// ===========================================================
		// vlastnosti potomka
		// ===========================================================
		public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
		{
			get
			{
				if(_zalozka==null)
				{
					// Receives kody, which is null when the IPrvek constructor was used.
					_zalozka = new zalozkaParametry.ucKontroraPRprotiDZ(this.kody);
				}
				return _zalozka;
			}
		}

		// ===========================================================
		public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
		{
			get
			{
				// Also rebuilds when _report holds a different report class, so the property
				// always returns a CR_KontrolaPRprotiDZ.
				if(_report==null || _report.GetType() != typeof(AspeClient.CR_cz.Modul_03_Stavba.CR_KontrolaPRprotiDZ))
				{
					_report = new AspeClient.CR_cz.Modul_03_Stavba.CR_KontrolaPRprotiDZ();
					JmenoDataSetu = "kontrola_PR_proti_DZ";
				}
				return _report;
			}
		}

		/// <summary>
		/// Dropping the instance makes the next read of Report build a fresh one.
		/// </summary>
		public void ClearReport()
		{
			if (_report!=null)
			{
				_report=null;
			}
		}

		// ===========================================================
		public override string CisloSestavy
		{
			get
			{
				return this._cisloSestavy;
			}
			set
			{
				this._cisloSestavy=value;
			}
		}

		// ===========================================================
		/// <summary>
		/// Vytvori a vrati dataset s tisknutymi daty
		/// </summary>
		public override DataSet VytvorDataSet()
		{
			DataSet dsTmp=null;
			object[] parm= new object[6];

			if(this.TabulkaNastaveni!=null)
			{
				parm[0]=this.TabulkaNastaveni.Rows[0]["VybranyPrvek"];
				parm[1]=this.TabulkaNastaveni.Rows[0]["SeznamPrvku"];
				parm[2]=this.TabulkaNastaveni.Rows[0]["VybranaDZ"];
				parm[3]=this.TabulkaNastaveni.Rows[0]["TypSestavy"];
				parm[4]=this.TabulkaNastaveni.Rows[0]["StrukturaObj"];
				parm[5]=this.TabulkaNastaveni.Rows[0]["ChybejiciVeVsechDZ"];

				// StrukturaObj must hold a non-null int here, or the cast throws.
				this.struktura=(int)this.TabulkaNastaveni.Rows[0]["StrukturaObj"];

				dsTmp =ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.KONTROLA_PR_PROTI_DZ,parm);
				if(dsTmp.Tables["PolozkyRozp"].Rows.Count==0)
					return null;
				// A copy is added because a DataTable can belong to only one DataSet.
				dsTmp.Tables.Add(this.TabulkaNastaveni.Copy());
			}
			if(dsTmp==null)
				return null;
			DataSet ds = ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.HLAVICKA_SESTAVY,null);
			dsTmp.Merge(ds);

			UpdateReportObjectsLocalization();

			return dsTmp;
		}
	}
}
