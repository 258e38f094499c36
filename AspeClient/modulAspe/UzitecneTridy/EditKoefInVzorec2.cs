/*
 * Edits the numbers embedded in a formula string while the box sits over one cell of a C1FlexGrid.
 * Reinit, or the two-argument constructor, records the marker names found between curly braces and
 * builds a text in which each {name} becomes {value} taken from the hashtable. StartEditing then
 * shows the box over a cell with the cell's current value. PreProcessMessage, helped by
 * SkokVpravo, SkokVlevo and JePoziceUvnitrZavorek, keeps typing and caret jumps inside the braces.
 * ProvedKorekciVzorceAUpdateKoefTabulky reads the numbers back from Text by position, writes them
 * into the same hashtable and rebuilds the formula, and OnLeave writes the text into the cell
 * unless the edit was cancelled.
 */
#define TIMER_PRO_ZOBRAZOVANI_IKON

using System;
using System.Collections;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using AspeClient.Tools;
using C1.Win.C1FlexGrid;
using Crownwood.Magic.Menus;
using C1.Win.C1List;
using Aldemex.Dms;
using Aspose.Cells;
using static System.Windows.Forms.TreeListView;
using GemBox.Spreadsheet;
using AspeSdilene;
using AspeClient.modulDMS;


namespace AspeClient.modulAspe.UzitecneTridy
{
    /// <summary>
    /// StartEditing, MoveCursor, OnKeyDown, OnLeave and UpdatePosition all dereference _owner,
    /// which only the grid constructor sets; the other two constructors leave it null.
    /// </summary>
    public class EditKoefInVzorec2 : TextBox
    {
        private C1FlexGrid _owner;          // underlying grid control
        private int _row, _col;             // cell coordinates
        private char _pendingKey;           // key passed to StartEditing
        private bool _cancel;               // flag to cancel changes
        private ISkeletAfter _skelet;       // objekt po editoru

        /// <summary>
        /// Formula as last passed in, with markers still holding names;
        /// ProvedKorekciVzorceAUpdateKoefTabulky rebuilds its result from this text, not from the
        /// edited Text.
        /// </summary>
        public string _csVzorecPuvodniBezCisel;
        /// <summary>
        /// Same formula with each {name} found in the table replaced by {value}, built by
        /// VlozKoefDoVzorce.
        /// </summary>
        public string _csVzorecPuvodniSDoplnenymiCisly;
        private string _csVzorecPoEditaciAKorekcich;
        /// <summary>
        /// The caller's hashtable itself, kept by reference, so writing new values changes the
        /// caller's entries in place.
        /// </summary>
        private Hashtable _tabulkaKoef;
        /// <summary>
        /// Marker names in the order they appear in the formula, duplicates kept, so index i pairs
        /// with the i-th brace pair of the edited text.
        /// </summary>
        private ArrayList _poleZnacekKoefVeVzorci = new ArrayList();
        /// <summary>
        /// Decimals parsed from the brace pairs of Text, one per pair, index-aligned with
        /// _poleZnacekKoefVeVzorci.
        /// </summary>
        private ArrayList _poleAktualHodnotKoefVeVzorci = new ArrayList();

        public EditKoefInVzorec2()
        { }
        public EditKoefInVzorec2(string csVzorecPlnyText, Hashtable hashTabulkaKoef)

        {
            InitPoleZnacekKoefVeVzorci(csVzorecPlnyText);
            _csVzorecPuvodniBezCisel = csVzorecPlnyText;
            _csVzorecPuvodniSDoplnenymiCisly = VlozKoefDoVzorce(csVzorecPlnyText, hashTabulkaKoef);
            _tabulkaKoef = hashTabulkaKoef;
        }



        public EditKoefInVzorec2(C1FlexGrid owner, ISkeletAfter skelet)
        {
            if (skelet != null) _skelet = skelet;
            Visible = false;
            AutoSize = false;
            BorderStyle = BorderStyle.None;
            ForeColor = Color.Blue;
            _pendingKey = (char)0;
            _cancel = false;
            _owner = owner;
            // Once the box is a child of the grid, the cell rectangles from GetCellRect can be
            // used directly as Bounds; it stays hidden until StartEditing.
            _owner.Controls.Add(this);
        }

