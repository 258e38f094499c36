using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;

namespace AspeClient.SdileneCtrls.MenuControl
{
    /// <summary>
    /// Tlačítko panelu nástrojů (ButtonPanel): obrázek nad textem; stisk vyvolá přiřazený
    /// C1Command, u rozbalovacího tlačítka (DropDown nad C1CommandMenu) ukáže jeho nabídku; tlačítko bez příkazu
    /// předá svou akci (ToolBarButton, ToolBarButtonAkce) panelu nástrojů jako jeho vlastní tlačítka.
    /// MyEnabled je povolení tlačítka nastavované hlavním oknem.
    /// </summary>
    public class MenuButton : Button
    {
        private C1Command _command;
        private bool _checked;
        private bool _myEnabled = true;

        public delegate void CheckedEventHandler(object sender, EventArgs e);

        public event CheckedEventHandler CheckedChange;

        public MenuButton()
        {
            TextImageRelation = TextImageRelation.ImageAboveText;
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            Size = new Size(60, 48);
            Margin = new Padding(1);
        }

        /// <summary>Příkaz, který tlačítko vyvolá (u rozbalovacího tlačítka jeho nabídka).</summary>
        public C1Command C1Command
        {
            get { return _command; }
            set { _command = value; }
        }

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value)
                    return;
                _checked = value;
                BackColor = value ? SystemColors.ControlLight : SystemColors.Control;
                if (CheckedChange != null)
                    CheckedChange(this, EventArgs.Empty);
            }
        }

        /// <summary>Popisek tlačítka, jak ho nastavují návrháře modulů (null); zobrazuje se Text.</summary>
        public string ButtonText { get; set; }

        /// <summary>Stisk ukáže nabídku místo vyvolání příkazu.</summary>
        public bool DropDown { get; set; }

        /// <summary>Tlačítko s oddělenou šipkou nabídky.</summary>
        public bool IsSplited { get; set; }

        public bool MyEnabled
        {
            get { return _myEnabled; }
            set
            {
                _myEnabled = value;
                Enabled = value;
            }
        }

        [DefaultValue(AspeClient.Tools.ToolBarButton.Nedefinovano)]
        public AspeClient.Tools.ToolBarButton ToolBarButton { get; set; }

        /// <summary>Jméno akce modulu, kterou tlačítko spouští.</summary>
        public string ToolBarButtonAkce { get; set; }

        public string ToolBarButtonAkceSlider { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (!_myEnabled)
                return;
            if (_command == null)
            {
                // tlačítko bez příkazu nese akci panelu nástrojů modulu (ToolBarButton, ToolBarButtonAkce)
                if (ToolBarButton != AspeClient.Tools.ToolBarButton.Nedefinovano && AspeClient.Tools.SdileneObjekty.AppToolBar != null)
                    AspeClient.Tools.SdileneObjekty.AppToolBar.FireToolBarButtonClickEvent(ToolBarButton, ToolBarButtonAkce, this);
                return;
            }
            C1CommandMenu menu = _command as C1CommandMenu;
            if ((DropDown || IsSplited) && menu != null)
                UkazNabidku(menu);
            else
                _command.PerformClick();
        }

        private void UkazNabidku(C1CommandMenu menu)
        {
            ContextMenuStrip strip = GenerujPopUpMenu(menu);
            if (strip.Items.Count > 0)
                strip.Show(this, new Point(0, Height));
        }

        /// <summary>
        /// Nabídka tlačítka: před zobrazením ji nechá moduly naplnit (rozbalení nabídky s tlačítkem z UserData menu,
        /// jinak s ToolBarButton, odesílatelem je menu); co přidají, ukáže jako položky, jejichž výběr rozešle stisk
        /// tlačítka s Tag položky. Nepřidají-li nic, ukáže příkazy menu (oddělovače podle odkazů).
        /// </summary>
        public ContextMenuStrip GenerujPopUpMenu(C1CommandMenu menu)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            AspeClient.Tools.ToolBarButton tlacitko = menu.UserData is AspeClient.Tools.ToolBarButton ? (AspeClient.Tools.ToolBarButton)menu.UserData : ToolBarButton;
            AspeClient.Tools.ToolBarButtonMenuEventArgs tbbc = new AspeClient.Tools.ToolBarButtonMenuEventArgs(tlacitko, null, menu);
            if (AspeClient.Tools.SdileneObjekty.AppToolBar != null)
                AspeClient.Tools.SdileneObjekty.AppToolBar.FireToolBarButtonMenuExpandingEvent(tbbc, menu);
            for (int i = 0; i < tbbc.Count; i++)
                PridejPolozku(strip.Items, tbbc[i], tlacitko);
            if (tbbc.Count > 0)
                return strip;
            foreach (C1CommandLink link in menu.CommandLinks)
            {
                C1Command cmd = link.Command;
                if (cmd == null || !cmd.Visible)
                    continue;
                if (link.Delimiter && strip.Items.Count > 0)
                    strip.Items.Add(new ToolStripSeparator());
                ToolStripMenuItem item = new ToolStripMenuItem(string.IsNullOrEmpty(link.Text) ? cmd.Text : link.Text, cmd.Image);
                item.Enabled = cmd.Enabled;
                item.Checked = cmd.Checked;
                item.Click += (s, a) => cmd.PerformClick();
                strip.Items.Add(item);
            }
            return strip;
        }

        /// <summary>Položka za příkaz přidaný modulem: s podnabídkou jeho podpříkazů, jinak její výběr rozešle stisk tlačítka s Tag příkazu.</summary>
        private void PridejPolozku(ToolStripItemCollection polozky, AspeClient.Tools.ToolBarButtonCommand prikaz, AspeClient.Tools.ToolBarButton tlacitko)
        {
            if (!prikaz.Visible)
                return;
            if (prikaz.Delimiter)
            {
                if (polozky.Count > 0 && !(polozky[polozky.Count - 1] is ToolStripSeparator))
                    polozky.Add(new ToolStripSeparator());
                return;
            }
            ToolStripMenuItem item = new ToolStripMenuItem(prikaz.Text, prikaz.Image);
            item.Enabled = prikaz.Enabled;
            item.Checked = prikaz.Checked;
            for (int i = 0; i < prikaz.Count; i++)
                PridejPolozku(item.DropDownItems, prikaz[i], tlacitko);
            if (prikaz.Count == 0)
                item.Click += (s, a) => AspeClient.Tools.SdileneObjekty.AppToolBar.FireToolBarButtonClickEvent(tlacitko, prikaz.Tag, this);
            polozky.Add(item);
        }
    }
}
