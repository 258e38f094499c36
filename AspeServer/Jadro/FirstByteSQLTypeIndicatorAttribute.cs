/*
 * Class-level attribute that tags each list creator with the one byte naming its SQL value type;
 * the byte is fixed when the attribute is applied and only read afterwards.
 */
namespace AspeServer.Jadro
{
    using System;

    [AttributeUsage(AttributeTargets.Class)]
    internal class FirstByteSQLTypeIndicatorAttribute : Attribute
    {
        private byte _sqlTypeIndicator;

        public FirstByteSQLTypeIndicatorAttribute(byte sqlTypeIndicator)
        {
            this._sqlTypeIndicator = sqlTypeIndicator;
        }

        public byte SqlTypeIndicator
        {
            get
            {
                return this._sqlTypeIndicator;
            }
        }
    }
}
