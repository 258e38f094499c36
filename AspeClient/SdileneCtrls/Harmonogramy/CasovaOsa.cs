/*
 * Draws the date header of a schedule chart and turns mouse input into drag, resize, link, label,
 * milestone and interruption gestures that owners handle through events. The bottom header row's
 * unit is the base unit, which fixes the pixels per unit, and hScrollBar.Value counts base units
 * from ZacatekKresleni to the first visible date; VypocetSouradnic converts between pixels and
 * dates. MouseMove asks MouseHit subscribers what lies under the cursor and sets the _can flags,
 * MouseDown raises a cancellable Beffore event and starts a gesture, later moves update its drag
 * struct and scroll near the edges, and MouseUp raises the After event. Paint raises
 * BeforePaintRaster, draws the header, raises AfterPaintRaster and overlays the gesture preview.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ToolTip = System.Windows.Forms.ToolTip;
using AspeClient.SdileneCtrls.Harmonogramy.Prvky;
using AspeClient.SdileneCtrls.Harmonogramy.Tisky;
using System.Text;
using Crownwood.Magic.Menus;
using QuareNia.SdileneCtrls.Harmonogramy;
using AspeClient.Harmonogram.Definice;
using AspeClient.Harmonogram.Helper;
using AspeClient.Harmonogram.Controls;
using DragStructPreruseni = AspeClient.Harmonogram.Controls.DragStruct;

namespace AspeClient.SdileneCtrls.Harmonogramy
{
    /// <summary>
    /// Zakladni stavebni prvek Harmonogramu.
    /// </summary>
    public sealed class CasovaOsa : AspeClient.Tools.AspeBaseControl
    {
        /// <summary>
        /// Win32 key state query used by MouseDown for virtual key 17, the Control key. The high
        /// bit of the returned value is set while the key is down, so any result above 1 means
        /// pressed, while a result of exactly 1 only reports the toggle bit and counts as not
        /// pressed.
        /// </summary>
        [DllImport("User32.dll", CharSet=CharSet.Auto)]
        public static extern ushort GetKeyState(int virtKey); 

        /// <summary>
        /// The only child control. Its Value is the number of base units between ZacatekKresleni
        /// and the first visible date, so PrvniViditelny reads and writes through it, and each
        /// change repaints the control and raises AfterHScroll.
        /// </summary>
        private System.Windows.Forms.HScrollBar hScrollBar;
        /// <summary>
        /// Active gesture flags. Each is set in MouseDown only after its cancellable event was not
        /// cancelled, is read by MouseMove and Paint in a fixed order so the first set flag decides
        /// the behaviour, and is cleared in MouseUp or by a right-click dialog.
        /// </summary>
        private bool _drag;
        private bool _resizeLeft;
        private bool _resizeRigt;
        /// <summary>
        /// The P variants resize the interval held in _dragStructPreruseni; they are set from the
        /// LEVY_OKRAJP and PRAVY_OKRAJP hits and finished through OnResizedPreruseni.
        /// </summary>
        private bool _resizeLeftP;
        private bool _resizeRigtP;
        /// <summary>
        /// Active drags of a label, a milestone and an interruption; each has its own drag struct
        /// and its own After event raised in MouseUp.
        /// </summary>
        private bool _popiska;
        private bool _milnik;
        private bool _preruseni;
        /// <summary>
        /// Hover flags that describe what lay under the cursor at the last plain mouse move, filled
        /// from the MouseHit result. They only choose the gesture on the next button press and are
        /// not cleared when a gesture starts, except where a branch resets them explicitly.
        /// </summary>
        private bool _canResizeLeft;
        private bool _canResizeRigt;
        private bool _canResizeLeftP;
        private bool _canResizeRigtP;
        /// <summary>
        /// When true, the next left press starts a new link even without Control held down; it is
        /// cleared together with the link gesture in MouseUp.
        /// </summary>
        private bool _canVazbaNew;
        /// <summary>
        /// Set when the cursor is over an existing link; only the right button reads it, to open
        /// the link menu.
        /// </summary>
        private bool _canVazba;
        private bool _canPopiska;
        private bool _canPreruseni;
        private bool _canmilnik;
        /// <summary>
        /// State of an item being dragged or resized: begin and end of the interval, the limits
        /// minBegin and maxEnd, the row where the press happened, and mouseStartDate with
        /// mouseStartDateNext, from which each move derives its time shift.
        /// </summary>
        private DragStruct _dragStruct;
        private DragStructPopisky _dragStructPopiska;
        private DragStructVazby _dragStructVazba;
        private DragStructMilniky _dragStructMilnik;
        private DragStructPreruseni _dragStructPreruseni;
        /// <summary>
        /// Last mouse position. MouseMove subtracts it from the new position to get the movement
        /// direction, and Click uses it to hit-test the date info box.
        /// </summary>
        private int mouseXold;
        private int mouseYold;
        /// <summary>
        /// Set to true on every right-button press; nothing in this class sets it back to false.
        /// </summary>
        public bool pravej_klik;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Resource manager over the resources of TiskDoEmf; the constructor reads the image kept
        /// in im from it.
        /// </summary>
        private System.Resources.ResourceManager resources;
        /// <summary>
        /// Image drawn in the middle of the visible area while the A, S, P and E keys are all held
        /// down.
        /// </summary>
        private System.Drawing.Image im;
        /// <summary>
        /// Header row count. Zero only until the constructor's first assignment, which lets that
        /// assignment skip the range check and the row adjustment.
        /// </summary>
        private byte _radku;
        /// <summary>
        /// Length of the drawable range starting at ZacatekKresleni; together with the width it
        /// sets the scroll bar maximum.
        /// </summary>
        private TimeSpan _rozsah;
        /// <summary>
        /// Height of one content row in pixels. The owner has to set it before mouse input arrives,
        /// because the coordinate methods divide by it and place rectangles with it.
        /// </summary>
        private byte _VyskaRadku;
        /// <summary>
        /// Held-state of the A, S, P and E keys, updated by KeyDown and KeyUp; only the combination
        /// of all four has an effect.
        /// </summary>
        private bool aspeA;
        private bool aspeS;
        private bool aspeP;
        private bool aspeE;
        /// <summary>
        /// Event arguments captured when a context menu opens. The menu item is clicked later,
        /// after the mouse event is gone, so the item handlers pass these saved arguments to their
        /// events.
        /// </summary>
        private DraggingCancelEventArgs predPopup;
        private DraggingPopiskyCancelEventArgs predPopupPopisky;
        private DraggingMilnikyCancelEventArgs predPopupMilniky;
        private DraggingPreruseniCancelEventArgs predPopupPreruseni;
        private MouseEventArgs predPopupVazby;
        /// <summary>
        /// Configurations of the header rows: index 0 top, 1 middle, 2 bottom. With fewer rows
        /// shown, drawing uses the last entries, so the bottom row always maps to index 2 and
        /// defines the base unit.
        /// </summary>
        private KonfiguraceRadku[] _radky = new KonfiguraceRadku[3];
        private ImageList ImageMenu = new ImageList();
        /// <summary>
        /// Tells the next paint whether the visible rows may have changed. Paint passes it to
        /// BeforePaintRaster and, when true, raises AfterHScroll; Paint sets it back to true at its
        /// end, so code that wants a paint without that effect must set it to false just before
        /// repainting.
        /// </summary>
        private bool zmenaRadku = true;
        /// <summary>
        /// Text of the date box in the top right corner; an empty string means the box is not
        /// drawn. MouseMove rewrites it on each move from the date under the cursor.
        /// </summary>
        private string _aktualni_info = "";
        /// <summary>
        /// Bounds of the date box. MouseMove keeps it at the top right edge, lets its width only
        /// grow and sets its height from the measured text.
        /// </summary>
        private Rectangle _aktualni_info_pozice = new Rectangle(0, 0, 0, 0);
        private Cursor vazbaNeni = Cursors.No;
        private Cursor vazbaJe = Cursors.Hand;
        /// <summary>
        /// Read only while building context menus, where it sets the Enabled state of the editing
        /// commands.
        /// </summary>
        private bool pravoZapisu = true;
        /// <summary>
        /// Start of the drawable range. Every date position is measured from it through the scroll
        /// bar value, so changing it shifts the meaning of the current scroll position.
        /// </summary>
        private DateTime _zahajeniKresleni = DateTime.Now;
        /// <summary>
        /// Only stored here; the constructor takes its initial value from configuration.
        /// </summary>
        private bool _dotazNaPosun = true;

        #region definice udalosti

        /// <summary>
        /// Raised by AkceScrolovani when a mouse gesture reaches the top or bottom of the content
        /// area; the subscriber scrolls the rows and reports through DosloKPosunuti whether it did.
        /// </summary>
        public delegate void Scrolovani(object zdroj, ScrolovaniCancelEventArgs scrol);
        public event Scrolovani OnScrolovani = null;

        /// <summary>
        /// Raised after the horizontal position changed and from RefreshDolniListy, so that parts
        /// drawn outside this control can follow the header.
        /// </summary>
        public delegate void OnHScroll();
        public event OnHScroll AfterHScroll = null;

        #endregion definice udalosti
        /// <summary>
        /// Konstruktor
        /// </summary>

        public CasovaOsa()
        {
            // The manager is bound to the resource set of TiskDoEmf, so the image is looked up
            // there and not in this control's own resources.
            resources = new System.Resources.ResourceManager(typeof(TiskDoEmf));
            im = (System.Drawing.Image)(resources.GetObject("logo"));

            // Call the EnableDoubleBuffering method so that flicker is reduced.
            EnableDoubleBuffering();
            // Header positions depend on Width, so a resize has to repaint the whole control and
            // not only the uncovered strip.
            SetStyle(ControlStyles.ResizeRedraw, true);
            // At this point _radku is still zero, so the setter takes the unchecked
            // first-assignment path and never touches _radky, whose entries are created only on
            // the next lines.
            PocetRadkuHlavicky = 3;
            // Default rows year, month and day; the Den bottom row gives a base unit of one day at
            // 16 pixels.
            _radky[0] = new KonfiguraceRadku();
            _radky[0].JednotkaRadku = CasovaJednotka.Rok;
            _radky[1] = new KonfiguraceRadku();
            _radky[1].JednotkaRadku = CasovaJednotka.Mesic;
            _radky[2] = new KonfiguraceRadku();
            _radky[2].JednotkaRadku = CasovaJednotka.Den;
            // Creates hScrollBar; it must run before Trvani is set, because the Trvani setter
            // recomputes the scroll bar through SetHorizontalScrollBar.
            InitializeComponent();
            // Default range of 730 days from the current date; since it differs from the zero
            // initial value, the setter computes the scroll bar maximum.
            Trvani = new TimeSpan(730, 0, 0, 0, 0);
            // Hooked after InitializeComponent because the scroll bar does not exist before it.
            hScrollBar.ValueChanged += new EventHandler(hScrollBar_ValueChanged);
            // These subscriptions belong to the three row objects created above; a row object
            // assigned later through a Konfigurace setter is not subscribed here.
            KonfiguraceDolnihoRadku.CasovaJednotkaChanged += new EventHandler(KonfiguraceRadku_CasovaJednotkaChanged);
            KonfiguraceProstrednihoRadku.CasovaJednotkaChanged += new EventHandler(KonfiguraceRadku_CasovaJednotkaChanged);
            KonfiguraceVrchnihoRadku.CasovaJednotkaChanged += new EventHandler(KonfiguraceRadku_CasovaJednotkaChanged);
            ImageMenu.Images.Add((System.Drawing.Image)AspeClient.Tools.Resource.VratBitmapu("resource_PS", "obrGrafDen"));
            ImageMenu.Images.Add((System.Drawing.Image)AspeClient.Tools.Resource.VratBitmapu("resource_PS", "obrGrafTyden"));
            ImageMenu.Images.Add((System.Drawing.Image)AspeClient.Tools.Resource.VratBitmapu("resource_PS", "obrGrafMesic"));
            ImageMenu.Images.Add((System.Drawing.Image)AspeClient.Tools.Resource.VratBitmapu("resource_PS", "obrGrafKvartal"));
            // A missing or non-boolean configuration value falls back to true.
            object vysledek = AspeClient.Tools.Konfigurace.VratKonfiguraci("dotaz_na_posun_hgm");
            DotazNaPosun = (vysledek is bool) ? (bool)vysledek : true;
            
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the remaining teardown is left to the
            // base control.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup: lays out the scroll bar from resources, sets tooltip titles on the
        /// base class toolTip and wires all mouse, key, paint and resize handlers of the control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CasovaOsa));
            this.hScrollBar = new System.Windows.Forms.HScrollBar();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // hScrollBar
            // 
            resources.ApplyResources(this.hScrollBar, "hScrollBar");
            this.hScrollBar.Name = "hScrollBar";
            this.toolTip.SetToolTipTitle(this.hScrollBar, resources.GetString("hScrollBar.ToolTipTitle"));
            // 
            // CasovaOsa
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.hScrollBar);
            this.Name = "CasovaOsa";
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Click += new System.EventHandler(this.CasovaOsa_Click);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CasovaOsa_Paint);
            this.DoubleClick += new System.EventHandler(this.CasovaOsa_DoubleClick);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CasovaOsa_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CasovaOsa_KeyUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CasovaOsa_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CasovaOsa_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CasovaOsa_MouseUp);
            this.Resize += new System.EventHandler(this.CasovaOsa_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #region vlastnosti


        /// <summary>
        /// Top row exists only with three header rows; the getter returns null otherwise, while the
        /// setter writes slot 0 regardless of the row count.
        /// </summary>
        [Browsable(false)]
        public KonfiguraceRadku KonfiguraceVrchnihoRadku
        {
            get
            {
                if (PocetRadkuHlavicky > 2)
                {
                    return _radky[0];
                }
                else
                {
                    return null;
                }
            }
            set
            {
                _radky[0] = value;
            }
        }

        /// <summary>
        /// Middle row is slot 1, shown with two or three header rows; with a single row the getter
        /// returns null.
        /// </summary>
        [Browsable(false)]
        public KonfiguraceRadku KonfiguraceProstrednihoRadku
        {
            get
            {
                if (PocetRadkuHlavicky > 1)
                {
                    return _radky[1];
                }
                else
                {
                    return null;
                }
            }
            set
            {
                _radky[1] = value;
            }
        }

        /// <summary>
        /// Bottom row is always present and always slot 2; its unit is ZakladniJednotka, which
        /// drives the scale and the scroll steps.
        /// </summary>
        [Browsable(false)]
        public KonfiguraceRadku KonfiguraceDolnihoRadku
        {
            get
            {
                return _radky[2];
            }
            set
            {
                _radky[2] = value;
            }
        }

        /// <summary>
        /// Number of header rows, each 16 pixels high.
        /// </summary>
        [Browsable(false)]
        public byte PocetRadkuHlavicky
        {
            get
            {
                return _radku;
            }
            set
            {
                // First assignment, made by the constructor, is stored without a range check or
                // row adjustment because the row objects do not exist yet.
                if (_radku == 0)
                {
                    _radku = value;
                }
                else
                    if (value != _radku)
                {
                    // Only 1 to 3 rows fit the three slots of _radky; any other changed value
                    // throws, and an equal value changes nothing but still raises the event below.
                    if (value < 4 && value > 0)
                    {
                        byte i;
                        _radku = value;
                        // For each neighbouring pair from slot 0, when the upper row's unit
                        // compares lower in enum order than the row under it, the lower row is set
                        // to the unit one step below the upper one, or to the same unit when the
                        // upper unit's value is 0. With three rows the pairs (0,1) and (1,2) are
                        // checked, with two only (0,1), with one none.
                        for (i = 0; i < (PocetRadkuHlavicky - 1); i++)
                        {
                            if (_radky[i].JednotkaRadku < _radky[i + 1].JednotkaRadku)
                            {
                                if (_radky[i].JednotkaRadku > 0)
                                {
                                    _radky[i + 1].JednotkaRadku = _radky[i].JednotkaRadku - 1;
                                }
                                else
                                {
                                    _radky[i + 1].JednotkaRadku = _radky[i].JednotkaRadku;
                                }
                            }
                        }
                        // Synchronous repaint, so the new header height is visible before the
                        // change event reaches subscribers.
                        this.Refresh();
                    }
                    else
                    {

                        // Message texts come from string resources; the rejected value is passed
                        // as the actual value of the exception.
                        throw new ArgumentOutOfRangeException(StringResource.LoadString("strPocetRadku"),
                            value, StringResource.LoadString("strHodnotaJeMimoPovolenyRozsah"));
                    }
                }
                // Raised after every assignment that does not throw, including the first one and
                // one with an unchanged value.
                OnPocetRadkuHlavickyChanged(new EventArgs());
            }
        }

       
        private void KonfiguraceRadku_CasovaJednotkaChanged(object sender, EventArgs e)
        {
            // Only repaints; the scroll range is recomputed by NastavZobrazeni, a resize or a
            // change of Trvani, not by a unit change alone.
            Invalidate();
        }


        [Browsable(false)]
        public DateTime ZacatekKresleni
        {
            get
            {
                return _zahajeniKresleni;
            }
            set
            {
                // With minute or hour steps the time of day is kept; with day-based units it is
                // dropped so columns start at midnight, for example a value at 14:30 becomes 00:00
                // of the same day.
                if ((ZakladniJednotka == CasovaJednotka.Minuta) ||
                (ZakladniJednotka == CasovaJednotka.Hodina))
                {
                    _zahajeniKresleni = value;
                }
                else
                {
                    _zahajeniKresleni = new DateTime(value.Year, value.Month, value.Day);
                }
                // The scroll bar is not recomputed here; NastavRozsahKresleni sets Trvani right
                // after this to do that.
                Refresh();
            }
        }

        [Browsable(false)]
        public TimeSpan Trvani
        {
            set
            {
                // Recomputing the scroll bar only on a real change keeps the current scroll
                // position when the same range is assigned again.
                if (_rozsah != value)
                {
                    _rozsah = value;
                    SetHorizontalScrollBar();
                }
            }
            get
            {
                return _rozsah;
            }
        }

        #region casove intervaly
        public int VyskaRadkuHlavicky
        {
            // 16 pixels per header row, so three rows give 48 pixels; the same constant is used by
            // the drawing and coordinate methods.
            get { return PocetRadkuHlavicky * 16;}
        }

        public byte VyskaRadku
        {
            get { return _VyskaRadku; }
            set { _VyskaRadku = value; }
        }
        #endregion

        public DateTime PrvniViditelny
        {
            get
            {
                // Converts the scroll value to time in base units; with a day base and Value 10
                // this is ZacatekKresleni plus 10 days, with an hour base plus 10 hours.
                return ZacatekKresleni + NasobekZakladniJednotky(hScrollBar.Value);
            }
            set
            {
                DateTime pomocny;

                // The date is first clamped into the drawable range [ZacatekKresleni,
                // ZacatekKresleni + Trvani], so dates outside it land on the nearest edge.
                if (value > (ZacatekKresleni + Trvani))
                {
                    pomocny = ZacatekKresleni + Trvani;
                }
                else if (value < ZacatekKresleni)
                {
                    pomocny = ZacatekKresleni;
                }
                else
                {
                    pomocny = value;
                }

                // The cast truncates fractional units, so 10.75 days from the start gives position
                // 10 and the first visible date snaps back to a whole unit.
                int posun = (int)PocetZakladnichJednotek(pomocny - ZacatekKresleni);
                // The scroll bar throws for values outside Minimum..Maximum, so the position is
                // clamped again; setting the same Value as before raises no ValueChanged and
                // therefore no repaint.
                if (posun > hScrollBar.Maximum)
                {
                    posun = hScrollBar.Maximum;
                }
                else if (posun < hScrollBar.Minimum)
                {
                    posun = hScrollBar.Minimum;
                }
                hScrollBar.Value = posun;
            }
        }

        public bool PravoZapisu
        {
            // Read while building context menus to enable or disable their editing commands.
            get { return pravoZapisu; }
            set { pravoZapisu = value; }
        }

        public bool DotazNaPosun
        {
            // The class only stores this flag; its initial value is read from configuration in the
            // constructor.
            get { return _dotazNaPosun; }
            set { _dotazNaPosun = value; }
        }

        #endregion vlastnosti
        /// <summary>
        /// Akce vyvolana po zmene scrolovani v harmonogramu
        /// </summary>
        /// <param name="smer">vlevo (-1), vpravo (1), sem tam (0)</param>
        /// <returns></returns>
        [AspeSdilene.ModifyAttribute("PS", "27.4.2005", AspeSdilene.TypUpravy.Zmena)]
        private bool AkceScrolovani(int smer)
        {
            // Without a subscriber the arguments are returned untouched, so the result is the
            // default of DosloKPosunuti; ZkontrolujScrolovani passes 0 for no scroll, 1 for up and
            // 2 for down.
            ScrolovaniCancelEventArgs evnt = new ScrolovaniCancelEventArgs();
            if (OnScrolovani != null)
            {
                evnt.Smer = smer;
                OnScrolovani(this, evnt);
            }
            return evnt.DosloKPosunuti;

        }
        /// <summary>
        /// Kontroluje zda se nema scrolovat nahoru nebo dolu (sipky hore, dole) 
        /// tj. kontroluje zda je dostatek viditelnych radku pro sipku hore, dole
        /// </summary>
        /// <param name="Y"></param>
        /// <param name="dY">smer pohybu mysi?</param>
        /// <returns></returns>
        [AspeSdilene.ModifyAttribute("PS", "26.4.2005", AspeSdilene.TypUpravy.Zmena)]
        private int ZkontrolujScrolovani(int Y, int dY)
        {
            // Rows count as near the edge within one row height of the content area: below the
            // header plus one row at the top, and above the bottom minus one row, further minus
            // the scroll bar when it is visible.
            int konec = this.Height - VyskaRadku;
            int zacatek = VyskaRadkuHlavicky + VyskaRadku;
            int scrolovani = 0;
            // Set to false before the subscriber runs, so a paint triggered inside the handler
            // does not raise AfterHScroll; the result of the handler replaces it afterwards.
            zmenaRadku = false;
            if (hScrollBar.Visible)
            {
                konec -= hScrollBar.Height;
            }
            // Scrolling is requested only when the mouse is in the edge band and still moving
            // toward that edge. Example: three header rows and rows of 20 give a top limit of 68,
            // so Y 60 with dY -3 returns 1; Y 60 with dY +2 returns 0.
            if ((Y < zacatek) && (dY < 0))
            {
                scrolovani = 1;
            }
            else if ((Y > konec) && (dY > 0))
            {
                scrolovani = 2;
            }
            // The subscriber is asked even with direction 0; when it reports that rows moved, the
            // control repaints with the row-change flag set so dependent parts refresh.
            zmenaRadku = AkceScrolovani(scrolovani);
            if (zmenaRadku)
            {
                RefreshSParametrem(true);
            }
            else
            {
                // A request the subscriber did not carry out is reported as 0, so callers adjust
                // their stored points only when the rows really moved.
                scrolovani = 0;
            }
            return scrolovani;
        }

        [AspeSdilene.ModifyAttribute("PS", "21.3.2005", AspeSdilene.TypUpravy.Pridani,
            Popis="upravy pri presouvani za meze")]
        private void ZkontrolujRozsahKresleni(int posun, DateTime mys)
        {
            // Keeps the edge being moved visible while dragging or resizing and grows the drawable
            // range when that edge leaves it. The sign of posun tells the direction; the flags
            // choose which edge counts.
            DateTime pomZac = _dragStruct.begin;
            DateTime pomKon = _dragStruct.end;
            if (posun < 0)
            {
                // Moving the right edge back to the left: once the end reaches the first visible
                // date the view steps one unit left.
                if (_resizeRigt)
                {
                    if (pomKon <= PrvniViditelny)
                    {
                        PrvniViditelny = PrvniViditelny - NasobekZakladniJednotky(1);
                    }
                }
                else if (_resizeLeft)
                {
                    // Moving the left edge past the first visible date: if it also reaches the
                    // range start, the range is extended backward first, by the overshoot plus the
                    // margin, so the following one-unit step left is not clamped at the old start;
                    // minBegin follows the new start.
                    if (pomZac <= PrvniViditelny)
                    {
                        TimeSpan odskok = PrvniViditelny - pomZac;
                        if (pomZac <= ZacatekKresleni)
                        {
                            NastavRozsahKresleni(pomZac - odskok, true, this.ZacatekKresleni + Trvani, false);
                            _dragStruct.minBegin = ZacatekKresleni;
                        }
                        PrvniViditelny = PrvniViditelny - NasobekZakladniJednotky(1);
                    }
                } 
                else if ((_drag) || (_milnik))
                {
                    if (mys <= PrvniViditelny)
                    {
                        PrvniViditelny = mys - NasobekZakladniJednotky(1);
                    }
                    if (pomZac <= ZacatekKresleni)
                    {
                        NastavRozsahKresleni(pomZac, false, this.ZacatekKresleni + Trvani, false);
                    }
                }
            }
            else if (posun > 0)
            {
                // Moving the right edge to the right past the last visible date: if the end is
                // beyond the range, the range end grows by the overshoot plus the margin, maxEnd
                // follows the new end, then the view steps one unit right.
                if (_resizeRigt)
                {
                    if (pomKon >= PosledniViditelny)
                    {
                        TimeSpan odskok = pomKon - PosledniViditelny;
                        if (pomKon > ZacatekKresleni + Trvani)
                        {
                            NastavRozsahKresleni(this.ZacatekKresleni, false, this.ZacatekKresleni + Trvani + odskok, true);
                            _dragStruct.maxEnd = ZacatekKresleni + Trvani;
                        }
                        PrvniViditelny = PrvniViditelny + NasobekZakladniJednotky(1);
                    }
                }
                else if (_resizeLeft)
                {
                    // Moving the left edge to the right: the view steps one unit only when the
                    // begin reaches the last visible date.
                    if (pomZac >= PosledniViditelny)
                    {
                        PrvniViditelny = PrvniViditelny + NasobekZakladniJednotky(1);
                    }
                }
                else if ((_drag) || (_milnik))
                {
                    // A whole item or milestone moving right: the last visible date is set one
                    // unit after the mouse through the PosledniViditelny setter, and an end past
                    // the range end extends it with margin.
                    if (mys >= PosledniViditelny)
                    {
                        PosledniViditelny = mys + NasobekZakladniJednotky(1);
                    }
                    if (pomKon >= ZacatekKresleni + Trvani)
                    {
                        NastavRozsahKresleni(this.ZacatekKresleni, false, pomKon, true);
                    }
                }
            }
        }

        private void ZkontrolujRozsahKresleniPreruseni(int posun, DateTime mys)
        {
            // Same edge-following and range-growing rules as ZkontrolujRozsahKresleni, applied to
            // the interval in _dragStructPreruseni and chosen by the P flags and _preruseni.
            DateTime pomZac = _dragStructPreruseni.begin;
            DateTime pomKon = _dragStructPreruseni.end;
            if (posun < 0)
            {
                if (_resizeRigtP)
                {
                    if (pomKon <= PrvniViditelny)
                    {
                        PrvniViditelny = PrvniViditelny - NasobekZakladniJednotky(1);
                    }
                }
                else if (_resizeLeftP)
                {
                    if (pomZac <= PrvniViditelny)
                    {
                        // The overshoot is measured before the range changes, because
                        // NastavRozsahKresleni moves ZacatekKresleni and with it the meaning of
                        // the scroll position.
                        TimeSpan odskok = PrvniViditelny - pomZac;
                        if (pomZac <= ZacatekKresleni)
                        {
                            NastavRozsahKresleni(pomZac - odskok, true, this.ZacatekKresleni + Trvani, false);
                            _dragStruct.minBegin = ZacatekKresleni;
                        }
                        PrvniViditelny = PrvniViditelny - NasobekZakladniJednotky(1);
                    }
                }
                else if (_preruseni)
                {
                    if (mys <= PrvniViditelny)
                    {
                        PrvniViditelny = mys - NasobekZakladniJednotky(1);
                    }
                    if (pomZac <= ZacatekKresleni)
                    {
                        NastavRozsahKresleni(pomZac, false, this.ZacatekKresleni + Trvani, false);
                    }
                }
            }
            else if (posun > 0)
            {
                if (_resizeRigtP)
                {
                    if (pomKon >= PosledniViditelny)
                    {
                        // Same overshoot rule as the left side: the range end grows by the
                        // distance past the last visible date plus the margin, before the view
                        // steps.
                        TimeSpan odskok = pomKon - PosledniViditelny;
                        if (pomKon > ZacatekKresleni + Trvani)
                        {
                            NastavRozsahKresleni(this.ZacatekKresleni, false, this.ZacatekKresleni + Trvani + odskok, true);
                            _dragStruct.maxEnd = ZacatekKresleni + Trvani;
                        }
                        PrvniViditelny = PrvniViditelny + NasobekZakladniJednotky(1);
                    }
                }
                else if (_resizeLeftP)
                {
                    if (pomZac >= PosledniViditelny)
                    {
                        PrvniViditelny = PrvniViditelny + NasobekZakladniJednotky(1);
                    }
                }
                else if (_preruseni)
                {
                    if (mys >= PosledniViditelny)
                    {
                        PosledniViditelny = mys + NasobekZakladniJednotky(1);
                    }
                    if (pomKon >= ZacatekKresleni + Trvani)
                    {
                        NastavRozsahKresleni(this.ZacatekKresleni, false, pomKon, true);
                    }
                }
            }
        }
        [AspeSdilene.ModifyAttribute("PS", "12.5.2005", AspeSdilene.TypUpravy.Zmena, Popis="")]
        private bool PosunVHorizontalnimSmeru(int dX, DateTime datum)
        {
            // Scrolls by exactly one scroll position when the mouse moves right at or after the
            // last visible date, or left at or before the first, as long as the date stays inside
            // the PrechodnaData limits.
            int hodnotaScrollu = 0;
            if ((dX > 0) && (datum >= PosledniViditelny) && (datum <= PrechodnaData.Dokonceni_Max))
            {
                hodnotaScrollu = hScrollBar.Value + 1;
            }
            else if ((dX < 0) && (datum <= PrvniViditelny) && (datum >= PrechodnaData.Zahajeni_Min))
            {
                hodnotaScrollu = hScrollBar.Value - 1;
            }
            else
            {
                return false;
            }
            // Only a position inside the scroll bar's range is applied; true tells the link
            // gesture to move its fixed start point by one unit's pixels, because the content
            // moved under it.
            if ((hodnotaScrollu >= hScrollBar.Minimum) && (hodnotaScrollu <= hScrollBar.Maximum))
            {
                hScrollBar.Value = hodnotaScrollu;
                return true;
            }
            else
            {
                return false;
            }
        }
        #region Internal class
        /// <summary>
        /// Nastaveni horizontalniho scrollbaru
        /// </summary>
        private void SetHorizontalScrollBar()
        {
            // Picks scroll steps for the base unit and sets the maximum so the last scroll
            // position shows the range end at the right edge. Minute and hour bases keep steps of
            // 1.
            DateTime konec = ZacatekKresleni + Trvani;
            DateTime zacatek;
            int max;
            int smallChange = 1;
            int largeChange = 1;
            switch (ZakladniJednotka)
            {
                case CasovaJednotka.Den:
                case CasovaJednotka.Tyden:
                     smallChange = 5;
                     largeChange = 30;
                    break;
                case CasovaJednotka.Mesic:
                    smallChange = 14;
                    largeChange = 90;
                    break;
                case CasovaJednotka.Ctvrtleti:
                    smallChange = 30;
                    largeChange = 180;
                    break;
                case CasovaJednotka.Rok:
                    smallChange = 100;
                    largeChange = 350;
                    break;
            }
            try
            {
                // Number of whole base units that fit in the width; Width divided by the float
                // scale is truncated.
                int konec2 = (int)(this.Width / PixeluNaZakladniJednotku);
                zacatek = konec - NasobekZakladniJednotky(konec2);
                // When the whole range fits in the width, the start of the range is used, giving a
                // maximum of only the large step.
                if (zacatek < ZacatekKresleni)
                {
                    zacatek = ZacatekKresleni;
                }
                // Example with a day base, width 800 and Trvani 730 days: 800/16 is 50, the last
                // start is 680 days in, and the maximum is 680 + 30 = 710. The large step is added
                // because the user can scroll only up to Maximum - LargeChange + 1.
                max = checked((int)PocetZakladnichJednotek(zacatek - ZacatekKresleni));
                max += largeChange;
            }
            catch (System.OverflowException)
            {
                // A unit count beyond int range raises OverflowException in the checked cast, and
                // the maximum then becomes Int32.MaxValue.
                max = Int32.MaxValue;
            }
            hScrollBar.Maximum = max;
            hScrollBar.SmallChange = smallChange;
            hScrollBar.LargeChange = largeChange;
        }

        private void ZobrazRadekHlavicky(byte radek, Graphics grp)
        {
            // Header row radek counts from the top of the shown rows and maps to the last
            // PocetRadkuHlavicky slots: with two rows, row 0 uses slot 1 and row 1 slot 2; with
            // one row, row 0 uses slot 2.
            KonfiguraceRadku casovaOsa = _radky[3 - PocetRadkuHlavicky + radek];
            RectangleF textoveHranice = new RectangleF(0, 0, 0, 0);
            StringFormat doStredu = new StringFormat();
            int Y = (radek) * 16;
            float X = 0;
            float predX = 0;
            // Drawing starts at the first visible date at X 0 and walks right one base step at a
            // time; labels cover the span between two period boundaries.
            DateTime datum = PrvniViditelny;

            doStredu.Alignment = StringAlignment.Center;
            doStredu.LineAlignment = StringAlignment.Center;
            doStredu.Trimming = StringTrimming.EllipsisCharacter;
            DateTime pomocny ;
            float pixelu = PixeluNaZakladniJednotku;
            using (Pen tenkaSvetla = new Pen(Constants.BARVA_LINKY_SVETLA, 1))
            using (Pen tmava = new Pen(Constants.BARVA_LINKY_TMAVA, 1))
            using (Pen svatek = new Pen(Constants.BARVA_LINKY_SVATEK, 1))
            using (Font small_font = new Font("Arial", 7))
            using (Font font = new Font("Arial", 10))
            using (SolidBrush textovyStetec = new SolidBrush(Color.Black))
            {
                
                

                Pen pero;
                Font pismo;
                // When a row shows the base unit itself its cells are one step wide, so it gets
                // the 7-point font; coarser rows use 10 points.
                if (ZakladniJednotka == casovaOsa.JednotkaRadku)
                {
                    pismo = small_font;
                }
                else
                {
                    pismo = font;
                }
                

                System.Text.StringBuilder retez = new StringBuilder();
                // Each pass of the outer loop produces one cell: the inner loop advances X by the
                // pixels per unit and the date by CasovyPrirustek until the date enters a new
                // period of this row's unit, or X passes the right edge so the last cell may be
                // partial.
                while (X <= this.Width)
                {
                    pero = tenkaSvetla;

                    // pomocny holds the date at the start of the cell; it is compared with the
                    // advancing date to find the boundary and is later formatted as the cell's
                    // label.
                    pomocny = datum;
                    bool navic = false;
                    do
                    {
                        X = X + pixelu;
                        datum = datum + CasovyPrirustek;
                        switch (casovaOsa.JednotkaRadku)
                        {
                            case CasovaJednotka.Minuta:
                                if ((pomocny.Minute != datum.Minute) || (X > this.Width))
                                {
                                    navic = true;
                                }
                                break;
                            case CasovaJednotka.Hodina:
                                if ((pomocny.Hour != datum.Hour) || (X > this.Width))
                                {
                                    navic = true;
                                }
                                break;
                            case CasovaJednotka.Den:
                                if ((pomocny.Day != datum.Day) || (X > this.Width))
                                {
                                    navic = true;
                                    // A day boundary next to a free day from the shared calendar,
                                    // before or after the line, is drawn with the holiday pen.
                                    if((AspeSdilene.Kalendar.Instance.JeVolnyDen(pomocny) ||
                                        (AspeSdilene.Kalendar.Instance.JeVolnyDen(pomocny.AddDays(1)))))
                                    {
                                        pero = svatek;
                                    }
                                }                                
                                break;
                            case CasovaJednotka.Tyden:
                                // A week cell ends only when the day changes and the new date is a
                                // Monday, so weeks start on Mondays whatever the first visible
                                // date is.
                                if (((pomocny.Day != datum.Day) &&
                                    (datum.DayOfWeek == DayOfWeek.Monday)) ||
                                    (X > this.Width))
                                {
                                    navic = true;
                                }
                                break;
                            case CasovaJednotka.Mesic:
                                if ((pomocny.Month != datum.Month) || (X > this.Width))
                                {
                                    navic = true;
                                }
                                break;
                            case CasovaJednotka.Ctvrtleti:
                                // Quarter boundaries come from DateTimeFunction.Ctvrtleti,
                                // compared for the cell start and the current date.
                                if ((DateTimeFunction.Ctvrtleti(pomocny) != DateTimeFunction.Ctvrtleti(datum)) || (X > this.Width))
                                {
                                    navic = true;
                                }
                                break;
                            case CasovaJednotka.Rok:
                                if ((pomocny.Year != datum.Year) || (X > this.Width))
                                {
                                    navic = true;
                                }
                                break;
                        }
                    } while (!navic);

                    // Clip tests skip drawing outside the invalidated area, which keeps the
                    // partial repaints from MouseMove cheap; the line runs from this row's top
                    // down to the bottom of the control.
                    if (grp.IsVisible(X, Y, X, this.Height))
                    {
                        grp.DrawLine(pero, X, Y, X, this.Height);
                    }

                    textoveHranice.X = predX;
                    textoveHranice.Width = X - predX;
                    textoveHranice.Y = Y;
                    textoveHranice.Height = 16;
                    if (grp.IsVisible(textoveHranice))
                    {

                        // The formatter writes the text into the shared builder, which is emptied
                        // after each label so texts do not pile up; the label is centred and ends
                        // with an ellipsis when the cell is too narrow.
                        casovaOsa.Formatter.TimeToString(retez, pomocny);
                        grp.DrawString(retez.ToString(), pismo, textovyStetec, textoveHranice, doStredu);
                        retez.Remove(0, retez.Length);
                    }
                    // The boundary just drawn becomes the left edge of the next cell.
                    predX = X;
                }
                
            }
        }

        private void ZobrazPozadiHlavicky(Graphics grp)
        {
            using (SolidBrush pozadiHlavicky = new SolidBrush(Constants.BARVA_POZADI_HLAVICKY))
            {
                // Background covers only the header band, 16 pixels per row; the content area
                // below is left to the BeforePaintRaster and AfterPaintRaster handlers.
                grp.FillRectangle(pozadiHlavicky, 0, 0, this.Width,
                    16 * PocetRadkuHlavicky);
            }

            using (Pen tenkaSvetla = new Pen(Constants.BARVA_LINKY_SVETLA, 1))
            {
                // A line is drawn under each header row, at 16, 32 and 48 pixels for three rows.
                for (int i = 1; i <= PocetRadkuHlavicky; i++)
                {
                    grp.DrawLine(tenkaSvetla, 0, (i) * 16, this.Width, (i) * 16);
                }
            }
        }

        /// <summary>
        /// Funkce pro zobrazeni tahnuteho (2D) prvku
        /// </summary>
        /// <param name="grp">prislusny control</param>
        private void DrawDragRectangle(Graphics grp)
        {
            using (HatchBrush crosshatchBrush = new HatchBrush(
                HatchStyle.DarkUpwardDiagonal,
                Color.DarkBlue,
                Color.Empty))
            {
                // The rectangle stays on the row where the press happened, since mouseStartLine is
                // not updated while dragging; only the dates move.
                RectangleF promena = this.VypocetSouradnic(_dragStruct.mouseStartLine, _dragStruct.begin, _dragStruct.end);
                grp.FillRectangle(crosshatchBrush, promena);
            }
        }
        /// <summary>
        /// Funkce pro zobrazeni oznaceneho preruseni
        /// </summary>
        /// <param name="grp"></param>
        private void DrawDragPreruseni(Graphics grp)
        {
            using (HatchBrush crosshatchBrush = new HatchBrush(
                HatchStyle.DarkUpwardDiagonal,
                Color.DarkGray,
                Color.Empty))
            {
                // Same placement as DrawDragRectangle, but for the interruption interval and in
                // dark grey hatch.
                RectangleF promena = this.VypocetSouradnic(_dragStructPreruseni.mouseStartLine, _dragStructPreruseni.begin, _dragStructPreruseni.end);
                grp.FillRectangle(crosshatchBrush, promena);
            }      
        }

        private void DrawDragPopiska(Graphics grp)
        {
            using (Pen cernePero = new Pen(Color.Black, 1))
            {
                // The arrow head is added to the end of the pen, so it points at sipka[1], the
                // point reported back in MouseUp.
                AdjustableArrowCap sipkaCumak = new AdjustableArrowCap(3, 3, true);
                cernePero.CustomEndCap = sipkaCumak;
                grp.DrawLine(cernePero, _dragStructPopiska.sipka[0], _dragStructPopiska.sipka[1]);
                RectangleF[] obdelnik = { _dragStructPopiska.obdelnik };
                grp.DrawRectangles(cernePero, obdelnik);
            }
        }

        private void DrawDragMilnik(Graphics grp)
        {
            using (Pen cernePero = new Pen(Color.Black, 1))
            {
                // The milestone preview is only the outline of its rectangle; MouseMove moves it
                // horizontally.
                RectangleF[] obdelnik = { _dragStructMilnik.obdelnik };
                grp.DrawRectangles(cernePero, obdelnik);
            }
        }



        private void DrawDragVazba(Graphics grp)
        {
            using (Pen stribrnePero = new Pen(Color.Silver, 1))
            {
                // The link preview runs from the press point od to the current mouse point k, with
                // a silver arrow head at the mouse.
                AdjustableArrowCap sipkaStribrnaCumak = new AdjustableArrowCap(3, 3, true);
                stribrnePero.CustomEndCap = sipkaStribrnaCumak;
                grp.DrawLine(stribrnePero, _dragStructVazba.od, _dragStructVazba.k);
            }
        }

        #endregion

        #region atributy

    
        /// <summary>
        /// Pixels per base unit. Day-based units all step in days but at different densities: Den
        /// 16 px per day, Tyden 6.4, Mesic 3.2, Ctvrtleti 1.6 and Rok 0.32; Hodina gives 12.8 px
        /// per hour, and any other unit, including Minuta, gets 16.
        /// </summary>
        public float PixeluNaZakladniJednotku
        {
            get
            {
                switch (ZakladniJednotka)
                {
                    case CasovaJednotka.Hodina:
                        return 12.8f;
                    case CasovaJednotka.Tyden:
                        return 6.4f;
                    case CasovaJednotka.Mesic:
                        return 3.2f;
                    case CasovaJednotka.Ctvrtleti:
                        return 1.6f;
                    case CasovaJednotka.Rok:
                        return 0.32f;
                    default:
                        return 16f;
                }
            }
        }

        public CasovaJednotka ZakladniJednotka
        {
            get
            {
                // The base unit is read from the bottom row on every call, so changing that row's
                // unit changes the scale everywhere at once.
                return KonfiguraceDolnihoRadku.JednotkaRadku;
            }
        }


        public DateTime PosledniViditelny
        {
            get
            {
                // With a width that is a whole number of units the date at the right edge is used;
                // otherwise the start of the last whole unit. Example with a day base: width 800
                // gives the first visible date plus 50 days, while width 810 gives floor(50.625 -
                // 1) = 49 units, at 784 pixels, so plus 49 days.
                if (this.Size.Width % PixeluNaZakladniJednotku == 0)
                {
                    return PrevedSouradniciNaDatum(this.Size.Width);
                }
                else
                {
                    return PrevedSouradniciNaDatum((int)(System.Math.Floor(((this.Size.Width / PixeluNaZakladniJednotku) - 1)) * PixeluNaZakladniJednotku));
                }
            }
            set
            {
                // Moves the window so that value becomes the last visible date while keeping its
                // width; with 50 visible days, setting Jun 30 makes May 11 the first visible date,
                // clamped by the PrvniViditelny setter.
                PrvniViditelny = value - (PosledniViditelny - PrvniViditelny);
            }
        }

        /// <summary>
        /// Vrati casovy interval odpovidajici nasobku zakladni jednotky
        /// </summary>
        /// <param name="nasobek">cislo</param>
        /// <returns>nova velikost</returns>
        private TimeSpan NasobekZakladniJednotky(int nasobek)
        {
            // Minute and hour bases count in minutes and hours; every day-based unit, week, month,
            // quarter and year included, counts in whole days.
            switch (ZakladniJednotka)
            {
                case CasovaJednotka.Minuta:
                    return new TimeSpan(0,0,nasobek,0,0);
                case CasovaJednotka.Hodina:
                    return new TimeSpan(0, nasobek, 0, 0, 0);
                case CasovaJednotka.Den:
                case CasovaJednotka.Tyden:
                case CasovaJednotka.Mesic:
                case CasovaJednotka.Ctvrtleti:
                case CasovaJednotka.Rok:
                    return new TimeSpan(nasobek, 0, 0, 0, 0);
                default:
                    return new TimeSpan(nasobek, 0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Casovy prirustek odpovidajici zakladni jednotce
        /// </summary>
        public TimeSpan CasovyPrirustek
        {
            get
            {
                // Step used when walking the header; minute and hour bases use their own constants
                // and all other units the day constant.
                switch (ZakladniJednotka)
                {
                    case CasovaJednotka.Minuta:
                        return Constants.PRIRUSTEK_MINUTA;
                    case CasovaJednotka.Hodina:
                        return Constants.PRIRUSTEK_HODINA;
                    case CasovaJednotka.Den:
                    case CasovaJednotka.Tyden:
                    case CasovaJednotka.Mesic:
                    case CasovaJednotka.Ctvrtleti:
                    case CasovaJednotka.Rok:
                        return Constants.PRIRUSTEK_DEN;
                    default:
                        return Constants.PRIRUSTEK_DEN;
                }
            }
        }

        /// <summary>
        /// Prevede casovy interval na pocet zakladnich jednotek
        /// </summary>
        /// <param name="trvani"></param>
        /// <returns></returns>
        private double PocetZakladnichJednotek(TimeSpan trvani)
        {
            // Inverse of NasobekZakladniJednotky, returning a fractional count, such as 2.5 for 60
            // hours with a day base; callers cast it to int when they need a whole position.
            switch (ZakladniJednotka)
            {
                case CasovaJednotka.Minuta:
                    return trvani.TotalMinutes;
                case CasovaJednotka.Hodina:
                    return trvani.TotalHours;
                case CasovaJednotka.Den:
                case CasovaJednotka.Tyden:
                case CasovaJednotka.Mesic:
                case CasovaJednotka.Ctvrtleti:
                case CasovaJednotka.Rok:
                    return trvani.TotalDays;
                default:
                    return trvani.TotalDays;
            }
        }

        private void EnableDoubleBuffering()
        {
            // User painting into an off-screen buffer with background erase folded into WM_PAINT,
            // so the frequent repaints during mouse gestures do not flicker.
            this.SetStyle(ControlStyles.UserPaint | 
                ControlStyles.AllPaintingInWmPaint | 
                ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        
        #endregion

        #region udalosti a funkce

        private void OnDraggingMilnik(DraggingMilnikyCancelEventArgs e)
        {
            // Handlers are called one by one in subscription order; the first one that sets Cancel
            // ends the loop, so later subscribers never see the event. Entries of another delegate
            // type are skipped.
            if (onDraggingMilniky != null)
            {
                foreach (Delegate polozka in onDraggingMilniky.GetInvocationList())
                {
                    DraggingMilnikyCancelEventHandler obsluha = polozka as DraggingMilnikyCancelEventHandler;
                    if (obsluha != null)
                    {
                        obsluha(this, e);
                        if (e.Cancel)
                        {
                            return;
                        }
                    }
                }
            }
        }

        private void OnDraggingPreruseni(DraggingPreruseniCancelEventArgs e)
        {
            // Same stop-at-first-cancel loop, for the interruption press and hit checks.
            if (onDraggingPreruseni != null)
            {
                foreach (Delegate polozka in onDraggingPreruseni.GetInvocationList())
                {
                    DraggingPreruseniCancelEventHandler obsluha = polozka as DraggingPreruseniCancelEventHandler;
                    if (obsluha != null)
                    {
                        obsluha(this, e);
                        if (e.Cancel)
                        {
                            return;
                        }
                    }
                }
            }
        }

        private void OnDraggingPopiska(DraggingPopiskyCancelEventArgs e)
        {
            // Same stop-at-first-cancel loop; the label handlers also fill Obdelnik, Sipka and Kod
            // in the shared arguments.
            if (onDraggingPopisky != null)
            {
                foreach (Delegate polozka in onDraggingPopisky.GetInvocationList())
                {
                    DraggingPopiskyCancelEventHandler obsluha = polozka as DraggingPopiskyCancelEventHandler;
                    if (obsluha != null)
                    {
                        obsluha(this, e);
                        if (e.Cancel)
                        {
                            return;
                        }
                    }
                }
            }
        }

        private void OnDraggingVazba(DraggingVazbyCancelEventArgs e)
        {
            // Same stop-at-first-cancel loop; on press and release the handler puts the item under
            // the mouse into BaseItem.
            if (onDraggingVazby != null)
            {
                foreach (Delegate polozka in onDraggingVazby.GetInvocationList())
                {
                    DraggingVazbyCancelEventHandler obsluha = polozka as DraggingVazbyCancelEventHandler;
                    if (obsluha != null)
                    {
                        obsluha(this, e);
                        if (e.Cancel)
                        {
                            return;
                        }
                    }
                }
            }
        }

        private void OnDragging(DraggingCancelEventArgs e)
        {
            // Same stop-at-first-cancel loop; the handler that accepts the press fills Begin, End,
            // Min and Max for the dragged item.
            if (onDragging != null)
            {
                foreach (Delegate polozka in onDragging.GetInvocationList())
                {
                    DraggingCancelEventHandler obsluha = polozka as DraggingCancelEventHandler;
                    if (obsluha != null)
                    {
                        obsluha(this, e);
                        if (e.Cancel)
                        {
                            return;
                        }
                    }
                }
            }
        }

        private void OnDragged(DraggingEventArgs e)
        {
            // Completion events are plain multicast calls without any cancel check, because the
            // gesture is already over.
            if (onDragged != null)
            {
                onDragged(this, e);
            }
        }

        private void OnDraggedMilnik(DraggingMilnikyCancelEventArgs e)
        {
            if (onDraggedMilniky != null)
            {
                onDraggedMilniky(this, e);
            }
        }

        private void OnDraggedPreruseni(DraggingPreruseniEventArgs e)
        {
            if (onDraggedPreruseni != null)
            {
                onDraggedPreruseni(this, e);
            }
        }

        private void OnDraggedPopiska(DraggingPopiskyCancelEventArgs e)
        {
            if (onDraggedPopisky != null)
            {
                onDraggedPopisky(this, e);
            }
        }

        private void OnDraggedVazby(DraggingVazbyEventArgs e)
        {
            if (onDraggedVazby != null)
            {
                onDraggedVazby(this, e);
            }
        }

        private void OnResizing(DraggingCancelEventArgs e)
        {
            // Same stop-at-first-cancel loop; JakaCast in the arguments tells handlers which edge
            // is grabbed.
            if (onResizing != null)
            {
                foreach (Delegate polozka in onResizing.GetInvocationList())
                {
                    DraggingCancelEventHandler obsluha = polozka as DraggingCancelEventHandler;
                    if (obsluha != null)
                    {
                        obsluha(this, e);
                        if (e.Cancel)
                        {
                            return;
                        }
                    }
                }
            }
        }

        private void OnResizingPreruseni(DraggingPreruseniCancelEventArgs e)
        {
            // Same stop-at-first-cancel loop for resizing an interruption.
            if (onResizingPreruseni != null)
            {
                foreach (Delegate polozka in onResizingPreruseni.GetInvocationList())
                {
                    DraggingPreruseniCancelEventHandler obsluha = polozka as DraggingPreruseniCancelEventHandler;
                    if (obsluha != null)
                    {
                        obsluha(this, e);
                        if (e.Cancel)
                        {
                            return;
                        }
                    }
                }
            }
        }

        private void OnResized(DraggingEventArgs e)
        {
            if (onResized != null)
            {
                onResized(this, e);
            }
        }

        private void OnResizedPreruseni(DraggingPreruseniEventArgs e)
        {
            if (onResizedPreruseni != null)
            {
                onResizedPreruseni(this, e);
            }
        }

        private void OnMouseHit(MouseMoveEventArgs e)
        {
            // Raised on every plain mouse move; the handler reports in MouseHit what lies under
            // the cursor, which sets the _can flags.
            if (onMouseHit != null)
            {
                onMouseHit(this, e);
            }
        }

        private void OnPocetRadkuHlavickyChanged(EventArgs e)
        {
            if (onPocetRadkuHlavickyChanged != null)
            {
                onPocetRadkuHlavickyChanged(this, e);
            }
        }

        private void OnBeforePaintRaster(PaintEventArgs e, bool zmenaRadku)
        {
            // The flag lets handlers skip work that only matters when rows changed, for example
            // during a drag, where Paint passes false.
            if (onBeforePaintRaster != null)
            {
                onBeforePaintRaster(this, e, zmenaRadku);
            }
        }

        private void OnAfterPaintRaster(PaintEventArgs e)
        {
            if (onAfterPaintRaster != null)
            {
                onAfterPaintRaster(this, e);
            }
        }

        /// <summary>
        /// Vypocte obdelnik prvku na danem radku v danem casovem rozsahu
        /// </summary>
        public RectangleF VypocetSouradnic(int radek, DateTime zahajeni, DateTime dokonceni)
        {
            // Left and right are the distances from the first visible date in base units times the
            // scale; one step's width is added on the right, so the end date's own unit is
            // covered. With a day base, a one-day step, first visible Mar 1, Mar 3 to Mar 5 gives
            // x from 32 to 80 pixels.
            double levy = PocetZakladnichJednotek(zahajeni - PrvniViditelny) * PixeluNaZakladniJednotku;
            double horni;
            double pravy = PocetZakladnichJednotek(dokonceni - PrvniViditelny) * PixeluNaZakladniJednotku
                + PocetZakladnichJednotek(CasovyPrirustek) * PixeluNaZakladniJednotku;
            // Three pixels of padding above and below keep neighbouring rows apart: with three
            // header rows, row 2 and rows of 20 the rectangle starts at 48 + 40 + 3 = 91 and is 14
            // high.
            horni = PocetRadkuHlavicky * 16 + radek * VyskaRadku + 3;
            double dolni = horni + VyskaRadku - 6d;
            return new RectangleF((float)levy, (float)horni, (float)(pravy - levy), (float)(dolni - horni));
        }

        /// <summary>
        /// Prevede souradnice na datum a radek
        /// </summary>
        public void VypocetSouradnic(double sx, double sy, out DateTime datum, out int radek)
        {
            // The cast truncates toward zero, so a point in the header band within one row height
            // above the content still maps to row 0, and only points higher up give negative rows.
            // The date is the first visible date plus whole units: x 100 at 16 px is 6 units.
            radek = (int)((sy - PocetRadkuHlavicky * 16) / VyskaRadku);
            datum = PrvniViditelny + NasobekZakladniJednotky((int)(sx / PixeluNaZakladniJednotku));
        }

        public DateTime PrevedSouradniciNaDatum(int sx)
        {
            // Date part of VypocetSouradnic without the row; pixel positions within a unit fall
            // back to the unit's start.
            return PrvniViditelny + NasobekZakladniJednotky((int)(sx / PixeluNaZakladniJednotku));
        }

        /// <summary>
        /// Nastavi radky hlavicky podle zvoleneho zobrazeni
        /// </summary>
        public void NastavZobrazeni(CasovaJednotka zobrazeni)
        {
            // The first visible date is kept across the change and restored at the end, so the
            // view stays on the same date while the scale changes.
            DateTime prvni = PrvniViditelny;
            switch (zobrazeni)
            {
                case CasovaJednotka.Den:
                    // Setting the row count may already adjust units and repaint; the explicit
                    // unit assignments that follow override that.
                    PocetRadkuHlavicky = 3;
                    if (KonfiguraceVrchnihoRadku != null)
                    {
                        KonfiguraceVrchnihoRadku.JednotkaRadku = CasovaJednotka.Rok;
                        KonfiguraceVrchnihoRadku.Format = 0;
                    }
                    if (KonfiguraceProstrednihoRadku != null)
                    {
                        KonfiguraceProstrednihoRadku.JednotkaRadku = CasovaJednotka.Mesic;
                        KonfiguraceProstrednihoRadku.Format = 1;
                    }
                    if (KonfiguraceDolnihoRadku != null)
                    {
                        KonfiguraceDolnihoRadku.JednotkaRadku = CasovaJednotka.Den;
                        KonfiguraceDolnihoRadku.Format = 0;
                    }
                    break;
                case CasovaJednotka.Tyden:
                    PocetRadkuHlavicky = 3;
                    if (KonfiguraceVrchnihoRadku != null)
                    {
                        KonfiguraceVrchnihoRadku.JednotkaRadku = CasovaJednotka.Rok;
                        KonfiguraceVrchnihoRadku.Format = 0;
                    }
                    if (KonfiguraceProstrednihoRadku != null)
                    {
                        KonfiguraceProstrednihoRadku.JednotkaRadku = CasovaJednotka.Mesic;
                        KonfiguraceProstrednihoRadku.Format = 1;
                    }
                    if (KonfiguraceDolnihoRadku != null)
                    {
                        KonfiguraceDolnihoRadku.JednotkaRadku = CasovaJednotka.Tyden;
                        KonfiguraceDolnihoRadku.Format = 0;
                    }
                    break;
                case CasovaJednotka.Mesic:
                    PocetRadkuHlavicky = 3;
                    if (KonfiguraceVrchnihoRadku != null)
                    {
                        KonfiguraceVrchnihoRadku.JednotkaRadku = CasovaJednotka.Rok;
                        KonfiguraceVrchnihoRadku.Format = 0;
                    }
                    if (KonfiguraceProstrednihoRadku != null)
                    {
                        KonfiguraceProstrednihoRadku.JednotkaRadku = CasovaJednotka.Ctvrtleti;
                        KonfiguraceProstrednihoRadku.Format = 1;
                    }
                    if (KonfiguraceDolnihoRadku != null)
                    {
                        KonfiguraceDolnihoRadku.JednotkaRadku = CasovaJednotka.Mesic;
                        KonfiguraceDolnihoRadku.Format = 1;
                    }
                    break;
                case CasovaJednotka.Ctvrtleti:
                    // With two rows the top getter returns null, so the middle slot carries the
                    // year and the bottom the quarters.
                    PocetRadkuHlavicky = 2;
                    if (KonfiguraceProstrednihoRadku != null)
                    {
                        KonfiguraceProstrednihoRadku.JednotkaRadku = CasovaJednotka.Rok;
                        KonfiguraceProstrednihoRadku.Format = 0;
                    }
                    if (KonfiguraceDolnihoRadku != null)
                    {
                        KonfiguraceDolnihoRadku.JednotkaRadku = CasovaJednotka.Ctvrtleti;
                        KonfiguraceDolnihoRadku.Format = 1;
                    }
                    break;
                case CasovaJednotka.Rok:
                    // With one row only the bottom slot is shown, and it carries both the year
                    // labels and the year base unit.
                    PocetRadkuHlavicky = 1;
                    if (KonfiguraceDolnihoRadku != null)
                    {
                        KonfiguraceDolnihoRadku.JednotkaRadku = CasovaJednotka.Rok;
                        KonfiguraceDolnihoRadku.Format = 0;
                    }
                    break;
            }
            // The base unit may have changed, which changes pixels per unit and the scroll steps,
            // so the scroll range is rebuilt before the position is restored; units not handled
            // above only rebuild the range and restore the position.
            SetHorizontalScrollBar();
            PrvniViditelny = prvni;
        }

        public void NastavRozsahKresleni(DateTime zacatek, DateTime konec)
        {
            // Both margins are added and the view jumps to the new range start.
            NastavRozsahKresleni(zacatek, true, konec, true);
            PrvniViditelny = ZacatekKresleni;
        }

        /// <summary>
        /// Nastavi rozsah kresleni, pripadne s okrajem na zacatku a na konci
        /// </summary>
        public void NastavRozsahKresleni(DateTime zacatek, bool okrajZ, DateTime konec, bool okrajK)
        {
            // Adds a margin before and after the range, the after-margin five times as large: Den
            // 1 day and 5 days, Tyden 7 and 35 days, Mesic 1 and 5 months, Ctvrtleti and Rok 3 and
            // 15 months; minute and hour bases get none.
            int okraj;
            switch (ZakladniJednotka)
            {
                case CasovaJednotka.Den:
                    okraj = 1;
                    zacatek = okrajZ ? zacatek.AddDays(-okraj) : zacatek;
                    konec = okrajK ? konec.AddDays(5 * okraj) : konec;
                    break;
                case CasovaJednotka.Tyden:
                    okraj = 7;
                    zacatek = okrajZ ? zacatek.AddDays(-okraj) : zacatek;
                    konec = okrajK ? konec.AddDays(5 * okraj) : konec;
                    break;
                case CasovaJednotka.Mesic:
                    okraj = 1;
                    zacatek = okrajZ ? zacatek.AddMonths(-okraj) : zacatek;
                    konec = okrajK ? konec.AddMonths(5 * okraj) : konec;
                    break;
                case CasovaJednotka.Ctvrtleti:
                    okraj = 3;
                    zacatek = okrajZ ? zacatek.AddMonths(-okraj) : zacatek;
                    konec = okrajK ? konec.AddMonths(5 * okraj) : konec;
                    break;
                case CasovaJednotka.Rok:
                    okraj = 3;
                    zacatek = okrajZ ? zacatek.AddMonths(-okraj) : zacatek;
                    konec = okrajK ? konec.AddMonths(5 * okraj) : konec;
                    break;
            }
            // The start is set first, which repaints, and the duration is taken from the adjusted
            // end; the Trvani setter then recomputes the scroll bar. With a month base, Jan 15 to
            // Jun 30 and both margins, the range becomes Dec 15 to Nov 30.
            ZacatekKresleni = zacatek;
            Trvani = konec - zacatek;
        }

        public void RefreshSParametrem(bool _zmenaRadku)
        {
            // The flag is set just before the synchronous Refresh so that this very paint sees it;
            // Paint resets it to true afterwards.
            zmenaRadku = _zmenaRadku;
            this.Refresh();
        }

        public void SkrytScrollovatka(bool vis, out int firstRowY)
        {
            firstRowY = 0;
            // DoEvents lets the pending layout and paint messages run, so the changed scroll bar
            // visibility has taken effect before the caller continues.
            hScrollBar.Visible = vis;
            Application.DoEvents();
            // Content rows start right below the header, so the header height is returned as the
            // top of the first row.
            firstRowY = VyskaRadkuHlavicky;
        }

        public void RefreshDolniListy()
        {
            // Called from Paint when the row-change flag is set, to notify parts drawn outside
            // this control.
            if (AfterHScroll != null)
            {
                AfterHScroll();
            }
        }

        private void CasovaOsa_KeyDown(object sender, KeyEventArgs e)
        {
            // Key presses only set flags; the image in Paint appears when all four keys are down
            // at the same time.
            switch (e.KeyCode)
            {
                case Keys.A:
                    aspeA = true;
                    break;
                case Keys.S:
                    aspeS = true;
                    break;
                case Keys.P:
                    aspeP = true;
                    break;
                case Keys.E:
                    aspeE = true;
                    break;
            }
            // Repaint to show the image as soon as the fourth key is pressed.
            if (aspeA && aspeS && aspeE && aspeP)
            {
                RefreshSParametrem(true);
            }
        }

        private void CasovaOsa_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.A:
                    aspeA = false;
                    break;
                case Keys.S:
                    aspeS = false;
                    break;
                case Keys.P:
                    aspeP = false;
                    break;
                case Keys.E:
                    aspeE = false;
                    break;
            }
            // Any key release, not only these four, repaints while the combination is incomplete,
            // which removes the image.
            if (!aspeA || !aspeS || !aspeE || !aspeP)
            {
                RefreshSParametrem(true);
            }
        }

        private void CasovaOsa_Paint(object sender, PaintEventArgs e)
        {
            // During any gesture the rows did not change, so the flag is cleared;
            // BeforePaintRaster then gets false and AfterHScroll is not raised for this paint.
            if (_milnik || _drag || _resizeLeft || _resizeRigt || _preruseni || _resizeLeftP || _resizeRigtP)
            {
                zmenaRadku = false;
            }
            // Owners draw the content in BeforePaintRaster, before the header, so the header band
            // covers whatever they drew there.
            OnBeforePaintRaster(e, zmenaRadku);
            ZobrazPozadiHlavicky(e.Graphics);
            for (byte radek = 0; radek < PocetRadkuHlavicky; radek++)
            {
                ZobrazRadekHlavicky(radek, e.Graphics);
            }
            OnAfterPaintRaster(e);
            // The date box is drawn over the header and content, at the bounds MouseMove computed.
            if (_aktualni_info != "")
            {
                using (SolidBrush pozadiInfa = new SolidBrush(Color.SkyBlue))
                {
                    e.Graphics.FillRectangle(pozadiInfa, _aktualni_info_pozice);
                }
                using (SolidBrush textInfa = new SolidBrush(Color.Black))
                {
                    e.Graphics.DrawString(_aktualni_info, Control.DefaultFont, textInfa, _aktualni_info_pozice);
                }
            }
            // Only one preview is drawn, in this priority: item drag or resize, interruption,
            // label, milestone, link.
            if (_drag || _resizeLeft || _resizeRigt)
            {
                DrawDragRectangle(e.Graphics);
            }
            else if (_preruseni || _resizeLeftP || _resizeRigtP)
            {
                DrawDragPreruseni(e.Graphics);
            }
            else if (_popiska)
            {
                DrawDragPopiska(e.Graphics);
            }
            else if (_milnik)
            {
                DrawDragMilnik(e.Graphics);
            }
            else if (_dragStructVazba.aktualni)
            {
                DrawDragVazba(e.Graphics);
            }
            // Raised after everything is drawn, only when the flag was still true, that is when no
            // gesture or caller cleared it.
            if (zmenaRadku)
            {
                RefreshDolniListy();
            }
            if (aspeA && aspeS && aspeE && aspeP)
            {
                e.Graphics.DrawImage(im, new Rectangle(e.ClipRectangle.Width / 2 - 125, e.ClipRectangle.Height / 2 - 125, 250, 250));
            }
            // Reset so that the next paint counts as a possible row change unless a caller clears
            // the flag again.
            zmenaRadku = true;
        }

        private void hScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // The repaint caused by scrolling must not raise AfterHScroll through Paint, because
            // it is raised once right below.
            zmenaRadku = false;
            this.Refresh();
            if (AfterHScroll != null)
            {
                AfterHScroll();
            }
        }

        private void CasovaOsa_Resize(object sender, EventArgs e)
        {
            // The number of units that fit depends on the width, so the scroll maximum has to be
            // recomputed after every resize.
            SetHorizontalScrollBar();
        }

        private void CasovaOsa_MouseDown(object sender, MouseEventArgs e)
        {
            int radek;
            DateTime datum;
            // Date and row under the press point, used by every branch below and passed to
            // subscribers as the start of the gesture.
            this.VypocetSouradnic(e.X, e.Y, out datum, out radek);
            switch (e.Button)
            {
                case MouseButtons.Left:
                    // Ctrl nebo zalozeni nove vazby
                    if (GetKeyState(17) > 1 || _canVazbaNew)
                    {
                        // Link gesture, started by Control or by a pending new-link request. The
                        // subscriber reports in BaseItem the item under the press; cancelling
                        // stops the gesture with no state changed.
                        DraggingVazbyCancelEventArgs vazba = new DraggingVazbyCancelEventArgs();
                        vazba.MouseStartDate = datum;
                        vazba.MouseStartLine = radek;
                        OnDraggingVazba(vazba);
                        if (vazba.Cancel)
                        {
                            return;
                        }
                        BaseItem odPrvku = (BaseItem)vazba.BaseItem;
                        // The link side follows the press point: a press nearer the item's end
                        // links from KONEC, otherwise from ZACATEK. Example: item Mar 1 to Mar 11,
                        // press on Mar 8: 7 days from the start exceed 3 days to the end, so
                        // KONEC; a missing item gives ZACATEK.
                        if (odPrvku != null && (datum - odPrvku.Zahajeni).Days > (odPrvku.Dokonceni - datum).Days)
                        {
                            _dragStructVazba.typ_vazby_od = AspeServer.Interface.TYP_VAZBY.KONEC;
                        }
                        else
                        {
                            _dragStructVazba.typ_vazby_od = AspeServer.Interface.TYP_VAZBY.ZACATEK;
                        }
                        _dragStructVazba.odPrvku = vazba.BaseItem;
                        // Start and end of the preview both begin at the press point, so the arrow
                        // grows from zero length as the mouse moves.
                        _dragStructVazba.od = new PointF(e.X, e.Y);
                        _dragStructVazba.k_datum = datum;
                        _dragStructVazba.od_datum = datum;
                        _dragStructVazba.k = new PointF(e.X, e.Y);
                        _dragStructVazba.aktualni = true;
                        this.Cursor = Cursors.Hand;
                        return;
                    }
                    // Label gesture: the subscriber supplies the label's rectangle, arrow points
                    // and code; the press position is kept so moves can shift them by the mouse
                    // delta.
                    if (_canPopiska)
                    {
                        DraggingPopiskyCancelEventArgs popiska = new DraggingPopiskyCancelEventArgs();
                        popiska.X = e.X;
                        popiska.Y = e.Y;
                        OnDraggingPopiska(popiska);
                        if (popiska.Cancel)
                        {
                            return;
                        }
                        _dragStructPopiska.obdelnik = popiska.Obdelnik;
                        _dragStructPopiska.sipka = popiska.Sipka;
                        _dragStructPopiska.X = e.X;
                        _dragStructPopiska.Y = e.Y;
                        _dragStructPopiska.kod = popiska.Kod;
                        this.Cursor = Cursors.SizeAll;
                        _popiska = _canPopiska;
                        return;
                    }
                    // Milestone gesture: only X and the row are kept, because MouseMove moves the
                    // milestone only horizontally, centred on the mouse.
                    if (_canmilnik)
                    {
                        DraggingMilnikyCancelEventArgs milnik = new DraggingMilnikyCancelEventArgs();
                        milnik.X = e.X;
                        milnik.Y = e.Y;
                        milnik.Line = radek;
                        milnik.Datum = datum;
                        OnDraggingMilnik(milnik);
                        if (milnik.Cancel)
                        {
                            return;
                        }
                        _dragStructMilnik.obdelnik = milnik.Obdelnik;
                        _dragStructMilnik.X = e.X;
                        _dragStructMilnik.Line = radek;
                        _dragStructMilnik.kod = milnik.Kod;
                        this.Cursor = Cursors.SizeAll;
                        _milnik = _canmilnik;
                        return;
                    }
                    // Edge resize. JakaCast is set only for the right edge; for the left edge the
                    // arguments keep their default. Both flags are copied, so if both hover flags
                    // are set, both resize modes start.
                    if (_canResizeLeft || _canResizeRigt)
                    {
                        DraggingCancelEventArgs zmenaVelikosti = new DraggingCancelEventArgs();
                        zmenaVelikosti.MouseStartDate = datum;
                        zmenaVelikosti.MouseStartLine = radek;
                        if (_canResizeRigt)
                        {
                            zmenaVelikosti.JakaCast = MouseMoveEventArgs.HIT.PRAVY_OKRAJ;
                        }
                        OnResizing(zmenaVelikosti);
                        if (zmenaVelikosti.Cancel)
                        {
                            return;
                        }
                        // Begin, End and the limits come from the subscriber; mouseStartDate and
                        // mouseStartDateNext start at the press date so the first move shifts by
                        // the distance from here.
                        _resizeRigt = _canResizeRigt;
                        _resizeLeft = _canResizeLeft;
                        _dragStruct.begin = zmenaVelikosti.Begin;
                        _dragStruct.end = zmenaVelikosti.End;
                        _dragStruct.minBegin = zmenaVelikosti.Min;
                        _dragStruct.maxEnd = zmenaVelikosti.Max;
                        _dragStruct.mouseStartDate = datum;
                        _dragStruct.mouseStartDateNext = datum;
                        _dragStruct.mouseStartLine = radek;
                        return;
                    }
                    // Interruption edge resize, set up like the item resize but on
                    // _dragStructPreruseni.
                    if (_canResizeLeftP || _canResizeRigtP)
                    {
                        DraggingPreruseniCancelEventArgs zmenaVelikostiP = new DraggingPreruseniCancelEventArgs();
                        zmenaVelikostiP.MouseStartDate = datum;
                        zmenaVelikostiP.MouseStartLine = radek;
                        if (_canResizeRigtP)
                        {
                            zmenaVelikostiP.JakaCast = MouseMoveEventArgs.HIT.PRAVY_OKRAJP;
                        }
                        OnResizingPreruseni(zmenaVelikostiP);
                        if (zmenaVelikostiP.Cancel)
                        {
                            return;
                        }
                        _resizeRigtP = _canResizeRigtP;
                        _resizeLeftP = _canResizeLeftP;
                        _dragStructPreruseni.begin = zmenaVelikostiP.Begin;
                        _dragStructPreruseni.end = zmenaVelikostiP.End;
                        _dragStructPreruseni.minBegin = zmenaVelikostiP.Min;
                        _dragStructPreruseni.maxEnd = zmenaVelikostiP.Max;
                        _dragStruct.mouseStartDate = datum;
                        _dragStructPreruseni.mouseStartDateNext = datum;
                        _dragStructPreruseni.mouseStartLine = radek;
                        return;
                    }
                    // Moving a whole interruption; the subscriber supplies its current Begin and
                    // End.
                    if (_canPreruseni)
                    {
                        DraggingPreruseniCancelEventArgs preruseni = new DraggingPreruseniCancelEventArgs();
                        preruseni.MouseStartDate = datum;
                        preruseni.MouseStartLine = radek;
                        preruseni.MouseStartDate = datum;
                        OnDraggingPreruseni(preruseni);
                        if (preruseni.Cancel)
                        {
                            return;
                        }
                        _dragStructPreruseni.begin = preruseni.Begin;
                        _dragStructPreruseni.end = preruseni.End;
                        _dragStructPreruseni.mouseStartDate = datum;
                        _dragStructPreruseni.mouseStartDateNext = datum;
                        _dragStructPreruseni.mouseStartLine = radek;
                        this.Cursor = Cursors.SizeAll;
                        _preruseni = _canPreruseni;
                        return;
                    }
                    // No special target: a plain item drag, which starts only if a BefforeDragging
                    // subscriber accepts it and fills Begin and End; with no subscriber the
                    // arguments are not cancelled and the defaults are used.
                    DraggingCancelEventArgs tah = new DraggingCancelEventArgs();
                    tah.MouseStartDate = datum;
                    tah.MouseStartLine = radek;
                    OnDragging(tah);
                    if (tah.Cancel)
                    {
                        return;
                    }
                    _drag = true;
                    this.Cursor = Cursors.SizeAll;
                    _dragStruct.begin = tah.Begin;
                    _dragStruct.end = tah.End;
                    _dragStruct.minBegin = tah.Min;
                    _dragStruct.maxEnd = tah.Max;
                    _dragStruct.mouseStartDate = datum;
                    _dragStruct.mouseStartDateNext = datum;
                    _dragStruct.mouseStartLine = radek;
                    return;

                case MouseButtons.Right:
                    // Right-button handling picks one target in this order: label, milestone,
                    // link, interruption, item or empty cell.
                    pravej_klik = true;
                    if (_canPopiska)
                    {
                        // Cleared before the event so the label menu is not offered again until
                        // the mouse moves over a label anew.
                        _canPopiska = false;
                        DraggingPopiskyCancelEventArgs popiska = new DraggingPopiskyCancelEventArgs();
                        popiska.X = e.X;
                        popiska.Y = e.Y;
                        OnDraggingPopiska(popiska);
                        if (!popiska.Cancel)
                        {
                            // Saved for the change and delete commands, which are clicked after
                            // this handler has returned.
                            predPopupPopisky = popiska;
                            PopupMenu menu = GenerujContextMenuPopisek();
                            if (menu != null)
                            {
                                menu.TrackPopup(PointToScreen(new Point(e.X, e.Y)));
                            }
                        }
                        else
                        {
                            predPopupPopisky = null;
                        }
                    }
                    else if (_canmilnik)
                    {
                        DraggingMilnikyCancelEventArgs milnik = new DraggingMilnikyCancelEventArgs();
                        milnik.X = e.X;
                        milnik.Y = e.Y;
                        milnik.Line = radek;
                        milnik.Datum = datum;
                        OnDraggingMilnik(milnik);
                        if (!milnik.Cancel)
                        {
                            // A milestone is moved by typing a date instead of opening a menu. The
                            // dialog is placed at the press point but pulled back with a 5-pixel
                            // gap when it would cross the right or bottom edge: width 600, dialog
                            // width 200 and x 450 give x 395.
                            DatetimeForm formular = new DatetimeForm();
                            int x = e.X;
                            int y = e.Y;
                            if (x > Width - formular.Width)
                            {
                                x = Width - formular.Width - 5;
                            }
                            if (y > Height - formular.Height)
                            {
                                y = Height - formular.Height - 5;
                            }
                            Point bod = PointToScreen(new Point(x, y));
                            formular.Top = bod.Y;
                            formular.Left = bod.X;
                            formular.SelectedDateTime = milnik.Datum;
                            if (formular.ShowDialog() == DialogResult.OK)
                            {
                                milnik.Datum = formular.SelectedDateTime;
                                // True only while OnDraggedMilnik runs, so its handlers can tell a
                                // typed date from a dragged position.
                                milnik.PosunZadanimDatumu = true;
                                _milnik = _canmilnik = false;
                                OnDraggedMilnik(milnik);
                                Invalidate();
                                milnik.PosunZadanimDatumu = false;
                                this.Cursor = Cursors.Default;
                            }
                        }
                    }
                    else if (_canVazba)
                    {
                        _canVazba = false;
                        // The raw mouse arguments are saved for the link change and delete
                        // commands.
                        predPopupVazby = e;
                        PopupMenu menu = GenerujContextMenuVazeb();
                        if (menu != null)
                        {
                            menu.TrackPopup(PointToScreen(new Point(e.X, e.Y)));
                        }
                    }
                    else if (_canPreruseni || _canResizeLeftP || _canResizeRigtP)
                    {
                        // Clicks on an interruption body or edge open the interruption menu when
                        // the subscriber accepts them.
                        DraggingPreruseniCancelEventArgs preruseni = new DraggingPreruseniCancelEventArgs();
                        preruseni.MouseStartDate = datum;
                        preruseni.MouseStartLine = radek;
                        OnDraggingPreruseni(preruseni);
                        if (!preruseni.Cancel)
                        {
                            predPopupPreruseni = preruseni;
                            PopupMenu menu = GenerujContextMenuPreruseni();
                            if (menu != null)
                            {
                                menu.TrackPopup(PointToScreen(new Point(e.X, e.Y)));
                            }
                        }
                        else
                        {
                            predPopupPreruseni = null;
                        }
                    }
                    else
                    {
                        // The item under the mouse is asked for through BefforeDragging; a right
                        // press on an item edge edits that side's date in a dialog, elsewhere the
                        // general menu opens.
                        DraggingCancelEventArgs prvek = new DraggingCancelEventArgs();
                        prvek.MouseStartDate = datum;
                        prvek.MouseStartLine = radek;
                        OnDragging(prvek);
                        if (!prvek.Cancel)
                        {
                            if (_canResizeRigt || _canResizeLeft)
                            {
                                DatetimeForm formular = new DatetimeForm();
                                int x = e.X;
                                int y = e.Y;
                                if (x > Width - formular.Width)
                                {
                                    x = Width - formular.Width - 5;
                                }
                                if (y > Height - formular.Height)
                                {
                                    y = Height - formular.Height - 5;
                                }
                                Point bod = PointToScreen(new Point(x, y));
                                formular.Top = bod.Y;
                                formular.Left = bod.X;
                                // The dialog starts at the grabbed edge's date; when both hover
                                // flags are set, the left edge wins because it is assigned last.
                                if (_canResizeRigt)
                                {
                                    formular.SelectedDateTime = prvek.End;
                                }
                                if (_canResizeLeft)
                                {
                                    formular.SelectedDateTime = prvek.Begin;
                                }
                                if (formular.ShowDialog() == DialogResult.OK)
                                {
                                    DraggingEventArgs zmena = new DraggingEventArgs();
                                    // Only the side being edited takes the typed date; the other
                                    // side keeps the item's current value.
                                    zmena.Begin = _canResizeLeft ? formular.SelectedDateTime : prvek.Begin;
                                    zmena.End = _canResizeRigt ? formular.SelectedDateTime : prvek.End;
                                    zmena.Line = prvek.MouseStartLine;
                                    OnResized(zmena);
                                    Invalidate();
                                    _resizeRigt = _resizeLeft = false;
                                    _canResizeLeft = _canResizeRigt = false;
                                    this.Cursor = Cursors.Default;
                                }
                            }
                            else
                            {
                                // Saved for the colour, label and interruption commands of the
                                // menu; the interruption command is enabled only when the
                                // subscriber set Preruseni.
                                predPopup = prvek;
                                PopupMenu menu = GenerujContextMenu(prvek.Preruseni);
                                if (menu != null)
                                {
                                    menu.TrackPopup(PointToScreen(new Point(e.X, e.Y)));
                                }
                            }
                        }
                        else
                        {
                            predPopup = null;
                        }
                    }
                    break;
            }
        }

        private void CasovaOsa_MouseUp(object sender, MouseEventArgs e)
        {
            // Gestures are started and finished only with the left button; each branch below ends
            // one gesture and returns.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // Ending a link: the item under the release point is asked for with a second
            // BefforeDraggingVazby call.
            if (_dragStructVazba.aktualni)
            {
                int radek;
                DateTime datum;
                this.VypocetSouradnic(e.X, e.Y, out datum, out radek);
                DraggingVazbyCancelEventArgs vazba = new DraggingVazbyCancelEventArgs();
                vazba.MouseStartDate = datum;
                vazba.MouseStartLine = radek;
                OnDraggingVazba(vazba);
                if (!vazba.Cancel)
                {
                    _dragStructVazba.kPrvku = vazba.BaseItem;
                    _dragStructVazba.k = new PointF(e.X, e.Y);
                    this.Cursor = Cursors.Hand;
                    // A link is reported only when both a source and a target item were found; the
                    // target date is the release date and the source date the press date.
                    if (_dragStructVazba.odPrvku != null && _dragStructVazba.kPrvku != null)
                    {
                        DraggingVazbyEventArgs novaVazba = new DraggingVazbyEventArgs();
                        novaVazba.Od = _dragStructVazba.odPrvku;
                        novaVazba.K = _dragStructVazba.kPrvku;
                        novaVazba.K_datum = datum;
                        novaVazba.Od_datum = _dragStructVazba.od_datum;
                        novaVazba.Typ_vazby_od = _dragStructVazba.typ_vazby_od;
                        _canVazbaNew = _dragStructVazba.aktualni = false;
                        OnDraggedVazby(novaVazba);
                    }
                }
                // The link gesture ends whether or not a link was reported, including when the
                // subscriber cancelled.
                _canVazbaNew = _dragStructVazba.aktualni = false;
                Invalidate();
                this.Cursor = Cursors.Default;
                return;
            }
            if (_popiska)
            {
                DraggingPopiskyCancelEventArgs popiska = new DraggingPopiskyCancelEventArgs();
                popiska.Kod = _dragStructPopiska.kod;
                // The label's final position is the tip of its arrow, sipka[1], moved along with
                // the mouse.
                popiska.X = (int)_dragStructPopiska.sipka[1].X;
                popiska.Y = (int)_dragStructPopiska.sipka[1].Y;
                _popiska = _canPopiska = false;
                OnDraggedPopiska(popiska);
                Invalidate();
                this.Cursor = Cursors.Default;
                return;
            }
            if (_milnik)
            {
                DraggingMilnikyCancelEventArgs milnik = new DraggingMilnikyCancelEventArgs();
                milnik.Kod = _dragStructMilnik.kod;
                // The milestone is reported at the horizontal centre of its preview rectangle and
                // at its top.
                milnik.X = (int)_dragStructMilnik.obdelnik.X + (int)(_dragStructMilnik.obdelnik.Width / 2f);
                milnik.Y = (int)_dragStructMilnik.obdelnik.Y;
                milnik.Line = _dragStructMilnik.Line;
                _milnik = _canmilnik = false;
                OnDraggedMilnik(milnik);
                Invalidate();
                this.Cursor = Cursors.Default;
                return;
            }
            // A finished drag reports the shifted interval on the row where it started.
            if (_drag)
            {
                DraggingEventArgs tah = new DraggingEventArgs();
                tah.Begin = _dragStruct.begin;
                tah.End = _dragStruct.end;
                tah.Line = _dragStruct.mouseStartLine;
                OnDragged(tah);
                Invalidate();
                _drag = false;
                this.Cursor = Cursors.Default;
                return;
            }
            if (_preruseni)
            {
                DraggingPreruseniEventArgs preruseni = new DraggingPreruseniEventArgs();
                preruseni.Begin = _dragStructPreruseni.begin;
                preruseni.End = _dragStructPreruseni.end;
                preruseni.Line = _dragStructPreruseni.mouseStartLine;
                OnDraggedPreruseni(preruseni);
                Invalidate();
                _preruseni = false;
                this.Cursor = Cursors.Default;
                return;
            }
            // Edge resizing ends with both the active and the hover flags cleared, so the next
            // press needs a new hover over an edge.
            if (_resizeLeft || _resizeRigt)
            {
                DraggingEventArgs zmena = new DraggingEventArgs();
                zmena.Begin = _dragStruct.begin;
                zmena.End = _dragStruct.end;
                zmena.Line = _dragStruct.mouseStartLine;
                OnResized(zmena);
                Invalidate();
                _resizeRigt = _resizeLeft = false;
                _canResizeLeft = _canResizeRigt = false;
                this.Cursor = Cursors.Default;
                return;
            }
            if (_resizeLeftP || _resizeRigtP)
            {
                DraggingPreruseniEventArgs zmenaP = new DraggingPreruseniEventArgs();
                zmenaP.Begin = _dragStructPreruseni.begin;
                zmenaP.End = _dragStructPreruseni.end;
                zmenaP.Line = _dragStructPreruseni.mouseStartLine;
                OnResizedPreruseni(zmenaP);
                Invalidate();
                _resizeRigtP = _resizeLeftP = false;
                _canResizeLeftP = _canResizeRigtP = false;
                this.Cursor = Cursors.Default;
            }
        }

        private void CasovaOsa_MouseMove(object sender, MouseEventArgs e)
        {
            int radek;
            bool prekreslitVse = false;
            Rectangle oblast = new Rectangle(0, 0, 0, 0);
            DateTime datum;
            // Movement since the previous event; its sign decides the scroll direction and whether
            // the range must grow.
            int dX = e.X - mouseXold;
            int dY = e.Y - mouseYold;
            mouseXold = e.X;
            mouseYold = e.Y;
            // Reset on every move; each branch below sets the cursor its gesture needs.
            this.Cursor = Cursors.Default;
            this.VypocetSouradnic(e.X, e.Y, out datum, out radek);
            // Spaces are removed from the short date text before it is put after the localized
            // prefix.
            _aktualni_info = StringResource.LoadString("strDatum") + datum.ToShortDateString().Replace(" ", "");
            if (_dragStructVazba.aktualni)
            {
                // When the rows scroll under a link, its start point is moved by one row height
                // the opposite way so it stays on the same item.
                switch (ZkontrolujScrolovani(e.Y, dY))
                {
                    case 1:
                        _dragStructVazba.od.Y += VyskaRadku;
                        break;
                    case 2:
                        _dragStructVazba.od.Y -= VyskaRadku;
                        break;
                }
                // Likewise, after a horizontal step the start point moves by one unit's pixels
                // against the scroll.
                if (PosunVHorizontalnimSmeru(dX, datum))
                {
                    if (dX > 0)
                    {
                        _dragStructVazba.od.X -= PixeluNaZakladniJednotku;
                    }
                    else
                    {
                        _dragStructVazba.od.X += PixeluNaZakladniJednotku;
                    }
                }
                _dragStructVazba.k = new PointF(e.X, e.Y);
                prekreslitVse = true;
                this.Cursor = Cursors.Hand;
            }
            else if (_popiska)
            {
                ZkontrolujScrolovani(e.Y, dY);
                PosunVHorizontalnimSmeru(dX, datum);
                // Rectangle and arrow move by the mouse movement since the last recorded position,
                // which is then updated.
                _dragStructPopiska.obdelnik.X = _dragStructPopiska.obdelnik.X + (e.X - _dragStructPopiska.X);
                _dragStructPopiska.obdelnik.Y = _dragStructPopiska.obdelnik.Y + (e.Y - _dragStructPopiska.Y);
                for (int i = 0; i < _dragStructPopiska.sipka.Length; i++)
                {
                    _dragStructPopiska.sipka[i].X = _dragStructPopiska.sipka[i].X + (e.X - _dragStructPopiska.X);
                    _dragStructPopiska.sipka[i].Y = _dragStructPopiska.sipka[i].Y + (e.Y - _dragStructPopiska.Y);
                }
                _dragStructPopiska.X = e.X;
                _dragStructPopiska.Y = e.Y;
                prekreslitVse = true;
                this.Cursor = Cursors.SizeAll;
            }
            else if (_milnik)
            {
                ZkontrolujScrolovani(e.Y, dY);
                PosunVHorizontalnimSmeru(dX, datum);
                // The milestone preview is centred on the mouse horizontally; its vertical
                // position stays.
                _dragStructMilnik.obdelnik.X = e.X - _dragStructMilnik.obdelnik.Width / 2f;
                // The milestone shares _dragStruct with item drags for range checks: begin and end
                // are set to the mouse date before checking.
                if (dX != 0)
                {
                    _dragStruct.begin = datum;
                    _dragStruct.end = datum;
                    ZkontrolujRozsahKresleni(dX, datum);
                }
                prekreslitVse = true;
                this.Cursor = Cursors.SizeAll;
            }
            else if (_drag)
            {
                this.Cursor = Cursors.SizeAll;
                // The shift is the date difference since the previous move. Dates come in whole
                // units, so moving from Mar 5 to Mar 7 shifts begin and end by 2 days.
                _dragStruct.mouseStartDate = _dragStruct.mouseStartDateNext;
                TimeSpan posun = datum - _dragStruct.mouseStartDate;
                _dragStruct.begin = _dragStruct.begin + posun;
                _dragStruct.end = _dragStruct.end + posun;
                _dragStruct.mouseStartDateNext = datum;
                if (dX != 0)
                {
                    ZkontrolujRozsahKresleni(dX, datum);
                    RectangleF obdelnik = this.VypocetSouradnic(_dragStruct.mouseStartLine, _dragStruct.begin, _dragStruct.end);
                    // Only the band of the dragged row is invalidated, together with the date box
                    // below, instead of the whole control.
                    oblast = new Rectangle(0, (int)obdelnik.Y, Width, (int)obdelnik.Height);
                }
            }
            else if (_preruseni)
            {
                this.Cursor = Cursors.SizeAll;
                _dragStructPreruseni.mouseStartDate = _dragStructPreruseni.mouseStartDateNext;
                TimeSpan posun = datum - _dragStructPreruseni.mouseStartDate;
                _dragStructPreruseni.begin = _dragStructPreruseni.begin + posun;
                _dragStructPreruseni.end = _dragStructPreruseni.end + posun;
                _dragStructPreruseni.mouseStartDateNext = datum;
                if (dX != 0)
                {
                    ZkontrolujRozsahKresleniPreruseni(dX, datum);
                    RectangleF obdelnik = this.VypocetSouradnic(_dragStructPreruseni.mouseStartLine, _dragStructPreruseni.begin, _dragStructPreruseni.end);
                    oblast = new Rectangle(0, (int)obdelnik.Y, Width, (int)obdelnik.Height);
                }
            }
            else if (_resizeLeftP)
            {
                this.Cursor = Cursors.SizeWE;
                // The left edge cannot pass the right one, so begin is clamped to end.
                if (datum > _dragStructPreruseni.end)
                {
                    datum = _dragStructPreruseni.end;
                }
                _dragStructPreruseni.begin = datum;
                if (dX != 0)
                {
                    ZkontrolujRozsahKresleniPreruseni(dX, datum);
                    RectangleF obdelnik = this.VypocetSouradnic(_dragStructPreruseni.mouseStartLine, _dragStructPreruseni.begin, _dragStructPreruseni.end);
                    oblast = new Rectangle(0, (int)obdelnik.Y, Width, (int)obdelnik.Height);
                }
            }
            else if (_resizeRigtP)
            {
                this.Cursor = Cursors.SizeWE;
                // The right edge cannot pass the left one, so end is clamped to begin.
                if (datum < _dragStructPreruseni.begin)
                {
                    datum = _dragStructPreruseni.begin;
                }
                _dragStructPreruseni.end = datum;
                if (dX != 0)
                {
                    ZkontrolujRozsahKresleniPreruseni(dX, datum);
                    RectangleF obdelnik = this.VypocetSouradnic(_dragStructPreruseni.mouseStartLine, _dragStructPreruseni.begin, _dragStructPreruseni.end);
                    oblast = new Rectangle(0, (int)obdelnik.Y, Width, (int)obdelnik.Height);
                }
            }
            else if (_resizeLeft)
            {
                this.Cursor = Cursors.SizeWE;
                if (datum > _dragStruct.end)
                {
                    datum = _dragStruct.end;
                }
                _dragStruct.begin = datum;
                if (dX != 0)
                {
                    ZkontrolujRozsahKresleni(dX, datum);
                    RectangleF obdelnik = this.VypocetSouradnic(_dragStruct.mouseStartLine, _dragStruct.begin, _dragStruct.end);
                    oblast = new Rectangle(0, (int)obdelnik.Y, Width, (int)obdelnik.Height);
                }
            }
            else if (_resizeRigt)
            {
                this.Cursor = Cursors.SizeWE;
                if (datum < _dragStruct.begin)
                {
                    datum = _dragStruct.begin;
                }
                _dragStruct.end = datum;
                if (dX != 0)
                {
                    ZkontrolujRozsahKresleni(dX, datum);
                    RectangleF obdelnik = this.VypocetSouradnic(_dragStruct.mouseStartLine, _dragStruct.begin, _dragStruct.end);
                    oblast = new Rectangle(0, (int)obdelnik.Y, Width, (int)obdelnik.Height);
                }
            }
            else
            {
                // No gesture is active: subscribers are asked what lies under the cursor, and the
                // answer sets the hover flags read by the next press.
                MouseMoveEventArgs zasah = new MouseMoveEventArgs();
                zasah.Datum = datum;
                zasah.Line = radek;
                zasah.X = e.X;
                zasah.Y = e.Y;
                OnMouseHit(zasah);
                if (zasah.MouseHit == MouseMoveEventArgs.HIT.POPISKA)
                {
                    // Label and milestone hits set their flag without clearing others; all hover
                    // flags are cleared together only when the cursor is over nothing.
                    _canPopiska = true;
                }
                else if (zasah.MouseHit == MouseMoveEventArgs.HIT.MILNIK)
                {
                    _canmilnik = true;
                }
                else if (zasah.MouseHit == MouseMoveEventArgs.HIT.LEVY_OKRAJ)
                {
                    // An item edge shows the horizontal resize cursor and clears the interruption
                    // edge flags so an item resize wins.
                    this.Cursor = Cursors.SizeWE;
                    _canResizeLeft = true;
                    _canResizeLeftP = _canResizeRigtP = false;
                }
                else if (zasah.MouseHit == MouseMoveEventArgs.HIT.LEVY_OKRAJP)
                {
                    this.Cursor = Cursors.SizeWE;
                    _canResizeLeftP = true;
                    _canResizeRigt = _canResizeLeft = _canResizeRigtP = false;
                }
                else if (zasah.MouseHit == MouseMoveEventArgs.HIT.PRAVY_OKRAJ)
                {
                    this.Cursor = Cursors.SizeWE;
                    _canResizeRigt = true;
                    _canResizeLeftP = _canResizeRigtP = false;
                }
                else if (zasah.MouseHit == MouseMoveEventArgs.HIT.PRAVY_OKRAJP)
                {
                    this.Cursor = Cursors.SizeWE;
                    _canResizeRigtP = true;
                    _canResizeRigt = _canResizeLeft = _canResizeLeftP = false;
                }
                else if (zasah.MouseHit == MouseMoveEventArgs.HIT.VAZBA)
                {
                    _canVazba = true;
                }
                else if (zasah.MouseHit == MouseMoveEventArgs.HIT.PRERUSENI)
                {
                    // An interruption body clears both interruption edge flags, so a press moves
                    // it instead of resizing it.
                    _canPreruseni = true;
                    _canResizeLeftP = _canResizeRigtP = false;
                }
                else
                {
                    // Over nothing at all, every hover flag is cleared.
                    _canmilnik = _canVazba = _canPopiska = _canResizeRigt = _canResizeLeft = _canPreruseni = _canResizeLeftP = _canResizeRigtP = false;
                }
            }
            SizeF velikostInfa;
            // The date text is measured each time, because its length can change with the date
            // format.
            using (Graphics grp = CreateGraphics())
            {
                velikostInfa = grp.MeasureString(_aktualni_info, Control.DefaultFont);
            }
            // A box that shrinks in height leaves old pixels behind, so the whole control is
            // repainted.
            if (_aktualni_info_pozice.Height > Convert.ToInt32(velikostInfa.Height))
            {
                prekreslitVse = true;
            }
            // The width only grows, so the box does not jump left and right as the text length
            // changes.
            if (_aktualni_info_pozice.Width < Convert.ToInt32(velikostInfa.Width))
            {
                _aktualni_info_pozice.Width = Convert.ToInt32(velikostInfa.Width);
            }
            _aktualni_info_pozice.Height = Convert.ToInt32(velikostInfa.Height);
            // The box stays anchored to the top right corner of the control.
            _aktualni_info_pozice.X = Width - _aktualni_info_pozice.Width;
            _aktualni_info_pozice.Y = 0;
            if (prekreslitVse)
            {
                Invalidate();
                return;
            }
            // Without a full repaint, only the date box and the band of the current gesture, if
            // any, are invalidated.
            Invalidate(_aktualni_info_pozice);
            if (oblast.Width > 0)
            {
                Invalidate(oblast);
            }
        }

        [AspeSdilene.ModifyAttribute("PS", "18.3.2005", AspeSdilene.TypUpravy.Zmena, Popis = "")]
        private PopupMenu GenerujContextMenu(bool preruseni)
        {
            // General menu for an item or empty cell; the editing commands follow the write
            // permission, and the last command only closes the menu.
            PopupMenu menu = new PopupMenu();
            menu.MenuCommands.ExtraBackColor = Color.DarkBlue;
            menu.MenuCommands.ExtraFont = new Font("Arial", 10f, FontStyle.Bold);
            menu.MenuCommands.ExtraTextColor = Color.White;
            menu.MenuCommands.ExtraText = StringResource.LoadString("strCasovaOsa");
            MenuCommand nastaveniBarev = new MenuCommand(StringResource.LoadString("strNastaveniBarev"));
            menu.MenuCommands.Add(nastaveniBarev);
            nastaveniBarev.Click += new EventHandler(AkceNastaveniBarev);
            nastaveniBarev.Enabled = pravoZapisu;
            MenuCommand zalozPopis = new MenuCommand(StringResource.LoadString("strZalozPopis"));
            menu.MenuCommands.Add(zalozPopis);
            zalozPopis.Click += new EventHandler(AkceZalozPopisku);
            zalozPopis.Enabled = pravoZapisu;
            MenuCommand zalozPreruseni = new MenuCommand(StringResource.LoadString("strZalozPreruseni"));
            menu.MenuCommands.Add(zalozPreruseni);
            zalozPreruseni.Enabled = pravoZapisu;
            // Creating an interruption is possible only when the BefforeDragging subscriber marked
            // the spot with Preruseni, even with write permission.
            if (!preruseni)
            {
                zalozPreruseni.Enabled = false;
            }
            zalozPreruseni.Click += new EventHandler(AkceZalozPreruseni);
            // The closing entry has no handler; the leading ampersand gives it a keyboard
            // mnemonic.
            menu.MenuCommands.Add(new MenuCommand("&" + StringResource.LoadString("Navrat")));
            return menu;
        }

        private PopupMenu GenerujContextMenuPreruseni()
        {
            // Interruption menu: change and delete use predPopupPreruseni, and creating a label
            // uses predPopup.
            PopupMenu menu = new PopupMenu();
            menu.MenuCommands.ExtraBackColor = Color.DarkBlue;
            menu.MenuCommands.ExtraFont = new Font("Arial", 10f, FontStyle.Bold);
            menu.MenuCommands.ExtraTextColor = Color.White;
            menu.MenuCommands.ExtraText = StringResource.LoadString("strCasovaOsa");
            MenuCommand zmenit = new MenuCommand(StringResource.LoadString("strZmenitUdaje"));
            menu.MenuCommands.Add(zmenit);
            zmenit.Click += new EventHandler(AkceZmenitPreruseni);
            zmenit.Enabled = pravoZapisu;
            MenuCommand vymazat = new MenuCommand(StringResource.LoadString("strVymazatPreruseni"));
            menu.MenuCommands.Add(vymazat);
            vymazat.Click += new EventHandler(AkceZrusitPreruseni);
            vymazat.Enabled = pravoZapisu;
            MenuCommand zalozPopis = new MenuCommand(StringResource.LoadString("strZalozPopis"));
            menu.MenuCommands.Add(zalozPopis);
            zalozPopis.Click += new EventHandler(AkceZalozPopisku);
            zalozPopis.Enabled = pravoZapisu;
            menu.MenuCommands.Add(new MenuCommand("&" + StringResource.LoadString("Navrat")));
            return menu;
        }

        private PopupMenu GenerujContextMenuMilniku()
        {
            // Milestone menu with change and delete commands, both passing predPopupMilniky to
            // their events.
            PopupMenu menu = new PopupMenu();
            menu.MenuCommands.ExtraBackColor = Color.DarkBlue;
            menu.MenuCommands.ExtraFont = new Font("Arial", 10f, FontStyle.Bold);
            menu.MenuCommands.ExtraTextColor = Color.White;
            menu.MenuCommands.ExtraText = StringResource.LoadString("strMilniky");
            MenuCommand zmenit = new MenuCommand(StringResource.LoadString("strZmenitUdaje"));
            menu.MenuCommands.Add(zmenit);
            zmenit.Click += new EventHandler(AkceZmenitMilnik);
            zmenit.Enabled = pravoZapisu;
            MenuCommand vymazat = new MenuCommand(StringResource.LoadString("strVymazatMilnik"));
            menu.MenuCommands.Add(vymazat);
            vymazat.Click += new EventHandler(AkceZrusitMilnik);
            vymazat.Enabled = pravoZapisu;
            menu.MenuCommands.Add(new MenuCommand("&" + StringResource.LoadString("Navrat")));
            return menu;
        }

        private PopupMenu GenerujContextMenuPopisek()
        {
            // Label menu whose commands pass the label arguments saved on the right press.
            PopupMenu menu = new PopupMenu();
            menu.MenuCommands.ExtraBackColor = Color.DarkBlue;
            menu.MenuCommands.ExtraFont = new Font("Arial", 10f, FontStyle.Bold);
            menu.MenuCommands.ExtraTextColor = Color.White;
            menu.MenuCommands.ExtraText = StringResource.LoadString("strPopisky");
            MenuCommand zmenit = new MenuCommand(StringResource.LoadString("strZmenitUdaje"));
            menu.MenuCommands.Add(zmenit);
            zmenit.Click += new EventHandler(AkceZmenitPopisku);
            zmenit.Enabled = pravoZapisu;
            MenuCommand vymazat = new MenuCommand(StringResource.LoadString("strVymazatPopis"));
            menu.MenuCommands.Add(vymazat);
            vymazat.Click += new EventHandler(AkceZrusitPopisku);
            vymazat.Enabled = pravoZapisu;
            menu.MenuCommands.Add(new MenuCommand("&" + StringResource.LoadString("Navrat")));
            return menu;
        }

        private PopupMenu GenerujContextMenuVazeb()
        {
            // Link menu whose commands pass the saved mouse arguments of the right press.
            PopupMenu menu = new PopupMenu();
            menu.MenuCommands.ExtraBackColor = Color.DarkBlue;
            menu.MenuCommands.ExtraFont = new Font("Arial", 10f, FontStyle.Bold);
            menu.MenuCommands.ExtraTextColor = Color.White;
            menu.MenuCommands.ExtraText = StringResource.LoadString("strVazby");
            MenuCommand zmenit = new MenuCommand(StringResource.LoadString("strZmenitUdaje"));
            menu.MenuCommands.Add(zmenit);
            zmenit.Click += new EventHandler(AkceZmenitVazbu);
            zmenit.Enabled = pravoZapisu;
            MenuCommand vymazat = new MenuCommand(StringResource.LoadString("strVymazatVazbu"));
            menu.MenuCommands.Add(vymazat);
            vymazat.Click += new EventHandler(AkceZrusitVazbu);
            vymazat.Enabled = pravoZapisu;
            menu.MenuCommands.Add(new MenuCommand("&" + StringResource.LoadString("Navrat")));
            return menu;
        }

        [AspeSdilene.ModifyAttribute("PS", "21.3.2005", AspeSdilene.TypUpravy.Zmena, Popis = "")]
        private void AkceNastaveniBarev(object sender, EventArgs e)
        {
            // Each menu action only raises its event with the arguments saved when the menu
            // opened; any editing happens in the subscriber.
            if (OnZmenBarvu != null)
            {
                OnZmenBarvu(this, predPopup);
            }
        }

        private void AkceNastaveniBarevPreruseni(object sender, EventArgs e)
        {
            if (OnZmenBarvuPreruseni != null)
            {
                OnZmenBarvuPreruseni(this, predPopupPreruseni);
            }
        }

        [AspeSdilene.ModifyAttribute("PS", "30.3.2005", AspeSdilene.TypUpravy.Zmena, Popis = "")]
        private void AkceZalozPopisku(object sender, EventArgs e)
        {
            // Creating a label uses the item arguments saved for the general menu.
            if (OnZalozPopisku != null)
            {
                OnZalozPopisku(this, predPopup);
            }
        }

        [AspeSdilene.ModifyAttribute("PS", "1.4.2005", AspeSdilene.TypUpravy.Zmena, Popis = "")]
        private void AkceZmenitPopisku(object sender, EventArgs e)
        {
            // Change and delete of a label pass the arguments saved when the label menu was
            // opened.
            if (OnZmenPopisku != null)
            {
                OnZmenPopisku(this, predPopupPopisky);
            }
        }

        [AspeSdilene.ModifyAttribute("PS", "1.4.2005", AspeSdilene.TypUpravy.Zmena, Popis = "")]
        private void AkceZrusitPopisku(object sender, EventArgs e)
        {
            if (OnZrusPopisku != null)
            {
                OnZrusPopisku(this, predPopupPopisky);
            }
        }

        private void AkceZalozMilnik(object sender, EventArgs e)
        {
            if (OnZalozMilnik != null)
            {
                OnZalozMilnik(this, predPopup);
            }
        }

        private void AkceZmenitMilnik(object sender, EventArgs e)
        {
            if (OnZmenMilnik != null)
            {
                OnZmenMilnik(this, predPopupMilniky);
            }
        }

        private void AkceZrusitMilnik(object sender, EventArgs e)
        {
            if (OnZrusMilnik != null)
            {
                OnZrusMilnik(this, predPopupMilniky);
            }
        }

        private void AkceZmenitPreruseni(object sender, EventArgs e)
        {
            // Change and delete of an interruption pass the arguments saved from the interruption
            // press.
            if (OnZmenPreruseni != null)
            {
                OnZmenPreruseni(this, predPopupPreruseni);
            }
        }

        private void AkceZrusitPreruseni(object sender, EventArgs e)
        {
            if (OnZrusPreruseni != null)
            {
                OnZrusPreruseni(this, predPopupPreruseni);
            }
        }

        private void AkceZalozPreruseni(object sender, EventArgs e)
        {
            // Creating an interruption passes the item arguments from the general menu.
            if (OnZalozPreruseni != null)
            {
                OnZalozPreruseni(this, predPopup);
            }
        }

        [AspeSdilene.ModifyAttribute("PS", "15.4.2005", AspeSdilene.TypUpravy.Zmena, Popis = "")]
        private void AkceZmenitVazbu(object sender, EventArgs e)
        {
            // Change and delete of a link receive the mouse position of the right press, not a
            // link object.
            if (OnZmenVazbu != null)
            {
                OnZmenVazbu(this, predPopupVazby);
            }
        }

        [AspeSdilene.ModifyAttribute("PS", "15.4.2005", AspeSdilene.TypUpravy.Zmena, Popis = "")]
        private void AkceZrusitVazbu(object sender, EventArgs e)
        {
            if (OnZrusVazbu != null)
            {
                OnZrusVazbu(this, predPopupVazby);
            }
        }

        [AspeSdilene.ModifyAttribute("PS", "22.3.2005", AspeSdilene.TypUpravy.Zmena, Popis = "")]
        private void ZalozVazbu(object sender, EventArgs e)
        {
            // Sets the request that turns the next left press into a new link gesture.
            _canVazbaNew = true;
        }

        private void CasovaOsa_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Posune zobrazeni tak, aby bylo videt zadane datum
        /// </summary>
        public void SkocNaDatum(DateTime datum)
        {
            // Dates before the earliest allowed start are raised to it.
            if (datum < PrechodnaData.Zahajeni_Min)
            {
                datum = PrechodnaData.Zahajeni_Min;
            }
            // The latest start keeps a whole window before the latest allowed end, plus 5 days:
            // with 50 visible days and a maximum of Dec 31, the start is capped at Nov 16.
            DateTime posledniZacatek = PrechodnaData.Dokonceni_Max.AddDays(-(PosledniViditelny - PrvniViditelny).Days);
            if (datum > posledniZacatek.AddDays(5))
            {
                datum = posledniZacatek.AddDays(5);
            }
            // The view begins one day earlier, so the target date is shown in the second column
            // rather than at the very edge.
            PrvniViditelny = datum.AddDays(-1);
        }

        private void CasovaOsa_Click(object sender, EventArgs e)
        {
            // A click counts only when the last mouse position lies strictly inside the date box.
            if (mouseXold > _aktualni_info_pozice.X && mouseXold < _aktualni_info_pozice.X + _aktualni_info_pozice.Width
                && mouseYold > _aktualni_info_pozice.Y && mouseYold < _aktualni_info_pozice.Y + _aktualni_info_pozice.Height)
            {
                DatetimeForm formular = new DatetimeForm();
                // The dialog opens under the date box at the right edge of the control.
                Point bod = PointToScreen(new Point(Width - formular.Width, 0));
                formular.Top = bod.Y + VyskaRadku - 2;
                formular.Left = bod.X;
                // Starts at the day after the first visible date, the date that the jump below
                // puts in the second column.
                formular.SelectedDateTime = PrvniViditelny.AddDays(1);
                if (formular.ShowDialog() == DialogResult.OK)
                {
                    DateTime vybrane = formular.SelectedDateTime;
                    // The same clamping as SkocNaDatum keeps the chosen date inside the allowed
                    // range.
                    if (vybrane < PrechodnaData.Zahajeni_Min)
                    {
                        vybrane = PrechodnaData.Zahajeni_Min;
                    }
                    DateTime posledniZacatek = PrechodnaData.Dokonceni_Max.AddDays(-(PosledniViditelny - PrvniViditelny).Days);
                    if (vybrane > posledniZacatek.AddDays(5))
                    {
                        vybrane = posledniZacatek.AddDays(5);
                    }
                    PrvniViditelny = vybrane.AddDays(-1);
                }
            }
        }

        #endregion

        #region Dyrygent udalosti


        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event OnBeforePaintRaster
        /// (udalost vyvolana po vymazani pozadi zobrazovaci plochy)
        /// </summary>
        /// <param name="e">vstupní parametr delegáta</param>
        /// <param name="zmenaRadku">vstupní parametr delegáta</param>
        public delegate void PaintEventHandlerZmenaRadku(object sender, PaintEventArgs e, bool zmenaRadku);
        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event DraggingCancelEventHandler
        /// (udalost vyvolana pri tahnuti akticniho prvku v harmonogramu mysi (vcetne prazdnych bunek)
        /// udalost proveditelna jen pokud je pozvoleno pretahovani prelapanych prvku)
        /// </summary>
        /// <param name="e">vstupní parametr delegáta</param>
        public delegate void DraggingCancelEventHandler(object sender, DraggingCancelEventArgs e);
        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event DraggingPreruseniCancelEventHandler
        /// (udalost vyvolana pri tahnuti prerusenim v harmonogramu mysi)
        /// </summary>
        /// <param name="e">vstupní parametr delegáta</param>
        public delegate void DraggingPreruseniCancelEventHandler(object sender, DraggingPreruseniCancelEventArgs e);
        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event DraggingPopiskyCancelEventHandler
        /// (udalost vyvolana pri tahnuti popisku v harmonogramu mysi)
        /// </summary>
        /// <param name="e">vstupní parametr delegáta</param>
        public delegate void DraggingPopiskyCancelEventHandler(object sender, DraggingPopiskyCancelEventArgs e);
        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event DraggingMilnikyCancelEventHandler
        /// (udalost vyvolana pri tahnuti milnikuv v harmonogramu mysi)
        /// </summary>
        /// <param name="e">vstupní parametr delegáta</param>
        public delegate void DraggingMilnikyCancelEventHandler(object sender, DraggingMilnikyCancelEventArgs e);
        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event DraggingVazbyCancelEventHandler
        /// (udalost vyvolana pri tahnuti vazbu v harmonogramu mysi)
        /// </summary>
        /// <param name="e">vstupní parametr delegáta</param>
        public delegate void DraggingVazbyCancelEventHandler(object sender, DraggingVazbyCancelEventArgs e);
        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event DraggingVazbyEventHandler
        /// (udalost vyvolana po tahnuti vazby v harmonogramu mysi)
        /// </summary>
        /// <param name="e">vstupní parametr delegáta</param>
        public delegate void DraggingVazbyEventHandler(object sender, DraggingVazbyEventArgs e);
        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event DraggingEventHandler
        /// (udalost vyvolana po pretahnuti prvku v harmonogramu mysi)
        /// </summary>
        /// <param name="e">vstupní parametr delegáta</param>
        public delegate void DraggingEventHandler(object sender, DraggingEventArgs e);
        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event DraggingPreruseniEventHandler
        /// (udalost vyvolana po pretahnuti preruseni v harmonogramu mysi)
        /// </summary>
        /// <param name="e">vstupní parametr delegáta</param>
        public delegate void DraggingPreruseniEventHandler(object sender, DraggingPreruseniEventArgs e);
        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event MouseHitEventHandler
        /// (udalost vyvolana pri pohybu mysi v harmonogramu)
        /// </summary>
        /// <param name="e">vstupní parametr delegáta</param>
        public delegate void MouseHitEventHandler(object sender, MouseMoveEventArgs e);

        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event OnZmenBarvu
        /// (udalost vyvolana pri stisknuti prave mysi a volbe v contextovem menu "Barva nerannych/prerusenych prvku")
        /// </summary>
        /// <param name="prvek">prvek, ktery se meni</param>
        public delegate void ZmenBarvu(object zdroj, DraggingCancelEventArgs prvek);
        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event OnZmenBarvuPreruseni
        /// </summary>
        /// <param name="prvek">preruseni, ktere se meni</param>
        public delegate void ZmenBarvuPreruseni(object zdroj, DraggingPreruseniCancelEventArgs prvek);
        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event OnZmenPreruseni
        /// (udalost vyvolana pri stisknuti prave mysi a volbe v contextovem menu "Zmenit preruseni" - rozsirene menu)
        /// </summary>
        /// <param name="prvek">preruseni, ktere se meni</param>
        public delegate void ZmenPreruseni(object zdroj, DraggingPreruseniCancelEventArgs prvek);
        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event OnZrusPreruseni
        /// (udalost vyvolana pri stisknuti prave mysi a volbe v contextovem menu "Vymazat preruseni" - rozsirene menu)
        /// </summary>
        /// <param name="prvek">preruseni, ktere se ruší</param>
        public delegate void ZrusPreruseni(object zdroj, DraggingPreruseniCancelEventArgs prvek);
        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event OnZalozPreruseni 
        /// (udalost vyvolana pri stisknuti prave mysi a volbe v contextovem menu "Zalozit preruseni" - rozsirene menu)
        /// </summary>
        /// <param name="prvek">prvek pod mysi</param>
        public delegate void ZalozPreruseni(object zdroj, DraggingCancelEventArgs prvek);
        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event OnZalozPopisku
        /// (udalost vyvolana pri stisknuti prave mysi a volbe v contextovem menu "Zalozit popisek" - rozsirene menu)
        /// </summary>
        /// <param name="prvek">prvek pod mysi</param>
        public delegate void ZalozPopisku(object zdroj, DraggingCancelEventArgs prvek);
        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event OnZmenPopisku 
        /// (udalost vyvolana pri stisknuti prave mysi a volbe v contextovem menu "Zmenit popisek" - rozsirene menu)
        /// </summary>
        /// <param name="prvek">popisek, ktery se meni</param>
        public delegate void ZmenPopisku(object zdroj, DraggingPopiskyCancelEventArgs prvek);
        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event OnZrusPopisku
        /// (udalost vyvolana pri stisknuti prave mysi a volbe v contextovem menu "Zrusit popisek" - rozsirene menu)
        /// </summary>
        /// <param name="prvek">popisek, ktery se ruší</param>
        public delegate void ZrusPopisku(object zdroj, DraggingPopiskyCancelEventArgs prvek);
        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event OnZalozMilnik
        /// (udalost vyvolana pri stisknuti prave mysi a volbe v contextovem menu "Zalozit milnik" - rozsirene menu)
        /// </summary>
        /// <param name="prvek">prvek pod mysi</param>
        public delegate void ZalozMilnik(object zdroj, DraggingCancelEventArgs prvek);
        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event OnZmenMilnik
        /// (udalost vyvolana pri stisknuti prave mysi a volbe v contextovem menu "Zmenit milnik" - rozsirene menu)
        /// </summary>
        /// <param name="prvek">milnik, ktery se meni</param>
        public delegate void ZmenMilnik(object zdroj, DraggingMilnikyCancelEventArgs prvek);
        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event OnZrusMilnik
        /// (udalost vyvolana pri stisknuti prave mysi a volbe v contextovem menu "Zrusit milnik" - rozsirene menu)
        /// </summary>
        /// <param name="prvek">milnik, ktery se ruší</param>
        public delegate void ZrusMilnik(object zdroj, DraggingMilnikyCancelEventArgs prvek);
        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event OnZrusVazbu
        /// (udalost vyvolana pri stisknuti prave mysi a volbe v contextovem menu "Zrusit vazbu" - rozsirene menu)
        /// </summary>
        /// <param name="prvek">prvek, ktery se ruší</param>
        public delegate void ZrusVazbu(object zdroj, MouseEventArgs prvek);
        /// <summary>
        /// Demel, ktery definuje datovy typ: delegat(udalost) pro event OnZmenVazbu
        /// (udalost vyvolana pri stisknuti prave mysi a volbe v contextovem menu "Zmenit vazbu" - rozsirene menu)
        /// </summary>
        /// <param name="prvek">prvek, ktery se ruší</param>
        public delegate void ZmenVazbu(object zdroj, MouseEventArgs prvek);
        #endregion Deklarace delegatu

        #region Vlastni udalosti
        /// <summary>
        /// Udalost vyvolana po zmene poctu (rozsahu??) hlavicky
        /// </summary>
        private EventHandler onPocetRadkuHlavickyChanged;
        /// <summary>
        /// Udalost vyvolana po zmene poctu (rozsahu??) hlavicky
        /// </summary>
        public event EventHandler PocetRadkuHlavickyChanged
        {
            // Raised by OnPocetRadkuHlavickyChanged after each row count assignment that does not
            // throw.
            add { onPocetRadkuHlavickyChanged += value; }
            remove { onPocetRadkuHlavickyChanged -= value; }
        }

        /// <summary>
        /// Udalost vyvolana po stisknuti leveho tlacitka mysi (na harmonogramu)
        /// </summary>
        private DraggingCancelEventHandler onDragging;
        /// <summary>
        /// Udalost vyvolana po stisknuti leveho tlacitka mysi (on control)
        /// </summary>
        public event DraggingCancelEventHandler BefforeDragging
        {
            // Stored in onDragging; OnDragging stops at the first subscriber that cancels, so
            // subscription order matters.
            add { onDragging += value; }
            remove { onDragging -= value; }
        }

        /// <summary>
        /// Udalost vyvolana po stisknuti leveho tlacitka mysi (na harmonogramu)
        /// </summary>
        private DraggingPreruseniCancelEventHandler onDraggingPreruseni;
        /// <summary>
        /// Udalost vyvolana po stisknuti leveho tlacitka mysi (na harmonogramu)
        /// </summary>
        public event DraggingPreruseniCancelEventHandler BefforeDraggingPreruseni
        {
            // Asked on interruption presses and right-clicks; the first cancelling subscriber ends
            // the call chain.
            add { onDraggingPreruseni += value; }
            remove { onDraggingPreruseni -= value; }
        }

        /// <summary>
        /// Udalost vyvolana po stisknuti leveho tlacitka mysi (na harmonogramu), 
        /// pokud je mys na konci prvku a bylo vyvolano BefforeDragging 
        /// </summary>
        private DraggingCancelEventHandler onResizing;
        /// <summary>
        /// Udalost vyvolana po stisknuti leveho tlacitka mysi (on control)
        /// </summary>
        public event DraggingCancelEventHandler BefforeResize
        {
            // Raised when an item edge is grabbed; JakaCast tells handlers which edge.
            add { onResizing += value; }
            remove { onResizing -= value; }
        }
        /// <summary>
        /// Udalost vyvolana po stisknuti leveho tlacitka mysi (na harmonogramu), 
        /// pokud je mys na konci prvku a bylo vyvolano BefforeDragging 
        /// </summary>
        private DraggingPreruseniCancelEventHandler onResizingPreruseni;
        /// <summary>
        /// Udalost vyvolana po stisknuti leveho tlacitka mysi (on control)
        /// </summary>
        public event DraggingPreruseniCancelEventHandler BefforeResizePreruseni
        {
            // Raised when an interruption edge is grabbed, with the first cancel ending the chain.
            add { onResizingPreruseni += value; }
            remove { onResizingPreruseni -= value; }
        }

        /// <summary>
        /// Udalost vyvolana po stisknuti leveho tlacitka mysi (na harmonogramu)
        /// </summary>
        private DraggingPopiskyCancelEventHandler onDraggingPopisky;
        /// <summary>
        /// Udalost vyvolana po stisknuti leveho tlacitka mysi (na harmonogramu)
        /// </summary>
        public event DraggingPopiskyCancelEventHandler BefforeDraggingPopisky
        {
            // Asked on label presses and right-clicks; handlers fill the label's rectangle, arrow
            // and code.
            add { onDraggingPopisky += value; }
            remove { onDraggingPopisky -= value; }
        }

        /// <summary>
        /// Udalost vyvolana po stisknuti leveho tlacitka mysi (na harmonogramu)
        /// </summary>
        private DraggingMilnikyCancelEventHandler onDraggingMilniky;
        /// <summary>
        /// Udalost vyvolana po stisknuti leveho tlacitka mysi (na harmonogramu)
        /// </summary>
        public event DraggingMilnikyCancelEventHandler BefforeDraggingMilniky
        {
            // Asked on milestone presses and right-clicks; handlers fill the rectangle and code.
            add { onDraggingMilniky += value; }
            remove { onDraggingMilniky -= value; }
        }

        /// <summary>
        /// Udalost vyvolana po stisknuti leveho tlacitka mysi (na harmonogramu)
        /// </summary>
        private DraggingVazbyCancelEventHandler onDraggingVazby;
        /// <summary>
        /// Udalost vyvolana po stisknuti leveho tlacitka mysi (na harmonogramu)
        /// </summary>
        public event DraggingVazbyCancelEventHandler BefforeDraggingVazby
        {
            // Asked both when a link starts and when it is released, each time to find the item
            // under the mouse.
            add { onDraggingVazby += value; }
            remove { onDraggingVazby -= value; }
        }

        /// <summary>
        /// Udalost vyvolana po uvolneni vazby v harmonogramu
        /// </summary>
        private DraggingVazbyEventHandler onDraggedVazby;
        /// <summary>
        /// Udalost vyvolana v harmonogramu po uvolneni vazby
        /// </summary>
        public event DraggingVazbyEventHandler AfterDraggingVazby
        {
            // Raised only when both ends of a new link lie on items.
            add { onDraggedVazby += value; }
            remove { onDraggedVazby -= value; }
        }

        /// <summary>
        /// Udalost vyvolana po uvolneni popisku v harmonogramu
        /// </summary>
        private DraggingPopiskyCancelEventHandler onDraggedPopisky;
        /// <summary>
        /// Udalost vyvolana po uvolneni popisku v harmonogramu
        /// </summary>
        public event DraggingPopiskyCancelEventHandler AfterDraggingPopisky
        {
            // Raised when a label drag ends, with the arrow tip as the new position.
            add { onDraggedPopisky += value; }
            remove { onDraggedPopisky -= value; }
        }

        /// <summary>
        /// Udalost vyvolana po uvolneni milniku v harmonogramu
        /// </summary>
        private DraggingMilnikyCancelEventHandler onDraggedMilniky;
        /// <summary>
        /// Udalost vyvolana v harmonogramu po uvolneni milniku
        /// </summary>
        public event DraggingMilnikyCancelEventHandler AfterDraggingMilniky
        {
            // Raised after a milestone drag or after a date typed in the milestone dialog.
            add { onDraggedMilniky += value; }
            remove { onDraggedMilniky -= value; }
        }

        /// <summary>
        /// Udalost vyvolana v harmonogramu po uvolneni tazeneho prerusenia
        /// </summary>
        private DraggingPreruseniEventHandler onDraggedPreruseni;
        /// <summary>
        /// Udalost vyvolana v harmonogramu po uvolneni tazeneho prerusenia
        /// </summary>
        public event DraggingPreruseniEventHandler AfterDraggingPreruseni
        {
            // Raised when a whole interruption has been moved.
            add { onDraggedPreruseni += value; }
            remove { onDraggedPreruseni -= value; }
        }


        /// <summary>
        /// Udalost vyvolana po uvolneni stisknuteho tlacitka mysi v harmonogramu
        /// </summary>
        private DraggingEventHandler onDragged;
        /// <summary>
        /// Udalost vyvolana v harmonogramu po pretahnuti
        /// </summary>
        public event DraggingEventHandler AfterDragging
        {
            // Raised when an item drag ends, with the shifted interval and the starting row.
            add { onDragged += value; }
            remove { onDragged -= value; }
        }

        /// <summary>
        /// Udalost vyvolana v harmonogramu po uvolneni tazeneho prerusenia
        /// </summary>
        public event DraggingPreruseniEventHandler AfterDraggingPrerusenni
        {
            // Shares onDraggedPreruseni with AfterDraggingPreruseni, so both names reach the same
            // handler list.
            add { onDraggedPreruseni += value; }
            remove { onDraggedPreruseni -= value; }
        }

        /// <summary>
        /// Udalost vyvolana po uvolneni stisknuteho tlacitka mysi v harmonogramu
        /// </summary>
        private DraggingEventHandler onResized;
        /// <summary>
        /// Udalost vyvolana v harmonogramu po pretahnuti
        /// </summary>
        public event DraggingEventHandler AfterResize
        {
            // Raised after an edge resize by mouse or by the date dialog of the right button.
            add { onResized += value; }
            remove { onResized -= value; }
        }
        /// <summary>
        /// Udalost vyvolana v harmonogramu po uvolneni stisknuteho tlacitka mysi
        /// </summary>
        private DraggingPreruseniEventHandler onResizedPreruseni;
        /// <summary>
        /// Udalost vyvolana v harmonogramu po pretahnuti
        /// </summary>
        public event DraggingPreruseniEventHandler AfterResizePreruseni
        {
            // Raised when an interruption edge resize ends.
            add { onResizedPreruseni += value; }
            remove { onResizedPreruseni -= value; }
        }


        /// <summary>
        /// Udalost vyvolana v harmonogramu po pohybu mysi
        /// </summary>
        private MouseHitEventHandler onMouseHit;
        /// <summary>
        /// Udalost vyvolana v harmonogramu po pohybu mysi
        /// </summary>
        public event MouseHitEventHandler MouseHit
        {
            // Raised on every move without an active gesture; the handler's answer decides the
            // hover flags and cursor.
            add { onMouseHit += value; }
            remove { onMouseHit -= value; }
        }

        /// <summary>
        /// Udalost vyvolana po vymazani pozadi zobrazovaci plochy
        /// </summary>
        private PaintEventHandlerZmenaRadku onBeforePaintRaster;
        /// <summary>
        /// Udalost vyvolana po vymazani pozadi zobrazovaci plochy
        /// </summary>
        public event PaintEventHandlerZmenaRadku BeforePaintRaster
        {
            // Raised at the start of each paint, before the header is drawn, with the row-change
            // flag.
            add { onBeforePaintRaster += value; }
            remove { onBeforePaintRaster -= value; }
        }
        /// <summary>
        /// Udalost vyvolana po vykresleni zakladniho rastru (pismo pozadi, radky)
        /// </summary>
        private PaintEventHandler onAfterPaintRaster;
        /// <summary>
        /// Udalost vyvolana po vykresleni zakladniho rastru (pismo pozadi, radky) 
        /// </summary>
        public event PaintEventHandler AfterPaintRaster
        {
            // Raised after the header is drawn and before the date box and gesture preview are
            // drawn over it.
            add { onAfterPaintRaster += value; }
            remove { onAfterPaintRaster -= value; }
        }
        /// <summary>
        /// Udalost vyvolana po vyvolani contextoveho okna - zalozeni popisku
        /// (prava mys + klavesove zkratky)
        /// </summary>
        public event ZalozPopisku OnZalozPopisku = null;

        /// <summary>
        /// Udalost vyvolana po vyvolani contextoveho okna - zmeny popisku
        /// (prava mys + klavesove zkratky)
        /// </summary>
        public event ZmenPopisku OnZmenPopisku = null;

        /// <summary>
        /// Udalost vyvolana po vyvolani contextoveho okna - zruseni popisku
        /// (prava mys + klavesove zkratky)
        /// </summary>
        public event ZrusPopisku OnZrusPopisku = null;

        /// <summary>
        /// Udalost vyvolana po vyvolani contextoveho okna - zalozeni milniku
        /// (prava mys + klavesove zkratky)
        /// </summary>
        public event ZalozMilnik OnZalozMilnik = null;

        /// <summary>
        /// Udalost vyvolana po vyvolani contextoveho okna - zmeny milniku
        /// (prava mys + klavesove zkratky)
        /// </summary>
        public event ZmenMilnik OnZmenMilnik = null;

        /// <summary>
        /// Udalost vyvolana po vyvolani contextoveho okna - zruseni milniku
        /// (prava mys + klavesove zkratky)
        /// </summary>
        public event ZrusMilnik OnZrusMilnik = null;

        /// <summary>
        /// Udalost vyvolana po vyvolani contextoveho okna - zalozeni preruseni
        /// (prava mys + klavesove zkratky)
        /// </summary>
        public event ZalozPreruseni OnZalozPreruseni = null;

        /// <summary>
        /// Udalost vyvolana po vyvolani contextoveho okna - zmeny preruseni
        /// (prava mys + klavesove zkratky)
        /// </summary>
        public event ZmenPreruseni OnZmenPreruseni = null;

        /// <summary>
        /// Udalost vyvolana po vyvolani contextoveho okna - zruseni preruseni
        /// (prava mys + klavesove zkratky)
        /// </summary>
        public event ZrusPreruseni OnZrusPreruseni = null;

        /// <summary>
        /// Udalost vyvolana po vyvolani contextoveho okna - zruseni vazby
        /// (prava mys + klavesove zkratky)
        /// </summary>
        public event ZrusVazbu OnZrusVazbu = null;


        /// <summary>
        /// Udalost vyvolana po vyvolani contextoveho okna - zmena vazby
        /// (prava mys + klavesove zkratky)
        /// </summary>
        public event ZmenVazbu OnZmenVazbu = null;

        /// <summary>
        /// Udalost vyvolana po vyvolani contextoveho okna - zmena barvy
        /// (prava mys + klavesove zkratky)
        /// </summary>
        public event ZmenBarvu OnZmenBarvu = null;
     
        /// <summary>
        /// Udalost vyvolana po vyvolani contextoveho okna - zmena barvy preruseni
        /// (prava mys + klavesove zkratky)
        /// </summary>
        public event ZmenBarvuPreruseni OnZmenBarvuPreruseni = null;

        #endregion vlastni udalosti
    }
}
