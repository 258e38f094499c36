/*
 * Builds the Aspose.Cells styles and StyleFlag masks that the Excel export applies to cells, and
 * stores them in fields of the frmExpExcel form. Both style methods read three decimal-place
 * counts: two from the variant's parent, cast to IZakazka, and one from the variant itself. Each
 * count becomes a custom number format for quantities, JOC values or prices. DefiniceStyluGARROLIX
 * also sets Barvit from chBezGrafEf and uses it to switch bold, italic and fills on a second group
 * of styles. One of the two style methods must run before any export code reads these fields. Two
 * small value helpers and a column-number-to-letter map for header formulas complete the file.
 */
using System;
using System.Windows.Forms;
using AspeClient.Tools;
using Excel = Microsoft.Office.Interop.Excel;
using AspeServer.Interface;
using Crownwood.Magic.Menus;
using UtilityLibrary;
using AspeShared;
using Aspose.Cells;
using GemBoxSpreadsheet = GemBox.Spreadsheet;
using CarlosAg.ExcelXmlWriter;
using ICSharpCode.SharpZipLib.Zip;

namespace AspeClient.Rozpocet.in_ex
{
    public partial class frmExpExcel : AspeBaseForm
    {
        /// <summary>
        /// Returns the value only when the object is a boxed decimal. Any other type gives 0, even
        /// a numeric one: a boxed int 5, a double 2.5, a string "3" and null all return 0.
        /// </summary>
        private decimal PrevodDecimal(object cislo)
        {

            if (cislo is decimal)
            {
                return System.Convert.ToDecimal(cislo);
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Returns the trimmed text form of the value, so " Zed " becomes "Zed". A null argument
        /// throws a NullReferenceException from ToString. An empty or all-space value gives an
        /// empty string.
        /// </summary>
        private string RozdelNazev(object Nazev)
        {
            string str = string.Empty;
            str = Nazev.ToString().Trim();
            return str;
        }

        /// <summary>
        /// Rebuilds every style field from scratch on each call, so earlier settings never carry
        /// over. The "1"-suffix styles and styleVymer, styleCelkem, styleCelkemTucne and styleMN
        /// come out the same whatever the checkbox says. The later group without the suffix depends
        /// on Barvit.
        /// </summary>
        private void DefiniceStyluGARROLIX()
        {
            // Barvit is stored in a field before any style is built, because the later styles read
            // it to decide on bold, italic and background fills.
            Barvit = chBezGrafEf.Checked;

            // Fg is a mask for applying styles. When a style is applied through it, only the lock
            // state, number format and top and bottom borders are copied, and the cell keeps its
            // other properties.
            Fg = new StyleFlag();
            Fg.Locked = true;
            Fg.NumberFormat = true;
            Fg.TopBorder = true;
            Fg.BottomBorder = true;

            // All is set after NumberFormat, so NumberFormat adds nothing here. Locked is cleared
            // after All, so a style applied with this mask copies everything except the lock
            // state.
            FgVsechno = new StyleFlag();
            FgVsechno.NumberFormat = true;
            FgVsechno.All = true;
            FgVsechno.Locked = false;

            // Convert.ToInt32 on an object returns 0 for null, which leads to the integer format
            // below. A value that cannot be parsed as a number throws here, and no style gets
            // built. The cast throws if the variant's parent is not an IZakazka.
            ZaokrouhliMnozstvi2 = System.Convert.ToInt32((((IZakazka)varianta.Parent).VratVlastnost("pocet_des_mnoz_pr")));
            int ZaokrouhliCenu2 = System.Convert.ToInt32((((IZakazka)varianta.Parent).VratVlastnost("pocet_des_celk_oc_pr")));
            int ZaokrouhliJOC2 = System.Convert.ToInt32((varianta.VratPoctyDesMistJOC()));

            // Each format starts as the integer pattern and is only replaced for counts 1 to 6. A
            // count of 0, a negative count or 7 and above keeps this pattern.
            string cislo = "### ### ### ##0";
            string JOC = "### ### ### ##0";
            string vCena = "### ### ### ##0";

            // The if statements are independent rather than else-if, but at most one can match a
            // given count. Example: pocet_des_mnoz_pr = 3 leaves cislo as "### ### ### ##0.000",
            // which styleMN later uses.
            if (ZaokrouhliMnozstvi2 == 1)
            {
                cislo = "### ### ### ##0.0";
            }
            if (ZaokrouhliMnozstvi2 == 2)
            {
                cislo = "### ### ### ##0.00";
            }
            if (ZaokrouhliMnozstvi2 == 3)
            {
                cislo = "### ### ### ##0.000";
            }
            if (ZaokrouhliMnozstvi2 == 4)
            {
                cislo = "### ### ### ##0.0000";
            }
            if (ZaokrouhliMnozstvi2 == 5)
            {
                cislo = "### ### ### ##0.00000";
            }
            if (ZaokrouhliMnozstvi2 == 6)
            {
                cislo = "### ### ### ##0.000000";
            }

            // The JOC count comes from the variant itself, not its parent. Only styleJOCOdemknute1
            // uses this format. A count of 2 gives "### ### ### ##0.00".
            if (ZaokrouhliJOC2 == 1)
            {
                JOC = "### ### ### ##0.0";
            }
            if (ZaokrouhliJOC2 == 2)
            {
                JOC = "### ### ### ##0.00";
            }
            if (ZaokrouhliJOC2 == 3)
            {
                JOC = "### ### ### ##0.000";
            }
            if (ZaokrouhliJOC2 == 4)
            {
                JOC = "### ### ### ##0.0000";
            }
            if (ZaokrouhliJOC2 == 5)
            {
                JOC = "### ### ### ##0.00000";
            }
            if (ZaokrouhliJOC2 == 6)
            {
                JOC = "### ### ### ##0.000000";
            }

            // The price format feeds every price-like style below: styleHlavickaTucne1Seda, both
            // gray-back styles, the green-back style, styleCelkem and styleCelkemTucne. Example:
            // pocet_des_celk_oc_pr = 6 gives six decimals in all of them.
            if (ZaokrouhliCenu2 == 1)
            {
                vCena = "### ### ### ##0.0";
            }
            if (ZaokrouhliCenu2 == 2)
            {
                vCena = "### ### ### ##0.00";
            }
            if (ZaokrouhliCenu2 == 3)
            {
                vCena = "### ### ### ##0.000";
            }
            if (ZaokrouhliCenu2 == 4)
            {
                vCena = "### ### ### ##0.0000";
            }
            if (ZaokrouhliCenu2 == 5)
            {
                vCena = "### ### ### ##0.00000";
            }
            if (ZaokrouhliCenu2 == 6)
            {
                vCena = "### ### ### ##0.000000";
            }

            // The "1"-suffix styles have fixed bold, fills and borders that do not depend on
            // Barvit, unlike the styles without the suffix further down.
            styleHlavickaTucne1 = new Aspose.Cells.Style();
            styleHlavickaTucne1.Font.Name = "Arial";
            styleHlavickaTucne1.Font.Size = 11;
            styleHlavickaTucne1.Font.IsBold = true;


            styleHlavickaTucne1Doprava = new Aspose.Cells.Style();
            styleHlavickaTucne1Doprava.Font.Name = "Arial";
            styleHlavickaTucne1Doprava.Font.Size = 11;
            styleHlavickaTucne1Doprava.Font.IsBold = true;
            // A fill colour only appears in the cell when the pattern is Solid, so Pattern is set
            // together with ForegroundColor in every filled style.
            styleHlavickaTucne1Doprava.Pattern = BackgroundType.Solid;
            styleHlavickaTucne1Doprava.ForegroundColor = System.Drawing.Color.LightGray;
            styleHlavickaTucne1Doprava.HorizontalAlignment = TextAlignmentType.Right;

            styleHlavickaTucne1Seda = new Aspose.Cells.Style();
            styleHlavickaTucne1Seda.Font.Name = "Arial";
            styleHlavickaTucne1Seda.Font.Size = 11;
            styleHlavickaTucne1Seda.Font.IsBold = true;
            styleHlavickaTucne1Seda.Pattern = BackgroundType.Solid;
            styleHlavickaTucne1Seda.ForegroundColor = System.Drawing.Color.LightGray;
            // This header style carries the price format, so a number written into it is shown
            // with the price decimals, not as plain text.
            styleHlavickaTucne1Seda.Custom = vCena;

            styleHlavickaTucneCentr1 = new Aspose.Cells.Style();
            styleHlavickaTucneCentr1.Font.Name = "Arial";
            styleHlavickaTucneCentr1.Font.Size = 11;
            styleHlavickaTucneCentr1.Font.IsBold = true;
            styleHlavickaTucneCentr1.HorizontalAlignment = TextAlignmentType.Center;
            styleHlavicka1 = new Aspose.Cells.Style();
            styleHlavicka1.Font.Name = "Arial";
            styleHlavicka1.Font.Size = 11;

            // Wrapping is combined with shrink-to-fit, so long text is kept inside the cell
            // instead of spilling into the next column.
            styleVymer = new Aspose.Cells.Style();
            styleVymer.Font.Name = "Arial";
            styleVymer.Font.Size = 10;
            styleVymer.IsTextWrapped = true; ;
            styleVymer.ShrinkToFit = true;

            styleTextCentr1 = new Aspose.Cells.Style();
            styleTextCentr1.Font.Name = "Arial";
            styleTextCentr1.Font.Size = 11;
            styleTextCentr1.HorizontalAlignment = TextAlignmentType.Center;
            // Bordered styles set all four sides to thin black one by one. A style applied through
            // Fg copies only the top and bottom of these.
            styleTextCentr1.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleTextCentr1.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleTextCentr1.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleTextCentr1.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleTextCentr1.IsTextWrapped = true;

            styleText1 = new Aspose.Cells.Style();
            styleText1.Font.Name = "Arial";
            styleText1.Font.Size = 10;
            styleText1.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleText1.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleText1.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleText1.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleText1.IsTextWrapped = true;

            styleTextTucne1 = new Aspose.Cells.Style();
            styleTextTucne1.Font.Name = "Arial";
            styleTextTucne1.Font.Size = 10;
            styleTextTucne1.Font.IsBold = true;

            styleTextTucneGrayBack1 = new Aspose.Cells.Style();
            styleTextTucneGrayBack1.Font.Name = "Arial";
            styleTextTucneGrayBack1.Font.Size = 10;
            styleTextTucneGrayBack1.Font.IsBold = true;
            styleTextTucneGrayBack1.Custom = vCena;
            styleTextTucneGrayBack1.Pattern = BackgroundType.Solid;
            styleTextTucneGrayBack1.ForegroundColor = System.Drawing.Color.LightGray;

            styleTextItalic1 = new Aspose.Cells.Style();
            styleTextItalic1.Font.Name = "Arial";
            styleTextItalic1.Font.Size = 10;
            styleTextItalic1.Font.IsItalic = true;
            styleTextItalic1.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleTextItalic1.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleTextItalic1.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleTextItalic1.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleTextItalic1.IsTextWrapped = true;

            styleJOCOdemknute1 = new Aspose.Cells.Style();
            styleJOCOdemknute1.Font.Name = "Arial";
            styleJOCOdemknute1.Font.Size = 10;
            // Unlocked cells stay editable after the sheet is protected, so JOC values in these
            // cells can be changed in Excel while locked cells cannot.
            styleJOCOdemknute1.IsLocked = false;
            styleJOCOdemknute1.Custom = JOC;
            styleJOCOdemknute1.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleJOCOdemknute1.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleJOCOdemknute1.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleJOCOdemknute1.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);

            // styleCelkem and styleCelkemTucne end up with the same font, format and borders.
            styleCelkem = new Aspose.Cells.Style();
            styleCelkem.Font.Name = "Arial";
            styleCelkem.Font.Size = 10;
            styleCelkem.Custom = vCena;
            styleCelkem.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleCelkem.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleCelkem.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleCelkem.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);

            styleCelkemTucne = new Aspose.Cells.Style();
            styleCelkemTucne.Font.Name = "Arial";
            styleCelkemTucne.Font.Size = 10;
            styleCelkemTucne.Custom = vCena;
            styleCelkemTucne.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleCelkemTucne.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleCelkemTucne.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleCelkemTucne.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);

