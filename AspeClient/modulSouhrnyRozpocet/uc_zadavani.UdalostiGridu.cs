/*
 * Runs the budget-entry grid c1FlexGrid2 and its matrix selection. ZobrazCiselnik_seznamMatic lets
 * the user pick a matrix from a catalogue dialog, clears the values that depend on it when it
 * changes, reloads the variant's budget data and refills the grids. A grid edit goes through
 * BeforeEdit, which cancels cells that may not be written and stores the old value in
 * stara_hodnota. AfterEdit then parses and styles the new value, records the edited column in
 * CoByloEditovano, writes the row and calls RefreshData. RefreshData merges the stored rows and
 * the new rows with the current grid amounts, sends them to ProvedPrepocetSR and writes the
 * recomputed amounts back into the grid. The flags AKTUALIZE_DB, EDIT and first are shared state
 * read and set across these handlers.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.modulAspe.UzitecneTridy;
using AspeClient.modulCiselniky;
using AspeClient.modulCiselniky.KV_SR;
using AspeClient.Tools;
using C1.Win.C1FlexGrid;

namespace AspeClient.modulSouhrnyRozpocet
{
  public partial class uc_zadavani : AspeBaseControl, ISkeletAfter
  {
    /// <summary>
    /// Asks for the variant's matrix and reloads everything that depends on it. When no matrix is
    /// assigned yet and the user confirms leaving without one, it throws
    /// NullReferenceException("zadani"). button1_Click catches that exception to end the action
    /// quietly.
    /// </summary>
    public void
      ZobrazCiselnik_seznamMatic()
    {
      // Unsaved changes (AKTUALIZE_DB or AKTUALIZE_SKUT) are offered for saving only while the
      // first main tab is selected. Saving uses the year, investor and object currently chosen in
      // ucStromIR1.
      if (((TabControl)_hlavni.TabControlHlavni).SelectedTab == _hlavni.TabControlHlavni.TabPages[0])
      {
        if (AKTUALIZE_DB || AKTUALIZE_SKUT)
        {
          if (MessageBox.Show(this, StringResource.GetString("strMBSave"), "Aspe", MessageBoxButtons.YesNo) == DialogResult.Yes)
          {
            SaveAktual(_hlavni.ucStromIR1.ROK, _hlavni.ucStromIR1.INVESTOR, _hlavni.ucStromIR1.OBJEKT);
          }
        }
      }

      // The catalogue opens as a checkable grid in zsr display mode. When a matrix already exists,
      // its code from _invRozpocet[0] is preselected.
      frmCisSR frmCisSRBase = new frmCisSR();
      ((modulCiselniky.pgs.pgsCisBs)frmCisSRBase.pgsCisSR1).SetCheckableGrid = true;
      frmCisSRBase.pgsCisSR1.ZobrazeniInvDod = AspeClient.modulCiselniky.KV_SR.SR.enumZobrazeniInvDod.zsr;
      if (_hlavni._invRozpocet != null)
      {
        ((modulCiselniky.pgs.pgsCisBs)frmCisSRBase.pgsCisSR1).KodVety = (int)_hlavni._invRozpocet[0];
      }
      // ------------
      int kodMatrice = -1;
      // kodMatrice starts at -1, so the dialog is shown at least once. The loop repeats until a
      // code of 1 or more is obtained.
      while (kodMatrice < 1)
      {
        frmCisSRBase.ShowDialog();

        // With no matrix assigned, a choice is mandatory. Cancel asks whether to give up: OK in
        // that question throws, and any other answer keeps prompting.
        if (_hlavni._invRozpocet == null)
        {
          if (frmCisSRBase.DialogResult == DialogResult.OK)
          {
            kodMatrice = ((modulCiselniky.pgs.pgsCisBs)frmCisSRBase.pgsCisSR1).KodVety;
          }
          else
          {
            if (frmCisSRBase.DialogResult == DialogResult.Cancel && MessageBox.Show(StringResource.VratString("strNeniZadanaMatrice"), StringResource.VratString("strZadani"), MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
              throw new NullReferenceException("zadani");
            }
            // Re-prompts until OK yields a code. A code of 0 leaves this inner loop, but the outer
            // loop shows the dialog again because the code is still below 1.
            while (kodMatrice == -1)
            {
              MessageBox.Show(StringResource.GetString("strVyberMatrici"));
              frmCisSRBase.ShowDialog();
              if (frmCisSRBase.DialogResult == DialogResult.Cancel && MessageBox.Show(StringResource.VratString("strNeniZadanaMatrice"), StringResource.VratString("strZadani"), MessageBoxButtons.OKCancel) == DialogResult.OK)
              {
                throw new NullReferenceException("zadani");
              }
              if (frmCisSRBase.DialogResult == DialogResult.OK)
              {
                kodMatrice = ((modulCiselniky.pgs.pgsCisBs)frmCisSRBase.pgsCisSR1).KodVety;
              }
            }
          }
        }
        else
        {
          // With a matrix already assigned, cancelling keeps the stored code. The loop therefore
          // ends after one pass unless the stored code is below 1.
          if (frmCisSRBase.DialogResult == DialogResult.OK)
          {
            kodMatrice = ((modulCiselniky.pgs.pgsCisBs)frmCisSRBase.pgsCisSR1).KodVety;
          }
          else
          {
            kodMatrice = (int)_hlavni._invRozpocet[0];
          }
        }
      }
      frmCisSRBase.Dispose();
      bool zmena_matice = false;
      // Dependent values are deleted when no matrix was stored or the chosen code differs from the
      // stored one. A failure there is only shown in a message box, and processing continues.
      if (_hlavni._invRozpocet == null || kodMatrice != (int)_hlavni._invRozpocet[0])
      {
        try
        {
          modulSRControl.AktualniModulSR.SmazHodnoty_Po_Zmene_Matrice(_hlavni._kodVarianty, kodMatrice);
        }
        catch (Exception chyba)
        {
          MessageBox.Show(chyba.Message.ToString());
        }
        zmena_matice = true;
        // The data is reloaded after the deletion, so _invRozpocet and polozkyDS reflect the new
        // matrix. Items 1 and 2 of _invRozpocet fill the two text boxes.
        _hlavni._invRozpocet = modulSRControl.AktualniModulSR.VratInvRozpocet(_hlavni._kodVarianty);
        polozkyDS = modulSRControl.AktualniModulSR.VratDataRozpoctu_varianta(_hlavni._kodVarianty);
        textBox1.Text = _hlavni._invRozpocet[1].ToString();
        textBox2.Text = _hlavni._invRozpocet[2].ToString();
        indVzorce.Clear();

        // Actual values are also deleted for the variant, and Zmenena_Matrice_SR records that the
        // matrix changed.
        modulSRControl.AktualniModulSR.SmazSkutecnost(_hlavni._kodVarianty);
        Zmenena_Matrice_SR = true;
      }
      else
      {
        // zmena_matice is true on both branches, so AktualizujGridy always receives true here.
        zmena_matice = true;
      }

      // Formulas are reassigned to the variant on every call, even when the matrix stayed the
      // same.
      modulSRControl.AktualniModulSR.PriradVzorceVariante(_hlavni._kodVarianty, Convert.ToInt32(_hlavni._invRozpocet[0]));

      AktualizujGridy(zmena_matice);

      // Budget rows are loaded only when both tree views have a selection. The Tag of the
      // treeView1 node and the Text of the treeView2 node are each converted to int and passed as
      // one-element lists.
      if (_hlavni.ucStromIR1 != null && _hlavni.ucStromIR1.treeView1.SelectedNode != null && _hlavni.ucStromIR1.treeView2.SelectedNode != null)
      {

        ArrayList indexy_oj = new ArrayList();
        indexy_oj.Add(Convert.ToInt32(_hlavni.ucStromIR1.treeView1.SelectedNode.Tag));
        ArrayList indexy_pod = new ArrayList();
        indexy_pod.Add(Convert.ToInt32(_hlavni.ucStromIR1.treeView2.SelectedNode.Text));
        DataSet dsPolRozpoctu = modulSRControl.AktualniModulSR.VratDataRozpoctuProNovuTabulku(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], indexy_oj, indexy_pod, 0, true);
        this.NactiDataSR(dsPolRozpoctu);
      }
      // AKTUALIZE_DB is reset here even when the user declined saving at the start.
      AKTUALIZE_DB = false;
    }

    /// <summary>
    /// Recomputes derived amounts after an edit on a working copy, so polozkyDS keeps its loaded
    /// values. Rows not yet saved, from new_polozky, are included in the recalculation.
    /// </summary>
    private void RefreshData()
    {
      //zkopírování polozkyDS pro možnost manipulace pøi zachování hodnotu polozkyDs 
      DataSet polozkyPom = this.polozkyDS.Copy();
      foreach (DataRow novy_radek in this.new_polozky.Tables[0].Rows)
      {
        polozkyPom.Tables[0].ImportRow(novy_radek);
      }
      // These four columns exist only in the copy and are filled from the grid below.
      polozkyPom.Tables[0].Columns.Add("oc_inv", typeof(decimal));
      polozkyPom.Tables[0].Columns.Add("oc_inv_skutecnost", typeof(decimal));
      polozkyPom.Tables[0].Columns.Add("oc_celkem", typeof(decimal));
      polozkyPom.Tables[0].Columns.Add("oc_celkem_skutecnost", typeof(decimal));

      foreach (DataRow radek in polozkyPom.Tables[0].Rows)
      {
        // Maps each row to its grid row by looking up k_psr as kod in dsStruktura, trimming that
        // row's znacka and passing it to FindKey. Select(...)[0] throws if no structure row has
        // that code.
        int indexGridu = FindKey(this.dsStruktura.Tables[0].Select("kod=" + radek["k_psr"])[0]["znacka"].ToString().Trim());
        radek["oc_inv"] = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[indexGridu, "oc_inv"]);
        radek["oc_inv_skutecnost"] = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[indexGridu, "oc_inv_skutecnost"]);
        radek["oc_celkem"] = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[indexGridu, "oc_celkem"]);
        radek["oc_celkem_skutecnost"] = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[indexGridu, "oc_celkem_skutecnost"]);
      }
      /* p?idani ?adku EK do SR var */
      if (this._hlavni.ucStromIR1.treeView3.SelectedNode.Parent == null)
      {
        // Reached only when treeView3's selected node has no parent. Structure rows with typ_psr 0
        // and typ_vypoctu 0 or 1 are added to the copy if missing, or overwritten if present. In
        // both cases all six amounts are taken from the grid row found by znacka.
        DataRow[] radky = this.dsStruktura.Tables[0].Select("typ_psr = 0 and ((typ_vypoctu = 1) or (typ_vypoctu = 0))");
        foreach (DataRow radek in radky)
        {
          DataRow[] hledanyRadek = polozkyPom.Tables[0].Select("k_psr = " + radek["kod"]);
          if (hledanyRadek.Length == 0)
          {
            DataRow novy_radek = polozkyPom.Tables[0].NewRow();
            int indexGridu = FindKey(radek["znacka"].ToString().Trim());
            novy_radek["k_psr"] = radek["kod"];
            novy_radek["oc"] = SdileneFce.PrevodNaDecimal((this.c1FlexGrid2[indexGridu, "oc"]));
            novy_radek["oc_skutecnost"] = SdileneFce.PrevodNaDecimal((this.c1FlexGrid2[indexGridu, "oc_skutecnost"]));
            novy_radek["oc_inv"] = SdileneFce.PrevodNaDecimal((this.c1FlexGrid2[indexGridu, "oc_inv"]));
            novy_radek["oc_inv_skutecnost"] = SdileneFce.PrevodNaDecimal((this.c1FlexGrid2[indexGridu, "oc_inv_skutecnost"]));
            novy_radek["oc_celkem"] = SdileneFce.PrevodNaDecimal((this.c1FlexGrid2[indexGridu, "oc_celkem"]));
            novy_radek["oc_celkem_skutecnost"] = SdileneFce.PrevodNaDecimal((this.c1FlexGrid2[indexGridu, "oc_celkem_skutecnost"]));
            polozkyPom.Tables[0].Rows.Add(novy_radek);
          }
          else
          {
            int indexGridu = FindKey(radek["znacka"].ToString().Trim());
            hledanyRadek[0]["oc"] = SdileneFce.PrevodNaDecimal((this.c1FlexGrid2[indexGridu, "oc"]));
            hledanyRadek[0]["oc_skutecnost"] = SdileneFce.PrevodNaDecimal((this.c1FlexGrid2[indexGridu, "oc_skutecnost"]));
            hledanyRadek[0]["oc_inv"] = SdileneFce.PrevodNaDecimal((this.c1FlexGrid2[indexGridu, "oc_inv"]));
            hledanyRadek[0]["oc_inv_skutecnost"] = SdileneFce.PrevodNaDecimal((this.c1FlexGrid2[indexGridu, "oc_inv_skutecnost"]));
            hledanyRadek[0]["oc_celkem"] = SdileneFce.PrevodNaDecimal((this.c1FlexGrid2[indexGridu, "oc_celkem"]));
            hledanyRadek[0]["oc_celkem_skutecnost"] = SdileneFce.PrevodNaDecimal((this.c1FlexGrid2[indexGridu, "oc_celkem_skutecnost"]));

          }
        }
      }

      // The recalculation takes the variant, the matrix code and the working set. It returns rows
      // keyed by k_psr, which are written back into the grid below.
      DataSet dsPocPSRSpoctene = modulSRControl.AktualniModulSR.ProvedPrepocetSR(_hlavni._kodVarianty, (int)_hlavni._invRozpocet[0], polozkyPom);

      //SPočítané řádky v dsPocPSRSpoctene je potøeba zaktualizovat do gridu


      if (INDEX > 0)
      {
        // Runs only when INDEX is above 0. znacka and indexGridu are reused for each recomputed
        // row.
        int indexGridu;
        string znacka = "";
        // On every call except the first, content is cleared from row 3 down before writing. After
        // an actual-value edit (CoByloEditovano 2), the whole column span from oc_skutecnost to
        // zbyva is cleared; otherwise only the zbyva and oc columns are. The first call just
        // clears the flag.
        if (!this.first)
        {
          try
          {
            if (CoByloEditovano == 2)
            {
              CellRange cr = this.c1FlexGrid2.GetCellRange(3, ((RowCol)this.c1FlexGrid2.Cols["oc_skutecnost"]).Index, this.c1FlexGrid2.Rows.Count - 1, ((RowCol)this.c1FlexGrid2.Cols["zbyva"]).Index);
              cr.Clear(ClearFlags.Content);
            }
            else
            {

              CellRange cr = this.c1FlexGrid2.GetCellRange(3, ((RowCol)this.c1FlexGrid2.Cols["zbyva"]).Index, this.c1FlexGrid2.Rows.Count - 1, ((RowCol)this.c1FlexGrid2.Cols["zbyva"]).Index);
              cr.Clear(ClearFlags.Content);
              cr = this.c1FlexGrid2.GetCellRange(3, ((RowCol)this.c1FlexGrid2.Cols["oc"]).Index, this.c1FlexGrid2.Rows.Count - 1, ((RowCol)this.c1FlexGrid2.Cols["oc"]).Index);
              cr.Clear(ClearFlags.Content);
            }
          }
          catch
          {
          }
        }
        else
        {
          first = false;
        }
        foreach (DataRow dr in dsPocPSRSpoctene.Tables[0].Rows)
        {
          try
          {
            string obj = dsStruktura.Tables[0].Select("kod=" + dr["k_psr"].ToString())[0]["znacka"].ToString();
            znacka = obj.Trim();

            indexGridu = FindKey(znacka);

            // Rows for which FindKey gives 0 or less are skipped.
            if (indexGridu > 0)
            {
              // oc is written back only after a plan edit (1), and oc_skutecnost only after an
              // actual edit (2). The four inv and celkem columns are always written.
              if (CoByloEditovano == 1)
              {
                this.c1FlexGrid2[indexGridu, "oc"] = SdileneFce.PrevodNaDecimal(dr["oc"]);
              }
              if (CoByloEditovano == 2)
              {
                this.c1FlexGrid2[indexGridu, "oc_skutecnost"] = SdileneFce.PrevodNaDecimal(dr["oc_skutecnost"]);
              }

              this.c1FlexGrid2[indexGridu, "oc_inv"] = SdileneFce.PrevodNaDecimal(dr["oc_inv"]);
              this.c1FlexGrid2[indexGridu, "oc_inv_skutecnost"] = SdileneFce.PrevodNaDecimal(dr["oc_inv_skutecnost"]);
              this.c1FlexGrid2[indexGridu, "oc_celkem"] = SdileneFce.PrevodNaDecimal(dr["oc_celkem"]);
              this.c1FlexGrid2[indexGridu, "oc_celkem_skutecnost"] = SdileneFce.PrevodNaDecimal(dr["oc_celkem_skutecnost"]);

              // Each remaining amount is plan minus actual. For example, oc_inv 1000 and
              // oc_inv_skutecnost 250 give inv_zbyva 750. The plan is read from the grid cell just
              // written, and the actual from the recomputed row.
              this.c1FlexGrid2[indexGridu, "inv_zbyva"] = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[indexGridu, "oc_inv"]) -
                                                          SdileneFce.PrevodNaDecimal(dr["oc_inv_skutecnost"]);
              this.c1FlexGrid2[indexGridu, "zbyva_celkem"] = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[indexGridu, "oc_celkem"]) -
                                                             SdileneFce.PrevodNaDecimal(dr["oc_celkem_skutecnost"]);
              this.c1FlexGrid2[indexGridu, "zbyva"] = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[indexGridu, "oc"]) -
                                                      SdileneFce.PrevodNaDecimal(dr["oc_skutecnost"]);
              // A negative zbyva gets the chyba style. Once the difference is zero or more, a cell
              // still styled chyba takes the style of the znacka cell in the same row.
              if ((SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[indexGridu, "oc"]) - SdileneFce.PrevodNaDecimal(dr["oc_skutecnost"])) < 0)
              {
                CellRange cr = this.c1FlexGrid2.GetCellRange(indexGridu, ((RowCol)this.c1FlexGrid2.Cols["zbyva"]).Index);
                cr.Style = this.c1FlexGrid2.Styles["chyba"];
              }
              else
              {
                if (this.c1FlexGrid2.GetCellRange(indexGridu, ((RowCol)this.c1FlexGrid2.Cols["zbyva"]).Index).Style.Name == "chyba")
                {
                  CellRange cr = this.c1FlexGrid2.GetCellRange(indexGridu, ((RowCol)this.c1FlexGrid2.Cols["zbyva"]).Index);
                  cr.Style = this.c1FlexGrid2.GetCellRange(indexGridu, ((RowCol)this.c1FlexGrid2.Cols["znacka"]).Index).Style;
                }
              }
            }

          }
          catch
          {
          }
        }
        // EDIT becomes true only after the grid holds recomputed data. AfterEdit records changes
        // only while EDIT is true.
        EDIT = true;
      }
    }

    /// <summary>
    /// Handles a finished cell edit: it toggles node rows from the header checkbox, or stores a
    /// numeric entry and triggers recalculation.
    /// </summary>
    private void c1FlexGrid2_AfterEdit_1(object sender, RowColEventArgs e)
    {
      // The znacka checkbox in header row 2 collapses (checked) or expands (unchecked) every node
      // row from 3 up to INDEX - 1. After that the handler returns.
      if (e.Row == 2 && e.Col == ((RowCol)this.c1FlexGrid2.Cols["znacka"]).Index)
      {

        CellRange cr = this.c1FlexGrid2.GetCellRange(2, ((RowCol)this.c1FlexGrid2.Cols["znacka"]).Index);

        for (int i = 3; i < this.INDEX; i++)
        {
          if (this.c1FlexGrid2.Rows[i].IsNode)
          {
            if (cr.Checkbox == CheckEnum.Checked)
            {
              this.c1FlexGrid2.Rows[i].Node.Expanded = false;
            }
            else
            {
              this.c1FlexGrid2.Rows[i].Node.Expanded = true;
            }
          }
        }
        return;
      }

      // Edits in the celbut column are not processed here.
      if (e.Col != ((RowCol)this.c1FlexGrid2.Cols["celbut"]).Index)
      {
        // převezmu si zadaný údaj
        object stOC = this.c1FlexGrid2[e.Row, e.Col].ToString().Trim();
        decimal OC;
        OC = 0;
        // pokusim se zadaný text konvertovat na desetinný èíslo
        try { OC = Convert.ToDecimal(stOC); }
        catch { }
        if (OC == -1 && this.c1FlexGrid2[e.Row, e.Col].ToString() != string.Empty)// konverze se nezdaøila
        {
          OC = 0;
          CellRange rg = this.c1FlexGrid2.GetCellRange(e.Row, ((RowCol)this.c1FlexGrid2.Cols[e.Col]).Index, e.Row, ((RowCol)this.c1FlexGrid2.Cols[e.Col]).Index);
          rg.Style = this.c1FlexGrid2.Styles["chyba"];
        }
        else if (OC == -1 && this.c1FlexGrid2[e.Row, e.Col].ToString() == string.Empty)
        {
          //prazdna hodnota je povolena
          return;
        }
        else
        {
          // A value that converts gets the planedit style in the oc column or the skutedit style
          // in the oc_skutecnost column. Other columns keep their style.
          if (this.c1FlexGrid2.Cols[e.Col].Name == "oc")
          {
            CellRange rg = this.c1FlexGrid2.GetCellRange(e.Row, ((RowCol)this.c1FlexGrid2.Cols[e.Col]).Index, e.Row, ((RowCol)this.c1FlexGrid2.Cols[e.Col]).Index);
            rg.Style = this.c1FlexGrid2.Styles["planedit"];
          }
          else if (this.c1FlexGrid2.Cols[e.Col].Name == "oc_skutecnost")
          {
            CellRange rg = this.c1FlexGrid2.GetCellRange(e.Row, ((RowCol)this.c1FlexGrid2.Cols[e.Col]).Index, e.Row, ((RowCol)this.c1FlexGrid2.Cols[e.Col]).Index);
            rg.Style = this.c1FlexGrid2.Styles["skutedit"];
          }
        }
        // uložím hodnotu do gridu


        this.c1FlexGrid2.SetData(e.Row, e.Col, OC);
        // Compared with stara_hodnota, which BeforeEdit stored. Typing 150 over 150 therefore
        // triggers no write and no recalculation.
        if (this.stara_hodnota != SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[e.Row, e.Col]))
        {
          Cursor cur = Cursor.Current;
          Cursor.Current = Cursors.WaitCursor;
          if (EDIT) //na true se to nastavuje pri nacitani dat ... pokud je false, pak se nemuseji zaznamenavat zmeny
          {
            // CoByloEditovano tells RefreshData which columns to clear and write back: 1 for plan,
            // 2 for actual, 0 for any other column. ZapisRadek records the row, and AKTUALIZE_DB
            // marks unsaved changes.
            if (this.c1FlexGrid2.Cols[e.Col].Name.Trim() == "oc")
            {
              CoByloEditovano = 1;
            }
            else if (this.c1FlexGrid2.Cols[e.Col].Name.Trim() == "oc_skutecnost")
            {
              CoByloEditovano = 2;
            }
            else
            {
              CoByloEditovano = 0;
            }
            ZapisRadek(e.Row, e.Col);
            AKTUALIZE_DB = true;
          }
          // RefreshData runs even when EDIT is false, so the grid is recalculated without the
          // change being recorded.
          RefreshData();
          Cursor.Current = Cursors.Default;
        }
      }
    }

    /// <summary>
    /// Decides whether a cell may be edited and stores its current value for comparison in
    /// AfterEdit.
    /// </summary>
    private void c1FlexGrid2_BeforeEdit_1(object sender, RowColEventArgs e)
    {
      // During UI loading the edit is cancelled, but checking continues, and the finally block
      // still stores the old value.
      if (this._hlavni.UILOAD)
      {
        e.Cancel = true;
      }
      #region omezeni zapisu

      // Without write permission every edit is cancelled, including the header checkbox.
      if (this._hlavni.PravoZapisu == false)
      {
        e.Cancel = true;
        return;
      }
      // Row 2 is the header, where only the znacka checkbox can be changed.
      try
      {
        //hlavi?ka
        if (e.Row == 2 && e.Col != ((RowCol)this.c1FlexGrid2.Cols["znacka"]).Index)
        {
          e.Cancel = true;
          return;
        }

        // ?e?im pouze checkbox
        if (e.Row == 2 && e.Col == ((RowCol)this.c1FlexGrid2.Cols["znacka"]).Index)
        {
          return;
        }
        // When a tree lacks a selection, when the first node of treeView1 or treeView2 is
        // selected, or when ucZadavani is the same object as ucZadavani2, only cells styled celbut
        // stay editable.
        if (this._hlavni.ucStromIR1.treeView1.SelectedNode == null || this._hlavni.ucStromIR1.treeView2.SelectedNode == null ||
            this._hlavni.ucStromIR1.treeView1.SelectedNode == this._hlavni.ucStromIR1.treeView1.Nodes[0] ||
            this._hlavni.ucStromIR1.treeView2.SelectedNode == this._hlavni.ucStromIR1.treeView2.Nodes[0] || this._hlavni.ucZadavani == this._hlavni.ucZadavani2)
        {

          CellRange cr = this.c1FlexGrid2.GetCellRange(e.Row, e.Col);
          try
          {
            if (cr.Style == null || cr.Style.Name != "celbut")
            {
              e.Cancel = true;
              return;
            }
          }
          catch
          {
          }
        }
        else
        {
          // Otherwise a cell is editable unless its style is notEditable, text, chyba, planneedit
          // or skutnneedit.
          CellRange cr = this.c1FlexGrid2.GetCellRange(e.Row, e.Col);
          try
          {
            if (cr.Style != null)
            {
              CellStyle stylPBuni = cr.Style;
              if (stylPBuni.Name == "notEditable" || stylPBuni.Name == "text" || stylPBuni.Name == "chyba" ||
                  stylPBuni.Name == "planneedit" || stylPBuni.Name == "skutnneedit")
              {
                e.Cancel = true;
              }
            }
          }
          catch
          {
          }
        }
      }
      catch (Exception chyba)
      {
        string message = chyba.Message;
      }
      #endregion
      #region zapamatovani si predchozi hodnoty
      finally
      {
        // The finally block runs on every path, early returns included. stara_hodnota is reset to
        // 0 and then, for columns above index 5 that hold data, set to the cell's decimal value. A
        // result of -1 from PrevodNaDecimal is stored as 0.
        this.stara_hodnota = 0;
        if (e.Col > 5 && this.c1FlexGrid2[e.Row, e.Col] != null)
        {
          this.stara_hodnota = SdileneFce.PrevodNaDecimal(this.c1FlexGrid2[e.Row, e.Col]);
          if (this.stara_hodnota == -1)
          {
            this.stara_hodnota = 0;
          }
        }
        try
        {
          int i = e.Col;
          int j = ((RowCol)this.c1FlexGrid2.Cols["vzorec"]).Index;
        }
        catch { }
      }
      #endregion
    }

    /// <summary>
    /// Shows the row's formula (vzorec) as a tooltip over cells whose row UserData is a DataRow
    /// with typ_vypoctu "0". If reading the row fails, the tooltip is deactivated.
    /// </summary>
    private void c1FlexGrid2_MouseMove_1(object sender, MouseEventArgs e)
    {
      try
      {
        string strTip;
        C1FlexGrid c1l = (C1FlexGrid)sender;

        HitTestInfo tInfo = c1l.HitTest(e.X, e.Y);
        if ((tInfo.Row < c1l.Rows.Count) && (tInfo.Type == HitTestTypeEnum.Cell && tInfo.Row != -1))
        {
          try
          {
            toolTip.Active = true;
            if (((DataRow)c1FlexGrid2.Rows[tInfo.Row].UserData)["typ_vypoctu"].ToString().Trim() == "0")
            {
              strTip = (StringResource.GetString("strVzorec") + " : " +
                              ((DataRow)c1FlexGrid2.Rows[tInfo.Row].UserData)["vzorec"].ToString().Trim());
              toolTip.SetToolTip(c1l, strTip);
            }
          }
          catch { toolTip.Active = false; }
        }

      }
      catch (Exception exc)
      {
        exc.ToString();
      }
    }

    /// <summary>
    /// Saves the column layout after a drag, so the new column order persists.
    /// </summary>
    private void c1FlexGrid2_AfterDragColumn_1(object sender, DragRowColEventArgs e)
    {
      this.ulozKonfiguraci();
    }

    /// <summary>
    /// Saves the column layout after a resize, so the new widths persist.
    /// </summary>
    private void c1FlexGrid2_AfterResizeColumn_1(object sender, RowColEventArgs e)
    {
      this.ulozKonfiguraci();
    }

    /// <summary>
    /// panel2 keeps a height of 50 pixels, and the grid takes the control's remaining height.
    /// </summary>
    private void uc_zadavani_SizeChanged(object sender, EventArgs e)
    {
      this.panel2.Size = new Size(this.panel2.Size.Width, 50);
      this.c1FlexGrid2.Size = new Size(this.c1FlexGrid2.Size.Width, this.Size.Height - 50);
    }

    private void uc_zadavani_Load(object sender, EventArgs e)
    {
      // Docking to fill happens only at run time; a designer host is present only on the design
      // surface.
      if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
        this.Dock = DockStyle.Fill;
    }

    /// <summary>
    /// On the first paint while the first tab is selected, the control switches to the second tab,
    /// forces an update, switches back and clears first. Because RefreshData also reads first,
    /// whichever of them runs first clears it for the other.
    /// </summary>
    private void uc_zadavani_Paint(object sender, PaintEventArgs e)
    {
      if (this.first && ((TabControl)this._hlavni.TabControlHlavni).SelectedTab == this._hlavni.TabControlHlavni.TabPages[0])
      {
        ((TabControl)this._hlavni.TabControlHlavni).SelectedTab = this._hlavni.TabControlHlavni.TabPages[1];
        this.Update();
        ((TabControl)this._hlavni.TabControlHlavni).SelectedTab = this._hlavni.TabControlHlavni.TabPages[0];
        this.first = false;
      }
    }

    /// <summary>
    /// A NullReferenceException from the matrix selection ends the click without touching the text
    /// boxes.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
      try
      {
        ZobrazCiselnik_seznamMatic();
      }
      catch (NullReferenceException)
      {
        return;
      }
      textBox1.Text = _hlavni._invRozpocet[1].ToString();
      textBox2.Text = _hlavni._invRozpocet[2].ToString();
    }

  }

}
