using System;

namespace AspeServer
{

	public class RemotingObject:Remote
	{
		/// <summary>
		/// This holds user codes as boxed ints. Contains and Remove compare them by value, so
		/// PrihlasAktualnihoUzivatele adds each code at most once.
		/// </summary>
		private System.Collections.ArrayList _prihlaseni_uzivatele = new System.Collections.ArrayList();

		public RemotingObject():base()
		{
		}//RemotingObject

		/// <summary>
		/// Implementace metody je OBLIGATORNI !!
		/// 
		/// Je-li nazev polozky se _ nezmeni na true.
		/// </summary>
		public override bool UvolnitPamet
		{
			// This is not a plain read. Every logged-in user whose client is no longer connected,
			// or every user when no spravce is found, is logged out here and in AspeServer. It
			// returns true only when nobody remains.
			get
			{
				//pokud je uzivatel prihlasen a neexistuji modulAspeSpravce
				//zrejme se uzivatel odhlaseni
				//odhlaseni je nutne oznamit i AspeServeru mým odhlasením
				for(int i = 0; i < PocetPrihlasenychUzivatelu; i++)
				{
					System.Text.StringBuilder sb = new System.Text.StringBuilder();

					int k = KodPrihlasenehoUzivatelePodleIndexu(i);

					bool pripojen = false;
					AspeServer.Jadro.modulSpravce aspeSpravce = AspeSpravce;

					// The log text is built only when the memory switch is on.
					if (Switches.MemorySwitch.Enabled)
					{
						sb.AppendFormat("{0} kod_uzivatele: {1}", this.ToString(), k.ToString());
					}						

					if(aspeSpravce == null)
					{
						if (Switches.MemorySwitch.Enabled)
						{
							sb.Append(Environment.NewLine);
							sb.Append("\tmodulSpravce = null");
						}						
					}
					else
					{
						pripojen = aspeSpravce.AspeUzivatele.JeKlientskaAplikacePripojena(k, IDFirmy);
					}//if
					
					if (Switches.MemorySwitch.Enabled)
					{
						sb.Append(Environment.NewLine);
						sb.AppendFormat("\tklient pripojen = {0}", pripojen.ToString());

						Logging.LogOut(Switches.MemorySwitch.Enabled, "RemotingObject.UvolnitPamet", sb.ToString());
					}					

					if(aspeSpravce == null || !pripojen)
					{
						//pokud i po restartu Webservices uz neni prihlasen a neexistuji modulAspeSpravce, nejak se uzivatel odhlasi
						//pokud takovy situace nastane, tak mu chybejici moduly opet instanci - necham instancovat logiku, az dozadam data
						this.OdhlasUzivatele(k);

						//i AspeServer by mel o prihlaseni uzivatele vedet -> opet odhlasovani uzivatele v AspeServeru
						Jadro.AspeVratInterface.OdhlasUzivatele(k);
					}//if
				}//for

				if(PocetPrihlasenychUzivatelu > 0)
					return false;

				return true;
			}//get
		}//UvolnitPamet

		/// <summary>
		/// ID Klienta, ktery je prihlasen na tento objekt
		/// </summary>
		public override bool JeAktualniUzivatelPrihlasen
		{
			get
			{
				// The current user is the one in SdileneObjekty.KodVolajicihoUzivatele for this
				// call.
				return JeUzivatelPrihlasen(AspeServer.SdileneObjekty.KodVolajicihoUzivatele);
			}//get
		}//JeAktualniUzivatelPrihlasen

		/// <summary>
		/// ID Klienta, ktery je prihlasen na tento objekt
		/// </summary>
		public override bool JeUzivatelPrihlasen(int k_uzivatel)
		{
			return _prihlaseni_uzivatele.Contains(k_uzivatel);
		}//JeUzivatelPrihlasen

		public override void PrihlasAktualnihoUzivatele()
		{
			lock(_prihlaseni_uzivatele.SyncRoot)
			{
				// The check and the add run under the same lock, so two concurrent logins of one
				// user do not add the code twice.
				if(!JeAktualniUzivatelPrihlasen)
				{
					Logging.LogOut(Switches.MemorySwitch.Enabled, "RemotingObject.PrihlasAktualnihoUzivatele", this.ToString() + " " + Jadro.StringResource.LoadString("strKodUzivatele") + ": " + AspeServer.SdileneObjekty.KodVolajicihoUzivatele.ToString());
					_prihlaseni_uzivatele.Add(AspeServer.SdileneObjekty.KodVolajicihoUzivatele);
				}//if
			}//lock		
		}//PrihlasAktualnihoUzivatele

		public override void OdhlasAktualnihoUzivatele()
		{
			Logging.LogOut(Switches.MemorySwitch.Enabled, "RemotingObject.OdhlasAktualnihoUzivatele", this.ToString() + " " + Jadro.StringResource.LoadString("strKodUzivatele") + ": " + AspeServer.SdileneObjekty.KodVolajicihoUzivatele.ToString());

			OdhlasUzivatele(AspeServer.SdileneObjekty.KodVolajicihoUzivatele);
		}//OdhlasAktualnihoUzivatele


		public override void OdhlasUzivatele(int k_uzivatel)
		{
			lock(_prihlaseni_uzivatele.SyncRoot)
			{
				if(this.JeUzivatelPrihlasen(k_uzivatel))
				{
					Logging.LogOut(Switches.MemorySwitch.Enabled, "RemotingObject.OdhlasUzivatele", this.ToString() + " " + Jadro.StringResource.LoadString("strKodUzivatele") + ": " + k_uzivatel.ToString());
					_prihlaseni_uzivatele.Remove(k_uzivatel);
				}
			}//lock			
		}//OdhlasUzivatele

		public override int PocetPrihlasenychUzivatelu
		{
			get
			{
				return _prihlaseni_uzivatele.Count;
			}//get
		}//PocetPrihlasenychUzivatelu

		public override int KodPrihlasenehoUzivatelePodleIndexu(int idx)
		{
			// Valid indexes run from 0 to PocetPrihlasenychUzivatelu - 1, and anything else throws
			// AspeException with INVALID_INDEX_COLECTION.
			if(idx < 0 || idx >= _prihlaseni_uzivatele.Count)
			{
				//vraceno chybove hlaseni
				throw new AspeSdilene.AspeException(AspeSdilene.ErrorID.INVALID_INDEX_COLECTION,
					SdileneObjekty.ChyboveHlaseni(AspeSdilene.ErrorID.INVALID_INDEX_COLECTION));
			}//if

			return (int)_prihlaseni_uzivatele[idx];
		}//KodPrihlasenehoUzivatelePodleIndexu

	}//RemotingObject
}//AspeServer
