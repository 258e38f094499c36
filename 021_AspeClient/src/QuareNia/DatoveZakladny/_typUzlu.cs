using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using SdileneCtrls.DataVazbaZIcons;
using SdileneCtrls;
using QuareNia.modulAldemex.UzitecneTridy;
using AldemexServer.Interface;
using QuareNia.DatoveZakladny.SyncChanges;
using Aspose.Cells;
using C1.Win.C1Input;
using C1.Win.C1TrueDBGrid.Util;
using modulCiselniky;
using SymMathLib;

namespace QuareNia.DatoveZakladny
{
    /// <summary>
    /// The numeric values are fixed explicitly, so they must stay the same wherever they are stored
    /// or compared.
    /// </summary>
    public enum _typUzlu { DatovaZakladna=0, Agregace=1, Hmoty=2, Mzdy=3, Stroje=4, Ostatni=5, UzelAgregace=6, UzelHmoty=7 };
}
