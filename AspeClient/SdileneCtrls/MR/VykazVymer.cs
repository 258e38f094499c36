/*
 * Shows a bill-of-quantities editor and a supplements panel side by side in a SplitContainer and
 * exposes both as one control. Most public members forward straight to one child: editor settings
 * go to VykazVymerEdit, while quantities, checks, saving and quantity events go to
 * VykazVymerDodatky. The state they share is the statement XML. Setting _Vymera pushes it to both
 * children, and each editor change or supplements item change copies the editor's current XML into
 * the supplements' _VymeraPol. The quantity-type change is re-raised only while
 * _ZakazatUdalostiNaComboTypMnozstvi is false.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeSdilene.Enums;

namespace AspeClient.SdileneCtrls.MR
{
    /// <summary>
    /// Výkaz výměr položky rozpočtu s dodatky (záložka VV panelu položky): vlevo editor výkazu položky
    /// (VykazVymerEdit, text výkazu je _Vymera), vpravo dodatky položky (VykazVymerDodatky) s výběrem typu množství
    /// (DodatkyTypMnozstvi). Množství a události dodatků (původní, fakturovatelné, proveditelné množství, započitatelnost,
    /// reklamace) jsou ty z VykazVymerDodatky; počet desetinných míst a proměnné výkazu ty z editoru.
    /// Napsáno podle volajících (029 ucPRUdaje, ucPRUdajeBindings, frmVykazVymer).
    /// </summary>
    public class VykazVymer : AspeBaseControl
    {
        public delegate void dodatkyComboMnozstviChanged(object sender, EventArgs e);

        /// <summary>Změna typu množství v dodatcích (mimo plnění pole zevnitř: _ZakazatUdalostiNaComboTypMnozstvi).</summary>
        public event dodatkyComboMnozstviChanged ComboMnozstviChanged;
        /// <summary>Text výkazu výměr položky se změnil.</summary>
        public event EventHandler _VymeraChanged;

        /// <summary>
        /// Panel1 holds the editor and Panel2 the supplements; SplitterDistance is the left width
        /// exposed as sirkaLevehoPanelu.
        /// </summary>
        private readonly SplitContainer splitContainer1;
        private readonly VykazVymerEdit vykazVymerEdit;
        private readonly VykazVymerDodatky vykazVymerDodatky;

        /// <summary>Plní-li se pole typu množství zvenku, jeho změna se nehlásí.</summary>
        public bool _ZakazatUdalostiNaComboTypMnozstvi;

        public VykazVymer()
        {
            splitContainer1 = new SplitContainer();
            vykazVymerEdit = new VykazVymerEdit();
            vykazVymerDodatky = new VykazVymerDodatky();
            // Layout is suspended while the children are docked and wired. It is resumed with
            // false, so no layout pass is forced at that point.
            splitContainer1.SuspendLayout();
            SuspendLayout();

            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Name = "splitContainer1";
            vykazVymerEdit.Dock = DockStyle.Fill;
            vykazVymerEdit.Name = "VykazVymerEdit";
            vykazVymerDodatky.Dock = DockStyle.Fill;
            vykazVymerDodatky.Name = "VykazVymerDodatky";
            splitContainer1.Panel1.Controls.Add(vykazVymerEdit);
            splitContainer1.Panel2.Controls.Add(vykazVymerDodatky);

            // These three subscriptions carry all traffic between the children. Without them the
            // supplements would keep a stale statement and the outer events would never fire.
            vykazVymerEdit.VymeraChanged += new VykazVymerEdit.VymeraChangedHandler(vykazVymerEdit_VymeraChanged);
            vykazVymerDodatky.ComboMnozstviChanged += new VykazVymerDodatky.comboMnozstviChanged(vykazVymerDodatky_ComboMnozstviChanged);
            vykazVymerDodatky._PozicePolozkyChanged += new EventHandler(vvDodatky__PolozkaChanged);

            Controls.Add(splitContainer1);
            Name = "VykazVymer";
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>Editor výkazu výměr položky.</summary>
        [Browsable(false)]
        public VykazVymerEdit VykazVymerEdit
        {
            get { return vykazVymerEdit; }
        }

        /// <summary>Dodatky položky.</summary>
        [Browsable(false)]
        public VykazVymerDodatky VykazVymerDodatky
        {
            get { return vykazVymerDodatky; }
        }

        /// <summary>Pole typu množství dodatků.</summary>
        [Browsable(false)]
        public ASPEdbCombo DodatkyTypMnozstvi
        {
            // Returns the supplements' own combo instance, so settings made through it act on the
            // live control.
            get { return vykazVymerDodatky.comboBox1; }
        }

        /// <summary>Šířka levé části (editoru výkazu); panel položky si ji pamatuje.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int sirkaLevehoPanelu
        {
            get { return splitContainer1.SplitterDistance; }
            set
            {
                // Values outside 1 to Width-1 are silently ignored. For example, with a 600-pixel
                // container, both 0 and 600 leave the splitter where it is, and while the
                // container is still zero wide every value is dropped.
                if (value > 0 && value < splitContainer1.Width)
                    splitContainer1.SplitterDistance = value;
            }
        }

        /// <summary>Text výkazu výměr položky (XML); prázdný výkaz je Znacky.XMLEmpty.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _Vymera
        {
            get
            {
                // Null or empty editor XML is reported as Znacky.XMLEmpty, so the getter never
                // returns an empty string.
                string xml = vykazVymerEdit.Xml;
                return string.IsNullOrEmpty(xml) ? Znacky.XMLEmpty : xml;
            }
            set
            {
                // The same normalised XML goes to both children, so the supplements receive
                // exactly the text given to the editor.
                string xml = string.IsNullOrEmpty(value) ? Znacky.XMLEmpty : value;
                vykazVymerEdit.Xml = xml;
                vykazVymerDodatky._VymeraPol = xml;
            }
        }

        private void vykazVymerEdit_VymeraChanged(object sender, EventArgs e)
        {
            // Reading back through _Vymera passes an empty editor on as Znacky.XMLEmpty. The
            // supplements are updated before outside handlers run, so those handlers see current
            // data.
            vykazVymerDodatky._VymeraPol = _Vymera;
            if (_VymeraChanged != null)
                _VymeraChanged(this, e);
        }

        private void vykazVymerDodatky_ComboMnozstviChanged(object sender, EventArgs e)
        {
            // The flag filters only this re-raised event. The sender passed on is the one from the
            // supplements, not this control.
            if (!_ZakazatUdalostiNaComboTypMnozstvi && ComboMnozstviChanged != null)
                ComboMnozstviChanged(sender, e);
        }

        /// <summary>Změna vybrané položky dodatků: dodatky dostanou výkaz položky, jak je v editoru.</summary>
        private void vvDodatky__PolozkaChanged(object sender, EventArgs e)
        {
            // Supplements get the statement as it currently stands in the editor, normalised
            // through _Vymera, whenever their item position changes.
            vykazVymerDodatky._VymeraPol = _Vymera;
        }

        /// <summary>Obslouží změnu položky dodatků, jako by ji hlásily (nová položka bez dodatků).</summary>
        public void Spust_vvDodatky__PolozkaChanged()
        {
            // Calling the private handler with the supplements as sender refreshes _VymeraPol
            // without waiting for the supplements to raise _PozicePolozkyChanged.
            vvDodatky__PolozkaChanged(vykazVymerDodatky, EventArgs.Empty);
        }

        /// <summary>Znovu vyhodnotí výkaz v editoru.</summary>
        public void MyReload()
        {
            vykazVymerEdit.MyReload();
        }

        #region editor výkazu

        public int PocetDesetinnychMist
        {
            // This affects only the editor; _PocetDesetinnychMist below sets both children.
            get { return vykazVymerEdit.PocetDesetinnychMist; }
            set { vykazVymerEdit.PocetDesetinnychMist = value; }
        }

        public bool PouzivatPromenne
        {
            set { vykazVymerEdit.PouzivatPromenne = value; }
        }

        public float PrMnozstvi
        {
            set { vykazVymerEdit.PrMnozstvi = value; }
        }

        public float PrVykon
        {
            set { vykazVymerEdit.PrVykon = value; }
        }

        public float PrPocetDni
        {
            set { vykazVymerEdit.PrPocetDni = value; }
        }

        #endregion

        #region dodatky

        public int _PocetDesetinnychMist
        {
            get { return vykazVymerDodatky._PocetDesetinnychMist; }
            // The setter writes both children so that both carry the same count, while the getter
            // reads only the supplements.
            set { vykazVymerDodatky._PocetDesetinnychMist = value; vykazVymerEdit.PocetDesetinnychMist = value; }
        }

        public int _PocetDodatku
        {
            get { return vykazVymerDodatky._PocetDodatku; }
        }

        public double _MnozstviPuvodni
        {
            get { return vykazVymerDodatky._MnozstviPuvodni; }
        }

        public double _MnozstviFakturovatelne
        {
            get { return vykazVymerDodatky._MnozstviFakturovatelne; }
        }

        public double _MnozstviProveditelne
        {
            get { return vykazVymerDodatky._MnozstviProveditelne; }
        }

        public bool _MoznyZapisDoMnozstvyNaPR
        {
            get { return vykazVymerDodatky._MoznyZapisDoMnozstvyNaPR; }
        }

        public bool _ZakazatZmenuMnozstvi
        {
            get { return vykazVymerDodatky._ZakazatZmenuMnozstvi; }
            set { vykazVymerDodatky._ZakazatZmenuMnozstvi = value; }
        }

        public Zakazky_VAR_typ_stav _StavVarianty
        {
            set { vykazVymerDodatky._StavVarianty = value; }
        }

        public bool _KategoriePolDod
        {
            set { vykazVymerDodatky._KategoriePolDod = value; }
        }

        public bool _SkupinyZBV
        {
            set { vykazVymerDodatky._SkupinyZBV = value; }
        }

        public void _InitMnozstviPuvodni(double val)
        {
            vykazVymerDodatky._InitMnozstviPuvodni(val);
        }

        public bool _DataZmenena()
        {
            // Returns true when either child reports a change, so edited editor text alone is
            // enough even if the supplements are unchanged.
            return vykazVymerEdit.TextZmenen || vykazVymerDodatky._DataZmenena();
        }

        public void _RejectChanges()
        {
            // Only the supplements' changes are rejected; the editor text is left as it is.
            vykazVymerDodatky._RejectChanges();
        }

        public bool _KontrolaPrecerpani()
        {
            // The over-drawing check is fully delegated to the supplements, and its result is
            // passed through unchanged.
            return vykazVymerDodatky.KontrolaPrecerpani();
        }

        public bool _KontrolaRDS_k_kategorie()
        {
            return vykazVymerDodatky._KontrolaRDS_k_kategorie();
        }

        public bool _KontrolaRDS_k_kategorie_Mnozstvi()
        {
            return vykazVymerDodatky._KontrolaRDS_k_kategorie_Mnozstvi();
        }

        public void _UlozPolozkyDod(int kod)
        {
            // Saving is delegated to the supplements, and the editor text is not saved here. The
            // overload without a code also hands off directly.
            vykazVymerDodatky._UlozPolozkyDod(kod);
        }

        public void _UlozPolozkyDod()
        {
            vykazVymerDodatky._UlozPolozkyDod();
        }

        public event EventHandler _MnozstviPuvodniChanged
        {
            // The custom add and remove attach handlers straight to the supplements' event, so no
            // delegate is stored here and the sender is whatever the supplements pass.
            add { vykazVymerDodatky._MnozstviPuvodniChanged += value; }
            remove { vykazVymerDodatky._MnozstviPuvodniChanged -= value; }
        }

        public event EventHandler _MnozstviFakturovatelneChanged
        {
            add { vykazVymerDodatky._MnozstviFakturovatelneChanged += value; }
            remove { vykazVymerDodatky._MnozstviFakturovatelneChanged -= value; }
        }

        public event EventHandler _MnozstviProveditelneChanged
        {
            add { vykazVymerDodatky._MnozstviProveditelneChanged += value; }
            remove { vykazVymerDodatky._MnozstviProveditelneChanged -= value; }
        }

        public event EventHandler _ZapocitatelnePuvPolChanged
        {
            // This follows the same forwarding pattern as the quantity events above: subscribers
            // are held by the supplements, not by this control.
            add { vykazVymerDodatky._ZapocitatelnePuvPolChanged += value; }
            remove { vykazVymerDodatky._ZapocitatelnePuvPolChanged -= value; }
        }

        public event EventHandler _ReklamacePuvPolChanged
        {
            add { vykazVymerDodatky._ReklamacePuvPolChanged += value; }
            remove { vykazVymerDodatky._ReklamacePuvPolChanged -= value; }
        }

        #endregion
    }
}
