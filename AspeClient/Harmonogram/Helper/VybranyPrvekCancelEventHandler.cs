namespace AspeClient.Harmonogram.Helper
{
	/// <summary>
	/// Delegat pro udalost rizeni VybranyPrvekCancelEventHandler
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	public delegate void VybranyPrvekCancelEventHandler (object sender, VybranyPrvekCancelEventArgs e);
}
