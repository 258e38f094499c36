/*
 * Lets the user pair one order's units of measure and partners with records already in the archive
 * database before the order is copied there. The constructor stores the order code and calls
 * NactiParovani. That method loads the archive's records and the order's codes from the server's
 * budget module. It marks each order row as matched to an archive record or to be created, then
 * binds both sets to two grids. Grid edits and a picker dialog change each row's pairing. The copy
 * button writes every row's old and new code as XML into ParovaneMJaPartneri and closes with
 * DialogResult.OK; cancelling closes and leaves that stream untouched.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.IO;
using System.Xml;
using AspeServer;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.TabControls;

namespace AspeClient.modulAspe.Komponenty
{
	/// <summary>
	/// Párování MJ a partnerů při kopii stavby do archivu.
	/// </summary>
	public class KopieStavbyDoArchivuParovani : AspeClient.Tools.AspeBaseForm
	{
		/// <summary>
		/// Order code from the constructor; it is the only entry queued when asking the server for
		/// the order's unit and partner codes.
		/// </summary>
		private int kZakazky;

    /// <summary>
    /// хранит пары зонений в формате xml
    /// </summary>
    private MemoryStream parovaneMJaPartneri;


    /// <summary>
    /// хранит пары зонений в формате xml
    /// </summary>
    public MemoryStream ParovaneMJaPartneri
    {
      get { return parovaneMJaPartneri; }
      set { parovaneMJaPartneri = value; }
    }

    private IContainer components;
    private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chkChybDvojice;
    private AspeClient.SdileneCtrls.TabControls.AspeTabControl2 tabControl1;
    private System.Windows.Forms.TabPage tabPage1;
    public C1.Win.C1FlexGrid.C1FlexGrid c1FlexMJ;
    private System.Windows.Forms.TabPage tabPage2;
    public C1.Win.C1FlexGrid.C1FlexGrid c1FlexPartneri;
    private System.Windows.Forms.Button bKopirovat;
    private System.Windows.Forms.Button bStorno;
    private System.Windows.Forms.Panel panel1;

    
    public KopieStavbyDoArchivuParovani(int kZakazka)
		{
			InitializeComponent();

      Text = StringResource.GetString("strKopieSdoArch");
      bKopirovat.Text = StringResource.GetString("strKopirovatSdoArch");
      bStorno.Text = StringResource.GetString("strStornoSdoArch");
      chkChybDvojice.Text = StringResource.GetString("strPouzeChbDvojiceSdoArch");
      tabPage1.Text = StringResource.GetString("strSdoArchMJ");
      tabPage2.Text = StringResource.GetString("strSdoArchPartneri");

      // NactiParovani reads this field, so it must be set before the call below.
      this.kZakazky = kZakazka;

      // Loading runs once, here; the check box filter applied inside it uses the check box state
      // at construction time.
      NactiParovani();

		}


    /// <summary>
    /// Builds two working tables, f for units and tt for partners, from the order's codes. Each row
    /// starts paired to itself and is then looked up in the archive data: a match repoints kod_nova
    /// to the archive code, and no match clears kod_nova and sets vytvorit. The tables are shown
    /// through sorted DataViews whose filter follows chkChybDvojice. Shared counter in2 tracks the
    /// row index alongside each foreach.
    /// </summary>
    public void NactiParovani()
    {
      Queue<int> fronta = new Queue<int>();
      fronta.Enqueue(kZakazky);

      AspeServer.Interface.ImodulRozpocet ImR = SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
      // Archive data with tables "MJ" and "Partneri"; when it holds a single table, that table
      // carries err_txt rows describing server errors instead.
      DataSet ds = ImR.VratDataMJaPartneriProArchivDB();		// data просто с базы
      // The order's own unit and partner codes, the left side of every pairing; may be null, in
      // which case the matching below is skipped.
      DataSet DataCiselnikuSParovanim = ImR.VratKodyMJProKopirovaniSdoA(fronta); // uloz parovane kody

      //karakulki do pole znacek MJ v ds, při práci s daty ze servery se jedna o chybu
      if (ds.Tables.Count == 1)
      {
        // Each error becomes one line, e.g. two rows give " - first\n - second\n".
        string chybovyText = "";
        foreach (DataRow r in ds.Tables[0].Rows)
        {
          chybovyText += " - " + r["err_txt"].ToString() + "\n";
        }
        MessageBox.Show(chybovyText, StringResource.GetString("strASPE"), MessageBoxButtons.OK);
        // Closing and returning skips all grid setup.
        Close();
        return;
      }

      DataRow r3;
      int in2 = 0;

      #region данные из АПСЕ-мена
      
      #region MJ
      // ДАННЫЕ ЕДИНИЦ ИЗМЕРЕНИЯ
      DataTable f = new DataTable();
      // kod_nova and znacka_nova hold the paired archive record, vytvorit means a new archive
      // record is to be created, and existuje means a match was found.
      f.Columns.Add("kod", typeof(int));            //  код - свой или объекта    
      f.Columns.Add("znacka");								//  называние
      f.Columns.Add("znacka_jazyk");
      f.Columns.Add("nazev");												// название							
      f.Columns.Add("nazev_jazyk");																	// название
      f.Columns.Add("symbol");																
      f.Columns.Add("razitko");
      f.Columns.Add("k_stavdata");
      f.Columns.Add("kod_nova");
      f.Columns.Add("znacka_nova");
      f.Columns.Add("vytvorit",typeof(bool));
      f.Columns.Add("existuje",typeof(bool));
      
      //обрезаем пробелы в знаках единиц измерения
      foreach (DataRow r1 in ds.Tables["MJ"].Rows)
      {
        // Archive marks are trimmed so the lookups below, which trim the order's marks, compare
        // like with like, e.g. "m2 " becomes "m2".
        ds.Tables["MJ"].Rows[in2]["znacka"] = ds.Tables["MJ"].Rows[in2]["znacka"].ToString().Trim();
        in2+=1;
      }

      // The counter is reset because the loop below indexes f rows with it.
      in2 = 0;

      //Если тЗаблица не данные объекта то копируем
      if (ds.Tables[0].TableName == "MJ" &&
          DataCiselnikuSParovanim != null)
      {
        
        //добавляем к объектным ед измерения все есть в APSE
        f.Merge(DataCiselnikuSParovanim.Tables["MJ"]);

        // Apostrophes are doubled for the Select filter expression, so a mark o'k is searched as
        // 'o''k'.
        foreach (DataRow r1 in f.Rows)
        {
          f.Rows[in2]["kod_nova"] = f.Rows[in2]["kod"];
          f.Rows[in2]["znacka_nova"] = f.Rows[in2]["znacka"];

          if (ds.Tables["MJ"].Select("znacka = '" + r1["znacka"].ToString().Trim().Replace("'", "''") + "'").Length != 0)
          {
            // When several archive units share a mark, the first one found is used.
            r3 = ds.Tables["MJ"].Select("znacka = '" + r1["znacka"].ToString().Trim().Replace("'", "''") + "'")[0];

            // Both branches mark the unit as existing and not to be created; the else branch also
            // points kod_nova at the archive unit's code.
            if (r3["kod"] == r1["kod"])
            {
              f.Rows[in2]["vytvorit"] = false;
              f.Rows[in2]["existuje"] = true;
            }
            else
            {
              f.Rows[in2]["vytvorit"] = false;
              f.Rows[in2]["existuje"] = true;
              f.Rows[in2]["kod_nova"] = r3["kod"];
            }
          }
          else
          {
            // No archive unit has this mark, so the row has no pairing and is flagged for
            // creation.
            f.Rows[in2]["kod_nova"] = DBNull.Value;
            f.Rows[in2]["vytvorit"] = true;
            f.Rows[in2]["existuje"] = false;
          }

          in2 += 1;

        }

        DataView s = new DataView(f);
        s.Sort = "znacka";			//сортируем по знаку

        s.Sort = "znacka";
        // When checked, only rows flagged for creation are shown.
        if (chkChybDvojice.Checked)
        {
          s.RowFilter = "vytvorit = true";

        }
        else
        {
          s.RowFilter = string.Empty;

        }

        c1FlexMJ.DataSource = s;

        // Maps archive unit codes to their marks for display in the new-unit columns.
        ListDictionary cdList = new ListDictionary();

        // Key -1 maps to empty text, so a row whose kod_nova is -1 shows a blank new unit.
        cdList.Add(-1, "");

        // пункты списка
        foreach (DataRow r5 in ds.Tables["MJ"].Rows)
          cdList.Add((int)r5["kod"], r5["znacka"].ToString());

        // закрываем некоторые столбцы
        for (int Col = c1FlexMJ.Cols.Count - 1; Col >= 0; Col--)
        {
          // Any column not named below is hidden by giving it zero width.
          C1.Win.C1FlexGrid.Column ccc = c1FlexMJ.Cols[Col];
          switch (ccc.Name)
          {
            case "kod": break;
            case "znacka": break;
            case "nazev": break;
            case "kod_nova": break;
            case "znacka_nova": break;
            case "nazev_nova": break;
            case "vytvorit": break;
            default:
              c1FlexMJ.Cols[Col].Width = 0;
              break;
          }

        }

        // The "..." combo list gives this column a cell button; clicking it raises
        // CellButtonClick, which opens the unit picker.
        C1.Win.C1FlexGrid.Column cc = c1FlexMJ.Cols["znacka_nova"];

        cc.DataMap = cdList;          // bind dictionary
        cc.Caption = "";							// set  zaglavie
        cc.ComboList = "...";					  // podoljni spisok
        cc.Width = SdileneObjekty.SirkaScrollBoxu() + 1;//dlinna kolomki

        cc.AllowResizing = false;
        // The hidden kod_nova column uses the same map, so its codes resolve to archive marks.
        c1FlexMJ.Cols["kod_nova"].DataMap = cdList;
        c1FlexMJ.Cols["kod_nova"].AllowSorting = true;
        c1FlexMJ.Cols["kod_nova"].Visible = false;

        c1FlexMJ.Cols["znacka_nova"].Visible = true;
        c1FlexMJ.Cols["znacka_nova"].Width = 150;
        c1FlexMJ.Cols["nazev"].Caption = "";
        c1FlexMJ.Cols["znacka"].Caption = StringResource.GetString("strMJ");
        c1FlexMJ.Cols["znacka"].Width = 80;

        c1FlexMJ.Cols["znacka_nova"].Caption = StringResource.GetString("strNovaMJ");

        c1FlexMJ.Cols["vytvorit"].Visible = true;
        c1FlexMJ.Cols["vytvorit"].Caption = StringResource.GetString("strVytvorit");
        c1FlexMJ.Cols["kod"].Visible = false;
      };


      #endregion

      #region Partneri
      // данные партнеров
      DataTable tt = new DataTable();
      // Like the unit table, but partners also carry a name and an ico on each side, so a pairing
      // copies all of them.
      tt.Columns.Add("kod", typeof(int));            //  код - своя или объекта    
      tt.Columns.Add("znacka");								//  называние
      tt.Columns.Add("nazev");												// название							
      tt.Columns.Add("ico");
      tt.Columns.Add("kod_nova");
      tt.Columns.Add("znacka_nova");
      tt.Columns.Add("nazev_nova");
      tt.Columns.Add("ico_nova");
      tt.Columns.Add("vytvorit", typeof(bool));
      tt.Columns.Add("existuje", typeof(bool));

      in2 = 0;

      //обрезаем пробелы в знаках партнеров
      foreach (DataRow r1 in ds.Tables["Partneri"].Rows)
      {
        ds.Tables["Partneri"].Rows[in2]["znacka"] = ds.Tables["Partneri"].Rows[in2]["znacka"].ToString().Trim();
        in2 += 1;
      }

      // Scratch table holding the archive partners that share the current row's ico; it is cleared
      // for each row.
      DataTable HodnotyIco = new DataTable();
      HodnotyIco.Columns.Add("kod");
      HodnotyIco.Columns.Add("znacka");
      HodnotyIco.Columns.Add("ico");

      in2 = 0;

        //если таблица не содержит данных из базы
        if (ds.Tables[1].TableName == "Partneri" &&
            DataCiselnikuSParovanim != null)
        {
          //добавляем найденных партнеров с бд
          tt.Merge(DataCiselnikuSParovanim.Tables["Partneri"]);

          // Matching is done in two steps: ico first, then mark among those. Example: order
          // partner ico 123 with mark ABC, and archive rows with ico 123 marked ABC and XYZ; the
          // row pairs to ABC's code. If neither archive row were marked ABC, the row would be
          // flagged for creation.
          foreach (DataRow r2 in tt.Rows)
          {
            tt.Rows[in2]["kod_nova"] = tt.Rows[in2]["kod"];
            tt.Rows[in2]["znacka_nova"] = tt.Rows[in2]["znacka"];
            tt.Rows[in2]["nazev_nova"] = tt.Rows[in2]["nazev"];
            tt.Rows[in2]["ico_nova"] = tt.Rows[in2]["ico"];

            //проверяем совпадения названия или ио
            if (ds.Tables["Partneri"].Select("ico = '" + r2["ico"].ToString().Trim().Replace("'", "''") + "'").Length != 0)
            {
              HodnotyIco.Clear();
              foreach (DataRow r4 in ds.Tables["Partneri"].Select("ico = '" + r2["ico"].ToString().Trim().Replace("'", "''") + "'"))
              {

                r3 = HodnotyIco.NewRow();
                r3["kod"] = r4["kod"];
                r3["znacka"] = r4["znacka"];
                r3["ico"] = r4["ico"];

                HodnotyIco.Rows.Add(r3);
              }


              if (HodnotyIco.Select("znacka = '" + r2["znacka"].ToString().Trim().Replace("'", "''") + "'").Length != 0)
              {
                r3 = HodnotyIco.Select("znacka = '" + r2["znacka"].ToString().Trim().Replace("'", "''") + "'")[0];
                if (r3["kod"] == r2["kod"])
                {
                  tt.Rows[in2]["vytvorit"] = false;
                  tt.Rows[in2]["existuje"] = true;
                }
                else
                {
                  tt.Rows[in2]["vytvorit"] = false;
                  tt.Rows[in2]["existuje"] = true;
                  tt.Rows[in2]["kod_nova"] = r3["kod"];
                }

                // The new name is taken from the archive partner whose code was matched.
                tt.Rows[in2]["nazev_nova"] = ds.Tables["Partneri"].Select("kod = " + r3["kod"])[0]["nazev"];
              }
              else
              {
                tt.Rows[in2]["kod_nova"] = DBNull.Value;
                tt.Rows[in2]["vytvorit"] = true;
                tt.Rows[in2]["existuje"] = false;
              }
            }
            else
            {
              // No archive partner has this ico, so the row is flagged for creation with no
              // pairing.
              tt.Rows[in2]["kod_nova"] = DBNull.Value;
              tt.Rows[in2]["vytvorit"] = true;
              tt.Rows[in2]["existuje"] = false;
            }

            in2 += 1;
          }
        }

          // This runs whether or not the order data arrived; without it the grid shows the empty
          // table.
          DataView y = new DataView(tt);
          y.Sort = "znacka";				//сортируем по знаку

          if (chkChybDvojice.Checked) 
          {
            y.RowFilter = "vytvorit = true";
            
          }
          else
          {
            y.RowFilter = string.Empty;
            
          };
          
          c1FlexPartneri.DataSource = y;

          // As for units, every column not listed is hidden by zero width.
          for (int Col = c1FlexPartneri.Cols.Count - 1; Col >= 0; Col--)
          {
            C1.Win.C1FlexGrid.Column ccc = c1FlexPartneri.Cols[Col];
            switch (ccc.Name)
            {
              case "kod": break;
              case "znacka": break;
              case "nazev": break;
              case "kod_nova": break;
              case "ico": break;
              case "ico_nova": break;
              case "znacka_nova": break;
              case "nazev_nova": break;
              case "vytvorit": break;
              default:
                c1FlexPartneri.Cols[Col].Width = 0;
                break;
            }

          }

          c1FlexPartneri.Cols["znacka"].Width = 120;
          c1FlexPartneri.Cols["znacka"].Caption = StringResource.GetString("strPartner");
          c1FlexPartneri.Cols["nazev"].Caption = StringResource.GetString("STRName");
          
          c1FlexPartneri.Cols["znacka_nova"].Width = 180;
          // The "..." combo list gives new-partner cells a button that opens the partner picker.
          c1FlexPartneri.Cols["znacka_nova"].ComboList = "...";
          c1FlexPartneri.Cols["znacka_nova"].AllowResizing = false;
          c1FlexPartneri.Cols["znacka_nova"].AllowDragging = false;
          c1FlexPartneri.Cols["znacka_nova"].Caption = StringResource.GetString("strNovyPartner");
          c1FlexPartneri.Cols["nazev_nova"].Width = 300;
          c1FlexPartneri.Cols["nazev_nova"].Caption = StringResource.GetString("STRName");

          c1FlexPartneri.Cols["ico_nova"].Caption = StringResource.GetString("STRico");
          
          c1FlexPartneri.Cols["ico"].Caption = StringResource.GetString("STRico");

          c1FlexPartneri.Cols["kod_nova"].Visible = false;
          c1FlexPartneri.Cols["vytvorit"].AllowEditing = false;
          c1FlexPartneri.Cols["vytvorit"].AllowResizing= false;
          c1FlexPartneri.Cols["vytvorit"].AllowDragging = false;
          c1FlexPartneri.Cols["vytvorit"].Caption = StringResource.GetString("strVytvorit");
          c1FlexPartneri.Cols["kod"].Visible = false;
      }

    #endregion
    #endregion

    //отработка нажатия на чекбокс в таблице
    private void c1FlexMJ_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
    {
      //определяем что это за колонка
      switch (c1FlexMJ.Cols[e.Col].Name)
      {
        // A positive integer here means a real archive unit was chosen, so the row no longer needs
        // creating.
        case "kod_nova"://если мы изменилиы код новой позиции
          if (c1FlexMJ[e.Row, "kod_nova"] is int && int.Parse(c1FlexMJ[e.Row, "kod_nova"].ToString()) > 0)
          {
            c1FlexMJ[e.Row, "vytvorit"] = false;
          }
          break;
        case "vytvorit"://если мы изменили вид создание
          // Checking "create" on a row with no archive match sets kod_nova to -1, which shows
          // blank. On a row that already exists, the check is undone.
          if (Equals(c1FlexMJ[e.Row, "vytvorit"], true))//если мы отметили на создание то чистим
          {
            if (Equals(c1FlexMJ[e.Row, "existuje"], false))
            {
              c1FlexMJ[e.Row, "kod_nova"] = -1;
            }
            else
            {
              c1FlexMJ[e.Row, "vytvorit"] = false;
            }
          }
          else
          {
            // Unchecking is reverted to checked and the pairing reset to -1.
            c1FlexMJ[e.Row, "vytvorit"] = true;
            c1FlexMJ[e.Row, "kod_nova"] = -1;

          }

          break;
      }
      // Focus moves to the tab page after every edit.
      tabPage1.Focus();
    }

    private void c1FlexMJ_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e) {
      // Only grid column index 9 accepts editing; every other edit is cancelled.
      if (e.Col != 9) 
        e.Cancel = true; 
    }
    private void c1FlexMJ_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e) {

      // The picker is built from a fresh fetch of the archive's unit table.
      using (AspeClient.modulCiselniky.Partneri.frmCisArchivDB cisSaD = 
               new AspeClient.modulCiselniky.Partneri.frmCisArchivDB(SdileneObjekty.ModulASPESpravce.VratModulRozpocet().VratDataMJaPartneriProArchivDB().Tables["MJ"], true))
      {
        
        // Preselects the current pairing; text that is not a number leaves TryParse's 0.
        if (c1FlexMJ[e.Row, "kod_nova"] != null && c1FlexMJ[e.Row, "kod_nova"] != DBNull.Value)
        {
          int znacka;

          int.TryParse(c1FlexMJ[e.Row, "kod_nova"].ToString(), out znacka);

          cisSaD.KodVety = znacka;
        }

        if (cisSaD.ShowDialog(this) == DialogResult.OK)
        {
          // A returned record pairs the row to it. kod_nova has no declared type and so holds
          // strings, which is why -1 written earlier is compared as "-1".
          if (cisSaD.KodVety != -1)
          {
            c1FlexMJ[e.Row, "kod_nova"] = cisSaD.KodVety;
            c1FlexMJ[e.Row, "znacka_nova"] = cisSaD.ZnackaVybrana.ToString().Trim();
            c1FlexMJ[e.Row, "vytvorit"] = false;
            c1FlexMJ[e.Row, "existuje"] = true;
          }
          else if (Equals(c1FlexMJ[e.Row, "kod_nova"], "-1"))
            c1FlexMJ[e.Row, "vytvorit"] = true;
          else
            c1FlexMJ[e.Row, "vytvorit"] = false;
        }
      }

			
		}

    /// <summary>
    /// Same create rules as for units, but creating a partner also clears the paired mark and name.
    /// </summary>
    private void c1FlexPartneri_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e) {
      if (c1FlexPartneri.Cols[e.Col].Name == "vytvorit")
      {
        if (Equals(c1FlexPartneri[e.Row, "vytvorit"], true))
        {
          if (Equals(c1FlexPartneri[e.Row, "existuje"], false))
          {
            c1FlexPartneri[e.Row, "kod_nova"] = -1;
            c1FlexPartneri[e.Row, "znacka_nova"] = string.Empty;
            c1FlexPartneri[e.Row, "nazev_nova"] = string.Empty;
          }
          else
          {
            c1FlexPartneri[e.Row, "vytvorit"] = false;
          }
        }
        else
        {
          c1FlexPartneri[e.Row, "vytvorit"] = true;
          c1FlexPartneri[e.Row, "kod_nova"] = -1;
        }
      }
      tabPage2.Focus();
    }

    private void c1FlexPartneri_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e) {
      // Only grid column index 5 accepts editing; every other edit is cancelled.
      if (e.Col != 5) 
        e.Cancel = true; 
    }
    private void c1FlexPartneri_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e) {


      // Archive partners are fetched again on every button click.
      DataSet ds = SdileneObjekty.ModulASPESpravce.VratModulRozpocet().VratDataMJaPartneriProArchivDB();
      // Only cells in the "..." column open the picker.
      if (c1FlexPartneri.Cols[e.Col].ComboList == "...")
        {

          using (AspeClient.modulCiselniky.Partneri.frmCisArchivDB cisSaD 
                   = new AspeClient.modulCiselniky.Partneri.frmCisArchivDB(ds.Tables["Partneri"], false)) {
          
            if (c1FlexPartneri[e.Row, "kod_nova"] != null && c1FlexPartneri[e.Row, "kod_nova"] != DBNull.Value)
            {
              int znacka;

              int.TryParse(c1FlexPartneri[e.Row, "kod_nova"].ToString(), out znacka);

              cisSaD.KodVety = znacka;
            }

            // The result is read afterwards from the dialog's DialogResult property.
            cisSaD.ShowDialog();
        
            if (cisSaD.DialogResult == DialogResult.OK)
            {
              if (cisSaD.KodVety != -1)
              {
                    // A chosen partner fills code, mark, name and ico, and clears the create flag.
                    c1FlexPartneri[e.Row, "kod_nova"] = cisSaD.KodVety;
                    c1FlexPartneri[e.Row, "znacka_nova"] = cisSaD.ZnackaVybrana.ToString().Trim();
                    c1FlexPartneri[e.Row, "nazev_nova"] = cisSaD.NazevVybrany.ToString().Trim();
                    c1FlexPartneri[e.Row, "ico_nova"] = cisSaD.IcoVybrane.ToString().Trim();
                    c1FlexPartneri[e.Row, "vytvorit"] = false;
                    c1FlexPartneri[e.Row, "existuje"] = true;
                  }
                  else if (Equals(c1FlexPartneri[e.Row, "kod_nova"], "-1"))
                  {
                      c1FlexPartneri[e.Row, "vytvorit"] = true;
                  }
                  else
                  {
                      c1FlexPartneri[e.Row, "vytvorit"] = false;
                  };
              };
          };
        };

    }

    /// <summary>
    /// Filters are cleared first so that every row is written, not only those flagged for creation.
    /// </summary>
    private void bKopirovat_Click(object sender, System.EventArgs e)
		{
      ((DataView)c1FlexMJ.DataSource).RowFilter = string.Empty;
      ((DataView)c1FlexPartneri.DataSource).RowFilter = string.Empty;

      // The XML is built in XMLCache and copied into the second stream. Closing the XmlTextWriter
      // also closes XMLCache, while the copy stays open for the caller.
      MemoryStream XMLCache = new MemoryStream();
      MemoryStream PumpWthoutAutoClosing = new MemoryStream();

      using (System.Xml.XmlTextWriter XMLstreamer = new XmlTextWriter(XMLCache, System.Text.Encoding.UTF8))
      {
        XMLstreamer.Formatting = System.Xml.Formatting.Indented;
        // Produces <zameny><C_MJ><value kod1 kod2/>…</C_MJ><C_PARTNERI>…</C_PARTNERI></zameny>,
        // where kod1 is the order code and kod2 the paired archive code.
        XMLstreamer.WriteStartElement("zameny");
        XMLstreamer.WriteStartElement("C_MJ");

        // Starting at 1 skips the grid's header row; a row with no pairing writes kod2 as empty
        // text.
        for (int i = 1; i < c1FlexMJ.Rows.Count; i++)
        {
          XMLstreamer.WriteStartElement("value");
          XMLstreamer.WriteAttributeString("kod1", c1FlexMJ[i, "kod"].ToString());
          XMLstreamer.WriteAttributeString("kod2", c1FlexMJ[i, "kod_nova"].ToString());
          XMLstreamer.WriteEndElement();
        }

        XMLstreamer.WriteEndElement();
        XMLstreamer.WriteStartElement("C_PARTNERI");

        for (int i = 1; i < c1FlexPartneri.Rows.Count; i++)
        {
          XMLstreamer.WriteStartElement("value");
          XMLstreamer.WriteAttributeString("kod1", c1FlexPartneri[i, "kod"].ToString());
          XMLstreamer.WriteAttributeString("kod2", c1FlexPartneri[i, "kod_nova"].ToString());
          XMLstreamer.WriteEndElement();
        }

        XMLstreamer.WriteEndElement();
        XMLstreamer.WriteEndElement();

        // Flushing before the copy puts all buffered XML into XMLCache.
        XMLstreamer.Flush();
        XMLCache.WriteTo(PumpWthoutAutoClosing);
        XMLstreamer.Close();
        
      }

      // After WriteTo the copy's position is at its end, so a reader must rewind it first.
      ParovaneMJaPartneri = PumpWthoutAutoClosing;
      
      DialogResult = DialogResult.OK;
      Close();

		}

		private void bStorno_Click(object sender, System.EventArgs e)
		{
			Close();
		}

    /// <summary>
    /// Both grids always get the same filter: only rows flagged for creation, or all rows.
    /// </summary>
    private void chkChybDvojice_CheckedChanged(object sender, System.EventArgs e)
    {
      if (chkChybDvojice.Checked)
      {
        ((DataView)c1FlexMJ.DataSource).RowFilter = ((DataView)c1FlexPartneri.DataSource).RowFilter = "vytvorit = true";
      }
      else
      {
        ((DataView)c1FlexMJ.DataSource).RowFilter = ((DataView)c1FlexPartneri.DataSource).RowFilter = string.Empty;
      };
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// Creates the controls and wires the grid edit, cell button, check box and button handlers;
    /// errorProvider, toolTip and helpProvider come from the base form.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KopieStavbyDoArchivuParovani));
      this.chkChybDvojice = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
      this.tabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.c1FlexMJ = new C1.Win.C1FlexGrid.C1FlexGrid();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.c1FlexPartneri = new C1.Win.C1FlexGrid.C1FlexGrid();
      this.bKopirovat = new System.Windows.Forms.Button();
      this.bStorno = new System.Windows.Forms.Button();
      this.panel1 = new System.Windows.Forms.Panel();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.tabControl1.SuspendLayout();
      this.tabPage1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.c1FlexMJ)).BeginInit();
      this.tabPage2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.c1FlexPartneri)).BeginInit();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // chkChybDvojice
      // 
      resources.ApplyResources(this.chkChybDvojice, "chkChybDvojice");
      this.chkChybDvojice.Name = "chkChybDvojice";
      this.toolTip.SetToolTipTitle(this.chkChybDvojice, resources.GetString("chkChybDvojice.ToolTipTitle"));
      this.chkChybDvojice.UseVisualStyleBackColor = true;
      this.chkChybDvojice.CheckedChanged += new System.EventHandler(this.chkChybDvojice_CheckedChanged);
      // 
      // tabControl1
      // 
      resources.ApplyResources(this.tabControl1, "tabControl1");
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Controls.Add(this.tabPage2);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
      // 
      // tabPage1
      // 
      this.tabPage1.BackColor = System.Drawing.Color.Transparent;
      this.tabPage1.Controls.Add(this.c1FlexMJ);
      resources.ApplyResources(this.tabPage1, "tabPage1");
      this.tabPage1.Name = "tabPage1";
      this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // c1FlexMJ
      // 
      this.c1FlexMJ.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.c1FlexMJ, "c1FlexMJ");
      this.c1FlexMJ.Name = "c1FlexMJ";
      this.c1FlexMJ.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
      this.c1FlexMJ.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexMJ.Styles"));
      this.toolTip.SetToolTipTitle(this.c1FlexMJ, resources.GetString("c1FlexMJ.ToolTipTitle"));
      this.c1FlexMJ.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexMJ_BeforeEdit);
      this.c1FlexMJ.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexMJ_AfterEdit);
      this.c1FlexMJ.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexMJ_CellButtonClick);
      // 
      // tabPage2
      // 
      this.tabPage2.Controls.Add(this.c1FlexPartneri);
      resources.ApplyResources(this.tabPage2, "tabPage2");
      this.tabPage2.Name = "tabPage2";
      this.toolTip.SetToolTipTitle(this.tabPage2, resources.GetString("tabPage2.ToolTipTitle"));
      this.tabPage2.UseVisualStyleBackColor = true;
      // 
      // c1FlexPartneri
      // 
      this.c1FlexPartneri.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.c1FlexPartneri, "c1FlexPartneri");
      this.c1FlexPartneri.Name = "c1FlexPartneri";
      this.c1FlexPartneri.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
      this.helpProvider.SetShowHelp(this.c1FlexPartneri, ((bool)(resources.GetObject("c1FlexPartneri.ShowHelp"))));
      this.c1FlexPartneri.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexPartneri.Styles"));
      this.toolTip.SetToolTipTitle(this.c1FlexPartneri, resources.GetString("c1FlexPartneri.ToolTipTitle"));
      this.c1FlexPartneri.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexPartneri_BeforeEdit);
      this.c1FlexPartneri.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexPartneri_AfterEdit);
      this.c1FlexPartneri.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexPartneri_CellButtonClick);
      // 
      // bKopirovat
      // 
      resources.ApplyResources(this.bKopirovat, "bKopirovat");
      this.bKopirovat.Name = "bKopirovat";
      this.toolTip.SetToolTipTitle(this.bKopirovat, resources.GetString("bKopirovat.ToolTipTitle"));
      this.bKopirovat.UseVisualStyleBackColor = true;
      this.bKopirovat.Click += new System.EventHandler(this.bKopirovat_Click);
      // 
      // bStorno
      // 
      resources.ApplyResources(this.bStorno, "bStorno");
      this.bStorno.Name = "bStorno";
      this.toolTip.SetToolTipTitle(this.bStorno, resources.GetString("bStorno.ToolTipTitle"));
      this.bStorno.UseVisualStyleBackColor = true;
      this.bStorno.Click += new System.EventHandler(this.bStorno_Click);
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.White;
      this.panel1.Controls.Add(this.chkChybDvojice);
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
      // 
      // KopieStavbyDoArchivuParovani
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Control;
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.bStorno);
      this.Controls.Add(this.bKopirovat);
      this.Controls.Add(this.tabControl1);
      this.Name = "KopieStavbyDoArchivuParovani";
      this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
      this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.tabControl1.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.c1FlexMJ)).EndInit();
      this.tabPage2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.c1FlexPartneri)).EndInit();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
