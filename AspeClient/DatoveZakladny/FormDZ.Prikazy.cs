/*
 * Routes the data base form's toolbar and menu commands to their actions. The command key is read
 * from the Tag of the clicked ToolStrip item or menu item, and a string switch then opens dialogs,
 * prints, recalculates, imports or exports, moves through grid rows, creates, saves or cancels
 * records. Most branches share the same form state: treeView1.SelectedNode and its stNodAgr Tag,
 * the marked rows of xGrid1, the current row in poleDat, and the upravControls array, whose slots
 * 0 to 5 hold the fDatovaZakladna, fHmoty, fMzdy, fStroje, fOstatni and fAgregace edit panels. Row
 * navigation first asks every existing panel to save and stops if one refuses. Many branches that
 * change data finish with reload(), and the cursor is reset to default after any branch that ends
 * with break.
 */
namespace AspeClient.DatoveZakladny
{
    using AspeClient;
    using AspeClient.DatoveZakladny.ExportImport;
    using AspeClient.DatoveZakladny.StavData;
    using AspeClient.modulAspe;
    using AspeClient.modulCiselniky;
    using AspeClient.SdileneCtrls;
    using StringResource = AspeClient.StringResource;
    using AspeClient.SdileneCtrls.GALVOTO;
    using AspeClient.SdileneCtrls.ImportExport;
    using AspeClient.SdileneCtrls.PS;
    using AspeClient.SdileneCtrls.PS.RuzneDefinice;
    using AspeClient.Tools;
    using AspeShared;
    using AspeSdilene;
    using AspeSdilene.Enums;
    using AspeServer.Interface;
    using C1.Win.C1Command;
    using C1.Win.C1FlexGrid;
    using C1.Win.C1TrueDBGrid;
    using ICSharpCode.SharpZipLib.Zip;
    using modulCiselniky;
    using Microsoft.Win32;
    using Microsoft.Win32.SafeHandles;
    using Microsoft.Office.Interop.Excel;
    using modulAspe;
    using System;
    using System.Collections;
    using System.Data;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Security.Policy;
    using System.Text;
    using System.Timers;
    using System.Web;
    using System.Web.Services;
    using System.Windows.Forms;
    using System.Xml.Schema;

