/*
 * Prepares the bulk-drawing form from a variant and its parent order, then reacts when the user
 * picks an object and a protocol. Init reads precision and drawing settings from the order and
 * variant, and shows or hides the over-drawing controls to match. It also decides whether all
 * items can be drawn or only those tied to an amendment. It clears Nacitase and refreshes the form
 * state last. Choosing an object reloads dsZP and cbZP, choosing a protocol sets kodStornoZP and
 * refills the storno combo, and nactiPolozkyDoSeznamu reloads dsPol. cbZP item positions are used
 * directly as dsZP row indexes, so both must keep the same order.
 */
using System;
using System.Windows.Forms;
using System.Data;

using AspeClient.modulAspe;

using AspeServer.Interface ;
using AspeSdilene.Enums;
using AspeClient.Tools;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using AspeClient.modulAspe.Akce;
using System.Configuration;

namespace AspeClient.modulRealizace.Akce
{
    public partial class frmHromadneCerpani : AspeClient.Tools.AspeBaseForm
    {
        #region Init

        /// <summary>
        /// Harmonogram is stored before delegating, so it is already set when nactiPolozkyDoSeznamu
        /// later picks the stored procedure.
        /// </summary>
        public void Init(IVarianta var, ImodulRealizace real, TYP_UZLU typ, int kod,Boolean _Harmonogram)
		{
            Harmonogram = _Harmonogram;
            Init(var,real,typ,kod); 
        }

