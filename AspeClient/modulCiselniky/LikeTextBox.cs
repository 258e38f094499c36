/*
 * A TextBox that holds one record code from a lookup table and shows the text stored for that code
 * in the column LookFieldName of table LookTableName. Setting KodX stores the code, reloads the
 * shown text through GlobalMethods and raises OnZmenaZnacky. Going the other way, Enter or Leave
 * turns the typed text back into a code through NajdiPodleLikeArg. Backspace and Delete clear the
 * code. When PreProcessMessage's flag is set, Tab is handed to the owning ucAutoLookUpTextBox.
 * SetData binds row 0 of a DataTable so KodX2 reads and writes that column directly. A small form
 * is also declared here; it hosts a pgs control and passes it an item code and a variant.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using AspeSdilene; // VLasitne knihovny 
using System.Data.SqlTypes;
using System.ComponentModel.Design;
using AspeShared;

using System.Runtime.CompilerServices;


namespace AspeClient.modulCiselniky
{
	/// <summary>
	/// Toto je druhy typ ciselniku. Jedna se o textbox, kde se ciselni zaznam ukazuje
	/// podle klice. Zadava se klic (cislo), ktere sli na funkci SetData do ciselniku.
	/// Rozdil proti DBTextLookUp je v tom, ze zde neni klikatko popup, rozpozna se pouze
	/// podle hodnoty v predkonfigurovanem izdb.
	/// </summary>
	public class LikeTextBox : TextBox
	{
        /// <summary>
        /// PreProcessMessage calls this owner when the Tab flag is set, so it has to be assigned
        /// before that flag is turned on.
        /// </summary>
        public ucAutoLookUpTextBox _ownerAutoLook = null;

        /// <summary>
        /// Set only by SetData; KodX2 reads and writes row 0 of this table in column
        /// bindedFieldName.
        /// </summary>
        private DataTable bindedDT;
        private string bindedFieldName;
        /// <summary>
        /// Current record code; both null and DBNull mean that no code is chosen.
        /// </summary>
        private Object kodX;
        /// <summary>
        /// Text captured in OnEnter; OnLostFocus compares against it and NajdiPodleLikeArg restores
        /// it when a lookup throws.
        /// </summary>
        private string old_Text = "";
        /// <summary>
        /// Value that SecondTextBoxString returns when no value can be read for the current code.
        /// </summary>
        private string _DefaultSecondBoxString;

        public delegate void OnHledanyZnackaNenalezenaCallBack(object zdroj, Object oldKod);
        /// <summary>
        /// alreadyChanged is true when the code really changed, and false when the same code was
        /// set again or an Enter search left it unchanged.
        /// </summary>
        public delegate void OnZmenaZnackyCallBack(object zdroj, Object newValue, bool alreadyChanged);

        string lookTableName;
        public string LookTableName
        {
            get { return lookTableName; }
            set { lookTableName = value; }
        }

        string lookFieldName;
        public string LookFieldName
        {
            get { return lookFieldName; }
            set { lookFieldName = value; }
        }

        /// <summary>
        /// True only while OnLeave runs its search, so OnZmenaZnacky handlers can tell a change
        /// made on leaving the box from one made by Enter.
        /// </summary>
        bool zmenaKoduProvedenaVLeave = false;
        public bool ZmenaKoduProvedenaVLeave
        {
            get { return zmenaKoduProvedenaVLeave; }
        }

        /// <summary>
        /// Omezuje data vybirana z ciselniku napr:  typ_vypoctu=4 
        /// </summary>
        [DescriptionAttribute("Omezuje data vybirana z ciselniku napr:  typ_vypoctu=4 ")]
        public string ExpressionFilter
        {
            // Walks two levels up the parent chain; it returns null unless the grandparent is a
            // ucAutoLookUpTextBox.
            get
            {
                if (this.Parent != null && this.Parent.Parent != null)
                {
                    if (this.Parent.Parent is ucAutoLookUpTextBox)
                    {
                        return (this.Parent.Parent as ucAutoLookUpTextBox).ExpressionFilter;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Provede najiti kodu podle argumentu
        /// </summary>
        /// <param name="likeArg">Argument pro hledani </param>
        /// <param name="openDialogFlag">pokud je true je nastaven flag pokud bude nalezena hodnota z ciselniku. 
        /// Pokud false nebude se rolovat ciselnik</param>
        /// <returns>funkce vraci true pokud je nalezena hodnota</returns>
        private bool NajdiPodleLikeArg(string likeArg, bool openDialogFlag)
        {
            Object kod = null;
            bool rc = false;
            // With no code and empty text there is nothing to search. The result is true only when
            // kodX was null rather than DBNull. Setting KodX to DBNull raises OnZmenaZnacky either
            // way.
            if (Equals(kodX, DBNull.Value) || kodX == null)
            {
                if (likeArg == "")
                {
                    rc = !Equals(kodX, DBNull.Value);
                    KodX = DBNull.Value;
                    return rc;
                }
            }

            try
            {
                string wherePodminka = string.Empty;
                // With a filter, the first query runs only when a code is already set, and kod
                // otherwise stays null so the filtered search below decides.
                if (ExpressionFilter != null && ExpressionFilter.Length > 0)
                {
                    if (!(kodX == DBNull.Value || kodX == null) && likeArg != "")
                    {
                        kod = GlobalMethods.VratKodPodleSloupceSWhere(lookTableName, lookFieldName, likeArg, ExpressionFilter);
                    }
                }
                else
                {
                    if (!(kodX == DBNull.Value || kodX == null) && likeArg != "")
                    {
                        // Restricting the query to the current code keeps that record when several
                        // rows share the same text.
                        wherePodminka = String.Format("kod={0}", kodX);// Dodelano 14.1.2019 kvuli duplicitnim hodnotam pro sloupecNazev

                        kod = GlobalMethods.VratKodPodleSloupceSWhere(lookTableName, lookFieldName, likeArg, wherePodminka);
                    }
                    else
                    {
                        wherePodminka = string.Empty;
                        kod = GlobalMethods.VratKodPodleSloupceSWhere(lookTableName, lookFieldName, likeArg, wherePodminka);
                    }
                }

                // Worked example: kodX=5 and the text of row 5 still in the box gives kod=5, so rc
                // is false and no change is made. If the text is now that of row 9, the kod=5
                // query returns null and the retry below finds 9.
                if (kod != null)
                {
                    
                    Object test = GlobalMethods.VratKodPodleSloupceSWhere(lookTableName, lookFieldName, likeArg, ExpressionFilter);
                    rc = !Equals(kodX, kod);
                    if (rc)
                    {
                        // The cast needs the lookup to return a boxed int; assigning KodX raises
                        // OnZmenaZnacky.
                        KodX = (int)kod;
                    }
                }
                else
                {
                    // Retry using only ExpressionFilter, which may be null, without the
                    // restriction to the current code.
                    kod = GlobalMethods.VratKodPodleSloupceSWhere(lookTableName, lookFieldName, likeArg, ExpressionFilter);
                    if (kod != null)
                    {
                        rc = !Equals(kodX, kod);
                        if (rc)
                            KodX = (int)kod;
                    }
                    else if (openDialogFlag && OnHledanaZnackaNenalezena != null)
                        OnHledanaZnackaNenalezena(this, kodX);
                }
            }
            catch (Exception)
            {
                // Any exception from a lookup puts back the text the box had when it was entered,
                // and rc stays false.
                Text = old_Text;
            }
            return rc;
        }

        /// <summary>
        /// Nastavi data do likeboxu
        /// </summary>
        public void SetData(System.Data.DataTable BindedDT, string BindedFieldName)
        {
            bindedDT = BindedDT;
            bindedFieldName = BindedFieldName;
            // The first row's value is cast to int, so the table needs at least one row holding an
            // int here. Writing it back through KodX2 refreshes Text but leaves kodX untouched and
            // raises no event.
            KodX2 = (System.Data.SqlTypes.SqlInt32)(int)BindedDT.Rows[0][BindedFieldName];
        }

        /// <summary>
        /// kod vety pro ciselnik
        /// </summary>
        [DescriptionAttribute("Zatim jen na zkousku - Kod vety pro ciselnik, pro prime napojeni na vetu v tabulce"),
        BrowsableAttribute(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Data.SqlTypes.SqlInt32 KodX2
        {
            get
            {
                // DataRow returns DBNull for database nulls; either case maps to SqlInt32.Null.
                if (bindedDT.Rows[0][bindedFieldName] == null || bindedDT.Rows[0][bindedFieldName] == DBNull.Value)
                    return System.Data.SqlTypes.SqlInt32.Null;
                return new SqlInt32((int)bindedDT.Rows[0][bindedFieldName]);
            }
            set
            {
                if (value.IsNull)
                {
                    bindedDT.Rows[0][bindedFieldName] = DBNull.Value;
                    // Clear empties the Text, matching the null code written to the row.
                    Clear();
                }
                else
                {
                    bindedDT.Rows[0][bindedFieldName] = value.Value;
                    setstringText(value.Value);
                }
            }
        }
        /// <summary>
        /// kod vety pro ciselnik
        /// </summary>
        [DescriptionAttribute("Kod vety pro ciselnik"),
        BrowsableAttribute(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Object KodX
        {
            get
            {
                return kodX;
            }
            set
            {
                // musi se uvolnit event ZmenaZnacky, pokud je platna podminka zmeny
                if (!Equals(kodX, value))
                {
                    // The code is stored before the text lookup so that handlers reading KodX see
                    // the new value.
                    kodX = value;
                    setstringText(value);
                    if (OnZmenaZnacky != null)
                        OnZmenaZnacky(this, kodX, true);
                }
                // vzdy se provede nactenidat pro text
                else
                {
                    // Even an unchanged code reloads the text and notifies handlers, with
                    // alreadyChanged false.
                    setstringText(value);
                    if (OnZmenaZnacky != null)
                        OnZmenaZnacky(this, kodX, false);
                }
            }
        }

        private void setstringText(Object value)
        {
            // Both null and DBNull show empty text; any other value must be an int code.
            if (value == null)
            {
                Text = "";
                return;
            }
            if (value != DBNull.Value)
            {
                Object z2;
                
                z2= GlobalMethods.VratHodnotuPodleKodu((int)value, lookTableName, lookFieldName);
                                                
                if (z2 != null)
                {
                    // Trailing spaces are trimmed, and Text is reassigned only when the trimmed
                    // value differs.
                    string t = z2.ToString().TrimEnd();
                    if (t != Text) // Prepsani text jen pokud se promenna liji 
                        Text = t;
                }
                else Text = "";
            }
            else
            {
                Text = "";
            }
        }

        /// <summary>
        /// Reads column sqlExpression of the current record. Returns the default string when no
        /// code is set, no value is found, or a AspeException is thrown.
        /// </summary>
        public string SecondTextBoxString(string sqlExpression)
        {
            Object kod = null;

            try
            {
                // Reads any column given by sqlExpression for the current code. Only AspeException
                // is swallowed; other exceptions propagate to the caller.
                if (kodX != DBNull.Value && kodX != null)
                {
                    kod = GlobalMethods.VratHodnotuPodleKodu((int)kodX, lookTableName, sqlExpression);
                }
            }
            catch (AspeSdilene.AspeException) { }

            if (kod != null)
                return kod.ToString().TrimEnd();

            else
                return _DefaultSecondBoxString;
        }

        public string DefaultSecondBoxString
        {
            get
            {
                return _DefaultSecondBoxString;
            }
            set
            {
                _DefaultSecondBoxString = value;
            }
        }

		public LikeTextBox()
		{
			// InitializeComponent hooks the KeyDown handler that treats Delete as clearing the
			// code.
			InitializeComponent();
        }

        public LikeTextBox(string lookTableName, string lookFieldName)
        {
            InitializeComponent();

            // Only this constructor sets the yellow background and the lookup table and column.
            BackColor = Color.Yellow; 

            LookTableName = lookTableName;
            LookFieldName = lookFieldName;
        }

        #region funkce pro textBox
        /// <summary>
        /// Ziskava zmenu promenne v textboxu
        /// </summary>
        bool _je_zmenen = false;
        public bool JeZmenen
        {
            get { return _je_zmenen; }
        }
        protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus (e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
            // JeZmenen compares with the text captured in OnEnter, so it reflects edits made
            // during the last focus only.
            _je_zmenen = !Equals(Text, old_Text);
			base.OnLostFocus (e);
        }

        protected override void OnEnter(EventArgs e)
		{
			// The text is saved before any edit; SelectAll makes the first typed key replace the
			// whole content.
			old_Text = Text;
			SelectAll();
			base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
		{
            //Provede se ve vsech pripadech mimo stisku klavesy
            if (!alreadyInKeyPress && !ReadOnly)
            {
                zmenaKoduProvedenaVLeave = true;
                // Only the part before the first " - " is searched; for example, "123 - Beton"
                // searches "123". Text without that separator is searched whole.
                string[] pole = this.Text.Split(new string[] { " - " }, StringSplitOptions.None);
                NajdiPodleLikeArg(pole[0], false);
                zmenaKoduProvedenaVLeave = false;
            }
            base.OnLeave(e);
        }

        #endregion funkce pro textBox

        #region Funkce pro zavolni tabu z textboxu do ucAutoLookUpTextBoxu

        /// <summary>
        /// When true, a Tab key-down is passed to _ownerAutoLook instead of moving the focus
        /// normally.
        /// </summary>
        private bool _TabNaLikeObslouzitPomoci_BylZavolanTabNaLike = false;

        public bool TabNaLikeObslouzitPomoci_BylZavolanTabNaLike
        {
            get { return _TabNaLikeObslouzitPomoci_BylZavolanTabNaLike; }
            set { _TabNaLikeObslouzitPomoci_BylZavolanTabNaLike = value; }
        }

        private bool alreadyInKeyPress = false;

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            if (ReadOnly)
                return;

            // Backspace drops the whole code and text, not one character. It reports the change
            // with true even when no code was set.
            if (e.KeyChar == 8 && !ReadOnly) // BackSpace 
            {
                kodX = DBNull.Value;
                Text = "";
                if (OnZmenaZnacky != null)
                    OnZmenaZnacky(this, kodX, true);
            }
            if (e.KeyChar == 13)
            {
                alreadyInKeyPress = true;

                // A search that changes nothing still notifies handlers with false; a real change
                // has already raised the event through the KodX setter.
                if (!NajdiPodleLikeArg(Text, true))
                    if (OnZmenaZnacky != null)
                        OnZmenaZnacky(this, kodX, false);
                
                // A Tab is sent so focus moves on to the next control after Enter.
                SendKeys.Send("{TAB}");
                alreadyInKeyPress = false;
            }
        }

        public override bool PreProcessMessage(ref Message m)
        {
            if (_TabNaLikeObslouzitPomoci_BylZavolanTabNaLike)
            {
                // 256 is the Windows WM_KEYDOWN message and 9 the Tab virtual key. Returning true
                // marks the message handled, so the normal Tab navigation does not run.
                if (m.Msg == 256)
                {
                    int t = m.WParam.ToInt32();
                    if (t == 9)
                    {
                        _ownerAutoLook.BylZavolanTabNaLike();
                        return true;

                    }
                }
            }
            return base.PreProcessMessage(ref m);
        }

        #endregion
        #region prevod backspace a delete na null

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.KeyDown += new KeyEventHandler(LikeTextBox_KeyDown);
            this.ResumeLayout(false);
        }

        private void LikeTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete produces no KeyPress character, so it is handled in KeyDown; it clears the
            // code the same way Backspace does.
            if (e.KeyValue == 46 && !this.ReadOnly) // Delete
            {
                kodX = DBNull.Value;
                Text = "";
                if (OnZmenaZnacky != null)
                    OnZmenaZnacky(this, kodX, true);
            }
        }
        #endregion

        /// <summary>
        /// Nastane pokud je provado hledani znacky, pokud nebyla nalezena
        /// </summary>
        public event OnHledanyZnackaNenalezenaCallBack OnHledanaZnackaNenalezena;

        /// <summary>
        /// Nastane pokud je provedena zmena v kodu
        /// </summary>
        public event OnZmenaZnackyCallBack OnZmenaZnacky;

    }

    /// <summary>
    /// Vstupni okno pro Nelinearni rozpad - projekce
    /// </summary>
    public class frmNelinearniRozp : AspeClient.modulCiselniky.frmCisBase
    {
        private System.ComponentModel.IContainer components;
        private AspeClient.modulCiselniky.pgs.pgsNelinearniRozp pgsNelinearniRozp1;

        /// <summary>
        /// InitializeComponent must run first because it creates pgsNelinearniRozp1. The item name
        /// is trimmed and appended to the form title.
        /// </summary>
        public frmNelinearniRozp(int KodPolozky, string polozka, AspeServer.Interface.IVarianta var)
        {
            InitializeComponent();
            this.Text += " - " + polozka.Trim();
            pgsNelinearniRozp1.KodPolozky = KodPolozky;
            pgsNelinearniRozp1.Var = var;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNelinearniRozp));
            this.pgsNelinearniRozp1 = new AspeClient.modulCiselniky.pgs.pgsNelinearniRozp();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // pgsNelinearniRozp1
            // 
            resources.ApplyResources(this.pgsNelinearniRozp1, "pgsNelinearniRozp1");
            this.pgsNelinearniRozp1.BackColor = System.Drawing.Color.White;
            this.errorProvider.SetError(this.pgsNelinearniRozp1, resources.GetString("pgsNelinearniRozp1.Error"));
            this.helpProvider.SetHelpKeyword(this.pgsNelinearniRozp1, resources.GetString("pgsNelinearniRozp1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.pgsNelinearniRozp1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pgsNelinearniRozp1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.pgsNelinearniRozp1, resources.GetString("pgsNelinearniRozp1.HelpString"));
            this.errorProvider.SetIconAlignment(this.pgsNelinearniRozp1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pgsNelinearniRozp1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.pgsNelinearniRozp1, ((int)(resources.GetObject("pgsNelinearniRozp1.IconPadding"))));
            this.pgsNelinearniRozp1.MinimalUI = false;
            this.pgsNelinearniRozp1.Name = "pgsNelinearniRozp1";
            this.pgsNelinearniRozp1.ReadOnlyMode = false;
            this.toolTip.SetToolTip(this.pgsNelinearniRozp1, resources.GetString("pgsNelinearniRozp1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.pgsNelinearniRozp1, resources.GetString("pgsNelinearniRozp1.ToolTipTitle"));
            this.pgsNelinearniRozp1.Zmena = false;
            // 
            // frmNelinearniRozp
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pgsNelinearniRozp1);
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "frmNelinearniRozp";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
