/*
 * Builds the Gantt tree of a technological model from a DataSet whose tables are read by position:
 * activities (0), needs (1), dependencies (2), interruption links (3), the interruption catalogue
 * (4) and monthly prices (6). setData hangs each activity row under the passed node by following
 * its dot-separated path, then attaches the activity's needs, interruptions, dependencies and
 * monthly OC/NC sums. Each end date comes from GanttCalendar.GetEnding and the node's
 * interruptions, so interruptions are filled before ends are computed. Afterwards drawn cost,
 * percent done, price and date range are rolled up toward the root, while the shared fields
 * startGantt, endGantt, uzlyCinnosti and referencni are updated along the way.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Data;
using Aspose.Cells;
using AspeServer.Interface.SharedDTO;
using AspeSdilene;
using WpfAspeControls;
using WpfAspeControls.ModulTechnologickyModel;
using WpfAspeControls.GanttChart;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;
namespace modulTechnologickyModel
{
    public partial class modulTechModelControl : AspeControl, IAspeModul
    {
        #region build structure

        /// <summary>
        /// Rows in table 0 are placed by searching children already in the tree, so a parent's row
        /// has to come before its descendants' rows; a row whose top branch is not yet present is
        /// still built but is never linked into the tree or into uzlyCinnosti.
        /// </summary>
        private void setData(DataSet dataGantt, ref ObservableCollection<Node> root, Node node, GanttSeting ganttsett)
        {
            // Settings are loaded only on the first call for the current variant; later calls keep
            // the existing instance.
            Settings = Settings ?? TM_SettingsBo.CreateSettings(@var.NactiDataTMSettings((AktualniVarianta as IRstrom).KodVety));
            // Field<T> throws on DBNull for non-nullable types, so only Den, Mesic and Rok may be
            // empty in table 4; every other column must hold a value.
            var ciselnikPreruseni = dataGantt.Tables[4].AsEnumerable().Select(
                p =>
                    new AspeServer.Interface.SharedDTO.Ciselnik_Preruseni_Det_Dto()
                    {
                        Kod = p.Field<int>("Kod"),
                        Aktivni = p.Field<bool>("Aktivni"),
                        Autor = p.Field<string>("Autor"),
                        Dat_Platnosti_Od = p.Field<DateTime>("Dat_Platnosti_Od"),
                        Dat_Platnosti_Do = p.Field<DateTime>("Dat_Platnosti_Do"),
                        DatumPorizeni = p.Field<DateTime>("DatumPorizeni"),
                        Den = p.Field<int?>("Den"),
                        FixniPreruseni = p.Field<bool>("FixniPreruseni"),
                        Mesic = p.Field<int?>("Mesic"),
                        Nazev = p.Field<string>("Nazev"),
                        Rok = p.Field<int?>("Rok"),
                        Sablona = p.Field<bool>("Sablona"),
                        Trvani = p.Field<int>("Trvani"),
                        Typ = p.Field<bool>("Typ"),
                        Uzivatel = p.Field<string>("Uzivatel"),
                        Znacka = p.Field<string>("Znacka")
                    }).ToList();
            // The Gantt chart keeps the whole catalogue, while the loops below copy only catalogue
            // entries matched by code into each interruption.
            ganttChart.CiselnikPreruseni = ciselnikPreruseni;
            // The list is replaced rather than cleared, so interruption links left over from an
            // earlier build of the same node are dropped.
            node.TerminationsVazby = new List<TerminationVazby>();
            // Only links whose cast_uzlu is TM_Meni and whose k_uzel equals the root node's code
            // become the root's interruption bindings.
            EnumerableRowCollection<DataRow> tayyTb = dataGantt.Tables[3].AsEnumerable().Where(p => p.Field<int>("k_uzel") == node.Kod && p.Field<string>("cast_uzlu") == "TM_Meni");
            if (tayyTb.Any())
            {
                foreach (DataRow prerVar in tayyTb)
                {
                    TerminationVazby preruseni = new TerminationVazby();
                    preruseni.KodVazba = prerVar.Field<int>("kod");
                    // A link whose k_preruseni is not in the catalogue is still added, with
                    // KodVazba set and KodCiselnik left at its default.
                    if (ciselnikPreruseni.Any(p => p.Kod == prerVar.Field<int>("k_preruseni")))
                    {
                        preruseni.KodCiselnik = prerVar.Field<int>("k_preruseni");
                    }
                    node.TerminationsVazby.Add(preruseni);
                }
            }
            // The chart's global calendar is filled from the root node once its interruption
            // bindings are in place.
            ganttChart.NaplGlobalCalendar(node);
            // DataSet.Copy copies both schema and rows, so referencni keeps the input as it was,
            // independent of later changes to dataGantt.
            referencni = dataGantt.Copy();
            // Each row of table 0 becomes one activity node; its needs, interruptions,
            // dependencies and month prices are all read within the same pass.
            foreach (DataRow row in dataGantt.Tables[0].Rows)
            {
                Node nodePred = null;
                Node nodeN = new Node();
                nodeN.Kod = (int)row["kod"];
                nodeN.KodRStrom = (int)row["kod"];
                nodeN.Znacka = row["znacka"].ToString();
                nodeN.Nazev = row["nazev"].ToString();
                // A non-empty cena_cerp marks progress as driven by drawn cost rather than by the
                // stored percentage.
                nodeN.HotovoZCerpani = row["cena_cerp"] != DBNull.Value;
                // Columns tested with "is" fall back to 0 when the value is DBNull, since DBNull
                // is neither int nor decimal.
                nodeN.KodCiselniky = row["k_mj"] is int ? (int)row["k_mj"] : 0;
                nodeN.Price = new DecimalEx(row["oc"] is decimal ? (decimal)row["oc"] : 0, 2);
                nodeN.CenaCerpano = row["cena_cerp"] == DBNull.Value ? 0 : (decimal)row["cena_cerp"];
                nodeN.Hotovo = row["proc_hotovo"] == DBNull.Value ? 0 : (decimal)row["proc_hotovo"];
                // With drawn cost, progress is cena_cerp / price * 100, e.g. 250 drawn of a 1000
                // price gives 25; a zero price yields 0 instead of dividing by zero. Otherwise
                // proc_prostaveno is used, or 0 when empty.
                nodeN.Prostaveno = nodeN.HotovoZCerpani
                    ? row["cena_cerp"] == DBNull.Value || nodeN.Price.Value == decimal.Zero
                        ? decimal.Zero
                        : (decimal)row["cena_cerp"] / nodeN.Price.Value * 100
                    : row["proc_prostaveno"] == DBNull.Value ? 0 : (decimal)row["proc_prostaveno"];
                nodeN.NC = new DecimalEx(row["nc_plan"] is decimal ? (decimal)row["nc_plan"] : 0,2);
                // typ_cinnosti must be a byte equal to 1 to mark a supply activity; any other
                // value, including DBNull, gives a normal node.
                if (row["typ_cinnosti"] is byte && (byte)row["typ_cinnosti"] == 1)
                {
                    nodeN.TypUzlu = TYP_UZLU.GantTpDodavky;
                }
                else
                {
                    nodeN.TypUzlu = TYP_UZLU.Normal;
                }
                // startGantt only moves earlier, so after the loop it holds the earliest raw start
                // among all rows.
                DateTime start = Convert.ToDateTime(row["zahajeni"]);
                if (start < startGantt)
                                startGantt = start;
                // The time of day is removed, so node starts are whole days even when the stored
                // value carries a time.
                nodeN.Start = new DateTime(start.Year,start.Month, start.Day);
                nodeN.Childs = new ObservableCollection<Node>();
                nodeN.Terminations = new List<Termination>();
                nodeN.Dependencis = new List<Dependency>();
                nodeN.Razitko = (byte[])row["razitko"];
                nodeN.TypPozice = (bool)row["rezim_auto"];
                nodeN.Mnozstvi = (row["mnozstvi"] == DBNull.Value ? 0 : (decimal)row["mnozstvi"]);
                nodeN.Pozice = (int)row["pozice"];
                nodeN.IsPotreba = false;
                nodeN.HasPolozky = (int)row["pol"] > 0;
                nodeN.HasPotreby = (int)row["potr"] > 0;
                // Example path "7.5.3": the last segment 3 names the root's child that acts as the
                // branch, and segment 5 is then looked up among that branch's children; segment 0
                // is never used in the lookup.
                string[] predChudci = row["path"].ToString().Split('.');
                // A path with no dot puts the activity directly under the root node at level 1.
                if (predChudci.Length == 1)
                {
                    nodeN.KodRStromPredch = node.KodRStrom;
                    nodeN.Level = 1;
                    nodePred = node;
                    // Expansion is restored from the saved Gantt settings by node code; without
                    // settings every node starts collapsed. Visibility follows whether the parent
                    // is expanded.
                    nodeN.IsExpanded = ganttsett != null && ganttsett.RozbaleneUzly.Exists(p => p == nodeN.Kod);
                    nodeN.IsVisible = node.IsExpanded;
                    node.Childs.Add(nodeN);
                    uzlyCinnosti.Add(nodeN);
                }
                else
                {
                    int poradVetve = predChudci.Length - 2;
                    // If the branch named by the last segment is not among the root's children,
                    // the row is skipped for placement and Parent later stays null.
                    Node vetev = node.Childs.Where(p => p.Kod == Convert.ToInt32(predChudci[predChudci.Length - 1])).FirstOrDefault();
                    if (vetev != null)
                    {
                        ObservableCollection<Node> level = vetev.Childs;
                        int poradi = 1;
                        Node nodePredChudca = null;
                        // Segments are matched from index 1 upward, each one inside the children
                        // of the node found for the previous segment.
                        for (int i = poradVetve; i > 0; i--)
                        {
                            foreach (Node node2 in level)
                            {
                                if (node2.Kod == Convert.ToInt32(predChudci[poradi]))
                                {
                                    nodePredChudca = node2;
                                    break;
                                }
                            }
                            poradi++;
                            // When the very first middle segment is not found, the walk stops and
                            // the activity is attached directly to the branch.
                            if (nodePredChudca == null)
                                break;
                            level = nodePredChudca.Childs;
                        }
                        // The new node's level is always one deeper than the node it is attached
                        // to.
                        if (nodePredChudca == null)
                        {
                            nodePred = vetev;
                            nodeN.KodRStromPredch = vetev.KodRStrom;
                            nodeN.IsExpanded = ganttsett != null && ganttsett.RozbaleneUzly.Exists(p => p == nodeN.Kod);
                            nodeN.IsVisible = vetev.IsExpanded;
                            nodeN.Level = vetev.Level + 1;
                            vetev.Childs.Add(nodeN);
                            uzlyCinnosti.Add(nodeN);
                        }
                        else
                        {
                            nodePred = nodePredChudca;
                            nodeN.KodRStromPredch = nodePredChudca.KodRStrom;
                            nodeN.IsExpanded = ganttsett != null && ganttsett.RozbaleneUzly.Exists(p => p == nodeN.Kod);
                            nodeN.IsVisible = nodePredChudca.IsExpanded;
                            nodeN.Level = nodePredChudca.Level + 1;
                            nodePredChudca.Childs.Add(nodeN);
                            uzlyCinnosti.Add(nodeN);
                        }
                    }
                }
                // Needs are matched to the activity through k_uzel and become its children one
                // level deeper, each with a zero price.
                EnumerableRowCollection<DataRow> potreby = dataGantt.Tables[1].AsEnumerable().Where((DataRow value) => value.Field<int>("k_uzel") == nodeN.KodRStrom);
                if (potreby.Count() > 0)
                {
                    foreach (DataRow rowPot in potreby)
                    {
                        Node nodePot = new Node();
                        // typ_potreby 1 gives a supply need; any other value, including null,
                        // gives a need to be linked.
                        nodePot.TypUzlu = rowPot.Field<byte?>("typ_potreby") == 1 ? TYP_UZLU.GantTpDodavky : TYP_UZLU.GantKPodvazani;
                        nodePot.IsPotreba = true;
                        nodePot.Kod = rowPot.Field<int>("kod");
                        nodePot.KodRStromPredch = nodeN.KodRStrom;
                        nodePot.KodRStrom = rowPot.Field<int>("kod");
                        nodePot.Znacka = rowPot.Field<string>("znacka");
                        nodePot.Nazev = rowPot.Field<string>("nazev");
                        nodePot.NC = new DecimalEx(rowPot["nc_plan"] == DBNull.Value ? 0 : rowPot.Field<decimal>("nc_plan"),2);
                        nodePot.Price = new DecimalEx(0,2);
                        nodePot.Start = rowPot.Field<DateTime>("zahajeni");
                        nodePot.PKV = rowPot.Field<string>("PKV");
                        nodePot.Hotovo = rowPot["proc_hotovo"] is decimal ? (decimal)rowPot["proc_hotovo"] : 0;
                        nodePot.Level = nodeN.Level + 1;
                        nodePot.TypPozice = rowPot.Field<bool>("rezim_auto");
                        // A need's expansion flag is looked up with its parent activity's code,
                        // and it is visible only if that activity is expanded.
                        nodePot.IsExpanded = ganttsett != null && ganttsett.RozbaleneUzly.Exists(p => p == nodeN.Kod);
                        nodePot.IsVisible = nodeN.IsExpanded;
                        nodePot.Childs = new ObservableCollection<Node>();
                        nodePot.Terminations = new List<Termination>();
                        nodePot.Dependencis = new List<Dependency>();
                        // Need interruptions come from table 3 rows marked TM_PotrebaUzlu; links
                        // to codes missing from the catalogue are dropped and the new Termination
                        // is discarded.
                        EnumerableRowCollection<DataRow> tayyPotreby = dataGantt.Tables[3].AsEnumerable().Where(p => p.Field<int>("k_uzel") == nodePot.Kod && p.Field<string>("cast_uzlu") == "TM_PotrebaUzlu");
                        if (tayyPotreby.Any())
                        {
                            foreach (DataRow prerCin in tayyPotreby)
                            {
                                Termination preruseni = new Termination();
                                // The catalogue flag Typ chooses between the Ciselnik and Vazba
                                // interruption kinds.
                                if (ciselnikPreruseni.Any((p) => p.Kod == prerCin.Field<int>("k_preruseni")))
                                {
                                    var cPreruseni = ciselnikPreruseni.First((p) => p.Kod == prerCin.Field<int>("k_preruseni"));
                                    preruseni.KodVazba = prerCin.Field<int>("kod");
                                    preruseni.KodCiselnik = cPreruseni.Kod;
                                    preruseni.Typ = cPreruseni.Typ ? Typ_Preruseni.Ciselnik : Typ_Preruseni.Vazba;
                                    preruseni.Znacka = cPreruseni.Znacka;
                                    preruseni.Nazev = cPreruseni.Nazev;
                                    // The date is built from catalogue Rok, Mesic and Den; the int
                                    // casts throw if any of them is null.
                                    preruseni.Start = new DateTime((int)cPreruseni.Rok, (int)cPreruseni.Mesic, (int)cPreruseni.Den);
                                    // The end is inclusive: Trvani 3 starting on day 10 ends on
                                    // day 12.
                                    preruseni.End = preruseni.Start.AddDays(cPreruseni.Trvani - 1);
                                    preruseni.Razitko = prerCin.Field<byte[]>("razitko");
                                    nodePot.Terminations.Add(preruseni);
                                    preruseni.PropertyChanged += preruseni_PropertyChanged;
                                }
                            }
                        }
                        nodePot.Razitko = rowPot.Field<byte[]>("razitko");
                        nodePot.Pozice = rowPot.Field<int>("pozice");
                        // The end is computed only after the need's interruptions are filled,
                        // because GetEnding takes them into account.
                        nodePot.End = GanttCalendar.GetEnding(nodePot.Start, rowPot.Field<int>("delka"), nodePot.Terminations);
                        nodePot.Parent = nodeN;
                        // A dependency row is picked up when this need is either endpoint, so a
                        // link between two needs of the tree is added to both of them.
                        EnumerableRowCollection<DataRow> vazby = dataGantt.Tables[2].AsEnumerable().Where((DataRow v) => v.Field<int?>("k_tm_potreba_A") == nodePot.Kod || v.Field<int?>("k_tm_potreba_B") == nodePot.Kod);
                        foreach (DataRow item2 in vazby)
                        {
                            // Each endpoint is the need code when the k_tm_potreba column has a
                            // value, otherwise the activity code, and its type records which of
                            // the two it was.
                            Dependency item = new Dependency
                            {
                                Delay = item2.Field<int>("min_odstup"),
                                DependencyType = (DependencyTypes)item2.Field<byte>("typ_vazby"),
                                StartNodeKodRStrom = ((!item2.Field<int?>("k_tm_potreba_A").HasValue) ? item2.Field<int>("k_tm_cinnost_A") : item2.Field<int>("k_tm_potreba_A")),
                                EndNodeKodRStrom = ((!item2.Field<int?>("k_tm_potreba_B").HasValue) ? item2.Field<int>("k_tm_cinnost_B") : item2.Field<int>("k_tm_potreba_B")),
                                StartNodeTyp = (item2.Field<int?>("k_tm_potreba_A").HasValue ? TYP_UZLU.GantKPodvazani : TYP_UZLU.Normal),
                                EndNodeTyp = (item2.Field<int?>("k_tm_potreba_B").HasValue ? TYP_UZLU.GantKPodvazani : TYP_UZLU.Normal),
                                Kod = item2.Field<int>("kod"),
                                Razitko = item2.Field<byte[]>("razitko")
                            };
                            nodePot.Dependencis.Add(item);
                        }
                        // Handlers are attached only after every property is set, so the
                        // assignments above do not reach them.
                        nodePot.PropertyChanged += nodePot_PropertyChanged;
                        nodeN.Childs.Add(nodePot);
                        uzlyCinnosti.Add(nodePot);
                    }
                }

                // Activity interruptions use table 3 rows marked TM_NUzlu and must be present
                // before the end date is computed below.
                EnumerableRowCollection<DataRow> tayy = dataGantt.Tables[3].AsEnumerable().Where(p => p.Field<int>("k_uzel") == nodeN.KodRStrom && p.Field<string>("cast_uzlu") == "TM_NUzlu");
                if (tayy.Any())
                {
                    foreach (DataRow prerCin in tayy)
                    {
                        Termination preruseni = new Termination();
                        if(ciselnikPreruseni.Any((p) => p.Kod == prerCin.Field<int>("k_preruseni")))
                        {
                            var cPreruseni = ciselnikPreruseni.First((p) => p.Kod == prerCin.Field<int>("k_preruseni"));
                            preruseni.KodVazba = prerCin.Field<int>("kod");
                            preruseni.KodCiselnik = cPreruseni.Kod;
                            preruseni.Typ = cPreruseni.Typ ? Typ_Preruseni.Ciselnik : Typ_Preruseni.Vazba;
                            preruseni.Znacka = cPreruseni.Znacka;
                            preruseni.Nazev = cPreruseni.Nazev;
                            preruseni.Start = new DateTime((int)cPreruseni.Rok, (int)cPreruseni.Mesic, (int)cPreruseni.Den);
                            preruseni.End = preruseni.Start.AddDays(cPreruseni.Trvani - 1);
                            preruseni.Razitko = prerCin.Field<byte[]>("razitko");
                            nodeN.Terminations.Add(preruseni);
                            preruseni.PropertyChanged += preruseni_PropertyChanged;
                        }
                    }
                }
                // delka is read directly as int and throws if the column is DBNull.
                nodeN.Duration = (int)row["delka"];
                nodeN.Parent = nodePred;
                // The end date is computed here from the start, the duration and the
                // interruptions, and the node's own End is set from it.
                DateTime Konec = GanttCalendar.GetEnding(nodeN.Start, nodeN.Duration, nodeN.Terminations);
                nodeN.End = Konec;
                // endGantt only moves later, so after the loop it holds the latest computed end.
                if (Konec > endGantt)
                    endGantt = Konec;
                // As with needs, an activity dependency is picked up from either side, with each
                // endpoint resolved to a need code when the potreba column is filled.
                EnumerableRowCollection<DataRow> vazbytady = dataGantt.Tables[2].AsEnumerable().Where((DataRow v) => v.Field<int?>("k_tm_cinnost_A") == nodeN.KodRStrom || v.Field<int?>("k_tm_cinnost_B") == nodeN.KodRStrom);
                foreach (DataRow item4 in vazbytady)
                {
                    Dependency item3 = new Dependency
                    {
                        Delay = item4.Field<int>("min_odstup"),
                        DependencyType = (DependencyTypes)item4.Field<byte>("typ_vazby"),
                        StartNodeKodRStrom = ((!item4.Field<int?>("k_tm_potreba_A").HasValue) ? item4.Field<int>("k_tm_cinnost_A") : item4.Field<int>("k_tm_potreba_A")),
                        EndNodeKodRStrom = ((!item4.Field<int?>("k_tm_potreba_B").HasValue) ? item4.Field<int>("k_tm_cinnost_B") : item4.Field<int>("k_tm_potreba_B")),
                        StartNodeTyp = (item4.Field<int?>("k_tm_potreba_A").HasValue ? TYP_UZLU.GantKPodvazani : TYP_UZLU.Normal),
                        EndNodeTyp = (item4.Field<int?>("k_tm_potreba_B").HasValue ? TYP_UZLU.GantKPodvazani : TYP_UZLU.Normal),
                        Kod = item4.Field<int>("kod"),
                        Razitko = item4.Field<byte[]>("razitko")
                    };
                    nodeN.Dependencis.Add(item3);
                }
                // The dictionaries are created only when at least one month row exists, so an
                // activity without rows in table 6 keeps them null.
                EnumerableRowCollection<DataRow> listMesicu = dataGantt.Tables[6].AsEnumerable().Where(p => p.Field<int>("k_uzel") == nodeN.KodRStrom);
                foreach (DataRow rad in listMesicu ) {
                    if (nodeN.MonthPriceOC == null)
                    {
                        nodeN.MonthPriceOC = new Dictionary<DateTime, decimal>( );
                    }
                    if (nodeN.MonthPriceNC == null)
                    {
                        nodeN.MonthPriceNC = new Dictionary<DateTime, decimal>();
                    }
                    int mesic = rad.Field<int>("mesic");
                    int rok = rad.Field<int>("rok");
                    // Each month row is keyed by the last day of its month, e.g. month 4 gives day
                    // 30.
                    DateTime datum = new DateTime( rok ,mesic, DateTime.DaysInMonth( rok,mesic));
                    // A month that ends after the activity is keyed by the activity's End instead,
                    // so the key never lies past the end.
                    if(datum.Date > nodeN.End.Date)
                    {
                        datum = nodeN.End;
                    }
                    decimal oc = -1;
                    decimal nc = -1;
                    // TryParse writes 0 on failure, so an empty or unparsable OC or NC value is
                    // added as 0.
                    decimal.TryParse(rad["OC"].ToString(), out oc);
                    decimal.TryParse(rad["NC"].ToString(), out nc);
                    // Rows falling on the same key are summed, so OC and NC accumulate per date.
                    if (oc != -1)
                    {
                        if (!nodeN.MonthPriceOC.Keys.Contains(datum))
                        {
                            nodeN.MonthPriceOC.Add(datum, oc);
                        }
                        else
                        {
                            nodeN.MonthPriceOC[datum] += oc;
                        }
                    }
                    if (nc != -1)
                    {
                        if (!nodeN.MonthPriceNC.Keys.Contains(datum))
                        {
                            nodeN.MonthPriceNC.Add(datum, nc);
                        }
                        else
                        {
                            nodeN.MonthPriceNC[datum] += nc;
                        }
                    }
                }
                // The handler is attached last so that building the node raises nothing through
                // it.
                nodeN.PropertyChanged += nodeN_PropertyChanged;
            }
            // countNcOc runs on the first root before its month totals are combined from its
            // children.
            countNcOc(root[0]);
            // The first root's month totals are the per-date sums over its direct children's
            // dictionaries, so two children each with 100 on the same date give 200.
            root[0].MonthPriceOC = root[0].Childs.SelectMany(p => p.MonthPriceOC).GroupBy(p => p.Key).ToDictionary(keyvaluepair => keyvaluepair.Key, el => el.Sum(pom => pom.Value));
            root[0].MonthPriceNC = root[0].Childs.SelectMany(p => p.MonthPriceNC).GroupBy(p => p.Key).ToDictionary(keyvaluepair => keyvaluepair.Key, el => el.Sum(pom => pom.Value));
            // From each collected node whose predecessor code is null, the walk climbs the Parent
            // chain and recomputes every ancestor on the way.
            foreach (Node item in uzlyCinnosti.Where(p => p.KodRStromPredch == null))
            {
                Node par = item.Parent;
                while (par != null)
                {
                    // Drawn cost includes all children, needs too, while the price base counts
                    // only non-need children.
                    decimal polZcin = par.Childs.Where(p => !p.IsPotreba).Sum(p5 => p5.Price.Value);
                    decimal cenCer = par.Childs.Sum(p5 => p5.CenaCerpano);
                    par.CenaCerpano = cenCer;
                    // Example: non-need children priced 400 and 600 with drawn costs 100 and 200
                    // give 300 / 1000 * 100 = 30; a zero base gives 0.
                    par.Hotovo = ((polZcin == decimal.Zero) ? decimal.Zero : (cenCer / polZcin * 100m));
                    par = par.Parent;
                }
            }
            // A root without children gets today as both start and end instead of a span derived
            // from children.
            if (node.Childs.Count > 0)
            {
                node.SetDateByChild();
            }
            else
            {
                node.Start = (node.End = DateTime.Today);
            }
            // NC sums all direct children including needs, whereas Price skips needs, which always
            // carry a zero price here.
            node.NC = new DecimalEx(node.Childs.Sum(p => p.NC.Value), 2);
            node.Price = new DecimalEx(node.Childs.Where(p2 => !p2.IsPotreba).Sum(p3 => p3.Price.Value), 2);
            // The root's percent done is its drawn cost over its price times 100, and 0 when the
            // price is zero.
            node.Hotovo = ((!(node.Price.Value == decimal.Zero)) ? (node.CenaCerpano / node.Price.Value * 100m) : 0m);
        }
        #endregion
    }
}