        public void Init(IVarianta var, ImodulRealizace real, TYP_UZLU typ, int kod)
        {
            varianta = var;
            realizace = real;

            // The cast throws InvalidCastException if the variant's parent is not an IZakazka.
            IZakazka zakazka = (IZakazka)varianta.Parent;

            desCena = 2;
            desMnozstvi = 6;
            
            // All six properties come back in one call, and only row 0 of table 0 is read, so an
            // empty result throws IndexOutOfRangeException.
            DataSet podmInt = zakazka.VratVlastnosti(new string[] { "pocet_des_celk_oc_pr_cerp", "pocet_des_jedn_oc_pr", "pocet_des_celk_oc_pr", "pocet_des_mnoz_pr", "pocet_des_mnoz_pr_cerp", "cerpani_dodatku" });
            desCenaCerp = GlobalObj.VratJakoIntIDBnull(podmInt.Tables[0].Rows[0]["pocet_des_celk_oc_pr_cerp"]);
            desCenaJCRozp = GlobalObj.VratJakoIntIDBnull(podmInt.Tables[0].Rows[0]["pocet_des_jedn_oc_pr"]);
            desCenaRozp = GlobalObj.VratJakoIntIDBnull(podmInt.Tables[0].Rows[0]["pocet_des_celk_oc_pr"]);

            desMnozstviRozp = GlobalObj.VratJakoIntIDBnull(podmInt.Tables[0].Rows[0]["pocet_des_mnoz_pr"]);
            desMnozstviCerp = GlobalObj.VratJakoIntIDBnull(podmInt.Tables[0].Rows[0]["pocet_des_mnoz_pr_cerp"]);
            
            label3.Text = zakazka.VratPopisDoStromu()+ " / " +varianta.VratPopisDoStromu();
            // The isnull in the expression turns a missing setting into 0, so Convert.ToBoolean
            // gives false instead of failing on DBNull.
            RozlisovatZapocitatelne = Convert.ToBoolean(varianta.VratVlastnost("isnull(cerp_zapocitatelne,0) as cerp_zapocitatelne"));

            PovolitPrecerpaniFakt = Convert.ToBoolean(varianta.VratVlastnost("isnull(povolit_precerpani_fakt,0) as povolit_precerpani_fakt"));
            PovolitPrecerpaniProv = Convert.ToBoolean(varianta.VratVlastnost("isnull(povolit_precerpani_prov,0) as povolit_precerpani_prov"));

            vyberObjektu1._ZobrazVyberObjektu();

            vyberObjektu1.InicializujVariantu(varianta.KodVety);

            this.kod = kod;
            this.typ = typ;

            c1TextBox2.Value = 0;
            c1TBProcPrecerpFakt.Value = 10000;
            c1TBProcPrecerpProv.Value = 10000;
            NactiJesteKonfiguraci();
            // The checkbox ends up disabled; it only displays the creditable flag, which
            // cbZP_SelectedIndexChanged sets from the chosen protocol.
            chBZapocit.Enabled = true;
            chBZapocit.Visible = RozlisovatZapocitatelne;
            chBZapocit.Enabled = false;

            // Either branch leaves the checkbox, percentage box and label visible exactly when the
            // matching permission is set.
            if (!PovolitPrecerpaniFakt)
            {
                chBPrecerpFakt.Visible = PovolitPrecerpaniFakt;
                c1TBProcPrecerpFakt.Visible = PovolitPrecerpaniFakt;
                label6.Visible = PovolitPrecerpaniFakt;
            }
            else
            {
                chBPrecerpFakt.Visible = true;
                c1TBProcPrecerpFakt.Visible = true;
                label6.Visible = true;
            }

            if (!PovolitPrecerpaniProv)
            {
                chBPrecerpProv.Visible = PovolitPrecerpaniProv;
                c1TBProcPrecerpProv.Visible = PovolitPrecerpaniProv;
                label4.Visible = PovolitPrecerpaniProv;
            }
            else
            {
                chBPrecerpProv.Visible = true;
                c1TBProcPrecerpProv.Visible = true;
                label4.Visible = true;
            }

            // A DBNull cerpani_dodatku makes Convert.ToBoolean throw InvalidCastException, and the
            // catch then treats it as drawing all items.
            try
            {
                CerpatVsechny = !Convert.ToBoolean(podmInt.Tables[0].Rows[0]["cerpani_dodatku"]);
            }
            catch
            {
                CerpatVsechny = true;
            }


            if (CerpatVsechny)
            {
                lbTypCerpani.Text = modulRealizace.Controls.StringResource.GetString("strCerpVSPOl");
          
                checkBox3.Enabled = true;
            }
            else
            {
                // Only a protocol node gets its amendment looked up here; for other node types the
                // label and checkBox3 are left as they are.
                if (typ == TYP_UZLU.ZJIST_PROTOKOL)
                {
                    // Row 0 must exist, so kod must name an existing protocol; k_dodatek comes
                    // back as DBNull when there is no amendment, which the is int test below tells
                    // apart.
                    dodatek = varianta.ProvedPrikazVracejiciData("select k_dodatek from z_zjist_prot where kod=" + kod.ToString().Trim()).Tables[0].Rows[0]["k_dodatek"];
                    if ((dodatek is int))
                    {
                        //pokud je to dodatek
                        lbTypCerpani.Text = modulRealizace.Controls.StringResource.GetString("strCerpDOD");

                        typ_dodatku = Convert.ToInt32(varianta.ProvedPrikazVracejiciData("select typ_dodatku from r_dodatky where kod=" + dodatek.ToString().Trim()).Tables[0].Rows[0]["typ_dodatku"]);
                        // Amendment type 1 disables checkBox3; every other type enables it.
                        if (typ_dodatku == 1)
                        {
                            checkBox3.Enabled = false;
                        }
                        else
                        {
                            checkBox3.Enabled = true;
                        }
                        //druh dodatku

                    }
                    else
                    {
                        // pokud neni
                        lbTypCerpani.Text = modulRealizace.Controls.StringResource.GetString("strCerpPuvMN");

                        checkBox3.Enabled = true;
                    }
                
                }

            }


            // Nacitase is cleared only after every field and control has been set, just before
            // nastavFrmPodleStavuZP runs.
            Nacitase = false;
            nastavFrmPodleStavuZP();
        }
        #endregion

        #region UdalostiKomponent
        
