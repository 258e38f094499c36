/*
 * Sets up five C1FlexGrid views of the import form in one pass. fg lists invoices, fg_polozky
 * their items, fg_sub the subcontractor rows, c1FlexGrid1 a further invoice breakdown and
 * FGrozpisInv the breakdown per place. For each grid it hides the key and internal columns, sets
 * captions from StringResource and makes the source columns read-only. It gives each "_nahrada"
 * column an ellipsis button instead, so those are the cells a user acts on. Two fields of fg get
 * DataMaps that turn stored codes into text. Several flags of the form decide which fg columns are
 * shown: ImportSeSdruzenymyFA, TELDAREL_EU_Fondy, velnevio, typ_F and typSdruzeni.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using C1.Win.C1FlexGrid;
using AspeClient.modulCiselniky;
using AspeClient.Tools;

namespace AspeClient.modulRealizace.Controls.Export
{
    public partial class ImportF8 : AspeBaseForm
    {
        /// <summary>
        /// Úprava gridu
        /// </summary>
        private void UpravaGridu()
        {
            #region column
            // Hiding a column only stops it being drawn; it stays bound, so code can still read
            // and write its values by name.
            fg.Cols["kod"].Visible = false;
            // Column 0 is the grid's fixed row-header column, not a data field; hiding it makes
            // the first visible column a data column.
            fg.Cols[0].Visible = false;
            fg.Cols["k_dodavatel"].Visible = false;
            fg.Cols["k_investor"].Visible = false;
            fg.Cols["dodavatel"].Visible = false;
            fg.Cols["dod_pl"].Visible = false;
            fg.Cols["inv_pl"].Visible = false;
            fg.Cols["investor"].Visible = false;

            // A ComboList of "..." puts an ellipsis button in the cell, and pressing it raises the
            // grid's cell-button event instead of opening a drop-down list. The same setting is
            // used on every "_nahrada" column in all five grids.
            fg.Cols["investor_nahrada"].ComboList = "...";
            fg.Cols["dodavatel_nahrada"].ComboList = "...";

            // Most remaining fields of the invoice row are hidden in one block. These are amounts
            // by rate, retention and advance values, dates and accounting codes, so the grid shows
            // mainly identifiers and their replacements.
            fg.Cols["por_cislo"].Visible = false;
            fg.Cols["zdan_obd"].Visible = false;
            fg.Cols["smlouva"].Visible = false;
            fg.Cols["smlouva_objednatel"].Visible = false;
            fg.Cols["k_ucet_obj2"].Visible = false;
            fg.Cols["odeslani"].Visible = false;
            fg.Cols["splatnost"].Visible = false;
            fg.Cols["za_zhotovitele"].Visible = false;
            fg.Cols["za_objednatele"].Visible = false;
            fg.Cols["kde"].Visible = false;
            fg.Cols["typ_zadani"].Visible = false;
            fg.Cols["cerpano_zaklad1"].Visible = false;
            fg.Cols["cerpano_zaklad2"].Visible = false;
            fg.Cols["cerpano_zaklad3"].Visible = false;
            fg.Cols["cerpano_valor1"].Visible = false;
            fg.Cols["cerpano_valor2"].Visible = false;
            fg.Cols["cerpano_valor3"].Visible = false;
            fg.Cols["valorizace_p"].Visible = false;
            fg.Cols["valorizace"].Visible = false;
            fg.Cols["sleva_p"].Visible = false;
            fg.Cols["zaklad1"].Visible = false;
            fg.Cols["zaklad2"].Visible = false;
            fg.Cols["zaklad3"].Visible = false;
            fg.Cols["dph1"].Visible = false;
            fg.Cols["dph2"].Visible = false;
            fg.Cols["dph3"].Visible = false;
            fg.Cols["nezaokrouhlovat_dph"].Visible = false;
            fg.Cols["pozastavka"].Visible = false;
            fg.Cols["pozastavka_p"].Visible = false;
            fg.Cols["zadrzne"].Visible = false;
            fg.Cols["zadrzne_p"].Visible = false;
            fg.Cols["zaloha_p"].Visible = false;
            fg.Cols["zaloha"].Visible = false;
            fg.Cols["typ_sazby_zaloha"].Visible = false;
            fg.Cols["dph_zaloha"].Visible = false;
            fg.Cols["zbyva"].Visible = false;
            fg.Cols["subd_int"].Visible = false;
            fg.Cols["subd_ext"].Visible = false;
            fg.Cols["eib"].Visible = false;
            fg.Cols["sr"].Visible = false;
            fg.Cols["fce_objednatel"].Visible = false;
            fg.Cols["fce_zhotovitel"].Visible = false;
            fg.Cols["uc_doklad"].Visible = false;
            fg.Cols["isprofin"].Visible = false;
            fg.Cols["datum_smlouvy"].Visible = false;
            fg.Cols["datum_smlouvy_obj"].Visible = false;
            // These two "_nahrada" columns get their ellipsis buttons here, in the middle of the
            // hiding block. Their captions are set further down.
            fg.Cols["id_partner_vlastnik_cd_nahrada"].ComboList = "...";
            fg.Cols["id_ucet_obj2_nahrada"].ComboList = "...";
            fg.Cols["k_vlastnik_cd"].Visible = false;
            fg.Cols["zaplaceno"].Visible = false;
            fg.Cols["dat_platby"].Visible = false;
            fg.Cols["k_varianta"].Visible = false;
            fg.Cols["zapocitatelne"].Visible = false;
            fg.Cols["var_symbol"].Visible = false;
            fg.Cols["sazba1"].Visible = false;
            fg.Cols["sazba2"].Visible = false;
            fg.Cols["sazba3"].Visible = false;
            fg.Cols["sazba_dph_zaloha"].Visible = false;
            fg.Cols["mesic_dan_obdobi"].Visible = false;
            fg.Cols["rok_dan_obdobi"].Visible = false;
            fg.Cols["czcpa"].Visible = false;
            fg.Cols["spravce_fa_torlador"].Visible = false;
            fg.Cols["poznamka"].Visible = false;
            fg.Cols["k_fa_sdruzeni"].Visible = false;
            fg.Cols["fa_sdruzeni"].Visible = false;
            fg.Cols["trid"].Visible = false;

            // Maps the stored prenes_DPH values 0, 1 and 2 to localized text. The keys are boxed
            // bytes, and a Hashtable treats a boxed byte and a boxed int of the same value as
            // different keys. So the map matches only if the column holds byte values.
            Hashtable prenesDPH = new Hashtable(3);
            prenesDPH.Add((byte)0, StringResource.GetString("strNeupl"));
            prenesDPH.Add((byte)1, StringResource.GetString("strPlPrijemce"));
            prenesDPH.Add((byte)2, StringResource.GetString("strPrenesDPH"));
            fg.Cols["prenes_DPH"].DataMap = prenesDPH;
            fg.Cols["prenes_DPH"].Caption = StringResource.GetString("strCapt");
            // prenes_DPH is display-only: the user sees the mapped text but cannot change the
            // code.
            fg.Cols["prenes_DPH"].AllowEditing = false;
            fg.Cols["prenes_DPH"].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;

            // Reads the list of allowed values for the typ_teldarel_faze_ZP field of the f_faktury
            // table, each with a numeric hodnota, a popis and a poradi. If the call returns null
            // or no rows, the column keeps the empty map created below.
            DataTable dt = SdileneObjekty.ModulASPESpravce.VratSeznamVyctovychTypu("f_faktury", "typ_teldarel_faze_ZP");
            Hashtable typCerpani = new Hashtable(0);
            if (dt != null && dt.Rows.Count > 0)
            {
                // The capacity equals the row count, so adding the rows does not make the table
                // grow.
                typCerpani = new Hashtable(dt.Rows.Count);
                // An empty filter selects every row, and the second argument sorts them by poradi
                // before they are added.
                DataRow[] results = dt.Select("", "poradi");
                foreach (DataRow dr in results)
                {
                    // The (int) cast unboxes, so it throws if hodnota is stored as any type other
                    // than Int32. A repeated hodnota makes Add throw, because Hashtable does not
                    // allow duplicate keys. popis is trimmed so padded text shows without trailing
                    // spaces.
                    typCerpani.Add((int)dr["hodnota"], dr["popis"].ToString().Trim());
                }
            }
            // The map is set whether or not the column is shown below. If the phase column later
            // becomes visible, its codes already show as text.
            fg.Cols["typ_teldarel_faze_ZP"].DataMap = typCerpani;

              // Only in this import mode are rows whose vyber value is null marked out, so that
              // those rows show no usable selection cell.
              if (ImportSeSdruzenymyFA)
              {
                  // Grid row 0 is the header, so data starts at row 1. Grid row j is read from
                  // dvFA row j - 1, which assumes that fg has one fixed row and lists dvFA in the
                  // same order.
                  for (int j = 1; j < fg.Rows.Count; j++)
                  {
                      // A DBNull vyber is the only case styled. Rows holding any value, true or
                      // false, keep the column's normal checkbox.
                      if (dvFA[j - 1]["vyber"] == System.DBNull.Value)
                      {
                          // The style removes everything that could make the cell look editable:
                          // Display None hides the value, an empty ComboList removes any list, a
                          // null ImageMap removes any images, and the same grey for text and
                          // background blanks the cell.
                          CellStyle cs = fg.Styles.Add("My");
                          cs.DefinedElements = (C1.Win.C1FlexGrid.StyleElementFlags)0xFFFF;
                          cs.Display = DisplayEnum.None;
                          cs.DataType = System.Type.GetType("String");
                          cs.Format = "";
                          cs.ComboList = "";
                          cs.BackColor = Color.LightGray;
                          cs.ForeColor = Color.LightGray;
                          cs.ImageMap = null;
                          // The style goes on this one cell only, so the other rows of the vyber
                          // column keep the column-wide look.
                          fg.SetCellStyle(j, fg.Cols["vyber"].Index, cs);
                      }
                  }
              }
            // The phase column is shown only under TELDAREL_EU_Fondy, and then read-only with its own
            // caption. Otherwise it stays hidden, even though its DataMap is already set.
            if (TELDAREL_EU_Fondy)
            {
                fg.Cols["typ_teldarel_faze_ZP"].Caption = StringResource.GetString("strCAptFazeFA");
                fg.Cols["typ_teldarel_faze_ZP"].AllowEditing = false;
                fg.Cols["typ_teldarel_faze_ZP"].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
                fg.Cols["typ_teldarel_faze_ZP"].Visible = true;
            }
            else
            {
                fg.Cols["typ_teldarel_faze_ZP"].Visible = false;
            }
           
            // The caption for id_ucet_obj2_nahrada is set again further down with the same
            // resource, so both lines give the same result.
            fg.Cols["id_ucet_obj2_nahrada"].Caption = StringResource.GetString("strnovyDrUcet");
            //texty sloupcu
            fg.Cols["id_partner_vlastnik_cd"].Visible = false;
            fg.Cols["id_partner_vlastnik_cd_ico"].Caption = StringResource.GetString("strVlCD");
            fg.Cols["id_partner_vlastnik_cd_nahrada"].Caption = StringResource.GetString("strVlCDnov");
            // For a company of type Zhotovitel with typSdruzeni equal to 0, both supplier columns
            // are hidden. In every other case the supplier ICO column is shown with a caption.
            // dodavatel_nahrada is then left visible with the caption set below.
            if ((typ_F == AspeSdilene.Enums.TYP_FIRMY.Zhotovitel) && (typSdruzeni == 0))
            {
                fg.Cols["dodavatel_ico"].Visible = false;
                fg.Cols["dodavatel_nahrada"].Visible = false;
            }
            else
            {
                fg.Cols["dodavatel_ico"].Caption = StringResource.GetString("strDodavatel");
            }
            fg.Cols["investor_ico"].Caption = StringResource.GetString("strInvestor");
            // An empty caption keeps the header of the selection checkbox column blank.
            fg.Cols["vyber"].Caption = "";
            // Under velnevio the znacka column gets a fixed literal caption instead of the
            // resource string.
            if (velnevio)
            {
                fg.Cols["znacka"].Caption = "ID faktury";
            }
            else
            {
                fg.Cols["znacka"].Caption = StringResource.GetString("strZnacka");
            }
            // The identifying columns, the period columns and the amount and type columns are all
            // made read-only. In fg only the "_nahrada" columns and the columns never touched here
            // keep the default editing.
            fg.Cols["znacka"].AllowEditing = false;
            fg.Cols["investor_ico"].AllowEditing = false;
            fg.Cols["dodavatel_ico"].AllowEditing = false;
            // fa_obd is hidden, while mesic and rok stay visible as separate read-only columns.
            fg.Cols["fa_obd"].Visible = false;
            fg.Cols["mesic"].Caption = StringResource.GetString("strMesic");
            fg.Cols["mesic"].AllowEditing = false;
            fg.Cols["rok"].AllowEditing = false;
            fg.Cols["investor_nahrada"].Caption = StringResource.GetString("strNovInv");
            fg.Cols["dodavatel_nahrada"].Caption = StringResource.GetString("strNovDod");
            fg.Cols["id_ucet_obj2"].Caption = StringResource.GetString("strDruhyUcet");
            fg.Cols["id_ucet_obj2"].AllowEditing = false;
            fg.Cols["zalohova_f"].Caption = StringResource.GetString("strZaloha");
            fg.Cols["zalohova_f"].AllowEditing = false;
            fg.Cols["valorizacni_f"].Caption = StringResource.GetString("strValorizacni");
            fg.Cols["valorizacni_f"].AllowEditing = false;
            fg.Cols["sleva"].AllowEditing = false;
            fg.Cols["celkem"].AllowEditing = false;
            fg.Cols["typ_pozastavka"].Caption = StringResource.GetString("strPOzastavka");
            fg.Cols["typ_pozastavka"].AllowEditing = false;
            fg.Cols["id_ucet_obj2_nahrada"].Caption = StringResource.GetString("strnovyDrUcet");
            fg.Cols["sleva_bez_valor"].Caption = StringResource.GetString("strSlevaBezValor");
            fg.Cols["sleva_bez_valor"].AllowEditing = false;
            fg.Cols["id_partner_vlastnik_cd_ico"].Caption = StringResource.GetString("strVlCD");
            fg.Cols["id_partner_vlastnik_cd_ico"].AllowEditing = false;
            fg.Cols["id_partner_vlastnik_cd_nahrada"].Caption = StringResource.GetString("strVlCDnov");
            fg.Cols["vystaveni"].Caption = StringResource.GetString("strVystaveni");
            #endregion
            #region fg_polozky

            // The item grid follows the same pattern as fg: keys and the per-rate split of amounts
            // are hidden, and id_objekt and id_psr are shown read-only beside their "_nahrada"
            // columns.
            fg_polozky.Cols["kod"].Visible = false;
            fg_polozky.Cols[0].Visible = false;
            fg_polozky.Cols["k_faktura"].Visible = false;
            fg_polozky.Cols["k_etapa"].Visible = false;
            fg_polozky.Cols["k_typ_psr"].Visible = false;
            fg_polozky.Cols["typ_polozky_fa"].Visible = false;
            fg_polozky.Cols["cerpano_zaklad1"].Visible = false;
            fg_polozky.Cols["cerpano_zaklad2"].Visible = false;
            fg_polozky.Cols["cerpano_zaklad3"].Visible = false;
            fg_polozky.Cols["cerpano_valor1"].Visible = false;
            fg_polozky.Cols["cerpano_valor2"].Visible = false;
            fg_polozky.Cols["cerpano_valor3"].Visible = false;
            fg_polozky.Cols["valorizace_p"].Visible = false;
            fg_polozky.Cols["sleva_p"].Visible = false;
            fg_polozky.Cols["zaklad1"].Visible = false;
            fg_polozky.Cols["zaklad2"].Visible = false;
            fg_polozky.Cols["zaklad3"].Visible = false;
            fg_polozky.Cols["dph1"].Visible = false;
            fg_polozky.Cols["dph2"].Visible = false;
            fg_polozky.Cols["dph3"].Visible = false;
            fg_polozky.Cols["pozastavka_p"].Visible = false;
            fg_polozky.Cols["subd_int"].Visible = false;
            fg_polozky.Cols["subd_ext"].Visible = false;

            // Each read-only source column is placed next to its "_nahrada" column with a matching
            // caption, so the user sees the imported value and its replacement side by side.
            fg_polozky.Cols["id_objekt"].Caption = StringResource.GetString("strOBJE");
            fg_polozky.Cols["id_objekt"].AllowEditing = false;
            fg_polozky.Cols["id_objekt_nahrada"].Caption = StringResource.GetString("strNovOb");
            fg_polozky.Cols["id_psr"].Caption = StringResource.GetString("strZnKL");
            fg_polozky.Cols["id_psr"].AllowEditing = false;
            fg_polozky.Cols["id_psr_nahrada"].Caption = StringResource.GetString("strnovZnKL");
            fg_polozky.Cols["id_objekt_nahrada"].ComboList = "...";
            fg_polozky.Cols["id_psr_nahrada"].ComboList = "...";

            // The computed amounts are made read-only, while zadrzne and zadrzne_p are only given
            // captions, so the grid's default editing applies to them.
            fg_polozky.Cols["valorizace"].AllowEditing = false;
            fg_polozky.Cols["sleva"].AllowEditing = false;
            fg_polozky.Cols["pozastavka"].AllowEditing = false;
            fg_polozky.Cols["celkem"].AllowEditing = false;
            //texty sloupcu
            fg_polozky.Cols["zadrzne"].Caption = StringResource.GetString("strZadrzne");
            fg_polozky.Cols["zadrzne_p"].Caption = StringResource.GetString("strZadrzne_p");
            fg_polozky.Cols["pozastavka"].Caption = StringResource.GetString("strPOzastavka");
            #endregion
            #region subdodavatel
            // The subcontractor grid hides its keys and the raw id_dodavatel, and shows the ICO
            // instead. Both the supplier and the subcontractor type can be replaced through
            // ellipsis buttons.
            fg_sub.Cols["kod"].Visible = false;
            fg_sub.Cols["k_faktura_polozka"].Visible = false;
            fg_sub.Cols["k_dodavatel"].Visible = false;
            fg_sub.Cols["k_typ_pkv"].Visible = false;
            fg_sub.Cols["id_dodavatel_nahrada"].ComboList = "...";
            //texty sloupcu
            fg_sub.Cols["id_dodavatel_nahrada"].Caption = StringResource.GetString("strNovDod");
            fg_sub.Cols["id_dodavatel_ico"].Caption = StringResource.GetString("strDodav");
            fg_sub.Cols["id_dodavatel"].Visible = false;
            fg_sub.Cols["id_dodavatel_ico"].AllowEditing = false;
            fg_sub.Cols["id_pkv"].Caption = StringResource.GetString("strTypSubd");
            fg_sub.Cols["id_pkv"].AllowEditing = false;
            fg_sub.Cols["cena"].AllowEditing = false;
            fg_sub.Cols["id_pkv_nahrada"].Caption = StringResource.GetString("strnovTypSubd");
            // int_ext and the fixed column 0 are hidden, and the ellipsis button for
            // id_pkv_nahrada is set last, after its caption.
            fg_sub.Cols["int_ext"].Visible = false;
            fg_sub.Cols[0].Visible = false;
            fg_sub.Cols["id_pkv_nahrada"].ComboList = "...";
            #endregion
            #region mimoryozpis
            // c1FlexGrid1 is set up only when it has a kod column, which also keeps the block from
            // running on a grid with no columns yet. Only kod is checked; the other names used in
            // this block must exist whenever kod does.
            if (c1FlexGrid1.Cols.Contains("kod"))
            { 
                c1FlexGrid1.Cols["kod"].Visible = false;
                c1FlexGrid1.Cols["k_faktura"].Visible = false;
                c1FlexGrid1.Cols[0].Visible = false;
                // Besides the hidden keys and fixed column, only the nazev column gets a caption;
                // all other columns keep their default headers.
                c1FlexGrid1.Cols["nazev"].Caption = StringResource.GetString("strNZ");
            }
            #endregion
            #region rozpis podle mist
            // The breakdown by place hides its keys, including k_splatka at the end of this block.
            // It shows the item and investor read-only next to their "_nahrada" columns.
            FGrozpisInv.Cols["kod"].Visible = false;
            FGrozpisInv.Cols["k_faktura"].Visible = false;
            FGrozpisInv.Cols["k_typ_sr"].Visible = false;
            FGrozpisInv.Cols["k_partner"].Visible = false;
            FGrozpisInv.Cols[0].Visible = false;
            //texty sloupcu
            FGrozpisInv.Cols["id_psr"].Caption = StringResource.GetString("strPolSR");
            FGrozpisInv.Cols["id_psr"].AllowEditing = false;
            FGrozpisInv.Cols["id_psr_nahrada"].Caption = StringResource.GetString("strNovPolSR");
            FGrozpisInv.Cols["id_partner_ico"].Caption = StringResource.GetString("strInvestor");
            FGrozpisInv.Cols["id_partner_ico"].AllowEditing = false;
            // The raw id_partner is hidden because the investor is shown through id_partner_ico,
            // which is read-only here.
            FGrozpisInv.Cols["id_partner"].Visible = false;
            FGrozpisInv.Cols["cena"].AllowEditing = false;
            FGrozpisInv.Cols["id_partner_nahrada"].Caption = StringResource.GetString("strNovInv");
            // Both replacement columns of this grid get ellipsis buttons. The same setting is used
            // for the "_nahrada" columns of fg, fg_polozky and fg_sub.
            FGrozpisInv.Cols["id_psr_nahrada"].ComboList = "...";
            FGrozpisInv.Cols["id_partner_nahrada"].ComboList = "...";
            FGrozpisInv.Cols["k_splatka"].Visible = false;
            #endregion
        }
    }
}
