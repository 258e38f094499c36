/*
 * Reads one Objekty or Objekt subtree of an imported XML document and turns each object element
 * into a row of the r_etapy_var table in A8_ds. Each chosen object is linked into the r_strom tree
 * through _pridej_odkaz_r_strom, and a log row is written for it. _importObjekty calls itself: at
 * an Objekty level it recurses into each child, and at an Objekt level it dispatches on each child
 * element name, filling the current row held in the field dr_r_etapy_var and passing larger
 * sub-blocks to other import methods of the class. State is shared through class fields such as
 * dr_r_etapy_var, k_r_etapy_var, zvolObjekt, cestaDodavatele, the sls lookup dictionaries and the
 * min/max date trackers, so the order of elements inside an Objekt matters. The preRead flag
 * selects a pass that records tree links and checks structure while skipping most detail blocks;
 * the other pass imports those blocks.
 */
using System;
using System.Linq;
using System.Xml;
using System.Data;
using System.ServiceModel;
using AspeSdilene.Enums;
using Aldemex.Dms.DataLayer;
using NLog;
using Aldemex.Dms.Shared;


namespace AspeServer.Jadro
{
    public partial class ImportCteniXMLA8_v2
    {
        /// <summary>
        /// Parses the children of the element the reader stands on, and typ, the name of that
        /// element, decides how they are read. k_ref and rs_k_predch carry the current row key and
        /// the r_strom parent node into child imports. They are value parameters, so their
        /// reassignment in the id_Objekt case applies only inside this call, and each nested call
        /// starts from the node it was handed. seq is the ×-joined id path of the enclosing
        /// objects. Returns the result of the last sub-import that assigned res, null when none
        /// did, or DBNull.Value when threadBezi turns false.
        /// </summary>
        private object _importObjekty(XmlTextReader xRead, string typ, int k_ref, int rs_k_predch, bool prechudceVarianta, string seq)
        {
            // Captured once, before any reading, because the reader's depth changes as it advances
            // while the loop condition needs the depth of the element this call was entered on.
            int hloubkaEntry = xRead.Depth;
            // Overwritten by each sub-import that returns a value, so earlier results are lost and
            // only the last one is returned.
            object res = null;
            // Scratch buffer for element text, reused by every case; its value does not carry over
            // from one element to the next in any meaningful way.
            string cBuff;
            // Raw id_PKV text of the current object. The id_dodavatel and dodavatel cases use it
            // as the key into sls.sl_subd, so it stays empty unless id_PKV comes before them in
            // the XML.
            string cObjekt = string.Empty;
            // Selection and log key of the current object, built in the id_Objekt case. Log rows
            // and the Dodatky, StavDily and nested Objekty imports receive it, so elements read
            // before id_Objekt see it empty.
            string del_seq = string.Empty;


