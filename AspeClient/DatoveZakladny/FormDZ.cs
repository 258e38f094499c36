/*
 * Partial form class that holds the state and access rules for a screen of data bases, their items
 * and a tree of nodes. Setting KodDZ to a new code asks the server for the current user's rights
 * on that data base and stores them in the read and change flags, which Editable then combines
 * with the local editovatelne flag. After a choice is made, the selection fields feed
 * vybranaPolozka, vybranyTypPolozky and selectedRow, and selectedRow loads the chosen item's first
 * property row on each read. The rest are state fields: UI controls, tree and grid flags, drag
 * positions, and streams and data sets for update and export work.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using System.Data;
using AspeClient.Tools;
using C1.Win.C1Command;
using C1.Win.C1TrueDBGrid;
using AspeSdilene.Enums;
using System.IO;

using ICSharpCode.SharpZipLib.Zip;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeSdilene;
using GemBox.Spreadsheet;
using SOLTATRO.FieldWorks.Common.Controls;
using AspeServer.Interface;
using static AspeClient.Tools.SdileneObjekty;


namespace AspeClient.DatoveZakladny
{
    /// <summary>
    /// Summary description for FormDZ.
    /// </summary>
    public partial class FormDZ : AspeBaseForm
    {
        /// <summary>
        /// Plain pass-through to its backing field. The KodDZ setter overwrites this flag whenever
        /// the code changes, so a value set by hand lasts only until the next different KodDZ.
        /// </summary>
        internal bool UserCanChangeDZ
        {
            get { return this.userCanChangeDZ; }
            set { this.userCanChangeDZ = value; }
        }
        /// <summary>
        /// Same pattern as UserCanChangeDZ: the KodDZ setter recomputes it on each change of code,
        /// independently of the change right.
        /// </summary>
        internal bool UserCanReadDZ
        {
            get { return this.userCanReadDZ; }
            set { this.userCanReadDZ = value; }
        }
        /// <summary>
        /// The getter just returns the stored code. The setter is the only place here that
        /// refreshes both rights flags, so they stay tied to the code last set.
        /// </summary>
        internal int KodDZ
        {
            get { return this.kodDZ; }
            set
            {
                // Setting the same code again is a no-op: there is no server call and the rights
                // flags keep their values. Example: with kodDZ 5, setting 5 does nothing, while
                // setting 7 stores 7 and fetches the rights for 7.
                if (value != this.kodDZ)
                {
                    this.kodDZ = value;
                    AspeServer.Interface.PRAVA_VARIANTY[] prava;

                    // Rights are asked for the node type DatovaZakladna, the new code and the code
                    // of the logged-in user. Array.IndexOf below throws on a null array, so this
                    // call must return an array, possibly empty.
                    prava = ModulASPESpravce.VratPravaPracovnika(this.kodDZ, TYP_UZLU.DatovaZakladna, this.KodAktualnihoUziv);

                    // IndexOf gives -1 when Cteni is absent, so the flag is true when Cteni
                    // appears anywhere in the array, whatever its position or how often it
                    // repeats. An empty array clears both flags.
                    this.UserCanReadDZ = Array.IndexOf<AspeServer.Interface.PRAVA_VARIANTY>(prava, AspeServer.Interface.PRAVA_VARIANTY.Cteni) > -1;
                    // Tested on its own, so an array holding Zmena without Cteni gives the change
                    // right without the read right.
                    this.UserCanChangeDZ = Array.IndexOf<AspeServer.Interface.PRAVA_VARIANTY>(prava, AspeServer.Interface.PRAVA_VARIANTY.Zmena) > -1;
                }
            }
        }
        /// <summary>
        /// Read from ModulASPESpravce on every access, never cached, so it follows any change of
        /// the logged-in user.
        /// </summary>
        internal int KodAktualnihoUziv { get { return ModulASPESpravce.KodAktualnihoUzivatele; } }
        /// <summary>
        /// Both conditions must hold. Example: a user with the change right looking at a record
        /// whose editovatelne is false gets false, and so does a user without the change right even
        /// when editovatelne is true.
        /// </summary>
        internal bool Editable { get { return this.UserCanChangeDZ && this.editovatelne; } }

        /// <summary>
        /// Read-only from outside the form; only code in this class can set _vybranaDZ.
        /// </summary>
        public int vybranaDZ
        {
            get { return _vybranaDZ; }

        }
        /// <summary>
        /// Starts as TYP_UZLU.Neurceno until the form sets a type, and in that state selectedRow
        /// returns null.
        /// </summary>
        public TYP_UZLU vybranyTypPolozky
        {
            get { return _vybranyTypPolozky; }
        }

        /// <summary>
        /// Callers get a real item code only after a confirmed choice. Example: with
        /// _vybranaPolozka 42 and _returnOK false the result is -1, and once _returnOK is true it
        /// is 42.
        /// </summary>
        public int vybranaPolozka
        {
            get
            {
                if (_returnOK)
                {
                    return _vybranaPolozka;
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Nothing is cached: each read looks the item up again and calls VratVlastnosti, so
        /// repeated reads cost a round trip each and can reflect changed data.
        /// </summary>
        public DataRow selectedRow
        {
            get
            {

                IDatoveZakladny dz;

                // Only the five item types below have a lookup; every other type, including the
                // starting Neurceno, leaves dz null and the property returns null.
                switch (_vybranyTypPolozky)
                {
                    case TYP_UZLU.DZHmota:
                    case TYP_UZLU.DZProfese:
                    case TYP_UZLU.DZStroj:
                    case TYP_UZLU.DZAgregace:
                    case TYP_UZLU.DZOstatni:
                        // Uses the raw _vybranaPolozka field, not the vybranaPolozka property, so
                        // this lookup does not depend on _returnOK.
                        dz = SharedObjectsDZ.ModulDatoveZakladny.VratDatovouZakladnu(_vybranyTypPolozky, _vybranaPolozka);
                        break;
                    default:
                        dz = null;
                        break;
                }

                if (dz != null)
                {
                    DataSet ds = dz.VratVlastnosti();
                    // The checks short-circuit left to right, so a null data set, a set with no
                    // table, or an empty first table all give null without throwing. Only the
                    // first row of the first table is returned; any further rows or tables are
                    // ignored.
                    if ((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
                    {
                        return ds.Tables[0].Rows[0];
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
        }


        bool _volano_z_toolbaru;
        int _vybranyTypPKV;
        int _cenovaUroven;
        /// <summary>
        /// Non-generic Hashtable: keys and values come back as object and must be cast. It has no
        /// initializer, so it is null until something assigns it, and being public it can be
        /// replaced from outside the form.
        /// </summary>
        public System.Collections.Hashtable _hashDodavatele; //jmena dodavatelu

        /// <summary>
        /// Same non-generic, public, initially null form as _hashDodavatele.
        /// </summary>
        public System.Collections.Hashtable _hashDZ; //nazvy dz
        public int _typSazby; //jestli se nad polozkou strojni hodiny, nebo golly

        /// <summary>
        /// Defaults to false, so vybranaPolozka reports -1 until the form sets this to true.
        /// </summary>
        bool _returnOK;

        public DataSet _Jazyky;
        /// <summary>
        /// Both start unset: the tree flag false and the initialization type 0.
        /// </summary>
        bool _treeInit = false;
        int _typInicializace = 0;
        int _vybranaDZ; //kod dz, ktera se ma otevrit na zacatku
        /// <summary>
        /// The default Neurceno falls into the default branch of selectedRow, which gives null.
        /// </summary>
        TYP_UZLU _vybranyTypPolozky = TYP_UZLU.Neurceno;
        /// <summary>
        /// Defaults to 0; outside callers see it only through vybranaPolozka, which hides it until
        /// _returnOK is true.
        /// </summary>
        int _vybranaPolozka;
        /// <summary>
        /// Typed as object, so any key type the grid uses fits, but comparisons against it must use
        /// Equals and not reference equality when the key is a boxed value.
        /// </summary>
        object _xGridStaryKlic; //nutnej merog, abych si pamatova klic, pod kterym je ulozenej radek v tebulce, kvuli reloadum grydu
        bool _dblClick; //aby se v rámci dblClicku option txt nevolalo dvakrat
        bool _openFromCiselnikDZ;
        string defaultCaption;

        /// <summary>
        /// None of the control and command fields below has an initializer, so each is null until
        /// it is assigned.
        /// </summary>
        private System.Windows.Forms.TreeView treeView1;
        /// <summary>
        /// Starts false.
        /// </summary>
        private bool stromHotov = false;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabPage previousTabPage;
        fAgregaceKalk agrKalk;
        private System.Windows.Forms.Panel panel2;
        private C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
        private C1.Win.C1Command.C1ContextMenu c1mAgregace;
        /// <summary>
        /// These three tab pages are public and reachable from outside the form, unlike tabPage3
        /// and tabPage5, which are private.
        /// </summary>
        public System.Windows.Forms.TabPage tabPage1;
        public System.Windows.Forms.TabPage tabPage2;
        public System.Windows.Forms.TabPage tabPage4;
        private C1.Win.C1Command.C1CommandMenu c1MenuNovy;
        private C1.Win.C1Command.C1Command c1NovaPolozka;
        private C1.Win.C1Command.C1Command c1NovaAgregace;
        private C1.Win.C1Command.C1Command c1NovaDatovaZakladna;
        private C1.Win.C1Command.C1CommandLink c1CommandLink2;
        private C1.Win.C1Command.C1CommandLink c1CommandLink3;
        private C1.Win.C1Command.C1CommandLink c1CommandLink4;
        private C1.Win.C1Command.C1CommandLink cclAkce;
        private C1.Win.C1Command.C1CommandLink cclZalozit;
        private C1.Win.C1Command.C1CommandLink cclNavrat;
        private C1.Win.C1Command.C1CommandMenu c1MenuAkce;
        private C1.Win.C1Command.C1Command c1Odstranit;
        private C1.Win.C1Command.C1Command c1Navrat;
        private C1.Win.C1Command.C1Command c1Upravit;
        private C1.Win.C1Command.C1CommandLink c1CommandLink5;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Starts false.
        /// </summary>
        private bool scroll = false;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList2;
        private C1.Win.C1Command.C1Command c1Prvni;
        private C1.Win.C1Command.C1Command c1Predchozi;
        private C1.Win.C1Command.C1Command c1Dalsi;
        private C1.Win.C1Command.C1Command c1Posledni;
        private C1.Win.C1Command.C1Command c1OK;
        private C1.Win.C1Command.C1Command c1Reload;
        private C1.Win.C1Command.C1Command c1Ulozit;
        private C1.Win.C1Command.C1Command c1Zrusit;
        private C1.Win.C1Command.C1Command c1ZobrCelyStrom;
        private AspeClient.Tools.mySplitter splitter1;
        private System.Windows.Forms.Panel panel5;
        private C1.Win.C1Command.C1CommandLink c1CommandLink1;
        private C1.Win.C1Command.C1Command c1OdstranitAgregaci;
        private C1.Win.C1Command.C1CommandLink c1CommandLink6;
        private C1.Win.C1Command.C1CommandMenu c1MenuOdstranit;
        private C1.Win.C1Command.C1CommandLink c1CommandLink7;
        private C1.Win.C1Command.C1CommandLink c1CommandLink8;
        private C1.Win.C1Command.C1Command c1CU;
        private AspeClient.SdileneCtrls.MR.XGrid xGrid1;
        /// <summary>
        /// Non-generic ArrayList: items come back as object and must be cast.
        /// </summary>
        private System.Collections.ArrayList _vybranyUzel;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel6;
        private AspeClient.SdileneCtrls.GALVOTO.dzPrebirani dzPrebirani1;
        private C1.Win.C1Command.C1ContextMenu c1mXGrid;
        private C1.Win.C1Command.C1CommandLink c1CommandLink10;
        private C1.Win.C1Command.C1CommandLink c1CommandLink11;
        private C1.Win.C1Command.C1CommandLink c1CommandLink12;
        private C1.Win.C1Command.C1Command c1Prepocet;
        private C1.Win.C1Command.C1CommandLink c1CommandLink14;
        private C1.Win.C1Command.C1CommandLink c1CommandLink15;
        private C1.Win.C1Command.C1CommandLink c1CommandLink13;
        private C1.Win.C1Command.C1ToolBar c1ToolBar2;
        private C1.Win.C1Command.C1CommandLink c1CommandLink16;
        private C1.Win.C1Command.C1Command c1Spravce;
        private System.Windows.Forms.Label lblNahled;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Splitter splitter3;
        private System.Windows.Forms.Label lblCU;
        private C1.Win.C1Command.C1Command c1Cesta;
        private C1.Win.C1Command.C1CommandLink c1CommandLink18;
        private C1.Win.C1Command.C1CommandMenu c1Tisk;
        private C1.Win.C1Command.C1CommandLink c1CommandLink17;
        private C1.Win.C1Command.C1Command c1TiskAgregace;
        private C1.Win.C1Command.C1Command c1TiskHmota;
        private C1.Win.C1Command.C1Command c1TiskProfese;
        private C1.Win.C1Command.C1Command c1TiskStroj;
        private C1.Win.C1Command.C1Command c1TiskOstatni;
        private C1.Win.C1Command.C1CommandLink c1CommandLink19;
        private C1.Win.C1Command.C1CommandLink c1CommandLink20;
        private C1.Win.C1Command.C1CommandLink c1CommandLink21;
        private C1.Win.C1Command.C1CommandLink c1CommandLink22;
        private C1.Win.C1Command.C1Command c1ExpNab;
        private C1.Win.C1Command.C1CommandMenu c1Akce;
        private C1.Win.C1Command.C1CommandMenu c151PrenosDat;
        private C1.Win.C1Command.C1CommandLink c1CommandLink24;
        private C1.Win.C1Command.C1Command c153Prepocet;
        private C1.Win.C1Command.C1Command c1511ImportV7;
        private C1.Win.C1Command.C1CommandLink c1CommandLink26;
        private C1.Win.C1Command.C1CommandLink c1CommandLink28;
        private C1.Win.C1Command.C1CommandLink c1CommandLink31;
        private C1.Win.C1Command.C1CommandLink c1CommandLink33;
        private C1.Win.C1Command.C1CommandDock c1CommandDock2;
        private C1.Win.C1Command.C1Command c1Help;
        private C1.Win.C1Command.C1CommandMenu c1Prevzit;
        private C1.Win.C1Command.C1CommandLink c1PrevzitPR;
        private C1.Win.C1Command.C1Command c1CommandPrevzitPR;
        private C1.Win.C1Command.C1Command c1CommandPrevzitRozpad;
        private C1.Win.C1Command.C1CommandLink c1PridatRozpad;
        private C1.Win.C1Command.C1Command c1CommandPridatRozpad;
        private C1.Win.C1Command.C1CommandLink c1PrevzitRozpad;
        private C1.Win.C1Command.C1Command c1TiskPolozky;
        private C1.Win.C1Command.C1CommandLink c1CommandLink34;
        private C1.Win.C1Command.C1CommandLink c1ZalozitPR;
        private C1.Win.C1Command.C1Command c1CommandZalozitPR;
        private C1.Win.C1Command.C1Command c1CommandZalozitNavPR;
        private C1.Win.C1Command.C1CommandLink c1ZalozitNavPR;
        private C1.Win.C1Command.C1CommandLink c1CommandLink23;
        private C1.Win.C1Command.C1Command c1CommandImportExcel;
        private C1.Win.C1Command.C1Command c1CommandExportExcel;
        private C1.Win.C1Command.C1CommandLink c1CommandLink25;
        private C1.Win.C1Command.C1Command c1NovyKopii;
        private C1.Win.C1Command.C1CommandLink c1CommandLink27;
        private C1.Win.C1Command.C1Command c1Kopie;
        /// <summary>
        /// Internal rather than private, so other classes in the same assembly can reach this
        /// label.
        /// </summary>
        internal System.Windows.Forms.Label label1;
        private C1.Win.C1Command.C1Command c1AktualizaceDZ;
        private C1.Win.C1Command.C1CommandLink c1CommandLink36;
        private C1.Win.C1Command.C1CommandLink c1CommandLink37;
        private System.Windows.Forms.TabPage tabPage3;
        private SdileneCtrls.TabControls.AspeTabControl2 tabControlMain;
        private C1.Win.C1Command.C1Command c1Historie;
        private C1.Win.C1Command.C1Command c1AktulalizaceStavData;
        private C1.Win.C1Command.C1Command c1512ExportV7;
        private C1.Win.C1Command.C1CommandLink c1CommandLink38;
        private AspeClient.DatoveZakladny.komponenty.VyctoveTypy vyctoveTypy1;
        private C1.Win.C1Command.C1CommandLink ccZobrazCelyStrom;
        private C1.Win.C1Command.C1CommandLink c1CommandLink39;
        private AspeClient.DatoveZakladny.komponenty.AtributyHmoty atributyHmoty1;
        private C1.Win.C1Command.C1CommandLink c1CommandLink40;
        private C1.Win.C1Command.C1Command c1AktualizaceDleCis;
        private C1.Win.C1Command.C1CommandLink c1CommandLink42;
        private C1.Win.C1Command.C1CommandMenu c1StavDataMenu;
        private C1.Win.C1Command.C1CommandLink c1CommandLink30;
        private C1.Win.C1Command.C1CommandLink c1CommandLink35;
        private C1.Win.C1Command.C1CommandLink c1CommandLink41;
        private C1.Win.C1Command.C1Command c1Marze;
        private C1.Win.C1Command.C1Command c1RabatSkup;
        private C1.Win.C1Command.C1Command c1CisRabatSkup;
        private C1.Win.C1Command.C1CommandLink c1CommandLink43;
        /// <summary>
        /// Non-generic list with no initializer, null until assigned.
        /// </summary>
        private ArrayList hideNodes;

        #region Treeview
        /// <summary>
        /// Null until a node is stored here.
        /// </summary>
        TreeNode oldSelection;
        /// <summary>
        /// This code and the five node flags after it take the defaults 0 and false.
        /// </summary>
        private int kodDZProTvorbuUzle;
        private bool vytvoritUzelAgregace;
        private bool vytvoritUzelStroje;
        private bool vytvoritUzelHmoty;
        private bool vytvoritUzelProfese;
        private bool vytvoritUzelOstatni;
        /// <summary>
        /// Starts false; a separate flag from reloading on the next line, so the two can differ.
        /// </summary>
        private bool reloaded = false; //jestli se vola reload gridu

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool reloading = false; //Jestli se zrovna relaoduje

        /// <summary>
        /// Explicitly null, which is also the default for a reference field.
        /// </summary>
        private System.Windows.Forms.TreeNode cmNode = null; //uzel nad kterym se pro kontextove menu

        #endregion

        private System.Windows.Forms.Panel panel4;

        private AspeClient.SdileneCtrls.Expander.AspePanel groupBox1;
        private AspeClient.SdileneCtrls.Expander.AspePanel groupBox2;

        /// <summary>
        /// Null until assigned.
        /// </summary>
        private System.Data.DataSet dsNazvy;

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool NovaVetev = false;

        /// <summary>
        /// Public data set, null until assigned; the private DataTable dtCU further down is a
        /// separate field, and nothing here links the two.
        /// </summary>
        public System.Data.DataSet dsCU;
        private System.Windows.Forms.TabPage tabPage5;
        private iterData poleDat;
        private System.Windows.Forms.Label label2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tbZnacka;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbPouzeUzlySHodnotami;
        /// <summary>
        /// Kept apart from posledniVybranyNode_Grid on the next line, so editing and grid work each
        /// keep their own remembered node.
        /// </summary>
        private stNodAgr posledniVybranyNode_Upravy; //vybrany node pred otevrenim necehoo v gridu
        private stNodAgr posledniVybranyNode_Grid; //vybrany node pred otevrenim necehoo v gridu
        private bool xgridPrekreslujeSe = false; //jestli zrovna pri relaodu xgridu prekresuje preznam

        private bool smazFiltry = false; //Jestli se zrovan restuji filtry v grydu

        private System.Data.DataTable dtCU;
        private AspeClient.SdileneCtrls.MR.xgrid.Hledani vyhl;
        /// <summary>
        /// Non-generic ArrayList, null until assigned.
        /// </summary>
        private System.Collections.ArrayList list;
        /// <summary>
        /// Both drag flags start false.
        /// </summary>
        private bool canDrag;
        private bool zakazDrag;
        /// <summary>
        /// A Point is a struct, so this holds (0, 0) until set, not null.
        /// </summary>
        private System.Drawing.Point myska;
        /// <summary>
        /// The ToolStrip fields below reuse the names of the C1 command fields with a 1, 2 or 3
        /// suffix, but nothing in these declarations ties an item to its command.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton c1Prvni1;
        private System.Windows.Forms.ToolStripButton c1Predchozi1;
        private System.Windows.Forms.ToolStripButton c1Dalsi1;
        private System.Windows.Forms.ToolStripButton c1Posledni1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton c1Ulozit1;
        private System.Windows.Forms.ToolStripDropDownButton c1MenuOdstranit1;
        private System.Windows.Forms.ToolStripButton c1Kopie1;
        private System.Windows.Forms.ToolStripButton c1Upravit1;
        private System.Windows.Forms.ToolStripButton c1Zrusit1;
        private System.Windows.Forms.ToolStripButton c1Reload1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton c1Help1;
        private System.Windows.Forms.ToolStripDropDownButton c1Akce1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton c1OK1;
        private System.Windows.Forms.ToolStripDropDownButton c1Prevzit1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton c1Historie1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton c1AktulalizaceStavData1;
        private System.Windows.Forms.ToolStripMenuItem odstranitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem odstranitUzelAgregaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem c153Prepocet1;
        private System.Windows.Forms.ToolStripMenuItem c1CU1;
        private System.Windows.Forms.ToolStripMenuItem c1AktualizaceDZ1;
        private System.Windows.Forms.ToolStripMenuItem c1AktualizaceDleCis1;
        private System.Windows.Forms.ToolStripMenuItem c1Cesta1;
        private System.Windows.Forms.ToolStripMenuItem c151PrenosDat1;
        private System.Windows.Forms.ToolStripMenuItem c1511ImportV71;
        private System.Windows.Forms.ToolStripMenuItem c1512ExportV71;
        private System.Windows.Forms.ToolStripMenuItem c1CommandImportExcel1;
        private System.Windows.Forms.ToolStripMenuItem c1CommandExportExcel1;
        private System.Windows.Forms.ToolStripMenuItem c1StavDataMenu1;
        private System.Windows.Forms.ToolStripMenuItem c1CisRabatSkup1;
        private System.Windows.Forms.ToolStripMenuItem c1AktulalizaceStavData2;
        private System.Windows.Forms.ToolStripDropDownButton c1MenuNovy2;
        private System.Windows.Forms.ToolStripMenuItem c1NovaDatovaZakladna1;
        private System.Windows.Forms.ToolStripMenuItem c1NovaAgregace1;
        private System.Windows.Forms.ToolStripMenuItem c1NovaPolozka1;
        private System.Windows.Forms.ToolStripMenuItem c1NovyKopii1;
        private System.Windows.Forms.ToolStripDropDownButton c1MenuOdstranit2;
        private System.Windows.Forms.ToolStripMenuItem c1Odstranit1;
        private System.Windows.Forms.ToolStripMenuItem c1OdstranitAgregaci1;
        private System.Windows.Forms.ToolStripDropDownButton c1Tisk2;
        private System.Windows.Forms.ToolStripDropDownButton c1Akce2;
        private System.Windows.Forms.ToolStripDropDownButton c1Prevzit2;
        private System.Windows.Forms.ToolStripMenuItem c1TiskPolozky1;
        private System.Windows.Forms.ToolStripMenuItem c1TiskHmota1;
        private System.Windows.Forms.ToolStripMenuItem c1TiskProfese1;
        private System.Windows.Forms.ToolStripMenuItem c1TiskStroj1;
        private System.Windows.Forms.ToolStripMenuItem c1TiskOstatni1;
        private System.Windows.Forms.ToolStripMenuItem c1TiskAgregace1;
        private System.Windows.Forms.ToolStripMenuItem c153Prepocet2;
        private System.Windows.Forms.ToolStripMenuItem c1CU2;
        private System.Windows.Forms.ToolStripMenuItem c1AktualizaceDZ2;
        private System.Windows.Forms.ToolStripMenuItem c1AktualizaceDleCis2;
        private System.Windows.Forms.ToolStripMenuItem c1Cesta2;
        private System.Windows.Forms.ToolStripMenuItem c151PrenosDat2;
        private System.Windows.Forms.ToolStripMenuItem c1511ImportV72;
        private System.Windows.Forms.ToolStripMenuItem c1512ExportV72;
        private System.Windows.Forms.ToolStripMenuItem c1CommandImportExcel2;
        private System.Windows.Forms.ToolStripMenuItem c1CommandExportExcel2;
        private System.Windows.Forms.ToolStripMenuItem c1StavDataMenu2;
        private System.Windows.Forms.ToolStripMenuItem c1Marze2;
        private System.Windows.Forms.ToolStripMenuItem c1RabatSkup2;
        private System.Windows.Forms.ToolStripMenuItem c1CisRabatSkup2;
        private System.Windows.Forms.ToolStripMenuItem c1AktulalizaceStavData3;
        private System.Windows.Forms.ToolStripMenuItem c1Marze1;
        private System.Windows.Forms.ToolStripMenuItem c1RabatSkup1;
        private System.Windows.Forms.ToolStripMenuItem c1ZalozitPR1;
        private System.Windows.Forms.ToolStripMenuItem c1ZalozitNavPR1;
        private System.Windows.Forms.ToolStripMenuItem c1PrevzitPR1;
        private System.Windows.Forms.ToolStripMenuItem c1PrevzitRozpad1;
        private System.Windows.Forms.ToolStripMenuItem c1PridatRozpad1;
        private System.Windows.Forms.ToolStripMenuItem c1ZalozitPR2;
        private System.Windows.Forms.ToolStripMenuItem c1ZalozitNavPR2;
        private System.Windows.Forms.ToolStripMenuItem c1PrevzitPR2;
        private System.Windows.Forms.ToolStripMenuItem c1PrevzitRozpad2;
        private System.Windows.Forms.ToolStripMenuItem c1PridatRozpad2;
        private System.Windows.Forms.ToolStripMenuItem hmotyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem profeseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem strojeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ostatniToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem novaPolozkaToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton c1MenuNovy1;
        private System.Windows.Forms.ToolStripButton c1Tisk1;
        private System.Windows.Forms.ToolStripButton c1ZobrCelyStrom1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton PridatPolDoRozpoctu;
        private System.Windows.Forms.ToolStripButton PridatNavPol;
        private System.Windows.Forms.ToolStripButton PrevzitUdajePol;
        private System.Windows.Forms.ToolStripButton PrevzitRozpad;
        private System.Windows.Forms.ToolStripButton PridatDoRozpadu;
        private System.Windows.Forms.ToolStripMenuItem importCSZExceluTSPSKToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importCSZExceluTSPSKToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem importCSZCSVODISToolStripMenuItem;

        /// <summary>
        /// Starts false.
        /// </summary>
        bool vytvorOffFile;

        /// <summary>
        /// MemoryStream is IDisposable; it is null until assigned.
        /// </summary>
        MemoryStream msAktual;

        /// <summary>
        /// Both data sets are null until assigned.
        /// </summary>
        DataSet dsParov;
        DataSet dsAktiv;

        /// <summary>
        /// Starts false; stavdataSyncFirst on the next line has no initializer and so also starts
        /// false.
        /// </summary>
        bool stavdataSync = false;

        bool stavdataSyncFirst;
        /// <summary>
        /// When logFile is built over fsLog, logFile must be flushed or disposed before fsLog is
        /// closed, or text still buffered in the writer is lost.
        /// </summary>
        FileStream fsLog;
        StreamWriter logFile;
        /// <summary>
        /// A ZipOutputStream writes the archive's central directory only on Finish or Close, so an
        /// archive left open is not a valid zip.
        /// </summary>
        ZipOutputStream zipStream;
        /// <summary>
        /// Starts at 0.
        /// </summary>
        int stavdataCount;

        /// <summary>
        /// Explicitly 0.
        /// </summary>
        int retAktualizace = 0;

        /// <summary>
        /// Plain bool field that starts false.
        /// </summary>
        bool th_end = false;

        /// <summary>
        /// Null until a message is assigned.
        /// </summary>
        string hlaska_progressu;
        DZThread dzTh;

        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Null until assigned, like the other control fields.
        /// </summary>
        private SOLTATRO.FieldWorks.Common.Controls.TriStateTreeView triStateTreeView1;

        /// <summary>
        /// Starts false, with the default code on the next line at 0.
        /// </summary>
        bool PravaAktualizaciStavData = false;
        int kodDefStavData = 0;

        private System.Windows.Forms.ComboBox cbStrom;

        /// <summary>
        /// Null until allocated; a newly allocated array holds null in every slot until each
        /// FilterTextBox is assigned.
        /// </summary>
        private AspeClient.DatoveZakladny.komponenty.FilterTextBox[] ftb;
        private System.Windows.Forms.Panel panel10;
        /// <summary>
        /// Starts false.
        /// </summary>
        private bool tempV = false;

        private AspeClient.modulAspe.modulAspeControl _modulAspeControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.SplitContainer splitContainer1;

        /// <summary>
        /// A Point struct holding (0, 0) until set, kept apart from myska.
        /// </summary>
        private System.Drawing.Point _ptStartDrag;

        /// <summary>
        /// The check box, text box and combo box arrays are null until allocated, and each new
        /// array holds null elements until filled.
        /// </summary>
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox[] ch;
        private AspeClient.SdileneCtrls.TextBoxs.AspeTextBox[] tb;
        private System.Windows.Forms.ComboBox[] cb;
    }
}
