/*
 * Prints a dataset supplied by the caller without loading anything. The constructor keeps a copy,
 * the settings tab is an empty control, and VytvorDataSet returns that copy after updating
 * localization.
 */
using System.Windows.Forms;
using AspeServer.Interface;
using AspeSdilene;
using CrystalDecisions.CrystalReports.Engine;
using AspeClient;
using static AspeClient.Tools.SdileneObjekty;
using System.Data;

namespace AspeClient
{
	internal class PendingApprovalItemsReport : ReportBase
	{
        DataSet dsData;
		public PendingApprovalItemsReport(string cislo, DataSet vstData):base()
		{
			this.Jmeno= TISK_TYP_SESTAVY.SEZNAM_POL_KE_SCHVAL;
            // Because this is a copy, later changes to the caller's dataset do not reach the
            // printout.
            this.dsData = vstData.Copy();
			this.CisloSestavy=cislo;
		}
		
		// ===========================================================
		public override System.Windows.Forms.Control ZalozkaNastaveniSestavy
		{
			get
			{
				if(_zalozka==null)
				{
                    _zalozka = new ucPrazdne();
				}
				return _zalozka;
			}
		}

		// ===========================================================
		public override CrystalDecisions.CrystalReports.Engine.ReportClass Report
		{
			get
			{
				if(_report==null)
				{
					_report = new AspeClient.CR_cz.Modul_03_Stavba.CR_seznam_pol_ke_schval();
					JmenoDataSetu = "seznam_pol_ke_schvaleni";
				}
				return _report;
			}
		}
		
		// ===========================================================
		/// <summary>
		/// Vytvori a vrati dataset s tisknutymi daty
		/// </summary>
		public override DataSet VytvorDataSet()
		{
			UpdateReportObjectsLocalization();
			// Each call returns the same stored instance.
			return dsData;
		}
	}
}
