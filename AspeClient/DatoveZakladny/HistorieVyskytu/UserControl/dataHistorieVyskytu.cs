/*
 * Supplies the data side of an occurrence-history window, working through the owning control in
 * _hlavni (its modulDZ, grid, filter settings and parent form). NactiData stores the item code,
 * mark, DZ key and PKV key and fetches the occurrence rows, and RefreshDataFlex1 repeats that with
 * the stored values. OnOk takes the item selected in the grid and reads its price type. For types
 * 0 and 1 it deletes the loaded item's calculation and value rows and copies the selected item
 * over it; type 1 may also open a pairing dialog. For type 2 it first checks that the PKV types of
 * the calculation formulas exist in the target before copying. After a copy it sets the changed
 * flag and closes the hosting form, so NactiData must have run before OnOk.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Windows.Forms;

using AspeServer;
using AspeServer.Interface;
using AspeClient.Tools;

namespace AspeClient.DatoveZakladny.HistorieVyskytu.UserControl
{
    /// <summary>
    /// The public fields are the state shared between loading, refreshing and confirming.
    /// </summary>
    public class dataHistorieVyskytu :
        IdataProSkeletHistorieVyskytu        
    {
        /// <summary>
        /// Owning control, which must be set before any method here runs, because every method uses
        /// it.
        /// </summary>
        public ucHistorieVyskytu _hlavni = null;
        public DataSet _dsData1 = null;
        public DataSet _dsData2 = null;

        /// <summary>
        /// Keys of the loaded item, set by NactiData. They stay at -1 or empty until the first
        /// load.
        /// </summary>
        public int _iKod = -1;
        public string _iZnacka = "";
        public int _iDz = -1;
        public int _ik_pkv = -1;

        /// <summary>
        /// Set to true only after OnOk has copied an item; the caller reads it through
        /// boolPolozkaZmenena.
        /// </summary>
        public bool _boolPolozkaZmenena = false;

        public dataHistorieVyskytu()
        {
        }

        public bool boolPolozkaZmenena()
        {
            return _boolPolozkaZmenena;
        }

        public int iKod()
        {
            return _iKod;
        }
        #region IdataProSkeletHistorieVyskytu Members

        public int iGetDZ()
        {
            return _iDz;
        }

        /// <summary>
        /// Always reports 1.
        /// </summary>
        public int iSetDZ(int hodnota)
        {
            _iDz = hodnota;
            return 1;
        }

        /// <summary>
        /// Funkce pro nacteni dat z databaze do datasetu. 
        /// </summary>
        /// <param name="iKod">Klic polozky, pro kterou jsou vyskyty vyhledavany</param>
        /// <param name="iZnacka">Znacka polozky, pro kterou jsou vyskyty vyhledavany</param>
        /// <param name="iDz">Klic DZ, v ktere je polozka k nalezeni</param>
        /// <param name="ik_pkv">Klic PKV v rade DZ, ve kterem je polozka k nalezeni</param>
        public DataSet NactiData(int iKod, string iZnacka, int iDz, int ik_pkv)
        {
            // Stored so that RefreshDataFlex1 and OnOk can reuse the same keys later.
            _iKod = iKod;
            _iZnacka = iZnacka;
            _iDz = iDz;
            _ik_pkv = ik_pkv;

            // The three filter switches are read on every call, so a refresh picks up switches the
            // user has changed since the first load.
            return _hlavni.modulDZ.HistorieVyskytu(iKod, iZnacka, iDz, ik_pkv, _hlavni.ucFiltrSettings1._boolFiltrPodlePKV, _hlavni.ucFiltrSettings1._boolFiltrPodlePolozky, _hlavni.ucFiltrSettings1._boolFiltrPresne_ProPodlePolozky);            
        }

        public DataSet RefreshDataFlex1()
        {
            return NactiData(_iKod, _iZnacka, _iDz, _ik_pkv);
        }

        public void OnOk ()
        {
            DataSet dsKalkTypPkv = null;

            // A negative row means nothing is selected, which is handled like a cancel.
            int currRow = _hlavni.c1TrueDBGrid1.Row;
            if (currRow < 0)
            {
                OnCancel();
                return;
            }

            // An empty code cell returns without closing the form.
            if (_hlavni.c1TrueDBGrid1[currRow, "kod"].ToString() == "")
                return;
            
            int iKodPolPritomne = -1;
            if (currRow >= 0)
            {
                iKodPolPritomne = (int)_hlavni.c1TrueDBGrid1[currRow, "kod"];
            }

            // Choosing the same item that was loaded does nothing and leaves the form open.
            if (iKodPolPritomne != -1 && _iKod != iKodPolPritomne)
            {
                //tady je testovani typu ceny
                byte typCeny = 0;


                // If no d_agregace row is found, typCeny stays 0 and the plain copy branch runs.
                DataSet dsVlastnos = _hlavni.modulDZ.VratVlastnostiZTabulky("d_agregace", new string[] { "typ_ceny", "k_typ_pkv" }, string.Format("kod = {0}", iKodPolPritomne));
                if (dsVlastnos != null && dsVlastnos.Tables.Count > 0 && dsVlastnos.Tables[0].Rows.Count > 0)
                {
                    typCeny = (byte)dsVlastnos.Tables[0].Rows[0]["typ_ceny"];

                    int ipkv = -1;


                    // k_typ_pkv may be DBNull, so it is cast only when it holds an Int32.
                    if( dsVlastnos.Tables[0].Rows[0]["k_typ_pkv"] is Int32 )
                       ipkv = (int)dsVlastnos.Tables[0].Rows[0]["k_typ_pkv"];
                }


                // Stays true unless a mismatch is found; only price type 2 reads it.
                bool bKalkTypyPkvOK = true;
                //pokud je prebirana polozka kalkulovana, je potreba zjistit, jetsli jsou v PKV pouzite kal. vzorce se stejnym typem PKV
                if (typCeny == 2)
                {
                    ArrayList kody = new ArrayList();
                    kody.Add(iKodPolPritomne);
                    // Uses the DZ of the selected item, or -1 if the lookup finds no row.
                    dsKalkTypPkv = _hlavni.modulDZ.VratKalkAgregaceProTisk(kody, GetDzFromKod(iKodPolPritomne), null);

                    //je potreba jeste zjistit, jestli se vytahl nejaky typ pro kalkulovanou sadu (pokud ne ...  nesmi se prevadet a uzivatel o tom bude informovan)
                    string cmd = string.Format("select distinct k_typ_pkv from c_kv_pkv where k_kv in (select k_kv from d_str_dz where kod in (select k_dz from d_agregace where kod = {0}))", _iKod );
                    // Gets the distinct PKV types of the KV that the loaded item's DZ belongs to.
                    DataSet dsTypPKV = _hlavni.modulDZ.SpustPrikaz(cmd);
                    // If either result is missing or empty, the check is skipped and the flag
                    // stays true, so the copy is allowed.
                    if (dsKalkTypPkv != null && dsKalkTypPkv.Tables.Contains("d_agregace_kalk") && dsTypPKV != null && dsTypPKV.Tables.Count > 0 && dsTypPKV.Tables[0].Rows.Count > 0 )
                    {

                        foreach (DataRow row in dsKalkTypPkv.Tables["d_agregace_kalk"].Rows)
                        {
                            // Null types are ignored. Example: formulas use types 3 and 5 but the
                            // target has only 3, so the row with type 5 finds no match, the flag
                            // becomes false and the loop stops.
                            if (row["k_typ_pkv"] != null && row["k_typ_pkv"] != DBNull.Value && dsTypPKV.Tables[0].Select(string.Format("k_typ_pkv = {0}", row["k_typ_pkv"])).Length == 0)
                            {
                                bKalkTypyPkvOK = false;
                                break;
                            }
                        }
                    }
                }


                // Price types other than 0, 1 and 2 do nothing and leave the form open.
                switch (typCeny)
                {
                    case 0:
                        // The old calculation and value rows of _iKod are deleted before the copy
                        // so they do not remain next to the copied data.
                        SmazMrtvePolozky(_iKod);
                        _hlavni.modulDZ.KopirujP_DoJinych(iKodPolPritomne, _iKod, _hlavni.ucFiltrSettings1._boolPrevzitVsechnyUdaje, _hlavni.ucFiltrSettings1._boolPrevzitRozpady);
                        _boolPolozkaZmenena = true;                     
                        ((_hlavni.Parent as Form)).Close();
                        break;
                    case 1:
                        SmazMrtvePolozky(_iKod);
                        _hlavni.modulDZ.KopirujP_DoJinych(iKodPolPritomne, _iKod, _hlavni.ucFiltrSettings1._boolPrevzitVsechnyUdaje, _hlavni.ucFiltrSettings1._boolPrevzitRozpady);
                      
                        ////je potreba zjistit, jestli existuje neparova polozka ... test je usporny (zvolen aby se spoustel pouze kdyz je to nezbytne)         
                        DataSet dsPolozky = VratNeparovePolozky(_iDz, GetDzFromKod(_iKod));
                        // The pairing dialog is shown modally, and only when unpaired items were
                        // found between the old DZ and the loaded item's DZ.
                        if (dsPolozky != null && dsPolozky.Tables[0].Rows.Count > 0)
                        {
                            frmParovaniPKV_HV fPP = new frmParovaniPKV_HV();
                            // Passes the KV key of the loaded item's DZ, which is -1 when the
                            // lookup finds nothing.
                            fPP.Init(_hlavni.modulDZ, dsPolozky, GetKodPKV(_iKod), _iKod, _iDz, iKodPolPritomne);
                            fPP.ShowDialog(_hlavni);
                        }
                        _boolPolozkaZmenena = true;
                        ((_hlavni.Parent as Form)).Close();
                        break;
                    case 2:
                        //tady je testovani zda je povoleno pouzit zvoleny ukazatel v DZ kde pouzivam agregacni vzorce
                        //nejprve poustim historii vyskytu pro kalkulacni vzorce ... vracime sadu kalkul. vzorcu 
                        //pomoci kterych je pocitana zvolena polozka + sada polozek

                        if (bKalkTypyPkvOK)
                        {
                            //tady je nutne smazat po p nezadouci data v d_kv_hodnoty
                            SmazMrtvePolozky(_iKod);
                            ////je potreba smazat a zmenit vsechny navazne kalkulacni vzorce
                            _hlavni.modulDZ.KopirujP_DoJinych(iKodPolPritomne, _iKod, _hlavni.ucFiltrSettings1._boolPrevzitVsechnyUdaje, _hlavni.ucFiltrSettings1._boolPrevzitRozpady);
                            ////vysledkem bude kopie sady vzorcu v dane DZ s pouze takovymi polozkami, ktere je mozne prirozenym zpusobem priradit
                            _hlavni.modulDZ.KopieRozpadu(iKodPolPritomne, _iKod);
                            // Unlike types 0 and 1, type 2 also copies the breakdown with
                            // KopieRozpadu after the copy.
                            _boolPolozkaZmenena = true;                         
                            ((_hlavni.Parent as Form)).Close();
                        }
                        else
                        {
                            // On a PKV type mismatch only a message is shown and the form stays
                            // open, so another item can be chosen.
                            System.Windows.Forms.MessageBox.Show(StringResource.GetString("strAkciNelzeProvestRuzKalkVzorce"), StringResource.GetString("strAspeHistorVyskyt"), System.Windows.Forms.MessageBoxButtons.OK);
                        }
                        break;


                    default:
                        break;

                }
            }
            
        }

        private void SmazMrtvePolozky(int kod)
        {
            // Two delete statements are sent as one command, both keyed by the same item code.
            string cmd = string.Format(@"delete from d_agregace_kalk where k_agregace = {0} delete from d_kv_hodnoty where k_agregace = {0}",kod);
            _hlavni.modulDZ.SpustPrikaz(cmd);
        }

        private DataSet VratNeparovePolozky(int OldDz, int NewDz)
        {
            // Reset before starting the thread so the progress loop does not end at once when this
            // method is called again.
            threadEnd = false;
            DataSet res = null;
            System.Threading.Thread th = new System.Threading.Thread(new System.Threading.ThreadStart(ThProc));
            th.Start();
            try
            {
                // The server call runs on the calling thread while the progress window runs on its
                // own thread.
                res = _hlavni.modulDZ.PKVVratNeparovePolozky_HV(OldDz, NewDz);
            }
            finally
            { 
                // The finally block sets the flag and joins the thread even when the call throws,
                // so the progress window is always disposed before returning.
                threadEnd = true;
                th.Join();
            }
            return res;
        }

        /// <summary>
        /// Written by the calling thread and polled by ThProc.
        /// </summary>
        private bool threadEnd = false;
        private void ThProc()
        {
            AspeClient.SdileneCtrls.Progress.ProgressWindow progress = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
            try
            {                
                progress.InfiniteMode = true;
                progress.TopMost = true;
                progress.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

                progress.Show();
                progress.SetText(StringResource.GetString("strSearchingNonPairItems"));
                // Pumps messages for the window every 50 ms until VratNeparovePolozky sets
                // threadEnd.
                while (!threadEnd)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                } 
            }
            finally
            {
                if (progress != null)
                {
                    progress.DialogResult = System.Windows.Forms.DialogResult.OK;
                    progress.Dispose();
                    progress = null;
                }
            }
        }

        /// <summary>
        /// Returns k_dz of the d_agregace row with this code, or -1 when there is no row.
        /// </summary>
        private int GetDzFromKod(int kod)
        {
            DataSet ds =_hlavni.modulDZ.VratVlastnostiZTabulky("d_agregace", new string[] { "k_dz" }, string.Format("kod = {0}", kod));
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return (int)(ds.Tables[0].Rows[0][0]);
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Finds k_kv through d_str_dz for the item's DZ, or returns -1 when there is no row.
        /// </summary>
        private int GetKodPKV(int kod)
        {
            DataSet ds = _hlavni.modulDZ.SpustPrikaz(string.Format("select k_kv from d_str_dz where kod in (select k_dz from d_agregace where kod = {0})", kod));
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return (int)(ds.Tables[0].Rows[0][0]);
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Closes the hosting form without setting the changed flag.
        /// </summary>
        public void OnCancel()
        {
            (_hlavni.Parent as Form).Close();
        }
        #endregion

        #region IdataProSkeletHistorieVyskytu Members

        public DataSet NactiDataFlex2(IPrvek prvekPR)
        {
            // The element is cast with as to IPolozkaRozpoctu, and its own properties fill the
            // second grid.
            return (prvekPR as IPolozkaRozpoctu).VratVlastnostiProUdaje();
        }

        #endregion


        
    }
}
