/*
 * A dialog offering two radio choices of scope for renumbering WBS codes. The OK and Storno
 * buttons set its DialogResult, and the caller then reads AllNode to learn which scope was chosen.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace modulHGM.Detail
{
    public class ReindexWBS : Form
    {
        private IContainer components;
        private Label label1;
        private RadioButton rbSelected;
        private RadioButton rbAll;
        private Button btOK;
        private Button btStorno;

        public ReindexWBS()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Returns true only when the whole-variant option is checked. Since rbSelected starts
        /// checked, the result is false unless the user switches options.
        /// </summary>
        public bool AllNode()
        {
            return(rbAll.Checked);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.rbSelected = new RadioButton();
            this.rbAll = new RadioButton();
            this.btOK = new Button();
            this.btStorno = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(145, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Přečíslování WBS kodů pro:";
            this.rbSelected.AutoSize = true;
            this.rbSelected.Checked = true;
            this.rbSelected.Location = new Point(30, 30);
            this.rbSelected.Name = "rbSelected";
            this.rbSelected.Size = new Size(85, 17);
            this.rbSelected.TabIndex = 1;
            this.rbSelected.TabStop = true;
            this.rbSelected.Text = "Vybraný uzel";
            this.rbSelected.UseVisualStyleBackColor = true;
            this.rbAll.AutoSize = true;
            this.rbAll.Location = new Point(30, 52);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new Size(93, 17);
            this.rbAll.TabIndex = 2;
            this.rbAll.Text = "Celou variantu";
            this.rbAll.UseVisualStyleBackColor = true;
            this.btOK.DialogResult = DialogResult.OK;
            this.btOK.Location = new Point(113, 87);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(75, 25);
            this.btOK.TabIndex = 3;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btStorno.DialogResult = DialogResult.Cancel;
            this.btStorno.Location = new Point(194, 87);
            this.btStorno.Name = "btStorno";
            this.btStorno.Size = new Size(75, 25);
            this.btStorno.TabIndex = 4;
            this.btStorno.Text = "Storno";
            this.btStorno.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(278, 119);
            this.Controls.Add(this.btStorno);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.rbAll);
            this.Controls.Add(this.rbSelected);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ReindexWBS";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Přečíslování WBS kódů";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