            // Each pass handles one child node of the entry element; nested elements that a case
            // consumes with ReadString, Skip or a sub-import are not seen again here.
            while (_nactiDalsi(xRead, hloubkaEntry))
            {
                // Checked before every element, so clearing threadBezi stops parsing in the middle
                // of the document; rows already added to A8_ds are left in place.
                if (!threadBezi)
                    return DBNull.Value;

                // typ is fixed for the whole call: Objekty for a container level, Objekt for a
                // single object, and any other value makes the loop merely advance.
                switch (typ)
                {
                    case "Objekty":
                        {                        
                            // At a container level every non-empty child is parsed by a recursive
                            // call whose typ is the child's own name, normally Objekt, with the
                            // same row key, parent node and seq that this call received; empty
                            // children are passed over.
                            if (!xRead.IsEmptyElement)
                            {
                               // Each child overwrites res, so a container returns only its last
                               // child's result.
                               res = _importObjekty(xRead, xRead.Name, k_ref, rs_k_predch,prechudceVarianta,seq);
                            }
                            break;
                        }
                    case "Objekt":
                        {
                            // All cases below write into dr_r_etapy_var, so they depend on
                            // id_Objekt having created the row for this object first.
                            switch (xRead.Name)
                            {
                                case "id_Objekt":
                                    {
                                        // The element text is the object's id; it becomes znacka
                                        // and the last segment of del_seq.
                                        cBuff = xRead.ReadString();
                                        // With a selection dictionary an object is chosen only
                                        // when its full path key is present. Example: a top-level
                                        // object with id A has the key A, and an object B nested
                                        // inside it has the key A×B, so selecting A alone does not
                                        // choose B.
                                        if (zvoleneObjekty != null)
                                        {
                                            if (seq == string.Empty)
                                                del_seq = cBuff;
                                            else
                                                del_seq = seq + "×" + cBuff;
                                            // zvolObjekt is a field, read later by many cases of
                                            // this object and by the sub-imports.
                                            if (zvoleneObjekty.ContainsKey(del_seq))
                                                zvolObjekt = true;
                                            else
                                                zvolObjekt = false;
                                        }
                                        else
                                        {
                                            // Without a selection every object is imported. The
                                            // two text columns are added once per table, the
                                            // single Contains check on projektant guarding both,
                                            // and the id_projektant, id_dodavatel and dodavatel
                                            // cases test for them to decide whether to keep raw
                                            // ids.
                                            zvolObjekt = true;
                                            if (!A8_ds.Tables["r_etapy_var"].Columns.Contains("projektant"))
                                            {
                                                // prida dodavatele z puvodniho stromu - pri ukladani z projektantu pri preneseni se ulozi
                                                // do A8_ds.Tables["r_etapy_var"].Columns["projektant"], odkud se tahnou
                                                // pro jednotlive kalkulace
                                                A8_ds.Tables["r_etapy_var"].Columns.Add("projektant", typeof(string));
                                                // Both columns are added together, so the check on
                                                // projektant alone is enough to keep dodavatel from
                                                // being added twice.
                                                A8_ds.Tables["r_etapy_var"].Columns.Add("dodavatel", typeof(string));
                                            }
                                        }

                                        // A row is created for every object, chosen or not. An
                                        // unchosen row is never added to the table, so the writes
                                        // of the following cases go into a detached row and are
                                        // dropped with it.
                                        dr_r_etapy_var = A8_ds.Tables["r_etapy_var"].NewRow();
                                        // Temporary keys count downwards and are decremented
                                        // before use. Example: if k_r_etapy_var is 0, the first
                                        // object gets -1 and the next one -2; kod and kod_novy
                                        // both start with that value.
                                        k_r_etapy_var--;
                                        dr_r_etapy_var["kod"] = k_r_etapy_var;
                                        dr_r_etapy_var["kod_novy"] = k_r_etapy_var;
                                        dr_r_etapy_var["znacka"] = cBuff;
                                        // Default that the typ_pozice_hgm case overwrites when the
                                        // element is present.
                                        dr_r_etapy_var["typ_pozice_hgm"] = 0;
                                        // The value from staryImportSdruzeni is used only in
                                        // association mode and when it is not negative; a later
                                        // typ_sdruzeni element still overwrites it.
                                        if (sdruzeni && staryImportSdruzeni > -1)
                                            dr_r_etapy_var["typ_sdruzeni"] = staryImportSdruzeni;

                                        // Only a chosen object gets a row in the table and a node
                                        // in r_strom; an unchosen one keeps the incoming parent
                                        // node and row key.
                                        if (zvolObjekt)
                                        {
                                            A8_ds.Tables["r_etapy_var"].Rows.Add(dr_r_etapy_var);
                                            // The incoming parent node is kept in the field
                                            // rs_kod_predch_etapy before rs_k_predch is replaced,
                                            // because VazbyHGM and PopisHGM need both this
                                            // object's node and its parent.
                                            rs_kod_predch_etapy = rs_k_predch;
                                            // From here on rs_k_predch is this object's own tree
                                            // node, so all later sub-imports and nested objects
                                            // hang below it; del_seq is stored with the node.
                                            rs_k_predch = _pridej_odkaz_r_strom(TYP_UZLU.OBJEKT, rs_k_predch, k_r_etapy_var, cBuff, del_seq);
                                            // k_ref switches to the new row key, which the
                                            // koeficienty_pkv_o, PopisHGM, Milniky, HGM_cinnosti,
                                            // Dodatky, SR_objektu, StavDily and Zatrideni imports
                                            // receive.
                                            k_ref = k_r_etapy_var;
                                        }
                                        // In pre-read the row also records its own tree node, its
                                        // parent node and vyber = true. For an unchosen object
                                        // rs_k_predch is still the incoming parent node and
                                        // rs_kod_predch_etapy keeps whatever an earlier object
                                        // left in it.
                                        if (preRead)
                                        {
                                            dr_r_etapy_var["k_r_strom"] = rs_k_predch;
                                            dr_r_etapy_var["k_predch_r_strom"] = rs_kod_predch_etapy;
                                            dr_r_etapy_var["vyber"] = true;
                                        }

                                        break;
                                    }
                                case "def_typ_aktivita":
                                    {
                                        // The activity type is taken only when ImportAktivit is
                                        // set; otherwise the element is not read here and the loop
                                        // moves on to its content.
                                        if (!xRead.IsEmptyElement && ImportAktivit)
                                        {
                                            cBuff = xRead.ReadString();
                                            // ReadString leaves the reader on the end tag, whose
                                            // Name equals the element name, so xRead.Name still
                                            // names the target column. Text that is not a whole
                                            // number makes Convert.ToInt32 throw.
                                            dr_r_etapy_var[xRead.Name] = Convert.ToInt32(cBuff);
                                        }
                                        break;
                                    }                               
                                case "typ_sdruzeni":
                                    {
                                        // Overrides any value set from staryImportSdruzeni in
                                        // id_Objekt; an empty element keeps that earlier value.
                                        if (!xRead.IsEmptyElement)
                                        {
                                            cBuff = xRead.ReadString();
                                            dr_r_etapy_var[xRead.Name] = Convert.ToInt32(cBuff);
                                        }
                                        break;
                                    }
                                case "nazev":
                                    {
                                        // The log row uses znacka written by id_Objekt and is
                                        // added only in the main pass for a chosen object.
                                        // DepthToTab indents its text by the reader's depth, and
                                        // provadena_cinnost keeps the same description with a
                                        // fixed word in place of the loaded resource string.
                                        dr_r_etapy_var[xRead.Name] = xRead.ReadString();
                                        if (!preRead && zvolObjekt)
                                        {                                           
                                            //PROVADENA CINNOST - TABULKA
                                            DataRow dr_p = A8_ds.Tables["log"].NewRow();
                                            // The log row is keyed by del_seq, the same path key
                                            // used for selection, so messages can be matched to
                                            // the object they concern.
                                            dr_p["seq"] = del_seq;
                                            dr_p["text"] = this.DepthToTab(xRead) + StringResource.LoadStringCLI("strObjekt") + " [" + dr_r_etapy_var["znacka"] + "] - " + dr_r_etapy_var["nazev"] + " ";
                                            provadena_cinnost = "Objekt [" + dr_r_etapy_var["znacka"] + "] - " + dr_r_etapy_var["nazev"] + " ";
                                            A8_ds.Tables["log"].Rows.Add(dr_p);
                                        }
                                        break;
                                    }
                                // Text columns copied as read. The column name is the element
                                // name, so every element listed here needs a column of the same
                                // name in r_etapy_var.
                                case "nazev_jazyk":
                                case "vypr_nab":
                                case "typ_objektu":
                                case "uroven_dod":
                                case "vypracoval":
                                case "def_typ_sazby":
                                case "def_typ_ceny_pr":
                                case "ing_stavby":
                                case "ing_funkce":
                                case "za_zhotovitele":
                                case "za_objednatele":
                                case "za_zhot_f":     
                                case "za_obje_f":
                                case "za_zhot_f2":
                                case "za_obje_f2":
                                case "za_zhotov2":
                                case "za_objedn2":
                                case "kde":
                                case "ing_popis_f":
                                case "za_dodavatele":   // pro projekty dodavatele
                                case "za_projektanta":
                                case "za_dozor":
                                case "za_spravce":
                                case "za_zamestnance_torlador":
                                case "za_inzenyra":
                                case "za_supervizi":
                                case "za_zamestnance_12":
                                case "za_inzenyra_funkce":
                                case "index_pozice":
                                case "wbs":
                                case "popis":
                                case "SZ_zhotovitel":
                                case "SZ_spravce":
                                case "SZ_vedouci":
                                case "SZ_dozor":
                                case "SZ_zastupce":
                                case "SZ_pravnik":
                                case "SZ_odpovedna_osoba":
                                case "SZ_namestek":
                                case "SZ_reditel":
                                case "SZ_predbezny_souhlas":
                                case "SZ_iniciator_zmeny":
                                case "mereni_zhotovitel":
                                case "mereni_asistent":
                                case "zhotovitel_priloha_7":
                                    {
                                        // An empty element stores an empty string rather than
                                        // leaving the column unset.
                                        dr_r_etapy_var[xRead.Name] = xRead.ReadString();
                                        break;
                                    }
                                case "dz":
                                    {
                                        // An empty dz element leaves def_k_dz unchanged.
                                        if (!xRead.IsEmptyElement)
                                        {
                                            // tady hledam DZ kod, rs je naplněno, protoze stavba ma strom jiz vytvoren
                                            cBuff = xRead.ReadString();
                                            // The value is matched against top-level d_str_dz
                                            // rows, those with k_predch null, by trimmed znacka;
                                            // single quotes in the value are doubled inside the
                                            // SQL literal. This query runs once for every
                                            // non-empty dz element.
                                            System.Data.DataSet ds_konkretni_dz = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod FROM d_str_dz WHERE k_predch is null AND LTRIM(RTRIM(znacka)) = '" + cBuff.ToString().Trim().Replace("'", "''") + "'");
                                            // The first matching kod goes to def_k_dz; with no
                                            // match the column keeps whatever it held.
                                            if (ds_konkretni_dz.Tables[0].Rows.Count != 0)
                                                dr_r_etapy_var["def_k_dz"] = ds_konkretni_dz.Tables[0].Rows[0]["kod"];
                                        }
                                        break;
                                    }
                                case "max_proc_cerp":
                                case "max_cerpani":
                                case "mnozstvi":
                                case "hgm_proc_hotovo":
                                case "cena_odpady":
                                    {
                                        // Numeric columns are converted by Str2Decimal, and
                                        // whatever it returns is stored.
                                        dr_r_etapy_var[xRead.Name] = Str2Decimal(xRead.ReadString());
                                        break;
                                    }
                                case "typ_cerpani":
                                    {
                                        // An empty value stores 0; any other text is stored
                                        // exactly as read.
                                        cBuff = xRead.ReadString();
                                        if (cBuff != "")
                                            dr_r_etapy_var[xRead.Name] = cBuff;
                                        else
                                            dr_r_etapy_var[xRead.Name] = 0;
                                        break;
                                    }
                                case "cerpani":
                                    {
                                        // Only the text 1 means true; any other non-empty text
                                        // means false, and an empty element leaves the column
                                        // unchanged.
                                        string ss = xRead.ReadString();
                                        if (ss != "")
                                        {
                                            if (ss == "1")
                                                dr_r_etapy_var[xRead.Name] = true;
                                            else
                                                dr_r_etapy_var[xRead.Name] = false;
                                        }
                                        break;
                                    }
                                case "dat_zadani":
                                case "dat_nabidky":
                                case "zah_nutne":
                                case "zah_smlouva":
                                case "zahajeni_plan":
                                case "dok_nutne":
                                case "dok_smlouva":
                                case "dokonceni_plan":
                                case "predani":
                                case "SZ_datum_predbezny_souhlas":                                
                                    {
                                        // Plain date columns take the result of Str2DateTime
                                        // directly, with no type check and no effect on the
                                        // min/max trackers.
                                        dr_r_etapy_var[xRead.Name] = Str2DateTime(xRead.ReadString());
                                        break;
                                    }
                                case "zahajeni":
                                    {
                                        // In the main pass the earliest start over all objects is
                                        // collected in MinDatumZahajeniObj, BylDatumZahajeniObj
                                        // marking that a first value exists. This runs whether or
                                        // not the object is chosen. Example: values read in the
                                        // order T, T minus 7 days, T plus 10 days leave T minus 7
                                        // days stored.
                                        object projectDtm = Str2DateTime(xRead.ReadString());
                                        if (!preRead)
                                        {
                                            // A result that is not a DateTime is neither stored in
                                            // the row nor compared.
                                            if (projectDtm is DateTime)
                                            {
                                                dr_r_etapy_var[xRead.Name] = System.Convert.ToDateTime(projectDtm);
                                                if (!BylDatumZahajeniObj)
                                                {
                                                    // The first value is taken without comparison, so
                                                    // the field's earlier contents do not matter once
                                                    // BylDatumZahajeniObj is false.
                                                    MinDatumZahajeniObj = System.Convert.ToDateTime(projectDtm);
                                                    BylDatumZahajeniObj = true; 
                                                }
                                                else
                                                {
                                                    // Compare greater than zero means the stored minimum
                                                    // is later than the new value, which then replaces
                                                    // it.
                                                    if (DateTime.Compare(MinDatumZahajeniObj, System.Convert.ToDateTime(projectDtm)) > 0)
                                                        MinDatumZahajeniObj = System.Convert.ToDateTime(projectDtm);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Pre-read only stores the date in the row and leaves
                                            // the minimum alone.
                                            if (projectDtm is DateTime)
                                                dr_r_etapy_var[xRead.Name] = projectDtm;
                                        }
                                        break;
                                    }
                                case "dokonceni":
                                    {
                                        // Mirror of zahajeni for the latest finish: in the main
                                        // pass MaxDatumDokonceniObj keeps the greatest DateTime
                                        // seen across all objects, chosen or not, and
                                        // BylDatumDokonceniObj marks the first one.
                                        object projectDtm = Str2DateTime(xRead.ReadString());
                                        if (!preRead)
                                        {
                                            if (projectDtm is DateTime)
                                            {
                                                dr_r_etapy_var[xRead.Name] = System.Convert.ToDateTime(projectDtm);
                                                if (!BylDatumDokonceniObj)
                                                {
                                                    MaxDatumDokonceniObj = System.Convert.ToDateTime(projectDtm);
                                                    BylDatumDokonceniObj = true;
                                                }
                                                else
                                                {
                                                    // Compare below zero means the stored maximum is
                                                    // earlier than the new value, which then replaces
                                                    // it.
                                                    if (DateTime.Compare(MaxDatumDokonceniObj, System.Convert.ToDateTime(projectDtm)) < 0)
                                                        MaxDatumDokonceniObj = System.Convert.ToDateTime(projectDtm);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // In pre-read the date is only stored in the row.
                                            if(projectDtm is DateTime)
                                                dr_r_etapy_var[xRead.Name] = projectDtm;
                                        }
                                        break;
                                    }
                                case "id_cpv":
                                    {
                                        // Code-list ids are turned into keys through the sls
                                        // dictionaries and _nullSafe; an empty element leaves the
                                        // target column unset.
                                        cBuff = xRead.ReadString();
                                        if (cBuff.Length > 0)
                                            dr_r_etapy_var["k_cpv"] = _nullSafe(sls.sl_cpv[cBuff]);
                                        break;
                                    }
                                case "typ_pozice_hgm":
                                    {
                                        // Overwrites the default 0 set in id_Objekt; an empty
                                        // element keeps that default.
                                        if (!xRead.IsEmptyElement)
                                        {
                                            cBuff = xRead.ReadString();
                                            dr_r_etapy_var["typ_pozice_hgm"] = Convert.ToInt32(cBuff);
                                        }
                                        break;
                                    }
                                case "id_czcpa":
                                    {
                                        cBuff = xRead.ReadString();
                                        if (cBuff.Length > 0)
                                            dr_r_etapy_var["k_czcpa"] = _nullSafe(sls.sl_czcpa[cBuff]);
                                        break;
                                    }
                                case "id_czcc":
                                    {
                                        cBuff = xRead.ReadString();
                                        if (cBuff.Length > 0)
                                            dr_r_etapy_var["k_czcc"] = _nullSafe(sls.sl_czcc[cBuff]);
                                        break;
                                    }
                                case "id_jkso":
                                    {
                                        cBuff = xRead.ReadString();
                                        if (cBuff.Length > 0)
                                            dr_r_etapy_var["k_jkso"] = _nullSafe(sls.sl_jkso[cBuff]);
                                        break;
                                    }
                                case "id_mj":
                                    {
                                        cBuff = xRead.ReadString();
                                        if (cBuff.Length > 0)
                                            dr_r_etapy_var["k_mj"] = _nullSafe(sls.sl_mj[cBuff.ToLower()]);
                                        break;
                                    }
                                case "id_PKV":
                                    {
                                        // The raw PKV id is kept in cObjekt for the supplier cases
                                        // below, while the lookup itself uses the trimmed,
                                        // upper-cased form.
                                        cObjekt = xRead.ReadString();
                                        if (cObjekt.Length > 0)
                                            dr_r_etapy_var["k_typ_pkv"] = _nullSafe(sls.sl_kv_typy[cObjekt.Trim().ToUpper()]);
                                        break;
                                    }
                                case "id_investor":
                                    {
                                        // Partner ids are looked up with surrounding spaces
                                        // trimmed.
                                        cBuff = xRead.ReadString();
                                        if (cBuff.Length > 0)
                                            dr_r_etapy_var["k_investor"] = _nullSafe(sls.sl_partneri[cBuff.Trim()]);
                                        break;
                                    }
                                case "id_ing_st":
                                    {
                                        // Uses the same partner dictionary as id_investor, with
                                        // the same trimming.
                                        cBuff = xRead.ReadString();
                                        if (cBuff.Length > 0)
                                            dr_r_etapy_var["k_ing_st"] = _nullSafe(sls.sl_partneri[cBuff.Trim()]);
                                        break;
                                    }
                                case "spravce":
                                    {
                                        // Every element of this group is stored only when the
                                        // TELDAREL option is on, a selection dictionary exists,
                                        // JenDodatky and _JenKategDod are off and the object is
                                        // chosen; otherwise its text is read and dropped, so the
                                        // reader still moves past it.
                                        if (!xRead.IsEmptyElement)
                                        {
                                            cBuff = xRead.ReadString();
                                            // The manager id is resolved through the partner
                                            // dictionary, like investor and engineer ids.
                                            if (modulAspeServer.modulAspeSpravce.TELDAREL && zvoleneObjekty != null && !JenDodatky && zvolObjekt && !_JenKategDod)
                                                dr_r_etapy_var["k_teldarel_spravce"] = _nullSafe(sls.sl_partneri[cBuff.Trim()]);
                                        }

                                        break;
                                    }
                                case "SP_cislo":
                                    {
                                        if (!xRead.IsEmptyElement)
                                        {
                                            cBuff = xRead.ReadString();
                                            // Stored as the text read, with no conversion.
                                            if (modulAspeServer.modulAspeSpravce.TELDAREL && zvoleneObjekty != null && !JenDodatky && zvolObjekt && !_JenKategDod)
                                                dr_r_etapy_var["teldarel_SP_cislo"] = cBuff;
                                        }
                                        break;
                                    }
                                case "SP_datum":
                                    {
                                        if (!xRead.IsEmptyElement)
                                        {
                                            cBuff = xRead.ReadString();
                                            // Converted by Str2DateTime like the plain date
                                            // columns.
                                            if (modulAspeServer.modulAspeSpravce.TELDAREL && zvoleneObjekty != null && !JenDodatky && zvolObjekt && !_JenKategDod)
                                                dr_r_etapy_var["teldarel_SP_datum"] = Str2DateTime(cBuff);
                                        }
                                        break;
                                    }
                                case "teldarel_kolaudace":
                                    {
                                        if (!xRead.IsEmptyElement)
                                        {
                                            cBuff = xRead.ReadString();
                                            // Converted by Str2DateTime; an empty element leaves
                                            // the column unset.
                                            if (modulAspeServer.modulAspeSpravce.TELDAREL && zvoleneObjekty != null && !JenDodatky && zvolObjekt && !_JenKategDod)
                                                dr_r_etapy_var["teldarel_kolaudace"] = Str2DateTime(cBuff);
                                        }
                                        break;
                                    }
                                case "teldarel_vyv_inv":
                                    {
                                        if (!xRead.IsEmptyElement)
                                        {
                                            cBuff = xRead.ReadString();
                                            // Only the text 1 gives true; any other text gives
                                            // false.
                                            if (modulAspeServer.modulAspeSpravce.TELDAREL && zvoleneObjekty != null && !JenDodatky && zvolObjekt && !_JenKategDod)
                                                if (cBuff == "1")
                                                    dr_r_etapy_var["teldarel_vyv_inv"] = true;
                                                else
                                                    dr_r_etapy_var["teldarel_vyv_inv"] = false;
                                        }
                                        break;
                                    }
                                case "komentar":
                                    {
                                        if (!xRead.IsEmptyElement)
                                        {
                                            cBuff = xRead.ReadString();
                                            // Unlike the columns in the plain text group, komentar
                                            // is kept only under the TELDAREL condition.
                                            if (modulAspeServer.modulAspeSpravce.TELDAREL && zvoleneObjekty != null && !JenDodatky && zvolObjekt && !_JenKategDod)
                                                dr_r_etapy_var["komentar"] = cBuff;
                                        }
                                        break;
                                    }
                                case "teldarel_spp":
                                    {
                                        if (!xRead.IsEmptyElement)
                                        {
                                            cBuff = xRead.ReadString();
                                            if (modulAspeServer.modulAspeSpravce.TELDAREL && zvoleneObjekty != null && !JenDodatky && zvolObjekt && !_JenKategDod)
                                            {
                                                // A code missing from the dictionary is not stored;
                                                // instead BylaChybaTELDAREL is raised and a log row
                                                // tied to del_seq names the missing value, so the
                                                // import goes on and the problem is reported
                                                // afterwards.
                                                object projif = _nullSafe(sls.sl_c_teldarel_spp_v[cBuff]);
                                                if (projif != null)
                                                    dr_r_etapy_var["k_teldarel_spp_v"] = projif;
                                                else
                                                {
                                                    // BylaChybaTELDAREL is a field, so once raised by
                                                    // any object it stays raised for the rest of the
                                                    // import.
                                                    BylaChybaTELDAREL = true;
                                                    DataRow dr_p = A8_ds.Tables["log"].NewRow();
                                                    dr_p["seq"] = del_seq;
                                                    dr_p["text"] = StringResource.LoadStringCLI("strNenalezenaznackaTELDAREL") + " '" + cBuff + "', " + StringResource.LoadStringCLI("strPouzZnackaTELDAREL");
                                                    A8_ds.Tables["log"].Rows.Add(dr_p);
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case "teldarel_komponent":
                                    {
                                        if (!xRead.IsEmptyElement)
                                        {
                                            cBuff = xRead.ReadString();
                                            if (modulAspeServer.modulAspeSpravce.TELDAREL && zvoleneObjekty != null && !JenDodatky && zvolObjekt && !_JenKategDod)
                                            {
                                                // Same pattern as teldarel_spp: a found component
                                                // key is stored, a missing one raises
                                                // BylaChybaTELDAREL and is logged with del_seq.
                                                object projif = _nullSafe(sls.sl_c_teldarel_komponenty[cBuff]);
                                                if (projif != null)
                                                    dr_r_etapy_var["k_teldarel_komponent"] = projif;
                                                else
                                                {
                                                    BylaChybaTELDAREL = true;
                                                    DataRow dr_p = A8_ds.Tables["log"].NewRow();
                                                    dr_p["seq"] = del_seq;
                                                    dr_p["text"] = StringResource.LoadStringCLI("strChhybaKomponent") + " '" + cBuff + "', " + StringResource.LoadStringCLI("strPouzZnackaTELDAREL");
                                                    A8_ds.Tables["log"].Rows.Add(dr_p);
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case "teldarel_typ_objektu":
                                    {
                                        if (!xRead.IsEmptyElement)
                                        {
                                            cBuff = xRead.ReadString();
                                            if (modulAspeServer.modulAspeSpravce.TELDAREL && zvoleneObjekty != null && !JenDodatky && zvolObjekt && !_JenKategDod)
                                            {
                                                // Same pattern again, with its own message resource
                                                // for an unknown object type.
                                                object projif = _nullSafe(sls.sl_c_teldarel_typy_objektu[cBuff]);
                                                if (projif != DBNull.Value)
                                                    dr_r_etapy_var["k_teldarel_typ_objektu"] = projif;
                                                else
                                                {
                                                    BylaChybaTELDAREL = true;
                                                    DataRow dr_p = A8_ds.Tables["log"].NewRow();
                                                    dr_p["seq"] = del_seq;
                                                    dr_p["text"] = StringResource.LoadStringCLI("strChybatypuObjektuTELDAREL") + " '" + cBuff + "', " + StringResource.LoadStringCLI("strPouzZnackaTELDAREL");
                                                    A8_ds.Tables["log"].Rows.Add(dr_p);
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case "id_projektant":
                                    {
                                        // Without a selection, and once id_Objekt has added the
                                        // projektant column, the raw id is kept as text in that
                                        // column, even when empty; otherwise a non-empty id is
                                        // resolved to a partner key in k_projektant.
                                        cBuff = xRead.ReadString();
                                        if (zvoleneObjekty == null && A8_ds.Tables["r_etapy_var"].Columns.Contains("projektant"))
                                            // dat do stromu - aby se tak ulozilo
                                            dr_r_etapy_var["projektant"] = cBuff;
                                        else if (cBuff.Length > 0)
                                            dr_r_etapy_var["k_projektant"] = _nullSafe(sls.sl_partneri[cBuff.Trim()]);
                                        break;
                                    }
                                case "id_dodavatel":
                                    {
                                        cBuff = xRead.ReadString();
                                        // For a company of type SUBDODAVATEL a supplier is read
                                        // only when k_typ_pkv already holds an int from an earlier
                                        // id_PKV; in that case otherwise k_dodavatel is cleared to
                                        // DBNull.
                                        if (modulAspeServer.modulAspeSpravce.TypFirmy != TYP_FIRMY.SUBDODAVATEL || dr_r_etapy_var["k_typ_pkv"] is int)
                                        {
                                            // Three branches: without a selection the raw id goes
                                            // into the dodavatel text column; with a PKV id and
                                            // k_dodavatel still DBNull the PKV type decides the
                                            // dictionary; in every other case a non-empty id is
                                            // looked up directly among partners, which also
                                            // replaces a supplier set earlier.
                                            if (zvoleneObjekty == null && A8_ds.Tables["r_etapy_var"].Columns.Contains("dodavatel"))
                                                // dat do stromu - aby se tak ulozilo
                                                dr_r_etapy_var["dodavatel"] = cBuff;
                                            else if (cBuff.Length > 0 && cObjekt.Length > 0 && dr_r_etapy_var["k_dodavatel"] == System.DBNull.Value)
                                            {
                                                // sl_subd gives the PKV type, unboxed as a byte.
                                                // TYP_PKP resolves the id as a partner and
                                                // TYP_PKP_KOLO as an entry of sl_utvary; any other
                                                // type, or a PKV id missing from sl_subd, leaves
                                                // k_dodavatel as DBNull.
                                                object subd = sls.sl_subd[cObjekt];
                                                if (subd != null)
                                                {
                                                    switch ((byte)subd)
                                                    {
                                                        case (byte)CEBIA_KV.TYP_PKP:
                                                            {
                                                                dr_r_etapy_var["k_dodavatel"] = _nullSafe(sls.sl_partneri[cBuff.Trim()]);
                                                                break;
                                                            }
                                                        case (byte)CEBIA_KV.TYP_PKP_KOLO:
                                                            {
                                                                dr_r_etapy_var["k_dodavatel"] = _nullSafe(sls.sl_utvary[cBuff]);
                                                                break;
                                                            }
                                                    }
                                                }
                                            }
                                            else if (cBuff.Length > 0)
                                                dr_r_etapy_var["k_dodavatel"] = _nullSafe(sls.sl_partneri[cBuff.Trim()]);
                                        }
                                        else
                                            dr_r_etapy_var["k_dodavatel"] = System.DBNull.Value;
                                        break;
                                    }
                                case "dodavatel":
                                    {
                                        // Passed over without a selection once the dodavatel text
                                        // column exists, and for empty elements; in both cases
                                        // cestaDodavatele is not touched.
                                        if((zvoleneObjekty == null && A8_ds.Tables["r_etapy_var"].Columns.Contains("dodavatel")) || xRead.IsEmptyElement)
                                            break;

                                        // cestaDodavatele is a field that _importOdkazDodavatel
                                        // fills while reading the nested reference; it is cleared
                                        // first so a path left by an earlier object cannot be
                                        // reused.
                                        cestaDodavatele = string.Empty;
                                        _importOdkazDodavatel(xRead);

                                        // Resolved only when a path was read and a PKV id is
                                        // known; without either, k_dodavatel keeps its current
                                        // value.
                                        if (cestaDodavatele.Length > 0)
                                        {
                                            if (cObjekt.Length > 0)
                                            {
                                                // The same PKV type switch as in id_dodavatel, but
                                                // here with no DBNull test, so a supplier set
                                                // earlier is replaced.
                                                object subd = sls.sl_subd[cObjekt];
                                                if (subd != null)
                                                {
                                                    switch ((byte)subd)
                                                    {
                                                        case (byte)CEBIA_KV.TYP_PKP:
                                                            {
                                                                dr_r_etapy_var["k_dodavatel"] = _nullSafe(sls.sl_partneri[cestaDodavatele.Trim()]);
                                                                break;
                                                            }
                                                        case (byte)CEBIA_KV.TYP_PKP_KOLO:
                                                            {
                                                                // For TYP_PKP_KOLO the whole path is the key into
                                                                // sl_utvary_cesty, not the single id that
                                                                // id_dodavatel looks up in sl_utvary.
                                                                dr_r_etapy_var["k_dodavatel"] = _nullSafe(sls.sl_utvary_cesty[cestaDodavatele]);
                                                                break;
                                                            }
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case "koeficienty_pkv_o":
                                    {
                                        // Detail blocks such as this one are imported only in the
                                        // main pass for chosen objects; otherwise Skip moves the
                                        // reader past the whole element so its children never
                                        // reach this loop.
                                        if (!xRead.IsEmptyElement)
                                        {
                                            if (!preRead && zvolObjekt)
                                                res = _importKV_koef_objektu(xRead, xRead.Name, k_ref);
                                            else
                                                xRead.Skip();
                                        }
                                        break;
                                    }
                                case "VazbyHGM":
                                    {
                                        if (!xRead.IsEmptyElement)
                                        {
                                            // Receives both this object's tree node and its parent
                                            // node as saved in id_Objekt.
                                            if (!preRead && zvolObjekt)
                                                _importVazbyHGM(xRead, xRead.Name, rs_k_predch, rs_kod_predch_etapy);
                                            else
                                                xRead.Skip();
                                        }
                                        break;
                                    }
                                case "PopisHGM":
                                    {
                                        if (!xRead.IsEmptyElement)
                                        {
                                            // Gets the row key as well as both tree nodes, unlike
                                            // VazbyHGM.
                                            if (!preRead && zvolObjekt)
                                                _importPopisy(xRead, xRead.Name, k_ref, rs_k_predch, rs_kod_predch_etapy);
                                            else
                                                xRead.Skip();
                                        }
                                        break;
                                    }
                                case "Milniky":
                                    {
                                        if (!xRead.IsEmptyElement)
                                        {
                                            // Follows the same pass and selection rule as the
                                            // other detail blocks.
                                            if (!preRead && zvolObjekt)
                                                _importMilniky(xRead, xRead.Name, k_ref, rs_k_predch);
                                            else
                                                xRead.Skip();
                                        }
                                        break;
                                    }
                                case "HGM_cinnosti":
                                    {
                                        if (!xRead.IsEmptyElement)
                                        {
                                            // Follows the same pass and selection rule as the
                                            // other detail blocks.
                                            if (!preRead && zvolObjekt)
                                                _importCinnosti(xRead, xRead.Name, k_ref, rs_k_predch);
                                            else
                                                xRead.Skip();
                                        }
                                        break;
                                    }
                                case "Dodatky":
                                    {
                                        // Cleared for every Dodatky element, even an empty one,
                                        // and in both passes.
                                        sls.sl_dodatky.Clear();       // vycisti pro pripad dalsiho importu

                                        if (!xRead.IsEmptyElement)
                                            res = _importDodatky(xRead, xRead.Name, k_ref, rs_k_predch, del_seq);
                                        break;
                                    }
                                case "SR_objektu":
                                    {
                                        // Imported in both passes and for unchosen objects as
                                        // well, with only the row key.
                                        if (!xRead.IsEmptyElement)
                                            res = _importSR_objektu(xRead, xRead.Name, k_ref);
                                        break;
                                    }
                                case "Objekty":
                                    {
                                        if (!xRead.IsEmptyElement)
                                        {
                                            // In pre-read, a nested object block under a node
                                            // already recorded in objetyNejUrovni by the StavDily
                                            // case aborts the import with an ApplicationException.
                                            // The message is a fixed prefix followed by one line
                                            // for each child node of rs_k_predch whose k_typ_uzlu
                                            // is 14.
                                            if (preRead && objetyNejUrovni.Contains(rs_k_predch))
                                            {
                                                string cObj = "";
                                                string msgSTR = "ABC";
                                                int ik_predch = -1;

                                                // Each line is the bracketed Id of such a node,
                                                // prefixed by the Ids of its ancestors whose
                                                // k_typ_uzlu is 12.
                                                foreach (DataRow drObj in A8_ds.Tables["r_strom"].Select("k_typ_uzlu = 14 and k_predch =" + rs_k_predch))
                                                {
                                                    cObj = "[" + drObj["Id"].ToString().Trim() + "]";
                                                    ik_predch = (int)drObj["k_predch"];
                                                    // Walks upward while a node with k_typ_uzlu 12 and
                                                    // kod equal to ik_predch exists. Example: a node
                                                    // with Id D1 and k_predch 5, a node with kod 5, Id
                                                    // SO2, k_predch 3, and a node with kod 3, Id SO1,
                                                    // k_predch 1 give [SO1]/[SO2]/[D1] once no such node
                                                    // with kod 1 is found.
                                                    while (A8_ds.Tables["r_strom"].Select("k_typ_uzlu = 12 and kod = " + ik_predch).Length != 0)
                                                    {
                                                        // The same Select runs again to fetch the Id and
                                                        // then the next k_predch, so each step queries the
                                                        // table three times.
                                                        cObj = "[" + A8_ds.Tables["r_strom"].Select("k_typ_uzlu = 12 and kod = " + ik_predch)[0]["Id"].ToString().Trim() + "]/" + cObj;
                                                        ik_predch = (int)A8_ds.Tables["r_strom"].Select("k_typ_uzlu = 12 and kod = " + ik_predch)[0]["k_predch"];
                                                    }
                                                    msgSTR += cObj + "\n";
                                                }
                                                // Thrown after all lines are collected, so the
                                                // message lists every matching node at once.
                                                throw new System.ApplicationException(msgSTR);
                                            }

                                            // The nested block gets prechudceVarianta false and
                                            // this object's del_seq as seq, so inner keys extend
                                            // this object's path. dr_r_etapy_var and k_r_etapy_var
                                            // are fields, so after this call they refer to the
                                            // last inner object rather than to this one.
                                            res = _importObjekty(xRead, xRead.Name, k_ref, rs_k_predch, false, del_seq);
                                        }
                                        break;
                                    }
                                case "FinPlan":
                                    {
                                        // FinPlan and verzeFPData get only the current tree node
                                        // and run in both passes, for unchosen objects as well.
                                        if (!xRead.IsEmptyElement)
                                            _importFinPlan(xRead, xRead.Name, rs_k_predch);
                                        break;
                                    }
                                case "verzeFPData":
                                    {
                                        // pokud je to verze 2.8.1 a vyssi potom je FP veden ve verzich...
                                        if (!xRead.IsEmptyElement)
                                            _importFPVerze(xRead, xRead.Name, rs_k_predch);
                                        break;
                                    }
                                case "StavDily":
                                    {
                                        // Unchosen object: SmazJRBU receives the block in either
                                        // pass. Chosen object in pre-read: _NezaradeneKVaSRnaPR
                                        // runs, then the structure is checked. Main pass:
                                        // _importStavDily imports the block.
                                        if (!xRead.IsEmptyElement)
                                        {
                                            //objekty s dily bydli na nejnizsi urovni
                                            if (!zvolObjekt)
                                            {
                                                // Runs even in the main pass, since the unchosen
                                                // test comes before the preRead test.
                                                SmazJRBU(xRead, xRead.Name, k_ref, rs_k_predch, del_seq);
                                            }
                                            else if (preRead)
                                            {
                                                // Runs before the check below, so it has already
                                                // processed the block when the exception is thrown.
                                                _NezaradeneKVaSRnaPR(xRead, xRead.Name, k_ref, rs_k_predch, del_seq);
                                                // A node that already has children with k_typ_uzlu
                                                // 12 aborts the import, with the same path message
                                                // as the nested Objekty case.
                                                if (A8_ds.Tables["r_strom"].Select("k_typ_uzlu = 12 and k_predch =" + rs_k_predch).Length != 0)
                                                {
                                                    string cObj = "";
                                                    string msgSTR = "ABC";
                                                    int ik_predch = -1;

                                                    foreach (DataRow drObj in A8_ds.Tables["r_strom"].Select("k_typ_uzlu = 14 and k_predch =" + rs_k_predch))
                                                    {
                                                        cObj = "[" + drObj["Id"].ToString().Trim() + "]";
                                                        ik_predch = (int)drObj["k_predch"];
                                                        while (A8_ds.Tables["r_strom"].Select("k_typ_uzlu = 12 and kod = " + ik_predch).Length != 0)
                                                        {
                                                            cObj = "[" + A8_ds.Tables["r_strom"].Select("k_typ_uzlu = 12 and kod = " + ik_predch)[0]["Id"].ToString().Trim() + "]/" + cObj;
                                                            ik_predch = (int)A8_ds.Tables["r_strom"].Select("k_typ_uzlu = 12 and kod = " + ik_predch)[0]["k_predch"];
                                                        }
                                                        msgSTR += cObj + "\n";
                                                    }
                                                    throw new System.ApplicationException(msgSTR);
                                                }
                                                else
                                                {
                                                    // A node that passes is recorded once; the nested
                                                    // Objekty case in pre-read looks it up in
                                                    // objetyNejUrovni.
                                                    if (!objetyNejUrovni.Contains(rs_k_predch))
                                                        objetyNejUrovni.Add(rs_k_predch);
                                                }
                                            }
                                            else
                                                res = _importStavDily(xRead, xRead.Name, k_ref, rs_k_predch, del_seq);
                                        }
                                        break;
                                    }
                                case "Zatrideni":
                                    {
                                        // Imported only in the main pass, for chosen objects, and
                                        // when ImportBezZatrideni is off.
                                        if (!xRead.IsEmptyElement && !ImportBezZatrideni && !preRead && zvolObjekt)
                                            res = _importZatrideni(xRead, xRead.Name, k_ref);
                                        break;
                                    }
                                case "ZjistovaciProtokoly":
                                    {
                                        // Protocols are considered only with ImportStavby on and a
                                        // chosen object; otherwise a non-empty block is skipped.
                                        // Pre-read hands it to _importZPPrenacteni and the main
                                        // pass to _importZP, both with the current row key from
                                        // the field k_r_etapy_var.
                                        if (ImportStavby && zvolObjekt)
                                        {
                                            if (preRead)
                                            {
                                                // pokud dph, ale neimportuju stavby -> pro pravdepodobnost, ze prava v  ZP
                                                // nemusi byt nastavena
                                                if (!xRead.IsEmptyElement && !(BylDPH && !ImportStavby))
                                                    res = _importZPPrenacteni(xRead, k_r_etapy_var);
                                            }
                                            else
                                            {
                                                if (!xRead.IsEmptyElement)
                                                {
                                                    // ObjektNadZP is a field set to the current row key
                                                    // just before the protocol import.
                                                    ObjektNadZP = k_r_etapy_var;
                                                    // In the main pass an empty element is skipped
                                                    // instead of imported.
                                                    res = _importZP(xRead, k_r_etapy_var);
                                                }
                                                else 
                                                    xRead.Skip();
                                            }
                                        }
                                        else
                                        {
                                            if (!xRead.IsEmptyElement)
                                                xRead.Skip();
                                        }
                                        break;
                                    }
                                case "SdruzeneZjistovaciProtokoly":
                                    {
                                        // Combined protocols are read only in the main pass, with
                                        // ImportStavby on and a chosen object; in all other cases
                                        // a non-empty block is skipped.
                                        if (ImportStavby && zvolObjekt && !preRead)
                                        {
                                            if (!xRead.IsEmptyElement)
                                            {
                                                // ObjektNadZP is set first, as for the single
                                                // protocols.
                                                ObjektNadZP = k_r_etapy_var;
                                                res = _importZPSdruzeni(xRead, k_r_etapy_var);
                                            }
                                            else
                                                xRead.Skip();
                                        }
                                        else if (!xRead.IsEmptyElement)
                                            xRead.Skip();
                                        break;
                                    }
                                case "ValorizaceObjektu":
                                    {
                                        // Depends on ImportStavby only, not on whether the object
                                        // is chosen; a non-empty block is skipped in pre-read and
                                        // imported in the main pass with ObjektNadZP set.
                                        if (ImportStavby )
                                        {
                                            if (preRead)
                                            {
                                                // pokud DPH, budu Valorizaci tahat pro ZP
                                                if (!xRead.IsEmptyElement && !(BylDPH && !ImportStavby))
                                                    xRead.Skip();
                                            }
                                            else
                                            {
                                                if (!xRead.IsEmptyElement)
                                                {
                                                    // Unlike the protocol cases, an empty element in the
                                                    // main pass is not skipped here.
                                                    ObjektNadZP = k_r_etapy_var;
                                                    _importValorObjektu(xRead, k_r_etapy_var);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (!xRead.IsEmptyElement)
                                                xRead.Skip();
                                        }

                                        break;
                                    }
                                case "PreruseniVazby":
                                    {
                                        // Receives the field k_r_strom, not the local rs_k_predch
                                        // used by the other blocks.
                                        if (!xRead.IsEmptyElement)
                                            _importPreruseniVazby(xRead, k_r_strom);
                                        break;
                                    }
                                default:
                                    {
                                        // Any other element's text is read and dropped, so unknown
                                        // elements do not stop the import.
                                        cBuff = xRead.ReadString();
                                        break;
                                    }
                            }
                            break;
                        }
                    // Under any other typ the loop only advances, without reading content.
                    default:
                        {
                            break;
                        }
                }
            }
            // Holds the value of the last sub-import that assigned res, or null when none did.
            return res;
        }
    }
}
