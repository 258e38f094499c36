/*
 * A dialog for choosing one node from a tree of type PKVStromRO. The tree fills the window, and OK
 * and Storno sit in a strip along the bottom. Double-clicking a node closes the dialog with OK,
 * but only when treeView1.CurrentSelectable() allows it. The tree gets its data in the
 * constructor, and only when a current variant with IVar exists.
 */
using System;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.CombaPKVaSR;
using AspeClient.Tools;

namespace AspeClient.Rozpocet.ucUdaje.PR
{
    /// <summary>
    /// Výběr typu PKV ze stromu kalkulačního vzorce aktuální varianty (jako rozbalovací výběr DropDownKV_T0):
    /// položka, jejíž PKV ve vzorci varianty není, dostane vybraný typ (ucPRUdaje.ZkontrolujPripustnouPKV).
    /// Vybraný uzel je treeView1.SelectedNode (Tag = řádek stromu s k_typ_pkv); OK potvrdí výběr.
    /// </summary>
    public class frmVyberPKV : AspeBaseForm
    {
        public PKVStromRO treeView1;
        private Panel panelTlacitka;
        private Button buttonOK;
        private Button buttonStorno;

        public frmVyberPKV()
        {
            treeView1 = new PKVStromRO();
            panelTlacitka = new Panel();
            buttonOK = new Button();
            buttonStorno = new Button();
            SuspendLayout();

            treeView1.Dock = DockStyle.Fill;
            // The selected node stays highlighted after focus moves to the buttons, so the user
            // still sees which node OK confirms.
            treeView1.HideSelection = false;
            // Setting DialogResult on a modal form closes it. A node that CurrentSelectable()
            // rejects leaves the dialog open.
            treeView1.DoubleClick += delegate(object s, EventArgs e) { if (treeView1.CurrentSelectable()) DialogResult = DialogResult.OK; };

            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Dock = DockStyle.Right;
            buttonStorno.Text = StringResource.GetString("strStorno") ?? "Storno";
            buttonStorno.DialogResult = DialogResult.Cancel;
            buttonStorno.Dock = DockStyle.Right;
            panelTlacitka.Dock = DockStyle.Bottom;
            panelTlacitka.Height = 28;
            // Both buttons dock to the right, so the order they are added in decides which one
            // sits at the outer edge.
            panelTlacitka.Controls.Add(buttonOK);
            panelTlacitka.Controls.Add(buttonStorno);

            // The Fill-docked tree is added before the bottom panel, so it is docked last and
            // takes only the space the panel leaves.
            Controls.Add(treeView1);
            Controls.Add(panelTlacitka);
            AcceptButton = buttonOK;
            CancelButton = buttonStorno;
            StartPosition = FormStartPosition.CenterParent;
            Width = 420;
            Height = 480;
            Name = "frmVyberPKV";
            Text = "PKV";
            ResumeLayout(false);

            // Without a current variant or its IVar, the dialog opens with an empty tree. The
            // arguments 0 and 2 are passed through unchanged.
            if (AktualniV.Varianta != null && AktualniV.Varianta.IVar != null)
                treeView1.VytvorStrom(AktualniV.Varianta.IVar.VratUdajeStromKV0(0), 2);
        }
    }
}
