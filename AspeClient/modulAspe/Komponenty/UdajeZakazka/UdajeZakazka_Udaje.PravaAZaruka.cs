/*
 * Event handlers and helpers for the job/variant data control, all working on the shared state of
 * the owning `hlavni` object: its datasets (`_dsUdajeVar`, `_dsUdajeSave`, `_dsUdaje`), its
 * `_var`/`_zak` nodes and its initialisation and fictitious-variant flags. The two variant date
 * pickers are kept in order, either by clamping or by restoring the stored value with a message.
 * The warranty fields derive the `c1dateTimeZarukaDo` date from the handover date plus a month
 * count. Partner dialogs write chosen codes into row 0 of `r_zakazky`. The two flag checkboxes
 * write to the database at once through SQL instead of going through the save dataset. Most user
 * edits end in `AktivujJeZmena` or `AktivujJeZmenaVar`, which marks the data as changed for a
 * later save.
 */
#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;
using C1.Win.C1Input;
using C1.Win.C1FlexGrid;
using AspeClient.SdileneCtrls.Expander;
namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
  public partial class UdajeZakazka_Udaje : AspeClient.Tools.AspeBaseControl
  {
    /// <summary>
    /// Keeps the `Dokonceni` picker from going earlier than the `Zahajeni` picker. Example:
    /// `Zahajeni` is 10 March and the user enters 1 March. For a fictitious variant the picker is
    /// moved to 10 March. Otherwise the `dokonceni` value from `_dsUdajeVar` is put back and a
    /// message is shown.
    /// </summary>
    private void c1dateTimePickerDokonceniVarianta_Validated( object sender, EventArgs e )
    {
      // While `hlavni` is loading values into the pickers, validation must not count them as user
      // edits.
      if ( this.hlavni._boolProbihaInicializace )
        return;
      // A cleared picker is refilled rather than left empty. It gets `Zahajeni` when that lies
      // after today, otherwise today. Example: today 5 May and `Zahajeni` 20 May gives 20 May;
      // `Zahajeni` 1 May gives 5 May.
      if ( !this.c1dateTimePickerDokonceniVarianta.ValueIsDbNull )
      {
        if ( DateTime.Compare( (DateTime) this.c1dateTimePickerDokonceniVarianta.Value, (DateTime) this.c1dateTimePickerZahajeniVarianta.Value ) < 0 )
        {
          if ( this.hlavni._boolJeFiktivniVar )
          {
            this.c1dateTimePickerDokonceniVarianta.Value = this.c1dateTimePickerZahajeniVarianta.Value;          
           }
          else
          {
            string text = StringResource.GetString( "strDatumJeVetsiNez2" );
            string caption = "Aspe";
            // The rejected date is replaced only when a stored value exists; with DBNull in the
            // dataset the picker keeps what the user typed while the message is shown.
            if (this.hlavni._dsUdajeVar.Tables[0].Rows[0]["dokonceni"] != DBNull.Value)
              this.c1dateTimePickerDokonceniVarianta.Value = (object) (DateTime) this.hlavni._dsUdajeVar.Tables[0].Rows[0]["dokonceni"];
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBox.Show( text, caption, buttons, MessageBoxIcon.Hand );
            // Returning here skips `AktivujJeZmenaVar` and `zmenaDokonceni`, so a rejected date
            // neither marks the variant as changed nor reaches `hlavni`.
            return;
          }
        }
      }
      else if ( DateTime.Compare( (DateTime) this.c1dateTimePickerZahajeniVarianta.Value, DateTime.Now.Date ) > 0 )
        this.c1dateTimePickerDokonceniVarianta.Value = this.c1dateTimePickerZahajeniVarianta.Value;
      else
        this.c1dateTimePickerDokonceniVarianta.Value = (object) DateTime.Now.Date;

      // Reached for an accepted, clamped or refilled date; the final picker value is what
      // `zmenaDokonceni` receives.
      hlavni.AktivujJeZmenaVar(true);
      hlavni.zmenaDokonceni((DateTime)this.c1dateTimePickerDokonceniVarianta.Value);
    }

    

    /// <summary>
    /// Mirror of the `Dokonceni` handler: `Zahajeni` must not be later than `Dokonceni`. For a
    /// fictitious variant it is the `Dokonceni` picker that is moved forward to the new `Zahajeni`,
    /// not `Zahajeni` that is reverted.
    /// </summary>
    private void c1dateTimePickerZahajeniVarianta_Validated( object sender, EventArgs e )
    {
      if ( this.hlavni._boolProbihaInicializace )
        return;
      // When cleared, `Zahajeni` takes the `Dokonceni` date if that is already past, otherwise
      // today. So a refilled value is never after `Dokonceni` when `Dokonceni` is in the past.
      if ( !this.c1dateTimePickerZahajeniVarianta.ValueIsDbNull )
      {
        if ( DateTime.Compare( (DateTime) this.c1dateTimePickerZahajeniVarianta.Value, (DateTime) this.c1dateTimePickerDokonceniVarianta.Value ) > 0 )
        {
          if ( this.hlavni._boolJeFiktivniVar )
          {
            this.c1dateTimePickerDokonceniVarianta.Value = this.c1dateTimePickerZahajeniVarianta.Value; 
           }
          else
          {
            string text = StringResource.GetString( "strDatumJeVetsiNez" );
            string caption = "Aspe";
            // Restores the stored `zahajeni` only when it is not DBNull, then shows the message
            // and returns without notifying `hlavni`.
            if (this.hlavni._dsUdajeVar.Tables[0].Rows[0]["zahajeni"] != DBNull.Value)
              this.c1dateTimePickerZahajeniVarianta.Value = (object) (DateTime) this.hlavni._dsUdajeVar.Tables[0].Rows[0]["zahajeni"];
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBox.Show( text, caption, buttons, MessageBoxIcon.Hand );
            return;
          }
        }
      }
      else if ( DateTime.Compare( (DateTime) this.c1dateTimePickerDokonceniVarianta.Value, DateTime.Now.Date ) < 0 )
        this.c1dateTimePickerZahajeniVarianta.Value = this.c1dateTimePickerDokonceniVarianta.Value;
      else
        this.c1dateTimePickerZahajeniVarianta.Value = (object) DateTime.Now.Date;

       // Runs after any accepted or adjusted value; `hlavni.zmenaZahajeni` gets the date now shown
       // in the picker.
       hlavni.AktivujJeZmenaVar(true);
      hlavni.zmenaZahajeni((DateTime)this.c1dateTimePickerZahajeniVarianta.Value);
    }

    private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      this.SpustiExterniAplikaci();
    }

    /// Founds the root and sends parameters for application
    private void SpustiExterniAplikaci()
    {
      // Precondition: `_var` or one of its ancestors must be an `IZakazka`, because this loop has
      // no other exit than finding one.
      IPrvek prvek = this.hlavni._var;
      while (!(prvek is IZakazka))
      {
        prvek = prvek.Parent;
      }
      // The URL is asked from the variant node with the key `stavba` and the job's `Znacka`; an
      // empty string is treated as "no record".
      string url = this.hlavni._var.VratUrlTELDAREL("stavba", ((IZakazka)prvek).Znacka);
      if (!url.Equals(""))
      {
        // With `UseShellExecute` the URL is handed to the shell, so whatever program is registered
        // for it opens it.
        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url)
        {
          UseShellExecute = true,
          WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal
        });
      }
      else
      {
        // Information message only; nothing is started when no URL came back.
        MessageBox.Show(StringResource.GetString("strNoRecord"), StringResource.GetString("strInfo"), MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    /// <summary>
    /// Sets which fields are editable. The `povolit` argument drives `button1` and the two
    /// dropdowns, and the variant state (`TypStav`) drives the rest. The single-user check
    /// (`JeToSingl`) comes after the `povolit` check, so in that mode `button1` always ends
    /// disabled.
    /// </summary>
    public void povolEnabledPrideleniPrav(bool povolit)
    {
      bool jeToSlgl = SdileneObjekty.ModulASPESpravce.JeToSingl;
      if (!povolit)
      {
        this.button1.Enabled = !povolit;
      }
      if (jeToSlgl)
      {
        this.button1.Enabled = false;
      }
      // These two follow `povolit`, but for an ended variant both are switched back on below,
      // whatever `povolit` was.
      dropDownKontakty.Enabled = povolit;
      dropDownZaruka.Enabled = povolit;
      // With no variant loaded (new job), only `button1` and the two dropdowns are touched; all
      // other fields keep their current state.
      if (hlavni._var != null)
      {
        // Ended variant: variant-level fields and their labels are locked. The contacts and
        // warranty dropdowns and the job-level fields listed at the end stay enabled.
        if (hlavni._var.TypStav == Zakazky_VAR_typ_stav.ukoncena)
        {
          dropDownKontakty.Enabled = true;
          textBoxAnglickyNazev.Enabled = false;
          textBoxPopisTypuZakazky.Enabled = false;
          textBoxEviCisloRenvevo.Enabled = false;
          ucAutoLookUp_Investor.Enabled = false;
          ucAutoLookUpTextBox1.buttonVyber.Enabled = false;
          ucAutoLookUpTextBox1.likeTextBox.Enabled = false;
          ucAutoLookUp_GenProj.Enabled = false;
          ucAutoLookUpTextBox2.buttonVyber.Enabled = false;
          ucAutoLookUpTextBox2.likeTextBox.Enabled = false;
          linkLabel1.Enabled = false;
          textBoxZnackaVarianta.Enabled = false;
          textBoxNazevVarianta.Enabled = false;
          comboBoxTypCeny.Enabled = false;
          textBoxPopisTypuVar.Enabled = false;
          c1dateTimePickerZahajeniVarianta.Enabled = false;
          c1dateTimePickerDokonceniVarianta.Enabled = false;
          groupBox2.Enabled = false;
          checkBoxKontrolovatCasy.Enabled = false;
          c1NumericEditKoef.Enabled = false;
          dropDownZaruka.Enabled = true;
          c1dateTimeDatumPredani.Enabled = false;
          aspeTextBox1.Enabled = false;
          c1dateTimeZarukaDo.Enabled = false;
          label8.Enabled = false;
          labelEvidCisloDorrivo.Enabled = false;
          label5.Enabled = false;
          label6.Enabled = false;
          label38.Enabled = false;
          label39.Enabled = false;
          labelDokumenty.Enabled = false;
          label35.Enabled = false;
          label33.Enabled = false;
          label15.Enabled = false;
          label36.Enabled = false;
          labelZahajeni.Enabled = false;
          label31.Enabled = false;
          label29.Enabled = false;
          label9.Enabled = false;
          label10.Enabled = false;
          label11.Enabled = false;

          //pole aktivni i kdyz je varianta ukoncena
       
          textBoxZnackaZakazka.Enabled = true;
          textBoxNazevZakazky.Enabled = true;
          // `textBoxAnglickyNazev` was disabled a few lines above; this later assignment wins, so
          // for an ended variant it ends enabled.
          textBoxAnglickyNazev.Enabled = true;
          ucAutoLookSR_Dodavatel.Enabled = true;
          ucAutoLookUp_ZastupceDodavatele.Enabled = true;
          c1NumericEditKurz.Enabled = true;
        }
        else
        {
          // Active variant: the fields locked for an ended variant are re-enabled here, except
          // where the code below decides case by case.
          textBoxAnglickyNazev.Enabled = true;
          textBoxPopisTypuZakazky.Enabled = true;
          textBoxEviCisloRenvevo.Enabled = true;
          ucAutoLookUp_Investor.Enabled = true;
          ucAutoLookUpTextBox1.buttonVyber.Enabled = true;
          ucAutoLookUpTextBox1.likeTextBox.Enabled = true;
          ucAutoLookUp_GenProj.Enabled = true;
          ucAutoLookUpTextBox2.buttonVyber.Enabled = true;
          ucAutoLookUpTextBox2.likeTextBox.Enabled = true;
          linkLabel1.Enabled = true;
          textBoxZnackaVarianta.Enabled = true;
          textBoxNazevVarianta.Enabled = true;

          // The price-type combo is locked only for a saved variant (row with a `kod`) for which
          // `VariantaSNasledniky()` returns true. An unsaved variant without `kod` keeps it
          // editable.
          if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["kod"] != DBNull.Value)
          {
            if (VariantaSNasledniky())
            {
              comboBoxTypCeny.Enabled = false;
            }
            else
            {
              comboBoxTypCeny.Enabled = true;
            }
          }
          else
          {
            comboBoxTypCeny.Enabled = true;
          }

          textBoxPopisTypuVar.Enabled = true;
          c1dateTimePickerZahajeniVarianta.Enabled = true;
          groupBox2.Enabled = true;
          // `checkBoxKontrolovatCasy` is editable only for a fictitious variant.
          if (hlavni._boolJeFiktivniVar) checkBoxKontrolovatCasy.Enabled = true; else checkBoxKontrolovatCasy.Enabled = false;
          c1NumericEditKoef.Enabled = true;
          c1dateTimeDatumPredani.Enabled = true;
          aspeTextBox1.Enabled = true;
          c1dateTimeZarukaDo.Enabled = true;
          label8.Enabled = true;
          labelEvidCisloDorrivo.Enabled = true;
          label5.Enabled = true;
          label6.Enabled = true;
          label38.Enabled = true;
          label39.Enabled = true;
          labelDokumenty.Enabled = true;
          label35.Enabled = true;
          label33.Enabled = true;
          label15.Enabled = true;
          label36.Enabled = true;
          labelZahajeni.Enabled = true;
          label31.Enabled = true;
          label29.Enabled = true;
          label9.Enabled = true;
          label10.Enabled = true;
          label11.Enabled = true;
        }
      }
    }

    /// <summary>
    /// Height rule for `dropDownFinRek`, the same as in `dropDownFinRek_StatusChanged`. If both it
    /// and `dropDownCerpano` are expanded it gets its full `ExpandedHeight`; if only
    /// `dropDownFinRek` is expanded it is 76 px shorter. When `dropDownFinRek` is collapsed nothing
    /// is changed.
    /// </summary>
    private void dropDownPanel2_StatusChanged(object sender, AspeExpanderEventArgs e)
    {
      if ((dropDownCerpano.Expanded == true) & (dropDownFinRek.Expanded == true))
      {
        this.dropDownFinRek.Height = this.dropDownFinRek.ExpandedHeight;
      }
      else if ((dropDownCerpano.Expanded == false) & (dropDownFinRek.Expanded == true))
      {
        this.dropDownFinRek.Height = this.dropDownFinRek.ExpandedHeight - 76;
      }
    }

    /// <summary>
    /// Same rule for `dropDownCena` against `dropDownPanel3`, with a 32 px reduction when only
    /// `dropDownCena` is expanded; matches `dropDownCena_StatusChanged`.
    /// </summary>
    private void dropDownPanel3_StatusChanged(object sender, AspeExpanderEventArgs e)
    {
      if ((dropDownPanel3.Expanded == true) & (dropDownCena.Expanded == true))
      {
        this.dropDownCena.Height = this.dropDownCena.ExpandedHeight;
      }
      else if ((dropDownPanel3.Expanded == false) & (dropDownCena.Expanded == true))
      {
        this.dropDownCena.Height = this.dropDownCena.ExpandedHeight - 32;
      }
    }

    /// <summary>
    /// Picks the partner representative in the partner dialog. The company role decides the
    /// columns: for `dodavatel`, `k_zast_dod` and `k_dodavatel` are used, otherwise `k_zast_inv`
    /// and `k_investor`. The current code preselects the row, and the partner code sets the
    /// dialog's default partner.
    /// </summary>
    private void ucAutoLookUpTextBox1_OnThreeDotButtonClick(object sender)
    {
      using (AspeClient.modulCiselniky.frmCisPartneriKO oPartnery = new AspeClient.modulCiselniky.frmCisPartneriKO())
      {
        object oData = null;
        //Nastavi defaultni hodnotu u pole zastupce dodavatele, pokud se zadala hodnota
        if (AspeClient.Tools.RoleFirmy.TypFirmy() == TYP_FIRMY.dodavatel)
          oData = (hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["k_zast_dod"]);
        else
          oData = (hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["k_zast_inv"]);

        // -1 stands for "no representative"; it stays -1 when the column is DBNull.
        int intKodVstup = -1;
        int intKod = -1;
        if (oData != DBNull.Value)
        {
          // Direct unboxing, so the column must hold an `int` value.
          intKod = (int)oData;
          intKodVstup = intKod;
          oPartnery.pgsCisPartneriKO1.KodVety = intKodVstup;
        }

        if (AspeClient.Tools.RoleFirmy.TypFirmy() == TYP_FIRMY.dodavatel)
          oData = (hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["k_dodavatel"]);
        else
          oData = (hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["k_investor"]);

        int iKodPartneraDefault = -1;
        if (oData != DBNull.Value)
        {
          iKodPartneraDefault = (int)oData;
          oPartnery.pgsCisPartneriKO1.KodPartneraDefault = iKodPartneraDefault;
        }
        if (oPartnery.ShowDialog() == DialogResult.OK)
        {
          intKodVstup = oPartnery.pgsCisPartneriKO1.KodVety;
          // Example: stored 12 and the dialog returns 12, nothing is written. It returns 15, then
          // 15 is written. It returns -1, nothing is written, so this dialog cannot clear the
          // field.
          if (intKod != intKodVstup && intKodVstup != -1)
          {
            if (AspeClient.Tools.RoleFirmy.TypFirmy() == TYP_FIRMY.dodavatel)
              hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["k_zast_dod"] = intKodVstup;
            else
              hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["k_zast_inv"] = intKodVstup;

            hlavni.AktivujJeZmena(true);
            // `NastavZastupceInvestora` is called for both roles, after the code is already in the
            // save dataset.
            NastavZastupceInvestora(intKodVstup);
          }
        }
      }
    }

    /// <summary>
    /// Same flow as the previous handler for the designer representative (`k_zast_projektant`),
    /// with `k_projektant` as the default partner and no role switch.
    /// </summary>
    private void ucAutoLookUpTextBox2_OnThreeDotButtonClick(object sender)
    {
      using (AspeClient.modulCiselniky.frmCisPartneriKO oPartnery = new AspeClient.modulCiselniky.frmCisPartneriKO())
      {
        object oData = null;
        oData = (hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["k_zast_projektant"]);
        int intKodVstup = -1;
        int intKod = -1;
        if (oData != DBNull.Value)
        {
          intKod = (int)oData;
          intKodVstup = intKod;
          oPartnery.pgsCisPartneriKO1.KodVety = intKodVstup;
        }

          oData = (hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["k_projektant"]);

        int iKodPartneraDefault = -1;
        if (oData != DBNull.Value)
        {
          iKodPartneraDefault = (int)oData;
          oPartnery.pgsCisPartneriKO1.KodPartneraDefault = iKodPartneraDefault;
        }
        if (oPartnery.ShowDialog() == DialogResult.OK)
        {
          intKodVstup = oPartnery.pgsCisPartneriKO1.KodVety;
          if (intKod != intKodVstup && intKodVstup != -1)
          {
            hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["k_zast_projektant"] = intKodVstup;

            hlavni.AktivujJeZmena(true);
            NastavZastupceProjektant(intKodVstup);
          }
        }
      }
    }

    /// <summary>
    /// Any text change in the warranty months box marks the job as changed, even before the
    /// warranty end date is recomputed.
    /// </summary>
    private void aspeTextBox1_TextChanged(object sender, EventArgs e)
    {
      hlavni.AktivujJeZmena(true);

    }

    /// <summary>
    /// Controls the enter and changes None object, to value 0
    /// </summary>
    void aspeTextBox1_KeyDown(object sender, KeyEventArgs e)
    {
      // On Enter with a valid number (not -1), the warranty end date is recomputed at once instead
      // of waiting for validation. Text equal to `DBNull.Value.ToString()` is first replaced by
      // "0".
      if (aspeTextBox1.IntValue != -1)
        if (e.KeyCode == Keys.Enter)
        {
          if (aspeTextBox1.Text == DBNull.Value.ToString())
            aspeTextBox1.Text = "0";

          // Compared as text with the stored `doba_zaruky`, so pressing Enter on an unchanged
          // value does nothing.
          if (aspeTextBox1.Text != hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["doba_zaruky"].ToString())
          {
            if (!c1dateTimeDatumPredani.ValueIsDbNull)
            {
              // Example: handover date 15 Jan, 24 months, gives a warranty end on 15 Jan two years
              // later. A negative count is reset to "0", and the end date is recomputed from the
              // reset text.
              if (Convert.ToInt32(aspeTextBox1.IntValue) >= 0)
                c1dateTimeZarukaDo.Value = ((DateTime)c1dateTimeDatumPredani.Value).AddMonths(Convert.ToInt32(aspeTextBox1.IntValue));
              else
              { aspeTextBox1.Text = "0";
              c1dateTimeZarukaDo.Value = ((DateTime)c1dateTimeDatumPredani.Value).AddMonths(Convert.ToInt32(aspeTextBox1.IntValue));
              }
            }

            hlavni.AktivujJeZmena(true);
          }
        }
    }

    /// <summary>
    /// Focusing the parent takes focus away from the field being edited, which fires that field's
    /// Leave and validation events.
    /// </summary>
    private void tableLayoutPanel1_Click(object sender, EventArgs e)
    {
      this.Parent.Focus();
    }

    /// <summary>
    /// Writes the `archivovat` flag straight to the database. The update hits every `r_zakazky_var`
    /// row whose `k_zakazka` is the current job's code, so all variants of the job, and no change
    /// flag is set. Checking it also reloads `_dsSpravce` for the variant.
    /// </summary>
    private void chbArchivovat_CheckedChanged(object sender, EventArgs e)
    {
      // Ignores changes made while data is being shown in the control.
      if (probihaZobrazeniDat)
        return;

      // Guard for the event raised by this handler's own `Checked = false` below; it consumes the
      // flag once and stops.
      if (this.NastavujiFalse)
      {
        this.NastavujiFalse = false;
        return;
      }

      if (hlavni._var != null) // nesmi byt pri nove variante bez kodu
      {
        if (this.chbArchivovat.Checked)
        {
          this.hlavni._var.ProvedObecnyPrikaz("UPDATE r_zakazky_var SET archivovat = 1 WHERE k_zakazka = " + hlavni._zak.KodVety, "r_zakazky_var");
          _dsSpravce = SdileneObjekty.ModulASPESpravce.VratSpravce(hlavni._var.KodVety, TYP_UZLU.var);
        }
        else
          this.hlavni._var.ProvedObecnyPrikaz("UPDATE r_zakazky_var SET archivovat = 0 WHERE k_zakazka = " + hlavni._zak.KodVety, "r_zakazky_var");
      }
      else
      {
        // The guard must be set before unchecking, because setting `Checked` raises
        // `CheckedChanged` again synchronously.
        this.NastavujiFalse = true;
        MessageBox.Show(this, StringResource.GetString("strSaveArchivace"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        this.chbArchivovat.Checked = false;
      }
    }


    /// <summary>
    /// Leaving the handover date with a value enables the warranty fields. It makes that date the
    /// lower bound of `ZarukaDo` and resets `ZarukaDo` to it, replacing any earlier end date.
    /// Leaving it empty clears and disables both warranty fields.
    /// </summary>
    private void c1dateTimeDatumPredani_Leave(object sender, EventArgs e)
    {
      if (!c1dateTimeDatumPredani.ValueIsDbNull)
      {
        this.c1dateTimeZarukaDo.Enabled = true;
        c1dateTimeZarukaDo.MinDate = (DateTime)c1dateTimeDatumPredani.Value;
        //Visual for automat set to ZarukaDo datetimepicker, when quiting new date for DatumPredani
        c1dateTimeZarukaDo.Value = (DateTime)c1dateTimeDatumPredani.Value;
        this.aspeTextBox1.Enabled = true;
      }
      else
      {
        this.c1dateTimeZarukaDo.Value = null;
        this.c1dateTimeZarukaDo.Enabled = false;
        this.aspeTextBox1.Text = "";
        aspeTextBox1.Enabled = false;
      }
    }

    /// <summary>
    /// Acts only when `ZarukaDo` was left empty. With a handover date it is filled with that date
    /// and the month count set to "0" (0 months means end equals handover). Without one the field
    /// stays empty.
    /// </summary>
    private void c1dateTimeZarukaDo_Leave(object sender, EventArgs e)
    {
      if (c1dateTimeZarukaDo.ValueIsDbNull)
      {
        if (!c1dateTimeDatumPredani.ValueIsDbNull)
        {
          c1dateTimeZarukaDo.MinDate = (DateTime)c1dateTimeDatumPredani.Value;
          //Visual for automat set to ZarukaDo datetimepicker
          c1dateTimeZarukaDo.Value = (DateTime)c1dateTimeDatumPredani.Value;
          this.aspeTextBox1.Text = "0";
        }
        else
        {
          // Drops the lower bound taken from an earlier handover date.
          c1dateTimeZarukaDo.MinDate = DateTimePicker.MinimumDateTime;
          c1dateTimeZarukaDo.Value = null;
          this.aspeTextBox1.Text = "";
        }
      }
    }

    /// <summary>
    /// Only ever disables; the fields are re-enabled in `c1dateTimeDatumPredani_Leave` once a
    /// handover date exists.
    /// </summary>
    private void disableZaruka()
    {
      if (c1dateTimeDatumPredani.ValueIsDbNull)
      {
        this.aspeTextBox1.Enabled = false;
        this.c1dateTimeZarukaDo.Enabled = false;
      }
    }

    private void aspeTextBox1_Enter(object sender, EventArgs e)
    {
      disableZaruka();
    }

    /// <summary>
    /// Selecting everything on click lets a new number replace the old one when typed.
    /// </summary>
    private void aspeTextBox1_Click(object sender, EventArgs e)
    {
      this.aspeTextBox1.SelectAll();
    }

    private void dropDownCena_StatusChanged(object sender, AspeExpanderEventArgs e)
    {
      if ((dropDownPanel3.Expanded == true) & (dropDownCena.Expanded == true))
      {
        this.dropDownCena.Height = this.dropDownCena.ExpandedHeight;
      }
      else if ((dropDownPanel3.Expanded == false) & (dropDownCena.Expanded == true))
      {
        this.dropDownCena.Height = this.dropDownCena.ExpandedHeight - 32;
      }
    }

    /// <summary>
    /// Same height rule as `dropDownPanel2_StatusChanged`, so toggling either expander gives
    /// `dropDownFinRek` the same height.
    /// </summary>
    private void dropDownFinRek_StatusChanged(object sender, AspeExpanderEventArgs e)
    {
      if ((dropDownCerpano.Expanded == true) & (dropDownFinRek.Expanded == true))
      {
        this.dropDownFinRek.Height = this.dropDownFinRek.ExpandedHeight;
      }
      else if ((dropDownCerpano.Expanded == false) & (dropDownFinRek.Expanded == true))
      {
        this.dropDownFinRek.Height = this.dropDownFinRek.ExpandedHeight - 76;
      }
    }

    /// <summary>
    /// Event volani click btnHistorie, kedy sa zobrazi form.
    /// </summary>
    private void btnHistorie_Click(object sender, EventArgs e)
    {
      // History rows come from the first table of the dataset returned by
      // `_zak.VratHistoriiOdeslaniKeKontrole`. Each row must have `datum`, `jmeno` and `stav`
      // columns.
      DataSet dsHistoria = hlavni._zak.VratHistoriiOdeslaniKeKontrole();

      string text = string.Empty;

      // Header `znacka-nazev` from the job row, trimmed; with no history rows the text shown is
      // only this header.
      text = hlavni._dsUdaje.Tables[0].Rows[0]["znacka"].ToString().Trim() + "-" + hlavni._dsUdaje.Tables[0].Rows[0]["nazev"].ToString().Trim() + "\n\n";

      foreach (DataRow dr in dsHistoria.Tables[0].Rows)
      {
        text = text + StringResource.GetString("strDatumM") + ": " + dr["datum"].ToString() + "\n";
        text = text + StringResource.GetString("strUzivateM") + ": " + dr["jmeno"].ToString() + "\n \n";
        text = text + StringResource.GetString("strZmenaM") + ": " + (Convert.ToInt32(dr["stav"]) == 1 ? StringResource.GetString("strHistorieOdeslani") : StringResource.GetString("strHistorieOdeslani")) + "\n";
        // Each history row becomes a block of date, user and change lines closed by a separator
        // line.
        text = text + "--------------------------------------------------------------------------------------------------------------------\n";
      }
      AspeClient.MsgTextBox frm = new AspeClient.MsgTextBox();
      frm.ShowDialog( StringResource.GetString("strPrehledHistorie"), text, true );
    }

    /// <summary>
    /// Validates the month count against the handover date. With no handover date only the change
    /// flag is set. A negative value is reset to 0, the end date becomes the handover date, and
    /// `e.Cancel` keeps focus in the box.
    /// </summary>
    private void aspeTextBox1_Validating(object sender, CancelEventArgs e)
    {
      if (!c1dateTimeDatumPredani.ValueIsDbNull)
      {
        if (Convert.ToInt32(aspeTextBox1.IntValue) >= 0)
        {
          int aspoň_jednou = Convert.ToInt32(aspeTextBox1.IntValue);
          // Accepted range is 0 through 1199 months, since negative values were already sent to
          // the else branch. Values of 1200 or more show a message and cancel without marking a
          // change.
          if (aspoň_jednou > -1200 && aspoň_jednou < 1200)
          {
            try
            {
              // `AddMonths` clamps to the end of a shorter month: handover 31 Jan plus 1 gives the
              // last day of February. It throws `ArgumentOutOfRangeException` past the `DateTime`
              // range, which the catch turns into a message and a cancel.
              c1dateTimeZarukaDo.Value = ((DateTime)c1dateTimeDatumPredani.Value).AddMonths(aspoň_jednou);
            }
            catch (ArgumentOutOfRangeException)
            {
              var format = StringResource.GetString("strDatumZarukyMusiBytVRozmeziXAzY");
              var range = string.Format(format, DateTime.MinValue.Date.ToShortDateString(), DateTime.MaxValue.Date.ToShortDateString());
              MessageBox.Show(range, StringResource.GetString("strASPE"), MessageBoxButtons.OK);
              e.Cancel = true;
            }
          }
          else
          {
            MessageBox.Show(StringResource.GetString("strHodnotaPocetMesicuZarukyMusiBytDo1200"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);
            e.Cancel = true;
            return;
          }
        }
        else
        {
          aspeTextBox1.Text = "0";
          c1dateTimeZarukaDo.Value = ((DateTime)c1dateTimeDatumPredani.Value).AddMonths(Convert.ToInt32(aspeTextBox1.IntValue));
          e.Cancel = true;
          return;
        }
      }
      hlavni.AktivujJeZmena(true);
    }

    
    /// <summary>
    /// Event volani ucAutoLookUP_Kontakty_Leave, kedy sa title=AutoLoutTextBox smaze po opusteni pola.
    /// </summary>
    private void ucAutoLookUP_Kontakty_Leave(object sender, EventArgs e)
    {
        // Clears the typed text when no code is selected (`KodX` string null or empty), so text
        // without a matching record is not left in the field. A `NullReferenceException` inside,
        // such as from a null `KodX`, is caught and the text is left as it is.
        try
        {
        if (String.IsNullOrEmpty(((AspeClient.modulCiselniky.ucAutoLookUpTextBox)sender).likeTextBox.KodX.ToString()))
        {
            ((AspeClient.modulCiselniky.ucAutoLookUpTextBox)sender).likeTextBox.Text = "";
        }
        }
        catch(NullReferenceException)
        {
        }
    }

    private void label46_Click( object sender, EventArgs e )
    {

    }

    /// <summary>
    /// Same pattern as `chbArchivovat_CheckedChanged`, with its own guard flag, for the
    /// `ke_kontrole` flag. Here the update touches only the `r_zakazky_var` row whose `kod` is the
    /// current variant's code.
    /// </summary>
    private void chbKeKontrole_CheckedChanged(object sender, EventArgs e)
    {
      if (probihaZobrazeniDat)
        return;

      if (this.NastavujiFalseKeKontrole)
      {
        this.NastavujiFalseKeKontrole = false;
        return;
      }

      if (hlavni._var != null) // nesmi byt pri nove variante bez kodu
      {
        if (this.chbKeKontrole.Checked)
        {
          //30298: varianta >> Přidat pole Ke kontrole
          this.hlavni._var.ProvedObecnyPrikaz("UPDATE r_zakazky_var SET ke_kontrole = 1 WHERE kod = " + hlavni._var.KodVety, "r_zakazky_var");
          _dsSpravce = SdileneObjekty.ModulASPESpravce.VratSpravce(hlavni._var.KodVety, TYP_UZLU.var);
        }
        else
          //30298: varianta >> Přidat pole Ke kontrole
          this.hlavni._var.ProvedObecnyPrikaz("UPDATE r_zakazky_var SET ke_kontrole = 0 WHERE kod = " + hlavni._var.KodVety, "r_zakazky_var");
      }
      else
      {
        // Guard set before unchecking so the re-raised event is consumed; the message text is the
        // same one used for archiving.
        this.NastavujiFalseKeKontrole = true;
        MessageBox.Show(this, StringResource.GetString("strSaveArchivace"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        this.chbKeKontrole.Checked = false;
      }
    }

    /// <summary>
    /// Pole, kam se da vyplnit odkaz na exernit DMS, napr. tam, kde je v externim dms ulozena dokumetnace k teto zakazce/variante
    /// </summary>
    private void pictureBoxOdkaz_Click( object sender, EventArgs e )
    {
      // The dialog is prefilled only when both the label text and the first link's `LinkData` are
      // non-blank; otherwise it opens empty.
      modulAspe.Komponenty.UdajeZakazka.Odkaz.frmOdkaz frmOdkaz = null;
      string stranka = linkLabelOdkaz.Text;
      string url = "";

      if (linkLabelOdkaz.Links.Count > 0 &&
        linkLabelOdkaz.Links[0].LinkData != null)
        url = linkLabelOdkaz.Links[0].LinkData.ToString();

      if (!string.IsNullOrWhiteSpace(stranka) &&
        !string.IsNullOrWhiteSpace(url))
      {
        frmOdkaz = new Odkaz.frmOdkaz(stranka, url);
      }
      else
      {
        frmOdkaz = new Odkaz.frmOdkaz();
      }

      if (frmOdkaz.ShowDialog() == DialogResult.OK)
      {
        // Both address and text filled: the label shows the text and gets one link covering all of
        // it. Both exactly empty: the label is reset to the `linkLabelOdkazText` placeholder in
        // dark gray. Any other combination changes nothing and sets no change flag.
        if (!string.IsNullOrWhiteSpace(frmOdkaz.Address) &&
          !string.IsNullOrWhiteSpace(frmOdkaz.AddressText))
        {
          linkLabelOdkaz.Text = frmOdkaz.AddressText;

          linkLabelOdkaz.Links.Clear();
          // The link spans from 0 over the whole text. Its `LinkData` holds the address, which
          // `linkLabelOdkaz_LinkClicked` opens and this handler reads back when the dialog is
          // reopened.
          linkLabelOdkaz.Links.Add(0, frmOdkaz.AddressText.Length, frmOdkaz.Address);
          linkLabelOdkaz.Tag = null;
          hlavni.AktivujJeZmena( true );
        }
        //Act as empty odkaz was inserted
        else if (frmOdkaz.AddressText == string.Empty && frmOdkaz.Address == string.Empty)
        {
          linkLabelOdkaz.Links.Clear();
          linkLabelOdkaz.Text = linkLabelOdkazText;
          linkLabelOdkaz.ForeColor = System.Drawing.Color.DarkGray;
          // The `Tag` is DBNull after clearing and null after setting a link.
          linkLabelOdkaz.Tag = DBNull.Value;
          hlavni.AktivujJeZmena( true );
        }
      }
    }

    private void linkLabelOdkaz_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
    {
      // Only a link that carries data is opened, through the shell, and marked as visited.
      if (e.Link.LinkData != null)
      {
        (sender as LinkLabel).LinkVisited = true;
        // Navigate to a URL.
        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Link.LinkData.ToString()) { UseShellExecute = true });
      }
    }

    /// <drevo_detail_objekt> dateTimeDatumPredaniZaruka_MinDateExceeded </drevo_detail_objekt>
    private void dateTimeDatumPredaniZaruka_MinDateExceeded( object sender, AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePickerHandledEventArgs e )
    {
      // Handles a value below the picker's minimum by lowering `MinDate` to that value and
      // accepting it. Example: `MinDate` 1 March and value 20 February gives `MinDate` and `Value`
      // both 20 February.
      AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtp = sender as AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker;
      if ( dtp == null )
      {
        // A sender that is not an `AspeDateTimePicker` leaves the event unhandled.
        e.Handled = false;
        return;
      }
      // set dtp's min date
      dtp.MinDate = e.Value;
      // set dtp's value to correspond with e.Value
      dtp.Value = e.Value;
      // If event handled set to TRUE due to apply changes to control value
      e.Handled = true;
    }

    /// <drevo_detail_objekt> dateTimeDatumPredaniZaruka_MaxDateExceeded </drevo_detail_objekt>
    private void dateTimeDatumPredaniZaruka_MaxDateExceeded( object sender, AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePickerHandledEventArgs e )
    {
      // Mirror for the maximum: `MaxDate` is raised to the incoming value and the value is
      // accepted. A sender of another type again leaves the event unhandled.
      AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker dtp = sender as AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker;
      if ( dtp == null )
      {
        e.Handled = false;
        return;
      }
      // set dtp's max date
      dtp.MaxDate = e.Value;
      // set dtp's value to correspond with e.Value
      dtp.Value = e.Value;
      // If event handled set to TRUE due to apply changes to control value
      e.Handled = true;
    }
  }
}
