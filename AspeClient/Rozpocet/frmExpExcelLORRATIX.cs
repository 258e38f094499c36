using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Aspose.Cells;
using AspeServer.Interface;

namespace AspeClient.Rozpocet
{
	/// <summary>
	/// Export rozpočtu do Excelu pro LORRATIX (a týž export pro OHL): objekty nejnižší úrovně varianty se zaškrtnutím
	/// (tabulka vyber, k_vety, jak ji čtou exporty serveru), data exportu dává IVarianta (VratDataExportExcelLORRATIX,
	/// VratDataExportExcelOHL); každá vrácená tabulka jde na jeden list sešitu se jmény sloupců v prvním řádku.
	/// Napsáno podle volajících (modulRozpocetControl.OnExportLORRATIX, OnExportOHL).
	/// </summary>
	public class frmExpExcelLORRATIX : DialogRozpoctu
	{
		/// <summary>
		/// Turns the table of objects, with their vyber flags, into the data to export. The
		/// two-argument constructor binds it to VratDataExportExcelLORRATIX, and other callers pass
		/// their own source.
		/// </summary>
		private readonly Func<DataTable, DataSet> zdrojDat;
		private readonly DataTable objekty = new DataTable();
		private readonly DataGridView grid = new DataGridView();

		public frmExpExcelLORRATIX(IVarianta varianta, ImageList obrazky)
			: this(varianta, obrazky, varianta.VratDataExportExcelLORRATIX)
		{
			// This runs after the chained constructor, so it replaces the title set there.
			Text = "Export do Excelu LORRATIX";
		}

		public frmExpExcelLORRATIX(IVarianta varianta, ImageList obrazky, Func<DataTable, DataSet> zdrojDat)
		{
			this.zdrojDat = zdrojDat;
			Text = "Export do Excelu";
			ClientSize = new Size(560, 440);
			objekty.Columns.Add("vyber", typeof(bool));
			objekty.Columns.Add("k_vety", typeof(int));
			objekty.Columns.Add("znacka", typeof(string));
			objekty.Columns.Add("nazev", typeof(string));
			DataTable dt = varianta.VratSeznamObjektuNaNejnizsichUrovnich();
			if (dt != null)
			{
				foreach (DataRow r in dt.Rows)
				{
					// The key may come as k_vety or kod. It must convert to int, since a DBNull or
					// text value throws here in the constructor.
					object kod = dt.Columns.Contains("k_vety") ? r["k_vety"] : r["kod"];
					// Every object starts selected.
					objekty.Rows.Add(true, Convert.ToInt32(kod),
						dt.Columns.Contains("znacka") ? r["znacka"].ToString().Trim() : "",
						dt.Columns.Contains("nazev") ? r["nazev"].ToString().Trim() : "");
				}
			}
			grid.Dock = DockStyle.Fill;
			grid.AllowUserToAddRows = false;
			grid.RowHeadersVisible = false;
			grid.DataSource = objekty;
			// Columns exist only once binding has generated them, so they are set up here, and
			// again after any rebind. Only vyber stays editable. k_vety is hidden but stays in the
			// table passed to the data source.
			grid.DataBindingComplete += delegate
			{
				foreach (DataGridViewColumn c in grid.Columns)
				{
					c.ReadOnly = c.DataPropertyName != "vyber";
					if (c.DataPropertyName == "k_vety") c.Visible = false;
				}
			};
			Obsah.Controls.Add(grid);
			btnOK.Text = "Export";
		}

		protected override bool Proved()
		{
			// Commits a check box that is still being edited, so the last click counts before the
			// selection is read.
			grid.EndEdit();
			if (objekty.Select("vyber = true").Length == 0)
			{
				MessageBox.Show("Vyberte objekty.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			string soubor;
			using (SaveFileDialog sfd = new SaveFileDialog { Filter = "Microsoft Excel 2010 (*.xlsx)|*.xlsx|Microsoft Excel (*.xls)|*.xls" })
			{
				// Cancelling returns before the data source is called, so nothing is fetched.
				if (sfd.ShowDialog(this) != DialogResult.OK) return false;
				soubor = sfd.FileName;
			}
			DataSet ds = zdrojDat(objekty);
			Workbook sesit = new Workbook();
			// A null data set leaves the new workbook with only its default sheet, which is still
			// saved.
			for (int t = 0; ds != null && t < ds.Tables.Count; t++)
			{
				// A new workbook already has one sheet, so table 0 uses it and each later table
				// adds one. Sheet t then matches table t.
				if (t > 0) sesit.Worksheets.Add();
				Worksheet list = sesit.Worksheets[t];
				DataTable tab = ds.Tables[t];
				for (int c = 0; c < tab.Columns.Count; c++)
					list.Cells[0, c].PutValue(tab.Columns[c].ColumnName);
				// Data starts in row 1, under the column names. DBNull cells stay empty.
				for (int r = 0; r < tab.Rows.Count; r++)
					for (int c = 0; c < tab.Columns.Count; c++)
						if (tab.Rows[r][c] != DBNull.Value) list.Cells[r + 1, c].PutValue(tab.Rows[r][c]);
			}
			// Aspose picks the file format from the extension, so both .xls and .xlsx are written
			// correctly.
			sesit.Save(soubor);
			return true;
		}
	}
}
