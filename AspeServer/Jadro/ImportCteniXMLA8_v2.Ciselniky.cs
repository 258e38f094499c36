/*
 * Reads parts of an XML import with an XmlTextReader into the tables of the A8_ds and mon_ds data
 * sets: c_utvary, m_monitoring and m_monitoring_polozky, c_partneri, the category and group tables
 * for addenda, r_polozky_jrbu, c_mj, c_typy_zatrideni and c_zatrideni. Each reader saves the
 * reader's starting depth and loops with _nactiDalsi. Most readers recurse once per child when typ
 * names a list element; for an item element they switch on the child element's name. The id
 * element of an item creates or finds a row and keeps it in a shared field, so the item's later
 * elements write to that row and must come after the id element. New rows take keys from shared
 * counters that are decremented before use, and most readers return DBNull.Value as soon as
 * threadBezi is false.
 */
using System;
using System.Linq;
using System.Xml;
using System.Data;
using System.Windows.Forms;

namespace AspeServer.Jadro
{
    public partial class ImportCteniXMLA8_v2
    {
        /// <summary>
        /// Reads a c_utvary block recursively. With typ "Utvary" it recurses once per child,
        /// passing the child's element name as typ; with "Utvar" it walks that item's child
        /// elements and fills the row held in the shared dr_c_utvary field. k_predch is the parent
        /// row's kod, Id_predka the parent's path, and predchudceZakladan tells whether an ancestor
        /// row was created in this import. The result is the last recursive call's value, or
        /// DBNull.Value when threadBezi turns false.
        /// </summary>
        private object _importUtvary(XmlTextReader xRead, string typ,int k_ref,object k_predch,bool predchudceZakladan,string Id_predka)
        {
            // The starting depth is passed to _nactiDalsi on every pass of the loop, so each call
            // only handles the element it was started on.
            int od = xRead.Depth;
            object rv = null;
            
            string nazev;
            // uroven, znacka, k_uroven and cesta are filled by earlier child elements and read by
            // later ones within one item, so their order in the XML matters.
            string uroven=string.Empty;
            string znacka=string.Empty;
            object k_uroven=null;
            // Becomes true when nazev matches a row already in c_utvary; the address-like fields
            // below are then left as they are on that row.
            bool nalezen = false;
            string cesta=string.Empty;
            // max_uroven is a shared field where -1 means not loaded yet, so the highest uroven of
            // c_typy_utvaru is fetched once and reused by later and recursive calls.
            if (max_uroven == -1)
            {
                max_uroven =(byte) modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("max(uroven)", "c_typy_utvaru");
            }
            while (_nactiDalsi(xRead, od))
            {
                // The method returns at once when the thread is stopped; its callers up the
                // recursion return DBNull.Value in the same way at their next check.
                if (!threadBezi)
                    return DBNull.Value;

                switch (typ)
                {
                    case "Utvary":
                        
                            // Each child is handled by a separate call with the same parent key,
                            // path and creation flag, so sibling items do not share the locals
                            // above.
                            rv=_importUtvary(xRead, xRead.Name, k_ref,k_predch,predchudceZakladan,Id_predka);
                        break;
                    
                    case "Utvar":                        
                         switch (xRead.Name)
                        {
                            case "id_utvar":
                                znacka = xRead.ReadString(); //kod c_utvary
                                break;
                            case "uroven":
                                uroven = xRead.ReadString();
                                // Turns the level text into a kod of c_typy_utvaru, with quotes
                                // doubled to keep the value inside the SQL literal; a null result
                                // becomes -1.
                                k_uroven = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "c_typy_utvaru", "uroven = '" + uroven.Replace("'", "''") + "'");
                                if (k_uroven == null)
                                    k_uroven = -1;
                                break;
                            case "nazev":
                                
                                // nazev is where the item is matched or created, because id_utvar
                                // and uroven should already have supplied znacka and k_uroven by
                                // this point.
                                nazev = xRead.ReadString();
                               if ((int)k_uroven == 1)//dle urovne v xml souboru
                               {
                                    // A level-1 item's path is its own code; deeper items append
                                    // "×" and their code to the parent's path, e.g. parent path
                                    // "A" with znacka "B" gives "A×B", and a child of that item
                                    // with znacka "C" gets "A×B×C".
                                    cesta=znacka;
                               }
                               else
                               {
                                   cesta=Id_predka +"×" + znacka;
                               }
                                // Existing rows are matched on both the full path and the level
                                // kod, so the same code under a different parent or level is
                                // treated as a different row.
                                string stringF = string.Format("cesta = '{0}' AND k_uroven = {1}", cesta, k_uroven);
                                DataRow[] drs = A8_ds.Tables["c_utvary"].Select(stringF);
                                // A match is reused only while no ancestor was created in this
                                // import; under a newly created parent every item is created anew,
                                // even if a row with the same path exists.
                                if (drs.Length > 0 && !predchudceZakladan)
                                {
                                    // The reused row becomes the dr_c_utvary that later elements
                                    // write to, and k_ref stays as it was passed in.
                                    dr_c_utvary = drs[0];
                                    dr_c_utvary["pouzit"] = true;
                                    nalezen = true;//pokud je již na klientu je nahrazena nacitaným
                                }
                                else
                                {//zakladani seznamu utvaru
                                    nalezen = false;
                                    // Setting the flag makes this item's podutvary recursion
                                    // receive true; it is a by-value parameter, so sibling items
                                    // started from the enclosing Utvary call keep their own value.
                                    predchudceZakladan = true;//pokud se zalozi predchudce je to pro vse ostatni v urovni 
                                    dr_c_utvary = A8_ds.Tables["c_utvary"].NewRow();
                                    A8_ds.Tables["c_utvary"].Rows.Add(dr_c_utvary);
                                    dr_c_utvary["pouzit"] = true;
                                    // The shared counter is decremented before use, so each new
                                    // c_utvary row gets a kod one lower than the previous new one
                                    // across all calls; a counter holding -5 gives the new row kod
                                    // -6.
                                    kod_c_utvary--;
                                    dr_c_utvary["kod"] = kod_c_utvary;
                                    dr_c_utvary["k_predch"] = k_predch;
                                    dr_c_utvary["znacka"] = znacka;
                                    dr_c_utvary["nazev"] = nazev;
                                    // A DBNull level leaves the column unset, while the -1 set for
                                    // a missing level is stored as it is.
                                    if (k_uroven != DBNull.Value)
                                      dr_c_utvary["k_uroven"] = (int)k_uroven;
                                    // The new kod becomes k_ref for the rest of this item.
                                    k_ref = kod_c_utvary;                           
                                                               
                                }
                                // The path is written in both branches, so a reused row also
                                // carries the path it was matched by.
                                dr_c_utvary["cesta"] = cesta;
                        
                                break;
                            case "bank_ucet":
                                // The bank account text is only read to move past the element; it
                                // is not stored for these rows.
                                nazev = xRead.ReadString();
                                break;
                            case "ico":
                            case "dic":
                            case "ulice":
                            case "mesto":
                            case "psc":
                            case "telefon":
                            case "fax":
                            case "fax_1":
                            case "email":
                            case "poznamka":
                            case "icdph":
                            case "adresa_banky":
                                nazev = xRead.ReadString();
                                if (nalezen)//ziska ji ze souboru na klientu
                                    break;
                                // Each listed element goes into the column with the same name, but
                                // only on rows created in this import.
                                dr_c_utvary[xRead.Name] = nazev;
                                break;                           
                            case "podutvary":
                                // An empty podutvary element has no children, so the recursion is
                                // skipped.
                                if (xRead.IsEmptyElement)
                                    break;
                                  byte bb1 = Convert.ToByte(uroven);
                                  // Children are read as a new Utvary list with this row's kod
                                  // (existing or new) as k_predch and this item's cesta as the
                                  // path prefix; the creation flag carries down, so descendants of
                                  // a new row are also created.
                                  rv = _importUtvary(xRead, "Utvary", k_ref,(int) dr_c_utvary["kod"],predchudceZakladan,cesta);                              
                                break;
                            default:
                                // Unknown elements are consumed with ReadString and ignored.
                                nazev = xRead.ReadString();
                                break;
                        }
                        break;
                }
             }
           // rv is only set by recursive calls, so an item without children returns null.
           return rv;


        }

