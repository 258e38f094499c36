/*
 * Imports one or more budget spreadsheets into a building, a new variant or an existing variant
 * through a three-page wizard. SetSoubory must supply the paths before Init runs, because Init
 * reads them at once. Init checks that the header rows agree and enables the target options from
 * the building and variant state and the user's rights. It then has NactiExcel merge all files
 * into the "import" table of ds_imp, numbers the rows with temporary negative codes and sends them
 * to the server, whose reply replaces ds_imp and feeds the unit mapping grid. Leaving the mapping
 * page calls the server once more in the chosen mode, recalculates the variant and shows the
 * collected log strings. Finish runs the duplicate-mark loop before the dialog closes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using System.Globalization;
using System.IO;
using System.Configuration;
using System.Xml.Serialization;
using System.Data.SqlClient;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.ImportExport;
using AspeServer;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeSdilene.Struct;

namespace AspeClient.modulAspe.ImportRozpoctu
{
	/// <summary>
	/// The shown code expects a fixed order of calls: SetSoubory, then Init, then wizard
	/// navigation. Init and NextClick share ds_imp, the log strings and KodZakazky, so they must
	/// not run out of that order.
	/// </summary>
	public class frmImportSELDARO20 : AspeBaseForm
	{
		/// <summary>
		/// Replaced either through SetSoubory or by the file picker. It must hold at least one
		/// path, because with a single file Init reads soubory[0] directly when it writes the log
		/// header.
		/// </summary>
		private string[] soubory;
		/// <summary>
		/// Set to true only when Init stops early, either because the user declined a mismatched
		/// header or because a file could not be read. When the form is not closed from within
		/// Init, the caller reads this through ZavritImport.
		/// </summary>
		private bool zavritImport = false;
		/// <summary>
		/// True only while Init is being re-run from the file picker handler. Init uses it to
		/// decide whether to close the form itself on abort.
		/// </summary>
		private bool initZFrmImp = false;
		/// <summary>
		/// Set in Init from the variant's price type and read only by
		/// rbImportujDoStavby_CheckedChanged. It stays false when Init is given neither a building
		/// nor a variant, because that branch never reads the variant.
		/// </summary>
		private bool varPrimeCeny = false;
		public string[] SetSoubory
		{
			set
			{
				this.soubory = value;
			}
		}

		public bool ZavritImport
		{
			get
			{
				return zavritImport;
			}
		}

		/// <summary>
		/// Both Aspose licenses are read from embedded resources. They are set before any Workbook
		/// is opened.
		/// </summary>
		public void Nastav_licenci_ASPOSE()
		{
			// The assembly that contains AspeClient.Tools.Resource also carries both license files
			// as manifest resources, so the resource names must keep this exact namespace path.
			System.Reflection.Assembly ass = System.Reflection.Assembly.GetAssembly(typeof(AspeClient.Tools.Resource));
			System.IO.Stream xml_licence_grid = ass.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.GridDesktop.xml");
			System.IO.Stream xml_licence_cells = ass.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.xml");
			new Aspose.Cells.GridDesktop.License().SetLicense(xml_licence_grid);
			new Aspose.Cells.License().SetLicense(xml_licence_cells);
		}

		/// <summary>
		/// Node code later passed to VratStavbyProVariantu. It stays -1 until Init has run.
		/// </summary>
		private int kodUzlu = -1;

		/// <summary>
		/// Target unit, building and variant codes copied from Init's arguments. They reach the
		/// server through the "temp" table, and k_stavba is also the target of the backup copy. All
		/// three stay -1 until Init runs.
		/// </summary>
		private int k_utvar = -1;
		private int k_stavba = -1;
		private int k_varianta = -1;

        /// <summary>
        /// Kod zakázky který se naimportoval
        /// </summary>
        public int KodZakazky = -1;

		private Crownwood.Magic.Controls.WizardControl wizardControl1;
		private Crownwood.Magic.Controls.WizardPage wizardPage1;
		private System.Windows.Forms.Label label4;
		public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox txtZnackaNoveZak;
		public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox txtNazevNoveZak;
		public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox txtZnackaNoveVar;
		public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox txtNazevNoveVar;
		private AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpSoubor;
		private System.Windows.Forms.Label label1;
		private Crownwood.Magic.Controls.WizardPage wizardPage2;
		private Crownwood.Magic.Controls.WizardPage wizardPage3;
		private AspeClient.SdileneCtrls.Expander.AspePanel aspePanel1;
		/// <summary>
		/// Holds the import data set. NactiExcel creates it, Init replaces it with the server's
		/// reply, and NextClick edits it and then clears it to null in the new-building and
		/// new-variant modes.
		/// </summary>
		private System.Data.DataSet ds_imp;
		/// <summary>
		/// Client-side protocol text. It is reset by the file picker, extended by Init, NactiExcel
		/// and the backup step, and finally shown in richTextBox1 together with the three server
		/// logs.
		/// </summary>
		private string log_client = "";
		/// <summary>
		/// Collects truncation notes from kontrola_posloupnosti. NactiExcel appends them to
		/// log_client after its file lists.
		/// </summary>
		private string log_client_2 = "";
		/// <summary>
		/// Log text returned by the first server pass in Init. log_server2 comes from the
		/// new-building or new-variant call, and log_server3 from the update of an existing
		/// variant.
		/// </summary>
		private string log_server = "";
		private string log_server2 = "";
		private string log_server3 = "";
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbImportujDoStavby;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbZalozVariantuStavby;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbZalozStavbu;
		private System.Windows.Forms.CheckBox cbZaloha;
		/// <summary>
		/// Receives the item-code output of DokonciImportZExcelu2 in both creation modes.
		/// </summary>
		private string kodyPolozek = "";

		private System.ComponentModel.IContainer components = null;


		/// <summary>
		/// The designer pre-checks rbZalozStavbu, so the backup box starts hidden. Finish stays
		/// disabled until NextClick has completed a server import.
		/// </summary>
		public frmImportSELDARO20()
		{
			InitializeComponent();

            cbZaloha.Visible = rbImportujDoStavby.Checked;

			wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
		}

		/// <summary>
		/// The checks run in a fixed order. Option states and labels are set first. Next comes the
		/// header comparison of the files. The text boxes are then pre-filled, and NactiExcel needs
		/// them filled because it builds the building row from them. The server pass follows, and
		/// the unit grid is bound last because it needs the server's reply.
		/// </summary>
		public void Init(int _k_utvar, int _k_stavba, int _k_varianta)
		{
			// Every explicit return below resets the cursor to Default before it leaves.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			k_utvar = _k_utvar;
			k_stavba = _k_stavba;
			k_varianta = _k_varianta;

			// With no variant the node code is the organisational unit. Otherwise it is the
			// variant. The same choice picks the node type passed to VratStavbyProVariantu below.
			if (k_varianta == 0)
			{
				kodUzlu = k_utvar;
			}
			else
			{
				kodUzlu = k_varianta;
			}	

			// With neither a building nor a variant given, only the new-building option can stay
			// enabled. The lookups of the building and variant below are skipped entirely.
			if ((k_stavba == 0) && (k_varianta == 0))
			{
				rbZalozVariantuStavby.Enabled = false;
				rbImportujDoStavby.Enabled = false;
			}
			else
			{
				// The building's tree description is appended to both option labels, so the user
				// can see which building the variant and update options refer to.
				IZakazka pom_zak = SdileneObjekty.ModulASPESpravce.VratZakazku(k_stavba);
				string znackaristavby = pom_zak.VratPopisDoStromu();
				rbZalozVariantuStavby.Text = StringResource.GetString("strCreateNewOptionOfBuilding") + znackaristavby;
				rbImportujDoStavby.Text = StringResource.GetString("strImportToBuilding") + znackaristavby;
				IVarianta pom_var = SdileneObjekty.ModulASPESpravce.VratVariantu(k_varianta);

				// Importing into an existing building is blocked for unclassified sector price
				// variants, for variants in any closed or signed state, and for closed buildings.
				// A missing write right on the variant blocks it as well.
				if ((pom_var.TypCeny == TypCeny_Varianta.Nezarazena_oborova) || (pom_var.TypCeny == TypCeny_Varianta.Nezarazena_oborova_HP))
				{
					rbImportujDoStavby.Enabled = false;
				}
				if ((pom_var.TypStav == Zakazky_VAR_typ_stav.Uzavrena_podepsana) || (pom_var.TypStav == Zakazky_VAR_typ_stav.Uzavrena_predana_zadavateli) || (pom_var.TypStav == Zakazky_VAR_typ_stav.Uzavrena_s_dodatkem) || (pom_var.TypStav == Zakazky_VAR_typ_stav.SOD_Podepsane_SoD) || (pom_var.TypStav == Zakazky_VAR_typ_stav.Uzavrena_cenove))
				{
					rbImportujDoStavby.Enabled = false;
					rbZalozVariantuStavby.Enabled = false;
				}
				if ((pom_zak.TypStav == Zakazky_typ_stav.Uzavrena) || (pom_zak.TypStav == Zakazky_typ_stav.Uzavrena_a_podepsana) || (pom_zak.TypStav == Zakazky_typ_stav.Uzavrena_a_predana))
				{
					rbImportujDoStavby.Enabled = false;
					rbZalozVariantuStavby.Enabled = false;
				}

				// Only direct-price variants can take an update. rbImportujDoStavby_CheckedChanged
				// enforces this when the option is chosen.
				if (pom_var.TypCeny == TypCeny_Varianta.Primeci_cena)
				{
					varPrimeCeny = true;
				}
				else
				{
					varPrimeCeny = false;
				}

				if (pom_var.PravoAktualnihoUzivaka_Zapis == false)
				{
					rbImportujDoStavby.Enabled = false;
				}
			}

			Nastav_licenci_ASPOSE();

			System.IO.FileStream fs = null;
			bool prvni = true;
			string znacka_stavby = "";
			string nazev_stavby = "";
			//kontrola prvních řádků - stejná značka a název stavby
			foreach (string s in soubory)
			{
				// The text grows with each file name plus "; ", so after the first file it is
				// never empty and Next is always enabled here.
				ucAutoLookUpSoubor.likeTextBox.Text += s + "; ";
				if (ucAutoLookUpSoubor.likeTextBox.Text != "")
				{
					wizardControl1.NextButton.Enabled = true;
				}
				else
				{
					wizardControl1.NextButton.Enabled = false;
				}
				try
				{
					// The stream is opened without an explicit share mode, so a file held open
					// elsewhere raises an exception. That exception ends Init through the catch
					// below.
					fs = new System.IO.FileStream(s, System.IO.FileMode.Open);
					// The workbook is built from the open stream. The finally block below closes
					// that stream after each file, including on break and return.
					Aspose.Cells.Workbook wb = new Aspose.Cells.Workbook(fs);
					System.Data.DataTable myTable = null;
					// Row index 1 and column index 3 are zero-based, so this reads one row of
					// three cells, D2:F2. Cell [0][0] is D2 (the building mark) and cell [0][2] is
					// F2 (the building name).
					myTable = wb.Worksheets[0].Cells.ExportDataTableAsString(1, 3, 1, 3, false);

					// The first file sets the reference mark and name. Each later file is compared
					// against it after trimming, so differences in surrounding spaces alone do not
					// trigger the question.
					if (prvni)
					{
						znacka_stavby = myTable.Rows[0][0].ToString().Trim();
						nazev_stavby = myTable.Rows[0][2].ToString().Trim();
						prvni = false;
					}
					else
					{
						if ((znacka_stavby != myTable.Rows[0][0].ToString().Trim()) || (nazev_stavby != myTable.Rows[0][2].ToString().Trim()))
						{
                            // Answering Yes ends the comparison loop, so the names of the
                            // remaining files are not added to the lookup text. The import itself
                            // still processes every file in soubory.
                            if (MessageBox.Show("Ve vybraných souborech je odlišná značka stavby, pokračovat v importu?","Aspe", MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
							{
								if (fs != null) fs.Close();
								break;
							}
							else
							{
								if (fs != null) fs.Close();
								System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
								// Answering No marks the import as aborted and skips all further
								// steps, including the server pass.
								zavritImport = true;

								// The form closes itself only when Init was re-run from the file
								// picker. On the first call the caller reads ZavritImport instead.
								if (this.initZFrmImp)
								{
									this.Close();
								}

								return;
							}
						}
						
					}
				}
				catch (Exception ex)
				{
					// The exception message text is matched literally, so that Excel 95 workbooks
					// get a specific, localized explanation.
					if (ex.Message == "This Excel files contains BIFF7(Excel95 or earlier file format) records.")
					{
                        MessageBox.Show(StringResource.GetString("strUISpatnyFormatExcel"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						MessageBox.Show(ex.Message, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					if (fs != null) fs.Close();
					
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					zavritImport = true;
					if (this.initZFrmImp)
					{
						this.Close();
					}
					return;
				}
				finally
				{
					// The stream may already have been closed in the break or catch paths. Here it
					// is closed again for the normal path.
					if (fs != null) fs.Close();
				}
			}
			//výchozí předvyplnění textů v textboxech
			txtZnackaNoveZak.Text = znacka_stavby;
			txtNazevNoveZak.Text = nazev_stavby;
			// Default mark and name for the new variant. The user can edit them on the first page.
			txtZnackaNoveVar.Text = "ZŘ";
			txtNazevNoveVar.Text = "Základní řešení";

			// The node type sent to the server follows the same rule as kodUzlu: the unit as an
			// object node when there is no variant, and the variant node otherwise.
			if (k_varianta == 0)
			{
				GlobalObj.modulAspeI.VratStavbyProVariantu(kodUzlu, TYP_UZLU.t_objekt);
			}
			else
			{
				GlobalObj.modulAspeI.VratStavbyProVariantu(kodUzlu, TYP_UZLU.t_varianta);
			}
			//Naimportování Excelu
			if (soubory.Length > 1)
			{
				log_client += StringResource.GetString("strImpFile") + "\n";
				foreach (string s in soubory)
				{
					log_client += s + "\n";
				}
			}
			else
			{
				log_client += StringResource.GetString("strImpFile") + " " + soubory[0].ToString() + "\n";
			}
			log_client += "\n";

			// NactiExcel rebuilds ds_imp from scratch, so calling Init again replaces any earlier
			// import data.
			if (NactiExcel(soubory))
			{
				// The "temp" table is added before the codes are assigned. The server receives
				// both in the same data set.
				pridej_tabulku_temp(ds_imp);

				//vytvoření sloupců kod a nadrizena v importní tabulce
				ds_imp.Tables["import"].Columns.Add("kod", typeof(int));
				ds_imp.Tables["import"].Columns.Add("nadrizena", typeof(int));
				//zaporné autoincrement pro předání do serveru
				//stáklí záznam má nadřízeno s nullem a kod s nullem
				int k_staveb = 0;
				int k_objektu = 0;
				int k_sd = 0;
				int k_polozek = 0;
				for (int i = 0; i < ds_imp.Tables["import"].Rows.Count; i++)
				{
					if (ds_imp.Tables["import"].Rows[i]["typ_radku"].ToString() == "P")
					{
						ds_imp.Tables["import"].Rows[i]["kod"] = --k_polozek;
						// Only item rows get a parent value of 0. All other rows keep a null
						// parent.
						ds_imp.Tables["import"].Rows[i]["nadrizena"] = 0;
					}
					else if (ds_imp.Tables["import"].Rows[i]["typ_radku"].ToString() == "SD")
					{
						ds_imp.Tables["import"].Rows[i]["kod"] = --k_sd;
					}
					else if (ds_imp.Tables["import"].Rows[i]["typ_radku"].ToString().Substring(0, 1) == "O")
					{
						ds_imp.Tables["import"].Rows[i]["kod"] = --k_objektu;
					}
					else if (ds_imp.Tables["import"].Rows[i]["typ_radku"].ToString() == "S")
					{
						ds_imp.Tables["import"].Rows[i]["kod"] = --k_staveb;
					}
				}

				// When the server returns null, the form closes and nothing further runs.
				DataSetSurrogate ds_temp = GlobalObj.modulAspeI.DokonciImportZExcelu(ds_imp, 20, out log_server);
				if (ds_temp == null)
				{
                    MessageBox.Show(StringResource.GetString("strImportExcelError"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					this.Close();
					return;
				}
				else
				{
					// From this point ds_imp is the server's version. The client-built "import"
					// table is no longer used as it was built.
					ds_imp = ds_temp.ConvertToDataSet();
					ds_temp = null;
				}
			}
			else
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				this.Close();
				return;
			}

			// The unit-of-measure grid is bound only after the server has answered, because the
			// "merne_jednotky" and "c_mj" tables come back in that response.
			MerneJednotky(ds_imp);

			// Without the ZAK_new role the new-building option is removed. The first remaining
			// enabled option becomes the default, and Next is disabled when none is left.
			if (!(SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_new", ConfigurationSettings.AppSettings["rezim"]))
			{
				rbZalozStavbu.Checked = false;
				rbZalozStavbu.Enabled = false;
				if (rbZalozVariantuStavby.Enabled == true)
				{
					rbZalozVariantuStavby.Checked = true;
				}
				else if (rbImportujDoStavby.Enabled == true)
				{
					rbImportujDoStavby.Checked = true;
				}

				if (!(rbZalozStavbu.Enabled || rbZalozVariantuStavby.Enabled || rbImportujDoStavby.Enabled))
				{
					this.wizardControl1.NextButton.Enabled = false;
				}
			}

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}


		

		/// <summary>
		/// Adds a one-row "temp" table that carries the target unit, building and variant codes to
		/// the server. AcceptChanges leaves the row unmodified, so it is sent as existing data.
		/// </summary>
		private void pridej_tabulku_temp(DataSet ds)
		{
			//pomocná tabulka pro předání z client do server
			ds.Tables.Add("temp");
			ds.Tables["temp"].Columns.Add("kod_utvaru", typeof(System.Int32));
			ds.Tables["temp"].Columns.Add("kod_zakazka", typeof(System.Int32));
			ds.Tables["temp"].Columns.Add("kod_varianta", typeof(System.Int32));
			// poradova_cisla is always sent as true.
			ds.Tables["temp"].Columns.Add("poradova_cisla", typeof(System.Boolean));	
			DataRow dr = ds.Tables["temp"].NewRow();
			dr["kod_utvaru"] = k_utvar;
			dr["kod_zakazka"] = k_stavba;
			dr["kod_varianta"] = k_varianta;
			dr["poradova_cisla"] = true;

			ds.Tables["temp"].Rows.Add(dr);
			ds.AcceptChanges();
		}

		/// <summary>
		/// Check cells content after reading excel
		/// </summary>
		/// <param name="dt">data table with data received from excel</param>
		private bool kontrola_posloupnosti(DataTable dt)
		{
			bool ret = true;
			if(dt.Rows.Count > 0)
			{
				bool existuje_objekt = false;
				string p = "S";
				for(int i = 1; i < dt.Rows.Count; i++)
				{
					string s = dt.Rows[i]["typ_radku"].ToString().Trim();
					// The check compares exact trimmed values, so only a plain "O" counts as an
					// object row. Once an object has been seen, it allows SD rows for the rest of
					// the file.
					if(s == "O")
					{
						existuje_objekt = true;
					}
					if(s == "SD" && !existuje_objekt)
					{
						ret = false;
						break;
					}
					else if(s == "P" && p != "SD" && p != "P" && p != "PN" && p != "DODMON" && p != "PP" && p != "TS" && p != "VV")
					{
						ret = false;
						break;
					}
					else if(s == "PP" || s == "TS" || s == "VV")
					{
						if(p != "P" && p != "PP" && p != "TS" && p != "VV")
						{
							ret = false;
							break;
						}
					}
					p = s;
				}
			}
			// On failure the method returns before trimming or truncation, so a rejected buffer is
			// left as it was read.
			if(ret == false)
				return ret;

			// The mark, description and type are trimmed in place. Null cells stay null, so the
			// length checks below see the value without surrounding spaces.
			for(int i = 0; i < dt.Rows.Count; i++)
			{
				if(dt.Rows[i]["typ_radku"] != System.DBNull.Value)
					dt.Rows[i]["typ_radku"] = dt.Rows[i]["typ_radku"].ToString().Trim();
				if(dt.Rows[i]["polozka"] != System.DBNull.Value)
					dt.Rows[i]["polozka"] = dt.Rows[i]["polozka"].ToString().Trim();
				if(dt.Rows[i]["popis"] != System.DBNull.Value)
					dt.Rows[i]["popis"] = dt.Rows[i]["popis"].ToString().Trim();
			}

			// Item descriptions are cut to 150 characters here, before the per-type pass below.
			foreach(DataRow r in dt.Rows)
			{
				if(r["typ_radku"].ToString().ToUpper() == "P" && r["popis"].ToString().Length > 150)
				{
					// The full original text is logged before the cut, so the protocol shows what
					// was lost.
					log_client_2 += "Oříznut název položky : " + r["polozka"].ToString() + " - " + r["popis"].ToString() + "\n";
					r["popis"] = r["popis"].ToString().Substring(0, 150);
				}
			}

			// Each truncation is logged with the value as it was before the cut. An object row is
			// any type starting with O, so it is limited to 15 for the mark and 100 for the name.
			for(int i = 0; i < dt.Rows.Count; i++)
			{
				if(dt.Rows[i]["typ_radku"].ToString().Trim() == "P")
				{
					// Maximum mark lengths are 15 characters for items, objects and buildings and
					// 10 for sub-parts. Maximum names are 150 for items and sub-parts and 100 for
					// objects and buildings.
					if(dt.Rows[i]["polozka"].ToString().Length > 15)
					{
						//oříznutí značky položky
						log_client_2 += StringResource.GetString("strOriznutaZnacka") + StringResource.GetString("strPolozky") + dt.Rows[i]["polozka"].ToString() + " - " + dt.Rows[i]["popis"].ToString() + "\n";
						dt.Rows[i]["polozka"] = (dt.Rows[i]["polozka"].ToString()).Substring(0, 15);
					}
					if(dt.Rows[i]["popis"].ToString().Length > 150)
					{
						//oříznutí názvu položky
						log_client_2 += StringResource.GetString("strOriznutNazev") + StringResource.GetString("strPolozky") + dt.Rows[i]["polozka"].ToString() + " - " + dt.Rows[i]["popis"].ToString() + "\n";
						dt.Rows[i]["popis"] = (dt.Rows[i]["popis"].ToString()).Substring(0, 80);
					}
				}
                else if (dt.Rows[i]["typ_radku"].ToString().Trim() == "SD")
				{
					if(dt.Rows[i]["polozka"].ToString().Length > 10)
					{
						//oříznutí značky SD
						log_client_2 += StringResource.GetString("strOriznutaZnacka") + StringResource.GetString("strSDil") + dt.Rows[i]["polozka"].ToString() + " - " + dt.Rows[i]["popis"].ToString() + "\n";
						dt.Rows[i]["polozka"] = (dt.Rows[i]["polozka"].ToString()).Substring(0, 10);
					}
					if(dt.Rows[i]["popis"].ToString().Length > 150)
					{
						//oříznutí názvu SD
						log_client_2 += StringResource.GetString("strOriznutNazev") + StringResource.GetString("strSDil") + dt.Rows[i]["polozka"].ToString() + " - " + dt.Rows[i]["popis"].ToString() + "\n";
						dt.Rows[i]["popis"] = (dt.Rows[i]["popis"].ToString()).Substring(0, 150);
					}
				}
				else if(dt.Rows[i]["typ_radku"].ToString().Trim().Substring(0, 1) == "O")
				{
					if(dt.Rows[i]["polozka"].ToString().Length > 15)
					{
						//oříznutí značky objektu
						log_client_2 += StringResource.GetString("strOriznutaZnacka") + StringResource.GetString("strObjek") + dt.Rows[i]["polozka"].ToString() + " - " + dt.Rows[i]["popis"].ToString() + "\n";
						dt.Rows[i]["polozka"] = (dt.Rows[i]["polozka"].ToString()).Substring(0, 15);
					}
					if(dt.Rows[i]["popis"].ToString().Length > 100)
					{
						//oříznutí názvu objektu
						log_client_2 += StringResource.GetString("strOriznutNazev") + StringResource.GetString("strObjek") + dt.Rows[i]["polozka"].ToString() + " - " + dt.Rows[i]["popis"].ToString() + "\n";
						dt.Rows[i]["popis"] = (dt.Rows[i]["popis"].ToString()).Substring(0, 100);
					}
				}
				else if(dt.Rows[i]["typ_radku"].ToString().Trim() == "S")
				{
					if(dt.Rows[i]["polozka"].ToString().Length > 15)
					{
						//oříznutí značky stavby
						log_client_2 += StringResource.GetString("strOriznutaZnacka") + StringResource.GetString("strStavba") + dt.Rows[i]["polozka"].ToString() + " - " + dt.Rows[i]["popis"].ToString() + "\n";
						dt.Rows[i]["polozka"] = (dt.Rows[i]["polozka"].ToString()).Substring(0, 15);
					}
					if(dt.Rows[i]["popis"].ToString().Length > 100)
					{
						//oříznutí názvu stavby
						log_client_2 += StringResource.GetString("strOriznutNazev") + StringResource.GetString("strStavba") + dt.Rows[i]["polozka"].ToString() + " - " + dt.Rows[i]["popis"].ToString() + "\n";
						dt.Rows[i]["popis"] = (dt.Rows[i]["popis"].ToString()).Substring(0, 100);
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Builds the "import" table from all selected files. It returns false after showing and
		/// logging an error, and the caller then closes the form. Files that share the building
		/// mark in E4 are merged under one object row. Each file adds its own object row "O1",
		/// followed by that file's sub-parts, items and item detail rows. Files that fail the
		/// sequence check or have an empty E4 are listed in log_client and skipped.
		/// </summary>
		private bool NactiExcel(string[] soubory)
		{
			// The caller's culture is saved first, so that every exit path below can restore it.
			CultureInfo ci = Thread.CurrentThread.CurrentCulture;
			// Numbers are converted under en-US so that a dot is read as the decimal separator.
			// The original culture is restored in the finally block on every path.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			// Names and types are paired by index, and both arrays must stay the same length. For
			// example, index 1 "por_cislo" is int and index 7 "mnozstvi" is decimal.
			string[] sloupce_text = { "typ_radku", "por_cislo", "polozka", "var_polozky", "cenova_soustava", "popis", "mj", "mnozstvi","jedn_hmot", 
										"jedn_cena", "zahajeni", "dokonceni", "cpd", "majitel", "jkso", "isprofin", "evid_cis" };
			System.Type[] sloupce_type = { typeof(string), typeof(int), typeof(string), typeof(string), typeof(string), typeof(string),  typeof(string), typeof(decimal),
											typeof(decimal), typeof(decimal), typeof(string),  typeof(string),  typeof(string),  typeof(string),  typeof(string), typeof(string), typeof(string) };
			ds_imp = new DataSet();
			// dt_vystup becomes the "import" table that is sent on to the server. dt_vystup_stavba
			// shares its schema and serves only as the per-file buffer that the sequence check
			// inspects.
			DataTable dt_vystup = new DataTable();
			DataTable dt_vystup_stavba = new DataTable();

			for (int i = 0; i < sloupce_text.Length; i++)
			{
				dt_vystup.Columns.Add(sloupce_text[i], sloupce_type[i]);
				dt_vystup_stavba.Columns.Add(sloupce_text[i], sloupce_type[i]);
			}

			ds_imp.Tables.Add(dt_vystup);
			ds_imp.Tables[0].TableName = "import";
			ds_imp.AcceptChanges();

			bool OK = true;
			System.IO.FileStream fs = null;
			Aspose.Cells.Worksheet ws1 = null;
			string znacka_stavby = "";
			System.Data.DataTable myTable = null;
			DataRow dr_stavba = null;
			DataRow dr_stavba_t = null;
			// Ensures that the "not imported" heading is written only once for files that fail the
			// hierarchy check.
			bool nekterySoubboerNeniImportovan = false;
			bool prvni_2 = true;
			// Building marks already processed, compared as trimmed strings. A mark seen again in
			// a later outer pass is skipped, because its whole group was built on the first pass.
			ArrayList stavby = new ArrayList();

			string aktualni_soubor = string.Empty;
			// Tracks the Excel row being read. The format-error log reports its last value.
			int i_excel = 0;

			try
			{
				Nastav_licenci_ASPOSE();

				// The root building row takes its mark and name from the text boxes, which Init
				// fills before calling this method.
				dr_stavba = ds_imp.Tables[0].NewRow();
				dr_stavba["typ_radku"] = "S";
				dr_stavba["polozka"] = txtZnackaNoveZak.Text;
				dr_stavba["popis"] = txtNazevNoveZak.Text;
				ds_imp.Tables[0].Rows.Add(dr_stavba);
				//prochází všechny soubory a "slévá se z nich celek
				foreach (string soubor in soubory)
				{
					// The inner loop leaves the last file's stream open. It is closed here before
					// the next outer file is opened, or in the finally block.
					if (fs != null)
					{
						fs.Close();
					}

					// Only outer-loop files update this name. An error inside the inner loop is
					// therefore reported under the file that started the current group.
					aktualni_soubor = soubor;
						
					fs = new System.IO.FileStream(soubor, System.IO.FileMode.Open);
					Aspose.Cells.Workbook wb = new Aspose.Cells.Workbook(fs);

					ws1 = wb.Worksheets[0];

					// A file with an empty E4 cannot be grouped. The else branch lists it as not
					// imported and writes the heading again for each such file.
					if (ws1.Cells["E4"].Value != null && ws1.Cells["E4"].Value != System.DBNull.Value && ws1.Cells["E4"].Value.ToString().Trim() != "")
					{
						// A building mark already handled is skipped. The inner loop below has
						// already gathered every file with that mark.
						if (!stavby.Contains(ws1.Cells["E4"].Value.ToString().Trim()))
						{
							stavby.Add(ws1.Cells["E4"].Value.ToString().Trim());
						}
						else
						{
							continue;
						}
						znacka_stavby = ws1.Cells["E4"].Value.ToString().Trim();
						prvni_2 = true;

						// All files are scanned again for each new mark. For example, files A, B
						// and C with E4 marks X, Y and X produce one pass for X that takes A and C
						// and one pass for Y that takes B. When the outer loop reaches C, mark X
						// is already listed and C is skipped.
						foreach (string soubor2 in soubory)
						{
							if (fs != null)
							{
								fs.Close();
							}

							// The per-file buffer is refilled for every file, starting with a copy
							// of the building row so the sequence check sees "S" at index 0.
							dt_vystup_stavba.Rows.Clear();

							dr_stavba = dt_vystup_stavba.NewRow();
							dr_stavba["typ_radku"] = "S";
							dr_stavba["polozka"] = txtZnackaNoveZak.Text;
							dr_stavba["popis"] = txtNazevNoveZak.Text;
							dt_vystup_stavba.Rows.Add(dr_stavba);

							fs = new System.IO.FileStream(soubor2, System.IO.FileMode.Open);
							Aspose.Cells.Workbook wb2 = new Aspose.Cells.Workbook(fs);

							ws1 = wb2.Worksheets[0];

						// Only files whose E4 equals the current building mark belong to this
						// group. The other files are skipped silently in this pass.
						if (ws1.Cells["E4"].Value != null && ws1.Cells["E4"].Value != System.DBNull.Value && ws1.Cells["E4"].Value.ToString().Trim() != "" && znacka_stavby == ws1.Cells["E4"].Value.ToString().Trim())
						{
							// Zero-based row 2, column 3 is D3:F3. Cell [0][0] (D3) gives the
							// object mark and cell [0][2] (F3) gives the object name.
							myTable = ws1.Cells.ExportDataTableAsString(2, 3, 1, 3, false);

							dr_stavba = dt_vystup_stavba.NewRow();
							// The per-file object row is labelled "O" here so that the sequence
							// check accepts the SD rows that follow. It becomes "O1" when copied.
							dr_stavba["typ_radku"] = "O";
							dr_stavba["polozka"] = myTable.Rows[0][0].ToString().Trim();
							dr_stavba["popis"] = myTable.Rows[0][2].ToString().Trim();

							if (ws1.Cells["E4"].Value != null && ws1.Cells["E4"].Value != System.DBNull.Value)
							{
								//CPD pro objekt je v zahlavi pod znackou stavby
								dr_stavba["cpd"] = ws1.Cells["E4"].Value.ToString().Trim();
							}

							if (ws1.Cells["E6"].Value != null && ws1.Cells["E6"].Value != System.DBNull.Value)
							{
								//majitel pro objekt, kolonka E
								dr_stavba["majitel"] = ws1.Cells["E6"].Value.ToString().Trim();
							}

							if (ws1.Cells["E7"].Value != null && ws1.Cells["E7"].Value != System.DBNull.Value)
							{
								//datum zahajeni pro objekt, kolonka E
								dr_stavba["zahajeni"] = ws1.Cells["E7"].Value.ToString().Trim();
							}

							if (ws1.Cells["E8"].Value != null && ws1.Cells["E8"].Value != System.DBNull.Value)
							{
								// datum dokonceni pro objekt, kolonka E
								dr_stavba["dokonceni"] = ws1.Cells["E8"].Value.ToString().Trim();
							}

							// The classification joins K4 and L4 with a single space. For example,
							// K4 "A" and L4 "B" give "A B". L4 alone is ignored when K4 is empty.
							if (ws1.Cells["K4"].Value != null && ws1.Cells["K4"].Value != System.DBNull.Value)
							{
								dr_stavba["jkso"] = ws1.Cells["K4"].Value.ToString().Trim();
								if (ws1.Cells["L4"].Value != null && ws1.Cells["L4"].Value != System.DBNull.Value)
								{
									dr_stavba["jkso"] += " " + ws1.Cells["L4"].Value.ToString().Trim();
								}
							}

							if (ws1.Cells["K5"].Value != null && ws1.Cells["K5"].Value != System.DBNull.Value)
							{
								dr_stavba["isprofin"] = ws1.Cells["K5"].Value.ToString().Trim();
							}
							if (ws1.Cells["K6"].Value != null && ws1.Cells["K6"].Value != System.DBNull.Value)
							{
								dr_stavba["evid_cis"] = ws1.Cells["K6"].Value.ToString().Trim();
							}

							dt_vystup_stavba.Rows.Add(dr_stavba);

							// Budget rows start at zero-based index 12, which is Excel row 13.
							// Eleven cells, A to K, are read per row, and the marker in column A
							// selects the row type. Rows with any other marker are ignored.
							for(int i = 12; i <= ws1.Cells.MaxDataRow; i++)
							{
								// i_excel is the one-based Excel row number reported in the
								// format-error log.
								i_excel = i + 1;

								//všechny ostatní řádky od řadku 12 z excelu podle značky ve sloupci A
								myTable = ws1.Cells.ExportDataTableAsString(i, 0, 1, 11, false);
								// The marker is upper-cased and trimmed, so "d " still matches
								// "D". A D marker becomes an SD row.
								switch(myTable.Rows[0][0].ToString().ToUpper().Trim())
								{
									case	"D":
											dr_stavba = dt_vystup_stavba.NewRow();
											dr_stavba["typ_radku"] = "SD";
											dr_stavba["polozka"] = myTable.Rows[0][2].ToString().Trim();
											dr_stavba["popis"] = myTable.Rows[0][5].ToString().Trim();
											
											dt_vystup_stavba.Rows.Add(dr_stavba);
											break;
									case	"P":	
											dr_stavba = dt_vystup_stavba.NewRow();
											dr_stavba["typ_radku"] = "P";
											// An empty order-number cell leaves por_cislo null
											// instead of storing an empty string in the int
											// column.
											if (myTable.Rows[0][1] != null && myTable.Rows[0][1] != DBNull.Value && myTable.Rows[0][1].ToString().Trim() != "")
											{
												dr_stavba["por_cislo"] = myTable.Rows[0][1].ToString().Trim();
											}
											dr_stavba["polozka"] = myTable.Rows[0][2].ToString().Trim();
											dr_stavba["var_polozky"] = myTable.Rows[0][3].ToString().Trim();
											dr_stavba["cenova_soustava"] = myTable.Rows[0][4].ToString().Trim();
											// Line breaks become spaces. The triple-space and then
											// double-space replacements shrink runs of up to four
											// spaces to one, for example "a    b" becomes "a  b"
											// and then "a b".
											dr_stavba["popis"] = myTable.Rows[0][5].ToString().Trim().Replace('\n',' ').Replace('\r',' ').Replace("   "," ").Replace("  "," ");
											dr_stavba["mj"] = myTable.Rows[0][6].ToString().Trim();
											// Spaces are stripped before conversion so that
											// thousands separators written as spaces do not break
											// the decimal parse. A FormatException here ends up in
											// the first catch.
											dr_stavba["mnozstvi"] = Matika.ConvertujAUprav(myTable.Rows[0][7].ToString().Replace(" ", ""), dt_vystup_stavba.Columns["mnozstvi"].DataType);
											dr_stavba["jedn_hmot"] = Matika.ConvertujAUprav(myTable.Rows[0][8].ToString().Replace(" ", ""), dt_vystup_stavba.Columns["jedn_hmot"].DataType);

											// The unit price is read from the raw cell value of
											// column K, index 10, rather than the exported string.
											dr_stavba["jedn_cena"] = Matika.ConvertujAUprav(ws1.Cells[i, 10].Value == null ? "" : ws1.Cells[i, 10].Value.ToString().Replace(" ", ""), dt_vystup_stavba.Columns["jedn_cena"].DataType);
											dt_vystup_stavba.Rows.Add(dr_stavba);
											break;
									// Detail rows of type PP, VV and TS carry only a description.
									// The sequence check later requires them to follow an item
									// row.
									case "PP":
												dr_stavba = dt_vystup_stavba.NewRow();
												dr_stavba["typ_radku"] = "PP";
												dr_stavba["popis"] = myTable.Rows[0][5].ToString().Trim();
												dt_vystup_stavba.Rows.Add(dr_stavba);
											break;
									case "VV":
											dr_stavba = dt_vystup_stavba.NewRow();
											dr_stavba["typ_radku"] = "VV";
											dr_stavba["popis"] = myTable.Rows[0][5].ToString().Trim();
											dt_vystup_stavba.Rows.Add(dr_stavba);
											break;
									case "TS":
												dr_stavba = dt_vystup_stavba.NewRow();
												dr_stavba["typ_radku"] = "TS";
												dr_stavba["popis"] = myTable.Rows[0][5].ToString().Trim();
												dt_vystup_stavba.Rows.Add(dr_stavba);
											break;
									// Rows with an empty or unknown marker, such as totals, are
									// skipped without a log entry.
									default:  
											break;
								}
							}

							// A file that fails the hierarchy check contributes no rows. Its name
							// is listed under a single "not imported" heading.
							if (kontrola_posloupnosti(dt_vystup_stavba))
							{
								// The merged object row is created from E4/F4 of the first valid
								// file in each group only.
								if (prvni_2)
								{
									prvni_2 = false;

									// The merged object's mark and name come from E4 and F4, the
									// building header of the file. The per-file O1 rows keep D3
									// and F3.
									dr_stavba_t = ds_imp.Tables[0].NewRow();
									dr_stavba_t["typ_radku"] = "O";
									dr_stavba_t["polozka"] = ws1.Cells["E4"].Value.ToString().Trim();
									if (ws1.Cells["F4"].Value != null && ws1.Cells["F4"].Value != System.DBNull.Value)
									{
										dr_stavba_t["popis"] = ws1.Cells["F4"].Value.ToString().Trim();
									}
									ds_imp.Tables[0].Rows.Add(dr_stavba_t);
								}
								// Every buffer row except the S copy is appended to "import" in
								// file order. The result is S, then for each group its merged O
								// followed by each file's O1, SD, P and detail rows.
								foreach (DataRow dr in dt_vystup_stavba.Rows)
								{
									if (dr["typ_radku"].ToString().Trim() != "S")
									{
										if (dr["typ_radku"].ToString().Trim() == "O")
										{
											// The merged object keeps the earliest start date and
											// the latest completion date of its files. A date
											// containing "/" is read as d/m/yyyy and reordered to
											// "m.d.yyyy" before being parsed as cs-CZ. For
											// example, "5/3/2020" becomes "3.5.2020". A failed
											// TryParse leaves DateTime.MinValue in the comparison.
											if ((dr_stavba_t["zahajeni"] == null) || (dr_stavba_t["zahajeni"] == System.DBNull.Value))
											{
												dr_stavba_t["zahajeni"] = dr["zahajeni"];
											}
											else
											{
												if ((dr["zahajeni"] != null) && (dr["zahajeni"] != System.DBNull.Value))
												{
													DateTime dtSoubor;
													string pom = "";

													if (dr_stavba_t["zahajeni"] != null && dr_stavba_t["zahajeni"] != System.DBNull.Value && dr_stavba_t["zahajeni"].ToString().Trim().Contains("/"))
													{
														string pomHelp = dr_stavba_t["zahajeni"].ToString().Trim();
														string d = pomHelp.Substring(0, pomHelp.IndexOf('/'));
														pomHelp = pomHelp.Substring(pomHelp.IndexOf('/') + 1, pomHelp.Length - (pomHelp.IndexOf('/') + 1));
														string m = pomHelp.Substring(0, pomHelp.IndexOf('/'));
														pomHelp = pomHelp.Substring(pomHelp.IndexOf('/') + 1, pomHelp.Length - (pomHelp.IndexOf('/') + 1));
														// The year is taken as the first four characters
														// after the second slash, so trailing text is
														// dropped. For example, "5/3/2020 0:00:00" yields
														// "2020".
														string r = pomHelp.Substring(0, 4);
														pom = m + "." + d + "." + r;
													}
													else
													{
														pom = dr_stavba_t["zahajeni"].ToString().Trim();
													}

													DateTime.TryParse(pom, CultureInfo.GetCultureInfo("cs-CZ"), DateTimeStyles.None, out dtSoubor);

													DateTime dtSouborNovy;
													string pom2 = "";

													if (dr["zahajeni"] != null && dr["zahajeni"] != System.DBNull.Value && dr["zahajeni"].ToString().Trim().Contains("/"))
													{
														string pomHelp = dr["zahajeni"].ToString().Trim();
														string d = pomHelp.Substring(0, pomHelp.IndexOf('/'));
														pomHelp = pomHelp.Substring(pomHelp.IndexOf('/') + 1, pomHelp.Length - (pomHelp.IndexOf('/') + 1));
														string m = pomHelp.Substring(0, pomHelp.IndexOf('/'));
														pomHelp = pomHelp.Substring(pomHelp.IndexOf('/') + 1, pomHelp.Length - (pomHelp.IndexOf('/') + 1));
														string r = pomHelp.Substring(0, 4);
														pom2 = m + "." + d + "." + r;
													}
													else
													{
														pom2 = dr["zahajeni"].ToString().Trim();
													}

													DateTime.TryParse(pom2, CultureInfo.GetCultureInfo("cs-CZ"), DateTimeStyles.None, out dtSouborNovy);

													// A later file replaces the start date only when its
													// date is strictly earlier, so on a tie the first
													// file's text is kept.
													if(dtSoubor > dtSouborNovy)
														dr_stavba_t["zahajeni"] = dr["zahajeni"];
													
												}
											}
											if ((dr_stavba_t["dokonceni"] == null) || (dr_stavba_t["dokonceni"] == System.DBNull.Value))
											{
												dr_stavba_t["dokonceni"] = dr["dokonceni"];
											}
											else
											{
												if ((dr["dokonceni"] != null) && (dr["dokonceni"] != System.DBNull.Value))
												{
													DateTime dtSoubor;
													string pom = "";

													if (dr_stavba_t["dokonceni"] != null && dr_stavba_t["dokonceni"] != System.DBNull.Value && dr_stavba_t["dokonceni"].ToString().Trim().Contains("/"))
													{
														string pomHelp = dr_stavba_t["dokonceni"].ToString().Trim();
														string d = pomHelp.Substring(0, pomHelp.IndexOf('/'));
														pomHelp = pomHelp.Substring(pomHelp.IndexOf('/') + 1, pomHelp.Length - (pomHelp.IndexOf('/') + 1));
														string m = pomHelp.Substring(0, pomHelp.IndexOf('/'));
														pomHelp = pomHelp.Substring(pomHelp.IndexOf('/') + 1, pomHelp.Length - (pomHelp.IndexOf('/') + 1));
														string r = pomHelp.Substring(0, 4);
														pom = m + "." + d + "." + r;
													}
													else
													{
														pom = dr_stavba_t["dokonceni"].ToString().Trim();
													}

													DateTime.TryParse(pom, CultureInfo.GetCultureInfo("cs-CZ"), DateTimeStyles.None, out dtSoubor);

													DateTime dtSouborNovy;
													string pom2 = "";

													if (dr["dokonceni"] != null && dr["dokonceni"] != System.DBNull.Value && dr["dokonceni"].ToString().Trim().Contains("/"))
													{
														string pomHelp = dr["dokonceni"].ToString().Trim();
														string d = pomHelp.Substring(0, pomHelp.IndexOf('/'));
														pomHelp = pomHelp.Substring(pomHelp.IndexOf('/') + 1, pomHelp.Length - (pomHelp.IndexOf('/') + 1));
														string m = pomHelp.Substring(0, pomHelp.IndexOf('/'));
														pomHelp = pomHelp.Substring(pomHelp.IndexOf('/') + 1, pomHelp.Length - (pomHelp.IndexOf('/') + 1));
														string r = pomHelp.Substring(0, 4);
														pom2 = m + "." + d + "." + r;
													}
													else
													{
														pom2 = dr["dokonceni"].ToString().Trim();
													}

													DateTime.TryParse(pom2, CultureInfo.GetCultureInfo("cs-CZ"), DateTimeStyles.None, out dtSouborNovy);


													// A later file replaces the completion date only
													// when its date is strictly later. Equal dates keep
													// the stored text.
													if (dtSoubor < dtSouborNovy)
														dr_stavba_t["dokonceni"] = dr["dokonceni"];
												}
											}
										}

										// Each column is copied across one by one. A column added
										// to the schema above must also be copied here, or it
										// arrives empty.
										dr_stavba = ds_imp.Tables[0].NewRow();
										// Per-file object rows are renamed "O1" so the server can
										// tell them apart from the merged "O" row added above.
										dr_stavba["typ_radku"] = (dr["typ_radku"].ToString().Trim() == "O") ? "O1" : dr["typ_radku"];
										dr_stavba["por_cislo"] = dr["por_cislo"];
										dr_stavba["polozka"] = dr["polozka"];
										dr_stavba["popis"] = dr["popis"];
										dr_stavba["var_polozky"] = dr["var_polozky"];
										dr_stavba["cenova_soustava"] = dr["cenova_soustava"];
										dr_stavba["popis"] = dr["popis"];
										dr_stavba["mj"] = dr["mj"];
										dr_stavba["mnozstvi"] = dr["mnozstvi"];
										dr_stavba["jedn_hmot"] = dr["jedn_hmot"];
										dr_stavba["jedn_cena"] = dr["jedn_cena"];
										dr_stavba["zahajeni"] = dr["zahajeni"];
										dr_stavba["dokonceni"] = dr["dokonceni"];
										dr_stavba["cpd"] = dr["cpd"];
										dr_stavba["majitel"] = dr["majitel"];
										dr_stavba["jkso"] = dr["jkso"];
										dr_stavba["isprofin"] = dr["isprofin"];
										dr_stavba["evid_cis"] = dr["evid_cis"];

										ds_imp.Tables[0].Rows.Add(dr_stavba);
									}
								}
							}
							else
							{
								if (!nekterySoubboerNeniImportovan)
								{
									nekterySoubboerNeniImportovan = true;

									log_client = log_client + StringResource.GetString("strNotImpFile") + "\n"; 
								}

								log_client = log_client + soubor2 + "\n"; 
							}
						}
					}
					}
					else
					{
						nekterySoubboerNeniImportovan = true;
						log_client = log_client + StringResource.GetString("strNotImpFile") + "\n"; 
						log_client = log_client + soubor + "\n"; 
					}
				}
			}
			catch (System.FormatException ex)
			{
				OK = false;
				Thread.CurrentThread.CurrentCulture = ci;
				// Format errors go to their own log file, with the Excel row, and are appended in
				// UTF-8.
				string log_chyby = AspeSdilene.Tools.CestaProUkladaniLogu + @"\ImportXLS-ZS.log";
                MessageBox.Show(StringResource.GetString("strBadTypeOfDataInExcel") + "\n" + StringResource.GetString("strPodrobnosti") + " " + log_chyby, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				
				StringBuilder sw = new StringBuilder();
				sw.AppendLine("");
				sw.AppendLine("---------------------------- Exception Log Entry ----------------- ");
				sw.AppendLine("Datum:" + DateTime.Now);
				sw.AppendLine(StringResource.GetString("strBadTypeOfDataInExcel") + "\n" +StringResource.GetString("strRow") + i_excel.ToString());
				sw.AppendLine("");
				sw.AppendLine(ex.ToString());
				sw.AppendLine("");
				sw.AppendLine("----------------------------->>::**::<<----------------------------");
				sw.AppendLine("");

				// The log file is opened for appending, so each failure adds a new entry after the
				// earlier ones.
				StreamWriter streamWriterCesty = new StreamWriter(log_chyby, true, Encoding.UTF8);
				streamWriterCesty.Write(sw);
				streamWriterCesty.Close();
			}
			catch (Exception ex)
			{
				OK = false;
				Thread.CurrentThread.CurrentCulture = ci;
				string log_chyby = AspeSdilene.Tools.CestaProUkladaniLogu + @"\ImportExcel.log";
				MessageBox.Show(String.Format(StringResource.GetString("strSouborNeniExcel"), aktualni_soubor) + "\n" + StringResource.GetString("strPodrobnosti") + " " + log_chyby, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);

				StringBuilder sw = new StringBuilder();
				sw.AppendLine("");
				sw.AppendLine("---------------------------- Exception Log Entry ----------------- ");
				sw.AppendLine("Datum:" + DateTime.Now);
				sw.AppendFormat(StringResource.GetString("strSouborNeniExcel"), aktualni_soubor);
				sw.AppendLine("");
				sw.AppendLine(ex.ToString());
				sw.AppendLine("");
				sw.AppendLine("----------------------------->>::**::<<----------------------------");
				sw.AppendLine("");

				StreamWriter streamWriterCesty = new StreamWriter(log_chyby, true, Encoding.UTF8);
				streamWriterCesty.Write(sw);
				streamWriterCesty.Close();
				// The finally block restores the original culture after this line in any case.
				Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = ci;
				if(fs != null)
					fs.Close();
			}

			// OK turns false only through the two catch blocks. Files skipped for an empty E4 or a
			// failed sequence leave it true, even when the table then holds only the building row.
			if (nekterySoubboerNeniImportovan)
			{
				log_client = log_client + "\n"; 
			}
			// Truncation notes come after the file lists, so the protocol shows skipped files
			// first.
			log_client = log_client + log_client_2;

			return OK;
		}

		/// <summary>
		/// Picking new files clears the text and both client logs, then runs Init again.
		/// initZFrmImp lets Init close the form if the user aborts.
		/// </summary>
		private void ucAutoLookUpSoubor_OnThreeDotButtonClick(object sender)
		{
			// The picker allows several files. Accepting it replaces soubory entirely instead of
			// adding to it.
			openFileDialog1.Filter = StringResource.GetString("strOpenFileDialogExcelFiltrXLSM");
			openFileDialog1.Multiselect = true;
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				soubory = openFileDialog1.FileNames;
				ucAutoLookUpSoubor.likeTextBox.Text = "";
				log_client = "";
				log_client_2 = "";
				this.initZFrmImp = true;
				// Init runs its full sequence again, including the server pass, with the codes
				// kept from the first call.
				this.Init(k_utvar, k_stavba, k_varianta);
				this.initZFrmImp = false;
			}
		}

		/// <summary>
		/// Opens the unit catalogue preset to the current mapping. A mapping cell that is not an
		/// int is ignored. With no mapped code, "vytvorit" is set so that a new unit is created.
		/// </summary>
		private void c1FlexGrid1_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			// A new unit catalogue form is created for each click. The cell's current code, when
			// present, preselects its record.
			AspeClient.modulCiselniky.frmCisMJ cisMJ = new AspeClient.modulCiselniky.frmCisMJ();
			try
			{
				if (this.c1FlexGrid1[e.Row, "kod_nova"] != null && this.c1FlexGrid1[e.Row, "kod_nova"] != System.DBNull.Value)
				{
					cisMJ.pgsCisMJ1.KodVety = (int)this.c1FlexGrid1[e.Row, "kod_nova"];
				}
			}
			catch { }
			cisMJ.ShowDialog();
			// Only an OK result writes the chosen code back. Cancel leaves the existing mapping in
			// place.
			if (cisMJ.DialogResult == DialogResult.OK)
			{
				this.c1FlexGrid1[e.Row, "kod_nova"] = cisMJ.pgsCisMJ1.KodVety;
			}
			// The create flag always mirrors whether a code is present after the dialog. An empty
			// code means the unit will be created.
			if ((this.c1FlexGrid1[e.Row, "kod_nova"] == null) || (this.c1FlexGrid1[e.Row, "kod_nova"] == System.DBNull.Value))
			{
				this.c1FlexGrid1[e.Row, "vytvorit"] = true;
			}
			else
			{
				this.c1FlexGrid1[e.Row, "vytvorit"] = false;
			}
		}

		private void c1FlexGrid1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			// Ticking "vytvorit" clears the mapped code. Unticking is reverted at once, so the
			// flag can only be cleared by choosing a unit through the button.
			if (this.c1FlexGrid1.Cols[e.Col].Name == "vytvorit")
			{
				// The cell is read as bool, which matches the type of the "vytvorit" column that
				// MerneJednotky adds.
				if ((bool)this.c1FlexGrid1[e.Row, e.Col])
				{
					this.c1FlexGrid1[e.Row, "kod_nova"] = System.DBNull.Value;
				}
				if (!(bool)this.c1FlexGrid1[e.Row, e.Col])
				{
					this.c1FlexGrid1[e.Row, e.Col] = true;
				}
			}
		}

		/// <summary>
		/// Adds the mapping columns to "merne_jednotky" and pre-maps each unit by exact, trimmed
		/// mark in "c_mj". Units without a match are flagged for creation. When the table is empty
		/// the grid is left unbound.
		/// </summary>
		private void MerneJednotky(DataSet ds_orig)
		{
			DataView dv;
			DataRow dr;

			// An empty unit table adds no mapping columns, and the grid stays without a data
			// source.
			if (ds_orig.Tables["merne_jednotky"].Rows.Count == 0)
				return;

			System.Data.DataTable dt = ds_orig.Tables["merne_jednotky"];
			// The mapping columns are added to the server's own table in ds_imp. Grid edits
			// therefore travel back to the server with ds_imp on Next.
			dt.Columns.Add("znacka_nova", typeof(string));
			dt.Columns.Add("kod_nova", typeof(Int32));
			dt.Columns.Add("vytvorit", typeof(bool));

			dv = new DataView(dt);
			// Rows whose unit mark is null get no mapping, and their create flag stays null.
			foreach (object o in dv)
			{
				dr = ((System.Data.DataRowView)o).Row;

				if (dr["znacka"] != null && dr["znacka"] != System.DBNull.Value)
				{
					// Single quotes are doubled so that a mark containing an apostrophe does not
					// break the Select filter.
					DataRow[] drH = ds_orig.Tables["c_mj"].Select(String.Format("znacka='{0}'", dr["znacka"].ToString().Trim().Replace("'", "''")));
					if (drH.Length != 0)
					{
						// When several catalogue rows share the mark, the first returned by Select
						// is used.
						dr["znacka_nova"] = drH[0]["znacka"];
						dr["kod_nova"] = drH[0]["kod"];
						dr["vytvorit"] = false;
					}
					else
					{
						dr["kod_nova"] = System.DBNull.Value;
						dr["vytvorit"] = true;
					}
				}
			}
			
			// The view is bound only after every row has been pre-mapped, so the grid opens with
			// the final values.
			c1FlexGrid1.DataSource = dv;

			// The combo map is keyed by unit code. Hashtable.Add throws if "c_mj" holds a
			// duplicate code.
			Hashtable ht_kod_nova = new Hashtable(ds_orig.Tables["c_mj"].Rows.Count);
			foreach (DataRow r in ds_orig.Tables["c_mj"].Rows)
			{
				// Each code is shown as "mark - name" in the combo column.
				ht_kod_nova.Add(r["kod"], String.Format("{0} - {1}", r["znacka"].ToString().Trim(), r["nazev"]));
			}
			c1FlexGrid1.Cols["kod_nova"].DataMap = ht_kod_nova;
			// The "..." list gives the cell an ellipsis button, which raises CellButtonClick and
			// opens the unit catalogue.
			c1FlexGrid1.Cols["kod_nova"].ComboList = "...";
			
			c1FlexGrid1.Cols["znacka_nova"].Visible = false;

            c1FlexGrid1.Cols["znacka"].Caption = StringResource.GetString("strOld");
            c1FlexGrid1.Cols["znacka"].AllowEditing = false;

            c1FlexGrid1.Cols["kod_nova"].Caption = StringResource.GetString("strNova");
			c1FlexGrid1.Cols["kod_nova"].Width = 150;
			c1FlexGrid1.Cols["kod_nova"].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;

			c1FlexGrid1.Cols["vytvorit"].Caption = StringResource.GetString("strVytvorit");
			c1FlexGrid1.Cols["vytvorit"].AllowEditing = true;
			c1FlexGrid1.Cols["vytvorit"].AllowResizing = false;
			c1FlexGrid1.Cols["vytvorit"].AllowDragging = false;
			// The server table must contain "kod" and "nazev" columns, because the grid hides them
			// by name.
			c1FlexGrid1.Cols["kod"].Visible = false;
			c1FlexGrid1.Cols["nazev"].Visible = false;
		}

		private void wizardControl1_CancelClick(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// NextClick does nothing on the first page. Index 1 is the unit mapping page, and leaving
		/// it runs the server import and then moves to the protocol page.
		/// </summary>
		private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Index 1 is the unit mapping page. Leaving it performs the actual import.
			if(wizardControl1.SelectedIndex == 1)
			{
				//provést naplnění databáze
				//postupovat tak jako při zakládání nové stavby + v následující kontrole (v případě založení nové varianty) se mohou automaticky ke značce a názvu připisovat postřehy
				//přidat do temp tabulky značku a název
				Cursor.Current = Cursors.WaitCursor;
				Application.DoEvents();
				// The first rows of "r_zakazky" and "r_zakazky_var" take the possibly edited marks
				// and names in all three modes. Both tables must come from the server's reply in
				// Init.
				ds_imp.Tables["r_zakazky"].Rows[0]["znacka"] = txtZnackaNoveZak.Text;
				ds_imp.Tables["r_zakazky"].Rows[0]["nazev"] = txtNazevNoveZak.Text;
				ds_imp.Tables["r_zakazky_var"].Rows[0]["znacka"] = txtZnackaNoveVar.Text;
				ds_imp.Tables["r_zakazky_var"].Rows[0]["nazev"] = txtNazevNoveVar.Text;

				if (rbZalozStavbu.Checked)
				{
					// Back, Next and Cancel are hidden while the server works. DoEvents repaints
					// the wizard before the long blocking call.
					wizardControl1.ShowBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					wizardControl1.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					wizardControl1.ShowCancelButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					wizardControl1.ShowFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
					wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					this.wizardControl1.Invalidate();
					Application.DoEvents();
					
					// The surrogate is built from ds_imp, including the mapping columns edited on
					// the unit page.
					DataSetSurrogate ds = new DataSetSurrogate(this.ds_imp);
					// ds_imp is released once the surrogate has been built from it. It is not
					// usable after this branch.
					this.ds_imp = null;

                    // The second argument is 10 for a new building and 20 for a new variant.
                    // Everything else matches the variant branch.
                    this.KodZakazky = GlobalObj.modulAspeI.DokonciImportZExcelu2(ds, 10, 20, true, -1,	out log_server2, out this.kodyPolozek);

					// A failed recalculation is only noted in the log. The import itself stays in
					// place.
					try
					{
						this.wizardControl1.Invalidate();
						Application.DoEvents();

						// The code returned by the server is used as a variant code here.
						// KontrolaDuplicityPolozek later uses the same value.
						IVarianta var = SdileneObjekty.ModulASPESpravce.VratVariantu(this.KodZakazky);

						GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem(var);

						log_server2 += StringResource.GetString("strPrepocetKVOK");
					}
					catch
					{
						log_server2 += StringResource.GetString("strPrepocetKVError");
					}

					// Next and Finish are enabled again only after the server call and the
					// recalculation have both returned.
					wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
					wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
				}
				else if (rbZalozVariantuStavby.Checked)
				{
					wizardControl1.ShowBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					wizardControl1.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					wizardControl1.ShowCancelButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					wizardControl1.ShowFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
					wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					this.wizardControl1.Invalidate();
					Application.DoEvents();

                    // The surrogate is built inline and ds_imp is cleared afterwards, the same as
                    // in the new-building branch.
                    this.KodZakazky = GlobalObj.modulAspeI.DokonciImportZExcelu2(new DataSetSurrogate(this.ds_imp), 20, 20, true, -1, out log_server2, out this.kodyPolozek);
					this.ds_imp = null;

					try
					{
						this.wizardControl1.Invalidate();
						Application.DoEvents();

						IVarianta var = SdileneObjekty.ModulASPESpravce.VratVariantu(this.KodZakazky);

						GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem(var);

						log_server2 += StringResource.GetString("strPrepocetKVOK");
					}
					catch
					{
						log_server2 += StringResource.GetString("strPrepocetKVError");
					}

					wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
					wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
				}
				else if (rbImportujDoStavby.Checked)
				{
					wizardControl1.ShowBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					wizardControl1.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					wizardControl1.ShowCancelButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					wizardControl1.ShowFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
					wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
					wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;

					// The backup step runs only when the box is ticked. The designer ticks it by
					// default.
					if (cbZaloha.Checked == true)
					{
						this.wizardControl1.Invalidate();
						Application.DoEvents();

                        int k_zaloha;
                        try
                        {
                            // The backup copies budget, statements, costs, auxiliary lists and the
                            // other selected parts into a copy marked "ZALOHA". The copy is then
                            // renamed with a timestamp such as "- 2020.03.05 09:07". Any failure
                            // is only logged, and the import continues without a backup.
                            int varainta = (int)ds_imp.Tables["temp"].Rows[0]["k_varianta_r_strom"];
                            // Six parts are listed for the copy. The ArrayList is copied into a
                            // typed array because Kopiruj takes KOPIE_CEHO[].
                            ArrayList cheh_kopie = new ArrayList ( new KOPIE_CEHO[]{KOPIE_CEHO.kc_Rozpocet,KOPIE_CEHO.kc_Vykazy,KOPIE_CEHO.kc_Naklady,
                                                                    KOPIE_CEHO.kc_PomocneSoupisy,KOPIE_CEHO.kc_Cmn,KOPIE_CEHO.kc_Firemni});
                            KOPIE_CEHO[] che_kopie = new KOPIE_CEHO[cheh_kopie.Count];
                            cheh_kopie.CopyTo(che_kopie);
                            // The source variant code is read from the server's "temp" table. The
                            // copy is created under the building k_stavba, and its new code is
                            // returned in k_zaloha.
                            SdileneObjekty.ModulASPESpravce.VratModulRozpocet().Kopiruj("ZALOHA", che_kopie, varainta, TYP_UZLU.t_varianta_r_strom, k_stavba, TYP_UZLU.t_varianta, out k_zaloha);

                            // The copy is opened by its new code so that its name can be changed.
                            IVarianta var = GlobalObj.modulAspeI.OtevriVariantu(k_zaloha);

                            DateTime pDT = DateTime.Now;

                            string mesic = "";
                            string den = "";
                            string h = "";
                            string m = "";


                            // Each part is zero-padded to two digits, for example month 3 becomes
                            // "03".
                            if (DateTime.Now.Month.ToString().Length == 1)
                            {
                                mesic = "0" + DateTime.Now.Month.ToString();
                            }
                            else
                            {
                                mesic = DateTime.Now.Month.ToString();
                            }

                            if (DateTime.Now.Day.ToString().Length == 1)
                            {
                                den = "0" + DateTime.Now.Day.ToString();
                            }
                            else
                            {
                                den = DateTime.Now.Day.ToString();
                            }

                            if (DateTime.Now.Hour.ToString().Length == 1)
                            {
                                h = "0" + DateTime.Now.Hour.ToString();
                            }
                            else
                            {
                                h = DateTime.Now.Hour.ToString();
                            }

                            if (DateTime.Now.Minute.ToString().Length == 1)
                            {
                                m = "0" + DateTime.Now.Minute.ToString();
                            }
                            else
                            {
                                m = DateTime.Now.Minute.ToString();
                            }

                            // The name is passed wrapped in single quotes.
                            var.ZmenVlastnost("nazev", "'" + StringResource.GetString("strBasicImplementation") + " - " + pDT.Year.ToString() + "." + mesic + "." + den + " " + h + ":" + m + "'");

                            // The tree is marked for refresh only when the running module is
                            // modulAspe.
                            if (SdileneObjekty.BeziciModul == TYP_MODULU.modulAspe)
                            {
                                SdileneObjekty.RefreshStromAspe = true;
                            }

                            log_client += StringResource.GetString("strAktVarSaved");
                        }
                        catch 
                        {
                            log_client += StringResource.GetString("strErrorSavingVar");
                        }
					}

					// This branch sends ds_imp itself rather than a surrogate and does not clear
					// it afterwards.
					this.wizardControl1.Invalidate();
					Application.DoEvents();

                    try
                    {
					    // When the update throws, KodZakazky keeps its previous value and the
					    // recalculation below runs for that variant.
					    this.KodZakazky = GlobalObj.modulAspeI.DokonciAktualizaciZExcelu(ds_imp, 20, out log_server3);
                    }
                    catch (Exception ex)
                    {
                        this.log_client += ex.Message;
                        this.log_client += StringResource.GetString("strErrorUpdatingStavba");
                    }
					try
					{
						this.wizardControl1.Invalidate();
						Application.DoEvents();

						// The recalculation runs even after a failed update, using whatever value
						// KodZakazky holds.
						IVarianta var = SdileneObjekty.ModulASPESpravce.VratVariantu(this.KodZakazky);

						GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem(var);

						log_server3 += StringResource.GetString("strPrepocetKVOK");
					}
					catch
					{
						log_server3 += StringResource.GetString("strPrepocetKVError");
					}

					wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
					wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
				}

				// The server logs from all three modes are appended. Those not used are still
				// empty.
				log_client += log_server;
				log_client += log_server2;
				log_client += log_server3;
				// The protocol text box is shown and filled just before the wizard moves on to
				// page index 2.
				this.richTextBox1.Visible = true;
				this.richTextBox1.Focus();
				this.richTextBox1.Text = log_client;
				wizardControl1.SelectedIndex = wizardControl1.SelectedIndex + 1;
				Cursor.Current = Cursors.Default;
			}
		}

		private void wizardControl1_FinishClick(object sender, System.EventArgs e)
		{
			// The duplicate check runs before DialogResult is set, so the form stays open until
			// the user has worked through every resolution dialog.
			this.KontrolaDuplicityPolozek();

			// Setting DialogResult on a modal form closes it.
			DialogResult = DialogResult.OK;
		}

        /// <summary>
        /// Repeats the duplicate check until the variant reports none, showing the resolution
        /// dialog each round. A proposed mark with more than four characters from its first dot
        /// onward, dot included, loses its last character. For example, "1.2345*" becomes "1.2345".
        /// When that trimming is still needed after the first round, the user is told to fix the
        /// duplicates by hand.
        /// </summary>
        public void KontrolaDuplicityPolozek()
        {
            // KodZakazky stays -1 when no import ran. The loop below runs only when a variant
            // object is returned.
            IVarianta var = SdileneObjekty.ModulASPESpravce.VratVariantu(KodZakazky);

			if (var != null)
			{
				DataTable dt = null;
				bool prvni = true;
				bool jeTam_posledniHvezda = false;

				do
				{
					jeTam_posledniHvezda = false;

					// The check is called with false on every round. The loop ends only when it
					// returns an empty or null table.
					dt = var.ZkontrolujNeboOdstranExistenciDuplicitnichPrvku(false);

					foreach (DataRow dr in dt.Rows)
					{
						// Only text from the first dot onward is measured. For example, "A.12" has
						// ".12", three characters, and is kept, while "A.1234" has ".1234", five
						// characters, and loses its last character.
						if (dr["nova_znacka"].ToString().Trim().IndexOf('.') != -1 && dr["nova_znacka"].ToString().Trim().Substring(dr["nova_znacka"].ToString().Trim().IndexOf('.')).Length > 4)
						{
							dr["nova_znacka"] = dr["nova_znacka"].ToString().Trim().Substring(0, dr["nova_znacka"].ToString().Trim().Length - 1);
							jeTam_posledniHvezda = true;
						}
					}

					if(dt != null && dt.Rows.Count > 0)
					{
						// On the first round the dialog opens without a message. The manual-fix
						// message appears only on later rounds in which trimming was still needed.
						if (!prvni && jeTam_posledniHvezda)
						{
                            MessageBox.Show(StringResource.GetString("strUpravteRucneDuplicitniPrvky"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
						}
						else
						{
							prvni = false;
						}

						// The resolution dialog receives the same table that may have been trimmed
						// above, together with the variant it applies to.
						frmKontrolaDuplicitPrvku frmDuplicit = new frmKontrolaDuplicitPrvku(false);
						frmDuplicit.dt_DUP = dt;
						frmDuplicit.var = var;
						frmDuplicit.ShowDialog();
					}
				}while(dt != null && dt.Rows.Count > 0);
				
			}
		}

		

		private void rbImportujDoStavby_CheckedChanged(object sender, System.EventArgs e)
		{
            // Updating an existing building is allowed only for direct-price variants. Otherwise
            // the choice falls back to the first other enabled option, and the backup box keeps
            // its previous visibility.
            if (rbImportujDoStavby.Checked && !varPrimeCeny)
            {
                MessageBox.Show(StringResource.GetString("strImpExcel20NeniStavbaPrimeCeny"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // The fallback prefers a new building, then a new variant. When neither is
                // enabled, no option stays selected and Next is disabled.
                if (rbZalozStavbu.Enabled)
                {
                    rbZalozStavbu.Checked = true;
                }
                else if (rbZalozVariantuStavby.Enabled)
                {
                    rbZalozVariantuStavby.Checked = true;
                }
                else
                {
                    rbImportujDoStavby.Checked = false;
                    this.wizardControl1.NextButton.Enabled = false;
                }
                return;
            }
            // The backup box follows the update option and is visible only while that option is
            // checked.
            cbZaloha.Visible = rbImportujDoStavby.Checked;
		}

		#region Dispose and InitializeComponents
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed resources are released when disposing. The container holds components
			// that the designer created.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportSELDARO20));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.label4 = new System.Windows.Forms.Label();
            this.rbImportujDoStavby = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbZalozVariantuStavby = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.txtZnackaNoveZak = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.rbZalozStavbu = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.txtNazevNoveZak = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.cbZaloha = new System.Windows.Forms.CheckBox();
            this.txtZnackaNoveVar = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.txtNazevNoveVar = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.ucAutoLookUpSoubor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.wizardPage3.SuspendLayout();
            this.aspePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardControl1.ButtonBackText = "< Zpět";
            this.wizardControl1.ButtonCancelText = "Storno";
            this.wizardControl1.ButtonFinishText = "Dokončit";
            this.wizardControl1.ButtonNextText = "Další >";
            this.wizardControl1.Location = new System.Drawing.Point(0, -78);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = AspeClient.modulAspe.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wizardControl1, false);
            this.wizardControl1.Size = new System.Drawing.Size(648, 507);
            this.wizardControl1.TabIndex = 10;
            this.wizardControl1.Title = "";
            this.toolTip.SetToolTipTitle(this.wizardControl1, "");
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2,
            this.wizardPage3});
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            // 
            // wizardPage1
            // 
            this.wizardPage1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPage1.CaptionTitle = "(Page Title)";
            this.wizardPage1.Controls.Add(this.label4);
            this.wizardPage1.Controls.Add(this.rbImportujDoStavby);
            this.wizardPage1.Controls.Add(this.rbZalozVariantuStavby);
            this.wizardPage1.Controls.Add(this.txtZnackaNoveZak);
            this.wizardPage1.Controls.Add(this.rbZalozStavbu);
            this.wizardPage1.Controls.Add(this.txtNazevNoveZak);
            this.wizardPage1.Controls.Add(this.cbZaloha);
            this.wizardPage1.Controls.Add(this.txtZnackaNoveVar);
            this.wizardPage1.Controls.Add(this.txtNazevNoveVar);
            this.wizardPage1.Controls.Add(this.ucAutoLookUpSoubor);
            this.wizardPage1.Controls.Add(this.label1);
            this.wizardPage1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Location = new System.Drawing.Point(0, 0);
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, false);
            this.wizardPage1.Size = new System.Drawing.Size(648, 378);
            this.wizardPage1.SubTitle = "";
            this.wizardPage1.TabIndex = 11;
            this.toolTip.SetToolTipTitle(this.wizardPage1, "");
            // 
            // label4
            // 
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(146, 45);
            this.label4.Name = "label4";
            this.helpProvider.SetShowHelp(this.label4, false);
            this.label4.Size = new System.Drawing.Size(56, 16);
            this.label4.TabIndex = 1;
            this.label4.Text = "značka";
            this.toolTip.SetToolTipTitle(this.label4, "");
            // 
            // rbImportujDoStavby
            // 
            this.rbImportujDoStavby.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbImportujDoStavby.Location = new System.Drawing.Point(12, 156);
            this.rbImportujDoStavby.Name = "rbImportujDoStavby";
            this.helpProvider.SetShowHelp(this.rbImportujDoStavby, false);
            this.rbImportujDoStavby.Size = new System.Drawing.Size(528, 29);
            this.rbImportujDoStavby.TabIndex = 17;
            this.rbImportujDoStavby.Text = "Importovat do stavby";
            this.toolTip.SetToolTipTitle(this.rbImportujDoStavby, "");
            this.rbImportujDoStavby.CheckedChanged += new System.EventHandler(this.rbImportujDoStavby_CheckedChanged);
            // 
            // rbZalozVariantuStavby
            // 
            this.rbZalozVariantuStavby.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbZalozVariantuStavby.Location = new System.Drawing.Point(12, 124);
            this.rbZalozVariantuStavby.Name = "rbZalozVariantuStavby";
            this.helpProvider.SetShowHelp(this.rbZalozVariantuStavby, false);
            this.rbZalozVariantuStavby.Size = new System.Drawing.Size(528, 26);
            this.rbZalozVariantuStavby.TabIndex = 16;
            this.rbZalozVariantuStavby.Text = "Založit novou variantu stavby";
            this.toolTip.SetToolTipTitle(this.rbZalozVariantuStavby, "");
            // 
            // txtZnackaNoveZak
            // 
            this.txtZnackaNoveZak.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtZnackaNoveZak.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtZnackaNoveZak.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtZnackaNoveZak.EmptyORFull = true;
            this.txtZnackaNoveZak.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtZnackaNoveZak.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtZnackaNoveZak.Location = new System.Drawing.Point(146, 61);
            this.txtZnackaNoveZak.MaxLength = 15;
            this.txtZnackaNoveZak.Multiline = false;
            this.txtZnackaNoveZak.Name = "txtZnackaNoveZak";
            this.txtZnackaNoveZak.Padding = new System.Windows.Forms.Padding(1);
            this.txtZnackaNoveZak.PasswordChar = '\0';
            this.txtZnackaNoveZak.PovinnePole = false;
            this.txtZnackaNoveZak.ReadOnly = false;
            this.txtZnackaNoveZak.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtZnackaNoveZak, false);
            this.txtZnackaNoveZak.Size = new System.Drawing.Size(88, 20);
            this.txtZnackaNoveZak.TabIndex = 2;
            this.txtZnackaNoveZak.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtZnackaNoveZak.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txtZnackaNoveZak, "");
            // 
            // rbZalozStavbu
            // 
            this.rbZalozStavbu.BackColor = System.Drawing.SystemColors.Control;
            this.rbZalozStavbu.Checked = true;
            this.rbZalozStavbu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbZalozStavbu.Location = new System.Drawing.Point(12, 63);
            this.rbZalozStavbu.Name = "rbZalozStavbu";
            this.helpProvider.SetShowHelp(this.rbZalozStavbu, false);
            this.rbZalozStavbu.Size = new System.Drawing.Size(132, 17);
            this.rbZalozStavbu.TabIndex = 15;
            this.rbZalozStavbu.TabStop = true;
            this.rbZalozStavbu.Text = "Založit novou stavbu";
            this.toolTip.SetToolTipTitle(this.rbZalozStavbu, "");
            this.rbZalozStavbu.UseVisualStyleBackColor = false;
            // 
            // txtNazevNoveZak
            // 
            this.txtNazevNoveZak.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtNazevNoveZak.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtNazevNoveZak.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtNazevNoveZak.EmptyORFull = true;
            this.txtNazevNoveZak.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtNazevNoveZak.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNazevNoveZak.Location = new System.Drawing.Point(242, 61);
            this.txtNazevNoveZak.MaxLength = 60;
            this.txtNazevNoveZak.Multiline = false;
            this.txtNazevNoveZak.Name = "txtNazevNoveZak";
            this.txtNazevNoveZak.Padding = new System.Windows.Forms.Padding(1);
            this.txtNazevNoveZak.PasswordChar = '\0';
            this.txtNazevNoveZak.PovinnePole = false;
            this.txtNazevNoveZak.ReadOnly = false;
            this.txtNazevNoveZak.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtNazevNoveZak, false);
            this.txtNazevNoveZak.Size = new System.Drawing.Size(394, 20);
            this.txtNazevNoveZak.TabIndex = 3;
            this.txtNazevNoveZak.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtNazevNoveZak.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txtNazevNoveZak, "");
            // 
            // cbZaloha
            // 
            this.cbZaloha.Checked = true;
            this.cbZaloha.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbZaloha.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbZaloha.Location = new System.Drawing.Point(40, 192);
            this.cbZaloha.Name = "cbZaloha";
            this.helpProvider.SetShowHelp(this.cbZaloha, false);
            this.cbZaloha.Size = new System.Drawing.Size(296, 24);
            this.cbZaloha.TabIndex = 14;
            this.cbZaloha.Text = "Zálohovat variantu před importem";
            this.toolTip.SetToolTipTitle(this.cbZaloha, "");
            // 
            // txtZnackaNoveVar
            // 
            this.txtZnackaNoveVar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtZnackaNoveVar.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtZnackaNoveVar.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtZnackaNoveVar.EmptyORFull = true;
            this.txtZnackaNoveVar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtZnackaNoveVar.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtZnackaNoveVar.Location = new System.Drawing.Point(146, 89);
            this.txtZnackaNoveVar.MaxLength = 15;
            this.txtZnackaNoveVar.Multiline = false;
            this.txtZnackaNoveVar.Name = "txtZnackaNoveVar";
            this.txtZnackaNoveVar.Padding = new System.Windows.Forms.Padding(1);
            this.txtZnackaNoveVar.PasswordChar = '\0';
            this.txtZnackaNoveVar.PovinnePole = false;
            this.txtZnackaNoveVar.ReadOnly = false;
            this.txtZnackaNoveVar.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtZnackaNoveVar, false);
            this.txtZnackaNoveVar.Size = new System.Drawing.Size(88, 20);
            this.txtZnackaNoveVar.TabIndex = 4;
            this.txtZnackaNoveVar.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtZnackaNoveVar.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txtZnackaNoveVar, "");
            // 
            // txtNazevNoveVar
            // 
            this.txtNazevNoveVar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtNazevNoveVar.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtNazevNoveVar.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtNazevNoveVar.EmptyORFull = true;
            this.txtNazevNoveVar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtNazevNoveVar.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNazevNoveVar.Location = new System.Drawing.Point(242, 89);
            this.txtNazevNoveVar.MaxLength = 60;
            this.txtNazevNoveVar.Multiline = false;
            this.txtNazevNoveVar.Name = "txtNazevNoveVar";
            this.txtNazevNoveVar.Padding = new System.Windows.Forms.Padding(1);
            this.txtNazevNoveVar.PasswordChar = '\0';
            this.txtNazevNoveVar.PovinnePole = false;
            this.txtNazevNoveVar.ReadOnly = false;
            this.txtNazevNoveVar.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.txtNazevNoveVar, false);
            this.txtNazevNoveVar.Size = new System.Drawing.Size(394, 20);
            this.txtNazevNoveVar.TabIndex = 5;
            this.txtNazevNoveVar.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtNazevNoveVar.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.txtNazevNoveVar, "");
            // 
            // ucAutoLookUpSoubor
            // 
            this.ucAutoLookUpSoubor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpSoubor.ExpressionFilter = "";
            this.ucAutoLookUpSoubor.FirstBoxWidth = 112;
            this.ucAutoLookUpSoubor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ucAutoLookUpSoubor.Location = new System.Drawing.Point(98, 13);
            this.ucAutoLookUpSoubor.Name = "ucAutoLookUpSoubor";
            this.ucAutoLookUpSoubor.Padding = new System.Windows.Forms.Padding(1);
            this.ucAutoLookUpSoubor.ReadOnly = false;
            this.ucAutoLookUpSoubor.SecondTextBoxVisible = true;
            this.ucAutoLookUpSoubor.SecondTextExpression = "LTRIM(RTRIM(ISNULL(titul_pred,\'\')) + \' \' + RTRIM(ISNULL(jmeno,\'\')) + \' \'+ RTRIM(IS" +
                "NULL(prijmeni,\'\')) + \' \'+ RTRIM(ISNULL(titul_za,\'\')))";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpSoubor, false);
            this.ucAutoLookUpSoubor.Size = new System.Drawing.Size(538, 20);
            this.ucAutoLookUpSoubor.TabIndex = 13;
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpSoubor, "");
            this.ucAutoLookUpSoubor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.soubor_Excelu;
            this.ucAutoLookUpSoubor.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookUpSoubor_OnThreeDotButtonClick);
            // 
            // label1
            // 
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(-9, 14);
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, false);
            this.label1.Size = new System.Drawing.Size(104, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Cesta k souboru";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.label1, "");
            // 
            // wizardPage2
            // 
            this.wizardPage2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPage2.CaptionTitle = "(Page Title)";
            this.wizardPage2.Controls.Add(this.c1FlexGrid1);
            this.wizardPage2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Location = new System.Drawing.Point(0, 0);
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage2, false);
            this.wizardPage2.Size = new System.Drawing.Size(648, 378);
            this.wizardPage2.SubTitle = "Měrné jednotky";
            this.wizardPage2.TabIndex = 13;
            this.toolTip.SetToolTipTitle(this.wizardPage2, "");
            // 
            // c1FlexGrid1
            // 
            this.c1FlexGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGrid1.ColumnInfo = "10,1,0,0,0,100,Columns:0{Width:20;}\t";
            this.c1FlexGrid1.Location = new System.Drawing.Point(12, 3);
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.c1FlexGrid1, false);
            this.c1FlexGrid1.Size = new System.Drawing.Size(624, 372);
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
            this.c1FlexGrid1.TabIndex = 1;
            this.toolTip.SetToolTipTitle(this.c1FlexGrid1, "");
            this.c1FlexGrid1.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_AfterEdit);
            this.c1FlexGrid1.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_CellButtonClick);
            // 
            // wizardPage3
            // 
            this.wizardPage3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPage3.CaptionTitle = "(Page Title)";
            this.wizardPage3.Controls.Add(this.aspePanel1);
            this.wizardPage3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Location = new System.Drawing.Point(0, 0);
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage3, false);
            this.wizardPage3.Size = new System.Drawing.Size(648, 378);
            this.wizardPage3.SubTitle = "Protokol importu";
            this.wizardPage3.TabIndex = 14;
            this.toolTip.SetToolTipTitle(this.wizardPage3, "");
            // 
            // aspePanel1
            // 
            this.aspePanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.Controls.Add(this.richTextBox1);
            this.aspePanel1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HeaderText = "Protokol importu";
            this.aspePanel1.HomeLocation = new System.Drawing.Point(12, 11);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspePanel1.Location = new System.Drawing.Point(12, 11);
            this.aspePanel1.Name = "aspePanel1";
            this.aspePanel1.Padding = new System.Windows.Forms.Padding(12, 35, 12, 1);
            this.helpProvider.SetShowHelp(this.aspePanel1, true);
            this.aspePanel1.Size = new System.Drawing.Size(624, 356);
            this.aspePanel1.TabIndex = 14;
            this.toolTip.SetToolTipTitle(this.aspePanel1, "");
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Location = new System.Drawing.Point(2, 31);
            this.richTextBox1.Name = "richTextBox1";
            this.helpProvider.SetShowHelp(this.richTextBox1, false);
            this.richTextBox1.Size = new System.Drawing.Size(620, 322);
            this.richTextBox1.TabIndex = 2;
            this.richTextBox1.Text = "Hotovo.";
            this.toolTip.SetToolTipTitle(this.richTextBox1, "");
            this.richTextBox1.WordWrap = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Multiselect = true;
            // 
            // frmImportSELDARO20
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(648, 429);
            this.Controls.Add(this.wizardControl1);
            this.MinimumSize = new System.Drawing.Size(664, 346);
            this.Name = "frmImportSELDARO20";
            this.helpProvider.SetShowHelp(this, false);
            this.Text = "Import z Excelu - TALTETRA";
            this.toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.wizardPage3.ResumeLayout(false);
            this.aspePanel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