        /// <summary>
        /// Must run before ProvedKorekciVzorceAUpdateKoefTabulky on an editor made with the grid
        /// constructor, because that constructor leaves _tabulkaKoef null.
        /// </summary>
        public void Reinit(string csVzorecPlnyText, Hashtable hashTabulkaKoef)

        {
            InitPoleZnacekKoefVeVzorci(csVzorecPlnyText);
            _csVzorecPuvodniBezCisel = csVzorecPlnyText;
            _csVzorecPuvodniSDoplnenymiCisly = VlozKoefDoVzorce(csVzorecPlnyText, hashTabulkaKoef);
            _tabulkaKoef = hashTabulkaKoef;
        }


        public void StartEditing(int row, int col)
        {
            _row = row; _col = col;
            _cancel = false;
            Rectangle rc = _owner.GetCellRect(row, col, true);
            // One pixel less in each direction leaves the cell's right and bottom grid lines
            // visible.
            rc.Width -= 1; rc.Height -= 1;
            Bounds = rc;
            Text = "";
            // A pending key above 32 (so not space or a control code) starts the text with that
            // character instead of the cell value; otherwise the cell value is shown, and a null
            // cell gives empty text.
            if (_pendingKey > 32)
            {
                Text = _pendingKey.ToString();
            }
            else if (_owner[row, col] != null)
            {
                Text = _owner[row, col].ToString();
            }
            SelectionStart = Text.Length;
            SelectionLength = 0;
            Visible = true;
            this.Select();
        }

        public static string VlozKoefDoVzorce(string csVzorecPlnyText, Hashtable hashTabulkaKoef)
        {
            string csKlic;
            string csNahrazui;
            System.Collections.IDictionaryEnumerator Enumerator;

            Enumerator = hashTabulkaKoef.GetEnumerator();
            while (Enumerator.MoveNext())
            {
                // The braces are part of the search text, so only whole markers match, not the
                // same name appearing elsewhere in the formula.
                csKlic = "{" + Enumerator.Key + "}";
                csNahrazui = "{" + GlobalObj.FormatujCisloNaTextBezNul(Convert.ToDouble(Enumerator.Value), 6, true) + "}";

                csVzorecPlnyText = csVzorecPlnyText.Replace(csKlic, csNahrazui);
            }
           


            return csVzorecPlnyText;
        }


        /// <summary>
        /// Collects the text between each '{' and the following '}', resuming the search at the
        /// last '}'. Example: {a}*x+{b}-{a} gives a, b, a; empty braces {} add an empty name.
        /// </summary>
        protected void InitPoleZnacekKoefVeVzorci(string csVzorecPlnyText)
        {
            // Cleared first so a repeated Reinit replaces the list instead of appending to it.
            _poleZnacekKoefVeVzorci.Clear();

            int iPoziceZavorkyOtviraci = 0;
            int iPoziceZavorkyZaviraci = 0;
            string csObsah;
            string csVzorec = csVzorecPlnyText;
            while ((iPoziceZavorkyOtviraci = csVzorec.IndexOf("{", iPoziceZavorkyZaviraci)) != -1)
            {
                iPoziceZavorkyZaviraci = csVzorec.IndexOf("}", iPoziceZavorkyOtviraci);
                if ((iPoziceZavorkyZaviraci != -1) && (iPoziceZavorkyOtviraci != iPoziceZavorkyZaviraci))
                {
                    csObsah = csVzorec.Substring(iPoziceZavorkyOtviraci + 1, iPoziceZavorkyZaviraci - iPoziceZavorkyOtviraci - 1);
                    _poleZnacekKoefVeVzorci.Add(csObsah);
                }
            }
        }



