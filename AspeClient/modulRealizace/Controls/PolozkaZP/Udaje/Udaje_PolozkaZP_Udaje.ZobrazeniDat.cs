/*
 * Loads one item into the control's boxes, checks edits to its invoiced and executed quantities,
 * and writes accepted values back to the single header row
 * `hlavni._dsUdaje_Save.Tables[0].Rows[0]`. `ZobrazAktualniData` first clears the form through
 * `VycistiForm`. It then fills the boxes from `hlavni._drPolozka`, the server and the header row,
 * records the loaded quantities in `StareMnozstvi` and `StareProvedeno`, and calls
 * `ProvedPrepocet`. The KeyDown and Leave handlers of the two quantity boxes, and the measurement
 * result handler, test a new value against the remaining amount plus that baseline. If it passes,
 * they update "mnozstvi", "provedeno", "zaklad" and "zaklad_provedeno", call
 * `hlavni.AktivujJeZmena(true)` and recalculate. `UpdateUdajeDoDataSetu` copies the measurement
 * XML into "vymera" and fills empty key and quantity fields in the child rows of `Tables[1]`.
 */
using System;
using System.Text;
using System.Windows.Forms;
using AspeServer;
using AspeClient.Tools;
using AspeClient.modulAspe;
using AspeClient.modulCiselniky;
using AspeServer.Interface;
using System.Data;
using Aldemex.Dms.Shared;
using AspeShared.Dodatky;

