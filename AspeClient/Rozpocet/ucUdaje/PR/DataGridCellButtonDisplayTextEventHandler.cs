/*
 * Signature for handlers that receive the sender and a DataGridCellButtonDisplayedTextArgs.
 */
namespace AspeClient.Rozpocet.ucUdaje.PR
{
	public delegate void DataGridCellButtonDisplayTextEventHandler(object sender, DataGridCellButtonDisplayedTextArgs e);
}
