/*
 * Lets the user edit a TaskBo through a clone. On Loaded, the incoming DataContext is kept as
 * Zdroj and replaced with a copy, so bindings and sub-dialogs change only the copy. OK copies the
 * edited fields and the person and document lists back into Zdroj before closing, while Storno
 * closes without copying. The person/group and required-document dialogs work on the same
 * DataContext, and after they close, the DataContext is set to null and back so bindings re-read
 * the changed object. The constructor passes isAuto to the PrepinacIsAuto resource, which the
 * window's resources must contain.
 */
using AspeClient.modulWorkflow.BussinesObjekty;
using AspeClient.modulWorkflow.Komponenty.Sprava;
using System;
using System.Windows;
using AspeClient.modulWorkflow.PomocneTridy;
using AspeClient.modulWorkflow.Komponenty.Windows;
using AspeSdilene.Enums;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;

namespace AspeClient.modulWorkflow.Komponenty.Windows
{
    public partial class DesignItemWindow : Window
    {
        #region Konstruktory

        public DesignItemWindow(Boolean isAuto)
        {
            InitializeComponent();

            //Handlery
            ucUzivUloha.dgPozDok.PreviewMouseDoubleClick += new MouseButtonEventHandler(dgPozDok_PreviewMouseDoubleClick);
            ucUzivUloha.btnAddReqDoc.Click += new RoutedEventHandler(btnAddReqDoc_Click);
            // Both the group button and the person button share one handler, which tells them
            // apart by their Tag.
            ucUzivUloha.btnOdpSkupina.Click += new RoutedEventHandler(btnOdpOsoby_Click);
            ucUzivUloha.btnOdpOsoba.Click += new RoutedEventHandler(btnOdpOsoby_Click);
            this.Loaded += new RoutedEventHandler(DesignItemWindow_Loaded);

            (this.Resources["PrepinacIsAuto"] as PrepinacUlohyDetSab).IsAuto = isAuto;
        }
        

        #endregion

        #region Vlastnosti

        public TaskBo Zdroj { get; set; }

        #endregion
        
        void DesignItemWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The caller must set DataContext to a TaskBo before the window loads; Zdroj then
            // keeps the original object, which only nastav writes to.
            Zdroj = this.DataContext as TaskBo;
            if (Zdroj.Stav != StavObjektu.Upravený)
            {
                this.DataContext = Zdroj.Clone<TaskBo>();
                return;
            }

            // For a modified task, the responsible people are set onto the fresh clone through
            // its own setter.
            TaskBo instanceBO = this.DataContext as TaskBo;
            TaskBo novaInstance = Zdroj.Clone<TaskBo>();
            novaInstance.NastavOdpOsoby(instanceBO.OdpovedneOsobyUlohy);

            // Clearing first forces every binding to be re-evaluated against the new clone.
            this.DataContext = null;
            this.DataContext = novaInstance;


        }

        #region Metody

        /// <summary>
        /// Copies the values edited on the clone back into Zdroj, including both lists, so that the
        /// original changes only when OK is pressed.
        /// </summary>
        private void nastav()
        {
            TaskBo _tmp = this.DataContext as TaskBo;

            Zdroj.Nazev = _tmp.Nazev;
            Zdroj.Znacka = _tmp.Znacka;
            Zdroj.Data = _tmp.Data;
            Zdroj.Termin = _tmp.Termin;
            Zdroj.OdpOsoba = _tmp.OdpOsoba;
            Zdroj.SelectedMSGType = _tmp.SelectedMSGType;

            Zdroj.NastavOdpOsoby(_tmp.OdpovedneOsobyUlohy);
            Zdroj.NastavPozDokumenty(_tmp.PozadovaneDokumenty);
        }

        #endregion

        #region Handlery

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            nastav();
            this.Close();
        }

        private void btnStorno_Click(object sender, RoutedEventArgs e)
        {

            this.Close();
        }

        private void btnOdpOsoby_Click(object sender, RoutedEventArgs e)
        {
            Int32 k = -1;
            // Tag "1" gives k = 1 and opens the window in persons mode; any other Tag, including
            // one that does not parse (k = 0), gives groups mode.
            Int32.TryParse((sender as Button).Tag.ToString(), out k);
            Boolean osoby = k == 1 ? true : false;
            
            OsobySkupinyWindow _win = new OsobySkupinyWindow(osoby);
            System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(_win);
            // After the dialog closes, the DataContext is reset so that lists changed in the
            // dialog are shown again.
            _win.Closed += (ss, ee) =>
                {
                    Object _or = this.DataContext;
                    this.DataContext = null;
                    this.DataContext = _or;
                };
            // The dialog gets the same clone, not a further copy, so its changes land directly in
            // the edited task.
            _win.DataContext = this.DataContext;
            _win.ShowDialog();
        }

        private void btnAddReqDoc_Click(object sender, RoutedEventArgs e)
        {
            PozadovanyDokumentWindow _win = new PozadovanyDokumentWindow();
            TaskReqDocBo _instance = TaskReqDocBo.VytvorNovy();
            _win.DataContext = _instance;

            // The new document is added only when the dialog closes with true; a cancelled or
            // unset result discards the instance.
            _win.Closed += (ss, ee) =>
                {
                    if (_win.DialogResult.HasValue)
                    { 
                        if (_win.DialogResult.Value == true)
                            (this.DataContext as TaskBo).PozadovaneDokumenty.Add(_instance);
                    }
                };

            _win.ShowDialog();
        }

        void dgPozDok_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            DependencyObject _dep = e.OriginalSource as DependencyObject; 
            
            // Walks up from the clicked element to its DataGridCell; a double-click on a header or
            // empty area reaches null and does nothing.
            while (!(_dep is DataGridCell) && _dep != null)
            {
                _dep = VisualTreeHelper.GetParent(_dep);
            }

            if (_dep == null) return;
            TaskReqDocBo instance = (_dep as DataGridCell).DataContext as TaskReqDocBo;

            if (instance == null) return;
            PozadovanyDokumentWindow _win = new PozadovanyDokumentWindow();
            // The grid is refreshed only after a confirmed edit of the existing document instance.
            _win.Closed += (ss, ee) =>
            {
                if (_win.DialogResult.HasValue)
                {
                    if (_win.DialogResult.Value == true)
                    {
                        Object _or = this.DataContext;
                        this.DataContext = null;
                        this.DataContext = _or;
                    }
                }
            };

            _win.DataContext = instance;
            _win.ShowDialog();
        }

        #endregion
    }
}
