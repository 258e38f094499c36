/*
 * Prepares the JRBU inventory reports for the Typova_uroven_15 node above the selection. The
 * settings control is built from that node's JRBU category list. The Report getter picks one of
 * three Crystal layouts by Typ_sestavy and tridKategorie, and CisloSestavy derives a dotted number
 * from the type and two print flags. VytvorDataSet sends three parameters for types 1 to 3 and
 * seven for types 4 to 6 to the server print routine. Types 4 to 6 return any result with the
 * settings attached, while other types need rows and may get ZBV marks joined per object.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;

using AspeServer.Interface;

using AspeClient.CR_cz;
using AspeClient.zalozkaParametry.Modul_03_Stavba;
using AspeClient.Tools;
using AspeClient.CR_cz.Modul_03_Stavba;



namespace AspeClient
{
    class UnitCategoryReport : ReportBase
    {
        string _cisloSestavy = "";

        public UnitCategoryReport(string cislo, IPrvek vstPrvek)
            : base()
        {
            Jmeno = TISK_TYP_SESTAVY.SOUPIS_JRBU;
            prvekVlastnost = vstPrvek;

            CisloSestavy = cislo;
        }

        public override Control ZalozkaNastaveniSestavy
        {
            get
            {
                if (_zalozka == null)
                {
                    // Climbs to the Typova_uroven_15 node, which must implement IVarianta for the
                    // category-list call.
                    IPrvek p = this.prvekVlastnost;

                    while (p.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Typova_uroven_15)
                    {
                        p = p.Parent;
                    }
                    DataSet ds = ((IVarianta)p).VratSeznamJRBUKategorie();
                    _zalozka = new ucJRBUKategorie(ds, this.prvekVlastnost);
                }

                return _zalozka;
            }
        }

        public override ReportClass Report
        {
            get
            {
                if (_report == null)
                {
                    int typSestavy = (int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                    // tridKategorie is read for every type, so the column must exist even though
                    // only type 3 uses it.
                    bool trizeni = (bool)this.TabulkaNastaveni.Rows[0]["tridKategorie"];
                    switch (typSestavy)
                    {
                        case 1:
                            _report = new CR_Soupis_JRBU();
                            JmenoDataSetu = "SoupisJRBU";
                            break;
                        case 2:
                            _report = new CR_Soupis_JRBU_Objekty();
                            JmenoDataSetu = "SoupisJRBUObjekty";
                            break;
                        case 3:
                            if (trizeni)
                            {
                                _report = new CR_Soupis_JRBU_Polozky_trideniKateg();
                            }
                            else
                            {
                                _report = new CR_Soupis_JRBU_Polozky();
                            }
                            JmenoDataSetu = "SoupisJRBUPolozky";
                            break;                        
                        // Types 4 to 6 and any other type get the empty report and leave
                        // JmenoDataSetu unchanged.
                        default:
                            _report = new CR_Prazdny();
                            break;
                    }
                }

                return _report;
            }
        }

        public override string CisloSestavy
        {
            get
            {
                // Type 3 appends the type, so "3.14" becomes "3.14.3".
                if (Convert.ToInt32(this.TabulkaNastaveni.Rows[0]["Typ_sestavy"]) == 3)
                {
                    return _cisloSestavy + "." + this.TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString();
                }
                if (Convert.ToInt32(this.TabulkaNastaveni.Rows[0]["Typ_sestavy"]) == 2)
                {                    
                    if (Convert.ToBoolean(this.TabulkaNastaveni.Rows[0]["TiskViceMenePrace"]) == false)
                    {
                        if (Convert.ToBoolean(this.TabulkaNastaveni.Rows[0]["TiskZBV"]) == false)
                        {
                            _cisloSestavy = "3.14.2.1";
                        }
                        else
                        {
                            _cisloSestavy = "3.14.2.2";
                        }
                    }
                    else
                    {
                        if (Convert.ToBoolean(this.TabulkaNastaveni.Rows[0]["TiskZBV"]) == false)
                        {
                            _cisloSestavy = "3.14.2.3";
                        }
                        else
                        {
                            _cisloSestavy = "3.14.2.4";
                        }
                    }
                    return _cisloSestavy;
                }  
                return _cisloSestavy + "." + this.TabulkaNastaveni.Rows[0]["Typ_sestavy"].ToString() + "." + (Convert.ToBoolean(this.TabulkaNastaveni.Rows[0]["TiskViceMenePrace"]) ? "2" : "1");
            }
            set
            {
                _cisloSestavy = value;
            }
        }

        public override DataSet VytvorDataSet()
        {
            DataSet ads = null;
                if (this.TabulkaNastaveni != null)
                {
                    #region parametry od stomu
                    int typSestavy = 1;
                    typSestavy = (int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                    // Three slots suffice for types 1 to 3; types 4 to 6 need seven.
                    object[] parametry = new object[3];
                    if (typSestavy == 4 || typSestavy == 5 || typSestavy == 6)
                    {
                        parametry = new object[7];
                    }
                    // Moves the prvekVlastnost field itself up to the Typova_uroven_15 node, and
                    // the change persists.
                    while (prvekVlastnost.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Typova_uroven_15)
                    {
                        prvekVlastnost = prvekVlastnost.Parent;
                    }
                    parametry[0] = prvekVlastnost;
                    parametry[1] = this.TabulkaNastaveni.Rows[0]["seznamJRBU"];

                    if (this.TabulkaNastaveni.Rows[0]["Typ_sestavy"] != System.DBNull.Value)
                    {
                        parametry[2] = (int)this.TabulkaNastaveni.Rows[0]["Typ_sestavy"];
                    }
                    else
                    {
                        parametry[2] = 1;
                    }

                    if (typSestavy == 4 || typSestavy == 5 || typSestavy == 6)
                    {
                        ArrayList a = new ArrayList();
                        // The settings cell Objekty holds a DataTable whose k_strom values become
                        // an ArrayList in slot 3. Type 6 leaves slot 4 (Kategorie) null.
                        foreach (DataRow dr in ((DataTable)this.TabulkaNastaveni.Rows[0]["Objekty"]).Rows)
                        {
                            a.Add(dr["k_strom"]);
                        }
                        parametry[3] = a;
                        if (typSestavy != 6)
                        {
                            parametry[4] = (ArrayList)this.TabulkaNastaveni.Rows[0]["Kategorie"];
                        }
                        parametry[5] = this.TabulkaNastaveni.Rows[0]["TiskRozpadu"];
                        parametry[6] = typSestavy;
                    }
                    #endregion
                    ads = SdileneObjekty.ModulASPESpravce.Tisk(TISK_TYP_SESTAVY.SOUPIS_JRBU, parametry);

                    // Types outside 4 to 6 need rows in tables 0 and 2 of the result; otherwise
                    // null is returned.
                    if (typSestavy != 4 && typSestavy != 5 && typSestavy != 6
                        && TabulkaNastaveni != null
                        && ads != null)
                    {
                        if (ads.Tables[0].Rows.Count > 0)
                        {
                            if (ads.Tables[2].Rows.Count > 0)
                            {
                                // zn_ZBV is added to every such result but filled only for type 2
                                // with TiskZBV set.
                                ads.Tables["ObjektyJRBU"].Columns.Add("zn_ZBV", typeof(string));
                                if (Convert.ToInt32(this.TabulkaNastaveni.Rows[0]["Typ_sestavy"]) == 2 && Convert.ToBoolean(this.TabulkaNastaveni.Rows[0]["TiskZBV"]))
                                {
                                    foreach (DataRow o in ads.Tables["ObjektyJRBU"].Rows)
                                    {
                                        // For each object row, the DodatkyJRBU rows with the same
                                        // kod and k_jrbu, sorted by dod_znacka then dod_nazev, are
                                        // joined as trimmed marks; "A" then "B" gives "A, B".
                                        DataView dv = new DataView(ads.Tables["DodatkyJRBU"], "kod=" + o["kod"].ToString() + " and k_jrbu=" + o["k_jrbu"].ToString(), "dod_znacka,dod_nazev ASC", DataViewRowState.CurrentRows);
                                        foreach (DataRowView d in dv)
                                        {
                                            if (o["zn_ZBV"].ToString().Trim() == "")
                                            {
                                                o["zn_ZBV"] = d["dod_znacka"].ToString().Trim();
                                            }
                                            else
                                            {
                                                o["zn_ZBV"] = o["zn_ZBV"].ToString().Trim() + ", " + d["dod_znacka"].ToString().Trim();
                                            }
                                        }
                                    }
                                }

                                // The settings table itself is attached and so belongs to this
                                // DataSet afterwards; AcceptChanges commits every row.
                                ads.Tables.Add(this.TabulkaNastaveni);
                                ads.AcceptChanges();
                                return ads;
                            }
                        }

                        ads = null;
                        return ads;
                    }                    
                    else
                    {
                        // Types 4 to 6 return the server result without any row check; a null
                        // result is returned as null, without the settings table.
                        if (ads != null)
                        {
                            ads.Tables.Add(this.TabulkaNastaveni);
                            ads.AcceptChanges();
                        }
                        return ads;
                    }
                }
                else
                {                    
                    ads = null;
                    return ads;
                }
        }
    }
}
