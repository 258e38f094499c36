/*
 * Hosts the workflow module inside its host window: an administration tab (spravaWF) and a
 * processing tab (zpracovaniWF) share the window's main toolbar, and each button click or dropdown
 * opening is routed to whichever tab is selected. When the control is loaded, StartModul wires the
 * window and toolbar events, initialises workflow communication and configures the toolbar. When
 * the window closes, StopModul undoes that work and releases the module licence and DataHolder.
 * DataHolder is state shared with the child views: its RefDokItem is the instance or running task
 * that referenced documents and dropped DMS documents attach to, and its Selection drives the
 * schema menu items. Dropdown menus are rebuilt each time they open, so their enabled flags
 * reflect the tab and selection at that moment.
 */
using AspeClient.modulWorkflow.BussinesObjekty;
using AspeClient.modulWorkflow.PomocneEnumy;
using AspeClient.modulWorkflow.Komponenty.Windows;
using AspeClient.modulWorkflow.Resources;
using QuareNia.Tools;
using AspeServer.Interface;
using AspeServer.Interface.SharedDTO;
using AspeClient.Tools;
using AspeClient.modulWorkflow.Komponenty.Schema;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using WpfAspeControls;
using AspeClient.modulDMS;
using Aldemex.Dms.Shared.DataTransferObjects;
using System.Collections.Generic;
using System.Linq;

namespace AspeClient.modulWorkflow
{
	/// <summary>
	/// Interaction logic for modulWorkflowControl.xaml
	/// </summary>
	public partial class modulWorkflowControl : UserControl
	{
		#region Konstanty
		/// <summary>
		/// Window width constant; the constructor uses the literal 900 for MinWidth rather than
		/// this name.
		/// </summary>
		const int sirkaOkna = 900;
		/// <summary>
		/// Hardware-key module code for this module; every licence call below casts or passes this
		/// value.
		/// </summary>
		const int kodLicence = 21;
		#endregion

		#region promene

		/// <summary>
		/// Backing field of HlavniWindow; set through the property so the window also receives this
		/// control.
		/// </summary>
		AspeWindow _hlavniWindow;

        /// <summary>
        /// Drag source list and the dragged item, filled by setZdrojeProDragDropDokumentu and read
        /// when a document is dropped; lbiDokument is taken from the list's Tag.
        /// </summary>
        ListBox lbDokumenty = null;
        ListBoxItem lbiDokument;
        #endregion

		#region konstruktory a properties

		/// <summary>
		/// Hlavní okno obsahující ovládací prvek.
		/// </summary>
		public AspeWindow HlavniWindow
		{
			get { return _hlavniWindow; }
			set
			{
				// Setování hlavního okna
				_hlavniWindow = value;
				// A null window is stored without calling nastavDruhyRadek, so clearing the
				// property needs no window.
				if (_hlavniWindow != null)
				{
					// Hands this control to the window's nastavDruhyRadek each time a non-null
					// window is assigned.
					_hlavniWindow.nastavDruhyRadek(this);
				}
			}
		}

