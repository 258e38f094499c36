/*
 * Reads a budget exported as XML and rebuilds it as in-memory tables: items with parent links,
 * formulas, coefficients, a budget list row, yearly values and partners, all tied together by
 * temporary negative item keys. While parsing, ImportXml looks up each item's type in c_sr_typy by
 * znacka, and creates or updates that type in the database before the item row is kept. The parse
 * leaves its results in fields such as polozky_c_sr_pol, polozky_hodnoty, inv_rozpocet_zn and
 * inv_rozp. VyhledavaniVhodnehoSR_import and KontrolaSR_db_xml read those fields, so ImportXml has
 * to run first. The search picks stored budgets with the same znacka and name, and when one has a
 * matching structure the temporary keys are replaced with database keys.
 */
using System;
using AspeServer.Interface;
using System.Data;
using System.Collections;
using System.Xml;
using System.Data.SqlClient;
using Aldemex.Dms.Shared;
using Aldemex.Dms.DataLayer;
using System.IO.IsolatedStorage;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace AspeServer.Jadro
{
    public partial class modulSR : Modul, ImodulSR
    {
        #region funkce pro import
        /// <summary>
        /// Parses one budget for variant var_new and returns the item DataSet and the value DataSet
        /// through the out parameters. Elements are handled one at a time as a stream. An item row
        /// is completed and added only when the next id_psr or the end of the document is reached,
        /// so most handlers write into the pending row radek_psr.
        /// </summary>
        public void ImportXml(byte[] zip_buff, int var_new, out DataSet pol_SR, out DataSet hodnoty_SR)
        {
            // srXML is given the zipped buffer before the file named by xml_filename is opened
            // from isolated storage further down.
            srXML(zip_buff);

            // Both out parameters start as empty sets and are replaced by the filled tables after
            // the parse. If parsing throws, the exception reaches the caller instead of any
            // tables.
            pol_SR = new DataSet();
            hodnoty_SR = new DataSet();
            // ret_kod_db records the target variant; this method does not read it again.
            this.ret_kod_db = var_new;


            // DS_puvodniobjekty holds the objects already stored for the variant. Every objekt
            // element is matched against its first table, so it must be loaded before the parse
            // starts.
            DS_puvodniobjekty = VratObjektyVarianty(var_new);


            // This is the key of the variant's tree node with type 11. Object keys are built
            // recursively from it.
            int kod_index = Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "r_strom", "k_vety = " + var_new + " and k_typ_uzlu = 11"));

            // The klic column has to exist before RekurziVytvorklic fills it, and every objekt
            // lookup filters on this column.
            DS_puvodniobjekty.Tables[0].Columns.Add("klic", typeof(string));
            RekurziVytvorklic(kod_index, "");

            // DSObjekty_konecne is replaced on every import by a fresh one-table set with these
            // five columns; this method adds no rows to it.
            DSObjekty_konecne = new DataSet();
            DataTable dt2 = new DataTable();
            dt2.Columns.Add("znacka_nazev");
            dt2.Columns.Add("kod_vety",typeof(int));
            dt2.Columns.Add("kod_strom",typeof(int));
            dt2.Columns.Add("znacka_nazev_predch");
            dt2.Columns.Add("k_predch_strom",typeof(int));
            DSObjekty_konecne.Tables.Add(dt2);

            ArrayList cinnosti = new ArrayList();
            ArrayList materialy = new ArrayList();
            // inv_rozp is cleared so that a budget name from an earlier import does not remain
            // when this XML has neither inv_rozpocet nor a budget-level nazev.
            inv_rozp = string.Empty;
            string var_new_ = string.Empty;
            // The variant number is kept as trimmed text, and Convert.ToInt32 turns it back into a
            // number for each HodnotaPSR value row.
            var_new_ = var_new.ToString().Trim();
            string inv_so = string.Empty;
            string inv_ps = string.Empty;
            char[] delim = '-'.ToString().ToCharArray();

            DataSet DSObjekty = new DataSet();
            Hashtable hashObjekty = new Hashtable();

            #region vytvoreni tabulek
            //načítání PSR
            polozky_c_sr_pol = new DataSet();
            // Item table, returned as table 0 of pol_SR. During the parse, kod and k_predch carry
            // the temporary negative keys. k_typ_sr gets the database code of the item's type once
            // that type has been found or created. inv_so and inv_ps are Int32 columns filled from
            // element text, which the DataRow converts on assignment.
            DataTable dtc_sr_pol = new DataTable("c_sr_pol");
            dtc_sr_pol.Columns.Add("kod", typeof(Int32));
            dtc_sr_pol.Columns.Add("k_predch", typeof(Int32));
            dtc_sr_pol.Columns.Add("k_sr", typeof(Int32));
            dtc_sr_pol.Columns.Add("typ_psr", typeof(Int32));
            dtc_sr_pol.Columns.Add("nepocitat_skutecnost", typeof(bool));
            dtc_sr_pol.Columns.Add("typ_vypoctu", typeof(Int32));
            dtc_sr_pol.Columns.Add("k_typ_sr", typeof(Int32));
            dtc_sr_pol.Columns.Add("znacka", typeof(string));
            dtc_sr_pol.Columns.Add("nazev", typeof(string));
            dtc_sr_pol.Columns.Add("cislo", typeof(string));
            dtc_sr_pol.Columns.Add("setrid", typeof(int));
            dtc_sr_pol.Columns.Add("inv_so", typeof(Int32));
            dtc_sr_pol.Columns.Add("inv_ps", typeof(Int32));
            dtc_sr_pol.Columns.Add("vzorec", typeof(string));
            dtc_sr_pol.Columns.Add("teldarel_priprava", typeof(int));
            polozky_c_sr_pol.Tables.Add(dtc_sr_pol);

            // Coefficient table, table 1. k_vzorec holds the owning item's temporary key. For an
            // object coefficient, k_vety receives the code of the matched object from
            // DS_puvodniobjekty.
            DataTable dtkoef = new DataTable("koeficienty");
            dtkoef.Columns.Add("kod", typeof(Int32));
            dtkoef.Columns.Add("k_vzorec", typeof(Int32));
            dtkoef.Columns.Add("znacka", typeof(string));
            dtkoef.Columns.Add("koef", typeof(decimal));
            dtkoef.Columns.Add("typ_vety", typeof(int));// 0 - PSR, 1 - Objekt
            dtkoef.Columns.Add("k_vety", typeof(Int32));
            polozky_c_sr_pol.Tables.Add(dtkoef);

            // Formula table, table 2. It has one row per vzorec element, keyed by the owning
            // item's temporary key.
            DataTable dtvzorce = new DataTable("vzorce");
            dtvzorce.Columns.Add("kod", typeof(Int32));
            dtvzorce.Columns.Add("k_psr", typeof(Int32));
            dtvzorce.Columns.Add("vzorec", typeof(string));
            polozky_c_sr_pol.Tables.Add(dtvzorce);

            // Budget list table, table 3. It receives one row, built at id_SuperSR and completed
            // by inv_rozpocet or the first nazev.
            DataTable dtseznam = new DataTable("seznam");
            dtseznam.Columns.Add("nazevvarianty", typeof(string));
            dtseznam.Columns.Add("kodrozpoctu", typeof(string));
            dtseznam.Columns.Add("nazevrozpoctu", typeof(string));
            polozky_c_sr_pol.Tables.Add(dtseznam);

            //načítání typů psr 
            polozky_c_sr_typy = new DataSet();
            // Staging table for new item types. It never holds more than one row: a row is added,
            // inserted through ZalozNovouVetu and then cleared.
            DataTable dtsr_typy = new DataTable("c_sr_typy");
            dtsr_typy.Columns.Add("znacka", typeof(string));
            dtsr_typy.Columns.Add("nazev", typeof(string));
            dtsr_typy.Columns.Add("pouzivat", typeof(Int32));
            dtsr_typy.Columns.Add("typ_psr", typeof(Int32));
            dtsr_typy.Columns.Add("teldarel_priprava", typeof(int));

            polozky_c_sr_typy.Tables.Add(dtsr_typy);

            //načítání hodnot
            polozky_hodnoty = new DataSet();
            // Value table, returned as table 0 of hodnoty_SR. partner_znacka is only a helper: it
            // holds the partner's text code until k_partner is resolved after the parse, and is
            // then removed.
            DataTable dthodnot = new DataTable("r_sr_hodnoty_rozpis");

            dthodnot.Columns.Add("k_psr", typeof(Int32));
            dthodnot.Columns.Add("k_varianta", typeof(Int32));
            dthodnot.Columns.Add("k_etapa", typeof(Int32));
            dthodnot.Columns.Add("k_partner", typeof(Int32));
            dthodnot.Columns.Add("partner_znacka", typeof(string));
            dthodnot.Columns.Add("rok", typeof(String));
            dthodnot.Columns.Add("oc", typeof(decimal));
            dthodnot.Columns.Add("oc_skutecnost", typeof(decimal));
            polozky_hodnoty.Tables.Add(dthodnot);

            // Partner table, table 1 of hodnoty_SR. Its kod is a local sequence number starting at
            // 1, not a database key.
            DataTable dtpartneri = new DataTable("investori");
            dtpartneri.Columns.Add("kod", typeof(Int32));
            dtpartneri.Columns.Add("znacka", typeof(string));
            dtpartneri.Columns.Add("nazev", typeof(string));
            polozky_hodnoty.Tables.Add(dtpartneri);

            DataSet ds_naz_znac = new DataSet();
            DataTable dt_naz_znac = new DataTable();
            dt_naz_znac.Columns.Add("znacka_nazev");
            dt_naz_znac.Columns.Add("znacka_nazev_predch");
            ds_naz_znac.Tables.Add(dt_naz_znac);

            #endregion

            // pomocne promenne
            int fakeKod = -1;

            // hodnota null
            object DBNUll = DBNull.Value;

            // Holds temporary item keys. In the flat layout it is the path from the top-level item
            // down to the last item read. In the STRUKTURA_PSR_investor layout it holds one key
            // per open structure element.
            Stack stck = new Stack();

            XmlTextReader reader = null;
            FileStream fs = null;
            

            // The XML file is read from isolated storage under the name in xml_filename, and the
            // finally block deletes that file whatever the outcome of the parse.
            fs = new IsolatedStorageFileStream(xml_filename, FileMode.Open, this.TmpFile);
            reader = new XmlTextReader(fs);
            // With no resolver set, the reader does not fetch external entities or DTDs named in
            // the document.
            reader.XmlResolver = null;


            string nazev = string.Empty;
            DataRow radek_psr = null;
            DataRow rowKoef = null;
            DataRow rndHodnota = null;
            DataRow rowSeznam = null;

            DataRow tmpPartneri = null; // promenna urcujici aktualni zaznam v tabulce investori

            // jePsr stays true until the budget name is recorded. While it is true, the next nazev
            // element names the budget rather than an item or a partner.
            bool jePsr = true;
            // jeVzorec selects the kind of coefficient for znacka and objekt: false means item
            // coefficients, true means object coefficients.
            bool jeVzorec = false;
            // Next partner sequence number; IDInvestor and id_partner both take numbers from it.
            int p_ii = 1;
            // Base depth, set at SuperSR; setrid depths are measured from it.
            int depth = 0;

            // Becomes true at the first STRUKTURA_PSR_investor element and then stays true. From
            // that point, parents are no longer worked out from depths but from the stack of open
            // structure elements.
            bool jsemVprvniPsr = false;
            int koefDepth = 0;

            try
            {
                // Handlers that call reader.Read() move onto the element's text node, so the
                // end-element check below sees a Text node and does nothing; the end tag is met on
                // a later pass. An empty element such as <x/> produces no EndElement node at all.
                while (reader.Read())
                {
                    // rozbor elementů
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Elements are dispatched by local name only, so a name is handled the
                        // same way under any parent. For example, every znacka element creates a
                        // coefficient row.
                        switch (reader.LocalName)
                        {
                            // The budget list row is created at id_SuperSR. It is added once: by
                            // inv_rozpocet, or by the first nazev. After that, jePsr is false, so
                            // later nazev elements go to a partner or to an item.
                            case "id_SuperSR":
                                // Moves to the text of id_SuperSR. Its trimmed value becomes the
                                // budget znacka that VyhledavaniVhodnehoSR_import later searches
                                // by.
                                reader.Read();
                                rowSeznam = polozky_c_sr_pol.Tables[3].NewRow();
                                inv_rozpocet_zn = reader.Value.ToString().Trim();
                                rowSeznam["kodrozpoctu"] = inv_rozpocet_zn;
                                break;

                            case "SuperSR":
                                // depth is the reader depth that a top-level item's setrid would
                                // have, minus one. For example, SuperSR at depth 1 gives depth 4,
                                // so a setrid at depth 5 gives koefDepth 1.
                                depth = reader.Depth + 3;
                                break;

                            case "Partneri":
                                // While NacitamPartneri is set, nazev elements complete partner
                                // rows. The Partneri end tag clears it.
                                NacitamPartneri = true;
                                break;

                            case "teldarel_priprava":
                                reader.Read();
                                // This handler and the other item-field handlers write into
                                // radek_psr, so they need an id_psr element earlier in the
                                // document; before the first one, radek_psr is null.
                                radek_psr["teldarel_priprava"] = Convert.ToInt32(reader.Value);

                                break;

                            case "nepocitat_skutecnost":
                                reader.Read();
                                try
                                {
                                    // A value of 1 gives true and any other number gives false.
                                    // Text that is not a number is caught and also gives false.
                                    if (Convert.ToInt32(reader.Value) == 1)
                                    {
                                        radek_psr["nepocitat_skutecnost"] = true;
                                    }
                                    else
                                    {
                                        radek_psr["nepocitat_skutecnost"] = false;
                                    }
                                }
                                catch
                                {
                                    radek_psr["nepocitat_skutecnost"] = false;
                                }
                                break;

                            // The first structure element clears any state left by flat parsing.
                            // Every start pushes the current item, and the matching end element
                            // pops it.
                            case "STRUKTURA_PSR_investor":
                                if (!jsemVprvniPsr)
                                {
                                    jsemVprvniPsr = true;
                                    stck.Clear();
                                    // The key pushed belongs to the item read just before this
                                    // structure element, and that item becomes the parent of the
                                    // items inside it.
                                    stck.Push(radek_psr["kod"]);
                                }
                                else
                                {
                                    stck.Push(radek_psr["kod"]);
                                }
                                break;

                            case "inv_rozpocet":
                                reader.Read();
                                // The name is trimmed before it is stored, and it is later
                                // compared with the nazev of stored budgets in c_sr_seznam.
                                inv_rozp = reader.Value.ToString().Trim();
                                // rowSeznam must already exist, so id_SuperSR has to come before
                                // inv_rozpocet.
                                rowSeznam["nazevrozpoctu"] = inv_rozp;
                                polozky_c_sr_pol.Tables[3].Rows.Add(rowSeznam);
                                // Clearing jePsr here stops a later nazev from adding the budget
                                // row a second time.
                                jePsr = false;
                                break;

                            // načítání dat o partnerech -> uložení do tabulky
                            case "IDInvestor":
                                reader.Read();
                                // IDInvestor and id_partner start a partner row the same way, and
                                // p_ii++ hands out 1, 2, 3 in document order. The row is added to
                                // the table only when its name arrives.
                                tmpPartneri = polozky_hodnoty.Tables[1].NewRow();
                                tmpPartneri["kod"] = p_ii++;
                                tmpPartneri["znacka"] = reader.Value.ToString().Trim();
                                break;

                            case "id_partner":
                                reader.Read();
                                tmpPartneri = polozky_hodnoty.Tables[1].NewRow();
                                tmpPartneri["kod"] = p_ii++;
                                tmpPartneri["znacka"] = reader.Value.ToString().Trim();
                                break;


                            case "NazevInvestor":
                                reader.Read();
                                // Fills the pending partner started by IDInvestor or id_partner
                                // and adds it. A partner with no name element is never added.
                                tmpPartneri["nazev"] = reader.Value.ToString().Trim();
                                polozky_hodnoty.Tables[1].Rows.Add(tmpPartneri);
                                break;

                            case "id_psr":
                                // The id_psr element starts a new item. Before radek_psr is
                                // replaced, any pending value row and coefficient row must be
                                // attached to the previous item, or they would end up under the
                                // new one.
                                if (rndHodnota != null)
                                {
                                    rndHodnota["k_psr"] = radek_psr["kod"];
                                    polozky_hodnoty.Tables[0].Rows.Add(rndHodnota);
                                    rndHodnota = null;
                                }
                                if (rowKoef != null)
                                {
                                    // pokud mam nejaky zaznam - kteremu chci pridat vzorec
                                    polozky_c_sr_pol.Tables[1].Rows.Add(rowKoef);
                                    rowKoef = null;
                                }

                                // pokud mam ulozeny radek predchazejici psr
                                // tak jej vyhodnotim a zaradim
                                if (radek_psr != null)
                                {
                                    // zmena records whether any field of the stored type was
                                    // changed, so AktualizujVety is called only when something
                                    // differs.
                                    bool zmena = false;


                                    // Single quotes are doubled because znacka goes inside a
                                    // quoted filter string.
                                    string zakladam_psr = "znacka = '" + radek_psr["znacka"].ToString().Trim().Replace("'", "''") + "'";

                                    


                                    // The lookup is by znacka only, and only the first returned
                                    // row is compared and updated.
                                    DataSet ds_existujiciTypPsr = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_sr_typy",
                                        new string[] { "kod", "cislo", "inv_so", "inv_ps", "teldarel_priprava" }, zakladam_psr);

                                    if (ds_existujiciTypPsr != null && ds_existujiciTypPsr.Tables[0].Rows.Count > 0)
                                    {
                                        // cislo, inv_so and inv_ps are copied onto the stored type
                                        // when they differ. teldarel_priprava is only filled in when
                                        // the stored value is empty and is never overwritten.
                                        if (ds_existujiciTypPsr.Tables[0].Rows[0]["cislo"] == DBNull.Value && radek_psr["cislo"] != DBNull.Value ||
                                             radek_psr["cislo"] != ds_existujiciTypPsr.Tables[0].Rows[0]["cislo"])
                                        {
                                            ds_existujiciTypPsr.Tables[0].Rows[0]["cislo"] = radek_psr["cislo"];
                                            zmena = true;
                                        }
                                        if (ds_existujiciTypPsr.Tables[0].Rows[0]["inv_so"] == DBNull.Value ||
                                            radek_psr["inv_so"].ToString().Trim() != ds_existujiciTypPsr.Tables[0].Rows[0]["inv_so"].ToString().Trim())
                                        {
                                            ds_existujiciTypPsr.Tables[0].Rows[0]["inv_so"] = radek_psr["inv_so"];
                                            zmena = true;
                                        }
                                        if (ds_existujiciTypPsr.Tables[0].Rows[0]["inv_ps"] == DBNull.Value ||
                                            radek_psr["inv_ps"].ToString().Trim() != ds_existujiciTypPsr.Tables[0].Rows[0]["inv_ps"].ToString().Trim())
                                        {
                                            ds_existujiciTypPsr.Tables[0].Rows[0]["inv_ps"] = radek_psr["inv_ps"];
                                            zmena = true;
                                        }
                                        if (ds_existujiciTypPsr.Tables[0].Rows[0]["teldarel_priprava"] == DBNull.Value)
                                        {
                                            ds_existujiciTypPsr.Tables[0].Rows[0]["teldarel_priprava"] = radek_psr["teldarel_priprava"];
                                            zmena = true;
                                        }

                                        // The changes are accepted locally first, and the database
                                        // is written only when at least one field differed.
                                        ds_existujiciTypPsr.AcceptChanges();
                                        if (zmena)
                                        {
                                            // AktualizujVety receives the set after AcceptChanges,
                                            // with the item's values already written into the row.
                                            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds_existujiciTypPsr);
                                        }
                                        zmena = false;
                                    }
                                    else
                                    {
                                        // založení nového typu
                                        // pokud neexistuje tento typ

                                        DataRow rowtypesr = polozky_c_sr_typy.Tables["c_sr_typy"].NewRow();
                                        // A new type is created enabled (pouzivat 1) with the
                                        // item's znacka, name, teldarel_priprava and typ_psr.
                                        // cislo, inv_so and inv_ps reach it through the update
                                        // that follows the read-back.
                                        rowtypesr["znacka"] = radek_psr["znacka"];
                                        rowtypesr["nazev"] = radek_psr["nazev"];
                                        rowtypesr["teldarel_priprava"] = radek_psr["teldarel_priprava"];
                                        rowtypesr["pouzivat"] = 1;
                                        rowtypesr["typ_psr"] = radek_psr["typ_psr"];

                                        polozky_c_sr_typy.Tables["c_sr_typy"].Rows.Add(rowtypesr);

                                        // After the insert the type is read back by znacka, so its
                                        // database kod can be taken from the stored row.
                                        object novy_kod_typu_psr = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(polozky_c_sr_typy)[0][0];
                                        // Clearing the staging row keeps the next insert to a
                                        // single row.
                                        polozky_c_sr_typy.Tables["c_sr_typy"].Rows.Clear();

                                        //načtení kodu
                                        zakladam_psr = "znacka = '" + radek_psr["znacka"].ToString().Trim().Replace("'", "''") + "'";
                                        // The read-back asks for kod, cislo, inv_so, inv_ps and
                                        // razitko, so teldarel_priprava is not compared in this
                                        // branch.
                                        ds_existujiciTypPsr = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_sr_typy", new string[] { "kod", "cislo", "inv_so", "inv_ps", "razitko" }, zakladam_psr);

                                        if (ds_existujiciTypPsr != null && ds_existujiciTypPsr.Tables[0].Rows.Count > 0)
                                        {
                                            // pokud ne tak provedu update v tomto typu psr
                                            radek_psr["k_typ_sr"] = Convert.ToInt32(ds_existujiciTypPsr.Tables[0].Rows[0]["kod"]);

                                            if (ds_existujiciTypPsr.Tables[0].Rows[0]["cislo"] == DBNull.Value ||
                                               radek_psr["cislo"].ToString().Trim() != ds_existujiciTypPsr.Tables[0].Rows[0]["cislo"].ToString().TrimEnd())
                                            {
                                                ds_existujiciTypPsr.Tables[0].Rows[0]["cislo"] = radek_psr["cislo"];
                                                zmena = true;
                                            }
                                            if (ds_existujiciTypPsr.Tables[0].Rows[0]["inv_so"] == DBNull.Value ||
                                                radek_psr["inv_so"].ToString().Trim() != ds_existujiciTypPsr.Tables[0].Rows[0]["inv_so"].ToString().Trim())
                                            {
                                                ds_existujiciTypPsr.Tables[0].Rows[0]["inv_so"] = radek_psr["inv_so"];
                                                zmena = true;
                                            }
                                            if (ds_existujiciTypPsr.Tables[0].Rows[0]["inv_ps"] == DBNull.Value ||
                                                radek_psr["inv_ps"].ToString().Trim() != ds_existujiciTypPsr.Tables[0].Rows[0]["inv_ps"].ToString().Trim())
                                            {
                                                ds_existujiciTypPsr.Tables[0].Rows[0]["inv_ps"] = radek_psr["inv_ps"];
                                                zmena = true;
                                            }

                                            // Same pattern as in the branch for an existing type:
                                            // accept the changes locally, then write to the
                                            // database only if a field differed.
                                            ds_existujiciTypPsr.AcceptChanges();
                                            if (zmena)
                                            {
                                                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds_existujiciTypPsr);
                                            }
                                            zmena = false;
                                        }
                                    }
                                    

                                    // This works for both branches, because ds_existujiciTypPsr
                                    // now holds either the row found earlier or the row read back
                                    // after creation.
                                    radek_psr["k_typ_sr"] = Convert.ToInt32(ds_existujiciTypPsr.Tables[0].Rows[0]["kod"]);

                                    // Items without a nepocitat_skutecnost element default to
                                    // false.
                                    if (radek_psr["nepocitat_skutecnost"] == DBNull.Value || radek_psr["nepocitat_skutecnost"] == null)
                                    {
                                        radek_psr["nepocitat_skutecnost"] = false;
                                    }
                                    // The item joins table 0 only now, with its type code set.
                                    // Everything read for it since its id_psr was held in
                                    // radek_psr.
                                    polozky_c_sr_pol.Tables[0].Rows.Add(radek_psr);
                                }
                                // The new row stays detached until the next id_psr or the end of
                                // the document adds it, so fields set by later elements land in
                                // this item.
                                radek_psr = polozky_c_sr_pol.Tables[0].NewRow();
                                if (!reader.IsEmptyElement)
                                {
                                    // For an empty id_psr element the znacka stays null, and the
                                    // item's type lookup then filters on an empty znacka.
                                    reader.Read();
                                    radek_psr["znacka"] = Convert.ToString(reader.Value).Trim();
                                }

                                // Each item gets a temporary negative key: -1, -2, -3 in document
                                // order. Parent links, formulas, coefficients and values all refer
                                // to these keys until KontrolaSR_db_xml swaps them for database
                                // keys.
                                radek_psr["kod"] = fakeKod;
                                fakeKod = fakeKod - 1;
                                break;

                            case "nazev":
                                // Only the first nazev after id_SuperSR can name the budget, and
                                // rowSeznam must exist by then.
                                if (jePsr)
                                {
                                    // An empty nazev still adds the budget row, without a name.
                                    if (!reader.IsEmptyElement)
                                    {
                                        reader.Read();
                                        inv_rozp = reader.Value.ToString().Trim();
                                        rowSeznam["nazevrozpoctu"] = inv_rozp;
                                    }
                                    polozky_c_sr_pol.Tables[3].Rows.Add(rowSeznam);
                                    jePsr = false;
                                    break;
                                }
                                // Inside Partneri, nazev completes a partner row in the same way
                                // NazevInvestor does.
                                if (NacitamPartneri)
                                {
                                    if (reader.IsEmptyElement)
                                    {
                                        break;
                                    }
                                    reader.Read();
                                    tmpPartneri["nazev"] = reader.Value.ToString().Trim();
                                    polozky_hodnoty.Tables[1].Rows.Add(tmpPartneri);
                                    break;
                                }
                                else
                                {
                                    if (reader.IsEmptyElement)
                                    {
                                        break;
                                    }
                                    reader.Read();
                                    // Item names are stored without trimming, unlike budget and
                                    // partner names.
                                    radek_psr["nazev"] = Convert.ToString(reader.Value);
                                    break;
                                }

                            case "typ_vypoctu":
                                reader.Read();
                                // typ_vypoctu and typ_psr need numeric text. Otherwise
                                // Convert.ToInt32 throws, and the rethrow below ends the whole
                                // import.
                                radek_psr["typ_vypoctu"] = Convert.ToInt32(reader.Value);
                                break;

                            // setrid stores the item's order value and, through its depth, decides
                            // the item's parent. An item without a setrid element keeps k_predch
                            // null. For example, with depth 4, a setrid at reader depth 6 gives
                            // koefDepth 2, a second-level item.
                            case "setrid":
                                reader.Read();
                                radek_psr["setrid"] = Convert.ToInt32(reader.Value);
                                
                                //úroveń vůči první jednoúrovňové
                                koefDepth = reader.Depth - depth;
                                
                                // In STRUKTURA_PSR_investor layout the stack is driven by the
                                // element start and end events, so the parent is simply the top of
                                // the stack.
                                if (jsemVprvniPsr)
                                {
                                    if (stck.Count == 0)
                                    {
                                        radek_psr["k_predch"] = DBNull.Value;
                                    }
                                    else
                                    {
                                        radek_psr["k_predch"] = stck.Peek();
                                    }
                                    break;
                                }
                                else if (stck.Count == koefDepth)
                                {
                                    stck.Pop();
                                    if (stck.Count > 0)
                                    {
                                        radek_psr["k_predch"] = stck.Peek();
                                    }
                                    else
                                    {
                                        radek_psr["k_predch"] = DBNull.Value;
                                    }
                                    stck.Push(Convert.ToInt32(radek_psr["kod"]));
                                    break;
                                }
                                else if (stck.Count < koefDepth)
                                {
                                    while (!(stck.Count >= koefDepth))
                                    {
                                        if (koefDepth == 1)
                                        {
                                            radek_psr["k_predch"] = DBNull.Value;
                                        }
                                        else
                                        {
                                            radek_psr["k_predch"] = stck.Peek();
                                        }
                                        stck.Push(Convert.ToInt32(radek_psr["kod"]));
                                    }
                                    break;
                                }
                                else if (stck.Count > koefDepth)
                                {
                                    //poprvé v cyklu
                                    stck.Pop();
                                    if (stck.Count > 0)
                                    {
                                        radek_psr["k_predch"] = stck.Peek();
                                    }
                                    else
                                    {
                                        radek_psr["k_predch"] = DBNull.Value;
                                        // The first pop emptied the stack, so the item is
                                        // top-level and the loop below is skipped.
                                        stck.Push(Convert.ToInt32(radek_psr["kod"]));
                                        break;
                                    }
                                    
                                    // pokracovat v cyklu jako kdyby radek_psr["k_predch"] = stck.Peek() nebyl null
                                    while (stck.Count >= koefDepth)
                                    {
                                        stck.Pop();
                                        if (stck.Count > 0)
                                        {
                                            radek_psr["k_predch"] = stck.Peek();
                                        }
                                        else
                                        {
                                            radek_psr["k_predch"] = DBNull.Value;
                                            // This break leaves only the while loop; the push
                                            // below still runs.
                                            break;
                                        }
                                    }
                                    stck.Push(Convert.ToInt32(radek_psr["kod"]));
                                    break;
                                }
                                break;


                            case "typ_psr":
                                reader.Read();
                                radek_psr["typ_psr"] = Convert.ToInt32(reader.Value);
                                break;

                            case "cislo":
                                if (reader.IsEmptyElement)
                                {
                                    break;
                                }
                                reader.Read();
                                // An empty cislo element leaves the field null.
                                radek_psr["cislo"] = Convert.ToString(reader.Value);
                                break;

                            case "inv_ps":
                                reader.Read();
                                // inv_ps and inv_so text is written into Int32 columns, so it must
                                // convert to an integer.
                                radek_psr["inv_ps"] = Convert.ToString(reader.Value);
                                break;

                            case "inv_so":
                                reader.Read();
                                radek_psr["inv_so"] = Convert.ToString(reader.Value);
                                break;

                            case "vzorec":
                                reader.Read();
                                // The formula text is kept on the item and also copied into a
                                // vzorce row that uses the item's temporary key as both kod and
                                // k_psr.
                                radek_psr["vzorec"] = Convert.ToString(reader.Value);
                                DataRow newRow = polozky_c_sr_pol.Tables[2].NewRow();
                                newRow["k_psr"] = radek_psr["kod"];
                                newRow["kod"] = radek_psr["kod"];
                                newRow["vzorec"] = radek_psr["vzorec"];
                                polozky_c_sr_pol.Tables[2].Rows.Add(newRow);
                                break;

                            case "Koeficienty_PSR":            // ODCHYTÁVÁME PSR KOEFICIENTY
                                // Item coefficients start here: znacka elements read from now on
                                // create rows with typ_vety 0.
                                jeVzorec = false;
                                break;

                            case "znacka":
                                reader.Read();
                                // In either kind, the pending coefficient row is added before a
                                // new one is created, so at most one coefficient is pending at a
                                // time.
                                if (jeVzorec)
                                {
                                    if (rowKoef != null)
                                    {
                                        polozky_c_sr_pol.Tables[1].Rows.Add(rowKoef);
                                    }
                                    rowKoef = polozky_c_sr_pol.Tables[1].NewRow();

                                    // The coefficient key is negative and one past the rows
                                    // already added. With 3 rows in the table, the key is -4. The
                                    // pending row is not counted yet, so it is added before the
                                    // next one is created.
                                    rowKoef["kod"] = 0 - polozky_c_sr_pol.Tables[1].Rows.Count - 1;
                                    // k_vzorec links the coefficient to the item being read,
                                    // through the item's temporary key.
                                    rowKoef["k_vzorec"] = radek_psr["kod"];
                                    rowKoef["znacka"] = Convert.ToString(reader.Value);
                                    rowKoef["typ_vety"] = 1;
                                }
                                else
                                {
                                    if (rowKoef != null)
                                    {
                                        polozky_c_sr_pol.Tables[1].Rows.Add(rowKoef);
                                    }
                                    rowKoef = polozky_c_sr_pol.Tables[1].NewRow();

                                    rowKoef["kod"] = 0 - polozky_c_sr_pol.Tables[1].Rows.Count - 1;
                                    rowKoef["k_vzorec"] = radek_psr["kod"];
                                    rowKoef["znacka"] = Convert.ToString(reader.Value);
                                    rowKoef["typ_vety"] = 0;
                                }

                                break;

                            case "koef":
                                reader.Read();
                                // koef sets the value of the most recent coefficient row, so it
                                // has to follow its znacka. After an unmatched objekt, rowKoef
                                // stays null until the next znacka.
                                rowKoef["koef"] = Convert.ToDecimal(reader.Value);
                                break;

                            // Only a non-empty object-coefficient block switches znacka to object
                            // coefficients (typ_vety 1). Koeficienty_PSR or the block's end
                            // element switches it back to item coefficients.
                            case "Koeficienty_PSR_eta":        // ODCHYTÁVÁME OBJEKT KOEFICIENTY
                                // An empty element has no end tag to reset the flag, so it is
                                // skipped and item-coefficient mode stays on.
                                if (reader.IsEmptyElement)
                                {
                                    break;
                                }
                                else
                                {
                                    jeVzorec = true;
                                }

                                break;

                            // načitani zalozenych objektu v novem

                            case "id_partnera":
                                reader.Read();
                                string parterZnazka = reader.Value.ToString();
                                // The value row stores the partner by its text code; the numeric
                                // k_partner is looked up after the whole file has been read.
                                rndHodnota["partner_znacka"] = parterZnazka;
                                break;

                            // Each distinct year is also collected into obdobi.
                            case "rok":
                                reader.Read();
                                // rok is converted to a number and then stored in a string column.
                                // obdobi is checked against the raw element text.
                                rndHodnota["rok"] = Convert.ToInt64(reader.Value);
                                if (obdobi.Contains(reader.Value))
                                {
                                    break;
                                }
                                else
                                {
                                    obdobi.Add(reader.Value);
                                }
                                break;

                            case "oc":
                                reader.Read();
                                // oc and oc_skutecnost go through Convert.ToDecimal, which uses
                                // the current culture's decimal separator.
                                rndHodnota["oc"] = Convert.ToDecimal(reader.Value);
                                break;

                            case "oc_skutecnost":
                                reader.Read();
                                rndHodnota["oc_skutecnost"] = Convert.ToDecimal(reader.Value);
                                break;

                            case "HodnotaPSR":
                                // A HodnotaPSR value gets its variant from var_new. Rows started
                                // by the two object-value elements below leave k_varianta unset.
                                rndHodnota = polozky_hodnoty.Tables[0].NewRow();
                                rndHodnota["k_varianta"] = Convert.ToInt32(var_new_);
                                break;

                            // old type - ikona excel
                            case "RozpisHodnotPSR_Objekt":
                                rndHodnota = polozky_hodnoty.Tables[0].NewRow();
                                break;

                            // new type - iikona dokumentu
                            case "HodnotaPSRObjekt":
                                rndHodnota = polozky_hodnoty.Tables[0].NewRow();
                                break;

                            
                            // The object is matched on the klic column built by RekurziVytvorklic
                            // from the stored variant's tree. An unmatched object drops the
                            // pending coefficient. For a value, it leaves the row to be attached
                            // later.
                            case "objekt":
                                string dd_pom = string.Empty;
                                string striing;
                                DataRow[] foundRows;
                                if (jeVzorec)
                                {
                                    // NactiObjekty is given the reader and returns the key text
                                    // that is compared with klic.
                                    dd_pom = NactiObjekty(reader);
                                    striing = "klic='" + dd_pom + "'";
                                    foundRows = DS_puvodniobjekty.Tables[0].Select(striing);
                                    if (foundRows.Length > 0)
                                    {
                                        // The kod of the first matching object becomes the
                                        // coefficient's k_vety.
                                        rowKoef["k_vety"] = foundRows[0]["kod"];
                                    }
                                    else
                                    {
                                        // With rowKoef cleared, the pending coefficient is never
                                        // added, and the next znacka starts a new one.
                                        rowKoef = null;
                                    }
                                    break;
                                }
                                dd_pom = NactiObjekty(reader);
                                striing = "klic='" + dd_pom + "'";
                                foundRows = DS_puvodniobjekty.Tables[0].Select(striing);
                                if (foundRows.Length <= 0)
                                {
                                    break;
                                }
                                // A value tied to an object is added here with its stage code.
                                // Other values are added when HodnotaPSR ends or when the next
                                // id_psr starts.
                                rndHodnota["k_etapa"] = foundRows[0]["kod"];
                                // k_psr comes from the item read last before this value.
                                rndHodnota["k_psr"] = radek_psr["kod"];
                                polozky_hodnoty.Tables[0].Rows.Add(rndHodnota);
                                rndHodnota = null;
                                break;

                        }
                    }

                    // ukončení elementů    
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        switch (reader.LocalName)
                        {
                            case "STRUKTURA_PSR_investor":
                                // Pops the key pushed by the matching start element, so items
                                // after it get the enclosing structure's item as parent.
                                stck.Pop();
                                break;

                            case "HodnotaPSR":
                                // Adds the value row started by HodnotaPSR under the current item.
                                rndHodnota["k_psr"] = radek_psr["kod"];
                                polozky_hodnoty.Tables[0].Rows.Add(rndHodnota);
                                rndHodnota = null;
                                break;

                            case "Koeficienty_PSR_eta":
                                // Switches back to item coefficients once the object-coefficient
                                // block closes.
                                jeVzorec = false;
                                break;

                            case "Partneri":
                                NacitamPartneri = false;
                                break;
                        }
                    }
                }

            // Each value's partner code is resolved by the partner's znacka, which takes the first
            // matching partner. The helper column is then removed so the table matches what the
            // caller expects.
            foreach (DataRow cmp in polozky_hodnoty.Tables[0].Rows)
            {
                // Each value takes the kod of the first partner with the same text code. A value
                // with no matching partner keeps k_partner null.
                DataRow[] partner = polozky_hodnoty.Tables[1].Select("znacka = '" + cmp["partner_znacka"] + "'");
                if (partner.Length > 0)
                {
                    cmp["k_partner"] = partner[0]["kod"];
                }
            }
            if (polozky_hodnoty.Tables[0].Columns.Contains("partner_znacka"))
            {
                polozky_hodnoty.Tables[0].Columns.Remove("partner_znacka");
            }

            // The last item has no following id_psr to flush it, so its type is resolved and it is
            // added here.
            if (radek_psr != null)
            {
                // zmena plays the same role as in the id_psr flush.
                bool zmena = false;

                string znak_new = "znacka = '" + radek_psr["znacka"].ToString().Trim().Replace("'", "''") + "'";
                // Here the type is read with all columns.
                DataSet ds_typ_check = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_sr_typy", new string[] { "*" }, znak_new);
                if (ds_typ_check != null && ds_typ_check.Tables[0].Rows.Count > 0)
                {
                    // For an existing type, this flush compares cislo, inv_so and inv_ps and
                    // leaves teldarel_priprava as stored.
                    if (ds_typ_check.Tables[0].Rows[0]["cislo"] == DBNull.Value ||
                        radek_psr["cislo"].ToString().Trim() != ds_typ_check.Tables[0].Rows[0]["cislo"].ToString().TrimEnd())
                    {
                        ds_typ_check.Tables[0].Rows[0]["cislo"] = radek_psr["cislo"];
                        zmena = true;
                    }
                    if (ds_typ_check.Tables[0].Rows[0]["inv_so"] == DBNull.Value ||
                        radek_psr["inv_so"].ToString().Trim() != ds_typ_check.Tables[0].Rows[0]["inv_so"].ToString().Trim())
                    {
                        ds_typ_check.Tables[0].Rows[0]["inv_so"] = radek_psr["inv_so"];
                        zmena = true;
                    }
                    if (ds_typ_check.Tables[0].Rows[0]["inv_ps"] == DBNull.Value ||
                        radek_psr["inv_ps"].ToString().Trim() != ds_typ_check.Tables[0].Rows[0]["inv_ps"].ToString().Trim())
                    {
                        ds_typ_check.Tables[0].Rows[0]["inv_ps"] = radek_psr["inv_ps"];
                        zmena = true;
                    }


                    ds_typ_check.AcceptChanges();
                    if (zmena)
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds_typ_check);
                    }
                    zmena = false;
                }
                else
                {
                    // založení nového typu
                    DataRow rowtypesr = polozky_c_sr_typy.Tables["c_sr_typy"].NewRow();
                    rowtypesr["znacka"] = radek_psr["znacka"];
                    rowtypesr["nazev"] = radek_psr["nazev"];
                    rowtypesr["pouzivat"] = 1;
                    rowtypesr["typ_psr"] = radek_psr["typ_psr"];
                    rowtypesr["teldarel_priprava"] = radek_psr["teldarel_priprava"];

                    polozky_c_sr_typy.Tables["c_sr_typy"].Rows.Add(rowtypesr);

                    object newKodTypuPsr = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(polozky_c_sr_typy)[0][0];

                    polozky_c_sr_typy.Tables["c_sr_typy"].Rows.Clear();

                    znak_new = "znacka = '" + radek_psr["znacka"].ToString().Trim().Replace("'", "''") + "'";
                    // The read-back takes all columns, so after creation this branch also fills an
                    // empty teldarel_priprava.
                    ds_typ_check = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_sr_typy", new string[] { "*" }, znak_new);
                    if (ds_typ_check != null && ds_typ_check.Tables[0].Rows.Count > 0)
                    {
                        radek_psr["k_typ_sr"] = Convert.ToInt32(ds_typ_check.Tables[0].Rows[0]["kod"]);

                        if (ds_typ_check.Tables[0].Rows[0]["cislo"] == DBNull.Value ||
                            radek_psr["cislo"].ToString().Trim() != ds_typ_check.Tables[0].Rows[0]["cislo"].ToString().TrimEnd())
                        {
                            ds_typ_check.Tables[0].Rows[0]["cislo"] = radek_psr["cislo"];
                            zmena = true;
                        }
                        if (ds_typ_check.Tables[0].Rows[0]["inv_so"] == DBNull.Value ||
                            radek_psr["inv_so"].ToString().Trim() != ds_typ_check.Tables[0].Rows[0]["inv_so"].ToString().Trim())
                        {
                            ds_typ_check.Tables[0].Rows[0]["inv_so"] = radek_psr["inv_so"];
                            zmena = true;
                        }
                        if (ds_typ_check.Tables[0].Rows[0]["inv_ps"] == DBNull.Value ||
                            radek_psr["inv_ps"].ToString().Trim() != ds_typ_check.Tables[0].Rows[0]["inv_ps"].ToString().Trim())
                        {
                            ds_typ_check.Tables[0].Rows[0]["inv_ps"] = radek_psr["inv_ps"];
                            zmena = true;
                        }
                        if (ds_typ_check.Tables[0].Rows[0]["teldarel_priprava"] == DBNull.Value)
                        {
                            ds_typ_check.Tables[0].Rows[0]["teldarel_priprava"] = radek_psr["teldarel_priprava"];
                            zmena = true;
                        }


                        ds_typ_check.AcceptChanges();
                        if (zmena)
                        {
                            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds_typ_check);
                        }
                        zmena = false;
                    }
                }
                // Sets k_typ_sr from whichever type row ds_typ_check holds, then adds the last
                // item to table 0.
                radek_psr["k_typ_sr"] = Convert.ToInt32(ds_typ_check.Tables[0].Rows[0]["kod"]);
                polozky_c_sr_pol.Tables[0].Rows.Add(radek_psr);
            }
            // A coefficient still pending at the end of the document belongs to the last item and
            // is added here.
            if (rowKoef != null)
            {
                polozky_c_sr_pol.Tables[1].Rows.Add(rowKoef);
            }
            }
            catch (NullReferenceException er)
            {
                // Both handlers rethrow with the original stack trace; only the finally block adds
                // behavior.
                throw;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // The reader and the stream are closed before the file is deleted.
                reader.Close();
                fs.Close();
                // The temporary XML file is removed even when parsing stops early.
                this.exportTmpFile.DeleteFile(this.xml_filename);
            }

            // The out parameters receive the filled tables. A parse that stops partway throws to
            // the caller instead.
            pol_SR = polozky_c_sr_pol;
            // pol_SR and hodnoty_SR are the same instances as polozky_c_sr_pol and
            // polozky_hodnoty, so key rewriting done later by KontrolaSR_db_xml shows up in what
            // the caller holds.
            hodnoty_SR = polozky_hodnoty;
        }

        /// <summary>
        /// Returns the item DataSet from the last import, the same object handed out as pol_SR.
        /// </summary>
        public DataSet VratVetaDS()
        {
            return polozky_c_sr_pol;
        }
        #endregion

        #region pomocne funkce pro rozpoznani starych a novych rozpoctu
        /// <summary>
        /// Checks whether stored budget sr has the same item structure as the import. The stored
        /// rows are numbered -1, -2, ... in the order the procedure returns them, the same way the
        /// import numbers items, so equal structure means the same kod and znacka at each position.
        /// </summary>
        public bool KontrolaSR_db_xml(string sr)
        {
            // usp_VratPolozkySR takes the stored budget code as its first parameter. The rows it
            // returns are kept in polozky_c_sr_pol_akt and renumbered in place.
            SqlParameter[] parametry = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratPolozkySR");
            parametry[0].Value = sr;
            polozky_c_sr_pol_akt = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratPolozkySR", parametry);

            // Structures with a different number of items are never treated as matching.
            if (polozky_c_sr_pol.Tables[0].Rows.Count == polozky_c_sr_pol_akt.Tables[0].Rows.Count)
            {
                // jj hands out -1, -2, -3 in the procedure's row order.
                int jj = -1;
                Hashtable ht = new Hashtable();
                h_kody_obr = new Hashtable();
                h_kody_obr_kpsr = new Hashtable();

                // ht maps each database key to its negative key, and h_kody_obr maps it back. A
                // parent is renumbered only if it was seen earlier in the sequence; otherwise the
                // lookup gives null.
                foreach (DataRow dr in polozky_c_sr_pol_akt.Tables[0].Rows)
                {
                    // For example, stored rows with kod 57 and 58, where 58's parent is 57, become
                    // -1 and -2, and the second row's k_predch becomes -1. h_kody_obr then maps -1
                    // to 57 and -2 to 58.
                    ht[dr["kod"]] = jj;
                    h_kody_obr[jj] = dr["kod"];
                    // h_kody_obr_kpsr gets the same mapping as h_kody_obr; this method reads only
                    // h_kody_obr.
                    h_kody_obr_kpsr[jj] = dr["kod"];
                    dr["kod"] = jj--;

                    if (dr["k_predch"] != DBNull.Value)
                    {
                        try
                        {
                            dr["k_predch"] = ht[dr["k_predch"]];
                        }
                        catch
                        {
                        }
                    }
                }


                int iaa = 0;
                // A composite key is set for the matching pass. It is reset to kod alone once
                // every stored row has found a counterpart.
                polozky_c_sr_pol.Tables[0].PrimaryKey = new DataColumn[]{polozky_c_sr_pol.Tables[0].Columns["kod"],
                                                                         polozky_c_sr_pol.Tables[0].Columns["k_typ_sr"]};

                // Each stored row must have an imported item with the same temporary kod and the
                // same znacka; the imported k_typ_sr plays no part in the filter.
                foreach (DataRow dr in polozky_c_sr_pol_akt.Tables[0].Rows)
                {
                    try
                    {
                        string flt = string.Empty;

                        // A stored row without a znacka has to meet an imported item whose znacka
                        // is null at the same position.
                        if (dr["znacka"] == DBNull.Value)
                        {
                            flt = "kod=" + dr["kod"] + " AND znacka is null";
                        }
                        else
                        {
                            // The stored znacka is trimmed here, as imported znacka values were
                            // when they were read.
                            flt = "kod=" + dr["kod"] + " AND znacka='" + dr["znacka"].ToString().Trim() + "'";
                        }

                        // A single missing kod/znacka pair rejects the budget.
                        if (polozky_c_sr_pol.Tables[0].Select(flt).Length == 0)
                        {
                            // Returning here leaves the imported rows with their temporary keys,
                            // so another stored budget can still be checked against them.
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from building or running the filter also rejects the
                        // budget.
                        return (false);
                    }

                    iaa++;
                }

                polozky_c_sr_pol.Tables[0].PrimaryKey = new DataColumn[]{ polozky_c_sr_pol.Tables[0].Columns["kod"] };
                // On a match, the temporary keys in the imported items, their formulas,
                // coefficients and values are replaced with the stored database keys and type
                // codes.
                foreach (DataRow dr in polozky_c_sr_pol_akt.Tables[0].Rows)
                {
                    object[] pole = { dr["kod"] };
                    string filtr = "kod=" + dr["kod"];
                    // The negative key is kept in ji, because values still refer to it after
                    // dr["kod"] is rewritten.
                    int ji = Convert.ToInt32(dr["kod"]);

                    // The matching pass has shown that an imported item with this kod exists, so
                    // rr holds a row.
                    DataRow[] rr = polozky_c_sr_pol.Tables[0].Select(filtr);
                    // Continuing the example above, stored row -2 becomes 58 again, and imported
                    // item -2 also takes kod 58 and the stored type code.
                    dr["kod"] = h_kody_obr[dr["kod"]];
                    rr[0]["kod"] = dr["kod"];
                    rr[0]["k_typ_sr"] = dr["k_typ_sr"];

                    if (dr["k_predch"] != DBNull.Value)
                    {
                        // The stored row's parent is still its negative key, so h_kody_obr turns
                        // it back into the database key, for example -1 into 57.
                        dr["k_predch"] = h_kody_obr[dr["k_predch"]];
                    }
                    // The imported parent link is overwritten only when the imported item has a
                    // parent, so top-level items stay null.
                    if (rr[0]["k_predch"] != DBNull.Value)
                    {
                        rr[0]["k_predch"] = dr["k_predch"];
                    }

                    // Coefficient rows whose kod equals the temporary key take the database key,
                    // and the same filter is then applied to the formula table.
                    rr = polozky_c_sr_pol.Tables[1].Select(filtr);
                    foreach (DataRow dr_1 in rr)
                    {
                        dr_1["kod"] = dr["kod"];
                    }

                    rr = polozky_c_sr_pol.Tables[2].Select(filtr);
                    foreach (DataRow dr_1 in rr)
                    {
                        dr_1["kod"] = dr["kod"];
                    }

                    // Values are found by ji, the temporary key, because dr["kod"] already holds
                    // the database key.
                    rr = polozky_hodnoty.Tables[0].Select("k_psr=" + ji);
                    foreach (DataRow dr_1 in rr)
                    {
                        dr_1["k_psr"] = dr["kod"];
                    }

                }
                // ret_rozp_db names the stored budget that the imported rows now point to.
                ret_rozp_db = Convert.ToInt32(sr);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The stored budgets considered are those with the imported budget's znacka and name and
        /// typ_inv_dod 1. The first one whose structure matches is chosen, and ret_rozp_db is set
        /// to it.
        /// </summary>
        public bool VyhledavaniVhodnehoSR_import()
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_sr_typy", new string[] { "*" }, "kod>0");
            // Accepting changes keeps the item table's current rows as unchanged before the keys
            // are rewritten.
            polozky_c_sr_pol.Tables[0].AcceptChanges();

            // Quotes in the budget znacka and name are doubled for the filter, and typ_inv_dod 1
            // narrows the candidates further.
            string filtr = string.Format("znacka = '{0}' and nazev = '{1}' and typ_inv_dod=1",
                Convert.ToString(inv_rozpocet_zn).Replace("'", "''"), Convert.ToString(inv_rozp).Replace("'", "''"));
            DataSet ds_seznam = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_sr_seznam", new string[] { "*" }, filtr);
            // No stored budget with that znacka and name means no match.
            if (ds_seznam == null || ds_seznam.Tables[0].Rows.Count == 0)
            {
                return false;
            }

            // Candidates are checked in the order returned. A rejected candidate leaves the
            // imported keys negative, so the next one is compared against the same numbering.
            foreach (DataRow dr in ds_seznam.Tables[0].Rows)
            {
                if (KontrolaSR_db_xml(dr["kod"].ToString()))
                {
                    // The chosen budget's code is stored in ret_rozp_db again before returning.
                    ret_rozp_db = Convert.ToInt32(dr["kod"]);
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
