/*
 * Base WinForms user control for editing one record of a code list. It keeps the record in a
 * one-table DataSet (m_VetaDS) and fetches it from an ImodulCiselnik service. It binds child
 * controls to that table and sends inserts, updates, copies and deletes back through the same
 * service. ZobrazVetu or NovaVeta fills m_VetaDS and calls the overridable DoDatabindings, which
 * sets the CurrencyManager that EndEdit, MgrEndEdit and KopieVety use to commit pending control
 * edits into the row. After a successful insert, and at the end of UpdateVety, the record is
 * reloaded from the service, while the Format and Parse handlers translate DBNull, space-padded
 * char columns and byte codes for the controls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

using AspeSdilene;
using AspeSdilene.Struct;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.C1Ex;

namespace AspeClient.modulCiselniky.ucCis
{
    public class ucCisBase : AspeClient.Tools.AspeBaseControl
    {
        public delegate void BeforeEndEditEventHandler(object sender);
        /// <summary>
        /// Raised by EndEdit with this control as sender and by MgrEndEdit with a null sender, in
        /// both cases before Validate and before the current edit is committed, so handlers can
        /// still push values into bound controls.
        /// </summary>
        public event BeforeEndEditEventHandler OnBeforeEndEdit;

        #region members

        private IContainer components;
        private ContextMenu contextMenu1;
        /// <summary>
        /// Set by DoDatabindings for the first table of m_VetaDS; it stays null until then, which
        /// EndEdit and MgrEndEdit tolerate but KopieVety does not.
        /// </summary>
        protected System.Windows.Forms.CurrencyManager myMgr;
        private ImodulCiselnik _modulCiselnik = null;
        protected CiselnikyUserPrava _U_Práva;

        protected System.Windows.Forms.ToolTip toolTip1;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem menuItem3;
        private MenuItem menuItem4;
        private MenuItem menuItem6;
        private MenuItem menuItem7;
        private MenuItem menuItem8;
        private MenuItem menuItem9;
        private MenuItem menuItem10;
        private MenuItem menuItem11;
        private MenuItem menuItem12;
        private const int KodNoveVety = -1;
        /// <summary>
        /// Holds the displayed record; the code always reads Tables[0] and treats Rows[0] as the
        /// record.
        /// </summary>
        protected DataSet m_VetaDS = null;
        /// <summary>
        /// Key of the displayed record; ZobrazVetu treats values above zero as an existing record
        /// and anything else as no record.
        /// </summary>
        protected int m_KodVety;
        private bool m_ReadOnly = false;

        #endregion

        #region constructors

        public ucCisBase()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup: menu items and the control's own properties are loaded from
        /// resources, and MouseDown is wired to the middle-click dataset viewer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisBase));
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // menuItem10
            // 
            this.menuItem10.Index = -1;
            resources.ApplyResources(this.menuItem10, "menuItem10");
            // 
            // menuItem12
            // 
            this.menuItem12.Index = -1;
            resources.ApplyResources(this.menuItem12, "menuItem12");
            // 
            // menuItem1
            // 
            this.menuItem1.Index = -1;
            resources.ApplyResources(this.menuItem1, "menuItem1");
            // 
            // menuItem2
            // 
            this.menuItem2.Index = -1;
            resources.ApplyResources(this.menuItem2, "menuItem2");
            // 
            // menuItem3
            // 
            this.menuItem3.Index = -1;
            resources.ApplyResources(this.menuItem3, "menuItem3");
            // 
            // menuItem4
            // 
            this.menuItem4.Index = -1;
            resources.ApplyResources(this.menuItem4, "menuItem4");
            // 
            // menuItem11
            // 
            this.menuItem11.Index = -1;
            resources.ApplyResources(this.menuItem11, "menuItem11");
            // 
            // menuItem6
            // 
            this.menuItem6.Index = -1;
            resources.ApplyResources(this.menuItem6, "menuItem6");
            // 
            // menuItem7
            // 
            this.menuItem7.Index = -1;
            resources.ApplyResources(this.menuItem7, "menuItem7");
            // 
            // menuItem8
            // 
            this.menuItem8.Index = -1;
            resources.ApplyResources(this.menuItem8, "menuItem8");
            // 
            // menuItem9
            // 
            this.menuItem9.Index = -1;
            resources.ApplyResources(this.menuItem9, "menuItem9");
            // 
            // ucCisBase
            // 
            this.ContextMenu = this.contextMenu1;
            this.Name = "ucCisBase";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ucCisBase_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region CoreFN

        /// <summary>
        /// Empty hooks that derived editors may override; the base does nothing on start or stop.
        /// </summary>
        public virtual void StartModul()
        {

        }

        public virtual void StopModul()
        {

        }
        #endregion

        #region databinding helpers

        /// <summary>
        /// Existing bindings are cleared first because WinForms rejects a second binding to the
        /// same property of one control with an ArgumentException.
        /// </summary>
        protected void BindThis(Control c, string propertyName, DataTable dt, string dataMember)
        {
            c.DataBindings.Clear();
            c.DataBindings.Add(propertyName, dt, dataMember);
        }

        /// <summary>
        /// Only Format is hooked, so trailing spaces are trimmed for display, while text typed by
        /// the user is written back unchanged.
        /// </summary>
        protected void BindFixedCharAsTextBox(Control c, string propertyName, DataTable dt, string dataMember)
        {
            c.DataBindings.Clear();
            Binding myBinding = new Binding(propertyName, dt, dataMember);
            myBinding.Format += new ConvertEventHandler(CharToTextProperty);

            c.DataBindings.Add(myBinding);
        }
        /// <summary>
        /// Jako BindFixedCharAsTextBox na vlastnost Text; sloupec, který věta číselníku nemá, nechá pole bez vazby.
        /// </summary>
        protected void BindSloupec(Control c, DataTable dt, string sloupec)
        {
            if (dt.Columns.Contains(sloupec))
                this.BindFixedCharAsTextBox(c, "Text", dt, sloupec);
            else
                c.DataBindings.Clear();
        }
        /// <summary>
        /// Displays DBNull as 0; there is no Parse handler, so the edited value goes back through
        /// the default conversion.
        /// </summary>
        protected void BindThisAsDecimalTextBox(Control c, string propertyName, DataTable dt, string dataMember)
        {
            c.DataBindings.Clear();
            Binding myBinding = new Binding(propertyName, dt, dataMember);
            myBinding.Format += new ConvertEventHandler(MoneyToDecimal);
            c.DataBindings.Add(myBinding);
        }

        /// <summary>
        /// Maps stored byte codes to a list index and back, e.g. stored 2 shows as index 1, and
        /// choosing index 0 stores 1.
        /// </summary>
        protected void BindThisAsItemIndex(Control c, string propertyName, DataTable dt, string dataMember)
        {
            c.DataBindings.Clear();
            Binding myBinding = new Binding(propertyName, dt, dataMember);
            myBinding.Format += new ConvertEventHandler(DBValueToItemIndex);
            myBinding.Parse += new ConvertEventHandler(ItemIndexToDBValue);
            c.DataBindings.Add(myBinding);
        }

        /// <summary>
        /// The base ignores dt and takes the CurrencyManager for m_VetaDS and its first table's
        /// name, so m_VetaDS must already be assigned; overrides add their own bindings.
        /// </summary>
        public virtual void DoDatabindings(DataTable dt)
        {
            myMgr = (CurrencyManager)this.BindingContext[m_VetaDS, m_VetaDS.Tables[0].TableName];
        }
        #endregion

        /// <summary>
        /// Order matters: handlers run first, then Validate fires pending control validation, then
        /// EndCurrentEdit writes the edited values into the DataRow so the dataset reflects them.
        /// </summary>
        public void EndEdit()
        {
            if (OnBeforeEndEdit != null)
                OnBeforeEndEdit(this);

            Validate();
            if (myMgr != null)
                myMgr.EndCurrentEdit();
        }

        #region formatting eventhandlers

        /// <summary>
        /// Only acts when formatting to string for a TextBox and the value is not DBNull, e.g. a
        /// fixed-width "ABC   " is shown as "ABC".
        /// </summary>
        protected void CharToTextProperty(System.Object sender, ConvertEventArgs e)
        {

            if (e.DesiredType != typeof(string))
                return;

            Binding myBinding = sender as Binding;
            TextBox tb = myBinding.Control as TextBox;

            if (tb != null)
            {
                int maxlength = tb.MaxLength;

                if (!Object.Equals(e.Value, DBNull.Value))
                {
                    String s = (String)e.Value;
                    e.Value = s.TrimEnd(' ');
                }
            }
        }

        /// <summary>
        /// Only DBNull is replaced (by 0); every other value passes through unchanged.
        /// </summary>
        protected void MoneyToDecimal(System.Object sender, ConvertEventArgs e)
        {

            if (e.Value == DBNull.Value)
            {
                e.Value = 0;
                return;
            }
        }

        /// <summary>
        /// Identical rule in the other direction: DBNull becomes 0, anything else is left as is.
        /// </summary>
        protected void DecimalToMoney(System.Object sender, ConvertEventArgs e)
        {

            if (e.Value == DBNull.Value)
            {
                e.Value = 0;
                return;
            }
        }




        /// <summary>
        /// Formats with "c" in the current culture; a value that is not a decimal, including
        /// DBNull, fails the cast and is shown as an empty string.
        /// </summary>
        protected void DecimalToCurrencyString(System.Object sender, ConvertEventArgs cevent)
        {
            if (cevent.DesiredType != typeof(string))
                return;
            try
            {
                cevent.Value = ((decimal)cevent.Value).ToString("c");
            }
            catch (System.InvalidCastException)
            {
                cevent.Value = "";
            }
        }

        /// <summary>
        /// Parses with NumberStyles.Currency and the current culture, so the currency symbol and
        /// group separators are accepted; unparsable text throws FormatException out of the
        /// handler.
        /// </summary>
        protected void CurrencyStringToDecimal(System.Object sender, ConvertEventArgs cevent)
        {
            if (cevent.DesiredType != typeof(decimal))
                return;

            cevent.Value = decimal.Parse(cevent.Value.ToString(), System.Globalization.NumberStyles.Currency,
                           null);

        }

        /// <summary>
        /// Expects a DateTime value; anything else, DBNull included, throws InvalidCastException
        /// from the cast.
        /// </summary>
        protected void DateToString(System.Object sender, ConvertEventArgs e)
        {
            DateTime dt = (DateTime)e.Value;
            e.Value = dt.ToShortDateString();
        }

        /// <summary>
        /// Normalizes any parsable date text to the current culture's short date string; on failure
        /// a message box is shown and the value stays as entered.
        /// </summary>
        protected void StringToDate(System.Object Sender, ConvertEventArgs e)
        {
            try
            {

                if (e.DesiredType != typeof(string))
                    return;

                e.Value = (DateTime.Parse(Convert.ToString(e.Value))).ToShortDateString();

            }
            catch (Exception ex)
            {
                MessageBox.Show(StringResource.GetString("strInvalidDate") + ex.Message);
            }

        }

        /// <summary>
        /// DBNull becomes false; other values go through Convert.ToBoolean, so 1 gives true and 0
        /// gives false.
        /// </summary>
        protected void BitToBool(System.Object sender, ConvertEventArgs e)
        {

            if (e.DesiredType != typeof(bool))
                return;

            if (Convert.IsDBNull(e.Value))
            {
                e.Value = false;
                return;
            }
            e.Value = Convert.ToBoolean(e.Value);
        }

        /// <summary>
        /// Only DBNull is turned into false; non-null values pass through unchanged.
        /// </summary>
        protected void SmallIntToBool(System.Object sender, ConvertEventArgs e)
        {
            if (e.Value == DBNull.Value)
            {
                e.Value = false;
                return;
            }
        }

        /// <summary>
        /// Expects a bool: true is stored as 1 and false as 0.
        /// </summary>
        protected void BoolToSmallInt(System.Object sender, ConvertEventArgs e)
        {
            bool true_op = true;
            if ((bool)e.Value == true_op)
                e.Value = 1;
            else
                e.Value = 0;
        }


        /// <summary>
        /// Index 0 becomes 1 and index 1 becomes 2; any other index is left as the int it was.
        /// </summary>
        protected void ItemIndexToDBValue(System.Object sender, ConvertEventArgs e)
        {
            if (e.DesiredType != typeof(byte))
                return;
            switch ((int)e.Value)
            {
                case 0:
                    {
                        e.Value = 1;
                        break;
                    }
                case 1:
                    {
                        e.Value = 2;
                        break;
                    }
            }
        }

        /// <summary>
        /// Stored 1 becomes index 0, 2 becomes 1, DBNull becomes 0; any other byte value is passed
        /// through unchanged.
        /// </summary>
        protected void DBValueToItemIndex(System.Object sender, ConvertEventArgs e)
        {
            if (e.DesiredType != typeof(int))
                return;
            if (e.Value != DBNull.Value)
            {
                byte dbValue = (byte)e.Value;
                switch (dbValue)
                {
                    case (1):
                        {
                            e.Value = 0;
                            break;
                        }
                    case (2):
                        {
                            e.Value = 1;
                            break;
                        }
                }
            }
            else
                e.Value = 0;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Service used to load, create, copy, save and delete records; it must be set before
        /// NovaVeta, KopieVety, ZapisNovouVetu, UpdateVety or SmazVetu.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ImodulCiselnik modulCiselnik
        {
            get
            {
                return _modulCiselnik;
            }
            set
            {
                _modulCiselnik = value;
            }
        }

        /// <summary>
        /// Permissions object stored for derived editors; the base class only keeps it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CiselnikyUserPrava U_Práva
        {
            get
            {
                return _U_Práva;
            }
            set
            {
                _U_Práva = value;
            }
        }
        /// <summary>
        /// Assigning a new dataset does not rebind controls or reset myMgr; call DoDatabindings
        /// afterwards if controls must follow it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DataSet VetaDS
        {
            get
            {
                return m_VetaDS;
            }
            set
            {
                if (m_VetaDS != value)
                {
                    m_VetaDS = value;
                }
            }
        }
        /// <summary>
        /// If the loaded table is empty, it reloads the record by KodVety and replaces m_VetaDS
        /// with the result; if that table is still empty, Rows[0] throws IndexOutOfRangeException
        /// and null is returned.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DataRow Row0
        {
            get
            {
                DataRow dr;
                if (m_VetaDS != null)
                {
                    if (m_VetaDS.Tables[0].Rows.Count == 0)
                    {
                        m_VetaDS = modulCiselnik.VratVetu(KodVety);
                    }
                    try
                    {
                        dr = m_VetaDS.Tables[0].Rows[0];
                    }
                    catch (System.IndexOutOfRangeException)
                    {
                        dr = null;
                    }
                }
                else
                {
                    return null;
                }

                return dr;
            }
        }

        /// <summary>
        /// Setting the key only stores it; nothing is loaded until PrectiDetail or ZobrazVetu runs.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int KodVety
        {
            get
            {
                return m_KodVety;
            }
            set
            {
                if (m_KodVety != value)
                {
                    m_KodVety = value;
                }
            }
        }

        /// <summary>
        /// Walks the whole control tree recursively; text boxes become read-only and leave the tab
        /// order, while check boxes, combo boxes, buttons and date pickers are disabled instead.
        /// </summary>
        void SetReadOnly(Control.ControlCollection contr, bool state)
        {
            foreach (Control c in contr)
            {
                if (c is TextBox)
                {
                    (c as TextBox).ReadOnly = state;
                    (c as TextBox).TabStop = !state;
                }
                if (c is RichTextBox)
                {
                    (c as RichTextBox).ReadOnly = state;
                }
                if (c is CheckBox)
                {
                    (c as CheckBox).Enabled = !state;
                }
                if (c is ComboBox)
                {
                    (c as ComboBox).Enabled = !state;
                }
                if (c is Button)
                {
                    (c as Button).Enabled = !state;
                }
                if (c is ucAutoLookUpTextBox)
                {
                    (c as ucAutoLookUpTextBox).ReadOnly = state;
                }
                if (c is DateTimePicker)
                {
                    (c as DateTimePicker).Enabled = !state;
                }
                SetReadOnly(c.Controls, state);
            }
        }
        /// <summary>
        /// The tree is walked only when the value actually changes, so controls added later keep
        /// their state until the flag is toggled.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return m_ReadOnly;
            }
            set
            {
                if (m_ReadOnly != value)
                {
                    SetReadOnly(Controls, value);
                    m_ReadOnly = value;
                }
            }
        }

        /// <summary>
        /// Reloads the current key from the service and rebinds; used after inserts and updates to
        /// show server-side values.
        /// </summary>
        public void PrectiDetail()
        {
            ZobrazVetu(m_KodVety, false);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// <para>Zobrazi detail vety s klicom Kod</para>
        /// <para>Zapne user controlu</para>
        /// </summary>
        /// <param name="Kod">kod detailu</param>
        public virtual void ZobrazVetu(int Kod, bool nenacitej)
        {
            // Without a service nothing happens, not even storing the key.
            if (modulCiselnik != null)
            {
                m_KodVety = Kod;
                // Kod above zero means an existing record; zero or negative keys fall through to
                // clearing the form.
                if (m_KodVety > 0)
                {
                    Enabled = true;
                    // With nenacitej true, only the key and Enabled change and the previous
                    // bindings and data stay in place.
                    if (!nenacitej)
                    {
                        m_VetaDS = modulCiselnik.VratVetu(Kod);
                        // When the service returns no row, bindings and extra details are left as
                        // they were.
                        if (m_VetaDS.Tables[0].Rows.Count == 0)
                            return;

                        DoDatabindings(m_VetaDS.Tables[0]);
                        ZobrazDalsiDetailyVety();

                        // Marks the freshly loaded row unchanged so JeZmenena reports only edits
                        // made by the user after loading.
                        m_VetaDS.AcceptChanges();
                    }
                }
                else
                {
                    // Enabled is switched on before clearing because a child reports Enabled as
                    // false while its parent is disabled, and _ClearForm resets C1ExTextBox values
                    // only when they are enabled.
                    Enabled = true;
                    ClearForm();
                    Enabled = false;
                }
            }
        }

        /// <summary>
        /// Virtualny metoda pre zobrazenie dalsich detailov vety
        /// </summary>
        public virtual void ZobrazDalsiDetailyVety()
        {

        }

        /// <summary>
        /// Pre novy zaznam
        /// </summary>
        public virtual void NovaVeta()
        {
            // The default record comes from the service; nothing is saved until ZapisNovouVetu is
            // called.
            Enabled = true;
            m_VetaDS = modulCiselnik.VytvorDefaultniVetu();

            DoDatabindings(m_VetaDS.Tables[0]);
            ZobrazDalsiDetailyVety();
        }

        /// <summary>
        /// Vytvori kopiu aktualnej vety.
        /// </summary>
        /// <returns> Kod kopie vety. </returns>
        public virtual int KopieVety()
        {
            // Commits the pending edit first so the copy includes what is on screen; this requires
            // DoDatabindings to have set myMgr.
            myMgr.EndCurrentEdit();
            int kod = 0;

            // Any exception from the service is swallowed, so a failed copy returns 0.
            try
            {
                kod = modulCiselnik.VytvorKopiiAktualniVety(m_VetaDS);
            }
            catch (Exception)
            {
            }

            return kod;
        }

        /// <summary>
        /// Same steps as EndEdit, except handlers receive null as sender.
        /// </summary>
        public void MgrEndEdit()
        {
            if (OnBeforeEndEdit != null)
            {
                OnBeforeEndEdit(null);
            }
            Validate();
            if (myMgr != null)
                myMgr.EndCurrentEdit();
        }

        /// <summary>
        /// Dá novou větu do databáze.<para />
        /// POZOR. Musí se před voláním nastavit vlastnost m_VetaDS.
        /// </summary>
        /// <returns> Pokud vše proběhne v pořádku, tak se vrátí KOD nového detailu, jinak se vrací -1. </returns>
        public virtual int ZapisNovouVetu()
        {
            bool chyba = false;
            this.MgrEndEdit();
            // Rows are marked unchanged before the dataset is passed to ZalozNovouVetu, so the
            // service receives the data with unchanged row states.
            m_VetaDS.AcceptChanges();
            int kod = -1;
            try
            {
                kod = modulCiselnik.ZalozNovouVetu(m_VetaDS);
                m_KodVety = kod;
            }
            catch (AspeSdilene.AspeException ex)
            {
                chyba = true;
                if (ex.ID == ErrorID.UNIQUE_CONSTRAINT_VIOLATION)
                {
                    // Only a message containing "UNIQUE KEY" after its first character gets the
                    // duplicate-symbol text; other unique violations show the raw message.
                    if (ex.Message.IndexOf("UNIQUE KEY") > 0)
                    {
                        MessageBox.Show(StringResource.GetString("strRecordWithThisSymbolAlreadyExists"), StringResource.GetString("strErrorCannotDeleteRecord"));
                    }
                    else
                    {
                        MessageBox.Show(ex.Message, StringResource.GetString("strErrorCannotCreateRecord"));
                    }
                }
                else if (ex.ID == ErrorID.INSERT_FAILED)
                {
                    MessageBox.Show(ex.Message, StringResource.GetString("strErrorCannotCreateRecord"));
                }
                else
                {
                    AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(this, new ThreadExceptionEventArgs(ex));
                }
            }
            // The record is reloaded only on success; on a handled AspeException the method
            // returns -1 and the form keeps the unsaved data.
            if (!chyba)
            {
                PrectiDetail();
            }
            return kod;
        }

        /// <summary>
        /// Smaže aktuálně zobrazenou větu z databáze.<para />
        /// POZOR. Musí se před voláním nastavit vlastnost m_VetaDS.
        /// </summary>
        public virtual void SmazVetu()
        {
            int kod = this.KodVety;
            try
            {
                // Key and row-version bytes are read from the current row, which may trigger the
                // reload in Row0; a row without these columns throws.
                int kod_vety = (int)this.Row0["Kod"];
                byte[] razitko = ((byte[])(this.Row0["razitko"]));
                this.modulCiselnik.SmazVetu(kod_vety, razitko);
                // After deletion m_VetaDS is null, so JeZmenena returns false and UpdateVety
                // returns early until a record is loaded again.
                m_VetaDS.Clear();
                m_VetaDS = null;
            }
            catch (AspeSdilene.AspeException)
            {
                throw;
            }
        }

        public virtual bool JeZmenena()
        {
            bool retVal = false;
            // A null dataset or an empty table counts as unchanged; otherwise EndEdit first pushes
            // pending control edits into the row so they are detected.
            if (m_VetaDS != null && m_VetaDS.Tables[0].Rows.Count > 0)
            {
                EndEdit();

                retVal = SdileneObjekty.HasDSChanges(m_VetaDS);
            }
            return retVal;
        }

        public virtual void ResetPriznakuModifikovano()
        {
            // Discards change tracking without saving, so the next JeZmenena reports false.
            m_VetaDS.AcceptChanges();
        }

        public bool HasChanges()
        {
            // Unlike JeZmenena, this does not commit pending control edits first.
            return m_VetaDS.HasChanges();
        }

        /// <summary>
        /// Ulozi aktualni vetu
        /// </summary>
        public virtual void UpdateVety()
        {
            if (m_VetaDS == null)
                return;

            // EndEdit already calls Validate; the second call's result decides whether saving is
            // aborted with an exception carrying a localized message.
            EndEdit();

            if (!Validate())
            {
                throw new Exception(StringResource.GetString("strInsertedInvalidData"));
            }

            try
            {
                modulCiselnik.UpdateVety(m_VetaDS);
            }
            catch (AspeSdilene.AspeException ex)
            {
                // The message text decides which hint is shown, checked in order: unique key, then
                // the d_kv, r_kv and r_sr markers, then the text about changed items used in
                // projects.
                if (ex.ID == ErrorID.UNIQUE_CONSTRAINT_VIOLATION)
                {
                    string mes = ex.Message;
                    if (mes.IndexOf("UNIQUE KEY") > 0)
                    {
                        MessageBox.Show(StringResource.GetString("strRecordWithThisSymbolAlreadyExists"), StringResource.GetString("strErrorCannotDeleteRecord"));
                    }
                    else if (mes.IndexOf("d_kv") > 0)
                    {
                        MessageBox.Show(StringResource.GetString("strProUpravuDZ"));
                    }
                    else if (mes.IndexOf("r_kv") > 0)
                    {
                        MessageBox.Show(StringResource.GetString("strProUpravuVAR"));
                    }
                    else if (mes.IndexOf("r_sr") > 0)
                    {
                        MessageBox.Show(StringResource.GetString("strProUpravuSR"));
                    }
                    else if (mes.IndexOf("Změněná (zrušená) PKV jsou použitá ve stavbách") > 0)
                    {
                        MessageBox.Show(StringResource.GetString("strZmemenaPKVPouzitaVeStavbe"), StringResource.GetString("strUpozorneniVetuNelzeUlozit"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show(ex.Message, StringResource.GetString("strErrorCannotSaveRecord"));
                    }
                }
                else if (ex.ID == ErrorID.UPDATE_FAILED)
                {
                    MessageBox.Show(ex.Message, StringResource.GetString("strErrorCannotSaveRecord"));
                }
                else
                {
                    AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(this, new ThreadExceptionEventArgs(ex));
                }
            }

            // Runs both after a successful save and after a handled AspeException, so a failed
            // save marks the rows unchanged and the reload below replaces the edits with the
            // stored record.
            m_VetaDS.AcceptChanges();

            // to je hrozne krkolomne, ale jinak mi u razitka nezmenilo texty z defaultnich
            // např. u TBA C_PKV
            PrectiDetail();
        }

        public void ClearForm()
        {
            this._ClearForm(this.Controls);
        }

        private void _ClearForm(Control.ControlCollection cc)
        {
            bool reset_readonly = false;
            foreach (Control c in cc)
            {
                // Bindings are removed before clearing so emptied values are not written into the
                // bound row.
                c.DataBindings.Clear();
                if (c is TextBox)
                {
                    TextBox tb = (TextBox)c;
                    // A read-only box is unlocked to clear it and locked again afterwards.
                    if (tb.ReadOnly)
                    {
                        reset_readonly = true;
                        tb.ReadOnly = false;
                    }

                    tb.Clear();

                    if (reset_readonly)
                    {
                        reset_readonly = false;
                        tb.ReadOnly = true;
                    }
                }
                if (c is C1ExTextBox)
                {
                    C1ExTextBox tb = (c as C1ExTextBox);
                    if (tb.ReadOnly)
                    {
                        reset_readonly = true;
                        tb.ReadOnly = false;
                    }
                    // Numeric and currency boxes are reset to 0, others to empty text, only while
                    // this control is visible and the box is enabled.
                    if (Visible && !tb.ReadOnly && tb.Enabled)
                    {
                        if (tb.FormatType == C1.Win.C1Input.FormatTypeEnum.Currency || tb.FormatType == C1.Win.C1Input.FormatTypeEnum.Numeric)
                        {
                            tb.Value = 0.0M;
                        }
                        else
                        {
                            tb.Text = "";
                        }
                    }
                    if (reset_readonly)
                    {
                        reset_readonly = false;
                        tb.ReadOnly = true;
                    }
                }

                if (c is AspeClient.SdileneCtrls.TextBoxs.AspeTextBox)
                {
                    AspeClient.SdileneCtrls.TextBoxs.AspeTextBox tb = (c as Object) as AspeClient.SdileneCtrls.TextBoxs.AspeTextBox;
                    if (tb.ReadOnly)
                    {
                        reset_readonly = true;
                        tb.ReadOnly = false;
                    }

                    tb.Clear();

                    if (reset_readonly)
                    {
                        reset_readonly = false;
                        tb.ReadOnly = true;
                    }
                }

                if (c is AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2)
                {
                    AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2 tb = (c as Object) as AspeClient.SdileneCtrls.TextBoxs.AspeTextBox2;
                    if (tb.ReadOnly)
                    {
                        reset_readonly = true;
                        tb.ReadOnly = false;
                    }

                    tb.Clear();

                    if (reset_readonly)
                    {
                        reset_readonly = false;
                        tb.ReadOnly = true;
                    }
                }

                // Recurses into every child, so nested panels and group boxes are cleared too.
                this._ClearForm(c.Controls);
            }
        }

        private void ucCisBase_MouseDown(object sender, MouseEventArgs e)
        {
            // A middle click commits pending edits and passes the current m_VetaDS to a new
            // frmShowDS window.
            if (e.Button == MouseButtons.Middle)
            {
                EndEdit();
                frmShowDS ds = new frmShowDS();

                ds.Show(m_VetaDS);
            }
        }
        #endregion

    }
}
