/*
 * Shows data-check results in two tabs: variants with problems in dgvVar, and the objects of the
 * variant currently entered in dgvVar in dgvObj. Init fills ds from GO.VratData_KontrolaDat via
 * NactiData run through GO.vpThread, and reports whether any rows remain. To save, a caller uses
 * UlozZmenyVar or UlozZmenyObj, which store the requested date adjustments in ZmenaZah, ZmenaDok,
 * Zahajeni and Dokonceni and then call UlozZmeny. UlozZmenyThread then sends only rows whose
 * zahajeni or dokonceni changed and applies the adjustments to the checked rows. Init must have
 * filled ds before any property or save method reads it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using AspeClient.Tools;
using System.Drawing;
using System.Data;
using AspeClient.modulVyrobniPlan;
using AspeClient.SdileneCtrls.DataGridView;
using LS = AspeClient.modulVyrobniPlan.StringResource;
using AspeSdilene.Enums;
using AspeSdilene.Struct;
using GO = AspeClient.modulVyrobniPlan.GlobalObj;

namespace modulVyrobniPlan.Ostatni.PruvodceNastavenim
{
    public partial class ucKontrolaDat : AspeBaseControl
    {
        #region - deklarace proměnných a definice -
        // Dataset s daty pro werifikaci
        public DataSet ds;

        // Headery záložek
        private string tpVarianty_puv;

        /// <summary>
        /// Both header fields hold the tab texts as loaded from resources; they are used as
        /// string.Format templates whose {0} receives a row count, so each reload formats the
        /// original rather than an already formatted text.
        /// </summary>
        private string tpObjekty_puv;

        // Došlo ke změnám ?
        public bool jeZmena;

        // Proměnné pro hromadné editování
        private Vyber? Zahajeni;

        /// <summary>
        /// Set only by UlozZmenyObj and reset to null by UlozZmenyVar; UlozZmenyThread passes both
        /// values unchanged to UpravDatumObj.
        /// </summary>
        private Vyber? Dokonceni;

        // Pro zjištění , zda se má nově upozorňovat na chyby v datech.
        private bool dataNacteny;

        // Požadované úpravy datumů zahájení a dokončení
        private int ZmenaZah = -1;

        /// <summary>
        /// -1 means no adjustment is requested; UlozZmenyThread treats any value above -1 as a
        /// request, passes value == 1 as a second flag, and resets both to -1 afterwards.
        /// </summary>
        private int ZmenaDok = -1;

        #endregion
        #region - vlastnosti -

        /// <summary>
        /// Došlo ke změnám v datech ?
        /// </summary>
        public bool JeZmena
        {
            get
            {
                // Once true the flag stays true and the scan is skipped. Otherwise only rows whose
                // zahajeni or dokonceni differ between the Original and Current versions count, so
                // a row modified only in another column such as the vyber checkbox does not set
                // it.
                if (!jeZmena)
                {
                    DataSet dsZmenenaData = ds.GetChanges(DataRowState.Modified);
                    if (dsZmenenaData != null)
                    {
                        foreach (DataTable dt in dsZmenenaData.Tables)
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                if (!dr["zahajeni", DataRowVersion.Original].Equals(dr["zahajeni", DataRowVersion.Current]) ||
                                    !dr["dokonceni", DataRowVersion.Original].Equals(dr["dokonceni", DataRowVersion.Current]))
                                {
                                    jeZmena = true;
                                    break;
                                }
                            }
                            // Leaves the table loop as soon as the inner loop has found a changed
                            // row.
                            if (jeZmena) break;
                        }
                    }
                }
                return jeZmena;
            }
            set
            {
                jeZmena = value;
            }
        }

        /// <summary>
        /// Vrací dataSet s daty pro uložení (dataset v datasetu)
        /// </summary>
        public DataSet DataProSave
        {
            get
            {
                // GetChanges returns a separate DataSet, so removing rows and tables below leaves
                // ds untouched. It returns null when no row is modified.
                DataSet dsZmenenaData = ds.GetChanges(DataRowState.Modified);
                if (dsZmenenaData != null)
                {
                    // Projít dataset a vyměnit nezměněná data za prázdné 
                    // a pokud aktuální tabulka neobsahuje žádný řádek , vyhození z datasetu
                    for (int i = dsZmenenaData.Tables.Count - 1; i >= 0; i--)
                    {
                        DataTable dt = dsZmenenaData.Tables[i];
                        // Loops run backwards so removing a row or table does not shift the
                        // indexes still to be visited. Example: three modified rows of which two
                        // changed only vyber leaves one row; a table left empty is dropped, and
                        // with no tables left the result is null.
                        for (int k = dt.Rows.Count - 1; k >= 0; k--)
                        {
                            DataRow dr = dt.Rows[k];
                            // Smazat nezměněné záznamy
                            if (dr["zahajeni", DataRowVersion.Original].Equals(dr["zahajeni", DataRowVersion.Current]) &&
                                    dr["dokonceni", DataRowVersion.Original].Equals(dr["dokonceni", DataRowVersion.Current]))
                                dt.Rows.Remove(dr);
                        }
                        // Smazat tabulku z datasetu , pokud je prázdná
                        if (dt.Rows.Count == 0)
                            dsZmenenaData.Tables.Remove(dt);
                    }
                    // Nemáme žádná data
                    if (dsZmenenaData.Tables.Count == 0)
                        return null;
                }
                return dsZmenenaData;
            }
        }

        /// <summary>
        /// Vrací vybranou tabulku
        /// </summary>
        public DataTable AktualniTabulka
        {
            get { return ds.Tables[(this.tcKontrola.SelectedTab == this.tpVarianta ? "tbVarianta" : "tbObjekt")]; }
        }

        /// <summary>
        /// Vrací aktivní záložku
        /// </summary>
        public TabPage VybranaZalozka
        {
            get { return this.tcKontrola.SelectedTab; }
        }

        /// <summary>
        /// Vrací označenou validní datarow
        /// </summary>
        public DataRow OznacenyRadek
        {
            get
            {
                // Reads the grid's current row, so a row must be current in the grid of the
                // selected tab.
                if (this.tcKontrola.SelectedTab == this.tpVarianta)
                    return ((DataRowView)this.dgvVar.CurrentRow.DataBoundItem).Row;
                else return ((DataRowView)this.dgvObj.CurrentRow.DataBoundItem).Row;
            }
        }
        #endregion

        #region - konstruktor -

        public ucKontrolaDat()
        {
            InitializeComponent();
            // Captured after InitializeComponent so the stored texts are the resource-applied
            // templates.
            this.tpVarianty_puv = tpVarianta.Text;
            this.tpObjekty_puv = tpObjekt.Text;

            // Names under which each grid's layout is kept; UlozZmeny calls SaveGridConfiguration
            // on both grids.
            dgvVar.GridConfig = "VP_kontrola_var_ver1_1";
            dgvObj.GridConfig = "VP_kontrola_obj_ver1_2";
        }

        #endregion

        #region - metody -

        /// <summary>
        /// Načte data kontrolních chyb
        /// </summary>
        public bool Init()
        {
            try
            {
                GO.vpThread = new VPThread(NactiData);
                // The given text is the progress caption; NactiData calls Hotovo on GO.vpThread
                // while it is still set. An exception is only shown, and the row counts below are
                // then read from ds.
                GO.vpThread.Start(LS.GetString("strKontrolaDatPrubeh"));
                GO.vpThread = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(LS.GetString("strKontrolaDatErr"), ex.Message));
            }

            // Má cenu načítat záložky ?
            if (ds.Tables["tbVarianta"].Rows.Count > 0 || ds.Tables["tbObjekt"].Rows.Count > 0)
            {
                // The first load that finds rows stays silent; each later load that still finds
                // rows warns that the data is still wrong. True means rows remain to be checked,
                // false means the wizard can continue.
                if (dataNacteny)
                    MessageBox.Show(LS.GetString("strChybneUdaje"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                dataNacteny = true;
                return true;
            }
            // Je potřeba setrvat v tomto průvodci ?
            return false;
        }

        /// <summary>
        /// Načte data dialogu
        /// </summary>
        private void NactiData(object _context, object status)
        {
            // Získat data pro kontrolu
            ds = GO.VratData_KontrolaDat();
            // The grids and headers are refilled only when some table has rows; otherwise they
            // keep their earlier content.
            if (ds.Tables["tbVarianta"].Rows.Count > 0 || ds.Tables["tbObjekt"].Rows.Count > 0)
            {
                // Pokud je okno v jiné záložce než varianty , nastavit .
                if (this.tcKontrola.SelectedIndex > 0)
                    this.tcKontrola.SelectedIndex = 0;

                // For example, 5 variant rows put 5 in place of {0} in the variants header.
                tpVarianta.Text = string.Format(this.tpVarianty_puv, ds.Tables["tbVarianta"].Rows.Count);

                // Seřadit datatable variant podle zakázky
                DataView dw1 = new DataView(ds.Tables["tbVarianta"]);
                // Sorted by znacka_zak so the variants of one contract stay together.
                dw1.Sort = "znacka_zak";

                // vymazat dgv objektu
                dgvObj.Tag = null;

                // Clearing dgvObj.Tag first makes the RowEnter raised by this fill reload the
                // objects even for the same kod.
                dgvVar.FillData(dw1);

                // Vypnout zmenu , protoze se nechala pravdiva pri vyberu varianty
                jeZmena = false;
            }

            // Hotovo is called only while GO.vpThread is still set.
            if (GO.vpThread != null)
                GO.vpThread.Hotovo();
        }

        /// <summary>
        /// Uloží změny prováděné ve zdroji dat .
        /// </summary>
        public bool UlozZmenyVar(int zmenaZah, int zmenaDok)
        {
            // -1 for either argument means that date is not adjusted. With no modified rows and
            // both at -1 nothing is stored, and UlozZmeny is still called so grid layouts are
            // saved.
            if ((ds.GetChanges(DataRowState.Modified) != null) || (zmenaZah != -1) || (zmenaDok != -1))
            {
                // Došlo ke změnám
                this.jeZmena = true;
                // Proměnné pro saveTread
                this.ZmenaZah = zmenaZah;
                this.ZmenaDok = zmenaDok;
                // Nastavit zda byly upravovány i časy
                this.Zahajeni = null;
                this.Dokonceni = null;
            }
            return UlozZmeny();
        }

        /// <summary>
        /// Uloží zmenu prováděnoupo stisku buttonu OK
        /// </summary>
        public bool UlozZmenyObj(Vyber zahajeni, Vyber dokonceni, int vyber)
        {
            if (ds.GetChanges(DataRowState.Modified) != null)
                this.jeZmena = true;

            // vyber 2 requests no date adjustment; otherwise at least one of the two Vyber values
            // must have a zmena other than odstranit. Both fields receive vyber, so vyber 1 gives
            // true for both second flags in UpravDatumObj and vyber 0 gives false while both
            // adjustments are still requested.
            if (vyber != 2 && ((zahajeni.zmena != TypZmeny.odstranit) || (dokonceni.zmena != TypZmeny.odstranit)))
            {
                this.jeZmena = true;
                // Proměnné pro saveTread
                this.ZmenaZah = ZmenaDok = vyber;
                // Nastavit zda byly upravovány časy
                this.Zahajeni = zahajeni;
                this.Dokonceni = dokonceni;
            }
            return UlozZmeny();
        }

        /// <summary>
        /// Uloží provedené změny
        /// </summary>
        public bool UlozZmeny()
        {
            // Layouts are saved before the change check, so they are kept even when nothing is
            // saved. The result is true only when the save was started without an exception.
            dgvVar.SaveGridConfiguration();
            dgvObj.SaveGridConfiguration();

            if (this.JeZmena)
            {
                try
                {
                    // JeZmena was already checked, so UlozZmenyThread runs only when something is
                    // to be saved.
                    GO.vpThread = new VPThread(this.UlozZmenyThread);
                    GO.vpThread.Start(LS.GetString("strKontrolaDatSave"));
                    GO.vpThread = null;
                    return true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format(LS.GetString("strKontrolaDatSaveErr"), ex.Message));
                }
            }
            return false;
        }

        /// <summary>
        /// Provádí uložení změn
        /// </summary>
        private void UlozZmenyThread(object _context, object status)
        {
            // Uložit do csl doby
            DataSet dsZmenenaData = DataProSave;
            // Changed dates are written first; the requested date adjustments follow.
            if (dsZmenenaData != null)
                GO.UlozZmeny_KontrolaDat(dsZmenenaData);

            // Provést požadované úpravy datumů
            if (this.ZmenaZah > -1 || this.ZmenaDok > -1)
            {
                List<object> kodyObjektu = new List<object>();

                // Uses the rows checked with vyber = 1 in the table of the selected tab; with none
                // checked it falls back to the kod of the current row in dgvVar.
                DataRow[] rw = this.AktualniTabulka.Select("vyber = 1");
                if (rw.Length > 0)
                {
                    foreach (DataRow r in rw)
                        kodyObjektu.Add(r["kod"]);
                }
                else
                    kodyObjektu.Add(this.dgvVar.CurrentRow.Cells["kod"].Value);

                GO.modulVyrobniPlanI.UpravDatumObj(kodyObjektu, (this.ZmenaZah > -1), (this.ZmenaZah == 1), (this.ZmenaDok > -1), (this.ZmenaDok == 1), this.Zahajeni, this.Dokonceni);

                // Reset so a later save does not repeat the same adjustment.
                this.ZmenaZah = -1;
                this.ZmenaDok = -1;
            }
            if (GO.vpThread != null)
                GO.vpThread.Hotovo();
        }

        #endregion

        #region - události -

        private void dgvVar_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Rows with typ_varianty 1 cannot be edited and show a message. In rows whose
            // text_chyba is blank only checkbox columns stay editable. The cast needs the column
            // to hold a byte.
            if ((byte)dgvVar["typ_varianty", e.RowIndex].Value == 1)
            {
                MessageBox.Show(LS.GetString("strHGM_KontrolaDat"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
            }
            // Neveřejná , žádný text nemá být
            else if (dgvVar["text_chyba", e.RowIndex].Value.ToString().Trim().Equals("") && 
                !(dgvVar.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn))
                e.Cancel = true;
        }

        private void dgvVar_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The Contains check avoids reading typ_varianty before the grid has that column; rows
            // with value 1 are drawn in italics.
            if (dgvVar.Columns.Contains("typ_varianty"))
            {
                if ((byte)dgvVar["typ_varianty", e.RowIndex].Value == 1)
                    e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Italic);
            }
        }

        private void dgvVar_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Je sloupec přítomen a v platném rozsahu indexů ?
            if (e.RowIndex > -1 && dgvVar.Columns.Contains("kod"))
            {
                object k_var = dgvVar["kod", e.RowIndex].Value;
                // Kontrola tagu grydu , pokud žádnýnení nabidka teď můžeme prohledat DS
                if (dgvObj.Tag == null || !dgvObj.Tag.Equals(k_var))
                {
                    DataView dw2 = new DataView(ds.Tables["tbObjekt"]);
                    dw2.RowFilter = string.Format("k_varianta = {0}", k_var);
                    dw2.Sort = "znacka_obj";
                    tpObjekt.Text = string.Format(this.tpObjekty_puv, dw2.Count);
                    dgvObj.FillData(dw2);
                    dgvObj.Tag = k_var;
                }
            }
            else
                tpObjekt.Text = string.Format(this.tpObjekty_puv, 0);
        }

        private void dgvObj_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Blocks editing object rows with typ_varianty 1, as for variants, but without the
            // blank text_chyba rule.
            if ((byte)dgvObj["typ_varianty", e.RowIndex].Value == 1)
            {
                MessageBox.Show(LS.GetString("strHGM_KontrolaDat"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
            }
        }

        private void tcKontrola_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Pokud je selected index jiný je varianta , nastavit zakázku a variantu pro title objektu .
            if (tcKontrola.SelectedIndex == 1 && dgvObj.Rows.Count > 0)
            {
                lblStavba.Text = string.Format("{0} - {1}", dgvVar.CurrentRow.Cells["znacka_zak"].Value.ToString().Trim(), dgvVar.CurrentRow.Cells["nazev_zak"].Value.ToString().Trim());
                lblVarianta.Text = string.Format("{0} - {1}", dgvVar.CurrentRow.Cells["znacka_var"].Value.ToString().Trim(), dgvVar.CurrentRow.Cells["nazev_var"].Value.ToString().Trim());
                lblZahajeni.Text = dgvVar.CurrentRow.Cells["zahajeni"].Value.ToString().Trim();
                lblDokonceni.Text = dgvVar.CurrentRow.Cells["dokonceni"].Value.ToString().Trim();
            }
        }

        private void tcKontrola_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Pokud se jedná o výběr druhé záložky a ta je prázdná , zrušit .
            if (e.TabPageIndex == 1 && dgvObj.Rows.Count <= 0)
                e.Cancel = true;
        }

        private void dgvVar_CheckAll_Click(object sender, ASPE_DataGridView.GridContextMenuEventArgs e)
        {
            // Only rows with typ_varianty 0 change; e.ColumnIndex is the column whose menu was
            // used.
            foreach (DataGridViewRow dr in dgvVar.Rows)
                if ((byte)dr.Cells["typ_varianty"].Value == 0)
                    dr.Cells[e.ColumnIndex].Value = true;
        }

        private void dgvVar_CheckInvert_Click(object sender, ASPE_DataGridView.GridContextMenuEventArgs e)
        {
            // The cast to bool needs every affected cell in that column to already hold a boolean
            // value.
            foreach (DataGridViewRow dr in dgvVar.Rows)
                if ((byte)dr.Cells["typ_varianty"].Value == 0)
                    dr.Cells[e.ColumnIndex].Value = !(bool)dr.Cells[e.ColumnIndex].Value;
        }

        private void dgvVar_CheckNONE_Click(object sender, ASPE_DataGridView.GridContextMenuEventArgs e)
        {
            foreach (DataGridViewRow dr in dgvVar.Rows)
                if ((byte)dr.Cells["typ_varianty"].Value == 0)
                    dr.Cells[e.ColumnIndex].Value = false;
        }

        /// <summary>
        /// The three object handlers follow the variant ones and skip rows with typ_varianty other
        /// than 0.
        /// </summary>
        private void dgvObj_CheckAll_Click(object sender, ASPE_DataGridView.GridContextMenuEventArgs e)
        {
            foreach (DataGridViewRow dr in dgvObj.Rows)
                if ((byte)dr.Cells["typ_varianty"].Value == 0)
                    dr.Cells[e.ColumnIndex].Value = true;
        }

        private void dgvObj_CheckInvert_Click(object sender, ASPE_DataGridView.GridContextMenuEventArgs e)
        {
            // As for variants, each affected cell must hold a boolean for the inversion.
            foreach (DataGridViewRow dr in dgvObj.Rows)
                if ((byte)dr.Cells["typ_varianty"].Value == 0)
                    dr.Cells[e.ColumnIndex].Value = !(bool)dr.Cells[e.ColumnIndex].Value;
        }

        private void dgvObj_CheckNONE_Click(object sender, ASPE_DataGridView.GridContextMenuEventArgs e)
        {
            // Clears the column in every row with typ_varianty 0 and leaves other rows unchanged.
            foreach (DataGridViewRow dr in dgvObj.Rows)
                if ((byte)dr.Cells["typ_varianty"].Value == 0)
                    dr.Cells[e.ColumnIndex].Value = false;
        }

        #endregion
    }
}
