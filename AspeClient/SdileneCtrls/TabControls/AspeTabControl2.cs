namespace AspeClient.SdileneCtrls.TabControls
{
	/// <summary>
	/// Jméno, pod kterým moduly (019, 021, 028, 029, 031, …) používají záložky AldemexTabControl2
	/// (QuareNia.SdileneCtrls.TabControls, 038): tentýž ovládací prvek.
	/// </summary>
	public class AspeTabControl2 : QuareNia.SdileneCtrls.TabControls.AldemexTabControl2
	{
	}

	/// <summary>Jméno záložek se skrýváním stránek AldemexTabControl2Ex (038) v modulech.</summary>
	public class AspeTabControl2Ex : QuareNia.SdileneCtrls.TabControls.AldemexTabControl2Ex
	{
	}
}