            // Quantity cells get the format taken from pocet_des_mnoz_pr. It is the only style
            // that uses cislo.
            styleMN = new Aspose.Cells.Style();
            styleMN.Font.Name = "Arial";
            styleMN.Font.Size = 10;
            styleMN.Custom = cislo;
            styleMN.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleMN.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleMN.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleMN.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
             
            // From here on, each style's emphasis depends on Barvit. When chBezGrafEf is
            // unchecked, these styles keep only font, size, alignment, wrapping and number format.
            styleHlavickaTucne = new Aspose.Cells.Style();
            styleHlavickaTucne.Font.Name = "Arial";
            styleHlavickaTucne.Font.Size = 11;

            if (Barvit)
            {
                styleHlavickaTucne.Font.IsBold = true;
            }
            // Alignment is set outside the Barvit check, so centring applies in both cases.
            styleHlavickaTucneCentr = new Aspose.Cells.Style();
            styleHlavickaTucneCentr.Font.Name = "Arial";
            styleHlavickaTucneCentr.Font.Size = 11;
            if (Barvit)
            {
                styleHlavickaTucneCentr.Font.IsBold = true;
            }
            styleHlavickaTucneCentr.HorizontalAlignment = TextAlignmentType.Center;
            styleHlavicka = new Aspose.Cells.Style();
            styleHlavicka.Font.Name = "Arial";
            styleHlavicka.Font.Size = 10;

