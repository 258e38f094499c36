using System;
using System.Windows.Forms;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls.C1Ex;
using AspeClient.SdileneCtrls.DoubleCalendar;

namespace AspeClient.modulRealizace.Controls.Fakturace
{
    /// <summary>
    /// Výběr období a objednatele, za které se do faktury převezmou položky zjišťovacích protokolů
    /// (udajeFakturace, tlačítko převzetí ze ZP). Napsáno podle volajícího: po OK čte comboBox1 (měsíc, index 0 = leden),
    /// c1TextBox1 (rok), ucAutoLookUpTextBox1 (objednatel, KodX) a doubleCalendarPanel1 (od–do; pro roční
    /// a celé období, typObdobi 1 a 2; u měsíčního období, 0, je vypnutý).
    /// </summary>
    public class frmZjistovaky : Tools.AspeBaseForm
    {
        public ComboBox comboBox1;
        public C1ExTextBox c1TextBox1;
        public ucAutoLookUpTextBox ucAutoLookUpTextBox1;
        public DoubleCalendarPanel doubleCalendarPanel1;
        private Button btnOK;
        private Button btnStorno;

        /// <summary>
        /// Měsíční období: měsíc (1–12), rok faktury, objednatel faktury
        /// </summary>
        public frmZjistovaky(int mesic, string rok, object kodObjednatele)
            : this(mesic, rok, kodObjednatele, DateTime.Now, DateTime.Now, 0)
        {
        }

        /// <summary>
        /// Období dle typu čerpání varianty (0 měsíc, 1 rok, 2 celé období); od–do je rozsah čerpání varianty
        /// </summary>
        public frmZjistovaky(int mesic, string rok, object kodObjednatele, DateTime od, DateTime @do, int typObdobi)
        {
            Text = StringResource.GetString("strVyber");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(420, 170);

            comboBox1 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 10, Top = 10, Width = 150 };
            for (int i = 1; i <= 12; i++)
                comboBox1.Items.Add(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(i));
            comboBox1.SelectedIndex = (mesic >= 1 && mesic <= 12) ? mesic - 1 : DateTime.Now.Month - 1;

            c1TextBox1 = new C1ExTextBox { Left = 170, Top = 10, Width = 80 };
            int r;
            c1TextBox1.Value = int.TryParse(rok, out r) ? r : DateTime.Now.Year;

            ucAutoLookUpTextBox1 = new ucAutoLookUpTextBox { Left = 10, Top = 40, Width = 400 };
            ucAutoLookUpTextBox1.typCiselniku = TypCiselnika.Objednatele;
            ucAutoLookUpTextBox1.likeTextBox.KodX = kodObjednatele;

            doubleCalendarPanel1 = new DoubleCalendarPanel { Left = 10, Top = 70, Width = 400 };
            doubleCalendarPanel1.dateTimeOd.Value = od;
            doubleCalendarPanel1.dateTimeDo.Value = @do;
            // měsíční období se vybírá měsícem a rokem, roční a celé období rozsahem od–do
            doubleCalendarPanel1.Enabled = typObdobi != 0;
            comboBox1.Enabled = typObdobi == 0;

            btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 250, Top = 135, Width = 75 };
            btnStorno = new Button { Text = StringResource.GetString("strStorno"), DialogResult = DialogResult.Cancel, Left = 335, Top = 135, Width = 75 };
            AcceptButton = btnOK;
            CancelButton = btnStorno;
            Controls.AddRange(new Control[] { comboBox1, c1TextBox1, ucAutoLookUpTextBox1, doubleCalendarPanel1, btnOK, btnStorno });
        }
    }
}