        /// <summary>
        /// Reads one monitoring block into mon_ds. id_monitoring creates an m_monitoring row, later
        /// elements fill it through the shared dr_m_monitoring field, and PolozkyMonitoring hands
        /// its items to _importMonitoringPolozky. This reader switches on the element name directly
        /// and does not use typ.
        /// </summary>
        private object _importMonitoring(XmlTextReader xRead, string typ, int k_ref)
        {
            int od = xRead.Depth;
            object rv = null;
            object nazev=null ;
            while (_nactiDalsi(xRead, od))
            {
                if (!threadBezi)
                    return DBNull.Value;

                switch (xRead.Name)
                {
                    case "id_monitoring":
                        nazev = xRead.ReadString(); //kod c_monitoring
                        // Each id_monitoring element adds a new row; no existing row is looked up.
                        dr_m_monitoring = mon_ds.Tables["m_monitoring"].NewRow();
                        mon_ds.Tables["m_monitoring"].Rows.Add(dr_m_monitoring);
                        k_m_monitoring--;
                        dr_m_monitoring["kod"] = k_m_monitoring;
                        dr_m_monitoring["znacka"] = nazev.ToString();
                        // New rows are stored with k_zakazka DBNull and sablona false.
                        dr_m_monitoring["k_zakazka"] = DBNull.Value;
                        dr_m_monitoring["sablona"] = false;
                        break;

                    case "nazev":
                        // Writes to the row created by id_monitoring, so that element has to come
                        // first.
                        dr_m_monitoring[xRead.Name] = xRead.ReadString();
                        break;
                    case "PolozkyMonitoring":
                        if (xRead.IsEmptyElement)
                            break;
                        // Top-level items start with k_predch DBNull and are linked through the
                        // k_ref this method received, not through the new row's kod.
                        rv = _importMonitoringPolozky(xRead, xRead.Name, k_ref, DBNull.Value);
                        break;

                    default:
                        nazev = xRead.ReadString();
                        break;
                 
                }
             }

           return rv;
            
        }

