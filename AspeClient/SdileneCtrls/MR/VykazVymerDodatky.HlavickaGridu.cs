/*
 * Builds the module's two-row header grid and handles its tooltips. SetupDataGridHead creates a
 * new DataSet "head" in dataHead with one table. Its columns depend on kategoriePolDod,
 * skupinyZBV, Reklamace, RozlisovatZapocitatelne and ModulASPESpravce.ZBVskupiny. The method binds
 * the table to c1TrueDBGridHead and sets owner drawing, number formats, widths and checkbox
 * display by column position or name. It creates tooltipKategorie and tooltipSkupiny when the
 * general parameter "velnevio" is true, and their Popup handlers rebuild column bands from the
 * widths set here, so the setup must run before any tooltip can show.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Input;
using C1.Win.C1Command;
using System.IO.IsolatedStorage;
using C1.Win.C1TrueDBGrid;
using System.Drawing.Printing;
using AspeClient.Tools;
using System.Xml.XPath;
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.SdileneCtrls.MR
{
	/// <summary>
	/// Summary description for VykazVymerDodatky.
	/// </summary>
	public partial class VykazVymerDodatky : AspeBaseControl
	{
		#region Metody

		/// <summary>
		/// metoda pro nastaveni gridu s hlavickou modulu
		/// </summary>
		private void SetupDataGridHead()
		{
			//vytvorim novy DataSet
			dataHead = new DataSet("head");

			//vytvorim tabulku pro hlavicku modulu
			DataTable tableHead = new DataTable("head");
			dataHead.Tables.Add(tableHead);

			//sloupce tabulky
			tableHead.Columns.Add(StringResource.LoadString("strTyp"), Type.GetType("System.String"));
			tableHead.Columns.Add(StringResource.LoadString("strMnozstvi"), Type.GetType("System.String"));
			tableHead.Columns.Add(StringResource.LoadString("strFakt"), Type.GetType("System.Double"));
			tableHead.Columns.Add(StringResource.LoadString("strProv"), Type.GetType("System.Double"));
            if (kategoriePolDod)
            {
                if (!ModulASPESpravce.TORLADOR)
                {
                    tableHead.Columns.Add(StringResource.LoadString("strKategPolDod"), Type.GetType("System.Double"));
                }
                else
                {
                    tableHead.Columns.Add(StringResource.LoadString("strKategPolDodZBV"), Type.GetType("System.Double"));
                }
				// The names " ", "  " and "   " differ only in their count of spaces because a
				// DataTable rejects a second column with the same name; each becomes a narrow
				// untitled column further down.
				tableHead.Columns.Add(" ", Type.GetType("System.Double"));
                tableHead.Columns.Add(StringResource.LoadString("strZatridKategHotovo"), Type.GetType("System.Double"));
                // Inside the category layout Reklamace takes precedence over skupinyZBV: one
                // change-classification column is added instead of the group column and its
                // spacer.
                if (skupinyZBV || Reklamace)
                {
                    if (Reklamace)
                    {
                        tableHead.Columns.Add(StringResource.LoadString("strZpusobZatrideniZmen"), Type.GetType("System.Double"));
                    }
                    else
                    {
                        tableHead.Columns.Add(StringResource.LoadString("strSkupZBVHead"), Type.GetType("System.Double"));
                        tableHead.Columns.Add("  ", Type.GetType("System.Double"));
                    }
                }
            }
            else if (skupinyZBV || Reklamace)
            {
                if (Reklamace)
                {
                    tableHead.Columns.Add(StringResource.LoadString("strZpusobZatrideniZmen"), Type.GetType("System.Double"));
                }
                else
                {
                    tableHead.Columns.Add(StringResource.LoadString("strSkupZBVHead"), Type.GetType("System.Double"));
                    tableHead.Columns.Add("  ", Type.GetType("System.Double"));
                }
                
            }
            else if (ModulASPESpravce.ZBVskupiny)
			{
                // Reached only when none of kategoriePolDod, skupinyZBV or Reklamace is set; adds
                // four numeric classification columns at indices 4 to 7.
                tableHead.Columns.Add(StringResource.LoadString("strZatrideni"), Type.GetType("System.Double"));
				tableHead.Columns.Add(StringResource.LoadString("strKateg"), Type.GetType("System.Double"));
				tableHead.Columns.Add(StringResource.LoadString("strPrvniKateg"), Type.GetType("System.Double"));
				tableHead.Columns.Add(StringResource.LoadString("strPetKateg"), Type.GetType("System.Double"));
			}
            // The optional string columns come after the layout columns and before the trailing "
            // " column, in this fixed order, and later code finds them by name, not by index.
            if (RozlisovatZapocitatelne)
            {
                tableHead.Columns.Add("zapocitatelne", Type.GetType("System.String"));
            }
            if (Reklamace)
            {
                tableHead.Columns.Add("SZ_reklamace", Type.GetType("System.String"));
            }
            if (skupinyZBV)
            {
                tableHead.Columns.Add("souvislost_s_vicepraci", Type.GetType("System.String"));
            }
            
			tableHead.Columns.Add("   ", Type.GetType("System.Double"));

			//vytvorim si radky, ktere pridam do tabulky
			DataRow rowFirst;
			DataRow rowSecond;

			// Row 0 holds the current state and row 1 the original; the optional flag columns are
			// filled only in the second row.
			rowFirst = tableHead.NewRow();
			rowSecond = tableHead.NewRow();

			// nastavim text radku
			rowFirst[1] = StringResource.LoadString("strAktualni");
			rowSecond[1] = StringResource.LoadString("strPuvodni");

			//pridam do tabulky radky
			tableHead.Rows.Add(rowFirst);
			tableHead.Rows.Add(rowSecond);


            // The flags are stored as the strings "True" and "False" because these columns are
            // string typed; the checkbox display set further down translates them on screen.
            if (RozlisovatZapocitatelne)
            {
                rowSecond["zapocitatelne"] = (Zapocitatelna_Polozka) ? "True" : "False";
            }
            if (Reklamace)
            {
                rowSecond["SZ_reklamace"] = (Reklamace_Polozka) ? "True" : "False";
            }
            if (skupinyZBV)
            {
                rowSecond["souvislost_s_vicepraci"] = "False";
            }
            // Counts the leading columns that get owner drawing. With no flags the table has the 4
            // base columns plus "   ", so the count stays 4 and indices 0 to 3 are owner drawn.
            // With only ZBVskupiny it covers 8 of 9 columns, with only kategoriePolDod 7 of 8, and
            // each optional column present adds one.
            int pocetSloupcu = 4;
            if (kategoriePolDod)
            {
                if (skupinyZBV || Reklamace)
                {
                    pocetSloupcu = 9;
                }
                else
                {
                    pocetSloupcu = 7;
                }
            }
            else if(skupinyZBV || Reklamace)
            {
                pocetSloupcu = 6;
            }
            else if (ModulASPESpravce.ZBVskupiny)
            {
                pocetSloupcu = 8;
            }
            if (skupinyZBV)
            {
                pocetSloupcu++;
            }

            if (RozlisovatZapocitatelne)
            {
                pocetSloupcu++;
            }
            if (Reklamace)
            {
                pocetSloupcu++;
            }

			//pridam do gridu DataTable
			c1TrueDBGridHead.DataSource = dataHead.Tables[0];

            //nastaveni vlastniho vykreslovani bunek
			for (int i = 0; i < pocetSloupcu; i++)
			{
				// The count must not exceed the table's column count, since DisplayColumns follow
				// the DataTable column order once DataSource is set.
				c1TrueDBGridHead.Splits[0].DisplayColumns[i].OwnerDraw = true;
			}

            if (RozlisovatZapocitatelne)
            {
                c1TrueDBGridHead.Splits[0].DisplayColumns["zapocitatelne"].OwnerDraw = true;
            }
            if (Reklamace)
            {
                c1TrueDBGridHead.Splits[0].DisplayColumns["SZ_reklamace"].OwnerDraw = true;
            }
            if (skupinyZBV)
            {
                // The loop above can reach this column by index when skupinyZBV is set, so its
                // owner drawing is set here by name.
                c1TrueDBGridHead.Splits[0].DisplayColumns["souvislost_s_vicepraci"].OwnerDraw = false;
            }

            // Builds a pattern with digit grouping and a fixed number of decimals; for example 2
            // places give "###########,0.00", and 0 gives "###########,0" with no decimal point.
            string formatCislo = "###########,0";
            if (_PocetDesetinnychMist > 0)
            {
                formatCislo += ".";
            }
            for (int i = 0; i < _PocetDesetinnychMist; i++)
            {
                formatCislo += "0";
            }

            //nastaveni sirek a zarovnani jednotlivych sloupcu gridu
			c1TrueDBGridHead.Splits[0].DisplayColumns[0].Width = isd.typ;
			c1TrueDBGridHead.Splits[0].DisplayColumns[1].Width = isd.nazev;
			c1TrueDBGridHead.Splits[0].DisplayColumns[2].Width = isd.mnozstvi;
			c1TrueDBGridHead.Splits[0].DisplayColumns[2].DataColumn.NumberFormat = formatCislo;
			c1TrueDBGridHead.Splits[0].DisplayColumns[3].Width = isd.mnozstviProv;
			c1TrueDBGridHead.Splits[0].DisplayColumns[3].DataColumn.NumberFormat = formatCislo;

            // Only the first row of the first table of the general parameters is read, so an empty
            // table would throw here.
            DataSet generalParam = ModulASPESpravce.VratGParam();
            bool tooltiptext = false;
            // A DBNull "velnevio" value leaves tooltips off. Only a stored true creates the category
            // and group tooltips below.
            if (generalParam.Tables[0].Rows[0]["velnevio"] != System.DBNull.Value)
                tooltiptext = (bool)generalParam.Tables[0].Rows[0]["velnevio"];

            // Both tooltip fields are cleared first, so after the call each is non-null only if
            // its branch below created it with tooltips turned on.
            tooltipKategorie = null;
            tooltipSkupiny = null;
            if (kategoriePolDod)
            {
                if (tooltiptext)
                {
                    // Both tooltips attach to the same grid control, so each Popup handler cancels
                    // outside its own column band and the two do not overlap; the popup stays up
                    // for 3000 milliseconds.
                    tooltipKategorie = new ToolTip();
                    tooltipKategorie.SetToolTip(c1TrueDBGridHead, StringResource.LoadString("strRozpisKategoriiToolTip"));
                    tooltipKategorie.Popup += new PopupEventHandler(HandleToolTipPopupKategorie);
                    tooltipKategorie.AutoPopDelay = 3000;
                }
                
                c1TrueDBGridHead.Splits[0].DisplayColumns[4].Width = isd.kategorieDod;
                c1TrueDBGridHead.Splits[0].DisplayColumns[4].AutoDropDown = true;
				// Index 5 is the " " spacer and index 6 the done-classification column; both get
				// fixed widths and cannot be resized.
				c1TrueDBGridHead.Splits[0].DisplayColumns[5].Width = 18;
				c1TrueDBGridHead.Splits[0].DisplayColumns[5].AllowSizing = false;
                c1TrueDBGridHead.Splits[0].DisplayColumns[6].Width = 45;
                c1TrueDBGridHead.Splits[0].DisplayColumns[6].AllowSizing = false;
                if (skupinyZBV || Reklamace)
                {
                    if (tooltiptext)
                    {
                        tooltipSkupiny = new ToolTip();
                        tooltipSkupiny.SetToolTip(c1TrueDBGridHead, StringResource.LoadString("strRozpisSkupinToolTip"));
                        tooltipSkupiny.Popup += new PopupEventHandler(HandleToolTipPopupSkupiny);
                        tooltipSkupiny.AutoPopDelay = 3000;
                    }
                    
                    c1TrueDBGridHead.Splits[0].DisplayColumns[7].Width = isd.skupinyZBV;
                    c1TrueDBGridHead.Splits[0].DisplayColumns[7].AutoDropDown = true;
                    c1TrueDBGridHead.Splits[0].DisplayColumns[8].Width = 18;
                    c1TrueDBGridHead.Splits[0].DisplayColumns[8].AllowSizing = false;
                    // With Reklamace there is no second spacer column, so index 9 is set only in
                    // the skupinyZBV case.
                    if (!Reklamace)
                    {
                        c1TrueDBGridHead.Splits[0].DisplayColumns[9].Width = 18;
                        c1TrueDBGridHead.Splits[0].DisplayColumns[9].AllowSizing = false;
                    }
                }
                else
                {
                    c1TrueDBGridHead.Splits[0].DisplayColumns[7].Width = 18;
                    c1TrueDBGridHead.Splits[0].DisplayColumns[7].AllowSizing = false;
                }
            }
            else if (skupinyZBV || Reklamace)            
            {
                if (tooltiptext)
                {
                    tooltipSkupiny = new ToolTip();
                    tooltipSkupiny.SetToolTip(c1TrueDBGridHead, StringResource.LoadString("strRozpisSkupinToolTip"));
                    tooltipSkupiny.Popup += new PopupEventHandler(HandleToolTipPopupSkupiny);
                    tooltipSkupiny.AutoPopDelay = 3000;
                }
                
                // Without categories the group column moves to index 4 and its spacers to 5 and 6,
                // which matches the columns the group tooltip handler sums in its else branch.
                c1TrueDBGridHead.Splits[0].DisplayColumns[4].Width = isd.skupinyZBV;
                c1TrueDBGridHead.Splits[0].DisplayColumns[4].AutoDropDown = true;
                c1TrueDBGridHead.Splits[0].DisplayColumns[5].Width = 18;
                c1TrueDBGridHead.Splits[0].DisplayColumns[5].AllowSizing = false;
                if (!Reklamace)
                {
                    c1TrueDBGridHead.Splits[0].DisplayColumns[6].Width = 18;
                    c1TrueDBGridHead.Splits[0].DisplayColumns[6].AllowSizing = false;
                }
            }
            else if (ModulASPESpravce.ZBVskupiny)
            {
                c1TrueDBGridHead.Splits[0].DisplayColumns[4].Width = isd.kategorieDod;
                c1TrueDBGridHead.Splits[0].DisplayColumns[4].AutoDropDown = true;
                c1TrueDBGridHead.Splits[0].DisplayColumns[5].Width = isd.hodnotaKategorieDod;
				// This special format value passes display formatting of the column to the grid's
				// FormatText event instead of a numeric pattern.
				c1TrueDBGridHead.Splits[0].DisplayColumns[5].DataColumn.NumberFormat = "FormatText Event";
                c1TrueDBGridHead.Splits[0].DisplayColumns[6].Width = isd.hodnotaPrvniKategorieDod;
				c1TrueDBGridHead.Splits[0].DisplayColumns[6].DataColumn.NumberFormat = "FormatText Event";
                c1TrueDBGridHead.Splits[0].DisplayColumns[7].Width = isd.hodnotaPetKategorieDod;
				c1TrueDBGridHead.Splits[0].DisplayColumns[7].DataColumn.NumberFormat = "FormatText Event";
                c1TrueDBGridHead.Splits[0].DisplayColumns[8].Width = 18;
                c1TrueDBGridHead.Splits[0].DisplayColumns[8].AllowSizing = false;
            }
            else
            {
                // When no layout flag is set, index 4 is the trailing "   " column.
                c1TrueDBGridHead.Splits[0].DisplayColumns[4].Width = 18;
                c1TrueDBGridHead.Splits[0].DisplayColumns[4].AllowSizing = false;
            }

            // Optional columns are set up by name, so these settings hold wherever the columns
            // fall in the order.
            if (RozlisovatZapocitatelne)
            {
                c1TrueDBGridHead.Splits[0].DisplayColumns["zapocitatelne"].Width = 45;
                c1TrueDBGridHead.Splits[0].DisplayColumns["zapocitatelne"].AllowSizing = false;
                c1TrueDBGridHead.Splits[0].DisplayColumns["zapocitatelne"].OwnerDraw = true;
                rowSecond["zapocitatelne"] = (Zapocitatelna_Polozka) ? "True" : "False";
                // CheckBox display with Translate on shows the stored "True" and "False" strings
                // as a checkbox, and the caption replaces the internal column name in the header.
                this.c1TrueDBGridHead.Columns["zapocitatelne"].ValueItems.Presentation = PresentationEnum.CheckBox;
                c1TrueDBGridHead.Splits[0].DisplayColumns["zapocitatelne"].Style.HorizontalAlignment = AlignHorzEnum.Center;
                c1TrueDBGridHead.Splits[0].DisplayColumns["zapocitatelne"].AllowSizing = false;
                c1TrueDBGridHead.Splits[0].DisplayColumns["zapocitatelne"].AllowFocus = true;
                this.c1TrueDBGridHead.Columns["zapocitatelne"].ValueItems.Translate = true;
                this.c1TrueDBGridHead.Columns["zapocitatelne"].Caption = StringResource.LoadString("strZapocitatelne");
            }
            if (Reklamace)
            {
                c1TrueDBGridHead.Splits[0].DisplayColumns["SZ_reklamace"].Width = 45;
                c1TrueDBGridHead.Splits[0].DisplayColumns["SZ_reklamace"].AllowSizing = false;
                c1TrueDBGridHead.Splits[0].DisplayColumns["SZ_reklamace"].OwnerDraw = true;
                rowSecond["SZ_reklamace"] = (Reklamace_Polozka) ? "True" : "False";
                this.c1TrueDBGridHead.Columns["SZ_reklamace"].ValueItems.Presentation = PresentationEnum.CheckBox;
                c1TrueDBGridHead.Splits[0].DisplayColumns["SZ_reklamace"].Style.HorizontalAlignment = AlignHorzEnum.Center;
                c1TrueDBGridHead.Splits[0].DisplayColumns["SZ_reklamace"].AllowSizing = false;
                c1TrueDBGridHead.Splits[0].DisplayColumns["SZ_reklamace"].AllowFocus = true;
                this.c1TrueDBGridHead.Columns["SZ_reklamace"].ValueItems.Translate = true;
                this.c1TrueDBGridHead.Columns["SZ_reklamace"].Caption = StringResource.LoadString("strReklamace");
            }
            if (skupinyZBV)
            {
                c1TrueDBGridHead.Splits[0].DisplayColumns["souvislost_s_vicepraci"].Width = 110;
                c1TrueDBGridHead.Splits[0].DisplayColumns["souvislost_s_vicepraci"].AllowSizing = false;
                c1TrueDBGridHead.Splits[0].DisplayColumns["souvislost_s_vicepraci"].OwnerDraw = true;
                this.c1TrueDBGridHead.Columns["souvislost_s_vicepraci"].ValueItems.Presentation = PresentationEnum.CheckBox;
                c1TrueDBGridHead.Splits[0].DisplayColumns["souvislost_s_vicepraci"]
                    .Style.HorizontalAlignment = AlignHorzEnum.Center;
                c1TrueDBGridHead.Splits[0].DisplayColumns["souvislost_s_vicepraci"].AllowSizing = false;
                c1TrueDBGridHead.Splits[0].DisplayColumns["souvislost_s_vicepraci"].AllowFocus = true;
                this.c1TrueDBGridHead.Columns["souvislost_s_vicepraci"].ValueItems.Translate = true;
                this.c1TrueDBGridHead.Columns["souvislost_s_vicepraci"].Caption = "Souvisí se zm. klad.";
            }
		}

        /// <summary>
        /// Tooltip pro rozpis kategorie
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void HandleToolTipPopupKategorie(object sender, PopupEventArgs e)
		{
            // Cancels the popup whenever the category layout is not active, even if the tooltip
            // exists.
            if (!kategoriePolDod)
            {
                e.Cancel = true;
                return;
            }
			// Cursor.Position is in screen coordinates, so it is converted to the grid's client
			// area before it is compared with column offsets.
			Point cursorPos = Cursor.Position;
            Point clientCursorPos = c1TrueDBGridHead.PointToClient(cursorPos);
            // The band starts at an 8 pixel offset, and each column adds its width plus 1. For
            // widths 30, 100, 60 and 60 in columns 0 to 3, the start is 8+31+101+61+61 = 262.
            int sirkaMinKategorie = 8;
            int sirkaMaxKategorie = 0;
            sirkaMinKategorie = sirkaMinKategorie + c1TrueDBGridHead.Splits[0].DisplayColumns[0].Width + 1;
            sirkaMinKategorie = sirkaMinKategorie + c1TrueDBGridHead.Splits[0].DisplayColumns[1].Width + 1;
            sirkaMinKategorie = sirkaMinKategorie + c1TrueDBGridHead.Splits[0].DisplayColumns[2].Width + 1;
            sirkaMinKategorie = sirkaMinKategorie + c1TrueDBGridHead.Splits[0].DisplayColumns[3].Width + 1;
            // The end adds columns 4 to 6. With widths 80, 18 and 45 it is 262+81+19+46 = 408, so
            // the tooltip shows for X from 262 to 408.
            sirkaMaxKategorie = sirkaMaxKategorie + sirkaMinKategorie;
            sirkaMaxKategorie = sirkaMaxKategorie + c1TrueDBGridHead.Splits[0].DisplayColumns[4].Width + 1;
            sirkaMaxKategorie = sirkaMaxKategorie + c1TrueDBGridHead.Splits[0].DisplayColumns[5].Width + 1;
            sirkaMaxKategorie = sirkaMaxKategorie + c1TrueDBGridHead.Splits[0].DisplayColumns[6].Width + 1;
            // The popup is also cancelled when Y is more than 15 pixels below the grid's top edge,
            // which keeps it to the header strip.
            if (clientCursorPos.X < sirkaMinKategorie || clientCursorPos.X > sirkaMaxKategorie || clientCursorPos.Y > 15)
            {
				e.Cancel = true;
			}
			else
			{
				e.Cancel = false;
			}

		}
        /// <summary>
        /// Tooltip pro rozpis skupiny ZBV
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleToolTipPopupSkupiny(object sender, PopupEventArgs e)
        {
            // Groups apply when either skupinyZBV or Reklamace is set, the same conditions under
            // which SetupDataGridHead creates this tooltip.
            if (!skupinyZBV && !Reklamace)
            {
                e.Cancel = true;
                return;
            }
            Point cursorPos = Cursor.Position;
            Point clientCursorPos = c1TrueDBGridHead.PointToClient(cursorPos);
            int sirkaMinSkupiny = 8;
            int sirkaMaxSkupiny = 0;
            // With categories the group column sits at index 7, so the band starts after columns 0
            // to 6 and spans columns 7 and 8.
            if (kategoriePolDod)
            {
                sirkaMinSkupiny = sirkaMinSkupiny + c1TrueDBGridHead.Splits[0].DisplayColumns[0].Width + 1;
                sirkaMinSkupiny = sirkaMinSkupiny + c1TrueDBGridHead.Splits[0].DisplayColumns[1].Width + 1;
                sirkaMinSkupiny = sirkaMinSkupiny + c1TrueDBGridHead.Splits[0].DisplayColumns[2].Width + 1;
                sirkaMinSkupiny = sirkaMinSkupiny + c1TrueDBGridHead.Splits[0].DisplayColumns[3].Width + 1;
                sirkaMinSkupiny = sirkaMinSkupiny + c1TrueDBGridHead.Splits[0].DisplayColumns[4].Width + 1;
                sirkaMinSkupiny = sirkaMinSkupiny + c1TrueDBGridHead.Splits[0].DisplayColumns[5].Width + 1;
                sirkaMinSkupiny = sirkaMinSkupiny + c1TrueDBGridHead.Splits[0].DisplayColumns[6].Width + 1;
                sirkaMaxSkupiny = sirkaMaxSkupiny + sirkaMinSkupiny;
                sirkaMaxSkupiny = sirkaMaxSkupiny + c1TrueDBGridHead.Splits[0].DisplayColumns[7].Width + 1;
                sirkaMaxSkupiny = sirkaMaxSkupiny + c1TrueDBGridHead.Splits[0].DisplayColumns[8].Width + 1;
            }
            else
            {
                // Without categories the group column is at index 4, so the band spans columns 4
                // and 5 after the four base columns.
                sirkaMinSkupiny = sirkaMinSkupiny + c1TrueDBGridHead.Splits[0].DisplayColumns[0].Width + 1;
                sirkaMinSkupiny = sirkaMinSkupiny + c1TrueDBGridHead.Splits[0].DisplayColumns[1].Width + 1;
                sirkaMinSkupiny = sirkaMinSkupiny + c1TrueDBGridHead.Splits[0].DisplayColumns[2].Width + 1;
                sirkaMinSkupiny = sirkaMinSkupiny + c1TrueDBGridHead.Splits[0].DisplayColumns[3].Width + 1;
                sirkaMaxSkupiny = sirkaMaxSkupiny + sirkaMinSkupiny;
                sirkaMaxSkupiny = sirkaMaxSkupiny + c1TrueDBGridHead.Splits[0].DisplayColumns[4].Width + 1;
                sirkaMaxSkupiny = sirkaMaxSkupiny + c1TrueDBGridHead.Splits[0].DisplayColumns[5].Width + 1;
            }
            // Same test as for categories: the cursor must be inside the horizontal band and no
            // more than 15 pixels below the top.
            if (clientCursorPos.X < sirkaMinSkupiny || clientCursorPos.X > sirkaMaxSkupiny || clientCursorPos.Y > 15)
            {
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }

        }
		#endregion

	}
}
