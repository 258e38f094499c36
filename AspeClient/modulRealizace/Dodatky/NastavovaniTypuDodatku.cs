using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeSdilene.Enums;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.modulRealizace.Dodatky
{
    /// <summary>
    /// Nastavení typu dodatků varianty (akce ZMENA_TYPU stromu dodatků, 028 StromDodatky): seznam dodatků
    /// varianty (IVarianta.vratDodatkyZaVariantu: kod, znacka, nazev, dat_vyprac, typ_dodatku) se zaškrtnutím;
    /// OK zapíše zvolený typ zaškrtnutým dodatkům (IVarianta.NastavTypyDodatku). Napsáno podle volajícího.
    /// </summary>
    public class NastavovaniTypuDodatku : AspeBaseForm
    {
        private readonly IVarianta varianta;
        private readonly CheckedListBox clbDodatky = new CheckedListBox();
        private readonly ComboBox cbTyp = new ComboBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnStorno = new Button();
        private readonly List<int> kody = new List<int>();

        public NastavovaniTypuDodatku(IVarianta varianta)
        {
            this.varianta = varianta;

            Text = "Nastavení typu dodatků";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(420, 330);

            clbDodatky.CheckOnClick = true;
            clbDodatky.SetBounds(10, 10, 400, 250);
            cbTyp.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTyp.Items.AddRange(new object[] { TYP_DODATKU.NAVRH, TYP_DODATKU.INTERNI, TYP_DODATKU.INVESTORSKY });
            cbTyp.SelectedIndex = 0;
            cbTyp.SetBounds(10, 268, 200, 21);
            btnOK.Text = "OK";
            btnOK.SetBounds(250, 297, 75, 25);
            btnOK.Click += btnOK_Click;
            btnStorno.Text = "Storno";
            btnStorno.DialogResult = DialogResult.Cancel;
            btnStorno.SetBounds(335, 297, 75, 25);
            AcceptButton = btnOK;
            CancelButton = btnStorno;
            Controls.AddRange(new Control[] { clbDodatky, cbTyp, btnOK, btnStorno });

            DataSet ds = varianta.vratDodatkyZaVariantu(varianta.KodRStrom);
            if (ds != null && ds.Tables.Count > 0)
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    kody.Add(Convert.ToInt32(dr["kod"]));
                    string typ = dr["typ_dodatku"] == DBNull.Value ? "" : ((TYP_DODATKU)Convert.ToByte(dr["typ_dodatku"])).ToString();
                    clbDodatky.Items.Add(dr["znacka"] + " - " + dr["nazev"] + (typ.Length > 0 ? " (" + typ + ")" : ""));
                }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<int> vybrane = new List<int>();
            foreach (int i in clbDodatky.CheckedIndices)
                vybrane.Add(kody[i]);
            if (vybrane.Count > 0)
                varianta.NastavTypyDodatku(vybrane.ToArray(), (TYP_DODATKU)cbTyp.SelectedItem);
            DialogResult = DialogResult.OK;
        }
    }
}
