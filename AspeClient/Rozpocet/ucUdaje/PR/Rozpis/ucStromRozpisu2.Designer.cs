using System.Threading;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection.Emit;
using C1.Win.C1FlexGrid;
using System.Text;

using AspeShared.Vypocet_KVSR.KV;

namespace AspeClient.Rozpocet.ucUdaje.PR.Rozpis
{
	public class ucStromRozpisu2 : AspeClient.Tools.AspeBaseControl
	{
		public delegate void CenyVRozpisuZmenenyEventHandler(object sender, System.Data.DataTable dt_vysl);

		public event CenyVRozpisuZmenenyEventHandler OnCenyVRozpisuZmeneny;
		#region designer generated
		private System.ComponentModel.Container components = null;
		#endregion

		#region Promenne
		public bool ReadOnly = false;

		public int _iKod_do_C_KV_SEZNAM = -1;

		public int _iKodVarianty;

		public DataStromRozpisu AllDataKV;

		public AspeClient.modulAspe.UzitecneTridy.KVSR.KV_Control kV_ControlRozpisu;

		public ucPRUdaje ucPRUdaje_hlavni;

		private System.Data.DataTable dt_r_kv_hodnoty;

		private int kod_obj_minulej = -1;
		private VypocetniDataset_KV _vypocetDataSetKV = null;


        #region promene pro kontrolu provadeni potrebneho kouska kodu pri zmene hodnoty v textboxu


        public bool _boolJizNacteno = false;
        #endregion
		#endregion

