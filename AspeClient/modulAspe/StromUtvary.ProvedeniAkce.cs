/*
 * Runs one action chosen for a node of the unit/project/variant tree. ProvedAkci switches on the
 * action value and either hands it to another method or handles it here, mostly through modal
 * dialogs. Import branches that succeed reload or refresh the tree and select the newly created
 * project or variant by its code. The branches share instance state: SeznamXGrid holds the grid
 * selection, HromadnaZmena is set during a bulk phase change, and newKodXLS, th_end and
 * hlaska_progressu are set before the XLS recalculation worker and progress window start. Every
 * branch that reaches its break is followed by a redraw of the main control.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using AspeClient.modulAspe.Akce;
using AspeClient.modulAspe.Akce.ExportyExcel;
using AspeClient.modulAspe.HromadneAkce;
using AspeClient.modulAspe.ImportRozpoctu;
using AspeClient.modulAspe.Komponenty;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeSdilene.Enums;
using UtilityLibrary;

namespace AspeClient.modulAspe
{
    public partial class StromUtvary : AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
    {
        #region IStrom Members

        /// <summary>
        /// uzel is the node the action was invoked on. Several branches reassign it to its parent
        /// before use, so later code in the same branch sees the parent node. OznaceneVGridu holds
        /// the rows marked in the grid. Only the phase-change branch changes this parameter (to
        /// null or to the dialog's sorted codes), and that change never reaches SeznamXGrid.
        /// Branches that leave with return skip the final redraw.
        /// </summary>
        public void ProvedAkci(TreeNode uzel, SeznamAkci VybranaAkce, ArrayList OznaceneVGridu)
        {
            // The grid selection is copied to the field as it was passed in. Nulling or replacing
            // OznaceneVGridu further down changes only the parameter.
            SeznamXGrid = OznaceneVGridu;

            #region vyber akce

            // Assigned only in the V7 import branch and in the two V8 import groups. In the V7
            // import it goes to frmImportRozp3 even when the node is a unit, and in that case it
            // is still null.
            AspeServer.Interface.IVarianta var = null;

            #region akce

            switch (VybranaAkce)
            {
                // Karat and Helios use the same transfer routine, which receives the action value
                // along with the node.
                case SeznamAkci.Karat:
                case SeznamAkci.Helios:
                    PrenosKarat(uzel, VybranaAkce);
                    break;

                // Marks the variant of the node as the base variant.
                case SeznamAkci.NastavitVariantuJakoZakladni:
                    NastavitVariantuJakoZakladni(uzel);
                    break;

                // Converts the variant of the node to a schedule variant.
                case SeznamAkci.PrevestNaHarmonogramovou:
                    NastavitVariantuJakoHarmonogramovou(uzel);
                    break;

                // Changes the phase of one project, or of several projects when the phase dialog
                // returns a list.
                case SeznamAkci.ZmenaFazeStavby:
                    // Pending project data is saved before the phase changes, so the phase dialog
                    // works from saved values. When the VELNEVIO view is open and its save fails, the
                    // action stops here and the phase is left unchanged.
                    if (GlobalObj.hlavniAspeControl.udajeZakazka != null)
                    {
                        // SEZENI pokud mam rozdelane udaje o zakazce, ulozit
                        GlobalObj.hlavniAspeControl.udajeZakazka.vyvolejSaveZmenaStavby();
                        if (GlobalObj.hlavniAspeControl.udajeZakazka.StojimNaVELNEVIO)
                        {
                            if (!GlobalObj.hlavniAspeControl.udajeZakazka.UlozVELNEVIO())
                                return;
                            GlobalObj.hlavniAspeControl.udajeZakazka.RefreshVELNEVIO();
                        }
                    }

                    // The project is found from the element currently selected in the tree, not
                    // from uzel. For a variant the project is its parent. For a project it is the
                    // element itself. Any other element type leaves the method with no message and
                    // no redraw.
                    AspeServer.Interface.IPrvek vybranyUzelSZmenouTyku = AktualniPrvekStromu();
                    AspeServer.Interface.IZakazka zakazkaSeZmenouFaze;
                    if (vybranyUzelSZmenouTyku.TypPrvku == TYP_UZLU.Varianta)
                    {
                        AspeServer.Interface.IVarianta vyb_var = (AspeServer.Interface.IVarianta) vybranyUzelSZmenouTyku;
                        zakazkaSeZmenouFaze = (AspeServer.Interface.IZakazka) vybranyUzelSZmenouTyku.Parent;
                    }
                    else if (vybranyUzelSZmenouTyku.TypPrvku == TYP_UZLU.Zakazka)
                        zakazkaSeZmenouFaze = (AspeServer.Interface.IZakazka) vybranyUzelSZmenouTyku;
                    else
                        return;

                    // Only a user whose code JeSpravce accepts for this project may change its
                    // phase. Anyone else gets a stop-icon message, and the method returns before
                    // the dialog opens.
                    if (!zakazkaSeZmenouFaze.JeSpravce(ModulASPESpravce.KodAktualnihoUzivatele))
                    {
                        MessageBox.Show(StringResource.GetString("strZmenaFazePrava"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    // A bulk change is considered only when more than one row is marked. If the
                    // marked projects are in different phases, the list is dropped and the dialog
                    // opens for the single project alone.
                    if (OznaceneVGridu != null && OznaceneVGridu.Count > 1)
                    {
                        if (!GlobalObj.modulAspeI.StejnaFazeZakazek(OznaceneVGridu))
                        {
                            OznaceneVGridu = null;
                            MessageBox.Show("Hromadnou změnu fáze stavby lze spustit pouze nad stavbami ve stejné fázi", "ASPE", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    // With the TELDAREL parameter set, a bulk change is always turned off, even after
                    // the same-phase check has passed.
                    if (ModulASPESpravce.TELDAREL)
                    {
                        OznaceneVGridu = null;
                        MessageBox.Show("Hromadnou změnu fáze stavby nelze spustit s parametrem TELDAREL", "ASPE", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // The dialog gets the project and the list, which may be null. Passing null
                    // leaves only the single-project path.
                    frmZmenaTypuStavby frmZmenaTypuStavby = new frmZmenaTypuStavby(zakazkaSeZmenouFaze, OznaceneVGridu);
                    if (frmZmenaTypuStavby.ShowDialog() == DialogResult.OK)
                    {
                        Zakazky_VAR_typ_stav zt = (Zakazky_VAR_typ_stav)frmZmenaTypuStavby.Typ_Stav;
                        // AktivSeznam means the user chose the bulk mode. The dialog's KodyTridene
                        // then replaces the list, so the projects are processed in the order the
                        // dialog returns them.
                        if (frmZmenaTypuStavby.AktivSeznam == true)
                        {
                            OznaceneVGridu = frmZmenaTypuStavby.KodyTridene;
                            // HromadnaZmena stays true for every project except the last, and is
                            // cleared just before the last one is processed. For example, with
                            // three codes: pocitadlo is 1 and 2 with the flag true, then 3 equals
                            // Count, so the flag is false before the third ZmenaFazeZakazky call.
                            HromadnaZmena = true;
                            int pocitadlo = 1;
                            foreach (int kodZak in OznaceneVGridu)
                            {
                                // Each code is loaded as a project. Its tree node is found under
                                // type Zakazka by the KodVety of the project's current variant,
                                // because project nodes are looked up by that variant code.
                                AspeServer.Interface.IZakazka zak = ModulASPESpravce.VratZakazku(kodZak);
                                TreeNode uzelOznaceny = new NodeLocator(treeUtvary).Hledej2(TYP_UZLU.Zakazka, zak.VratAktualniVariantu().KodVety);
                                // When no node is found, the selection stays where it was, but the
                                // phase change for that project still runs.
                                if (uzelOznaceny != null)
                                {
                                    treeUtvary.SelectedNode = uzelOznaceny;
                                }
                                if (pocitadlo == OznaceneVGridu.Count)
                                    HromadnaZmena = false;

                                while (GlobalObj.hlavniAspeControl.RefreshXgrid)
                                {
                                }

                                // In bulk mode no tree element or node is passed. Only the
                                // single-project call at the end of this branch passes them.
                                ZmenaFazeZakazky(zak, frmZmenaTypuStavby, null, null);
                                pocitadlo += 1;
                            }

                            // The tree is refreshed once, after all projects have been changed.
                            refreshStrom();
                        }
                        else
                        {
                            // Single change: the project, the dialog with the chosen phase, the
                            // selected tree element and the invoking node are all passed on.
                            ZmenaFazeZakazky(zakazkaSeZmenouFaze, frmZmenaTypuStavby, vybranyUzelSZmenouTyku, uzel);
                        }
                    }
                    break;

                // Excel import. The user may pick several files. Which codes go to frmImpExcel
                // depends on the node type. A unit node passes its own code with zeros for project
                // and variant. A project or variant node passes the unit above it, the project's
                // record code and the node's code. Any other node type opens no import dialog, and
                // the result stays at -1.
                case SeznamAkci.HromadneAkce_ImportExcel:
                    NODEDATA nodedataImpExc = uzel.Tag as NODEDATA;
                    int kodImpExc = -1;
                    OpenFileDialog OFD_ImpExc = new OpenFileDialog();
                    OFD_ImpExc.Filter = StringResource.GetString("strOpenFileDialogExcelFiltr");
                    OFD_ImpExc.Multiselect = true;
                    if (OFD_ImpExc.ShowDialog() == DialogResult.OK)
                    {
                        String[] souboryExcel = OFD_ImpExc.FileNames;
                        // Unit node: only the unit code is known, so the record number and variant
                        // code are both 0.
                        if (nodedataImpExc.TypDatUzlu == TYP_UZLU.Podnik)
                        {
                            using (frmImpExcel f = new frmImpExcel(nodedataImpExc.kod, 0, 0, souboryExcel, false))
                            {
                                // The dialog is shown only if the form was not already disposed
                                // after construction. A cancelled dialog leaves kodImpExc at -1.
                                if (!f.IsDisposed && f.ShowDialog() == DialogResult.OK)
                                {
                                    kodImpExc = f.KodZakazky;
                                }
                            }
                        }
                        else if (nodedataImpExc.TypDatUzlu == TYP_UZLU.Zakazka)
                        {
                            // The project node's code is saved before uzel moves up. After the
                            // move, the tag read belongs to the parent unit.
                            int kodImpExc_zakazka = nodedataImpExc.kod;
                            uzel = uzel.Parent;
                            nodedataImpExc = uzel.Tag as NODEDATA;
                            int kodImpExc_utvar = nodedataImpExc.kod;
                            // The node's code is looked up as a variant. The KodVety of that
                            // variant's parent project becomes the record number passed to the
                            // form.
                            int kodImpExc_cislo_vety = ((AspeServer.Interface.IZakazka)((AspeServer.Interface.IPrvek)ModulASPESpravce.VratVariantu(kodImpExc_zakazka)).Parent).KodVety;

                            using (frmImpExcel f = new frmImpExcel(kodImpExc_utvar, kodImpExc_cislo_vety, kodImpExc_zakazka, souboryExcel, false))
                            {
                                if (!f.IsDisposed && f.ShowDialog() == DialogResult.OK)
                                {
                                    kodImpExc = f.KodZakazky;
                                }
                            }
                        }
                        else if (nodedataImpExc.TypDatUzlu == TYP_UZLU.Varianta)
                        {
                            // Variant node: the project is the variant's parent and the unit is
                            // the project's parent, so no tree navigation is needed.
                            int kodImp_var = nodedataImpExc.kod;
                            AspeServer.Interface.IZakazka pomZak = (AspeServer.Interface.IZakazka)((AspeServer.Interface.IPrvek)ModulASPESpravce.VratVariantu(kodImp_var)).Parent;
                            int kodImp_variaCislo_vety = pomZak.KodVety;
                            using (frmImpExcel f = new frmImpExcel(((AspeServer.Interface.IUtvar)((AspeServer.Interface.IPrvek)pomZak).Parent).KodVety, kodImp_variaCislo_vety, kodImp_var, souboryExcel, false))
                            {
                                if (!f.IsDisposed && f.ShowDialog() == DialogResult.OK)
                                {
                                    kodImpExc = f.KodZakazky;
                                }
                            }
                        }

                        //razeni stromu a oznaceni polozky v StromuAspe

                        if (kodImpExc != -1 && kodImpExc != 0)
                        {
                            // Both -1 (no dialog, or cancelled) and 0 mean nothing was created.
                            // Otherwise the whole tree is refreshed and the returned project code
                            // is located and selected.
                            GlobalObj.hlavniAspeControl.RefreshStromuAspe();
                            NajdiAVyber(TYP_UZLU.Zakazka, kodImpExc);
                        }
                    }

                    break;

                // Resumes an unfinished Excel import. The newest file in the ASPEDATA folder under
                // the user's temp path lists the source workbooks in SOUBOR elements. Those paths
                // go to the same frmImpExcel flow as a new import, with the last argument true.
                case SeznamAkci.HromadneAkce_ImportExcelRozpracovany:
                    string cestaRozpracSOUB = "";
                    string cestaRozpracCHYBY = "";
                    DateTime posledni_vytvoreny = DateTime.MinValue;
                    ArrayList polePrecteSoub = new ArrayList();
                    // GetTempPath returns a path that ends with a separator, so plain
                    // concatenation gives the ASPEDATA folder directly inside the temp directory.
                    string cestaImpXLSRozp = System.IO.Path.GetTempPath() + "ASPEDATA";
                    if (System.IO.Directory.Exists(cestaImpXLSRozp))
                    {
                        System.IO.FileInfo[] data = null;
                        System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(cestaImpXLSRozp);
                        data = d.GetFiles();
                        // An empty folder shows the not-found message and returns, so the redraw
                        // is skipped.
                        if (data.Length == 0)
                        {
                            MessageBox.Show(StringResource.GetString("strImportZExceluNenalezenySoubory"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }

                        // Picks the file with the latest creation time, starting from
                        // DateTime.MinValue so the first file always qualifies. The comparison is
                        // strict, so if two files share the newest time, the one listed first by
                        // GetFiles is kept. For example, times 10:00, 11:00, 11:00 select the
                        // second file.
                        for (Int32 i = 0; i < data.Length; i++)
                        {
                            if (posledni_vytvoreny < data[i].CreationTime)
                            {
                                cestaRozpracSOUB = data[i].FullName;
                                posledni_vytvoreny = data[i].CreationTime;
                            }
                        }

                        // Every element in the file is scanned, not just the root's children. For
                        // each SOUBOR start element, one more Read moves to its content, and that
                        // node's trimmed Value is stored as a path. Other element names are
                        // ignored.
                        using (XmlReader reader = XmlReader.Create(cestaRozpracSOUB))
                        {
                            while (reader.Read())
                            {
                                if (reader.IsStartElement())
                                {
                                    switch (reader.Name)
                                    {
                                        case "SOUBOR":
                                            if (reader.Read()) polePrecteSoub.Add(reader.Value.Trim());
                                            break;
                                    }
                                }
                            }
                        }

                        // No SOUBOR entries found gives the same not-found message as a missing or
                        // empty folder.
                        if (polePrecteSoub.Count != 0)
                        {
                            string[] polePrecteSoubStrg = new string[polePrecteSoub.Count];
                            Int32 pocet = 0;
                            foreach (object pr in polePrecteSoub.ToArray())
                            {
                                // Paths that don't exist are collected as tab-indented lines for
                                // the message. Every path, existing or not, is still copied into
                                // the array.
                                if (!System.IO.File.Exists(pr.ToString()))
                                {
                                    cestaRozpracCHYBY += "\t - " + pr + Environment.NewLine;
                                }

                                polePrecteSoubStrg[pocet] = pr.ToString();
                                pocet++;
                            }

                            // A single missing file cancels the whole resumed import. The message
                            // lists each missing path after the resource text.
                            if (cestaRozpracCHYBY != "")
                            {
                                MessageBox.Show(StringResource.GetString("strImportZExceluNenalezenySouboryVypis") + cestaRozpracCHYBY, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                            else
                            {
                                // From here the flow matches the regular Excel import branch,
                                // including the parent-node lookup for projects. The only
                                // difference is that true is passed as the last argument.
                                NODEDATA nodedataImpExcRozracProv = uzel.Tag as NODEDATA;
                                int kodImpExcRozpracProv = -1;
                                if (nodedataImpExcRozracProv.TypDatUzlu == TYP_UZLU.Podnik)
                                {
                                    using (frmImpExcel f = new frmImpExcel(nodedataImpExcRozracProv.kod, 0, 0, polePrecteSoubStrg, true))
                                    {
                                        if (!f.IsDisposed && f.ShowDialog() == DialogResult.OK)
                                        {
                                            kodImpExcRozpracProv = f.KodZakazky;
                                        }
                                    }
                                }
                                else if (nodedataImpExcRozracProv.TypDatUzlu == TYP_UZLU.Zakazka)
                                {
                                    int kodImpExc_zakazka = nodedataImpExcRozracProv.kod;
                                    uzel = uzel.Parent;
                                    nodedataImpExcRozracProv = uzel.Tag as NODEDATA;
                                    int kodImpExc_utvar = nodedataImpExcRozracProv.kod;
                                    int kodImpExc_cislo_vety = ((AspeServer.Interface.IZakazka)((AspeServer.Interface.IPrvek)ModulASPESpravce.VratVariantu(kodImpExc_zakazka)).Parent).KodVety;

                                    using (frmImpExcel f = new frmImpExcel(kodImpExc_utvar, kodImpExc_cislo_vety, kodImpExc_zakazka, polePrecteSoubStrg, true))
                                    {
                                        if (!f.IsDisposed && f.ShowDialog() == DialogResult.OK)
                                        {
                                            kodImpExcRozpracProv = f.KodZakazky;
                                        }
                                    }
                                }
                                else if (nodedataImpExcRozracProv.TypDatUzlu == TYP_UZLU.Varianta)
                                {
                                    int kodImp_var = nodedataImpExcRozracProv.kod;
                                    AspeServer.Interface.IZakazka pomZak = (AspeServer.Interface.IZakazka)((AspeServer.Interface.IPrvek)ModulASPESpravce.VratVariantu(kodImp_var)).Parent;
                                    int kodImp_variaCislo_vety = pomZak.KodVety;
                                    using (frmImpExcel f = new frmImpExcel(((AspeServer.Interface.IUtvar)((AspeServer.Interface.IPrvek)pomZak).Parent).KodVety, kodImp_variaCislo_vety, kodImp_var, polePrecteSoubStrg, true))
                                    {
                                        if (!f.IsDisposed && f.ShowDialog() == DialogResult.OK)
                                        {
                                            kodImpExcRozpracProv = f.KodZakazky;
                                        }
                                    }
                                }

                                //razeni stromu a oznaceni polozky v StromuAspe

                                if (kodImpExcRozpracProv != -1 && kodImpExcRozpracProv != 0)
                                {
                                    // Same rule as the fresh import: only a code other than -1 and
                                    // 0 triggers the refresh and selection.
                                    GlobalObj.hlavniAspeControl.RefreshStromuAspe();
                                    NajdiAVyber(TYP_UZLU.Zakazka, kodImpExcRozpracProv);
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(StringResource.GetString("strImportZExceluNenalezenySoubory"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    else
                    {
                        MessageBox.Show(StringResource.GetString("strImportZExceluNenalezenySoubory"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                    break;

                // XLS breakdown import. frmImpXLSRozpad is constructed with the unit code, and
                // Init always gets the invoking node's own code and type. A returned variant code
                // starts a background recalculation, and a progress window stays open while it
                // runs.
                case SeznamAkci.HromadneAkce_ImportXLSRozpad:
                    NODEDATA nodedataID_XLS = uzel.Tag as NODEDATA;
                    int kodID_XLS = -1;
                    if (nodedataID_XLS.TypDatUzlu == TYP_UZLU.Podnik)
                    {
                        // The form may close itself during Init. _FrmClosed is checked so the
                        // dialog is not shown in that case.
                        using (frmImpXLSRozpad f = new frmImpXLSRozpad(nodedataID_XLS.kod))
                        {
                            f.Init(nodedataID_XLS.kod, nodedataID_XLS.TypDatUzlu, false);
                            if (!f._FrmClosed && f.ShowDialog() == DialogResult.OK)
                            {
                                kodID_XLS = f.KodVarianty;
                            }
                        }
                    }
                    else if (nodedataID_XLS.TypDatUzlu == TYP_UZLU.Zakazka)
                    {
                        // uzel moves to the parent unit only to read the unit code for the
                        // constructor. nodedataID_XLS is not reassigned, so Init still receives
                        // the project node's code and type.
                        uzel = uzel.Parent;
                        using (frmImpXLSRozpad f = new frmImpXLSRozpad((uzel.Tag as NODEDATA).kod))
                        {
                            f.Init(nodedataID_XLS.kod, nodedataID_XLS.TypDatUzlu, false);
                            if (!f._FrmClosed && f.ShowDialog() == DialogResult.OK)
                            {
                                kodID_XLS = f.KodVarianty;
                            }
                        }
                    }
                    else if (nodedataID_XLS.TypDatUzlu == TYP_UZLU.Varianta)
                    {
                        // Variant node: the unit code is found through the variant's project and
                        // that project's parent unit.
                        int kod_var = nodedataID_XLS.kod;
                        AspeServer.Interface.IZakazka pomZakID_XLS = (AspeServer.Interface.IZakazka)((AspeServer.Interface.IPrvek)ModulASPESpravce.VratVariantu(kod_var)).Parent;
                        int kod_variaCislo_vety = pomZakID_XLS.KodVety;
                        using (frmImpXLSRozpad f = new frmImpXLSRozpad(((AspeServer.Interface.IUtvar)((AspeServer.Interface.IPrvek)pomZakID_XLS).Parent).KodVety))
                        {
                            f.Init(nodedataID_XLS.kod, nodedataID_XLS.TypDatUzlu, false);
                            if (!f._FrmClosed && f.ShowDialog() == DialogResult.OK)
                            {
                                kodID_XLS = f.KodVarianty;
                            }
                        }
                    }

                    //razeni stromu a oznaceni polozky v StromuAspe

                    if (kodID_XLS != -1 && kodID_XLS != 0)
                    {
                        // The new variant code is kept in newKodXLS before the tree refresh and
                        // before the worker starts.
                        newKodXLS = kodID_XLS;
                        GlobalObj.hlavniAspeControl.RefreshStromuAspe();
                        // The "ASPE" call-context data is read here on the calling thread and
                        // handed to ObecnyThread when it is constructed, rather than being read on
                        // the new thread.
                        object dataZContextu = CallContext.GetData("ASPE");
                        th_end = false;
                        // PrepocetImportovanehoXLS is attached as the work handler and
                        // PrepocetXLSHotovo as the completion handler. Both are attached before
                        // Start is called.
                        ObecnyThread prepocetThr = new ObecnyThread(dataZContextu);
                        prepocetThr.OnOperaceProved += PrepocetImportovanehoXLS;
                        prepocetThr.OnOperaceHotova += PrepocetXLSHotovo;
                        Thread thread = new Thread(prepocetThr.Starter);
                        thread.Start();

                        // The progress window runs in infinite mode, with its message text taken
                        // from hlaska_progressu. DoSomeWorkProXLS is queued on the thread pool
                        // with the window as its state. ShowDialog then blocks this method until
                        // the window closes, so the success message comes only after that.
                        ProgressWindow progress = new ProgressWindow();
                        hlaska_progressu = StringResource.GetString("strFrmXLSRozpadPrepocet");
                        progress.InfiniteMode = true;
                        ThreadPool.QueueUserWorkItem(DoSomeWorkProXLS, progress);
                        progress.ShowDialog(this);
                        MessageBox.Show(StringResource.GetString("strFrmXLSRozpadAkceOK"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;

                // Import from the older format, for a unit, project or variant node. Project and
                // variant nodes are checked first. Arzenal-type variants, offer and catalogue
                // price types, and any phase other than DostavaZTK or VDokonceni are refused with
                // a message and a return.
                case SeznamAkci.HromadneAkce_ImportV7:
                case SeznamAkci.HromadneAkce_ImportV72:
                    NODEDATA nodedataImp = uzel.Tag as NODEDATA;
                    object ktery_utvar = null;
                    object kLastVarianta = null;
                    if (nodedataImp.TypDatUzlu == TYP_UZLU.Zakazka || nodedataImp.TypDatUzlu == TYP_UZLU.Varianta)
                    {
                        var = GlobalObj.modulAspeI.OtevriVariantu(nodedataImp.kod);
                        if (Equals(var.VratVlastnost("typ_varianty"), (byte) Typ_Varianty.Arzenal) ||
                            var.TypCeny == TypCeny_Varianta.Nabidkova || var.TypCeny == TypCeny_Varianta.Ciselnikova ||
                            (var.TypStav != Zakazky_VAR_typ_stav.DostavaZTK && var.TypStav != Zakazky_VAR_typ_stav.VDokonceni))
                        {
                            MessageBox.Show(StringResource.GetString("strFunctionNotSupported"),
                                            StringResource.GetString("strASPE"), MessageBoxButtons.OK,
                                            MessageBoxIcon.Hand);
                            return;
                        }
                        if (var.TypCeny == TypCeny_Varianta.Ciselnikova || var.TypCeny == TypCeny_Varianta.Nabidkova)
                        {
                            MessageBox.Show(StringResource.GetString("strFunkceNeniPodporovanaVyberte"));
                            return;
                        }
                        // The variant's grandparent is taken as the unit. Its code is passed to
                        // the import dialogs only if its level equals the highest level in
                        // c_typy_utvaru. Otherwise ktery_utvar stays null. A DBNull maximum also
                        // leaves it null.
                        AspeServer.Interface.IUtvar pomutvar =
                            var.Parent.Parent as AspeServer.Interface.IUtvar;
                        Object typUtvaru = GlobalObj.modulAspeI.VratHodnotu("max(uroven)", "c_typy_utvaru");
                        if (typUtvaru != DBNull.Value)
                        {
                            byte uroven = (byte) typUtvaru;
                            if (pomutvar.VratUroven() == uroven)
                            {
                                ktery_utvar = pomutvar.KodVety;
                            }
                        }
                    }

                    // A unit node gets the same deepest-level test directly on the unit that was
                    // opened.
                    if (nodedataImp.TypDatUzlu == TYP_UZLU.Podnik)
                    {
                        AspeServer.Interface.IUtvar utvar = GlobalObj.modulAspeI.OtevriUtvar(nodedataImp.kod);
                        Object typUtvaru = GlobalObj.modulAspeI.VratHodnotu("max(uroven)", "c_typy_utvaru");
                        if (typUtvaru != DBNull.Value)
                        {
                            byte uroven = (byte) typUtvaru;
                            if (utvar.VratUroven() == uroven)
                            {
                                ktery_utvar = utvar.KodVety;
                            }
                        }
                    }

                    // Runs at most 10 dialog rounds. Retry reopens the standard import dialog,
                    // Ignore opens the calculation-offer import dialog, and any other result ends
                    // the loop. For example, Retry, Ignore, Retry, then OK takes four rounds. If
                    // the tenth round still returns Retry or Ignore, the loop stops without
                    // reloading the tree.
                    DialogResult dialogResult = DialogResult.Retry;
                    string lastSoubor = string.Empty;
                    for (int i = 10;
                         i > 0 && (dialogResult == DialogResult.Retry || dialogResult == DialogResult.Ignore); i--)
                    {
                        if (dialogResult == DialogResult.Retry)
                        {
                            using (frmImportRozp3 frmImp = new frmImportRozp3(@var, ktery_utvar))
                            {
                                // A unit node passes null as the code. Project and variant nodes
                                // pass the node's own code.
                                switch (nodedataImp.TypDatUzlu)
                                {
                                    case TYP_UZLU.Zakazka:
                                        dialogResult = frmImp.ShowDialog(nodedataImp.TypDatUzlu, nodedataImp.kod,
                                                                         ktery_utvar, lastSoubor);
                                        break;
                                    case TYP_UZLU.Podnik:
                                        dialogResult = frmImp.ShowDialog(nodedataImp.TypDatUzlu, null, ktery_utvar,
                                                                         lastSoubor);
                                        break;
                                    case TYP_UZLU.Varianta:
                                        dialogResult = frmImp.ShowDialog(nodedataImp.TypDatUzlu, nodedataImp.kod,
                                                                         ktery_utvar, lastSoubor);
                                        break;
                                }
                                // The created variant and the chosen file carry over between
                                // rounds, so the next dialog starts from the file picked last.
                                kLastVarianta = frmImp.VytvorenaVarianta;
                                lastSoubor = frmImp.ucAutoLookSoubor.Text;
                            }
                        }
                        if (dialogResult == DialogResult.Ignore)
                        {
                            // import z kalkulacni nabidky
                            using (frmImportRozpNabidk frmImp = new frmImportRozpNabidk())
                            {
                                nodedataImp = (NODEDATA) uzel.Tag;
                                // The result is reset to None first. A node type that matches no
                                // case then ends the loop instead of repeating Ignore.
                                dialogResult = DialogResult.None;
                                switch (nodedataImp.TypDatUzlu)
                                {
                                    case TYP_UZLU.Zakazka:
                                        dialogResult = frmImp.ShowDialog(nodedataImp.TypDatUzlu, nodedataImp.kod,
                                                                         ktery_utvar, lastSoubor);
                                        break;
                                    case TYP_UZLU.Podnik:
                                        // In the offer dialog, a unit node passes its own code in
                                        // the third argument instead of ktery_utvar.
                                        dialogResult = frmImp.ShowDialog(nodedataImp.TypDatUzlu, null, nodedataImp.kod,
                                                                         lastSoubor);
                                        break;
                                    case TYP_UZLU.Varianta:
                                        dialogResult = frmImp.ShowDialog(nodedataImp.TypDatUzlu, nodedataImp.kod,
                                                                         ktery_utvar, lastSoubor);
                                        break;
                                }
                                kLastVarianta = frmImp.VytvorenaVarianta;
                                lastSoubor = frmImp.ucAutoLookSoubor.likeTextBox.Text;
                            }
                        }
                    }
                    // Only OK reloads the tree. The created variant's code is then searched as a
                    // Zakazka node, the same way project nodes are keyed elsewhere in this method.
                    if (dialogResult == DialogResult.OK)
                    {
                        NactiStrom();

                        if (kLastVarianta != null)
                        {
                            int _kLastVarianta = (int) kLastVarianta;
                            TreeNode uzelVybrany = new NodeLocator(treeUtvary).Hledej2(TYP_UZLU.Zakazka, _kLastVarianta);
                            if (uzelVybrany != null)
                            {
                                treeUtvary.SelectedNode = uzelVybrany;
                            }
                        }
                    }
                    break;

                // Price-type conversion works on treeUtvary.SelectedNode, not on uzel. Only
                // variants with internal or supplier prices open the dialog. Other price types do
                // nothing.
                case SeznamAkci.PrevodTypuCenyVar:
                    NODEDATA NDTypCeny = (NODEDATA) treeUtvary.SelectedNode.Tag;
                    AspeServer.Interface.IVarianta vartypCeny = GlobalObj.modulAspeI.OtevriVariantu(NDTypCeny.kod);
                    if (vartypCeny.TypCeny == TypCeny_Varianta.Interni || vartypCeny.TypCeny == TypCeny_Varianta.Dodavatelska)
                    {
                        using (frmZmenaTypVarNaPolozkachRozpoctu fz = new frmZmenaTypVarNaPolozkachRozpoctu(vartypCeny))
                        {
                            fz.ShowDialog();
                            if (fz.DialogResult == DialogResult.OK)
                            {
                                NactiStrom();
                                // 0 means no new variant was created, so the original variant is
                                // reselected. For example, kodVytvorenaVarianta 0 with node code
                                // 120 selects 120, while 345 selects the new variant.
                                int jakySouborKod = fz.kodVytvorenaVarianta == 0 ? NDTypCeny.kod : fz.kodVytvorenaVarianta;
                                NajdiAVyber(TYP_UZLU.Varianta, jakySouborKod);
                            }
                        }
                    }
                    break;

                // SELDARO export with frmExp_v8(true). For both project and variant nodes, the
                // node's kod is opened as a variant. For other node types, the form is created and
                // disposed without being shown.
                case SeznamAkci.ExportVarSELDARO:
                    using (frmExp_v8 f = new frmExp_v8(true))
                    {
                        NODEDATA nuExpSELDARO = uzel.Tag as NODEDATA;
                        if (nuExpSELDARO.TypDatUzlu == TYP_UZLU.Varianta || nuExpSELDARO.TypDatUzlu == TYP_UZLU.Zakazka)
                        {
                            int kodExpSELDARO;
                            if (nuExpSELDARO.TypDatUzlu == TYP_UZLU.Varianta)
                                kodExpSELDARO = nuExpSELDARO.kod;
                            else
                                kodExpSELDARO = nuExpSELDARO.kod;

                            // The evidence number is read from the variant's parent project, with
                            // DBNull turned into text by VratJakoTextIDBnull.
                            AspeServer.Interface.IVarianta var1 = GlobalObj.modulAspeI.OtevriVariantu(kodExpSELDARO);
                            // The SELDARO export needs the project's evidence number. A DBNull or
                            // empty value blocks the export and shows a message.
                            if (GlobalObj.VratJakoTextIDBnull(((AspeServer.Interface.IZakazka) var1.Parent).VratVlastnost("evid_cis")) == string.Empty)
                            {
                                MessageBox.Show(StringResource.GetString("strHlaskaNeniEvidCisloZT"), "Aspe", MessageBoxButtons.OK);
                                // This return is inside the using block, so the form is still
                                // disposed. The redraw at the end is skipped.
                                return;
                            }
                            f.Init(var1, imageListStromUtvary);
                            f.ShowDialog();
                        }
                    }
                    break;

                // Same flow as the SELDARO export, but without the constructor flag and without
                // the evidence-number check.
                case SeznamAkci.HromadneAkce_ExportVar8:
                    using (frmExp_v8 f = new frmExp_v8())
                    {
                        NODEDATA nuExp = uzel.Tag as NODEDATA;
                        if (nuExp.TypDatUzlu == TYP_UZLU.Varianta || nuExp.TypDatUzlu == TYP_UZLU.Zakazka)
                        {
                            int kodExp;
                            if (nuExp.TypDatUzlu == TYP_UZLU.Varianta)
                                kodExp = nuExp.kod;
                            else
                                kodExp = nuExp.kod;

                            AspeServer.Interface.IVarianta var1 = GlobalObj.modulAspeI.OtevriVariantu(kodExp);
                            f.Init(var1, imageListStromUtvary);
                            f.ShowDialog();
                        }
                    }
                    break;
                    
                // SELDARO 2.0 export uses its own form, initialised the same way from the node's
                // code opened as a variant.
                case SeznamAkci.ExportSELDARO20:
                    using (frmExportSELDARO20 f = new frmExportSELDARO20())
                    {
                        NODEDATA nuExpSELDARO20 = uzel.Tag as NODEDATA;
                        if (nuExpSELDARO20.TypDatUzlu == TYP_UZLU.Varianta || nuExpSELDARO20.TypDatUzlu == TYP_UZLU.Zakazka)
                        {
                            int kodExpSELDARO20;
                            if (nuExpSELDARO20.TypDatUzlu == TYP_UZLU.Varianta)
                                kodExpSELDARO20 = nuExpSELDARO20.kod;
                            else
                                kodExpSELDARO20 = nuExpSELDARO20.kod;

                            AspeServer.Interface.IVarianta varSELDARO20 = GlobalObj.modulAspeI.OtevriVariantu(kodExpSELDARO20);
                            f.Init(varSELDARO20, imageListStromUtvary);
                            f.ShowDialog();
                        }
                    }
                    break;
                    
                // SELDARO 2.0 import. Files are picked first and handed to the form through
                // SetSoubory before Init. Cancelling the file dialog ends the branch with the form
                // unused.
                case SeznamAkci.ImportSELDARO20:
                    using (frmImportSELDARO20 f = new frmImportSELDARO20())
                    {
                        NODEDATA nuExpSELDARO20 = uzel.Tag as NODEDATA;
                        int kodImpExcSELDARO20 = -1;
                        OpenFileDialog OFD_ImpExcSELDARO20 = new OpenFileDialog();
                        OFD_ImpExcSELDARO20.Filter = StringResource.GetString("strOpenFileDialogExcelFiltrSELDARO20");
                        OFD_ImpExcSELDARO20.Multiselect = true;
                        if (OFD_ImpExcSELDARO20.ShowDialog() == DialogResult.OK)
                        {
                            f.SetSoubory = OFD_ImpExcSELDARO20.FileNames;
                            if (nuExpSELDARO20.TypDatUzlu == TYP_UZLU.Podnik)
                            {
                                // Unit node: only the unit code is known, so the other two
                                // arguments are 0.
                                f.Init(nuExpSELDARO20.kod, 0, 0);
                            }
                            else if (nuExpSELDARO20.TypDatUzlu == TYP_UZLU.Varianta || nuExpSELDARO20.TypDatUzlu == TYP_UZLU.Zakazka)
                            {
                                // For project and variant nodes, the node's code is kept as the
                                // variant code, uzel moves to its parent for the third code, and
                                // the record number comes from the parent project of that variant.
                                int kodImpExcSELDARO20_var = nuExpSELDARO20.kod;
                                uzel = uzel.Parent;
                                nuExpSELDARO20 = uzel.Tag as NODEDATA;
                                int kodImpExcSELDARO20_utvar = nuExpSELDARO20.kod;
                                int kodImpExcSELDARO20_cislo_vety = ((AspeServer.Interface.IZakazka)((AspeServer.Interface.IPrvek)ModulASPESpravce.VratVariantu(kodImpExcSELDARO20_var)).Parent).KodVety;
                                f.Init(kodImpExcSELDARO20_utvar, kodImpExcSELDARO20_cislo_vety, kodImpExcSELDARO20_var);
                            }
                            
                            // ZavritImport being set skips the dialog, as does a form already
                            // disposed. Either way the result stays at -1 and nothing is selected.
                            if (!f.IsDisposed && !f.ZavritImport && !f.IsDisposed && f.ShowDialog() == DialogResult.OK)
                            {
                                kodImpExcSELDARO20 = f.KodZakazky;
                            }

                            //razeni stromu a oznaceni polozky v StromuAspe
                            if (kodImpExcSELDARO20 != -1 && kodImpExcSELDARO20 != 0)
                            {
                                GlobalObj.hlavniAspeControl.RefreshStromuAspe();
                                NajdiAVyber(TYP_UZLU.Zakazka, kodImpExcSELDARO20);
                            }
                        }
                    }
                    break;
                    
                // Member-quantity import through frmImpVar_v8 with ImportClenskychMn set. A
                // variant node is first walked up to its project node, so the dialog always gets a
                // unit or project node.
                case SeznamAkci.Import_Clenskych_Mn:
                    using (frmImpVar_v8 f = new frmImpVar_v8())
                    {
                        f.ImportClenskychMn = true;
                        NODEDATA nud = uzel.Tag as NODEDATA;
                        if (nud.TypDatUzlu == TYP_UZLU.Podnik || nud.TypDatUzlu == TYP_UZLU.Zakazka || nud.TypDatUzlu == TYP_UZLU.Varianta)
                        {
                            if (nud.TypDatUzlu == TYP_UZLU.Varianta)
                                while (nud.TypDatUzlu != TYP_UZLU.Zakazka)
                                {
                                    uzel = uzel.Parent;
                                    nud = uzel.Tag as NODEDATA;
                                }
                            f.ShowDialog(uzel, true);
                            if (f.DialogResult == DialogResult.OK)
                            {
                                // The dialog's iKodPrvkuUzlu is read before the tree is rewritten
                                // and reloaded. It then drives the selection, and 0 means nothing
                                // to select.
                                int kodUzluProNajeti = f.iKodPrvkuUzlu;
                                ZapisStromDoXML(); //zapsat zmeny do xml
                                NactiStrom(); //nacist pro zmenu xml

                                //otevrit stavbu
                                if (kodUzluProNajeti != 0)
                                {
                                    // After the walk up, nud is a unit or project. A unit selects
                                    // the result as a project, and a project selects it as a
                                    // variant.
                                    if (nud.TypDatUzlu == TYP_UZLU.Podnik)
                                        NajdiAVyber(TYP_UZLU.Zakazka, kodUzluProNajeti);
                                    else
                                        NajdiAVyber(TYP_UZLU.Varianta, kodUzluProNajeti);
                                }
                            }
                        }
                    }
                    break;

                // Same flow as the member-quantity import, but with the ImportClenskychMn flag
                // left unset.
                case SeznamAkci.HromadneAkce_ImportVar8:
                    using (frmImpVar_v8 f = new frmImpVar_v8())
                    {
                        NODEDATA nud = uzel.Tag as NODEDATA;
                        if (nud.TypDatUzlu == TYP_UZLU.Podnik || nud.TypDatUzlu == TYP_UZLU.Zakazka ||
                            nud.TypDatUzlu == TYP_UZLU.Varianta)
                        {
                            if (nud.TypDatUzlu == TYP_UZLU.Varianta)
                                while (nud.TypDatUzlu != TYP_UZLU.Zakazka)
                                {
                                    uzel = uzel.Parent;
                                    nud = uzel.Tag as NODEDATA;
                                }
                            f.ShowDialog(uzel, true);
                            if (f.DialogResult == DialogResult.OK)
                            {
                                int kodUzluProNajeti = f.iKodPrvkuUzlu;
                                ZapisStromDoXML(); //zapsat zmeny do xml
                                NactiStrom(); //nacist pro zmenu xml

                                //otevrit stavbu
                                if (kodUzluProNajeti != 0)
                                {
                                    if (nud.TypDatUzlu == TYP_UZLU.Podnik)
                                        NajdiAVyber(TYP_UZLU.Zakazka, kodUzluProNajeti);
                                    else
                                        NajdiAVyber(TYP_UZLU.Varianta, kodUzluProNajeti);
                                }
                            }
                        }
                    }
                    break;

                case SeznamAkci.HromadneAkce_ImportV8_bezKalkProXC4:
                    #region Korekce ID 160

                    // Project and variant nodes whose variant is in the PROJ phase are refused.
                    // The return skips the redraw.
                    if ((uzel.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.Zakazka ||
                        (uzel.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.Varianta)
                    {
                        var = GlobalObj.modulAspeI.OtevriVariantu((uzel.Tag as NODEDATA).kod);
                        if (var.TypStav == Zakazky_VAR_typ_stav.PROJ)
                        {
                            MessageBox.Show(StringResource.GetString("strFunctionNotSupported"),
                                            StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                    }

                    #endregion

                    using (frmImp_v8 f = new frmImp_v8())
                    {
                        NODEDATA nud = uzel.Tag as NODEDATA;
                        if (nud.TypDatUzlu == TYP_UZLU.Podnik || nud.TypDatUzlu == TYP_UZLU.Zakazka || nud.TypDatUzlu == TYP_UZLU.Varianta)
                        {
                            // zavritImport is true only when the action equals
                            // HromadneAkce_ImportV8_bezKalk.
                            bool zavritImport = (VybranaAkce == SeznamAkci.HromadneAkce_ImportV8_bezKalk);
                            f.ShowDialog(nud.TypDatUzlu, nud.kod, false, zavritImport);

                            if (f.DialogResult == DialogResult.OK)
                            {
                                int kodUzluProNajeti = f.iKodPrvkuUzlu;
                                NactiStrom(); //nacist pro zmenu xml

                                //otevrit stavbu
                                if (kodUzluProNajeti != 0)
                                {
                                    if (nud.TypDatUzlu == TYP_UZLU.Podnik)
                                        NajdiAVyber(TYP_UZLU.Zakazka, kodUzluProNajeti);
                                    else
                                        NajdiAVyber(TYP_UZLU.Varianta, kodUzluProNajeti);
                                }
                            }
                            else if (f.DialogResult == DialogResult.Retry)
                            {
                                // Retry runs the action again through the two-argument ProvedAkci
                                // overload with the same node. When that nested call returns, this
                                // call continues to the redraw.
                                ProvedAkci(uzel, VybranaAkce);
                            }

                        }
                    }
                    break;

                // Five import actions share frmImp_v8 and differ only in the flags set on the
                // form. The TELDAREL variant sets none of the three format flags. Project and
                // variant nodes in the PROJ phase are refused first.
                case SeznamAkci.HromadneAkce_ImportV8:
                case SeznamAkci.HromadneAkce_ImportV8_bezKalk:
                case SeznamAkci.HromadneAkce_ImportV8_bezKalkTELDAREL:
                case SeznamAkci.HromadneAkce_ImportXDC:
                case SeznamAkci.ImportUNIXML:
                    #region Korekce ID 160

                    if ((uzel.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.Zakazka ||
                        (uzel.Tag as NODEDATA).TypDatUzlu == TYP_UZLU.Varianta)
                    {
                        var = GlobalObj.modulAspeI.OtevriVariantu((uzel.Tag as NODEDATA).kod);
                        if (var.TypStav == Zakazky_VAR_typ_stav.PROJ)
                        {
                            MessageBox.Show(StringResource.GetString("strFunctionNotSupported"),
                                            StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                    }

                    #endregion

                    using (frmImp_v8 f = new frmImp_v8())
                    {
                        // _BoolAspe is set only for the plain V8 import and its variant without
                        // calculation.
                        if (VybranaAkce == SeznamAkci.HromadneAkce_ImportV8 ||
                            VybranaAkce == SeznamAkci.HromadneAkce_ImportV8_bezKalk)
                        {
                            f._BoolAspe = true;
                        }

                        NODEDATA nud = uzel.Tag as NODEDATA;
                        if (nud.TypDatUzlu == TYP_UZLU.Podnik || nud.TypDatUzlu == TYP_UZLU.Zakazka || nud.TypDatUzlu == TYP_UZLU.Varianta)
                        {
                            // XDC import restricts the form to projects without calculation and
                            // marks the XDC format. UNIXML marks the UNI format.
                            if (VybranaAkce == SeznamAkci.HromadneAkce_ImportXDC)
                            {
                                f._PouzeStavbyBezKalkulace = true;
                                f._BoolXDC = true;
                            }
                            if (VybranaAkce == SeznamAkci.ImportUNIXML)
                            {
                                f._BoolUNI = true;
                            }
                            bool zavritImport = (VybranaAkce == SeznamAkci.HromadneAkce_ImportV8_bezKalk);
                            f.ShowDialog(nud.TypDatUzlu, nud.kod, false, zavritImport);

                            // On OK the tree is reloaded and the created element selected. A unit
                            // node selects it as a project, a project or variant node as a
                            // variant.
                            if (f.DialogResult == DialogResult.OK)
                            {
                                int kodUzluProNajeti = f.iKodPrvkuUzlu;
                                NactiStrom(); //nacist pro zmenu xml

                                //otevrit stavbu
                                if (kodUzluProNajeti != 0)
                                {
                                    if (nud.TypDatUzlu == TYP_UZLU.Podnik)
                                        NajdiAVyber(TYP_UZLU.Zakazka, kodUzluProNajeti);
                                    else
                                        NajdiAVyber(TYP_UZLU.Varianta, kodUzluProNajeti);
                                }
                            }
                            else if (f.DialogResult == DialogResult.Retry)
                            {
                                // Retry reruns the same action through the two-argument overload,
                                // as in the XC4 import above.
                                ProvedAkci(uzel, VybranaAkce);
                            }

                        }
                    }
                    break;

                // Price recalculation on the opened project data. The previous cursor is saved so
                // it can be put back once the save and refresh return.
                case SeznamAkci.PrepocetCen:
                    Cursor pom = Cursor;
                    Cursor = Cursors.WaitCursor;
                    GlobalObj.hlavniAspeControl.udajeZakazka.AkcePrepocetSaveRefresh();
                    Cursor = pom;
                    break;

                case SeznamAkci.KontrolaKV:
                    kontrolaKV();
                    break;

                case SeznamAkci.KontrolaTypuZatrideni:
                    kontrolaTypuZatrideni();
                    break;

                case SeznamAkci.SloucDuplZazmMJ:
                    kontrolaDuplZaznMJ();
                    break;

                case SeznamAkci.SlouceniDuplZaznPartneri:
                    kontrolaDuplZaznPartneri();
                    break;

                case SeznamAkci.VytvoreniDodVariant:
                    // The creation of supplier and cost variants is raised as events with this
                    // control as the sender.
                    OnEventDodVarianty(this, new EventArgs());
                    break;

                case SeznamAkci.VytvoreniNaklVariant:
                    OnEventNaklVarianty(this, new EventArgs());
                    break;

                case SeznamAkci.ExportExcelPrehledStaveb:
                    exportExcelPrehledStaveb();
                    break;

                case SeznamAkci.ExportExcelFinancniPlan:
                    exportExcelFinancniPlan();
                    break;

                case SeznamAkci.ExportExcelVecnyInvesticnyPlan:
                    exportExcelVecnyInvesticnyPlan();
                    break;
                    
                case SeznamAkci.ExportExcelDlouhodobyPlan:
                    exportExcelDlouhodobyPlan();
                    break;

                case SeznamAkci.ExportExcelFaktPlneniInvPlanu:
                    exportExcelFakturacniPlneniPlanu();
                    break;

                case SeznamAkci.FiltrStaveb:
                    formProFiltrStaveb();
                    break;
                

                case SeznamAkci.KopieStavebDoArchivu:
                    // Archiving and sending for control use the same form. true selects sending
                    // for control.
                    formProKopieStavebDoArchivu(false);
                    break;

                case SeznamAkci.OdeslaniStavebKeKontrole:
                    formProKopieStavebDoArchivu(true);
                    break;

                // Opens the schedule view for the invoking node.
                case SeznamAkci.ZobrazLWCHarmonogram:
                    GotoLwcHarmonogram(uzel);
                    break;

                case SeznamAkci.VELNEVIO_UtvarZarazeniStaveb:
                    ZapniVELNEVIOZarazStaveb(uzel);
                    break;

                // TU settings are raised as an event with a null sender.
                case SeznamAkci.SetTU:
                    OnEventNastaveniTU(null, EventArgs.Empty);
                    break;

                //filtry
                case SeznamAkci.FiltrStaveb_mozna:
                    // The filter actions call the main control's command click handlers directly,
                    // with null sender and arguments.
                    GlobalObj.hlavniAspeControl.c1Command1_mozne_Click(null, null);
                    break;

                case SeznamAkci.FiltrStaveb_provadena:
                    GlobalObj.hlavniAspeControl.c1Command1_provadene_Click(null, null);
                    break;

                case SeznamAkci.FiltrStaveb_dokoncena:
                    GlobalObj.hlavniAspeControl.c1Command1_dokoncene_Click(null, null);
                    break;

                case SeznamAkci.FiltrStaveb_neziskana:
                    GlobalObj.hlavniAspeControl.c1Command1_neziskane_Click(null, null);
                    break;

                case SeznamAkci.FiltrStaveb_vlastni:
                    GlobalObj.hlavniAspeControl.c1Command1_FSvlastni_Click(null, null);
                    break;

                case SeznamAkci.RefDok:
                    referencovaneDokumenty();
                    break;

                // Backs up the control database for the VELNEVIO feature.
                case SeznamAkci.VELNEVIO_Zalohovat_kontrolni_db:
                    ProvedZalohuDBSFDI();
                    break;

                case SeznamAkci.IBR_SKP:
                    formProIBRSKP();
                    break;

                    #endregion
            }
            #endregion

            // Reached after every branch that ends with break. Branches that return early skip
            // this redraw.
            GlobalObj.hlavniAspeControl.Prekreslit();
        }

        #endregion
    }
}
