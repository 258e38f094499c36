using System;
using System.Data.SqlTypes;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Základ tvůrců binárních seznamů hodnot pro parametr SQL procedury (varbinary):
    /// první bajt je typ seznamu z atributu FirstByteSQLTypeIndicator odvozené třídy, za ním
    /// následují hodnoty pevné délky (little-endian), řetězce s 16bitovou délkou.
    /// Null se zapisuje vyhrazenou hodnotou (MinValue daného typu); skutečnou hodnotu rovnou
    /// vyhrazené odmítá BadLuckArgumentException.
    /// </summary>
    public abstract class SQLListCreator
    {
        protected byte[] _data;
        protected int _ptr;

        protected SQLListCreator(int size)
        {
            _data = new byte[checked(size + 1)];
            object[] atributy = GetType().GetCustomAttributes(typeof(FirstByteSQLTypeIndicatorAttribute), true);
            _data[0] = atributy.Length > 0 ? ((FirstByteSQLTypeIndicatorAttribute)atributy[0]).SqlTypeIndicator : (byte)0;
            _ptr = 1;
        }

        /// <summary>Přidá hodnotu libovolného typu, null a DBNull jako null.</summary>
        public abstract void AddValue(object value);

        protected static bool IsNull(object value)
        {
            if (value == null || value is DBNull)
                return true;
            INullable n = value as INullable;
            return n != null && n.IsNull;
        }

        /// <summary>Zajistí místo pro další bajty, pole se zvětšuje zdvojením.</summary>
        protected void CheckArrayBounds(int pocet)
        {
            int potreba = checked(_ptr + pocet);
            if (potreba > _data.Length)
            {
                byte[] nove = new byte[Math.Max(potreba, checked(_data.Length * 2))];
                Buffer.BlockCopy(_data, 0, nove, 0, _ptr);
                _data = nove;
            }
        }

        private void Zapis(long hodnota, int delka)
        {
            CheckArrayBounds(delka);
            for (int i = 0; i < delka; i++)
            {
                _data[_ptr + i] = (byte)(hodnota >> (8 * i));
            }
            _ptr = checked(_ptr + delka);
        }

        protected void SetInt16(int value)
        {
            if (value == short.MinValue)
                throw new BadLuckArgumentException();
            Zapis(checked((short)value), 2);
        }

        protected void SetNullInt16()
        {
            Zapis(short.MinValue, 2);
        }

        protected void SetInt(int value)
        {
            if (value == int.MinValue)
                throw new BadLuckArgumentException();
            Zapis(value, 4);
        }

        protected void SetNullInt()
        {
            Zapis(int.MinValue, 4);
        }

        protected void SetInt64(long value)
        {
            if (value == long.MinValue)
                throw new BadLuckArgumentException();
            Zapis(value, 8);
        }

        protected void SetNullInt64()
        {
            Zapis(long.MinValue, 8);
        }

        /// <summary>Vrátí seznam: typový bajt a zapsané hodnoty.</summary>
        public byte[] GetList()
        {
            byte[] list = new byte[_ptr];
            Buffer.BlockCopy(_data, 0, list, 0, _ptr);
            return list;
        }
    }
}
