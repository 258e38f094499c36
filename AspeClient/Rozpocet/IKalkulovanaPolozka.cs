/*
 * Contract for a calculable item in a tree, whose parent has this same interface type and whose
 * children are a PolozkaKV array. Quantity, total, per-day amount and duration are read-only,
 * while unit price, norm, dates and Trvani can be set.
 */
using System;
using AspeSdilene.Enums;

namespace AspeClient.Rozpocet
{
	public interface IKalkulovanaPolozka
	{
		bool praceSDatumy { get; set; }
		bool Zmena { get; set; }
		decimal Mnozstvi { get; }
		/// <summary>
		/// zaokrouhleno na 3 des místa
		/// </summary>
		decimal NormaVykon { get; set; }
		string VymeraNormaVykon { get; set; }
		decimal JC { get; set; }
		decimal CenaCelkem { get; }
		decimal NaDen { get; }
		/// <summary>
		/// Per-date quantities are read and written through this method pair rather than through a
		/// property.
		/// </summary>
		decimal VratMnozstviDne(DateTime datum);
		void NastavMnozstviDne(DateTime datum, decimal hodnota);
		int Trvani { get; set; }
		decimal Doba { get; }
		DateTime Zahajeni { get; set; }
		DateTime Dokonceni { get; set; }
		string Znacka { get; }
		string Nazev { get; }
		IKalkulovanaPolozka NadrizenaPolozka { get; }
		PolozkaKV[] PodrizenePolozky { get; }
		int Kod { get; }
		TYP_UZLU Typ { get; }
		void AktualizujNasledniky(bool refreshGridu);
	}
}
