/*
 * Loads from the variant the data this form works with: a VAT period list for the combo, the
 * association members, an item list with a per-member percentage breakdown, and one generated mark
 * per member. Init must run first, because every other method reads the variant it stores.
 * VratSdruzeni must run before GenerujZnackyPodrizenychZP, which builds its rows from dsSdruzeni.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeClient.modulRealizace.Controls;
using AspeShared;

namespace AspeClient.modulRealizace.Akce
{
    public partial class frmTvorbaZPProcentem : AspeBaseForm
    {
#region Metody

        /// <summary>
        /// The combo gets a fixed resource text first, then one "rok/mesic" entry per row of the
        /// VAT table.
        /// </summary>
        private void NactiComboObdobiDPH()
        {
            cBsazbaDPH.Items.Clear();
            cBsazbaDPH.Items.Add(StringResource.GetString("strDPHdleVystaveni"));
            dsTemp = varianta.VratDataTabulkyC_DPH();
            foreach (DataRow dr in dsTemp.Tables[0].Rows)
            {
                cBsazbaDPH.Items.Add(dr["rok"] + "/" + dr["mesic"]);
            }

            // Index 0 is the resource entry, so no specific period is preselected.
            cBsazbaDPH.SelectedIndex = 0;
        }


        /// <summary>
        /// Keeps the variant, realization and node for later loads; the node's kod becomes
        /// kodObjektu.
        /// </summary>
        public void Init(IVarianta var, 
                         
                         ImodulRealizace real, 
                         NODEDATA _tt)
        {
            varianta = var;
            realizace = real;
            IZakazka zakazka = (IZakazka)((IPrvek)varianta).Parent;
            aktualniUzel = _tt;
            kodObjektu = _tt.kod;
        }


        private void GenerujZnackyPodrizenychZP()
        {
            dsZnackyZP = new DataSet();
            DataTable dt = new DataTable();
            dsZnackyZP.Tables.Add(dt);
            dt.Columns.Add("znackaZP", typeof(string));
            dt.Columns.Add("k_dodavatel", typeof(int));
            dt.Columns.Add("dodZn", typeof(string));
            dt.Columns.Add("ico", typeof(string));
            foreach (DataRow dr in dsSdruzeni.Tables[0].Rows)
            {
                DataRow newRow = dt.NewRow();
                // The mark is the association mark plus the member order; for example, "ZP5" and
                // poradi 2 give "ZP5.2".
                newRow["znackaZP"] = ZnackaSdruzenehoZP + "." + dr["poradi"];
                newRow["k_dodavatel"] = dr["kod"];
                newRow["dodZN"] = dr["znacka"].ToString().Trim() + "-" + dr["nazev"].ToString().Trim();
                newRow["ico"] = dr["ico"].ToString().Trim();
                dt.Rows.Add(newRow);
            }
        }

        private void nactiPolozkyDoSeznamu()
        {
            int kodZakazky =kodRealizace;
           
            // Finds the r_strom node of type 12 under kodRealizace, and only the first row's kod
            // is used; dr[0] throws if no such node exists.
            DataRowCollection dr = varianta.VratVlastnostiZTabulky("r_strom", new[] { "kod" }, "k_vety=" + kodZakazky + " and k_typ_uzlu=12").Tables[0].Rows;
            object o=dr[0][0];
            string prikaz = "";
            // Harmonogram picks which stored procedure lists the items; both take the same node
            // kod.
            if (Harmonogram)
            {
                prikaz = string.Format("exec dbo.usp_SeznamPolozekProHromadneCerpaniHGM2Proc {0}", o);
            }
            else
            {
                prikaz = string.Format("exec dbo.SeznamPolozekProHromadneCerpani3Proc {0}",o);
            }
            dsPol = varianta.ProvedPrikazVracejiciData(prikaz);

            prikaz=string.Format("exec dbo.usp_VratHodnotyProcentoSdruzeni {0}",o);
            DataSet rozpisProcent=varianta.ProvedPrikazVracejiciData(prikaz);
            rozpisProcent.Tables[0].TableName = "rozpis";
            // Copy is required because a DataTable can belong to only one DataSet; the name
            // "rozpis" identifies the breakdown inside dsPol.
            dsPol.Tables.Add(rozpisProcent.Tables[0].Copy());
        }

        private void VratSdruzeni()
        {
            // Fills dsSdruzeni, which GenerujZnackyPodrizenychZP reads.
            dsSdruzeni = varianta.VratClenoveSdruzeni(((IRstrom)varianta).KodVety);
        }

#endregion
    }
}
