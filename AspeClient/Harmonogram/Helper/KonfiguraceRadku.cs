/*
 * Configures one schedule row: the time unit it shows and which label style applies, exposed to
 * the property grid and to binary serialization. Changing JednotkaRadku replaces the formatter
 * with one for the new unit, which starts at style 0, and raises CasovaJednotkaChanged. Format
 * reads and writes the style index on that formatter and raises FormatChanged. Only the unit and
 * the format index are serialized, and the formatter is rebuilt from them.
 */
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace AspeClient.Harmonogram.Helper
{
	using System;
    using System.ComponentModel;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;

	using Definice;
	using QuareNia.SdileneCtrls.Harmonogramy.Helper;
	
    // Typ ma byt serializovatelny
    [Serializable]
    public class KonfiguraceRadku : ISerializable // kvuli serializaci
	{

        /// <summary>
        /// DECLARATIONS
        /// </summary>
		private CasovaJednotka _jednotka;
		/// <summary>
		/// Created lazily by the Formatter getter or replaced by SetFormatter, and the selected
		/// style is held here rather than in a field of this class.
		/// </summary>
		private ITimeToStringFormatter _fmt;

        /// <summary>
        /// Zmena formátu
        /// </summary>
		private EventHandler onFormatChanged;

        /// <summary>
        /// Zmena jednotky
        /// </summary>
		private	EventHandler onJednotkaChanged;

        /// <summary>
        /// EVENT DEFINITION
        /// </summary>
        public event EventHandler FormatChanged
        {
            add
            {
                onFormatChanged+=value;
            }
            remove
            {
                onFormatChanged-= value;
            }
        }

        /// <summary>
        /// EVENT DEFINITION
        /// </summary>
		public event EventHandler	CasovaJednotkaChanged
		{
			add
			{
				onJednotkaChanged += value;
			}
			remove
			{
				onJednotkaChanged -= value;
			}
		}


        /// <summary>
        /// CONSTRUCTORS
        /// </summary>
        public KonfiguraceRadku()
        {
        }


        // Potrebne pro serializaci
        protected KonfiguraceRadku(SerializationInfo info, StreamingContext context)
        {
            // The unit must be restored before the format, since setting the unit swaps in a fresh
            // formatter at style 0 and would discard an earlier format.
            this.JednotkaRadku = (CasovaJednotka)info.GetValue("_jednotka", typeof(CasovaJednotka));
            this.Format = info.GetInt32("_format");
        }


        /// <summary>
        /// METHODS
        /// </summary>		
		private void SetFormatter()
		{
			// Each formatter created here starts at style 0, so a unit change resets the row's
			// format to 0.
			switch (JednotkaRadku)
			{
				case CasovaJednotka.Minuta:
					_fmt = new MinuteToStringFormatter();
					break;
				case CasovaJednotka.Hodina:
					_fmt = new HourToStringFormatter();
					break;
				case CasovaJednotka.Den:
					_fmt = new DayToStringFormatter();
					break;
				case CasovaJednotka.Tyden:
					_fmt = new WeekToStringFormatter();
					break;
				case CasovaJednotka.Mesic:
					_fmt = new MonthToStringFormatter();
					break;
				case CasovaJednotka.Ctvrtleti:
					_fmt = new QuarterToStringFormatter();
					break;
				case CasovaJednotka.Rok:
					_fmt = new YearToStringFormatter();
					break;
			}
			
			if (Format < 0 || Format >= _fmt.PocetDruhuFormatovani)
			{
				Format = 0;
			}
		}

		private void OnFormatChanged(EventArgs e)
		{
			if (onFormatChanged != null)
			{
				onFormatChanged(this,e);
			}
		}

		private void OnJednotkaChanged(EventArgs e)
		{
			if (onJednotkaChanged != null)
			{
				onJednotkaChanged (this, e);
			}
		}

        /// <summary>
        /// PUBLIC INTERFACE
        /// </summary>
		[Browsable (false)]
		public ITimeToStringFormatter Formatter
		{
			get
			{
				if (_fmt == null)
				{
					SetFormatter ();
				}
				return _fmt;
			}
		}

		[Browsable (true)]
		[ Category("Vlastnosti"), Description("Udává časovou jednotku pro daný řádek")]
		[ DefaultValue (CasovaJednotka.Den) ]
		[ RefreshProperties (RefreshProperties.Repaint) ]
		public CasovaJednotka	JednotkaRadku
		{
			get
			{
				return _jednotka;
			}
			set
			{
				// Assigning the current unit again does nothing and raises no event.
				if (value != _jednotka)
				{
					_jednotka = value;
					
					SetFormatter ();
					
					OnJednotkaChanged (EventArgs.Empty);
				}
			}
		}

		[Editor (typeof(FormatEditor), typeof (UITypeEditor))]
		[DefaultValue (0)]
		public int	Format
		{
			get
			{
			    return Formatter.TypFormatovani;
			}
			set
			{
			    if (Formatter.TypFormatovani != value)
			    {
			        // The range check runs before the cast, so the byte conversion cannot wrap,
			        // and for a three-style formatter only 0 to 2 pass.
			        if (value < 0 || value >= Formatter.PocetDruhuFormatovani)
			        {
			            throw new IndexOutOfRangeException ();
			        }
			    
			        Formatter.TypFormatovani = (byte)(value);
			    
			        OnFormatChanged (EventArgs.Empty);
			    }
			}
		}





		internal string[]	TextyFormatu
		{
			get
			{
				return Formatter.PopisyFormatovani;
			}
		}


        // serializace
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These keys must match the ones read by the serialization constructor.
            info.AddValue("_jednotka", this.JednotkaRadku);
            info.AddValue("_format", this.Format);
        }
    }
}
