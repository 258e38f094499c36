/*
 * Keeps a text together with a list of segments that cut it into consecutive runs of plain text,
 * expression and result. It evaluates the expressions, writes each result back into the text, and
 * saves or loads both as compact XML. The segment methods locate, split, delete and merge entries
 * by character offset but never edit the text, so callers that change the text must update the
 * segments in step; ZnackaObnov and XMLKonfiguruj are the methods that update both. ZnackaObnov
 * runs VycisliVyrazy, which joins the expression runs before each result segment and evaluates
 * them through Vycisleni, using a symbol table seeded from the Promenna variables and from earlier
 * results; ZnackaObnov then replaces each result segment's characters with the formatted value.
 * The last result is exposed through PosledniVysledek and announced through
 * PosledniVysledekChanged.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using MathExpr;
using AspeSdilene;
using QuareNia.Tools;
using AspeClient.SdileneCtrls.MR;
using AspeShared.Dodatky;
using Matika = AspeClient.Tools.Matika;
using StringResource = AspeClient.SdileneCtrls.StringResource;

namespace QuareNia.SdileneCtrls.MR
{
	/// <summary>
	/// Summary description for Promenna.
	/// </summary>
    public class Promenna
    {
        /// <summary>
        /// Symbol under which VycisliVyrazy enters Hodnota into the expression symbol table;
        /// PridejUpravPromennou matches existing entries by it.
        /// </summary>
        private string znacka;
        private string popis;
        private float hodnota;

        /// <summary>
        /// Značka promenné
        /// </summary>
        public string Znacka
        {
            get { return znacka; }
            set { znacka = value; }
        }
        /// <summary>
        /// Popis promenné
        /// </summary>
        public string Popis
        {
            get { return popis; }
            set { popis = value; }
        }
        /// <summary>
        /// Hodnota promenné
        /// </summary>
        public float Hodnota
        {
            get { return hodnota; }
            set { hodnota = value; }
        }
        /// <summary>
        /// Parametrický konstruktor
        /// </summary>
        /// <param name="znacka"></param>
        /// <param name="popis"></param>
        /// <param name="hodnota"></param>
        public Promenna(string znacka, string popis, float hodnota)
        {
            Znacka = znacka;
            Popis = popis;
            Hodnota = hodnota;
        }
    }

}
namespace QuareNia.SdileneCtrls.MR
{
    /// <summary>
    /// Owns the text, its segment list znacky and the variable list; the segment lengths are
    /// expected to add up to the text length, since every offset lookup here sums them from the
    /// start.
    /// </summary>
    public class Znacky
    {
        #region *************** Vlastnosti ***********************
        /// <summary>
        /// Raised by the private posledniVysledek setter when the stored unrounded value changes,
        /// unless SuppressChanges is set.
        /// </summary>
        public event PosledniVysledekChangedHandler PosledniVysledekChanged;
        public delegate void PosledniVysledekChangedHandler(object sender,EventArgs e);

        /// <summary>
        /// Táto vlastnost vrací a nastavuje proměnné prMnozstvi vlastnost Hodnota
        ///</summary>
        public float PrMnozstvi
        {
            // Reads and writes the built-in variable object itself; a new value reaches
            // expressions only at the next VycisliVyrazy, which copies all variables into a fresh
            // symbol table, and only while the object is still in promenne.
            get { return prMnozstvi.Hodnota; }
            set { prMnozstvi.Hodnota = value; }
        }

        /// <summary>
        /// Tato vlasnost vrací a nastavuje proměnné prVykon vlastnost Hodnota
        ///</summary>
        public float PrVykon
        {
            get { return prVykon.Hodnota; }
            set { prVykon.Hodnota = value; }
        }

        /// <summary>
        /// Táto vlasnost vrací a nastavuje proměnné prPocetDni
        /// vlastnost Hodnota
        ///</summary>
        public float PrPocetDni
        {
            get { return prPocetDni.Hodnota; }
            set { prPocetDni.Hodnota = value; }
        }

        /// <summary>
        /// Vlastnost typu boolean, která vrací a nastavuje true/false
        /// pokud byla konfigurace a text modifikován
        ///</summary>
        public bool Modifikovano
        {
            // Starts as true, and while it is true assigning text raises no TextChanged; it must
            // be set to false for the event to fire.
            get { return modifikovano; }
            set { modifikovano = value; }
        }

        /// <summary>
        /// Vlastnost typu string, která spravuje text (modifikuje jej) 
        /// a také generuje událost TextChanged pokud
        /// je Modifikovano nastaveno false pres vlastnost Modifikovano
        ///</summary>
        public string text
        {
            get
            {
                return textInt;
            }
            set
            {
                // The value is stored before the event is raised, so handlers read the new text;
                // ZnackaObnov and XMLKonfiguruj assign through this setter and can therefore raise
                // it.
                textInt = value;
                if (!modifikovano)
                {
                    GenerateTextChanged();
                }
            }
        }

        public int PocetDesetinnychMist
        {
            get { return pocetDesetinnychMist; }
            set { pocetDesetinnychMist = value; }
        }


        private double posledniVysledek
        {
            get { return _posledniVysledek; }
            set
            {
                // Compared before storing; because NaN is unequal to itself, assigning NaN while
                // NaN is stored still counts as a change and raises the event.
                bool modifikovato = _posledniVysledek != value;

                _posledniVysledek = value;

                if (modifikovato)
                    PosledniVysledekChangedGenerate();
            }
        }

        public double PosledniVysledek
        {
            // Rounded to PocetDesetinnychMist places on every read, while InitPosledniVysledek
            // returns the stored value unrounded, which stays NaN until ZnackaObnov has run.
            get { return Matika.Round(posledniVysledek,pocetDesetinnychMist); }
        }
        public double InitPosledniVysledek
        {
            get { return _posledniVysledek; }
        }
        public string JmenoPoslednihoVysledku
        {
            get { return jmenoPoslednihoVysledku; }
        }
        public string VyslednyText
        {
            get { return vyslednyText; }
        }

        private void PosledniVysledekChangedGenerate()
        {
            if (!SuppressChanges && PosledniVysledekChanged != null)
            {
                EventArgs e = new EventArgs();
                PosledniVysledekChanged(this, e);
            }
        }
        #endregion

        #region *************** Promenne ***********************

        ///<summary>Promenné na interně vypocitávané hodnoty</summary>
        private Promenna prMnozstvi, prVykon, prPocetDni;

        #endregion *************** Promenne ***********************

        #region *************** TEXT ***********************

        public event EventHandler TextChanged;
        private void GenerateTextChanged()
        {
            if (TextChanged != null)
            {
                EventArgs e = new EventArgs();
                TextChanged(this, e);
            }
        }

        /// <summary>
        /// Also removes the three built-in variables added by the constructor; PrMnozstvi, PrVykon
        /// and PrPocetDni keep working on their objects, but those values no longer reach the
        /// symbol table unless added again.
        /// </summary>
        public void SmazPromenne()
        {
            if (promenne != null)
                promenne.Clear();

        }

        /// <summary>
        /// Updates the first entry whose Znacka compares equal through CompareTo, otherwise appends
        /// a new Promenna; the list is created on first use.
        /// </summary>
        public void PridejUpravPromennou(string znacka, string popis, float hodnota)
        {
            if (promenne == null)
                promenne = new ArrayList(7);
            bool zmena = false;
            for (int i = 0; i < promenne.Count; i++)
            {
                if (((Promenna)promenne[i]).Znacka.CompareTo(znacka) == 0)
                {
                    ((Promenna)promenne[i]).Popis = popis;
                    ((Promenna)promenne[i]).Hodnota = hodnota;
                    zmena = true;
                    break;
                }
            }
            if (!zmena)
                promenne.Add(new Promenna(znacka, popis, hodnota));
        }

        #region *************** znacky ***********************

        /// <summary>
        /// One segment of the text: delka characters in mode mod; jmeno names a result segment and
        /// vycisleno records whether its last evaluation succeeded.
        /// </summary>
        public struct Znacka
        {
            public int delka;
            public VykazVymerEdit.MOD mod;
            public string jmeno;
            public bool vycisleno;

            public Znacka(int delka, VykazVymerEdit.MOD mod, string jmeno)
            {
                this.delka = delka;
                this.mod = mod;
                this.jmeno = jmeno;
                vycisleno = false;
            }
        }
        /// <summary>
        /// Holds boxed Znacka values in text order; because Znacka is a struct, changing a field
        /// means taking a copy, editing it and storing it back at the same index, as every method
        /// here does.
        /// </summary>
        public ArrayList znacky= new ArrayList();
		
        // ***** ZnackaNajdi *****************
        public int ZnackaNajdi(int pozice, ref int acu)
        {
            // Returns the index of the segment containing character pozice and sets acu to that
            // segment's start offset; a position on a boundary belongs to the following segment.
            // With lengths 3, 5, 2 and pozice 4 the walk passes ends 3 and 8, stops at index 1 and
            // sets acu to 3. A position at or past the total length returns znacky.Count with acu
            // set to that total, so an empty list gives 0 and 0.
            int sig = 0;
            int akt =0;
            Znacka znck;

            do
            {
                if (sig == znacky.Count)
                {
                    acu=akt;
                    return sig;
                }
                znck = (Znacka)znacky[sig++];
                akt += znck.delka;
            }
            while (akt - 1 < pozice);
				
            acu= akt - znck.delka;
            return(sig-1);
        }

        /// <summary>
        /// Returns the mode at pozice under the opposite boundary rule: it stops at the first
        /// segment whose end is not below pozice, so a position exactly on a boundary gets the mode
        /// of the segment before it. With lengths 3, 5 and pozice 3 this picks the first segment,
        /// where the ref overload returns index 1. An empty list yields aktMod and a position past
        /// the end yields the last segment's mode.
        /// </summary>
        public VykazVymerEdit.MOD ZnackaNajdi(int pozice, VykazVymerEdit.MOD aktMod)
        {
            int sig = 0, acu = 0;
            Znacka akt = new Znacka(0,VykazVymerEdit.MOD.M_TEXT,"");
            do
            {
                acu += akt.delka;
                if (znacky.Count == 0) return aktMod;
                if (znacky.Count <= sig) return akt.mod;
                akt = (Znacka)znacky[sig++];
            }
            while (acu + akt.delka < pozice);
            return akt.mod;
        }
        // Tato funkce najde pro zadany index znacky jeji
        // zacatek v text
        public int ZnackaNajdiPozici(int poziceZnacky)
        {
            // Sums the lengths of the segments before poziceZnacky to get its start offset; an
            // index equal to znacky.Count gives the total length.
            int pozR = 0;
            for(int i=0;i<poziceZnacky;i++)
            {		
                Znacka znck = (Znacka)znacky[i];
                pozR += znck.delka;
            }
            return pozR;
        }
        // ***** ZnackaRozdel *****************
        // Funkce znackaRozdel rozdeli jednu znacku na 2
        public bool ZnackaRozdel(int index, int poziceZacatku, int pozice)
        {
            // Splits segment index at absolute offset pozice, given its start poziceZacatku, and
            // returns true only when a split happened.
            if (index >= znacky.Count) return false;
            Znacka aktZ= (Znacka)znacky[index];
            // A split at the segment's own start or end would leave an empty piece, so those cases
            // return false and leave the list unchanged.
            if ((pozice - poziceZacatku != 0) && (poziceZacatku + aktZ.delka - pozice != 0))
            {
                // The head is inserted before the original, takes its mode but no name, while the
                // original keeps its name and shrinks to the tail; a segment starting at 3 with
                // length 5 split at 5 becomes a head of 2 at index and a tail of 3 at index + 1.
                Znacka novaZ = new Znacka(pozice - poziceZacatku, aktZ.mod, null);
                aktZ.delka -= novaZ.delka;
                znacky[index] = aktZ;
                znacky.Insert(index, novaZ);
                return true;
            }
            return false;
        }

        // ***** ZnackaSmazOblast *****************
        //

        public VykazVymerEdit.Oblast ZnackaSmazOblast(VykazVymerEdit.Oblast o, bool mazat)
        {
            // Splits segments so that boundaries fall on o.start and o.start + o.length, and
            // returns the affected range as segment indices rather than characters: start is the
            // first segment inside the region and length the number of segments in it. With mazat
            // set those segments are removed; the text itself is not touched.
            int poziceZacatku = 0, i;
            int konec = 0;
            int mazanyko = ZnackaNajdi(o.start, ref poziceZacatku);
            // A start at or past the end of the text maps to no segment, so the range (Count, 0)
            // is returned with nothing changed.
            if (znacky.Count == mazanyko) return new VykazVymerEdit.Oblast(mazanyko, konec);
            // After a split, the part that begins at o.start sits one index further on.
            if (ZnackaRozdel(mazanyko, poziceZacatku, o.start))
                mazanyko++;
            // For a zero length konec stays 0, so the returned count is zero or negative and loops
            // driven by it do nothing.
            if (o.length > 0)
            {
                // The end is looked up after the first split, so poziceZacatku and the index refer
                // to the updated list.
                konec = ZnackaNajdi(o.start + o.length, ref poziceZacatku);
                if (ZnackaRozdel(konec, poziceZacatku, o.start + o.length))
                    konec++;
                if (mazat)
                {
                    for (i = mazanyko; i < konec; i++)
                    {
                        // Always removes at mazanyko because each removal shifts the next segment
                        // into that slot.
                        znacky.RemoveAt(mazanyko);
                    }
                }
            }
            return new VykazVymerEdit.Oblast(mazanyko, (konec - mazanyko));
        }
        // Funkce vlozi Oblast do vybraneho mista a nasledne zoptimalizuje
        public void ZnackaVlozAZoptimalizuj(int pozice, int delka, VykazVymerEdit.MOD m, string jmeno)
        {
            // Inserts a segment at list index pozice and merges it with equal-mode neighbours; the
            // range starts one before the new entry and spans three entries so both neighbours are
            // checked.
            Znacka vyraz = new Znacka(delka, m, jmeno);
            znacky.Insert(pozice, vyraz);
            ZnackaOptimalizujRozsah(new VykazVymerEdit.Oblast(pozice-1, 3));
        }
        public void ZnackaVlozAZoptimalizuj(int pozice, int delka, VykazVymerEdit.MOD m)
        {
            ZnackaVlozAZoptimalizuj(pozice, delka, m, null);
        }

        // Funkce provede zoptimalizovani rozsahu 'oz', ten je standartne
        // vytvoren okolo nove vlozene znacky
        public void ZnackaOptimalizujRozsah(VykazVymerEdit.Oblast oz)
        {
            // Walks the given index range, dropping zero-length segments and folding each segment
            // into the previous kept one when their modes match; the merged segment keeps the
            // first one's name and flag. Indices outside the list are skipped, so a range starting
            // at -1 is harmless. Example: T3, T2, V4 over (0, 3) becomes T5, V4.
            Znacka p = new Znacka(0, VykazVymerEdit.MOD.M_TEXT, "");
            int pi = 0;
            bool jeP = false;
            for (int i = oz.start; i < oz.start + oz.length; i++)
            {
                if ((i>=0) &&(i < znacky.Count))
                {
                    // Porovnani typu a nulovych znacek
                    Znacka n = (Znacka)znacky[i];
                    if (n.delka == 0)
                    {
                        znacky.RemoveAt(i);
                        oz.length--;
                        // After a removal both the index and the range length step back by one, so
                        // the segment that moved into slot i is not skipped and the range still
                        // ends at the same entry.
                        i--;
                        continue;
                    }
                    if (jeP && p.mod == n.mod)
                    {
                        p.delka += n.delka;
                        znacky.RemoveAt(i);
                        oz.length--;
                        i--;
                        if (pi >= znacky.Count) jeP = false;
                        else znacky[pi] = (Znacka)p;
                    }
                    else
                    {
                        // p becomes the new merge candidate and pi remembers where it sits, so
                        // later merges can write the summed length back there.
                        p = (Znacka)znacky[pi = i];
                        jeP = true;
                    }
                }
            }
        }

        // Funkce zmeni znky v oblasti odstranit, a vlozi Oblast vlozit s modem 'mod'
        // pokud se nemaji ztratit ani znky navic, napr pri psani pak se musi tato funkce
        // volat 2x, a to i s opacnym modem

        public void ZnackaZmenOblast(string n, VykazVymerEdit.Oblast odstranit, VykazVymerEdit.Oblast vlozit, VykazVymerEdit.MOD mod)
        {
            // Removes the segments covering odstranit and inserts one segment of length
            // vlozit.length and mode mod at the index where they began, merging it with matching
            // neighbours.
            int poz = (ZnackaSmazOblast(odstranit, true)).start;				
            ZnackaVlozAZoptimalizuj(poz, vlozit.length, mod);
        }

        public void ZnackaOznacOblastJakoMod(VykazVymerEdit.Oblast o, VykazVymerEdit.MOD m)
        {
            // Splits at the region's edges without deleting, sets the mode of every segment
            // inside, then merges only within that index range, so a neighbour just outside with
            // the same mode stays a separate segment.
            VykazVymerEdit.Oblast p = ZnackaSmazOblast(o, false);
            for (int i = p.start; i < p.start + p.length; i++)
            {
                Znacka n = (Znacka)znacky[i];
                n.mod = m;
                znacky[i] = (Znacka)n;
            }
            ZnackaOptimalizujRozsah(p);
        }

        // ***** ZnackaObnov *****************
        // Funkce vycisli vyrazy v poli znacek (prepocita), ktere pote
        // predá výsledek vlastnosti PosledniVysledek.
        public void ZnackaObnov()
        {
            // Musis tam nezapomenout nechat i ty promenne, viz VycisliVyrazy
            Vycisleni v = VycisliVyrazy();
            double pVneW = 0;

            // Rewrites each result segment in the text as '=value [name]', or '=[CHYBA] [name]'
            // when evaluation failed, then stores the new segment length so later offsets stay
            // right.
            for (int i = 0; i < v.vyrazy.Count; i++)
            {
                Vycisleni.Vypocet vi = (Vycisleni.Vypocet)v.vyrazy[i];
                // vi.Tag is used as the index of the result segment the calculation was created
                // for in VycisliVyrazy.
                Znacka n = (Znacka)znacky[vi.Tag];
                // Computed per entry from the current list, so it already reflects the new lengths
                // of results rewritten earlier in this loop.
                int pozZ = ZnackaNajdiPozici(vi.Tag);

                string novyVypis;
                if (vi.Vycisleno)
                {
                    // Rounded, then printed with at most twelve fraction digits and no grouping;
                    // grouping and the number of places are fixed by hand below.
                    double vysl = Matika.Round(vi.Vysledek, pocetDesetinnychMist);
                    string vyslOut = vysl.ToString("#0.############");

                    string c = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    // mesto is the index of the decimal separator; if there is none, the separator
                    // is appended so the zero padding below has a place to start.
                    int mesto = vyslOut.IndexOf(c);
                    if (mesto == -1)
                    {
                        mesto = vyslOut.Length;
                        vyslOut += System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    }
                    // Inserts a space every three digits left of the separator, working leftwards
                    // so earlier insert points do not move; each insert shifts the separator
                    // right. Example: 1234567.5 with two places and '.' becomes 1 234 567.5 with
                    // mesto 9, then is padded to 1 234 567.50.
                    for (int j = mesto - 3; j > 0; j -= 3)
                    {
                        vyslOut = vyslOut.Insert(j, " ");
                        mesto++;
                    }
                    // Cuts the fraction to PocetDesetinnychMist digits; the loop after it pads
                    // with zeros up to that count.
                    if (mesto > 0 && vyslOut.Length - mesto - 1 > pocetDesetinnychMist)
                        vyslOut = vyslOut.Substring(0, (mesto + 1 + pocetDesetinnychMist));
                    for (int j = vyslOut.Length - 1 - mesto; j < pocetDesetinnychMist; j++)
                        vyslOut += "0";

                    novyVypis = string.Format("={0} [{1}]", vyslOut, vi.Jmeno);
                    pVneW += vi.Vysledek;
                }
                else
                    novyVypis = "=[CHYBA] [" + n.jmeno + "]";
                // The text is rewritten only when it still covers the whole segment, but the
                // segment length is updated either way.
                if(text!=null && text.Length >= pozZ + n.delka)
                    text = text.Remove(pozZ, n.delka).Insert(pozZ, novyVypis);
                n.delka = novyVypis.Length;
                znacky[vi.Tag] = n;
            }
            jmenoPoslednihoVysledku = v.JmenoPoslednihoVysledku;
            // Assigning through the private setter raises PosledniVysledekChanged when the value
            // differs.
            posledniVysledek = v.PosledniVysledek;
        }

        // ***** ZnackaVlozVysledek *****************
        // Funkce umozni pridat vysledek na konec nejblizsiho vyrazu pred, vrati delku vlozene znacky
        public int ZnackaVlozVysledek(int selectionStart)
        {
            // Turns the single character just before selectionStart into a result segment,
            // evaluates everything and returns the length of the rewritten result text. Example:
            // one expression segment of length 10 with selectionStart 6 is split at 6 into 6 and
            // 4, then at 5 into 5, 1 and 4, and ndx ends on the one-character piece.
            int sig = 0;

            int ndx = ZnackaNajdi(selectionStart - 1, ref sig);
            // This split makes the found segment end at selectionStart; ndx still points at that
            // head, so sig remains its start for the second split.
            ZnackaRozdel(ndx, sig, selectionStart);

            // If this split happens, the one-character piece moves to ndx + 1.
            if (ZnackaRozdel(ndx, sig, selectionStart - 1))
            {
                ndx++;
            }

            Znacka z = (Znacka)znacky[ndx];
            // Not merged with its neighbours here, so an adjacent result segment stays separate.
            z.mod = VykazVymerEdit.MOD.M_VYSLEDEK;
            znacky[ndx] = z;
            ZnackaObnov();
            // Read again because ZnackaObnov stored a new boxed value with the rewritten length.
            z = (Znacka)znacky[ndx];
            return z.delka;
        }

        // ***** ZnackaJeNakonciKonkretni *****************
        // Funkce vrací zda-li je zadaný kurzor za danou značkou
        public bool ZnackaZacatekKonkretniZnacky(int ndx, int pos)
        {
            // True when pos equals the start offset of segment ndx, found by summing the lengths
            // before it.
            int start = 0;
            for (int i = 0; i < ndx; i++)
            {
                Znacka z = (Znacka)znacky[i];
                start += z.delka;
            }
            if (start != pos) return false;

            return true;
        }

        public bool ZnackaKonecKonkretniZnacky(int ndx, int pos)
        {
            // True when pos equals the end offset of segment ndx, summing lengths up to and
            // including it.
            int konec = 0;
            for (int i = 0; i <= ndx; i++)
            {
                Znacka z = (Znacka)znacky[i];
                konec += z.delka;
            }
            if (konec != pos) return false;

            return true;
        }

        public bool ZnackaKonec(int position)
        {
            // True when position falls on a segment boundary: the ref ZnackaNajdi yields the start
            // of the segment holding position, or the total length past the end, so a position
            // equal to the text length also counts, while position 0 is excluded.
            if (position == 0)
                return false;
            int pom = 0;
            ZnackaNajdi(position, ref pom);
            if (pom != position)
                return false;
            return true;
        }
        #endregion *************** znacky ***********************

        #endregion *************** TEXT ***********************

        #region ************ Internal Data **********************
        // Jednotlive znacky, vsechny casti celkoveho textu se da na ne rozlozit:
        // [] barevné rozlišení pouze [] vypočítává tento Script
	
        /// <summary>
        /// Privátní flag pro událost OnTextChanged() je použita pouze v metodě Text
        /// </summary>
        private bool modifikovano = true;
        #endregion ************ Internal Data **********************

        #region ************ Textove konstanty **********************
        public static String XMLEmpty = "<VykazVymer></VykazVymer>";
        #endregion

        #region ************ Konstruktor ************
        public Znacky()
        {
            // At design time the built-in variables are not created, so promenne below receives
            // three null entries.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // The variable symbols and descriptions come from string resources, so the names
                // usable in expressions follow the loaded resources.
                prMnozstvi = new Promenna(StringResource.LoadString("strMnozstviSkratka"),
                    StringResource.LoadString("strMnozstvi"), 0);
                prVykon = new Promenna(StringResource.LoadString("strVykonSkratka"),
                    StringResource.LoadString("strVykon"), 0);
                prPocetDni = new Promenna(StringResource.LoadString("strPocetDniSkratka"),
                   StringResource.LoadString("strPocetDní"), 0);
            }

            // promenne is replaced here, so after construction the built-ins are its first three
            // entries.
            promenne = new ArrayList(3);
            promenne.Add(prMnozstvi);
            promenne.Add(prVykon);
            promenne.Add(prPocetDni);
        }
        #endregion

        #region ************ Operace ***********************
        public static bool VymeraPrazdna(object o)
        {
            // Null, DBNull and any non-string count as empty; a string is parsed on a throwaway
            // instance and is non-empty only when the parsed text has characters, and any
            // exception while parsing also counts as empty.
            if (o == null || o == System.DBNull.Value || o.GetType().ToString() != "System.String") return true;
            try
            {
                Znacky znacky = new Znacky();
                znacky.XMLKonfiguruj(o.ToString());
                if (znacky.text.Length != 0) return false;
            }
            catch { }
            return true;
        }

        public static bool VymeraEditovatelna(object o)
        {
            if (o == null || o == System.DBNull.Value || o.GetType().ToString() != "System.String") return true;
            try
            {

                Znacky znacky = new Znacky();
                znacky.XMLKonfiguruj(o.ToString());
                // A value is editable unless its text is non-empty and evaluation yields at least
                // one calculation; parse or evaluation errors count as editable, and text with
                // fewer than two segments never yields calculations.
                if (znacky.text.Length != 0 && znacky.VycisliVyrazy().vyrazy.Count > 0) return false;

                return true;
            }
            catch { }
            return true;
        }

        /// <summary>
        /// "Suppress...Changes" specifies whether an event should be 
        /// generated when the last result is changed.
        /// </summary>
        public bool SuppressChanges = false;

        // Private text of control
		/// <summary> Internal Value of Text String property </summary>
	    private string textInt;
        private string jmenoPoslednihoVysledku;
        private string vyslednyText;

        private ArrayList promenne;

        /// <summary>
        /// Decimal places used to round and format results in ZnackaObnov and passed to each
        /// evaluation.
        /// </summary>
        private int pocetDesetinnychMist = 6;
        /// <summary>
        /// NaN until the first evaluation stores a result.
        /// </summary>
        private double _posledniVysledek = Double.NaN;

        #region ******* Vycislovani ***********

        /// <summary>
        /// Evaluates every result segment and returns the calculations in text order, also setting
        /// vyslednyText; each segment's jmeno and vycisleno are updated in znacky on the way, and
        /// ZnackaObnov uses the returned list to rewrite the text.
        /// </summary>
        [Modify("XY", "11.10.2004", TypUpravy.Pridani, Popis = "generovani vystupniho textu pro tisky")]
        private Vycisleni VycisliVyrazy()
        {
            Vycisleni v = new Vycisleni(this.pocetDesetinnychMist);
            int pVnejsiW;
            int pCV;
            string maxJmenoW;
            int pocetV;
            int pocetCV;
            int i;

            // Returns null when there is no text, and an empty result with nothing evaluated when
            // there are fewer than two segments.
            if (text == null || znacky == null) return null;
            if (znacky.Count < 2) return v;

            // Vycisleni.symbolTable is static and rebuilt on each call, then seeded with every
            // variable so expressions can use their symbols.
            Vycisleni.symbolTable = new MathExpr.SymbolTable();
            if (promenne != null)
            {
                for (int j = 0; j < promenne.Count; j++)
                    Vycisleni.symbolTable.SetSymbolValue((promenne[j] as Promenna).Znacka,
                        (promenne[j] as Promenna).Hodnota);
            }

            maxJmenoW = "";
            pocetV = 0;
			
            for (i = 0; i < znacky.Count; i++)
            {
                Znacka znck= (Znacka) znacky[i];
                if (maxJmenoW == "CH") znck.vycisleno = true;
                if (znck.mod == VykazVymerEdit.MOD.M_VYSLEDEK)
                {
                    // Counts result segments and clears their evaluated flag, so every one of them
                    // is evaluated again below.
                    pocetV++;
                    znck.vycisleno = false;
                    znacky[i] = (Znacka)znck;
                    if ((znck.jmeno != null) && (znck.jmeno != ""))
                    {
                        // Finds the greatest result name, comparing names right-aligned in four
                        // characters so a longer name ranks above a shorter one: 'Z' against 'AA'
                        // compares '   Z' with '  AA', and 'AA' wins at the third character.
                        string cht = znck.jmeno.PadLeft(4, ' ');
                        string porovn = maxJmenoW.PadLeft(4, ' ');
                        for (int n = 0; n < cht.Length; n++)
                        {
                            if (cht[n] > porovn[n])
                            {
                                maxJmenoW = znck.jmeno;
                                break;
                            }
                            else if (cht[n] < porovn[n])
                                break;
                        }
                    }
                }
            }
			
            // Seeds the static name counter one past the value GenerujSekvenci gives for the
            // greatest existing name.
            Vycisleni.Vypocet.sekvence = Vycisleni.Vypocet.GenerujSekvenci(maxJmenoW) + 1;
            pCV = 0;
            pVnejsiW = 0;
            // Repeats passes until as many evaluations as result segments are counted or a pass
            // adds none; since all flags were cleared above, the first pass already evaluates
            // every result segment.
            while (pCV < pocetV)
            {
                string serieZnaku = "";
                pocetCV = 0;
				
                // pocetCV is the text offset of segment i, advanced by that segment's length in
                // the loop header.
                for (i = 0; i < znacky.Count; pocetCV += (((Znacka)(znacky[i])).delka), i++)
                {
                    Znacka znck = (Znacka)znacky[i];
                    switch (znck.mod)
                    {
                        case VykazVymerEdit.MOD.M_TEXT:
                            // Plain text contributes a single space in place of its characters,
                            // keeping neighbouring expression pieces apart.
                            serieZnaku += " ";
                            break;

                        case VykazVymerEdit.MOD.M_VYRAZ:
                            string temp = "";
                            // Expression text is taken only when the text still covers the whole
                            // segment, trimmed and followed by a space.
                            if(text.Length >= pocetCV + znck.delka)
                                temp = (text.Substring(pocetCV, znck.delka)).Trim() + " ";
                            temp.Replace(Environment.NewLine, "");
                            serieZnaku += temp;
                            break;

                        case VykazVymerEdit.MOD.M_VYSLEDEK:
                            //pocitani CV (cislene vecicky)
                            if (!znck.vycisleno)
                            {
                                // A result segment evaluates everything gathered since the
                                // previous result segment; i is passed along, and ZnackaObnov uses
                                // the calculation's Tag as the segment index.
                                Vycisleni.Vypocet vypT = new Vycisleni.Vypocet(serieZnaku, i, znck.jmeno);
                                vypT.ProvedVycisleni(PocetDesetinnychMist);
                                double vo = (double)vypT.Vysledek;
                                // The value is entered under the calculation's name, so
                                // expressions in later result segments can refer to it.
                                Vycisleni.symbolTable.SetSymbolValue(vypT.Jmeno, vo);
                                znck.jmeno = vypT.Jmeno;
                                znck.vycisleno = vypT.Vycisleno;
                                znacky[i] = znck;
                                v.vyrazy.Add(vypT);
                                pCV++;
                            }
                            // The gathered expression is reset after every result segment, whether
                            // it was evaluated or not.
                            serieZnaku = "";
                            break;

                    }

                }
                // Stops when a pass evaluated nothing new.
                if (pCV == pVnejsiW) break;
                pVnejsiW = pCV;
            }

            string tPosledniVysledek = "";
            if (v.vyrazy.Count > 0)
            {
                Vycisleni.Vypocet vypT = (Vycisleni.Vypocet)v.vyrazy[v.vyrazy.Count - 1];
                // Built from the last calculation: each result name, as written and in lower case,
                // is replaced by its value, then '=' and the last value are appended; TrimEnd with
                // an empty array trims trailing whitespace.
                tPosledniVysledek = vypT.Vyraz.TrimEnd(new char[] { });

                foreach (Vycisleni.Vypocet x in v.vyrazy)
                {
                    tPosledniVysledek = tPosledniVysledek.Replace(x.Jmeno.ToString(), x.Vysledek.ToString());
                    tPosledniVysledek = tPosledniVysledek.Replace(x.Jmeno.ToLower().ToString(), x.Vysledek.ToString());
                }
                tPosledniVysledek = String.Concat(tPosledniVysledek, "=", vypT.Vysledek);
            }
            vyslednyText = tPosledniVysledek;
            return v;
        }
        #endregion ***** Vycislovani ***********

        #region ************ Import/Export ***********

        /// <summary>
        /// Funkce vrátí XML soubor konfigurace VykazVymeru
        /// s aktualním textem a konfigurací
        /// </summary>
        /// <returns>XML string dokument obsahující konfiguraci a text VykazVymeru</returns>
        public string XMLGeneruj()
        {
            int ndx;
            int start;
            int pozice;
            int konec;

            bool patri;
            bool zacinaZnacka;
            bool endOfLine;
            Znacka znck;

            // Writes a vv element with one r element per line of text; inside a row, t and v carry
            // the characters of text and expression segments, while vy carries only the result's
            // name, since XMLKonfiguruj recreates a result as a single '='. The newline characters
            // are not written; row boundaries stand for them. Returns null when there is no text.
            if (text == null || znacky == null) return null;
            StringWriter s = new StringWriter();
			
            XmlTextWriter konf = new XmlTextWriter(s);
            konf.Formatting = Formatting.None;
            konf.Indentation = 0;

            //*** ********** Zaciname  ukládat **************
            konf.WriteStartElement("vv");

            // pozice is the start offset of segment ndx, start the start of the current line, and
            // konec the index of the newline ending it, or the text length for the last line.
            pozice = 0;
            start = 0;
            ndx = 0;
            
            konec = text.IndexOf('\n', start);
            if (konec == -1) konec = text.Length;
            zacinaZnacka = true;
            znck = new Znacka(0, VykazVymerEdit.MOD.M_TEXT, "");
            while (ndx < znacky.Count && konec != -1)
            {
                znck = (Znacka)znacky[ndx];
                if (zacinaZnacka)
                    konf.WriteStartElement("r");
                bool akZacina = zacinaZnacka;
                // Output starts at the line start for the first piece of a row, otherwise at the
                // segment start; patri also falls back to the line start when the segment began
                // before this line.
                patri = start > pozice + (akZacina ? 1 : 0) ? false : true;
                // endOfLine is true when the segment ends within the current line, so the loop
                // moves to the next segment; zacinaZnacka is true when the line ends inside or at
                // the end of the segment, so the row is closed and the next pass opens a new one.
                // A segment spanning a newline is thus visited once per line and written in
                // pieces.
                endOfLine = (konec == -1 ? text.Length : konec) >= pozice + znck.delka;
                zacinaZnacka = (konec == -1 ? text.Length : konec) <= pozice + znck.delka;

                switch (znck.mod)
                {
                    case VykazVymerEdit.MOD.M_TEXT:
                    case VykazVymerEdit.MOD.M_VYRAZ:
                        // Example: one text segment holding 'ab', a newline and 'cd' is visited
                        // twice, writing 'ab' in the first row and then 'cd', from start 3 with
                        // length 2, in the second.
                        int a = (akZacina ? start : (patri ? pozice : start));
                        int delka = (endOfLine ? pozice + znck.delka : konec == -1 ? text.Length : konec) - a;
                        if (delka >= 0)
                            konf.WriteElementString((znck.mod == VykazVymerEdit.MOD.M_TEXT ? "t" : "v"),
                                         text.Substring(a, delka));
                        break;
                    case VykazVymerEdit.MOD.M_VYSLEDEK:
                        konf.WriteElementString("vy", znck.jmeno);
                        break;
                }
                if (endOfLine)
                {
                    pozice += znck.delka;
                    ndx++;
                }
                if (zacinaZnacka)
                {
                    konf.WriteEndElement();
                    // The next line starts past the newline; once start reaches the text length
                    // konec becomes -1, which ends the loop.
                    if (konec != -1) start = konec + 1;
                    else start = text.Length;
                    if (start < text.Length)
                    {
                        konec = text.IndexOf('\n', start);
                        if (konec == -1) konec = text.Length;
                    }
                    else konec = -1;
                }
                if (!endOfLine && !zacinaZnacka) ndx++;
            }
            konf.WriteEndElement();
            konf.Close();
            return s.ToString();
        }
        /// <summary>
        /// Funkce konfiguruje VykazVymer
        /// s danou konfigurací v promenne 'dokument'
        /// </summary>
        /// <param name="dokument">XML string obsahující konfiguraci VykazVymeru</param>
        /// <returns>Funkce vraci rozpoznany element nikoliv tedy jestli byla konfigurace nactena (neplést s autentikací)</returns>
        public string XMLKonfiguruj(string dokument)
        {

            // A null document is read as an empty vv element and yields empty text.
            if (dokument == null) dokument = "<vv></vv>";
            string koncovyElement;
            XmlTextReader konf = new XmlTextReader(new StringReader(dokument));
            // Clearing XmlResolver keeps the reader from resolving external resources such as
            // DTDs.
            konf.XmlResolver = null;
            string temp = "";
        	
            bool readWReturn = XMLOdstranWS(konf, false);
            koncovyElement = konf.Name; // VykazVymer
            // A root other than VykazVymer or vv, or no node at all, returns that node's name and
            // leaves text and segments unchanged; only whitespace is skipped, so a leading XML
            // declaration or comment is taken as the root.
            if (!readWReturn || (koncovyElement != "VykazVymer" && koncovyElement != "vv")) return konf.Name;
			
            if (!konf.IsEmptyElement)
            {
                // A non-empty root must be followed by at least one more node.
                if (!XMLOdstranWS(konf, false))
                    throw new Exception(StringResource.LoadString("strNeuplaKonf") + " (" + "" + ")");
                bool cont = true;
                bool firstIteration = true;
                bool readingSets = false;
                bool reading = false;
                // Reads row after row, each contributing its t, v and vy children in order; rows
                // after the first are preceded by a newline stored as a one-character text
                // segment.
                while (cont && (konf.Name == "radek" || konf.Name == "r") &&
                    konf.NodeType != XmlNodeType.EndElement)
                {
                    bool nextIteration = true;
                    if (!firstIteration)
                    {
                        temp += "\n";
                        ZnackaVlozAZoptimalizuj(znacky.Count, 1, VykazVymerEdit.MOD.M_TEXT);
                    }
                    firstIteration = false;
                    reading = false;
                    while (!readingSets && !reading && nextIteration)
                    {
                        if (!XMLOdstranWS(konf, false)) break;
                        nextIteration = false;
                        switch (konf.Name)
                        {
                            case "text":
                            case "t":
                                nextIteration = true;
                                string kus = konf.ReadString();
                                // Segments are appended at znacky.Count without clearing first, so
                                // the list matches the new text only when the instance starts with
                                // no segments, as a new Znacky does; equal-mode neighbours are
                                // merged on insertion.
                                ZnackaVlozAZoptimalizuj(znacky.Count, kus.Length, VykazVymerEdit.MOD.M_TEXT);
                                temp += kus;
                                break;
                            case "vyraz":
                            case "v":
                                nextIteration = true;
                                string kus1 = konf.ReadString();
                                ZnackaVlozAZoptimalizuj(znacky.Count, kus1.Length, VykazVymerEdit.MOD.M_VYRAZ);
                                temp += kus1;
                                break;
                            case "vysledek":
                            case "vy":
                                nextIteration = true;
                                string kus2 = konf.ReadString();
                                // A result becomes a one-character segment holding '=', named by
                                // the element text; ZnackaObnov later widens it to the formatted
                                // value.
                                ZnackaVlozAZoptimalizuj(znacky.Count, 1, VykazVymerEdit.MOD.M_VYSLEDEK, kus2);
                                temp += "=";
                                break;
                            case "radek":
                            case "r":
                                nextIteration = true;
                                // The row's end tag ends the inner loop, while its start tag just
                                // lets reading continue.
                                if (konf.NodeType == XmlNodeType.EndElement)
                                    reading = true;
                                break;
                            case "VykazVymer":
                            case "vv":
                                // The root's end tag finishes reading; a root start tag inside a
                                // row raises an error.
                                if (konf.NodeType == XmlNodeType.EndElement)
                                    readingSets = true;
                                else
                                    throw new Exception(StringResource.LoadString("strNeuplKonfigZacatekUprostred"));
                                break;
                            default:
                                throw new Exception("strNeuplnaKonfigChybnyElement");
                        }
                    }

                    if (!readingSets) cont = XMLOdstranWS(konf, false);
                }
                // After the rows the reader must rest on an end tag, otherwise the configuration
                // counts as incomplete.
                if (((koncovyElement != "VykazVymer") && (koncovyElement != "vv")) || 
                    konf.NodeType != XmlNodeType.EndElement)
                    throw new Exception(StringResource.LoadString("strNeuplnaKonfigKonecElementu"));
            }
            konf.Close();
            // Text is assigned once, after all segments exist, so a TextChanged handler sees text
            // and segments in step.
            text = temp;
            return koncovyElement;
        }
		
        /// <summary>
        /// Funkce odstrani bile znaky z XML streamu 'XmlTextReader r'
        /// </summary>
        /// <param name="r">XML Stream konfigurace.</param>
        /// <returns>Funkce vraci true pri nalezeni prvniho neprazdneho elementu</returns>
        private bool XMLOdstranWS(XmlTextReader r , bool endElement)
        {

            // Reads forward past whitespace nodes and returns false at the end of the stream; with
            // endElement set, the node reached must also be an end tag or an exception is thrown.
            bool ret;
			
            do
            {
                ret = r.Read();
            }while (ret && r.NodeType == XmlNodeType.Whitespace);
		
            if (endElement && r.NodeType != XmlNodeType.EndElement)
                throw new Exception(StringResource.LoadString("strNeuplnaKonfigKonecElementu"));

            return(ret);
        }
        #endregion ************ Import/Export ***********

        /// <summary>Vrací ekvivalentní textový výstup, funkce je pro potřeby tisků</summary>
        /// <param name="dokument">Obsahuje konfiguraci a text VykazVymeru</param>
        public string XMLVratText(string dokument)
        {
            // Loads the document into this instance and returns the evaluation's ToString; unlike
            // ZnackaObnov, it does not rewrite result segments in the text.
            this.XMLKonfiguruj(dokument);
            return VycisliVyrazy().ToString(); 
        }
        #endregion ************ Operace **************
    }
}
