/*
 * Event-argument classes that carry state between a schedule control and its handlers for
 * scrolling, dragging bars and interruptions, dragging links, milestones and labels, and mouse
 * moves. Each class is a set of plain get/set properties with no validation, so the raising code
 * and the handler share whatever values either side writes. The variants derived from
 * CancelEventArgs let a handler veto the action by setting Cancel. A sealed Constants class
 * gathers fixed sizes, time increments, header and grid colours and an ordered list of layer
 * types.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using AspeServer;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls.Harmonogramy;

namespace QuareNia.SdileneCtrls.Harmonogramy
{
    /// <summary>
    /// Deriving from CancelEventArgs gives handlers a Cancel flag alongside the direction and moved
    /// flags; Smer takes any int, not only the two values noted beside it.
    /// </summary>
    public class ScrolovaniCancelEventArgs : System.ComponentModel.CancelEventArgs
    {
        private int _smer;
        public int Smer//1-doprava, 0-doleva
        {
            get { return _smer; }
            set { _smer = value; }
        }

        private bool _radek;
        /// <summary>
        /// Backed by the field _radek, which starts false until a handler or the raiser sets it.
        /// </summary>
        public bool DosloKPosunuti
        {
            get { return _radek; }
            set { _radek = value; }
        }
        public ScrolovaniCancelEventArgs()
            : base()
        {
        }        
    }       
    
    public class DraggingVazbyEventArgs : EventArgs
    {
        /// <summary>
        /// new DateTime(1, 1, 1) equals DateTime.MinValue, so an unset date compares equal to
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _od_datum = new DateTime(1, 1, 1);
        private DateTime _k_datum = new DateTime(1, 1, 1);
        /// <summary>
        /// Od and K are typed as object, so readers must cast them to whatever type the raiser
        /// stored.
        /// </summary>
        private object _od;
        private object _k;
        /// <summary>
        /// Left unset, this holds the TYP_VAZBY member whose value is 0.
        /// </summary>
        private TYP_VAZBY _typ_vazby_od;



        public DateTime Od_datum
        {
            get { return _od_datum; }
            set { _od_datum = value; }
        }
        public DateTime K_datum
        {
            get { return _k_datum; }
            set { _k_datum = value; }
        }
        public object Od
        {
            get { return _od; }
            set { _od = value; }
        }
        public object K
        {
            get { return _k; }
            set { _k = value; }
        }
        public TYP_VAZBY Typ_vazby_od
        {
            get { return _typ_vazby_od; }
            set { _typ_vazby_od = value; }
        }
        public DraggingVazbyEventArgs()
            : base()
        {            
        }
    }

    public class DraggingEventArgs : EventArgs
    {
        /// <summary>
        /// Line starts at -1 instead of 0, while Begin and End start at DateTime.MinValue because
        /// they have no initializer.
        /// </summary>
        private int _line = -1;
        private DateTime _begin;
        private DateTime _end;
        
        public int Line
        {
            get { return _line; }
            set { _line = value; }
        }
        public DateTime Begin
        {
            get { return _begin; }
            set { _begin = value; }
        }
        public DateTime End
        {
            get { return _end; }
            set { _end = value; }
        }

        public DraggingEventArgs()
            : base()
        {
        }        
    }

    /// <summary>
    /// Same three fields and defaults as DraggingEventArgs, but a separate type, so handlers for
    /// the two events cannot be swapped.
    /// </summary>
    public class DraggingPreruseniEventArgs : EventArgs
    {
        private int _line = -1;
        private DateTime _begin;
        private DateTime _end;

        public int Line
        {
            get { return _line; }
            set { _line = value; }
        }
        public DateTime Begin
        {
            get { return _begin; }
            set { _begin = value; }
        }
        public DateTime End
        {
            get { return _end; }
            set { _end = value; }
        }

        public DraggingPreruseniEventArgs()
            : base()
        {

        }
    }

    public class MouseMoveEventArgs
        : EventArgs
    {
        /// <summary>
        /// NIC is listed first, so it has value 0 and is what MouseHit holds until set.
        /// </summary>
        public enum HIT {NIC, LEVY_OKRAJ,PRAVY_OKRAJ, POPISKA, VAZBA, MILNIK, PRERUSENI , LEVY_OKRAJP, PRAVY_OKRAJP }
        /// <summary>
        /// Line defaults to -1; X and Y default to 0.
        /// </summary>
        private int _line=-1;
        private int _X;
        private int _Y;
        private DateTime _datum;
        private HIT _hit;
        public int Line
        {
            get { return _line; }
            set { _line = value; }
        }

        public DateTime Datum
        {
            get { return _datum; }
            set { _datum = value; }
        }

        public HIT MouseHit
        {
            get { return _hit; }
            set { _hit = value; }
        }

        public int X
        {
            get { return _X; }
            set { _X = value; }
        }
        public int Y
        {
            get { return _Y; }
            set { _Y = value; }
        }

        public MouseMoveEventArgs()
            : base()
        {
        }        
       
    }

    /// <summary>
    /// Handlers can cancel the drag; besides the current span, it records where the mouse started
    /// and which part was hit.
    /// </summary>
    public class DraggingCancelEventArgs   
        : System.ComponentModel.CancelEventArgs
    {
        private DateTime _begin;
        private DateTime _end;
        private DateTime _max;
        private DateTime _min;
        private DateTime _mouseStartDate;
        private int _mouseStartLine;
        /// <summary>
        /// Defaults to HIT.NIC until the raiser sets the hit part.
        /// </summary>
        private MouseMoveEventArgs.HIT _jakaCast;
        /// <summary>
        /// False unless set.
        /// </summary>
        private bool _preruseni;

        public DraggingCancelEventArgs()
            : base()
        {
            // Min and Max start at the widest range DateTime allows, so until a handler narrows
            // them they place no bound on Begin and End.
            _min = DateTime.MinValue;
            _max = DateTime.MaxValue;
        }

        public MouseMoveEventArgs.HIT JakaCast
        {
            get { return _jakaCast; }
            set { _jakaCast = value; }
        }

        public int MouseStartLine
        {
            get { return _mouseStartLine; }
            set { _mouseStartLine = value; }
        }

        public DateTime MouseStartDate
        {
            get { return _mouseStartDate; }
            set { _mouseStartDate = value; }
        }

        public DateTime Begin
        {
            get { return _begin; }
            set { _begin = value; }
        }

        public DateTime End
        {
            get { return _end; }
            set { _end = value; }
        }

        public DateTime Max
        {
            get { return _max; }
            set { _max = value; }
        }

        public DateTime Min
        {
            get { return _min; }
            set { _min = value; }
        }

        public bool Preruseni
        {
            get { return _preruseni; }
            set { _preruseni = value; }
        }
    }

    //patri k seznamu milniku
    public class DraggingMilnikyCancelEventArgs
        : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// X and Y are integer coordinates, while Obdelnik below uses float coordinates.
        /// </summary>
        private int _X;
        private int _Y;        
        private RectangleF _obdelnik;
        private int _line=-1;
        private int _kod;
        /// <summary>
        /// Defaults to DateTime.MinValue, and Line defaults to -1; Kod starts at 0.
        /// </summary>
        private DateTime _Datum = new DateTime(1, 1, 1);
        private bool _posunZadanimDatumu;


        public RectangleF Obdelnik
        {
            get { return _obdelnik; }
            set { _obdelnik = value; }
        }

        public int X
        {
            get { return _X; }
            set { _X = value; }
        }
        public int Y
        {
            get { return _Y; }
            set { _Y = value; }
        }
        public int Kod
        {
            get { return _kod; }
            set { _kod = value; }
        }
        public DateTime Datum
        {
            get { return _Datum; }
            set { _Datum = value; }
        }

        public int Line
        {
            get { return _line; }
            set { _line = value; }
        }

        public bool PosunZadanimDatumu
        {
            get { return _posunZadanimDatumu; }
            set { _posunZadanimDatumu = value; }
        }
    }


     /// <summary>
     /// Unlike DraggingCancelEventArgs, this has no constructor setting Min and Max, so both start
     /// at DateTime.MinValue and Min equals Max until a caller assigns them.
     /// </summary>
     public class DraggingPreruseniCancelEventArgs
        : System.ComponentModel.CancelEventArgs
    {
        private DateTime _begin;
        private DateTime _end;
        private DateTime _max;
        private DateTime _min;
        private DateTime _mouseStartDate;
        private int _mouseStartLine;
        private MouseMoveEventArgs.HIT _jakaCast;
        /// <summary>
        /// Kod is the one field this class adds beyond the DraggingCancelEventArgs set minus the
        /// Preruseni flag.
        /// </summary>
        private int _kod;

        public MouseMoveEventArgs.HIT JakaCast
        {
            get { return _jakaCast; }
            set { _jakaCast = value; }
        }

        public int MouseStartLine
        {
            get { return _mouseStartLine; }
            set { _mouseStartLine = value; }
        }

        public DateTime MouseStartDate
        {
            get { return _mouseStartDate; }
            set { _mouseStartDate = value; }
        }

        public DateTime Begin
        {
            get { return _begin; }
            set { _begin = value; }
        }

        public DateTime End
        {
            get { return _end; }
            set { _end = value; }
        }

        public DateTime Max
        {
            get { return _max; }
            set { _max = value; }
        }

        public DateTime Min
        {
            get { return _min; }
            set { _min = value; }
        }
        public int Kod
        {
            get { return _kod; }
            set { _kod = value; }
        }
    }

    //patri k seznamu popisky
    public class DraggingPopiskyCancelEventArgs
        : System.ComponentModel.CancelEventArgs
    {        
        private int _X;
        private int _Y;        
        private RectangleF _obdelnik;
        /// <summary>
        /// Sipka is null until set; the setter stores the array reference itself, so the raiser and
        /// handler share one array and changes to its elements are seen by both.
        /// </summary>
        private PointF[] _sipka;         
        private int _kod;    

        
        public RectangleF Obdelnik
        {
            get { return _obdelnik; }
            set { _obdelnik = value; }
        }

        public PointF[] Sipka
        {
            get { return _sipka; }
            set { _sipka = value; }
        }

        public int X
        {
            get { return _X; }
            set { _X = value; }
        }
        public int Y
        {
            get { return _Y; }
            set { _Y = value; }
        }
        public int Kod
        {
            get { return _kod; }
            set { _kod = value; }
        }
    }

    /// <summary>
    /// Holds only the start position and an untyped BaseItem that readers must cast; MouseStartDate
    /// defaults to DateTime.MinValue.
    /// </summary>
    public class DraggingVazbyCancelEventArgs : System.ComponentModel.CancelEventArgs
    {
        private DateTime _mouseStartDate;
        private int _mouseStartLine;
        private object _baseItem;

        public object BaseItem
        {
            get { return _baseItem; }
            set { _baseItem = value; }
        }

        public int MouseStartLine
        {
            get { return _mouseStartLine; }
            set { _mouseStartLine = value; }
        }

        public DateTime MouseStartDate
        {
            get { return _mouseStartDate; }
            set { _mouseStartDate = value; }
        }
    }

    /// <summary>
    /// Sealed with a private constructor, so it cannot be instantiated or subclassed; only its
    /// static members are used.
    /// </summary>
    internal sealed class Constants
    {
        /// <summary>
        /// The byte constants are small pixel-like sizes; VELIKOST_JEDNOTKY and
        /// VYSKA_RADKU_HLAVICKY both equal 16.
        /// </summary>
        internal const byte MEZERA_PRED_A_PO = 1;        
        internal const byte VELIKOST_JEDNOTKY = 16;
        internal const byte VYSKA_RADKU_HLAVICKY = 16;

        //designer
        internal const string DESIGNER_KATEGORIE = "Vlastnosti";

        internal const string keyDsHgm = "strukturaHGM";
        /// <summary>
        /// The TimeSpan constructor takes days, hours, minutes, seconds, milliseconds, giving one
        /// minute, one hour and one day here; TimeSpan and Color values cannot be const, hence
        /// static readonly.
        /// </summary>
        internal static readonly TimeSpan PRIRUSTEK_MINUTA = new TimeSpan(0, 0, 1, 0, 0);
        internal static readonly TimeSpan PRIRUSTEK_HODINA = new TimeSpan(0, 1, 0, 0, 0);
        internal static readonly TimeSpan PRIRUSTEK_DEN = new TimeSpan(1, 0, 0, 0, 0);

        /// <summary>
        /// Colours of the header background and of light, dark and holiday grid lines.
        /// </summary>
        internal static readonly Color BARVA_POZADI_HLAVICKY = Color.LightYellow;
        internal static readonly Color BARVA_LINKY_SVETLA = Color.LightGray;
        internal static readonly Color BARVA_LINKY_TMAVA = Color.Black;
        internal static readonly Color BARVA_LINKY_SVATEK = Color.LightSalmon;


        private Constants()
        {
        }

        /// <summary>
        /// Lists five layer types in a fixed order; code iterating Vrstvy receives them in this
        /// sequence.
        /// </summary>
        public static TypyVrstev[] Vrstvy = {TypyVrstev.KONCOVY_TEXT, TypyVrstev.VAZBY, TypyVrstev.MILNIKY, TypyVrstev.POPISKY , TypyVrstev.PRERUSENI };
    }
}
