/*
 * Shows realization rows in a read-only grid and keeps the user's column layout between sessions.
 * NactiUdajeGridu binds table 0 of the supplied DataSet. It then calls VytvorGridRealizace, which
 * restores the layout saved under "confiPrRealizaceP3" or falls back to the defaults in
 * NastaveniAUTO. After that it sets the reference captions and the number formats, taking decimal
 * counts from table 1. Resizing or dragging a column writes the layout back through
 * UlozKonfiguraci, except while the Nacitam flag is set during loading. Double-clicking a data row
 * opens frmZjistProt for that row's "kod" value.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.Rozpocet.mr;
using UtilityLibrary;
using C1.Win.C1FlexGrid;


namespace AspeClient.Rozpocet.ucUdaje.PR.Realizace
{
    public partial class ucPRRealizace : AspeBaseControl
    {
        /// <summary>
        /// Table 0 holds the grid rows and row 0 of table 1 holds the two decimal counts. The set
        /// is kept for the double-click check.
        /// </summary>
        private DataSet ds_udaje;

        /// <summary>
        /// Column layout read back from configuration, as a list of SloupecGridu in display order.
        /// </summary>
        ArrayList sloupce;
        /// <summary>
        /// True while columns are being rebuilt, so that the resize and drag handlers do not save a
        /// half-built layout.
        /// </summary>
        private bool Nacitam;
        /// <summary>
        /// Decimal places for quantity columns. zaokrouhli_cenu does the same for price columns.
        /// Both default to 2.
        /// </summary>
        private int zaokrouhli = 2;
        private int zaokrouhli_cenu = 2;

        private ArrayList sloupce1 = new ArrayList();

        #region Konstruktor

        public ucPRRealizace()
        {
            InitializeComponent();
        }

        #endregion

        #region NactiUdajeGridu
        public void NactiUdajeGridu(DataSet _ds_udaje)
        {
            Nacitam = true;
            this.ds_udaje = _ds_udaje;

            // Clears every existing column so the new binding starts from an empty column set.
            dataGridView1.Cols.RemoveRange(0, dataGridView1.Cols.Count);
         
            dataGridView1.DataSource = this.ds_udaje.Tables[0];          
            // Runs after binding because the default layout addresses the bound columns by name.
            VytvorGridRealizace();

            bool Velnevio = false;
            DataSet ds_gparam = SdileneObjekty.ModulASPESpravce.VratGParam();
            if (ds_gparam.Tables[0].Rows[0]["velnevio"] != DBNull.Value)
            {
                if ((bool)ds_gparam.Tables[0].Rows[0]["velnevio"])
                {
                    Velnevio = true;
                }
            }

            // Captions for the two reference columns depend on the "velnevio" global parameter. They
            // are set after the layout is applied, so they override any saved captions. A missing
            // (DBNull) flag counts as false.
            if (Velnevio)
            {
                dataGridView1.Cols["znacka"].Caption = StringResource.GetString("strCisloZP");
                dataGridView1.Cols["znacka_fa"].Caption = StringResource.GetString("strCisloFA");
            }
            else
            {
                dataGridView1.Cols["znacka"].Caption = StringResource.GetString("strZnackaZP");
                dataGridView1.Cols["znacka_fa"].Caption = StringResource.GetString("strZnackaFA");
            }

            // Only a boxed int is accepted. A long, a decimal or DBNull falls back to 2, so a
            // stored 3L still gives two decimals.
            zaokrouhli = this.ds_udaje.Tables[1].Rows[0][0] is int ?
              Convert.ToInt32(this.ds_udaje.Tables[1].Rows[0][0]) : 2;
            zaokrouhli_cenu = this.ds_udaje.Tables[1].Rows[0][1] is int ?
              Convert.ToInt32(this.ds_udaje.Tables[1].Rows[0][1]) : 2;

            // Quantity columns use zaokrouhli and price columns use zaokrouhli_cenu. This runs
            // after any saved layout, so formats are always reapplied.
            dataGridView1.Cols["provedeno"].Format = Formatovani(zaokrouhli);
            dataGridView1.Cols["total_provedeno"].Format = Formatovani(zaokrouhli);
            dataGridView1.Cols["mnozstvi"].Format = Formatovani(zaokrouhli);
            dataGridView1.Cols["total_mnozstvi"].Format = Formatovani(zaokrouhli);
            dataGridView1.Cols["cena_provedeno"].Format = Formatovani(zaokrouhli_cenu);
            dataGridView1.Cols["cena"].Format = Formatovani(zaokrouhli_cenu);
            dataGridView1.Cols["total_cena"].Format = Formatovani(zaokrouhli_cenu);
            dataGridView1.Cols["total_cena_provedeno"].Format = Formatovani(zaokrouhli_cenu);

            // Row 0 is given the same 30-pixel height that the double-click handler uses to tell
            // the header from data.
            dataGridView1.Rows[0].Height = 30;

            Nacitam = false;
        }

        #endregion

        /// <summary>
        /// Builds a custom numeric format with spaces between digit placeholders and one "0" per
        /// decimal place. For example, 2 gives "### ### ### ##0.00", while 0 or a negative count
        /// gives "### ### ### ##0.".
        /// </summary>
        string Formatovani(int pocet_mist)
        {
            string format = "### ### ### ##0.";
            int i = 0;
            while (i < pocet_mist)
            {
                i++;
                format += "0";
            }
            return format;
        }

        /// <summary>
        /// Snapshot of one column's caption, name, width, alignment, data type and visibility. It
        /// is marked serializable because a list of these is passed to Konfigurace for storage.
        /// </summary>
        [Serializable()]
        private struct SloupecGridu
        {
            public string nazev_sloupce;
            public string id_sloupce;
            public int iSirkaSloupce;
            public TextAlignEnum iAlign;
            public Type DataType;
            public bool visible;
        }

        #region Vytvoreni gridu matricniho roze
        /// <summary>
        /// Reads the columns in their current grid order, so after a drag the saved list reflects
        /// the new on-screen order.
        /// </summary>
        private ArrayList ZjistiAktualniKonfiguraciSloupcuFlexGridu()
        {
            ArrayList arr = new ArrayList();

            int i = 0;
            int count = dataGridView1.Cols.Count;

            foreach (Column item in dataGridView1.Cols)
            {
                SloupecGridu sloupec;
                sloupec = new SloupecGridu();
                sloupec.nazev_sloupce = item.Caption;
                sloupec.id_sloupce = item.Name;
                sloupec.iSirkaSloupce = item.Width;
                sloupec.iAlign = item.TextAlign;
                sloupec.DataType = item.DataType;
                sloupec.visible = item.Visible;
                arr.Add(sloupec);
                i += 1;
            }
            return arr;
        }

        /// <summary>
        /// Writes only a non-empty layout, under the same key that VytvorGridRealizace reads.
        /// </summary>
        public void UlozKonfiguraci()
        {
            ArrayList sloupce1 = ZjistiAktualniKonfiguraciSloupcuFlexGridu();
            if (sloupce1.Count > 0)
            {
                Konfigurace.ZapisKonfiguraci("confiPrRealizaceP3", sloupce1, true);
            }
        }

        /// <summary>
        /// Any exception while reading the configuration, a value that is not an ArrayList, or an
        /// empty list all lead to the default layout.
        /// </summary>
        public void VytvorGridRealizace()
        {
            bool NacistKonfiguraci = false;
            Object X = null;
            try
            {
                X = Konfigurace.VratKonfiguraci("confiPrRealizaceP3", false);
            }
            catch (Exception)
            {
                X = null;
            }
            if (X != null)
            {
                try
                {
                    sloupce = (ArrayList)X;
                }
                catch (Exception)
                {
                    X = null;
                }
                if (X != null && sloupce.Count > 0)
                {
                    NacistKonfiguraci = true;
                }
            }

            if (!NacistKonfiguraci)
            {
                NastaveniAUTO();
            }
            else
            {
                if (NacistKonfiguraci)
                {
                    // Index of the column just appended. Because the grid is emptied first, each
                    // Add places the new column at position iRadaI.
                    int iRadaI = 0;
                    //nastavi se konfigurace
                    //umaze se cely grid
                    dataGridView1.Cols.RemoveRange(0, dataGridView1.Cols.Count);

                    foreach (SloupecGridu sloupec in sloupce)
                    {
                        dataGridView1.Cols.Add();
                        dataGridView1.Cols[iRadaI].Name = sloupec.id_sloupce;
                        dataGridView1.Cols[iRadaI].Width = sloupec.iSirkaSloupce;
                        dataGridView1.Cols[iRadaI].Caption = sloupec.nazev_sloupce;
                        dataGridView1.Cols[iRadaI].TextAlign = sloupec.iAlign;
                        dataGridView1.Cols[iRadaI].DataType = sloupec.DataType;
                        dataGridView1.Cols[iRadaI].Visible = sloupec.visible;
                        iRadaI += 1;
                    }
                }
            }
        }

        /// <summary>
        /// Default layout: localized captions, fixed widths, and bottom-right alignment for every
        /// quantity and price column.
        /// </summary>
        private void NastaveniAUTO()
        {
            Nacitam = true;

            dataGridView1.Cols["puv_rozp_zbv"].Caption = StringResource.GetString("strPuvRozpocetZBV");
            dataGridView1.Cols["zbv"].Caption = StringResource.GetString("strRozpocetZBV");
            dataGridView1.Cols["znacka"].Caption = StringResource.GetString("strZnackaZP");
            dataGridView1.Cols["vystaveni"].Caption = StringResource.GetString("strDatumVystaveni");
            dataGridView1.Cols["cena"].Caption = StringResource.GetString("strCenaFakt");
            dataGridView1.Cols["total_mnozstvi"].Caption = StringResource.GetString("strSouctyMNFakt");
            dataGridView1.Cols["total_cena"].Caption = StringResource.GetString("strSouctyCenaFakt");
            dataGridView1.Cols["mesic"].Caption = StringResource.GetString("strMesic");
            dataGridView1.Cols["rok"].Caption = StringResource.GetString("strRok");
            dataGridView1.Cols["mnozstvi"].Caption = StringResource.GetString("strMNFakt");
            dataGridView1.Cols["provedeno"].Caption = StringResource.GetString("strmnProv");
            dataGridView1.Cols["cena_provedeno"].Caption = StringResource.GetString("strCenaPov");
            dataGridView1.Cols["total_provedeno"].Caption = StringResource.GetString("strSouctyMnProv");
            dataGridView1.Cols["total_cena_provedeno"].Caption = StringResource.GetString("strSouctyCenaProv");
            dataGridView1.Cols["znacka_fa"].Caption = StringResource.GetString("strZnackaFA");

            dataGridView1.Cols[0].Width = 20;

            // "kod" is hidden but stays in the grid, because the double-click handler reads it
            // from the current row.
            dataGridView1.Cols["kod"].Visible = false;
            dataGridView1.Cols["puv_rozp_zbv"].Width = 100;
            dataGridView1.Cols["zbv"].Width = 100;
            dataGridView1.Cols["znacka"].Width = 150;
            dataGridView1.Cols["mesic"].Width = 50;
            dataGridView1.Cols["rok"].Width = 50;
            dataGridView1.Cols["mnozstvi"].Width = 100;
            dataGridView1.Cols["provedeno"].Width = 100;

            dataGridView1.Cols["cena_provedeno"].TextAlign = TextAlignEnum.RightBottom; ;
            dataGridView1.Cols["total_provedeno"].TextAlign = TextAlignEnum.RightBottom;
            dataGridView1.Cols["total_cena_provedeno"].TextAlign = TextAlignEnum.RightBottom;
            dataGridView1.Cols["total_mnozstvi"].TextAlign = TextAlignEnum.RightBottom;
            dataGridView1.Cols["total_cena"].TextAlign = TextAlignEnum.RightBottom;
            dataGridView1.Cols["cena"].TextAlign = TextAlignEnum.RightBottom;
            dataGridView1.Cols["mnozstvi"].TextAlign = TextAlignEnum.RightBottom;
            dataGridView1.Cols["provedeno"].TextAlign = TextAlignEnum.RightBottom;
            dataGridView1.Cols["vystaveni"].Width = 100;
            dataGridView1.Cols["total_provedeno"].Width = 100;
            dataGridView1.Cols["cena_provedeno"].Width = 100;
            dataGridView1.Cols["total_cena_provedeno"].Width = 100;
            dataGridView1.Cols["total_cena"].Width = 100;
            dataGridView1.Cols["total_mnozstvi"].Width = 100;
            dataGridView1.Cols["total_cena"].Width = 100;


            // Clears the flag here too, although NactiUdajeGridu sets and clears it again around
            // the whole load.
            Nacitam = false;
        }
        #endregion

        /// <summary>
        /// Saves on every user resize so the widths survive the next load. The save is skipped
        /// while columns are being rebuilt.
        /// </summary>
        private void dataGridView1_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            if (Nacitam)
                return;

            UlozKonfiguraci();
        }

        /// <summary>
        /// Saves after a column move, which changes the stored order. The save is skipped while
        /// columns are being rebuilt.
        /// </summary>
        private void dataGridView1_AfterDragColumn(object sender, DragRowColEventArgs e)
        {
            if (Nacitam)
                return;

            UlozKonfiguraci();
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            Point _pozice = Control.MousePosition;
            // Converts the screen cursor position to grid coordinates. Clicks in the top 30 pixels
            // fall on the header row and are ignored.
            if (dataGridView1.PointToClient(_pozice).Y > 30)
            {
                if (this.ds_udaje != null)
                {
                    if (this.ds_udaje.Tables.Count != 0)
                    {
                        if (this.ds_udaje.Tables[0].Rows.Count != 0)
                        {
                            // Uses the currently selected row's "kod", which must be an int for
                            // the cast, and shows the form modally.
                            frmZjistProt _form = new frmZjistProt((int)dataGridView1[dataGridView1.Row, "kod"]);
                            _form.ShowDialog();
                        }
                    }
                }
            }
        }
    }
}