            styleTextCentr = new Aspose.Cells.Style();
            styleTextCentr.Font.Name = "Arial";
            styleTextCentr.Font.Size = 10;
            styleTextCentr.HorizontalAlignment = TextAlignmentType.Center;

            styleText = new Aspose.Cells.Style();
            styleText.Font.Name = "Arial";
            styleText.IsTextWrapped = true;
            styleText.Font.Size = 10;
            styleTextTucne = new Aspose.Cells.Style();
            styleTextTucne.Font.Name = "Arial";
            styleTextTucne.Font.Size = 10;
            if (Barvit)
            {
                styleTextTucne.Font.IsBold = true;
            }
            // The price format is set whatever Barvit says. Only the bold and the gray fill depend
            // on the checkbox, so an unchecked run still shows prices with the right decimals.
            styleTextTucneGrayBack = new Aspose.Cells.Style();
            styleTextTucneGrayBack.Font.Name = "Arial";
            styleTextTucneGrayBack.Font.Size = 10;
            styleTextTucneGrayBack.Custom = vCena;
            if (Barvit)
            {
                styleTextTucneGrayBack.Font.IsBold = true;
                styleTextTucneGrayBack.Pattern = BackgroundType.Solid;
                styleTextTucneGrayBack.ForegroundColor = System.Drawing.Color.Gray;
            }

