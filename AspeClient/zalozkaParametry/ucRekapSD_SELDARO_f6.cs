/*
 * Builds and validates the parameters for one report tab attached to a tree node. For an object
 * node, MyInit reads the object type and two dates from the node. It then walks up to the
 * enclosing variant and preloads twelve cost-category lookups from that variant's matrix: six for
 * building objects and six for technology. Finally it fills an object tree from the work-list
 * ancestor. Two Tag conventions tie the steps together: each lookup button's Tag (0 or 1) tells
 * the shared click handlers which set to edit, and each lookup text box's Tag holds the chosen
 * category kod. PovolTisk checks those Tags, and NaplnTabulku copies them, the check boxes and the
 * dates into a one-row parameter table.
 */
namespace AspeClient.zalozkaParametry
{
    using AspeClient.zalozkaParametry.obecne;
    using AspeClient.modulCiselniky;
    using AspeClient.modulCiselniky.pgs;
    using AspeClient.SdileneCtrls.Expander;
    using AspeClient.SdileneCtrls.TextBoxs;
    using AspeClient.ZalozkaVolitelne;
    using AspeSdilene.Enums;
    using AspeServer;
    using AspeServer.Interface;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using AspeClient.SdileneCtrls;

    /// <summary>
    /// Holds two parallel groups of six lookups: one in panelSO for building objects and one in
    /// panelPS for technology. The tree's check state decides which of the two groups is enabled
    /// and which ones printing requires.
    /// </summary>
    public class ucRekapSD_SELDARO_f6 : UserControl, IParametrySestavy
    {
        /// <summary>
        /// пометить
        /// </summary>
        private AspeCheckBox checkBox1;
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private Container components = null;
        /// <summary>
        /// Container for the building-object lookups. It is enabled when typ_objektu is 0 or when
        /// any tree object is checked.
        /// </summary>
        private Panel panelSO;
        private AspePanel asPanelParovaniKamenuKLSO;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private ucStromObjektu ucStromObjektu1;
        /// <summary>
        /// Container for the technology lookups. It is enabled when typ_objektu is 1 or when any
        /// tree object is checked.
        /// </summary>
        private Panel panelPS;
        private AspePanel asPanelParovaniKamenuKLPS;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        /// <summary>
        /// This check box is not shown on this control's own layout at run time. GetOptionalTab
        /// moves it onto the optional tab, and NaplnTabulku writes its state as datum_cas.
        /// </summary>
        private AspeCheckBox chbDatum_cas;
        /// <summary>
        /// 0 means a building object and 1 means technology. It stays 0 unless MyInit reads a
        /// non-null value, and PovolTisk treats every value other than 0 as technology.
        /// </summary>
        private int typ_objektu;
        /// <summary>
        /// Assigned only by MyInit. NastavPSR reads k_sr from it each time a picker is opened.
        /// </summary>
        private IVarianta varianta;
        /// <summary>
        /// Holds dat_nabidky as a short-date string. It stays empty when the node has no such date.
        /// </summary>
        private string zhotovitel_dat = "";
        /// <summary>
        /// Holds dat_zadani as a short-date string. It stays empty when the node has no such date.
        /// </summary>
        private string vypracoval_dat = "";
        /// <summary>
        /// The matrix types loaded in MyInit. fillTextBox filters this set in memory instead of
        /// querying again for each category.
        /// </summary>
        private DataSet dsSR;
        private ucAutoLookUpTextBox ucAutoLookHSV;
        private ucAutoLookUpTextBox ucAutoLookPSV;
        private ucAutoLookUpTextBox ucAutoLookMontaz;
        private ucAutoLookUpTextBox ucAutoLookDodavka;
        private ucAutoLookUpTextBox ucAutoLookOdpady;
        private ucAutoLookUpTextBox ucAutoLookHZS;
        private ucAutoLookUpTextBox ucAutoLookHSV_D;
        private ucAutoLookUpTextBox ucAutoLookPSV_D;
        private ucAutoLookUpTextBox ucAutoLookMontazD;
        private ucAutoLookUpTextBox ucAutoLookDodavkaD;
        private ucAutoLookUpTextBox ucAutoLookOdpadyD;
        private ucAutoLookUpTextBox ucAutoLookHZSD;
        /// <summary>
        /// The node handed to the constructor and returned by VratPrvek. With the parameterless
        /// constructor it remains null.
        /// </summary>
        private IPrvek prvek;
        private Label cislo_sestavy;
        /// <summary>
        /// Leaves the tab uninitialised, with no node, variant or matrix loaded.
        /// </summary>
        public ucRekapSD_SELDARO_f6()
        {
            // Because MyInit is not called here, no button Tags are set and the tree stays empty.
            this.InitializeComponent();
        }

        /// <summary>
        /// Конструктор закладки
        /// </summary>
        public ucRekapSD_SELDARO_f6(IPrvek prvek)
        {
            this.InitializeComponent();
            this.prvek = prvek;
            // Only object nodes get initialised. For any other node, varianta and dsSR stay null,
            // the tree is never filled, and every lookup Tag stays null, so PovolTisk returns
            // false.
            if (prvek.TypPrvku == TYP_UZLU.OBJEKT)
            {
                // MyInit has to run first, because it sets the typ_objektu that the two lines
                // below read.
                this.MyInit(prvek);
                // typ_objektu 0 enables only the building-object panel and 1 only the technology
                // panel. Any other value disables both until an object is checked in the tree.
                this.panelSO.Enabled = this.typ_objektu == 0;
                this.panelPS.Enabled = this.typ_objektu == 1;
            }
        }

        /// <summary>
        /// Adds chbDatum_cas to the optional tab. The labels and combo box are moved right so the
        /// check box fits beside them.
        /// </summary>
        public Control GetOptionalTab()
        {
            Volitelne voln = new Volitelne();
            voln.pridejControl(this.chbDatum_cas, new Point(16,16));
            voln.label1.Location = new Point(180, 16);
            voln.comboBox1.Location = new Point(180, 33);
            return voln;
        }

        public AspeServer.Interface.IPrvek VratPrvek
        {
            get { return (prvek); }
        }

