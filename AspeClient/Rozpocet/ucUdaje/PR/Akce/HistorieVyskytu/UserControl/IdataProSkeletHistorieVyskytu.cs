/*
 * Supplies DataSets for first loading and for reloading, handles OK and cancel, and reports a
 * change flag and an enumRezimFormuHistorieVyskytu mode.
 */
using System.Data;
using AspeServer.Interface;

namespace AspeClient.Rozpocet.ucUdaje.PR.Akce.HistorieVyskytu.UserControl
{
	public interface IdataProSkeletHistorieVyskytu
	{
		DataSet NactiData(int iKodVarianta, IPrvek prvekPR, string znackaPolozky, object k_PKV);
		void OnOk();
		void OnCancel();
		DataSet RefreshDataFlex1();
		bool boolPolozkaZmenena();
		enumRezimFormuHistorieVyskytu vratRezim();
	}
}
