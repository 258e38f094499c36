using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.zalozkaParametry
{
	public class ucZmenaSoupMnozOMIIDS : System.Windows.Forms.UserControl, SdileneCtrls.IParametrySestavy , SdileneCtrls.IParametrySestavyDod
	{
		#region Variables
		
		private AspeClient.zalozkaParametry.ucObecnyGridDodatky gridDod;
		private System.Windows.Forms.Panel panel1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo2;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo3;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo4;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBcislo5;
		private AspeClient.SdileneCtrls.Expander.AspePanel groupBox6;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBZeStavby;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBZKorene;
		private AspeClient.SdileneCtrls.Expander.AspePanel groupBox3;
		private AspeClient.SdileneCtrls.Expander.AspePanel groupBox1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox4;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox5;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox3;
		private AspeClient.SdileneCtrls.Expander.AspePanel groupBox4;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton6;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton5;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxMena;
		private AspeClient.SdileneCtrls.Expander.AspePanel groupBox2;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton3;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton4;
		private SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private bool tisknu3=false , tisknu2=false , tisknu4 =false;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox gBPril4;
        private Panel panel2;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanel_Zhotovitel_v_zahlavi;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rB2;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rB1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rB0;
        private System.Windows.Forms.Label cislo_sestavy;
        private int FirmaDodavatel = 1;
        private AspeServer.Interface.IPrvek prvek;
        private bool PouzivatJRBU =false;
		#endregion //variables

		#region Constructors, Destructors, Initialization
		public ucZmenaSoupMnozOMIIDS(AspeServer.Interface.IPrvek prvek,int cisloPriloha)
		{
			
			InitializeComponent();
            this.prvek = prvek;
            switch (cisloPriloha)
            {
                case 5:
                    chBcislo5.Checked = true;
                    cislo_sestavy.Text = "3.13.1";
                    break;
                case 4:
                    chBcislo4.Checked = true;
                    tisknu4 = true;
                    cislo_sestavy.Text = "3.13.2";
                    break;

                case 3:
                    chBcislo3.Checked = true;
                    tisknu3 =true;
                    cislo_sestavy.Text = "3.13.3";
                    break;
                case 2:
                    chBcislo2.Checked = true;
                    tisknu2 = true;
                    cislo_sestavy.Text = "3.13.4";
                    break;
            }
            MyInit(prvek);
		}
        #endregion

        public System.Windows.Forms.Control GetOptionalTab()
        {
            AspeClient.ZalozkaVolitelne.Volitelne obj = new AspeClient.ZalozkaVolitelne.Volitelne();
            obj.pridejControl(this.asPanel_Zhotovitel_v_zahlavi, new System.Drawing.Point(16, 16));
            obj.pridejControl(this.checkBoxMena , new System.Drawing.Point(180, 61));
            obj.label1.Location = new Point(180, 16);
            obj.comboBox1.Location = new Point(180, 33);

            return obj;
        }

        public AspeServer.Interface.IPrvek VratPrvek
        {
            get
            {
                return this.prvek;
            }
        }
        public void FeedbackAppendix2(bool Nastav)
        {
            if (Nastav && tisknu2)
            {this.chBcislo2.Checked= Nastav;}
            else if (!Nastav && tisknu2)
            {
                this.chBcislo2.Checked = false;
                MessageBox.Show(StringResource.GetString("strNeobsahujeData134"));
            }

            if (Nastav && tisknu4)
            { this.chBcislo4.Checked= Nastav; }
            else if (!Nastav && tisknu4)
            {
                this.chBcislo4.Checked = false;
                MessageBox.Show(StringResource.GetString("strNeobsahujeData132"));
            }
           
        }
        public void ZPetnaVazba(bool Nastav)
        {
            if (Nastav && tisknu3)
            { this.chBcislo3.Checked= Nastav; }
            else if (!Nastav && tisknu3)
            {
                this.chBcislo3.Checked = false;
                MessageBox.Show(StringResource.GetString("strNeobsahujeData133"));
            }
        }
		private void MyInit(AspeServer.Interface.IPrvek prvek)
		{
       
            AspeServer.Interface.IPrvek prvek1 = prvek;
            while (prvek1.TypPrvku != AspeSdilene.Enums.TYP_UZLU.VARIANTA)
            {
                prvek1 = prvek1.Parent;
            }
            System.Object oPenizebrat = prvek1.VratVlastnosti(new string[] { "pouzivat_jrbu" }).Tables[0].Rows[0][0];

            if (oPenizebrat is bool)
            {
                PouzivatJRBU = (bool)oPenizebrat;
               
            }
            FirmaDodavatel = Convert.ToInt32(  ((AspeServer.Interface.IVarianta)prvek1).VratVlastnostiZTabulky("g_param",
                new string[] { "typ_firmy" },
                  "typ_firmy>-1").Tables[0].Rows[0]["typ_firmy"]);

            if (chBcislo2.Checked == true && FirmaDodavatel == 0)
            {
                groupBox6.Visible = true;
            }
            else
            {
                groupBox6.Visible = false;
            }

			gridDod = new ucObecnyGridDodatky(prvek,true,PouzivatJRBU,this);
  
			gridDod.button1.Visible=false;
			gridDod.button2.Visible=false;
			gridDod.button3.Visible=false;
			checkBox4.Text=StringResource.GetString("strjenPOlZmenDOd");
			
            Control UctyNG = gridDod;
            panel1.Controls.Clear();

            if (UctyNG != null)
            {
                UctyNG.AutoScrollOffset = new Point(0, 0);
                panel1.Controls.Add(UctyNG);
                UctyNG.Location = new Point(0, 0);
                UctyNG.Dock = DockStyle.Fill;
                
            }
			gridDod.Enablovani(true);
			checkBoxMena.Checked=true;
            
			radioButton5.Text=StringResource.GetString("strAktDod");
			radioButton6.Text=StringResource.GetString("strpredDod");
			gBPril4.Visible=chBcislo4.Checked;
			groupBox6.Visible=chBcislo2.Checked;
            if (AspeClient.Tools.RoleFirmy.TypFirmy()==AspeSdilene.Enums.TYP_FIRMY.INVESTOR)asPanel_Zhotovitel_v_zahlavi.Text =StringResource.GetString("strZahlaviInv");
            else    asPanel_Zhotovitel_v_zahlavi.Text =StringResource.GetString("strZahlaviDod");
		}

        

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucZmenaSoupMnozOMIIDS));
            this.panel1 = new System.Windows.Forms.Panel();
            this.chBcislo2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBcislo3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBcislo4 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBcislo5 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.groupBox6 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rBZeStavby = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rBZKorene = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.groupBox3 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.groupBox1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBox4 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox5 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.groupBox4 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton6 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton5 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.groupBox2 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton4 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.gBPril4 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxMena = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.asPanel_Zhotovitel_v_zahlavi = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rB2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rB1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rB0 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.groupBox6.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.asPanel_Zhotovitel_v_zahlavi.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.panel1.Name = "panel1";
            // 
            // chBcislo2
            // 
            resources.ApplyResources(this.chBcislo2, "chBcislo2");
            this.chBcislo2.Name = "chBcislo2";
            this.chBcislo2.Tag = "X";
            this.chBcislo2.CheckedChanged += new System.EventHandler(this.chBcislo2_CheckedChanged);
            // 
            // chBcislo3
            // 
            resources.ApplyResources(this.chBcislo3, "chBcislo3");
            this.chBcislo3.Name = "chBcislo3";
            this.chBcislo3.Tag = "X";
            this.chBcislo3.CheckedChanged += new System.EventHandler(this.chBcislo3_CheckedChanged);
            // 
            // chBcislo4
            // 
            resources.ApplyResources(this.chBcislo4, "chBcislo4");
            this.chBcislo4.Name = "chBcislo4";
            this.chBcislo4.Tag = "X";
            this.chBcislo4.CheckedChanged += new System.EventHandler(this.chBcislo4_CheckedChanged);
            // 
            // chBcislo5
            // 
            resources.ApplyResources(this.chBcislo5, "chBcislo5");
            this.chBcislo5.Name = "chBcislo5";
            this.chBcislo5.Tag = "X";
            this.chBcislo5.CheckedChanged += new System.EventHandler(this.chBcislo5_CheckedChanged);
            // 
            // groupBox6
            // 
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.BackColor = System.Drawing.Color.White;
            this.groupBox6.Controls.Add(this.rBZeStavby);
            this.groupBox6.Controls.Add(this.rBZKorene);
            this.groupBox6.HeaderHeight = 24;
            this.groupBox6.HomeLocation = new System.Drawing.Point(20, 8);
            this.groupBox6.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Lines;
            this.groupBox6.Name = "groupBox6";
            // 
            // rBZeStavby
            // 
            resources.ApplyResources(this.rBZeStavby, "rBZeStavby");
            this.rBZeStavby.Name = "rBZeStavby";
            this.rBZeStavby.CheckedChanged += new System.EventHandler(this.radioButton23_CheckedChanged);
            // 
            // rBZKorene
            // 
            resources.ApplyResources(this.rBZKorene, "rBZKorene");
            this.rBZKorene.Checked = true;
            this.rBZKorene.Name = "rBZKorene";
            this.rBZKorene.TabStop = true;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackColor = System.Drawing.Color.White;
            this.groupBox3.Controls.Add(this.groupBox1);
            this.groupBox3.Controls.Add(this.checkBox4);
            this.groupBox3.Controls.Add(this.checkBox5);
            this.groupBox3.Controls.Add(this.checkBox3);
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Controls.Add(this.groupBox2);
            this.groupBox3.Controls.Add(this.checkBox1);
            this.groupBox3.HeaderHeight = 24;
            this.groupBox3.HomeLocation = new System.Drawing.Point(6, 8);
            this.groupBox3.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Lines;
            this.groupBox3.Name = "groupBox3";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.HeaderHeight = 24;
            this.groupBox1.HomeLocation = new System.Drawing.Point(14, 35);
            this.groupBox1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Lines;
            this.groupBox1.Name = "groupBox1";
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            // 
            // checkBox4
            // 
            resources.ApplyResources(this.checkBox4, "checkBox4");
            this.checkBox4.Name = "checkBox4";
            // 
            // checkBox5
            // 
            resources.ApplyResources(this.checkBox5, "checkBox5");
            this.checkBox5.Name = "checkBox5";
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Name = "checkBox3";
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.BackColor = System.Drawing.Color.White;
            this.groupBox4.Controls.Add(this.radioButton6);
            this.groupBox4.Controls.Add(this.radioButton5);
            this.groupBox4.HeaderHeight = 24;
            this.groupBox4.HomeLocation = new System.Drawing.Point(14, 131);
            this.groupBox4.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Lines;
            this.groupBox4.Name = "groupBox4";
            // 
            // radioButton6
            // 
            resources.ApplyResources(this.radioButton6, "radioButton6");
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.CheckedChanged += new System.EventHandler(this.radioButton6_CheckedChanged);
            // 
            // radioButton5
            // 
            resources.ApplyResources(this.radioButton5, "radioButton5");
            this.radioButton5.Checked = true;
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.TabStop = true;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.radioButton3);
            this.groupBox2.Controls.Add(this.radioButton4);
            this.groupBox2.HeaderHeight = 24;
            this.groupBox2.HomeLocation = new System.Drawing.Point(162, 35);
            this.groupBox2.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Lines;
            this.groupBox2.Name = "groupBox2";
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Checked = true;
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.TabStop = true;
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.Name = "radioButton4";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            // 
            // gBPril4
            // 
            resources.ApplyResources(this.gBPril4, "gBPril4");
            this.gBPril4.Name = "gBPril4";
            this.gBPril4.UseVisualStyleBackColor = true;
            this.gBPril4.CheckedChanged += new System.EventHandler(this.chBNeschvalZmeny_CheckedChanged);
            // 
            // checkBoxMena
            // 
            resources.ApplyResources(this.checkBoxMena, "checkBoxMena");
            this.checkBoxMena.Name = "checkBoxMena";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.groupBox6);
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Controls.Add(this.checkBoxMena);
            this.panel2.Name = "panel2";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // asPanel_Zhotovitel_v_zahlavi
            // 
            resources.ApplyResources(this.asPanel_Zhotovitel_v_zahlavi, "asPanel_Zhotovitel_v_zahlavi");
            this.asPanel_Zhotovitel_v_zahlavi.BackColor = System.Drawing.Color.White;
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rB2);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rB1);
            this.asPanel_Zhotovitel_v_zahlavi.Controls.Add(this.rB0);
            this.asPanel_Zhotovitel_v_zahlavi.HeaderHeight = 24;
            this.asPanel_Zhotovitel_v_zahlavi.HomeLocation = new System.Drawing.Point(520, 112);
            this.asPanel_Zhotovitel_v_zahlavi.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Lines;
            this.asPanel_Zhotovitel_v_zahlavi.Name = "asPanel_Zhotovitel_v_zahlavi";
            // 
            // rB2
            // 
            resources.ApplyResources(this.rB2, "rB2");
            this.rB2.Name = "rB2";
            // 
            // rB1
            // 
            resources.ApplyResources(this.rB1, "rB1");
            this.rB1.Checked = true;
            this.rB1.Name = "rB1";
            this.rB1.TabStop = true;
            // 
            // rB0
            // 
            resources.ApplyResources(this.rB0, "rB0");
            this.rB0.Name = "rB0";
            // 
            // ucZmenaSoupMnozOMIIDS
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.asPanel_Zhotovitel_v_zahlavi);
            this.Controls.Add(this.gBPril4);
            this.Controls.Add(this.chBcislo5);
            this.Controls.Add(this.chBcislo4);
            this.Controls.Add(this.chBcislo3);
            this.Controls.Add(this.chBcislo2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = "ucZmenaSoupMnozOMIIDS";
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.asPanel_Zhotovitel_v_zahlavi.ResumeLayout(false);
            this.asPanel_Zhotovitel_v_zahlavi.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


		public ArrayList GetCheckedObjects()
		{
			ArrayList polePR=new ArrayList();
			if(checkBox1.Checked)polePR.Add(2);
			if(checkBoxMena.Checked)polePR.Add(3);
			if(checkBox3.Checked)polePR.Add(4);
			if(checkBox4.Checked)polePR.Add(5);
			return polePR;
		}

        

        public DataTable DejParametry()
        {         
            return NaplnTabulku();
        }

        private DataTable NaplnTabulku()
        {
            DataTable dT = new DataTable("Parametry");
            dT.Columns.Add("chci_dodatky", typeof(int[]));
            dT.Columns.Add("Zmena", typeof(string));
            dT.Columns.Add("Zmena_pr", typeof(string));
            dT.Columns.Add("Por_cislo", typeof(string));
            dT.Columns.Add("Tisk_v_mene", typeof(string));
            dT.Columns.Add("Tisk_ceny", typeof(string));
            dT.Columns.Add("Jen_zmenene", typeof(string));
            dT.Columns.Add("Priloha2", typeof(int));
            dT.Columns.Add("Priloha3", typeof(int));
            dT.Columns.Add("Priloha4", typeof(int));
            dT.Columns.Add("Priloha5", typeof(int));
            dT.Columns.Add("Typ_sestavy", typeof(int));
            dT.Columns.Add("akt_dod", typeof(int));
            dT.Columns.Add("tisk_akt", typeof(bool));
            dT.Columns.Add("tisk_vsechny_zmeny", typeof(bool));
            dT.Columns.Add("JRBU_Firma", typeof(bool));
            dT.Columns.Add("JRBU_Stavba", typeof(bool));
            dT.Columns.Add("zarad_neschvalene", typeof(bool));
            dT.Columns.Add("zhotovitel_typ", typeof(int));
            dT.Columns.Add("typ_firmy", typeof(int));
            DataRow dR = dT.NewRow();
            DataTable dTDod = gridDod.DejParametry();
            dR["chci_dodatky"] = dTDod.Rows[0]["chci_dodatky"];
            dR["akt_dod"] = dTDod.Rows[0]["akt_dodatek"];
            dR["Zmena"] = this.radioButton1.Checked ? "true" : "false";
            dR["Zmena_pr"] = this.radioButton3.Checked ? "true" : "false";
            dR["Por_cislo"] = this.checkBox3.Checked ? "true" : "false";
            dR["Tisk_v_mene"] = this.checkBoxMena.Checked ? "true" : "false";
            dR["Tisk_ceny"] = this.checkBox1.Checked ? "false" : "true";
            dR["Jen_zmenene"] = this.checkBox4.Checked ? "true" : "false";
            dR["Priloha2"] = this.chBcislo2.Checked;
            dR["Priloha3"] = this.chBcislo3.Checked;
            dR["Priloha4"] = this.chBcislo4.Checked;
            dR["Priloha5"] = this.chBcislo5.Checked;
            dR["tisk_akt"] = this.radioButton5.Checked;
            dR["tisk_vsechny_zmeny"] = this.checkBox5.Checked;
            dR["JRBU_Firma"] = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.JRBU;
            dR["JRBU_Stavba"] = (this.PouzivatJRBU);
            if (this.groupBox6.Enabled==false)
            {
                dR["zhotovitel_typ"] = 0;
            }
            else
            {
                if (this.rBZeStavby.Checked)
                {
                    dR["zhotovitel_typ"] = 1 ;
                }
                else
                {
                    dR["zhotovitel_typ"] = 2;
                }
            }

            if (this.chBcislo4.Checked)
            {
                dR["zarad_neschvalene"] = this.gBPril4.Checked;
            }
            else
            {
                dR["zarad_neschvalene"] = false;
            }

            if (this.rB0.Checked)
            {
                dR["typ_firmy"] = 0;
            }
            if (this.rB1.Checked)
            {
                dR["typ_firmy"] = 1;
            }
            if (this.rB2.Checked)
            {
                dR["typ_firmy"] = 2;
            }
            dT.Rows.Add(dR);
            return dT;
        }

        public bool PovolTisk()
		{
			if((!chBcislo2.Checked) && (!chBcislo3.Checked) && (!chBcislo4.Checked) && (!chBcislo5.Checked))
			{
                return false;
			}
            return true;
		}
		private void chBcislo5_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chBcislo5.Checked)
			{
				groupBox1.Visible=true;
				groupBox2.Visible=true;
				gBPril4.Checked = false;
				gBPril4.Visible = false;
                groupBox6.Visible = false;
			}
			else
			{
				groupBox1.Visible=false;
				groupBox2.Visible=false;
			}
		}
		
		private void radioButton6_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		public string TextChyby
		{
			get
			{
				return "strNejsouParametry";
			}
		}

      

        private void chBcislo4_CheckedChanged(object sender, EventArgs e)
        {

            if (chBcislo4.Checked)
            {
                gBPril4.Visible = true;
                groupBox1.Visible = false;
                groupBox2.Visible = false;
                groupBox6.Visible = false;
                groupBox3.Visible = false;
            }
            else
            {
                gBPril4.Checked = false;
                gBPril4.Visible = false;
            }
          
        }

        private void chBNeschvalZmeny_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void chBcislo2_CheckedChanged(object sender, EventArgs e)
        {

            if (chBcislo2.Checked)
            {
                if(FirmaDodavatel ==0)
                {
                    groupBox6.Visible = true;
                }
                else
                {
                    groupBox6.Visible = false;
                }
                gBPril4.Checked = false;
                gBPril4.Visible = false;
                groupBox3.Visible = false;
            }

            else
            {
                gBPril4.Visible = false;
                groupBox6.Visible = false;
            }
        }

        private void radioButton23_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chBcislo3_CheckedChanged(object sender, EventArgs e)
        {
            if(chBcislo3.Checked)
            {
                groupBox3.Visible = false;
                groupBox6.Visible = false;
                gBPril4.Visible = false;
            }
        }
    }
}
