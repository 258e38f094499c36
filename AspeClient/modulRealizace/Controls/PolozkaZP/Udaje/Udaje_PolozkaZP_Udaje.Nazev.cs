/*
 * Flattens the description text to one paragraph and grows its panel and text box by 24 pixels per
 * wrapped line whenever the text changes, restoring the caret afterwards.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing;
using AspeClient.Tools;


namespace AspeClient.modulRealizace.Controls.PolozkaZP.Udaje
{
    public partial class Udaje_PolozkaZP_Udaje : AspeBaseControl
    {
        public delegate void ZmenFormatNode(bool tucne, int k_polozka);
        private bool probihaZmenaTextu;
        private void aspeRichtTextBox1_TextChanged(object sender, EventArgs e)
        {
            if (probihaZmenaTextu)
                return;
            // Set before any Text assignment below, since each one raises this event again.
            probihaZmenaTextu = true;
            // Replacing each newline with one space keeps the text length, so this saved caret
            // index still fits after the rewrite.
            int pozice = aspeRichtTextBox1.txtBox.SelectionStart;
            this.aspeRichtTextBox1.txtBox.Text = this.aspeRichtTextBox1.txtBox.Text.Replace("\n", " ");
            // Heights grow by 24 pixels per extra line; with LineNumber 3 the panel becomes 112,
            // the box 80 and the inner box 78.
            panel2.Size = new Size(panel2.Size.Width, 64 + ((aspeRichtTextBox1.LineNumber - 1) * 24));
            this.aspeRichtTextBox1.Size = new Size(this.aspeRichtTextBox1.Size.Width, 32 + ((aspeRichtTextBox1.LineNumber - 1) * 24));
            this.aspeRichtTextBox1.txtBox.Dock = DockStyle.None;
            this.aspeRichtTextBox1.txtBox.Size = new Size(771, 30 + ((aspeRichtTextBox1.LineNumber - 1) * 24));
            this.aspeRichtTextBox1.txtBox.Location = new Point(6, 2);
            string text = aspeRichtTextBox1.txtBox.Text;
            // Clearing and reassigning the text raises TextChanged again. This handler is the only
            // listener, and that nested call returns at once because probihaZmenaTextu is set.
            aspeRichtTextBox1.txtBox.Text = ""; //Abych na sobe zachytil TextChanged
            aspeRichtTextBox1.txtBox.Text = text;
            aspeRichtTextBox1.txtBox.SelectionStart = pozice;
            probihaZmenaTextu = false;
        }
    }
}