        /// <summary>
        /// Maps the current user's role names to a module role: having both "WF" and "WF_sprava"
        /// gives SpravaZpracovani, "WF" alone gives Zpracovani, anything else gives None.
        /// </summary>
        public static Role PravaUzivatele
        {
            get
            {
                // In the designer there is no logged-in user, so the role is None without asking
                // the security service.
                if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                {
                    // Without the administration module there is no role source, so the user gets
                    // no rights.
                    if (SdileneObjekty.ModulASPESpravce == null)
                    {
                        return Role.None;
                    }

                    string[] pole = (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivatele;

                    // The combined check must come first; a user with both roles would otherwise
                    // match the plain "WF" branch and be limited to processing.
                    if (pole.Contains("WF") && pole.Contains("WF_sprava"))
                    {
                        return Role.SpravaZpracovani;
                    }
                    else if (pole.Contains("WF"))
                    {
                        return Role.Zpracovani;
                    }
                }
                return Role.None;
            }
        }

        /// <summary>
        /// The window must be non-null because its properties are set right after assignment; the
        /// module itself starts later, from the Loaded handler.
        /// </summary>
        public modulWorkflowControl(AspeWindow window)
        {
            InitializeComponent();
            HlavniWindow = window;
            HlavniWindow.Title = "Workflow";
            HlavniWindow.MinWidth = 900;
            // Assigns Height and MinHeight together, so the window opens at half the primary
            // screen height and cannot be made smaller.
            HlavniWindow.MinHeight = HlavniWindow.Height = SystemParameters.PrimaryScreenHeight / 2;
            HlavniWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            // Starting is deferred to Loaded so the tabs and the window's toolbar exist before
            // handlers are attached to them.
            this.Loaded += new RoutedEventHandler(ModulWorkflowControl_Loaded);

            // Gives both child views a reference back to this control.
            spravaWF.Hlavni = this;
            zpracovaniWF.Hlavni = this;
        }

		#endregion

		#region metody

		#region Interface IModulyALDEMEX

        /// <summary>
        /// Startup sequence; the param argument is not read, and the method returns true on every
        /// path that completes.
        /// </summary>
        public bool StartModul(object param)
        {

            Cursor = Cursors.Wait;

            // Runs before nastaveniToolbaru, so it wires only the toolbar's existing buttons; the
            // local buttons added later wire their own handlers in addLocalToolBarButton, and
            // adding them first would subscribe them twice.
            RegistraceHandleru();

            KomunikacniKontejner.InicializujModulWF();

            nastaveniToolbaru();
            IsWindowShowed = true;

            Cursor = Cursors.Arrow;

            return true;

        }
       
        /// <summary>
        /// Shutdown counterpart of StartModul, called from the window's Closed handler.
        /// </summary>
        public void StopModul()
        {
            // Only the Closed subscription is removed here; the Closing and toolbar subscriptions
            // made in RegistraceHandleru stay attached.
            UnRegistraceHandleru();
            OdhlaseniLicenceModulu();
            SdileneObjekty.ModulASPESpravce.UvolniModulWF();
            IsWindowShowed = false;

            // Releases the shared DataHolder state used by the child views, so it comes last,
            // after the module is released.
            DataHolder.Dispose();
        }

        #endregion

        #region Licence
        /// <summary>
        /// True when the hardware key reports at least one licence for this module's code; a count
        /// of 0 or less gives false.
        /// </summary>
        public static bool Licensed()
        {
            if (HWKlice.NactiPocetLicenciModulu(kodLicence) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Claims one licence for this module on the hardware key and returns whether that
        /// succeeded.
        /// </summary>
        public static bool PrihlaseniLicenceModulu()
        {
            return HWKlice.PrihlasLicenciModulu((AspeSdilene.Enums.ModulyHWKlice)kodLicence);
        }

        /// <summary>
        /// Releases the licence claimed by PrihlaseniLicenceModulu; StopModul calls it on every
        /// close.
        /// </summary>
        public static void OdhlaseniLicenceModulu()
        {
            HWKlice.OdhlasLicenciModulu((AspeSdilene.Enums.ModulyHWKlice)kodLicence);
        }
        #endregion


        #region ostatní metody

        /// <summary>
		/// Registruje handlery.
		/// </summary>
		private void RegistraceHandleru()
		{
			// Both handlers belong to the window's lifetime: Closing can veto the close and Closed
			// shuts the module down.
			HlavniWindow.Closed += new EventHandler(ModulWorkflowWindow_Closed);
			HlavniWindow.Closing += new CancelEventHandler(HlavniWindow_Closing);


			// Attaches the shared click and menu-opening handlers to every toolbar item, so one
			// dispatcher serves all buttons.
			foreach (object tb in HlavniWindow.MainToolBar.Items)
			{
				// Split buttons are wired directly; every other item is cast to
				// ToolBarDropDownButtonn.
				if (tb is ToolBarSplitButton)
				{
					(tb as ToolBarSplitButton).Click += AppToolBar_OnToolBarButtonClickedEvent;
					(tb as ToolBarSplitButton).Opened += AppToolBar_OnToolBarButtonMenuExpandingEvent;
				}
				else
				{
					(tb as ToolBarDropDownButtonn).Click += AppToolBar_OnToolBarButtonClickedEvent;
					(tb as ToolBarDropDownButtonn).Opened += AppToolBar_OnToolBarButtonMenuExpandingEvent;
				}
			}


		}

        /// <summary>
		/// Odstraní handlery.
		/// </summary>
		private void UnRegistraceHandleru()
		{
			// A new delegate with the same target and method removes the earlier subscription,
			// because delegate equality compares target and method.
			HlavniWindow.Closed -= new EventHandler(ModulWorkflowWindow_Closed);
		}

        /// <summary>
        /// Dispatches a toolbar click by the clicked button's key, sending tab-dependent actions to
        /// whichever of the two views is selected.
        /// </summary>
        private void AppToolBar_OnToolBarButtonClickedEvent(object sender, RoutedEventArgs tbbc)
        {
            switch ((tbbc.Source as IToolBarButton).ButtonKey)
            {
                case ToolBarButtonKeys.REFRESH: // aktualizovat

                    // Refresh works only on the administration tab and only when a detail is open;
                    // on the processing tab it does nothing.
                    if (tabSprava.IsSelected && spravaWF.Detail != null)
                    {
                       spravaWF.PrenactiDetail();
                    }
                    break;

                case ToolBarButtonKeys.LIST: // seznam

                    // On the administration tab this reloads the template list; otherwise it
                    // reloads the processing list.
                    if (tabSprava.IsSelected)
                    {
                       spravaWF.setSeznamSablon();
                    }
                    else
                    {
                      zpracovaniWF.PrenactiSeznam();
                    }
                    break;

                // SPRAVA
                case ToolBarButtonKeys.ADD: // Novy detail

                    // Creating and deleting exist only in administration, so clicks from the
                    // processing tab are ignored.
                    if (tabSprava.IsSelected)
                    {
                       spravaWF.VytvorNovyDetail();
                    }
                    break;

                case ToolBarButtonKeys.DELETE:

                    if (tabSprava.IsSelected)
                    {
                        spravaWF.SmazWF();
                    }
                    break;


                // The four navigation keys all follow the same rule: the selected tab decides
                // which view moves its selection.
                case ToolBarButtonKeys.FIRST:

                    if (tabSprava.IsSelected)
                    {
                        spravaWF.VyberPrvni();
                    }
                    else
                    {
                        zpracovaniWF.VyberPrvni();
                    }
                    break;

                case ToolBarButtonKeys.LAST:

                    if (tabSprava.IsSelected)
                    {
                        spravaWF.VyberPosledni();
                    }
                    else
                    {
                        zpracovaniWF.VyberPosledni();
                    }
                    break;

                case ToolBarButtonKeys.NEXT:

                    if (tabSprava.IsSelected)
                    {
                        spravaWF.VyberDalsi();
                    }
                    else
                    {
                        zpracovaniWF.VyberDalsi();
                    }
                    break;

                case ToolBarButtonKeys.PREV:

                    if (tabSprava.IsSelected)
                    {
                        spravaWF.VyberPredchozi();
                    }
                    else
                    {
                        zpracovaniWF.VyberPredchozi();
                    }
                    break;

                // Opens documents referenced by the current instance record with rozpad set to
                // true, the same call as the first item of the processing dropdown.
                case ToolBarButtonKeys.REFERENCED_DOCUMENTS_SPRAVA:
                    referencovaneDokumenty("wf_instances",true);
                    break;

                // Import and export always go to the administration view; updateToolBarButtons
                // enables these buttons only while that tab is selected.
                case ToolBarButtonKeys.IMPORT:
                    spravaWF.import();
                    break;

                case ToolBarButtonKeys.EXPORT:
                    spravaWF.export();
                    break;


                default: // všechny ostatní
                    break;

            }
        }

		// Nastaveni menu tlačitek
		private void AppToolBar_OnToolBarButtonMenuExpandingEvent(object sender, RoutedEventArgs tbbc)
		{
			// Fills a button's dropdown when it opens; the menu items are created fresh on every
			// opening, so their IsEnabled values reflect the state at that moment.
			IToolBarButton tbb_act = (tbbc.Source) as IToolBarButton;

			if (tbb_act == null) return;

			switch (tbb_act.ButtonKey)
			{
				case ToolBarButtonKeys.ADD:
					{
						// The ADD menu is only built for a split button; any other source leaves
						// the method without changes.
						var tbb_splitBut_Novy = tbbc.Source as ToolBarSplitButton;
						if (tbb_splitBut_Novy == null) return;

						//StackPanel dropDownContent ...............................................................................
						StackPanel dropDownContent = new StackPanel();

						//nová instance
						MenuItem itemWfInstance = new MenuItem() { Header = WorkflowStrings.wfString_newWorkflow, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"], IsEnabled = tabSprava.IsSelected };
						// Each item closes the dropdown after its action, because the drop-down
						// content stays open after a menu item click.
						itemWfInstance.Click += (ss, ee) => { spravaWF.VytvorNovyDetail(); tbb_splitBut_Novy.IsOpen = false; };
						dropDownContent.Children.Add(itemWfInstance);

                        //instance ze sablony s kopirovanim schematu
                        MenuItem itemWfInstanceWithCopy = new MenuItem() { Header = WorkflowStrings.wfStrings_spravaNovyKopii, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"], IsEnabled = tabSprava.IsSelected };
						itemWfInstanceWithCopy.Click += (ss, ee) => 
                        { 
                              // Copies the template selected in the administration grid; with no
                              // selected row the click does nothing.
                              var itemSablony = spravaWF.seznamSablon.dgSeznamSablon.SelectedItem as WorkflowRow_dto;
						        if(itemSablony != null) 
                              {
                                  WorkflowBo data;
                                  if (spravaWF.Detail == null )
                                  {
                                      data = WorkflowBo.VratPodleKodu(itemSablony.Kod);
                                  }
                                  else
                                  {
                                      // If the open detail is the selected template, the object
                                      // already in memory is used; otherwise the template is
                                      // loaded by code. For example, a selected row with code 5
                                      // and an open detail with code 5 copies the open detail,
                                      // while an open detail with code 7 loads code 5.
                                      if (spravaWF.Detail.Kod.Equals (itemSablony.Kod))
                                      {
                                          data = spravaWF.Detail;
                                      }
                                      else
                                      {
                                        data = WorkflowBo.VratPodleKodu(itemSablony.Kod);
                                      }
                                  }

                                  spravaWF.VytvorNovyDetail(data);
                                  tbb_splitBut_Novy.IsOpen = false;
						     }
                        };
                        dropDownContent.Children.Add(itemWfInstanceWithCopy);


                        MenuItem itemUniverzalTask = new MenuItem() { Header = WorkflowStrings.wfString_newUzivTask, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"], IsEnabled = tabSprava.IsSelected };
						// Creates a new user task in a modal editor window bound to a fresh
						// UzivUlohaBo.
						itemUniverzalTask.Click += (ss, ee) => 
                        {
							UzivTaskToolBoxWindow uzivTaskToolBox = new UzivTaskToolBoxWindow();
							// Subscribed before ShowDialog, which blocks, so the schema toolbox is
							// reloaded and the dropdown closed as soon as the editor closes.
							uzivTaskToolBox.Closed += (s, e) =>
                            {
								    spravaWF.ucSchema.PrenactiToolBox();
						            tbb_splitBut_Novy.IsOpen = false; 
                            };

                            uzivTaskToolBox.DataContext =  UzivUlohaBo.VytvorNovy();


						    // Call made on the editor window right before it is shown.
						    System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(uzivTaskToolBox);// pro odchytávání CHAR z klávesnice
						    uzivTaskToolBox.ShowDialog();
						    };
						dropDownContent.Children.Add(itemUniverzalTask);

						// NASTAVENI DROPDOWNCONTENT ...............................................................................
						tbb_splitBut_Novy.DropDownContent = dropDownContent;

						break;
					}

				// The tools menu is built only for a plain dropdown button.
				case ToolBarButtonKeys.TOOLS:
					{
						var tbb_DropDownBut_Akce = tbbc.Source as ToolBarDropDownButtonn;
						if (tbb_DropDownBut_Akce == null) return;

                        //StackPanel dropDownContent ...............................................................................
						StackPanel dropDownContent = new StackPanel();

						//kontrola spojení
						MenuItem itemKontrolaSpojeni = new MenuItem() { Header = WorkflowStrings.wfStrings_kontrolaSpojeni, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"], IsEnabled = spravaWF.Detail != null && tabSprava.IsSelected };
						// The enabled flag guarantees an open detail on the administration tab
						// when this runs; the result of the connection check is shown in one of
						// two messages.
						itemKontrolaSpojeni.Click += (ss, ee) =>
                        {
                            if  (spravaWF.Detail.ZkontrolujValidituSpojeniVeWF())
                             {
                                 MessageBox.Show(WorkflowStrings.wfStrings_kontrolaSpojeniOK, WorkflowStrings.Aldemex, MessageBoxButton.OK);

                             } else 
                             {
                                 MessageBox.Show(
                                     WorkflowStrings.wfStrings_kontrolaSpojeniBezUkladani, 
                                     WorkflowStrings.Aldemex, 
                                     MessageBoxButton.OK);
                             }
						};
						dropDownContent.Children.Add(itemKontrolaSpojeni);

                        //prečislování úloh
						MenuItem itemPrecislovaniUloh = new MenuItem() { Header = WorkflowStrings.wfStrings_precislujPoradi, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"], IsEnabled = spravaWF.Detail != null && tabSprava.IsSelected };
						// Renumbers the order of tasks in the open detail.
						itemPrecislovaniUloh.Click += (ss, ee) => { spravaWF.Detail.PrecislujPoradiUloh(); tbb_DropDownBut_Akce.IsOpen = false; };
						dropDownContent.Children.Add(itemPrecislovaniUloh);

						//barva spojení
						MenuItem itemColorConnection = new MenuItem() { Header = WorkflowStrings.wfString_newColorConnection, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"], IsEnabled =  spravaWF.tabSchema.IsSelected && DataHolder.Selection.CurrentSelection.OfType<Connection>() != null && DataHolder.Selection.CurrentSelection.OfType<Connection>().Count() == 1 && tabSprava.IsSelected  };
						// The colour submenu opens on hover rather than on click, and only while
						// the item is enabled.
						itemColorConnection.MouseMove += (ss, ee) => 
                        {
                            if (itemColorConnection.IsEnabled)
                            {itemColorConnection.IsSubmenuOpen = true;}; 
                        };
						itemColorConnection.MouseLeave += (ss, ee) => { itemColorConnection.IsSubmenuOpen = false; };

                        //nestavení barvy connection
						MenuItem itemColBlack  = new MenuItem() { Header = "Černá",        DataContext = Brushes.Black, Tag = tbb_DropDownBut_Akce, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"] };
						MenuItem itemColRed    = new MenuItem() { Header = "Červená",      DataContext = Brushes.Red,   Tag = tbb_DropDownBut_Akce, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"] };
						MenuItem itemColGreen  = new MenuItem() { Header = "Zelená",       DataContext = Brushes.Green, Tag = tbb_DropDownBut_Akce, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"] };
						MenuItem itemColOrange = new MenuItem() { Header = "Oranžová",     DataContext = Brushes.Orange, Tag = tbb_DropDownBut_Akce, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"] };

                        itemColBlack.Click += nastavBarvu;
                        itemColRed.Click += nastavBarvu;
                        itemColGreen.Click += nastavBarvu;
                        itemColOrange.Click += nastavBarvu;
						
                        itemColorConnection.Items.Add(itemColBlack);
						itemColorConnection.Items.Add(itemColRed);
						itemColorConnection.Items.Add(itemColGreen);
                        itemColorConnection.Items.Add(itemColOrange);
						
                        dropDownContent.Children.Add(itemColorConnection);

                        tbb_DropDownBut_Akce.DropDownContent = dropDownContent;
						break;
					}

				// Delete menu: deleting the whole workflow, and deleting the current schema
				// selection, which needs the schema tab and at least one selected element.
				case ToolBarButtonKeys.DELETE:
					{
						var tbb_splitBut_Smazat = tbbc.Source as ToolBarSplitButton;
						if (tbb_splitBut_Smazat == null) return;

						StackPanel dropDownContent = new StackPanel();

						//smazání workflow
						MenuItem itemSmazatWF = new MenuItem() { Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"], Header = WorkflowStrings.wfStrings_smazatWF, IsEnabled = tabSprava.IsSelected };
						itemSmazatWF.Click += (ss, ee) => { spravaWF.SmazWF(); tbb_splitBut_Smazat.IsOpen = false; };
						dropDownContent.Children.Add(itemSmazatWF);

						//smazání položek ze schématu
						MenuItem itemSmazatZeSchematu = new MenuItem() { Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"], Header = WorkflowStrings.wfStrings_smazatPolozkuZeSchematu, IsEnabled = spravaWF.tabSchema.IsSelected && DataHolder.Selection.CurrentSelection.OfType<Connection>() != null && DataHolder.Selection.CurrentSelection.Count() > 0 && tabSprava.IsSelected };
						itemSmazatZeSchematu.Click += (ss, ee) => { spravaWF.SmazItemy(); tbb_splitBut_Smazat.IsOpen = false; };
						dropDownContent.Children.Add(itemSmazatZeSchematu);

						tbb_splitBut_Smazat.DropDownContent = dropDownContent;
						break;

					}
                // Processing-tab references: the first item shows documents of the task's
                // instance, the second documents of the task itself, as selected in
                // referencovaneDokumenty by the table name.
                case ToolBarButtonKeys.REFERENCED_DOCUMENTS_ZPRAC:
                    {
                        var tbb_DropDownBut_RefDokZprac = tbbc.Source as ToolBarDropDownButtonn;
                        if (tbb_DropDownBut_RefDokZprac == null) return;

                        StackPanel dropDownContent = new StackPanel();

                        MenuItem itemRDZpracHlavniDok = new MenuItem() { Header = WorkflowStrings.wfStrings_zpracovaniHlavniRefDok, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"] };
                        itemRDZpracHlavniDok.Click += (ss, ee) => {
                            referencovaneDokumenty("wf_instances", true);
                            tbb_DropDownBut_RefDokZprac.IsOpen = false;
                        };
                        dropDownContent.Children.Add(itemRDZpracHlavniDok);
                        MenuItem itemRDZpracTask = new MenuItem() { Header = WorkflowStrings.wfStrings_zpracovaniRefDokNaTasku, Template = (ControlTemplate)Resources["MenuItemControlTemplateBase"] };
                        itemRDZpracTask.Click += (ss, ee) =>
                        {
                            referencovaneDokumenty("wf_taskInstances", false);
                            tbb_DropDownBut_RefDokZprac.IsOpen = false;
                        };
                        dropDownContent.Children.Add(itemRDZpracTask);

                        tbb_DropDownBut_RefDokZprac.DropDownContent = dropDownContent;
                        break;
                    }
            }
        }

		/// <summary>
		/// Sets toolbar button states from the selected tab: most actions are enabled only on the
		/// administration tab, LIST on either tab, HISTORY never.
		/// </summary>
		public void updateToolBarButtons()
		{
            HlavniWindow.SetItemEnabled(ToolBarButtonKeys.LIST, tabSprava.IsSelected || tabZpracovani.IsSelected);
			HlavniWindow.SetItemEnabled(ToolBarButtonKeys.REFRESH,  tabSprava.IsSelected);
			HlavniWindow.SetItemEnabled(ToolBarButtonKeys.HISTORY,  false);
			HlavniWindow.SetItemEnabled(ToolBarButtonKeys.MENU,     tabSprava.IsSelected);
			HlavniWindow.SetItemEnabled(ToolBarButtonKeys.PRINT,    tabSprava.IsSelected);
			HlavniWindow.SetItemEnabled(ToolBarButtonKeys.TOOLS,    tabSprava.IsSelected);
			HlavniWindow.SetItemEnabled(ToolBarButtonKeys.DELETE,   tabSprava.IsSelected);
            HlavniWindow.SetItemEnabled(ToolBarButtonKeys.ADD, tabSprava.IsSelected);

			// The administration reference button is enabled only while that view's instance
			// sub-tab is selected, and each reference button is visible only on its own tab.
			HlavniWindow.SetItemEnabled(ToolBarButtonKeys.REFERENCED_DOCUMENTS_SPRAVA, spravaWF.tabInstance.IsSelected);
            HlavniWindow.SetItemVisibility(ToolBarButtonKeys.REFERENCED_DOCUMENTS_SPRAVA, tabSprava.IsSelected ? Visibility.Visible : Visibility.Collapsed);
            HlavniWindow.SetItemVisibility(ToolBarButtonKeys.REFERENCED_DOCUMENTS_ZPRAC, tabZpracovani.IsSelected ? Visibility.Visible : Visibility.Collapsed);

            HlavniWindow.SetItemEnabled(ToolBarButtonKeys.IMPORT, tabSprava.IsSelected);
            HlavniWindow.SetItemEnabled(ToolBarButtonKeys.EXPORT, tabSprava.IsSelected);

		}

        #region DragDropDokumentu

        /// <summary>
        /// Must run before DragDropDokumentu, because the drop reads lbiDokument, which this sets
        /// from the source list's Tag.
        /// </summary>
        public void setZdrojeProDragDropDokumentu()
        {
            lbDokumenty = DragDropDokumentDto.getSources();
            lbiDokument = lbDokumenty.Tag as ListBoxItem;
        }

        /// <summary>
        /// Returns true when no dragged item is available from the source.
        /// </summary>
        public bool checkDokumentSource()
        {
            return lbiDokument == null;
        }

        public  void DragDropDokumentu()
        {
            beforePripojDokument();
        }

        /// <summary>
        /// Asks for confirmation before linking the dragged document to the current record in
        /// DataHolder.RefDokItem.
        /// </summary>
        private void beforePripojDokument()
        {
            if ((lbiDokument.DataContext is DocumentRowDto))
            {
                DocumentRowDto dokument = lbiDokument.DataContext as DocumentRowDto;

                var rowRecord = DataHolder.RefDokItem;

                // The record is shown as a workflow instance or, for any other record, as a
                // running task, followed by its KVety value.
                string popisZaznamu = rowRecord is InstanceBo
                    ? (rowRecord as InstanceBo).Workflow + ", kvety = " + (rowRecord as InstanceBo).KVety
                    : (rowRecord as RunningTaskBo).Task.Title + ", kvety = " + (rowRecord as RunningTaskBo).KVety;

                if (MessageBox.Show(string.Format(WorkflowStrings.wfStrings_dmsPripojitDokument, dokument.Name, popisZaznamu),
				    WorkflowStrings.Aldemex, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    pripojDokument(rowRecord, dokument.Code);
                }
            }
            else
            {
                //pokud vybírají ze stromu, tak pripojit nic 
                //nedělám
            }
        }

        /// <summary>
        /// Creates one DMS link from document kodDokumentu to the given record; instances link
        /// through "wf_instances", anything else is treated as a running task and links through
        /// "wf_taskInstances".
        /// </summary>
        private void pripojDokument(object u, int kodDokumentu)
        {
            int kodZaznamu =  -1;
            string tableLink = string.Empty;

            if (u is InstanceBo)
            {
                tableLink = "wf_instances";
                kodZaznamu = (u as InstanceBo).Kod;
            }
            else
            {
                tableLink = "wf_taskInstances";
                kodZaznamu = (u as RunningTaskBo).Kod;
            }


            // Both values are set by either branch above, so the guard only filters out the
            // initial empty table name and code -1.
            if (!tableLink.Equals(string.Empty) && kodZaznamu != -1)
            {
                int kodTable = 0;

                try
                {
                    // Resolves the table name to its DMS table code; on an exception only a
                    // generic message is shown and kodTable stays 0.
                    kodTable = DragDropDokumentDto.getReferenceTableCode(tableLink);
                }
                catch (Exception)
                {
                    MessageBox.Show("Chybová hláška...");
                }

                // A code of 0 means the table could not be resolved, so no link is sent.
                if (kodTable == 0)
                {
                    return;
                }
                // Code -1 with state New marks a link that is not stored yet; the save call takes
                // a list, here holding this single link.
                NewLinkDto novaReference = new NewLinkDto(-1, Aldemex.Dms.Shared.Enums.ObjectState.New, string.Empty);
                novaReference.DocumentCode = kodDokumentu;
                novaReference.RecordCode = kodZaznamu;
                novaReference.TableCode = kodTable;

                NewLinkDtoList novaReferenceDtoCol = new NewLinkDtoList();
                novaReferenceDtoCol.Items.Add(novaReference);

                List<SaveResultDto> saveResults = CommunicationsContainer.NewLinksSave(novaReferenceDtoCol);
                // Success for every entry shows nothing; any other result reports the whole list.
                if (saveResults.Any(r => r.Result != Aldemex.Dms.Shared.Enums.SaveResult.Success))
                {
                    errorSavingReferences(saveResults.ToList());
                }

            }
        }

        /// <summary>
        /// Vyhodnotí zprávu vrácenou metodou NewLinksSave a zobrazí prislušnou odpověď uživateli.
        /// </summary>
        /// <param name="saveResults"></param>
        private void errorSavingReferences(List<SaveResultDto> saveResults)
        {
            string theMessage;
            string theCaption;


            //initializing variables to appropriate messages/captions.
            if (saveResults.Any(r => r.Result == Aldemex.Dms.Shared.Enums.SaveResult.InternalError))
            {
                theMessage = string.Format(AspeClient.modulDMS.Resources.DokumentyStrings.strReferencovaneDokumenty_ErrorSavingReferencesMessage, saveResults.First(r => r.Result == Aldemex.Dms.Shared.Enums.SaveResult.InternalError).InternalError, Environment.NewLine);
                theCaption = AspeClient.modulDMS.Resources.DokumentyStrings.strReferencovaneDokumenty_ErrorSavingReferencesHeader;
            }
            else
            {
                theMessage = string.Format(AspeClient.modulDMS.Resources.DokumentyStrings.strReferencovaneDokumenty_DuplicateReferencesMessage, Environment.NewLine);
                theCaption = AspeClient.modulDMS.Resources.DokumentyStrings.strReferencovaneDokumenty_DuplicateReferencesHeader;
            }
            MessageBox.Show(theMessage, theCaption, MessageBoxButton.OK);
        }

        /// <summary>
        /// Opens the referenced-documents window for the current record; _tabulka picks the table
        /// the references belong to and _rozpad is passed on unchanged.
        /// </summary>
        private void referencovaneDokumenty(string _tabulka, bool _rozpad)
        {
            if (DataHolder.RefDokItem == null)
            {
                return;
            }

            var item = DataHolder.RefDokItem;

            string nazev = "";
            int kodRefTask = 0;

            string tabulka = _tabulka;

            bool rozpad = _rozpad;


            // An instance always uses its own code and workflow name, whatever table was asked
            // for.
            if (item is InstanceBo)
            {
                InstanceBo it = item as InstanceBo;
                kodRefTask = it.Kod;
                nazev = it.Workflow;
            }
            else
            {
                RunningTaskBo task = item as RunningTaskBo;
                // For a running task, "wf_instances" means its parent instance is used; for
                // example, a task with code 12 in instance 3 gives 3 here and 12 for
                // "wf_taskInstances".
                if (tabulka.Equals("wf_instances"))
                {
                    kodRefTask = task.KodInstance;
                    nazev = task.ZnackaWF;
                }
                else
                {
                    kodRefTask = task.Kod;
                    nazev = task.Task.Title;
                }
           
            }

            // Opens the window only with a name, a table and a code other than -1.
            if (!nazev.Equals("") && !tabulka.Equals("") && kodRefTask != -1)
            {
                AspeClient.modulDMS.Akce.ReferencovaneDokumenty rd = new AspeClient.modulDMS.Akce.ReferencovaneDokumenty(tabulka, kodRefTask, rozpad, nazev);
                rd.showWindow();
            }
            
        }
        #endregion
        #endregion

      
        /// <summary>
        /// Toolbar setup at start: hides buttons the module does not use, collapses the drop-down
        /// parts of several standard buttons, and disables HISTORY and MENU.
        /// </summary>
        private void nastaveniToolbaru()
        {
            HlavniWindow.SetItemVisibility(ToolBarButtonKeys.MAIL_SEND, Visibility.Collapsed);
            HlavniWindow.SetItemVisibility(ToolBarButtonKeys.MAIL_RECIEVE, Visibility.Collapsed);
            HlavniWindow.SetItemVisibility(ToolBarButtonKeys.PRINT, Visibility.Collapsed);
            HlavniWindow.SetItemVisibility(ToolBarButtonKeys.HISTORY, Visibility.Collapsed);
            HlavniWindow.SetPopUpVisibility(ToolBarButtonKeys.LIST, Visibility.Collapsed);

            HlavniWindow.SetPopUpVisibility(ToolBarButtonKeys.FIRST, Visibility.Collapsed);
            HlavniWindow.SetPopUpVisibility(ToolBarButtonKeys.PREV, Visibility.Collapsed);
            HlavniWindow.SetPopUpVisibility(ToolBarButtonKeys.NEXT, Visibility.Collapsed);
            HlavniWindow.SetPopUpVisibility(ToolBarButtonKeys.LAST, Visibility.Collapsed);

            HlavniWindow.SetPopUpVisibility(ToolBarButtonKeys.REFRESH, Visibility.Collapsed);
            HlavniWindow.SetPopUpVisibility(ToolBarButtonKeys.MENU, Visibility.Collapsed);
            HlavniWindow.SetPopUpVisibility(ToolBarButtonKeys.PRINT, Visibility.Collapsed);


            HlavniWindow.SetItemEnabled(ToolBarButtonKeys.HISTORY, false);
            HlavniWindow.SetItemEnabled(ToolBarButtonKeys.MENU, false);

            // The local buttons are added before updateToolBarButtons, so their keys are already
            // in the toolbar when that method sets their state.
            pridaniLokalnichToolBarButtonu();
            updateToolBarButtons();
          }

        /// <summary>
        /// Colour handler shared by the four colour items: the brush comes from the item's
        /// DataContext and the dropdown to close from its Tag.
        /// </summary>
        private void nastavBarvu(object sender, RoutedEventArgs e)
        {
            spravaWF.NastavBarvuSpojeni((sender as MenuItem).DataContext as Brush);
            (((sender as MenuItem).Tag as ToolBarDropDownButtonn)).IsOpen = false;
        }

        /// <summary>
        /// Adds the module's own buttons: the reference button for administration, import and
        /// export as split buttons, and the processing reference button as a dropdown.
        /// </summary>
        private void pridaniLokalnichToolBarButtonu()
        {
            addLocalToolBarButton(HlavniWindow.MainToolBar, ToolBarButtonKeys.REFERENCED_DOCUMENTS_SPRAVA, Properties.Resources.ImgDMS, true, false);
            addLocalToolBarButton(HlavniWindow.MainToolBar, ToolBarButtonKeys.REFERENCED_DOCUMENTS_ZPRAC, Properties.Resources.ImgDMS, false, true);

            addLocalToolBarButton(HlavniWindow.MainToolBar, ToolBarButtonKeys.IMPORT, Properties.Resources.ImgImport, true, false);
            addLocalToolBarButton(HlavniWindow.MainToolBar, ToolBarButtonKeys.EXPORT, Properties.Resources.ImgExport, true, false);

           }

        /// <summary>
        /// Creates a split button when withSplitter is true, otherwise a dropdown button, and wires
        /// it to the same two handlers used for the window's own buttons; popUpVisibility applies
        /// only to split buttons.
        /// </summary>
        private void addLocalToolBarButton(ToolBar toolBar, ToolBarButtonKeys buttonKey, string imgSource, bool withSplitter, bool? popUpVisibility = null)
        {
            BitmapImage img = null;
            if (!string.IsNullOrEmpty(imgSource))
            {
                // imgSource is read as a URI string; an empty or null string leaves the button
                // without an image.
                img = new BitmapImage(new Uri(imgSource));
            }

            if (withSplitter == true)
            {
                Image splitterImage = null;
                if (img != null)
                {

                    splitterImage = new Image()
                    {
                        Source = img
                    };

                }
                var tbb = new ToolBarSplitButton(buttonKey, splitterImage);

                tbb.Click += AppToolBar_OnToolBarButtonClickedEvent;
                tbb.Opened += AppToolBar_OnToolBarButtonMenuExpandingEvent;
                tbb.Style = (Style)Resources["SplitButtonToolBarBase"];
                // The drop-down part's visibility is reapplied each time the button's visibility
                // changes; with null the part is left as the style sets it.
                tbb.IsVisibleChanged += (s, e) =>
                {
                    if (popUpVisibility.HasValue)
                    {
                        if (popUpVisibility.Value)
                        {
                            tbb.getPopUpButton().Visibility = Visibility.Visible;
                        }
                        else
                        {
                            tbb.getPopUpButton().Visibility = Visibility.Collapsed;
                        }
                    }
                };
                toolBar.Items.Add(tbb);
            }
            else
            {
                // Dropdown buttons always get an Image element, whose Source stays null when no
                // image was given.
                var tbb = new ToolBarDropDownButtonn(buttonKey, new Image()
                {
                    Source = img
                });

                tbb.Click += AppToolBar_OnToolBarButtonClickedEvent;
                tbb.Opened += AppToolBar_OnToolBarButtonMenuExpandingEvent;
                tbb.Style = (Style)Resources["DropDownButtonToolBarBase"];
                toolBar.Items.Add(tbb);
            }
        }

        #endregion

        #region udalosti

        /// <summary>
        /// Starts the module once the control is in the visual tree, then moves a processing-only
        /// user straight to the processing tab.
        /// </summary>
        private void ModulWorkflowControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.StartModul(null);
            if (PravaUzivatele == Role.Zpracovani)
            {
                tabZpracovani.IsSelected = true;
            }
        }

		/// <summary>
		/// Lets the administration view check for unsaved changes first; when its result is Cancel,
		/// the window stays open.
		/// </summary>
		private void HlavniWindow_Closing(object sender, CancelEventArgs e)
		{
			spravaWF.zkontrolujNaZmeny();
			if (spravaWF.Result == MessageBoxResult.Cancel)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Runs only after closing was not cancelled, so StopModul never runs for a window that
		/// stays open.
		/// </summary>
		private void ModulWorkflowWindow_Closed(object sender, EventArgs e)
		{
			this.StopModul();
		}

		#endregion

        #region Vlastnosti

        #region ShowWindowData
        /// <summary>
        /// Static flag shared by all instances: true after StartModul, false after StopModul.
        /// </summary>
        static public bool IsWindowShowed
        {
            get;
            private set;
        }

        #endregion

        #endregion

        /// <summary>
        /// Reacts to the main tab switching: it updates the toolbar and reloads the processing list
        /// when that tab is chosen.
        /// </summary>
        private void TabControlHlavni_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from nested selectors such as lists and grids, so events
            // whose source is not a tab control are ignored.
            if (!(e.Source is TabControl))
            {
                return;
            }
            // A processing-only user is always returned to the processing tab, even if another tab
            // was picked.
            if (PravaUzivatele == Role.Zpracovani)
            {
                tabZpracovani.IsSelected = true;
            }

            updateToolBarButtons();

            // The first added item is the newly selected tab; picking the processing tab reloads
            // its list.
            if ((e.AddedItems[0] as TabItem) == tabZpracovani)
            {
                zpracovaniWF.PrenactiSeznam();
            }

            // Marks the event handled so it does not bubble further up.
            e.Handled = true;
        }



        }
}
