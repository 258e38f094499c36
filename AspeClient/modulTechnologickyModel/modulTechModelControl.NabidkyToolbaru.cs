/*
 * Fills toolbar dropdowns and the department context bar with commands chosen by the selected main
 * tab and, on the Gantt tab, by the type, level and children of the selected node. One handler
 * receives the expanding button's ToolBarButtonMenuEventArgs and appends ToolBarButtonCommand
 * entries, each carrying display text plus a key string or a BackupData object. Most entries are
 * disabled while the Gantt chart is read-only. Undo and redo lists come from the chart's backup
 * collections, newest first. The Gantt grid's context-menu event hands the clicked node to a
 * shared menu builder.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeServer.Interface.SharedDTO;
using AspeSdilene.Enums;
using Microsoft.Win32;
using System.Data.OleDb;
using Aspose.Cells;
using WpfAspeControls;
using WpfAspeControls.ModulTechnologickyModel;

using WpfAspeControls.GanttChart.GridDef;
using WpfAspeControls.GanttChart.GanttGrid;
using AspeClient;
using WpfAspeControls.GanttChart;
using ToolBarButton = AspeClient.Tools.ToolBarButton;


namespace modulTechnologickyModel
{
	/// <summary>
	/// Toto je standardní okno, na kterém jsou naaplikovány prvky určené pro komunikaci se Serverem.
	/// </summary>
	public partial class modulTechModelControl:AspeControl, IAspeModul
	{
		/// <summary>
		/// The switch handles ExportExcel and UndoRedo. The department context bar is tested
		/// afterwards in a separate if, so the two parts run independently. Both parts only append
		/// to tbbc, except the print insertion, which rebuilds it.
		/// </summary>
		void AppToolBar_OnToolBarButtonMenuExpandingEvent(object sender, ToolBarButtonMenuEventArgs tbbc)
		{
			#region Discovery
			ToolBarButton butt = tbbc.Button;

			switch (butt)
			{
				case ToolBarButton.ExportExcel:

					if (((TabControl)TabControlHlavni).SelectedTab==tabPage2)
					{
						ToolBarButtonCommand tbbc2 = new ToolBarButtonCommand("9.2 - Tisk technologického modelu", "TiskTM");

						// The existing entries are copied before Clear empties tbbc, so the print
						// command can be placed between them. Example: existing [A, B] become [A,
						// TiskTM, B]. With no existing entries the command is simply appended.
						ToolBarButtonMenuEventArgs copy = tbbc.Copy();
						if (copy.Count > 0)
						{
							tbbc.Clear();
							tbbc.AddCommand(copy[0]);
							tbbc.AddCommand(tbbc2);
							tbbc.AddCommand(copy[1]);
						}
						else
						{
							tbbc.AddCommand(tbbc2);
						}
					}
					// On the financial plan tab the XLSX export goes after whatever entries are
					// already present.
					if (((TabControl)TabControlHlavni).SelectedTab==tabPage3)
					{
						ToolBarButtonCommand tbbc2 = new ToolBarButtonCommand("9.3 - Tisk Finančního plánu stavby - XLSX", "ExportExcel");
						tbbc.AddCommand(tbbc2);
					}
					break;
				case ToolBarButton.UndoRedo:
					if (((TabControl)TabControlHlavni).SelectedTab==tabPage2)
					{
						// Which history to list is decided by comparing the sender with the undo
						// and redo menu instances. The loop runs from Count-1 down to 0, so the
						// most recent backup appears first.
						if (sender is C1.Win.C1Command.C1CommandMenu && ((sender as C1.Win.C1Command.C1CommandMenu)).Equals(c1CommandMenuUndo))
						{
							for (int i = ganttChart.BackUpData.Count - 1; i >= 0; i--)
							{
								BackupData bckp = ganttChart.BackUpData[i];
								// The text joins the node mark and the event name. The BackupData
								// object itself is passed as the command argument, so the handler
								// gets the snapshot rather than a key.
								ToolBarButtonCommand tbbc2 = new ToolBarButtonCommand(bckp.ZnackaNode + " - " + bckp.EventName, bckp);
								tbbc.AddCommand(tbbc2);
							}
						}
						if (sender is C1.Win.C1Command.C1CommandMenu && ((sender as C1.Win.C1Command.C1CommandMenu)).Equals(c1CommandMenuRedo))
						{
							for (int i = ganttChart.BackUpDataRedo.Count - 1; i >= 0; i--)
							{
								BackupData bckp = ganttChart.BackUpDataRedo[i];
								ToolBarButtonCommand tbbc2 = new ToolBarButtonCommand(bckp.ZnackaNode + " - " + bckp.EventName, bckp);
								tbbc.AddCommand(tbbc2);
							}
						}
					}
					// The action menu is recognised by its control name "c1comAkce". Its entries
					// depend on the tab: import on tabPage1, settings on every tab, version tools
					// on tabPage2, protocols on tabPage4 and display toggles on tabPage3.
					if (sender is C1.Win.C1Command.C1CommandMenu && ((sender as C1.Win.C1Command.C1Command)).Name == "c1comAkce")
					{
						if (((TabControl)TabControlHlavni).SelectedTab==tabPage1)
						{
							ToolBarButtonCommand tbbxol = new ToolBarButtonCommand(StringResource.GetString("impCin"), "import");
							tbbxol.Enabled = !ganttChart.IsGanttReadOnly;
							tbbc.AddCommand(tbbxol);
						}
						ToolBarButtonCommand tbbxzob = new ToolBarButtonCommand("Nastavení TM", "nastaveni");
						tbbxzob.Enabled = !ganttChart.IsGanttReadOnly;
						tbbc.AddCommand(tbbxzob);

						if (((TabControl)TabControlHlavni).SelectedTab==tabPage2)
						{
							ToolBarButtonCommand tbb2 = new ToolBarButtonCommand("Založit verzi TM", "nova_verze");
							tbbc.AddCommand(tbb2);
						}

						if (((TabControl)TabControlHlavni).SelectedTab==tabPage2)
						{
							ToolBarButtonCommand tbb2 = new ToolBarButtonCommand("Seznam verzí TM", "seznam_verzi");
							tbbc.AddCommand(tbb2);
						}

						if (((TabControl)TabControlHlavni).SelectedTab==tabPage2)
						{
							ToolBarButtonCommand tbb2 = new ToolBarButtonCommand("Kopie verze TM", "kopie_verze");
							tbbc.AddCommand(tbb2);
						}

						if (((TabControl)TabControlHlavni).SelectedTab==tabPage2)
						{
							ToolBarButtonCommand tbb2 = new ToolBarButtonCommand("Porovnání verzí TM", "porovnani_verzi");
							tbbc.AddCommand(tbb2);
						}

						if (((TabControl)TabControlHlavni).SelectedTab==tabPage2)
						{
							ToolBarButtonCommand tbb2 = new ToolBarButtonCommand("Přečíslování činností", "precislovat");
							tbbc.AddCommand(tbb2);
						}

						if (((TabControl)TabControlHlavni).SelectedTab==tabPage2)
						{
							ToolBarButtonCommand tbb2 = new ToolBarButtonCommand("Import z MS Project", "imp_msproject");
							tbbc.AddCommand(tbb2);
						}
						if (((TabControl)TabControlHlavni).SelectedTab==tabPage4)
						{
							ToolBarButtonCommand tbb2 = null;
							tbbc.AddCommand(tbb2 = new ToolBarButtonCommand("Založení nového protokolu", "newProtokol"));
						}
						if (((TabControl)TabControlHlavni).SelectedTab==tabPage4)
						{
							ToolBarButtonCommand tbb2 = null;
							tbbc.AddCommand(tbb2 = new ToolBarButtonCommand("Tvorba ZP z protokolů", "newZPfromProtokol"));
						}


						if (((TabControl)TabControlHlavni).SelectedTab==tabPage3)
						{
							ToolBarButtonCommand tbb2 = new ToolBarButtonCommand("Zobraz OC/NC", "ocnc");
							// The Checked states copy the current fpOCNC, fpReOC and fpReNC
							// controls, so the menu shows which ratios are displayed.
							tbb2.Checked = this.fpOCNC.Checked;
							tbbc.AddCommand(tbb2);

							tbb2 = new ToolBarButtonCommand("Zobraz Re/OC", "roc");
							tbb2.Checked = this.fpReOC.Checked;
							tbbc.AddCommand(tbb2);

							tbb2 = new ToolBarButtonCommand("Zobraz Re/NC", "rnc");
							tbb2.Checked = this.fpReNC.Checked;
							tbbc.AddCommand(tbb2);
						}
					}
					break;
			}
			#endregion
			#region Context hlavni menu (department)
			if (butt == ToolBarButton.DepartmentContextBar)
			{
				if (((TabControl)TabControlHlavni).SelectedTab==tabPage2)
				{
					AspeClient.Tools.ToolBarButtonCommand tbbc2;
					// With no selected Gantt row the method returns before any entry is added, so
					// the context bar stays empty.
					if (ganttChart.GanttGridControl.SelectedItem == null)
					{
						return;
					}
					else
					{
						var uzel = ganttChart.GanttGridControl.SelectedItem as WpfAspeControls.GanttChart.Node;
						if (uzel.TypUzlu == TYP_UZLU.CINNOST)
						{
							tbbc2 = new ToolBarButtonCommand("Činnost ...");

							AspeClient.Tools.ToolBarButtonCommand tbbc3 = new ToolBarButtonCommand("... stejné úrovně", "newCin");
							// Adding a same-level activity needs Level > 0, so a root node (Level
							// 0) gets it disabled.
							tbbc3.Enabled = uzel.Level > 0 && !ganttChart.IsGanttReadOnly;
							tbbc2.AddSubCommand(tbbc3);
							tbbc3 = new ToolBarButtonCommand("... další úrovně", "newPodrCin");
							// A child activity is allowed when the node has no children or its
							// first child is not a milestone. Only the first child is inspected.
							tbbc3.Enabled = (uzel.TypUzlu == TYP_UZLU.CINNOST || uzel.TypUzlu == TYP_UZLU.SUMCINNOST) && (uzel.Childs.Count == 0 || uzel.Childs.Count > 0 && uzel.Childs.First().TypUzlu != TYP_UZLU.MILNIK) && !ganttChart.IsGanttReadOnly;
							tbbc2.AddSubCommand(tbbc3);
							tbbc.AddCommand(tbbc2);

							tbbc2 = new ToolBarButtonCommand("Milník ...");

							tbbc3 = new ToolBarButtonCommand("... stejné úrovně", "newMil");
							tbbc3.Enabled = uzel.Level > 0 && !ganttChart.IsGanttReadOnly;
							tbbc2.AddSubCommand(tbbc3);
							tbbc3 = new ToolBarButtonCommand("... další úrovně", "newPodrMil");
							// A next-level milestone additionally needs existing children, so a
							// leaf activity gets this entry disabled.
							tbbc3.Enabled = uzel.Level > 0 && !ganttChart.IsGanttReadOnly && (ganttChart.GanttGridControl.SelectedItem as WpfAspeControls.GanttChart.Node).HasChildren;
							tbbc2.AddSubCommand(tbbc3);
							tbbc.AddCommand(tbbc2);

							tbbc2 = new ToolBarButtonCommand("Potřeba", "newPot");
							// Example: an activity at Level 2 whose first child is another
							// activity gets Need disabled. The same activity with no children, or
							// with a milestone first, gets it enabled. TypZobrazovanaUroven equal
							// to 1 disables Need in every case.
							tbbc2.Enabled = (uzel.TypUzlu == TYP_UZLU.CINNOST && uzel.Level > 0 && (uzel.Childs.Count == 0 || (uzel.Childs.Count > 0 && uzel.Childs.First().TypUzlu == TYP_UZLU.MILNIK)) && !ganttChart.IsGanttReadOnly || uzel.TypUzlu == TYP_UZLU.MILNIK && !ganttChart.IsGanttReadOnly) && Settings.TypZobrazovanaUroven != 1;
							tbbc.AddCommand(tbbc2);

							tbbc2 = new ToolBarButtonCommand("Přerušení", "newPrer");
							tbbc2.Enabled = (uzel.TypUzlu == TYP_UZLU.CINNOST || uzel.TypUzlu == TYP_UZLU.MILNIK) && uzel.Level > 0 && !ganttChart.IsGanttReadOnly;
							tbbc.AddCommand(tbbc2);

							tbbc2 = new ToolBarButtonCommand("Technologická pauza", "newTechPau");
							tbbc2.Enabled = (uzel.TypUzlu == TYP_UZLU.CINNOST || uzel.TypUzlu == TYP_UZLU.MILNIK) && uzel.Level > 0 && !ganttChart.IsGanttReadOnly;
							tbbc.AddCommand(tbbc2);
						}
						else if (uzel.TypUzlu == TYP_UZLU.MILNIK)
						{
							// For a milestone, Need and Milestone are not restricted by level.
							tbbc2 = new ToolBarButtonCommand("Potřeba", "newPot");
							tbbc2.Enabled = !ganttChart.IsGanttReadOnly && Settings.TypZobrazovanaUroven != 1;
							tbbc.AddCommand(tbbc2);

							tbbc2 = new ToolBarButtonCommand("Milník", "newMil");
							tbbc2.Enabled = !ganttChart.IsGanttReadOnly;
							tbbc.AddCommand(tbbc2);

							tbbc2 = new ToolBarButtonCommand("Přerušení", "newPrer");
							// In this branch the type test always holds, so only Level > 0 and the
							// read-only flag decide.
							tbbc2.Enabled = (uzel.TypUzlu == TYP_UZLU.CINNOST || uzel.TypUzlu == TYP_UZLU.MILNIK) && uzel.Level > 0 && !ganttChart.IsGanttReadOnly;
							tbbc.AddCommand(tbbc2);

							tbbc2 = new ToolBarButtonCommand("Technologická pauza", "newTechPau");
							tbbc2.Enabled = (uzel.TypUzlu == TYP_UZLU.CINNOST || uzel.TypUzlu == TYP_UZLU.MILNIK) && uzel.Level > 0 && !ganttChart.IsGanttReadOnly;
							tbbc.AddCommand(tbbc2);
						}
						else if (uzel.TypUzlu == TYP_UZLU.POTREBA)
						{
							tbbc2 = new ToolBarButtonCommand("Činnost", "newCin");
							// Uses uzel.Parent's children: an activity is offered when any sibling
							// is an activity or, failing that, any sibling is a need.
							tbbc2.Enabled = (uzel.Parent.Childs.Any(p => p.TypUzlu == TYP_UZLU.CINNOST)
								|| (!uzel.Parent.Childs.Any(p => p.TypUzlu == TYP_UZLU.CINNOST) && uzel.Parent.Childs.Any(p => p.TypUzlu == TYP_UZLU.POTREBA))) && !ganttChart.IsGanttReadOnly;
							tbbc.AddCommand(tbbc2);

							tbbc2 = new ToolBarButtonCommand("Potřebu", "newPot");
							// Need under a need requires a milestone among the siblings, besides
							// the usual read-only and display-level checks.
							tbbc2.Enabled = uzel.Parent.Childs.Any(p => p.TypUzlu == TYP_UZLU.MILNIK) && !ganttChart.IsGanttReadOnly && Settings.TypZobrazovanaUroven != 1;
							tbbc.AddCommand(tbbc2);

							// This entry carries the key "newMil", the same key as the other
							// milestone entries, so its handler receives "newMil".
							tbbc2 = new ToolBarButtonCommand("Milník", "newMil");
							tbbc2.Enabled = !ganttChart.IsGanttReadOnly;
							tbbc.AddCommand(tbbc2);

							tbbc2 = new ToolBarButtonCommand("Přerušení", "newPrer");
							// Interruption and pause under a need depend only on the read-only
							// flag.
							tbbc2.Enabled = !ganttChart.IsGanttReadOnly;
							tbbc.AddCommand(tbbc2);

							tbbc2 = new ToolBarButtonCommand("Technologická pauza", "newTechPau");
							tbbc2.Enabled = !ganttChart.IsGanttReadOnly;
							tbbc.AddCommand(tbbc2);
						}
						else if (uzel.TypUzlu == TYP_UZLU.SUMCINNOST)
						{
							// A summary activity offers only child activity and child milestone
							// creation.
							tbbc2 = new ToolBarButtonCommand("Nová podřízená činnost", "newPodrCin");
							tbbc2.Enabled = !ganttChart.IsGanttReadOnly;
							tbbc.AddCommand(tbbc2);

							tbbc2 = new ToolBarButtonCommand("Nový podřízený milník", "newPodrMil");
							tbbc2.Enabled = !ganttChart.IsGanttReadOnly;
							tbbc.AddCommand(tbbc2);
						}
					}
				}
				else if (((TabControl)TabControlHlavni).SelectedTab==tabPage1)
				{
					// On the activity list tab an empty selection also leaves the menu empty.
					if (seznam.GridCinnosti.SelectedGridItem == null)
					{
						return;
					}

					// Only CinnostiTM rows get commands, and here they are not tied to the Gantt
					// read-only flag. Other row types produce no entries.
					if (seznam.GridCinnosti.SelectedGridItem is CinnostiTM)
					{
						AspeClient.Tools.ToolBarButtonCommand tbbc2 = new ToolBarButtonCommand("Nová činnost", "newCin");
						tbbc.AddCommand(tbbc2);
						tbbc2 = new ToolBarButtonCommand("Nová navazující činnost", "newPodrCin");
						tbbc.AddCommand(tbbc2);
					}
					
				}
				else if (((TabControl)TabControlHlavni).SelectedTab==tabPage4)
				{
					// The protocol tab's context bar offers only protocol creation, whatever is
					// selected.
					ToolBarButtonCommand tbb2 = null;
					tbbc.AddCommand(tbb2 = new ToolBarButtonCommand("Založení nového protokolu", "newProtokol"));
				}
			}
			#endregion
		}

		/// <summary>
		/// Builds a sub-entry from its text only and stores key in Tag instead of the constructor
		/// argument. It is always enabled and shows the ok11 image when sign is true. The entry is
		/// appended to tc and returned, so the caller can adjust it further.
		/// </summary>
		private ToolBarButtonCommand pridejSubMenu(ToolBarButtonCommand tc, String text, String key, bool sign)
		{
			var ret = new ToolBarButtonCommand(text);
			ret.Enabled = true;
			ret.Tag = key;
			if (sign)
			{
				ret.Image = Properties.Resources.ok11;
			}
			tc.AddSubCommand(ret);
			return ret;
		}

		private void GanttChart_GanttGridContextMenuOpening(object sender, WpfAspeControls.GanttChart.GanttGrid.GanttGridContextMenuOpeningEventArgs e)
		{
			// The `as` cast yields null when the clicked item is not a Node. That null node is
			// passed on unchanged, together with a null third argument.
			Node n = e.Item as Node;
			VytvorAZobrazContextMenu(e.ContextMenu, n, null);
		}
	}
}
