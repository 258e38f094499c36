/*
 * Shows and edits one aggregation record in a Windows Forms control backed by a single DataSet,
 * ds. nactiData fetches the record from the shared module in SharedObjectsDZ, or builds empty
 * templates when kod is -1, and copies its columns into the controls. ulozData copies the controls
 * back into the same rows, creates the record on the server first when it is new, saves,
 * recalculates, and then reloads through nactiData. Every path relies on the table order of ds: 0
 * holds the main row, 1 the cost-unit rows bound to dgCU, 2 the per-language name and description
 * rows, and 3 the specifications. The ZMENENO flag tracks unsaved edits, and PerformCommand lets a
 * host drive the toolbar commands by name.
 */
namespace AspeClient.DatoveZakladny
{
    using System;
    using System.Collections;
    using TypCiselniku = AspeSdilene.Enums.TypCiselniku_C_KV_TYPY; // typ_ciselniku (jméno z jiné verze)
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using AspeClient.modulCiselniky;
    using AspeClient.SdileneCtrls;
    using StringResource = AspeClient.StringResource;
    using AspeClient.SdileneCtrls.C1Ex;
    using AspeClient.SdileneCtrls.Expander;
    using AspeClient.SdileneCtrls.GALVOTO;
    using AspeClient.SdileneCtrls.TabControls;
    using AspeClient.SdileneCtrls.TextBoxs;
    using AspeClient.Tools;
    using AspeServer.Interface;
    using C1.Win.C1FlexGrid;
    using System.Runtime.InteropServices;
    using C1.Win.C1Command;

    public partial class fAgregace : AspeBaseControl
    {
        private Panel mainPanel;
        private ImageList imageList1;
        private AspeRichtTextBox textBoxNazev;
        private Label label2;
        private C1ExTextBox cbZnacka;
        private Label label1;
        private C1ExTextBox cbVarianta;
        private Label label6;
        private Panel groupBox3;
        private TabPage tabPage2;
        /// <summary>
        /// Data-base key used by ulozData, both to create a new aggregation and as the k_dz value
        /// written into its main row.
        /// </summary>
        public int _kDZ;
        private CiselnikDZ formCis;
        private TabPage tabPage3;
        private TabPage tabPage1;
        private C1FlexGrid dgCU;
        private AspeTabControl2 tabControl1;
        private C1FlexGrid cfgKV;
        private C1FlexGrid cfgStrukt;
        private ImageList imageList2;
        private ComboJazyky comboJazyky1;
        private C1ToolBar c1ToolBar1;
        private C1CommandHolder c1CommandHolder1;
        private C1CommandLink ctOdstran;
        private C1Command c1Nova;
        private C1Command c1Odstran;
        private C1ExTextBox textBoxNazevAlt;
        private C1.Win.C1Command.C1ContextMenu c1ContextMenu1;
        private C1CommandLink c1CommandLink1;
        private C1CommandLink c1CommandLink3;
        private C1CommandLink c1CommandLink6;
        private PictureBox pictureBox2;
        public event TimerTickHandler TimerTick;

        private Timer timer1;
        private int tickCount;
        private const int multipl = 100000000;
        private C1Command c1NovaPoduroven;
        private C1CommandMenu c1CommandMenu1;
        private C1CommandLink c1CommandLink2;
        private C1CommandLink c1CommandLink4;
        private C1CommandLink c1CommandLink5;
        private DataTable dtSpecifikace;
        private TabPage tabPage4;
        private RichTextBox tbSpecifikace;
        private C1ExTextBox cbPredchudce;
        private TabPage tabPage5;
        private C1FlexGrid c1FlexGrid1;
        private IContainer components;

        /// <summary>
        /// Win32 GetTickCount returns the milliseconds since system start as a 32-bit value, so it
        /// wraps around after about 49.7 days.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetTickCount", SetLastError = true)]
        private static extern int GetTickCount();
        /// <summary>
        /// Returns the milliseconds elapsed since the previous call and stores the current tick for
        /// the next one; because tickCount starts at 0, the first call returns the raw tick count.
        /// </summary>
        private int GetTickCoun()
        {
            int num = this.tickCount;
            this.tickCount = fAgregace.GetTickCount();
            return (this.tickCount - num);
        }

        private Hashtable _htKVTypy;
        private Hashtable htDZPolozky;
        private Hashtable htCU;
        private Hashtable htTypDod;
        private Hashtable _hashDZ;

        private int _parent;
        private DataSet dsNastaveniKV;
        private AspeServer.Interface.ImodulDatoveZakladny modulDZ;
        private AspeServer.Interface.IDatoveZakladny iDZ;
        private DataSet ds;
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.ToolBarButton tbNew;
        private System.Windows.Forms.ToolBarButton tbDelete;
        /// <summary>
        /// Public entry point for the private nascitejKV, which PerformCommand("sumKV") also
        /// reaches.
        /// </summary>
        public void NascitejKV()
        {
            this.nascitejKV();
        }

