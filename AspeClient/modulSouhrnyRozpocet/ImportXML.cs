/*
 * Declares an ImportXML class whose only member is an empty public constructor.
 */
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using DataTable = System.Data.DataTable;

namespace AspeClient.modulSouhrnyRozpocet
{
	public class ImportXML
    {
		public ImportXML()
		{
		}
	}
}
