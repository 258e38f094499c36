/*
 * Loads a construction variant's schedule from a server result into a tree of Gantt nodes, and
 * sends the edited tree back to the server for saving. When loading, nactiData builds the root
 * from the variant record and attaches its links, interruption links, monthly budget and real
 * prices. FillChild then builds the subtree, and the root's position flag and finished state are
 * set afterwards. Saving goes from KontrolaPredUlozenim through VratRazitkaUzlov, which collects
 * node stamps, to a server check for database changes, then UlozData and PripravData_Ulozeni. The
 * fields _loadingErrors, zalohaMilnikuACinnosti and fZaokrouhleniCeny are shared between these
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using AspeClient.Tools;
using AspeSdilene.Enums;
using WpfAspeControls.GanttChart;
using System.Windows;
using WpfAspeControls.FinPlan.FinancniPlan;
using modulHGM.Detail;
using AspeServer.Interface.SharedDTO;
using WpfAspeControls;
using Aldemex.Dms.Shared.Enums;
using WpfAspeControls.modulHGM;
using WpfAspeControls.Grid;
using System.Windows.Threading;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBox = System.Windows.Forms.MessageBox;
using ComboBoxItem = WpfAspeControls.GanttChart.ComboBoxItem;

namespace AspeClient.modulHGM
{
    public partial class modulHGMControl : AspeControl, IAspeModul
    {

        #region Nacteni dat

        private ObservableCollection<Node> nactiData(AspeServer.Interface.SharedDTO.HGMResult data, GanttSeting ganttsett)
        {
            // The factor is kept in a field and divides every plan and real price below; where it
            // is zero, 1 is used, so the division never fails.
            fZaokrouhleniCeny = Zaokrouhlovani.GetFaktor((FaktorZaokrouhleni)data.FaktorZaokrouhleni);
            // The backup is read again in KontrolaPredUlozenim, so clearing it here keeps entries
            // from a previous load out of the next save check.
            zalohaMilnikuACinnosti.Clear();
            ObservableCollection<Node> nodes = new ObservableCollection<Node>();
            
            #region Stavba a varianta

            // First throws if the result holds no variant record; when there are several, only the
            // first one becomes the root.
            AspeServer.Interface.SharedDTO.HGMData @var = data.Data.First(v => v.Typ == TYP_UZLU.STAVBA_VARIANTA);
            // A null detail is not detected until the else branch below, after NaplnVazby has
            // already run.
            AspeServer.Interface.SharedDTO.StavbaVar_Det_Dto stavbaDetail = data.VarDetail.FirstOrDefault(o => o.Varianta.Kod == @var.Kod);

            // The original dates are kept only in phase 1, the same phase that enables the
            // plan-comparison button; WBS is read-only in any phase other than 0, and a missing
            // plan price becomes 0 with 2 decimals.
            Node root = new Node
            {
                KodRStrom = @var.KodRstrom,
                Kod = @var.Kod,
                KodRStromPredch = @var.KodPredchudce,
                TypUzlu = (TYP_UZLU)@var.KodTypuzlu,
                Znacka = @var.Znacka,
                Nazev = @var.Nazev,
                TypPozice = @var.TypPozice != 0,
                TypCinnosti = @var.TypCinnosti,
                Price = @var.CenaPlan == null ? new DecimalEx(0, 2): new DecimalEx(@var.CenaPlan.Value, 2),
                Start = @var.Zahajeni,
                StartPuv = (stavbaDetail!=null && stavbaDetail.Varianta.Faze == 1)? @var.ZahajeniPuv:null,
                End = @var.Dokonceni,
                EndPuv = (stavbaDetail != null && stavbaDetail.Varianta.Faze == 1) ? @var.DokonceniPuv : null,
                Parent = null,
                IsExpanded = true,
                IsVisible = true,
                Childs = new ObservableCollection<Node>(),
                Pozice = @var.Pozice,
                WBS = @var.WBS,
                IsWBSReadOnly = stavbaDetail != null && stavbaDetail.Varianta.Faze!=0,
                Terminations =  new List<Termination>()
            };

            NaplnVazby(data, root);

            if (stavbaDetail != null)
            {
                // This writes the tree record's code back into the detail DTO, so later matches on
                // Varianta.Kod see the same code.
                stavbaDetail.Varianta.Kod = @var.Kod;
                root.NodeDetail = new NodeDetail
                {
                    Typ = TYP_UZLU.STAVBA_VARIANTA,
                    Razitko = @var.Razitko
                };
                // The mark and name taken from the variant detail replace the values copied from
                // the tree record.
                root.Znacka = stavbaDetail.Varianta.Znacka;
                root.Nazev = stavbaDetail.Varianta.Nazev;
                ganttChart.StavbaZnacka = stavbaDetail.Stavba.Znacka;
                ganttChart.StavbaNazev = stavbaDetail.Stavba.Nazev;
                ganttChart.FazeHGM = stavbaDetail.Varianta.Faze;
                menuButtonPorovnaniSPlanem.MyEnabled = ganttChart.FazeHGM == 1;
                // When the comparison button is disabled, the comparison, exceeded-date and
                // changed-only views are all switched off. The last two buttons stay usable only
                // through the financial-plan comparison, because the plan comparison was just
                // unchecked.
                if (!menuButtonPorovnaniSPlanem.MyEnabled)
                {
                    menuButtonPorovnaniSPlanem.Checked = false;
                    ganttChart.ZobrazPorovnaniSPlanem = false;
                    ganttChart.ClearDateCompare();
                    menuButtonShowOutOfDate.Checked = false;
                    ganttChart.ShowExceededDate = false;
                    menuButtonShowOutOfDate.MyEnabled = menuButtonPorovFinPlan.Checked | menuButtonPorovnaniSPlanem.Checked;
                    menuButtonShowChanged.Checked = false;
                    ganttChart.ShowOnlyChanged = false;
                    menuButtonShowChanged.MyEnabled = menuButtonPorovFinPlan.Checked | menuButtonPorovnaniSPlanem.Checked;

                }
                // Phase 0 checks Plan and phase 1 checks Realizace; any other phase value leaves
                // both unchecked.
                menuButtonPlan.Checked = ganttChart.FazeHGM == 0;
                menuButtonRealizace.Checked = ganttChart.FazeHGM == 1;
            }
            else
            {
                // The root built above is discarded with the exception, and nothing is returned to
                // the caller.
                throw new Exception("Nenalezen detail varinaty");
            }

            root.TerminationsVazby = new List<TerminationVazby>();

            // Only interruption links flagged for the variant and having no tree node code belong
            // to the root.
            var pom = from w in data.PreruseniVazby
                      where w.Varianta == true && !w.K_rstrom.HasValue
                      select w;

            if (pom != null)
            {
                foreach (AspeServer.Interface.SharedDTO.HGMPreruseniVazby item in pom)
                {
                    // An interruption link whose code is missing from the interruption codebook is
                    // skipped silently.
                    if (data.CiselnikPreruseni.FirstOrDefault(f => f.Kod == item.K_Preruseni) != null)
                    {
                        root.TerminationsVazby.Add(new TerminationVazby
                        {
                            KodVazba = item.Kod,
                            KodCiselnik = item.K_Preruseni
                        });

                    }
                }
            }

            List<NonLinearPriceClass> pom1 = null;
            if (data.Rozpis != null && data.Rozpis.Count > 0)
            {
                // Each planned monthly amount is divided by the factor and dated on the first day
                // of its month. For example, with a factor of 1000, a plan of 25000 for month 3 of
                // 2024 gives 25 on that month's first day, rounded to the variant's decimals.
                pom1 = (from r in data.Rozpis
                       where r.K_rstrom == @var.KodRstrom && r.CenaPlan != null
                       select new NonLinearPriceClass(new DecimalEx(r.CenaPlan.Value / (fZaokrouhleniCeny != 0 ? fZaokrouhleniCeny : 1), @var.Decimals), new DateTime(r.Rok, r.Mesic, 1)) { Kod = r.Kod }).ToList();
                // The budget is assigned only when at least one planned row matched; otherwise
                // this branch does not assign it.
                if (pom1 != null && pom1.Count > 0)
                {
                    root.NonLinearBudget = new ObservableCollectionEx<NonLinearPriceClass>(pom1);
                }
                var realPrices = data.Rozpis.Where(r => r.K_rstrom == @var.KodRstrom && r.CenaSkut != null).ToList();
                // Real prices are keyed by the first day of the month and scaled by the same
                // factor as the plan.
                realPrices.ForEach(r => root.MonthRealPrices.Add(new DateTime(r.Rok, r.Mesic, 1), (decimal)r.CenaSkut / (fZaokrouhleniCeny != 0 ? fZaokrouhleniCeny : 1)));
            }
            else
            {
                root.NonLinearBudget = null;
            }

            // The children are built only after the root is fully filled, so the two checks below
            // see the whole tree.
            FillChild(data, @var, root, 1, ganttsett);

           // Only the root's finished state is adjusted here, because kontrolaHotovo does not
           // recurse.
           kontrolaTypPozice(root);
           kontrolaHotovo(root);
            nodes.Add(root);

            #endregion

            return nodes;
        }

        /// <summary>
        /// Walks the subtree depth-first: each parent's TypPozice becomes the OR of its children's
        /// results, and leaves keep their own value. For example, children false and true make the
        /// parent true, even if it was loaded as false.
        /// </summary>
        private bool kontrolaTypPozice(Node nod) 
        {
            bool pozice = false;
            if (nod.Childs != null && nod.Childs.Count > 0)
            {
                foreach (var child in nod.Childs)
                {
                    pozice |= kontrolaTypPozice(child);
                }
                nod.TypPozice = pozice;
                return nod.TypPozice;
            }
            else
            {
                return nod.TypPozice;
            }
        }

        /// <summary>
        /// Marks a node that has children with Hotovo = -1; a node without children keeps its
        /// loaded value.
        /// </summary>
        private void kontrolaHotovo(Node nod) 
        {
            if (nod.HasChildren)
            {
                nod.Hotovo = -1;
            }
        }

        /// <summary>
        /// Načti propojení úzlů
        /// </summary>
        private static void NaplnVazby(AspeServer.Interface.SharedDTO.HGMResult data, Node node)
        {
            // When Vazby is null, the node's dependency list is left untouched.
            if (data.Vazby != null)
            {
                // Both outgoing and incoming links of the node are taken, so one link is listed on
                // both of its end nodes when each is passed in.
                var vazby = data.Vazby.Where(v => v.k_r_strom_do == node.KodRStrom || v.k_r_strom_od == node.KodRStrom);
                // The list is created only when a link matches and none exists yet; an existing
                // list is appended to.
                if (vazby.Count() > 0 && node.Dependencis == null)
                {
                    node.Dependencis = new List<Dependency>();
                }
                foreach (var vazba in vazby)
                {
                    Dependency dependency = new Dependency
                    {
                        Kod = vazba.Kod,
                        StartNodeKodRStrom = vazba.k_r_strom_od,
                        EndNodeKodRStrom = vazba.k_r_strom_do,
                        Delay = vazba.MinOdstup
                    };
                    // 1 maps to SS, 2 to SF and 3 to FS; any other value, including 0, falls to
                    // FF.
                    switch (vazba.TypVazby)
                    {
                        case 1:
                            dependency.DependencyType = DependencyTypes.SS;
                            break;
                        case 2:
                            dependency.DependencyType = DependencyTypes.SF;
                            break;
                        case 3:
                            dependency.DependencyType = DependencyTypes.FS;
                            break;
                        default:
                            dependency.DependencyType = DependencyTypes.FF;
                            break;
                    }
                    node.Dependencis.Add(dependency);

                }
            }
        }

        #endregion

        #region Ulozeni dat

        /// <summary>
        /// Returns the result of UlozData, or false without saving when the server check reports an
        /// exception. The refresh flag is only passed on.
        /// </summary>
        private bool KontrolaPredUlozenim(bool refresh)
        {
            bool saved = false;
            List<HGMErrWarnControlClass> razitka = new List<HGMErrWarnControlClass>();
            Dictionary<int, Node> slovnik = new Dictionary<int, Node>();
            // The list must be fresh before VratRazitkaUzlov runs, because that method appends
            // each node's before-save errors to it.
            _loadingErrors = new HgmNodeErrorsList();
            VratRazitkaUzlov(ganttChart.GridDefdata.Source, ref razitka, ref slovnik);

            // Backed-up milestones and activities whose code is no longer in the tree still send
            // their stamps, so the server checks them too.
            foreach (HGMErrWarnControlClass item in zalohaMilnikuACinnosti)
            {
                if (!slovnik.ContainsKey(item.KodRStrom))
                    razitka.Add(item);
            }



            Result_HGM_CheckDBChanges results = modulHarmonogram.HGM_CheckDBChanges(razitka, this.kodVarianty);
            if (results.ExceptionInfo != null)
            {
                System.Windows.MessageBox.Show(String.Format("Při kontrole změn provedených v databázi došlo k chybě.\n\n\nChyba: {0}", results.ExceptionInfo), "ASPE", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            if (_loadingErrors == null) _loadingErrors = new HgmNodeErrorsList();

            if (results.Data != null)
            {
                foreach (HGMErrWarnControlClass item in results.Data)
                {
                    // Server results for codes outside the tree, such as the backup entries above,
                    // are not attached as node errors.
                    if (slovnik.ContainsKey(item.KodRstrom))
                    {
                        HgmNodeError err = new HgmNodeError(slovnik[item.KodRstrom], item.ErrorType, null);
                        slovnik[item.KodRstrom].Errors.Add(err);
                        _loadingErrors.Add(err);
                    }
                }
            }

            // Both branches save; they differ only in the warning shown and in whether the error
            // list is kept for display.
            if (_loadingErrors.All.Count(i => i.LoadingType.Contains(HgmErrorLoadingType.BeforeSave)) > 0)
            {
                MessageBox.Show("Pozor chyby pri ukladani!");
                saved = UlozData(razitka, refresh);
            }
            else
            {
                saved = UlozData(razitka, refresh);
                _loadingErrors = null;
            }
            return saved;
        }

        // klonovat nemusim, beru aktualizovany stav od uzivatele, v propojeni na serveru jsou jen kody
        private void VratRazitkaUzlov(IEnumerable<Node> nodes, ref List<HGMErrWarnControlClass> ret, ref Dictionary<int, Node> slovnik)
        {
            // A node with a negative Kod or no detail is skipped together with its whole subtree,
            // because the recursion sits inside the check.
            foreach (Node ganttNode in nodes)
            {
                if (ganttNode.Kod >= 0 && ganttNode.NodeDetail != null)
                {
                    NodeDetail detail = ganttNode.NodeDetail;
                    // The node type is sent as a number: 11 for the variant, 12 for an activity
                    // type, 14 for a basic part, 43 for an HGM activity and 26 for any other type.
                    ret.Add(new HGMErrWarnControlClass
                    {
                        KodRStrom = ganttNode.KodRStrom,
                        Razitko = detail.Razitko,
                        TypUzlu = detail.Typ == TYP_UZLU.STAVBA_VARIANTA ? 11 :
                        detail.Typ == TYP_UZLU.C_TYP_CINNOSTI ? 12 :
                        detail.Typ == TYP_UZLU.ZAKLADNI_DIL ? 14 :
                        detail.Typ == TYP_UZLU.HMG_Cinnost ? 43 :
                        26,
                        Kod = ganttNode.Kod,
                        Zahajeni = ganttNode.Start,
                        Dokonceni = ganttNode.End
                    });
                    // Dictionary.Add throws on a duplicate KodRStrom, so each tree code must be
                    // unique.
                    slovnik.Add(ganttNode.KodRStrom, ganttNode);
                    if (ganttNode.Errors.Count > 0)
                    {
                        // Errors whose only loading type is BeforeSave are removed first, so they
                        // come from the current check and not an earlier one. Those that also have
                        // other types are then copied into _loadingErrors.
                        ganttNode.Errors.All.Where(i => i.LoadingType.Length == 1 && i.LoadingType.Contains(HgmErrorLoadingType.BeforeSave)).ToList().ForEach(i => ganttNode.Errors.Remove(i));
                        _loadingErrors.Add(ganttNode.Errors.GetErrsWarnsByLoadingType(HgmErrorLoadingType.BeforeSave), false);
                    }

                    if (ganttNode.HasChildren)
                    {
                        VratRazitkaUzlov(ganttNode.Childs, ref ret, ref slovnik);
                    }
                }
            }
        }


        /// <summary>
        /// Zeptej se pri zavirani na ulozeni dat
        /// </summary>
        /// <returns></returns>
        public System.Windows.Forms.DialogResult DotazNaSave()
        {
            // No is returned when nothing changed. Yes leads to the check and save, and a failed
            // save turns it into Cancel so the caller can stop closing.
            System.Windows.Forms.DialogResult rtn = DialogResult.No;
            if (ganttChart.JeZmena())
            {
                rtn = MessageBox.Show("Data v harmonogramu byla změněna. Chcete je uložit?", "ASPE", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (rtn == DialogResult.Yes)
                {
                    if (!KontrolaPredUlozenim(false))
                        rtn = DialogResult.Cancel;
                }
            }
            return rtn;
        }


        /// <summary>
        /// Nastavení data aktualizace pro zadanou variantu
        /// </summary>
        /// <param name="datum"></param>
        public void SetDatumAktualizace(DateTime? datum)
        {
            modulHarmonogram.Set_Varianta_DatumAktualizace(this.kodVarianty, datum);
        }

        private void NastavDatumAktualizace()
        {
            // The dialog starts at today's date. A confirmed date is first stored on the server
            // for the variant, then set on the chart, and the canvas and header are redrawn.
            WinSetUpdateDate WUpDate = new WinSetUpdateDate(DateTime.Now.Date);
            if (WUpDate.ShowDialog() == true)
            {
                this.SetDatumAktualizace(WUpDate.Datum);
                ganttChart.SetDatumAktualizace(WUpDate.Datum);
                ganttChart.GanttControl.GanttCanvasControl.InvalidateVisual();
                ganttChart.GanttControl.GanttHeaderControl.InvalidateVisual();
            }
        }

        #endregion

        #region Indexace

        private void ReindexWBS()
        {
            // Reindexing needs a selected node, loaded grid data and an editable chart. Choosing
            // all nodes climbs to the root, so the whole tree is renumbered instead of the
            // selected subtree.
            Node selectedNode = this.ganttChart.GanttGridControl.SelectedItem as Node;
            if (selectedNode != null && this.ganttChart.GridDefdata != null)
            {
                if (!ganttChart.IsGanttReadOnly)
                {
                    ReindexWBS dialog = new ReindexWBS();
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        if (dialog.AllNode())
                        {
                            while (selectedNode.Parent != null)
                            {
                                selectedNode = selectedNode.Parent;
                            }
                        }
                        // The changing and changed notifications wrap the reindex so that
                        // listeners see it as one change.
                        selectedNode.RaisePropertyChanging("WBS Reindex");
                        selectedNode.ReindexWBSChildren();
                        selectedNode.RaisePropertyChanged("WBS Reindex");
                    }
                }
            }
        }
        #endregion


        private bool UlozData(List<HGMErrWarnControlClass> razitka, bool refresh)
        {
            // A null result ends the save before any server call.
            PripravaSaveParam dataToSave = this.PripravData_Ulozeni();
            if (dataToSave == null)
            {
                return false;

            }

            // The stamps collected in the check travel with the save as Detaily.
            if (razitka != null)
                dataToSave.Detaily = razitka;

            // A null result means success; any returned object is treated as a failure, and its
            // exception text is shown.
            var results = modulHarmonogram.Save_HGM_Data(dataToSave);

            if (results != null)
            {
                System.Windows.MessageBox.Show(String.Format("Při ukládání došlo k chybě.\n\n\nText chyby: {0}", results.ExceptionInfo), "ASPE", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
                       
            return true;
        }

        private PripravaSaveParam PripravData_Ulozeni()
        {
            List<AspeServer.Interface.SharedDTO.HGMData> cinnosti = new List<AspeServer.Interface.SharedDTO.HGMData>();
            List<AspeServer.Interface.SharedDTO.HGMVazby> vazby = new List<AspeServer.Interface.SharedDTO.HGMVazby>();
            List<AspeServer.Interface.SharedDTO.HGMPreruseniVazby> preruseniVazby = new List<AspeServer.Interface.SharedDTO.HGMPreruseniVazby>();
            List<AspeServer.Interface.SharedDTO.Ciselnik_Preruseni_Det_Dto> preruseniCiselnik = new List<AspeServer.Interface.SharedDTO.Ciselnik_Preruseni_Det_Dto>();
            List<AspeServer.Interface.SharedDTO.HGMRozpis> rozpis = new List<AspeServer.Interface.SharedDTO.HGMRozpis>();
            List<AspeServer.Interface.SharedDTO.HGMPreruseniRstrom> preruseni = new List<AspeServer.Interface.SharedDTO.HGMPreruseniRstrom>();
            
            // The lists are filled by walking the current grid tree, which is passed in by
            // reference.
            this.PripravDataUloz(this.ganttChart.GridDefdata.Source, ref cinnosti, ref vazby, ref preruseniVazby, ref rozpis, ref preruseni);
            // Only codebook entries used by the collected interruption links are sent. For
            // example, links with codes 4 and 7 send only codebook items 4 and 7.
            List<int> listPreruseniVazbyKodyPreruseni = preruseniVazby.Select(s => s.K_Preruseni).ToList();
            return new PripravaSaveParam
            {
                Cinnosti = cinnosti,
                Vazby = vazby,
                NelinearniRozpis = rozpis,
                PreruseniCiselnik = ganttChart.CiselnikPreruseni.Where(ciselnik => listPreruseniVazbyKodyPreruseni.Contains(ciselnik.Kod)).ToList(),
                PreruseniVazby = preruseniVazby,
                PreruseniCinnosti = preruseni,
                RozpisKeSmazani = null,
                k_varianta = this.kodVarianty
            };
        }
    }
}