        /// <summary>
        /// получаем типа создаваемого объекта
        /// </summary>
        /// <param name="p"></param>
        private void MyInit(IPrvek p)
        {
            // определяем тип объекта
            try
            {
                // Any exception while reading the property leaves typ_objektu at 0, i.e. a
                // building object. An empty row set or a DBNull keeps the previous value, which is
                // also 0.
                DataSet ds2 = p.VratVlastnosti(new string[] {"typ_objektu"});

                if ((ds2.Tables[0].Rows.Count != 0) && (ds2.Tables[0].Rows[0]["typ_objektu"] != System.DBNull.Value))
                {
                    typ_objektu = Convert.ToInt32(ds2.Tables[0].Rows[0]["typ_objektu"]);
                }
            }
            catch { typ_objektu = 0; }
            IPrvek pp = p;
            // Walks up the parent chain to the first IVarianta. The loop assumes such an ancestor
            // exists; reaching the root without one would dereference a null Parent.
            while (!(pp is IVarianta))
                pp = pp.Parent;
            this.varianta = (IVarianta)pp;
            // The matrix code decides whether any preloading happens at all.
            var kodsr = this.varianta.KodMatriceSR;
            // The lookups are filled only when the variant has an integer matrix code. Otherwise
            // every Tag stays null and printing is refused until the user picks each category.
            if (kodsr is int)
            {
                // Only types used by this matrix with typ_vypoctu = 2 are loaded into dsSR.
                // fillTextBox searches within that set alone.
                var querry = $"select * from c_sr_typy where kod = any(select k_typ_sr from c_sr_pol where k_sr = {kodsr} and typ_vypoctu = 2)";
                // The query result becomes dsSR, and each fillTextBox call below matches against
                // it by znacka.
                var dsTypy = this.varianta.ProvedPrikazVracejiciData(querry);
                this.dsSR = dsTypy;
                // Each button's Tag tells the shared click handlers which set it belongs to: 0 for
                // building objects, 1 for technology. The handlers cast Tag to int, so it has to
                // be set before any click.
                ucAutoLookHSV.buttonVyber.Tag =
                ucAutoLookPSV.buttonVyber.Tag =
                ucAutoLookMontaz.buttonVyber.Tag =
                ucAutoLookDodavka.buttonVyber.Tag =
                ucAutoLookOdpady.buttonVyber.Tag =
                ucAutoLookHZS.buttonVyber.Tag = 0;
                ucAutoLookHSV_D.buttonVyber.Tag =
                ucAutoLookPSV_D.buttonVyber.Tag =
                ucAutoLookMontazD.buttonVyber.Tag =
                ucAutoLookDodavkaD.buttonVyber.Tag =
                ucAutoLookOdpadyD.buttonVyber.Tag =
                ucAutoLookHZSD.buttonVyber.Tag = 1;
                // The B.1 codes fill the building-object lookups and the B.2 codes fill the
                // technology lookups, paired by position. For example, if dsSR holds a row with
                // znacka "B.1.1.1.2.H" and kod 17, ucAutoLookHSV gets Tag 17 and is locked.
                // Without such a row, its Tag stays null.
                this.fillTextBox("B.1.1.1.2.H", ucAutoLookHSV.likeTextBox, ucAutoLookHSV.buttonVyber);
                this.fillTextBox("B.1.1.1.2.P", ucAutoLookPSV.likeTextBox, ucAutoLookPSV.buttonVyber);
                this.fillTextBox("B.1.1.1.2.M", ucAutoLookMontaz.likeTextBox, ucAutoLookMontaz.buttonVyber);
                this.fillTextBox("B.1.1.1.1", ucAutoLookDodavka.likeTextBox, ucAutoLookDodavka.buttonVyber);
                this.fillTextBox("B.1.1.1.3", ucAutoLookOdpady.likeTextBox, ucAutoLookOdpady.buttonVyber);
                this.fillTextBox("B.1.1.1.4", ucAutoLookHZS.likeTextBox, ucAutoLookHZS.buttonVyber);

                this.fillTextBox("B.2.1.1.2.H", ucAutoLookHSV_D.likeTextBox, ucAutoLookHSV_D.buttonVyber);
                this.fillTextBox("B.2.1.1.2.P", ucAutoLookPSV_D.likeTextBox, ucAutoLookPSV_D.buttonVyber);
                this.fillTextBox("B.2.1.1.2.M", ucAutoLookMontazD.likeTextBox, ucAutoLookMontazD.buttonVyber);
                this.fillTextBox("B.2.1.1.1", ucAutoLookDodavkaD.likeTextBox, ucAutoLookDodavkaD.buttonVyber);
                this.fillTextBox("B.2.1.1.3", ucAutoLookOdpadyD.likeTextBox, ucAutoLookOdpadyD.buttonVyber);
                this.fillTextBox("B.2.1.1.4", ucAutoLookHZSD.likeTextBox, ucAutoLookHZSD.buttonVyber);
            }

            // The dates are formatted with the current culture's short date pattern. A missing
            // date leaves an empty string in the parameter table.
            DataSet ds = p.VratVlastnosti(new string[] {"dat_zadani", "dat_nabidky"});
            if (ds != null && ds.Tables[0].Rows.Count != 0)
            {
                if (ds.Tables[0].Rows[0]["dat_zadani"] != System.DBNull.Value)
                    this.vypracoval_dat = ((DateTime)ds.Tables[0].Rows[0]["dat_zadani"]).ToString("d");
                if (ds.Tables[0].Rows[0]["dat_nabidky"] != System.DBNull.Value)
                    this.zhotovitel_dat = ((DateTime)ds.Tables[0].Rows[0]["dat_nabidky"]).ToString("d");
            }

            IPrvek parent = p;
            // Walks up to the work-list node. The object tree is filled only when that node is
            // also an IVarianta.
            while (parent.TypPrvku != TYP_UZLU.SOUPIS_PRACI)
                parent = parent.Parent;
            if (parent is IVarianta)
            {
                // The tree is keyed by the KodVety of the work-list node, read through the IRstrom
                // view of the variant.
                ucStromObjektu1.MyInit(((IRstrom)(parent as IVarianta)).KodVety);
            }
            // Subscribed after the tree is filled, so loading the tree's initial state does not
            // re-enable the panels.
            ucStromObjektu1.OnCheckChanged += new ucStromObjektu.CheckChanged(this.ucStromObjektu1_OnCheckChanged);
        }

