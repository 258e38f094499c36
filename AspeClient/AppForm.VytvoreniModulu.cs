/*
 * Keeps the main window's top button strip, module hosting and toolbar printing in step with
 * whichever module is running (_bezici_modul). NastavButtonPanely collects the ButtonPanel
 * controls, orders them by their Index (restored from a per-module configuration key when asked),
 * re-adds them to panel1 with splitters between them and saves the resulting order. The
 * right-click menu built in c_MouseDown swaps the Index of two neighbouring visible panels, then
 * rebuilds through NastavButtonPanely. VytvorModuly creates the module controls and their tabs in
 * the order from SeradModuly. The toolbar and menu handlers pick the current item from the running
 * module and hand printing to MenuTisk.
 */
#region using
using AspeClient.InvesticniZamer;
using AspeClient.SdileneCtrls.MenuControl;
using AspeClient.Tools;
using AspeServer.Interface;
using System;
using System.Collections;
using System.Windows.Forms;
using C1.Win.C1Command;
using System.Linq;
using System.Collections.Generic;
using ToolBarButton = AspeClient.Tools.ToolBarButton;

#endregion
namespace AspeClient
{

    public partial class AppForm : AspeBaseForm
    {
        /// <summary>
        /// Rebuilds panel1 from the ButtonPanels held in mpa. When nactiZIS is true, the saved
        /// order is reapplied first. The final order is always written back to the configuration.
        /// Does nothing while no module is running.
        /// </summary>
        public void NastavButtonPanely(Panel mpa, bool nactiZIS)
        {
            if (_bezici_modul == null)
                return;


            // The configuration key is per module type. Budget in HGM mode gets "HGM" appended.
            // Realizace gets its left tab index appended, so "menupanel_Realizace2" is a separate
            // order from "menupanel_Realizace0".
            string menuName = "menupanel_" + this._bezici_modul.TypModulu.ToString();

            if(this._bezici_modul.TypModulu == TYP_MODULU.Rozpocet)
            {
                if ((this._bezici_modul as Rozpocet.modulRozpocetControl).RunningAsHGM)
                {
                    menuName += "HGM";
                }
            }
            else if (_bezici_modul.TypModulu == TYP_MODULU.Realizace)
            {
                menuName += (this._bezici_modul as modulRealizace.Controls.modulRealizaceControl).tcLevy.SelectedIndex;
            }

            Dictionary<string, int> buttonIndices = null;

            if (nactiZIS)
            {
                // The cast yields null when nothing is stored or the stored object has another
                // type; the loop below then keeps the panels' current Index values.
                buttonIndices = Konfigurace.VratKonfiguraci(menuName) as Dictionary<string, int>;    //pole indexu slou¾í pouze pro naètení pøedchozího nastavení
            }

            // The panels are gathered into a list before panel1 is cleared. mpa can be panel1
            // itself (m1_Click and m2_Click pass it), and clearing it would otherwise lose them.
            List<SdileneCtrls.MenuControl.ButtonPanel> buttonPanelList = new List<ButtonPanel>();

            foreach (Control con in mpa.Controls)
            {
                ButtonPanel contState = con as ButtonPanel;
                if (contState != null)
                {
                    buttonPanelList.Add(contState);
                }
            }

            int buttonMinIndex = 0;
            int buttonMaxIndex = 0;

            foreach (ButtonPanel button in buttonPanelList)
            {
                // Saved indices are only trusted when their count matches the current panel count.
                // A changed set of panels therefore falls back to the existing Index values.
                if (buttonIndices != null && buttonIndices.Count == buttonPanelList.Count)
                {
                    try//nìjak èasto nejde naèíst pøedchozí nastavení, proto tento blok try-catch - pokud v poli indices chybí jméno buttonu => ignoruj v bloku catch
                    {
                        button.Index = buttonIndices[button.Name];
                    }
                    catch (System.Collections.Generic.KeyNotFoundException)
                    { }


                }
                // Min and max start at 0, so the scan range always includes 0 even if every Index
                // is positive. For indices 2, 5 and 3 the loop below runs i = 0..5.
                if (button.Index > buttonMaxIndex) buttonMaxIndex = button.Index;
                if (button.Index < buttonMinIndex) buttonMinIndex = button.Index;   //hledáme max a min hodnotu indexu
            }




            // Clearing panel1 also drops the splitters of the previous build; new ones are created
            // below.
            panel1.Controls.Clear();
            bool viditelnyBut = false;

            // Only the first panel in list order whose Index equals i is added for each i. A
            // second panel sharing that Index is not put back into panel1. Gaps in the index range
            // are simply skipped.
            for (int i = buttonMinIndex; i <= buttonMaxIndex; i++)
            {
                foreach (ButtonPanel buP in buttonPanelList)
                {
                    if (buP.Index == i)
                    {
                        ButtonPanel actualButton = buP;
                        // The splitter link is reset first, so a panel placed before any visible
                        // one carries no splitter.
                        actualButton.AssociatedSpliter = null;

                        // A splitter goes in front of a panel only once some visible panel has
                        // already been placed, so there is none before the first visible one. The
                        // splitter copies the panel's visibility.
                        if (viditelnyBut)
                        {
                            ButtonPanelSpliter spliterB = new ButtonPanelSpliter();
                            spliterB.Width = 15;//spliter P
                            spliterB.Margin = new Padding(0);
                            spliterB.Height = 52; //spliter P
                            spliterB.BackColor = System.Drawing.SystemColors.ControlLightLight;
                            spliterB.Visible = buP.Visible;
                            panel1.Controls.Add(spliterB);
                            spliterB.Dock = DockStyle.Left;

                            actualButton.AssociatedSpliter = spliterB;
                        }

                        

                        // Unsubscribing before subscribing keeps exactly one c_MouseDown handler
                        // per panel, however often the strip is rebuilt.
                        actualButton.MouseDown -= new MouseEventHandler(c_MouseDown);
                        actualButton.MouseDown += new MouseEventHandler(c_MouseDown);
                        panel1.Controls.Add(actualButton);
                        actualButton.Dock = System.Windows.Forms.DockStyle.Left;

                        // An invisible panel is added but does not set viditelnyBut, so the next
                        // panel still gets no splitter unless a visible one came earlier.
                        if (!actualButton.Visible)
                        {
                            break;
                        }
                        viditelnyBut = true;
                        break;
                    }
                }
            }

            Dictionary<string, int> dic = new Dictionary<string, int> ();

            // panel1 now also holds splitters; the cast filters them out so only panel names and
            // their Index values are saved.
            foreach (Control con in panel1.Controls)
            {
                ButtonPanel button = con as ButtonPanel;
                if (button != null)
                {
                    dic.Add(button.Name, button.Index);//pøídají se jen ty ButtonPanely, které jsou ve formì collection
                }
            }

            // Saving happens on every rebuild, including after a swap with nactiZIS false. That is
            // how a move made through the context menu persists.
            Konfigurace.ZapisKonfiguraci(menuName, dic, false);
            NastavButtonPanelSize();

        }

