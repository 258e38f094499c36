/*
 * Windows Forms dialog that shows details of one Gantt chart node within a budget variant. The
 * constructor stores the variant and node, then builds a tab control with two pages. On Load, the
 * node's type picks the control placed in the "Údaje" tab: a contract record for Stavba or object
 * data for Objekt. The second tab is left empty.
 */
using AspeServer;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AspeServer.Interface;

namespace modulHGM.Detail
{
    public class DetailUzlu : Form
    {
        /// <summary>
        /// Gives Load its KodVety for Stavba nodes and is passed whole to the Objekt control.
        /// </summary>
        private IVarianta varinata;
        private WpfAspeControls.GanttChart.Node node;
        private IContainer components;
        private AspeClient.SdileneCtrls.TabControls.AspeTabControl2 aspeTabControl21;
        private TabPage tpUdaje;
        private TabPage tabPage2;

        /// <summary>
        /// The node is read only in Load, so it must stay valid until the form is shown.
        /// </summary>
        public DetailUzlu(IVarianta var, WpfAspeControls.GanttChart.Node node)
        {
            varinata= var;
            this.node = node;
            InitializeComponent();
        }

        private void DetailUzlu_Load(object sender, EventArgs e)
        {
            // Assigns the shared current variant before either child control is built; this
            // replaces any variant set earlier for the whole client.
            AspeClient.Rozpocet.AktualniV.Varianta = new AspeClient.Rozpocet.AktualniV(varinata);
            switch (node.TypUzlu)
            {
                case AspeSdilene.Enums.TYP_UZLU.Stavba:
                    AspeClient.modulAspe.UdajeZakazka uz=new AspeClient.modulAspe.UdajeZakazka();
                    // Loads the record keyed by the variant's KodVety before the control is added
                    // to the tab.
                    uz.ZobrazVetu(varinata.KodVety);
                    tpUdaje.Controls.Add(uz);
                    uz.Dock = DockStyle.Fill;
                    break;
                case AspeSdilene.Enums.TYP_UZLU.Objekt:                    
                    // Only this branch empties the tab before adding; the Stavba branch adds to
                    // whatever is already there.
                    tpUdaje.Controls.Clear();
                    AspeClient.Rozpocet.ucUdaje.ucObjektUdaje objUdaje = new AspeClient.Rozpocet.ucUdaje.ucObjektUdaje(varinata);
                    // A missing KodRStromPredch is passed as -1. An Objekt node must have a
                    // Parent, or this line throws.
                    objUdaje.Zobraz(new AspeClient.Rozpocet.Uzel(node.Kod, node.KodRStrom, node.KodRStromPredch??-1, node.TypUzlu),new AspeClient.Rozpocet.Uzel(node.Parent.Kod,node.Parent.KodRStrom,node.Parent.KodRStromPredch??-1,node.Parent.TypUzlu));
                    tpUdaje.Controls.Add(objUdaje);
                    objUdaje.Dock = DockStyle.Fill;
                    break;
                // Any other node type leaves the Údaje tab empty.
                default:
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout stays suspended while both pages are added to the tab control, which fills the
        /// 934×661 client area. The Load handler is attached at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.aspeTabControl21 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tpUdaje = new TabPage();
            this.tabPage2 = new TabPage();
            this.aspeTabControl21.SuspendLayout();
            this.SuspendLayout();
            this.aspeTabControl21.Controls.Add(this.tpUdaje);
            this.aspeTabControl21.Controls.Add(this.tabPage2);
            this.aspeTabControl21.Dock = DockStyle.Fill;
            this.aspeTabControl21.ItemSize = new Size(0, 33);
            this.aspeTabControl21.Location = new Point(0, 0);
            this.aspeTabControl21.Name = "aspeTabControl21";
            this.aspeTabControl21.SelectedIndex = 0;
            this.aspeTabControl21.Size = new Size(934, 661);
            this.aspeTabControl21.TabIndex = 0;
            this.tpUdaje.Location = new Point(4, 37);
            this.tpUdaje.Name = "tpUdaje";
            this.tpUdaje.Padding = new Padding(3);
            this.tpUdaje.Size = new Size(926, 620);
            this.tpUdaje.TabIndex = 0;
            this.tpUdaje.Text = "Údaje";
            this.tpUdaje.UseVisualStyleBackColor = true;
            this.tabPage2.Location = new Point(4, 37);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(926, 620);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(934, 661);
            this.Controls.Add(this.aspeTabControl21);
            this.Name = "DetailUzlu";
            this.Text = "DetailUzlu";
            this.Load += new EventHandler(this.DetailUzlu_Load);
            this.aspeTabControl21.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
