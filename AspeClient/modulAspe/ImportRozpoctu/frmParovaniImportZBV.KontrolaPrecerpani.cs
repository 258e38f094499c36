/*
 * Checks which building objects the imported items would over-draw, lets the user tick which
 * over-drawn objects get an addendum, and pairs the imported units of measure with catalogue
 * units. KontrolaPrecerpani lists items with their object and quantity, asks var for the
 * over-drawn object codes and fills c1FlexGridCerpani with a tree: ancestor rows (prvek 2), each
 * object (prvek 1) and its addendum row (prvek 0), whose vybrano tick is the choice. NastavMJ
 * reads those ticks, so it should run after KontrolaPrecerpani. It collects the distinct units of
 * the chosen objects' items and binds them to c1FlexMJ, matched against dtMJ. The event handlers
 * keep vybrano and the create flag consistent, filter unmatched units, skip empty wizard pages
 * when going back, and enable Finish only on page 6.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.modulCiselniky;
using AspeClient.Tools;
using AspeServer.Interface;
using C1.Win.C1FlexGrid;
using UtilityLibrary;
using AspeClient.modulDMS;
using Aldemex.Dms.Shared;
using System.Xml.Serialization;
using Crownwood.Magic.Controls;
using C1.Win.C1List;
using AspeClient.modulRealizace.Controls.Export;

namespace AspeClient.modulAspe.ImportRozpoctu
{
  public partial class frmParovaniImportZBV : AspeBaseForm
  {
    /// <summary>
    /// Builds the unit pairing table. Each imported unit mark gets a catalogue code (kod_nova) or
    /// is flagged for creation (vytvorit). znacka_nova holds the matched catalogue mark but is
    /// hidden in the grid.
    /// </summary>
    private void NastavMJ()
    {
      DataTable rMJ = new DataTable();
      rMJ.Columns.Add("znacka", typeof(string));
      rMJ.Columns.Add("znacka_nova", typeof(string));
      rMJ.Columns.Add("kod_nova", typeof(int));
      rMJ.Columns.Add("vytvorit", typeof(bool));

      // Only items flagged Zalozit that have a paired SD row take part.
      foreach (DataRow row in (c1FlexPolozky.DataSource as DataTable).Select("Zalozit = 1 and KodSD <> -1"))
      {
        // Resolves the item's object in two steps: item KodSD to the SD row's KodObjekt, then that
        // to the object row's KodStavba. Both Select calls index [0], so every such item must
        // resolve to an SD row and an object row.
        int kodOBJ = (int)(c1FlexObjekty.DataSource as DataTable).Select("KodImp = " + (int)(c1FlexGridSD.DataSource as DataTable).Select("KodImp = " + (int)row["KodSD"])[0]["KodObjekt"])[0]["KodStavba"];

        // An item's unit is kept if there is no over-draw grid, if its object has no addendum row
        // there, or if that addendum row is ticked. Only an existing unticked addendum excludes
        // it.
        if (c1FlexGridCerpani.DataSource == null || (c1FlexGridCerpani.DataSource as DataTable).Select("prvek = 0 and kodObj = " + kodOBJ).Length == 0 || (bool)(c1FlexGridCerpani.DataSource as DataTable).Select("prvek = 0 and kodObj = " + kodOBJ)[0]["vybrano"])
        {
          // Marks are trimmed before comparing, so " m2" and "m2" give one row. The quote is
          // doubled because Select takes a filter-expression string literal.
          if (rMJ.Select("znacka = '" + row["mj"].ToString().Trim().Replace("'", "''") + "'").Length == 0)
          {
            DataRow newRow = rMJ.NewRow();
            newRow["znacka"] = row["mj"].ToString().Trim();
            rMJ.Rows.Add(newRow);
          }
        }
      }

      foreach (DataRow row in rMJ.Rows)
      {
        if (row["znacka"] != null && row["znacka"] != DBNull.Value)
        {
          // Exact match on the trimmed mark. The first catalogue hit supplies both the mark and
          // the code.
          DataRow[] foundMJ = dtMJ.Select(string.Format("znacka='{0}'", row["znacka"].ToString().Trim().Replace("'", "''")));

          if (foundMJ.Length > 0)
          {
            row["znacka_nova"] = foundMJ[0]["znacka"];
            row["kod_nova"] = foundMJ[0]["kod"];
            row["vytvorit"] = false;
          }
          else
          {
            // An unknown unit gets no code and is marked for creation.
            row["kod_nova"] = DBNull.Value;
            row["vytvorit"] = true;
          }
        }
      }

      // A DataView is bound, not the table, because chbPouzeChybDvojice_CheckedChanged casts the
      // DataSource to DataView to set RowFilter.
      DataView dv = new DataView(rMJ);
      dv.Sort = "znacka";

      c1FlexMJ.DataSource = dv;

      // Maps each catalogue code to "mark - name" for display. For example, kod 5 with znacka "m "
      // and nazev "metr" shows "m - metr".
      Hashtable mj = new Hashtable(dtMJ.Rows.Count);

      foreach (DataRow row in dtMJ.Rows)
      {
        mj.Add(row["kod"], string.Format("{0} - {1}", row["znacka"].ToString().Trim(), row["nazev"]));
      }

      c1FlexMJ.Cols["kod_nova"].DataMap = mj;
      // The "..." combo list gives the cell an ellipsis button, which raises
      // c1FlexMJ_CellButtonClick.
      c1FlexMJ.Cols["kod_nova"].ComboList = "...";
      c1FlexMJ.Cols["znacka_nova"].Visible = false;

      c1FlexMJ.Cols["znacka"].Caption = StringResource.GetString("strUIOld");
      c1FlexMJ.Cols["znacka"].AllowEditing = false;
      c1FlexMJ.Cols["kod_nova"].Caption = StringResource.GetString("strUINova");
      c1FlexMJ.Cols["kod_nova"].Width = 150;
      c1FlexMJ.Cols["kod_nova"].TextAlign = TextAlignEnum.LeftCenter;
      c1FlexMJ.Cols["vytvorit"].Caption = StringResource.GetString("strVytvorit");
      c1FlexMJ.Cols["vytvorit"].AllowEditing = true;
      c1FlexMJ.Cols["vytvorit"].AllowResizing = false;
      c1FlexMJ.Cols["vytvorit"].AllowDragging = false;
      // Column 0 is the grid's fixed header column.
      c1FlexMJ.Cols[0].Visible = false;
    }

    /// <summary>
    /// Rebuilds c1FlexGridCerpani from the current items. If nothing is over-drawn, the grid stays
    /// unbound.
    /// </summary>
    private void KontrolaPrecerpani()
    {
      // Unbinding first means a run with no over-draw leaves the grid null. NastavMJ and
      // wizardControl1_BackClick then treat it as having no addendum choices.
      c1FlexGridCerpani.DataSource = null;
      DataTable dtZBV = new DataTable();
      dtZBV.Columns.Add("kod", typeof(int));
      dtZBV.Columns.Add("kodObjekt", typeof(int));
      dtZBV.Columns.Add("mnozstvi", typeof(decimal));

      // Unlike NastavMJ, this uses every item paired to a construction row, whatever its Zalozit
      // flag.
      foreach (DataRow row in (c1FlexPolozky.DataSource as DataTable).Rows)
      {
        if ((int)row["KodStavba"] != -1)
        {
          DataRow newRow = dtZBV.NewRow();
          newRow["kod"] = (int)row["KodStavba"];
          newRow["mnozstvi"] = row["mnozstvi"];

          // If several SD or object rows match, the last one wins. If none match, kodObjekt stays
          // DBNull.
          foreach (DataRow foundSD in (c1FlexGridSD.DataSource as DataTable).Select("KodImp = " + (int)row["kodSD"]))
          {
            foreach (DataRow foundOBJ in (c1FlexObjekty.DataSource as DataTable).Select("KodImp = " + (int)foundSD["kodObjekt"]))
            {
              newRow["kodObjekt"] = (int)foundOBJ["KodStavba"];
            }
          }

          dtZBV.Rows.Add(newRow);
        }
      }

      if (dtZBV != null && dtZBV.Rows.Count > 0)
      {
        // The result is later tested with Contains against boxed int KodStavba values, so it is
        // expected to hold over-drawn object codes as int.
        ArrayList prekroceni = var.provedKontroluPrecerpani(dtZBV);

        if (prekroceni.Count > 0)
        {
          DataTable dtCerpani = new DataTable();
          dtCerpani.Columns.Add("uroven", typeof(string));
          dtCerpani.Columns.Add("znacka", typeof(string));
          dtCerpani.Columns.Add("nazev", typeof(string));
          dtCerpani.Columns.Add("vybrano", typeof(bool));
          dtCerpani.Columns.Add("kodObj", typeof(int));
          dtCerpani.Columns.Add("prvek", typeof(int));

          int vyse = -1;
          int vzrustaji = -1;

          // Walks the objects from the bottom up and always inserts at index 0. Rows therefore end
          // up in top-down order, and an object row inserted after its addendum row lands above
          // it.
          for (int i = (c1FlexObjekty.DataSource as DataTable).Rows.Count - 1; i >= 0; i--)
          {
            if (prekroceni.Contains((int)(c1FlexObjekty.DataSource as DataTable).Rows[i]["KodStavba"]))
            {
              // Reuses the addendum mark and name already set for this object in the addendum
              // grid. Otherwise it falls back to the znackaDodatek and nazevDodatek fields. New
              // addendum rows start ticked.
              if (c1FlexGridDodatky.DataSource != null && (c1FlexGridDodatky.DataSource as DataTable).Select("prvek = 0 and kodObj = " + (int)(c1FlexObjekty.DataSource as DataTable).Rows[i]["KodStavba"]).Length > 0)
              {
                DataRow rowDodatek = dtCerpani.NewRow();
                rowDodatek["uroven"] = "";
                rowDodatek["znacka"] = (c1FlexGridDodatky.DataSource as DataTable).Select("prvek = 0 and kodObj = " + (int)(c1FlexObjekty.DataSource as DataTable).Rows[i]["KodStavba"])[0]["znacka_nova"].ToString().Trim();
                rowDodatek["nazev"] = (c1FlexGridDodatky.DataSource as DataTable).Select("prvek = 0 and kodObj = " + (int)(c1FlexObjekty.DataSource as DataTable).Rows[i]["KodStavba"])[0]["nazev_nova"].ToString().Trim();
                rowDodatek["kodObj"] = (int)(c1FlexObjekty.DataSource as DataTable).Rows[i]["KodStavba"];
                rowDodatek["vybrano"] = true;
                rowDodatek["prvek"] = 0;
                dtCerpani.Rows.InsertAt(rowDodatek, 0);
              }
              else
              {
                DataRow rowDodatek = dtCerpani.NewRow();
                rowDodatek["uroven"] = "";
                rowDodatek["znacka"] = znackaDodatek;
                rowDodatek["nazev"] = nazevDodatek;
                rowDodatek["kodObj"] = (int)(c1FlexObjekty.DataSource as DataTable).Rows[i]["KodStavba"];
                rowDodatek["vybrano"] = true;
                rowDodatek["prvek"] = 0;
                dtCerpani.Rows.InsertAt(rowDodatek, 0);
              }

              DataRow row = dtCerpani.NewRow();
              row["uroven"] = (c1FlexObjekty.DataSource as DataTable).Rows[i]["UrovenImp"].ToString().Trim();
              row["znacka"] = (c1FlexObjekty.DataSource as DataTable).Rows[i]["ZnackaImp"].ToString().Trim();
              row["nazev"] = (c1FlexObjekty.DataSource as DataTable).Rows[i]["NazevImp"].ToString().Trim();
              row["kodObj"] = (int)(c1FlexObjekty.DataSource as DataTable).Rows[i]["KodStavba"];
              row["vybrano"] = false;
              row["prvek"] = 1;
              dtCerpani.Rows.InsertAt(row, 0);

              // vyse becomes the level of the parent being looked for. A level that fails to parse
              // counts as 0, giving -1.
              int.TryParse((c1FlexObjekty.DataSource as DataTable).Rows[i]["UrovenImp"].ToString().Trim(), out vyse);
              vyse -= 1;
            }

            // Going upward, the first row whose level equals vyse is the nearest ancestor.
            // Example: A level 1, B level 2, C level 3 over-drawn. At C, vyse = 2. B matches, vyse
            // = 1. A matches, vyse = 0. The result is A(2), B(2), C(1), addendum(0).
            int.TryParse((c1FlexObjekty.DataSource as DataTable).Rows[i]["UrovenImp"].ToString().Trim(), out vzrustaji);

            if (vyse == vzrustaji)
            {
              DataRow row = dtCerpani.NewRow();
              row["uroven"] = (c1FlexObjekty.DataSource as DataTable).Rows[i]["UrovenImp"].ToString().Trim();
              row["znacka"] = (c1FlexObjekty.DataSource as DataTable).Rows[i]["ZnackaImp"].ToString().Trim();
              row["nazev"] = (c1FlexObjekty.DataSource as DataTable).Rows[i]["NazevImp"].ToString().Trim();
              // Ancestor rows carry kodObj -1, so they take no part in the addendum lookups by
              // object code.
              row["kodObj"] = -1;
              row["vybrano"] = false;
              row["prvek"] = 2;
              dtCerpani.Rows.InsertAt(row, 0);

              int.TryParse((c1FlexObjekty.DataSource as DataTable).Rows[i]["UrovenImp"].ToString().Trim(), out vyse);
              vyse -= 1;
            }
          }

          c1FlexGridCerpani.DataSource = dtCerpani;

          // Grid columns 1 to 6 follow the table's columns: uroven, znacka, nazev, vybrano,
          // kodObj, prvek.
          c1FlexGridCerpani.Cols[1].TextAlign = TextAlignEnum.CenterCenter;

          c1FlexGridCerpani.Cols[1].Caption = StringResource.GetString("strParovaniZBVUroven");
          c1FlexGridCerpani.Cols[2].Caption = StringResource.GetString("strParovaniZBVZnacka");
          c1FlexGridCerpani.Cols[3].Caption = StringResource.GetString("strParovaniZBVNazev");
          c1FlexGridCerpani.Cols[4].Caption = StringResource.GetString("strParovaniZBVNavrhovyZBV");

          c1FlexGridCerpani.Cols[1].Width = 100;
          c1FlexGridCerpani.Cols[2].Width = 100;
          c1FlexGridCerpani.Cols[3].Width = 250;
          c1FlexGridCerpani.Cols[4].Width = 200;


          c1FlexGridCerpani.Cols[1].AllowDragging = false;
          c1FlexGridCerpani.Cols[2].AllowDragging = false;
          c1FlexGridCerpani.Cols[3].AllowDragging = false;
          c1FlexGridCerpani.Cols[4].AllowDragging = false;

          // Column 4 (vybrano) stays editable. c1FlexGridCerpani_AfterEdit limits the effect of
          // edits to addendum rows.
          c1FlexGridCerpani.Cols[1].AllowEditing = false;
          c1FlexGridCerpani.Cols[2].AllowEditing = false;
          c1FlexGridCerpani.Cols[3].AllowEditing = false;

          c1FlexGridCerpani.Cols[0].Visible = false;
          c1FlexGridCerpani.Cols[5].Visible = false;
          c1FlexGridCerpani.Cols[6].Visible = false;

          // Row 0 is the header. Data rows are styled by prvek: addendum italic, over-drawn object
          // bold, ancestor gray.
          for (int j = 0; j < c1FlexGridCerpani.Rows.Count; j++)
          {
            c1FlexGridCerpani.Rows[j].Height = 17;

            if (j == 0)
            {
              CellStyle sinactive = c1FlexGridCerpani.Rows[j].StyleNew;
              sinactive.Font = new Font(c1FlexObjekty.Font.Name, 8.25f, FontStyle.Regular);
              c1FlexGridCerpani.Rows[j].Style = sinactive;
            }
            else
            {
              int prvek = (int)c1FlexGridCerpani[j, "prvek"];
              switch (prvek)
              {
                case 0:
                  CellStyle stylDodatek = c1FlexGridCerpani.Rows[j].StyleNew;
                  stylDodatek.Font = new Font(c1FlexObjekty.Font.Name, 8.25f, FontStyle.Italic);
                  c1FlexGridCerpani.Rows[j].Style = stylDodatek;
                  break;
                case 1:
                  CellStyle stylBC = c1FlexGridCerpani.Rows[j].StyleNew;
                  stylBC.Font = new Font(c1FlexObjekty.Font.Name, 8.25f, FontStyle.Bold);
                  c1FlexGridCerpani.Rows[j].Style = stylBC;
                  break;
                case 2:
                  CellStyle stylInactive = c1FlexGridCerpani.Rows[j].StyleNew;
                  stylInactive.ForeColor = Color.Gray;
                  stylInactive.Font = new Font(c1FlexObjekty.Font.Name, 8.25f, FontStyle.Regular);
                  c1FlexGridCerpani.Rows[j].Style = stylInactive;
                  break;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Opens the unit catalogue, preselecting the row's current code if there is one. A confirmed
    /// choice becomes kod_nova. vytvorit is then set from whether a code is present, so the two
    /// columns stay consistent.
    /// </summary>
    private void c1FlexMJ_CellButtonClick(object sender, RowColEventArgs e)
    {
      AspeClient.modulCiselniky.frmCisMJ frm = new frmCisMJ();

      try
      {
        // Any failure while preselecting is swallowed, so the dialog still opens, just without a
        // preselected code.
        if (c1FlexMJ[e.Row, "kod_nova"] != null && c1FlexMJ[e.Row, "kod_nova"] != DBNull.Value)
        {
          frm.pgsCisMJ1.KodVety = (int)c1FlexMJ[e.Row, "kod_nova"];
        }
      }
      catch
      {
      }

      frm.ShowDialog();

      if (frm.DialogResult == DialogResult.OK)
      {
        c1FlexMJ[e.Row, "kod_nova"] = frm.pgsCisMJ1.KodVety;
      }

      if (c1FlexMJ[e.Row, "kod_nova"] == null || c1FlexMJ[e.Row, "kod_nova"] == DBNull.Value)
      {
        c1FlexMJ[e.Row, "vytvorit"] = true;
      }
      else
      {
        c1FlexMJ[e.Row, "vytvorit"] = false;
      }
    }

    /// <summary>
    /// The create checkbox can only be switched on by hand, which also clears the paired code.
    /// Unticking it is reverted. It becomes false only by choosing a code in the catalogue dialog.
    /// </summary>
    private void c1FlexMJ_AfterEdit(object sender, RowColEventArgs e)
    {
      if (c1FlexMJ.Cols[e.Col].Name == "vytvorit")
      {
        if ((bool)c1FlexMJ[e.Row, e.Col])
        {
          c1FlexMJ[e.Row, "kod_nova"] = DBNull.Value;
        }

        if (!(bool)c1FlexMJ[e.Row, e.Col])
        {
          c1FlexMJ[e.Row, e.Col] = true;
        }
      }
    }

    /// <summary>
    /// Calls NastavPanelDodatky again whenever an addendum grid column is resized.
    /// </summary>
    private void c1FlexGridDodatky_AfterResizeColumn(object sender, RowColEventArgs e)
    {
      NastavPanelDodatky();
    }

    /// <summary>
    /// Acts only on the ellipsis column and on rows tied to a real object (kodObj not -1). That
    /// object must have a prvek 1 row in the addendum grid, because its first match is indexed
    /// directly.
    /// </summary>
    private void c1FlexGridDodatky_CellButtonClick(object sender, RowColEventArgs e)
    {
      if (c1FlexGridDodatky.Cols[e.Col].ComboList == "..." && (int)c1FlexGridDodatky[e.Row, "kodObj"] != -1)
      {
        DataTable dtRozp = new DataTable();
        dtRozp.Columns.Add("znacka", typeof(string));
        dtRozp.Columns.Add("nazev", typeof(string));
        DataRow row = null;

        // The first entry is the object itself from its prvek 1 row. The object's existing addenda
        // from dtDodVar follow it.
        DataRow allRow = dtRozp.NewRow();
        allRow["znacka"] = (c1FlexGridDodatky.DataSource as DataTable).Select("prvek = 1 and kodObj = " + (int)c1FlexGridDodatky[e.Row, "kodObj"])[0]["znacka"];
        allRow["nazev"] = (c1FlexGridDodatky.DataSource as DataTable).Select("prvek = 1 and kodObj = " + (int)c1FlexGridDodatky[e.Row, "kodObj"])[0]["nazev"];
        dtRozp.Rows.Add(allRow);

        foreach (DataRow rowRozp in dtDodVar.Select("kodObj = " + (int)c1FlexGridDodatky[e.Row, "kodObj"]))
        {
          row = dtRozp.NewRow();
          row["znacka"] = rowRozp["znackaDod"];
          row["nazev"] = rowRozp["nazevDod"];
          dtRozp.Rows.Add(row);
        }

        TreeViewKombo kombo = new TreeViewKombo(var, false, true, dtRozp);
        kombo.ShowDialog();
      }
    }

    /// <summary>
    /// Going back, each page from 2 to 5 is checked against its grid. If the grid is unbound or has
    /// no rows, or for pages 3 and 4 no visible rows, the index drops by one. The handler then
    /// reruns with null arguments, which it never reads, so consecutive empty pages are skipped in
    /// one step.
    /// </summary>
    private void wizardControl1_BackClick(object sender, CancelEventArgs e)
    {
      switch (wizardControl1.SelectedIndex)
      {
        case 2:
          if (c1FlexGridDodatky.DataSource == null || (c1FlexGridDodatky.DataSource as DataTable).Rows.Count == 0)
          {
            wizardControl1.SelectedIndex = wizardControl1.SelectedIndex - 1;
            wizardControl1_BackClick(null, null);
          }
          break;
        case 3:
          if (c1FlexGridSD.DataSource == null)
          {
            wizardControl1.SelectedIndex = wizardControl1.SelectedIndex - 1;
            wizardControl1_BackClick(null, null);
          }
          else
          {
            bool visible = false;

            // Grid row 0 is the header, so data rows run from 1 to the table's row count. Rows
            // hidden by filtering do not count.
            for (int i = 1; i <= (c1FlexGridSD.DataSource as DataTable).Rows.Count; i++)
            {
              if (c1FlexGridSD.Rows[i].Visible)
              {
                visible = true;
                break;
              }
            }

            if (!visible)
            {
              wizardControl1.SelectedIndex = wizardControl1.SelectedIndex - 1;
              wizardControl1_BackClick(null, null);
            }
          }
          break;
        case 4:
          if (c1FlexPolozky.DataSource == null)
          {
            wizardControl1.SelectedIndex = wizardControl1.SelectedIndex - 1;
            wizardControl1_BackClick(null, null);
          }
          else
          {
            bool visible = false;

            for (int i = 1; i <= (c1FlexPolozky.DataSource as DataTable).Rows.Count; i++)
            {
              if (c1FlexPolozky.Rows[i].Visible)
              {
                visible = true;
                break;
              }
            }

            if (!visible)
            {
              wizardControl1.SelectedIndex = wizardControl1.SelectedIndex - 1;
              wizardControl1_BackClick(null, null);
            }
          }
          break;
        case 5:
          if (c1FlexGridCerpani.DataSource == null || (c1FlexGridCerpani.DataSource as DataTable).Rows.Count == 0)
          {
            wizardControl1.SelectedIndex = wizardControl1.SelectedIndex - 1;
            wizardControl1_BackClick(null, null);
          }
          break;
      }
    }

    /// <summary>
    /// Shows only units still marked for creation, or all units when unchecked. It relies on
    /// NastavMJ having bound a DataView.
    /// </summary>
    private void chbPouzeChybDvojice_CheckedChanged(object sender, System.EventArgs e)
    {
      if (chbPouzeChybDvojice.Checked)
      {
        if (c1FlexMJ.DataSource != null)
        {
          (c1FlexMJ.DataSource as DataView).RowFilter = "vytvorit = true";
        }
      }
      else
      {
        if (c1FlexMJ.DataSource != null)
        {
          (c1FlexMJ.DataSource as DataView).RowFilter = string.Empty;
        }
      }
    }

    #region Control events
    /// <summary>
    /// Ticks every addendum row. Object and ancestor rows keep vybrano false.
    /// </summary>
    private void bVse_Click(object sender, EventArgs e)
    {
      foreach (DataRow row in (c1FlexGridCerpani.DataSource as DataTable).Rows)
      {
        if ((int)row["prvek"] == 0)
        {
          row["vybrano"] = true;
        }
      }
    }

    private void bNic_Click(object sender, EventArgs e)
    {
      foreach (DataRow row in (c1FlexGridCerpani.DataSource as DataTable).Rows)
      {
        if ((int)row["prvek"] == 0)
        {
          row["vybrano"] = false;
        }
      }
    }

    /// <summary>
    /// Toggles only addendum rows, whose vybrano is always set when the table is built.
    /// </summary>
    private void bInverze_Click(object sender, EventArgs e)
    {
      foreach (DataRow row in (c1FlexGridCerpani.DataSource as DataTable).Rows)
      {
        if ((int)row["prvek"] == 0)
        {
          row["vybrano"] = !((bool)row["vybrano"]);
        }
      }
    }

    /// <summary>
    /// A tick on an object or ancestor row is reset, so only addendum rows (prvek 0) can be chosen.
    /// </summary>
    private void c1FlexGridCerpani_AfterEdit(object sender, RowColEventArgs e)
    {
      if (c1FlexGridCerpani.Cols[e.Col].Name == "vybrano" && (int)c1FlexGridCerpani[e.Row, "prvek"] != 0)
      {
        c1FlexGridCerpani[e.Row, "vybrano"] = false;
      }
    }

    /// <summary>
    /// Page 6 can only be finished: Back and Cancel are disabled there. On every other page Finish
    /// is disabled.
    /// </summary>
    private void wizardControl1_SelectionChanged(object sender, EventArgs e)
    {
      if (wizardControl1.SelectedIndex == 6)
      {
        wizardControl1.FinishButton.Enabled = true;
        wizardControl1.BackButton.Enabled = false;
        wizardControl1.CancelButton.Enabled = false;
      }
      else
      {
        wizardControl1.FinishButton.Enabled = false;
      }
    }
    #endregion
  }
}
