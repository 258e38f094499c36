/*
 * Holds the client-wide schedule state: the server schedule module, the current variant and the
 * current calculation activity, all behind one lazily created instance. StartModul must run before
 * items can reach the server, because Cinnost and PolozkaKalkulace look up their interfaces
 * through InterfaceHarmonogram. StopModul releases the module, clears the shared item cache and
 * drops the instance, so the next Instance access starts fresh. VratPrvek maps a node type and
 * code to a new item object.
 */
using AspeClient.Tools;
using AspeSdilene;
using AspeServer.Interface;
using AspeSdilene.Enums;


namespace AspeClient.Harmonogram.BO
{
  public class HarmonogramSingleton
  {
    private static HarmonogramSingleton instance;
    private static object syncLock = new object();
    private IModulHarmonogram _hgm;
    private Varianta _var;
		private Cinnost _cin;
    private int _kod_varianty = -1;
    private HarmonogramSingleton()
    {
    }

    public static HarmonogramSingleton Instance
    {
      get 
      { 
        // Creation happens under the lock, so concurrent first accesses share one object.
        lock (syncLock)
        {
          if (instance == null) 
            instance = new HarmonogramSingleton ();
        }
        return instance; 
      }
    }

    public string CustomFormatMnoztvi
    {
      get
      {
         return "#########,0.0000";
      }
    }

    public string CustomFormatCena
    {
      get
      {
          return "#############,0.00";
      }
    }

    public IModulHarmonogram InterfaceHarmonogram
    {
      get
      {
        return _hgm;
      }
    }




    public void StartModul ()
    {
      _hgm = SdileneObjekty.ModulASPESpravce.VratModulHarmonogram ();
    }

    public void StopModul()
    {
      SdileneObjekty.ModulASPESpravce.UvolniModulHarmonogram ();
      BaseItem.ResetCache ();

      _hgm = null;
      _var = null;
      instance = null;
    }

    /// <summary>
    /// Only stores the code and drops the current Varianta. The object is rebuilt on the next
    /// AktualniVarianta access.
    /// </summary>
    public void NastavAktualniVariantu (int k_varianta)
    {
      _kod_varianty = k_varianta;
      _var = null;
    }

		public void NastavAktualniCinnostKalkulace (int k_cinnost)
		{
			// Building a Cinnost runs InitPrvek, so this may call the server unless the code is
			// already cached.
			_cin = new Cinnost (k_cinnost);
		}

		public Cinnost AktualniCinnostKalkulace
		{
			get
			{
				return _cin;
			}
		}

    public Varianta AktualniVarianta
    {
      get 
      {
        if (_var == null)
          _var = new Varianta (_kod_varianty);

        return _var;
      }
    }

    /// <summary>
    /// Returns a new object on every call. Types other than variant, activity and calculation item
    /// give null.
    /// </summary>
    public IPrvekHarmonogramu VratPrvek (TYP_UZLU typ, int kod)
    {
      if (typ == TYP_UZLU.VARIANTA)
        return new Varianta (kod);
      else if (typ == TYP_UZLU.CINNOST)
        return new Cinnost (kod);
      else if (typ == TYP_UZLU.POLOZKA_KALKULACE)
        return new PolozkaKalkulace (kod);
      
      return null;
    }

    public IPrvekHarmonogramu VratPrvek (Harmonogram.Helper.VybranyPrvekHarmonogramu prvek)
    {
      return VratPrvek (prvek.Typ, prvek.Kod);
    }

  }



	
}
