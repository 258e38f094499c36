using System;
using System.Windows.Forms;
using System.Data;

namespace QuareNia.SdileneCtrls.MHD.VyberoveMenuProFlex
{
    /// <summary>
    /// Trida se stara o vyberove menu pro Flexgrid.
    /// </summary>
    public class VyberoveMenu
    {

        private string _nazev_vyberu;
        private string _nazev_tabulky;
        private DataSet data;
        private C1.Win.C1FlexGrid.C1FlexGrid grid;
        
        /// <summary>
        /// Konstruktor tridy.
        /// </summary>
        public VyberoveMenu()
        {
        }

        /// <summary>
        /// Inicializace tridy.
        /// </summary>
        /// <param name="dsTabulkaVGridu">DataSet, jehoz prvni tabulka je nastavena na C1TrueDBGridu Flexgridu.</param>
        /// <param name="Flexgrid">Flexgrid na kterem chceme pouzit vyberove menu.</param>
        /// <param name="nazev_vyberu">nazev sloupce ve kterem se bude drzet hodnota true/false pro aktualni radek</param>
        public void Init(DataSet dsTabulkaVGridu,
            C1.Win.C1FlexGrid.C1FlexGrid Flexgrid, string nazev_vyberu)
        {
            _nazev_vyberu = nazev_vyberu;
            this.data = dsTabulkaVGridu;
            this.grid = Flexgrid;
            // This overload always binds to the first table, so the DataSet must hold at least one
            // table or indexing throws.
            _nazev_tabulky = dsTabulkaVGridu.Tables[0].TableName;
        }

        /// <summary>
        /// Inicializace tridy.
        /// </summary>
        /// <param name="dsTabulkaVGridu">DataSet, jehoz prvni tabulka je nastavena na C1TrueDBGridu Flexgridu.</param>
        /// <param name="Flexgrid">Flexgrid na kterem chceme pouzit vyberove menu.</param>
        /// <param name="nazev_tabulky">nazev tabulky, ktera je pouzita v databindingu</param>
        /// <param name="nazev_vyberu">nazev sloupce ve kterem se bude drzet hodnota true/false pro aktualni radek</param>
        public void Init(DataSet dsTabulkaVGridu, string nazev_tabulky, 
            C1.Win.C1FlexGrid.C1FlexGrid Flexgrid, string nazev_vyberu)
        {
            _nazev_vyberu = nazev_vyberu;
            this.data = dsTabulkaVGridu;
            this.grid = Flexgrid;
            // The table name must exist in the DataSet, because every selection action looks the
            // table up by this name.
            _nazev_tabulky = nazev_tabulky;
        }

        /// <summary>
        /// Metoda zajistujici zobrazeni vyberoveho menu. K zobrazeni samotneho menu je volana metoda generujPopupMenuProVyber.
        /// </summary>
        /// <param name="p">Pozice ktera byde pouzita pro zobrazeni menu.</param>
        public void vyberZobrazMenu(System.Drawing.Point p)
        {
            // Init must be called before the menu is shown, since the handlers use the stored
            // DataSet, grid and column name.
            Crownwood.Magic.Menus.PopupMenu menu = generujPopupMenuProVyber();
            if (menu != null)
            {
                menu.TrackPopup(p);
            }
        }

        /// <summary>
        /// Metoda generuje menu, pokud je zavola metoda vyberZobrazMenu.
        /// </summary>
        private Crownwood.Magic.Menus.PopupMenu generujPopupMenuProVyber()
        {
            Crownwood.Magic.Menus.PopupMenu cm = new Crownwood.Magic.Menus.PopupMenu();
            Crownwood.Magic.Menus.MenuCommand item;
            cm.MenuCommands.ExtraBackColor = System.Drawing.Color.DarkGray;
            cm.MenuCommands.ExtraFont = new System.Drawing.Font("Arial",
                10.0F, System.Drawing.FontStyle.Bold);
            cm.MenuCommands.ExtraTextColor = System.Drawing.Color.White;
            cm.MenuCommands.ExtraText = MHD.StringResource.LoadString("strVyber");
            cm.MenuCommands.Add(item = new Crownwood.Magic.Menus.MenuCommand(
                MHD.StringResource.LoadString("strVybratVse")));
            item.Click += new System.EventHandler(this.vyberEventVybratVse);
            cm.MenuCommands.Add(item = new Crownwood.Magic.Menus.MenuCommand(
                MHD.StringResource.LoadString("strOdznacitVse")));
            item.Click += new System.EventHandler(this.vyberEventOdznacitVse);
            cm.MenuCommands.Add(item = new Crownwood.Magic.Menus.MenuCommand(
                MHD.StringResource.LoadString("strInvertovatVyber")));
            item.Click += new System.EventHandler(this.vyberEventInvertovat);
            cm.MenuCommands.Add(item = new Crownwood.Magic.Menus.MenuCommand(
                MHD.StringResource.LoadString("strVybratJenOznacene")));
            item.Click += new System.EventHandler(this.vyberEventOznacene);
            cm.MenuCommands.Add(item = new Crownwood.Magic.Menus.MenuCommand(
                MHD.StringResource.LoadString("strPridatOdebratOznacenee")));
            item.Click += new System.EventHandler(this.vyberEventPridatOznacene);
            // The last entry has no Click handler, so choosing it only closes the menu.
            Crownwood.Magic.Menus.MenuCommand item1 = new Crownwood.Magic.Menus.MenuCommand(
                MHD.StringResource.LoadString("strNavrat"));
            cm.MenuCommands.Add(item1);
            return cm;
        }

