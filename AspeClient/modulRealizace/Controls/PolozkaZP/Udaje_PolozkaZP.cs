using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.modulAspe;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.modulRealizace.Controls.PolozkaZP
{
    /// <summary>
    /// Záložka položky zjišťovacího protokolu (uzly POLOZKA_ZPRACOVATELSKEHO_PROTOKOLU a _DOD stromu čerpání),
    /// protějšek Udaje_ZjistovaciProtokol: drží data položky ZP a panel údajů udaje_PolozkaZP_Udaje, který je
    /// zobrazuje a upravuje. Data: _dsUdaje = IPolozkaZP.VratVlastnosti() (z_polozky se zaklad/zaklad_provedeno,
    /// z_polozky_subd), _dsUdaje_Save jeho upravovaná kopie, _drPolozka řádek položky rozpočtu (r_polozky
    /// z VratVlastnostiProUdaje; mn_akt je její aktuální množství, mnozstvi při odděleném čerpání dodatků
    /// původní množství). Položka rozpočtu pod ZP bez záznamu z_polozky je fiktivní: ukáže se s nulami
    /// a záznam se založí až uložením (IZjistovaciProtokol.VytvorNovouPolozkuZP). Čerpání ostatních ZP
    /// položky rozpočtu dává ImodulAspe.VratCerpaniNaPolozceRozpoctu (fakturováno, provedeno, fakturováno
    /// včetně dodatků) bez uloženého stavu této položky. Napsáno podle volajících (StromCerpani,
    /// Udaje_PolozkaZP_Udaje, ucDod.dgPRNew).
    /// </summary>
    public class Udaje_PolozkaZP : AspeBaseControl
    {
        public Udaje.Udaje_PolozkaZP_Udaje udaje_PolozkaZP_Udaje1;

        #region Properties
        public DataSet _dsUdaje = null;
        public DataSet _dsUdaje_Save = null;
        public DataRow _drPolozka = null;
        public int _iAktualKodPolozkyZP = -1;
        public int _kodPolozkyRozpoctu = -1;
        public TreeNode _uzelPolozkaZP = null;
        public bool _boolJeFiktivni = false;
        public bool _boolJeZmena = false;
        public bool _boolProbihaInicializace = false;

        public ImodulAspe _ImodulAspe = null;
        public IZjistovaciProtokol _zjiPr = null;
        public IPolozkaZP _polozkaZP = null;
        public IStavebniDil _sd = null;
        public IVarianta _var = null;

        public int KodZakazky;
        public bool PravoZapisu = false;
        public bool RozlisovatStornoZP = false;
        public bool PovolitPrecerpaniFakt = true;
        public bool PovolitPrecerpaniProv = true;
        /// <summary>Protokol je storno ZP (jen záporná množství, rozlišuje-li varianta storno ZP).</summary>
        public bool StornoZP = false;
        /// <summary>Protokol čerpá z dodatku; dsPOlozkyDodatku pak drží položky dodatku a v tabulce 1 jeho kód.</summary>
        public bool CerpatZDodatku = false;
        public DataSet dsPOlozkyDodatku = null;

        public decimal _decCelkemMnozstviNaPolozceRozpoctuBezTetoPolozkyZP = 0;
        public decimal _decCelkemMnozstviNaPolozceRozpoctuBezTetoPolozkyZPAkt = 0;
        public decimal _decCelkemProvedenoNaPolozceRozpoctuBezTetoPolozkyZP = 0;

        public bool uzavirat_cerpani = false;
        public DateTime dat_uzaverky = DateTime.MinValue;
        public DateTime VystaveniZP = DateTime.MinValue;
        public int k_faktura = -1;
        public int k_ZP_sdruzeni = -1;

        /// <summary>Okno technické specifikace panelu údajů (null, není-li otevřené).</summary>
        public AspeClient.modulCiselniky.ucCis.frmPoznamka Poznamka
        {
            get { return udaje_PolozkaZP_Udaje1.Poznamka; }
        }
        #endregion

        public Udaje_PolozkaZP(int kodZakazky)
        {
            KodZakazky = kodZakazky;
            udaje_PolozkaZP_Udaje1 = new Udaje.Udaje_PolozkaZP_Udaje();
            udaje_PolozkaZP_Udaje1.Name = "udaje_PolozkaZP_Udaje1";
            udaje_PolozkaZP_Udaje1.Dock = DockStyle.Fill;
            udaje_PolozkaZP_Udaje1.hlavni = this;
            Controls.Add(udaje_PolozkaZP_Udaje1);
            Name = "Udaje_PolozkaZP";
        }

        #region Zobrazeni vety
        /// <summary>
        /// Ukáže položku ZP kodPolZP (uzel _DOD), nebo (kodPolZP -1) položku rozpočtu uzlu pod protokolem zp.
        /// </summary>
        public void ZobrazVetu(int kodPolZP, IStavebniDil sd, IVarianta varka, IZjistovaciProtokol zp, TreeNode uzel, int kodZakazky)
        {
            _boolProbihaInicializace = true;
            try
            {
                _sd = sd;
                _var = varka;
                _zjiPr = zp;
                _uzelPolozkaZP = uzel;
                KodZakazky = kodZakazky;
                _ImodulAspe = SdileneObjekty.ModulASPESpravce.VratModulAspe();

                // uzavření čerpání jako u záložky protokolu
                DataSet varToGetRo = _var.VratVlastnosti(new string[] { "uzavirat_cerpani", "dat_uzaverky_fa" });
                uzavirat_cerpani = varToGetRo.Tables[0].Rows[0]["uzavirat_cerpani"] is bool && Convert.ToBoolean(varToGetRo.Tables[0].Rows[0]["uzavirat_cerpani"]);
                dat_uzaverky = varToGetRo.Tables[0].Rows[0]["dat_uzaverky_fa"] is DateTime ? Convert.ToDateTime(varToGetRo.Tables[0].Rows[0]["dat_uzaverky_fa"]).Date : DateTime.MinValue.Date;

                object vystaveni = _zjiPr.VratVlastnost("vystaveni");
                VystaveniZP = vystaveni is DateTime ? (DateTime)vystaveni : DateTime.MinValue;
                k_faktura = GlobalObj.VratJakoIntIDBnull(_zjiPr.VratVlastnost("k_faktura"));
                k_ZP_sdruzeni = GlobalObj.VratJakoIntIDBnull(_zjiPr.VratVlastnost("k_zp_sdruzeni"));
                if (k_faktura == 0) k_faktura = -1;
                if (k_ZP_sdruzeni == 0) k_ZP_sdruzeni = -1;
                StornoZP = _zjiPr.JeStornoZP();
                DataSet dsDod;
                CerpatZDodatku = _zjiPr.VratKodyPolozekZPpodleDodatku(out dsDod);
                dsPOlozkyDodatku = dsDod;

                if (kodPolZP > 0)
                {
                    _iAktualKodPolozkyZP = kodPolZP;
                }
                else
                {
                    // položka rozpočtu pod protokolem (podle kódů stromu, kód uzlu bývá i kódem položky ZP):
                    // její záznam v z_polozky, je-li
                    NODEDATA nd = (NODEDATA)uzel.Tag;
                    _kodPolozkyRozpoctu = ((IRstrom)_var.VratPolozkuRozpoctu(nd.KodRStrom, nd.KodRStromPredchudce)).KodVety;
                    _iAktualKodPolozkyZP = GlobalObj.VratJakoIntIDBnull(_ImodulAspe.VratHodnotu("kod", "z_polozky",
                        "k_zjist_protokol =" + _zjiPr.KodVety + " and k_polozka =" + _kodPolozkyRozpoctu));
                    if (_iAktualKodPolozkyZP < 1)
                        _iAktualKodPolozkyZP = -1;
                }

                NactiData();
                udaje_PolozkaZP_Udaje1.ZobrazAktualniData();
            }
            finally
            {
                _boolProbihaInicializace = false;
            }
        }

        /// <summary>
        /// Načte položku ZP (nebo připraví fiktivní), položku rozpočtu a čerpání ostatních ZP.
        /// </summary>
        public void NactiData()
        {
            if (_iAktualKodPolozkyZP > 0)
            {
                _polozkaZP = _ImodulAspe.OtevriPolozkuZP(_iAktualKodPolozkyZP);
                _dsUdaje = _polozkaZP.VratVlastnosti();
                _kodPolozkyRozpoctu = (int)_dsUdaje.Tables[0].Rows[0]["k_polozka"];
                _boolJeFiktivni = false;
                _boolJeZmena = false;
            }
            else
            {
                _polozkaZP = null;
                _dsUdaje = VytvorFiktivniData();
                _boolJeFiktivni = true;
                _boolJeZmena = false;
            }
            _dsUdaje_Save = _dsUdaje.Copy();

            IPolozkaRozpoctu iPol = _ImodulAspe.OtevriPolozkuRozpoctu(_kodPolozkyRozpoctu);
            DataTable dtPol = iPol.VratVlastnostiProUdaje().Tables[0].Copy();
            if (!dtPol.Columns.Contains("mn_akt"))
                dtPol.Columns.Add("mn_akt", typeof(decimal));
            // sloupce, které panel údajů čte; chybí-li ve větě položky, zůstanou prázdné
            foreach (string sloupec in new string[] { "znacka", "nazev", "nazev_jazyk", "popis", "popis_jazyk", "varianta", "mnozstvi_puv" })
                if (!dtPol.Columns.Contains(sloupec))
                    dtPol.Columns.Add(sloupec, sloupec == "mnozstvi_puv" ? typeof(decimal) : typeof(string));
            foreach (string sloupec in new string[] { "por_cislo", "k_mj" })
                if (!dtPol.Columns.Contains(sloupec))
                    dtPol.Columns.Add(sloupec, typeof(int));
            _drPolozka = dtPol.Rows[0];
            _drPolozka["mn_akt"] = GlobalObj.VratJakoDecimalIDBnull(_drPolozka["mnozstvi"]);
            object cerpaniDodatku = ((IZakazka)((IPrvek)_var).Parent).VratVlastnost("cerpani_dodatku");
            if (cerpaniDodatku is bool && (bool)cerpaniDodatku && _drPolozka["mnozstvi_puv"] is decimal)
                _drPolozka["mnozstvi"] = _drPolozka["mnozstvi_puv"];
            foreach (string sloupec in new string[] { "mnozstvi", "joc", "jnc" })
                if (!(_drPolozka[sloupec] is decimal))
                    _drPolozka[sloupec] = 0M;

            // čerpání položky rozpočtu na ostatních ZP = celkové čerpání bez uloženého stavu této položky
            decimal[] cerpani = _ImodulAspe.VratCerpaniNaPolozceRozpoctu(_kodPolozkyRozpoctu, KodZakazky);
            DataRow drUlozeno = _dsUdaje.Tables[0].Rows[0];
            decimal mnozstvi = _boolJeFiktivni ? 0M : GlobalObj.VratJakoDecimalIDBnull(drUlozeno["mnozstvi"]);
            decimal provedeno = _boolJeFiktivni ? 0M : GlobalObj.VratJakoDecimalIDBnull(drUlozeno["provedeno"]);
            _decCelkemMnozstviNaPolozceRozpoctuBezTetoPolozkyZP = cerpani[0] - mnozstvi;
            _decCelkemProvedenoNaPolozceRozpoctuBezTetoPolozkyZP = cerpani[1] - provedeno;
            _decCelkemMnozstviNaPolozceRozpoctuBezTetoPolozkyZPAkt = cerpani[2] - mnozstvi;
        }

        /// <summary>
        /// Výchozí věta z_polozky s nulami a rozpis podle rozpisu položky rozpočtu (jako server, když položka
        /// ZP rozpis nemá): záporné kódy, procento, JC.
        /// </summary>
        private DataSet VytvorFiktivniData()
        {
            DataSet ds = _ImodulAspe.VytvorDefaultniVetu("z_polozky");
            ds.Tables[0].TableName = "z_polozky";
            DataRow dr = ds.Tables[0].Rows[0];
            dr["k_polozka"] = _kodPolozkyRozpoctu;
            dr["k_zjist_protokol"] = _zjiPr.KodVety;
            dr["mnozstvi"] = 0M;
            dr["provedeno"] = 0M;
            if (!ds.Tables[0].Columns.Contains("zaklad"))
                ds.Tables[0].Columns.Add("zaklad", typeof(decimal));
            if (!ds.Tables[0].Columns.Contains("zaklad_provedeno"))
                ds.Tables[0].Columns.Add("zaklad_provedeno", typeof(decimal));
            dr["zaklad"] = 0M;
            dr["zaklad_provedeno"] = 0M;

            DataTable dtSubd = _ImodulAspe.VytvorDefaultniVetu("z_polozky_subd").Tables[0].Clone();
            dtSubd.TableName = "z_polozky_subd";
            DataSet dsPR = _ImodulAspe.OtevriPolozkuRozpoctu(_kodPolozkyRozpoctu).VratVlastnostiProUdaje();
            int kod = -1;
            foreach (DataRow drPR in dsPR.Tables[1].Rows)
            {
                DataRow nr = dtSubd.NewRow();
                nr["kod"] = kod--;
                nr["k_z_polozka"] = -1;
                nr["k_typ_pkv"] = drPR["k_typ_pkv"];
                nr["k_dodavatel"] = drPR["k_dodavatel"];
                nr["procento"] = drPR["procento"];
                nr["mnozstvi"] = 0M;
                nr["provedeno"] = 0M;
                nr["jc"] = drPR["jc"];
                dtSubd.Rows.Add(nr);
            }
            ds.Tables.Add(dtSubd);
            return _zjiPr.PridejDalsiSloupce_dsSubd(ds);
        }

        /// <summary>
        /// Načte a ukáže položku znovu (po změně jinde nebo po uložení).
        /// </summary>
        public void RefreshVsechnaData()
        {
            if (_zjiPr == null || _uzelPolozkaZP == null)
                return;
            _boolProbihaInicializace = true;
            try
            {
                NactiData();
                udaje_PolozkaZP_Udaje1.ZobrazAktualniData();
            }
            finally
            {
                _boolProbihaInicializace = false;
            }
        }

        public void AktivujJeZmena(bool zmena)
        {
            if (_boolProbihaInicializace)
                return;
            _boolJeZmena = zmena;
        }
        #endregion

        #region SaveUdaje
        /// <summary>
        /// Uloží položku ZP (fiktivní založí). Yes = uloženo, No/Cancel = odpověď na dotaz nebo neuloženo.
        /// </summary>
        public DialogResult SaveUdaje(bool boolVznestDotazNaSave)
        {
            if (!GlobalObj.PravoZapisu)
            {
                MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return DialogResult.No;
            }
            if (boolVznestDotazNaSave)
            {
                // dotaz jako u záložky protokolu: změněn je protokol položky
                string ZnackaZP = GlobalObj.VratJakoTextIDBnull(_zjiPr.VratVlastnost("znacka")).Trim();
                string textOtazky = StringResource.GetString("strDeclaratoryProtocol") + ZnackaZP + StringResource.GetString("str_NN_WasChanged_N");
                DialogResult dlgResult = MessageBox.Show(textOtazky, StringResource.GetString("strDeclaratoryProtocolSave"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dlgResult != DialogResult.Yes)
                    return dlgResult;
            }

            Cursor tmpCur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                udaje_PolozkaZP_Udaje1.UpdateUdajeDoDataSetu();
                if (_boolJeFiktivni)
                {
                    DataRow dr = _dsUdaje_Save.Tables[0].Rows[0];
                    // prázdná položka se nezakládá
                    if (GlobalObj.VratJakoDecimalIDBnull(dr["mnozstvi"]) == decimal.Zero && GlobalObj.VratJakoDecimalIDBnull(dr["provedeno"]) == decimal.Zero)
                    {
                        _boolJeZmena = false;
                        return DialogResult.Yes;
                    }
                    DataSet dsZaloz = new DataSet();
                    dsZaloz.Tables.Add(_dsUdaje_Save.Tables[0].Copy());
                    _polozkaZP = _zjiPr.VytvorNovouPolozkuZP(dsZaloz);
                    if (_polozkaZP == null)
                    {
                        MessageBox.Show(StringResource.GetString("strDataSaveFailed"), StringResource.GetString("strASPE"));
                        return DialogResult.Cancel;
                    }
                    _iAktualKodPolozkyZP = _polozkaZP.KodVety;
                    // rozpis nové položky: server ho připraví z položky rozpočtu, převezme se rozdělení z okna
                    DataSet dsNova = _polozkaZP.VratVlastnosti();
                    DataTable dtRozpis = _dsUdaje_Save.Tables[1];
                    for (int i = 0; i < dsNova.Tables[1].Rows.Count && i < dtRozpis.Rows.Count; i++)
                    {
                        DataRow drRozpis = dtRozpis.Rows[i];
                        if (drRozpis.RowState == DataRowState.Deleted)
                            continue;
                        dsNova.Tables[1].Rows[i]["procento"] = drRozpis["procento"];
                        dsNova.Tables[1].Rows[i]["mnozstvi"] = drRozpis["mnozstvi"];
                        dsNova.Tables[1].Rows[i]["provedeno"] = drRozpis["provedeno"];
                    }
                    _polozkaZP.SaveUdaje(dsNova);
                    _boolJeFiktivni = false;
                    _boolJeZmena = false;
                    NODEDATA nd = _uzelPolozkaZP != null ? _uzelPolozkaZP.Tag as NODEDATA : null;
                    if (nd != null)
                        nd.boolJeFiktivni = false;
                }
                else
                {
                    if (!_polozkaZP.SaveUdaje(_dsUdaje_Save))
                    {
                        MessageBox.Show(StringResource.GetString("strDataSaveFailed"), StringResource.GetString("strASPE"));
                        return DialogResult.Cancel;
                    }
                    _boolJeZmena = false;
                }
                // uložený stav (razítka, zaklad) se načte znovu
                RefreshVsechnaData();
                return DialogResult.Yes;
            }
            finally
            {
                Cursor.Current = tmpCur;
            }
        }
        #endregion
    }
}
