/*
 * Loads the occurrence history of a budget item for the variants picked in the filter settings and
 * copies the item's data into the rows the user ticks. NactiData stores the item and query
 * arguments, calls the server once per variant and merges the unpacked results; RefreshDataFlex1
 * repeats that call with the stored arguments. OnOk reads the ticked rows of the control's grid1
 * and checks every one of them first: variant found, write access, locked state and duplicates, or
 * a unit mismatch. Only then does it run the copy, offer the repair dialog for each filtered
 * variant and close the hosting form. NactiData must run before OnOk, because OnOk uses the item
 * it stores.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using AspeServer.Interface;
using AspeSdilene.Enums;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.Tools;
using System.Windows.Forms;
using AspeClient.modulAspe;
using AspeSdilene.Struct;

namespace AspeClient.Rozpocet.ucUdaje.PR.Akce.HistorieVyskytu.UserControl
{
    /// <summary>
    /// Třída, mající vlastnosti dat pro User Control IdataProSkeletHistorieVyskytu.
    /// </summary>
    public class dataOpacnaHistorieVyskytu : IdataProSkeletHistorieVyskytu
    {
        /// <summary>
        /// Instance uživatelského ovládacího prvku, ke kterému se data vztahují.
        /// </summary>
        public ucOpacnaHistorieVyskytu _hlavni;

        /// <summary>
        /// Datová sada, do které budou ukládána načtená data historie výskytu.
        /// </summary>
        public DataSet _dsData1;
        /// <summary>
        /// Unpacked server result of the last variant processed in NactiData; each loop pass
        /// replaces it.
        /// </summary>
        public DataSet _dsData2;
        /// <summary>
        /// Source budget item stored by NactiData; OnOk casts it to IPolozkaRozpoctu, so a null
        /// here fails there.
        /// </summary>
        private IPrvek _prvekPR = null;
        private object _k_pkv = null;  //načítání primárně z hlavních kalk. podle toho. jestli zadáno PKV
        private enumRezimFormuHistorieVyskytu rezim;
        /// <summary>
        /// Value reported by boolPolozkaZmenena; it starts false.
        /// </summary>
        public bool _boolPolozkaZmenena = false;
        /// <summary>
        /// Unit of the source item, taken from the grid1 row whose kod equals the item's KodVety.
        /// If no such row exists, it keeps its previous value, which is null on first use.
        /// </summary>
        private string znackaMJ;

        /// <summary>
        /// Konstruktor tridy.
        /// </summary>
        public dataOpacnaHistorieVyskytu(enumRezimFormuHistorieVyskytu rezim)
        {
            this.rezim = rezim;
        }

        /// <summary>
        /// Telo metody vrati nastaveni
        /// </summary>
        /// <returns></returns>
        public enumRezimFormuHistorieVyskytu vratRezim()
        {
            return rezim;
        }

        /// <summary>
        /// Reports the flag held in _boolPolozkaZmenena.
        /// </summary>
        public bool boolPolozkaZmenena()
        {
            return _boolPolozkaZmenena;
        }

        /// <summary>
        /// Arguments of the last NactiData call, kept so RefreshDataFlex1 can repeat it; the server
        /// loop itself uses the variant list from the filter, not _iKodVarianty.
        /// </summary>
        int _iKodVarianty = -1;
        string _znackaPolozky = "";

        /// <summary>
        /// Nacte historii vyskytu cerpani
        /// </summary>
        /// <param name="znackaPolozky"></param>
        /// <returns></returns>
        public DataSet NactiData(int iKodVarianty, IPrvek prvekPR, string znackaPolozky, object k_pkv)
        {
            // Stores the arguments before any other step, so RefreshDataFlex1 and OnOk see the
            // same item even if the loading below throws.
            this._iKodVarianty = iKodVarianty;
            this._prvekPR = prvekPR;
            this._znackaPolozky = znackaPolozky;
            this._k_pkv = k_pkv;

            // _hlavni must be assigned before this call, because grid1 is read through it.
            if (_hlavni.ds_grid1.Tables[0].Select("kod = " + ((IPolozkaRozpoctu)_prvekPR).KodVety).Length != 0)
            {
                znackaMJ = _hlavni.ds_grid1.Tables[0].Select("kod = " + ((IPolozkaRozpoctu)_prvekPR).KodVety)[0]["MJ"].ToString().Trim();
            }

            // One server query runs per variant in this list; an empty list returns an empty
            // DataSet.
            ArrayList seznamVariant = _hlavni.ucFiltrSettings1.vratSeznamVariant();
            // Clears the previous result before the loop reassigns the field.
            if (_dsData1 != null) _dsData1.Clear();
            DataSet dsTotalGrid1 = new DataSet();

            foreach (int var in seznamVariant)
            {
                // Each call returns the history as a packed byte array, filtered by the current
                // filter flags: only the current construction, by PKV, by item, and exact item
                // match.
                byte[] dsDataBIN = GlobalObj.modulAspeI.HistorieVyskytu(var, prvekPR, znackaPolozky, k_pkv,
                _hlavni.ucFiltrSettings1._boolFiltrOnlyAktStavba,
                _hlavni.ucFiltrSettings1._boolFiltrPodlePKV,
                _hlavni.ucFiltrSettings1._boolFiltrPodlePolozky,
                _hlavni.ucFiltrSettings1._boolFiltrPresne_ProPodlePolozky, 1, false);
                // Unpacks the bytes into a DataSet, and Merge then adds its tables and rows to the
                // total. For example, a list of variants 3 and 7 gives two calls whose rows end up
                // in one result.
                AspeSdilene.Struct.ExtraVelkyDataSet vds = new AspeSdilene.Struct.ExtraVelkyDataSet();
                _dsData1 = vds.VratRozbalenyDataset(dsDataBIN);
                dsTotalGrid1.Merge(_dsData1);
            }

            return dsTotalGrid1;
        }

        /// <summary>
        /// Nacte znovu DS pro flex 1 podle aktualnich hodnot.
        /// </summary>
        /// <returns></returns>
        public DataSet RefreshDataFlex1()
        {
            // Repeats the last load with the stored arguments, so the filter flags and variant
            // list are read again at their current values.
            return this.NactiData(_iKodVarianty, _prvekPR, _znackaPolozky, _k_pkv);
        }

        /// <summary>
        /// provede kopirovani radku
        /// </summary>
        public void OnOk()
        {
            // Commits pending grid1 edits before the ticked rows are selected.
            this._hlavni.ds_grid1.AcceptChanges();
            DataRow[] _selectedGrid1 = this._hlavni.ds_grid1.Tables[0].Select("vybrano=true");

            // With no ticked row, an error is shown and nothing is copied.
            if (_selectedGrid1.Length == 0)
            {
                MessageBox.Show(StringResource.GetString("strAkceOpacneHistVyskytu"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Codes of the target rows passed to the copy call, in the order of the selection.
            int[] kodyRadku = new int[_selectedGrid1.Length];
            int indexPozice = 0;

            for (int iTab1 = 0; iTab1 < _selectedGrid1.Length; iTab1++)
            {
                // Requires the kod column to hold int values, or the cast throws.
                kodyRadku[iTab1] = (int)_selectedGrid1[iTab1]["kod"];

                //właściwości polozky rozpoctu, ze ktere se kopiruje (do ktere se cerpa) - identifikace
                DataSet dsProperties = ((IPolozkaRozpoctu)_prvekPR).VratVlastnosti(new string[] { "znacka", "varianta" });
                var reference = ((IPolozkaRozpoctu)_prvekPR).KodVety;
                IVarianta ivarianta = AktualniV.Varianta.IVar;
                // Finds the target item in the current variant by the row's k_strom and k_predch
                // codes.
                IPolozkaRozpoctu polozkaPrepisovana = ivarianta.VratPolozkuRozpoctu((int)_selectedGrid1[iTab1]["k_strom"], (int)_selectedGrid1[iTab1]["k_predch"]);

                //pokud potrebuji rusit duplicity, musim zanorit az na variantu a v ni na ni na strom. dil a na etapu
                int kstavDil = -1;
                int ketapa = -1;
                int indexEtapa = -1;
                // Walks up from the target toward its variant. kstavDil is overwritten on each
                // construction part, so it ends as the one nearest the variant, while ketapa keeps
                // the first stage met. For example, with item → part 12 → part 5 → stage 9 → stage
                // 4 → variant, kstavDil is 5 and ketapa is 9.
                IPrvek prvek = ((IPrvek)polozkaPrepisovana).Parent;
                while (prvek != null && prvek.TypPrvku != TYP_UZLU.Varianta)
                {
                    if (prvek.TypPrvku == TYP_UZLU.StavebniDil)
                    {
                        kstavDil = ((IStavebniDil)prvek).KodRStrom;
                    }
                    if (prvek.TypPrvku == TYP_UZLU.Etapa && ketapa == -1)
                    {
                        ketapa = ((IEtapa)prvek).KodRStrom;
                    }
                    prvek = prvek.Parent;
                }
                // The loop stops either at a variant node or at null; in the null case the cast
                // gives null and the else branch reports an error.
                ivarianta = prvek as IVarianta;

                if (ivarianta != null)
                {
                    DataSet ds_var = ((IPrvek)ivarianta).VratVlastnosti(new string[] { "*" });
                    // The message names the row's item and its location path, leaving out object
                    // levels whose value is "-". Returning here means no row is copied, because
                    // copying happens only after every row passes.
                    if (!ivarianta.PravoAktualnihoUzivaka_Zapis)
                    {
                        string kopie = StringResource.GetString("strNeprovedeno");
                        kopie += StringResource.GetString("strPolozky1") + " " + _selectedGrid1[iTab1]["znacka"].ToString().Trim() + " - " + _selectedGrid1[iTab1]["nazev"].ToString().Trim() + "\n";
                        kopie += StringResource.GetString("strUmisteni1") + " " + _selectedGrid1[iTab1]["stavba"].ToString().Trim() + " / " + _selectedGrid1[iTab1]["varianta_stavby"].ToString().Trim();
                        if (_selectedGrid1[iTab1]["objekt1"].ToString().Trim() != "-") kopie += " / " + _selectedGrid1[iTab1]["objekt1"].ToString().Trim();
                        if (_selectedGrid1[iTab1]["objekt2"].ToString().Trim() != "-") kopie += " / " + _selectedGrid1[iTab1]["objekt2"].ToString().Trim();
                        if (_selectedGrid1[iTab1]["objekt3"].ToString().Trim() != "-") kopie += " / " + _selectedGrid1[iTab1]["objekt3"].ToString().Trim();
                        if (_selectedGrid1[iTab1]["objekt4"].ToString().Trim() != "-") kopie += " / " + _selectedGrid1[iTab1]["objekt4"].ToString().Trim();
                        if (_selectedGrid1[iTab1]["objekt5"].ToString().Trim() != "-") kopie += " / " + _selectedGrid1[iTab1]["objekt5"].ToString().Trim();
                        kopie += " / " + _selectedGrid1[iTab1]["sd"].ToString().Trim();
                        kopie += "\n\n";
                        kopie += StringResource.VratString("strYouHaventWriteAccess");

                        MessageBox.Show(kopie, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    //pokud se kopiruje do zamcene se ven nepustim:  nad provadenim akce nemam kontorlu dokud se nepotvrdi, proto jsem jista -- protoze nekontroluju cele,ale proved akci
                    if (_hlavni.ucFiltrSettings1._boolPrevzitVsechnyUdaje)
                    {
                        // Looks up the row's code in dsNacteno with varianta_typ_stav 1 or 2; a
                        // match stops the whole action.
                        if (_hlavni.dsNacteno.Tables[0].Select("kod = " + kodyRadku[iTab1] + " and (varianta_typ_stav = 1 or varianta_typ_stav = 2)").Length != 0)
                        {
                            string kopie = StringResource.GetString("strNeprovedeno");
                            kopie += StringResource.GetString("strPolozky1") + " " + _selectedGrid1[iTab1]["znacka"].ToString().Trim() + " - " + _selectedGrid1[iTab1]["nazev"].ToString().Trim() + "\n";
                            kopie += StringResource.GetString("strUmisteni1") + " " + _selectedGrid1[iTab1]["stavba"].ToString().Trim() + " / " + _selectedGrid1[iTab1]["varianta_stavby"].ToString().Trim();
                            if (_selectedGrid1[iTab1]["objekt1"].ToString().Trim() != "-") kopie += " / " + _selectedGrid1[iTab1]["objekt1"].ToString().Trim();
                            if (_selectedGrid1[iTab1]["objekt2"].ToString().Trim() != "-") kopie += " / " + _selectedGrid1[iTab1]["objekt2"].ToString().Trim();
                            if (_selectedGrid1[iTab1]["objekt3"].ToString().Trim() != "-") kopie += " / " + _selectedGrid1[iTab1]["objekt3"].ToString().Trim();
                            if (_selectedGrid1[iTab1]["objekt4"].ToString().Trim() != "-") kopie += " / " + _selectedGrid1[iTab1]["objekt4"].ToString().Trim();
                            if (_selectedGrid1[iTab1]["objekt5"].ToString().Trim() != "-") kopie += " / " + _selectedGrid1[iTab1]["objekt5"].ToString().Trim();
                            kopie += " / " + _selectedGrid1[iTab1]["sd"].ToString().Trim();
                            kopie += "\n\n";
                            kopie += StringResource.GetString("strNelzeZkop");

                            MessageBox.Show(kopie, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        // A DBNull duplicate-check setting counts as switched off.
                        DataRow r = ((IPrvek)ivarianta).VratVlastnosti(new string[] { "*" }).Tables[0].Rows[0];
                        if (r["kontrola_duplicit_PR_vSD"] != DBNull.Value && (bool)r["kontrola_duplicit_PR_vSD"] == true)
                        {
                            // For typ_varianty 1 the check is scoped to the stage found above;
                            // otherwise it uses the construction part. For example, typ 1 with the
                            // walk above gives 9, any other type gives 5.
                            if (Convert.ToByte(r["typ_varianty"]) == 1)
                            {
                                indexEtapa = ketapa;
                            }
                            else
                            {
                                indexEtapa = kstavDil;
                            }

                            // With -1, no stage or part of the needed kind was found on the path,
                            // so the check is skipped.
                            if (indexEtapa != -1)
                            {
                                // The check runs only when the target's mark or variant differs
                                // from the source's; a target that already equals the source needs
                                // no check.
                                if (ds_var != null && ds_var.Tables.Count > 0 && ds_var.Tables[0].Rows.Count > 0 && (_selectedGrid1[iTab1]["znacka"].ToString().Trim() != dsProperties.Tables[0].Rows[0]["znacka"].ToString().Trim() || _selectedGrid1[iTab1]["variantax"].ToString().Trim() != dsProperties.Tables[0].Rows[0]["varianta"].ToString().Trim()))
                                {
                                    // Null mark or variant values are sent as empty strings, and a
                                    // non-null result must be an int. Any nonzero result aborts
                                    // the action with the duality message.
                                    object Obj = ivarianta.ProvedObecnouPredKontroluDuplicitNaPolozkachStavby((dsProperties.Tables[0].Rows[0]["znacka"] == DBNull.Value ? "" : dsProperties.Tables[0].Rows[0]["znacka"].ToString().Trim()), (dsProperties.Tables[0].Rows[0]["varianta"] == DBNull.Value ? "" : (string)(dsProperties.Tables[0].Rows[0]["varianta"].ToString().Trim())), indexEtapa);
                                    if (Obj != null)
                                    {
                                        int resPKontrola = (int)Obj;
                                        if (resPKontrola != 0)
                                        {
                                            string kopie = StringResource.GetString("strNeprovedeno");
                                            kopie += StringResource.GetString("strPolozky1") + " " + _selectedGrid1[iTab1]["znacka"].ToString().Trim() + " - " + _selectedGrid1[iTab1]["nazev"].ToString().Trim() + "\n";
                                            kopie += StringResource.GetString("strUmisteni1") + " " + _selectedGrid1[iTab1]["stavba"].ToString().Trim() + " / " + _selectedGrid1[iTab1]["varianta_stavby"].ToString().Trim();
                                            if (_selectedGrid1[iTab1]["objekt1"].ToString().Trim() != "-") kopie += " / " + _selectedGrid1[iTab1]["objekt1"].ToString().Trim();
                                            if (_selectedGrid1[iTab1]["objekt2"].ToString().Trim() != "-") kopie += " / " + _selectedGrid1[iTab1]["objekt2"].ToString().Trim();
                                            if (_selectedGrid1[iTab1]["objekt3"].ToString().Trim() != "-") kopie += " / " + _selectedGrid1[iTab1]["objekt3"].ToString().Trim();
                                            if (_selectedGrid1[iTab1]["objekt4"].ToString().Trim() != "-") kopie += " / " + _selectedGrid1[iTab1]["objekt4"].ToString().Trim();
                                            if (_selectedGrid1[iTab1]["objekt5"].ToString().Trim() != "-") kopie += " / " + _selectedGrid1[iTab1]["objekt5"].ToString().Trim();
                                            kopie += " / " + _selectedGrid1[iTab1]["sd"].ToString().Trim();
                                            kopie += "\n\n";
                                            kopie += StringResource.GetString("strDualita");

                                            MessageBox.Show(kopie, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (_hlavni.ds_grid1.Tables[0].Select("vybrano=true").Length != 0)
                    {
                        // Re-reads the source item's unit, since the grid content may differ from
                        // the time NactiData ran.
                        if (_hlavni.ds_grid1.Tables[0].Select("kod = " + ((IPolozkaRozpoctu)_prvekPR).KodVety).Length != 0)
                        {
                            znackaMJ = _hlavni.ds_grid1.Tables[0].Select("kod = " + ((IPolozkaRozpoctu)_prvekPR).KodVety)[0]["MJ"].ToString().Trim();
                        }
                        // Warns when some ticked rows use a different unit than the source item.
                        // For example, 3 ticked rows with 2 in the same unit gives 2 < 3, so the
                        // user is asked, and Cancel stops the action. The check sits inside the
                        // row loop.
                        if (_hlavni.ds_grid1.Tables[0].Select("vybrano=true and MJ='" + znackaMJ + "'").Length < _selectedGrid1.Length)
                        {
                            if (MessageBox.Show(StringResource.GetString("strHistorieCerpani"),
                                            StringResource.GetString("strCaution"),
                                            MessageBoxButtons.OKCancel) != DialogResult.OK) return;
                        }
                    }
                }
                else
                {
                    // No variant above the target item: the error is shown and the form is closed.
                    MessageBox.Show(StringResource.GetString("strChybaKopirovaniaPolRop"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // OnCancel closes the form, and the action stops without copying anything.
                    this.OnCancel();
                    return;
                }
            }

            // Collects codes of grid2 rows not marked as used, passed to the copy as the items to
            // leave out. The array is sized from the same filter used to fill it.
            int[] kodyRadkuNepouzito = new int[this._hlavni.ds_grid2.Tables[0].Select("pouzit = " + false.ToString()).Length];
            indexPozice = 0;
            foreach (DataRow row in this._hlavni.ds_grid2.Tables[0].Select("pouzit = " + false.ToString()))
            {
                kodyRadkuNepouzito[indexPozice] = (int)row["kod"];
                indexPozice++;
            }
            // The finally block runs even when the copy throws, so the repair dialogs are offered
            // and the form closes either way, while the exception still propagates.
            try
            {
                //provedení akce
                ((IPolozkaRozpoctu)this._prvekPR).KopirujPR_DoJinychPolozekR(kodyRadku,
                                                                            _hlavni.ucFiltrSettings1._boolPrevzitVsechnyUdaje,
                                                                            _hlavni.ucFiltrSettings1._boolPrevzitRozpady,
                                                                            _hlavni.ucFiltrSettings1._boolPrevzitTypCeny,
                                                                            _hlavni.ucFiltrSettings1._boolPrevzitSubdodRezim,
                                                                            _hlavni.ucFiltrSettings1._boolSloucitKalkRozpad,
                                                                            kodyRadkuNepouzito);
            }
            finally
            {
                // Reads the variant list again from the filter, so it reflects its state at this
                // moment.
                ArrayList seznamVariant = _hlavni.ucFiltrSettings1.vratSeznamVariant();
                IVarianta iVarianta = null;
                foreach (int var in seznamVariant)
                {
                    iVarianta = ModulASPESpravce.VratVariantu(var);
                    using (modulAspe.UzitecneTridy.frmNahrazeniVadnychPKVaPSR frm = new modulAspe.UzitecneTridy.frmNahrazeniVadnychPKVaPSR(iVarianta))
                    {
                        // For each variant, the dialog is opened with the variant's k_kv and k_sr
                        // values, which must be int or the casts throw.
                        frm.KontrolaPredZavrenim = true;
                        int k_kv = -1;
                        int k_sr = -1;

                        k_kv = (int)((IRstrom)iVarianta).VratVlastnost("k_kv");
                        k_sr = (int)((IRstrom)iVarianta).VratVlastnost("k_sr");

                        if (frm.ShowDialog3(k_kv,
                                           k_sr) == DialogResult.Yes)
                        {
                            // Recalculates and saves only when the dialog returns Yes.
                            GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem((IPrvek)iVarianta);
                        }
                    }
                }
                ((Form)(this._hlavni.Parent)).Close();
            }
        }

        /// <summary>
        /// provede prerusi akce
        /// </summary>
        public void OnCancel()
        {
            ((Form)(this._hlavni.Parent)).Close();
        }

        /// <summary>
        /// Returns the item's property data for the second grid; prvekPR must be an
        /// IPolozkaRozpoctu, or the cast throws.
        /// </summary>
        public DataSet NactiDataFlex2(IPrvek prvekPR)
        {
            return ((IPolozkaRozpoctu)prvekPR).VratVlastnostiProUdaje();
        }
    }
}
