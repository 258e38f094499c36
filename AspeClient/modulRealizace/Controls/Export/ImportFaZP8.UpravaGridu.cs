/*
 * Sets up the columns of the form's grids: it hides key and helper columns, sets captions from
 * StringResource or from literals, locks the columns holding loaded values, and gives replacement
 * columns an ellipsis button. The grids are handled in a fixed order: fg, fg_polozky, fg_sub,
 * c1FlexGrid1, FGrozpisInv, c1FGValorZP, c1FGZjistProt and c1FGPolVaorZP. Form state read along
 * the way decides which columns appear and whether some cells are greyed out: TELDAREL_EU_Fondy,
 * ImportSeSdruzenymyZP, typ_F, typSdruzeni, akt_zapocitat and the role returned by
 * RoleFirmy.TypFirmy(). Columns are found by name and two are moved by fixed index, so the grids
 * must already be bound with the expected columns.
 */
#region Using directives

using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Collections;
using AspeClient.Tools;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Data.SqlTypes;
using AspeClient.modulWorkflow;
using C1.Win.C1TrueDBGrid;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Aldemex.Dms.Shared.Enums;
using AspeSdilene.Enums;

#endregion

namespace AspeClient.modulRealizace.Controls.Export
{
	public partial class ImportFaZP8 : AspeClient.Tools.AspeBaseForm
	{
      

