/*
 * A dialog that sends items chosen in vyberObjektu1 to a target DZ on the server, then
 * recalculates the aggregations the server reports back. The target comes either from comboBox1,
 * filled with root DZ rows, or, with the (int, string) constructor, from a tree of units and
 * orders in cBZakazka that feeds vyberObjektu1. Checkboxes choose whether absent items are added,
 * existing ones are updated, and which properties are updated. button1 runs AktualizujDZ, which
 * validates those choices and calls modulDZ.AktualizujDZ. It may then show a pairing dialog for
 * unpaired items, runs Prepocet for each returned aggregation and reports the counts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using AspeSdilene.Enums;
using QuareNia.SdileneCtrls;

namespace AspeClient.SdileneCtrls {
	public class AktualizaceDZ : AspeClient.Tools.AspeBaseForm {
		private ComboBox comboBox1;
		private Panel groupBox1;
		private Panel groupBox2;
		private Panel groupBox3;
		private Label label1;
		private Button button1;
		private Button button2;
		private VyberObjektu vyberObjektu1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbAll;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbName;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbDescription;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbPrize;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbMJ;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbSpecification;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbAbsentItems;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbExistingItems;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelUdajeUrcKAkt;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbKL;
		private AspeClient.SdileneCtrls.GALVOTO.comboTreeView cBZakazka;
		private System.ComponentModel.Container components = null;

		private Image img;

        #region Konstruktory

		/// <summary>
		/// Rows of the first table line up by index with comboBox1 items, and the "kod" column is
		/// read through comboBox1.SelectedIndex, so items must be added in row order and no others
		/// mixed in.
		/// </summary>
		private System.Data.DataSet dz;

	    private int kodVarianty = -1;
	    /// <summary>
	    /// Stays -1 until set; in combo mode AktualizujDZ re-reads it from the selected row before
	    /// every update, and an update runs only when it is above 0.
	    /// </summary>
	    private int kodDZ = -1;
	    /// <summary>
	    /// Set only by the (int, string) constructor, and tells AktualizujDZ to keep the kodDZ
	    /// passed in instead of taking it from comboBox1.
	    /// </summary>
	    private bool aktFromDZ = false;
	    private AspeSdilene.Enums.TYP_UZLU seznamTyp;
	    /// <summary>
	    /// seznamTyp and seznamKodu are set only by the three-argument constructor and are passed
	    /// to VratSeznamPR when vyberZeSeznamu is true.
	    /// </summary>
	    private ArrayList seznamKodu = null;

		public AktualizaceDZ() {
			InitializeComponent();
			cBZakazka.Visible = false;
			cBZakazka.Enabled = false;
			comboBox1.Enabled = true;
			comboBox1.Visible = true;
			// Outside the designer GetService returns null here, so the server is queried only at
			// run time; the checkbox handler first syncs the field panel with cbExistingItems.
			if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null) {
				cbExistingItems_CheckedChanged(null, null);
				NactiDatoveZakladny();
			}
		}

		public AktualizaceDZ(int _kodVarianty) {
			InitializeComponent();
			cBZakazka.Visible = false;
			cBZakazka.Enabled = false;
			comboBox1.Enabled = true;
			comboBox1.Visible = true;
			kodVarianty = _kodVarianty;
			vyberObjektu1.InicializujVariantu(kodVarianty);
			NactiDatoveZakladny();
		}

		public AktualizaceDZ(int _kodVarianty, TYP_UZLU _typSeznamu, ArrayList _seznamKodu) {
			InitializeComponent();
			cBZakazka.Visible = false;
			cBZakazka.Enabled = false;
			comboBox1.Enabled = true;
			comboBox1.Visible = true;
			kodVarianty = _kodVarianty;
			seznamTyp = _typSeznamu;
			seznamKodu = _seznamKodu;
			vyberObjektu1.InicializujVariantu(kodVarianty);
			// Any list type other than Nedefinovano makes AktualizujDZ take item codes from
			// VratSeznamPR rather than VratKodyPolozek.
			vyberObjektu1.vyberZeSeznamu = (seznamTyp != TYP_UZLU.Nedefinovano);
			NactiDatoveZakladny();
		}

		/// <summary>
		/// Tree mode hides comboBox1 and shows cBZakazka; the target code is fixed for the life of
		/// the form.
		/// </summary>
		public AktualizaceDZ(int kodDZ, string dzName) {
			InitializeComponent();
			this.Text += " - " + dzName;
			this.kodDZ = kodDZ;
			label1.Text = StringResource.LoadString("strAktPodleRozp");
			aktFromDZ = true;
			vyberObjektu1.vyberZeSeznamu = false;
			comboBox1.Visible = false;
			comboBox1.Enabled = false;
			cBZakazka.Enabled = true;
			cBZakazka.Visible = true;

			//Ajkony z listview
			Image img = AspeClient.Tools.SdileneObjekty.VratImage("fi");
			// Images are appended in order so the indices used by the tree loaders line up: 0
			// root, 1 to 3 unit depths, 4 orders; a null image shifts every later index down.
			if (img != null) { cBZakazka.ImageList.Images.Add(img); }
			img = AspeClient.Tools.SdileneObjekty.VratImage("za");
			if (img != null) { cBZakazka.ImageList.Images.Add(img); }
			img = AspeClient.Tools.SdileneObjekty.VratImage("pj");
			if (img != null) { cBZakazka.ImageList.Images.Add(img); }
			img = AspeClient.Tools.SdileneObjekty.VratImage("ok");
			if (img != null) { cBZakazka.ImageList.Images.Add(img); }
			img = AspeClient.Tools.SdileneObjekty.VratImage(12);
			if (img != null) { cBZakazka.ImageList.Images.Add(img); }

			nactiStromZakazek();
		}

	    #endregion

	    #region nacitaniStromu

		/// <summary>
		/// Adds the root unit with image 0, builds the whole unit and order tree under it, then
		/// prunes units that end up with no orders.
		/// </summary>
		private void nactiStromZakazek() {
			AspeServer.Interface.IUtvar root = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulAspe().VratRootUtvar();
			AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulAspe();
			System.Windows.Forms.TreeNode newNode = new TreeNode(root.VratPopisDoStromu());
			newNode.Tag = root;
			newNode.ImageIndex = 0;
			cBZakazka.Nodes.Add(newNode);
			// Strom zakázek
			nactiPodUtvary(root, newNode);
			smazPrazdneUtvary(newNode);
		}

		/// <summary>
		/// Each child's image is the parent's plus one, capped at 3: root 0, then 1, 2, 3, and 3
		/// for every deeper level. A unit without read right is not attached, but its subtree is
		/// still built on the detached node and so never shown. Units with no sub-units get their
		/// orders instead.
		/// </summary>
		private void nactiPodUtvary(AspeServer.Interface.IUtvar utvar, System.Windows.Forms.TreeNode node) {
			AspeServer.Interface.IUtvar[] podUtvary = utvar.VratVsechnyPodUtvary();
			if (podUtvary != null && podUtvary.Length > 0) {
				foreach (AspeServer.Interface.IUtvar aUtvar in podUtvary) {
					System.Windows.Forms.TreeNode newNode = new TreeNode(aUtvar.VratPopisDoStromu());
					newNode.Tag = aUtvar;
					int index = node.ImageIndex + 1;
					if (index > 3) {
						index = 3;
					}
					newNode.ImageIndex = index;
					newNode.SelectedImageIndex = index;
					if (aUtvar.PravoAktualnihoUzivaka_Cteni) {
						node.Nodes.Add(newNode);
					}
					nactiPodUtvary(aUtvar, newNode);
				}
			} else {
				nactiZakazky(utvar, node);
			}
		}

		/// <summary>
		/// An order is added only if at least one of its variants has read right; an order with a
		/// null variant array is skipped.
		/// </summary>
		private void nactiZakazky(AspeServer.Interface.IUtvar utvar, System.Windows.Forms.TreeNode node) {
			AspeServer.Interface.IZakazka[] zakazky = utvar.VratVsechnyZakazky();
			if (zakazky != null) {
				foreach (AspeServer.Interface.IZakazka aZakazka in zakazky) {
					bool maPravo = false;
					AspeServer.Interface.IVarianta[] varianty = aZakazka.VratVsechnyVarianty();
					if (varianty != null) {
						foreach (AspeServer.Interface.IVarianta aVarianta in varianty) {
							if (aVarianta.PravoAktualnihoUzivaka_Cteni) {
								maPravo = true;
								break;
							}
						}
						if (maPravo) {
							System.Windows.Forms.TreeNode newNode = new TreeNode(aZakazka.VratPopisDoStromu());
							newNode.Tag = aZakazka;
							newNode.ImageIndex = 4;
							newNode.SelectedImageIndex = 4;
							node.Nodes.Add(newNode);
						}
					}
				}
			}
		}

		/// <summary>
		/// Descends only when the first child is tagged as a unit, and walks backwards because
		/// children may remove themselves. Example: unit A whose only child B has no orders; B is
		/// removed, A is left empty and removed too. The root itself is removed if nothing remains.
		/// </summary>
		private void smazPrazdneUtvary(System.Windows.Forms.TreeNode node) {
			if (node.Nodes.Count > 0) {
				AspeServer.Interface.IPrvek utvar = node.Nodes[0].Tag as AspeServer.Interface.IPrvek;
				if (utvar.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Utvar) {
					for (int i = node.Nodes.Count - 1; i >= 0; i--) {
						smazPrazdneUtvary(node.Nodes[i]);
					}
				}
			}
			if (node.Nodes.Count == 0) {
				node.Remove();
			}
		}

	    #endregion

		#region Vše kvůli designeru
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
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
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AktualizaceDZ));
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.Panel();
			this.cBZakazka = new AspeClient.SdileneCtrls.GALVOTO.comboTreeView();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.Panel();
			this.vyberObjektu1 = new AspeClient.SdileneCtrls.VyberObjektu();
			this.groupBox3 = new System.Windows.Forms.Panel();
			this.asPanelUdajeUrcKAkt = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.cbKL = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.cbSpecification = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.cbMJ = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.cbPrize = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.cbDescription = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.cbName = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.cbAll = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.cbAbsentItems = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.cbExistingItems = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.asPanelUdajeUrcKAkt.SuspendLayout();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox1, "comboBox1");
			this.comboBox1.Name = "comboBox1";
			this.helpProvider.SetShowHelp(this.comboBox1, ((bool)(resources.GetObject("comboBox1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.comboBox1, resources.GetString("comboBox1.ToolTipTitle"));
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cBZakazka);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.comboBox1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
			// 
			// cBZakazka
			// 
			this.cBZakazka.DropDownHeight = 300;
			this.cBZakazka.DropDownWidth = 210;
			resources.ApplyResources(this.cBZakazka, "cBZakazka");
			this.cBZakazka.Name = "cBZakazka";
			this.cBZakazka.SelectedNode = null;
			this.helpProvider.SetShowHelp(this.cBZakazka, ((bool)(resources.GetObject("cBZakazka.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.cBZakazka, resources.GetString("cBZakazka.ToolTipTitle"));
			this.cBZakazka.BeforeSelect += new AspeClient.SdileneCtrls.GALVOTO.comboTreeView.dBeforeSelect(this.cBZakazka_BeforeSelect);
			this.cBZakazka.SelectedIndexChanged += new AspeClient.SdileneCtrls.GALVOTO.comboTreeView.dSelectedIndexChanged(this.cBZakazka_SelectedIndexChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.vyberObjektu1);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.helpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.groupBox2, resources.GetString("groupBox2.ToolTipTitle"));
			// 
			// vyberObjektu1
			// 
			this.vyberObjektu1.KodObjektu = -1;
			this.vyberObjektu1.KodStavDilu = -1;
			resources.ApplyResources(this.vyberObjektu1, "vyberObjektu1");
			this.vyberObjektu1.Name = "vyberObjektu1";
			this.helpProvider.SetShowHelp(this.vyberObjektu1, ((bool)(resources.GetObject("vyberObjektu1.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.vyberObjektu1, resources.GetString("vyberObjektu1.ToolTipTitle"));
			this.vyberObjektu1.VyberJenPoslednichObjektu = true;
			this.vyberObjektu1.VyberObj = true;
			this.vyberObjektu1.VyberVar = true;
			this.vyberObjektu1.vyberZeSeznamu = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.asPanelUdajeUrcKAkt);
			this.groupBox3.Controls.Add(this.cbAbsentItems);
			this.groupBox3.Controls.Add(this.cbExistingItems);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.helpProvider.SetShowHelp(this.groupBox3, ((bool)(resources.GetObject("groupBox3.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.groupBox3, resources.GetString("groupBox3.ToolTipTitle"));
			// 
			// asPanelUdajeUrcKAkt
			// 
			this.asPanelUdajeUrcKAkt.BackColor = System.Drawing.Color.White;
			this.asPanelUdajeUrcKAkt.Controls.Add(this.cbKL);
			this.asPanelUdajeUrcKAkt.Controls.Add(this.cbSpecification);
			this.asPanelUdajeUrcKAkt.Controls.Add(this.cbMJ);
			this.asPanelUdajeUrcKAkt.Controls.Add(this.cbPrize);
			this.asPanelUdajeUrcKAkt.Controls.Add(this.cbDescription);
			this.asPanelUdajeUrcKAkt.Controls.Add(this.cbName);
			this.asPanelUdajeUrcKAkt.Controls.Add(this.cbAll);
			this.asPanelUdajeUrcKAkt.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.asPanelUdajeUrcKAkt.HeaderHeight = 24;
			resources.ApplyResources(this.asPanelUdajeUrcKAkt, "asPanelUdajeUrcKAkt");
			this.asPanelUdajeUrcKAkt.HomeLocation = new System.Drawing.Point(16, 59);
			this.asPanelUdajeUrcKAkt.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Both;
			this.asPanelUdajeUrcKAkt.Name = "asPanelUdajeUrcKAkt";
			this.helpProvider.SetShowHelp(this.asPanelUdajeUrcKAkt, ((bool)(resources.GetObject("asPanelUdajeUrcKAkt.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.asPanelUdajeUrcKAkt, resources.GetString("asPanelUdajeUrcKAkt.ToolTipTitle"));
			// 
			// cbKL
			// 
			resources.ApplyResources(this.cbKL, "cbKL");
			this.cbKL.Name = "cbKL";
			this.helpProvider.SetShowHelp(this.cbKL, ((bool)(resources.GetObject("cbKL.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.cbKL, resources.GetString("cbKL.ToolTipTitle"));
			// 
			// cbSpecification
			// 
			resources.ApplyResources(this.cbSpecification, "cbSpecification");
			this.cbSpecification.Name = "cbSpecification";
			this.helpProvider.SetShowHelp(this.cbSpecification, ((bool)(resources.GetObject("cbSpecification.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.cbSpecification, resources.GetString("cbSpecification.ToolTipTitle"));
			// 
			// cbMJ
			// 
			resources.ApplyResources(this.cbMJ, "cbMJ");
			this.cbMJ.Name = "cbMJ";
			this.helpProvider.SetShowHelp(this.cbMJ, ((bool)(resources.GetObject("cbMJ.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.cbMJ, resources.GetString("cbMJ.ToolTipTitle"));
			// 
			// cbPrize
			// 
			resources.ApplyResources(this.cbPrize, "cbPrize");
			this.cbPrize.Name = "cbPrize";
			this.helpProvider.SetShowHelp(this.cbPrize, ((bool)(resources.GetObject("cbPrize.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.cbPrize, resources.GetString("cbPrize.ToolTipTitle"));
			// 
			// cbDescription
			// 
			resources.ApplyResources(this.cbDescription, "cbDescription");
			this.cbDescription.Name = "cbDescription";
			this.helpProvider.SetShowHelp(this.cbDescription, ((bool)(resources.GetObject("cbDescription.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.cbDescription, resources.GetString("cbDescription.ToolTipTitle"));
			// 
			// cbName
			// 
			resources.ApplyResources(this.cbName, "cbName");
			this.cbName.Name = "cbName";
			this.helpProvider.SetShowHelp(this.cbName, ((bool)(resources.GetObject("cbName.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.cbName, resources.GetString("cbName.ToolTipTitle"));
			// 
			// cbAll
			// 
			resources.ApplyResources(this.cbAll, "cbAll");
			this.cbAll.Checked = true;
			this.cbAll.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAll.Name = "cbAll";
			this.helpProvider.SetShowHelp(this.cbAll, ((bool)(resources.GetObject("cbAll.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.cbAll, resources.GetString("cbAll.ToolTipTitle"));
			this.cbAll.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
			// 
			// cbAbsentItems
			// 
			this.cbAbsentItems.Checked = true;
			this.cbAbsentItems.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.cbAbsentItems, "cbAbsentItems");
			this.cbAbsentItems.Name = "cbAbsentItems";
			this.helpProvider.SetShowHelp(this.cbAbsentItems, ((bool)(resources.GetObject("cbAbsentItems.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.cbAbsentItems, resources.GetString("cbAbsentItems.ToolTipTitle"));
			// 
			// cbExistingItems
			// 
			this.cbExistingItems.Checked = true;
			this.cbExistingItems.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.cbExistingItems, "cbExistingItems");
			this.cbExistingItems.Name = "cbExistingItems";
			this.helpProvider.SetShowHelp(this.cbExistingItems, ((bool)(resources.GetObject("cbExistingItems.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.cbExistingItems, resources.GetString("cbExistingItems.ToolTipTitle"));
			this.cbExistingItems.CheckedChanged += new System.EventHandler(this.cbExistingItems_CheckedChanged);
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
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.button2.Name = "button2";
			this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
			this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
			// 
			// AktualizaceDZ
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AktualizaceDZ";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.asPanelUdajeUrcKAkt.ResumeLayout(false);
			this.asPanelUdajeUrcKAkt.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion


		#endregion
		#region nacitaniDZ
		/// <summary>
		/// Loads root DZs with UPRAVA rights and shows each row as trimmed "znacka-nazev". The
		/// first item is preselected when any exist.
		/// </summary>
		private void NactiDatoveZakladny() {
			AspeServer.Interface.ImodulDatoveZakladny modulDZ = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulDatoveZakladny();
			dz = modulDZ.VratKorenoveZakladny(AspeServer.Interface.PRAVA_VARIANTY.UPRAVA, true);
			if (dz != null) {
				if (dz.Tables.Count > 0) {
					foreach (System.Data.DataRow row in dz.Tables[0].Rows) {
						comboBox1.Items.Add(String.Format("{0}-{1}", row["znacka"].ToString().Trim(), row["nazev"].ToString().Trim()));
					}
				}
			}
			if (comboBox1.Items.Count > 0) {
				comboBox1.SelectedIndex = 0;
			}
		}
		/// <summary>
		/// Nacte rozpocty, přirovnávaje je k datovým základnám!
		/// </summary>
		private void NactiRozpocty() {
			AspeServer.Interface.ImodulRozpocet modulRozpocet = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
			dz = modulRozpocet.VratSeznamRozpoctu();
			if (dz != null) {
				if (dz.Tables.Count > 0) {
					foreach (System.Data.DataRow row in dz.Tables[0].Rows) {
						comboBox1.Items.Add(String.Format("{0} - {1}", row["znacka"].ToString().Trim(), row["nazev"].ToString().Trim()));
					}
				}
			}
			if (comboBox1.Items.Count > 0) {
				comboBox1.SelectedIndex = 0;
			}
		}
		#endregion

		/// <summary>
		/// Aktualizuje vybrané pozice v datové základně 
		/// </summary>
		private void button1_Click(object sender, EventArgs e) {
			AktualizujDZ();
		}

		private void AktualizujDZ() {
			// At least one action must be chosen: adding absent items or updating existing ones.
			if (!cbAbsentItems.Checked && !cbExistingItems.Checked) {
				System.Windows.Forms.MessageBox.Show(StringResource.LoadString("strNoActionSelected"));
				return;
			}
			// Property choices matter only when existing items are updated, so this check is
			// skipped when only adding.
			if (cbExistingItems.Checked && !cbAll.Checked && !cbName.Checked && !cbDescription.Checked && !cbPrize.Checked && !cbMJ.Checked && !cbSpecification.Checked && !cbKL.Checked) {
				System.Windows.Forms.MessageBox.Show(StringResource.LoadString("strNoFieldsSelected"));
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			try {
				if (aktFromDZ == false) {
					kodDZ = -1;
					// With nothing selected kodDZ stays -1, and the guard below then skips the
					// update without any message.
					if (comboBox1.SelectedIndex >= 0) {
						kodDZ = (int)dz.Tables[0].Rows[comboBox1.SelectedIndex]["kod"];
					}
				}
				System.Collections.ArrayList seznamPR = null;
				if (vyberObjektu1.vyberZeSeznamu) {
					seznamPR = vyberObjektu1.VratSeznamPR(seznamTyp, seznamKodu);
				} else {
					seznamPR = vyberObjektu1.VratKodyPolozek();
				}
				if (kodDZ > 0 && (seznamPR != null)) {
					AspeServer.Interface.ImodulDatoveZakladny modulDZ = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulDatoveZakladny();
					try {
						// Flags 0 to 5 stand for name, description, price, MJ, specification and
						// KL. The last flag is 1 only when cbAll is checked; e.g. only cbPrize
						// checked gives {0,0,1,0,0,0,0}.
						int[] aktualizovaneVlastnosti = new int[] { 1, 1, 1, 1, 1, 1, 0 };
						if (!cbAll.Checked) {
							aktualizovaneVlastnosti[0] = cbName.Checked ? 1 : 0;
							aktualizovaneVlastnosti[1] = cbDescription.Checked ? 1 : 0;
							aktualizovaneVlastnosti[2] = cbPrize.Checked ? 1 : 0;
							aktualizovaneVlastnosti[3] = cbMJ.Checked ? 1 : 0;
							aktualizovaneVlastnosti[4] = cbSpecification.Checked ? 1 : 0;
							aktualizovaneVlastnosti[5] = cbKL.Checked ? 1 : 0;
						} else {
							aktualizovaneVlastnosti[6] = 1;
						}
						int pocetZaznamu = 0;
						// Element 0 of the result is an encoded count; any further elements are
						// aggregation codes recalculated below.
						System.Collections.ArrayList podIndexy = modulDZ.AktualizujDZ(seznamPR, kodDZ, cbExistingItems.Checked, cbAbsentItems.Checked, aktualizovaneVlastnosti);
						pocetZaznamu = (int)podIndexy[0];
						// When items were added or prices updated, reads k_kv of the target from
						// d_str_dz. If it is an int and unpaired items exist, frmParovaniPKV is
						// shown, and only an OK result writes its ds back.
						if (cbAbsentItems.Checked || aktualizovaneVlastnosti[2] == 1) {
							System.Data.DataSet ds = modulDZ.VratVlastnostiZTabulky("d_str_dz", new string[] { "k_kv" }, "kod = " + kodDZ.ToString());
							if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["k_kv"] is int) {
								int kc_kv = (int)ds.Tables[0].Rows[0]["k_kv"];
								DataSet dsP = modulDZ.PKVVratNeparovePolozky(kodDZ);
								if (dsP != null && dsP.Tables[0].Rows.Count > 0) {
									frmParovaniPKV frm = new frmParovaniPKV();
									frm.Init(modulDZ, dsP, kc_kv);
									if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
										modulDZ.PKVVyparujPKV(kodDZ, frm.ds);
									}
								}
							}
						}
						// Each aggregation's k_str_dz is read from d_agregace, falling back to
						// kodDZ. A failing Prepocet is reported and the loop continues;
						// ukonciSectiStrom stops the loop and suppresses the success message.
						bool ukonceno = false;
						if (podIndexy.Count > 1) {
							for (int i = 1; i < podIndexy.Count; i++) {
								DataSet ds2 = modulDZ.VratVlastnostiZTabulky("d_agregace", new string[] { "k_str_dz" }, "kod = " + podIndexy[i].ToString());
								int kodStrDZ = kodDZ;
								if (ds2 != null && ds2.Tables.Count > 0 && ds2.Tables[0].Rows.Count > 0 && ds2.Tables[0].Rows[0]["k_str_dz"] is int) {
									kodStrDZ = (int)ds2.Tables[0].Rows[0]["k_str_dz"];
								}
								Prepocet p = new Prepocet(TYP_UZLU.AGREGACE, (int)podIndexy[i], kodStrDZ, kodDZ);
								try {
									p.Prepocti();
								} catch (Exception e) {
									AspeClient.SdileneCtrls.GALVOTO.Vyjimky.ZobrazVyjimku(e, StringResource.LoadString("strChybaPrepoctu"));
								}
								if (p.ukonciSectiStrom) {
									ukonceno = true;
									break;
								}
							}
						}
						if (!ukonceno) {
							// The count is split as remainder and quotient by 1000; e.g. 3012
							// shows 12 updated and 3 new.
							System.Windows.Forms.MessageBox.Show(String.Format(StringResource.LoadString("strAktualizaceDZ") + " {0} " + StringResource.LoadString("strUspesne") + ".\n" + StringResource.LoadString("strPocetAktual") + ": {1}\n" + StringResource.LoadString("strPocetNovych") + ": {2}", comboBox1.Text, (pocetZaznamu % 1000), (pocetZaznamu / 1000)));
						}
						// Set even when recalculation stopped early, which ends the modal dialog
						// with OK; it is not reached after an exception in the update.
						this.DialogResult = System.Windows.Forms.DialogResult.OK;
					} catch (Exception ex) {
						AspeClient.SdileneCtrls.GALVOTO.Vyjimky.ZobrazVyjimku(ex, StringResource.LoadString("strChybaAktualizace"));
					}
				}
			} finally {
				// Restores the cursor even when an exception leaves the outer block; the
				// validation returns above happen before the wait cursor is set.
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// The property checkboxes only apply to updating existing items, so their panel follows
		/// cbExistingItems.
		/// </summary>
		private void cbExistingItems_CheckedChanged(object sender, EventArgs e) {
			asPanelUdajeUrcKAkt.Enabled = cbExistingItems.Checked;
		}

		/// <summary>
		/// While cbAll is checked the individual flags are ignored, so their checkboxes are
		/// disabled.
		/// </summary>
		private void cbAll_CheckedChanged(object sender, EventArgs e) {
			cbName.Enabled = !cbAll.Checked;
			cbDescription.Enabled = !cbAll.Checked;
			cbPrize.Enabled = !cbAll.Checked;
			cbMJ.Enabled = !cbAll.Checked;
			cbSpecification.Enabled = !cbAll.Checked;
			cbKL.Enabled = !cbAll.Checked;
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e) {
			// nastaveni kodu datove zakladny
			if (comboBox1.SelectedIndex > -1) {
				// Passes the "kod" of the row matching the selected item to vyberObjektu1, so item
				// selection follows the chosen DZ.
				int kod = (int)dz.Tables[0].Rows[comboBox1.SelectedIndex]["kod"];
				vyberObjektu1.InicializujZakazku(kod);
			}
		}

		private void cBZakazka_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e) {
			if (e.Node == null) {
				return;
			}
			// Only order nodes can be selected; selecting a unit node is cancelled.
			if (!(e.Node.Tag is AspeServer.Interface.IZakazka)) {
				e.Cancel = true;
			}
		}

		private void cBZakazka_SelectedIndexChanged(object sender, EventArgs e) {
			if (cBZakazka.SelectedNode == null || !(cBZakazka.SelectedNode.Tag is AspeServer.Interface.IZakazka)) {
				return;
			}
			// Passes the selected order's KodVety to vyberObjektu1; null or non-order selections
			// are ignored.
			vyberObjektu1.InicializujZakazku((cBZakazka.SelectedNode.Tag as AspeServer.Interface.IZakazka).KodVety);
		}

	}
}
