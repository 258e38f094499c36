using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;

using AspeServer;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
	/// <summary>
	/// Jádrová komponenta frameworku, která obsahuje metody pro práci s rozpočty 
	/// </summary>
	public class modulRozpocet : Jadro.Modul, AspeServer.Interface.ImodulRozpocet
	{
		/// <summary>
		/// Module identity of this class; the constructor passes the same enum value straight to
		/// the base class.
		/// </summary>
		private const MODULY _modul=MODULY.Rozpocet;
		// pomocná vazební tabulka uchovávájící informace o Vazbách k polozkám, kterým byl zmeněn datum pro seřazení PR
		private System.Collections.ArrayList retUpdateVazby;
		#region Atributy
		[Modify("PS","9.2.2005")]
		private int[] kodyObjektu;
		/// <summary>
		/// False when the copy starts at a variant or a stage, true otherwise; when true, each
		/// copied item's typ_mnozstvi is checked against the types allowed under its new parent and
		/// reset to 0 when not allowed.
		/// </summary>
		private bool kontrolovatTypMnozstvi;
		/// <summary>
		/// Set when usp_KontrolaDuplicitnichPolozek reports a clash during the walk; KopirujObjekt
		/// returns it through its out parameter dualita.
		/// </summary>
		private bool _dualita=false;
		/// <summary>
		/// Pairing table with kod_stara and kod_nova columns, used to replace k_typ_sr on copied
		/// construction parts and items; it is set only for the duration of a KopirujObjekt
		/// overload call.
		/// </summary>
		private System.Data.DataTable _dtParSR=null; 
		/// <summary>
		/// When true, KopirujPDOD also copies the r_polozky_dod_kateg_dod rows of each copied
		/// addendum item; set and reset around a single KopirujObjekt call.
		/// </summary>
		private bool vcetneKategorie=false;
		/// <summary>
		/// Scope of the duplicate check on copied items: -1 means no check, -2 means the new parent
		/// node of each item, and any other value is the r_strom code of the stage or construction
		/// part to check within.
		/// </summary>
		private int _kotrolovat_duplicitu_predchudce=-1;
		/// <summary>
		/// Record code of the item being copied directly; only that item is checked under the new
		/// mark znackaKopie, its sub-items under their own marks.
		/// </summary>
		private int _co_k_vety=-1;
		/// <summary>
		/// Node type of the copy's root; copied items are turned into non-addendum items only when
		/// the root is an item or a construction part.
		/// </summary>
		private TYP_UZLU CoKopiruju; 
		/// <summary>
		/// True only inside KopirujObjektBezKontrolyDuplicit, where it stops KopirujObjekt from
		/// setting up the duplicate check.
		/// </summary>
		private bool kopirujBezKontrolyDuplicit=false;
		/// <summary>
		/// Whether the source and the target variant keep counted drawing apart, as reported by
		/// uf_VratCerp_ZapocitatelnePodleKoduR_strom; when they differ, the zapocitatelne flag of
		/// copied items is cleared or set.
		/// </summary>
		private bool Cerp_zapoc_odkud, Cerp_zapoc_kam;
		/// <summary>
		/// True while a stage is being copied, so that the construction-part branch of
		/// ProchazejStrom leaves the higher-aggregation conversion to the stage branch, which runs
		/// it once after its children.
		/// </summary>
		bool kopirovaniObjektu = false;
		#endregion

        /// <summary>
        /// Mark, name and variant text for the copy's root record; ZalozVetuIdoRStromu writes them
        /// into the first record it creates and then blanks all three, so later records keep their
        /// own values.
        /// </summary>
        private string znackaKopie = "";
        private string nazevKopie = "";
        private string variantaKopie = "";


        /// <summary>
        /// Passes the module identity to the base module class.
        /// </summary>
        public modulRozpocet() : base (MODULY.Rozpocet)
        {  

        }

		/// <summary>
		/// Opens a variant from its r_strom node code and the code of that node's parent.
		/// </summary>
		public IVarianta OtevriVariantu(System.Int32 kod_r_strom, System.Int32 k_predch_r_strom)
		{
			return (AspeServer.Interface.IVarianta)(AspeVratInterface.VratIPrvek(TYP_UZLU.Id_Rozp_Varianty, kod_r_strom, k_predch_r_strom));
		}

        /// <summary>
        /// Opens a variant from its record code; -1 is passed in place of a parent node.
        /// </summary>
        public IVarianta OtevriVariantu(Int32 k_varianty)
        {
            return (IVarianta)AspeVratInterface.VratIPrvek(TYP_UZLU.Id_Rozp_Varianty, k_varianty, -1);
        }

        /// <summary>
        /// Finds the stage's r_strom node by record code and node type, then opens it from that
        /// node and its parent. With several matching nodes the first row is used; with none,
        /// Rows[0] throws IndexOutOfRangeException.
        /// </summary>
        public AspeServer.Interface.IEtapa OtevriEtapu(Int32 k_etapy)
		{
			string sql = " k_vety =" + k_etapy + " AND k_typ_uzlu ="+(int)TYP_UZLU.Id_Rozp_Etapy;
			DataSet ds= modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_strom", new string[] {"*"}, sql);
			Int32 kod=(Int32)ds.Tables[0].Rows[0]["kod"];
			Int32 k_predch=(Int32)ds.Tables[0].Rows[0]["k_predch"];
			
			return (AspeServer.Interface.IEtapa)(AspeVratInterface.VratIPrvek(kod, k_predch));
		}

		/// <summary>
		/// Returns only the kod column of the items in r_polozky created by the given addendum.
		/// </summary>
		public DataSet VratPRZalozeneDodatkem(Int32 k_dodatek)
		{
			string s = "k_dodatek =" + k_dodatek;
			return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_polozky", new string[]{"kod"}, s);
		}

		/// <summary>
		/// Opens an addendum from its record code, with -1 in place of a parent node.
		/// </summary>
		public AspeServer.Interface.IDodatek OtevriDodatek(Int32 k_dodatek)
		{
			return (AspeServer.Interface.IDodatek)(AspeVratInterface.VratIPrvek(TYP_UZLU.Id_Rozp_Dodatky, k_dodatek, -1));
		}

		/// <summary>
		/// Prepares a new r_dodatky row in memory without saving it; the caller stores it through
		/// UlozDodatekZalozenouVetu. Text fields start empty, the date is the current time, and the
		/// addendum starts open and without reserve drawing.
		/// </summary>
		public DataSet ZalozDodatek(int typDodatku, int kodEtapyStrom)
		{
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_dodatky");
			ds.Tables[0].Rows[0]["znacka"] = string.Empty;
            ds.Tables[0].Rows[0]["nazev"] = string.Empty;
            ds.Tables[0].Rows[0]["popis"] = string.Empty;
			ds.Tables[0].Rows[0]["dat_vyprac"] = DateTime.Now;
			ds.Tables[0].Rows[0]["typ_dodatku"] = typDodatku;
			ds.Tables[0].Rows[0]["uzavren"] = false;
			ds.Tables[0].Rows[0]["cerpani_rezervy"] = false;

            // Loads the stage record (r_etapy_var) behind the stage node kodEtapyStrom, whose
            // signatory and approver fields are copied into the new addendum.
            DataSet ds1 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select * from r_etapy_var where kod in(select k_vety from r_strom where k_typ_uzlu = " + 
               ((int)AspeSdilene.Enums.TYP_UZLU.Id_Rozp_Etapy).ToString() + " and kod=" + kodEtapyStrom + ")");

            // Any failure here, such as no stage found for the node (Rows[0] throws) or an absent
            // column, is ignored; the fields copied before the failing line keep their values and
            // the rest keep the defaults.
            try
            {
                DataRow dr = ds1.Tables[0].Rows[0];
                ds.Tables[0].Rows[0]["za_dodavatele"] = dr["za_dodavatele"];
                ds.Tables[0].Rows[0]["za_projektanta"] = dr["za_projektanta"];
                ds.Tables[0].Rows[0]["za_dozor"] = dr["za_dozor"];
                ds.Tables[0].Rows[0]["za_spravce"] = dr["za_spravce"];
                ds.Tables[0].Rows[0]["za_zamestnance_torlador"] = dr["za_zamestnance_torlador"];
                ds.Tables[0].Rows[0]["za_zamestnance_12"] = dr["za_zamestnance_12"];
                ds.Tables[0].Rows[0]["za_inzenyra"] = dr["za_inzenyra"];
                ds.Tables[0].Rows[0]["za_supervizi"] = dr["za_supervizi"];
                ds.Tables[0].Rows[0]["za_inzenyra_funkce"] = dr["za_inzenyra_funkce"];

                ds.Tables[0].Rows[0]["SZ_zhotovitel"] = dr["SZ_zhotovitel"];
                ds.Tables[0].Rows[0]["SZ_spravce"] = dr["SZ_spravce"];
                ds.Tables[0].Rows[0]["SZ_vedouci"] = dr["SZ_vedouci"];
                ds.Tables[0].Rows[0]["SZ_dozor"] = dr["SZ_dozor"];
                ds.Tables[0].Rows[0]["SZ_zastupce"] = dr["SZ_zastupce"];
                ds.Tables[0].Rows[0]["SZ_pravnik"] = dr["SZ_pravnik"];
                ds.Tables[0].Rows[0]["SZ_odpovedna_osoba"] = dr["SZ_odpovedna_osoba"];
                ds.Tables[0].Rows[0]["SZ_namestek"] = dr["SZ_namestek"];
                ds.Tables[0].Rows[0]["SZ_reditel"] = dr["SZ_reditel"];
                ds.Tables[0].Rows[0]["SZ_predbezny_souhlas"] = dr["SZ_predbezny_souhlas"];
                ds.Tables[0].Rows[0]["SZ_iniciator_zmeny"] = dr["SZ_iniciator_zmeny"];
                ds.Tables[0].Rows[0]["SZ_datum_predbezny_souhlas"] = dr["SZ_datum_predbezny_souhlas"];

                ds.Tables[0].Rows[0]["zhotovitel_priloha_7"] = dr["zhotovitel_priloha_7"];
            }
            catch { }
            

			return ds;
		}

		/// <summary>
		/// Saves a prepared addendum and its r_strom node under kodObjektuRS in one transaction.
		/// Returns -2 when ds has no row or no znacka column, -1 when the mark check finds a clash,
		/// otherwise the new r_dodatky code. Example: kontrolaZnacky is true, znacka is "D1" and
		/// another addendum under the same node already has "D1": the count is 1, so -1 comes back
		/// and nothing is written.
		/// </summary>
		public int UlozDodatekZalozenouVetu(DataSet ds, int kodObjektuRS, bool kontrolaZnacky)
		{
            Int32 kod = -2;
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Columns.Contains("znacka"))
            {
                try
                {
                    //kontrola unikátnosti značky
                    if (kontrolaZnacky)
                    {
                        // Counts the addenda hanging directly under the same parent node, so marks
                        // must be unique only among siblings.
                        string sKontrola = " select count(rd.kod) from r_dodatky rd " +
                                            " inner join r_strom rs on rs.k_vety = rd.kod " +
                                            " where rs.k_predch = "+kodObjektuRS+ " and rs.k_typ_uzlu = "+
                                            (int)AspeSdilene.Enums.TYP_UZLU.Id_Rozp_Dodatky;
                        SqlParameter[] parZnacka = null;
                        // A null mark gets a separate condition on rd.znacka and no parameter; any
                        // other mark is trimmed and passed as @znacka.
                        if (ds.Tables[0].Rows[0]["znacka"] == System.DBNull.Value)
                        {
                            sKontrola += " and (rd.znacka is null or rd.znacka = \"\")";
                        }
                        else
                        {
                            sKontrola += " and rd.znacka = @znacka";
                            parZnacka = new SqlParameter[] { new SqlParameter("@znacka", ds.Tables[0].Rows[0]["znacka"].ToString().Trim()) };
                        }

                        //ověřím
                        DataSet dsKontrola = parZnacka != null
                            ? modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sKontrola, parZnacka)
                            : modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sKontrola);
                        // The check runs before the transaction starts, so the early return has
                        // nothing to roll back.
                        if ((int)dsKontrola.Tables[0].Rows[0][0] > 0)
                        {
                            return -1;
                        }
                    }

                    // The addendum record and its tree node are written in this transaction so
                    // that neither exists without the other.
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                    //založím dodatek
                    kod = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, false)[0][0];

                    //uložím jeho uzel do stromu
                    DataSet ds1 = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
                    // The node code is allocated by NovyKod_RStrom and written explicitly, not
                    // generated by the insert.
                    Int32 kodRstrom = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();
                    ds1.Tables[0].Rows[0]["kod"] = kodRstrom;
                    ds1.Tables[0].Rows[0]["k_predch"] = kodObjektuRS;
                    ds1.Tables[0].Rows[0]["k_typ_uzlu"] = TYP_UZLU.Id_Rozp_Dodatky;
                    ds1.Tables[0].Rows[0]["k_vety"] = kod;
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds1, false);

                    // The commit comes before the message is sent.
                    modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                    // The new-addendum message is sent only after commit, and only in TORLADOR
                    // mode.
                    if (modulAspeServer.modulAspeSpravce.TORLADOR)
                    {
                        Messaging.OdesliMsgONovemDodatku(ds, kodObjektuRS);
                    }
                }
                catch (System.Exception e)
                {
                    // Any failure after the transaction started rolls it back and is rethrown as
                    // AspeException with the HarmonogramKopieNeMuzno code and the inner message.
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                    throw new AspeException(ErrorID.HarmonogramKopieNeMuzno, e.Message);
                }
            }
            return kod;
		}

		/// <summary>
		/// Opens an item from its r_strom node code and the code of its parent node.
		/// </summary>
		public AspeServer.Interface.IPolozkaRozpoctu OtevriPolozku(Int32 k_polozka, Int32 k_polozka_predch)
		{	
			return (AspeServer.Interface.IPolozkaRozpoctu)(AspeVratInterface.VratIPrvek(TYP_UZLU.Id_Rozp_Polozky, k_polozka, k_polozka_predch));
		}

        /// <summary>
        /// Opens a milestone from its r_strom node code and its parent node code.
        /// </summary>
        public AspeServer.Interface.IMilnik OtevriMilnik(Int32 k_polozka, Int32 k_polozka_predch)
        {
            return (AspeServer.Interface.IMilnik)(AspeVratInterface.VratIPrvek(TYP_UZLU.Id_Rozp_Milnik, k_polozka, k_polozka_predch));
        }

        /// <summary>
        /// Maps the milestone record code to its node as OtevriEtapu does and delegates; with no
        /// node, Rows[0] throws.
        /// </summary>
        public AspeServer.Interface.IMilnik OtevriMilnik(Int32 kod)
        {
            string sql = " k_vety =" + kod + " AND k_typ_uzlu =" + (int)TYP_UZLU.Id_Rozp_Milnik;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_strom", new string[] { "*" }, sql);
            Int32 k_strom = (Int32)ds.Tables[0].Rows[0]["kod"];
            Int32 k_predch = (Int32)ds.Tables[0].Rows[0]["k_predch"];
            return OtevriMilnik(k_strom, k_predch);
        }

		[Modify("PS", "22.3.2005")]
        public AspeServer.Interface.IPolozkaRozpoctu OtevriPolozku(Int32 kod)
        {
            string sql = " k_vety =" + kod + " AND k_typ_uzlu =" + (int)TYP_UZLU.Id_Rozp_Polozky;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_strom", new string[] { "*" }, sql);
            Int32 k_strom = (Int32)ds.Tables[0].Rows[0]["kod"];
            Int32 k_predch = (Int32)ds.Tables[0].Rows[0]["k_predch"];
			return OtevriPolozku(k_strom, k_predch);
        }

		/// <summary>
		/// Vrátí data podřízených dodatků sjednocené nad položky
		/// </summary>
		public DataSet VratSouvisejiciDodatky(int kodObjektu, int kodDodatku)
		{
            // Parameter positions of the procedure: object node, stage node type, addendum node
            // type, addendum code.
            SqlParameter[] ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_R_VratSouvisejiciDodatky");
			ss[0].Value = kodObjektu;
            ss[1].Value = (int)TYP_UZLU.Id_Rozp_Etapy;
			ss[2].Value = (int)TYP_UZLU.Id_Rozp_Dodatky;
			ss[3].Value = kodDodatku;

            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_R_VratSouvisejiciDodatky", ss);
		}

		/// <summary>
		/// Zajistí data z rozpočtů podřízených dodatků a nad položky rozpočtu.
		/// </summary>
		public DataSet VratSouvisejiciPolozkyDodatku(int kodPolozky)
		{
            SqlParameter[] s = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_R_VratSouvisejiciPolozkyDodatku");
            s[0].Value = kodPolozky;

            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_R_VratSouvisejiciPolozkyDodatku", s);
		}

		/// <summary>
		/// Reads the addendum categories ordered so that non-numeric marks, whose sort key is NULL,
		/// come first, then numeric marks by value, with the text as tie-break. Example: marks
		/// "10", "2" and "A" come back as "A", "2", "10". With bezMeneprace true only rows with
		/// meneprace = 0 are read.
		/// </summary>
		public DataSet VratZaznamyKategorieDod(bool bezMeneprace)
		{
            if (!bezMeneprace)
            {
                return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                    "SELECT kod, znacka, nazev FROM c_kateg_dod ORDER BY CASE ISNUMERIC(znacka) WHEN 1 THEN CAST(CAST(znacka AS MONEY) AS INT) ELSE NULL END, znacka");
            }
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "SELECT kod, znacka, nazev FROM c_kateg_dod WHERE meneprace = 0 ORDER BY CASE ISNUMERIC(znacka) WHEN 1 THEN CAST(CAST(znacka AS MONEY) AS INT) ELSE NULL END, znacka");
		}

		/// <summary>
		/// Category rows linked to one addendum item (r_polozky_dod code), with their quantities.
		/// </summary>
		public DataSet VratPolozkyDodKategDod(int kodPol)
		{
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
				"SELECT kod, k_kateg_dod, mnozstvi FROM r_polozky_dod_kateg_dod WHERE k_polozka_dod = " + kodPol );
		}

        /// <summary>
        /// Change groups, in the same numeric-then-text order as the categories.
        /// </summary>
        public DataSet VratZaznamySkupinyZBV()
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "SELECT kod, znacka, nazev FROM c_skupiny_dod ORDER BY CASE ISNUMERIC(znacka) WHEN 1 THEN CAST(CAST(znacka AS MONEY) AS INT) ELSE NULL END, znacka");
        }

        /// <summary>
        /// The SZ group list, read from its own table in the same order.
        /// </summary>
        public DataSet VratZaznamySkupinyZBVSZ()
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "SELECT kod, znacka, nazev FROM c_skupiny_dod_SZ ORDER BY CASE ISNUMERIC(znacka) WHEN 1 THEN CAST(CAST(znacka AS MONEY) AS INT) ELSE NULL END, znacka");
        }

        /// <summary>
        /// Group rows linked to one addendum item.
        /// </summary>
        public DataSet VratPolozkySkupinyZBV(int kodPol)
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "SELECT kod, k_skupina_dod, mnozstvi FROM r_polozky_dod_skupiny_dod WHERE k_polozka_dod = " + kodPol);
        }

        /// <summary>
        /// SZ group rows linked to one addendum item.
        /// </summary>
        public DataSet VratPolozkySkupinyZBVSZ(int kodPol)
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                "SELECT kod, k_skupina_dod, mnozstvi FROM r_polozky_dod_skupiny_dod_SZ WHERE k_polozka_dod = " + kodPol);
        }

		/// <summary>
		/// Uloží založenou větu do r_polozky_dod
		/// </summary>
		public int UlozPolozkaDodZalozenouVetu(int kodDodatku, int kodPolozky,
			object vymera, object mnozstvi, object mnozstviProv, int kTorladorKategDod, decimal HodnotaTorladorKategDod, decimal HodnotaTorladorPrvniKategDod, decimal HodnotaTorladorPetKategDod,
            object zapocitatelne, object SZ_reklamace, object SouvislostVicePrace)
		{
			// Builds and inserts one r_polozky_dod row and returns its new code. A negative
			// kTorladorKategDod stores the category and its value as null; in both branches a zero
			// in the first or fifth group quantity is stored as null. Example: kTorladorKategDod
			// -1, first group 0, fifth group 3.5 gives null category, null mnozstvi_skup_1 and 3.5
			// in mnozstvi_skup_5.
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_polozky_dod");
			ds.Tables[0].Rows[0]["k_dodatek"] = kodDodatku;
			ds.Tables[0].Rows[0]["k_polozka"] = kodPolozky;
			ds.Tables[0].Rows[0]["vymera"] = vymera;
			ds.Tables[0].Rows[0]["mnozstvi"] = mnozstvi;
			ds.Tables[0].Rows[0]["mnozstvi_prov"] = mnozstviProv;
			ds.Tables[0].Rows[0]["zapocitatelne"] = zapocitatelne;
            ds.Tables[0].Rows[0]["SZ_reklamace"] = SZ_reklamace;
            if (kTorladorKategDod < 0)
            {
                ds.Tables[0].Rows[0]["k_torlador_kateg_dod"] = DBNull.Value;
                ds.Tables[0].Rows[0]["hodnota_torlador_kateg_dod"] = DBNull.Value;
                if (HodnotaTorladorPrvniKategDod == 0)
                    ds.Tables[0].Rows[0]["mnozstvi_skup_1"] = DBNull.Value;
                else
                    ds.Tables[0].Rows[0]["mnozstvi_skup_1"] = HodnotaTorladorPrvniKategDod;
                if (HodnotaTorladorPetKategDod == 0)
                    ds.Tables[0].Rows[0]["mnozstvi_skup_5"] = DBNull.Value;
                else
                    ds.Tables[0].Rows[0]["mnozstvi_skup_5"] = HodnotaTorladorPetKategDod;
            }
            else
            {
                ds.Tables[0].Rows[0]["k_torlador_kateg_dod"] = kTorladorKategDod;
                ds.Tables[0].Rows[0]["hodnota_torlador_kateg_dod"] = HodnotaTorladorKategDod;
                if (HodnotaTorladorPrvniKategDod == 0)
                    ds.Tables[0].Rows[0]["mnozstvi_skup_1"] = DBNull.Value;
                else
                    ds.Tables[0].Rows[0]["mnozstvi_skup_1"] = HodnotaTorladorPrvniKategDod;
                if (HodnotaTorladorPetKategDod == 0)
                    ds.Tables[0].Rows[0]["mnozstvi_skup_5"] = DBNull.Value;
                else
                    ds.Tables[0].Rows[0]["mnozstvi_skup_5"] = HodnotaTorladorPetKategDod;
            }

            // Only a boxed bool is stored; null or any other type leaves souvislost_s_vicepraci
            // null.
            if (SouvislostVicePrace is bool)
            {
                ds.Tables[0].Rows[0]["souvislost_s_vicepraci"] = Convert.ToBoolean(SouvislostVicePrace);
            }
            else
            {
                ds.Tables[0].Rows[0]["souvislost_s_vicepraci"] = DBNull.Value;
            }

			ds.AcceptChanges();

			// The first code of the first table is the new row's code.
			return modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, false)[0][0];
		}

		/// <summary>
		/// Uloží změny vlastností položek v r_polozky_dod
		/// </summary>
		public void UlozPolozkaDodVlastnosti(DataSet diff, bool SkupinyZBV)
		{
            // For group changes, rows with a zero or positive quantity lose their link to extra
            // work before saving; negative quantities keep it. Example: mnozstvi 0 clears the
            // link, -2 keeps it. A null mnozstvi makes Convert.ToDecimal throw
            // InvalidCastException.
            if (SkupinyZBV)
            {
                //pokud je to změna u měnitelné skupiny, tak nastavím Souvislost s víceprací na null
                foreach (DataRow dr in diff.Tables[0].Rows)
                {
                    if (Convert.ToDecimal(dr["mnozstvi"]) >= 0)
                        dr["souvislost_s_vicepraci"] = DBNull.Value;
                }
            }
			// Saves the remaining changes in diff as they stand; no transaction is opened here.
			modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(diff);
		}

		/// <summary>
		/// Uloží kategorie dodatků položek dodatku a jejich vazby na méněpráce
		/// </summary>
		public void UlozKategorieDodPolozkyDod(DataTable tabDataKateg, DataTable tabDataPolozky)
		{
			// Last code already deleted, so consecutive rows with the same code do not repeat the
			// DELETE; a repeat after another code only runs a DELETE that finds nothing new, since
			// all inserts come later.
			int editovanaPolozkaDodKodR = -1;
			int editovanaKategorieDodKodR = -1;

			//r_polozky_dod_kateg_dod
			int nastavenoPolozkaDodKodR = 0;
			int nastavenaKategorieDodKodR = 0;
			int nastavenoPolozkaDodKategDodKodR = 0;
			int nastavenaKategorieDodKategDodKodR = 0;
			int nastavenaPolozkaDodkategDodmeneprace = 0;
			decimal mnozstvi = 0;
			decimal mnozstviMeneprace = 0;
			decimal mnozstviViceprace = 0;
			decimal mnozstviSparovane = 0;
			bool zmena = false;
			
			//values
			SqlParameter[] par1 = new SqlParameter[3];
			par1[0] = new SqlParameter("@k_Dod", SqlDbType.Int);
			par1[0].Direction = ParameterDirection.Input;
			par1[1] = new SqlParameter("@k_Kateg_Dod", SqlDbType.Int);
			par1[1].Direction = ParameterDirection.Input;
			par1[2] = new SqlParameter("@mnozstvi", SqlDbType.Decimal);
			par1[2].Direction = ParameterDirection.Input;
			
			//values 2
			SqlParameter[] par2 = new SqlParameter[5];
			par2[0] = new SqlParameter("@k_Kateg_Dod", SqlDbType.Int);
			par2[0].Direction = ParameterDirection.Input;
			par2[1] = new SqlParameter("@k_Kateg_Dod_meneprace", SqlDbType.Int);
			par2[1].Direction = ParameterDirection.Input;
			par2[2] = new SqlParameter("@mnozstvi_meneprace", SqlDbType.Decimal);
			par2[2].Direction = ParameterDirection.Input;
			par2[3] = new SqlParameter("@mnozstvi_viceprace", SqlDbType.Decimal);
			par2[3].Direction = ParameterDirection.Input;
			par2[4] = new SqlParameter("@mnozstvi_sparovane", SqlDbType.Decimal);
			par2[4].Direction = ParameterDirection.Input;

			//cyklus pro mazani r_polozky_dod_kateg_dod_meneprace
			foreach (DataRow dr in tabDataPolozky.Rows)
			{
				// A value that does not parse leaves 0, which the > 0 test skips.
				int.TryParse(dr["k_kateg_dod"].ToString(), out nastavenaPolozkaDodkategDodmeneprace);
				if (nastavenaPolozkaDodkategDodmeneprace > 0 && nastavenaPolozkaDodkategDodmeneprace != editovanaKategorieDodKodR)
				{
					// Takes the zmena flag of the category row the link belongs to; when no row in
					// tabDataKateg has that kodPolDodKategDod, indexing [0] throws
					// IndexOutOfRangeException.
					bool.TryParse(tabDataKateg.Select("kodPolDodKategDod = " + nastavenaPolozkaDodkategDodmeneprace)[0]["zmena"].ToString(), out zmena);
					if (zmena)
					{
						modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_polozky_dod_kateg_dod_meneprace WHERE k_polozka_dod_kateg_dod = " + nastavenaPolozkaDodkategDodmeneprace.ToString(), "r_polozky_dod_kateg_dod_meneprace");
						editovanaKategorieDodKodR = nastavenaPolozkaDodkategDodmeneprace;
					}
				}
			}
			
			//cyklus pro mazani r_polozky_dod_kateg_dod
			foreach (DataRow dr in tabDataKateg.Rows)
			{
				// Clears every category row of an addendum item that has at least one changed
				// entry, so the insert pass below writes the full new set.
				int.TryParse(dr["kodDod"].ToString(), out nastavenaKategorieDodKodR);
				bool.TryParse(dr["zmena"].ToString(), out zmena);

				if (nastavenaKategorieDodKodR != editovanaPolozkaDodKodR && zmena)
				{
					modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_polozky_dod_kateg_dod WHERE k_polozka_dod = " + dr["kodDod"].ToString(), "r_polozky_dod_kateg_dod");

					editovanaPolozkaDodKodR = nastavenaKategorieDodKodR;
				}
			}
			
			foreach (DataRow dr in tabDataKateg.Rows)
			{
				int.TryParse(dr["kodDod"].ToString(), out nastavenaKategorieDodKodR);
				int.TryParse(dr["kodKategDod"].ToString(), out nastavenoPolozkaDodKodR);
				int.TryParse(dr["kodPolDodKategDod"].ToString(), out nastavenoPolozkaDodKategDodKodR);
				decimal.TryParse(dr["mnozstvi"].ToString(), out mnozstvi);
				bool.TryParse(dr["zmena"].ToString(), out zmena);

				// An entry with kodKategDod -1 only takes part in the delete pass, which lets the
				// caller clear an item's categories; a value that does not parse becomes 0 and is
				// inserted.
				if (zmena && nastavenoPolozkaDodKodR != -1)
				{
					//INSERT do tabulky
					par1[0].Value = nastavenaKategorieDodKodR;
					par1[1].Value = nastavenoPolozkaDodKodR;
					par1[2].Value = mnozstvi;

					modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("INSERT INTO r_polozky_dod_kateg_dod (k_polozka_dod, k_kateg_dod, mnozstvi) VALUES (@k_Dod , @k_Kateg_Dod, @mnozstvi)", par1);

					//get the new kod
					int.TryParse(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"SELECT MAX(kod) FROM r_polozky_dod_kateg_dod").Tables[0].Rows[0][0].ToString(), out nastavenaPolozkaDodkategDodmeneprace);

					//najit vsechny radky co maji dane ID v jine tabulce
					foreach (DataRow drPol in tabDataPolozky.Select("k_kateg_dod = " + nastavenoPolozkaDodKategDodKodR))
					{
						int.TryParse(drPol["k_polozka_dod_meneprace"].ToString(), out nastavenaKategorieDodKategDodKodR);
						decimal.TryParse(drPol["mnozstvi_meneprace"].ToString(), out mnozstviMeneprace);
						decimal.TryParse(drPol["mnozstvi_viceprace"].ToString(), out mnozstviViceprace);
						decimal.TryParse(drPol["mnozstvi_sparovane"].ToString(), out mnozstviSparovane);

						//INSERT do tabulky
						if (nastavenaPolozkaDodkategDodmeneprace > 0 && mnozstviMeneprace != 0)
						{
							par2[0].Value = nastavenaPolozkaDodkategDodmeneprace;
							par2[1].Value = nastavenaKategorieDodKategDodKodR;
							par2[2].Value = mnozstviMeneprace;
							par2[3].Value = mnozstviViceprace;
							par2[4].Value = mnozstviSparovane;
							modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("INSERT INTO r_polozky_dod_kateg_dod_meneprace (k_polozka_dod_kateg_dod, k_polozka_dod_meneprace, mnozstvi_meneprace, mnozstvi_viceprace, celkova_sparovana_cena) VALUES (@k_Kateg_Dod , @k_Kateg_Dod_meneprace, @mnozstvi_meneprace, @mnozstvi_viceprace, @mnozstvi_sparovane)", par2);
						}
					}
				}
			}
		}

        /// <summary>
        /// Same three-pass rewrite as UlozKategorieDodPolozkyDod, applied to change groups and the
        /// r_polozky_dod_skupiny_dod_vazba table.
        /// </summary>
        public void UlozSkupinyZBV(DataTable tabDataSkupinyZBV, DataTable tabDataPolozkySkupZBV)
        {
            int editovanaPolozkaDodKodR = -1;
            int editovanaSkupinaDodKodR = -1;

            int nastavenoPolozkaDodKodR = 0;
            int nastavenaSkupinaDodKodR = 0;
            int nastavenoPolozkaDodSkupinaDodKodR = 0;
            int nastavenaSkupinaDodSkupinaDodKodR = 0;
            int nastavenaPolozkaDodskupinaDodmeneprace = 0;
            decimal mnozstvi = 0;
            decimal mnozstviMeneprace = 0;
            decimal mnozstviViceprace = 0;
            decimal mnozstviSparovane = 0;
            bool zmena = false;

            //values
            SqlParameter[] par1 = new SqlParameter[3];
            par1[0] = new SqlParameter("@k_Dod", SqlDbType.Int);
            par1[0].Direction = ParameterDirection.Input;
            par1[1] = new SqlParameter("@k_Kateg_Dod", SqlDbType.Int);
            par1[1].Direction = ParameterDirection.Input;
            par1[2] = new SqlParameter("@mnozstvi", SqlDbType.Decimal);
            par1[2].Direction = ParameterDirection.Input;

            //values 2
            SqlParameter[] par2 = new SqlParameter[5];
            par2[0] = new SqlParameter("@k_Kateg_Dod", SqlDbType.Int);
            par2[0].Direction = ParameterDirection.Input;
            par2[1] = new SqlParameter("@k_Kateg_Dod_meneprace", SqlDbType.Int);
            par2[1].Direction = ParameterDirection.Input;
            par2[2] = new SqlParameter("@mnozstvi_meneprace", SqlDbType.Decimal);
            par2[2].Direction = ParameterDirection.Input;
            par2[3] = new SqlParameter("@mnozstvi_viceprace", SqlDbType.Decimal);
            par2[3].Direction = ParameterDirection.Input;
            par2[4] = new SqlParameter("@mnozstvi_sparovane", SqlDbType.Decimal);
            par2[4].Direction = ParameterDirection.Input;

            //cyklus pro mazani r_polozky_dod_skupiny_dod_vazba
            foreach (DataRow dr in tabDataPolozkySkupZBV.Rows)
            {
                int.TryParse(dr["k_kateg_dod"].ToString(), out nastavenaPolozkaDodskupinaDodmeneprace);
                if (nastavenaPolozkaDodskupinaDodmeneprace > 0 && nastavenaPolozkaDodskupinaDodmeneprace != editovanaSkupinaDodKodR)
                {
                    // Unlike the category version, a link whose group row is absent from
                    // tabDataSkupinyZBV counts as changed, so its links are deleted instead of
                    // throwing.
                    if (tabDataSkupinyZBV.Select("kodPolDodKategDod = " + nastavenaPolozkaDodskupinaDodmeneprace).Length > 0)
                        bool.TryParse(tabDataSkupinyZBV.Select("kodPolDodKategDod = " + nastavenaPolozkaDodskupinaDodmeneprace)[0]["zmena"].ToString(), out zmena);
                    else
                        zmena = true;
                    
                    if (zmena)
                    {
                        // Deletes the links whose extra-work side is the given group row.
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_polozky_dod_skupiny_dod_vazba WHERE k_polozka_dod_skupiny_dod_viceprace = " + nastavenaPolozkaDodskupinaDodmeneprace.ToString(), "r_polozky_dod_skupiny_dod_vazba");
                        editovanaSkupinaDodKodR = nastavenaPolozkaDodskupinaDodmeneprace;
                    }
                }
            }

            //cyklus pro mazani r_polozky_dod_skupiny_dod
            foreach (DataRow dr in tabDataSkupinyZBV.Rows)
            {
                int.TryParse(dr["kodDod"].ToString(), out nastavenaSkupinaDodKodR);
                bool.TryParse(dr["zmena"].ToString(), out zmena);

                if (nastavenaSkupinaDodKodR != editovanaPolozkaDodKodR && zmena)
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_polozky_dod_skupiny_dod WHERE k_polozka_dod = " + dr["kodDod"].ToString(), "r_polozky_dod_skupiny_dod");

                    editovanaPolozkaDodKodR = nastavenaSkupinaDodKodR;
                }
            }

            foreach (DataRow dr in tabDataSkupinyZBV.Rows)
            {
                int.TryParse(dr["kodDod"].ToString(), out nastavenaSkupinaDodKodR);
                int.TryParse(dr["kodKategDod"].ToString(), out nastavenoPolozkaDodKodR);
                int.TryParse(dr["kodPolDodKategDod"].ToString(), out nastavenoPolozkaDodSkupinaDodKodR);
                decimal.TryParse(dr["mnozstvi"].ToString(), out mnozstvi);
                bool.TryParse(dr["zmena"].ToString(), out zmena);

                if (zmena && nastavenoPolozkaDodKodR != -1)
                {
                    //INSERT do tabulky
                    par1[0].Value = nastavenaSkupinaDodKodR;
                    par1[1].Value = nastavenoPolozkaDodKodR;
                    par1[2].Value = mnozstvi;

                    // The group code travels in the @k_Kateg_Dod parameter into the k_skupina_dod
                    // column.
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("INSERT INTO r_polozky_dod_skupiny_dod (k_polozka_dod, k_skupina_dod, mnozstvi) VALUES (@k_Dod , @k_Kateg_Dod, @mnozstvi)", par1);

                    //get the new kod
                    int.TryParse(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(@"SELECT MAX(kod) FROM r_polozky_dod_skupiny_dod").Tables[0].Rows[0][0].ToString(), out nastavenaPolozkaDodskupinaDodmeneprace);

                    //najit vsechny radky co maji dane ID v jine tabulce
                    foreach (DataRow drPol in tabDataPolozkySkupZBV.Select("k_kateg_dod = " + nastavenoPolozkaDodSkupinaDodKodR))
                    {
                        int.TryParse(drPol["k_polozka_dod_meneprace"].ToString(), out nastavenaSkupinaDodSkupinaDodKodR);
                        decimal.TryParse(drPol["mnozstvi_meneprace"].ToString(), out mnozstviMeneprace);
                        decimal.TryParse(drPol["mnozstvi_viceprace"].ToString(), out mnozstviViceprace);
                        decimal.TryParse(drPol["mnozstvi_sparovane"].ToString(), out mnozstviSparovane);

                        //INSERT do tabulky
                        if (nastavenaPolozkaDodskupinaDodmeneprace > 0 && mnozstviMeneprace != 0)
                        {
                            par2[0].Value = nastavenaPolozkaDodskupinaDodmeneprace;
                            par2[1].Value = nastavenaSkupinaDodSkupinaDodKodR;
                            par2[2].Value = mnozstviMeneprace;
                            par2[3].Value = mnozstviViceprace;
                            par2[4].Value = mnozstviSparovane;
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("INSERT INTO r_polozky_dod_skupiny_dod_vazba (k_polozka_dod_skupiny_dod_viceprace, k_polozka_dod_skupiny_dod_meneprace, mnozstvi_meneprace, mnozstvi_viceprace, celkova_sparovana_cena) VALUES (@k_Kateg_Dod , @k_Kateg_Dod_meneprace, @mnozstvi_meneprace, @mnozstvi_viceprace, @mnozstvi_sparovane)", par2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites the SZ groups in two passes, delete then insert, with no link table involved.
        /// </summary>
        public void UlozSkupinyZBVSZ(DataTable tabDataSkupinyZBV)
        {
            int editovanaPolozkaDodKodR = -1;

            //r_polozky_dod_skupiny_dod_SZ
            int nastavenoPolozkaDodKodR = 0;
            int nastavenaSkupinaDodKodR = 0;
            decimal mnozstvi = 0;
            bool zmena = false;

            //values
            SqlParameter[] par1 = new SqlParameter[3];
            par1[0] = new SqlParameter("@k_Dod", SqlDbType.Int);
            par1[0].Direction = ParameterDirection.Input;
            par1[1] = new SqlParameter("@k_Kateg_Dod", SqlDbType.Int);
            par1[1].Direction = ParameterDirection.Input;
            par1[2] = new SqlParameter("@mnozstvi", SqlDbType.Decimal);
            par1[2].Direction = ParameterDirection.Input;
            
            //cyklus pro mazani r_polozky_dod_skupiny_dod_SZ
            foreach (DataRow dr in tabDataSkupinyZBV.Rows)
            {
                int.TryParse(dr["kodDod"].ToString(), out nastavenaSkupinaDodKodR);
                bool.TryParse(dr["zmena"].ToString(), out zmena);

                // As in the other rewrites, only consecutive rows with the same addendum item
                // share one DELETE.
                if (nastavenaSkupinaDodKodR != editovanaPolozkaDodKodR && zmena)
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("DELETE FROM r_polozky_dod_skupiny_dod_SZ WHERE k_polozka_dod = " + dr["kodDod"].ToString(), "r_polozky_dod_skupiny_dod_SZ");

                    editovanaPolozkaDodKodR = nastavenaSkupinaDodKodR;
                }
            }

            foreach (DataRow dr in tabDataSkupinyZBV.Rows)
            {
                int.TryParse(dr["kodDod"].ToString(), out nastavenaSkupinaDodKodR);
                int.TryParse(dr["kodKategDod"].ToString(), out nastavenoPolozkaDodKodR);
                decimal.TryParse(dr["mnozstvi"].ToString(), out mnozstvi);
                bool.TryParse(dr["zmena"].ToString(), out zmena);

                // Entries with kodKategDod -1 are deleted but not inserted again.
                if (zmena && nastavenoPolozkaDodKodR != -1)
                {
                    //INSERT do tabulky
                    par1[0].Value = nastavenaSkupinaDodKodR;
                    par1[1].Value = nastavenoPolozkaDodKodR;
                    par1[2].Value = mnozstvi;

                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("INSERT INTO r_polozky_dod_skupiny_dod_SZ (k_polozka_dod, k_skupina_dod, mnozstvi) VALUES (@k_Dod , @k_Kateg_Dod, @mnozstvi)", par1);
                }
            }
        }
		#region Ceneni

		/// <summary>
		/// Hands out the link list gathered by the last date-moving operation and clears it, so a
		/// second call returns null until another link operation fills it.
		/// </summary>
		public ArrayList Vrat_retUpdateVazby()
		{
			ArrayList temp = retUpdateVazby;
			retUpdateVazby = null;
			return temp;
		}

		/// <summary>
		/// Založí novou vazbu mezi dvěma uzly harmonogramu
		/// </summary>
		/// <param name="typ">0 - od začátku do začátku, 1 - od konce k začátku.</param>
		/// <returns>TYP_VAZBY_CHYBY</returns>
		public AspeServer.Interface.TYP_VAZBY_CHYBY ZalozVazbu(Int32 k_kod, AspeSdilene.Enums.TYP_UZLU k_typ, Int32 od_kod, AspeSdilene.Enums.TYP_UZLU od_typ, byte typ, Int32 odstup)
		{
			string sql = "select * from r_strom where k_vety = " + k_kod + " AND k_typ_uzlu = "+(int)k_typ;
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
			if (ds.Tables[0].Rows.Count == 0)
			{
				return TYP_VAZBY_CHYBY.Jiny_Problem;
			}

			sql = "select * from r_strom where k_vety = " + od_kod + " AND k_typ_uzlu = "+(int)od_typ;
			DataSet ds1 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
			if (ds1.Tables[0].Rows.Count == 0)
			{
				return TYP_VAZBY_CHYBY.Jiny_Problem;
			}

			// Argument order: the from node (code, parent) first, then the to node.
			return (ZalozVazbu((int)ds1.Tables[0].Rows[0]["kod"], (int)ds1.Tables[0].Rows[0]["k_predch"], (int)ds.Tables[0].Rows[0]["kod"], (int)ds.Tables[0].Rows[0]["k_predch"], typ, odstup));
		}


		/// <summary>
		/// Založí novou vazbu mezi dvěma uzly harmonogramu
		/// </summary>
		/// <param name="od_r_strom">r_strom od.</param>
		/// <param name="od_predch_r_strom">r_strom predch od.</param>
		/// <param name="k_r_strom">r_strom k.</param>
		/// <param name="k_predch_r_strom">r_strom predch k.</param>
		/// <param name="typ">0 - od začátku do začátku, 1 - od konce k začátku.</param>
		/// <param name="odstup">Odstup ve dnech, po vložení vazby se může přepočítat.</param>
		/// <returns>TYP_VAZBY_CHYBY</returns>
		public AspeServer.Interface.TYP_VAZBY_CHYBY ZalozVazbu(Int32 od_r_strom, Int32 od_predch_r_strom, Int32 k_r_strom, Int32 k_predch_r_strom, byte typ, Int32 odstup)
		{

			#region kontrola existence vazby
			DataSet ds;
			// AND binds tighter than OR, so the filter reads (from A to B) OR (from B to A).
			// Example: an existing link B to A makes a new A to B return Vazba_Existuje.
			string s = " k_strom_od = " + od_r_strom + " AND k_strom_predch_od  = " + od_predch_r_strom +
				" AND k_strom_do  = " + k_r_strom + " AND k_strom_predch_do  = " + k_predch_r_strom +
				" OR k_strom_od = " + k_r_strom + " AND k_strom_predch_od  = " + k_predch_r_strom +
				" AND k_strom_do  = " + od_r_strom + " AND k_strom_predch_do  = " + od_predch_r_strom;
			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_vazby", new string[]{ "*" }, s);
			if (ds.Tables.Count > 0)
			{
				if (ds.Tables[0].Rows.Count > 0)
				{
					return TYP_VAZBY_CHYBY.Vazba_Existuje;
				}
			}
			#endregion

			TYP_VAZBY_CHYBY result = TYP_VAZBY_CHYBY.Jiny_Problem;
			
			string sql = "select * from r_strom where kod = " + od_r_strom + " OR kod = " + k_r_strom;
			ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);

            IPrvekHarmonogram uzelOd = (Trida)AspeVratInterface.VratIPrvek(od_r_strom, od_predch_r_strom);
            IPrvekHarmonogram uzelK = (Trida)AspeVratInterface.VratIPrvek(k_r_strom, k_predch_r_strom);

            // If either node cannot be opened, no link is written and the result stays
            // Jiny_Problem.
            if (uzelOd != null && uzelK != null)
            {
                IPrvekHarmonogram uzelKparent = uzelK.ParentPH;
                IPrvekHarmonogram uzelOdparent = uzelOd.ParentPH;

                TYP_UZLU odTyp = (uzelOd as Trida).TypUzlu;
                TYP_UZLU kTyp = (uzelK as Trida).TypUzlu;

                // -1 stands for a node without a parent.
                Int32 uzelKparent_Kod = ((uzelKparent != null) ? (uzelKparent as Trida).KodRStrom : -1);
                Int32 uzelOdparent_Kod = ((uzelOdparent != null) ? (uzelOdparent as Trida).KodRStrom : -1);

                // A link touching a milestone starts as Milnik and becomes Uspech only in the
                // branches below.
                if (odTyp == TYP_UZLU.Id_Rozp_Milnik || kTyp == TYP_UZLU.Id_Rozp_Milnik) //Milnik
                {
                    result = TYP_VAZBY_CHYBY.Milnik;

                    if (odTyp == TYP_UZLU.Id_Rozp_Milnik) //od je milnik
                    {
                        // A link from a milestone may move the target like any other link.
                        result = UpravPrvekPodleVazbyAOdstupu(uzelOd, uzelK, typ, ref odstup, ref retUpdateVazby);
                    }
                    else if (kTyp == TYP_UZLU.Id_Rozp_Milnik) //k je milnik
                    {
                        // A link into a milestone never moves the milestone; the offset is clamped
                        // so it fits the existing dates instead. Example, type 0: from starts on
                        // day 4, milestone on day 10, requested offset 8 gives at most 6, so 6 is
                        // stored. Type 1: from ends on day 7, milestone on day 10, at most 10 - 7
                        // - 1 = 2.
                        Int32 maxOdstup = 0;
                        if (typ == 0)
                        {
                            maxOdstup = (uzelK.Zahajeni - uzelOd.Zahajeni).Days;
                        }
                        else
                        {
                            maxOdstup = (uzelK.Zahajeni - uzelOd.Dokonceni).Days - 1;
                        }
                        if (odstup > maxOdstup) odstup = maxOdstup;

                        result = TYP_VAZBY_CHYBY.Uspech;
                    }
                }
                else if (uzelKparent_Kod == (uzelOd as Trida).KodRStrom) //vazba od rodice k diteti
                {
                    if (typ == 0) //OD ZAČÁTKU DO ZAČÁTKU
                    {
                        // Start-to-start into a child needs a non-negative offset; a negative one
                        // returns Zaporny_Odstup_Do_Stejneho_Bodu without writing.
                        if (odstup >= 0 || (uzelOd as Trida).TypUzlu == TYP_UZLU.Id_Rozp_Milnik)
                        {
                            // The child must start no earlier than the parent start plus the
                            // offset; if it does, the child is shifted by the gap and keeps its
                            // length. Example: parent starts day 5, offset 3, child starts day 6:
                            // shift 2, child now starts day 8.
                            if (uzelOd.Zahajeni.AddDays(odstup) > uzelK.Zahajeni) //datum se muze rovnat, kontroluji jestli je vetsi
                            {
                                Int32 dnuNutnoPridatProPosun
                                    = (Int32)(uzelOd.Zahajeni.AddDays(odstup) - uzelK.Zahajeni).TotalDays;

                                DateTime novyZahaj = uzelK.Zahajeni.AddDays(dnuNutnoPridatProPosun);
                                DateTime novyDok = uzelK.Dokonceni.AddDays(dnuNutnoPridatProPosun);
                                retUpdateVazby = uzelK.NastavDatumy(ref novyZahaj, ref novyDok);

                                //prepocitam kvuli narovnani na hranici pracovniho i nepracovniho dne
                                odstup = (Int32)(novyZahaj - uzelOd.Zahajeni).TotalDays;
                            }
                            result = TYP_VAZBY_CHYBY.Uspech;
                        }
                        else
                        {
                            return TYP_VAZBY_CHYBY.Zaporny_Odstup_Do_Stejneho_Bodu; //zaporny odstup u vazby od zacatku do zacatku
                        }
                    }
                    else //OD KONCE DO ZAČÁTKU
                    {
                        // End-to-start into a child is accepted only with a negative offset; zero
                        // or positive returns Zaporny_Odstup_Do_Stejneho_Bodu.
                        if (odstup < 0 || (uzelOd as Trida).TypUzlu == TYP_UZLU.Id_Rozp_Milnik)
                        {
                            DateTime kZahaj = uzelK.Zahajeni;
                            DateTime odDok = uzelOd.Dokonceni;
                            //KONTROLA PRETEKU
                            if (odDok.AddDays(odstup) > kZahaj)
                            {
                                // One day is added to the gap. Example: parent ends day 20, offset
                                // -5 gives day 15, child starts day 12: shift 15 - 12 + 1 = 4,
                                // child starts day 16, and the offset is recomputed as -(20 - 16)
                                // - 1 = -5.
                                Int32 dnuNutnoPrictiPro
                                    = (Int32)(odDok.AddDays(odstup) - kZahaj).TotalDays + 1;

                                DateTime novyDok = uzelK.Dokonceni.AddDays(dnuNutnoPrictiPro);
                                DateTime novyZahaj = kZahaj.AddDays(dnuNutnoPrictiPro);
                                retUpdateVazby = uzelK.NastavDatumy(ref novyZahaj, ref novyDok);

                                odstup = -(Int32)(odDok - novyZahaj).TotalDays - 1;
                            }
                            result = TYP_VAZBY_CHYBY.Uspech;
                        }
                        else
                        {
                            return TYP_VAZBY_CHYBY.Zaporny_Odstup_Do_Stejneho_Bodu; //kladny odstup u vazby od konce do zacatku (do potomka)
                        }
                    }
                }
                else
                {
                    // Nodes that are neither milestones nor parent and child go through the
                    // general shifting rule.
                    result = UpravPrvekPodleVazbyAOdstupu(uzelOd, uzelK, typ, ref odstup, ref retUpdateVazby);
                }

                if (result == TYP_VAZBY_CHYBY.Uspech)
                {
                    // The row keeps the offset as adjusted above, not necessarily the value passed
                    // in.
                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_vazby");
                    ds.Tables[0].TableName = "r_vazby";
                    ds.Tables[0].Rows[0]["typ_vazby"] = typ;
                    ds.Tables[0].Rows[0]["odstup"] = odstup;
                    ds.Tables[0].Rows[0]["k_strom_od"] = od_r_strom;
                    ds.Tables[0].Rows[0]["k_strom_predch_od"] = od_predch_r_strom;
                    ds.Tables[0].Rows[0]["k_strom_do"] = k_r_strom;
                    ds.Tables[0].Rows[0]["k_strom_predch_do"] = k_predch_r_strom;
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, true);
                }
            }

			return result;
		}
		
		/// <summary>
		/// Keeps K after Od for link type 0 (K starts no earlier than Od start + odstup) or type 1
		/// (K starts no earlier than Od end + odstup + 1). When K is too early it is shifted by the
		/// gap with its length kept, but only if ZkontrolujDatumy returns false; if it returns
		/// true, nothing is moved and the result is Vazba_Ovlivnuje_Nekoho_Na_Pretek. Any other
		/// type gives Jiny_Problem.
		/// </summary>
		private TYP_VAZBY_CHYBY UpravPrvekPodleVazbyAOdstupu(IPrvekHarmonogram Od, IPrvekHarmonogram K, byte typ, ref Int32 odstup, ref ArrayList ret)
		{
			if (typ == 0) //OD ZAČÁTKU DO ZAČÁTKU
			{
				DateTime kZahaj = K.Zahajeni;
				DateTime odZahaj = Od.Zahajeni;
				DateTime kDok = K.Dokonceni;
				DateTime odDok = Od.Dokonceni;
                
				if (odZahaj.AddDays(odstup) > kZahaj) //datum se muze rovnat, kontroluji jestli je vetsi
				{
					//KONTROLA PRETEKU
					Int32 dnuNutnoPridatProPosun
						= (Int32)(odZahaj.AddDays(odstup) - kZahaj).TotalDays;
                    
					DateTime novyZahaj = kZahaj.AddDays(dnuNutnoPridatProPosun);
					DateTime novyDok = kDok.AddDays(dnuNutnoPridatProPosun);
					// ZkontrolujDatumy receives the dates by ref, so they are rebuilt from the
					// unshifted values before NastavDatumy is called.
					if (!K.ZkontrolujDatumy(ref novyZahaj, ref novyDok, Od))
					{
						novyZahaj = kZahaj.AddDays(dnuNutnoPridatProPosun);
						novyDok = kDok.AddDays(dnuNutnoPridatProPosun);
						ret = K.NastavDatumy(ref novyZahaj, ref novyDok);

						//prepocitam kvuli narovnani na hranici pracovniho i nepracovniho dne
						odstup = (Int32)(novyZahaj - odZahaj).TotalDays;
						return TYP_VAZBY_CHYBY.Uspech;
					}
					else
					{
						return TYP_VAZBY_CHYBY.Vazba_Ovlivnuje_Nekoho_Na_Pretek;
					}
				}
				return TYP_VAZBY_CHYBY.Uspech;
			}
			else if (typ == 1) //OD KONCE DO ZAČÁTKU
			{
				// Example: Od ends day 10, offset 0, K starts day 10; day 11 is later, so K moves
				// by 1 to day 11 and the offset becomes 11 - 10 - 1 = 0.
				if (Od.Dokonceni.AddDays(odstup + 1) > K.Zahajeni) //datum se muze rovnat, kontroluji jestli je vetsi
				{
					//KONTROLA PRETEKU
					Int32 dnuNutnoPridatProPosun
						= (Int32)(Od.Dokonceni.AddDays(odstup + 1) - K.Zahajeni).TotalDays;

					DateTime novyZahaj = K.Zahajeni.AddDays(dnuNutnoPridatProPosun);
					DateTime novyDok = K.Dokonceni.AddDays(dnuNutnoPridatProPosun);
					if (!K.ZkontrolujDatumy(ref novyZahaj, ref novyDok, Od))
					{
						novyZahaj = K.Zahajeni.AddDays(dnuNutnoPridatProPosun);
						novyDok = K.Dokonceni.AddDays(dnuNutnoPridatProPosun);
						ret = K.NastavDatumy(ref novyZahaj, ref novyDok);
						
						//prepocitam kvuli narovnani na hranici pracovniho i nepracovniho dne
						odstup = (Int32)(novyZahaj - Od.Dokonceni).TotalDays - 1;
						return TYP_VAZBY_CHYBY.Uspech;
					}
					else
					{
						return TYP_VAZBY_CHYBY.Vazba_Ovlivnuje_Nekoho_Na_Pretek;
					}
				}
				return TYP_VAZBY_CHYBY.Uspech;
			}

			return TYP_VAZBY_CHYBY.Jiny_Problem;
		}

		/// <summary>
		/// Saves an edited r_vazby row. The new offset is compared with the value stored in the
		/// database: for start-to-start only an increase runs the shifting rule, a decrease or no
		/// change is accepted as is; for the other type a decrease is accepted and anything else
		/// runs the rule. A parent-to-child link refuses a negative start-to-start offset or a
		/// positive other-type offset.
		/// </summary>
		public AspeServer.Interface.TYP_VAZBY_CHYBY UpravVazbu(System.Data.DataSet ds)
		{
			AspeServer.Interface.TYP_VAZBY typVazby = (AspeServer.Interface.TYP_VAZBY)ds.Tables[0].Rows[0]["typ_vazby"];
			Int32 odstup = (Int32)ds.Tables[0].Rows[0]["odstup"];

			IPrvekHarmonogram uzelOd = (Trida)AspeVratInterface.VratIPrvek((int)ds.Tables[0].Rows[0]["k_strom_od"], (int)ds.Tables[0].Rows[0]["k_strom_predch_od"]);
			IPrvekHarmonogram uzelK = (Trida)AspeVratInterface.VratIPrvek((int)ds.Tables[0].Rows[0]["k_strom_do"], (int)ds.Tables[0].Rows[0]["k_strom_predch_do"]);
   
            bool isOdParent = false;
            IPrvekHarmonogram parentOdObj = uzelK.ParentPH;
            if (parentOdObj != null && ((Trida)parentOdObj).KodRStrom == (int)ds.Tables[0].Rows[0]["k_strom_od"])
            {
                //vazba vede od rodice k diteti
                isOdParent = true;
            }

			// Re-reads the stored row so the comparison uses the database value, not the edited
			// one in ds.
			DataSet dsIzolovany = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(
				"r_vazby", 
				new string[]{ "*" }, 
				"kod =" + ds.Tables[0].Rows[0]["kod"]);

			TYP_VAZBY_CHYBY result = TYP_VAZBY_CHYBY.Jiny_Problem;

            if (typVazby == TYP_VAZBY.OdZacatkuDoZacatku)
            {
                if (odstup < 0 & isOdParent)
                    return TYP_VAZBY_CHYBY.Zaporny_Odstup_Do_Stejneho_Bodu;                

                if (odstup > (Int32)dsIzolovany.Tables[0].Rows[0]["odstup"])
                {
                    result = UpravPrvekPodleVazbyAOdstupu(uzelOd, uzelK, (byte)(Int32)typVazby, ref odstup, ref retUpdateVazby);
                    // The offset may be adjusted by the shift, and the adjusted value is what gets
                    // saved.
                    ds.Tables[0].Rows[0]["odstup"] = odstup;
                }
                else
                {
                    result = TYP_VAZBY_CHYBY.Uspech;
                }
            }
            else
            {
                if (odstup > 0 & isOdParent)
                    return TYP_VAZBY_CHYBY.Zaporny_Odstup_Do_Stejneho_Bodu;

                if (odstup < (Int32)dsIzolovany.Tables[0].Rows[0]["odstup"])
                {
                    result = TYP_VAZBY_CHYBY.Uspech;
                }
                else
                {
                    result = UpravPrvekPodleVazbyAOdstupu(uzelOd, uzelK, (byte)(Int32)typVazby, ref odstup, ref retUpdateVazby);
                    ds.Tables[0].Rows[0]["odstup"] = odstup;
                }
            }
			// Only a successful check saves; a failed save rolls back the transaction and is
			// rethrown as AspeException with UlozeniStromu.
			if (result == TYP_VAZBY_CHYBY.Uspech)
			{
				ds.Tables[0].TableName = "r_vazby";

				try 
				{ 
					modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, true); 
				}
				catch (System.Exception e)
				{
					modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
					throw new AspeException(ErrorID.UlozeniStromu, e.Message);
				}
			
			}
			return result;
		}

		/// <summary>
		/// Deletes one link by code, reading only kod and razitko for the delete. A failure rolls
		/// back and is not reported to the caller.
		/// </summary>
		public void ZrusVazbu(System.Int32 kod)
		{
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(
				"r_vazby", 
				new string[]{ "kod", "razitko" }, 
				" kod =" + kod);
			try
			{
				modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds, true);
			}
			catch
			{
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
			}
		}
		#endregion

        /// <summary>
        /// Returns true only when the value returned by ProvedObecnyPrikaz parses to a number below
        /// zero; a value that does not parse leaves 0 and gives false.
        /// </summary>
        public bool ExistujeZaznamVRStrom(int kod)
        {
            int i = 0;
            int.TryParse((modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("SELECT COUNT(*) FROM r_strom WHERE kod = " + kod, "r_strom")).ToString(), out i);
            if (i < 0)
                return true;
            else
                return false;
        }

		/// <summary>
		/// Same copy without the HGM backup mode.
		/// </summary>
		public bool Kopiruj(string novyNazev, KOPIE_CEHO[] kopirovat, int co, AspeSdilene.Enums.TYP_UZLU typ_co, 
			int kam, AspeSdilene.Enums.TYP_UZLU typ_kam, KOPIE_S_DODATKY dodatky, out int KodNovy, bool KopirovatZatrideni)
		{
			return Kopiruj(novyNazev, kopirovat, co, typ_co, kam, typ_kam, dodatky, false, out KodNovy, KopirovatZatrideni);
		}

		/// <summary>
		/// Copies without addenda and with classification.
		/// </summary>
		public bool Kopiruj(string novyNazev, KOPIE_CEHO[] kopirovat, int co, AspeSdilene.Enums.TYP_UZLU typ_co, 
			int kam, AspeSdilene.Enums.TYP_UZLU typ_kam, out int KodNovy)
		{
			return Kopiruj(novyNazev, kopirovat, co, typ_co, kam, typ_kam, KOPIE_S_DODATKY.Nekopirovat, out KodNovy, true);
		}


        /// <summary>
        /// Reads units (MJ) and partners with their representative's surname from the archive
        /// database and returns them as tables MJ and Partneri. On any failure it returns instead a
        /// ChybyKopie dataset built by DefDsChyby with error id "0", so the caller tells the
        /// outcomes apart by table names.
        /// </summary>
        public System.Data.DataSet VratDataMJaPartneriProArchivDB()
        {
            string archivDB = null;
            string firma = null;
            string archivDB_Server = null;

            DataSet dsChyby = null;

            DataSet dsData = null;
            DataSet dsVraceno = new DataSet();


            //načtení parametru z g_param z aktuální dat. DB; načtení jména archivní db z call centra
            DataSet dsCallCentrum = modulAspeServer.modulAspeSpravce.VratHodnotyZGparam(new string[] { "archiv_db" });

            try
            {
                // archiv_db holds a numeric id that modulAspeServer turns into a database and
                // server name; a missing or non-integer value lands in the catch.
                archivDB = modulAspeServer.Database((int)dsCallCentrum.Tables[0].Rows[0][0]);
                archivDB_Server = modulAspeServer.SQLServer((int)dsCallCentrum.Tables[0].Rows[0][0]);
            }
            catch (Exception e)
            {
                dsChyby = this.DefDsChyby(dsChyby, "0", "Není nastavena databáze Archiv");
                dsChyby = this.DefDsChyby(dsChyby, "0", e.Message);

                return dsChyby;
            }

            firma = modulAspeServer.SQLServer(modulAspeServer.modulAspeSpravce.idFirmy);

            //test jestli jsou DB na stejném serveru
            if (firma.Trim().ToUpper() != archivDB_Server.Trim().ToUpper())
            {
                dsChyby = this.DefDsChyby(dsChyby, "0", "Archivní databáze leží na jiném serveru. Archiv: [" + archivDB_Server + "], aktuální: [" + firma + "]");

                return dsChyby;
            }

            try
            {
                dsData = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                    "SELECT kod, znacka, nazev FROM " + archivDB + ".dbo.c_mj cmj");
                dsData.Tables[0].TableName = "MJ";
                // A DataTable can belong to only one DataSet, so a copy is added.
                dsVraceno.Tables.Add(dsData.Tables[0].Copy());

                dsData = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                    "SELECT cp.kod, cp.znacka, cp.nazev, cko.prijmeni, cp.ico, cp.dic, cp.ulice, cp.mesto, cp.psc FROM "
                    + archivDB + ".dbo.c_partneri cp LEFT OUTER JOIN " + archivDB + ".dbo.c_kont_osoby cko on (cp.k_zastupce = cko.kod)");
                dsData.Tables[0].TableName = "Partneri";
                dsVraceno.Tables.Add(dsData.Tables[0].Copy());
            }
            catch (System.Exception e)
            {
                dsChyby = this.DefDsChyby(dsChyby, "0", "Nepodařilo se načíst data z tabulky c_mj nebo c_partneri v databazi DB archiv");
                dsChyby = this.DefDsChyby(dsChyby, "0", e.Message);

                return dsChyby;
            }

            return dsVraceno;
        }

        /// <summary>
        /// Gathers the units and partners used by the contracts of the given variants. The queue is
        /// emptied. For each variant's contract, five selects return the unit, supplier, investor
        /// and designer codes from the contract, its items, its stages, the item calculations and
        /// the subcontracts, and each distinct code is then looked up in c_mj or c_partneri.
        /// Returns null if any query fails.
        /// </summary>
        public DataSet VratKodyMJProKopirovaniSdoA(System.Collections.Generic.Queue<int> kodyZak)
        {
            int kodZak = 0;
            DataSet ds = null;
            DataSet dsVse = new DataSet();
            DataSet dsVraceno = new DataSet();
            DataSet dsMJ = null;
            DataSet dsPartneri = null;
            DataRow dr = null;
            int indexMJ = 0;
            int indexPartneri = 0;


            //vytvoření struktury tabulky
            dsVraceno.Tables.Add("MJ");
            dsVraceno.Tables["MJ"].Columns.Add("kod", typeof(int));
            dsVraceno.Tables["MJ"].Columns.Add("znacka");
            dsVraceno.Tables["MJ"].Columns.Add("znacka_jazyk");
            dsVraceno.Tables["MJ"].Columns.Add("nazev");
            dsVraceno.Tables["MJ"].Columns.Add("nazev_jazyk");
            dsVraceno.Tables["MJ"].Columns.Add("symbol");
            dsVraceno.Tables["MJ"].Columns.Add("razitko");
            dsVraceno.Tables["MJ"].Columns.Add("k_stavdata");

            dsVraceno.Tables.Add("Partneri");
            dsVraceno.Tables["Partneri"].Columns.Add("kod", typeof(int));
            dsVraceno.Tables["Partneri"].Columns.Add("znacka");
            dsVraceno.Tables["Partneri"].Columns.Add("ico");
            dsVraceno.Tables["Partneri"].Columns.Add("nazev");

            try
            {
                // Dequeue consumes the caller's queue; it is empty on return.
                for (; kodyZak.Count > 0; )
                {
                    int kodVarianty = kodyZak.Dequeue();
                    kodZak = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("SELECT k_zakazka FROM r_zakazky_var WHERE kod = " + kodVarianty);

                    // All five selects yield the same four columns in the same order, which the
                    // loop below reads by position: 0 unit, 1 supplier, 2 investor, 3 designer.
                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT k_mj, k_dodavatel, k_investor, k_projektant FROM r_zakazky WHERE kod = "
                        + kodZak);
                    dsVse.Merge(ds);

                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT DISTINCT rp.k_mj, null as k_dodavatel, null as k_investor, null as k_projektant FROM r_polozky rp "
                        + "INNER JOIN r_zakazky_var rzv on (rzv.kod = rp.k_varianta) "
                        + "INNER JOIN r_zakazky rz on (rz.kod = rzv.k_zakazka) WHERE rz.kod = " + kodZak);
                    dsVse.Merge(ds);

                    // Stage records found among the stage-type successors of the variant's r_strom
                    // node.
                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT DISTINCT objekty.k_mj, objekty.k_dodavatel, objekty.k_investor, objekty.k_projektant  FROM r_etapy_var objekty "
                        + "INNER JOIN dbo.uf_nasledniky(dbo.uf_VratKodRStrom(" + kodVarianty + ", 'r_zakazky_var'), " + (int)TYP_UZLU.Id_Rozp_Etapy + ") prstr on prstr.k_vety = objekty.kod");
                    dsVse.Merge(ds);

                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                        "SELECT DISTINCT rpk.k_mj, rpk.k_dodavatel, null as k_investor, null as k_projektant FROM r_polozky rp INNER JOIN r_zakazky_var rzv on (rzv.kod = rp.k_varianta) "
                        + "INNER JOIN r_zakazky rz on (rz.kod = rzv.k_zakazka) INNER JOIN r_polozky_kalk rpk on (rpk.k_polozka = rp.kod) " 
						+ " WHERE rz.kod = " + kodZak);
                    dsVse.Merge(ds);

                    ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                        "SELECT DISTINCT null as k_mj, rps.k_dodavatel, null as k_investor, null as k_projektant FROM r_polozky rp INNER JOIN r_zakazky_var rzv on (rzv.kod = rp.k_varianta) "
                        + "INNER JOIN r_zakazky rz on (rz.kod = rzv.k_zakazka) INNER JOIN r_polozky_subd rps on (rps.k_polozka = rp.kod)  "
						+ "WHERE rz.kod = " + kodZak);
                    dsVse.Merge(ds);
                }

				//sehnání informací o kodech
				ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, znacka, znacka_jazyk, nazev, nazev_jazyk, symbol, razitko, k_stavdata FROM c_mj");
				dsMJ = ds;
				ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT kod, znacka, ico, nazev FROM c_partneri");
				dsPartneri = ds;
            }
            catch
            {
                return null;
            }

            //naplnění tabulky, kterou chci vrátit

            foreach (DataRow drVse in dsVse.Tables[0].Rows)
            {
                //MJ
                if (drVse[0] != System.DBNull.Value && dsVraceno.Tables["MJ"].Select("kod = " + (int)drVse[0]).Length == 0)
                {
                    //najit a přidat do tabulky požadované atributy
                    dr = dsMJ.Tables[0].Select("kod = " + (int)drVse[0])[0];

                    // Rows are only ever appended, so the running index always points at the row
                    // just added.
                    dsVraceno.Tables["MJ"].Rows.Add();
                    dsVraceno.Tables["MJ"].Rows[indexMJ]["kod"] = (int)dr[0];
                    dsVraceno.Tables["MJ"].Rows[indexMJ]["znacka"] = dr[1];
                    dsVraceno.Tables["MJ"].Rows[indexMJ]["znacka_jazyk"] = dr[2];
                    dsVraceno.Tables["MJ"].Rows[indexMJ]["nazev"] = dr[3];
                    dsVraceno.Tables["MJ"].Rows[indexMJ]["nazev_jazyk"] = dr[4];
                    dsVraceno.Tables["MJ"].Rows[indexMJ]["symbol"] = dr[5];
                    dsVraceno.Tables["MJ"].Rows[indexMJ]["razitko"] = dr[6];
                    dsVraceno.Tables["MJ"].Rows[indexMJ]["k_stavdata"] = dr[7];

                    indexMJ++;
                }

                //dodavatel
                if (drVse[1] != System.DBNull.Value)
                {
                    dsVraceno.AcceptChanges();
                    if (dsVraceno.Tables["Partneri"].Select("kod = " + (int)drVse[1]).Length == 0)
                    {
                        dr = dsPartneri.Tables[0].Select("kod = " + (int)drVse[1])[0];

                        dsVraceno.Tables["Partneri"].Rows.Add();
                        dsVraceno.Tables["Partneri"].Rows[indexPartneri]["kod"] = (int)dr[0];
                        dsVraceno.Tables["Partneri"].Rows[indexPartneri]["znacka"] = dr[1];
                        dsVraceno.Tables["Partneri"].Rows[indexPartneri]["ico"] = dr[2];
                        dsVraceno.Tables["Partneri"].Rows[indexPartneri]["nazev"] = dr[3];

                        indexPartneri++;
                    }
                }

                //investor
                if (drVse[2] != System.DBNull.Value)
                {
                    dsVraceno.AcceptChanges();
                    if (dsVraceno.Tables["Partneri"].Select("kod = " + (int)drVse[2]).Length == 0)
                    {
                        dr = dsPartneri.Tables[0].Select("kod = " + (int)drVse[2])[0];

                        dsVraceno.Tables["Partneri"].Rows.Add();
                        dsVraceno.Tables["Partneri"].Rows[indexPartneri]["kod"] = (int)dr[0];
                        dsVraceno.Tables["Partneri"].Rows[indexPartneri]["znacka"] = dr[1];
                        dsVraceno.Tables["Partneri"].Rows[indexPartneri]["ico"] = dr[2];
                        dsVraceno.Tables["Partneri"].Rows[indexPartneri]["nazev"] = dr[3];

                        indexPartneri++;
                    }
                }

                //projektant
                if (drVse[3] != System.DBNull.Value)
                {
                    dsVraceno.AcceptChanges();
                    if (dsVraceno.Tables["Partneri"].Select("kod = " + (int)drVse[3]).Length == 0)
                    {
                        dr = dsPartneri.Tables[0].Select("kod = " + (int)drVse[3])[0];

                        dsVraceno.Tables["Partneri"].Rows.Add();
                        dsVraceno.Tables["Partneri"].Rows[indexPartneri]["kod"] = (int)dr[0];
                        dsVraceno.Tables["Partneri"].Rows[indexPartneri]["znacka"] = dr[1];
                        dsVraceno.Tables["Partneri"].Rows[indexPartneri]["ico"] = dr[2];
                        dsVraceno.Tables["Partneri"].Rows[indexPartneri]["nazev"] = dr[3];

                        indexPartneri++;
                    }
                }
            }

            return dsVraceno;
        }

        /// <summary>
        /// Passes all k_zakazka values as one list to the check procedure, which must return at
        /// least two result sets: contracts, named Zakazka, and errors, named Chyby.
        /// </summary>
        public DataSet VratChybyZakazekProKontrolniDB(DataSet ds)
        {
            DataSet dsVraceno = new DataSet();

            string sn = "usp_KontrolaStavbyPredZaslanimDoKontrolniDB";
            SqlParameter[] ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sn);

            SQLIntListCreator l = new SQLIntListCreator();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                l.AddValue(Convert.ToInt32(dr["k_zakazka"]));
            }

                ss[0].Value = l.GetList();

            dsVraceno = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sn, ss);
            dsVraceno.Tables[0].TableName = "Zakazka";
            dsVraceno.Tables[1].TableName = "Chyby";

            return dsVraceno;
        }

        /// <summary>
        /// Copies a contract into the control database. It checks that the target exists, sits on
        /// the same server and has the same typ_firmy, then in one transaction records the matching
        /// contracts there, runs the copy procedure, and removes addenda from contracts that appear
        /// there only after the copy. On success the returned dataset holds the procedure's error
        /// tables plus zakazky_pred, zakazky_po, g_historie_workflow and r_zakazky for
        /// ProvedAktualizaciVKontrolniDBPoKopirovani; on failure it holds ChybyKopie rows.
        /// </summary>
        public DataSet KopirujDoKontrolniDB(int k_zakazka, MemoryStream streamMJaPartneri, bool velnevioPlan)
        {
            DataSet dsChyby = null;

            //načtení parametru z g_param z aktuální dat. DB; načtení jména kontrolní db z call centra
            DataSet dsCallCentrum = modulAspeServer.modulAspeSpravce.VratHodnotyZGparam(new string[] { "kontrolni_db" });

            string kontrolniDB = null;
            string firma = null;
            string kontrolniDB_Server = null;

            bool ok = true;

            try
            {
                kontrolniDB = modulAspeServer.Database((int)dsCallCentrum.Tables[0].Rows[0][0]);
                kontrolniDB_Server = modulAspeServer.SQLServer((int)dsCallCentrum.Tables[0].Rows[0][0]);
            }
            catch (Exception e)
            {
                dsChyby = this.DefDsChyby(dsChyby, "0", "Není nastavena kontrolní databáze");
                dsChyby = this.DefDsChyby(dsChyby, "0", e.Message);

                ok = false;
            }

            if (ok)
            {
                firma = modulAspeServer.SQLServer(modulAspeServer.modulAspeSpravce.idFirmy);

                //test jestli jsou DB na stejném serveru
                    if (firma.Trim().ToUpper() != kontrolniDB_Server.Trim().ToUpper())
                    {
                        dsChyby = this.DefDsChyby(dsChyby, "0", "Kontrolní databáze leží na jiném serveru. Kontrolní: [" + kontrolniDB_Server + "], aktuální: [" + firma + "]");

                        ok = false;
                    }
            }

            //test jestli jsou DB v témže režimu
            if (ok)
            {
                // typ_firmy of the current database, compared with the one read from the control
                // database.
                int zdrojDatabazeTypFirmy = Convert.ToInt32(modulAspeServer.modulAspeSpravce.VratGParam().Tables[0].Rows[0]["typ_firmy"]);
                int cilDatabazeTypFirmy = Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("Use " + kontrolniDB + "; select top 1 typ_firmy from g_param"));

                if (zdrojDatabazeTypFirmy != cilDatabazeTypFirmy)
                {
                    string hlaseni = "Akci nelze provést, zdrojová a cílová databáze nejsou ve stejném režimu.";
                    // The message names 0 as Dodavatel, 1 as Investor and any other value as
                    // Projektant, and is stored under error id "13". Example: source 0, target 1
                    // reports Dodavatel and Investor.
                    hlaseni += "\nZdrojová databáze: režim " + (zdrojDatabazeTypFirmy == 0 ? "Dodavatel" : (zdrojDatabazeTypFirmy == 1 ? "Investor" : "Projektant"));
                    hlaseni += "\nCílová databáze: režim " + (cilDatabazeTypFirmy == 0 ? "Dodavatel" : (cilDatabazeTypFirmy == 1 ? "Investor" : "Projektant"));
                    dsChyby = this.DefDsChyby(dsChyby, "13", hlaseni);

                    ok = false;
                }
            }

			Int32 aktDB_typ = -1;
			string aktName = string.Empty;
			string sn = string.Empty;
			SqlParameter[] ss = null;
			DataSet dsMozneKopirovat = new DataSet();
			DataSet dsMozneKopirovatNove = new DataSet();

            if (ok)
            {
                // Opened before the lookups so that the copy and the later addendum deletions are
                // committed or rolled back together.
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();

                try
                {
                    //sehnat stavby, ktere uz v kontrolni DB existuji
                    if (!velnevioPlan)
                    { 
                        sn = "usp_VratStavbySeStejnouZnackouVJineDB";
                        ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sn);

                        IZakazka aktZakazka = modulAspeServer.modulAspeSpravce.AspeAspe.OtevriZakazku(k_zakazka);
                        aktDB_typ = Convert.ToInt32(aktZakazka.VratVlastnost("k_provadi"));
                        aktName = aktZakazka.VratVlastnost("znacka").ToString().Trim();
                        ss[0].Value = kontrolniDB;
                        ss[1].Value = aktDB_typ;
                        ss[2].Value = aktName;
                        dsMozneKopirovat = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sn, ss);
                    }
                    else
                    {
                        sn = "usp_VratStavbySeStejnymIDVJineDB";
                        ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sn);

                        ss[0].Value = kontrolniDB;
                        ss[1].Value = k_zakazka;
                        dsMozneKopirovat = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sn, ss);
                    }

                    sn = "usp_VytvorDocasneTabulkyStruktur";
                    ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sn);

                    // The copy procedure gets 20 * 60 = 1200 seconds; the finally block restores
                    // the default timeout.
                    modulAspeServer.modulAspeSpravce.AspeTabulky.TimeOutNastav(20 * 60);
                    ss[0].Value = 1;
                    ss[3].Value = k_zakazka;
                    ss[4].Value = 1;
                    ss[5].Value = 0; //zda pronekopiruj cely objekt ne operujeme s nadrizenym, zachovavame cele stavby 
                    ss[6].Value = 2; //zda se pronekopiruje porizovatel nebo uzivatel; Porizovatel.Zadny = 0, Porizovatel.Uzivatel = 1, Porizovatel.Porizovatel = 2
                    ss[8].Value = -10;
                    // Output slot of the procedure, seeded with -10 before the call.
                    ss[8].Direction = ParameterDirection.InputOutput;
                    ss[12].Value = kontrolniDB;
                    ss[16].Value = null;

                    dsChyby = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sn, ss);
                }
                catch (System.Exception e)
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                    ok = false;

                    dsChyby = this.DefDsChyby(dsChyby, "0", "Chyba při kopírování");
                    dsChyby = this.DefDsChyby(dsChyby, "0", e.Message);
                }
                finally
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.TimeOutReset();
                }

                if(ok)
                {
                    // The procedure's first result table lists errors, so success means no tables
                    // or an empty first table; otherwise the transaction is rolled back.
                    ok = dsChyby == null || (dsChyby.Tables.Count == 0 || dsChyby.Tables[0].Rows.Count == 0);
                    if (ok)
                    {
                            if (!velnevioPlan)
                            { 
                                sn = "usp_VratStavbySeStejnouZnackouVJineDB";
                                ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sn);
                                ss[0].Value = kontrolniDB;
                                ss[1].Value = aktDB_typ;
                                ss[2].Value = aktName;
                                modulAspeServer.modulAspeSpravce.AspeTabulky.TimeOutNastav(20 * 60);
                                dsMozneKopirovatNove = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sn, ss);
                            }
                            else
                            {
                                sn = "usp_VratStavbySeStejnymIDVJineDB";
                                ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sn);
                                ss[0].Value = kontrolniDB;
                                ss[1].Value = k_zakazka;
                                dsMozneKopirovatNove = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sn, ss);
                            }

                            // Contracts that show up in the control database only after the copy,
                            // and were not there before, have their addenda removed there. The
                            // procedure used depends on the SELDARO mode.
                            foreach (DataRow drStavba in dsMozneKopirovatNove.Tables[0].Rows)
                            {
                                // A contract counts as new when it matches after the copy but not
                                // before; only those lose their addenda, and the SELDARO flag
                                // picks which deletion procedure runs.
                                if(dsMozneKopirovat.Tables[0].Select("kod=" + drStavba["kod"]).Length == 0)
                                {
                                    //tato zakazka uz nenalezi do volbu, vymazat jeji dodatky
                                    if (modulAspeServer.modulAspeSpravce.SELDARO)
                                    {
                                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("Use " + kontrolniDB + "; exec usp_SmazaniNeinvestorskychDodSVazbyNaZak @kod_zakazky=" + drStavba["kod"].ToString());
                                    }
                                    else
                                    {
										modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("Use " + kontrolniDB + "; exec usp_SmazaniNeschDodatkuSVazbyNaZakazce @kod_zakazky=" + drStavba["kod"].ToString());
                                    }
                                }
                            }
                            modulAspeServer.modulAspeSpravce.AspeTabulky.TimeOutReset();

                            // Committed before the contract's status is updated with the calling
                            // user's code.
                            modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();

                            IZakazka z = modulAspeServer.modulAspeSpravce.AspeAspe.OtevriZakazku(k_zakazka);
                            z.AktualizujPoKOpirovaniDoKontrolneDB(SdileneObjekty.KodVolajicihoUzivatele);

                            // The user name is right-trimmed so that the later lookup by name in
                            // the control database can match it.
                            DataSet ggh = z.ProvedPrikazVracejiciData("select H.k_zakazka,H.k_uzivatel,H.datum, H.stav, rtrim(U.jmeno) as jmeno from g_historie_workflow H left join c_uzivatele U on H.k_uzivatel = U.kod where k_zakazka ="
                                + z.KodVety);
                            DataSet dskontrola = ((IPrvek)z).VratVlastnosti(new string[] { "kontrola_datum", "kontrola_stav" });

                            //kody pro spravnou kontrolu na aktualizaci statusu o prebirani v zakazkach
                            if (dsChyby.Tables.Count > 0)
                                dsChyby.Tables[0].TableName = "Chyby";
                            if (dsChyby.Tables.Count > 1)
                                dsChyby.Tables[1].TableName = "ChybyZaznam";

                            // Tables are renamed before Copy so the copies carry these names,
                            // which ProvedAktualizaciVKontrolniDBPoKopirovani reads.
                            dsMozneKopirovat.Tables[0].TableName = "zakazky_pred";
                            dsChyby.Tables.Add(dsMozneKopirovat.Tables[0].Copy());
                            dsMozneKopirovatNove.Tables[0].TableName = "zakazky_po";
                            dsChyby.Tables.Add(dsMozneKopirovatNove.Tables[0].Copy());
                    
                            ggh.Tables[0].TableName = "g_historie_workflow";
                            dsChyby.Tables.Add(ggh.Tables[0].Copy());
                            dskontrola.Tables[0].TableName = "r_zakazky";
                            dsChyby.Tables.Add(dskontrola.Tables[0].Copy());
                    }
                    else
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                    }
                }
            }

            return dsChyby;
        }


        /// <summary>
        /// Consumes the dataset returned by KopirujDoKontrolniDB, with SdileneObjekty.IsArchiv set
        /// to true until the end. Contracts that matched before the copy are deleted and dropped
        /// from zakazky_po, leaving the copied contract as its first row; the workflow history is
        /// re-pointed at that contract and the control state fields are copied onto it.
        /// </summary>
        public void ProvedAktualizaciVKontrolniDBPoKopirovani(DataSet dsChyby)
        {
            SdileneObjekty.IsArchiv = true;

            foreach (DataRow dr in dsChyby.Tables["zakazky_pred"].Rows)
            {
                IPrvek aps = (IPrvek)modulAspeServer.modulAspeSpravce.AspeAspe.OtevriZakazku(Convert.ToInt32(dr["kod"]));
                aps.SmazPrvek();

                DataRow[] drs = dsChyby.Tables["zakazky_po"].Select("kod =" + dr["kod"]);
                // Removes every zakazky_po row with this code; AcceptChanges drops each deleted
                // row from the table before the next Select.
                while (drs.Length > 0)
                {
                    drs[0].Delete();
                    dsChyby.Tables["zakazky_po"].AcceptChanges();
                    drs = dsChyby.Tables["zakazky_po"].Select("kod =" + dr["kod"]);
                }
                dsChyby.Tables["zakazky_po"].AcceptChanges();
            }

            // zakazky_po must still have a row here, otherwise Rows[0] throws.
            IZakazka z = modulAspeServer.modulAspeSpravce.AspeAspe.OtevriZakazku(Convert.ToInt32(dsChyby.Tables["zakazky_po"].Rows[0]["kod"]));

            DataSet dsUzatele = z.ProvedPrikazVracejiciData("select * from c_uzivatele");
            foreach (DataRow mjdr in dsChyby.Tables["g_historie_workflow"].Rows)
            {
                int kodUzivatele = -1;
                // Users are matched by name; with no match the history row gets -1, with several
                // matches the last one wins.
                foreach (DataRow uzdr in dsUzatele.Tables[0].Select("jmeno='" + mjdr["jmeno"] + "'"))
                {
                    kodUzivatele = Convert.ToInt32(uzdr["kod"]);
                }
                mjdr["k_zakazka"] = dsChyby.Tables["zakazky_po"].Rows[0]["kod"];
                mjdr["k_uzivatel"] = kodUzivatele;
            }
            DataSet dsStavWork =  new DataSet();
            dsStavWork.Tables.Add(dsChyby.Tables["g_historie_workflow"].Copy());
            // jmeno was only needed for the name match and is not a column of g_historie_workflow,
            // so it is removed before the insert.
            dsStavWork.Tables["g_historie_workflow"].Columns.Remove("jmeno");
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsStavWork);


            DataSet ds = ((IPrvek)z).VratVlastnosti(new string[] { "*" });
            // Each row overwrites the same fields, so the last r_zakazky row wins.
            foreach (DataRow drr in dsChyby.Tables["r_zakazky"].Rows)
            {
                ds.Tables[0].Rows[0]["kontrola_datum"] = drr["kontrola_datum"];
                ds.Tables[0].Rows[0]["kontrola_stav"] = drr["kontrola_stav"];
            }
            ((IPrvek)z).UlozVlastnosti(ds);

            SdileneObjekty.IsArchiv = false;
        }

        /// <summary>
        /// Moves a contract into the archive database: the same target, server and typ_firmy checks
        /// as the control copy, then in one transaction the copy procedure runs and the contract is
        /// deleted locally. The commit happens only when the procedure returned no error rows; the
        /// result is the procedure's output or ChybyKopie rows.
        /// </summary>
        public DataSet KopirujDoArchivu(int k_zakazka, MemoryStream streamMJaPartneri)
        {
            DataSet dsChyby = null;

            //načtení parametru z g_param z aktuální dat. DB; načtení jména archivní db z call centra
            DataSet dsCallCentrum = modulAspeServer.modulAspeSpravce.VratHodnotyZGparam(new string[] { "archiv_db" });

            string archivDB = null;
            string firma = null;
            string archivDB_Server = null;

            bool ok = true;

            try
            {
                archivDB = modulAspeServer.Database((int)dsCallCentrum.Tables[0].Rows[0][0]);
                archivDB_Server = modulAspeServer.SQLServer((int)dsCallCentrum.Tables[0].Rows[0][0]);
            }
            catch (Exception e)
            {
                dsChyby = this.DefDsChyby(dsChyby, "0", "Není nastavena databáze Archiv");
                dsChyby = this.DefDsChyby(dsChyby, "0", e.Message);

                ok = false;
            }

            if (ok)
            {
                firma = modulAspeServer.SQLServer(modulAspeServer.modulAspeSpravce.idFirmy);

                //test jestli jsou DB na stejném serveru
                if (firma.Trim().ToUpper() != archivDB_Server.Trim().ToUpper())
                {
                    dsChyby = this.DefDsChyby(dsChyby, "0", "Archivní databáze leží na jiném serveru. Archiv: [" + archivDB_Server + "], aktuální: [" + firma + "]");

                    ok = false;
                }
            }

            //test jestli jsou DB v témže režimu
            if (ok)
            {
                int zdrojDatabazeTypFirmy = Convert.ToInt32(modulAspeServer.modulAspeSpravce.VratGParam().Tables[0].Rows[0]["typ_firmy"]);
                int cilDatabazeTypFirmy = Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("Use " + archivDB + "; select top 1 typ_firmy from g_param"));

                if (zdrojDatabazeTypFirmy != cilDatabazeTypFirmy)
                {
                    string hlaseni = "Akci nelze provést, zdrojová a cílová databáze nejsou ve stejném režimu.";
                    hlaseni += "\nZdrojová databáze: režim " + (zdrojDatabazeTypFirmy == 0 ? "Dodavatel" : (zdrojDatabazeTypFirmy == 1 ? "Investor" : "Projektant"));
                    hlaseni += "\nCílová databáze: režim " + (cilDatabazeTypFirmy == 0 ? "Dodavatel" : (cilDatabazeTypFirmy == 1 ? "Investor" : "Projektant"));
                    dsChyby = this.DefDsChyby(dsChyby, "13", hlaseni);

                    ok = false;
                }
            }

            if (ok)
            {
                string sn = "usp_VytvorDocasneTabulkyStruktur";
                SqlParameter[] ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sn);

                modulAspeServer.modulAspeSpravce.AspeTabulky.TimeOutNastav(20 * 60);
                ss[0].Value = 1;
                ss[3].Value = k_zakazka;
                ss[4].Value = 1;
                ss[5].Value = 0; //zda pronekopiruj cely objekt ne operujeme s nadrizenym, zachovavame cele stavby 
                ss[6].Value = 2; //zda se pronekopiruje porizovatel nebo uzivatel; Porizovatel.Zadny = 0, Porizovatel.Uzivatel = 1, Porizovatel.Porizovatel = 2
                ss[8].Value = -10;
                ss[8].Direction = ParameterDirection.InputOutput;
                ss[12].Value = archivDB;
                ss[16].Value = null;

                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                try
                {
                    // Nulování vazeb na převzetí množství z variant archivované zakázky
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("UPDATE r_zakazky_var SET k_varianta_prevz_mnozstvi_ZP = null WHERE k_varianta_prevz_mnozstvi_ZP IN (SELECT kod FROM r_zakazky_var WHERE k_zakazka = " + k_zakazka + ")"); 

                    dsChyby = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sn, ss);

                    //po zkopírování do archivu se zakázka smaže
                    IZakazka z = modulAspeServer.modulAspeSpravce.AspeAspe.OtevriZakazku(k_zakazka);
                    z.Delete(false, false, true);
                }
                catch(System.Exception e)
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                    ok = false;

                    dsChyby = this.DefDsChyby(dsChyby, "0", "Chyba při kopírování");
                    dsChyby = this.DefDsChyby(dsChyby, "0", e.Message);
                }
                finally
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.TimeOutReset();
                }

                if (ok)
                {
                    ok = dsChyby == null || (dsChyby.Tables.Count == 0 || dsChyby.Tables[0].Rows.Count == 0);
                    if (ok)
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                    }
                    else
                    {
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                    }
                }
           }


            return dsChyby;
        }

        /// <summary>
        /// Forwards with an empty changed name, which keeps the contract's name.
        /// </summary>
        public bool Kopiruj(string novyNazev, KOPIE_CEHO[] kopirovat, int co, AspeSdilene.Enums.TYP_UZLU typ_co, 
            int kam, AspeSdilene.Enums.TYP_UZLU typ_kam, KOPIE_S_DODATKY dodatky, bool isZalohaHGM, out int KodNovy, bool KopirovatZatrideni)
        {
            return Kopiruj(string.Empty, novyNazev, kopirovat, co, typ_co, kam, typ_kam, dodatky, isZalohaHGM, out KodNovy, KopirovatZatrideni);
        }

        /// <summary>
        /// Forwards with otviratTrans true, so a node copy opens its own transaction.
        /// </summary>
        public bool Kopiruj(string zmenenyNazev, string novyNazev, KOPIE_CEHO[] kopirovat, int co, AspeSdilene.Enums.TYP_UZLU typ_co,
            int kam, AspeSdilene.Enums.TYP_UZLU typ_kam, KOPIE_S_DODATKY dodatky, bool isZalohaHGM, out int KodNovy, bool KopirovatZatrideni)
        {
            return Kopiruj(zmenenyNazev, novyNazev, kopirovat, co, typ_co, kam, typ_kam, dodatky, isZalohaHGM, out KodNovy, KopirovatZatrideni, true);
        }
		
		/// <summary>
		/// Zkopíruje uzel rozpočtu nebo celou zakázku
		/// </summary>
		/// <param name="novyNazev">Nový název</param>
		/// <param name="kopirovat">Jaké položky se chtějí kopírovat</param>
		/// <param name="co">Co se bude kopírovat</param>
		/// <param name="typ_co">Typ toho co jsem nahoře dal</param>
		/// <param name="kam">Kam se to ma okopirovat</param>
		/// <param name="typ_kam">Typ toho kam se ma okopirovat</param>
        public bool Kopiruj(string zmenenyNazev, string novyNazev, KOPIE_CEHO[] kopirovat, int co, AspeSdilene.Enums.TYP_UZLU typ_co,
            int kam, AspeSdilene.Enums.TYP_UZLU typ_kam, KOPIE_S_DODATKY dodatky, bool isZalohaHGM, out int KodNovy, bool KopirovatZatrideni, bool otviratTrans)
		{
            bool ok = false;
			// je to jen podle struktury rstromu
			if (typ_co != TYP_UZLU.Id_RS_uzel_zakazky)
			{
                // Only this branch passes otviratTrans through; the contract branch below holds
                // its own transaction and passes false.
                ok = KopirujVRstromu(novyNazev, kopirovat, co, typ_co, kam, typ_kam, out KodNovy, otviratTrans, dodatky, isZalohaHGM, KopirovatZatrideni);
			}
			else // musime provest specialni (delsi) posloupnost kroku
			{
                try
                {
                    // pokud je v kopirovani Kod_8, kopiruje se pouze zakladni varianta a vytvori se zustatkovy rozpocet
                    bool desOsm = false;
                    foreach (KOPIE_CEHO k in kopirovat)
                    {
                        if (k == KOPIE_CEHO.Kod_8)
                        {
                            desOsm = true;
                            break;
                        }
                    }

                    // Variant nodes of the source contract; "= any" behaves like IN.
                    string sql = "select kod,k_vety from r_strom where k_typ_uzlu = " + (int)TYP_UZLU.Id_Rozp_Varianty
                        + " AND k_vety = any (select kod from r_zakazky_var where k_zakazka = " + co + ")";
                    DataSet dsVarko = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
                    DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_zakazky", new string[] { "*" }, "kod = " + co);

                    // Code of the source's base variant; a null value makes the cast throw.
                    Int32 k_var_zakl = (Int32)ds.Tables[0].Rows[0]["k_var_zakl"];

                    // Dropping kod and razitko makes ZalozNovouVetu create a new row with a new
                    // code.
                    ds.Tables[0].Columns.Remove("razitko");
                    ds.Tables[0].Columns.Remove("kod");
                    // The copy belongs to the target given in kam.
                    ds.Tables[0].Rows[0]["k_provadi"] = kam;

                    // pokud je v kopirovani Kod_5, nastavi se stav zakazky
                    foreach (KOPIE_CEHO k in kopirovat)
                    {
                        if (k == KOPIE_CEHO.Kod_5)
                        {
                            ds.Tables[0].Rows[0]["typ_stav"] = 0;
                            break;
                        }
                    }
                    // A null novyNazev keeps the source mark; an empty string sets an empty mark.
                    if (novyNazev != null)
                    {
                        ds.Tables[0].Rows[0]["znacka"] = novyNazev;
                    }
                    // zmena názvu objektu
                    if (zmenenyNazev != string.Empty)
                    {
                        ds.Tables[0].Rows[0]["nazev"] = zmenenyNazev;
                    }

                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                    int[][] kodyZakazkaNova = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, false);

                    // kopie clenu sdruzeni
                    DataSet dsClenSdruz = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_zakazky_clenove_sdruzeni", new string[] { "*" }, "k_zakazka = " + co);
                    if (dsClenSdruz != null && dsClenSdruz.Tables != null && dsClenSdruz.Tables.Count > 0)
                    {
                        foreach (DataRow dr in dsClenSdruz.Tables[0].Rows)
                        {
                            dr["razitko"] = DBNull.Value;
                            dr["kod"] = DBNull.Value;
                            // Each member row is moved to the new contract; kod and razitko are
                            // cleared and then dropped so new rows are created.
                            dr["k_zakazka"] = kodyZakazkaNova[0][0];
                        }
                        dsClenSdruz.Tables[0].Columns.Remove("kod");
                        dsClenSdruz.Tables[0].Columns.Remove("razitko");
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsClenSdruz, false);
                    }

                    if (dsVarko != null && dsVarko.Tables.Count > 0 && dsVarko.Tables[0].Rows.Count > 0)
                    {
                        if (desOsm)
                        {
                            // pouze zakladni varianta
                            Int32 co_r_strom = Convert.ToInt32((dsVarko.Tables[0].Select("k_vety =" + k_var_zakl))[0]["kod"]);
                            // The variant goes under the new contract (contract node type), inside
                            // this method's transaction.
                            ok = KopirujVRstromu(null, kopirovat, co_r_strom, TYP_UZLU.Id_Rozp_Varianty, kodyZakazkaNova[0][0], TYP_UZLU.Id_RS_uzel_zakazky, out KodNovy, false, dodatky, KopirovatZatrideni);
                            if (!ok)
                            {
                                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                                return false;
                            }

                            // The procedure's output code becomes the new contract's base variant,
                            // and the control fields of the copy are cleared.
                            k_var_zakl = KodNovy;
                            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_zakazky", new string[] { "*" }, "kod = " + kodyZakazkaNova[0][0]);
                            ds.Tables[0].Rows[0]["k_var_zakl"] = k_var_zakl;
                            ds.Tables[0].Rows[0]["kontrola_datum"] = DBNull.Value;
                            ds.Tables[0].Rows[0]["kontrola_stav"] = DBNull.Value;
                            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, false);
                        }
                        else
                        {
                            bool zmenenaZakl = false;
                            // varianty
                            foreach (DataRow dr in dsVarko.Tables[0].Rows)
                            {
                                ok = KopirujVRstromu(null, kopirovat, (int)dr["kod"], TYP_UZLU.Id_Rozp_Varianty, kodyZakazkaNova[0][0], TYP_UZLU.Id_RS_uzel_zakazky, out KodNovy, false, dodatky, KopirovatZatrideni);
                                if (!ok)
                                {
                                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                                    return false;
                                }

                                // Only the first variant whose record matches the source base
                                // variant sets the new base.
                                if (!zmenenaZakl && (int)dr["k_vety"] == k_var_zakl)
                                {
                                    k_var_zakl = KodNovy;
                                    zmenenaZakl = true;
                                }
                            }
                            if (zmenenaZakl)
                            {
                                // modifikace ROOTu zakazky.k_var_zakl
                                ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_zakazky", new string[] { "*" }, "kod = " + kodyZakazkaNova[0][0]);
                                ds.Tables[0].Rows[0]["k_var_zakl"] = k_var_zakl;
                                ds.Tables[0].Rows[0]["kontrola_datum"] = DBNull.Value;
                                ds.Tables[0].Rows[0]["kontrola_stav"] = DBNull.Value;
                                modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(ds, false);

                                // Item shares in the new base variant still point at the source
                                // contract's members; each is re-pointed to the new member with
                                // the same poradi. Example: source member 17 with poradi 2 and new
                                // member 45 with poradi 2 turn k_clen 17 into 45.
                                DataSet dsPoloz_cl_sdruz = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                                        "select SD.*, CL.poradi from r_polozky inner join r_polozky_procento_sdruzeni SD on r_polozky.kod = SD.k_polozka "
                                        + "inner join r_zakazky_clenove_sdruzeni CL on SD.k_clen = CL.kod "
                                        + " where k_varianta = " + k_var_zakl);
                                DataSet dsNovClenSdruz = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(
                                    "select CL.* from r_zakazky_clenove_sdruzeni CL "
                                    + " where k_zakazka = " + kodyZakazkaNova[0][0]);

                                foreach (DataRow drCl in dsNovClenSdruz.Tables[0].Rows)
                                {
                                    foreach (DataRow dr in dsPoloz_cl_sdruz.Tables[0].Select("poradi = " + drCl["poradi"]))
                                    {
                                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedObecnyPrikaz("update r_polozky_procento_sdruzeni set k_clen =  " + drCl["kod"].ToString() + " where kod = " + dr["kod"].ToString(), "r_polozky_procento_sdruzeni");
                                    }
                                }
                            }
                        }
                    }

                    //KD013 kopie Monitoringu
                    string spMonitoringKopie = "usp_KopieMonitoring";
                    SqlParameter[] ssMonitoringKopie = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(spMonitoringKopie);
                    // Only the first monitoring record of the source contract is copied to the new
                    // one.
                    string sqlMonitoringKopie = "select top 1 kod from m_monitoring where k_zakazka = " + co;
                    object kodMonitoring = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sqlMonitoringKopie);
                    if (kodMonitoring != null)
                    {
                        ssMonitoringKopie[0].Value = (Int32)kodMonitoring;
                        ssMonitoringKopie[1].Value = kodyZakazkaNova[0][0];
                        ssMonitoringKopie[3].Value = 1;
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru(spMonitoringKopie, ssMonitoringKopie);
                    }

                    // KodNovy becomes the new contract's code, replacing the variant code set
                    // above.
                    modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
                    ok = true;
                    KodNovy = kodyZakazkaNova[0][0];

                    // The residual budget procedure runs after the commit, on the base variant
                    // read back from the new contract.
                    if (desOsm)
                    {
                        // zustatkovy rozpocet
                        string spZR = "usp_ZustatkovyRozpocet";
                        SqlParameter[] ssZR = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(spZR);
                        Int32 id_var = Convert.ToInt32(modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select k_var_zakl from r_zakazky where kod = " + KodNovy));
                        ssZR[0].Value = id_var;
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru(spZR, ssZR);
                    }
                }
                catch (System.Exception)
                {
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                    throw;
                }
			}
            return ok;
		}

		/// <summary>
		/// Overload without addenda.
		/// </summary>
		private bool KopirujVRstromu(string novyNazev, KOPIE_CEHO[] kopirovat, Int32 co, AspeSdilene.Enums.TYP_UZLU typ_co,
			Int32 kam, AspeSdilene.Enums.TYP_UZLU typ_kam, out Int32 KodNovy, bool otviratTrans, bool ImportZatrideni)
		{
            return KopirujVRstromu(novyNazev, kopirovat, co, typ_co, kam, typ_kam, out KodNovy, otviratTrans, KOPIE_S_DODATKY.Nekopirovat, ImportZatrideni);
		}


        /// <summary>
        /// Overload without the HGM backup mode.
        /// </summary>
        private bool KopirujVRstromu(string novyNazev, KOPIE_CEHO[] kopirovat, int co, AspeSdilene.Enums.TYP_UZLU typ_co,
			Int32 kam, AspeSdilene.Enums.TYP_UZLU typ_kam, out Int32 KodNovy, bool otviratTrans, 
			KOPIE_S_DODATKY dodatky, bool ImportZatrideni)
		{
            return KopirujVRstromu(novyNazev, kopirovat, co, typ_co, kam, typ_kam, out KodNovy, otviratTrans, dodatky, false, ImportZatrideni);
		}


		/// <summary>
		/// Zkopíruje uzel stromu rozpočtu pomocí procedury usp_VytvorDocasneTabulkyStruktur
		/// </summary>
        private bool KopirujVRstromu(string novyNazev, KOPIE_CEHO[] kopirovat, Int32 co, AspeSdilene.Enums.TYP_UZLU typ_co,
			Int32 kam, AspeSdilene.Enums.TYP_UZLU typ_kam, out Int32 KodNovy, bool otviratTrans,
            KOPIE_S_DODATKY dodatky, bool isZalohaHGM, bool ImportZatrideni)
		{
			bool result = false;
			KodNovy = -1;

			string sn = "usp_VytvorDocasneTabulkyStruktur";
			SqlParameter[] ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sn);
			try
			{
                // 1200 seconds, reset in the finally block.
                modulAspeServer.modulAspeSpravce.AspeTabulky.TimeOutNastav(20 * 60); // Servisní trezor vyžaduje čas v této velikosti (cca 10-20 minut)
                SQLVarcharListCreator pomSQLVarListCreator = new SQLVarcharListCreator();
                ss[0].Value = 1;
                // Copy mode in slot 0: 1 by default, 12 for addenda without items, 11 for supplier
                // addenda from the same supplier, and 13 for the HGM backup, which wins over both.
                // Example: Ne_vcetne_polozek together with isZalohaHGM gives 13.
                if (dodatky == KOPIE_S_DODATKY.Ne_vcetne_polozek)
                {
                    ss[0].Value = 12;
                }
                else if (dodatky == KOPIE_S_DODATKY.Ano_pouze_dodavatelske_ze_stejneho_dodavatele)
                {
                    ss[0].Value = 11;
                }
                if (isZalohaHGM)
                {
                    ss[0].Value = 13;
                }
				// The new name is passed as a one-element list, and only when it is not empty.
				if (novyNazev != null && novyNazev != "")
				{
					pomSQLVarListCreator.AddValue(novyNazev);
					ss[1].Value = pomSQLVarListCreator.GetList();
				}

				pomSQLVarListCreator = new SQLVarcharListCreator();
				// Each requested copy part is passed by its procedure name; with none, the list
				// holds a single null entry.
				if (kopirovat != null && kopirovat.Length > 0)
				{
					foreach (KOPIE_CEHO a in kopirovat)
					{
						pomSQLVarListCreator.AddValue(a.JmenoProProceduru());
					}
				}
				else
				{
					pomSQLVarListCreator.AddNull();
				}
				ss[2].Value = pomSQLVarListCreator.GetList();

				ss[3].Value = co;
				ss[4].Value = 0; //zda pronekopiruj cely objekt ne operujeme s nadrizenym, zachovavame cele stavby 
				ss[5].Value = kam;
				// 1 tells the procedure the target is a contract node, 0 any other node.
				ss[6].Value = typ_kam == TYP_UZLU.Id_RS_uzel_zakazky ? 1 : 0;
				ss[8].Value = -10; //POZOR na default hodnotu do modulu! (2101)
				// Output slot, seeded with -10 and read back after the call.
				ss[8].Direction = ParameterDirection.InputOutput;
				ss[17].Value = ImportZatrideni;
				
				if (otviratTrans)
				{
					modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
				}
				modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru(sn, ss);
				if (otviratTrans)
				{
					modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
				}
                if (ss[8].Value != DBNull.Value)
                {
                    KodNovy = (Int32)ss[8].Value;
                }
				result = true;
			}
			catch (System.Exception)
			{
				if (otviratTrans)
				{
					modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
				}
				throw;
			}
			finally
			{
				modulAspeServer.modulAspeSpravce.AspeTabulky.TimeOutReset();
			}
			return result;
		}

        /// <summary>
        /// Appends one error row (err_id, err_txt) and returns the dataset, creating the dataset
        /// and a ChybyKopie table when absent. When the dataset already holds a table, for example
        /// a procedure result, the row goes into its first table, which must have those columns.
        /// </summary>
        private DataSet DefDsChyby(DataSet dsChyby, string err_id, string err_txt)
        {
            if (dsChyby == null)
            {
                dsChyby = new DataSet("ChybyKopie");
            }
            if (dsChyby.Tables.Count == 0)
            {
                DataTable dtChyby = new DataTable("ChybyKopie");
                dtChyby.Columns.Add("err_id");
                dtChyby.Columns.Add("err_txt");
                dsChyby.Tables.Add(dtChyby);
            }
            DataRow dr = dsChyby.Tables[0].NewRow();
            dr["err_id"] = err_id;
            dr["err_txt"] = err_txt;
            dsChyby.Tables[0].Rows.Add(dr);
            return dsChyby;
        }

		/// <summary>
		/// Deletes addendum items by passing SmazVety only the kod and razitko columns. Removing a
		/// column while enumerating Columns throws InvalidOperationException, so the scan restarts
		/// after each removal. Example: columns kod, k_dodatek, mnozstvi, razitko take three
		/// passes: two removals and one pass that finds nothing.
		/// </summary>
		[Modify("PS", "24.1.2005")]
		public void SmazPolokuDod(DataSet ds)
		{
            bool deletetab = true;
			while (deletetab)
			{
                deletetab = false;
				foreach (DataColumn dc in ds.Tables[0].Columns)
				{
					if (dc.ColumnName != "kod" & dc.ColumnName != "razitko")
					{
						ds.Tables[0].Columns.Remove(dc.ColumnName);

                        deletetab = true;
						break;
					}
				}
			}
			modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(ds);
		}
		

		/// <summary>
		/// Asks usp_JdeKopirovatObjekt whether the listed objects may be copied into kam and
		/// returns its result.
		/// </summary>
		[Modify("PS", "9.2.2005")]
		public DataSet JeMoznoKopirovat(DataTable kody, int kam)
		{
			DataSet ds;
			string sn = "usp_JdeKopirovatObjekt";
			SqlParameter[] ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sn);

			try
			{

				SQLIntListCreator l = new SQLIntListCreator();
				foreach (DataRow dr in kody.Rows)
				{
					l.AddValue(dr["kod"]);
				}

				ss[0].Value = l.GetList();
				ss[1].Value = kam;

				ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sn, ss);
			}
			catch (System.IndexOutOfRangeException)
			{
				// Only IndexOutOfRangeException becomes the VraceniDatProHarmonogramRozpoctu
				// error; other exceptions pass through unchanged.
				throw new AspeException(ErrorID.VraceniDatProHarmonogramRozpoctu, SdileneObjekty.ChyboveHlaseni(ErrorID.VraceniDatProHarmonogramRozpoctu));
			}

			return ds;
		}

		/// <summary>
		/// Copies an object with SR pairing, optional categories and a new variant text; the
		/// pairing table and category flag are set for this call and reset after it.
		/// </summary>
		public int[] KopirujObjekt(int co_r_strom, int co_predch_r_strom, int kam_r_strom,
			int kam_predch_r_strom, string znacka, string nazev, string _varianta, DataTable dtParovaniSR, bool vcetneKateg, out bool dualita, bool VcZatrideni)
		{
			_dtParSR=dtParovaniSR;
			vcetneKategorie=vcetneKateg;
            variantaKopie = _varianta;
			int []result = KopirujObjekt( co_r_strom,  co_predch_r_strom,  kam_r_strom, kam_predch_r_strom,  znacka,  nazev, out dualita, VcZatrideni);			
			_dtParSR=null;
			vcetneKategorie=false;
			return result;
		}

		/// <summary>
		/// Copies with SR pairing only, without classification.
		/// </summary>
		public int[] KopirujObjekt(int co_r_strom, int co_predch_r_strom, int kam_r_strom,
			int kam_predch_r_strom, string znacka, string nazev, DataTable dtParovaniSR, out bool dualita)
		{
			_dtParSR=dtParovaniSR;
			int[] result=KopirujObjekt( co_r_strom,  co_predch_r_strom,  kam_r_strom, kam_predch_r_strom,  znacka,  nazev, out dualita, false);			
			_dtParSR=null;
			return result;
		}

		/// <summary>
		/// Same copy with the duplicate check turned off; the finally block turns it back on even
		/// when the copy throws.
		/// </summary>
		public int[] KopirujObjektBezKontrolyDuplicit(int co_r_strom, int co_predch_r_strom, int kam_r_strom,
			int kam_predch_r_strom, string znacka, string nazev, string _varianta, DataTable dtParovaniSR,  out bool dualita)
		{
		    kopirujBezKontrolyDuplicit = true;
		    int[] result;
		    try
		    {
		        result = KopirujObjekt(co_r_strom, co_predch_r_strom, kam_r_strom, kam_predch_r_strom, znacka, nazev, _varianta, dtParovaniSR, false, out dualita, false);		        
		    }
		    finally
		    {
		        kopirujBezKontrolyDuplicit = false;
		    }
		    return result;
		}


		//Cerp. zapocitatelne se u polozek doplni nebo odebere podle varianty
        public int[] KopirujObjekt(int co_r_strom, int co_predch_r_strom, int kam_r_strom,
            int kam_predch_r_strom, string znacka, string nazev, out bool dualita, bool VcZatrideni)
        {
            _dualita = false;
            _co_k_vety= _kotrolovat_duplicitu_predchudce = -1;
			kodyObjektu=null;
			IPrvek prvek = AspeVratInterface.VratIPrvek(co_r_strom, co_predch_r_strom);
			CoKopiruju = prvek.TypPrvku;
			IPrvek prvek_kam = AspeVratInterface.VratIPrvek(kam_r_strom, kam_predch_r_strom);

            znackaKopie = znacka;
            nazevKopie = nazev;
            
			if (prvek.TypPrvku == TYP_UZLU.Id_Rozp_Varianty ||
				prvek.TypPrvku == TYP_UZLU.Id_Rozp_Etapy)
			{
				kontrolovatTypMnozstvi=false;
			}
			else
			{
				kontrolovatTypMnozstvi=true;
			}

            IPrvek pZakazka = prvek_kam;
            Int32 kod_obj_rstrom = -1;
            Int32 k_predch_obj = -1;
            // The target must be a variant or lie under one, because the loop stops only at a
            // variant. kod_obj_rstrom ends as the construction part closest to the variant and
            // k_predch_obj as the stage closest to the target.
            while (pZakazka.TypPrvku != TYP_UZLU.Id_Rozp_Varianty)
            {
                if (pZakazka.TypPrvku == TYP_UZLU.Id_Rozp_Stavebni_Dily)
                {
                    kod_obj_rstrom = (pZakazka as IRstrom).KodRStrom;                   
                } 
                if (pZakazka.TypPrvku == TYP_UZLU.Id_Rozp_Etapy && k_predch_obj == -1)
                {
                    k_predch_obj = (pZakazka as IEtapa).KodRStrom;
                }
                pZakazka = pZakazka.Parent;
            }
            //zjistim zda zdrojova a cilova varianta rozlisuji cerpani zapocitatelne
            string sqlZistiCena = "select dbo.uf_VratCerp_ZapocitatelnePodleKoduR_strom(" + co_r_strom + ")";

            Cerp_zapoc_odkud = Convert.ToBoolean(((IVarianta)pZakazka).ProvedPrikazVracejiciData(sqlZistiCena).Tables[0].Rows[0][0]);
            Cerp_zapoc_kam = Convert.ToBoolean(((IVarianta)pZakazka).ProvedPrikazVracejiciData("select dbo.uf_VratCerp_ZapocitatelnePodleKoduR_strom(" + kam_r_strom + ")").Tables[0].Rows[0][0]);
            // The target variant's properties supply dates, kod, typ_ceny, vyssi_agregace and the
            // duplicate-check settings for the whole walk.
            DataSet dsVar = pZakazka.VratVlastnosti(new string[] {
                "*"
            });

            // The duplicate check applies only when an item is copied straight into a stage,
            // construction part or item of a variant with kontrola_duplicit_PR_vSD set. Variant
            // type 1 checks within the nearest stage; with higher aggregation each item's new
            // parent is used (-2); otherwise the construction part.
            if (!kopirujBezKontrolyDuplicit && prvek.TypPrvku == TYP_UZLU.Id_Rozp_Polozky)
            {
                #region kopiruju primo PR do Polozky
                if (prvek_kam.TypPrvku == TYP_UZLU.Id_Rozp_Etapy || prvek_kam.TypPrvku == TYP_UZLU.Id_Rozp_Stavebni_Dily || prvek_kam.TypPrvku == TYP_UZLU.Id_Rozp_Polozky)
                {
                    _co_k_vety = (prvek as IPolozkaRozpoctu).KodVety;
                    DataRow dr = dsVar.Tables[0].Rows[0];
                    if (dr["kontrola_duplicit_PR_vSD"] != DBNull.Value && (bool)dr["kontrola_duplicit_PR_vSD"])
                    {
                        if (Convert.ToByte(dr["typ_varianty"]) == 1)
                        {
                            _kotrolovat_duplicitu_predchudce = k_predch_obj;

                        }
                        else
                        {
                            bool vyssiAgregace = false;
                            if (dr["vyssi_agregace"] != DBNull.Value)
                                bool.TryParse(dr["vyssi_agregace"].ToString(), out vyssiAgregace);
                            if (vyssiAgregace)
                            {
                                _kotrolovat_duplicitu_predchudce = -2;
                            }
                            else
                            {
                                _kotrolovat_duplicitu_predchudce = kod_obj_rstrom;
                            }
                        }
                    }
                }
                #endregion
            }
            // An item dropped on a stage goes into the construction part with the item's mark,
            // found or created under that stage, which then becomes the target.
            if (prvek.TypPrvku == TYP_UZLU.Id_Rozp_Polozky && prvek_kam.TypPrvku == TYP_UZLU.Id_Rozp_Etapy)
            {
                DataSet dsSTDz = prvek.VratVlastnosti(new string[] { "znacka" });
                bool zalozeno;
                bool newSTD = true;
                IStavebniDil std = ((IPolozkaRozpoctu)prvek).VratNeboZalozNovyPrislusnyStavDil(kam_r_strom, kam_predch_r_strom, (string)dsSTDz.Tables[0].Rows[0]["znacka"], out zalozeno, out newSTD);
                prvek_kam = std;
                kam_r_strom = ((IRstrom)std).KodRStrom;
                kam_predch_r_strom = ((IRstrom)std).KodPredchudceRStrom;
            }
			// Maps source addendum codes to new ones; k_old is the primary key so Rows.Find can
			// look them up while items are copied.
			DataTable kodyDod = new DataTable();
			kodyDod.Columns.Add("k_old", typeof(Int32));
			kodyDod.Columns.Add("k_new", typeof(Int32));
			kodyDod.PrimaryKey = new DataColumn[]{kodyDod.Columns["k_old"]};

            ProchazejStrom(prvek, dsVar, kam_r_strom, kodyDod, prvek_kam, VcZatrideni);
            dualita = _dualita;
            return kodyObjektu;
		}


		/// <summary>
		/// Recursively copies one node and its children under the r_strom node k_predch. Stages,
		/// construction parts and items each get a new record and node through ZalozVetuIdoRStromu,
		/// after which their children are copied with the new node as parent; addenda are copied
		/// with their stage, and milestones are skipped.
		/// </summary>
		private void ProchazejStrom(IPrvek prvek,  DataSet dsVar, Int32 k_predch, DataTable kodyDod, IPrvek prvek_kam, bool VcZatrideni)
		{
            string sql = "";
			DataSet ds = new DataSet();
			
			Int32 k_predch_old = k_predch;
			bool vyssiAgregace=false;
			TYP_UZLU tu = prvek.TypPrvku;
			switch (tu)
			{
				case TYP_UZLU.Id_Rozp_Etapy:
					kopirovaniObjektu = true;
					ds = (prvek as IEtapa).VratVlastnosti(new string[] { "*" });
					// Keeps the source stage's kod, used below to find the addenda hanging under
					// it.
					Int32 index_pozice_old = (Int32)ds.Tables[0].Rows[0]["kod"];
					ds.Tables[0].Rows[0]["kod"] = DBNull.Value;
					ds.Tables[0].Rows[0]["index_pozice"] = DBNull.Value;
					ds.Tables[0].Rows[0]["wbs"] = DBNull.Value;
					ds.Tables[0].Rows[0]["cerpani"] = DBNull.Value;
					string datumPocatek = "zahajeni";
					string datumKonec = "dokonceni";
					// Missing dates take the variant's, and dates outside the variant span are
					// clamped to it. Example: variant days 1 to 100, stage start 0 and end 120
					// give 1 and 100.
					if (ds.Tables[0].Rows[0][datumPocatek] == DBNull.Value)
						ds.Tables[0].Rows[0][datumPocatek] = dsVar.Tables[0].Rows[0][datumPocatek];
					if (ds.Tables[0].Rows[0][datumKonec] == DBNull.Value)
						ds.Tables[0].Rows[0][datumKonec] = dsVar.Tables[0].Rows[0][datumKonec];
					DateTime dz = (DateTime)ds.Tables[0].Rows[0][datumPocatek];
					DateTime dk = (DateTime)ds.Tables[0].Rows[0][datumKonec];
					DateTime dzv = (DateTime)dsVar.Tables[0].Rows[0][datumPocatek];
					DateTime dkv = (DateTime)dsVar.Tables[0].Rows[0][datumKonec];
					if (dz < dzv || dz > dkv)
						ds.Tables[0].Rows[0][datumPocatek] = dsVar.Tables[0].Rows[0][datumPocatek];
					if (dk < dzv || dk > dkv)
						ds.Tables[0].Rows[0][datumKonec] = dsVar.Tables[0].Rows[0][datumKonec];
					
					k_predch_old = k_predch; 
					// A stage copied into a stage takes over the target's typ_objektu.
					if(prvek_kam.TypPrvku == TYP_UZLU.Id_Rozp_Etapy)
					{
						object o = (prvek_kam as IEtapa).VratVlastnost("typ_objektu");
						if(o != null)
						{
							ds.Tables[0].Rows[0]["typ_objektu"] = o;
						}
					}
					// With true the r_strom node code comes back, and it becomes the parent for
					// everything below.
					k_predch = ZalozVetuIdoRStromu(ds, k_predch, TYP_UZLU.Id_Rozp_Etapy, true)[0];

					// Classification rows of each type used by the source stage are copied and
					// pointed at the new stage record.
					if (VcZatrideni) 
					{
						Iza3dovac za3 = (prvek as IEtapa).VratZa3dovac;
						DataTable dtTypyZa3deni=za3.VratPouziteTypyZa3deni();

						IEtapa noveEtapy = modulAspeServer.modulAspeSpravce.VratEtapu(k_predch, k_predch_old);
						Iza3dovac za3N = noveEtapy.VratZa3dovac;

						foreach (DataRow dr in dtTypyZa3deni.Rows)
						{
							DataTable newT = za3.VratZa3deni((prvek as IEtapa).KodVety, (int)dr["kod"]);
							foreach (DataRow pom in newT.Rows)
							{
								pom["kod"]=DBNull.Value;
								pom["k_veta1"] = noveEtapy.KodVety;
							}
							modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(newT, true);
						}
					}
					
					// Only the outermost stage fills kodObjektu: {new stage node, its parent
					// node}.
					if (kodyObjektu == null)
					{
						kodyObjektu = new int[] { k_predch, k_predch_old };
					}

					// A stage with sub-stages passes its copy down to them; only a stage without
					// sub-stages copies addenda and construction parts.
					IIterator it = prvek.CreateChildIterator(TYP_UZLU.Id_Rozp_Etapy);
					if (it.Count > 0)
					{
						// Children see the new stage as their target.
						prvek_kam = AspeVratInterface.VratIPrvek(k_predch, k_predch_old);
						for (int i = 0; i < it.Count; i++)
						{
							ProchazejStrom(it.CurrentItem(), dsVar, k_predch, kodyDod, prvek_kam, VcZatrideni);
							it.Next();
						}
					}
					else
					{
                        // Addenda whose nodes hang under the source stage's node.
                        sql = " select * from r_dodatky where kod = any (select k_vety from r_strom where k_predch = (select kod from r_strom where k_vety = " + index_pozice_old +
                            " and k_typ_uzlu = " + (int)TYP_UZLU.Id_Rozp_Etapy + ") and k_typ_uzlu = " + (int)TYP_UZLU.Id_Rozp_Dodatky + ")";
						
						DataSet dsOld = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
						
						//kopie bez odkazu na dataset z oldu
						DataSet dsPomDod = dsOld.Copy();

						//priprava dat pro kopii
						foreach (DataRow dr in dsOld.Tables[0].Rows)
						{
							dr["kod"] = DBNull.Value;
						}
						dsOld.Tables[0].TableName = "r_dodatky";
						
						// With false the new record codes come back; they are paired with source
						// codes by row position, so that order must follow the rows' order.
						int[] noveKodyDodatku = ZalozVetuIdoRStromu(dsOld, k_predch, TYP_UZLU.Id_Rozp_Dodatky, false);
						for (int i = 0; i < noveKodyDodatku.Length; i++)
						{
							DataRow pomdr = kodyDod.NewRow();
							pomdr["k_old"] = dsPomDod.Tables[0].Rows[i]["kod"];
							pomdr["k_new"] = noveKodyDodatku[i];
							kodyDod.Rows.Add(pomdr);
						}

						IIterator it1 = prvek.CreateChildIterator(TYP_UZLU.Id_Rozp_Stavebni_Dily);
						if (it1.Count > 0)
						{
							prvek_kam = AspeVratInterface.VratIPrvek(k_predch, k_predch_old);
                            for (int i = 0; i < it1.Count; i++)
							{
								ProchazejStrom(it1.CurrentItem(), dsVar, k_predch, kodyDod, prvek_kam, VcZatrideni);
								it1.Next();
							}
						}
					}
					
					//pokud ma varianta vyssi agregaci, prevede se na ni i zkopirovana stavba
					if (dsVar.Tables[0].Rows[0]["vyssi_agregace"] != DBNull.Value)
						bool.TryParse(dsVar.Tables[0].Rows[0]["vyssi_agregace"].ToString(), out vyssiAgregace);
					if (vyssiAgregace)
					{
                  	    SqlParameter[] ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_PrevodStavbyNaVyssiAgregace");
						ss[0].Value = (int) dsVar.Tables[0].Rows[0]["kod"];
						modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_PrevodStavbyNaVyssiAgregace",ss);
					}
                    
					kopirovaniObjektu = false;
					break;
				// Construction part: the record is copied with kod, position and wbs cleared and
				// k_typ_sr replaced through the pairing table, then its items are copied under the
				// new node.
				case TYP_UZLU.Id_Rozp_Stavebni_Dily:
					ds = (prvek as IStavebniDil).VratVlastnosti(new string[] { "*" });
					ds.Tables[0].Rows[0]["kod"] = DBNull.Value;
					ds.Tables[0].Rows[0]["index_pozice"] = DBNull.Value;
					ds.Tables[0].Rows[0]["wbs"] = DBNull.Value;

					if (_dtParSR != null && _dtParSR.Rows.Count > 0 && ds.Tables[0].Rows[0]["k_typ_sr"] != null && ds.Tables[0].Rows[0]["k_typ_sr"] != DBNull.Value)
					{
						DataRow[] drs = _dtParSR.Select(string.Format("kod_stara = {0}", ds.Tables[0].Rows[0]["k_typ_sr"]));
						if (drs.Length > 0 && drs[0]["kod_nova"] != null && drs[0]["kod_nova"] != DBNull.Value)
						{
							ds.Tables[0].Rows[0]["k_typ_sr"] = drs[0]["kod_nova"];
						}
					}

					k_predch_old = k_predch;
					k_predch = ZalozVetuIdoRStromu(ds, k_predch, TYP_UZLU.Id_Rozp_Stavebni_Dily, true)[0];
					IIterator it4 = prvek.CreateChildIterator(TYP_UZLU.Id_Rozp_Polozky);
					if (it4.Count > 0)
					{
						for (int i = 0; i < it4.Count; i++)
						{
							// Items are passed the same target as their construction part, not the
							// new part.
							ProchazejStrom(it4.CurrentItem(), dsVar, k_predch, kodyDod, prvek_kam, VcZatrideni);
							it4.Next();
						}
					}

					//pri kopirovani samotneho SD se stavba prevede na vyssi agregaci zde
					if (!kopirovaniObjektu)
					{
						if (dsVar.Tables[0].Rows[0]["vyssi_agregace"] != DBNull.Value)
							bool.TryParse(dsVar.Tables[0].Rows[0]["vyssi_agregace"].ToString(), out vyssiAgregace);
						if (vyssiAgregace)
						{
							SqlParameter[] ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_PrevodStavbyNaVyssiAgregace");
							ss[0].Value = (int)dsVar.Tables[0].Rows[0]["kod"];
							modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_PrevodStavbyNaVyssiAgregace", ss);
						}
					}
					
					break;
				// Item: the record is copied with kod and aktivita cleared and SZ_reklamace false;
				// dr1 is the same row as ds.Tables[0].Rows[0], so the pairing update lands in ds.
				case TYP_UZLU.Id_Rozp_Polozky:
					ds = (prvek as IPolozkaRozpoctu).VratVlastnosti(new string[] { "*" });
					DataRow dr1 = ds.Tables[0].Rows[0];
					Int32 kod_stara = (Int32)dr1["kod"];
					ds.Tables[0].Rows[0]["kod"] = DBNull.Value;
					ds.Tables[0].Rows[0]["aktivita"] = DBNull.Value;
					 //Sz_reklamace kopiruje na false
                    ds.Tables[0].Rows[0]["SZ_reklamace"] = false;
					//parovani SR - pokud je k puvodnimu SR nalezen novy, nahradi se

					if (_dtParSR != null && _dtParSR.Rows.Count > 0 && dr1["k_typ_sr"] != null && dr1["k_typ_sr"] != DBNull.Value)
					{
						DataRow[] drs = _dtParSR.Select(string.Format("kod_stara = {0}", ds.Tables[0].Rows[0]["k_typ_sr"]));
						if (drs.Length > 0 && drs[0]["kod_nova"] != null && drs[0]["kod_nova"] != DBNull.Value)
						{
							dr1["k_typ_sr"] = drs[0]["kod_nova"];
						}
					}
					//datumy polozky se prizpusobi cilovemu objektu
					if (prvek_kam.TypPrvku == TYP_UZLU.Id_Rozp_Stavebni_Dily)
					{
						prvek_kam = prvek_kam.Parent;
					}
					DataSet dsSmenenySd_old = prvek_kam.VratVlastnosti(new string[] { "zahajeni", "dokonceni" });
					if (dsSmenenySd_old != null && dsSmenenySd_old.Tables.Count > 0
						&& dsSmenenySd_old.Tables[0].Rows[0]["zahajeni"] is DateTime && dsSmenenySd_old.Tables[0].Rows[0]["dokonceni"] is DateTime
						&& dsSmenenySd_old.Tables[0].Rows.Count > 0
						&& ds.Tables[0].Rows[0]["zahajeni"] is DateTime && ds.Tables[0].Rows[0]["dokonceni"] is DateTime)
					{
						// The item keeps the smaller of the two working-day spans and starts at
						// the target start, with the end worked out by Kalendar. Example: target
						// 20 working days and item 30 give 20 days from the target start; an item
						// of 5 days keeps 5.
						DateTime dataZacatek_objekt_old = (DateTime)dsSmenenySd_old.Tables[0].Rows[0]["zahajeni"];
						DateTime dataKonec_objekt_old = (DateTime)dsSmenenySd_old.Tables[0].Rows[0]["dokonceni"];
						int pocetDnu_objekt = AspeSdilene.Kalendar.Instance.PocetPracovnichDni(dataZacatek_objekt_old, dataKonec_objekt_old);

						DataSet dsSmenenySd_kam = prvek.VratVlastnosti(new string[] { "zahajeni", "dokonceni" });
						
						//ma nejake datumy
						if (dsSmenenySd_kam != null && dsSmenenySd_kam.Tables.Count > 0 && dsSmenenySd_kam.Tables[0].Rows.Count > 0
							&& ds.Tables[0].Rows[0]["zahajeni"] is DateTime && ds.Tables[0].Rows[0]["dokonceni"] is DateTime)
						{
							DateTime dataZacatek_objekt_new = (DateTime)dsSmenenySd_kam.Tables[0].Rows[0]["zahajeni"];
							DateTime dataKonec_objekt_new = (DateTime)dsSmenenySd_kam.Tables[0].Rows[0]["dokonceni"];
							int pocetDnu_objekt_nove = AspeSdilene.Kalendar.Instance.PocetPracovnichDni(dataZacatek_objekt_new, dataKonec_objekt_new);
							//dolehcime na dobu trvani objektu
							if (pocetDnu_objekt_nove < pocetDnu_objekt)
							{
								pocetDnu_objekt = pocetDnu_objekt_nove;
							}
							//nastavime datumy podle objektu
							ds.Tables[0].Rows[0]["zahajeni"] = dataZacatek_objekt_old;
							ds.Tables[0].Rows[0]["dokonceni"] = AspeSdilene.Kalendar.Instance.VratDokonceni(dataZacatek_objekt_old, pocetDnu_objekt);
						}
					}
					
					// prepnuti na rucni mnozstevni jednotky, pokud typ mnozstvi neni v cili mozny
					if (kontrolovatTypMnozstvi)
					{
						// The allowed quantity types are asked of a blank item under the new
						// parent; an unknown type falls back to 0.
						Int32 originalTypMnozstvi = Convert.ToInt32(ds.Tables[0].Rows[0]["typ_mnozstvi"]);

						DataTable dt = ((IPolozkaRozpoctu)(new PolozkaRozpoctu(-1, -1, k_predch))).VratMozneTypyMnozstvi();
						if (dt == null || !dt.Columns.Contains("hodnota") || dt.Select("hodnota=" + originalTypMnozstvi).Length == 0)
						{
							//prepnuti na typ 0
							ds.Tables[0].Rows[0]["typ_mnozstvi"] = 0;
						}
					}
					
					//Kontrola duplicity PR v SD pri kopirovani PR do SD
					if (_kotrolovat_duplicitu_predchudce != -1)
					{
						SqlParameter[] ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_KontrolaDuplicitnichPolozek");
						// The directly copied item is checked under the new mark it will get, the
						// others under their own trimmed marks.
						if (_co_k_vety == kod_stara)
						{
							ss[0].Value = znackaKopie;
						}
						else
						{
							ss[0].Value = (dr1["znacka"] == DBNull.Value ? "" : dr1["znacka"].ToString().Trim());
						}
						ss[1].Value = variantaKopie;
						ss[2].Value = (_kotrolovat_duplicitu_predchudce == -2 ? k_predch : _kotrolovat_duplicitu_predchudce);
						
						object res = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciHodnotu
							("usp_KontrolaDuplicitnichPolozek", ss);
						if (res != null && (int)res != 0)
						{
							_dualita = true;
							return;
						}


					}
					
					//podle variant doplnit nebo odebrat příznak 'započitatelné'
					ds.Tables[0].Rows[0]["k_varianta"] = dsVar.Tables[0].Rows[0]["kod"];
					// Source keeps counted drawing apart and target does not: the flag is cleared.
					// Target does and source does not: the flag is set. When both agree it stays.
					if (!Cerp_zapoc_kam && Cerp_zapoc_odkud==true)
					{
						ds.Tables[0].Rows[0]["zapocitatelne"] = System.DBNull.Value;
					}
					if (Cerp_zapoc_kam  && Cerp_zapoc_odkud==false)
					{
						ds.Tables[0].Rows[0]["zapocitatelne"] =true ;
					}
					k_predch_old = k_predch;
					k_predch = ZalozVetuIdoRStromu(ds, k_predch, TYP_UZLU.Id_Rozp_Polozky, true, dsVar.Tables[0].Rows[0]["kod"])[0];
					
					// k_vety of the new node is the new item's record code, the key the attached
					// data is copied to.
					sql = "select k_vety from r_strom where kod = " + k_predch + " and k_typ_uzlu = "+(int)TYP_UZLU.Id_Rozp_Polozky;
					int kZ = (int)modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);

					// Price type 2 copies neither calculation rows nor kv values.
					if ((byte)dsVar.Tables[0].Rows[0]["typ_ceny"] != 2)
					{
						KopirujPKV(kod_stara, kZ);
						KopirujData(kod_stara, kZ, "r_kv_hodnoty");
					}
					KopirujPDOD(kod_stara, kZ, kodyDod);

					KopirujData(kod_stara, kZ, "r_polozky_subd");
					KopirujData(kod_stara, kZ, "r_polozky_atributy");

					// When the root is an item or construction part, the copy becomes an ordinary
					// item: no addendum link, pol_dod 0, and both the provisional and previous
					// quantities equal the quantity, after which usp_OpravaMnozstviPR runs on its
					// node.
					if (CoKopiruju == TYP_UZLU.Id_Rozp_Polozky || CoKopiruju == TYP_UZLU.Id_Rozp_Stavebni_Dily)
					{
						IPolozkaRozpoctu polPRkam = modulAspeServer.modulAspeSpravce.VratPolozkuRozpoctu(k_predch, k_predch_old);
						DataSet ds1 = polPRkam.VratVlastnostiProUdaje();
						ds1.Tables[0].Rows[0]["pol_dod"] = 0;
						ds1.Tables[0].Rows[0]["k_dodatek"] = DBNull.Value;
						ds1.Tables[0].Rows[0]["mnozstvi_prov"] = ds1.Tables[0].Rows[0]["mnozstvi"];
						ds1.Tables[0].Rows[0]["mnozstvi_puv"] = ds1.Tables[0].Rows[0]["mnozstvi"];
						polPRkam.UpdateVlastnosti(ds1);
                        SqlParameter[] ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_OpravaMnozstviPR");
                        ss[0].Value = ((IRstrom)polPRkam).KodRStrom;
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_OpravaMnozstviPR", ss);
                    }
					else if (ds.Tables[0].Rows[0]["k_dodatek"] != DBNull.Value)
					{
						IPolozkaRozpoctu polPRkam = modulAspeServer.modulAspeSpravce.VratPolozkuRozpoctu(k_predch, k_predch_old);
						DataSet ds2 = polPRkam.VratVlastnostiProUdaje();
						// Otherwise an addendum item is pointed at the copied addendum; if its
						// addendum was not copied, Find returns null and the indexer throws.
						DataRow dr11 = kodyDod.Rows.Find(ds.Tables[0].Rows[0]["k_dodatek"]);
						ds2.Tables[0].Rows[0]["k_dodatek"] = dr11["k_new"];
						polPRkam.UpdateVlastnosti(ds2);
					}
					IIterator it2 = prvek.CreateChildIterator(TYP_UZLU.Id_Rozp_Polozky);
					if (it2.Count > 0)
					{
						// Sub-items see the new item as their target.
						prvek_kam = AspeVratInterface.VratIPrvek(k_predch, k_predch_old);
						for (int i = 0; i < it2.Count; i++)
						{
							ProchazejStrom(it2.CurrentItem(), dsVar, k_predch, kodyDod, prvek_kam, VcZatrideni);
							it2.Next();
						}
					}
					break;
				case TYP_UZLU.Id_Rozp_Dodatky:
				case TYP_UZLU.Id_Rozp_Milnik:
				default:
					break;
			}
		}

		/// <summary>
		/// Copies an item's addendum rows, re-pointed to the new item and the copied addenda, in
		/// its own transaction; nothing happens when no addenda were copied. A row whose addendum
		/// is not in tabDod makes Find return null and the indexer throw.
		/// </summary>
		private void KopirujPDOD(int kodOd, int kodKam, DataTable tabDod)
		{
			if (tabDod.Rows.Count > 0)
			{
				string sql = "k_polozka = " + kodOd;
				DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_polozky_dod", new string[] { "*" }, sql);
				// A second read of the same rows keeps the source codes, since kod is cleared in
				// ds; the i-th new code is paired with the i-th row of this read.
				DataSet dsIzolovany = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_polozky_dod", new string[] { "*" }, sql);
				ds.Tables[0].TableName = "r_polozky_dod";

				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					dr["kod"] = DBNull.Value;
					DataRow drNew = tabDod.Rows.Find(dr["k_dodatek"]);
					dr["k_dodatek"] = drNew["k_new"];
					dr["k_polozka"] = kodKam;
                    dr["SZ_reklamace"] = false;
				}
				try
				{
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
					int[][] cislaNovych = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, false);
					if (vcetneKategorie && dsIzolovany != null && dsIzolovany.Tables.Count > 0 && dsIzolovany.Tables[0].Rows.Count > 0)
					{
						int i = 0;
						foreach (DataRow dr in dsIzolovany.Tables[0].Rows)
						{
							DataSet dsPomKatDod = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_polozky_dod_kateg_dod", new string[] { "*" }, "k_polozka_dod = " + dr["kod"].ToString());
							//predpokladam ze hodnoty v izolovanem dsPomKatDod se budou kryt s tabulkou ds, proto jedu foreach ds.Table rows
							foreach (DataRow dr2 in dsPomKatDod.Tables[0].Rows)
							{
								dr2["kod"] = DBNull.Value;
								dr2["k_polozka_dod"] = cislaNovych[0][i];
								dr2["razitko"] = DBNull.Value;
							}
							modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsPomKatDod, false);

							i++;
						}
					}
                    modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
				}
				catch (System.Exception ex)
				{
                    modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
					throw new AspeException(ErrorID.HarmonogramKopieNeMuzno, ex.Message);
				}
			}
		}

		/// <summary>
		/// Copies calculation rows in two phases, each in its own transaction: insert the copies,
		/// then read them back and point k_predch at the new parent rows. Example: source rows 100
		/// (no parent) and 101 (parent 100) become 500 and 501; 501 gets the temporary key 101, its
		/// k_predch 100 is found as row 500 and replaced by 500.
		/// </summary>
		private void KopirujPKV(Int32 kodOd, Int32 kodKam)
		{
			string sql = "k_polozka = " + kodOd;
		
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_polozky_kalk", new string[] { "*" }, sql);
            ds.Tables[0].TableName = "r_polozky_kalk";
            // The copy gets cleared codes, while ds keeps the source codes for the mapping.
            DataSet dsIzolovany = ds.Copy();

			foreach (DataRow dr in dsIzolovany.Tables[0].Rows)
			{
				dr["kod"] = DBNull.Value;
				dr["k_polozka"] = kodKam;
			}
			try 
			{ 
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsIzolovany, false); 
				modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
			}
			catch (System.Exception ex)
			{
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
				throw new AspeException(ErrorID.HarmonogramKopieNeMuzno, ex.Message);
			}

			sql = "k_polozka = " + kodKam;
			dsIzolovany = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_polozky_kalk", new string[] { "*" }, sql);
			string CN = "kon_strukt";
			dsIzolovany.Tables[0].Columns.Add(CN, typeof(System.Int32));

			// Pairs new and source rows by position, so the read-back must return the new rows in
			// the order they were inserted.
			for (int i = 0; i < dsIzolovany.Tables[0].Rows.Count; i++)
			{
				dsIzolovany.Tables[0].Rows[i][CN] = ds.Tables[0].Rows[i]["kod"];
			}
			dsIzolovany.Tables[0].PrimaryKey = new DataColumn[] { dsIzolovany.Tables[0].Columns[CN] };
			foreach (DataRow dr in dsIzolovany.Tables[0].Rows)
			{
				if (dr["k_predch"] != DBNull.Value)
				{
					DataRow drPom = dsIzolovany.Tables[0].Rows.Find(dr["k_predch"]);
					dr["k_predch"] = drPom["kod"];
				}
			}
			// The key goes back to kod and the helper column is dropped before saving.
			dsIzolovany.Tables[0].PrimaryKey = new DataColumn[] { dsIzolovany.Tables[0].Columns["kod"] };
			dsIzolovany.Tables[0].Columns.Remove(CN);
			try 
			{ 
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
				modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsIzolovany, false); 
				modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
			}
			catch (System.Exception ex)
			{
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
				throw new AspeException(ErrorID.HarmonogramKopieNeMuzno, ex.Message);
			}
		}

		/// <summary>
		/// Copies every row of the given table belonging to kodOd to kodKam with new codes, in its
		/// own transaction.
		/// </summary>
		private void KopirujData(Int32 kodOd, Int32 kodKam, string tabulka)
		{
			string sql = "k_polozka = " + kodOd;
			
			DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(tabulka, new string[] { "*" }, sql);
            ds.Tables[0].TableName=tabulka;
            DataSet dsIzolovany = ds.Copy();

			foreach (DataRow dr in dsIzolovany.Tables[0].Rows)
			{
				dr["kod"] = DBNull.Value;
				dr["k_polozka"] = kodKam;
			}
			try 
			{ 
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsIzolovany, false); 
				modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
			}
			catch (System.Exception ex)
			{
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
				throw new AspeException(ErrorID.HarmonogramKopieNeMuzno, ex.Message);
			}
		}

		//Pokud se bude kopírovat Výkaz výměr se započitatelnými dodatky, pak se umožní toto kopírování pouze v případě, že existuje zatřídění z Výkazu do SD.
		//u KopirujObjekt kontroluji pri kopirovani do predch!!! a ne do cíle!
        public bool kopieObjektuZatrideniKategorii(int kodKopObjekt, int kodKam)
        {
            object oZdroj = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select dbo.uf_VratPredchudceStrom(" + kodKopObjekt + ", 11, null, null)");
            object oCil = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select dbo.uf_VratPredchudceStrom(" + kodKam + ", 11, null, null)");

            int kod_varZdroj = 0;
            int kod_varCil = 0;
            int.TryParse(oZdroj.ToString(), out kod_varZdroj);
            int.TryParse(oCil.ToString(), out kod_varCil);

            if (!modulAspeServer.modulAspeSpravce.kategorizacePolozekDodatku(kod_varZdroj))
            {
                return true; //zdrojova varianta nema nastavenou kategorizaci
            }
            if (modulAspeServer.modulAspeSpravce.kategorizacePolozekDodatku(kod_varCil))
            {
                return true; //cilova varianta, ma nastavenu kategorizaci 
            }

            SqlParameter[] ss = AspeSpravce.AspeTabulky.VratStoredParams("usp_VratNaslednikyTypu");
            ss[0].Value = kodKopObjekt;
            ss[1].Value = (int)TYP_UZLU.Id_Rozp_Polozky;
            DataSet ds = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratNaslednikyTypu", ss);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                //najit, zda je zatridena - jsou nejake vazby 
                if (modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("SELECT * FROM r_polozky_dod_kateg_dod rpdkd " +
                    "INNER JOIN r_polozky_dod rpd ON (rpdkd.k_polozka_dod = rpd.kod) where rpd.k_polozka = " + (int)dr["k_vety"]).Tables[0].Rows.Count > 0)
                {
                    return false;
                }
            }
            return true;
        }

		/// <summary>
		/// Overload with no variant for items.
		/// </summary>
		private Int32[] ZalozVetuIdoRStromu(DataSet ds, Int32 predch_r_strom, AspeSdilene.Enums.TYP_UZLU uzel, bool ktereKody)
		{
			return ZalozVetuIdoRStromu(ds, predch_r_strom, uzel, ktereKody, DBNull.Value);
		}

		/// <summary>
		/// Inserts the records in ds, and for each new record a node under predch_r_strom,
		/// returning the node codes (ktereKody true) or the record codes. The first call after the
		/// copy names were set writes them into the first row. Items get k_varianta, and when a
		/// variant is given their node gets varOk = 1. Any failure rolls back and is rethrown as
		/// AspeException.
		/// </summary>
		private Int32[] ZalozVetuIdoRStromu(DataSet ds, Int32 predch_r_strom, AspeSdilene.Enums.TYP_UZLU uzel, bool ktereKody, object k_varianta)
		{
			try 
			{ 
				Int32 kod = 0;
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                if (znackaKopie != "" || nazevKopie != "")
                {
                    ds.Tables[0].Rows[0]["znacka"] = znackaKopie;
                    ds.Tables[0].Rows[0]["nazev"] = nazevKopie;
                    if (variantaKopie != "")
                        ds.Tables[0].Rows[0]["varianta"] = variantaKopie;
                    znackaKopie = nazevKopie = variantaKopie = "";
                }
                if (uzel == AspeSdilene.Enums.TYP_UZLU.Id_Rozp_Polozky)
                {
                    ds.Tables[0].Rows[0]["k_varianta"] = k_varianta;
                }
				int[][] kodyNove = modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds, false);
				ArrayList aRstrom = new ArrayList();
				foreach (int kodVety in kodyNove[0])
				{
					DataSet ds2 = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("r_strom");
					kod = modulAspeServer.modulAspeSpravce.AspeTabulky.NovyKod_RStrom();
					aRstrom.Add(kod);
					ds2.Tables[0].Rows[0]["kod"] = kod;
					ds2.Tables[0].Rows[0]["k_predch"] = predch_r_strom;
					ds2.Tables[0].Rows[0]["k_typ_uzlu"] = uzel;
					ds2.Tables[0].Rows[0]["k_vety"] = kodVety;
					if (uzel == AspeSdilene.Enums.TYP_UZLU.Id_Rozp_Polozky && k_varianta != DBNull.Value)
					{
						ds2.Tables[0].Rows[0]["varOk"] = 1;
					}
					modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds2, false);
					// The commit is issued after each node insert.
					modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
				}

				if (ktereKody)
				{
					Int32[] pomInt = new Int32[aRstrom.Count];
					aRstrom.CopyTo(pomInt);
					return pomInt;
				}
				return kodyNove[0];
			}
			catch (System.Exception ex)
			{
				modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
				throw new AspeException(ErrorID.HarmonogramKopieNeMuzno, ex.Message);
			}
		}

        /// <summary>
        /// vraci data rozpisu etapy - harmo.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
		public DataSet VratDataProHarmonogram(DataTable data)
		{
			// Overload with action 0.
			return VratDataProHarmonogram(data, (byte)0);
		}

        /// <summary>
        /// vraci data rozpisu etapy
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
		public DataSet VratDataProHarmonogram(DataTable data, byte akce)
		{
			try
			{
				// AcceptChanges removes rows marked deleted, so they are neither counted nor sent.
				data.AcceptChanges();

				int pocetRadku = data.Rows.Count;

				string sql = "usp_VratDataProHarmonogramRozpoctu";
				SQLIntListCreator kody = new SQLIntListCreator();
				SQLIntListCreator typyUzlu = new SQLIntListCreator();
				SqlParameter[] ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sql);
				for (int i = 0; i < pocetRadku; i++)
				{
					if (data.Columns.Contains("k_vety"))
						kody.AddValue((int)data.Rows[i]["k_vety"]);
					else
						kody.AddValue((int)data.Rows[i][0]);
					if (data.Columns.Contains("k_typ_uzlu"))
						typyUzlu.AddValue((int)data.Rows[i]["k_typ_uzlu"]);
					else
						typyUzlu.AddValue((int)data.Rows[i][1]);
				}
				ss[0].Value = kody.GetList();
				ss[1].Value = typyUzlu.GetList();
				ss[2].Value = akce;


				DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sql, ss);
				ds.Tables[0].TableName = "data";
                ds.Tables[1].TableName = "popisky";
				ds.Tables[2].TableName = "vazby";
				ds.Tables[3].TableName = "milniky";
                ds.Tables[4].TableName = "r_polozky_preruseni";
                ds.Tables[5].TableName = "cerpani";
                ds.Tables[6].TableName = "r_polozky_rozpis";
				return ds;
			}
			catch 
			{
				throw new AspeException(ErrorID.VraceniDatProHarmonogramRozpoctu, SdileneObjekty.ChyboveHlaseni(ErrorID.VraceniDatProHarmonogramRozpoctu));
			}
		}

        /// <summary>
        /// Vrátí položku rozpočtu daného uzlu r_strom; je-li kod -1, použije se uzel předchůdce.
        /// Není-li uzel položkou rozpočtu, vrací null.
        /// </summary>
        /// <returns></returns>
        public IPolozkaRozpoctu VratPRneboPredchudceTypuPR(Int32 kod, Int32 k_predch)
        {
            if (kod == -1)
            {
                kod = k_predch;
                // The parent's own parent is read from r_strom; the cast throws when no value is
                // found.
                k_predch = (Int32)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_predch", "r_strom", "kod = " + k_predch);
            }
            IPrvek pr = AspeVratInterface.VratIPrvek(kod, k_predch);
            if (pr.TypPrvku == TYP_UZLU.Id_Rozp_Polozky)
            {
                return (IPolozkaRozpoctu)pr;
            }
            return null;
        }

        

        /// <summary>
        /// Zjistí, zda má uzel etapy podřízený objekt.
        /// </summary>
        /// <returns></returns>
        public bool MaNaslednikaTypuObjekt (Int32 kodRSetapy)
        {
            string sql = "select * from r_strom where k_typ_uzlu = "+(int)TYP_UZLU.Id_Rozp_Etapy+ " AND k_predch = " + kodRSetapy;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Finds the node reached from the variant by following the marks in ar from its last
        /// element to its first, then returns unassigned, assigned and sub-item rows for
        /// kod_polozky. When the path is not found, the variant's own node is used. Example: ar =
        /// ["SO2", "SO1"] looks for "SO1" under the variant, then "SO2" under it. An empty ar makes
        /// the index -1 and the lookup throw.
        /// </summary>
        public System.Data.DataSet VratPolozkyRozpoctuProPrizazeniKCinnostem 
            (Int32 kod_varianty, int kod_polozky, System.Collections.ArrayList ar)
        {
            string sql = @"select kod from r_strom where k_vety={0} and k_typ_uzlu=11";
            object o=modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sql,kod_varianty));
            if (o==null || o==System.DBNull.Value)
            {
                return null;
            }
            Int32 varkod=(Int32)o;
            SqlParameter[] par=modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratObjektyVarianty");
            par[0].Value=kod_varianty;
            DataSet ds=modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratObjektyVarianty",par);
            varkod=DejNaslednika(ds,varkod, ar, ar.Count-1);
            if (varkod<0)
            {
                o=modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(string.Format(sql,kod_varianty));
                if (o==null || o==System.DBNull.Value)
                {
                    return null;
                }
                varkod=(Int32)o;
            }

            string sn = "usp_VratDataRozpisuCinnosti";
            SqlParameter[] ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sn);
            ss[0].Value = varkod;
            ss[1].Value = kod_polozky;
            DataSet ds2 = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData(sn, ss);
            ds2.Tables[0].TableName = "neprirazene";
            ds2.Tables[1].TableName = "prirazene";
            ds2.Tables[2].TableName = "podpolozky";
            return ds2;
        }

        /// <summary>
        /// Synchronizes r_prev_hgm_pol with the assigned rows: existing links found among them get
        /// the new percentage, existing links not found are deleted, and rows left over are
        /// inserted. Matched rows are deleted in both tables, so after AcceptChanges dsAS holds
        /// only the links to delete and dsSave only the rows to insert.
        /// </summary>
        public void SavePrirazeniKCinnostem(System.Data.DataSet dsSave, int kod_polozka_h)
        {
            DataSet dsAS=modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_prev_hgm_pol", new string[]{"*"}, "k_polozka_h="+kod_polozka_h);
            System.Data.DataSet dsOut=new DataSet();
            System.Data.DataTable dtOut=dsAS.Tables["r_prev_hgm_pol"].Clone();
            dsOut.Tables.Add(dtOut);
            foreach (DataRow dr in dsAS.Tables["r_prev_hgm_pol"].Rows)
            {
                DataRow[] drf = dsSave.Tables["prirazene"].Select(string.Format("kod_r_prev_hgm_pol={0}"  , dr["kod"]));
                if (drf.Length>0)
                {
                    dr["procento"]=drf[0]["procento"];
                    dsOut.Tables["r_prev_hgm_pol"].Rows.Add(dr.ItemArray);
                    drf[0].Delete();
                    dr.Delete();
                }
            }
            dsAS.AcceptChanges();
            dsSave.AcceptChanges();
            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(dsOut);
            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(dsAS);
            dsOut.Tables["r_prev_hgm_pol"].Clear();
            foreach (DataRow dr in dsSave.Tables["prirazene"].Rows)
            {
                // The new row serves only as a template of the table's columns; its values are
                // copied into dsOut.
                DataRow dra=dsAS.Tables["r_prev_hgm_pol"].NewRow();
                dra["k_polozka_r"]=dr["k_vety"];
                dra["k_polozka_h"]=kod_polozka_h;
                dra["procento"]=dr["procento"];
                dsOut.Tables["r_prev_hgm_pol"].Rows.Add(dra.ItemArray);
            }
            modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(dsOut);
        }
        /// <summary>
        /// Walks down from kod, matching ar[index] as the mark at each level and decreasing index;
        /// returns the k_kod at the last level or -1. With several matches the last one wins, even
        /// when its branch returns -1.
        /// </summary>
        private Int32 DejNaslednika(DataSet ds, Int32 kod, System.Collections.ArrayList ar, Int32 index)
        {
            Int32 ret=-1;
            DataRow[] drFound = ds.Tables[0].Select(string.Format("k_predch = {0} and znacka='{1}'", kod, ar[index]));
            index--;
            if (drFound.Length!=0)
            {
                foreach (DataRow dr in drFound)
                {
                    if (index>=0)
                    {
                        ret=DejNaslednika(ds, (Int32)dr["k_kod"],ar, index);
                    }
                    else
                    {
                        ret=(Int32)dr["k_kod"];
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Picks the grid configuration name by node type, and for items and addenda by variant
        /// settings. Items of a variant with both financovani_cef and cerp_zapocitatelne get one
        /// layout, every other item another. Addenda combine the variant's cerp_zapocitatelne with
        /// the velnevio parameter; an addendum outside any variant uses the NeRozlCerpani layouts.
        /// Unknown types give null.
        /// </summary>
        public string VratJmenoKonfigurace(AspeSdilene.Enums.TYP_UZLU typ, Int32 kodVybraneho)
        {
            string konfigurace;
            switch (typ)
            {
                case AspeSdilene.Enums.TYP_UZLU.Id_Rozp_Etapy:
                    if (!modulAspeServer.modulAspeSpravce.TORLADOR)
                    {
						konfigurace = "Rozpocet-SeznamObjektuX-822";
                    }
                    else
                    {
						konfigurace = "Rozpocet-SeznamObjektuX-82TORLADOR2";
                    }
                    break;
                case AspeSdilene.Enums.TYP_UZLU.Id_Rozp_Stavebni_Dily:
                    konfigurace = "Rozpocet-SeznamStavebniDil";
                    break;
                case AspeSdilene.Enums.TYP_UZLU.Id_Rozp_Polozky:
                    Int32 k_varianty = -1;
                    Int32 k_polozky = -1;
                    // Node code to item record, then item record to its variant.
                    Int32.TryParse((modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_vety", "r_strom", @"k_typ_uzlu = " + (int)AspeSdilene.Enums.TYP_UZLU.Id_Rozp_Polozky
                        + " AND kod=" + kodVybraneho.ToString())).ToString(),
                        out k_polozky);
                    Int32.TryParse((modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("k_varianta", "r_polozky", "kod=" + k_polozky.ToString())).ToString(), out k_varianty);
                    IRstrom varianta = (IRstrom)this.OtevriVariantu(k_varianty);
                        object fin = varianta.VratVlastnost("financovani_cef");
                        object cef = varianta.VratVlastnost("cerp_zapocitatelne");
                        bool isFin = (fin is bool) ? (Convert.ToBoolean(fin)) : false;
                        bool isCef = (cef is bool) ? (Convert.ToBoolean(cef)) : false;
                        if (isFin)
                        {
                            if (isCef)
                            {
                                konfigurace = "Rozpocet-SeznamPolozkaRozpX26082015AktSODaZBV";
                            }
                            else
                            {
                                konfigurace = "Rozpocet-SeznamPolozkaRozpoctuX26082015SODaZBV";
                            }
                        }
                        else
                        {
                            konfigurace = "Rozpocet-SeznamPolozkaRozpoctuX26082015SODaZBV";
                        }
                    break;
				case AspeSdilene.Enums.TYP_UZLU.Id_Rozp_Varianty:
					if (modulAspeServer.modulAspeSpravce.PRISATRA)
					{
						konfigurace = "Rozpocet-SeznamVarianta1PRISATRA";
					}
					else
					{
						konfigurace = "Rozpocet-SeznamVarianta1";
					}
					break;
                case AspeSdilene.Enums.TYP_UZLU.Id_Rozp_Dodatky:
                    object zalohaUzL = modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("velnevio", "g_param");
                    bool isVELNEVIO = (zalohaUzL is bool) ? (Convert.ToBoolean(zalohaUzL)) : false;

                    object objVarianta = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu("select dbo.uf_VratVariantuStrom("+kodVybraneho+ ")");
                    // A value that is not an int counts as no variant (-1).
                    int kod_varianty = (objVarianta is int) ? (Convert.ToInt32(objVarianta)) : -1;
                    bool isCerpZapoc = (kod_varianty>0);

                    if (kod_varianty>0)
                    {
                        AspeServer.Interface.IVarianta AsVa = this.OtevriVariantu(kod_varianty);
                        if (AsVa!=null)
                        {
							isCerpZapoc =Convert.ToBoolean(((IRstrom)AsVa).VratVlastnost("isnull(cerp_zapocitatelne,0)"));                            
                        }
                    }

                    if (isCerpZapoc)
                    {
                        if (!isVELNEVIO)
                        {
                            konfigurace = "Rozpocet-SeznamDodatek";
                        }
                        else
                        {
                            konfigurace = "Rozpocet-SeznamDodatekVELNEVIO";
                        }
                    }
                    else
                    {
                        if (!isVELNEVIO)
                        {
                            konfigurace = "Rozpocet-SeznamDodatekNeRozlCerpani";
                        }
                        else
                        {
                            konfigurace = "Rozpocet-SeznamDodatekVELNEVIONeRozlCerpani";
                        }
                    }
                    break;
                case AspeSdilene.Enums.TYP_UZLU.Id_Rozp_Milnik:
                    konfigurace = "Rozpocet-SeznamMilniku";
                    break;
                default:
                    konfigurace = null;
                    break;

            }
            return konfigurace;
        }

        /// <summary>
        /// Creates the grid for the chosen configuration.
        /// </summary>
        private Ixgrid VratIXGrid(AspeSdilene.Enums.TYP_UZLU typ, Int32 kodVybraneho)
        {
            return new modifiedXGridRozpocet(VratJmenoKonfigurace(typ, kodVybraneho));
        }

        /// <summary>
        /// Builds the grid and records the node context in it; for addenda the configuration is
        /// chosen from kodPredchozi instead of the selected node.
        /// </summary>
        public Ixgrid VratIXGrid(AspeSdilene.Enums.TYP_UZLU typ, Int32 kodPredchozi, Int32 kodVybraneho, Int32 kodZakazka)
        {
            Ixgrid ix;
            if (typ == AspeSdilene.Enums.TYP_UZLU.Id_Rozp_Dodatky)
            {
                ix = VratIXGrid(typ, kodPredchozi);
                modifiedXGridRozpocet mixx = ix as modifiedXGridRozpocet; 
                mixx.kodPredchozi = kodPredchozi;
                mixx.kodVybraneho = kodVybraneho;
                mixx.kodZakazka = kodZakazka;
                mixx.typUzlu = (int)typ;
            }
            else
            {
                ix = VratIXGrid(typ, kodVybraneho);
                modifiedXGridRozpocet mixx = ix as modifiedXGridRozpocet; 
                mixx.kodPredchozi = kodPredchozi;
                mixx.kodVybraneho = kodVybraneho;
                mixx.kodZakazka = kodZakazka;
                mixx.typUzlu = (int)typ;
            }
            return ix;
        }

        /// <summary>
        /// Writes the calculated quantities as one money list; a null array sends an empty list.
        /// SqlException is wrapped as HarmonogramKopieNeMuzno.
        /// </summary>
        public void ZapisRozpocitaneMnozstviPKV(int kod, decimal[] mnozstvi)
        {
            SQLMoneyListCreator mListCr = new SQLMoneyListCreator();
            if (mnozstvi != null)
                foreach (decimal m in mnozstvi)
                    mListCr.AddValue(m);

            try
            {
                SqlParameter[] ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VlozRozpocitaneMnozstvi");
                ss[0].Value = kod;
                ss[1].Value = mListCr.GetList();
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_VlozRozpocitaneMnozstvi", ss);
            }
            catch (SqlException e)
            {
                throw new AspeException(ErrorID.HarmonogramKopieNeMuzno, SdileneObjekty.ChyboveHlaseni(ErrorID.HarmonogramKopieNeMuzno), e);
            }
        }

        /// <summary>
        /// Reads the first column of each returned row as a decimal; SqlException is wrapped as in
        /// the write.
        /// </summary>
        public decimal[] VratRozpocitaneMnozstviPKV(int kod)
        {
            ArrayList al = new ArrayList();
            string sn = "usp_VratRozpocitaneMnozstviPKV";
            try
            {
                SqlParameter[] ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams(sn);
                ss[0].Value = kod;
                using (SqlDataReader sqlDr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciReader(sn, ss))
                {
                    while (sqlDr.Read())
                    {
                        al.Add(sqlDr.GetDecimal(0));
                    }
                }
            }
            catch (SqlException e)
            {
                throw new AspeException(ErrorID.HarmonogramKopieNeMuzno, SdileneObjekty.ChyboveHlaseni(ErrorID.HarmonogramKopieNeMuzno), e);
            }
            return (decimal[])al.ToArray(typeof(decimal));
        }

        public System.Data.DataSet VratSeznamRozpoctu()
        {
            string sql = "select * from r_zakazky order by znacka";
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
        }

        /// <summary>
        /// The function result is cast to bool, so a null result throws.
        /// </summary>
        public bool ZmenaZapocitatelnostiPovolena(int kodPolozky, int kodDodatku)
        {
            string sql = string.Format("select dbo.uf_MuzuMenitZapocitatelnost({0}, {1})", kodPolozky, kodDodatku);
            object k = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);
            return (bool)k;
        }

        public void OceneniPodleObjektoveSkladby(int KodVariantyVzoru, int KodVariantyOcenovane)
        {
            SqlParameter[] par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_OcenPcPodleStrObj");
            par[0].Value = KodVariantyVzoru;
            par[1].Value = KodVariantyOcenovane;
            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_OcenPcPodleStrObj", par);
        }

        public DataSet OceneniPodleDodavatelskeVarianty(int KodVariantyVzoru, int KodVariantyOcenovane,
             int KodPKV, int KodDodavatele, int TypCeny)
        {
            SqlParameter[] par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_OcenDodPodleStrjObj");
            par[0].Value = KodVariantyVzoru;
            par[1].Value = KodVariantyOcenovane;
            par[2].Value = KodPKV;
            par[3].Value = KodDodavatele;
            par[4].Value = TypCeny;            
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_OcenDodPodleStrjObj", par);
            return ds;
        }

        /// <summary>
        /// typ_ciselniku is optional; when given it must be a boxed Int32 for the unboxing cast.
        /// </summary>
        public DataTable VratUdajeStromKV0(int k_kv, int zpusobZobrazeni, object typ_ciselniku)
        {
			SqlParameter[] par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratStrukturuKeKVTypum0");
            par[0].Value = k_kv;
            par[1].Value = zpusobZobrazeni;
            if (typ_ciselniku != null)
                par[2].Value = (Int32)typ_ciselniku;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratStrukturuKeKVTypum0", par);
            if (ds != null && ds.Tables.Count > 0)
                return ds.Tables[0];
            return new DataTable();
        }

        /// <summary>
        /// Price types 3 and 4 with typ_vypoctu 0 for the price list, with a "mark - name" label.
        /// </summary>
        public DataTable VratSeznamPKV34ProPrecenDleKoef(int k_kv)
        {
            string sql = string.Format(@"select t.kod as hodnota, t.znacka, RTRIM(ISNULL(t.znacka,''))+' - '+ ISNULL(t.nazev,'') as popis from c_kv_typy t 
inner join c_kv_pkv pkv on pkv.k_typ_pkv = t.kod
where t.typ_pkv in (3,4) and pkv.typ_vypoctu = 0 and pkv.k_kv = {0}", k_kv);
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql).Tables[0];
        }

        /// <summary>
        /// Price type 3 lists suppliers from c_partneri, other types from c_utvary; each row sums
        /// the rounded jc * mnozstvi of the subcontract rows under node k_rs. typ_pkv must be
        /// stored as a byte for the cast.
        /// </summary>
        public DataTable VratSeznamDodavateluProPrecenDleKoef(int k_rs, int k_typ_pkv)
        {
			string sql;

			if((byte)modulAspeServer.modulAspeSpravce.AspeTabulky.VratHodnotu("typ_pkv", "c_kv_typy", "kod=" + k_typ_pkv) == 3)
			{
				sql = string.Format(@"select p.kod as hodnota, p.znacka, p.nazev,RTRIM(ISNULL(p.znacka,''))+' - '+ ISNULL(p.nazev,'') as popis, 
				sum(round(subd.jc * subd.mnozstvi,2)) as cena   from c_partneri p
				inner join r_polozky_subd subd on p.kod = subd.k_dodavatel
				inner join dbo.uf_nasledniky({0}, 15) prstr on prstr.k_vety = subd.k_polozka
				where subd.k_typ_pkv = {1} group by p.kod, p.znacka, p.nazev", k_rs, k_typ_pkv);
				return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql).Tables[0];
			}
			else
			{
				sql = string.Format(@"select p.kod as hodnota, p.znacka, p.nazev,RTRIM(ISNULL(p.znacka,''))+' - '+ ISNULL(p.nazev,'') as popis, 
				sum(round(subd.jc * subd.mnozstvi,2)) as cena   from c_utvary p
				inner join r_polozky_subd subd on p.kod = subd.k_dodavatel
				inner join dbo.uf_nasledniky({0}, 15) prstr on prstr.k_vety = subd.k_polozka
				where subd.k_typ_pkv = {1} group by p.kod, p.znacka, p.nazev", k_rs, k_typ_pkv);
				return modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql).Tables[0];
			}
        }

        /// <summary>
        /// Codes of the items under the node that have a subcontract row of this price type and
        /// supplier; returns null when no table comes back.
        /// </summary>
        public ArrayList VratPolozkySDodavatelemProPrecenDleKoef(int k_rs_var, int k_typ_pkv, int k_dodavatel)
        {
            string sql = string.Format(@"select r_polozky.kod from r_polozky inner join r_polozky_subd on 
r_polozky.kod = r_polozky_subd.k_polozka inner join dbo.uf_nasledniky(
{0}, 15) prstr on prstr.k_vety = r_polozky_subd.k_polozka where r_polozky_subd.k_typ_pkv = {1} and r_polozky_subd.k_dodavatel={2}",
                k_rs_var, k_typ_pkv, k_dodavatel);
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData(sql);
            if (ds != null && ds.Tables.Count > 0)
            {
                ArrayList al = new ArrayList(ds.Tables[0].Rows.Count);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (dr["kod"] is int)
                        al.Add((int)dr["kod"]);
                }
                return al;
            }
            return null;
        }


        /// <summary>
        /// Scales prices by koef. In subcontract mode only OCsub and OCcalc run, rounding each
        /// subcontract unit price to two places per item. Otherwise OCcalc sends all items in one
        /// call, OCsub calls per item with pocetDesMistOC, and OCsoucet calls per item; other price
        /// types change nothing.
        /// </summary>
        public void ProvedPrepocetPodleKoef2(decimal koef, ArrayList kodyPR,
            TypCeny_Varianta typCeny, bool subd, byte pocetDesMistOC)
        {
            SqlParameter[] par;
            if (subd)
            {
                if ((typCeny == TypCeny_Varianta.OCsub) || (typCeny == TypCeny_Varianta.OCcalc))
                {
                    foreach (int iKodPR in kodyPR)
                    {
						string sqlPrepocet = string.Format(@"UPDATE r_polozky_subd SET r_polozky_subd.jc = Round(r_polozky_subd.jc*{1},2)
FROM r_polozky_subd WHERE r_polozky_subd.k_polozka = {0}", iKodPR, koef.ToString().Replace(',','.'));
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sqlPrepocet);
                    }
                }
            }
            else
            {
                switch (typCeny)
                {
                    case TypCeny_Varianta.OCcalc:
                        SQLIntListCreator sqlList = new SQLIntListCreator();
                        if (kodyPR != null)
                            for (int i = 0; i < kodyPR.Count; i++)
                                sqlList.AddValue(kodyPR[i]);
                        par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_RPolPrepoctiPodleKoefCalcCeny");
                        par[0].Value = sqlList.GetList();
                        par[1].Value = koef;
                        modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_RPolPrepoctiPodleKoefCalcCeny", par);
                        break;
                    case TypCeny_Varianta.OCsub:
                        par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_RPolPrepoctiPodleKoefPrCeny");
                        foreach (int i in kodyPR)
                        {
                            par[0].Value = i;
                            par[1].Value = koef;
                            par[2].Value = pocetDesMistOC;
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_RPolPrepoctiPodleKoefPrCeny", par);
                        }
                        break;
                    case TypCeny_Varianta.OCsoucet:
                        par = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_RPolPrepoctiPodleKoefObjekt");
                        foreach (int i in kodyPR)
                        {
                            par[0].Value = i;
                            par[1].Value = koef;
                            modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_RPolPrepoctiPodleKoefObjekt", par);
                        }
                        break;
                }
            }
        }

        public DataSet VratKonOCProNaslednikyTypuPRSpecial (Int32 kodRStromu, Int32 vyber, AspeSdilene.Enums.TYP_UZLU tu_vybr, ArrayList al, object k_typ_pkv, object k_dodavatel)
        {
            SQLIntListCreator sqlList =new SQLIntListCreator();
            if (al!=null)
            {
                for(Int32 i=0; i<al.Count; i++)
                {
                    sqlList.AddValue(al[i]);
                }
            }
            // The node type is passed only when a code list is given, otherwise null.
            SqlParameter[] ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_VratKonOCProNaslednikyTypuPRSpecial");

            ss[0].Value = kodRStromu;
            ss[1].Value = vyber;
            if (al != null)
                ss[2].Value = (int)tu_vybr;
            else
                ss[2].Value = null;
            ss[3].Value = sqlList.GetList();
            ss[4].Value = k_typ_pkv;
            ss[5].Value = k_dodavatel;

            DataSet ds = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_VratKonOCProNaslednikyTypuPRSpecial", ss);

            if (ds != null && ds.Tables.Count > 0)
                return ds;
            return null;
        }

        /// <summary>
        /// Výpočet a vrácení cen pro synchroGrid Rozpočtu, který může počítat bez lišt V cenách doporučené, bez lišt V cenách sjednané a v cenách smluvních
        /// </summary>
        /// <param name="al">Kódy položek rozpočtu, pro které se mají ceny spočítat</param>
        /// <param name="kodVar">Výchozí kód varinaty rozpočtu (zdroj informací o výpočtu a nastavením certifikátu)</param>
        /// <returns></returns>
        public DataSet DataProSynchrogridRozpoctu(ArrayList al, Int32 kodVar)
        {
            SQLIntListCreator sqlList = new SQLIntListCreator();
            if (al != null)
            {
                for (Int32 i = 0; i < al.Count; i++)
                {
                    sqlList.AddValue(al[i]);
                }
            }
            SqlParameter[] ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_DataProSynchrogridRozpoctu");

            ss[0].Value = sqlList.GetList();
            ss[1].Value = kodVar;

            DataSet ds = AspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DataProSynchrogridRozpoctu", ss);
            ds.Tables[0].TableName = "rozpocet";
            if (ds != null && ds.Tables.Count > 0)
                return ds;
            return null;
        }

        #region IImportHelper Members

        /// <summary>
        /// Reuses the cached helper while it belongs to the calling user; for anyone else it is
        /// replaced by a new one.
        /// </summary>
        public AspeServer.Interface.IImportHelper VratImportHelper
        {
            get
            {
                if (_ih != null && _ih.KodUzivatele == SdileneObjekty.KodVolajicihoUzivatele)
                    return _ih;
                _ih = new ImportHelper();
                return _ih;
            }
        }

        private ImportHelper _ih=null;

        #endregion

        #region IPrevadecVariantyNaProvadenou Members

        /// <summary>
        /// Each access creates a new converter bound to this module.
        /// </summary>
        public AspeServer.Interface.IPrevadecVariantyNaProvadenou VratPrevadecVariantyNaProvadenou
        {
            get { return new CPrevadecVariantyNaProvadenou(this); }
        }

        #endregion

        /// <summary>
        /// Sum of provedeno over the item's recorded rows; no rows gives 0.
        /// </summary>
        public decimal VratProvedeno(Int32 kod)
        {
            decimal provedeno = 0;
            string sql = string.Format(@"select SUM(provedeno) as provedeno from z_polozky where k_polozka = {0}", kod);
            object vr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);
            if (vr != DBNull.Value && vr != null)
                provedeno = Convert.ToDecimal(vr);
            return provedeno;
        }

        /// <summary>
        /// Vrací provedené množství v danmém období, období se zjišťuje dle Vystavení protokolu. 
        /// </summary>
        /// <param name="kod"> Kód položky </param>
        /// <param name="zah"> Začátek období </param>
        /// <param name="dok"> Konec období </param>
        /// <returns></returns>
        public decimal VratProvedenoObdobi(Int32 kod, DateTime zah, DateTime dok)
        {
            decimal provedeno = 0;
            string sql = @"set dateformat mdy; select Sum(provedeno) from z_polozky where k_polozka = {0} and k_zjist_protokol in (select kod from z_zjist_prot where vystaveni between '{1}' and '{2}')";
            sql =string.Format(sql, kod, zah.ToString("d", System.Globalization.DateTimeFormatInfo.InvariantInfo)
                , dok.ToString("d", System.Globalization.DateTimeFormatInfo.InvariantInfo)); 
            object vr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);
            if (vr != DBNull.Value && vr != null)
                provedeno = Convert.ToDecimal(vr);
            return provedeno;
        }

        /// <summary>
        /// Sum of rounded cena * mnozstvi for price type 1; no rows gives 0.
        /// </summary>
        public decimal VratCenuFakturyNC(Int32 kod)
        {
            decimal cena = 0;
            string sql = @"select Sum(round(vf.cena*vf.mnozstvi,2)) as cena from r_vyr_fak_pkv vf inner join c_kv_typy ct on vf.k_typ_pkv = ct.kod where vf.k_polozka = {0} and  ct.typ_pkv = 1";
            sql = string.Format(sql, kod);
            object vr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);
            if (vr != DBNull.Value && vr != null)
                cena = Convert.ToDecimal(vr);
            return cena;

        }

        /// <summary>
        /// The same sum for price type 2.
        /// </summary>
        public decimal VratCenuFakturyOC(Int32 kod)
        {
            decimal cena = 0;
            string sql = @"select Sum(round(vf.cena*vf.mnozstvi,2)) as cena from r_vyr_fak_pkv vf inner join c_kv_typy ct on vf.k_typ_pkv = ct.kod where vf.k_polozka = {0} and  ct.typ_pkv = 2";
            sql = string.Format(sql, kod);
            object vr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);
            if (vr != DBNull.Value && vr != null)
                cena = Convert.ToDecimal(vr);
            return cena;
        }
        
        /// <summary>
        /// Sum of mnozstvi over the item's recorded rows; no rows gives 0.
        /// </summary>
        public decimal VratCerpano(Int32 kod)
        {
            decimal mnozstvi = 0;
            string sql = string.Format(@"select SUM(mnozstvi) as cerpano from z_polozky where k_polozka = {0}", kod);
            object vr = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciHodnotu(sql);
            if (vr != DBNull.Value && vr != null)
                mnozstvi = Convert.ToDecimal(vr);
            return mnozstvi;
        }

        /// <summary>
        /// Runs the average-price procedure on the variant node in its own transaction and rethrows
        /// after rolling back.
        /// </summary>
        public void NastaveniPrumCenyPolozek(Int32 kVar_rstrom)
        {
            try
            {
                SqlParameter[] ss;
                ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_NastavPrumCenyPolozek");
                ss[0].Value = kVar_rstrom; //kod ve variante
                ss[1].Value = 1; // zda se máme pohnout i ode mne
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZacniTransakci();
                modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduru("usp_NastavPrumCenyPolozek", ss);
                modulAspeServer.modulAspeSpravce.AspeTabulky.PotvrdTransakci();
            }
            catch (System.Exception)
            {
                modulAspeServer.modulAspeSpravce.AspeTabulky.ZrusTransakci();
                throw;
            }
        }

        /// <summary>
        /// Opens some item node; with TOP 1 and no ORDER BY, which one is not defined. Returns null
        /// when there is none.
        /// </summary>
        public IPolozkaRozpoctu OtevriPrvniPolozkuRozpoctu()
        {
            IPolozkaRozpoctu polozka=null;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedPrikazVracejiciData("select top 1 * from r_strom where k_typ_uzlu = "+(int)TYP_UZLU.Id_Rozp_Polozky);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                polozka = modulAspeServer.modulAspeSpravce.VratPolozkuRozpoctu((int)ds.Tables[0].Rows[0]["kod"], (int)ds.Tables[0].Rows[0]["k_predch"]);
            }
            return polozka;
        }

        /// <summary>
        /// Returns the data of a data-base item for the budget item, with the first table named
        /// after the item type. For an aggregation, table 3 becomes atributi, its calculations are
        /// merged in and the nested aggregations are added; the expanded table replaces the merged
        /// one only when it has more rows.
        /// </summary>
        public DataSet VratPrislusneUdajeDZ(Int32 vybranaPolozkaDZ, Int32 vybranaDZ, 
            TYP_UZLU vybranyTypPolozkyDZ, Int32 kodCU, Int32 var_kodJ2)
        {
            SqlParameter[] ss = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_DataPolozkyDZProPR");
            ss[0].Value = vybranaPolozkaDZ;
            ss[1].Value = (int)AspeShared.Uzle_TypoveKonverze.typ_ciselnikuZtyp_uzlu(vybranyTypPolozkyDZ);
            ss[2].Value = kodCU;
            ss[3].Value = var_kodJ2;
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_DataPolozkyDZProPR", ss);

            ds.Tables[0].TableName = _jmenoTabulkyPodleTypuCiselniku(vybranyTypPolozkyDZ);
            try
            {
                if (vybranyTypPolozkyDZ == TYP_UZLU.Id_DZ_Agregace)
                {
                    //KALKULACE jejich NC/OC pro agregaci
                    ds.Tables[3].TableName = "atributi";
                    DataSet ddts = modulAspeServer.modulAspeSpravce.AspeDatoveZakladny.VratKalkAgregace(vybranaPolozkaDZ, vybranaDZ, 
                        NegativeTonull(kodCU));
                    if (ddts != null)
                        ds.Merge(ddts);
                    //doplnění kalkulací vnořených agregací
                    DataTable dt = DotahniPotrebyAgregace(ddts.Tables["d_agregace_kalk"], vybranaDZ, kodCU);
                    if (dt.Rows.Count > ds.Tables["d_agregace_kalk"].Rows.Count)
                    {
                        ds.Tables.Remove("d_agregace_kalk");
                        ds.Tables.Add(dt.Copy());
                    }
                }
            }
            catch(Exception)
            {
                throw;
            }
            if (ds != null && ds.Tables.Count > 0)
                return ds;
            return null;
        }

        /// <summary>
        /// Table name per data-base node type; other types give null.
        /// </summary>
        internal static String _jmenoTabulkyPodleTypuCiselniku(TYP_UZLU vybranyTypPolozkyDZ)
        {
            switch (vybranyTypPolozkyDZ)
            {
                case TYP_UZLU.Id_DZ_Agregace:
                    return "d_agregace";
                case TYP_UZLU.Id_DZ_Hmoty:
                    return "d_hmoty";
                case TYP_UZLU.Id_DZ_Profese:
                    return "d_profese";
                case TYP_UZLU.Id_DZ_Stroje:
                    return "d_stroje";
                case TYP_UZLU.Id_DZ_Ostatni:
                    return "d_ostatni";  
                default:
                    return null;
            }
        }

        /// <summary>
        /// -1 becomes null for the procedure; other values, including other negatives, pass
        /// unchanged.
        /// </summary>
        private object NegativeTonull(int value)
        {
            if (value == -1) return null;
            return value;
        }

        //KD013 
        /// <summary>
        /// Doplní do tabulky d_agregace_kalk kalkulace vnořených agregací (typ_ciselniku = 1), rekurzivně.
        /// </summary>
        /// <returns></returns>
        private System.Data.DataTable DotahniPotrebyAgregace(DataTable dtAgr, Int32 vybranaDZ, int kodCU)
        {
            DataRow[] drs = dtAgr.Select("typ_ciselniku = 1");
            foreach (DataRow dr in drs)
            {
                //tak pro to najdu kalkulaci
                DataSet ldDS = modulAspeServer.modulAspeSpravce.AspeDatoveZakladny.VratKalkAgregace((int)dr["k_pol_dz"], vybranaDZ, NegativeTonull(kodCU));
                dtAgr.Merge(DotahniPotrebyAgregace(ldDS.Tables["d_agregace_kalk"], vybranaDZ, kodCU));
            }
            return dtAgr;
        }
	}
}
