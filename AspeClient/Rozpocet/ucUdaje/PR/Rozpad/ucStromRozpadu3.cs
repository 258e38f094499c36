/*
 * Builds and edits a C1FlexGrid tree of breakdown items ("rozpad"), with each item held as a
 * DataRow of dt_Rozpad and attached to its grid row as UserData. _PridejPKVVRamciAgregace copies
 * source rows into dt_Rozpad and adds matching grid rows or child nodes. It resolves display
 * values through lookup tables and recurses into the aggregation rows of items that have no PKV
 * type. The Vyvolani* handlers open dialogs or drop-downs and write each result to both the
 * DataRow and the grid cell. Edits that change norma or faktor then run
 * AktualizujMnozstviPodleFactorNorma_Dolu, PrepocetMnozstvi_x_JC and PrepocetMnozstvi_x_Jhm on the
 * row, and usually VypocetCenZPolozekRozpadu after that. In archive mode, codes read from the
 * archive server are mapped to the current variant's codes by their znacka.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.IO.IsolatedStorage;
using System.Drawing.Imaging;

using AspeServer.Interface;
using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;

using AspeClient.modulCiselniky;

using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;

using UtilityLibrary;

namespace AspeClient.Rozpocet.ucUdaje.PR.Rozpad
{
    public partial class ucStromRozpadu3 : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// rekurzivni plneni polozek rozpadu podle PKV z polozky skladby
        /// </summary>
        /// <param name="dt_z_dz">datova tabulka z DZ</param>
        /// <param name="JenVetev">t=vetev/f=cely strom</param>
        /// <param name="uroven"></param>
        /// <param name="obj_k_predch">predek</param>
        /// <param name="par_nd">strom. prvek predka ve stromovem zobrazeni</param>
        /// <param name="kodCU">ciselnik utvaru</param>
        /// <param name="archiv">jestli se jedna o archiv</param>
        private void _PridejPKVVRamciAgregace(DataTable dt_z_dz, Boolean JenVetev, int uroven,
            object obj_k_predch, C1.Win.C1FlexGrid.Node par_nd, int kodCU, bool archiv)
        {
            // This runs on the source table before the DataView below is built from it, so the
            // sorted rows read in the loop see its changes; it runs again on every recursive call
            // with that call's aggregation table.
            DoplnUdajeSetridVDatechDz(dt_z_dz);
            DataRow dr_new;
            string str;
            C1.Win.C1FlexGrid.Node nodeNovy;
            object o;
            int row_new;
            // This stays null unless archive mode is active and the archive module opens; every
            // archive branch below checks both archiv and this reference, so a null here makes the
            // method use the current item's lookups instead.
            IPolozkaRozpoctu interface_archiv = null;

            // Archive handling starts only when the global parameter archiv_db is set; if it is
            // DBNull, a true archiv argument is treated like false.
            if (archiv  && SdileneObjekty.ModulASPESpravce.VratGParam().Tables[0].Rows[0]["archiv_db"] != DBNull.Value)
            {
                try
                {
                    // The archive module is created only once and cached on SdileneObjekty, so
                    // recursive calls and later calls reuse it without logging in again.
                    if (SdileneObjekty.ModulASPESpravceArchiv == null)
                        SdileneObjekty.ModulASPESpravceArchiv = SdileneObjekty.AspeServer.VratAspeServerSpravceArchiv();

                }
                catch (AspeException a)
                {
                    // The message depends on the error ID, and the method then returns before any
                    // row is added, so a failed archive login leaves both the grid and dt_Rozpad
                    // unchanged.
                    switch (a.ID)
                    {
                        case ErrorID.ERR_UNKNOWN_USERNAME: MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNeznamyUziv")); break;
                        case ErrorID.ERR_NotUserDb: MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNevyplnenArchivDB")); break;
                        default: MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni")); break;
                    }
                    return;
                }
                catch (Exception)
                {
                    // Any other exception also aborts the whole fill, with the generic
                    // login-failure message.
                    MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni"));
                    return;
                }                
                // The first budget item of the archive is opened only as a source of archive
                // lookups (units, DZ, PKV data and aggregations) used below.
                if (SdileneObjekty.ModulASPESpravceArchiv != null)                             
                    interface_archiv = SdileneObjekty.ModulASPESpravceArchiv.VratModulRozpocet().OtevriPrvniPolozkuRozpoctu();                  
            }            

            // Rows are read in SORTOVANI_ROZPADU order, so the grid order and the order of
            // negative codes follow this sort, not the order of the rows in the table.
            DataView dv_z_dz = new DataView(dt_z_dz);
            dv_z_dz.Sort = SORTOVANI_ROZPADU;
            foreach (DataRowView drvSkl in dv_z_dz)
            {
                DataRow drSkl = drvSkl.Row;

                // The new row is added with the item's default values first; the assignments below
                // then overwrite the copied fields.
                dr_new = dt_Rozpad.Rows.Add(Aktualni.PolRozp.IPR.VratDefaultNoveUdajePolozkyRozpadu());
                // The kod comes from NewNegativeCode on dt_Rozpad and is later passed as k_predch
                // to the children created by the recursion at the end of the loop.
                dr_new["kod"] = NewNegativeCode(dt_Rozpad);
                dr_new["znacka"] = drSkl["znacka"];
                dr_new["nazev"] = drSkl["nazev"];
                // varianta is copied only if the source has that column; dt_Rozpad itself must
                // have it, because the znacka formatting below reads dr_new["varianta"] for every
                // row.
                if (dt_z_dz.Columns.Contains("varianta"))
                    dr_new["varianta"] = drSkl["varianta"];
                // At the top level the parent key is whatever the caller passed; in recursive
                // calls it is the kod of the parent row created in this loop.
                dr_new["k_predch"] = obj_k_predch;
                dr_new["typ_vykon"] = drSkl["typ_vykon"];
                dr_new["faktor"] = drSkl["faktor"];
                dr_new["k_typ_pkv"] = drSkl["k_typ_pkv"];
                dr_new["norma"] = drSkl["norma"];
                dr_new["vymera"] = drSkl["vymera"];
                dr_new["vymera_faktor"] = drSkl["vymera_faktor"];
                dr_new["jc"] = drSkl["jc"];
                // jc_puv keeps a second copy of the source unit price next to jc.
                dr_new["jc_puv"] = drSkl["jc"];
                dr_new["jhm1"] = drSkl["jhm1"];
                dr_new["jhm2"] = drSkl["jhm2"];

                dr_new["k_kategorie"] = drSkl["k_kategorie"];
                // The category znacka is looked up only when k_kategorie is an int; a DBNull
                // category leaves the display column at its default.
                if (drSkl["k_kategorie"] is System.Int32)
                    dr_new["k_kategorie-c_kategorie-znacka"] = ((IRstrom)Aktualni.PolRozp.IPR).VratHodnotuZJineTabulky((int)drSkl["k_kategorie"], "c_kategorie", "znacka");
                dr_new["k_dodavatel"] = drSkl["k_dodavatel"];
                // The supplier text is built only for the DODAVATEL supplier type, compared as a
                // boxed byte, with an int code; the SQL expression reads c_partneri, e.g. znacka
                // "AB  " and nazev "Beton" give "[AB] Beton".
                if (drSkl["typ_dodavatele"].Equals((byte)SkladbyPR.TYP_DODAVATELE.DODAVATEL) && drSkl["k_dodavatel"] is System.Int32)
                    dr_new["k_dodavatel-c_utvary-znacka"] = ((IRstrom)Aktualni.PolRozp.IPR).VratHodnotuZJineTabulky((int)drSkl["k_dodavatel"], "c_partneri", "'['+RTRIM(ISNULL(znacka,''))+'] '+ ISNULL(nazev,'')");

              
                // Archive unit codes are not used directly: the archive code is turned into its
                // znacka from the archive c_mj, and that znacka is looked up in the current
                // variant's unit list.
                if (archiv && interface_archiv != null)
                {                    
                    if (drSkl["k_mj"] is Int32)
                    {
                        str = ((IRstrom)interface_archiv).VratHodnotuZJineTabulky((int)drSkl["k_mj"], "c_mj", "znacka").ToString().Trim();

                        //patri znacka do seznamu?
                        int kod_mj = AktualniV.Varianta.IVar.VratKodMJDleZnacky(str);
                        // A negative result means the znacka is not in the current list, so both
                        // the code and its display are cleared rather than keeping an archive
                        // code.
                        if (kod_mj >= 0)
                        {
                            dr_new["k_mj"] = kod_mj;
                            dr_new["k_mj-c_mj-znacka"] = str;
                        }
                        else
                        {
                            dr_new["k_mj"] = DBNull.Value;
                            dr_new["k_mj-c_mj-znacka"] = DBNull.Value;
                        }
                    }
                    else
                    {
                        dr_new["k_mj"] = DBNull.Value;
                        dr_new["k_mj-c_mj-znacka"] = DBNull.Value;
                    }
                }
                else
                { 
                    // Outside archive mode the unit code is copied as it is and its znacka is read
                    // from the current c_mj.
                    dr_new["k_mj"] = drSkl["k_mj"];
                    if (drSkl["k_mj"] != System.DBNull.Value)
                        dr_new["k_mj-c_mj-znacka"] = ((IRstrom)Aktualni.PolRozp.IPR).VratHodnotuZJineTabulky((int)drSkl["k_mj"], "c_mj", "znacka").ToString().Trim();
                    else
                        dr_new["k_mj-c_mj-znacka"] = DBNull.Value;
                }

                dr_new["k_pol_dz"] = drSkl["k_pol_dz"];
                // Tree-Level holds the recursion depth: the caller's level for top rows, increased
                // by one for each level of aggregation children.
                dr_new["Tree-Level"] = uroven;
                // The DZ znacka, with trailing spaces trimmed, comes from the archive in archive
                // mode and from the current data otherwise.
                if ((o = drSkl["k_dz"]) != System.DBNull.Value)
                {
                    if (archiv && interface_archiv != null)
                        dr_new["DZ"] = ((IRstrom)interface_archiv).VratHodnotuZJineTabulky((int)o, "d_str_dz", "znacka").ToString().TrimEnd(' ');
                    else 
                        dr_new["DZ"] = ((IRstrom)Aktualni.PolRozp.IPR).VratHodnotuZJineTabulky((int)o, "d_str_dz", "znacka").ToString().TrimEnd(' ');
                }
                // The PKV display columns start from the k_typ_pkv_neurceno type, while k_typ_pkv
                // itself still holds the copied source value; the block below overwrites both when
                // the source has a PKV type.
                dr_new["k_typ_pkv-c_kv_typy-znacka"]
                    = ((IRstrom)Aktualni.PolRozp.IPR).VratHodnotuZJineTabulky((int)k_typ_pkv_neurceno, "c_kv_typy", "znacka");
                dr_new["k_typ_pkv-c_kv_typy-typ_pkv"]
                    = ((IRstrom)Aktualni.PolRozp.IPR).VratHodnotuZJineTabulky((int)k_typ_pkv_neurceno, "c_kv_typy", "typ_pkv");
                // Outside archive mode the unit display is set once more, and here a failing
                // lookup stores DBNull instead of throwing.
                if (!(archiv && interface_archiv != null))
                {
                if (drSkl["k_mj"] != System.DBNull.Value)
                    try
                    {
                        dr_new["k_mj-c_mj-znacka"] = ((IRstrom)Aktualni.PolRozp.IPR).VratHodnotuZJineTabulky((int)drSkl["k_mj"], "c_mj", "znacka").ToString().Trim();
                    }
                    catch
                    {
                        dr_new["k_mj-c_mj-znacka"] = DBNull.Value;
                    }
                else
                    dr_new["k_mj-c_mj-znacka"] = DBNull.Value;
                }
               
                // With JenVetev true the row becomes the last child of par_nd, or of the node of
                // the grid's current row when par_nd is null; recursive calls always pass true
                // with their parent node.
                if (JenVetev)
                {
                    if (par_nd == null)
                        par_nd = this.flex1.Rows[this.flex1.Row].Node;

                    nodeNovy = par_nd.AddNode(NodeTypeEnum.LastChild, "");
                    nodeNovy.Row.UserData = dr_new;
                    // The icon of the neurceno type is used only when KodIkonyPodleKVTypu returns
                    // a value other than DBNull; the code is stored on the row and added to the
                    // image list through PridejAVratIndexIkonyVImagelistu.
                    if ((o = Aktualni.PolRozp.IPR.KodIkonyPodleKVTypu((int)k_typ_pkv_neurceno)) != System.DBNull.Value)
                    {
                        int ik = (int)o;
                        dr_new["k_typ_pkv-c_kv_typy-k_ikona"] = ik;
                        nodeNovy.Image = imageListProFlexiGrid.Images[PridejAVratIndexIkonyVImagelistu(ik)];
                    }
                }
                else
                {
                    // row_new is read before Add, so it is the index of the appended row: a grid
                    // with 5 rows gets its new row at index 5, as a level-0 node.
                    row_new=flex1.Rows.Count;
                    flex1.Rows.Add();
                    flex1.Rows[row_new].UserData=dr_new;
                    flex1.Rows[row_new].IsNode=true;
                    flex1.Rows[row_new].Node.Level=0;
                    if ((o = Aktualni.PolRozp.IPR.KodIkonyPodleKVTypu((int)k_typ_pkv_neurceno)) != System.DBNull.Value)
                    {
                        int ik = (int)o;
                        dr_new["k_typ_pkv-c_kv_typy-k_ikona"] = ik;
                        flex1.Rows[row_new].Node.Image = imageListProFlexiGrid.Images[PridejAVratIndexIkonyVImagelistu(ik)];
                    }
                    nodeNovy = flex1.Rows[row_new].Node;
                }

                if (drSkl["k_typ_pkv"] != System.DBNull.Value)
                {
                    if (archiv && interface_archiv != null)
                    {
                       // In archive mode the PKV code belongs to the archive, so its data is
                       // fetched from there and matched to the current variant by znacka.
                       DataSet ds = interface_archiv.VratDataOPKV((int)drSkl["k_typ_pkv"]);
                       
                       if (ds != null && ds.Tables.Count>0 && ds.Tables[0].Rows.Count>0)
                       {
                           string par_znacka = ds.Tables[0].Rows[0]["znacka"].ToString().Trim();

                           int kod_cis = AktualniV.Varianta.IVar.VratKodCKvTypDleZnacky(par_znacka);
                           // With an exact znacka match only the code and znacka are replaced; the
                           // icon and k_ikona stay at the neurceno values set above.
                           if (kod_cis >= 0)
                           {
                               dr_new["k_typ_pkv"] = kod_cis;
                               dr_new["k_typ_pkv-c_kv_typy-znacka"] = par_znacka;
                           }
                           else // najde se nejvhodnearsi pkv
                           {
                               // Without a match, the closest PKV is chosen from typ_ciselniku and
                               // typ_pkv; both are unboxed as byte, so they must be stored as byte
                               // in the archive data.
                               if (ds.Tables[0].Rows[0]["typ_ciselniku"] != System.DBNull.Value && ds.Tables[0].Rows[0]["typ_pkv"] != System.DBNull.Value)
                               {
                                   int typ_ciselniku = AktualniV.Varianta.IVar.VratNejvhodnejsiPKV((int)(byte)ds.Tables[0].Rows[0]["typ_ciselniku"], (int)(byte)ds.Tables[0].Rows[0]["typ_pkv"]);
                                   // A result of 0 or less falls back to the neurceno type, which
                                   // also sets its code, icon and znacka.
                                   if (typ_ciselniku > 0)
                                   {
                                       dr_new["k_typ_pkv"] = typ_ciselniku;
                                       int k_ikona = Aktualni.PolRozp.IPR.KodIkonyPodleKVTypu(typ_ciselniku);
                                       dr_new["k_typ_pkv-c_kv_typy-k_ikona"] = k_ikona;
                                       nodeNovy.Image = imageListProFlexiGrid.Images[PridejAVratIndexIkonyVImagelistu(k_ikona)];
                                       dr_new["k_typ_pkv-c_kv_typy-znacka"] = ((IRstrom)Aktualni.PolRozp.IPR).VratHodnotuZJineTabulky(typ_ciselniku, "c_kv_typy", "znacka");
                                   }
                                   else // nevalidni neurcen pkv
                                   {
                                       int typ_cis = (int)k_typ_pkv_neurceno;
                                       dr_new["k_typ_pkv"] = typ_cis;
                                       int k_ikona = Aktualni.PolRozp.IPR.KodIkonyPodleKVTypu(typ_cis);
                                       dr_new["k_typ_pkv-c_kv_typy-k_ikona"] = k_ikona;
                                       nodeNovy.Image = imageListProFlexiGrid.Images[PridejAVratIndexIkonyVImagelistu(k_ikona)];
                                       dr_new["k_typ_pkv-c_kv_typy-znacka"] = ((IRstrom)Aktualni.PolRozp.IPR).VratHodnotuZJineTabulky(typ_cis, "c_kv_typy", "znacka");
                                   }

                               }
                               else // nevalidni neurcen pkv
                               {
                                   int typ_cis = (int)k_typ_pkv_neurceno;
                                   dr_new["k_typ_pkv"] = typ_cis;
                                   int k_ikona = Aktualni.PolRozp.IPR.KodIkonyPodleKVTypu(typ_cis);
                                   dr_new["k_typ_pkv-c_kv_typy-k_ikona"] = k_ikona;
                                   nodeNovy.Image = imageListProFlexiGrid.Images[PridejAVratIndexIkonyVImagelistu(k_ikona)];
                                   dr_new["k_typ_pkv-c_kv_typy-znacka"] = ((IRstrom)Aktualni.PolRozp.IPR).VratHodnotuZJineTabulky(typ_cis, "c_kv_typy", "znacka");
                               }
                           }
                       }
                       else    // podle ciselne hodnoty
                       {
                           // When the archive returns no PKV data, the source code is used
                           // unchanged as a current code.
                           int typ_ciselniku = (int)drSkl["k_typ_pkv"];
                           dr_new["k_typ_pkv"] = typ_ciselniku;
                           int k_ikona = Aktualni.PolRozp.IPR.KodIkonyPodleKVTypu(typ_ciselniku);
                           dr_new["k_typ_pkv-c_kv_typy-k_ikona"] = k_ikona;
                           nodeNovy.Image = imageListProFlexiGrid.Images[PridejAVratIndexIkonyVImagelistu(k_ikona)];
                           dr_new["k_typ_pkv-c_kv_typy-znacka"] = ((IRstrom)Aktualni.PolRozp.IPR).VratHodnotuZJineTabulky(typ_ciselniku, "c_kv_typy", "znacka");
                       }
                    }
                    else
                    {
                        // Outside archive mode the source PKV code is used as it is, and its icon
                        // and znacka come from the current data.
                        int typ_ciselniku = (int)drSkl["k_typ_pkv"];
                        dr_new["k_typ_pkv"] = typ_ciselniku;
                        int k_ikona = Aktualni.PolRozp.IPR.KodIkonyPodleKVTypu(typ_ciselniku);
                        dr_new["k_typ_pkv-c_kv_typy-k_ikona"] = k_ikona;
                        nodeNovy.Image = imageListProFlexiGrid.Images[PridejAVratIndexIkonyVImagelistu(k_ikona)];
                        dr_new["k_typ_pkv-c_kv_typy-znacka"] = ((IRstrom)Aktualni.PolRozp.IPR).VratHodnotuZJineTabulky(typ_ciselniku, "c_kv_typy", "znacka");
                    }                       
                }// if (drSkl["k_typ_pkv"]

                // SafeIndex gives the node's current grid index, which in branch mode is not the
                // end of the grid; every column except kod and k_hist_dz is then copied into that
                // row.
                row_new = nodeNovy.Row.SafeIndex;
                foreach (SloupecGridu sl in sloupce)
                {
                    if (sl.id == "kod") continue;
                    if (sl.id == "k_hist_dz") continue;

                    // A non-empty varianta is shown after the znacka, e.g. znacka "ABC  " with
                    // varianta 2 shows "ABC.2".
                    if (sl.id == "znacka" && dr_new["varianta"].ToString().Trim() != string.Empty)
                        flex1[row_new, sl.id] = String.Format("{0}.{1}", dr_new["znacka"].ToString().TrimEnd(), dr_new["varianta"]);
                    else
                        flex1[row_new, sl.id] = dr_new[sl.id];
                }

                // Only rows without a PKV type but with both k_pol_dz and k_dz are expanded; their
                // aggregation rows are added as children through a recursive call.
                if ((drSkl["k_typ_pkv"] == System.DBNull.Value) && drSkl["k_pol_dz"] != System.DBNull.Value && drSkl["k_dz"] != System.DBNull.Value)
                {
                    //hledam v agregacich?
                    try
                    {
                        if (archiv && interface_archiv != null)
                        {
                            // The value is passed as an int only when NegativeTonull returns an
                            // int; otherwise -1 is sent.
                            object obj = NegativeTonull(kodCU);

                            DataSet dsAgregace = interface_archiv.VratPrislusneUdajeDZ(
                                Convert.ToInt32(drSkl["k_pol_dz"])
                                , Convert.ToInt32(drSkl["k_dz"])
                                , TYP_UZLU.POLOZKA_SESKUPENI, obj is int ? Convert.ToInt32(obj) : -1);

                            // Clone copies only the schema, and only rows whose k_agregace equals
                            // this item's k_pol_dz are imported, so the recursion sees just this
                            // aggregation's parts.
                            DataTable dtAgregace = dsAgregace.Tables["d_agregace_kalk"].Clone();

                            DataRow[] drsAgregace =
                                dsAgregace.Tables["d_agregace_kalk"].Select("k_agregace = " + drSkl["k_pol_dz"]);

                            foreach (DataRow drAgregace in drsAgregace)
                                dtAgregace.ImportRow(drAgregace);

                            if (dtAgregace != null)
                                _PridejPKVVRamciAgregace(dtAgregace, true, uroven + 1, (int)dr_new["kod"], nodeNovy, kodCU, archiv);
                        }
                        else
                        {
                            // Outside archive mode the aggregation is read from the data module,
                            // which is released right after the call; here the whole table is used
                            // without filtering.
                            DataSet dsAgregace = SdileneObjekty.ModulASPESpravce.VratModulDatoveZakladny().VratKalkAgregace((int)drSkl["k_pol_dz"], (int)drSkl["k_dz"], NegativeTonull(kodCU));
                            SdileneObjekty.ModulASPESpravce.UvolniModulDZ();
                            DataTable dtAgregace = dsAgregace.Tables["d_agregace_kalk"];
                            // A missing d_agregace_kalk table gives null, and then no children are
                            // added.
                            if (dtAgregace != null)
                                _PridejPKVVRamciAgregace(dtAgregace, true, uroven + 1, (int)dr_new["kod"], nodeNovy, kodCU, archiv);
                        }
                    }
                    catch (AspeException)
                    {								
                    }					
                }
			}
		}

        /// <summary>
        /// Only a found row index above 0 is processed. The DataRow's norma and faktor are copied
        /// into the grid before the quantity and price chain runs, and total prices are not
        /// recalculated here.
        /// </summary>
        public void PrepocitejRadekKvuliZmeneSystemPromennych(int kod)
        {
            int row = FindRowPodleKodu(kod);
            if (row > 0)
            {
                DataRow dr_r = (DataRow)flex1.Rows[row].UserData;
                flex1[row, "norma"] = dr_r["norma"];
                flex1[row, "faktor"] = dr_r["faktor"];
			
                AktualizujMnozstviPodleFactorNorma_Dolu(row);
                PrepocetMnozstvi_x_JC(row);

                PrepocetMnozstvi_x_Jhm(row);
            }
        }
   

        /// <summary>
        /// Opens the bill of quantities for the row's vymera, with quantity, productivity and days
        /// from the first r_polozky row (DBNull becomes 0), variables turned off and 6 decimal
        /// places.
        /// </summary>
        private void VyvolaniVykazuVymer(RowColEventArgs e)
        {
            DataRow dr = (DataRow)flex1.Rows[e.Row].UserData;

            using (frmVykazVymer dlgVykazVymer = new frmVykazVymer())
            {
                DataRow dr_rozp0=ucPRUdaje_hlavni.VetaDS.Tables["r_polozky"].Rows[0];
                dlgVykazVymer.PrMnozstvi = Convert.ToSingle(dr_rozp0["mnozstvi"] == DBNull.Value ? 0 : dr_rozp0["mnozstvi"]);
                dlgVykazVymer.PrVykon = Convert.ToSingle(dr_rozp0["produktivita"] == DBNull.Value ? 0 : dr_rozp0["produktivita"]);
                dlgVykazVymer.PrPocetDni = Convert.ToSingle(dr_rozp0["pocet_dnu"] == DBNull.Value ? 0 : dr_rozp0["pocet_dnu"]);
                dlgVykazVymer.PouzivatPromenne = false;
                dlgVykazVymer.PocetDesetinnychMist = 6;
                dlgVykazVymer.Text = StringResource.GetString("strBillOfQuantities") + flex1[e.Row, "znacka"] + "  " + flex1[e.Row, "nazev"];
                // Existing XML is loaded only if vymera is set; otherwise the dialog opens empty.
                if (dr["vymera"] != System.DBNull.Value)
                    dlgVykazVymer._vykazVymer.Xml = (string)dr["vymera"];
                if (dlgVykazVymer.ShowDialog() == DialogResult.OK)
                {
                    // The XML is saved whenever the text changed, but norma is replaced only when
                    // the last result is a number, not NaN.
                    if (dlgVykazVymer._vykazVymer.TextZmenen)
                    {
                        dr["vymera"] = dlgVykazVymer._vykazVymer.Xml;
                        if (!double.IsNaN(dlgVykazVymer._vykazVymer.PosledniVysledek))
                        {
                           // The double result is cast to decimal and written to both the DataRow
                           // and the grid, because the recalculation methods read the row.
                           flex1[e.Row, "norma"] = dr["norma"] = (decimal)dlgVykazVymer._vykazVymer.PosledniVysledek;
                            // The recalculation runs on the selected row flex1.RowSel.
                            int row = flex1.RowSel;
                            AktualizujMnozstviPodleFactorNorma_Dolu(row);
                            PrepocetMnozstvi_x_JC(row);
                            PrepocetMnozstvi_x_Jhm(row);
                            // After the row is updated, prices are recalculated from all breakdown
                            // items.
                            VypocetCenZPolozekRozpadu();
                        }
                    }
                }
            } 		 
        }

        /// <summary>
        /// Same flow as the vymera dialog, but it edits vymera_faktor and writes the result into
        /// faktor before the same recalculation.
        /// </summary>
        [Modify("XY", "6.10.2004", TypUpravy.Doplneni)]
        private void VyvolaniVykazuVymerNaFaktor(RowColEventArgs e)
        {          
            DataRow dr = (DataRow)flex1.Rows[e.Row].UserData;

            using (frmVykazVymer dlgVykazVymer = new frmVykazVymer())
            {
                dlgVykazVymer.PrMnozstvi = ucPRUdaje_hlavni.VetaDS.Tables["r_polozky"].Rows[0]["mnozstvi"] != System.DBNull.Value ? Convert.ToSingle(ucPRUdaje_hlavni.VetaDS.Tables["r_polozky"].Rows[0]["mnozstvi"]) : Convert.ToSingle(0);
                dlgVykazVymer.PrVykon = ucPRUdaje_hlavni.VetaDS.Tables["r_polozky"].Rows[0]["produktivita"] != System.DBNull.Value ? Convert.ToSingle(ucPRUdaje_hlavni.VetaDS.Tables["r_polozky"].Rows[0]["produktivita"]) : Convert.ToSingle(0);
                dlgVykazVymer.PrPocetDni = ucPRUdaje_hlavni.VetaDS.Tables["r_polozky"].Rows[0]["pocet_dnu"] != System.DBNull.Value ? Convert.ToSingle(ucPRUdaje_hlavni.VetaDS.Tables["r_polozky"].Rows[0]["pocet_dnu"]) : Convert.ToSingle(0);
                dlgVykazVymer.PouzivatPromenne = false;
                dlgVykazVymer.PocetDesetinnychMist = 6;
                dlgVykazVymer.Text = StringResource.GetString("strBillOfQuantitiesForFactor") + flex1[e.Row, "znacka"] + "  " + flex1[e.Row, "nazev"];
                if (dr["vymera_faktor"] != System.DBNull.Value)
                    dlgVykazVymer._vykazVymer.Xml = (string)dr["vymera_faktor"];
                if (dlgVykazVymer.ShowDialog() == DialogResult.OK)
                {
                    if (dlgVykazVymer._vykazVymer.TextZmenen)
                    {
                        dr["vymera_faktor"] = dlgVykazVymer._vykazVymer.Xml;
                        if (!double.IsNaN(dlgVykazVymer._vykazVymer.PosledniVysledek))
                        {
                            flex1[e.Row, "faktor"] = dr["faktor"] = (decimal)dlgVykazVymer._vykazVymer.PosledniVysledek;
                            int row = flex1.RowSel;
                            AktualizujMnozstviPodleFactorNorma_Dolu(row);
                            PrepocetMnozstvi_x_JC(row);
                            PrepocetMnozstvi_x_Jhm(row);
                            VypocetCenZPolozekRozpadu();
                        }
                    }
                }
            }
        }
         
        /// <summary>
        /// Preselects the row's unit; when k_mj is DBNull the cast throws, the error is ignored,
        /// and the dialog opens with nothing selected.
        /// </summary>
        private void VyvolaniMJ(RowColEventArgs e)
        {
            DataRow dr = (DataRow)flex1.Rows[e.Row].UserData;

            using (frmCisMJ dlgMj = new frmCisMJ())
            {
                try
                {
                    dlgMj.pgsCisMJ1.KodVety = (int)dr["k_mj"];
                }
                catch
                {
                }

                // On OK the unit znacka is written to the grid and to the DataRow, together with
                // the selected code.
                if (dlgMj.ShowDialog() == DialogResult.OK)
                {
                    flex1[e.Row, "k_mj-c_mj-znacka"] = dlgMj.pgsCisMJ1.Veta["znacka"];
                    dr["k_mj"] = dlgMj.pgsCisMJ1.KodVety;
                    dr["k_mj-c_mj-znacka"] = dlgMj.pgsCisMJ1.Veta["znacka"];
                }
            }
        }

        /// <summary>
        /// The drop-down control is created once and reused. It opens at the cell but is moved
        /// inside the control, e.g. Height 500 and cell top 300 give 560 &gt; 500, so Top becomes
        /// 240; if the cell's left plus 308 exceeds Width, it opens 308 pixels to the left of the
        /// cell.
        /// </summary>
        private void VyvolaniKategorii(RowColEventArgs e)
        {
            DataRow dr = (DataRow)flex1.Rows[e.Row].UserData;

            if (c1DropKategorie == null)
            {
                c1DropKategorie = new C1.Win.C1Input.C1DropDownControl();
            }

            c1DropKategorie.DropDownFormClassName = "AspeClient.Rozpocet.ucUdaje.DropDownKategorie";
            c1DropKategorie.Parent = this;

            Rectangle r = flex1.GetCellRect(e.Row, e.Col, false);
            if (r.Top + 260 > this.Height)
                c1DropKategorie.Top = this.Height - 260;
            else
                c1DropKategorie.Top = r.Top;

            if (r.Left + 308 > this.Width)
                c1DropKategorie.Left = r.Left - 308;
            else
                c1DropKategorie.Left = r.Left;
            c1DropKategorie.Visible = false;

            // The handler is attached on every opening, and the close handler removes it at its
            // end, so each close is handled once.
            c1DropKategorie.DropDownClosed += new EventHandler(this.c1Drop_DropDownKategorieClosed10);
            c1DropKategorie.BringToFront();
            c1DropKategorie.Focus();
            c1DropKategorie.OpenDropDown();
            c1DropKategorie.Capture = true;
        }
  
        /// <summary>
        /// The value is written to the current grid row flex1.Row. A DBNull value clears both the
        /// code and the znacka; a null lookup result is stored as an empty string.
        /// </summary>
        private void c1Drop_DropDownKategorieClosed10(object sender, EventArgs e)
        {
            this.c1DropKategorie.SendToBack();

            // The data row is taken from the user data of the current grid row.
            DataRow dr = (DataRow)flex1.Rows[flex1.Row].UserData;
            if (dr != null)
            {
                try
                {
                    if (c1DropKategorie.Value != System.DBNull.Value)
                    {
                        Int32 val = Convert.ToInt32(c1DropKategorie.Value);
                        flex1[flex1.Row, "k_kategorie"] = dr["k_kategorie"] = val;
                        object obj = ((IRstrom)Aktualni.PolRozp.IPR).VratHodnotuZJineTabulky(val, "c_kategorie", "znacka");
                        flex1[flex1.Row, "k_kategorie-c_kategorie-znacka"] =
                            dr["k_kategorie-c_kategorie-znacka"] = obj == null ? String.Empty : obj.ToString();
                    }
                    else
                    {
                        flex1[flex1.Row, "k_kategorie"] = dr["k_kategorie"] = DBNull.Value;
                        flex1[flex1.Row, "k_kategorie-c_kategorie-znacka"] =
                            dr["k_kategorie-c_kategorie-znacka"] = String.Empty;
                    }
                }
                catch (InvalidCastException)
                {
                    return;
                }
            }
            this.c1DropKategorie.DropDownClosed -= new EventHandler(c1Drop_DropDownKategorieClosed10);
        }
    
        /// <summary>
        /// An extra first entry with a DBNull kod and the "no DZ link" text is inserted, so the
        /// drop-down can also remove the row's DZ link; the drop-down gets the grid, the cell, the
        /// list and the row.
        /// </summary>
        private void VyvolaniSeznamuDZ(RowColEventArgs e)
        {
            DataRow dr = (DataRow)flex1.Rows[e.Row].UserData;
            DataSet ds = AktualniV.Varianta.IVar.VratSeznamDostupnychDZ2();

            //pridani 1. prazdne radu
            DataRow dr_pom=ds.Tables[0].NewRow();
            dr_pom["kod"]=DBNull.Value;
            dr_pom["znacka"]=StringResource.GetString("strBezVazbyNaDZ");
            dr_pom["nazev"]="";
            ds.Tables[0].Rows.InsertAt(dr_pom, 0);

            ucDZMultiColumnDropDown ucs = new ucDZMultiColumnDropDown(flex1, e.Row, e.Col, ds.Tables[0], 10, dr);
            ucs.Show();
        }

        /// <summary>
        /// The supplier is chosen through obecneFceRozpadu using the row's PKV type and current
        /// supplier; only on success are the code and display written, and an AkceKalkulaciArg
        /// caller is told so through PovedloSe.
        /// </summary>
        private void VyvolaniDod(int radek, EventArgs e)
        {
            DataRow dr = (DataRow)flex1.Rows[radek].UserData;

            obecneFceRozpadu fceRozpadu = new obecneFceRozpadu();
            if (fceRozpadu.VyvolaniDod(dr["k_typ_pkv"], dr["k_dodavatel"], AktualniV.Varianta.IVar) == true)
            {
                flex1[radek, "k_dodavatel-c_utvary-znacka"] = fceRozpadu.Dodavatel_znacka;
                dr["k_dodavatel"] = fceRozpadu.Dodavatel_kod;
                dr["k_dodavatel-c_utvary-znacka"] = fceRozpadu.Dodavatel_znacka;
                if (e != null && e is AkceKalkulaciArg)
                    (e as AkceKalkulaciArg).PovedloSe = true;
            }
        }

        /// <summary>
        /// Starts at row 1, skipping the header row, and skips deleted DataRows. Only rows whose
        /// typ_vykon is the byte PRODUKTIVITA get the new norma and a row recalculation, and prices
        /// are recalculated once after the loop.
        /// </summary>
        public void ZmenNormuNaTypechVykon(decimal novanorma)
        {
            for (int r = 1; r != flex1.Rows.Count; r++)
            {
                DataRow dr = (DataRow)flex1.Rows[r].UserData;
                if (dr.RowState == DataRowState.Deleted)
                    continue;
                if (dr["typ_vykon"].Equals((byte)TYP_VYKONU.PRODUKTIVITA))
                {
                    flex1[r, "norma"] = dr["norma"] = novanorma;
                    AktualizujMnozstviPodleFactorNorma_Dolu(r);
                    PrepocetMnozstvi_x_JC(r);
                    PrepocetMnozstvi_x_Jhm(r);
                }
            }
            VypocetCenZPolozekRozpadu();
        }
    }
}
