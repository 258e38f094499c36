/*
 * Collects print data for a waste listing. usp_TiskOdpady is run for the code of the element
 * passed in, and a total over cena is added. A one-row varianta table carries the element's mark
 * and name together with the enclosing variant's code and mark. Company data is then added and
 * trimmed toward a single Firma row.
 */
namespace AspeServer.Jadro
{
    using AspeServer.Interface;
    using AspeSdilene;
    using System;
    using System.Data;
    using AspeShared.Dodatky;

    /// <summary>
    /// Tiskový objekt pro KOMPLET ODPADY.
    /// </summary>
    internal class ses024S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(params Object[] param)
        {
            if (param != null)
            {
                IPrvek obj = param[0] as IPrvek;
                if (obj != null)
                {
                    DataSet ds_data;
                    // kod, znacka and nazev are read from the first row; znacka and nazev feed the
                    // varianta table built below.
                    DataSet ds_param_objekt = obj.VratVlastnosti(new string[] { "kod", "znacka", "nazev" });
                    int kod = (int)ds_param_objekt.Tables[0].Rows[0]["kod"];

                    object[] oDataProcedura = new object[] { kod, 1, null, null };
                    string sProcedura = "usp_TiskOdpady";
                    string[] TableNames = new string[] { "odpady" };

                    ds_data = VratDataSet(sProcedura, oDataProcedura, TableNames);
                    // This is an expression column, so every odpady row shows the sum of cena over
                    // the whole table; for example, rows of 100 and 50 both read 150.
                    ds_data.Tables["odpady"].Columns.Add("total_cena", typeof(Decimal), "sum(cena)");
                    //Doplnění o druhou tabulkuky pro vytištění "čísla" nemovitosti (názvu)
                    ds_data.Tables.Add("varianta");
                    ds_data.Tables["varianta"].Columns.Add("kod_varianty");
                    ds_data.Tables["varianta"].Columns.Add("nazev_varianty");
                    ds_data.Tables["varianta"].Columns.Add("kod_obj");
                    ds_data.Tables["varianta"].Columns.Add("nazev_obj");
                    DataRow drvarianta = ds_data.Tables["varianta"].NewRow();

                    // A DBNull mark or name prints as an empty string.
                    if (ds_param_objekt.Tables[0].Rows[0]["znacka"] != System.DBNull.Value)
                        drvarianta["kod_obj"] = ds_param_objekt.Tables[0].Rows[0]["znacka"];
                    else
                        drvarianta["kod_obj"] = "";

                    if (ds_param_objekt.Tables[0].Rows[0]["nazev"] != System.DBNull.Value)
                        drvarianta["nazev_obj"] = ds_param_objekt.Tables[0].Rows[0]["nazev"];
                    else
                        drvarianta["nazev_obj"] = "";

                    // The search starts from the parent, so an element that is itself a variant
                    // resolves to an ancestor variant rather than to itself.
                    obj = obj.Parent;

                    while (!(obj is IVarianta))
                        obj = obj.Parent;

                    // nazev_varianty takes the variant's znacka, not a name column.
                    drvarianta["kod_varianty"] = ((IPrvek)obj).VratVlastnosti(new string[] { "kod" }).Tables[0].Rows[0]["kod"];
                    drvarianta["nazev_varianty"] = ((IPrvek)obj).VratVlastnosti(new string[] { "znacka" }).Tables[0].Rows[0]["znacka"];
                    ds_data.Tables["varianta"].Rows.Add(drvarianta);

                    ds_data = pridejFirmu(ds_data);

                    // Firma rows from index 1 onward are deleted so that the first row stands for
                    // the company.
                    if (ds_data.Tables["Firma"].Rows.Count > 1)
                        for (int idx = 1; idx < ds_data.Tables["Firma"].Rows.Count; idx++)
                            ds_data.Tables["Firma"].Rows[idx].Delete();
                    
                    return ds_data;

                }
                else
                    throw new AspeException(ErrorID.CHYBA_482, SdileneObjekty.ChyboveHlaseni(ErrorID.CHYBA_482));
            }
            else
                throw new AspeException(ErrorID.CHYBA_482, SdileneObjekty.ChyboveHlaseni(ErrorID.CHYBA_482));
        }
        #endregion
    }
}
