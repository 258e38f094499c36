using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;
using C1.Win.C1TrueDBGrid;

namespace AspeClient.DatoveZakladny.HistorieVyskytu.UserControl
{
    /// <summary>
    /// Historie výskytu položky datové základny (okno frmHistorieVyskytu): nahoře nastavení filtru
    /// a převzetí (ucFiltrSettings1, DZ), pod ním seznam výskytů položky v agregacích
    /// (c1TrueDBGrid1: data od _data, tj. server HistorieVyskytu). Řádek samotné položky je
    /// zvýrazněn. Je to podoba ucSkeletHistorieVyskytu (029, historie položky rozpočtu) pro
    /// datové základny: data a filtr jsou DZ (IdataProSkeletHistorieVyskytu tohoto modulu).
    /// </summary>
    public class ucHistorieVyskytu : AspeBaseControl
    {
        /// <summary>Modul datových základen serveru, přes který pracují data a filtr.</summary>
        public ImodulDatoveZakladny modulDZ;
        /// <summary>Data výskytů (dataHistorieVyskytu); nastaví je okno před NactiDataFlex1.</summary>
        public IdataProSkeletHistorieVyskytu _data;
        public ucFiltrSettings ucFiltrSettings1;
        public C1TrueDBGrid c1TrueDBGrid1;
        private readonly Splitter splitter1;
        /// <summary>Panel filtru: ucFiltrSettings1 je o dvě úrovně pod tímto ovladačem (ZajistiRefresh ho tak hledá).</summary>
        private readonly Panel panelFiltr;

        public ucHistorieVyskytu()
        {
            this.modulDZ = SharedObjectsDZ.ModulDatoveZakladny;
            this.ucFiltrSettings1 = new ucFiltrSettings();
            this.c1TrueDBGrid1 = new C1TrueDBGrid();
            this.splitter1 = new Splitter();
            this.panelFiltr = new Panel();
            this.SuspendLayout();
            this.ucFiltrSettings1._hlavni = this;
            this.ucFiltrSettings1.Dock = DockStyle.Fill;
            this.panelFiltr.Dock = DockStyle.Top;
            this.panelFiltr.Height = this.ucFiltrSettings1.Height;
            this.panelFiltr.Controls.Add(this.ucFiltrSettings1);
            this.splitter1.Dock = DockStyle.Top;
            this.c1TrueDBGrid1.Dock = DockStyle.Fill;
            this.c1TrueDBGrid1.AllowUpdate = false;
            this.c1TrueDBGrid1.FetchRowStyle += new FetchRowStyleEventHandler(this.c1TrueDBGrid1_FetchRowStyle);
            this.Controls.Add(this.c1TrueDBGrid1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panelFiltr);
            this.ResumeLayout(false);
        }

        /// <summary>Výška panelu filtru (okno si ji pamatuje v konfiguraci).</summary>
        public int SplitterPosition
        {
            get { return this.panelFiltr.Height; }
            set { this.panelFiltr.Height = value; }
        }

        /// <summary>Načte výskyty položky iKod (značka iZnacka) v datové základně iDz s PKV ik_pkv.</summary>
        public void NactiDataFlex1(int iKod, string iZnacka, int iDz, int ik_pkv)
        {
            Cursor kurzor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.Zobraz(this._data.NactiData(iKod, iZnacka, iDz, ik_pkv));
            }
            finally
            {
                Cursor.Current = kurzor;
            }
        }

        /// <summary>Načte výskyty znovu (po změně filtru nebo datové základny).</summary>
        public void RefreshFlex1()
        {
            Cursor kurzor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.Zobraz(this._data.RefreshDataFlex1());
            }
            finally
            {
                Cursor.Current = kurzor;
            }
        }

        private void Zobraz(DataSet ds)
        {
            DataTable t = (ds != null && ds.Tables.Count > 0) ? ds.Tables[0] : null;
            this.c1TrueDBGrid1.SetDataBinding(t, "");
            this.Obarvit();
        }

        /// <summary>Zapne barvení řádků (řádek samotné položky se zvýrazní).</summary>
        public void Obarvit()
        {
            this.c1TrueDBGrid1.FetchRowStyles = true;
            this.c1TrueDBGrid1.Refresh();
        }

        /// <summary>Sloupce seznamu nemají uložené nastavení; není co ukládat.</summary>
        public void SaveGrids()
        {
        }

        private void c1TrueDBGrid1_FetchRowStyle(object sender, FetchRowStyleEventArgs e)
        {
            if (this._data == null || !(this.c1TrueDBGrid1.DataSource is DataTable))
                return;
            object kod = this.c1TrueDBGrid1[e.Row, "kod"];
            if (kod != null && kod != DBNull.Value && kod.ToString() == this._data.iKod().ToString())
                e.CellStyle.BackColor = System.Drawing.Color.LightYellow;
        }
    }
}
