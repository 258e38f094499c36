using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Aspe;
using DataTable = System.Data.DataTable;
using AspeClient.modulPrace;

namespace AspeClient.modulSouhrnyRozpocet
{
	/// <summary>
	/// Holds no fields and its constructor does nothing, so creating it has no effect.
	/// </summary>
	public class ImportXML
    {
		public ImportXML()
		{
		}
	}
}
