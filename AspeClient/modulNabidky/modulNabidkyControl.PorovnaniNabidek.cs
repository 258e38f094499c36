/*
 * Compares the selected offers for the current variant and prepares the data for the error check.
 * Checkbox handlers switch dependent controls on and off, and resize handlers keep a panel tall
 * enough for three collapsible sections. The compare button saves the grid layout, checks the
 * object selection, hides the output grid and starts a worker thread with the "ASPE" call context
 * and the application culture, while a modal progress window is shown. On that thread
 * HledejChybyNastaveni filters and sorts the marked offers, checks the price-difference input and
 * loads the check data, including separate sets for average and minimum prices. The two threads
 * share fields such as nacitamData, hlaska_progressu, procenta and castkaProm.
 */
#region Using Directives

using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using System.Text;
using System.Globalization;
using System.Linq;
using System.Runtime.Remoting.Messaging;


//usings k aspe aplikaci
using AspeServer;

using AspeServer.Interface;
using AspeClient.Tools;

using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.MR;
using AspeClient.SdileneCtrls.MenuControl;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.SdileneCtrls.Ja;



using ICSharpCode.SharpZipLib.Zip;
using Aspose.Cells;
using C1.Win.C1FlexGrid;


#endregion


namespace AspeClient.modulNabidky
{
	public partial class modulNabidkyControl :  AspeControl, IAspeModul
	{
		
		#region Funkce

		// --------  start bezicich funkci -----------
			#region Handlery udalosti
				#region Handlery udalosti tlačítek

        /// <summary>
        /// Obsluha checkBoxZobrazPrumCenuNab.
        /// </summary>
        private void checkBoxZobrazPrumCenuNab_CheckedChanged(object sender, EventArgs e)
        {
            // The combo is reloaded before the enabled state is set, so the average-price list is
            // refreshed every time the box is toggled.
            NactiDataDoComboPorovnaniNabidek();

            PovolCheckBoxZobrazRozdil();
            if (checkBoxZobrazPrumCenuNab.Checked)
            {
                this.checkedComboPrumCena.Enabled = true;
            }
            else
            {
                this.checkedComboPrumCena.Enabled = false;
            }
        }

        /// <summary>
        /// Odsouhlaseni odlisnych cen
        /// </summary>
        private void odlisnaCena_CheckedChanged(object sender, EventArgs e)
        {
            bool enab = odlisnaCena.Checked;
            // The amount and percent boxes and their two radio buttons are enabled together, so
            // none can be edited unless a differing price is allowed.
            castka.Enabled = cena.Enabled = enab;
            rBCastka.Enabled = rBProcento.Enabled = enab;
        }

        /// <summary>
        /// změna slpitteru na ddp
        /// </summary>
        private void mySplitter3_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Panel height is panel10 plus a fixed 63 plus the three expander heights; for example
            // 100 + 63 + 50 + 40 + 30 gives 283.
            panel11.Size = new Size(panel11.Size.Width, panel10.Size.Height + 63 + ddpParametry.Size.Height + ddpOznacitPol.Size.Height + ddpKontolovatObjekty.Size.Height);
        }

        /// <summary>
        /// Uses the same height formula as the splitter handler, so resizing any of the three
        /// expanders also resizes panel11.
        /// </summary>
        private void ddpParametry_Resize(object sender, EventArgs e)
        {
            panel11.Size = new Size(panel11.Size.Width, panel10.Size.Height + 63 + ddpParametry.Size.Height + ddpOznacitPol.Size.Height + ddpKontolovatObjekty.Size.Height);
        }
        private void ddpOznacitPol_Resize(object sender, EventArgs e)
        {
            panel11.Size = new Size(panel11.Size.Width, panel10.Size.Height + 63 + ddpParametry.Size.Height + ddpOznacitPol.Size.Height + ddpKontolovatObjekty.Size.Height);
        }
        private void ddpKontolovatObjekty_Resize(object sender, EventArgs e)
        {
            panel11.Size = new Size(panel11.Size.Width, panel10.Size.Height + 63 + ddpParametry.Size.Height + ddpOznacitPol.Size.Height + ddpKontolovatObjekty.Size.Height);
        }

