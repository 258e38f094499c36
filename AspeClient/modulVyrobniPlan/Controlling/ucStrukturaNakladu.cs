/*
 * Lets the user pick a period range, taken from table 0 of GlobalObj.dsControlling, and items in
 * the embedded ucStromNC tree, then prints a report into the embedded Crystal Reports viewer. Init
 * fills the tree and the period lists. ZobrazData packs the periods, the selected codes, the
 * object codes and the dataset into one parameter row and passes it to the print object.
 * UlozPozici and NastavPosledniZnamouPozici save and restore both the tree checks and the selected
 * period. The two list handlers keep the end date from falling before the start date.
 */
using System;
using System.Data;

using static AspeClient.SdileneCtrls.PrintForm;

using AspeServer;
using AspeServer.Interface;

using System.Threading;



namespace AspeClient.modulVyrobniPlan.Controlling
{
    public partial class ucStrukturaNakladu : System.Windows.Forms.UserControl
    {
        #region Constructors
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public ucStrukturaNakladu()
        {
            InitializeComponent();
        }
        #endregion

        #region Atributy
        /// <summary>
        /// These stay MinValue until UlozPozici saves a period; restoring MinValue matches no item,
        /// so the selection stays unchanged.
        /// </summary>
        private DateTime dtOd = DateTime.MinValue;
        private DateTime dtDo = DateTime.MinValue;
        private TISK_TYP_SESTAVY sestava = TISK_TYP_SESTAVY.StrukturaNakaladuObjektu;
        //  parametry tisku
        private PARAMETRY NastTisku = new PARAMETRY(SmerTisku.Na_obrazovku, 1, false, Thread.CurrentThread.CurrentCulture.Name);
        /// <summary>
        /// The object codes from Init or ZobrazData are kept so that btnShow can repeat the last
        /// display.
        /// </summary>
        System.Collections.ArrayList kodyObj = null;
        private ISestavy tocStrukturaNakladu = null;
        private IPrvek prvek = null;        
        #endregion 

        #region Verejne metody
        /// <summary>
        /// The tree is filled before the periods; both read GlobalObj.dsControlling.
        /// </summary>
        public void Init(System.Collections.ArrayList kody)
        {
            kodyObj = kody;
            ucStromNC1.Init();
            naplnObdobi();
        }


        /// <summary>
        /// Without a selection in both period lists only the viewer is cleared. vratParametryTisku
        /// reads the periods and the built tree.
        /// </summary>
        public void ZobrazData(System.Collections.ArrayList kodyObjektu, IPrvek prv)
        {
            kodyObj = kodyObjektu;
            prvek = prv;
            // The viewer is cleared first, so an early return does not leave the previous report
            // visible.
            crvStrukturaNakladu.ReportSource = null;
            // Without a period in both lists there is nothing to print.
            if (cbOd.SelectedIndex < 0 || cbDo.SelectedIndex < 0)
                return;
            DataTable dt = vratParametryTisku();
            // A new print object is fetched for every display, for the fixed report type and the
            // current prvek.
            tocStrukturaNakladu = TiskoveObjektyClient.VratTiskObjekt(sestava, "10.5", prvek);
            tocStrukturaNakladu.WriteXMLPath = null;
            // The print object receives a copy of the parameter table.
            tocStrukturaNakladu.Tisk(NastTisku, dt.Copy(), crvStrukturaNakladu);
        }

        public void ClearData()
        {
            cbOd.Items.Clear(); cbDo.Items.Clear();
            ucStromNC1.ClearData();            
        }

        public void UlozPozici()
        {
            ucStromNC1.UlozPozici();
            // The period is stored only while both lists have a selection.
            if (cbOd.SelectedIndex >= 0 && cbDo.SelectedIndex >= 0)
            {
                // The items are the DateTime values added by naplnObdobi.
                dtOd = (DateTime)cbOd.SelectedItem;
                dtDo = (DateTime)cbDo.SelectedItem;
            }
        }

        public void NastavPosledniZnamouPozici()
        {
            ucStromNC1.NastavPosledniZnamouPozici();
            // The saved dates are matched by value; a date no longer in the list leaves that
            // selection unchanged.
            for (int i = 0; i < cbOd.Items.Count; i++)
            {
                if ((DateTime)cbOd.Items[i] == dtOd)
                {
                    cbOd.SelectedIndex = i;
                    break;
                }
            }
            for (int i = 0; i < cbDo.Items.Count; i++)
            {
                if ((DateTime)cbDo.Items[i] == dtDo)
                {
                    cbDo.SelectedIndex = i;
                    break;
                }
            }
        }
        #endregion

