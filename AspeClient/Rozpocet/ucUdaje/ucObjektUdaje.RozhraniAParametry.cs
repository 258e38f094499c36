/*
 * Supplies the object-level data accessors, save helpers and parameter-tab wiring of
 * ucObjektUdaje, which the subdelivery and coefficient components reach through the IUdajeHlavni
 * interface. Many getters read the first row of VetaDT or the current tree element
 * Aktualni_IPrvek, and fall back to uzelPredchVybrane while isNew() reports an element that is
 * still being created. Coefficient saving compares _dsAllKoef_Puvodni with _dsAllKoef_Save and
 * sends the difference through SaveMulti. After a save it drops both datasets and rebinds the
 * form. The parameter region builds ucObjektParam, subscribes its events, sets up the drawing-type
 * and association display and binds its controls to VetaDT columns, while the Vloz methods write
 * control state back into VetaDT. The shared _boolProbihaInit flag lets handlers tell programmatic
 * control changes from user edits.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Linq;



using AspeSdilene.Enums;




namespace AspeClient.Rozpocet.ucUdaje
{
    public partial class ucObjektUdaje : ucUdajeBase, AspeClient.modulAspe.UzitecneTridy.Subdodavky.IUdajeHlavni
    {
        /// <summary>
        /// Editing is possible only when the variant's price type is Smluvni, and a new element
        /// always allows it. For an existing element the result is false if it has objekt
        /// successors. If it has no successors and no objekt children, the result is true only when
        /// k_typ_pkv is not filled. If children exist but there are no successors, control falls
        /// through to false. Example: Smluvni, existing element, 0 successors, 0 children and
        /// k_typ_pkv DBNull gives true; the same with k_typ_pkv holding 3 gives false.
        /// </summary>
        public bool VratJePovolenaEditaceSubdodavek()
        {
            if (this.AktVarianta.TypCeny == TypCeny_Varianta.Smluvni ) 
            { 
                if (isNew()) 
                    return true;
                
                //vrati true pokud neexistuji naslednici a neni vyplnen typ PKV
                AspeServer.Interface.IEtapa obj = Aktualni_IPrvek as AspeServer.Interface.IEtapa;
                // The child iterator is created before the successor test, but both counts must be
                // zero before the PKV check is reached.
                AspeServer.Interface.IIterator itPolozky = ((AspeServer.Interface.IPrvek)obj).CreateChildIterator(AspeSdilene.Enums.TYP_UZLU.objekt);
                if (((AspeServer.Interface.IRstrom)(m_Aktualni_IPrvek as AspeServer.Interface.IEtapa)).PocetNasledniku(AspeSdilene.Enums.TYP_UZLU.objekt) != 0)
                    return false;
                if (itPolozky.Count == 0)
                {
                    // The `is int` test looks at the runtime type of the stored value, so null or
                    // DBNull counts as not filled and permits editing.
                    return !(((AspeServer.Interface.IRstrom)obj).VratVlastnost("k_typ_pkv") is int);
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the same successor, child and PKV rules as VratJePovolenaEditaceSubdodavek, but
        /// also accepts the Nabidkova and ProjektovyKalkulant price types. Keep the two methods in
        /// step when changing those rules.
        /// </summary>
        public bool VratJePovolenaEditaceKrivky()
        {
            if (this.AktVarianta.TypCeny == TypCeny_Varianta.Smluvni ||
                this.AktVarianta.TypCeny == TypCeny_Varianta.Nabidkova ||
                this.AktVarianta.TypCeny == TypCeny_Varianta.ProjektovyKalkulant)
            {
                if (isNew())
                    return true;

                //vrati true pokud neexistuji naslednici a neni vyplnen typ PKV
                AspeServer.Interface.IEtapa obj = Aktualni_IPrvek as AspeServer.Interface.IEtapa;
                AspeServer.Interface.IIterator itPolozky = ((AspeServer.Interface.IPrvek)obj).CreateChildIterator(AspeSdilene.Enums.TYP_UZLU.objekt);
                if (((AspeServer.Interface.IRstrom)(m_Aktualni_IPrvek as AspeServer.Interface.IEtapa)).PocetNasledniku(AspeSdilene.Enums.TYP_UZLU.objekt) != 0)
                    return false;
                if (itPolozky.Count == 0)
                {
                    return !(((AspeServer.Interface.IRstrom)obj).VratVlastnost("k_typ_pkv") is int);
                }
            }

            return false;
        }




        /// <summary>
        /// Reads the first row of VetaDT, so the table must hold a row. Convert.ToDateTime on a
        /// DBNull cell throws InvalidCastException rather than returning a default date.
        /// </summary>
        public DateTime Zahajeni
        {
            get { return Convert.ToDateTime(this.VetaDT.Rows[0]["zahajeni"]); }
        }
        public DateTime Dokonceni
        {
            get { return Convert.ToDateTime(this.VetaDT.Rows[0]["dokonceni"]); }
        }



        /// <summary>
        /// Read-only views of the cached totals. _decOC also serves as the default amount limit in
        /// NastavTypCerpani and VlozTypCerpani.
        /// </summary>
        public decimal decNC
        {
            get { return _decNC; }
        }
        public decimal decOC
        {
            get { return _decOC; }
        }
        public decimal decOC_KV
        {
            get { return _decOC_KV; }
        }

        /// <summary>
        /// AllDataKV is cast with `as`, so if it holds another type the field read throws
        /// NullReferenceException instead of returning false.
        /// </summary>
        public bool boolVracetZMezisouctuBezPrepoctu
        {
            get { return (this.ucDodavatele1.ucKoefProDod_KV1.AllDataKV as AspeClient.modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele.dataKV_dodavatel)._boolJenSoucetZDat; }
        }

        public object VratKodObjektu()
        {
            return this._KodObjektu;
        }
        /// <summary>
        /// An existing element supplies its own KodRStrom. A new element has only a placeholder
        /// current element, so the code of the previously selected node is returned instead.
        /// </summary>
        public object VratKodStrom()
        {
            object kod = null;
            if (!isNew())
                kod = ((AspeServer.Interface.IRstrom)(Aktualni_IPrvek as AspeServer.Interface.IEtapa)).KodRStrom;
            else
                kod = this.uzelPredchVybrane.KodRStrom;
            return kod;
        }

        /// <summary>
        /// Uses the same existing-versus-new split as VratKodStrom, but returns the predecessor
        /// code.
        /// </summary>
        public object VratKodPredchudceStrom()
        {
            object ret_val = null;
            if (!isNew())
                ret_val = ((AspeServer.Interface.IRstrom)(Aktualni_IPrvek as AspeServer.Interface.IEtapa)).KodPredchudceRStrom;
            else
                ret_val = this.uzelPredchVybrane.KodPredchudceRStrom;
            return ret_val;
        }

        /// <summary>
        /// Returns the same value as isNew(): a new element means the current element is only a
        /// placeholder.
        /// </summary>
        public bool VratBoolJeFiktivni()
        {
            if (this.isNew()) //pokud se edituje novy prvek je pak aktualni CIPrvek atrapou
                return true;

            return false;
        }

        /// <summary>
        /// Casts the current variant to IRstrom to read its record key. Callers such as
        /// NactiSubodavkyVP pass this key to the server.
        /// </summary>
        public int VratKodVarianty()
        {
            return ((AspeServer.Interface.IRstrom)this.AktVarianta).KodVety;
        }

        /// <summary>
        /// Public wrapper so that interface callers can mark the form as changed through the
        /// protected AktivujJeZmena.
        /// </summary>
        public void AktivujJeZmenaProSave(bool boolJeZmena)
        {
            AktivujJeZmena(boolJeZmena);
        }



        /// <summary>
        /// Metoda sloužící k vrácení subdodavek ve vypoctem poredi - DODAVKY PRO KV
        /// </summary>
        /// <returns></returns>
        public DataSet NactiSubodavkyVP()
        {
            // Chooses the server query by price type. For Smluvni with editing allowed, the query
            // uses 0 with _KodObjektu and flag false. For Smluvni without editing, it uses the
            // element's KodRStrom with flag true. Expertni uses the variant key. Every other type
            // falls to the KodRStrom branch. This uses _typCenyVar, whereas the editing checks
            // read AktVarianta.TypCeny.
            if (this._typCenyVar == TypCeny_Varianta.Smluvni)
            {
                if (VratJePovolenaEditaceSubdodavek())
                    return modulAspe.GlobalObj.modulAspeI.VratSubdodavkyVP(0, this._KodObjektu, false);
                else
                {
                    AspeServer.Interface.IEtapa obj = Aktualni_IPrvek as AspeServer.Interface.IEtapa;
                    return modulAspe.GlobalObj.modulAspeI.VratSubdodavkyVP(((AspeServer.Interface.IRstrom)obj).KodRStrom, null, true);
                }
            }
            else if (_typCenyVar == TypCeny_Varianta.Expertni)
            {
                //pro EXPERTNI rozpocet se nedaji dodatky vytvaret a proto je vse soucasti toho vybraneho rozpoctu.
                return modulAspe.GlobalObj.modulAspeI.VratSubdodavkyVP(this.VratKodVarianty(), null, false);
            }
            else
            {
                // Reached by Nabidkova, ProjektovyKalkulant and any other non-Smluvni,
                // non-Expertni type. It makes the same call as the locked Smluvni branch.
                AspeServer.Interface.IEtapa obj = Aktualni_IPrvek as AspeServer.Interface.IEtapa;
                return modulAspe.GlobalObj.modulAspeI.VratSubdodavkyVP(((AspeServer.Interface.IRstrom)obj).KodRStrom, null, true);
            }
        }


        public object VratKodProvadi()
        {
            // Reads k_provadi from the variant's parent, which must implement IZakazka for the
            // cast to succeed.
            return ((AspeServer.Interface.IZakazka)((AspeServer.Interface.IPrvek)this.AktVarianta).Parent).VratVlastnost("k_provadi");
        }

        /// <summary>
        /// Metoda ktera vrati typ PKV a dodavatele
        /// </summary>
        /// <param name="k_typ_pkv"></param>
        /// <param name="k_dodavatel"></param>
        public void Vrat_Dodvatele_KtypPKV(out object k_typ_pkv, out object k_dodavatel)
        {
            // Both values come straight from the first row of VetaDT and may be DBNull.
            k_typ_pkv = this.VetaDT.Rows[0]["k_typ_pkv"];
            k_dodavatel = this.VetaDT.Rows[0]["k_dodavatel"];
        }

        public void OsetriZmenuV_KV_SR_Udaje()
        {
            // Runs only for Smluvni. The current subdeliveries are first copied into the
            // calculation dataset of ucKalkVzorec1, and only then does OsetriZmenuHodnotySR2 run
            // on the updated data.
            if (this._typCenyVar == TypCeny_Varianta.Smluvni)
            {
                ((AspeClient.modulAspe.UzitecneTridy.Subdodavky.Subdodavky)this.ucDodavatele1.udajeZakazka_Subdodavky1).DoplnAktSubdodavkyDoVypocetnihoDatasetu(this.ucKalkVzorec1.AllDataKV._vypocetDataSetKV);
                OsetriZmenuHodnotySR2();
            }
        }

        /// <summary>
        /// Zaolezeni - ulozi rozdil zmen v KOEFICIENTECH
        /// </summary>
        /// <returns></returns>
        public AspeShared.CPrvekSaveMultiPriprava SaveKoefs(ref AspeShared.CSaveMultiPriprava multik)
        {
            // Returns null and leaves multik untouched when no working coefficient set exists.
            // Otherwise it creates multik if the caller passed null, which is why the parameter is
            // ref. It then adds an r_kv_koef entry filled by comparing table 0 of the original set
            // with table 0 of the working set. Any changed, deleted or new row marks the form as
            // changed. kp is returned even when the comparison found nothing.
            AspeShared.CPrvekSaveMultiPriprava kp = null;
            if (_dsAllKoef_Save != null)
            {
                if (multik == null)
                    multik = new AspeShared.CSaveMultiPriprava(); ;
                kp = multik.NovyPrvek("r_kv_koef");
                // Requires _dsAllKoef_Puvodni to be present whenever _dsAllKoef_Save is set,
                // because its first table is the base of the comparison.
                kp.PridatTabulkuPorovnanim(this._dsAllKoef_Puvodni.Tables[0], this._dsAllKoef_Save.Tables[0]);
                if ((kp._tabulkaChange != null && kp._tabulkaChange.Rows.Count > 0) || 
                    (kp._tabulkaDelete != null && kp._tabulkaDelete.Rows.Count > 0) || 
                    (kp._tabulkaNew != null && kp._tabulkaNew.Rows.Count > 0))
                {
                    this.AktivujJeZmenaProSave(true);
                }
            }
            return kp;
        }
        /// <summary>
        /// Metoda sloužící k ukládání všech dat daného objektu
        /// </summary>
        /// <returns></returns>
        public DialogResult SaveProAllKoef(bool boolVznestDotazNaSave)
        {
            // The result tells the caller what happened. When asked, No or Cancel is returned
            // unchanged without saving. Yes is returned after a completed save. Cancel is returned
            // when there was nothing to save.
            DialogResult dr;

            Cursor currentCursor = Cursor.Current;
            // The wait cursor is set before the question is shown. The finally block restores it,
            // but the early return after a refused question happens before the try block.
            Cursor.Current = Cursors.WaitCursor;
            if (boolVznestDotazNaSave)
            {
                dr = System.Windows.Forms.MessageBox.Show(String.Format(StringResource.GetString("strKoeficientyObjektuZmeneny")),
                   String.Format(StringResource.GetString("strUlozeniObjektu")), System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);
                if (dr != DialogResult.Yes)
                    return dr;
            }
            try
            {
                AspeShared.CSaveMultiPriprava multik = null;

                AspeShared.CPrvekSaveMultiPriprava kp = this.SaveKoefs(ref multik);
                if (kp != null)
                {
                    // Repeats the row checks done in SaveKoefs because SaveKoefs returns kp
                    // whether or not it found differences.
                    if ((kp != null && kp._tabulkaChange != null && kp._tabulkaChange.Rows.Count > 0) ||
                        (kp._tabulkaDelete != null && kp._tabulkaDelete.Rows.Count > 0) ||
                        (kp._tabulkaNew != null && kp._tabulkaNew.Rows.Count > 0))
                    {
                        // Both datasets are disposed and cleared only after SaveMulti returns. If
                        // SaveMulti throws, they stay for another attempt. Once cleared, SaveKoefs
                        // returns null until new coefficient data is loaded. The recalculation
                        // flag is raised before DoDatabindings(true) reloads the form.
                        modulAspe.GlobalObj.modulAspeI.SaveMulti(ref multik, true);
                        this._dsAllKoef_Puvodni.Dispose();
                        this._dsAllKoef_Puvodni = null;
                        this._dsAllKoef_Save.Dispose();
                        this._dsAllKoef_Save = null;
                        this.ucKalkVzorec1.AllDataKV._boolProvestPriNacteniSavePrepoctu = true;
                        this.DoDatabindings(true);
                        return DialogResult.Yes;
                    }
                }


                // Also reached when SaveKoefs returned null because no working coefficient set
                // existed.
                return DialogResult.Cancel;
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
        }

        /// <summary>
        /// Both overloads hand out the working set, not the original, as the same reference the
        /// save code later disposes.
        /// </summary>
        public DataSet VratAllKoef()
        {
            return this._dsAllKoef_Save;
        }
        public void VratAllKoef(ref DataSet dsKoefka)
        {
            dsKoefka = this._dsAllKoef_Save;
        }


        /// <summary>
        /// Vrati tabulku Struktura z vypocetniho datasetu
        /// </summary>
        /// <returns>DataTable -- Struktura</returns>
        public DataTable VratTabulkuStruktury()
        {
            // Returns null when the calculation dataset is missing or has no Struktura table.
            // Callers must check for null.
            if (this.ucKalkVzorec1.AllDataKV._vypocetDataSetKV != null && this.ucKalkVzorec1.AllDataKV._vypocetDataSetKV.Tables.Contains("Struktura"))
            {
                return this.ucKalkVzorec1.AllDataKV._vypocetDataSetKV.Tables["Struktura"];
            }
            else
                return null;
        }




        /// <summary>
        /// pokud je zmenena cena, aktivuje se zmena pro ulozeni
        /// </summary>
        public void OsetriZmenuCeny()
        {
            // A price change does nothing more than mark the form for saving.
            AktivujJeZmenaProSave(true);
        }





		/// <summary>
		/// Exposes the supplier split control for callers outside the form.
		/// </summary>
		public AspeClient.modulAspe.Komponenty.UdajeZakazka.ZalozkaDodavatele.ucDodavateleSplit VratUcDodavatele()
		{
			return ucDodavatele1;
		}
        /// <summary>
        /// Fixed to objekt for this form, whatever element is loaded.
        /// </summary>
        public AspeSdilene.Enums.TYP_UZLU JakyJeMujPrvek { get { return AspeSdilene.Enums.TYP_UZLU.objekt; } }

        /// <summary>
        /// Write-only pass-through to the flag in AllDataKV.
        /// </summary>
        public bool boolProvestPriNacteniSavePrepoctu
        {
            set { this.ucKalkVzorec1.AllDataKV._boolProvestPriNacteniSavePrepoctu = value; }
        }

        public bool NovaPolozka { get { return this.isNew(); } }

        /// <summary>
        /// Unlike VratKodStrom, this always reads uzelPredchVybrane, even for an existing element.
        /// </summary>
        public void VratKodyPredchudce(out object kod, out object k_predch)
        {
            k_predch = this.uzelPredchVybrane.KodPredchudceRStrom;
            kod = this.uzelPredchVybrane.KodRStrom;
        }

        public AspeServer.Interface.IPrvek VratAktualniPrvek()
        {
            return this.Aktualni_IPrvek;
        }

        public AspeServer.Interface.IPrvek VratAktualniVariantu()
        {
            // Reads the variant through AktualniV rather than through AktVarianta.
            return AktualniV.Varianta.IVar;
        }

        #region "Kontextove menu napravne akce"
        /// <summary>
        /// Builds the popup menu. It has a header band with the strActions text and a disabled
        /// first item with the strSelectAction caption. The recalculation item is enabled only with
        /// write rights and is the only item wired to a handler here. A second disabled item
        /// follows, then a return item with image index 2 from the global image list.
        /// </summary>
        public Crownwood.Magic.Menus.PopupMenu GenerujContextMenuNapravnaAkce()
        {
            Crownwood.Magic.Menus.PopupMenu contextMenu = new Crownwood.Magic.Menus.PopupMenu();
            Crownwood.Magic.Menus.MenuCommand popupCommand = null;
            contextMenu.MenuCommands.ExtraBackColor = System.Drawing.Color.DarkBlue;
            contextMenu.MenuCommands.ExtraFont = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold);
            contextMenu.MenuCommands.ExtraTextColor = Color.White;
            contextMenu.MenuCommands.ExtraText = StringResource.GetString("strActions");
            //
            // Napravna akce/Prepocet cen PR
            popupCommand = new Crownwood.Magic.Menus.MenuCommand(StringResource.GetString("strSelectAction"));
            popupCommand.Enabled = false;
            contextMenu.MenuCommands.Add(popupCommand);

            Crownwood.Magic.Menus.MenuCommand popupCommand1 = new Crownwood.Magic.Menus.MenuCommand(StringResource.GetString("strRecalculationItemPrices"));
            popupCommand1.Enabled = modulAspe.GlobalObj.PravoZapisu;
            contextMenu.MenuCommands.Add(popupCommand1);
            popupCommand1.Click += new EventHandler(OnEventPrepocetCen);
            //
            // Napravna akce/Napravna akce boxu
            popupCommand = new Crownwood.Magic.Menus.MenuCommand(StringResource.GetString("strAdjustItemPricesToFixAndRecalculate"));
            popupCommand.Enabled = false;
            contextMenu.MenuCommands.Add(popupCommand);
            //
            // Napravna akce/Navrat
            Crownwood.Magic.Menus.MenuCommand popupCommand2 = new Crownwood.Magic.Menus.MenuCommand(StringResource.GetString("strReturn"), modulAspe.GlobalObj.imageListContextGlobal, 2);
            contextMenu.MenuCommands.Add(popupCommand2);
            //

            return contextMenu;
        }

        protected void OnEventPrepocetCen(object sender, EventArgs e)
        {
            // Order matters. The recalculation flag is raised first, and _boolJizNacteno is
            // cleared so the calculation part loads again. The record is then reloaded and
            // rebound. AcceptChanges runs last so the reloaded values are not seen as user edits,
            // and only after that is the KV or SR page handled.
            AkcePrepocetSaveRefresh();

            this.ucKalkVzorec1._boolJizNacteno = false;
            this.VetaDS = this.VratUdaje();
            if (VetaDS != null)
                this.VetaDT = this.VetaDS.Tables[0];
            DoDatabindings(false);
            VetaDS.AcceptChanges();
            this.After_AcceptChanges();


            OsetreniPageKVneboSR();
        }
        #endregion

        public void AkcePrepocetSaveRefresh()
        {
            // Only raises the flag in AllDataKV; nothing is computed in this method.
            this.ucKalkVzorec1.AllDataKV._boolProvestPriNacteniSavePrepoctu = true;
        }



        #region "Pro ucObjektParam"
        /// <summary>
        /// Creates ucObjektParam if it is missing and places it on the parameter tab. It subscribes
        /// handlers before the display methods run, so those methods raise events while
        /// _boolProbihaInit is set. Combo boxes are filled before their SelectedValue bindings are
        /// made.
        /// </summary>
        private void InitParametry()
        {
            if (this.ucObjektParam == null)
                this.ucObjektParam = new AspeClient.Rozpocet.ucUdaje.Obj.ucObjektParam();

            this.tpParam.Controls.Add(ucObjektParam);
            this.ucObjektParam.Name = "ucObjektParam";


            this.ucObjektParam.rbBoxPoz.CheckedChanged += new System.EventHandler(this.rbBoxPoz_CheckedChanged);
            this.ucObjektParam.rbBoxPozProc.CheckedChanged += new System.EventHandler(this.rbBoxPozProc_CheckedChanged);
            //
            this.ucObjektParam.radioButtonPozMez.CheckedChanged += new System.EventHandler(this.radioButtonPozMez_CheckedChanged);
            // Both limit boxes, the amount and the percentage, share one ValueChanged handler.
            this.ucObjektParam.textBoxPozMez.ValueChanged += new System.EventHandler(this.textBoxPozMez_ValueChanged);
            this.ucObjektParam.textBoxPozMezProc.ValueChanged += new System.EventHandler(this.textBoxPozMez_ValueChanged);
            //
            this.ucObjektParam.aspeDbComboSeznamDZ.SelectedIndexChanged += new System.EventHandler(this.aspeDbComboSeznamDZ_SelectedIndexChanged);
            this.ucObjektParam.rbTechnObj.CheckedChanged += new System.EventHandler(this.rbTechnObj_CheckedChanged);
            //
            this.ucObjektParam.aspEdbComboAktivita.SelectedIndexChanged += new System.EventHandler(this.AspEdbComboAktivita_SelectedIndexChanged);

            //
            //Zisti zpusob vyplneni sdruzeni, typ cerpani a nastavi zobrazeni prvku UcObjektParam
            this.NastavTypCerpani();
            this.NastavTypSdruzeni();
            this.NaplnComboBoxSazeb(); 
            this.NaplnComboBoxSeznamDZ();
            this.ZobrazitAktivitySELDARO();

            this.NaplnComboBoxSeznamCU();
            this.NaplnComboTypCeny();
            // With the FENMEREN flag set, the extra combo and its label are shown and filled, and
            // it is bound at the end of this method. Otherwise two drop-down panels get a fixed
            // height of 152.
            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.FENMEREN)
            {
                this.ucObjektParam.aspEdbComboFENMEREN.Visible = true;
                this.ucObjektParam.label18.Visible = true;
                this.NaplnComboBoxFENMEREN();
            }
            else
            {
                this.ucObjektParam.dropDownPanel2.Height = 152;
                this.ucObjektParam.dropDownPanel3.Height = 152;
            }

            this.BindControl(this.ucObjektParam.c1DateEditZadDatum, "Value", this.VetaDT, "dat_zadani");
            this.BindControl(this.ucObjektParam.c1DateEditNabidDatum, "Value", this.VetaDT, "dat_nabidky");
            this.BindControl(this.ucObjektParam.textBoxZadVypracoval, "Text", this.VetaDT, "vypracoval");
            this.BindControl(this.ucObjektParam.textBoxNabVypracoval, "Text", this.VetaDT, "vypr_nab");
            this.BindControl(this.ucObjektParam.comboBoxSazba, "SelectedValue", this.VetaDT, "def_typ_sazby");
            this.BindControl(this.ucObjektParam.aspeDbComboSeznamDZ, "SelectedValue", this.VetaDT, "def_k_dz");
            this.NaplnComboBoxSeznamCU();
            this.BindControl(this.ucObjektParam.aspEdbComboCenovaUroven, "SelectedValue", this.VetaDT, "k_cen_uroven");
            this.BindControl(this.ucObjektParam.cmbTypCeny, "SelectedValue", this.VetaDT, "def_typ_ceny_pr");
            this.BindControl(this.ucObjektParam.textBoxZaZhotovitele, "Text", this.VetaDT, "za_zhotovitele");
            this.BindControl(this.ucObjektParam.textBoxFunkceZaZhotovitele, "Text", this.VetaDT, "za_zhot_f");
            this.BindControl(this.ucObjektParam.textBoxZaObjednatele, "Text", this.VetaDT, "za_objednatele");
            this.BindControl(this.ucObjektParam.textBoxFunkceZaObjednatele, "Text", this.VetaDT, "za_obje_f");
            this.BindControl(this.ucObjektParam.textBoxKde, "Text", this.VetaDT, "kde");
            this.BindControl(this.ucObjektParam.textBoxPolCerpZaZhotovitele, "Text", this.VetaDT, "za_zhotov2");
            this.BindControl(this.ucObjektParam.textBoxPolCerpFunkceZaZhotovitele, "Text", this.VetaDT, "za_zhot_f2");
            this.BindControl(this.ucObjektParam.textBoxPolCerpZaObjednatele, "Text", this.VetaDT, "za_objedn2");
            this.BindControl(this.ucObjektParam.textBoxPolCerpFunkceZaObjednatele, "Text", this.VetaDT, "za_obje_f2");
            //

            object odpVychSkupin_r_aspe = ((AspeServer.Interface.IRstrom)this.vari).VratVlastnost("SZ_pouzivat_skupiny_dod");

            // Only a boxed true value of SZ_pouzivat_skupiny_dod turns on SZ mode; null, DBNull or
            // false leave it off.
            bool odpVychSkupin = false;
            if (odpVychSkupin_r_aspe is bool && (bool)odpVychSkupin_r_aspe == true)
                odpVychSkupin = true;


            ucObjektParam.NastavSZ(odpVychSkupin);
            // The same text boxes are bound to different columns depending on the mode. SZ mode
            // uses the SZ_ columns and adds two more text fields and a date. The other mode uses
            // the za_ columns.
            if (odpVychSkupin)
            {
                this.BindControl(this.ucObjektParam.tbDodavatel.txtBox, "Text", this.VetaDT, "SZ_zhotovitel");
                this.BindControl(this.ucObjektParam.tbDozor.txtBox, "Text", this.VetaDT, "SZ_spravce");
                this.BindControl(this.ucObjektParam.tbInzenyr.txtBox, "Text", this.VetaDT, "SZ_vedouci");
                this.BindControl(this.ucObjektParam.tbProjektant.txtBox, "Text", this.VetaDT, "SZ_dozor");
                this.BindControl(this.ucObjektParam.tbSpravce.txtBox, "Text", this.VetaDT, "SZ_zastupce");
                this.BindControl(this.ucObjektParam.tbSupervize.txtBox, "Text", this.VetaDT, "SZ_pravnik");
                this.BindControl(this.ucObjektParam.tbYamestnanecTorlador.txtBox, "Text", this.VetaDT, "SZ_odpovedna_osoba");
                this.BindControl(this.ucObjektParam.tbZampar12.txtBox, "Text", this.VetaDT, "SZ_namestek");
                this.BindControl(this.ucObjektParam.aTBFunkceZamest.txtBox, "Text", this.VetaDT, "SZ_reditel");
                this.BindControl(this.ucObjektParam.atbPredbeznySouhlas.txtBox, "Text", this.VetaDT, "SZ_predbezny_souhlas");
                this.BindControl(this.ucObjektParam.atbIniciatorZmeny.txtBox, "Text", this.VetaDT, "SZ_iniciator_zmeny");
                this.BindControl(this.ucObjektParam.dtpPredbeznySouhlas, "Value", this.VetaDT, "SZ_datum_predbezny_souhlas");
            }
            else
            {
                this.BindControl(this.ucObjektParam.tbDodavatel.txtBox, "Text", this.VetaDT, "za_dodavatele");
                this.BindControl(this.ucObjektParam.tbDozor.txtBox, "Text", this.VetaDT, "za_dozor");
                this.BindControl(this.ucObjektParam.tbInzenyr.txtBox, "Text", this.VetaDT, "za_inzenyra");
                this.BindControl(this.ucObjektParam.tbProjektant.txtBox, "Text", this.VetaDT, "za_projektanta");
                this.BindControl(this.ucObjektParam.tbSpravce.txtBox, "Text", this.VetaDT, "za_spravce");
                this.BindControl(this.ucObjektParam.tbSupervize.txtBox, "Text", this.VetaDT, "za_supervizi");
                this.BindControl(this.ucObjektParam.tbYamestnanecTorlador.txtBox, "Text", this.VetaDT, "za_zamestnance_torlador");
                this.BindControl(this.ucObjektParam.tbZampar12.txtBox, "Text", this.VetaDT, "za_zamestnance_12");
                this.BindControl(this.ucObjektParam.aTBFunkceZamest.txtBox, "Text", this.VetaDT, "za_inzenyra_funkce");


            }
            this.BindControl(this.ucObjektParam.tbZhotovitelPriloha7.txtBox, "Text", this.VetaDT, "zhotovitel_priloha_7");
            // Reads cerpani_dodatku from the first row of table 2 of VetaDS. A value of 1 binds
            // the two measurement fields and shows their panel. Convert.ToByte on DBNull throws.
            if (Convert.ToByte(this.VetaDS.Tables[2].Rows[0]["cerpani_dodatku"]) == 1)
            {
                this.BindControl(this.ucObjektParam.tbMereniZhotovitel.txtBox, "Text", this.VetaDT, "mereni_zhotovitel");
                this.BindControl(this.ucObjektParam.tbMereniSpravce.txtBox, "Text", this.VetaDT, "mereni_asistent");
                this.ucObjektParam.ExPanelMereni.Visible = true;
            }
            else
            {
                this.ucObjektParam.ExPanelMereni.Visible = false;
            }
            this.BindControl(this.ucObjektParam.tbPopisFunkce, "Text", this.VetaDT, "ing_popis_f");

            // The look-up box is bound through its KodX property to the k_ing_st key, while the
            // name and function columns bind as plain text.
            this.BindControl(this.ucObjektParam.ucAutoLookUpTextBox_Partneri.likeTextBox, "KodX", this.VetaDT, "k_ing_st");
            this.BindControl(this.ucObjektParam.tbJmeno, "Text", this.VetaDT, "ing_stavby");
            this.BindControl(this.ucObjektParam.tbFunkce, "Text", this.VetaDT, "ing_funkce");
            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.FENMEREN)
            {
                this.BindControl(this.ucObjektParam.aspEdbComboFENMEREN, "SelectedValue", this.VetaDT, "k_fenmeren_akce");
            }
        }

        void AspEdbComboAktivita_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores selection changes made while the activity list is being initialised, so
            // filling the combo does not mark the form as changed.
            if (probihaInicializaceAktivityPol)
                return;
            AktivujJeZmena(true);
        }

        public void NastavTypSdruzeni()
        {
            // Saves and restores _boolProbihaInit around the radio-button changes so that handlers
            // testing the flag ignore them. There is no finally block here, so an exception leaves
            // the flag set.
            bool s = this._boolProbihaInit;
            this._boolProbihaInit = true;
            // Association applies when sdruzeni in table 2 equals 1. With typ_sdruzeni 1 the
            // percentage split is checked and shown, and both radio buttons end up disabled. Any
            // other value checks the technological-object option and hides aspeSdruzeni. Without
            // association, aspeSdruzeni is simply hidden.
            if (Convert.ToInt32(this.VetaDS.Tables[2].Rows[0]["sdruzeni"]) == 1)
            {
                this.ucObjektParam.aspeSdruzeni.Visible = true;
                this.ucObjektParam.rbDeleniProc.Enabled = false;
                this.ucObjektParam.rbTechnObj.Enabled = false;
                if (modulAspe.GlobalObj.VratJakoIntIDBnull(this.VetaDT.Rows[0]["typ_sdruzeni"]) == 1)       //Deleni na procenta
                {
                    // rbDeleniProc is enabled only long enough to set Checked and is disabled
                    // again at the end of the branch.
                    this.ucObjektParam.rbDeleniProc.Enabled = true;
                    this.ucObjektParam.aspeSdruzeni.Visible = true;
                    this.ucObjektParam.rbDeleniProc.Checked = true;
                    this.ucObjektParam.rbTechnObj.Enabled = false;
                    this.ucObjektParam.rbDeleniProc.Enabled = false;
                }
                else                                                            //Technologicky objekt
                {
                    this.ucObjektParam.aspeSdruzeni.Visible = false;
                    this.ucObjektParam.rbTechnObj.Checked = true;
                }
            }
            else
            {
                this.ucObjektParam.aspeSdruzeni.Visible = false;
            }
            this._boolProbihaInit = s;
        }

        public void NastavTypCerpani()
        {
            bool p = this._boolProbihaInit;
            this._boolProbihaInit = true;
            try
            {
                // The drawing-type panel is locked as soon as hasZP finds any matching protocol
                // row.
                this.ucObjektParam.panel8.Enabled = !hasZP();

                if (this.VetaDT != null)
                {
                    object typce = this.VetaDT.Rows[0]["typ_cerpani"];
                    object max_c = this.VetaDT.Rows[0]["max_cerpani"];
                    object max_proc = this.VetaDT.Rows[0]["max_proc_cerp"];



                    // typ_cerpani 0 selects percentage drawing, and any other byte selects limit
                    // mode. A value that is not a byte, such as DBNull, takes the default branch.
                    if (typce is byte)   //DBNull nelze pretypovat, Tj if typce Is Byte 
                    {
                        this.ucObjektParam.radioButtonPozProcento.Checked = (byte)typce == 0 ? true : false;
                        this.ucObjektParam.radioButtonPozMez.Checked = !this.ucObjektParam.radioButtonPozProcento.Checked;
                        if (this.ucObjektParam.radioButtonPozMez.Checked)
                        {
                            this.ucObjektParam.panel1.Enabled = true;
                            // In limit mode, an empty max_cerpani selects the percentage
                            // sub-option. Example: max_cerpani 5000 checks rbBoxPoz and shows 5000
                            // with an empty percentage. With both max values empty, rbBoxPozProc
                            // is checked and 100 is shown.
                            this.ucObjektParam.rbBoxPozProc.Checked = (max_c == DBNull.Value);
                            this.ucObjektParam.rbBoxPoz.Checked = !this.ucObjektParam.rbBoxPozProc.Checked;
                            if (this.ucObjektParam.rbBoxPoz.Checked)
                            {
                                this.ucObjektParam.textBoxPozMez.Value = max_c == DBNull.Value ? this._decOC : (decimal)max_c;
                                this.ucObjektParam.textBoxPozMezProc.Value = null;
                            }
                            else
                            {
                                this.ucObjektParam.textBoxPozMez.Value = null;
                                // Unboxing with (decimal) requires the column to hold a decimal
                                // value; other numeric types throw.
                                this.ucObjektParam.textBoxPozMezProc.Value = max_proc == DBNull.Value ? 100 : (decimal)max_proc;
                            }
                        }
                        else
                        {
                            // Outside limit mode the limit panel is disabled. The percentage box
                            // keeps its stored value, or 0 when empty, only when the LANTABEX flag
                            // in ModulASPESpravce is set.
                            this.ucObjektParam.panel1.Enabled = false;
                            //LANTABEX - Chcou vedet nastaveni
                            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.LANTABEX)
                                this.ucObjektParam.textBoxPozMezProc.Value = max_proc == DBNull.Value ? (decimal)0 : (decimal)max_proc;
                            else
                                this.ucObjektParam.textBoxPozMezProc.Value = null;
                            this.ucObjektParam.rbBoxPozProc.Checked = true;
                            this.ucObjektParam.textBoxPozMez.Value = null;
                        }
                    }
                    else        //DBNull
                    {
                        // An empty drawing type resets the controls to percentage mode with both
                        // limit boxes empty.
                        this.ucObjektParam.radioButtonPozProcento.Checked = true;
                        this.ucObjektParam.rbBoxPozProc.Checked = true;
                        this.ucObjektParam.textBoxPozMez.Value = null;
                        this.ucObjektParam.textBoxPozMezProc.Value = null;
                    }
                }
            }
            finally
            {
                this._boolProbihaInit = p;
            }
        }

        /// <summary>
        /// Returns false when the current element is not an IEtapa or the query returns no rows.
        /// The SQL checks whether any z_zjist_prot row refers to a record from
        /// uf__kVAR_obj_naslednici for this element's key with argument 12. ISNULL turns no match
        /// into 0.
        /// </summary>
        bool hasZP()
        {
            bool ret = false;
            if (this.m_Aktualni_IPrvek is AspeServer.Interface.IEtapa)
            {
                string sql = "SELECT ISNULL((SELECT TOP 1 1 FROM z_zjist_prot zp WHERE k_etapa IN ( SELECT k_vety FROM uf__kVAR_obj_naslednici({0},12) )),0)";
                // The integer key is placed into the SQL text through string.Format.
                int so = ((AspeServer.Interface.IRstrom)(this.m_Aktualni_IPrvek as AspeServer.Interface.IEtapa)).KodVety;
                DataSet ds = m_AktVarianta.ProvedPrikazVracejiciData(string.Format(sql, so));
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    if ((int)ds.Tables[0].Rows[0][0] == 1)
                        ret = true;
                    else
                        ret = false;
            }
            return ret;
        }

        public SdileneCtrls.TabControls.AspeTabControl2 Taby
        {
            // The setter only replaces the field and does not move any control onto the form.
            get { return this.tcUdajeObjektu; }
            set { this.tcUdajeObjektu = value; }
        }
        #endregion

        public void VlozTypSdruzeni()
        {
            // If the parameter control was never created, a fresh one is made, and its radio state
            // is what gets written.
            if (ucObjektParam == null)
                this.ucObjektParam = new AspeClient.Rozpocet.ucUdaje.Obj.ucObjektParam();

            // Writes 1 for a percentage split and 0 otherwise, the reverse of the mapping read in
            // NastavTypSdruzeni.
            if (this.ucObjektParam.rbDeleniProc.Checked == true)
                this.VetaDT.Rows[0]["typ_sdruzeni"] = 1;
            else
                this.VetaDT.Rows[0]["typ_sdruzeni"] = 0;
        }

        public void VlozDefAktivita()
        {
            if (ucObjektParam == null)
                this.ucObjektParam = new AspeClient.Rozpocet.ucUdaje.Obj.ucObjektParam();
            // Index 0 and below mean no activity and store DBNull. Otherwise the index is shifted
            // down by one, for example SelectedIndex 3 stores def_typ_aktivita 2.
            if (this.ucObjektParam.aspEdbComboAktivita.SelectedIndex > 0)
                this.VetaDT.Rows[0]["def_typ_aktivita"] = this.ucObjektParam.aspEdbComboAktivita.SelectedIndex - 1;
            else
                this.VetaDT.Rows[0]["def_typ_aktivita"] = DBNull.Value;
        }

        /// <summary>
        /// Writes the drawing settings from the controls back into the first row, as the reverse of
        /// NastavTypCerpani.
        /// </summary>
        public void VlozTypCerpani()
        {
            if (ucObjektParam == null)
                this.ucObjektParam = new AspeClient.Rozpocet.ucUdaje.Obj.ucObjektParam();
            // Percentage mode stores typ_cerpani 0 and clears max_cerpani.
            if (this.ucObjektParam.radioButtonPozProcento.Checked == true)
            {
                this.VetaDT.Rows[0]["typ_cerpani"] = 0;
                this.VetaDT.Rows[0]["max_cerpani"] = DBNull.Value;

                //LANTABEX, Chcou vedet nastaveni
                if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.LANTABEX)
                {
                    decimal p;
                    // TryParse leaves p at 0 when the text cannot be parsed, so 0 is stored
                    // instead of the call failing.
                    decimal.TryParse(this.ucObjektParam.textBoxPozMezProc.Value.ToString(), out p);
                    this.VetaDT.Rows[0]["max_proc_cerp"] = p;
                }
                else
                {
                    this.VetaDT.Rows[0]["max_proc_cerp"] = DBNull.Value;
                    this.ucObjektParam.textBoxPozMezProc.Value = DBNull.Value;
                }
                this.ucObjektParam.textBoxPozMez.Value = DBNull.Value;
            }
            else
            {
                // Limit mode stores typ_cerpani 1 and keeps only one of the two limits, clearing
                // the other both in the row and in its box.
                this.VetaDT.Rows[0]["typ_cerpani"] = 1;
                if (this.ucObjektParam.rbBoxPoz.Checked)
                {
                    // An empty amount box is filled with _decOC before saving, so the limit
                    // defaults to the current total.
                    if (this.ucObjektParam.textBoxPozMez.Value == DBNull.Value)
                        this.ucObjektParam.textBoxPozMez.Value = this._decOC;
                    // Unboxing with (decimal) requires the box value to be a decimal.
                    this.VetaDT.Rows[0]["max_cerpani"] = (decimal)this.ucObjektParam.textBoxPozMez.Value;
                    this.VetaDT.Rows[0]["max_proc_cerp"] = DBNull.Value;
                    this.ucObjektParam.textBoxPozMezProc.Value = DBNull.Value;
                }
                else
                {
                    // An empty percentage box defaults to 100 before saving. For example, an empty
                    // box gives max_proc_cerp 100 and max_cerpani DBNull.
                    if (this.ucObjektParam.textBoxPozMezProc.Value == DBNull.Value)
                        this.ucObjektParam.textBoxPozMezProc.Value = (decimal)100;
                    this.VetaDT.Rows[0]["max_proc_cerp"] = (decimal)this.ucObjektParam.textBoxPozMezProc.Value;
                    this.VetaDT.Rows[0]["max_cerpani"] = DBNull.Value;
                    this.ucObjektParam.textBoxPozMez.Value = DBNull.Value;
                }
            }
        }

        private void rbBoxPoz_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the amount box together with its radio button and sets _boolJeZmena
            // directly, except while _boolProbihaInit is set.
            this.ucObjektParam.textBoxPozMez.Enabled = this.ucObjektParam.rbBoxPoz.Checked;
            if (!this._boolProbihaInit) //pri nacitani je potreba to pouze vynastavovani a pokazdy je to pak i zmena
                this._boolJeZmena = true;

        }

        private void rbTechnObj_CheckedChanged(object sender, EventArgs e)
        {
            // Marks the form as changed without checking _boolProbihaInit, so programmatic changes
            // made in NastavTypSdruzeni also reach this call.
            AktivujJeZmenaProSave(true);
        }

        private void rbBoxPozProc_CheckedChanged(object sender, EventArgs e)
        {
            // Only toggles whether the percentage box can be edited and does not mark any change.
            this.ucObjektParam.textBoxPozMezProc.Enabled = this.ucObjektParam.rbBoxPozProc.Checked;
        }
    }
}
