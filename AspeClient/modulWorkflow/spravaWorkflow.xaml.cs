/*
 * A WPF control for managing workflow templates across four tabs: a template list, a detail form,
 * a schema designer and a list of instances. setSeznamSablon loads the template rows and caches
 * their marks. Opening a detail-type tab runs setDetail, which loads a WorkflowBo by code, and
 * then binds it to the child controls. Returning to the list runs zkontrolujNaZmeny, which can
 * save through PrenactiDetail and uloz. Detail, SaveError, selectedRow and the mark cache are
 * shared by these methods. Code that changes the tab from code first detaches
 * TabControl_SelectionChanged and then reattaches it, so that its own tab changes do not run that
 * handler again.
 */
namespace AspeClient.modulWorkflow
{
    using AspeClient.modulDMS;
    using AspeClient.modulWorkflow.BussinesObjekty;
    using AspeClient.modulWorkflow.Komponenty.Sprava;
    using AspeClient.modulWorkflow.Resources;
    using AspeServer.Interface.SharedDTO;
    using AspeSdilene.Enums;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    public partial class spravaWorkflow : UserControl
    {
        /// <summary>
        /// Double-clicking a template opens the detail tab. Drag-and-drop and clicks on the
        /// instance grid feed document insertion. The Save command goes to PrenactiDetail.
        /// </summary>
        public spravaWorkflow()
        {
            this.InitializeComponent();
            this.seznamSablon.dgSeznamSablon.PreviewMouseDoubleClick += new MouseButtonEventHandler(this.DgSeznamSablon_MouseDoubleClick);

            this.ucSeznamInstanci.dgSeznamInstanci.DragEnter += new DragEventHandler(DgSeznamInstanci_DragEnter);
            this.ucSeznamInstanci.dgSeznamInstanci.Drop += new DragEventHandler(DgSeznamInstanci_Drop);
            this.ucSeznamInstanci.dgSeznamInstanci.MouseLeftButtonUp += new MouseButtonEventHandler(this.DgSeznamInstanci_MouseLeftButtonUp);

            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Save, Save_Executed));
        }

        /// <summary>
        /// Upper-cased marks of every template row, rebuilt by setSeznamSablon. muzuZalozit reads
        /// it, so the list must be loaded before a save; seznamSablon_Loaded does that.
        /// </summary>
        private List<string> seznamZnacekSablon;
        public modulWorkflowControl Hlavni { get; set; }
        /// <summary>
        /// The workflow being edited. Null means no template is open, and setDetail then loads the
        /// selected row on the next switch to a detail tab.
        /// </summary>
        private WorkflowBo _detail;
        public WorkflowBo Detail
        {
            get
            {
                return _detail;
            }
            set
            {
                _detail = value;
            }
        }

        /// <summary>
        /// Starts true and is reset to true by each editing entry point. Only uloz sets it false,
        /// so any early exit from PrenactiDetail leaves it true: no changes, validation errors,
        /// answering No to the warning, or a duplicate mark. zkontrolujNaZmeny reads it to decide
        /// whether the user may leave the tab.
        /// </summary>
        private Boolean saveError = true;
        public Boolean SaveError
        {
            get
            {
                return saveError;
            }
            set
            {
                saveError = value;
            }
        }
        /// <summary>
        /// The answer given to the save prompt in zkontrolujNaZmeny.
        /// </summary>
        public MessageBoxResult Result { get; set; }

        /// <summary>
        /// Save pipeline: sync the diagram, then check for changes, then validate, warn about
        /// connections, renumber, check for a duplicate mark and finally call uloz. Nothing is sent
        /// unless GetIsChanged reports changes.
        /// </summary>
        public void PrenactiDetail()
        {
            this.SaveError = true;
            if (this.Detail != null)
            {
                // The designer's diagram is copied into Detail first, so that schema edits count
                // in GetIsChanged and are included in the save.
                if (this.tabSchema.IsSelected)
                    this.ucSchema.cDesigner.prenactiSchemaVBoWF(this.Detail);

                if (this.Detail.GetIsChanged())
                {
                    // Each string in the list describes one problem. An empty list means the
                    // template passed validation.
                    List<string> chyby = this.Detail.Kontrolavalidity();

                    if (chyby.Count == 0)
                    {
                        // Invalid connections in the diagram only trigger a warning. Answering No
                        // stops the save, and SaveError stays true.
                        if (!this.Detail.ZkontrolujValidituSpojeniVeWF())
                            if (MessageBox.Show(WorkflowStrings.wfStrings_nevalidniSchemaUlozit, WorkflowStrings.Aldemex, MessageBoxButton.YesNo)
                                == MessageBoxResult.No)
                                return;

                        if (this.Detail != null)
                        {
                            // Task order numbers are renumbered just before saving, after
                            // validation has passed.
                            this.Detail.PrecislujPoradiUloh();
                            // Only a new template whose mark already exists is blocked; see
                            // muzuZalozit.
                            if (muzuZalozit())
                                uloz();
                            else
                                MessageBox.Show(WorkflowStrings.wfStrings_duplicitniZnacka, WorkflowStrings.Aldemex, MessageBoxButton.OK);
                        }
                    }
                    else
                    {
                        // The messages are joined with a trailing newline after each one, e.g.
                        // ["A","B"] becomes "A\nB\n", and shown in a single box.
                        string chybyVypis = "";
                        chyby.ForEach(X=>chybyVypis=chybyVypis + X+"\n");
                        MessageBox.Show(chybyVypis,WorkflowStrings.Aldemex);
                    }
                }
            }
        }

        /// <summary>
        /// Starts a blank workflow and shows it on the detail tab. The handler is detached so that
        /// selecting tabDetail here does not run setDetail or the change check against the new
        /// object.
        /// </summary>
        public void VytvorNovyDetail()
        {
            this.SaveError = true;

            this.tabSpravaWF.SelectionChanged -= new SelectionChangedEventHandler(this.TabControl_SelectionChanged);

            this.Detail = null;
            this.Detail = WorkflowBo.VytvorNovy(Guid.NewGuid(), Guid.NewGuid());

            this.detailSablony.DataContext = this.Detail;
            this.ucSchema.DataContext = this.Detail;

            this.tabDetail.IsSelected = true;
            this.tabSpravaWF.SelectionChanged += new SelectionChangedEventHandler(this.TabControl_SelectionChanged);
        }

        /// <summary>
        /// Copies an existing workflow into a new one. The new workflow keeps the source's start
        /// and finish schema IDs, name and tables, and gets fresh tasks, responsible entries,
        /// required documents and connections. The task lists of both the BO and its DTO are
        /// cleared first, so only the copied tasks remain.
        /// </summary>
        public void VytvorNovyDetail(WorkflowBo detail)
        {
            this.SaveError = true;

            this.tabSpravaWF.SelectionChanged -= new SelectionChangedEventHandler(this.TabControl_SelectionChanged);

            this.Detail = null;

            this.Detail = WorkflowBo.VytvorNovy(detail.StartTask.SchemaID, detail.FinishTask.SchemaID);

            this.Detail.Nazev = detail.Nazev;
            this.Detail.Tabulka = detail.Tabulka;
            this.Detail.Tabulky = detail.Tabulky;
            this.Detail.SeznamUloh.Clear();
            this.Detail.VratDto().SeznamUloh.Clear();

            // Values passed to TaskBo.VytvorNovy go -100 for the first task, -200 for the second,
            // -300 for the third, and so on, lowering by 100 per task.
            int schemaID = -100;
            foreach (TaskBo uloha in detail.SeznamUloh)
            {
                TaskBo novaUloha = null;

                novaUloha = TaskBo.VytvorNovy(uloha.CisloVRade, schemaID, uloha.SchemaID, uloha.TypUlohy);

                novaUloha.Data = uloha.Data;

                novaUloha.Nazev = uloha.Nazev;
                novaUloha.CisloVRade = uloha.CisloVRade;
                novaUloha.OdpOsoba = uloha.OdpOsoba;
                novaUloha.SchemaID = uloha.SchemaID;
                novaUloha.Termin = uloha.Termin;
                novaUloha.Znacka = uloha.Znacka;
                novaUloha.Workflow = this.Detail;

                foreach (TaskOdpOsobyBo osb in uloha.OdpovedneOsobyUlohy)
                {                    
                    // An entry is copied if it has a person whose Kod is not yet on the new task.
                    // Otherwise it is copied only if it has a group whose Kod is not yet there.
                    // Example: two entries with the same person code and no group yield one copy;
                    // the same person with a new group is still copied.
                    if (osb.OdpOsoba.VratDto() == null || novaUloha.OdpovedneOsobyUlohy.Where(X => X.OdpOsoba.VratDto() != null).Any(X => X.OdpOsoba.VratDto().Kod.Equals(osb.OdpOsoba.VratDto().Kod)))
                    {
                        if (osb.OdpSkupina.VratDto() == null)
                            continue;

                        if (novaUloha.OdpovedneOsobyUlohy.Where(X => X.OdpSkupina.VratDto() != null).Any(X => X.OdpSkupina.VratDto().Kod.Equals(osb.OdpSkupina.VratDto().Kod)))
                            continue;
                    }

                    TaskOdpOsobyBo novyOsbUlohy = TaskOdpOsobyBo.VytvorNovy();
                    
                    if (osb.OdpOsoba != null)
                        novyOsbUlohy.OdpOsoba = osb.OdpOsoba;
                    if (osb.OdpSkupina != null)
                        novyOsbUlohy.OdpSkupina = osb.OdpSkupina;

                    novaUloha.OdpovedneOsobyUlohy.Add(novyOsbUlohy);
                }

                foreach (var item in uloha.PozadovaneDokumenty)
                {
                    TaskReqDocBo novaPozadovana = TaskReqDocBo.VytvorNovy();
                    novaPozadovana.AutoStart = item.AutoStart;
                    novaPozadovana.OdpOsoba = item.OdpOsoba;
                    // OdpOsobaDef is rebuilt from its DTO instead of sharing the source instance;
                    // the other fields are assigned directly.
                    novaPozadovana.OdpOsobaDef = UzivatelBo.VytvorZDto(item.OdpOsobaDef.VratDto());
                    novaPozadovana.Popis = item.Popis;
                    novaPozadovana.TerminDny = item.TerminDny;
                    novaUloha.PozadovaneDokumenty.Add(novaPozadovana);
                }
                schemaID = schemaID - 100;
                this.Detail.SeznamUloh.Add(novaUloha);
            }

            // Connections are copied in a second pass because each target task is looked up among
            // the new tasks, so all of them must exist first. Source and copy are matched by
            // CisloVRade. Targets are matched by SchemaID, which was copied unchanged;
            // SingleOrDefault throws if either key is repeated.
            foreach (TaskBo uloha in detail.SeznamUloh)
            {
                TaskBo aUloha = Detail.SeznamUloh.SingleOrDefault(X => X.CisloVRade == uloha.CisloVRade);

                foreach (TaskJoinBo spoj in uloha.VystupujiciSpojeni)
                {
                    TaskBo uph = Detail.SeznamUloh.SingleOrDefault(X => X.SchemaID.Equals(spoj.VstupniTask.SchemaID));
                    TaskJoinBo novyJoin = TaskJoinBo.vytvorNovy(spoj.TypVystupu, uph);
                    // The connection points at the copied task's Kod, not at the source task.
                    novyJoin.KodVstupniTask = uph.Kod;
                    novyJoin.SchemaID = spoj.SchemaID;
                    aUloha.VystupujiciSpojeni.Add(novyJoin);
                }
            }

            // Copies the source diagram so the designer shows the same layout for the new tasks.
            this.Detail.SetSchema(detail.Schema);
            this.detailSablony.DataContext = this.Detail;
            this.ucSchema.DataContext = this.Detail;
            this.tabDetail.IsSelected = true;
            this.tabSpravaWF.SelectionChanged += new SelectionChangedEventHandler(this.TabControl_SelectionChanged);
        }

        /// <summary>
        /// Deletes the selected template after confirmation. SmazWorkflow decides the outcome
        /// through Stav. Smazat or Zmenit means the DTO is sent through ProvedUlozeni and the list
        /// is reloaded; any other state shows the wfStrings_ZakazMazaniObsahujeInstance message and
        /// nothing is sent.
        /// </summary>
        public void SmazWF()
        {
            if (this.seznamSablon.dgSeznamSablon.SelectedItem == null)
                return;

            WorkflowBo det = null;
            WorkflowRow_dto row = this.seznamSablon.dgSeznamSablon.SelectedItem as WorkflowRow_dto;

            // A selected item that is not a WorkflowRow_dto falls back to the open Detail;
            // otherwise a fresh copy is loaded by the row's code.
            if (row == null && Detail != null)
                det = Detail;
            else if (row != null)
                det = WorkflowBo.VratPodleKodu(row.Kod);

            if (MessageBox.Show(string.Format(WorkflowStrings.wfStrings_smazatWFDialog, det.Nazev), WorkflowStrings.Aldemex,
               MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                det.SmazWorkflow();
                if (det.Stav == StavObjektu.Smazat || det.Stav == StavObjektu.Zmenit)
                {
                    KomunikacniKontejner.ProvedUlozeni(det.VratDto());
                    this.setSeznamSablon();
                    this.tabSeznamWF.IsSelected = true;
                }
                else
                {
                    MessageBox.Show(string.Format(WorkflowStrings.wfStrings_ZakazMazaniObsahujeInstance, det.Nazev), WorkflowStrings.Aldemex,
                   MessageBoxButton.OK);
                }
            }
        }

        public void SmazItemy()
        {
            this.ucSchema.SmazItemy();
        }

        /// <summary>
        /// The navigation methods only forward to the template list control, which moves the grid
        /// selection.
        /// </summary>
        public void VyberPrvni()
        {
            this.seznamSablon.VyberPrvni();
        }

        public void VyberPosledni()
        {
            this.seznamSablon.VyberPosledni();
        }

        public void VyberDalsi()
        {
            this.seznamSablon.VyberDalsi();
        }

        public void VyberPredchozi()
        {
            this.seznamSablon.VyberPredchozi();
        }


        /// <summary>
        /// Forwards the brush to the schema designer, which uses it for connections.
        /// </summary>
        public void NastavBarvuSpojeni(Brush barva)
        {
            this.ucSchema.NastavBarvu(barva);
        }

        /// <summary>
        /// Runs the unsaved-changes prompt for the currently selected tab, so that Cancel or a
        /// failed save returns to it.
        /// </summary>
        public void zkontrolujNaZmeny()
        {
            this.zkontrolujNaZmeny(this.tabSpravaWF.SelectedItem as TabItem);
        }

        /// <summary>
        /// Replaces Detail with a workflow built from an XML file chosen by the user. An empty
        /// result, from a cancelled dialog or an empty file, does nothing. The combo is detached
        /// while DataContext changes and reattached afterwards, and the tab handler is detached, so
        /// selecting tabDetail does not reload the selected row.
        /// </summary>
        public void import()
        {
            string xml = "";
            if (!string.IsNullOrEmpty(xml = getXmlImport()))
            {
                WorkflowDet_dto importovany = KomunikacniKontejner.VratDataProImport(xml);
                SaveError = true;
                this.tabSpravaWF.SelectionChanged -= new SelectionChangedEventHandler(this.TabControl_SelectionChanged);

                this.detailSablony.odpojCombo();

                this.Detail = null;
                this.Detail = WorkflowBo.VytvorZDto(importovany);

                this.detailSablony.DataContext = this.Detail;
                this.ucSchema.DataContext = this.Detail;
                this.tabDetail.IsSelected = true;
                this.detailSablony.pripojCombo();

                this.tabSpravaWF.SelectionChanged += new SelectionChangedEventHandler(this.TabControl_SelectionChanged);
            }
        }

        /// <summary>
        /// Writes the selected template to a file the user picks. If the open Detail has the row's
        /// code, its in-memory state is exported, including unsaved edits; otherwise the template
        /// is loaded by code. No selected row, or a cancelled dialog, writes nothing.
        /// </summary>
        public void export()
        {
            WorkflowBo det = null;
            WorkflowRow_dto row = this.seznamSablon.dgSeznamSablon.SelectedItem as WorkflowRow_dto;
            if (row != null)
            {
                if (this.Detail == null)
                {
                    det = WorkflowBo.VratPodleKodu(row.Kod);
                }
                else if (this.Detail.Kod.Equals(row.Kod))
                {
                    det = this.Detail;
                }
                else
                {
                    det = WorkflowBo.VratPodleKodu(row.Kod);
                }
            }

            if (det == null)
                return;

            string text = KomunikacniKontejner.VratDataProExport(det.VratDto());

            Microsoft.Win32.SaveFileDialog sfd = new Microsoft.Win32.SaveFileDialog();
            if (sfd.ShowDialog() == true)//ulož
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(sfd.FileName))
                {
                    sw.Write(text);
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Returns the whole file as text, or "" when the dialog is cancelled.
        /// </summary>
        private string getXmlImport()
        {
            string xml_content = "";
            //vyuzije dialog pro vyber dokumentu
            Microsoft.Win32.OpenFileDialog ofd = new Microsoft.Win32.OpenFileDialog();
            if (ofd.ShowDialog() == true)//načti
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(ofd.FileName))
                {
                    xml_content = sr.ReadToEnd();
                    sr.Close();
                }
            }
            return xml_content;
        }

        

        /// <summary>
        /// Sends Detail, reloads the list and replaces Detail with a fresh copy loaded by code.
        /// This is the only place that sets SaveError to false.
        /// </summary>
        private void uloz()
        {
            int kodSablony = KomunikacniKontejner.ProvedUlozeni(this.Detail.VratDto());
            this.setSeznamSablon();

            // A returned code of 0 falls back to the current Detail.Kod; any other value is used
            // as the code to reload.
            kodSablony = kodSablony == 0 ? Detail.Kod : kodSablony;
            this.Detail = WorkflowBo.VratPodleKodu(kodSablony);
            this.DataContext = this.Detail;
            this.detailSablony.Prenacti(this.Detail);

            // Only a visible schema is reloaded now. The other tabs rebind on their next
            // SelectionChanged.
            if (this.tabSpravaWF.SelectedItem == this.tabSchema)
            {
                this.ucSchema.DataContext = this.Detail;
                this.ucSchema.NactiSchema();
            }

            this.SaveError = false;
        }

        /// <summary>
        /// Returns false only for a Vytvoreny workflow whose upper-cased mark is already cached.
        /// The comparison ignores case, e.g. "abc" against a cached "ABC" gives false. A workflow
        /// in any other state finds its own mark in the cache and is still allowed.
        /// </summary>
        private bool muzuZalozit()
        {
            if (seznamZnacekSablon.Contains(Detail.Znacka.ToUpper()) && Detail.Stav==StavObjektu.Vytvoreny)
                return false;
            else
                return true; 
        }

        /// <summary>
        /// Loads the selected row's template when nothing is open, or when a different row is
        /// selected and the open workflow is not Vytvoreny. An unsaved new workflow is kept. A
        /// warning is shown when HasAllTasksDefUserInUsers is false, but the loaded workflow stays
        /// in Detail.
        /// </summary>
        private void setDetail()
        {
            SaveError = true;
            WorkflowRow_dto row = this.seznamSablon.dgSeznamSablon.SelectedItem as WorkflowRow_dto;
            if (row != null)
            {
                if (this.Detail == null)
                {
                    this.Detail = WorkflowBo.VratPodleKodu(row.Kod);
                    if (!this.Detail.HasAllTasksDefUserInUsers)
                    {
                        MessageBox.Show(WorkflowStrings.WFNeedSaveAfterAddDefUserOnTask, WorkflowStrings.Aldemex, MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                }
                else if (this.Detail.Kod != row.Kod && Detail.Stav != StavObjektu.Vytvoreny)
                {
                    this.Detail = WorkflowBo.VratPodleKodu(row.Kod);
                    if(!this.Detail.HasAllTasksDefUserInUsers)
                    {
                        MessageBox.Show(WorkflowStrings.WFNeedSaveAfterAddDefUserOnTask, WorkflowStrings.Aldemex, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the template rows, rebuilds the uppercase mark cache and restores the grid
        /// selection.
        /// </summary>
        internal void setSeznamSablon()
        {   
            ObservableCollection<WorkflowRow_dto> data = KomunikacniKontejner.VratListSablonWorkflow();
            seznamZnacekSablon = new List<string>();
            data.ToList().ForEach(X => seznamZnacekSablon.Add(X.Znacka.ToUpper()));
            this.seznamSablon.DataContext = data;           

            if (this.Detail == null)
            {
                // After answering No in zkontrolujNaZmeny, selectedRow restores the earlier
                // selection. If that template no longer exists, the first row is selected.
                WorkflowRow_dto puvodniRadek = this.selectedRow == null ? null : data.SingleOrDefault(X => X.Kod == this.selectedRow.Kod);
                if (puvodniRadek == null)
                    this.seznamSablon.SetFisrtRow();
                else
                    this.seznamSablon.SetSelectedRow(puvodniRadek);
            }
            else
            {
                // A Vytvoreny workflow has no row in the list, so the selection is left as it is.
                if (Detail.Stav != StavObjektu.Vytvoreny)
                    this.seznamSablon.SetSelectedRow(data.SingleOrDefault(X => X.Kod == Detail.Kod));
            }
        }

        /// <summary>
        /// Set when the user discards changes in zkontrolujNaZmeny, and read by setSeznamSablon to
        /// reselect that template.
        /// </summary>
        private WorkflowRow_dto selectedRow=null;

        /// <summary>
        /// tab is the tab being left. Yes saves: a failed save returns to tab, and a successful one
        /// clears Detail so it is reloaded next time. No discards by clearing Detail, shows the
        /// list and remembers the row. Cancel returns to tab. With the handler detached, these tab
        /// changes do not run TabControl_SelectionChanged again.
        /// </summary>
        private void zkontrolujNaZmeny(TabItem tab)
        {
            this.tabSpravaWF.SelectionChanged -= new SelectionChangedEventHandler(this.TabControl_SelectionChanged);

            if (Detail != null && Detail.GetIsChanged())
            {
                // The format receives a newline as {0} and the template mark as {1}.
                this.Result = MessageBox.Show(string.Format(WorkflowStrings.wfStrings_saveMessage, Environment.NewLine, Detail.Znacka),
                    WorkflowStrings.Aldemex,MessageBoxButton.YesNoCancel);
                switch (Result)
                {
                    case MessageBoxResult.Yes:
                        this.PrenactiDetail();
                        if (this.SaveError)
                        {
                            tab.IsSelected = true;
                        }
                        else
                        {
                            this.Detail = null;
                        }
                        break;
                    case MessageBoxResult.No:
                        if (Detail.Stav != StavObjektu.Vytvoreny)
                        {
                            //novy workflow jeste nema ID, proto se v seznamu nehleda

                            IEnumerable<WorkflowRow_dto> test = this.seznamSablon.dgSeznamSablon.ItemsSource.OfType<WorkflowRow_dto>().Where(X=>X.Kod==Detail.Kod);
                            //pokud je zapsano v bufferu na seznamu - priradi se promene selectedRow pro nastaveni detailu po navratu
                            if (test.Count()>0)
                                this.selectedRow = test.First();
                        }

                        this.tabSeznamWF.IsSelected = true;
                        this.Detail = null;
                        break;
                    case MessageBoxResult.Cancel:
                        tab.IsSelected = true;
                        break;
                }
            }

            this.tabSpravaWF.SelectionChanged += new SelectionChangedEventHandler(this.TabControl_SelectionChanged);
        }

        #region --- eventy na control ---


        /// <summary>
        /// Skipped in the designer, where there is no server data. Otherwise it fills the list and
        /// refreshes the grid if it has rows.
        /// </summary>
        private void seznamSablon_Loaded(object sender, RoutedEventArgs e)
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(new DependencyObject())) return;

            this.setSeznamSablon();
            if (this.seznamSablon.dgSeznamSablon.Items.Count > 0) 
                this.seznamSablon.dgSeznamSablon.Items.Refresh();

            e.Handled = true;
        }

        /// <summary>
        /// SelectionChanged bubbles up from nested selectors such as grids and combos, so only
        /// events raised by a TabControl are handled. Hlavni must be set before any tab change
        /// because updateToolBarButtons is called at the end.
        /// </summary>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!(e.Source is TabControl))
                return;

            if (this.tabSpravaWF.SelectedItem == this.tabDetail||this.tabSpravaWF.SelectedItem==this.tabSchema|| this.tabSpravaWF.SelectedItem == tabInstance)
            {
                // Without a selected row or an open workflow there is nothing to show, so the list
                // tab is selected again.
                if (this.seznamSablon.dgSeznamSablon.SelectedItem != null||this.Detail!=null)
                {
                    this.setDetail();
                    // Reloading is switched off while the DataContext changes and switched back on
                    // afterwards.
                    this.detailSablony.JeZapnutePrenacitani = false;
                    this.detailSablony.DataContext = this.Detail;
                    this.detailSablony.JeZapnutePrenacitani = true;

                    this.ucSchema.DataContext = this.Detail;
                    this.ucSeznamInstanci.DataContext = this.Detail;
                    this.ucSchema.NactiSchema();
                }
                else
                {
                    this.tabSeznamWF.IsSelected = true;
                }
            }
            else if (this.tabSpravaWF.SelectedItem == this.tabSeznamWF)
            {
                DataHolder.MuzuPrenacitat = false;

                // e.RemovedItems[0] is the tab that was left; it is reselected if the user cancels
                // or the save fails.
                if (e.RemovedItems.Count > 0)
                    this.zkontrolujNaZmeny(e.RemovedItems[0] as TabItem);
            }

            this.Hlavni.updateToolBarButtons();
            e.Handled = true;
        }

        /// <summary>
        /// Selecting the detail tab triggers TabControl_SelectionChanged, which loads and binds the
        /// template.
        /// </summary>
        private void DgSeznamSablon_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (this.seznamSablon.dgSeznamSablon.SelectedItem != null)
                this.tabDetail.IsSelected = true;
        }

        #region vkládání dokumentů
        /// <summary>
        /// Acts only during a document drag. It walks up the visual tree from the drop target to
        /// the DataGridCellsPanel to reach the row's data item. Only an InstanceBo row is stored in
        /// DataHolder.RefDokItem before Hlavni.DragDropDokumentu runs.
        /// </summary>
        private void DgSeznamInstanci_Drop(object sender, DragEventArgs e)
        {
            if (DragDropDokumentDto.InProgress)
            {
                DependencyObject parent = System.Windows.Media.VisualTreeHelper.GetParent((e.OriginalSource as DependencyObject));
                while (!(parent is DataGridCellsPanel) && parent != null)

                    parent = System.Windows.Media.VisualTreeHelper.GetParent(parent);

                if (parent != null && (parent as DataGridCellsPanel).DataContext is InstanceBo)
                {
                    DataHolder.RefDokItem = (parent as DataGridCellsPanel).DataContext;
                    Hlavni.DragDropDokumentu();
                }

            }
        }

        /// <summary>
        /// Copy is allowed only when checkDokumentSource returns false and the data can supply
        /// text, with conversion permitted; otherwise the drop is refused.
        /// </summary>
        private void DgSeznamInstanci_DragEnter(object sender, DragEventArgs e)
        {
            if (DragDropDokumentDto.InProgress)
            {
                Hlavni.setZdrojeProDragDropDokumentu();
                if (Hlavni.checkDokumentSource() || !e.Data.GetDataPresent(DataFormats.Text, true))
                    e.Effects = DragDropEffects.None;
                else
                    e.Effects = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// A click on an instance row stores that row as the reference item for document insertion.
        /// </summary>
        private void DgSeznamInstanci_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.ucSeznamInstanci.dgSeznamInstanci.SelectedItem != null)
            {
                DataHolder.RefDokItem = this.ucSeznamInstanci.dgSeznamInstanci.SelectedItem;
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Save command handler; the same validation and save path as the toolbar's PrenactiDetail.
        /// </summary>
        private void Save_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.PrenactiDetail();
        }

    }
}
