using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeServer.Interface;
using AspeClient.ZalozkaVolitelne;
using AspeSdilene.Enums;
namespace AspeClient.zalozkaParametry
{
	public partial class ucFakturace_TORLADOR : UserControl, IParametrySestavy, IParametrySestavyNastaveni
	{
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ucFakturace_TORLADOR));
			this.asPanelTypSestavy = new AspePanel();
			this.radioButton_FA2 = new AspeRadioButton();
			this.radioButton_FA3 = new AspeRadioButton();
			this.radioButton_FA1 = new AspeRadioButton();
			this.asPanelNadpisKRL = new AspePanel();
			this.textBox1 = new AspeTextBox();
			this.rBVolitelny = new AspeRadioButton();
			this.rbKlasNapis = new AspeRadioButton();
			this.asPanelObjednatel = new AspePanel();
			this.rb_objednatel_z_FA = new AspeRadioButton();
			this.rb_objednatel_ze_stavby_h = new AspeRadioButton();
			this.rb_objednatel_z_utvaru_h = new AspeRadioButton();
			this.rb_objednatel_netisknout_h = new AspeRadioButton();
			this.asPanel_zhot_zahlavi_fa = new AspePanel();
			this.rb_zahlavi_z_FA = new AspeRadioButton();
			this.rb_zahlavi_ze_stavby = new AspeRadioButton();
			this.rb_zahlavi_z_utvaru = new AspeRadioButton();
			this.rb_zahlavi_netisknout = new AspeRadioButton();
			this.asPanelJazyk = new AspePanel();
			this.rb_jazyk_C111 = new AspeRadioButton();
			this.rb_jazyk_B111 = new AspeRadioButton();
			this.rb_jazyk_A111 = new AspeRadioButton();
			this.asPanelVlastnostiTisku = new AspePanel();
			this.chBTiskDanDokladu = new AspeCheckBox();
			this.checkBox_VS = new AspeCheckBox();
			this.chBObjednatele = new AspeCheckBox();
			this.chBTiskSpravce = new AspeCheckBox();
			this.chkTiskDPH = new AspeCheckBox();
			this.checkBox_dd = new AspeCheckBox();
			this.checkBox_datum = new AspeCheckBox();
			this.checkBox_stranky = new AspeCheckBox();
			this.asPanel_zhotovitel_hlav = new AspePanel();
			this.rb_zhotovitel_z_FA = new AspeRadioButton();
			this.rb_zhotovitel_ze_stavby_h = new AspeRadioButton();
			this.rb_zhotovitel_z_utvaru_h = new AspeRadioButton();
			this.rb_zhotovitel_netisknout_h = new AspeRadioButton();
			this.panel1 = new Panel();
			this.cislo_sestavy = new Label();
			this.chBBankSpoj = new AspeCheckBox();
			this.asPanelTypSestavy.SuspendLayout();
			this.asPanelNadpisKRL.SuspendLayout();
			this.asPanelObjednatel.SuspendLayout();
			this.asPanel_zhot_zahlavi_fa.SuspendLayout();
			this.asPanelJazyk.SuspendLayout();
			this.asPanelVlastnostiTisku.SuspendLayout();
			this.asPanel_zhotovitel_hlav.SuspendLayout();
			this.panel1.SuspendLayout();
			base.SuspendLayout();
			this.asPanelTypSestavy.BackColor = Color.White;
			this.asPanelTypSestavy.Controls.Add(this.radioButton_FA2);
			this.asPanelTypSestavy.Controls.Add(this.radioButton_FA3);
			this.asPanelTypSestavy.Controls.Add(this.radioButton_FA1);
			resources.ApplyResources(this.asPanelTypSestavy, "asPanelTypSestavy");
			this.asPanelTypSestavy.HeaderHeight = 24;
			this.asPanelTypSestavy.HomeLocation = new Point(16, 16);
			this.asPanelTypSestavy.HotTrackStyle = HotTrackStyle.Gleam;
			this.asPanelTypSestavy.Name = "asPanelTypSestavy";
			resources.ApplyResources(this.radioButton_FA2, "radioButton_FA2");
			this.radioButton_FA2.Name = "radioButton_FA2";
			this.radioButton_FA2.TabStop = true;
			this.radioButton_FA2.Tag = "X";
			this.radioButton_FA2.UseVisualStyleBackColor = true;
			this.radioButton_FA2.CheckedChanged += this.radioButton_FA2_CheckedChanged;
			resources.ApplyResources(this.radioButton_FA3, "radioButton_FA3");
			this.radioButton_FA3.Name = "radioButton_FA3";
			this.radioButton_FA3.Tag = "X";
			this.radioButton_FA3.CheckedChanged += this.radioButton_FA3_CheckedChanged;
			resources.ApplyResources(this.radioButton_FA1, "radioButton_FA1");
			this.radioButton_FA1.Checked = true;
			this.radioButton_FA1.Name = "radioButton_FA1";
			this.radioButton_FA1.TabStop = true;
			this.radioButton_FA1.Tag = "X";
			this.radioButton_FA1.CheckedChanged += this.radioButton_FA1_CheckedChanged;
			this.asPanelNadpisKRL.BackColor = Color.White;
			this.asPanelNadpisKRL.Controls.Add(this.textBox1);
			this.asPanelNadpisKRL.Controls.Add(this.rBVolitelny);
			this.asPanelNadpisKRL.Controls.Add(this.rbKlasNapis);
			resources.ApplyResources(this.asPanelNadpisKRL, "asPanelNadpisKRL");
			this.asPanelNadpisKRL.HeaderHeight = 24;
			this.asPanelNadpisKRL.HomeLocation = new Point(0, 0);
			this.asPanelNadpisKRL.HotTrackStyle = HotTrackStyle.Gleam;
			this.asPanelNadpisKRL.Name = "asPanelNadpisKRL";
			this.textBox1.BackColor = Color.FromArgb(204, 204, 204);
			this.textBox1.BorderColor = Color.FromArgb(204, 204, 204);
			this.textBox1.CharacterCasing = CharacterCasing.Normal;
			this.textBox1.EmptyORFull = true;
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.ForeColor = SystemColors.WindowText;
			this.textBox1.MaxLength = 32767;
			this.textBox1.Multiline = false;
			this.textBox1.Name = "textBox1";
			this.textBox1.PasswordChar = '\0';
			this.textBox1.PovinnePole = false;
			this.textBox1.ReadOnly = false;
			this.textBox1.SelectionStart = 0;
			this.textBox1.TextAlign = HorizontalAlignment.Left;
			this.textBox1.TextBoxColor = SystemColors.Window;
			resources.ApplyResources(this.rBVolitelny, "rBVolitelny");
			this.rBVolitelny.Name = "rBVolitelny";
			this.rBVolitelny.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.rbKlasNapis, "rbKlasNapis");
			this.rbKlasNapis.Checked = true;
			this.rbKlasNapis.Name = "rbKlasNapis";
			this.rbKlasNapis.TabStop = true;
			this.rbKlasNapis.UseVisualStyleBackColor = true;
			this.asPanelObjednatel.BackColor = Color.White;
			this.asPanelObjednatel.Controls.Add(this.rb_objednatel_z_FA);
			this.asPanelObjednatel.Controls.Add(this.rb_objednatel_ze_stavby_h);
			this.asPanelObjednatel.Controls.Add(this.rb_objednatel_z_utvaru_h);
			this.asPanelObjednatel.Controls.Add(this.rb_objednatel_netisknout_h);
			resources.ApplyResources(this.asPanelObjednatel, "asPanelObjednatel");
			this.asPanelObjednatel.HeaderHeight = 24;
			this.asPanelObjednatel.HomeLocation = new Point(0, 238);
			this.asPanelObjednatel.HotTrackStyle = HotTrackStyle.Gleam;
			this.asPanelObjednatel.Name = "asPanelObjednatel";
			resources.ApplyResources(this.rb_objednatel_z_FA, "rb_objednatel_z_FA");
			this.rb_objednatel_z_FA.Name = "rb_objednatel_z_FA";
			this.rb_objednatel_z_FA.TabStop = true;
			this.rb_objednatel_z_FA.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.rb_objednatel_ze_stavby_h, "rb_objednatel_ze_stavby_h");
			this.rb_objednatel_ze_stavby_h.Name = "rb_objednatel_ze_stavby_h";
			resources.ApplyResources(this.rb_objednatel_z_utvaru_h, "rb_objednatel_z_utvaru_h");
			this.rb_objednatel_z_utvaru_h.Checked = true;
			this.rb_objednatel_z_utvaru_h.Name = "rb_objednatel_z_utvaru_h";
			this.rb_objednatel_z_utvaru_h.TabStop = true;
			resources.ApplyResources(this.rb_objednatel_netisknout_h, "rb_objednatel_netisknout_h");
			this.rb_objednatel_netisknout_h.Name = "rb_objednatel_netisknout_h";
			this.asPanel_zhot_zahlavi_fa.BackColor = Color.White;
			this.asPanel_zhot_zahlavi_fa.Controls.Add(this.rb_zahlavi_z_FA);
			this.asPanel_zhot_zahlavi_fa.Controls.Add(this.rb_zahlavi_ze_stavby);
			this.asPanel_zhot_zahlavi_fa.Controls.Add(this.rb_zahlavi_z_utvaru);
			this.asPanel_zhot_zahlavi_fa.Controls.Add(this.rb_zahlavi_netisknout);
			resources.ApplyResources(this.asPanel_zhot_zahlavi_fa, "asPanel_zhot_zahlavi_fa");
			this.asPanel_zhot_zahlavi_fa.HeaderHeight = 24;
			this.asPanel_zhot_zahlavi_fa.HomeLocation = new Point(243, 98);
			this.asPanel_zhot_zahlavi_fa.HotTrackStyle = HotTrackStyle.Gleam;
			this.asPanel_zhot_zahlavi_fa.Name = "asPanel_zhot_zahlavi_fa";
			resources.ApplyResources(this.rb_zahlavi_z_FA, "rb_zahlavi_z_FA");
			this.rb_zahlavi_z_FA.Name = "rb_zahlavi_z_FA";
			this.rb_zahlavi_z_FA.TabStop = true;
			this.rb_zahlavi_z_FA.Tag = "N";
			this.rb_zahlavi_z_FA.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.rb_zahlavi_ze_stavby, "rb_zahlavi_ze_stavby");
			this.rb_zahlavi_ze_stavby.Name = "rb_zahlavi_ze_stavby";
			this.rb_zahlavi_ze_stavby.Tag = "";
			resources.ApplyResources(this.rb_zahlavi_z_utvaru, "rb_zahlavi_z_utvaru");
			this.rb_zahlavi_z_utvaru.Checked = true;
			this.rb_zahlavi_z_utvaru.Name = "rb_zahlavi_z_utvaru";
			this.rb_zahlavi_z_utvaru.TabStop = true;
			this.rb_zahlavi_z_utvaru.Tag = "";
			resources.ApplyResources(this.rb_zahlavi_netisknout, "rb_zahlavi_netisknout");
			this.rb_zahlavi_netisknout.Name = "rb_zahlavi_netisknout";
			this.rb_zahlavi_netisknout.Tag = "";
			this.asPanelJazyk.BackColor = Color.White;
			this.asPanelJazyk.Controls.Add(this.rb_jazyk_C111);
			this.asPanelJazyk.Controls.Add(this.rb_jazyk_B111);
			this.asPanelJazyk.Controls.Add(this.rb_jazyk_A111);
			resources.ApplyResources(this.asPanelJazyk, "asPanelJazyk");
			this.asPanelJazyk.HeaderHeight = 24;
			this.asPanelJazyk.HomeLocation = new Point(243, 238);
			this.asPanelJazyk.HotTrackStyle = HotTrackStyle.Gleam;
			this.asPanelJazyk.Name = "asPanelJazyk";
			resources.ApplyResources(this.rb_jazyk_C111, "rb_jazyk_C111");
			this.rb_jazyk_C111.Name = "rb_jazyk_C111";
			this.rb_jazyk_C111.CheckedChanged += this.rb_jazyk_C_CheckedChanged;
			resources.ApplyResources(this.rb_jazyk_B111, "rb_jazyk_B111");
			this.rb_jazyk_B111.Name = "rb_jazyk_B111";
			this.rb_jazyk_B111.CheckedChanged += this.rb_jazyk_B_CheckedChanged;
			resources.ApplyResources(this.rb_jazyk_A111, "rb_jazyk_A111");
			this.rb_jazyk_A111.Name = "rb_jazyk_A111";
			this.rb_jazyk_A111.CheckedChanged += this.rb_jazyk_A_CheckedChanged;
			this.asPanelVlastnostiTisku.BackColor = Color.White;
			this.asPanelVlastnostiTisku.Controls.Add(this.chBBankSpoj);
			this.asPanelVlastnostiTisku.Controls.Add(this.chBTiskDanDokladu);
			this.asPanelVlastnostiTisku.Controls.Add(this.checkBox_VS);
			this.asPanelVlastnostiTisku.Controls.Add(this.chBObjednatele);
			this.asPanelVlastnostiTisku.Controls.Add(this.chBTiskSpravce);
			this.asPanelVlastnostiTisku.Controls.Add(this.chkTiskDPH);
			this.asPanelVlastnostiTisku.Controls.Add(this.checkBox_dd);
			this.asPanelVlastnostiTisku.Controls.Add(this.checkBox_datum);
			this.asPanelVlastnostiTisku.Controls.Add(this.checkBox_stranky);
			resources.ApplyResources(this.asPanelVlastnostiTisku, "asPanelVlastnostiTisku");
			this.asPanelVlastnostiTisku.HeaderHeight = 24;
			this.asPanelVlastnostiTisku.HomeLocation = new Point(259, 16);
			this.asPanelVlastnostiTisku.HotTrackStyle = HotTrackStyle.Gleam;
			this.asPanelVlastnostiTisku.Name = "asPanelVlastnostiTisku";
			this.asPanelVlastnostiTisku.Enter += this.groupBox1_Enter;
			resources.ApplyResources(this.chBTiskDanDokladu, "chBTiskDanDokladu");
			this.chBTiskDanDokladu.Name = "chBTiskDanDokladu";
			this.chBTiskDanDokladu.UseVisualStyleBackColor = true;
			this.chBTiskDanDokladu.CheckedChanged += this.chBTiskDanDokladu_CheckedChanged;
			resources.ApplyResources(this.checkBox_VS, "checkBox_VS");
			this.checkBox_VS.Name = "checkBox_VS";
			resources.ApplyResources(this.chBObjednatele, "chBObjednatele");
			this.chBObjednatele.Name = "chBObjednatele";
			this.chBObjednatele.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.chBTiskSpravce, "chBTiskSpravce");
			this.chBTiskSpravce.Name = "chBTiskSpravce";
			this.chBTiskSpravce.UseVisualStyleBackColor = true;
			this.chBTiskSpravce.CheckedChanged += this.chBTiskSpravce_CheckedChanged;
			resources.ApplyResources(this.chkTiskDPH, "chkTiskDPH");
			this.chkTiskDPH.Name = "chkTiskDPH";
			resources.ApplyResources(this.checkBox_dd, "checkBox_dd");
			this.checkBox_dd.Name = "checkBox_dd";
			this.checkBox_dd.CheckedChanged += this.checkBox_dd_CheckedChanged;
			resources.ApplyResources(this.checkBox_datum, "checkBox_datum");
			this.checkBox_datum.Checked = true;
			this.checkBox_datum.CheckState = CheckState.Checked;
			this.checkBox_datum.Name = "checkBox_datum";
			this.checkBox_datum.CheckedChanged += this.checkBox_datum_CheckedChanged;
			resources.ApplyResources(this.checkBox_stranky, "checkBox_stranky");
			this.checkBox_stranky.Checked = true;
			this.checkBox_stranky.CheckState = CheckState.Checked;
			this.checkBox_stranky.Name = "checkBox_stranky";
			this.asPanel_zhotovitel_hlav.BackColor = Color.White;
			this.asPanel_zhotovitel_hlav.Controls.Add(this.rb_zhotovitel_z_FA);
			this.asPanel_zhotovitel_hlav.Controls.Add(this.rb_zhotovitel_ze_stavby_h);
			this.asPanel_zhotovitel_hlav.Controls.Add(this.rb_zhotovitel_z_utvaru_h);
			this.asPanel_zhotovitel_hlav.Controls.Add(this.rb_zhotovitel_netisknout_h);
			resources.ApplyResources(this.asPanel_zhotovitel_hlav, "asPanel_zhotovitel_hlav");
			this.asPanel_zhotovitel_hlav.HeaderHeight = 24;
			this.asPanel_zhotovitel_hlav.HomeLocation = new Point(0, 98);
			this.asPanel_zhotovitel_hlav.HotTrackStyle = HotTrackStyle.Gleam;
			this.asPanel_zhotovitel_hlav.Name = "asPanel_zhotovitel_hlav";
			resources.ApplyResources(this.rb_zhotovitel_z_FA, "rb_zhotovitel_z_FA");
			this.rb_zhotovitel_z_FA.Name = "rb_zhotovitel_z_FA";
			this.rb_zhotovitel_z_FA.TabStop = true;
			this.rb_zhotovitel_z_FA.Tag = "N";
			this.rb_zhotovitel_z_FA.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.rb_zhotovitel_ze_stavby_h, "rb_zhotovitel_ze_stavby_h");
			this.rb_zhotovitel_ze_stavby_h.Name = "rb_zhotovitel_ze_stavby_h";
			this.rb_zhotovitel_ze_stavby_h.Tag = "";
			resources.ApplyResources(this.rb_zhotovitel_z_utvaru_h, "rb_zhotovitel_z_utvaru_h");
			this.rb_zhotovitel_z_utvaru_h.Checked = true;
			this.rb_zhotovitel_z_utvaru_h.Name = "rb_zhotovitel_z_utvaru_h";
			this.rb_zhotovitel_z_utvaru_h.TabStop = true;
			this.rb_zhotovitel_z_utvaru_h.Tag = "";
			resources.ApplyResources(this.rb_zhotovitel_netisknout_h, "rb_zhotovitel_netisknout_h");
			this.rb_zhotovitel_netisknout_h.Name = "rb_zhotovitel_netisknout_h";
			this.rb_zhotovitel_netisknout_h.Tag = "";
			this.panel1.Controls.Add(this.asPanelNadpisKRL);
			this.panel1.Controls.Add(this.asPanelJazyk);
			this.panel1.Controls.Add(this.asPanel_zhot_zahlavi_fa);
			this.panel1.Controls.Add(this.asPanelObjednatel);
			this.panel1.Controls.Add(this.asPanel_zhotovitel_hlav);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
			this.cislo_sestavy.ForeColor = Color.FromArgb(192, 0, 0);
			this.cislo_sestavy.Name = "cislo_sestavy";
			resources.ApplyResources(this.chBBankSpoj, "chBBankSpoj");
			this.chBBankSpoj.Name = "chBBankSpoj";
			this.chBBankSpoj.UseVisualStyleBackColor = true;
			base.Controls.Add(this.cislo_sestavy);
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.asPanelTypSestavy);
			base.Controls.Add(this.asPanelVlastnostiTisku);
			base.Name = "ucFakturace_TORLADOR";
			resources.ApplyResources(this, "$this");
			base.Load += this.ucFakturace_TORLADOR_Load;
			this.asPanelTypSestavy.ResumeLayout(false);
			this.asPanelTypSestavy.PerformLayout();
			this.asPanelNadpisKRL.ResumeLayout(false);
			this.asPanelNadpisKRL.PerformLayout();
			this.asPanelObjednatel.ResumeLayout(false);
			this.asPanelObjednatel.PerformLayout();
			this.asPanel_zhot_zahlavi_fa.ResumeLayout(false);
			this.asPanel_zhot_zahlavi_fa.PerformLayout();
			this.asPanelJazyk.ResumeLayout(false);
			this.asPanelJazyk.PerformLayout();
			this.asPanelVlastnostiTisku.ResumeLayout(false);
			this.asPanelVlastnostiTisku.PerformLayout();
			this.asPanel_zhotovitel_hlav.ResumeLayout(false);
			this.asPanel_zhotovitel_hlav.PerformLayout();
			this.panel1.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private AspeCheckBox checkBox_datum;

		private AspeCheckBox checkBox_stranky;

		private AspePanel asPanelVlastnostiTisku;

		private AspePanel asPanelTypSestavy;

		private AspeRadioButton radioButton_FA1;

		private AspePanel asPanel_zhotovitel_hlav;

		private AspeRadioButton rb_zhotovitel_ze_stavby_h;

		private AspeRadioButton rb_zhotovitel_z_utvaru_h;

		private AspeRadioButton rb_zhotovitel_netisknout_h;

		private AspePanel asPanel_zhot_zahlavi_fa;

		private AspeRadioButton rb_zahlavi_ze_stavby;

		private AspeRadioButton rb_zahlavi_z_utvaru;

		private AspeRadioButton rb_zahlavi_netisknout;

		private AspePanel asPanelJazyk;

		private AspeRadioButton rb_jazyk_C111;

		private AspeRadioButton rb_jazyk_B111;

		private AspeRadioButton rb_jazyk_A111;

		private AspeCheckBox checkBox_dd;

		private AspeCheckBox chkTiskDPH;

		private AspeRadioButton radioButton_FA3;

		private Container components;

		private AspeRadioButton radioButton_FA2;

		private bool _bZalohovaF;

		private AspePanel asPanelNadpisKRL;

		private AspeTextBox textBox1;

		private AspeRadioButton rBVolitelny;

		private AspeRadioButton rbKlasNapis;

		private AspeCheckBox chBTiskSpravce;

		private AspeRadioButton rb_zhotovitel_z_FA;

		private AspeRadioButton rb_zahlavi_z_FA;

		private AspePanel asPanelObjednatel;

		private AspeRadioButton rb_objednatel_z_FA;

		private AspeRadioButton rb_objednatel_ze_stavby_h;

		private AspeRadioButton rb_objednatel_z_utvaru_h;

		private AspeRadioButton rb_objednatel_netisknout_h;

		private Panel panel1;

		private AspeCheckBox chBObjednatele;

		private AspeCheckBox checkBox_VS;

		private AspeCheckBox chBTiskDanDokladu;

		private Label cislo_sestavy;

		private AspeCheckBox chBBankSpoj;

		private bool _bDanDoklad;

		private bool ByloNastaveni;

		private IPrvek prvek;
	}
}
