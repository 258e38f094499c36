namespace AspeClient.DatoveZakladny
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using AspeClient.Tools;
    using AspeServer.Interface;
    using AspeSdilene.Enums;

    /// <summary>
    /// Editační panel jedné položky datové základny (hmota, profese, stroj, ostatní), jak ho FormDZ
    /// vkládá do záložky tabPage1: Tag je stNodAgr položky (kod -1 = nová položka pod uzlem kodPredch).
    /// Načte větu položky ze serveru (tabulka 0, ceny v cenových úrovních tabulka 1, jazyky tabulka 2),
    /// ukáže značku, název, popis a ceny a změny zapíše zpět (UlozData, nová položka ZalozNovouVetu).
    /// fHmoty, fMzdy, fStroje a fOstatni se liší jen typem položky a tabulkou.
    /// </summary>
    public abstract class fPolozkaDZ : AspeBaseControl
    {
        /// <summary>Typ uzlu, pod kterým server položku vrací (VratDatovouZakladnu).</summary>
        protected abstract TYP_UZLU TypPolozky { get; }
        /// <summary>Tabulka položek (d_hmoty, d_profese, d_stroje, d_ostatni).</summary>
        protected abstract string Tabulka { get; }

        /// <summary>Cenové úrovně (kod, znacka, nazev) z FormDZ, pro názvy úrovní v mřížce cen.</summary>
        public DataSet dsCU;
        /// <summary>Panel drží neuložené změny.</summary>
        public bool ZMENENO;

        private int kod = -1;
        private DataSet ds;
        private bool nacitaSe;
        private ImodulDatoveZakladny modulDZ;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblZnacka;
        private Label lblNazev;
        private Label lblPopis;
        private TextBox tbZnacka;
        private TextBox tbNazev;
        private TextBox tbPopis;
        private DataGridView dgCU;

        protected fPolozkaDZ()
        {
            this.InitializeComponent();
            base.Visible = false;
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lblZnacka = new Label();
            this.lblNazev = new Label();
            this.lblPopis = new Label();
            this.tbZnacka = new TextBox();
            this.tbNazev = new TextBox();
            this.tbPopis = new TextBox();
            this.dgCU = new DataGridView();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.Height = 114;
            this.lblZnacka.Text = AspeClient.StringResource.GetString("strZnacka");
            this.lblNazev.Text = AspeClient.StringResource.GetString("strNazev");
            this.lblPopis.Text = AspeClient.StringResource.GetString("strPopis");
            foreach (Label l in new Label[] { this.lblZnacka, this.lblNazev, this.lblPopis })
            {
                l.Dock = DockStyle.Fill;
                l.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            }
            this.tbZnacka.Dock = DockStyle.Fill;
            this.tbNazev.Dock = DockStyle.Fill;
            this.tbPopis.Dock = DockStyle.Fill;
            this.tbPopis.Multiline = true;
            this.tableLayoutPanel1.Controls.Add(this.lblZnacka, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbZnacka, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblNazev, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbNazev, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPopis, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tbPopis, 1, 2);
            this.tbZnacka.TextChanged += new EventHandler(this.tbChanged);
            this.tbNazev.TextChanged += new EventHandler(this.tbChanged);
            this.tbPopis.TextChanged += new EventHandler(this.tbChanged);
            this.dgCU.Dock = DockStyle.Fill;
            this.dgCU.AllowUserToAddRows = false;
            this.dgCU.AllowUserToDeleteRows = false;
            this.dgCU.CellValueChanged += new DataGridViewCellEventHandler(this.dgCU_CellValueChanged);
            this.Controls.Add(this.dgCU);
            this.Controls.Add(this.tableLayoutPanel1);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public void forceNacti()
        {
            this.nactiData();
        }

        /// <summary>Po vložení nové položky (FormDZ.novaBegin) se položka načítá stejně.</summary>
        public void forceNacti(bool insertion)
        {
            this.nactiData();
        }

        public bool forceUloz(bool force)
        {
            this.tbZnacka.Focus();
            return this.ulozData(force);
        }

        /// <summary>
        /// Zahodí změny: uložená položka se načte znovu ze serveru, nová (nikdy neuložená) jen ztratí příznak změny.
        /// </summary>
        public void forceStorno()
        {
            this.ZMENENO = false;
            if (this.kod != -1)
            {
                this.nactiData();
            }
        }

        /// <summary>
        /// Načte položku z Tagu (kod = zdroj kopie, kodPredch = uzel, kam se kopíruje) a udělá z ní
        /// neuloženou novou položku: příští uložení ji založí pod uzlem kodPredch.
        /// </summary>
        public void NactiJakoKopii()
        {
            this.nactiData();
            if (this.ds == null)
            {
                return;
            }
            this.kod = -1;
            DataSet nova = this.ds.Clone();
            foreach (DataTable t in this.ds.Tables)
            {
                foreach (DataRow r in t.Rows)
                {
                    DataRow n = nova.Tables[t.TableName].Rows.Add(r.ItemArray);
                    if (t.Columns.Contains("kod"))
                    {
                        n["kod"] = -1;
                    }
                }
            }
            this.ds = nova;
            this.dgCU.DataSource = this.ds.Tables.Count > 1 ? this.ds.Tables[1] : null;
            this.ZMENENO = true;
            this.zmenFormular();
        }

        private void nactiData()
        {
            this.nacitaSe = true;
            this.ZMENENO = false;
            stNodAgr uzel = base.Tag as stNodAgr;
            if (uzel == null)
            {
                this.nacitaSe = false;
                return;
            }
            this.kod = uzel.kod;
            this.modulDZ = SharedObjectsDZ.ModulDatoveZakladny;
            if (this.modulDZ == null)
            {
                this.nacitaSe = false;
                return;
            }
            if (this.kod == -1)
            {
                this.ds = this.modulDZ.VratPrazdnouVetu(this.Tabulka);
            }
            else
            {
                IDatoveZakladny iDZ = this.modulDZ.VratDatovouZakladnu(this.TypPolozky, this.kod);
                this.ds = (iDZ != null) ? iDZ.VratVlastnosti() : null;
            }
            if (this.ds != null && this.ds.Tables.Count > 0 && this.ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = this.ds.Tables[0].Rows[0];
                this.tbZnacka.Text = row["znacka"].ToString();
                this.tbNazev.Text = row["nazev"].ToString();
                this.tbPopis.Text = row.Table.Columns.Contains("popis") ? row["popis"].ToString() : "";
            }
            this.nactiCeny();
            this.nacitaSe = false;
            this.zmenFormular();
        }

        /// <summary>
        /// Ceny položky v cenových úrovních (tabulka 1: k_cen_uroven, jc, pc); úroveň se ukazuje
        /// jménem z dsCU, editují se jen ceny.
        /// </summary>
        private void nactiCeny()
        {
            this.dgCU.Columns.Clear();
            this.dgCU.AutoGenerateColumns = true;
            this.dgCU.DataSource = (this.ds != null && this.ds.Tables.Count > 1) ? this.ds.Tables[1] : null;
            if (this.dgCU.DataSource == null)
            {
                return;
            }
            foreach (DataGridViewColumn c in this.dgCU.Columns)
            {
                c.Visible = c.DataPropertyName == "jc" || c.DataPropertyName == "pc";
            }
            if (this.dsCU != null && this.dsCU.Tables.Count > 0 && this.dgCU.Columns.Contains("k_cen_uroven"))
            {
                DataGridViewComboBoxColumn uroven = new DataGridViewComboBoxColumn();
                uroven.DataPropertyName = "k_cen_uroven";
                uroven.DataSource = this.dsCU.Tables[0];
                uroven.ValueMember = "kod";
                uroven.DisplayMember = "nazev";
                uroven.ReadOnly = true;
                uroven.HeaderText = AspeClient.StringResource.GetString("strPriceLevel");
                this.dgCU.Columns.Insert(0, uroven);
            }
        }

        /// <summary>
        /// Zapíše změny (bez force se nejdřív zeptá: Ne zahodí změny a vrátí true, Storno vrátí false).
        /// Nová položka se založí pod uzlem z Tagu a FormDZ ji přidá do seznamu.
        /// </summary>
        private bool ulozData(bool force)
        {
            FormDZ hlavni = base.ParentForm as FormDZ;
            if ((hlavni == null || hlavni.Editable) && (this.ZMENENO | force) && this.ds != null && this.modulDZ != null)
            {
                if (!force)
                {
                    switch (MessageBox.Show(AspeClient.StringResource.GetString("strSaveChanges"), AspeClient.StringResource.GetString("strSaveConfirmation"), MessageBoxButtons.YesNoCancel))
                    {
                        case DialogResult.No:
                            this.ZMENENO = false;
                            return true;

                        case DialogResult.Cancel:
                            return false;
                    }
                }
                this.dgCU.EndEdit();
                DataRow row = this.ds.Tables[0].Rows[0];
                row["znacka"] = this.tbZnacka.Text;
                row["nazev"] = this.tbNazev.Text;
                if (row.Table.Columns.Contains("popis"))
                {
                    row["popis"] = this.tbPopis.Text;
                }
                stNodAgr uzel = base.Tag as stNodAgr;
                if (this.kod == -1)
                {
                    // Nová položka: uzel, pod který patří, a datová základna, pak se založí a vrátí kód.
                    if (uzel != null && row.Table.Columns.Contains("k_str_dz"))
                    {
                        row["k_str_dz"] = uzel.kodPredch;
                    }
                    if (hlavni != null && row.Table.Columns.Contains("k_dz"))
                    {
                        row["k_dz"] = hlavni.KodDZ;
                    }
                    DataSet veta = new DataSet();
                    veta.Tables.Add(this.ds.Tables[0].Copy());
                    this.kod = this.modulDZ.ZalozNovouVetu(veta);
                    if (uzel != null)
                    {
                        uzel.kod = this.kod;
                    }
                    if (hlavni != null && this.kod != -1)
                    {
                        hlavni.PridejPolozku(this.kod);
                    }
                }
                else
                {
                    this.modulDZ.UlozData(this.ds);
                }
                this.ZMENENO = false;
                if (this.kod != -1)
                {
                    this.nactiData();
                }
                // Jako editor agregace: seznam okna se po uložení překreslí (nová nebo změněná položka).
                if (hlavni != null)
                {
                    hlavni.ZrusOvladanoGridem();
                }
            }
            this.ZMENENO = false;
            return true;
        }

        private void tbChanged(object sender, EventArgs e)
        {
            if (!this.nacitaSe && !this.ZMENENO)
            {
                this.ZMENENO = true;
                this.zmenFormular();
            }
        }

        private void dgCU_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            this.tbChanged(sender, e);
        }

        private void zmenFormular()
        {
            FormDZ hlavni = base.ParentForm as FormDZ;
            if (hlavni != null)
            {
                hlavni.NastavTlacitkaToolbaru(this.ZMENENO);
            }
        }
    }

    /// <summary>Editační panel hmoty (d_hmoty).</summary>
    public class fHmoty : fPolozkaDZ
    {
        protected override TYP_UZLU TypPolozky { get { return TYP_UZLU.MAT; } }
        protected override string Tabulka { get { return "d_hmoty"; } }
    }

    /// <summary>Editační panel profese (mzdy, d_profese).</summary>
    public class fMzdy : fPolozkaDZ
    {
        protected override TYP_UZLU TypPolozky { get { return TYP_UZLU.MZDA; } }
        protected override string Tabulka { get { return "d_profese"; } }
    }

    /// <summary>Editační panel stroje (d_stroje).</summary>
    public class fStroje : fPolozkaDZ
    {
        protected override TYP_UZLU TypPolozky { get { return TYP_UZLU.STROJ; } }
        protected override string Tabulka { get { return "d_stroje"; } }
    }

    /// <summary>Editační panel ostatních nákladů (d_ostatni).</summary>
    public class fOstatni : fPolozkaDZ
    {
        protected override TYP_UZLU TypPolozky { get { return TYP_UZLU.NAKLAD; } }
        protected override string Tabulka { get { return "d_ostatni"; } }
    }
}