        /// <summary>
        /// Takes the first dsSR row whose znacka equals text. A match stores its kod in the TextBox
        /// Tag and locks both the box and its button, so a category found in the matrix cannot be
        /// overridden. With no match, Tag is cleared and the box keeps a "not found" message,
        /// leaving the user to choose.
        /// </summary>
        private void fillTextBox(string text, TextBox tb, Button btn)
        {
            // DataTable.Select filters rows by exact znacka equality, and the code takes the first
            // of any matches.
            var rows = this.dsSR.Tables[0].Select($"znacka = '{text}'");
            if (rows.Length > 0)
            {
                // The direct cast requires the kod column to come back as int. Another numeric
                // type would throw here.
                tb.Tag = (int)rows[0]["kod"];
                // The display text uses the same "znacka - nazev" form that NastavPSR writes after
                // a manual pick.
                tb.Text = rows[0]["znacka"].ToString().Trim() + " - " + rows[0]["nazev"].ToString().Trim();
                tb.ReadOnly = true;
                // Disabling the box means the user cannot reopen the picker through it. Only
                // unmatched categories remain open for manual choice.
                tb.Enabled = false;
                btn.Enabled = false;
            }
            else
            {
                // Setting Tag to null here lets PovolTisk and NaplnTabulku treat the category as
                // missing.
                tb.Tag = null;
                tb.Text = AspeClient.StringResource.GetString("strNenalezeno");
            }
        }

        /// <summary>
        /// передаем галочки для печати
        /// </summary>
        /// <returns></returns>
        public ArrayList GetCheckedObjects()
        {
            // Delegates to the tree. isChecked, and through it PovolTisk and the panel toggling,
            // all rely on this count.
            return (ucStromObjektu1.GetCheckedObjects());
        }

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only components is disposed here. Child controls are disposed by the base
            // UserControl through its Controls collection.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ucRekapSD_SELDARO_f6));

            this.checkBox1 = new AspeCheckBox();
            this.panelSO = new Panel();
            this.asPanelParovaniKamenuKLSO = new AspePanel();
            this.ucAutoLookHZS = new ucAutoLookUpTextBox();
            this.ucAutoLookOdpady = new ucAutoLookUpTextBox();
            this.ucAutoLookDodavka = new ucAutoLookUpTextBox();
            this.ucAutoLookMontaz = new ucAutoLookUpTextBox();
            this.ucAutoLookPSV = new ucAutoLookUpTextBox();
            this.ucAutoLookHSV = new ucAutoLookUpTextBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.panelPS = new Panel();
            this.asPanelParovaniKamenuKLPS = new AspePanel();
            this.ucAutoLookHZSD = new ucAutoLookUpTextBox();
            this.ucAutoLookOdpadyD = new ucAutoLookUpTextBox();
            this.ucAutoLookDodavkaD = new ucAutoLookUpTextBox();
            this.ucAutoLookMontazD = new ucAutoLookUpTextBox();
            this.ucAutoLookPSV_D = new ucAutoLookUpTextBox();
            this.label9 = new Label();
            this.label7 = new Label();
            this.ucAutoLookHSV_D = new ucAutoLookUpTextBox();
            this.label8 = new Label();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.chbDatum_cas = new AspeCheckBox();
            this.ucStromObjektu1 = new ucStromObjektu();
            this.cislo_sestavy = new Label();
            this.panelSO.SuspendLayout();
            this.asPanelParovaniKamenuKLSO.SuspendLayout();
            this.panelPS.SuspendLayout();
            this.asPanelParovaniKamenuKLPS.SuspendLayout();
            this.SuspendLayout();

            // 
            // checkBox1
            // 

            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.BackColor = Color.FromKnownColor(KnownColor.Control);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = false;

            // 
            // panelSO
            // 
            resources.ApplyResources(this.panelSO, "panelSO");
            this.panelSO.Controls.Add(this.asPanelParovaniKamenuKLSO);
            this.panelSO.Name = "panelSO";

            // 
            // asPanelParovaniKamenuKLSO
            // 
            resources.ApplyResources(this.asPanelParovaniKamenuKLSO, "asPanelParovaniKamenuKLSO");
            this.asPanelParovaniKamenuKLSO.BackColor = Color.White;
            this.asPanelParovaniKamenuKLSO.Controls.Add(this.ucAutoLookHZS);
            this.asPanelParovaniKamenuKLSO.Controls.Add(this.ucAutoLookOdpady);
            this.asPanelParovaniKamenuKLSO.Controls.Add(this.ucAutoLookDodavka);
            this.asPanelParovaniKamenuKLSO.Controls.Add(this.ucAutoLookMontaz);
            this.asPanelParovaniKamenuKLSO.Controls.Add(this.ucAutoLookPSV);
            this.asPanelParovaniKamenuKLSO.Controls.Add(this.ucAutoLookHSV);
            this.asPanelParovaniKamenuKLSO.Controls.Add(this.label6);
            this.asPanelParovaniKamenuKLSO.Controls.Add(this.label5);
            this.asPanelParovaniKamenuKLSO.Controls.Add(this.label4);
            this.asPanelParovaniKamenuKLSO.Controls.Add(this.label3);
            this.asPanelParovaniKamenuKLSO.Controls.Add(this.label2);
            this.asPanelParovaniKamenuKLSO.Controls.Add(this.label1);
            this.asPanelParovaniKamenuKLSO.HeaderHeight = 24;
            this.asPanelParovaniKamenuKLSO.HomeLocation = new Point(0, 0);
            this.asPanelParovaniKamenuKLSO.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelParovaniKamenuKLSO.Name = "asPanelParovaniKamenuKLSO";
            this.asPanelParovaniKamenuKLSO.Tag = "X";

