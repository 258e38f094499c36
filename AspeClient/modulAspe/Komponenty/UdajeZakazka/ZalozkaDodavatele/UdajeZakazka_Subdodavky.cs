/*
 * Extends the shared subcontract grid with a handler for entering a cell. The handler decides
 * whether the parent ucDodavateleSplit's ucKoefProDod_KV1 panel is shown and which supplier or
 * partner code it loads. The panel is hidden when nothing is selected, when no variant code exists
 * (-1), or when the variant's typ_ceny is null. It is also hidden for reference- or input-price
 * variants and for rows that are not supplier or subsupplier nodes. Two further methods pass
 * permission queries on to hlavni.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient;
using C1.Win.C1FlexGrid;
using AspeClient.modulAspe.UzitecneTridy.Subdodavky;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele
{
    /// <summary>
    /// Řešení subdodávek.
    /// </summary>
    public class UdajeZakazka_Subdodavky : AspeClient.modulAspe.UzitecneTridy.Subdodavky.Subdodavky
    {
        /// <summary>
        /// Konstruktor objektu.
        /// </summary>
        public UdajeZakazka_Subdodavky()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cleanup any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UdajeZakazka_Subdodavky));
            ((System.ComponentModel.ISupportInitialize)(this.FlexGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // FlexGrid1
            // 
            ((C1.Win.C1FlexGrid.RowColCollection)(this.FlexGrid1.Rows)).Count = 1;
            this.helpProvider.SetShowHelp(this.FlexGrid1, ((bool)(resources.GetObject("FlexGrid1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.FlexGrid1, resources.GetString("FlexGrid1.ToolTipTitle"));
            this.FlexGrid1.EnterCell += new System.EventHandler(this.FlexGrid1_EnterCell);
            // 
            // UdajeZakazka_Subdodavky
            // 
            this.Name = "UdajeZakazka_Subdodavky";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.FlexGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region ********* Eventy *********
        private void FlexGrid1_EnterCell(object sender, System.EventArgs e)
        {
            int colSel=FlexGrid1.ColSel;
            ucDodavateleSplit MasterControl = Parent as ucDodavateleSplit;

            // A negative row or column selection means no cell is selected, so the panel is
            // hidden.
            if(colSel < 0 || FlexGrid1.RowSel < 0)
            {
                MasterControl.ucKoefProDod_KV1.Visible = false;
                return; 
            }

            // A variant code of -1 means there is no current variant.
            int iKodVarianty = hlavni.VratKodVarianty();

            if (iKodVarianty == -1)
            {
                MasterControl.ucKoefProDod_KV1.Visible = false;
                return;
            }
            
            // typ_ceny is read from r_zakazky_var for the current variant; DBNull and null are
            // both treated as missing.
            Object oTypCeny = GlobalObj.modulAspeI.VratHodnotu("typ_ceny", "r_zakazky_var", "kod = " + iKodVarianty);

            if (oTypCeny == DBNull.Value || oTypCeny == null)
            {
                MasterControl.ucKoefProDod_KV1.Visible = false;
                return;
            }

            Row row = FlexGrid1.Rows[FlexGrid1.RowSel];
            // Each grid row carries its FlexGridInfo in UserData. For a row without a parent node,
            // _fGInfo2 stays null.
            FlexGridInfo _fGInfo = row.UserData as FlexGridInfo;
            Node _uzelPKV = row.Node.GetNode(NodeTypeEnum.Parent);
            FlexGridInfo _fGInfo2 = (_uzelPKV == null) ? null : _uzelPKV.Row.UserData as FlexGridInfo;

            // For reference-price and input-price variants, the coefficient dropdown is disabled
            // as well as hidden.
            if (System.Convert.ToByte(oTypCeny) == (Byte)TypCeny_Varianta.ReferencniCena || System.Convert.ToByte(oTypCeny) == (Byte)TypCeny_Varianta.VstupniCena)
            {
                MasterControl.ucKoefProDod_KV1.kV_Control1.boolPovolitDropDownForm = false;
                MasterControl.ucKoefProDod_KV1.Visible = false;
                return;
            }

            DataRow _drRadek = _fGInfo._dataRow;

            // Only supplier and subsupplier nodes get coefficient data; all other node types hide
            // the panel.
            if (_fGInfo._typUzlu == typUzluSubd.Dodavatel || _fGInfo._typUzlu == typUzluSubd.SubDodavatel)
            {
                // kód partnera / dodavatele konstrukční skupiny
                string zkDodavatelKS = FlexGrid1[FlexGrid1.RowSel, "dodavatel"].ToString();

                MasterControl.ucKoefProDod_KV1.Visible = true;

                #region Načítání K-dodavatele pro partnera

                // The current cursor is kept so it can be restored after loading.
                Cursor kurzorcit = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                if (_fGInfo._typUzlu == typUzluSubd.SubDodavatel)
                {
                    // For a subsupplier node, both supplier and partner codes are cleared.
                    MasterControl.ucKoefProDod_KV1.AllDataKV.NastavKodDodavateleAPartnera(null, null);
                }
                else if (_fGInfo._typUzlu == typUzluSubd.Dodavatel  ) // uzel dodavatele
                {
                    _drRadek = _fGInfo._dataRow;
                    // The parent node's typ_pkv decides which argument of
                    // NastavKodDodavateleAPartnera gets the code, so this path needs a parent
                    // node.
                    int typPkv = Convert.ToInt32(_fGInfo2._dataRow["typ_pkv"]);

                    // A DBNull k_dodavatel becomes 0, which then triggers the fallback below.
                    int kod = ((_drRadek["k_dodavatel"] == System.DBNull.Value) ? 0 : Convert.ToInt32(_drRadek["k_dodavatel"]));
                    if (typPkv == (int)typPartnerKalkul.Partner)
                    {
                        if (kod == 0)
                        {
                            // Without a supplier code, the negated original type is used instead;
                            // for example, k_typ_pkv_puvodni 5 gives kod -5.
                            kod = -System.Convert.ToInt32(_drRadek["k_typ_pkv_puvodni"]);
                        }
                        // Partner rows pass the code as the first argument and null as the second.
                        MasterControl.ucKoefProDod_KV1.AllDataKV.NastavKodDodavateleAPartnera(kod, null);
                    }
                    else
                    {
                        if (kod == 0)
                        {
                            kod = -System.Convert.ToInt32(_drRadek["k_typ_pkv_puvodni"]);
                        }
                        // Non-partner rows pass the code as the second argument instead.
                        MasterControl.ucKoefProDod_KV1.AllDataKV.NastavKodDodavateleAPartnera(null, kod);
                    }
                }

                // On the first load the dropdown is enabled and the full data is displayed. Later
                // entries only reinitialize the already loaded data.
                if (MasterControl.ucKoefProDod_KV1._boolJizNacteno == false)
                {
                    MasterControl.ucKoefProDod_KV1.kV_Control1.boolPovolitDropDownForm = true;
                    MasterControl.ucKoefProDod_KV1.ZobrazAktualniData();
                }
                else
                {
                    MasterControl.ucKoefProDod_KV1.AllDataKV.ReinitAfterSaveInDropDown(false);
                }
                // The KV control is repainted so it shows the newly set codes.
                MasterControl.ucKoefProDod_KV1.kV_Control1.Refresh();

                // The cursor saved before loading is restored.
                Cursor.Current = kurzorcit;
                #endregion
            }
            else
            {
                MasterControl.ucKoefProDod_KV1.Visible = false;
            }
        }
        #endregion


        /// <summary>
        /// Return true pokud je povolena editace subdodavek
        /// </summary>
        /// <returns></returns>
        public bool JePovolenaEditaceSubdodavek()
        {
            // Passes the subcontract-editing permission query on to hlavni.
            return hlavni.VratJePovolenaEditaceSubdodavek();
        }
        /// <summary>
        /// Return true pokud je povolena editace krivky K
        /// </summary>
        /// <returns></returns>
        public bool JePovolenaEditaceKrivky()
        {
            // Passes the K-curve editing permission query on to hlavni.
            return hlavni.VratJePovolenaEditaceKrivky();
        }
    }
}
