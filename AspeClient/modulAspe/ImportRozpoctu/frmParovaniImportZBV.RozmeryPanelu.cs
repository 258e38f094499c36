/*
 * Keeps two pairs of stacked grids aligned in width and sizes the panels that hold them. Each pair
 * has a header grid whose columns span groups of data-grid columns: for the objects pair, header
 * columns 0, 1 and 2 cover data columns 0–2, 3 and 4–5; for the SD pair they cover 0–1, 2 and 3–4.
 * Resizing a data grid sums its columns into its header and then runs the header handler. That
 * handler fits the header's last column to the panel, splits each header width back over the data
 * columns, and finishes with a panel-sizing method. The objects grid also handles an ellipsis
 * button and the Zalozit checkbox, both of which open a TreeViewKombo dialog and copy the chosen
 * object into the row.
 */
using System;
using System.Data;
using System.Windows.Forms;

using C1.Win.C1List;
using C1.Win.C1FlexGrid;

using AspeServer.Interface;
using AspeClient.Tools;
using AspeClient.modulAspe;

using AspeShared;

using AspeClient.modulAspe.ImportRozpoctu;

using AspeClient.modulDMS;
using AspeClient.modulRealizace.Controls.Export;

namespace AspeClient.modulAspe.ImportRozpoctu
{
  public partial class frmParovaniImportZBV : AspeClient.Tools.AspeBaseForm 
  {
    /// <summary>
    /// Sizes panel1 to fit c1FlexObjekty: the width is the six column widths plus 4, and the height
    /// gives every grid row 17 pixels plus 21, so 10 rows give 191.
    /// </summary>
    private void NastavPanelObjekty()
    {
      panel1.Width = c1FlexObjekty.Cols[0].Width + c1FlexObjekty.Cols[1].Width +
          c1FlexObjekty.Cols[2].Width + c1FlexObjekty.Cols[3].Width +
          c1FlexObjekty.Cols[4].Width + c1FlexObjekty.Cols[5].Width + 4;
      panel1.Height = c1FlexObjekty.Rows.Count * 17 + 21;
    }

    private void NastavPanelSD()
    {
      panel5.Width = c1FlexGridSD.Cols[0].Width + c1FlexGridSD.Cols[1].Width +
        c1FlexGridSD.Cols[2].Width + c1FlexGridSD.Cols[3].Width +
        c1FlexGridSD.Cols[4].Width + 4;
      // Without a bound DataTable only the width is updated; the height keeps its previous value.
      if (c1FlexGridSD.DataSource == null) return;
      int v = 0;
      // Visits grid rows 0 through the table's row count inclusive, one more index than the table
      // has rows, adding 17 pixels for each visible one so hidden rows take no space; a 3-row
      // table with all four of those grid rows visible gives 4 × 17 + 21 = 89.
      for (int i = 0; i <= ((DataTable)c1FlexGridSD.DataSource).Rows.Count; i++)
      {
        if (c1FlexGridSD.Rows[i].Visible) v += 17;
      }

      panel5.Height = v + 21;
    }

    private void NastavPanelPolozky()
    {
      panel8.Width = c1FlexPolozky.Cols[0].Width + c1FlexPolozky.Cols[1].Width +
          c1FlexPolozky.Cols[2].Width + c1FlexPolozky.Cols[3].Width +
          c1FlexPolozky.Cols[4].Width + c1FlexPolozky.Cols[5].Width +
          c1FlexPolozky.Cols[6].Width + 4;
      if (c1FlexPolozky.DataSource == null) return;
      int v = 0;
      // Same visible-row count as in NastavPanelSD, over indices 0 to the table's row count
      // inclusive.
      for (int i = 0; i <= ((DataTable)c1FlexPolozky.DataSource).Rows.Count; i++)
      {
        if (c1FlexPolozky.Rows[i].Visible) v += 17;
      }

      panel8.Height = v + 21;
    }