        /// <summary>
        /// Each brace pair in Text, in order, yields one decimal, and the i-th decimal is stored
        /// under the i-th marker name, so values are matched by position, not by name. Extra
        /// numbers are ignored, missing ones leave their table entry unchanged, and a name
        /// occurring twice keeps the later value. The out parameter is the same hashtable instance
        /// given to Reinit.
        /// </summary>
        public string ProvedKorekciVzorceAUpdateKoefTabulky(out Hashtable tabulkaKoef)
        {
            _csVzorecPoEditaciAKorekcich = Text;
            _poleAktualHodnotKoefVeVzorci.Clear();

            //kvuli opakovanemu zadani klavesy ']'
            _csVzorecPoEditaciAKorekcich = _csVzorecPoEditaciAKorekcich.Replace("{}", "{0}");

            int iPoziceZavorkyOtviraci = 0;
            int iPoziceZavorkyZaviraci = 0;
            decimal deObsah;
            string csVzorec = Text;
            int pozice = -1;

            while ((iPoziceZavorkyOtviraci = csVzorec.IndexOf("{", iPoziceZavorkyZaviraci)) != -1)
            {
                iPoziceZavorkyZaviraci = csVzorec.IndexOf("}", iPoziceZavorkyOtviraci);
                if ((iPoziceZavorkyZaviraci != -1) && (iPoziceZavorkyOtviraci != iPoziceZavorkyZaviraci))
                {
                    pozice++;
                    // The text is parsed, formatted with 6 by GlobalObj.FormatujCisloNaText,
                    // parsed again and converted to decimal, so the stored value is what that
                    // formatting keeps of the typed number.
                    deObsah = Convert.ToDecimal(GlobalObj.FormatujTextNaDouble(GlobalObj.FormatujCisloNaText(GlobalObj.FormatujTextNaDouble(csVzorec.Substring(iPoziceZavorkyOtviraci + 1, iPoziceZavorkyZaviraci - iPoziceZavorkyOtviraci - 1)), 6, true)));

                    _poleAktualHodnotKoefVeVzorci.Add(deObsah);
                }
            }
            for (int i = 0; i < _poleZnacekKoefVeVzorci.Count; i++)
            {
                if (_poleAktualHodnotKoefVeVzorci.Count > i)
                {
                    _tabulkaKoef[(string)(_poleZnacekKoefVeVzorci[i])] = (decimal)(_poleAktualHodnotKoefVeVzorci[i]);
                }
            }
            tabulkaKoef = _tabulkaKoef;

            // Built from _csVzorecPuvodniBezCisel rather than Text, so only the numbers change and
            // any other difference in Text is dropped.
            _csVzorecPoEditaciAKorekcich = VlozKoefDoVzorce(_csVzorecPuvodniBezCisel, _tabulkaKoef);
            return _csVzorecPoEditaciAKorekcich;
        }

        private void InitializeComponent()
        {
        }

        //Zákaz pohybu uživatelem mimo hodnoty v zavorkách
        #region Kurzor

