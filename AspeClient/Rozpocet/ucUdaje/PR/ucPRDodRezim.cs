using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.Rozpocet.ucUdaje.PR
{
    /// <summary>
    /// Záložka dodavatelů a režimů položky: tabulka r_polozky_subd položky v gridu dataGrid (dgPRSubDod).
    /// BindujUdaje ji připojí k datům aktuální položky; typ PKV a dodavatel etapy se nabídnou řádku vlastního výkonu,
    /// který je nemá. Napsáno podle volajících v ucPRUdaje.
    /// </summary>
    public class ucPRDodRezim : AspeBaseControl
    {
        public dgPRSubDod dataGrid;

        public ucPRDodRezim()
        {
            dataGrid = new dgPRSubDod();
            SuspendLayout();
            dataGrid.Dock = DockStyle.Fill;
            dataGrid.Name = "dataGrid";
            Controls.Add(dataGrid);
            Name = "ucPRDodRezim";
            ResumeLayout(false);
        }

        /// <summary>
        /// Připojí grid k dodavatelům a režimům aktuální položky (Aktualni.PolRozp.VetaDS, tabulka r_polozky_subd).
        /// Řádek vlastního výkonu bez typu PKV a dodavatele je převezme z etapy (k_typ_pkv_etapa, k_dodavatel).
        /// </summary>
        public void BindujUdaje(object k_typ_pkv_etapa, object k_dodavatel)
        {
            DataSet ds = Aktualni.PolRozp != null ? Aktualni.PolRozp.VetaDS : null;
            DataTable dt = ds != null && ds.Tables.Contains("r_polozky_subd") ? ds.Tables["r_polozky_subd"] : null;
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow vv = dt.Rows[0];
                if (vv["k_typ_pkv"] == DBNull.Value && k_typ_pkv_etapa != null && k_typ_pkv_etapa != DBNull.Value)
                    vv["k_typ_pkv"] = k_typ_pkv_etapa;
                if (vv["k_dodavatel"] == DBNull.Value && k_dodavatel != null && k_dodavatel != DBNull.Value)
                    vv["k_dodavatel"] = k_dodavatel;
            }
            dataGrid.NastavData(dt);
        }
    }
}
