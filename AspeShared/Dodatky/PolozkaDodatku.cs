/*
 * Static emptiness tests for an addendum item: the item counts as empty when its measure value is
 * empty or its numeric value is null, DBNull or zero.
 */
using System;
using MathExpr;
using AspeSdilene;

namespace AspeShared.Dodatky
{
    /// <summary>
    /// Description of PolozkaDodatku.
    /// </summary>
    public class PolozkaDodatku
    {
        public PolozkaDodatku()
        {
        }
        
        /// <summary>
        /// Vraci true pokud prazdny vymer
        /// </summary>
        /// <param name="o">vymer</param>
        public static bool VymeraPrazdna(object o)
        {
            // Null and DBNull both count as empty, so callers can pass database values straight
            // in.
            if( (o == System.DBNull.Value) || (o == null) )
            {
                return true;
            }
            else
            {
                string xml = o.ToString();
                if(xml=="") 
                {
                    return true;
                }
                AspeShared.Dodatky.Znacky z = new AspeShared.Dodatky.Znacky();
                // Text that Znacky.XMLKonfiguruj cannot parse counts as empty instead of throwing,
                // and so does parsed content whose text is empty.
                try
                {
                    z.XMLKonfiguruj(xml);
                }
                catch (Exception)
                {
                    return true;
                }
                if(z.text=="") 
                {
                    return true;
                }
            }
            return false;
        }
        
        [Modify("QZ", "25.10.2004")]
        public static bool PolozkaPrazdna(object o)
        {
            if(o == System.DBNull.Value || o == null)
            {
                return true;
            }
            if(Convert.ToDouble(o) == 0 )
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        [Modify("QZ", "25.10.2004")]
        public static bool PolozkaDodatkuPrazdna(object p, object v)
        {
            return (Znacky.VymeraPrazdna(v) || PolozkaPrazdna(p));
        }
    }
}