        /// <summary>
        /// Vepsani klaves Shift + šipek
        /// </summary>
        /// <param name="boolPovolenoVykonaniWndProc"></param>
        /// <param name="iNahradniPoziceKurzoru"></param>
        private void SkokVpravo(out bool boolPovolenoVykonaniWndProc, out int iNahradniPoziceKurzoru)
        {


            // Outputs are a replacement caret position, or -1 for none, and whether the Right key
            // may go on to default handling. From the end of a value, or from anywhere outside
            // braces, the caret jumps to just after the next '{'; inside a value the key works
            // normally.
            iNahradniPoziceKurzoru = -1;
            boolPovolenoVykonaniWndProc = false;
            iNahradniPoziceKurzoru = SelectionStart + 1;
            string csVzorec = this.Text;


            int iPoziceZavorkyZaviraci;
            int iPozicePredchoziKurzoru;

            //Kurzor na doposled
            iPozicePredchoziKurzoru = SelectionStart + SelectionLength;
            // Near the end the key is left to default handling; once the caret reaches the end of
            // the text, OnKeyDown handles Right by moving to the next grid cell.
            if (iPozicePredchoziKurzoru >= csVzorec.Length - 1)
            {

                iNahradniPoziceKurzoru = -1;
                boolPovolenoVykonaniWndProc = true;
                return;
            }

            bool jmenoVyberu = false;
            while (true)
            {
                // Taken when the caret stands right before a '}' (the end of a value), or on the
                // second pass after the else branch found the caret outside braces.
                if (csVzorec[iPozicePredchoziKurzoru] == '}' || jmenoVyberu)
                {
                    iPoziceZavorkyZaviraci = iPozicePredchoziKurzoru + 1;
                    for (; iPoziceZavorkyZaviraci < csVzorec.Length; iPoziceZavorkyZaviraci++)
                    {
                        if (csVzorec[iPoziceZavorkyZaviraci] == '{')
                        {
                            // Example {1}+{23} with the caret at 2: scanning from 3 finds '{' at
                            // 4, so the caret goes to 5, the start of the next value.
                            iNahradniPoziceKurzoru = iPoziceZavorkyZaviraci + 1;

                            if (iNahradniPoziceKurzoru >= csVzorec.Length)
                                iNahradniPoziceKurzoru = csVzorec.Length;

                            boolPovolenoVykonaniWndProc = false;
                            return;
                        }
                        else if (csVzorec[iPoziceZavorkyZaviraci] == '}')
                        {

                            break;

                        }
                    }

                    // No '{' ahead before a '}' or the end of the text, so the caret goes to the
                    // end of the text.
                    iNahradniPoziceKurzoru = csVzorec.Length;
                    boolPovolenoVykonaniWndProc = false;
                    return;
                }
                else
                {
                    // If a '}' comes ahead before any '{' and some '{' lies at or before p+1, the
                    // caret is inside a value and default handling moves it by one. In {12} with
                    // the caret at 1, '}' is found at 3 and '{' at 0. Otherwise the second pass
                    // jumps to the next value.
                    iPoziceZavorkyZaviraci = iPozicePredchoziKurzoru + 1;
                    for (; iPoziceZavorkyZaviraci < csVzorec.Length; iPoziceZavorkyZaviraci++)
                    {
                        if (csVzorec[iPoziceZavorkyZaviraci] == '}')
                        {
                            //Hledani zpet pro rozliseni unvitr/vne zavorek:
                            iPoziceZavorkyZaviraci = iPozicePredchoziKurzoru + 1;
                            for (; iPoziceZavorkyZaviraci >= 0; iPoziceZavorkyZaviraci--)
                            {
                                if (csVzorec[iPoziceZavorkyZaviraci] == '{')
                                {
                                    iNahradniPoziceKurzoru = -1;
                                    boolPovolenoVykonaniWndProc = true;
                                    return;
                                }
                            }
                            break;
                        }
                        else if (csVzorec[iPoziceZavorkyZaviraci] == '{')
                        {
                            break;
                        }
                    }
                    jmenoVyberu = true;
                }
            }
        }

