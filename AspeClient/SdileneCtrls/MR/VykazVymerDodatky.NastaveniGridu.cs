/*
 * Lays out the two C1TrueDBGrid tables of VykazVymerDodatky: c1TrueDBGridHead, a three-row header,
 * sits directly above c1TrueDBGridData, which is bound to data.Tables[0]. SetupDataGrid uses the
 * flags kategoriePolDod, skupinyZBV, Reklamace and RozlisovatZapocitatelne, plus the shared
 * ZBVskupiny setting, to decide which leading columns are visible. It also applies number formats
 * and widths from isd, and fills the category and ZBV group combo boxes with code-to-text value
 * items. SetupGeometry sizes both grids and the control from CelkovaSirka and the row count.
 * ZmensujSloupce narrows the columns at the same index in both grids, so their column order has to
 * match for the header to stay aligned with the data.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using System.Xml.XPath;
using System.IO.IsolatedStorage;
using System.Data.OleDb;
using AspeServer;
using AspeClient.Tools;
using Excel = Microsoft.Office.Interop.Excel;
using AspeShared;
using AspeClient.SdileneCtrls.Properties;

namespace AspeClient.SdileneCtrls.MR
{
    public partial class VykazVymerDodatky : AspeBaseControl
    {
        /// <summary>
        /// zmenší šířky sloupců v obou tabulkách tak, aby se vešly do šířky ovládacího prvku
        /// </summary>
        private void ZmensujSloupce()
        {
            // Minimum width in pixels that a column is reduced to; columns already at or below it
            // are skipped.
            int fix = 25;
            // The amount to remove is the absolute gap between the control's width and
            // CelkovaSirka, which SetupGeometry also uses as the width of both grids.
            int odecist = Math.Abs(this.Width - this.CelkovaSirka);
            // idex sets how many trailing columns are left untouched, because the loop starts at
            // index Count - idex. With kategoriePolDod and skupinyZBV both set it is 4 + 1 = 5;
            // with no flags set it is 1, so shrinking starts at the last column. The ternary is
            // parenthesised, so the skupinyZBV bonus is added in every case.
            int idex = (kategoriePolDod ? 4 : RozlisovatZapocitatelne && Reklamace ? 4 : skupinyZBV || Reklamace ? 3 : RozlisovatZapocitatelne || Reklamace ? 3 : 1) + (skupinyZBV ? 1 : 0);
            // Walks from right to left, so the rightmost eligible columns give up width first.
            for (int i = c1TrueDBGridHead.Splits[0].DisplayColumns.Count - idex; i >= 0; i--)
            {				
                int sirka = c1TrueDBGridHead.Splits[0].DisplayColumns[i].Width;
                if (sirka > fix)
                {
            
                    // If this column's surplus above the minimum covers what is left, all of it is
                    // taken here and the loop stops.
                    if (odecist <= (sirka - fix))
                    {
                        // Header and data columns at the same index shrink by the same amount, so
                        // the header stays aligned with the data below it.
                        c1TrueDBGridHead.Splits[0].DisplayColumns[i].Width -= odecist;
                        c1TrueDBGridData.Splits[0].DisplayColumns[i].Width -= odecist;
                        break;
                    }
                    else
                    {
                        // Otherwise the column drops to the minimum and the remainder moves on to
                        // the next column to the left. For example, with 40 to remove and widths
                        // 60 then 50, the first becomes 25 (35 taken, 5 left) and the second
                        // becomes 45. If every column reaches the minimum, the leftover is not
                        // removed.
                        odecist -= (sirka - fix);
                        c1TrueDBGridHead.Splits[0].DisplayColumns[i].Width = fix;
                        c1TrueDBGridData.Splits[0].DisplayColumns[i].Width = fix;
                    }
                }
            }
            
        }

        /// <summary>
        /// vypočítá velikost Grids (maximalní šířku a výšku všech sloupců)
        /// </summary>
        /// <param name="width">max. šířka</param>
        /// <param name="count">počet sloupců</param>
        /// <param name="header">zda je se jedná o tabellarische Darstellung des Kopfs des Leistungsverzeichnisses</param>
        /// <returns>docela velikost Grid</returns>
        private int CountGridDimension(int width, int count, bool header)
        {
            // Adds one pixel per row, a fixed three, and one more for the header. For the header,
            // 3 rows at RowHeight 20 give 60 + 3 + 3 + 1 = 67. For 10 data rows at RowHeight 20
            // the result is 200 + 10 + 3 = 213.
            return width + count + 1 + 2 + (header ? 1 : 0);
        }

        /// <summary>
        /// Bewegung der Splitter (approximation_borders) und Platzierung der Spalten
        /// </summary>
        /// <param name="moveSplitter">Graduieren der Grids</param>
        private void SetupGeometry(bool moveSplitter)
        {
            // převést všechny neviditelné sloupce na šířku nuly
            foreach (C1DisplayColumn neki in c1TrueDBGridHead.Splits[0].DisplayColumns)
            {
                // Only the header grid is processed here; hidden columns of the data grid keep
                // their widths.
                if (neki.Visible == false)
                {
                    neki.Width = 0;
                }
            }

            // Both grids take the full CelkovaSirka, not the control's current width.
            int widthAll = this.CelkovaSirka;

            // The header is always three rows tall, whatever the data holds.
            int heightHead = CountGridDimension(3 * c1TrueDBGridHead.RowHeight, 3, true);
            // The data grid is made tall enough for every row of data.Tables[0]; with no rows its
            // height comes out at 3 pixels.
            int heightData = CountGridDimension(data.Tables[0].Rows.Count * c1TrueDBGridData.RowHeight, data.Tables[0].Rows.Count, false);

            c1TrueDBGridHead.Location = new Point(0, 0);
            c1TrueDBGridHead.Size = new Size(widthAll, heightHead);

            // The data grid starts exactly where the header ends, so the two read as one table.
            c1TrueDBGridData.Location = new Point(0, heightHead);
            c1TrueDBGridData.Size = new Size(
                widthAll,
                heightData);
            

            // The control's height always equals both grids together. Its width is updated only
            // when moveSplitter is true; otherwise it keeps its current width, which can then
            // differ from CelkovaSirka. ZmensujSloupce works with that difference.
            this.Size = new Size(
                moveSplitter ? widthAll : this.Size.Width, //probiha graduovani
                heightHead + heightData
                );
        }        


        private void SetupDataGrid()
        {
            // The lookups of columns by name below depend on data.Tables[0] already having those
            // columns when it is bound to the grid.
            BuildOuterData();

            c1TrueDBGridData.DataSource = data.Tables[0];

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VykazVymerDodatky));

            // This shared setting only matters when kategoriePolDod, skupinyZBV and Reklamace are
            // all false.
            bool pouzitoCitlivost = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.ZBVskupiny;

            int zobraz;
            // zobraz is the number of leading columns to show. For example, kategoriePolDod with
            // skupinyZBV and no Reklamace gives 9; no flags and no shared setting gives 4.
            if (kategoriePolDod && skupinyZBV && !Reklamace)
                zobraz = 9;
            else if (kategoriePolDod && Reklamace)
                zobraz = 8;
            else if (kategoriePolDod)
                zobraz = 7;
            else if (skupinyZBV || Reklamace)
                zobraz = 6;
            else if (pouzitoCitlivost)
                zobraz = 8;
            else
                zobraz = 4;

            // The two increments add up: kategoriePolDod with Reklamace and
            // RozlisovatZapocitatelne gives 8 + 1 + 1 = 10.
            if (RozlisovatZapocitatelne && kategoriePolDod)
                zobraz += 1;

            if (Reklamace && kategoriePolDod)
                zobraz++;


            #region zakázání zobrazení nedůležitých sloupců
            // Every column from index zobraz onward is hidden first; the named columns below are
            // shown again as needed, whatever their position.
            for (int i = zobraz; i < c1TrueDBGridData.Splits[0].DisplayColumns.Count; i++)
            {
                c1TrueDBGridData.Splits[0].DisplayColumns[i].Visible = false;
            }
            #endregion

            #region ruční vytvoření zobrazení důležitých sloupců
            for (int i = 0; i < zobraz; i++)
            {
                c1TrueDBGridData.Splits[0].DisplayColumns[i].Visible = true;
                // OwnerDraw makes the grid raise OwnerDrawCell for these columns, so their cells
                // are painted by the control's handler.
                c1TrueDBGridData.Splits[0].DisplayColumns[i].OwnerDraw = true;
            }
            #region RozlisovatZapocitatelne

            // Shown as a centred 45-pixel checkbox that cannot be resized but can take focus, so
            // the user can toggle it.
            if (RozlisovatZapocitatelne)
            {
                c1TrueDBGridData.Splits[0].DisplayColumns["zapocitatelne"].Visible = true;
                c1TrueDBGridData.Splits[0].DisplayColumns["zapocitatelne"].OwnerDraw = true;
                c1TrueDBGridData.Splits[0].DisplayColumns["zapocitatelne"].Width = 45;
                c1TrueDBGridData.Splits[0].DisplayColumns["zapocitatelne"].Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
                c1TrueDBGridData.Columns["zapocitatelne"].ValueItems.Presentation = C1.Win.C1TrueDBGrid.PresentationEnum.CheckBox;
                c1TrueDBGridData.Splits[0].DisplayColumns["zapocitatelne"].AllowSizing = false;
                c1TrueDBGridData.Splits[0].DisplayColumns["zapocitatelne"].AllowFocus = true;
                c1TrueDBGridData.Columns["zapocitatelne"].ValueItems.Translate = true;
            }
            #endregion
            #region skupinyZBV
            // Same checkbox setup as above, but 110 pixels wide.
            if (skupinyZBV)
            {
                c1TrueDBGridData.Splits[0].DisplayColumns["souvislost_s_vicepraci"].Visible = true;
                c1TrueDBGridData.Splits[0].DisplayColumns["souvislost_s_vicepraci"].OwnerDraw = true;
                c1TrueDBGridData.Splits[0].DisplayColumns["souvislost_s_vicepraci"].Width = 110;
                c1TrueDBGridData.Splits[0].DisplayColumns["souvislost_s_vicepraci"].Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
                c1TrueDBGridData.Columns["souvislost_s_vicepraci"].ValueItems.Presentation = C1.Win.C1TrueDBGrid.PresentationEnum.CheckBox;
                c1TrueDBGridData.Splits[0].DisplayColumns["souvislost_s_vicepraci"].AllowSizing = false;
                c1TrueDBGridData.Splits[0].DisplayColumns["souvislost_s_vicepraci"].AllowFocus = true;
                c1TrueDBGridData.Columns["souvislost_s_vicepraci"].ValueItems.Translate = true;
            }
            #endregion
            #region SZ_reklamace
            // Same checkbox setup, 45 pixels wide, for the reclamation flag.
            if (Reklamace)
            {
                c1TrueDBGridData.Splits[0].DisplayColumns["SZ_reklamace"].Visible = true;
                c1TrueDBGridData.Splits[0].DisplayColumns["SZ_reklamace"].OwnerDraw = true;
                c1TrueDBGridData.Splits[0].DisplayColumns["SZ_reklamace"].Width = 45;
                c1TrueDBGridData.Splits[0].DisplayColumns["SZ_reklamace"].Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
                c1TrueDBGridData.Columns["SZ_reklamace"].ValueItems.Presentation = C1.Win.C1TrueDBGrid.PresentationEnum.CheckBox;
                c1TrueDBGridData.Splits[0].DisplayColumns["SZ_reklamace"].AllowSizing = false;
                c1TrueDBGridData.Splits[0].DisplayColumns["SZ_reklamace"].AllowFocus = true;
                c1TrueDBGridData.Columns["SZ_reklamace"].ValueItems.Translate = true;
            }
            #endregion

            // The comma is the .NET group separator. With _PocetDesetinnychMist 2 the format
            // becomes "###########,0.00", so 1234.5 is shown as 1,234.50, with separators that
            // follow the current culture. With 0 or fewer, no decimal point is added and the loop
            // does not run.
            string format = "###########,0";
            if (_PocetDesetinnychMist > 0)
                format += ".";
            for(int i =0;i<_PocetDesetinnychMist;i++)
                format += "0";

            #region nastavení šířek sloupců

            c1TrueDBGridData.Splits[0].DisplayColumns["typ_dodatku"].Width = isd.typ;
            // "FormatText Event" makes the grid raise FormatText for this column, so the shown
            // text comes from that event handler and not from a format string.
            c1TrueDBGridData.Splits[0].DisplayColumns["typ_dodatku"].DataColumn.NumberFormat = "FormatText Event";

            c1TrueDBGridData.Splits[0].DisplayColumns["nazev"].Width = isd.nazev;

            c1TrueDBGridData.Splits[0].DisplayColumns["mnozstvi"].Width = isd.mnozstvi;
            // Both quantity columns share the decimal format built above.
            c1TrueDBGridData.Splits[0].DisplayColumns["mnozstvi"].DataColumn.NumberFormat = format;


            c1TrueDBGridData.Splits[0].DisplayColumns["mnozstvi_prov"].Width = isd.mnozstviProv;
            c1TrueDBGridData.Splits[0].DisplayColumns["mnozstvi_prov"].DataColumn.NumberFormat = format;
            #endregion

            #region Kategorie Polozky Dodatku (byla skutecne zadana)

            // Category mode. It also includes the ZBV group setup when skupinyZBV or Reklamace is
            // set.
            if (kategoriePolDod)
            {
                c1TrueDBGridData.Splits[0].DisplayColumns["k_torlador_kateg_dod"].Width = isd.kategorieDod;
                c1TrueDBGridData.Splits[0].DisplayColumns["k_torlador_kateg_dod"].DropDownList = true;
                c1TrueDBGridData.Splits[0].DisplayColumns["k_torlador_kateg_dod"].Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Near;
                // With ComboBox presentation and Translate, the cell stores the kod and shows the
                // matching text; DropDownList limits the choice to the listed items.
                c1TrueDBGridData.Columns["k_torlador_kateg_dod"].ValueItems.Presentation = C1.Win.C1TrueDBGrid.PresentationEnum.ComboBox;
                c1TrueDBGridData.Columns["k_torlador_kateg_dod"].ValueItems.Translate = true;
                // The list starts with -1 for "not entered", then one item per category, and ends
                // with -2 for an item in several categories.
                c1TrueDBGridData.Columns["k_torlador_kateg_dod"].ValueItems.Values.Add(new C1.Win.C1TrueDBGrid.ValueItem("-1", StringResource.LoadString("strKatDodNezadan")));

                foreach (DataRow neki in iModulRozpocet.VratZaznamyKategorieDod(false).Tables[0].Rows)
                {
                    // The display text is "znacka - nazev"; a DBNull part becomes empty, so a row
                    // without znacka shows " - name".
                    string zapis = (neki["znacka"] == DBNull.Value ? "" : neki["znacka"].ToString().Trim()) + " - " + (neki["nazev"] == DBNull.Value ? "" : neki["nazev"].ToString().Trim());
                    c1TrueDBGridData.Columns["k_torlador_kateg_dod"].ValueItems.Values.Add(new C1.Win.C1TrueDBGrid.ValueItem(neki["kod"].ToString(), zapis));
                }

                c1TrueDBGridData.Columns["k_torlador_kateg_dod"].ValueItems.Values.Add(new C1.Win.C1TrueDBGrid.ValueItem("-2", StringResource.LoadString("strKatPolVeViceKateg")));
                // ButtonAlways shows the drop-down button in every row, not just the current one.
                c1TrueDBGridData.Splits[0].DisplayColumns["k_torlador_kateg_dod"].Button = true;
                c1TrueDBGridData.Splits[0].DisplayColumns["k_torlador_kateg_dod"].ButtonAlways = true;

                // A narrow 18-pixel column whose whole cell acts as a button showing the
                // bkategorie image stretched to fit.
                c1TrueDBGridData.Splits[0].DisplayColumns["hodnota_torlador_kateg_dod"].Width = 18;
                c1TrueDBGridData.Splits[0].DisplayColumns["hodnota_torlador_kateg_dod"].Button = true;
                c1TrueDBGridData.Splits[0].DisplayColumns["hodnota_torlador_kateg_dod"].ButtonAlways = true;
                c1TrueDBGridData.Splits[0].DisplayColumns["hodnota_torlador_kateg_dod"].ButtonText = true;
                c1TrueDBGridData.Splits[0].DisplayColumns["hodnota_torlador_kateg_dod"].Style.BackgroundPictureDrawMode = C1.Win.C1TrueDBGrid.BackgroundPictureDrawModeEnum.Stretch;
                c1TrueDBGridData.Splits[0].DisplayColumns["hodnota_torlador_kateg_dod"].Style.BackgroundImage = Resources.bkategorie;



                // In this mode mnozstvi_skup_1 is a checkbox, while the sensitivity branch below
                // shows it as a formatted value.
                c1TrueDBGridData.Splits[0].DisplayColumns["mnozstvi_skup_1"].Width = 45;
                c1TrueDBGridData.Splits[0].DisplayColumns["mnozstvi_skup_1"].Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
                c1TrueDBGridData.Columns["mnozstvi_skup_1"].ValueItems.Presentation = C1.Win.C1TrueDBGrid.PresentationEnum.CheckBox;
                c1TrueDBGridData.Splits[0].DisplayColumns["mnozstvi_skup_1"].AllowSizing = false;
                c1TrueDBGridData.Splits[0].DisplayColumns["mnozstvi_skup_1"].AllowFocus = true;



                // This ZBV group setup mirrors the separate else-if branch below, so any change to
                // it has to be made in both places.
                if (skupinyZBV || Reklamace)
                {
                    c1TrueDBGridData.Splits[0].DisplayColumns["k_skupiny_zbv"].Width = isd.skupinyZBV;
                    c1TrueDBGridData.Splits[0].DisplayColumns["k_skupiny_zbv"].DropDownList = true;
                    c1TrueDBGridData.Splits[0].DisplayColumns["k_skupiny_zbv"].Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Near;
                    c1TrueDBGridData.Columns["k_skupiny_zbv"].ValueItems.Presentation = C1.Win.C1TrueDBGrid.PresentationEnum.ComboBox;
                    c1TrueDBGridData.Columns["k_skupiny_zbv"].ValueItems.Translate = true;
                    c1TrueDBGridData.Columns["k_skupiny_zbv"].ValueItems.Values.Add(new C1.Win.C1TrueDBGrid.ValueItem("-1", StringResource.LoadString("strKatDodNezadan")));

                    // With Reklamace, the groups come from VratZaznamySkupinyZBVSZ and no -2 item
                    // is added. Otherwise VratZaznamySkupinyZBV is used and -2 is appended.
                    if (Reklamace)
                        foreach (DataRow neki in iModulRozpocet.VratZaznamySkupinyZBVSZ().Tables[0].Rows)
                        {
                            string zapis = (neki["znacka"] == DBNull.Value ? "" : neki["znacka"].ToString().Trim()) + " - " + (neki["nazev"] == DBNull.Value ? "" : neki["nazev"].ToString().Trim());
                            c1TrueDBGridData.Columns["k_skupiny_zbv"].ValueItems.Values.Add(new C1.Win.C1TrueDBGrid.ValueItem(neki["kod"].ToString(), zapis));
                        }
                    else
                    {
                        foreach (DataRow neki in iModulRozpocet.VratZaznamySkupinyZBV().Tables[0].Rows)
                        {
                            string zapis = (neki["znacka"] == DBNull.Value ? "" : neki["znacka"].ToString().Trim()) + " - " + (neki["nazev"] == DBNull.Value ? "" : neki["nazev"].ToString().Trim());
                            c1TrueDBGridData.Columns["k_skupiny_zbv"].ValueItems.Values.Add(new C1.Win.C1TrueDBGrid.ValueItem(neki["kod"].ToString(), zapis));
                        }

                        c1TrueDBGridData.Columns["k_skupiny_zbv"].ValueItems.Values.Add(new C1.Win.C1TrueDBGrid.ValueItem("-2", StringResource.LoadString("strKatPolVeViceSkupZBV")));
                    }
                    c1TrueDBGridData.Splits[0].DisplayColumns["k_skupiny_zbv"].Button = true;
                    c1TrueDBGridData.Splits[0].DisplayColumns["k_skupiny_zbv"].ButtonAlways = true;

                    // With Reklamace the extra group button column is hidden; otherwise it is an
                    // 18-pixel image button like the category button.
                    if (Reklamace)
                        c1TrueDBGridData.Splits[0].DisplayColumns["button_skupiny_zbv"].Visible = false;
                    else
                    {
                        c1TrueDBGridData.Splits[0].DisplayColumns["button_skupiny_zbv"].Visible = true;
                        c1TrueDBGridData.Splits[0].DisplayColumns["button_skupiny_zbv"].Width = 18;
                        c1TrueDBGridData.Splits[0].DisplayColumns["button_skupiny_zbv"].Button = true;
                        c1TrueDBGridData.Splits[0].DisplayColumns["button_skupiny_zbv"].ButtonAlways = true;
                        c1TrueDBGridData.Splits[0].DisplayColumns["button_skupiny_zbv"].ButtonText = true;
                        c1TrueDBGridData.Splits[0].DisplayColumns["button_skupiny_zbv"].Style.BackgroundPictureDrawMode = C1.Win.C1TrueDBGrid.BackgroundPictureDrawModeEnum.Stretch;
                        c1TrueDBGridData.Splits[0].DisplayColumns["button_skupiny_zbv"].Style.BackgroundImage = Resources.bkategorie;
                    }
                }
                // mnozstvi_skup_5 is kept hidden in category mode.
                c1TrueDBGridData.Splits[0].DisplayColumns["mnozstvi_skup_5"].Width = 18;
                c1TrueDBGridData.Splits[0].DisplayColumns["mnozstvi_skup_5"].Visible = false;
            }

            #endregion
            #region Nastavení skupin zbv
            else if (skupinyZBV || Reklamace)
            {
                // Reached only without kategoriePolDod. It sets up the same group combo box as in
                // category mode, without the category columns.
                c1TrueDBGridData.Splits[0].DisplayColumns["k_skupiny_zbv"].Width = isd.skupinyZBV;
                c1TrueDBGridData.Splits[0].DisplayColumns["k_skupiny_zbv"].DropDownList = true;
                c1TrueDBGridData.Splits[0].DisplayColumns["k_skupiny_zbv"].Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Near;
                c1TrueDBGridData.Columns["k_skupiny_zbv"].ValueItems.Presentation = C1.Win.C1TrueDBGrid.PresentationEnum.ComboBox;
                c1TrueDBGridData.Columns["k_skupiny_zbv"].ValueItems.Translate = true;
                c1TrueDBGridData.Columns["k_skupiny_zbv"].ValueItems.Values.Add(new C1.Win.C1TrueDBGrid.ValueItem("-1", StringResource.LoadString("strKatDodNezadan")));

                // The group source is chosen the same way as in category mode:
                // VratZaznamySkupinyZBVSZ with Reklamace, VratZaznamySkupinyZBV with a trailing -2
                // item otherwise.
                if (Reklamace)
                    foreach (DataRow neki in iModulRozpocet.VratZaznamySkupinyZBVSZ().Tables[0].Rows)
                    {
                        string zapis = (neki["znacka"] == DBNull.Value ? "" : neki["znacka"].ToString().Trim()) + " - " + (neki["nazev"] == DBNull.Value ? "" : neki["nazev"].ToString().Trim());
                        c1TrueDBGridData.Columns["k_skupiny_zbv"].ValueItems.Values.Add(new C1.Win.C1TrueDBGrid.ValueItem(neki["kod"].ToString(), zapis));
                    }
                else
                {
                    foreach (DataRow neki in iModulRozpocet.VratZaznamySkupinyZBV().Tables[0].Rows)
                    {
                        string zapis = (neki["znacka"] == DBNull.Value ? "" : neki["znacka"].ToString().Trim()) + " - " + (neki["nazev"] == DBNull.Value ? "" : neki["nazev"].ToString().Trim());
                        c1TrueDBGridData.Columns["k_skupiny_zbv"].ValueItems.Values.Add(new C1.Win.C1TrueDBGrid.ValueItem(neki["kod"].ToString(), zapis));
                    }

                    c1TrueDBGridData.Columns["k_skupiny_zbv"].ValueItems.Values.Add(new C1.Win.C1TrueDBGrid.ValueItem("-2", StringResource.LoadString("strKatPolVeViceSkupZBV")));
                }
                c1TrueDBGridData.Splits[0].DisplayColumns["k_skupiny_zbv"].Button = true;
                c1TrueDBGridData.Splits[0].DisplayColumns["k_skupiny_zbv"].ButtonAlways = true;

                // Reklamace again hides the group button column, as in category mode.
                if (Reklamace)
                    c1TrueDBGridData.Splits[0].DisplayColumns["button_skupiny_zbv"].Visible = false;
                else
                {
                    c1TrueDBGridData.Splits[0].DisplayColumns["button_skupiny_zbv"].Visible = true;
                    c1TrueDBGridData.Splits[0].DisplayColumns["button_skupiny_zbv"].Width = 18;
                    c1TrueDBGridData.Splits[0].DisplayColumns["button_skupiny_zbv"].Button = true;
                    c1TrueDBGridData.Splits[0].DisplayColumns["button_skupiny_zbv"].ButtonAlways = true;
                    c1TrueDBGridData.Splits[0].DisplayColumns["button_skupiny_zbv"].ButtonText = true;
                    c1TrueDBGridData.Splits[0].DisplayColumns["button_skupiny_zbv"].Style.BackgroundPictureDrawMode = C1.Win.C1TrueDBGrid.BackgroundPictureDrawModeEnum.Stretch;
                    c1TrueDBGridData.Splits[0].DisplayColumns["button_skupiny_zbv"].Style.BackgroundImage = Resources.bkategorie;
                }

                // Hidden here too, as in category mode.
                c1TrueDBGridData.Splits[0].DisplayColumns["mnozstvi_skup_5"].Width = 18;
                c1TrueDBGridData.Splits[0].DisplayColumns["mnozstvi_skup_5"].Visible = false;
            }
            #endregion
            #region Pouziti Citlivosti
            else if (pouzitoCitlivost)
            {
                // Reached only when none of the three flags is set. The categories come from
                // data.Tables[1], not from a server call; the first item uses strNezadano and no
                // -2 item is added.
                c1TrueDBGridData.Splits[0].DisplayColumns["k_torlador_kateg_dod"].Width = isd.kategorieDod;
                c1TrueDBGridData.Splits[0].DisplayColumns["k_torlador_kateg_dod"].DropDownList = true;
                c1TrueDBGridData.Splits[0].DisplayColumns["k_torlador_kateg_dod"].Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Near;
                c1TrueDBGridData.Columns["k_torlador_kateg_dod"].ValueItems.Presentation = C1.Win.C1TrueDBGrid.PresentationEnum.ComboBox;
                c1TrueDBGridData.Columns["k_torlador_kateg_dod"].ValueItems.Translate = true;
                c1TrueDBGridData.Columns["k_torlador_kateg_dod"].ValueItems.Values.Add(new C1.Win.C1TrueDBGrid.ValueItem("-1", StringResource.LoadString("strNezadano")));

                // The three codes are reset to -2, so a marker missing from Tables[1] leaves its
                // code at -2. If several rows share a marker, the last one wins.
                kodKategNula = kodKategJedna = kodKategPet = -2;
                int pocitadlo = 1;
                foreach (DataRow neki in data.Tables[1].Rows)
                {
                    // The unboxing cast requires kod to hold an int; a DBNull or another numeric
                    // type throws InvalidCastException.
                    if ((neki["znacka"] == DBNull.Value ? "" : neki["znacka"].ToString().Trim()) == "1")
                        kodKategJedna = (int)neki["kod"];

                    if ((neki["znacka"] == DBNull.Value ? "" : neki["znacka"].ToString().Trim()) == "0")
                        kodKategNula = (int)neki["kod"];

                    if ((neki["znacka"] == DBNull.Value ? "" : neki["znacka"].ToString().Trim()) == "5")
                        kodKategPet = (int)neki["kod"];

                    string zapis = (neki["znacka"] == DBNull.Value ? "" : neki["znacka"].ToString().Trim()) + " - " + (neki["nazev"] == DBNull.Value ? "" : neki["nazev"].ToString().Trim());
                    c1TrueDBGridData.Columns["k_torlador_kateg_dod"].ValueItems.Values.Add(new C1.Win.C1TrueDBGrid.ValueItem(neki["kod"].ToString(), zapis));
                    pocitadlo++;
                }

                c1TrueDBGridData.Splits[0].DisplayColumns["k_torlador_kateg_dod"].Button = true;
                c1TrueDBGridData.Splits[0].DisplayColumns["k_torlador_kateg_dod"].ButtonAlways = true;
                // In this mode the value columns get widths from isd, and their text comes from
                // the FormatText event.
                c1TrueDBGridData.Splits[0].DisplayColumns["hodnota_torlador_kateg_dod"].Width = isd.hodnotaKategorieDod;
                c1TrueDBGridData.Splits[0].DisplayColumns["hodnota_torlador_kateg_dod"].DataColumn.NumberFormat = "FormatText Event";
                c1TrueDBGridData.Splits[0].DisplayColumns["mnozstvi_skup_1"].Width = isd.hodnotaPrvniKategorieDod;
                c1TrueDBGridData.Splits[0].DisplayColumns["mnozstvi_skup_1"].DataColumn.NumberFormat = "FormatText Event";
                c1TrueDBGridData.Splits[0].DisplayColumns["mnozstvi_skup_5"].Width = isd.hodnotaPetKategorieDod;
                c1TrueDBGridData.Splits[0].DisplayColumns["mnozstvi_skup_5"].DataColumn.NumberFormat = "FormatText Event";
            }
            #endregion

            #endregion

            // The data grid is disabled when data.Tables[0] has no rows and enabled otherwise.
            c1TrueDBGridData.Enabled = data.Tables[0].Rows.Count == 0 ? false : true;

            
        }
    }
}
