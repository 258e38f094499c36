using System;
using System.Data;
using System.IO;
using AspeSdilene.Struct;

namespace AspeServer.Jadro
{
    public partial class ExportRozpoctuV8_v2
    {
        /// <summary>
        /// Zápis celého exportu varianty do proudu (kořen XML a pořadí částí: stavba, objekty,
        /// položky, číselníky, harmonogram, realizace). Žádný díl třídy ho nenese a pořadí ani
        /// kořenové prvky souboru nejsou ve stromu nikde popsány: export varianty proto hlásí
        /// NotSupportedException; jednotlivé části (ExportStavba, ExportObjekty, ...) jsou hotové.
        /// </summary>
        private void Exportuj(Stream vystup, DataSet nastaveni, KONFIGURACE_EXPORTU8 konfigurace)
        {
            throw new NotSupportedException("ExportRozpoctuV8_v2.Exportuj");
        }
    }
}
