/*
 * Fills the VAT and advance-rate parts of an invoice calculation control from the current invoice
 * data row. Callers supply either a calculation data object through Udaje or a server module
 * through _modulRealizace. When loading advance-invoice VAT rates, zobrazDPHDleConf uses the first
 * if it is set and falls back to the second. Other members show or hide the "do not recalculate"
 * checkbox and the advance button, and switch single controls on or off. zobrazDPHDleConf passes
 * three amounts and the Conf to zaridDPH, then rebuilds the rate combo box and sets ProcentoZalohy
 * from its selected text.
 */
namespace AspeClient.modulRealizace.Controls.Fakturace
{
   using AspeServer.Interface;
   using System;
   using System.Collections;
   using System.Data;
   using System.Windows;
   using System.Windows.Forms;

   using AspeClient.modulAspe;
   using AspeClient.Tools;
   using AspeShared.Fakturace;

   /// <summary>
   /// Jednotlivé výpočty faktury
   /// </summary>
   public partial class VypocetFakturace : AspeBaseControl
   {

      /// <summary>
      /// Udalje pri vypoctu
      /// </summary>
      public AspeClient.modulRealizace.ProVypocetFA Udaje
      {
         set
         {
            // Write-only; while it stays null, zobrazDPHDleConf loads rates through the module
            // given in _modulRealizace instead.
            this.udaje = value;
         }
      }

      /// <summary>
      /// Predani parametru
      /// </summary>
      public AspeServer.Interface.ImodulRealizace _modulRealizace
      {
         set
         {
            this.modulRealizace = value;
         }
      }

      /// <summary>
      /// Zobrazení volby Nepřepočítávat
      /// </summary>
      public bool NastavVisibleNeprepocitavat
      {
         get { return chbNeprepocitavat.Visible; }
         set { chbNeprepocitavat.Visible = value; }
      }

      /// <summary>
      /// Volba Nepřepočítávat je zaškrtnuta
      /// </summary>
      public bool CheckedNeprepocitavat
      {
         get { return chbNeprepocitavat.Checked; }
      }

      /// <summary>
      /// Povolí nebo zakáže jeden prvek výpočtu (dle stavu faktury v NastavEnabled)
      /// </summary>
      private void NastavEnabled(Control prvek, bool povolit)
      {
         prvek.Enabled = povolit;
      }

      /// <summary>
      /// Viditelnost tlacitka
      /// </summary>
      public void _ViditelnostTlZaloha(bool visible)
      {
         button3.Visible = visible;
      }

      /// <summary>
      /// Velikost DPH dle korekcni sazby
      /// </summary>
      public void zobrazDPHDleConf(Conf conf)
      {
         decimal sazbaDPH = -1;
         int tmp = cb_typ_sazby_zaloha.SelectedIndex;
         // A missing, detached or deleted row has no usable values, so these cases go to zaridDPH
         // with three zeros.
         if (row != null && row.RowState != DataRowState.Detached && row.RowState != DataRowState.Deleted)
         {
            // ValorFA picks the cerpano_valor columns instead of cerpano_zaklad. Null cells are
            // first set to 0 in the row itself, so the casts below never meet DBNull and the row
            // keeps those zeros.
            if (ValorFA)
            {
               if (row["cerpano_valor1"] == null || row["cerpano_valor1"] == DBNull.Value) row["cerpano_valor1"] = 0;
               if (row["cerpano_valor2"] == null || row["cerpano_valor2"] == DBNull.Value) row["cerpano_valor2"] = 0;
               if (row["cerpano_valor3"] == null || row["cerpano_valor3"] == DBNull.Value) row["cerpano_valor3"] = 0;
               zaridDPH((decimal)row["cerpano_valor1"], (decimal)row["cerpano_valor2"], (decimal)row["cerpano_valor3"], conf);
            }
            else
            {
               if (row["cerpano_zaklad1"] == null || row["cerpano_zaklad1"] == DBNull.Value) row["cerpano_zaklad1"] = 0;
               if (row["cerpano_zaklad2"] == null || row["cerpano_zaklad2"] == DBNull.Value) row["cerpano_zaklad2"] = 0;
               if (row["cerpano_zaklad3"] == null || row["cerpano_zaklad3"] == DBNull.Value) row["cerpano_zaklad3"] = 0;
               zaridDPH((decimal)row["cerpano_zaklad1"], (decimal)row["cerpano_zaklad2"], (decimal)row["cerpano_zaklad3"], conf);
            }
            // Rate selection runs only for tables that have the sazba_dph_zaloha column.
            if (row.Table.Columns.Contains("sazba_dph_zaloha"))
            {
               sazbaDPH = GlobalObj.VratJakoDecimalIDBnull(row["sazba_dph_zaloha"]);

               ArrayList seznamDPH;
               seznamDPH = (udaje == null) ? modulRealizace.VratSeznamDPHZalohovychFaktur(varianta.KodVety, row["k_investor"]) : udaje.IRealizace.VratSeznamDPHZalohovychFaktur(varianta.KodVety, row["k_investor"]);
               this.cb_typ_sazby_zaloha.Items.Clear();
               // tmp ends as the index of the last list entry equal to the stored rate, or -1 if
               // none matches, which leaves the combo box with nothing selected.
               tmp = -1;
               foreach (object fdph in seznamDPH)
               {
                  // Each rate is shown in the G format, so a rate of 21 appears as "21".
                  this.cb_typ_sazby_zaloha.Items.Add(string.Format("{0:G}", Convert.ToDouble(fdph)));
                  if (sazbaDPH == (decimal)fdph)
                  {
                     tmp = this.cb_typ_sazby_zaloha.Items.Count - 1;
                  }
               }
               if (tmp < cb_typ_sazby_zaloha.Items.Count) cb_typ_sazby_zaloha.SelectedIndex = tmp;
               // Reads the percentage from the shown text after removing a trailing percent sign
               // and surrounding spaces, e.g. "21 %" gives 21.
               ProcentoZalohy = GlobalObj.VratJakoDecimalIDBnull(cb_typ_sazby_zaloha.Text.TrimEnd('%').Trim());
            }
         }
         else
         {
            zaridDPH(0, 0, 0, conf);
         }
      }
   }
}
