/*
 * Supplies two pieces for the budget-item data screens: a DataGrid text column that paints a
 * button image at the right edge of its cells, and a holder for the currently selected budget
 * item. The column never enters edit mode. Clicks are handled only if the owning grid's mouse
 * events are wired to HandleMouseDown and HandleMouseUp, which hit-test the cell, raise
 * CellButtonClicked and repaint the image. Paint asks OnDataGridCellButtonDisplayText subscribers
 * for each cell's text and whether to show the image. Aktualni keeps the item's DataSet and reads
 * values from the first row of its r_polozky and r_polozky_subd tables, and the static PolRozp
 * holds the instance other controls read.
 */
using AspeClient.Rozpocet.ucUdaje.PR.Rozpis;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Aldemex.Dms.Shared;
using GemBox.Spreadsheet;

namespace AspeClient.Rozpocet.ucUdaje.PR
{
    #region Data grid
    #region Text button
    /// <summary>
    /// Summary description for DataGridTextButtonColumn.
    /// </summary>
    public class DataGridTextButtonColumn : DataGridTextBoxColumn
    {
        /// <summary>
        /// Both faces come from embedded bitmaps. If loading fails they stay null.
        /// </summary>
        private Bitmap _buttonFace;
        private Bitmap _buttonFacePressed;
        /// <summary>
        /// Index of the grid column this style draws. Hit tests are compared against it.
        /// </summary>
        private int _columnNum;
        /// <summary>
        /// Row whose button was last drawn, or -1. Paint and the mouse handlers draw the pressed
        /// face for this row.
        /// </summary>
        private int _pressedRow;
        /// <summary>
        /// Because the body is empty, clicking a cell never opens a text box, so the cell acts only
        /// as a button.
        /// </summary>
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            // Override to a NOP so tha the row will not go into Edit mode.
        }
        public event DataGridCellButtonClickEventHandler CellButtonClicked;
        public event DataGridCellButtonDisplayTextEventHandler OnDataGridCellButtonDisplayText;

        public DataGridTextButtonColumn(int colNum)
        {
            _columnNum = colNum;
            _pressedRow = -1;

            // Load up the bitmaps    

            try
            {
                System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream("AspeClient.Rozpocet.ucUdaje.PR.bmp.buttonface.bmp");
                _buttonFace = new Bitmap(stream);
                stream = this.GetType().Assembly.GetManifestResourceStream("AspeClient.Rozpocet.ucUdaje.PR.bmp.buttonfacepressed.bmp");
                _buttonFacePressed = new Bitmap(stream);
            }
            catch
            {
                // Eat any exception that we get.
            }
        }

        public void HandleMouseUp(object sender, MouseEventArgs e)
        {
            DataGrid dg = DataGridTableStyle.DataGrid;

            // Determine if the mouse up event occured in the column that contains the button.
            DataGrid.HitTestInfo hti = dg.HitTest(new System.Drawing.Point(e.X, e.Y));
            // Row -1 means the hit was outside the data rows.
            bool clickOnButtonColumn = (hti.Column == _columnNum && hti.Row > -1);
            // Reset before redrawing, so the face drawn below is always the unpressed one. The row
            // is then remembered for the next MouseDown.
            _pressedRow = -1;
            if (clickOnButtonColumn)
            {
                Rectangle cellRect = new Rectangle(0, 0, 0, 0);
                cellRect = dg.GetCellBounds(hti.Row, hti.Column);
                // The button is the rightmost bitmap-width strip of the cell. Example: with the
                // cell's right edge at 200 and a 16-pixel face, only X greater than 184 raises
                // CellButtonClicked.
                if (e.X > cellRect.Right - _buttonFace.Width)
                {
                    if (this.CellButtonClicked != null)
                        this.CellButtonClicked(this, new DataGridCellButtonClickEventArgs(hti.Row, hti.Column));
                }

                object o = "eee";
                DataGridCellButtonDisplayedTextArgs e1 = new DataGridCellButtonDisplayedTextArgs(hti.Row, o.ToString(), true);
                if (this.OnDataGridCellButtonDisplayText != null)
                {
                    this.OnDataGridCellButtonDisplayText(this, e1);
                    string txt = e1.DisplayedValue;
                    // Draws directly on the grid window outside the paint cycle. The grid's next
                    // Paint call redraws the cell from _pressedRow.
                    Graphics g = Graphics.FromHwnd(dg.Handle);
                    if (e1.ComboImageVisible)
                    {
                        Bitmap bmp = (_pressedRow == hti.Row) ? _buttonFacePressed : _buttonFace;
                        g.DrawImage(bmp, cellRect.Right - bmp.Width, cellRect.Y);
                        _pressedRow = hti.Row;
                    }
                    g.Dispose();
                }
            }
        }

