/*
 * Writes one variant's progress data as nested XML through a caller-supplied XmlWriter, reading
 * rows from a DataSet by table name. The data covers partners, the Stavba header, the object tree
 * with measurement protocols and item drawings, and invoices grouped by period. The steps share
 * state in fields, so the order of calls matters. ZapisHlavickuXML stores the export switches and
 * must come before ZapisStavbu. ZapisStavbu reads the period mode, walks the tree and fills the
 * shared period table, and it must come before ExportRealizaci, which walks that table. Along the
 * way the writers change the rows themselves (period keys, duplicate protocol marks, etapa_dod),
 * so later lookups by kod see the new values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Collections;
using AspeServer.Interface;
using System.Windows.Forms;
using System.Globalization;
using AspeClient.Tools;
using AspeSdilene.Enums;
using System.Xml;
using AspeSdilene;
using System.Dynamic;
using GemBox.Spreadsheet;
using ICSharpCode.SharpZipLib.Zip;
using AspeClient.modulAspe;

namespace AspeClient.modulRealizace.Controls.Export
{
    class SpolecneFunkceExportFaZP
    {
        /// <summary>
        /// Switches for grouped (sdruzene) invoices and protocols. They are set through the
        /// write-only properties or the two-argument NactiZP. Objekty, ExportRealizaci and the
        /// server load read them, so they must be set before those calls.
        /// </summary>
        bool SeSdruzenymyFa = false;
        bool SeSdruzenymyZP = false;
        /// <summary>
        /// The EU-funds mode, computed in NactiZP. When true, faze_ZP is written for protocols and
        /// faze_FA for invoices, and ZapisStavbu prints it as teldarel_EUfondy. NactiZP therefore
        /// has to run before ZapisStavbu.
        /// </summary>
        bool TELDAREL_EU_fondy = false;
        /// <summary>
        /// ExportujPolozky raises this once two items under one parent share mark and variant.
        /// Nothing in this class resets it, so after the first duplicate it stays true for the life
        /// of the instance.
        /// </summary>
        bool StejnePOl = false;
        /// <summary>
        /// Which parts the export covers. Only ZapisHlavickuXML sets these, and ZapisStavbu,
        /// Objekty, ExportujObjekty and ExportRealizaci branch on them. With the defaults (false)
        /// no protocol or invoice data is written.
        /// </summary>
        bool ExportZP = false;
        bool ExportFA = false;
        /// <summary>
        /// When true, ExportujPolozky also descends into items nested under items. Otherwise only
        /// the direct items of a building part are written.
        /// </summary>
        bool chBNavPol = false;
        /// <summary>
        /// The period table, built up by VytvorTabulkuObdobi during ZapisStavbu and walked by
        /// ExportRealizaci. It starts with no columns, and VytvorTabulkuObdobi takes that as the
        /// cue to create its schema.
        /// </summary>
        DataTable dtObdobi = new DataTable();
        /// <summary>
        /// The path of object marks for one invoice item. ZapisObjekt fills it and ZapisXMLObjekt
        /// empties it completely, so it starts empty for each item.
        /// </summary>
        Stack myST = new Stack();
        /// <summary>
        /// The chain of unit marks for one protocol's provadi element. Each protocol writer assigns
        /// a fresh Stack, fills it through ZapisProvadi and hands it to ZapisXML, which empties it.
        /// </summary>
        Stack stProvadi;
        /// <summary>
        /// The output format, chosen in ZapisHlavickuXML. SDiL and V3TC add uid_faktura to
        /// invoices, and only SDiL adds the ZBV categories. Other values add neither.
        /// </summary>
        AspeSdilene.Enums.Transformace Transformace;
        /// <summary>
        /// The Czech culture with user overrides off (second argument false). Decimals therefore
        /// use a comma separator and dates use the culture's default short pattern, whatever the
        /// regional settings on the machine.
        /// </summary>
        System.Globalization.CultureInfo CI = new System.Globalization.CultureInfo("cs-CZ", false);
        DataTable Sdruzeni;
        /// <summary>
        /// The period mode, read from the contract in ZapisStavbu. VytvorTabulkuObdobi switches on
        /// it: 0 or 1 builds one period per month and year, 2 takes periods from r_vyr_fak. Until
        /// ZapisStavbu sets it, the default 0 selects the month and year mode.
        /// </summary>
        int typ_obdobi_cerpani;
        /// <summary>
        /// The exported variant, set through _varianta. It is used as IPrvek for properties and the
        /// parent contract, as IRstrom for the root node and key, and to run queries. It must be
        /// set before NactiZP, ZapisStavbu or any period building.
        /// </summary>
        IVarianta varianta;
        DataRow[] drArr;
        public SpolecneFunkceExportFaZP()
        {

        }
        // se sdruzenymi fa:
        public bool _SeSdruzenymyFA
        {
            set
            {
                SeSdruzenymyFa = value;
            }
        }
        // se sdruzenymi zp:
        public bool _SeSdruzenymyZP
        {
            set
            {
                SeSdruzenymyZP = value;
            }
        }
        // nacita data o zjist. prot.
        public DataSet NactiZP(bool FaSeZP, bool _SeSdruzenymyZP)
        {
            // Stores the flag in the field first, because the one-argument overload passes the
            // field, not a parameter, to the server.
            SeSdruzenymyZP = _SeSdruzenymyZP;
            return NactiZP(FaSeZP);
        }

        // nacita data o zjist. prot.
        public DataSet NactiZP(bool FaSeZP)
        {
            // The returned set is what the writers below expect by table name: z_zjist_prot,
            // objektova_struktura, faktury, polozky, utvary and the others. FaSeZP and the grouped
            // flag go only to the server call.
            DataSet ds = varianta.VratZPExport(FaSeZP, SeSdruzenymyZP);
            // The EU-funds mode is on only when the contract has teldarel_EUfondy set to true and
            // either the global TELDAREL parameter or the manager's TELDAREL flag is also on. It decides
            // whether faze_ZP and faze_FA are written.
            TELDAREL_EU_fondy = ((((varianta as AspeServer.Interface.IPrvek).Parent as AspeServer.Interface.IZakazka).VratVlastnost("teldarel_EUfondy") as bool?) == true &&
                 ((AspeClient.modulAspe.GlobalObj.modulAspeI.VratHodnotu("teldarel_parametry", "g_param", "kod>0") as bool?) == true ||
                 AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL) ? true : false);
            // The EU-funds flag is kept in the field rather than returned. Callers read it through
            // _TELDAREL_EU_fondy, and ZapisStavbu prints it as 1 or 0.
            return ds;


        }
        /// <summary>
        /// Read-only view of the EU-funds mode last computed by NactiZP. It is false until NactiZP
        /// has run.
        /// </summary>
        public bool _TELDAREL_EU_fondy
        {
            get
            {
                return TELDAREL_EU_fondy;
            }
        }
        /// <summary>
        /// One query returns every partner with its default bank account mark and that account's
        /// bank code and address. The left outer joins keep partners without an account, whose
        /// znacka_uctu and kod_banky come back as DBNull. The parameter hides the field of the same
        /// name, so this can query any variant.
        /// </summary>
        public DataSet VratPartneri(AspeServer.Interface.IVarianta varianta)
        {
            DataSet ds = (varianta).ProvedPrikazVracejiciData(("select p.*, u.znacka as znacka_uctu, b.kod_banky, adresa_banky from c_partneri p\r\n" +
                                                                                                        "left outer join c_partneri_bu u on u.kod = p.def_k_bank_ucet\r\n" +
                                                                                                        "left outer join c_banky b on b.kod = u.k_banka"));
            return ds;
        }
        /// <summary>
        /// Writes one Partner element per row in table order, each value trimmed of blanks on both
        /// sides. The table must carry every column named here (the set VratPartneri returns),
        /// because a missing column throws.
        /// </summary>
        public void ZapisPartneri(XmlWriter xmlWriter, DataTable dtPartneri)
        {
            foreach (DataRow dr in dtPartneri.Rows)
            {
                xmlWriter.WriteStartElement("Partner");//E5
                xmlWriter.WriteElementString("id_partner", dr["znacka"].ToString().Trim());
                xmlWriter.WriteElementString("nazev", dr["nazev"].ToString().Trim());
                xmlWriter.WriteElementString("nazev_jazyk", dr["nazev_jazyk"].ToString().Trim());
                xmlWriter.WriteElementString("ico", dr["ico"].ToString().Trim());
                xmlWriter.WriteElementString("dic", dr["dic"].ToString().Trim());
                xmlWriter.WriteElementString("ulice", dr["ulice"].ToString().Trim());
                xmlWriter.WriteElementString("mesto", dr["mesto"].ToString().Trim());
                xmlWriter.WriteElementString("psc", dr["psc"].ToString().Trim());
                xmlWriter.WriteElementString("pobox", dr["pobox"].ToString().Trim());
                xmlWriter.WriteElementString("telefon", dr["telefon"].ToString().Trim());
                xmlWriter.WriteElementString("telefon_1", dr["telefon_1"].ToString().Trim());
                xmlWriter.WriteElementString("telefon_2", dr["telefon_2"].ToString().Trim());
                xmlWriter.WriteElementString("telefon_3", dr["telefon_3"].ToString().Trim());
                xmlWriter.WriteElementString("fax", dr["fax"].ToString().Trim());
                xmlWriter.WriteElementString("fax_1", dr["fax_1"].ToString().Trim());
                xmlWriter.WriteElementString("e_mail", dr["e_mail"].ToString().Trim());
                // bank_ucet is the account mark, a slash and the bank code. Account U1 at bank B1
                // gives U1/B1, an account without a bank code gives U1/, and a partner with no
                // account (DBNull, not a string) gets an empty element.
                string str = (dr["znacka_uctu"] is string ? dr["znacka_uctu"].ToString().Trim() + "/" + (dr["kod_banky"] is string ? dr["kod_banky"].ToString().Trim() : string.Empty) : string.Empty);
                xmlWriter.WriteElementString("bank_ucet", str);
                xmlWriter.WriteElementString("fakt_misto", dr["fakt_misto"].ToString().Trim());
                xmlWriter.WriteElementString("pracoviste", dr["pracoviste"].ToString().Trim());
                xmlWriter.WriteElementString("registr1", dr["registr1"].ToString().Trim());
                xmlWriter.WriteElementString("registr2", dr["registr2"].ToString().Trim());
                xmlWriter.WriteElementString("icdph", dr["icdph"].ToString().Trim());
                xmlWriter.WriteElementString("prohlaseni_dph", dr["prohlaseni_dph"].ToString().Trim());
                xmlWriter.WriteElementString("adresa_banky", dr["adresa_banky"].ToString().Trim());
                xmlWriter.WriteElementString("pl_dph", dr["pl_dph"].ToString().Trim());
                xmlWriter.WriteElementString("doruc_adresa", dr["doruc_adresa"].ToString().Trim());
                xmlWriter.WriteElementString("prohlaseni_DPH", dr["prohlaseni_DPH"].ToString().Trim());
                xmlWriter.WriteEndElement();
            }
        }
        /// <summary>
        /// Lets the protocol writers install a new Stack before calling ZapisProvadi and take the
        /// filled stack back for ZapisXML.
        /// </summary>
        public Stack UtvarStack
        {
            get { return stProvadi; }
            set { stProvadi = value; }
        }

        /// <summary>
        /// Pushes this unit's mark, then recurses into its predecessor (k_predch) until it reaches
        /// a unit without one, so the root ends on top. For unit C under B under A the stack holds
        /// C, B and A from bottom to top. It writes into stProvadi, which must have been assigned
        /// first.
        /// </summary>
        public void ZapisProvadi(DataRow dr, DataTable dt_utvar)
        {
            stProvadi.Push(dr["znacka"].ToString().Trim());
            if (dr["k_predch"] != DBNull.Value)
            {
                // The predecessor's kod must exist in dt_utvar. An empty result from Select would
                // throw at the index.
                dr = dt_utvar.Select("kod = " + dr["k_predch"])[0];
                ZapisProvadi(dr, dt_utvar);
            }
        }
        /// <summary>
        /// Pops the top mark into a Provadi element and recurses before closing it, so each later
        /// mark nests inside the one before. With the C, B, A stack from ZapisProvadi the output is
        /// Provadi A containing B containing C. The recursive call empties the stack, so the loop
        /// body runs once per outer call and st is left empty.
        /// </summary>
        public void ZapisXML(Stack st, XmlWriter xmlWriter)
        {
            while (st.Count != 0)
            {
                xmlWriter.WriteStartElement("Provadi");
                xmlWriter.WriteElementString("id_provadi", st.Pop().ToString().Trim());
                ZapisXML(st, xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }
        /// <summary>
        /// The ValorizaceObjektu element is written even when the object has no z_obj_valor rows,
        /// so with protocols on every exported object carries it, possibly empty.
        /// </summary>
        private void ExportujObjektyValorizace(int kod_etapy, XmlWriter xmlWriter, DataSet ds)
        {
            xmlWriter.WriteStartElement("ValorizaceObjektu");//E8
            DataRow[] dr = ds.Tables["z_obj_valor"].Select("k_objekt=" + kod_etapy);
            if (dr.Length != 0)
            {
                foreach (DataRow rr in dr)
                {
                    xmlWriter.WriteStartElement("ValorizaceObjektuObdobi");//E9
                    // The protocol mark is read from z_zjist_prot when this runs. ZapisStavbu
                    // calls ExportujValorizacniZP before the object tree, so marks renamed there
                    // already show here. Every k_zjist_protokol must exist in that table, or the
                    // index throws.
                    string id_valorizace = ds.Tables["z_zjist_prot"].Select("kod = " + rr["k_zjist_protokol"])[0]["znacka"].ToString().Trim();
                    xmlWriter.WriteElementString("id_valor_ZP", id_valorizace);
                    // kDecimal prints a missing percentage (DBNull or any non-decimal) as 0,0.
                    xmlWriter.WriteElementString("procento", kDecimal(rr["procento"]));
                    xmlWriter.WriteEndElement();
                }
            }
            xmlWriter.WriteEndElement();
        }
        /// <summary>
        /// Fills the period table from invoices when ExportFA is set and from measurement protocols
        /// otherwise. It then adds the grouped table when grouped protocols are on, or when grouped
        /// invoices are on and present. Passing dtObdobi back in makes the periods build up rather
        /// than start again. The object tree is then written starting below node kod.
        /// </summary>
        public void Objekty(int kod, XmlWriter xmlWriter, DataSet ds)
        {
            dtObdobi = (ExportFA) ? VytvorTabulkuObdobi(ds.Tables["faktury"], dtObdobi) : VytvorTabulkuObdobi(ds.Tables["z_zjist_prot"], dtObdobi);
            // The second pass picks its table by ExportFA alone. With ExportFA and SeSdruzenymyZP
            // both true it reads faktury_sdruzeni even if grouped invoices are off, and that table
            // must then exist in ds.
            if (SeSdruzenymyZP || (ExportFA && SeSdruzenymyFa && ds.Tables["faktury_sdruzeni"].Rows.Count > 0))
                dtObdobi = (ExportFA) ? VytvorTabulkuObdobi(ds.Tables["faktury_sdruzeni"], dtObdobi) : VytvorTabulkuObdobi(ds.Tables["z_zjist_prot_sdruzeni"], dtObdobi);


            ExportujObjekty(kod, xmlWriter, ds);
        }
        /// <summary>
        /// Writes the type-12 nodes whose k_predch equals kod and recurses with each node's k_kod,
        /// so nested Objekty elements follow the tree. A node with no such children gets no Objekty
        /// element, which ends the recursion. Protocols, drawings and amendments are found by the
        /// node's kod, while child nodes and building parts are linked through k_kod.
        /// </summary>
        private void ExportujObjekty(int kod, XmlWriter xmlWriter, DataSet ds)
        {
            DataRow[] dr = ds.Tables["objektova_struktura"].Select("k_typ_uzlu = 12 and k_predch = " + kod);
            if (dr.Length != 0)
            {
                xmlWriter.WriteStartElement("Objekty");
                foreach (DataRow rr in dr)
                {
                    xmlWriter.WriteStartElement("Objekt");
                    xmlWriter.WriteElementString("id_objekt", rr["znacka"].ToString().TrimEnd());
                    xmlWriter.WriteElementString("nazev", rr["nazev"].ToString().Trim());
                    if (ExportZP)
                    {
                        // The order matters. ExportujZP renames duplicate marks and writes
                        // etapa_dod into protocol rows, and ExportujDodatky reads etapa_dod right
                        // after. The renamed marks are also what this object's item drawings print
                        // later as id_zp.
                        ExportujObjektyValorizace((int)rr["kod"], xmlWriter, ds);
                        ExportujZP((int)rr["kod"], xmlWriter, ds);
                        ExportujSdruzeneZP((int)rr["kod"], xmlWriter, ds);
                        ExportujDodatky((int)rr["kod"], xmlWriter, ds);
                    }
                    // rekurzivni volani
                    ExportujObjekty(Convert.ToInt32(rr["k_kod"]), xmlWriter, ds);

                    if (ExportZP)
                    {
                        // Building parts are written after the nested Objekty element, and only
                        // with protocols on. Each object's StavDily therefore follows its child
                        // objects inside the same Objekt.
                        ExportujStavebniDily((int)rr["k_kod"], xmlWriter, ds);
                    }

                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Lists each amendment once for this object, taken from protocols whose etapa_dod equals
        /// kod_r_stom. ExportujZP fills etapa_dod (from kod_etapy) only for protocols that have an
        /// amendment, so this must run after it for the same object. Dodatky is written even when
        /// empty, and repeats of one k_dodatek after the first are skipped through alIds.
        /// </summary>
        private void ExportujDodatky(int kod_r_stom, XmlWriter xmlWriter, DataSet ds)
        {
            xmlWriter.WriteStartElement("Dodatky");
            DataRow[] dr = ds.Tables["z_zjist_prot"].Select("etapa_dod=" + kod_r_stom.ToString().Trim());
            if (dr.Length != 0)
            {
                ArrayList alIds = new ArrayList();
                foreach (DataRow rr in dr)
                {
                    if (!alIds.Contains(rr["k_dodatek"].ToString().Trim()))
                    {
                        xmlWriter.WriteStartElement("Dodatek");
                        xmlWriter.WriteElementString("u_id_dodatek", rr["k_dodatek"].ToString().Trim());
                        xmlWriter.WriteElementString("id_dodatku", rr["rdod.znacka"].ToString().Trim());
                        xmlWriter.WriteElementString("nazev_dodatku", rr["rdod.nazev"].ToString().Trim());
                        xmlWriter.WriteEndElement();
                        alIds.Add(rr["k_dodatek"].ToString().Trim());
                    }
                }

            }
            xmlWriter.WriteEndElement();
        }
        /// <summary>
        /// Writes the type-14 children of kod as StavDil elements. The extra Select for type-15
        /// children only decides whether PolozkyRozpoctu is opened, so parts without items carry no
        /// empty wrapper.
        /// </summary>
        private void ExportujStavebniDily(int kod, XmlWriter xmlWriter, DataSet ds)
        {
            DataRow[] dr = ds.Tables["objektova_struktura"].Select("k_typ_uzlu = 14 and k_predch = " + kod);
            if (dr.Length != 0)
            {
                xmlWriter.WriteStartElement("StavDily");//E10
                foreach (DataRow rr in dr)
                {
                    xmlWriter.WriteStartElement("StavDil");//E11
                    xmlWriter.WriteElementString("id_stavdil", rr["znacka"].ToString().TrimEnd());
                    xmlWriter.WriteElementString("nazev", rr["nazev"].ToString().Trim());
                    if (ds.Tables["objektova_struktura"].Select("k_typ_uzlu = 15 and k_predch = " + rr["k_kod"]).Length != 0)
                    {
                        xmlWriter.WriteStartElement("PolozkyRozpoctu");
                        ExportujPolozky((int)rr["k_kod"], xmlWriter, ds);
                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();
            }
        }
        /// <summary>
        /// Lets the caller learn after the export whether ExportujPolozky found items with the same
        /// mark and variant under one parent.
        /// </summary>
        public bool stejnePOl
        {
            get
            {
                return StejnePOl;
            }
        }
        /// <summary>
        /// Renames protocol marks that repeat within one object (same k_etapa) or among protocols
        /// with no object. The new mark is written into the row, and one message per renaming is
        /// returned for display. The counter i is shared by both branches and all rows, so
        /// generated marks are numbered across the whole run, for example ExpZP_1 then ExpVZP_2.
        /// The method works on the first table of ds, which needs k_etapa and znacka.
        /// </summary>
        public ArrayList OsetriDuplicituZP(DataSet ds)
        {
            int i = 0;
            ArrayList arrDuplicity = new ArrayList();
            // duplicita znacek ZjistProtokolu
            foreach (DataRow rr in ds.Tables[0].Rows)
            {
                // Rows with an integer k_etapa are compared only with protocols of the same
                // object.
                if (rr["k_etapa"] is int)
                {
                    string val = rr["znacka"].ToString().Trim();
                    // Example: two rows in object 5 are both marked ZP1. For the first, ZP1 occurs
                    // twice, so val becomes ExpZP_1. ExpZP_1 occurs zero times, the loop stops and
                    // the row is renamed. For the second row ZP1 now occurs once, so it keeps its
                    // mark. The loop repeats only if a generated mark already exists in that
                    // object.
                    while (ds.Tables[0].Select("k_etapa =" + rr["k_etapa"].ToString() + " and znacka = '" + val + "'").Length > 1)
                    {
                        i++;
                        val = "ExpZP_" + i.ToString();
                        String znacka_objektu = string.Empty;
                        // The object's mark is looked up only for the message text. With several
                        // matches the last one is used, and with none the message shows an empty
                        // mark.
                        DataRow[] dr_objekt = ds.Tables["objektova_struktura"].Select("k_typ_uzlu = 12 and kod =" +
                            rr["k_etapa"].ToString().Trim());
                        foreach (DataRow rr_objekt in dr_objekt)
                            znacka_objektu = rr_objekt["znacka"].ToString();
                        arrDuplicity.Add(StringResource.GetString("strDuplicitaZnacek") +
                           rr["znacka"].ToString().Trim() + "' pod objektem '" + znacka_objektu +
                           "' bude změněna na '" + val + "' \n \n");
                    }
                    // The trimmed mark is written back even when nothing was renamed, so this also
                    // strips padding from every mark.
                    rr["znacka"] = val;

                }
                else
                {
                    // Protocols without an object are compared only with each other and get
                    // ExpVZP_ marks from the same shared counter.
                    string val = rr["znacka"].ToString().Trim();
                    while (ds.Tables[0].Select("k_etapa is  null and znacka = '" + val + "'").Length > 1)
                    {
                        i++;
                        val = "ExpVZP_" + i.ToString();
                        String znacka_objektu = string.Empty;
                        DataRow[] dr_objekt = ds.Tables["objektova_struktura"].Select("k_typ_uzlu = 12 and kod =" +
                            rr["k_etapa"].ToString().Trim());
                        foreach (DataRow rr_objekt in dr_objekt)
                            znacka_objektu = rr_objekt["znacka"].ToString();
                        arrDuplicity.Add(StringResource.GetString("strDuplicitaZnacek") +
                            rr["znacka"].ToString().Trim() + "' pod objektem '" + znacka_objektu +
                            "' bude změněna na '" + val + "' \n \n");


                    }
                    rr["znacka"] = val;

                }
            }


            // An empty list means no mark was changed.
            return arrDuplicity;
        }

        // zapis hlavicky celeho XML
        public void ZapisHlavickuXML(XmlWriter xmlWriter, bool _ExportZP, bool _ExportFA, AspeSdilene.Enums.Transformace _transformace)
        {
            // Stores the switches and format that ZapisStavbu, Objekty and ExportRealizaci branch
            // on. It then opens the root Stavdata element and leaves it open for those writers and
            // for the caller to close. In obsah, each flag is bool.ToString text (True or False),
            // and only zjistovaci_protokoly and faktury can be True.
            ExportFA = _ExportFA;
            ExportZP = _ExportZP;
            Transformace = _transformace;
            xmlWriter.WriteStartElement("Stavdata");//E12
            xmlWriter.WriteStartElement("obsah");//E0
            xmlWriter.WriteElementString("rozpocty", false.ToString());
            xmlWriter.WriteElementString("dodatky", false.ToString());
            xmlWriter.WriteElementString("zjistovaci_protokoly", ExportZP ? true.ToString() : false.ToString());
            xmlWriter.WriteElementString("faktury", ExportFA ? true.ToString() : false.ToString());
            xmlWriter.WriteElementString("SuperSR", false.ToString());
            xmlWriter.WriteEndElement();
        }

        // zapis stavby
        public void ZapisStavbu(XmlWriter xmlWriter, DataSet ds)
        {
            // Stavba stays open until the object tree has been written, so the valorisation
            // protocols, association members and Objekty all nest inside it.
            xmlWriter.WriteStartElement("Stavba");//E1
            // The variant's properties come back as one row. The isnull expressions in the list
            // replace a null with 1 for the two overdraw switches, which this method does not
            // write.
            DataSet ds_Varianta = (varianta as IPrvek).VratVlastnosti(new string[] { "znacka", "nazev", "vyssi_agregace", "k_zeme", "cerp_zapocitatelne",
            "sleva_bez_valor","isnull(povolit_precerpani_fakt,1) as povolit_precerpani_fakt"," isnull(povolit_precerpani_prov,1) as povolit_precerpani_prov " });
            int kod_zeme = -1;
            string zeme = string.Empty;
            // The country is looked up only when k_zeme is an integer. Otherwise zeme_DPH is
            // written empty. A country code missing from c_zeme would throw at Rows[0].
            if (ds_Varianta.Tables[0].Rows[0]["k_zeme"] is int)
            {
                kod_zeme = Convert.ToInt32(ds_Varianta.Tables[0].Rows[0]["k_zeme"]);
                zeme = varianta.VratVlastnostiZTabulky("c_zeme", new string[] { "znacka" }, "kod=" + kod_zeme).Tables[0].Rows[0]["znacka"].ToString().Trim();
            }
            // The contract (the variant's Parent) supplies the header values. isnull turns an
            // unset typ_sdruzeni into 0, so the conversion below does not meet DBNull.
            DataSet ds_Zak = (varianta as IPrvek).Parent.VratVlastnosti(new string[] { "cerpani_dodatku", "typ_valorizace",
                                                    "typ_obdobi_valorizace", "teldarel_EUfondy", "znacka", "nazev", "typ_pozastavka",
                                                        "typ_obdobi_cerpani", "pocet_des_mnoz_pr_cerp","isnull(typ_sdruzeni,0) as typ_sdruzeni" });

            // A value above zero means the contract has association members, and their
            // ClenoveSdruzeni list is written further down.
            int kod_sdruzeni = Convert.ToInt32(ds_Zak.Tables[0].Rows[0]["typ_sdruzeni"]);


            xmlWriter.WriteElementString("id_Stavba", ds_Zak.Tables[0].Rows[0]["znacka"].ToString().Trim());//E2
            xmlWriter.WriteElementString("nazev", ds_Zak.Tables[0].Rows[0]["nazev"].ToString().Trim());//E3
            xmlWriter.WriteElementString("varianta", ds_Varianta.Tables[0].Rows[0]["znacka"].ToString().Trim());//E4
            xmlWriter.WriteElementString("varianta_nazev", ds_Varianta.Tables[0].Rows[0]["nazev"].ToString().Trim());//E5
            // Stored in the field before any period table is built, because VytvorTabulkuObdobi
            // switches on it. A null here would make Convert.ToInt32 throw.
            typ_obdobi_cerpani = Convert.ToInt32(ds_Zak.Tables[0].Rows[0]["typ_obdobi_cerpani"]);
            xmlWriter.WriteElementString("typ_obdobi_cerpani", typ_obdobi_cerpani.ToString());
            int typ_pozastavka = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(ds_Zak.Tables[0].Rows[0]["typ_pozastavka"]);
            xmlWriter.WriteElementString("typ_pozastavka", typ_pozastavka.ToString());
            xmlWriter.WriteElementString("cerp_zapocitatelne", AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(ds_Varianta.Tables[0].Rows[0]["cerp_zapocitatelne"]).ToString().Trim());
            xmlWriter.WriteElementString("typ_valorizace", AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(ds_Zak.Tables[0].Rows[0]["typ_valorizace"]).ToString());
            xmlWriter.WriteElementString("typ_obdobi_valorizace", AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(ds_Zak.Tables[0].Rows[0]["typ_obdobi_valorizace"]).ToString());
            xmlWriter.WriteElementString("teldarel_EUfondy", TELDAREL_EU_fondy ? "1" : "0");
            // Writes 1 only for a stored true boolean. False and DBNull both give 0.
            xmlWriter.WriteElementString("sleva_bez_valor", (ds_Varianta.Tables[0].Rows[0]["sleva_bez_valor"] is bool ? (Convert.ToBoolean(ds_Varianta.Tables[0].Rows[0]["sleva_bez_valor"]) ? 1 : 0) : 0).ToString());
            xmlWriter.WriteElementString("zeme_DPH", zeme);
            xmlWriter.WriteElementString("typ_sdruzeni", kod_sdruzeni.ToString());
            bool cerpani_dodatku = false;
            int vyssi_agregace = 0;
            int typ_valorizace = 0;
            int typ_obdobi_valorizace = 0;
            // cerpani_dodatku stays false when the column is not a boolean, DBNull included, and
            // is printed as False or True text.
            if (ds_Zak.Tables[0].Rows[0]["cerpani_dodatku"] is bool)
            {
                cerpani_dodatku = Convert.ToBoolean(ds_Zak.Tables[0].Rows[0]["cerpani_dodatku"]);
            }
            vyssi_agregace = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(ds_Varianta.Tables[0].Rows[0]["vyssi_agregace"]);
            typ_valorizace = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(ds_Zak.Tables[0].Rows[0]["typ_valorizace"]);
            typ_obdobi_valorizace = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(ds_Zak.Tables[0].Rows[0]["typ_obdobi_valorizace"]);
            xmlWriter.WriteElementString("cerpani_dodatku", cerpani_dodatku.ToString().Trim());//E6
            xmlWriter.WriteElementString("vyssi_agregace", vyssi_agregace.ToString().Trim());//E8
            // The decimal-places count is copied as stored text, so a null value gives an empty
            // element.
            xmlWriter.WriteElementString("pocet_des_mnoz_pr_cerp", ds_Zak.Tables[0].Rows[0]["pocet_des_mnoz_pr_cerp"].ToString().Trim());

            // ExportujClenySdruzeni reads r_zakazky_clenove_sdruzeni, which must then be present
            // in ds.
            if (kod_sdruzeni > 0)
            {
                ExportujClenySdruzeni(xmlWriter, ds);
            }
            // For period types 0 and 1 the period table is built before the valorisation protocols
            // are written, so their id_obdobi matches the renumbered periods. Objekty builds it
            // again, which finds the same periods and keeps the same ids.
            if (ExportZP)
            {
                if (typ_obdobi_cerpani == 0 || typ_obdobi_cerpani == 1)
                    dtObdobi = (ExportFA) ? VytvorTabulkuObdobi(ds.Tables["faktury"], dtObdobi) : VytvorTabulkuObdobi(ds.Tables["z_zjist_prot"], dtObdobi);
                ExportujValorizacniZP(xmlWriter, ds);
            }
            // The object tree starts below the variant's root node KodRStrom. Objekty also
            // completes the period table that ExportRealizaci walks later.
            Objekty(((IRstrom)varianta).KodRStrom, xmlWriter, ds);
            xmlWriter.WriteEndElement();
        }
        /// <summary>
        /// Writes every row of r_zakazky_clenove_sdruzeni in table order. poradi goes through
        /// kInteger, so only an int or byte prints and anything else gives 0. procento goes through
        /// kDecimal.
        /// </summary>
        private void ExportujClenySdruzeni(XmlWriter xmlWriter, DataSet ds)
        {
            xmlWriter.WriteStartElement("ClenoveSdruzeni");//E13
            foreach (DataRow dr in ds.Tables["r_zakazky_clenove_sdruzeni"].Rows)
            {
                xmlWriter.WriteStartElement("ClenSdruzeni");//E14
                xmlWriter.WriteElementString("id_partner", dr["znacka"].ToString().TrimEnd());
                xmlWriter.WriteElementString("poradi", kInteger(dr["poradi"]));
                xmlWriter.WriteElementString("procento", kDecimal(dr["procento"]));
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes each type-15 child of kod as a PolozkaRozpoctu element. The key mark.variant
        /// detects repeats only under the same parent. A repeat is still written but raises
        /// StejnePOl, so two items Z1 with variant A give key Z1.A twice and set the flag. The key
        /// is built from untrimmed values, so padding differences count as different keys.
        /// </summary>
        private void ExportujPolozky(int kod, XmlWriter xmlWriter, DataSet ds)
        {
            DataRow[] dr = ds.Tables["objektova_struktura"].Select("k_typ_uzlu = 15 and k_predch = " + kod);
            ArrayList arr = new ArrayList();
            foreach (DataRow rr in dr)
            {
                if (arr.Contains(rr["znacka"] + "." + rr["varianta"]))
                {
                    StejnePOl = true;
                }
                else
                {
                    arr.Add(rr["znacka"] + "." + rr["varianta"]);
                }
                xmlWriter.WriteStartElement("PolozkaRozpoctu");//E16
                xmlWriter.WriteElementString("id_polozka", rr["znacka"].ToString().TrimEnd());
                xmlWriter.WriteElementString("nazev", rr["nazev"].ToString().Trim());//E17
                // Trailing blanks are dropped and inner spaces become ^, so a variant written as A
                // 1 with a trailing blank comes out as A^1.
                xmlWriter.WriteElementString("varianta", rr["varianta"].ToString().TrimEnd().Replace(" ", "^"));//E18

                // Nested items are linked through k_kod, while the drawings below are looked up by
                // the item's kod.
                if (chBNavPol)
                    ExportujPolozky((int)rr["k_kod"], xmlWriter, ds);
                if (ExportZP)
                {
                    ExportujPolozkyZP((int)rr["kod"], xmlWriter, ds);

                }
                xmlWriter.WriteEndElement();

            }
        }
        public bool _CHBNavPol
        {
            set
            {
                chBNavPol = value;
            }
        }
        public IVarianta _varianta
        {
            set
            {
                varianta = value;
            }
        }
        /// <summary>
        /// Writes protocols with no object (k_etapa null) as ValorizacniZP elements in row order.
        /// Repeated marks in this list are made unique and written back into the row, so later
        /// lookups by kod, such as ExportujObjektyValorizace, print the new mark. arr is local, so
        /// only repeats within this list are renamed.
        /// </summary>
        public void ExportujValorizacniZP(XmlWriter xmlWriter, DataSet ds)
        {
            xmlWriter.WriteStartElement("ValorizacniZjistovaciProtokoly");//E23

            DataRow[] dr = ds.Tables["z_zjist_prot"].Select("k_etapa is null");
            ArrayList arr = new ArrayList();
            foreach (DataRow rr in dr)
            {
                xmlWriter.WriteStartElement("ValorizacniZP");//E24
                string zpseZnackou = string.Empty;
                // arr holds the marks written so far, and its count is the suffix for the next
                // renamed mark.
                if (!arr.Contains(rr["znacka"].ToString().Trim()))
                {
                    arr.Add(rr["znacka"].ToString().Trim());
                }
                else
                {
                    if (rr["znacka"] == DBNull.Value || rr["znacka"].ToString().Trim() == string.Empty)
                    {
                        // A repeated empty mark becomes VZP_0~ followed by the count, so with
                        // three marks already seen it becomes VZP_0~3.
                        zpseZnackou = "VZP_0~" + arr.Count.ToString().Trim();
                        arr.Add(zpseZnackou);
                        rr["znacka"] = zpseZnackou;
                    }
                    else
                    {
                        if (rr["znacka"].ToString().Trim().Length >= 14)
                        {
                            // For marks of 14 or more characters, the text at positions 11 to 14
                            // is replaced by ~ and the count. Replace changes every occurrence of
                            // that four-character text. With three marks seen, ABCDEFGHIJKLMN
                            // becomes ABCDEFGHIJ~3.
                            zpseZnackou = rr["znacka"].ToString().Trim().Replace(rr["znacka"].ToString().Trim().Substring(10, 4), "~" + arr.Count.ToString().Trim());
                            rr["znacka"] = zpseZnackou;
                            arr.Add(zpseZnackou);
                        }

                        else
                        {
                            // Shorter marks get the count appended, so a second ZP1 after one seen
                            // mark becomes ZP11.
                            zpseZnackou = rr["znacka"].ToString().Trim() + arr.Count.ToString().Trim();
                            rr["znacka"] = zpseZnackou;
                            arr.Add(zpseZnackou);
                        }
                    }
                }
                xmlWriter.WriteElementString("id_valor_ZP", rr["znacka"].ToString().Trim());//E25
                xmlWriter.WriteElementString("vystaveni", kDateTime(rr["vystaveni"]));//E26
                // When the valorisation processing date is unset, the issue date is written in its
                // place. Both go through kDateTime, so a missing date is empty.
                if (rr["datum_valor_vyprac"] == DBNull.Value)
                {
                    xmlWriter.WriteElementString("datum_valor_vyprac", kDateTime(rr["vystaveni"]));
                }
                else
                {
                    xmlWriter.WriteElementString("datum_valor_vyprac", kDateTime(rr["datum_valor_vyprac"]));//E27
                }
                xmlWriter.WriteElementString("id_investor", rr["objednatel"].ToString().Trim());//E28
                xmlWriter.WriteElementString("id_dodavatel", rr["dodavatel"].ToString().Trim());//E29
                xmlWriter.WriteElementString("id_ing_st", rr["id_ing_st"].ToString().Trim());//E30
                if (rr["k_provadi"] != DBNull.Value)
                {
                    xmlWriter.WriteStartElement("provadi");//E31
                    // The unit chain is rebuilt from k_provadi with a new stack, so no marks carry
                    // over from the previous protocol. The unit must exist in utvary.
                    DataRow dr_utvar = ds.Tables["utvary"].Select("kod = " + rr["k_provadi"])[0];
                    UtvarStack = new Stack();
                    ZapisProvadi(dr_utvar, ds.Tables["utvary"]);
                    Stack st = UtvarStack;
                    ZapisXML(st, xmlWriter);
                    xmlWriter.WriteEndElement();
                }
                // kurz is written with plain ToString, which formats by the thread's current
                // culture rather than CI.
                xmlWriter.WriteElementString("kurz", rr["kurz"].ToString().Trim());
                // For period modes 0 and 1, VytvorTabulkuObdobi has already overwritten k_vyr_fak
                // with the renumbered period id before this method runs, so id_obdobi matches the
                // Obdobi elements.
                xmlWriter.WriteElementString("id_obdobi", rr["k_vyr_fak"].ToString().Trim());
                xmlWriter.WriteElementString("valorizace_procento", kDecimal(rr["valorizace_p"]));
                xmlWriter.WriteElementString("pozastavka_procento", kDecimal(rr["pozastavka_p"]));
                xmlWriter.WriteElementString("pozastavka", kDecimal(rr["pozastavka"]));//E32
                xmlWriter.WriteElementString("misto_stavby", rr["misto_stavby"].ToString().Trim());//E33
                xmlWriter.WriteElementString("okres", rr["okres"].ToString().Trim());//E34
                xmlWriter.WriteElementString("smlouva_objednatel", rr["smlouva_objednatel"].ToString().Trim());//E35
                xmlWriter.WriteElementString("za_zhotovitele", rr["za_zhotovitele"].ToString().Trim());//E36
                xmlWriter.WriteElementString("za_objednatele", rr["za_objednatele"].ToString().Trim());//E37
                xmlWriter.WriteElementString("za_zhot_f", rr["za_zhot_f"].ToString().Trim());//E38
                xmlWriter.WriteElementString("za_obje_f", rr["za_obje_f"].ToString().Trim());//E39
                xmlWriter.WriteElementString("za_zhotov2", rr["za_zhotov2"].ToString().Trim());//E40
                xmlWriter.WriteElementString("za_objedn2", rr["za_objedn2"].ToString().Trim());//E41
                xmlWriter.WriteElementString("za_zhot_f2", rr["za_zhot_f2"].ToString().Trim());//E42
                xmlWriter.WriteElementString("za_obje_f2", rr["za_obje_f2"].ToString().Trim());//E43
                xmlWriter.WriteElementString("kde", rr["kde"].ToString().Trim());//E44
                xmlWriter.WriteElementString("zadrzne", kDecimal(rr["zadrzne"]));//E45
                xmlWriter.WriteElementString("zadrzne_procento", kDecimal(rr["zadrzne_p"]));//E46
                xmlWriter.WriteElementString("ing_popis_f", rr["ing_popis_f"].ToString().Trim());//E47
                xmlWriter.WriteElementString("ing_stavby", rr["ing_stavby"].ToString().Trim());//E48
                xmlWriter.WriteElementString("ing_funkce", rr["ing_funkce"].ToString().Trim());//E49
                xmlWriter.WriteElementString("zapocitatelne", AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(rr["zapocitatelne"]).ToString().Trim());//E51
                xmlWriter.WriteElementString("nerozl_inv", AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(rr["nerozl_inv"]).ToString().Trim());//B51
                xmlWriter.WriteElementString("typ_zp", AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(rr["typ_zp"]).ToString().Trim());//E50
                xmlWriter.WriteElementString("mesic_dan_obdobi", rr["mesic_dan_obdobi"].ToString().Trim());//E51
                xmlWriter.WriteElementString("rok_dan_obdobi", rr["rok_dan_obdobi"].ToString().Trim());//E52
                xmlWriter.WriteElementString("valor_vystaveni_od", kDateTime(rr["valor_vystaveni_od"]));//E53
                xmlWriter.WriteElementString("valor_mesic_od", rr["valor_mesic_od"].ToString().Trim());//E54
                xmlWriter.WriteElementString("valor_rok_od", rr["valor_rok_od"].ToString().Trim());//E55
                xmlWriter.WriteElementString("valor_k_vyr_fak_od", rr["valor_k_vyr_fak_od"].ToString().Trim());//E56
                // prenes_DPH prints only when stored as a byte. Any other type, DBNull included,
                // prints 0.
                xmlWriter.WriteElementString("prenes_DPH", (rr["prenes_DPH"] is byte ? (byte)rr["prenes_DPH"] : 0).ToString().Trim());//E57
                xmlWriter.WriteElementString("teldarel_schvaleno", rr["teldarel_schvaleno"].ToString().Trim());//E58
                xmlWriter.WriteElementString("datum_schvaleno", kDateTime(rr["datum_schvaleno"]));//E59
                xmlWriter.WriteElementString("datum_neschvaleno", kDateTime(rr["datum_neschvaleno"]));//E60
                xmlWriter.WriteElementString("komentar", rr["komentar"].ToString().Trim());//E61

                if (TELDAREL_EU_fondy)
                {
                    // A phase that is not an int, DBNull included, is written as 2.
                    xmlWriter.WriteElementString("faze_ZP", (rr["typ_teldarel_faze_ZP"] is int ? Convert.ToInt32(rr["typ_teldarel_faze_ZP"]) : 2).ToString());//E20
                }
                // zjist. prot. je ve FA:
                if (ExportFA && ExportZP && rr["k_faktura"] is int)
                {
                    DataRow[] dr_fakt = ds.Tables["faktury"].Select("kod=" + rr["k_faktura"].ToString());
                    foreach (DataRow rr_fakt in dr_fakt)
                    {
                        xmlWriter.WriteElementString("id_faktura", rr_fakt["znacka"].ToString().TrimEnd());
                    }
                }

                xmlWriter.WriteElementString("smlouva", rr["smlouva"].ToString().Trim());//E62
                xmlWriter.WriteEndElement();

            }
            xmlWriter.WriteEndElement();
        }
        /// <summary>
        /// Writes one item's drawings (z_polozky rows with k_polozka equal to kod) under
        /// cerpani_PR, and leaves the element out when there are none. Each drawing names its
        /// protocol by the mark currently in z_zjist_prot, so renamings done earlier in the run
        /// show here. Subcontractor shares from z_polozky_subd are added when present.
        /// </summary>
        private void ExportujPolozkyZP(int kod, XmlWriter xmlWriter, DataSet ds)
        {
            DataRow[] dr = ds.Tables["z_polozky"].Select("k_polozka = " + kod);
            if (dr.Length != 0)
            {
                xmlWriter.WriteStartElement("cerpani_PR");
                foreach (DataRow rr in dr)
                {
                    xmlWriter.WriteStartElement("Cerpani_PR_ZP");
                    // Each k_zjist_protokol must match a protocol in z_zjist_prot, or the index
                    // throws.
                    xmlWriter.WriteElementString("id_zp", ds.Tables["z_zjist_prot"].Select("kod= " + rr["k_zjist_protokol"])[0]["znacka"].ToString().Trim());
                    xmlWriter.WriteElementString("mnozstvi", kDecimal(rr["mnozstvi"]));
                    xmlWriter.WriteElementString("provedeno", kDecimal(rr["provedeno"]));
                    xmlWriter.WriteElementString("typ_sazby", rr["typ_sazby"].ToString().Trim());
                    xmlWriter.WriteElementString("vymera", rr["vymera"].ToString().Trim());


                    // Shares are keyed by the drawing's own kod, and the Dodavatele_cerpani
                    // wrapper appears only when at least one share exists.
                    DataRow[] dr_sdod = ds.Tables["z_polozky_subd"].Select("k_z_polozka=" + rr["kod"]);
                    if (dr_sdod.Length != 0)
                    {
                        xmlWriter.WriteStartElement("Dodavatele_cerpani");
                        foreach (DataRow rr_sdod in dr_sdod)
                        {
                            xmlWriter.WriteStartElement("Dodavatel_cerpani");
                            xmlWriter.WriteElementString("id_pkv", rr_sdod["pkv"].ToString().Trim());
                            xmlWriter.WriteElementString("id_dodavatel", rr_sdod["provadi"].ToString().Trim());
                            xmlWriter.WriteElementString("mnozstvi", kDecimal(rr_sdod["mnozstvi"]));
                            xmlWriter.WriteElementString("provedeno", kDecimal(rr_sdod["provedeno"]));
                            xmlWriter.WriteElementString("jedn_cena", kDecimal(rr_sdod["jc"]));
                            xmlWriter.WriteEndElement();
                        }
                        xmlWriter.WriteEndElement();
                    }

                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes the measurement protocols of one object (z_zjist_prot rows with k_etapa equal to
        /// kod). Marks are made unique the same way as in ExportujValorizacniZP but with the ZP_0~
        /// prefix for empty marks. arr is local to this object, so the same mark in two objects is
        /// left as it is. No element is written when the object has no protocols.
        /// </summary>
        private void ExportujZP(int kod, XmlWriter xmlWriter, DataSet ds)
        {
            DataRow[] dr = ds.Tables["z_zjist_prot"].Select("k_etapa = " + kod);
            ArrayList arr = new ArrayList();
            if (dr.Length != 0)
            {
                xmlWriter.WriteStartElement("ZjistovaciProtokoly");//E19
                foreach (DataRow rr in dr)
                {
                    xmlWriter.WriteStartElement("ZjistovaciProtokol");
                    string zpseZnackou = string.Empty;
                    // arr collects the marks already written for this object. Its count before the
                    // add is the number used as the suffix.
                    if (!arr.Contains(rr["znacka"].ToString().Trim()))
                    {
                        arr.Add(rr["znacka"].ToString().Trim());
                    }
                    else
                    {
                        if (rr["znacka"] == DBNull.Value || rr["znacka"].ToString().Trim() == string.Empty)
                        {
                            zpseZnackou = "ZP_0~" + arr.Count.ToString().Trim();
                            arr.Add(zpseZnackou);
                            rr["znacka"] = zpseZnackou;
                        }
                        else
                        {
                            if (rr["znacka"].ToString().Trim().Length >= 14)
                            {
                                // With three marks seen, a 14-character mark ABCDEFGHIJKLMN
                                // becomes ABCDEFGHIJ~3. Any other occurrence of KLMN in the mark
                                // would be replaced too.
                                zpseZnackou = rr["znacka"].ToString().Trim().Replace(rr["znacka"].ToString().Trim().Substring(10, 4), "~" + arr.Count.ToString().Trim());
                                rr["znacka"] = zpseZnackou;
                                arr.Add(zpseZnackou);
                            }
                            else
                            {
                                // A shorter repeat gets the count appended, so a second ZP1 after
                                // one seen mark becomes ZP11. The new mark is stored in the row so
                                // later lookups by kod print it.
                                zpseZnackou = rr["znacka"].ToString().Trim() + arr.Count.ToString().Trim();
                                rr["znacka"] = zpseZnackou;
                                arr.Add(zpseZnackou);
                            }
                        }
                    }
                    xmlWriter.WriteElementString("id_ZP", rr["znacka"].ToString().Trim());//E20
                    if (rr["k_dodatek"] != DBNull.Value)
                    {
                        xmlWriter.WriteStartElement("Dodatek");//E21
                        xmlWriter.WriteElementString("u_id_dodatek", rr["k_dodatek"].ToString().Trim());
                        xmlWriter.WriteElementString("id_dodatek", rr["rdod.znacka"].ToString().Trim());
                        xmlWriter.WriteElementString("nazev", rr["rdod.nazev"].ToString().Trim());
                        // Copies kod_etapy into etapa_dod for protocols with an amendment.
                        // ExportujDodatky selects on that column for this object right after, so
                        // protocols without one never appear in its list.
                        rr["etapa_dod"] = Convert.ToInt32(rr["kod_etapy"]);
                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteElementString("vystaveni", kDateTime(rr["vystaveni"]));//E22
                    xmlWriter.WriteElementString("id_investor", rr["objednatel"].ToString().Trim());//E23
                    xmlWriter.WriteElementString("id_dodavatel", rr["dodavatel"].ToString().Trim());//E24
                    xmlWriter.WriteElementString("id_ing_st", rr["id_ing_st"].ToString().Trim());//E25
                    if (rr["k_provadi"] != DBNull.Value)
                    {
                        xmlWriter.WriteStartElement("provadi");//E26
                        // The unit chain is rebuilt per protocol from a new stack. The unit kod
                        // must exist in utvary.
                        DataRow dr_utvar = ds.Tables["utvary"].Select("kod = " + rr["k_provadi"])[0];
                        UtvarStack = new Stack();
                        ZapisProvadi(dr_utvar, ds.Tables["utvary"]);
                        Stack st = UtvarStack;
                        ZapisXML(st, xmlWriter);
                        xmlWriter.WriteEndElement();
                    }
                    // kurz goes through kDecimal here, so a missing rate prints 0,0 in Czech
                    // format.
                    xmlWriter.WriteElementString("kurz", kDecimal(rr["kurz"]));//E27
                    xmlWriter.WriteElementString("id_obdobi", rr["k_vyr_fak"].ToString().Trim());//E28
                    xmlWriter.WriteElementString("valorizace_procento", kDecimal(rr["valorizace_p"]));//E29
                    xmlWriter.WriteElementString("pozastavka_procento", kDecimal(rr["pozastavka_p"]));//E30
                    xmlWriter.WriteElementString("pozastavka", kDecimal(rr["pozastavka"]));//E31
                    xmlWriter.WriteElementString("misto_stavby", rr["misto_stavby"].ToString().Trim());//E32
                    xmlWriter.WriteElementString("okres", rr["okres"].ToString().Trim());//E33
                    xmlWriter.WriteElementString("smlouva_objednatel", rr["smlouva_objednatel"].ToString().Trim());//E34
                    xmlWriter.WriteElementString("za_zhotovitele", rr["za_zhotovitele"].ToString().Trim());//E35
                    xmlWriter.WriteElementString("za_objednatele", rr["za_objednatele"].ToString().Trim());//E36
                    xmlWriter.WriteElementString("za_zhot_f", rr["za_zhot_f"].ToString().Trim());//E37
                    xmlWriter.WriteElementString("za_obje_f", rr["za_obje_f"].ToString().Trim());//E38
                    xmlWriter.WriteElementString("za_zhotov2", rr["za_zhotov2"].ToString().Trim());//E39
                    xmlWriter.WriteElementString("za_objedn2", rr["za_objedn2"].ToString().Trim());//E40
                    xmlWriter.WriteElementString("za_zhot_f2", rr["za_zhot_f2"].ToString().Trim());//E41
                    xmlWriter.WriteElementString("za_obje_f2", rr["za_obje_f2"].ToString().Trim());//E42
                    xmlWriter.WriteElementString("kde", rr["kde"].ToString().Trim());//E43
                    xmlWriter.WriteElementString("zadrzne", kDecimal(rr["zadrzne"]));//E44
                    xmlWriter.WriteElementString("zadrzne_procento", kDecimal(rr["zadrzne_p"]));//E45
                    xmlWriter.WriteElementString("ing_popis_f", rr["ing_popis_f"].ToString().Trim());//E46
                    xmlWriter.WriteElementString("ing_stavby", rr["ing_stavby"].ToString().Trim());//E47
                    xmlWriter.WriteElementString("ing_funkce", rr["ing_funkce"].ToString().Trim());//E48
                    xmlWriter.WriteElementString("zapocitatelne", AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(rr["zapocitatelne"]).ToString().Trim());//E50
                    xmlWriter.WriteElementString("typ_zp", AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(rr["typ_zp"]).ToString().Trim());//E49
                    xmlWriter.WriteElementString("storno", AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(rr["storno"]).ToString().Trim());//E51
                    xmlWriter.WriteElementString("mesic_dan_obdobi", rr["mesic_dan_obdobi"].ToString().Trim());//E52
                    xmlWriter.WriteElementString("rok_dan_obdobi", rr["rok_dan_obdobi"].ToString().Trim());//E53
                    // prenes_DPH prints only when stored as a byte, and prints 0 otherwise.
                    xmlWriter.WriteElementString("prenes_DPH", (rr["prenes_DPH"] is byte ? (byte)rr["prenes_DPH"] : 0).ToString().Trim());//E54
                    xmlWriter.WriteElementString("teldarel_schvaleno", rr["teldarel_schvaleno"].ToString().Trim());//E55
                    xmlWriter.WriteElementString("datum_schvaleno", kDateTime(rr["datum_schvaleno"]));//E56
                    xmlWriter.WriteElementString("datum_neschvaleno", kDateTime(rr["datum_neschvaleno"]));//E57
                    xmlWriter.WriteElementString("komentar", rr["komentar"].ToString().Trim());//E58

                    if (TELDAREL_EU_fondy)
                    {
                        // The phase is written only in EU-funds mode, with 2 when the value is not
                        // an int.
                        xmlWriter.WriteElementString("faze_ZP", (rr["typ_teldarel_faze_ZP"] is int ? Convert.ToInt32(rr["typ_teldarel_faze_ZP"]) : 2).ToString());//E7
                    }
                    // zjist. prot. je ve FA:
                    if (ExportFA && ExportZP && rr["k_faktura"] is int)
                    {
                        DataRow[] dr_fakt = ds.Tables["faktury"].Select("kod=" + rr["k_faktura"].ToString());
                        foreach (DataRow rr_fakt in dr_fakt)
                        {
                            xmlWriter.WriteElementString("id_faktura", rr_fakt["znacka"].ToString().Trim());
                        }
                    }

                    xmlWriter.WriteElementString("smlouva", rr["smlouva"].ToString().Trim());//E59
                    xmlWriter.WriteEndElement();

                }
                xmlWriter.WriteEndElement();
            }
        }
        /// <summary>
        /// Writes one object's grouped protocols from z_zjist_prot_sdruzeni, making marks unique as
        /// in ExportujZP with its own local list. The field set is smaller: there is no period,
        /// percentage, retention, typ_zp or faze_ZP. A SeznamZP list of member protocols follows
        /// the invoice link. The element is left out when the object has none.
        /// </summary>
        private void ExportujSdruzeneZP(int kod, XmlWriter xmlWriter, DataSet ds)
        {
            DataRow[] dr = ds.Tables["z_zjist_prot_sdruzeni"].Select("k_etapa = " + kod);
            ArrayList arr = new ArrayList();
            if (dr.Length != 0)
            {
                xmlWriter.WriteStartElement("SdruzeneZjistovaciProtokoly");
                foreach (DataRow rr in dr)
                {
                    xmlWriter.WriteStartElement("SdruzenyZjistovaciProtokol");
                    string zpseZnackou = string.Empty;
                    if (!arr.Contains(rr["znacka"].ToString().Trim()))
                    {
                        arr.Add(rr["znacka"].ToString().Trim());
                    }
                    else
                    {
                        if (rr["znacka"] == DBNull.Value || rr["znacka"].ToString().Trim() == string.Empty)
                        {
                            zpseZnackou = "ZP_0~" + arr.Count.ToString().Trim();
                            arr.Add(zpseZnackou);
                            rr["znacka"] = zpseZnackou;
                        }
                        else
                        {
                            if (rr["znacka"].ToString().Trim().Length >= 14)
                            {
                                // With three marks seen, ABCDEFGHIJKLMN becomes ABCDEFGHIJ~3. The
                                // new mark is stored in the grouped row.
                                zpseZnackou = rr["znacka"].ToString().Trim().Replace(rr["znacka"].ToString().Trim().Substring(10, 4), "~" + arr.Count.ToString().Trim());
                                rr["znacka"] = zpseZnackou;
                                arr.Add(zpseZnackou);
                            }
                            else
                            {
                                zpseZnackou = rr["znacka"].ToString().Trim() + arr.Count.ToString().Trim();
                                rr["znacka"] = zpseZnackou;
                                arr.Add(zpseZnackou);
                            }
                        }
                    }
                    xmlWriter.WriteElementString("id_ZP", rr["znacka"].ToString().Trim());//E20
                    if (rr["k_dodatek"] != DBNull.Value)
                    {
                        xmlWriter.WriteStartElement("Dodatek");//E21
                        xmlWriter.WriteElementString("u_id_dodatek", rr["k_dodatek"].ToString().Trim());
                        xmlWriter.WriteElementString("id_dodatek", rr["rdod.znacka"].ToString().Trim());
                        xmlWriter.WriteElementString("nazev", rr["rdod.nazev"].ToString().Trim());
                        rr["etapa_dod"] = Convert.ToInt32(rr["kod_etapy"]);
                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteElementString("vystaveni", kDateTime(rr["vystaveni"]));//E22
                    xmlWriter.WriteElementString("id_investor", rr["objednatel"].ToString().Trim());//E23
                    xmlWriter.WriteElementString("id_dodavatel", rr["dodavatel"].ToString().Trim());//E24
                    xmlWriter.WriteElementString("id_ing_st", rr["id_ing_st"].ToString().Trim());//E25
                    if (rr["k_provadi"] != DBNull.Value)
                    {
                        xmlWriter.WriteStartElement("provadi");//E26
                        // The unit chain is rebuilt from a new stack for each grouped protocol,
                        // and the unit must exist in utvary.
                        DataRow dr_utvar = ds.Tables["utvary"].Select("kod = " + rr["k_provadi"])[0];
                        UtvarStack = new Stack();
                        ZapisProvadi(dr_utvar, ds.Tables["utvary"]);
                        Stack st = UtvarStack;
                        ZapisXML(st, xmlWriter);
                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteElementString("kurz", kDecimal(rr["kurz"]));//E27
                    xmlWriter.WriteElementString("misto_stavby", rr["misto_stavby"].ToString().Trim());//E28
                    xmlWriter.WriteElementString("okres", rr["okres"].ToString().Trim());//E29
                    xmlWriter.WriteElementString("smlouva_objednatel", rr["smlouva_objednatel"].ToString().Trim());//E30
                    xmlWriter.WriteElementString("za_zhotovitele", rr["za_zhotovitele"].ToString().Trim());//E31
                    xmlWriter.WriteElementString("za_objednatele", rr["za_objednatele"].ToString().Trim());//E32
                    xmlWriter.WriteElementString("za_zhot_f", rr["za_zhot_f"].ToString().Trim());//E33
                    xmlWriter.WriteElementString("za_obje_f", rr["za_obje_f"].ToString().Trim());//E34
                    xmlWriter.WriteElementString("za_zhotov2", rr["za_zhotov2"].ToString().Trim());//E35
                    xmlWriter.WriteElementString("za_objedn2", rr["za_objedn2"].ToString().Trim());//E36
                    xmlWriter.WriteElementString("za_zhot_f2", rr["za_zhot_f2"].ToString().Trim());//E37
                    xmlWriter.WriteElementString("za_obje_f2", rr["za_obje_f2"].ToString().Trim());//E38
                    xmlWriter.WriteElementString("kde", rr["kde"].ToString().Trim());//E39
                    xmlWriter.WriteElementString("ing_popis_f", rr["ing_popis_f"].ToString().Trim());//E40
                    xmlWriter.WriteElementString("ing_stavby", rr["ing_stavby"].ToString().Trim());//E41
                    xmlWriter.WriteElementString("ing_funkce", rr["ing_funkce"].ToString().Trim());//E42
                    xmlWriter.WriteElementString("zapocitatelne", AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(rr["zapocitatelne"]).ToString().Trim());//E43
                    xmlWriter.WriteElementString("storno", AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(rr["storno"]).ToString().Trim());//E44
                    xmlWriter.WriteElementString("mesic_dan_obdobi", rr["mesic_dan_obdobi"].ToString().Trim());//E45
                    xmlWriter.WriteElementString("rok_dan_obdobi", rr["rok_dan_obdobi"].ToString().Trim());//E46
                    xmlWriter.WriteElementString("prenes_DPH", (rr["prenes_DPH"] is byte ? (byte)rr["prenes_DPH"] : 0).ToString().Trim());//E47
                    xmlWriter.WriteElementString("teldarel_schvaleno", rr["teldarel_schvaleno"].ToString().Trim());//E48
                    xmlWriter.WriteElementString("datum_schvaleno", kDateTime(rr["datum_schvaleno"]));//E49
                    xmlWriter.WriteElementString("datum_neschvaleno", kDateTime(rr["datum_neschvaleno"]));//E50
                    xmlWriter.WriteElementString("komentar", rr["komentar"].ToString().Trim());//E51
                    // zjist. prot. je ve FA:
                    if (ExportFA && ExportZP && rr["k_faktura"] is int)
                    {
                        DataRow[] dr_fakt = ds.Tables["faktury"].Select("kod=" + rr["k_faktura"].ToString());
                        foreach (DataRow rr_fakt in dr_fakt)
                        {
                            xmlWriter.WriteElementString("id_faktura", rr_fakt["znacka"].ToString().Trim());
                        }
                    }
                    // Members are the protocols whose k_zp_sdruzeni equals this grouped protocol's
                    // kod. The list is written before smlouva.
                    ZapisSeznamPodrizenychZP(Convert.ToInt32(rr["kod"]), xmlWriter, ds);
                    xmlWriter.WriteElementString("smlouva", rr["smlouva"].ToString().Trim());//E52
                    xmlWriter.WriteEndElement();

                }
                xmlWriter.WriteEndElement();
            }
        }
        /// <summary>
        /// SeznamZP is written even with no members. Marks are trimmed at the end only, and they
        /// are read after the protocol writers may have renamed them.
        /// </summary>
        private void ZapisSeznamPodrizenychZP(int kodSdruzenehoZP, XmlWriter xmlWriter, DataSet ds)
        {
            DataRow[] dr = ds.Tables["z_zjist_prot"].Select("k_zp_sdruzeni = " + kodSdruzenehoZP);
            xmlWriter.WriteStartElement("SeznamZP");
            foreach (DataRow rr in dr)
            {
                xmlWriter.WriteElementString("id_ZP", rr["znacka"].ToString().TrimEnd());
            }
            xmlWriter.WriteEndElement();
        }
        /// <summary>
        /// SeznamFA lists the invoices whose k_fa_sdruzeni equals the grouped invoice's kod, and is
        /// written even when empty.
        /// </summary>
        private void ZapisSeznamPodrizenychFA(int kodSdruzeneFA, XmlWriter xmlWriter, DataSet ds)
        {
            DataRow[] dr = ds.Tables["faktury"].Select("k_fa_sdruzeni = " + kodSdruzeneFA);
            xmlWriter.WriteStartElement("SeznamFA");
            foreach (DataRow rr in dr)
            {
                xmlWriter.WriteElementString("id_FA", rr["znacka"].ToString().TrimEnd());
            }
            xmlWriter.WriteEndElement();
        }
        /// <summary>
        /// Writes one Obdobi per row of dtObdobi in row order. It must follow ZapisStavbu, which
        /// fills that table, and with an empty table Realizace is written empty. The element sits
        /// after Stavba inside the still-open Stavdata.
        /// </summary>
        public void ExportRealizaci(XmlWriter xmlWriter, DataSet ds)
        {
            xmlWriter.WriteStartElement("Realizace");//B3
            foreach (DataRow rr in dtObdobi.Rows)
            {
                xmlWriter.WriteStartElement("Obdobi");//B4
                xmlWriter.WriteElementString("id_obdobi", rr["id_obdobi"].ToString().Trim());//B5
                // In modes 0 and 1 VytvorTabulkuObdobi sets only id, month and year, so od and do
                // print empty. In mode 2 they carry the period's dates.
                xmlWriter.WriteElementString("od", kDateTime(rr["od"]));//B6
                xmlWriter.WriteElementString("do", kDateTime(rr["do"]));//B7
                xmlWriter.WriteElementString("rok", rr["rok"].ToString().Trim());//B8
                xmlWriter.WriteElementString("mesic", rr["mesic"].ToString().Trim());//B9
                xmlWriter.WriteElementString("sazba1", kDecimal(rr["sazba1"]));//B10
                xmlWriter.WriteElementString("sazba2", kDecimal(rr["sazba2"]));//B11
                xmlWriter.WriteElementString("sazba3", kDecimal(rr["sazba3"]));//B12
                string SQL;
                // The period with a null id (built in mode 2 for unassigned rows) collects
                // invoices whose k_vyr_fak is null. Every other period matches invoices by id.
                if (rr["id_obdobi"] != DBNull.Value)
                {
                    SQL = "k_vyr_fak = " + rr["id_obdobi"];
                }
                else
                {
                    SQL = "k_vyr_fak is null ";
                }
                // Invoices are written only when ExportFA is set. Grouped invoices follow the
                // ordinary ones inside the same Obdobi when SeSdruzenymyFa is on.
                if (ExportFA)
                {
                    ExportujFaZaObdobi(ds, xmlWriter, SQL);
                    if (SeSdruzenymyFa)
                        ExportujSdruzeneFA(ds, xmlWriter, SQL);
                }
                xmlWriter.WriteEndElement();
            }
        }
        /// <summary>
        /// Writes the period's grouped invoices with the header fields of ExportujFaZaObdobi. It
        /// adds a SeznamFA of member invoices and has no items, instalments, ZBV categories or
        /// faze_FA. The whole SdruzeneFaktury element is left out when nothing matches, whereas
        /// Faktury is always written.
        /// </summary>
        private void ExportujSdruzeneFA(DataSet ds, XmlWriter xmlWriter, string SQL)
        {
            DataRow[] dr = ds.Tables["faktury_sdruzeni"].Select(SQL);
            if (dr.Length != 0)
            {
                xmlWriter.WriteStartElement("SdruzeneFaktury");
                foreach (DataRow rr in dr)
                {
                    xmlWriter.WriteStartElement("SdruzenaFaktura");
                    xmlWriter.WriteElementString("id_faktura", rr["znacka"].ToString().Trim());//B13
                    // SDiL uses the database kod as uid_faktura. V3TC uses the id column, or kod
                    // when id is blank. Other formats write no uid_faktura.
                    if (Transformace == AspeSdilene.Enums.Transformace.SDiL)
                        xmlWriter.WriteElementString("uid_faktura", rr["kod"].ToString().Trim());
                    if (Transformace == Transformace.V3TC)
                        xmlWriter.WriteElementString("uid_faktura", rr["id"].ToString().Trim() == "" ? rr["kod"].ToString().Trim() : rr["id"].ToString().Trim());//B14
                    xmlWriter.WriteElementString("id_investor", rr["objednavatel"].ToString().Trim());//B15
                    xmlWriter.WriteElementString("id_dodavatel", rr["dodavatel"].ToString().Trim());//B16
                    xmlWriter.WriteElementString("fa_obd", rr["fa_obd"].ToString().Trim());//B18
                    xmlWriter.WriteElementString("zdan_obd", kDateTime(rr["zdan_obd"]));//B19
                    xmlWriter.WriteElementString("valorizacni_f", rr["valorizacni_f"].ToString().Trim());//B20
                    xmlWriter.WriteElementString("por_cislo", rr["por_cislo"].ToString().Trim());//B21
                    xmlWriter.WriteElementString("smlouva", rr["smlouva"].ToString().Trim());//B22
                    xmlWriter.WriteElementString("smlouva_objednatel", rr["smlouva_objednatel"].ToString().Trim());//B23
                    xmlWriter.WriteElementString("id_ucet_obj2", rr["id_ucet_obj2"].ToString().Trim());//B24
                    xmlWriter.WriteElementString("odeslani", kDateTime(rr["odeslani"]));//B25
                    xmlWriter.WriteElementString("splatnost", kDateTime(rr["splatnost"]));//B26
                    xmlWriter.WriteElementString("vystaveni", kDateTime(rr["vystaveni"]));//B27
                    xmlWriter.WriteElementString("vystaveni_tisk", kDateTime(rr["vystaveni_tisk"]));//B28
                    xmlWriter.WriteElementString("za_zhotovitele", rr["za_zhotovitele"].ToString().Trim());//B29
                    xmlWriter.WriteElementString("za_objednatele", rr["za_objednatele"].ToString().Trim());//B30
                    xmlWriter.WriteElementString("kde", rr["kde"].ToString().Trim());//B31
                    xmlWriter.WriteElementString("spravce_fa_torlador", rr["spravce_fa_torlador"].ToString().Trim());//B32
                    xmlWriter.WriteElementString("zalohova_f", rr["zalohova_f"].ToString().Trim());//B33
                    xmlWriter.WriteElementString("typ_zadani", rr["typ_zadani"].ToString().Trim());//B34
                    xmlWriter.WriteElementString("cerpano_zaklad1", kDecimal(rr["cerpano_zaklad1"]));//B35
                    xmlWriter.WriteElementString("cerpano_zaklad2", kDecimal(rr["cerpano_zaklad2"]));//B36
                    xmlWriter.WriteElementString("cerpano_zaklad3", kDecimal(rr["cerpano_zaklad3"]));//B37
                    xmlWriter.WriteElementString("cerpano_valor1", kDecimal(rr["cerpano_valor1"]));//B38
                    xmlWriter.WriteElementString("cerpano_valor2", kDecimal(rr["cerpano_valor2"]));//B39
                    xmlWriter.WriteElementString("cerpano_valor3", kDecimal(rr["cerpano_valor3"]));//B40
                    xmlWriter.WriteElementString("valorizace_p", kDecimal(rr["valorizace_p"]));//B41
                    xmlWriter.WriteElementString("valorizace", kDecimal(rr["valorizace"]));//B42
                    xmlWriter.WriteElementString("sleva_p", kDecimal(rr["sleva_p"]));//B43
                    xmlWriter.WriteElementString("sleva", kDecimal(rr["sleva"]));//B44
                    xmlWriter.WriteElementString("zaklad1", kDecimal(rr["zaklad1"]));//B45
                    xmlWriter.WriteElementString("zaklad2", kDecimal(rr["zaklad2"]));//B46
                    xmlWriter.WriteElementString("zaklad3", kDecimal(rr["zaklad3"]));//B47
                    xmlWriter.WriteElementString("dph1", kDecimal(rr["dph1"]));//B48
                    xmlWriter.WriteElementString("dph2", kDecimal(rr["dph2"]));//B49
                    xmlWriter.WriteElementString("dph3", kDecimal(rr["dph3"]));//B50
                    xmlWriter.WriteElementString("nezaokrouhlovat_dph", rr["nezaokrouhlovat_dph"].ToString().Trim());//B51
                    xmlWriter.WriteElementString("pozastavka_p", kDecimal(rr["pozastavka_p"]));//B52
                    xmlWriter.WriteElementString("pozastavka", kDecimal(rr["pozastavka"]));//B53
                    xmlWriter.WriteElementString("zadrzne_p", kDecimal(rr["zadrzne_p"]));//B54
                    xmlWriter.WriteElementString("zadrzne", kDecimal(rr["zadrzne"]));//B55
                    xmlWriter.WriteElementString("celkem", kDecimal(rr["celkem"]));//B56
                    xmlWriter.WriteElementString("zaloha_p", kDecimal(rr["zaloha_p"]));//B57
                    xmlWriter.WriteElementString("zaloha", kDecimal(rr["zaloha"]));//B58
                    xmlWriter.WriteElementString("typ_sazby_zaloha", rr["typ_sazby_zaloha"].ToString().Trim());//B59
                    xmlWriter.WriteElementString("dph_zaloha", kDecimal(rr["dph_zaloha"]));//B60
                    xmlWriter.WriteElementString("zbyva", kDecimal(rr["zbyva"]));//B61
                    xmlWriter.WriteElementString("subd_int", kDecimal(rr["subd_int"]));//B62
                    xmlWriter.WriteElementString("subd_ext", kDecimal(rr["subd_ext"]));//B63
                    xmlWriter.WriteElementString("eib", kDecimal(rr["eib"]));//B64
                    xmlWriter.WriteElementString("sr", kDecimal(rr["sr"]));//B65
                    xmlWriter.WriteElementString("fce_objednatel", rr["fce_objednatel"].ToString().Trim());//B66
                    xmlWriter.WriteElementString("fce_zhotovitel", rr["fce_zhotovitel"].ToString().Trim());//B67
                    xmlWriter.WriteElementString("isprofin", rr["isprofin"].ToString().Trim());//B68
                    xmlWriter.WriteElementString("uc_doklad", rr["uc_doklad"].ToString().Trim());//B69
                    xmlWriter.WriteElementString("datum_smlouvy", kDateTime(rr["datum_smlouvy"]));//B70
                    xmlWriter.WriteElementString("datum_smlouvy_obj", kDateTime(rr["datum_smlouvy_obj"]));//B71
                    xmlWriter.WriteElementString("var_symbol", rr["var_symbol"].ToString().Trim());//B72
                    xmlWriter.WriteElementString("sazba1", kDecimal(rr["sazba1"]));//B73
                    xmlWriter.WriteElementString("sazba2", kDecimal(rr["sazba2"]));//B74
                    xmlWriter.WriteElementString("sazba3", kDecimal(rr["sazba3"]));//B75
                    xmlWriter.WriteElementString("sazba_dph_zaloha", kDecimal(rr["sazba_dph_zaloha"]));//B76
                    xmlWriter.WriteElementString("prenes_DPH", (rr["prenes_DPH"] is byte ? (byte)rr["prenes_DPH"] : 0).ToString().Trim());//B77
                    xmlWriter.WriteElementString("mesic_dan_obdobi", rr["mesic_dan_obdobi"].ToString().Trim());//B78
                    xmlWriter.WriteElementString("rok_dan_obdobi", rr["rok_dan_obdobi"].ToString().Trim());//B79
                    xmlWriter.WriteElementString("poznamka", rr["poznamka"].ToString().Trim());//B80
                    if (rr["k_vlastnik_cd"] != DBNull.Value)
                    {
                        // One extra query runs for each invoice that has an owner. The owner kod
                        // must exist in c_partneri, or the index throws.
                        string id_partner_vlastnik_cd = varianta.ProvedPrikazVracejiciData("select znacka from c_partneri where kod = " + rr["k_vlastnik_cd"]).Tables[0].Rows[0]["znacka"].ToString().Trim();
                        xmlWriter.WriteElementString("id_partner_vlastnik_cd", id_partner_vlastnik_cd);
                    }
                    xmlWriter.WriteElementString("zaplaceno", rr["zaplaceno"].ToString().Trim());//B81
                    xmlWriter.WriteElementString("dat_platby", kDateTime(rr["dat_platby"]));//B82
                    xmlWriter.WriteElementString("czcpa", rr["czcpa"].ToString().Trim());//B83
                    xmlWriter.WriteElementString("zapocitatelne", AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(rr["zapocitatelne"]).ToString().Trim());
                    // Written as 1 only for a stored true boolean, and 0 otherwise.
                    xmlWriter.WriteElementString("sleva_bez_valor", (rr["sleva_bez_valor"] is bool ? (Convert.ToBoolean(rr["sleva_bez_valor"]) ? 1 : 0) : 0).ToString());
                    ZapisSeznamPodrizenychFA(Convert.ToInt32(rr["kod"]), xmlWriter, ds);
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes the invoices of one period (SQL is the k_vyr_fak filter from ExportRealizaci)
        /// with their items, instalment breakdown and, for SDiL, ZBV categories. Faktury is written
        /// even when the period has no invoices.
        /// </summary>
        private void ExportujFaZaObdobi(DataSet ds, XmlWriter xmlWriter, string SQL)
        {
            DataRow[] dr = ds.Tables["faktury"].Select(SQL);
            xmlWriter.WriteStartElement("Faktury");//B84
            foreach (DataRow rr in dr)
            {
                xmlWriter.WriteStartElement("Faktura");//B85
                xmlWriter.WriteElementString("id_faktura", rr["znacka"].ToString().Trim());//B86
                if (Transformace == AspeSdilene.Enums.Transformace.SDiL)
                    xmlWriter.WriteElementString("uid_faktura", rr["kod"].ToString().Trim());
                // With V3TC a blank id falls back to kod, so uid_faktura is never empty for that
                // format.
                if (Transformace == Transformace.V3TC)
                    xmlWriter.WriteElementString("uid_faktura", rr["id"].ToString().Trim() == "" ? rr["kod"].ToString().Trim() : rr["id"].ToString().Trim());
                xmlWriter.WriteElementString("id_investor", rr["objednavatel"].ToString().Trim());//B87
                xmlWriter.WriteElementString("id_dodavatel", rr["dodavatel"].ToString().Trim());//B88
                xmlWriter.WriteElementString("fa_obd", rr["fa_obd"].ToString().Trim());//B90
                xmlWriter.WriteElementString("zdan_obd", kDateTime(rr["zdan_obd"]));//B91
                xmlWriter.WriteElementString("valorizacni_f", rr["valorizacni_f"].ToString().Trim());//B92
                xmlWriter.WriteElementString("por_cislo", rr["por_cislo"].ToString().Trim());//B93
                xmlWriter.WriteElementString("smlouva", rr["smlouva"].ToString().Trim());//B94
                xmlWriter.WriteElementString("smlouva_objednatel", rr["smlouva_objednatel"].ToString().Trim());//B95
                xmlWriter.WriteElementString("id_ucet_obj2", rr["id_ucet_obj2"].ToString().Trim());//B96
                xmlWriter.WriteElementString("odeslani", kDateTime(rr["odeslani"]));//B97
                xmlWriter.WriteElementString("splatnost", kDateTime(rr["splatnost"]));//B98
                xmlWriter.WriteElementString("vystaveni", kDateTime(rr["vystaveni"]));//B99
                xmlWriter.WriteElementString("vystaveni_tisk", kDateTime(rr["vystaveni_tisk"]));//B100
                xmlWriter.WriteElementString("za_zhotovitele", rr["za_zhotovitele"].ToString().Trim());//B101
                xmlWriter.WriteElementString("za_objednatele", rr["za_objednatele"].ToString().Trim());//B102
                xmlWriter.WriteElementString("kde", rr["kde"].ToString().Trim());//B103
                xmlWriter.WriteElementString("spravce_fa_torlador", rr["spravce_fa_torlador"].ToString().Trim());//B104
                xmlWriter.WriteElementString("zalohova_f", rr["zalohova_f"].ToString().Trim());//B105
                xmlWriter.WriteElementString("typ_zadani", rr["typ_zadani"].ToString().Trim());//B106
                xmlWriter.WriteElementString("cerpano_zaklad1", kDecimal(rr["cerpano_zaklad1"]));//B107
                xmlWriter.WriteElementString("cerpano_zaklad2", kDecimal(rr["cerpano_zaklad2"]));//B108
                xmlWriter.WriteElementString("cerpano_zaklad3", kDecimal(rr["cerpano_zaklad3"]));//B109
                xmlWriter.WriteElementString("cerpano_valor1", kDecimal(rr["cerpano_valor1"]));//B110
                xmlWriter.WriteElementString("cerpano_valor2", kDecimal(rr["cerpano_valor2"]));//B111
                xmlWriter.WriteElementString("cerpano_valor3", kDecimal(rr["cerpano_valor3"]));//B112
                xmlWriter.WriteElementString("valorizace_p", kDecimal(rr["valorizace_p"]));//B113
                xmlWriter.WriteElementString("valorizace", kDecimal(rr["valorizace"]));//B114
                xmlWriter.WriteElementString("sleva_p", kDecimal(rr["sleva_p"]));//B115
                xmlWriter.WriteElementString("sleva", kDecimal(rr["sleva"]));//B116
                xmlWriter.WriteElementString("zaklad1", kDecimal(rr["zaklad1"]));//B117
                xmlWriter.WriteElementString("zaklad2", kDecimal(rr["zaklad2"]));//B118
                xmlWriter.WriteElementString("zaklad3", kDecimal(rr["zaklad3"]));//B119
                xmlWriter.WriteElementString("dph1", kDecimal(rr["dph1"]));//B120
                xmlWriter.WriteElementString("dph2", kDecimal(rr["dph2"]));//B121
                xmlWriter.WriteElementString("dph3", kDecimal(rr["dph3"]));//B122
                xmlWriter.WriteElementString("nezaokrouhlovat_dph", rr["nezaokrouhlovat_dph"].ToString().Trim());//B123
                xmlWriter.WriteElementString("pozastavka_p", kDecimal(rr["pozastavka_p"]));//B124
                xmlWriter.WriteElementString("pozastavka", kDecimal(rr["pozastavka"]));//B125
                xmlWriter.WriteElementString("zadrzne_p", kDecimal(rr["zadrzne_p"]));//B126
                xmlWriter.WriteElementString("zadrzne", kDecimal(rr["zadrzne"]));//B127
                xmlWriter.WriteElementString("celkem", kDecimal(rr["celkem"]));//B128
                xmlWriter.WriteElementString("zaloha_p", kDecimal(rr["zaloha_p"]));//B129
                xmlWriter.WriteElementString("zaloha", kDecimal(rr["zaloha"]));//B130
                xmlWriter.WriteElementString("typ_sazby_zaloha", rr["typ_sazby_zaloha"].ToString().Trim());//B131
                xmlWriter.WriteElementString("dph_zaloha", kDecimal(rr["dph_zaloha"]));//B132
                xmlWriter.WriteElementString("zbyva", kDecimal(rr["zbyva"]));//B133
                xmlWriter.WriteElementString("subd_int", kDecimal(rr["subd_int"]));//B134
                xmlWriter.WriteElementString("subd_ext", kDecimal(rr["subd_ext"]));//B135
                xmlWriter.WriteElementString("eib", kDecimal(rr["eib"]));//B136
                xmlWriter.WriteElementString("sr", kDecimal(rr["sr"]));//B137
                xmlWriter.WriteElementString("fce_objednatel", rr["fce_objednatel"].ToString().Trim());//B138
                xmlWriter.WriteElementString("fce_zhotovitel", rr["fce_zhotovitel"].ToString().Trim());//B139
                xmlWriter.WriteElementString("isprofin", rr["isprofin"].ToString().Trim());//B140
                xmlWriter.WriteElementString("uc_doklad", rr["uc_doklad"].ToString().Trim());//B141
                xmlWriter.WriteElementString("datum_smlouvy", kDateTime(rr["datum_smlouvy"]));//B142
                xmlWriter.WriteElementString("datum_smlouvy_obj", kDateTime(rr["datum_smlouvy_obj"]));//B143
                xmlWriter.WriteElementString("var_symbol", rr["var_symbol"].ToString().Trim());//B144
                xmlWriter.WriteElementString("sazba1", kDecimal(rr["sazba1"]));//B145
                xmlWriter.WriteElementString("sazba2", kDecimal(rr["sazba2"]));//B146
                xmlWriter.WriteElementString("sazba3", kDecimal(rr["sazba3"]));//B147
                xmlWriter.WriteElementString("sazba_dph_zaloha", kDecimal(rr["sazba_dph_zaloha"]));//B148
                xmlWriter.WriteElementString("prenes_DPH", (rr["prenes_DPH"] is byte ? (byte)rr["prenes_DPH"] : 0).ToString().Trim());//B149
                xmlWriter.WriteElementString("mesic_dan_obdobi", rr["mesic_dan_obdobi"].ToString().Trim());//B150
                xmlWriter.WriteElementString("rok_dan_obdobi", rr["rok_dan_obdobi"].ToString().Trim());//B151
                xmlWriter.WriteElementString("poznamka", rr["poznamka"].ToString().Trim());//B152
                if (rr["k_vlastnik_cd"] != DBNull.Value)
                {
                    // This runs one lookup query per invoice with an owner, and the owner must be
                    // present in c_partneri.
                    string id_partner_vlastnik_cd = varianta.ProvedPrikazVracejiciData("select znacka from c_partneri where kod = " + rr["k_vlastnik_cd"]).Tables[0].Rows[0]["znacka"].ToString().Trim();
                    xmlWriter.WriteElementString("id_partner_vlastnik_cd", id_partner_vlastnik_cd);
                }
                // TELDAREL - EU fondy
                if (TELDAREL_EU_fondy)
                {
                    // faze_FA takes the stored phase as text, so DBNull gives an empty element
                    // rather than a default.
                    xmlWriter.WriteElementString("faze_FA", (rr["typ_teldarel_faze_ZP"]).ToString());//B153
                }
                xmlWriter.WriteElementString("zaplaceno", rr["zaplaceno"].ToString().Trim());//B154
                xmlWriter.WriteElementString("dat_platby", kDateTime(rr["dat_platby"]));//B155
                xmlWriter.WriteElementString("czcpa", rr["czcpa"].ToString().Trim());//B156
                xmlWriter.WriteElementString("zapocitatelne", AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(rr["zapocitatelne"]).ToString().Trim());
                xmlWriter.WriteElementString("sleva_bez_valor", (rr["sleva_bez_valor"] is bool ? (Convert.ToBoolean(rr["sleva_bez_valor"]) ? 1 : 0) : 0).ToString());
                // polozky_fa and RozpisFakturySR are always written, possibly empty. Their content
                // is keyed by this invoice's kod.
                xmlWriter.WriteStartElement("polozky_fa");//B157
                ZapisPolozkyFaktury(rr, ds, xmlWriter);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("RozpisFakturySR");//B158
                ZapisRospisSR(rr, ds, xmlWriter);
                xmlWriter.WriteEndElement();
                // ZBV is written only for SDiL, and only when KategorieZBV holds rows for any
                // invoice. An invoice without categories then gets an empty ZBV element.
                if (Transformace == Transformace.SDiL)
                {
                    if (ds.Tables["KategorieZBV"].Rows.Count > 0)
                    {
                        ZapisKategoriiZBV(rr, ds, xmlWriter);
                    }
                }

                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }
        /// <summary>
        /// Writes every polozky row whose k_faktura equals the invoice's kod. The objekty path
        /// appears only for items tied to an object, and Subdodavky_fa is always written, possibly
        /// empty.
        /// </summary>
        private void ZapisPolozkyFaktury(DataRow Row_fa, DataSet ds, XmlWriter xmlWriter)
        {
            DataRow[] dr = ds.Tables["polozky"].Select("k_faktura = " + Row_fa["kod"]);
            foreach (DataRow rr in dr)
            {
                xmlWriter.WriteStartElement("Polozka_fa");//B159
                xmlWriter.WriteElementString("id_psr", rr["id_psr"].ToString().Trim());//B160
                xmlWriter.WriteElementString("typ_polozky_fa", rr["typ_polozky_fa"].ToString().Trim());//B161
                xmlWriter.WriteElementString("cerpano_zaklad1", kDecimal(rr["cerpano_zaklad1"]));//B162
                xmlWriter.WriteElementString("cerpano_zaklad2", kDecimal(rr["cerpano_zaklad2"]));//B163
                xmlWriter.WriteElementString("cerpano_zaklad3", kDecimal(rr["cerpano_zaklad3"]));//B164
                xmlWriter.WriteElementString("cerpano_valor1", kDecimal(rr["cerpano_valor1"]));//B165
                xmlWriter.WriteElementString("cerpano_valor2", kDecimal(rr["cerpano_valor2"]));//B166
                xmlWriter.WriteElementString("cerpano_valor3", kDecimal(rr["cerpano_valor3"]));//B167
                xmlWriter.WriteElementString("valorizace_p", kDecimal(rr["valorizace_p"]));//B168
                xmlWriter.WriteElementString("valorizace", kDecimal(rr["valorizace"]));//B169
                xmlWriter.WriteElementString("sleva_p", kDecimal(rr["sleva_p"]));//B170
                xmlWriter.WriteElementString("sleva", kDecimal(rr["sleva"]));//B171
                xmlWriter.WriteElementString("zaklad1", kDecimal(rr["zaklad1"]));//B172
                xmlWriter.WriteElementString("zaklad2", kDecimal(rr["zaklad2"]));//B173
                xmlWriter.WriteElementString("zaklad3", kDecimal(rr["zaklad3"]));//B174
                xmlWriter.WriteElementString("dph1", kDecimal(rr["dph1"]));//B175
                xmlWriter.WriteElementString("dph2", kDecimal(rr["dph2"]));//B176
                xmlWriter.WriteElementString("dph3", kDecimal(rr["dph3"]));//B177
                xmlWriter.WriteElementString("pozastavka_p", kDecimal(rr["pozastavka_p"]));//B178
                xmlWriter.WriteElementString("pozastavka", kDecimal(rr["pozastavka"]));//B179
                xmlWriter.WriteElementString("zadrzne_p", kDecimal(rr["zadrzne_p"]));//B180
                xmlWriter.WriteElementString("zadrzne", kDecimal(rr["zadrzne"]));//B181
                xmlWriter.WriteElementString("celkem", kDecimal(rr["celkem"]));//B182
                xmlWriter.WriteElementString("subd_int", kDecimal(rr["subd_int"]));//B183
                xmlWriter.WriteElementString("subd_ext", kDecimal(rr["subd_ext"]));//B184

                // Items without k_etapa carry no object path. Otherwise ZapisObjekt writes the
                // chain of objects from the root down to the item's object.
                if (rr["k_etapa"] != DBNull.Value)
                {
                    xmlWriter.WriteStartElement("objekty");//B185
                    ZapisObjekt(rr, ds, xmlWriter);
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteStartElement("Subdodavky_fa");//B186
                ZapisSubdodavku(rr, ds, xmlWriter);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();

            }
        }
        /// <summary>
        /// Walks up from the item's object. While the node is type 12 and its parent is not the
        /// variant root, it pushes the node's mark and moves to the node whose k_kod equals its
        /// k_predch. The last node reached is pushed too. For object O2 under O1, which sits
        /// directly under the root, the stack gets O2 then O1, and ZapisXMLObjekt writes objekt O1
        /// containing objekt O2.
        /// </summary>
        private void ZapisObjekt(DataRow RowPOl, DataSet ds, XmlWriter xmlWriter)
        {
            DataRow dr = ds.Tables["objektova_struktura"].Select("k_typ_uzlu = 12 and kod =" + RowPOl["k_etapa"])[0];
            // The cast needs k_predch to be a non-null int. A node of another type stops the walk,
            // and that node's mark becomes the outermost objekt.
            while (dr["k_typ_uzlu"].ToString().Trim() == "12" && (int)dr["k_predch"] != ((IRstrom)varianta).KodRStrom)
            {
                myST.Push(dr["znacka"].ToString().Trim());
                // The parent is found by k_kod, because k_predch refers to the parent's k_kod and
                // not its kod.
                dr = ds.Tables["objektova_struktura"].Select("k_kod = " + dr["k_predch"])[0];
            }
            myST.Push(dr["znacka"].ToString().Trim());
            ZapisXMLObjekt(xmlWriter);
        }
        /// <summary>
        /// Same nesting as ZapisXML, but on the shared myST field. Each pop opens an objekt that
        /// wraps every later mark, and the recursion leaves the stack empty for the next item.
        /// </summary>
        private void ZapisXMLObjekt(XmlWriter xmlWriter)
        {
            while (myST.Count > 0)
            {
                xmlWriter.WriteStartElement("objekt");
                xmlWriter.WriteElementString("id_objekt", myST.Pop().ToString().Trim());
                ZapisXMLObjekt(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }
        /// <summary>
        /// Writes each instalment (Splatky row with this invoice's k_faktura) with its name, date
        /// and amount. Each instalment carries a RozpisPSR breakdown keyed by the instalment's own
        /// kod.
        /// </summary>
        private void ZapisRospisSR(DataRow Row_fa, DataSet ds, XmlWriter xmlWriter)
        {
            DataRow[] dr = ds.Tables["Splatky"].Select("k_faktura = " + Row_fa["kod"]);
            foreach (DataRow rr in dr)
            {
                xmlWriter.WriteStartElement("SplatkaFaktury");
                xmlWriter.WriteElementString("nazev", rr["nazev"].ToString().Trim());
                xmlWriter.WriteElementString("datum", kDateTime(rr["datum"]));
                xmlWriter.WriteElementString("cena", kDecimal(rr["cena"]));
                xmlWriter.WriteStartElement("RozpisPSR");//B187
                ZapisRospisPSR(rr, ds, xmlWriter);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
            }
        }
        /// <summary>
        /// Row_fa here is an instalment row from ZapisRospisSR. Its kod selects the
        /// RozpFakturacePolozek rows through k_splatka.
        /// </summary>
        private void ZapisRospisPSR(DataRow Row_fa, DataSet ds, XmlWriter xmlWriter)
        {
            DataRow[] dr = ds.Tables["RozpFakturacePolozek"].Select("k_splatka = " + Row_fa["kod"]);
            foreach (DataRow rr in dr)
            {
                xmlWriter.WriteStartElement("PSRFaktura");
                xmlWriter.WriteElementString("id_psr_investor", rr["ID_psr"].ToString().Trim());
                xmlWriter.WriteElementString("id_partner", rr["ID_partner"].ToString().Trim());
                xmlWriter.WriteElementString("cena", kDecimal(rr["cena"]));
                xmlWriter.WriteEndElement();
            }
        }
        /// <summary>
        /// Subcontracts belong to one invoice item and are matched by the item's kod through
        /// k_faktura_polozka. Each gets one Subdodavka_fa in table order.
        /// </summary>
        private void ZapisSubdodavku(DataRow RowPOL, DataSet ds, XmlWriter xmlWriter)
        {
            DataRow[] dr = ds.Tables["dodavatele"].Select("k_faktura_polozka = " + RowPOL["kod"]);
            foreach (DataRow rr in dr)
            {
                xmlWriter.WriteStartElement("Subdodavka_fa");//B188
                xmlWriter.WriteElementString("id_pkv", rr["id_pkv"].ToString().Trim());//B189
                xmlWriter.WriteElementString("id_dodavatel", rr["subdodavatel"].ToString().Trim());//B190
                xmlWriter.WriteElementString("cena", kDecimal(rr["cena"]));//B191
                xmlWriter.WriteEndElement();
            }
        }
        /// <summary>
        /// Writes the ZBV element for one invoice even when it has no categories. Each category's
        /// cena goes through kDecimal.
        /// </summary>
        private void ZapisKategoriiZBV(DataRow Row_fa, DataSet ds, XmlWriter xmlWriter)
        {
            DataRow[] dr = ds.Tables["KategorieZBV"].Select("k_faktura = " + Row_fa["kod"]);
            xmlWriter.WriteStartElement("ZBV");//B192
            foreach (DataRow rr in dr)
            {
                xmlWriter.WriteStartElement("ZBV_kategorie");//B193
                xmlWriter.WriteElementString("kategorie", rr["kategorie"].ToString().Trim());//B194
                xmlWriter.WriteElementString("cena", kDecimal(rr["cena"]));//B195
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }
        /// <summary>
        /// Adds to dtObdobi the periods used by the rows of dtProhledam and returns the same table,
        /// so repeated calls build up. In modes 0 and 1 it also rewrites each row's k_vyr_fak to
        /// the new period id and pads the month. Mode 2 reads existing periods from r_vyr_fak. Any
        /// other mode only ensures the columns.
        /// </summary>
        private DataTable VytvorTabulkuObdobi(DataTable dtProhledam, DataTable dtObdobi)
        {
            // A table with no columns gets the schema on its first call. Later calls reuse it and
            // keep the rows already added.
            if (dtObdobi == null || dtObdobi.Columns.Count == 0)
            {
                dtObdobi.Columns.Add("id_obdobi", typeof(int));
                dtObdobi.Columns.Add("od", typeof(DateTime));
                dtObdobi.Columns.Add("do", typeof(DateTime));
                dtObdobi.Columns.Add("rok", typeof(string));
                dtObdobi.Columns.Add("mesic", typeof(string));
                dtObdobi.Columns.Add("sazba1", typeof(decimal));
                dtObdobi.Columns.Add("sazba2", typeof(decimal));
                dtObdobi.Columns.Add("sazba3", typeof(decimal));
            }
            switch (typ_obdobi_cerpani)
            {
                case 0:
                case 1:
                    // The variant's draw-down date, or the current date when unset (isnull with
                    // GetDate), stands in for rows without month or year.
                    DateTime termin_cerpani = Convert.ToDateTime((varianta as IPrvek).VratVlastnosti(new string[] { "isnull(termin_cerpani,GetDate()) as termin_cerpani" }).Tables[0].Rows[0]["termin_cerpani"]);
                    foreach (DataRow rr in dtProhledam.Rows)
                    {
                        string mesic, rok;
                        if (rr["mesic"] != DBNull.Value && rr["rok"] != DBNull.Value)
                        {
                            mesic = rr["mesic"].ToString().Trim();
                            // A one-digit month is padded and written back, so month 3 becomes 03
                            // in the row and in the lookup key. Two-digit months are left as
                            // stored.
                            if (mesic.Length < 2)
                            {
                                mesic = "0" + mesic;
                                rr["mesic"] = mesic;
                            }

                            rok = rr["rok"].ToString().Trim();
                        }
                        else
                        {
                            // With month or year missing, both come from the draw-down date. Only
                            // a padded month is written back, and the year stays as stored in the
                            // row.
                            mesic = termin_cerpani.Month.ToString().Trim();
                            if (mesic.Length < 2)
                            {
                                mesic = "0" + mesic;
                                rr["mesic"] = mesic;
                            }

                            rok = termin_cerpani.Year.ToString().Trim();
                        }
                        // The lookup compares text, so month 3 and month 03 meet only because of
                        // the padding above.
                        DataRow[] dr_ob = dtObdobi.Select("mesic = '" + mesic + "' and rok = '" + rok + "'");
                        if (dr_ob.Length == 0)
                        {
                            DataRow nr = dtObdobi.NewRow();
                            // Ids run 1, 2, 3 in order of first appearance. If the rows carry
                            // months 3, 3 and 11 of one year, they get ids 1, 1 and 2.
                            nr["id_obdobi"] = dtObdobi.Rows.Count + 1;
                            nr["mesic"] = mesic;
                            nr["rok"] = rok;
                            dtObdobi.Rows.Add(nr);
                            // The row's period key is overwritten with the new id. That id is what
                            // the protocol writers print as id_obdobi and what ExportRealizaci
                            // filters invoices by.
                            rr["k_vyr_fak"] = nr["id_obdobi"];
                        }
                        else
                        {
                            rr["k_vyr_fak"] = dr_ob[0]["id_obdobi"];
                        }
                    }
                    break;
                case 2:
                    // Mode 2 uses the variant's stored periods, keyed by KodVety, and keeps their
                    // kod as id_obdobi.
                    DataSet ds_ob = varianta.ProvedPrikazVracejiciData("select * from r_vyr_fak where k_varianta = " + ((IRstrom)varianta).KodVety);

                    foreach (DataRow rr in ds_ob.Tables[0].Rows)
                    {
                        // A stored period is added only when a row of dtProhledam uses it and it
                        // is not already in dtObdobi. Unused periods are skipped, and repeated
                        // calls add no duplicates.
                        if (dtProhledam.Select("k_vyr_fak=" + rr["kod"]).Length != 0 && dtObdobi.Select("id_obdobi = " + rr["kod"]).Length == 0)
                        {
                            DataRow nr = dtObdobi.NewRow();
                            nr["id_obdobi"] = rr["kod"];
                            nr["od"] = kDateTime(rr["od"]);
                            nr["do"] = kDateTime(rr["do"]);
                            // Month and year come from the period's end date. Months below 10 get
                            // a leading zero, so month 7 becomes 07.
                            int mesic = Convert.ToDateTime(rr["do"]).Month;
                            if (mesic < 10)
                            {
                                nr["mesic"] = "0" + mesic.ToString().Trim();
                            }
                            else
                            {
                                nr["mesic"] = mesic.ToString();
                            }

                            nr["rok"] = Convert.ToDateTime(rr["do"]).Year;
                            dtObdobi.Rows.Add(nr);

                        }

                    }

                    // One null-id period is added when some rows have no period key and none
                    // exists yet. Its dates run from the closing date to the draw-down date, each
                    // replaced by the current date when unset.
                    if (dtProhledam.Select("k_vyr_fak is null").Length != 0 && dtObdobi.Select("id_obdobi is null").Length == 0)
                    {
                        DataSet ds_ZP_Cerp = (varianta as IPrvek).VratVlastnosti(new string[] { "isnull(dat_uzaverky,GetDate()) as dat_uzaverky", "isnull(termin_cerpani,GetDate()) as termin_cerpani" });
                        foreach (DataRow rr in ds_ZP_Cerp.Tables[0].Rows)
                        {
                            DateTime od = Convert.ToDateTime(rr["dat_uzaverky"]);
                            DateTime _do = Convert.ToDateTime(rr["termin_cerpani"]);
                            DataRow nr = dtObdobi.NewRow();
                            nr["id_obdobi"] = DBNull.Value;
                            nr["od"] = od;
                            nr["do"] = _do;
                            int mesic = Convert.ToDateTime(_do).Month;
                            if (mesic < 10)
                            {
                                nr["mesic"] = "0" + mesic.ToString().Trim();
                            }
                            else
                            {
                                nr["mesic"] = mesic.ToString();
                            }

                            nr["rok"] = Convert.ToDateTime(_do).Year;
                            dtObdobi.Rows.Add(nr);
                        }
                    }
                    break;
            }
            return dtObdobi;

        }

        /// <summary>
        /// Returns the text with trailing blanks removed, or an empty string for null. DBNull's
        /// text is already empty.
        /// </summary>
        public string kString(object o)
        {
            return (o != null) ? o.ToString().TrimEnd() : "";
        }
        /// <summary>
        /// Formats a DateTime with the culture's short date pattern. Any other value, DBNull
        /// included, gives an empty string.
        /// </summary>
        public string kDateTime(object o)
        {
            if (o is DateTime)
                return ((DateTime)o).ToString("d", CI.DateTimeFormat);
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Formats a decimal with the Czech number format, so 1234.5 becomes 1234,5. Any
        /// non-decimal value, DBNull or null included, becomes 0,0.
        /// </summary>
        public string kDecimal(object o)
        {
            return o is decimal ? ((decimal)o).ToString(CI.NumberFormat) : "0,0";
        }

        /// <summary>
        /// Any non-decimal value counts as 0. The value and pocetMist go to Round5, and the result
        /// is formatted with the Czech number format.
        /// </summary>
        public string kDecimal(object o, byte pocetMist)
        {
            decimal val = 0;
            if (o is decimal)
                val = (decimal)o;
            val = AspeShared.Dodatky.Znacky.Round5(val, pocetMist);
            return val.ToString(CI.NumberFormat);
        }
        /// <summary>
        /// Only a boxed int or byte prints its value. Anything else, DBNull and other integer types
        /// included, gives 0.
        /// </summary>
        public string kInteger(object o)
        {
            return o is int || o is byte ? o.ToString() : "0";
        }
        /// <summary>
        /// Only a boxed true gives 1. False, DBNull, null or any other value gives 0.
        /// </summary>
        public string kBool(object o)
        {
            return Object.Equals(o, true) ? "1" : "0";
        }


    }

}
