/*
 * Attribute that records an author, a date string, an optional TypUpravy value and a settable
 * description on any code element; AllowMultiple lets one element carry several entries, and
 * Inherited = false keeps them off derived types.
 */
using System;

namespace AspeSdilene
{
    /// <summary>
    /// Historie uprav jednotlivych trid
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    public class ModifyAttribute : Attribute
    {
        // Private fields.
        private string _datum;
        private string _autor;
        private string _popis;
        private TypUpravy _typ;

        /// <summary>
        /// Leaves _typ at the default of TypUpravy; Popis can be set as a named argument with
        /// either constructor.
        /// </summary>
        public ModifyAttribute(string autor, string datum)
        {
            _datum = datum;
            _autor = autor;
        }

        public ModifyAttribute(string autor, string datum, TypUpravy typUpravy)
        {
            _datum = datum;
            _autor = autor;
            _typ = typUpravy;            
        }

        public string Autor
        {
            get { return _autor; }
        }

        public string Datum
        {
            get { return _datum; }
        }

        public TypUpravy Uprava
        {
            get { return _typ; }
        }

        public string Popis
        {
            get { return _popis; }
            set { _popis = value; }
        }
    }    
}