namespace AspeClient.modulRealizace.Controls.PolozkaZP.Udaje
{
    public partial class Udaje_PolozkaZP_Udaje : AspeClient.Tools.AspeBaseControl
    {        
        /// <summary>
        /// Works only on row 0 of `Tables[0]`, so the header table must hold at least one row or
        /// the indexer throws. The XML in "vymera" is kept unless a valid measurement result has
        /// the wrong sign for the current storno mode.
        /// </summary>
        public void UpdateUdajeDoDataSetu()
        {
            DataRow drR = hlavni._dsUdaje_Save.Tables[0].Rows[0];

            int iTypZP = hlavni._zjiPr.VratTypZP();

            object oP1 = _vykazVymer.PosledniVysledek;

            // The XML is dropped only when the result is a real number, storno distinction is on,
            // and the sign contradicts `StornoZP`. With `StornoZP` set, a result of 5 clears
            // "vymera" and -5 keeps it. Without `StornoZP`, -5 clears it and 5 keeps it. A NaN or
            // non-double result always keeps the XML.
            if (oP1 is double && !double.IsNaN((double)oP1))
            {
                if (hlavni.RozlisovatStornoZP)
                {
                    if (hlavni.StornoZP)
                    {
                        decimal dVys = Convert.ToDecimal(oP1);
                        if (dVys > Decimal.Zero)
                        {
                            // Once the measurement is dropped it no longer drives the invoiced
                            // quantity, so the box is unlocked for manual entry.
                            c1TextBoxFakturovanoMnozstviNaPolozce.ReadOnly = false;
                            drR["vymera"] = "";
                        }
                        else
                        {
                            drR["vymera"] = _vykazVymer.Xml;
                        }
                    }
                    else
                    {
                        decimal dVys = Convert.ToDecimal(oP1);
                        if (dVys < Decimal.Zero)
                        {
                            c1TextBoxFakturovanoMnozstviNaPolozce.ReadOnly = false;
                            drR["vymera"] = "";
                        }
                        else
                        {
                            drR["vymera"] = _vykazVymer.Xml;
                        }
                    }                    
                }
                else
                {
                    drR["vymera"] = _vykazVymer.Xml;
                }
                
            }
            else
            {
                drR["vymera"] = _vykazVymer.Xml;
            }
            decimal newFakt;
            decimal newProv;
            decimal newMnFakt;
            newFakt = Decimal.Zero;
            newProv = Decimal.Zero;
            newMnFakt = Decimal.Zero;

            // Rows in the Deleted state are skipped because reading their fields through the
            // indexer throws `DeletedRowInaccessibleException`.
            foreach (DataRow dr in hlavni._dsUdaje_Save.Tables[1].Rows)
            {
                if (dr.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                // Any child row whose "k_z_polozka" is not an int, for example DBNull on a newly
                // added row, gets the header row's "kod". This links the row to this item.
                if (dr["k_z_polozka"] is int)
                {
                }
                else
                {
                    dr["k_z_polozka"] = hlavni._dsUdaje_Save.Tables[0].Rows[0]["kod"];
                }
                // Empty "mnozstvi" and "provedeno" values are set to 0, so later code that reads
                // these columns does not meet DBNull.
                if (dr["mnozstvi"] is decimal)
                {

                }
                else
                {
                    dr["mnozstvi"] = 0;
                }
                if (dr["provedeno"] is decimal)
                {

                }
                else
                {
                    dr["provedeno"] = 0;
                }
            }            
        }
        
        
        #region Reset

        /// <summary>
        /// Puts every numeric box on this control back to zero, empties the text fields, and clears
        /// the measurement XML. The data set is not touched. `textBox2`, `c1ExTextBox1` and the
        /// language label are not reset here; `ZobrazAktualniData` sets them itself.
        /// </summary>
        public void VycistiForm()
        {
            _vykazVymer.Xml = "";
            c1TextBoxFakturovanoCenaCelkem.Value = Decimal.Zero;
            c1TextBoxFakturovanoMnozstviCelkem.Value = Decimal.Zero;

            c1TextBoxProvedenoCenaCelkem.Value = Decimal.Zero;
            c1TextBoxProvedenoMnozstviZbyva.Value = Decimal.Zero;

            c1TextBoxFakturovanoCenaNaPolozce.Value = Decimal.Zero;
            c1TextBoxFakturovanoMnozstviNaPolozce.Value = Decimal.Zero;

            c1TextBoxProvedenoCenaNaPolozce.Value = Decimal.Zero;
            c1TextBoxProvedenoMnozstviNaPolozce.Value = Decimal.Zero;

            c1TextBoxFakturovanoCenaZbyva.Value = Decimal.Zero;
            c1TextBoxFakturovanoMnozstviZbyva.Value = Decimal.Zero;

            c1TextBoxProvedenoCenaZbyva.Value = Decimal.Zero;
            c1ExTBCerpanoCelkem.Value = Decimal.Zero;
            c1ExTBZbyvaCelkem.Value = Decimal.Zero;

            c1TBAktMnozstvi.Value = Decimal.Zero;            

            ucAutoLookUpTextBox2.likeTextBox.Text = "";
            aspeRichtTextBox1.txtBox.Text = "";
            textBoxNazev_Jazyk.Text = "";
            textBoxPoradoveCisloPolozky.Text = "";
            dropDownPopis.Text = "";
            dropDownPopisJazyk.Text = "";
            ucAutoLookUpTextBox1.likeTextBox.Text = "";

            c1TextBoxPR_OC_Celkem.Value = Decimal.Zero;

            c1TextBoxPR_jNC.Value = Decimal.Zero;
            c1TextBoxPR_jOC.Value = Decimal.Zero;

            c1TextBoxPR_NC_Celk.Value = Decimal.Zero;
        }
       
        #endregion

        #region Zobrazeni      

        /// <summary>
        /// The order matters. The form is cleared and the contract opened first. The grid receives
        /// `hlavni`, the variant, the item and its property set before `Init` and `BindujUdaje`
        /// run. The quantity baselines are set before `ProvedPrepocet`, and the language panel and
        /// specification are filled last.
        /// </summary>
        public void ZobrazAktualniData()
        {            
            VycistiForm();

            ucRozpisDodavatele.dataGrid.hlavni = hlavni;

            iZak = hlavni._ImodulAspe.OtevriZakazku(hlavni.KodZakazky);

            Zaokrouhli();

            ucRozpisDodavatele.dataGrid.IAktVarianta = hlavni._var;
            IPolozkaRozpoctu iPol = hlavni._ImodulAspe.OtevriPolozkuRozpoctu(hlavni._kodPolozkyRozpoctu);

            // `VetaDs` is kept in a local variable because its "specifikace" column is read again
            // at the end of this method.
            ucRozpisDodavatele.dataGrid.IPolozkaRospoctu = iPol;
            DataSet VetaDs = iPol.VratVlastnostiProUdaje();
            ucRozpisDodavatele.dataGrid.VetaDS = VetaDs;
            ucRozpisDodavatele.dataGrid.Init();
            ucRozpisDodavatele.dataGrid.OnZmenaRadku += new ucDod.dgPRNew.ZmenaRadkuEventHandler(NactiHodnotyPolozkyRozpoctu);

            ucRozpisDodavatele.BindujUdaje();

                // "varianta" is shown only when it holds a string, with trailing spaces removed.
                // DBNull or any other type gives an empty box.
                if (hlavni._drPolozka["varianta"] is string)
                {
                    textBox2.Text = hlavni._drPolozka["varianta"].ToString().TrimEnd();
                }
                else
                {
                    textBox2.Text = string.Empty;
                }

                ucAutoLookUpTextBox2.likeTextBox.Text = hlavni._drPolozka["znacka"].VratJakoTextIDBnull();
                aspeRichtTextBox1.txtBox.Text = hlavni._drPolozka["nazev"].VratJakoTextIDBnull();
                textBoxNazev_Jazyk.Text = hlavni._drPolozka["nazev_jazyk"].VratJakoTextIDBnull();
                textBoxPoradoveCisloPolozky.Text = hlavni._drPolozka["por_cislo"].VratJakoIntIDBnull().ToString();
                dropDownPopis.Text = hlavni._drPolozka["popis"].VratJakoTextIDBnull();                
                dropDownPopisJazyk.Text = hlavni._drPolozka["popis_jazyk"].VratJakoTextIDBnull();

                // The unit symbol is looked up in table C_MJ by the "k_mj" key only when that key
                // is set. Otherwise the box stays empty from `VycistiForm`.
                if (hlavni._drPolozka["k_mj"] != DBNull.Value)
                {
                    DataSet _ds = hlavni._ImodulAspe.VratVlastnostiZTabulky("C_MJ", (int)hlavni._drPolozka["k_mj"], new string[] { "znacka" });
                    ucAutoLookUpTextBox1.likeTextBox.Text = _ds.Tables[0].Rows[0]["znacka"].VratJakoTextIDBnull();
                }

                // These direct casts need "jnc", "joc" and "mnozstvi" to be non-null decimals;
                // DBNull would throw `InvalidCastException`.
                c1TextBoxPR_jNC.Value = (decimal)hlavni._drPolozka["jnc"];
                c1TextBoxPR_jOC.Value = (decimal)hlavni._drPolozka["joc"];

                // Each total is a unit price times the item quantity, e.g. jnc 120 × mnozstvi 2.5
                // = 300. The OC total reads the joc box that was just filled, so it equals joc ×
                // mnozstvi.
                c1TextBoxPR_NC_Celk.Value = ((decimal)hlavni._drPolozka["jnc"]) * ((decimal)hlavni._drPolozka["mnozstvi"]);
                c1TextBoxPR_OC_Celkem.Value = (decimal)c1TextBoxPR_jOC.Value * (decimal)hlavni._drPolozka["mnozstvi"];

                // `c1ExTextBox1` holds the item's "mnozstvi". Every over-draw check in this
                // control uses its sign to decide whether the remaining amount may not fall below
                // zero or may not rise above it.
                c1ExTextBox1.Value = hlavni._drPolozka["mnozstvi"];

                DataRow drR = hlavni._dsUdaje_Save.Tables[0].Rows[0];

            // Both quantity boxes start unlocked. The invoiced box is locked again below only when
            // the stored measurement yields a number.
            c1TextBoxProvedenoMnozstviNaPolozce.ReadOnly = false;
            c1TextBoxFakturovanoMnozstviNaPolozce.ReadOnly = false;

            // Without measurement XML, the stored "mnozstvi" is shown and becomes the
            // `StareMnozstvi` baseline. With XML, a numeric last result overrides "mnozstvi" in
            // both the row and the box and locks the box. A NaN result falls back to the stored
            // value.
            if (drR["vymera"] == DBNull.Value || ((string)drR["vymera"]) == "")
            {
                _vykazVymer.Xml = "";                
                c1TextBoxFakturovanoMnozstviNaPolozce.Value = (decimal)drR["mnozstvi"];
                StareMnozstvi = (decimal)drR["mnozstvi"];
            }
            else
            {
                _vykazVymer.Xml = ((string)drR["vymera"]).Trim();
                if (!double.IsNaN(_vykazVymer.PosledniVysledek))
                {
                    c1TextBoxFakturovanoMnozstviNaPolozce.ReadOnly = true;
                    c1TextBoxFakturovanoMnozstviNaPolozce.Value = Convert.ToDecimal(_vykazVymer.PosledniVysledek);
                    drR["mnozstvi"] = Convert.ToDecimal(_vykazVymer.PosledniVysledek);
                }
                else
                {
                    c1TextBoxFakturovanoMnozstviNaPolozce.Value = (decimal)drR["mnozstvi"];
                    StareMnozstvi = (decimal)drR["mnozstvi"];
                }
            }

            // `StareProvedeno` is the executed amount as loaded. The checks add it back to the
            // remaining value, so the item's own earlier amount is not subtracted twice when it is
            // edited.
            c1TextBoxProvedenoMnozstviNaPolozce.Value = (decimal)drR["provedeno"];
            StareProvedeno = (decimal)drR["provedeno"];

            c1TextBoxFakturovanoCenaNaPolozce.Value = Decimal.Zero;
            c1TextBoxProvedenoCenaNaPolozce.Value = Decimal.Zero;

            // The current-quantity panel is shown only when the item row's table has an "mn_akt"
            // column. This method never hides it.
            if (hlavni._drPolozka.Table.Columns.Contains("mn_akt"))
            {
                dropDownPanel4.Visible = true;
                c1TBAktMnozstvi.Value = hlavni._drPolozka["mn_akt"];
            }

            ProvedPrepocet();

            // The contract is reached through the parent of
            // `AspeClient.Rozpocet.AktualniV.Varianta.IVar`. A DBNull "alt_jazyk" counts as false,
            // which hides the second-language panel and the language description.
            IZakazka iZakazka = (IZakazka)((IPrvek)AspeClient.Rozpocet.AktualniV.Varianta.IVar).Parent;
            DataSet ds = iZakazka.VratVlastnosti(new string[] {"k_jazyk", "alt_jazyk"});
            object o =  ds.Tables[0].Rows[0]["alt_jazyk"];
            bool alt_jazyk = ((o != DBNull.Value)?(bool)o:(false));
            if (!alt_jazyk)
            {
                panelJazyk.Visible = false;
                dropDownPopisJazyk.Visible = false;
            }
            else
            {                
                // The language record's "kod" selects a two-letter label. The last two characters
                // of the description header are replaced with it, e.g. a header ending in "CZ"
                // with code 3 becomes one ending in "EN". Any unknown code falls back to CZ. A
                // header shorter than two characters would make `Substring` throw
                // `ArgumentOutOfRangeException`.
                DataSet dsJazyk = SdileneObjekty.AspeServer.VratDetailyJazyku((int)ds.Tables[0].Rows[0]["k_jazyk"]);
                switch ((int)dsJazyk.Tables[0].Rows[0]["kod"])
                {               
                    case 1:
                        labelJazyk.Text = "CZ";                        
                        dropDownPopisJazyk.HeaderText = dropDownPopisJazyk.HeaderText.Substring(0, dropDownPopisJazyk.HeaderText.Length - 2) + "CZ";
                        break;
                    case 2:
                        labelJazyk.Text = "SK";                        
                        dropDownPopisJazyk.HeaderText = dropDownPopisJazyk.HeaderText.Substring(0, dropDownPopisJazyk.HeaderText.Length - 2) + "SK";
                        break;
                    case 4:
                        labelJazyk.Text = "GE";                        
                        dropDownPopisJazyk.HeaderText = dropDownPopisJazyk.HeaderText.Substring(0, dropDownPopisJazyk.HeaderText.Length - 2) + "GE";
                        break;
                    case 3:
                        labelJazyk.Text = "EN";                        
                        dropDownPopisJazyk.HeaderText = dropDownPopisJazyk.HeaderText.Substring(0, dropDownPopisJazyk.HeaderText.Length - 2) + "EN";
                        break;
                    case 5:
                        labelJazyk.Text = "FR";                        
                        dropDownPopisJazyk.HeaderText = dropDownPopisJazyk.HeaderText.Substring(0, dropDownPopisJazyk.HeaderText.Length - 2) + "FR";
                        break;
                    default:
                        labelJazyk.Text = "CZ";                        
                        dropDownPopisJazyk.HeaderText = dropDownPopisJazyk.HeaderText.Substring(0, dropDownPopisJazyk.HeaderText.Length - 2) + "CZ";
                        break;
                }
                panelJazyk.Visible = true;
                dropDownPopisJazyk.Visible = true;
            }
            // `ToString` turns a DBNull "specifikace" into an empty string.
            aspeDescriptionExpander1.Text = VetaDs.Tables[0].Rows[0]["specifikace"].ToString();

            zaridSpecifikaci();
        }

        #endregion
        
        #region Navazne operace

        /// <summary>
        /// Executed-quantity check: when `c1ExTextBox1` is non-negative, remaining +
        /// `StareProvedeno` - new value must not drop below zero; when it is negative, the result
        /// must not rise above zero. Example: remaining 3, `StareProvedeno` 2, entry 6 gives 3 + 2
        /// - 6 = -1. This shows the message and puts the box back to 2. The check runs on every key
        /// press, before the key itself is looked at.
        /// </summary>
        private void c1TextBoxProvedenoMnozstviNaPolozce_KeyDown(object sender, KeyEventArgs e)
        {
            if (c1TextBoxProvedenoMnozstviNaPolozce.ReadOnly) return;
            if (!hlavni.PovolitPrecerpaniProv && (((decimal)c1ExTextBox1.Value >= Decimal.Zero && (decimal)c1TextBoxProvedenoMnozstviZbyva.Value + StareProvedeno - (decimal)c1TextBoxProvedenoMnozstviNaPolozce.Value < Decimal.Zero) || ((decimal)c1ExTextBox1.Value < Decimal.Zero && (decimal)c1TextBoxProvedenoMnozstviZbyva.Value + StareProvedeno - (decimal)c1TextBoxProvedenoMnozstviNaPolozce.Value > Decimal.Zero)))
            {
                MessageBox.Show(StringResource.GetString("strPrecerpH2"), StringResource.GetString("strASPE"));
                c1TextBoxProvedenoMnozstviNaPolozce.Value = StareProvedeno;
                return;
            }
            // The value is committed on Return, and also on any key pressed while Control is held.
            if (e.KeyCode == Keys.Return)
            {
                DataRow dr = hlavni._dsUdaje_Save.Tables[0].Rows[0];
                decimal dMnozstvi = (decimal)c1TextBoxProvedenoMnozstviNaPolozce.Value;
                if ((decimal)dr["provedeno"] != (dMnozstvi))
                {
                    dr["provedeno"] = dMnozstvi;
                    hlavni.AktivujJeZmena(true);

                    // Written only when "provedeno" really changed: the executed quantity times
                    // the unit OC from the joc box, passed through Round5 with `mnOCcerp`, e.g. 4
                    // × 250 = 1000 before rounding.
                    dr["zaklad_provedeno"] = (dMnozstvi * (decimal)c1TextBoxPR_jOC.Value).Round5(mnOCcerp);
                }
                ProvedPrepocet();
            }
            // Repeats the Return commit. With Ctrl+Return both blocks run; the second finds the
            // row already equal and only recalculates again.
            if ((ModifierKeys & (Keys.Control)) != 0)
            {
                DataRow dr = hlavni._dsUdaje_Save.Tables[0].Rows[0];
                decimal dMnozstvi = (decimal)c1TextBoxProvedenoMnozstviNaPolozce.Value;
                if ((decimal)dr["provedeno"] != dMnozstvi)
                {
                    dr["provedeno"] = dMnozstvi;
                    hlavni.AktivujJeZmena(true);

                    dr["zaklad_provedeno"] = (dMnozstvi * (decimal)c1TextBoxPR_jOC.Value).Round5(mnOCcerp);
                }
                ProvedPrepocet();
            }
        }

        /// <summary>
        /// Runs the same over-draw check as the KeyDown handler, then commits only while the box is
        /// enabled.
        /// </summary>
        private void c1TextBoxProvedenoMnozstviNaPolozce_Leave(object sender, EventArgs e)
        {
            if (c1TextBoxProvedenoMnozstviNaPolozce.ReadOnly) return;
            if (!hlavni.PovolitPrecerpaniProv && (((decimal)c1ExTextBox1.Value >= Decimal.Zero && (decimal)c1TextBoxProvedenoMnozstviZbyva.Value + StareProvedeno - (decimal)c1TextBoxProvedenoMnozstviNaPolozce.Value < Decimal.Zero) || ((decimal)c1ExTextBox1.Value < Decimal.Zero && (decimal)c1TextBoxProvedenoMnozstviZbyva.Value + StareProvedeno - (decimal)c1TextBoxProvedenoMnozstviNaPolozce.Value > Decimal.Zero)))
            {
                MessageBox.Show(StringResource.GetString("strPrecerpH2"), StringResource.GetString("strASPE"));
                c1TextBoxProvedenoMnozstviNaPolozce.Value = StareProvedeno;
                return;
            }
            if (c1TextBoxProvedenoMnozstviNaPolozce.Enabled)
            {
                // With storno distinction on, a value whose sign does not fit the mode (positive
                // in storno, negative otherwise) returns without writing. The row keeps its old
                // "provedeno" while the box still shows the new value.
                if (hlavni.RozlisovatStornoZP)
                {
                    if (hlavni.StornoZP && (decimal)c1TextBoxProvedenoMnozstviNaPolozce.Value > Decimal.Zero)
                    {
                        return;
                    }
                    if (!hlavni.StornoZP && (decimal)c1TextBoxProvedenoMnozstviNaPolozce.Value < Decimal.Zero)
                    {
                        return;
                    }
                }
                DataRow dr = hlavni._dsUdaje_Save.Tables[0].Rows[0];
                decimal dMnozstvi = (decimal)c1TextBoxProvedenoMnozstviNaPolozce.Value;
                if ((decimal)dr["provedeno"] != (dMnozstvi))
                {
                    dr["provedeno"] = dMnozstvi;
                    hlavni.AktivujJeZmena(true);

                    dr["zaklad_provedeno"] = (dMnozstvi * (decimal)c1TextBoxPR_jOC.Value).Round5(mnOCcerp);
                }
                ProvedPrepocet();
            }
        }

        /// <summary>
        /// Unlike the executed box, a failed check does not return. The box is reset to
        /// `StareMnozstvi`, and that reset value is what then gets compared and written.
        /// </summary>
        private void c1TextBoxFakturovanoMnozstviNaPolozce_KeyDown(object sender, KeyEventArgs e)
        {
            if (c1TextBoxFakturovanoMnozstviNaPolozce.ReadOnly) return;
            if (e.KeyCode == Keys.Return)
            {
                // Example: `c1ExTextBox1` 10, invoiced remaining 10, `StareMnozstvi` 0, entry 4
                // gives 10 + 0 - 4 = 6, which passes.
                bool Precerpano = (((decimal)c1ExTextBox1.Value >= Decimal.Zero && (decimal)c1TextBoxFakturovanoMnozstviZbyva.Value + StareMnozstvi - Convert.ToDecimal(c1TextBoxFakturovanoMnozstviNaPolozce.Value) < Decimal.Zero) || ((decimal)c1ExTextBox1.Value < Decimal.Zero && (decimal)c1TextBoxFakturovanoMnozstviZbyva.Value + StareMnozstvi - Convert.ToDecimal(c1TextBoxFakturovanoMnozstviNaPolozce.Value) > Decimal.Zero));
                if (!hlavni.PovolitPrecerpaniFakt && Precerpano)
                {
                    MessageBox.Show(StringResource.GetString("strPrecerpH1"), StringResource.GetString("strASPE"));
                    c1TextBoxFakturovanoMnozstviNaPolozce.Value = StareMnozstvi;
                }
                DataRow dr = hlavni._dsUdaje_Save.Tables[0].Rows[0];
                decimal dMnozstvi = (decimal)c1TextBoxFakturovanoMnozstviNaPolozce.Value;
                if ((decimal)dr["mnozstvi"] != (dMnozstvi))
                {
                    dr["mnozstvi"] = dMnozstvi;
                    // While nothing has been executed yet ("provedeno" is 0), the executed
                    // quantity follows the new invoiced quantity. If that would over-draw the
                    // executed remainder, only the message is shown and "provedeno" stays 0.
                    if ((decimal)dr["provedeno"] == (decimal)0)
                    {
                        bool PrecerpanoPr = (((decimal)c1ExTextBox1.Value >= Decimal.Zero && (decimal)c1TextBoxProvedenoMnozstviZbyva.Value + StareProvedeno - dMnozstvi < Decimal.Zero) || ((decimal)c1ExTextBox1.Value < Decimal.Zero && (decimal)c1TextBoxProvedenoMnozstviZbyva.Value + StareProvedeno - dMnozstvi > Decimal.Zero));
                        if (!hlavni.PovolitPrecerpaniProv && PrecerpanoPr)
                        {
                            MessageBox.Show(StringResource.GetString("strPrecerpH2"), StringResource.GetString("strASPE"));
                        }
                        else
                        {
                            dr["provedeno"] = dMnozstvi;
                            StareProvedeno = dMnozstvi;
                        }
                    }
                    hlavni.AktivujJeZmena(true);

                    // Both bases are recomputed from the row values, not the box, and use the joc
                    // unit price rounded the same way.
                    dr["zaklad_provedeno"] = ((decimal)dr["provedeno"] * (decimal)c1TextBoxPR_jOC.Value).Round5(mnOCcerp);
                    dr["zaklad"] = ((decimal)dr["mnozstvi"] * (decimal)c1TextBoxPR_jOC.Value).Round5(mnOCcerp);
                }
                ProvedPrepocet();
            }
            // Mirrors the Return branch, except that `StareProvedeno` is left unchanged when
            // "provedeno" takes the new quantity.
            if ((ModifierKeys & (Keys.Control)) != 0)
            {
                bool Precerpano = (((decimal)c1ExTextBox1.Value >= Decimal.Zero && (decimal)c1TextBoxFakturovanoMnozstviZbyva.Value + StareMnozstvi - Convert.ToDecimal(c1TextBoxFakturovanoMnozstviNaPolozce.Value) < Decimal.Zero) || ((decimal)c1ExTextBox1.Value < Decimal.Zero && (decimal)c1TextBoxFakturovanoMnozstviZbyva.Value + StareMnozstvi - Convert.ToDecimal(c1TextBoxFakturovanoMnozstviNaPolozce.Value) > Decimal.Zero));
                if (!hlavni.PovolitPrecerpaniFakt && Precerpano)
                {
                    MessageBox.Show(StringResource.GetString("strPrecerpH1"), StringResource.GetString("strASPE"));
                    c1TextBoxFakturovanoMnozstviNaPolozce.Value = StareMnozstvi;
                }
                DataRow dr = hlavni._dsUdaje_Save.Tables[0].Rows[0];
                decimal dMnozstvi = (decimal)c1TextBoxFakturovanoMnozstviNaPolozce.Value;
                if ((decimal)dr["mnozstvi"] != dMnozstvi)
                {
                    dr["mnozstvi"] = dMnozstvi;
                    if ((decimal)dr["provedeno"] == (decimal)0)
                    {
                        bool PrecerpanoPr = (((decimal)c1ExTextBox1.Value >= Decimal.Zero && (decimal)c1TextBoxProvedenoMnozstviZbyva.Value + StareProvedeno - dMnozstvi < Decimal.Zero) || ((decimal)c1ExTextBox1.Value < Decimal.Zero && (decimal)c1TextBoxProvedenoMnozstviZbyva.Value + StareProvedeno - dMnozstvi > Decimal.Zero));
                        if (!hlavni.PovolitPrecerpaniProv && PrecerpanoPr)
                        {
                            MessageBox.Show(StringResource.GetString("strPrecerpH2"), StringResource.GetString("strASPE"));
                        }
                        else
                            dr["provedeno"] = dMnozstvi;
                    }
                    hlavni.AktivujJeZmena(true);

                    dr["zaklad_provedeno"] = ((decimal)dr["provedeno"] * (decimal)c1TextBoxPR_jOC.Value).Round5(mnOCcerp);
                    dr["zaklad"] = ((decimal)dr["mnozstvi"] * (decimal)c1TextBoxPR_jOC.Value).Round5(mnOCcerp);
                }
                ProvedPrepocet();
            }
        }

        /// <summary>
        /// `dMnozstvi` is read before the over-draw reset, so after a failed check the box shows
        /// `StareMnozstvi` while `dMnozstvi` still holds the typed value. The
        /// `!(!PovolitPrecerpaniFakt &amp;&amp; Precerpano)` guards below keep that value out of
        /// the row.
        /// </summary>
        private void c1TextBoxFakturovanoMnozstviNaPolozce_Leave(object sender, EventArgs e)
        {
            if (c1TextBoxFakturovanoMnozstviNaPolozce.ReadOnly) return;
            decimal dMnozstvi = (decimal)c1TextBoxFakturovanoMnozstviNaPolozce.Value;
            bool Precerpano = (((decimal)c1ExTextBox1.Value >= Decimal.Zero && (decimal)c1TextBoxFakturovanoMnozstviZbyva.Value + StareMnozstvi - dMnozstvi < Decimal.Zero) || ((decimal)c1ExTextBox1.Value < Decimal.Zero && (decimal)c1TextBoxFakturovanoMnozstviZbyva.Value + StareMnozstvi - dMnozstvi > Decimal.Zero));
            if (!hlavni.PovolitPrecerpaniFakt && Precerpano)
            {
                MessageBox.Show(StringResource.GetString("strPrecerpH1"), StringResource.GetString("strASPE"));
                c1TextBoxFakturovanoMnozstviNaPolozce.Value = StareMnozstvi;
            }
            // The storno sign test reads the box after any reset, so a restored baseline can also
            // end the handler without a write.
            if (c1TextBoxFakturovanoMnozstviNaPolozce.Enabled)
            {
                if (hlavni.RozlisovatStornoZP)
                {
                    if (hlavni.StornoZP && (decimal)c1TextBoxFakturovanoMnozstviNaPolozce.Value > Decimal.Zero)
                    {
                        return;
                    }
                    if (!hlavni.StornoZP && (decimal)c1TextBoxFakturovanoMnozstviNaPolozce.Value < Decimal.Zero)
                    {
                        return;
                    }
                }
                DataRow dr = hlavni._dsUdaje_Save.Tables[0].Rows[0];
                if ((decimal)dr["mnozstvi"] != (dMnozstvi))
                {
                    // Even when the write is blocked, the change is still reported and both bases
                    // are recomputed from the unchanged row values.
                    if (!(!hlavni.PovolitPrecerpaniFakt && Precerpano))
                        dr["mnozstvi"] = dMnozstvi;

                    if ((decimal)dr["provedeno"] == (decimal)0 && !(!hlavni.PovolitPrecerpaniFakt && Precerpano))
                    {
                        bool PrecerpanoPr = (((decimal)c1ExTextBox1.Value >= Decimal.Zero && (decimal)c1TextBoxProvedenoMnozstviZbyva.Value + StareProvedeno - dMnozstvi < Decimal.Zero) || ((decimal)c1ExTextBox1.Value < Decimal.Zero && (decimal)c1TextBoxProvedenoMnozstviZbyva.Value + StareProvedeno - dMnozstvi > Decimal.Zero));
                        if (!hlavni.PovolitPrecerpaniProv && PrecerpanoPr)
                        {
                            MessageBox.Show(StringResource.GetString("strPrecerpH2"), StringResource.GetString("strASPE"));
                        }
                        else
                        {
                            dr["provedeno"] = dMnozstvi;
                            StareProvedeno = dMnozstvi;
                        }
                    }
                    hlavni.AktivujJeZmena(true);

                    dr["zaklad_provedeno"] = ((decimal)dr["provedeno"] * (decimal)c1TextBoxPR_jOC.Value).Round5(mnOCcerp);
                    dr["zaklad"] = ((decimal)dr["mnozstvi"] * (decimal)c1TextBoxPR_jOC.Value).Round5(mnOCcerp);
                }
                ProvedPrepocet();

            }
        }

        #endregion

        #region Zmena vymera
        /// <summary>
        /// Reacts to a new measurement result. NaN unlocks the invoiced box and clears "vymera" but
        /// leaves "mnozstvi" as it is. A sign that contradicts the storno mode shows a message and
        /// returns before `AktivujJeZmena` and `ProvedPrepocet`. Any other result locks the box,
        /// shows the result and stores the XML, then applies the over-draw checks.
        /// </summary>
        private void _vykazVymer_PosledniVysledekChanged(object sender, EventArgs e)
        {
            double d = _vykazVymer.PosledniVysledek;

            // Reads the header row by the table name "z_polozky", where the other methods use
            // index 0.
            DataRow drR = hlavni._dsUdaje_Save.Tables["z_polozky"].Rows[0];

            if (double.IsNaN(d))
            {
                c1TextBoxFakturovanoMnozstviNaPolozce.ReadOnly = false;
                drR["vymera"] = "";
            }
            else
            {
                if (hlavni.RozlisovatStornoZP)
                {
                    if (hlavni.StornoZP)
                    {
                        // The explicit double-to-decimal cast throws `OverflowException` for
                        // values outside the decimal range.
                        decimal dVys = (decimal)d;
                        if (dVys > Decimal.Zero)
                        {
                            MessageBox.Show(StringResource.GetString("strCerpPolStorno"), StringResource.GetString("strASPE"));
                            c1TextBoxFakturovanoMnozstviNaPolozce.ReadOnly = false;
                            drR["vymera"] = "";
                            return;
                        }
                    }
                    else
                    {
                        decimal dVys = (decimal)d;
                        if (dVys < Decimal.Zero)
                        {
                            MessageBox.Show(StringResource.GetString("strCerpPolNepatri"), StringResource.GetString("strASPE"));
                            c1TextBoxFakturovanoMnozstviNaPolozce.ReadOnly = false;
                            drR["vymera"] = "";
                            return;
                        }
                    }
                    
                }
                c1TextBoxFakturovanoMnozstviNaPolozce.ReadOnly = true;
                c1TextBoxFakturovanoMnozstviNaPolozce.Value = Convert.ToDecimal(d);
                drR["vymera"] = _vykazVymer.Xml;

                // Example: `c1ExTextBox1` 10, invoiced remaining 2, `StareMnozstvi` 3, result 6
                // gives 2 + 3 - 6 = -1. Without `PovolitPrecerpaniFakt` this restores the box,
                // drops the XML and unlocks the box; otherwise "mnozstvi" and `StareMnozstvi` take
                // 6.
                bool Precerpano = (((decimal)c1ExTextBox1.Value >= Decimal.Zero && (decimal)c1TextBoxFakturovanoMnozstviZbyva.Value + StareMnozstvi - Convert.ToDecimal(d) < Decimal.Zero) || ((decimal)c1ExTextBox1.Value < Decimal.Zero && (decimal)c1TextBoxFakturovanoMnozstviZbyva.Value + StareMnozstvi - Convert.ToDecimal(d) > Decimal.Zero));
                if (!hlavni.PovolitPrecerpaniFakt && Precerpano)
                {
                    MessageBox.Show(StringResource.GetString("strPrecerpH1"), StringResource.GetString("strASPE"));
                    c1TextBoxFakturovanoMnozstviNaPolozce.Value = StareMnozstvi;
                    drR["vymera"] = "";
                    c1TextBoxFakturovanoMnozstviNaPolozce.ReadOnly = false;
                }
                else
                {
                    drR["mnozstvi"] = Convert.ToDecimal(d);
                    StareMnozstvi = Convert.ToDecimal(d);
                }
                // The executed quantity follows the result only when nothing was executed yet and
                // the invoiced check passed. If it would over-draw, "provedeno" is restored and
                // the measurement dropped, but "mnozstvi" and `StareMnozstvi` keep the result
                // already stored.
                if ((decimal)drR["provedeno"] == (decimal)0 && !(!hlavni.PovolitPrecerpaniFakt && Precerpano))
                {
                    bool PrecerpanoPr = (((decimal)c1ExTextBox1.Value >= Decimal.Zero && (decimal)c1TextBoxProvedenoMnozstviZbyva.Value + StareProvedeno - Convert.ToDecimal(d) < Decimal.Zero) || ((decimal)c1ExTextBox1.Value < Decimal.Zero && (decimal)c1TextBoxProvedenoMnozstviZbyva.Value + StareProvedeno - Convert.ToDecimal(d) > Decimal.Zero));
                    if (!hlavni.PovolitPrecerpaniProv && PrecerpanoPr)                    {
                        MessageBox.Show(StringResource.GetString("strPrecerpH2"), StringResource.GetString("strASPE"));
                        drR["provedeno"] = StareProvedeno;
                        drR["vymera"] = "";
                        c1TextBoxFakturovanoMnozstviNaPolozce.ReadOnly = false;
                    }
                    else
                    {
                        drR["provedeno"] = Convert.ToDecimal(d);
                        StareProvedeno = Convert.ToDecimal(d);
                }
            }
            }
             // Reached on the NaN path and on every path that did not return early on a sign
             // mismatch.
             hlavni.AktivujJeZmena(true);
            ProvedPrepocet();
        }
        #endregion



        #region Zmena vlastností dokumentu (Klasifikace pro enkulkaci)

        private void ucAutoLookUpTypKV_OnThreeDotButtonClick(object sender)
        {
        }

        /// <summary>
        /// Changes while `hlavni._boolProbihaInicializace` is set are not reported, so values set
        /// during loading do not count as edits.
        /// </summary>
        private void ucAutoLookUpTypKV_OnKodXChanged(object zdroj)
        {
            if (hlavni._boolProbihaInicializace) return;
            hlavni.AktivujJeZmena(true);
        }
        #endregion

        #region Doplňující udaje - Firma

        /// <summary>
        /// Passes the first child row's "k_typ_pkv" and the contract's "k_provadi" to the lookup as
        /// `Param1` and `Param2`. If either is not an int (DBNull, for example), the
        /// `InvalidCastException` is caught and both parameters become null. An empty `Tables[1]`
        /// throws `IndexOutOfRangeException`, which is not caught here.
        /// </summary>
        private void ucAutoLookUpFirma_OnBeforeSelectRow(object sender, BeforeSelectRowArgs e)
        {
            object val = ((IZakazka)((IPrvek)hlavni._var).Parent).VratVlastnost("k_provadi");
            try
            {
                e.Param1 = (int)hlavni._dsUdaje_Save.Tables[1].Rows[0]["k_typ_pkv"];
                e.Param2 = (int)val;
            }
            catch (System.InvalidCastException)
            {
                e.Param1 = null;
                e.Param2 = null;
            }            

            // A change is reported on every row selection, including when the parameters fell back
            // to null.
            hlavni.AktivujJeZmena(true);
        }

        #endregion                             

        private void c1Drop2_DropDownClosed(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Same rule as the classification lookup: changes are reported only outside
        /// initialization.
        /// </summary>
        private void ucAutoLookUpFirma_OnKodXChanged(object zdroj)
        {
            if (hlavni._boolProbihaInicializace) return;
            hlavni.AktivujJeZmena(true);
        }
    }
}
