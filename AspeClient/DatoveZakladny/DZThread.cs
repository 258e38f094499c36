using AspeClient.modulAspe;
using AspeClient.SdileneCtrls.Harmonogramy;

namespace AspeClient.DatoveZakladny
{
    /// <summary>
    /// Vlákno dlouhých operací datových základen (dokončení importu ve FormDZ): pustí operaci přes
    /// BackOperationThread a po dobu běhu ukazuje okno průběhu s textem. Je to vlákno harmonogramu
    /// (HGMThread), které dělá totéž.
    /// </summary>
    public class DZThread : HGMThread
    {
        public DZThread(BackOperationThread.OperaceCallBack operace) : base(operace)
        {
        }
    }
}
