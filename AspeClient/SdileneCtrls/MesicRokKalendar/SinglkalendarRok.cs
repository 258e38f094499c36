using System;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.DoubleCalendar;

namespace AspeClient.SdileneCtrls.MesicRokKalendar
{
    /// <summary>
    /// Roční kalendář výběru jednoho měsíce (nebo roku) pro MonthPicker2: jediný kalendář
    /// Kalendar místo levého a pravého kalendáře dvojkalendarRok.
    /// </summary>
    public class SinglkalendarRok : UserControl
    {
        public SinglkalendarRok()
        {
            Kalendar = new YearCalendar2();
            Kalendar.Dock = DockStyle.Fill;
            Size = Kalendar.Size;
            Controls.Add(Kalendar);
        }

        public YearCalendar2 Kalendar { get; private set; }
    }

    /// <summary>Roční kalendář jediného kalendáře SinglkalendarRok.</summary>
    public class YearCalendar2 : YearCalendar
    {
    }
}
