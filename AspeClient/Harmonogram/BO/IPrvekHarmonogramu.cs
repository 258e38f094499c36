using System;
using AspeSdilene.Enums;


namespace AspeClient.Harmonogram.BO
{
	/// <summary>
	/// Zakladni interface pro vsechny prvky harmonogramu (jako je prvek, usek, cinnost atd.)
	/// </summary>
	public interface IPrvekHarmonogramu 
	{
		System.DateTime Zahajeni
		{
			get;
			set;
		}

		System.DateTime Dokonceni
		{
			get;
			set;
		}

		int Trvani
		{
			get;
		}

		int Kod
		{
			get;
		}

		/// <summary>
		/// Popis prvku
		/// </summary>
		string Popis
		{
			get;
		}

		TYP_UZLU Typ 
		{
			get;
		}
	}
}