        public void HandleMouseDown(object sender, MouseEventArgs e)
        {
            DataGrid dg = DataGridTableStyle.DataGrid;
            // Determine if the mouse down event occured in the column that contains the button.
            DataGrid.HitTestInfo hti = dg.HitTest(new System.Drawing.Point(e.X, e.Y));
            bool clickOnButtonColumn = (hti.Column == _columnNum && hti.Row > -1);
            Rectangle cellRect = new Rectangle(0, 0, 0, 0);
            if (clickOnButtonColumn)
            {
                cellRect = dg.GetCellBounds(hti.Row, hti.Column);
                // Narrows the hit to the button strip. A press elsewhere in the cell does nothing.
                clickOnButtonColumn = (e.X > cellRect.Right - _buttonFace.Width);
            }
            if (clickOnButtonColumn)
            {
                DataGridCellButtonDisplayedTextArgs e1 = new DataGridCellButtonDisplayedTextArgs(hti.Row, "xxx", true);
                if (this.OnDataGridCellButtonDisplayText != null)
                {
                    this.OnDataGridCellButtonDisplayText(this, e1);
                    string txt = e1.DisplayedValue;
                    Graphics g = Graphics.FromHwnd(dg.Handle);
                    if (e1.ComboImageVisible)
                    {
                        // After a MouseUp on the same row, _pressedRow already matches, so the
                        // pressed face is shown.
                        Bitmap bmp = (_pressedRow == hti.Row) ? _buttonFacePressed : _buttonFace;
                        g.DrawImage(bmp, cellRect.Right - bmp.Width, cellRect.Y);
                        g.Dispose();
                        _pressedRow = hti.Row;
                    }
                }
            }
        }

