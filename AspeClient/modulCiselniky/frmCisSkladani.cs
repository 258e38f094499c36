/*
 * Builds the fixed three-column layout shared by the structure-composition dialogs; derived
 * classes reach each control through its protected field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.CombaPKVaSR;

namespace AspeClient.modulCiselniky
{
    /// <summary>
    /// Základ dialogů skládání struktury (frmCisSkladaniKV2 kalkulační vzorec, frmCisSkladaniSR2
    /// souhrnný rozpočet): vlevo strom možných položek tVPolozkyMozne, uprostřed tlačítka přidat,
    /// odebrat, nahoru, dolů a úprava typů (button1) s volbou, kam položku přidat (rbKoren jako kořen,
    /// rbPodPolozku pod vybranou položku), vpravo panel7 pro strom vybraných položek, který
    /// odvozený dialog vytváří sám, dole panel6 s OK a Storno (toolTip, helpProvider a errorProvider má AspeBaseForm). Ovládací prvky jen vytváří a
    /// rozmístí; texty, ikony a obsluhu událostí nastavuje odvozený dialog.
    /// </summary>
    public class frmCisSkladani : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Container for imageList1 and toolTip1, so disposing it releases both.
        /// </summary>
        protected IContainer componentsSkladani;
        protected TreeViewDL tVPolozkyMozne;
        protected Panel panel6;
        protected Panel panel7;
        protected Label label1;
        protected Label label2;
        protected Button btnPridatPolozku;
        protected Button btnRemove;
        protected Button btnUp;
        protected Button btnDown;
        protected Button button1;
        protected Button btnOK;
        protected Button btnCancel;
        protected RadioButton rbKoren;
        protected RadioButton rbPodPolozku;
        protected ImageList imageList1;
        protected ToolTip toolTip1;

        public frmCisSkladani()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.componentsSkladani != null))
            {
                this.componentsSkladani.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while positions and anchors are set and resumed once at the end; the
        /// left tree stretches only vertically, panel7 in both directions, and btnCancel carries
        /// DialogResult.Cancel so it closes a modal dialog unaided, while btnOK has none.
        /// </summary>
        private void InitializeComponent()
        {
            this.componentsSkladani = new Container();
            this.tVPolozkyMozne = new TreeViewDL();
            this.panel6 = new Panel();
            this.panel7 = new Panel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.btnPridatPolozku = new Button();
            this.btnRemove = new Button();
            this.btnUp = new Button();
            this.btnDown = new Button();
            this.button1 = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.rbKoren = new RadioButton();
            this.rbPodPolozku = new RadioButton();
            this.imageList1 = new ImageList(this.componentsSkladani);
            this.toolTip1 = new ToolTip(this.componentsSkladani);
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // strom možných položek vlevo
            this.label1.Location = new Point(8, 8);
            this.label1.Size = new Size(255, 16);
            this.label1.Name = "label1";
            this.tVPolozkyMozne.Location = new Point(8, 28);
            this.tVPolozkyMozne.Size = new Size(255, 327);
            this.tVPolozkyMozne.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.tVPolozkyMozne.HideSelection = false;
            this.tVPolozkyMozne.ImageList = this.imageList1;
            this.tVPolozkyMozne.Name = "tVPolozkyMozne";
            this.tVPolozkyMozne.TabIndex = 0;
            // tlačítka uprostřed
            this.btnPridatPolozku.Location = new Point(272, 40);
            this.btnPridatPolozku.Size = new Size(90, 24);
            this.btnPridatPolozku.Text = ">>";
            this.btnPridatPolozku.Name = "btnPridatPolozku";
            this.btnPridatPolozku.TabIndex = 1;
            this.rbKoren.Location = new Point(272, 72);
            this.rbKoren.Size = new Size(90, 20);
            this.rbKoren.Name = "rbKoren";
            this.rbKoren.TabIndex = 2;
            this.rbPodPolozku.Location = new Point(272, 94);
            this.rbPodPolozku.Size = new Size(90, 20);
            this.rbPodPolozku.Name = "rbPodPolozku";
            this.rbPodPolozku.TabIndex = 3;
            this.btnRemove.Location = new Point(272, 128);
            this.btnRemove.Size = new Size(90, 24);
            this.btnRemove.Text = "<<";
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.TabIndex = 4;
            this.btnUp.Location = new Point(272, 160);
            this.btnUp.Size = new Size(90, 24);
            this.btnUp.Name = "btnUp";
            this.btnUp.TabIndex = 5;
            this.btnDown.Location = new Point(272, 192);
            this.btnDown.Size = new Size(90, 24);
            this.btnDown.Name = "btnDown";
            this.btnDown.TabIndex = 6;
            this.button1.Location = new Point(272, 240);
            this.button1.Size = new Size(90, 24);
            this.button1.Name = "button1";
            this.button1.TabIndex = 7;
            // panel pro strom vybraných položek vpravo
            this.label2.Location = new Point(371, 8);
            this.label2.Size = new Size(255, 16);
            this.label2.Name = "label2";
            this.panel7.Location = new Point(371, 28);
            this.panel7.Size = new Size(255, 327);
            this.panel7.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel7.Name = "panel7";
            this.panel7.TabIndex = 8;
            // OK a Storno dole
            this.btnOK.Location = new Point(452, 8);
            this.btnOK.Size = new Size(80, 24);
            this.btnOK.Text = "OK";
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 0;
            this.btnCancel.Location = new Point(540, 8);
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 1;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.panel6.Controls.Add(this.btnOK);
            this.panel6.Controls.Add(this.btnCancel);
            this.panel6.Dock = DockStyle.Bottom;
            this.panel6.Size = new Size(634, 40);
            this.panel6.Name = "panel6";
            this.panel6.TabIndex = 9;
            this.ClientSize = new Size(634, 404);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tVPolozkyMozne);
            this.Controls.Add(this.btnPridatPolozku);
            this.Controls.Add(this.rbKoren);
            this.Controls.Add(this.rbPodPolozku);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel6);
            this.StartPosition = FormStartPosition.CenterParent;
            this.panel6.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