        /// <summary>
        /// Backing field of ZMENENO; write it through the property so that zmenFormular runs.
        /// </summary>
        private bool __zmeneno;
        private DataSet dsDZCombo;
        private DataSet dsTypCombo;
        private DataSet dsTypDodavCombo;
        private bool changingRow;
        /// <summary>
        /// Cleared by forceStorno, by both forceNacti overloads and after a save, so it never
        /// outlives one load.
        /// </summary>
        private bool newRozpad;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panelNazev;
        private Panel panelLblNazev;
        private Label label9;
        private Panel panelZnackaNazevEvCis;
        private Panel panelLblZnacka;
        private Label label12;
        private Label label13;
        private AspeDescriptionExpander aspeDescriptionExpanderPopis;
        private Panel panelLblAltNazev;
        private Label label5;
        private Panel panelAltNazev;
        private AspeDescriptionExpander aspeDescriptionExpanderAltPopis;
        private ComboBox cmbTypCeny;
        private ucAutoLookUpTextBox uctbMJ;
        private C1ExTextBox cbHmotnost;
        private C1ExTextBox cbOdvozSuti;
        private AspeClient.Tools.mySplitter splitter1;
        private C1ExTextBox cbVykon;
        private Panel panelLbls;
        private Label label8;
        private Label label11;
        private Label label7;
        private Panel panelBoxs;
        private AspeCheckBox chbPrebirat;
        private C1ExTextBox cbECislo;
        private Label label14;
        private ucAutoLookUpTextBox uctbSRPS;
        private ucAutoLookUpTextBox uctbSRSO;
        private Label label10;
        private Label label16;
        private Label label15;
        private AspeClient.SdileneCtrls.GALVOTO.DZCenaVyst dzCenaVyst1;
        private cisTypNaklad cisTypNakladu;
        private cisKategorie cisKategorie1;

        public int kod;

        public DataSet dsCU;
        private DataSet dsKalk;
        private int _typSazby;
        /// <summary>
        /// Recreated empty on every nactiData, so anything queued here is dropped by a reload.
        /// </summary>
        private ArrayList drRozpadKSmazani;
        private int tabControl2_Height_Diff;
        private bool newDZSelected;
        private ArrayList seradPKV;

        /// <summary>
        /// Toggles the main layout panel, the checkbox panel and three grids; the specification box
        /// is switched through ReadOnly rather than Enabled, so its text can still be scrolled and
        /// selected.
        /// </summary>
        public void NastavEnabled(bool enabled)
        {
            this.tableLayoutPanel1.Enabled = enabled;
            this.panelBoxs.Enabled = enabled;
            this.cfgKV.Enabled = enabled;
            this.cfgStrukt.Enabled = enabled;
            this.dgCU.Enabled = enabled;
            this.tbSpecifikace.ReadOnly = !enabled;
        }

        /// <summary>
        /// With force set to true, ulozData skips the Yes/No/Cancel prompt and saves even when
        /// ZMENENO is false.
        /// </summary>
        public bool forceUloz(bool force)
        {
            return this.ulozData(force);
        }

        /// <summary>
        /// Drops unsaved edits; the record is reloaded only when it exists on the server (kod is
        /// not -1), so an unsaved new record keeps what is on screen but is no longer flagged as
        /// changed.
        /// </summary>
        public void forceStorno()
        {
            this.ZMENENO = false;
            this.newRozpad = false;
            if (this.kod != -1)
            {
                this.nactiData();
            }
        }

        public void forceNacti()
        {
            this.nactiData();
            this.newRozpad = false;
        }

        /// <summary>
        /// With insertion set to true, loadLastInsertion runs after the reload; it pairs with the
        /// saveLastInsertion call that ulozData makes after creating a record.
        /// </summary>
        public void forceNacti(bool insertion)
        {
            this.nactiData();
            if (insertion)
            {
                this.loadLastInsertion();
            }
            this.newRozpad = false;
        }

