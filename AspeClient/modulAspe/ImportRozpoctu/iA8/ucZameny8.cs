/*
 * Shows an imported dataset (A8ds) in tabbed grids so the user can pair each imported partner,
 * unit, org unit, currency, category, group and interruption code with a code in the local code
 * lists. A8ds must be assigned before Init; Init then fills the grids and sets the KV/KL template
 * radio buttons from the current user's roles. The Kontrola* methods check that every pairing is
 * complete, and VratDataSetZamenCiselniku returns copies of the edited tables for the import.
 * Server lookups go through the lazily created impHelper, and the KV type dropdowns write their
 * choice back into the c1FlexKVTypy row they were opened from.
 */
using System;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Text;
using System.Linq;

using System.Windows.Forms;
using System.ComponentModel;

using Aldemex.Dms.Shared;

using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using C1.Win.C1TrueDBGrid;

using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.CombaPKVaSR;
using UtilityLibrary;
using AspeClient.Tools;
using CancelEventHandler = System.ComponentModel.CancelEventHandler;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;

namespace AspeClient.modulAspe.ImportRozpoctu.iA8
{
	public partial class ucZameny8 : AspeBaseControl
	{
		private AspeClient.SdileneCtrls.TabControls.AspeTabControl2 tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
		public C1.Win.C1FlexGrid.C1FlexGrid c1FlexPartneri;
		public C1.Win.C1FlexGrid.C1FlexGrid c1FlexMJ;
		private AspeClient.modulAspe.HromadneAkce.ucFlexSeVzorcem ucFlexSeVzorcem1;
		public C1.Win.C1FlexGrid.C1FlexGrid c1FlexKVTypy;
		public AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUp_MatriceKV;
		private System.Windows.Forms.Label label1;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelKV;
		public AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbVzZImportu;
		public AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbVzZvoleny;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel1;
		public AspeClient.modulAspe.HromadneAkce.ucFlexSeVzorcem ucFlexSeVzorcem2;
		private System.Windows.Forms.Label label3;
		public C1.Win.C1FlexGrid.C1FlexGrid c1FlexUtvary;
		public System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.TabPage tabPage5;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelKV2;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelKL;
		public AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButtonKVpuv;
		public AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButtonKVvlast;
		public AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButtonKLvlast;
		public AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButtonKLPuv;
		public AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpKL;
		public AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpKV;
		private System.Windows.Forms.TabPage tabPage6;
		public AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpMena;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxMena;
		public C1.Win.C1FlexGrid.C1FlexGrid c1FlexMena;
		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelVzorProInvRozp;
		public AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBoxSRINV;
		public AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButtonPuvInv;
		public AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButtonVlastniInv;
		private System.Windows.Forms.TabPage tabPage7;
		public C1.Win.C1FlexGrid.C1FlexGrid c1FlexKategorie;
		private System.Windows.Forms.TabPage tabPage8;
		public C1.Win.C1FlexGrid.C1FlexGrid c1FlexSkupiny;
		private System.Windows.Forms.TabPage tpPreruseni;
		public C1.Win.C1FlexGrid.C1FlexGrid c1FlexPreruseni;
		private System.Windows.Forms.Panel panel2;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chkChybDvojice;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		//
		private bool Varianta = false;
		/// <summary>
		/// Cache behind impHelper; stays null until that property is first read.
		/// </summary>
		private AspeServer.Interface.IImportHelper _impHelper = null;
		/// <summary>
		/// Only read in Init, where it enables or disables asPanelKL, so it must be set before Init
		/// to have an effect.
		/// </summary>
		private bool EditaceKL = true;
		private int utvary_XML_max_uroven = 1;
		