        /// <summary>
        /// Vepsaní kláves Shift + šipek
        /// </summary>
        /// <param name="boolPovolenoVykonaniWndProc"></param>
        /// <param name="iNahradniPoziceKurzoru"></param>
        private void SkokVlevo(out bool boolPovolenoVykonaniWndProc, out int iNahradniPoziceKurzoru)
        {
            // Mirror of SkokVpravo for Left: from the start of a value, or from outside braces,
            // the caret jumps to just before the previous '}' (the end of the previous value), or
            // to 0 when there is none.
            iNahradniPoziceKurzoru = -1;
            boolPovolenoVykonaniWndProc = false;
            iNahradniPoziceKurzoru = SelectionStart - 1;

            string csVzorec = this.Text;
            int iPoziceZavorkyOtviraci;
            int iPozicePredchoziKurzoru;

            //Kurzor na zacatku
            iPozicePredchoziKurzoru = SelectionStart;
            // At position 0 default handling runs, and OnKeyDown then moves to the previous grid
            // cell because SelectionStart is 0.
            if (iPozicePredchoziKurzoru == 0)
            {
                iNahradniPoziceKurzoru = -1;
                boolPovolenoVykonaniWndProc = true;
                return;
            }


            bool jmenoVyberu = false;
            while (true)
            {
                // Example {1}+{23} with the caret at 5: the character at 4 is '{', the backward
                // scan skips that brace and finds '}' at 2, so the caret goes to 2, between '1'
                // and '}'.
                if (csVzorec[iPozicePredchoziKurzoru - 1] == '{' || jmenoVyberu)
                {

                    csVzorec = Text;
                    iPoziceZavorkyOtviraci = iPozicePredchoziKurzoru - 1;
                    for (; iPoziceZavorkyOtviraci >= 0; iPoziceZavorkyOtviraci--)
                    {
                        if (csVzorec[iPoziceZavorkyOtviraci] == '}')
                        {
                            if (iPoziceZavorkyOtviraci < 0)
                                iPoziceZavorkyOtviraci = 0;

                            iNahradniPoziceKurzoru = iPoziceZavorkyOtviraci;
                            boolPovolenoVykonaniWndProc = false;
                            return;
                        }
                        else if ((csVzorec[iPoziceZavorkyOtviraci] == '{') && (iPoziceZavorkyOtviraci != iPozicePredchoziKurzoru - 1))
                        {
                            break;
                        }
                    }

                    iNahradniPoziceKurzoru = 0;
                    boolPovolenoVykonaniWndProc = false;
                    return;
                }
                else
                {
                    // If going back a '{' comes before any '}' and some '}' lies at or after p-1,
                    // the caret is inside a value and default handling moves it by one.
                    iPoziceZavorkyOtviraci = iPozicePredchoziKurzoru - 1;
                    for (; iPoziceZavorkyOtviraci >= 0; iPoziceZavorkyOtviraci--)
                    {
                        if (csVzorec[iPoziceZavorkyOtviraci] == '{')
                        {
                            //Hledani zpet pro rozliseni uvnitr/vne zavorek:
                            iPoziceZavorkyOtviraci = iPozicePredchoziKurzoru - 1;
                            for (; iPoziceZavorkyOtviraci < csVzorec.Length; iPoziceZavorkyOtviraci++)
                            {
                                if (csVzorec[iPoziceZavorkyOtviraci] == '}')
                                {
                                    iNahradniPoziceKurzoru = -1;
                                    boolPovolenoVykonaniWndProc = true;
                                    return;
                                }
                            }
                            break;
                        }
                        else if (csVzorec[iPoziceZavorkyOtviraci] == '}')
                        {
                            break;
                        }
                    }
                    jmenoVyberu = true;
                }
            }
        }



