/*
 * Returns tender print data by walking up from the element passed in, the element itself included,
 * to the first IVarianta. That variant is then asked for its tender data set, with itself and true
 * as arguments.
 */
namespace AspeServer.Jadro
{
    using AspeServer.Interface;
    using AspeSdilene;
    using System;
    using System.Data;
    using AspeShared.Dodatky;

    /// <summary>
    /// Tiskový objekt pro tendry
    /// </summary>
    internal class ses026S : JednoduchaTrida, ITisk
    {
        public DataSet GenerujData(params Object[] param)
        {
            if (param != null)
            {
                IPrvek prvek = param[0] as IPrvek;
                if (prvek != null)
                {
                    IPrvek temp = prvek;
                    // The element itself is tested before its parents, so a variant passed in is
                    // used directly.
                    while (!(temp is IVarianta))
                        temp = temp.Parent;

                    return ((temp as IVarianta).VratDatasetProTender(temp, true));


                }
                else
                    throw new AspeException(ErrorID.CHYBA_482, SdileneObjekty.ChyboveHlaseni(ErrorID.CHYBA_482));
            }
            else
                throw new AspeException(ErrorID.CHYBA_482, SdileneObjekty.ChyboveHlaseni(ErrorID.CHYBA_482));
        }
    }
}