        /// <summary>
        /// Commands are plain strings, and any unknown name does nothing and returns true; only
        /// "loadItem" can return false, through natahniPolozkuDoRozpadu for the current cfgStrukt
        /// row.
        /// </summary>
        public bool PerformCommand(string commandName)
        {
            bool result = true;
            // Format is "changePKV;old;new", so "changePKV;5;7" calls changePKV(5, 7); any other
            // number of parts is ignored, and a non-numeric part makes Convert.ToInt32 throw a
            // FormatException.
            if (commandName.StartsWith("changePKV"))
            {
                string[] casti = commandName.Split(new char[] { ';' });
                if (casti.Length == 3)
                {
                    int puvodniPKV = Convert.ToInt32(casti[1]);
                    int novyPKV = Convert.ToInt32(casti[2]);
                    this.changePKV(puvodniPKV, novyPKV);
                }
            }
            else
            {
                switch (commandName)
                {
                    case "delete":
                        this.c1Odstran.PerformClick();
                        break;

                    case "new":
                        this.c1Nova.PerformClick();
                        break;

                    case "newAsChild":
                        this.c1NovaPoduroven.PerformClick();
                        break;

                    case "change":
                        this.tbChanged(null, null);
                        break;

                    case "sumKV":
                        this.nascitejKV();
                        break;

                    case "loadItem":
                        result = this.natahniPolozkuDoRozpadu(this.cfgStrukt.Row);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Reading this property has side effects: the getter first commits any open cell edit in
        /// the three grids, so a value still being typed reaches the grid before the flag is read.
        /// </summary>
        public bool ZMENENO
        {
            get
            {
                this.c1FlexGrid1.FinishEditing();
                this.cfgKV.FinishEditing();
                this.cfgStrukt.FinishEditing();
                return this.__zmeneno;
            }
            set
            {
                // The setter calls zmenFormular on every assignment, even when the value does not
                // change.
                this.__zmeneno = value;
                this.zmenFormular();
            }
        }

        /// <summary>
        /// Returns -1 when nothing is selected.
        /// </summary>
        public int TypCeny
        {
            get
            {
                return this.cmbTypCeny.SelectedIndex;
            }
        }

        public C1FlexGrid CfgStrukt
        {
            get
            {
                return this.cfgStrukt;
            }
        }

        public bool prebirat
        {
            get
            {
                return this.chbPrebirat.Checked;
            }
        }

        [AspeSdilene.ModifyAttribute("AB", "13.10.2004", AspeSdilene.TypUpravy.Uprava, Popis = "pridani vymery pro faktor")]
        [AspeSdilene.ModifyAttribute("AB", "13.10.2004", AspeSdilene.TypUpravy.Uprava, Popis = "opraveno podivny chovani cfgStrukt")]
        private void nactiData()
        {
            drRozpadKSmazani = new ArrayList(0x3f);
            this.nacitaSe = true;
            // Tag must hold an stNodAgr; its kodPredch serves as the parent only until the
            // k_str_dz column is read further down.
            if (base.Tag != null)
            {
                this._parent = (base.Tag as stNodAgr).kodPredch;
            }
            // The selected tab is remembered here because rebinding the grids can change it; it is
            // restored near the end.
            int selectedIndex = this.tabControl1.SelectedIndex;
            base.Cursor = Cursors.WaitCursor;
            this.ZMENENO = false;
            if (base.Tag != null)
            {
                this.kod = (base.Tag as stNodAgr).kod;
            }
            else
            {
                base.Cursor = Cursors.Default;
                return;
            }
            this.modulDZ = AspeClient.DatoveZakladny.SharedObjectsDZ.ModulDatoveZakladny;
            if (this.modulDZ != null)
            {
                this.textBoxNazev.Text = "";
                this.aspeDescriptionExpanderPopis.Text = "";
                this.textBoxNazevAlt.Value = "";
                this.aspeDescriptionExpanderAltPopis.Text = "";
                IDatoveZakladny vzDatZakl = null;
                this.kodDZ = -1;
                // Walks up the Parent chain to the root data base and takes its "kod" property as
                // kodDZ; if the lookup fails, kodDZ stays -1.
                vzDatZakl = this.modulDZ.VratDatovouZakladnu(AspeSdilene.Enums.TYP_UZLU.DATOVA_ZAKLADNA, this._parent);
                if (vzDatZakl != null)
                {
                    while (vzDatZakl.Parent != null)
                    {
                        vzDatZakl = (AspeServer.Interface.IDatoveZakladny)vzDatZakl.Parent;
                    }

                    DataSet po = vzDatZakl.VratVlastnosti(new string[] { "kod" });
                    if (po != null && po.Tables.Count > 0 && po.Tables[0].Rows.Count > 0)
                    {
                        this.kodDZ = System.Convert.ToInt32(po.Tables[0].Rows[0][0]);
                    }

                }

                // A new record is assembled from empty templates in the same table order the
                // loaded case uses: 0 main, 1 cost units, 2 languages (with its one row set to
                // language 1), 3 specifications (emptied). AcceptChanges then marks all of it as
                // unchanged.
                if (this.kod == -1)
                {
                    this.ds = this.modulDZ.VratPrazdnouVetu("d_agregace");
                    if (this.ds != null && this.ds.Tables.Count > 0 && this.ds.Tables[0].Rows.Count > 0)
                        this.ds.Tables[0].Rows[0]["typ_sazby"] = this._typSazby;

                    DataTable subTable = this.modulDZ.VratPrazdnouVetu("d_agregace_cu").Tables[0].Copy();
                    this.ds.Tables.Add(subTable);

                    subTable = this.modulDZ.VratPrazdnouVetu("d_agregace_jazyk").Tables[0].Copy();
                    subTable.Rows[0]["k_jazyk"] = 1;
                    this.ds.Tables.Add(subTable);

                    subTable = this.modulDZ.VratPrazdnouVetu("d_vazby_spec_predpis").Tables[0].Copy();
                    subTable.Clear();
                    this.ds.Tables.Add(subTable);
                    this.ds.AcceptChanges();
                }
                else
                {
                    // For an existing record, the table 2 row for the current language _kodJazyku
                    // fills the alternate name, and the row for language 1 fills the main name. If
                    // iDZ is null, ds keeps whatever it held before.
                    this.iDZ = this.modulDZ.VratDatovouZakladnu(AspeSdilene.Enums.TYP_UZLU.DZ_AGREGACE, this.kod);
                    if (this.iDZ != null)
                    {
                        this.ds = this.iDZ.VratVlastnosti();
                        
                            DataRow[] alt = this.ds.Tables[2].Select(string.Format("k_jazyk={0}", this._kodJazyku));
                            if (alt.Length > 0)
                            {
                                this.textBoxNazevAlt.Value = alt[0]["nazev"];
                                this.aspeDescriptionExpanderAltPopis.Text = alt[0]["popis"].ToString();
                            }
                            
                            alt = this.ds.Tables[2].Select(string.Format("k_jazyk={0}", 1));
                            if (alt.Length > 0)
                            {
                                this.textBoxNazev.Text = alt[0]["nazev"].ToString();
                                this.aspeDescriptionExpanderPopis.Text = alt[0]["popis"].ToString();
                            }
                      
                    }
                }
                // The stored k_str_dz overrides the parent taken from Tag; a DBNull or a non-int
                // value makes the cast throw, and it is swallowed so the earlier _parent stays.
                try
                {
                    this._parent = (int)this.ds.Tables[0].Rows[0]["k_str_dz"];
                }
                catch
                {
                }
                this.cbPredchudce.Value = this.ds.Tables[0].Rows[0]["predchudce"].ToString();
                this.tbSpecifikace.Text = this.ds.Tables[0].Rows[0]["specifikace"].ToString();
                this.cbZnacka.Value = this.ds.Tables[0].Rows[0]["znacka"];
                this.cbVarianta.Value = this.ds.Tables[0].Rows[0]["varianta"];
                this.uctbMJ.likeTextBox.KodX = this.ds.Tables[0].Rows[0]["k_mj"];
                this.uctbSRSO.likeTextBox.KodX = this.ds.Tables[0].Rows[0]["k_typ_sr"];
                this.uctbSRPS.likeTextBox.KodX = this.ds.Tables[0].Rows[0]["k_typ_sr_ps"];
                this.cbECislo.Value = this.ds.Tables[0].Rows[0]["evid_cislo"];
                this.cbHmotnost.Value = this.ds.Tables[0].Rows[0]["jhm1"];
                this.cbOdvozSuti.Value = this.ds.Tables[0].Rows[0]["jhm2"];
                this.cbVykon.Value = this.ds.Tables[0].Rows[0]["produktivita"];
                // A DBNull in prebirat_vykon shows as unchecked.
                this.chbPrebirat.Checked = ((this.ds.Tables[0].Rows[0]["prebirat_vykon"] != System.DBNull.Value) ? ((bool)this.ds.Tables[0].Rows[0]["prebirat_vykon"]) : false);
                // fix_cena is stored as an integer, and only the value 1 counts as a fixed price;
                // ulozData writes 1 or 0 back.
                this.dzCenaVyst1.chbFixni.Checked = this.ds.Tables[0].Rows[0]["fix_cena"] != System.DBNull.Value && Convert.ToInt32(this.ds.Tables[0].Rows[0]["fix_cena"]) == 1;
                this.dzCenaVyst1.tbPC.Value = this.ds.Tables[0].Rows[0]["jnc"]; 
                this.dzCenaVyst1.tbOC.Value = this.ds.Tables[0].Rows[0]["joc"];
                this.dzCenaVyst1.tbMarze.Value = this.ds.Tables[0].Rows[0]["procento"];
                // DBNull maps to index 0; an index outside the combo's range throws
                // ArgumentOutOfRangeException, which is swallowed, so the previous selection
                // stays.
                try
                {
                    this.dzCenaVyst1.cmbDPH.SelectedIndex = Convert.ToInt32(this.ds.Tables[0].Rows[0]["typ_sazby"] == System.DBNull.Value ? 0 : this.ds.Tables[0].Rows[0]["typ_sazby"]);
                }
                catch
                {
                }
                try
                {
                    this.cmbTypCeny.SelectedIndex = Convert.ToInt32(this.ds.Tables[0].Rows[0]["typ_ceny"] == System.DBNull.Value ? 0 : this.ds.Tables[0].Rows[0]["typ_ceny"]);
                }
                catch
                {
                }
                // A category of -1 means none, and ulozData writes DBNull back for any Kod not
                // above -1.
                if ((this.ds.Tables[0].Rows[0]["k_kategorie"] != null) && (this.ds.Tables[0].Rows[0]["k_kategorie"] != DBNull.Value))
                {
                    this.cisKategorie1.Kod = (int)this.ds.Tables[0].Rows[0]["k_kategorie"];
                }
                else
                {
                    this.cisKategorie1.Kod = -1;
                }
                // The grid is hidden while it is rebound to table 1, so it does not repaint
                // half-configured; the jnc and joc columns then get a thousands separator, two
                // decimals and a yellow background.
                if (this.ds.Tables[1] != null)
                {
                    this.dgCU.Visible = false;
                    this.dgCU.SetDataBinding(this.ds, this.ds.Tables[1].TableName);
                    this.dgCU.Cols["jnc"].Format = "###########,0.00";
                    this.dgCU.Cols["jnc"].StyleNew.BackColor = System.Drawing.Color.LightYellow;
                    this.dgCU.Cols["joc"].Format = "###########,0.00";
                    this.dgCU.Cols["joc"].StyleNew.BackColor = System.Drawing.Color.LightYellow;
                    this.dgCU.Visible = true;
                }
                string tableNameA = "d_agregace_jazyk";
                // Ensures a row exists for the current language. It is added with kod -1 and then
                // accepted, so it does not count as an edit, yet ulozData still creates it on the
                // server because its kod is -1.
                if (ds.Tables[tableNameA].Select(String.Format("k_jazyk = {0}", _kodJazyku)).Length == 0)
                {
                    this.modulDZ = AspeClient.DatoveZakladny.SharedObjectsDZ.ModulDatoveZakladny;

                    DataSet ad = this.modulDZ.VratPrazdnouVetu(tableNameA);
                    ad.Tables[0].Rows[0]["k_jazyk"] = _kodJazyku;
                    ad.Tables[0].Rows[0]["kod"] = -1;
                    ds.Tables[tableNameA].Rows.Add(ad.Tables[0].Rows[0].ItemArray);
                    ds.AcceptChanges();
                }
                // The cost-type picker is bound to the root data base, set to the aggregation code
                // list, and given the stored k_typ_pkv value.
                cisTypNakladu._Nastav(null, kodDZ);
                cisTypNakladu._TypCiselniku = (byte)TypCiselniku.Agregace;
                cisTypNakladu._KodX = this.ds.Tables[0].Rows[0]["k_typ_pkv"];
                nactiKV();
                nactiNastaveniKV();

                this.nacitaSe = false;

                // The change handlers run here to refresh derived values, and they may set
                // ZMENENO, so its earlier value is put back. A new record is then always flagged,
                // so that leaving it prompts for a save.
                fillCalculationData();
                bool hlasky = this.ZMENENO;
                this.tbChanged(null, null);
                this.dzCenaVyst1.cmbDPH_SelectedIndexChanged(null, null);
                this.ZMENENO = hlasky;
                if (this.kod == -1)
                {
                    this.ZMENENO = true;
                }
            }
            // Resets the selected-row colours to the system highlight colours, then runs the
            // row-change handler to sync the controls with the current row.
            this.cfgStrukt.Styles.Highlight.Clear();
            this.cfgStrukt.Styles.Highlight.BackColor = Color.FromKnownColor(KnownColor.Highlight);
            this.cfgStrukt.Styles.Highlight.ForeColor = Color.FromKnownColor(KnownColor.HighlightText);
            this.cfgStrukt_AfterRowColChange(null, null);
            nastavVykon();

            // The tab is restored only if it still exists after the reload.
            if (this.tabControl1.TabPages.Count > selectedIndex)
                this.tabControl1.SelectedIndex = selectedIndex;


            this.Cursor = Cursors.Default;

            if (kod == -1)
                this.cbZnacka.Focus();

            this.ZobrazGridSpecifikaci(true);

            // The optional nepouzivat column may be missing or DBNull; either case counts as
            // false.
            bool nepouzivat = false;
            if (ds.Tables["d_agregace"].Columns.Contains("nepouzivat") && ds.Tables["d_agregace"].Rows[0]["nepouzivat"] != System.DBNull.Value)
            {
                nepouzivat = Convert.ToBoolean(ds.Tables["d_agregace"].Rows[0]["nepouzivat"]);
            }

            // Editable only when the node is neither in data-sync state nor URS and the record is
            // not marked nepouzivat.
            NastavReadOnly(!(this.Tag as stNodAgr).isStavDataSync
                && !nepouzivat
                && !(this.Tag as stNodAgr).isURS
                );
        }

        /// <summary>
        /// The argument means editable: true clears ReadOnly and enables the pickers, the
        /// specification tab and the new/delete commands, and false locks them. dzCenaVyst1 is also
        /// told whether the node is URS.
        /// </summary>
        private void NastavReadOnly(bool enabled)
        {
            this.cbZnacka.ReadOnly = !enabled;
            this.cbVarianta.ReadOnly = !enabled;
            this.cbPredchudce.ReadOnly = !enabled;
            this.textBoxNazev.ReadOnly = !enabled;
            this.aspeDescriptionExpanderPopis.ReadOnly = !enabled;
            this.textBoxNazevAlt.ReadOnly = !enabled;
            this.comboJazyky1.Enabled = enabled;
            this.aspeDescriptionExpanderAltPopis.ReadOnly = !enabled;
            this.uctbMJ.ReadOnly = !enabled;
            cisTypNakladu.Enabled = enabled;
            cmbTypCeny.Enabled = enabled;
            cisKategorie1.Enabled = enabled;
            cbHmotnost.ReadOnly = !enabled;
            cbOdvozSuti.ReadOnly = !enabled;
            this.cbVykon.ReadOnly = !enabled;
            chbPrebirat.Enabled = enabled;
            cbECislo.ReadOnly = !enabled;
            uctbSRSO.ReadOnly = !enabled;
            uctbSRPS.ReadOnly = !enabled;
            tbSpecifikace.ReadOnly = !enabled;
            this.dzCenaVyst1.IsURC = (this.Tag as stNodAgr).isURS;
            this.dzCenaVyst1.ReadOnly = !enabled;
            tabPage5.Enabled = enabled;

            enabledRozpis = enabled;
            c1Nova.Enabled = enabled;
            c1Odstran.Enabled = enabled;
            c1NovaPoduroven.Enabled = enabled;
            c1ToolBar1.Enabled = enabled;
        }

        [AspeSdilene.ModifyAttribute("AB", "13.10.2004", AspeSdilene.TypUpravy.Uprava, Popis = "pridani vymery pro faktor")]
        private bool ulozData(bool force)
        {

            // Moving the focus to a label takes it away from the control being edited, so that
            // control's value is committed before it is read.
            this.label1.Focus();
            // The non-short-circuit | still reads ZMENENO, and so still commits the grid edits,
            // even when force is true.
            if ((this.ParentForm as FormDZ).Editable && (this.ZMENENO | force))
            {

                if (!force)
                {
                    // Yes continues to the save; No clears the flag and returns true, so the
                    // caller may go on; Cancel returns false.
                    switch (MessageBox.Show(AspeClient.StringResource.GetString("strSaveChanges"), AspeClient.StringResource.GetString("strSaveConfirmation"), MessageBoxButtons.YesNoCancel))
                    {
                        case DialogResult.Yes:
                            break;

                        case DialogResult.No:
                            this.ZMENENO = false;
                            return true;

                        case DialogResult.Cancel:
                            return false;

                    }
                }
                this.Cursor = Cursors.WaitCursor;
                if (this.modulDZ != null)
                {
                    DataTable agrSubTable = null;
                    // The language table is kept from the current ds because a new record replaces
                    // ds below; each of its rows gets kod -1 so that the loop further down inserts
                    // it.
                    if (this.ds.Tables.Count > 2)
                    {
                        agrSubTable = ds.Tables[2];
                    }
                    bool nova = false;
                    if (this.kod == -1)
                    {
                        nova = true;
                        // The server creates the record and returns its key, and the fresh
                        // properties replace ds; parent and data base keys are then written into
                        // the new main row.
                        int vlozenoKod = this.modulDZ.ZalozAgregaci(AspeSdilene.Enums.TYP_UZLU.DZ_AGREGACE, this._kDZ);
                        this.kod = vlozenoKod;
                        this.iDZ = this.modulDZ.VratDatovouZakladnu(AspeSdilene.Enums.TYP_UZLU.DZ_AGREGACE, vlozenoKod);
                        this.ds = this.iDZ.VratVlastnosti();
                        this.ds.Tables[0].Rows[0]["k_str_dz"] = (this.Tag as stNodAgr).kodPredch;
                        this.ds.Tables[0].Rows[0]["k_dz"] = this._kDZ;
                        if (agrSubTable != null)
                        {
                            foreach (DataRow row in agrSubTable.Rows)
                                row["kod"] = -1;
                        }
                    }
                    // A non-string znacka value, such as DBNull, is saved as an empty string.
                    this.ds.Tables[0].Rows[0]["znacka"] = this.cbZnacka.Value is string ? this.cbZnacka.Value : "";
                    this.ds.Tables[0].Rows[0]["varianta"] = this.cbVarianta.Value;
                    this.ds.Tables[0].Rows[0]["nazev"] = this.textBoxNazev.Text;
                    this.ds.Tables[0].Rows[0]["popis"] = this.aspeDescriptionExpanderPopis.Text ;
                    this.ds.Tables[0].Rows[0]["k_mj"] = this.uctbMJ.likeTextBox.KodX;
                    this.ds.Tables[0].Rows[0]["k_typ_sr"] = this.uctbSRSO.likeTextBox.KodX;
                    this.ds.Tables[0].Rows[0]["k_typ_sr_ps"] = this.uctbSRPS.likeTextBox.KodX;
                    this.ds.Tables[0].Rows[0]["evid_cislo"] = this.cbECislo.Value; ;
                    this.ds.Tables[0].Rows[0]["k_typ_pkv"] = this.cisTypNakladu._KodX;
                    this.ds.Tables[0].Rows[0]["jhm1"] = this.cbHmotnost.Value;
                    this.ds.Tables[0].Rows[0]["produktivita"] = this.cbVykon.Value;
                    this.ds.Tables[0].Rows[0]["prebirat_vykon"] = this.chbPrebirat.Checked;
                    this.ds.Tables[0].Rows[0]["jhm2"] = this.cbOdvozSuti.Value;
                    this.ds.Tables[0].Rows[0]["typ_ceny"] = this.cmbTypCeny.SelectedIndex;
                    if (this.cisKategorie1.Kod > -1)
                        this.ds.Tables[0].Rows[0]["k_kategorie"] = this.cisKategorie1.Kod ;
                    else
                        this.ds.Tables[0].Rows[0]["k_kategorie"] = DBNull.Value;
                    if (this.dzCenaVyst1.chbFixni.Checked)
                    {
                        this.ds.Tables[0].Rows[0]["fix_cena"] = 1;
                    }
                    else
                    {
                        this.ds.Tables[0].Rows[0]["fix_cena"] = 0;
                    }
                    this.ds.Tables[0].Rows[0]["jnc"] = this.dzCenaVyst1.tbPC.Value ;
                    this.ds.Tables[0].Rows[0]["joc"] = this.dzCenaVyst1.tbOC.Value ;
                    this.ds.Tables[0].Rows[0]["procento"] = this.dzCenaVyst1.tbMarze.Value ;
                    this.ds.Tables[0].Rows[0]["typ_sazby"] = this.dzCenaVyst1.cmbDPH.SelectedIndex;
                    this.ds.Tables[0].Rows[0]["specifikace"] = this.tbSpecifikace.Text;
                                        
                    
                    // Each language row gets the record key, and a row without a language gets the
                    // current one. If the current language is 1, both branches match and the main
                    // name wins because it is written second. Rows whose kod is -1 or DBNull are
                    // inserted through a template; other rows update their nazev in table 2 of ds.
                    if (agrSubTable != null)
                    {
                        for (int i = 0; i < agrSubTable.Rows.Count; i++)
                        {
                            agrSubTable.Rows[i]["k_agregace"] = kod;
                            if (agrSubTable.Rows[i]["k_jazyk"] == System.DBNull.Value)
                                agrSubTable.Rows[i]["k_jazyk"] = _kodJazyku;
                            if (agrSubTable.Rows[i]["k_jazyk"] != System.DBNull.Value && ((int)agrSubTable.Rows[i]["k_jazyk"] == _kodJazyku))
                            {
                                agrSubTable.Rows[i]["nazev"] = this.textBoxNazevAlt.Text;
                                agrSubTable.Rows[i]["popis"] = aspeDescriptionExpanderAltPopis.Text;
                            }
                            if (agrSubTable.Rows[i]["k_jazyk"] != System.DBNull.Value && ((int)agrSubTable.Rows[i]["k_jazyk"] == 1))
                            {
                                agrSubTable.Rows[i]["nazev"] = this.textBoxNazev.Text;
                                agrSubTable.Rows[i]["popis"] = aspeDescriptionExpanderPopis.Text;
                            }
                            if (agrSubTable.Rows[i]["kod"] == System.DBNull.Value || (int)agrSubTable.Rows[i]["kod"] == -1)
                            {
                                DataSet drNewAg = modulDZ.VratPrazdnouVetu(agrSubTable.TableName);

                                drNewAg.Tables[0].Rows[0]["k_jazyk"] = agrSubTable.Rows[i]["k_jazyk"];
                                drNewAg.Tables[0].Rows[0]["k_agregace"] = agrSubTable.Rows[i]["k_agregace"];
                                drNewAg.Tables[0].Rows[0]["nazev"] = agrSubTable.Rows[i]["nazev"];
                                drNewAg.Tables[0].Rows[0]["popis"] = agrSubTable.Rows[i]["popis"];
                                drNewAg = this.modulDZ.VytvorNovouVetu(drNewAg);
                            }
                            else
                            {
                                DataRow[] drUpdate = this.ds.Tables[2].Select(string.Format("kod={0}", agrSubTable.Rows[i]["kod"]));
                                if (drUpdate.Length > 0)
                                {
                                    drUpdate[0]["nazev"] = agrSubTable.Rows[i]["nazev"];
                                }                                
                            }
                        }                        
                        this.ds.AcceptChanges();
                    }

                    // Specifications are updated before UlozData. An error whose inner message
                    // contains the strVetaNebylaAktualizovanae resource text is ignored and the
                    // save goes on; every other error is rethrown.
                    try
                    {
                        UpdatujSpecifikace();
                        this.modulDZ.UlozData(this.ds);
                    }
                    catch (Exception exc)
                    {
                        if (exc.InnerException.Message.IndexOf(AspeClient.StringResource.GetString("strVetaNebylaAktualizovanae")) >= 0)
                        {

                        }
                        else
                        {
                            throw exc;
                        }
                    }
                    // After saving, UlozKV runs and the aggregation is recalculated under its
                    // k_str_dz and kodDZ; calculation errors are shown to the user rather than
                    // thrown.
                    UlozKV();
                    QuareNia.SdileneCtrls.Prepocet cls = new QuareNia.SdileneCtrls.Prepocet(AspeSdilene.Enums.TYP_UZLU.DZ_AGREGACE, this.kod, (int)this.ds.Tables[0].Rows[0]["k_str_dz"], kodDZ);
                    try
                    {
                        cls.Prepocti();
                    }
                    catch (Exception exc)
                    {
                        AspeClient.SdileneCtrls.GALVOTO.Vyjimky.ZobrazVyjimku(exc, AspeClient.StringResource.GetString("strCalculationError"));
                    }

                    // Only a newly created record is announced through novaPolozka and remembered
                    // for forceNacti(true).
                    if (nova)
                    {
                        this.novaPolozka();
                        saveLastInsertion();
                    }
                    if (newRozpad)
                    {
                        newRozpad = false;
                    }
                    // Tag is replaced by a node for the saved key, so the reload that follows
                    // reads the server copy; the tab index is saved and restored around it.
                    this.Tag = new stNodAgr(this.kod, kodDZ, "", "", "", _typUzlu.Agregace);
                    int selectedIndex = this.tabControl1.SelectedIndex;
                    this.nactiData();
                    if (selectedIndex < this.tabControl1.TabPages.Count)
                        this.tabControl1.SelectedIndex = selectedIndex;
                }
                this.Cursor = Cursors.Default;
                if (this.ParentForm != null)
                {
                    (this.ParentForm as FormDZ).ZrusOvladanoGridem();
                }
            }

            // The flag is cleared even when nothing was saved because the parent form was not
            // editable.
            this.ZMENENO = false;
            return true;

        }

        /// <summary>
        /// Turns the loaded record into an unsaved copy. kod -1 makes the next save create a new
        /// record, and each top-level cfgStrukt row from row 1 on has its kod reset to -1 as well.
        /// The flag is set so the copy will be saved.
        /// </summary>
        public void NactiJakoKopii()
        {
            this.kod = -1;
            for (int i = 1; i < this.cfgStrukt.Rows.Count; i++)
            {
                if (this.cfgStrukt.Rows[i].Node != null && this.cfgStrukt.Rows[i].Node.Level == 0)
                {
                    this.cfgStrukt[i, "kod"] = -1;
                }
            }
            this.ZMENENO = true;

        }

        /// <summary>
        /// Label made of znacka and the main name joined by " - ", with each part trimmed; for
        /// example "12" and "Wall" give "12 - Wall".
        /// </summary>
        public string Root
        {
            get
            {
                return this.cbZnacka.Value.ToString().Trim() + " - " + this.textBoxNazev.Text.ToString().Trim();
            }
        }

        /// <summary>
        /// Runs only for records already saved (kod above 0). It fetches the specifications by key,
        /// znacka text and unit, using -1 when no unit is set. The table is renamed to match the
        /// d_vazby_spec_predpis table in ds and copied, and AcceptChanges makes the copy start out
        /// unchanged.
        /// </summary>
        private void ZmenaAgregaceNactiSpecifikace()
        {
            if (kod > 0)
            {
                object typMj = this.uctbMJ.likeTextBox.KodX;
                string cislo = this.cbZnacka.Text.ToString().Trim();
                int kJednotka = typMj == null || typMj == System.DBNull.Value ? -1 : (int)typMj;
                DataSet dsSpecif = this.modulDZ.VratSpecifikacePolozky(this.kod, cislo, kJednotka);
                dsSpecif.Tables[0].TableName = "d_vazby_spec_predpis";
                dtSpecifikace = dsSpecif.Tables[0].Copy();
                dtSpecifikace.AcceptChanges();

                // Passes false, where nactiData passes true, to tell ZobrazGridSpecifikaci which
                // call site it came from.
                ZobrazGridSpecifikaci(false);
            }
        }


    }
}
