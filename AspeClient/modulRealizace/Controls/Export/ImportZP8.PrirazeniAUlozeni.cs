/*
 * Maps the partners, departments, stages and items chosen in the assignment datasets onto the
 * imported protocol tables in ds, then hands ds to the import routine. PrirazovaniUdaju matches
 * protocol rows to client, association and supplier assignment rows by imported identifier
 * columns, creating missing partners in c_partneri through VlozPartnera and writing kod2 and
 * pl_dph2 back onto the assignment row so later matches reuse them. KontrolaPrirazeni reports
 * whether every required assignment has a target key. UkladejData reads the import options from
 * the form, drops the identifier columns and calls ImportZPV8. Because those columns are what
 * PrirazovaniUdaju filters on, assignment has to run before saving.
 */
using System;
using System.Windows.Forms;
using System.Data;
using AspeClient.Tools;
using AspeSdilene.Enums;

namespace AspeClient.modulRealizace.Controls.Export
{
    public partial class ImportZP8 : AspeBaseForm 
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal or a
        /// DataTable.Select filter, for example O'Neil becomes O''Neil; null becomes an empty
        /// string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? String.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Inserts the partner of the assignment row into c_partneri and stores its kod and VAT
        /// flag in kod2 and pl_dph2.
        /// </summary>
        private void VlozPartnera(DataRow row)
        {
            if (novastruktura)
            {
                // The full partner card is copied, including the VAT-payer flag converted to 0 or
                // 1. It needs a row with the same znacka and nazev in the imported partneri
                // table; without one, the [0] index throws.
                DataRow rowsP = ds.Tables["partneri"].Select("znacka='" + EscapeSql(row["znacka1"].ToString().Trim()) + "' and nazev='" + EscapeSql(row["nazev1"].ToString().Trim()) + "'")[0];
                string prikaz = "insert into c_partneri (znacka, nazev,nazev_jazyk,ico,dic,ulice,mesto,psc,pobox,telefon,telefon_1,telefon_2,telefon_3,fax,fax_1,e_mail,fakt_misto,pracoviste,registr1,registr2,icdph, pl_dph, prohlaseni_DPH, doruc_adresa, adresa_banky) " +
    "values ('" + EscapeSql(rowsP["znacka"].ToString().Trim()) + "','" + EscapeSql(rowsP["nazev"].ToString().Trim()) + "','" + EscapeSql(rowsP["nazev_jazyk"].ToString().Trim()) + "','" + EscapeSql(rowsP["ico"].ToString().Trim()) + "','" + EscapeSql(rowsP["dic"].ToString().Trim()) + "','" + EscapeSql(rowsP["ulice"].ToString().Trim()) +
          "','" + EscapeSql(rowsP["mesto"].ToString().Trim()) + "','" + EscapeSql(rowsP["psc"].ToString().Trim()) + "','" + EscapeSql(rowsP["pobox"].ToString().Trim()) + "','" + EscapeSql(rowsP["telefon"].ToString().Trim()) + "','" + EscapeSql(rowsP["telefon_1"].ToString().Trim()) +
          "','" + EscapeSql(rowsP["telefon_2"].ToString().Trim()) + "','" + EscapeSql(rowsP["telefon_3"].ToString().Trim()) + "','" + EscapeSql(rowsP["fax"].ToString().Trim()) + "','" + EscapeSql(rowsP["fax_1"].ToString().Trim()) + "','" + EscapeSql(rowsP["e_mail"].ToString().Trim()) +
          "','" + EscapeSql(rowsP["fakt_misto"].ToString().Trim()) + "','" + EscapeSql(rowsP["pracoviste"].ToString().Trim()) + "','" + EscapeSql(rowsP["registr1"].ToString().Trim()) + "','" + EscapeSql(rowsP["registr2"].ToString().Trim()) + "','" +
          EscapeSql(rowsP["icdph"].ToString().Trim()) + "'," + Convert.ToInt32(rowsP["pl_dph"]).ToString().Trim() + ",'" + EscapeSql(rowsP["prohlaseni_DPH"].ToString().Trim()) + "','" + EscapeSql(rowsP["doruc_adresa"].ToString().Trim())
          + "','" + EscapeSql(rowsP["adresa_banky"].ToString().Trim()) + "')";
                // The insert is run through the data-returning command; its result is not used,
                // and the new kod is fetched by the select below.
                _hlavni.varianta.ProvedPrikazVracejiciData(prikaz);
            }
            else
            {
                // With the older data format only the code and name are known.
                _hlavni.varianta.ProvedPrikazVracejiciData(String.Format("insert into c_partneri (znacka, nazev) values ('{0}','{1}')", EscapeSql(row["znacka1"].ToString().Trim()), EscapeSql(row["nazev1"].ToString().Trim())));
            }
            // The generated kod is read back by code and name; if several partners share both,
            // the first returned row is used. A pl_dph that is not Boolean counts as not a VAT payer.
            DataSet st = _hlavni.varianta.ProvedPrikazVracejiciData(String.Format("select kod, pl_dph from c_partneri where znacka = '{0}' and nazev = '{1}'", EscapeSql(row["znacka1"].ToString().Trim()), EscapeSql(row["nazev1"].ToString().Trim())));
            // Once kod2 is filled, the DBNull checks in PrirazovaniUdaju no longer call this
            // method for the same assignment row, so one insert serves every protocol that uses
            // the partner.
            row["kod2"] = Convert.ToInt32(st.Tables[0].Rows[0]["kod"]);
            row["pl_dph2"] = st.Tables[0].Rows[0]["pl_dph"] is Boolean ? (Boolean)st.Tables[0].Rows[0]["pl_dph"] : false;
        }

