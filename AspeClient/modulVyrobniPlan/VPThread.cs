using AspeClient.modulAspe;
using AspeClient.SdileneCtrls.Harmonogramy;

namespace AspeClient.modulVyrobniPlan
{
    /// <summary>
    /// Vlákno operací výrobního plánu (načtení přehledu, detailu, uložení kontroly dat): pustí operaci přes
    /// BackOperationThread a po dobu běhu ukazuje okno průběhu; operace na konci volá Hotovo. Je to vlákno
    /// harmonogramu (HGMThread), které dělá totéž.
    /// </summary>
    public class VPThread : HGMThread
    {
        public VPThread(BackOperationThread.OperaceCallBack operace) : base(operace)
        {
        }
    }
}
