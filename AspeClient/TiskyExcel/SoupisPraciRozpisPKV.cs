/*
 * Builds the T_034 workbook in the constructor. It climbs from the given element to its variant,
 * loads the work-list tables, stops with a message when required tables or item rows are missing,
 * and asks for the target file. Only then does it load the breakdown rows, license Aspose and
 * create the workbook. The fields workbook, worksheet and the row cursor radek are shared by
 * ZapisRadek, ZobrazExcel and ZapisRozpis. The styles must be created by VytvorStyly before any
 * row is written. The file is saved in the format picked in the dialog and then opened.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using AspeServer.Interface;
using AspeClient.Tools;
using Aspose.Cells;

namespace AspeClient.TiskyExcel
{
    /// <summary>
    /// Soupis prací s rozpisem PKV (sestava T_034) do Excelu (Aspose). Vše proběhne v konstruktoru,
    /// jako u SoupisPraciRenvevoSR (T_035): data soupisu prací rozpočtu (objekty, rozpočty, stavební
    /// díly, položky) z VratDatasetProTiskSoupPraciDorrivo, pod každou položkou řádky jejího rozpadu
    /// na položky kalkulace (r_polozky_kalk) s typem PKV (c_kv_typy). Množství řádku rozpadu je
    /// množství na jednotku položky krát množství položky, cena je jednotková cena krát množství.
    /// Sešit se uloží do zvoleného souboru a otevře. Okno samo se nezobrazuje.
    /// </summary>
    public class SoupisPraciRozpisPKV : Form
    {
        /// <summary>Položky rozpočtu (typ uzlu stromu rozpočtu).</summary>
        private const int TypUzluPolozka = (int)AspeSdilene.Enums.TYP_UZLU.Polozka_rozpoctu;

        private Workbook workbook;
        private Worksheet worksheet;
        /// <summary>
        /// Next row to write. ZapisRadek advances it by one, and ZobrazExcel also moves it directly
        /// for the title and the gaps.
        /// </summary>
        private int radek;

        /// <summary>
        /// All styles stay null until VytvorStyly runs, and ZapisRadek applies them without
        /// checking.
        /// </summary>
        private Style Styl_nadpis;
        private Style Styl_hlavicka;
        private Style Styl_objekt;
        private Style Styl_sd;
        private Style Styl_polozka_text;
        private Style Styl_polozka_cislo;
        private Style Styl_rozpis_text;
        private Style Styl_rozpis_cislo;
        private Style Styl_soucet;

        public SoupisPraciRozpisPKV(IPrvek prvek)
        {
            IPrvek myPrvek = prvek;
            // Walks up Parent until an IVarianta is found, so prvek itself may already be the
            // variant.
            while (!(myPrvek is IVarianta))
                myPrvek = myPrvek.Parent;
            IVarianta varianta = (IVarianta)myPrvek;

            Cursor.Current = Cursors.WaitCursor;
            DataSet ds = varianta.VratDatasetProTiskSoupPraciDorrivo(prvek, false);
            Cursor.Current = Cursors.Default;

            // The report needs all four tables and at least one item. Zakazka is optional and only
            // changes the title.
            if (ds == null || !ds.Tables.Contains("Polozky") || !ds.Tables.Contains("StavebniDily")
                || !ds.Tables.Contains("KryciListy") || !ds.Tables.Contains("Objekty")
                || ds.Tables["Polozky"].Rows.Count == 0)
            {
                MessageBox.Show(StringResource.GetString("strNejsouDataProSestavu"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            frmTiskyExcel_ASPOSE frm = new frmTiskyExcel_ASPOSE();
            frm.NastavFiltrExcel10();
            // An empty path is treated like cancelling, and nothing is created or saved.
            if (frm.ShowDialog() != DialogResult.OK || frm.Path == string.Empty)
                return;

            Cursor.Current = Cursors.WaitCursor;
            // May return null. The sheet is then written without breakdown rows.
            DataTable dtRozpis = VratRozpisPKV(varianta, prvek);

            new ExportExcel().Nastav_licenci_ASPOSE();
            workbook = new Workbook();
            worksheet = workbook.Worksheets[0];
            worksheet.Name = "Soupis prací s rozpisem PKV";
            // Must run before ZobrazExcel, because every written cell takes one of these styles.
            VytvorStyly();
            ZobrazExcel(ds, dtRozpis);
            Cursor.Current = Cursors.Default;

            try
            {
                // po NastavFiltrExcel10: 1 = xlsx, 2 = xls, 3 = ods
                switch (frm.FilterIndex)
                {
                    case 2:
                        workbook.Save(frm.Path, new XlsSaveOptions(SaveFormat.Excel97To2003));
                        break;
                    case 3:
                        workbook.Save(frm.Path, SaveFormat.ODS);
                        break;
                    default:
                        workbook.Save(frm.Path, new XlsSaveOptions(SaveFormat.Excel2007Xlsx));
                        break;
                }
            }
            catch
            {
                // Any exception from saving ends here, and the file is not opened.
                MessageBox.Show(StringResource.GetString("strUlozeniSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                // Opens the saved file with the application associated with its extension.
                Process.Start(frm.Path);
            }
            catch
            {
                MessageBox.Show(StringResource.GetString("strOtevreniExcelSelhalo"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Řádky rozpadu (r_polozky_kalk) všech položek pod prvkem, s MJ a typem PKV. Kódy jsou celá
        /// čísla ze stromu, do dotazu se vkládají jako čísla (jako u ostatních exportů soupisu).
        /// </summary>
        private DataTable VratRozpisPKV(IVarianta varianta, IPrvek prvek)
        {
            // The cast requires prvek to be an IEtapa; another element type throws here.
            int kodRStrom = ((IEtapa)prvek).KodRStrom;
            // Selects breakdown rows whose item is among the descendants of this tree node with
            // the item node type, sorted by item and then by kod. ZapisRozpis relies on kod order
            // for siblings.
            string sql = string.Format(
                "select rpk.kod, rpk.k_polozka, rpk.k_predch, rpk.znacka, rpk.nazev, rpk.mnozstvi, rpk.jc, rpk.k_typ_pkv, "
                + "cm.znacka as mj, ckt.znacka as znacka_pkv, ckt.nazev as nazev_pkv "
                + "from r_polozky_kalk rpk "
                + "left join c_mj cm on (cm.kod = rpk.k_mj) "
                + "left join c_kv_typy ckt on (ckt.kod = rpk.k_typ_pkv) "
                + "where rpk.k_polozka = any (select k_vety from uf_nasledniky({0},{1})) "
                + "order by rpk.k_polozka, rpk.kod",
                kodRStrom, TypUzluPolozka);
            DataSet ds = varianta.ProvedPrikazVracejiciData(sql);
            // No table means no breakdown section, not an error.
            if (ds == null || ds.Tables.Count == 0)
                return null;
            return ds.Tables[0];
        }

        /// <summary>
        /// Every style gets Arial, black text, a solid fill and thin borders on all sides without
        /// diagonals. A number format is set only when one is passed.
        /// </summary>
        private Style NovyStyl(bool tucne, bool kurziva, double velikost, Color pozadi, TextAlignmentType zarovnani, string format)
        {
            Style styl = new Style();
            styl.Font.Name = "Arial";
            styl.Font.Size = velikost;
            styl.Font.IsBold = tucne;
            styl.Font.IsItalic = kurziva;
            styl.Font.Color = Color.Black;
            styl.Pattern = BackgroundType.Solid;
            styl.ForegroundColor = pozadi;
            styl.HorizontalAlignment = zarovnani;
            styl.Borders.SetStyle(CellBorderType.Thin);
            styl.Borders.DiagonalStyle = CellBorderType.None;
            if (format != null)
                styl.Custom = format;
            return styl;
        }

        private void VytvorStyly()
        {
            // Prices use two decimals and breakdown quantities use three, with spaces as thousands
            // groups.
            string xcislo = "### ### ### ##0.00";
            string xmnozstvi = "### ### ### ##0.000";
            Styl_nadpis = NovyStyl(true, false, 12, Color.White, TextAlignmentType.Left, null);
            // The title is the only style without borders.
            Styl_nadpis.Borders.SetStyle(CellBorderType.None);
            Styl_hlavicka = NovyStyl(true, false, 8, Color.LightGray, TextAlignmentType.Center, null);
            Styl_hlavicka.IsTextWrapped = true;
            Styl_objekt = NovyStyl(true, false, 10, Color.FromArgb(205, 205, 205), TextAlignmentType.Left, null);
            Styl_sd = NovyStyl(true, false, 8, Color.FromArgb(204, 255, 204), TextAlignmentType.Left, null);
            Styl_polozka_text = NovyStyl(false, false, 8, Color.White, TextAlignmentType.Left, null);
            Styl_polozka_cislo = NovyStyl(false, false, 8, Color.White, TextAlignmentType.Right, xcislo);
            Styl_rozpis_text = NovyStyl(false, true, 7, Color.FromArgb(242, 242, 242), TextAlignmentType.Left, null);
            Styl_rozpis_cislo = NovyStyl(false, true, 7, Color.FromArgb(242, 242, 242), TextAlignmentType.Right, xmnozstvi);
            Styl_soucet = NovyStyl(true, false, 8, Color.FromArgb(153, 204, 255), TextAlignmentType.Right, xcislo);
        }

        private static decimal NaDecimal(object o)
        {
            // Null and DBNull both count as 0, so missing quantities or prices give a price of 0
            // instead of an exception.
            if (o == null || o == DBNull.Value)
                return 0;
            return Convert.ToDecimal(o);
        }

        private static string NaText(object o)
        {
            if (o == null || o == DBNull.Value)
                return "";
            return o.ToString().Trim();
        }

        /// <summary>Zapíše hodnoty do řádku od sloupce A (sloupce A..I) a dá jim styly.</summary>
        private void ZapisRadek(object[] hodnoty, Style text, Style cislo)
        {
            // Always writes nine columns. Missing trailing values give empty cells that still get
            // the text style, and values past the ninth are ignored.
            for (int sloupec = 0; sloupec < 9; sloupec++)
            {
                Cell bunka = worksheet.Cells[radek, sloupec];
                object hodnota = sloupec < hodnoty.Length ? hodnoty[sloupec] : null;
                // Only decimals are stored as numbers with the number style. Strings and other
                // types are written as text.
                if (hodnota is decimal)
                {
                    bunka.PutValue((decimal)hodnota);
                    bunka.SetStyle(cislo);
                }
                else
                {
                    if (hodnota != null)
                        bunka.PutValue(hodnota.ToString());
                    bunka.SetStyle(text);
                }
            }
            radek++;
        }

        private void ZobrazExcel(DataSet ds, DataTable dtRozpis)
        {
            // Row 0 holds the title and row 1 stays empty. The header is written at row 2, which
            // leaves radek at 3.
            radek = 0;
            if (ds.Tables.Contains("Zakazka") && ds.Tables["Zakazka"].Rows.Count > 0)
            {
                DataRow drZak = ds.Tables["Zakazka"].Rows[0];
                worksheet.Cells[radek, 0].PutValue("SOUPIS PRACÍ S ROZPISEM PKV - " + NaText(drZak["znacka"]) + " - " + NaText(drZak["nazev"]));
            }
            else
                worksheet.Cells[radek, 0].PutValue("SOUPIS PRACÍ S ROZPISEM PKV");
            worksheet.Cells[radek, 0].SetStyle(Styl_nadpis);
            radek += 2;

            ZapisRadek(new object[] { "Poř.č.", "Značka", "Var.", "Název", "MJ", "Množství", "Jedn. cena", "Cena celkem", "Typ PKV" },
                Styl_hlavicka, Styl_hlavicka);
            // Here this is 3, so the freeze below keeps rows 0 to 2 visible while scrolling.
            int radekHlavicky = radek;

            decimal celkem = 0;
            foreach (DataRow drObj in ds.Tables["Objekty"].Rows)
            {
                ZapisRadek(new object[] { "Objekt", NaText(drObj["znacka"]), null, NaText(drObj["nazev"]) }, Styl_objekt, Styl_objekt);
                decimal zaObjekt = 0;

                // Nests objects, budgets, building parts and items through their parent keys. A
                // level without children writes only its heading and a zero total.
                foreach (DataRow drRozp in ds.Tables["KryciListy"].Select("k_etapa = " + drObj["kod"]))
                {
                    ZapisRadek(new object[] { "Rozpočet", NaText(drRozp["znacka"]), null, NaText(drRozp["nazev"]) }, Styl_sd, Styl_sd);
                    decimal zaRozpocet = 0;

                    foreach (DataRow drSD in ds.Tables["StavebniDily"].Select("k_rozpocet = " + drRozp["kod"]))
                    {
                        ZapisRadek(new object[] { "SD", NaText(drSD["znacka"]), null, NaText(drSD["nazev"]) }, Styl_sd, Styl_sd);
                        decimal zaSD = 0;

                        // Items within a building part are listed by por_cislo.
                        foreach (DataRow drPol in ds.Tables["Polozky"].Select("k_stav_dil = " + drSD["kod"], "por_cislo"))
                        {
                            decimal mnozstvi = NaDecimal(drPol["mnozstvi"]);
                            decimal jc = NaDecimal(drPol["joc"]);
                            // For example, a quantity of 2.5 at a unit price of 100 gives a price
                            // of 250. Only this item price goes into zaSD, and the breakdown rows
                            // below it are not summed.
                            decimal cena = mnozstvi * jc;
                            zaSD += cena;
                            ZapisRadek(new object[] { NaText(drPol["por_cislo"]), NaText(drPol["znacka"]), NaText(drPol["varianta"]),
                                NaText(drPol["nazev"]), NaText(drPol["mj"]), mnozstvi, jc, cena }, Styl_polozka_text, Styl_polozka_cislo);

                            if (dtRozpis != null)
                                ZapisRozpis(dtRozpis, drPol["kod"], DBNull.Value, 1, mnozstvi);
                        }

                        // Subtotal row: text columns use the part style and the total uses the sum
                        // style.
                        ZapisRadek(new object[] { null, NaText(drSD["znacka"]), null, NaText(drSD["nazev"]) + " - CELKEM", null, null, null, zaSD },
                            Styl_sd, Styl_soucet);
                        zaRozpocet += zaSD;
                    }

                    ZapisRadek(new object[] { null, NaText(drRozp["znacka"]), null, "Celkem za rozpočet - " + NaText(drRozp["nazev"]), null, null, null, zaRozpocet },
                        Styl_sd, Styl_soucet);
                    zaObjekt += zaRozpocet;
                }

                ZapisRadek(new object[] { null, NaText(drObj["znacka"]), null, "CELKEM ZA OBJEKT - " + NaText(drObj["nazev"]), null, null, null, zaObjekt },
                    Styl_objekt, Styl_soucet);
                celkem += zaObjekt;
                // Leaves one empty row after each object block.
                radek++;
            }

            ZapisRadek(new object[] { null, null, null, "CELKEM", null, null, null, celkem }, Styl_objekt, Styl_soucet);

            worksheet.Cells.SetColumnWidth(0, 6);
            worksheet.Cells.SetColumnWidth(1, 16);
            worksheet.Cells.SetColumnWidth(2, 5);
            worksheet.Cells.SetColumnWidth(3, 50);
            worksheet.Cells.SetColumnWidth(4, 6);
            worksheet.Cells.SetColumnWidth(5, 14);
            worksheet.Cells.SetColumnWidth(6, 14);
            worksheet.Cells.SetColumnWidth(7, 16);
            worksheet.Cells.SetColumnWidth(8, 10);
            worksheet.FreezePanes(radekHlavicky, 0, radekHlavicky, 0);

            worksheet.PageSetup.Orientation = PageOrientationType.Landscape;
            // One page wide and as many pages tall as needed.
            worksheet.PageSetup.FitToPagesTall = 0;
            worksheet.PageSetup.FitToPagesWide = 1;
            worksheet.PageSetup.SetHeader(0, "Soupis prací s rozpisem PKV");
            // The &D, &T, &P and &N codes are the Excel header and footer fields for date, time,
            // page number and page count.
            worksheet.PageSetup.SetHeader(2, "&D, &T");
            worksheet.PageSetup.SetFooter(2, "Strana &P / &N");
        }

        /// <summary>
        /// Zapíše pod položku řádky jejího rozpadu se společným předchůdcem (DBNull = kořeny) a za
        /// každým jeho podřízené, odsazené podle úrovně.
        /// </summary>
        private void ZapisRozpis(DataTable dtRozpis, object kodPolozky, object kodPredchudce, int uroven, decimal mnozstviPolozky)
        {
            // Root rows are those whose k_predch is null or 0. Any other level filters on the
            // exact predecessor kod.
            string filtr = "k_polozka = " + kodPolozky + (kodPredchudce == DBNull.Value
                ? " and isnull(k_predch,0) = 0"
                : " and k_predch = " + kodPredchudce);
            foreach (DataRow dr in dtRozpis.Select(filtr, "kod"))
            {
                // Quantity per unit times the item quantity. For example, 0.5 per unit under an
                // item of 4 gives 2, and the price is 2 times jc.
                decimal mnozstvi = NaDecimal(dr["mnozstvi"]) * mnozstviPolozky;
                decimal jc = NaDecimal(dr["jc"]);
                // Indents the code and name by two spaces per level, so level 1 gets 2 spaces and
                // level 2 gets 4.
                ZapisRadek(new object[] { null, new string(' ', 2 * uroven) + NaText(dr["znacka"]), null,
                    new string(' ', 2 * uroven) + NaText(dr["nazev"]), NaText(dr["mj"]), mnozstvi, jc, mnozstvi * jc, NaText(dr["znacka_pkv"]) },
                    Styl_rozpis_text, Styl_rozpis_cislo);
                // Depth-first recursion writes each row's children directly beneath it before its
                // next sibling.
                ZapisRozpis(dtRozpis, kodPolozky, dr["kod"], uroven + 1, mnozstviPolozky);
            }
        }
    }
}
