/*
 * Shows one formula's coefficients in an editable grid and hands back only the values the user
 * changed. Inicializuj must run before the form is shown: it sets the title from the formula text
 * and copies the coefficients into a local table. Changes are tracked by DataRow.RowState against
 * that loaded baseline. OnKeyDown uses ZmeneneKoeficienty to collect those changes on Enter, and
 * rolls them back on Escape.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele;
using AspeClient.modulAspe.UzitecneTridy.KVSR;
using AspeServer.Interface;
using AspeShared.Vypocet_KVSR.KV;

namespace AspeClient.modulAspe.UzitecneTridy.DropDownFormInKV
{
    /// <summary>
    /// Okno pod buňkou kalkulačního vzorce (KVSR_Control_Skelet.VyvolejDropDownList): koeficienty vzorce
    /// iKodVzorce z výpočetního datasetu KV, které jde přepsat. Potvrzení (Enter) předá změněné
    /// koeficienty (značka → hodnota) datům vzorce přes OsetritZmenuVzorce a nastaví
    /// _boolBylSaveZmenenychKoeficientu; Escape nebo ztráta fokusu okno zavře beze změny.
    /// _boolTotalInit nastavuje ovládací prvek: true, když se má okno při příštím otevření plně načíst.
    /// </summary>
    public class DropDownFormInKV : Form
    {
        public bool _boolTotalInit = true;
        public bool _boolBylSaveZmenenychKoeficientu;

        private readonly DataGridView gridKoef = new DataGridView();
        private DataTable _koeficienty;
        private IKVSR_Control_Data _data;
        private int _kodVzorce;
        private string _vzorec;

        public DropDownFormInKV()
        {
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            // KeyPreview lets the form see Enter and Escape before the grid handles them.
            KeyPreview = true;
            ClientSize = new Size(260, 180);
            gridKoef.Dock = DockStyle.Fill;
            gridKoef.AllowUserToAddRows = false;
            gridKoef.AllowUserToDeleteRows = false;
            gridKoef.RowHeadersVisible = false;
            gridKoef.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(gridKoef);
            // Losing activation only hides the form; pending edits stay in the table until the
            // next Inicializuj replaces it.
            Deactivate += delegate { Hide(); };
        }

        /// <summary>Načte koeficienty vzorce iKodVzorce (r_kv_koef) a jeho text (r_kv_vzorce) z datasetu KV.</summary>
        public void Inicializuj(IPrvek prvek, object kodDodavatele, object kodPartnera, VypocetniDataset_KV dsKV, int kodVarianty,
            int iKodVzorce, IKVSR_Control_Data data, KoefEditSettings.enumPraceSKoeficienty praceSKoeficienty)
        {
            _data = data;
            _kodVzorce = iKodVzorce;
            // The flag is cleared on every load, so it reports only a save made since this
            // Inicializuj.
            _boolBylSaveZmenenychKoeficientu = false;
            DataRow[] vzorec = dsKV.Tables["r_kv_vzorce"].Select("kod = " + iKodVzorce);
            // When no formula row matches the code, the title and formula text are empty.
            _vzorec = vzorec.Length > 0 ? vzorec[0]["vzorec"].ToString().Trim() : string.Empty;
            Text = _vzorec;

            _koeficienty = new DataTable("koeficienty");
            _koeficienty.Columns.Add("znacka", typeof(string)).ReadOnly = true;
            _koeficienty.Columns.Add("koef", typeof(decimal));
            foreach (DataRow r in dsKV.Tables["r_kv_koef"].Select("k_vzorec = " + iKodVzorce, "znacka"))
                _koeficienty.Rows.Add(r["znacka"].ToString().Trim(), r["koef"]);
            // Accepting the loaded rows marks them Unchanged, so only later user edits count as
            // Modified.
            _koeficienty.AcceptChanges();
            gridKoef.DataSource = _koeficienty;
        }

        /// <summary>Změněné koeficienty jako tabulka značka → hodnota, jak ji bere OsetritZmenuVzorce.</summary>
        public Hashtable ZmeneneKoeficienty()
        {
            Hashtable zmeny = new Hashtable();
            if (_koeficienty == null)
                return zmeny;
            foreach (DataRow r in _koeficienty.Rows)
                if (r.RowState == DataRowState.Modified && r["koef"] is decimal)
                    zmeny[(string)r["znacka"]] = (decimal)r["koef"];
            return zmeny;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
            {
                // EndEdit commits the cell still being edited, so its value is included in the
                // collected changes.
                gridKoef.EndEdit();
                Hashtable zmeny = ZmeneneKoeficienty();
                if (zmeny.Count > 0 && _data != null)
                {
                    _data.OsetritZmenuVzorce(_kodVzorce, _vzorec, zmeny);
                    _boolBylSaveZmenenychKoeficientu = true;
                }
                // Accepting makes the entered values the new baseline, so they are not reported
                // again on the next Enter.
                _koeficienty.AcceptChanges();
                e.Handled = true;
                Hide();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // RejectChanges restores the values loaded by Inicializuj.
                _koeficienty.RejectChanges();
                e.Handled = true;
                Hide();
            }
        }
    }
}