        /// <summary>
        /// The protocol list is cleared first, so an object code of 0 or less leaves cbZP empty and
        /// also clears the loaded items.
        /// </summary>
        private void vyberObjektu1_zmenenObjekt(object sender, EventArgs e)
        {
            cbZP.Items.Clear();
            if (vyberObjektu1.KodObjektu > 0)
            {
                // Row 0 must exist, so the selected object must have a stage node in r_strom.
                int kodObjektu = (int)varianta.VratVlastnostiZTabulky("r_strom", new string[] { "kod"}, string.Format("k_vety={0} and k_typ_uzlu={1}", vyberObjektu1.KodObjektu, (int)TYP_UZLU.ETAPA)).Tables[0].Rows[0][0];


                ISecurity mss = SdileneObjekty.ModulASPESpravce as ISecurity;
                // The second argument is true only when TELDAREL is on, the manager supports ISecurity,
                // and the current user lacks the REAL_SCHVAL_ZP_edit role in the configured mode.
                dsZP = varianta.VratZPProHromCerpani(kodObjektu,
                    SdileneObjekty.ModulASPESpravce.TELDAREL && mss != null && !mss.RoleAktualnihoUzivateleObsahuje("REAL_SCHVAL_ZP_edit", ConfigurationSettings.AppSettings["rezim"]));
                // Items are added in dsZP row order, so cbZP index i matches dsZP row i, which
                // cbZP_SelectedIndexChanged and nactiPolozkyDoSeznamu rely on.
                foreach (DataRow dr in dsZP.Tables[0].Rows)
                    cbZP.Items.Add(dr["popis"]);

                if (cbZP.Items.Count > 0)
                    cbZP.SelectedIndex = 0;
                else
                    if (dsPol != null) dsPol.Tables[0].Rows.Clear();

                // The first protocol becomes kodStornoZP, which keeps it out of the storno combo
                // filled by NactiComboStornoZP.
                if (cbZP.SelectedIndex == 0)
                    kodStornoZP = (int)dsZP.Tables[0].Rows[0]["kod"];
            }
            else
            {
                if (dsPol != null) dsPol.Tables[0].Rows.Clear();
            }
            NactiComboStornoZP();
            nastavFrmPodleStavuZP();
        }
        #region ComboStornoZP
        /// <summary>
        /// Copies every dsZP protocol except kodStornoZP into both cBZPStorno and dtComboStornoZP
        /// in the same order. For example, dsZP codes 5, 7, 9 with kodStornoZP 7 give combo items
        /// and table rows for 5 and 9.
        /// </summary>
        void NactiComboStornoZP()
        {
            if (rBStornoZP.Checked && kodZP >0)
            {
             dtComboStornoZP  = new DataTable();
             bool jeZaEnbled = cBZPStorno.Enabled;
             // The combo is enabled while it is refilled, and its previous Enabled state is
             // restored afterwards.
             cBZPStorno.Enabled = true;   
             cBZPStorno.Items.Clear();
             _KodZPSt = -1;
             // Clone copies only the schema, so ImportRow can add the filtered rows with all their
             // columns.
             dtComboStornoZP = dsZP.Tables[0].Clone();

                 foreach (DataRow dr in dsZP.Tables[0].Rows)
                    {
                        if (kodStornoZP != (int)dr["kod"] )
                        {
                            cBZPStorno.Items.Add(dr["popis"]);
                            dtComboStornoZP.ImportRow(dr);

                        }
                    }
                 cBZPStorno.Enabled = jeZaEnbled;
 
            }
            else if (kodZP < 1)
            {
                dtComboStornoZP = new DataTable();
                cBZPStorno.Items.Clear();
                cBZPStorno.Text = string.Empty;
                _KodZPSt = -1;
            }
        }
        #endregion
        private void cbZP_SelectedIndexChanged(object sender, EventArgs e)
        {

            // dsPol is dereferenced without a null check, so a deselection before any items are
            // loaded throws NullReferenceException.
            if (cbZP.SelectedIndex == -1)
            {
                dsPol.Tables[0].Rows.Clear();

            }
            else
            {
                nastavPolozkyDleZP();

                //Definovat typ čerpání

                if (CerpatVsechny)
                {
                    lbTypCerpani.Text = modulRealizace.Controls.StringResource.GetString("strCerpVSPOl");
                    if (RozlisovatZapocitatelne)
                    {
                        // isnull(...,1) makes a protocol without the flag count as creditable.
                        ZapocitatelnyZP = Convert.ToBoolean(varianta.ProvedPrikazVracejiciData("select isnull(zapocitatelne,1) as zapocitatelne from z_zjist_prot where kod=" + kodZP.ToString().Trim()).Tables[0].Rows[0]["zapocitatelne"]);
                        chBZapocit.Enabled = true;
                        chBZapocit.Checked = ZapocitatelnyZP;
                        chBZapocit.Enabled = false;
                    }
                    checkBox3.Enabled = true;

                    // -1 means that no amendment type applies.
                    typ_dodatku = -1;

                }
                else
                {
                    // One query returns both the amendment link and the creditable flag for the
                    // selected protocol.
                    DataSet d = varianta.ProvedPrikazVracejiciData("select k_dodatek, isnull(zapocitatelne,1) as zapocitatelne from z_zjist_prot where kod=" + kodZP.ToString().Trim());
                    
                    dodatek = d.Tables[0].Rows[0]["k_dodatek"];

                    if (RozlisovatZapocitatelne)
                    {
                        ZapocitatelnyZP = Convert.ToBoolean(d.Tables[0].Rows[0]["zapocitatelne"]);
                        chBZapocit.Enabled = true;
                        chBZapocit.Checked = ZapocitatelnyZP;
                        chBZapocit.Enabled = false;
                    }
                    if ((dodatek is int))
                    {
                        //pokud je to dodatek
                        lbTypCerpani.Text = modulRealizace.Controls.StringResource.GetString("strCerpDOD");
                        
                        typ_dodatku = Convert.ToInt32(varianta.ProvedPrikazVracejiciData("select typ_dodatku from r_dodatky where kod=" + dodatek.ToString().Trim()).Tables[0].Rows[0]["typ_dodatku"]);
                        if (typ_dodatku == 1)
                        {
                            checkBox3.Enabled = false;
                        }
                        else
                        {
                            checkBox3.Enabled = true;
                        }
                        //druh dodatku

                    }
                    else
                    {
                        // pokud neni
                        lbTypCerpani.Text = modulRealizace.Controls.StringResource.GetString("strCerpPuvMN");

                        // A protocol without an amendment resets the amendment type to -1, just as
                        // when all items are drawn.
                        typ_dodatku = -1;

                        checkBox3.Enabled = true;
                    }
                }
                
                // The selected index is used directly as a dsZP row index, which only works
                // because cbZP was filled in dsZP row order.
                kodStornoZP = (int)dsZP.Tables[0].Rows[cbZP.SelectedIndex]["kod"];
                NactiComboStornoZP();
                nastavFrmPodleStavuZP();
                prebarviRadkyPodleTypu();

            }
        }