        /// <summary>
        /// Works through clients, the supplier VAT default, associations, suppliers, departments,
        /// then stages and items, in that order. Partners are only inserted for assignment rows
        /// whose kod2 is still null and that at least one protocol references.
        /// </summary>
        private void PrirazovaniUdaju()
        {            
            foreach (DataRow row in dsPrirazeniPartneri.Tables[0].Rows)
            {
                // The filter uses znacka1 untrimmed, while VlozPartnera inserts and looks up the
                // trimmed value.
                DataRow[] rows6 = ds.Tables["z_zjist_prot"].Select(String.Format("ID_investor = '{0}'", EscapeSql(row["znacka1"].ToString())));
                foreach (DataRow row2 in rows6)
                {
                    // Checked inside the loop, so an assignment that no progress protocol
                    // references creates no partner here.
                    if (row["kod2"] == DBNull.Value) VlozPartnera(row);
                    // Runs for every matched row, whether the partner already existed or was just
                    // created.
                    row2["k_investor"] = row["kod2"]; 
                    // A pl_dph2 that is not Boolean, such as DBNull, counts as not a VAT payer.
                    row2["inv_pl"] = row["pl_dph2"] is Boolean ? (Boolean)row["pl_dph2"] : false;                                     
                }
                // Supervisors are looked up in the client assignment list. A partner not yet
                // created as a client is created here when a protocol uses it as supervisor. The
                // placeholder for an empty supervisor is not a partner, so its key stays null.
                rows6 = ds.Tables["z_zjist_prot"].Select(String.Format("id_ing_st = '{0}'", EscapeSql(row["znacka1"].ToString())));
                if (rows6.Length > 0 && row["kod2"] == DBNull.Value && row["znacka1"].ToString().Trim() != StringResource.GetString("strNEvypPartner")) VlozPartnera(row);
                foreach (DataRow row2 in rows6)
                {                    
                    row2["k_ing_st"] = row["kod2"];                    
                }
                
                // Valorization protocols get the same client key and VAT flag as progress
                // protocols; a partner created above is reused through the filled kod2.
                rows6 = ds.Tables["z_valor_zjist_prot"].Select(String.Format("ID_investor = '{0}'", EscapeSql(row["znacka1"].ToString())));
                foreach (DataRow row2 in rows6)
                {
                    if (row["kod2"] == DBNull.Value) VlozPartnera(row);
                    row2["k_investor"] = row["kod2"];
                    row2["inv_pl"] = row["pl_dph2"] is Boolean ? (Boolean)row["pl_dph2"] : false;
                }
                // As with progress protocols, a partner not yet created is created here when a
                // protocol uses it as supervisor; the empty-supervisor placeholder is skipped.
                rows6 = ds.Tables["z_valor_zjist_prot"].Select(String.Format("id_ing_st = '{0}'", EscapeSql(row["znacka1"].ToString())));
                if (rows6.Length > 0 && row["kod2"] == DBNull.Value && row["znacka1"].ToString().Trim() != StringResource.GetString("strNEvypPartner")) VlozPartnera(row);
                foreach (DataRow row2 in rows6)
                {
                    row2["k_ing_st"] = row["kod2"];
                }
            }
            
            // For a normal firm type, every protocol starts with the form's own VAT-payer flag.
            // The supplier blocks below overwrite dod_pl only on the matched rows, and only when
            // typ_F's numeric value is not 0.
            if (typ_F == TYP_FIRMY.normalni)
            {
                foreach (DataRow row in ds.Tables["z_zjist_prot"].Rows)
                {
                    row["dod_pl"] = this.Platce_DPH;                    
                }
                foreach (DataRow row in ds.Tables["z_valor_zjist_prot"].Rows)
                {
                    row["dod_pl"] = this.Platce_DPH;                    
                }
            }

            // Association assignments are applied only to progress protocols. No partner is
            // inserted here, so a null kod2 is copied to k_dodavatel as it stands.
            if (dsPrirazeniSdruzeni != null)
            {
                foreach (DataRow row in dsPrirazeniSdruzeni.Tables[0].Rows)
                {
                    DataRow[] rows6 = ds.Tables["z_zjist_prot"].Select(String.Format("ID_dodavatel = '{0}'", EscapeSql(row["znacka1"].ToString())));
                    // This condition depends only on form state, so it is either true or false for
                    // every association row alike.
                    if (typSdruzeni > 0 && KodDodavatele < 1)
                    {
                        foreach (DataRow row2 in rows6)
                        {                                                        
                            row2["k_dodavatel"] = row["kod2"];
                            if ((int)typ_F != 0) row2["dod_pl"] = row["pl_dph2"] is Boolean ? (Boolean)row["pl_dph2"] : false;                                                                                    
                        }
                    }                    
                }
            }

            // Supplier assignments apply to progress protocols only when there is no association
            // type (typSdruzeni 0), but always apply to valorization protocols.
            if (dsPrirazeniDodavatele != null)
            {
                foreach (DataRow row in dsPrirazeniDodavatele.Tables[0].Rows)
                {
                    DataRow[] rows6 = ds.Tables["z_zjist_prot"].Select(String.Format("ID_dodavatel = '{0}'", EscapeSql(row["znacka1"].ToString())));                    
                    if (typSdruzeni == 0)
                    {
                        foreach (DataRow row2 in rows6)
                        {
                            if (row["kod2"] == DBNull.Value) VlozPartnera(row);

                            row2["k_dodavatel"] = row["kod2"];
                            if ((int)typ_F != 0) row2["dod_pl"] = row["pl_dph2"] is Boolean ? (Boolean)row["pl_dph2"] : false;                                                                                     
                        }
                    }
                    
                    rows6 = ds.Tables["z_valor_zjist_prot"].Select(String.Format("ID_dodavatel = '{0}'", EscapeSql(row["znacka1"].ToString())));                    
                    foreach (DataRow row2 in rows6)
                    {
                        if (row["kod2"] == DBNull.Value) VlozPartnera(row);

                        row2["k_dodavatel"] = row["kod2"];
                        if ((int)typ_F != 0) row2["dod_pl"] = row["pl_dph2"] is Boolean ? (Boolean)row["pl_dph2"] : false;
                    }
                }
            }
            
            // The department filter compares k_provadi numerically with the unquoted kod1. For
            // example, kod1 5 and kod2 12 turn every k_provadi of 5 into 12 in both protocol
            // tables.
            foreach (DataRow row in dsPrirazeniUtvary.Tables[0].Rows)
            {
                string filtr = "k_provadi =" + row["kod1"].ToString().Trim();

                DataRow[] rows6 = ds.Tables["z_zjist_prot"].Select(filtr);
                foreach (DataRow row2 in rows6)
                {
                    row2["k_provadi"] = row["kod2"];
                }

                rows6 = ds.Tables["z_valor_zjist_prot"].Select(filtr);
                foreach (DataRow row2 in rows6)
                {
                    row2["k_provadi"] = row["kod2"];
                }
            }

            //přiřazení na etapy a položky

            foreach (DataRow row in ds.Tables["z_zjist_prot"].Rows)
            {
                // A stage is replaced only when a target stage was chosen; a null k_etapa2 leaves
                // the imported k_etapa unchanged.
                if (!(row["k_etapa2"] == DBNull.Value))
                {
                    row["k_etapa"] = row["k_etapa2"];
                }                
            }

            foreach (DataRow row in ds.Tables["z_objekty_valor"].Rows)
            {
                if (!(row["k_etapa2"] == DBNull.Value))
                {
                    row["k_etapa"] = row["k_etapa2"];
                }
            }

            // Unlike stages, an item with no chosen target gets a null k_polozka.
            foreach(DataRow row in ds.Tables["z_polozky"].Rows)
            {
                if (!(row["k_polozky2"] == DBNull.Value))
                {
                    row["k_polozka"] = row["k_polozky2"];
                    // The tax rate type is copied only for mapped items, and only when the
                    // tax-rate option is checked.
                    if (this.chBDanoveSazby.Checked) row["typ_sazby"] = row["typ_sazby2"];
                }
                else row["k_polozka"] = DBNull.Value;
            }

        }