        /// <summary>
        /// Reads a tree of items into m_monitoring_polozky. A PolozkyMonitoring list recurses once
        /// per child. Inside a PolozkaMonitoring, the id element creates a row and nazev and id_mj
        /// fill it; a nested PolozkyMonitoring recurses with this item's kod as k_predch. The
        /// hierarchy is therefore kept in k_predch, while every item in the tree gets the same
        /// k_monitoring = k_ref.
        /// </summary>
        private object _importMonitoringPolozky(XmlTextReader xRead, string typ, int k_ref,object k_predch)
        {
            int od = xRead.Depth;
            object rv = null;
            while (_nactiDalsi(xRead, od))
            {
                if (!threadBezi)
                    return DBNull.Value;

                switch (typ)
                {
                    case "PolozkyMonitoring":

                        rv = _importMonitoringPolozky(xRead, xRead.Name, k_ref, k_predch);
                        break;


                    case "PolozkaMonitoring":

                        switch (xRead.Name)
                        {
                            case "id_PolozkaMonitoring":
                                string nazev = xRead.ReadString(); //kod c_monitoring
                                kod_m_monitoring_polozky--;
                                dr_m_monitoring_polozky= mon_ds.Tables["m_monitoring_polozky"].NewRow();
          
                                // Key, code, parent and k_monitoring are set before the row is
                                // added, so it enters the table already linked.
                                dr_m_monitoring_polozky["kod"] = kod_m_monitoring_polozky;
                                dr_m_monitoring_polozky["znacka"] = nazev;
                                dr_m_monitoring_polozky["k_predch"] = k_predch;
                                dr_m_monitoring_polozky["k_monitoring"] = k_ref;

                                mon_ds.Tables["m_monitoring_polozky"].Rows.Add(dr_m_monitoring_polozky);                          
                                break;
                            case "nazev":
                                nazev = xRead.ReadString();
                                dr_m_monitoring_polozky[xRead.Name]=nazev;
                                break;
                            case "id_mj":
                                nazev = xRead.ReadString();
                                // An empty id_mj leaves k_mj unset; otherwise the code is
                                // lower-cased, looked up in sls.sl_mj, and the result is passed
                                // through _nullSafe.
                                if (nazev.Length > 0)
                                {
   
                                    dr_m_monitoring_polozky["k_mj"] = _nullSafe(sls.sl_mj[nazev.ToLower()]);
                                }
                                break;
                            case "PolozkyMonitoring":
                                if (xRead.IsEmptyElement)
                                    break;
                                // The list name is given explicitly, so the nested list is read
                                // the same way as the top-level one.
                                rv = _importMonitoringPolozky(xRead, "PolozkyMonitoring", k_ref, (int)dr_m_monitoring_polozky["kod"]);
                                break;
                            default:
                                nazev = xRead.ReadString();
                                break;
                        }
                        break;
                }
             }
           return rv;

        }

       
        /// <summary>
        /// Reads rows of c_partneri. For each Partner, id_partner reuses the first row with the
        /// same znacka or creates a new one. Every later element of that Partner overwrites fields
        /// on the row, whether it already existed or was just created. Bank accounts, Zatrideni and
        /// dcery are handed on to BankovniUcet, _importZatrideniPartneruI and a recursive call.
        /// </summary>
        private object _importPartneri(XmlTextReader xRead, string typ, int k_ref)
        {
            int od = xRead.Depth;
            object rv = null;
            while (_nactiDalsi(xRead, od))
            {
                if (!threadBezi)
                    return DBNull.Value;

                switch (typ)
                {
                    case "Partneri":

                        rv = _importPartneri(xRead, xRead.Name, k_ref);
                        break;


                    case "Partner":

                        switch (xRead.Name)
                        {
                            case "id_partner":
                                string nazev = xRead.ReadString().ToString(); //kod c_partneri
                                // If several rows share the code, the first match is used.
                                string stringF = string.Format("znacka = '{0}'", nazev);
                                DataRow[] drs = A8_ds.Tables["c_partneri"].Select(stringF);
                                if (drs.Length > 0)
                                {
                                    dr_c_partneri = drs[0];
                                    // This break leaves the inner switch; for an existing row
                                    // k_ref stays as it was passed in.
                                    break; 
                                }
                                else
                                {
                                    dr_c_partneri = A8_ds.Tables["c_partneri"].NewRow();
                                    A8_ds.Tables["c_partneri"].Rows.Add(dr_c_partneri);
                                    kod_c_partneri--;
                                    dr_c_partneri["kod"] = kod_c_partneri;
                                    // New rows get no parent, including rows read under dcery.
                                    dr_c_partneri["k_predch"] = DBNull.Value;
                                    dr_c_partneri["znacka"] = nazev;
                                    // k_ref becomes the new row's kod and is passed on to the
                                    // dcery recursion.
                                    k_ref = kod_c_partneri;
                                }
                                break;
                            case "pl_dph":
                                    if (xRead.IsEmptyElement)
                                      break;                               
                                string platceDph=xRead.ReadString();
                                // Only "1" stores true; any other non-empty text stores false, and
                                // empty text leaves pl_dph unchanged.
                                if (platceDph != "")
                                {
                                    if (platceDph =="1")
                                        dr_c_partneri["pl_dph"] = true;
                                    else
                                        dr_c_partneri["pl_dph"] = false;
                                }
                                break;
                            case "nazev":
                            case "nazev_jazyk":
                            case "ico":
                            case "dic":
                            case "k_zastupce":
                            case "ulice":
                            case "mesto":
                            case "psc":
                            case "pobox":
                            case "telefon":
                            case "telefon_1":
                            case "telefon_2":
                            case "telefon_3":
                            case "fax":
                            case "fax_1":
                            case "fakt_misto":
                            case "pracoviste":
                            case "registr1":
                            case "registr2":
                            case "icdph":
                            case "prohlaseni_DPH":
                            case "doruc_adresa":
                            case "adresa_banky":

                                // Each listed element is copied to the column with the same name.
                                dr_c_partneri[xRead.Name] = xRead.ReadString();
                                break;
                            case "bank_ucet":
                                if (xRead.IsEmptyElement)
                                    break;                               
                                // The account text is passed with the row's trimmed znacka, so
                                // id_partner must come first. Only an int result is stored as
                                // def_k_bank_ucet, so a null from a failed lookup leaves the
                                // column unchanged.
                                object k_banka = BankovniUcet(xRead.ReadString(), dr_c_partneri["znacka"].ToString().Trim());
                                if(k_banka is int)
                                    dr_c_partneri["def_k_bank_ucet"] = Convert.ToInt32(k_banka);
                                break;
                            case "email":
                                // The email element is stored in the e_mail column.
                                dr_c_partneri["e_mail"] = xRead.ReadString();
                                break;
                            case "Zatrideni":
                                if (xRead.IsEmptyElement)
                                    break;                               
                                // During preRead, Zatrideni is not imported here.
                                if(preRead)
                                     break;
                                // The Zatrideni data is attached by the current row's znacka.
                                rv = _importZatrideniPartneruI(xRead, xRead.Name, dr_c_partneri["znacka"].ToString());
                                break;
                            case "dcery":
                                     if (xRead.IsEmptyElement)
                                        break;
                                    // Daughter elements are read as a new Partneri list; k_ref is
                                    // the new row's kod if this call created one.
                                    rv = _importPartneri(xRead, "Partneri", k_ref);
                                 break;
                            default:
                               nazev = xRead.ReadString();
                               break;

                        }
                        break;
                }
             }
           return rv;
            
        }

