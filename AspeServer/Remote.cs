using System;
using System.Text;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;

namespace AspeServer
{
	/// <summary>
	/// Summary description for Remote.
	/// </summary>
	public abstract class Remote:MarshalByRefObject, ISponsor
	{
		// vygenerovane ID pouzito pro ladici ucely
        private static long _id_last;

		// ulozene ID pouzito pro ladici ucely
        private long _id;

		// ID firmy boci instance vzdaleneho objektu
		private int id_firmy;

		/// <summary>
		/// Kontruktor tridy Remote.
		/// </summary>
		public Remote()
		{
			// This is a sequential instance number: 0 for the first instance in the process, 1 for
			// the next. It only shows in ToString and logs.
			_id = _id_last++;
			// The caller's firm is fixed at construction, so AspeSpravce can still look up a
			// spravce for it later when no global one exists.
			id_firmy = SdileneObjekty.IDfirmyVolajicihoUzivatele;
		}

		/// <summary>
		/// ID bezicí instance vzdaleneho objektu uzivatelu.
		/// </summary>
		public long ID
		{
			get
			{
				return _id;
			}//get
		}//ID

		/// <summary>
		/// ID firmy bezici instance vzdaleneho objektu uzivatelu.
		/// </summary>
		protected int IDFirmy
		{
			get
			{
				return id_firmy;
			}//get
		}//IDFirmy

		/// <summary>
		/// Vraci referenci na interni objekt spravce, ktery je voci klientske vrstve zapouzdren do bezici instance vzdaleheho objektu.
		/// </summary>
			protected Jadro.modulSpravce AspeSpravce
		{
			get
			{
				// Nemel by se pouzivat, protoze je to interni propojeni dvou serverovych objektu a to je neefektivni presouvat atributy pres remoting.
				Jadro.modulSpravce spravce = Jadro.modulAspeServer.modulAspeSpravce;

				// Pokud by behem zivota procesu AspeServer probehlo odhlaseni aktualne prihlaseneho uzivatele, tak bude vraceno null, proto osetruji.
				if(spravce == null)
				{
					// This falls back on the firm captured in the constructor when the global
					// spravce is gone.
					spravce = Jadro.modulAspeServer.VratSpravceBeziciFirmy(IDFirmy);
				}//if
				return spravce;
			}//get
		}//AspeSpravce


		/// <summary>
		/// Inicializuje zivotnost objektu a registruje uvolnovani pameti.
		/// </summary>
		/// <returns>The initial lifetime of the object.</returns>
		public override object InitializeLifetimeService()
		{
			// pro povoleny zpusob archivace je potreba nastavit time out.
			ILease lease = (ILease)base.InitializeLifetimeService();
			// Lease settings can only be changed while the lease is still Initial, and changing
			// them later throws.
			if (lease.CurrentState == LeaseState.Initial) 
			{
				// With the switch on, the object sponsors its own lease, so Renewal decides at
				// each expiry whether it stays.
				if (Switches.RemoteSwitch.Enabled)
				{
					//prodluzuj jen pridej sponzora
					// metoda Renewal(ILease lease) bude volana pred uvolnenim pameti

					// kliknuti v seznamu serveru na nebeznem klientovi po nteri se marshalBYRefObject (tedy modulSpravce a ClAspeServer) nastavi jako nulove zpusobi (kvuli pojmenovatelne nivocove chybe bQuite), ze cely remoting spadne. tato nulovost je zpusobena nastavenim registrovani sponzora, bez toho se vyse uvedene nestane.
					lease.Register(this);
				}
				else
				{
					//nastav na cas zivotnosti 0, tedy okamzite pred voláním metody Renewal(ILease lease), tedy i pred ukončením stejně volat Renewal, který uvolní pamět						
					lease.InitialLeaseTime = TimeSpan.Zero;
				}//if
			}//if
			return lease;
		}//InitializeLifetimeService


