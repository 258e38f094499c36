using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.Rozpocet.PS
{
    /// <summary>
    /// Výběr položek specifikace (usp_SpecifikacePolozky, tabulka d_vazby_spec_predpis) k položce z datové
    /// základny, které se přidají jako další položky: řádky se zaškrtnou, _Kody vrátí jejich kódy (sloupec kod).
    /// Napsáno podle volajících (029 RozpocetStromSave, 035 stromZBV; jinde ve stromu není).
    /// </summary>
    public class vyberSpecifikace : AspeClient.Tools.AspeBaseForm
    {
        private readonly DataTable _specifikace;
        private readonly CheckedListBox clbPolozky = new CheckedListBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnStorno = new Button();

        public vyberSpecifikace(DataSet specifikace)
        {
            _specifikace = specifikace.Tables[0];
            Text = "Specifikace položky";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(480, 320);

            clbPolozky.CheckOnClick = true;
            clbPolozky.SetBounds(12, 12, 456, 260);
            clbPolozky.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            foreach (DataRow r in _specifikace.Rows)
                clbPolozky.Items.Add(PopisRadku(r));

            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(312, 284, 75, 25);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnStorno.Text = "Storno";
            btnStorno.DialogResult = DialogResult.Cancel;
            btnStorno.SetBounds(393, 284, 75, 25);
            btnStorno.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.AddRange(new Control[] { clbPolozky, btnOK, btnStorno });
            AcceptButton = btnOK;
            CancelButton = btnStorno;
        }

        /// <summary>Kódy (kod) zaškrtnutých řádků specifikace, v pořadí řádků.</summary>
        public int[] _Kody
        {
            get
            {
                List<int> kody = new List<int>();
                foreach (int i in clbPolozky.CheckedIndices)
                    kody.Add(Convert.ToInt32(_specifikace.Rows[i]["kod"]));
                return kody.ToArray();
            }
        }

        /// <summary>Značka a název řádku, jsou-li ve výsledku, jinak jeho kód.</summary>
        private string PopisRadku(DataRow r)
        {
            string znacka = _specifikace.Columns.Contains("znacka") ? Convert.ToString(r["znacka"]).Trim() : "";
            string nazev = _specifikace.Columns.Contains("nazev") ? Convert.ToString(r["nazev"]).Trim() : "";
            string popis = (znacka + " " + nazev).Trim();
            return popis.Length > 0 ? popis : Convert.ToString(r["kod"]);
        }
    }
}
