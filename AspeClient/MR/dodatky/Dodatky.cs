using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.MR.vv;
using AspeClient.Tools;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeClient.MR.dodatky
{
    /// <summary>
    /// Dodatky objektu (záložka Dodatky/ZBV/Změny panelu objektu, ucObjektUdaje): vlevo dodatky objektu (server
    /// VratSouvisejiciDodatky: značka, název, uzavřen), vpravo údaje vybraného dodatku (DodatkyTabsUdaje); lišta zakládá
    /// dodatek zvoleného typu, ukládá a odstraňuje vybraný a otevírá zatřídění do skupin ZBV (frmSkupinyZBV), používá-li
    /// je varianta. Založení, uložení a odstranění hlásí clickZmenaDodatky (0 uložení, jinak výsledek odstranění), tak
    /// jako JRBU (019); AfterSave a AfterDelete slouží modulu ZBV (035 stromZBV). Napsáno podle volajících v ucObjektUdaje a stromZBV.
    /// </summary>
    public class Dodatky : AspeBaseControl
    {
        /// <summary>
        /// co is 0 after save and 1 after delete.
        /// </summary>
        public delegate void ClickZmenaDodatky(object sender, int co);

        /// <summary>Založení, uložení nebo odstranění dodatku.</summary>
        public event ClickZmenaDodatky clickZmenaDodatky;
        /// <summary>Schválení položek s prozatímní cenou v údajích dodatku.</summary>
        public event EventHandler AfterSchvaleniPolozekSProzatimniCenou;
        /// <summary>Dodatek byl uložen (modul ZBV pak obnoví svůj pohled).</summary>
        public event EventHandler AfterSave;
        /// <summary>Dodatek byl odstraněn.</summary>
        public event EventHandler AfterDelete;

        /// <summary>Varianta, v níž objekt je.</summary>
        public IVarianta aktVarianta;
        /// <summary>Varianta používá JRBU (předá se údajům dodatku).</summary>
        public bool pouzivatJRBU;
        /// <summary>Varianta používá změny stavby (předá se údajům dodatku).</summary>
        public bool pouzivatZmenyStavby;

        private ImodulRozpocet iModulRozpocet;
        private int kodObjektuRStrom = -1;
        private DataSet dsDodatky;
        private bool potlacZmenuPozice;

        private readonly ToolStrip lista;
        private readonly ToolStripDropDownButton tlacitkoZalozit;
        private readonly ToolStripButton tlacitkoUlozit;
        private readonly ToolStripButton tlacitkoOdstranit;
        private readonly ToolStripButton tlacitkoZatrideniZBV;
        private readonly SplitContainer splitContainer1;
        private readonly DataGridView gridDodatky;
        private readonly DodatkyTabsUdaje udaje;

        public Dodatky()
        {
            lista = new ToolStrip();
            tlacitkoZalozit = new ToolStripDropDownButton("Založit");
            tlacitkoUlozit = new ToolStripButton("Uložit");
            tlacitkoOdstranit = new ToolStripButton("Odstranit");
            tlacitkoZatrideniZBV = new ToolStripButton("Zatřídění ZBV");
            splitContainer1 = new SplitContainer();
            gridDodatky = new DataGridView();
            udaje = new DodatkyTabsUdaje();
            splitContainer1.SuspendLayout();
            SuspendLayout();

            tlacitkoZalozit.DropDownItems.Add("Interní", null, delegate(object s, EventArgs e) { Zaloz(TYP_DODATKU.INTERNI); });
            tlacitkoZalozit.DropDownItems.Add("Investorský", null, delegate(object s, EventArgs e) { Zaloz(TYP_DODATKU.INVESTORSKY); });
            tlacitkoZalozit.DropDownItems.Add("Návrh", null, delegate(object s, EventArgs e) { Zaloz(TYP_DODATKU.NAVRH); });
            // The event fires whenever _UlozDodatek returns true, including when there was nothing
            // to save.
            tlacitkoUlozit.Click += delegate(object s, EventArgs e) { if (_UlozDodatek()) OnClickZmenaDodatky(0); };
            tlacitkoOdstranit.Click += new EventHandler(tlacitkoOdstranit_Click);
            tlacitkoZatrideniZBV.Click += new EventHandler(tlacitkoZatrideniZBV_Click);
            // Hidden until nastavVisibleForAkceZatrideniZBV finds that the variant uses ZBV
            // groups.
            tlacitkoZatrideniZBV.Visible = false;
            lista.Items.AddRange(new ToolStripItem[] { tlacitkoZalozit, tlacitkoUlozit, tlacitkoOdstranit, tlacitkoZatrideniZBV });
            lista.Dock = DockStyle.Top;

            gridDodatky.Dock = DockStyle.Fill;
            gridDodatky.ReadOnly = true;
            gridDodatky.AllowUserToAddRows = false;
            gridDodatky.AllowUserToDeleteRows = false;
            gridDodatky.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridDodatky.MultiSelect = false;
            gridDodatky.RowHeadersVisible = false;
            // Only znacka and nazev are shown; kod is still read through the DataRowView.
            gridDodatky.AutoGenerateColumns = false;
            gridDodatky.Columns.Add(Sloupec("znacka", "Značka", 80));
            gridDodatky.Columns.Add(Sloupec("nazev", "Název", 200));
            gridDodatky.SelectionChanged += new EventHandler(gridDodatky_SelectionChanged);

            udaje.Dock = DockStyle.Fill;
            // Re-raised with this control as sender.
            udaje.AfterSchvaleniPolozekSProzatimniCenou += delegate(object s, EventArgs e)
            {
                if (AfterSchvaleniPolozekSProzatimniCenou != null)
                    AfterSchvaleniPolozekSProzatimniCenou(this, e);
            };

            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.SplitterDistance = 220;
            splitContainer1.Panel1.Controls.Add(gridDodatky);
            splitContainer1.Panel2.Controls.Add(udaje);

            Controls.Add(splitContainer1);
            // lista is added last, so it docks to the top first and the split container fills the
            // rest.
            Controls.Add(lista);
            Name = "Dodatky";
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }

        private static DataGridViewTextBoxColumn Sloupec(string pole, string nadpis, int sirka)
        {
            DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();
            c.DataPropertyName = pole;
            c.Name = pole;
            c.HeaderText = nadpis;
            c.Width = sirka;
            return c;
        }

        /// <summary>Modul rozpočtu serveru pro čtení a ukládání dodatků.</summary>
        public ImodulRozpocet _IModulRozpocet
        {
            set
            {
                iModulRozpocet = value;
                // The details panel gets the same module; there is no getter.
                udaje._IModulRozpocet = value;
            }
        }

        /// <summary>
        /// Přepne na dodatky objektu s kódem kodRStrom (uzel stromu rozpočtu). Seznam se načte znovu při změně objektu
        /// nebo když se dodatky změnily (zmenaDod); výběr zůstane na dodatku, který byl vybrán.
        /// </summary>
        public void _Prepni(int kodRStrom, bool zmenaDod)
        {
            // Without a module nothing happens, not even passing on the variant flags.
            if (iModulRozpocet == null)
                return;
            // The variant and flags reach udaje on every call, even when the list is not reloaded.
            if (aktVarianta != null)
                udaje.nastavAktualniVariantu(aktVarianta);
            udaje.pouzivatJRBU = pouzivatJRBU;
            udaje.pouzivatZmenyStavby = pouzivatZmenyStavby;

            // Same object, no change and a loaded list: nothing to reload.
            if (kodRStrom == kodObjektuRStrom && !zmenaDod && dsDodatky != null)
                return;
            // Read before kodObjektuRStrom changes, so a reload tries to keep the same dodatek
            // selected.
            int vybrany = VybranyKodDodatku();
            kodObjektuRStrom = kodRStrom;
            NactiSeznam(vybrany);
        }

        private void NactiSeznam(int vybrany)
        {
            // kodObjektuRStrom is a tree node code. For an IRstrom variant, the object code is the
            // node's k_vety; if that is not an int, the node code is used as is.
            int kodObjektu = kodObjektuRStrom;
            if (aktVarianta is IRstrom)
            {
                object k_vety = ((IRstrom)aktVarianta).VratHodnotuZJineTabulky(kodObjektuRStrom, "r_strom", "k_vety");
                if (k_vety is int)
                    kodObjektu = (int)k_vety;
            }
            dsDodatky = iModulRozpocet.VratSouvisejiciDodatky(kodObjektu, 0);
            // Suppresses SelectionChanged while rebinding and repositioning, so no save prompt or
            // detail switch happens for intermediate rows. PrepniNaVybrany runs once at the end.
            potlacZmenuPozice = true;
            try
            {
                DataTable dt = dsDodatky != null && dsDodatky.Tables.Count > 0 ? dsDodatky.Tables[0] : null;
                // Rows follow the sorted view, so the selected row is found by kod, not by index.
                if (dt != null)
                    dt.DefaultView.Sort = "znacka";
                gridDodatky.DataSource = dt != null ? dt.DefaultView : null;
                udaje._GridPrazdny = dt == null || dt.Rows.Count == 0;
                if (dt != null)
                {
                    for (int i = 0; i < gridDodatky.Rows.Count; i++)
                    {
                        DataRowView drv = gridDodatky.Rows[i].DataBoundItem as DataRowView;
                        // When nothing matches, -1 included, the current row stays where binding
                        // put it.
                        if (drv != null && Convert.ToInt32(drv["kod"]) == vybrany)
                        {
                            gridDodatky.CurrentCell = gridDodatky.Rows[i].Cells[0];
                            break;
                        }
                    }
                }
            }
            finally
            {
                potlacZmenuPozice = false;
            }
            PrepniNaVybrany();
        }

        private int VybranyKodDodatku()
        {
            if (gridDodatky.CurrentRow == null)
                return -1;
            DataRowView drv = gridDodatky.CurrentRow.DataBoundItem as DataRowView;
            // A missing row or a kod that is not a boxed int both give -1.
            return drv != null && drv["kod"] is int ? (int)drv["kod"] : -1;
        }

        private void PrepniNaVybrany()
        {
            int kod = VybranyKodDodatku();
            udaje._GridKodDodatku = kod;
            // Only kod > 0 reloads the details; with no selection Save and Delete are disabled.
            if (kod > 0)
                udaje._UpravUdajePoZmenePozice();
            // ANDed with Enabled, so a disabled control keeps both buttons off.
            tlacitkoOdstranit.Enabled = kod > 0 && Enabled;
            tlacitkoUlozit.Enabled = kod > 0 && Enabled;
        }

        private void gridDodatky_SelectionChanged(object sender, EventArgs e)
        {
            if (potlacZmenuPozice)
                return;
            // Neuložené změny vybraného dodatku se nabídnou k uložení, než se přepne na jiný.
            if (_DataZmenena() && MessageBox.Show(StringResource.GetString("strUlozitZmeny") ?? "Uložit změny dodatku?", "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                _UlozDodatek();
            // Runs after the prompt, so the switch happens whether or not the user saved.
            PrepniNaVybrany();
        }

        private void Zaloz(TYP_DODATKU typ)
        {
            // A negative code means no object: the initial state, or after StopDod.
            if (iModulRozpocet == null || kodObjektuRStrom < 0)
                return;
            udaje._ZalozDodatek(typ, kodObjektuRStrom);
            udaje._UdajePrepni(-2);
            // Save is enabled even though the new dodatek has no row in the list yet.
            tlacitkoUlozit.Enabled = true;
        }

        /// <summary>Údaje dodatku byly změněny a nejsou uloženy.</summary>
        public bool _DataZmenena()
        {
            DataSet diff;
            return udaje._DataZmenena(out diff);
        }

        /// <summary>Uloží změny dodatku (nový dodatek založí); seznam dodatků objektu se pak načte znovu.</summary>
        public bool _UlozDodatek()
        {
            DataSet diff;
            // Nothing changed counts as success.
            if (!udaje._DataZmenena(out diff))
                return true;
            int kod = udaje._UlozDodatek(diff, kodObjektuRStrom);
            // kod <= 0 means the save failed: the list is not reloaded and AfterSave is not
            // raised.
            if (kod <= 0)
                return false;
            // Reloads and selects the saved dodatek by its code, including a newly created one.
            NactiSeznam(kod);
            if (AfterSave != null)
                AfterSave(this, EventArgs.Empty);
            return true;
        }

        private void tlacitkoOdstranit_Click(object sender, EventArgs e)
        {
            if (udaje._OdstranDodatek())
            {
                // -1 asks for no particular dodatek to be reselected.
                NactiSeznam(-1);
                OnClickZmenaDodatky(1);
                if (AfterDelete != null)
                    AfterDelete(this, EventArgs.Empty);
            }
        }

        private void tlacitkoZatrideniZBV_Click(object sender, EventArgs e)
        {
            if (iModulRozpocet == null || aktVarianta == null)
                return;
            using (frmSkupinyZBV frm = new frmSkupinyZBV(iModulRozpocet, aktVarianta))
                frm.ShowDialog(this);
        }

        /// <summary>Zatřídění do skupin ZBV se nabízí, používá-li je varianta.</summary>
        public void nastavVisibleForAkceZatrideniZBV()
        {
            bool skupiny = false;
            if (aktVarianta != null)
                skupiny = SdileneObjekty.ModulASPESpravce.skupinyZBV(((IRstrom)aktVarianta).KodVety);
            else if (AspeClient.Rozpocet.AktualniV.Varianta != null)
                skupiny = SdileneObjekty.ModulASPESpravce.skupinyZBV(AspeClient.Rozpocet.AktualniV.Varianta.KodVety);
            tlacitkoZatrideniZBV.Visible = skupiny;
        }

        /// <summary>Panel objektu se zastavuje: seznam a údaje dodatku se uvolní.</summary>
        public void StopDod()
        {
            gridDodatky.DataSource = null;
            dsDodatky = null;
            // -1 and a null list make the next _Prepni reload, even for the same code.
            kodObjektuRStrom = -1;
            udaje.VycistiKomponenty();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Only the toolbar follows; each button's own Enabled is not recomputed here.
            lista.Enabled = Enabled;
        }

        protected virtual void OnClickZmenaDodatky(int co)
        {
            if (clickZmenaDodatky != null)
                clickZmenaDodatky(this, co);
        }
    }
}