        #region Pomocne metody
        private void naplnObdobi()
        {
            cbOd.Items.Clear();
            cbDo.Items.Clear();
            if (GlobalObj.dsControlling != null && GlobalObj.dsControlling.Tables.Count > 0
                && GlobalObj.dsControlling.Tables[0].Rows.Count > 0)
            {
                // Rows whose od or do is not a DateTime are skipped for both lists, so the two
                // lists keep the same length and matching indexes.
                foreach (DataRow r in GlobalObj.dsControlling.Tables[0].Rows)
                {
                    if (r["od"] is DateTime && r["do"] is DateTime)
                    {
                        cbOd.Items.Add(((DateTime)r["od"]).Date);
                        cbDo.Items.Add(((DateTime)r["do"]).Date);
                    }
                }
                // The handlers are detached so that the default selection, first start and last
                // end (the widest range), skips the clamping logic; finally reattaches them.
                cbOd.SelectedIndexChanged -= new EventHandler(cbOd_SelectedIndexChanged);
                cbDo.SelectedIndexChanged -= new EventHandler(cbDo_SelectedIndexChanged);
                try
                {
                    if (cbOd.Items.Count > 0)
                    {
                        cbOd.SelectedIndex = 0;
                        cbDo.SelectedIndex = cbDo.Items.Count - 1;
                    }
                }
                finally
                {
                    cbOd.SelectedIndexChanged += new EventHandler(cbOd_SelectedIndexChanged);
                    cbDo.SelectedIndexChanged += new EventHandler(cbDo_SelectedIndexChanged);
                }
            }

        }

        private DataTable vratParametryTisku()
        {
            DataTable dtResult = new DataTable("Parametry");
            dtResult.Columns.Add("datumOd", typeof(DateTime));
            dtResult.Columns.Add("datumDo", typeof(DateTime));
            // Both code lists and the whole dataset are stored as object values in a single
            // parameter row.
            dtResult.Columns.Add("kodyPKV", typeof(object));
            dtResult.Columns.Add("kodyObj", typeof(object));
            dtResult.Columns.Add("data", typeof(object));

            System.Collections.ArrayList pkv = ucStromNC1.VratVybranePKV();
            // A null object list is passed as an empty list.
            System.Collections.ArrayList obj = kodyObj != null ? kodyObj : new System.Collections.ArrayList();

            DataRow rNew = dtResult.NewRow();
            rNew["datumOd"] = (DateTime)cbOd.Items[cbOd.SelectedIndex];
            rNew["datumDo"] = (DateTime)cbDo.Items[cbDo.SelectedIndex];
            rNew["kodyPKV"] = pkv;
            rNew["kodyObj"] = obj;
            rNew["data"] = GlobalObj.dsControlling;
            dtResult.Rows.Add(rNew);
            return dtResult;
        }
        #endregion

        private void btnShow_Click(object sender, EventArgs e)
        {
            // Repeats the display with the last object codes and prvek.
            ZobrazData(kodyObj, prvek);
        }

        private void cbOd_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbDo.SelectedIndexChanged -= new EventHandler(cbDo_SelectedIndexChanged);
            try
            {
                // Moves the end forward until it is no longer before the start or the last item is
                // reached. cbDo's handler is detached so that this move cannot push the start
                // back.
                while ((DateTime)cbDo.Items[cbDo.SelectedIndex] < (DateTime)cbOd.Items[cbOd.SelectedIndex])
                {
                    if (cbDo.SelectedIndex < (cbDo.Items.Count - 1))
                    {
                        cbDo.SelectedIndex++;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            finally
            {
                cbDo.SelectedIndexChanged += new EventHandler(cbDo_SelectedIndexChanged);
            }

        }

        private void cbDo_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbOd.SelectedIndexChanged -= new EventHandler(cbOd_SelectedIndexChanged);
            try
            {
                // Mirrors cbOd_SelectedIndexChanged: moves the start back until it is not after
                // the end or the first item is reached.
                while ((DateTime)cbDo.Items[cbDo.SelectedIndex] < (DateTime)cbOd.Items[cbOd.SelectedIndex])
                {
                    if (cbOd.SelectedIndex > 0)
                    {
                        cbOd.SelectedIndex--;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            finally
            {
                cbOd.SelectedIndexChanged += new EventHandler(cbOd_SelectedIndexChanged);
            }
        }


    }
}
