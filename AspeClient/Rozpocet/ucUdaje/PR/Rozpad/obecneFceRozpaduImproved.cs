/*
 * Two pieces of UI support code for item breakdown. obecneFceRozpadu lets the user pick a
 * supplier. It resolves the PKV type through the variant's calculation formula, opens either the
 * frmCisUtvary or the frmCisPartneri dialog with the item's current supplier preselected, and
 * stores the chosen code and label in its public fields. ucDZMultiColumnDropDown is a borderless
 * form placed under a clicked grid cell that lists the rows of a DataTable. A click, loss of focus
 * or certain keys write the chosen code and text back into both the grid and a DataRow, then close
 * the form.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using AspeSdilene;
using Enums = AspeSdilene.Enums;
using AspeClient.modulCiselniky;
using AspeClient.modulCiselniky.pgs;
using System.Windows.Forms;
using System.Data;
using C1.Win.C1FlexGrid;
using AspeServer.Interface;
using AspeClient.modulRealizace;
using AspeClient.modulDMS;

namespace AspeClient.Rozpocet.ucUdaje.PR.Rozpad
{
    public class obecneFceRozpadu
    {
        /// <summary>
        /// Stays -1 until a pick succeeds; a failed or cancelled call leaves both fields with
        /// whatever a previous call stored.
        /// </summary>
        public int Dodavatel_kod = -1;
        public string Dodavatel_znacka = "";

        public obecneFceRozpadu() { }

        /// <summary>
        /// Metoda spusti nabidku na vyber dodavatele
        /// </summary>
        /// <param name="typ_pkv">Typ PKV</param>
        /// <param name="k_dodavatel">Dodavatel v polozce</param>
        public bool VyvolaniDod(Object typ_pkv, Object k_dodavatel, IVarianta var)
        {
            // A DBNull PKV type opens no dialog and returns false.
            if (typ_pkv != System.DBNull.Value)
            {

                // Only the Provedeni type takes the first branch; every other type goes to the
                // partner dialog.
                Enums.TypPKV_C_KV_TYPY typpkv = var.KalkVzorec.VratTypPKV((int)typ_pkv);

                //provedeni
                if (typpkv == Enums.TypPKV_C_KV_TYPY.Provedeni)
                {

                    using (frmCisUtvary frm = new frmCisUtvary())
                    {
                        // K_DODAVATEL != null
                        // K_DODAVATEL != DBNull.Value
                        // K_DODAVATEL > 0
                        if (k_dodavatel != System.DBNull.Value
                            && k_dodavatel != null
                            && (int)k_dodavatel > 0
                            )
                        {
                            frm.pgsCisUtvary1.KodVety = (int)k_dodavatel;
                        }

                        // Reads k_provadi from the parent order. This assumes the variant is also
                        // an IPrvek whose Parent is an IZakazka, otherwise the casts throw.
                        Object k_provadi = ((IZakazka)((IPrvek)var).Parent).VratVlastnost("k_provadi");

                        if (k_provadi != System.DBNull.Value)
                        {
                            // Passes both the PKV type and k_provadi to the dialog; cancelling
                            // falls through to return false.
                            if (frm.ShowDialog((int)typ_pkv, (int)k_provadi) == DialogResult.OK)
                            {
                                // Label is the trimmed znacka in brackets followed by the trimmed
                                // name, e.g. znacka " ABC " and nazev "Stavby " give "[ABC]
                                // Stavby".
                                this.Dodavatel_znacka = String.Format("[{0}] {1}"
                                                                           , frm.pgsCisUtvary1.Veta["znacka"].ToString().Trim()
                                                                           , frm.pgsCisUtvary1.Veta["nazev"].ToString().Trim());
                                this.Dodavatel_kod = frm.pgsCisUtvary1.KodVety;
                                return true;
                            }
                        }
                        else
                        {
                            // Without k_provadi on the order the dialog is never shown; the user
                            // gets this message and the method returns false.
                            System.Windows.Forms.MessageBox.Show(StringResource.GetString("strSupplierOnOrderNotFilled"));
                        }
                    }
                }

                //ostatni PKV
                else
                {
                    using (frmCisPartneri frm = new frmCisPartneri())
                    {
                        // K_DODAVATEL != null
                        // K_DODAVATEL != DBNull.Value
                        // K_DODAVATEL > 0
                        if (k_dodavatel != System.DBNull.Value
                            && k_dodavatel != null
                            && (int)k_dodavatel > 0
                            )
                        {
                            frm.pgsCisPartneri1.KodVety = (int)k_dodavatel;
                        }

                        // Unlike the first branch, this dialog needs no value from the order.
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            this.Dodavatel_znacka = String.Format("[{0}] {1}"
                                                                       , frm.pgsCisPartneri1.Veta["znacka"].ToString().Trim()
                                                                       , frm.pgsCisPartneri1.Veta["nazev"].ToString().Trim());
                            this.Dodavatel_kod = frm.pgsCisPartneri1.KodVety;
                            return true;
                        }
                    }
                }
            }

            return false;
        }
    }


    /// <summary>
    /// The caller is expected to display the form; it closes itself from Accept or on Escape.
    /// </summary>
    internal class ucDZMultiColumnDropDown : Tools.AspeBaseForm
    {
        //
        // aktualne vybrana hodnota
        // 
        private int _row;
        private int _col;
        private C1.Win.C1FlexGrid.C1FlexGrid _ctl;
        private C1FlexGrid _flex;

        //
        // datova radka, ve ktere se ma zmenit hodnota DZ
        //
        private DataRow _dr;

        //
        // konstruktor - 
        //  grid         = grid, ve kterem hodnotu chceme menit
        //  row          = radek ve kterem jsme kliknuli
        //  col          = sloupec ve kterem jsme kliknuli
        //  dt           = datova tabulka s nabidkovymi datumy
        //  maxRows      = maximalni pocet zobrazenych radku
        //  dr = datarow se zmenou
        internal ucDZMultiColumnDropDown(C1FlexGrid grid, int row, int col, DataTable dt, int maxRows, DataRow dr)
        {
            // Runs first so the border style, position and size set below override the values
            // applied from resources.
            InitializeComponent();

            //
            // reference to the grid where the dropdown button was clicked
            // 
            this._ctl = grid;
            this._row = row;
            this._col = col;
            this._dr = dr;

            //
            // vytvoreni gridu se seznamem
            // 
            this._flex = new C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)this._flex).BeginInit();
            this._flex.Dock = System.Windows.Forms.DockStyle.Fill;
            this._flex.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this._flex.SelectionMode = SelectionModeEnum.Row;
            this._flex.FocusRect = FocusRectEnum.None;
            this._flex.AllowEditing = false;
            this._flex.AutoSearch = AutoSearchEnum.FromCursor;
            // Sized to the table before binding; the DataSource is set only after the grid has
            // been added to the form.
            this._flex.Rows.Count = dt.Rows.Count;
            this._flex.Cols.Fixed = 0;
            this._flex.KeyActionTab = KeyActionEnum.MoveDown;
            this._flex.TabIndex = 0;
            this._flex.Font = grid.Font;
            this._flex.Styles = grid.Styles;
            ((System.ComponentModel.ISupportInitialize)this._flex).EndInit();
            this.Controls.Add(this._flex);
            this._flex.DataSource = dt;
            // Column 2 holds the code that Accept copies out; a zero width hides it while its
            // values stay readable.
            this._flex.Cols[2].Width = 0; //schovani sloupce s kodem

            // 
            // create drop-down list show attached to the grid
            //
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;

            //
            // umisteni listu pod bunku, kde se klikalo
            // 
            Rectangle rc = grid.GetCellRect(row, col, true);
            rc = grid.RectangleToScreen(rc);
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            // Columns are sized to content before the last column's right edge is used for the
            // form width.
            this._flex.AutoSizeCols(4); //auto resize cols

            //
            // pocet viditelnych radku pod bunkou
            // 
            int iVisibleRows = Math.Min(maxRows, this._flex.Rows.Count);
            int iCols = this._flex.Cols.Count;
            int iWidth = this._flex.Cols[iCols - 1].Right + 2;
            int iHeight = iVisibleRows * this._flex.Rows.DefaultSize + 2;
            if (iVisibleRows < this._flex.Rows.Count)
            {
                iWidth += SystemInformation.VerticalScrollBarWidth;
            }
            this.ClientSize = new Size(iWidth, iHeight);

            //
            // zobrazeni listu - kontrola, jestli se panel nevejde kompletne na obrazovku
            // 
            bool fUp = false;
            bool fLeft = false;
            // Example: working area right edge 1920, cell X 1800, width 300. Since 2100 > 1920,
            // the list opens to the left at X = 1800-300 = 1500. The upward flip works the same
            // way against the bottom edge.
            if (workingArea.Right < rc.X + iWidth)
            {
                fLeft = true;
            }
            if (workingArea.Bottom < rc.Y + iHeight)
            {
                fUp = true;
            }

            //
            // umisteni
            //
            this.Location = new System.Drawing.Point(
                rc.Left - (fLeft ? iWidth : 0)
                , rc.Bottom - (fUp ? iHeight : 0));


            //
            // ovladac udalosti vyberu
            // 
            this.Deactivate += new EventHandler(this._flex_Click);
            this._flex.Click += new EventHandler(this._flex_Click);
            this._flex.KeyDown += new KeyEventHandler(this._flex_KeyDown);
        }

        //
        // prijmuti volby
        // 
        private void _flex_Click(object sender, EventArgs e)
        {
            this.Accept();
        }

        //
        // reakce na stisk klavesy
        // 
        private void _flex_KeyDown(object sender, KeyEventArgs e)
        {
            // Tab, Return, Left and Right commit. Up and any other key are left to the grid's
            // default handling.
            switch (e.KeyCode)
            {
                case Keys.Tab:
                case Keys.Return:
                case Keys.Left:
                case Keys.Right:
                    e.Handled = true;
                    Accept();
                    break;
                //
                // Cancel editing
                // 
                case Keys.Escape:
                    e.Handled = true;
                    // Clearing the selection first means that Accept, if it runs afterwards
                    // through Deactivate, finds Row -1 and writes nothing.
                    this._flex.Row = -1;
                    this.Close();
                    break;
                case Keys.Up:
                    break;
                case Keys.Down:
                    // Down with no selection and more than one row jumps to row 0; otherwise the
                    // grid moves normally.
                    if ((this._flex.Row >= 0) || (this._flex.Rows.Count <= 1))
                    {
                        break;
                    }
                    this._flex.Row = 0;
                    break;
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDZMultiColumnDropDown));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ucDZMultiColumnDropDown
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "ucDZMultiColumnDropDown";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }


        private void Accept()
        {
            //
            //Zmena v datarow + zmena v datgrid
            //kod DZ
            if (this._flex.Row > -1)
            {

                // Chained assignment puts the code from hidden column 2 into both the clicked grid
                // cell and nonDB_kDZ. The text goes to _col - 1, so the DZ text column must sit
                // immediately left of the clicked column.
                this._dr["nonDB_kDZ"] = _ctl[_row, _col] = this._flex[this._flex.Row, 2];
                // Row 1 is treated as the entry meaning no DZ link. The DataRow gets DBNull, while
                // the grid shows the strBezVazbyNaDZ text instead of the listed value.
                if (this._flex.Row != 1)
                {
                    this._dr["DZ"] = _ctl[_row, _col - 1] = this._flex[this._flex.Row, 0].ToString().Trim();
                }
                else
                {
                    this._dr["DZ"] = System.DBNull.Value;

                    this._ctl[this._row, this._col - 1] = StringResource.GetString("strBezVazbyNaDZ");
                }
            }
            // Closes whether or not anything was written.
            this.Close();
        }
    }
}
