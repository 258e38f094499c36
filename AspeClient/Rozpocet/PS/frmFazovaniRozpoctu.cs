/*
 * Loads the items of one stage with their phase into an editable grid, stamps the phase picked in
 * the lookup box onto ticked items, and on OK hands the whole DataSet back to the variant. Init
 * must run first: it loads and binds the data, and both PriradFazi and Proved do nothing while ds
 * is null.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeServer.Interface;

namespace AspeClient.Rozpocet.PS
{
	/// <summary>
	/// Fázování položek objektu: seznam položek etapy s jejich fází (IVarianta.VratFazovaniOPD, sloupce vyber,
	/// cf_kod, cf_znacka a jejich původní hodnoty *_puv). Zaškrtnutým položkám se přiřadí fáze z číselníku fázování,
	/// OK uloží změněné (UlozFazovaniOPD). Napsáno podle volajícího (RozpocetStrom: fázování rozpočtu).
	/// </summary>
	public class frmFazovaniRozpoctu : DialogRozpoctu
	{
		private IVarianta varianta;
		private int kodEtapy;
		private int kodObjektu;
		private DataSet ds;
		private readonly DataGridView grid = new DataGridView();
		/// <summary>
		/// Lookup over the phase list, with a second box showing the nazev column next to the code.
		/// </summary>
		private readonly AspeClient.modulCiselniky.ucAutoLookUpTextBox ucFaze = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();

		public frmFazovaniRozpoctu()
		{
			Text = "Fázování rozpočtu";
			ClientSize = new Size(640, 460);
			ucFaze.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Fazovani;
			ucFaze.SecondTextBoxVisible = true;
			ucFaze.SecondTextExpression = "\"nazev\"";
			ucFaze.Width = 300;
			Button btnPrirad = new Button { Text = "Přiřadit vybraným", Width = 130 };
			btnPrirad.Click += delegate { PriradFazi(); };
			FlowLayoutPanel horni = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
			horni.Controls.Add(new Label { Text = "Fáze", AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
			horni.Controls.Add(ucFaze);
			horni.Controls.Add(btnPrirad);
			grid.Dock = DockStyle.Fill;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.RowHeadersVisible = false;
			Obsah.Controls.Add(grid);
			Obsah.Controls.Add(horni);
		}

		public void Init(IVarianta varianta, int kod_etapy, int kod_objektu)
		{
			this.varianta = varianta;
			kodEtapy = kod_etapy;
			kodObjektu = kod_objektu;
			ds = varianta.VratFazovaniOPD(kodEtapy, -1);
			DataTable dt = ds.Tables[0];
			grid.DataSource = dt;
			foreach (DataGridViewColumn c in grid.Columns)
			{
				// Only the vyber tick column is editable, so phase cells change only through
				// PriradFazi.
				c.ReadOnly = c.DataPropertyName != "vyber";
				// These columns are hidden but stay in the DataTable, so the DataSet passed to
				// UlozFazovaniOPD still carries them.
				if (c.DataPropertyName.EndsWith("_puv") || c.DataPropertyName == "kod" || c.DataPropertyName == "cf_kod")
					c.Visible = false;
			}
		}

		private int KodFaze
		{
			// Gives -1 whenever the lookup holds no boxed int, for example when nothing has been
			// picked.
			get { return ucFaze.likeTextBox.KodX is int ? Convert.ToInt32(ucFaze.likeTextBox.KodX) : -1; }
		}

		private void PriradFazi()
		{
			if (ds == null || KodFaze <= 0) return;
			// Commits a pending checkbox edit so the last tick reaches its DataRow before the loop
			// reads vyber.
			grid.EndEdit();
			foreach (DataRow r in ds.Tables[0].Rows)
			{
				// A row counts as ticked when vyber holds either boolean true or integer 1.
				if (!Equals(r["vyber"], true) && !Equals(r["vyber"], 1)) continue;
				r["cf_kod"] = KodFaze;
				r["cf_znacka"] = ucFaze.likeTextBox.Text.Trim();
			}
		}

		protected override bool Proved()
		{
			if (ds == null) return true;
			grid.EndEdit();
			// The phase code is read from the lookup again here, so it is whatever is selected at
			// the moment OK is pressed.
			varianta.UlozFazovaniOPD(ds, KodFaze, -1, kodObjektu);
			return true;
		}
	}
}
