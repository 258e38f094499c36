using System.ComponentModel;

namespace AspeClient.Harmonogram.Helper
{
	/// <summary>
	/// Summary description for KonfiguraceRadkuConverter.
	/// </summary>
	internal class KonfiguraceRadkuConverter : ExpandableObjectConverter
	{

		/// <summary>
		/// The CreateInstanceSupported method.
		/// </summary>
		/// <param name="context">The context parameter.</param>
		/// <returns>bool</returns>
		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			// Returning false stops the grid from rebuilding the object from child values, so
			// edits go straight to the existing instance.
			return false;
		}

		/// <summary>
		/// The CreateInstance method.
		/// </summary>
		/// <param name="context">The context parameter.</param>
		/// <param name="propertyValues">The propertyValues parameter.</param>
		/// <returns>object</returns>
		public override object	CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
		{
			// Always returns a default instance and ignores propertyValues.
			return new KonfiguraceRadku ();
		}
	}
}