            // 
            // ucAutoLookHZS
            // 
            resources.ApplyResources(this.ucAutoLookHZS, "ucAutoLookHZS");
            this.ucAutoLookHZS.BorderColor = Color.FromArgb(204, 204, 204);
            this.ucAutoLookHZS.ExpressionFilter = "";
            this.ucAutoLookHZS.FirstBoxWidth = 110;
            this.ucAutoLookHZS.Name = "ucAutoLookHZS";
            this.ucAutoLookHZS.ReadOnly = false;
            this.ucAutoLookHZS.SecondTextBoxVisible = false;
            this.ucAutoLookHZS.SecondTextExpression = "";
            this.ucAutoLookHZS.typCiselniku = modulCiselniky.TypCiselnika.SR_Typy;
            this.ucAutoLookHZS.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookHZS_OnThreeDotButtonClick);

            // 
            // ucAutoLookOdpady
            // 
            resources.ApplyResources(this.ucAutoLookOdpady, "ucAutoLookOdpady");
            this.ucAutoLookOdpady.BorderColor = Color.FromArgb(204, 204, 204);
            this.ucAutoLookOdpady.ExpressionFilter = "";
            this.ucAutoLookOdpady.FirstBoxWidth = 110;
            this.ucAutoLookOdpady.Name = "ucAutoLookOdpady";
            this.ucAutoLookOdpady.ReadOnly = false;
            this.ucAutoLookOdpady.SecondTextBoxVisible = false;
            this.ucAutoLookOdpady.SecondTextExpression = "";
            this.ucAutoLookOdpady.typCiselniku = modulCiselniky.TypCiselnika.SR_Typy;
            this.ucAutoLookOdpady.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookOdpady_OnThreeDotButtonClick);

            // 
            // ucAutoLookDodavka
            // 
            resources.ApplyResources(this.ucAutoLookDodavka, "ucAutoLookDodavka");
            this.ucAutoLookDodavka.BorderColor = Color.FromArgb(204, 204, 204);
            this.ucAutoLookDodavka.ExpressionFilter = "";
            this.ucAutoLookDodavka.FirstBoxWidth = 110;
            this.ucAutoLookDodavka.Name = "ucAutoLookDodavka";
            this.ucAutoLookDodavka.ReadOnly = false;
            this.ucAutoLookDodavka.SecondTextBoxVisible = false;
            this.ucAutoLookDodavka.SecondTextExpression = "";
            this.ucAutoLookDodavka.typCiselniku = modulCiselniky.TypCiselnika.SR_Typy;
            this.ucAutoLookDodavka.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookDodavka_OnThreeDotButtonClick);

            // 
            // ucAutoLookMontaz
            // 
            resources.ApplyResources(this.ucAutoLookMontaz, "ucAutoLookMontaz");
            this.ucAutoLookMontaz.BorderColor = Color.FromArgb(204, 204, 204);
            this.ucAutoLookMontaz.ExpressionFilter = "";
            this.ucAutoLookMontaz.FirstBoxWidth = 110;
            this.ucAutoLookMontaz.Name = "ucAutoLookMontaz";
            this.ucAutoLookMontaz.ReadOnly = false;
            this.ucAutoLookMontaz.SecondTextBoxVisible = false;
            this.ucAutoLookMontaz.SecondTextExpression = "";
            this.ucAutoLookMontaz.typCiselniku = modulCiselniky.TypCiselnika.SR_Typy;
            this.ucAutoLookMontaz.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookMontaz_OnThreeDotButtonClick);

            // 
            // ucAutoLookPSV
            // 
            resources.ApplyResources(this.ucAutoLookPSV, "ucAutoLookPSV");
            this.ucAutoLookPSV.BorderColor = Color.FromArgb(204, 204, 204);
            this.ucAutoLookPSV.ExpressionFilter = "";
            this.ucAutoLookPSV.FirstBoxWidth = 110;
            this.ucAutoLookPSV.Name = "ucAutoLookPSV";
            this.ucAutoLookPSV.ReadOnly = false;
            this.ucAutoLookPSV.SecondTextBoxVisible = false;
            this.ucAutoLookPSV.SecondTextExpression = "";
            this.ucAutoLookPSV.typCiselniku = modulCiselniky.TypCiselnika.SR_Typy;
            this.ucAutoLookPSV.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookPSV_OnThreeDotButtonClick);

            // 
            // ucAutoLookHSV
            // 
            resources.ApplyResources(this.ucAutoLookHSV, "ucAutoLookHSV");
            this.ucAutoLookHSV.BorderColor = Color.FromArgb(204, 204, 204);
            this.ucAutoLookHSV.ExpressionFilter = "";
            this.ucAutoLookHSV.FirstBoxWidth = 110;
            this.ucAutoLookHSV.Name = "ucAutoLookHSV";
            this.ucAutoLookHSV.ReadOnly = false;
            this.ucAutoLookHSV.SecondTextBoxVisible = false;
            this.ucAutoLookHSV.SecondTextExpression = "";
            this.ucAutoLookHSV.typCiselniku = modulCiselniky.TypCiselnika.SR_Typy;
            this.ucAutoLookHSV.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookHSV_OnThreeDotButtonClick);

            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";

            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";

            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";

            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";

            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";

            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";


            // 
            // panelPS
            // 
            resources.ApplyResources(this.panelPS, "panelPS");
            this.panelPS.Controls.Add(this.asPanelParovaniKamenuKLPS);
            this.panelPS.Name = "panelPS";

            // 
            // asPanelParovaniKamenuKLPS
            // 
            resources.ApplyResources(this.asPanelParovaniKamenuKLPS, "asPanelParovaniKamenuKLPS");
            this.asPanelParovaniKamenuKLPS.BackColor = Color.White;
            this.asPanelParovaniKamenuKLPS.Controls.Add(this.ucAutoLookHZSD);
            this.asPanelParovaniKamenuKLPS.Controls.Add(this.ucAutoLookOdpadyD);
            this.asPanelParovaniKamenuKLPS.Controls.Add(this.ucAutoLookDodavkaD);
            this.asPanelParovaniKamenuKLPS.Controls.Add(this.ucAutoLookMontazD);
            this.asPanelParovaniKamenuKLPS.Controls.Add(this.ucAutoLookPSV_D);
            this.asPanelParovaniKamenuKLPS.Controls.Add(this.label9);
            this.asPanelParovaniKamenuKLPS.Controls.Add(this.label7);
            this.asPanelParovaniKamenuKLPS.Controls.Add(this.ucAutoLookHSV_D);
            this.asPanelParovaniKamenuKLPS.Controls.Add(this.label8);
            this.asPanelParovaniKamenuKLPS.Controls.Add(this.label10);
            this.asPanelParovaniKamenuKLPS.Controls.Add(this.label11);
            this.asPanelParovaniKamenuKLPS.Controls.Add(this.label12);
            this.asPanelParovaniKamenuKLPS.HeaderHeight = 24;
            this.asPanelParovaniKamenuKLPS.HomeLocation = new Point(0, 0);
            this.asPanelParovaniKamenuKLPS.HotTrackStyle = SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelParovaniKamenuKLPS.Name = "asPanelParovaniKamenuKLPS";
            this.asPanelParovaniKamenuKLPS.Tag = "X";

            // 
            // ucAutoLookHZSD
            // 
            resources.ApplyResources(this.ucAutoLookHZSD, "ucAutoLookHZSD");
            this.ucAutoLookHZSD.BorderColor = Color.FromArgb(204, 204, 204);
            this.ucAutoLookHZSD.ExpressionFilter = "";
            this.ucAutoLookHZSD.FirstBoxWidth = 110;
            this.ucAutoLookHZSD.Name = "ucAutoLookHZSD";
            this.ucAutoLookHZSD.ReadOnly = false;
            this.ucAutoLookHZSD.SecondTextBoxVisible = false;
            this.ucAutoLookHZSD.SecondTextExpression = "";
            this.ucAutoLookHZSD.typCiselniku = modulCiselniky.TypCiselnika.SR_Typy;
            this.ucAutoLookHZSD.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookHZS_OnThreeDotButtonClick);

            // 
            // ucAutoLookOdpadyD
            // 
            resources.ApplyResources(this.ucAutoLookOdpadyD, "ucAutoLookOdpadyD");
            this.ucAutoLookOdpadyD.BorderColor = Color.FromArgb(204, 204, 204);
            this.ucAutoLookOdpadyD.ExpressionFilter = "";
            this.ucAutoLookOdpadyD.FirstBoxWidth = 110;
            this.ucAutoLookOdpadyD.Name = "ucAutoLookOdpadyD";
            this.ucAutoLookOdpadyD.ReadOnly = false;
            this.ucAutoLookOdpadyD.SecondTextBoxVisible = false;
            this.ucAutoLookOdpadyD.SecondTextExpression = "";
            this.ucAutoLookOdpadyD.typCiselniku = modulCiselniky.TypCiselnika.SR_Typy;
            this.ucAutoLookOdpadyD.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookOdpady_OnThreeDotButtonClick);

            // 
            // ucAutoLookDodavkaD
            // 
            resources.ApplyResources(this.ucAutoLookDodavkaD, "ucAutoLookDodavkaD");
            this.ucAutoLookDodavkaD.BorderColor = Color.FromArgb(204, 204, 204);
            this.ucAutoLookDodavkaD.ExpressionFilter = "";
            this.ucAutoLookDodavkaD.FirstBoxWidth = 110;
            this.ucAutoLookDodavkaD.Name = "ucAutoLookDodavkaD";
            this.ucAutoLookDodavkaD.ReadOnly = false;
            this.ucAutoLookDodavkaD.SecondTextBoxVisible = false;
            this.ucAutoLookDodavkaD.SecondTextExpression = "";
            this.ucAutoLookDodavkaD.typCiselniku = modulCiselniky.TypCiselnika.SR_Typy;
            this.ucAutoLookDodavkaD.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookDodavka_OnThreeDotButtonClick);

            // 
            // ucAutoLookMontazD
            // 
            resources.ApplyResources(this.ucAutoLookMontazD, "ucAutoLookMontazD");
            this.ucAutoLookMontazD.BorderColor = Color.FromArgb(204, 204, 204);
            this.ucAutoLookMontazD.ExpressionFilter = "";
            this.ucAutoLookMontazD.FirstBoxWidth = 110;
            this.ucAutoLookMontazD.Name = "ucAutoLookMontazD";
            this.ucAutoLookMontazD.ReadOnly = false;
            this.ucAutoLookMontazD.SecondTextBoxVisible = false;
            this.ucAutoLookMontazD.SecondTextExpression = "";
            this.ucAutoLookMontazD.typCiselniku = modulCiselniky.TypCiselnika.SR_Typy;
            this.ucAutoLookMontazD.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookMontaz_OnThreeDotButtonClick);

            // 
            // ucAutoLookPSV_D
            // 
            resources.ApplyResources(this.ucAutoLookPSV_D, "ucAutoLookPSV_D");
            this.ucAutoLookPSV_D.BorderColor = Color.FromArgb(204, 204, 204);
            this.ucAutoLookPSV_D.ExpressionFilter = "";
            this.ucAutoLookPSV_D.FirstBoxWidth = 110;
            this.ucAutoLookPSV_D.Name = "ucAutoLookPSV_D";
            this.ucAutoLookPSV_D.ReadOnly = false;
            this.ucAutoLookPSV_D.SecondTextBoxVisible = false;
            this.ucAutoLookPSV_D.SecondTextExpression = "";
            this.ucAutoLookPSV_D.typCiselniku = modulCiselniky.TypCiselnika.SR_Typy;
            this.ucAutoLookPSV_D.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookPSV_OnThreeDotButtonClick);

            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";

            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";

            // 
            // ucAutoLookHSV_D
            // 
            resources.ApplyResources(this.ucAutoLookHSV_D, "ucAutoLookHSV_D");
            this.ucAutoLookHSV_D.BorderColor = Color.FromArgb(204, 204, 204);
            this.ucAutoLookHSV_D.ExpressionFilter = "";
            this.ucAutoLookHSV_D.FirstBoxWidth = 110;
            this.ucAutoLookHSV_D.Name = "ucAutoLookHSV_D";
            this.ucAutoLookHSV_D.ReadOnly = false;
            this.ucAutoLookHSV_D.SecondTextBoxVisible = false;
            this.ucAutoLookHSV_D.SecondTextExpression = "";
            this.ucAutoLookHSV_D.typCiselniku = modulCiselniky.TypCiselnika.SR_Typy;
            this.ucAutoLookHSV_D.OnThreeDotButtonClick += new ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookHSV_D_OnThreeDotButtonClick);

            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";

            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";

            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";

            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";


            // 
            // chbDatum_cas
            // 
            resources.ApplyResources(this.chbDatum_cas, "chbDatum_cas");
            this.chbDatum_cas.Name = "chbDatum_cas";
            this.chbDatum_cas.Tag = "X";

            // 
            // ucStromObjektu1
            // 
            resources.ApplyResources(this.ucStromObjektu1, "ucStromObjektu1");
            this.ucStromObjektu1.Name = "ucStromObjektu1";

            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = Color.FromArgb(192, 0, 0);
            this.cislo_sestavy.Name = "cislo_sestavy";

            // 
            // ucRekapSD_SELDARO_f6
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.chbDatum_cas);
            this.Controls.Add(this.panelPS);
            this.Controls.Add(this.ucStromObjektu1);
            this.Controls.Add(this.panelSO);
            this.Controls.Add(this.checkBox1);
            this.Name = "ucRekapSD_SELDARO_f6";
            this.panelSO.ResumeLayout(false);
            this.asPanelParovaniKamenuKLSO.ResumeLayout(false);
            this.panelPS.ResumeLayout(false);
            this.asPanelParovaniKamenuKLPS.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Data.DataTable DejParametry()
        {
            // Builds a new table on every call, so the result reflects the control's state at the
            // moment of the call.
            return (NaplnTabulku());
        }

        /// <summary>
        /// Заполняем таблицу параметров
        /// </summary>
        private DataTable NaplnTabulku()
        {
            // The table is named Parametry and always holds exactly one row. Column names and
            // types must match what the report expects, because callers see only this table.
            DataTable dt = new DataTable("Parametry");
            dt.Columns.Add("bez_cen",typeof (string));
            dt.Columns.Add("typ_objektu",typeof (int));
            dt.Columns.Add("HSV_SO",typeof (int));
            dt.Columns.Add("PSV_SO",typeof (int));
            dt.Columns.Add("MON_SO",typeof (int));
            dt.Columns.Add("DOD_SO",typeof (int));
            dt.Columns.Add("ODP_SO",typeof (int));
            dt.Columns.Add("HZS_SO",typeof (int));
            dt.Columns.Add("HSV_PS",typeof (int));
            dt.Columns.Add("PSV_PS",typeof (int));
            dt.Columns.Add("MON_PS",typeof (int));
            dt.Columns.Add("DOD_PS",typeof (int));
            dt.Columns.Add("ODP_PS",typeof (int));
            dt.Columns.Add("HZS_PS",typeof (int));
            dt.Columns.Add("zhotovitel_dat",typeof(string));
            dt.Columns.Add("vypracoval_dat",typeof(string));
            dt.Columns.Add("datum_cas",typeof(string));
            DataRow dr = dt.NewRow();
            // Flags are passed as the strings "true"/"false", not as booleans.
            dr["bez_cen"] = this.checkBox1.Checked ? "true" : "false";
            // The value is written as read from the node, even when tree checks have enabled both
            // panels.
            dr["typ_objektu"] = this.typ_objektu;
            // A category is written only when its Tag holds an int; a missing choice becomes
            // DBNull.
            dr["HSV_SO"] = this.ucAutoLookHSV.likeTextBox.Tag is int ? this.ucAutoLookHSV.likeTextBox.Tag : DBNull.Value;
            dr["PSV_SO"] = this.ucAutoLookPSV.likeTextBox.Tag is int ? this.ucAutoLookPSV.likeTextBox.Tag : DBNull.Value;
            dr["MON_SO"] = this.ucAutoLookMontaz.likeTextBox.Tag is int ? this.ucAutoLookMontaz.likeTextBox.Tag : DBNull.Value;
            dr["DOD_SO"] = this.ucAutoLookDodavka.likeTextBox.Tag is int ? this.ucAutoLookDodavka.likeTextBox.Tag : DBNull.Value;
            dr["ODP_SO"] = this.ucAutoLookOdpady.likeTextBox.Tag is int ? this.ucAutoLookOdpady.likeTextBox.Tag : DBNull.Value;
            dr["HZS_SO"] = this.ucAutoLookHZS.likeTextBox.Tag is int ? this.ucAutoLookHZS.likeTextBox.Tag : DBNull.Value;

            dr["HSV_PS"] = this.ucAutoLookHSV_D.likeTextBox.Tag is int ? this.ucAutoLookHSV_D.likeTextBox.Tag : DBNull.Value;
            dr["PSV_PS"] = this.ucAutoLookPSV_D.likeTextBox.Tag is int ? this.ucAutoLookPSV_D.likeTextBox.Tag : DBNull.Value;
            dr["MON_PS"] = this.ucAutoLookMontazD.likeTextBox.Tag is int ? this.ucAutoLookMontazD.likeTextBox.Tag : DBNull.Value;
            dr["DOD_PS"] = this.ucAutoLookDodavkaD.likeTextBox.Tag is int ? this.ucAutoLookDodavkaD.likeTextBox.Tag : DBNull.Value;
            dr["ODP_PS"] = this.ucAutoLookOdpadyD.likeTextBox.Tag is int ? this.ucAutoLookOdpadyD.likeTextBox.Tag : DBNull.Value;
            dr["HZS_PS"] = this.ucAutoLookHZSD.likeTextBox.Tag is int ? this.ucAutoLookHZSD.likeTextBox.Tag : DBNull.Value;
            // These strings are already formatted by MyInit. An empty string means the node had no
            // date.
            dr["zhotovitel_dat"] = (string)this.zhotovitel_dat;
            dr["vypracoval_dat"] = (string)this.vypracoval_dat;
            // Reflects the check box that GetOptionalTab moved onto the optional tab.
            dr["datum_cas"] = this.chbDatum_cas.Checked ? "true" : "false";
            dt.Rows.Add(dr); 
            return (dt);
        }

        public bool PovolTisk()
        {
            // проверка объекта 
            bool contO = this.ucAutoLookHSV.likeTextBox.Tag is int
                         &&
                         this.ucAutoLookPSV.likeTextBox.Tag is int
                         && this.ucAutoLookMontaz.likeTextBox.Tag is int
                         && this.ucAutoLookDodavka.likeTextBox.Tag is int
                         && this.ucAutoLookOdpady.likeTextBox.Tag is int
                         && this.ucAutoLookHZS.likeTextBox.Tag is int;
            bool contP = this.ucAutoLookHSV_D.likeTextBox.Tag is int
                         &&
                         this.ucAutoLookPSV_D.likeTextBox.Tag is int
                         && this.ucAutoLookMontazD.likeTextBox.Tag is int
                         && this.ucAutoLookDodavkaD.likeTextBox.Tag is int
                         && this.ucAutoLookOdpadyD.likeTextBox.Tag is int
                         && this.ucAutoLookHZSD.likeTextBox.Tag is int;
            // If any object is checked in the tree, both category sets must be complete. Otherwise
            // only the set matching typ_objektu counts, and every value other than 0 is treated as
            // the technology set.
            if (isChecked())
                return (contO && contP);
            // For example, with typ_objektu 1, no tree checks and all six technology Tags set, the
            // method returns true even if the building-object set is empty. Checking one tree
            // object then makes it return false until the building-object set is complete as well.
            return (this.typ_objektu==0 ? contO : contP);
        }

        /// <summary>
        /// Returns a resource key, not the message text itself.
        /// </summary>
        public string TextChyby
        {
            get { return ("strNejsouParametry"); }
        }

        /// <summary>
        /// Opens the category picker, limited to types of the variant's k_sr that are in use with
        /// typ_vypoctu = 2. typ 0 adds the inv_so filter and typ 1 adds inv_ps. Nothing opens when
        /// k_sr is not an int.
        /// </summary>
        private void NastavPSR(Label lbl, TextBox txtText, int typ)
        {
            // k_sr is read afresh from the variant on every call, separately from the KodMatriceSR
            // used for preloading in MyInit.
            var kod = this.varianta.VratVlastnost("k_sr");
            if (kod is int)
            {
                frmCisSRTypy frmCis = new frmCisSRTypy();
                // The picker's filter also requires pouzivat = 1. The MyInit preload query has no
                // such condition, so the picker can offer fewer types than the preload matched.
                frmCis.pgsCisSRTypy1.GridWhere = $"kod = any(SELECT k_typ_sr FROM c_sr_pol where k_sr = {kod} AND pouzivat = 1 AND typ_vypoctu = 2)";
                if (typ == 0)
                    frmCis.pgsCisSRTypy1.GridWhere += " AND inv_so = 1";
                else
                    frmCis.pgsCisSRTypy1.GridWhere += " AND inv_ps = 1";
                // On any result other than OK, the text box keeps both its text and its Tag.
                if (frmCis.ShowDialog() == DialogResult.OK)
                {
                    // A code already held by another TextBox directly in the building-object panel
                    // is rejected, and the target box keeps its old value.
                    foreach (Control ctrl in this.asPanelParovaniKamenuKLSO.Controls)
                    {
                        if ((ctrl is TextBox) && (!ctrl.Equals(txtText))
                            && ((ctrl as TextBox).Tag is int)
                            && (((int)(ctrl as TextBox).Tag) == frmCis.pgsCisSRTypy1.KodVety))
                        {
                            MessageBox.Show(AspeClient.StringResource.GetString("strKamenJenJednou"));
                            return;
                        }
                    }
                    // A manual pick leaves the box enabled, unlike a preloaded match, so the user
                    // can change it again.
                    txtText.Text = frmCis.pgsCisSRTypy1.Veta["znacka"].ToString().Trim() + " - " + frmCis.pgsCisSRTypy1.Veta["nazev"].ToString().Trim();
                    // KodVety goes into Tag, which is what NaplnTabulku and PovolTisk read; the
                    // text is for display only.
                    txtText.Tag = frmCis.pgsCisSRTypy1.KodVety;
                }
            }
        }

        private bool isChecked()
        {
            // Checked objects are counted afresh on every call.
            return (GetCheckedObjects().Count > 0);
        }

        /// <summary>
        /// Uses the same routing as ucAutoLookHSV_OnThreeDotButtonClick: a Tag of 0 targets the
        /// building-object box, and any other int targets the technology box.
        /// </summary>
        private void btnHSV_Click(object sender, EventArgs e)
        {
            if ((int)((sender as Button).Tag) == 0)
                this.NastavPSR(label1, this.ucAutoLookHSV.likeTextBox, 0);
            else
                this.NastavPSR(label1, this.ucAutoLookHSV_D.likeTextBox, 1);
        }

        /// <summary>
        /// Routes by the sender's Tag between ucAutoLookPSV and ucAutoLookPSV_D, in the same way as
        /// the HSV routing.
        /// </summary>
        private void btnPSV_Click(object sender, EventArgs e)
        {
            if ((int)((sender as Button).Tag) == 0)
                this.NastavPSR(label2, this.ucAutoLookPSV.likeTextBox, 0);
            else
                this.NastavPSR(label2, this.ucAutoLookPSV_D.likeTextBox, 1);
        }

        /// <summary>
        /// Routes by the sender's Tag between ucAutoLookMontaz and ucAutoLookMontazD.
        /// </summary>
        private void btnMon_Click(object sender, EventArgs e)
        {
            if ((int)((sender as Button).Tag) == 0)
                this.NastavPSR(label3, this.ucAutoLookMontaz.likeTextBox, 0);
            else
                this.NastavPSR(label3, this.ucAutoLookMontazD.likeTextBox, 1);
        }

        /// <summary>
        /// Routes by the sender's Tag between ucAutoLookDodavka and ucAutoLookDodavkaD.
        /// </summary>
        private void btnDod_Click(object sender, EventArgs e)
        {
            if ((int)((sender as Button).Tag) == 0)
                this.NastavPSR(label4, this.ucAutoLookDodavka.likeTextBox, 0);
            else
                this.NastavPSR(label4, this.ucAutoLookDodavkaD.likeTextBox, 1);
        }

        /// <summary>
        /// Routes by the sender's Tag between ucAutoLookOdpady and ucAutoLookOdpadyD.
        /// </summary>
        private void btnOdpady_Click(object sender, EventArgs e)
        {
            if ((int)((sender as Button).Tag) == 0)
                this.NastavPSR(label5, this.ucAutoLookOdpady.likeTextBox, 0);
            else
                this.NastavPSR(label5, this.ucAutoLookOdpadyD.likeTextBox, 1);
        }

        /// <summary>
        /// Routes by the sender's Tag between ucAutoLookHZS and ucAutoLookHZSD.
        /// </summary>
        private void btnHZS_Click(object sender, EventArgs e)
        {
            if ((int)((sender as Button).Tag) == 0)
                this.NastavPSR(label6, this.ucAutoLookHZS.likeTextBox, 0);
            else
                this.NastavPSR(label6, this.ucAutoLookHZSD.likeTextBox, 1);
        }

        /// <summary>
        /// Checking any object in the tree enables both panels, since the checked objects may be of
        /// either type. Clearing all checks restores the split based on typ_objektu.
        /// </summary>
        private void ucStromObjektu1_OnCheckChanged()
        {
            // For example, with typ_objektu 0, checking one tree object enables panelPS as well.
            // Clearing that check disables panelPS again and leaves only panelSO enabled.
            if (this.isChecked())
            {
                this.panelSO.Enabled = true;
                this.panelPS.Enabled = true;
            }
            else
            {
                this.panelSO.Enabled = this.typ_objektu == 0;
                this.panelPS.Enabled = this.typ_objektu == 1;
            }
        }

        private void ucAutoLookHSV_OnThreeDotButtonClick(object sender)
        {
            // InitializeComponent wires only ucAutoLookHSV to this handler, while its technology
            // twin has a handler with the same body. The Tag of 0 or 1 set in MyInit selects the
            // box either way.
            if ((int)((sender as Button).Tag) == 0)
                this.NastavPSR(label1, this.ucAutoLookHSV.likeTextBox, 0);
            else
                this.NastavPSR(label1, this.ucAutoLookHSV_D.likeTextBox, 1);
        }

        private void ucAutoLookPSV_OnThreeDotButtonClick(object sender)
        {
            // InitializeComponent wires both ucAutoLookPSV and ucAutoLookPSV_D here. Their button
            // Tags of 0 and 1 pick the target box and the inv_so or inv_ps filter.
            if ((int)((sender as Button).Tag) == 0)
                this.NastavPSR(label2, this.ucAutoLookPSV.likeTextBox, 0);
            else
                this.NastavPSR(label2, this.ucAutoLookPSV_D.likeTextBox, 1);
        }

        private void ucAutoLookMontaz_OnThreeDotButtonClick(object sender)
        {
            // Shared by ucAutoLookMontaz and ucAutoLookMontazD. The sender's Tag chooses between
            // them and between the two picker filters.
            if ((int)((sender as Button).Tag) == 0)
                this.NastavPSR(label3, this.ucAutoLookMontaz.likeTextBox, 0);
            else
                this.NastavPSR(label3, this.ucAutoLookMontazD.likeTextBox, 1);
        }

        private void ucAutoLookDodavka_OnThreeDotButtonClick(object sender)
        {
            // Shared by ucAutoLookDodavka and ucAutoLookDodavkaD. A Tag of 0 edits the
            // building-object box, and a Tag of 1 edits the technology box.
            if ((int)((sender as Button).Tag) == 0)
                this.NastavPSR(label4, this.ucAutoLookDodavka.likeTextBox, 0);
            else
                this.NastavPSR(label4, this.ucAutoLookDodavkaD.likeTextBox, 1);
        }

        private void ucAutoLookOdpady_OnThreeDotButtonClick(object sender)
        {
            // Shared by ucAutoLookOdpady and ucAutoLookOdpadyD. The sender's Tag selects the
            // target box and the filter type passed to NastavPSR.
            if ((int)((sender as Button).Tag) == 0)
                this.NastavPSR(label5, this.ucAutoLookOdpady.likeTextBox, 0);
            else
                this.NastavPSR(label5, this.ucAutoLookOdpadyD.likeTextBox, 1);
        }

        private void ucAutoLookHZS_OnThreeDotButtonClick(object sender)
        {
            // Shared by ucAutoLookHZS and ucAutoLookHZSD. The sender's Tag selects both the target
            // box and the typ passed to NastavPSR.
            if ((int)((sender as Button).Tag) == 0)
                this.NastavPSR(label6, this.ucAutoLookHZS.likeTextBox, 0);
            else
                this.NastavPSR(label6, this.ucAutoLookHZSD.likeTextBox, 1);
        }

        /// <summary>
        /// Routes by the sender's Tag, just like ucAutoLookHSV_OnThreeDotButtonClick, so either
        /// handler reaches the right TextBox.
        /// </summary>
        private void ucAutoLookHSV_D_OnThreeDotButtonClick(object sender)
        {
            // ucAutoLookHSV_D's button carries Tag 1 from MyInit, so its clicks reach the else
            // branch and the technology box.
            if ((int)((sender as Button).Tag) == 0)
                this.NastavPSR(label1, this.ucAutoLookHSV.likeTextBox, 0);
            else
                this.NastavPSR(label1, this.ucAutoLookHSV_D.likeTextBox, 1);
        }
    }
}