	public partial class FormDZ : AspeBaseForm
	{
		/// <summary>
		/// The command string comes from the sender. For a ToolStrip it is
		/// ClickedItem.Tag.ToString() from the click arguments, and for a ToolStripMenuItem it is
		/// the Tag cast to string. Any other sender, or a ToolStrip call with null arguments,
		/// leaves the key empty, so no case matches and only the cursor reset runs. One shared
		/// handler serves both the toolbar and the menus because both carry the same Tag strings.
		/// </summary>
		[ModifyAttribute("XY", "13.10.2004", TypUpravy.zmena, Popis="zmena spousteni exportovych a importovych dialogu")]
		[Modify("XY","8.10.2004",TypUpravy.zmena,Popis="pridani tisku")]
		[Modify("XY","5.4.2005",TypUpravy.zmena,Popis="uprava stisku tlacitka nove na prazdnem strome")]
		private void c1CommandHolder1_CommandClick(object sender, object e)
		{
			string prikaz = "" ;
			if (sender is ToolStrip)
			{
				if (e != null)
				{
					ToolStripItemClickedEventArgs args1 = null;
					if (e is ToolStripItemClickedEventArgs)
					{
						args1 = ((ToolStripItemClickedEventArgs) e);
					}
					// A toolbar item without a Tag is not a command. The handler returns here,
					// before the cursor reset at the end.
					if (args1.ClickedItem.Tag == null)
					{
						return;
					}
					prikaz = args1.ClickedItem.Tag.ToString();
				}
			}
			else
			{
				if (sender is ToolStripMenuItem)
				{
					prikaz = ((string) ((ToolStripMenuItem) sender).Tag);
				}
				else
				{
					prikaz = "";
				}
			}
			// Each case label is a Tag string set on a toolbar button or menu item. A string that
			// matches no label falls through to the cursor reset.
			switch (prikaz)
			{
				// Copying is offered only when an aggregation node or one of the four resource
				// nodes (Hmoty, Mzdy, Stroje, Ostatni) is selected. On any other node the command
				// does nothing.
				case "c1Kopie":
				{
					int kodUzlu = 0;
					int[] kodyRadku = new int[0];
					TreeNode node1 = this.treeView1.SelectedNode;
					if ((node1 != null) && ((node1.Tag is stNodAgr) && ((((stNodAgr) node1.Tag).typ == _typUzlu.UzelAgregace) || (((stNodAgr) node1.Tag).typ == _typUzlu.Hmoty) || (((stNodAgr) node1.Tag).typ == _typUzlu.Mzdy) || (((stNodAgr) node1.Tag).typ == _typUzlu.Stroje) || (((stNodAgr) node1.Tag).typ == _typUzlu.Ostatni))))
					{
						kodUzlu = ((stNodAgr) node1.Tag).kod;
						ArrayList oznaceneRadky = this.xGrid1.vyberVratOznacene();
						kodyRadku = ((int[]) oznaceneRadky.ToArray(typeof(int)));
						// If no rows are marked, the single current grid row is copied instead.
						// For example, with no marks and KodVybranehoRadku = 57, the array becomes
						// { 57 }.
						if ((kodyRadku == null) || (kodyRadku.Length == 0))
						{
							kodyRadku = new int[] { this.xGrid1.KodVybranehoRadku };
						}
						frmKopieAGR cagr2 = new frmKopieAGR(SharedObjectsDZ.ModulDatoveZakladny, kodUzlu, kodyRadku, ((stNodAgr) node1.Tag).typ, KodAktualnihoUziv);
						// The data changes only if the dialog confirms, so the form reloads only
						// on OK.
						if (DialogResult.OK == cagr2.ShowDialog(this))
						{
							this.reload();
						}
					}
					break;
				}
				// The data base code is taken from the root of the selected node's branch, reached
				// by climbing Parent links. It stays -1 when nothing is selected or the root's Tag
				// is not a stNodAgr. The dialog result is ignored and the form does not reload.
				case "c1ZamenaPKV":
				{
					int kodDatoveZakladny = -1;
					TreeNode node2 = this.treeView1.SelectedNode;
					if (node2 != null)
					{
						TreeNode node3 = node2;
						while (node3.Parent != null)
						{
							node3 = node3.Parent;
						}
						if ((node3.Tag != null) && (node3.Tag is stNodAgr))
						{
							kodDatoveZakladny = ((stNodAgr) node3.Tag).kod;
						}
					}
					frmParovaniPKV mkv1 = new frmParovaniPKV();
					mkv1.Init(SharedObjectsDZ.ModulDatoveZakladny, kodDatoveZakladny, true);
					mkv1.ShowDialog();
					break;
				}
				// Uses the same root-code lookup as c1ZamenaPKV, but reloads the form when the
				// dialog returns OK.
				case "c1ZamenaSR":
				{
					int kodDatoveZakladny = -1;
					TreeNode node4 = this.treeView1.SelectedNode;
					if (node4 != null)
					{
						TreeNode node5 = node4;
						while (node5.Parent != null)
						{
							node5 = node5.Parent;
						}
						if ((node5.Tag != null) && (node5.Tag is stNodAgr))
						{
							kodDatoveZakladny = ((stNodAgr) node5.Tag).kod;
						}
					}
					frmParovaniSR sr2 = new frmParovaniSR();
					sr2.Init(SharedObjectsDZ.ModulDatoveZakladny, kodDatoveZakladny, true);
					if (sr2.ShowDialog() == DialogResult.OK)
					{
						this.reload();
					}
					break;
				}
				case "c1Help":
				{
					AspeHelp.ShowHelp(this, HelpNavigator.TableOfContents);
					break;
				}
				// The tisk helper receives the report type. The c1TiskXxx commands fix that type,
				// while c1Tisk below derives it from the selected node.
				case "c1TiskAgregace":
				{
					this.tisk(TISK_TYP_SESTAVY.AGREGACE);
					break;
				}
				case "c1ExpNab":
				{
					SdileneCtrls.ImportExport.formExportNabidky7 cky1 = new SdileneCtrls.ImportExport.formExportNabidky7();
					cky1.ShowDialog();
					break;
				}
				case "c1TiskHmota":
				{
					this.tisk(TISK_TYP_SESTAVY.HMOTY);
					break;
				}
				case "c1TiskProfese":
				{
					this.tisk(TISK_TYP_SESTAVY.PROFESE);
					break;
				}
				case "c1TiskStroj":
				{
					this.tisk(TISK_TYP_SESTAVY.STROJE);
					break;
				}
				case "c1TiskOstatni":
				{
					this.tisk(TISK_TYP_SESTAVY.OSTATNI);
					break;
				}
				// Prints only when an aggregation node is selected and poleDat has a valid current
				// index. The marked rows are printed, falling back to the current row's kod. The
				// current row's kodPredch is passed along with them to fetch the print data set.
				case "c1TiskPolozky":
				{
					if (this.treeView1.SelectedNode != null && (this.poleDat != null && this.poleDat.Index >= 0 && (this.treeView1.SelectedNode != null && (this.treeView1.SelectedNode.Tag as stNodAgr).typ == _typUzlu.UzelAgregace)))
					{
						ArrayList oznaceneRadky = this.xGrid1.vyberVratOznacene();
						if (oznaceneRadky == null || oznaceneRadky.Count == 0)
						{
							oznaceneRadky = new ArrayList(1);
							oznaceneRadky.Add(this.poleDat[this.poleDat.Index].kod);
						}
						DataSet dsTisk = SharedObjectsDZ.ModulDatoveZakladny.VratKalkAgregaceProTisk(oznaceneRadky, this.poleDat[this.poleDat.Index].kodPredch, null);
						AspeClient.Tools.Tisk.Tiskni(TISK_TYP_SESTAVY.AGRHMOTSTPOL, new DataSet[] { dsTisk });
					}
					break;
				}
				case "c1Tisk":
				{
					if (this.treeView1.SelectedNode == null)
					{
						break;
					}
					// Maps the node type to a report. The data base, aggregation and
					// aggregation-node types all print AGREGACE, and each resource node prints its
					// own report. Any other node type prints nothing.
					switch ((this.treeView1.SelectedNode.Tag as stNodAgr).typ)
					{
						case _typUzlu.DatovaZakladna:
						{
							this.tisk(TISK_TYP_SESTAVY.AGREGACE);
							break;
						}
						case _typUzlu.Agregace:
						{
							this.tisk(TISK_TYP_SESTAVY.AGREGACE);
							break;
						}
						case _typUzlu.UzelAgregace:
						{
							this.tisk(TISK_TYP_SESTAVY.AGREGACE);
							break;
						}
						case _typUzlu.Hmoty:
						{
							this.tisk(TISK_TYP_SESTAVY.HMOTY);
							break;
						}
						case _typUzlu.Mzdy:
						{
							this.tisk(TISK_TYP_SESTAVY.PROFESE);
							break;
						}
						case _typUzlu.Ostatni:
						{
							this.tisk(TISK_TYP_SESTAVY.OSTATNI);
							break;
						}
						case _typUzlu.Stroje:
						{
							this.tisk(TISK_TYP_SESTAVY.STROJE);
							break;
						}
					}
					break;
				}
				case "c1Cesta":
				{
					// Expands the tree along the path to the item in the current poleDat row,
					// identified by its kod.
					if (this.poleDat != null && this.poleDat.Value != null)
					{
						this.rozbalCestu(this.poleDat.Value.kod);
					}
					break;
				}
				case "c1Spravce":
				{
					Sprava sprava1 = new Sprava();
					sprava1.ShowDialog();
					break;
				}
				case "c1CommandImportExcel":
				{
					// The form reloads after the Excel import whatever the dialog returns, because
					// the dialog may already have written data.
					ExportImport.ImportzExcelu xexcel1 = new ExportImport.ImportzExcelu(SharedObjectsDZ.ModulDatoveZakladny);
					xexcel1.ShowDialog();
					this.reload();
					break;
				}
				case "c1CommandExportExcel":
				{
					// The export takes the data base found by NajdiAktualniDZ and the form's image
					// list. The export does not change data, so there is no reload.
					ExportImport.ExportdoExcelu xexcel2 = new ExportImport.ExportdoExcelu(this.NajdiAktualniDZ(), this.imageList1);
					xexcel2.ShowDialog();
					break;
				}
				case "c1CommandImportTSPSK":
				{
					ExportImport.ImportZExceluTSPSK xtspsk1 = new ExportImport.ImportZExceluTSPSK();
					xtspsk1.ShowDialog();
					this.reload();
					break;
				}
				case "c1511ImportV7":
				{
					fXMLImport import1 = null;
					// With a selected node, the import is aimed at that node's kod. With an empty
					// tree or no selection, the dialog opens without a target and the selected
					// item type is set to the data base level.
					if ((this.treeView1.Nodes.Count > 0) && (this.treeView1.SelectedNode != null))
					{
						import1 = new fXMLImport(this._Jazyky, (this.treeView1.SelectedNode.Tag as stNodAgr).kod);
					}
					else
					{
						import1 = new fXMLImport(this._Jazyky);
						this._vybranyTypPolozky = TYP_UZLU.DATOVAZAKLADNA;
					}
					import1.ShowDialog();
					// After the dialog, a DZThread runs DoSomeWork with the closing-import
					// message. The field is cleared right after Start, the module's ImportBezi
					// flag is reset, and the tree and grid are rebuilt.
					this.dzTh = new DZThread(new BackOperationThread.OperaceCallBack(this.DoSomeWork));
					this.dzTh.Start(StringResource.GetString("strEndingImport"));
					this.dzTh = null;
					SharedObjectsDZ.ModulDatoveZakladny.ImportBezi = false;
					this.reload();
					break;
				}
				case "c1512ExportV7":
				{
					fXMLExport export3 = new fXMLExport(this._Jazyky, this.NajdiAktualniDZ());
					export3.ShowDialog();
					break;
				}
				case "c1NovaDatovaZakladna":
				{
					// Creates a new data base record, calls ZrusOvladanoGridem and novaBegin, and,
					// when the data base panel exists, calls enableUcKV(false) on it. The same
					// sequence appears in c1MenuNovy.
					this.cmNovaDatovaZakladna(null, null);
					this.ZrusOvladanoGridem();
					this.novaBegin();
					if (this.upravControls[0] != null)
					{
						(this.upravControls[0] as fDatovaZakladna).enableUcKV(false);
					}
					break;
				}
				case "c1NovaPolozka":
				{
					this.cmPridatPolozku(null, null);
					this.ZrusOvladanoGridem();
					break;
				}
				case "c1NovaAgregace":
				{
					this.cmPridatPoduroven(null, null);
					this.reload();
					break;
				}
				case "c1NovyKopii":
				{
					this.cmNovaPolozkaKopii(null, null);
					break;
				}
				// The menu variant requires a selected node. If none is selected after deletion,
				// the main tab switches to tabPage2 unless it is already showing.
				case "c1MenuOdstranit":
				{
					if (this.treeView1.SelectedNode != null)
					{
						this.cmSmazat(null, null);
						this.ZrusOvladanoGridem();
						if (this.treeView1.SelectedNode == null && this.tabControlMain.SelectedTab != this.tabPage2)
						{
							this.tabControlMain.SelectedTab = this.tabPage2;
						}
					}
					break;
				}
				case "c1Odstranit":
				{
					this.cmSmazat(null, null);
					this.ZrusOvladanoGridem();
					break;
				}
				case "c1OdstranitAgregaci":
				{
					// After deleting an aggregation, the toolbar buttons are reset with false, as
					// after a save.
					this.cmSmazatAgregaci(null, null);
					this.ZrusOvladanoGridem();
					this.NastavTlacitkaToolbaru(false);
					break;
				}
				case "c1Upravit":
				{
					this.cmUpravit(null, null);
					this.ZrusOvladanoGridem();
					break;
				}
				case "c1Navrat":
				{
					this.c1mAgregace.Visible = false;
					break;
				}
				// Before moving to the first row, each existing panel in order 0 to 5 is asked to
				// save with forceUloz(false). A false result returns at once, so the row does not
				// change and the cursor reset is skipped.
				case "c1Prvni":
				{
					if (this.upravControls[0] != null && !(this.upravControls[0] as fDatovaZakladna).forceUloz(false))
					{
						return;
					}
					if (this.upravControls[1] != null && !(this.upravControls[1] as fHmoty).forceUloz(false))
					{
						return;
					}
					if (this.upravControls[2] != null && !(this.upravControls[2] as fMzdy).forceUloz(false))
					{
						return;
					}
					if (this.upravControls[3] != null && !(this.upravControls[3] as fStroje).forceUloz(false))
					{
						return;
					}
					if (this.upravControls[4] != null && !(this.upravControls[4] as fOstatni).forceUloz(false))
					{
						return;
					}
					if (this.upravControls[5] != null && !(this.upravControls[5] as fAgregace).forceUloz(false))
					{
						return;
					}
					if (this.poleDat != null)
					{
						// The scroll flag stays true while the grid moves and zmenFormular
						// switches the panel, then returns to false. The code of the new grid row
						// is copied into _kodVybranehoRadku first, so zmenFormular sees the new
						// row. ZobrazVybrane runs even when poleDat is null.
						this.scroll = true;
						this.xGrid1.RadekPrvni();
						this._kodVybranehoRadku = this.xGrid1.KodVybranehoRadku;
						this.zmenFormular();
						this.scroll = false;
					}
					this.ZobrazVybrane();
					break;
				}
				// Follows the same save-then-move sequence as c1Prvni, stepping to the previous
				// row.
				case "c1Predchozi":
				{
					if (this.upravControls[0] != null && !(this.upravControls[0] as fDatovaZakladna).forceUloz(false))
					{
						return;
					}
					if (this.upravControls[1] != null && !(this.upravControls[1] as fHmoty).forceUloz(false))
					{
						return;
					}
					if (this.upravControls[2] != null && !(this.upravControls[2] as fMzdy).forceUloz(false))
					{
						return;
					}
					if (this.upravControls[3] != null && !(this.upravControls[3] as fStroje).forceUloz(false))
					{
						return;
					}
					if (this.upravControls[4] != null && !(this.upravControls[4] as fOstatni).forceUloz(false))
					{
						return;
					}
					if (this.upravControls[5] != null && !(this.upravControls[5] as fAgregace).forceUloz(false))
					{
						return;
					}
					if (this.poleDat != null)
					{
						this.scroll = true;
						this.xGrid1.RadekPredchozi();
						this._kodVybranehoRadku = this.xGrid1.KodVybranehoRadku;
						this.zmenFormular();
						this.scroll = false;
					}
					this.ZobrazVybrane();
					break;
				}
				// Follows the same save-then-move sequence as c1Prvni, stepping to the next row.
				case "c1Dalsi":
				{
					if (this.upravControls[0] != null && !(this.upravControls[0] as fDatovaZakladna).forceUloz(false))
					{
						return;
					}
					if (this.upravControls[1] != null && !(this.upravControls[1] as fHmoty).forceUloz(false))
					{
						return;
					}
					if (this.upravControls[2] != null && !(this.upravControls[2] as fMzdy).forceUloz(false))
					{
						return;
					}
					if (this.upravControls[3] != null && !(this.upravControls[3] as fStroje).forceUloz(false))
					{
						return;
					}
					if (this.upravControls[4] != null && !(this.upravControls[4] as fOstatni).forceUloz(false))
					{
						return;
					}
					if (this.upravControls[5] != null && !(this.upravControls[5] as fAgregace).forceUloz(false))
					{
						return;
					}
					if (this.poleDat != null)
					{
						this.scroll = true;
						this.xGrid1.RadekDalsi();
						this._kodVybranehoRadku = this.xGrid1.KodVybranehoRadku;
						this.zmenFormular();
						this.scroll = false;
					}
					this.ZobrazVybrane();
					break;
				}
				// Follows the same save-then-move sequence as c1Prvni, jumping to the last row.
				case "c1Posledni":
				{
					if (this.upravControls[0] != null && !(this.upravControls[0] as fDatovaZakladna).forceUloz(false))
					{
						return;
					}
					if (this.upravControls[1] != null && !(this.upravControls[1] as fHmoty).forceUloz(false))
					{
						return;
					}
					if (this.upravControls[2] != null && !(this.upravControls[2] as fMzdy).forceUloz(false))
					{
						return;
					}
					if (this.upravControls[3] != null && !(this.upravControls[3] as fStroje).forceUloz(false))
					{
						return;
					}
					if (this.upravControls[4] != null && !(this.upravControls[4] as fOstatni).forceUloz(false))
					{
						return;
					}
					if (this.upravControls[5] != null && !(this.upravControls[5] as fAgregace).forceUloz(false))
					{
						return;
					}
					if (this.poleDat != null)
					{
						this.scroll = true;
						this.xGrid1.RadekPosledni();
						this._kodVybranehoRadku = this.xGrid1.KodVybranehoRadku;
						this.zmenFormular();
						this.scroll = false;
					}
					this.ZobrazVybrane();
					break;
				}
				// The generic New command decides what to create. On a data base node it creates a
				// new data base. On any other node it adds an item when c1NovaPolozka is enabled,
				// and otherwise creates a data base. With no selection it creates a data base,
				// without novaBegin or the enableUcKV call.
				case "c1MenuNovy":
				{
					if (this.treeView1.SelectedNode != null)
					{
						_typUzlu u1 = (this.treeView1.SelectedNode.Tag as stNodAgr).typ;
						if (u1 == _typUzlu.DatovaZakladna)
						{
							this.cmNovaDatovaZakladna(sender, null);
							this.ZrusOvladanoGridem();
							this.novaBegin();
							if (this.upravControls[0] != null)
							{
								(this.upravControls[0] as fDatovaZakladna).enableUcKV(false);
							}
						}
						else
						{
							if (this.c1NovaPolozka.Enabled)
							{
								this.cmPridatPolozku(sender, null);
								this.ZrusOvladanoGridem();
							}
							else
							{
								this.cmNovaDatovaZakladna(sender, null);
								this.ZrusOvladanoGridem();
								this.novaBegin();
								if (this.upravControls[0] != null)
								{
									(this.upravControls[0] as fDatovaZakladna).enableUcKV(false);
								}
							}
						}
						this.NastavTlacitkaToolbaru(true);
					}
					else
					{
						this.cmNovaDatovaZakladna(sender, null);
						this.ZrusOvladanoGridem();
						this.NastavTlacitkaToolbaru(true);
					}
					this.ZobrazVybrane();
					break;
				}
				case "c1NovaAgregacePol":
				{
					// On an aggregation node the item is added directly. Otherwise the aggregation
					// node is searched for under the data base that owns the selection.
					if (((stNodAgr)this.treeView1.SelectedNode.Tag).typ == _typUzlu.UzelAgregace)
					{
						this.cmPridatPolozku(null, null);
						this.ZrusOvladanoGridem();
					}
					else
					{
						TreeNode node6 = this.treeView1.SelectedNode;
						// Climbs until a data base node or the root is reached. Only the direct
						// children of that node are searched for an aggregation node.
						while ((node6.Tag as stNodAgr).typ != _typUzlu.DatovaZakladna && node6.Parent != null)
						{
							node6 = node6.Parent;
						}
						bool nalezenUzelAgregace = false;
						foreach (TreeNode node7 in node6.Nodes)
						{
							if (((stNodAgr) node7.Tag).typ == _typUzlu.UzelAgregace)
							{
								nalezenUzelAgregace = true;
								this.treeView1.SelectedNode = node7;
								this.cmPridatPolozku(null, null);
								this.ZrusOvladanoGridem();
								break;
							}
						}
						// If no aggregation node exists, vytvoritUzelAgregace and
						// kodDZProTvorbuUzle are set before nactiVrcholAgregaci rebuilds the top
						// of the tree, then the flag is cleared. The previously selected Tag is
						// kept, and its node is found again among top-level nodes by indexPozice.
						if (!nalezenUzelAgregace)
						{
							this.vytvoritUzelAgregace = true;
							this.kodDZProTvorbuUzle = this.kodDZ;
							stNodAgr t5 = (stNodAgr) this.treeView1.SelectedNode.Tag;
							this.nactiVrcholAgregaci();
							this.vytvoritUzelAgregace = false;
							foreach (TreeNode node8 in this.treeView1.Nodes)
							{
								if (t5.indexPozice == ((stNodAgr) node8.Tag).indexPozice)
								{
									this.treeView1.SelectedNode = node8;
									break;
								}
							}
							node6 = null;
							node6 = this.treeView1.SelectedNode;
							// From the reselected node, the code climbs to the data base node and
							// selects its aggregation child, where the new item is then added.
							if ((node6.Tag as stNodAgr).typ != _typUzlu.DatovaZakladna)
							{
								while (node6.Parent != null)
								{
									node6 = node6.Parent;
									if ((node6.Tag as stNodAgr).typ == _typUzlu.DatovaZakladna)
									{
										break;
									}
								}
							}
							foreach (TreeNode node9 in node6.Nodes)
							{
								if (((stNodAgr) node9.Tag).typ == _typUzlu.UzelAgregace)
								{
									this.treeView1.SelectedNode = node9;
									break;
								}
							}
							this.cmPridatPolozku(null, null);
							this.ZrusOvladanoGridem();
						}
					}
					break;
				}
				case "c1NovaHmoty":
				{
					// The flag and kodDZProTvorbuUzle are set before nactiVrcholAgregaci is
					// called. The selection moves up to the nearest data base ancestor; a selected
					// data base node stays as it is.
					this.vytvoritUzelHmoty = true;
					this.kodDZProTvorbuUzle = this.kodDZ;
					TreeNode node10 = this.treeView1.SelectedNode;
					while ((node10.Tag as stNodAgr).typ != _typUzlu.DatovaZakladna && node10.Parent != null)
					{
						node10 = node10.Parent;
						if ((node10.Tag as stNodAgr).typ == _typUzlu.DatovaZakladna)
						{
							this.treeView1.SelectedNode = node10;
							break;
						}
					}
					stNodAgr t6 = (stNodAgr) this.treeView1.SelectedNode.Tag;
					int poziceTecky = 0;
					// The top-level index is the part of indexPozice before the first dot, or the
					// whole string when there is none. For example, "4.2.1" gives "4" and "4"
					// gives "4". That value is later matched against the top-level nodes.
					poziceTecky = t6.indexPozice.IndexOf(".");
					string indexPoziceVrcholu = null;
					if (poziceTecky != -1)
					{
						indexPoziceVrcholu = t6.indexPozice.Substring(0, poziceTecky);
					}
					else
					{
						indexPoziceVrcholu = t6.indexPozice;
					}
					this.nactiVrcholAgregaci();
					this.vytvoritUzelHmoty = false;
					// After the rebuild, the top-level node with that index is selected and
					// expanded. Its Hmoty child is then selected so that cmPridatPolozku adds the
					// item there.
					foreach (TreeNode node11 in this.treeView1.Nodes)
					{
						if (indexPoziceVrcholu == ((stNodAgr) node11.Tag).indexPozice)
						{
							this.treeView1.SelectedNode = node11;
							break;
						}
					}
					this.treeView1.SelectedNode.Expand();
					foreach (TreeNode node12 in this.treeView1.SelectedNode.Nodes)
					{
						if (((stNodAgr) node12.Tag).typ == _typUzlu.Hmoty)
						{
							this.treeView1.SelectedNode = node12;
							break;
						}
					}
					this.cmPridatPolozku(null, null);
					this.ZrusOvladanoGridem();
					break;
				}
				case "c1NovaMzdy":
				{
					// Follows the same sequence as c1NovaHmoty, using vytvoritUzelProfese and
					// selecting the Mzdy child.
					this.vytvoritUzelProfese = true;
					this.kodDZProTvorbuUzle = this.kodDZ;
					TreeNode node13 = this.treeView1.SelectedNode;
					while ((node13.Tag as stNodAgr).typ != _typUzlu.DatovaZakladna && node13.Parent != null)
					{
						node13 = node13.Parent;
						if ((node13.Tag as stNodAgr).typ == _typUzlu.DatovaZakladna)
						{
							this.treeView1.SelectedNode = node13;
							break;
						}
					}
					stNodAgr t7 = (stNodAgr) this.treeView1.SelectedNode.Tag;
					int poziceTecky = 0;
					poziceTecky = t7.indexPozice.IndexOf(".");
					string indexPoziceVrcholu = null;
					if (poziceTecky != -1)
					{
						indexPoziceVrcholu = t7.indexPozice.Substring(0, poziceTecky);
					}
					else
					{
						indexPoziceVrcholu = t7.indexPozice;
					}
					this.nactiVrcholAgregaci();
					this.vytvoritUzelProfese = false;
					foreach (TreeNode node14 in this.treeView1.Nodes)
					{
						if (indexPoziceVrcholu == ((stNodAgr) node14.Tag).indexPozice)
						{
							this.treeView1.SelectedNode = node14;
							break;
						}
					}
					this.treeView1.SelectedNode.Expand();
					foreach (TreeNode node15 in this.treeView1.SelectedNode.Nodes)
					{
						if (((stNodAgr) node15.Tag).typ == _typUzlu.Mzdy)
						{
							this.treeView1.SelectedNode = node15;
							break;
						}
					}
					this.cmPridatPolozku(null, null);
					this.ZrusOvladanoGridem();
					break;
				}
				case "c1NovaStroje":
				{
					// Follows the same sequence as c1NovaHmoty, using vytvoritUzelStroje and
					// selecting the Stroje child.
					this.vytvoritUzelStroje = true;
					this.kodDZProTvorbuUzle = this.kodDZ;
					TreeNode node16 = this.treeView1.SelectedNode;
					while ((node16.Tag as stNodAgr).typ != _typUzlu.DatovaZakladna && node16.Parent != null)
					{
						node16 = node16.Parent;
						if ((node16.Tag as stNodAgr).typ == _typUzlu.DatovaZakladna)
						{
							this.treeView1.SelectedNode = node16;
							break;
						}
					}
					stNodAgr t8 = (stNodAgr) this.treeView1.SelectedNode.Tag;
					int poziceTecky = 0;
					poziceTecky = t8.indexPozice.IndexOf(".");
					string indexPoziceVrcholu = null;
					if (poziceTecky != -1)
					{
						indexPoziceVrcholu = t8.indexPozice.Substring(0, poziceTecky);
					}
					else
					{
						indexPoziceVrcholu = t8.indexPozice;
					}
					this.nactiVrcholAgregaci();
					this.vytvoritUzelStroje = false;
					foreach (TreeNode node17 in this.treeView1.Nodes)
					{
						if (indexPoziceVrcholu == ((stNodAgr) node17.Tag).indexPozice)
						{
							this.treeView1.SelectedNode = node17;
							break;
						}
					}
					this.treeView1.SelectedNode.Expand();
					foreach (TreeNode node18 in this.treeView1.SelectedNode.Nodes)
					{
						if (((stNodAgr) node18.Tag).typ == _typUzlu.Stroje)
						{
							this.treeView1.SelectedNode = node18;
							break;
						}
					}
					this.cmPridatPolozku(null, null);
					this.ZrusOvladanoGridem();
					break;
				}
				case "c1NovaOstatni":
				{
					// Follows the same sequence as c1NovaHmoty, using vytvoritUzelOstatni and
					// selecting the Ostatni child.
					this.vytvoritUzelOstatni = true;
					this.kodDZProTvorbuUzle = this.kodDZ;
					TreeNode node19 = this.treeView1.SelectedNode;
					while ((node19.Tag as stNodAgr).typ != _typUzlu.DatovaZakladna && node19.Parent != null)
					{
						node19 = node19.Parent;
						if ((node19.Tag as stNodAgr).typ == _typUzlu.DatovaZakladna)
						{
							this.treeView1.SelectedNode = node19;
							break;
						}
					}
					stNodAgr t9 = (stNodAgr) this.treeView1.SelectedNode.Tag;
					int poziceTecky = 0;
					poziceTecky = t9.indexPozice.IndexOf(".");
					string indexPoziceVrcholu = null;
					if (poziceTecky != -1)
					{
						indexPoziceVrcholu = t9.indexPozice.Substring(0, poziceTecky);
					}
					else
					{
						indexPoziceVrcholu = t9.indexPozice;
					}
					this.nactiVrcholAgregaci();
					this.vytvoritUzelOstatni = false;
					foreach (TreeNode node20 in this.treeView1.Nodes)
					{
						if (indexPoziceVrcholu == ((stNodAgr) node20.Tag).indexPozice)
						{
							this.treeView1.SelectedNode = node20;
							break;
						}
					}
					this.treeView1.SelectedNode.Expand();
					foreach (TreeNode node21 in this.treeView1.SelectedNode.Nodes)
					{
						if (((stNodAgr) node21.Tag).typ == _typUzlu.Ostatni)
						{
							this.treeView1.SelectedNode = node21;
							break;
						}
					}
					this.cmPridatPolozku(null, null);
					this.ZrusOvladanoGridem();
					break;
				}
				case "c1Ulozit":
				{
					// Only the first visible panel in order 0 to 5 is saved, and the agrKalk view
					// is the last fallback for panel 5. Each save runs Validate, then
					// forceUloz(true), then reads the saved kod from the panel's Tag. If no panel
					// is visible, the code stays -1.
					int kodUlozenePolozky = -1;
					if (this.upravControls[0] != null && this.upravControls[0].Visible)
					{
						(this.upravControls[0] as fDatovaZakladna).Tag = this.treeView1.SelectedNode.Tag;
						(this.upravControls[0] as fDatovaZakladna).Validate();
						(this.upravControls[0] as fDatovaZakladna).forceUloz(true);
						kodUlozenePolozky = ((this.upravControls[0] as fDatovaZakladna).Tag as stNodAgr).kod;
					}
					else
					{
						if (this.upravControls[1] != null && this.upravControls[1].Visible)
						{
							(this.upravControls[1] as fHmoty).Validate();
							(this.upravControls[1] as fHmoty).forceUloz(true);
							kodUlozenePolozky = ((this.upravControls[1] as fHmoty).Tag as stNodAgr).kod;
						}
						else
						{
							if (this.upravControls[2] != null && this.upravControls[2].Visible)
							{
								(this.upravControls[2] as fMzdy).Validate();
								(this.upravControls[2] as fMzdy).forceUloz(true);
								kodUlozenePolozky = ((this.upravControls[2] as fMzdy).Tag as stNodAgr).kod;
							}
							else
							{
								if (this.upravControls[3] != null && this.upravControls[3].Visible)
								{
									(this.upravControls[3] as fStroje).Validate();
									(this.upravControls[3] as fStroje).forceUloz(true);
									kodUlozenePolozky = ((this.upravControls[3] as fStroje).Tag as stNodAgr).kod;
								}
								else
								{
									if (this.upravControls[4] != null && this.upravControls[4].Visible)
									{
										(this.upravControls[4] as fOstatni).Validate();
										(this.upravControls[4] as fOstatni).forceUloz(true);
										kodUlozenePolozky = ((this.upravControls[4] as fOstatni).Tag as stNodAgr).kod;
									}
									else
									{
										if (this.upravControls[5] != null && this.upravControls[5].Visible)
										{
											(this.upravControls[5] as fAgregace).Validate();
											(this.upravControls[5] as fAgregace).forceUloz(true);
											kodUlozenePolozky = ((this.upravControls[5] as fAgregace).Tag as stNodAgr).kod;
										}
										else
										{
											if ((this.upravControls[5] != null) && this.agrKalk.Visible)
											{
												(this.upravControls[5] as fAgregace).Validate();
												(this.upravControls[5] as fAgregace).forceUloz(true);
												kodUlozenePolozky = ((this.upravControls[5] as fAgregace).Tag as stNodAgr).kod;
											}
										}
									}
								}
							}
						}
					}
					// The grid is refreshed, and the saved record becomes the selected row and
					// poleDat's current value.
					this.xGrid1.Obnov();
					this._kodVybranehoRadku = kodUlozenePolozky;
					this.xGrid1.KodVybranehoRadku = this._kodVybranehoRadku;
					if (this.poleDat != null)
					{
						if (this.poleDat.Value != null)
						{
							this.poleDat.Value.kod = this._kodVybranehoRadku;
						}
					}
					// After a data base is saved, its top-level node is looked up by kod and
					// selected with _treeInit set to true. The panel's Tag then gets the saved kod
					// and reloads through forceNacti, and the node's Tag is stored in
					// posledniVybranyNode_Upravy.
					if ((this.upravControls[0] != null) && this.upravControls[0].Visible)
					{
						foreach (TreeNode node22 in this.treeView1.Nodes)
						{
							if ((node22.Tag as stNodAgr).kod == kodUlozenePolozky)
							{
								this._treeInit = true;
								this.treeView1.SelectedNode = node22;
								((this.upravControls[0] as fDatovaZakladna).Tag as stNodAgr).kod = kodUlozenePolozky;
								(this.upravControls[0] as fDatovaZakladna).forceNacti(this.treeView1.SelectedNode);
								this._treeInit = false;
								this.posledniVybranyNode_Upravy = (this.treeView1.SelectedNode.Tag as stNodAgr);
								this.xGrid1.KodVybranehoRadku = kodUlozenePolozky;
								if ((this.poleDat != null) && (this.poleDat.Value != null))
								{
									this.poleDat.Value.kod = this.xGrid1.KodVybranehoRadku;
								}
								break;
							}
						}
					}
					this.NastavTlacitkaToolbaru(false);
					this.ZobrazVybrane();
					break;
				}
				case "c1Zrusit":
				{
					// Unlike saving, cancelling runs forceStorno on every visible panel, not only
					// the first. The agrKalk view also triggers a reload. zmenFormular and
					// ZobrazVybrane then restore the display for the current row.
					if ((this.upravControls[0] != null) && this.upravControls[0].Visible)
					{
						(this.upravControls[0] as fDatovaZakladna).forceStorno();
					}
					if ((this.upravControls[1] != null) && this.upravControls[1].Visible)
					{
						(this.upravControls[1] as fHmoty).forceStorno();
					}
					if ((this.upravControls[2] != null) && this.upravControls[2].Visible)
					{
						(this.upravControls[2] as fMzdy).forceStorno();
					}
					if ((this.upravControls[3] != null) && this.upravControls[3].Visible)
					{
						(this.upravControls[3] as fStroje).forceStorno();
					}
					if ((this.upravControls[4] != null) && this.upravControls[4].Visible)
					{
						(this.upravControls[4] as fOstatni).forceStorno();
					}
					if ((this.upravControls[5] != null) && this.upravControls[5].Visible)
					{
						(this.upravControls[5] as fAgregace).forceStorno();
					}
					if ((this.upravControls[5] != null) && this.agrKalk.Visible)
					{
						(this.upravControls[5] as fAgregace).forceStorno();
						this.reload();
					}
					this.zmenFormular();
					this.ZobrazVybrane();
					break;
				}
				case "c1Reload":
				{
					this.reload();
					break;
				}
				case "c1OK":
				{
					// OK reuses the grid's selection handler with null sender and arguments.
					this.xGrid1_Select(null, null);
					break;
				}
				case "c1CU":
				{
					fCenoveUrovne curovne1 = new fCenoveUrovne();
					curovne1.ShowDialog();
					this.reload();
					break;
				}
				case "c1Prepocet":
				{
					// Recalculates using the kod of the selected node itself. c153Prepocet instead
					// climbs to the root of the branch. Errors from Prepocti are shown through
					// Vyjimky with the calculation error text.
					QuareNia.SdileneCtrls.Prepocet prepocet1 = new QuareNia.SdileneCtrls.Prepocet(TYP_UZLU.DATOVAZAKLADNA, (this.treeView1.SelectedNode.Tag as stNodAgr).kod, this);
					prepocet1._DZ = (this.treeView1.SelectedNode.Tag as stNodAgr).kod;
					try
					{
						prepocet1.Prepocti();
					}
					catch (System.Exception outerObj1)
					{
						Vyjimky.ZobrazVyjimku(outerObj1, StringResource.GetString("strCalculationError"));
					}
					break;
				}
				case "c153Prepocet":
				{
					// With no selection nothing is recalculated. Otherwise the root data base's
					// kod is used.
					TreeNode node23 = this.treeView1.SelectedNode;
					if (node23 == null)
					{
						break;
					}
					while (node23.Parent != null)
					{
						node23 = node23.Parent;
					}
					QuareNia.SdileneCtrls.Prepocet prepocet2 = new QuareNia.SdileneCtrls.Prepocet(TYP_UZLU.DATOVAZAKLADNA, (node23.Tag as stNodAgr).kod, this);
					prepocet2._DZ = (node23.Tag as stNodAgr).kod;
					try
					{
						prepocet2.Prepocti();
					}
					catch (Exception exception1)
					{
						Vyjimky.ZobrazVyjimku(exception1, StringResource.GetString("strCalculationError"));
					}
					break;
				}
				case "c1CommandPrevzitPR":
				{
					// Each Preber command differs only in the PrebiraniAkce value passed in.
					this.Preber(PrebiraniAkce.prevzit_PR);
					break;
				}
				case "c1CommandPrevzitRozpad":
				{
					this.Preber(PrebiraniAkce.prevzit_rozpad);
					break;
				}
				case "c1CommandPridatRozpad":
				{
					this.Preber(PrebiraniAkce.pridat_rozpad);
					break;
				}
				case "c1CommandZalozitPR":
				{
					this.Preber(PrebiraniAkce.zalozit_PR);
					break;
				}
				case "c1CommandZalozitNavPR":
				{
					this.Preber(PrebiraniAkce.zalozit_navPR);
					break;
				}
				case "c1AktualizaceDZ":
				{
					// The dialog receives the root node's kod and text. On OK the form reloads and
					// the previously selected node is selected again, matched by kod among
					// top-level nodes only.
					if (this.treeView1.SelectedNode != null)
					{
						TreeNode node24 = this.treeView1.SelectedNode;
						while (node24.Parent != null)
						{
							node24 = node24.Parent;
						}
						AktualizaceDZ gzakt1 = new AktualizaceDZ((node24.Tag as stNodAgr).kod, node24.Text);
						if (gzakt1.ShowDialog(this) == DialogResult.OK)
						{
							int kodVybranehoUzlu = (this.treeView1.SelectedNode.Tag as stNodAgr).kod;
							this.reload();
							foreach (TreeNode node25 in this.treeView1.Nodes)
							{
								if ((node25.Tag as stNodAgr).kod == System.Convert.ToInt32(kodVybranehoUzlu))
								{
									this.treeView1.SelectedNode = node25;
									break;
								}
							}
						}
					}
					break;
				}
				case "c1Historie":
				{
					this.HistorieVyskytu();
					break;
				}
				case "c1ZobrCelyStrom":
				{
					// Collapses the selected node, then sets ZobrazovatCelyStromHmot to the
					// opposite of the checkbox's Checked state.
					this.treeView1.SelectedNode.Collapse();
					this.ZobrazovatCelyStromHmot = !this.c1ZobrCelyStrom1.Checked;
					break;
				}
				case "c1AktulalizaceStavData":
				{
					// The update runs only when KonrolaExistDzStavdata returns true. vytvorOffFile
					// is reset first so that a cancelled dialog leaves it false. A Yes result
					// picks the online update or the offline update from the chosen path. The form
					// reloads in every case.
					if (this.KonrolaExistDzStavdata())
					{
						this.vytvorOffFile = false;
						StavDataVyberAktualizace sdv1 = new StavDataVyberAktualizace();
						if (sdv1.ShowDialog() == DialogResult.Yes)
						{
							this.vytvorOffFile = sdv1.VytvorOffFile;
							if (sdv1.Online)
							{
								this.AktualizujStavData();
							}
							else
							{
								this.AktualizujStavDataOffline(sdv1.Path);
							}
						}
					}
					this.reload();
					break;
				}
				case "c1AktualizaceDleCis":
				{
					// Pending edits are saved only while tabPage1 is shown. A refusal from any
					// panel aborts the update before the dialog opens.
					if (this.tabControlMain.SelectedTab == this.tabPage1)
					{
						if ((this.upravControls[0] != null) && !(this.upravControls[0] as fDatovaZakladna).forceUloz(false))
						{
							return;
						}
						if ((this.upravControls[1] != null) && !(this.upravControls[1] as fHmoty).forceUloz(false))
						{
							return;
						}
						if ((this.upravControls[2] != null) && !(this.upravControls[2] as fMzdy).forceUloz(false))
						{
							return;
						}
						if ((this.upravControls[3] != null) && !(this.upravControls[3] as fStroje).forceUloz(false))
						{
							return;
						}
						if ((this.upravControls[4] != null) && !(this.upravControls[4] as fOstatni).forceUloz(false))
						{
							return;
						}
						if ((this.upravControls[5] != null) && !(this.upravControls[5] as fAgregace).forceUloz(false))
						{
							return;
						}
					}
					ArrayList oznaceneRadky = null;
					// Marked grid rows limit the update only on an aggregation node. Elsewhere,
					// and with no node selected, null is passed.
					if (this.treeView1.SelectedNode != null && (this.treeView1.SelectedNode.Tag as stNodAgr).typ == _typUzlu.UzelAgregace)
					{
						oznaceneRadky = this.xGrid1.vyberVratOznacene();
					}
					fAktualizaceDleCis cdle1 = new fAktualizaceDleCis(this.KodDZ
					, oznaceneRadky
					, SharedObjectsDZ.ModulDatoveZakladny);
					// After a confirmed update, the root data base is recalculated with
					// Prepocti(false) and a success message is shown. A recalculation error is
					// reported instead of the message. The form reloads whatever the dialog
					// returned.
					if (cdle1.ShowDialog() == DialogResult.OK)
					{
						TreeNode node27 = this.treeView1.SelectedNode;
						if (node27 != null)
						{
							while (node27.Parent != null)
							{
								node27 = node27.Parent;
							}
							QuareNia.SdileneCtrls.Prepocet prepocet3 = new QuareNia.SdileneCtrls.Prepocet(TYP_UZLU.DATOVAZAKLADNA, (node27.Tag as stNodAgr).kod, this);
							prepocet3._DZ = (node27.Tag as stNodAgr).kod;
							try
							{
								prepocet3.Prepocti(false);
								MessageBox.Show(StringResource.GetString("strAktOK"), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							catch (System.Exception outerObj2)
							{
								Vyjimky.ZobrazVyjimku(outerObj2, StringResource.GetString("strCalculationError"));
							}
						}
					}
					this.reload();
					break;
				}
				// Both commands share one dialog. The first argument is true only for c1Marze. At
				// least one marked row is required, or an error message is shown. A dialog closed
				// without OK leaves through break without a reload.
				case "c1Marze":
				case "c1RabatSkup":
				{
					if (this.xGrid1 != null)
					{
						ArrayList oznaceneRadky = this.xGrid1.vyberVratOznacene();
						if (oznaceneRadky.Count > 0)
						{
							fMarzeRabat mrx1 = new fMarzeRabat(!(prikaz != "c1Marze"), oznaceneRadky, SharedObjectsDZ.ModulDatoveZakladny);
							if (mrx1.ShowDialog() != DialogResult.OK)
							{
								break;
							}
							this.reload();
						}
						else
						{
							MessageBox.Show(StringResource.GetString("strZadnyVyber"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
					break;
				}
				case "c1CisRabatSkup":
				{
					// The code-list dialogs for rabat groups and the ODIS import are followed by
					// an unconditional reload.
					frmCisMarzeRabat mrz1 = new frmCisMarzeRabat();
					mrz1.ShowDialog();
					this.reload();
					break;
				}
				case "c1CommandImportODIS":
				{
					ExportImport.ImportODIS odis1 = new ExportImport.ImportODIS(SharedObjectsDZ.ModulDatoveZakladny);
					odis1.ShowDialog();
					this.reload();
					break;
				}
			}
			// Reached after every case that ends with break, but not after the early returns.
			this.Cursor = Cursors.Default;

		}
	}
}