        /// <summary>
        /// Metoda zajistujici refresh FG.
        /// </summary>
        public void refreshni()
        {
            // AcceptChanges clears the row states, so selection edits never appear as pending
            // changes in the DataSet.
            this.data.AcceptChanges();
            this.grid.Refresh();
        }

        /// <summary>
        /// Metoda odchytavajici event z menu.
        /// </summary>
        /// <param name="sender">objekt vyvolavajici event</param>
        /// <param name="e">System event</param>
        private void vyberEventVybratVse(object sender, EventArgs e)
        {
            this.vyberOznacVsechny();
            refreshni();
        }

        /// <summary>
        /// Metoda odchytavajici event z menu.
        /// </summary>
        /// <param name="sender">objekt vyvolavajici event</param>
        /// <param name="e">System event</param>
        private void vyberEventOdznacitVse(object sender, EventArgs e)
        {
            this.vyberOdOznacVsechny();
            refreshni();
        }

        /// <summary>
        /// Metoda odchytavajici event z menu.
        /// </summary>
        /// <param name="sender">objekt vyvolavajici event</param>
        /// <param name="e">System event</param>
        private void vyberEventInvertovat(object sender, EventArgs e)
        {
            this.vyberInvertuj();
            refreshni();
        }

        /// <summary>
        /// Metoda odchytavajici event z menu.
        /// </summary>
        /// <param name="sender">objekt vyvolavajici event</param>
        /// <param name="e">System event</param>
        private void vyberEventOznacene(object sender, EventArgs e)
        {
            // Clearing first and then marking the highlighted rows leaves only the highlighted
            // rows selected.
            this.vyberOdOznacVsechny();
            this.vyberPridejAktualni(false);
            refreshni();
        }

        /// <summary>
        /// Metoda odchytavajici event z menu.
        /// </summary>
        /// <param name="sender">objekt vyvolavajici event</param>
        /// <param name="e">System event</param>
        private void vyberEventPridatOznacene(object sender, EventArgs e)
        {
            // Only the highlighted rows are flipped; all other rows keep their current selection.
            this.vyberPridejAktualni(true);
            refreshni();
        }

        /// <summary>
        /// Metoda provadejici invertovani aktualne vybranych zaznamu.
        /// </summary>
        private void vyberInvertuj()
        {
            if (this.data != null)
                if (this.data.Tables.Count > 0)
                {
                    // The cast to bool throws when the column holds DBNull, so every row needs a
                    // true or false value before inverting.
                    foreach (DataRow row in this.data.Tables[this._nazev_tabulky].Rows)
                    {
                        row[_nazev_vyberu] = !(bool)row[_nazev_vyberu];
                    }
                    // When the grid is not bound directly to this table, its cells are written as
                    // well so the grid shows the same state as the data.
                    if (this.grid.DataSource != this.data.Tables[this._nazev_tabulky])
                    {
                        // The loop starts at 1 because row 0 of the FlexGrid is the header row.
                        for (int i = 1; i < this.grid.Rows.Count; i++)
                        {
                            this.grid[i, _nazev_vyberu] = !((bool)(this.grid[i, _nazev_vyberu]));
                        }
                    }
                }
        }

        /// <summary>
        /// Metoda vsechny vybrane zaznamy odznaci.
        /// </summary>
        private void vyberOdOznacVsechny()
        {
            if (this.data != null)
                if (this.data.Tables.Count > 0)
                {
                    foreach (DataRow row in this.data.Tables[this._nazev_tabulky].Rows)
                    {
                        row[_nazev_vyberu] = false;
                    }
                    // Same rule as in inverting: an unbound grid gets its cells updated
                    // separately, from row 1 to skip the header.
                    if (this.grid.DataSource != this.data.Tables[this._nazev_tabulky])
                    {
                        for (int i = 1; i < this.grid.Rows.Count; i++)
                        {
                            this.grid[i, _nazev_vyberu] = false;
                        }
                    }
                }
        }

        /// <summary>
        /// Metoda vsechny vybrane zaznamy oznaci.
        /// </summary>
        private void vyberOznacVsechny()
        {
            if (this.data != null)
                if (this.data.Tables.Count > 0)
                {
                    foreach (DataRow row in this.data.Tables[this._nazev_tabulky].Rows)
                    {
                        row[_nazev_vyberu] = true;
                    }
                    // Same rule as in inverting: an unbound grid gets its cells updated
                    // separately, from row 1 to skip the header.
                    if (this.grid.DataSource != this.data.Tables[this._nazev_tabulky])
                    {
                        for (int i = 1; i < this.grid.Rows.Count; i++)
                        {
                            this.grid[i, _nazev_vyberu] = true;
                        }
                    }
                }
        }

        /// <summary>
        /// Metoda provadejici zpracovani aktualnich vybranych polozek. 
        /// </summary>
        /// <param name="invertuj">true - invertuje, false - oznaci aktualne</param>
        private void vyberPridejAktualni(bool invertuj)
        {
            if (this.data != null)
                if (this.data.Tables.Count > 0)
                {
                    // An invalid selection, for example with no grid rows, changes nothing.
                    if (this.grid.Selection.IsValid)
                    {
                        // Only the grid cells are written here; a bound grid passes the change to
                        // the table, but an unbound grid leaves the DataSet unchanged. The range
                        // r1..r2 is inclusive, so three highlighted rows 2 to 4 give three passes.
                        for (int i = this.grid.Selection.r1; i <= this.grid.Selection.r2; i++)
                        {
                            if (invertuj)
                            {
                                this.grid[i, _nazev_vyberu] = !((bool)(this.grid[i, _nazev_vyberu]));
                            }
                            else
                            {
                                this.grid[i, _nazev_vyberu] = true;
                            }
                        }
                    }
                }
        }
    }
}