		public ucStromRozpisu2()
		{
            InitializeComponent();

            if (!this.DesignMode)
            {
                kV_ControlRozpisu.FlexGrid1.Cols[1].Width = 1;
                kV_ControlRozpisu.FlexGrid1.Cols[2].Width = 1;
                kV_ControlRozpisu.Built_inEditor = true;
                kV_ControlRozpisu.NeprovadetPrepocetKoef = true;
                AllDataKV = new DataStromRozpisu();
            }
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucStromRozpisu2));
            this.kV_ControlRozpisu = new AspeClient.modulAspe.UzitecneTridy.KVSR.KV_Control();
            this.SuspendLayout();
            // 
            // kV_ControlRozpisu
            // 
            this.kV_ControlRozpisu.AccessibleDescription = resources.GetString("kV_ControlRozpisu.AccessibleDescription");
            this.kV_ControlRozpisu.AccessibleName = resources.GetString("kV_ControlRozpisu.AccessibleName");
            this.kV_ControlRozpisu.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("kV_ControlRozpisu.Anchor")));
            this.kV_ControlRozpisu.AutoScroll = ((bool)(resources.GetObject("kV_ControlRozpisu.AutoScroll")));
            this.kV_ControlRozpisu.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("kV_ControlRozpisu.AutoScrollMargin")));
            this.kV_ControlRozpisu.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("kV_ControlRozpisu.AutoScrollMinSize")));
            this.kV_ControlRozpisu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("kV_ControlRozpisu.BackgroundImage")));
            this.kV_ControlRozpisu.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("kV_ControlRozpisu.Dock")));
            this.kV_ControlRozpisu.Enabled = ((bool)(resources.GetObject("kV_ControlRozpisu.Enabled")));
            this.kV_ControlRozpisu.Font = ((System.Drawing.Font)(resources.GetObject("kV_ControlRozpisu.Font")));
            this.kV_ControlRozpisu.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("kV_ControlRozpisu.ImeMode")));
            this.kV_ControlRozpisu.Location = ((System.Drawing.Point)(resources.GetObject("kV_ControlRozpisu.Location")));
            this.kV_ControlRozpisu.Name = "kV_ControlRozpisu";
            this.kV_ControlRozpisu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("kV_ControlRozpisu.RightToLeft")));
            this.kV_ControlRozpisu.Size = ((System.Drawing.Size)(resources.GetObject("kV_ControlRozpisu.Size")));
            this.kV_ControlRozpisu.TabIndex = ((int)(resources.GetObject("kV_ControlRozpisu.TabIndex")));
            this.kV_ControlRozpisu.TypEditaceVzorce = AspeClient.modulAspe.UzitecneTridy.KVSR.TypEdituVzorce.ObecnaTabulka;
            this.kV_ControlRozpisu.Visible = ((bool)(resources.GetObject("kV_ControlRozpisu.Visible")));
            // 
            // ucStromRozpisu2
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.kV_ControlRozpisu);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "ucStromRozpisu2";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }


		#endregion

		#region Zobrazovaci funkce

        public void VypocetCenZPolozekRozpisu()
        {
            if (_vypocetDataSetKV != null)
            {
                _vypocetDataSetKV.Dispose();
                _vypocetDataSetKV = null;
            }

            DataTable dt_vysl;

            try
            {
                DataTable dr_itemP;
                DataTable dr_Cena;
                AspeServer.Interface.IEtapa etapa = AktualniV.Varianta.IVar.ParentSpecif(
                    AspeSdilene.Enums.TYP_UZLU.Etapa
                    , ucPRUdaje_hlavni.uzelPredchVybrane.KodRStrom
                    , ucPRUdaje_hlavni.uzelPredchVybrane.KodPredchudceRStrom) as AspeServer.Interface.IEtapa;
                Aktualni.PolRozp.IPR.PosliDataPolozkyKPrepoctu(
                    out dt_vysl, out dr_Cena, out dr_itemP, Aktualni.PolRozp.VetaDS
                    , AktualniV.Varianta.IVar.KodVety, etapa, ucPRUdaje_hlavni.VratFixJOC);

                if (dt_vysl.Rows[1]["oc_fix_diff"] != System.DBNull.Value)
                    AllDataKV.OC_fix_diff = (decimal)dt_vysl.Rows[1]["oc_fix_diff"];
                else
                    AllDataKV.OC_fix_diff = 0.0m;

                AktualizujKVOFixCenu();

                ucPRUdaje_hlavni.PredejVysledkyKalkulaceDoRekapitulace(dr_Cena);
            }
            catch (AspeSdilene.AspeException agExc)
            {
                modulRozpocetControl.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(agExc));
                dt_vysl = new DataTable();
            }

			if (OnCenyVRozpisuZmeneny != null)
				OnCenyVRozpisuZmeneny(this, dt_vysl.Copy());
        }

		private void AktualizujProVybranyKodKVZeSeznamu(int iKod_do_C_KV_SEZNAM, bool boolJeZakladan)
		{
            this._iKod_do_C_KV_SEZNAM = iKod_do_C_KV_SEZNAM;

            if (kod_obj_minulej != ucPRUdaje_hlavni.uzelPredchVybrane.Kod)
				_boolJizNacteno = false;
			kod_obj_minulej = ucPRUdaje_hlavni.uzelPredchVybrane.Kod;

			if (!_boolJizNacteno)
			{
				object kTypPotreby = Aktualni.PolRozp.Vrat_k_typ_pkv_Potreby();

				AllDataKV.InitData(_iKod_do_C_KV_SEZNAM, _iKodVarianty, ucPRUdaje_hlavni.uzelPredchVybrane.Kod, boolJeZakladan, kTypPotreby == System.DBNull.Value ? -1 : (int)kTypPotreby, dt_r_kv_hodnoty);
				kV_ControlRozpisu.NactiStromFlexi(AllDataKV);

			}
			else
			{
                AllDataKV.PriradData(Aktualni.PolRozp.VetaDS.Tables["r_kv_hodnoty"]);
				AllDataKV.PevneNastaveniPotreby(Aktualni.PolRozp.Vrat_k_typ_pkv_Potreby() != System.DBNull.Value ? (int)Aktualni.PolRozp.Vrat_k_typ_pkv_Potreby() : -1);
				RefreshUdaju();

			}

            if (ucPRUdaje_hlavni.isNew())
			{
                ucPRUdaje_hlavni.vypocetKVSR.Prepocet_KVSR(
                    AllDataKV._vypocetDataSetKV
                    , null
					, ucPRUdaje_hlavni._zpusobVypoctuKV
					, ucPRUdaje_hlavni._zpusobVypoctuSR);
			}
			Aktualni.PolRozp.dataRozpisu = AllDataKV;

			if (!_boolJizNacteno)
			{
				kV_ControlRozpisu.AktualizujCeny(AllDataKV.VratAktualniCeny(), true);
				_boolJizNacteno = true;
			}
			VypocetCenZPolozekRozpisu();
		}

		public void ZobrazAktualniData(System.Data.DataTable _dt_r_kv_hodnoty)
		{
			dt_r_kv_hodnoty = _dt_r_kv_hodnoty;

			_iKodVarianty = AktualniV.Varianta.KodVety;
			_iKod_do_C_KV_SEZNAM = AktualniV.Varianta.K_KV;

			AspeShared.Vypocet_KVSR.ZpusobVypoctu nI, nJ;

			AspeClient.modulAspe.GlobalObj.modulAspeI.VratZpusobyVypoctuKVSR((AspeSdilene.Enums.TypCeny_Varianta)(int)AktualniV.Varianta.TypCeny, out nI, out nJ);

			ucPRUdaje_hlavni._zpusobVypoctuKV = nI;
			ucPRUdaje_hlavni._zpusobVypoctuSR = nJ;

			AktualizujProVybranyKodKVZeSeznamu(_iKod_do_C_KV_SEZNAM, false);
		}

		public void IniciujProNovyVzorec()
		{
			_boolJizNacteno = false;
		}
		#endregion

		#region METODY, ridici aktualizaci KV pri zmene ID U, varianty a objektu
        public void ZmenaModuRozpisu(bool fVynulujKVPolCeny)
        {
            if (AllDataKV._vypocetDataSetKV == null)
                ZobrazAktualniData(Aktualni.PolRozp.VetaDS.Tables["r_kv_hodnoty"]);

            if (fVynulujKVPolCeny)
            {
                AllDataKV.VynulujKVPolCeny();
            }

            object TypPotreby = Aktualni.PolRozp.Vrat_k_typ_pkv_Potreby();
            if (TypPotreby != System.DBNull.Value && TypPotreby != null)
                AllDataKV.m_TypPotreby = (int)TypPotreby;

            ucPRUdaje_hlavni.vypocetKVSR.Prepocet_KVSR(
                AllDataKV._vypocetDataSetKV
                , null
                , ucPRUdaje_hlavni._zpusobVypoctuKV
                , ucPRUdaje_hlavni._zpusobVypoctuSR);

            AllDataKV.UpdateDoPR();
            kV_ControlRozpisu.AktualizujCeny(AllDataKV.VratAktualniCeny(), false);
            kV_ControlRozpisu.ObarvitFlexiKV();
        }

        public void RefreshUdaju()
        {
            AllDataKV.VynulujKVPolCeny();
            foreach (System.Data.DataRow dr in dt_r_kv_hodnoty.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    object value = dr["jc"];
                    AllDataKV.NastavCenu((int)dr["k_typ_pkv"], value != System.DBNull.Value ? (decimal)value : 0.0m);
                }
            }

            ucPRUdaje_hlavni.vypocetKVSR.Prepocet_KVSR(
                AllDataKV._vypocetDataSetKV
                , null
                , ucPRUdaje_hlavni._zpusobVypoctuKV
                , ucPRUdaje_hlavni._zpusobVypoctuSR);


            kV_ControlRozpisu.AktualizujCeny(AllDataKV.VratAktualniCeny(), false);
            kV_ControlRozpisu.ObarvitFlexiKV();
        }

        private void AktualizujKVOFixCenu()
        {
            AllDataKV.Aktualizuj();
        }

        public void PrepocitejPotrebuPodleJOC(decimal Value, bool KontrolaNaRozdilCen, out decimal NewValue)
        {
            object TypPotreby = Aktualni.PolRozp.Vrat_k_typ_pkv_Potreby();
            if (TypPotreby != System.DBNull.Value)
                AllDataKV.NastavCenu((int)TypPotreby, 100000.0m);
            else
                AllDataKV.VynulujKVPolCeny();
            
            ucPRUdaje_hlavni.vypocetKVSR.Prepocet_KVSR(
                AllDataKV._vypocetDataSetKV
                , null
                , ucPRUdaje_hlavni._zpusobVypoctuKV
                , ucPRUdaje_hlavni._zpusobVypoctuSR);

            decimal zaklad = (decimal)AllDataKV.KVPOLVratHodnotu(AspeSdilene.Enums.TypPKV_C_KV_TYPY.OC_Fix);
            decimal _castka_na_prvni_100 = 1.0m;
            if (zaklad != 0.0m)
            {
                _castka_na_prvni_100 = (100000.0m / zaklad);
            }

            if (TypPotreby != System.DBNull.Value)
                AllDataKV.NastavCenu((int)TypPotreby, _castka_na_prvni_100 * Value);

            AllDataKV.AktualizaceRadku(TypPotreby, _castka_na_prvni_100 * Value);

            ucPRUdaje_hlavni.vypocetKVSR.Prepocet_KVSR(
                AllDataKV._vypocetDataSetKV
                , null
                , ucPRUdaje_hlavni._zpusobVypoctuKV
                , ucPRUdaje_hlavni._zpusobVypoctuSR);

            NewValue = (decimal)AllDataKV.KVPOLVratHodnotu(AspeSdilene.Enums.TypPKV_C_KV_TYPY.OC_Fix);


            if (!KontrolaNaRozdilCen || NewValue == Value)
            {
                kV_ControlRozpisu.AktualizujCeny(AllDataKV.VratAktualniCeny(), true);
                AllDataKV.UpdateDoPR();
                return;
            }

            object nazevPotreby = TypPotreby == System.DBNull.Value ? (object)String.Empty : Aktualni.PolRozp.IPR.VratHodnotuZJineTabulky(
            (int)TypPotreby
            , "c_kv_typy"
            , "znacka");

            string msg = String.Format(StringResource.VratString("strForceFixPrice"), Value, NewValue, nazevPotreby.ToString().TrimEnd());
            string name = StringResource.VratString("strForceFixPriceHeader");
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;

            if (MessageBox.Show(msg, name,
                buttons, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ucPRUdaje_hlavni.ucPRTabCen.checkBoxFixni.Checked = true;
            }
            else
            {
                kV_ControlRozpisu.AktualizujCeny(AllDataKV.VratAktualniCeny(), true);
                AllDataKV.UpdateDoPR();
            }
        }

        public void PrepocitejPotrebuPodleJNC(decimal Value)
        {
            object TypPotreby = Aktualni.PolRozp.Vrat_k_typ_pkv_Potreby();
            if (TypPotreby != System.DBNull.Value)
                AllDataKV.NastavCenu((int)TypPotreby, 100000.0m);
            else
                AllDataKV.VynulujKVPolCeny();

            ucPRUdaje_hlavni.vypocetKVSR.Prepocet_KVSR(
                AllDataKV._vypocetDataSetKV
                , null
                , ucPRUdaje_hlavni._zpusobVypoctuKV
                , ucPRUdaje_hlavni._zpusobVypoctuSR);

            decimal zaklad = (decimal)AllDataKV.KVPOLVratHodnotu(AspeSdilene.Enums.TypPKV_C_KV_TYPY.NC_Subd);
            decimal _castka_na_prvni_100 = 1.0m;
            if (zaklad != 0.0m)
            {
                _castka_na_prvni_100 = (100000.0m / zaklad);
            }

            if (TypPotreby != System.DBNull.Value)
                AllDataKV.NastavCenu((int)TypPotreby, _castka_na_prvni_100 * Value);

            AllDataKV.AktualizaceRadku(TypPotreby, _castka_na_prvni_100 * Value);

            ucPRUdaje_hlavni.vypocetKVSR.Prepocet_KVSR(
                AllDataKV._vypocetDataSetKV
                , null
                , ucPRUdaje_hlavni._zpusobVypoctuKV
                , ucPRUdaje_hlavni._zpusobVypoctuSR);

            kV_ControlRozpisu.AktualizujCeny(AllDataKV.VratAktualniCeny(), true);
            AllDataKV.UpdateDoPR();
        }

        // vztazeno na radek 
        public void JNC_JOC_zmena_100procSubd(object JOC, object JNC, DataRow drsubd100)
        {
            object TypPotreby = drsubd100["k_typ_pkv"];

            AllDataKV.VynulujKVPolCeny();

            if (TypPotreby != System.DBNull.Value)
                AllDataKV.NastavCenu((int)TypPotreby, 100000.0m);



            ucPRUdaje_hlavni.vypocetKVSR.Prepocet_KVSR(
                AllDataKV._vypocetDataSetKV
                , null
                , ucPRUdaje_hlavni._zpusobVypoctuKV
                , ucPRUdaje_hlavni._zpusobVypoctuSR);


            decimal _castka_na_prvni_100 = 1.0m;

            if (JNC == null)
            {
                decimal zaklad = (decimal)AllDataKV.KVPOLVratHodnotu(AspeSdilene.Enums.TypPKV_C_KV_TYPY.OC_Fix);

                if (zaklad != 0.0m)
                {
                    _castka_na_prvni_100 = (100000.0m / zaklad);
                }

                drsubd100["jc"] = StaticFce.RoundNorm(_castka_na_prvni_100 * (decimal)JOC);
            }
            else
            {
                decimal zaklad =(decimal)AllDataKV.KVPOLVratHodnotu(AspeSdilene.Enums.TypPKV_C_KV_TYPY.NC_Subd);

                if (zaklad != 0.0m)
                {
                    _castka_na_prvni_100 = (100000.0m / zaklad);
                }

                drsubd100["jc"] = StaticFce.RoundNorm(_castka_na_prvni_100 * (decimal)JNC);
            }

            AllDataKV.UpdateDoPR();
        }

        #endregion
    }
}
