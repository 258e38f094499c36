/*
 * Lists the disputed item quantities of one stage in two read-only tabs, filled by two calls to
 * the variant that differ only in a boolean flag. "Smazat vybrané" collects the kod values of the
 * rows selected in the active tab, asks for confirmation, deletes them through the variant and
 * reloads both tabs. Init must be called before the form is shown, because it stores the variant,
 * stage code and podzakázka code that every later load and delete uses.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeServer.Interface;

namespace AspeClient.Rozpocet.PS
{
	/// <summary>
	/// Zpochybněná množství položek etapy (r_polozky_dod_kontrola): záložky nekontrolované a kontrolované
	/// (IVarianta.VratZpochybnenePolozkyKontrolovaneNEBONeKontrolovane), vybrané lze smazat (SmazZpochybnenePolozky).
	/// Napsáno podle volajícího (RozpocetStrom: zpochybněná množství; Init s kódem etapy a podzakázky).
	/// </summary>
	public class frmZpochybneneMnozstvi : AspeClient.Tools.AspeBaseForm
	{
		private IVarianta varianta;
		private int kodStromEtapy;
		private int dodatek;
		/// <summary>
		/// Both grids are built in field initializers, so they already exist when the constructor
		/// places them in the tabs.
		/// </summary>
		private readonly DataGridView gridNekontrolovane = NovyGrid();
		private readonly DataGridView gridKontrolovane = NovyGrid();

		public frmZpochybneneMnozstvi()
		{
			Text = "Zpochybněná množství";
			ClientSize = new Size(700, 460);
			StartPosition = FormStartPosition.CenterParent;
			TabControl tc = new TabControl { Dock = DockStyle.Fill };
			TabPage tpN = new TabPage("Nekontrolované");
			TabPage tpK = new TabPage("Kontrolované");
			tpN.Controls.Add(gridNekontrolovane);
			tpK.Controls.Add(gridKontrolovane);
			tc.TabPages.Add(tpN);
			tc.TabPages.Add(tpK);
			Button btnSmaz = new Button { Text = "Smazat vybrané", Width = 120 };
			Button btnZavri = new Button { Text = "Zavřít", Width = 90, DialogResult = DialogResult.Cancel };
			// Deletion acts on the grid of the tab selected at click time; index 0 is
			// Nekontrolované because that tab is added first.
			btnSmaz.Click += delegate { SmazVybrane(tc.SelectedIndex == 0 ? gridNekontrolovane : gridKontrolovane); };
			// With right-to-left flow, Zavřít, which is added first, sits at the right edge and
			// Smazat to its left.
			FlowLayoutPanel dole = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
			dole.Controls.Add(btnZavri);
			dole.Controls.Add(btnSmaz);
			Controls.Add(tc);
			Controls.Add(dole);
			CancelButton = btnZavri;
		}

		/// <summary>
		/// Full-row selection lets SmazVybrane read whole rows from SelectedRows.
		/// </summary>
		private static DataGridView NovyGrid()
		{
			return new DataGridView
			{
				Dock = DockStyle.Fill,
				ReadOnly = true,
				AllowUserToAddRows = false,
				RowHeadersVisible = false,
				SelectionMode = DataGridViewSelectionMode.FullRowSelect
			};
		}

		/// <param name="kod_radu">kód r_strom etapy</param>
		/// <param name="id_podzakazky">kód r_strom podzakázky (dodatek); -1 = bez omezení</param>
		public void Init(IVarianta varianta, int kod_radu, int id_podzakazky)
		{
			this.varianta = varianta;
			kodStromEtapy = kod_radu;
			dodatek = id_podzakazky;
			// Loads immediately, so the form shows data as soon as Init returns.
			Nacti();
		}

		private void Nacti()
		{
			// The result with false goes to the Nekontrolované grid, and the result with true goes
			// to the Kontrolované grid.
			DataSet n = varianta.VratZpochybnenePolozkyKontrolovaneNEBONeKontrolovane(kodStromEtapy, dodatek, false);
			DataSet k = varianta.VratZpochybnenePolozkyKontrolovaneNEBONeKontrolovane(kodStromEtapy, dodatek, true);
			// A null DataSet or one without tables leaves the grid unbound and empty.
			gridNekontrolovane.DataSource = n != null && n.Tables.Count > 0 ? n.Tables[0] : null;
			gridKontrolovane.DataSource = k != null && k.Tables.Count > 0 ? k.Tables[0] : null;
		}

		private void SmazVybrane(DataGridView grid)
		{
			ArrayList kody = new ArrayList();
			// Rows with no bound DataRowView, no kod column or a DBNull kod are skipped. For
			// example, three selected rows with one null kod give two codes.
			foreach (DataGridViewRow r in grid.SelectedRows)
			{
				DataRowView drv = r.DataBoundItem as DataRowView;
				if (drv != null && drv.Row.Table.Columns.Contains("kod") && drv["kod"] != DBNull.Value)
					kody.Add(drv["kod"]);
			}
			// With no codes to delete, the user gets no prompt and no call is made to the variant.
			if (kody.Count == 0) return;
			if (MessageBox.Show("Smazat vybraná zpochybnění?", "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			varianta.SmazZpochybnenePolozky(kody);
			// Both tabs are reloaded, not only the active one.
			Nacti();
		}
	}
}
