/*
 * Collects the print options for an invoice report and returns them as a one-row parameter table.
 * The constructor builds the controls. Outside the designer, MyInit then reads the invoice node's
 * properties into kod_faktury, zalohova and AktivujDanDoklad, and SetControls enables or disables
 * options from those fields. The CheckedChanged handlers keep the same enabling rules in step as
 * the user changes the report variant. DejParametry turns the current control states into the
 * table, and GetOptionalTab places the header panels and the date option on a separate tab.
 */
namespace AspeClient.zalozkaParametry
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;

	using AspeSdilene.Enums;

	using AspeClient.SdileneCtrls;
	using AspeClient.SdileneCtrls.Expander;
	using AspeClient.SdileneCtrls.TextBoxs;
	using AspeClient.Tools;
	using AspeClient.ZalozkaVolitelne;

	using AspeServer.Interface;

	/// <summary>
	/// The fields below are filled once by MyInit and read by SetControls and NaplnTabulku. The
	/// control fields keep pointing at the same instances wherever GetOptionalTab places them.
	/// </summary>
	public class ucFakturaSELDARO : System.Windows.Forms.UserControl, IParametrySestavy, IParametrySestavyNastaveni
	{
		private System.ComponentModel.Container components = null;
		private AspePanel asPanelTypSestavy;
		private AspeRadioButton radioButton1;
		private AspeRadioButton radioButton2;
		private AspeRadioButton radioButton3;
		private AspeRadioButton radioButton4;
		/// <summary>
		/// Set from the node's "kod" property only for ZAKAZKA nodes. For any other node it stays
		/// 0, and NaplnTabulku sends 0 as Faktura.
		/// </summary>
		private int kod_faktury;
		private AspeCheckBox checkBox1;
		private AspePanel asPanel_zahlavi_fa;
		private AspeRadioButton rb_zahlavi_ze_stavby;
		private AspeRadioButton rb_zahlavi_z_utvaru;
		private AspeRadioButton rb_zahlavi_netisknout;
		private AspePanel asPanel_zhotovitel_hlav;
		private AspeRadioButton rb_zhotovitel_ze_stavby_h;
		private AspeRadioButton rb_zhotovitel_z_utvaru_h;
		private AspeRadioButton rb_zhotovitel_netisknout_h;
		private AspeRadioButton rbFaDanovyDoklad;
		private AspeCheckBox chBTiskDatumCas;
		/// <summary>
		/// True for an advance invoice. SetControls then allows only radioButton3 among the
		/// variants.
		/// </summary>
		private bool zalohova = false;
		private AspeRadioButton rb_zahlavi_z_FA;
		private AspeRadioButton rb_zhotovitel_z_FA;
		private AspePanel asPanelObjednatelVHlav;
		private AspeRadioButton rb_objednatel_z_FA;
		private AspeRadioButton rb_objednatel_ze_stavby_h;
		private AspeRadioButton rb_objednatel_z_utvaru_h;
		private AspeRadioButton rb_objednatel_netisknout_h;
		private AspeCheckBox chBVzor2;
		private AspeCheckBox chBTiskVarSymbolaDanDoklad;
		private System.Windows.Forms.Panel panel1;
		private AspePanel VolbaFA;
		private System.Windows.Forms.TextBox tbNazevVolitelny;
		private AspeRadioButton rbVolitelny;
		private AspeRadioButton rbOpravnyDanDoklad;
		private AspeRadioButton rbDanDoklad;
		private AspeCheckBox chBTiskVarSymbola;
		private System.Windows.Forms.Label cislo_sestavy;
		/// <summary>
		/// A value of 1 lets the variant's cerp_zapocitatelne flag decide AktivujDanDoklad. Any
		/// other value keeps the tax document off.
		/// </summary>
		private byte prenes_dph = 0;
		private AspePanel pSplatnost;
		private AspeRadioButton rb60Dni;
		private AspeRadioButton rb30Dni;
		private AspeCheckBox chBBankSpoj;

		bool ByloNastaveni = false;

		private IPrvek prvek;
		/// <summary>
		/// Stays false unless MyInit finds a ZAKAZKA node with prenes_dph 1, a true
		/// cerp_zapocitatelne on the variant, and a non-advance invoice.
		/// </summary>
		private bool AktivujDanDoklad = false;

		public ucFakturaSELDARO(IPrvek _prvek)
		{
			InitializeComponent();
			prvek = _prvek;
			// Data access via MyInit and SetControls runs only outside the designer, where no
			// IDesignerHost service exists.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				MyInit(prvek);
			}
			// SetControls reads the fields MyInit filled, so it must run after it.
			// NastavCisloSestavy then shows the number of whichever radio SetControls left
			// checked, which is radioButton3 for an advance invoice.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				SetControls();
				NastavCisloSestavy();
			}
		}

		#region Implementace IParametrySestavy

		/// <summary>
		/// Passes panel1, which holds the three header panels, and chBTiskDatumCas to a Volitelne
		/// tab at fixed positions. That tab's own label1 and comboBox1 are moved to x=410 so they
		/// sit beside panel1. NaplnTabulku still reads these controls through the same fields.
		/// </summary>
		public Control GetOptionalTab()
		{
			var volitelne = new Volitelne();
			volitelne.pridejControl(this.panel1, new Point(16, 16));
			volitelne.label1.Location = new Point(410, 16);
			volitelne.comboBox1.Location = new Point(410, 33);
			volitelne.pridejControl(this.chBTiskDatumCas, new Point(410, 64));

			return volitelne;
		}

		public void NastavDefaultTisk()
		{
			ByloNastaveni = false;

			foreach (Control ctrl in this.asPanelTypSestavy.Controls)
			{
				// Each enabled radio tagged "N" is checked in turn. Radios sharing a container
				// clear one another, so the last enabled one in Controls order wins. Controls were
				// added as rbFaDanovyDoklad, 4, 3, 2, 1, so radioButton1 normally ends up checked.
				// For an advance invoice, 1, 2 and 4 are disabled, so radioButton3 wins.
				if (ctrl.Tag != null && ctrl.Tag.ToString() == "N" && ctrl is RadioButton && (ctrl as RadioButton).Enabled)
				{
					(ctrl as RadioButton).Checked = true;
				}
			}

			// Both header choices fall back to "do not print", so typ_zahlavi_fa and typ_hlavicky
			// become 0. The ordering-party radios are not reset here.
			this.rb_zahlavi_netisknout.Checked = true;
			this.rb_zhotovitel_netisknout_h.Checked = true;

			// After the loop above, rbFaDanovyDoklad is normally not the checked radio, so VolbaFA
			// usually ends up disabled.
			this.VolbaFA.Enabled = this.rbFaDanovyDoklad.Enabled && this.rbFaDanovyDoklad.Checked;

			NastavCisloSestavy();
		}


		/// <summary>
		/// Returns the node given to the constructor.
		/// </summary>
		public IPrvek VratPrvek
		{
			get { return this.prvek; }
		}

		#endregion Implementace IParametrySestavy


		/// <summary>
		/// For a node that is not ZAKAZKA nothing is read, so zalohova, AktivujDanDoklad and
		/// kod_faktury keep their defaults of false, false and 0. Each lookup reads row 0 of the
		/// first table, so the returned DataSet must hold at least one row.
		/// </summary>
		private void MyInit(IPrvek prvek)
		{
			if (prvek.TypPrvku == TYP_UZLU.ZAKAZKA)
			{
				DataSet tmpds = prvek.VratVlastnosti(new string[] { "prenes_dph" });
				// A DBNull value counts as 0, which keeps the tax document disabled.
				prenes_dph = tmpds.Tables[0].Rows[0]["prenes_dph"] != DBNull.Value ? Convert.ToByte(tmpds.Tables[0].Rows[0]["prenes_dph"]) : (byte)0;
				DataSet ds;
				// Worked case: prenes_dph 1, cerp_zapocitatelne true and zalohova_f false give
				// AktivujDanDoklad true. The same values with zalohova_f true end with false.
				if (prenes_dph == 1)
				{
					AktivujDanDoklad = true;

					IPrvek prvek_so_zapocitatelnymi = prvek;

					// Walks up the parents until a VARIANTA node is found, because the
					// "cerp_zapocitatelne" property is read from that level.
					while (prvek_so_zapocitatelnymi.TypPrvku != TYP_UZLU.VARIANTA)
					{
						prvek_so_zapocitatelnymi = prvek_so_zapocitatelnymi.Parent;
					}

					object s_zapocitatelne = ((IRstrom)((IVarianta)prvek_so_zapocitatelnymi)).VratVlastnost("cerp_zapocitatelne");
					// Only a real bool value can enable the tax document. Null, DBNull or any
					// other type turns it off.
					if (s_zapocitatelne is bool)
						AktivujDanDoklad = Convert.ToBoolean(s_zapocitatelne);
					else
						AktivujDanDoklad = false;
				}
				else
				{
					AktivujDanDoklad = false;
				}

				ds = prvek.VratVlastnosti(new String[] { "kod", "zalohova_f" });
				// Unlike prenes_dph, kod and zalohova_f are unboxed directly with no DBNull check.
				// The row must therefore hold an int and a bool.
				kod_faktury = (int)ds.Tables[0].Rows[0]["kod"];
				// An advance invoice disables the tax document even when prenes_dph is 1 and the
				// variant allows it.
				if ((Boolean)ds.Tables[0].Rows[0]["zalohova_f"])
				{
					zalohova = true;
					AktivujDanDoklad = false;
				}
				else
				{
					zalohova = false;
				}
			}

			// VolbaFA follows AktivujDanDoklad here. SetControls narrows it further to the case
			// where rbFaDanovyDoklad is checked.
			VolbaFA.Enabled = AktivujDanDoklad;
		}

		/// <summary>
		/// Nastaví ovládací prvky podle typu faktury (<see cref="zalohova"/>).
		/// </summary>
		private void SetControls()
		{
			// An advance invoice allows only radioButton3. Any other invoice disables
			// radioButton3.
			if (zalohova)
			{
				this.radioButton1.Enabled = false;
				this.radioButton2.Enabled = false;
				// Checking radioButton3 also raises radioButton1_CheckedChanged, which refreshes
				// the report number and enables pSplatnost.
				this.radioButton3.Checked = true;
				this.radioButton4.Enabled = false;
			}
			else
			{
				this.radioButton3.Enabled = false;

			}
			// A user can only check rbFaDanovyDoklad while it is enabled, which ties the tax
			// document variant to AktivujDanDoklad.
			this.rbFaDanovyDoklad.Enabled = AktivujDanDoklad;
			bool povolVolbuFA = this.rbFaDanovyDoklad.Checked && AktivujDanDoklad;
			this.VolbaFA.Enabled = povolVolbuFA;
			// Payment terms apply only to the tax document variant or to radioButton3, matching
			// the handlers below.
			this.pSplatnost.Enabled = povolVolbuFA || this.radioButton3.Checked;

			// If the stored title is missing, the text box keeps its designer text.
			var vsymbol = Konfigurace.VratKonfiguraci("NazevDanDoklad");
			if (vsymbol != null)
			{
				tbNazevVolitelny.Text = vsymbol.ToString().Trim();
			}

			// These four rules are repeated in rbFaDanovyDoklad_CheckedChanged. A change to one
			// place has to be made in the other too.
			this.checkBox1.Enabled = !this.rbFaDanovyDoklad.Checked && !this.radioButton3.Checked;
			this.chBTiskVarSymbolaDanDoklad.Enabled = (this.rbFaDanovyDoklad.Checked || this.radioButton3.Checked);
			this.chBTiskVarSymbola.Enabled = (this.rbFaDanovyDoklad.Checked || this.radioButton3.Checked);
			this.chBVzor2.Enabled = this.rbFaDanovyDoklad.Checked;

			// The contractor company type hides the ordering-party panel and the "z FA" choices.
			// NaplnTabulku then sends 3 for typ_hlavicky_obj regardless of the hidden radios.
			if (SdileneObjekty.ModulASPESpravce.TypFirmy == TYP_FIRMY.ZhotovitelStavby)
			{
				// This visibility block matches the branch of rbFaDanovyDoklad_CheckedChanged that
				// runs when the tax document is not checked.
				this.asPanel_zahlavi_fa.Visible = true;
				this.asPanel_zhotovitel_hlav.Visible = true;

				this.rb_zahlavi_z_FA.Visible = false;
				this.rb_zhotovitel_z_FA.Visible = false;
				this.asPanelObjednatelVHlav.Visible = false;

				this.asPanel_zahlavi_fa.Text = AspeClient.StringResource.GetString("strZhotovVZahlavi");

			}
			else
			{
				this.asPanel_zahlavi_fa.Visible = true;
				this.asPanel_zhotovitel_hlav.Visible = true;
				this.asPanelObjednatelVHlav.Visible = true;

				this.rb_zahlavi_z_FA.Visible = true;
				this.rb_zhotovitel_z_FA.Visible = true;
				this.asPanel_zahlavi_fa.Text = AspeClient.StringResource.GetString("strObjedVZahlavi");
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// The Tag "N" values and the order of the asPanelTypSestavy.Controls.Add calls decide
		/// which radio NastavDefaultTisk leaves checked. The Name strings drive the switch in
		/// NastavCisloSestavy, so renaming a control here changes the report number shown.
		/// radioButton1 to radioButton4 share one CheckedChanged handler.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFakturaSELDARO));
			this.asPanelTypSestavy = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.rbFaDanovyDoklad = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton4 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.asPanel_zahlavi_fa = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.rb_zahlavi_z_FA = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rb_zahlavi_ze_stavby = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rb_zahlavi_z_utvaru = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rb_zahlavi_netisknout = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.asPanel_zhotovitel_hlav = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.rb_zhotovitel_z_FA = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rb_zhotovitel_ze_stavby_h = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rb_zhotovitel_z_utvaru_h = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rb_zhotovitel_netisknout_h = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.chBTiskDatumCas = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.asPanelObjednatelVHlav = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.rb_objednatel_z_FA = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rb_objednatel_ze_stavby_h = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rb_objednatel_z_utvaru_h = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rb_objednatel_netisknout_h = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.chBVzor2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.chBTiskVarSymbolaDanDoklad = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.VolbaFA = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.tbNazevVolitelny = new System.Windows.Forms.TextBox();
			this.rbVolitelny = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rbOpravnyDanDoklad = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rbDanDoklad = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.chBTiskVarSymbola = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.cislo_sestavy = new System.Windows.Forms.Label();
			this.pSplatnost = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.rb60Dni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.rb30Dni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
			this.chBBankSpoj = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.asPanelTypSestavy.SuspendLayout();
			this.asPanel_zahlavi_fa.SuspendLayout();
			this.asPanel_zhotovitel_hlav.SuspendLayout();
			this.asPanelObjednatelVHlav.SuspendLayout();
			this.panel1.SuspendLayout();
			this.VolbaFA.SuspendLayout();
			this.pSplatnost.SuspendLayout();
			this.SuspendLayout();
			// 
			// asPanelTypSestavy
			// 
			this.asPanelTypSestavy.BackColor = System.Drawing.Color.White;
			this.asPanelTypSestavy.Controls.Add(this.rbFaDanovyDoklad);
			this.asPanelTypSestavy.Controls.Add(this.radioButton4);
			this.asPanelTypSestavy.Controls.Add(this.radioButton3);
			this.asPanelTypSestavy.Controls.Add(this.radioButton2);
			this.asPanelTypSestavy.Controls.Add(this.radioButton1);
			resources.ApplyResources(this.asPanelTypSestavy, "asPanelTypSestavy");
			this.asPanelTypSestavy.HeaderHeight = 24;
			this.asPanelTypSestavy.HomeLocation = new System.Drawing.Point(16, 16);
			this.asPanelTypSestavy.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.ControlText;
			this.asPanelTypSestavy.Name = "asPanelTypSestavy";
			// 
			// rbFaDanovyDoklad
			// 
			resources.ApplyResources(this.rbFaDanovyDoklad, "rbFaDanovyDoklad");
			this.rbFaDanovyDoklad.Name = "rbFaDanovyDoklad";
			this.rbFaDanovyDoklad.TabStop = true;
			this.rbFaDanovyDoklad.Tag = "N";
			this.rbFaDanovyDoklad.UseVisualStyleBackColor = true;
			this.rbFaDanovyDoklad.CheckedChanged += new System.EventHandler(this.rbFaDanovyDoklad_CheckedChanged);
			// 
			// radioButton4
			// 
			resources.ApplyResources(this.radioButton4, "radioButton4");
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.Tag = "N";
			this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// radioButton3
			// 
			resources.ApplyResources(this.radioButton3, "radioButton3");
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Tag = "N";
			this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// radioButton2
			// 
			resources.ApplyResources(this.radioButton2, "radioButton2");
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Tag = "N";
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// radioButton1
			// 
			resources.ApplyResources(this.radioButton1, "radioButton1");
			this.radioButton1.Checked = true;
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.TabStop = true;
			this.radioButton1.Tag = "N";
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// checkBox1
			// 
			resources.ApplyResources(this.checkBox1, "checkBox1");
			this.checkBox1.Name = "checkBox1";
			// 
			// asPanel_zahlavi_fa
			// 
			this.asPanel_zahlavi_fa.BackColor = System.Drawing.Color.White;
			this.asPanel_zahlavi_fa.Controls.Add(this.rb_zahlavi_z_FA);
			this.asPanel_zahlavi_fa.Controls.Add(this.rb_zahlavi_ze_stavby);
			this.asPanel_zahlavi_fa.Controls.Add(this.rb_zahlavi_z_utvaru);
			this.asPanel_zahlavi_fa.Controls.Add(this.rb_zahlavi_netisknout);
			resources.ApplyResources(this.asPanel_zahlavi_fa, "asPanel_zahlavi_fa");
			this.asPanel_zahlavi_fa.HeaderHeight = 24;
			this.asPanel_zahlavi_fa.HomeLocation = new System.Drawing.Point(196, 0);
			this.asPanel_zahlavi_fa.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.ControlText;
			this.asPanel_zahlavi_fa.Name = "asPanel_zahlavi_fa";
			// 
			// rb_zahlavi_z_FA
			// 
			resources.ApplyResources(this.rb_zahlavi_z_FA, "rb_zahlavi_z_FA");
			this.rb_zahlavi_z_FA.Name = "rb_zahlavi_z_FA";
			this.rb_zahlavi_z_FA.TabStop = true;
			this.rb_zahlavi_z_FA.Tag = "N";
			this.rb_zahlavi_z_FA.UseVisualStyleBackColor = true;
			// 
			// rb_zahlavi_ze_stavby
			// 
			resources.ApplyResources(this.rb_zahlavi_ze_stavby, "rb_zahlavi_ze_stavby");
			this.rb_zahlavi_ze_stavby.Name = "rb_zahlavi_ze_stavby";
			// 
			// rb_zahlavi_z_utvaru
			// 
			resources.ApplyResources(this.rb_zahlavi_z_utvaru, "rb_zahlavi_z_utvaru");
			this.rb_zahlavi_z_utvaru.Checked = true;
			this.rb_zahlavi_z_utvaru.Name = "rb_zahlavi_z_utvaru";
			this.rb_zahlavi_z_utvaru.TabStop = true;
			// 
			// rb_zahlavi_netisknout
			// 
			resources.ApplyResources(this.rb_zahlavi_netisknout, "rb_zahlavi_netisknout");
			this.rb_zahlavi_netisknout.Name = "rb_zahlavi_netisknout";
			// 
			// asPanel_zhotovitel_hlav
			// 
			this.asPanel_zhotovitel_hlav.BackColor = System.Drawing.Color.White;
			this.asPanel_zhotovitel_hlav.Controls.Add(this.rb_zhotovitel_z_FA);
			this.asPanel_zhotovitel_hlav.Controls.Add(this.rb_zhotovitel_ze_stavby_h);
			this.asPanel_zhotovitel_hlav.Controls.Add(this.rb_zhotovitel_z_utvaru_h);
			this.asPanel_zhotovitel_hlav.Controls.Add(this.rb_zhotovitel_netisknout_h);
			resources.ApplyResources(this.asPanel_zhotovitel_hlav, "asPanel_zhotovitel_hlav");
			this.asPanel_zhotovitel_hlav.HeaderHeight = 24;
			this.asPanel_zhotovitel_hlav.HomeLocation = new System.Drawing.Point(0, 0);
			this.asPanel_zhotovitel_hlav.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.ControlText;
			this.asPanel_zhotovitel_hlav.Name = "asPanel_zhotovitel_hlav";
			// 
			// rb_zhotovitel_z_FA
			// 
			resources.ApplyResources(this.rb_zhotovitel_z_FA, "rb_zhotovitel_z_FA");
			this.rb_zhotovitel_z_FA.Name = "rb_zhotovitel_z_FA";
			this.rb_zhotovitel_z_FA.TabStop = true;
			this.rb_zhotovitel_z_FA.Tag = "N";
			this.rb_zhotovitel_z_FA.UseVisualStyleBackColor = true;
			// 
			// rb_zhotovitel_ze_stavby_h
			// 
			resources.ApplyResources(this.rb_zhotovitel_ze_stavby_h, "rb_zhotovitel_ze_stavby_h");
			this.rb_zhotovitel_ze_stavby_h.Name = "rb_zhotovitel_ze_stavby_h";
			// 
			// rb_zhotovitel_z_utvaru_h
			// 
			resources.ApplyResources(this.rb_zhotovitel_z_utvaru_h, "rb_zhotovitel_z_utvaru_h");
			this.rb_zhotovitel_z_utvaru_h.Checked = true;
			this.rb_zhotovitel_z_utvaru_h.Name = "rb_zhotovitel_z_utvaru_h";
			this.rb_zhotovitel_z_utvaru_h.TabStop = true;
			// 
			// rb_zhotovitel_netisknout_h
			// 
			resources.ApplyResources(this.rb_zhotovitel_netisknout_h, "rb_zhotovitel_netisknout_h");
			this.rb_zhotovitel_netisknout_h.Name = "rb_zhotovitel_netisknout_h";
			// 
			// chBTiskDatumCas
			// 
			resources.ApplyResources(this.chBTiskDatumCas, "chBTiskDatumCas");
			this.chBTiskDatumCas.Name = "chBTiskDatumCas";
			// 
			// asPanelObjednatelVHlav
			// 
			this.asPanelObjednatelVHlav.BackColor = System.Drawing.Color.White;
			this.asPanelObjednatelVHlav.Controls.Add(this.rb_objednatel_z_FA);
			this.asPanelObjednatelVHlav.Controls.Add(this.rb_objednatel_ze_stavby_h);
			this.asPanelObjednatelVHlav.Controls.Add(this.rb_objednatel_z_utvaru_h);
			this.asPanelObjednatelVHlav.Controls.Add(this.rb_objednatel_netisknout_h);
			resources.ApplyResources(this.asPanelObjednatelVHlav, "asPanelObjednatelVHlav");
			this.asPanelObjednatelVHlav.HeaderHeight = 24;
			this.asPanelObjednatelVHlav.HomeLocation = new System.Drawing.Point(0, 161);
			this.asPanelObjednatelVHlav.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.ControlText;
			this.asPanelObjednatelVHlav.Name = "asPanelObjednatelVHlav";
			// 
			// rb_objednatel_z_FA
			// 
			resources.ApplyResources(this.rb_objednatel_z_FA, "rb_objednatel_z_FA");
			this.rb_objednatel_z_FA.Name = "rb_objednatel_z_FA";
			this.rb_objednatel_z_FA.TabStop = true;
			this.rb_objednatel_z_FA.UseVisualStyleBackColor = true;
			// 
			// rb_objednatel_ze_stavby_h
			// 
			resources.ApplyResources(this.rb_objednatel_ze_stavby_h, "rb_objednatel_ze_stavby_h");
			this.rb_objednatel_ze_stavby_h.Name = "rb_objednatel_ze_stavby_h";
			// 
			// rb_objednatel_z_utvaru_h
			// 
			resources.ApplyResources(this.rb_objednatel_z_utvaru_h, "rb_objednatel_z_utvaru_h");
			this.rb_objednatel_z_utvaru_h.Checked = true;
			this.rb_objednatel_z_utvaru_h.Name = "rb_objednatel_z_utvaru_h";
			this.rb_objednatel_z_utvaru_h.TabStop = true;
			// 
			// rb_objednatel_netisknout_h
			// 
			resources.ApplyResources(this.rb_objednatel_netisknout_h, "rb_objednatel_netisknout_h");
			this.rb_objednatel_netisknout_h.Name = "rb_objednatel_netisknout_h";
			// 
			// chBVzor2
			// 
			resources.ApplyResources(this.chBVzor2, "chBVzor2");
			this.chBVzor2.Name = "chBVzor2";
			this.chBVzor2.Tag = "N";
			this.chBVzor2.UseVisualStyleBackColor = true;
			// 
			// chBTiskVarSymbolaDanDoklad
			// 
			resources.ApplyResources(this.chBTiskVarSymbolaDanDoklad, "chBTiskVarSymbolaDanDoklad");
			this.chBTiskVarSymbolaDanDoklad.Name = "chBTiskVarSymbolaDanDoklad";
			this.chBTiskVarSymbolaDanDoklad.Tag = "N";
			this.chBTiskVarSymbolaDanDoklad.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.asPanel_zhotovitel_hlav);
			this.panel1.Controls.Add(this.asPanelObjednatelVHlav);
			this.panel1.Controls.Add(this.asPanel_zahlavi_fa);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// VolbaFA
			// 
			this.VolbaFA.BackColor = System.Drawing.Color.White;
			this.VolbaFA.Controls.Add(this.tbNazevVolitelny);
			this.VolbaFA.Controls.Add(this.rbVolitelny);
			this.VolbaFA.Controls.Add(this.rbOpravnyDanDoklad);
			this.VolbaFA.Controls.Add(this.rbDanDoklad);
			resources.ApplyResources(this.VolbaFA, "VolbaFA");
			this.VolbaFA.HeaderHeight = 24;
			this.VolbaFA.HomeLocation = new System.Drawing.Point(16, 180);
			this.VolbaFA.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.ControlText;
			this.VolbaFA.Name = "VolbaFA";
			// 
			// tbNazevVolitelny
			// 
			resources.ApplyResources(this.tbNazevVolitelny, "tbNazevVolitelny");
			this.tbNazevVolitelny.Name = "tbNazevVolitelny";
			this.tbNazevVolitelny.TextChanged += new System.EventHandler(this.tbNazevVolitelny_TextChanged);
			// 
			// rbVolitelny
			// 
			resources.ApplyResources(this.rbVolitelny, "rbVolitelny");
			this.rbVolitelny.Name = "rbVolitelny";
			this.rbVolitelny.CheckedChanged += new System.EventHandler(this.rbVolitelny_CheckedChanged);
			// 
			// rbOpravnyDanDoklad
			// 
			resources.ApplyResources(this.rbOpravnyDanDoklad, "rbOpravnyDanDoklad");
			this.rbOpravnyDanDoklad.Name = "rbOpravnyDanDoklad";
			// 
			// rbDanDoklad
			// 
			resources.ApplyResources(this.rbDanDoklad, "rbDanDoklad");
			this.rbDanDoklad.Checked = true;
			this.rbDanDoklad.Name = "rbDanDoklad";
			this.rbDanDoklad.TabStop = true;
			// 
			// chBTiskVarSymbola
			// 
			resources.ApplyResources(this.chBTiskVarSymbola, "chBTiskVarSymbola");
			this.chBTiskVarSymbola.Name = "chBTiskVarSymbola";
			this.chBTiskVarSymbola.Tag = "N";
			this.chBTiskVarSymbola.UseVisualStyleBackColor = true;
			// 
			// cislo_sestavy
			// 
			resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
			this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.cislo_sestavy.Name = "cislo_sestavy";
			// 
			// pSplatnost
			// 
			this.pSplatnost.BackColor = System.Drawing.Color.White;
			this.pSplatnost.Controls.Add(this.rb60Dni);
			this.pSplatnost.Controls.Add(this.rb30Dni);
			resources.ApplyResources(this.pSplatnost, "pSplatnost");
			this.pSplatnost.HeaderHeight = 24;
			this.pSplatnost.HomeLocation = new System.Drawing.Point(221, 105);
			this.pSplatnost.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.ControlText;
			this.pSplatnost.Name = "pSplatnost";
			// 
			// rb60Dni
			// 
			resources.ApplyResources(this.rb60Dni, "rb60Dni");
			this.rb60Dni.Checked = true;
			this.rb60Dni.Name = "rb60Dni";
			this.rb60Dni.TabStop = true;
			this.rb60Dni.Tag = "";
			// 
			// rb30Dni
			// 
			resources.ApplyResources(this.rb30Dni, "rb30Dni");
			this.rb30Dni.Name = "rb30Dni";
			this.rb30Dni.Tag = "";
			// 
			// chBBankSpoj
			// 
			resources.ApplyResources(this.chBBankSpoj, "chBBankSpoj");
			this.chBBankSpoj.Name = "chBBankSpoj";
			this.chBBankSpoj.Tag = "N";
			this.chBBankSpoj.UseVisualStyleBackColor = true;
			// 
			// ucFakturaSELDARO
			// 
			this.Controls.Add(this.chBBankSpoj);
			this.Controls.Add(this.pSplatnost);
			this.Controls.Add(this.cislo_sestavy);
			this.Controls.Add(this.chBTiskVarSymbola);
			this.Controls.Add(this.VolbaFA);
			this.Controls.Add(this.chBTiskDatumCas);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.chBTiskVarSymbolaDanDoklad);
			this.Controls.Add(this.chBVzor2);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.asPanelTypSestavy);
			this.Name = "ucFakturaSELDARO";
			resources.ApplyResources(this, "$this");
			this.asPanelTypSestavy.ResumeLayout(false);
			this.asPanelTypSestavy.PerformLayout();
			this.asPanel_zahlavi_fa.ResumeLayout(false);
			this.asPanel_zahlavi_fa.PerformLayout();
			this.asPanel_zhotovitel_hlav.ResumeLayout(false);
			this.asPanel_zhotovitel_hlav.PerformLayout();
			this.asPanelObjednatelVHlav.ResumeLayout(false);
			this.asPanelObjednatelVHlav.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.VolbaFA.ResumeLayout(false);
			this.VolbaFA.PerformLayout();
			this.pSplatnost.ResumeLayout(false);
			this.pSplatnost.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Implementace IParametrySestavy

		/// <summary>
		/// Builds a new table on each call from the controls' current state. Nothing is cached
		/// between calls.
		/// </summary>
		public DataTable DejParametry()
		{
			return NaplnTabulku();
		}

		#region Naplň datovou tabulku

		/// <summary>
		/// Builds the single parameter row the report reads. Every column is added here; a column
		/// no branch below assigns stays DBNull.
		/// </summary>
		DataTable NaplnTabulku()
		{
			var Paramtable = new System.Data.DataTable("Parametry");
			Paramtable.Columns.Add("Typ_sestavy", typeof(Int32));
			Paramtable.Columns.Add("Faktura", typeof(Int32));
			Paramtable.Columns.Add("TiskMesice", typeof(string));
			Paramtable.Columns.Add("typ_zahlavi_fa", typeof(Int32));
			Paramtable.Columns.Add("typ_hlavicky", typeof(Int32));
			Paramtable.Columns.Add("TiskniBezDatumu", typeof(Boolean));
			Paramtable.Columns.Add("typ_hlavicky_obj", typeof(Int32));
			Paramtable.Columns.Add("Typ_Firmy", typeof(Int32));
			Paramtable.Columns.Add("vzor2", typeof(Boolean));
			Paramtable.Columns.Add("dan_doklad", typeof(Boolean));
			Paramtable.Columns.Add("var_symbol", typeof(Boolean));
			Paramtable.Columns.Add("NazevSestavy", typeof(string));
			Paramtable.Columns.Add("NazevSestavyEnglish", typeof(string));
			Paramtable.Columns.Add("splatnost30", typeof(Boolean));
			Paramtable.Columns.Add("BankovniSpojeni", typeof(Boolean));
			DataRow newParamRow = Paramtable.NewRow();


			// rb60Dni is the designer default, so this is false unless 30 days was chosen.
			// pSplatnost.Enabled is not consulted here.
			newParamRow["splatnost30"] = rb30Dni.Checked;


			newParamRow["Typ_Firmy"] = SdileneObjekty.ModulASPESpravce.TypFirmy;

			// The title follows the VolbaFA radios even while VolbaFA is disabled. rbDanDoklad
			// starts checked, so the first branch is the usual one. A custom title is sent
			// trimmed, with the English title kept as "INVOICE".
			if (this.rbDanDoklad.Checked)
			{
				newParamRow["NazevSestavy"] = "FAKTURA - daňový doklad";
				newParamRow["NazevSestavyEnglish"] = "INVOICE";
			}
			else if (this.rbOpravnyDanDoklad.Checked)
			{
				newParamRow["NazevSestavy"] = "Opravný - doklad";
				newParamRow["NazevSestavyEnglish"] = "CORRECT NOTE";

			}
			else if (this.rbVolitelny.Checked)
			{
				newParamRow["NazevSestavy"] = tbNazevVolitelny.Text.Trim();
				newParamRow["NazevSestavyEnglish"] = "INVOICE";
			}

			// Typ_sestavy runs from 1 to 5 in the same order as the report numbers in
			// NastavCisloSestavy. For example, rbFaDanovyDoklad gives 5, and the label shows
			// 7.6.1.5. If no variant is checked, the column stays DBNull.
			if (this.radioButton1.Checked)
			{
				newParamRow["Typ_sestavy"] = 1;
			}
			else if (this.radioButton2.Checked)
			{
				newParamRow["Typ_sestavy"] = 2;
			}
			else if (this.radioButton3.Checked)
			{
				newParamRow["Typ_sestavy"] = 3;
			}
			else if (this.radioButton4.Checked)
			{
				newParamRow["Typ_sestavy"] = 4;
			}
			else if (this.rbFaDanovyDoklad.Checked)
			{
				newParamRow["Typ_sestavy"] = 5;
			}
			// A disabled option always reports false, even if it is still checked from an earlier
			// state.
			if (this.chBVzor2.Enabled)
			{
				newParamRow["vzor2"] = this.chBVzor2.Checked;
			}
			else
			{
				newParamRow["vzor2"] = false;
			}
			if (this.chBTiskVarSymbolaDanDoklad.Enabled)
			{
				newParamRow["dan_doklad"] = this.chBTiskVarSymbolaDanDoklad.Checked;
			}
			else
			{
				newParamRow["dan_doklad"] = false;
			}
			if (this.chBTiskVarSymbola.Enabled)
			{
				newParamRow["var_symbol"] = this.chBTiskVarSymbola.Checked;
			}
			else
			{
				newParamRow["var_symbol"] = false;
			}
			// Comes from MyInit and is not re-read here.
			newParamRow["Faktura"] = kod_faktury;
			// TiskMesice is passed as the text "true" or "false", not as a Boolean, to match its
			// string column.
			newParamRow["TiskMesice"] = "false";
			if (checkBox1.Checked)
			{
				newParamRow["TiskMesice"] = "true";
			}

			// TiskniBezDatumu is true only when the box is both enabled and checked.
			if (chBTiskDatumCas.Enabled && chBTiskDatumCas.Checked)
			{
				newParamRow["TiskniBezDatumu"] = chBTiskDatumCas.Checked;
			}
			else
			{
				newParamRow["TiskniBezDatumu"] = false;
			}
			// This uses the same enabled-and-checked rule as TiskniBezDatumu. chBBankSpoj is
			// switched on and off by rbFaDanovyDoklad_CheckedChanged.
			if (chBBankSpoj.Enabled && chBBankSpoj.Checked)
			{
				newParamRow["BankovniSpojeni"] = chBBankSpoj.Checked;
			}
			else
			{
				newParamRow["BankovniSpojeni"] = false;
			}

			// Header codes are 0 = do not print, 1 = from unit, 2 = from construction, 3 = from
			// invoice. The same codes are used for typ_hlavicky and typ_hlavicky_obj.
			Int32 typ_zahlavi_fa = 0;
			// With the designer defaults, rb_zahlavi_z_utvaru is checked, giving 1. After
			// NastavDefaultTisk it is 0, and if no radio is checked the value stays 0.
			if (rb_zahlavi_netisknout.Checked)
			{
				typ_zahlavi_fa = 0;
			}
			else if (rb_zahlavi_z_utvaru.Checked)
			{
				typ_zahlavi_fa = 1;
			}
			else if (rb_zahlavi_ze_stavby.Checked)
			{
				typ_zahlavi_fa = 2;
			}
			else if (rb_zahlavi_z_FA.Checked)
			{
				typ_zahlavi_fa = 3;
			}
			newParamRow["typ_zahlavi_fa"] = typ_zahlavi_fa;

			Int32 typ_hlavicky = 0;
			// This uses the same mapping as typ_zahlavi_fa, applied to the contractor radios.
			if (rb_zhotovitel_netisknout_h.Checked)
			{
				typ_hlavicky = 0;
			}
			else if (rb_zhotovitel_z_utvaru_h.Checked)
			{
				typ_hlavicky = 1;
			}
			else if (rb_zhotovitel_ze_stavby_h.Checked)
			{
				typ_hlavicky = 2;
			}
			else if (rb_zhotovitel_z_FA.Checked)
			{
				typ_hlavicky = 3;
			}
			newParamRow["typ_hlavicky"] = typ_hlavicky;


			Int32 typ_hlavicky_obj = 0;
			// For a contractor company the ordering-party panel is hidden, so its radios are
			// ignored and 3 is always sent.
			if (SdileneObjekty.ModulASPESpravce.TypFirmy == AspeSdilene.Enums.TYP_FIRMY.ZhotovitelStavby)
			{
				typ_hlavicky_obj = 3;
			}
			else
			{
				// Only here do the ordering-party radios count. Their designer default,
				// rb_objednatel_z_utvaru_h, gives 1.
				if (rb_objednatel_netisknout_h.Checked)
				{
					typ_hlavicky_obj = 0;
				}
				else if (rb_objednatel_z_utvaru_h.Checked)
				{
					typ_hlavicky_obj = 1;
				}
				else if (rb_objednatel_ze_stavby_h.Checked)
				{
					typ_hlavicky_obj = 2;
				}
				else if (rb_objednatel_z_FA.Checked)
				{
					typ_hlavicky_obj = 3;
				}
			}
			newParamRow["typ_hlavicky_obj"] = typ_hlavicky_obj;

			Paramtable.Rows.Add(newParamRow);

			return Paramtable;
		}
		#endregion
		/// <summary>
		/// Always allows printing, so no parameter combination is rejected here.
		/// </summary>
		public Boolean PovolTisk()
		{
			return true;
		}
		/// <summary>
		/// Returns a fixed string, regardless of the control state.
		/// </summary>
		public string TextChyby
		{
			get { return "strNejsouParametry"; }
		}
		#endregion
		/// <summary>
		/// This runs both when rbFaDanovyDoklad becomes checked and when it becomes unchecked, so
		/// every dependent control is set in both directions.
		/// </summary>
		private void rbFaDanovyDoklad_CheckedChanged(object sender, EventArgs e)
		{
			// These rules match the ones in SetControls, so checkBox1 and chBVzor2 always hold
			// opposite enabled states here.
			this.checkBox1.Enabled = !this.rbFaDanovyDoklad.Checked;
			this.chBVzor2.Enabled = this.rbFaDanovyDoklad.Checked;
			this.chBTiskVarSymbolaDanDoklad.Enabled = (this.rbFaDanovyDoklad.Checked || this.radioButton3.Checked);
			this.chBTiskVarSymbola.Enabled = this.rbFaDanovyDoklad.Checked || this.radioButton3.Checked;

			// VolbaFA follows the radio alone here. SetControls already tied the radio's enabled
			// state to AktivujDanDoklad.
			this.VolbaFA.Enabled = this.rbFaDanovyDoklad.Checked;
			if (this.VolbaFA.Enabled)
			{
				// Entering the tax document variant always resets the title choice to rbDanDoklad.
				this.rbDanDoklad.Checked = true;
			}
			// This is set explicitly after the reset above. Entering the tax document variant
			// therefore leaves the custom-title box disabled.
			this.tbNazevVolitelny.Enabled = rbVolitelny.Checked;

			// Payment terms are first disabled, then re-enabled only in the tax document branch.
			// radioButton1_CheckedChanged re-enables them for radioButton3.
			pSplatnost.Enabled = false;

			if (this.rbFaDanovyDoklad.Checked)
			{
				chBBankSpoj.Enabled = true;
				pSplatnost.Enabled = true;

				// The contractor layout is identical in both directions. Only the non-contractor
				// case differs between checking and unchecking.
				if (SdileneObjekty.ModulASPESpravce.TypFirmy == TYP_FIRMY.ZhotovitelStavby)
				{
					this.asPanel_zahlavi_fa.Visible = true;
					this.asPanel_zhotovitel_hlav.Visible = true;

					this.rb_zahlavi_z_FA.Visible = false;
					this.rb_zhotovitel_z_FA.Visible = false;
					this.asPanelObjednatelVHlav.Visible = false;

					this.asPanel_zahlavi_fa.Text = AspeClient.StringResource.GetString("strZhotovVZahlavi");
				}
				else
				{
					// A tax document for a non-contractor company prints no header or party
					// blocks, so all three panels are hidden.
					this.asPanel_zahlavi_fa.Visible = false;
					this.asPanel_zhotovitel_hlav.Visible = false;
					this.asPanelObjednatelVHlav.Visible = false;

					this.asPanel_zahlavi_fa.Text = AspeClient.StringResource.GetString("strObjedVZahlavi");
				}
			}
			else
			{
				chBBankSpoj.Enabled = false;

				if (SdileneObjekty.ModulASPESpravce.TypFirmy == TYP_FIRMY.ZhotovitelStavby)
				{
					this.asPanel_zahlavi_fa.Visible = true;
					this.asPanel_zhotovitel_hlav.Visible = true;

					this.rb_zahlavi_z_FA.Visible = false;
					this.rb_zhotovitel_z_FA.Visible = false;
					this.asPanelObjednatelVHlav.Visible = false;

					this.asPanel_zahlavi_fa.Text = AspeClient.StringResource.GetString("strZhotovVZahlavi");
				}
				else
				{
					this.asPanel_zahlavi_fa.Visible = true;
					this.asPanel_zhotovitel_hlav.Visible = true;
					this.asPanelObjednatelVHlav.Visible = true;

					this.rb_zahlavi_z_FA.Visible = true;
					this.rb_zhotovitel_z_FA.Visible = true;
					this.asPanel_zahlavi_fa.Text = AspeClient.StringResource.GetString("strObjedVZahlavi");
				}
			}
			// Refreshes the report number because the variant selection changed.
			NastavCisloSestavy();
		}

		/// <summary>
		/// Shows the report number of the checked variant in asPanelTypSestavy. The exact GetType
		/// comparison matches only AspeRadioButton itself, not derived types. If nothing matches,
		/// the label keeps its previous text.
		/// </summary>
		private void NastavCisloSestavy()
		{
			foreach (Control ctrl in this.asPanelTypSestavy.Controls)
			{
				if (ctrl.GetType() == typeof(AspeRadioButton) && ((AspeRadioButton)ctrl).Checked)
				{
					switch (((AspeRadioButton)ctrl).Name)
					{
						case "radioButton1":
							this.cislo_sestavy.Text = "7.6.1.1";
							break;
						case "radioButton2":
							this.cislo_sestavy.Text = "7.6.1.2";
							break;
						case "radioButton3":
							this.cislo_sestavy.Text = "7.6.1.3";
							break;
						case "radioButton4":
							this.cislo_sestavy.Text = "7.6.1.4";
							break;
						case "rbFaDanovyDoklad":
							this.cislo_sestavy.Text = "7.6.1.5";
							break;
					}
				}
			}
		}

		/// <summary>
		/// Setting the text in SetControls also raises this event when the value differs from the
		/// designer text. The stored title is then written back once during construction.
		/// </summary>
		private void tbNazevVolitelny_TextChanged(object sender, EventArgs e)
		{
			// The custom title is saved to configuration on every text change. SetControls reads
			// it back, trimmed, the next time the panel opens.
			Konfigurace.ZapisKonfiguraci("NazevDanDoklad", this.tbNazevVolitelny.Text, true);

		}

		/// <summary>
		/// The event fires for both the radio that lost its check and the one that gained it. The
		/// final pSplatnost state comes from the second call.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, EventArgs e)
		{
			NastavCisloSestavy();
			// This handler is shared by radioButton1 to radioButton4. Among those, only
			// radioButton3 has payment terms.
			pSplatnost.Enabled = this.radioButton3.Checked;
		}

		/// <summary>
		/// The custom title can only be edited while rbVolitelny is chosen. NaplnTabulku reads the
		/// text only in that case.
		/// </summary>
		private void rbVolitelny_CheckedChanged(object sender, EventArgs e)
		{
			tbNazevVolitelny.Enabled = rbVolitelny.Checked;
		}

	}
}
