using System;

namespace AspeClient.Rozpocet.ucUdaje.PR
{
	/// <summary>
	/// Klik na tlačítko v buňce sloupce DataGridTextButtonColumn: řádek a sloupec mřížky.
	/// Napsáno z volajícího (DataGridTextButtonColumn.HandleMouseUp); žádný soubor ho nenese.
	/// </summary>
	public class DataGridCellButtonClickEventArgs : EventArgs
	{
		public DataGridCellButtonClickEventArgs(int row, int col)
		{
			RowIndex = row;
			ColIndex = col;
		}

		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
	}

	/// <summary>
	/// Dotaz sloupce DataGridTextButtonColumn na text buňky: obsluha smí změnit zobrazený text (DisplayedValue)
	/// a skrýt tlačítko (ComboImageVisible). Napsáno z volajícího (Paint, HandleMouseUp/Down).
	/// </summary>
	public class DataGridCellButtonDisplayedTextArgs : EventArgs
	{
		public DataGridCellButtonDisplayedTextArgs(int row, string displayedValue, bool comboImageVisible)
		{
			RowIndex = row;
			DisplayedValue = displayedValue;
			ComboImageVisible = comboImageVisible;
		}

		public int RowIndex { get; private set; }
		public string DisplayedValue { get; set; }
		public bool ComboImageVisible { get; set; }
	}
}
