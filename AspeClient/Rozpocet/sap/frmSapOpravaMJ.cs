using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeClient.Rozpocet.sap
{
	/// <summary>
	/// Oprava MJ před exportem do SAP: potřeby kalkulací položek pod objekty nákladového objektu (jednou za značku,
	/// typ PKV a MJ, IVarianta.SAPVratSeznamPolozkyKalk) s volbou nové MJ z c_mj. OK změní MJ potřebám
	/// (SAPUlozMjNaPolozkyKalk) i položkám téže značky a typu PKV (SAPUlozMjNaObjektu).
	/// Napsáno podle volajícího (frmExportSap: krok kontroly MJ; Init s kódem NO a kódy etap, r_etapy_var).
	/// </summary>
	public class frmSapOpravaMJ : DialogRozpoctu
	{
		private IVarianta varianta;
		private readonly ArrayList objekty = new ArrayList();
		private DataTable potreby;
		private readonly DataGridView grid = new DataGridView();

		public frmSapOpravaMJ()
		{
			Text = "Oprava MJ pro SAP";
			ClientSize = new Size(620, 420);
			grid.Dock = DockStyle.Fill;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.RowHeadersVisible = false;
			grid.AutoGenerateColumns = false;
			Obsah.Controls.Add(grid);
		}

		/// <param name="kodNO">kód nákladového objektu</param>
		/// <param name="etapy">kódy etap (r_etapy_var) s položkami nákladového objektu</param>
		public void Init(IVarianta varianta, int kodNO, ArrayList etapy)
		{
			this.varianta = varianta;
			objekty.Clear();
			foreach (object kodEtapy in etapy)
			{
				IRstrom etapa = varianta.VratIPrvek(TYP_UZLU.Objekt, Convert.ToInt32(kodEtapy)) as IRstrom;
				if (etapa != null) objekty.Add(etapa.KodRStrom);
			}
			DataSet ds = objekty.Count > 0 ? varianta.SAPVratSeznamPolozkyKalk(objekty) : null;
			potreby = ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
			if (!potreby.Columns.Contains("k_mj_nova"))
				potreby.Columns.Add("k_mj_nova", typeof(int));
			foreach (DataRow r in potreby.Rows)
				r["k_mj_nova"] = r["k_mj"];

			DataTable mj = varianta.VratVlastnostiZTabulky("c_mj", new string[] { "kod", "znacka" }, "kod > 0").Tables[0];
			grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "znacka", HeaderText = "Značka", ReadOnly = true, Width = 150 });
			grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "znacka_pkv", HeaderText = "Typ PKV", ReadOnly = true, Width = 100 });
			grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "mj", HeaderText = "MJ", ReadOnly = true, Width = 80 });
			grid.Columns.Add(new DataGridViewComboBoxColumn
			{
				DataPropertyName = "k_mj_nova",
				HeaderText = "Nová MJ",
				DataSource = mj,
				DisplayMember = "znacka",
				ValueMember = "kod",
				Width = 120
			});
			grid.DataSource = potreby;
		}

		protected override bool Proved()
		{
			grid.EndEdit();
			foreach (DataRow r in potreby.Rows)
			{
				if (r["k_mj_nova"] == DBNull.Value || Equals(r["k_mj_nova"], r["k_mj"])) continue;
				int kTypPkv = Convert.ToInt32(r["k_typ_pkv"]);
				int kMj = r["k_mj"] == DBNull.Value ? -1 : Convert.ToInt32(r["k_mj"]);
				int kMjNova = Convert.ToInt32(r["k_mj_nova"]);
				string znacka = r["znacka"].ToString();
				varianta.SAPUlozMjNaPolozkyKalk(objekty, kTypPkv, kMj, znacka, kMjNova);
				varianta.SAPUlozMjNaObjektu(objekty, kTypPkv, kMj, znacka, kMjNova);
			}
			return true;
		}
	}
}
