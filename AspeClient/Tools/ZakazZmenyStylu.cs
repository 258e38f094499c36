/*
 * Marker attribute for fields, allowed once per field and inherited; it carries no data.
 */
using System;

namespace AspeClient.Tools
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class ZakazZmenyStylu : Attribute
    {
        public ZakazZmenyStylu()
        {
        }
    }

}
