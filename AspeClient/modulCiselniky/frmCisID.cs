/*
 * Small modal dialog for entering a mark and a name, prefilled from the constructor arguments. OK
 * closes the dialog only when the mark is not blank; otherwise the user gets an error and focus
 * returns to the mark. After an OK close, the caller reads both trimmed values through GetValues.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.modulCiselniky
{
    /// <summary>
    /// Zadání značky a názvu nové věty (dodavatelský vzor SR z investorského, ucFlexSeVzorcemSR):
    /// předvyplní dané hodnoty; OK je dovolí jen s neprázdnou značkou. GetValues vrátí [značka, název].
    /// </summary>
    public class frmCisID : AspeClient.Tools.AspeBaseForm
    {
        private TextBox editznacka;
        private TextBox editnazev;
        private Label lblznacka;
        private Label lblnazev;
        private Button btnOK;
        private Button btnCancel;

        public frmCisID(string znacka, string nazev)
        {
            this.InitializeComponent();
            // A null argument shows as an empty field, and surrounding spaces are removed before
            // display.
            this.editznacka.Text = (znacka ?? string.Empty).Trim();
            this.editnazev.Text = (nazev ?? string.Empty).Trim();
        }

        /// <summary>
        /// Zadaná značka (0) a název (1), oříznuté.
        /// </summary>
        public ArrayList GetValues()
        {
            // Index 0 holds the mark and index 1 the name, both trimmed again, because the user
            // may have added spaces.
            ArrayList hodnoty = new ArrayList();
            hodnoty.Add(this.editznacka.Text.Trim());
            hodnoty.Add(this.editnazev.Text.Trim());
            return hodnoty;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // A mark of only spaces counts as empty. The dialog stays open because DialogResult is
            // not set.
            if (this.editznacka.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, StringResource.GetString("strZnackaPovinnyUdaj"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.editznacka.Focus();
                return;
            }
            // OK has no preset DialogResult, so only this line closes the dialog. That lets the
            // check above block closing.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.editznacka = new TextBox();
            this.editnazev = new TextBox();
            this.lblznacka = new Label();
            this.lblnazev = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblznacka.AutoSize = true;
            this.lblznacka.Location = new Point(8, 15);
            this.lblznacka.Text = "Značka";
            this.editznacka.Location = new Point(80, 12);
            this.editznacka.Size = new Size(120, 20);
            this.editznacka.MaxLength = 20;
            this.editznacka.Name = "editznacka";
            this.lblnazev.AutoSize = true;
            this.lblnazev.Location = new Point(8, 41);
            this.lblnazev.Text = "Název";
            this.editnazev.Location = new Point(80, 38);
            this.editnazev.Size = new Size(300, 20);
            this.editnazev.MaxLength = 60;
            this.editnazev.Name = "editnazev";
            this.btnOK.Location = new Point(214, 72);
            this.btnOK.Size = new Size(80, 24);
            this.btnOK.Text = "OK";
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(300, 72);
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.Text = "Storno";
            this.btnCancel.Name = "btnCancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(392, 106);
            this.Controls.AddRange(new Control[] { this.lblznacka, this.editznacka, this.lblnazev, this.editnazev, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmCisID";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