        #region !Zámìny mìst jednotlivých Button panelù v panel1! Panel1 nahoøe v AppForm

        /// <summary>
        /// On a right click, builds a fresh two-item context menu for the clicked panel. The panel
        /// is stored in each item's Tag for the click handlers.
        /// </summary>
        private void c_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)//Pokud je to pravé tlaèítko myši, tak se spustí rozpoznání co je pod myší
            {
                // Position of the clicked panel inside panel1.Controls. Neighbours are found by
                // scanning this collection, so splitters and hidden panels in between are skipped
                // by the type and visibility tests.
                int index = this.panel1.Controls.IndexOf(sender as Control);//zjistí se aktuální pøepínaè

                ContextMenuStrip c = new ContextMenuStrip();

                // Posun vlevo
                ToolStripMenuItem m1 = new ToolStripMenuItem("<- Posun vlevo");

                m1.Enabled = false;//pomocí ifu se hledá levý button, který je viditelný
                // "Move left" is enabled only if some visible ButtonPanel sits at a lower position
                // in panel1.Controls. A panel at position 0 therefore gets a disabled item.
                for (int i = 0; i <= index - 1; i++)
                {
                    if (panel1.Controls[i] is ButtonPanel && (panel1.Controls[i] as ButtonPanel).Visible)
                    {
                        m1.Enabled = true;
                        break;
                    }
                }
                m1.Tag = sender;//udìlá tag z vybraného controlu, u kterého se zakliklo pravé tlaèítko myši
                m1.Click += m1_Click;
                

                c.Items.Add(m1);



                ToolStripMenuItem m2 = new ToolStripMenuItem("-> Posun vpravo");
                m2.Enabled = false;//posunutí je stejný posun jako "vlevo", akorát opaèným smìrem kvùli i++
                for (int i = index + 1; i < panel1.Controls.Count; i++)
                {
                    if (panel1.Controls[i] is ButtonPanel && (panel1.Controls[i] as ButtonPanel).Visible)
                    {
                        m2.Enabled = true;
                        break;
                    }
                }
                m2.Tag = sender;
                m2.Click += new EventHandler(m2_Click);

                c.Items.Add(m2);

                // The point is given in the coordinates of the clicked panel, which is what
                // MouseEventArgs supplies.
                c.Show(sender as Control, new System.Drawing.Point(e.X, e.Y));

            }
        }

        /// <summary>
        /// Moves the panel one step towards lower positions by swapping its Index with the nearest
        /// visible ButtonPanel below it, then rebuilding the strip.
        /// </summary>
        private void m1_Click(object sender, EventArgs e) //posun vlevo
        {
            int actualIndex = this.panel1.Controls.IndexOf((sender as ToolStripMenuItem).Tag as ButtonPanel);//najde index aktuálního uživatelem zmaèknutého buttonu

            int leftNeighbor = -1;

            for (int i = actualIndex - 1; i >= 0; i--)//i-- znamená, že hledá v controlu nejbližší viditelnou ButtonPanel smìrem doleva
            {
                if (panel1.Controls[i] is ButtonPanel && (panel1.Controls[i] as ButtonPanel).Visible)
                {
                    leftNeighbor = i;
                    break;
                }
            }

            // actualIndex is -1 when the tagged panel is no longer in panel1 (for example after
            // another rebuild), and then nothing is swapped.
            if (actualIndex >= 0 && leftNeighbor >= 0)
            {
                // Only the Index values are swapped; the controls stay where they are until the
                // rebuild. Example: clicked panel at position 4 with Index 3, visible neighbour at
                // position 2 with Index 2 → the indices become 2 and 3 respectively.
                int actualButtonIndex = ((sender as ToolStripMenuItem).Tag as ButtonPanel).Index;

                ((sender as ToolStripMenuItem).Tag as ButtonPanel).Index = (panel1.Controls[leftNeighbor] as ButtonPanel).Index;
                (panel1.Controls[leftNeighbor] as ButtonPanel).Index = actualButtonIndex;

                // nactiZIS is false so the stored order does not overwrite the swap; the rebuild
                // then saves the new order.
                NastavButtonPanely(panel1, false);

            }



        }

        /// <summary>
        /// Mirror of m1_Click: the nearest visible ButtonPanel is searched towards higher positions
        /// and the two Index values are swapped before the rebuild.
        /// </summary>
        private void m2_Click(object sender, EventArgs e)//posun vpravo
        {
            int actualIndex = this.panel1.Controls.IndexOf((sender as ToolStripMenuItem).Tag as ButtonPanel);//principy fungují stejnì jako v "m1_click" až na smìr hledání (i++)

            int rightNeighbour = -1;

            for (int i = actualIndex + 1; i < panel1.Controls.Count; i++)
            {
                if (panel1.Controls[i] is ButtonPanel && (panel1.Controls[i] as ButtonPanel).Visible)
                {
                    rightNeighbour = i;
                    break;
                }
            }

            if (actualIndex >= 0 && rightNeighbour >= 0)
            {
                int actualButtonIndex = ((sender as ToolStripMenuItem).Tag as ButtonPanel).Index;

                ((sender as ToolStripMenuItem).Tag as ButtonPanel).Index = (panel1.Controls[rightNeighbour] as ButtonPanel).Index;
                (panel1.Controls[rightNeighbour] as ButtonPanel).Index = actualButtonIndex;

                NastavButtonPanely(panel1, false);

            }
        }

        #endregion


        /// <summary>
        /// Replaces whatever the left area of aspeControl1 holds with the module's own left panel,
        /// filling the area. A null module leaves the area unchanged.
        /// </summary>
        private void VytvorZalozkuVlevo(IAspeModul modul)
        {
            if (modul != null)
            {
                Panel zalLevy = modul.ZalozkaVlevo;
                if (this.aspeControl1.LevyPanel.Controls.Count > 0)
                {
                    this.aspeControl1.LevyPanel.Controls.Clear();
                }

                this.aspeControl1.LevyPanel.Controls.Add(zalLevy);

                zalLevy.Dock = DockStyle.Fill;
            }
        }


        // prida zalozky do pripraveneho TabControlu
        private void VytvorZalozkyPrave(IAspeModul modul)
        {
            if (modul != null)
            {
                // The module gets the shared right tab control, so module code that uses
                // TabControlHlavni acts on aspeControl1.tcPravy.
                modul.TabControlHlavni = this.aspeControl1.tcPravy;
                // A handler is added on each call, so calling this for several modules attaches
                // TabControlHlavni_Resize more than once.
                this.aspeControl1.Resize += new EventHandler(this.TabControlHlavni_Resize);
                // The shared tab control is emptied before the module's pages are added, so only
                // one module's pages are shown at a time.
                this.aspeControl1.tcPravy.TabPages.Clear();
                TabPage[] tp = modul.ZalozkyVpravo;
                foreach (TabPage zal in tp)
                {
                    this.aspeControl1.tcPravy.TabPages.Add(zal);
                }
                int tpindex = modul.VybranaZalozkaVpravo;
                this.aspeControl1.tcPravy.SelectedIndex = tpindex;
                // SelectedTab is set only when the stored index is within the page count. The
                // SelectedIndex assignment just above has already been made either way.
                if (this.aspeControl1.tcPravy.TabCount > tpindex)
                {
                    this.aspeControl1.tcPravy.SelectedTab = tp[tpindex];
                }                
            }
        }


        /// <summary>
        /// stará se o to, aby se hledací pole zobrazovalo ve správné pozici
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabControlHlavni_Resize(object sender, EventArgs e)
        {
            if (hled != null)
            {
                // Pins the search box 8 px inside the right edge of aspeControl1 and 104 px above
                // its top. With Right = 1000 and Width = 200 the box sits at X = 792.
                hled.Location = new System.Drawing.Point(this.aspeControl1.Right - 8 - hled.Width, this.aspeControl1.Top - 104);
            }
        }

        private void VytvorModuly()
        {
            // Combines the listed flags into one mask. modulIZ is not part of it, so this overload
            // never reaches the modulIZ case in VytvorModuly.
            VycetModulu vseModuly = VycetModulu.modulAspe | VycetModulu.modulRozp | VycetModulu.modulDod | VycetModulu.modulReal |
                VycetModulu.modulFak | VycetModulu.modulNab | VycetModulu.modulSR | VycetModulu.modulMon
                | VycetModulu.modulHgm | VycetModulu.modulVP | VycetModulu.modulTechModel | VycetModulu.modulHarmonogram | VycetModulu.modulDMS;

            VytvorModuly(vseModuly);
        }

        /// <summary>
        /// Seøadí pole modulù tak, aby koncové pole už ve správném poøadí bylo
        /// </summary>
        /// <param name="moduleArray"></param>
        /// <returns></returns>
        private VycetModulu[] SeradModuly(Array moduleArray)
        {
            // Returns null for a null or empty input.
            if (moduleArray == null || moduleArray.Length < 1)
                return null;

            // Fixed display order. Values missing from this list (for example modulIZ and
            // modulDMS) are placed after these positions.
            List<VycetModulu> poradi = new List<VycetModulu>();
            poradi.Add(VycetModulu.modulAspe);
            poradi.Add(VycetModulu.modulRozp);
            poradi.Add(VycetModulu.modulDod);
            poradi.Add(VycetModulu.modulReal);
            poradi.Add(VycetModulu.modulFak);
            poradi.Add(VycetModulu.modulNab);
            poradi.Add(VycetModulu.modulHarmonogram);
            poradi.Add(VycetModulu.modulSR);
            poradi.Add(VycetModulu.modulMon);
            poradi.Add(VycetModulu.modulVP);
            poradi.Add(VycetModulu.modulTechModel);
            poradi.Add(VycetModulu.modulHgm);

            VycetModulu[] serazene = new VycetModulu[moduleArray.Length];
            // Slots 0 to poradi.Count - 1 each take the input value equal to poradi[i]; if that
            // value is absent from the input, the slot keeps the default zero. Later slots take
            // the first input value not already present. With the full enum as input, the extra
            // values follow the twelve listed ones in the input's order.
            for (int i = 0; i < moduleArray.Length; i++)
            {
                foreach (VycetModulu modul in moduleArray)
                {
                    if (i < poradi.Count)
                    {
                        if (modul != poradi[i])
                            continue;

                        serazene[i] = modul;
                        break;
                    }

                    // Reached only when i is at or past poradi.Count, because the branch above
                    // always continues or breaks.
                    if (!serazene.Contains(modul))
                    {
                        serazene[i] = modul;
                        break;
                    }
                }

            }



            return serazene;
        }


        /// <summary>
        /// vytvoøí pole všech modulù tak, aby se zobrazovaly v po¾adovaném poøadí
        /// </summary>
        /// <param name="vm"></param>
        private void VytvorModuly(VycetModulu vm)
        {
            // serazeni modulu podle dulezitosti
            Array modules = SeradModuly(Enum.GetValues(typeof(VycetModulu)));

            // Slots left at zero fail the mask test below, since x & 0 is 0, and are skipped.
            foreach (VycetModulu modul in modules)
            {
                // A module is created only when its flag is set in vm. _moduly and the tab bar
                // grow in the order that SeradModuly produced.
                if ((vm & modul) != 0)
                {
                    switch (modul)
                    {
                        
                        // Each case appends the module control to _moduly and adds a tab with a
                        // localized caption, a TYP_MODULU and a number. Most cases also call
                        // PovolZalozkuModulu with a per-module flag; modulMon does not.
                        case VycetModulu.modulAspe:
                            _moduly.Add(new modulAspe.modulAspeControl());
                            this.PridejZalozkuModulu(StringResourceSA.LoadString("strAspe"), TYP_MODULU.Aspe, 0);
                            break;
                        
                        case VycetModulu.modulRozp:
                            this._moduly.Add(new Rozpocet.modulRozpocetControl());
                            this.PridejZalozkuModulu(StringResourceSA.LoadString("strBuiding"), TYP_MODULU.Rozpocet, 1);
                            PovolZalozkuModulu(TYP_MODULU.Rozpocet, false);
                            break;

                        case VycetModulu.modulHgm:
                            this._moduly.Add(new Rozpocet.modulRozpocetControl());  //HarmonogramSA - HGM
                            this.PridejZalozkuModulu(StringResourceSA.LoadString("strShedule"), TYP_MODULU.HarmonogramSA, 2);
                            PovolZalozkuModulu(TYP_MODULU.HarmonogramSA, false);
                            break;

                        case VycetModulu.modulReal:
                            this._moduly.Add(new modulRealizace.Controls.modulRealizaceControl());
                            this.PridejZalozkuModulu(StringResourceSA.LoadString("strRealisation"), TYP_MODULU.Realizace, 3);
                            PovolZalozkuModulu(TYP_MODULU.Realizace, true);
                            break;
                        case VycetModulu.modulDod:
                            this._moduly.Add(new modulZBV.modulZBVControl());
                            this.PridejZalozkuModulu(StringResourceSA.LoadString("strDodatky"), TYP_MODULU.ZBV, 3);
                            PovolZalozkuModulu(TYP_MODULU.ZBV, true);
                            break;
                        case VycetModulu.modulFak:
                            this._moduly.Add(new modulRealizace.Controls.modulRealizaceControl());
                            this.PridejZalozkuModulu(StringResourceSA.LoadString("strFaktury"), TYP_MODULU.Faktury, 3);
                            PovolZalozkuModulu(TYP_MODULU.Faktury, true);
                            break;
                        case VycetModulu.modulSR:
                            this._moduly.Add(new modulSouhrnyRozpocet.modulSRControl());
                            this.PridejZalozkuModulu(StringResourceSA.LoadString("strGroupBudget"), TYP_MODULU.SouhrnyRozpocet, 6);
                            PovolZalozkuModulu(TYP_MODULU.SouhrnyRozpocet, false);
                            break;
                        case VycetModulu.modulIZ:
                            this._moduly.Add(new InvesticniZamer.modulIZControl());
                            this.PridejZalozkuModulu(StringResourceSA.LoadString("strInv"), TYP_MODULU.InvesticniZamer, 5);
                            PovolZalozkuModulu(TYP_MODULU.InvesticniZamer, false);
                            break;
                        case VycetModulu.modulNab:
                            this._moduly.Add(new modulNabidky.modulNabidkyControl());
                            this.PridejZalozkuModulu(StringResourceSA.LoadString("strOffers"), TYP_MODULU.Nabidky, 5);
                            PovolZalozkuModulu(TYP_MODULU.Nabidky, false);
                            break;
                        case VycetModulu.modulMon:
                            this._moduly.Add(new modulMonitoring.modulMonitoringControl());
                            this.PridejZalozkuModulu(StringResourceSA.LoadString("strMon"), TYP_MODULU.Monitoring, 7);
                            break;
                        case VycetModulu.modulVP:
                            this._moduly.Add(new modulVyrobniPlan.modulVPControl());
                            this.PridejZalozkuModulu(StringResourceSA.LoadString("strVP"), TYP_MODULU.VyrobniPlan, 8);
                            PovolZalozkuModulu(TYP_MODULU.VyrobniPlan, true);
                            break;
                        case VycetModulu.modulTechModel:
                            this._moduly.Add(new modulTechnologickyModel.modulTechModelControl());
                            this.PridejZalozkuModulu(StringResourceSA.LoadString("strTM"), TYP_MODULU.TM, 9);
                            PovolZalozkuModulu(TYP_MODULU.TM, true);
                            break;
                        case VycetModulu.modulHarmonogram:
                            this._moduly.Add(new modulHGM.modulHGMControl());
                            this.PridejZalozkuModulu(StringResourceSA.LoadString("strHGM"), TYP_MODULU.HarmonogramSP, 2);
                            PovolZalozkuModulu(TYP_MODULU.HarmonogramSP, true);
                            break;
                    }

                }
            }            
        }

        /// <summary>
        /// pozustatek po zruseni editoru
        /// </summary>
        private void ZrusModuly()
        {
            // The module list and the module bar buttons are cleared together, so neither keeps
            // entries for modules the other no longer has.
            this._moduly.Clear();
            this.modulBar1.Buttons.Clear();
        }

        private void AppForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Module licences are released only when ModulASPESpravce is set. The form is then
            // never kept open by this handler.
            if (SdileneObjekty.ModulASPESpravce != null)
            {
                HWKlice.OdhlasLicenciVsechModulu();
            }
            e.Cancel = false;
        }

        private void AppToolBar_OnToolBarButtonClickedEvent(object sender, ToolBarButtonEventArgs tbbc)
        {
            // Pending window messages are processed before the click is handled.
            Application.DoEvents();

            ToolBarButton tb = tbbc.Button;

            switch (tb)
            {
                case ToolBarButton.Print: // tisk sestavy

                    // A string tag ends the print branch without printing anything.
                    if (tbbc.Tag is string)
                    { //provizorium kvùli tisku dodavatele od modutu Spráce

                        return;
                    }

                    IPrvek akt_prvek = null;

                    // Realizace supplies a separate print-specific current item; every other
                    // module uses its general current item.
                    if (_bezici_modul.TypModulu == TYP_MODULU.Realizace)
                    {
                        akt_prvek = (_bezici_modul as modulRealizace.Controls.modulRealizaceControl).Aktualni_IPrvek_ProTisk();
                    }
                    else
                    {
                        akt_prvek = _bezici_modul.Aktualni_IPrvek();
                    }

                    // With no tag, the first command of the c1comTisk print menu is used. Its
                    // UserData is expected as an object[] whose element 1 holds the report type;
                    // without that, nothing is printed.
                    if (tbbc.Tag == null)
                    {
                        if (this.c1comTisk.CommandLinks.Count > 0 && this.c1comTisk.CommandLinks[0].Command.UserData != null) //vybere tu prvni sestavu
                        {
                            object[] parametry = (object[])this.c1comTisk.CommandLinks[0].Command.UserData;

                            if (parametry.Length > 1 && parametry[1] != null)
                            {
                                TISK_TYP_SESTAVY vychozi_typSestavy = (TISK_TYP_SESTAVY)parametry[1];

                                MenuTisk.Tiskni(vychozi_typSestavy, -1, akt_prvek);
                            }
                        }

                        return;
                    }


                    ArrayList seznam_oznacenych_polozek = null;

                    // For the KONTROLA_POLOZEK_PROTI_DZ report in the budget module, the grid's
                    // marked items are printed instead of the current item. When no items are
                    // marked, the normal path below is taken.
                    if (tbbc.Tag.ToString() == TISK_TYP_SESTAVY.KONTROLA_POLOZEK_PROTI_DZ.ToString() && _bezici_modul is Rozpocet.modulRozpocetControl && ((_bezici_modul as Rozpocet.modulRozpocetControl).Grid != null))
                    {
                        seznam_oznacenych_polozek = (_bezici_modul as Rozpocet.modulRozpocetControl).Grid.vyberVratOznacene();
                    }
                    if (seznam_oznacenych_polozek != null && seznam_oznacenych_polozek.Count > 0)
                    {
                        MenuTisk.Tiskni((TISK_TYP_SESTAVY)tbbc.Tag, -1, seznam_oznacenych_polozek);
                        return;
                    }



                    // The technological model prints through TiskniTM, which supplies the current
                    // node and variant instead of an IPrvek.
                    if (_bezici_modul.TypModulu == TYP_MODULU.TM)
                    {
                        TiskniTM((TISK_TYP_SESTAVY)tbbc.Tag);
                        return;
                    }

                    MenuTisk.Tiskni((TISK_TYP_SESTAVY)tbbc.Tag, -1, akt_prvek);

                    break;
                case ToolBarButton.ReportParameters:
                    IPrvek akt_prvek2 = null;

                    if (_bezici_modul.TypModulu == TYP_MODULU.Realizace)
                    {
                        akt_prvek2 = (_bezici_modul as modulRealizace.Controls.modulRealizaceControl).Aktualni_IPrvek_ProTisk();
                    }
                    else
                    {
                        akt_prvek2 = _bezici_modul.Aktualni_IPrvek();
                    }

                    // The tag is read as [report type, favourite code]. A non-report first element
                    // becomes MENU_OBLIBENE_TISK_SESTAVY, and a non-int second element becomes
                    // code 0. Any other tag type prints nothing.
                    if (tbbc.Tag is Object[])
                    {
                        TISK_TYP_SESTAVY typSestavy = (tbbc.Tag as Object[])[0] is TISK_TYP_SESTAVY ? (TISK_TYP_SESTAVY)(tbbc.Tag as Object[])[0] : TISK_TYP_SESTAVY.MENU_OBLIBENE_TISK_SESTAVY;
                        int oblibeneKod = (tbbc.Tag as Object[])[1] is int ? (int)(tbbc.Tag as Object[])[1] : 0;
                        // The favourites entry opens the favourites window instead of printing.
                        if (typSestavy.ToString() == TISK_TYP_SESTAVY.MENU_OBLIBENE_TISK_SESTAVY.ToString())
                        {
                            MenuTisk.ZobrayFrmOblibene(null, null);
                            break;
                        }

                        ArrayList seznam_oznacenych_polozek2 = null;

                        if (typSestavy.ToString() == TISK_TYP_SESTAVY.KONTROLA_POLOZEK_PROTI_DZ.ToString() && _bezici_modul is Rozpocet.modulRozpocetControl && ((_bezici_modul as Rozpocet.modulRozpocetControl).Grid != null))
                        {
                            seznam_oznacenych_polozek2 = (_bezici_modul as Rozpocet.modulRozpocetControl).Grid.vyberVratOznacene();
                        }
                        if (seznam_oznacenych_polozek2 != null && seznam_oznacenych_polozek2.Count > 0)
                        {
                            MenuTisk.Tiskni(typSestavy, oblibeneKod, seznam_oznacenych_polozek2);
                            return;
                        }

                        MenuTisk.Tiskni(typSestavy,
                            oblibeneKod,
                            akt_prvek2);
                    }

                    break;
                default:
                    break;
            }
        }



        /// <summary>
        /// Static entry points forwarding to MenuTisk. An argument typed as IPrvek selects the
        /// second overload; other arguments are packed into the params array.
        /// </summary>
        public static void Tiskni(TISK_TYP_SESTAVY sestava, int oblibeneKod, params object[] vstup)
        {
            MenuTisk.Tiskni(sestava, oblibeneKod, vstup);
        }

        public static void Tiskni(TISK_TYP_SESTAVY sestava, int oblibeneKod, IPrvek akt_prvek)
        {
            MenuTisk.Tiskni(sestava, oblibeneKod, akt_prvek);
        }

        #region Zprava hlavního okna

        private void NastavTitulekOkna()
        {
            // When connected, the title is a localized prefix followed by the company name;
            // otherwise it is the fixed product name.
            if (this.ServerPripojen)
            {
                this.Text = AspeClient.StringResourceSA.LoadString("strAspe_Firm") + this._jmeno_firmy;
            }
            else
            {
                this.Text = "Aspe";
            }
        }

        #endregion

        /// <summary>
        /// After the parameters dialog closes, an information message is shown if the language was
        /// changed there.
        /// </summary>
        private void mcParametry_Click(object sender, EventArgs e)
        {
            using (frmParametry frm = new frmParametry())
            {
                frm.ShowDialog();
                if (frm.JazykZmenen)
                {
                    System.Windows.Forms.MessageBox.Show(null, AspeClient.Tools.Resource.VratString("resource_MF", "JazykZmenen"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void ShowHelp(System.Windows.Forms.HelpNavigator navigator)
        {
            AspeClient.Tools.AspeHelp.ShowHelp(this, navigator);
        }

        private void mcRejstrik_Click(object sender, EventArgs e)
        {
            ShowHelp(System.Windows.Forms.HelpNavigator.Index);
        }

        private void mcObsah_Click(object sender, EventArgs e)
        {
            ShowHelp(System.Windows.Forms.HelpNavigator.TableOfContents);
        }

        private void mcHledat_Click(object sender, EventArgs e)
        {
            ShowHelp(System.Windows.Forms.HelpNavigator.Find);
        }

        private void mcNavody_Click(object sender, EventArgs e)
        {
            // Same help call as mcObsah_Click, with an extra true argument passed to
            // AspeHelp.ShowHelp.
            AspeClient.Tools.AspeHelp.ShowHelp(this, System.Windows.Forms.HelpNavigator.TableOfContents, true);
        }

        private void mcLicenses_Click(object sender, EventArgs e)
        {
            using (frmLicensesFileDialog licenceFile = new frmLicensesFileDialog())
            {
                licenceFile.ShowDialog();
            }
        }

        /// <summary>
        /// Fills the drop-down menu of the print and report parameter buttons before it opens. The
        /// technological model uses its own node-based variant.
        /// </summary>
        private void AppToolBar_OnToolBarButtonMenuExpandingEvent(object sender, ToolBarButtonMenuEventArgs tbbc)
        {


            ToolBarButton tb = tbbc.Button;

            switch (tb)
            {
                case ToolBarButton.Print: // tisk sestavy
                case ToolBarButton.ReportParameters:
                    if(this._bezici_modul.TypModulu == TYP_MODULU.TM)
                    {
                        GenerujMenuTM(tbbc);
                    }
                    else
                    {                        
                        MenuTisk.GenerujMenu(tbbc, this._bezici_modul.Aktualni_IPrvek(), this._bezici_modul.TypModulu);
                    }
                    break;
                default:
                    break;
            }
        }

        // Technologický model (032) drží pole typu WPF, které Mono nenačte: kód s jeho typem je ve vlastních metodách,
        // aby obsluhy panelu nástrojů šly přeložit i bez něj.
        private void GenerujMenuTM(ToolBarButtonMenuEventArgs tbbc)
        {
            // The cast assumes the running module is the technological model control, which the
            // caller checks by TypModulu.
            WpfAspeControls.GanttChart.Node uzelPrvek = (this._bezici_modul as modulTechnologickyModel.modulTechModelControl).vratAktUzel();
            if(uzelPrvek != null)
            {
                // With a selected Gantt node, the menu is built from the node's type and code.
                // Without one, it falls back to the module's current item like other modules.
                MenuTisk.GenerujMenu(tbbc, uzelPrvek.TypUzlu, uzelPrvek.Kod);
            }
            else
            {
                MenuTisk.GenerujMenu(tbbc, this._bezici_modul.Aktualni_IPrvek(), this._bezici_modul.TypModulu);
            }
        }

        private void TiskniTM(TISK_TYP_SESTAVY sestava)
        {
            // A direct cast, so calling this while another module runs throws
            // InvalidCastException. The caller only calls it for TYP_MODULU.TM.
            modulTechnologickyModel.modulTechModelControl modTMC = (modulTechnologickyModel.modulTechModelControl)_bezici_modul;
            WpfAspeControls.GanttChart.Node akt_uzel = modTMC.vratAktUzel();
            IVarianta akt_varianta = modTMC.AktualniVarianta;
            MenuTisk.Tiskni(sestava, -1, akt_uzel, akt_varianta);
        }

        /// <summary>
        /// Menu commands carry [toolbar button, tag] in UserData. Re-raising them through the
        /// shared toolbar routes them to the same handling as a direct toolbar click. Commands
        /// without UserData do nothing.
        /// </summary>
        void MenuCommand_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            C1.Win.C1Command.C1Command c = (C1.Win.C1Command.C1Command)sender;
            if (c.UserData != null)
            {
                Object[] parametry = (Object[])c.UserData;
                SdileneObjekty.AppToolBar.FireToolBarButtonClickEvent((ToolBarButton)parametry[0], parametry[1], sender);
            }
        }

        void Tisk_TiskRequest(object sender, Tools.Tisk.TiskEventArgs e)
        {
            // Without extra parameters, the request's single item is printed; otherwise the
            // parameter array is passed as the input.
            if ((Object[])e.Parametry == null)
            {
                MenuTisk.Tiskni(e.TypSestavy, -1, e.Prvek);
                return;
            }

            MenuTisk.Tiskni(e.TypSestavy, -1, (Object[])e.Parametry);
        }

        private void NastavTexty()
        {
            this.sbpUzivatel.ToolTipText = AspeClient.Tools.Resource.VratString("resource_MF", AspeClient.Tools.STRINGS.strPrihlasenyUzivatel);
            this.sbpVerze.ToolTipText = AspeClient.Tools.Resource.VratString("resource_MF", AspeClient.Tools.STRINGS.strVerzeServeru);
        }

        /// <summary>
        /// Metoda ktera obslouzi zmeny ciselniku
        /// </summary>
        /// <param name="zdroj"></param>
        /// <param name="e"></param>
        private void menu_ciselniky_ObsluhaUdalostRefreshPoCiselniku(object zdroj, modulCiselniky.ClassCisMenu.ArgumentyUdalostiRefreshPoCiselniku e)
        {
            // After a code list change, the running module is refreshed. This assumes a module is
            // running.
            this._bezici_modul.Refresh();
        }



        /// <summary>
        /// A takeover is accepted only by the budget module; any other module cancels it and
        /// reports a localized error through the arguments.
        /// </summary>
        void modulAspeControl_OnPrebirat(AspeClient.SdileneCtrls.PS.RuzneDefinice.PrebiraniArg e)
        {
            if (this._bezici_modul is Rozpocet.modulRozpocetControl)
            {
                (this._bezici_modul as Rozpocet.modulRozpocetControl).PrebiraniZDZ(e);
            }
            else
            {
                e.Cancel = true;
                e.Chyba = StringResourceSA.LoadString("strSpatnyModul");
            }
        }

        #region Online napoveda
        private void mcOnlineHelp_Click(object sender, EventArgs e)
        {
            // The help file is looked up in the napoveda folder next to the executable.
            string adressermz = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

            try
            {
                System.Diagnostics.Process.Start(adressermz + @"\napoveda\index.html");
            }

            catch (System.Exception exc)
            {
                // A failure to open the page is shown to the user instead of propagating.
                MessageBox.Show(exc.Message);
            }
        }
        #endregion

        private void mrc_OnPrepniModul(object sender, TYP_MODULU typ)
        {
            SpustModul(typ);
        }

        /// <summary>
        /// po prepnutí modulu se vrací info z aktuálního modulu, zda povolí či nepovolí přepnutí na aktuální záložku v tabcontrolu vpravo
        /// </summary>
        /// <param name="tp">tabControlPage toho nového, který se má aktivovat</param>
        /// <returns></returns>
        private bool tcPravy_OnPovolSelectZalozky(TabPage tp)
        {
            // Budget, production plan and Realizace decide themselves whether the tab may be
            // selected. Other modules, and no running module, allow every switch.
            if (this._bezici_modul != null)
            {
                if (this._bezici_modul.TypModulu == TYP_MODULU.Rozpocet)
                {
                    return ((Rozpocet.modulRozpocetControl)this._bezici_modul).tcPravy_PovolSelectZalozky(tp);
                }
                if (this._bezici_modul.TypModulu == TYP_MODULU.VyrobniPlan)
                {
                    return ((modulVyrobniPlan.modulVPControl)_bezici_modul).LzePrepnoutNaZalozku(tp);
                }
                if (this._bezici_modul.TypModulu == TYP_MODULU.Realizace)
                {
                    return ((modulRealizace.Controls.modulRealizaceControl)this._bezici_modul).tcPravy_OnPovolSelectZalozky(tp);
                }
            }

            return true;
        }

        private void c1comStopTlacitko_Click(object sender, ClickEventArgs e)
        {
            frmSTOP frmSTOP = new frmSTOP();
            frmSTOP.ShowDialog();
        }

        private void c1comPravaStop_Click(object sender, ClickEventArgs e)
        {
            frmPravaTeldarelStop frmPravaTeldarelStop = new frmPravaTeldarelStop();
            frmPravaTeldarelStop.ShowDialog();
        }

        private void c1comNahratSPPTeldarelStop_Click(object sender, ClickEventArgs e)
        {
            TELDARELStopOdeslaniSPP formTELDARELStop = new TELDARELStopOdeslaniSPP();
            formTELDARELStop.ShowDialog();
        }

        private void modulBar1_Click_1(object sender, ModulBar.ButtonClickEventArgs e)
        {
            // Module switching from the bar only happens while _test_zalozek is true; otherwise
            // the click is ignored.
            if (_test_zalozek)
            {
                this.SpustModul(e.SelectedButton.Modul);
            }
        }

        private void menuButtonRozvazani_CheckedChange(object sender, EventArgs e)
        {
            // The button image follows its checked state: one resource image when checked, another
            // when not.
            if(menuButtonRozvazani.Checked)
            {
                menuButtonRozvazani.Image = AspeClient.Properties.Resources.aspe_ikony_26;
            }
            else
            {
                menuButtonRozvazani.Image = AspeClient.Properties.Resources.aspe_ikony_28;
            }

        }

        /// <summary>
        /// pravidelnì pøekresluje hlavní menubar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Repaints the module bar on every timer tick.
            modulBar1.Refresh();            
        }
    }
}
