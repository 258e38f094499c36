namespace AspeClient.Harmonogram.Helper
{
	/// <summary>
	/// Delegat pro udalost rizeni VybranyPrvekEventHandler
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void VybranyPrvekEventHandler (object sender, VybranyPrvekEventArgs e);
}
