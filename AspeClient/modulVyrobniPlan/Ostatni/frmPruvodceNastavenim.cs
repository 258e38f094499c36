using System;
using System.Windows.Forms;
using modulVyrobniPlan.Ostatni.PruvodceNastavenim;
using LS = AspeClient.modulVyrobniPlan.StringResource;

namespace modulVyrobniPlan.Ostatni
{
    /// <summary>
    /// Průvodce nastavením výrobního plánu (modulVPControl, menu a start modulu): kontrola dat variant
    /// a objektů (ucKontrolaDat) s hromadnou změnou datumů (frmHromadneZmenyVar). Bez chybných dat se
    /// zavře hned. Hromadná změna s označenými řádky mění jejich datumy (ucKontrolaDat.UlozZmenyObj),
    /// bez nich jen srovná objekty podle variant (UlozZmenyVar); OK uloží ruční úpravy. Napsáno podle
    /// volajícího a prvků, které průvodce spojuje.
    /// </summary>
    public class frmPruvodceNastavenim : AspeClient.Tools.AspeBaseForm
    {
        private readonly ucKontrolaDat ucKontrolaDat1 = new ucKontrolaDat();
        private readonly Button btnHromadneZmeny = new Button();
        private readonly Button btnOK = new Button();
        private readonly Button btnStorno = new Button();

        public frmPruvodceNastavenim()
        {
            Text = LS.GetString("strPruvodceNastavenim");
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(760, 520);

            ucKontrolaDat1.SetBounds(8, 8, 744, 468);
            ucKontrolaDat1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnHromadneZmeny.Text = LS.GetString("strZahajeniDokonceni");
            btnHromadneZmeny.SetBounds(8, 486, 160, 25);
            btnHromadneZmeny.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnHromadneZmeny.Click += new EventHandler(btnHromadneZmeny_Click);
            btnOK.Text = "OK";
            btnOK.SetBounds(596, 486, 75, 25);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Click += new EventHandler(btnOK_Click);
            btnStorno.Text = "Storno";
            btnStorno.DialogResult = DialogResult.Cancel;
            btnStorno.SetBounds(677, 486, 75, 25);
            btnStorno.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.AddRange(new Control[] { ucKontrolaDat1, btnHromadneZmeny, btnOK, btnStorno });
            CancelButton = btnStorno;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Bez chybných dat nemá průvodce co ukázat.
            if (!ucKontrolaDat1.Init())
                DialogResult = DialogResult.OK;
        }

        private void btnHromadneZmeny_Click(object sender, EventArgs e)
        {
            bool oznaceno = ucKontrolaDat1.AktualniTabulka.Select("vyber = 1").Length > 0;
            using (frmHromadneZmenyVar frm = new frmHromadneZmenyVar(oznaceno))
            {
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return;
                // Změna datumů označených řádků platí pro všechny jejich objekty (1).
                if (oznaceno)
                    ucKontrolaDat1.UlozZmenyObj(frm.Zahajeni, frm.Dokonceni, 1);
                else
                    ucKontrolaDat1.UlozZmenyVar(frm.ZmenaZahajeniObj, frm.ZmenaDokonceniObj);
            }
            if (!ucKontrolaDat1.Init())
                DialogResult = DialogResult.OK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ucKontrolaDat1.UlozZmeny();
            DialogResult = DialogResult.OK;
        }
    }
}