    /// <summary>
    /// Runs when the user resizes a header column, and also directly from
    /// c1FlexObjekty_AfterResizeColumn with null arguments, which this method never reads.
    /// </summary>
    private void c1FlexGridObjektHlavicka_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
    {
      panel1.Width = panel3.Width - 2;
      // The header's last column takes what is left of panel1 after columns 0 and 1, with a floor
      // of 30; panel3 at 502 with columns of 200 and 100 leaves 500 - 300 - 2 = 198.
      c1FlexGridObjektHlavicka.Cols[2].Width = panel1.Width - c1FlexGridObjektHlavicka.Cols[0].Width -
        c1FlexGridObjektHlavicka.Cols[1].Width - 2;
      if (c1FlexGridObjektHlavicka.Cols[2].Width < 30) c1FlexGridObjektHlavicka.Cols[2].Width = 30;
      c1FlexObjekty.Cols[3].Width = c1FlexGridObjektHlavicka.Cols[1].Width;
      // Header column 0 spans data columns 0–2. When it is more than 100 wider than both column 0
      // and column 1, those keep their widths unless narrower than 50 (then they get a third), and
      // column 2 absorbs the rest.
      if ((c1FlexGridObjektHlavicka.Cols[0].Width > c1FlexObjekty.Cols[0].Width + 100) && (c1FlexGridObjektHlavicka.Cols[0].Width > c1FlexObjekty.Cols[1].Width + 100))
      {
        if (c1FlexObjekty.Cols[0].Width < 50) c1FlexObjekty.Cols[0].Width = c1FlexGridObjektHlavicka.Cols[0].Width / 3;
        if (c1FlexObjekty.Cols[1].Width < 50) c1FlexObjekty.Cols[1].Width = c1FlexGridObjektHlavicka.Cols[0].Width / 3;
        c1FlexObjekty.Cols[2].Width = c1FlexGridObjektHlavicka.Cols[0].Width - c1FlexObjekty.Cols[0].Width -
            c1FlexObjekty.Cols[1].Width;
      }
      else
      {
        if (c1FlexGridObjektHlavicka.Cols[0].Width != 0)
        {
          // Otherwise the width is split into thirds by integer division, with the remainder going
          // to column 2: 200 gives 66, 66 and 68.
          c1FlexObjekty.Cols[0].Width = c1FlexGridObjektHlavicka.Cols[0].Width / 3;
          c1FlexObjekty.Cols[1].Width = c1FlexGridObjektHlavicka.Cols[0].Width / 3;
          c1FlexObjekty.Cols[2].Width = c1FlexGridObjektHlavicka.Cols[0].Width - c1FlexObjekty.Cols[0].Width -
            c1FlexObjekty.Cols[1].Width;
        }
        else
        {
          c1FlexObjekty.Cols[0].Width = 0;
          c1FlexObjekty.Cols[1].Width = 0;
          c1FlexObjekty.Cols[2].Width = 0;
        }
      }
      // Header column 2 spans data columns 4 and 5. Column 4 keeps its width when the header is
      // more than 50 wider; otherwise, above 100, column 5 is fixed at 50 and column 4 takes the
      // rest.
      if (c1FlexGridObjektHlavicka.Cols[2].Width > c1FlexObjekty.Cols[4].Width + 50)
      {
        if (c1FlexObjekty.Cols[4].Width < 50) c1FlexObjekty.Cols[4].Width = c1FlexGridObjektHlavicka.Cols[2].Width / 2;
        c1FlexObjekty.Cols[5].Width = c1FlexGridObjektHlavicka.Cols[2].Width - c1FlexObjekty.Cols[4].Width;
      }
      else
      {
        if (c1FlexGridObjektHlavicka.Cols[2].Width > 100)
        {
          c1FlexObjekty.Cols[5].Width = 50;
          c1FlexObjekty.Cols[4].Width = c1FlexGridObjektHlavicka.Cols[2].Width - 50;
        }
        else
        {
          if (c1FlexGridObjektHlavicka.Cols[2].Width != 0)
          {
            if (c1FlexGridObjektHlavicka.Cols[2].Width < 2) c1FlexGridObjektHlavicka.Cols[2].Width = 2;
            c1FlexObjekty.Cols[4].Width = c1FlexGridObjektHlavicka.Cols[2].Width / 2;
            c1FlexObjekty.Cols[5].Width = c1FlexGridObjektHlavicka.Cols[2].Width - c1FlexObjekty.Cols[4].Width;
          }
          else
          {
            c1FlexGridObjektHlavicka.Cols[2].Width = 2;
            c1FlexObjekty.Cols[4].Width = 0;
            c1FlexObjekty.Cols[5].Width = 2;
          }
        }
      }
      // Recomputes panel1 from the new data column widths, replacing the width set at the top of
      // this method.
      NastavPanelObjekty();
    }

    private void c1FlexObjekty_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
    {
      // Header columns become the sums of the data columns they span. The header handler then
      // refits and splits them back, which can change the column the user just dragged, for
      // example resetting a column 0 narrower than 50.
      c1FlexGridObjektHlavicka.Cols[0].Width = c1FlexObjekty.Cols[0].Width + c1FlexObjekty.Cols[1].Width +
          c1FlexObjekty.Cols[2].Width;
      c1FlexGridObjektHlavicka.Cols[1].Width = c1FlexObjekty.Cols[3].Width;
      c1FlexGridObjektHlavicka.Cols[2].Width = c1FlexObjekty.Cols[4].Width + c1FlexObjekty.Cols[5].Width;
      NastavPanelObjekty();
      c1FlexGridObjektHlavicka_AfterResizeColumn(null, null);
    }

