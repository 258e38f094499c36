/*
 * Manages the item-details tab strip, the start and finish date pickers, the duration field and
 * the item-group switch. A tab change first passes tcPR_Selecting, which can cancel it.
 * tcPR_SelectedIndexChanged then asks KontrolaPredUlozenimPriZmeneZalozky whether the move is
 * between basic data and calculation, which skips the save prompt, fills the newly selected page,
 * and records it in oldTabPage for the next switch. The two date handlers limit each picker's
 * calendar to the range the other allows, and the duration is derived from both dates. The
 * handlers share the first row of VetaDT/Row0 and the UI_On flag, which is cleared while values
 * are set from code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.Buttons;
using AspeClient.Rozpocet.ucUdaje.PR.Rozpad;
using AspeClient.Rozpocet.ucUdaje.PR.Rozpis_Cinnosti;
using System.Collections;
using AspeSdilene.Enums;
using AspeClient.Tools;
using AspeClient.modulAspe;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls.MR;
using static AspeSdilene.Tools;
using AspeClient.SdileneCtrls.TabControls;

namespace AspeClient.Rozpocet.ucUdaje.PR
{
    public partial class ucPRUdaje : AspeClient.Rozpocet.ucUdaje.ucUdajeBase
    {
        private void c1BoxMnozstvi_EnabledChanged(object sender, EventArgs e)
        {
        }

        private void textBoxPolozka_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (carriage return) moves focus to the next control by sending a Tab keystroke.
            if (e.KeyChar == 0x0D)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }

        }

        /// <summary>
        /// Creates the classification checklist only when the item's classifier has bindings, and
        /// creates it at most once. Later calls reuse it and only reload or hide it.
        /// </summary>
        private void VytvorUCZatrideni()
        {
            AspeServer.Interface.IPolozkaRozpoctu pol = (Aktualni_IPrvek as AspeServer.Interface.IPolozkaRozpoctu);
            // Without bindings the checklist is hidden rather than disposed, so it can be shown
            // again if bindings appear later.
            if (pol.VratZa3dovac.ExistujiVazbyProZa3deni())
            {
                // Lazy creation keeps the control from being added to tabPageZatrideni twice when
                // this method runs again.
                if (ucCisZatrideniCHK1 == null)
                {
                    ucCisZatrideniCHK1 = new AspeClient.modulCiselniky.ucCisZatrideniCHK();
                    ucCisZatrideniCHK1.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.ucCisZatrideniCHK1.DockPadding.All = 3;
                    this.ucCisZatrideniCHK1.Name = "ucCisZatrideniCHK1";
                    this.tabPageZatrideni.Controls.Add(this.ucCisZatrideniCHK1);
                }

                // Obnov data
                if (!isNew())
                {
                    // Loads only for a saved record, because it needs this record's key and the
                    // current variant's key. A new record keeps the control hidden, and
                    // editability follows the global write permission.
                    ucCisZatrideniCHK1.InitUI(pol.VratZa3dovac, KodVety, ((AspeServer.Interface.IRstrom)AktVarianta).KodVety);
                    ucCisZatrideniCHK1.Editovatelne = AspeClient.modulAspe.GlobalObj.PravoZapisu;
                    ucCisZatrideniCHK1.Show();
                }
                else
                    ucCisZatrideniCHK1.Hide();

            }
            else
            {
                if (ucCisZatrideniCHK1 != null)
                    ucCisZatrideniCHK1.Hide();
            }
        }

        #region Spravce záložek
        /// <summary>
        /// Public method for enabling and disabling tab pages on the property
        /// sheet
        /// </summary>
        /// <param name="tabPages">array of TabPage objects to remove</param>
        public void RemoveTabPages(params System.Windows.Forms.TabPage[] tabPages)
        {
            // The Contains check skips pages that are not shown, so removing the same page twice
            // is harmless.
            for (int i = 0; i < tabPages.Length; i++)
            {
                if (this.tcPR.TabPages.Contains(tabPages[i]))
                    this.tcPR.TabPages.Remove(tabPages[i]);
            }
        }


        /// <summary>
        /// Public method for enabling and disabling tab pages on the property
        /// sheet
        /// </summary>
        /// <param name="tabPages">array of TabPage objects</param>
        public void AddTabPages(params System.Windows.Forms.TabPage[] tabPages)
        {
            // Pages are appended at the end of the strip in the order passed; nothing checks
            // whether a page is already present.
            for (int i = 0; i < tabPages.Length; i++)
                this.tcPR.TabPages.Add(tabPages[i]);
        }

        /// <summary>
        /// Public method for enabling and disabling tab pages on the property
        /// sheet
        /// </summary>
        /// <param name="tabPage">TabPage object to add</param>
        /// <param name="index">index to insert at</param>
        public void InsertTabPage(System.Windows.Forms.TabPage tabPage, int index)
        {
            // Later pages shift one position to the right.
            this.tcPR.TabPages.Insert(index, tabPage);
        }
        #endregion

        /// <summary>
        /// A non-empty attribute area gets icon 1 while tabPageAttr is the selected page of
        /// tabControl1, and icon 0 otherwise. An empty area gets ImageIndex -1, which shows no
        /// image.
        /// </summary>
        private void ucPRAttr1_OnZmenaObsahu(object sender, bool PrazdnaPlna)
        {
            if (PrazdnaPlna)
                if (this.tabControl1.SelectedTab == this.tabPageAttr)
                    this.tabPageAttr.ImageIndex = 1;
                else
                    this.tabPageAttr.ImageIndex = 0;
            else
                this.tabPageAttr.ImageIndex = -1;
        }

        private void ucTechSpec1_OnZmenaObsahu(object sender, bool PrazdnaPlna)
        {
        }

        private void c1DateEditZahajeni_ValueChanged(object sender, EventArgs e)
        {
        }

        private void c1DateEditDokonceni_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs only while UI_On is set and both the zahajeni and dokonceni bounds hold a DateTime.
        /// The start calendar is limited to [zahajeni, chosen finish] and the finish calendar to
        /// [chosen start, dokonceni]. Example: bounds 1–31 March, start 5 March, finish 20 March
        /// give a start calendar of 1–20 March and a finish calendar of 5–31 March.
        /// </summary>
        private void c1DateEditZahajeni_Validated(object sender, EventArgs e)
        {
            if (UI_On && zahajeni is DateTime && dokonceni is DateTime)
            {
                // Resets the outer bounds first, so a range narrowed by earlier picks can widen
                // again when the user moves a date back.
                c1DateEditDokonceni.Calendar.MaxDate = (DateTime)dokonceni;
                c1DateEditZahajeni.Calendar.MinDate = (DateTime)zahajeni;

                if (c1DateEditDokonceni.Value is DateTime && (DateTime)c1DateEditDokonceni.Value >= c1DateEditZahajeni.Calendar.MinDate)
                {
                    // The start picker may not go past the chosen finish. This applies only when
                    // the finish is not earlier than the lower bound.
                    c1DateEditZahajeni.Calendar.MaxDate = (DateTime)c1DateEditDokonceni.Value;
                }

                if (c1DateEditZahajeni.Value is DateTime && (DateTime)c1DateEditZahajeni.Value <= c1DateEditDokonceni.Calendar.MaxDate)
                {
                    // The finish picker may not go before the chosen start. This applies only when
                    // the start is not later than the upper bound.
                    c1DateEditDokonceni.Calendar.MinDate = (DateTime)c1DateEditZahajeni.Value;
                }

                //tučné dny
                int totDnu = ((c1DateEditZahajeni.Calendar.MaxDate - c1DateEditZahajeni.Calendar.MinDate).Days + 1);
                DateTime[] booldDays = new DateTime[totDnu];

                // Bolds every allowed day. The +1 in totDnu counts both ends, so 1–20 March gives
                // 20 entries.
                for (int i = 0; i < totDnu; i++)
                {
                    booldDays[i] = c1DateEditZahajeni.Calendar.MinDate.AddDays(i);
                }
                c1DateEditZahajeni.Calendar.BoldedDates = booldDays;

                // Same inclusive count for the finish calendar. In the example, 5–31 March gives
                // 27 bold days.
                totDnu = ((c1DateEditDokonceni.Calendar.MaxDate - c1DateEditDokonceni.Calendar.MinDate).Days + 1);
                booldDays = new DateTime[totDnu];

                for (int i = 0; i < totDnu; i++)
                {
                    booldDays[i] = c1DateEditDokonceni.Calendar.MinDate.AddDays(i);
                }
                c1DateEditDokonceni.Calendar.BoldedDates = booldDays;

            }
        }

        /// <summary>
        /// Same steps as c1DateEditZahajeni_Validated, so both calendars are recomputed whichever
        /// date changed. A change to the range rules has to be made in both handlers.
        /// </summary>
        private void c1DateEditDokonceni_Validated(object sender, EventArgs e)
        {
            if (UI_On && zahajeni is DateTime && dokonceni is DateTime)
            {
                c1DateEditDokonceni.Calendar.MaxDate = (DateTime)dokonceni;
                c1DateEditZahajeni.Calendar.MinDate = (DateTime)zahajeni;

                if (c1DateEditDokonceni.Value is DateTime && (DateTime)c1DateEditDokonceni.Value >= c1DateEditZahajeni.Calendar.MinDate)
                {
                    c1DateEditZahajeni.Calendar.MaxDate = (DateTime)c1DateEditDokonceni.Value;
                }

                if (c1DateEditZahajeni.Value is DateTime && (DateTime)c1DateEditZahajeni.Value <= c1DateEditDokonceni.Calendar.MaxDate)
                {
                    c1DateEditDokonceni.Calendar.MinDate = (DateTime)c1DateEditZahajeni.Value;
                }

                //tučné dny
                int totDnu = ((c1DateEditZahajeni.Calendar.MaxDate - c1DateEditZahajeni.Calendar.MinDate).Days + 1);
                DateTime[] booldDays = new DateTime[totDnu];

                for (int i = 0; i < totDnu; i++)
                {
                    booldDays[i] = c1DateEditZahajeni.Calendar.MinDate.AddDays(i);
                }
                c1DateEditZahajeni.Calendar.BoldedDates = booldDays;

                totDnu = ((c1DateEditDokonceni.Calendar.MaxDate - c1DateEditDokonceni.Calendar.MinDate).Days + 1);
                booldDays = new DateTime[totDnu];

                for (int i = 0; i < totDnu; i++)
                {
                    booldDays[i] = c1DateEditDokonceni.Calendar.MinDate.AddDays(i);
                }
                c1DateEditDokonceni.Calendar.BoldedDates = booldDays;

            }
        }

        /// <summary>
        /// Forwards the calculation control's action event to KalukulaceAkce.
        /// </summary>
        private void ucKalkulace_Akce(object sender, EventArgs e)
        {
            KalukulaceAkce(sender, e);
        }

        /// <summary>
        /// Acts only when the first control on tpKalkulace is a ucKalkulace. Registering removes
        /// the handler before adding it, so repeated tab switches leave exactly one subscription.
        /// Delegate equality compares target and method, so the new EventHandler instance removes
        /// the earlier one.
        /// </summary>
        public void ucKalkulace_Registrace(bool registrovat)
        {
            if (tpKalkulace != null && tpKalkulace.Controls.Count > 0 && tpKalkulace.Controls[0] is ucKalkulace)
            {
                if (registrovat)
                {
                    (tpKalkulace.Controls[0] as ucKalkulace).AkceHandler -= new EventHandler(ucKalkulace_Akce);
                    (tpKalkulace.Controls[0] as ucKalkulace).AkceHandler += new EventHandler(ucKalkulace_Akce);
                }
                else
                {
                    (tpKalkulace.Controls[0] as ucKalkulace).AkceHandler -= new EventHandler(ucKalkulace_Akce);
                }
            }
        }

        public void RefreshKalkulace()
        {

            // Redisplays the current item in the calculation control with the breakdown code
            // selected here.
            if (tpKalkulace.Controls.Count > 0 && tpKalkulace.Controls[0] is ucKalkulace)
            {
                int kodRozpadu = this.VybranyKodRozpadu;
                ((ucKalkulace)tpKalkulace.Controls[0]).ZobrazPrvek((AspeServer.Interface.IPrvek)Aktualni.PolRozp.IPR, kodRozpadu);

            }
        }

        /// <summary>
        /// preklikovat is true only for a move between basic data and calculation. Every other
        /// change has already triggered the save prompt inside KontrolaPredUlozenimPriZmeneZalozky.
        /// </summary>
        private void tcPR_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Musí se zde ukládat změny z oblastí ne=výkazu, příloh, vazeb
            bool preklikovat = KontrolaPredUlozenimPriZmeneZalozky(this.oldTabPage, this.tcPR.SelectedTab);

            // For the calculation page, the handler is registered before the control is filled, so
            // actions raised while it loads reach KalukulaceAkce.
            if (this.tcPR.SelectedTab == this.tpKalkulace)
            {
                // The item is read before any ZobrazUdaje reload below, and that same item is
                // passed to ZobrazPrvek.
                AspeServer.Interface.IPrvek prvek = this.modulRozpocetControl.Aktualni_IPrvek();

                ucKalkulace_Registrace(true);

                if (tpKalkulace.Controls.Count > 0 && tpKalkulace.Controls[0] is ucKalkulace)
                {
                    // A move from a page other than basic data clears NemenitRozpis and reloads
                    // all data. A move from basic data only updates the calculation with the
                    // item's current values.
                    if (!preklikovat)
                    {
                        ((ucKalkulace)tpKalkulace.Controls[0]).NemenitRozpis = false;
                        modulRozpocetControl.ZobrazUdaje();

                    }
                    else
                    {
                        ((ucKalkulace)tpKalkulace.Controls[0]).AktualizujPriZmeneNaPR();
                    }

                    // The calculation shows the breakdown selected in this control, so both views
                    // start on the same breakdown.
                    int kodRozpadu = this.VybranyKodRozpadu;

                    ((ucKalkulace)tpKalkulace.Controls[0]).ZobrazPrvek(prvek, kodRozpadu);
                    ((ucKalkulace)tpKalkulace.Controls[0]).RefreshPoZmeneVelikosti = true;
                }

                if (tpKalkulace.Controls.Count > 0 && tpKalkulace.Controls[0] is ucKalkulace)
                    (tpKalkulace.Controls[0] as ucKalkulace).RefreshPoZmeneVelikosti = false; // Refreshe se nastavuje aplikaci při prepinani na záložku PR - je to takove vylepseni vykonnosti
            }
            else if (this.tcPR.SelectedTab == this.tpRC)
            {
                // The control reference is set before the data is built. When
                // VratDataProRozpisCinnosti returns null, Init is skipped and the grid keeps its
                // previous content.
                AspeServer.Interface.IPrvek prvek = this.modulRozpocetControl.Aktualni_IPrvek();
                ucRozpisCinnosti1.SetmodulRozpocetControlRef(this.modulRozpocetControl);

                System.Data.DataSet ds = VratDataProRozpisCinnosti(prvek);

                if (ds != null)
                {
                    ucRozpisCinnosti1.Init(ds);
                }                
            }

            else if (this.tcPR.SelectedTab == this.tpRealizace)
            {
                AspeServer.Interface.IPrvek prvek = this.modulRozpocetControl.Aktualni_IPrvek();

                // Processes pending window messages, such as the tab repaint, before the
                // realization view is created and data reloaded.
                Application.DoEvents();

                // Created once with the variant current at that moment. Later calls reuse it and
                // only refresh its control reference.
                if (ucPRRealizace == null)
                {
                    ucPRRealizace =new ucPRUdajeRealizace(AktualniV.Varianta.IVar,this);
                }
                
                ucPRRealizace.SetmodulRozpocetControlRef(this.modulRozpocetControl);

                if (!preklikovat)
                    this.modulRozpocetControl.ZobrazUdaje();
            }


            // Jsem v Základních údajích, Zde se provádí úpravy s ostatními záložkami
            else if (this.tcPR.SelectedTab == this.tpZakladni)
            {
                // Coming back from the calculation: the breakdown is redrawn only if the record
                // dataset has unsaved changes. The node selected in the calculation is then
                // selected in the breakdown as well.
                if (this.oldTabPage == this.tpKalkulace)
                {
                    if (AspeClient.Tools.SdileneObjekty.HasDSChanges(VetaDS))
                        ZobrazUdajeRozpadu();

                    if (this.oldTabPage.Controls.Count > 0 && this.oldTabPage.Controls[0] is ucKalkulace)
                    {
                        if ((this.oldTabPage.Controls[0] as ucKalkulace).AktualniUzel != null)
                            SelectedVRozpadu((this.oldTabPage.Controls[0] as ucKalkulace).AktualniUzel);
                    }

                }

                if (!preklikovat)
                    this.modulRozpocetControl.ZobrazUdaje();
            }

            // oldTabPage becomes the "current" page for the next switch unless
            // zakaz_update_PuvodniTabPage blocks the update.
            if (!this.zakaz_update_PuvodniTabPage)
                this.oldTabPage = this.tcPR.SelectedTab;
        }

        /// <summary>
        /// Vrací Dataset pro grid Rozpisu činností 
        /// </summary>
        /// <param name="prvek"></param>
        /// <returns></returns>
        public System.Data.DataSet VratDataProRozpisCinnosti(AspeServer.Interface.IPrvek prvek)
        {
            // Returns null for a null item, an item that is not ZaradeniSPOP, or a missing
            // "k_varianta_vynos" value. Otherwise it builds the item set for assigning activities.
            if (prvek == null)
            {
                return null;
            }

            AspeServer.Interface.IPrvek prvekPom = prvek;

            int kodKS;

            if (prvekPom.TypPrvku != TYP_UZLU.ZaradeniSPOP)
            {
                return null;
            }

            // The record key of the starting item is kept, because prvekPom is moved up the tree
            // below.
            kodKS = ((AspeServer.Interface.IPolozkaRozpoctu)prvekPom).KodVety;

            // Climbs to the nearest SloucenaKapitola ancestor; the walk expects one to exist.
            while (prvekPom.TypPrvku != TYP_UZLU.SloucenaKapitola)
                prvekPom = prvekPom.Parent;

            System.Data.DataSet ds;


            // Vyhledani budovy
            System.Collections.ArrayList pomList = new ArrayList();

            // Collects "znacka" from the kapitola upward, nearest first, and stops at the node
            // whose parent is PoliObjektu; that node's own mark is not added. Example: kapitola K
            // under A, A under PoliObjektu P gives [K], and the variant is then read from P.
            while (prvekPom.Parent.TypPrvku != TYP_UZLU.PoliObjektu)
            {
                ds = prvekPom.VratVlastnosti("znacka");
                pomList.Add(ds.Tables[0].Rows[0]["znacka"]);
                prvekPom = prvekPom.Parent;
            }

            // Zde něco co trvá dlouho, protože je v něm select do DB , který vrací č. kalkulace varianty výkazu
            ds = ((AspeServer.Interface.IPrvek)prvekPom.Parent).VratVlastnosti("k_varianta_vynos");

            // Any missing level (no dataset, no table, no row, or DBNull) yields null. The cast
            // below requires the column to hold an Int32.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0 || ds.Tables[0].Rows[0]["k_varianta_vynos"] == DBNull.Value)
            {
                return null;
            }

            // Do ds se vrati dataset structura s výsledkem

            ds = AspeClient.Rozpocet.modulRozpocetControl.modulRozpocet.VratPolozkyRozpoctuProPrizazeniKCinnostem(
                     ((Int32)ds.Tables[0].Rows[0]["k_varianta_vynos"]),
                     kodKS,
                     pomList);

            return ds;
        }

        /// <summary>
        /// Nechceme ukládat změny z oblasti Kalkulace a Základní údaje
        /// </summary>
        /// <param name="soucasnaTabPage"></param>
        /// <param name="novezvolenaTabPage"></param>
        private bool KontrolaPredUlozenimPriZmeneZalozky(System.Windows.Forms.TabPage soucasnaTabPage, System.Windows.Forms.TabPage novezvolenaTabPage)
        {
            // Re-selecting the same page gives false without a prompt.
            if (novezvolenaTabPage == soucasnaTabPage)
            {
                return false;
            }


            // Switching either way between basic data and calculation returns true and skips
            // DotazPredUlozenim. Any other change prompts to save and returns false.
            if (soucasnaTabPage == tpZakladni && novezvolenaTabPage == tpKalkulace
                ||
                (soucasnaTabPage == tpKalkulace && novezvolenaTabPage == tpZakladni))
            {
                return true;
            }
            else
            {
                this.modulRozpocetControl.DotazPredUlozenim();
            }

            return false;
        }

        /// <summary>
        /// Přepočita délku doby trvání ve dnech.
        /// </summary>
        /// <returns></returns>
        private double PrepocetDobyTrvani()
        {
            // Counts calendar days inclusively, with the time of day dropped. A start of 1 March
            // 14:00 and a finish of 3 March 08:00 give 2 + 1 = 3. Equal dates give 1, and a
            // missing date gives 0.
            if (ucPRNDS1.dtpDokonceni.Value != null && ucPRNDS1.dtpZahajeni.Value != null)
            {
                DateTime dt_dok = (DateTime)ucPRNDS1.dtpDokonceni.Value;
                dt_dok = dt_dok.Date;

                double rozdilDnu = dt_dok.Subtract(((DateTime)ucPRNDS1.dtpZahajeni.Value).Date).TotalDays;

                return rozdilDnu + 1d;

            }
            return 0d;
        }

        /// <summary>
        /// Recomputes the calendar ranges first, then rewrites the duration from the new dates.
        /// </summary>
        private void dtpZahajeni_ValueChanged(object sender, EventArgs e)
        {
            c1DateEditZahajeni_Validated(sender, e);
            ucPRNDS1.tbTrvani.Text = PrepocetDobyTrvani().ToString();
        }

        /// <summary>
        /// Same order as for the start date, so the duration text always follows the pickers.
        /// </summary>
        private void dtpDokonceni_ValueChanged(object sender, EventArgs e)
        {
            c1DateEditDokonceni_Validated(sender, e);
            ucPRNDS1.tbTrvani.Text = PrepocetDobyTrvani().ToString();
        }

        private void tbTrvani_Validated(object sender, EventArgs e)
        {
            // An empty duration is ignored and leaves the finish date unchanged.
            if (!ucPRNDS1.tbTrvani.Text.Equals(""))
            {
                try
                {
                    double zacilovaDobaVDnechPrep = Convert.ToDouble(ucPRNDS1.tbTrvani.Text);
                    double doba = PrepocetDobyTrvani();
                    // Moves the finish by the difference between the typed and current durations.
                    // With a current span of 10 days and an input of 15, the finish moves 5 days
                    // later; the start never changes.
                    ucPRNDS1.dtpDokonceni.Value = ((DateTime)ucPRNDS1.dtpDokonceni.Value).AddDays(zacilovaDobaVDnechPrep - doba);
                    // The new finish is written straight into the record row as well as the
                    // picker.
                    this.VetaDS.Tables[0].Rows[0]["dokonceni"] = ucPRNDS1.dtpDokonceni.Value;
                }
                catch (Exception x)
                {
                    // Any exception in the block, including a failed number conversion, shows the
                    // same numeric-value error and leaves the dates as they were.
                    MessageBox.Show(StringResource.GetString("strErrorNumValue"), StringResource.GetString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void tcPR_Selecting(object sender, System.Windows.Forms.TabControlCancelEventArgs e)
        {
            // Cancelling keeps the current page. The calculation page is refused when
            // ZakazKalkulace forbids it or the record is new.
            if (this.tcPR.SelectedTab == this.tpKalkulace)
            {
                if (this.modulRozpocetControl.ZakazKalkulace(this.tcPR.SelectedTab) || this.isNew())
                {
                    e.Cancel = true;
                }
            }
            if (this.tcPR.SelectedTab == this.tpRC || this.tcPR.SelectedTab == this.tpRealizace)
            {
                // The activity breakdown and realization pages share one permission check,
                // ZakazRozpisCinnosti.
                if (this.modulRozpocetControl.ZakazRozpisCinnosti(this.tcPR.SelectedTab))
                {
                    e.Cancel = true;
                }
            }
        }

        private void tbCinnost_TextChanged(object sender, EventArgs e)
        {
            // Trims the activity text in place before comparing it.
            ucPRNDS1.tbCinnost.Text = ucPRNDS1.tbCinnost.Text.Trim();
            // The lookup box is updated and the item revalidated only when the trimmed texts
            // differ, so an unchanged activity does not trigger validation again.
            if (ucAutoLookUpTextBox1.likeTextBox.Text.Trim() != ucPRNDS1.tbCinnost.Text.Trim())
            {
                ucAutoLookUpTextBox1.likeTextBox.Text = ucPRNDS1.tbCinnost.Text;
                textBoxPolozka_Validated(sender, e);
            }
        }

        private void buttonVVProduktivita_Click(object sender, EventArgs e)
        {
            using (frmVykazVymer frmVV = new frmVykazVymer())
            {
                // Quantity, productivity and day count are passed as variables for the formulas; a
                // DBNull column becomes 0.
                frmVV.PrMnozstvi = Convert.ToSingle(Row0["mnozstvi"] == DBNull.Value ? 0 : Row0["mnozstvi"]);
                frmVV.PrVykon = Convert.ToSingle(Row0["produktivita"] == DBNull.Value ? 0 : Row0["produktivita"]);
                frmVV.PrPocetDni = Convert.ToSingle(Row0["pocet_dnu"] == DBNull.Value ? 0 : Row0["pocet_dnu"]);
                frmVV.PouzivatPromenne = true;
                frmVV.PocetDesetinnychMist = vykazVymer1._PocetDesetinnychMist;
                frmVV.Text = StringResource.GetString("strBillOfQuantities") + Row0["znacka"] + "  " + Row0["nazev"];
                // Opens the dialog with the previously saved productivity sheet, if there is one.
                if (Row0["vymera_produktivita"] != DBNull.Value)
                    frmVV._vykazVymer.Xml = (string)Row0["vymera_produktivita"];
                frmVV.ShowDialog();
                // Nothing is stored unless the sheet text changed in the dialog.
                if (frmVV._vykazVymer.TextZmenen)
                {
                    Row0["vymera_produktivita"] = frmVV._vykazVymer.Xml;
                    // A numeric result becomes the productivity, and the productivity and day
                    // fields are locked so they keep following the sheet. A NaN result sets
                    // productivity to 0 and unlocks both fields.
                    if (!double.IsNaN(frmVV._vykazVymer.PosledniVysledek))
                    {
                        ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.Value = (decimal)frmVV._vykazVymer.PosledniVysledek;
                        c1BoxProduktivita_Validated(ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox, null);
                        ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.ReadOnly = true;
                        ucPRTabCen.c1PocetDnu.ReadOnly = true;
                        ucPRTabCen.ucAutoLookUpTextBox1.IsFull = true;
                    }
                    else
                    {
                        ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.Value = 0.0m;
                        c1BoxProduktivita_Validated(ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox, null);
                        ucPRTabCen.ucAutoLookUpTextBox1.AspeNumericTextBox.ReadOnly = false;
                        ucPRTabCen.c1PocetDnu.ReadOnly = false;
                        ucPRTabCen.ucAutoLookUpTextBox1.IsFull = false;
                    }
                }
            }
        }

        /// <summary>
        /// Zpracovani zmeny skupiny polozek 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void cbSkupinaPolozek_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // Returns immediately while UI_On is cleared, so the reverts below, which set
            // SelectedIndex from code, do not run this handler again.
            if (!this.UI_On)
                return;

            // The previous group is kept so the combo and row can be restored. The combo index is
            // cast directly to the enum, so the list order must match the enum values.
            AspeSdilene.Enums.TYP_Skupiny_PR_SK ts_old =
                (AspeSdilene.Enums.TYP_Skupiny_PR_SK)(byte)VetaDT.Rows[0]["typ_skupina"];

            // Any group other than the first is allowed only while typ_ceny is byte 0. Otherwise a
            // message is shown and the old group is restored without rebinding.
            if (cbSkupinaPolozek.SelectedIndex > 0 && !object.Equals(VetaDT.Rows[0]["typ_ceny"], (byte)0))
            {
                MessageBox.Show(StringResource.GetString("strNastavSkupinu"));

                UI_On = false;
                cbSkupinaPolozek.SelectedIndex = (int)ts_old;
                VetaDT.Rows[0]["typ_skupina"] = (int)ts_old;
                UI_On = true;

                return;
            }


            // The new group is stored before the recalculation, which reads the row.
            VetaDT.Rows[0]["typ_skupina"] = cbSkupinaPolozek.SelectedIndex;

            // false means the user refused to delete the bill of quantities, so the old group is
            // restored. DoDatabindings runs in both outcomes.
            if (ZmenaSkupinyPolozek((AspeSdilene.Enums.TYP_Skupiny_PR_SK)cbSkupinaPolozek.SelectedIndex, false) == false)
            {
                UI_On = false;
                cbSkupinaPolozek.SelectedIndex = (int)ts_old;
                VetaDT.Rows[0]["typ_skupina"] = (int)ts_old;
                UI_On = true;
            }
           
            DoDatabindings(true);
        }

        /// <summary>
        /// Handler pro selecting aktivity
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aspEdbComboAktivita_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // Ignored while the activity list is being filled.
            if (this.probihaInicializaceAktivityPol)
                return;

            // Index 0 is "none" and stores DBNull. Other entries store index − 1, so index 3
            // stores 2.
            if (this.aspEdbComboAktivita.SelectedIndex == 0)
                this.VetaDT.Rows[0]["aktivita"] = System.DBNull.Value;
            else
                this.VetaDT.Rows[0]["aktivita"] = this.aspEdbComboAktivita.SelectedIndex - 1;
        }

        /// <summary>
        /// Pri zmene skupiny polozky se prepocitavaji navazuji polozky pro sloupce s nenulovym
        /// cislem skupiny polozek
        /// </summary>
        /// <param name="ts"></param>

        private bool ZmenaSkupinyPolozek(AspeSdilene.Enums.TYP_Skupiny_PR_SK ts, bool neptat_se)
        {
            // The server item computes nekom, prac and mnozstvi for the new group. The method
            // returns false only when the user declines deleting a non-empty bill of quantities;
            // neptat_se true skips that question.
            decimal nekom = 0.0m;
            decimal prac = 0.0m;
            decimal mnozstvi = 0.0m;
            AspeServer.Interface.IPolozkaRozpoctu pol = AktualniV.Varianta.IVar.VratPolozkuRozpoctu(uzelVybrane.KodRStrom, uzelVybrane.KodPredchudceRStrom);
            Aktualni.PolRozp.IPR.PrepocetNavazujicichSlovensko(ts, out nekom, out prac, out mnozstvi);

            // Addenda editing is turned off first. It is re-enabled only on the realization path
            // for items with addenda.
            vykazVymer1.VykazVymerDodatky._ProvedEnable = false;

            switch (ts)
            {
                // For material: clears a non-empty bill, takes the server quantity, and recomputes
                // both unit prices from the totals. Example: nekom 1200, prac 300, quantity 4 give
                // 300 and 75 before RoundNorm. A quantity of 0 sets both prices to 0.
                case TYP_Skupiny_PR_SK.material:
                    if (!AspeClient.SdileneCtrls.MR.Znacky.VymeraPrazdna(Row0["vymera"]))
                    {
                        if (!neptat_se)                       
                            if (MessageBox.Show(StringResource.GetString("strZmenouZmazeVV"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                return false;
                        Row0["vymera"] = AspeClient.SdileneCtrls.MR.Znacky.XMLEmpty;
                        this.vykazVymer1._Vymera = AspeClient.SdileneCtrls.MR.Znacky.XMLEmpty;
                        this.vykazVymer1.VykazVymerEdit.Xml = AspeClient.SdileneCtrls.MR.Znacky.XMLEmpty;
                    }

                    ucPRTabCen.c1BoxMnozstvi.Value = mnozstvi;
                    // Runs the quantity validation and price adjustment as if the user had typed
                    // the value.
                    c1tBoxMnozstvi_Validated(ucPRTabCen.c1BoxMnozstvi, EventArgs.Empty);
                    UpravaCenPriZmene(null, null);

                    decimal ujc;
                    if (mnozstvi != 0.0m)
                        ujc = StaticFce.RoundNorm(nekom / mnozstvi);
                    else
                        ujc = 0.0m;
                    decimal ujc_mena;
                    if (mnozstvi != 0.0m)
                        ujc_mena = StaticFce.RoundNorm(prac / mnozstvi);
                    else ujc_mena = 0.0m;

                    ucPRTabCen.c1BoxJOC.Value = ujc;
                    ucPRTabCen.c1BoxJOC_mena.Value = ujc_mena;
                    JOC_zmena(ujc);

                    // Applies only to a realization-stage variant whose item has addenda. The
                    // addenda are deleted, and the first child r_strom record under the node is
                    // linked back as the parent of the addenda.
                    if (AktualniV.Varianta.TypStav == Zakazky_VAR_typ_stav.Realizace &&
                            object.Equals(((AspeServer.Interface.IRstrom)pol).VratVlastnost("pol_dod"), true))
                    {
                        pol.SmazDodatkyPolozky(uzelVybrane.Kod); // Dodatky jsou prazdne, tak smazu
                        // Zjištění KS pol roz

                        object kRStromKS = AktualniV.Varianta.IVar.ProvedObecnyPrikaz("SELECT TOP 1 kod FROM r_strom WHERE k_predch = "
                            +uzelVybrane.KodRStrom, "r_strom");

                        if (kRStromKS != null)
                        {
                            Int32 kodRStrom = 0;
                            // If the returned key does not parse, kodRStrom stays 0 and is passed
                            // on as 0.
                            Int32.TryParse(kRStromKS.ToString(), out kodRStrom);
                            pol.AktualizaceDodNadpolozky(kodRStrom, uzelVybrane.KodRStrom, true);
                        }

                        this.vykazVymer1.VykazVymerDodatky._ProvedEnable = true;
                    }

                    break;
                // For assembly: the server quantity goes into the current, original and
                // provisional quantity columns, and the bill keeps it as the original. The unit
                // prices are not recomputed.
                case TYP_Skupiny_PR_SK.montaz:
                    if (!AspeClient.SdileneCtrls.MR.Znacky.VymeraPrazdna(Row0["vymera"]))
                    {
                        if (!neptat_se)
                            if (MessageBox.Show(StringResource.GetString("strZmenouZmazeVV"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                return false;
                        Row0["vymera"] = AspeClient.SdileneCtrls.MR.Znacky.XMLEmpty;
                        this.vykazVymer1._Vymera = AspeClient.SdileneCtrls.MR.Znacky.XMLEmpty;
                        this.vykazVymer1.VykazVymerEdit.Xml = AspeClient.SdileneCtrls.MR.Znacky.XMLEmpty;
                    }
                    Row0["mnozstvi"] = mnozstvi;
                    Row0["mnozstvi_puv"] = mnozstvi;
                    Row0["mnozstvi_prov"] = mnozstvi;

                    ucPRTabCen.c1BoxMnozstvi.Value = mnozstvi;
                    c1tBoxMnozstvi_Validated(ucPRTabCen.c1BoxMnozstvi, EventArgs.Empty);

                    vykazVymer1._InitMnozstviPuvodni((double)mnozstvi);
                   
                    UpravaCenPriZmene(null, null);

                    if (AktualniV.Varianta.TypStav == Zakazky_VAR_typ_stav.Realizace &&
                      object.Equals(((AspeServer.Interface.IRstrom)pol).VratVlastnost("pol_dod"), true))
                    {
                        pol.SmazDodatkyPolozky(uzelVybrane.Kod); // Dodatky jsou prazdne, tak smazu
                        // Zjištění KS pol roz

                        object kRStromKS = AktualniV.Varianta.IVar.ProvedObecnyPrikaz("SELECT TOP 1 kod FROM r_strom WHERE k_predch = "
                            + uzelVybrane.KodRStrom, "r_strom");

                        if (kRStromKS != null)
                        {
                            Int32 kodRStrom = 0;
                            Int32.TryParse(kRStromKS.ToString(), out kodRStrom);
                            pol.AktualizaceDodNadpolozky(kodRStrom, uzelVybrane.KodRStrom, true);
                        }

                        this.vykazVymer1.VykazVymerDodatky._ProvedEnable = true;
                    }


                    break;
                // For "all": the unit price comes from the quantity already in the box, not the
                // server quantity, and is rounded to PocetDesMistJOC places. Example: nekom 1000
                // with quantity 4 gives 250. A zero quantity gives 0.
                case TYP_Skupiny_PR_SK.vse:
                    if (!object.Equals(ucPRTabCen.c1BoxMnozstvi.Value, 0.0m))
                        ujc = StaticFce.RoundNorm1(nekom / (decimal) ucPRTabCen.c1BoxMnozstvi.Value, ucPRTabCen.PocetDesMistJOC);
                    else
                        ujc = 0.0m;

                    ucPRTabCen.c1BoxJOC.Value = ujc;
                    JOC_zmena(ujc);                    
                    break;
                // For work, nothing changes in this switch; only the common realization step below
                // applies.
                case TYP_Skupiny_PR_SK.prace:
                    break;
                default:
                    break;
            }

            // For realization items with addenda, whichever group was chosen, the addenda grid is
            // reconfigured from the variant's settings in dsInit.
            if (AktualniV.Varianta.TypStav == Zakazky_VAR_typ_stav.Realizace &&
                     object.Equals(((AspeServer.Interface.IRstrom)pol).VratVlastnost("pol_dod"), true))
            {
                this.vykazVymer1.VykazVymerDodatky._RozlisovatZapocitatelne = Convert.ToBoolean(this.dsInit.Tables["varianta"].Rows[0]["cerp_zapocitatelne"]);
                this.vykazVymer1.VykazVymerDodatky._Reklamace = Convert.ToBoolean(this.dsInit.Tables["varianta"].Rows[0]["SZ_pouzivat_skupiny_dod"]);
                this.vykazVymer1.VykazVymerDodatky.SetupGridu();            
            }

            return true;
        }
    }
}
