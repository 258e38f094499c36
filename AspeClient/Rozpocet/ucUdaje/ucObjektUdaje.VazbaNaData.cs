/*
 * Loads one construction object's record into the details form: it binds lookups, text boxes and
 * date pickers to row 0 of VetaDT and sets their limits, labels, layout and read-only state from
 * the firm type, the variant and the node's place in the tree. DoDatabindings first clears the
 * change flag and raises _boolProbihaInit, which stays raised until its last step. It then runs
 * the base binding, the supplier and date setup, the element-tree check and a price block that
 * copies totals from the second table of VetaDS into display boxes. EndEdit moves focus before the
 * base commit, and two small helpers switch the code, name and foreign-name boxes between editable
 * and read-only.
 */
namespace AspeClient.Rozpocet.ucUdaje
{
    using AspeClient.modulAspe.UzitecneTridy.KVSR;
    using AspeClient.modulAspe.UzitecneTridy.Subdodavky;
    using AspeClient.modulCiselniky;
    using AspeClient.MR.dodatky;
    using AspeClient.Tools;
    using AspeServer.Interface;
    using AspeSdilene;
    using AspeSdilene.Enums;
    using AspeShared;
    using C1.Win.C1Input;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;


    public partial class ucObjektUdaje : ucUdajeBase, AspeClient.modulAspe.UzitecneTridy.Subdodavky.IUdajeHlavni
    {
        /// <summary>
        /// Returns true at its end. Exceptions inside the price block are caught and zero the price
        /// boxes, but exceptions anywhere else propagate and leave _boolProbihaInit set to true.
        /// JenRefresh is only passed on to the base implementation.
        /// </summary>
        protected override bool DoDatabindings(bool JenRefresh) //znovu naplní ovládací prvky daty
        {
            dsCU = null;
            // A record without a key (DBNull or -1) is treated as not yet stored: creating
            // amendments is switched off and the basic tab is shown. The int cast assumes a stored
            // key is an int.
            if ((Row0["kod"] == DBNull.Value) || (((int)Row0["kod"]) == -1))
            {
                this._PovolZakladaniDodatku = false;
                this.tcUdajeObjektu.SelectedTab = this.tpZakladni;
            }
            this._boolJeZmena = false;
            // Stays true for the whole method and is cleared only on the last step, so code that
            // reads it during binding sees an initialisation in progress.
            this._boolProbihaInit = true;
            // The previous performer type and supplier are captured from Row0 before any control
            // is bound and can write back into the row.
            this.old_typ_pkv = base.Row0["k_typ_pkv"];
            this.old_k_dodadvatel = base.Row0["k_dodavatel"];
            // Both supplier sub-controls are marked as not loaded, so their data is treated as
            // stale for the newly shown object.
            this.ucDodavatele1.ucKoefProDod_KV1._boolJizNacteno = false;
            this.ucDodavatele1.udajeZakazka_Subdodavky1._boolJizNacteno = false;
            // The base binding runs before the bindings below, all of which read VetaDT.
            base.DoDatabindings(JenRefresh);
            base.BindControl(this.ucAutoLookUpTextBoxJKSO.likeTextBox, "KodX", this.VetaDT, "k_jkso");
            base.BindControl(this.ucAutoLookUpTextBoxCZCPA.likeTextBox, "KodX", this.VetaDT, "k_czcpa");
            base.BindControl(this.ucAutoLookUpTextBoxSKP.likeTextBox, "KodX", this.VetaDT, "k_cpv");
            base.BindControl(this.ucAutoLookUpTextBoxCZCC.likeTextBox, "KodX", this.VetaDT, "k_czcc");
            // For an investor firm the first lookup edits k_dodavatel and a second lookup edits
            // k_investor. For every other firm type the same first lookup edits k_investor, and
            // the second lookup is left unbound here.
            if (RoleFirmy.TypFirmy() == TYP_FIRMY.TF_INVESTOR)
            {
                base.BindControl(this.ucAutoLookUpTextBoxInvestor.likeTextBox, "KodX", this.VetaDT, "k_dodavatel");
                base.BindControl(this.ucAutoLookUpSparvceInvestor.likeTextBox, "KodX", this.VetaDT, "k_investor");
            }
            else
            {
                base.BindControl(this.ucAutoLookUpTextBoxInvestor.likeTextBox, "KodX", this.VetaDT, "k_investor");
            }
            base.BindControl(this.ucAutoLookUpTextBoxProjektant.likeTextBox, "KodX", this.VetaDT, "k_projektant");
            this.c1Drop2.Value = this.VetaDT.Rows[0]["k_typ_pkv"];
            // With no performer type the object is shown as own work. The firm text comes from the
            // non-database column nonDB_provadi, the select button is disabled and the drop-down
            // value is cleared again.
            if (this.VetaDT.Rows[0]["k_typ_pkv"] is DBNull)
            {
                this.lookPKV.likeTextBox.Text = StringResource.GetString("strVlastniVykony");
                this.ucAutoLookUpFirma.likeTextBox.Text = this.VetaDS.Tables[2].Rows[0]["nonDB_provadi"].ToString();
                this.ucAutoLookUpFirma.buttonVyber.Enabled = false;
                this.c1Drop2.Value = null;
            }
            else if (RoleFirmy.TypFirmy() != TYP_FIRMY.TF_INVESTOR)
            {
                this.ucAutoLookUpSparvceInvestor.Visible = false;
            }
            else
            {
                this.ucAutoLookUpFirma.Visible = false;
                this.ucAutoLookUpSparvceInvestor.Visible = true;
            }
            // The performer category from the third table chooses the codebook behind the firm
            // lookup. Value 3 selects CENCSTAV_Typy and value 4 selects C_KV_typy, and both enable
            // selection and show k_dodavatel. Only case 4 also overwrites the text with
            // nonDB_provadi. Any other value leaves the lookup as it was, while DBNull selects
            // C_KV_typy.
            if (this.VetaDS.Tables[2].Rows[0]["k_typ_pkv_c_kv_typy_typ_pkv"] != DBNull.Value)
            {
                switch (((int)this.VetaDS.Tables[2].Rows[0]["k_typ_pkv_c_kv_typy_typ_pkv"]))
                {
                    case 3:
                        this.ucAutoLookUpFirma.typCiselniku = TypCiselnika.CENCSTAV_Typy;
                        this.ucAutoLookUpFirma.buttonVyber.Enabled = true;
                        this.lookPKV.likeTextBox.Text = StringResource.GetString("strCe");
                        this.ucAutoLookUpFirma.likeTextBox.KodX = this.VetaDT.Rows[0]["k_dodavatel"];
                        break;

                    case 4:
                        this.ucAutoLookUpFirma.typCiselniku = TypCiselnika.C_KV_typy;
                        this.lookPKV.likeTextBox.Text = StringResource.GetString("strCi");
                        this.ucAutoLookUpFirma.buttonVyber.Enabled = true;
                        this.ucAutoLookUpFirma.likeTextBox.KodX = this.VetaDT.Rows[0]["k_dodavatel"];
                        this.ucAutoLookUpFirma.likeTextBox.Text = this.VetaDS.Tables[2].Rows[0]["nonDB_provadi"].ToString();
                        break;
                }
            }
            else
            {
                this.ucAutoLookUpFirma.typCiselniku = TypCiselnika.C_KV_typy;
            }
            // Runs the drop-down-closed handler with null sender and arguments, so the same
            // follow-up as after a user choice is applied to the loaded value. The handler must
            // therefore accept nulls.
            this.c1Drop2_DropDownClosed(null, null);
            base.BindControl(this.textBoxRozpocetZnacka, "Text", this.VetaDT, "znacka");
            base.BindControl(this.textBoxRozpocetNazev, "Text", this.VetaDT, "nazev");
            base.BindControl(this.textBoxAngPopis, "Text", this.VetaDT, "nazev_jazyk");
            base.BindControl(this.dDPopis.txtBox, "Text", this.VetaDT, "popis");
            // The description box is capped at 500 characters.
            this.dDPopis.txtBox.MaxLength = 500;
            // When the schedule is used as a wrapper, the three dates are bound without any limits
            // being set. Short-circuiting means the interface cast is evaluated only when _typ_hgm
            // is true.
            if (this._typ_hgm && (AktualniV.Varianta.IVar as IPrvekHarmonogram).VratHgmJakoObalKrovka())
            {
                base.BindControl(this.c1DateEditZahajeni, "Value", this.VetaDT, "zahajeni");
                base.BindControl(this.c1DateEditDokonceni, "Value", this.VetaDT, "dokonceni");
                base.BindControl(this.c1DateEditPredani, "Value", this.VetaDT, "predani");
            }
            else
            {
                // When both the start and finish dates exist, the limits are first widened to the
                // full range so that binding cannot clip a stored value. They are then narrowed
                // from the parent's dates.
                if (((this.VetaDT.Rows[0]["zahajeni"] is DateTime) && (this.VetaDT.Rows[0]["dokonceni"] is DateTime)))
                {
                    this.c1DateEditZahajeni.MaxDate = new DateTime(9998, 12, 31, 0, 0, 0);
                    this.c1DateEditZahajeni.MinDate = new DateTime(1753, 1, 1, 0, 0, 0);
                    this.c1DateEditDokonceni.MaxDate = new DateTime(9998, 12, 31, 0, 0, 0);
                    this.c1DateEditDokonceni.MinDate = new DateTime(1753, 1, 1, 0, 0, 0);
                    // These hold the object's own stored dates, read before binding, and act as
                    // fallbacks for the parent limits.
                    DateTime maxTerminZah = (DateTime)this.VetaDT.Rows[0]["zahajeni"];
                    DateTime maxTerminDok = (DateTime)this.VetaDT.Rows[0]["dokonceni"];
                    base.BindControl(this.c1DateEditZahajeni, "Value", this.VetaDT, "zahajeni");
                    base.BindControl(this.c1DateEditDokonceni, "Value", this.VetaDT, "dokonceni");
                    base.BindControl(this.c1DateEditPredani, "Value", this.VetaDT, "predani");
                    // The parent's dates are fetched only when a parent schedule element is
                    // present and returns at least one row.
                    if (Parent_IPrvekHGM != null)
                    {
                        DataSet ds = Parent_IPrvekHGM.VratVlastnosti(new string[] { "zahajeni", "dokonceni" });
                        if (((ds != null) && (ds.Tables.Count > 0)) && (ds.Tables[0].Rows.Count > 0))
                        {
                            if ((ds.Tables[0].Rows[0]["zahajeni"] is DateTime)
                                && (((DateTime)this.c1DateEditDokonceni.Value) > ((DateTime)this.c1DateEditZahajeni.Value)))
                            {
                                // The start minimum is the earlier of the parent's start and the
                                // object's own start, so a stored date is never outside the
                                // allowed range. Example: a parent start of 1 Mar and an own start
                                // of 10 Feb give a minimum of 10 Feb.
                                this.c1DateEditZahajeni.MinDate = ((DateTime)ds.Tables[0].Rows[0]["zahajeni"]) > maxTerminZah
                                                                                        ? maxTerminZah
                                                                                        : ((DateTime)ds.Tables[0].Rows[0]["zahajeni"]);
                            }
                            if ((ds.Tables[0].Rows[0]["dokonceni"] is DateTime)
                                && (((DateTime)this.c1DateEditZahajeni.Value) < ((DateTime)this.c1DateEditDokonceni.Value)))
                            {
                                // The finish maximum is the later of the parent's finish and the
                                // object's own finish. Example: a parent finish of 30 Jun and an
                                // own finish of 15 Jul give a maximum of 15 Jul.
                                this.c1DateEditDokonceni.MaxDate = ((DateTime)ds.Tables[0].Rows[0]["dokonceni"]) < maxTerminDok
                                                                                        ? maxTerminDok
                                                                                        : ((DateTime)ds.Tables[0].Rows[0]["dokonceni"]);
                            }
                            if ((this.c1DateEditDokonceni.Value is DateTime)
                                && (((DateTime)this.c1DateEditDokonceni.Value) > ((DateTime)this.c1DateEditZahajeni.Value)))
                            {
                                // The start cannot be moved past the current finish. Likewise, the
                                // next step stops the finish from being moved before the current
                                // start. Both use the values already bound to the controls.
                                this.c1DateEditZahajeni.MaxDate = (DateTime)this.c1DateEditDokonceni.Value;
                            }
                            if ((this.c1DateEditZahajeni.Value is DateTime)
                                && (((DateTime)this.c1DateEditZahajeni.Value) < ((DateTime)this.c1DateEditDokonceni.Value)))
                            {
                                this.c1DateEditDokonceni.MinDate = (DateTime)this.c1DateEditZahajeni.Value;
                            }

                            // A new object gets today as start when today lies inside the
                            // allowed range, otherwise the nearer bound. The dates of a stored
                            // object are kept as they are.
                            if (this.isNew())
                            {
                                // The comparisons are strict, so a bound equal to today changes
                                // nothing. Example: with a start range of 1 Jan to 31 Dec and
                                // today 15 Jun, the start becomes 15 Jun. With a maximum of 1 May,
                                // the start becomes 1 May. With a maximum exactly today, the bound
                                // value is kept.
                                if (this.c1DateEditZahajeni.MaxDate > DateTime.Today &&
                                    this.c1DateEditZahajeni.MinDate < DateTime.Today)
                                {
                                    this.c1DateEditZahajeni.Value = DateTime.Today;
                                }

                                if (this.c1DateEditZahajeni.MaxDate < DateTime.Today)
                                {
                                    this.c1DateEditZahajeni.Value = this.c1DateEditZahajeni.MaxDate;
                                }

                                if (this.c1DateEditZahajeni.MinDate > DateTime.Today)
                                {
                                    this.c1DateEditZahajeni.Value = this.c1DateEditZahajeni.MinDate;
                                }

                                // The same rule is applied to the finish date, using the finish
                                // limits as they were set above. Changing the start here does not
                                // update those limits.
                                if (this.c1DateEditDokonceni.MaxDate > DateTime.Today
                                    && this.c1DateEditDokonceni.MinDate < DateTime.Today)
                                {
                                    this.c1DateEditDokonceni.Value = DateTime.Today;
                                }

                                if (this.c1DateEditDokonceni.MaxDate < DateTime.Today)
                                {
                                    this.c1DateEditDokonceni.Value = this.c1DateEditDokonceni.MaxDate;
                                }

                                if (this.c1DateEditDokonceni.MinDate > DateTime.Today)
                                {
                                    this.c1DateEditDokonceni.Value = this.c1DateEditDokonceni.MinDate;
                                }
                            }
                        }
                    }

                }
                else
                {
                    // Limits from a previously shown object are reset here too.
                    this.c1DateEditZahajeni.MaxDate = new DateTime(9998, 12, 31, 0, 0, 0);
                    this.c1DateEditZahajeni.MinDate = new DateTime(1753, 1, 1, 0, 0, 0);
                    this.c1DateEditDokonceni.MaxDate = new DateTime(9998, 12, 31, 0, 0, 0);
                    this.c1DateEditDokonceni.MinDate = new DateTime(1753, 1, 1, 0, 0, 0);
                    base.BindControl(this.c1DateEditZahajeni, "Value", this.VetaDT, "zahajeni");
                    base.BindControl(this.c1DateEditDokonceni, "Value", this.VetaDT, "dokonceni");
                    base.BindControl(this.c1DateEditPredani, "Value", this.VetaDT, "predani");
                }
                // The parameters page is initialised only when it is the selected tab, and only on
                // this non-wrapper path.
                if (this.tcUdajeObjektu.SelectedTab == this.tpParam)
                {
                    this.InitParametry();
                }
            }
            // When the variant flags schedule data, the date panels are hidden. A firm without a
            // type gets two of them back without the start date, and the handover label and picker
            // are moved into them. Otherwise both are returned to panel6. The Contains checks keep
            // the moves idempotent across repeated calls.
            object HGMData = AktualniV.Varianta.IVar.VratVlastnost("hmg_data");
            if (HGMData is bool && Convert.ToBoolean(HGMData))
            {
                this.panel11.Visible = false;
                this.panel5.Visible = false;
                this.panel4.Visible = false;
                if (RoleFirmy.TypFirmy() == TYP_FIRMY.TF_BEZ_TYPU)
                {
                    this.panel11.Visible = true;
                    this.panel4.Visible = true;
                    this.labelZahajeni.Visible = false;
                    this.c1DateEditZahajeni.Visible = false;
                    if (this.panel6.Controls.Contains(this.label5))
                    {
                        this.panel6.Controls.Remove(this.label5);
                    }
                    if (this.panel6.Controls.Contains(this.c1DateEditPredani))
                    {
                        this.panel6.Controls.Remove(this.c1DateEditPredani);
                    }
                    if (!panel11.Controls.Contains(this.label5))
                    {
                        this.panel11.Controls.Add(this.label5);
                        // The label sits at x=1 with a size of 92×24 in its own panel.
                        this.label5.Location = new Point(1, 0);
                        this.label5.Size = new Size(0x5c, 0x18);
                    }
                    if (!this.panel4.Controls.Contains(this.c1DateEditPredani))
                    {
                        this.panel4.Controls.Add(this.c1DateEditPredani);
                        this.c1DateEditPredani.Location = new Point(0, 0);
                    }
                }
                else
                {
                    if (this.panel11.Controls.Contains(this.label5))
                    {
                        this.panel11.Controls.Remove(this.label5);
                    }
                    if (this.panel4.Controls.Contains(this.c1DateEditPredani))
                    {
                        this.panel4.Controls.Remove(this.c1DateEditPredani);
                    }
                    if (!this.panel6.Controls.Contains(this.label5))
                    {
                        this.panel6.Controls.Add(this.label5);
                        // In panel6 the label sits at x=191 with a size of 77×24, and the picker
                        // sits at x=272.
                        this.label5.Location = new Point(0xbf, 0);
                        this.label5.Size = new Size(0x4d, 0x18);
                    }
                    if (!this.panel6.Controls.Contains(this.c1DateEditPredani))
                    {
                        this.panel6.Controls.Add(this.c1DateEditPredani);
                        this.c1DateEditPredani.Location = new Point(0x110, 0);
                    }
                }
            }
            else
            {
                // Without schedule data every date panel and the start date are shown again. The
                // handover controls are returned to panel6 in case an earlier call moved them.
                this.panel11.Visible = true;
                this.panel5.Visible = true;
                this.panel4.Visible = true;
                this.labelZahajeni.Visible = true;
                this.c1DateEditZahajeni.Visible = true;
                if (this.panel11.Controls.Contains(this.label5))
                {
                    this.panel11.Controls.Remove(this.label5);
                }
                if (this.panel4.Controls.Contains(this.c1DateEditPredani))
                {
                    this.panel4.Controls.Remove(this.c1DateEditPredani);
                }
                if (!this.panel6.Controls.Contains(this.label5))
                {
                    this.panel6.Controls.Add(this.label5);
                    this.label5.Location = new Point(0xbf, 0);
                    this.label5.Size = new Size(0x4d, 0x18);
                }
                if (!this.panel6.Controls.Contains(this.c1DateEditPredani))
                {
                    this.panel6.Controls.Add(this.c1DateEditPredani);
                    this.c1DateEditPredani.Location = new Point(0x110, 0);
                }
            }

            bool BylPrevzatDoRealizace = false;
            // object.Equals compares against a boxed byte, so this branch is taken only when the
            // stored state is a byte 0. An int 0 would not match.
            if (object.Equals(AktVarianta.VratVlastnost("typ_stav"), (byte)0))
            {
                IPrvek PredecessorEtapa = null;
                // A preceding node that is itself a stage counts as taken over into realisation.
                // Otherwise the loop climbs until the parent is a stage, leaving PredecessorEtapa
                // on the element directly below that stage. This requires a stage ancestor to
                // exist.
                if (this.uzelPredchVybrane.TypUzlu == TYP_UZLU.TU_ETAPA)
                {
                    BylPrevzatDoRealizace = true;
                }
                else
                {
                    PredecessorEtapa = this.AktVarianta.VratIPrvek(this.uzelPredchVybrane.KodRStrom, this.uzelPredchVybrane.KodPredchudceRStrom);
                    while (PredecessorEtapa.Parent.TypPrvku != TYP_UZLU.TU_ETAPA)
                    {
                        PredecessorEtapa = PredecessorEtapa.Parent;
                    }
                }

                if (!BylPrevzatDoRealizace)
                {
                    // Reads the object type, performer type and supplier from that element.
                    DataSet prvky_ds = PredecessorEtapa.VratVlastnosti(new String[] { "typ_objektu"
                                                                            ,"k_typ_pkv"
                                                                            ,"k_dodavatel"});

                    // A new object shows the element's object type and an existing one shows its
                    // own. The combo is enabled only while it is bound and is left disabled
                    // afterwards.
                    if (this.isNew())
                    {
                        this.cmbTypObjektu.Enabled = true;
                        this.BindControl(this.cmbTypObjektu,"SelectedIndex",prvky_ds.Tables[0],"typ_objektu");
                        this.cmbTypObjektu.Enabled = false;
                    }
                    else
                    {
                        this.cmbTypObjektu.Enabled = true;
                        this.BindControl(this.cmbTypObjektu, "SelectedIndex", this.VetaDT, "typ_objektu");
                        this.cmbTypObjektu.Enabled = false;
                    }


                    // When that element already has a supplier, the firm and performer-type
                    // lookups become read-only. Otherwise both can be edited.
                    if (prvky_ds.Tables[0].Rows[0]["k_dodavatel"] != DBNull.Value)
                    {
                        this.ucAutoLookUpFirma.ReadOnly = true;
                        this.lookPKV.ReadOnly = true;
                    }
                    else
                    {
                        this.ucAutoLookUpFirma.ReadOnly = false;
                        this.lookPKV.ReadOnly = false;
                    }
                }
                else
                {
                    // Under a stage the combo is bound to the object's own type and, unlike the
                    // other paths, stays enabled.
                    this.cmbTypObjektu.Enabled = true;
                    this.BindControl(this.cmbTypObjektu, "SelectedIndex", this.VetaDT, "typ_objektu");
                    this.ucAutoLookUpFirma.ReadOnly = false;
                    this.lookPKV.ReadOnly = false;
                }
            }
            else
            {
                this.cmbTypObjektu.Enabled = true;
                this.BindControl(this.cmbTypObjektu, "SelectedIndex", this.VetaDT, "typ_objektu");
                this.cmbTypObjektu.Enabled = false;
            }

            // For the price types other than the two dva_s_OP variants, an empty quantity becomes
            // 0 before it is bound. Later a quantity of 0 is raised to 1, so an empty quantity
            // ends up as 1.
            if (this.AktVarianta.TypCeny != TypCeny_Varianta.dva_s_OP &&
                this.AktVarianta.TypCeny != TypCeny_Varianta.dva_s_OP_SDPH &&
                VetaDT.Rows[0]["mnozstvi"] is DBNull)
            {
                VetaDT.Rows[0]["mnozstvi"] = 0m;
            }

            // _blokuj is raised only around binding the quantity box.
            this._blokuj = true;
            this.BindControl(this.ucObjCenySouhrn1.c1BoxMnozstvi, "Value", this.VetaDT, "mnozstvi");
            this._blokuj = false;

            this.BindControl(this.ucObjCenySouhrn1.ucAutoLookUpTextBoxMJ.likeTextBox, "KodX", this.VetaDT, "k_mj");
            // The unit lookup shows its code as its text.
            this.ucObjCenySouhrn1.ucAutoLookUpTextBoxMJ.likeTextBox.Text = this.ucObjCenySouhrn1.ucAutoLookUpTextBoxMJ.likeTextBox.KodX.ToString();
            this.ucObjCenySouhrn1.UIPodleTypuCeny();

            if (this.tcUdajeObjektu.SelectedTab == this.tpZatrideni)
            {
                this.VytvorUCZatrideni();
            }
            // Under the two dva_s_OP price types, an existing object enables grid support. A new
            // object instead gets its price data filled in with a null argument. Every other price
            // type disables grid support.
            if (this.AktVarianta.TypCeny == TypCeny_Varianta.dva_s_OP || this.AktVarianta.TypCeny == TypCeny_Varianta.dva_s_OP_SDPH)
            {
                if (!this.isNew())
                {

                    this.ucKalkVzorec1.kV_Control1.FlexGrid1._boolPiicaSupportEnabled = true;
                }
                else
                {
                    this.ucObjCenySouhrn1.DoplnUdajeProCeny2a3(null);
                }
            }
            else
            {
                this.ucKalkVzorec1.kV_Control1.FlexGrid1._boolPiicaSupportEnabled = false;
            }
            //nastaveni ucDodavatele dle toho, jestli objekt existuje nebo ne
            if (this.isNew())
            {
                this.ucDodavatele1.ucKoefProDod_KV1.kV_Control1.boolPovolitDropDownForm = false;
            }
            else
            {
                this.ucDodavatele1.ucKoefProDod_KV1.kV_Control1.boolPovolitDropDownForm = true;
            }
            this.InicializujAll();

            //zavolej zmenu na DODATCICH
            if (this.tcUdajeObjektu.SelectedTab == this.tabPageDodatky && this.tabPageDodatky.Controls.Count > 0)
            {
                if ((this.tabPageDodatky.Controls[0] as AspeClient.MR.dodatky.Dodatky) != null)
                {
                    AspeClient.MR.dodatky.Dodatky dod = (this.tabPageDodatky.Controls[0] as AspeClient.MR.dodatky.Dodatky);
                    dod._IModulRozpocet = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRozpocet();
                    this.InitDodatky();
                    dod._Prepni(this.uzelVybrane.KodRStrom, this.ZmenaDod);
                    this.ZmenaDod = false;
                }
            }

            try
            {
                // The unit change is raised first, before the price boxes are filled.
                ucObjCenySouhrn1.vyvolejZmenuHodnotyMJ();

                if (RoleFirmy.TypFirmy() != TYP_FIRMY.TF_INVESTOR)
                {
                    // Each total from the second table is shown when it is a decimal and shown as
                    // 0 otherwise.
                    DataRow r = VetaDS.Tables[1].Rows[0];
                    if (r["cena_oc"] != DBNull.Value && r["cena_oc"] is decimal) //typ money -> decimal
                        c1TextBox_OC.Value = (decimal)r["cena_oc"];
                    else
                        c1TextBox_OC.Value = 0;

                    if (r["cena_dph"] != DBNull.Value && r["cena_dph"] is decimal) //typ money -> decimal
                        this.c1TextBox_DPH.Value = ((decimal)r["cena_dph"]);
                    else
                        c1TextBox_DPH.Value = 0;

                    if (r["cena_oc_dph"] != DBNull.Value && r["cena_oc_dph"] is decimal) //typ money -> decimal
                        this.c1TextBox_CenaSDPH.Value = ((decimal)r["cena_oc_dph"]);
                    else
                        c1TextBox_CenaSDPH.Value = 0;

                    if (r["cena_fakturovano"] != DBNull.Value && r["cena_fakturovano"] is decimal) //typ money -> decimal
                        this.c1TextBox_Fakturovano.Value = ((decimal)r["cena_fakturovano"]);
                    else
                        c1TextBox_Fakturovano.Value = 0;

                    if (r["cena_zbyva_fakt"] != DBNull.Value && r["cena_zbyva_fakt"] is decimal) //typ money -> decimal
                        this.c1TextBoxZbyva_Fakt.Value = ((decimal)r["cena_zbyva_fakt"]);
                    else
                        c1TextBoxZbyva_Fakt.Value = 0;

                    if (r["cena_nc"] != DBNull.Value && r["cena_nc"] is decimal) //typ money -> decimal
                        this.c1TextBox_NC.Value = ((decimal)r["cena_nc"]);
                    else
                        c1TextBox_NC.Value = 0;

                    if (r["cena_marze"] != DBNull.Value && r["cena_marze"] is decimal) //typ money -> decimal
                        this.c1TextBox_Marze.Value = ((decimal)r["cena_marze"]);
                    else
                        this.c1TextBox_Marze.Value = 0;

                    if (r["cena_vlastni_vykony"] != DBNull.Value && r["cena_vlastni_vykony"] is decimal) //typ money -> decimal
                        this.c1TextBox_VlastVyk.Value = ((decimal)r["cena_vlastni_vykony"]);
                    else
                        c1TextBox_VlastVyk.Value = 0;

                    if (r["cena_subdodavky"] != DBNull.Value && r["cena_subdodavky"] is decimal) //typ money -> decimal
                        this.c1TextBox_Subd.Value = ((decimal)r["cena_subdodavky"]);
                    else
                        c1TextBox_Subd.Value = 0;

                    if (r["cena_provedeno"] != DBNull.Value && r["cena_provedeno"] is decimal) //typ money -> decimal
                        this.c1TextBox_Prov.Value = ((decimal)r["cena_provedeno"]);
                    else
                        c1TextBox_Prov.Value = 0;

                    if (r["cena_zbyva_prov"] != DBNull.Value && r["cena_zbyva_prov"] is decimal) //decimal
                        this.c1TextBoxZbyva_Prov.Value = ((decimal)r["cena_zbyva_prov"]);
                    else
                        c1TextBoxZbyva_Prov.Value = 0;

                    if (r["cena_sod"] != DBNull.Value && r["cena_sod"] is decimal) //decimal
                        this.c1txtSOD.Value = ((decimal)r["cena_sod"]);
                    else
                        c1txtSOD.Value = 0;

                    if (r["cena_zbv"] != DBNull.Value && r["cena_zbv"] is decimal) //decimal
                        this.c1ExTbCena_zbv.Value = ((decimal)r["cena_zbv"]);
                    else
                        c1ExTbCena_zbv.Value = 0;


                    // The waste cost comes from the first table, not the second.
                    if (this.VetaDS.Tables[0].Rows[0]["cena_odpady"] != DBNull.Value && this.VetaDS.Tables[0].Rows[0]["cena_odpady"] is decimal)
                        this.c1ExTextBoxOdpadyBezDPH.Value = ((decimal)this.VetaDS.Tables[0].Rows[0]["cena_odpady"]);
                    else
                        this.c1ExTextBoxOdpadyBezDPH.Value = 0;

                    // přiřazení počáteční hodnoty reprezentující (c1ExTbCena_OC(bez odpadů) + cena_odpady) kvůli datové vazbě. Testování pomocí .IsChanged nemohlo pracovat, 
                    // jelikož viditelnost DodavkaOC na DetailuGroupBoxu a DetailuPolozkyCelkem je permanentní. WorkAround UI events pro viditelnost controlů.

                    this.c1ExTextBoxCenaSOdpadyBezDPH.Value = ((decimal)this.c1ExTextBoxOdpadyBezDPH.Value + (decimal)this.c1TextBox_OC.Value);


                }
                else
                {
                    // An investor firm sees the same kind of totals in the summary sub-control,
                    // including drawn and remaining amounts and the percentages.
                    DataRow rZhot = VetaDS.Tables[1].Rows[0];
                    if (rZhot["cena_oc"] != DBNull.Value && rZhot["cena_oc"] is decimal) //typ money -> decimal
                        this.ucObjCenySouhrn1.c1TextBoxOC_Celk_Mena.Value = ((decimal)rZhot["cena_oc"]);
                    else
                        this.ucObjCenySouhrn1.c1TextBoxOC_Celk_Mena.Value = 0;

                    if (rZhot["cena_dph"] != DBNull.Value && rZhot["cena_dph"] is decimal) //typ money -> decimal
                        this.ucObjCenySouhrn1.c1TextBoxDPH_Mena.Value = ((decimal)rZhot["cena_dph"]);
                    else
                        this.ucObjCenySouhrn1.c1TextBoxDPH_Mena.Value = 0;

                    if (rZhot["cena_oc_dph"] != DBNull.Value && rZhot["cena_oc_dph"] is decimal) //typ money -> decimal
                        this.ucObjCenySouhrn1.c1TextBoxCenaSDPH_Mena.Value = ((decimal)rZhot["cena_oc_dph"]);
                    else
                        this.ucObjCenySouhrn1.c1TextBoxCenaSDPH_Mena.Value = 0;

                    if (rZhot["cena_zbv"] != DBNull.Value && rZhot["cena_zbv"] is decimal) //decimal
                        this.ucObjCenySouhrn1.cena_zbv.Value = ((decimal)rZhot["cena_zbv"]);//cena_zbv
                    else
                        this.ucObjCenySouhrn1.cena_zbv.Value = 0;

                    if (rZhot["procento_cerpano"] != DBNull.Value && rZhot["procento_cerpano"] is decimal) //decimal
                        this.ucObjCenySouhrn1.proc_fakt.Value = ((decimal)rZhot["procento_cerpano"]);//procento_cerpano
                    else
                        this.ucObjCenySouhrn1.proc_fakt.Value = 0;

                    if (rZhot["procento_zbv"] != DBNull.Value && rZhot["procento_zbv"] is decimal) //typ money -> decimal
                        this.ucObjCenySouhrn1.proc_zbv.Value = ((decimal)rZhot["procento_zbv"]);//procento_zbv
                    else
                        this.ucObjCenySouhrn1.proc_zbv.Value = 0;

                    if (rZhot["cena_cerpano"] != DBNull.Value && rZhot["cena_cerpano"] is decimal) //typ money -> decimal
                        this.ucObjCenySouhrn1.c1TextBoxCerpano_Mena.Value = ((decimal)rZhot["cena_cerpano"]);
                    else
                        this.ucObjCenySouhrn1.c1TextBoxCerpano_Mena.Value = 0;

                    if (rZhot["cena_zbyva_cerpat"] != DBNull.Value && rZhot["cena_zbyva_cerpat"] is decimal) //typ money -> decimal
                        this.ucObjCenySouhrn1.c1TextBoxZbyva_Mena.Value = ((decimal)rZhot["cena_zbyva_cerpat"]);
                    else
                        this.ucObjCenySouhrn1.c1TextBoxZbyva_Mena.Value = 0;

                    if (rZhot["cena_sod"] != DBNull.Value && rZhot["cena_sod"] is decimal) //decimal
                        this.ucObjCenySouhrn1.cena_sod.Value = ((decimal)rZhot["cena_sod"]);
                    else
                        this.ucObjCenySouhrn1.cena_sod.Value = 0;

                    if (this.VetaDS.Tables[0].Rows[0]["cena_odpady"] != DBNull.Value && this.VetaDS.Tables[0].Rows[0]["cena_odpady"] is decimal)
                        this.ucObjCenySouhrn1.c1ExTextBoxOdpadyBezDPH.Value = ((decimal)this.VetaDS.Tables[0].Rows[0]["cena_odpady"]);
                    else
                        this.ucObjCenySouhrn1.c1ExTextBoxOdpadyBezDPH.Value = 0;

                    // přiřazení počáteční hodnoty reprezentující (c1ExTbCena_OC(bez odpadů) + cena_odpady) kvůli datové vazbě. Testování pomocí .IsChanged nemohlo pracovat, 
                    // jelikož viditelnost DodavkaOC na DetailuGroupBoxu a DetailuPolozkyCelkem je permanentní. WorkAround UI events pro viditelnost controlů.

                    this.ucObjCenySouhrn1.c1ExTextBoxCenaSOdpadyBezDPH.Value = ((decimal)this.ucObjCenySouhrn1.c1ExTextBoxOdpadyBezDPH.Value + (decimal)this.ucObjCenySouhrn1.c1TextBoxOC_Celk_Mena.Value);

                }

                // The cast throws if the box does not hold a decimal. The exception is caught
                // below and the quantity default is then skipped. A quantity of 0 is written back
                // as 1, and the change flag is cleared again.
                if ((decimal)this.ucObjCenySouhrn1.c1BoxMnozstvi.Value == 0.0m)
                {
                    VetaDT.Rows[0]["mnozstvi"] = 1;
                    this.AktivujJeZmena(false);
                }

            }
            catch (Exception)
            {
                // On failure only the eleven listed boxes are zeroed, and only for non-investor
                // firms. The SOD, change-value and waste boxes, and every investor box, keep
                // whatever was set before the failure.
                if (RoleFirmy.TypFirmy() != TYP_FIRMY.TF_INVESTOR)
                {
                    c1TextBox_OC.Value = 0;
                    c1TextBox_DPH.Value = 0;
                    c1TextBox_CenaSDPH.Value = 0;
                    c1TextBox_Fakturovano.Value = 0;
                    c1TextBoxZbyva_Fakt.Value = 0;
                    c1TextBox_NC.Value = 0;
                    c1TextBox_Marze.Value = 0;
                    c1TextBox_VlastVyk.Value = 0;
                    c1TextBox_Subd.Value = 0;
                    c1TextBox_Prov.Value = 0;
                    c1TextBoxZbyva_Prov.Value = 0;
                }
            }

            // Archived variants lock the three text fields. In realisation an existing object is
            // locked too, unless its node holds items created by an amendment that is still open.
            // All other cases unlock them.
            if (this.AktVarianta.TypStav == Zakazky_VAR_typ_stav.Archiv)
            {
                //zablokuj necitelne
                textBoxRozpocetZnacka.ReadOnly = true;
                textBoxRozpocetNazev.ReadOnly = true;
                textBoxAngPopis.ReadOnly = true;

            }
            else if ((this.AktVarianta.TypStav == Zakazky_VAR_typ_stav.Realizace && !this.isNew())
                && !this.AktVarianta.UzelObsahujenPRZalozeneNeuzavrenymDodatkem(this.uzelVybrane.KodRStrom))
            {
                ZakazZmenyUdajuVRealizaci();
            }
            else
            {
                this.PovolZmenyUdajuMimoRealizaci();
            }
            if (this.isNew())
            {
                textBoxRozpocetZnacka.Focus();
            }

            // The amendments tab caption depends on the module mode, and a variant that uses
            // construction changes later overrides it with strZmeny.
            if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TORLADOR)
            {
                tabPageDodatky.Text = StringResource.GetString("strZBV");
            }
            else
            {
                tabPageDodatky.Text = StringResource.GetString("strDodatky");
            }
            object zmenyStavby = this.AktVarianta.VratVlastnost("pouzivat_zmeny_stavby");
            // The currency label text defaults to the global parameter and is replaced by txt_mena
            // when the third table has that column. label61 always shows the global currency.
            String _mena = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratGParam().Tables[0].Rows[0]["mena"].ToString();
            if (this.VetaDS.Tables[2].Columns.Contains("txt_mena"))
            {
                _mena = (String)this.VetaDS.Tables[2].Rows[0]["txt_mena"];
            }

