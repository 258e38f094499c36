/*
 * A base window for the client's forms. It remembers each form's position, size and window state
 * between sessions, restores buttons to the system visual style, and shrinks fonts on screens that
 * are not 96 DPI. When the form becomes visible, PrectiNastaveniForm reads a FormSaveStruct stored
 * under "FSS_" plus the form Name. When the form closes, frmCisBase_Closing writes the current
 * bounds back under the same key, so the formSaveStruct field is the state shared by the two. The
 * Load handler sets the icon and the shared image list, applies the button style, then calls
 * DPIValidation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace AspeClient.Tools
{
    /// <summary>
    /// Bázová třída pro formuláře C#
    /// </summary>
    public class AspeBaseForm : Form, ContextHelp.IContextHelp
    {
        /// <summary>
        /// Created in InitializeComponent with NeverBlink and registered in components, so Dispose
        /// releases it.
        /// </summary>
        protected AspeErrorProvider errorProvider;
        public AspeToolTip toolTip;
        /// <summary>
        /// Holds errorProvider and toolTip; helpProvider is not added to it.
        /// </summary>
        private IContainer components;

        public AspeBaseForm()
        {
            InitializeComponent();
            // A null IDesignerHost means the form is running, not open in the designer, so the
            // icon and wizard tweaks are skipped at design time.
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                ResourceManager componentResource = new ResourceManager(typeof(AspeBaseForm));
                this.Icon = ((System.Drawing.Icon)componentResource.GetObject("$this.Icon"));

                // Only the first control is examined. A WizardControl with fewer than two pages
                // has nothing to move between, so its Back and Next buttons are hidden.
                if (this.Controls.Count > 0)
                    if (this.Controls[0] is Crownwood.Magic.Controls.WizardControl)
                    {
                        Crownwood.Magic.Controls.WizardControl wc = this.Controls[0] as Crownwood.Magic.Controls.WizardControl;
                        if (wc.WizardPages.Count < 2)
                        {
                            wc.ShowBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                            wc.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                        }
                    }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AspeBaseForm));
            this.errorProvider = new AspeErrorProvider(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.toolTip = new AspeToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = ((System.Windows.Forms.ContainerControl)(this));
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // AspeBaseForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this, "$this");
            this.Name = "AspeBaseForm";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmCisBase_Closing);
            this.Load += new System.EventHandler(this.AspeBaseForm_Load);
            this.VisibleChanged += new System.EventHandler(this.AspeBaseForm_VisibleChanged);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AspeBaseForm_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        private void AspeBaseForm_Load(object sender, EventArgs e)
        {
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                // Replaces the resource icon set in the constructor.
                Icon = Tools.Properties.Resources.AspeFormIcon;
                // AspeIconList is static, so every form instance shares the image list assigned
                // here.
                AspeIconList = SdileneObjekty.AspeImageList;

                // Both version parts must pass: 5.1 qualifies, but 6.0 and 10.0 do not, because
                // their minor part is 0. A "<exe>.manifest" file must also sit beside the
                // executable.
                if ((Environment.OSVersion.Version.Major > 4 && Environment.OSVersion.Version.Minor > 0) &&
                    System.IO.File.Exists(Application.ExecutablePath + ".manifest"))
                {
                    for (int i = 0; i < Controls.Count; i++)
                    {
                        // Matches only controls whose direct base type is ButtonBase, so
                        // subclasses of Button are not caught. Buttons captioned "..." keep their
                        // style. Top-level buttons are not checked for ZakazZmenyStylu here.
                        if (Controls[i].GetType().BaseType == typeof(System.Windows.Forms.ButtonBase) && (((System.Windows.Forms.ButtonBase)Controls[i]).Text != "..."))
                            ((System.Windows.Forms.ButtonBase)Controls[i]).FlatStyle = FlatStyle.System;

                        // Nested containers are styled by the recursive pass.
                        RecursivelyFormatForWinXP(Controls[i]);
                    }
                }
            }
            DPIValidation();
        }

        /// <summary>
        /// Walks every descendant of control and sets FlatStyle.System on ButtonBase children,
        /// unless the form field holding the child carries ZakazZmenyStylu.
        /// </summary>
        private void RecursivelyFormatForWinXP(Control control)
        {
            if (control != null)
            {
                foreach (Control child in control.Controls)
                {
                    // A child named "buttonEnable" anywhere in the tree turns off transparency for
                    // the whole form.
                    if (child.Name == "buttonEnable")
                        AllowTransparency = false;
                    if (child.GetType().BaseType == typeof(System.Windows.Forms.ButtonBase))
                    {
                        // Finds the form's instance field whose name equals the control's Name. A
                        // control with no matching field is left unstyled.
                        System.Reflection.FieldInfo fieldInfo = child.FindForm().GetType().GetField(child.Name,
                            System.Reflection.BindingFlags.Public
                            | System.Reflection.BindingFlags.NonPublic
                            | System.Reflection.BindingFlags.Instance);

                        if (fieldInfo != null && System.Attribute.GetCustomAttributes(fieldInfo, typeof(ZakazZmenyStylu), true).Length == 0)
                            if (((System.Windows.Forms.ButtonBase)child).Text != "...")
                                ((System.Windows.Forms.ButtonBase)child).FlatStyle = FlatStyle.System;
                    }
                    // Inside the loop this count is always above zero, so the method recurses into
                    // each child; a leaf child just finds an empty loop.
                    if (control.Controls.Count > 0)
                    {
                        RecursivelyFormatForWinXP(child);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Ukládání posledních nastavení formulářů do konfigurace
        /// </summary>
        private void frmCisBase_Closing(object sender, CancelEventArgs e)
        {
            // Any failure while saving is swallowed, so the form still closes.
            try
            {
                if (AutoSavePos)
                {
                    // A minimized form is saved with its RestoreBounds and as Normal, so it does
                    // not reopen minimized. A maximized form saves its current Location and Size
                    // with the Maximized state.
                    if (this.WindowState == FormWindowState.Minimized)
                    {
                        formSaveStruct.location = this.RestoreBounds.Location;
                        formSaveStruct.size = this.RestoreBounds.Size;
                        formSaveStruct.windowstate = FormWindowState.Normal;
                    }
                    else
                    {
                        formSaveStruct.location = this.Location;
                        formSaveStruct.size = this.Size;
                        formSaveStruct.windowstate = this.WindowState;
                    }
                    Konfigurace.ZapisKonfiguraci("FSS_" + this.Name, formSaveStruct, false);
                    // Cleared once the struct has been written.
                    formSaveStruct.changed = false;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Indikuje zda je vhodné manupulovat s konstrukcí formu
        /// nebo-li s konstrukcí tohoto formu.
        /// </summary>
        public bool ReadSizeForm
        {
            // True only while PrectiNastaveniForm is applying saved settings, so derived forms can
            // tell a restore apart from user moves or resizes.
            get { return _NastavujSizeForm; }
        }

        private void PrectiNastaveniForm()
        {
            _NastavujSizeForm = true;
            object formStruct = null;
            try
            {
                // A read failure is treated the same as having no saved settings.
                formStruct = Konfigurace.VratKonfiguraci("FSS_" + this.Name);
            }
            catch (Exception)
            {
            }
            if (formStruct != null)
            {
                // The stored value is cast directly; this cast is outside the try block.
                formSaveStruct = (FormSaveStruct)formStruct;

                // For Minimized and Maximized only the state is restored; saved bounds are applied
                // only to a Normal window.
                this.WindowState = formSaveStruct.windowstate;
                switch (formSaveStruct.windowstate)
                {
                    case FormWindowState.Minimized:
                        break;
                    case FormWindowState.Maximized:
                        break;
                    case FormWindowState.Normal:
                        SetFormLocationAndSize(formSaveStruct.location, formSaveStruct.size);
                        break;
                }
            }
            else
            {
                // With nothing saved, the current bounds become the struct, marked changed.
                formSaveStruct = DefaultNastaveniForm();
            }
            _NastavujSizeForm = false;
        }

        /// <summary>
        /// Nastaví formu umístění a velikost tak aby se 
        /// zobrazoval l ve viditelném prostoru.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="size"></param>
        public void SetFormLocationAndSize(Point location, Size size)
        {
            // If the saved top-left point lies on a screen, the bounds are used unchanged.
            // Otherwise the owner's screen, or failing that the primary screen, is chosen. Only
            // sizable borders are clamped to that screen, and the form is then centred on it.
            Screen scrn = getScreenFromLocation(location);
            if (scrn == null)
            {
                if (Owner == null)
                    scrn = Screen.PrimaryScreen;
                else
                {
                    scrn = getScreenFromLocation(Owner.Location);
                    if (scrn == null)
                        scrn = Screen.PrimaryScreen;
                }

                if (this.FormBorderStyle == FormBorderStyle.Sizable || this.FormBorderStyle == FormBorderStyle.SizableToolWindow)
                    setFormSize(size, scrn);
                setFormToScreenCenter(scrn);
            }
            else
            {
                this.Location = location;
                this.Size = size;
            }
        }

        /// <summary>
        /// Vrátí screen na daném místě
        /// </summary>
        /// <param name="location">místo pro zjištění</param>
        private Screen getScreenFromLocation(Point location)
        {
            Screen ret = null;
            foreach (Screen scrn in Screen.AllScreens)
            {
                // The working area is shifted 10 pixels up and left, not widened. On a 0–1920
                // area, X = -5 matches and X = 1915 does not. Only the form's top-left point is
                // tested, and the first matching screen wins.
                if (scrn.WorkingArea.Top - locShift <= location.Y && scrn.WorkingArea.Bottom - locShift >= location.Y && scrn.WorkingArea.Left - locShift <= location.X && scrn.WorkingArea.Right - locShift >= location.X)
                {
                    ret = scrn;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Nastaví velikost formu tak aby byl v povolených mezích
        /// </summary>
        /// <param name="size">Požadovaná velikost</param>
        /// <param name="screen">na kterém screenu se nastaví velikost (aby se zohlednily max. rozměry)</param>
        private void setFormSize(Size size, Screen screen)
        {
            // Each dimension is capped separately: 2000x900 on a 1920x1040 working area becomes
            // 1920x900.
            Size s = new Size(size.Width > screen.WorkingArea.Width ? screen.WorkingArea.Width : size.Width, size.Height > screen.WorkingArea.Height ? screen.WorkingArea.Height : size.Height);
            this.Size = s;
        }

        /// <summary>
        /// nastaví formu na střed screenu
        /// </summary>
        /// <param name="screen">screen</param>
        private void setFormToScreenCenter(Screen screen)
        {
            // Integer centring: an area at Left 0 and Width 1920 with an 800-wide form gives X =
            // 960 - 400 = 560.
            this.Location = new Point(screen.WorkingArea.Left + screen.WorkingArea.Width / 2 - this.Width / 2, screen.WorkingArea.Top + screen.WorkingArea.Height / 2 - this.Height / 2);
        }

        /// <summary>
        /// Výchozí nastavení formu podle jeho aktuální velikosti, pozice a stavu
        /// </summary>
        /// <returns></returns>
        private FormSaveStruct DefaultNastaveniForm()
        {
            FormSaveStruct fss = new FormSaveStruct();
            fss.changed = true;
            fss.info = null;
            fss.size = this.Size;
            fss.location = this.Location;
            fss.windowstate = this.WindowState;
            return fss;
        }

        /// <summary>
        /// Marked serializable so it can be stored as a configuration value.
        /// </summary>
        [Serializable]
        public struct FormSaveStruct
        {
            public Size size;
            public FormWindowState windowstate;
            public Point location;
            public object info;
            public bool changed;
        }

        private FormSaveStruct formSaveStruct;
        private bool _NastavujSizeForm;
        /// <summary>
        /// Pixel offset applied to screen working areas in getScreenFromLocation.
        /// </summary>
        private int locShift = 10;

        /// <summary>
        /// Defaults to true. While it is true, bounds are restored on each show and saved on close.
        /// </summary>
        private bool _AutoSavePos = true;
        /// <summary>
        /// Zda se má pozice a velikost uložit do konfigurace.
        /// </summary>
        public bool AutoSavePos
        {
            get { return _AutoSavePos; }
            set { _AutoSavePos = value; }
        }
        protected System.Windows.Forms.HelpProvider helpProvider;
        protected static System.Windows.Forms.ImageList AspeIconList;

        /// <summary>
        /// Runs on every hide-and-show cycle, so the saved settings are reapplied each time the
        /// form becomes visible.
        /// </summary>
        private void AspeBaseForm_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible && AutoSavePos)
            {
                PrectiNastaveniForm();
            }
        }

        /// <summary>
        /// Defaults to the runtime type's full name; derived forms may override it.
        /// </summary>
        public virtual string ContextHelpID
        {
            get
            {
                return GetType().FullName;
            }
        }

        private void AspeBaseForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Marking the request handled stops it from reaching parent controls.
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Runs outside the designer check, so it also applies at design time. Nothing changes at
        /// exactly 96 DPI.
        /// </summary>
        public void DPIValidation()
        {
            using (Graphics g = this.CreateGraphics())
            {
                if (g.DpiY != 96)
                {
                    List<Control> allControls = new List<Control>();
                    foreach (Control ctrl in Controls)
                    {
                        allControls.AddRange(GetAllControlls(ctrl));
                    }
                    ValidateAllComponents(allControls);
                }
            }
        }

        /// <summary>
        /// Children are listed before their parent (post-order), and the parent itself is included.
        /// </summary>
        private List<Control> GetAllControlls(Control parent)
        {
            List<Control> allControls = new List<Control>();
            foreach (Control ctrl in parent.Controls)
            {
                allControls.AddRange(GetAllControlls(ctrl));
            }
            allControls.Add(parent);
            return allControls;
        }

        private void ValidateAllComponents(List<Control> allControls)
        {
            foreach (Control ctrl in allControls)
            {
                // Every collected control gets a new Font object from OptimalizeFont.
                ctrl.Font = OptimalizeFont(ctrl.Font);
            }
        }

        private Font OptimalizeFont(Font font)
        {
            float size;
            using (Graphics g = this.CreateGraphics())
            {
                // Scales by 96/DPI so text keeps its 96-DPI pixel height. For example, 9 pt at 120
                // DPI becomes 7.2 pt, which is 12 px, the same as 9 pt at 96 DPI.
                size = font.Size * 96 / g.DpiY;
            }
            // A zero result keeps the original font.
            if (size == 0f)
                return font;
            else
                return new Font(font.FontFamily, size, font.Style);
        }
    }
}