        /// <summary>
        /// Runs the offer comparison; the handler stays blocked in ShowDialog until the progress
        /// window closes.
        /// </summary>
        private void bPorovnejNab_Click(object sender, EventArgs e)
        {           
            //kdybz při prvním spuštění programu neproběhlo načtení konfigurace gridu,tak se při zmáčknutí tohoto tlačítka nesmaže
            if (probehloNacteniGridu)
            {
                // The grid layout is saved only after a load has already run once, so the first
                // click cannot overwrite the stored layout.
                UlozKonfiguraciGridu();
            }
            else
            {
                probehloNacteniGridu = true;
            }

            NactiVybraneObjekty();

            // If the user chose to check only selected objects but picked none, the comparison is
            // stopped before any thread is started.
            if (objVybrane.Checked && objekty.Count == 0)
            {
                MessageBox.Show(StringResource.GetString("strNejsouVybranyObj"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The output grid stays hidden and its layout suspended while the worker fills the
            // data, and both are restored after the dialog closes.
            ucKontrolaVystup1.gridDesktop1.SuspendLayout();
            ucKontrolaVystup1.gridDesktop1.Visible = false;
            // Call-context data belongs to the current thread, so it is captured here and handed
            // to the worker, which sets it again in HledejChybyCall.
            object context = CallContext.GetData("ASPE");
            /*
             * nastaveni threadu a jeho volani
             */
            th_end = false;
            ObecnyThread ot = new ObecnyThread(context);
            ot.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(this.HledejChybyCall);
            ot.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(this.OperaceHotova);
            string culture = SdileneObjekty.VratAktualniCulture();

            Thread t1 = new Thread(new ThreadStart(ot.Starter));
            // The worker gets the application culture, so the amount typed by the user is parsed
            // with the same decimal separator the UI shows.
            t1.CurrentCulture = new CultureInfo(culture);
            t1.CurrentUICulture = new CultureInfo(culture);
            t1.Start();

            /*
               * nastaveni progress baru
               */
            ProgressWindow pw = new ProgressWindow();
            
                pw.InfiniteMode = true;
            
            /*
                 * volani threadu pro progres bar - potreba pro moznost praci s Application.DoEvents();
                 */
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork), pw);

            // Modal display keeps the user out of the form until the progress window is closed;
            // only then is the grid shown and Excel export enabled.
            pw.ShowDialog(this);
            ucKontrolaVystup1.gridDesktop1.Visible = true;
            ucKontrolaVystup1.gridDesktop1.ResumeLayout();
            this.menuButtonExpKontrolyExcel.MyEnabled = true;
        }

        /// <summary>
        /// Entry point on the worker thread: it sets the captured "ASPE" context again before any
        /// server call is made.
        /// </summary>
        private void HledejChybyCall(object context, object status)
        {
            this.th_end = false;
            CallContext.SetData("ASPE", context);
            HledejChybyNastaveni();
        }

        private void HledejChybyNastaveni()
        {
            // The progress text and nacitamData flag are shared with the progress side while data
            // is loading.
            this.hlaska_progressu = StringResource.GetString("strModulNabHlaskaProgresu1") + " .";
            this.nacitamData = true;

            ArrayList kody = new ArrayList();

            ArrayList nabidkyKody = xGrid2.vyberVratOznacene();
            //smažu položky z celé tabulky, tuny u kterých je to false
            DataTable dt = AktualniModulNabidky.VratDataSehraniNabidky(_kodVarianty);
            // Rows are walked from the end so that RemoveAt does not shift rows that have not been
            // checked yet.
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                if (nabidkyKody.Contains(dt.Rows[i]["kod"]) == false)
                {
                    dt.Rows.RemoveAt(i);
                }
            }
            dt.AcceptChanges();

            DataView dv = new DataView();

            //načítám podle nastaveného řazení
            switch (this.nastaveniTrideniNab)     //0 - čísu Nab, 1 - podle uchazeců, 2 - nejnižší cena, 3 - nejvyšší cena
            {
                // Sort codes: 0 by offer code, 1 by bidder, 2 by price ascending, 3 by price
                // descending; any other value leaves dv as an unbound new DataView.
                case 0:
                    dv = new DataView(dt, "", "kod asc", DataViewRowState.CurrentRows);
                    break;
                case 1:
                    dv = new DataView(dt, "", "uchazec asc", DataViewRowState.CurrentRows);
                    break;
                case 2:
                    dv = new DataView(dt, "", "cena asc", DataViewRowState.CurrentRows);
                    break;
                case 3:
                    dv = new DataView(dt, "", "cena desc", DataViewRowState.CurrentRows);
                    break;
                default:
                    break;
            }

            if (odlisnaCena.Checked && rBProcento.Checked)
            {
                // The text box is read through Invoke because this method runs on the worker
                // thread, not the UI thread.
                string cenaText = (string)this.Invoke(new Func<string>(() => cena.Text));
                if (string.Compare(cenaText, String.Empty) != 0)
                {
                    try
                    {
                        // Convert.ToInt32 throws on text that is not a whole number or is out of
                        // Int32 range; the catch then shows the error and ends the check.
                        procenta = Convert.ToInt32(cenaText);
                    }
                    catch
                    {
                        ZobrazChybuCeny("strCenaVProcentechKladna");
                        return;
                    }
                }
                else
                {
                    // An empty field with the percent option chosen is reported and ends the check
                    // before any data is loaded.
                    ZobrazChybuCeny("strZaskrtnutoPolickoSOdlisnouCenou");
                    return;
                }
            }

            if (odlisnaCena.Checked && rBCastka.Checked)
            {
                string castkaText = (string)this.Invoke(new Func<string>(() => castka.Text));
                if (string.Compare(castkaText, String.Empty) != 0)
                {
                    try
                    {
                        // Parsing uses the worker's culture, so in a culture with a decimal comma
                        // "12,5" becomes 12.5 while "12.5" may fail or parse differently.
                        castkaProm = Convert.ToDecimal(castkaText);
                    }
                    catch
                    {
                        ZobrazChybuCeny("strCastkaKladna");
                        return;
                    }
                }
                else
                {
                    ZobrazChybuCeny("strZaskrtnutoPolickoSOdlisnouCastkou");
                    return;
                }
            }

            //načítám kody v daném pořadí
            if (kody != null)
            {
                // Offer codes are collected in the sorted view order, which sets the order of the
                // offers in the check data.
                for (int i = 0; i < dv.Count; i++)
                {
                    kody.Add(dv[i]["kod"]);
                }
            }

            //načítám vybrané objekty
            DataSet vet = this._var.ProvedPrikazVracejiciData("SELECT DISTINCT s.OBJmax_kod AS kodRStrom, s.OBJmax_k_etapy AS kodEtapy, s.OBJ1_znacka + ' - ' + s.OBJ1_nazev AS objKoren " +
                "FROM dbo.uv_kVAR_obj_seznam s " +
                "WHERE s.k_varianta = " + this._var.KodVety);            

            // Each entry is a three-item list of root object code, stage code and the "mark -
            // name" label, kept only for objects the user selected.
            ArrayList origObjekty = new ArrayList();
            foreach (DataRow item in vet.Tables[0].Rows)
            {
                if (objekty.Contains(item["kodRStrom"]))
                {
                    ArrayList nevim = new ArrayList();
                    nevim.Add(item["kodRStrom"]);
                    nevim.Add(item["kodEtapy"]);
                    nevim.Add(item["objKoren"]);
                    origObjekty.Add(nevim);
                }
            }

            bool polDle;
            // The item ordering flag is true when items are sorted by item number.
            if (menuButtonTrideniPolDleCislaPol.Checked == true)
            {
                polDle = true;
            }
            else
            {
                polDle = false;
            }
                //získání dat na kontrolu
                nabidkyKontrola = AktualniModulNabidky.VratDataNaKontrolu(origObjekty,
                    kody, polDle, this.kontrolujVariantu.Checked);

                if (this.checkBoxZobrazPrumCenuNab.Checked)
                {
                    ArrayList pomPrum = new ArrayList();
                    // Checked indices of the combo are mapped to offer codes through
                    // poradiNabidekCombo, so that list must match the combo's item order.
                    foreach (int index in this.checkedComboPrumCena.CheckedIndices)
                    {
                        pomPrum.Add(poradiNabidekCombo[(int)index]);
                    }
                    nabidkyKontrolaPrumCena = AktualniModulNabidky.VratDataNaKontrolu(origObjekty,
                                                                        pomPrum, polDle, this.kontrolujVariantu.Checked);
                }

                if (this.checkBoxZobrazMinCenuNab.Checked)
                {
                    ArrayList pomMin = new ArrayList();
                    foreach (int index in this.checkedComboNejnizsiCena.CheckedIndices)
                    {
                        pomMin.Add(poradiNabidekCombo[(int)index]);
                    }
                    // Minimum-price data is built the same way as the average-price data, but from
                    // the offers checked in the minimum-price combo.
                    nabidkyKontrolaMinCena = AktualniModulNabidky.VratDataNaKontrolu(origObjekty,
                                                                        pomMin, polDle, this.kontrolujVariantu.Checked);
                }
          

            /*
             * nastaveni probihani zpracovani dat
             */ 
            this.nacitamData = false;

            /*
             * spusteni thredu pro kontrolu dat v dataSetech
             */
            HledejChybyVlakno();
            // The item filter runs only after the check has finished on the data loaded above.
            filtracePolozky();
        }

        /// <summary>
        /// Clears the loading flag first, then shows the message on the UI thread with this control
        /// as owner, since the caller runs on the worker thread.
        /// </summary>
        private void ZobrazChybuCeny(string klic)
        {
            this.nacitamData = false;
            this.Invoke(new MethodInvoker(delegate
            {
                MessageBox.Show(this, StringResource.GetString(klic), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }));
        }

				#endregion

		#endregion     


		// --------  end bezicich funkci -----------

		#endregion

	}
}
