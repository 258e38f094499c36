/*
 * Loads the variant's UNIXML items into a grid where only joc can be edited, and saves edited
 * prices on request. AcceptChanges right after loading marks every row Unchanged, so GetChanges
 * later returns only rows edited since the last save. Uloz sends those as kod/cena pairs and
 * accepts again. With no rows the constructor stops early and sets _frmIsCanceled, and the grid is
 * never built.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.Rozpocet.Oceneni
{
	/// <summary>
	/// Ocenění položek s atributem UNIXML: seznam položek varianty s hodnotou atributu UNIXML a jednotkovou cenou
	/// (IVarianta.OcenUNIXML: kod, znacka, nazev, nazev_hodnoty, joc); změněné ceny uloží
	/// HromadnaZmenaJednotkoveCenyPolozek. Bez položek se okno neotevře (_frmIsCanceled).
	/// Napsáno podle volajícího (RozpocetStrom.OcenUNIXML: okno nemodální).
	/// </summary>
	public class frmOceneniUNIXML : AspeClient.Tools.AspeBaseForm
	{
		public bool _frmIsCanceled;
		private readonly DataTable polozky;
		private readonly DataGridView grid = new DataGridView();

		public frmOceneniUNIXML()
		{
			Text = "Ocenění UNIXML";
			ClientSize = new Size(720, 480);
			DataSet ds = AktualniV.Varianta.IVar.OcenUNIXML();
			polozky = ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null;
			if (polozky == null || polozky.Rows.Count == 0)
			{
				MessageBox.Show("Varianta nemá položky k ocenění.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
				_frmIsCanceled = true;
				return;
			}
			polozky.AcceptChanges();
			grid.Dock = DockStyle.Fill;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.RowHeadersVisible = false;
			grid.DataSource = polozky;
			foreach (DataGridViewColumn c in grid.Columns)
			{
				c.ReadOnly = c.DataPropertyName != "joc";
				if (c.DataPropertyName == "kod") c.Visible = false;
			}
			Button btnUloz = new Button { Text = "Uložit ceny", Width = 110 };
			Button btnZavri = new Button { Text = "Zavřít", Width = 90 };
			btnUloz.Click += delegate { Uloz(); };
			btnZavri.Click += delegate { Close(); };
			FlowLayoutPanel dole = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
			dole.Controls.Add(btnZavri);
			dole.Controls.Add(btnUloz);
			Controls.Add(grid);
			Controls.Add(dole);
		}

		private void Uloz()
		{
			// Commits a cell still being edited so its value counts as a change.
			grid.EndEdit();
			DataTable zmenene = polozky.GetChanges(DataRowState.Modified);
			if (zmenene == null) return;
			DataTable dt = new DataTable();
			dt.Columns.Add("kod", typeof(int));
			dt.Columns.Add("cena", typeof(decimal));
			foreach (DataRow r in zmenene.Rows)
				dt.Rows.Add(Convert.ToInt32(r["kod"]), r["joc"] == DBNull.Value ? 0m : Convert.ToDecimal(r["joc"]));
			AktualniV.Varianta.IVar.HromadnaZmenaJednotkoveCenyPolozek(dt, false);
			// Resets the baseline so the next save does not resend the same rows.
			polozky.AcceptChanges();
		}
	}
}