    private void wizardControl1_CancelClick(object sender, EventArgs e)
    {
      // The result is set before closing so the caller of ShowDialog sees Cancel.
      DialogResult = DialogResult.Cancel;
      Close();
    }

    private void c1FlexObjekty_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
    {
      // In C1FlexGrid a ComboList of "..." gives the column an ellipsis button, so only such
      // columns react.
      if (c1FlexObjekty.Cols[e.Col].ComboList == "...")
      {
        // Only IsLast rows can be reassigned; the casts unbox directly, so these cells must hold
        // bool and int values, not null.
        if (!(bool)(c1FlexObjekty[e.Row, "IsLast"])) return;
        TreeViewKombo treeViewKombo1;
        treeViewKombo1 = new TreeViewKombo(var, (bool)(c1FlexObjekty[e.Row, "Zalozit"]), false, null);
        // An existing code other than -1 preselects that node in the dialog.
        if ((int)(c1FlexObjekty[e.Row, "KodStavba"]) != -1) treeViewKombo1.NastavSelect((int)(c1FlexObjekty[e.Row, "KodStavba"]));
        // The row changes only when the dialog returns OK with a code other than -1, the value
        // this code treats as unset; all four Stavba columns are then written together.
        if (treeViewKombo1.ShowDialog() == DialogResult.OK) if (treeViewKombo1.kod_objektu != -1)
          {
            c1FlexObjekty[e.Row, "KodStavba"] = treeViewKombo1.kod_objektu;
            c1FlexObjekty[e.Row, "ZnackaStavba"] = treeViewKombo1.popisobjektu;
            c1FlexObjekty[e.Row, "NazevStavba"] = treeViewKombo1.nazevobjektu;
            c1FlexObjekty[e.Row, "TypUzluStavba"] = treeViewKombo1.TypUzlu;
          }
      }
    }

    private void c1FlexObjekty_AfterEdit(object sender, RowColEventArgs e)
    {
      // Ticking Zalozit is allowed only on IsLast rows; elsewhere the edit is undone at once.
      if (c1FlexObjekty.Cols[e.Col].Name == "Zalozit")
      {
        if (!(bool)c1FlexObjekty[e.Row, "IsLast"])
        {
          c1FlexObjekty[e.Row, "Zalozit"] = false;
          return;
        }
        // The previous pairing is cleared before the dialog opens, and the dialog is built with
        // the newly edited Zalozit value.
        c1FlexObjekty[e.Row, "KodStavba"] = -1;
        c1FlexObjekty[e.Row, "ZnackaStavba"] = "";
        c1FlexObjekty[e.Row, "NazevStavba"] = "";
        TreeViewKombo treeViewKombo1;
        treeViewKombo1 = new TreeViewKombo(var, (bool)(c1FlexObjekty[e.Row, "Zalozit"]), false, null);
        if ((int)(c1FlexObjekty[e.Row, "KodStavba"]) != -1) treeViewKombo1.NastavSelect((int)(c1FlexObjekty[e.Row, "KodStavba"]));
        // OK with a valid code fills the row. OK with -1 leaves the row cleared and the checkbox
        // as edited. Any other result leaves the row cleared and unticks Zalozit if it was set.
        DialogResult res = treeViewKombo1.ShowDialog();
        if (res == DialogResult.OK)
        {
          if (treeViewKombo1.kod_objektu != -1)
          {
            c1FlexObjekty[e.Row, "KodStavba"] = treeViewKombo1.kod_objektu;
            c1FlexObjekty[e.Row, "ZnackaStavba"] = treeViewKombo1.popisobjektu;
            c1FlexObjekty[e.Row, "NazevStavba"] = treeViewKombo1.nazevobjektu;
            c1FlexObjekty[e.Row, "TypUzluStavba"] = treeViewKombo1.TypUzlu;
            return;
          }
        }
        else if ((bool)c1FlexObjekty[e.Row, "Zalozit"])
          c1FlexObjekty[e.Row, "Zalozit"] = false;
      }
    }

