/*
 * Members are numbered from 1, so the default value 0 matches neither mode.
 */
namespace AspeClient.Rozpocet.ucUdaje.PR.Akce.HistorieVyskytu
{
	public enum enumRezimFormuHistorieVyskytu { HistorieVyskytu = 1, OpacnaHistorieVyskytu = 2 };
}