        /// <summary>
        /// Loads dsPol with the items of the selected protocol's stage, and clears it when no
        /// object or protocol is selected.
        /// </summary>
        private void nactiPolozkyDoSeznamu()
        {
            // Only negative codes return early here, unlike the object handler, which requires a
            // code greater than 0.
            if (vyberObjektu1.KodObjektu < 0)
            {
                dsPol.Tables[0].Rows.Clear();
                return;
            }
            if (cbZP.SelectedIndex < 0)
            {
                dsPol.Tables[0].Rows.Clear();
                return;
            }

            // The stage comes from the selected protocol's own k_etapa, not from the object picked
            // in vyberObjektu1.
            int kodObjektu = (int)dsZP.Tables[0].Rows[cbZP.SelectedIndex]["k_etapa"];

            int k_vety = (int)varianta.VratVlastnostiZTabulky("r_strom", new string[] { "kod" }, string.Format("k_vety={0} and k_typ_uzlu={1}", kodObjektu, (int)TYP_UZLU.ETAPA)).Tables[0].Rows[0][0];

            string prikaz = "";
            // The Harmonogram flag set through the five-argument Init decides which stored
            // procedure lists the items.
            if (Harmonogram)
            {
                prikaz = string.Format("exec dbo.usp_SeznamPolozekProHromadneCerpaniHGM2 {0}", k_vety);
            }
            else 
            {
                prikaz = string.Format("exec dbo.SeznamPolozekProHromadneCerpani3 {0}", k_vety);
            }

            // dsPol is replaced by a new DataSet rather than refilled in place.
            dsPol = varianta.ProvedPrikazVracejiciData(prikaz);
        }
        #endregion
    }
}
