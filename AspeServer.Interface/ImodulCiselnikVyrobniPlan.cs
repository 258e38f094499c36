// Vrací: DataSet, defaultCurve, defaultCurveSub
// SetDefaultCurve(kod_vety, defaultCurve, defaultCurveSub ) - nastavuje hodnotu kde je to zapsáno kladne true; kde záporně false

using System.Collections;
using System.Data;

namespace AspeServer.Interface
{
    public interface ImodulCiselnikVyrobniPlan : ImodulCiselnik
    {
        /// <summary>
        /// Both curve flags come back through out parameters together with the row.
        /// </summary>
        DataSet VratVetuEx(int kod_vety, out bool defaultCurve, out bool defaultCurveSub);

        /// <summary>
        /// Each flag is set as passed: true where the value is positive and false where it is
        /// negative.
        /// </summary>
        void SetDefaultCurve(int kod_vety, bool defaultCurve, bool defaultCurveSub);

        void SmazVetyEx(ArrayList al);
    }
}
