/*
 * Declares an XML export class that has only an empty constructor.
 */
using System.Windows.Forms;

namespace AspeClient.modulSouhrnyRozpocet
{
    public class ExportXML
    {
        public ExportXML()
        {
        }

    }
}
