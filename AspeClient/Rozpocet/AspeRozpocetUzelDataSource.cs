/*
 * Holds plain data for budget-node handling: a record pairing a code with start and end dates, a
 * productivity value and a changed flag, plus two event-argument types. One carries four enable
 * flags that all start true. The other names an action on a node of a given type, with a success
 * flag that starts false and a settable parameter.
 */
namespace AspeClient.Rozpocet
{
	using System;
	using AspeShared;

	using AspeSdilene.Enums;
	using modulCiselniky;


	using DMS = Aldemex.Dms.Shared;

	#region RozpocetUzelDataSource

	public class KontrolovanDatumy
	{

		private int _kod;
		private DateTime _zahajeni;
		private DateTime _dokonceni;
		private decimal _produktivita;

		private bool _uzJsemMenil;

		public int Kod
		{
			get { return _kod; }
			set { _kod = value; }
		}

		public DateTime Zahajeni
		{
			get { return _zahajeni; }
			set { _zahajeni = value; }
		}

		public DateTime Dokonceni
		{
			get { return _dokonceni; }
			set { _dokonceni = value; }
		}

		public decimal Produktivita
		{
			get { return _produktivita; }
			set { _produktivita = value; }
		}

		public bool UzJsemMenil
		{
			get { return _uzJsemMenil; }
			set { _uzJsemMenil = value; }
		}


		public KontrolovanDatumy()
		{
			// Year 1, January 1 equals DateTime.MinValue, so both dates start at the same value
			// their fields already default to.
			DateTime defDate = new DateTime(1, 1, 1);
			this.Dokonceni = defDate;
			this.Zahajeni = defDate;

			// The chained assignment sets Kod to 0, and that int result is implicitly widened to
			// decimal for Produktivita.
			this.Produktivita = this.Kod = 0;
			this.UzJsemMenil = false;
		}
	}

	public class AkceEnablovani : EventArgs
	{
		private bool _ENmnozstvi = true;
		private bool _ENhmotnostiAsuti = true;
		private bool _ENproduktivity = true;
		/// <summary>
		/// Backing field for the ENdoby property.
		/// </summary>
		private bool _ENENdoby = true;

		public bool ENmnozstvi
		{
			get{ return _ENmnozstvi; }
			set	{ _ENmnozstvi = value; }
		}
		public bool ENhmotnostiAsuti
		{
			get{ return _ENhmotnostiAsuti; }
			set	{ _ENhmotnostiAsuti = value; }
		}
		public bool ENproduktivity
		{
			get{ return _ENproduktivity; }
			set	{ _ENproduktivity = value; }
		}
		public bool ENdoby
		{
			get{ return _ENENdoby; }
			set	{ _ENENdoby = value; }
		}

	}

	public class AkceKalkulaciArg :EventArgs
	{
		private int _kod;
		private TypAkce _akce;
		private TYP_UZLU _typ;
		private bool _povedloSe;
		private object _param;

		public int Kod{get{return _kod;}}
		public TypAkce Akce{get{return _akce;}}
		public TYP_UZLU Typ{get{return _typ;}}

		public bool PovedloSe{get{return _povedloSe;} 
			set{_povedloSe= value;}}
		public object Param{get{return _param;} 
			set{_param = value;}}
		
		/// <summary>
		/// Kod, Akce and Typ are fixed here; only PovedloSe and Param can be changed afterwards.
		/// </summary>
		public AkceKalkulaciArg(int kod, TypAkce akce, TYP_UZLU typ)
		{
			_kod =kod;
			_akce = akce;
			_typ = typ;
			this._povedloSe = false;
		}
	}
	#endregion

}
