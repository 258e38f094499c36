/*
 * Builds the files and structures for an offer export: Visual FoxPro free tables on disk,
 * monitoring-item text and XML, and a list of item quantities with too many decimals. Both table
 * builders delete and recreate a fixed set of .dbf files, named from the fields cesta (directory
 * prefix) and jmeno (base name), through the OleDbCommand passed in. They share the suffixes z, e,
 * v and the bare name, so whichever runs later decides those files' columns. rozvinMonitoring
 * follows k_predch links upward from one item into a text block, while vytvorXMLMonitoring walks
 * the same links downward from the roots into nested VETA elements. KontrolaMnozstvi collects
 * offending quantities into the form field dt_chyba_mnozstvi, which it creates on first use.
 * SelectOdbcSrvRows reads a query result over the same provider into a new table added to a
 * DataSet.
 */
using AspeClient.Tools;
using AspeSdilene;
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace AspeClient.SdileneCtrls.ImportExport
{
    public partial class formExportNabidky7 : AspeBaseForm
    {
        #region private methods

        /// <summary>
        /// Reads k_monitoring_polozka of row index in r_polozky and climbs the k_predch chain in
        /// m_monitoring_polozky, collecting each trimmed znacka. It returns stringM with the codes
        /// appended root first, each preceded by CRLF. Example: the item points to kod 7 (znacka
        /// "1.2"), whose k_predch is 3 (znacka "1"), whose k_predch is null; stringM "A" becomes
        /// "A\r\n1\r\n1.2". If the start key is DBNull, stringM comes back unchanged.
        /// </summary>
        private string rozvinMonitoring(DataSet dsE, string stringM, int index)
        {
            ArrayList pomArray = new ArrayList();
            object kMonitoring = dsE.Tables["r_polozky"].Rows[index]["k_monitoring_polozka"];
            while (kMonitoring != DBNull.Value)
            {
                // The key is formatted straight into the filter expression, so it is compared as a
                // numeric kod; only the first match is used if several rows share a kod.
                DataRow[] mNabidkyPol = dsE.Tables["m_monitoring_polozky"].Select(string.Format("kod = {0}", kMonitoring));
                // Without this exit a missing kod would leave kMonitoring unchanged and the loop
                // would never end; the chain also ends early here, keeping only the codes found so
                // far.
                if (mNabidkyPol.Length == 0)
                    break;
                pomArray.Add(mNabidkyPol[0]["znacka"].ToString().TrimEnd());
                // The loop's only other exit is a DBNull k_predch, so the chain must end in a root
                // with no predecessor.
                kMonitoring = mNabidkyPol[0]["k_predch"];
            }
            // The walk collects the leaf first; reversing puts the root code first in the text.
            pomArray.Reverse();
            foreach (string s in pomArray)
                stringM = stringM + "\r\n" + s;
            return stringM;
        }

        /// <summary>
        /// Writes one VETA element per monitoring item and recurses into its children, so the XML
        /// nesting mirrors the k_predch tree. The first call passes predch null, which selects the
        /// roots of monitoring kMonitoring. Each recursive call passes a row's kod as predch to
        /// select that row's direct children. Example: root 3 with child 7 yields VETA(3)
        /// containing VETA(7).
        /// </summary>
        private void vytvorXMLMonitoring(XmlTextWriter xWrite, DataSet dsE, object kMonitoring, object predch)
        {
            // Anything but a boxed int, including DBNull or null, writes nothing at all, so a
            // missing monitoring key produces no VETA elements.
            if (kMonitoring is int)
            {
                DataRow[] mNabidkyPol;
                // Only the root query filters on k_monitoring; child queries match on k_predch
                // alone, so children are found through their parent's kod whatever monitoring they
                // carry.
                if (predch == null)
                    mNabidkyPol = dsE.Tables["m_monitoring_polozky"].Select(string.Format("k_monitoring = {0} and k_predch is null", kMonitoring));
                else
                    mNabidkyPol = dsE.Tables["m_monitoring_polozky"].Select(string.Format("k_predch = {0}", predch));
                foreach (DataRow dr in mNabidkyPol)
                {
                    xWrite.WriteStartElement("VETA");
                    xWrite.WriteElementString("CISLO", dr["znacka"].ToString().Trim());
                    xWrite.WriteElementString("POPIS", dr["nazev"].ToString().Trim());
                    // Only CISLO, POPIS and MJ come from the row; IKONA, SETRID, I_REF, STROM and
                    // PRENESENO are the same fixed values for every node.
                    xWrite.WriteElementString("IKONA", "");
                    xWrite.WriteElementString("SETRID", "0");
                    xWrite.WriteElementString("I_REF", "0");
                    xWrite.WriteElementString("STROM", "ANO");
                    xWrite.WriteElementString("PRENESENO", "NE");
                    xWrite.WriteElementString("MJ", dr["mj"].ToString().Trim());
                    // The recursion runs before WriteEndElement, which places the children inside
                    // their parent's VETA and not beside it.
                    vytvorXMLMonitoring(xWrite, dsE, kMonitoring, dr["kod"]);
                    xWrite.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Acts only on rows of r_polozky and ignores rows from any other table. A DBNull quantity
        /// is written back into the source row as 0, so the method can change the data it checks. A
        /// quantity with more than three decimal places is logged with the trimmed ET and RO
        /// values, which must therefore be non-null. Example: 1.2345 times 1000 is 1234.5,
        /// remainder 0.5, so it is logged; 1.234 gives 1234, remainder 0, so it is not.
        /// </summary>
        private void KontrolaMnozstvi(DataRow dr, string ET, string RO)
        {
            if (dr.Table.TableName == "r_polozky")
            {
                if (dr["mnozstvi"] == DBNull.Value)
                    dr["mnozstvi"] = 0;
                Decimal mnozstvi = Convert.ToDecimal(dr["mnozstvi"]);
                if (((mnozstvi * 1000) % 1) != 0)
                {
                    // The table is created on first use and then keeps growing across calls;
                    // nothing here clears it, so it holds every offending row checked since it was
                    // made.
                    if (dt_chyba_mnozstvi == null)
                    {
                        dt_chyba_mnozstvi = new DataTable();
                        dt_chyba_mnozstvi.Columns.Add("et", typeof(String));
                        dt_chyba_mnozstvi.Columns.Add("ro", typeof(String));
                        dt_chyba_mnozstvi.Columns.Add("pr", typeof(String));
                        dt_chyba_mnozstvi.Columns.Add("mnozstvi", typeof(Decimal));
                    }
                    DataRow dr2 = dt_chyba_mnozstvi.NewRow();
                    dr2["et"] = ET.Trim();
                    dr2["ro"] = RO.Trim();
                    // Missing znacka or nazev become empty strings, so pr is always "code - name",
                    // for example "A1 - X", or " - " when both are missing.
                    dr2["pr"] = (dr["znacka"] == DBNull.Value ? "" : dr["znacka"].ToString().Trim()) + " - " +
                        (dr["nazev"] == DBNull.Value ? "" : dr["nazev"].ToString().Trim());
                    dr2["mnozstvi"] = mnozstvi;
                    dt_chyba_mnozstvi.Rows.Add(dr2);
                }
            }
        }
        /// <summary>
        /// Recreates six free tables, each file deleted first so the CREATE TABLE starts from a
        /// fresh file. The command must already be bound to an open connection for ExecuteNonQuery
        /// to run. Column types use the Visual FoxPro letters: N numeric (width, decimals), C
        /// character, D date, L logical, M memo.
        /// </summary>
        private void vytvorTabulky(OleDbCommand comm)
        {
            // The arguments are swapped against the placeholders, so the path is still cesta
            // followed by jmeno, matching the CREATE TABLE below; with cesta "C:\exp\" and jmeno
            // "abc" this deletes "C:\exp\abcz.dbf". cesta must end with a directory separator
            // because it is joined without one.
            System.IO.File.Delete(string.Format(@"{1}{0}z.dbf", jmeno, cesta));

            string select = string.Format(@"CREATE TABLE '{0}{1}z.dbf' FREE (CENA N(13,2) NOT NULL,CERPANO N(13,2) NOT NULL,DAT_ZARUKY D NOT NULL,DAT_ZMEN D NOT NULL,DOBAZARUKY N(2) NOT NULL,DOKONCENI D NOT NULL,DPH N(13,2) NOT NULL,EXPORT L NOT NULL,FA N(13,2) NOT NULL,FLAG L NOT NULL,NAZEV C(60) NOT NULL,ODBERATEL C(5) NOT NULL,PODSTRED C(5) NOT NULL,POZNAMKA M NOT NULL,PREDANI D NOT NULL,SMLOUVA C(60) NOT NULL,SML_CISLO C(12) NOT NULL,SML_ODESL D NOT NULL,SML_POTVR D NOT NULL,STREDISKO C(5) NOT NULL,SUBD N(13,2) NOT NULL,SUBD_CIZI N(13,2) NOT NULL,SUBD_VLAST N(13,2) NOT NULL,UKONCENA L NOT NULL,UTVARY M NOT NULL,VEDOUCI C(5) NOT NULL,ZAHAJENI D NOT NULL,ZAKAZKA C(15) NOT NULL,ZOM C(10) NOT NULL,ZRS C(20) NOT NULL,ZRV C(20) NOT NULL,ZZ C(20) NOT NULL)",cesta, jmeno); //z.dbf
            comm.CommandText = select;
            comm.ExecuteNonQuery();

            System.IO.File.Delete(string.Format(@"{1}{0}n.dbf", jmeno, cesta));
            select = string.Format("CREATE TABLE '{0}{1}n.dbf' FREE (CENA N(13,2) NOT NULL,C_VAR C(1) NOT NULL,OCENIL L NOT NULL,POPIS C(60) NOT NULL,ZAKAZKA C(15) NOT NULL,ZAKLADNI L NOT NULL)",cesta, jmeno);
            comm.CommandText = select;
            comm.ExecuteNonQuery();

            System.IO.File.Delete(string.Format(@"{1}{0}m.dbf", jmeno, cesta));
            select = string.Format("CREATE TABLE '{0}{1}m.dbf' FREE (C_ROZPOCTU C(15) NOT NULL,ETAPA C(15) NOT NULL,V0 L NOT NULL,V1 L NOT NULL,V2 L NOT NULL,V3 L NOT NULL,V4 L NOT NULL,V5 L NOT NULL,V6 L NOT NULL,V7 L NOT NULL,V8 L NOT NULL,V9 L NOT NULL,ZAKAZKA C(15) NOT NULL)",cesta, jmeno);
            comm.CommandText = select;
            comm.ExecuteNonQuery();

            System.IO.File.Delete(string.Format(@"{1}{0}e.dbf", jmeno, cesta));
            select = string.Format("CREATE TABLE '{0}{1}e.dbf' FREE (CENA N(13,2) NOT NULL,CERPANO N(13,2) NOT NULL,DAT_ZMEN D NOT NULL,DOKONCENI D NOT NULL,DPH N(13,2) NOT NULL,ETAPA C(15) NOT NULL,EXPORT L NOT NULL,FA N(13,2) NOT NULL,FLAG L NOT NULL,JKSO C(8) NOT NULL,MJ C(10) NOT NULL,NAZEV C(60) NOT NULL,POCET_MJ N(8) NOT NULL,PODSTRED C(5) NOT NULL,PREDANI D NOT NULL,STREDISKO C(5) NOT NULL,SUBD N(13,2) NOT NULL,SUBD_CIZI N(13,2) NOT NULL,SUBD_VLAST N(13,2) NOT NULL,UKONCENA L NOT NULL,UTVARY M NOT NULL,ZAHAJENI D NOT NULL,ZAKAZKA C(15) NOT NULL)",cesta, jmeno);
            comm.CommandText = select;
            comm.ExecuteNonQuery();

            // The base table carries no suffix, so its file name is just jmeno plus .dbf.
            System.IO.File.Delete(string.Format(@"{1}{0}.dbf", jmeno, cesta));
            select = string.Format(@"CREATE TABLE '{0}{1}.dbf' FREE (CISLO C(8) NOT NULL,CIS_ROZP C(15) NOT NULL,COBJEKTU C(15) NOT NULL,CSTAVBY C(15) NOT NULL,DAT_NAB D NOT NULL,DAT_ZAD D NOT NULL,DAT_ZAKL C(30) NOT NULL,DAT_ZMEN D NOT NULL,DODAVATEL C(30) NOT NULL,DPH N(9) NOT NULL,DPH_P N(3,2) NOT NULL,FLAG L NOT NULL,IND C(1) NOT NULL,INVESTOR C(30) NOT NULL,JAZYK N(0,0) NOT NULL,JC N(11) NOT NULL,MJ C(10) NOT NULL,NAZEVO C(60) NOT NULL,NAZEVS C(60) NOT NULL,POCET_MJ N(8) NOT NULL,PROJEKTANT C(30) NOT NULL,PROV_VLIVY N(9) NOT NULL,PV_P N(3,2) NOT NULL,R1_P N(3,2) NOT NULL,R1_TXT C(19) NOT NULL,R2_P N(3,2) NOT NULL,R2_TXT C(19) NOT NULL,R3_P N(3,2) NOT NULL,R3_TXT C(19) NOT NULL,ROZH_HMOTY N(9) NOT NULL,ROZPOCET_I C(12) NOT NULL,ROZP_CIN C(10) NOT NULL,RUZNE1 N(9) NOT NULL,RUZNE2 N(9) NOT NULL,RUZNE3 N(9) NOT NULL,TEXT C(60) NOT NULL,VERZE C(2) NOT NULL,VYBER L NOT NULL,VYPRACOVAL C(15) NOT NULL,ZAKL_CENA N(14) NOT NULL,ZAR_STAV N(9) NOT NULL,ZS_P N(3,2) NOT NULL)",cesta, jmeno);
            comm.CommandText = select;
            comm.ExecuteNonQuery();

            System.IO.File.Delete(string.Format(@"{1}{0}v.dbf", jmeno, cesta));
            select = string.Format(@"CREATE TABLE '{0}{1}v.dbf' FREE (CERP_CENA N(10,2) NOT NULL,CERP_DOBA N(10,2) NOT NULL,CERP_MNOZ N(9,3) NOT NULL,CIS_SD C(10) NOT NULL,C_DODATKU N(1,0) NOT NULL,C_ROZPOCTU C(15) NOT NULL,DAT_ZAKL C(10) NOT NULL,DAT_ZMEN D NOT NULL,ETAPA C(15) NOT NULL,HMOTY N(11,2) NOT NULL,IND C(1) NOT NULL,JEDN_CENA N(11,2) NOT NULL,JEDN_DOBA N(10,2) NOT NULL,JEDN_HMOT N(11,5) NOT NULL,MJ C(4) NOT NULL,MJ1 C(4) NOT NULL,MNOZSTVI N(13,6) NOT NULL,MNOZSTVI_P N(13,6) NOT NULL,MZDY N(11,2) NOT NULL,NAKL_CENA N(11,2) NOT NULL,ODVOD N(11,2) NOT NULL,OSTATNI N(11,2) NOT NULL,PC_POL N(2) NOT NULL,POLOZKA C(12) NOT NULL,POPIS C(80) NOT NULL,POPIS1 M NOT NULL,PROCENTO N(4,2) NOT NULL,PROVADI C(5) NOT NULL,PROVADI2 C(5) NOT NULL,P_RS N(4,2) NOT NULL,P_RV N(4,2) NOT NULL,REZIE_S N(11,2) NOT NULL,REZIE_V N(11,2) NOT NULL,ROZPIS L NOT NULL,ROZP_DOD N(0,0) NOT NULL,STROJE N(11,2) NOT NULL,SUBD N(11,2) NOT NULL,TEXT M NOT NULL,TYP C(3) NOT NULL,TYP_SD C(1) NOT NULL,TYP_SUBD N(0,0) NOT NULL,UTVARY M NOT NULL,VYBER L NOT NULL,VYRAZ M NOT NULL,VYRAZ2 M NOT NULL,ZAKAZKA C(15) NOT NULL,ZISK N(11,2) NOT NULL)",cesta, jmeno);
            comm.CommandText = select;
            comm.ExecuteNonQuery();
        }

        /// <summary>
        /// Recreates twelve free tables in the same delete-then-create pattern as vytvorTabulky,
        /// for the budget variant of the export, using the same cesta and jmeno naming and the same
        /// open command.
        /// </summary>
        [ModifyAttribute("HO", "4.5.2005")]
        private void vytvorTabulkyProRozpocet(OleDbCommand comm)
        {
            // File.Delete does not fail when the file is absent, so the first export into an empty
            // directory goes through; it does fail if the directory itself is missing.
            System.IO.File.Delete(string.Format(@"{1}{0}p.dbf", jmeno,cesta));

            string select = string.Format("CREATE TABLE '{0}{1}p.dbf' FREE (CISLO C(20) NOT NULL,KOD C(5) NOT NULL,KOD_PREDCH C(5) NOT NULL,STAV C(1) NOT NULL,ICO C(15) NOT NULL,DIC1 C(7) NOT NULL,DIC2 C(15) NOT NULL,ZASTUPCE C(40) NOT NULL,NAZEV C(40) NOT NULL,ANGLNAZEV C(40) NOT NULL,ULICE C(40) NOT NULL,MESTO C(40) NOT NULL,PSC C(6) NOT NULL,POBOX C(20) NOT NULL,VOLACI_KOD C(10) NOT NULL,TELEFON C(25) NOT NULL,TELEFON_1 C(25) NOT NULL,TELEFON_2 C(25) NOT NULL,TELEFON_3 C(25) NOT NULL,FAX C(25) NOT NULL,FAX_1 C(25) NOT NULL,C_UCTU C(18) NOT NULL,KOD_BANKY C(4) NOT NULL,BANKA C(15) NOT NULL,FYZ_PRAVN N(0,0) NOT NULL,PL_DPH L NOT NULL,OBOR C(40) NOT NULL,POZNAMKA M(4) NOT NULL,ZNACKA C(5) NOT NULL,VYBRANO C(1) NOT NULL,FLAG L NOT NULL,EXPORT L NOT NULL,STROM L NOT NULL,DAT_ZMEN D(8) NOT NULL)",cesta, jmeno); // p.dbf
            comm.CommandText = select;
            comm.ExecuteNonQuery();

            System.IO.File.Delete(string.Format(@"{1}{0}1.dbf", jmeno,cesta));
            select = string.Format("CREATE TABLE '{0}{1}1.dbf' FREE (KOD C(5) NOT NULL,KV C(15) NOT NULL,POPIS C(60) NOT NULL,K_ZAKAZKA C(5) NOT NULL,MATRICE L NOT NULL,DAT_ZMEN M(4) NOT NULL,CAS_ZMEN T(8) NOT NULL,IND C(1) NOT NULL)",cesta, jmeno);
            comm.CommandText = select;
            comm.ExecuteNonQuery();

            System.IO.File.Delete(string.Format(@"{1}{0}2.dbf", jmeno,cesta));
            select = string.Format("CREATE TABLE '{0}{1}2.dbf' FREE (KOD C(5) NOT NULL,K_ZAKAZKA C(5) NOT NULL,K_KV C(5) NOT NULL,K_PKV C(5) NOT NULL,VZOREC C(60) NOT NULL,VZOREC1 C(60) NOT NULL,KOEFICIENT C(60) NOT NULL,FAT_ZMEN M(4) NOT NULL,CAS_ZMEN T(8) NOT NULL,IND C(1) NOT NULL)",cesta, jmeno);
            comm.CommandText = select;
            comm.ExecuteNonQuery();

            System.IO.File.Delete(string.Format(@"{1}{0}3.dbf", jmeno,cesta));
            select = string.Format("CREATE TABLE '{0}{1}3.dbf' FREE (KOD C(5) NOT NULL,KOD_PREDCH C(5) NOT NULL,TYP_VYPOCT I(4) NOT NULL,PKV C(10) NOT NULL,POPIS C(60) NOT NULL,TYP_CISELN I(4) NOT NULL,TYP_PKV I(4) NOT NULL,SETRID N(3) NOT NULL,STROM L NOT NULL,IKONA C(60) NOT NULL,K_MJ C(5) NOT NULL,DAT_ZMEN M(4) NOT NULL,IND C(1) NOT NULL,INC C(1) NOT NULL,CAS_ZMEN T(8) NOT NULL,PKV_PRED C(10) NOT NULL)",cesta, jmeno);
            comm.CommandText = select;
            comm.ExecuteNonQuery();

            System.IO.File.Delete(string.Format(@"{1}{0}4.dbf", jmeno,cesta));
            select = string.Format("CREATE TABLE '{0}{1}4.dbf' FREE (ZAKAZKA C(12) NOT NULL,ETAPA C(15) NOT NULL,C_ROZPOCTU C(12) NOT NULL,CIS_SD C(10) NOT NULL,TYP C(3) NOT NULL,POLOZKA C(12) NOT NULL,PKV C(10) NOT NULL,CENA N(20,6) NOT NULL,MNOZSTVI N(20,6) NOT NULL,NAKL_CENA N(20,6) NOT NULL,K_POLOZKA C(5) NOT NULL)",cesta, jmeno);
            comm.CommandText = select;
            comm.ExecuteNonQuery();

            System.IO.File.Delete(string.Format(@"{1}{0}d.dbf", jmeno,cesta));
            select = string.Format("CREATE TABLE '{0}{1}d.dbf' FREE (CSTAVBY C(12) NOT NULL,COBJEKTU C(15) NOT NULL,CIS_ROZP C(12) NOT NULL,C_DODATKU C(10) NOT NULL,TEXT C(50) NOT NULL,POPIS M(4) NOT NULL,CENA N(11) NOT NULL,DPH_P N(5,2) NOT NULL,DPH N(11) NOT NULL,VYPRACOVAL C(15) NOT NULL,DAT_VYPRAC D(8) NOT NULL,IND C(1) NOT NULL,FLAG L NOT NULL,VYBER L NOT NULL,DAT_ZMEN D(8) NOT NULL)",cesta, jmeno); // d.dbf
            comm.CommandText = select;
            comm.ExecuteNonQuery();

            // The e, bare-name, v and z files below reuse vytvorTabulky's names with different
            // columns; calling both methods leaves whichever ran last on disk.
            System.IO.File.Delete(string.Format(@"{1}{0}e.dbf", jmeno,cesta));
            select = string.Format("CREATE TABLE '{0}{1}e.dbf' FREE (ZAKAZKA C(12) NOT NULL,ETAPA C(15) NOT NULL,NAZEV C(60) NOT NULL,ANGL_NAZEV C(60) NOT NULL,JKSO C(8) NOT NULL,INVESTOR C(20) NOT NULL,DODAVATEL C(5) NOT NULL,STAV N(0,0) NOT NULL,MJ C(10) NOT NULL,POCET_MJ N(9) NOT NULL,CENA N(13,2) NOT NULL,DPH N(13,2) NOT NULL,SUBD N(13,2) NOT NULL,SUBD_CIZI N(13,2) NOT NULL,SUBD_VLAST N(13,2) NOT NULL,CERPANO N(13,2) NOT NULL,FA N(13,2) NOT NULL,UHRAZENO N(13,2) NOT NULL,ZAHAJENI T(8) NOT NULL,DOKONCENI T(8) NOT NULL,PREDANI D(8) NOT NULL,ZP_CERP N(0,0) NOT NULL,MH_CERP N(6,3) NOT NULL,FLAG L NOT NULL,EXPORT L NOT NULL,DAT_ZMEN D(8) NOT NULL,STREDISKO C(20) NOT NULL,PODSTRED C(20) NOT NULL,I_REF I(4) NOT NULL,UTVARY M(4) NOT NULL)",cesta, jmeno); // e.dbf
            comm.CommandText = select;
            comm.ExecuteNonQuery();

            System.IO.File.Delete(string.Format(@"{1}{0}.dbf", jmeno,cesta));
            select = string.Format("CREATE TABLE '{0}{1}.dbf' FREE (CIS_ROZP C(12) NOT NULL,ROZPOCET_I C(12) NOT NULL,TEXT C(60) NOT NULL,DAT_ZAKL C(10) NOT NULL,CSTAVBY C(12) NOT NULL,NAZEVS C(60) NOT NULL,COBJEKTU C(15) NOT NULL,NAZEVO C(60) NOT NULL,INVESTOR C(30) NOT NULL,PROJEKTANT C(30) NOT NULL,DODAVATEL C(30) NOT NULL,ZAKL_CENA N(10) NOT NULL,ZS_P N(5,2) NOT NULL,ZAR_STAV N(10) NOT NULL,PV_P N(5,2) NOT NULL,PROV_VLIVY N(10) NOT NULL,DPH_P N(5,2) NOT NULL,DPH N(10) NOT NULL,ROZH_HMOTY N(10) NOT NULL,POCET_MJ N(10) NOT NULL,MJ C(10) NOT NULL,JC N(10) NOT NULL,VYPRACOVAL C(15) NOT NULL,VYPR_NAB C(25) NOT NULL,DAT_ZAD D NOT NULL,DAT_NAB D NOT NULL,R1_P N(5,2) NOT NULL,R1_TXT C(19) NOT NULL,RUZNE1 N(10) NOT NULL,R2_P N(5,2) NOT NULL,R2_TXT C(19) NOT NULL,RUZNE2 N(10) NOT NULL,R3_P N(5,2) NOT NULL,R3_TXT C(19) NOT NULL,RUZNE3 N(10) NOT NULL,CISLO C(8) NOT NULL,VERZE C(2) NOT NULL,IND C(1) NOT NULL,ROZP_CIN C(10) NOT NULL,JAZYK N(0,0) NOT NULL,FLAG L NOT NULL,VYBER L NOT NULL,DAT_ZMEN D NOT NULL,POPIS1 M(4) NOT NULL,UTVARY M(4) NOT NULL)",cesta, jmeno);
            comm.CommandText = select;
            comm.ExecuteNonQuery();

            System.IO.File.Delete(string.Format(@"{1}{0}v.dbf", jmeno,cesta));
            // This v table has far more columns than the v table built by vytvorTabulky, and here
            // MONITORING is a memo column.
            select = string.Format("CREATE TABLE '{0}{1}v.dbf' FREE (ZAKAZKA C(12) NOT NULL,ETAPA C(15) NOT NULL,KOD C(5) NOT NULL,C_ROZPOCTU C(12) NOT NULL,TYP_SD C(1) NOT NULL,CIS_SD C(10) NOT NULL,POPIS_SD C(60) NOT NULL,POPIS_SD1 C(150) NOT NULL,TYP C(3) NOT NULL,POLOZKA C(12) NOT NULL,K_POLOZKA C(15) NOT NULL,DAT_ZAKL C(10) NOT NULL,ROZP_DOD N(0,0) NOT NULL,C_DODATKU C(10) NOT NULL,POL_DOD L NOT NULL,PC_POL N(6) NOT NULL,TYP_SUBD N(0,0) NOT NULL,PROVADI C(20) NOT NULL,POPIS C(80) NOT NULL,POPIS1 M(4) NOT NULL,TEXT M(4) NOT NULL,MJ C(10) NOT NULL,MJ1 C(10) NOT NULL,VYRAZ M(4) NOT NULL,VYRAZ2 M(4) NOT NULL,MNOZSTVI N(20,6) NOT NULL,MNOZSTVI_P N(20,6) NOT NULL,TYP_CENY I(4) NOT NULL,FIX_CENA L NOT NULL,TYP_SAZBY I(4) NOT NULL,KOEFHM N(5,3) NOT NULL,HMOTY N(13,2) NOT NULL,MZDY N(13,2) NOT NULL,STROJE N(13,2) NOT NULL,OSTATNI N(13,2) NOT NULL,ODVOD N(13,2) NOT NULL,SUBD N(13,2) NOT NULL,V1 N(13,2) NOT NULL,V2 N(13,2) NOT NULL,V3 N(13,2) NOT NULL,REZIE_V N(13,2) NOT NULL,P_RV N(6,2) NOT NULL,REZIE_S N(13,2) NOT NULL,P_RS N(6,2) NOT NULL,ZISK N(13,2) NOT NULL,NAKL_CENA N(13,2) NOT NULL,PROCENTO N(6,2) NOT NULL,JEDN_CENA N(13,2) NOT NULL,JEDN_DOBA N(12,2) NOT NULL,JEDN_HMOT N(13,5) NOT NULL,JEDN_HMOT2 N(13,5) NOT NULL,CERP_MNOZ N(12,3) NOT NULL,CERP_CENA N(12,2) NOT NULL,CERP_DOBA N(12,2) NOT NULL,ROZPIS L NOT NULL,IND C(1) NOT NULL,VYBER L NOT NULL,DAT_ZMEN D(8) NOT NULL,PROVADI2 C(20) NOT NULL,PKV C(10) NOT NULL,V_PKV I(4) NOT NULL,UTVARY M(4) NOT NULL,SPECIFIKAC M(4) NOT NULL,VYKON N(16,6) NOT NULL,RIDICI L NOT NULL,RIDICI_MN N(10,3) NOT NULL,MONITORING M NOT NULL,PREBIRAT_V L NOT NULL)",cesta, jmeno);
            comm.CommandText = select;
            comm.ExecuteNonQuery();

            System.IO.File.Delete(string.Format(@"{1}{0}z.dbf", jmeno,cesta));
            // MONITORING is a fixed C(20) column here, while the v table above holds MONITORING as
            // memo.
            select = string.Format("CREATE TABLE '{0}{1}z.dbf' FREE (NAZEV_PRM C(40) NOT NULL,PROJEKT C(15) NOT NULL,ZAKAZKA C(12) NOT NULL,NAZEV C(60) NOT NULL,ANGL_NAZEV C(60) NOT NULL,STAV N(0,0) NOT NULL,INVESTOR C(5) NOT NULL,ZAST_INV C(5) NOT NULL,DODAVATEL C(5) NOT NULL,VEDOUCI C(5) NOT NULL,CENA N(13,2) NOT NULL,DPH N(13,2) NOT NULL,SUBD N(13,2) NOT NULL,SUBD_CIZI N(13,2) NOT NULL,SUBD_VLAST N(13,2) NOT NULL,FA N(13,2) NOT NULL,CERPANO N(13,2) NOT NULL,UHRAZENO N(13,2) NOT NULL,ZAHAJENI T(8) NOT NULL,DOKONCENI T(8) NOT NULL,PREDANI D NOT NULL,DOBAZARUKY N(2) NOT NULL,DAT_ZARUKY D NOT NULL,POZNAMKA M(4) NOT NULL,POM N(6,2) NOT NULL,ZOM C(10) NOT NULL,ZRV C(20) NOT NULL,ZRS C(20) NOT NULL,ZZ C(20) NOT NULL,FLAG L NOT NULL,EXPORT L NOT NULL,AKT_VAR C(1) NOT NULL,ZA_ZHOTOV C(25) NOT NULL,ZA_OBJEDN C(25) NOT NULL,ZA_ZHOT_F C(25) NOT NULL,ZA_OBJE_F C(25) NOT NULL,ZA_ZHOTOV2 C(25) NOT NULL,ZA_OBJEDN2 C(25) NOT NULL,ZA_ZHOT_F2 C(25) NOT NULL,ZA_OBJE_F2 C(25) NOT NULL,KDE C(20) NOT NULL,HIP C(5) NOT NULL,TK C(5) NOT NULL,PROGRAM C(3) NOT NULL,KOEF_USPEC N(6,3) NOT NULL,CYKLOGRAM M(4) NOCPTRANS NOT NULL,IND C(1) NOT NULL,DAT_ZMEN D NOT NULL,ODBERATEL C(20) NOT NULL,STREDISKO C(20) NOT NULL,PODSTRED C(20) NOT NULL,ZAKAZKA1 C(20) NOT NULL,ZAOKROU_MN I(4) NOT NULL,I_REF I(4) NOT NULL,UTVARY M(4) NOT NULL,MENA C(10) NOT NULL,KURZ N(11,4) NOT NULL,MONITORING C(20) NOT NULL,TYP_VYVY I(4) NOT NULL)",cesta, jmeno); // z.dbf
            comm.CommandText = select;
            comm.ExecuteNonQuery();

            System.IO.File.Delete(string.Format(@"{1}{0}k.dbf", jmeno,cesta));
            select = string.Format("CREATE TABLE '{0}{1}k.dbf' FREE (ZAKAZKA C(12) NOT NULL,ETAPA C(14) NOT NULL,C_ROZPOCTU C(11) NOT NULL,CIS_SD C(9) NOT NULL,A_TYP C(2) NOT NULL,A_POLOZKA C(11) NOT NULL,PROVADI C(19) NOT NULL,PROVADI1 C(19) NOT NULL,PKV C(9) NOT NULL,TYP C(2) NOT NULL,TYP_POL N(0,0) NOT NULL,SKUPINA C(1) NOT NULL,POLOZKA C(11) NOT NULL,DAT_ZAKL C(9) NOT NULL,POPIS C(59) NOT NULL,MNOZ_TXT M NOT NULL,MNOZSTVI N(18,6) NOT NULL,MJ C(9) NOT NULL,NAKL_CENA N(10,2) NOT NULL,PROCENTO N(10,4) NOT NULL,JEDN_CENA N(10,2) NOT NULL,JEDN_HMOT N(11,5) NOT NULL,JEDN_HMOT2 N(11,5) NOT NULL,KALK_CENA N(10,2) NOT NULL,DAT_ZMEN D NOT NULL,K_A_POL C(14) NOT NULL,K_R_POL C(14) NOT NULL,VYRAZ M NOT NULL,VYRAZ2 M NOT NULL,UTVARY M NOT NULL,FAKTOR N(17,6) NOT NULL,VYKON N(17,6) NOT NULL,POCITAT_VY L NOT NULL)",cesta, jmeno); // k.dbf
            comm.CommandText = select;
            comm.ExecuteNonQuery();

            System.IO.File.Delete(string.Format(@"{1}{0}c.dbf", jmeno,cesta));
            select = string.Format("CREATE TABLE '{0}{1}c.dbf' FREE (CISLO C(15) NOT NULL,C_PRED M NOT NULL,POPIS C(60) NOT NULL,MJ C(10) NOT NULL)",cesta, jmeno);
            comm.CommandText = select;
            comm.ExecuteNonQuery();
        }

        /// <returns>num of records or -1 on error</returns>
        public int SelectOdbcSrvRows(string DataSourceDirectory, string query, DataSet dsDestination)
        {
            // Connects through the Visual FoxPro OLE DB provider with the cesta field as data
            // source, and fills a new table in dsDestination with the query's schema and rows. It
            // returns the row count from Fill. Open runs before the try, so a failure to connect
            // propagates as an exception instead of returning -1.
            OleDbConnection oOdbcConn = new OleDbConnection(
                                        string.Format("Provider=VFPOLEDB.1; Data Source={0};", cesta));
            oOdbcConn.Open();
            // The new table has no name and is reached as the last table in the set; if loading
            // fails, it stays in the DataSet empty.
            dsDestination.Tables.Add(new DataTable());

            OleDbDataAdapter oOdbcAdapter = new OleDbDataAdapter();
            oOdbcAdapter.SelectCommand = new OleDbCommand(query, oOdbcConn);

            try
            {
                // Loading the source schema first gives the table the source's columns and key
                // before any rows are added.
                oOdbcAdapter.FillSchema(dsDestination.Tables[dsDestination.Tables.Count - 1], SchemaType.Source);
                return oOdbcAdapter.Fill(dsDestination.Tables[dsDestination.Tables.Count - 1]);
            }
            catch (System.InvalidOperationException)
            {
                // Only InvalidOperationException becomes -1; an OleDbException, for example from a
                // bad query, still propagates to the caller.
                return -1;
            }
            finally
            {
                // Runs on every path, including after the return inside try, so the connection is
                // closed whether Fill succeeds or throws.
                oOdbcConn.Close();
            }
        }
        #endregion
    }
}
