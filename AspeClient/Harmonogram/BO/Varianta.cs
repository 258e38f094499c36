/*
 * Represents a budget variant. Its server interface is opened from the budget module on each
 * access, not from the schedule module. Properties go through an overridden VratVlastnost that
 * calls the variant's own single-value lookup. The VAT rates come from the parent contract and are
 * cached as a three-element array. The variant draws nothing in the chart.
 */
using System;
using System.Data;
using System.Drawing;
using AspeClient.Harmonogram.Definice;
using AspeClient.Tools;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;



namespace AspeClient.Harmonogram.BO
{
	/// <summary>
	/// Reprezentuje variantu rozpoctu
	/// </summary>
	public sealed class Varianta : BaseItem 
	{
		public Varianta(int kod) : base(kod)
		{
			InitPrvek ();
		}

    /// <summary>
    /// The cache is consulted and filled only when insertInCache is true; otherwise every call goes
    /// to the server. DBNull becomes null before it is cached.
    /// </summary>
    protected override object VratVlastnost (string vlastnost, bool insertInCache)
    {
      object obj = null;

      if (insertInCache)
        obj = GetCacheItem (vlastnost);

      if (obj == null && InterfaceVarianty != null)
      {
        obj = InterfaceVarianty.VratVlastnost (vlastnost);

        if (obj == System.DBNull.Value)
          obj = null;

        if (insertInCache)
          InsertCacheItem (vlastnost, obj);
      }

      return obj;
    }

    protected override IPrvek ServerInterface
    {
      get
      {
        return InterfaceVarianty;
      }

    }

    private IZakazka InterfaceZakazky
    {
      get
      {
        IZakazka zakaz = null;
        IVarianta var = InterfaceVarianty;
        if (var != null)
        zakaz = var.Parent as IZakazka;

        return zakaz;
      }
    }

		/// <summary>
		/// A code of -1, which the singleton holds before any variant is set, gives null. Otherwise
		/// the variant is opened and the budget module is released straight away, on every access.
		/// </summary>
		public IVarianta InterfaceVarianty
		{
			get
			{
        IVarianta var = null;
        if (Kod != -1)
        {
          var = SdileneObjekty.ModulASPESpravce.VratModulRozpocet().OtevriVariantu(Kod);
          SdileneObjekty.ModulASPESpravce.UvolniModulRozpocet();
          return var;
        }
        return var;
			}
		}



		public override TYP_UZLU Typ
		{
			get
			{
				return TYP_UZLU.VARIANTA;
			}
		}



		public override void VykresliPredRastr (Graphics gr, int radek, VypocetSouradnic fceVypoctuSouradnic)
		{
		}

		public override void VykresliZaRastr (Graphics gr, int radek, VypocetSouradnic fceVypoctuSouradnic)
		{
		}

		/// <summary>
		/// Vrati seznam cinnosti patricich do varianty
		/// </summary>
		public System.Data.DataSet SeznamCinnosti()
		{
			return HarmonogramSingleton.Instance.InterfaceHarmonogram.SeznamCinnosti (this.Kod, -1);
		}

		/// <summary>
		/// Reads the contract's sazba1, sazba2 and sazba3 into indexes 0 to 2 and caches the array
		/// under "sazbyDPH". Cinnost.SazbaDPH indexes this array by its rate type.
		/// </summary>
		public decimal[] SazbyDPH
		{
			get
			{
				object obj;
				decimal[] dph;
				obj = GetCacheItem ("sazbyDPH");
				dph = new decimal[3];
				if (obj == null)
				{
					using (DataSet ds = this.InterfaceZakazky.VratVlastnosti ("sazba1", "sazba2", "sazba3"))
					{
						dph[0] = (decimal)ds.Tables[0].Rows[0][0];
						dph[1] = (decimal)ds.Tables[0].Rows[0][1];
						dph[2] = (decimal)ds.Tables[0].Rows[0][2];
					}
					InsertCacheItem ("sazbyDPH", dph);
				}
				else
					dph = (decimal[])obj;

				return dph;
			}
		}

		public decimal Kurz
		{
			get
			{
				object obj;

				obj = VratVlastnost("kurz", true);
				if (obj == null)
						return decimal.Zero;

				return (decimal)obj;
			}
		}


	}
}
