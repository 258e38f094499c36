/*
 * Drives the ZP8 import wizard: page switching, enabling the first-page controls, and checking
 * where imported XML objects can be placed in the existing object tree.
 * KontrolaObjektoveStrukturyPodObjektem copies the XML subtree and the target DB subtree into the
 * dsTempImport and dsTempStavajici fields. Its two recursive helpers build a path key "klic" for
 * every row, and KontrolaObjektu matches rows by that key to fill k_nahrada. fg_CellButtonClick
 * runs this check after the user picks a target object, then copies the k_nahrada values into
 * z_polozky rows. KodObjektuPridelen walks the same trees recursively, using the shared Vratim and
 * pocetiteraci fields to carry the result. The close, cancel and finish paths share one mode test
 * that decides whether Hotovo runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Data;

using C1.Win.C1FlexGrid;
using CellStyle = C1.Win.C1FlexGrid.CellStyle;
using C1.Win.C1FlexGrid.Util;
using Crownwood.Magic.Controls;
using AspeSdilene;
using AspeSdilene.Enums;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.Tools;
using AspeServer.Interface;

using ICSharpCode.SharpZipLib.Zip;
using GemBox.Spreadsheet;

namespace AspeClient.modulRealizace.Controls.Export
{
	public partial class ImportZP8 : AspeBaseForm
	{

		/// <summary>
		/// Nastavení zobrazení jednotlivých stránek wizardu
		/// </summary>
		private void wizardControl1_SelectionChanged(object sender, System.EventArgs e)
		{
			// Index 0 is the first page; finishing is never offered there.
			if (wizardControl1.SelectedIndex == 0)
			{//1.strana
				wizardControl1.EnableFinishButton = WizardControl.Status.Disable;
			}

			if (wizardControl1.SelectedIndex == 1)
			{//2.strana
				// Only a partner or lead firm in association type 1 gets to choose joint import
				// through rbSeSpolecneZP; for every other firm the joint mode follows from
				// typSdruzeni == 1 alone.
				if (typSdruzeni == 1 && (typ_F == TYP_FIRMY.partner || typ_F == TYP_FIRMY.vedouci))
				{
					ImportSeSdruzenymyZP = rbSeSpolecneZP.Checked;
				}
				else
				{
					ImportSeSdruzenymyZP = (typSdruzeni == 1);
				}
				// In joint mode the third option and its group box stay locked, matching what
				// nastavEnablePrvniStranky enforces when re-enabling the page.
				if (ImportSeSdruzenymyZP)
				{
					radioButton3.Enabled = false;
					groupBox1.Enabled = false;
				}

				// zpjet switches between the initial entry to this page, which sets it up and may
				// trigger loading, and a return to it, which only re-enables the controls.
				if (!zpjet)
				{
					// The second combo is filled only for association types 1 and 2 in non-joint
					// mode; in every other case it and its label are hidden.
					if ((typSdruzeni == 1 || typSdruzeni == 2) && !ImportSeSdruzenymyZP)
					{
						NactiCombo2();
					}
					else
					{
						label8.Visible = false;
						comboBox2.Visible = false;
					}
					chBSubdodavky.Checked = ImportSubd;
					wizardControl1.EnableFinishButton = WizardControl.Status.Disable;
					// Controls are locked before button1_Click is invoked, so the user cannot
					// change the selection while loading runs.
					nastavEnablePrvniStranky(false);
					// The button handler is called directly with null arguments for a contractor
					// outside association 1, or for a partner or lead firm inside it; other firms
					// only get the back button disabled.
					if ((typ_F == TYP_FIRMY.zhotovitel && !(typSdruzeni == 1)) ||
						((typSdruzeni == 1 && (typ_F == TYP_FIRMY.partner || typ_F == TYP_FIRMY.vedouci))))
					{
						button1_Click(null, null);
					}
					else
					{
						wizardControl1.BackButton.Enabled = false;
					}
					wizardControl1.EnableBackButton = WizardControl.Status.Disable;
					wizardControl1.EnableFinishButton = WizardControl.Status.Disable;
					// This runs after nastavEnablePrvniStranky(false), which disabled Next, so the
					// final state of Next depends only on whether the lookup box holds non-blank
					// text.
					wizardControl1.EnableNextButton = (ucAutoLookUpTextBox1.AspeTextBox.Text.Trim() != string.Empty) ? Crownwood.Magic.Controls.WizardControl.Status.Enable : Crownwood.Magic.Controls.WizardControl.Status.Disable;
				}
				else
				{
					// On a return to the page the controls are re-enabled; back stays usable only
					// for a contractor outside association type 1.
					nastavEnablePrvniStranky(true);
					if (typ_F == TYP_FIRMY.zhotovitel && !(typSdruzeni == 1))
					{
					}
					else
					{
						wizardControl1.BackButton.Enabled = false;
					}
					wizardControl1.EnableNextButton = (ucAutoLookUpTextBox1.AspeTextBox.Text.Trim() != string.Empty) ? Crownwood.Magic.Controls.WizardControl.Status.Enable : Crownwood.Magic.Controls.WizardControl.Status.Disable;
					wizardControl1.EnableFinishButton = WizardControl.Status.Disable;
				}
			}

			if (wizardControl1.SelectedIndex == 2)
			{//3.strana
				wizardControl1.EnableFinishButton = WizardControl.Status.Disable;
				wizardControl1.EnableBackButton = WizardControl.Status.Enable;
                richTextBox2.Clear();
                // The box is refilled from scratch on every visit, so repeated visits do not
                // duplicate the ArrPredbImport lines.
                richTextBox2.AppendText(" \n");

                foreach (string xml in ArrPredbImport)
				{
                    richTextBox2.AppendText(xml);
				}
			}

			if (wizardControl1.SelectedIndex == 3)
			{//4.strana
				wizardControl1.EnableFinishButton = WizardControl.Status.Disable;
				wizardControl1.EnableBackButton = WizardControl.Status.Enable;
			}
			if (wizardControl1.SelectedIndex == 4)
			{//5.strana
				// The last page only allows finishing; back and next are both disabled.
				wizardControl1.EnableBackButton = WizardControl.Status.Disable;
				wizardControl1.EnableFinishButton = WizardControl.Status.Enable;
				wizardControl1.EnableNextButton = WizardControl.Status.Disable;
				richTextBox1.Clear();
				richTextBox1.AppendText(StringResource.GetString("strHlavaImportu"));

				foreach (string str in ChybyCteni)
				{
					richTextBox1.AppendText(str);
				}

				// Every occurrence of this exact, case-sensitive phrase in the error report is
				// made bold.
				string hlavicka = "Položka nebyla importována.";
				Font tucne = new Font(richTextBox1.Font, FontStyle.Bold);
				RichTextBoxFinds opt = RichTextBoxFinds.MatchCase;
				int index = 0;
				// Find returns -1 when nothing more is found, and index is then pushed past the
				// end to stop the loop: for example, with length 500, index becomes 520 and 500 >
				// 519 fails.
				while (richTextBox1.TextLength > index - 1)
				{
					int loc = richTextBox1.Find(hlavicka, index, richTextBox1.TextLength, opt);
					// A match at position 0 is treated like no match; the report header appended
					// first normally occupies the start of the text.
					if (loc > 0)
					{
						richTextBox1.SelectionStart = loc;
						richTextBox1.SelectionLength = hlavicka.Length;
						richTextBox1.SelectionFont = tucne;
						index = loc + hlavicka.Length;
					}
					else
					{
						index = richTextBox1.TextLength + 20;
					}
				}
			}
		}

		/// <summary>
		/// Nastaví Enable nebo Disable prvkům na první straně wizardu.
		/// </summary>
		/// <param name="vis">Bool</param>
		private void nastavEnablePrvniStranky(bool vis)
		{
			c1FlexGrid1.Enabled = vis;
			c1FlexGrid2.Enabled = vis;
			c1FlexGrid3.Enabled = vis;
			wizardControl1.EnableNextButton = (vis) ? WizardControl.Status.Enable : WizardControl.Status.Disable; ;
			cbInterval.Enabled = vis;
			chBSubdodavky.Enabled = vis;
			buttonAll.Enabled = vis;
			button2.Enabled = vis;
			button3.Enabled = vis;
			button4.Enabled = vis;
			buttonNothing.Enabled = vis;
			buttonRevers.Enabled = vis;
			radioButton1.Enabled = vis;
			radioButton2.Enabled = vis;
			// groupBox1 becomes enabled only when the page is enabled and radioButton3 is checked;
			// in joint import radioButton3 stays disabled and groupBox1 is left untouched.
			if (ImportSeSdruzenymyZP)
			{
				radioButton3.Enabled = false;
			}
			else
			{
				radioButton3.Enabled = vis;
				if (vis && radioButton3.Checked)
					groupBox1.Enabled = vis;
				else
					groupBox1.Enabled = false;
			}
			// In TELDAREL mode a user without the edit role for the current "rezim" setting is forced
			// to the first option and cannot pick the others.
			if (ModulASPESpravce.TELDAREL)
			{
				// If ModulASPESpravce does not implement ISecurity, sec is null and no restriction
				// is applied.
				ISecurity sec = ModulASPESpravce as ISecurity;
				if (sec != null && !sec.RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_edit", System.Configuration.ConfigurationSettings.AppSettings["rezim"]))
				{
					radioButton1.Checked = true;
					radioButton2.Enabled = false;
					radioButton3.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Podprogram pro rekurzivni test podstromu. Kontroluje zda lze pod predany objekt vlozit jiny objekt ze struktury xml. Pokud lze pak vraci true, jinak vraci false.
		/// </summary>
		/// <param name="k_etapa_XML">Kod objektu v XML</param>
		/// <param name="kod_objektu_pridelen">Kod objektu v DB</param>
		/// <param name="k_typ_uzlu">Kod typu uzlu </param>
		private bool KontrolaObjektoveStrukturyPodObjektem(int k_etapa_XML, int kod_objektu_pridelen, int k_typ_uzlu)
		{
			// dtZalohaKlicu is created once and kept across calls; it stores the first klic value
			// seen for each variant row before the recursion overwrites it.
			if (dtZalohaKlicu == null)
			{
				dtZalohaKlicu = new DataTable();
				dtZalohaKlicu.Columns.Add("kod", typeof(int));
				dtZalohaKlicu.Columns.Add("klic", typeof(string));
			}
			// Vratim is a shared field: KontrolaObjektu updates it row by row, and its final value
			// is returned.
			Vratim = true;
			// Vytvorim dva datasety, jeden pro objekty v XML a druhy pro objekty v DB stromu, jiz je do nej novy objekt pridelen			

			//Vytvoreni posloupnosti v DataSetu - pro import
			DataTable tableImport = ds.Tables["objekty"].Clone();
			// Both temp datasets are recreated on every call; fg_CellButtonClick later reads
			// dsTempImport to get the k_nahrada values set by this check.
			dsTempImport = new DataSet();
			dsTempImport.Tables.Add(tableImport);

			// Prvni stavajici
			DataTable tableStavajici = dsObjektovaStruktura.Tables[0].Clone();
			dsTempStavajici = new DataSet();
			dsTempStavajici.Tables.Add(tableStavajici);

			// Nadrazeny objekt, do ktereho se importuje
			DataRow dr = dsObjektovaStruktura.Tables[0].Select("k_kod=" + kod_objektu_pridelen.ToString())[0];
			ZnackaPridelenehoObjektu = dr["znacka"].ToString();

			// Pridam si polozky vysetrene kontrolu
			DataRow[] datakoly = dsObjektovaStruktura.Tables[0].Select("k_predch=" + kod_objektu_pridelen.ToString());
			// Direct children of the target get a one-segment key such as "[A]", or "[A.2]" for a
			// variant with varianta 2; the recursion then keys their descendants.
			for (int p = 0; p < datakoly.Length; p++)
			{
				DataRow dataRow = datakoly[p];
                if (Convert.ToInt32(dataRow["k_typ_uzlu"]) == (int)TYP_UZLU.varianta)
                {
                    if (dataRow["varianta"].ToString().Trim() == string.Empty)
                        dataRow["klic"] = string.Empty + "[" +  dataRow["znacka"].ToString().Trim() + "]";
                    else
                        dataRow["klic"] = string.Empty + "[" +  dataRow["znacka"].ToString().Trim() + "." +
                                          dataRow["varianta"].ToString().Trim() + "]";
                }
                else
                    dataRow["klic"] = string.Empty + "[" + dataRow["znacka"].ToString().Trim() + "]";            
				RekurziVytvorDataSetCastiObjektovehoStromuStavajici(dataRow, string.Empty);
			}

			// Pridam polozky k otestovani z XML
			dr = ds.Tables["objekty"].Select("kod = " + k_etapa_XML.ToString())[0];
			datakoly = ds.Tables["objekty"].Select("k_predch=" + dr["kod"].ToString());
			for (int p = 0; p < datakoly.Length; p++)
			{
				DataRow dataRow = datakoly[p];
                if (Convert.ToInt32(dataRow["k_typ_uzlu"]) == (int)TYP_UZLU.varianta)
                {
                    if (dataRow["ID_Varianta"].ToString().Trim() == string.Empty)
                        dataRow["klic"] = string.Empty + "[" + dataRow["znacka"].ToString().Trim() + "]";
                    else
                        dataRow["klic"] = string.Empty + "[" + dataRow["znacka"].ToString().Trim() + "." +
                                          dataRow["ID_Varianta"].ToString().Trim() + "]";
                }
                else
                    dataRow["klic"] = string.Empty + "[" + dataRow["znacka"].ToString().Trim() + "]";

                RekurziVytvorDataSetCastiObjektovehoStromuImport(dataRow, string.Empty);
			}

			// The import is refused when the existing subtree contains rows of node type 12 and
			// the imported subtree contains none; otherwise each imported row is matched.
			if ((dsTempImport.Tables[0].Select("k_typ_uzlu=12").Length == 0) &&
				dsTempStavajici.Tables[0].Select("k_typ_uzlu=12").Length != 0)
			{
                Vratim = false;
			}
			else
			{

				// The loop exits on the first failure, before the next row is examined; a failure
				// on the last row is still returned through Vratim.
				foreach (DataRow dRow in dsTempImport.Tables[0].Rows)
				{
					if (!Vratim)
					{
						return Vratim;
					}
					KontrolaObjektu(dRow);
				}
			}
            return Vratim;
		}

		/// <summary>
		/// Hleda stejne objekty v obou DataSetech a pokud jsou nastavuje importovanemu klic na stejny jako je v DB
		/// </summary>
		/// <param name="dr">Datarow</param>
		private void KontrolaObjektu(DataRow dr)
		{//Kontrola objektu

			// A row matches only when key, node type and znacka all agree; the filter is built by
			// string concatenation, so the values are inserted into it as text.
			DataRow[] drArr = dsTempStavajici.Tables[0].Select("klic='" + dr["klic"].ToString()
				+ "' and k_typ_uzlu = " + dr["k_typ_uzlu"].ToString().Trim() + " and znacka = '" + dr["znacka"].ToString() + "'");
			// Exactly one match is required; zero or several matches count as not found.
			if (drArr.Length == 1)
			{
				dr["k_nahrada"] = drArr[0]["kod"];
				Vratim = true;
			}
			else
			{//Ve Stav. struktuře nenašel...
				// A missing row of type objekt fails the whole check; a missing row of any other
				// type only clears k_nahrada and does not change Vratim.
				if (Convert.ToInt32(dr["k_typ_uzlu"]) == (int)TYP_UZLU.objekt)
				{//Přerušit - Objekt neexistuje
					Vratim = false;
				}
				else
				{
					//pokud se nejedná o objekt, tak musím současně smazat k_nahrada
					dr["k_nahrada"] = DBNull.Value;
				}
			}
		}

		/// <summary>
		/// Vytvori Dataset obsahujici cast objektove struktury, ktera se importuje do DB
		/// </summary>
		/// <param name="drXml">DataRow ze struktury XML</param>
		/// <param name="klic">Obsahuje zaznam o znacce a jeho typu uzlu, je to klic, pomoci ktereho se pozdeji do konstrukce vstupuje.</param>
		private void RekurziVytvorDataSetCastiObjektovehoStromuImport(DataRow drXml, string klic)
		{
			// klic is the parent's path; the node's own "[znacka]" is appended to it, and that
			// path is both passed down and used as the prefix for the children's keys.
			dsTempImport.Tables[0].ImportRow(drXml);
			DataRow[] drImport = ds.Tables["objekty"].Select("k_predch=" + drXml["kod"].ToString().Trim());
			// With VyssiAgregace, a soupis_praci node adds no segment, so its children hang
			// directly under its parent: A then S then P gives S.klic "[A]" and P.klic "[A]/[P]".
			if(!VyssiAgregace || (VyssiAgregace && !(IntZDBHodnoty(drXml["k_typ_uzlu"]) == (int)TYP_UZLU.soupis_praci))) {
				if(klic == string.Empty) {
					klic = klic + "[" + drXml["znacka"].ToString().Trim() + "]";
				} else {
					klic = klic + "/[" + drXml["znacka"].ToString().Trim() + "]";
				}
			}

          
			for (int i = 0; i < drImport.Length; i++)
			{
				DataRow drSubXml = drImport[i];

                // For a variant child, the child's own key carries the ".ID_Varianta" suffix, but
                // the path passed to its descendants is rebuilt from znacka only.
                if (Convert.ToInt32(drSubXml["k_typ_uzlu"]) == (int)TYP_UZLU.varianta)
                {
                    if (drSubXml["ID_Varianta"].ToString().Trim() == "")
                        drSubXml["klic"] = klic + "/[" + drSubXml["znacka"].ToString().Trim() + "]";
                    else
                        drSubXml["klic"] = klic + "/[" + drSubXml["znacka"].ToString().Trim() + "." +
                                           drSubXml["ID_Varianta"].ToString().Trim() + "]";
                } else {
                    if(!VyssiAgregace || (VyssiAgregace && !(IntZDBHodnoty(drSubXml["k_typ_uzlu"]) == (int)TYP_UZLU.soupis_praci)))
                        drSubXml["klic"] = klic + "/[" + drSubXml["znacka"].ToString().Trim() + "]";
                    else
                        drSubXml["klic"] = klic;
                }
				RekurziVytvorDataSetCastiObjektovehoStromuImport(drSubXml, klic);
			}
		}

		/// <summary>
		/// Vytvori Dataset obsahujici cast objektove struktury, do ktereho se naimportuje objekt ze struktury XML
		/// </summary>
		/// <param name="drStavajici">DataRow ze struktury DB</param>
		/// <param name="klic">Obsahuje zaznam o znacce a jeho typu uzlu, je to klic, pomoci ktereho se pozdeji do konstrukce vstupuje.</param>
		private void RekurziVytvorDataSetCastiObjektovehoStromuStavajici(DataRow drStavajici, string klic)
		{
			// Unlike the import version, this receives the parent's path and adds the separator,
			// the node's segment and any varianta suffix itself before handling the children.
			dsTempStavajici.Tables[0].ImportRow(drStavajici);
			// The "/" is skipped for a non-empty path only when VyssiAgregace is set and the node
			// is a non-variant soupis_praci, which then leaves the path unchanged.
			if (klic != string.Empty && (Convert.ToInt32(drStavajici["k_typ_uzlu"]) == (int)(TYP_UZLU.varianta) || !VyssiAgregace || IntZDBHodnoty(drStavajici["k_typ_uzlu"]) != (int)TYP_UZLU.soupis_praci))
				klic = klic + "/";
            if (Convert.ToInt32(drStavajici["k_typ_uzlu"]) == (int)(TYP_UZLU.varianta))
            {
                if (drStavajici["varianta"].ToString().Trim() == string.Empty)
                    klic = klic + "[" + drStavajici["znacka"].ToString().Trim() + "]";
                else
                    klic = klic + "[" + drStavajici["znacka"].ToString().Trim() + "." +
                           drStavajici["varianta"].ToString().Trim() + "]";
            } else {
                if(!VyssiAgregace || (VyssiAgregace && !(IntZDBHodnoty(drStavajici["k_typ_uzlu"]) == (int)TYP_UZLU.soupis_praci)))
                    klic = klic + "[" + drStavajici["znacka"].ToString().Trim() + "]";
            }

			DataRow[] datakoly = dsObjektovaStruktura.Tables[0].Select("k_predch=" + drStavajici["k_kod"].ToString().Trim());
			for (int p = 0; p < datakoly.Length; p++)
			{
				DataRow dataRow = datakoly[p];

                if (Convert.ToInt32(dataRow["k_typ_uzlu"]) == (int)TYP_UZLU.varianta)
                {
                    // The first klic value of each variant row is saved once, keyed by kod; a
                    // later pass does not overwrite the saved copy.
                    if(dtZalohaKlicu.Select("kod = " + dataRow["kod"]).Length > 0)
                    {

                    }
                    else
                    {
                        DataRow drKlic = dtZalohaKlicu.NewRow();
                        drKlic["kod"] = dataRow["kod"];
                        drKlic["klic"] = dataRow["klic"];
                        dtZalohaKlicu.Rows.Add(drKlic);
                    }
                    if (dataRow["varianta"].ToString().Trim() == "")
                        dataRow["klic"] = klic + "/[" + dataRow["znacka"].ToString().Trim() + "]";
                    else
                        dataRow["klic"] = klic + "/[" + dataRow["znacka"].ToString().Trim() + "." +
                                          dataRow["varianta"].ToString().Trim() + "]";
                    
                } else {
                    if(!VyssiAgregace || (VyssiAgregace && !(IntZDBHodnoty(dataRow["k_typ_uzlu"]) == (int)TYP_UZLU.soupis_praci)))
                        dataRow["klic"] = klic + "/[" + dataRow["znacka"].ToString().Trim() + "]";
                    else
                        dataRow["klic"] = klic;
                }
				// The descendants read child rows from dsObjektovaStruktura itself, so their klic
				// values are written into that shared table and not only into the temp copy.
				RekurziVytvorDataSetCastiObjektovehoStromuStavajici(dataRow, klic);
			}
		}

		/// <summary>
		/// Rekurzivni metoda - Naleze (pokud existuje) nahradni objekt.
		/// </summary>
		/// <param name="k_etapa_XML">Kod objektu v XML</param>
		/// <param name="kod_objektu_pridelen">Kod objektu v DB</param>
		/// <param name="k_typ_uzlu">Kod typu uzlu </param>
		private void KodObjektuPridelen(int k_etapa_XML, int kod_objektu_pridelen, int k_typ_uzlu)
		{
			//Rekurzivní metoda - Nalezne (pokud existuje) náhradní objekt
			bool byly_pridany = false;
			// Once any step has set Vratim to false, this and every deeper call do nothing.
			if (Vratim)
			{
				DataView dataView_imp = new DataView(ds.Tables["objekty"]);
				dataView_imp.RowFilter = "k_predch=" + k_etapa_XML.ToString().Trim();
				DataView dataView_exist = new DataView(dsObjektovaStruktura.Tables[0]);
				if (dataView_imp.Count > 0)
				{
					// If the first XML child is a soupis_praci, the view is switched back to the
					// XML node itself, and byly_pridany selects the branch that maps the three
					// levels below it.
					if (Convert.ToInt32(dataView_imp[0]["k_typ_uzlu"]) == (int)TYP_UZLU.soupis_praci)
					{
						dataView_imp.RowFilter = "kod =" + k_etapa_XML.ToString();
						byly_pridany = true;
					}
					DataRowView drViewImp = dataView_imp[0];
					for (int p = 0; p < dataView_imp.Count; p++)
					{
						drViewImp = dataView_imp[p];
						// On the first step (pocetiteraci 0) the DB row is found by its k_kod; on
						// later steps it is found by node type, parent mark and trimmed znacka.
						if (pocetiteraci == 0)
							dataView_exist.RowFilter = "k_typ_uzlu=" + drViewImp["k_typ_uzlu"].ToString() + " and k_kod=" + kod_objektu_pridelen.ToString();
						else
							dataView_exist.RowFilter = "k_typ_uzlu=" + drViewImp["k_typ_uzlu"].ToString() + " and znacka_predch ='" + drViewImp["znacka_predch"].ToString().Trim() + "' and trim(znacka) = '" + drViewImp["znacka"].ToString().Trim() + "'";
						// Only an unambiguous match is processed; zero or several matches silently
						// skip that XML row.
						if (dataView_exist.Count == 1)
						{	//Našel právě jeden odpovídající objekt
							pocetiteraci++;
							DataRowView drViewExist = dataView_exist[0];
							if ((int)drViewImp["k_typ_uzlu"] == (int)TYP_UZLU.objekt)
							{
								// byly_pridany is set only when the XML object directly holds a
								// soupis_praci, so the existing object's contents are compared at
								// up to three levels.
								if (byly_pridany)
								{

									DataSet dsImp = new DataSet();
									DataSet dsStav = new DataSet();
									DataTable tableImp = ds.Tables["objekty"].Clone();
									dsImp.Tables.Add(tableImp);

									DataTable tableStav = dsObjektovaStruktura.Tables[0].Clone();
									dsStav.Tables.Add(tableStav);

									// Nejdrive vytahnu podrizene objekty do noveho datasetu + 2 dalsi urovne v hierarchii dolu
									DataRow[] drImp = dsObjektovaStruktura.Tables[0].Select("k_predch = " + drViewExist["k_kod"]);
									// If the existing object's first child is itself an objekt,
									// its structure differs from the import, and the check fails.
									if (drImp.Length > 0)
									{
										if (Convert.ToInt32(drImp[0]["k_typ_uzlu"]) == (int)TYP_UZLU.objekt)
										{
											Vratim = false;
											return;
										}
									}
									foreach (DataRow dr in drImp)
									{
										dsStav.Tables[0].ImportRow(dr);
										DataRow[] drStav = dsObjektovaStruktura.Tables[0].Select("k_predch = " + dr["k_kod"]);
										foreach (DataRow dr1 in drStav)
										{
											dsStav.Tables[0].ImportRow(dr1);
											DataRow[] drPod = dsObjektovaStruktura.Tables[0].Select("k_predch = " + dr1["k_kod"]);
											foreach (DataRow dr2 in drPod)
											{
												dsStav.Tables[0].ImportRow(dr2);
											}
										}
									}

									// Nyni to same u importovaneho objektu
									drImp = ds.Tables["objekty"].Select("k_predch = " + k_etapa_XML.ToString());
									foreach (DataRow dr in drImp)
									{
										dsImp.Tables[0].ImportRow(dr);
										DataRow[] drStav = ds.Tables["objekty"].Select("k_predch = " + dr["kod"].ToString());
										foreach (DataRow dr1 in drStav)
										{
											dsImp.Tables[0].ImportRow(dr1);
											DataRow[] drPod = ds.Tables["objekty"].Select("k_predch = " + dr1["kod"].ToString());
											foreach (DataRow dr2 in drPod)
											{
												dsImp.Tables[0].ImportRow(dr2);
											}
										}
									}

									foreach (DataRow dr in dsImp.Tables[0].Rows)
									{
										// soupis_praci rows are matched by type and znacka alone;
										// other rows must also match znacka_predch. When there is
										// not exactly one match, k_nahrada is cleared.
										if (Convert.ToInt32(dr["k_typ_uzlu"]) == (int)TYP_UZLU.soupis_praci)
										{
											drImp = dsStav.Tables[0].Select("k_typ_uzlu =" + dr["k_typ_uzlu"].ToString().Trim()
												+ " and trim(znacka) = '" + dr["znacka"].ToString().Trim() + "'");
										}
										else
										{
											drImp = dsStav.Tables[0].Select("k_typ_uzlu =" + dr["k_typ_uzlu"].ToString().Trim()
												+ " and trim(znacka) = '" + dr["znacka"].ToString().Trim() + "' and trim(znacka_predch)='"
												+ dr["znacka_predch"].ToString().Trim() + "'");
										}                                        
										if (drImp.Length == 1)
										{
											dr["k_nahrada"] = (int)drImp[0]["kod"];
										}
										else
										{
											dr["k_nahrada"] = DBNull.Value;
										}
									}

									// Protocols of the XML node are redirected to kod_etapy_nadZP,
									// and etapazn2 is shown as "znacka-nazev". The lookup at
									// drImp[0] assumes every item's k_polozka is present in the
									// three copied levels.
									DataRow[] drImp1 = ds.Tables["z_zjist_prot"].Select("k_etapa= " + k_etapa_XML.ToString());
									foreach (DataRow dr in drImp1)
									{
										dr["k_etapa2"] = kod_etapy_nadZP;
										dr["etapa2"] = drViewExist["znacka"];
										dr["etapazn2"] = drViewExist["znacka"].ToString().Trim() + "-" + drViewExist["nazev"].ToString().Trim();
										foreach (DataRow dr1 in ds.Tables["z_polozky"].Select("k_zjist_protokol = " + dr["kod"].ToString()))
										{
											drImp = dsImp.Tables[0].Select("kod=" + dr1["k_polozka"].ToString());
											dr1["IDPolozky2"] = drImp[0]["znacka"];
											dr1["k_polozky2"] = drImp[0]["k_nahrada"];
											dr1["typ_sazby2"] = drImp[0]["typ_sazby"];
										}
									}
								}
								else
								{
									// pocetiteraci was already incremented above, so this name
									// check applies from the second matched object onward.
									if (pocetiteraci > 1)
									{
										if (drViewExist["znacka"].ToString().Trim() != drViewImp["znacka"].ToString().Trim())
										{
											Vratim = false;
											return;
										}
									}
									else { }
									pocetiteraci++;
									// The recursion runs before the protocols are updated, so
									// protocol items read k_nahrada values already set deeper in
									// the tree.
									this.KodObjektuPridelen((int)drViewImp["kod"],
										(int)drViewExist["k_kod"], k_typ_uzlu);
									DataRow[] drXML = ds.Tables["z_zjist_prot"].Select("k_etapa = " + k_etapa_XML);
									foreach (DataRow dr in drXML)
									{
										// Here k_etapa2 gets the matched DB row's kod, not
										// kod_etapy_nadZP as in the soupis branch.
										dr["k_etapa2"] = (int)drViewExist["kod"];
										dr["etapa2"] = drViewExist["znacka"];
										dr["etapazn2"] = drViewExist["znacka"].ToString().Trim() + "-" + drViewExist["nazev"].ToString().Trim();
										foreach (DataRow dr1 in ds.Tables["z_polozky"].Select("k_zjist_protokol = " + dr["kod"].ToString()))
										{
											DataRow[] dr2 = ds.Tables["objekty"].Select("kod=" + dr1["k_polozka"].ToString());
											dr1["IDPolozky2"] = dr2[0]["znacka"];
											dr1["k_polozky2"] = dr2[0]["k_nahrada"];
											dr1["typ_sazby2"] = dr2[0]["typ_sazby"];
										}
									}
								}
							}
							else
							{
								// A unique match whose node type is not objekt ends the search
								// with failure.
								Vratim = false;
							}
						}
                    
					}
				}
			}
		}

		/// <summary>
		/// hlídá parametry jestli má otevřít form pro vyhledávání objektů
		/// </summary>
		/// <param name="sender">nemusí být</param>
		/// <param name="e">řádek a sloupec stisknutého tlačítka</param>	
		private void fg_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			// Only the button in the etapazn2 column opens the object picker.
			if (c1FlexGrid1.Cols[e.Col].Name == "etapazn2")
			{
				// The dialog is also stored in the ProObjekty field; the using block disposes it
				// when the handler ends.
				using (TreeViewKombo proObjekty = ProObjekty = new TreeViewKombo(_hlavni))
				{//Button pro Výběr objektu pro import
					if (this.c1FlexGrid1[e.Row, "etapa2"] is Int32)
					{
						VybranaEtapa = (Int32)this.c1FlexGrid1[e.Row, "etapa2"];
					}
					if (VybranaEtapa > 0)
						ProObjekty.NastavSelect(VybranaEtapa);
					ProObjekty.ShowDialog();
                    // kod_pro_select is remembered even if no object is chosen, so the next
                    // opening preselects the last node the user browsed.
                    if (ProObjekty.kod_pro_select > 0)
                    {
                        VybranaEtapa = ProObjekty.kod_pro_select;
                    }
					if (ProObjekty.kod_objektu > 0 && c1FlexGrid1[e.Row, "k_etapa"] is Int32)
					{
						// The structure check runs only when checkZPConflict allows the chosen
						// object; both refusals show the same message.
						if (checkZPConflict(ProObjekty.kod_objektu))
						{
							// The picker returns a kod from dsObjektovaStrukturaPuvodni, and its
							// k_kod is what the structure check expects as the target.
							if (KontrolaObjektoveStrukturyPodObjektem((int)c1FlexGrid1[e.Row, "k_etapa"],
								(int)dsObjektovaStrukturaPuvodni.Tables[0].Select("kod=" + ProObjekty.kod_objektu)[0]["k_kod"], (int)TYP_UZLU.objekt))
							{
								c1FlexGrid1[e.Row, "etapa2"] = ProObjekty.popisobjektu;
                                c1FlexGrid1[e.Row, "etapazn2"] = ProObjekty.popisobjektu + "-" + ProObjekty.nazevobjektu;
								c1FlexGrid1[e.Row, "k_etapa2"] = ProObjekty.kod_objektu;

								VybranaEtapa = ProObjekty.kod_objektu;
								// The change is written both to the grid row and to the matching
								// z_zjist_prot row.
								DataRow dr = ds.Tables["z_zjist_prot"].Select("kod=" + this.c1FlexGrid1[e.Row, "kod"].ToString())[0];
								dr["k_etapa2"] = ProObjekty.kod_objektu;
								DataRow[] drPol = ds.Tables["z_polozky"].Select("k_zjist_protokol=" + this.c1FlexGrid1[e.Row, "kod"]);
								DataRow drEtapa = dsObjektovaStrukturaPuvodni.Tables[0].Select("k_typ_uzlu=" + (int)TYP_UZLU.objekt + " and kod =" + ProObjekty.kod_objektu)[0];

								_hlavni.varianta.VratEtapu((int)drEtapa["k_kod"], (int)drEtapa["k_predch"]);

								foreach (DataRow dr1 in drPol)
								{
									// These rows come from dsTempImport, which the check just
									// filled and keyed; each item's k_polozka must be present
									// there, or indexing [0] throws.
									DataRow dr2 = dsTempImport.Tables[0].Select("kod=" + dr1["k_polozka"].ToString())[0];// Nejdrive zkusime najit v pomocnem datasetu
									
									dr1["k_polozky2"] = dr2["k_nahrada"];
									dr1["typ_sazby2"] = dr2["typ_sazby"];

								}
							}
							else
							{
								MessageBox.Show(StringResource.GetString("strNelzeVlozitZP"), StringResource.GetString("strASPE"));
							}
						}
						else
						{
							MessageBox.Show(StringResource.GetString("strNelzeVlozitZP"), StringResource.GetString("strASPE"));
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns true when the object already has a z_zjist_prot row, or when it has no r_strom
		/// node of type objekt. Otherwise it returns true only if no other object above it in the
		/// tree (the last row of the returned chain is dropped) and none below it has a
		/// z_zjist_prot row.
		/// </summary>
		private bool checkZPConflict(int kodObjektu) {
			string komanda = "select kod from z_zjist_prot where k_etapa = {0}";
			DataSet vratJednici = _hlavni.varianta.ProvedPrikazVracejiciData(string.Format(komanda, kodObjektu));
			bool result = vratJednici != null && vratJednici.Tables.Count > 0 && vratJednici.Tables[0].Rows.Count > 0;
			if(!result) {
				// Runs only when the object has no protocol of its own; the r_strom node kod is
				// then needed to walk its ancestors and descendants.
				vratJednici = _hlavni.varianta.ProvedPrikazVracejiciData(string.Format("select kod from r_strom where k_vety = {0} and k_typ_uzlu = " + ((int)TYP_UZLU.objekt), kodObjektu));
				if(vratJednici != null && vratJednici.Tables.Count > 0 && vratJednici.Tables[0].Rows.Count > 0) {
					int kodROBJ = (int)vratJednici.Tables[0].Rows[0]["kod"];
					vratJednici = _hlavni.varianta.VratStrukturuPredchudcu(kodObjektu, TYP_UZLU.objekt, kodROBJ);
					if(vratJednici != null && vratJednici.Tables.Count > 0) {
						// The last row of the predecessor chain is removed before checking, so
						// that row is never tested for protocols.
						vratJednici.Tables[0].Rows.Remove(vratJednici.Tables[0].Rows[vratJednici.Tables[0].Rows.Count - 1]);
						vratJednici.AcceptChanges();
						foreach(DataRow dr in vratJednici.Tables[0].Rows) {
							vratJednici = _hlavni.varianta.ProvedPrikazVracejiciData(string.Format(komanda, dr["k_vety"]));
							if(vratJednici != null && vratJednici.Tables.Count > 0 && vratJednici.Tables[0].Rows.Count > 0) {
								return false;
							}
						}
					}
					// Descendants of type objekt come from uf_Nasledniky; any one of them that
					// already has a protocol makes the result false.
					vratJednici = _hlavni.varianta.ProvedPrikazVracejiciData(string.Format("select k_vety from uf_Nasledniky({0}, " + ((int)TYP_UZLU.objekt) + ")", kodROBJ));
					if(vratJednici != null && vratJednici.Tables.Count > 0) {
						foreach(DataRow dr in vratJednici.Tables[0].Rows) {
							vratJednici = _hlavni.varianta.ProvedPrikazVracejiciData(string.Format(komanda, dr["k_vety"]));
							if(vratJednici != null && vratJednici.Tables.Count > 0 && vratJednici.Tables[0].Rows.Count > 0) {
								return false;
							}
						}
					}
				}
				// Reached when the object has no r_strom node, or when no ancestor or descendant
				// has a protocol.
				result = true;
			}
			return result;
		}

		/// <summary>
		/// ukončí funkci oknem a nic neprovádí
		/// </summary>
		/// <param name="sender">nemusí být </param>
		/// <param name="e">vyvolá se zavření bez zpracování dat</param>
		private void wizardControl1_CloseClick(object sender, System.EventArgs e)
		{
			// Equivalent to (XC4 || TELDAREL || XDC): Hotovo runs in any of these modes, whether the
			// wizard is closed or finished.
			if (!(!XC4 && !TELDAREL) || XDC)
			{
				Hotovo();
			}
			this.Close();
		}

		/// <summary>
		/// Runs the same Hotovo call as closing and finishing, but leaves the form open.
		/// </summary>
		private void ZrusImport()
		{
			if (!(!XC4 && !TELDAREL) || XDC)
			{
				Hotovo();
			}
		}

		/// <summary>
		/// Dokončí průvodce a zavře okno
		/// </summary>
		private void wizardControl1_FinishClick(object sender, System.EventArgs e)
		{
			// Hotovo runs in XC4, TELDAREL or XDC mode, the same test as on close.
			if (!(!XC4 && !TELDAREL) || XDC)
			{
				Hotovo();
			}
			this.Close();
		}
		



		/// <summary>
		/// Nastaví formátování do flexGridu
		/// </summary>
		private void KonfGriduUtvary()
		{
			c1FlGUtvaru.Clear();
			// Columns are removed as well as cells, so the loaded configuration, or the four
			// default columns, starts from an empty grid.
			c1FlGUtvaru.Cols.RemoveRange(0, (int)c1FlGUtvaru.Cols.Count);
			NactiConfiguraciGridu(c1FlGUtvaru);
			// The four default string columns are used only when loading the saved grid
			// configuration did not succeed.
			if (!ConfigSucc)
			{
				Column col = this.c1FlGUtvaru.Cols.Add();
				col.DataType = (Type)Type.GetType("System.String");
				col.Name = "kod";
				col.Caption = StringResource.GetString("strUtvarbz");
				col.Width = 140;

				col = this.c1FlGUtvaru.Cols.Add();
				col.DataType = (Type)Type.GetType("System.String");
				col.Name = "znacka";
				col.Caption = StringResource.GetString("strZXML");
				col.Width = 180;

				col = this.c1FlGUtvaru.Cols.Add();
				col.DataType = (Type)Type.GetType("System.String");
				col.Name = "kod2";
				col.Caption = StringResource.GetString("strNovyUtvarCapt");
				col.Width = 120;

				col = this.c1FlGUtvaru.Cols.Add();
				col.DataType = (Type)Type.GetType("System.String");
				col.Name = "znacka2";
				col.Caption = StringResource.GetString("strDoDB");
				col.Width = 180;
			}
			c1FlGUtvaru.Tree.Style = TreeStyleFlags.Symbols | TreeStyleFlags.Lines | TreeStyleFlags.Leaf;
			CellStyle nrm = c1FlGUtvaru.Styles.Normal;
			nrm.Border.Direction = BorderDirEnum.Vertical;
			nrm.TextAlign = TextAlignEnum.LeftCenter;
			nrm.WordWrap = false;

			CellStyle cs = c1FlGUtvaru.Styles.Add("Neaktivni");
			cs.ForeColor = Color.Gray;

			// The tree is drawn in column 1, which is znacka in the default layout.
			c1FlGUtvaru.Tree.Column = 1;

			CellStyle cbs = c1FlGUtvaru.Styles.Add("Combo");
			// A ComboList of "..." gives cells with this style an ellipsis button instead of a
			// drop-down list.
			cbs.ComboList = "...";
		}
	}
}
