/*
 * Deletes nodes from the tree of units, projects and variants, and sends a project to the archive,
 * each with a background worker behind a modal progress window. SmazatUzel picks a path by the
 * node's type. Each path checks the user's role, then asks the user to confirm with
 * MazaniSPotvrzenim, then deletes either the clicked item or every code selected in the grid.
 * Variant and project deletions go through SmazToVThreadu, which shares the flags hotovo and
 * povedlo_se with ProvedSmazani, ts_OnOperaceHotova and the DoSomeWork poller. The archive path
 * works the same way with ObecnyThread and the flags th_end and prevodDoArchivuOK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.Windows.Forms;
using AspeClient.modulAspe.Komponenty;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Forms;
using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
namespace AspeClient.modulAspe
{
    public partial class StromUtvary : AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
    {
        //__________________________________________________________________________________
        //           mazaci funkce
        public void SmazatUzel(TreeNode uzelKSmazani)
        {
            // Only P_VARIANTA, P_UTVAR and P_ZAKAZKA are handled; any other node type falls
            // through the switch and ends with the strCannotDelete message at the bottom.
            TreeNode node = uzelKSmazani;
            NODEDATA nd = (NODEDATA)node.Tag;
            // True only when the Detail tab is active on the right; the value is handed to every
            // MazaniSPotvrzenim dialog as its last argument.
            bool showVP = GlobalObj._AktivniZalozkaVpravo == EnumZalozkyVpravo.Detail;
            TYP_UZLU typDatUzlu = nd.TypDatUzlu;

            switch (typDatUzlu)
            {
                case TYP_UZLU.P_VARIANTA:

                    {
                        // Without the ZAK_VAR_del role for the current "rezim" setting, the method
                        // returns with no message.
                        if (((object)SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_VAR_del",
                            ConfigurationSettings.AppSettings["rezim"]) == false)
                            return;

                        // matNodes stays null when the grid is missing; count then stays 0, so the
                        // dialog is told there is no selection.
                        ArrayList matNodes = null;
                        int count = 0;
                        if (GlobalObj.hlavniAspeControl.ucXGrid1.xGrid1 != null)
                        {
                            matNodes = GlobalObj.hlavniAspeControl.ucXGrid1.xGrid1.vyberVratOznacene();
                            if (matNodes != null)
                                count = matNodes.Count;
                        }

                        IVarianta varTemp = GlobalObj.modulAspeI.OtevriVariantu(nd.kod);
                        // The dialog gets the label, whether the grid has a selection, the KVSR
                        // pretest result, the selection count and showVP. Its answers are read
                        // back through smazat, smazatMnoho and smazatVzorce.
                        MazaniSPotvrzenim frm = new MazaniSPotvrzenim(StringResource.GetString("strOption3") + varTemp.VratPopisDoStromu(), count != 0,
                            varTemp.PretestPouzitychMatricKVSR(), count, showVP);
                        frm.ShowDialog();
                        if (!frm.smazat)
                            return;

                        // Single delete: an offer variant needs a Yes from the user, a variant in
                        // state Zpracovava is refused, and the project's cost and revenue variants
                        // are refused, all before the lock check.
                        if (frm.smazat && frm.smazatMnoho == false)
                        {
                            if (!ZkontrolujZdaJeNabidka(null, varTemp))
                                return;
                            if (varTemp.TypStav == Zakazky_VAR_typ_stav.Zpracovava)
                            {
                                MessageBox.Show(StringResource.GetString("strCanNotDeleteWinVar"),
                                    StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            if (varTemp != null)
                            {
                                DataSet param =
                                    ((IZakazka)varTemp.Parent).VratVlastnosti(new[]
                                    {"k_varianta_naklad", "k_varianta_vynos"});
                                int kodZakV = 0;
                                // The "is int" test skips the comparison when the column holds
                                // DBNull or any other non-int value, so a project with no cost
                                // variant set never blocks here.
                                if (param.Tables[0].Rows[0]["k_varianta_naklad"] is int)
                                {
                                    kodZakV = Convert.ToInt32(param.Tables[0].Rows[0]["k_varianta_naklad"]);
                                    if (varTemp.KodVety == kodZakV)
                                    {
                                        MessageBox.Show(StringResource.GetString("strNaklad"));
                                        return;
                                    }
                                }
                                if (param.Tables[0].Rows[0]["k_varianta_vynos"] is int)
                                {
                                    kodZakV = Convert.ToInt32(param.Tables[0].Rows[0]["k_varianta_vynos"]);
                                    if (varTemp.KodVety == kodZakV)
                                    {
                                        MessageBox.Show(StringResource.GetString("strVynos"));
                                        return;
                                    }
                                }

                                NODEDATA ndTemp = (NODEDATA)node.Tag;
                                // KontrolaLzeMazatVarianty returns one row per code; with a single
                                // code, row 0's "povoleno" decides. A false value means the
                                // variant is locked for the current user.
                                if (!(bool)varTemp.KontrolaLzeMazatVarianty(new[] { ndTemp.kod },
                                    SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele).Rows[0]["povoleno"])
                                {
                                    MessageBox.Show(StringResource.GetString("strVarStavbyJeUzamcena"),
                                        StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                                // SmazToVThreadu returns only after its modal progress window
                                // closes, so povedlo_se is already final here. On failure control
                                // runs on to the break and the strCannotDelete message.
                                SmazToVThreadu(node, varTemp, frm.smazatVzorce);
                                if (povedlo_se)
                                    return;
                            }
                        }
                        // Bulk delete: the grid selection holds variant codes. Each variant that
                        // fails a check is skipped, and a line naming it and the reason is added
                        // to msglist.
                        if (frm.smazat && frm.smazatMnoho == true)
                        {
                            int smazano = 0;
                            List<string> msglistSucc = new List<string>();
                            List<string> msglist = new List<string>();
                            bool first = true;
                            // The parent of the currently selected node is captured before any
                            // deletion, so it can be selected again once nodes are removed.
                            TreeNode parent = treeUtvary.SelectedNode.Parent;

                            foreach (int cs in matNodes)
                            {
                                IVarianta varTemp2 = GlobalObj.modulAspeI.OtevriVariantu(cs);
                                // The project's current variant is compared by KodVety. A match is
                                // reported as a base variant and never deleted.
                                IVarianta varak = ((IZakazka)varTemp2.Parent).VratAktualniVariantu();

                                // The selection moves to the parent once, on the first iteration,
                                // before any variant is processed.
                                if (first)
                                {
                                    treeUtvary.SelectedNode = parent;
                                    first = false;
                                }
                                if (varak.KodVety == varTemp2.KodVety)
                                {
                                    msglist.Add(varTemp2.VratPopisUzlu() + " - základní variantu nelze smazat."+ "\n");
                                    continue;
                                }
                                if (!ZkontrolujZdaJeNabidka(null, varTemp2))
                                {
                                    msglist.Add(varTemp2.VratPopisUzlu() + " - Nelze smazat." + "\n");
                                    continue;
                                }

                                if (varTemp2.TypStav == Zakazky_VAR_typ_stav.Zpracovava)
                                {
                                    msglist.Add(varTemp2.VratPopisUzlu() + StringResource.GetString("strCanNotDeleteWinVar") + "\n");
                                    continue;
                                }
                                if (varTemp2 != null)
                                {
                                    DataSet param =
                                        ((IZakazka)varTemp2.Parent).VratVlastnosti(new[]
                                            {"k_varianta_naklad", "k_varianta_vynos"});
                                    int kodZakV = 0;
                                    if (param.Tables[0].Rows[0]["k_varianta_naklad"] is int)
                                    {
                                        kodZakV = Convert.ToInt32(param.Tables[0].Rows[0]["k_varianta_naklad"]);
                                        if (varTemp2.KodVety == kodZakV)
                                        {
                                            msglist.Add(varTemp2.VratPopisUzlu() + StringResource.GetString("strNaklad") + "\n");
                                            continue;
                                        }
                                    }
                                    if (param.Tables[0].Rows[0]["k_varianta_vynos"] is int)
                                    {
                                        kodZakV = Convert.ToInt32(param.Tables[0].Rows[0]["k_varianta_vynos"]);
                                        if (varTemp2.KodVety == kodZakV)
                                        {
                                            msglist.Add(varTemp2.VratPopisUzlu() + StringResource.GetString("strVynos") + "\n");
                                            continue;
                                        }
                                    }

                                    if (!(bool)varTemp2.KontrolaLzeMazatVarianty(new[] { varTemp2.KodVety },
                                        SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele).Rows[0]["povoleno"])
                                    {
                                        msglist.Add(varTemp2.VratPopisUzlu() + StringResource.GetString("strVarStavbyJeUzamcena") + "\n");
                                        continue;
                                    }

                                    SmazToVThreadu(node, varTemp2, frm.smazatVzorce);
                                    // Only deletions whose worker set povedlo_se are counted. For
                                    // example, 5 selected, 2 skipped and 1 failed gives smazano =
                                    // 2.
                                    if (povedlo_se)
                                        smazano++;
                                }
                            }

                            MsgTextBox m = new MsgTextBox();
                            // The summary starts with the count line, followed by one line per
                            // skipped variant in the order they were met.
                            msglistSucc.Add("Bylo smazáno variant:" + smazano + "\n");
                            foreach (var item in msglist)
                            {
                                msglistSucc.Add(item.ToString());
                            }
                            
                            m.ShowDialog(StringResource.GetString("strMazaniMsg"), msglistSucc.ToArray());
                            // The tree is refreshed only if at least one variant was deleted; the
                            // bulk path always returns without the strCannotDelete message.
                            if (smazano != 0)
                            {
                                treeUtvary.SelectedNode = parent; ;
                                GlobalObj.hlavniAspeControl.RefreshStromuAspe();
                            }
                            return;
                        }
                        break;
                    }
                case TYP_UZLU.P_UTVAR:
                    {
                        // Starts as an empty list, but vyberVratOznacene may replace it with null.
                        // The dialog arguments therefore test for null before reading Count.
                        ArrayList matNodes = new ArrayList();
                        if (GlobalObj.hlavniAspeControl.ucXGrid1.xGrid1 != null)
                        {
                            matNodes = GlobalObj.hlavniAspeControl.ucXGrid1.xGrid1.vyberVratOznacene();
                        }
                        var nodeData = (NODEDATA)node.Tag;
                        IUtvar utv = GlobalObj.modulAspeI.OtevriUtvar(nodeData.kod);
                        
                        MazaniSPotvrzenim frm = new MazaniSPotvrzenim(StringResource.GetString("strUtvar") + nodeData.uzel.Text, matNodes != null && matNodes.Count != 0, false, matNodes != null ? matNodes.Count : 0, showVP);
                        frm.ShowDialog();

                        if (!frm.smazat)
                            return;

                        // The single path deletes the unit from the clicked node. The bulk path
                        // opens each selected grid code as a unit and runs the same SmazUtvar
                        // checks on it.
                        if (frm.smazat && !frm.smazatMnoho)
                        {
                            SmazUtvar(utv);
                        }
                        else
                        {
                            foreach (int cs in matNodes)
                            {
                                utv = GlobalObj.modulAspeI.OtevriUtvar(cs);
                                SmazUtvar(utv);
                            }
                        }
                        // The tree is reloaded after either path, then the method returns, so no
                        // strCannotDelete message follows.
                        NactiStrom();
                        return;
                    }
                case TYP_UZLU.P_ZAKAZKA:
                    {
                        // Deleting a project needs the ZAK_del role; without it the method returns
                        // silently.
                        if (((object)SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("ZAK_del",
                            ConfigurationSettings.AppSettings["rezim"]) == false)
                            return;

                        var nData = (NODEDATA)node.Tag;
                        // A node code of -1 aborts at once. Otherwise the code is opened as a
                        // variant, and the project is reached through its Parent.
                        if (nData.kod == -1) return;
                        IVarianta variantaTemp = GlobalObj.modulAspeI.OtevriVariantu(nData.kod);
                        IZakazka zakTemp = variantaTemp.Parent as IZakazka;

                        DataSet nakVyn = SdileneObjekty.ModulASPESpravce.VratGParam();
                        bool velnevio = false;
                        // velnevio is read from the global parameters; DBNull leaves it false.
                        if (nakVyn.Tables[0].Rows[0]["velnevio"] != DBNull.Value)
                            velnevio = (bool)nakVyn.Tables[0].Rows[0]["velnevio"];
                        //jestli je torlador nebo velnevio
                        if (SdileneObjekty.ModulASPESpravce.TORLADOR || velnevio)
                        {
                            // The kontrola_stav check runs only when TORLADOR or velnevio is set.
                            // A non-int value counts as 0, and any value above 0 blocks the
                            // deletion.
                            object value = zakTemp.VratVlastnost("kontrola_stav");
                            int kontrola_stav = value is int ? (int)Convert.ToInt32(value) : 0;
                            if (kontrola_stav > 0)
                            {
                                MessageBox.Show(StringResource.GetString("strNejdeSmazat"),
                                    StringResource.GetString("strASPE"), MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                                return;
                            }
                        }

                        if (zakTemp != null)
                        {
                            if (!ZkontrolujZdaJeNabidka(zakTemp, null))
                                return;
                            IVarianta[] vars = zakTemp.VratVsechnyVarianty();

                            // If any variant of the project lacks both the write right and the
                            // delete right, the whole project is refused.
                            foreach (IVarianta variantaSmazat in vars)
                            {
                                if (!variantaSmazat.PravoAktualnihoUzivaka_Zapis &&
                                    !variantaSmazat.PravoAktualnihoUzivaka_Mazani)
                                {
                                    MessageBox.Show(StringResource.GetString("strNoRightsOnSomeVar"));
                                    return;
                                }
                            }

                            //zjisteni jestli se budou mazat varianty, ktere mohou prerusit spojeni s kvsr
                            bool existujiSmazaneVarKVSR = false;
                            // The loop stops at the first variant whose KVSR pretest is true, so
                            // the flag is true if at least one variant reports used matrices.
                            foreach (IVarianta variantaSmazat in vars)
                            {
                                existujiSmazaneVarKVSR = variantaSmazat.PretestPouzitychMatricKVSR();
                                if (existujiSmazaneVarKVSR)
                                    break;
                            }

                            int count = 0;
                            if (GlobalObj.hlavniAspeControl.ucXGrid1.xGrid1 != null)
                            {
                                ArrayList matNodes = GlobalObj.hlavniAspeControl.ucXGrid1.xGrid1.vyberVratOznacene();
                                if (matNodes != null)
                                    count = matNodes.Count;
                            }
                            MazaniSPotvrzenim frm = new MazaniSPotvrzenim(StringResource.GetString("strBuilding3") + zakTemp.VratPopisDoStromu(), count != 0,
                                existujiSmazaneVarKVSR, count, showVP);
                            frm.ShowDialog();
                            if (!frm.smazat)
                                return;

                            // In contrast to the rights loop above, which stops at the first
                            // failure, here every row is inspected: one non-permitted variant is
                            // enough to block the whole project.
                            if (frm.smazat && frm.smazatMnoho == false)
                            {
                                // Every variant of the project is checked for a lock here.
                                DataTable dtZamky = variantaTemp.KontrolaLzeMazatVarianty(Array.ConvertAll(vars, v => v.KodVety),
                                    SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele);
                                bool zamceno = false;
                                foreach (DataRow drZamek in dtZamky.Rows)
                                    if (!(bool)drZamek["povoleno"])
                                        zamceno = true;
                                if (zamceno)
                                {
                                    MessageBox.Show(StringResource.GetString("strNoRightsOnSomeVar"),
                                        StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                                // The whole project is passed to the worker, which calls Delete on
                                // it instead of deleting variants one by one.
                                SmazToVThreadu(node, zakTemp, frm.smazatVzorce);
                                if (povedlo_se)
                                    return;
                            }

                            if (frm.smazat && frm.smazatMnoho == true)
                            {
                                // In the bulk path the grid selection holds project codes, not
                                // variant codes.
                                ArrayList matNodes = GlobalObj.hlavniAspeControl.ucXGrid1.xGrid1.vyberVratOznacene();
                                if (matNodes == null)
                                {
                                    MessageBox.Show(StringResource.GetString("strNaSeznamuNic"),
                                        StringResource.GetString("strASPE"), MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                                    return;
                                }
                                //do msList jsou ulozena kody vsech variant zjistených z matNodes
                                ArrayList msList = new ArrayList();
                                // Each selected project contributes all of its variant codes. For
                                // example, projects 10 (variants 101, 102) and 11 (variant 103)
                                // give msList = {101, 102, 103}.
                                foreach (int cs in matNodes)
                                {
                                    foreach (DataRow dr in variantaTemp.ProvedPrikazVracejiciData(
                                        "select kod from r_zakazky_var where k_zakazka = " + cs).Tables[0].Rows)
                                    {
                                        //do msList kazda varianta daneho kodu staby ulozena jednou
                                        msList.Add(dr["kod"]);
                                    }
                                }
                                //do dtKontrola jsou ulozeny informace o povoleni pro jednotlive varianty
                                DataTable dtKontrola = variantaTemp.KontrolaLzeMazatVarianty((int[])msList.ToArray(typeof(int)), SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele);

                                MsgTextBox m = new MsgTextBox();
                                List<string> msglist = new List<string>();
                                string noPermissions = "";
                                string nelzeSmazat = "";
                                int smazano = 0;
                                // For each non-permitted variant, its project is looked up through
                                // "kodVar", added to noPermissions and taken out of matNodes. With
                                // 102 locked, project 10 is reported and not deleted.
                                for (int i = 0; i < dtKontrola.Rows.Count; i++)
                                {
                                    if (!(bool)dtKontrola.Rows[i]["povoleno"])
                                    {
                                        DataSet dsKodZakV = variantaTemp.ProvedPrikazVracejiciData("select k_zakazka from r_zakazky_var where kod = " + (int)dtKontrola.Rows[i]["kodVar"]);
                                        IZakazka zakTemp2 = SdileneObjekty.ModulASPESpravce.VratZakazku((int)dsKodZakV.Tables[0].Rows[0]["k_zakazka"]);
                                        noPermissions = noPermissions + zakTemp2.VratPopisUzlu() + "\n";
                                        // Remove is called on the boxed k_zakazka value from the
                                        // row, so only the project owning the locked variant is
                                        // taken out of the list.
                                        matNodes.Remove(dsKodZakV.Tables[0].Rows[0]["k_zakazka"]);
                                    }
                                }

                                foreach (int cs in matNodes)
                                {
                                    // The same kontrola_stav rule as the single path is applied
                                    // again for each remaining project and collected in
                                    // nelzeSmazat.
                                    if (SdileneObjekty.ModulASPESpravce.TORLADOR || velnevio)
                                    {
                                        IZakazka zakTemp2 = SdileneObjekty.ModulASPESpravce.VratZakazku(cs);
                                        object value = zakTemp2.VratVlastnost("kontrola_stav");
                                        int kontrola_stav = value is int ? (int)Convert.ToInt32(value) : 0;
                                        if (kontrola_stav > 0)
                                        {
                                            nelzeSmazat = nelzeSmazat + zakTemp2.VratPopisUzlu() + "\n";
                                            continue;
                                        }
                                    }

                                    TreeNode node2 = node;
                                    NODEDATA nd2 = (NODEDATA)node2.Tag;

                                    DataSet dsKodV = variantaTemp.ProvedPrikazVracejiciData("select kod from r_zakazky_var where k_zakazka =" + cs);
                                    // The first variant row of the project is used only to open an
                                    // IVarianta, whose Parent is the project handed to the worker.
                                    int kodVariantaTemp = Convert.ToInt32(dsKodV.Tables[0].Rows[0]["kod"]);
                                    // The code is written into the clicked node's NODEDATA before
                                    // the variant is opened from it.
                                    nd2.kod = kodVariantaTemp;

                                    IVarianta varTemp2 = GlobalObj.modulAspeI.OtevriVariantu(nd2.kod);
                                    if (varTemp2 != null)
                                    {
                                        {
                                            // The flag stays true only while every variant's
                                            // pretest is true and drops at the first false. For
                                            // example, A true and B false gives false, so the
                                            // worker runs with VcetneVzorcu false.
                                            bool existujiSmazaneVarKVSR2 = true;
                                            foreach (DataRow dr in dsKodV.Tables[0].Rows)
                                            {
                                                IVarianta var3 =
                                                    GlobalObj.modulAspeI.OtevriVariantu(Convert.ToInt32(dr["kod"]));
                                                existujiSmazaneVarKVSR2 = var3.PretestPouzitychMatricKVSR();

                                                if (existujiSmazaneVarKVSR2==false)
                                                    break;
                                            }

                                            var zak = varTemp2.Parent as IZakazka;
                                            if(existujiSmazaneVarKVSR2)
                                                {
                                                    SmazToVThreadu(node2, zak, frm.smazatVzorce);
                                                }
                                                else
                                                {
                                                    SmazToVThreadu(node2, zak, false);
                                                }
                                        }
                                        // The counter is raised for every project passed to the
                                        // worker, whatever its outcome.
                                        smazano++;
                                    }
                                }
                                // The summary lists the deleted count, then the projects blocked
                                // by locks, then the projects blocked by kontrola_stav, with a
                                // blank line between the two lists when both exist.
                                msglist.Add(StringResource.GetString("strPocetSmazanychStaveb") + smazano + "\n");
                                if (noPermissions != "")
                                {
                                    msglist.Add(StringResource.GetString("strNoRightsOnSomeVarHromadne") + "\n");
                                    msglist.Add(noPermissions);
                                }
                                if (nelzeSmazat != "")
                                {
                                    if (noPermissions != "")
                                        msglist.Add("\n");
                                    msglist.Add(StringResource.GetString("strNejdeSmazatHromadne") + "\n");
                                    msglist.Add(nelzeSmazat);
                                }
                                    
                                m.ShowDialog(StringResource.GetString("strMazaniMsg"), msglist.ToArray());

                                GlobalObj.hlavniAspeControl.RefreshStromuAspe();
                                // The single-project path returns on success; on failure it
                                // reaches the break and the strCannotDelete message.
                                if (povedlo_se)
                                    return;
                            }
                        }
                        break;
                    }
            }
            MessageBox.Show(StringResource.GetString("strCannotDelete"));
        }
        void SmazUtvar(IUtvar utv)
        {
            if (utv != null)
            {
                // A unit that still contains sub-units or projects is refused before the rights
                // check. A null project array is treated as empty.
                if (utv.VratKodyVsechPodUtvaru().Length != 0)
                {
                    MessageBox.Show(StringResource.GetString("strNeniPovolMazaniUtvaruObsahujiciUtvar"), StringResource.GetString("strASPE"),
                        MessageBoxButtons.OK);
                    return;
                }

                int[] kodyZak = utv.VratKodyZakazek();
                if (kodyZak != null)
                {
                    if (kodyZak.Length > 0)
                    {
                        MessageBox.Show(StringResource.GetString("strNeniPovolMazaniUtvaruObsahujiciStavbu"), StringResource.GetString("strASPE"),
                            MessageBoxButtons.OK);
                        return;
                    }
                }
                // The four usage flags are tested in a fixed order, and the first true one decides
                // which message is shown.
                if (utv.PravoAktualnihoUzivaka_Mazani)
                {
                    if (utv.UtvarPouzitNaLWC)
                    {
                        MessageBox.Show(StringResource.GetString("strNeniPovolMazaniUtvaruVyuzivajiciLWC"), StringResource.GetString("strASPE"),
                            MessageBoxButtons.OK);
                        return;
                    }
                    if (utv.UtvarMaZastupce)
                    {
                        MessageBox.Show(StringResource.GetString("strNeniPovolMazaniUtvaruSeZastupcem"), StringResource.GetString("strASPE"),
                            MessageBoxButtons.OK);
                        return;
                    }
                    if (utv.UtvarPouzitNaSpolZP)
                    {
                        MessageBox.Show(StringResource.GetString("strNeniPovolMazaniUtvaruSpolZP"), StringResource.GetString("strASPE"),
                            MessageBoxButtons.OK);
                        return;
                    }
                    if (utv.UtvarPouzitNaZP)
                    {
                        MessageBox.Show(StringResource.GetString("strNeniPovolMazaniUtvaruZP"), StringResource.GetString("strASPE"),
                            MessageBoxButtons.OK);
                        return;
                    }
                    // After the unit is deleted the tree is reloaded straight away, so the
                    // caller's later reload runs again on a tree that is already current.
                    utv.SmazPrvek();
                    NactiStrom();
                }
                else
                {
                    MessageBox.Show(StringResource.GetString("strneniPovolMazaniUtvaruNejsteVlastnik"), StringResource.GetString("strASPE"),
                        MessageBoxButtons.OK);
                    return;
                }
            }            
        }
            
        /// <summary>
        /// Returns false only when the user answers No to a warning about an offer. Without an
        /// offer, or with a Yes, the result is true.
        /// </summary>
        public bool ZkontrolujZdaJeNabidka(IZakazka zak, IVarianta var)
        {
            // A given variant is judged by its own state. When it is not an offer, the else branch
            // runs and looks at the project, if one was passed.
            if (var != null && var.TypStav == Zakazky_VAR_typ_stav.Nabidkova)
            {
                DialogResult dr = MessageBox.Show(this, StringResource.GetString("strZakObsahujeNabVar"), StringResource.GetString("strError"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (DialogResult.No == dr)
                    return false;
            }
            else
            {
                if (zak != null)
                {
                    // Counts the variants of the project that are in state Nabidkova; a single
                    // matching row is enough to raise the warning.
                    string vcmd = " select * from r_zakazky_var where k_zakazka = " + zak.KodVety
                        + " AND typ_stav =" + (int)Zakazky_VAR_typ_stav.Nabidkova;
                    DataSet vds = zak.ProvedPrikazVracejiciData(vcmd);
                    if (vds.Tables[0].Rows.Count > 0)
                    {
                        DialogResult dr = MessageBox.Show(this, StringResource.GetString("strZakObsahujeNab"), StringResource.GetString("strError"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (DialogResult.No == dr)
                            return false;
                    }
                }
            }
            return true;
        }
        #region vlakno MazaniThread        

        /// <summary>
        /// Starts the deletion on a new thread and blocks on a modal progress window. The caller
        /// can read povedlo_se once this returns.
        /// </summary>
        private void SmazToVThreadu(TreeNode uzel, IPrvek prvek, bool VcetneVzorcu)
        {
            // CallContext data set with SetData is held per thread, so the "ASPE" value is
            // captured here and set again on the worker thread by ProvedSmazani.
            object context = CallContext.GetData("ASPE");
            // Both flags are reset before the worker starts, so values left over from an earlier
            // deletion cannot end the poll or report success early.
            povedlo_se = hotovo =  false;
            MazaniThread ts = new MazaniThread(context, prvek, uzel, VcetneVzorcu);
            // OnOperace is wired to ProvedSmazani, which does the deletion, and OnOperaceHotova to
            // ts_OnOperaceHotova, which sets hotovo and removes the node.
            ts.OnOperace += new MazaniThread.OperaceCallBack(ProvedSmazani);
            ts.OnOperaceHotova += new MazaniThread.OperaceHotovaCallBack(ts_OnOperaceHotova);
            Thread thread = new Thread(new ThreadStart(ts.Starter));
            thread.Start();
            ProgressWindow pw = new ProgressWindow();
            pw.sttext = StringResource.GetString("strDeletingInProgress");
            pw.InfiniteMode = true;
            // The window is polled on a thread-pool thread by DoSomeWork, which calls End on it
            // once hotovo turns true or the user aborts.
            ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork), pw);
            pw.ShowDialog(this);
        }
        /// <summary>
        /// Setting hotovo ends the DoSomeWork poll. The node is removed from the tree only after a
        /// successful deletion, and its parent is selected first when one exists.
        /// </summary>
        void ts_OnOperaceHotova(object status, TreeNode uzel)
        {
            hotovo = true;
            if (uzel != null)
            {
                if (povedlo_se)
                {
                    if(uzel.Parent != null)
                    {
                        treeUtvary.SelectedNode = uzel.Parent;
                    }
                    uzel.Remove();
                    GlobalObj.hlavniAspeControl.Prekreslit();
                }
            }        }
        /// <summary>
        /// Checks the flags every 500 ms, so a deletion that takes 1.2 s is seen on the third
        /// check. End is called in finally, even after an abort or interrupt.
        /// </summary>
        void DoSomeWork(object status)
        {
            IProgressCallback callback = status as IProgressCallback;
            try
            {
                callback.Begin();
                while (true)
                {
                    if (callback.IsAborting)
                        break;

                    if (hotovo == true)
                        break;

                    Thread.Sleep(500);
                }
            }
            catch (ThreadAbortException)
            {
                return;
            }
            catch (ThreadInterruptedException)
            {
                return;
            }
            finally
            {
                if (callback != null)
                    callback.End();
            }
        }
        /// <summary>
        /// Runs on the worker thread; it sets the "ASPE" context passed in from SmazToVThreadu
        /// before touching the item.
        /// </summary>
        private void ProvedSmazani(object _context, object status, IPrvek prvek, bool vcetneVzorcu)
        {
            hotovo = false;
            CallContext.SetData("ASPE", _context);

            try
            {
                // Only variants and projects are deleted; any other item type leaves povedlo_se
                // false.
                TYP_UZLU typUzlu = prvek.TypPrvku;
                switch (typUzlu)
                {
                    case TYP_UZLU.P_VARIANTA:
                        {
                            IVarianta var = prvek as IVarianta;
                            var.SmazPrvekSeVz(vcetneVzorcu);
                            povedlo_se = true;
                            break;
                        }
                    case TYP_UZLU.P_ZAKAZKA:
                        {
                            IZakazka zak = prvek as IZakazka;
                            // The second argument passes the user's choice about formulas through
                            // to the project's Delete.
                            zak.Delete(true, vcetneVzorcu);
                            povedlo_se = true;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // On failure the exception is shown and hotovo is set here, so the progress poll
                // ends even without a success.
                MessageBox.Show(StringResource.GetString("strDeletingFailed") + "\n" + ex.ToString());
                hotovo = true;
            }
        }
        #endregion
        #region vlakno PrevodSdoA
        public void OnEventNastavitVariantuJakoZakladni(object sender, EventArgs e)
        {
            ToolStripMenuItem miSender = sender as ToolStripMenuItem;
            // The menu item's Tag carries the NODEDATA of the tree node the menu was opened on.
            TreeNode uzel = ((NODEDATA)miSender.Tag).uzel;

            NastavitVariantuJakoZakladni(uzel);
        }
        public void onEventOdeslatStavbuKeKontrole(object sender, EventArgs e)
        {
            // The ke_kontrole field switches the shared handler to the other question and progress
            // texts. It is reset straight after the call, so a later archive action uses the
            // normal texts.
            ke_kontrole = true;
            onEventPridatStavbuDoArchivu(sender, e);
            ke_kontrole = false;
        }
        public void onEventPridatStavbuDoArchivu(object sender, EventArgs e)
        {
            NODEDATA nodedata = (NODEDATA)((ToolStripMenuItem)sender).Tag;
            kodZakazky = nodedata.kod;
            // The node's code is looked up as a row of r_zakazky_var to get its k_zakazka. If the
            // value does not parse, the project code stays 0.
            object obj = GlobalObj.modulAspeI.VratHodnotu("k_zakazka", "r_zakazky_var", String.Format("kod = {0}", kodZakazky));
            int kodZakazkyTemp = 0;
            Int32.TryParse(obj.ToString(), out kodZakazkyTemp);
            IZakazka z = SdileneObjekty.ModulASPESpravce.VratZakazku(kodZakazkyTemp);
            // Because of operator precedence, the project description is appended only to the
            // normal archive question, not to the ke_kontrole one.
            string dotaz = ke_kontrole
                ? StringResource.GetString("strPresunStavbyDoArchivuDotaz1")
                : StringResource.GetString("strPresunStavbyDoArchivuDotaz") + z.VratPopisUzlu();
            if (MessageBox.Show(dotaz, StringResource.GetString("strASPE"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            // The flag is reset before the worker starts; only a true value seen after the modal
            // window closes triggers the tree refresh.
            prevodDoArchivuOK = false;

            object context = CallContext.GetData("ASPE");
            // th_end is cleared before the thread starts and set again by PrevodSdoAHotov once the
            // work is done.
            th_end = false;

            ObecnyThread ts = new ObecnyThread(context);
            ts.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(ProvedPrevodSdoA);
            ts.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(PrevodSdoAHotov);
            Thread thread = new Thread(new ThreadStart(ts.Starter));
            thread.Start();
            ProgressWindow pw = new ProgressWindow();
            // The progress text is stored in the shared field hlaska_progressu rather than on the
            // window itself.
            if (ke_kontrole)
                hlaska_progressu = StringResource.GetString("strKopirujStavbuDoArchivu1");
            else
                hlaska_progressu = StringResource.GetString("strKopirujStavbuDoArchivu");

            pw.InfiniteMode = true;
            ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWorkPrevNaHarm), pw);
            pw.ShowDialog(this);
            if (prevodDoArchivuOK)
            {
                GlobalObj.hlavniAspeControl.RefreshStromuAspe();
            }
        }
        /// <summary>
        /// Runs on the worker thread: it clears th_end, sets the captured "ASPE" context for that
        /// thread and then runs PrevodSdoA.
        /// </summary>
        void ProvedPrevodSdoA(object context, object status)
        {
            th_end = false;
            CallContext.SetData("ASPE", context);
            PrevodSdoA();            
        }
        void PrevodSdoAHotov(object status)
        {
            th_end = true;            
        }
        #endregion 
    }
}
