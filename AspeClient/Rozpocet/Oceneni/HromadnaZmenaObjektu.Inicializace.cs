/*
 * Sets up a form that applies one change to many objects of the current variant: the constructor
 * stores the list type and codes, fills the controls, adjusts them to the user's roles and module
 * flags, and finally loads the data. kodVarianty must be set before inicializujControls runs,
 * because that method loads the variant from it. inicializujControls fills the fixed-cost,
 * data-base and VAT controls and sets texts by company role. Price levels are loaded lazily
 * through DataSetCU and filtered by initCU for the selected data base.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1Command;
using AspeClient.Tools;
using AspeSdilene.Enums;
using static AspeSdilene.Tools;
using C1.Win.C1TrueDBGrid;
using System.Text;
using AspeServer.Interface;
using C1.Win.C1FlexGrid;

namespace AspeClient.Rozpocet.Oceneni
{
	public partial class HromadnaZmenaObjektu : AspeClient.Tools.AspeBaseForm
	{
		#region '- Konstruktor -'
		public HromadnaZmenaObjektu(AspeSdilene.Enums.TYP_UZLU _typSeznamu, System.Collections.ArrayList _seznamKodu, int _kod_u)
		{
			InitializeComponent();
            kodVarianty = AktualniV.Varianta.IVar.KodVety;
			#region tab seznam
			seznamTyp = _typSeznamu;
			seznamKodu = _seznamKodu;
			// The selector gets only the count of the passed codes and their list type, not the
			// codes themselves.
			vyberObjektu1.InfoPoctuPrvkuSeznamu(_seznamKodu.Count, _typSeznamu);

			inicializujControls();

			
			if (SdileneObjekty.ModulASPESpravce.TORLADOR)
			{
				this.chBZam.Text = StringResource.GetString("strZAmPAr12");
				this.chBZames.Text = StringResource.GetString("strZamTORLADOR");
			}
			else
			{
				this.chBZam.Text = StringResource.GetString("strOpravZam");
				this.chBZames.Text = StringResource.GetString("strZAmInv");
			}
			// The lookup box and its checkbox are enabled together, only when the current user's
			// role contains the named code under the mode read from the "rezim" app setting.
			ucAutoLookUpTextBoxCZCPA.Enabled = chBCZCPA.Enabled = (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("CIS_CZ_CPA", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
            ucAutoLookUpTextBoxCZCC.Enabled = chBCZCC.Enabled = (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("CIS_CZ_CC", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
			ucAutoLookUpTextBoxSKP.Enabled = chBSKP.Enabled = (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("CIS_CPV", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
			ucAutoLookUpTextBoxJKSO.Enabled = chBJKSO.Enabled = (SdileneObjekty.ModulASPESpravce as ISecurity).RoleAktualnihoUzivateleObsahuje("CIS_JKSO", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);


            // The TELDAREL tab is added or removed to match the module setting, and the Contains checks
            // stop it being added twice.
            if (SdileneObjekty.ModulASPESpravce.TELDAREL || SdileneObjekty.ModulASPESpravce.NDSZAK)
            {
                if (!tabControl1.Contains(this.tpTELDAREL))
                {
                    tabControl1.TabPages.Add(this.tpTELDAREL);
                }
            }
            else
            {
                if (tabControl1.Contains(this.tpTELDAREL))
                {
					tabControl1.TabPages.Remove(this.tpTELDAREL);
				}
			}




            // The classifier gets the variant code before the binding check, so it is configured
            // whether or not the control below is built.
            Izatr = AktualniV.Varianta.IVar.VratZa3dovac;
            Izatr.KodVariantyPriZatrideniNaObjektu = AktualniV.Varianta.KodVety;
            // The classification control is created and added to its tab only when bindings for
            // classification exist; otherwise that tab gets no such control here.
            if (AktualniV.Varianta.IVar.VratZa3dovac.ExistujiVazbyProZa3deni())
            {
                Izatr.ZatridovanaTabulka = "r_etapy_var";

                ucCisZatrideniCHK1 = new AspeClient.modulCiselniky.ucCisZatrideniCHK();
                this.ucCisZatrideniCHK1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.ucCisZatrideniCHK1.DockPadding.All = 3;
                this.ucCisZatrideniCHK1.Name = "ucCisZatrideniCHK1";
                this.tPZatrideni.Controls.Add(this.ucCisZatrideniCHK1);
                this.ucCisZatrideniCHK1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                ucCisZatrideniCHK1.InitUI(Izatr);

                // Editing is allowed only when the global write right is set, after InitUI has
                // run.
                ucCisZatrideniCHK1.Editovatelne = modulAspe.GlobalObj.PravoZapisu;
            }

			#endregion

            // Runs last, so the loaded values go into controls that are already filled and
            // enabled.
            NactiUdaje(_typSeznamu, _kod_u);
		}
		#endregion

		#region '- Inicializace -'

		private void inicializujControls()
		{
			varianta = SdileneObjekty.ModulASPESpravce.VratVariantu(kodVarianty);
			// If the variant is not found, nothing after this point runs: dates, combos, title and
			// role texts stay as the designer left them.
			if (varianta == null)
				return;
			initVyberObjektu(kodVarianty);
			// Any list type other than neurcen means the objects come from the passed list;
			// otherwise a NovaRadaStavebnihoDilu node preselects the object kod_u.
			vyberObjektu1.vyberZeSeznamu = seznamTyp != TYP_UZLU.neurcen;
			if (!vyberObjektu1.vyberZeSeznamu && tu == TYP_UZLU.NovaRadaStavebnihoDilu)
			{
				vyberObjektu1.KodObjektu = kod_u;
			}

			dateTimePicker1.Value = dateTimePicker2.Value = System.DateTime.Today;

			initPKV();
			initDZ();
			initSazbaDPH();
			this.Text = StringResource.GetString("strZmenaObjektuVar")+" " + varianta.VratPopisUzlu();
			comboBox1.SelectedIndex = 0;

			// Supplier firms lose the fixed-cost type control and its label and get
			// ucAutoLookUpTextBox3 instead; other firms keep the cost control and hide that box.
			if (RoleFirmy.TypFirmy() == TYP_FIRMY.Dodavatel)
			{
				checkBox1.Text = Resource.VratString("modulAspeStrings", "STR_Dodavatel");
				chkProvadi.Text = StringResource.GetString("strSpravceInv");
				checkBox7.Visible = false;
				cisTypNaklad1.Visible = false;
				ucAutoLookUpTextBox4.Visible = false;
				label2.Visible = false;
				ucAutoLookUpTextBox3.Visible = true;;

			}
			else
			{
				checkBox1.Text = StringResource.GetString("strHromZmenaObjSpravceInvestor");
				ucAutoLookUpTextBox3.Visible = false;
			}


			if (SdileneObjekty.ModulASPESpravce.TELDAREL || SdileneObjekty.ModulASPESpravce.NDSZAK)
			{
				// These combos are filled under the same flags that show the TELDAREL tab, and
				// start with no selection.
				DataSet dsKomponenty = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData("select kod as hodnota, rtrim(znacka)+'-'+ rtrim(nazev) as popis from c_teldarel_komponenty order by znacka");
				aspeDbCKomponent.FillCombo(dsKomponenty.Tables[0]);
				aspeDbCKomponent.SelectedIndex = -1;

				DataSet dsTyp = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData("select kod as hodnota, rtrim(nazev) as popis from  c_teldarel_typy_objektu");
				aspEdbCTypObjektu.FillCombo(dsTyp.Tables[0]);
				aspEdbCTypObjektu.SelectedIndex = -1;
			}

		}



		
		private void initVyberObjektu(int _kodVarianty)
		{
			vyberObjektu1.InicializujVariantu(_kodVarianty);
			// Building parts cannot be chosen in the selector on this form.
			vyberObjektu1.StavebniDilyEnabled = false;
		}

		

		private void initPKV()
		{
			// The fixed-cost value is taken from the variant's calculation formula only when a
			// variant exists; the catalogue type and width are set in either case.
			if (varianta != null)
				cisTypNaklad1._Nastav(varianta.KalkVzorec.k_kv,null);
			cisTypNaklad1._TypCiselniku = (byte) TYP_CISELNIKU.PEVNEKOSTYVARIANTY;
			cisTypNaklad1.c1TextBox1.Width = 150;
		}

		private void initDZ()
		{
            cbDZ.Items.Clear();
            ImodulDatoveZakladny modulDZ = SdileneObjekty.ModulASPESpravce.VratModulDatoveZakladny();
            if (modulDZ != null)
            {
                dsDZ = modulDZ.VratKorenoveZakladny(PRAVA_VARIANTY.CteniAVypocty);
                if (dsDZ != null && dsDZ.Tables.Count > 0)
                {
                    // A row with DBNull code, meaning no link to a data base, is put at index 0,
                    // so selecting index 0 below picks it by default.
                    DataRow dr = dsDZ.Tables[0].NewRow();
                    dr["kod"] = DBNull.Value;
                    dr["znackanazev"] = StringResource.GetString("strBezVazbyNaDZ");
                    dsDZ.Tables[0].Rows.InsertAt(dr, 0);
                    // The renames assume table 0 is the one named d_str_dz, where the extra row
                    // was inserted.
                    dsDZ.Tables["d_str_dz"].Columns["kod"].ColumnName = "hodnota";
                    dsDZ.Tables["d_str_dz"].Columns["znackanazev"].ColumnName = "popis";
                    cbDZ.FillCombo(dsDZ.Tables["d_str_dz"]);
                }
            }
            if (cbDZ.Items.Count > 0)
                cbDZ.SelectedIndex = 0;
		}

        private DataSet DataSetCU
        {
            get
            {
                // Loaded once and cached in dsCU: table 0 holds price levels, table 1 links each
                // data base to its current price levels.
                if (dsCU == null)
                {
                    DataSet ds = (AktualniV.Varianta.IVar.VratSeznamCenovychUrovni());
                    ds.Tables[0].TableName = "d_cu";
                    ds.Tables[1].TableName = "d_dz_aktualni_cu";
                    ds.Tables["d_cu"].Columns.Add("popis", typeof(string));
                    ds.Tables["d_cu"].Columns["kod"].ColumnName = "hodnota";

                    foreach (DataRow row in ds.Tables["d_cu"].Rows)
                    {
                        // Null parts become empty, so znacka "A1 " with a null nazev gives popis
                        // "A1 - ".
                        string znacka = row["znacka"] == DBNull.Value ? "" : row["znacka"].ToString().Trim();
                        string nazev = row["nazev"] == DBNull.Value ? "" : row["nazev"].ToString().Trim();
                        row["popis"] = $"{znacka} - {nazev}";
                    }

                    dsCU = ds;
                }
                return dsCU;
            }
        }

        private void initCU()
        {
            // Without a selected data base the price-level combo stays disabled and keeps its old
            // items.
            if (cbDZ.SelectedIndex == -1 || cbDZ.SelectedValue == null || DataSetCU == null)
            {
                cbCU.Enabled = false;
                return;
            }

            // Clone copies only the structure; the first row, with value -1, stands for the
            // current price level.
            DataTable dtCU = DataSetCU.Tables["d_cu"].Clone();
            DataRow drCU = dtCU.NewRow();
            drCU["hodnota"] = -1;
            drCU["popis"] = StringResource.GetString("strAktuaniCU");
            dtCU.Rows.Add(drCU);

            // The no-link row yields DBNull, not int, so then the list holds only the -1 entry.
            object obj = cbDZ.VybranaHodnotaIDBNUll;

            if (obj is int)
            {
                // Each link of the chosen data base is matched to a price level by code, and that
                // level's values are loaded into dtCU; links with no matching level are skipped.
                foreach (DataRow dr in dsCU.Tables["d_dz_aktualni_cu"].Select($"k_dz = {(int)obj}"))
                {
                    DataRow[] drCUs = dsCU.Tables["d_cu"].Select($"hodnota = {dr["k_cu"]}");
                    if (drCUs.Length > 0)
                    {
                        dtCU.LoadDataRow(drCUs[0].ItemArray, false);
                    }
                }
                dtCU.AcceptChanges();
            }
            
            cbCU.FillCombo(dtCU);
            // Even with items loaded, the combo is usable only while its checkbox is ticked.
            cbCU.Enabled = chbCU.Checked;
        }

        private void initSazbaDPH()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("hodnota", typeof(int));
            dt.Columns.Add("popis", typeof(string));
            // varianta is used without a null check here; this method is reached only after
            // inicializujControls has returned early on a null variant.
            DPH = varianta.VratSazbyZeZakazky();

            int cnt = 0;
            if (DPH != null)
            {
                foreach (double d in DPH)
                {
                    DataRow newrow = dt.NewRow();
                    // The value is the rate's position in DPH and the text the rate itself, so
                    // rates 21 and 12 give rows (0, "21") and (1, "12"); with DPH null the combo
                    // stays empty and unselected.
                    newrow["hodnota"] = cnt;
                    newrow["popis"] = string.Format("{0:G}", d);
                    dt.Rows.Add(newrow);
                    cnt++;
                }
            }
            this.cbSazbaDPH.FillCombo(dt);
            if (this.cbSazbaDPH.Items.Count > 0)
                this.cbSazbaDPH.SelectedIndex = 0;
        }

		#endregion

		#region '- Uvolnění z paměti -'

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer components are disposed only on an explicit Dispose, not from a
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}

			}
			base.Dispose( disposing );

        }
        #endregion
	}
}
