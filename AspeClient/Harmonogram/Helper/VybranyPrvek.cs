/*
 * Identifies a selected schedule item and carries it in event arguments. VybranyPrvekHarmonogramu
 * is a value type pairing a code with a TYP_UZLU node type. VybranyPrvekEventArgs adds a point,
 * and VybranyPrvekCancelEventArgs adds the inherited Cancel flag that a handler can set.
 */
using AspeSdilene;
using AspeSdilene.Enums;
using System.Drawing;
using System.ComponentModel;
using System;
namespace AspeClient.Harmonogram.Helper
{
	/// <summary>
	/// Summary description for VybranyPrvekEventArgs.
	/// </summary>
    public class VybranyPrvekEventArgs : EventArgs
    {
        private VybranyPrvekHarmonogramu _prvek;
        private Point _bod;

        /// <summary>
        /// Without a point, the event carries the origin (0, 0).
        /// </summary>
        public VybranyPrvekEventArgs(VybranyPrvekHarmonogramu prvek) : this(prvek,new Point(0,0))
        {
        }

        public VybranyPrvekEventArgs(VybranyPrvekHarmonogramu prvek, Point bod)
        {
            _prvek = prvek;
            _bod = bod;
        }

        /// <summary>
        /// Method Prvek
        /// </summary>
        public VybranyPrvekHarmonogramu Prvek
        {
            // Because the selection is a struct, reading Prvek yields a copy, so to change the
            // stored selection, assign a whole new value to Prvek.
            get
            {
                return _prvek;
            }
            set
            {
                _prvek = value;
            }
        }

		/// <summary>
        /// Method Bod
        /// </summary>
        [ModifyAttribute("AB","4.10.2004")]
        public Point Bod
        {
            get { return _bod; }
            set { _bod = value; }
        }
    }

	/// <summary>
	/// Summary description for VybranyPrvekCancelEventArgs.
	/// </summary>
    public class VybranyPrvekCancelEventArgs : CancelEventArgs
    {
        private VybranyPrvekHarmonogramu _prvek;

        /// <summary>
        /// Construct VybranyPrvekCancelEventArgs
        /// </summary>
        /// <param name="prvek">VybranyPrvekHarmonogramu</param>
        public VybranyPrvekCancelEventArgs(VybranyPrvekHarmonogramu prvek)
        {
            _prvek = prvek;
        }

        /// <summary>
        /// Method Prvek
        /// </summary>
        public VybranyPrvekHarmonogramu Prvek
        {
            get
            {
                return _prvek;
            }
            set
            {
                _prvek = value;
            }
        }
    }

	/// <summary>
	/// Summary description for VybranyPrvekHarmonogramu.
	/// </summary>
    public struct VybranyPrvekHarmonogramu
    {
        private int _kod;
        private TYP_UZLU _typ;

        [ModifyAttribute("AB","14.10.2004")]
        public static VybranyPrvekHarmonogramu Empty
        {
            get
            {
                // Empty is a code of -1 with the zero value of TYP_UZLU. Each read builds a new
                // instance, and comparisons use the default field-by-field value equality of
                // structs.
                return new VybranyPrvekHarmonogramu(-1,0);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="kod">int</param>
        /// <param name="typ">TYP_UZLU</param>
        public VybranyPrvekHarmonogramu(int kod, TYP_UZLU typ)
        {
            _kod = kod;
            _typ = typ;
        }
        /// <summary>
        /// Method Kod
        /// </summary>
        public int Kod
        {
            get { return _kod; }
            set { _kod = value; }
        }
        /// <summary>
        /// Method Typ
        /// </summary>
        public TYP_UZLU Typ
        {
            get { return _typ; }
            set { _typ = value; }
        }
    }
}
