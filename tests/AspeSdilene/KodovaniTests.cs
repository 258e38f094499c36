using AspeSdilene.Kodovani;
using Xunit;

namespace AspeTests.AspeSdilene
{
    public class KodovaniTests
    {
        [Fact]
        public void KonfiguracniHodnotaSeDekodujeZpet()
        {
            // The client's start decodes its config value "rezim" this way (AppForm.Spusteni.cs).
            string zakodovano = new Kodovani().KodujJakoRetezec("rezim-hodnota");
            Assert.NotEqual("rezim-hodnota", zakodovano);
            Assert.Equal("rezim-hodnota", new Kodovani().DekodujJakoRetezec(zakodovano));
        }

        [Fact]
        public void NezakodovanyTextSeVraciBezeZmeny()
        {
            // A value that is not Base64 of an encoded text comes back as it is (the catch branch).
            Assert.Equal("neni kod", new Kodovani().DekodujJakoRetezec("neni kod"));
        }
    }
}