        /// <summary>
        /// True when the nearest brace before the position is '{' and some '}' lies at or after
        /// pos-1. In {12}+3, position 2 gives true and position 5 gives false because '}' is met
        /// first going back; position 0 always gives false.
        /// </summary>
        protected bool JePoziceUvnitrZavorek(string vzorec, int iPoziceTextKurzoru)
        {
            for (int iPozice = iPoziceTextKurzoru - 1; iPozice >= 0; iPozice--)
            {
                if (vzorec[iPozice] == '{')
                {
                    //kontrola uzavrene zavorky:
                    iPozice = iPoziceTextKurzoru - 1;
                    for (; iPozice < vzorec.Length; iPozice++)
                        if (vzorec[iPozice] == '}')
                            return true;

                    break;
                }
                else if (vzorec[iPozice] == '}')
                {
                    break;
                }
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Returning true reports a message as handled, so the TextBox never receives it; this is
        /// how caret moves and edits outside the braces are stopped.
        /// </summary>
        public override bool PreProcessMessage(ref Message m)
        {
            int msg = m.Msg;
            int e, wparam;

            switch (msg)
            {
                case 0x100:      //WM_KEYDOWN - nonSysKeyDown;
                    {
                        e = SelectionStart;
                        wparam = m.WParam.ToInt32();
                        switch (wparam)
                        {

                            case 110: //Numerická klávesa ','
                                // When the number format's PercentDecimalSeparator is not '.', the
                                // keypad decimal key's code in the message is rewritten to 188,
                                // the comma key.
                                if (GlobalObj.nfi.PercentDecimalSeparator != ".")
                                    m.WParam = new IntPtr(188);
                                break;


                            //šipky
                            case 39:

                                bool boolPovolenoVykonaniWndProcPravo;
                                int iPoziceTextKurzoruPravo;
                                SkokVpravo(out boolPovolenoVykonaniWndProcPravo, out iPoziceTextKurzoruPravo);
                                // -1 means leave the caret where it is; a new position is applied
                                // before deciding whether default handling runs as well.
                                if (iPoziceTextKurzoruPravo != -1)
                                {
                                    SelectionStart = iPoziceTextKurzoruPravo;
                                    SelectionLength = 0;
                                }

                                // The jump was done here, so the key is stopped and the TextBox
                                // does not move the caret a second time.
                                if (!boolPovolenoVykonaniWndProcPravo)
                                    return true;

                                break;

                            case 37:
                                bool boolPovolenoVykonaniWndProcVlevo;
                                int iPoziceTextKurzoruVlevo;
                                SkokVlevo(out boolPovolenoVykonaniWndProcVlevo, out iPoziceTextKurzoruVlevo);
                                if (iPoziceTextKurzoruVlevo != -1)
                                {
                                    SelectionStart = iPoziceTextKurzoruVlevo;
                                    SelectionLength = 0;
                                }

                                if (!boolPovolenoVykonaniWndProcVlevo)
                                    return true;

                                break;

                            //Delete
                            case 46:
                                // Delete works only inside a value. Being inside also means a '}'
                                // lies at or after e, so Text[e] below is in range.
                                if (!JePoziceUvnitrZavorek(this.Text, e))
                                    return true;

                                // Stops deleting the closing brace itself, e.g. with the caret at
                                // 3 in {12}.
                                if (this.Text[e] == '}')
                                    return true;

                                break;
                        }
                    }
                    break;

                // Only digits, ',', '-', '.' and Backspace can pass, and only inside a value;
                // every other character, braces and letters included, is swallowed.
                case 0x102: //WM_CHAR
                    {
                        int e_wchar = SelectionStart;

                        switch (m.WParam.ToInt32())
                        {
                            case ',':
                            case '-':
                            case '.':
                            case '0':
                            case '1':
                            case '2':
                            case '3':
                            case '4':
                            case '5':
                            case '6':
                            case '7':
                            case '8':
                            case '9':
                                if (!JePoziceUvnitrZavorek(this.Text, e_wchar))
                                    return true;

                                break;


                            case 8:

                                // The inside check comes first: at caret 0 it returns false, so
                                // Text[e_wchar - 1] is never read at index -1.
                                if (!JePoziceUvnitrZavorek(this.Text, e_wchar))
                                    return true;


                                // Backspace right after '{' would delete that brace, so it is
                                // stopped.
                                if (this.Text[e_wchar - 1] == '{')
                                    return true;

                                break;

                            default:
                                return true;
                        }
                    }
                    break;
            }

            return base.PreProcessMessage(ref m);
        }

        /// <summary>
        /// Messages go straight to TextBox; the brace-related key filtering happens earlier, in
        /// PreProcessMessage.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }



        /// <summary>
        /// Target is relative to the grid's current Row and Col and is clamped to the non-fixed
        /// rows and columns. With one fixed row and Row = 5, PageUp gives -5, clamped to 1; End and
        /// Home leave the position unchanged.
        /// </summary>
        protected void MoveCursor(Keys key)
        {
            int row = _owner.Row, col = _owner.Col;
            switch (key)
            {
                case Keys.Tab:
                    col++;
                    break;
                case Keys.Up:
                    row--;
                    break;
                case Keys.Down:
                    row++;
                    break;
                case Keys.PageUp:
                    row -= 10;
                    break;
                case Keys.PageDown:
                    row += 10;
                    break;
                case Keys.Enter:
                    col++;
                    break;
                case Keys.Right:
                    col++;
                    break;
                case Keys.Left:
                    col--;
                    break;
                case Keys.End:
                    break;
                case Keys.Home:
                    break;
            }

            if (row < _owner.Rows.Fixed)
                row = _owner.Rows.Fixed;

            if (col < _owner.Cols.Fixed)
                col = _owner.Cols.Fixed;

            if (row > (_owner.Rows.Count - 1))
                row = _owner.Rows.Count - 1;

            if (col > (_owner.Cols.Count - 1))
                col = _owner.Cols.Count - 1;

            _owner.Select(row, col);
        }

        /// <summary>
        /// Escape sets _cancel before focus moves to the grid, so OnLeave skips the write-back. For
        /// navigation keys the grid is focused first, which ends the edit through OnLeave at the
        /// stored _row and _col, and only then is the selection moved.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    _cancel = true;
                    _owner.Select();
                    e.Handled = true;
                    break;
                case Keys.Tab:
                case Keys.Enter:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Up:
                case Keys.Down:
                    _owner.Select();
                    e.Handled = true;
                    MoveCursor(e.KeyCode);
                    break;
                case Keys.Right:
                    // Right and Left leave the cell only at the very end or start of the text;
                    // elsewhere PreProcessMessage has already dealt with the caret.
                    if (SelectionStart == Text.Length)
                    {
                        _owner.Select();
                        e.Handled = true;
                        MoveCursor(e.KeyCode);
                    }
                    break;
                case Keys.Left:
                    if (SelectionStart == 0)
                    {
                        _owner.Select();
                        e.Handled = true;
                        MoveCursor(e.KeyCode);
                    }
                    break;
                default:
                    base.OnKeyDown(e);
                    break;
            }
        }