            // This style follows the same pattern as the gray one, with a green fill when Barvit
            // is true.
            styleTextTucneGreenBack = new Aspose.Cells.Style();
            styleTextTucneGreenBack.Font.Name = "Arial";
            styleTextTucneGreenBack.Font.Size = 10;
            styleTextTucneGreenBack.Custom = vCena;

            if (Barvit)
            {
                styleTextTucneGreenBack.Font.IsBold = true;
                styleTextTucneGreenBack.Pattern = BackgroundType.Solid;
                styleTextTucneGreenBack.ForegroundColor = System.Drawing.Color.Green;
            }

            // Wrapping always applies, and italic is added only when Barvit is true.
            styleTextItalic = new Aspose.Cells.Style();
            styleTextItalic.Font.Name = "Arial";
            styleTextItalic.Font.Size = 10;
            styleTextItalic.IsTextWrapped = true;
            if (Barvit)
            {
                styleTextItalic.Font.IsItalic = true;
            }
        }

        /// <summary>
        /// Defines the same Fg, FgVsechno, rounding formats and "1"-suffix styles as
        /// DefiniceStyluGARROLIX, but it does not read chBezGrafEf. Anything that changes one of these
        /// two methods has to be matched in the other.
        /// </summary>
        private void DefiniceStylu()
        {
            Fg = new StyleFlag();
            Fg.Locked = true;
            Fg.NumberFormat = true;
            Fg.TopBorder = true;
            Fg.BottomBorder = true;

            FgVsechno = new StyleFlag();
            FgVsechno.NumberFormat = true;
            FgVsechno.All = true;
            FgVsechno.Locked = false;

            // The format rules are the same as in DefiniceStyluGARROLIX. A count of 1 to 6 adds that
            // many decimals, and any other value gives an integer format.
            ZaokrouhliMnozstvi2 = System.Convert.ToInt32((((IZakazka)varianta.Parent).VratVlastnost("pocet_des_mnoz_pr")));
            // The price and JOC counts are locals and are used only inside this method, while the
            // quantity count goes into the ZaokrouhliMnozstvi2 field.
            int ZaokrouhliCenu2 = System.Convert.ToInt32((((IZakazka)varianta.Parent).VratVlastnost("pocet_des_celk_oc_pr")));
            int ZaokrouhliJOC2 = System.Convert.ToInt32((varianta.VratPoctyDesMistJOC()));

            string cislo = "### ### ### ##0";
            string JOC = "### ### ### ##0";
            string vCena = "### ### ### ##0";

            if (ZaokrouhliMnozstvi2 == 1)
            {
                cislo = "### ### ### ##0.0";
            }
            if (ZaokrouhliMnozstvi2 == 2)
            {
                cislo = "### ### ### ##0.00";
            }
            if (ZaokrouhliMnozstvi2 == 3)
            {
                cislo = "### ### ### ##0.000";
            }
            if (ZaokrouhliMnozstvi2 == 4)
            {
                cislo = "### ### ### ##0.0000";
            }
            if (ZaokrouhliMnozstvi2 == 5)
            {
                cislo = "### ### ### ##0.00000";
            }
            if (ZaokrouhliMnozstvi2 == 6)
            {
                cislo = "### ### ### ##0.000000";
            }

            if (ZaokrouhliJOC2 == 1)
            {
                JOC = "### ### ### ##0.0";
            }
            if (ZaokrouhliJOC2 == 2)
            {
                JOC = "### ### ### ##0.00";
            }
            if (ZaokrouhliJOC2 == 3)
            {
                JOC = "### ### ### ##0.000";
            }
            if (ZaokrouhliJOC2 == 4)
            {
                JOC = "### ### ### ##0.0000";
            }
            if (ZaokrouhliJOC2 == 5)
            {
                JOC = "### ### ### ##0.00000";
            }
            if (ZaokrouhliJOC2 == 6)
            {
                JOC = "### ### ### ##0.000000";
            }

            if (ZaokrouhliCenu2 == 1)
            {
                vCena = "### ### ### ##0.0";
            }
            if (ZaokrouhliCenu2 == 2)
            {
                vCena = "### ### ### ##0.00";
            }
            if (ZaokrouhliCenu2 == 3)
            {
                vCena = "### ### ### ##0.000";
            }
            if (ZaokrouhliCenu2 == 4)
            {
                vCena = "### ### ### ##0.0000";
            }
            if (ZaokrouhliCenu2 == 5)
            {
                vCena = "### ### ### ##0.00000";
            }
            if (ZaokrouhliCenu2 == 6)
            {
                vCena = "### ### ### ##0.000000";
            }

            // The styles from here to the end match the "1"-suffix group and the following styles
            // in DefiniceStyluGARROLIX, property for property. Styles without the suffix that
            // depend on Barvit are not built here.
            styleHlavickaTucne1 = new Aspose.Cells.Style();
            styleHlavickaTucne1.Font.Name = "Arial";
            styleHlavickaTucne1.Font.Size = 11;
            styleHlavickaTucne1.Font.IsBold = true;


            styleHlavickaTucne1Doprava = new Aspose.Cells.Style();
            styleHlavickaTucne1Doprava.Font.Name = "Arial";
            styleHlavickaTucne1Doprava.Font.Size = 11;
            styleHlavickaTucne1Doprava.Font.IsBold = true;
            styleHlavickaTucne1Doprava.Pattern = BackgroundType.Solid;
            styleHlavickaTucne1Doprava.ForegroundColor = System.Drawing.Color.LightGray;
            styleHlavickaTucne1Doprava.HorizontalAlignment = TextAlignmentType.Right;

            styleHlavickaTucne1Seda = new Aspose.Cells.Style();
            styleHlavickaTucne1Seda.Font.Name = "Arial";
            styleHlavickaTucne1Seda.Font.Size = 11;
            styleHlavickaTucne1Seda.Font.IsBold = true;
            styleHlavickaTucne1Seda.Pattern = BackgroundType.Solid;
            styleHlavickaTucne1Seda.ForegroundColor = System.Drawing.Color.LightGray;
            styleHlavickaTucne1Seda.Custom = vCena;

            // Bold and centring are both fixed here, unlike styleHlavickaTucneCentr in the
            // GARROLIX method, where bold depends on Barvit.
            styleHlavickaTucneCentr1 = new Aspose.Cells.Style();
            styleHlavickaTucneCentr1.Font.Name = "Arial";
            styleHlavickaTucneCentr1.Font.Size = 11;
            styleHlavickaTucneCentr1.Font.IsBold = true;
            styleHlavickaTucneCentr1.HorizontalAlignment = TextAlignmentType.Center;
            styleHlavicka1 = new Aspose.Cells.Style();
            styleHlavicka1.Font.Name = "Arial";
            styleHlavicka1.Font.Size = 11;

            styleVymer = new Aspose.Cells.Style();
            styleVymer.Font.Name = "Arial";
            styleVymer.Font.Size = 10;
            styleVymer.IsTextWrapped = true; ;
            styleVymer.ShrinkToFit = true;

            styleTextCentr1 = new Aspose.Cells.Style();
            styleTextCentr1.Font.Name = "Arial";
            styleTextCentr1.Font.Size = 11;
            styleTextCentr1.HorizontalAlignment = TextAlignmentType.Center;
            styleTextCentr1.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleTextCentr1.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleTextCentr1.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleTextCentr1.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleTextCentr1.IsTextWrapped = true;

            styleText1 = new Aspose.Cells.Style();
            styleText1.Font.Name = "Arial";
            styleText1.Font.Size = 10;
            styleText1.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleText1.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleText1.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleText1.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleText1.IsTextWrapped = true;

            styleTextTucne1 = new Aspose.Cells.Style();
            styleTextTucne1.Font.Name = "Arial";
            styleTextTucne1.Font.Size = 10;
            styleTextTucne1.Font.IsBold = true;

            styleTextTucneGrayBack1 = new Aspose.Cells.Style();
            styleTextTucneGrayBack1.Font.Name = "Arial";
            styleTextTucneGrayBack1.Font.Size = 10;
            styleTextTucneGrayBack1.Font.IsBold = true;
            styleTextTucneGrayBack1.Custom = vCena;
            styleTextTucneGrayBack1.Pattern = BackgroundType.Solid;
            styleTextTucneGrayBack1.ForegroundColor = System.Drawing.Color.LightGray;

            styleTextItalic1 = new Aspose.Cells.Style();
            styleTextItalic1.Font.Name = "Arial";
            styleTextItalic1.Font.Size = 10;
            styleTextItalic1.Font.IsItalic = true;
            styleTextItalic1.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleTextItalic1.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleTextItalic1.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleTextItalic1.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleTextItalic1.IsTextWrapped = true;

            // As in the GARROLIX method, this is the style left unlocked, and it carries the JOC
            // format.
            styleJOCOdemknute1 = new Aspose.Cells.Style();
            styleJOCOdemknute1.Font.Name = "Arial";
            styleJOCOdemknute1.Font.Size = 10;
            styleJOCOdemknute1.IsLocked = false;
            styleJOCOdemknute1.Custom = JOC;
            styleJOCOdemknute1.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleJOCOdemknute1.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleJOCOdemknute1.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleJOCOdemknute1.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);

