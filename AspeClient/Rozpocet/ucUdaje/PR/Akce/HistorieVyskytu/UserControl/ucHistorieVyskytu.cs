namespace AspeClient.Rozpocet.ucUdaje.PR.Akce.HistorieVyskytu.UserControl
{
	/// <summary>
	/// Historie výskytu položky rozpočtu (okno frmHistorieVyskytu v režimu HistorieVyskytu):
	/// seznam výskytů položky v ostatních stavbách podle filtru; z vybraného výskytu se údaje
	/// přebírají do aktuální položky (dataHistorieVyskytu). Vzhled i práce s gridy jsou
	/// ucSkeletHistorieVyskytu.
	/// </summary>
	public class ucHistorieVyskytu : ucSkeletHistorieVyskytu
	{
		public ucHistorieVyskytu()
		{
		}
	}
}
