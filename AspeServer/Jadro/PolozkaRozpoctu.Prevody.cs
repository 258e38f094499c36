/*
 * Rewrites a budget item's DataSet from one pricing form to another. One path leaves a single
 * cost-category row that carries the item's captured unit price, sets price type En_0 and
 * recalculates from the jnc value. The other fills cost-category rows from a recalculation for the
 * item's stage and sets price type En_1. Both delete every r_polozky_kalk row and, unless
 * subcontract copy mode is on, collapse r_polozky_subd to one row.
 */
using System.Data;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
    public partial class PolozkaRozpoctu : Trida, IPolozkaRozpoctu, IRstrom, IPrvek, IDatasety_KVSR
    {
        /// <summary>
        /// Needs at least one r_polozky_subd row, because row 0 is kept and rewritten; with no
        /// rows, Rows[0] throws.
        /// </summary>
        private void PrevodNaPRBezSubd(DataSet ds)
        {
            DataTable dtModifiSub = ds.Tables["r_polozky_subd"];
            // Walks backwards and stops at 1, so row 0 survives. Deleting a newly added row
            // removes it from the collection, and going from the end keeps the remaining indexes
            // valid.
            for (int i = dtModifiSub.Rows.Count - 1; i >= 1; i--)
            {
                DataRow dr = dtModifiSub.Rows[i];
                //protoze se bude menit procento a mnozstvi musiu osetrit to delete!
                if (dr.RowState != DataRowState.Deleted) dr.Delete();
            }
            // The one kept row now takes the whole item: 100 percent and the item's full quantity.
            dtModifiSub.Rows[0]["procento"] = 100.0M;
            dtModifiSub.Rows[0]["mnozstvi"] = ds.Tables[0].Rows[0]["mnozstvi"];
        }

        private void PrevodRozpadRozpisNaNaklad(DataSet ds, bool boolKopirovatSubdodRezim)
        {
            // Read before anything is deleted, so the unit prices can still be used once the
            // breakdown is gone.
            object __JOC = ds.Tables[0].Rows[0]["joc"];
            object __JNC = ds.Tables[0].Rows[0]["jnc"];
            DataTable dtModifiKal = ds.Tables["r_polozky_kalk"];
            DataRow drK;

            #region MazaniRadkuKalk

            for (int i = dtModifiKal.Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = dtModifiKal.Rows[i];
                //protoze se bude menit procento a mnozstvi musiu osetrit to delete!
                if (dr.RowState != DataRowState.Deleted) dr.Delete();
            }

            #endregion MazaniRadkuKalk

            #region KVrusim_a_uz_to_v_MZS_neni_duvodprvazivotu_-_stejne_nebudeobsah

            DataTable dtModifiKvs = ds.Tables["r_kv_hodnoty"];
            for (int i = dtModifiKvs.Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = dtModifiKvs.Rows[i];
                //protoze se bude menit procento a mnozstvi musiu osetrit to delete!
                if (dr.RowState != DataRowState.Deleted) dr.Delete();
            }

            #endregion KVrusim_a_uz_to_v_MZS_neni_duvodprvazivotu_-_stejne_nebudeobsah

            // In subcontract copy mode the subd rows stay as they are, though row 0 still gets the
            // type code below.
            if (!boolKopirovatSubdodRezim) PrevodNaPRBezSubd(ds);

            object pTypKv_NeurceBezKv = PrislusnaVarianta.KalkVzorec.Vrat_k_typ_pkv_neurceno();

            ds.Tables["r_polozky"].Rows[0]["k_typ_pkv"] = pTypKv_NeurceBezKv;
            ds.Tables["r_polozky_subd"].Rows[0]["k_typ_pkv"] = pTypKv_NeurceBezKv;
            ds.Tables["r_polozky"].Rows[0]["typ_ceny"] = TypCeny_PR.En_0;
            // After the clearing above, this is the only live cost-category row: the undetermined
            // type with the item's captured unit price.
            drK = ds.Tables["r_kv_hodnoty"].NewRow();
            drK["k_polozka"] = ds.Tables["r_polozky"].Rows[0]["kod"];
            drK["k_typ_pkv"] = pTypKv_NeurceBezKv;
            drK["jc"] = __JOC;
            ds.Tables["r_kv_hodnoty"].Rows.Add(drK);

            // The recalculation runs only when jnc is set; a DBNull jnc leaves the item
            // unrecalculated.
            if (__JNC != System.DBNull.Value)
            {
                this.PosliDataPolozkyKPrepoctu(ds, (decimal)__JNC);
            }
        }

        private void PrevodRozpadNaRozpis(DataSet ds, bool boolKopirovatSubdodRezim)
        {
            DataTable dt;
            DataTable dtKv;
            DataTable dtP;
            IEtapa eta = this.ParentSpecif(TYP_UZLU.ETAPA, _kod_r_strom, _k_predch_r_strom) as IEtapa;
            // Returns recalculated tables through out parameters; only dtKv is used here.
            this.PosliDataPolozkyKPrepoctu(out dt, out dtKv, out dtP, ds, ((IRstrom)PrislusnaVarianta).KodVety, (IPrvek)eta, System.DBNull.Value);

            // Each recalculated category becomes a new r_kv_hodnoty row for this item, with its
            // code and jc.
            foreach (DataRow drKv in dtKv.Rows)
            {
                DataRow drK = ds.Tables["r_kv_hodnoty"].NewRow();
                drK["k_polozka"] = ds.Tables["r_polozky"].Rows[0]["kod"];
                drK["k_typ_pkv"] = drKv["kod"];
                drK["jc"] = drKv["jc"];
                ds.Tables["r_kv_hodnoty"].Rows.Add(drK);
            }

            DataTable dtModifiKal = ds.Tables["r_polozky_kalk"];
            // Deletes the breakdown rows backwards, skipping rows already deleted, for the same
            // reason as in the other conversion.
            for (int i = dtModifiKal.Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = dtModifiKal.Rows[i];
                if (dr.RowState != DataRowState.Deleted) dr.Delete();
            }
            ds.Tables["r_polozky"].Rows[0]["typ_ceny"] = TypCeny_PR.En_1;

            if (!boolKopirovatSubdodRezim) PrevodNaPRBezSubd(ds);
            //protoze JOC a JNC se NEZMENI
            this.PosliDataPolozkyKPrepoctu(ds);
        }
    }
}
