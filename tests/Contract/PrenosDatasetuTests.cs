using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using AspeShared.Vypocet_KVSR.KV;
using Xunit;

namespace AspeTests.Contract
{
    public class PrenosDatasetuTests
    {
        // Server a klient si vypocetni dataset predavaji remotingem hodnotou (binarni serializace
        // DataSetu); na druhe strane musi radky zustat typove a se svym stavem, aby sel ulozit.
        [Fact]
        public void VypocetniDatasetPoPrenosu_MaTypoveRadkySeStavem()
        {
            VypocetniDataset_KV kv = new VypocetniDataset_KV();
            VypocetniDataset_KV.POLRow r = kv.POL.NewPOLRow();
            r.kod = 1;
            r.znacka = "MAT";
            r.typ_vypoctu = 0;
            kv.POL.AddPOLRow(r);
            kv.AcceptChanges();
            r.CENA = 12.5m;
            kv.RemotingFormat = SerializationFormat.Binary;

            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            bf.Serialize(ms, kv);
            ms.Position = 0;
            VypocetniDataset_KV prenesena = (VypocetniDataset_KV)bf.Deserialize(ms);

            VypocetniDataset_KV.POLRow radek = prenesena.POL.FindByznacka("MAT");
            Assert.Equal(12.5m, radek.CENA);
            Assert.Equal(DataRowState.Modified, radek.RowState);
        }
    }
}
