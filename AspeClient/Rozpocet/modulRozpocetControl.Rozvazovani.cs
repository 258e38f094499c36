/*
 * Manages the binding choice ("rozvazovani") for the budget module. From the node selected in
 * tvRozpocet it fills body_rozvazani with the ancestor variant levels, turns those into commands
 * on c1CmdMenu, and keeps the menu check, the toolbar button and uzel_rozvazani in step with each
 * other. NastavRozvazani drives this: it refills the list, rebuilds the dynamic commands, then
 * lets ExistujeRozvazani reapply an earlier binding through c1CmdMenu_Popup and
 * c1CmdRozvazovani_Click. VratKodRozvazani runs that whole refresh before it reads the rstrom code
 * of the chosen binding. The rest sets the grid's number formats from the variant's decimal
 * counts, builds the recalculation toolbar, and decides which menu actions appear and whether they
 * start enabled.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using AspeClient;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using Aldemex.Dms.Shared;
using AspeClient.Rozpocet;
using AspeClient.DatoveZakladny;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.MR;
using UtilityLibrary;
using UtilityLibrary.CommandBars;
using AspeShared;
using ToolBarButton = AspeClient.Tools.ToolBarButton;

namespace AspeClient.Rozpocet
{
    public partial class modulRozpocetControl : AspeControl, IAspeModul
    {
        #region Grid k Rozpocet

        /// <summary>
        /// filtruje sloupce gridu tak aby u cen zustaly ve stejnem poct. desetinnych mist, jako v tabulce tblZakazkyVar
        /// </summary>
        void NaformatujSloupce(TYP_UZLU typ)
        {
            // Only the TBL_PRAC_SLOZENI view is reformatted; for any other node type the grid
            // keeps its formats.
            if (typ == TYP_UZLU.TBL_PRAC_SLOZENI)
            {
                string fCenJ, fCenC, fMno, fPro;
                VratFormatyCisel(out fCenJ, out fCenC, out fMno, out fPro);

                // The current and original quantity share one format, and the unit and total
                // prices use their own precisions.
                grid.grid.Columns["Q1_mnozstvi"].NumberFormat = fMno;
                grid.grid.Columns["Q1_mnozstvi_puv"].NumberFormat = fMno;
                grid.grid.Columns["Q1_joc"].NumberFormat = fCenJ;
                // Both of these columns get fPro, which always has two decimals whatever the
                // variant's settings.
                grid.grid.Columns["Q1_jnc"].NumberFormat = fPro;
                grid.grid.Columns["Q1_oc"].NumberFormat = fCenC;
                grid.grid.Columns["Q1_nc"].NumberFormat = fPro;
            }
        }

        void grid_AfterFilter(object sender, EventArgs e)
        {
            // Formats are reapplied after every filter, keyed on the type of the currently
            // selected tree node.
            NaformatujSloupce((tvRozpocet.SelectedNode.Tag as Uzel).TypUzlu);
        }
        #endregion

        /// <summary>
        /// Builds C1FlexGrid number-format strings from the variant's decimal-place counts.
        /// </summary>
        private void VratFormatyCisel(out string fCenJ, out string fCenC, out string fMno, out string fPro)
        {
            // pocet desetinnych mist
            int nMno = AktualniV.Varianta.IVar.VratPoctyDesMistMnozstviZeZakazky();
            int nCenC = AktualniV.Varianta.IVar.VratPoctyDesMistCOC();
            int nCenJ = AktualniV.Varianta.IVar.VratPoctyDesMistJOC();
            // Shared integer part with a group separator; each format below starts from it.
            string zakl = "###########,0";

            fCenJ = zakl;
            fCenC = zakl;
            fMno = zakl;
            fPro = zakl + ".00";

            // The decimal point is added only for a positive count, so a count of 0 (or a negative
            // one) gives an integer format.
            if (nCenC > 0) fCenC += ".";
            if (nCenJ > 0) fCenJ += ".";
            if (nMno > 0) fMno += ".";

            // One "0" is appended per decimal place. For example, nCenJ = 3 gives
            // "###########,0.000" and nCenC = 0 leaves "###########,0".
            for (int i = 1; i <= nCenC; i++) fCenC += "0";
            for (int i = 1; i <= nCenJ; i++) fCenJ += "0";
            for (int i = 1; i <= nMno; i++) fMno += "0";
        }
        
        public ArrayList VratVybraneZGridu()
        {
            ArrayList data = new ArrayList();
            // With no grid, the empty list created above is returned instead of null.
            if (grid != null)
            {
                data = grid.vyberVratOznacene();
            }
            return data;
        }

        /// <summary>
        /// vraci index do rstrom, ktery odpovida vybranému rozvazani, predpokladem je !! aktuální stromy jsou identicke
        /// </summary>
        private int VratKodRozvazani()
        {
            // The menu and body_rozvazani are rebuilt first so that the checked command read below
            // matches the current selection.
            NastavRozvazani();

            if (c1CmdMenu.Checked)
            {
                foreach (C1CommandLink cl in c1CmdMenu.CommandLinks)
                {
                    // When binding is on, the code comes from the UserData of the first checked
                    // command, which c1CmdMenu_Popup filled with a UzelRozvazani.
                    if (cl.Command.Checked) return ((cl.Command.UserData as UzelRozvazani).kodRstrom);
                }
            }

            TreeNode node = tvRozpocet.SelectedNode;
            // With binding off, the selected node's parent is used when it has one.
            if (node.Parent != null) node = node.Parent;
            Uzel StUzel = node.Tag as Uzel;
            // Inside a composition table the walk goes up to the nearest aggregated item. In the
            // view without aggregated items (ZobrazeniBezSD) it goes up to the variant instead.
            if (StUzel.TypUzlu == TYP_UZLU.TBL_PRAC_SLOZENI)
            {
                TYP_UZLU typNadrazeny = TYP_UZLU.SDRUZENA_POLOZKA;
                if (tvRozpocet.ZobrazeniBezSD) typNadrazeny = TYP_UZLU.VARIANTA;
                while (((Uzel)node.Tag).TypUzlu != typNadrazeny)
                {
                    node = node.Parent;
                }
                StUzel = node.Tag as Uzel;
            }

            return StUzel.KodRStrom;
        }

        /// <summary>
        /// zrusi zaskrtnuti prikazu pro rozvazani
        /// </summary>
        private void OdstranChecked()
        {
            foreach (C1Command cmd in c1CommandHolderAspe.Commands)
            {
                // The match is case-insensitive, so it covers the fixed variant command and the
                // generated c1CmdRozvazovaniObj commands.
                if (cmd.Name.ToUpper().Contains("rozvazovani".ToUpper()))
                {
                    cmd.Checked = false;
                }
            }
        }

        private void VyprazdniCommandHolder()
        {
            // Iterates backwards so that removing a command does not shift an index that has not
            // been visited yet.
            for (int i = c1CommandHolderAspe.Commands.Count - 1; i >= 0; i--)
            {
                C1Command cmd = c1CommandHolderAspe.Commands[i];
                // The fixed variant command is kept because NastavRozvazani re-adds its link
                // c1CmdLinkRozvazaniVarianta each time.
                if (!cmd.Name.ToUpper().Equals("c1CmdRozvazovaniVarianta".ToUpper()) && cmd.Name.ToUpper().Contains("rozvazovani".ToUpper()))
                {
                    c1CommandHolderAspe.Commands.Remove(cmd);
                }
            }
        }

        private bool ExistujeRozvazani()
        {
            // A kodRstrom of -1 is treated as no active binding; c1CmdRozvazovani_Click assigns
            // new UzelRozvazani(-1) when binding is switched off.
            if (uzel_rozvazani.kodRstrom != -1)
            {
                bool exists = false;
                for (int i = 0; i < body_rozvazani.Count; i++)
                {
                    UzelRozvazani ur = (UzelRozvazani)body_rozvazani[i];
                    // The stored binding still applies only if the new ancestor list has an entry
                    // with the same level and node type.
                    if (ur.level == uzel_rozvazani.level && ur.typ_uzlu == uzel_rozvazani.typ_uzlu)
                    {
                        exists = true;
                        break;
                    }

                }
                // If the binding no longer fits a checked menu, the menu, the toolbar button and
                // every command are unchecked.
                if (!exists && c1CmdMenu.Checked)
                {
                    c1CmdMenu.Checked = false;
                    AppToolBar.CheckedToolBarButton(ToolBarButton.akce_rozvazani, false);
                    OdstranChecked();
                }
                else if (exists)
                {
                    c1CmdMenu.Checked = true;
                    AppToolBar.CheckedToolBarButton(ToolBarButton.akce_rozvazani, true);
                    // Popup refreshes the UserData of each link before the links are compared.
                    c1CmdMenu_Popup(null, null);
                    foreach (C1CommandLink cl in c1CmdMenu.CommandLinks)
                    {
                        UzelRozvazani ur = (UzelRozvazani)cl.Command.UserData;
                        if (ur.typ_uzlu == uzel_rozvazani.typ_uzlu && ur.level == uzel_rozvazani.level )
                        {
                            // Passing e as null applies the binding without the grid refresh at
                            // the end of the click handler.
                            c1CmdRozvazovani_Click(cl.Command, null);
                            return (true);
                        }

                    }
                }
            }
            return (false);
        }

        private void NastavRozvazani()
        {

            TreeNode node = tvRozpocet.SelectedNode;
            Uzel uzel = (Uzel)tvRozpocet.SelectedNode.Tag;
            TYP_UZLU Typ = uzel.TypUzlu;
            // Tree roots and level-1 variants cannot be bound, so the menu and toolbar button are
            // disabled and unchecked there.
            switch (Typ)
            {
                case TYP_UZLU.STROM:
                    c1CmdMenu.Enabled = false;
                    AppToolBar.EnableToolBarButton(ToolBarButton.akce_rozvazani, false);
                    c1CmdMenu.Checked = false;
                    AppToolBar.CheckedToolBarButton(ToolBarButton.akce_rozvazani, false);
                    break;
                case TYP_UZLU.VARIANTA:
                    if (node.Level == 1)
                    {
                        c1CmdMenu.Enabled = false;
                        AppToolBar.EnableToolBarButton(ToolBarButton.akce_rozvazani, false);
                        c1CmdMenu.Checked = false;
                        AppToolBar.CheckedToolBarButton(ToolBarButton.akce_rozvazani, false);
                    }
                    else
                    {
                        c1CmdMenu.Enabled = true;
                        AppToolBar.EnableToolBarButton(ToolBarButton.akce_rozvazani, true);
                        // Reset is true, so body_rozvazani is rebuilt from scratch for the new
                        // node.
                        NaplnPopUpRozvazovani(node, node.Level, true);
                    }
                    break;
                default:
                    c1CmdMenu.Enabled = true;
                    AppToolBar.EnableToolBarButton(ToolBarButton.akce_rozvazani, true);
                    NaplnPopUpRozvazovani(node, node.Level, true);
                    break;
            }
            
            // Because && binds tighter than ||, the second alternative is a nested composition
            // table of the same type; node.Parent is read only in that case.
            if ((uzel.TypUzlu == predchozi_vyber.typ_uzlu && node.Level == predchozi_vyber.level)
                || uzel.TypUzlu == predchozi_vyber.typ_uzlu && uzel.TypUzlu == TYP_UZLU.TBL_PRAC_SLOZENI && ((node.Parent.Tag as Uzel).TypUzlu == TYP_UZLU.TBL_PRAC_SLOZENI))
            {
                bool rozvaz = false;
                foreach (UzelRozvazani ur in body_rozvazani)
                {
                    // If the same kind of selection is repeated and the active binding is still in
                    // the list, the existing menu is left as it is.
                    if (ur.level == uzel_rozvazani.level && ur.kodRstrom == uzel_rozvazani.kodRstrom) rozvaz = true;
                }
                if (rozvaz) return;
            }
            predchozi_vyber = new UzelRozvazani(uzel.TypUzlu, node.Level);
            // The previous selection is recorded even for nodes that cannot be bound, but no menu
            // is built for them.
            if (uzel.TypUzlu == TYP_UZLU.STROM || (uzel.TypUzlu == TYP_UZLU.VARIANTA && node.Level == 1)) return;
            this.c1CmdMenu.CommandLinks.Clear();
            this.c1CmdMenu.CommandLinks.Add(c1CmdLinkRozvazaniVarianta);
            VyprazdniCommandHolder();

            // Index 0 is the STROM placeholder, so generated commands start at 1. Each name
            // contains "Rozvazovani", which lets VyprazdniCommandHolder and OdstranChecked find
            // them later.
            for (int i = 1; i < body_rozvazani.Count; i++)
            {
                if (((UzelRozvazani)body_rozvazani[i]).typ_uzlu == TYP_UZLU.VARIANTA)
                {
                    C1Command cmd = new C1Command();
                    cmd.Name = "c1CmdRozvazovaniObj" + i.ToString();
                    c1CommandHolderAspe.Commands.Add(cmd);
                    cmd.Click += new C1.Win.C1Command.ClickEventHandler(this.c1CmdRozvazovani_Click);
                    C1CommandLink cmdLnk = new C1CommandLink();
                    // The link text is the resource string formatted with the list index i.
                    cmdLnk.Text = string.Format(StringResource.GetString("strObjektRozvazani"), i);
                    cmdLnk.Command = cmd;
                    this.c1CmdMenu.CommandLinks.Add(cmdLnk);

                }
            }

            // After a rebuild, any earlier binding is re-checked and reapplied when it still
            // exists.
            ExistujeRozvazani();
        }

        private void NaplnPopUpRozvazovani(TreeNode node, int level, bool reset)
        {
            Uzel uzel = (Uzel)node.Tag;
            if (reset)
            {
                // Entry 0 is always a STROM entry at level 0, so entries for real nodes start at
                // index 1.
                body_rozvazani.Clear();
                body_rozvazani.Add(new UzelRozvazani(TYP_UZLU.STROM, 0));
            }

            switch (uzel.TypUzlu)
            {
                case TYP_UZLU.VARIANTA:
                    // Adds one VARIANTA entry per level from level-2 down to 1, each carrying the
                    // code of the node reached by then. For level 4 this gives (2, selected node's
                    // code) and then (1, its parent's code). Levels of 2 or less add nothing.
                    for (int i = level - 2; i > 0; i--)
                    {
                        if (body_rozvazani.Count == 1)
                        {
                            body_rozvazani.Add(new UzelRozvazani(TYP_UZLU.VARIANTA, i, ((Uzel)node.Tag).KodRStrom));
                        }
                        else
                        {
                            int n = body_rozvazani.Count;
                            // Inserting at Count appends, exactly like the Add branch.
                            body_rozvazani.Insert(n, new UzelRozvazani(TYP_UZLU.VARIANTA, i, ((Uzel)node.Tag).KodRStrom));
                        }
                        node = node.Parent;
                    }
                    break;
                case TYP_UZLU.SDRUZENA_POLOZKA:
                    // An aggregated item passes the level it received on to its parent, without a
                    // reset.
                    NaplnPopUpRozvazovani(node.Parent, level, false);
                    break;
                case TYP_UZLU.TBL_PRAC_SLOZENI:
                    // Climbs to the top of nested composition tables, lowering level by one per
                    // step, and then handles that table's parent.
                    while (((Uzel)node.Parent.Tag).TypUzlu == TYP_UZLU.TBL_PRAC_SLOZENI)
                    {
                        node = node.Parent;
                        level--;
                    }
                    NaplnPopUpRozvazovani(node.Parent, level, false);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// řeší rozvazovani z pohledu menu(button)
        /// </summary>
        public void c1CmdRozvazovani_Click(object sender, System.EventArgs e)
        {
            // Menu items from the Crownwood menu carry the real C1 command in their Tag, which is
            // then handled as if it had been clicked directly.
            if (sender is Crownwood.Magic.Menus.MenuCommand)
            {
                sender = (sender as Crownwood.Magic.Menus.MenuCommand).Tag;
            }

            // C1CommandMenu is tested before C1Command because the menu is itself a command.
            if (sender is C1CommandMenu)
            {
                // Clicking an unchecked menu only turns binding on if ExistujeRozvazani can
                // reapply a stored binding.
                if (!c1CmdMenu.Checked) { if (!ExistujeRozvazani()) return; }
                else
                {
                    // Only a checked menu gets here, so the click always switches binding off.
                    c1CmdMenu.Checked = false;
                    AppToolBar.CheckedToolBarButton(ToolBarButton.akce_rozvazani, false);
                    OdstranChecked();
                    uzel_rozvazani = new UzelRozvazani(-1);
                }
            }
            else if (sender is C1Command)
            {
                // Choosing one level makes it the only checked command and turns the menu on.
                OdstranChecked();
                (sender as C1Command).Checked = true;
                if (!c1CmdMenu.Checked)
                {
                    c1CmdMenu.Checked = true;
                    AppToolBar.CheckedToolBarButton(ToolBarButton.akce_rozvazani, true);
                }
                uzel_rozvazani = (UzelRozvazani)((sender as C1Command).UserData);

            }
            // The grid is reloaded only on the list tab and only for a real event (e not null);
            // the flags are set around GridRefresh and cleared after it.
            if (TabControlHlavni.SelectedTab == tpSeleSeznam && e != null)
            {
                tvRozpocet.CtiData = true;
                tvRozpocet.BlokovaniSelectu = true;
                GridRefresh();
                tvRozpocet.BlokovaniSelectu = false;
                tvRozpocet.CtiData = false;
            }
        }

        private void c1CmdMenu_CheckedChanged(object sender, C1.Win.C1Command.CheckedChangedEventArgs e)
        {
            if (c1CmdMenu.Checked)
            {
                // Image 1 marks binding on and image 0 marks binding off.
                c1CmdMenu.Image = rozvazovaniImgList.Images[1];
            }
            else
            {
                c1CmdMenu.Image = rozvazovaniImgList.Images[0];
            }
        }

        public void c1CmdMenu_Popup(object sender, System.EventArgs e)
        {
            TreeNode node = tvRozpocet.SelectedNode;
            // Skips composition-table ancestors, then moves two more levels up to reach the first
            // bindable ancestor.
            while (((Uzel)node.Parent.Tag).TypUzlu == TYP_UZLU.TBL_PRAC_SLOZENI)
            {
                node = node.Parent;
            }
            node = node.Parent.Parent;
            // Links get ancestors from the last link to the first. With three links, link 2 gets
            // that ancestor, link 1 its parent and link 0 (the fixed variant link) its
            // grandparent.
            for (int i = c1CmdMenu.CommandLinks.Count - 1; i >= 0; i--)
            {
                c1CmdMenu.CommandLinks[i].Command.UserData = new UzelRozvazani(node);
                node = node.Parent;
            }
        }

        /// <summary>
        /// inicializuje helper commenty a tollbary - vestavena metoda knihovny
        /// </summary>
        private void InitializeToolBars()
        {
            akceToolBar = new ToolBarEx(BarType.ToolBar, false);

            ToolBarItem[] items = new ToolBarItem[2];
            // Both buttons call the same recalculation handler; only the first has an image and
            // the F7 shortcut.
            items[0] = new ToolBarItem(AspeImageList.Images[8], new System.EventHandler(this.OnToolbarButtonPrepocetClicked), System.Windows.Forms.Keys.F7, StringResource.GetString("strPriceRevaluationInSynchronizedList"));
            items[0].Style = ToolBarItemStyle.PushButton;
            items[1] = new ToolBarItem(null, new System.EventHandler(this.OnToolbarButtonPrepocetClicked), System.Windows.Forms.Keys.None, StringResource.GetString("strPriceRevaluation"));
            items[1].Style = ToolBarItemStyle.PushButton;

            akceToolBar.Items.AddRange(items);
        }
        private void OnToolbarButtonPrepocetClicked(object sender, System.EventArgs e)
        {
            // Recomputes all sums with ChovaniPrepoctu.PrepocetVzdy, the same call that F7
            // triggers in dgRozpocet_KeyDown.
            dgRozpocet.DoplnSouctyVse2(ChovaniPrepoctu.PrepocetVzdy);
        }

        private void dgRozpocet_KeyDown(object sender, KeyEventArgs e)
        {
            Keys Key = e.KeyCode;
            switch (Key)
            {
                case Keys.F7:
                    dgRozpocet.DoplnSouctyVse2(ChovaniPrepoctu.PrepocetVzdy);
                    break;
            }
        }

        /// <summary>
        /// Works only on linkNaStromRozpocet and its visible nodes: it returns the position of the
        /// selected node among them, counted from TopNode.
        /// </summary>
        private int TheIndexOf(TreeNode tn, TreeView treeView1)
        {
            TreeNode node = linkNaStromRozpocet.TopNode;
            for (int i = 0; i < linkNaStromRozpocet.VisibleCount; ++i)
            {
                if (node.IsSelected) return i;
                node = node.NextVisibleNode;
            }
            //nektery vyjimky muze byt nevykreslen i ten akrualni uzel, stejny pro i=0
            return 0;
        }

        /// <summary>
        /// Always returns 1, whatever the state of the module.
        /// </summary>
        public override int VybranaZalozkaVpravo
        {
            get
            {
                return (1);
            }
        }
        #region IAspeModul Members

        public TYP_MODULU TypModulu
        {
            get { return TYP_MODULU.ROZPOCET; }
        }

        private void pridejSubMenu(ToolBarButtonCommand tc, string text, string akce, MenuCache cache)
        {
            // Shorthand for adding a sub-command that starts enabled.
            pridejSubMenu(tc, text, akce, cache, true);
        }
        private void pridejSubMenu(ToolBarButtonCommand tc, string text, string akce, MenuCache cache, bool initEnable)
        {
            // muzuPridatMenu decides whether the item is added at all; vratEnableMenuButtonu then,
            // for the actions it knows, overrides the starting enabled state.
            if (muzuPridatMenu(akce, cache))
            {
                ToolBarButtonCommand button;
                button = new ToolBarButtonCommand(text, akce);
                button.Enabled = initEnable;
                tc.AddSubCommand(button);

                // A null result keeps initEnable.
                bool? state = vratEnableMenuButtonu(akce, cache);
                if (state != null)
                {
                    button.Enabled = state.Value;
                }
            }
        }

        private void pridejMenu(ToolBarButtonMenuEventArgs tbbc, string text, string akce, MenuCache cache)
        {
            // Same as the sub-menu overload, but adds the command to the top-level menu event
            // args.
            pridejMenu(tbbc, text, akce, cache, true);
        }
        private void pridejMenu(ToolBarButtonMenuEventArgs tbbc, string text, string akce, MenuCache cache, bool initEnable)
        {
            if (muzuPridatMenu(akce, cache))
            {
                ToolBarButtonCommand button;
                button = new ToolBarButtonCommand(text, akce);
                button.Enabled = initEnable;
                tbbc.AddCommand(button);
                bool? state = vratEnableMenuButtonu(akce, cache);
                if (state != null)
                {
                    button.Enabled = state.Value;
                }
            }
        }

        /// <summary>
        /// Actions not listed here are always added. Var_pravo_zapisu here is separate from the
        /// global write right used in vratEnableMenuButtonu.
        /// </summary>
        private bool muzuPridatMenu(string akce, MenuCache cache)
        {
            bool enable = true;
            switch (akce)
            {
                case "ImpA8_bezKalkXC4":
                case "ImpA8":
                case "ImpA8_bezKalk":
                case "ImpA8_XDC":
                case "Imp":
                case "ImpC4":
                    // ZALOZENO lets these imports be added, but for all six of them
                    // vratEnableMenuButtonu then returns false in that state, so they show up
                    // disabled.
                    enable = Var_pravo_zapisu && (cache.Typ_Stav == Zakazky_VAR_typ_stav.NEURCENO ||
                        cache.Typ_Stav == Zakazky_VAR_typ_stav.PODVARIANTA || cache.Typ_Stav == Zakazky_VAR_typ_stav.ZALOZENO);
                    break;
                case "ImpExcel":
                case "ImpExcelSELDARO20":
                case "ImpXLSRozpad":
                    // Only NEURCENO passes here, so by the time vratEnableMenuButtonu sees
                    // ImpXLSRozpad its ZALOZENO check gives true.
                    enable = Var_pravo_zapisu && cache.Typ_Stav == Zakazky_VAR_typ_stav.NEURCENO;
                    break;
                case "ExpLORRATIX":
                    // Export entries depend only on the flags in the cache, not on write rights.
                    enable = cache.LORRATIX;
                    break;
                case "expSAP":
                    enable = cache.SAP;
                    break;
                case "expAUER":
                    enable = cache.MIROTRA;
                    break;
                case "OC":
                case "PreCenKoef":
                case "LZC":
                    enable = Var_pravo_zapisu;
                    break;
                case "PrumCenPol":
                    enable = Var_pravo_zapisu && cache.Typ_Stav == Zakazky_VAR_typ_stav.NEURCENO;
                    break;
                case "PreRozpusteni":
                    enable = Var_pravo_zapisu && cache.GARROLIX;
                    break;
                case "NO":
                    enable = cache.GARROLIX;
                    break;
            }
            return enable;
        }
        private bool? vratEnableMenuButtonu(string akce, MenuCache cache)
        {
            // Returns null for actions that keep the enabled state given when the button was
            // added.
            switch (akce)
            {
                case "ImpA8_bezKalkXC4":
                case "ImpA8":
                case "ImpA8_bezKalk":
                case "ImpA8_XDC":
                    return modulAspe.GlobalObj.PravoZapisu && (cache.Typ_Stav != Zakazky_VAR_typ_stav.ZALOZENO);
                case "Imp":
                case "ImpC4":
                case "ImpExcel":
                case "ImpExcelSELDARO20":
                    // These imports are also disabled in the view without aggregated items.
                    return modulAspe.GlobalObj.PravoZapisu && !tvRozpocet.ZobrazeniBezSD && (cache.Typ_Stav != Zakazky_VAR_typ_stav.ZALOZENO);
                case "ImpXLSRozpad":
                    return (cache.Typ_Stav != Zakazky_VAR_typ_stav.ZALOZENO);
                case "ExpRozp7":
                case "ExpNab":
                case "OcenMSExcel":
                case "OcenUNIXML":
                case "SELDAROTvorbaPodkladu":
                case "MIDELORTvorbaPodkladu":
                    return !tvRozpocet.ZobrazeniBezSD;
                case "OC":
                    return modulAspe.GlobalObj.PravoZapisu && cache.Typ_Stav != Zakazky_VAR_typ_stav.PODVARIANTA;
                case "PrumCenPol":
                case "PreCenKoef":
                case "LZC":
                case "DataFromDZ":
                case "AktDZ":
                    return modulAspe.GlobalObj.PravoZapisu;
                case "opravyDatumu":
                    //6. 7. 2011, ošetření pro hmg
                    object overeniDat = ((IRstrom)AktualniV.Varianta.IVar).VratVlastnost("hmg_data");
                    // A variant whose "hmg_data" property is a boolean true disables date
                    // corrections whatever the write rights; any other value falls through to the
                    // write-right check.
                    if (overeniDat is bool && Convert.ToBoolean(overeniDat))
                        return false;
                    return modulAspe.GlobalObj.PravoZapisu;
                default:
                    return null;
            }
        }
            
        #endregion
    }
}
