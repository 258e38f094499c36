using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeShared.Importy;
using AspeClient.Tools;

namespace AspeClient.modulAspe.HromadneAkce
{
	/// <summary>
	/// Import kalkulační nabídky verze 7 jako rozpočtu (import rozpočtu ho nabídne, když vybraný soubor je nabídka,
	/// DialogResult.Ignore): volby importu (zakázka, typ ceny: ucVolbyImportuv7Nabidk), výběr rozpočtů nabídky
	/// a import na serveru (ImodulAspe.ImportNabidekJakoRozpoctuv7). Data nabídky se čtou z jejích souborů FoxPro
	/// (VFP OLE DB jako import rozpočtu v7): '{prefix}z.dbf' zakázka, '{prefix}e.dbf' objekty, '{prefix}.dbf'
	/// rozpočty (cobjektu, cis_rozp), '{prefix}v.dbf' položky; vybrané rozpočty jdou v tabulce vybrane (CObjektu, cis_rozp).
	/// VytvorenaVarianta je kód založené varianty. Napsáno podle volajících (StromUtvary, RozpocetStrom).
	/// </summary>
	public class frmImportRozpNabidk : AspeBaseForm
	{
		public AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookSoubor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
		private readonly ucVolbyImportuv7Nabidk ucVolby = new ucVolbyImportuv7Nabidk();
		private readonly CheckedListBox clbRozpocty = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
		private DataTable rozpocty;
		private object vytvorenaVarianta;

		public frmImportRozpNabidk()
		{
			Text = "Import nabídky jako rozpočtu";
			ClientSize = new Size(640, 560);
			StartPosition = FormStartPosition.CenterParent;

			Panel horni = new Panel { Dock = DockStyle.Top, Height = 34 };
			Button btnSoubor = new Button { Text = "...", Width = 30, Anchor = AnchorStyles.Top | AnchorStyles.Right };
			ucAutoLookSoubor.Location = new Point(8, 6);
			ucAutoLookSoubor.Width = ClientSize.Width - 50;
			ucAutoLookSoubor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			btnSoubor.Location = new Point(ClientSize.Width - 38, 5);
			btnSoubor.Click += delegate { VyberSoubor(); };
			horni.Controls.Add(ucAutoLookSoubor);
			horni.Controls.Add(btnSoubor);

			ucVolby.Dock = DockStyle.Top;
			GroupBox gbRozpocty = new GroupBox { Text = "Rozpočty nabídky", Dock = DockStyle.Fill };
			gbRozpocty.Controls.Add(clbRozpocty);

			Button btnOK = new Button { Text = "Importovat", Width = 100 };
			Button btnStorno = new Button { Text = "Storno", Width = 90, DialogResult = DialogResult.Cancel };
			btnOK.Click += delegate { Importuj(); };
			FlowLayoutPanel dole = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
			dole.Controls.Add(btnStorno);
			dole.Controls.Add(btnOK);

			Controls.Add(gbRozpocty);
			Controls.Add(ucVolby);
			Controls.Add(horni);
			Controls.Add(dole);
			CancelButton = btnStorno;
		}

		/// <summary>Kód založené (nebo doplněné) varianty; null, dokud import neproběhl.</summary>
		public object VytvorenaVarianta
		{
			get { return vytvorenaVarianta; }
		}

		/// <param name="volanoOdkud">uzel, z něhož se import volá (podnik, zakázka, varianta)</param>
		/// <param name="kodZakazky">kód uzlu volání</param>
		/// <param name="kodUtvaru">útvar; null = lze jen přidat k existující zakázce</param>
		/// <param name="predvolenaCesta">soubor, který uživatel vybral v importu rozpočtu</param>
		public DialogResult ShowDialog(TYP_UZLU volanoOdkud, object kodZakazky, object kodUtvaru, string predvolenaCesta)
		{
			ucVolby.Init(volanoOdkud, kodZakazky, kodUtvaru);
			ucAutoLookSoubor.likeTextBox.Text = predvolenaCesta ?? string.Empty;
			if (!string.IsNullOrEmpty(predvolenaCesta))
				NactiRozpocty();
			return ShowDialog();
		}

		private void VyberSoubor()
		{
			using (OpenFileDialog ofd = new OpenFileDialog { Filter = "Nabídka (*.dbf)|*.dbf|*.*|*.*" })
			{
				if (ofd.ShowDialog(this) != DialogResult.OK) return;
				ucAutoLookSoubor.likeTextBox.Text = ofd.FileName;
			}
			NactiRozpocty();
		}

		private string Slozka { get { return Path.GetDirectoryName(ucAutoLookSoubor.likeTextBox.Text); } }
		private string Prefix { get { return Path.GetFileNameWithoutExtension(ucAutoLookSoubor.likeTextBox.Text); } }

		private void NactiRozpocty()
		{
			clbRozpocty.Items.Clear();
			rozpocty = Nacti("SELECT * FROM '{0}.dbf' ORDER BY cobjektu");
			if (rozpocty == null) return;
			foreach (DataRow r in rozpocty.Rows)
				clbRozpocty.Items.Add(string.Format("{0} / {1}  {2}", r["cobjektu"].ToString().Trim(), r["cis_rozp"].ToString().Trim(),
					rozpocty.Columns.Contains("text") ? r["text"].ToString().Trim() : ""), true);
		}

		/// <summary>Tabulka souboru nabídky (dotaz s {0} = předpona souborů); null, když se nedá přečíst.</summary>
		private DataTable Nacti(string dotaz)
		{
			try
			{
				using (OleDbConnection con = new OleDbConnection(string.Format("Provider=VFPOLEDB.1; Data Source={0};", Slozka)))
				using (OleDbDataAdapter ad = new OleDbDataAdapter(string.Format(dotaz, Prefix), con))
				{
					DataTable dt = new DataTable();
					ad.Fill(dt);
					return dt;
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(this, e.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
		}

		private void Importuj()
		{
			if (rozpocty == null || clbRozpocty.CheckedIndices.Count == 0)
			{
				MessageBox.Show(this, "Vyberte soubor nabídky a rozpočty k importu.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			DataSet ds7 = new DataSet();
			string[,] soubory = { { "zakazky", "SELECT * FROM '{0}z.dbf'" }, { "Objekty", "SELECT * FROM '{0}e.dbf'" }, { "polozky", "SELECT * FROM '{0}v.dbf'" } };
			for (int i = 0; i < soubory.GetLength(0); i++)
			{
				DataTable dt = Nacti(soubory[i, 1]);
				if (dt == null) return;
				dt.TableName = soubory[i, 0];
				ds7.Tables.Add(dt);
			}
			DataTable tabRozpocty = rozpocty.Copy();
			tabRozpocty.TableName = "Rozpocty";
			ds7.Tables.Add(tabRozpocty);
			DataTable vybrane = new DataTable("vybrane");
			vybrane.Columns.Add("CObjektu", typeof(string));
			vybrane.Columns.Add("cis_rozp", typeof(string));
			foreach (int i in clbRozpocty.CheckedIndices)
				vybrane.Rows.Add(rozpocty.Rows[i]["cobjektu"].ToString().Trim(), rozpocty.Rows[i]["cis_rozp"].ToString().Trim());
			ds7.Tables.Add(vybrane);

			KonfImportuNab ki = new KonfImportuNab();
			ucVolby.NaplnKonfImportu(ki);
			Cursor = Cursors.WaitCursor;
			try
			{
				byte[] log;
				vytvorenaVarianta = GlobalObj.modulAspeI.ImportNabidekJakoRozpoctuv7(ds7, ki, out log);
			}
			finally { Cursor = Cursors.Default; }
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