        protected override void Paint(System.Drawing.Graphics g, 
                                    System.Drawing.Rectangle bounds, 
                                    System.Windows.Forms.CurrencyManager source, 
                                    int rowNum, System.Drawing.Brush backBrush, 
                                    System.Drawing.Brush foreBrush, bool alignToRight)
        {
            DataGrid dg = DataGridTableStyle.DataGrid;
            // The cell is highlighted when its row is selected, or when it is the current cell of
            // this column.
            bool selectedBackground = dg.IsSelected(rowNum) || 
                                        (dg.CurrentRowIndex == rowNum && dg.CurrentCell.ColumnNumber == _columnNum);
            Color backColor = selectedBackground ? dg.SelectionBackColor : dg.BackColor;
            Color foreColor = selectedBackground ? dg.SelectionForeColor : dg.ForeColor;

            // Erase the existing contents of the cell.
            g.FillRectangle(new System.Drawing.SolidBrush(backColor), bounds);

            object o = GetColumnValueAtRow(source, rowNum);
            DataGridCellButtonDisplayedTextArgs e = new DataGridCellButtonDisplayedTextArgs(rowNum, o.ToString(), true);
            // With no subscriber, only the background is painted, with no text and no button.
            if (this.OnDataGridCellButtonDisplayText != null)
            {
                this.OnDataGridCellButtonDisplayText(this, e);
                string txt = e.DisplayedValue;
                g.DrawString(txt, dg.Font, new SolidBrush(foreColor), bounds);
                if (e.ComboImageVisible)
                {
                    Bitmap bmp = (_pressedRow == rowNum) ? _buttonFacePressed : _buttonFace;
                    // The image is right-aligned in the cell, matching the hit strip used by the
                    // mouse handlers.
                    g.DrawImage(bmp, bounds.Right - bmp.Width, bounds.Y);
                }
            }
        }
    }
    #endregion
	#endregion

    #region Doplnujici definice

    [ModifyAttribute("XY", "21.10.2004", TypUpravy.Zmena, Popis = "Uprava nutna pro volani komponent modulu ciselniky i z dalsich ciselniku")]
    public class Aktualni
    {
        /// <summary>
        /// Class, ktera uplatni polozku rozpoctu
        /// </summary>
        private static Aktualni m_VybranaPR;
        private int m_KodRStrom;
        private int m_KodPredchudceRStrom;

        private ucPRUdaje _ucUdaje;

        public static Aktualni PolRozp
        {
            get { return m_VybranaPR; }
            set { m_VybranaPR = value; }
        }
        private IPolozkaRozpoctu m_IPR;

        public Aktualni(IPolozkaRozpoctu polozka, DataSet ds)
        {
            m_IPR = polozka;
            m_DS = ds;
            m_KodVety = polozka.KodVety;
            // The price type is copied from the current variant at construction. The variant must
            // therefore exist by then, and later changes to the variant are not reflected.
            m_typ_ceny_var = (TypCeny_Varianta)AktualniV.Varianta.TypCeny;
            m_KodRStrom = polozka.KodRStrom;
            m_KodPredchudceRStrom = polozka.KodPredchudceRStrom;
            this._ucUdaje = null;
        }

        /// <summary>
        /// Vrati IPolozkaRozpoctu, ktera je aktualni
        /// </summary>
        public IPolozkaRozpoctu IPR
        {
            get { return m_IPR; }
            set { m_IPR = value; }
        }

        public ucPRUdaje ucPRUdaje
        {
            get { return this._ucUdaje; }
            set { this._ucUdaje = value; }
        }
        

        private int m_KodVety;
        /// <summary>
        /// Vrati KodVety, ktery je aktualni
        /// </summary>
        public int KodVety
        {
            get { return m_KodVety; }
        }

        private TypCeny_Varianta m_typ_ceny_var;
        public TypCeny_Varianta TypCenyVar
        {
            get { return m_typ_ceny_var; }
        }

        public TypCeny_PR TypCenyPR
        {
            get 
            {
                // Throws a localized exception when the item has no price type. Otherwise the
                // stored value is unboxed as a byte, so the column must hold a byte.
                if (m_DS.Tables["r_polozky"].Rows[0]["typ_ceny"] == DBNull.Value)
                    throw new Exception(StringResource.GetString("strItemDoesntHaveSetPriceType"));
                else
                    return (TypCeny_PR)(byte)m_DS.Tables["r_polozky"].Rows[0]["typ_ceny"];
            }
        }
        public DataSet VetaDS
        {
            get { return m_DS; }
            set { m_DS = value; }
        }
        private DataSet m_DS;

        /// <summary>
        /// Sets the requirement type code in both r_polozky and the first r_polozky_subd row, with
        /// null stored as DBNull. With a code, its znacka is looked up in c_kv_typy, which requires
        /// the boxed code to be an int. Without one, the znacka and supplier key are cleared and
        /// the supplier label is set to "v.v". It returns the code it replaced.
        /// </summary>
        public object ZmenPotrebuGlob(object Sender, object kod)
        {
            object puvodni_kod = m_DS.Tables["r_polozky"].Rows[0]["k_typ_pkv"];

            if (kod == null)
                kod = DBNull.Value;

            m_DS.Tables["r_polozky"].Rows[0]["k_typ_pkv"] = kod;
            m_DS.Tables["r_polozky_subd"].Rows[0]["k_typ_pkv"] = kod;

            if (kod != DBNull.Value)
                m_DS.Tables["r_polozky_subd"].Rows[0]["k_typ_pkv-c_kv_typy-znacka"] =
                    this.IPR.VratHodnotuZJineTabulky((int)kod, "c_kv_typy", "znacka");
            else
            {
                m_DS.Tables["r_polozky_subd"].Rows[0]["k_typ_pkv-c_kv_typy-znacka"] = DBNull.Value;
                m_DS.Tables["r_polozky_subd"].Rows[0]["nonDB_dodavatel_znacka"] = "v.v";
                m_DS.Tables["r_polozky_subd"].Rows[0]["k_dodavatel"] = DBNull.Value;
            }
            return puvodni_kod;
        }

        [DebuggerStepThrough]
        public object Vrat_k_typ_pkv_Potreby()
        {
            return m_DS.Tables["r_polozky"].Rows[0]["k_typ_pkv"];
        }

        [DebuggerStepThrough]
        public bool JenVV()
        {
            // True when r_polozky_subd holds exactly one row.
            return m_DS.Tables["r_polozky_subd"].Rows.Count == 1;
        }

        /// <summary>
        /// mnozstvi z polozky
        /// </summary>
        public object Mnozstvi
        {
            // Returned raw from the row, so it may be DBNull.
            get { return m_DS.Tables["r_polozky"].Rows[0]["mnozstvi"];}
        }
        /// <summary>
        /// mnozstvi z polozky pro VV
        /// </summary>
        public object MnozstviVV
        {
            get { return m_DS.Tables["r_polozky_subd"].Rows[0]["mnozstvi"]; }
        }

        public object ProcentoVV
        {
            get { return m_DS.Tables["r_polozky_subd"].Rows[0]["procento"]; }
        }

        /// <summary>
        /// Breakdown tree data, set and read by other components. Aktualni does not use it itself.
        /// </summary>
        private DataStromRozpisu _dataRozpisu;
        public DataStromRozpisu dataRozpisu
        {
            get { return _dataRozpisu; }
            set { _dataRozpisu = value; }
        }
    }
    
    #endregion
} // namespace
