using System;
using System.Data;
using System.Collections;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    #region Milnik

    public class Milnik : Trida, IMilnik, IRstrom, IPrvek
    {
        private const string MILNIKTAB = "r_milniky";

        #region Konstruktory
        public Milnik(int kod_milniku)
            : base(kod_milniku, MILNIKTAB) { }

        public Milnik(int kod_milniku, int kod_vety_r_strom, int k_predch_r_strom)
            : base(kod_milniku, MILNIKTAB)
        {
            NastavOdkazRStrom(kod_vety_r_strom, k_predch_r_strom, TYP_UZLU.Milnik);
        }

        public static Milnik Create(int kod_etapy, int kod_vety_r_strom, int k_predch_r_strom)
        {
            // An already created milestone instance is reused for this code; a new one is built
            // only when none is returned.
            Milnik m = AspeVratInterface.VratVytvorenyIPrvek(kod_etapy, TYP_UZLU.Milnik) as Milnik;
            if (m == null)
            {
                m = new Milnik(kod_etapy, kod_vety_r_strom, k_predch_r_strom);
            }
            return m;
        }
        #endregion

        #region Vlastní Metody
        protected override void OverUzivatele()
        {

        }
        #endregion

        #region implementace abstract metod Tridy
        public override IPrvekHarmonogram ParentPH
        {
            get { return (IPrvekHarmonogram)Parent; }
        }
        /// <summary>
        /// A milestone is a single point in time, so its finish equals its start.
        /// </summary>
        public override DateTime Dokonceni
        {
            get { return Zahajeni; }
        }
        public override DateTime Zahajeni
        {
            get
            {
                DateTime dt;
                object zah = VratVlastnost("datum");
                // A milestone without its own date takes the finish of its parent, so the parent
                // must exist and be a schedule item or the cast fails.
                if (zah == DBNull.Value || zah == null) dt = ParentPH.Dokonceni; //pokud mam null, dosadim dokonceni otce
                else dt = (DateTime)zah;
                return AspeSpravce.Kalendar.OrezDatum(dt);
            }
        }
        #endregion

        #region implementace IMilnik

        /// <summary>
        /// Jde o tridu ktera v sobe nema zadné strukturní prvky vispravuje se vždy jenom její vlastní záznam
        /// </summary>
        /// <param name="pole">Tato pole je pouzita pro vct strukturni prvky, ale protoze  zde nejsou udeaje vraci se null</param>
        public DataSet VratVlastnosti(DataSet pole)
        {

            return null;
        }

        public void UlozVlastnosti(DataSet hodnoty)
        {
            OverUzivatele();
            hodnoty.Tables[0].TableName = MILNIKTAB; //polovka vedela jine nazvy pred prechodem na metody vrstvy, urceni tabulky ulozena zda polovku
            // The date the client sent is kept aside and the stored date is put back into the row,
            // so the update leaves the date as it is in the database; the new date reaches the
            // milestone only through the move call below, which also shifts linked milestones.
            // An empty date leaves the stored date as it is, so nothing is moved.
            object noveDatum = hodnoty.Tables[0].Rows[0]["datum"];
            hodnoty.Tables[0].Rows[0]["datum"] = AspeTabulky.VratHodnotu("datum", MILNIKTAB, "kod  = " + Convert.ToInt32(hodnoty.Tables[0].Rows[0]["kod"]));

            try
            {
                AspeTabulky.ZacniTransakci();
                AspeTabulky.AktualizujVety(hodnoty, false);
                AspeTabulky.PotvrdTransakci();
                // The move runs after the commit, but any failure still ends in the rollback call
                // and is rethrown as a system error carrying only the message.
                if (noveDatum is DateTime)
                {
                    if (VratHgmJakoObalKrovka()) PresunMilnik2(KodVety, (DateTime)noveDatum);
                    else PresunMilnik(KodVety, (DateTime)noveDatum);
                }
            }
            catch (Exception e)
            {
                AspeTabulky.ZrusTransakci();
                throw new AspeSdilene.AspeException(ErrorID.SystemovaChyba, e.Message, 0);
            }
        }

        /// <summary>
        /// V kazdem poli xcom se vyplnuji specificke vstypni pole, pokud je parametr false jen databazove tabulky prvku na ktery si ukazuje polozka xcom
        /// </summary>
        /// <param name="kod_r_strom">XCom ukazuje na jiny xcom(prvek).Td. kod_r_strom = kod r_stromu otce</param>
        public DataSet DefaultNoveUdaje(bool onlyBaseTab, int kod_r_strom, int k_predch_r_strom)
        {
            DataSet ds = AspeTabulky.VytvorDefaultniVetu(MILNIKTAB);
            DataRow dr = ds.Tables[0].Rows[0];
            dr["znacka"] = "";
            dr["text"] = "";
            IPrvek xp = AspeVratInterface.VratIPrvek(kod_r_strom, k_predch_r_strom);
            object o = null;
            // The default date is the parent's start; for any other parent type it stays null,
            // which the date getter then replaces with the parent's finish.
            switch (xp.TypPrvku)
            {
                case TYP_UZLU.Varianta: o = (xp as Varianta).VratVlastnost("zahajeni"); break;
                case TYP_UZLU.Etapa: o = (xp as Etapa).VratVlastnost("zahajeni"); break;
                case TYP_UZLU.PolozkaRozpoctu: o = (xp as PolozkaRozpoctu).VratVlastnost("zahajeni"); break;
            }
            dr["datum"] = o;
            // Colours are signed ARGB integers: -16777216 is 0xFF000000 (opaque black) and -256 is
            // 0xFFFFFF00 (opaque yellow).
            dr["barva_ram"] = -16777216; //cerna
            dr["barva_text"] = -16777216; //cerna
            dr["barva_vypln"] = -256; //zluta
            return ds;
        }

        /// <summary>
        /// zalozi ji v tabulce 
        /// </summary>
        /// <param name="ds">Vyplni obe tabulky</param>
        public DataSet VytvorNovouPolozku(DataSet ds) //26.11.2004 pridano transakce
        {
            OverUzivatele();
            DataTable dt = ds.Tables[0];
            JenSouvisejiciSloupce(dt);//musim mit barvy 
            try
            {
                AspeTabulky.ZacniTransakci();
                // The milestone row and its r_strom link are written in one transaction so that a
                // milestone never exists without its tree node.
                int kod_vety = AspeTabulky.ZalozNovouVetu(ds, false)[0][0];
                DataSet dsRStrom = AspeTabulky.VytvorDefaultniVetu("r_strom");
                int k_new_r_strom = AspeTabulky.NovyKod_RStrom();
                dsRStrom.Tables[0].Rows[0]["kod"] = k_new_r_strom;
                // The parent link and node type come from the values set in the constructor, so
                // the object must have been built with the r_strom parameters.
                dsRStrom.Tables[0].Rows[0]["k_predch"] = _k_predch_r_strom; //k_predchozi je v tomto pripade objekt s k_prvku
                dsRStrom.Tables[0].Rows[0]["k_typ_uzlu"] = _typ_uzlu;
                dsRStrom.Tables[0].Rows[0]["k_vety"] = kod_vety;
                AspeTabulky.ZalozNovouVetu(dsRStrom, false);
                AspeTabulky.PotvrdTransakci();
                // Codes are stored on the object only after the commit, so a failed insert leaves
                // them unchanged.
                _kod = kod_vety;
                _kod_r_strom = k_new_r_strom;
                return dsRStrom;
            }
            catch (AspeSdilene.AspeException)
            {
                AspeTabulky.ZrusTransakci();
                throw;
            }
        }

        /// <summary>
        /// Presune milnik v case tim, ze zmeni datum a ostatní navázané milniky posune tak, aby vazby mezi nimi zustaly
        /// </summary>
        /// <param name="kod">Kód milníku k presunu</param>
        /// <param name="datum">Datum na ktere se má presunout milnik</param>
        public new ArrayList PresunMilnik(int kod, DateTime datum) //26.11.2004 - pridano transakce
        {
            return base.PresunMilnik(kod, datum);
        }

        /// <summary>
        /// Presune obalku v case tim, ze zmeni datum a ostatní navázané milniky posune tak, aby vazby mezi nimi zustaly
        /// </summary>
        /// <param name="kod">Kód milníku k presunu</param>
        /// <param name="datum">Datum na ktere se má presunout milnik</param>
        public new ArrayList PresunMilnik2(int kod, DateTime datum) //26.11.2004 - pridano transakce
        {
            return base.PresunMilnik2(kod, datum);
        }
        #endregion

        #region IRStrom Members

        public TYP_UZLU[] MozneTypyNasledniku
        {
            get
            {
                return null; //milnik nema zadné potomky na druhe strane r_stamu
            }
        }

        public IIterator CreateChildIterator(TYP_UZLU typ_prvku)
        {
            return null;
        }

        #endregion

        #region IPrvek Members

        IIterator IPrvek.CreateChildIterator()
        {
            return null;
        }

        #endregion

    }
    #endregion
}
