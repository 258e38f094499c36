/*
 * Puts a toolbar of navigation, create, save and delete buttons above a ZmenaStavbyTabs control
 * and forwards every button to that control. _Prepni opens the variant to decide whether creating
 * and deleting are allowed, hands the main form over and then reloads the tabs. The _hlavni setter
 * has to run before _Prepni, because the tabs read the change list through the main form's
 * variant; without it the list stays empty.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeClient.modulAspe.Komponenty.JRBU
{
    /// <summary>
    /// Záložka Změny stavby v údajích zakázky (UdajeZakazka.tabPageZmenaStavby): lišta (první, předchozí,
    /// další, poslední, založit, uložit, odstranit) nad záložkami ZmenaStavbyTabs. Uzavřená nebo aktuální
    /// varianta změny nezakládá ani nemaže.
    /// </summary>
    public class ZmenaStavby : UserControl
    {
        private modulAspe.UdajeZakazka hlavni;
        private readonly ToolStrip lista = new ToolStrip();
        private readonly ToolStripButton bZalozit;
        private readonly ToolStripButton bOdstranit;
        private readonly ZmenaStavbyTabs zmenaStavbyTabs = new ZmenaStavbyTabs();

        public ZmenaStavby()
        {
            // The four navigation buttons only move the current row of the list; the tabs then
            // offer to save pending edits and show the newly selected change.
            lista.Items.Add(new ToolStripButton(StringResource.GetString("strJRBUKategPrvni"), null, delegate { zmenaStavbyTabs._PozicePrvni(); }));
            lista.Items.Add(new ToolStripButton(StringResource.GetString("strJRBUKategPredchazejici"), null, delegate { zmenaStavbyTabs._PozicePredchazejici(); }));
            lista.Items.Add(new ToolStripButton(StringResource.GetString("strJRBUKategDalsi"), null, delegate { zmenaStavbyTabs._PoziceDalsi(); }));
            lista.Items.Add(new ToolStripButton(StringResource.GetString("strJRBUKategPosledni"), null, delegate { zmenaStavbyTabs._PozicePosledni(); }));
            lista.Items.Add(new ToolStripSeparator());
            // Creating goes through bZalozit_Click so the write-permission check runs before the
            // tabs create anything.
            bZalozit = new ToolStripButton(StringResource.GetString("strJRBUKategZalozit"), null, new EventHandler(bZalozit_Click));
            lista.Items.Add(bZalozit);
            lista.Items.Add(new ToolStripButton(StringResource.GetString("strJRBUKategUlozit"), null, delegate { vyvolejSaveZmenaStavby(false); }));
            bOdstranit = new ToolStripButton(StringResource.GetString("strJRBUKategOdstranit"), null, delegate { zmenaStavbyTabs._OdstranZmenuStavby(); });
            lista.Items.Add(bOdstranit);

            // Adding the Fill-docked tabs before the toolbar lets the toolbar, docked at the top
            // by default, take its strip first while the tabs fill the rest.
            zmenaStavbyTabs.Dock = DockStyle.Fill;
            Controls.Add(zmenaStavbyTabs);
            Controls.Add(lista);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public modulAspe.UdajeZakazka _hlavni
        {
            set { hlavni = value; }
        }

        public void _Prepni(int kodVar)
        {
            _Prepni(kodVar, -1);
        }

        public void _Prepni(int kodVar, int kodZmeny)
        {
            IVarianta v = kodVar >= 0 ? GlobalObj.modulAspeI.OtevriVariantu(kodVar) : null;
            // Changes may be created or deleted only on an opened variant that is neither current
            // nor closed; a negative code or a closed variant gives false and both buttons are
            // greyed out.
            bool lzeMenit = v != null && v.TypStav != Zakazky_VAR_typ_stav.Aktualni && v.TypStav != Zakazky_VAR_typ_stav.Uzavreno;
            bZalozit.Enabled = bOdstranit.Enabled = lzeMenit;
            // The main form must reach the tabs before their _Prepni, which queries the list
            // through it.
            zmenaStavbyTabs.NastavHlavni = hlavni;
            zmenaStavbyTabs._Prepni(kodVar, kodZmeny);
        }

        private void bZalozit_Click(object sender, EventArgs e)
        {
            if (!GlobalObj.PravoZapisu)
            {
                MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            zmenaStavbyTabs._ZalozZmenuStavby();
        }

        /// <summary>
        /// Uloží změněné údaje změny stavby (volá i ukládání zakázky); sDotazem se nejdřív zeptá.
        /// </summary>
        public void vyvolejSaveZmenaStavby(bool sDotazem = false)
        {
            // The bool returned by the tabs, false when saving failed, is not passed on to the
            // caller.
            zmenaStavbyTabs._DejSanciUlozit(sDotazem);
        }
    }
}
