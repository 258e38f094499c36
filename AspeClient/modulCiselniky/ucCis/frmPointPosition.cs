/*
 * Dialog for entering a point's price and its position. The position is either a day in a
 * DateTimePicker or, after InitCiselnik, an integer typed into textBoxDate laid over the hidden
 * picker. The caller first calls Init or InitCiselnik to set inclusive bounds, then calls the
 * matching ShowDialog overload to preset the values. OK, or Return in any input, checks the values
 * against the bounds and closes with DialogResult.OK only when they pass. The caller then reads
 * the results through NewPrice and NewDate, or NewDateC.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AspeClient.modulCiselniky.ucCis
{
	public class frmPointPosition : AspeClient.Tools.AspeBaseForm
	{
		/// <summary>
		/// Povinná designérova promìnná.
		/// </summary>
		private System.Windows.Forms.Label labelPrice;
		private System.Windows.Forms.Label labelDate;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TextBox textBoxPrice;
		private System.Windows.Forms.DateTimePicker dateTimePickerDate;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Inclusive integer price bounds, rounded from decimals; both modes use them.
		/// </summary>
		private int minimalPrice;
		private int maximalPrice;
		/// <summary>
		/// Integer position bounds, used only in the InitCiselnik mode.
		/// </summary>
		private int minimalDate;
		private int maximalDate;
		/// <summary>
		/// Full DateTime bounds, with time of day, which NewDate uses because the picker holds only
		/// the day.
		/// </summary>
		private DateTime minimalDateD;
		private DateTime maximalDateD;

		public decimal NewPrice
		{
			get
			{
				try
				{
					// Text that cannot be converted, such as empty text, yields −1, and the range
					// check in buttonOK_Click then rejects it unless minimalPrice is −1 or less.
					return Convert.ToDecimal(this.textBoxPrice.Text);
				}
				catch
				{
					return -1;
				}
			}
		}

		public DateTime NewDate
		{
			get
			{
				DateTime date = this.dateTimePickerDate.Value;
				// When the chosen day is the minimum or maximum day, the stored bound with its
				// time of day is returned. If the minimum is 10:30 on that day, the picker's
				// midnight would fall below it.
				if (date.Date == this.minimalDateD.Date)
					date = this.minimalDateD;
				else if (date.Date == this.maximalDateD.Date)
					date = this.maximalDateD;
				return date;
			}
		}

		/// <summary>
		/// Set in KeyDown and read by the KeyPress that follows, so Backspace gets past the digit
		/// filter.
		/// </summary>
		private bool backSpacePressed;
		private string allowedChars = "0123456789";


        /// <summary>
        /// Set only by InitCiselnik; it makes buttonOK_Click check the position as well as the
        /// price.
        /// </summary>
        private bool bCiselnik;
        public decimal NewDateC
        {
            get
            {
                try
                {
                    return Convert.ToDecimal(this.textBoxDate.Text);
                }
                catch
                {
                    return -1;
                }
            }

        }

        private TextBox textBoxDate;



		public frmPointPosition()
		{

			this.InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Metoda vyžadovaná k podpoøe pro spolupráci s Windows Formami.
		/// Nepoužívejte editor kódu k modifikaci tohoto mìtodu.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPointPosition));
            this.labelPrice = new System.Windows.Forms.Label();
            this.labelDate = new System.Windows.Forms.Label();
            this.textBoxPrice = new System.Windows.Forms.TextBox();
            this.dateTimePickerDate = new System.Windows.Forms.DateTimePicker();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxDate = new System.Windows.Forms.TextBox();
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
            // labelPrice
            // 
            resources.ApplyResources(this.labelPrice, "labelPrice");
            this.errorProvider.SetError(this.labelPrice, resources.GetString("labelPrice.Error"));
            this.helpProvider.SetHelpKeyword(this.labelPrice, resources.GetString("labelPrice.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelPrice, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelPrice.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelPrice, resources.GetString("labelPrice.HelpString"));
            this.errorProvider.SetIconAlignment(this.labelPrice, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPrice.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelPrice, ((int)(resources.GetObject("labelPrice.IconPadding"))));
            this.labelPrice.Name = "labelPrice";
            this.toolTip.SetToolTip(this.labelPrice, resources.GetString("labelPrice.ToolTip"));
            this.toolTip.SetToolTipTitle(this.labelPrice, resources.GetString("labelPrice.ToolTipTitle"));
            // 
            // labelDate
            // 
            resources.ApplyResources(this.labelDate, "labelDate");
            this.errorProvider.SetError(this.labelDate, resources.GetString("labelDate.Error"));
            this.helpProvider.SetHelpKeyword(this.labelDate, resources.GetString("labelDate.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.labelDate, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelDate.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.labelDate, resources.GetString("labelDate.HelpString"));
            this.errorProvider.SetIconAlignment(this.labelDate, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelDate.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelDate, ((int)(resources.GetObject("labelDate.IconPadding"))));
            this.labelDate.Name = "labelDate";
            this.toolTip.SetToolTip(this.labelDate, resources.GetString("labelDate.ToolTip"));
            this.toolTip.SetToolTipTitle(this.labelDate, resources.GetString("labelDate.ToolTipTitle"));
            // 
            // textBoxPrice
            // 
            resources.ApplyResources(this.textBoxPrice, "textBoxPrice");
            this.errorProvider.SetError(this.textBoxPrice, resources.GetString("textBoxPrice.Error"));
            this.helpProvider.SetHelpKeyword(this.textBoxPrice, resources.GetString("textBoxPrice.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.textBoxPrice, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textBoxPrice.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.textBoxPrice, resources.GetString("textBoxPrice.HelpString"));
            this.errorProvider.SetIconAlignment(this.textBoxPrice, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxPrice.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.textBoxPrice, ((int)(resources.GetObject("textBoxPrice.IconPadding"))));
            this.textBoxPrice.Name = "textBoxPrice";
            this.toolTip.SetToolTip(this.textBoxPrice, resources.GetString("textBoxPrice.ToolTip"));
            this.toolTip.SetToolTipTitle(this.textBoxPrice, resources.GetString("textBoxPrice.ToolTipTitle"));
            this.textBoxPrice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPrice_KeyDown);
            this.textBoxPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPrice_KeyPress);
            // 
            // dateTimePickerDate
            // 
            resources.ApplyResources(this.dateTimePickerDate, "dateTimePickerDate");
            this.errorProvider.SetError(this.dateTimePickerDate, resources.GetString("dateTimePickerDate.Error"));
            this.helpProvider.SetHelpKeyword(this.dateTimePickerDate, resources.GetString("dateTimePickerDate.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.dateTimePickerDate, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dateTimePickerDate.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.dateTimePickerDate, resources.GetString("dateTimePickerDate.HelpString"));
            this.errorProvider.SetIconAlignment(this.dateTimePickerDate, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dateTimePickerDate.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.dateTimePickerDate, ((int)(resources.GetObject("dateTimePickerDate.IconPadding"))));
            this.dateTimePickerDate.Name = "dateTimePickerDate";
            this.toolTip.SetToolTip(this.dateTimePickerDate, resources.GetString("dateTimePickerDate.ToolTip"));
            this.toolTip.SetToolTipTitle(this.dateTimePickerDate, resources.GetString("dateTimePickerDate.ToolTipTitle"));
            this.dateTimePickerDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dateTimePickerDate_KeyDown);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.errorProvider.SetError(this.buttonOK, resources.GetString("buttonOK.Error"));
            this.helpProvider.SetHelpKeyword(this.buttonOK, resources.GetString("buttonOK.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.buttonOK, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonOK.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.buttonOK, resources.GetString("buttonOK.HelpString"));
            this.errorProvider.SetIconAlignment(this.buttonOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonOK.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonOK, ((int)(resources.GetObject("buttonOK.IconPadding"))));
            this.buttonOK.Name = "buttonOK";
            this.toolTip.SetToolTip(this.buttonOK, resources.GetString("buttonOK.ToolTip"));
            this.toolTip.SetToolTipTitle(this.buttonOK, resources.GetString("buttonOK.ToolTipTitle"));
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.errorProvider.SetError(this.buttonCancel, resources.GetString("buttonCancel.Error"));
            this.helpProvider.SetHelpKeyword(this.buttonCancel, resources.GetString("buttonCancel.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.buttonCancel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonCancel.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.buttonCancel, resources.GetString("buttonCancel.HelpString"));
            this.errorProvider.SetIconAlignment(this.buttonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonCancel.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonCancel, ((int)(resources.GetObject("buttonCancel.IconPadding"))));
            this.buttonCancel.Name = "buttonCancel";
            this.toolTip.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
            this.toolTip.SetToolTipTitle(this.buttonCancel, resources.GetString("buttonCancel.ToolTipTitle"));
            // 
            // textBoxDate
            // 
            resources.ApplyResources(this.textBoxDate, "textBoxDate");
            this.errorProvider.SetError(this.textBoxDate, resources.GetString("textBoxDate.Error"));
            this.helpProvider.SetHelpKeyword(this.textBoxDate, resources.GetString("textBoxDate.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.textBoxDate, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textBoxDate.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.textBoxDate, resources.GetString("textBoxDate.HelpString"));
            this.errorProvider.SetIconAlignment(this.textBoxDate, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxDate.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.textBoxDate, ((int)(resources.GetObject("textBoxDate.IconPadding"))));
            this.textBoxDate.Name = "textBoxDate";
            this.toolTip.SetToolTip(this.textBoxDate, resources.GetString("textBoxDate.ToolTip"));
            this.toolTip.SetToolTipTitle(this.textBoxDate, resources.GetString("textBoxDate.ToolTipTitle"));
            this.textBoxDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPrice_KeyDown);
            this.textBoxDate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPrice_KeyPress);
            // 
            // frmPointPosition
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.dateTimePickerDate);
            this.Controls.Add(this.textBoxPrice);
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.labelPrice);
            this.Controls.Add(this.textBoxDate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPointPosition";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		/// <summary>
		/// Set minimal, maximal vlaid values
		/// </summary>
		/// <param name="minDate"></param>
		/// <param name="maxDate"></param>
		/// <param name="minPrice"></param>
		/// <param name="maxPrice"></param>
		public void Init(DateTime minDate, DateTime maxDate, decimal minPrice, decimal maxPrice)
		{
			this.minimalDateD = minDate;
			this.maximalDateD = maxDate;

			this.dateTimePickerDate.MinDate = minDate.Date;
			this.dateTimePickerDate.MaxDate = maxDate.Date;
			
			// decimal.Round rounds half to even (2.5 → 2, 3.5 → 4). Convert.ToInt32 throws
			// OverflowException outside the int range.
			this.minimalPrice = Convert.ToInt32(decimal.Round(minPrice, 0));
			this.maximalPrice = Convert.ToInt32(decimal.Round(maxPrice, 0));

			// Equal bounds leave only one valid value, so the input is disabled.
			if (this.minimalPrice == this.maximalPrice)
				this.textBoxPrice.Enabled = false;

			if (minDate.Date == maxDate.Date)
				this.dateTimePickerDate.Enabled = false;
		}

        public void InitCiselnik(decimal minDate, decimal maxDate, decimal minPrice, decimal maxPrice)
        {
            bCiselnik = true;
            // The text box takes the picker's place on the form.
            this.textBoxDate.Top = this.dateTimePickerDate.Top;
            this.textBoxDate.Left = this.dateTimePickerDate.Left;
            this.dateTimePickerDate.Visible = false;
            this.textBoxDate.Visible = true;

            this.minimalPrice = Convert.ToInt32(decimal.Round(minPrice, 0));
            this.maximalPrice = Convert.ToInt32(decimal.Round(maxPrice, 0));
            this.minimalDate = Convert.ToInt32(decimal.Round(minDate, 0));
            this.maximalDate = Convert.ToInt32(decimal.Round(maxDate, 0));

            if (this.minimalPrice == this.maximalPrice)
                this.textBoxPrice.Enabled = false;

            if (this.minimalDate == this.maximalDate)
                this.textBoxDate.Enabled = false;
        }

		public DialogResult ShowDialog(DateTime actDate, decimal actPrice)
		{
			// DateTimePicker throws if Value lies outside MinDate/MaxDate, so Init must run before
			// this overload.
			this.dateTimePickerDate.Value = actDate.Date;
			this.textBoxPrice.Text = ((int) decimal.Round(actPrice, 0)).ToString();
			return this.ShowDialog();
		}

        public DialogResult ShowDialog(decimal actDate, decimal actPrice)
        {
            this.textBoxDate.Text = ((int)decimal.Round(actDate, 0)).ToString();
            this.textBoxPrice.Text = ((int)decimal.Round(actPrice, 0)).ToString();
            return this.ShowDialog();
        }


		private void buttonOK_Click(object sender, System.EventArgs e)
		{
            // In date mode only the price is checked here; the picker's MinDate/MaxDate already
            // limit the day.
            if (!bCiselnik)
            {
                decimal newPrice = this.NewPrice;
                if (newPrice >= this.minimalPrice && newPrice <= this.maximalPrice)
                    this.DialogResult = DialogResult.OK;
                else
                    MessageBox.Show(string.Format(StringResource.GetString("strHodnotaPolozkyFakturovano"), this.minimalPrice, this.maximalPrice));
            }
            else
            {
                decimal newPrice = this.NewPrice;
                decimal newDate = NewDateC;
                bool priceOK = newPrice >= this.minimalPrice && newPrice <= this.maximalPrice;
                bool dateOK = newDate >= this.minimalDate && newDate <= this.maximalDate;
                if (priceOK && dateOK)
                    this.DialogResult = DialogResult.OK;
                else
                {
                    // If both values are wrong, only the price message appears. The dialog stays
                    // open because DialogResult is not set.
                    if (!priceOK)
                        MessageBox.Show(string.Format(StringResource.GetString("strHodnotaPolozkyFakturovano"), this.minimalPrice, this.maximalPrice));
                    else if (!dateOK)
                        MessageBox.Show(string.Format(StringResource.GetString("strHodnotaPolozkyDatum"), this.minimalDate, this.maximalDate));
                }
            }



		}

		/// <summary>
		/// Shared by textBoxPrice and textBoxDate, as InitializeComponent wires both to it.
		/// </summary>
		private void textBoxPrice_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			this.backSpacePressed = false;
			switch (e.KeyCode)
			{
				case Keys.Return:
					// Runs the same validation as the OK button. The null arguments are never read
					// there.
					this.buttonOK_Click(null, null);
					break;
				case Keys.Escape:
					this.DialogResult = DialogResult.Cancel;
					break;
				case Keys.Back: // BackSpace
					this.backSpacePressed = true;
					break;
			}
		}

		private void textBoxPrice_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Handled = true drops the character, so only digits and Backspace reach the text box.
			// Backspace's '\b' is not in allowedChars, which is why the flag is needed.
			e.Handled = !this.backSpacePressed && this.allowedChars.IndexOf(e.KeyChar) < 0;
		}

		/// <summary>
		/// Gives the picker the same Return and Escape behaviour as the text boxes, without a
		/// character filter.
		/// </summary>
		private void dateTimePickerDate_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Return:
					this.buttonOK_Click(null, null);
					break;
				case Keys.Escape:
					this.DialogResult = DialogResult.Cancel;
					break;
			}
		}
	}
}