            this.label29.Text = _mena;
            this.label61.Text = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratGParam().Tables[0].Rows[0]["mena"].ToString();
            this.label44.Text = _mena;
            this.label62.Text = _mena;
            if ((zmenyStavby is bool) && (bool)zmenyStavby)
            {
                tabPageDodatky.Text = StringResource.GetString("strZmeny");
            }

            // OC becomes editable only for the tri_bez_OP_SDPH price type on a lowest-level
            // object. The same price type on a higher-level object keeps its current ReadOnly
            // state, and every other price type makes OC read-only.
            if (this.vari.TypCeny == TypCeny_Varianta.tri_bez_OP_SDPH) {
                if (this.VratJeObjektNejnizsiUrovne()) {
                    this.c1TextBox_OC.ReadOnly = false;
                }
            } else {
                this.c1TextBox_OC.ReadOnly = true;
            }

            // The change flag is cleared after all bindings, so values set during loading do not
            // count as user edits.
            this.AktivujJeZmena(false);
            if(isNew())
                textBoxRozpocetZnacka.txtBox.Focus();

            // Clearing this flag is the last step before returning. Everything above runs with it
            // set.
            this._boolProbihaInit = false;
            return true;
        }


        /// <summary>
        /// If the user control itself holds focus, focus is moved to the code text box first. The
        /// base EndEdit then runs in every case.
        /// </summary>
        public override void EndEdit()
        {
            if (Focused)
            {
                textBoxRozpocetZnacka.Focus();
            }
            base.EndEdit();
        }

        /// <summary>
        /// Makes the code, name and foreign-name boxes editable. It is used when the lock condition
        /// for realisation does not apply.
        /// </summary>
        private void PovolZmenyUdajuMimoRealizaci()
        {
            textBoxRozpocetZnacka.ReadOnly = false;
            textBoxRozpocetNazev.ReadOnly = false;
            textBoxAngPopis.ReadOnly = false;
        }

        /// <summary>
        /// Makes the same three boxes read-only for an existing object in realisation.
        /// </summary>
        private void ZakazZmenyUdajuVRealizaci()
        {
            textBoxRozpocetZnacka.ReadOnly = true;
            textBoxRozpocetNazev.ReadOnly = true;
            textBoxAngPopis.ReadOnly = true;
        }
    }
}