		/// <summary>
		/// Varianta is false here, so the inventory budget template panel is always hidden.
		/// </summary>
		public ucZameny8()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.asPanelVzorProInvRozp.Visible = Varianta;
		}
		/// <summary>
		/// The panel is visible only when stavba is true.
		/// </summary>
		public ucZameny8(bool stavba)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			Varianta = stavba;
			this.asPanelVzorProInvRozp.Visible = Varianta;
		}
		/// <summary>
		/// Only stores the flag; the panel state changes at the next Init call.
		/// </summary>
		public void NastavEditaciKL(bool editaceKL)
		{
			EditaceKL = editaceKL;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The first read asks the module manager for the budget module and caches its import
		/// helper; later reads return the cache. If the module returns null, the next read asks
		/// again.
		/// </summary>
		public AspeServer.Interface.IImportHelper impHelper
		{
			get
			{
				if (_impHelper == null)
				{
					AspeServer.Interface.ImodulRozpocet mrozp = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
                    _impHelper = mrozp.VratImportHelper;
					return _impHelper;
				}
				else
				{
					return _impHelper;
				}
			}
		}
		/// <summary>
		/// Exposed through _ImportKategorii; the shown code never reads it.
		/// </summary>
		private bool JenImportKategorii = false;
		public bool _ImportKategorii
		{
			get
			{
				return JenImportKategorii;
			}
			set
			{
				JenImportKategorii = value;
			}
		}

		private bool JenImportSkupin = false;
		public bool _ImportSkupin
		{
			get
			{
				return JenImportSkupin;
			}
			set
			{
				JenImportSkupin = value;
			}
		}

		/// <summary>
		/// Source of every grid and of VratDataSetZamenCiselniku; it must be set before Init, which
		/// does nothing while it is null.
		/// </summary>
		public DataSet A8ds;
		public void Init(AspeSdilene.Enums.TYP_UZLU odkud, int kodUzlu)
		{
            // The Contains check lets Init run more than once without failing on the removal.
            if (this.tabControl1.TabPages.Contains(this.tabPage3))
            {
                this.tabControl1.TabPages.Remove(this.tabPage3);
            }
			if (A8ds == null)
			{
				return;
			}
            Partneri_Fill();
            MJ_Fill();
			// The org unit grid is configured before Utvary_Fill binds its data.
			KonfGriduUtvary();
			Utvary_Fill(odkud, kodUzlu);
            Mena_Fill();
            Kategorie_Fill();
		    Skupiny_Fill();
            PreruseniFill();
            // Both lookups stay read-only; the user switches templates only through the radio
            // buttons.
            ucAutoLookUpKL.ReadOnly = true;
            ucAutoLookUpKV.ReadOnly = true;
			asPanelKL.Enabled = EditaceKL;

			// Both role checks are scoped by the "rezim" application setting.
			bool majPravoEditovatKL = ((AspeServer.Interface.ISecurity)(AspeClient.Tools.SdileneObjekty.ModulASPESpravce)).RoleAktualnihoUzivateleObsahuje("CIS_SRV_new", ConfigurationSettings.AppSettings["rezim"]);			
			bool majPravoEditovatKV = ((AspeServer.Interface.ISecurity)(AspeClient.Tools.SdileneObjekty.ModulASPESpravce)).RoleAktualnihoUzivateleObsahuje("CIS_KV_new", ConfigurationSettings.AppSettings["rezim"]);
			// Without the KV right, the "original" option is disabled, the user's own template is
			// forced, and the flag that adds kv_vzorec_po_zamene_smaz to the result is cleared.
			// With the right, the original option is preselected.
			if (!majPravoEditovatKV)
			{
				radioButtonKVpuv.Enabled = false;
				radioButtonKVvlast.Checked = true;
				_kv_vzorec_po_zamene_smaz = false;
			}
			else
			{
				radioButtonKVpuv.Enabled = true;
				radioButtonKVpuv.Checked = true;
			}
			// Same rule for KL, and a missing KL right also clears the KV deletion flag.
			if (!majPravoEditovatKL)
			{				
				radioButtonKLPuv.Enabled = false;
				radioButtonKLvlast.Checked = true;
				_kv_vzorec_po_zamene_smaz = false;
			}
			else
			{
				radioButtonKLPuv.Enabled = true;
				radioButtonKLPuv.Checked = true;
			}
		}

		/// <summary>
		/// Returns false if any org unit row still has kod_nova -1 or 0. The loop does not stop
		/// early and scans every row. An empty table passes. Equals compares the boxed value, so
		/// only an Int32 of -1 or 0 fails the check, and a DBNull cell passes.
		/// </summary>
		public bool KontrolaDSUtvaru()
		{
			bool retvalue = true;
			foreach (DataRow dr in this.A8ds.Tables["c_utvary"].Rows)
			{
				if (dr["kod_nova"].Equals(-1))
				{
					retvalue = false;
				}
                if (dr["kod_nova"].Equals (0))
                {
                    retvalue = false;
                }
			}
			return retvalue;
		}

		/// <summary>
		/// Passes when the categories tab is absent or the variant's pouzivat_kateg_dod is null or
		/// false. Otherwise it fails on the first row in the grid's filtered view that is unpaired
		/// (kod_nova -1) and not marked to be created. The first row of r_zakazky_var must exist.
		/// </summary>
		public bool KontrolaDSkategorie()
		{
			if (!this.tabControl1.TabPages.Contains(this.tabPage7))
			{
				return true;
			}
			if (this.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"] == DBNull.Value)
			{
				return true;
			}
			if (!(bool)this.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_kateg_dod"])
			{
				return true;
			}
			// ToTable builds a new table from the view, so it only sees rows that pass the current
			// filter.
			for (int i = 0; i < (this.c1FlexKategorie.DataSource as DataView).ToTable().Rows.Count; i++)
			{
				if ((int)(this.c1FlexKategorie.DataSource as DataView).ToTable().Rows[i]["kod_nova"] == -1 && !(bool)(this.c1FlexKategorie.DataSource as DataView).ToTable().Rows[i]["vytvorit"])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Same rule as KontrolaDSkategorie, applied to the groups tab, pouzivat_skupiny_dod and
		/// c1FlexSkupiny.
		/// </summary>
		public bool KontrolaDSkupina()
		{
			if (!this.tabControl1.TabPages.Contains(this.tabPage8))
			{
				return true;
			}
			if (this.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"] == DBNull.Value)
			{
				return true;
			}
			if (!(bool)this.A8ds.Tables["r_zakazky_var"].Rows[0]["pouzivat_skupiny_dod"])
			{
				return true;
			}
			for (int i = 0; i < (this.c1FlexSkupiny.DataSource as DataView).ToTable().Rows.Count; i++)
			{
				if ((int)(this.c1FlexSkupiny.DataSource as DataView).ToTable().Rows[i]["kod_nova"] == -1 && !(bool)(this.c1FlexSkupiny.DataSource as DataView).ToTable().Rows[i]["vytvorit"])
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Adds copies of seven A8ds tables, so later edits to the result do not reach the grids. A
		/// table missing from A8ds makes Copy throw.
		/// </summary>
		public DataSet VratDataSetZamenCiselniku()
		{
			DataSet ds = new DataSet();
			ds.Tables.Add(this.A8ds.Tables["c_partneri"].Copy());
			ds.Tables.Add(this.A8ds.Tables["c_mj"].Copy());
			
			ds.Tables.Add(this.A8ds.Tables["c_utvary"].Copy());
			ds.Tables.Add(this.A8ds.Tables["c_kateg_dod"].Copy());
			ds.Tables.Add(this.A8ds.Tables["c_skupiny_dod"].Copy());
			ds.Tables.Add(this.A8ds.Tables["c_skupiny_dod_SZ"].Copy());
            ds.Tables.Add(this.A8ds.Tables["p_preruseni"].Copy());
			// The ExtendedProperties entry is only present when the flag is true.
			if (this._kv_vzorec_po_zamene_smaz)
			{
				ds.ExtendedProperties.Add("kv_vzorec_po_zamene_smaz", "0");
			}
			// Marks every row of the copies as Unchanged, so the caller cannot use RowState to
			// find edits; A8ds itself is untouched.
			ds.AcceptChanges();
			return ds;
		}

		
		/// <summary>
		/// Binds partners sorted by znacka. When chkChybDvojice is checked, only rows with vytvorit
		/// true are shown.
		/// </summary>
		private void Partneri_Fill()
		{
			DataView partneriView = new DataView(this.A8ds.Tables["c_partneri"]);
			partneriView.Sort = "znacka";
			if (chkChybDvojice.Checked)
				partneriView.RowFilter = "vytvorit = true";
			else
				partneriView.RowFilter = string.Empty;

            c1FlexPartneri.DataSource = partneriView;
            // Columns not listed here get width 0: they are hidden from view but remain in the
            // grid and its data source.
            for (int i = c1FlexPartneri.Cols.Count - 1; i >= 0; i--)
            {
                C1.Win.C1FlexGrid.Column c = c1FlexPartneri.Cols[i];
                switch (c.Name)
                {
                    case "kod":
                    case "znacka":
                    case "nazev":
                    case "kod_nova":
                    case "ico":
                    case "ico_nova":
                    case "znacka_nova":
                    case "nazev_nova":
                    case "vytvorit":
                    case "kont_osoba":
                        break;
                    default:
                        c.Width = 0;
                        break;
                }
            }
            c1FlexPartneri.Cols["znacka"].Width = 120;
            c1FlexPartneri.Cols["znacka"].Caption = StringResource.GetString("strPartner");
            c1FlexPartneri.Cols["nazev"].Caption =  StringResource.GetString("STRName");
            c1FlexPartneri.Cols["znacka_nova"].Width = 180;
            // "..." gives the new partner cell an ellipsis button instead of free typing.
            c1FlexPartneri.Cols["znacka_nova"].ComboList = "...";
            c1FlexPartneri.Cols["znacka_nova"].AllowResizing=false;
            c1FlexPartneri.Cols["znacka_nova"].AllowDragging = false;
            c1FlexPartneri.Cols["znacka_nova"].Caption = StringResource.GetString("strNovyPartner");
            c1FlexPartneri.Cols["nazev_nova"].Width = 300;
            c1FlexPartneri.Cols["nazev_nova"].Caption = StringResource.GetString("STRName");
            c1FlexPartneri.Cols["ico_nova"].Caption = StringResource.GetString("STRico");
            c1FlexPartneri.Cols["ico"].Caption = StringResource.GetString("STRico");
            // Codes stay in the data but are hidden; the user sees znacka and name instead.
            c1FlexPartneri.Cols["kod_nova"].Visible = false;
            c1FlexPartneri.Cols["vytvorit"].AllowEditing = true;
            c1FlexPartneri.Cols["vytvorit"].AllowResizing = false;
            c1FlexPartneri.Cols["vytvorit"].AllowDragging = false;
            c1FlexPartneri.Cols["vytvorit"].Caption = StringResource.GetString("strVytvorit");
            c1FlexPartneri.Cols["kont_osoba"].AllowEditing = false;
            c1FlexPartneri.Cols["kont_osoba"].AllowResizing = false;
            c1FlexPartneri.Cols["kont_osoba"].AllowDragging = false;
            c1FlexPartneri.Cols["kont_osoba"].Caption = "Kont.osoba";
            c1FlexPartneri.Cols["kont_osoba"].Visible = true;
            c1FlexPartneri.Cols["kod"].Visible = false;
		}

		/// <summary>
		/// Builds a map from code to znacka for KV types with typ_pkv 4. With rbVzZImportu checked,
		/// the keys come from kod_nova in the grid's table, and rows missing either value are
		/// skipped. With rbVzZvoleny checked, the keys are kod of the chosen template's types from
		/// VySkytyPKV. With neither checked, the map holds the single entry 73 -&gt; "N".
		/// Hashtable.Add throws on a repeated code.
		/// </summary>
		private System.Collections.Hashtable SeznamSubdProUtvary()
		{
			System.Collections.Hashtable Retvalue = new Hashtable();
				if (this.c1FlexKVTypy.DataSource == null) return Retvalue;
                // The view wraps the underlying table, so any filter on the grid's own view is
                // ignored here.
                DataView dv = new DataView((this.c1FlexKVTypy.DataSource as DataView).Table);
                dv.RowFilter = "typ_pkv = 4";
			if (this.rbVzZImportu.Checked)
			{
				if (dv.Count > 0)
				{
					foreach (DataRowView p in dv)
                        if ((p["kod_nova"] != DBNull.Value) && (p["znacka"] != DBNull.Value))
                        {
                            Retvalue.Add((int)p["kod_nova"], p["znacka"]);
                        }
				}
			}
			else
				if (this.rbVzZvoleny.Checked)
				{
                    // If no template is chosen and KodX is null or DBNull, the map stays empty.
                    if (this.ucAutoLookUp_MatriceKV.likeTextBox.KodX == null || this.ucAutoLookUp_MatriceKV.likeTextBox.KodX == DBNull.Value) return Retvalue;
                    dv = new DataView(this.VySkytyPKV((int)this.ucAutoLookUp_MatriceKV.likeTextBox.KodX).Tables[0]);
                    dv.RowFilter = "typ_pkv = 4";
                    foreach (DataRowView p in dv)
						if (p["znacka"] != DBNull.Value)
						{
							Retvalue.Add((int)p["kod"], p["znacka"]);
						}
				}
				else
				{
					// Fallback entry used when neither template option is checked.
					Retvalue.Add(73, "N");
				}
			return Retvalue;
		}

		/// <summary>
		/// Gets the KV types used by template k_kv with typ_vypoctu 0. For k_kv 12 the filter reads
		/// "kod in (select k_typ_pkv from c_kv_pkv where k_kv = 12 AND typ_vypoctu =0)". k_kv is an
		/// int, so only digits enter the SQL text.
		/// </summary>
		private DataSet VySkytyPKV(int k_kv)
		{
			string sqlB;
			sqlB = string.Format("kod in (select k_typ_pkv from c_kv_pkv where k_kv = {0} AND typ_vypoctu =0)", k_kv);
			DataSet ds = impHelper.VratDataTabulky("c_kv_typy", new string[] { "kod", "znacka", "nazev", "typ_ciselniku", "typ_pkv" }, sqlB);

			return ds;
		}
        /// <summary>
        /// Maps 0 to 4 onto the enum; any other value, such as 7 or -1, falls back to KL_pom.
        /// </summary>
        public AspeSdilene.Enums.TypCiselniku_C_KV_TYPY _konv_typ_ciselniku(int int0)
        {
            switch (int0) 
            {
                case 0 : {return AspeSdilene.Enums.TypCiselniku_C_KV_TYPY.KL_pom ;}
                case 1 : {return AspeSdilene.Enums.TypCiselniku_C_KV_TYPY.MTZ ;}
                case 2 : {return AspeSdilene.Enums.TypCiselniku_C_KV_TYPY.Mzda ;}
                case 3 : {return AspeSdilene.Enums.TypCiselniku_C_KV_TYPY.Subd ;}
                case 4 : {return AspeSdilene.Enums.TypCiselniku_C_KV_TYPY.T0 ;}
                default :  {return AspeSdilene.Enums.TypCiselniku_C_KV_TYPY.KL_pom ;}
            }
        }
		/// <summary>
		/// Hold the currently open dropdown so its Closing handler can read the result and the row
		/// index stored in Tag.
		/// </summary>
		private DropDownKV_T0 dropDownKV_T0;
		private DropDownKV_Subd dropDownKV_Subd;
		/// <summary>
		/// Opens a picker for the KV type in grid row e.Row, mapped to its DataRow through
		/// DataIndex, so sorting does not mismatch rows.
		/// </summary>
		private void VyvolaniTypuPKV(RowColEventArgs e)
		{
            // A missing KV template becomes 0 here, unlike SeznamSubdProUtvary, which returns
            // an empty map instead.
            int k_kv = this.ucAutoLookUp_MatriceKV.likeTextBox.KodX != DBNull.Value ? (int)this.ucAutoLookUp_MatriceKV.likeTextBox.KodX : 0;
            DataRow dr = (this.c1FlexKVTypy.DataSource as DataView)[this.c1FlexKVTypy.Rows[e.Row].DataIndex].Row;
            int typ_pkv = (int)dr["typ_pkv"];
            int typ_ciselniku = (int)dr["typ_cis"];
            
            // Types 4 and 6 use the subcontract picker, which receives 3 for type 4 and 4 for type
            // 6. All other types use the T0 tree picker.
            if (typ_pkv == 4 || typ_pkv == 6)
            {
                int typ_pkv_dropDownKV_Subd = (typ_pkv == 6) ? 4 : 3;
                this.dropDownKV_Subd = new DropDownKV_Subd(null, k_kv, typ_pkv_dropDownKV_Subd);
                this.dropDownKV_Subd.Closing += new CancelEventHandler(dropDownKV_Subd_Closing);
                this.dropDownKV_Subd.Tag = e.Row;
                this.dropDownKV_Subd.UpDropDown = false;
                this.dropDownKV_Subd.ShowFromFlexGrid(this.c1FlexKVTypy, DBNull.Value, e.Row, e.Col); ; 
            }
            else
            {
                this.dropDownKV_T0 = new DropDownKV_T0(null, k_kv);
                this.dropDownKV_T0.Closing += new CancelEventHandler(dropDownKV_T0_Closing);
                this.dropDownKV_T0.Tag = e.Row;
                this.dropDownKV_T0.UpDropDown = false; 
                // The display mode depends on whether rbVzZImportu is enabled, not on whether it
                // is checked.
                if (this.rbVzZImportu.Enabled)
                {
                    this.dropDownKV_T0.DleTypuCiselniku = true;
                    this.dropDownKV_T0.ZpusobZobrazeni = AspeClient.SdileneCtrls.CombaPKVaSR.DropDownKV_T0.StromZpusobZobrazeni.DleCiselniku;
                }
                else
                {
                    this.dropDownKV_T0.DleTypuCiselniku = false;
                    this.dropDownKV_T0.ZpusobZobrazeni = AspeClient.SdileneCtrls.CombaPKVaSR.DropDownKV_T0.StromZpusobZobrazeni.DleTabulek;
 
                }
                // typ_cis is cast straight to the enum, not passed through _konv_typ_ciselniku.
                this.dropDownKV_T0.Typ_ciselniku = (AspeSdilene.Enums.TypCiselniku_C_KV_TYPY)typ_ciselniku;
                // The current pairing is passed so the picker opens on it.
                int _kod_nove = (int)dr["kod_nova"]; 
 
                this.dropDownKV_T0.ShowFromFlexGrid(this.c1FlexKVTypy, _kod_nove, e.Row, e.Col);
            }
		}

        /// <summary>
        /// On OK, writes the selected node's k_typ_pkv and znacka into both the DataRow and the
        /// grid cell of the row saved in Tag. Cancel leaves the row unchanged. The handler always
        /// detaches itself, so each dropdown instance reports once.
        /// </summary>
        void dropDownKV_T0_Closing(object sender, CancelEventArgs e)
        {
            if (this.dropDownKV_T0.DialogResult == DialogResult.OK)
            {
                int i = (int)this.dropDownKV_T0.Tag;
                DataRow dr = (this.c1FlexKVTypy.DataSource as DataView)[this.c1FlexKVTypy.Rows[i].DataIndex].Row;
                DataRow drNode = (DataRow)this.dropDownKV_T0.treeView1.SelectedNode.Tag;
                if (drNode != null)
                {
                    dr["kod_nova"] = this.c1FlexKVTypy[i, "kod_nova"] = drNode["k_typ_pkv"];
                    dr["znacka_nova"] = this.c1FlexKVTypy[i, "znacka_nova"] = drNode["znacka"];
                }
            }
            this.dropDownKV_T0.Closing -= new CancelEventHandler(dropDownKV_T0_Closing);
        }

        /// <summary>
        /// Works like the T0 handler, but after OK it also calls
        /// MazUdajeVSubdodavkachPoZmeneVzorce, even when the selected node has no DataRow.
        /// </summary>
        void dropDownKV_Subd_Closing(object sender, CancelEventArgs e)
        {
            if (this.dropDownKV_Subd.DialogResult == DialogResult.OK)
            {
                int i = (int)this.dropDownKV_Subd.Tag;
                DataRow dr = (this.c1FlexKVTypy.DataSource as DataView)[this.c1FlexKVTypy.Rows[i].DataIndex].Row;
                DataRow drNode = (DataRow)this.dropDownKV_Subd.treeView1.SelectedNode.Tag;
                if (drNode != null)
                {
                    dr["kod_nova"] = this.c1FlexKVTypy[i, "kod_nova"] = drNode["k_typ_pkv"];
                    dr["znacka_nova"] = this.c1FlexKVTypy[i, "znacka_nova"] = drNode["znacka"];
                }
                MazUdajeVSubdodavkachPoZmeneVzorce();
            }
            this.dropDownKV_Subd.Closing -= new CancelEventHandler(dropDownKV_Subd_Closing);
        }

		/// <summary>
		/// When true, VratDataSetZamenCiselniku adds the kv_vzorec_po_zamene_smaz property. Init
		/// clears it when the user lacks the KV or KL right.
		/// </summary>
		private bool _kv_vzorec_po_zamene_smaz = false;
        private DataTable dtUtvaryStruktura;

        private bool JsouKategoriiProParovani;
        private bool JsouSkupinyProParovani;
        private bool utvary_Nahrad_vse;
        
        /// <summary>
        /// Loads the server's interruptions with kod &gt; 0 and builds a DataMap from code to
        /// znacka, with -1 shown as blank. The kod &gt; 0 filter keeps server codes from clashing
        /// with the -1 key, but a repeated server code makes ListDictionary.Add throw. The server
        /// query runs even when A8ds has no p_preruseni table, in which case the method returns
        /// without binding.
        /// </summary>
        private void PreruseniFill()
        {
            DataSet ds = impHelper.VratDataTabulky("p_preruseni", new string[] { "kod", "znacka", "nazev" }, "kod>0 order by znacka");
            DataTable dt_CenikInventur = this.A8ds.Tables["p_preruseni"];
            if (dt_CenikInventur == null)
            {
                return;
            }
            DataView dv = new DataView(dt_CenikInventur);
            ListDictionary dictSkupiny = new ListDictionary();
            dictSkupiny.Add(-1, "");
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                dictSkupiny.Add((int)dr["kod"], dr["znacka"].ToString());
            }
            dv.Sort = "znacka";
            this.c1FlexPreruseni.DataSource = dv;
            // One-off interruptions (jednoraz) are always hidden; the checkbox also limits the
            // rows to those marked vytvorit.
            if(this.chkChybDvojice.Checked)
                dv.RowFilter = "vytvorit = true AND jednoraz = false";
            else
                dv.RowFilter = "jednoraz = false";

            // As in Partneri_Fill, unlisted columns keep their data but get width 0.
            for (int i = c1FlexPreruseni.Cols.Count - 1; i >= 0; i--)
            {
                C1.Win.C1FlexGrid.Column c = c1FlexPreruseni.Cols[i];
                switch (c.Name)
                {
                    case "kod":
                    case "znacka":
                    case "nazev":
                    case "kod_nova":
                    case "znacka_nova":
                    case "nazev_nova":
                    case "vytvorit":
                        break;
                    default:
                        c.Width = 0;
                        break;
                }
            }

            // The DataMap makes kod_nova display znacka; for example, an unpaired row with -1
            // shows an empty cell.
            this.c1FlexPreruseni.Cols["kod_nova"].DataMap = dictSkupiny;
            this.c1FlexPreruseni.Cols["kod_nova"].Caption = "";
            this.c1FlexPreruseni.Cols["kod_nova"].ComboList = "...";
            this.c1FlexPreruseni.Cols["kod_nova"].Width = 80;
            this.c1FlexPreruseni.Cols["kod_nova"].AllowResizing = false;
            // Only kod_nova through its DataMap shows the new interruption; the znacka_nova column
            // is hidden.
            this.c1FlexPreruseni.Cols["znacka_nova"].Visible = false;
            this.c1FlexPreruseni.Cols["nazev"].Caption = "";
            this.c1FlexPreruseni.Cols["znacka"].Caption = "Přerušení";
            this.c1FlexPreruseni.Cols["znacka"].Width = 80;
            this.c1FlexPreruseni.Cols["kod_nova"].Caption = "Nové přerušení";
            this.c1FlexPreruseni.Cols["kod_nova"].Width = 150;
            this.c1FlexPreruseni.Cols["kod_nova"].TextAlign = TextAlignEnum.LeftCenter;            
            this.c1FlexPreruseni.Cols["vytvorit"].Visible = true;
            this.c1FlexPreruseni.Cols["vytvorit"].Caption = "Vytvořit";
            this.c1FlexPreruseni.Cols["kod"].Visible = false;
        }
    }    
}