        /// <summary>
        /// Writes the text back to the cell unless the edit is cancelled. When a skelet is set and
        /// Escape did not cancel, the return value of AfterEdit sets _cancel, and its modifiedText
        /// is the value stored.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            string skeletValue = Text;
            if (_skelet != null && !_cancel)
            {
                string modifiedText;
                _cancel = _skelet.AfterEdit(_row, _col, Text, out modifiedText);
                skeletValue = modifiedText;
            }
            if (!_cancel)
                _owner[_row, _col] = skeletValue;
            // Cleared so a later StartEditing shows the cell value unless SetPendingKey is called
            // again before it.
            _pendingKey = (char)0;
            Visible = false;
            _owner.Focus();
        }

        /// <summary>
        /// Treating Tab as an input key delivers it to OnKeyDown instead of moving focus to the
        /// next control, so Tab can move to the next grid column.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            // We want to allow Tab
            if (keyData == Keys.Tab)
                return true;
            else
                return base.IsInputKey(keyData);
        }


        /// <summary>
        /// Tab, Enter and Escape characters are consumed here; their actions are taken in
        /// OnKeyDown.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '\t':
                case '\r':
                case (char)27:
                    e.Handled = true;
                    break;
                default:
                    base.OnKeyPress(e);
                    break;
            }
        }

        // set a key to get passed to the editor in OnGotFocus
        public void SetPendingKey(char chr)
        {
            _pendingKey = chr;
        }

        // call this when the parent grid is resized, scrolled, or
        // anything else that causes the editor to move.
        public void UpdatePosition()
        {
            // position editor over cell
            Rectangle rc = _owner.GetCellRect(_row, _col, false);
            // The visible area is the grid's client area minus the fixed rows and columns.
            // Clipping against it keeps the editor off the headers when the cell is partly
            // scrolled under them, and a cell fully out of view gives an empty rectangle.
            Rectangle rcc = _owner.ClientRectangle;

            rcc.X = _owner.Cols[_owner.Cols.Fixed].Left;
            rcc.Y = _owner.Rows[_owner.Rows.Fixed].Top;
            rcc.Width -= rcc.X;
            rcc.Height -= rcc.Y;

            rc = Rectangle.Intersect(rc, rcc);
            // Shrinks only when something remains, so an empty rectangle never gets a negative
            // size.
            if (rc.Width > 0) rc.Width--;
            if (rc.Height > 0) rc.Height--;
            Bounds = rc;
        }
    }
}