        private void UkladejData()
        {
            // Unbinding the grid first means it is no longer attached to ds while columns are
            // removed from its tables.
            c1FlexGrid1.DataSource = null;

            ds.Tables["z_zjist_prot"].Select("", "");
            // typTP defaults to 0, radioButton2 gives 1 and radioButton3 gives 2; if both were
            // checked, 2 wins because it is set later. generovatUc can only be true together with
            // typTP 2.
            byte typTP = 0;
            Boolean generovatUc = false;

            if (radioButton2.Checked)
            {
                typTP = 1;
            }

            if (radioButton3.Checked)
            {
                typTP = 2;
                if (radioButton4.Checked)
                {
                    generovatUc = true;
                }
                else
                {

                }
            }

            Boolean bylyZmeny;

            // For a group protocol (typ_zp 2), its selection flag is copied to every protocol
            // whose k_zp_sdruzeni equals its kod, so group members are imported or skipped
            // together.
            if (this.ImportSeSdruzenymyZP)
            {
                foreach (DataRow row in ds.Tables["z_zjist_prot"].Rows)
                {
                    // přenos vlastnosti výběru sdružených ZP u vybrayého ZP #553316
                    if (Convert.ToInt32(row["typ_zp"]) == 2)
                    {
                        DataRow[] rows = ds.Tables["z_zjist_prot"].Select("k_zp_sdruzeni =" + row["kod"]);
                        foreach (DataRow row2 in rows)
                        {
                            row2["vyber"] = row["vyber"];
                        }
                    }
                }
            }

            // The text identifier columns served only as match keys for PrirazovaniUdaju; they are
            // removed from both protocol tables before ds is passed on, after which those filters
            // would fail.
            ds.Tables["z_zjist_prot"].Columns.Remove("ID_investor");
            ds.Tables["z_zjist_prot"].Columns.Remove("ID_dodavatel");
            ds.Tables["z_zjist_prot"].Columns.Remove("id_ing_st");
            ds.Tables["z_zjist_prot"].Columns.Remove("ID_provadi");
            ds.Tables["z_valor_zjist_prot"].Columns.Remove("ID_investor");
            ds.Tables["z_valor_zjist_prot"].Columns.Remove("ID_dodavatel");
            ds.Tables["z_valor_zjist_prot"].Columns.Remove("id_ing_st");            
            ds.Tables["z_valor_zjist_prot"].Columns.Remove("ID_provadi");            

            // The deduct-taxes checkbox becomes 1 or 0 and is stored in prepisDPH as well as
            // passed to the import.
            prepisDPH = chBOdpocitatDane.Checked ? 1 : 0;

            // The returned value is kept in ChybyCteni. bylyZmeny reports whether anything was
            // written; when it is false, a warning is shown.
            ChybyCteni = _hlavni.modulRealizace.ImportZPV8(ds, _hlavni.varianta, typTP,  this.ImportSubd, generovatUc, prepisDPH, this.ImportSeSdruzenymyZP, false, out bylyZmeny);

            if (!bylyZmeny) MessageBox.Show(StringResource.GetString("strZPNeimportovany"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);    

            // Hotovo is called only when one of these three flags is set; otherwise the method
            // ends after the import.
            if (XC4 || TELDAREL || XDC)
            {                
                Hotovo();
            }            
        }

        /// <summary>
        /// Returns false if any assignment that the import needs still lacks a target key in kod2;
        /// it inserts nothing itself.
        /// </summary>
        private bool KontrolaPrirazeni()
        {
            bool ok = true;
            // A client fails when it is unmapped and not marked novy, or when it is the
            // unfilled-client placeholder, even if it is marked novy.
            DataRow[] rows3 = dsPrirazeniPartneri.Tables[0].Select("(kod2 is null and novy = false) or (kod2 is null and znacka1='Nevyplněný investor')");
            if (rows3.Length != 0)
            {
                ok = false;
            }

            // Suppliers are checked only when KodDodavatele is below 0. With typSdruzeni 0 the
            // supplier list must be mapped, except for new rows; otherwise every association row
            // must be mapped.
            if (KodDodavatele < 0)
            {
                if (typSdruzeni == 0)
                {
                    rows3 = dsPrirazeniDodavatele.Tables[0].Select("(kod2 is null and novy = false) or (kod2 is null and znacka1='Nevyplněný dodavatel')");
                    if (rows3.Length != 0)
                {
                    ok = false;
                }
                }
            else
            {
                    rows3 = dsPrirazeniSdruzeni.Tables[0].Select("kod2 is null");
                    if (rows3.Length != 0)
            {
                ok = false;
            }
                }
            }
    
            // Every department needs a target, because PrirazovaniUdaju copies kod2 into k_provadi
            // without any check.
            rows3 = dsPrirazeniUtvary.Tables[0].Select("kod2 is null");
            if (rows3.Length != 0)
            {
                ok = false;
            }

            // The association list is checked whenever it exists, regardless of KodDodavatele, so
            // an unmapped association fails even when a single supplier code is set.
            if (this.dsPrirazeniSdruzeni != null)
            {
                rows3 = this.dsPrirazeniSdruzeni.Tables[0].Select("kod2 is null");
                if (rows3.Length != 0)
                {
                    ok = false;
                }

            }

            return ok;
        }
    }
}
