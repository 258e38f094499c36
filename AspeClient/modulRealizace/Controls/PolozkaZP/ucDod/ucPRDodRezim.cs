using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.modulRealizace.Controls.PolozkaZP.ucDod
{
    /// <summary>
    /// Rozpis položky ZP podle dodavatelů (panel ucRozpisDodavatele záložky položky ZP): mřížka dataGrid nad
    /// druhou tabulkou hlavni._dsUdaje_Save (z_polozky_subd: dodavatel/útvar, typ PKV, procento, množství,
    /// provedeno, JC). Napsáno podle volajícího (Udaje_PolozkaZP_Udaje.ZobrazAktualniData).
    /// </summary>
    public class ucPRDodRezim : AspeBaseControl
    {
        public dgPRNew dataGrid;

        public ucPRDodRezim()
        {
            dataGrid = new dgPRNew();
            dataGrid.Dock = DockStyle.Fill;
            dataGrid.Name = "dataGrid";
            Controls.Add(dataGrid);
        }

        /// <summary>
        /// Naváže mřížku na rozpis, který připravil dataGrid.Init.
        /// </summary>
        public void BindujUdaje()
        {
            dataGrid.Naves();
        }
    }

    /// <summary>
    /// Mřížka rozpisu položky ZP podle dodavatelů. První řádek je vlastní výkon a množství mu dopočte
    /// Udaje_PolozkaZP_Udaje.PrepocetSubdodavek (zbytek po subdodávkách); u ostatních řádků lze měnit
    /// množství a u všech procento z provedeného. Změna se hlásí hlavnímu panelu (AktivujJeZmena) a rozpis
    /// se přepočte. OnZmenaRadku hlásí přechod na jiný řádek.
    /// </summary>
    public class dgPRNew : DataGridView
    {
        public delegate void ZmenaRadkuEventHandler(object sender, DataRowView dr);
        public event ZmenaRadkuEventHandler OnZmenaRadku;

        public Udaje_PolozkaZP hlavni = null;
        public IVarianta IAktVarianta = null;
        public IPolozkaRozpoctu IPolozkaRospoctu = null;
        /// <summary>Údaje položky rozpočtu (VratVlastnostiProUdaje), z nichž rozpis vychází.</summary>
        public DataSet VetaDS = null;
        public DataView dvTable = null;

        private bool nacitam = false;

        public dgPRNew()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            MultiSelect = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
        }

        /// <summary>
        /// Připraví pohled na rozpis aktuální položky ZP.
        /// </summary>
        public void Init()
        {
            dvTable = new DataView(hlavni._dsUdaje_Save.Tables[1]);
            dvTable.AllowNew = false;
            dvTable.AllowDelete = false;
        }

        internal void Naves()
        {
            nacitam = true;
            AutoGenerateColumns = true;
            DataSource = dvTable;
            foreach (DataGridViewColumn c in Columns)
            {
                string n = c.DataPropertyName;
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
                c.Visible = n == "k_dodavatel-c_utvary-znacka" || n == "k_typ_pkv-c_kv_typy-znacka" || n == "procento"
                    || n == "mnozstvi" || n == "provedeno" || n == "jc";
                c.ReadOnly = !(n == "procento" || n == "mnozstvi");
                if (n == "k_dodavatel-c_utvary-znacka")
                    c.HeaderText = AspeClient.SdileneCtrls.MR.XGrid.GetLocalizedColumnCaption("dodavatel");
                else if (n == "k_typ_pkv-c_kv_typy-znacka")
                    c.HeaderText = AspeClient.SdileneCtrls.MR.XGrid.GetLocalizedColumnCaption("k_typ_pkv");
                else
                    c.HeaderText = AspeClient.SdileneCtrls.MR.XGrid.GetLocalizedColumnCaption(n);
            }
            // množství prvního řádku (vlastní výkon) je dopočtené
            if (Rows.Count > 0 && Columns.Contains("mnozstvi"))
                Rows[0].Cells["mnozstvi"].ReadOnly = true;
            nacitam = false;
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (!nacitam && OnZmenaRadku != null && CurrentRow != null)
                OnZmenaRadku(this, CurrentRow.DataBoundItem as DataRowView);
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            if (nacitam || e.RowIndex < 0 || hlavni == null || hlavni._boolProbihaInicializace)
                return;
            nacitam = true;
            try
            {
                hlavni.udaje_PolozkaZP_Udaje1.PrepocetSubdodavek();
            }
            finally
            {
                nacitam = false;
            }
            hlavni.AktivujJeZmena(true);
        }

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            // nečíselný vstup: buňka zůstane v editaci, jako u ostatních číselných polí panelu
            e.Cancel = true;
        }
    }
}
