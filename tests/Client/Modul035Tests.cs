using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Dokumenty;
using AspeSdilene.Enums;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Dodatky ZBV (035). Modul sám čeká mimo build (výčty, 019 a 029); zkouší se, na čem jeho úlohy stojí:
    /// dokumenty uzlu stromu dodatků a potvrzení mazání dodatku.
    /// </summary>
    public class Modul035Tests
    {
        [Fact]
        public void Dokumenty_UzelStromuZBV_ZaznamPodleTypu()
        {
            // The Documents tab of the supplement tree shows the documents of the node's record: the table
            // follows the node type, as the tree attaches dropped documents (stromZBV.pripojDokument).
            Assert.Equal("r_zakazky_var", ctrlDokumenty.TabulkaUzlu((int)TYP_UZLU.ZAKAZZBV));
            Assert.Equal("r_etapy_var", ctrlDokumenty.TabulkaUzlu((int)TYP_UZLU.ETAPZBV));
            Assert.Equal("r_dodatky", ctrlDokumenty.TabulkaUzlu((int)TYP_UZLU.POLOD));
            Assert.Equal("r_stav_dily", ctrlDokumenty.TabulkaUzlu((int)TYP_UZLU.POLOPSD));
            Assert.Equal("r_polozky", ctrlDokumenty.TabulkaUzlu((int)TYP_UZLU.POLOP));
            Assert.Null(ctrlDokumenty.TabulkaUzlu((int)TYP_UZLU.Utvar));
        }

        [Fact]
        public void Dokumenty_NeulozenyDodatek_ZalozkaZustanePrazdna()
        {
            // A supplement created in the tree but not saved yet (code -1) has no documents to show.
            using (ctrlDokumenty dokumenty = new ctrlDokumenty())
            {
                dokumenty.RefreshDokumenty(-1, (int)TYP_UZLU.POLOD);
                Assert.Empty(dokumenty.Controls);
            }
        }

        [Fact]
        public void SmazaniDodatku_ZeSeznamuSOznacenymi_MazeOznacene()
        {
            // Deleting from the list tab with rows ticked offers and preselects "all ticked"; confirming
            // deletes them all.
            using (Mazani mz = new Mazani("D1 - Vícepráce", new[] { "D1", "D2" }, true, false))
            {
                mz.Shown += delegate { ((Button)mz.AcceptButton).PerformClick(); };
                mz.ShowDialog();
                Assert.True(mz.smazat);
                Assert.True(mz.smazatMnoho);
            }
        }

        [Fact]
        public void SmazaniDodatku_ZUdajuNeboStorno()
        {
            // From the data tab only the selected supplement is deleted; Storno deletes nothing.
            using (Mazani mz = new Mazani("D1 - Vícepráce", new[] { "D1", "D2" }, true, true))
            {
                mz.Shown += delegate { ((Button)mz.AcceptButton).PerformClick(); };
                mz.ShowDialog();
                Assert.True(mz.smazat);
                Assert.False(mz.smazatMnoho);
            }
            using (Mazani mz = new Mazani("D1 - Vícepráce", false, false))
            {
                mz.Shown += delegate { ((Button)mz.CancelButton).PerformClick(); };
                mz.ShowDialog();
                Assert.False(mz.smazat);
                Assert.False(mz.smazatMnoho);
            }
        }
    }
}
