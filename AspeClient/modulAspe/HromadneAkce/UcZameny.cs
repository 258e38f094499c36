/*
 * Builds substitution tables for an import. For partners, units of measure (MJ), KV types and
 * organisational units, it reads distinct values from Visual FoxPro DBF files in
 * ki.DataSourceDirectory through the VFPOLEDB provider, matches each value against existing
 * codebook rows fetched through impHelper, and shows each pair in a C1FlexGrid for the user to
 * correct. Init must run before anything else, and its fill calls run in a fixed order:
 * KonfGriduUtvary builds its DataMap from the KV grid, and Utvary_Fill needs the columns that
 * KonfGriduUtvary creates. Each fill adds a named DataTable to the shared dsZamen, which
 * VratDataSetZamen copies out and KontrolaVyplnenychUdaju validates. Two radio buttons choose
 * between the imported formula and a matrix picked in a lookup; changing either refills or clears
 * the subcontract cells of the unit tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using AspeClient.Tools;
using AspeSdilene;
using UtilityLibrary;
using AspeShared;
using AspeClient.SdileneCtrls;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls.CombaPKVaSR;


namespace AspeClient.modulAspe.HromadneAkce
{
    /// <summary>
    /// The control's state is the import configuration ki, the helper impHelper, the DataSet
    /// dsZamen that collects every substitution table, and the unit tree table dtUtvaryStruktura.
    /// Grid edits reach the tables in two ways. The MJ, partner and KV grids are bound to
    /// DataViews, so edits land in the tables directly. The unit grid is unbound and carries each
    /// DataRow in Row.UserData.
    /// </summary>
    public class ucZameny : AspeBaseControl
    {
        /// <summary>
        /// -1 means no unit has been set for "provádí". Init and Utvary_Fill copy
        /// ki.KodUtvaruNejnizsiUrovne into it when that value is set. c1FlexUtvary_CellButtonClick
        /// refuses to open the internal subcontractor picker while it is -1, and otherwise passes
        /// it as k_provadi.
        /// </summary>
        int KodVLDod = -1;   //Kod vnitřní úrovně

        private SdileneCtrls.TabControls.AspeTabControl2 tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
        public C1.Win.C1FlexGrid.C1FlexGrid c1FlexPartneri;
        private ucFlexSeVzorcem ucFlexSeVzorcem1;
        private SdileneCtrls.TextBoxs.AspeCheckBox chkChybDvojice;
        /// <summary>
        /// Unbound tree grid of units. Its four columns are created in code by KonfGriduUtvary, and
        /// each data row keeps its dtUtvaryStruktura row in UserData.
        /// </summary>
        public C1.Win.C1FlexGrid.C1FlexGrid c1FlexUtvary;
        public Button btnEdit;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Flat storage of the unit tree. kod is an auto-increment key, k_predch holds the parent's
        /// kod (null for roots), and uroven is the depth. The primary key is (znacka, CRC32,
        /// uroven).
        /// </summary>
        private DataTable dtUtvaryStruktura;

        public ucZameny()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base control
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Server-side accessor. VratDataTabulky returns a DataSet whose first table is used as the
        /// codebook lookup, and VratHodnotu returns a single value for a column, table and filter.
        /// </summary>
        private AspeServer.Interface.IImportHelper impHelper;
        /// <summary>
        /// Import configuration. DataSourceDirectory and prefixFXPfiles together name every DBF
        /// file read here, for example prefix + "p.dbf" for partners. k_kv, varianta and typ_var
        /// steer how the KV types are set up.
        /// </summary>
        private KonfImportu2 ki;

        /// <summary>
        /// Holds the tables "Partneri", "KVTypy", "MJ" and "utvary". Table names must stay unique
        /// because Tables.Add rejects a duplicate name, which is why KVTypy_Fill removes its old
        /// table before adding a new one.
        /// </summary>
        private DataSet dsZamen;

        /// <summary>
        /// Kontola, zda import byl proveden s datovou verzí 7, ale ze v Subdodavkach nebyl zadan vzor nove Matrice Vykazu KV aby se nastavocal radisBox
        /// </summary>
        private bool v7_bez_vzorce;

        /// <summary>
        /// The picker opened last. Its Closing handler reads this field, which is reassigned on
        /// every click, so only one picker is expected open at a time.
        /// </summary>
        DropDownKV_T0 dropDownKV_T0;
        DropDownKV_Subd dropDownKV_Subd;


        SdileneCtrls.Expander.AspePanel asPanelKV;
        private Label label1;


        /// <summary>
        /// The radio pair picks the KV source. rbVzZImportu uses the imported formula; rbVzZvoleny
        /// uses the matrix chosen in ucAutoLookUp_MatriceKV, and KontrolaZvoleneMatriceKV then
        /// requires that lookup to hold a code.
        /// </summary>
        public SdileneCtrls.TextBoxs.AspeRadioButton rbVzZImportu;
        public SdileneCtrls.TextBoxs.AspeRadioButton rbVzZvoleny;

        private Label label2;

        private Panel panel1;

        /// <summary>
        /// Brought to the front while rbVzZImportu is checked; panel1, which holds the KV grid and
        /// lookup, is in front otherwise.
        /// </summary>
        public ucFlexSeVzorcem ucFlexSeVzorcem2;
        private Label label3;


        private TabPage tabPage4;
        public C1.Win.C1FlexGrid.C1FlexGrid c1FlexMJ;

        public void Init(KonfImportu2 ki, AspeServer.Interface.IImportHelper impHelper)
        {
            // Both references must be stored before any fill method runs, because every fill reads
            // ki and impHelper.
            this.ki = ki;
            this.impHelper = impHelper;

            // The value is an object, so both DBNull and null are excluded before the int cast.
            if (ki.KodUtvaruNejnizsiUrovne != DBNull.Value && ki.KodUtvaruNejnizsiUrovne != null)
            {

                KodVLDod = (int)ki.KodUtvaruNejnizsiUrovne;
            }

            // Detached so that the Checked changes KVTypy_Fill makes do not run
            // rbVzZImportu_CheckedChanged. That handler sets the subd_pkv_kod column, which
            // KonfGriduUtvary has not yet created at this point.
            rbVzZImportu.CheckedChanged -= new EventHandler(this.rbVzZImportu_CheckedChanged);
            // A fresh DataSet on each Init, so the fills below can add their tables without
            // clashing with names left from an earlier run.
            this.dsZamen = new DataSet();

            // KontrolaOdbcSrvTable runs a count query against prefix + "2.dbf" and returns false
            // on any failure. A missing or unreadable file therefore sets v7_bez_vzorce, and for
            // non-CE variants KVTypy_Fill then disables rbVzZImportu.
            v7_bez_vzorce = !KontrolaOdbcSrvTable(ki.DataSourceDirectory, ki.prefixFXPfiles + "2.dbf");  //Pokud nenalezne la datova verz 7, pak importem neprošlo matrice a nebyla provedena ani zamena z te importovene

            // Order matters: KVTypy_Fill binds c1FlexKVTypy, KonfGriduUtvary reads that binding in
            // SeznamSubdProUtvary, and Utvary_Fill writes into the columns KonfGriduUtvary
            // creates.
            Partneri_Fill();
            KVTypy_Fill(false);
            MJ_Fill();
            KonfGriduUtvary();
            Utvary_Fill();


            // After reattaching, the handler is called once by hand so the panel order, btnEdit
            // and the subcontract cells match whichever radio state KVTypy_Fill left.
            rbVzZImportu.CheckedChanged += new EventHandler(this.rbVzZImportu_CheckedChanged);
            rbVzZImportu_CheckedChanged(null, null);

        }

        /// <summary>
        /// Vrátí aktuální hodnoty Datasetu zamen
        /// </summary>
        /// <returns></returns>
        public DataSet VratDataSetZamen(int k_kv)
        {
            // AcceptChanges commits pending edits in the live tables. Copy then gives an
            // independent DataSet, so the KVTypy overwrites below leave the tables behind the
            // grids untouched.
            dsZamen.AcceptChanges();
            DataSet aa = dsZamen.Copy();


            // With the imported formula, each KVTypy row that has a znacka is re-resolved against
            // the types of matrix k_kv. On a match it takes that type's znacka and kod and sets
            // vytvorit false; with no match it gets znacka "N", kod 73 and vytvorit true. For
            // example, a row "Ci" takes the kod of the matrix type "Ci" if one exists.
            if (rbVzZImportu.Checked)
            {//Pokud je zapnute nahrad ci a ce vzorcem a podrizenym subd
                DataSet vyskyt = VySkytyPKV(k_kv);

                foreach (DataRow r in aa.Tables["KVTypy"].Rows)
                {
                    if (r["znacka"] != null && r["znacka"] != DBNull.Value)
                    {

                        // Matching is on the trimmed znacka only, with the first matching row
                        // used.
                        DataRow[] z = vyskyt.Tables[0].Select(string.Format("znacka='{0}'", r["znacka"].ToString().Trim()));

                        if (z.Length > 0)
                        {
                            r["znacka_nova"] = z[0]["znacka"];
                            r["kod_nova"] = z[0]["kod"];
                            r["vytvorit"] = false;
                        }
                        else
                        {
                            r["znacka_nova"] = "N";
                            r["kod_nova"] = 73;
                            r["vytvorit"] = true;
                        }
                    }
                }
            }




            return aa;
        }

        //znacka,nazev,znacka_nova,kod_nova, vytvorit(true,false)
        private void Partneri_Fill()
        {
            // Existing partners with kod > 0 are fetched once and used as the lookup for every
            // imported row.
            DataSet ds = impHelper.VratDataTabulky("c_partneri", new string[] { "kod", "znacka", "nazev" }, "kod>0");


            // Distinct number/name pairs come from prefix + "p.dbf". Numbers that are exactly four
            // characters long after RTRIM and start with 'F' are left out.
            string q = string.Format(@"SELECT DISTINCT cislo AS znacka,nazev  FROM '{0}p.dbf' where NOT (LEN(RTRIM(cislo)) = 4 AND substr(cislo, 1, 1) = 'F')", ki.prefixFXPfiles);

            DataTable dt = SelectOdbcSrvRows(ki.DataSourceDirectory, q);
            // SelectOdbcSrvRows returns null when the query fails. An empty table with the same
            // two columns then stands in, so the grid and dsZamen still get a "Partneri" table.
            if (dt == null)
            {
                dt = new DataTable();
                dt.Columns.Add("znacka", typeof(string));
                dt.Columns.Add("nazev", typeof(string));
            }

            dt.TableName = "Partneri";
            // The added columns start as DBNull and are filled by the loop below. existuje records
            // whether a codebook match was found at fill time, and c1FlexPartneri_AfterEdit relies
            // on it.
            dt.Columns.Add("znacka_nova", typeof(string));
            dt.Columns.Add("nazev_nova", typeof(string));
            dt.Columns.Add("kod_nova", typeof(int));
            dt.Columns.Add("vytvorit", typeof(bool));
            dt.Columns.Add("existuje", typeof(bool));

            DataView view1 = new DataView(dt);
            view1.Sort = "znacka";
            // The row filter follows the current state of the "missing pairs" checkbox;
            // chkChybDvojice_CheckedChanged changes it later.
            if (chkChybDvojice.Checked)
            {
                view1.RowFilter = "vytvorit = true";
            }
            else
            {
                view1.RowFilter = string.Empty;
            }

            c1FlexPartneri.DataSource = view1;
            // Each row is matched on both trimmed znacka and nazev, with apostrophes doubled so
            // they survive the Select expression. For example, import "P1"/"Alfa" against a
            // codebook row kod 12 with the same pair gives kod_nova 12, vytvorit false and
            // existuje true. With no match, kod_nova is -1 and both vytvorit true and existuje
            // false are set.
            foreach (DataRowView dr in view1)
            {
                DataRow r = dr.Row;


                if (r["znacka"] != null && r["znacka"] != DBNull.Value)
                {

                    DataRow[] dd = ds.Tables[0].Select(string.Format("znacka='{0}' and nazev='{1}'", r["znacka"].ToString().Trim().Replace("'", "''"), r["nazev"].ToString().Trim().Replace("'", "''")));

                    if (dd.Length > 0)
                    {
                        r["znacka_nova"] = dd[0]["znacka"];
                        r["nazev_nova"] = dd[0]["nazev"];
                        r["kod_nova"] = dd[0]["kod"];
                        r["vytvorit"] = false;
                        r["existuje"] = true;
                    }
                    else
                    {
                        r["kod_nova"] = -1;
                        r["vytvorit"] = true;
                        r["existuje"] = false;
                    }
                }
            }


            //Skrytí ostatních sloupců
            for (int i = c1FlexPartneri.Cols.Count - 1; i >= 0; i--)
            {
                Column col = c1FlexPartneri.Cols[i];
                switch (col.Name)
                {
                    case "kod":
                    case "znacka":
                    case "nazev":
                    case "kod_nova":
                    case "znacka_nova":
                    case "nazev_nova":
                    case "vytvorit":
                        {
                            break;
                        }
                    default:
                        {
                            col.Width = 0;
                            break;
                        }
                }
            }

            c1FlexPartneri.Cols["znacka"].Width = 120;
            c1FlexPartneri.Cols["znacka"].Caption = StringResource.GetString("strPartner");
            c1FlexPartneri.Cols["nazev"].Caption = "";

            c1FlexPartneri.Cols["znacka_nova"].Width = 180;
            // The ComboList "..." shows an ellipsis button that raises CellButtonClick. The
            // handlers compare against this exact string, so changing it disables the pickers.
            c1FlexPartneri.Cols["znacka_nova"].ComboList = "...";
            c1FlexPartneri.Cols["znacka_nova"].AllowResizing = false;
            c1FlexPartneri.Cols["znacka_nova"].AllowDragging = false;
            c1FlexPartneri.Cols["znacka_nova"].Caption = StringResource.GetString("strNovyPartner");



            c1FlexPartneri.Cols["nazev_nova"].Width = 300;
            c1FlexPartneri.Cols["nazev_nova"].Caption = "";

            // Hidden, but c1FlexPartneri_CellButtonClick and c1FlexPartneri_AfterEdit still read
            // and write it through the grid.
            c1FlexPartneri.Cols["kod_nova"].Visible = false;


            c1FlexPartneri.Cols["vytvorit"].AllowResizing = false;
            c1FlexPartneri.Cols["vytvorit"].AllowDragging = false;
            c1FlexPartneri.Cols["vytvorit"].Caption = StringResource.GetString("strVytvorit");
            c1FlexPartneri.Cols["vytvorit"].Visible = true;




            // The table is added only after all its columns exist and its rows are resolved, so
            // readers of dsZamen see the completed table.
            dsZamen.Tables.Add(dt);

        }

        /// <summary>
        /// Vrátí typy KV použité ve vzorci matrice
        /// </summary>
        /// <param name="k_kv"></param>
        /// <returns></returns>
        private DataSet VySkytyPKV(int k_kv)
        {
            // Selects the c_kv_typy rows whose kod is used as k_typ_pkv in c_kv_pkv for this
            // matrix with typ_vypoctu 0. typ_ciselniku and typ_pkv are included because
            // KVTypy_Fill and SeznamSubdProUtvary filter on them.
            string q = string.Format("kod in (select k_typ_pkv from c_kv_pkv where k_kv = {0} AND typ_vypoctu =0)", k_kv);
            DataSet ds = impHelper.VratDataTabulky("c_kv_typy", new string[] { "kod", "znacka", "nazev", "typ_ciselniku", "typ_pkv" }, q);
            return ds;
        }


        /// <summary>
        /// Naplni grid KVTypů
        /// </summary>
        /// <param name="poVyberu">True pokud se jedná o naplnění na základě změny výběru z rbVzZvoleny</param>
        private void KVTypy_Fill(bool poVyberu)
        {

            // On the first fill, called from Init, this block chooses the radio state and the
            // default matrix. A refill after the matrix changes (poVyberu true) skips it and keeps
            // the user's choice.
            if (!poVyberu)
            {
                // A set ki.varianta forces the chosen-matrix mode with ki.k_kv, locks the lookup
                // and disables the import option. This branch leaves ExpressionFilter unchanged.
                if (ki.varianta != null)
                {
                    this.rbVzZvoleny.Checked = true;
                    this.ucAutoLookUp_MatriceKV.likeTextBox.KodX = ki.k_kv;
                    this.ucAutoLookUp_MatriceKV.ReadOnly = true;
                    this.rbVzZImportu.Enabled = false;
                }
                else if (ki.typ_var == AspeSdilene.Enums.TypCeny_Varianta.CE)
                {
                    this.ucAutoLookUp_MatriceKV.likeTextBox.KodX = (int)impHelper.VratHodnotu("k_kv_nerozvinuty", "g_param", "kod>0");
                    this.rbVzZImportu.Enabled = false;
                    this.rbVzZvoleny.Checked = true;

                    ucAutoLookUp_MatriceKV.ExpressionFilter = string.Format("typ_kv = {0}", 1);
                }
                else
                {
                    // All other variants start from g_param.k_kv_rozvinuty, and the lookup offers
                    // matrices with typ_kv 0. The import option stays available unless the probe
                    // in Init found no data version 7 table.
                    this.ucAutoLookUp_MatriceKV.likeTextBox.KodX = (int)impHelper.VratHodnotu("k_kv_rozvinuty", "g_param", "kod>0");
                    if (v7_bez_vzorce)
                    {
                        this.rbVzZImportu.Enabled = false;
                        this.rbVzZvoleny.Checked = true;
                    }
                    else
                    {
                        this.rbVzZImportu.Enabled = true;
                    }

                    ucAutoLookUp_MatriceKV.ExpressionFilter = string.Format("typ_kv = {0}", 0);

                }


                // Subscribed only on the first fill, so refills triggered by this very event do
                // not stack extra handlers.
                ucAutoLookUp_MatriceKV.OnKodXChanged += new modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookUp_MatriceKV_OnKodXChanged);
            }



            // The lookup's KodX is cast to int here, so a matrix code must be set before the grid
            // can be filled.
            DataSet ds = VySkytyPKV((int)ucAutoLookUp_MatriceKV.likeTextBox.KodX);



            DataTable dt;
            // Only a parametric budget reads imported KV marks: the distinct non-empty pkv values
            // from prefix v.dbf and k.dbf, limited to the object and budget pairs listed in prefix
            // _TEMP.dbf. Every other variant gets an empty table with only znacka, so its grid has
            // no rows to map.
            if (ki.typ_var == AspeSdilene.Enums.TypCeny_Varianta.Parametricky_rozpocet)
            {//Parametrický rozpočet na zakázku


                string z = string.Format(@"SELECT DISTINCT pkv as znacka FROM         '{0}v.dbf'  T1 
                                            inner join '{0}_TEMP.dbf' T2 on (T1.etapa = T2.cobjektu AND T1.c_rozpoctu = T2.cis_rozp)
                                            WHERE     NOT T1.pkv = ''
                                            UNION
                                          SELECT DISTINCT pkv as znacka FROM         '{0}k.dbf'  T1
                                            inner join '{0}_TEMP.dbf' T2 on (T1.etapa = T2.cobjektu AND T1.c_rozpoctu = T2.cis_rozp)
                                            WHERE     NOT T1.pkv = ''
                                                ", ki.prefixFXPfiles);
                dt = SelectOdbcSrvRows(ki.DataSourceDirectory, z);
            }
            else
            {
                dt = new DataTable();
                dt.Columns.Add("znacka", typeof(string));
            }

            // On a failed query, no table is produced and the method returns. dsZamen keeps any
            // KVTypy table from an earlier fill, and the grid keeps its old binding.
            if (dt == null)
            {
                return;
            }
            dt.TableName = "KVTypy";
            dt.Columns.Add("znacka_nova", typeof(string));
            dt.Columns.Add("kod_nova", typeof(int));
            dt.Columns.Add("typ_cis", typeof(int));
            dt.Columns.Add("typ_pkv", typeof(int));
            dt.Columns.Add("vytvorit", typeof(bool));


            // Each imported mark is looked up in prefix + "3.dbf" with typ_vypoct 1, and the mark
            // is passed as a positional "?" parameter. A hit converts typ_ciseln through
            // _konv_typ_ciselniku and copies typ_pkv. A miss gives the vykony and Vlastni_vykon
            // defaults, so typ_cis and typ_pkv are set for each row.
            DataView view1 = new DataView(dt);


            //Najde typy c ci a ce
            foreach (DataRowView dr in view1)
            {
                string q1 = string.Format("SELECT typ_ciseln,typ_pkv from '{0}' where ", ki.prefixFXPfiles + "3.dbf");
                string q2 = "pkv = ? and typ_vypoct = 1";
                DataTable tab = SelectOdbcSrvRows(ki.DataSourceDirectory, q1 + q2, dr["znacka"]);
                if (tab != null && tab.Rows.Count > 0) //Nemusela byt ani importovaná, nevysela chyba, kvuli prvnimu importu
                {
                    int typ = (int)_konv_typ_ciselniku((int)tab.Rows[0]["typ_ciseln"]);//Konverze na typ ciselniku
                    dr["typ_cis"] = typ;
                    dr["typ_pkv"] = tab.Rows[0]["typ_pkv"];
                }
                else
                {
                    dr["typ_cis"] = AspeSdilene.Enums.TypCiselniku_C_KV_TYPY.vykony;
                    dr["typ_pkv"] = AspeSdilene.Enums.TypPKV_C_KV_TYPY.Vlastni_vykon;
                }

            }

            //Generuje existující typy pro nahradu
            foreach (DataRowView dr in view1)
            {
                DataRow r = dr.Row;

                if (r["znacka"] != null && r["znacka"] != DBNull.Value)
                {

                    // For typ_pkv 4, the first fallback is the first matrix type with typ_pkv 4.
                    // If there is none, the user is warned and kod_nova stays DBNull, which
                    // KontrolaVyplneniKV later reports.
                    if (object.Equals(r["typ_pkv"], 4))
                    {
                        DataRow[] dd = ds.Tables[0].Select(string.Format("znacka='{0}' AND typ_pkv = {1}", r["znacka"].ToString().Trim(), r["typ_cis"]));

                        if (dd.Length > 0)
                        {
                            r["znacka_nova"] = dd[0]["znacka"];
                            r["kod_nova"] = dd[0]["kod"];
                            r["vytvorit"] = false;
                        }
                        else
                        {
                            dd = ds.Tables[0].Select(string.Format("typ_pkv = 4"));
                            if (dd.Length > 0)
                            {
                                r["znacka_nova"] = dd[0]["znacka"];
                                r["kod_nova"] = dd[0]["kod"];
                                r["vytvorit"] = false;
                            }
                            else
                            {
                                MessageBox.Show(StringResource.GetString("strImport7VzorecBezCi"), StringResource.GetString("strImport7VzorecBezCiCapt"));
                            }
                        }
                    }
                    else if (object.Equals(r["typ_pkv"], 6))
                    {
                        DataRow[] dd = ds.Tables[0].Select(string.Format("znacka='{0}' AND typ_pkv = {1}", r["znacka"].ToString().Trim(), r["typ_cis"]));

                        if (dd.Length > 0)
                        {
                            r["znacka_nova"] = dd[0]["znacka"];
                            r["kod_nova"] = dd[0]["kod"];
                            r["vytvorit"] = false;
                        }
                        else
                        {
                            dd = ds.Tables[0].Select(string.Format("typ_pkv = 3"));
                            if (dd.Length > 0)
                            {
                                r["znacka_nova"] = dd[0]["znacka"];
                                r["kod_nova"] = dd[0]["kod"];
                                r["vytvorit"] = false;
                            }
                            else
                            {
                                MessageBox.Show(StringResource.GetString("STR_VybranyVzorecNeobsahujeCeImportNemuzePokracovat"), StringResource.GetString("strImport7VzorecBezCiCapt"));
                            }
                        }
                    }
                    else
                    {
                        DataRow[] dd = ds.Tables[0].Select(string.Format("znacka='{0}' AND typ_ciselniku = {1}", r["znacka"].ToString().Trim(), r["typ_cis"]));

                        if (dd.Length > 0)
                        {
                            r["znacka_nova"] = dd[0]["znacka"];
                            r["kod_nova"] = dd[0]["kod"];
                            r["vytvorit"] = false;
                        }
                        else
                        {
                            dd = ds.Tables[0].Select(string.Format("typ_ciselniku = {0}", r["typ_cis"]), "typ_pkv desc");

                            if (dd.Length > 0)
                            {
                                r["znacka_nova"] = dd[0]["znacka"];
                                r["kod_nova"] = dd[0]["kod"];
                                r["vytvorit"] = false;
                            }
                            else
                            {
                                dd = ds.Tables[0].Select(string.Format("typ_pkv = 7"));
                                if (dd.Length > 0)
                                {
                                    r["znacka_nova"] = dd[0]["znacka"];
                                    r["kod_nova"] = dd[0]["kod"];
                                    r["vytvorit"] = false;
                                }
                            }
                        }
                    }
                }



            }



            // Sorting by znacka and the checkbox filter are set the same way as in the other
            // grids.
            view1.Sort = "znacka";
            if (chkChybDvojice.Checked)
            {
                view1.RowFilter = "vytvorit = true";
            }
            else
            {
                view1.RowFilter = string.Empty;
            }


            c1FlexKVTypy.DataSource = view1;

            c1FlexKVTypy.Cols["znacka"].Width = 80;


            c1FlexKVTypy.Cols["znacka_nova"].Caption = StringResource.GetString("strZnacka");

            c1FlexKVTypy.Cols["znacka_nova"].Width = 150;
            c1FlexKVTypy.Cols["znacka_nova"].ComboList = "...";
            c1FlexKVTypy.Cols["znacka_nova"].AllowResizing = false;
            c1FlexKVTypy.Cols["znacka_nova"].AllowDragging = false;
            c1FlexKVTypy.Cols["znacka_nova"].AllowDragging = false;
            c1FlexKVTypy.Cols["znacka_nova"].Caption = StringResource.GetString("strNova");


            // Hidden columns still carry values. VyvolaniTypuPKV reads typ_pkv and typ_cis, and
            // the checks and SeznamSubdProUtvary read kod_nova and typ_pkv.
            c1FlexKVTypy.Cols["kod_nova"].Visible = false;
            c1FlexKVTypy.Cols["typ_cis"].Visible = false;
            c1FlexKVTypy.Cols["typ_pkv"].Visible = false;
            c1FlexKVTypy.Cols["vytvorit"].Visible = false;

            // Runs only after a matrix change and after the new view is bound at 504. It clears
            // subcontract choices in the unit tree and rebuilds their DataMap from the new KV
            // types.
            if (poVyberu)
            {
                MazUdajeVSubdodavkachPoZmeneVzorce();
            }


            // The old KVTypy table is replaced by name, because Tables.Add throws on a duplicate
            // name when the matrix is changed again.
            if (dsZamen.Tables.Contains(dt.TableName))
            {
                dsZamen.Tables.Remove(dt.TableName);
                dsZamen.Tables.Add(dt);
            }
            else
            {
                dsZamen.Tables.Add(dt);
            }
        }

        /// <summary>
        /// Vrací seznam pro dropDown Sloupce subd_pkv_kod
        /// </summary>
        /// <returns></returns>
        private Hashtable SeznamSubdProUtvary()
        {
            // The result becomes the DataMap of subd_pkv_kod, keyed by kod. Import types that
            // fall back to the same kod share one entry.
            Hashtable dd = new Hashtable();

            // Returns an empty map before the KV grid is first bound, which happens when this is
            // called ahead of KVTypy_Fill.
            if (c1FlexKVTypy.DataSource == null)
            {
                return dd;
            }
            // A new view over the underlying table, so rows hidden by the grid's checkbox filter
            // are still offered.
            DataView view1 = new DataView((c1FlexKVTypy.DataSource as DataView).Table);
            view1.RowFilter = "typ_pkv = 4";

            // In import mode, the keys are the kod_nova values of imported types with typ_pkv 4,
            // and the values are their imported marks. Rows without a resolved kod are skipped.
            if (rbVzZImportu.Checked)
            {
                if (view1.Count > 0)
                {
                    foreach(DataRowView r in view1){
                        if (r["kod_nova"] != DBNull.Value && r["znacka"] != DBNull.Value)
                        {
                            dd[(int)r["kod_nova"]] = r["znacka"];

                        }
                    }
                    
                    
                }
            }
            else if (rbVzZvoleny.Checked)
            {
                // In chosen-matrix mode, the keys and marks come straight from the matrix's own
                // types with typ_pkv 4.
                DataSet ds = VySkytyPKV((int)ucAutoLookUp_MatriceKV.likeTextBox.KodX);

                view1 = new DataView(ds.Tables[0]); //AKTUALINE VYKONY

                view1.RowFilter = "typ_pkv = 4";


                foreach (DataRowView r in view1)
                {
                    if (r["znacka"] != DBNull.Value)
                    {

                         dd.Add((int)r["kod"], r["znacka"]);

                    }
                }
            }
            else
            {
                // With neither radio checked, the map has the single entry 73 → "N", matching the
                // default used in VratDataSetZamen.
                dd.Add(73, "N");
            }


                return dd;
        }


        /// <summary>
        /// Converta JKS -> aspe
        /// </summary>
        public AspeSdilene.Enums.TypCiselniku_C_KV_TYPY _konv_typ_ciselniku(int int0)
        {

            // Maps the imported numbering 0–4 onto the enum. For example, 4 gives subd, and any
            // other value falls back to nezarazeno, the same as 0.
            switch (int0)
            {
                case 0:
                    return AspeSdilene.Enums.TypCiselniku_C_KV_TYPY.nezarazeno;
                case 1:
                    {
                        return AspeSdilene.Enums.TypCiselniku_C_KV_TYPY.realizace;
                    }
                case 2:
                    {
                        return AspeSdilene.Enums.TypCiselniku_C_KV_TYPY.Typovy_projekt;
                    }
                case 3:
                    {
                        return AspeSdilene.Enums.TypCiselniku_C_KV_TYPY.vysledky_testok;
                    }
                case 4:
                    {
                        return AspeSdilene.Enums.TypCiselniku_C_KV_TYPY.subd;
                    }
                default:
                    {
                        return AspeSdilene.Enums.TypCiselniku_C_KV_TYPY.nezarazeno;
                    }
            }
        }


        /// <summary>
        /// Vyvolání formuláře pro výběr typu PKV nebo subdodávky
        /// </summary>
        /// <param name="e"></param>
        private void VyvolaniTypuPKV(RowColEventArgs e)
        {
            // With no matrix chosen, the pickers receive 0 as the matrix code.
            int k_kv = ucAutoLookUp_MatriceKV.likeTextBox.KodX == DBNull.Value ? 0 : (int)ucAutoLookUp_MatriceKV.likeTextBox.KodX;

            // The grid row is turned into a view index through DataIndex, then into its DataRow.
            // The view is sorted and may be filtered, so grid row numbers do not follow table
            // order.
            DataRow R = (c1FlexKVTypy.DataSource as DataView)[c1FlexKVTypy.Rows[e.Row].DataIndex].Row;

            // Direct int casts rely on KVTypy_Fill having set typ_pkv and typ_cis for each row.
            int typ_pkv = (int)R["typ_pkv"];
            int typ_cis = (int)R["typ_cis"];

            // typ_pkv 4 and 6 open the subcontract picker, passing 3 for 4 and 4 for 6. Every
            // other type opens the KV tree picker.
            if (typ_pkv == 4 || typ_pkv == 6)
            {

                int typ = (typ_pkv == 6) ? 4 : 3;

                dropDownKV_Subd = new DropDownKV_Subd(null, k_kv, typ);

                dropDownKV_Subd.Closing += new System.ComponentModel.CancelEventHandler(this.dropDownKV_Subd_Closing);
                // Tag carries the grid row to the Closing handler, which has no other way to learn
                // which row opened the picker.
                dropDownKV_Subd.Tag = e.Row;
                dropDownKV_Subd.UpDropDown = false;
                dropDownKV_Subd.ShowFromFlexGrid(c1FlexKVTypy, DBNull.Value, e.Row, e.Col);
            }
            else
            {
                dropDownKV_T0 = new DropDownKV_T0(null, k_kv);
                dropDownKV_T0.Closing += new System.ComponentModel.CancelEventHandler(this.dropDownKV_T0_Closing);
                dropDownKV_T0.Tag = e.Row;
                dropDownKV_T0.UpDropDown = false;
                // While the import option is enabled, the tree groups types by codebook type;
                // otherwise it shows only the matrix.
                if (rbVzZImportu.Enabled)
                {//Ciselniky budou videt pokud se neimportuje ze struktury v databazi

                    dropDownKV_T0.DleTypuCiselniku = true;
                    dropDownKV_T0.ZpusobZobrazeni = DropDownKV_T0.StromZpusobZobrazeni.ZobrazeniDleTypu;
                }
                else
                {
                    dropDownKV_T0.DleTypuCiselniku = false;
                    dropDownKV_T0.ZpusobZobrazeni = DropDownKV_T0.StromZpusobZobrazeni.ZobrazeniPouzeMatrice;
                }

                dropDownKV_T0.Typ_ciselniku = (AspeSdilene.Enums.TypCiselniku_C_KV_TYPY)typ_cis;
                dropDownKV_T0.ShowFromFlexGrid(c1FlexKVTypy, -1, e.Row, e.Col + 1);//Typy by meli mit vždy stejny typ ciselniku

            }
        }




        //Událost KV Třídění
        private void dropDownKV_T0_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only an OK result writes anything. The selected node's DataRow supplies k_typ_pkv
            // and znacka, which the chained assignment writes to both the grid cell and the bound
            // DataRow.
            if (dropDownKV_T0.DialogResult == DialogResult.OK)
            {
                int row = (int)((DropDownKV_T0)sender).Tag;

                DataRow R1 = (c1FlexKVTypy.DataSource as DataView)[c1FlexKVTypy.Rows[row].DataIndex].Row;//Row v c1FlexGridu serazeny dle znacka_nova 

                if ((DataRow)dropDownKV_T0.treeView1.SelectedNode.Tag != null)
                {
                    DataRow r;
                    if ((r = (DataRow)dropDownKV_T0.treeView1.SelectedNode.Tag) != null)//U uzlu není vazba typPkv
                    {
                        R1["kod_nova"] = c1FlexKVTypy[row, "kod_nova"] = r["k_typ_pkv"];
                        R1["znacka_nova"] = c1FlexKVTypy[row, "znacka_nova"] = r["znacka"];
                    }
                    
                }




            }

            (sender as DropDownKV_T0).Closing -= new System.ComponentModel.CancelEventHandler(this.dropDownKV_T0_Closing);
        }

        //Událost KV Třídění
        private void dropDownKV_Subd_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same write-back as the KV tree picker, followed by a clear of subcontract cells in
            // the unit tree.
            if (((DropDownKV_Subd)sender).DialogResult == DialogResult.OK)
            {
                int row = (int)((DropDownKV_Subd)sender).Tag;

                DataRow R1 = (c1FlexKVTypy.DataSource as DataView)[c1FlexKVTypy.Rows[row].DataIndex].Row;//Row v c1FlexGridu serazeny dle znacka_nova 

                if ((DataRow)dropDownKV_Subd.treeView1.SelectedNode.Tag != null)
                {
                    DataRow r;
                    if ((r = (DataRow)dropDownKV_Subd.treeView1.SelectedNode.Tag) != null)
                    {
                        R1["kod_nova"] = c1FlexKVTypy[row, "kod_nova"] = r["k_typ_pkv"];
                        R1["znacka_nova"] = c1FlexKVTypy[row, "znacka_nova"] = r["znacka"];
                    }
                    
                }

                // A new subcontract type may change which subd_pkv_kod choices apply. The unit
                // rows of type "2"/"3" are therefore cleared and their DataMap rebuilt.
                MazUdajeVSubdodavkachPoZmeneVzorce();


            }

            (sender as DropDownKV_Subd).Closing -= new System.ComponentModel.CancelEventHandler(this.dropDownKV_Subd_Closing);
        }


        private TabPage tabPage3;
        public C1.Win.C1FlexGrid.C1FlexGrid c1FlexKVTypy;
        /// <summary>
        /// KodX holds the chosen matrix code. Its OnKodXChanged event, subscribed in KVTypy_Fill,
        /// refills the KV grid.
        /// </summary>
        public ucAutoLookUpTextBox ucAutoLookUp_MatriceKV;


        private void MJ_Fill()
        {
            // Existing units are ordered by znacka, and that order carries into the DataMap built
            // below.
            DataSet ds = impHelper.VratDataTabulky("c_mj", new string[] { "kod", "znacka", "nazev" }, "kod>0 order by znacka");

            // Distinct upper-cased units come from four files. The k and v files are limited to
            // the object and budget pairs in prefix _TEMP.dbf. UNION merges the four lists into
            // one set of marks.
            string q = string.Format(@"SELECT DISTINCT upper(mj) AS znacka FROM  '{0}.dbf' T1 where Len(RTRIM(mj))>0
                                        UNION
                                        SELECT DISTINCT upper(mj) AS znacka FROM  '{0}e.dbf' T1 WHERE (len(RTrim(mj)) > 0)
                                        UNION
                                        SELECT DISTINCT upper(mj) AS znacka FROM  '{0}k.dbf' T1 inner join '{0}_TEMP.dbf' T2 on (T1.etapa = T2.cobjektu AND T1.c_rozpoctu = T2.cis_rozp) WHERE     (len(alltrim(mj)) > 0)
                                        UNION
                                        SELECT DISTINCT upper(mj) AS znacka FROM  '{0}v.dbf' T1 inner join '{0}_TEMP.dbf' T2 on (T1.etapa = T2.cobjektu AND T1.c_rozpoctu = T2.cis_rozp) WHERE     (len(rtrim(mj)) > 0) ", ki.prefixFXPfiles);

            DataTable dt = SelectOdbcSrvRows(ki.DataSourceDirectory, q);

            // On a failed query the method returns early, leaving no "MJ" table in dsZamen and no
            // binding on c1FlexMJ.
            if (dt == null)
            {
                return;
            }
            // znacka becomes the key of the MJ table before it is handed to UdajeMonitoringu.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["znacka"] };


            // When the first row of prefix z.dbf has a non-empty monitoring value,
            // UdajeMonitoringu prepares monitoring data for the MJ table, using prefix +
            // "_kategorie.xml" in the data directory.
            DataTable dt3 = SelectOdbcSrvRows(ki.DataSourceDirectory, string.Format(@"SELECT monitoring from '{0}z.dbf' T1", ki.prefixFXPfiles));
            if (dt3 != null)
            {
                DataRow r = dt3.Rows[0];
                if (r["monitoring"].ToString().Trim().Length > 0)
                {//Vygeneruje tagy s udaji k monitoringu
                    ImportR7.UdajeMonitoringu o = new ImportR7.UdajeMonitoringu(dt);
                    o.PripravUdajeMonitoringuProCteniMJ(ki.DataSourceDirectory + ki.prefixFXPfiles + "_kategorie.xml", r["monitoring"].ToString().Trim());
                }
            }

            dt.TableName = "MJ";
            dt.Columns.Add("znacka_nova", typeof(string));
            dt.Columns.Add("kod_nova", typeof(int));
            dt.Columns.Add("vytvorit", typeof(bool));


            // Each imported unit is matched by trimmed znacka. A miss gets kod_nova -1 and
            // vytvorit true.
            DataView view1 = new DataView(dt);
            foreach (DataRowView dr in view1)
            {
                DataRow r = dr.Row;



                if (r["znacka"] != null && r["znacka"] != DBNull.Value)
                {

                    DataRow[] dd = ds.Tables[0].Select(string.Format("znacka='{0}'", r["znacka"].ToString().Trim()));

                    if (dd.Length > 0)
                    {
                        r["znacka_nova"] = dd[0]["znacka"];
                        r["kod_nova"] = dd[0]["kod"];
                        r["vytvorit"] = false;
                    }
                    else
                    {
                        r["kod_nova"] = -1;
                        r["vytvorit"] = true;
                    }
                }
            }


            view1.Sort = "znacka";
            if (chkChybDvojice.Checked)
            {
                view1.RowFilter = "vytvorit = true";
            }
            else
            {
                view1.RowFilter = string.Empty;
            }
            c1FlexMJ.DataSource = view1;

            // The DataMap makes kod_nova show the codebook mark and offer a drop-down choice. Key
            // -1 displays "[vytvořit]", so unmatched rows read as "create".
            ListDictionary map = new ListDictionary();
            map.Add(-1, "[vytvořit]");
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                map.Add((int)r["kod"], r["znacka"].ToString());
            }



            c1FlexMJ.Cols["kod_nova"].DataMap = map;

            c1FlexMJ.Cols["kod_nova"].AllowSorting = true;
            // Hidden because the user edits only kod_nova. znacka_nova keeps the value set during
            // the fill.
            c1FlexMJ.Cols["znacka_nova"].Visible = false;

            c1FlexMJ.Cols["znacka"].Caption = StringResource.GetString("strZnacka");
            c1FlexMJ.Cols["znacka"].Width = 80;

            c1FlexMJ.Cols["kod_nova"].Caption = StringResource.GetString("strNova");
            c1FlexMJ.Cols["kod_nova"].Width = 150;
            c1FlexMJ.Cols["kod_nova"].TextAlign = TextAlignEnum.LeftCenter;
            c1FlexMJ.Cols["vytvorit"].Visible = false;




            dsZamen.Tables.Add(dt);


        }

        private void KonfGriduUtvary()
        {
            // All columns are removed first, so indices 0–3 are exactly znacka, nazev, znacka_nova
            // and subd_pkv_kod. c1FlexUtvary_BeforeEdit switches on these indices.
            this.c1FlexUtvary.Cols.RemoveRange(0, this.c1FlexUtvary.Cols.Count);
            C1.Win.C1FlexGrid.Column colZnacka = this.c1FlexUtvary.Cols.Add();
            colZnacka.DataType = Type.GetType("System.String");
            colZnacka.Name = "znacka";
            colZnacka.Caption = StringResource.GetString("strZnacka");
            colZnacka.Width = 90;

            C1.Win.C1FlexGrid.Column colN = this.c1FlexUtvary.Cols.Add();
            colN.DataType = Type.GetType("System.String");
            colN.Name = "nazev";
            colN.Caption = StringResource.GetString("strName");
            colN.Width = 180;

            C1.Win.C1FlexGrid.Column colZnackaNova = this.c1FlexUtvary.Cols.Add();
            colZnackaNova.DataType = Type.GetType("System.String");
            colZnackaNova.Name = "znacka_nova";
            colZnackaNova.Caption = StringResource.GetString("strNovyUtvarCapt");
            // The ellipsis button routes clicks to c1FlexUtvary_CellButtonClick.
            colZnackaNova.ComboList = "...";
            colZnackaNova.Width = 180;

            C1.Win.C1FlexGrid.Column col2 = this.c1FlexUtvary.Cols.Add();
            col2.Name = "subd_pkv_kod";
            col2.Width = 120;
            col2.Caption = StringResource.GetString("strProvSubdodavka");
            // Needs c1FlexKVTypy already bound to return entries.
            // MazUdajeVSubdodavkachPoZmeneVzorce replaces this map whenever the KV side changes.
            col2.DataMap = SeznamSubdProUtvary();

            // Only the first row is kept. Utvary_Fill appends data rows after it, and the row
            // loops that start at 1 skip it.
            this.c1FlexUtvary.Rows.Count = 1;
        }

        /// <summary>
        /// Vytvoří FXP tabulku s distinct hodnotami ze sloupce utvarů
        /// </summary>
        private void VytvorTabulkuDistinctUtvaru()
        {

            //1. Vytvoři prázdný FXP s dodením sloupcem crc32
            string dd = string.Format("Provider=VFPOLEDB.1; Data Source={0};", this.ki.DataSourceDirectory);
            // The directory with a trailing backslash is prefixed to the new table's file name in
            // CREATE TABLE.
            string cestaVeAdresari = this.ki.DataSourceDirectory + "\\";
            string nazevTempSouboru = ki.prefixFXPfiles + "_TEMP_UTV.dbf";

            // The connection opens before the try block, so a failure to open propagates to the
            // caller instead of being traced.
            OleDbConnection cnn1 = new OleDbConnection(dd);

            cnn1.Open();
            try
            {
                OleDbCommand cmd = new OleDbCommand();
                // A free table with two character columns, crc32 (20) and utvary (254). The
                // inserts below pad their text to fit utvary.
                string q1 = string.Format("CREATE TABLE '{1}{0}' FREE (crc32 c(20),utvary c(254))", nazevTempSouboru, cestaVeAdresari);
                cmd.CommandText = q1;
                cmd.Connection = cnn1;
                cmd.ExecuteNonQuery();


                // Each insert removes double spaces from utvary, pads the result to 254 characters
                // and stores the sys(2007) checksum next to it. Only values longer than 17
                // characters after RTRIM are taken, from the base file, v (rows with a pkv), e and
                // k, each limited to the _TEMP objects.
                string[] qs = new string[] {
                    string.Format("INSERT INTO '{0}_TEMP_UTV.dbf' SELECT distinct sys(2007, padr(strtran(utvary,  '  ', ''),254)) AS CRC32, padr(strtran(utvary,  '  ', ''),254) FROM '{0}.dbf' T1 , `{0}_temp.dbf` T2 WHERE  T1.cobjektu = T2.cobjektu AND T1.cis_rozp = T2.cis_rozp  AND  (LEN(RTRIM(T1.utvary)) > 17)", ki.prefixFXPfiles),
                     string.Format("INSERT INTO '{0}_TEMP_UTV.dbf' SELECT distinct sys(2007, padr(strtran(utvary,  '  ', ''),254)) AS CRC32, padr(strtran(utvary,  '  ', ''),254) FROM '{0}v.dbf' T1 , `{0}_temp.dbf` T2 WHERE  T1.etapa = T2.cobjektu AND T1.c_rozpoctu = T2.cis_rozp  AND  (LEN(RTRIM(T1.utvary)) > 17)  AND (LEN(RTRIM(T1.pkv)) > 0)",ki.prefixFXPfiles),
                     string.Format("INSERT INTO '{0}_TEMP_UTV.dbf' SELECT distinct sys(2007, padr(strtran(utvary,  '  ', ''),254)) AS CRC32, padr(strtran(utvary,  '  ', ''),254) FROM '{0}e.dbf' T1 , `{0}_temp.dbf` T2 WHERE  T1.etapa = T2.cobjektu AND (LEN(RTRIM(T1.utvary)) > 17)",ki.prefixFXPfiles),
                     string.Format("INSERT INTO '{0}_TEMP_UTV.dbf' SELECT distinct sys(2007, padr(strtran(utvary,  '  ', ''),254)) AS CRC32, padr(strtran(utvary,  '  ', ''),254) FROM '{0}k.dbf' T1 , `{0}_temp.dbf` T2 WHERE  T1.etapa = T2.cobjektu AND T1.c_rozpoctu = T2.cis_rozp AND  (LEN(RTRIM(T1.utvary)) > 17)",ki.prefixFXPfiles),
                
                
                
                };

                // The inserts run one after another on the same command and connection.
                foreach (string q2 in qs)
                {
                    cmd.CommandText = q2;
                    cmd.ExecuteNonQuery();
                }


            }
            catch (Exception hh)
            {
                System.Diagnostics.Trace.WriteLine(hh.Message);
                return;
            }
            finally
            {
                cnn1.Close();
            }
        }

        /// <summary>
        /// Kontrola, zda je zvolena matrice KV
        /// </summary>
        private string KontrolaZvoleneMatriceKV()
        {
            // An empty string means the check passed. KontrolaVyplnenychUdaju concatenates these
            // messages.
            string message = string.Empty;
            if (rbVzZvoleny.Checked && ucAutoLookUp_MatriceKV.likeTextBox.KodX == DBNull.Value)
            {
                message = StringResource.GetString("strNeniZvolenKodMatrice");
            }
            return message;
        }

        /// <summary>
        /// Kontrola, zda je vyplněna náhrada pro Ci a Ce
        /// </summary>
        private string KontrolaVyplneneCiCe()
        {
            // Considers only rows with typ_pkv 3 or 4. A DBNull or -1 kod_nova in any of them
            // produces the message.
            string message = string.Empty;
            if (c1FlexKVTypy.DataSource == null)
            {
                return message;
            }

            DataView view1 = new DataView((c1FlexKVTypy.DataSource as DataView).Table);
            view1.RowFilter = "typ_pkv = 4 or typ_pkv = 3";

            bool chyba = false;
            foreach (DataRowView r in view1)
            {
                if (r["kod_nova"] == DBNull.Value || (int)r["kod_nova"] == -1)
                {
                    chyba = true;
                }
            }

            if (chyba)
            {
                message = StringResource.GetString("STR_NeniVyplnenaNahradaProCiNeboCe");
            }
            return message;
        }

        /// <summary>
        /// Kontrola, zda jsou přiřazeny všechny typy KV
        /// </summary>
        private string KontrolaVyplneniKV()
        {
            string message = string.Empty;
            if (c1FlexKVTypy.DataSource == null)
            {
                return message;
            }

            // An unfiltered view over the table, so rows hidden by the checkbox are checked too. A
            // single row with DBNull or -1 in kod_nova, such as one for which KVTypy_Fill found no
            // fallback, fails the check.
            DataView view1 = new DataView((c1FlexKVTypy.DataSource as DataView).Table);

            bool chyba = false;
            foreach (DataRowView r in view1)
            {
                if (r["kod_nova"] == DBNull.Value || (int)r["kod_nova"] == -1)
                {
                    chyba = true;
                }
            }

            if (chyba)
            {
                message = StringResource.GetString("strNeprirazenyKV");
            }
            return message;
        }

        /// <summary>
        /// Kontrola všech vyplněných údajů záměn
        /// </summary>
        public bool KontrolaVyplnenychUdaju(out string message)
        {
            // Messages are appended in the order KV types, subcontracts, matrix. The result is
            // true only when all three are empty.
            message = string.Empty;
            message += KontrolaVyplneniKV();
            message += KontrolaVyplnenychSubdodavek();
            message += KontrolaZvoleneMatriceKV();

            return message == string.Empty;
        }

        private void Utvary_Fill()
        {
            impHelper.VratDataTabulky("c_utvary", new string[] { "kod", "znacka", "nazev" }, "kod>0");

            // The temporary distinct-unit DBF must exist before the query at 1032 reads it.
            VytvorTabulkuDistinctUtvaru();

            // Used below to skip unit strings whose last segment yields a non-empty KatZnacka
            // result.
            ImportR7.RegexDodavatelSap impp = new ImportR7.RegexDodavatelSap();

            string q = string.Format("SELECT DISTINCT T1.utvary as znacka, T1.crc32 FROM `{0}_temp_utv.dbf` T1", ki.prefixFXPfiles);
            DataTable dt = SelectOdbcSrvRows(this.ki.DataSourceDirectory, q);

            // kod is auto-incremented by the table, so rows loaded with a null kod receive the
            // next number, starting at 0.
            this.dtUtvaryStruktura = new DataTable("utvary");
            DataColumn cl1 = this.dtUtvaryStruktura.Columns.Add("kod", typeof(int));
            cl1.AutoIncrement = true;
            cl1.Unique = true;
            this.dtUtvaryStruktura.Columns.Add("k_predch", typeof(int));
            this.dtUtvaryStruktura.Columns.Add("znacka", typeof(string));
            this.dtUtvaryStruktura.Columns.Add("nazev", typeof(string));
            this.dtUtvaryStruktura.Columns.Add("typ", typeof(string));
            this.dtUtvaryStruktura.Columns.Add("CRC32", typeof(string));

            this.dtUtvaryStruktura.Columns.Add("uroven", typeof(int));
            this.dtUtvaryStruktura.Columns.Add("znacka_nova", typeof(string));
            this.dtUtvaryStruktura.Columns.Add("kod_nova", typeof(int));
            this.dtUtvaryStruktura.Columns.Add("subd_pkv_kod", typeof(int));
            this.dtUtvaryStruktura.Columns.Add("vytvorit", typeof(bool));




            this.dtUtvaryStruktura.PrimaryKey = new DataColumn[] { dtUtvaryStruktura.Columns["znacka"], dtUtvaryStruktura.Columns["CRC32"], dtUtvaryStruktura.Columns["uroven"] };

                      

            // Added to dsZamen before rows are loaded, so VratDataSetZamen and the grid share the
            // same table object.
            dsZamen.Tables.Add(this.dtUtvaryStruktura);

            //Struktura User data
            foreach (DataRow r in dt.Rows)
            {
                // The unit text is split on '\r'. Segment 0 is a header, and each later segment is
                // "status~name". For example, "HDR\rA~X\rB~Y" gives the segments "HDR", "A~X" and
                // "B~Y".
                string[] u = r["znacka"].ToString().Split('\r');

                string typ1 = string.Empty;
                // The header must be longer than 14 characters, and its character at index 15 is
                // the type. Type "5" is skipped, as is any string whose last segment gives a
                // non-empty KatZnacka result.
                if (u[0].Length > 14)
                {
                    typ1 = u[0].Substring(15, 1);//Vnitrní klíč

                    //ctu typ
                    if (typ1 == "5")
                    {
                        continue;
                    }

                    if (impp.KatZnacka(u[u.Length - 1].ToString().Trim()).ToString().Trim().Length > 0)
                    {
                        continue;
                    }
                }
                else
                {
                    continue;
                }

                // u_c is the segment index and becomes uroven. Segment 0 is skipped, so the top
                // level is 1.
                int u_c = -1;
                object predch = null;

                foreach (String status_nazev in u)
                {
                    u_c++;
                    if (u_c == 0) continue;

                    string[] ss = status_nazev.Split('~');
                    // Only segments with exactly one '~' produce a node. The part before '~' is
                    // stored as znacka and the part after it as nazev.
                    if (ss.Length == 2)
                    {
                        string status1 = ss[0].Trim();
                        string znacka1 = ss[1].Trim();

                        DataRow dr1 = dtUtvaryStruktura.Rows.Find(new object[] { r["znacka"], r["CRC32"], u_c });
                        if (dr1 == null)
                        {
                            // Only the last segment's row gets the header type; intermediate
                            // levels have a null typ. LoadDataRow with true leaves each row
                            // Unchanged.
                            if (u_c == u.Length - 1)
                            {//Poslední
                                dr1 = dtUtvaryStruktura.LoadDataRow(new object[] { null, predch, status1, znacka1, typ1, r["CRC32"], u_c }, true);
                            }
                            else
                            {
                                dr1 = dtUtvaryStruktura.LoadDataRow(new object[] { null, predch, status1, znacka1, null, r["CRC32"], u_c }, true);
                            }
                        }

                        // The new row's kod becomes the parent of the next segment. Three segments
                        // give a chain at levels 1, 2 and 3 whose k_predch values are null, the
                        // level-1 kod and the level-2 kod.
                        predch = dr1["kod"];

                        // When the table's last row has type "1" and a lowest-level unit is
                        // configured, that row is pre-assigned the configured kod, and its znacka
                        // is fetched from c_utvary.
                        if (object.Equals(this.dtUtvaryStruktura.Rows[this.dtUtvaryStruktura.Rows.Count - 1]["typ"], "1") && ki.KodUtvaruNejnizsiUrovne != DBNull.Value && ki.KodUtvaruNejnizsiUrovne != null)
                        {
                            KodVLDod = (int)ki.KodUtvaruNejnizsiUrovne;

                            this.dtUtvaryStruktura.Rows[dtUtvaryStruktura.Rows.Count - 1]["kod_nova"] = ki.KodUtvaruNejnizsiUrovne;
                            this.dtUtvaryStruktura.Rows[dtUtvaryStruktura.Rows.Count - 1]["znacka_nova"] = impHelper.VratHodnotu("znacka", "c_utvary","kod = " + ki.KodUtvaruNejnizsiUrovne.ToString());
                        }
                    }



                }

            }

            // Commits the pre-assignments so they become the rows' baseline state.
            dtUtvaryStruktura.AcceptChanges();

            DataView v1 = new DataView(dtUtvaryStruktura);

            // Roots are the rows without a parent. Each root becomes a level-1 node, and
            // VytvorPodvetve adds its descendants under it.
            v1.RowFilter = "k_predch is null";
            foreach (DataRowView vr in v1)
            {
                Row aa = this.c1FlexUtvary.Rows.Add();
                aa.IsNode = true;
                aa.Node.Level = 1;
                Node node1 = aa.Node;
                _PlnNovyRow(aa, vr.Row);
                VytvorPodvetve((int)vr["kod"], node1);
            }
        }

        private void VytvorPodvetve(int iParent, Node pNode)
        {
            // Finds the rows whose k_predch equals iParent and appends each as the last child,
            // then recurses. The tree depth equals the number of segments in the string.
            DataView v1 = new DataView(dtUtvaryStruktura);

            v1.RowFilter = "[k_predch] = " + iParent.ToString();
            foreach (DataRowView vr in v1)
            {

                Node node1 = pNode.AddNode(NodeTypeEnum.LastChild, "");
                _PlnNovyRow(node1.Row, vr.Row);
                VytvorPodvetve((int)vr["kod"], node1);

            }
        }

        private void _PlnNovyRow(Row row, DataRow data)
        {
            // Only the three display cells are written, so subd_pkv_kod starts empty in the grid.
            // UserData keeps the DataRow, so edits and checks reach dtUtvaryStruktura.
            int i = row.SafeIndex;

            this.c1FlexUtvary[i, "znacka"] = data["znacka"];
            this.c1FlexUtvary[i, "nazev"] = data["nazev"];
            this.c1FlexUtvary[i, "znacka_nova"] = data["znacka_nova"];
            row.UserData = data;
        }

        /// <summary>
        /// Vymaže udaje v subodavkach po změně vzorce
        /// </summary>
        private void MazUdajeVSubdodavkachPoZmeneVzorce()
        {
            // Starts at 1 to skip the first row. Only rows of type "2" or "3" lose their new unit,
            // kod and subcontract type, in both the grid and the DataRow.
            for (int i = 1; i != this.c1FlexUtvary.Rows.Count; i++)
            {
                if (this.c1FlexUtvary.Rows[i].IsNode)
                {
                    DataRow rData = (DataRow)c1FlexUtvary.Rows[i].UserData;
                    if (object.Equals(rData["typ"], "2") ||

                    object.Equals(rData["typ"], "3"))
                    {
                        this.c1FlexUtvary[i, "znacka_nova"] = null;
                        this.c1FlexUtvary[i, "subd_pkv_kod"] = null;


                        //mazeme i v datatabulce
                        rData["znacka_nova"] = DBNull.Value;
                        rData["kod_nova"] = DBNull.Value;
                        rData["subd_pkv_kod"] = DBNull.Value;


                    }
                }

            }

            // Rebuilds the subcontract choices from the current KV grid and radio state.
            this.c1FlexUtvary.Cols["subd_pkv_kod"].DataMap = SeznamSubdProUtvary();//Zmeni se seznamu
        }

        /// <summary>
        /// Kontrola, zda jsou v Subdodavkách vyplněny všechny záznamy, pokud je v rozpisu Ci povinný subdodavkovy typ
        /// </summary>
        /// <returns></returns>
        private string KontrolaVyplnenychSubdodavek()
        {

            // Runs only when the KV table holds a row with znacka exactly 'Ci'. Every "2"/"3" node
            // must then have znacka_nova, kod_nova and subd_pkv_kod set, and the first gap stops
            // the scan.
            bool finish = true;

            if (c1FlexKVTypy.DataSource == null)
            {
                return string.Empty;
            }

            DataView view1 = new DataView((c1FlexKVTypy.DataSource as DataView).Table);
            view1.RowFilter = "znacka = 'Ci'";

            if (view1.Count > 0)
            {//Jestliže v KV typech existuje znacka Ci
                for (int i = 1; i != this.c1FlexUtvary.Rows.Count; i++)
                {
                    if (this.c1FlexUtvary.Rows[i].IsNode)
                    {
                        DataRow rData = (DataRow)c1FlexUtvary.Rows[i].UserData;
                        if (object.Equals(rData["typ"], "2") ||

                        object.Equals(rData["typ"], "3"))
                        {
                            if (rData["znacka_nova"] == DBNull.Value || rData["kod_nova"] == DBNull.Value || rData["subd_pkv_kod"] == DBNull.Value)
                            {
                                finish = false;
                                break;
                            }
                        }
                    }
                }

            }


            string message = string.Empty;
            if (!finish)
            {
                message = StringResource.GetString("strImport7NejsouPrirazenyUtvarySubd");
            }


            return message;

        }

        private bool KontrolaInternihoUtvaru()
        {
            // Returns true without checking anything.
            return true;
        }

        private void VyberVlastnihoVykonu(RowColEventArgs e)
        {
            // The unit picker is opened with -1. On OK, the chosen mark and kod go into the
            // DataRow, and only the mark goes into the visible cell.
            frmCisUtvary frm = new frmCisUtvary();
            frm.ShowDialog(-1);
            if (frm.DialogResult == DialogResult.OK)
            {
                DataRow row = c1FlexUtvary.Rows[e.Row].UserData as DataRow;
                row["znacka_nova"] = frm.pgsCisUtvary1.Veta["znacka"];
                row["kod_nova"] = frm.pgsCisUtvary1.KodVety;
                c1FlexUtvary[e.Row, "znacka_nova"] = frm.pgsCisUtvary1.Veta["znacka"];
            }
        }

        private void VyberInternihoSubdodavatele(RowColEventArgs e, int k_typ_pkv, int k_provadi)
        {
            // The picker is limited by the subcontract type from subd_pkv_kod and the "provádí"
            // unit KodVLDod. Results are written back as in VyberVlastnihoVykonu.
            frmCisUtvary frm = new frmCisUtvary();

            frm.ShowDialog(k_typ_pkv, k_provadi);

            if (frm.DialogResult == DialogResult.OK)
            {
                DataRow row = c1FlexUtvary.Rows[e.Row].UserData as DataRow;
                row["znacka_nova"] = frm.pgsCisUtvary1.Veta["znacka"];
                row["kod_nova"] = frm.pgsCisUtvary1.KodVety;
                c1FlexUtvary[e.Row, "znacka_nova"] = frm.pgsCisUtvary1.Veta["znacka"];
            }
        }

        private void c1FlexUtvary_CellButtonClick(object sender, RowColEventArgs e)
        {
            // Only the ellipsis column, znacka_nova, reacts. Type "1" rows get the plain unit
            // picker; other types besides "2"/"3" get nothing.
            if (this.c1FlexUtvary.Cols[e.Col].ComboList == "...")
            {
                DataRow row = c1FlexUtvary.Rows[e.Row].UserData as DataRow;
                if (object.Equals(row["typ"], "1"))
                {
                    this.VyberVlastnihoVykonu(e);
                }
                else if (object.Equals(row["typ"], "2") ||
                    object.Equals(row["typ"], "3"))
                {
                    //Typ pomocného a montážního výkonu musí být nastaven předem.
                    //Ten se nastavuje na slopci subd_pkv

                    object o1 = this.c1FlexUtvary[e.Row, "subd_pkv_kod"];
                    // Rows of type "2"/"3" need a subcontract type chosen in column 3 first. A
                    // null, DBNull or "" value stops with a message, as does an unset KodVLDod.
                    if (o1 == null || o1 == DBNull.Value || object.Equals(o1, ""))
                    {
                        MessageBox.Show(StringResource.GetString("STR_VyberteSubd"));
                        return;
                    }
                    else
                    {
                        if (this.KodVLDod == -1)
                        {
                            MessageBox.Show(StringResource.GetString("STR_UrceteProvadi"));
                            return;
                        }

                        // The cell holds a DataMap key, which is an int, so the cast matches the
                        // keys that SeznamSubdProUtvary produces.
                        this.VyberInternihoSubdodavatele(e, (int)o1, this.KodVLDod);
                    }

                }

            }
        }

        private void c1FlexPartneri_CellButtonClick(object sender, RowColEventArgs e)
        {
            // Reacts only to the ellipsis column, znacka_nova.
            if (this.c1FlexPartneri.Cols[e.Col].ComboList == "...")
            {

                DataRow R;
                // An ArgumentOutOfRangeException while reading the row ends the handler without
                // opening the picker.
                try
                {
                    R = c1FlexPartneri.Rows[e.Row].UserData as DataRow;
                }
                catch (ArgumentOutOfRangeException)
                {
                    return;
                }

                using (frmCisPartneri Frm = new frmCisPartneri())
                {
                    // The picker opens on the current kod_nova, so it shows the partner already
                    // assigned.
                    if (c1FlexPartneri[e.Row, "kod_nova"] != null && c1FlexPartneri[e.Row, "kod_nova"] != DBNull.Value)
                    {
                        Frm.pgsCisPartneri1.KodVety = (int)c1FlexPartneri[e.Row, "kod_nova"];//Podle poslednho kodu, budu aku znackou i nazvem, Nechci aby sme si menili prefix
                    }

                    Frm.ShowDialog();

                    if (Frm.DialogResult == DialogResult.OK)
                    {
                        // A KodVety of -1 after OK means no partner was chosen. In that case
                        // vytvorit is set to true only if the row already had kod_nova -1.
                        // Choosing partner 57, for example, sets kod_nova 57 and vytvorit false.
                        if (Frm.pgsCisPartneri1.KodVety != -1)
                        {

                            c1FlexPartneri[e.Row, "kod_nova"] = Frm.pgsCisPartneri1.KodVety;
                            c1FlexPartneri[e.Row, "znacka_nova"] = Frm.pgsCisPartneri1.Veta["znacka"];
                            c1FlexPartneri[e.Row, "nazev_nova"] = Frm.pgsCisPartneri1.Veta["nazev"];

                            c1FlexPartneri[e.Row, "vytvorit"] = false;

                        }
                        else
                        {
                            //Partner Vytvořit


                            if (object.Equals(c1FlexPartneri[e.Row, "kod_nova"], -1))
                            {
                                c1FlexPartneri[e.Row, "vytvorit"] = true;
                            }
                            else
                            {
                                c1FlexPartneri[e.Row, "vytvorit"] = false;
                            }
                        }
                    }
                }
            }
        }

        private void c1FlexPartneri_AfterEdit(object sender, RowColEventArgs e)
        {
            // Only edits of vytvorit are handled. Together the branches keep vytvorit true only
            // for partners that had no codebook match at fill time.
            if (c1FlexPartneri.Cols[e.Col].Name == "vytvorit")
            {
                if (object.Equals(c1FlexPartneri[e.Row, "vytvorit"], true))
                {
                    // Ticking "create" on an unmatched partner resets it to -1 with empty new
                    // values. Ticking it on a matched partner is undone.
                    if (object.Equals(c1FlexPartneri[e.Row, "existuje"], false))
                    {
                        c1FlexPartneri[e.Row, "kod_nova"] = -1;
                        c1FlexPartneri[e.Row, "znacka_nova"] = string.Empty;
                        c1FlexPartneri[e.Row, "nazev_nova"] = string.Empty;
                    }
                    else
                    {
                        //Existující partner se nevytváří
                        c1FlexPartneri[e.Row, "vytvorit"] = false;
                    }
                }
                else if (object.Equals(c1FlexPartneri[e.Row, "existuje"], true))
                {
                    // Unticking a matched partner looks up its kod again by trimmed number and
                    // name and restores the original pair. Unticking an unmatched one is reverted
                    // to true with kod -1.
                    string filtr = string.Format("RTRIM(LTRIM(znacka)) = '{0}' and RTRIM(LTRIM(nazev))  = '{1}'",
                        c1FlexPartneri[e.Row, "znacka"].ToString().Replace("'", "''"),
                        c1FlexPartneri[e.Row, "nazev"].ToString().Replace("'", "''"));
                    object kod = impHelper.VratHodnotu("kod", "c_partneri", filtr);
                    c1FlexPartneri[e.Row, "kod_nova"] = kod;
                    c1FlexPartneri[e.Row, "znacka_nova"] = c1FlexPartneri[e.Row, "znacka"];
                    c1FlexPartneri[e.Row, "nazev_nova"] = c1FlexPartneri[e.Row, "nazev"];
                }
                else
                {
                    //Neexistující partner se musí vytvořit
                    c1FlexPartneri[e.Row, "vytvorit"] = true;
                    c1FlexPartneri[e.Row, "kod_nova"] = -1;
                }
            }
        }

        private void c1FlexKVTypy_CellButtonClick(object sender, RowColEventArgs e)
        {
            // Only the znacka_nova column opens a picker, through VyvolaniTypuPKV.
            if (this.c1FlexKVTypy.Cols[e.Col].ComboList == "...")
            {
                string ss = c1FlexKVTypy.Cols[e.Col].Name;
                switch (ss)
                {

                    case "znacka_nova":
                        {
                            VyvolaniTypuPKV(e);


                            break;
                        }
                }
            }
        }

        private void c1FlexUtvary_AfterEdit(object sender, RowColEventArgs e)
        {
            // The unit grid is unbound, so this copies each edited cell into the same-named
            // DataRow column. null becomes DBNull, and any exception during the copy is ignored.
            DataRow row = c1FlexUtvary.Rows[e.Row].UserData as DataRow;
            DataRow rw = (DataRow)row;
            try
            {
                if (this.c1FlexUtvary[e.Row, e.Col] == null)
                {
                    rw[c1FlexUtvary.Cols[e.Col].Name] = DBNull.Value;
                }
                else
                {
                    rw[c1FlexUtvary.Cols[e.Col].Name] = this.c1FlexUtvary[e.Row, e.Col];
                }

            }
            catch (Exception)
            {
            }
        }

        private void c1FlexUtvary_BeforeEdit(object sender, RowColEventArgs e)
        {
            // Indices follow the column order from KonfGriduUtvary. Mark and name are read-only,
            // and znacka_nova can be edited only on leaves.
            int h = e.Col;
            switch (h)
            {
                case 0:
                    e.Cancel = true;
                    break;
                case 1:
                    e.Cancel = true;
                    break;
                case 2:
                    if (this.c1FlexUtvary.Rows[e.Row].Node.Children > 0)
                    {
                        e.Cancel = true;
                        return;
                    }
                    break;
                case 3:
                    // subd_pkv_kod can be edited only on leaves of type "2" or "3". A type "1"
                    // leaf, for example, is refused.
                    DataRow r = c1FlexUtvary.Rows[e.Row].UserData as DataRow;
                    if (c1FlexUtvary.Rows[e.Row].Node.Children != 0 ||
                    !(object.Equals(r["typ"], "2")
                    ||
                    object.Equals(r["typ"], "3")
                    ))
                    {
                        e.Cancel = true;
                    }
                    break;
            }

        }


        private void rbVzZImportu_CheckedChanged(object sender, EventArgs e)
        {


            // Import mode puts the formula view in front and enables btnEdit. Chosen mode puts
            // panel1, with the KV grid and lookup, in front.
            if (rbVzZImportu.Checked)
            {
                panel1.SendToBack();
                ucFlexSeVzorcem2.BringToFront();
                btnEdit.Enabled = true;
            }
            else
            {
                ucFlexSeVzorcem2.SendToBack();
                panel1.BringToFront();
                btnEdit.Enabled = false;
            }

            // Subcontract choices depend on the mode, so the choices already made are cleared and
            // their DataMap rebuilt.
            MazUdajeVSubdodavkachPoZmeneVzorce();

        }

        private void chkChybDvojice_CheckedChanged(object sender, EventArgs e)
        {
            string s;
            DataView view1;
            // The same filter is applied to the MJ, partner and KV views. The unbound unit grid is
            // not filtered.
            if (chkChybDvojice.Checked)
            {
                view1 = c1FlexKVTypy.DataSource as DataView;
                (c1FlexMJ.DataSource as DataView).RowFilter = s = (c1FlexPartneri.DataSource as DataView).RowFilter = "vytvorit = true";
                view1.RowFilter = s;
            }
            else
            {
                view1 = c1FlexKVTypy.DataSource as DataView;
                (c1FlexMJ.DataSource as DataView).RowFilter = s = (c1FlexPartneri.DataSource as DataView).RowFilter = string.Empty;
                view1.RowFilter = s;
            }
        }

        private void ucZameny_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A middle click shows the result of VratDataSetZamen. That call also commits pending
            // edits in dsZamen, and in import mode it rewrites KVTypy in the copy shown.
            if (e.Button == System.Windows.Forms.MouseButtons.Middle)
            {
                frmShowDS frmDs = new frmShowDS();
                frmDs.Show(this.VratDataSetZamen(ki.k_kv));
            }
        }

        /// <summary>
        /// Nastavuje hodnoty, pokud se edituje ciselnik varianty
        /// </summary>
        public void PoEditaciCCiselnikuVzorcu(int k_kv)
        {
            // Forces the chosen-matrix mode, disables the import option and btnEdit, and sets the
            // matrix code. The KV grid is refilled through the lookup's OnKodXChanged handler.
            this.rbVzZvoleny.Checked = true;
            this.rbVzZImportu.Enabled = false;
            btnEdit.Enabled = false;
            ucAutoLookUp_MatriceKV.likeTextBox.KodX = (int)k_kv;

        }

        private void ucAutoLookUp_MatriceKV_OnKodXChanged(object zdroj)
        {
            // Refills the KV grid for the new matrix, which also clears the subcontract cells in
            // the unit tree.
            this.KVTypy_Fill(true);

        }

        /// <summary>
        /// Zda existuje tabulka
        /// </summary>
        /// <param name="DataSourceDirectory"></param>
        /// <param name="t_name"></param>
        /// <returns></returns>
        public bool KontrolaOdbcSrvTable(string DataSourceDirectory, string t_name)
        {
            // Connects to ki.DataSourceDirectory through VFPOLEDB. Opening the connection happens
            // outside the try block, so only the count query's failure turns into false.
            OleDbConnection myConnection = new OleDbConnection(string.Format("Provider=VFPOLEDB.1; Data Source={0};", ki.DataSourceDirectory));

            myConnection.Open();
            OleDbDataAdapter myCommand = new OleDbDataAdapter();


            bool test = false;
            DataSet ds = new DataSet();
            string q = string.Format("Select count(*) from '{0}'", t_name);
            myCommand.SelectCommand = new OleDbCommand(q, myConnection);
            try
            {
                myCommand.Fill(ds);
                test = true;
            }
            catch
            {
                test = false;
            }
            finally
            {
                myConnection.Close();
            }

            return test;
        }

        public System.Data.DataTable SelectOdbcSrvRows(string DataSourceDirectory, string query)
        {
            // Convenience overload with no positional parameters.
            return SelectOdbcSrvRows(DataSourceDirectory, query, new object[0]);
        }

        private System.Data.DataTable SelectOdbcSrvRows(string DataSourceDirectory, string query, params object[] parametry)
        {
            OleDbConnection myConnection = new OleDbConnection(string.Format("Provider=VFPOLEDB.1; Data Source={0};", ki.DataSourceDirectory));

            myConnection.Open();
            OleDbDataAdapter myCommand = new OleDbDataAdapter();

            DataSet ds = new DataSet();

            OleDbCommand selectCmd = new OleDbCommand(query, myConnection);
            // OLE DB binds "?" placeholders by position, so the parameters must be passed in the
            // order they appear in the query.
            foreach (object p in parametry)
            {
                selectCmd.Parameters.AddWithValue("?", p);
            }
            myCommand.SelectCommand = selectCmd;

            // A failing query is traced and leaves ds without tables, so the method returns null.
            // Each caller checks for that.
            try
            {
                myCommand.Fill(ds);
            }
            catch (Exception h)
            {
                System.Diagnostics.Trace.WriteLine(h.Message + "\r\n" + h.StackTrace);
            }

            finally
            {
                myConnection.Close();
            }




            if (ds.Tables.Count > 0) // Ne vzdy vrací
            {
                DataTable t1 = ds.Tables[0];
                // The table is detached from its temporary DataSet, because a DataTable can belong
                // to only one DataSet and callers add it to dsZamen.
                ds.Tables.Remove(t1);
                return t1;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Designer layout. The tabs are added in the order MJ, KV types, partners, units;
        /// rbVzZImportu starts checked; and the grid, checkbox and mouse event handlers are wired
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucZameny));
            this.tabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.c1FlexMJ = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.c1FlexKVTypy = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.ucAutoLookUp_MatriceKV = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.asPanelKV = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.btnEdit = new System.Windows.Forms.Button();
            this.rbVzZImportu = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbVzZvoleny = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.ucFlexSeVzorcem2 = new ucFlexSeVzorcem();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.c1FlexPartneri = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.c1FlexUtvary = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.ucFlexSeVzorcem1 = new ucFlexSeVzorcem();
            this.chkChybDvojice = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexMJ)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexKVTypy)).BeginInit();
            this.asPanelKV.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexPartneri)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexUtvary)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.errorProvider.SetError(this.tabControl1, resources.GetString("tabControl1.Error"));
            this.helpProvider.SetHelpKeyword(this.tabControl1, resources.GetString("tabControl1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabControl1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabControl1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabControl1, resources.GetString("tabControl1.HelpString"));
            this.tabControl1.HotTrack = true;
            this.errorProvider.SetIconAlignment(this.tabControl1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControl1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabControl1, ((int)(resources.GetObject("tabControl1.IconPadding"))));
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.toolTip.SetToolTip(this.tabControl1, resources.GetString("tabControl1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            // 
            // tabPage4
            // 
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage4.Controls.Add(this.c1FlexMJ);
            this.errorProvider.SetError(this.tabPage4, resources.GetString("tabPage4.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPage4, resources.GetString("tabPage4.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPage4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPage4.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPage4, resources.GetString("tabPage4.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPage4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPage4.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPage4, ((int)(resources.GetObject("tabPage4.IconPadding"))));
            this.tabPage4.Name = "tabPage4";
            this.toolTip.SetToolTip(this.tabPage4, resources.GetString("tabPage4.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPage4, resources.GetString("tabPage4.ToolTipTitle"));
            // 
            // c1FlexMJ
            // 
            resources.ApplyResources(this.c1FlexMJ, "c1FlexMJ");
            this.c1FlexMJ.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetError(this.c1FlexMJ, resources.GetString("c1FlexMJ.Error"));
            this.helpProvider.SetHelpKeyword(this.c1FlexMJ, resources.GetString("c1FlexMJ.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1FlexMJ, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1FlexMJ.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1FlexMJ, resources.GetString("c1FlexMJ.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1FlexMJ, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1FlexMJ.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1FlexMJ, ((int)(resources.GetObject("c1FlexMJ.IconPadding"))));
            this.c1FlexMJ.Name = "c1FlexMJ";
            this.c1FlexMJ.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.c1FlexMJ.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexMJ.Styles"));
            this.toolTip.SetToolTip(this.c1FlexMJ, resources.GetString("c1FlexMJ.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1FlexMJ, resources.GetString("c1FlexMJ.ToolTipTitle"));
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.panel1);
            this.tabPage3.Controls.Add(this.label3);
            this.tabPage3.Controls.Add(this.asPanelKV);
            this.tabPage3.Controls.Add(this.ucFlexSeVzorcem2);
            this.errorProvider.SetError(this.tabPage3, resources.GetString("tabPage3.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPage3, resources.GetString("tabPage3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPage3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPage3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPage3, resources.GetString("tabPage3.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPage3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPage3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPage3, ((int)(resources.GetObject("tabPage3.IconPadding"))));
            this.tabPage3.Name = "tabPage3";
            this.toolTip.SetToolTip(this.tabPage3, resources.GetString("tabPage3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPage3, resources.GetString("tabPage3.ToolTipTitle"));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.c1FlexKVTypy);
            this.panel1.Controls.Add(this.ucAutoLookUp_MatriceKV);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
            this.helpProvider.SetHelpKeyword(this.panel1, resources.GetString("panel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.panel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.panel1, resources.GetString("panel1.HelpString"));
            this.errorProvider.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
            this.panel1.Name = "panel1";
            this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // c1FlexKVTypy
            // 
            resources.ApplyResources(this.c1FlexKVTypy, "c1FlexKVTypy");
            this.c1FlexKVTypy.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetError(this.c1FlexKVTypy, resources.GetString("c1FlexKVTypy.Error"));
            this.helpProvider.SetHelpKeyword(this.c1FlexKVTypy, resources.GetString("c1FlexKVTypy.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1FlexKVTypy, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1FlexKVTypy.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1FlexKVTypy, resources.GetString("c1FlexKVTypy.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1FlexKVTypy, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1FlexKVTypy.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1FlexKVTypy, ((int)(resources.GetObject("c1FlexKVTypy.IconPadding"))));
            this.c1FlexKVTypy.Name = "c1FlexKVTypy";
            this.c1FlexKVTypy.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.c1FlexKVTypy.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexKVTypy.Styles"));
            this.toolTip.SetToolTip(this.c1FlexKVTypy, resources.GetString("c1FlexKVTypy.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1FlexKVTypy, resources.GetString("c1FlexKVTypy.ToolTipTitle"));
            this.c1FlexKVTypy.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexKVTypy_CellButtonClick);
            // 
            // ucAutoLookUp_MatriceKV
            // 
            resources.ApplyResources(this.ucAutoLookUp_MatriceKV, "ucAutoLookUp_MatriceKV");
            this.ucAutoLookUp_MatriceKV.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.errorProvider.SetError(this.ucAutoLookUp_MatriceKV, resources.GetString("ucAutoLookUp_MatriceKV.Error"));
            this.ucAutoLookUp_MatriceKV.ExpressionFilter = "";
            this.ucAutoLookUp_MatriceKV.FirstBoxWidth = 120;
            this.helpProvider.SetHelpKeyword(this.ucAutoLookUp_MatriceKV, resources.GetString("ucAutoLookUp_MatriceKV.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucAutoLookUp_MatriceKV, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucAutoLookUp_MatriceKV.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucAutoLookUp_MatriceKV, resources.GetString("ucAutoLookUp_MatriceKV.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucAutoLookUp_MatriceKV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucAutoLookUp_MatriceKV.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucAutoLookUp_MatriceKV, ((int)(resources.GetObject("ucAutoLookUp_MatriceKV.IconPadding"))));
            this.ucAutoLookUp_MatriceKV.Name = "ucAutoLookUp_MatriceKV";
            this.ucAutoLookUp_MatriceKV.ReadOnly = false;
            this.ucAutoLookUp_MatriceKV.SecondTextBoxVisible = true;
            this.ucAutoLookUp_MatriceKV.SecondTextExpression = "nazev";
            this.toolTip.SetToolTip(this.ucAutoLookUp_MatriceKV, resources.GetString("ucAutoLookUp_MatriceKV.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUp_MatriceKV, resources.GetString("ucAutoLookUp_MatriceKV.ToolTipTitle"));
            this.ucAutoLookUp_MatriceKV.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.c_kv;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.helpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.errorProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this.helpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
            this.errorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.errorProvider.SetError(this.label3, resources.GetString("label3.Error"));
            this.helpProvider.SetHelpKeyword(this.label3, resources.GetString("label3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label3, resources.GetString("label3.HelpString"));
            this.errorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            this.label3.Name = "label3";
            this.toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // asPanelKV
            // 
            resources.ApplyResources(this.asPanelKV, "asPanelKV");
            this.asPanelKV.BackColor = System.Drawing.Color.White;
            this.asPanelKV.Controls.Add(this.btnEdit);
            this.asPanelKV.Controls.Add(this.rbVzZImportu);
            this.asPanelKV.Controls.Add(this.rbVzZvoleny);
            this.errorProvider.SetError(this.asPanelKV, resources.GetString("asPanelKV.Error"));
            this.asPanelKV.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.asPanelKV, resources.GetString("asPanelKV.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.asPanelKV, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelKV.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.asPanelKV, resources.GetString("asPanelKV.HelpString"));
            this.asPanelKV.HomeLocation = new System.Drawing.Point(16, 16);
            this.asPanelKV.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.errorProvider.SetIconAlignment(this.asPanelKV, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelKV.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.asPanelKV, ((int)(resources.GetObject("asPanelKV.IconPadding"))));
            this.asPanelKV.Name = "asPanelKV";
            this.toolTip.SetToolTip(this.asPanelKV, resources.GetString("asPanelKV.ToolTip"));
            this.toolTip.SetToolTipTitle(this.asPanelKV, resources.GetString("asPanelKV.ToolTipTitle"));
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.errorProvider.SetError(this.btnEdit, resources.GetString("btnEdit.Error"));
            this.helpProvider.SetHelpKeyword(this.btnEdit, resources.GetString("btnEdit.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btnEdit, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnEdit.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btnEdit, resources.GetString("btnEdit.HelpString"));
            this.errorProvider.SetIconAlignment(this.btnEdit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnEdit.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnEdit, ((int)(resources.GetObject("btnEdit.IconPadding"))));
            this.btnEdit.Name = "btnEdit";
            this.toolTip.SetToolTip(this.btnEdit, resources.GetString("btnEdit.ToolTip"));
            this.toolTip.SetToolTipTitle(this.btnEdit, resources.GetString("btnEdit.ToolTipTitle"));
            // 
            // rbVzZImportu
            // 
            resources.ApplyResources(this.rbVzZImportu, "rbVzZImportu");
            this.rbVzZImportu.Checked = true;
            this.errorProvider.SetError(this.rbVzZImportu, resources.GetString("rbVzZImportu.Error"));
            this.helpProvider.SetHelpKeyword(this.rbVzZImportu, resources.GetString("rbVzZImportu.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rbVzZImportu, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rbVzZImportu.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rbVzZImportu, resources.GetString("rbVzZImportu.HelpString"));
            this.errorProvider.SetIconAlignment(this.rbVzZImportu, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbVzZImportu.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbVzZImportu, ((int)(resources.GetObject("rbVzZImportu.IconPadding"))));
            this.rbVzZImportu.Name = "rbVzZImportu";
            this.rbVzZImportu.TabStop = true;
            this.toolTip.SetToolTip(this.rbVzZImportu, resources.GetString("rbVzZImportu.ToolTip"));
            this.toolTip.SetToolTipTitle(this.rbVzZImportu, resources.GetString("rbVzZImportu.ToolTipTitle"));
            // 
            // rbVzZvoleny
            // 
            resources.ApplyResources(this.rbVzZvoleny, "rbVzZvoleny");
            this.errorProvider.SetError(this.rbVzZvoleny, resources.GetString("rbVzZvoleny.Error"));
            this.helpProvider.SetHelpKeyword(this.rbVzZvoleny, resources.GetString("rbVzZvoleny.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rbVzZvoleny, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rbVzZvoleny.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rbVzZvoleny, resources.GetString("rbVzZvoleny.HelpString"));
            this.errorProvider.SetIconAlignment(this.rbVzZvoleny, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbVzZvoleny.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.rbVzZvoleny, ((int)(resources.GetObject("rbVzZvoleny.IconPadding"))));
            this.rbVzZvoleny.Name = "rbVzZvoleny";
            this.toolTip.SetToolTip(this.rbVzZvoleny, resources.GetString("rbVzZvoleny.ToolTip"));
            this.toolTip.SetToolTipTitle(this.rbVzZvoleny, resources.GetString("rbVzZvoleny.ToolTipTitle"));
            // 
            // ucFlexSeVzorcem2
            // 
            resources.ApplyResources(this.ucFlexSeVzorcem2, "ucFlexSeVzorcem2");
            this.errorProvider.SetError(this.ucFlexSeVzorcem2, resources.GetString("ucFlexSeVzorcem2.Error"));
            this.helpProvider.SetHelpKeyword(this.ucFlexSeVzorcem2, resources.GetString("ucFlexSeVzorcem2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucFlexSeVzorcem2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucFlexSeVzorcem2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucFlexSeVzorcem2, resources.GetString("ucFlexSeVzorcem2.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucFlexSeVzorcem2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucFlexSeVzorcem2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucFlexSeVzorcem2, ((int)(resources.GetObject("ucFlexSeVzorcem2.IconPadding"))));
            this.ucFlexSeVzorcem2.ImgIndexes = null;
            this.ucFlexSeVzorcem2.Name = "ucFlexSeVzorcem2";
            this.toolTip.SetToolTip(this.ucFlexSeVzorcem2, resources.GetString("ucFlexSeVzorcem2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ucFlexSeVzorcem2, resources.GetString("ucFlexSeVzorcem2.ToolTipTitle"));
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.c1FlexPartneri);
            this.tabPage2.Controls.Add(this.c1FlexGrid1);
            this.errorProvider.SetError(this.tabPage2, resources.GetString("tabPage2.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPage2, resources.GetString("tabPage2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPage2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPage2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPage2, resources.GetString("tabPage2.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPage2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPage2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPage2, ((int)(resources.GetObject("tabPage2.IconPadding"))));
            this.tabPage2.Name = "tabPage2";
            this.toolTip.SetToolTip(this.tabPage2, resources.GetString("tabPage2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPage2, resources.GetString("tabPage2.ToolTipTitle"));
            // 
            // c1FlexPartneri
            // 
            resources.ApplyResources(this.c1FlexPartneri, "c1FlexPartneri");
            this.c1FlexPartneri.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetError(this.c1FlexPartneri, resources.GetString("c1FlexPartneri.Error"));
            this.helpProvider.SetHelpKeyword(this.c1FlexPartneri, resources.GetString("c1FlexPartneri.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1FlexPartneri, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1FlexPartneri.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1FlexPartneri, resources.GetString("c1FlexPartneri.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1FlexPartneri, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1FlexPartneri.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1FlexPartneri, ((int)(resources.GetObject("c1FlexPartneri.IconPadding"))));
            this.c1FlexPartneri.Name = "c1FlexPartneri";
            this.c1FlexPartneri.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.c1FlexPartneri.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexPartneri.Styles"));
            this.toolTip.SetToolTip(this.c1FlexPartneri, resources.GetString("c1FlexPartneri.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1FlexPartneri, resources.GetString("c1FlexPartneri.ToolTipTitle"));
            this.c1FlexPartneri.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexPartneri_AfterEdit);
            this.c1FlexPartneri.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexPartneri_CellButtonClick);
            // 
            // c1FlexGrid1
            // 
            resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
            this.c1FlexGrid1.AutoResize = false;
            this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
            this.c1FlexGrid1.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.errorProvider.SetError(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.Error"));
            this.helpProvider.SetHelpKeyword(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1FlexGrid1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1FlexGrid1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1FlexGrid1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1FlexGrid1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1FlexGrid1, ((int)(resources.GetObject("c1FlexGrid1.IconPadding"))));
            this.c1FlexGrid1.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveDown;
            this.c1FlexGrid1.Name = "c1FlexGrid1";
            this.c1FlexGrid1.Rows.Count = 1;
            this.c1FlexGrid1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.c1FlexGrid1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.c1FlexGrid1.ShowCursor = true;
            this.c1FlexGrid1.ShowErrors = true;
            this.c1FlexGrid1.ShowSort = false;
            this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
            this.toolTip.SetToolTip(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTipTitle"));
            this.c1FlexGrid1.Tree.Column = 0;
            this.c1FlexGrid1.Tree.Indent = 14;
            this.c1FlexGrid1.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Lines | C1.Win.C1FlexGrid.TreeStyleFlags.Symbols | C1.Win.C1FlexGrid.TreeStyleFlags.Leaf;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.c1FlexUtvary);
            this.errorProvider.SetError(this.tabPage1, resources.GetString("tabPage1.Error"));
            this.helpProvider.SetHelpKeyword(this.tabPage1, resources.GetString("tabPage1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tabPage1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabPage1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tabPage1, resources.GetString("tabPage1.HelpString"));
            this.errorProvider.SetIconAlignment(this.tabPage1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPage1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.tabPage1, ((int)(resources.GetObject("tabPage1.IconPadding"))));
            this.tabPage1.Name = "tabPage1";
            this.toolTip.SetToolTip(this.tabPage1, resources.GetString("tabPage1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
            // 
            // c1FlexUtvary
            // 
            resources.ApplyResources(this.c1FlexUtvary, "c1FlexUtvary");
            this.c1FlexUtvary.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.c1FlexUtvary.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetError(this.c1FlexUtvary, resources.GetString("c1FlexUtvary.Error"));
            this.c1FlexUtvary.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Raised;
            this.helpProvider.SetHelpKeyword(this.c1FlexUtvary, resources.GetString("c1FlexUtvary.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.c1FlexUtvary, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1FlexUtvary.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.c1FlexUtvary, resources.GetString("c1FlexUtvary.HelpString"));
            this.errorProvider.SetIconAlignment(this.c1FlexUtvary, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1FlexUtvary.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.c1FlexUtvary, ((int)(resources.GetObject("c1FlexUtvary.IconPadding"))));
            this.c1FlexUtvary.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveDown;
            this.c1FlexUtvary.Name = "c1FlexUtvary";
            this.c1FlexUtvary.Rows.Count = 1;
            this.c1FlexUtvary.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.c1FlexUtvary.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.c1FlexUtvary.ShowErrors = true;
            this.c1FlexUtvary.ShowSort = false;
            this.c1FlexUtvary.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexUtvary.Styles"));
            this.toolTip.SetToolTip(this.c1FlexUtvary, resources.GetString("c1FlexUtvary.ToolTip"));
            this.toolTip.SetToolTipTitle(this.c1FlexUtvary, resources.GetString("c1FlexUtvary.ToolTipTitle"));
            this.c1FlexUtvary.Tree.Column = 0;
            this.c1FlexUtvary.Tree.Indent = 14;
            this.c1FlexUtvary.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Lines | C1.Win.C1FlexGrid.TreeStyleFlags.Symbols | C1.Win.C1FlexGrid.TreeStyleFlags.Leaf;
            this.c1FlexUtvary.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexUtvary_BeforeEdit);
            this.c1FlexUtvary.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexUtvary_AfterEdit);
            this.c1FlexUtvary.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexUtvary_CellButtonClick);
            // 
            // ucFlexSeVzorcem1
            // 
            resources.ApplyResources(this.ucFlexSeVzorcem1, "ucFlexSeVzorcem1");
            this.errorProvider.SetError(this.ucFlexSeVzorcem1, resources.GetString("ucFlexSeVzorcem1.Error"));
            this.helpProvider.SetHelpKeyword(this.ucFlexSeVzorcem1, resources.GetString("ucFlexSeVzorcem1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ucFlexSeVzorcem1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ucFlexSeVzorcem1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ucFlexSeVzorcem1, resources.GetString("ucFlexSeVzorcem1.HelpString"));
            this.errorProvider.SetIconAlignment(this.ucFlexSeVzorcem1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ucFlexSeVzorcem1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ucFlexSeVzorcem1, ((int)(resources.GetObject("ucFlexSeVzorcem1.IconPadding"))));
            this.ucFlexSeVzorcem1.ImgIndexes = null;
            this.ucFlexSeVzorcem1.Name = "ucFlexSeVzorcem1";
            this.toolTip.SetToolTip(this.ucFlexSeVzorcem1, resources.GetString("ucFlexSeVzorcem1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ucFlexSeVzorcem1, resources.GetString("ucFlexSeVzorcem1.ToolTipTitle"));
            // 
            // chkChybDvojice
            // 
            resources.ApplyResources(this.chkChybDvojice, "chkChybDvojice");
            this.errorProvider.SetError(this.chkChybDvojice, resources.GetString("chkChybDvojice.Error"));
            this.helpProvider.SetHelpKeyword(this.chkChybDvojice, resources.GetString("chkChybDvojice.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.chkChybDvojice, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chkChybDvojice.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.chkChybDvojice, resources.GetString("chkChybDvojice.HelpString"));
            this.errorProvider.SetIconAlignment(this.chkChybDvojice, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkChybDvojice.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkChybDvojice, ((int)(resources.GetObject("chkChybDvojice.IconPadding"))));
            this.chkChybDvojice.Name = "chkChybDvojice";
            this.toolTip.SetToolTip(this.chkChybDvojice, resources.GetString("chkChybDvojice.ToolTip"));
            this.toolTip.SetToolTipTitle(this.chkChybDvojice, resources.GetString("chkChybDvojice.ToolTipTitle"));
            this.chkChybDvojice.CheckedChanged += new System.EventHandler(this.chkChybDvojice_CheckedChanged);
            // 
            // ucZameny
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.chkChybDvojice);
            this.Controls.Add(this.tabControl1);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ucZameny";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ucZameny_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexMJ)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexKVTypy)).EndInit();
            this.asPanelKV.ResumeLayout(false);
            this.asPanelKV.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexPartneri)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1FlexUtvary)).EndInit();
            this.ResumeLayout(false);

        }

      }
}