    /// <summary>
    /// Same fitting as the objects header handler, for the SD pair: panel5 is panel4 minus 4, and
    /// header column 2 gets the remainder minus 4, at least 30.
    /// </summary>
    private void c1FlexGridSDHlavicka_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
    {
      panel5.Width = panel4.Width - 4;
      c1FlexGridSDHlavicka.Cols[2].Width = panel5.Width - c1FlexGridSDHlavicka.Cols[0].Width -
            c1FlexGridSDHlavicka.Cols[1].Width - 4;
      if (c1FlexGridSDHlavicka.Cols[2].Width < 30) c1FlexGridSDHlavicka.Cols[2].Width = 30;
      c1FlexGridSD.Cols[2].Width = c1FlexGridSDHlavicka.Cols[1].Width;
      // Header column 0 spans data columns 0 and 1. Column 0 keeps its width when the header is
      // more than 50 wider (or gets half if under 50), and column 1 takes the rest.
      if ((c1FlexGridSDHlavicka.Cols[0].Width > c1FlexGridSD.Cols[0].Width + 50))
      {
        if (c1FlexGridSD.Cols[0].Width < 50) c1FlexGridSD.Cols[0].Width = c1FlexGridSDHlavicka.Cols[0].Width / 2;
        c1FlexGridSD.Cols[1].Width = c1FlexGridSDHlavicka.Cols[0].Width - c1FlexGridSD.Cols[0].Width;
      }
      else
      {
        // Otherwise widths over 100 pin column 1 at 50, so 120 gives 70 and 50; smaller nonzero
        // widths are halved, so 75 gives 37 and 38.
        if (c1FlexGridSDHlavicka.Cols[0].Width > 100)
        {
          c1FlexGridSD.Cols[1].Width = 50;
          c1FlexGridSD.Cols[0].Width = c1FlexGridSDHlavicka.Cols[0].Width - 50;
        }
        else
        {
          if (c1FlexGridSDHlavicka.Cols[0].Width != 0)
          {
            c1FlexGridSD.Cols[0].Width = c1FlexGridSDHlavicka.Cols[0].Width / 2;
            c1FlexGridSD.Cols[1].Width = c1FlexGridSDHlavicka.Cols[0].Width - c1FlexGridSD.Cols[0].Width;
          }
          else
          {
            c1FlexGridSD.Cols[0].Width = 0;
            c1FlexGridSD.Cols[1].Width = 0;
          }
        }
      }
      // Header column 2 spans data columns 3 and 4 and is split by the same rules.
      if ((c1FlexGridSDHlavicka.Cols[2].Width > c1FlexGridSD.Cols[3].Width + 50))
      {
        if (c1FlexGridSD.Cols[3].Width < 50) c1FlexGridSD.Cols[3].Width = c1FlexGridSDHlavicka.Cols[2].Width / 2;
        c1FlexGridSD.Cols[4].Width = c1FlexGridSDHlavicka.Cols[2].Width - c1FlexGridSD.Cols[3].Width;
      }
      else
      {
        if (c1FlexGridSDHlavicka.Cols[2].Width > 100)
        {
          c1FlexGridSD.Cols[4].Width = 50;
          c1FlexGridSD.Cols[3].Width = c1FlexGridSDHlavicka.Cols[2].Width - 50;
        }
        else
        {
          if (c1FlexGridSDHlavicka.Cols[2].Width != 0)
          {
            if (c1FlexGridSDHlavicka.Cols[2].Width < 2) c1FlexGridSDHlavicka.Cols[2].Width = 2;
            c1FlexGridSD.Cols[3].Width = c1FlexGridSDHlavicka.Cols[2].Width / 2;
            c1FlexGridSD.Cols[4].Width = c1FlexGridSDHlavicka.Cols[2].Width - c1FlexGridSD.Cols[3].Width;
          }
          else
          {
            c1FlexGridSDHlavicka.Cols[2].Width = 2;
            c1FlexGridSD.Cols[3].Width = 0;
            c1FlexGridSD.Cols[4].Width = 2;
          }
        }
      }
      NastavPanelSD();
    }

    private void c1FlexGridSD_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
    {
      // Header columns become the sums of data columns 0–1, 2 and 3–4; the header handler then
      // refits and redistributes them and resizes panel5.
      c1FlexGridSDHlavicka.Cols[0].Width = c1FlexGridSD.Cols[0].Width + c1FlexGridSD.Cols[1].Width;
      c1FlexGridSDHlavicka.Cols[1].Width = c1FlexGridSD.Cols[2].Width;
      c1FlexGridSDHlavicka.Cols[2].Width = c1FlexGridSD.Cols[3].Width + c1FlexGridSD.Cols[4].Width;
      NastavPanelSD();
      c1FlexGridSDHlavicka_AfterResizeColumn(null, null);
    }
  }
}
