using SevenZip;
namespace AspeServer.Jadro
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.Remoting;
    using System.Windows.Forms;


    using System.Data;
    using System.Data.SqlClient;
    
    using AspeSdilene;
    using AspeSdilene.Enums;

    using System.Xml.XPath;
    using System.Xml.Xsl;

    using ADHelper;


    using Aldemex.Dms.Shared;

    using AspeServer.Interface;

public partial class modulRealizace : Modul, AspeServer.Interface.ImodulRealizace
{
    
	/// <summary>
	/// ds must carry the tables this code reads by name where needed: z_zjist_prot, z_polozky,
	/// objekty, z_polozky_subd, z_valor_zjist_prot and z_objekty_valor. varianta is cast to
	/// IRstrom, and its Parent to IZakazka, so both must hold. typImportu 0 creates every selected
	/// protocol anew, 1 reuses a matching protocol and deletes its items first, and 2 reuses it and
	/// merges items, replacing clashes only when prepsat is set. OK starts true and turns false
	/// only when a protocol is refused for a missing k_etapa or a storno/quantity conflict.
	/// </summary>
	public System.Collections.ArrayList ImportZPV8(System.Data.DataSet ds, AspeServer.Interface.IVarianta varianta, byte typImportu, bool Import_subdodavek, bool prepsat, int prepisDPH, bool ImportSeSdruzenimyZP, bool ZdrojAspeEstiCon, out  bool OK)
	{
        // typImportu 0 - nova soupiska
        // typImportu 1 - dogenerovani soupisky

        OK = true;
		
		// hlaseni collects every message in the order it is produced and is the method's return
		// value.
		ArrayList hlaseni = new ArrayList();

		// The variant's cerp_zapocitatelne value is read as an object; it switches the
		// zapocitatelne checks on only when it comes back as a bool true, so null or any other
		// type counts as off.
		object rstromZap = ((IRstrom)varianta).VratVlastnost("cerp_zapocitatelne");
        bool jeSdruzeni = false;
		bool jeCerpaniSdruzeni = false;
		// jeSdruzeni comes from the parent contract's sdruzeni value, where the isnull expression
		// turns null into 0; Convert.ToBoolean then yields true for a nonzero or true value.
		jeSdruzeni = Convert.ToBoolean(((IZakazka)(((IRstrom)varianta).Parent)).VratVlastnost("isnull(sdruzeni,0)"));
        int k_dodavatelSdruzeni_Importu = -1;
		// When the contract is a sdruzeni but the import does not carry sdruzene protocols, new
		// protocols on objects marked typ_Sdruzeni 1 are assigned to the member with poradi 1.
		// That member's k_partner is fetched once here from the first returned row, so the
		// contract is expected to have such a member.
		if (!ImportSeSdruzenimyZP && jeSdruzeni)
		{
            k_dodavatelSdruzeni_Importu = Convert.ToInt32(varianta.ProvedPrikazVracejiciData("select k_partner from r_zakazky_clenove_sdruzeni where poradi = 1 and k_zakazka = " + ((IZakazka)(((IRstrom)varianta).Parent)).KodVety).Tables[0].Rows[0][0]);
		}

        bool cerpZapocitatelne = false;
        if (rstromZap is bool)
            cerpZapocitatelne = Convert.ToBoolean(rstromZap);
        else
            cerpZapocitatelne = false;

        // tabDodatky collects the dodatky reachable from this variant, one row per kod. Its etapa
        // column holds the k_vety of the r_strom node each dodatek hangs under, and protocols are
        // matched against it by etapa and znacka.
        DataTable tabDodatky = new System.Data.DataTable();
        tabDodatky.Columns.Add("kod", typeof(Int32));
        tabDodatky.Columns.Add("znacka", typeof(string));
        tabDodatky.Columns.Add("nazev", typeof(string));
        tabDodatky.Columns.Add("etapa", typeof(Int32));
		// aPolUzTec and tblsUzTec record each distinct non-null k_polozky2 of the source items,
		// together with the k_etapa2 of the item's protocol.
		ArrayList aPolUzTec = new ArrayList();
		DataTable tblsUzTec = new DataTable();
		tblsUzTec.Columns.Add("k_polozka", typeof(int));
		tblsUzTec.Columns.Add("k_etapa", typeof(int));

		foreach (System.Data.DataRow r in ds.Tables["z_polozky"].Rows)
		{
			// The Contains test keeps each k_polozky2 only once even when several items share it,
			// and the DBNull test keeps null values out of both collections.
			if (!aPolUzTec.Contains(r["k_polozky2"]) && r["k_polozky2"]!=DBNull.Value)
			{
				aPolUzTec.Add(r["k_polozky2"]);
				DataRow novyPolZap = tblsUzTec.NewRow();
				novyPolZap["k_polozka"] = r["k_polozky2"];
				//najdem
				DataRow[] polUzTec = ds.Tables["z_zjist_prot"].Select("kod = " +r["k_zjist_protokol"]);
				// The etapa is filled only when exactly one source protocol has the item's
				// k_zjist_protokol as its kod; otherwise k_etapa stays null in the added row.
				if (polUzTec.Length == 1) {
					novyPolZap["k_etapa"] = polUzTec[0]["k_etapa2"];
				}
				tblsUzTec.Rows.Add(novyPolZap);
			}
		}
		
		
        // uf_Nasledniky is given the variant's KodRStrom and the constant 17, and only rows whose
        // predecessor node has k_typ_uzlu 12 are kept. The selected column names, including the
        // etapa alias, match tabDodatky, so ImportRow can copy them by name.
        foreach (System.Data.DataRow dr in varianta.ProvedPrikazVracejiciData("select b.kod, b.znacka, b.nazev, c.k_vety as etapa from uf_Nasledniky(" + ((IRstrom)varianta).KodRStrom + ",17) a inner join r_dodatky b on a.k_vety = b.kod inner join r_strom c on (a.k_predch = c.kod) where c.k_typ_uzlu = 12").Tables[0].Rows)
        {
            // Null codes are dropped and a kod already present is skipped, so a dodatek reached
            // through several paths appears only once.
            if (dr["kod"] != DBNull.Value && tabDodatky.Select("kod = " + dr["kod"]).Length == 0)
            {
                tabDodatky.ImportRow(dr);
            }
        }


        // Only selected protocols that name a dodatek by ID_dodatek or nazev_dod take part here.
        // Each one is either bound to exactly one row of tabDodatky or deselected with a message.
        foreach (System.Data.DataRow dr in ds.Tables["z_zjist_prot"].Select("((ID_dodatek not is null) or (nazev_dod not is null)) and (vyber = true)"))
        {
            //najdu dodatek
            string hledDod = string.Empty;
            // The object used for matching is etapa_dod when given, else k_etapa2. Example:
            // etapa_dod 5 with ID_dodatek D1 builds (etapa = 5) and ((znacka='D1')). With both
            // null and k_etapa2 7 the filter becomes (etapa = 7) and ((znacka is null) or (znacka
            // = '')), which finds the dodatek that has no znacka.
            if (dr["etapa_dod"] != DBNull.Value)
            {
                hledDod = "(etapa = " + dr["etapa_dod"] + ") and ((znacka";
            }
            else
            {
                hledDod = "(etapa = " + dr["k_etapa2"] + ") and ((znacka";
            }

            if (dr["ID_dodatek"] == DBNull.Value)
            {
                hledDod += " is null) or (znacka = ''))";
            }
            else
            {
                hledDod += "='" + dr["ID_dodatek"] + "'" + "))";
            }

            System.Data.DataRow[] dodatky = tabDodatky.Select(hledDod);

            // A filter that matches zero dodatky and one that matches several are treated alike:
            // the protocol is reported and its vyber cleared.
            if (dodatky.Length == 1)
            {
                //naplnim kod dodatku
                dr["k_dodatek"] = dodatky[0]["kod"];
                // Each attached item of the bound protocol must already belong to the dodatek in
                // r_polozky_dod. Items without k_polozka are left for the main loop, which reports
                // them there.
                foreach (System.Data.DataRow p in (ds.Tables["z_polozky"].Select("k_zjist_protokol = " + dr["kod"])))
                {
                    if (p["k_polozka"] != DBNull.Value && p["k_polozka"] != null)
                    {
                        if (varianta.ProvedPrikazVracejiciData("select * from r_polozky_dod where k_dodatek = " + dodatky[0]["kod"] + " and k_polozka = " + p["k_polozka"]).Tables[0].Rows.Count > 0)
                        {
                            // With cerp_zapocitatelne on, the dodatek item must also carry the
                            // same zapocitatelne flag, with a null on either side counting as 1.
                            // Any result other than exactly one matching row rejects the item.
                            if (cerpZapocitatelne)
                            {
                                if (varianta.ProvedPrikazVracejiciData("select * from r_polozky_dod where k_polozka = " + p["k_polozka"] + " and k_dodatek = " + dodatky[0]["kod"] + " and isnull(zapocitatelne,1) =" + (p["zapocitatelne"] == DBNull.Value ? 1 : Convert.ToInt32(p["zapocitatelne"]))).Tables[0].Rows.Count != 1)
                                {
                                    hlaseni.Add(StringResource.LoadStringCLI("strPolozka") + p["ID_Polozka"] + " " + StringResource.LoadStringCLI("strImportZP8H1") + "-" + dr["znacka"].ToString().Trim() + ". " + StringResource.LoadStringCLI("strImportZP8H2") + ".\n");
                                    // Setting k_zjist_protokol to 0 detaches the item from its
                                    // protocol. The main loop's Select by protocol kod then no
                                    // longer returns it (as long as that kod is not 0), while the
                                    // protocol itself still imports.
                                    p["k_zjist_protokol"] = 0;
                                }
                            }
                        }
                        else
                        {
                            // An item that is missing from the dodatek is reported and detached in
                            // the same way.
                            hlaseni.Add(StringResource.LoadStringCLI("strPolozka") + "-" + p["ID_Polozka"] + ",  ZP-" + dr["znacka"].ToString().Trim() + " - " + StringResource.LoadStringCLI("strNebudeImportovana1") + " \n");
                            p["k_zjist_protokol"] = 0;
                        }

                    }
                }
            }

            else
            {
                // For the message, the object is shown by the znacka of an objekty row whose
                // k_nahrada equals the protocol's k_etapa, falling back to etapa2 when there is
                // none.
                System.Data.DataRow[] dodatkyObj = ds.Tables["objekty"].Select("k_nahrada = " + dr["k_etapa"]);
                string OBJZnak = string.Empty;
                if (dodatkyObj.Length > 0)
                {
                    OBJZnak = dodatkyObj[0]["znacka"].ToString().Trim();
                }
                else
                {
                    OBJZnak = dr["etapa2"].ToString().Trim();
                }

                hlaseni.Add(StringResource.LoadStringCLI("strZP") + "-" + dr["znacka"].ToString().Trim() + " " + StringResource.LoadStringCLI("strImportZP8H3") + ": [" + OBJZnak + "]  - " + StringResource.LoadStringCLI("strNebylImportovan2") + "\n");
                // Clearing vyber keeps the whole protocol out of the main import; OK is not
                // changed here.
                dr["vyber"] = false;

            }
        }

        // Protocols without a dodatek get the same zapocitatelne check, but against the item's own
        // r_polozky record instead of r_polozky_dod.
        if (cerpZapocitatelne)
        {
            foreach (System.Data.DataRow dr in ds.Tables["z_zjist_prot"].Select("(k_dodatek is null) and (vyber = true)"))
            {
                foreach (System.Data.DataRow p in ds.Tables["z_polozky"].Select("k_zjist_protokol = " + dr["kod"]))
                {
                    if (p["k_polozka"] != DBNull.Value && p["k_polozka"] != null)
                    {
                        if (varianta.ProvedPrikazVracejiciData("select * from r_polozky where kod = " + p["k_polozka"] + " and isnull(zapocitatelne,1) =" + (p["zapocitatelne"] == DBNull.Value ? 1 : Convert.ToInt32(p["zapocitatelne"]))).Tables[0].Rows.Count != 1)
                        {
                            hlaseni.Add(StringResource.LoadStringCLI("strPolozka") + p["ID_Polozka"] + " " + StringResource.LoadStringCLI("strImportZP8H1") + "-" + dr["znacka"].ToString().Trim() + ". " + StringResource.LoadStringCLI("strImportZP8H2") + ".\n");
                            p["k_zjist_protokol"] = 0;
                        }
                    }
                }
            }
        }

        // ID_dodatek and nazev_dod are needed only by the matching above and are dropped once it
        // is done. DataColumnCollection.Remove by name throws when the column is absent, so ds
        // must contain both.
        ds.Tables["z_zjist_prot"].Columns.Remove("ID_dodatek");
        ds.Tables["z_zjist_prot"].Columns.Remove("nazev_dod");

		bool stornoExist = false;
		bool soucStorno = false;
		bool rozlisovatStorno = false;

        // rozlisovat_stornoZP switches on the check that compares the signs of item quantities
        // with the storno flag; like cerp_zapocitatelne, it counts only when it comes back as a
        // bool.
        object stornoZP = ((IRstrom)varianta).VratVlastnost("rozlisovat_stornoZP");
        // The contract's typ_pozastavka is unboxed straight to byte, so the stored value must
        // arrive as a byte. A value of 0 lets the prenes_DPH mapping below set typ_pozastavka 1 on
        // the imported protocol.
        byte pozastavkaTyp = (byte)((IZakazka)(((IRstrom)varianta).Parent)).VratVlastnost("typ_pozastavka");

        if (stornoZP is bool)
        {
            rozlisovatStorno = (bool)stornoZP;
        }

		
		// This is the shared message template for a refused storno/quantity mismatch: {0} is the
		// protocol znacka and {1} the object etapa2.
		string skrStormnozst = StringResource.LoadStringCLI("strZP1")+" '{0}' - objekt: [{1}] "+StringResource.LoadStringCLI("strNebylImportovan")+". " + StringResource.LoadStringCLI("strMnozstviNeodpovidaTypuZP")+System.Environment.NewLine;

        int sdruzeni;
        // sdruzeni holds the kod of the most recently created typ_zp 2 protocol, with -1 meaning
        // none yet. Typ_zp 1 protocols created later in the loop are linked to it through
        // k_zp_sdruzeni when ImportSeSdruzenimyZP is set.
        sdruzeni = -1;//pro hodnotu kod zp v sdruzeni

        // Without a trid column, the view walks all rows of z_zjist_prot in table order. With it,
        // only rows whose kod is negative are visited, sorted by k_etapa and then trid. That order
        // decides which typ_zp 2 protocol exists when a typ_zp 1 protocol is linked.
        DataView zjistSort = new DataView(ds.Tables["z_zjist_prot"]);
        if (ds.Tables["z_zjist_prot"].Columns.Contains("trid"))
        {
            zjistSort = new DataView(ds.Tables["z_zjist_prot"], "kod<0", "k_etapa,trid ASC", DataViewRowState.CurrentRows);
        }
        bool invest_platce;
        invest_platce = false;
        foreach (DataRowView r in zjistSort)
        {
            // invest_platce is recomputed for each protocol and is true for typ_zp 2. It only
            // decides, near the end of the protocol, whether usp_AktualizujPozastavkuZadrzneV_ZP
            // runs.
            if (Convert.ToInt32(r["typ_zp"]) == 2)
            {
                invest_platce = true;
            }
            else
            {
                invest_platce = false;
            }

            // When items are regenerated (typImportu 1), typ_zp 2 protocols are left untouched.
            if (typImportu == 1 && Convert.ToInt32(r["typ_zp"]) == 2)
            {
                continue;
            }

            // Only rows whose vyber is a bool true are imported. A null vyber counts as not
            // selected, and rows deselected during the dodatek matching fall out here.
            if (r["vyber"] is bool ? Convert.ToBoolean(r["vyber"]) : false)
            {
                // A protocol with no k_etapa cannot be placed on an object; it is reported as not
                // imported and turns OK false.
                if (r["k_etapa"] == DBNull.Value)
                {
                    hlaseni.Add(string.Format(StringResource.LoadStringCLI("strZP1")+" '{0}' - " + StringResource.LoadStringCLI("strImportZP8H3") + ":[{1}] "+StringResource.LoadStringCLI("strNebylImportovan") + "\n", r["znacka"].ToString().Trim(), r["etapazn"]));
                    OK = false;
                }
                else
                {
                    
					// zaokrouhleniRozdily tracks, for this protocol only, whether any item got the
					// rounding note; it decides the closing message.
					bool zaokrouhleniRozdily = false;
                    
                    // storno counts as set only when it holds an int, and soucStorno is then true
                    // for a positive value. A null storno leaves both false, so the signs of the
                    // quantities decide below.
                    stornoExist = r["storno"] is int;
                    soucStorno = stornoExist ? (int)r["storno"] > 0 : false;
					
                    if (rozlisovatStorno)
                    {
						bool castecka = false;
						bool zaporecka = false;
						// castecka notes any positive mnozstvi and zaporecka any negative one
						// among the protocol's attached items. Zeros and non-decimal values count
						// as neither, and the scan stops once both have been seen. Example:
						// quantities 3, 0 and -1 set both flags.
						foreach (System.Data.DataRow ddro in ds.Tables["z_polozky"].Select(string.Format("k_zjist_protokol = {0}", (int)r["kod"])))
						{
							if (ddro["mnozstvi"] is decimal)
							{
								if ((decimal)ddro["mnozstvi"] > 0.0m)
								{
									castecka = true;
			
								}
								if ((decimal)ddro["mnozstvi"] < 0.0m)
								{
									zaporecka = true;
								}
							}
							if (castecka & zaporecka)
							{
								break;
							}
						}

                        // With storno set, a storno protocol (positive storno) may not contain
                        // positive quantities, and a normal one may not contain negative
                        // quantities. A violation reports the protocol, turns OK false and skips
                        // it.
                        if (stornoExist)//polozka je oznacena jako storno zp
                        {
							if (soucStorno)
							{
								if (castecka)
								{
									hlaseni.Add(string.Format(skrStormnozst, r["znacka"].ToString().Trim(), r["etapa2"].ToString().Trim()));
									OK = false;
									continue;
								}
							}
							else
							{
								if (!soucStorno && zaporecka)
								{
									hlaseni.Add(string.Format(skrStormnozst, r["znacka"].ToString().Trim(), r["etapa2"].ToString().Trim()));
									OK = false;
									continue;
								}
							}
                        }
                        else
                        {
                            // Without a storno value the quantities decide. Mixed signs refuse the
                            // protocol, only positives make it a normal one, and only negatives
                            // make it a storno one; with no nonzero quantity, soucStorno stays
                            // false. Example: -2 and -5 give soucStorno true.
                            if (castecka && zaporecka)
                            {
                                hlaseni.Add(string.Format(skrStormnozst, r["znacka"].ToString().Trim(), r["etapa2"].ToString().Trim()));
                                OK = false;
                                continue;
                            }
                            else if (castecka)
                            {
                                soucStorno = false;
                            }
                            else if (zaporecka)
                            {
                                soucStorno = true;
                            }
                        }
                    }

					// The start message is added before the existence and closed-period checks, so
					// a protocol skipped by them still shows this line, followed by the reason.
					hlaseni.Add(string.Format(StringResource.LoadStringCLI("strImportZP") + " '{0}' -  " + StringResource.LoadStringCLI("strImportZP8H3") + ": [{1}]\n", r["znacka"].ToString().Trim(), r["etapa2"].ToString().Trim()));
					{
						// zapZP true means a new protocol record is created. For typImportu 0 it
						// stays true even when a matching protocol exists, so repeating a new
						// import adds another record.
						bool zapZP = (typImportu == 0);
						{
							// An existing protocol matches on k_etapa, the trimmed znacka with
							// single quotes doubled, and the source prenes_DPH as it is before the
							// mapping below.
							string zpSO = string.Format(@"select kod from z_zjist_prot where k_etapa = {0} and rtrim(znacka) = '{1}' and prenes_DPH="+ r["prenes_DPH"], r["k_etapa"], r["znacka"].ToString().Trim().Replace("'", "''"));
							{
								DataSet ds4 = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(zpSO);
								// For any typImportu other than 0, a protocol with no match is
								// created as if new.
								if (!zapZP && ds4.Tables[0].Rows.Count == 0)
								{
									zapZP = true;
								}
                                {
                                    DataSet ds5;
                                    if (zapZP)
                                    {
                                        // A new typ_zp 2 protocol starts from a default row of
                                        // z_zjist_prot_sdruzeni, and any other from a default row
                                        // of z_zjist_prot. Later steps tell create from update by
                                        // whether kod holds an int.
                                        if (Convert.ToInt32(r["typ_zp"]) == 2)
                                        {
                                            ds5 = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("z_zjist_prot_sdruzeni");
                                        }
                                        else
                                        {
                                            ds5 = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("z_zjist_prot");
                                        }
                                        
                                    }
                                    else
                                    {
                                        // An existing protocol is loaded in full by the kod of the
                                        // first match, and its result table is renamed to
                                        // z_zjist_prot.
                                        string k = string.Format("select * from z_zjist_prot where kod = {0}", ds4.Tables[0].Rows[0]["kod"]);
                                        ds5 = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(k);
                                        ds5.Tables[0].TableName = "z_zjist_prot";
                                    }
                                    //zp
                                    System.Data.DataRow r2 = ds5.Tables[0].Rows[0];
									// Protocols other than typ_zp 2 are refused when they carry
									// k_vyr_fak, and for typImportu other than 0 also when they
									// carry k_faktura. Either case skips the protocol with a
									// message but leaves OK true.
									if (Convert.ToInt32(r["typ_zp"]) != 2)
									{
										if (r2["k_vyr_fak"] is int)
										{
											hlaseni.Add(string.Format("\t"+StringResource.LoadStringCLI("strZP1")+" '{0}' "+StringResource.LoadStringCLI("strNelzeAktualizovatUzavreny")+"\n", r2["znacka"].ToString().Trim()));
											continue;
										}
										if (typImportu != 0 && r2["k_faktura"] is int)
										{
											hlaseni.Add("ZP " + r2["znacka"].ToString().Trim() +" nelze aktualizovat, je na něho vystavena faktura\n\n");
											continue;
										}
									}
									
								   

                                    r2["k_dodavatel"] = r["k_dodavatel"];
                                    // Fields that identify a protocol are set only on a new
                                    // record; an existing one keeps its k_etapa and znacka.
                                    if (!(r2["kod"] is int))
                                    {
                                        r2["k_etapa"] = r["k_etapa"];
                                        // For a new protocol on an object whose r_etapy_var
                                        // typ_Sdruzeni is 1, the dodavatel just copied is replaced
                                        // by the first sdruzeni member found earlier.
                                        if (!ImportSeSdruzenimyZP && jeSdruzeni)
                                        {
                                            if (Convert.ToInt32(varianta.ProvedPrikazVracejiciData("select isnull(typ_Sdruzeni,0) from r_etapy_var where kod = " + r2["k_etapa"]).Tables[0].Rows[0][0]) == 1)
                                            {
                                                r2["k_dodavatel"] = k_dodavatelSdruzeni_Importu;
                                            }
                                        }
                                        r2["znacka"] = r["znacka"];

                                    }
									//v pripade prepisu se zmaze cast polozek z ZP
									else if (typImportu == 1)
									{
										// Regenerating an existing protocol first deletes the
										// z_polozky_subd rows of its items and then the items
										// themselves. The subcontract rows go first because they
										// point at the items through k_z_polozka.
										hlaseni.Add( "\t" + StringResource.LoadStringCLI("strOdstranujiSeCerpPolozky")+"\n");
										string strzP = string.Format("delete from z_polozky_subd where k_z_polozka = any(select kod from z_polozky where k_zjist_protokol = {0});delete from z_polozky where k_zjist_protokol = {0}", r2["kod"]);
										AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strzP);
										
									}
									// Without vystaveni, the issue date becomes the first day of
									// the month given by mesic and rok. It is built as a
									// day.month.year string and parsed by Convert.ToDateTime with
									// the current culture.
									if (r["vystaveni"] == DBNull.Value)
									{
									
										r2["vystaveni"] = System.Convert.ToDateTime("01." + r["mesic"] + "." + r["rok"]);
									}
									else
									{
										r2["vystaveni"] = r["vystaveni"];
									}
									r2["k_investor"] = r["k_investor"];//firma
									r2["mesic"] = r["mesic"];
									r2["rok"] = r["rok"];

									r2["k_provadi"] = r["k_provadi"];
									r2["okres"] = r["okres"];//firma
									r2["smlouva"] = r["smlouva"];//firma
									// Retention, valorization and phase fields are copied only for
									// protocols other than typ_zp 2.
									if (Convert.ToInt32(r["typ_zp"]) != 2)
									{
										r2["valorizace_p"] = r["valorizace_p"]; //firma vyplnena
										r2["pozastavka_p"] = r["pozastavka_p"];//firma
										r2["zadrzne_p"] = r["zadrzne_p"];//firma
										
										r2["zadrzne"] = r["zadrzne"];
										r2["pozastavka"] = r["pozastavka"];
										r2["typ_teldarel_faze_ZP"] = r["typ_teldarel_faze_ZP"];//firma
										r2["typ_pozastavka"] = r["typ_pozastavka"];
									}
                                    
									r2["smlouva_objednatel"] = r["smlouva_objednatel"];
									r2["za_zhotovitele"] = r["za_zhotovitele"];
									r2["za_objednatele"] = r["za_objednatele"];
									r2["k_dodatek"] = r["k_dodatek"];
									r2["za_zhot_f"] = r["za_zhot_f"];
									r2["za_obje_f"] = r["za_obje_f"];

									r2["za_zhotov2"] = r["za_zhotov2"];
									r2["za_objedn2"] = r["za_objedn2"];
									r2["za_zhot_f2"] = r["za_zhot_f2"];
									r2["za_obje_f2"] = r["za_obje_f2"];
									r2["kde"] = r["kde"];
									r2["ing_popis_f"] = r["ing_popis_f"];//v etape
									r2["k_ing_st"] = r["k_ing_st"];

									r2["teldarel_schvaleno"] = r["teldarel_schvaleno"];
									r2["ing_stavby"] = r["ing_stavby"];
									r2["ing_funkce"] = r["ing_funkce"];

									r2["misto_stavby"] = r["misto_stavby"];
									r2["datum_schvaleno"] = r["datum_schvaleno"];
									r2["datum_neschvaleno"] = r["datum_neschvaleno"];
									r2["komentar"] = r["komentar"];
									
									// prenes_DPH is mapped from the source value. For a
									// STAVEBNI_FIRMA the company-wide payer setting decides;
									// otherwise the protocol's inv_pl decides. For a payer,
									// prepisDPH 0 copies the value, prepisDPH 1 turns 1 into 2 and
									// copies anything else, and any other prepisDPH leaves the
									// target's own value. For a non-payer, 1 and 2 become 0 and
									// other values are copied. Example: payer, prepisDPH 1, source
									// 1 and contract typ_pozastavka 0 give prenes_DPH 2 and
									// typ_pozastavka 1.
									if (AspeSpravce.TypFirmy == TYP_FIRMY.STAVEBNI_FIRMA)
									{
										if (AspeSpravce.Platce_DPH)
										{
											if (prepisDPH == 0)
											{
												r2["prenes_DPH"] = r["prenes_DPH"];
											}
											else if (prepisDPH == 1)
											{
												// The source value is unboxed to byte, so the source
												// prenes_DPH column must be typed byte and not null.
												if ((byte)r["prenes_DPH"] == 1)
												{
													r2["prenes_DPH"] = 2;
                                                    // When the contract's typ_pozastavka is 0,
                                                    // converting a source value of 1 also sets
                                                    // typ_pozastavka 1, but only if the target table has
                                                    // that column.
                                                    if (pozastavkaTyp == 0)
                                                    {
                                                        if (r2.Table.Columns.Contains("typ_pozastavka"))
                                                            r2["typ_pozastavka"] = 1;
                                                    }
												}
												else
												{
													r2["prenes_DPH"] = r["prenes_DPH"];
												}
											}
										}
										else//neni platce
										{
											if ((byte)r["prenes_DPH"] == 1)
											{
                                                if (pozastavkaTyp == 0)
                                                {
                                                    if (r2.Table.Columns.Contains("typ_pozastavka"))
                                                        r2["typ_pozastavka"] = 1;
                                                }
												r2["prenes_DPH"] = 0;
											}
                                            else if ((byte)r["prenes_DPH"] == 2)
                                            {
                                                r2["prenes_DPH"] = 0;
                                            }

                                            else
                                            {
												r2["prenes_DPH"] = r["prenes_DPH"];
											}
										}
									}
									else
									{
										// For other company types, the protocol's own inv_pl flag
										// takes the place of the payer setting; it is unboxed to
										// bool and so must not be null.
										if ((bool)r["inv_pl"])
										{
											if (prepisDPH == 0)
											{
												r2["prenes_DPH"] = r["prenes_DPH"];
											}
											else if (prepisDPH == 1)
											{
												if ((byte)r["prenes_DPH"] == 1)
												{
													r2["prenes_DPH"] = 2;
                                                    if (pozastavkaTyp == 0)
                                                    {
                                                        if (r2.Table.Columns.Contains("typ_pozastavka"))
                                                            r2["typ_pozastavka"] = 1;
                                                    }
												}
												else
												{
													r2["prenes_DPH"] = r["prenes_DPH"];
												}
											}
										}
										else
										{
											if ((byte)r["prenes_DPH"] == 1)
											{
                                                if (pozastavkaTyp == 0)
                                                {
                                                    if (r2.Table.Columns.Contains("typ_pozastavka"))
                                                        r2["typ_pozastavka"] = 1;
                                                }
												r2["prenes_DPH"] = 0;
											}
                                             else if ((byte)r["prenes_DPH"] == 2)
                                            {
                                                r2["prenes_DPH"] = 0;
                                            }
                                            else
											{
												r2["prenes_DPH"] = r["prenes_DPH"];
											}
										}
									}

                                    // The stored flag is the one derived above, so with
                                    // rozlisovatStorno on it can come from the quantity signs
                                    // instead of the source storno value.
                                    r2["storno"] = soucStorno;


									// A null zapocitatelne is stored as false.
									if (r["zapocitatelne"] == DBNull.Value)
									{
										r2["zapocitatelne"] = false;
									}
									else
									{
										r2["zapocitatelne"] = r["zapocitatelne"];
									}

                                    r2["rok_dan_obdobi"] = r["rok_dan_obdobi"];
                                    r2["mesic_dan_obdobi"] = r["mesic_dan_obdobi"];


									r2["k_varianta"] = ((IRstrom)varianta).KodVety;

									r2["k_faktura"] = r["k_faktura"];

                                    // Only newly created typ_zp 1 protocols are linked, and only
                                    // after a typ_zp 2 protocol has been created earlier in this
                                    // call; updated protocols keep their existing link.
                                    if (ImportSeSdruzenimyZP && Convert.ToInt32(r["typ_zp"]) == 1)
                                    {
                                        if (zapZP && sdruzeni != -1)
                                        {
                                            r2["k_zp_sdruzeni"] = sdruzeni;
                                        }
                                    }

                                    if (r2["k_varianta"] != DBNull.Value && r2["k_varianta"] != null)
                                    {
                                        r2["varOk"] = 1;
                                    }

                                    {
                                        int kZP = 0;//sem se ulozi kod nove zp
                                        // kZP becomes the database kod of the protocol that the
                                        // items are written under. It is the key returned by
                                        // ZalozNovouVetu for a new record, and the loaded kod
                                        // otherwise.
                                        if (!(ds5.Tables[0].Rows[0]["kod"] is int))//je to nova zpv
                                        {
                                            kZP = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds5)[0][0];
                                            if (Convert.ToInt32(r["typ_zp"]) == 2) //pokud je zp investorska budeme potrebovat k z_zjist_prot_sdruzeni
                                            {
                                                // Remembering the new typ_zp 2 kod lets the typ_zp 1
                                                // protocols that follow link to it.
                                                sdruzeni = kZP;
                                            }
                                        }
                                        else // je to update zpv
                                        {
                                            // With typImportu 2 the existing header is not saved,
                                            // so the field changes above stay only in memory;
                                            // items are still merged into the protocol.
                                            if (typImportu != 2)
                                            {
                                                AspeSpravce.AspeTabulky.AktualizujVety(ds5);
                                            }
                                            kZP = (Int32)ds5.Tables[0].Rows[0]["kod"];
                                        }

                                        // Source items are matched by the source protocol kod, so
                                        // items detached earlier with 0 are not returned here.
                                        foreach (System.Data.DataRow r3 in ds.Tables["z_polozky"].Select("k_zjist_protokol=" + r["kod"]))
                                        {
                                            // An item with no k_polozka has no target record and
                                            // is only reported, showing ID_Polozka, the quantity
                                            // and ID_Varianta.
                                            if (r3["k_polozka"] == DBNull.Value)
                                            {
                                                hlaseni.Add(string.Format("\t" + StringResource.LoadStringCLI("strPolozka") + " '{0}.{2}' "+StringResource.LoadStringCLI("strCerpanymMnozstvim")+" {1} "+StringResource.LoadStringCLI("strNeimportujeNeniPouzitanaOBJ")+"\n", r3["ID_Polozka"].ToString().Trim(), r3["mnozstvi"],r3["ID_Varianta"].ToString().TrimEnd()));
                                            }
                                            else if (ds.Tables["z_polozky"].Select("k_zjist_protokol=" + r["kod"] + " and k_polozka = " + r3["k_polozka"]).Length > 1)
                                            {
                                                // When the same k_polozka appears more than once in
                                                // one protocol, none of its copies is imported, and
                                                // each copy is reported.
                                                hlaseni.Add(string.Format("\t" + StringResource.LoadStringCLI("strPolozka") + " '{0}.{2}' " + StringResource.LoadStringCLI("strCerpanymMnozstvim") + " {1} " + StringResource.LoadStringCLI("strDuplicPol") + "\n", r3["ID_Polozka"].ToString().Trim(), r3["mnozstvi"], r3["ID_Varianta"].ToString().TrimEnd()));
                                            }
                                            else //pokud polozka nebyla nalezena vlozit
                                            {
                                                // ds6 first serves to look up an existing item when
                                                // merging; it is then replaced by a fresh default
                                                // z_polozky row.
                                                DataSet ds6 = null;
                                                //pokud se prepisuje, zjisti zda se nemaji v dana zp prepisovat
                                                if (typImportu == 2)
                                                {
                                                    // In merge mode the existing item is looked up by
                                                    // the source row's k_polozky2. With prepsat, its
                                                    // subcontract rows and then the item are deleted so
                                                    // a new one can be written; otherwise the source
                                                    // item is reported and skipped.
                                                    string pol = string.Format("select * from z_polozky where k_zjist_protokol = {0} and k_polozka = {1}", kZP, r3["k_polozky2"]);
                                                    ds6 = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(pol);
                                                    if (ds6.Tables[0].Rows.Count > 0)
                                                    {
                                                        if (prepsat)
                                                        {
                                                            pol = "delete from z_polozky_subd where k_z_polozka = " + ds6.Tables[0].Rows[0]["kod"].ToString();
                                                            AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(pol);
                                                            pol = "delete from z_polozky where kod = " + ds6.Tables[0].Rows[0]["kod"];
                                                            AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(pol);
                                                        }
                                                        else
                                                        {
                                                            hlaseni.Add(string.Format("\t" + StringResource.LoadStringCLI("strPolozka") + " '{0}.{2}' " + StringResource.LoadStringCLI("strCerpanymMnozstvim") + " {1} " + StringResource.LoadStringCLI("strNalezenaNeiportujeSe") + "\n", r3["ID_Polozka"].ToString().Trim(), r3["mnozstvi"].ToString().Trim(), r3["ID_Varianta"].ToString().TrimEnd()));
                                                            continue;
                                                        }
                                                    }
                                                }

                                                // A new item is built from a default row, and
                                                // k_typ_pkv and k_dodavatel are cleared explicitly
                                                // so that no default values carry over into them.
                                                ds6 = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("z_polozky");
                                                ds6.Tables[0].Rows[0]["k_zjist_protokol"] = kZP;
                                                ds6.Tables[0].Rows[0]["k_polozka"] = r3["k_polozka"];
                                                ds6.Tables[0].Rows[0]["k_typ_pkv"] = DBNull.Value;
                                                ds6.Tables[0].Rows[0]["k_dodavatel"] = DBNull.Value;
                                                ds6.Tables[0].Rows[0]["mnozstvi"] = r3["mnozstvi"];
                                                ds6.Tables[0].Rows[0]["provedeno"] = r3["provedeno"];
                                                ds6.Tables[0].Rows[0]["typ_sazby"] = r3["typ_sazby"];
                                                ds6.Tables[0].Rows[0]["vymera"] = r3["vymera"];

                                                int kOT;//zalozeni kod z_polozky pro patricne cerpani etapy

                                                // kOT is the kod of the written item and is used as
                                                // the parent of its subcontract rows. The update
                                                // branch applies only if the default row already
                                                // carries an int kod.
                                                if (ds6.Tables[0].Rows[0]["kod"] is int)
                                                {
                                                    AspeSpravce.AspeTabulky.AktualizujVety(ds6);
                                                    kOT = (Int32)ds6.Tables[0].Rows[0]["kod"];
                                                }
                                                else
                                                {
                                                    kOT = AspeSpravce.AspeTabulky.ZalozNovouVetu(ds6)[0][0];
                                                }

                                                // In a sdruzeni contract imported without sdruzene
                                                // protocols, the dodavatel's total quantity of this
                                                // item across all its protocols, including the one
                                                // just written, is compared with the member's share
                                                // in r_polozky_procento_sdruzeni.
                                                if (!ImportSeSdruzenimyZP && jeSdruzeni)
                                                {
                                                
                                                    DataSet dsLl = varianta.ProvedPrikazVracejiciData("SELECT SUM(zp.mnozstvi) AS mnozstvi FROM z_polozky zp INNER JOIN z_zjist_prot zzp ON zzp.kod = zp.k_zjist_protokol WHERE zzp.k_dodavatel = (SELECT k_dodavatel FROM z_zjist_prot WHERE kod = " + kZP + ") AND zp.k_polozka = " + (Int32)r3["k_polozka"]);

                                                    DataSet dsPolPocProcent = varianta.ProvedPrikazVracejiciData("SELECT rpps.mnozstvi FROM r_polozky_procento_sdruzeni rpps INNER JOIN r_zakazky_clenove_sdruzeni rzcs ON rpps.k_clen = rzcs.kod WHERE rpps.k_polozka = " + (Int32)r3["k_polozka"] + " AND rzcs.k_partner = (SELECT k_dodavatel FROM z_zjist_prot WHERE kod = " + kZP + ")");

                                                    // The comparison runs only when both queries return
                                                    // a row; otherwise the item is reported as stored
                                                    // without the overdraw check.
                                                    if (dsLl != null && dsLl.Tables.Count > 0 && dsLl.Tables[0].Rows.Count > 0 && dsPolPocProcent != null && dsPolPocProcent.Tables.Count > 0 && dsPolPocProcent.Tables[0].Rows.Count > 0)
                                                    {
                                                        decimal mnozstviCerpPolPlny = 0.0m;
                                                        decimal mnozstviCerpPolMax = 0.0m;

                                                        // TryParse leaves 0 when the text is empty, so a
                                                        // null SUM or share counts as 0. Example: a total of
                                                        // 120 against a share of 100 is an overdraw; 100
                                                        // against 100 is not.
                                                        decimal.TryParse(dsLl.Tables[0].Rows[0]["mnozstvi"].ToString(), out mnozstviCerpPolPlny);
                                                        decimal.TryParse(dsPolPocProcent.Tables[0].Rows[0]["mnozstvi"].ToString(), out mnozstviCerpPolMax);

                                                        // An overdraw does not stop the import: the item
                                                        // stays stored, the message warns, and
                                                        // jeCerpaniSdruzeni adds a final warning to the
                                                        // result.
                                                        if (mnozstviCerpPolPlny > mnozstviCerpPolMax)
                                                        {
                                                            jeCerpaniSdruzeni = true;
                                                            // For an item flagged docerpani from an AspeEsticon
                                                            // source, the message carries the rounding note and
                                                            // the protocol's closing message reports rounding
                                                            // differences. docerpani must hold a value, since
                                                            // Convert.ToBoolean rejects DBNull.
                                                            if (Convert.ToBoolean(r3["docerpani"]) && ZdrojAspeEstiCon)
                                                            {
                                                                hlaseni.Add(string.Format("\t" + StringResource.LoadStringCLI("strUlozenaPolozka") + " '{0}.{2}' " + StringResource.LoadStringCLI("strCerpanymMnozstvim") + " {1}" + StringResource.LoadStringCLI("strPrecerpClenskeMnozstvi"), r3["ID_Polozka"].ToString().Trim(), r3["mnozstvi"], r3["Id_Varianta"].ToString().TrimEnd()) + " - cena čerpání se může lišit v důsledku zaokrouhlovacích rozdílů\n");
                                                                zaokrouhleniRozdily = true;
                                                            }
                                                            else
                                                            {
                                                                hlaseni.Add(string.Format("\t" + StringResource.LoadStringCLI("strUlozenaPolozka") + " '{0}.{2}' " + StringResource.LoadStringCLI("strCerpanymMnozstvim") + " {1}" + StringResource.LoadStringCLI("strPrecerpClenskeMnozstvi"), r3["ID_Polozka"].ToString().Trim(), r3["mnozstvi"], r3["Id_Varianta"].ToString().TrimEnd()));
                                                            }
                                                        }
                                                        else if (Convert.ToBoolean(r3["docerpani"]) && ZdrojAspeEstiCon)
                                                        {
                                                            hlaseni.Add(string.Format("\t" + StringResource.LoadStringCLI("strUlozenaPolozka") + " '{0}.{2}' " + StringResource.LoadStringCLI("strCerpanymMnozstvim") + " {1}", r3["ID_Polozka"].ToString().Trim(), r3["mnozstvi"], r3["Id_Varianta"].ToString().TrimEnd()) + " - cena čerpání se může lišit v důsledku zaokrouhlovacích rozdílů\n");
                                                            zaokrouhleniRozdily = true;
                                                        }
                                                        else
                                                        {
                                                            hlaseni.Add(string.Format("\t" + StringResource.LoadStringCLI("strUlozenaPolozka") + " '{0}.{2}' " + StringResource.LoadStringCLI("strCerpanymMnozstvim") + " {1}\n", r3["ID_Polozka"].ToString().Trim(), r3["mnozstvi"], r3["Id_Varianta"].ToString().TrimEnd()));
                                                        }

                                                    }
                                                    else if (Convert.ToBoolean(r3["docerpani"]) && ZdrojAspeEstiCon)
                                                    {
                                                        hlaseni.Add(string.Format("\t" + StringResource.LoadStringCLI("strUlozenaPolozka") + " '{0}.{2}' " + StringResource.LoadStringCLI("strCerpanymMnozstvim") + " {1}", r3["ID_Polozka"].ToString().Trim(), r3["mnozstvi"], r3["Id_Varianta"].ToString().TrimEnd()) + " - cena čerpání se může lišit v důsledku zaokrouhlovacích rozdílů\n");
                                                        zaokrouhleniRozdily = true;
                                                    }
                                                    else
                                                    {
                                                        hlaseni.Add(string.Format("\t" + StringResource.LoadStringCLI("strUlozenaPolozka") + " '{0}.{2}' " + StringResource.LoadStringCLI("strCerpanymMnozstvim") + " {1}\n", r3["ID_Polozka"].ToString().Trim(), r3["mnozstvi"], r3["Id_Varianta"].ToString().TrimEnd()));
                                                    }

                                                }
                                                else if (Convert.ToBoolean(r3["docerpani"]) && ZdrojAspeEstiCon)
                                                {
                                                    hlaseni.Add(string.Format("\t" + StringResource.LoadStringCLI("strUlozenaPolozka") + " '{0}.{2}' " + StringResource.LoadStringCLI("strCerpanymMnozstvim") + " {1}", r3["ID_Polozka"].ToString().Trim(), r3["mnozstvi"], r3["Id_Varianta"].ToString().TrimEnd()) + " - cena čerpání se může lišit v důsledku zaokrouhlovacích rozdílů\n");
                                                    zaokrouhleniRozdily = true;
                                                }
                                                else
                                                {
                                                    hlaseni.Add(string.Format("\t" + StringResource.LoadStringCLI("strUlozenaPolozka") + " '{0}.{2}' " + StringResource.LoadStringCLI("strCerpanymMnozstvim") + " {1}\n", r3["ID_Polozka"].ToString().Trim(), r3["mnozstvi"], r3["Id_Varianta"].ToString().TrimEnd()));
                                                }

                                                // Subcontract rows are imported only on request.
                                                // Partners and allowed pkv types are read once per
                                                // item and looked up by trimmed znacka.
                                                if (Import_subdodavek)
                                                {
                                                    varianta.ProvedPrikazVracejiciData("select * from c_kv_typy");
                                                    System.Data.DataSet ds7 = varianta.ProvedPrikazVracejiciData("select * from c_partneri");
                                                    // Source subcontract rows belong to the source item
                                                    // through k_z_polozka equal to the item's kod, not
                                                    // to its k_polozka.
                                                    System.Data.DataRow[] r4 = ds.Tables["z_polozky_subd"].Select("k_z_polozka = " + r3["kod"]);
                                                    // Allowed pkv types are those of the kv assigned to
                                                    // this variant in r_zakazky_var, restricted to
                                                    // typ_pkv 3 or 4 and typ_vypoctu 0.
                                                    System.Data.DataSet ds8 = varianta.ProvedPrikazVracejiciData("select a.znacka as znacka,a.kod as kod from c_kv_typy a right join c_kv_pkv b on b.k_typ_pkv = a.kod where b.k_kv in (select k_kv from r_zakazky_var where kod = " + ((IRstrom)varianta).KodVety + ") and (a.typ_pkv = 3 or a.typ_pkv = 4) and (b.typ_vypoctu = 0)");

                                                    hlaseni.Add(StringResource.LoadStringCLI("strImportSubdodavek")+" \n");

                                                    foreach (System.Data.DataRow r5 in r4)
                                                    {
                                                        //najdu dodavatele

                                                        if (r5["ID_dodavatel"] != DBNull.Value && (string)r5["ID_dodavatel"] != string.Empty)
                                                        {
                                                            // A partner that is not found leaves the row's
                                                            // k_dodavatel as it was, and the new row takes it
                                                            // only when it is non-null; the pkv type is resolved
                                                            // the same way.
                                                            System.Data.DataRow[] dodavatele = ds7.Tables[0].Select("znacka = '" + r5["ID_dodavatel"].ToString().Trim() + "'");
                                                            if (dodavatele.Length != 0)
                                                            {
                                                                r5["k_dodavatel"] = dodavatele[0]["kod"];
                                                            }
                                                        }
                                                        //najdu kv_typ_pkv
                                                        if (r5["ID_pkv"] != DBNull.Value && r5["ID_pkv"].ToString() != string.Empty)
                                                        {
                                                            System.Data.DataRow[] kvtypypkv = ds8.Tables[0].Select("znacka = '" + r5["ID_pkv"].ToString().Trim() + "'");
                                                            if (kvtypypkv.Length != 0)
                                                            {
                                                                r5["k_typ_pkv"] = kvtypypkv[0]["kod"];
                                                            }
                                                        }

                                                        //import ceprane subdodavky
                                                        if (r5["ID_pkv"] != DBNull.Value && r5["ID_pkv"].ToString() != string.Empty && ds8.Tables[0].Select("znacka='" + r5["ID_pkv"] + "'").Length == 0)
                                                        {
                                                            // A pkv znacka that is given but not among the
                                                            // allowed types skips that subcontract row with a
                                                            // message. An empty ID_pkv passes, and the row is
                                                            // stored without a pkv type.
                                                            hlaseni.Add(string.Format("\t" + StringResource.LoadStringCLI("strCerpani") + " '{0}' " + StringResource.LoadStringCLI("strPolozky") + " '{2}' " + StringResource.LoadStringCLI("strCerpanymMnozstvim") + " {1} " + StringResource.LoadStringCLI("strNeimportujeNesouhlasPKV") + "\n", r5["ID_pkv"].ToString().Trim(), r5["mnozstvi"], r3["ID_Polozka"].ToString().Trim() + "." + r3["ID_Varianta"].ToString().TrimEnd()));
                                                            continue;
                                                        }

                                                        System.Data.DataSet subdnew = new System.Data.DataSet();
                                                        subdnew = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("z_polozky_subd");
                                                        // The new subcontract row hangs under kOT, the
                                                        // database item just written, not under the source
                                                        // item.
                                                        subdnew.Tables[0].Rows[0]["k_z_polozka"] = kOT;
                                                        subdnew.Tables[0].Rows[0]["jc"] = r5["jc"];

                                                        if (r5["k_typ_pkv"] != DBNull.Value)
                                                        {
                                                            subdnew.Tables[0].Rows[0]["k_typ_pkv"] = r5["k_typ_pkv"];
                                                        }
                                                        if (r5["k_dodavatel"] != DBNull.Value)
                                                        {
                                                            subdnew.Tables[0].Rows[0]["k_dodavatel"] = r5["k_dodavatel"];
                                                        }
                                                        subdnew.Tables[0].Rows[0]["mnozstvi"] = r5["mnozstvi"];
                                                        subdnew.Tables[0].Rows[0]["provedeno"] = r5["provedeno"];


                                                        if (subdnew.Tables[0].Rows[0]["kod"] is int)
                                                        {
                                                            AspeSpravce.AspeTabulky.AktualizujVety(subdnew);
                                                        }
                                                        else
                                                        {
                                                            AspeSpravce.AspeTabulky.ZalozNovouVetu(subdnew);
                                                        }
                                                        hlaseni.Add(string.Format("\t" + StringResource.LoadStringCLI("strCerpani") + " '{0}' " + StringResource.LoadStringCLI("strPolozky") + " '{2}' " + StringResource.LoadStringCLI("strCerpanymMnozstvim") + " {1}  " + StringResource.LoadStringCLI("strNaimportovano") + "\n", r5["ID_pkv"].ToString().Trim(), r5["mnozstvi"], r3["ID_Polozka"].ToString().Trim() + "." + r3["ID_Varianta"].ToString().TrimEnd()));
                                                    }
                                                }

                                                hlaseni.Add(StringResource.LoadStringCLI("strImportSubdDokoncen") + " \n");
                                            }
                                        }
										// usp_AktualizujPozastavkuZadrzneV_ZP runs after all items
										// of the protocol are written, with kZP as its first
										// parameter; typ_zp 2 protocols skip it.
										if (!invest_platce)
										{
											System.Data.SqlClient.SqlParameter[] para = AspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_AktualizujPozastavkuZadrzneV_ZP");
											para[0].Value = kZP;
											AspeSpravce.AspeTabulky.ProvedProceduru("dbo.usp_AktualizujPozastavkuZadrzneV_ZP", para);
										}
                                        // An AspeEsticon source gets a closing line telling
                                        // whether any item of this protocol received the rounding
                                        // note.
                                        if (ZdrojAspeEstiCon)
                                        {
                                            hlaseni.Add(StringResource.LoadStringCLI("strImportZPDokoncen") + " ---------------------------------------------\n");
                                            if (zaokrouhleniRozdily)
                                            {
                                                hlaseni.Add("Byly nalezeny zaokrouhlovací rozdíly na položkách (cena čerpání v AspeEsticon).\nZaokrouhlená cena čerpání byla označena v řádku s položkou a čerpaným množstvím.\n\n");
                                            }
                                            else
                                            {
                                                hlaseni.Add("Zaokrouhlovací rozdíly (cena čerpání v AspeEsticon) na položkách nebyly nalezeny.\n\n");
                                            }
                                        }
                                        else
                                        {
                                            hlaseni.Add(StringResource.LoadStringCLI("strImportZPDokoncen") + " ---------------------------------------------\n\n");
                                        }
                                        
									}
								}
							}
						}
					}
				}
			}
		}



        // import zp valorizacnich


        foreach (System.Data.DataRow r in ds.Tables["z_valor_zjist_prot"].Rows)
        {
            // Valorization protocols are imported after all other protocols, one selected row at a
            // time. vyber must hold a value, as Convert.ToBoolean rejects DBNull.
            if (Convert.ToBoolean(r["vyber"]))
            {


                hlaseni.Add(string.Format(StringResource.LoadStringCLI("strImportVZP"), r["znacka"].ToString().Trim()));

                // Create-or-update follows the same rule as above, but the match is by this
                // variant, the trimmed znacka, typ_zp 1 and the source prenes_DPH.
                bool zapZP = (typImportu == 0);

				// The variant code is written back into the source row first, because both the
				// lookup query and the header read it from there.
				r["k_varianta"] = ((IRstrom)varianta).KodVety;
                string zpSO = string.Format(@"select kod from z_zjist_prot where k_varianta = {0} and rtrim(znacka) = '{1}' and typ_zp=1 and prenes_DPH =" + r["prenes_DPH"], r["k_varianta"], r["znacka"].ToString().Trim().Replace("'", "''"));

                DataSet ds4 = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(zpSO);
                if (!zapZP && ds4.Tables[0].Rows.Count == 0)
                {
                    zapZP = true;
                }
                System.Data.DataSet ds5;
                if (zapZP)
                {
                    ds5 = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("z_zjist_prot");
                }
                else
                {
                    string k = string.Format("select * from z_zjist_prot where kod = {0}", ds4.Tables[0].Rows[0]["kod"]);
                    ds5 = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(k);
                    ds5.Tables[0].TableName = "z_zjist_prot";
                }

                System.Data.DataRow r2 = ds5.Tables[0].Rows[0];

                // A protocol in a closed period (k_vyr_fak set) is only reported: nothing of it is
                // saved, and OK stays true.
                if (r2["k_vyr_fak"] is int)
                {
                    hlaseni.Add(string.Format(StringResource.LoadStringCLI("strZPVUzavenemObdobi"), r2["znacka"].ToString().Trim()));
                }
                else
                {
                    // Only a new record takes the znacka; for typImportu 1, an existing record
                    // first loses its z_obj_valor rows.
                    if (!(r2["kod"] is int))
                    {
                        r2["znacka"] = r["znacka"];
                    }
                    //v pripade prepisu se zmaze cast polozek z ZP
                    else if (typImportu == 1)
                    {
                        hlaseni.Add(StringResource.LoadStringCLI("strOdstPolVZP"));
                        string strzP = string.Format("delete from z_obj_valor where k_zjist_protokol = {0}", r2["kod"]);
                        AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(strzP);
                    }


                    //import zp
                    if (r["vystaveni"] == DBNull.Value)
                    {
                        // As in the main loop, a missing vystaveni becomes the first day of the
                        // month given by mesic and rok.
                        r2["vystaveni"] = System.Convert.ToDateTime("01." + r["mesic"] + "." + r["rok"]);
                    }
                    else
                    {
                        r2["vystaveni"] = r["vystaveni"];
                    }

                    r2["nerozl_inv"] = r["nerozl_inv"];
                    r2["datum_valor_vyprac"] = r["datum_valor_vyprac"];
                    // Valorization protocols are stored as typ_zp 1 whatever the source says.
                    // Unlike the main loop, all header fields are copied, and the header is saved
                    // in every import mode.
                    r2["typ_zp"] = 1;
                    r2["typ_teldarel_faze_ZP"] = r["typ_teldarel_faze_ZP"];
                    r2["k_investor"] = r["k_investor"];//firma
                    r2["k_varianta"] = r["k_varianta"];
                    if (r2["k_varianta"] != DBNull.Value && r2["k_varianta"] != null)
                    {
                        r2["varOk"] = 1;
                    }
                    r2["mesic"] = r["mesic"];
                    r2["rok"] = r["rok"];
                    r2["k_dodavatel"] = r["k_dodavatel"];

                    r2["k_provadi"] = r["k_provadi"];
                    r2["okres"] = r["okres"];//firma
                    r2["smlouva"] = r["smlouva"];//firma

                    r2["valorizace_p"] = r["valorizace_p"]; //firma vyplnena
                    r2["pozastavka_p"] = r["pozastavka_p"];//firma
                    r2["zadrzne_p"] = r["zadrzne_p"];//firma

                    r2["smlouva_objednatel"] = r["smlouva_objednatel"];
                    r2["za_zhotovitele"] = r["za_zhotovitele"];
                    r2["za_objednatele"] = r["za_objednatele"];
                    r2["za_zhot_f"] = r["za_zhot_f"];

                    r2["za_obje_f"] = r["za_obje_f"];

                    r2["za_zhotov2"] = r["za_zhotov2"];
                    r2["za_objedn2"] = r["za_objedn2"];
                    r2["za_zhot_f2"] = r["za_zhot_f2"];
                    r2["za_obje_f2"] = r["za_obje_f2"];

                    r2["kde"] = r["kde"];
                    r2["ing_popis_f"] = r["ing_popis_f"];//v etape
                    r2["k_ing_st"] = r["k_ing_st"];

                    r2["zadrzne"] = r["zadrzne"];
                    r2["pozastavka"] = r["pozastavka"];

                    r2["ing_stavby"] = r["ing_stavby"];
                    r2["ing_funkce"] = r["ing_funkce"];

                    r2["misto_stavby"] = r["misto_stavby"];

                    r2["typ_pozastavka"] = r["typ_pozastavka"];
                    r2["teldarel_schvaleno"] = r["teldarel_schvaleno"];
                    r2["datum_schvaleno"] = r["datum_schvaleno"];
                    r2["datum_neschvaleno"] = r["datum_neschvaleno"];
                    r2["komentar"] = r["komentar"];
                    // prenes_DPH follows the same mapping as for the main protocols, except that
                    // typ_pozastavka is set without checking that the column exists.
                    if (AspeSpravce.TypFirmy == TYP_FIRMY.STAVEBNI_FIRMA)
                    {
                        if (AspeSpravce.Platce_DPH)
                        {
                            if (prepisDPH == 0)
                            {
                                r2["prenes_DPH"] = r["prenes_DPH"];
                            }
                            else if (prepisDPH == 1)
                            {
                                if ((byte)r["prenes_DPH"] == 1)
                                {
                                    r2["prenes_DPH"] = 2;
                                    if (pozastavkaTyp == 0)
                                    {
                                        r2["typ_pozastavka"] = 1;
                                    }
                                }
                                else
                                {
                                    r2["prenes_DPH"] = r["prenes_DPH"];
                                }
                            }
                        }
                        else//neni platce
                        {
                            if ((byte)r["prenes_DPH"] == 1)
                            {
                                if (pozastavkaTyp == 0)
                                {
                                    r2["typ_pozastavka"] = 1;
                                }
                                r2["prenes_DPH"] = 0;
                            }
                            else if ((byte)r["prenes_DPH"] == 2)
                            {
                                r2["prenes_DPH"] = 0;
                            }
                            else
                            {
                                r2["prenes_DPH"] = r["prenes_DPH"];
                            }
                        }
                    }
                    else
                    {
                        if ((bool)r["inv_pl"])
                        {
                            if (prepisDPH == 0)
                            {
                                r2["prenes_DPH"] = r["prenes_DPH"];
                            }
                            else if (prepisDPH == 1)
                            {
                                if ((byte)r["prenes_DPH"] == 1)
                                {
                                    r2["prenes_DPH"] = 2;
                                    if (pozastavkaTyp == 0)
                                    {
                                        r2["typ_pozastavka"] = 1;
                                    }
                                }
                                else
                                {
                                    r2["prenes_DPH"] = r["prenes_DPH"];
                                }
                            }
                        }
                        else
                        {
                            if ((byte)r["prenes_DPH"] == 1)
                            {
                                if (pozastavkaTyp == 0)
                                {
                                    r2["typ_pozastavka"] = 1;
                                }
                                r2["prenes_DPH"] = 0;
                            }
                            else if ((byte)r["prenes_DPH"] == 2)
                            {
                                r2["prenes_DPH"] = 0;
                            }
                            else
                            {
                                r2["prenes_DPH"] = r["prenes_DPH"];
                            }
                        }
                    }

                    if (r["zapocitatelne"] == DBNull.Value)
                    {
                        r2["zapocitatelne"] = false;
                    }
                    else
                    {
                        r2["zapocitatelne"] = r["zapocitatelne"];

                    }
                    r2["rok_dan_obdobi"] = r["rok_dan_obdobi"];
                    r2["mesic_dan_obdobi"] = r["mesic_dan_obdobi"];



                    r2["valor_vystaveni_od"] = r["valor_vystaveni_od"];
                    r2["valor_mesic_od"] = r["valor_mesic_od"];
                    r2["valor_rok_od"] = r["valor_rok_od"];

                    r2["valor_k_vyr_fak_od"] = r["valor_k_vyr_fak_od"];

                    r2["k_faktura"] = r["k_faktura"];

                    // kod becomes the database kod of the protocol, taken from ZalozNovouVetu for
                    // a new record or from the loaded row.
                    int kod = 0;
                    if (!(ds5.Tables[0].Rows[0]["kod"] is int))
                    {
                        kod = (AspeSpravce.AspeTabulky.ZalozNovouVetu(ds5))[0][0];
                    }
                    else
                    {
                        AspeSpravce.AspeTabulky.AktualizujVety(ds5);
                        kod = (Int32)ds5.Tables[0].Rows[0]["kod"];
                    }
                    // Object rows belong to the source protocol through k_zjist_prot, and each one
                    // gives a z_obj_valor row carrying the object's procento.
                    foreach (System.Data.DataRow r3 in ds.Tables["z_objekty_valor"].Select("k_zjist_prot=" + r["kod"]))
                    {
                        DataSet dsV = null;

                        if (typImportu == 2)
                        {
                            // In merge mode only an existing row with a nonzero procento counts as
                            // a clash. With prepsat it is deleted; otherwise the source row is
                            // reported and skipped.
                            string pol = string.Format("select * from z_obj_valor where k_zjist_protokol = {0} and k_objekt = {1} and procento is not null and procento <> 0", kod, r3["k_etapa"]);
                            dsV = AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(pol);
                            if (dsV.Tables[0].Rows.Count > 0)
                            {
                                if (prepsat)
                                {
                                    pol = "delete from z_obj_valor where kod = " + dsV.Tables[0].Rows[0]["kod"];
                                    AspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(pol);
                                }
                                else
                                {
                                    hlaseni.Add(string.Format(StringResource.LoadStringCLI("STRpOLvALORzp"), r3["IDValorZP"].ToString().Trim(), r3["etapazn2"].ToString().Trim()));
                                    continue;
                                }
                            }
                        }
                        dsV = AspeSpravce.AspeTabulky.VytvorDefaultniVetu("z_obj_valor");
                        dsV.Tables[0].Rows[0]["k_zjist_protokol"] = kod;
                        dsV.Tables[0].Rows[0]["k_objekt"] = r3["k_etapa"];
                        dsV.Tables[0].Rows[0]["procento"] = r3["procento"];

                        {
                            if (dsV.Tables[0].Rows[0]["kod"] is int)
                            {
                                AspeSpravce.AspeTabulky.AktualizujVety(dsV);
                            }
                            else
                            {
                                AspeSpravce.AspeTabulky.ZalozNovouVetu(dsV);
                            }
                            hlaseni.Add(string.Format(StringResource.LoadStringCLI("strPolValorZPUlozena"), r3["IDValorZP"].ToString().Trim(), r3["etapazn2"]));
                        }
                    }
					// The same stored procedure runs for every saved valorization protocol,
					// without the typ_zp 2 exception of the main loop.
					System.Data.SqlClient.SqlParameter[] para = AspeSpravce.AspeTabulky.VratStoredParams("dbo.usp_AktualizujPozastavkuZadrzneV_ZP");
					para[0].Value = kod;
					AspeSpravce.AspeTabulky.ProvedProceduru("dbo.usp_AktualizujPozastavkuZadrzneV_ZP", para);

                    hlaseni.Add(StringResource.LoadStringCLI("strImportVZPDokoncen"));
                }
            }
        }

		// jeCerpaniSdruzeni is set by any overdrawn member share during the main loop, and adds
		// one closing warning after all other messages.
		if (jeCerpaniSdruzeni)
			hlaseni.Add(StringResource.LoadStringCLI("strImportDokoncenSVarovanim"));
	    return hlaseni;
    }
}
}
