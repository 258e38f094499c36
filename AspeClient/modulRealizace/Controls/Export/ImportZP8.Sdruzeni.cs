/*
 * Sets up and handles a C1FlexGrid in which each row shows one member in its "…1" columns and a
 * matched member in its "…2" columns, and only the "n" column can be edited. NastavGrid builds
 * htClenoveSdruzeni from the "sdruzeni_puv" table and binds it as the lookup list of column "n",
 * with typ 1 hiding the percentage columns and typ 2 showing them. BeforeEdit limits editing to
 * "n", and AfterEdit copies the picked member's values from "sdruzeni_puv" into the row's "…2"
 * columns. On load the form may run button1_Click at once, depending on the company role and
 * typSdruzeni.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using AspeSdilene.Enums;
using AspeClient.modulAspe;

namespace AspeClient.modulRealizace.Controls.Export
{
    public partial class ImportZP8 : AspeClient.Tools.AspeBaseForm
    {
        #region //// FUNKCE
        /// <summary>
        /// Builds htClenoveSdruzeni anew on every call, so ds must already hold a "sdruzeni_puv"
        /// table. Hashtable.Add throws if two rows share the same kod.
        /// </summary>
        private void NastavGrid(int typ)
        {
            htClenoveSdruzeni = new Hashtable(ds.Tables["sdruzeni_puv"].Rows.Count);

            //sestavím hashtable pro kody firem
            foreach (DataRow row in ds.Tables["sdruzeni_puv"].Rows)
            {
                // The row with poradi 1 is left out of the lookup, so it can never be picked in
                // column "n". Convert.ToInt32 throws if poradi is DBNull.
                if (Convert.ToInt32(row["poradi"]) == 1)
                { continue; }
                htClenoveSdruzeni.Add(row["kod"], row["znacka"].ToString() + "-" + row["nazev"].ToString());
            }
            

            // A typ other than 1 or 2 rebuilds the hashtable but changes no column settings.
            if (typ == 1)
            {
                c1FGSdruzeni.Cols[0].Visible = false;
                c1FGSdruzeni.Cols["kod1"].Visible = false;
                c1FGSdruzeni.Cols["kod2"].Visible = false;

                c1FGSdruzeni.Cols["ico1"].Width = 100;
                c1FGSdruzeni.Cols["ico1"].Caption = "IČO";
                c1FGSdruzeni.Cols["ico1"].AllowEditing = false;

                c1FGSdruzeni.Cols["ico2"].Width = 100;
                c1FGSdruzeni.Cols["ico2"].Caption = "IČO";
                c1FGSdruzeni.Cols["ico2"].AllowEditing = false;

                c1FGSdruzeni.Cols["lidr"].AllowEditing = false;
                c1FGSdruzeni.Cols["lidr"].Caption = "Vedoucí sdružení";

                c1FGSdruzeni.Cols["poradi1"].Caption = "Pořadí";



                c1FGSdruzeni.Cols["znacka1"].Width = 100;
                c1FGSdruzeni.Cols["znacka1"].Caption = "Značka";
                c1FGSdruzeni.Cols["znacka1"].AllowEditing = false;

                c1FGSdruzeni.Cols["poradi2"].Caption = "Pořadí";

                c1FGSdruzeni.Cols["znacka2"].Width = 100;
                c1FGSdruzeni.Cols["znacka2"].Caption = "Značka";
                c1FGSdruzeni.Cols["znacka2"].AllowEditing = false;


                // With a DataMap, the grid stores the kod in the cell but shows and offers the
                // "znacka-nazev" label. For example, kod 7 with znacka "A" and nazev "Firma" is
                // shown as "A-Firma".
                c1FGSdruzeni.Cols["n"].DataMap = htClenoveSdruzeni;
                c1FGSdruzeni.Cols["n"].Width = 20;
                c1FGSdruzeni.Cols["n"].Caption = "";
                c1FGSdruzeni.Cols["n"].AllowResizing = false;             

                c1FGSdruzeni.Cols["znacka2"].AllowEditing = false;
              

                c1FGSdruzeni.Cols["nazev1"].Width = 200;
                c1FGSdruzeni.Cols["nazev1"].Caption = "Nazev";
                c1FGSdruzeni.Cols["nazev1"].AllowEditing = false;

                // Type 1 works without shares, so both percentage columns are hidden.
                c1FGSdruzeni.Cols["procento1"].Visible = false;
                c1FGSdruzeni.Cols["procento2"].Visible = false;

                c1FGSdruzeni.Cols["pl_dph2"].Caption = "Platce DPH";

                c1FGSdruzeni.Cols["nazev2"].Width = 200;
                c1FGSdruzeni.Cols["nazev2"].Caption = "Nazev";
                c1FGSdruzeni.Cols["nazev2"].AllowEditing = false;

            }
            if (typ == 2)
            {
                c1FGSdruzeni.Cols[0].Visible = false;
                c1FGSdruzeni.Cols["kod1"].Visible = false;
                c1FGSdruzeni.Cols["kod2"].Visible = false;

                c1FGSdruzeni.Cols["ico1"].Width = 100;
                c1FGSdruzeni.Cols["ico1"].Caption = "IČO";
                c1FGSdruzeni.Cols["ico1"].AllowEditing = false;

                c1FGSdruzeni.Cols["ico2"].Width = 100;
                c1FGSdruzeni.Cols["ico2"].Caption = "IČO";
                c1FGSdruzeni.Cols["ico2"].AllowEditing = false;

                c1FGSdruzeni.Cols["lidr"].AllowEditing = false;
                c1FGSdruzeni.Cols["lidr"].Caption = "Vedoucí sdružení";

                c1FGSdruzeni.Cols["poradi1"].Caption = "Pořadí";



                c1FGSdruzeni.Cols["znacka1"].Width = 100;
                c1FGSdruzeni.Cols["znacka1"].Caption = "Značka";
                c1FGSdruzeni.Cols["znacka1"].AllowEditing = false;

                c1FGSdruzeni.Cols["poradi2"].Caption = "Pořadí";

                c1FGSdruzeni.Cols["znacka2"].Width = 100;
                c1FGSdruzeni.Cols["znacka2"].Caption = "Značka";
                c1FGSdruzeni.Cols["znacka2"].AllowEditing = false;


                c1FGSdruzeni.Cols["nazev1"].Width = 200;
                c1FGSdruzeni.Cols["nazev1"].Caption = "Nazev";
                c1FGSdruzeni.Cols["nazev1"].AllowEditing = false;


                c1FGSdruzeni.Cols["nazev2"].Width = 200;
                c1FGSdruzeni.Cols["nazev2"].Caption = "Nazev";
                c1FGSdruzeni.Cols["nazev2"].AllowEditing = false;

                // Type 2 compares shares, so both percentage columns are shown side by side.
                c1FGSdruzeni.Cols["procento2"].Visible = true;
                c1FGSdruzeni.Cols["procento1"].Visible = true;

                c1FGSdruzeni.Cols["procento1"].Width = 100;
                c1FGSdruzeni.Cols["procento1"].Caption = "Procento";

                c1FGSdruzeni.Cols["procento2"].Visible = true;
                c1FGSdruzeni.Cols["procento2"].Width = 100;
                c1FGSdruzeni.Cols["procento2"].Caption = "Procento";

                c1FGSdruzeni.Cols["n"].DataMap = htClenoveSdruzeni;
                c1FGSdruzeni.Cols["n"].Width = 20;
                c1FGSdruzeni.Cols["n"].Caption = "";
                c1FGSdruzeni.Cols["n"].AllowResizing = false;

                c1FGSdruzeni.Cols["pl_dph2"].Caption = "Platce DPH";

            }

            return;
        }
        private void c1FGSdruzeni_BeforeEdit(object sender, RowColEventArgs e)
        {
            //povolená editace jen u sloupce n a když řádek nemá poradi2 == 1
            if (((C1FlexGrid)c1FGSdruzeni).Cols[e.Col].Name == "n")
            {
                // A row whose matched member has poradi 1 stays locked. That member is left out of
                // the lookup, so it could not be chosen again.
                if (GlobalObj.VratJakoIntIDBnull(((C1FlexGrid)c1FGSdruzeni)[e.Row, "poradi2"]) == 1)
                {
                    e.Cancel = true;
                }
            }
            else
            {
                //ostatní sloupce nelze editovat
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs after a value is chosen in "n" and fills the rest of the row's "…2" side from the
        /// source table.
        /// </summary>
        private void c1FGSdruzeni_AfterEdit(object sender, RowColEventArgs e)
        {
            if (((C1FlexGrid)c1FGSdruzeni).Cols[e.Col].Name == "n")
            {
                // An emptied cell is left as is, and the "…2" columns keep their previous values.
                if (((C1FlexGrid)c1FGSdruzeni)[e.Row, e.Col].ToString() != string.Empty)
                {
                    // The filter is built by appending the chosen code without quotes, so kod 15
                    // gives "kod =15". Only the first match, rows[0], is used below.
                    DataRow[] rows = ds.Tables["sdruzeni_puv"].Select("kod =" + ((C1FlexGrid)c1FGSdruzeni)[e.Row, e.Col].ToString());

                    // In type 2 the chosen member's procento must equal the row's procento1. For
                    // example, procento1 40 against a chosen member with 30 fails the check.
                    if (typSdruzeni == 2)
                        if (GlobalObj.VratJakoDecimalIDBnull(((C1FlexGrid)c1FGSdruzeni)[e.Row, "procento1"]) != GlobalObj.VratJakoDecimalIDBnull(rows[0]["procento"]))
                        {
                            // On a mismatch, "n" is set back to kod2, which holds the previously
                            // matched member, and no "…2" column is changed.
                            e.Cancel = true;
                            ((C1FlexGrid)c1FGSdruzeni)[e.Row, "n"] = ((C1FlexGrid)c1FGSdruzeni)[e.Row, "kod2"];
                            return;
                        }

                    ((C1FlexGrid)c1FGSdruzeni)[e.Row, "n"] = ((C1FlexGrid)c1FGSdruzeni)[e.Row, e.Col];

                    ((C1FlexGrid)c1FGSdruzeni)[e.Row, "znacka2"] = rows[0]["znacka"];
                    ((C1FlexGrid)c1FGSdruzeni)[e.Row, "kod2"] = rows[0]["kod"];
                    ((C1FlexGrid)c1FGSdruzeni)[e.Row, "nazev2"] = rows[0]["nazev"];
                    ((C1FlexGrid)c1FGSdruzeni)[e.Row, "ico2"] = rows[0]["ico"];
                    ((C1FlexGrid)c1FGSdruzeni)[e.Row, "poradi2"] = rows[0]["poradi"];
                    ((C1FlexGrid)c1FGSdruzeni)[e.Row, "pl_dph2"] = rows[0]["pl_dph"];


                    // Shares are copied only in type 2, which matches the only layout where the
                    // percentage columns are visible.
                    if (typSdruzeni == 2)
                        ((C1FlexGrid)c1FGSdruzeni)[e.Row, "procento2"] = rows[0]["procento"];

                }
            }
        }



        #endregion

        #region //// Struktury
        /// <summary>
        /// Describes one grid column by caption, identifier, width, alignment, data type and
        /// visibility.
        /// </summary>
        [Serializable]
        private struct SloupecGridu
        {
            public string nazev_sloupce;
            public string id;
            public int iSirkaSloupce;
            public TextAlignEnum TextAlign;
            public Type DataType;
            public bool visible;
        }

        /// <summary>
        /// Starts the import without a click in two cases: a Zhotovitel company with typSdruzeni 1,
        /// or any other company type with typSdruzeni not equal to 1.
        /// </summary>
        private void ImportZP8_Load(object sender, EventArgs e)
        {
            //spusti se rovnou akce button1
            if ((AspeClient.Tools.RoleFirmy.TypFirmy() == TYP_FIRMY.Zhotovitel && typSdruzeni == 1) ||
                (AspeClient.Tools.RoleFirmy.TypFirmy() != TYP_FIRMY.Zhotovitel && typSdruzeni != 1))
            {
                // Called with null sender and event arguments.
                button1_Click(null, null);
            }
        }
        #endregion
    }
}
