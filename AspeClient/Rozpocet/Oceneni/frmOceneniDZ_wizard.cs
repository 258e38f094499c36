/*
 * A three-page wizard form gathers options for repricing items of the current variant and runs the
 * repricing. With typOceneni 0 it calls PrecenUdajePodleDZ using a DZ chosen in a combo, and with
 * 1 it calls PrecenUdajePodleStavby using a contract chosen in the cbZakazky tree of IUtvar and
 * IZakazka nodes. The constructor decides which panels and options are shown from the variant's
 * state, its price type and the global parameters, then fills the DZ and CU combos through
 * NaplnComboBoxSeznamDZ and NaplnComboBoxSeznamCUDZ. Finish runs ProvedAkci, which starts
 * UdelejPreceni on a new thread while DoSomeWork polls the repricer from the thread pool and
 * drives a modal progress window; both sides coordinate through the shared hotovo flag. Loading
 * the contract tree from the archive uses the same pattern with th_end and hlaska_progressu.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Crownwood.Magic.Controls;
using AspeClient.Tools;
using AspeSdilene.Enums;
using AspeSdilene;
using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.Progress;
using System.Xml.Serialization;
using System.Collections.Generic;
using AspeClient.SdileneCtrls.GALVOTO;
using System.Text;
using static AspeShared.Common_enum;

namespace AspeClient.Rozpocet.Oceneni
{
	/// <summary>
	/// Summary description for frmOceneniDZ_wizard.
	/// </summary>
	public class frmOceneniDZ_wizard : AspeBaseForm
	{
		private Crownwood.Magic.Controls.WizardControl wizardControl1;
		private Crownwood.Magic.Controls.WizardPage wizardPage1;
		private Crownwood.Magic.Controls.WizardPage wizardPage2;
		private Crownwood.Magic.Controls.WizardPage wizardPage3;
		private C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelOcenitDleDZ;
		public AspeClient.SdileneCtrls.ASPEdbCombo aspeDbComboSeznamDZ;
		public AspeClient.SdileneCtrls.ASPEdbCombo aspedbComboSeznamCU;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButtonUP;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButtonDZ;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxSCU;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		
		/// <summary>
		/// Node type of the code list passed in; TY_neurcen, or a null seznamKodu, puts
		/// vyberObjektu2 out of list mode.
		/// </summary>
		private TYP_UZLU				typSeznamu					= TYP_UZLU.TY_neurcen;
		/// <summary>
		/// Passed to the repricer only while vyberObjektu2.vyberZeSeznamu is true, otherwise null
		/// is passed.
		/// </summary>
		private ArrayList				seznamKodu					= null;
		/// <summary>
		/// Variant current when the wizard opened; source of the DZ and CU lists unless
		/// chbDZZArchivu is checked.
		/// </summary>
		private AspeServer.Interface.IVarianta Akt_Varianta			= null;
		/// <summary>
		/// Archive variant set by NaplnComboBoxSeznamDZ when chbDZZArchivu is checked;
		/// NaplnComboBoxSeznamCUDZ reads it in that case, so the DZ fill must run first.
		/// </summary>
		private AspeServer.Interface.IVarianta varArchiv			= null;
		/// <summary>
		/// Taken from vyberObjektu2 when Finish is pressed and then read by the worker thread in
		/// UdelejPreceni.
		/// </summary>
		private AspeServer.Interface.IPrvek   Akt_Prvek				= null;

		private AspeClient.SdileneCtrls.Expander.AspePanel groupBoxPrevzeti;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbOcenitRozpadSmazRozpis;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rBPolozkySeNeoceni;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxDotahnout;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton RbDotahnoutRozpad;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbOcenitPolozkuSRozpadem;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbFCOceni;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbFCNeoceni;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbPretahnoutNC;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelOcenPodPolJinStav;
		private AspeClient.SdileneCtrls.VyberObjektu vyberObjektu1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private AspeClient.SdileneCtrls.GALVOTO.comboTreeView cbZakazky;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbDotahnoutSubdRez;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbDotahnoutPKV;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbNabidnoutVyber;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbShodnaVarianta;
		private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbPrvni;
		private System.Windows.Forms.ToolTip toolTip1;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelOcenitPolozky;
		private AspeClient.SdileneCtrls.VyberObjektu vyberObjektu2;
		private AspeClient.SdileneCtrls.Expander.AspePanel groupBox2a;
		private AspeClient.SdileneCtrls.Expander.AspePanel groupBox5;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxDotahnoutFIXzDZ;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoRozlisNavaznosti;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbRozlisMJPolozky;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbStavbyArchiv;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chB;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbDZZArchivu;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBDotahnoutVykon;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chkBoxKalkulant;

		/// <summary>
		/// 0 selects the DZ path and 1 the contract path; UdelejPreceni tests only for 0, so any
		/// other value also ends in PrecenUdajePodleStavby.
		/// </summary>
		private byte typOceneni;
		/// <summary>
		/// Fetched on the first Finish and kept for later runs; DoSomeWork polls its Percent, State
		/// and StavbaCekaSeNaVyber while UdelejPreceni works with it.
		/// </summary>
		private AspeServer.Interface.IPreCenovac precenovac;
		/// <summary>
		/// Set by OperaceHotova when the tree-loading thread is done; DoSomeWorkStavba ends its
		/// progress loop on it.
		/// </summary>
		private bool th_end;
		/// <summary>
		/// Text that DoSomeWorkStavba writes to the progress window on every poll.
		/// </summary>
		private string hlaska_progressu = "";

		
		#region konstruktor,desktor
		[AspeSdilene.Modify("XY","11.5.2005",AspeSdilene.TypUpravy.pridany_args,Popis="Pridani typu oceneni")]
		public frmOceneniDZ_wizard(TYP_UZLU _typSeznamu ,ArrayList _seznamKodu, byte _typOceneni)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			wizardControl1.TabControl.Dock = DockStyle.Fill;
			vyberObjektu2.VyberJenPoslednichObjektu = false;
			typSeznamu		= _typSeznamu;
			seznamKodu		= _seznamKodu;
			Akt_Varianta	= AktualniV.Varianta.IVar;
			vyberObjektu2.InicializujVariantu(Akt_Varianta.KodVety); 
			vyberObjektu2.StavebniDilyEnabled	= true;

			// oprava 23/02/2012 - do isverze2 se tady poslal _typSeznamu jeste i v pripade, ze seznam kodu je null a tridni promenna _seznamKodu bude null.
			vyberObjektu2.vyberZeSeznamu = (_typSeznamu != TYP_UZLU.TY_neurcen && _seznamKodu != null) ? true : false;
			
			// The count is shown only for a real list of known type; for example 12 codes give 12,
			// while a null list leaves the picker in free selection.
			if ((seznamKodu != null) && (_typSeznamu != TYP_UZLU.TY_neurcen))
			{
				vyberObjektu2.InfoPoctuPrvkuSeznamu(seznamKodu.Count, _typSeznamu);
			}
			// oprava 23/02/2012
			if (this.Akt_Varianta.TypStav == Zakazky_VAR_typ_stav.NORMAL)
			{
				// For a NORMAL variant both fixed-price alternatives are disabled, leaving
				// rbFCNeoceni, checked by default, as the only choice.
				this.rbFCOceni.Enabled = false;
				this.rbPretahnoutNC.Enabled =false;
			} 
			else
			{
				this.rbFCOceni.Enabled = true;
				this.rbPretahnoutNC.Enabled = true;
			}

			// oprava 23/02/2012
			if (this.Akt_Varianta.TypCeny == TypCeny_Varianta.SKIN_RU)
			{
				this.groupBoxPrevzeti.Enabled = true;
			} 
			else
			{
				// This runs after the state check, so for any price type other than SKIN_RU
				// rbPretahnoutNC ends up disabled even when the state enabled it.
				this.rbPretahnoutNC.Enabled = false;
				this.groupBoxPrevzeti.Enabled = false;
			}
			
			// dotaz na databazi, abych zjistil jestli jsou dostupne stavby v archivu
			// na to meli reagovat menu
			DataSet datasetInfo = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratGParam();
			// The database-from-archive option appears when an archive database is configured, or,
			// on an GARROLIX server, when a CS archive is configured.
			if (datasetInfo.Tables[0].Rows[0]["archiv_db"] != DBNull.Value || AspeClient.Tools.SdileneObjekty.ModulASPESpravce.GARROLIX && datasetInfo.Tables[0].Rows[0]["archiv_CS"] != DBNull.Value)
			{
				chbDZZArchivu.Visible = true;
			}
			else
			{
				chbDZZArchivu.Visible = false;
			}

			// chbStavbyArchiv needs only archiv_db, because chbStavbyArchiv_CheckedChanged opens
			// the plain archive and never the CS one.
			if (datasetInfo.Tables[0].Rows[0]["archiv_db"] != DBNull.Value)
			{
				this.chbStavbyArchiv.Visible = true;
			}
			else
			{
				this.chbStavbyArchiv.Visible = false;
			}

			// chbDZZArchivu is not checked yet at this point, so the DZ list comes from the
			// current variant.
			NaplnComboBoxSeznamDZ();
			// Finish stays disabled until wizardControl1_SelectionChanged reaches page index 1.
			this.wizardControl1.EnableFinishButton = WizardControl.Status.No;
			this.checkBoRozlisNavaznosti.Visible =true;
			this.checkBoRozlisNavaznosti.Checked = false;
			this.typOceneni	= _typOceneni;
			this.chkBoxKalkulant.Visible = false;

			switch (_typOceneni )
			{
				// DZ mode: the contract panel is hidden and the fixed-price box gets the DZ
				// wording.
				case 0:
					this.asPanelOcenPodPolJinStav.Visible = false;
					this.checkBoxDotahnoutFIXzDZ.Text = StringResource.GetString("strFixCenaDZ");
					break;
				// Contract mode: the DZ panel is hidden, the contract panel takes its place, and
				// Next stays disabled until cbZakazky_SelectedIndexChanged sees a contract
				// selected.
				case 1:
					this.asPanelOcenitDleDZ.Visible = false;
					this.wizardControl1.EnableNextButton = WizardControl.Status.No;
					this.asPanelOcenPodPolJinStav.Top = this.asPanelOcenitDleDZ.Top;
					this.Text = StringResource.GetString("strOceneniDleStavby");
					this.chkBoxKalkulant.Visible = true;
					
					// icony pro strom
					Image img = SdileneObjekty.VratImage("fi");
					// The tree code uses image indexes 0 to 3 for IUtvar levels and 4 for IZakazka
					// nodes, which assumes these five images sit at positions 0 to 4 of the list.
					if(img != null)
					{
						cbZakazky.ImageList.Images.Add(img);
					}
					img = SdileneObjekty.VratImage("za");
					if(img != null)
					{
						cbZakazky.ImageList.Images.Add(img);
					}
					img = SdileneObjekty.VratImage("pj");
					if(img != null)
					{
						cbZakazky.ImageList.Images.Add(img);
					}
					img = SdileneObjekty.VratImage("ok");
					if(img != null)
					{
						cbZakazky.ImageList.Images.Add(img);
					}
					img = SdileneObjekty.VratImage(12);
					if(img != null)
					{
						cbZakazky.ImageList.Images.Add(img);
					}

					// Here the live tree is built synchronously; the archive checkbox path
					// rebuilds it on a worker thread behind a progress window.
					nactiStromZakazek();
					cbZakazky.Nodes.Add(rootNode);

					this.checkBoxDotahnoutFIXzDZ.Text = StringResource.GetString("strFixCenaStavba");
					break;
			}
			
			// Harmonogram mode only swaps captions and a tooltip; the options passed to the
			// repricer are the same.
			if (StringResource.Harmonogram == true)
			{
				checkBoxDotahnout.Text = StringResource.GetString("H_KCinBezRozRapad");
				rbShodnaVarianta.Text = StringResource.GetString("H_PRseStejVar");
				groupBoxPrevzeti.Text = StringResource.GetString("H_OcenPolSRozpadem");
				rbOcenitPolozkuSRozpadem.Text = StringResource.GetString("H_OcenJenPolSRoz");
				groupBox2a.Text = StringResource.GetString("H_OcenPolSFix");
				asPanelOcenitPolozky.Text =StringResource.GetString("H_OcenPol");
				label1.Text = StringResource.GetString("H_ExistVicPol");
				rBPolozkySeNeoceni.Text = StringResource.GetString("H_CinSeNeoceni");
				this.toolTip1.SetToolTip(rBPolozkySeNeoceni,StringResource.GetString("H_CinBezeZmeny"));
				radioButtonUP.Text = StringResource.GetString("H_UCin");
			}

			// When povolVyssiAgregace holds, the box was just set unchecked and is now disabled,
			// so PrecenUdajePodleDZ receives false for it.
			if (SdileneObjekty.ModulASPESpravce.povolVyssiAgregace(this.Akt_Varianta.KodVety))
			{
				this.checkBoRozlisNavaznosti.Enabled = false;
			}

			this.chBDotahnoutVykon.Enabled  =true;
			// Applies the rule of rBPolozkySeNeoceni_CheckedChanged to the initial state; the
			// designer default is RbDotahnoutRozpad, so chBDotahnoutVykon normally stays enabled.
			if (this.rBPolozkySeNeoceni.Checked)
			{
				this.chBDotahnoutVykon.Checked = false;
				this.chBDotahnoutVykon.Enabled =false;
			}

			this.vyberObjektu1.OnCheck +=new AspeClient.SdileneCtrls.VyberObjektu.MyCheckVyberPolozky(this.MojeObsluha);

		}

		/// <summary>
		/// Preselects an object and a stavebni dil in vyberObjektu2; zero or negative values leave
		/// the designer default of -1, or an earlier choice.
		/// </summary>
		public void NAstavEtapuSD(int Etapa, int SD)
		{
			if (Etapa>0)
			{
				this.vyberObjektu2.KodObjektu = Etapa;
			}
			
			if (SD>0)
			{
				this.vyberObjektu2.KodStavDilu = SD;
			}
		}
		#endregion konstruktor,desktor

  
		private void MojeObsluha()
		{

		}


		#region Strom zakazek a variant
		//Promenne pro prochazeni stromu vsech zakazek
		System.Windows.Forms.TreeNode rootNode = null;//Koren stromu
		/// <summary>
		/// Cache behind DataSetCU, filled on first access.
		/// </summary>
		System.Data.DataSet dsCU = null;

		#endregion Strom zakazek a variant

		#region strom zakazek

		/// <summary>
		/// Rebuilds rootNode from the live server's root IUtvar with image 0; each deeper unit
		/// level gets one index more, up to 3.
		/// </summary>
		private void nactiStromZakazek()
		{
			AspeServer.Interface.IUtvar utvar = modulAspe.GlobalObj.modulAspeI.VratRootUtvar();
			rootNode = new System.Windows.Forms.TreeNode(utvar.VratPopisDoStromu());
			rootNode.Tag = utvar;
			rootNode.ImageIndex = 0;
			
			nactiPodUtvary(utvar, rootNode);

			//Protoze zacatek stromu archivu muze byt uvnitr adresare, pak se zobrazi vsechny predhazejici adresare jako prazdne, proto provedeme jejich mazani.
			smazPrazdneUtvary(rootNode);
		}


		/// <summary>
		/// A unit that has sub-units gets only sub-unit nodes, and contracts are loaded only for
		/// units with none. A sub-unit the user may not read (outside JeToSingl) is still recursed
		/// into but never attached, so its whole subtree is dropped. Images go 1, 2, 3 for levels
		/// below the root, and deeper levels stay at 3.
		/// </summary>
		private void nactiPodUtvary(AspeServer.Interface.IUtvar utvar, System.Windows.Forms.TreeNode node)
		{
			AspeServer.Interface.IUtvar [] utvary = utvar.VratVsechnyPodUtvary();
			if (utvary != null && utvary.Length > 0)
			{
				foreach(AspeServer.Interface.IUtvar koren in utvary)
				{
					System.Windows.Forms.TreeNode nodeUtvar = new System.Windows.Forms.TreeNode(koren.VratPopisDoStromu());
					nodeUtvar.Tag = koren;
					int imgIndex = node.ImageIndex + 1;
					if(imgIndex > 3) imgIndex = 3;
					nodeUtvar.ImageIndex = imgIndex;
					nodeUtvar.SelectedImageIndex = imgIndex;
					if (koren.PravoAktualnihoUzivaka_Cteni || SdileneObjekty.ModulASPESpravce.JeToSingl)
						node.Nodes.Add(nodeUtvar);
					nactiPodUtvary(koren, nodeUtvar);
				}
			}
			else
			{
				nactiZakazky(utvar, node);
			}
		}

		/// <summary>
		/// A contract is added only if at least one of its variants is readable by the current
		/// user, or JeToSingl is set. A contract whose variant array is null is skipped, and every
		/// added contract uses image 4.
		/// </summary>
		private void nactiZakazky(AspeServer.Interface.IUtvar utvar, System.Windows.Forms.TreeNode node)
		{
			AspeServer.Interface.IZakazka [] zakazky = utvar.VratVsechnyZakazky();
			if (zakazky != null)
			{
				foreach(AspeServer.Interface.IZakazka zakazka in zakazky)
				{
					bool jePravo = false;
					AspeServer.Interface.IVarianta[] varianty = zakazka.VratVsechnyVarianty();

					if (varianty != null)
					{
						foreach(AspeServer.Interface.IVarianta v in varianty) 
						{
							if (v.PravoAktualnihoUzivaka_Cteni || SdileneObjekty.ModulASPESpravce.JeToSingl)
							{
								jePravo = true;
								break;
							}
						}

						if (jePravo)
						{
							System.Windows.Forms.TreeNode nodeZakazka = new System.Windows.Forms.TreeNode(zakazka.VratPopisDoStromu());
							nodeZakazka.Tag = zakazka;
							nodeZakazka.ImageIndex = 4;
							nodeZakazka.SelectedImageIndex = 4;
							node.Nodes.Add(nodeZakazka);
						}
					}
				}
			}
		}

		/// <summary>
		/// vola se po vytvoreni celeho adresare
		/// 
		/// pokud tento adresar nema na sobe jako strom zvysit podstromy ... tak jej uplne smaze
		/// </summary>
		/// <param name="node"></param>
		private void smazPrazdneUtvary(TreeNode node)
		{
			// Descends only when the first child's TypPrvku is TY_rstrom, and walks children from
			// the end because Remove shrinks Nodes. Afterwards any node left with no children
			// removes itself, so a unit whose whole subtree emptied disappears too. Every child
			// tag must implement IPrvek, otherwise the cast yields null and the property access
			// throws.
			if(node.Nodes.Count > 0)
			{
				if( (node.Nodes[0].Tag as AspeServer.Interface.IPrvek).TypPrvku == TYP_UZLU.TY_rstrom )
				{
					for(int i = node.Nodes.Count-1; i >= 0; i--)
					{
						smazPrazdneUtvary(node.Nodes[i]);
					}
				}
			}

			if(node.Nodes.Count == 0)
				node.Remove();
		}
		#endregion strom zakazek
		
        /// <summary>
        /// Without the archive box, both combos are filled from the current variant. With it, the
        /// archive spravce shared in SdileneObjekty is opened on first use, and its existing
        /// variant supplies the lists. On any opening failure a message is shown, the box is
        /// unchecked, and the combos keep their previous content.
        /// </summary>
        private void NaplnComboBoxSeznamDZ()
        {
            if (!this.chbDZZArchivu.Checked)
            {
                this.aspeDbComboSeznamDZ.FillCombo(Akt_Varianta.VratSeznamDostupnychDZPrava());
                NaplnComboBoxSeznamCUDZ();
                return;
            }

            //overime jeste zda mame instanci archivu open a pripadne ji nactem.
            try
            {
                // The archive connection is shared through SdileneObjekty and opened once. When
                // the CS archive exists on an GARROLIX server, it is preferred.
                if (SdileneObjekty.ModulASPESpravceArchiv == null)
                {
                    // pokud existuje archivCS
                    if (SdileneObjekty.ModulASPESpravce.GARROLIX && SdileneObjekty.AspeServer.ExistArchivCS())
                    {
                        SdileneObjekty.ModulASPESpravceArchiv = SdileneObjekty.AspeServer.VratAspeServerSpravceArchivCS();
                    }
                    else
                    {
                        SdileneObjekty.ModulASPESpravceArchiv = SdileneObjekty.AspeServer.VratAspeServerSpravceArchiv();
                    }
                }
            }
            catch (AspeException ex)
            {
                // NEZN_UZIV and NEVYPLNEN_POLE_ARCHIV_DB get their own messages; every other
                // AspeException falls through to the generic login-failure message.
                switch ((int)ex.ID)
                {
                    case (int)ErrorID.NEZN_UZIV:
                        MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNeznamyUziv"));
                        // The handler is detached around the uncheck so that setting Checked does
                        // not call back into this method.
                        chbDZZArchivu.CheckedChanged -= new EventHandler(chbDZZArchivu_CheckedChanged);
                        chbDZZArchivu.Checked = false;
                        chbDZZArchivu.CheckedChanged += new EventHandler(chbDZZArchivu_CheckedChanged);
                        return;
                    case (int)ErrorID.NEVYPLNEN_POLE_ARCHIV_DB:
                        MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNevyplnenArchivDB"));
                        chbDZZArchivu.CheckedChanged -= new EventHandler(chbDZZArchivu_CheckedChanged);
                        chbDZZArchivu.Checked = false;
                        chbDZZArchivu.CheckedChanged += new EventHandler(chbDZZArchivu_CheckedChanged);
                        return;
                }
                MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni"));
                this.chbDZZArchivu.CheckedChanged -= new EventHandler(chbDZZArchivu_CheckedChanged);
                this.chbDZZArchivu.Checked = false;
                this.chbDZZArchivu.CheckedChanged += new EventHandler(chbDZZArchivu_CheckedChanged);
                return;
            }
            catch (Exception)
            {
                MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni"));
                this.chbDZZArchivu.CheckedChanged -= new EventHandler(chbDZZArchivu_CheckedChanged);
                this.chbDZZArchivu.Checked = false;
                this.chbDZZArchivu.CheckedChanged += new EventHandler(chbDZZArchivu_CheckedChanged);
                return;
            }

            // The same varArchiv is read by NaplnComboBoxSeznamCUDZ for the CU list.
            varArchiv = SdileneObjekty.ModulASPESpravceArchiv.VratExistujiciVariantu();

            this.aspeDbComboSeznamDZ.FillCombo(varArchiv.VratSeznamDostupnychDZPrava());
            NaplnComboBoxSeznamCUDZ();
        }

        /// <summary>
        /// Builds the cache once per form from the variant that is current at first access. Table 0
        /// becomes d_cu, with kod renamed to hodnota and a popis column of the form "znacka -
        /// nazev", and table 1 becomes d_dz_aktualni_cu. For example, znacka " A1 " with a null
        /// nazev gives "A1 - ".
        /// </summary>
        private DataSet DataSetCU
        {
            get
            {
                if (this.dsCU == null)
                {
                    DataSet ds = AktualniV.Varianta.IVar.VratSeznamCenovychUrovni();
                    ds.Tables[0].TableName = "d_cu";
                    ds.Tables[1].TableName = "d_dz_aktualni_cu";
                    ds.Tables["d_cu"].Columns.Add("popis", System.Type.GetType("System.String"));
                    ds.Tables["d_cu"].Columns["kod"].ColumnName = "hodnota";

                    foreach (DataRow dr in ds.Tables["d_cu"].Rows)
                    {
                        string znacka = (dr["znacka"] == DBNull.Value ? "" : dr["znacka"].ToString().Trim());
                        string nazev = (dr["nazev"] == DBNull.Value ? "" : dr["nazev"].ToString().Trim());

                        dr["popis"] = string.Format("{0} - {1}", znacka, nazev);
                    }
                    this.dsCU = ds;
                }
                return this.dsCU;
            }
        }
 
		/// <summary>
		/// With no DZ selected, both the CU combo and checkBoxSCU are disabled. Reading DataSetCU
		/// in the guard also fills its cache.
		/// </summary>
		private void NaplnComboBoxSeznamCUDZ()
		{

            if ((this.aspeDbComboSeznamDZ.SelectedIndex == -1) || (this.aspeDbComboSeznamDZ.SelectedValue == null) || (this.DataSetCU == null))
			{
				this.aspedbComboSeznamCU.Enabled = this.checkBoxSCU.Enabled = false;
				return;
			}

            if (!chbDZZArchivu.Checked)
            {
                // The selected DZ value is the key for the CU list, asked of the archive variant
                // instead when chbDZZArchivu is checked.
                this.aspedbComboSeznamCU.FillCombo(Akt_Varianta.VratSeznamDostupnychCUDZ(this.aspeDbComboSeznamDZ.VybranaHodnota));
            }
            else
            {
                this.aspedbComboSeznamCU.FillCombo(varArchiv.VratSeznamDostupnychCUDZ(this.aspeDbComboSeznamDZ.VybranaHodnota));
            }
            
			this.aspedbComboSeznamCU.Enabled = checkBoxSCU.Enabled = true;
		}

		#region Dispose, Designer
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOceneniDZ_wizard));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.asPanelOcenitPolozky = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.vyberObjektu2 = new AspeClient.SdileneCtrls.VyberObjektu();
            this.asPanelOcenitDleDZ = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chbDZZArchivu = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbRozlisMJPolozky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoRozlisNavaznosti = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.aspeDbComboSeznamDZ = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.aspedbComboSeznamCU = new AspeClient.SdileneCtrls.ASPEdbCombo(this.components);
            this.radioButtonUP = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButtonDZ = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBoxSCU = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelOcenPodPolJinStav = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chB = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbStavbyArchiv = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbZakazky = new AspeClient.SdileneCtrls.GALVOTO.comboTreeView();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chbDotahnoutSubdRez = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbDotahnoutPKV = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.rbNabidnoutVyber = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbShodnaVarianta = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbPrvni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.vyberObjektu1 = new AspeClient.SdileneCtrls.VyberObjektu();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.groupBox2a = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbFCOceni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbFCNeoceni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbPretahnoutNC = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.groupBoxPrevzeti = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chBDotahnoutVykon = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxDotahnout = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.rBPolozkySeNeoceni = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbOcenitRozpadSmazRozpis = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.RbDotahnoutRozpad = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.rbOcenitPolozkuSRozpadem = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.groupBox5 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.checkBoxDotahnoutFIXzDZ = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkBoxKalkulant = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.asPanelOcenitPolozky.SuspendLayout();
            this.asPanelOcenitDleDZ.SuspendLayout();
            this.asPanelOcenPodPolJinStav.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.groupBox2a.SuspendLayout();
            this.groupBoxPrevzeti.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.Rozpocet.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2,
            this.wizardPage3});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.ShowFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.asPanelOcenitPolozky);
            this.wizardPage1.Controls.Add(this.asPanelOcenitDleDZ);
            this.wizardPage1.Controls.Add(this.asPanelOcenPodPolJinStav);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // asPanelOcenitPolozky
            // 
            this.asPanelOcenitPolozky.BackColor = System.Drawing.Color.White;
            this.asPanelOcenitPolozky.Controls.Add(this.vyberObjektu2);
            resources.ApplyResources(this.asPanelOcenitPolozky, "asPanelOcenitPolozky");
            this.asPanelOcenitPolozky.HeaderHeight = 24;
            this.asPanelOcenitPolozky.HomeLocation = new System.Drawing.Point(16, 16);
            this.asPanelOcenitPolozky.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Image;
            this.asPanelOcenitPolozky.Name = "asPanelOcenitPolozky";
            this.helpProvider.SetShowHelp(this.asPanelOcenitPolozky, ((bool)(resources.GetObject("asPanelOcenitPolozky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelOcenitPolozky, resources.GetString("asPanelOcenitPolozky.ToolTipTitle"));
            this.vyberObjektu2.KodObjektu = -1;
            this.vyberObjektu2.KodStavDilu = -1;
            resources.ApplyResources(this.vyberObjektu2, "vyberObjektu2");
            this.vyberObjektu2.Name = "vyberObjektu2";
            this.helpProvider.SetShowHelp(this.vyberObjektu2, ((bool)(resources.GetObject("vyberObjektu2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.vyberObjektu2, resources.GetString("vyberObjektu2.ToolTipTitle"));
            this.vyberObjektu2.VyberJenPoslednichObjektu = false;
            this.vyberObjektu2.VyberObj = true;
            this.vyberObjektu2.VyberVar = true;
            this.vyberObjektu2.vyberZeSeznamu = false;
            // 
            // asPanelOcenitDleDZ
            // 
            this.asPanelOcenitDleDZ.BackColor = System.Drawing.Color.White;
            this.asPanelOcenitDleDZ.Controls.Add(this.chbDZZArchivu);
            this.asPanelOcenitDleDZ.Controls.Add(this.chbRozlisMJPolozky);
            this.asPanelOcenitDleDZ.Controls.Add(this.checkBoRozlisNavaznosti);
            this.asPanelOcenitDleDZ.Controls.Add(this.aspeDbComboSeznamDZ);
            this.asPanelOcenitDleDZ.Controls.Add(this.aspedbComboSeznamCU);
            this.asPanelOcenitDleDZ.Controls.Add(this.radioButtonUP);
            this.asPanelOcenitDleDZ.Controls.Add(this.radioButtonDZ);
            this.asPanelOcenitDleDZ.Controls.Add(this.checkBoxSCU);
            resources.ApplyResources(this.asPanelOcenitDleDZ, "asPanelOcenitDleDZ");
            this.asPanelOcenitDleDZ.HeaderHeight = 24;
            this.asPanelOcenitDleDZ.HomeLocation = new System.Drawing.Point(16, 171);
            this.asPanelOcenitDleDZ.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Image;
            this.asPanelOcenitDleDZ.Name = "asPanelOcenitDleDZ";
            this.helpProvider.SetShowHelp(this.asPanelOcenitDleDZ, ((bool)(resources.GetObject("asPanelOcenitDleDZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelOcenitDleDZ, resources.GetString("asPanelOcenitDleDZ.ToolTipTitle"));
            // 
            // chbDZZArchivu
            // 
            resources.ApplyResources(this.chbDZZArchivu, "chbDZZArchivu");
            this.chbDZZArchivu.Name = "chbDZZArchivu";
            this.helpProvider.SetShowHelp(this.chbDZZArchivu, ((bool)(resources.GetObject("chbDZZArchivu.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbDZZArchivu, resources.GetString("chbDZZArchivu.ToolTipTitle"));
            this.chbDZZArchivu.UseVisualStyleBackColor = true;
            this.chbDZZArchivu.CheckedChanged += new System.EventHandler(this.chbDZZArchivu_CheckedChanged);
            // 
            // chbRozlisMJPolozky
            // 
            resources.ApplyResources(this.chbRozlisMJPolozky, "chbRozlisMJPolozky");
            this.chbRozlisMJPolozky.Name = "chbRozlisMJPolozky";
            this.helpProvider.SetShowHelp(this.chbRozlisMJPolozky, ((bool)(resources.GetObject("chbRozlisMJPolozky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbRozlisMJPolozky, resources.GetString("chbRozlisMJPolozky.ToolTipTitle"));
            // 
            // checkBoRozlisNavaznosti
            // 
            resources.ApplyResources(this.checkBoRozlisNavaznosti, "checkBoRozlisNavaznosti");
            this.checkBoRozlisNavaznosti.Name = "checkBoRozlisNavaznosti";
            this.helpProvider.SetShowHelp(this.checkBoRozlisNavaznosti, ((bool)(resources.GetObject("checkBoRozlisNavaznosti.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoRozlisNavaznosti, resources.GetString("checkBoRozlisNavaznosti.ToolTipTitle"));
            // 
            // aspeDbComboSeznamDZ
            // 
            this.aspeDbComboSeznamDZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.aspeDbComboSeznamDZ, "aspeDbComboSeznamDZ");
            this.aspeDbComboSeznamDZ.Name = "aspeDbComboSeznamDZ";
            this.helpProvider.SetShowHelp(this.aspeDbComboSeznamDZ, ((bool)(resources.GetObject("aspeDbComboSeznamDZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspeDbComboSeznamDZ, resources.GetString("aspeDbComboSeznamDZ.ToolTipTitle"));
            this.aspeDbComboSeznamDZ.SelectedIndexChanged += new System.EventHandler(this.aspeDbComboSeznamDZ_SelectedIndexChanged);
            // 
            // aspedbComboSeznamCU
            // 
            this.aspedbComboSeznamCU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.aspedbComboSeznamCU, "aspedbComboSeznamCU");
            this.aspedbComboSeznamCU.Name = "aspedbComboSeznamCU";
            this.helpProvider.SetShowHelp(this.aspedbComboSeznamCU, ((bool)(resources.GetObject("aspedbComboSeznamCU.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.aspedbComboSeznamCU, resources.GetString("aspedbComboSeznamCU.ToolTipTitle"));
            // 
            // radioButtonUP
            // 
            resources.ApplyResources(this.radioButtonUP, "radioButtonUP");
            this.radioButtonUP.Name = "radioButtonUP";
            this.helpProvider.SetShowHelp(this.radioButtonUP, ((bool)(resources.GetObject("radioButtonUP.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.radioButtonUP, resources.GetString("radioButtonUP.ToolTipTitle"));
            // 
            // radioButtonDZ
            // 
            resources.ApplyResources(this.radioButtonDZ, "radioButtonDZ");
            this.radioButtonDZ.Checked = true;
            this.radioButtonDZ.Name = "radioButtonDZ";
            this.helpProvider.SetShowHelp(this.radioButtonDZ, ((bool)(resources.GetObject("radioButtonDZ.ShowHelp"))));
            this.radioButtonDZ.TabStop = true;
            this.toolTip.SetToolTipTitle(this.radioButtonDZ, resources.GetString("radioButtonDZ.ToolTipTitle"));
            this.radioButtonDZ.CheckedChanged += new System.EventHandler(this.radioButtonDZ_CheckedChanged);
            // 
            // checkBoxSCU
            // 
            resources.ApplyResources(this.checkBoxSCU, "checkBoxSCU");
            this.checkBoxSCU.Name = "checkBoxSCU";
            this.helpProvider.SetShowHelp(this.checkBoxSCU, ((bool)(resources.GetObject("checkBoxSCU.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxSCU, resources.GetString("checkBoxSCU.ToolTipTitle"));
            this.checkBoxSCU.CheckedChanged += new System.EventHandler(this.checkBoxSCU_CheckedChanged);
            // 
            // asPanelOcenPodPolJinStav
            // 
            this.asPanelOcenPodPolJinStav.BackColor = System.Drawing.Color.White;
            this.asPanelOcenPodPolJinStav.Controls.Add(this.chkBoxKalkulant);
            this.asPanelOcenPodPolJinStav.Controls.Add(this.chB);
            this.asPanelOcenPodPolJinStav.Controls.Add(this.chbStavbyArchiv);
            this.asPanelOcenPodPolJinStav.Controls.Add(this.cbZakazky);
            this.asPanelOcenPodPolJinStav.Controls.Add(this.label2);
            this.asPanelOcenPodPolJinStav.Controls.Add(this.label1);
            this.asPanelOcenPodPolJinStav.Controls.Add(this.chbDotahnoutSubdRez);
            this.asPanelOcenPodPolJinStav.Controls.Add(this.chbDotahnoutPKV);
            this.asPanelOcenPodPolJinStav.Controls.Add(this.rbNabidnoutVyber);
            this.asPanelOcenPodPolJinStav.Controls.Add(this.rbShodnaVarianta);
            this.asPanelOcenPodPolJinStav.Controls.Add(this.rbPrvni);
            this.asPanelOcenPodPolJinStav.Controls.Add(this.vyberObjektu1);
            resources.ApplyResources(this.asPanelOcenPodPolJinStav, "asPanelOcenPodPolJinStav");
            this.asPanelOcenPodPolJinStav.HeaderHeight = 24;
            this.asPanelOcenPodPolJinStav.HomeLocation = new System.Drawing.Point(16, 172);
            this.asPanelOcenPodPolJinStav.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Image;
            this.asPanelOcenPodPolJinStav.Name = "asPanelOcenPodPolJinStav";
            this.helpProvider.SetShowHelp(this.asPanelOcenPodPolJinStav, ((bool)(resources.GetObject("asPanelOcenPodPolJinStav.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelOcenPodPolJinStav, resources.GetString("asPanelOcenPodPolJinStav.ToolTipTitle"));
            // 
            // chB
            // 
            resources.ApplyResources(this.chB, "chB");
            this.chB.Name = "chB";
            this.helpProvider.SetShowHelp(this.chB, ((bool)(resources.GetObject("chB.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chB, resources.GetString("chB.ToolTipTitle"));
            this.chB.UseVisualStyleBackColor = true;
            this.chB.CheckedChanged += new System.EventHandler(this.chB_CheckedChanged);
            // 
            // chbStavbyArchiv
            // 
            resources.ApplyResources(this.chbStavbyArchiv, "chbStavbyArchiv");
            this.chbStavbyArchiv.Name = "chbStavbyArchiv";
            this.helpProvider.SetShowHelp(this.chbStavbyArchiv, ((bool)(resources.GetObject("chbStavbyArchiv.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbStavbyArchiv, resources.GetString("chbStavbyArchiv.ToolTipTitle"));
            this.chbStavbyArchiv.UseVisualStyleBackColor = true;
            this.chbStavbyArchiv.CheckedChanged += new System.EventHandler(this.chbStavbyArchiv_CheckedChanged);
            // 
            // cbZakazky
            // 
            this.cbZakazky.DropDownHeight = 300;
            this.cbZakazky.DropDownWidth = 400;
            resources.ApplyResources(this.cbZakazky, "cbZakazky");
            this.cbZakazky.Name = "cbZakazky";
            this.cbZakazky.SelectedNode = null;
            this.helpProvider.SetShowHelp(this.cbZakazky, ((bool)(resources.GetObject("cbZakazky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.cbZakazky, resources.GetString("cbZakazky.ToolTipTitle"));
            this.cbZakazky.BeforeSelect += new AspeClient.SdileneCtrls.GALVOTO.comboTreeView.dBeforeSelect(this.cbZakazky_BeforeSelect);
            this.cbZakazky.SelectedIndexChanged += new AspeClient.SdileneCtrls.GALVOTO.comboTreeView.dSelectedIndexChanged(this.cbZakazky_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // chbDotahnoutSubdRez
            // 
            resources.ApplyResources(this.chbDotahnoutSubdRez, "chbDotahnoutSubdRez");
            this.chbDotahnoutSubdRez.Name = "chbDotahnoutSubdRez";
            this.helpProvider.SetShowHelp(this.chbDotahnoutSubdRez, ((bool)(resources.GetObject("chbDotahnoutSubdRez.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbDotahnoutSubdRez, resources.GetString("chbDotahnoutSubdRez.ToolTipTitle"));
            // 
            // chbDotahnoutPKV
            // 
            resources.ApplyResources(this.chbDotahnoutPKV, "chbDotahnoutPKV");
            this.chbDotahnoutPKV.Name = "chbDotahnoutPKV";
            this.helpProvider.SetShowHelp(this.chbDotahnoutPKV, ((bool)(resources.GetObject("chbDotahnoutPKV.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chbDotahnoutPKV, resources.GetString("chbDotahnoutPKV.ToolTipTitle"));
            // 
            // rbNabidnoutVyber
            // 
            resources.ApplyResources(this.rbNabidnoutVyber, "rbNabidnoutVyber");
            this.rbNabidnoutVyber.Name = "rbNabidnoutVyber";
            this.helpProvider.SetShowHelp(this.rbNabidnoutVyber, ((bool)(resources.GetObject("rbNabidnoutVyber.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbNabidnoutVyber, resources.GetString("rbNabidnoutVyber.ToolTipTitle"));
            // 
            // rbShodnaVarianta
            // 
            resources.ApplyResources(this.rbShodnaVarianta, "rbShodnaVarianta");
            this.rbShodnaVarianta.Name = "rbShodnaVarianta";
            this.helpProvider.SetShowHelp(this.rbShodnaVarianta, ((bool)(resources.GetObject("rbShodnaVarianta.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbShodnaVarianta, resources.GetString("rbShodnaVarianta.ToolTipTitle"));
            // 
            // rbPrvni
            // 
            this.rbPrvni.Checked = true;
            resources.ApplyResources(this.rbPrvni, "rbPrvni");
            this.rbPrvni.Name = "rbPrvni";
            this.helpProvider.SetShowHelp(this.rbPrvni, ((bool)(resources.GetObject("rbPrvni.ShowHelp"))));
            this.rbPrvni.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbPrvni, resources.GetString("rbPrvni.ToolTipTitle"));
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
            this.vyberObjektu1.vyberZeSeznamu = false;
            // 
            // wizardPage2
            // 
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Controls.Add(this.groupBox2a);
            this.wizardPage2.Controls.Add(this.groupBoxPrevzeti);
            this.wizardPage2.Controls.Add(this.groupBox5);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage2, ((bool)(resources.GetObject("wizardPage2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage2, resources.GetString("wizardPage2.ToolTipTitle"));
            // 
            // groupBox2a
            // 
            this.groupBox2a.BackColor = System.Drawing.Color.White;
            this.groupBox2a.Controls.Add(this.rbFCOceni);
            this.groupBox2a.Controls.Add(this.rbFCNeoceni);
            this.groupBox2a.Controls.Add(this.rbPretahnoutNC);
            resources.ApplyResources(this.groupBox2a, "groupBox2a");
            this.groupBox2a.HeaderHeight = 24;
            this.groupBox2a.HomeLocation = new System.Drawing.Point(16, 220);
            this.groupBox2a.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Image;
            this.groupBox2a.Name = "groupBox2a";
            this.helpProvider.SetShowHelp(this.groupBox2a, ((bool)(resources.GetObject("groupBox2a.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox2a, resources.GetString("groupBox2a.ToolTipTitle"));
            // 
            // rbFCOceni
            // 
            resources.ApplyResources(this.rbFCOceni, "rbFCOceni");
            this.rbFCOceni.Name = "rbFCOceni";
            this.helpProvider.SetShowHelp(this.rbFCOceni, ((bool)(resources.GetObject("rbFCOceni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbFCOceni, resources.GetString("rbFCOceni.ToolTipTitle"));
            // 
            // rbFCNeoceni
            // 
            resources.ApplyResources(this.rbFCNeoceni, "rbFCNeoceni");
            this.rbFCNeoceni.Checked = true;
            this.rbFCNeoceni.Name = "rbFCNeoceni";
            this.helpProvider.SetShowHelp(this.rbFCNeoceni, ((bool)(resources.GetObject("rbFCNeoceni.ShowHelp"))));
            this.rbFCNeoceni.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbFCNeoceni, resources.GetString("rbFCNeoceni.ToolTipTitle"));
            // 
            // rbPretahnoutNC
            // 
            resources.ApplyResources(this.rbPretahnoutNC, "rbPretahnoutNC");
            this.rbPretahnoutNC.Name = "rbPretahnoutNC";
            this.helpProvider.SetShowHelp(this.rbPretahnoutNC, ((bool)(resources.GetObject("rbPretahnoutNC.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.rbPretahnoutNC, resources.GetString("rbPretahnoutNC.ToolTipTitle"));
            // 
            // groupBoxPrevzeti
            // 
            this.groupBoxPrevzeti.BackColor = System.Drawing.Color.White;
            this.groupBoxPrevzeti.Controls.Add(this.chBDotahnoutVykon);
            this.groupBoxPrevzeti.Controls.Add(this.checkBoxDotahnout);
            this.groupBoxPrevzeti.Controls.Add(this.rBPolozkySeNeoceni);
            this.groupBoxPrevzeti.Controls.Add(this.rbOcenitRozpadSmazRozpis);
            this.groupBoxPrevzeti.Controls.Add(this.RbDotahnoutRozpad);
            this.groupBoxPrevzeti.Controls.Add(this.rbOcenitPolozkuSRozpadem);
            this.groupBoxPrevzeti.Controls.Add(this.checkBox1);
            resources.ApplyResources(this.groupBoxPrevzeti, "groupBoxPrevzeti");
            this.groupBoxPrevzeti.HeaderHeight = 24;
            this.groupBoxPrevzeti.HomeLocation = new System.Drawing.Point(16, 15);
            this.groupBoxPrevzeti.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Image;
            this.groupBoxPrevzeti.Name = "groupBoxPrevzeti";
            this.helpProvider.SetShowHelp(this.groupBoxPrevzeti, ((bool)(resources.GetObject("groupBoxPrevzeti.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBoxPrevzeti, resources.GetString("groupBoxPrevzeti.ToolTipTitle"));
            // 
            // chBDotahnoutVykon
            // 
            resources.ApplyResources(this.chBDotahnoutVykon, "chBDotahnoutVykon");
            this.chBDotahnoutVykon.Name = "chBDotahnoutVykon";
            this.helpProvider.SetShowHelp(this.chBDotahnoutVykon, ((bool)(resources.GetObject("chBDotahnoutVykon.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBDotahnoutVykon, resources.GetString("chBDotahnoutVykon.ToolTipTitle"));
            this.chBDotahnoutVykon.UseVisualStyleBackColor = true;
            // 
            // checkBoxDotahnout
            // 
            resources.ApplyResources(this.checkBoxDotahnout, "checkBoxDotahnout");
            this.checkBoxDotahnout.Checked = true;
            this.checkBoxDotahnout.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDotahnout.Name = "checkBoxDotahnout";
            this.helpProvider.SetShowHelp(this.checkBoxDotahnout, ((bool)(resources.GetObject("checkBoxDotahnout.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxDotahnout, resources.GetString("checkBoxDotahnout.ToolTipTitle"));
            // 
            // rBPolozkySeNeoceni
            // 
            resources.ApplyResources(this.rBPolozkySeNeoceni, "rBPolozkySeNeoceni");
            this.rBPolozkySeNeoceni.Name = "rBPolozkySeNeoceni";
            this.helpProvider.SetShowHelp(this.rBPolozkySeNeoceni, ((bool)(resources.GetObject("rBPolozkySeNeoceni.ShowHelp"))));
            this.toolTip.SetToolTip(this.rBPolozkySeNeoceni, resources.GetString("rBPolozkySeNeoceni.ToolTip"));
            this.toolTip1.SetToolTip(this.rBPolozkySeNeoceni, resources.GetString("rBPolozkySeNeoceni.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.rBPolozkySeNeoceni, resources.GetString("rBPolozkySeNeoceni.ToolTipTitle"));
            this.rBPolozkySeNeoceni.CheckedChanged += new System.EventHandler(this.rBPolozkySeNeoceni_CheckedChanged);
            // 
            // rbOcenitRozpadSmazRozpis
            // 
            resources.ApplyResources(this.rbOcenitRozpadSmazRozpis, "rbOcenitRozpadSmazRozpis");
            this.rbOcenitRozpadSmazRozpis.Name = "rbOcenitRozpadSmazRozpis";
            this.helpProvider.SetShowHelp(this.rbOcenitRozpadSmazRozpis, ((bool)(resources.GetObject("rbOcenitRozpadSmazRozpis.ShowHelp"))));
            this.toolTip.SetToolTip(this.rbOcenitRozpadSmazRozpis, resources.GetString("rbOcenitRozpadSmazRozpis.ToolTip"));
            this.toolTip1.SetToolTip(this.rbOcenitRozpadSmazRozpis, resources.GetString("rbOcenitRozpadSmazRozpis.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.rbOcenitRozpadSmazRozpis, resources.GetString("rbOcenitRozpadSmazRozpis.ToolTipTitle"));
            // 
            // RbDotahnoutRozpad
            // 
            resources.ApplyResources(this.RbDotahnoutRozpad, "RbDotahnoutRozpad");
            this.RbDotahnoutRozpad.Checked = true;
            this.RbDotahnoutRozpad.Name = "RbDotahnoutRozpad";
            this.helpProvider.SetShowHelp(this.RbDotahnoutRozpad, ((bool)(resources.GetObject("RbDotahnoutRozpad.ShowHelp"))));
            this.RbDotahnoutRozpad.TabStop = true;
            this.toolTip.SetToolTip(this.RbDotahnoutRozpad, resources.GetString("RbDotahnoutRozpad.ToolTip"));
            this.toolTip1.SetToolTip(this.RbDotahnoutRozpad, resources.GetString("RbDotahnoutRozpad.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.RbDotahnoutRozpad, resources.GetString("RbDotahnoutRozpad.ToolTipTitle"));
            // 
            // rbOcenitPolozkuSRozpadem
            // 
            resources.ApplyResources(this.rbOcenitPolozkuSRozpadem, "rbOcenitPolozkuSRozpadem");
            this.rbOcenitPolozkuSRozpadem.Name = "rbOcenitPolozkuSRozpadem";
            this.helpProvider.SetShowHelp(this.rbOcenitPolozkuSRozpadem, ((bool)(resources.GetObject("rbOcenitPolozkuSRozpadem.ShowHelp"))));
            this.toolTip.SetToolTip(this.rbOcenitPolozkuSRozpadem, resources.GetString("rbOcenitPolozkuSRozpadem.ToolTip"));
            this.toolTip1.SetToolTip(this.rbOcenitPolozkuSRozpadem, resources.GetString("rbOcenitPolozkuSRozpadem.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.rbOcenitPolozkuSRozpadem, resources.GetString("rbOcenitPolozkuSRozpadem.ToolTipTitle"));
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Name = "checkBox1";
            this.helpProvider.SetShowHelp(this.checkBox1, ((bool)(resources.GetObject("checkBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBox1, resources.GetString("checkBox1.ToolTipTitle"));
            // 
            // groupBox5
            // 
            this.groupBox5.BackColor = System.Drawing.Color.White;
            this.groupBox5.Controls.Add(this.checkBoxDotahnoutFIXzDZ);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.HeaderHeight = 24;
            this.groupBox5.HomeLocation = new System.Drawing.Point(16, 339);
            this.groupBox5.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Image;
            this.groupBox5.Name = "groupBox5";
            this.helpProvider.SetShowHelp(this.groupBox5, ((bool)(resources.GetObject("groupBox5.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox5, resources.GetString("groupBox5.ToolTipTitle"));
            // 
            // checkBoxDotahnoutFIXzDZ
            // 
            resources.ApplyResources(this.checkBoxDotahnoutFIXzDZ, "checkBoxDotahnoutFIXzDZ");
            this.checkBoxDotahnoutFIXzDZ.Name = "checkBoxDotahnoutFIXzDZ";
            this.helpProvider.SetShowHelp(this.checkBoxDotahnoutFIXzDZ, ((bool)(resources.GetObject("checkBoxDotahnoutFIXzDZ.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.checkBoxDotahnoutFIXzDZ, resources.GetString("checkBoxDotahnoutFIXzDZ.ToolTipTitle"));
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage3, ((bool)(resources.GetObject("wizardPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.ImageList = this.imageList1;
            this.c1CommandHolder1.Owner = this;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // chkBoxKalkulant
            // 
            resources.ApplyResources(this.chkBoxKalkulant, "chkBoxKalkulant");
            this.chkBoxKalkulant.Name = "chkBoxKalkulant";
            this.helpProvider.SetShowHelp(this.chkBoxKalkulant, ((bool)(resources.GetObject("chkBoxKalkulant.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chkBoxKalkulant, resources.GetString("chkBoxKalkulant.ToolTipTitle"));
            // 
            // frmOceneniDZ_wizard
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.MaximizeBox = false;
            this.Name = "frmOceneniDZ_wizard";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOceneniDZ_wizard_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.asPanelOcenitPolozky.ResumeLayout(false);
            this.asPanelOcenitDleDZ.ResumeLayout(false);
            this.asPanelOcenitDleDZ.PerformLayout();
            this.asPanelOcenPodPolJinStav.ResumeLayout(false);
            this.asPanelOcenPodPolJinStav.PerformLayout();
            this.wizardPage2.ResumeLayout(false);
            this.groupBox2a.ResumeLayout(false);
            this.groupBox2a.PerformLayout();
            this.groupBoxPrevzeti.ResumeLayout(false);
            this.groupBoxPrevzeti.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#endregion Dispose, Designer


		
		/// <summary>
		/// Page index 1 shows and enables Finish and hides Next; every other page shows Next with
		/// Finish hidden and disabled.
		/// </summary>
		private void wizardControl1_SelectionChanged(object sender, System.EventArgs e)
		{
			
			if (wizardControl1.SelectedIndex == 1)
			{
				wizardControl1.ShowFinishButton = WizardControl.Status.Yes;
				wizardControl1.ShowNextButton = WizardControl.Status.No;
				this.wizardControl1.EnableFinishButton = WizardControl.Status.Yes;
			}
			else
			{
				wizardControl1.ShowFinishButton = WizardControl.Status.No;
				wizardControl1.ShowNextButton = WizardControl.Status.Yes;
				this.wizardControl1.EnableFinishButton = WizardControl.Status.No;
			}			
		}

		private void wizardControl1_NextClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int selIdx = wizardControl1.SelectedIndex;
			switch (selIdx)
			{
				case 1:
					break;
			}
        }
		/// <summary>
		/// Finish is the only route that starts the repricing.
		/// </summary>
		private void wizardControl1_FinishClick(object sender, System.EventArgs e)
		{
            ProvedAkci();

		}
		private void wizardControl1_CancelClick(object sender, System.EventArgs e)
		{
			Close();
        }

		private void c1Reload_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			wizardControl1_SelectionChanged(null, null);
        }





		/// <summary>
		/// The remoting call context "ASPE" is captured on the UI thread and handed to
		/// PreceneniThread, so UdelejPreceni can restore it on the worker. DoSomeWork is queued
		/// with the progress window as its callback, and ShowDialog blocks here until that window
		/// closes. Then the repricer's log is shown, and the user either returns to page 0 for
		/// another run or closes the form.
		/// </summary>
		private void ProvedAkci()
		{
			// Read on the UI thread before the worker starts.
			Akt_Prvek	= vyberObjektu2.VybranyPrvek;
			
			object _context = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
			// Fetched only once; later runs reuse the same repricer.
			if (this.precenovac == null)
			{
				this.precenovac = AktualniV.Varianta.IVar.VratPrecenovac;
			}

			PreceneniThread ts = new PreceneniThread(_context);			
			ts.OnOperace += new PreceneniThread.OperaceCallBack(this.UdelejPreceni);
			ts.OnOperaceHotova += new PreceneniThread.OperaceHotovaCallBack(this.ts_OnOperaceHotova);
			// Reset before either thread starts, so a true value left from an earlier run does not
			// end the poller at once.
			this.hotovo = false;
			
			
			// UdelejPreceni is attached to OnOperace, and ts_OnOperaceHotova also sets hotovo when
			// the thread reports it is done.
			Thread th = new Thread(new ThreadStart(ts.Starter));
			th.Start();

     			ProgressWindow pouwig = new ProgressWindow();
			pouwig.Text ="";
			pouwig.ShowInTaskbar = false;
			pouwig.InfiniteMode = false;
			
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.DoSomeWork), pouwig);
			this._progress = pouwig; 
			this._progress.ShowDialog();

			// log_str holds the text the repricer returned through its out parameter.
			frmLog frmLog = new frmLog(log_str,this.Text);
			frmLog.ShowDialog();

			// Button2 makes No the default, which closes the wizard.
			if (MessageBox.Show("Ocenění proběhlo úspěšně.\nPokračovat v ocenění rozpočtů?","Aspe",MessageBoxButtons.YesNo,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button2)==DialogResult.Yes)
			{
				this.wizardControl1.SelectedIndex = 0;
			}
			else
			{
				this.Close();
			}
		}

		/// <summary>
		/// The CU combo is shown only while checkBoxSCU is checked, and rCU in UdelejPreceni
		/// follows the same box.
		/// </summary>
		private void checkBoxSCU_CheckedChanged(object sender, System.EventArgs e)
		{
			this.aspedbComboSeznamCU.Visible = this.checkBoxSCU.Checked;
		}

        /// <summary>
        /// Provede ocenení podle vyplněných údajů
        /// </summary>
		private void UdelejPreceni(object _context, object status)
		{
            // Runs on the worker thread. hotovo and log_str are reset, and the call context
            // captured in ProvedAkci is set so that server calls carry it.
            this.hotovo = false;
            this.log_str = "";
			IProgressCallback _status = status as IProgressCallback;
			System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE",_context);		

			// The radio buttons of groupBoxPrevzeti are tested in turn and the checked one
			// decides; with the designer default RbDotahnoutRozpad the result is pouze_cena.
			Prebirani_S_Kalkulacemi typPrebiraniRozpadu		= Prebirani_S_Kalkulacemi.pouze_cena;
			if (rBPolozkySeNeoceni.Checked)
			{
				typPrebiraniRozpadu = Prebirani_S_Kalkulacemi.nedotahne_kalkulace;
			}

			if (rbOcenitRozpadSmazRozpis.Checked)
			{
				typPrebiraniRozpadu =  Prebirani_S_Kalkulacemi.pouze_cena_nerozpad;
			}

			if (RbDotahnoutRozpad.Checked)
			{
				typPrebiraniRozpadu	= Prebirani_S_Kalkulacemi.pouze_cena;
			}
			if (rbOcenitPolozkuSRozpadem.Checked)
			{
				typPrebiraniRozpadu = Prebirani_S_Kalkulacemi.oceni_a_nerozpada;
			}

			// Same pattern for the fixed-price group; the default rbFCNeoceni gives nedotahnout.
			Prebirani_Polozek_SFixCenou typPrebirani = Prebirani_Polozek_SFixCenou.nedotahnout;
			
			if (this.rbFCNeoceni.Checked)
			{
                typPrebirani = Prebirani_Polozek_SFixCenou.nedotahnout;
			}
			if (this.rbFCOceni.Checked)
			{
                typPrebirani = Prebirani_Polozek_SFixCenou.jen_vytvorit;
			}
			if (this.rbPretahnoutNC.Checked)
			{
                typPrebirani = Prebirani_Polozek_SFixCenou.jen_dotahnout;
			}

			// Takes the selected DZ value; radioButtonUP replaces it with -1. For example, DZ
			// value 7 passes 7 with radioButtonDZ and -1 with radioButtonUP.
			int rcCU = aspeDbComboSeznamDZ.VybranaHodnota;
			if (this.radioButtonUP.Checked)
			{
				rcCU = -1;
			}

			// The CU value is passed only when checkBoxSCU is checked, otherwise -1.
			int rCU = this.aspedbComboSeznamCU.VybranaHodnota;

			if (!this.checkBoxSCU.Checked)
				rCU = -1;
			try
			{
				if (typOceneni == 0)
				{
					precenovac.PrecenUdajePodleDZ(Akt_Prvek, typSeznamu, this.vyberObjektu2.vyberZeSeznamu ? seznamKodu : null,
						rcCU, rCU,
						typPrebiraniRozpadu, typPrebirani, checkBoxDotahnout.Checked, this.checkBoxDotahnoutFIXzDZ.Checked, 
						this.checkBoRozlisNavaznosti.Checked, this.chbRozlisMJPolozky.Checked, this.chbDZZArchivu.Checked,
                        this.chBDotahnoutVykon.Checked, out log_str);
				}
				else
				{
					// sem detto pridat typ vyberu varianty
					Byte typVarianty	=0;
					// typVarianty is 0 for rbPrvni (the default), 1 for rbShodnaVarianta and 2 for
					// rbNabidnoutVyber.
					if (this.rbShodnaVarianta.Checked)
					{
						typVarianty = 1;
					}
					if (this.rbNabidnoutVyber.Checked)
					{
						typVarianty = 2;
					}

					// The source variant, object and stavebni dil come from vyberObjektu1, which
					// was initialised from the contract picked in cbZakazky.
					precenovac.PrecenUdajePodleStavby(Akt_Prvek, typSeznamu, this.vyberObjektu2.vyberZeSeznamu ? seznamKodu : null,
						vyberObjektu1.KodVarianty, vyberObjektu1.KodObjektu, vyberObjektu1.KodStavDilu,
						typVarianty,
						this.chbDotahnoutPKV.Checked, this.chbDotahnoutSubdRez.Checked,
						typPrebiraniRozpadu, typPrebirani, checkBoxDotahnout.Checked, this.chB.Checked, this.chbStavbyArchiv.Checked,
                        this.chBDotahnoutVykon.Checked, this.chkBoxKalkulant.Checked, out log_str);
				}

				// After repricing, and only when a data base module is available, the PKV
				// references of the current variant reported by VratVadnaPKV are offered for
				// pairing.
				AspeServer.Interface.ImodulDatoveZakladny mdz = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulDatoveZakladny();

				if (mdz != null)
				{
					AspeServer.Interface.IVarianta myVar = AktualniV.Varianta.IVar;

					DataSet d = myVar.VratVadnaPKV(myVar.KodRStrom, (int)myVar.KalkVzorec.k_kv, 0);  

					if (d.Tables[0].Rows.Count > 0)
					{
						// Columns are renamed by position to the names frmParovaniPKV reads, so
						// the first three columns must come in this order.
						d.Tables[0].Columns[0].ColumnName = "kod";
						d.Tables[0].Columns[1].ColumnName = "popis";
						d.Tables[0].Columns[2].ColumnName = "typ_ciselniku";
                        
                        AspeClient.SdileneCtrls.frmParovaniPKV parovaniPKVDlog = new AspeClient.SdileneCtrls.frmParovaniPKV();
						parovaniPKVDlog.Init(mdz, d, (int)myVar.KalkVzorec.k_kv);

						if (parovaniPKVDlog.ShowDialog() == DialogResult.OK)
						{
							// pokud je v db tak ignorovat
							myVar.ZaktualizujVadneOdkazyPKV(myVar.KodRStrom, (int)myVar.KalkVzorec.k_kv, parovaniPKVDlog.ds);
                            // Once this is set, DoSomeWork shows this text instead of
                            // precenovac.State for the recalculation that follows.
                            this._provadimPrepocet = StringResource.GetString("strProvadimPrepocet");

                            // Recalculates and saves the whole current variant after the pairing
                            // is accepted.
                            AspeClient.modulAspe.GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem((AktualniV.Varianta.IVar as AspeServer.Interface.IPrvek));
						}
					}
				}
                // Runs after every successful repricing, including after the variant recalculation
                // above.
                AspeClient.modulAspe.GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem((AspeServer.Interface.IPrvek)this.Akt_Prvek);
				return;
			}
            catch (AspeException ex)
            {
                // Errors are reported through ZpracujChybu, and the finally block still ends the
                // polling loop.
                modulRozpocetControl.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(ex));
                return;
            }
			catch (Exception ex)
			{
                modulRozpocetControl.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(ex));
				return;
			}
			finally
			{
				// Setting hotovo lets DoSomeWork leave its loop; End is called only when status is
				// an IProgressCallback.
				this.hotovo = true;
				if (_status != null) 
					_status.End();
			}
		}
		/// <summary>
		/// Poller on a pool thread. Every 500 ms it moves the bar to precenovac.Percent within the
		/// 0 to 100 range set by Begin, and updates the text until hotovo is set. An abort from the
		/// window sets precenovac.Interupt and hotovo and returns, and the finally block ends the
		/// progress in every case.
		/// </summary>
		private void DoSomeWork(object status)
		{
			IProgressCallback _status = status as IProgressCallback;
			try
			{
				_status.Begin(0, 100);
                
				while (true)
				{
                    // user interupt
					if (_status.IsAborting)
					{
						precenovac.Interupt = true;
                        this.hotovo = true;
						return;
					}
                    //autointerupt
					if (hotovo)
					{
						break;
					}
					// Percent is cast to int, so fractional values are truncated, for example 42.9
					// becomes 42.
					_status.StepTo((int) precenovac.Percent);
					if (!_status.IsAborting) 
					{
                        if (this._provadimPrepocet.Length > 0)
                            _status.SetText(this._provadimPrepocet);
                        else
                            _status.SetText(precenovac.State);
					}
					Thread.Sleep(500);

					// When the repricer flags that it waits for a choice, the selection dialog
					// opens modally over the progress window, which is disabled meanwhile. OK
					// passes the chosen index and any other result passes -1; Abort also stops the
					// repricer. Clearing the flag last keeps the dialog from opening again on the
					// next poll.
					if (precenovac.StavbaCekaSeNaVyber)
					{
						frmOceneniDleStavbyVyberPolozky _frmVyber = new frmOceneniDleStavbyVyberPolozky(precenovac);
                        this._progress.Enabled = false;
						_frmVyber.ShowDialog(this._progress);
                        this._progress.Enabled = true;
						
						if (_frmVyber.DialogResult	== DialogResult.OK)
							precenovac.StavbaIndexPolozky		= _frmVyber.IndexPolozky;
						else
							precenovac.StavbaIndexPolozky		= -1;

						if (_frmVyber.DialogResult == DialogResult.Abort)			
						{
							hotovo = true;
                            precenovac.Interupt = true;
						}
						
						precenovac.StavbaCekaSeNaVyber = false;
					}
				}

                return;
			}
			catch (ThreadAbortException)
			{
                // spousta hlasek z br5, ktere asi doslo prerusenim threadu
                return;
			}
            catch (ThreadInterruptedException)
            {
                // spousta hlasek z br5, ktere asi doslo prerusenim threadu
                return; 
            }
			finally 
			{
				if (_status != null) _status.End();
			}
		}

		


		#region Thread

		/// <summary>
		/// Shared by UdelejPreceni and ts_OnOperaceHotova, which set it, and DoSomeWork, which
		/// stops polling once it is true.
		/// </summary>
		private bool hotovo = false;

		/// <summary>
		/// Text logu z precenovace
		/// </summary>
		private string log_str = "";
		
		/// <summary>
		/// Progress ktery me "zdrzuje" od oceneni.
		/// </summary>
		private ProgressWindow _progress;

		#region Handlery

		private void ts_OnOperaceHotova(object status)
		{
			hotovo = true;
		}


        /// <summary>
        /// text progresu pro zpozdenou hlasku v zaznamu zda je to preocet nebo prekalkulace
        /// </summary>
        private string _provadimPrepocet = string.Empty;
		#endregion

		#endregion

		/// <summary>
		/// Next is enabled only for a selected IZakazka node, and its KodVety sets up vyberObjektu1
		/// so the object and variant choice follows that contract.
		/// </summary>
		private void cbZakazky_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.cbZakazky.SelectedNode == null || !(this.cbZakazky.SelectedNode.Tag is AspeServer.Interface.IZakazka))
			{
				wizardControl1.EnableNextButton = WizardControl.Status.No;
			}
			else
			{
				wizardControl1.EnableNextButton = WizardControl.Status.Yes;
				this.vyberObjektu1.InicializujZakazku((this.cbZakazky.SelectedNode.Tag as AspeServer.Interface.IZakazka).KodVety);	
			}
		}

		/// <summary>
		/// Fills a node on demand when its only child is a "*" placeholder. Sub-units are added
		/// first, each with its own placeholder, and then the unit's contracts with image 4. Unlike
		/// nactiPodUtvary, contracts are added next to sub-units and read rights are not checked.
		/// </summary>
		private void cbZakazky_BeforeTreeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if(e.Node != null && e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Text == "*")
			{
				if(e.Node.Tag is AspeServer.Interface.IUtvar)
				{
					AspeServer.Interface.IUtvar utvar = e.Node.Tag as AspeServer.Interface.IUtvar;
					AspeServer.Interface.IUtvar [] utvary = utvar.VratVsechnyPodUtvary();
					e.Node.Nodes.Clear();
					if (utvary != null)
					{
						foreach(AspeServer.Interface.IUtvar koren in utvary)
						{
							System.Windows.Forms.TreeNode nodeUtvar = new System.Windows.Forms.TreeNode(koren.VratPopisDoStromu());
							nodeUtvar.Tag = koren;
							int imgIndex = e.Node.ImageIndex + 1;
							if(imgIndex > 3) imgIndex = 3;
							nodeUtvar.ImageIndex = imgIndex;
							nodeUtvar.SelectedImageIndex = imgIndex;
							e.Node.Nodes.Add(nodeUtvar);
							nodeUtvar.Nodes.Add("*");
						}
					}

					AspeServer.Interface.IZakazka [] zakazky = utvar.VratVsechnyZakazky();
					if (zakazky != null)
					{
						foreach(AspeServer.Interface.IZakazka zakazka in zakazky)
						{
							System.Windows.Forms.TreeNode nodeZakazka = new System.Windows.Forms.TreeNode(zakazka.VratPopisDoStromu());
							nodeZakazka.Tag = zakazka;
							nodeZakazka.ImageIndex = 4;
							nodeZakazka.SelectedImageIndex = 4;
							e.Node.Nodes.Add(nodeZakazka);
						}
					}
				}
			}
		}

		/// <summary>
		/// Cancels the selection of any node that is not a contract, so SelectedNode ends up as a
		/// contract or null.
		/// </summary>
		private void cbZakazky_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if (e.Node == null) {return;}
			if ( !(e.Node.Tag is AspeServer.Interface.IZakazka))
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The DZ combo is usable only while radioButtonDZ is selected; with radioButtonUP the DZ
		/// value is replaced by -1 anyway.
		/// </summary>
		private void radioButtonDZ_CheckedChanged(object sender, System.EventArgs e)
		{
			this.aspeDbComboSeznamDZ.Enabled =  radioButtonDZ.Checked;
		}
        
		/// <summary>
		/// Each DZ change reloads the CU list for that DZ.
		/// </summary>
		private void aspeDbComboSeznamDZ_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			NaplnComboBoxSeznamCUDZ();
		}

		private void OperaceHotova(object status)
		{
			this.th_end = true;
		}

		/// <summary>
		/// Infinite-mode poller for tree loading. Every 500 ms it refreshes the text and returns on
		/// abort or once th_end is set. An abort only ends this progress and does not signal the
		/// loading thread.
		/// </summary>
		private void DoSomeWorkStavba(object status)
		{
			IProgressCallback _status = status as IProgressCallback;
			try
			{
				_status.Begin();
                
				while (true)
				{
					_status.SetText(this.hlaska_progressu);
					
					//zadost o preruseni od uzivatele
					if (_status.IsAborting) 
						return;
					
					//normalni ukonceni
					if (this.th_end) 
						return;
										
					System.Threading.Thread.Sleep(500);
				}
			}
			catch
			{
				return;
			}
			finally 
			{
				if (_status != null) _status.End();
			}
		}

		/// <summary>
		/// Runs on the loading thread; th_end is cleared and the "ASPE" context is restored before
		/// the server is queried.
		/// </summary>
		private void ProvedNacteniStaveb(object context,object status)
		{
			this.th_end = false;
			System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE",context);				
			this.NactiStavby();
		}

		/// <summary>
		/// Načte stromovou strukturu staveb na základě stavebního deníku.
		/// </summary>
		private void NactiStavby()
		{
			// With the archive box checked, the tree comes from the archive server's root unit and
			// vyberObjektu1 is switched to archive data; otherwise the live tree is rebuilt and
			// archive data is switched off.
			if (this.chbStavbyArchiv.Checked)
			{
				if (SdileneObjekty.ModulASPESpravceArchiv != null)
				{
					AspeServer.Interface.IUtvar utvar = SdileneObjekty.ModulASPESpravceArchiv.VratModulAspe().VratRootUtvar();
					this.cbZakazky.Nodes.Clear();

					rootNode = new System.Windows.Forms.TreeNode(utvar.VratPopisDoStromu());
					rootNode.Tag = utvar;
					rootNode.ImageIndex = 0;

					nactiPodUtvary(utvar, rootNode);

					//Protoze zacatek stromu archivu muze byt uvnitr adresare, pak se zobrazi vsechny predhazejici adresare jako prazdne, proto provedeme jejich mazani.
					smazPrazdneUtvary(rootNode);
				}
				this.vyberObjektu1.PouzivatDataZArchivu = true;
			}
			else
			{
				nactiStromZakazek();
				this.vyberObjektu1.PouzivatDataZArchivu = false;
			}		
		}
		/// <summary>
		/// Either direction clears the tree and the selection, resets vyberObjektu1, disables Next
		/// and reloads the tree. When the box is checked, the archive spravce is opened on first
		/// use. If that fails the box is unchecked with its handler detached, and the method
		/// returns before reloading, so the tree stays empty.
		/// </summary>
		private void chbStavbyArchiv_CheckedChanged(object sender, System.EventArgs e)
		{
			this.cbZakazky.Nodes.Clear();
			this.cbZakazky.SelectedNode = null;
			this.vyberObjektu1.ResetVyberObjektu();
			this.wizardControl1.EnableNextButton = WizardControl.Status.No;

			if (this.chbStavbyArchiv.Checked)
			{
				#region Open ArchivCS (AspeServerSpravceArchiv)
				try
				{
					if (SdileneObjekty.ModulASPESpravceArchiv == null)
					{
						SdileneObjekty.ModulASPESpravceArchiv = SdileneObjekty.AspeServer.VratAspeServerSpravceArchiv();
					}
				}
				catch (AspeException ex)
				{
					switch ((int)ex.ID)
					{
						case (int)ErrorID.NEZN_UZIV:
							MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNeznamyUziv"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							this.chbStavbyArchiv.CheckedChanged -= new System.EventHandler(this.chbStavbyArchiv_CheckedChanged);
							this.chbStavbyArchiv.Checked = false;
							this.chbStavbyArchiv.CheckedChanged += new System.EventHandler(this.chbStavbyArchiv_CheckedChanged);
							return;
						case (int)ErrorID.NEVYPLNEN_POLE_ARCHIV_DB:
							MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNevyplnenArchivDB"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							this.chbStavbyArchiv.CheckedChanged -= new System.EventHandler(this.chbStavbyArchiv_CheckedChanged);
							this.chbStavbyArchiv.Checked = false;
							this.chbStavbyArchiv.CheckedChanged += new System.EventHandler(this.chbStavbyArchiv_CheckedChanged);
							return;
					}
					MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					this.chbStavbyArchiv.CheckedChanged -= new System.EventHandler(this.chbStavbyArchiv_CheckedChanged);
					this.chbStavbyArchiv.Checked = false;
					this.chbStavbyArchiv.CheckedChanged += new System.EventHandler(this.chbStavbyArchiv_CheckedChanged);
					return;
				}
				catch (Exception)
				{
					MessageBox.Show(StringResource.GetString("strOceneniPodleStavbyNepovedloSePrihlaseni"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					this.chbStavbyArchiv.CheckedChanged -= new System.EventHandler(this.chbStavbyArchiv_CheckedChanged);
					this.chbStavbyArchiv.Checked = false;
					this.chbStavbyArchiv.CheckedChanged += new System.EventHandler(this.chbStavbyArchiv_CheckedChanged);
					return;
				}
				#endregion
			}

			#region Nacteni stavby do stromu
			// Same worker and poller pair as repricing: ProvedNacteniStaveb runs on a new thread
			// and DoSomeWorkStavba on the pool, and OperaceHotova sets th_end.
			object _context = System.Runtime.Remoting.Messaging.CallContext.GetData("ASPE");
            this.th_end = false;
			AspeClient.SdileneCtrls.PS.ObecnyThread ts = new AspeClient.SdileneCtrls.PS.ObecnyThread(_context);			
			ts.OnOperaceProved += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack(this.ProvedNacteniStaveb);
			ts.OnOperaceHotova += new AspeClient.SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack(this.OperaceHotova);

			Thread th = new Thread(new ThreadStart(ts.Starter));
			th.Start();

			AspeClient.SdileneCtrls.Progress.ProgressWindow pouwig = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
			this.hlaska_progressu = StringResource.GetString("strOceneniPodleStavbyProgress");
			pouwig.InfiniteMode = true;
			
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.DoSomeWorkStavba), pouwig);
			pouwig.ShowDialog(this);
            // rootNode is attached only after the modal progress returns, once the loading thread
            // has built it.
            this.cbZakazky.Nodes.Add(rootNode);
			#endregion
		}

		private void rBOcenitPodleOBJSkladby_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Drops the shared archive spravce, so the next wizard that needs the archive opens it
		/// again.
		/// </summary>
		private void frmOceneniDZ_wizard_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (SdileneObjekty.ModulASPESpravceArchiv != null)
			{
				SdileneObjekty.ModulASPESpravceArchiv = null;
			}
		}

		/// <summary>
		/// When checked, variant choice moves into vyberObjektu1 and the three radio buttons are
		/// disabled; their selection is still sent to the repricer as typVarianty, together with
		/// chB.Checked.
		/// </summary>
		private void chB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.chB.Checked)
			{
				this.vyberObjektu1.NastavCheckVyberVarianty(true);
				this.rbPrvni.Enabled = false;
				this.rbShodnaVarianta.Enabled = false;
				this.rbNabidnoutVyber.Enabled = false;
			}
			else
			{
				this.vyberObjektu1.NastavCheckVyberVarianty(false);
				this.rbPrvni.Enabled = this.rbShodnaVarianta.Enabled = this.rbNabidnoutVyber.Enabled =true;
			}
		}

		/// <summary>
		/// Toggling the archive source reloads the DZ list and, through it, the CU list.
		/// </summary>
		private void chbDZZArchivu_CheckedChanged(object sender, System.EventArgs e)
		{
			NaplnComboBoxSeznamDZ();
		}

		/// <summary>
		/// This fires both when the button is checked and when it is unchecked. While
		/// rBPolozkySeNeoceni is selected, chBDotahnoutVykon is forced off and disabled; choosing
		/// another option enables it again but leaves it unchecked.
		/// </summary>
		private void rBPolozkySeNeoceni_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chBDotahnoutVykon.Enabled  =true;
			if (this.rBPolozkySeNeoceni.Checked)
			{
				this.chBDotahnoutVykon.Checked = false;
				this.chBDotahnoutVykon.Enabled =false;
			}
		}
    }
}
