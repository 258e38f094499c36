using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.modulAspe;

namespace AspeClient.modulRealizace.Controls.ZjistovaciProtokoly.Udaje
{
    /// <summary>
    /// Záložka valorizačního zjišťovacího protokolu (028 Udaje_ZjistovaciProtokol, protokol bez etapy): objekty
    /// valorizace, druhá tabulka hlavni._dsUdaje_Save (z_obj_valor: kod, k_objekt, procento, razitko + pro
    /// zobrazení znacka, nazev, cerpano, castka, zn_predch, které server před uložením odebere). Upravit lze
    /// procento; částka se přepočte jako při načtení (cerpano / 100 * procento, zaokrouhleno na
    /// hlavni.ZaokrouhliCerpani), změna nastaví BylaZmena a hlásí hlavni.AktivujJeZmena. Uloží ji hlavní panel
    /// (SaveUdaje celé sady). RefreshRazitko po uložení naváže mřížku znovu na hlavni._dsUdaje_Save (razítka
    /// řádků z_obj_valor znovu nečte). Napsáno podle volajícího.
    /// </summary>
    public class Udaje_ValorizacniZP : AspeBaseControl
    {
        private Udaje_ZjistovaciProtokol hlavni;
        private readonly DataGridView dgvObjekty = new DataGridView();
        private bool nacitam = false;

        /// <summary>
        /// Změna procenta od posledního návratu na první záložku (čte a nuluje Udaje_ZjistovaciProtokol).
        /// </summary>
        public bool BylaZmena { get; set; }

        public Udaje_ValorizacniZP()
        {
            dgvObjekty.Dock = DockStyle.Fill;
            dgvObjekty.AllowUserToAddRows = dgvObjekty.AllowUserToDeleteRows = false;
            dgvObjekty.RowHeadersVisible = false;
            dgvObjekty.CellValueChanged += dgvObjekty_CellValueChanged;
            dgvObjekty.DataBindingComplete += delegate { NastavSloupce(); };
            Controls.Add(dgvObjekty);
        }

        private DataTable Tabulka
        {
            get { return hlavni != null && hlavni._dsUdaje_Save != null && hlavni._dsUdaje_Save.Tables.Count > 1 ? hlavni._dsUdaje_Save.Tables[1] : null; }
        }

        public void NactiData(Udaje_ZjistovaciProtokol _hlavni)
        {
            hlavni = _hlavni;
            Naves();
            BylaZmena = false;
        }

        public void RefreshRazitko()
        {
            Naves();
        }

        private void Naves()
        {
            nacitam = true;
            dgvObjekty.DataSource = Tabulka;
            NastavSloupce();
            nacitam = false;
        }

        private void NastavSloupce()
        {
            foreach (DataGridViewColumn c in dgvObjekty.Columns)
            {
                c.ReadOnly = c.DataPropertyName != "procento" || (hlavni != null && !hlavni.PravoZapisu);
                c.Visible = c.DataPropertyName == "znacka" || c.DataPropertyName == "nazev" || c.DataPropertyName == "cerpano"
                    || c.DataPropertyName == "procento" || c.DataPropertyName == "castka";
            }
        }

        private void dgvObjekty_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (nacitam || e.RowIndex < 0 || dgvObjekty.Columns[e.ColumnIndex].DataPropertyName != "procento")
                return;
            DataRowView radek = dgvObjekty.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (radek == null)
                return;
            nacitam = true;
            radek["castka"] = AspeShared.Dodatky.Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(radek["cerpano"]) / 100 * GlobalObj.VratJakoDecimalIDBnull(radek["procento"]), hlavni.ZaokrouhliCerpani);
            nacitam = false;
            BylaZmena = true;
            hlavni.AktivujJeZmena(true);
        }
    }
}
