/*
 * Copies the values edited in this control back into the first row of two datasets held by
 * `hlavni`: the "r_zakazky" table of `_dsUdajeSave` and the first table of `_dsUdajeSaveVar`.
 * Empty date pickers and unparseable numbers become DBNull. The link columns are cleared,
 * overwritten or left as they were, depending on the link label's Tag and content. When archiving
 * or checking is ticked, `_dsSpravce` is reloaded.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeSdilene;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    public partial class UdajeZakazka_Udaje : AspeBaseControl
    {

        /// <summary>
        /// update datasetu.
        /// </summary>
        public void UpdateUdajeDoDataSetu()
        {
            // Both tables must already hold a row, because indexing Rows[0] on an empty table
            // throws.
            DataRow row = hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0];
            row["nazev"] = textBoxNazevZakazky.Text;
            row["znacka"] = textBoxZnackaZakazka.Text;
            row["evid_cis"] = textBoxEviCisloRenvevo.Text;
            if (c1dateTimeDatumPredani.Value != null)
                row["predani"] = c1dateTimeDatumPredani.Value;
            else row["predani"] = DBNull.Value;

            if (c1dateTimeZarukaDo.Value != null)
                row["konec_zaruky"] = c1dateTimeZarukaDo.Value;
            else row["konec_zaruky"] = DBNull.Value;

            row["k_provadi"] = hlavni._iKodDodavatele;

            row["nazev_jazyk"] = textBoxAnglickyNazev.Text;
            // An empty box or text that is not a number stores DBNull.
            decimal dobaZaruky;
            if(decimal.TryParse(aspeTextBox1.Text, out dobaZaruky))
            {
                row["doba_zaruky"] = dobaZaruky;
            }else
            {
                row["doba_zaruky"] = DBNull.Value;
            }
            // The status is stored only when the Tag is a boxed Int32; any other Tag, including
            // null, writes 0.
            row["kontrola_stav"] = tBStavKontroly.Tag is Int32 ? tBStavKontroly.Tag : 0;
            row["poznamka"] = DDPPoznamka.Text;

            string linkText = linkLabelOdkaz.Text;
            string linkHref = "";
            // The URL comes from the first link's LinkData and stays empty when there is no link
            // or no data.
            if (linkLabelOdkaz.Links.Count > 0 && linkLabelOdkaz.Links[0].LinkData != null)
                linkHref = linkLabelOdkaz.Links[0].LinkData.ToString();
            // A DBNull Tag clears both columns. Otherwise they are written only when both text and
            // URL are non-blank, so a half-filled link keeps the previous values.
            if (linkLabelOdkaz.Tag == DBNull.Value)
            {
                row["odkaz_text"] = DBNull.Value;
                row["odkaz_url"] = DBNull.Value;
            }
            else if(!string.IsNullOrWhiteSpace(linkText) && !string.IsNullOrWhiteSpace(linkHref))
            {
                row["odkaz_text"] = linkText;
                row["odkaz_url"] = linkHref;
            }

            row = hlavni._dsUdajeSaveVar.Tables[0].Rows[0];
            row["nazev"] = textBoxNazevVarianta.Text;
            row["znacka"] = textBoxZnackaVarianta.Text;
            row["zahajeni"] = c1dateTimePickerZahajeniVarianta.Value;
            row["dokonceni"] = c1dateTimePickerDokonceniVarianta.Value;
            // The stored closing date is one day before the picked one, so picking the 15th saves
            // the 14th.
            row["dat_uzaverky"] = ((DateTime)c1DateEdit_dat_uzaverky.Value).AddDays(-1);
            row["termin_cerpani"] = c1DateEdit_termin_cerpani.Value;
            row["kurz"] = hlavni._decKurz;
            row["typ_ceny"] = comboBoxTypCeny.SelectedValue;
            row["archivovat"] = chbArchivovat.Checked;
            row["ke_kontrole"] = chbKeKontrole.Checked;
            // The owner data is fetched for this variant's KodVety as a Zakazka node.
            if (chbArchivovat.Checked || chbKeKontrole.Checked)
                _dsSpravce = SdileneObjekty.ModulASPESpravce.VratSpravce(((AspeServer.Interface.IRstrom)hlavni._var).KodVety, AspeSdilene.Enums.TYP_UZLU.Zakazka);
            if (checkBoxKontrolovatCasy.Checked)
                row["typ_hgm"] = 1;
            else row["typ_hgm"] = 0;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only during explicit disposal, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
