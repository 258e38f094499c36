/*
 * Fills the drop-down list of a toolbar button when it is expanded, based on the node selected in
 * stromUtvary1 and on which menu raised the event. The udajeZakazka and udajeUtvar panels are
 * saved before anything else. For the New button, creation commands are offered by node type, and
 * each command's enabled state comes from PravoZapisu, user roles and variant state. For the Menu
 * button, the import, filter, codebook-check or general action lists are built through the
 * pridejMenu and pridejSubMenu overloads, which share one MenuCache per expansion and ask
 * muzuPridatMenu and vratEnableMenuButtonu about each action. For MenuItem, the links of c1CmdMenu
 * are mirrored.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using ToolBarButton = AspeClient.Tools.ToolBarButton;
using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using C1.Win.C1Command;
using C1.Win.C1TrueDBGrid;
using Crownwood.Magic.Menus;
using UtilityLibrary;

namespace AspeClient.modulAspe
{
	public partial class modulAspeControl : AspeControl, IAspeModul
	{
		/// <summary>
		/// Handles an expansion by appending ToolBarButtonCommand entries to tbbc; every early
		/// return leaves the list with whatever was added so far, often nothing.
		/// </summary>
		private void AppToolBar_OnToolBarButtonMenuExpandingEvent(object sender, ToolBarButtonMenuEventArgs tbbc)
		{
			ToolBarButtonCommand tc;

			// Both panels are saved, when present, on every expansion of any button, including the
			// MenuItem case, before the server is queried below.
			if(udajeZakazka != null)
			{
				udajeZakazka.SaveUdaje(true);
			}
			if (udajeUtvar !=null)
			{
				udajeUtvar.SaveUdaje(false,true);
			}

			switch (tbbc.Button)
			{
					
				case ToolBarButton.New: 

					// If either panel is on a record flagged by _boolJeFiktivni or
					// _boolJeFiktivniVar, the New list stays empty.
					if((udajeUtvar != null && udajeUtvar._boolJeFiktivni) || (udajeZakazka != null && udajeZakazka._boolJeFiktivniVar))
					{
						return;
					}

					TreeNode tn = stromUtvary1.treeUtvary.SelectedNode;
					// Without a selected tree node there is nothing to create under, so the list
					// stays empty.
					if(tn == null) 
					{
						return;
					}
					NODEDATA nd = tn.Tag as NODEDATA;
								
					// Node types other than the three handled add no commands, and the New list is
					// then empty.
					switch(nd.TypDatUzlu)
					{
						case TYP_UZLU.TypUtvaru:

							ITypUtvaru[] data = null;
							AspeServer.Interface.ITypUtvaru data2 = null;
							int typ = 0;
							// urOV is the iUroven of the last entry in the returned array, so it
							// depends on the order the server returns; an empty array would make
							// data[-1] throw.
							data = GlobalObj.modulAspeI.VratVsechnyTypyUtvaru();
							int urOV = data[data.GetUpperBound(0)].iUroven;
							// typ is the level of the selected division, opened by its kod.
							typ = GlobalObj.modulAspeI.OtevriUtvar(nd.kod).VratUroven();//typ utvaru ktry ma dalsi do ktereho se pridava dalsi
							// Each division type on the next level yields a PodTyp command, and
							// each type on the same level yields a StejnyTyp command unless that
							// level is 1. Example: with types on levels 1, 2 and 3 and a selected
							// level-2 division, the level-3 type adds a PodTyp entry and the
							// level-2 type adds a StejnyTyp entry; for a level-1 division only the
							// level-2 types appear.
							for(int i = 0; i < data.GetLength(0); i++)
							{
								data2 = data[i];
								if(typ+1 == data2.iUroven)
								{
									tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strNewDivisionOfType") + data2.VratNazev().Trim(), new ParamZalozit(EnumZalozit.PodTyp, Zakladani_Typ_Varianta.Zakladni)));
									tc.Enabled = GlobalObj.PravoZapisu;
								}
								if(typ == data2.iUroven && typ != 1)
								{
									tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strNewDivisionOfType") + data2.VratNazev().Trim(), new ParamZalozit(EnumZalozit.StejnyTyp, Zakladani_Typ_Varianta.Zakladni)));
									tc.Enabled = GlobalObj.PravoZapisu;
								}

							}
							// Only a division on level urOV also gets the strCreateBuilding
							// command with its five variant sub-commands, created as PodTyp.
							if (typ == urOV)
							{
								tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strCreateBuilding"), new ParamZalozit(EnumZalozit.PodTyp, Zakladani_Typ_Varianta.Zakladni)));
								tc.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strBudget_DirectPrices"), new ParamZalozit(EnumZalozit.PodTyp, Zakladani_Typ_Varianta.RozpoctovaPrimeCeny)));
								tc.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strBudget_calculation"), new ParamZalozit(EnumZalozit.PodTyp, Zakladani_Typ_Varianta.RozpoctovaKalkulovaneCeny)));
								tc.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strPriprava"), new ParamZalozit(EnumZalozit.PodTyp, Zakladani_Typ_Varianta.RozpoctovaKalkulovaneCenySHgm)));
								tc.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strPP_building"), new ParamZalozit(EnumZalozit.PodTyp, Zakladani_Typ_Varianta.Zakladni)));
								tc.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strPP_ObjectComposition"), new ParamZalozit(EnumZalozit.PodTyp, Zakladani_Typ_Varianta.Objektova)));
								// The whole building command is disabled unless the current user's
								// role contains ZAK_new in the mode read from the "rezim" app
								// setting; with the role, PravoZapisu decides.
								if ((SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_new", ConfigurationSettings.AppSettings["rezim"]) == true)
								{
									tc.Enabled = GlobalObj.PravoZapisu;
								}
								else
								{
									tc.Enabled = false;
								}
							}
							
							break;
						// On a building node, strCreateBuilding creates a sibling building
						// (StejnyTyp), and strCreateOption creates a variant beneath it (PodTyp);
						// both carry the same five Zakladani_Typ_Varianta sub-commands.
						case TYP_UZLU.TypStavby:
							
							tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strCreateBuilding"),new ParamZalozit(EnumZalozit.StejnyTyp,Zakladani_Typ_Varianta.Zakladni)));
							tc.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strBudget_DirectPrices"),new ParamZalozit(EnumZalozit.StejnyTyp,Zakladani_Typ_Varianta.RozpoctovaPrimeCeny)));
							tc.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strBudget_calculation"),new ParamZalozit(EnumZalozit.StejnyTyp,Zakladani_Typ_Varianta.RozpoctovaKalkulovaneCeny)));
							tc.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strPriprava"),new ParamZalozit(EnumZalozit.StejnyTyp,Zakladani_Typ_Varianta.RozpoctovaKalkulovaneCenySHgm)));
							tc.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strPP_building"),new ParamZalozit(EnumZalozit.StejnyTyp,Zakladani_Typ_Varianta.Zakladni)));
							tc.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strPP_ObjectComposition"),new ParamZalozit(EnumZalozit.StejnyTyp,Zakladani_Typ_Varianta.Objektova)));
								if((SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_new", ConfigurationSettings.AppSettings["rezim"]) == true)
								{
									tc.Enabled = GlobalObj.PravoZapisu;
								}
								else
								{
									tc.Enabled = false;
								}
								
							tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strCreateOption"),new ParamZalozit(EnumZalozit.PodTyp,Zakladani_Typ_Varianta.Zakladni)));
							tc.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strBudget_DirectPrices"),new ParamZalozit(EnumZalozit.PodTyp,Zakladani_Typ_Varianta.RozpoctovaPrimeCeny)));
							tc.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strBudget_calculation"),new ParamZalozit(EnumZalozit.PodTyp,Zakladani_Typ_Varianta.RozpoctovaKalkulovaneCeny)));
							tc.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strPriprava"),new ParamZalozit(EnumZalozit.PodTyp,Zakladani_Typ_Varianta.RozpoctovaKalkulovaneCenySHgm)));
							tc.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strPP_building"), new ParamZalozit(EnumZalozit.PodTyp, Zakladani_Typ_Varianta.Zakladni)));
							tc.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strPP_ObjectComposition"),new ParamZalozit(EnumZalozit.PodTyp,Zakladani_Typ_Varianta.Objektova)));
								// The variant opened with the building node's kod must not be
								// Archivovana, and the user needs the ZAK_VAR_new role; otherwise
								// the strCreateOption command is disabled.
								if(GlobalObj.modulAspeI.OtevriVariantu(nd.kod).TypStav != AspeSdilene.Enums.Zakazky_VAR_typ_stav.Archivovana && (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_VAR_new", ConfigurationSettings.AppSettings["rezim"]) == true)
								{
									tc.Enabled = GlobalObj.PravoZapisu;
								}
								else
								{
									tc.Enabled = false;
								}

							break;
						// On a variant node, strCreateOption creates a sibling variant
						// (StejnyTyp).
						case TYP_UZLU.TypVarianty:

							tbbc.AddCommand(tc = new ToolBarButtonCommand(StringResource.GetString("strCreateOption"),new ParamZalozit(EnumZalozit.StejnyTyp,Zakladani_Typ_Varianta.Zakladni)));
							tc.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strBudget_DirectPrices"),new ParamZalozit(EnumZalozit.StejnyTyp,Zakladani_Typ_Varianta.RozpoctovaPrimeCeny)));
							tc.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strBudget_calculation"),new ParamZalozit(EnumZalozit.StejnyTyp,Zakladani_Typ_Varianta.RozpoctovaKalkulovaneCeny)));
							tc.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strPriprava"),new ParamZalozit(EnumZalozit.StejnyTyp,Zakladani_Typ_Varianta.RozpoctovaKalkulovaneCenySHgm)));
							tc.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strPP_building"), new ParamZalozit(EnumZalozit.StejnyTyp, Zakladani_Typ_Varianta.Zakladni)));
							tc.AddSubCommand(new ToolBarButtonCommand(StringResource.GetString("strPP_ObjectComposition"), new ParamZalozit(EnumZalozit.StejnyTyp, Zakladani_Typ_Varianta.Objektova)));
							IVarianta va = GlobalObj.modulAspeI.OtevriVariantu(nd.kod);
							// A variant in the Stara or Zrusena state disables the command
							// regardless of role; otherwise the ZAK_VAR_new role and then
							// PravoZapisu decide.
							if((va.TypStav != Zakazky_VAR_typ_stav.Stara ) && (va.TypStav != Zakazky_VAR_typ_stav.Zrusena))
							{
								if((SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_VAR_new", ConfigurationSettings.AppSettings["rezim"]) == true)
								{
									tc.Enabled = GlobalObj.PravoZapisu;
								}
								else
								{
									tc.Enabled = false;
								}
							}
							else
							{
								tc.Enabled = false;
							}



							break;
					}

					break;
				// For the Menu button, the sender decides which list is built, and one MenuCache
				// for the selected node is passed to every added item.
				case ToolBarButton.Menu:

					TreeNode tn2 = stromUtvary1.treeUtvary.SelectedNode;
					if(tn2 == null) 
					{
						return;
					}
					// Tag is expected to hold the NODEDATA of the node, and nd2 is used for the
					// MenuCache and the node-type switch below.
					NODEDATA nd2 = tn2.Tag as NODEDATA;
					MenuCache menuCache = new MenuCache(nd2, this);

					// The import menu has no return here; the check further down excludes this
					// same sender, so control reaches the break with only these items added.
					if (sender is C1CommandMenu && (sender as C1CommandMenu).Equals(c1CommandMenu_ImpOst)) 
					{
						pridejMenu(tbbc, StringResource.GetString("strASPE9Import"), SeznamAkci.HromadneAkce_ImportV8, menuCache);
						pridejMenu(tbbc, StringResource.GetString("strASPE9XC4"), SeznamAkci.HromadneAkce_ImportV8_bezKalkProXC4, menuCache);
						pridejMenu(tbbc, StringResource.GetString("strImportTELDAREL"), SeznamAkci.HromadneAkce_ImportV8_bezKalkTELDAREL, menuCache);
						pridejMenu(tbbc, StringResource.GetString("strOstatni"), SeznamAkci.HromadneAkce_ImportV8_bezKalk, menuCache);
						pridejMenu(tbbc, StringResource.GetString("strXDC"), SeznamAkci.HromadneAkce_ImportXDC, menuCache);
						pridejMenu(tbbc, StringResource.GetString("strUNIXML"), SeznamAkci.ImportUNIXML, menuCache);
						pridejMenu(tbbc, StringResource.GetString("strAspe7Import"), SeznamAkci.HromadneAkce_ImportV72, menuCache);
						pridejMenu(tbbc, StringResource.GetString("strAspe7C4"), SeznamAkci.HromadneAkce_ImportV72, menuCache);
						pridejMenu(tbbc, StringResource.GetString("strImportZExcelu"), SeznamAkci.HromadneAkce_ImportExcel, menuCache);
						pridejMenu(tbbc, StringResource.GetString("strImportZExceluRozpracovany"), SeznamAkci.HromadneAkce_ImportExcelRozpracovany, menuCache);
						pridejMenu(tbbc, StringResource.GetString("strImportSELDARO20"), SeznamAkci.ImportSELDARO20, menuCache);
						pridejMenu(tbbc, StringResource.GetString("strImportZXLSRozpad"), SeznamAkci.HromadneAkce_ImportXLSRozpad, menuCache);
						pridejMenu(tbbc, StringResource.GetString("strImportClenskychMn"), SeznamAkci.Import_Clenskych_Mn, menuCache);
						pridejMenu(tbbc, StringResource.GetString("strImportVarianty"), SeznamAkci.HromadneAkce_ImportVar8, menuCache);
					}

					// The filter items start enabled and carry their check marks from the
					// MozneChecked, ProvadeneChecked, DokonceneChecked, NeziskaneChecked and
					// FSvlastniChecked members.
					if(sender is C1CommandMenu && (sender as C1CommandMenu).Equals(c1CommandMenu_Filter))
					{
						pridejMenu(tbbc, StringResource.GetString("strFazeMoznaFiltr"), SeznamAkci.FiltrStaveb_mozna, menuCache,true, MozneChecked);
						pridejMenu(tbbc, StringResource.GetString("strFazeProvadenaFiltr"), SeznamAkci.FiltrStaveb_provadena, menuCache, true, ProvadeneChecked);
						pridejMenu(tbbc, StringResource.GetString("strFazeDokoncenaFiltr"), SeznamAkci.FiltrStaveb_dokoncena, menuCache, true, DokonceneChecked);
						pridejMenu(tbbc, StringResource.GetString("strFazeNeziskanaFiltr"), SeznamAkci.FiltrStaveb_neziskana, menuCache, true, NeziskaneChecked);
						pridejMenu(tbbc, StringResource.GetString("strVlastniFiltr"), SeznamAkci.FiltrStaveb_vlastni, menuCache, true, FSvlastniChecked);
						// The "---" entry is added with its delimiter flag set and carries the
						// FiltrStaveb action, so muzuPridatMenu and vratEnableMenuButtonu still
						// decide whether and how it shows.
						pridejMenu(tbbc, "---",  SeznamAkci.FiltrStaveb, menuCache, true, false,true );
						pridejMenu(tbbc, StringResource.GetString("strNastaveniFiltr"), SeznamAkci.FiltrStaveb, menuCache, true);
						return;
					}
					// The codebook-check menu lists the two check actions, which start enabled,
					// and the two merge actions, which start disabled unless vratEnableMenuButtonu
					// enables them.
					if(sender is C1CommandMenu && (sender as C1CommandMenu).Equals(c1CommandMenuKontrCiselnik))
					{
						pridejMenu(tbbc, StringResource.GetString("strKontrolaKV"), SeznamAkci.KontrolaKV, menuCache,true);
						pridejMenu(tbbc, StringResource.GetString("strKontrolaTypuZatrideni"), SeznamAkci.KontrolaTypuZatrideni, menuCache,true);
						pridejMenu(tbbc, StringResource.GetString("strSlouceniDuplMerneJ"), SeznamAkci.SloucDuplZazmMJ, menuCache);
						pridejMenu(tbbc, StringResource.GetString("strSlouceniDuplPartneri"), SeznamAkci.SlouceniDuplZaznPartneri, menuCache);
						return;
					}

					// Any other sender, including one that is not a C1CommandMenu, gets the
					// general action list.
					if (!(sender is C1CommandMenu) || !(sender as C1CommandMenu).Equals(c1CommandMenu_ImpOst))
					{
						AspeClient.Tools.ToolBarButtonCommand hromadneAkce = null;
						// The strGroupActions parent is added with UserData 0 even when
						// muzuPridatMenu rejects every sub-item.
						tbbc.AddCommand(hromadneAkce = new AspeClient.Tools.ToolBarButtonCommand(StringResource.GetString("strGroupActions"), 0));
						pridejSubMenu(hromadneAkce, StringResource.GetString("strASPE9Import"), SeznamAkci.HromadneAkce_ImportV8, menuCache);
						pridejSubMenu(hromadneAkce, StringResource.GetString("strASPE9XC4"), SeznamAkci.HromadneAkce_ImportV8_bezKalkProXC4, menuCache);
						pridejSubMenu(hromadneAkce, StringResource.GetString("strImportTELDAREL"), SeznamAkci.HromadneAkce_ImportV8_bezKalkTELDAREL, menuCache);
						pridejSubMenu(hromadneAkce, StringResource.GetString("strOstatni"), SeznamAkci.HromadneAkce_ImportV8_bezKalk, menuCache);
						pridejSubMenu(hromadneAkce, StringResource.GetString("strXDC"), SeznamAkci.HromadneAkce_ImportXDC, menuCache);
						pridejSubMenu(hromadneAkce, StringResource.GetString("strUNIXML"), SeznamAkci.ImportUNIXML, menuCache);
						pridejSubMenu(hromadneAkce, StringResource.GetString("strAspe7Import"), SeznamAkci.HromadneAkce_ImportV72, menuCache);
						pridejSubMenu(hromadneAkce, StringResource.GetString("strAspe7C4"), SeznamAkci.HromadneAkce_ImportV72, menuCache);
						pridejSubMenu(hromadneAkce, StringResource.GetString("strImportZExcelu"), SeznamAkci.HromadneAkce_ImportExcel, menuCache);
						pridejSubMenu(hromadneAkce, StringResource.GetString("strImportZExceluRozpracovany"), SeznamAkci.HromadneAkce_ImportExcelRozpracovany, menuCache);
						pridejSubMenu(hromadneAkce, StringResource.GetString("strImportZXLSRozpad"), SeznamAkci.HromadneAkce_ImportXLSRozpad, menuCache);
						pridejSubMenu(hromadneAkce, StringResource.GetString("strImportSELDARO20"), SeznamAkci.ImportSELDARO20, menuCache);

						pridejSubMenu(hromadneAkce, StringResource.GetString("strExportVarianty"), SeznamAkci.HromadneAkce_ExportVar8, menuCache);
						pridejSubMenu(hromadneAkce, StringResource.GetString("strExportVariantyProSELDARO"), SeznamAkci.ExportVarSELDARO, menuCache);
						pridejSubMenu(hromadneAkce, StringResource.GetString("strExportSELDARO20"), SeznamAkci.ExportSELDARO20, menuCache);

						pridejSubMenu(hromadneAkce, StringResource.GetString("strImportClenskychMn"), SeznamAkci.Import_Clenskych_Mn, menuCache);
						pridejSubMenu(hromadneAkce, StringResource.GetString("strImportVarianty"), SeznamAkci.HromadneAkce_ImportVar8, menuCache);

						// These five export entries use fixed texts instead of StringResource
						// keys.
						pridejSubMenu(hromadneAkce, "Prehled staveb", SeznamAkci.ExportExcelPrehledStaveb, menuCache);
						pridejSubMenu(hromadneAkce, "Plán prípravy stavieb", SeznamAkci.ExportExcelFinancniPlan, menuCache);
						pridejSubMenu(hromadneAkce, "Vecný investičný plán TELDAREL na rok", SeznamAkci.ExportExcelVecnyInvesticnyPlan, menuCache);
						pridejSubMenu(hromadneAkce, "Dlouhodobý plán výdavkov", SeznamAkci.ExportExcelDlouhodobyPlan, menuCache);
						pridejSubMenu(hromadneAkce, "Fakturačné plnenie inv. plánu", SeznamAkci.ExportExcelFaktPlneniInvPlanu, menuCache);

						pridejMenu(tbbc, StringResource.GetString("strKarat"), SeznamAkci.Karat, menuCache);
						pridejMenu(tbbc, StringResource.GetString("strHelios"), SeznamAkci.Helios, menuCache);

						// The node type picks the extra top-level actions; TypUtvaru adds none but
						// continues.
						switch (nd2.TypDatUzlu)
						{
							case TYP_UZLU.TypVarianty:
								pridejMenu(tbbc, StringResource.GetString("strSetThisOptionAsBASIC"), SeznamAkci.NastavitVariantuJakoZakladni, menuCache);
								pridejMenu(tbbc, StringResource.GetString("strTransferOptionToHGM"), SeznamAkci.PrevestNaHarmonogramovou, menuCache);
								pridejMenu(tbbc, StringResource.GetString("strZmenaTypuCenyStavby"), SeznamAkci.PrevodTypuCenyVar, menuCache);
								pridejMenu(tbbc, StringResource.GetString("strZmenaFazeStavby"), SeznamAkci.ZmenaFazeStavby, menuCache);
								pridejMenu(tbbc, StringResource.GetString("strDodVarianty"), SeznamAkci.VytvoreniDodVariant, menuCache);
								break;
							case TYP_UZLU.TypUtvaru:
								break;
							case TYP_UZLU.TypStavby:
								pridejMenu(tbbc, StringResource.GetString("strTransferOptionToHGM"), SeznamAkci.PrevestNaHarmonogramovou, menuCache);
								pridejMenu(tbbc, StringResource.GetString("strPricesRevaluation"), SeznamAkci.PrepocetCen, menuCache);
								pridejMenu(tbbc, StringResource.GetString("strZmenaTypuCenyStavby"), SeznamAkci.PrevodTypuCenyVar, menuCache);
								pridejMenu(tbbc, StringResource.GetString("strZmenaFazeStavby"), SeznamAkci.ZmenaFazeStavby, menuCache);
								pridejMenu(tbbc, StringResource.GetString("strDodVarianty"), SeznamAkci.VytvoreniDodVariant, menuCache);
								pridejMenu(tbbc, StringResource.GetString("strNaklVar"), SeznamAkci.VytvoreniNaklVariant, menuCache);
								break;
							default:
								// For any other node type the list ends after the Karat and Helios
								// entries, without the codebook maintenance, archive, filter and
								// flag-dependent entries that follow.
								return;
						}

						AspeClient.Tools.ToolBarButtonCommand hromadneudrzbaciselniku = null;
						// The codebook maintenance submenu repeats the entries of the
						// c1CommandMenuKontrCiselnik list under one parent command.
						tbbc.AddCommand(hromadneudrzbaciselniku = new AspeClient.Tools.ToolBarButtonCommand(StringResource.GetString("strKontrolaUdrzbaCis"), 0));
						pridejSubMenu(hromadneudrzbaciselniku, StringResource.GetString("strKontrolaKV"), SeznamAkci.KontrolaKV, menuCache, true);
						pridejSubMenu(hromadneudrzbaciselniku, StringResource.GetString("strKontrolaTypuZatrideni"), SeznamAkci.KontrolaTypuZatrideni, menuCache, true);
						pridejSubMenu(hromadneudrzbaciselniku, StringResource.GetString("strSlouceniDuplMerneJ"), SeznamAkci.SloucDuplZazmMJ, menuCache);
						pridejSubMenu(hromadneudrzbaciselniku, StringResource.GetString("strSlouceniDuplPartneri"), SeznamAkci.SlouceniDuplZaznPartneri, menuCache);
						pridejMenu(tbbc, StringResource.GetString("strKopieStavebDoArchivu"), SeznamAkci.KopieStavebDoArchivu, menuCache);
                        // The global parameters are fetched from the server on every expansion of
                        // this menu.
                        DataSet gp = SdileneObjekty.ModulASPESpravce.VratGParam();
                        bool sdfi = false;
                        // velnevio is read from the first row of the first table of the global
                        // parameters; a NULL value counts as false, and a missing row would throw.
                        if (gp.Tables[0].Rows[0]["velnevio"] != DBNull.Value)
                        {
                            sdfi = (bool)gp.Tables[0].Rows[0]["velnevio"];
                        }
                        // Sending constructions for checking is offered in the TORLADOR mode only
                        // when velnevio is off, and always in the SELDARO mode.
                        if ((SdileneObjekty.ModulASPESpravce.TORLADOR && !sdfi) || SdileneObjekty.ModulASPESpravce.SELDARO)
                        {
							pridejMenu(tbbc, StringResource.GetString("strKopieStavebDoArchivu1"), SeznamAkci.OdeslaniStavebKeKontrole, menuCache);	
						}								
						pridejMenu(tbbc, StringResource.GetString("strFiltrStaveb"), SeznamAkci.FiltrStaveb, menuCache, true);
						pridejMenu(tbbc, StringResource.GetString("strAspeOnlineHGM"), SeznamAkci.ZobrazLWCHarmonogram, menuCache, true);
						// Both VELNEVIO entries depend on velnevio; the backup entry also needs a
						// non-NULL kontrolni_db value in the same row.
						if (sdfi)
						{ // VELNEVIO
							pridejMenu(tbbc, "Zařazení akcí do ISPROFOND", SeznamAkci.VELNEVIO_UtvarZarazeniStaveb, menuCache, true);
                            if (gp.Tables[0].Rows[0]["kontrolni_db"] != DBNull.Value)
                            {
                                // The initial enabled state comes from the ASPE_backup_kdb role,
                                // and vratEnableMenuButtonu can still override it.
                                pridejMenu(tbbc, "Zálohovat kontrolní databázi", SeznamAkci.VELNEVIO_Zalohovat_kontrolni_db, menuCache, (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ASPE_backup_kdb", ConfigurationSettings.AppSettings["rezim"]));
                            }
						}
						// The IBR entry is offered only when the IBR flag of ModulASPESpravce is
						// set, and it starts enabled.
						if(SdileneObjekty.ModulASPESpravce.IBR)
						{ //IBR
							pridejMenu(tbbc, StringResource.GetString("strIBRSKP"), SeznamAkci.IBR_SKP, menuCache, true);
						}

					}

					break;
				// For MenuItem, each command link of c1CmdMenu is copied into the list, and the
				// method returns.
				case ToolBarButton.MenuItem:
					
					ToolBarButtonCommand tbb = new ToolBarButtonCommand();
					foreach(C1CommandLink cmdLink in (ArrayList)c1CmdMenu.CommandLinks)
					{
						// The new item gets the link's text and the command's UserData. Tag keeps
						// the source C1Command, and Checked mirrors it; each copy is enabled.
						ToolBarButtonCommand tbbc1 = new ToolBarButtonCommand(cmdLink.Text, cmdLink.Command.UserData);
						tbbc1.Enabled = true;
						tbbc1.Tag = cmdLink.Command;
						tbbc1.Checked = cmdLink.Command.Checked;
						tbbc.AddCommand(tbbc1);

					}
					
					return;
			}
		}
		/// <summary>
		/// Adds a submenu item that starts disabled unless vratEnableMenuButtonu says otherwise.
		/// </summary>
		private void pridejSubMenu(ToolBarButtonCommand tc, string text, SeznamAkci akce, MenuCache cache) 
		{
			pridejSubMenu(tc, text, akce, cache, false);
		}
		/// <summary>
		/// Adds the item under tc only when muzuPridatMenu allows the action for the cached node,
		/// storing the action as its int value. initEnable is the starting state, and a non-null
		/// result of vratEnableMenuButtonu replaces it, so a null result keeps initEnable.
		/// </summary>
		private void pridejSubMenu(ToolBarButtonCommand tc, string text, SeznamAkci akce, MenuCache cache, bool initEnable) 
		{
			if(muzuPridatMenu(akce, cache))
			{
				ToolBarButtonCommand tmpTbcmd = new ToolBarButtonCommand(text, (int) akce);
				tmpTbcmd.Enabled = initEnable;
				tc.AddSubCommand(tmpTbcmd);
				bool? menuEnabled = vratEnableMenuButtonu(akce, cache);
				if(menuEnabled.HasValue)
				{
					tmpTbcmd.Enabled = (bool) menuEnabled;
				}
			}
		}

		/// <summary>
		/// Top-level item with initEnable, isChecked and delimiter all false.
		/// </summary>
		private void pridejMenu(ToolBarButtonMenuEventArgs tbbc, string text, SeznamAkci akce, MenuCache cache) 
		{
			pridejMenu(tbbc, text, akce, cache, false);
		}

		/// <summary>
		/// Top-level item that is not checked and is not a delimiter.
		/// </summary>
		private void pridejMenu(ToolBarButtonMenuEventArgs tbbc, string text, SeznamAkci akce, MenuCache cache, bool initEnable) 
		{
			pridejMenu(tbbc, text, akce, cache, initEnable, false);
		}

		/// <summary>
		/// Top-level item that is not a delimiter.
		/// </summary>
		private void pridejMenu(ToolBarButtonMenuEventArgs tbbc, string text, SeznamAkci akce, MenuCache cache, bool initEnable, bool isChecked) 
		{
			pridejMenu(tbbc, text, akce, cache, initEnable, isChecked, false);
		}

		/// <summary>
		/// Same rule as pridejSubMenu, but the item is appended straight to tbbc and also carries
		/// the Checked and Delimiter flags; only Enabled can be changed afterwards, by a non-null
		/// vratEnableMenuButtonu result.
		/// </summary>
		private void pridejMenu(ToolBarButtonMenuEventArgs tbbc, string text, SeznamAkci akce, MenuCache cache, bool initEnable, bool isChecked, bool delimiter)
		{
			if(muzuPridatMenu(akce, cache))
			{
				ToolBarButtonCommand tc = new ToolBarButtonCommand(text, (int) akce);
				tc.Checked = isChecked;
				tc.Enabled = initEnable;
				tc.Delimiter = delimiter;
				tbbc.AddCommand(tc);
				bool? menuEnabled = vratEnableMenuButtonu(akce, cache);
				if(menuEnabled.HasValue)
				{
					tc.Enabled = (bool) menuEnabled;
				}
			}
		}

	}
}
