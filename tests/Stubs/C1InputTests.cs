using System.Globalization;
using C1.Win.C1Input;
using Xunit;

namespace AspeTests.Stubs
{
    public class C1InputTests
    {
        [Fact]
        public void HodnotaSeZobraziPodleKulturyAPsanyTextSeCteZpet()
        {
            // A price box: CultureInfoSetup sets two decimals (UdajeZakazka_Udaje.ZmenyUdaju.cs), the value
            // is shown so; with OnAnyChange (C1ExTextBox) the typed text becomes the Value at once.
            var box = new C1TextBox
            {
                Culture = CultureInfo.InvariantCulture.LCID,
                DataType = typeof(decimal),
                FormatType = FormatTypeEnum.StandardNumber,
                ValueChangedBehavior = ValueChangedBehaviorEnum.OnAnyChange,
            };
            box.CultureInfoSetup += (s, e) => e.CultureInfo.NumberFormat.NumberDecimalDigits = 2;
            int zmen = 0;
            box.ValueChanged += (s, e) => zmen++;

            box.Value = 1234.5m;
            Assert.Equal("1,234.50", box.Text);

            box.Text = "7.25";
            Assert.Equal(7.25m, box.Value);
            Assert.Equal(2, zmen);
        }
    }
}
