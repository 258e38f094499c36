/*
 * Shows a modal list of the variant's objects, each as 'code - name' and sorted by code. The
 * chosen object's kod and code are stored when the user presses OK or double-clicks an item. The
 * list is filled from the variant's stage codes looked up in r_etapy_var.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeServer.Interface;

namespace AspeClient.modulRealizace.Controls.Export
{
    /// <summary>
    /// Výběr objektu (etapy) varianty, pod který se zařadí importovaná položka faktury nebo zjišťovací protokol
    /// (frmImportFaktur, frmImportZP). Napsáno podle volajících: po OK je v KodObjektu kód objektu (r_etapy_var)
    /// a v ZnackaObjektu jeho značka; 0, nebylo-li vybráno.
    /// </summary>
    public class frmVyberEtapy : Tools.AspeBaseForm
    {
        private readonly ListBox seznam;

        public int KodObjektu { get; private set; }

        public string ZnackaObjektu { get; private set; }

        public frmVyberEtapy(IVarianta varianta)
        {
            Text = StringResource.GetString("strVyber");
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 360);
            seznam = new ListBox { Dock = DockStyle.Fill, DisplayMember = "popis", ValueMember = "kod" };
            seznam.DoubleClick += (s, e) => Potvrd();
            Panel tlacitka = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            Button btnOK = new Button { Text = "OK", Width = 75, Top = 6, Left = 250 };
            btnOK.Click += (s, e) => Potvrd();
            Button btnStorno = new Button { Text = StringResource.GetString("strStorno"), DialogResult = DialogResult.Cancel, Width = 75, Top = 6, Left = 335 };
            tlacitka.Controls.AddRange(new Control[] { btnOK, btnStorno });
            CancelButton = btnStorno;
            Controls.Add(seznam);
            Controls.Add(tlacitka);

            int[] etapy = varianta.VratKodyEtap();
            // With no stage codes the list stays empty and OK does nothing.
            if (etapy == null || etapy.Length == 0) return;
            DataTable objekty = varianta.VratVlastnostiZTabulky("r_etapy_var", new string[] { "kod", "znacka", "nazev" },
                "kod in (" + String.Join(",", Array.ConvertAll(etapy, k => k.ToString())) + ")").Tables[0];
            // TRIM of a null name stays null and ISNULL replaces it with '', so a nameless object
            // shows as 'A1 - ' rather than a null description.
            objekty.Columns.Add("popis", typeof(string), "TRIM(znacka) + ' - ' + ISNULL(TRIM(nazev), '')");
            objekty.DefaultView.Sort = "znacka";
            seznam.DataSource = objekty.DefaultView;
        }

        private void Potvrd()
        {
            DataRowView radek = seznam.SelectedItem as DataRowView;
            // With nothing selected the dialog stays open and the properties keep their defaults:
            // 0 and null.
            if (radek == null) return;
            KodObjektu = Convert.ToInt32(radek["kod"]);
            ZnackaObjektu = Convert.ToString(radek["znacka"]).Trim();
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }
    }
}
