/*
 * Settings dialog for three highlight colors, a decimal-place count and a total label. Callers set
 * or read SelectedColor, PocetDesetinnychMist and Celkem around ShowDialog, and OK or Cancel only
 * sets DialogResult and closes. Each color button edits one SelectedColor slot and then repaints
 * the read-only preview, so the preview tracks the array.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.C1Ex;

namespace AspeClient.SdileneCtrls.MR
{
	public class Nastaveni : AspeClient.Tools.AspeBaseForm
	{
		int pocetDesetinnychMist;
		public string Celkem
		{
			get { return textBoxCelkem.Text; }
			set { textBoxCelkem.Text = value; }
		}

		public int PocetDesetinnychMist
		{
			get { return pocetDesetinnychMist; }
			// The count is shown only in a read-only box and cannot be edited on this form.
			set { pocetDesetinnychMist = value;
				c1TextBoxPocetMist.Value = pocetDesetinnychMist;
			}
		}

		private AspeClient.SdileneCtrls.Expander.AspePanel asPanelNastaveni;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Slots 0, 1 and 2 hold the colors of the preview's three segments from left to right, and
		/// the click handlers address them by these fixed indices.
		/// </summary>
		public Color[] SelectedColor = new Color[3];
		/// <summary>
		/// Parallel to DelimiterInclusive: entry i ends segment i, so both need
		/// SelectedColor.Length - 1 entries. An inclusive delimiter stays in the segment before it,
		/// and a non-inclusive one starts the next segment.
		/// </summary>
		private string[] ColorDelimeters = {": ", "="};
		private bool[] DelimiterInclusive = {true, false};
		private System.Windows.Forms.Button buttonBarvaText;
		private System.Windows.Forms.Button buttonBarvaVyraz;
		private System.Windows.Forms.RichTextBox richTextBox;
		private C1.Win.C1Command.C1CommandHolder c1CommandHolder;
		private System.Windows.Forms.Button buttonBarvaVysledek;
		private System.Windows.Forms.TextBox textBoxCelkem;
		private System.Windows.Forms.Label labelCelkem;
		private Label label1;
		private C1ExTextBox c1TextBoxPocetMist;

		public Nastaveni()
		{
			InitializeComponent();

			// Defaults are applied only at run time, not while the form is hosted in the designer.
			if (GetService(typeof(IDesignerHost)) == null)
     		{
     			SelectedColor[VykazVymerEdit.ClrNdx(VykazVymerEdit.MOD.M_TEXT)] = Color.Black;
				SelectedColor[VykazVymerEdit.ClrNdx(VykazVymerEdit.MOD.M_VYRAZ)] = Color.Blue;
				SelectedColor[VykazVymerEdit.ClrNdx(VykazVymerEdit.MOD.M_VYSLEDEK)] = Color.Red;
				// The colors must be filled before this repaint, since the preview reads
				// SelectedColor.
				UpdateTestText();
				PocetDesetinnychMist = 2;
				Celkem = StringResource.LoadString("strCelkem");
			}
   		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Nastaveni));
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.richTextBox = new System.Windows.Forms.RichTextBox();
			this.asPanelNastaveni = new AspeClient.SdileneCtrls.Expander.AspePanel();
			this.label1 = new System.Windows.Forms.Label();
			this.c1TextBoxPocetMist = new AspeClient.SdileneCtrls.C1Ex.C1ExTextBox();
			this.labelCelkem = new System.Windows.Forms.Label();
			this.textBoxCelkem = new System.Windows.Forms.TextBox();
			this.buttonBarvaVysledek = new System.Windows.Forms.Button();
			this.buttonBarvaVyraz = new System.Windows.Forms.Button();
			this.buttonBarvaText = new System.Windows.Forms.Button();
			this.c1CommandHolder = new C1.Win.C1Command.C1CommandHolder();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.asPanelNastaveni.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TextBoxPocetMist)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder)).BeginInit();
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
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// richTextBox
			// 
			resources.ApplyResources(this.richTextBox, "richTextBox");
			this.richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.errorProvider.SetError(this.richTextBox, resources.GetString("richTextBox.Error"));
			this.helpProvider.SetHelpKeyword(this.richTextBox, resources.GetString("richTextBox.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.richTextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("richTextBox.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.richTextBox, resources.GetString("richTextBox.HelpString"));
			this.errorProvider.SetIconAlignment(this.richTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("richTextBox.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.richTextBox, ((int)(resources.GetObject("richTextBox.IconPadding"))));
			this.richTextBox.Name = "richTextBox";
			this.richTextBox.ReadOnly = true;
			this.toolTip.SetToolTip(this.richTextBox, resources.GetString("richTextBox.ToolTip"));
			this.toolTip.SetToolTipTitle(this.richTextBox, resources.GetString("richTextBox.ToolTipTitle"));
			// 
			// asPanelNastaveni
			// 
			resources.ApplyResources(this.asPanelNastaveni, "asPanelNastaveni");
			this.asPanelNastaveni.BackColor = System.Drawing.Color.White;
			this.asPanelNastaveni.Controls.Add(this.label1);
			this.asPanelNastaveni.Controls.Add(this.c1TextBoxPocetMist);
			this.asPanelNastaveni.Controls.Add(this.labelCelkem);
			this.asPanelNastaveni.Controls.Add(this.textBoxCelkem);
			this.asPanelNastaveni.Controls.Add(this.buttonBarvaVysledek);
			this.asPanelNastaveni.Controls.Add(this.buttonBarvaVyraz);
			this.asPanelNastaveni.Controls.Add(this.buttonBarvaText);
			this.asPanelNastaveni.Controls.Add(this.richTextBox);
			this.errorProvider.SetError(this.asPanelNastaveni, resources.GetString("asPanelNastaveni.Error"));
			this.asPanelNastaveni.HeaderHeight = 24;
			this.helpProvider.SetHelpKeyword(this.asPanelNastaveni, resources.GetString("asPanelNastaveni.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.asPanelNastaveni, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelNastaveni.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.asPanelNastaveni, resources.GetString("asPanelNastaveni.HelpString"));
			this.asPanelNastaveni.HomeLocation = new System.Drawing.Point(16, 16);
			this.asPanelNastaveni.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Both;
			this.errorProvider.SetIconAlignment(this.asPanelNastaveni, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelNastaveni.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.asPanelNastaveni, ((int)(resources.GetObject("asPanelNastaveni.IconPadding"))));
			this.asPanelNastaveni.Name = "asPanelNastaveni";
			this.toolTip.SetToolTip(this.asPanelNastaveni, resources.GetString("asPanelNastaveni.ToolTip"));
			this.toolTip.SetToolTipTitle(this.asPanelNastaveni, resources.GetString("asPanelNastaveni.ToolTipTitle"));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
			this.helpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
			this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
			this.label1.Name = "label1";
			this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
			// 
			// c1TextBoxPocetMist
			// 
			this.c1TextBoxPocetMist.AcceptsTab = false;
			resources.ApplyResources(this.c1TextBoxPocetMist, "c1TextBoxPocetMist");
			this.c1TextBoxPocetMist.AllowDbNull = true;
			this.c1TextBoxPocetMist.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.c1TextBoxPocetMist.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.c1TextBoxPocetMist.CaseSensitive = false;
			this.c1TextBoxPocetMist.CopyWithLiterals = true;
			this.c1TextBoxPocetMist.Culture = 0;
			this.c1TextBoxPocetMist.CurrentTimeZone = true;
			this.c1TextBoxPocetMist.CustomFormat = "";
			this.c1TextBoxPocetMist.DataSource = null;
			this.c1TextBoxPocetMist.DataType = typeof(short);
			this.c1TextBoxPocetMist.DateTimeInput = true;
			this.c1TextBoxPocetMist.EditMask = null;
			this.c1TextBoxPocetMist.EmptyAsNull = false;
			this.errorProvider.SetError(this.c1TextBoxPocetMist, resources.GetString("c1TextBoxPocetMist.Error"));
			this.c1TextBoxPocetMist.ForeColor = System.Drawing.SystemColors.WindowText;
			this.c1TextBoxPocetMist.FormatType = C1.Win.C1Input.FormatTypeEnum.DefaultFormat;
			this.c1TextBoxPocetMist.GMTOffset = System.TimeSpan.Parse("00:00:00");
			this.helpProvider.SetHelpKeyword(this.c1TextBoxPocetMist, resources.GetString("c1TextBoxPocetMist.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.c1TextBoxPocetMist, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("c1TextBoxPocetMist.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.c1TextBoxPocetMist, resources.GetString("c1TextBoxPocetMist.HelpString"));
			this.errorProvider.SetIconAlignment(this.c1TextBoxPocetMist, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("c1TextBoxPocetMist.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.c1TextBoxPocetMist, ((int)(resources.GetObject("c1TextBoxPocetMist.IconPadding"))));
			this.c1TextBoxPocetMist.MaxLength = 32767;
			this.c1TextBoxPocetMist.Multiline = false;
			this.c1TextBoxPocetMist.Name = "c1TextBoxPocetMist";
			this.c1TextBoxPocetMist.NullText = "";
			this.c1TextBoxPocetMist.PasswordChar = '\0';
			this.c1TextBoxPocetMist.ReadOnly = true;
			this.c1TextBoxPocetMist.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.c1TextBoxPocetMist.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.toolTip.SetToolTip(this.c1TextBoxPocetMist, resources.GetString("c1TextBoxPocetMist.ToolTip"));
			this.toolTip.SetToolTipTitle(this.c1TextBoxPocetMist, resources.GetString("c1TextBoxPocetMist.ToolTipTitle"));
			this.c1TextBoxPocetMist.TrimEnd = true;
			this.c1TextBoxPocetMist.TrimStart = true;
			this.c1TextBoxPocetMist.UserCultureOverride = true;
			this.c1TextBoxPocetMist.Value = resources.GetObject("c1TextBoxPocetMist.Value");
			this.c1TextBoxPocetMist.WordWrap = false;
			// 
			// labelCelkem
			// 
			resources.ApplyResources(this.labelCelkem, "labelCelkem");
			this.errorProvider.SetError(this.labelCelkem, resources.GetString("labelCelkem.Error"));
			this.helpProvider.SetHelpKeyword(this.labelCelkem, resources.GetString("labelCelkem.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.labelCelkem, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelCelkem.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.labelCelkem, resources.GetString("labelCelkem.HelpString"));
			this.errorProvider.SetIconAlignment(this.labelCelkem, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelCelkem.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.labelCelkem, ((int)(resources.GetObject("labelCelkem.IconPadding"))));
			this.labelCelkem.Name = "labelCelkem";
			this.toolTip.SetToolTip(this.labelCelkem, resources.GetString("labelCelkem.ToolTip"));
			this.toolTip.SetToolTipTitle(this.labelCelkem, resources.GetString("labelCelkem.ToolTipTitle"));
			// 
			// textBoxCelkem
			// 
			resources.ApplyResources(this.textBoxCelkem, "textBoxCelkem");
			this.errorProvider.SetError(this.textBoxCelkem, resources.GetString("textBoxCelkem.Error"));
			this.helpProvider.SetHelpKeyword(this.textBoxCelkem, resources.GetString("textBoxCelkem.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.textBoxCelkem, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textBoxCelkem.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.textBoxCelkem, resources.GetString("textBoxCelkem.HelpString"));
			this.errorProvider.SetIconAlignment(this.textBoxCelkem, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxCelkem.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.textBoxCelkem, ((int)(resources.GetObject("textBoxCelkem.IconPadding"))));
			this.textBoxCelkem.Name = "textBoxCelkem";
			this.toolTip.SetToolTip(this.textBoxCelkem, resources.GetString("textBoxCelkem.ToolTip"));
			this.toolTip.SetToolTipTitle(this.textBoxCelkem, resources.GetString("textBoxCelkem.ToolTipTitle"));
			// 
			// buttonBarvaVysledek
			// 
			resources.ApplyResources(this.buttonBarvaVysledek, "buttonBarvaVysledek");
			this.errorProvider.SetError(this.buttonBarvaVysledek, resources.GetString("buttonBarvaVysledek.Error"));
			this.helpProvider.SetHelpKeyword(this.buttonBarvaVysledek, resources.GetString("buttonBarvaVysledek.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.buttonBarvaVysledek, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonBarvaVysledek.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.buttonBarvaVysledek, resources.GetString("buttonBarvaVysledek.HelpString"));
			this.errorProvider.SetIconAlignment(this.buttonBarvaVysledek, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonBarvaVysledek.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.buttonBarvaVysledek, ((int)(resources.GetObject("buttonBarvaVysledek.IconPadding"))));
			this.buttonBarvaVysledek.Name = "buttonBarvaVysledek";
			this.toolTip.SetToolTip(this.buttonBarvaVysledek, resources.GetString("buttonBarvaVysledek.ToolTip"));
			this.toolTip.SetToolTipTitle(this.buttonBarvaVysledek, resources.GetString("buttonBarvaVysledek.ToolTipTitle"));
			this.buttonBarvaVysledek.Click += new System.EventHandler(this.buttonBarvaVysledek_Click);
			// 
			// buttonBarvaVyraz
			// 
			resources.ApplyResources(this.buttonBarvaVyraz, "buttonBarvaVyraz");
			this.errorProvider.SetError(this.buttonBarvaVyraz, resources.GetString("buttonBarvaVyraz.Error"));
			this.helpProvider.SetHelpKeyword(this.buttonBarvaVyraz, resources.GetString("buttonBarvaVyraz.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.buttonBarvaVyraz, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonBarvaVyraz.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.buttonBarvaVyraz, resources.GetString("buttonBarvaVyraz.HelpString"));
			this.errorProvider.SetIconAlignment(this.buttonBarvaVyraz, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonBarvaVyraz.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.buttonBarvaVyraz, ((int)(resources.GetObject("buttonBarvaVyraz.IconPadding"))));
			this.buttonBarvaVyraz.Name = "buttonBarvaVyraz";
			this.toolTip.SetToolTip(this.buttonBarvaVyraz, resources.GetString("buttonBarvaVyraz.ToolTip"));
			this.toolTip.SetToolTipTitle(this.buttonBarvaVyraz, resources.GetString("buttonBarvaVyraz.ToolTipTitle"));
			this.buttonBarvaVyraz.Click += new System.EventHandler(this.buttonBarvaVyraz_Click);
			// 
			// buttonBarvaText
			// 
			resources.ApplyResources(this.buttonBarvaText, "buttonBarvaText");
			this.errorProvider.SetError(this.buttonBarvaText, resources.GetString("buttonBarvaText.Error"));
			this.helpProvider.SetHelpKeyword(this.buttonBarvaText, resources.GetString("buttonBarvaText.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.buttonBarvaText, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonBarvaText.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.buttonBarvaText, resources.GetString("buttonBarvaText.HelpString"));
			this.errorProvider.SetIconAlignment(this.buttonBarvaText, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonBarvaText.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.buttonBarvaText, ((int)(resources.GetObject("buttonBarvaText.IconPadding"))));
			this.buttonBarvaText.Name = "buttonBarvaText";
			this.toolTip.SetToolTip(this.buttonBarvaText, resources.GetString("buttonBarvaText.ToolTip"));
			this.toolTip.SetToolTipTitle(this.buttonBarvaText, resources.GetString("buttonBarvaText.ToolTipTitle"));
			this.buttonBarvaText.Click += new System.EventHandler(this.buttonBarvaText_Click);
			// 
			// c1CommandHolder
			// 
			this.c1CommandHolder.Owner = this;
			this.c1CommandHolder.UIStrings.Content = ((string[])(resources.GetObject("c1CommandHolder.UIStrings.Content")));
			// 
			// Nastaveni
			// 
			this.AcceptButton = this.buttonOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.asPanelNastaveni);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Nastaveni";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.asPanelNastaveni.ResumeLayout(false);
			this.asPanelNastaveni.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TextBoxPocetMist)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public void UpdateTestText()
		{
			int start = 0;
			int color;
			// Walks the text once and colors consecutive ranges. For "A: 2*3=6", segment 0 runs to
			// just after ": " ("A: "), segment 1 stops before "=" ("2*3"), and the last segment
			// takes the rest ("=6").
			for (color = 0; color < SelectedColor.Length; color++)
			{
				richTextBox.SelectionStart = start;
				if (color < SelectedColor.Length - 1)
				{
					// The search begins one past the segment start, so a delimiter at the
					// segment's first character is not matched.
					start = richTextBox.Text.IndexOf(ColorDelimeters[color], start + 1, richTextBox.Text.Length - start - 1);
				}
				else
				{
					start = richTextBox.Text.Length;
				}
				if (color < SelectedColor.Length - 1 && DelimiterInclusive[color])
				{
					start += ColorDelimeters[color].Length;
				}
				richTextBox.SelectionLength = start - richTextBox.SelectionStart;
				richTextBox.SelectionColor = SelectedColor[color];
			}
			// Clears the selection so no colored range stays highlighted.
			richTextBox.SelectionStart = richTextBox.Text.Length;
			richTextBox.SelectionLength = 0;
		}
		private void buttonBarvaVyraz_Click(object sender, System.EventArgs e)
		{
			colorDialog.Color = SelectedColor[1];
			// Cancelling the color dialog keeps the old color, but the preview is repainted either
			// way.
			if(colorDialog.ShowDialog() == DialogResult.OK)
			{
				SelectedColor[1] = colorDialog.Color;
			}
			UpdateTestText();
		}

		private void buttonBarvaText_Click(object sender, System.EventArgs e)
		{
			colorDialog.Color = SelectedColor[0];
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				SelectedColor[0] = colorDialog.Color;
			}
			UpdateTestText();
		}

		private void buttonBarvaVysledek_Click(object sender, System.EventArgs e)
		{
			colorDialog.Color = SelectedColor[2];
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				SelectedColor[2] = colorDialog.Color;
			}
			UpdateTestText();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}
	}
}
