/*
 * Keeps a process-wide cache of opened tree elements (IPrvek) and hands them to callers.
 * VratIPrvek picks an opener by node type. Most openers first look in the cache through
 * VratVytvorenyIPrvek; on a miss they build the element with its Create method and store it with
 * ZapamatujVytvorenyPrvek, then call PrihlasAktualnihoUzivatele on it. Each cache key includes the
 * calling user's company and user code, so every user gets separate instances. OdhlasUzivatele and
 * OdhlasPrvkyUzivatele drop entries again, and every access to the shared SortedList takes a lock
 * on its SyncRoot.
 */
using System;
using System.Collections;
using System.Data;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer;
using System.Collections.Generic;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    public class AspeVratInterface
    {
        /// <summary>
        /// Every member is static, so the constructor is protected and the class is not meant to be
        /// instantiated by outside callers.
        /// </summary>
        protected AspeVratInterface()
        {
        }
        /// <summary>
        /// sortlist pro uchovani IPrvku v pameti
        /// </summary>
        private static SortedList _vytvorenePrvky = new SortedList();
        /// <summary>
        /// Combines record code and node type with the calling user's company id and user code
        /// taken from SdileneObjekty. The same record opened by two users therefore produces two
        /// different keys and two cached elements.
        /// </summary>
        private static Klic IDPrvku(int kodVety, TYP_UZLU typUzlu)
        {
            return new Klic(kodVety, typUzlu, SdileneObjekty.IDfirmyVolajicihoUzivatele, SdileneObjekty.KodVolajicihoUzivatele);
        }
        /// <summary>
        /// zkusi z pameti najit vytvoreny prvek. 
        /// </summary>
        public static IPrvek VratVytvorenyIPrvek(int kod_vety, TYP_UZLU typ_uzlu)
        {
            // The key is computed outside the lock because it only reads the caller's identity and
            // the arguments.
            Klic klic = IDPrvku(kod_vety, typ_uzlu);
            lock (_vytvorenePrvky.SyncRoot) //toto neni uplne korektni lock, ale postacuje to
            {
                // Returns null both when the key is absent and when the stored value is not an
                // IPrvek, so callers treat either case as a cache miss.
                if (_vytvorenePrvky.ContainsKey(klic))
                    return _vytvorenePrvky[klic] as IPrvek;
            }
            return null;
        }
        /// <summary>
        /// Metoda pro odhlášení uživatele (po vyvolání funkce IWKROK z AspeZastupce) 
        /// </summary>
        public static void OdhlasUzivatele(int k_uzivatele)
        {
            lock (_vytvorenePrvky.SyncRoot) //toto neni uplne korektni lock, ale postacuje to
            {
                //odhlášení uživatele u všech prvků, s událostmi, ke kterým je aktuální uživatel přihlášen
                foreach (Klic k in new ArrayList(_vytvorenePrvky.Keys))
                    //je aktualni?
                    if (k.KodFirmy == SdileneObjekty.IDfirmyVolajicihoUzivatele )
                    {
                        // Entries that are not Remote objects are skipped and stay in the cache.
                        Remote r = (IPrvek)_vytvorenePrvky[k] as Remote;
                        if (r != null)
                        {
                            //jestli má prvek posluchače událostí, tak je odhlásí
                            r.OdhlasUzivatele(k_uzivatele);
                            //jestliže nemá prvek žádné aktivní uživatele, odstraní se z pole vytvořených
                            if (r.PocetPrihlasenychUzivatelu == 0)
                                _vytvorenePrvky.Remove(k);
                        }
                    }
            }
        }
        /// <summary>
        /// Odhlásí uživatele z prvků, které má na starost.
        /// </summary>
        /// <param name="kodUzivatele">Kód uživatele, který je odhlášen.</param>
        /// <param name="kodFirmy">Kód firmy, který je odhlášen.</param>
        public static void OdhlasPrvkyUzivatele(int kodUzivatele, int kodFirmy)
        {
            // Matching keys are gathered first and removed in a second loop, so the SortedList is
            // never modified while its Keys collection is being enumerated.
            List<Klic> kholze = new List<Klic>();
            lock (_vytvorenePrvky.SyncRoot) //toto neni uplne korektni lock, ale postacuje to
            {
                foreach (Klic k in _vytvorenePrvky.Keys)
                {
                    // Unlike OdhlasUzivatele, this matches on both company and user code, so only
                    // the elements created for that exact user are dropped.
                    if (k.KodFirmy == kodFirmy && k.KodUzivatele  == kodUzivatele )
                        kholze.Add(k);
                }
                foreach (Klic k in kholze)
                {
                    if (_vytvorenePrvky.ContainsKey(k) )
                    {
                        IPrvek pr = (IPrvek)_vytvorenePrvky[k];
                        Remote z = pr as Remote;
                        // Only Remote elements are removed and disconnected; any other entry stays
                        // cached.
                        if (z != null)
                        {
                            // A variant's calculation formula object is disconnected as well,
                            // before the variant itself.
                            if (pr is IVarianta && ((pr as IVarianta).KalkVzorec != null))
                                System.Runtime.Remoting.RemotingServices.Disconnect(((pr as IVarianta).KalkVzorec as Remote));
                            _vytvorenePrvky.Remove(k);
                            // RemotingServices.Disconnect stops the object from serving further
                            // remote calls after it has left the cache.
                            System.Runtime.Remoting.RemotingServices.Disconnect(z);
                            pr = null;
                        }
                    }
                }
            }
        }

        private static void ZapamatujVytvorenyPrvek(IPrvek prvek, int kod_vety, TYP_UZLU typ_uzlu)
        {
            // With the RemotePrvek switch off nothing is cached, so every open creates a fresh
            // element.
            if (AspeServer.Switches.RemotePrvek.Enabled == false) return;

            Klic klic = IDPrvku(kod_vety, typ_uzlu);
            if(prvek == null) throw new AspeException(ErrorID.InternalFunctionalityError, SdileneObjekty.ChyboveHlaseni(ErrorID.InternalFunctionalityError));
            
            lock (_vytvorenePrvky.SyncRoot) //toto neni uplne korektni lock, ale postacuje to
            {
                // If another thread already stored an element under the same key, that entry is
                // kept and this instance is not stored, although the caller still returns its own
                // new instance.
                if (!_vytvorenePrvky.ContainsKey(klic))
                    _vytvorenePrvky.Add(klic, prvek);
            }
        }

        //--------------------------------volani z AspeZastupce.File-------------------------------------------
        /// <summary>
        /// Pokusí se otevřít prvek daného typu podle kódu. Pokud existuje, vrací ho,
        /// pokud ne, vytvoří ho podle kódu.
        /// </summary>
        /// <param name="typ_uzlu"></param>
        /// <param name="kod"></param>
        /// <returns></returns>
        [ModifyAttribute("HO", "11.11.2004", TypUpravy.nova)]
        public static IPrvek VratIPrvek(TYP_UZLU typ_uzlu, int kod, int k_predch)
        {
            // The meaning of kod depends on the type. For milnik, etapa, stavebniDil and
            // polozkaRozp it is a tree (r_strom) code with k_predch as its parent. For most other
            // types it is the record code itself. For zamereni and the two pohyb types, k_predch
            // is passed on as a related record code. Any type not listed throws.
            switch (typ_uzlu)
            {
                case TYP_UZLU.milnik:
                    return VratIMilnik(kod, k_predch);
                case TYP_UZLU.cinnost:
                    return OtevriCinnost(kod);
                case TYP_UZLU.usek:
                    return OtevriUsek(kod);
                case TYP_UZLU.polozkaKalkulace:
                    return OtevriPolozkuKalkulace(kod);
                case TYP_UZLU.zakazka:
                    return OtevriZakazku(kod);
                case TYP_UZLU.utvar: //utvar
                    return OtevriUtvar(kod);
                case TYP_UZLU.varianta: //varianta
                    return OtevriVariantu(kod, k_predch);
                case TYP_UZLU.etapa:
                    return VratIEtapa(kod, k_predch);
                case TYP_UZLU.stavebniDil:
                    return VratIStavebniDil(kod, k_predch);
                case TYP_UZLU.polozkaRozp:
                    return VratIPolozkaRozpoctu(kod, k_predch);
                case TYP_UZLU.protokol:
                    // Protocols, valorization protocols and protocol items are opened by AspeAspe
                    // and are neither cached nor logged in by this class.
                    return VratIZjistovaciProtokol(kod) as IPrvek;
                case TYP_UZLU.valorizace:
                    return VratIValorizacniZP(kod) as IPrvek;
                case TYP_UZLU.polozkaProtokolu:
                    return VratIPolozkaZP(kod) as IPrvek;
                case TYP_UZLU.zamereni:
                    return OtevriInvZamer(kod, k_predch);
                case TYP_UZLU.pohybVydej:
                    return OtevriPohybVydaj(kod, k_predch);
                case TYP_UZLU.pohybPrijem:
                    return OtevriPohybPrijem(kod, k_predch);
                case TYP_UZLU.dodatek:
                    return OtevriDodatek(kod);
                case TYP_UZLU.polozkaDodatku:
                    return OtevriPolozkuDodatku(kod);
                case TYP_UZLU.Fakturace:
                    return OtevriFakturaci(kod);
                case TYP_UZLU.sazby:
                    // All data-base types share one opener and are kept apart in the cache by
                    // their node type.
                    return OtevriDatoveZakladny(typ_uzlu, kod, k_predch);
                case TYP_UZLU.mechanizace:
                    return OtevriDatoveZakladny(typ_uzlu, kod, k_predch);
                case TYP_UZLU.material:
                    return OtevriDatoveZakladny(typ_uzlu, kod, k_predch);
                case TYP_UZLU.personal:
                    return OtevriDatoveZakladny(typ_uzlu, kod, k_predch);
                case TYP_UZLU.souprava:
                    return OtevriDatoveZakladny(typ_uzlu, kod, k_predch);
                case TYP_UZLU.dodavatel:
                    return OtevriDatoveZakladny(typ_uzlu, kod, k_predch);
                case TYP_UZLU.zarizeni:
                    return OtevriDatoveZakladny(typ_uzlu, kod, k_predch);
                case TYP_UZLU.doprava:
                    return OtevriDatoveZakladny(typ_uzlu, kod, k_predch);
                case TYP_UZLU.kalkulacniVzorce:
                    return OtevriKalkulacniVzorce(typ_uzlu, kod, k_predch) as IPrvek;
                default:
                    throw new AspeException(ErrorID.InternalFunctionalityError, SdileneObjekty.ChyboveHlaseni(ErrorID.InternalFunctionalityError));
            }
        }
        public static IPrvek VratIPrvek(TYP_UZLU typ_uzlu, int kod)
        {
            // Passes -1 as the parent code. For a variant, -1 triggers the lookup of its root tree
            // node; for tree-based types the query is run with k_predch = -1.
            return VratIPrvek(typ_uzlu, kod, -1);
        }
        /// <summary>
        /// pouze pro hromdne prevody v modulech calc a boq
        /// </summary>
        public static IPrvek VratIPrvek(int kod_r_strom, int k_predch_r_strom)
        {
            // The node type is read from r_strom first; if no row has this kod and parent,
            // VratTypUzluVety throws before any element is opened.
            return VratIPrvek(VratTypUzluVety(kod_r_strom, k_predch_r_strom), kod_r_strom, k_predch_r_strom);
        }
        private static IMilnik VratIMilnik(int kod_r_strom, int k_predch_r_strom)
        {
            // The tree node is translated to its record code, and the cache is keyed by that
            // record code rather than by the tree code. For example, kod 12 under parent 3 looks
            // up k_vety for "kod = 12 AND k_predch = 3".
            int k_vety = VratKodVety(kod_r_strom, k_predch_r_strom);
            Milnik p = VratVytvorenyIPrvek(k_vety, TYP_UZLU.milnik) as Milnik;
            if (p == null)
            {
                //prvek ještě nebyl vytvořen, musí se vytvořit nový
                p = Milnik.Create(k_vety, kod_r_strom, k_predch_r_strom);
                ZapamatujVytvorenyPrvek(p, k_vety, TYP_UZLU.milnik);
                
            }
            // Login runs on both cached and newly created elements, so every open adds the caller
            // as a user of the element.
            p.PrihlasAktualnihoUzivatele();

            return p;
        }
        private static IEtapa VratIEtapa(int kod_r_strom, int k_predch_r_strom)
        {
            // Same cache-or-create pattern as VratIMilnik, keyed by the record code resolved from
            // the tree node.
            int k_vety = VratKodVety(kod_r_strom, k_predch_r_strom);
            Etapa p = VratVytvorenyIPrvek(k_vety, TYP_UZLU.etapa) as Etapa;
            if (p == null)
            {
                //prvek ještě nebyl vytvořen, musí se vytvořit nový
                p = Etapa.Create(k_vety, kod_r_strom, k_predch_r_strom);
                ZapamatujVytvorenyPrvek(p, k_vety, TYP_UZLU.etapa);
               
            }
            p.PrihlasAktualnihoUzivatele();

            return p;

        }
        private static IPolozkaRozpoctu VratIPolozkaRozpoctu(int kod_r_strom, int k_predch_r_strom)
        {
            // Same cache-or-create pattern as VratIMilnik, keyed by the record code resolved from
            // the tree node.
            int k_vety = VratKodVety(kod_r_strom, k_predch_r_strom);
            PolozkaRozpoctu p = VratVytvorenyIPrvek(k_vety, TYP_UZLU.polozkaRozp) as PolozkaRozpoctu;
            if (p == null)
            {
                //prvek ještě nebyl vytvořen, musí se vytvořit nový
                p = PolozkaRozpoctu.Create(k_vety, kod_r_strom, k_predch_r_strom);
                ZapamatujVytvorenyPrvek(p, k_vety, TYP_UZLU.polozkaRozp);
                
            }
            p.PrihlasAktualnihoUzivatele();
            return p;
        }
        private static IStavebniDil VratIStavebniDil(int kod_r_strom, int k_predch_r_strom)
        {
            // Same cache-or-create pattern as VratIMilnik, keyed by the record code resolved from
            // the tree node.
            int k_vety = VratKodVety(kod_r_strom, k_predch_r_strom);
            StavebniDil p = VratVytvorenyIPrvek(k_vety, TYP_UZLU.stavebniDil) as StavebniDil;
            if (p == null)
            {
                //prvek ještě nebyl vytvořen, musí se vytvořit nový
                p = StavebniDil.Create(k_vety, kod_r_strom, k_predch_r_strom);
                ZapamatujVytvorenyPrvek(p, k_vety, TYP_UZLU.stavebniDil);
                
            }
            p.PrihlasAktualnihoUzivatele();
            return p;
        }


        private static IVarianta VratIVarianta(int kod_r_strom, int k_predch_r_strom)
        {
            return OtevriVariantu(kod_r_strom, k_predch_r_strom);  
        }

        //pouze pro spravovani souboru procesu
        private static Varianta OtevriVariantu(int k_varianty)
        {
            //zjistim odpovidajici uzel ve stromu
            string sel_kriteria = string.Format("k_vety = {0} AND k_predch = 0 AND k_typ_uzlu = {1}", k_varianty, (int)TYP_UZLU.varianta);
            // Reads the variant's root tree row, the one with k_predch = 0 and variant node type,
            // for the given variant record code.
            string[] col = new string[]{"kod", "k_predch"};
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_strom", col, sel_kriteria);
            int kod;
            int k_predch;
            object o;
            // With no matching tree row the method returns null instead of throwing.
            if (ds.Tables[0].Rows.Count > 0)
            {
                o = ds.Tables[0].Rows[0]["kod"];
                if (o != null)
                {
                    kod = (int)o;
                }
                else
                {
                    throw new AspeException(ErrorID.InternalFunctionalityError, SdileneObjekty.ChyboveHlaseni(ErrorID.InternalFunctionalityError));
                }
            }
            else
            {
                return null;
            }
            //tohle jiz nemuze byt null;
            o = ds.Tables[0].Rows[0]["k_predch"];
            if (o != null)
                k_predch = (int)ds.Tables[0].Rows[0]["k_predch"];
            else
                throw new AspeException(ErrorID.InternalFunctionalityError, SdileneObjekty.ChyboveHlaseni(ErrorID.InternalFunctionalityError));

            // The k_predch read here matches the k_predch = 0 filter, so the two-argument overload
            // does not take its -1 branch and the recursion stops.
            return OtevriVariantu(kod, k_predch);
        }
        private static Varianta OtevriVariantu(int kod_r_strom, int k_predch_r_strom)
        {
            //v r_stromu pro varianty zbytezne pocita k_predch - ve skutecnosti je to strom s volnou koren. Pokud dojde k_predch = -1 tedy zjisti se kod
            //romu a k_predch = 0
            if (k_predch_r_strom == -1)
                return OtevriVariantu(kod_r_strom);
            // When k_predch is -1, kod_r_strom is passed to the one-argument overload, which
            // treats it as the variant's record code rather than a tree code.
            int k_varianty;
            Varianta v;
            // The filter includes the variant node type, so a non-variant node with the same kod
            // and parent does not match.
            string sel_kriteria = string.Format("kod = {0} AND k_predch = {1} AND k_typ_uzlu = {2}", kod_r_strom, k_predch_r_strom, (int)TYP_UZLU.varianta);
            object o = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_vety", "r_strom", sel_kriteria);
            if (o != null)
            {
                k_varianty = (int)o;
                // The cache is keyed by the variant's record code, so all opens of the same
                // variant return one instance per user.
                v = VratVytvorenyIPrvek(k_varianty, TYP_UZLU.varianta) as Varianta;
                if (v == null)
                {
                    //prvek ještě nebyl vytvořen, musí se vytvořit nový
                    v = Varianta.Create(k_varianty, kod_r_strom, k_predch_r_strom);
                    ZapamatujVytvorenyPrvek(v, k_varianty, TYP_UZLU.varianta);
                }
                v.PrihlasAktualnihoUzivatele();

                return v;
            }
            else
                throw new AspeException(ErrorID.InternalFunctionalityError, SdileneObjekty.ChyboveHlaseni(ErrorID.InternalFunctionalityError));
        }
        private static int VratKodVety(int kod_r_strom, int k_predch_r_strom)
        {
            // Filters only on kod and parent, without node type. For example, kod 12 and parent 3
            // produce "kod = 12 AND k_predch = 3 ".
            string sel_kriteria = string.Format("kod = {0} AND k_predch = {1} ", kod_r_strom, k_predch_r_strom);
            object o = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_vety", "r_strom", sel_kriteria);
            // Both a missing row (null) and a database NULL are rejected with an exception instead
            // of returning a default code.
            if (o != null && o != DBNull.Value)
            {
                return (int)o;
            }
            else
                throw new AspeException(ErrorID.InternalFunctionalityError, SdileneObjekty.ChyboveHlaseni(ErrorID.InternalFunctionalityError));
        }
        private static TYP_UZLU VratTypUzluVety(int kod_r_strom, int k_predch_r_strom)
        {
            string sel_kriteria = string.Format("kod = {0} AND k_predch = {1}", kod_r_strom, k_predch_r_strom);
            object o = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_typ_uzlu", "r_strom", sel_kriteria);
            if (o != null && o != DBNull.Value)
            {
                // The stored k_typ_uzlu value is unboxed directly to the enum.
                return (TYP_UZLU)o;
            }
            else
                throw new AspeException(ErrorID.InternalFunctionalityError, SdileneObjekty.ChyboveHlaseni(ErrorID.InternalFunctionalityError));
        }
        private static PolozkaKalkulace OtevriPolozkuKalkulace(int k_polozky)
        {
            // The record code is used directly as the cache key, without any tree lookup.
            PolozkaKalkulace p = VratVytvorenyIPrvek(k_polozky, TYP_UZLU.polozkaKalkulace) as PolozkaKalkulace;
            if (p == null)
            {
                //prvek ještě nebyl vytvořen, musí se vytvořit nový
                p = PolozkaKalkulace.Create(k_polozky);
                ZapamatujVytvorenyPrvek(p, k_polozky, TYP_UZLU.polozkaKalkulace);
                
            }
            p.PrihlasAktualnihoUzivatele();

            return p;
        }

        
        private static Cinnost OtevriCinnost(int k_cinnosti)
        {
            Cinnost c = VratVytvorenyIPrvek(k_cinnosti, TYP_UZLU.cinnost) as Cinnost;
            if (c == null)
            {
                //prvek ještě nebyl vytvořen, musí se vytvořit nový
                c = Cinnost.Create(k_cinnosti);
                ZapamatujVytvorenyPrvek(c, k_cinnosti, TYP_UZLU.cinnost);
                
            }
            c.PrihlasAktualnihoUzivatele();

            return c;
        }



        private static Usek OtevriUsek(int k_usek)
        {
            Usek u = VratVytvorenyIPrvek(k_usek, TYP_UZLU.usek) as Usek;
            if (u == null)
            {
                //prvek ještě nebyl vytvořen, musí se vytvořit nový
                u = Usek.Create(k_usek);
                ZapamatujVytvorenyPrvek(u, k_usek, TYP_UZLU.usek);
                
            }
            u.PrihlasAktualnihoUzivatele();

            return u;
        }

        private static CZakazka OtevriZakazku(int k_zakazky)
        {
            int kod = k_zakazky;
            // Negative codes are rejected with an exception; zero is accepted.
            if (kod >= 0)
            {
                CZakazka p = VratVytvorenyIPrvek(kod, TYP_UZLU.zakazka) as CZakazka;
                if (p == null)
                {
                    //prvek ještě nebyl vytvořen, musí se vytvořit nový
                    p = CZakazka.Create(kod);
                    ZapamatujVytvorenyPrvek(p, kod, TYP_UZLU.zakazka);
                    
                }
                p.PrihlasAktualnihoUzivatele();

                return p;
            }
            else
                throw new AspeException(ErrorID.InternalFunctionalityError, SdileneObjekty.ChyboveHlaseni(ErrorID.InternalFunctionalityError));
        }
        private static CUtvar OtevriUtvar(int k_utvaru)
        {
            int kod = k_utvaru;
            // Negative codes are rejected with an exception; zero is accepted.
            if (kod >= 0)
            {
                CUtvar p = VratVytvorenyIPrvek(kod, TYP_UZLU.utvar) as CUtvar;
                if (p == null)
                {
                    //prvek ještě nebyl vytvořen, musí se vytvořit nový
                    p = CUtvar.Create(kod);
                    ZapamatujVytvorenyPrvek(p, kod, TYP_UZLU.utvar);
                    
                }
                p.PrihlasAktualnihoUzivatele();

                return p;
            }
            else
                throw new AspeException(ErrorID.InternalFunctionalityError, SdileneObjekty.ChyboveHlaseni(ErrorID.InternalFunctionalityError));
        }

        private static IZjistovaciProtokol VratIZjistovaciProtokol(int kod)
        {
            return modulAspeServer.modulAspeSpravce.AspeAspe.OtevriZjistovaciProtokol(kod);
        }
        private static IPolozkaZP VratIPolozkaZP(int kod)
        {
            return modulAspeServer.modulAspeSpravce.AspeAspe.OtevriPolozkuZP(kod);
        }
        private static InvZamer OtevriInvZamer(int kodInvZameru, int kodZakazky)
        {
            // kodZakazky is used only when creating the element; a cached instance is returned
            // whatever its value.
            InvZamer p = VratVytvorenyIPrvek(kodInvZameru, TYP_UZLU.zamereni) as InvZamer;
            if (p == null)
            {
                p = InvZamer.Create(kodInvZameru, kodZakazky);
                ZapamatujVytvorenyPrvek(p, kodInvZameru, TYP_UZLU.zamereni);
            }
            p.PrihlasAktualnihoUzivatele();
            return p;
        }
        private static Pohyb OtevriPohybVydaj(int kodVydaje, int kodInvZameru)
        {
            // The lookup casts to PohybVydaj, while the method returns the shared base type Pohyb.
            PohybVydaj p = VratVytvorenyIPrvek(kodVydaje, TYP_UZLU.pohybVydej) as PohybVydaj;
            if (p == null)
            {
                p = PohybVydaj.Create(kodVydaje, kodInvZameru);
                ZapamatujVytvorenyPrvek(p, kodVydaje, TYP_UZLU.pohybVydej);
            }
            p.PrihlasAktualnihoUzivatele();
            return p;
        }
        /// <summary>
        /// Mirrors OtevriPohybVydaj for incoming movements, under its own node type key.
        /// </summary>
        private static Pohyb OtevriPohybPrijem(int kodPrijmu, int kodInvZameru)
        {
            PohybPrijem p = VratVytvorenyIPrvek(kodPrijmu, TYP_UZLU.pohybPrijem) as PohybPrijem;
            if (p == null)
            {
                p = PohybPrijem.Create(kodPrijmu, kodInvZameru);
                ZapamatujVytvorenyPrvek(p, kodPrijmu, TYP_UZLU.pohybPrijem);
            }
            p.PrihlasAktualnihoUzivatele();
            return p;
        }
        private static Dodatek OtevriDodatek(int kodDodatek)
        {
            Dodatek p = VratVytvorenyIPrvek(kodDodatek, TYP_UZLU.dodatek) as Dodatek;
            if (p == null)
            {
                p = Dodatek.Create(kodDodatek);
                ZapamatujVytvorenyPrvek(p, kodDodatek, TYP_UZLU.dodatek);
            }
            p.PrihlasAktualnihoUzivatele();
            return p;           
        }
        [ModifyAttribute("HO", "11.11.2004", TypUpravy.zmena)]
        private static AspeServer.Jadro.HO.Fakturace OtevriFakturaci(int kodFakturace)
        {
            AspeServer.Jadro.HO.Fakturace p = VratVytvorenyIPrvek(kodFakturace, TYP_UZLU.Fakturace) as AspeServer.Jadro.HO.Fakturace;
            if (p == null)
            {
                p = AspeServer.Jadro.HO.Fakturace.Create(kodFakturace);
                ZapamatujVytvorenyPrvek(p, kodFakturace, TYP_UZLU.Fakturace);
            }
            p.PrihlasAktualnihoUzivatele();
            return p;
        }
        private static PolozkaDodatek OtevriPolozkuDodatku(int kodPolozkyDod)
        {
            PolozkaDodatek p = VratVytvorenyIPrvek(kodPolozkyDod, TYP_UZLU.polozkaDodatku) as PolozkaDodatek;
            if (p == null)
            {
                p = PolozkaDodatek.Create(kodPolozkyDod);
                ZapamatujVytvorenyPrvek(p, kodPolozkyDod, TYP_UZLU.polozkaDodatku);
            }
            p.PrihlasAktualnihoUzivatele();
            return p;
        }

        private static IValorizacniZP VratIValorizacniZP(int kod)
        {
            return modulAspeServer.modulAspeSpravce.AspeAspe.OtevriValorizacniZP(kod);
        }

        private static DatoveZakladny OtevriDatoveZakladny(TYP_UZLU typUzlu, int kod, int k_predch)
        {
            // Only the node type and kod reach the cache key and the creation call.
            DatoveZakladny p = VratVytvorenyIPrvek(kod, typUzlu) as DatoveZakladny;
            if (p == null)
            {
                p = DatoveZakladny.Create(typUzlu, kod);   
                ZapamatujVytvorenyPrvek(p, kod, typUzlu);

            }
            p.PrihlasAktualnihoUzivatele();

            return p;
        }
        private static KalkulacniVzorce OtevriKalkulacniVzorce(TYP_UZLU typUzlu, int kod, int kodKV)
        {
            // The third argument arrives as the k_predch of VratIPrvek and is passed to creation
            // as the formula code.
            KalkulacniVzorce p = VratVytvorenyIPrvek(kod, typUzlu) as KalkulacniVzorce;
            if (p == null)
            {
                p = KalkulacniVzorce.Create(kod, kodKV);
                ZapamatujVytvorenyPrvek(p as IPrvek, kod, typUzlu);
            }
            p.PrihlasAktualnihoUzivatele();

            return p;
        }
    }
}