		/// <summary>
		/// Je volana pokazde po konci doby zivotnosti objektu.
		/// Po konci doby zivotnosti objektu se sem predava aktualni hodnota zivotnosti objektu. Dulezite je vratit hodnotu zivotnosti. Udava se, jak dlouho si chce udrzet objekt v pameti. Jestlize se vrati TimeSpan.Zero, je objekt uvolneni z pameti.
		/// </summary>
		/// <param name="lease">ILease object which represents the lease we're renewing.</param>
		/// <returns>The new lifetime of the object.</returns>
		public TimeSpan Renewal(ILease lease)
		{
			TimeSpan ret;

			// UvolnitPamet is evaluated on every expiry. In RemotingObject, reading it also logs
			// out users whose clients are gone.
			if(UvolnitPamet == true)
			{
				//vratit TimeSpan.Zero znamena OK pro dealokaci
				ret = TimeSpan.Zero;
				// Pokud se v metode UvolnitPamet zmeni zivotnost nebo bude odpojen klient, je nutne Renewal(ILease lease) odregistrovat.
				// Je dulezite odregistrovat - nebudou se vsechny garabage collection odchycovat.
				// 2007-06-22 - prodlouzit zivotnost objektu nad Framework 2.0 me nechaji 60 sekund nez mne objekt kompletne odstrani z pameti. Od teto doby budu volat garbage collector.
				lease.Unregister(this);

				//uvolnit pamet, oznameni v popisu metody InitializeLifetimeService()
				Logging.LogOut(Switches.MemorySwitch.Enabled, "Remote.Renewal", this.ToString() + " " + Jadro.StringResource.LoadString("strKonecZivotnosti"));
			}//if
			else
			{
				//zde upravit residence period = doba po kterou by mel byt objekt po pozadavku Renewal v pameti
				//prodlouzeni o 5 minut

				// 2007-06-20 ~ pokud tu bude chodit klient, ktery nechava bezet AspeUI, bude hrozne zedroj pameti propagovat na AspeServer (v cestine v pameti zustava i objekt Remote, presto PrihlasAktualnihoUzivatele) proto se pamet 
				//uvolni i pokud klient je pripojen. 
				ret = TimeSpan.FromMinutes(5);

                // An object kept alive this way is checked again every 5 minutes until
                // UvolnitPamet reports that it can go.
                Logging.LogOut(Switches.MemorySwitch.Enabled, "Remote.Renewal", this.ToString() + " " + Jadro.StringResource.LoadString("strPridano5min"));

			}//if
			return ret;
		}//Renewal


		/// <summary>
		/// Po vyprseni zivotnosti objektu se za pomoci ISponsor spusti tato metoda.
		/// Je dulezite vratit hodnotu zivotnosti. Udava se, jak dlouho si chce udrzet objekt v pameti. Jestlize se vrati TimeSpan.Zero, je objekt uvolneni z pameti.
		/// </summary>
		public abstract bool UvolnitPamet
		{
			get;
		}//UvolnitPamet

		/// <summary>
		/// ID Klienta, ktery je prihlasen na tento objekt
		/// </summary>
		public abstract bool JeAktualniUzivatelPrihlasen
		{
			get;
		}//JeAktualniUzivatelPrihlasen

		/// <summary>
		/// ID Klienta, ktery je prihlasen na tento objekt
		/// </summary>
		public abstract bool JeUzivatelPrihlasen(int k_uzivatel);

		/// <summary>
		/// Aktualni uzivatel podle klice SdileneObjekty.KodVolajicihoUzivatele bude prihlasen na tento remotovaci objekt
		/// </summary>
		public abstract void PrihlasAktualnihoUzivatele();

		/// <summary>
		/// Volajici uzivatel odhlasen od remotovaciho objektu
		/// </summary>
		public abstract void OdhlasAktualnihoUzivatele();

		/// <summary>
		/// Odhlasi zadaneho uzivatele od remotovaciho objektu
		/// </summary>
		public abstract void OdhlasUzivatele(int k_uzivatel); 

		/// <summary>
		/// Vraci celkovy pocet prihlasenych uzivatelu na tomto remotovacim objektu.
		/// </summary>
		public abstract int PocetPrihlasenychUzivatelu
		{
			get;
		}//PocetPrihlasenychUzivatelu

		/// <summary>
		/// Vraci kod Uzivatele podle indexu z remotovaneho objektu
		/// </summary>
		/// <param name="idx">index v kolekci prihlasenych uzivatelu v remotovacim objektu</param>
		/// <returns>kod uzivatele</returns>
		public abstract int KodPrihlasenehoUzivatelePodleIndexu(int idx);

		//metoda implementuje a vraci textovou cast ,akter verejne mohu volat.
		public override string ToString()
		{
			// Example output: "** AspeServer.RemotingObject ID:3 **", where the type name comes
			// from the base ToString.
			StringBuilder sb = new StringBuilder();
			sb.Append("** " );
			sb.Append(base.ToString());
			sb.Append(" ID:");
			sb.Append(this.ID.ToString());
			sb.Append(" **" );

			return sb.ToString();
		}//ToString()


	}//Remote
}//AspeServer
