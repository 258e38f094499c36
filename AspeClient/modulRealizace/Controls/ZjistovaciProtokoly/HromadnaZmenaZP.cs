/*
 * Lets the user overwrite chosen columns on many protocol rows of one variant at once. The
 * constructors store the variant and the marked list, set up the object selector, and decide
 * whether the valorization option and the supplier lookup are shown and usable. Each field
 * checkbox unlocks one editor. On confirm, button1_Click loads the variant's protocols and drops
 * TELDAREL-approved rows for users without the edit role. It then matches rows by protocol code or
 * object code, writes the ticked fields, accepts the changes and sends the dataset to the server.
 * ZmenaVyberu and ZmenaVyberuO keep the valorization option in step with the selector after
 * construction.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using AspeServer; 
using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.modulCiselniky;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.TabControls;
using System.Resources;
using AspeServer.Interface;
using System.Data;
using AspeClient.modulAspe;
using System.Configuration;

namespace AspeClient.modulRealizace.Controls.ZjistovaciProtokoly
{
	/// <summary>
	/// Summary description for HromadnaZmenaZP.
	/// </summary>
	public class HromadnaZmenaZP : AspeBaseForm
	{
		/// <summary>
		/// Stays null because InitializeComponent never assigns it, so Dispose skips it and only
		/// the base class disposes.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Every server call goes through this variant. Its KodVety seeds the selector and the
        /// member query, its Parent supplies typ_sdruzeni, and it returns the protocol dataset. The
        /// constructors dereference it at once, so it must not be null.
        /// </summary>
        private IVarianta varianta = null;
        // seznam oznacenych grafickych objektu
        System.Collections.ArrayList OznaceneList=null;
        // typ sdruzeni
        private int typSdruzeni = 0;

        /// <summary>
        /// Its vyberZeSeznamu flag decides how button1_Click reads the selected codes: as protocol
        /// codes in list mode, or as object codes otherwise. The designer starts it in list mode
        /// with KodObjektu -1.
        /// </summary>
        private SdileneCtrls.VyberObjektu vyberObjektu1;
        private SdileneCtrls.TabControls.AspeTabControl2 tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private SdileneCtrls.Expander.DropDownPanel DropDownTretiPodpis;
        private SdileneCtrls.Expander.DropDownPanel dropDownPolozkyCerp;
        private SdileneCtrls.Expander.DropDownPanel dropDownZjistovak;
        private SdileneCtrls.Expander.DropDownPanel dropDownObchUd;
        private SdileneCtrls.Expander.DropDownPanel dropDownMist;
        /// <summary>
        /// Editors are paired with checkboxes by their handlers, not by number: checkBox12 drives
        /// textBox11, checkBox13 drives textBox12, checkBox15 to checkBox17 drive textBox13 to
        /// textBox15, and checkBox19 drives textBox16.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeTextBox textBox10;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox10;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox11;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox12;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox13;
        private SdileneCtrls.TextBoxs.AspeTextBox textBox9;
        private SdileneCtrls.TextBoxs.AspeTextBox textBox8;
        private SdileneCtrls.TextBoxs.AspeTextBox textBox7;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox8;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox9;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox7;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox6;
        private SdileneCtrls.TextBoxs.AspeTextBox textBox6;
        private SdileneCtrls.TextBoxs.AspeTextBox textBox5;
        private SdileneCtrls.TextBoxs.AspeTextBox textBox4;
        private SdileneCtrls.TextBoxs.AspeTextBox textBox3;
        private SdileneCtrls.TextBoxs.AspeTextBox textBox2;
        private SdileneCtrls.TextBoxs.AspeTextBox textBox1;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox5;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox4;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox3;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox2;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox14;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox15;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox16;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox17;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox18;
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBox19;
        private Button button1;
        private Button button2;
        /// <summary>
        /// checkBox11 unlocks this partner lookup, and button1_Click writes its KodX into k_ing_st.
        /// </summary>
        public ucAutoLookUpTextBox ucAutoLookUpTextBox_Partneri;
        private SdileneCtrls.TextBoxs.AspeTextBox textBox11;
        private SdileneCtrls.TextBoxs.AspeTextBox textBox12;
        private SdileneCtrls.TextBoxs.AspeTextBox textBox13;
        private SdileneCtrls.TextBoxs.AspeTextBox textBox14;
        private SdileneCtrls.TextBoxs.AspeTextBox textBox15;
        private SdileneCtrls.TextBoxs.AspeTextBox textBox16;
        /// <summary>
        /// checkBox18 unlocks this lookup, and its KodX goes to k_investor. The label of checkBox18
        /// is replaced at runtime from the strSpravceInv resource.
        /// </summary>
        private ucAutoLookUpTextBox ucAutoLookUpTextBoxInvestor;
        /// <summary>
        /// checkBox14 unlocks this lookup, which writes k_provadi. It is the only lookup here with
        /// typCiselniku Organizace, and the designer already gives it an empty ExpressionFilter.
        /// </summary>
        private ucAutoLookUpTextBox ucAutoLookSR_Provadi;
        /// <summary>
        /// checkBoxDodavatel unlocks this lookup, which writes k_dodavatel. Its ExpressionFilter
        /// starts null from the designer and is reset to an empty string by every constructor
        /// before NastavFiltr may extend it.
        /// </summary>
        private ucAutoLookUpTextBox ucAutoLookUpDodavatel;
        /// <summary>
        /// The constructors set this and the supplier lookup Visible only when the company type is
        /// OBJ or typ_sdruzeni is 1. No shown code hides them again.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeCheckBox checkBoxDodavatel;
        private Panel panel1;
        /// <summary>
        /// Visible only when the caller passes _ValorZvlast true. When it is visible, enabled and
        /// ticked, button1_Click also updates protocol rows whose object code reads as 0.
        /// </summary>
        private SdileneCtrls.TextBoxs.AspeCheckBox chBVcetneValorZP;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private bool ValorZvlast;

        /// <summary>
        /// Infers list mode from the marked list: a null or empty list switches the selector to
        /// object mode, otherwise its count is shown. The valorization state is computed from the
        /// mode InicializujVariantu left, before that switch can happen.
        /// </summary>
        public HromadnaZmenaZP(IVarianta var, System.Collections.ArrayList _Oznacene, bool _ValorZvlast)
        {
            // Must run first, because every following line reads or writes controls it creates.
            InitializeComponent();

            checkBox18.Text = StringResource.GetString("strSpravceInv");

            varianta = var;
            OznaceneList = _Oznacene;
            ValorZvlast = _ValorZvlast;

            chBVcetneValorZP.Visible = _ValorZvlast;
            // After this call, changes to the selector's mode or object raise ZmenaVyberu or
            // ZmenaVyberuO. Later assignments to the selector in the constructor may therefore
            // re-run that logic.
            vyberObjektuInit(varianta.KodVety);
            // chBVcetneValorZP may only stay usable when choosing by objects with no object picked
            // (KodObjektu below 1). In every other state it is unticked and locked. It is enabled
            // first so that the Checked change is applied before the control is locked again.
            if (vyberObjektu1.vyberZeSeznamu)
            {
                chBVcetneValorZP.Enabled = true;
                chBVcetneValorZP.Checked = false;
                chBVcetneValorZP.Enabled = false;
            }
            else
            {
                if (vyberObjektu1.KodObjektu < 1)
                {
                    chBVcetneValorZP.Enabled = true;
                }
                else
                {
                    chBVcetneValorZP.Enabled = true;
                    chBVcetneValorZP.Checked = false;
                    chBVcetneValorZP.Enabled = false;
                }
            }
            // nebyly oznaceny objekty v seznamu
            if (_Oznacene == null || _Oznacene.Count == 0)
                vyberObjektu1.vyberZeSeznamu = false;
            // nastavime info o poctu
            else
                vyberObjektu1.InfoPoctuPrvkuSeznamu(_Oznacene.Count, TYP_UZLU.ZjistProtoklady);

            //[#16311: Pokud je organizace sdruženíí, pak je nutné mít možnost zadat dodavatele - i v případě, že je jinak firma prODec.]
            typSdruzeni = Convert.ToInt32(((IZakazka)varianta.Parent).VratVlastnost("isnull(typ_sdruzeni,0)"));

            // The filter is reset to an empty string, because the designer leaves it null and
            // NastavFiltr calls TrimEnd on it.
            ucAutoLookUpDodavatel.ExpressionFilter = "";
            // The supplier lookup stays hidden unless the company type is OBJ or the contract is a
            // joint venture (typ_sdruzeni 1). Only for a joint venture is the lookup filtered down
            // to its members.
            if ((int)RoleFirmy.TypFirmy() == (int)TYP_FIRMY.OBJ || typSdruzeni == 1)
            {
                checkBoxDodavatel.Visible = true;
                ucAutoLookUpDodavatel.Visible = true;

                if (typSdruzeni == 1)
                    NastavFiltr();
            }
        }

        /// <summary>
        /// Terms are appended to the current ExpressionFilter, so this relies on the constructor
        /// having just set it to an empty string. Each constructor calls it at most once.
        /// </summary>
        private void NastavFiltr()
        {
            // The filter is built as an OR chain, for example members with codes 5 and 9 give
            // "c_partneri.kod = 5 or c_partneri.kod = 9". If there are no member rows the filter
            // stays empty and the lookup is not restricted. ExpressionFilter must be a non-null
            // string before this runs, because TrimEnd is called on it.
            DataSet Ds = varianta.VratClenoveSdruzeni(varianta.KodVety);
            // Uses table 0 of the dataset VratClenoveSdruzeni returns for the variant's KodVety.
            // Each row's "kod" value is concatenated as it is.
            foreach (DataRow dr in Ds.Tables[0].Rows)
            {
                // TrimEnd(null) removes trailing whitespace, so a filter of only spaces also
                // counts as empty. The first member term is therefore written without a leading
                // "or".
                if (ucAutoLookUpDodavatel.ExpressionFilter.TrimEnd(null) == string.Empty)
                    ucAutoLookUpDodavatel.ExpressionFilter = "c_partneri.kod = " + dr["kod"];
                else
                    ucAutoLookUpDodavatel.ExpressionFilter = ucAutoLookUpDodavatel.ExpressionFilter + " or c_partneri.kod = " + dr["kod"];
            }
        }

        /// <summary>
        /// Unlike the first constructor, the caller states list mode directly. When vyberZeSeznamu
        /// is false the marked list is still stored, but button1_Click then asks the selector for
        /// object codes instead.
        /// </summary>
        public HromadnaZmenaZP(IVarianta var, System.Collections.ArrayList _Oznacene, bool _ValorZvlast, bool vyberZeSeznamu)
        {
            InitializeComponent();

            checkBox18.Text = StringResource.GetString("strSpravceInv");

            varianta = var;
            OznaceneList = _Oznacene;
            ValorZvlast = _ValorZvlast;

            chBVcetneValorZP.Visible = _ValorZvlast;
            vyberObjektuInit(varianta.KodVety);
            if (vyberObjektu1.vyberZeSeznamu)
            {
                chBVcetneValorZP.Enabled = true;
                chBVcetneValorZP.Checked = false;
                chBVcetneValorZP.Enabled = false;
            }
            else
            {
                if (vyberObjektu1.KodObjektu < 1)
                {
                    chBVcetneValorZP.Enabled = true;
                }
                else
                {
                    chBVcetneValorZP.Enabled = true;
                    chBVcetneValorZP.Checked = false;
                    chBVcetneValorZP.Enabled = false;
                }
            }

            // When vyberZeSeznamu is true, _Oznacene must not be null, because its Count is read.
            if (vyberZeSeznamu)
            {
                // nastavime info o poctu
                vyberObjektu1.InfoPoctuPrvkuSeznamu(_Oznacene.Count, TYP_UZLU.ZjistProtoklady);
            }
            else
            {
                // Forces object mode. This can raise ZmenaVyberu, which re-enables the
                // valorization option regardless of the state set just above.
                vyberObjektu1.vyberZeSeznamu = false;
            }

            //[#16311: Pokud je organizace sdruženíí, pak je nutné mít možnost zadat dodavatele - i v případě, že je jinak firma prODec.]
            typSdruzeni = Convert.ToInt32(((IZakazka)varianta.Parent).VratVlastnost("isnull(typ_sdruzeni,0)"));

            // Same reset as in the first constructor. It must come before NastavFiltr, which calls
            // TrimEnd on the filter.
            ucAutoLookUpDodavatel.ExpressionFilter = "";
            if ((int)RoleFirmy.TypFirmy() == (int)TYP_FIRMY.OBJ || typSdruzeni == 1)
            {
                checkBoxDodavatel.Visible = true;
                ucAutoLookUpDodavatel.Visible = true;

                if (typSdruzeni == 1)
                    NastavFiltr();
            }
        }

        /// <summary>
        /// Same as the second constructor, but in object mode it also preselects kodObjektu. In
        /// list mode kodObjektu is ignored.
        /// </summary>
        public HromadnaZmenaZP(IVarianta var, System.Collections.ArrayList _Oznacene, bool _ValorZvlast, bool vyberZeSeznamu, int kodObjektu)
        {
            InitializeComponent();

            checkBox18.Text = StringResource.GetString("strSpravceInv");

            varianta = var;
            OznaceneList = _Oznacene;
            ValorZvlast = _ValorZvlast;

            chBVcetneValorZP.Visible = _ValorZvlast;
            vyberObjektuInit(varianta.KodVety);
            if (vyberObjektu1.vyberZeSeznamu)
            {
                chBVcetneValorZP.Enabled = true;
                chBVcetneValorZP.Checked = false;
                chBVcetneValorZP.Enabled = false;
            }
            else
            {
                if (vyberObjektu1.KodObjektu < 1)
                {
                    chBVcetneValorZP.Enabled = true;
                }
                else
                {
                    chBVcetneValorZP.Enabled = true;
                    chBVcetneValorZP.Checked = false;
                    chBVcetneValorZP.Enabled = false;
                }
            }

            if (vyberZeSeznamu)
            {
                // nastavime info o poctu
                vyberObjektu1.InfoPoctuPrvkuSeznamu(_Oznacene.Count, TYP_UZLU.ZjistProtoklady);
            }
            else
            {
                vyberObjektu1.vyberZeSeznamu = false;
                // The object code is set after list mode is switched off. When it is set, the
                // ZmenaVyberuO handler, which is already attached, can re-evaluate
                // chBVcetneValorZP for the new object.
                vyberObjektu1.KodObjektu = kodObjektu;
            }


            //[#16311: Pokud je organizace sdruženíí, pak je nutné mít možnost zadat dodavatele - i v případě, že je jinak firma prODec.]
            typSdruzeni = Convert.ToInt32(((IZakazka)varianta.Parent).VratVlastnost("isnull(typ_sdruzeni,0)"));

            ucAutoLookUpDodavatel.ExpressionFilter = "";
            // Compares the company role as an int with TYP_FIRMY.OBJ. Either condition shows the
            // supplier controls, but only typSdruzeni 1 filters them.
            if ((int)RoleFirmy.TypFirmy() == (int)TYP_FIRMY.OBJ || typSdruzeni == 1)
            {
                checkBoxDodavatel.Visible = true;
                ucAutoLookUpDodavatel.Visible = true;

                if (typSdruzeni == 1)
                    NastavFiltr();
            }
        }

        /// <summary>
		/// probehne inicializace ctrl.vyberObjektu v podobe jak je teto tride vyhovujici
		/// </summary>
		private void vyberObjektuInit(int kodVety)
		{
			// inicializuje objekt pro vyber objektu
			vyberObjektu1.InicializujVariantu(kodVety, false);
			// vytvorime delegaty pro udalosti OnVybratNeboSeznam a zmenaObjektu
			vyberObjektu1.OnVybratNeboSeznam += new AspeClient.SdileneCtrls.VyberObjektu.VybratNeboSeznamChg(ZmenaVyberu);
			// Both handlers are attached once per constructor call through this method. Neither
			// one is detached in Dispose.
			vyberObjektu1.zmenenObjekt += new AspeClient.SdileneCtrls.VyberObjektu.ZmenaObjektu(ZmenaVyberuO);
		}

        /// <summary>
        /// This runs when switching between list and object selection. In list mode the
        /// valorization option is unticked and locked. In object mode it is re-enabled without
        /// checking whether an object is already picked.
        /// </summary>
        private void ZmenaVyberu(object sender, EventArgs e)
        {
            if (vyberObjektu1.vyberZeSeznamu)
            {
                chBVcetneValorZP.Enabled = true;
                chBVcetneValorZP.Checked = false;
                chBVcetneValorZP.Enabled = false;
            }
            else
            {
                // Checked is not touched here. When coming from list mode it is already false,
                // because the list-mode branch cleared it.
                chBVcetneValorZP.Enabled = true;
            }
        }

		/// <summary>
		/// This runs when the picked object changes and applies the same rule as the constructors:
		/// the option is usable only in object mode with no object chosen.
		/// </summary>
		private void ZmenaVyberuO(object sender, EventArgs e)
		{
            // The object can change in either mode, so the mode is checked again. List mode always
            // ends with the option unticked and locked.
            if (!vyberObjektu1.vyberZeSeznamu)
            {
                if (vyberObjektu1.KodObjektu < 1)
                {
                    chBVcetneValorZP.Enabled = true;
                }
                else
                {
                    chBVcetneValorZP.Enabled = true;
                    chBVcetneValorZP.Checked = false;
                    chBVcetneValorZP.Enabled = false;
                }

            }
            else
            {
                chBVcetneValorZP.Enabled = true;
                chBVcetneValorZP.Checked = false;
                chBVcetneValorZP.Enabled = false;
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components is null in this form, so normally only base.Dispose releases
				// anything.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HromadnaZmenaZP));
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chBVcetneValorZP = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.vyberObjektu1 = new AspeClient.SdileneCtrls.VyberObjektu();
            this.tabControl1 = new AspeClient.SdileneCtrls.TabControls.AspeTabControl2();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dropDownObchUd = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.checkBoxDodavatel = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.ucAutoLookUpDodavatel = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.ucAutoLookUpTextBoxInvestor = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.textBox16 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.checkBox19 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox18 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.dropDownMist = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.ucAutoLookSR_Provadi = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.textBox15 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBox14 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBox13 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.checkBox17 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox16 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox15 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox14 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.DropDownTretiPodpis = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.textBox12 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBox11 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.ucAutoLookUpTextBox_Partneri = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.textBox10 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.checkBox10 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox11 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox12 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox13 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.dropDownZjistovak = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.textBox5 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBox4 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.checkBox5 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox4 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.dropDownPolozkyCerp = new AspeClient.SdileneCtrls.Expander.DropDownPanel();
            this.textBox9 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBox8 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBox7 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.checkBox8 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox9 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox7 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox6 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.textBox6 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.dropDownObchUd.SuspendLayout();
            this.dropDownMist.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.DropDownTretiPodpis.SuspendLayout();
            this.dropDownZjistovak.SuspendLayout();
            this.dropDownPolozkyCerp.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chBVcetneValorZP);
            this.panel1.Controls.Add(this.vyberObjektu1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // chBVcetneValorZP
            // 
            resources.ApplyResources(this.chBVcetneValorZP, "chBVcetneValorZP");
            this.chBVcetneValorZP.Name = "chBVcetneValorZP";
            this.helpProvider.SetShowHelp(this.chBVcetneValorZP, ((bool)(resources.GetObject("chBVcetneValorZP.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBVcetneValorZP, resources.GetString("chBVcetneValorZP.ToolTipTitle"));
            this.chBVcetneValorZP.UseVisualStyleBackColor = true;
            // 
            // vyberObjektu1
            // 
            this.vyberObjektu1.KodObjektu = -1;
            this.vyberObjektu1.KodStavDilu = -1;
            resources.ApplyResources(this.vyberObjektu1, "vyberObjektu1");
            this.vyberObjektu1.Name = "vyberObjektu1";
            this.helpProvider.SetShowHelp(this.vyberObjektu1, ((bool)(resources.GetObject("vyberObjektu1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.vyberObjektu1, resources.GetString("vyberObjektu1.ToolTipTitle"));
            this.vyberObjektu1.VyberJenPoslednichObjektu = false;
            this.vyberObjektu1.VyberObj = true;
            this.vyberObjektu1.VyberVar = true;
            this.vyberObjektu1.vyberZeSeznamu = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.HotTrack = true;
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabControl1, resources.GetString("tabControl1.ToolTipTitle"));
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.helpProvider.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage1, resources.GetString("tabPage1.ToolTipTitle"));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.dropDownObchUd, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.dropDownMist, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTipTitle"));
            // 
            // dropDownObchUd
            // 
            this.dropDownObchUd.Akce = false;
            resources.ApplyResources(this.dropDownObchUd, "dropDownObchUd");
            this.dropDownObchUd.AutoCollapseDelay = -1;
            this.dropDownObchUd.BackColor = System.Drawing.Color.White;
            this.dropDownObchUd.Controls.Add(this.checkBoxDodavatel);
            this.dropDownObchUd.Controls.Add(this.ucAutoLookUpDodavatel);
            this.dropDownObchUd.Controls.Add(this.ucAutoLookUpTextBoxInvestor);
            this.dropDownObchUd.Controls.Add(this.textBox16);
            this.dropDownObchUd.Controls.Add(this.checkBox19);
            this.dropDownObchUd.Controls.Add(this.checkBox18);
            this.dropDownObchUd.EnableHeaderMenu = false;
            this.dropDownObchUd.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Fast;
            this.dropDownObchUd.Expanded = true;
            this.dropDownObchUd.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dropDownObchUd.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownObchUd.HeaderHeight = 24;
            this.dropDownObchUd.HeaderIconNormal = null;
            this.dropDownObchUd.HeaderIconOver = null;
            this.dropDownObchUd.HomeLocation = new System.Drawing.Point(16, 177);
            this.dropDownObchUd.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.dropDownObchUd.ManageControls = false;
            this.dropDownObchUd.Moveable = false;
            this.dropDownObchUd.Name = "dropDownObchUd";
            this.dropDownObchUd.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.dropDownObchUd, ((bool)(resources.GetObject("dropDownObchUd.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownObchUd, resources.GetString("dropDownObchUd.ToolTipTitle"));
            // 
            // checkBoxDodavatel
            // 
            resources.ApplyResources(this.checkBoxDodavatel, "checkBoxDodavatel");
            this.checkBoxDodavatel.Name = "checkBoxDodavatel";
            this.helpProvider.SetShowHelp(this.checkBoxDodavatel, ((bool)(resources.GetObject("checkBoxDodavatel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxDodavatel, resources.GetString("checkBoxDodavatel.ToolTipTitle"));
            this.checkBoxDodavatel.CheckedChanged += new System.EventHandler(this.checkBoxDodavatel_CheckedChanged);
            // 
            // ucAutoLookUpDodavatel
            // 
            resources.ApplyResources(this.ucAutoLookUpDodavatel, "ucAutoLookUpDodavatel");
            this.ucAutoLookUpDodavatel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpDodavatel.ExpressionFilter = null;
            this.ucAutoLookUpDodavatel.FirstBoxWidth = 100;
            this.ucAutoLookUpDodavatel.Name = "ucAutoLookUpDodavatel";
            this.ucAutoLookUpDodavatel.ReadOnly = true;
            this.ucAutoLookUpDodavatel.SecondTextBoxVisible = true;
            this.ucAutoLookUpDodavatel.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpDodavatel, ((bool)(resources.GetObject("ucAutoLookUpDodavatel.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpDodavatel, resources.GetString("ucAutoLookUpDodavatel.ToolTipTitle"));
            this.ucAutoLookUpDodavatel.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Partner;
            // 
            // ucAutoLookUpTextBoxInvestor
            // 
            resources.ApplyResources(this.ucAutoLookUpTextBoxInvestor, "ucAutoLookUpTextBoxInvestor");
            this.ucAutoLookUpTextBoxInvestor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBoxInvestor.ExpressionFilter = null;
            this.ucAutoLookUpTextBoxInvestor.FirstBoxWidth = 100;
            this.ucAutoLookUpTextBoxInvestor.Name = "ucAutoLookUpTextBoxInvestor";
            this.ucAutoLookUpTextBoxInvestor.ReadOnly = true;
            this.ucAutoLookUpTextBoxInvestor.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBoxInvestor.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBoxInvestor, ((bool)(resources.GetObject("ucAutoLookUpTextBoxInvestor.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBoxInvestor, resources.GetString("ucAutoLookUpTextBoxInvestor.ToolTipTitle"));
            this.ucAutoLookUpTextBoxInvestor.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Partner;
            // 
            // textBox16
            // 
            resources.ApplyResources(this.textBox16, "textBox16");
            this.textBox16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox16.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox16.EmptyORFull = true;
            this.textBox16.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox16.MaxLength = 32767;
            this.textBox16.Multiline = false;
            this.textBox16.Name = "textBox16";
            this.textBox16.PasswordChar = '\0';
            this.textBox16.PovinnePole = false;
            this.textBox16.ReadOnly = true;
            this.textBox16.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox16, ((bool)(resources.GetObject("textBox16.ShowHelp"))));
            this.textBox16.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox16.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox16, resources.GetString("textBox16.ToolTipTitle"));
            // 
            // checkBox19
            // 
            resources.ApplyResources(this.checkBox19, "checkBox19");
            this.checkBox19.Name = "checkBox19";
            this.helpProvider.SetShowHelp(this.checkBox19, ((bool)(resources.GetObject("checkBox19.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox19, resources.GetString("checkBox19.ToolTipTitle"));
            this.checkBox19.CheckedChanged += new System.EventHandler(this.checkBox19_CheckedChanged);
            // 
            // checkBox18
            // 
            resources.ApplyResources(this.checkBox18, "checkBox18");
            this.checkBox18.Name = "checkBox18";
            this.helpProvider.SetShowHelp(this.checkBox18, ((bool)(resources.GetObject("checkBox18.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox18, resources.GetString("checkBox18.ToolTipTitle"));
            this.checkBox18.CheckedChanged += new System.EventHandler(this.checkBox18_CheckedChanged);
            // 
            // dropDownMist
            // 
            this.dropDownMist.Akce = false;
            resources.ApplyResources(this.dropDownMist, "dropDownMist");
            this.dropDownMist.AutoCollapseDelay = -1;
            this.dropDownMist.BackColor = System.Drawing.Color.White;
            this.dropDownMist.Controls.Add(this.ucAutoLookSR_Provadi);
            this.dropDownMist.Controls.Add(this.textBox15);
            this.dropDownMist.Controls.Add(this.textBox14);
            this.dropDownMist.Controls.Add(this.textBox13);
            this.dropDownMist.Controls.Add(this.checkBox17);
            this.dropDownMist.Controls.Add(this.checkBox16);
            this.dropDownMist.Controls.Add(this.checkBox15);
            this.dropDownMist.Controls.Add(this.checkBox14);
            this.dropDownMist.EnableHeaderMenu = false;
            this.dropDownMist.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Fast;
            this.dropDownMist.Expanded = true;
            this.dropDownMist.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dropDownMist.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownMist.HeaderHeight = 24;
            this.dropDownMist.HeaderIconNormal = null;
            this.dropDownMist.HeaderIconOver = null;
            this.dropDownMist.HomeLocation = new System.Drawing.Point(16, 12);
            this.dropDownMist.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.dropDownMist.ManageControls = false;
            this.dropDownMist.Moveable = false;
            this.dropDownMist.Name = "dropDownMist";
            this.dropDownMist.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.dropDownMist, ((bool)(resources.GetObject("dropDownMist.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownMist, resources.GetString("dropDownMist.ToolTipTitle"));
            // 
            // ucAutoLookSR_Provadi
            // 
            resources.ApplyResources(this.ucAutoLookSR_Provadi, "ucAutoLookSR_Provadi");
            this.ucAutoLookSR_Provadi.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSR_Provadi.ExpressionFilter = "";
            this.ucAutoLookSR_Provadi.FirstBoxWidth = 112;
            this.ucAutoLookSR_Provadi.Name = "ucAutoLookSR_Provadi";
            this.ucAutoLookSR_Provadi.ReadOnly = true;
            this.ucAutoLookSR_Provadi.SecondTextBoxVisible = true;
            this.ucAutoLookSR_Provadi.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookSR_Provadi, ((bool)(resources.GetObject("ucAutoLookSR_Provadi.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookSR_Provadi, resources.GetString("ucAutoLookSR_Provadi.ToolTipTitle"));
            this.ucAutoLookSR_Provadi.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Organizace;
            // 
            // textBox15
            // 
            resources.ApplyResources(this.textBox15, "textBox15");
            this.textBox15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox15.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox15.EmptyORFull = true;
            this.textBox15.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox15.MaxLength = 32767;
            this.textBox15.Multiline = false;
            this.textBox15.Name = "textBox15";
            this.textBox15.PasswordChar = '\0';
            this.textBox15.PovinnePole = false;
            this.textBox15.ReadOnly = true;
            this.textBox15.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox15, ((bool)(resources.GetObject("textBox15.ShowHelp"))));
            this.textBox15.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox15.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox15, resources.GetString("textBox15.ToolTipTitle"));
            // 
            // textBox14
            // 
            resources.ApplyResources(this.textBox14, "textBox14");
            this.textBox14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox14.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox14.EmptyORFull = true;
            this.textBox14.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox14.MaxLength = 32767;
            this.textBox14.Multiline = false;
            this.textBox14.Name = "textBox14";
            this.textBox14.PasswordChar = '\0';
            this.textBox14.PovinnePole = false;
            this.textBox14.ReadOnly = true;
            this.textBox14.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox14, ((bool)(resources.GetObject("textBox14.ShowHelp"))));
            this.textBox14.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox14.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox14, resources.GetString("textBox14.ToolTipTitle"));
            // 
            // textBox13
            // 
            resources.ApplyResources(this.textBox13, "textBox13");
            this.textBox13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox13.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox13.EmptyORFull = true;
            this.textBox13.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox13.MaxLength = 32767;
            this.textBox13.Multiline = false;
            this.textBox13.Name = "textBox13";
            this.textBox13.PasswordChar = '\0';
            this.textBox13.PovinnePole = false;
            this.textBox13.ReadOnly = true;
            this.textBox13.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox13, ((bool)(resources.GetObject("textBox13.ShowHelp"))));
            this.textBox13.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox13.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox13, resources.GetString("textBox13.ToolTipTitle"));
            // 
            // checkBox17
            // 
            resources.ApplyResources(this.checkBox17, "checkBox17");
            this.checkBox17.Name = "checkBox17";
            this.helpProvider.SetShowHelp(this.checkBox17, ((bool)(resources.GetObject("checkBox17.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox17, resources.GetString("checkBox17.ToolTipTitle"));
            this.checkBox17.CheckedChanged += new System.EventHandler(this.checkBox17_CheckedChanged);
            // 
            // checkBox16
            // 
            resources.ApplyResources(this.checkBox16, "checkBox16");
            this.checkBox16.Name = "checkBox16";
            this.helpProvider.SetShowHelp(this.checkBox16, ((bool)(resources.GetObject("checkBox16.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox16, resources.GetString("checkBox16.ToolTipTitle"));
            this.checkBox16.CheckedChanged += new System.EventHandler(this.checkBox16_CheckedChanged);
            // 
            // checkBox15
            // 
            resources.ApplyResources(this.checkBox15, "checkBox15");
            this.checkBox15.Name = "checkBox15";
            this.helpProvider.SetShowHelp(this.checkBox15, ((bool)(resources.GetObject("checkBox15.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox15, resources.GetString("checkBox15.ToolTipTitle"));
            this.checkBox15.CheckedChanged += new System.EventHandler(this.checkBox15_CheckedChanged);
            // 
            // checkBox14
            // 
            resources.ApplyResources(this.checkBox14, "checkBox14");
            this.checkBox14.Name = "checkBox14";
            this.helpProvider.SetShowHelp(this.checkBox14, ((bool)(resources.GetObject("checkBox14.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox14, resources.GetString("checkBox14.ToolTipTitle"));
            this.checkBox14.CheckedChanged += new System.EventHandler(this.checkBox14_CheckedChanged);
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.tableLayoutPanel2);
            this.tabPage2.Name = "tabPage2";
            this.helpProvider.SetShowHelp(this.tabPage2, ((bool)(resources.GetObject("tabPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tabPage2, resources.GetString("tabPage2.ToolTipTitle"));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.DropDownTretiPodpis, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.dropDownZjistovak, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.dropDownPolozkyCerp, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.tableLayoutPanel2, resources.GetString("tableLayoutPanel2.ToolTipTitle"));
            // 
            // DropDownTretiPodpis
            // 
            this.DropDownTretiPodpis.Akce = false;
            resources.ApplyResources(this.DropDownTretiPodpis, "DropDownTretiPodpis");
            this.DropDownTretiPodpis.AutoCollapseDelay = -1;
            this.DropDownTretiPodpis.BackColor = System.Drawing.Color.White;
            this.DropDownTretiPodpis.Controls.Add(this.textBox12);
            this.DropDownTretiPodpis.Controls.Add(this.textBox11);
            this.DropDownTretiPodpis.Controls.Add(this.ucAutoLookUpTextBox_Partneri);
            this.DropDownTretiPodpis.Controls.Add(this.textBox10);
            this.DropDownTretiPodpis.Controls.Add(this.checkBox10);
            this.DropDownTretiPodpis.Controls.Add(this.checkBox11);
            this.DropDownTretiPodpis.Controls.Add(this.checkBox12);
            this.DropDownTretiPodpis.Controls.Add(this.checkBox13);
            this.DropDownTretiPodpis.EnableHeaderMenu = false;
            this.DropDownTretiPodpis.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Fast;
            this.DropDownTretiPodpis.Expanded = true;
            this.DropDownTretiPodpis.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.DropDownTretiPodpis.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.DropDownTretiPodpis.HeaderHeight = 24;
            this.DropDownTretiPodpis.HeaderIconNormal = null;
            this.DropDownTretiPodpis.HeaderIconOver = null;
            this.DropDownTretiPodpis.HomeLocation = new System.Drawing.Point(16, 370);
            this.DropDownTretiPodpis.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.DropDownTretiPodpis.ManageControls = false;
            this.DropDownTretiPodpis.Moveable = false;
            this.DropDownTretiPodpis.Name = "DropDownTretiPodpis";
            this.DropDownTretiPodpis.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.DropDownTretiPodpis, ((bool)(resources.GetObject("DropDownTretiPodpis.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.DropDownTretiPodpis, resources.GetString("DropDownTretiPodpis.ToolTipTitle"));
            // 
            // textBox12
            // 
            resources.ApplyResources(this.textBox12, "textBox12");
            this.textBox12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox12.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox12.EmptyORFull = true;
            this.textBox12.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox12.MaxLength = 32767;
            this.textBox12.Multiline = false;
            this.textBox12.Name = "textBox12";
            this.textBox12.PasswordChar = '\0';
            this.textBox12.PovinnePole = false;
            this.textBox12.ReadOnly = true;
            this.textBox12.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox12, ((bool)(resources.GetObject("textBox12.ShowHelp"))));
            this.textBox12.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox12.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox12, resources.GetString("textBox12.ToolTipTitle"));
            // 
            // textBox11
            // 
            resources.ApplyResources(this.textBox11, "textBox11");
            this.textBox11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox11.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox11.EmptyORFull = true;
            this.textBox11.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox11.MaxLength = 32767;
            this.textBox11.Multiline = false;
            this.textBox11.Name = "textBox11";
            this.textBox11.PasswordChar = '\0';
            this.textBox11.PovinnePole = false;
            this.textBox11.ReadOnly = true;
            this.textBox11.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox11, ((bool)(resources.GetObject("textBox11.ShowHelp"))));
            this.textBox11.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox11.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox11, resources.GetString("textBox11.ToolTipTitle"));
            // 
            // ucAutoLookUpTextBox_Partneri
            // 
            resources.ApplyResources(this.ucAutoLookUpTextBox_Partneri, "ucAutoLookUpTextBox_Partneri");
            this.ucAutoLookUpTextBox_Partneri.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBox_Partneri.ExpressionFilter = null;
            this.ucAutoLookUpTextBox_Partneri.FirstBoxWidth = 100;
            this.ucAutoLookUpTextBox_Partneri.Name = "ucAutoLookUpTextBox_Partneri";
            this.ucAutoLookUpTextBox_Partneri.ReadOnly = true;
            this.ucAutoLookUpTextBox_Partneri.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox_Partneri.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox_Partneri, ((bool)(resources.GetObject("ucAutoLookUpTextBox_Partneri.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox_Partneri, resources.GetString("ucAutoLookUpTextBox_Partneri.ToolTipTitle"));
            this.ucAutoLookUpTextBox_Partneri.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.Partner;
            this.ucAutoLookUpTextBox_Partneri.Enter += new System.EventHandler(this.ucAutoLookUpTextBox_Partneri_Enter);
            // 
            // textBox10
            // 
            resources.ApplyResources(this.textBox10, "textBox10");
            this.textBox10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox10.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox10.EmptyORFull = true;
            this.textBox10.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox10.MaxLength = 32767;
            this.textBox10.Multiline = false;
            this.textBox10.Name = "textBox10";
            this.textBox10.PasswordChar = '\0';
            this.textBox10.PovinnePole = false;
            this.textBox10.ReadOnly = true;
            this.textBox10.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox10, ((bool)(resources.GetObject("textBox10.ShowHelp"))));
            this.textBox10.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox10.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox10, resources.GetString("textBox10.ToolTipTitle"));
            // 
            // checkBox10
            // 
            resources.ApplyResources(this.checkBox10, "checkBox10");
            this.checkBox10.Name = "checkBox10";
            this.helpProvider.SetShowHelp(this.checkBox10, ((bool)(resources.GetObject("checkBox10.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox10, resources.GetString("checkBox10.ToolTipTitle"));
            this.checkBox10.CheckedChanged += new System.EventHandler(this.checkBox10_CheckedChanged);
            // 
            // checkBox11
            // 
            resources.ApplyResources(this.checkBox11, "checkBox11");
            this.checkBox11.Name = "checkBox11";
            this.helpProvider.SetShowHelp(this.checkBox11, ((bool)(resources.GetObject("checkBox11.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox11, resources.GetString("checkBox11.ToolTipTitle"));
            this.checkBox11.CheckedChanged += new System.EventHandler(this.checkBox11_CheckedChanged);
            // 
            // checkBox12
            // 
            resources.ApplyResources(this.checkBox12, "checkBox12");
            this.checkBox12.Name = "checkBox12";
            this.helpProvider.SetShowHelp(this.checkBox12, ((bool)(resources.GetObject("checkBox12.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox12, resources.GetString("checkBox12.ToolTipTitle"));
            this.checkBox12.CheckedChanged += new System.EventHandler(this.checkBox12_CheckedChanged);
            // 
            // checkBox13
            // 
            resources.ApplyResources(this.checkBox13, "checkBox13");
            this.checkBox13.Name = "checkBox13";
            this.helpProvider.SetShowHelp(this.checkBox13, ((bool)(resources.GetObject("checkBox13.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox13, resources.GetString("checkBox13.ToolTipTitle"));
            this.checkBox13.CheckedChanged += new System.EventHandler(this.checkBox13_CheckedChanged);
            // 
            // dropDownZjistovak
            // 
            this.dropDownZjistovak.Akce = false;
            resources.ApplyResources(this.dropDownZjistovak, "dropDownZjistovak");
            this.dropDownZjistovak.AutoCollapseDelay = -1;
            this.dropDownZjistovak.BackColor = System.Drawing.Color.White;
            this.dropDownZjistovak.Controls.Add(this.textBox5);
            this.dropDownZjistovak.Controls.Add(this.textBox4);
            this.dropDownZjistovak.Controls.Add(this.textBox3);
            this.dropDownZjistovak.Controls.Add(this.textBox2);
            this.dropDownZjistovak.Controls.Add(this.textBox1);
            this.dropDownZjistovak.Controls.Add(this.checkBox5);
            this.dropDownZjistovak.Controls.Add(this.checkBox4);
            this.dropDownZjistovak.Controls.Add(this.checkBox3);
            this.dropDownZjistovak.Controls.Add(this.checkBox2);
            this.dropDownZjistovak.Controls.Add(this.checkBox1);
            this.dropDownZjistovak.EnableHeaderMenu = false;
            this.dropDownZjistovak.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Fast;
            this.dropDownZjistovak.Expanded = true;
            this.dropDownZjistovak.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dropDownZjistovak.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownZjistovak.HeaderHeight = 24;
            this.dropDownZjistovak.HeaderIconNormal = null;
            this.dropDownZjistovak.HeaderIconOver = null;
            this.dropDownZjistovak.HomeLocation = new System.Drawing.Point(16, 12);
            this.dropDownZjistovak.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.dropDownZjistovak.ManageControls = false;
            this.dropDownZjistovak.Moveable = false;
            this.dropDownZjistovak.Name = "dropDownZjistovak";
            this.dropDownZjistovak.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.dropDownZjistovak, ((bool)(resources.GetObject("dropDownZjistovak.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownZjistovak, resources.GetString("dropDownZjistovak.ToolTipTitle"));
            // 
            // textBox5
            // 
            resources.ApplyResources(this.textBox5, "textBox5");
            this.textBox5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox5.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox5.EmptyORFull = true;
            this.textBox5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox5.MaxLength = 32767;
            this.textBox5.Multiline = false;
            this.textBox5.Name = "textBox5";
            this.textBox5.PasswordChar = '\0';
            this.textBox5.PovinnePole = false;
            this.textBox5.ReadOnly = true;
            this.textBox5.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox5, ((bool)(resources.GetObject("textBox5.ShowHelp"))));
            this.textBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox5.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox5, resources.GetString("textBox5.ToolTipTitle"));
            // 
            // textBox4
            // 
            resources.ApplyResources(this.textBox4, "textBox4");
            this.textBox4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox4.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox4.EmptyORFull = true;
            this.textBox4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox4.MaxLength = 32767;
            this.textBox4.Multiline = false;
            this.textBox4.Name = "textBox4";
            this.textBox4.PasswordChar = '\0';
            this.textBox4.PovinnePole = false;
            this.textBox4.ReadOnly = true;
            this.textBox4.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox4, ((bool)(resources.GetObject("textBox4.ShowHelp"))));
            this.textBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox4.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox4, resources.GetString("textBox4.ToolTipTitle"));
            // 
            // textBox3
            // 
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox3.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox3.EmptyORFull = true;
            this.textBox3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox3.MaxLength = 32767;
            this.textBox3.Multiline = false;
            this.textBox3.Name = "textBox3";
            this.textBox3.PasswordChar = '\0';
            this.textBox3.PovinnePole = false;
            this.textBox3.ReadOnly = true;
            this.textBox3.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox3, ((bool)(resources.GetObject("textBox3.ShowHelp"))));
            this.textBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox3.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox3, resources.GetString("textBox3.ToolTipTitle"));
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox2.EmptyORFull = true;
            this.textBox2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox2.MaxLength = 32767;
            this.textBox2.Multiline = false;
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '\0';
            this.textBox2.PovinnePole = false;
            this.textBox2.ReadOnly = true;
            this.textBox2.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox2, ((bool)(resources.GetObject("textBox2.ShowHelp"))));
            this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox2.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox2, resources.GetString("textBox2.ToolTipTitle"));
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox1.EmptyORFull = true;
            this.textBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox1.MaxLength = 32767;
            this.textBox1.Multiline = false;
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '\0';
            this.textBox1.PovinnePole = false;
            this.textBox1.ReadOnly = true;
            this.textBox1.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox1, ((bool)(resources.GetObject("textBox1.ShowHelp"))));
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox1.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox1, resources.GetString("textBox1.ToolTipTitle"));
            // 
            // checkBox5
            // 
            resources.ApplyResources(this.checkBox5, "checkBox5");
            this.checkBox5.Name = "checkBox5";
            this.helpProvider.SetShowHelp(this.checkBox5, ((bool)(resources.GetObject("checkBox5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox5, resources.GetString("checkBox5.ToolTipTitle"));
            this.checkBox5.CheckedChanged += new System.EventHandler(this.checkBox5_CheckedChanged);
            // 
            // checkBox4
            // 
            resources.ApplyResources(this.checkBox4, "checkBox4");
            this.checkBox4.Name = "checkBox4";
            this.helpProvider.SetShowHelp(this.checkBox4, ((bool)(resources.GetObject("checkBox4.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox4, resources.GetString("checkBox4.ToolTipTitle"));
            this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Name = "checkBox3";
            this.helpProvider.SetShowHelp(this.checkBox3, ((bool)(resources.GetObject("checkBox3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox3, resources.GetString("checkBox3.ToolTipTitle"));
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            this.helpProvider.SetShowHelp(this.checkBox2, ((bool)(resources.GetObject("checkBox2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox2, resources.GetString("checkBox2.ToolTipTitle"));
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.helpProvider.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // dropDownPolozkyCerp
            // 
            this.dropDownPolozkyCerp.Akce = false;
            resources.ApplyResources(this.dropDownPolozkyCerp, "dropDownPolozkyCerp");
            this.dropDownPolozkyCerp.AutoCollapseDelay = -1;
            this.dropDownPolozkyCerp.BackColor = System.Drawing.Color.White;
            this.dropDownPolozkyCerp.Controls.Add(this.textBox9);
            this.dropDownPolozkyCerp.Controls.Add(this.textBox8);
            this.dropDownPolozkyCerp.Controls.Add(this.textBox7);
            this.dropDownPolozkyCerp.Controls.Add(this.checkBox8);
            this.dropDownPolozkyCerp.Controls.Add(this.checkBox9);
            this.dropDownPolozkyCerp.Controls.Add(this.checkBox7);
            this.dropDownPolozkyCerp.Controls.Add(this.checkBox6);
            this.dropDownPolozkyCerp.Controls.Add(this.textBox6);
            this.dropDownPolozkyCerp.EnableHeaderMenu = false;
            this.dropDownPolozkyCerp.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Fast;
            this.dropDownPolozkyCerp.Expanded = true;
            this.dropDownPolozkyCerp.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dropDownPolozkyCerp.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.dropDownPolozkyCerp.HeaderHeight = 24;
            this.dropDownPolozkyCerp.HeaderIconNormal = null;
            this.dropDownPolozkyCerp.HeaderIconOver = null;
            this.dropDownPolozkyCerp.HomeLocation = new System.Drawing.Point(16, 205);
            this.dropDownPolozkyCerp.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.dropDownPolozkyCerp.ManageControls = false;
            this.dropDownPolozkyCerp.Moveable = false;
            this.dropDownPolozkyCerp.Name = "dropDownPolozkyCerp";
            this.dropDownPolozkyCerp.RoundedCorners = false;
            this.helpProvider.SetShowHelp(this.dropDownPolozkyCerp, ((bool)(resources.GetObject("dropDownPolozkyCerp.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.dropDownPolozkyCerp, resources.GetString("dropDownPolozkyCerp.ToolTipTitle"));
            // 
            // textBox9
            // 
            resources.ApplyResources(this.textBox9, "textBox9");
            this.textBox9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox9.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox9.EmptyORFull = true;
            this.textBox9.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox9.MaxLength = 32767;
            this.textBox9.Multiline = false;
            this.textBox9.Name = "textBox9";
            this.textBox9.PasswordChar = '\0';
            this.textBox9.PovinnePole = false;
            this.textBox9.ReadOnly = true;
            this.textBox9.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox9, ((bool)(resources.GetObject("textBox9.ShowHelp"))));
            this.textBox9.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox9.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox9, resources.GetString("textBox9.ToolTipTitle"));
            // 
            // textBox8
            // 
            resources.ApplyResources(this.textBox8, "textBox8");
            this.textBox8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox8.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox8.EmptyORFull = true;
            this.textBox8.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox8.MaxLength = 32767;
            this.textBox8.Multiline = false;
            this.textBox8.Name = "textBox8";
            this.textBox8.PasswordChar = '\0';
            this.textBox8.PovinnePole = false;
            this.textBox8.ReadOnly = true;
            this.textBox8.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox8, ((bool)(resources.GetObject("textBox8.ShowHelp"))));
            this.textBox8.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox8.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox8, resources.GetString("textBox8.ToolTipTitle"));
            // 
            // textBox7
            // 
            resources.ApplyResources(this.textBox7, "textBox7");
            this.textBox7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox7.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox7.EmptyORFull = true;
            this.textBox7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox7.MaxLength = 32767;
            this.textBox7.Multiline = false;
            this.textBox7.Name = "textBox7";
            this.textBox7.PasswordChar = '\0';
            this.textBox7.PovinnePole = false;
            this.textBox7.ReadOnly = true;
            this.textBox7.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox7, ((bool)(resources.GetObject("textBox7.ShowHelp"))));
            this.textBox7.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox7.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox7, resources.GetString("textBox7.ToolTipTitle"));
            // 
            // checkBox8
            // 
            resources.ApplyResources(this.checkBox8, "checkBox8");
            this.checkBox8.Name = "checkBox8";
            this.helpProvider.SetShowHelp(this.checkBox8, ((bool)(resources.GetObject("checkBox8.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox8, resources.GetString("checkBox8.ToolTipTitle"));
            this.checkBox8.CheckedChanged += new System.EventHandler(this.checkBox8_CheckedChanged);
            // 
            // checkBox9
            // 
            resources.ApplyResources(this.checkBox9, "checkBox9");
            this.checkBox9.Name = "checkBox9";
            this.helpProvider.SetShowHelp(this.checkBox9, ((bool)(resources.GetObject("checkBox9.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox9, resources.GetString("checkBox9.ToolTipTitle"));
            this.checkBox9.CheckedChanged += new System.EventHandler(this.checkBox9_CheckedChanged);
            // 
            // checkBox7
            // 
            resources.ApplyResources(this.checkBox7, "checkBox7");
            this.checkBox7.Name = "checkBox7";
            this.helpProvider.SetShowHelp(this.checkBox7, ((bool)(resources.GetObject("checkBox7.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox7, resources.GetString("checkBox7.ToolTipTitle"));
            this.checkBox7.CheckedChanged += new System.EventHandler(this.checkBox7_CheckedChanged);
            // 
            // checkBox6
            // 
            resources.ApplyResources(this.checkBox6, "checkBox6");
            this.checkBox6.Name = "checkBox6";
            this.helpProvider.SetShowHelp(this.checkBox6, ((bool)(resources.GetObject("checkBox6.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox6, resources.GetString("checkBox6.ToolTipTitle"));
            this.checkBox6.CheckedChanged += new System.EventHandler(this.checkBox6_CheckedChanged);
            // 
            // textBox6
            // 
            resources.ApplyResources(this.textBox6, "textBox6");
            this.textBox6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox6.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox6.EmptyORFull = true;
            this.textBox6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox6.MaxLength = 32767;
            this.textBox6.Multiline = false;
            this.textBox6.Name = "textBox6";
            this.textBox6.PasswordChar = '\0';
            this.textBox6.PovinnePole = false;
            this.textBox6.ReadOnly = true;
            this.textBox6.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.textBox6, ((bool)(resources.GetObject("textBox6.ShowHelp"))));
            this.textBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox6.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTipTitle(this.textBox6, resources.GetString("textBox6.ToolTipTitle"));
            // 
            // HromadnaZmenaZP
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.button2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tabControl1);
            this.Name = "HromadnaZmenaZP";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.dropDownObchUd.ResumeLayout(false);
            this.dropDownMist.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.DropDownTretiPodpis.ResumeLayout(false);
            this.dropDownZjistovak.ResumeLayout(false);
            this.dropDownPolozkyCerp.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Each field checkbox unlocks its editor only while it is ticked. button1_Click writes a
		/// field only for ticked boxes, so a locked editor means that column is left as it is.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			// Enabled and ReadOnly are switched together. The designer sets every editor ReadOnly,
			// so until its box is ticked an editor only shows text. checkBox1 maps textBox1 to
			// za_zhotovitele.
			if (checkBox1.Checked)
			{
				textBox1.Enabled=true;
				textBox1.ReadOnly=false;
			}
			else
			{
				textBox1.Enabled=false;
				textBox1.ReadOnly=true;
			}
		}

		/// <summary>
		/// checkBox2 unlocks textBox2, whose text goes to za_zhot_f.
		/// </summary>
		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox2.Checked)
			{
				textBox2.Enabled=true;
				textBox2.ReadOnly=false;
			}
			else
			{
				textBox2.Enabled=false;
				textBox2.ReadOnly=true;
			}
		}

		/// <summary>
		/// checkBox3 unlocks textBox3, which is written to za_objednatele.
		/// </summary>
		private void checkBox3_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox3.Checked)
			{
				textBox3.Enabled=true;
				textBox3.ReadOnly=false;
			}
			else
			{
				textBox3.Enabled=false;
				textBox3.ReadOnly=true;
			}
		}

		/// <summary>
		/// checkBox4 unlocks textBox4, which is written to za_obje_f.
		/// </summary>
		private void checkBox4_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox4.Checked)
			{
				textBox4.Enabled=true;
				textBox4.ReadOnly=false;
			}
			else
			{
				textBox4.Enabled=false;
				textBox4.ReadOnly=true;
			}
		}

		/// <summary>
		/// checkBox5 unlocks textBox5, which is written to kde.
		/// </summary>
		private void checkBox5_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox5.Checked)
			{
				textBox5.Enabled=true;
				textBox5.ReadOnly=false;
			}
			else
			{
				textBox5.Enabled=false;
				textBox5.ReadOnly=true;
			}	
		}

		/// <summary>
		/// checkBox6 unlocks textBox6, which is written to za_zhotov2.
		/// </summary>
		private void checkBox6_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox6.Checked)
			{
				textBox6.Enabled=true;
				textBox6.ReadOnly=false;
			}
			else
			{
				textBox6.Enabled=false;
				textBox6.ReadOnly=true;
			}	
		}

		/// <summary>
		/// checkBox7 unlocks textBox7, which is written to za_zhot_f2.
		/// </summary>
		private void checkBox7_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox7.Checked)
			{
				textBox7.Enabled=true;
				textBox7.ReadOnly=false;
			}
			else
			{
				textBox7.Enabled=false;
				textBox7.ReadOnly=true;
			}	
		}

		/// <summary>
		/// checkBox8 unlocks textBox8, which is written to za_objedn2.
		/// </summary>
		private void checkBox8_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox8.Checked)
			{
				textBox8.Enabled=true;
				textBox8.ReadOnly=false;
			}
			else
			{
				textBox8.Enabled=false;
				textBox8.ReadOnly=true;
			}	
		}

		/// <summary>
		/// checkBox9 unlocks textBox9, which is written to za_obje_f2.
		/// </summary>
		private void checkBox9_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox9.Checked)
			{
				textBox9.Enabled=true;
				textBox9.ReadOnly=false;
			}
			else
			{
				textBox9.Enabled=false;
				textBox9.ReadOnly=true;
			}	
		}

		/// <summary>
		/// checkBox10 unlocks textBox10, which is written to ing_popis_f.
		/// </summary>
		private void checkBox10_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox10.Checked)
			{
				textBox10.Enabled=true;
				textBox10.ReadOnly=false;
			}
			else
			{
				textBox10.Enabled=false;
				textBox10.ReadOnly=true;
			}	
		}

		/// <summary>
		/// This one drives the partner lookup, which writes k_ing_st, not a plain text field.
		/// </summary>
		private void checkBox11_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox11.Checked)
			{
				ucAutoLookUpTextBox_Partneri.Enabled=true;
				ucAutoLookUpTextBox_Partneri.ReadOnly=false;
			}
			else
			{
				ucAutoLookUpTextBox_Partneri.Enabled=false;
				ucAutoLookUpTextBox_Partneri.ReadOnly=true;
			}	
		}

		/// <summary>
		/// checkBox12 unlocks textBox11, not textBox12; its text goes to ing_stavby.
		/// </summary>
		private void checkBox12_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox12.Checked)
			{
				textBox11.Enabled=true;
				textBox11.ReadOnly=false;
			}
			else
			{
				textBox11.Enabled=false;
				textBox11.ReadOnly=true;
			}	
		}

		/// <summary>
		/// checkBox13 unlocks textBox12, whose text goes to ing_funkce.
		/// </summary>
		private void checkBox13_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox13.Checked)
			{
				textBox12.Enabled=true;
				textBox12.ReadOnly=false;
			}
			else
			{
				textBox12.Enabled=false;
				textBox12.ReadOnly=true;
			}	
		}

		/// <summary>
		/// checkBox14 unlocks the organisation lookup, whose KodX goes to k_provadi.
		/// </summary>
		private void checkBox14_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox14.Checked)
			{
				ucAutoLookSR_Provadi.Enabled=true;
				ucAutoLookSR_Provadi.ReadOnly=false;
			}
			else
			{
				ucAutoLookSR_Provadi.Enabled=false;
				ucAutoLookSR_Provadi.ReadOnly=true;
			}	
		}

		/// <summary>
		/// checkBox15 unlocks textBox13, which is written to misto_stavby.
		/// </summary>
		private void checkBox15_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox15.Checked)
			{
				textBox13.Enabled=true;
				textBox13.ReadOnly=false;
			}
			else
			{
				textBox13.Enabled=false;
				textBox13.ReadOnly=true;
			}	
		}

		/// <summary>
		/// checkBox16 unlocks textBox14, which is written to okres.
		/// </summary>
		private void checkBox16_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox16.Checked)
			{
				textBox14.Enabled=true;
				textBox14.ReadOnly=false;
			}
			else
			{
				textBox14.Enabled=false;
				textBox14.ReadOnly=true;
			}	
		}

		/// <summary>
		/// checkBox17 unlocks textBox15, which is written to smlouva.
		/// </summary>
		private void checkBox17_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox17.Checked)
			{
				textBox15.Enabled=true;
				textBox15.ReadOnly=false;
			}
			else
			{
				textBox15.Enabled=false;
				textBox15.ReadOnly=true;
			}	
		}

		/// <summary>
		/// checkBox19 unlocks textBox16, which is written to smlouva_objednatel.
		/// </summary>
		private void checkBox19_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox19.Checked)
			{
				textBox16.Enabled=true;
				textBox16.ReadOnly=false;
			}
			else
			{
				textBox16.Enabled=false;
				textBox16.ReadOnly=true;
			}		
		}

		/// <summary>
		/// checkBox18 unlocks the investor lookup, whose KodX goes to k_investor.
		/// </summary>
		private void checkBox18_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox18.Checked)
			{
                ucAutoLookUpTextBoxInvestor.Enabled = true;
                ucAutoLookUpTextBoxInvestor.ReadOnly = false;
			}
			else
			{
                ucAutoLookUpTextBoxInvestor.Enabled = false;
                ucAutoLookUpTextBoxInvestor.ReadOnly = true;
			}		
		}

        /// <summary>
        /// Unlocks the supplier lookup. button1_Click then writes k_dodavatel, or, for a joint
        /// venture, refuses to save while no supplier is chosen.
        /// </summary>
        private void checkBoxDodavatel_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxDodavatel.Checked)
            {
                ucAutoLookUpDodavatel.Enabled = true;
                ucAutoLookUpDodavatel.ReadOnly = false;
            }
            else
            {
                ucAutoLookUpDodavatel.Enabled = false;
                ucAutoLookUpDodavatel.ReadOnly = true;
            }

        }

		/// <summary>
		/// Closes the dialog without saving anything.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Steps run in a fixed order: the supplier check, loading the protocols, the TELDAREL
		/// filter, choosing the codes, rewriting the matched rows, AcceptChanges, sending to the
		/// server, then a result message. The supplier check returns before anything is loaded, so
		/// a refusal costs no server call.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
            //[#16311: Test]
            if (typSdruzeni == 1 && checkBoxDodavatel.Checked)
            {
                // With joint ventures, a ticked supplier box needs a chosen partner. Otherwise the
                // update below would write DBNull into k_dodavatel, so the save is refused before
                // any row is touched.
                if (ucAutoLookUpDodavatel.likeTextBox.KodX == null || ucAutoLookUpDodavatel.likeTextBox.KodX == DBNull.Value)
                {
                    // Shown only in the joint-venture case. For other company types an empty
                    // supplier lookup is accepted and clears k_dodavatel.
                    MessageBox.Show("Je požadována změna dodavatele, ale nový dodavatel není zadán", "Aspe", MessageBoxButtons.OK);
                    return;
                }
            }

			// PocetOprav counts field assignments and PocetProverenych counts rows that received
			// at least one. Only PocetOprav decides which closing message appears.
			int PocetOprav, PocetProverenych;
			PocetOprav=0;
			PocetProverenych=0;
			
			// Every later step works on table 0 of this dataset. That table must contain kod,
			// k_etapa, k_ZP_sdruzeni, teldarel_schvaleno and each column written below.
			System.Data.DataSet ds = (DataSet)varianta.VratZPVarianty();

            // Pokud se nejedná o TELDAREL uživatele, ale uživatel ptoto roli má 
            // je nutno odfiltrovat ty zjišťovací protokoly, které mají zaškrtnuto plo TELDAREL_schváleno
            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL)
            {
                ISecurity sec = AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity;
                // The role is checked in the mode named by the "rezim" app setting. If
                // ModulASPESpravce is not an ISecurity, sec is null and no rows are removed.
                if (sec != null && !sec.RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_edit", ConfigurationSettings.AppSettings["rezim"]))
                {
                    // Protocols already approved under TELDAREL are dropped from the working set when
                    // the current user lacks the REAL_SCHVAL_ZP_edit role in the configured mode.
                    // Because of this, no later step can select or overwrite them. The rows are
                    // collected with Select first and removed afterwards, so the Rows collection
                    // is never changed while it is being enumerated.
                    DataRow[] drsTELDAREL_Schvaleno = ds.Tables[0].Select("teldarel_schvaleno = true");
                    foreach (DataRow drTELDAREL_Schvaleno in drsTELDAREL_Schvaleno)
                    {
                        ds.Tables[0].Rows.Remove(drTELDAREL_Schvaleno);
                    }
                }
            }

            ArrayList oznacene = new ArrayList();
            // The source of the codes decides how the match below reads them: OznaceneList holds
            // protocol codes, while vratKodyObjektu returns object codes.
            if (vyberObjektu1.vyberZeSeznamu)
                oznacene = OznaceneList;
            else
                oznacene = vyberObjektu1.vratKodyObjektu();

			// When oznacene is null, no row is changed. The dataset is still sent and the "no
			// action chosen" message is shown.
			if (oznacene!=null)
			{
		
					// The outer loop runs over the selected codes and the inner loop over every
					// protocol row. The cost is codes times rows, for example 50 codes and 2000
					// rows give 100000 comparisons. In list mode the codes are protocol codes;
					// otherwise they are object codes.
					foreach (int i in oznacene)
						foreach (DataRow row in ds.Tables[0].Rows)
						{
                            // The foreach over oznacene unboxes each entry to int, so both
                            // OznaceneList and vratKodyObjektu must hold ints.
                            int kodObj = GlobalObj.VratJakoIntIDBnull(row["k_etapa"]);
                            // Convert.ToInt32 throws on DBNull, so every protocol row needs a
                            // non-null kod.
                            int kodZP = Convert.ToInt32(row["kod"]);
                            // A protocol row matches in one of three ways: its own code is in the
                            // list when choosing from the list; its object code is in the list
                            // when choosing by objects; or it has no object (k_etapa null or 0)
                            // while the visible, enabled and checked chBVcetneValorZP pulls in
                            // valorization protocols. For the third way there is no comparison
                            // against i, so such a row is rewritten once for every entry in
                            // oznacene, and PocetOprav and PocetProverenych count it that many
                            // times.
                            if ((vyberObjektu1.vyberZeSeznamu && kodZP == i) || ((!vyberObjektu1.vyberZeSeznamu && kodObj == i)) || (chBVcetneValorZP.Visible && chBVcetneValorZP.Enabled && chBVcetneValorZP.Checked && kodObj == 0))
                            {
                                // Comparing PocetOprav before and after the row lets
                                // PocetProverenych count rows that had at least one field set.
                                // PocetOprav counts individual field assignments. For example, 3
                                // ticked fields on 4 rows give PocetOprav 12 and PocetProverenych
                                // 4.
                                int puvodPoc = PocetOprav;
                                // A ticked field copies the editor text even when it is empty.
                                // Ticking a box and leaving its editor blank therefore writes an
                                // empty string into that column of every matched row.
                                if (checkBox1.Checked)
                                {
                                    row["za_zhotovitele"] = textBox1.Text;
                                    PocetOprav += 1;
                                }
                                if (checkBox2.Checked)
                                {
                                    row["za_zhot_f"] = textBox2.Text;
                                    PocetOprav += 1;
                                }
                                if (checkBox3.Checked)
                                {
                                    row["za_objednatele"] = textBox3.Text;
                                    PocetOprav += 1;
                                }
                                if (checkBox4.Checked)
                                {
                                    row["za_obje_f"] = textBox4.Text;
                                    PocetOprav += 1;
                                }
                                if (checkBox5.Checked)
                                {
                                    row["kde"] = textBox5.Text;
                                    PocetOprav += 1;
                                }
                                if (checkBox6.Checked)
                                {
                                    row["za_zhotov2"] = textBox6.Text;
                                    PocetOprav += 1;
                                }
                                if (checkBox7.Checked)
                                {
                                    row["za_zhot_f2"] = textBox7.Text;
                                    PocetOprav += 1;
                                }
                                if (checkBox8.Checked)
                                {
                                    row["za_objedn2"] = textBox8.Text;
                                    PocetOprav += 1;
                                }
                                if (checkBox9.Checked)
                                {
                                    row["za_obje_f2"] = textBox9.Text;
                                    PocetOprav += 1;
                                }
                                if (checkBox10.Checked)
                                {
                                    row["ing_popis_f"] = textBox10.Text;
                                    PocetOprav += 1;
                                }
                                if (checkBox11.Checked)
                                {
                                    // A null KodX is stored as DBNull.Value, because a DataRow
                                    // column does not accept a C# null. Unticking nothing but
                                    // leaving the lookup empty therefore clears the column.
                                    row["k_ing_st"] = ucAutoLookUpTextBox_Partneri.likeTextBox.KodX != null ? ucAutoLookUpTextBox_Partneri.likeTextBox.KodX : DBNull.Value;
                                    PocetOprav += 1;
                                }
                                if (checkBox12.Checked)
                                {
                                    row["ing_stavby"] = textBox11.Text;
                                    PocetOprav += 1;
                                }
                                if (checkBox13.Checked)
                                {
                                    row["ing_funkce"] = textBox12.Text;
                                    PocetOprav += 1;
                                }
                                if (checkBox14.Checked)
                                {
                                    row["k_provadi"] = ucAutoLookSR_Provadi.likeTextBox.KodX != null ? ucAutoLookSR_Provadi.likeTextBox.KodX : DBNull.Value;
                                    PocetOprav += 1;
                                }
                                if (checkBox15.Checked)
                                {
                                    row["misto_stavby"] = textBox13.Text;
                                    PocetOprav += 1;
                                }
                                if (checkBox16.Checked)
                                {
                                    row["okres"] = textBox14.Text;
                                    PocetOprav += 1;
                                }
                                if (checkBox17.Checked)
                                {
                                    row["smlouva"] = textBox15.Text;
                                    PocetOprav += 1;
                                }
                                if (checkBox18.Checked)
                                {
                                    row["k_investor"] = ucAutoLookUpTextBoxInvestor.likeTextBox.KodX != null ? ucAutoLookUpTextBoxInvestor.likeTextBox.KodX : DBNull.Value;
                                    PocetOprav += 1;
                                }
                                if (checkBox19.Checked)
                                {
                                    row["smlouva_objednatel"] = textBox16.Text;
                                    PocetOprav += 1;
                                }

                                //[#16311: Je potřeba zašrktnutí checkBoxDodavatel a typSdruzeni = 1]
                                if (checkBoxDodavatel.Checked)
                                {
                                    // Only the joint-venture case applies the k_ZP_sdruzeni test.
                                    // The button1_Click opening check guarantees that KodX is set
                                    // whenever this branch runs.
                                    if (typSdruzeni == 1)
                                    {
                                        // For a joint venture, the supplier is written only on
                                        // protocols whose k_ZP_sdruzeni is null or below 1. Rows
                                        // that carry that link keep their supplier and add nothing
                                        // to the counters.
                                        if (GlobalObj.VratJakoIntIDBnull(row["k_ZP_sdruzeni"]) < 1)
                                        {
                                            row["k_dodavatel"] = ucAutoLookUpDodavatel.likeTextBox.KodX != null ? ucAutoLookUpDodavatel.likeTextBox.KodX : DBNull.Value;
                                            PocetOprav += 1;
                                        }
                                    }
                                    else
                                    {
                                        // Other company types write the supplier on every matched
                                        // row with no k_ZP_sdruzeni test. A lookup left empty
                                        // stores DBNull.Value, which clears k_dodavatel.
                                        row["k_dodavatel"] = ucAutoLookUpDodavatel.likeTextBox.KodX != null ? ucAutoLookUpDodavatel.likeTextBox.KodX : DBNull.Value;
                                        PocetOprav += 1;
                                    }
                                }

                                if (puvodPoc != PocetOprav)
                                    PocetProverenych += 1;
                            }
						}
			}			

			// AcceptChanges runs before the dataset is sent. After it, every row is in the
			// Unchanged state, so AktualizujZjistProtokoly gets no row-state information and has
			// to work from the current values.
			ds.AcceptChanges();
			// The dataset is sent even when PocetOprav is 0, in which case it is passed unmodified
			// apart from any rows removed by the TELDAREL filter.
			SdileneObjekty.AspeServer.AktualizujZjistProtokoly(ds);
            // The row count is appended straight after the resource text, for example 4 updated
            // rows give that text followed by "4". With no assignments the other message is shown,
            // even though the dataset was already sent.
            if (PocetOprav > 0) MessageBox.Show(StringResource.GetString("strZmenaZPUspesne") + PocetProverenych, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            else MessageBox.Show(StringResource.GetString("strNebylaZvolenaAkce"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Information);			
		}



		/// <summary>
		/// This only loads the protocols and applies the TELDAREL filter. Nothing is changed or sent
		/// afterwards.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			int PocetOprav, PocetProverenych;
			PocetOprav=0;
			PocetProverenych=0;

			System.Data.DataSet ds = (DataSet)varianta.VratZPVarianty();

            // Pokud se nejedná o TELDAREL uživatele, ale uživatel ptoto roli má 
            // je nutno odfiltrovat ty zjišťovací protokoly, které mají zaškrtnuto plo TELDAREL_schváleno
            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL)
            {
                ISecurity sec = AspeClient.Tools.SdileneObjekty.ModulASPESpravce as ISecurity;
                if (sec != null && !sec.RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_edit", ConfigurationSettings.AppSettings["rezim"]))
                {
                    DataRow[] drsTELDAREL_Schvaleno = ds.Tables[0].Select("teldarel_schvaleno = true");
                    foreach (DataRow drTELDAREL_Schvaleno in drsTELDAREL_Schvaleno)
                    {
                        ds.Tables[0].Rows.Remove(drTELDAREL_Schvaleno);
                    }
                }
            }
        }

        /// <summary>
        /// On entry, focus moves to the lookup's selection button. Senders of any other type are
        /// ignored.
        /// </summary>
        private void ucAutoLookUpTextBox_Partneri_Enter(object sender, EventArgs e)
        {
            ucAutoLookUpTextBox ctrl = null;
            if (sender is ucAutoLookUpTextBox)
                ctrl = (ucAutoLookUpTextBox)sender;

            if (ctrl == null)
                return;

            ctrl.buttonVyber.Focus();
        }
    }
}
