namespace AspeClient.Rozpocet.ucUdaje.PR.Akce.HistorieVyskytu.UserControl
{
	/// <summary>
	/// Opačná historie výskytu (okno frmHistorieVyskytu v režimu OpacnaHistorieVyskytu):
	/// seznam výskytů položky podle filtru, do kterých se údaje aktuální položky přenášejí
	/// (dataOpacnaHistorieVyskytu). Vzhled i práce s gridy jsou ucSkeletHistorieVyskytu.
	/// </summary>
	public class ucOpacnaHistorieVyskytu : ucSkeletHistorieVyskytu
	{
		public ucOpacnaHistorieVyskytu()
		{
		}
	}
}
