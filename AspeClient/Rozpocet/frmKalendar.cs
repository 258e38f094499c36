using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.Rozpocet
{
	/// <summary>
	/// Kalendář varianty: výjimky pracovní doby (r_kalendar: datum, typ_dne; typ 0 = nepracovní, jinak pracovní)
	/// nad svátky (c_svatky). Den se přidá nebo změní výběrem data a typu, odebere tlačítkem. VratData vrátí
	/// nastavené dny (datum, typ_dne, k_varianta); rozdíl proti uloženým spočte a uloží volající
	/// (RozpocetStrom: kalendář varianty, ZmenyVKalendari). Napsáno podle volajícího.
	/// </summary>
	public class frmKalendar : DialogRozpoctu
	{
		private readonly DataTable dny;
		private readonly DataGridView grid = new DataGridView();
		private readonly DateTimePicker dtpDatum = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 110 };
		private readonly ComboBox cbTyp = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 110 };

		public frmKalendar(DataTable kalendar, DataTable svatky)
		{
			Text = "Kalendář";
			ClientSize = new Size(460, 420);
			// The caller's table itself is used, not a copy, so every change made here lands in
			// it.
			dny = kalendar;

			cbTyp.Items.Add("Nepracovní");
			cbTyp.Items.Add("Pracovní");
			// SelectedIndex is used as the day type: 0 is nepracovní and 1 is pracovní. The item
			// order must not change.
			cbTyp.SelectedIndex = 0;
			Button btnNastav = new Button { Text = "Nastavit", Width = 80 };
			Button btnOdeber = new Button { Text = "Odebrat", Width = 80 };
			FlowLayoutPanel horni = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
			horni.Controls.AddRange(new Control[] { dtpDatum, cbTyp, btnNastav, btnOdeber });

			grid.Dock = DockStyle.Fill;
			grid.AllowUserToAddRows = false;
			grid.ReadOnly = true;
			grid.RowHeadersVisible = false;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			// Only the two columns declared below are shown.
			grid.AutoGenerateColumns = false;
			grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "datum", HeaderText = "Datum", Width = 120 });
			grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "typ_dne", HeaderText = "Typ dne (0 = nepracovní)", Width = 160 });
			// Sorting works on the view the grid shows, while dny.Rows keeps its own order.
			dny.DefaultView.Sort = "datum";
			grid.DataSource = dny.DefaultView;

			ListBox lbSvatky = new ListBox { Dock = DockStyle.Right, Width = 150 };
			if (svatky != null)
			{
				foreach (DataRow r in svatky.Rows)
					lbSvatky.Items.Add(svatky.Columns.Contains("nazev") ? r["nazev"].ToString().Trim() : r[0].ToString());
			}

			Obsah.Controls.Add(grid);
			Obsah.Controls.Add(lbSvatky);
			Obsah.Controls.Add(horni);

			// .Date drops the time of day, so Nastav compares whole dates.
			btnNastav.Click += delegate { Nastav(dtpDatum.Value.Date, (byte)cbTyp.SelectedIndex); };
			btnOdeber.Click += delegate
			{
				foreach (DataGridViewRow r in grid.SelectedRows)
				{
					DataRowView drv = r.DataBoundItem as DataRowView;
					// Delete removes a row added since the last AcceptChanges outright and marks
					// any other row Deleted, so VratData and Nastav skip it.
					if (drv != null) drv.Row.Delete();
				}
			};
		}

		/// <summary>
		/// Changes the type of a date that is already present, or otherwise adds a row, so each
		/// date appears at most once.
		/// </summary>
		private void Nastav(DateTime datum, byte typ)
		{
			foreach (DataRow r in dny.Rows)
			{
				// Deleted rows are skipped because reading their fields throws. A deleted date can
				// then be set again as a new row.
				if (r.RowState != DataRowState.Deleted && r["datum"] is DateTime && ((DateTime)r["datum"]).Date == datum)
				{
					// Converts the byte to the column's own type, so the assignment fits whatever
					// type the table uses.
					r["typ_dne"] = Convert.ChangeType(typ, dny.Columns["typ_dne"].DataType);
					return;
				}
			}
			DataRow novy = dny.NewRow();
			novy["datum"] = datum;
			novy["typ_dne"] = Convert.ChangeType(typ, dny.Columns["typ_dne"].DataType);
			dny.Rows.Add(novy);
		}

		/// <summary>Nastavené dny kalendáře (bez odebraných).</summary>
		public DataTable VratData()
		{
			// Clone copies only the schema. ImportRow keeps each row's values and state, so the
			// caller still sees which rows were added or changed.
			DataTable dt = dny.Clone();
			foreach (DataRow r in dny.Rows)
			{
				if (r.RowState != DataRowState.Deleted)
					dt.ImportRow(r);
			}
			return dt;
		}
	}
}
