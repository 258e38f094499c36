using System;
using AspeServer.Interface;
using System.Data;

namespace AspeClient.Tools
{
    /// <summary>
    /// Třída pro práci s globálními parametry
    /// </summary>
    public class RoleFirmy
    {
        /// <summary>
        /// This is a cache of the global parameters for the current company. It is loaded on first
        /// use and shared by every member.
        /// </summary>
        static DataSet ds_g_param;
        
        /// <summary>
        /// Aktualizuje se dataset s GParamen
        /// </summary>
        public static void ZmenFirmu()
        {
            // Clearing the cache makes the next read fetch the new company's parameters. It must
            // be called after each company switch.
            ds_g_param = null;
        }
        
        /// <summary>
        /// Metoda pro přístup k DS s GParamem
        /// </summary>
        /// <returns>DataSet GParam</returns>
        public static DataSet G_Param()
        {
            if( ds_g_param == null )
            {
                // This needs ModulASPESpravce to be set already, otherwise it throws
                // NullReferenceException.
                ds_g_param = SdileneObjekty.ModulASPESpravce.VratGParam();
            }
            return ds_g_param;
        }

        /// <summary>
        /// Metoda pro cteni hodnot
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static object VratVlastnost( string param )
        {
            if( ds_g_param == null )
            {
                ds_g_param = SdileneObjekty.ModulASPESpravce.VratGParam();
            }

            // Only the first row of the first table is read. An unknown column name throws
            // ArgumentException.
            return ds_g_param.Tables[ 0 ].Rows[ 0 ][ param ];
        }

        /// <summary>
        /// Metoda, která zjišťuje typ firmy
        /// </summary>
        /// <returns></returns>
        public static AspeSdilene.Enums.TYP_FIRMY TypFirmy()
        {
            if( ds_g_param == null )
            {
                ds_g_param = SdileneObjekty.ModulASPESpravce.VratGParam();
            }

            // The column must hold a boxed byte, since unboxing any other type throws
            // InvalidCastException.
            switch( (byte)ds_g_param.Tables[ 0 ].Rows[ 0 ][ "typ_firmy" ] )
            {
                case (byte)AspeSdilene.Enums.TYP_FIRMY.Dodavatel:
                    return AspeSdilene.Enums.TYP_FIRMY.Dodavatel;
                case (byte)AspeSdilene.Enums.TYP_FIRMY.Investor:
                    return AspeSdilene.Enums.TYP_FIRMY.Investor;
                case (byte)AspeSdilene.Enums.TYP_FIRMY.Projektant:
                    return AspeSdilene.Enums.TYP_FIRMY.Projektant;
            }

            // Any unrecognized code is treated as a construction company.
            return AspeSdilene.Enums.TYP_FIRMY.Dodavatel;
        }

        /// <summary>
        /// Metoda, která testuje, zda je firma plátce DPH
        /// </summary>
        /// <returns>TRUE - plátce, FALSE - neplátce</returns>
        public static bool PlatceDPH()
        {
            if( ds_g_param == null )
            {
                ds_g_param = SdileneObjekty.ModulASPESpravce.VratGParam();
            }

            // DBNull counts as not a VAT payer. Checking it first keeps the bool cast from
            // throwing.
            return ( ds_g_param.Tables[ 0 ].Rows[ 0 ][ "pl_dph" ] != System.DBNull.Value && (bool)ds_g_param.Tables[ 0 ].Rows[ 0 ][ "pl_dph" ] );
        }
    }
}
