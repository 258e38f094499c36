/*
 * A modal editor for one coefficient. Init must run first: it stores the DataSet, fills and
 * selects the PKV type combo, and puts the dividend and divisor expressions into two text boxes.
 * Each "..." button passes its text box and a table name to VyberPKV, which rebuilds that
 * expression through frmEditaceVyberPKV. The edited values stay in the public controls, and the
 * form writes them nowhere else.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.Tools;

namespace AspeClient.modulAspe.HromadneAkce.Rozpusteni
{
    /// <summary>
    /// Editace jednoho koeficientu rozpuštění (frmRozpusteniGARROLIX, sloupec "edituj"): typ PKV
    /// (comboBoxPKV z PKV1ostre, hodnota/popis), dělenec a dělitel jako součty symbolů PKV
    /// ("[A]+[B]"); tlačítka "..." je vybírají z PKV0pomocne (dělenec) a PKV0ostre (dělitel)
    /// stejně jako buňky mřížky (frmEditaceVyberPKV).
    /// </summary>
    public class frmEditace : AspeBaseForm
    {
        /// <summary>Okno rozpuštění, které editaci vyvolalo.</summary>
        public static frmRozpusteniGARROLIX hlavniControl;

        public ASPEdbCombo comboBoxPKV;
        public TextBox ucAutoLookDelenec;
        public TextBox ucAutoLookDelitel;
        /// <summary>
        /// Set only by Init. VyberPKV reads its tables, so a "..." click before Init would
        /// dereference null.
        /// </summary>
        private DataSet dsKV;

        public frmEditace()
        {
            Text = "Editace koeficientu";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(420, 150);
            comboBoxPKV = new ASPEdbCombo { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(90, 12, 318, 21) };
            ucAutoLookDelenec = new TextBox { Bounds = new Rectangle(90, 44, 284, 20) };
            ucAutoLookDelitel = new TextBox { Bounds = new Rectangle(90, 76, 284, 20) };
            Button buttonDelenec = new Button { Text = "...", Bounds = new Rectangle(380, 43, 28, 22) };
            Button buttonDelitel = new Button { Text = "...", Bounds = new Rectangle(380, 75, 28, 22) };
            // The two buttons share VyberPKV and differ only in the target text box and the PKV
            // table offered.
            buttonDelenec.Click += delegate { VyberPKV(ucAutoLookDelenec, "PKV0pomocne"); };
            buttonDelitel.Click += delegate { VyberPKV(ucAutoLookDelitel, "PKV0ostre"); };
            Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(252, 115, 75, 23) };
            Button buttonStorno = new Button { Text = "Storno", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(333, 115, 75, 23) };
            AcceptButton = buttonOK;
            CancelButton = buttonStorno;
            Controls.AddRange(new Control[] {
                new Label { Text = "Typ PKV", Bounds = new Rectangle(12, 15, 75, 20) }, comboBoxPKV,
                new Label { Text = "Dělenec", Bounds = new Rectangle(12, 47, 75, 20) }, ucAutoLookDelenec, buttonDelenec,
                new Label { Text = "Dělitel", Bounds = new Rectangle(12, 79, 75, 20) }, ucAutoLookDelitel, buttonDelitel,
                buttonOK, buttonStorno });
        }

        /// <summary>Naplní typy PKV a nastaví editovaný koeficient.</summary>
        public void Init(int kodTypPKV, string delenec, string delitel, DataSet _dsKV)
        {
            dsKV = _dsKV;
            // The combo is filled before selecting, because the selection by the "hodnota" column
            // can only match items that are already loaded.
            comboBoxPKV.FillCombo(dsKV.Tables["PKV1ostre"]);
            comboBoxPKV.ZvolPodlePoleVTab("hodnota", kodTypPKV);
            ucAutoLookDelenec.Text = delenec;
            ucAutoLookDelitel.Text = delitel;
        }

        /// <summary>
        /// Seeds the picker with the current expression and replaces the text only on OK, so Storno
        /// leaves it untouched. For example, with rows A, B, C and text "[A]+[C]", A and C start
        /// checked; checking B as well yields "[A]+[B]+[C]", in list order. Unchecking everything
        /// yields an empty string.
        /// </summary>
        private void VyberPKV(TextBox vyraz, string tabulkaPKV)
        {
            // The using block disposes the picker once its result has been read.
            using (frmEditaceVyberPKV frmPKV = new frmEditaceVyberPKV())
            {
                frmPKV.InitChecked(vyraz.Text, dsKV.Tables[tabulkaPKV]);
                if (frmPKV.ShowDialog() == DialogResult.OK)
                    vyraz.Text = frmPKV.CompileChecked();
            }
        }
    }
}
