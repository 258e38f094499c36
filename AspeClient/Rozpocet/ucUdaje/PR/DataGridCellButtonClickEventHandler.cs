/*
 * Signature for handlers that receive the sender and a DataGridCellButtonClickEventArgs.
 */
namespace AspeClient.Rozpocet.ucUdaje.PR
{
	public delegate void DataGridCellButtonClickEventHandler(object sender, DataGridCellButtonClickEventArgs e);
}