            styleCelkem = new Aspose.Cells.Style();
            styleCelkem.Font.Name = "Arial";
            styleCelkem.Font.Size = 10;
            styleCelkem.Custom = vCena;
            styleCelkem.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleCelkem.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleCelkem.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleCelkem.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);

            // The two total styles share the price format and all four thin borders.
            styleCelkemTucne = new Aspose.Cells.Style();
            styleCelkemTucne.Font.Name = "Arial";
            styleCelkemTucne.Font.Size = 10;
            styleCelkemTucne.Custom = vCena;
            styleCelkemTucne.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleCelkemTucne.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleCelkemTucne.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleCelkemTucne.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);

            styleMN = new Aspose.Cells.Style();
            styleMN.Font.Name = "Arial";
            styleMN.Font.Size = 10;
            styleMN.Custom = cislo;
            styleMN.SetBorder(BorderType.TopBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleMN.SetBorder(BorderType.RightBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleMN.SetBorder(BorderType.LeftBorder, CellBorderType.Thin, System.Drawing.Color.Black);
            styleMN.SetBorder(BorderType.BottomBorder, CellBorderType.Thin, System.Drawing.Color.Black);
        }

        /// <summary>
        /// Fills HTPismenka with column numbers mapped to column letters. Which layout is used
        /// depends on posunBunku.
        /// </summary>
        private void VytvorPismenkaHlavicky(bool posunBunku)
        {
            // The map is cleared first, so a second call starts empty rather than adding onto the
            // previous layout.
            HTPismenka.Clear();
            if (posunBunku)
            {
                // With posunBunku true, keys 1 to 10 map to A to J and 12 to 17 map to O, P, J, K,
                // L, M. Key 11 gets no entry.
                HTPismenka.Add(1, "A");
                HTPismenka.Add(2, "B");
                HTPismenka.Add(3, "C");
                HTPismenka.Add(4, "D");
                HTPismenka.Add(5, "E");
                HTPismenka.Add(6, "F");
                HTPismenka.Add(7, "G");
                HTPismenka.Add(8, "H");
                HTPismenka.Add(9, "I");
                HTPismenka.Add(10, "J");
                HTPismenka.Add(12, "O");
                HTPismenka.Add(13, "P");
                HTPismenka.Add(14, "J");
                HTPismenka.Add(15, "K");
                HTPismenka.Add(16, "L");
                HTPismenka.Add(17, "M");
            }
            else
            {
                // With posunBunku false, key 2 gets no entry. Keys 3 to 10 map to B to I, 11 and
                // 14 also map to I, 12 and 13 to O and P, and 15 to 17 to J, K and L.
                HTPismenka.Add(1, "A");
                HTPismenka.Add(3, "B");
                HTPismenka.Add(4, "C");
                HTPismenka.Add(5, "D");
                HTPismenka.Add(6, "E");
                HTPismenka.Add(7, "F");
                HTPismenka.Add(8, "G");
                HTPismenka.Add(9, "H");
                HTPismenka.Add(10, "I");
                HTPismenka.Add(11, "I");
                HTPismenka.Add(12, "O");
                HTPismenka.Add(13, "P");
                HTPismenka.Add(14, "I");
                HTPismenka.Add(15, "J");
                HTPismenka.Add(16, "K");
                HTPismenka.Add(17, "L");
            }
        }
    }
}