        /// <summary>
        /// Nearly every line looks a column up by name and sets one property on it, so the method
        /// assumes every column it names exists. Only c1FlexGrid1 and c1FGPolVaorZP are checked
        /// first. When a column is assigned more than once, the last assignment wins, and several
        /// captions below are deliberately overwritten later in the method.
        /// </summary>
        private void UpravaGridu()
        {

            //faktury
            fg.Cols["kod"].Visible = false;
            // Column 0 is hidden by position, whatever column sits there. Most of the grids below
            // do the same.
            fg.Cols[0].Visible = false;
            // Hiding only affects display. A hidden column keeps its values in every row and in
            // the bound data, so code that reads k_dodavatel, k_investor and the like still finds
            // them.
            fg.Cols["k_dodavatel"].Visible = false;
            fg.Cols["k_investor"].Visible = false;
            fg.Cols["dodavatel"].Visible = false;
            fg.Cols["dod_pl"].Visible = false;
            fg.Cols["inv_pl"].Visible = false;
            fg.Cols["investor"].Visible = false;
            // In C1FlexGrid, a ComboList of "..." gives the cell an ellipsis button instead of a
            // drop-down list, and clicking it raises the grid's cell-button event. The same
            // setting marks the replacement columns in fg, fg_polozky, fg_sub and FGrozpisInv.
            fg.Cols["investor_nahrada"].ComboList = "...";
            fg.Cols["dodavatel_nahrada"].ComboList = "...";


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
            // These two replacement columns get the same ellipsis button. Their captions are set
            // further down, some of them twice.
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



            // The keys are boxed bytes, and a Hashtable treats (byte)1 and (int)1 as different
            // keys. So prenes_DPH values are only translated when the column carries Byte: 0, 1
            // and 2 map to strNeupl, strPlPrijemce and strPrenesDPH.
            Hashtable ht = new System.Collections.Hashtable(3);
            ht.Add((byte)0, StringResource.GetString("strNeupl"));
            ht.Add((byte)1, StringResource.GetString("strPlPrijemce"));
            ht.Add((byte)2, StringResource.GetString("strPrenesDPH"));
            // With the DataMap set, the grid shows the mapped text while the cell value stays the
            // numeric code. Code reading prenes_DPH therefore still sees 0, 1 or 2, and
            // AllowEditing false keeps users from changing that code.
            fg.Cols["prenes_DPH"].DataMap = ht;
            fg.Cols["prenes_DPH"].Caption = StringResource.GetString("strCapt");
            fg.Cols["prenes_DPH"].AllowEditing = false;
            fg.Cols["prenes_DPH"].TextAlign = TextAlignEnum.LeftCenter;

            // Unlike the map above, these keys are plain ints. The "typ_teldarel_faze_ZP" column
            // therefore has to carry Int32 values for phases 1 to 6 to be translated.
            Hashtable ht2 = new System.Collections.Hashtable(6);
            // Example: a cell holding Int32 4 is shown as the text of strFaze4. The same 4 stored
            // as a byte or a long would not match any key.
            ht2.Add(1, StringResource.GetString("strFaze1"));
            ht2.Add(2, StringResource.GetString("strFaze2"));
            ht2.Add(3, StringResource.GetString("strFaze3"));
            ht2.Add(4, StringResource.GetString("strFaze4"));
            ht2.Add(5, StringResource.GetString("strFaze5"));
            ht2.Add(6, StringResource.GetString("strFaze6"));

            fg.Cols["typ_teldarel_faze_ZP"].DataMap = ht2;
            // The phase column only appears when TELDAREL_EU_Fondy is set. Otherwise it stays hidden
            // even though its DataMap has already been assigned.
            if (TELDAREL_EU_Fondy)
            {
                fg.Cols["typ_teldarel_faze_ZP"].Caption = StringResource.GetString("strCAptFazeFA");
                fg.Cols["typ_teldarel_faze_ZP"].AllowEditing = false;
                fg.Cols["typ_teldarel_faze_ZP"].TextAlign = TextAlignEnum.LeftCenter;
                fg.Cols["typ_teldarel_faze_ZP"].Visible = true;
            }
            else
            {
                fg.Cols["typ_teldarel_faze_ZP"].Visible = false;
            }
            
            // When ImportSeSdruzenymyZP is set, any row whose vyber value is DBNull has its vyber
            // cell replaced by an empty grey block. Rows with a value keep the normal cell.
            if (ImportSeSdruzenymyZP == true)
            {
                // Row 0 is skipped as the header, so grid row i is paired with dvFA[i - 1]. In a
                // grid of four rows, rows 1, 2 and 3 read dvFA[0], dvFA[1] and dvFA[2]. This
                // assumes one fixed row and that dvFA lists the rows in the same order as the
                // grid.
                for (Int32 i = 1; i < fg.Rows.Count; i++)
                {
                    if (dvFA[i - 1]["vyber"] == System.DBNull.Value)
                    {
                        // DefinedElements All makes this style override every element the cell
                        // would inherit from the column. Display None draws neither text nor
                        // image, and identical back and fore colours leave only a grey fill.
                        // Clearing ComboList and ImageMap stops the column's button and image
                        // settings from applying to the cell.
                        C1.Win.C1FlexGrid.CellStyle stylBold = fg.Styles.Add("My");

                        stylBold.DefinedElements = StyleElementFlags.All;
                        stylBold.Display = DisplayEnum.None;
                        stylBold.DataType = System.Type.GetType("String");
                        stylBold.Format = "";
                        stylBold.ComboList = "";
                        stylBold.BackColor = System.Drawing.Color.LightGray;
                        stylBold.ForeColor = System.Drawing.Color.LightGray;
                        stylBold.ImageMap = null;

                        // Only the vyber cell of the matching row gets the style; the other cells
                        // of that row keep their normal look.
                        fg.SetCellStyle(i, fg.Cols["vyber"].Index, stylBold);
                    }
                }
            }

            // The same caption is assigned again further down, and that later assignment is the
            // one that stays. Both places need to change together.
            fg.Cols["id_ucet_obj2_nahrada"].Caption = StringResource.GetString("strnovyDrUcet");


            fg.Cols["id_partner_vlastnik_cd"].Visible = false;
            fg.Cols["id_partner_vlastnik_cd_ico"].Caption = StringResource.GetString("strVlCD");
            fg.Cols["id_partner_vlastnik_cd_nahrada"].Caption = StringResource.GetString("strVlCDnov");



            // The dodavatel_ico and dodavatel_nahrada columns are hidden only when typ_F is
            // TYP_FIRMY.Zhotovitel and typSdruzeni is 0. In every other case dodavatel_ico gets
            // its caption and dodavatel_nahrada keeps the ellipsis button set above. This grid
            // uses the typ_F field, while c1FGValorZP and c1FGZjistProt ask RoleFirmy.TypFirmy().
            if (typ_F == TYP_FIRMY.Zhotovitel && typSdruzeni == 0)
            {
                fg.Cols["dodavatel_ico"].Visible = false;
                fg.Cols["dodavatel_nahrada"].Visible = false;
            }
            else
            {
                fg.Cols["dodavatel_ico"].Caption = StringResource.GetString("strDodavatel");
            }
            fg.Cols["investor_ico"].Caption = StringResource.GetString("strInvestor");

            fg.Cols["vyber"].Caption = "";
            fg.Cols["znacka"].Caption = StringResource.GetString("strZnacka");

            // The columns holding loaded values are locked, while the *_nahrada columns are not
            // locked here. In this grid, only the replacement side is left open to editing.
            fg.Cols["znacka"].AllowEditing = false;
            fg.Cols["investor_ico"].AllowEditing = false;

            fg.Cols["dodavatel_ico"].AllowEditing = false;

            fg.Cols["fa_obd"].Visible = false;
            fg.Cols["mesic"].Caption = StringResource.GetString("strMesic");
            fg.Cols["mesic"].AllowEditing = false;
            fg.Cols["rok"].AllowEditing = false;


            // dodavatel_nahrada gets this caption even in the branch above that hid it, so the
            // caption is ready if that column is shown elsewhere.
            fg.Cols["investor_nahrada"].Caption = StringResource.GetString("strNovInv");
            fg.Cols["dodavatel_nahrada"].Caption = StringResource.GetString("strNovDod");


            // Throughout this block, each loaded value such as id_ucet_obj2 or
            // id_partner_vlastnik_cd_ico is shown read-only. Its *_nahrada counterpart beside it
            // keeps the ellipsis button set earlier.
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


            //polozky
            fg_polozky.Cols["kod"].Visible = false;
            // fg_polozky gets the same treatment as fg: key and helper columns are hidden,
            // id_objekt and id_psr are locked, and their *_nahrada columns get captions and
            // ellipsis buttons.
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

            fg_polozky.Cols["id_objekt"].Caption = StringResource.GetString("strOBJE");
            fg_polozky.Cols["id_objekt"].AllowEditing = false;

            fg_polozky.Cols["id_objekt_nahrada"].Caption = StringResource.GetString("strNovOb");
            fg_polozky.Cols["id_psr"].Caption = StringResource.GetString("strZnKL");
            fg_polozky.Cols["id_psr"].AllowEditing = false;
            fg_polozky.Cols["id_psr_nahrada"].Caption = StringResource.GetString("strnovZnKL");

            fg_polozky.Cols["id_objekt_nahrada"].ComboList = "...";
            fg_polozky.Cols["id_psr_nahrada"].ComboList = "...";




            // The amount columns are locked so the values shown stay as loaded. Only their
            // captions change here.
            fg_polozky.Cols["valorizace"].AllowEditing = false;
            fg_polozky.Cols["sleva"].AllowEditing = false;
            fg_polozky.Cols["pozastavka"].AllowEditing = false;
            fg_polozky.Cols["celkem"].AllowEditing = false;
            fg_polozky.Cols["zadrzne"].Caption = StringResource.GetString("strZadrzne");
            fg_polozky.Cols["zadrzne_p"].Caption = StringResource.GetString("strZadrzne_p");
            fg_polozky.Cols["pozastavka"].Caption = StringResource.GetString("strPOzastavka");

            fg_polozky.Cols["k_etapa2"].Visible = false;

            //subdodavatele
            fg_sub.Cols["kod"].Visible = false;
            // fg_sub follows the same pattern. Its Cols[0] is hidden after the named columns,
            // which has the same effect as hiding it first.
            fg_sub.Cols["k_faktura_polozka"].Visible = false;
            fg_sub.Cols["k_dodavatel"].Visible = false;
            fg_sub.Cols["k_typ_pkv"].Visible = false;
            fg_sub.Cols["id_dodavatel_nahrada"].ComboList = "...";
            fg_sub.Cols["id_dodavatel_nahrada"].Caption = StringResource.GetString("strNovDod");
            fg_sub.Cols["id_dodavatel_ico"].Caption = StringResource.GetString("strDodav");
            fg_sub.Cols["id_dodavatel"].Visible = false;
            fg_sub.Cols["id_dodavatel_ico"].AllowEditing = false;
            fg_sub.Cols["id_pkv"].Caption = StringResource.GetString("strTypSubd");
            fg_sub.Cols["id_pkv"].AllowEditing = false;
            fg_sub.Cols["cena"].AllowEditing = false;
            fg_sub.Cols["id_pkv_nahrada"].Caption = StringResource.GetString("strnovTypSubd");
            fg_sub.Cols["int_ext"].Visible = false;
            fg_sub.Cols[0].Visible = false;
            fg_sub.Cols["id_pkv_nahrada"].ComboList = "...";


            //položky faktur

            if (c1FlexGrid1.Cols.Contains("kod"))
            {
                // The Contains check makes this whole block optional. When c1FlexGrid1 has no kod
                // column, none of its columns are touched, including k_faktura, Cols[0] and the
                // nazev caption.
                c1FlexGrid1.Cols["kod"].Visible = false;
                c1FlexGrid1.Cols["k_faktura"].Visible = false;
                c1FlexGrid1.Cols[0].Visible = false;
                c1FlexGrid1.Cols["nazev"].Caption = StringResource.GetString("strNZ");
            }



            // Unlike c1FlexGrid1 above, FGrozpisInv is not checked first, so kod, k_faktura,
            // k_typ_sr, k_partner and k_splatka must all be present.
            FGrozpisInv.Cols["kod"].Visible = false;
            FGrozpisInv.Cols["k_faktura"].Visible = false;
            FGrozpisInv.Cols["k_typ_sr"].Visible = false;
            FGrozpisInv.Cols["k_partner"].Visible = false;
            FGrozpisInv.Cols[0].Visible = false;

            FGrozpisInv.Cols["id_psr"].Caption = StringResource.GetString("strPolSR");
            FGrozpisInv.Cols["id_psr"].AllowEditing = false;
            FGrozpisInv.Cols["id_psr_nahrada"].Caption = StringResource.GetString("strNovPolSR");
            FGrozpisInv.Cols["id_partner_ico"].Caption = StringResource.GetString("strInvestor");
            FGrozpisInv.Cols["id_partner_ico"].AllowEditing = false;
            FGrozpisInv.Cols["id_partner"].Visible = false;
            FGrozpisInv.Cols["cena"].AllowEditing = false;
            FGrozpisInv.Cols["id_partner_nahrada"].Caption = StringResource.GetString("strNovInv");
            FGrozpisInv.Cols["id_psr_nahrada"].ComboList = "...";
            FGrozpisInv.Cols["id_partner_nahrada"].ComboList = "...";
            FGrozpisInv.Cols["k_splatka"].Visible = false;

            //položky valor. a přesunu ZP
            c1FGValorZP.Enabled = true;
            // Both grids are enabled whether or not they hold data. c1FGPolVaorZP may still be
            // unbound at this point, which is why its named columns are only touched at the end,
            // behind a DataSource check.
            c1FGPolVaorZP.Enabled = true;
            c1FGValorZP.Cols[0].Visible = false;
            c1FGValorZP.Cols["k_faktura"].Visible = false;
            c1FGValorZP.Cols["k_provadi"].Visible = false;
            c1FGValorZP.Cols["ID_provadi"].Caption = StringResource.GetString("strProvadi");
            // The role here comes from RoleFirmy.TypFirmy() rather than typ_F, and, unlike
            // c1FGZjistProt below, typSdruzeni plays no part. ID_dodavatel_nahrada stays hidden in
            // both branches; it only gets a caption in the Investor case.
            if (AspeClient.Tools.RoleFirmy.TypFirmy() == TYP_FIRMY.Investor)
            {
                c1FGValorZP.Cols["ID_dodavatel"].Caption = StringResource.GetString("strDodavatel");
                c1FGValorZP.Cols["ID_dodavatel"].Visible = true;
                c1FGValorZP.Cols["ID_dodavatel_nahrada"].Visible = false;
                c1FGValorZP.Cols["ID_dodavatel_nahrada"].Caption = "Nahrada dodavatel";
            }
            else
            {
                c1FGValorZP.Cols["ID_dodavatel"].Visible = false;
                c1FGValorZP.Cols["ID_dodavatel"].Visible = false;
                c1FGValorZP.Cols["ID_dodavatel_nahrada"].Visible = false;
                c1FGValorZP.Cols["dodavatel_ico"].Visible = false;



            }
            // These literal captions are applied after the resource ones, so ID_provadi ends up as
            // "Provadi" instead of strProvadi. ID_investor is set to "Investor" here and replaced
            // by strInvestor a few lines below.
            c1FGValorZP.Cols["ID_provadi"].Caption = "Provadi";
            c1FGValorZP.Cols["ID_investor"].Caption = "Investor";
            c1FGValorZP.Cols["ID_investor_nahrada"].Caption = "Nahrada investor";
            c1FGValorZP.Cols["investor_ico"].Visible = false;
            c1FGValorZP.Cols["typ_teldarel_faze_ZP"].Visible = false;
            // dodavatel_ico is hidden for every role, and nazev_dod and k_dodavatel are hidden
            // below. In the Investor branch, ID_dodavatel is therefore the only one of the
            // dodavatel columns left visible.
            c1FGValorZP.Cols["dodavatel_ico"].Visible = false;




            c1FGValorZP.Cols["ID_investor"].Caption = StringResource.GetString("strInvestor");
            c1FGValorZP.Cols["nazev_dod"].Visible = false;
            c1FGValorZP.Cols["valorizace_p"].Visible = false;
            c1FGValorZP.Cols["pozastavka_p"].Visible = false;
            c1FGValorZP.Cols["pozastavka"].Visible = false;
            c1FGValorZP.Cols["misto_stavby"].Visible = false;
            c1FGValorZP.Cols["okres"].Visible = false;
            c1FGValorZP.Cols["smlouva"].Visible = false;
            c1FGValorZP.Cols["mesic"].Visible = false;
            c1FGValorZP.Cols["rok"].Visible = false;
            c1FGValorZP.Cols["k_dodavatel"].Visible = false;
            c1FGValorZP.Cols["k_investor"].Visible = false;
            c1FGValorZP.Cols["k_dodatek"].Visible = false;
            c1FGValorZP.Cols["kod"].Visible = false;
            c1FGValorZP.Cols["typ_pozastavka"].Visible = false;
            c1FGValorZP.Cols["nerozl_inv"].Visible = false;


            c1FGValorZP.Cols["vyber"].Caption = StringResource.GetString("strVyber");
            c1FGValorZP.Cols["znacka"].Caption = StringResource.GetString("strZnacka");


            c1FGValorZP.Cols["id_ing_st"].Visible = false;
            c1FGValorZP.Cols["k_ing_st"].Visible = false;
            c1FGValorZP.Cols["smlouva_objednatel"].Visible = false;
            c1FGValorZP.Cols["za_zhotovitele"].Visible = false;
            c1FGValorZP.Cols["za_objednatele"].Visible = false;
            c1FGValorZP.Cols["za_zhot_f"].Visible = false;
            c1FGValorZP.Cols["za_obje_f"].Visible = false;
            c1FGValorZP.Cols["za_zhotov2"].Visible = false;
            c1FGValorZP.Cols["za_objedn2"].Visible = false;
            c1FGValorZP.Cols["za_zhot_f2"].Visible = false;
            c1FGValorZP.Cols["za_obje_f2"].Visible = false;
            c1FGValorZP.Cols["kde"].Visible = false;
            c1FGValorZP.Cols["zadrzne"].Visible = false;
            c1FGValorZP.Cols["zadrzne_p"].Visible = false;
            c1FGValorZP.Cols["ing_popis_f"].Visible = false;
            c1FGValorZP.Cols["ing_stavby"].Visible = false;
            c1FGValorZP.Cols["ing_funkce"].Visible = false;
            c1FGValorZP.Cols["mesic_dan_obdobi"].Visible = false;
            c1FGValorZP.Cols["rok_dan_obdobi"].Visible = false;
            c1FGValorZP.Cols["k_varianta"].Visible = false;
            c1FGValorZP.Cols["ID_dodatek"].Visible = false;
            c1FGValorZP.Cols["zapocitatelne"].Visible = false;
            c1FGValorZP.Cols["valor_vystaveni_od"].Visible = false;
            c1FGValorZP.Cols["valor_mesic_od"].Visible = false;
            c1FGValorZP.Cols["valor_rok_od"].Visible = false;
            c1FGValorZP.Cols["valor_k_vyr_fak_od"].Visible = false;
            c1FGValorZP.Cols["dod_pl"].Visible = false;
            c1FGValorZP.Cols["inv_pl"].Visible = false;

            c1FGValorZP.Cols["datum_valor_vyprac"].Caption = StringResource.GetString("strDatumValor");
            c1FGValorZP.Cols["komentar"].Visible = false;

            c1FGValorZP.Cols["teldarel_schvaleno"].Caption = StringResource.GetString("str_teldarel_schvaleno");
            c1FGValorZP.Cols["datum_schvaleno"].Caption = StringResource.GetString("strDat_schvaleno");
            c1FGValorZP.Cols["datum_neschvaleno"].Caption = StringResource.GetString("str_dat_neschval");

            // The grid-level settings make c1FGValorZP read-only as a whole, with no adding or
            // deleting of rows. They apply on top of the column settings, so even vyber cannot be
            // edited in this grid.
            c1FGValorZP.AllowEditing = false;
            c1FGValorZP.AllowAddNew = false;
            c1FGValorZP.AllowDelete = false;

            //položky zjišť. protokolů

            ht = new System.Collections.Hashtable(3);
            // A new Hashtable is built rather than reusing the one assigned to fg, so the two
            // grids hold separate maps with the same content. The keys are bytes again, so
            // prenes_DPH here must also carry Byte values to be translated.
            ht.Add((byte)0, StringResource.GetString("strNeupl"));
            ht.Add((byte)1, StringResource.GetString("strPlPrijemce"));
            ht.Add((byte)2, StringResource.GetString("strPrenesDPH"));
            c1FGZjistProt.Cols["prenes_DPH"].DataMap = ht;
            c1FGZjistProt.Cols["prenes_DPH"].Caption = StringResource.GetString("strCapt");
            c1FGZjistProt.Cols["prenes_DPH"].AllowEditing = false;
            c1FGZjistProt.Cols["prenes_DPH"].TextAlign = TextAlignEnum.LeftCenter;

            c1FGZjistProt.Cols[0].Visible = false;
            c1FGZjistProt.Cols["k_etapa"].Visible = false;
            c1FGZjistProt.Cols["k_provadi"].Visible = false;
            c1FGZjistProt.Cols["k_vyr_fak"].Visible = false;
            c1FGZjistProt.Cols["cesta_dod"].Visible = false;

            c1FGZjistProt.Cols["ID_provadi"].Caption = StringResource.GetString("strProvadi");
            // Here the dodavatel columns appear for TYP_FIRMY.Investor or whenever typSdruzeni is
            // positive. Unlike c1FGValorZP, ID_dodavatel_nahrada is made visible in that case too.
            if (AspeClient.Tools.RoleFirmy.TypFirmy() == TYP_FIRMY.Investor || typSdruzeni > 0)
            {
                c1FGZjistProt.Cols["ID_dodavatel"].Caption = StringResource.GetString("strDodavatel");
                c1FGZjistProt.Cols["ID_dodavatel"].Visible = true;
                c1FGZjistProt.Cols["ID_dodavatel_nahrada"].Visible = true;
                c1FGZjistProt.Cols["ID_dodavatel_nahrada"].Caption = "Nahrada dodavatel";
            }
            else
            {
                c1FGZjistProt.Cols["ID_dodavatel"].Visible = false;
                c1FGZjistProt.Cols["ID_dodavatel"].Visible = false;
                c1FGZjistProt.Cols["ID_dodavatel_nahrada"].Visible = false;
                c1FGZjistProt.Cols["dodavatel_ico"].Visible = false;
            }
            c1FGZjistProt.Cols["ID_investor"].Caption = StringResource.GetString("strInvestor");
            c1FGZjistProt.Cols["ID_dodatek"].Caption = StringResource.GetString("strDodatek");
            c1FGZjistProt.Cols["nazev_dod"].Visible = false;
            c1FGZjistProt.Cols["valorizace_p"].Visible = false;
            c1FGZjistProt.Cols["pozastavka_p"].Visible = false;
            c1FGZjistProt.Cols["pozastavka"].Visible = false;
            c1FGZjistProt.Cols["misto_stavby"].Visible = false;
            c1FGZjistProt.Cols["okres"].Visible = false;
            c1FGZjistProt.Cols["smlouva"].Visible = false;
            c1FGZjistProt.Cols["mesic"].Visible = false;
            c1FGZjistProt.Cols["rok"].Visible = false;
            c1FGZjistProt.Cols["k_dodavatel"].Visible = false;
            c1FGZjistProt.Cols["dod_pl"].Visible = false;
            c1FGZjistProt.Cols["inv_pl"].Visible = false;
            c1FGZjistProt.Cols["k_investor"].Visible = false;
            c1FGZjistProt.Cols["k_dodatek"].Visible = false;
            c1FGZjistProt.Cols["kod"].Visible = false;
            c1FGZjistProt.Cols["k_etapa2"].Visible = false;
            c1FGZjistProt.Cols["typ_pozastavka"].Visible = false;

            // Widths are in pixels. etapazn and etapazn2 are widened to 100, while etapa2 between
            // them is hidden.
            c1FGZjistProt.Cols["etapazn"].Width = 100;
            c1FGZjistProt.Cols["etapa2"].Visible = false;
            c1FGZjistProt.Cols["etapazn2"].Width = 100;


            c1FGZjistProt.Cols["vyber"].Caption = StringResource.GetString("strVyber");
            c1FGZjistProt.Cols["znacka"].Caption = StringResource.GetString("strZnacka");
            c1FGZjistProt.Cols["IDEtapa"].Visible = false;

            c1FGZjistProt.Cols["etapazn"].Caption = StringResource.GetString("strEtapa");

            c1FGZjistProt.Cols["vystaveni"].Caption = StringResource.GetString("strVystaveni");
            c1FGZjistProt.Cols["zapocitatelne"].Caption = StringResource.GetString("strZapocit");
            c1FGZjistProt.Cols["etapazn2"].Caption = StringResource.GetString("strPripojitKEtape");

            // The move is by position: whatever column is at index 65 is placed at index 6, and
            // columns 6 to 64 shift one step right. It depends on the column order of the bound
            // data, so adding or removing a column before index 65 moves a different one. The
            // lookups by name that follow are not affected.
            c1FGZjistProt.Cols.Move(65, 6);
            // These literals override the resource captions set above. ID_provadi, ID_investor and
            // ID_dodavatel end as "Provadi", "Investor" and "Dodavatel" in both role branches,
            // even where ID_dodavatel is hidden.
            c1FGZjistProt.Cols["ID_provadi_nahrada"].Caption = "Nahrada provadi";
            c1FGZjistProt.Cols["ID_provadi"].Caption = "Provadi";
            c1FGZjistProt.Cols["ID_investor"].Caption = "Investor";
            c1FGZjistProt.Cols["ID_investor_nahrada"].Caption = "Nahrada investor";
            c1FGZjistProt.Cols["ID_dodavatel"].Caption = "Dodavatel";
            c1FGZjistProt.Cols["ID_dodavatel_nahrada"].Caption = "Nahrada dodavatel";
            c1FGZjistProt.Cols["investor_ico"].Visible = false;
            c1FGZjistProt.Cols["typ_teldarel_faze_ZP"].Visible = false;
            c1FGZjistProt.Cols["dodavatel_ico"].Visible = false;
            c1FGZjistProt.Cols["id_ing_st"].Visible = false;
            c1FGZjistProt.Cols["id_ing_st_nahrada"].Visible = false;
            c1FGZjistProt.Cols["k_ing_st"].Visible = false;
            c1FGZjistProt.Cols["smlouva_objednatel"].Visible = false;
            c1FGZjistProt.Cols["za_zhotovitele"].Visible = false;
            c1FGZjistProt.Cols["za_objednatele"].Visible = false;
            c1FGZjistProt.Cols["za_zhot_f"].Visible = false;
            c1FGZjistProt.Cols["za_obje_f"].Visible = false;
            c1FGZjistProt.Cols["za_zhotov2"].Visible = false;
            c1FGZjistProt.Cols["za_objedn2"].Visible = false;
            c1FGZjistProt.Cols["za_zhot_f2"].Visible = false;
            c1FGZjistProt.Cols["za_obje_f2"].Visible = false;
            c1FGZjistProt.Cols["kde"].Visible = false;
            c1FGZjistProt.Cols["zadrzne"].Visible = false;
            c1FGZjistProt.Cols["zadrzne_p"].Visible = false;
            c1FGZjistProt.Cols["ing_popis_f"].Visible = false;
            c1FGZjistProt.Cols["ing_stavby"].Visible = false;
            c1FGZjistProt.Cols["ing_funkce"].Visible = false;
            c1FGZjistProt.Cols["mesic_dan_obdobi"].Visible = false;
            c1FGZjistProt.Cols["rok_dan_obdobi"].Visible = false;
            c1FGZjistProt.Cols["komentar"].Visible = false;

            c1FGZjistProt.Cols["teldarel_schvaleno"].Caption = StringResource.GetString("str_teldarel_schvaleno");
            c1FGZjistProt.Cols["datum_schvaleno"].Caption = StringResource.GetString("strDat_schvaleno");
            c1FGZjistProt.Cols["datum_neschvaleno"].Caption = StringResource.GetString("str_dat_neschval");

            c1FGZjistProt.Cols["etapa_dod"].Visible = false;
            // zapocitatelne shows only when akt_zapocitat is exactly 1. Any other value, including
            // 0, hides it, and the column keeps the strZapocit caption set above either way.
            if (akt_zapocitat == 1)
            {
                c1FGZjistProt.Cols["zapocitatelne"].Visible = true;
            }
            else
            {
                c1FGZjistProt.Cols["zapocitatelne"].Visible = false;
            }
            c1FGZjistProt.Cols["k_faktura"].Visible = false;
            c1FGZjistProt.AllowAddNew = false;
            c1FGZjistProt.AllowDelete = false;
            // As with c1FGValorZP, the whole grid is read-only and rows cannot be added or
            // deleted, whatever the column settings say.
            c1FGZjistProt.AllowEditing = false;

            c1FGZjistProt.Cols["id_faktura"].Caption = "Značka FA";


            // These columns are looked up only when typSdruzeni is positive. When it is 0 they are
            // neither hidden nor accessed, so they need not exist then.
            if (typSdruzeni > 0)
            {
                c1FGZjistProt.Cols["k_zp_sdruzeni"].Visible = false;
                c1FGZjistProt.Cols["typ_zp"].Visible = false;
                c1FGZjistProt.Cols["k_zp_sdruzeni"].Visible = false;
                c1FGZjistProt.Cols["trid"].Visible = false;
            }


            // This is the same greying as for fg, but the test reads the vyber cell from
            // c1FGZjistProt itself rather than from a data view, so no offset between grid row and
            // data row is involved.
            if (ImportSeSdruzenymyZP == true)
            {
                for (Int32 i = 1; i < c1FGZjistProt.Rows.Count; i++)
                {
                    if (c1FGZjistProt[i, "vyber"] == System.DBNull.Value)
                    {
                        // The style is added to c1FGZjistProt's own Styles collection, so it is
                        // distinct from the style of the same name added to fg.
                        C1.Win.C1FlexGrid.CellStyle stylBold = c1FGZjistProt.Styles.Add("My");

                        stylBold.DefinedElements = StyleElementFlags.All;
                        stylBold.Display = DisplayEnum.None;
                        stylBold.DataType = System.Type.GetType("String");
                        stylBold.Format = "";
                        stylBold.ComboList = "";
                        stylBold.BackColor = System.Drawing.Color.LightGray;
                        stylBold.ForeColor = System.Drawing.Color.LightGray;
                        stylBold.ImageMap = null;

                        c1FGZjistProt.SetCellStyle(i, c1FGZjistProt.Cols["vyber"].Index, stylBold);
                    }
                }
            }

            // This runs before the DataSource check, so Cols[0] is hidden even when c1FGPolVaorZP
            // is unbound.
            c1FGPolVaorZP.Cols[0].Visible = false;

            // The named columns only exist once the grid is bound, so this block is skipped while
            // DataSource is null.
            if (c1FGPolVaorZP.DataSource != null)
            {
                //zrušit viditelnost některych sloupců
                c1FGPolVaorZP.Cols["kod"].Visible = false;
                c1FGPolVaorZP.Cols["k_etapa"].Visible = false;
                c1FGPolVaorZP.Cols["k_zjist_prot"].Visible = false;
                c1FGPolVaorZP.Cols["k_etapa2"].Visible = false;
                c1FGPolVaorZP.Cols["etapa2"].Visible = false;
                c1FGPolVaorZP.Cols["IDEtapa"].Visible = false;

                // This move is also by position: the column at index 10 goes to index 3, and
                // columns 3 to 9 shift right by one, so it depends on the column order of the
                // bound data. The caption lookups after it find their columns by name regardless.
                c1FGPolVaorZP.Cols.Move(10, 3);
                // The captions here are literal strings rather than StringResource lookups, so
                // they do not change with the resource strings.
                c1FGPolVaorZP.Cols["IDValorZP"].Caption = "Znáčka";
                c1FGPolVaorZP.Cols["etapazn"].Caption = "Objekt";
                c1FGPolVaorZP.Cols["etapazn2"].Caption = "Objekt nový";
            }
        }
        
       
    }
}
