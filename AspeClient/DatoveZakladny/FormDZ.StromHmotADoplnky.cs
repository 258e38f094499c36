using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using AspeClient.DatoveZakladny.HistorieVyskytu;
using SOLTATRO.FieldWorks.Common.Controls;

namespace AspeClient.DatoveZakladny
{
    /// <summary>
    /// Metody okna datových základen, které volají ostatní části FormDZ a jeho editory
    /// (fAgregaceKalk, fAgregace) a které žádná část nedržela.
    /// </summary>
    public partial class FormDZ
    {
        /// <summary>Průběh stahování aktualizace STAVDATA (přečteno bajtů z celku), volá se přes Invoke.</summary>
        private delegate void UpdateProgessCallback(long BytesRead, long TotalBytes);

        /// <summary>
        /// Příkaz kalkulace agregace (fAgregaceKalk) předá editoru agregace, který ji drží
        /// ("delete", "new", "newAsChild", "change", "sumKV", "loadItem", "changePKV;x;y");
        /// bez otevřeného editoru vrací false.
        /// </summary>
        public bool PerformAgrCommand(string commandName)
        {
            fAgregace agregace = this.upravControls[5] as fAgregace;
            if (agregace == null)
            {
                return false;
            }
            return agregace.PerformCommand(commandName);
        }

        /// <summary>
        /// Začátek zakládání nové datové základny: editor je na první záložce a panel nástrojů
        /// je ve stavu rozpracované změny (Uložit a Zrušit, ne pohyb po položkách).
        /// </summary>
        private void novaBegin()
        {
            this.tabControlMain.SelectedTab = this.tabPage1;
            this.NastavTlacitkaToolbaru(true);
        }

        /// <summary>
        /// Historie výskytu vybrané položky seznamu (kód, značka a PKV řádku) v rozpočtech
        /// aktuální datové základny.
        /// </summary>
        private void HistorieVyskytu()
        {
            int kod = this.xGrid1.KodVybranehoRadku;
            if (kod < 0)
            {
                return;
            }
            string znacka = "";
            int kodPKV = -1;
            DataSet data = this.xGrid1.DataSet;
            if (data != null && data.Tables.Count > 0 && data.Tables[0].Columns.Contains("kod"))
            {
                DataRow[] radky = data.Tables[0].Select("kod = " + kod);
                if (radky.Length > 0)
                {
                    if (data.Tables[0].Columns.Contains("znacka"))
                        znacka = radky[0]["znacka"].ToString().Trim();
                    if (data.Tables[0].Columns.Contains("k_typ_pkv") && radky[0]["k_typ_pkv"] != DBNull.Value)
                        kodPKV = Convert.ToInt32(radky[0]["k_typ_pkv"]);
                }
            }
            using (frmHistorieVyskytu historie = new frmHistorieVyskytu())
            {
                if (historie.ShowDialog(kod, znacka, this.NajdiAktualniDZ(), kodPKV))
                {
                    this.reload();
                }
            }
        }

        /// <summary>
        /// Editor agregace ohlásil výběr PKV v rozpadu (fAgregace.TimerTick): položka je změněná,
        /// panel nástrojů to ukáže.
        /// </summary>
        private void FormDZ_TimerTick(object sender, EventArgs e)
        {
            this.NastavTlacitkaToolbaru(true);
        }

        /// <summary>
        /// Strom hmot STAVDATA (záložka 5) znovu od kořene vybraného v cbStrom (řádek dsNazvy:
        /// kod, k_predch, znacka, nazev, index_pozice); děti se načtou při rozbalení.
        /// </summary>
        private void cbStrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = this.cbStrom.SelectedIndex;
            this.triStateTreeView1.Nodes.Clear();
            if (i >= 0 && this.dsNazvy != null && this.dsNazvy.Tables.Count > 0 && this.dsNazvy.Tables[0].Rows.Count > i)
            {
                object[] o = this.dsNazvy.Tables[0].Rows[i].ItemArray;
                TreeNode nod = this.triStateTreeView1.Nodes.Add(o[2].ToString().TrimEnd());
                nod.Tag = new stNodAgr((int)o[0], -1, o[3].ToString(), o[2].ToString(), o[4].ToString(), _typUzlu.UzelHmoty, SharedObjectsDZ.ModulDatoveZakladny.VratKodDZStavData());
                nod.Nodes.Add("*");
                this.triStateTreeView1.SetChecked(nod, TriStateTreeView.CheckState.Unchecked);
                nod.Expand();
            }
        }

        /// <summary>Načte děti uzlu stromu hmot při prvním rozbalení (dítě "*" je zástupce).</summary>
        private void triStateTreeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            stNodAgr uzel = e.Node.Tag as stNodAgr;
            if (uzel == null || uzel.typ != _typUzlu.UzelHmoty || e.Node.FirstNode == null || e.Node.FirstNode.Text != "*")
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            try
            {
                e.Node.Nodes.Clear();
                DataSet ds = SharedObjectsDZ.ModulDatoveZakladny.VratUzlyStromuHmot(uzel.kodDz, uzel.kod, !this.chbPouzeUzlySHodnotami.Checked);
                bool zaskrtnuto = this.triStateTreeView1.GetChecked(e.Node) == TriStateTreeView.CheckState.Checked;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    object[] o = row.ItemArray;
                    TreeNode nod = e.Node.Nodes.Add(o[2].ToString().TrimEnd() + " - " + o[3].ToString());
                    nod.Tag = new stNodAgr((int)o[0], uzel.kod, o[3].ToString(), o[2].ToString(), o[4].ToString(), _typUzlu.UzelHmoty, uzel.kodDz);
                    this.triStateTreeView1.SetChecked(nod, zaskrtnuto ? TriStateTreeView.CheckState.Checked : TriStateTreeView.CheckState.Unchecked);
                    DataSet ds2 = SharedObjectsDZ.ModulDatoveZakladny.VratPocetPodUzluStromuHmot(uzel.kodDz, (int)o[0]);
                    if (ds2.Tables[0].Rows.Count > 0 && ds2.Tables[0].Rows[0][0] is int && (int)ds2.Tables[0].Rows[0][0] > 0)
                        nod.Nodes.Add("*");
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Index pozice zaškrtnutých uzlů stromu hmot; zaškrtnutý uzel stačí sám (bez dětí),
        /// do šedého se jde hlouběji.
        /// </summary>
        private ArrayList GetCheckedNodes()
        {
            ArrayList al = new ArrayList();
            if (this.triStateTreeView1.Nodes.Count > 0)
            {
                TreeNode koren = this.triStateTreeView1.Nodes[0];
                if (this.triStateTreeView1.GetChecked(koren) == TriStateTreeView.CheckState.Checked)
                    al.Add((koren.Tag as stNodAgr).indexPozice);
                else
                    this.GetCheckedNode(al, koren);
            }
            return al;
        }

        private void GetCheckedNode(ArrayList al, TreeNode uzel)
        {
            foreach (TreeNode nex in uzel.Nodes)
            {
                if (nex.Tag == null)
                    continue;
                TriStateTreeView.CheckState stav = this.triStateTreeView1.GetChecked(nex);
                if (stav == TriStateTreeView.CheckState.GreyChecked)
                    this.GetCheckedNode(al, nex);
                else if (stav == TriStateTreeView.CheckState.Checked)
                    al.Add((nex.Tag as stNodAgr).indexPozice);
            }
        }
    }
}