        /// <summary>
        /// Finds a kod in c_partneri_bu from text of the form account/bankcode; e.g. "123/0800"
        /// splits into kont "123" and bkod "0800". The c_banky kod is looked up by kod_banky and
        /// the c_partneri kod by znacka, and the account is then matched on all three values. Text
        /// without '/' makes arr[1] throw; that exception, and any other from the lookups or
        /// conversions, is caught and gives null.
        /// </summary>
        private object BankovniUcet(string znacka, string znacka_partnera)
        {
            object k_bank_ucet = null;
            try
            {
                string[] arr = znacka.Split('/');
                string kont = arr[0];
                string bkod = arr[1];
                int k_banka = -1;
                int k_partner = -1;
                
                // Convert.ToInt32 turns a null lookup result into 0 instead of throwing, so the
                // final lookup then searches with 0.
                k_banka = Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "c_banky", "kod_banky = '" + bkod.Replace("'", "''") + "'"));
                k_partner = Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "c_partneri", "znacka = '" + znacka_partnera.Replace("'", "''") + "'"));
                k_bank_ucet = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", "c_partneri_bu", "znacka = '" + kont.Replace("'", "''") + "' and k_partner = " + k_partner + " and k_banka = " + k_banka);

            }
            catch
            {
                k_bank_ucet = null;
                return null;
            }

            // The value is returned as VratHodnotu gave it; the caller stores it only when it is
            // an int.
            return k_bank_ucet;
        }
        
        
        
        /// <summary>
        /// Reads kategorieDodatku into c_torlador_kateg_dod: the list recurses once per child, and
        /// in kategDod the id element creates a row and nazev fills it. No existing row is looked
        /// up, so each id_kategDod adds a row.
        /// </summary>
        private object _importKategorieDodatku(XmlTextReader xRead, string typ, int k_ref)
        {
            int od = xRead.Depth;
            object rv = null;
            object nazev2 = null;
            while (_nactiDalsi(xRead, od))
            {
                if (!threadBezi)
                    return DBNull.Value;

                switch (typ)
                {
                    case "kategorieDodatku":

                        rv = _importKategorieDodatku(xRead, xRead.Name, k_ref);
                        break;


                    case "kategDod":

                       switch (xRead.Name)
                        {
                            case "id_kategDod":
                                nazev2 = xRead.ReadString();
                                dr_c_kateg_Dod = A8_ds.Tables["c_torlador_kateg_dod"].NewRow();
                                A8_ds.Tables["c_torlador_kateg_dod"].Rows.Add(dr_c_kateg_Dod);
                                // k_c_kategDod is also used by _importKategorieDodatku2, so rows
                                // of both category tables draw keys from one sequence.
                                k_c_kategDod--;
                                dr_c_kateg_Dod["kod"] = k_c_kategDod;
                                dr_c_kateg_Dod["znacka"] = nazev2.ToString();

                                break;

                            case "nazev":
                                dr_c_kateg_Dod[xRead.Name] = xRead.ReadString();
                                break;
                            default:
                               nazev2 = xRead.ReadString();
                               break;
                        }
                        break;

                }
            }
           return rv;
            
    
        }


        /// <summary>
        /// Reads links between the item k_ref and addenda into r_polozky_jrbu. Within a JRBU_PR,
        /// id_dodatek starts a pending row and mnozstvi and kategDod fill it. id_jrbu then adds the
        /// row if the JRBU is known and drops it otherwise. The pending row lives in the shared
        /// dr_PR_JRBU field, which is cleared at the start so a row from an earlier call is not
        /// reused.
        /// </summary>
        private object _importJRBU_PR(XmlTextReader xRead, string typ, int k_ref)
        {
            int od = xRead.Depth;
            object rv = null;
            dr_PR_JRBU = null;
            while (_nactiDalsi(xRead, od))
            {
                if (!threadBezi)
                    return DBNull.Value;

                switch (typ)
                {
                    case "JRBUKategoriePR":

                        rv = _importJRBU_PR(xRead, xRead.Name, k_ref);
                        break;
                   case "JRBU_PR":

                       switch (xRead.Name)
                       {
                           case "id_dodatek":
                               string text = xRead.ReadString();//k_dodatku
                               // The row is created but not added yet; it only reaches the table
                               // in the id_jrbu branch.
                               dr_PR_JRBU = A8_ds.Tables["r_polozky_jrbu"].NewRow();
                               k_c_kategDodJRBU--;
                               dr_PR_JRBU["kod"] = k_c_kategDodJRBU;
                               // kod and kod_novy get the same new value.
                               dr_PR_JRBU["kod_novy"] = k_c_kategDodJRBU;
                               dr_PR_JRBU["k_polozka"] = k_ref;
                               object kodDodatku= sls.sl_dodatky[text];
                               if (kodDodatku != null)
                               {
                                   dr_PR_JRBU["k_dodatek"] = kodDodatku;
                               }
                               else
                               {
                                   // An addendum code unknown to sls.sl_dodatky cancels the
                                   // pending row; the null checks below then skip mnozstvi and
                                   // kategDod for this element.
                                   dr_PR_JRBU = null;
                                   break;                            
                               }

                               break;
                           case "mnozstvi":
                               if (dr_PR_JRBU == null)
                                   break;
                               string sloupec = xRead.Name;
                               string textMnozstvi = xRead.ReadString();
                               // The quantity text is converted with Str2Decimal into the column
                               // named after the element.
                               dr_PR_JRBU[sloupec] = Str2Decimal(textMnozstvi);
                               break;

                           case "kategDod":
                               if (dr_PR_JRBU == null)
                                   break;
                               if (xRead.IsEmptyElement)
                                   break;
                               string znackaKategorie = xRead.ReadString();
                               object kodKategorie = sls.sl_kategDOd2[znackaKategorie];
                               // An unknown category code leaves k_kategorie unset but keeps the
                               // pending row.
                               if (kodKategorie != null)
                               {
                                   dr_PR_JRBU["k_kategorie"] = kodKategorie;
                               }
                               break;

                           case "id_jrbu":
                              if (xRead.IsEmptyElement)
                                  break;
                               string znackaJrbu=xRead.ReadElementString();
                               // Matches a row already loaded in A8_ds.r_jrbu by its znacka.
                               DataRow[] drs = A8_ds.Tables["r_jrbu"].Select("znacka='"+znackaJrbu+"'");
                               if (dr_PR_JRBU != null)
                               {
                                   // The pending row gets k_jrbu and is added only when a matching
                                   // row exists; otherwise it is discarded, so no link is made to
                                   // a JRBU missing from A8_ds.
                                   if (drs.Length > 0)
                                   {
                                       dr_PR_JRBU["k_jrbu"] = drs[0]["kod"];
                                       A8_ds.Tables["r_polozky_jrbu"].Rows.Add(dr_PR_JRBU); //pokud je d PR neexistujici (smazany) nevlozi se
                                   }
                                   else { dr_PR_JRBU = null; }                                   
                               }
                               else //pokud existuje ostrun kategorii PR z importu
                               {
                                   // With no pending row, for example after an unknown id_dodatek,
                                   // the first matching r_jrbu row is removed with DataRow.Delete.
                                   if (drs.Length > 0)
                                       drs[0].Delete();
                               }                               
                               break;

                           default:
                               text = xRead.ReadString();
                               break;
                       }


                        break;
                }

            }
            return rv;


        }

        /// <summary>
        /// Reads kategorie_poldod into c_kateg_dod in the same way as _importKategorieDodatku, also
        /// copying popis. The current row is kept in dr_c_kateg_Dod2, and keys come from the shared
        /// k_c_kategDod counter.
        /// </summary>
        private object _importKategorieDodatku2(XmlTextReader xRead, string typ, int k_ref)
        {
            int od = xRead.Depth;
            object rv = null;
            object nazev2 = null;
            while (_nactiDalsi(xRead, od))
            {
                if (!threadBezi)
                    return DBNull.Value;

                switch (typ)
                {
                    case "kategorie_poldod":

                        rv = _importKategorieDodatku2(xRead, xRead.Name, k_ref);
                        break;


                    case "kategDod":

                       switch (xRead.Name)
                        {
                            case "id_kategDod":
                                nazev2 = xRead.ReadString();
                                dr_c_kateg_Dod2 = A8_ds.Tables["c_kateg_dod"].NewRow();
                                A8_ds.Tables["c_kateg_dod"].Rows.Add(dr_c_kateg_Dod2);
                                k_c_kategDod--;
                                dr_c_kateg_Dod2["kod"] = k_c_kategDod;
                                dr_c_kateg_Dod2["znacka"] = nazev2.ToString();

                                break;

                            case "nazev":
                                dr_c_kateg_Dod2[xRead.Name] = xRead.ReadString();
                                break;
                            case "popis":
                                dr_c_kateg_Dod2[xRead.Name] = xRead.ReadString();
                                break;
                            default:
                               nazev2 = xRead.ReadString();
                               break;
                        }
                        break;

                }
            }
           return rv;
            
    
        }

         /// <summary>
         /// Reads skupiny_poldod into c_skupiny_dod: the list recurses once per child, and in
         /// skupinaDod the id element creates a row with a new kod, which nazev, popis and
         /// typ_zmeny then fill.
         /// </summary>
         private object _importSkupinDodatku(XmlTextReader xRead, string typ, int k_ref)
        {
            int od = xRead.Depth;
            object rv = null;
            object SkupDod = null;
            while (_nactiDalsi(xRead, od))
            {
                if (!threadBezi)
                    return DBNull.Value;

                switch (typ)
                {
                    case "skupiny_poldod":

                        rv = _importSkupinDodatku(xRead, xRead.Name, k_ref);
                        break;


                    case "skupinaDod":

                      switch (xRead.Name)
                        {
                            case "id_skupinyDod":
                                SkupDod = xRead.ReadString(); //kod c_torlador_skupiny_dod
                                dr_c_skupiny_Dod = A8_ds.Tables["c_skupiny_dod"].NewRow();
                                A8_ds.Tables["c_skupiny_dod"].Rows.Add(dr_c_skupiny_Dod);
                                k_c_skupinyDod--;
                                dr_c_skupiny_Dod["kod"] = k_c_skupinyDod;
                                dr_c_skupiny_Dod["znacka"] = SkupDod.ToString();

                                break;

                            case "nazev":
                                dr_c_skupiny_Dod[xRead.Name] = xRead.ReadString();
                                break;
                            case "popis":
                                dr_c_skupiny_Dod[xRead.Name] = xRead.ReadString();
                                break;
                            case "typ_zmeny":
                                object val = xRead.ReadString();
                                if (val == (object)string.Empty)
                                {
                                }
                                else
                                {

                                    // Convert.ToInt32 throws a FormatException if the text is not
                                    // numeric.
                                    dr_c_skupiny_Dod[xRead.Name] = Convert.ToInt32(val);
                                }
                                break;
                            default:
                               SkupDod = xRead.ReadString();
                               break;
                        }
                        break;
                }
            }
           return rv;
            
    
        }

         /// <summary>
         /// Reads skupiny_poldodSZ into c_skupiny_dod_SZ in the same way as _importSkupinDodatku,
         /// but without typ_zmeny. It shares the dr_c_skupiny_Dod field and the k_c_skupinyDod
         /// counter, so kods stay distinct across both group tables.
         /// </summary>
         private object _importSkupinDodatkuSZ(XmlTextReader xRead, string typ, int k_ref)
        {
            int od = xRead.Depth;
            object rv = null;
            object SkupDod = null;
            while (_nactiDalsi(xRead, od))
            {
                if (!threadBezi)
                    return DBNull.Value;

                switch (typ)
                {
                    case "skupiny_poldodSZ":

                        rv = _importSkupinDodatkuSZ(xRead, xRead.Name, k_ref);
                        break;


                    case "skupinaDodSZ":

                      switch (xRead.Name)
                        {
                            case "id_skupinyDod":
                                SkupDod = xRead.ReadString(); //kod c_torlador_skupiny_dod
                                dr_c_skupiny_Dod = A8_ds.Tables["c_skupiny_dod_SZ"].NewRow();
                                A8_ds.Tables["c_skupiny_dod_SZ"].Rows.Add(dr_c_skupiny_Dod);
                                k_c_skupinyDod--;
                                dr_c_skupiny_Dod["kod"] = k_c_skupinyDod;
                                dr_c_skupiny_Dod["znacka"] = SkupDod.ToString();

                                break;

                            case "nazev":
                                dr_c_skupiny_Dod[xRead.Name] = xRead.ReadString();
                                break;
                            case "popis":
                                dr_c_skupiny_Dod[xRead.Name] = xRead.ReadString();
                                break;                            
                            default:
                               SkupDod = xRead.ReadString();
                               break;
                        }
                        break;
                }
            }
           return rv;
            
    
        }

        /// <summary>
        /// Reads MerneJednotky into c_mj: the list recurses once per child, and in MJ the id
        /// element creates a row, after which four text elements are copied to columns of the same
        /// name.
        /// </summary>
        private object _importMerneJednotky(XmlTextReader xRead, string typ, int k_ref)
        {
            int od = xRead.Depth;
            object nazev=null;
            object rv = null;

            while (_nactiDalsi(xRead, od))
            {
                if (!threadBezi)
                    return DBNull.Value;

                switch (typ)
                {
                    case "MerneJednotky":

                        rv = _importMerneJednotky(xRead, xRead.Name, k_ref);
                        break;


                    case "MJ":

                         switch (xRead.Name)
                        {
                            case "id_mj":
                                nazev = xRead.ReadString();//k_mjednotky
                                dr_c_mj = A8_ds.Tables["c_mj"].NewRow();
                                A8_ds.Tables["c_mj"].Rows.Add(dr_c_mj);
                                k_c_mj--;
                                dr_c_mj["kod"] = k_c_mj;
                                dr_c_mj["znacka"] = nazev.ToString();

                                break;

                            case "znacka_jazyk":
                            case "nazev":
                            case "nazev_jazyk":
                            case "symbol":
                                dr_c_mj[xRead.Name] = xRead.ReadString();
                                break;
                            default:
                               nazev = xRead.ReadString();
                               break;
                        }
                        break;
                }
            }
           return rv;
            
    
        }

        /// <summary>
        /// Reads TypyZatrideni. Within each TypZatrideni, id_zatrideni creates a row that is not
        /// added yet, and the following elements fill it. The system element then completes the
        /// row: outside preRead, a matching row is sought in the database and imported into
        /// A8_ds.c_typy_zatrideni if found; otherwise the row built from the XML is added. system
        /// must therefore come after every element its lookup uses, and during preRead no row is
        /// added.
        /// </summary>
        private object _importTypyZatrideni(XmlTextReader xRead, string typ, int k_ref)
        {
            int od = xRead.Depth;
            object rv = null;
            string nazev=null;
            // Holds the id_druh_kategorie text for the category-bound lookup done later under
            // system.
            string kategorie = string.Empty;
            while (_nactiDalsi(xRead, od))
            {
                if (!threadBezi)
                    return DBNull.Value;

                switch (typ)
                {
                    case "TypyZatrideni":

                        rv = _importTypyZatrideni(xRead, xRead.Name, k_ref);
                        break;


                    case "TypZatrideni":

                        switch (xRead.Name)
                        {
                            case "id_zatrideni":
                                nazev = xRead.ReadString();//k_typyZatr
                                // The row is only filled here; it is added to the table, or
                                // replaced by a database row, in the system branch.
                                dr_c_typy_zatrideni = A8_ds.Tables["c_typy_zatrideni"].NewRow();
                                k_c_typy_zatrideni--;
                                dr_c_typy_zatrideni["kod"] = k_c_typy_zatrideni;
                                dr_c_typy_zatrideni["znacka"] = nazev;

                                break;

                            case "nazev_zatrideni":
                                dr_c_typy_zatrideni["nazev"] = xRead.ReadString();
                                break;
                            case "typ_vazby":
                            case "multivyber":
                                // For typ_vazby and multivyber, "1" stores true, other non-empty
                                // text stores false, and empty text leaves the column unchanged.
                                string val = xRead.ReadString();
                                if (val != "")
                                {
                                    if (val == "1")
                                        dr_c_typy_zatrideni[xRead.Name] = true;                                
                                        else
                                        dr_c_typy_zatrideni[xRead.Name] = false;                                
                                    }
                                break;
                            case "system":
                                 // Uses the same mapping for the system column.
                                 string sys = xRead.ReadString();
                                if (sys != "")
                                {
                                    if (sys == "1")
                                        dr_c_typy_zatrideni[xRead.Name] = true;                                
                                        else
                                        dr_c_typy_zatrideni[xRead.Name] = false;                                
                                    }
                                 if(preRead)
                                     break;
                                 DataSet ds = null;
                                 //splňují zatřídění stejné kod císelníku, definitivně jinak zůstane systemové zatřídění na spustených klientech, i když v DB se změní
                                 if (dr_c_typy_zatrideni["typ_zatrideni"] is byte && (byte)dr_c_typy_zatrideni["typ_zatrideni"] > 0)
                                 {
                                     // When the stored typ_zatrideni is a byte greater than zero,
                                     // the row is matched only on that value, and the database
                                     // row's znacka is replaced by the code from the XML before it
                                     // is imported.
                                     string strF1 = string.Format("typ_zatrideni = {0}", dr_c_typy_zatrideni["typ_zatrideni"]);
                                     ds= modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select c_typy_zatrideni.* from c_typy_zatrideni where " + strF1);
                                     if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                     {
                                        ds.Tables[0].Rows[0]["znacka"]=nazev;
                                     }                                     
                                 }
                                 else if(object.Equals(dr_c_typy_zatrideni["typ_vazby"],(byte)0))//vazaba na kategorii
                                 {                                     
                                     // When typ_vazby equals byte 0, the row is matched on znacka,
                                     // typ_vazby, tabulka1 and the kategorie text through a join
                                     // with c_kategorie; text values have their quotes doubled.
                                     string strF1 = string.Format("c_typy_zatrideni.znacka = '{0}' and typ_vazby = {1} and tabulka1 = '{2}' and c_kategorie.znacka = '{3}'"
                                        , dr_c_typy_zatrideni["znacka"].ToString().Replace("'", "''"), dr_c_typy_zatrideni["typ_vazby"], dr_c_typy_zatrideni["tabulka1"].ToString().Replace("'", "''"), kategorie.Replace("'", "''"));                                         
                                     ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select c_typy_zatrideni.* from c_typy_zatrideni inner join c_kategorie on c_kategorie.kod = c_typy_zatrideni.k_kategorie and " + strF1);
                                 }
                                 else
                                 {                                   
                                     // Any other row is matched on znacka, typ_vazby and both
                                     // table names.
                                     string strF1 = string.Format("c_typy_zatrideni.znacka = '{0}' and typ_vazby = {1} and tabulka1 = '{2}' and tabulka2 = '{3}'"
                                        , dr_c_typy_zatrideni["znacka"].ToString().Replace("'", "''"), dr_c_typy_zatrideni["typ_vazby"], dr_c_typy_zatrideni["tabulka1"].ToString().Replace("'", "''"), dr_c_typy_zatrideni["tabulka2"].ToString().Replace("'", "''"));
                                     ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select c_typy_zatrideni.* from c_typy_zatrideni where " + strF1);
                                 }                                                               
                                 if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                                 {
                                     // ImportRow copies the database row with its own kod, so the
                                     // counter-based kod of the XML row is not used when a match
                                     // exists.
                                     A8_ds.Tables["c_typy_zatrideni"].ImportRow(ds.Tables[0].Rows[0]);
                                 }
                                 else
                                 //aspon tento datset je definitivní, znova se neptam dts
                                     A8_ds.Tables["c_typy_zatrideni"].Rows.Add(dr_c_typy_zatrideni);

                                break;
                            case "element_triden":
                                dr_c_typy_zatrideni["tabulka1"] = xRead.ReadString();
                                break;                            
                            case "id_druh_kategorie":
                                kategorie = xRead.ReadString();
                                if (kategorie.Length > 0)
                                {
                                    // An empty text leaves k_kategorie unset; otherwise it is
                                    // resolved through sls.sl_kategorie_cesty.
                                    dr_c_typy_zatrideni["k_kategorie"] = _nullSafe(sls.sl_kategorie_cesty[kategorie]);
                                }
                                break;
                            case "element_zatrideni":
                                 // tabulka2 is later read by _importZatrideni to choose where
                                 // k_veta2 is looked up.
                                 dr_c_typy_zatrideni["tabulka2"] = xRead.ReadString();
                                break;
                            case "typ_zatrideni":
                                // The text is stored in the column, and the system branch then
                                // tests whether the stored value is a byte.
                                dr_c_typy_zatrideni["typ_zatrideni"] = xRead.ReadString();
                                break;
                            default:
                               xRead.ReadString();
                               break;
                        }
                        break;

                }
            }
           return rv;
            
    
        }

        /// <summary>
        /// Reads the Zatrideni of record k_ref into c_zatrideni. In each UdajeZatrideni,
        /// id_zatrideni names a row that must already be in A8_ds.c_typy_zatrideni, n1 sets a
        /// number, and OdkazZatrideni gives the target that is resolved into k_veta2. The row is
        /// added only in that branch, after null and duplicate checks. Unlike the other readers,
        /// this one does not check threadBezi.
        /// </summary>
        private object _importZatrideni(XmlTextReader xRead, string typ, int k_ref)
        {
            int od = xRead.Depth;
            object rv = null;
            string stringF=string.Empty;
            string nazev=null;
            while (_nactiDalsi(xRead, od))
            {
                switch (typ)
                {
                    case "Zatrideni":

                        rv = _importZatrideni(xRead, xRead.Name, k_ref);
                        break;


                    case "UdajeZatrideni":

                        switch (xRead.Name)
                        {
                            case "id_zatrideni":
                                nazev = xRead.ReadString();//n1
                                dr_c_zatrideni = A8_ds.Tables["c_zatrideni"].NewRow();
                                //zatrízení se zadáním 
                                stringF = "znacka = '" + nazev + "'";
                                // The row is found by znacka among the rows already in
                                // c_typy_zatrideni, such as those added by _importTypyZatrideni;
                                // the result is kept in the shared drs_typy field for the
                                // OdkazZatrideni branch.
                                drs_typy = A8_ds.Tables["c_typy_zatrideni"].Select(stringF);
                                if (drs_typy.Length == 0)
                                    //při exportu se pokouší exportovat nevyplněná zatřídění, aett  na serveru nic zatřídit nejde v tabulce typu zatřídění
                                    break;
                                k_c_zatrideni--;
                                dr_c_zatrideni["kod"] = k_c_zatrideni;
                                dr_c_zatrideni["kod_novy"] = k_c_zatrideni;
                                dr_c_zatrideni["k_typ_zatrideni"] = drs_typy[0]["kod"];
                                // k_veta1 is the record k_ref, and tabka copies tabulka1 of the
                                // matched row.
                                dr_c_zatrideni["k_veta1"] = k_ref;
                                dr_c_zatrideni["tabka"] = drs_typy[0]["tabulka1"];
                                // The shared _typ_vazby field carries the typ_vazby value on to
                                // the OdkazZatrideni branch.
                                _typ_vazby = (byte)drs_typy[0]["typ_vazby"];
                                break;

                            case "n1":
                                dr_c_zatrideni[xRead.Name] = Str2Decimal(xRead.ReadString());
                                break;

                            case "OdkazZatrideni":
                                // cestaZatrideni is cleared before _importOdkazZatrideni reads the
                                // reference; the value it holds afterwards is the target path or
                                // code used below.
                                cestaZatrideni = string.Empty;
                                
                                
                                _importOdkazZatrideni(xRead);
                                // Without a matched row the reference is still read, so the reader
                                // moves past it, but nothing is stored.
                                if (drs_typy.Length == 0)
                                    break;
                                if(_typ_vazby==0)//vazaba na kategorii
                                {
                                    // typ_vazby 0 resolves the target as a path through
                                    // sls.sl_kategorie_cesty.
                                    dr_c_zatrideni["k_veta2"] = _nullSafe(sls.sl_kategorie_cesty[cestaZatrideni]);
                                }
                                else
                                {
                                    string tb=drs_typy[0]["tabulka2"].ToString();
                                    switch (tb)
                                    {
                                        case "c_utvary":
                                            // For c_utvary the target is found in the database by
                                            // comparing dbo.uf_VratCestuUtvaru(kod) with the
                                            // reference text.
                                            string strF5 = string.Format(" dbo.uf_VratCestuUtvaru(kod) = '{0}'", cestaZatrideni.Replace("'", "''"));
                                            dr_c_zatrideni["k_veta2"] = _nullSafe(modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", tb, strF5));
                                        break;
                                    case "c_partneri":
                                            // For c_partneri the target comes from the
                                            // sls.sl_partneri dictionary, keyed by the trimmed
                                            // text.
                                            dr_c_zatrideni["k_veta2"] = _nullSafe(sls.sl_partneri[cestaZatrideni.Trim()]);
                                        break;
                                    case "c_mj":
                                        case "c_meny":
                                        case "c_banky":
                                        case "c_pracovnici":
                                        case "c_zeme":
                                            // These tables are matched on znacka in the database;
                                            // a tabulka2 not named in the switch leaves k_veta2
                                            // unset.
                                            string strF6 = string.Format("znacka = '{0}'", cestaZatrideni.Replace("'", "''"));
                                            dr_c_zatrideni["k_veta2"] = _nullSafe(modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("kod", tb, strF6));
                                            break;
                                    }
                                }
                                // Rows whose k_veta1 or k_veta2 is DBNull are dropped.
                                if (dr_c_zatrideni["k_veta2"] == DBNull.Value || dr_c_zatrideni["k_veta1"] == DBNull.Value)
                                    break;
                                // A row counts as a duplicate when k_typ_zatrideni, k_veta1 and
                                // k_veta2 all equal those of a row already in A8_ds; e.g. the same
                                // target listed twice under one type for one record yields only
                                // one row.
                                stringF = string.Format("k_typ_zatrideni = {0} and k_veta1 = '{1}' and k_veta2 = '{2}'", dr_c_zatrideni["k_typ_zatrideni"].ToString(), dr_c_zatrideni["k_veta1"].ToString(), dr_c_zatrideni["k_veta2"].ToString());
                                if (A8_ds.Tables["c_zatrideni"].Select(stringF).Length == 0 )//pokud neexistuje zatrideni duplikát
                                     A8_ds.Tables["c_zatrideni"].Rows.Add(dr_c_zatrideni);
                                break;
                            default:
                               nazev = xRead.ReadString();
                               break;
                        }
                        break;
                }
            }
           // rv is only set by the recursion into the Zatrideni list.
           return rv;
        }
    }
}
