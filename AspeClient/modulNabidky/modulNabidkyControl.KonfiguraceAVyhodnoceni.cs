/*
 * Attaches a DMS document to an offer by drag and drop, builds and reads a checkable tree of
 * objects, saves and restores the evaluation settings, and computes the ranking table for a
 * competition. For a drop, setZdrojeProDragDropDokumentu stores the dragged item in lbiDokument,
 * beforePripojDokument asks the user to confirm, and pripojDokument saves one link through
 * CommunicationsContainer. Settings are held as a list of SloupecCheckbox name/value pairs:
 * ZjistiAktualniKonfiguraciPKV builds the list from the controls, and nactiKonfiguraci with
 * NactiKonfig writes it back. The saved price-system combo index is kept in stavComboBoxPamet
 * until AktualizujDZ has filled that combo. VratDataSoutezeAVyhodnoceni sums criterion points for
 * each competing variant and ranks them, either per criterion or overall.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using ICSharpCode.SharpZipLib.Zip;
using C1.Win.C1FlexGrid;
using AspeClient.Tools;
using AspeClient.modulAspe;
using System.IO.IsolatedStorage;
using ICSharpCode.SharpZipLib.Core;
using static AspeClient.Tools.SdileneObjekty;
using static AspeClient.SdileneCtrls.MR.XGrid;
using AspeClient.modulDMS;
using AspeClient.modulNabidky.Soutez;
using AspeSdilene.Enums;
using System.Linq;
using Aldemex.Dms.Shared.DataTransferObjects;
using Aldemex.Dms.Shared.Enums;
using SaveResultEnum = Aldemex.Dms.Shared.Enums.SaveResult;
using Aldemex.Dms.Shared;
namespace AspeClient.modulNabidky
{
	public partial class modulNabidkyControl : AspeControl, IAspeModul
	{
		#region Metody připojení dokumentu k nabídce Drag-Drop
		/// <summary>
		/// Allows drops on the grid and hooks the drop, drag-enter and mouse-move handlers; a
		/// second call would attach each handler a second time.
		/// </summary>
		private void initProDragAndDropDokumentu()
		{
			xGrid1.grid.AllowDrop = true;

			xGrid1.grid.DragDrop += new DragEventHandler(Strom_DragDrop);
			xGrid1.grid.DragEnter += new DragEventHandler(Strom_DragEnter);
			xGrid1.grid.MouseMove += new MouseEventHandler(Grid_MouseMove);
		}
		/// <summary>
		/// Reads the offer name from column Q3_nazev_uchazec and its key from column kod of grid
		/// row rowIndex; int.Parse throws if the kod cell is empty or not numeric.
		/// </summary>
		private void beforePripojDokument()
		{
			var pred = xGrid1.grid[rowIndex, "Q3_nazev_uchazec"].ToString();
			var kod = int.Parse(xGrid1.grid[rowIndex, "kod"].ToString());
			// lbiDokument must be a WPF ListBoxItem; the document is linked only when its
			// DataContext is a DocumentRowDto, and nothing happens otherwise.
			System.Windows.Controls.ListBoxItem dokument = (System.Windows.Controls.ListBoxItem)lbiDokument;
			if (dokument.DataContext is DocumentRowDto)
			{
				DocumentRowDto doc = (dokument.DataContext as DocumentRowDto);
				var kod_dokumentu = doc.Code;
				var nazevdok = doc.Name;


				if (MessageBox.Show(string.Format("Připojit dokument {0} k {1}?", nazevdok, pred), "Aspe", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
				{
					pripojDokument(kod, kod_dokumentu);
				}
			}
		}
		/// <summary>
		/// Only records that a drop took place by setting provedenDragDrop.
		/// </summary>
		private void DragDropDokumentu(int posX, int posY)
		{
			provedenDragDrop = true;
		}
		/// <summary>
		/// Saves a single new DMS link between document kodDokumentu and record kodNabidky of table
		/// n_zakazky_var, using the reference table code that DragDropDokumentDto returns for that
		/// table name.
		/// </summary>
		private void pripojDokument(int kodNabidky, int kodDokumentu)
		{
			string TABLENAME = "n_zakazky_var";
			if (!TABLENAME.Equals(string.Empty))
			{
				int NAVAZOVANITABULKADMS = 0;
				try
				{
					// If the lookup throws, the user sees a message box and the code stays 0, so
					// the return below skips the save.
					NAVAZOVANITABULKADMS = DragDropDokumentDto.getReferenceTableCode(TABLENAME);
				}
				catch (Exception exc)
				{
					MessageBox.Show("Chybová hláška...");
				}
				// A code of 0 means the table has no reference code, so no link is created.
				if (NAVAZOVANITABULKADMS == 0)
					return;


				// The link is sent with state New together with the document, record and table
				// codes, so the service creates it rather than updating an existing one.
				NewLinkDto newReference = new NewLinkDto(-1, ObjectState.New, string.Empty);
				newReference.DocumentCode = kodDokumentu;
				newReference.RecordCode = kodNabidky;
				newReference.TableCode = NAVAZOVANITABULKADMS;
				NewLinkDtoList links = new NewLinkDtoList();
				links.Items.Add(newReference);
				List<SaveResultDto> results = CommunicationsContainer.NewLinksSave(links);
				// Any result other than OK is passed on for a message; when every result is OK,
				// nothing is shown.
				if (results.Any(r => r.Result != SaveResultEnum.OK))
				{
					errorSavingReferences(results.ToList());

				}

			}


		}
		#region Exception Helpers
		/// <summary>
		/// Handles saving errors by showing appropriate message boxes.
		/// </summary>
		/// <param name="saveResults"></param>
		private void errorSavingReferences(List<SaveResultDto> saveResults)
		{
			string message, header;
			// If any result is an unexpected exception, the message shows the InternalError of the
			// first such result. Any other failure is reported as a duplicate reference. Format
			// slot 0 holds the error text and slot 1 a line break.
			if (saveResults.Any(r => r.Result == SaveResultEnum.UnexpectedExceptionOccurred))
			{
				message = string.Format(modulDMS.Resources.DokumentyStrings.strReferencovaneDokumenty_ErrorSavingReferencesMessage,
					saveResults.First(r => r.Result == SaveResultEnum.UnexpectedExceptionOccurred).InternalError, Environment.NewLine);
				header = modulDMS.Resources.DokumentyStrings.strReferencovaneDokumenty_ErrorSavingReferencesHeader;
			}
			else
			{
				message = string.Format(modulDMS.Resources.DokumentyStrings.strReferencovaneDokumenty_DuplicateReferencesMessage,
				Environment.NewLine);
				header = modulDMS.Resources.DokumentyStrings.strReferencovaneDokumenty_DuplicateReferencesHeader;

			}
			MessageBox.Show(message, header, MessageBoxButtons.OK);



		}
		#endregion

		/// <summary>
		/// lbDokumenty is cast to a WPF ListBox, and its Tag, read as a ListBoxItem, becomes the
		/// dragged item that beforePripojDokument reads later.
		/// </summary>
		private void setZdrojeProDragDropDokumentu()
		{
			lbDokumenty = DragDropDokumentDto.getSources();
			lbiDokument = ((System.Windows.Controls.ListBox)lbDokumenty).Tag as System.Windows.Controls.ListBoxItem;
		}
		#endregion DragDrop

		#region Kontrola završovaciho dokumentu
		/// <summary>
		/// Passes the call on to the competition tree control.
		/// </summary>
		public void SpustitWizarda()
		{
			this.ucStromSoutez1.SpustitWizarda();
		}
		#endregion

		#region AktualizujDZ
		/// <summary>
		/// Restores the remembered selection only if it is still a valid index. For example, with 3
		/// items, a remembered 2 is selected, while a remembered 3 leaves whatever FillCombo
		/// selected.
		/// </summary>
		private void AktualizujDZ(DataTable dtDZ)
		{
			aspeDbComboSeznamDZ.FillCombo(dtDZ);
			if (aspeDbComboSeznamDZ.Items.Count - 1 >= stavComboBoxPamet)
				aspeDbComboSeznamDZ.SelectedIndex = stavComboBoxPamet;
		}
		#endregion

		#region NaplnStromObjekty
		/// <summary>
		/// Rows with k_predch 0 become root nodes labelled " znacka - nazev", each tagged with an
		/// OBJEKT NODEDATA that holds the row's kod; NactiUzel then adds their descendants.
		/// BeginUpdate and EndUpdate stop repainting while the tree is rebuilt.
		/// </summary>
		private void NaplnStromObjekty(DataTable dtObjekty)
		{
			NODEDATA data = null;
			TreeNode aspeTree = null;

			tVObjekty.BeginUpdate();

			tVObjekty.Nodes.Clear();

			foreach (DataRow currentRow in dtObjekty.Rows)
			{
				// The (int) casts require k_predch and kod to be non-null integer columns.
				if ((int)currentRow["k_predch"] == 0)
				{
					aspeTree = new TreeNode(" " + currentRow["znacka"].ToString().Trim() + " - " + currentRow["nazev"].ToString().Trim());
					data = new NODEDATA(TYP_UZLU.OBJEKT, (int)currentRow["kod"]);
					aspeTree.Tag = data;
					tVObjekty.Nodes.Add(aspeTree);
				}
			}
			for (int i = 0; i < tVObjekty.Nodes.Count; i++)
			{
				NactiUzel(tVObjekty.Nodes[i], dtObjekty);
			}
			tVObjekty.EndUpdate();
		}
		#endregion

		#region NactiVybraneObjekty
		/// <summary>
		/// Refills objekty from scratch, so codes from an earlier selection do not remain.
		/// </summary>
		private void NactiVybraneObjekty()
		{
			objekty.Clear();
			for (int i = 0; i < tVObjekty.Nodes.Count; i++)
			{
				projdiObjekty(tVObjekty.Nodes[i]);
			}
		}
		#endregion

		#region projdiObjekty
		/// <summary>
		/// Only leaf nodes are collected; a parent's own check mark is never read. For example, a
		/// root A with children B (checked) and C (unchecked) yields [B.kod]; with ObjVse checked
		/// it yields both B and C.
		/// </summary>
		private void projdiObjekty(TreeNode uzel)
		{
			if (uzel.Nodes.Count > 0)
			{
				for (int i = 0; i < uzel.Nodes.Count; i++)
				{
					projdiObjekty(uzel.Nodes[i]);
				}
				return;
			}

			NODEDATA data = (NODEDATA)uzel.Tag;
			if (ObjVse.Checked)
			{
				objekty.Add(data.kod);
				return;
			}

			if (uzel.Checked)
			{
				objekty.Add(data.kod);
			}
		}
		#endregion projdiObjekty

		#region NactiUzel
		/// <summary>
		/// The filter "k_predch = &lt;kod&gt;" finds the direct children, and each child is
		/// expanded recursively, so the data must form a tree: a row that is its own ancestor would
		/// make the recursion run without end.
		/// </summary>
		private void NactiUzel(TreeNode uzel, DataTable dtObjekty)
		{
			NODEDATA data = (NODEDATA)uzel.Tag;
			DataRow[] currRows = dtObjekty.Select("k_predch = " + data.kod);

			foreach (DataRow currentRow in currRows)
			{
				TreeNode aspeTree = new TreeNode(" " + currentRow["znacka"].ToString().Trim() + " - " + currentRow["nazev"].ToString().Trim());
				NODEDATA d = new NODEDATA(TYP_UZLU.OBJEKT, (int)currentRow["kod"]);
				aspeTree.Tag = d;
				uzel.Nodes.Add(aspeTree);
				NactiUzel(aspeTree, dtObjekty);
			}
		}
		#endregion

		#region ZjistiAktualniKonfiguraciPKV
		/// <summary>
		/// Records the current state of the controls as name/value pairs. Check boxes give bool,
		/// combo indexes and splitter positions give int, and text boxes give string. NactiKonfig
		/// matches these names exactly and casts the values back to the same types, so any change
		/// must be made in both methods. The list order also matters: the price check boxes come
		/// before PorovnaniNabidek.
		/// </summary>
		private ArrayList ZjistiAktualniKonfiguraciPKV()
		{
			return new ArrayList
				{
					new SloupecCheckbox
					{
						nazev_checkboxu = "ZobrazInvestCenu",
						stav = checkBoxZobrazInvCenu.Checked
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "ZobrazCenSoustavu",
						stav = checkBoxZobrazCenSoustavu.Checked
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "ZobrazProcRozdilu",
						stav = checkBoxZobrazitProcRozdilu.Checked
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "ZobrazPrumCenu",
						stav = checkBoxZobrazPrumCenuNab.Checked
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "ZobrazNejnizsiCenu",
						stav = checkBoxZobrazMinCenuNab.Checked
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "DodVar",
						stav = chybi.Checked
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "PorCislo",
						stav = porCislo.Checked
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "MJ",
						stav = jednotka.Checked
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "Nazev",
						stav = popis.Checked
					},

					new SloupecCheckbox
					{
						nazev_checkboxu = "Mnozstvi",
						stav = mnozstvi.Checked
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "DoplunijiciPopis",
						stav = acbDopnujiciPopis.Checked
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "VykazVymer",
						stav = acbVykazVymer.Checked
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "TechSpecifikace",
						stav = acbTechSpecifikace.Checked
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "Neocenene",
						stav = neocenene.Checked
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "Varianta",
						stav = kontrolujVariantu.Checked
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "OdlisnaCenaO",
						stav = odlisnaCena.Checked
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "PorovnaniNabidek",
						stav = comboBoxPorovnaniNabidek.SelectedIndex
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "Procento",
						stav = rBProcento.Checked
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "HodnotaProcento",
						stav = cena.Text
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "HodnotaCastka",
						stav = castka.Text
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "CenSoustavaComboBox",
						stav = aspeDbComboSeznamDZ.SelectedIndex
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "mySplitter1Position",
						stav = mySplitter1.SplitPosition
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "mySplitter2Position",
						stav = mySplitter2.SplitPosition
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "mySplitter3Position",
						stav = mySplitter3.SplitPosition
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "MimoCS",
						stav = acbMimoCS.Checked
					},
					new SloupecCheckbox
					{
						nazev_checkboxu = "SNulovymMnozstvim",
						stav = acbSNulovymMnozstvim.Checked
					}
				};
		}
		#endregion

		#region NactiKonfiguraciPKV
		/// <summary>
		/// Loads the settings stored under "ucKontrolaParametry"; any exception while reading is
		/// treated as if no settings were stored.
		/// </summary>
		private void nactiKonfiguraci()
		{
			// The flag stays true while the settings are applied and is cleared at the end.
			nacitaSeKonfigurace = true;
			ArrayList storageStavy = new ArrayList();
			try
			{
				obj_konfig = Konfigurace.VratKonfiguraci("ucKontrolaParametry", false);
			}
			catch (Exception exc)
			{
				obj_konfig = null;
			}

			if (obj_konfig != null)
			{
				try
				{
					// If the stored object is not an ArrayList, the cast throws, and storageStavy
					// stays empty, so the settings are not applied from this read.
					storageStavy = (ArrayList)obj_konfig;
				}
				catch (Exception exc)
				{
					obj_konfig = null;
				}
				// confReadSucc is only ever set to true here and is not reset in this method, so
				// an earlier successful read still counts.
				if (storageStavy.Count > 0)
					confReadSucc = true;
			}
			if (confReadSucc)
			{
				IsolateStorageStavy = storageStavy;
				NactiKonfig();
			}
			nacitaSeKonfigurace = false;
		}
		#endregion

		#region NactiKonfigu
		/// <summary>
		/// Applies each stored pair to its control by exact name and ignores unknown names.
		/// Assignments happen in list order, and setting a check box can raise its CheckedChanged
		/// handler, which rebuilds the comparison combo. A stored value of a different type makes
		/// the cast throw InvalidCastException.
		/// </summary>
		private void NactiKonfig()
		{
			if (IsolateStorageStavy == null)
				return;

			foreach (SloupecCheckbox element in IsolateStorageStavy)
			{
				if (element.nazev_checkboxu == "ZobrazInvestCenu")
				{
					checkBoxZobrazInvCenu.Checked = (bool)element.stav;

				}
				else if (element.nazev_checkboxu == "ZobrazCenSoustavu")
				{
					checkBoxZobrazCenSoustavu.Checked = (bool)element.stav;

				}
				else if (element.nazev_checkboxu == "ZobrazProcRozdilu")
				{
					checkBoxZobrazitProcRozdilu.Checked = (bool)element.stav;

				}
				else if (element.nazev_checkboxu == "ZobrazPrumCenu")
				{
					checkBoxZobrazPrumCenuNab.Checked = (bool)element.stav;
					// The average-price combo is enabled exactly when its check box is checked.
					checkedComboPrumCena.Enabled = (bool)element.stav;
				}
				else if (element.nazev_checkboxu == "ZobrazNejnizsiCenu")
				{
					checkBoxZobrazMinCenuNab.Checked = (bool)element.stav;
					checkedComboNejnizsiCena.Enabled = (bool)element.stav;
				}
				else if (element.nazev_checkboxu == "DodVar")
				{
					chybi.Checked = (bool)element.stav;
				}
				else if (element.nazev_checkboxu == "PorCislo")
				{
					porCislo.Checked = (bool)element.stav;
				}
				else if (element.nazev_checkboxu == "MJ")
				{
					jednotka.Checked = (bool)element.stav;
				}
				else if (element.nazev_checkboxu == "Nazev")
				{
					popis.Checked = (bool)element.stav;
				}
				else if (element.nazev_checkboxu == "Mnozstvi")
				{
					mnozstvi.Checked = (bool)element.stav;
				}
				else if (element.nazev_checkboxu == "DoplunijiciPopis")
				{
					acbDopnujiciPopis.Checked = (bool)element.stav;
				}
				else if (element.nazev_checkboxu == "VykazVymer")
				{
					acbVykazVymer.Checked = (bool)element.stav;
				}
				else if (element.nazev_checkboxu == "TechSpecifikace")
				{
					acbTechSpecifikace.Checked = (bool)element.stav;
				}
				else if (element.nazev_checkboxu == "Neocenene")
				{
					neocenene.Checked = (bool)element.stav;
				}
				else if (element.nazev_checkboxu == "Varianta")
				{
					kontrolujVariantu.Checked = (bool)element.stav;
				}
				else if (element.nazev_checkboxu == "OdlisnaCenaO")
				{
					// The chained assignment lets one stored flag check the box and also enable
					// the amount/percent radio buttons and both value boxes.
					odlisnaCena.Checked = rBCastka.Enabled = rBProcento.Enabled = castka.Enabled = cena.Enabled = (bool)element.stav;
				}
				else if (element.nazev_checkboxu == "PorovnaniNabidek")
				{
					// The items present depend on the price check boxes restored earlier in the
					// list. An index at or beyond the item count makes ComboBox throw
					// ArgumentOutOfRangeException.
					comboBoxPorovnaniNabidek.SelectedIndex = (int)element.stav;
				}
				else if (element.nazev_checkboxu == "Procento")
				{
					rBProcento.Checked = (bool)element.stav;
					// The two radio buttons are always set to opposite states.
					rBCastka.Checked = !rBProcento.Checked;
				}
				else if (element.nazev_checkboxu == "HodnotaProcento")
				{
					cena.Text = element.stav.ToString();
				}
				else if (element.nazev_checkboxu == "HodnotaCastka")
				{
					castka.Text = element.stav.ToString();
				}
				else if (element.nazev_checkboxu == "CenSoustavaComboBox")
				{
					// Only remembered here, because the price-system combo may not be filled yet;
					// AktualizujDZ applies it after filling.
					stavComboBoxPamet = (int)element.stav;
				}
				else if (element.nazev_checkboxu == "mySplitter1Position")
				{
					mySplitter1.SplitPosition = (int)element.stav;
				}
				else if (element.nazev_checkboxu == "mySplitter2Position")
				{
					mySplitter2.SplitPosition = (int)element.stav;
				}
				else if (element.nazev_checkboxu == "mySplitter3Position")
				{
					mySplitter3.SplitPosition = (int)element.stav;
				}
				else if (element.nazev_checkboxu == "MimoCS")
				{
					// These two options are restored only when ModulASPESpravce.SELDARO is set;
					// otherwise the stored values are ignored.
					if (ModulASPESpravce.SELDARO)
						acbMimoCS.Checked = (bool)element.stav;
				}
				else if (element.nazev_checkboxu == "SNulovymMnozstvim")
				{
					if (ModulASPESpravce.SELDARO)
						acbSNulovymMnozstvim.Checked = (bool)element.stav;
				}
			}
		}
		#endregion

		#region nactiDataSoutezeAVyhodnoceni
		/// <summary>
		/// Reads data for evaluation. Evaluation is in table in parameter: table_vyhodnoceni.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="table_vyhodnoceni"></param>
		/// <param name="konecnePoradi"></param>
		public void VratDataSoutezeAVyhodnoceni(ref DataSet data, out DataTable table_vyhodnoceni, bool konecnePoradi)
		{
			// pole collects Poradi entries (variant code, criterion code, points), which are
			// ranked later.
			ArrayList pole = new ArrayList();
			string strSelect;
			DataRow[] rowsSouframVaryPomer;
			DataRow[] rowsSouframVary;
			decimal suma = 0;

			// When data is null, it is loaded for _var.KodVety; because data is passed by ref, the
			// caller receives the loaded set.
			if (data == null)
				data = AktualniModulNabidky.VratDataSoutez(_var.KodVety);

			// The result always has the columns nabidka, kod, body and poradi; kriterium is added
			// only in per-criterion mode.
			table_vyhodnoceni = new DataTable("vyhodnoceni");

			DataColumn column = new DataColumn("nabidka", typeof(string));
			table_vyhodnoceni.Columns.Add(column);
			column = new DataColumn("kod", typeof(int));
			table_vyhodnoceni.Columns.Add(column);
			column = new DataColumn("body", typeof(int));
			table_vyhodnoceni.Columns.Add(column);
			column = new DataColumn("poradi", typeof(int));
			table_vyhodnoceni.Columns.Add(column);

			// Per-criterion mode: for each variant whose soutez is true (null counts as not
			// competing) and for each criterion, sums the matching s_kriteria_body points. Every
			// pair gets an entry, with 0 points when there are no rows.
			if (konecnePoradi == false)
			{
				column = new DataColumn("kriterium", typeof(string));
				table_vyhodnoceni.Columns.Add(column);

				int max, vybrano = -1;
				foreach (DataRow currentRow in data.Tables["n_zakazky_var"].Rows)
				{
					if (currentRow["soutez"] != System.DBNull.Value)
					{
						if ((bool)currentRow["soutez"] == true)
						{
							foreach (DataRow currentRow2 in data.Tables["s_kriteria"].Rows)
							{
								Poradi newRow;

								strSelect = "k_s_kriterium = " + currentRow2["kod"].ToString() + " AND k_n_varianta = " + currentRow["kod"].ToString();
								rowsSouframVaryPomer = data.Tables["s_kriteria_body"].Select(strSelect);

								if (rowsSouframVaryPomer.Length > 0)
								{
									foreach (DataRow currentRow3 in rowsSouframVaryPomer)
									{
										suma = suma + (decimal)currentRow3["body"];
									}
								}

								newRow = new Poradi();
								newRow.kodVar = (int)currentRow["kod"];
								newRow.kodKrit = (int)currentRow2["kod"];
								// The (int) cast truncates the decimal sum, e.g. 12.5 + 30.7 =
								// 43.2 gives 43.
								newRow.body = (int)suma;

								pole.Add(newRow);
								suma = 0;
							}
						}
					}
				}

				// For each criterion, the entry with the highest body is picked repeatedly; only
				// values strictly above max count, so the first of two equal entries wins. Ties
				// share a rank and the next value gets the next number. For example, 50, 50, 30
				// are ranked 1, 1, 2.
				max = -1;
				decimal posl = -1;
				int poradi = 1;
				int poz = 0;
				foreach (DataRow Dgen in data.Tables["s_kriteria"].Rows)
				{
					for (int i = 0; i < pole.Count; i++)
					{
						Poradi nebyl = (Poradi)pole[i];
						if (nebyl.kodKrit == (int)Dgen["kod"])
						{
							for (int j = 0; j < pole.Count; j++)
							{
								Poradi gg = (Poradi)pole[j];
								if (gg.kodKrit == (int)Dgen["kod"])
								{
									if (gg.body > max)
									{
										max = gg.body;
										vybrano = (int)j;
									}
								}
							}
							// When no entry of this criterion is above -1, every entry has already
							// been written, so the scan for this criterion stops.
							if (vybrano != -1)
								poz = vybrano;
							else
							{
								poz = (int)i;
								break;
							}


							DataRow novyRover = table_vyhodnoceni.NewRow();
							// The relation "ckrit_skrit" must exist in the dataset; the
							// criterion's parent row supplies the znacka shown in column
							// kriterium.
							DataRow rowkriterium = Dgen.GetParentRow("ckrit_skrit");

							Poradi graa = (Poradi)pole[poz];
							strSelect = "kod=" + graa.kodVar.ToString();
							rowsSouframVary = data.Tables["n_zakazky_var"].Select(strSelect);
							if (rowsSouframVary.Length > 0)
								novyRover["nabidka"] = novyRover["nabidka"] = rowsSouframVary[0]["znacka_var"].ToString().Trim() + " - " + rowsSouframVary[0]["varianta"].ToString().Trim() + " - " + rowsSouframVary[0]["znacka_dod"].ToString().Trim() + " - " + rowsSouframVary[0]["dodavatel"].ToString().Trim();
							novyRover["kriterium"] = rowkriterium["znacka"];

							novyRover["body"] = graa.body;
							if (graa.body == posl)
								novyRover["poradi"] = poradi - 1;
							else
							{
								novyRover["poradi"] = poradi;
								poradi++;
							}
							posl = (decimal)graa.body;


							table_vyhodnoceni.Rows.Add(novyRover);
							// The chosen entry is moved to the end with body -1. This keeps the
							// size of pole unchanged, and because the comparison is strictly
							// greater than max (which starts at -1), it is not picked again.
							pole.RemoveAt(poz);
							graa.body = -1;
							pole.Add(graa);

							max = -1;
							vybrano = -1;
							poz = 0;
						}
					}
					// Rank numbering and the tie memory restart for the next criterion.
					posl = -1;
					poradi = 1;
				}
			}

			else
			{
				// Final mode: one entry per competing variant, holding the sum of its points
				// across all criteria, truncated to int.
				int j = 0;

				foreach (DataRow currentRow in data.Tables["n_zakazky_var"].Rows)
				{
					if (currentRow["soutez"] != System.DBNull.Value)
					{
						if ((bool)currentRow["soutez"] == true)
						{
							strSelect = "k_n_varianta=" + currentRow["kod"].ToString();
							rowsSouframVary = data.Tables["s_kriteria_body"].Select(strSelect);

							if (rowsSouframVary.Length > 0)
							{
								foreach (DataRow currentRow2 in rowsSouframVary)
								{
									suma = suma + (decimal)currentRow2["body"];
								}
							}

							Poradi novyW = new Poradi();
							novyW.kodVar = (int)currentRow["kod"];
							novyW.body = (int)suma;
							pole.Add(novyW);
							j++;
							suma = 0;
						}
					}
				}

				// Ranks follow the order produced by the Porovnat comparer.
				pole.Sort(new Porovnat());

				DataRow dr;
				decimal posledni = -1;
				int poradi = 0;

				for (int i = 0; i < pole.Count; i++)
				{
					Poradi gegen = (Poradi)pole[i];
					dr = table_vyhodnoceni.NewRow();
					strSelect = "kod=" + gegen.kodVar.ToString();
					rowsSouframVary = data.Tables["n_zakazky_var"].Select(strSelect);
					if (rowsSouframVary.Length > 0)
					{
						dr["nabidka"] = rowsSouframVary[0]["znacka_var"].ToString().Trim() + " - " + rowsSouframVary[0]["varianta"].ToString().Trim() + " - " + rowsSouframVary[0]["znacka_dod"].ToString().Trim() + " - " + rowsSouframVary[0]["dodavatel"].ToString().Trim();
						dr["kod"] = gegen.kodVar;
					}

					dr["body"] = gegen.body;
					// Tied totals share a rank, and the next different total takes its position i
					// + 1. For example, 50, 50, 30 are ranked 1, 1, 3.
					if (gegen.body == posledni)
						dr["poradi"] = poradi;
					else
					{
						poradi = i + 1;
						dr["poradi"] = poradi;
					}
					posledni = gegen.body;

					table_vyhodnoceni.Rows.Add(dr);
				}
			}
		}
		#endregion

		private void xGrid1_RowChanged(object sender, SelectEventArgs e)
		{
			// The offer data is refreshed each time the grid selection moves to another row.
			nastavDataNabidky();
		}

		/// <summary>
		/// Rebuilds the comparison choices in a fixed order: investor price, price system, then
		/// average price, each only if its check box is checked. The earlier choice is restored by
		/// its text; if it is gone, the first item is selected, and with no items the index stays
		/// -1.
		/// </summary>
		private void NactiDataDoComboPorovnaniNabidek()
		{
			string pom = "";

			if (comboBoxPorovnaniNabidek.SelectedItem != null)
				pom = comboBoxPorovnaniNabidek.SelectedItem.ToString();

			comboBoxPorovnaniNabidek.Items.Clear();
			if (checkBoxZobrazInvCenu.Checked == true)
			{
				comboBoxPorovnaniNabidek.Items.Add(StringResource.GetString("strModulNabInvestorskouCenou"));
				if (pom == StringResource.GetString("strModulNabInvestorskouCenou"))
					comboBoxPorovnaniNabidek.SelectedItem = StringResource.GetString("strModulNabInvestorskouCenou");
			}
			if (checkBoxZobrazCenSoustavu.Checked == true)
			{
				comboBoxPorovnaniNabidek.Items.Add(StringResource.GetString("strModulNabCenovouSoustavou"));
				if (pom == StringResource.GetString("strModulNabCenovouSoustavou"))
					comboBoxPorovnaniNabidek.SelectedItem = StringResource.GetString("strModulNabCenovouSoustavou");
			}
			if (checkBoxZobrazPrumCenuNab.Checked == true)
			{
				comboBoxPorovnaniNabidek.Items.Add(StringResource.GetString("strModulNabPrumCenou"));
				if (pom == StringResource.GetString("strModulNabPrumCenou"))
					comboBoxPorovnaniNabidek.SelectedItem = StringResource.GetString("strModulNabPrumCenou");
			}

			if (comboBoxPorovnaniNabidek.Items.Count != 0 && comboBoxPorovnaniNabidek.SelectedIndex == -1)
				comboBoxPorovnaniNabidek.SelectedIndex = 0;
		}

		/// <summary>
		/// The percent-difference option is usable only while at least one of the three price
		/// comparisons is shown; otherwise it is unchecked and disabled.
		/// </summary>
		private void PovolCheckBoxZobrazRozdil()
		{
			if (checkBoxZobrazInvCenu.Checked == true || checkBoxZobrazCenSoustavu.Checked == true || checkBoxZobrazPrumCenuNab.Checked == true)
			{
				checkBoxZobrazitProcRozdilu.Enabled = true;
			}
			else
			{
				checkBoxZobrazitProcRozdilu.Checked = false;
				checkBoxZobrazitProcRozdilu.Enabled = false;
			}

		}

		private void checkBoxZobrazInvCenu_CheckedChanged(object sender, EventArgs e)
		{
			NactiDataDoComboPorovnaniNabidek();
			PovolCheckBoxZobrazRozdil();
		}

		private void checkBoxZobrazCenSoustavu_CheckedChanged(object sender, EventArgs e)
		{
			NactiDataDoComboPorovnaniNabidek();
			PovolCheckBoxZobrazRozdil();

			// acbMimoCS only makes sense together with the price system, so turning the price
			// system off also clears and disables it.
			if (checkBoxZobrazCenSoustavu.Checked == true)
				acbMimoCS.Enabled = true;
			else
			{
				acbMimoCS.Enabled = false;
				acbMimoCS.Checked = false;
			}
		}

		#region class SloupecCheckbox
		/// <summary>
		/// Pomocná třída pro pro uložení stavu parametru v konfiguraci pkv the výkaz výměr
		/// </summary>
		[Serializable()]
		public class SloupecCheckbox
		{
			public string nazev_checkboxu { get; set; }
			/// <summary>
			/// Holds a bool, an int or a string, depending on the name; readers cast it to the type
			/// the name implies.
			/// </summary>
			public Object stav { get; set; }
		}
		#endregion
	}
}
