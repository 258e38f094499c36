/*
 * A Windows Forms user control that edits one record of a code table through four text boxes and
 * shows its code in a label. InitializeComponent creates the labels and text boxes and loads their
 * layout, tooltips, help and error settings from the control's resources, using providers that
 * come from ucCisBase. DoDatabindings then binds each control to a column of a DataTable and
 * afterwards runs the base bindings.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using QuareNia;
using AspeShared;


namespace AspeClient.modulCiselniky.ucCis
{
/// <summary>
/// ucCisBanky - user control pro editaci číselníku
/// </summary>
public class ucCisBanky : AspeClient.modulCiselniky.ucCis.ucCisBase
{
  #region Konstruktor user controlu, Dispose
  
  /// <summary>
  /// Only builds the controls; nothing shows data until DoDatabindings is called with a table.
  /// </summary>
  public ucCisBanky() {
  InitializeComponent();
}

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose(bool disposing )
  {
    // Components are disposed only when disposing is true.
    if (disposing)
    {
      if (components != null) 
      {
        components.Dispose();
      }
    }
    // Runs for both values of disposing, so the base class releases its own resources either way.
    base.Dispose(disposing);
  }
  #endregion  
  #region Windows Form Designer generated code

  /// <summary>
  /// Receives the "kod" column as read-only text.
  /// </summary>
  private System.Windows.Forms.Label lblkod;
  private System.Windows.Forms.Label lblznacka;
  private System.Windows.Forms.Label lblnazev;
  private QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox editznacka;
  private QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox editnazev;
  /// <summary>
  /// Disposed in Dispose only when it is not null.
  /// </summary>
  private System.ComponentModel.IContainer components;
  private System.Windows.Forms.Label lblkod_banky;
  private System.Windows.Forms.Label lblext_kod;
  private QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox editkod_banky;
  private QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox editext_kod;

  /// <summary>
  /// Required method for Designer support - do not modify 
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent() {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisBanky));
    this.lblkod = new System.Windows.Forms.Label();
    this.lblznacka = new System.Windows.Forms.Label();
    this.lblnazev = new System.Windows.Forms.Label();
    this.editznacka = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
    this.editnazev = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
    this.lblkod_banky = new System.Windows.Forms.Label();
    this.lblext_kod = new System.Windows.Forms.Label();
    this.editkod_banky = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
    this.editext_kod = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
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
    // lblkod
    // 
    resources.ApplyResources(this.lblkod, "lblkod");
    this.errorProvider.SetError(this.lblkod, resources.GetString("lblkod.Error"));
    this.helpProvider.SetHelpKeyword(this.lblkod, resources.GetString("lblkod.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.lblkod, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblkod.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.lblkod, resources.GetString("lblkod.HelpString"));
    this.errorProvider.SetIconAlignment(this.lblkod, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblkod.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.lblkod, ((int)(resources.GetObject("lblkod.IconPadding"))));
    this.lblkod.Name = "lblkod";
    this.helpProvider.SetShowHelp(this.lblkod, ((bool)(resources.GetObject("lblkod.ShowHelp"))));
    this.toolTip1.SetToolTip(this.lblkod, resources.GetString("lblkod.ToolTip"));
    this.toolTip.SetToolTip(this.lblkod, resources.GetString("lblkod.ToolTip1"));
    this.toolTip.SetToolTipTitle(this.lblkod, resources.GetString("lblkod.ToolTipTitle"));
    // 
    // lblznacka
    // 
    resources.ApplyResources(this.lblznacka, "lblznacka");
    this.errorProvider.SetError(this.lblznacka, resources.GetString("lblznacka.Error"));
    this.helpProvider.SetHelpKeyword(this.lblznacka, resources.GetString("lblznacka.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.lblznacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblznacka.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.lblznacka, resources.GetString("lblznacka.HelpString"));
    this.errorProvider.SetIconAlignment(this.lblznacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblznacka.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.lblznacka, ((int)(resources.GetObject("lblznacka.IconPadding"))));
    this.lblznacka.Name = "lblznacka";
    this.helpProvider.SetShowHelp(this.lblznacka, ((bool)(resources.GetObject("lblznacka.ShowHelp"))));
    this.toolTip1.SetToolTip(this.lblznacka, resources.GetString("lblznacka.ToolTip"));
    this.toolTip.SetToolTip(this.lblznacka, resources.GetString("lblznacka.ToolTip1"));
    this.toolTip.SetToolTipTitle(this.lblznacka, resources.GetString("lblznacka.ToolTipTitle"));
    // 
    // lblnazev
    // 
    resources.ApplyResources(this.lblnazev, "lblnazev");
    this.errorProvider.SetError(this.lblnazev, resources.GetString("lblnazev.Error"));
    this.helpProvider.SetHelpKeyword(this.lblnazev, resources.GetString("lblnazev.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.lblnazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblnazev.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.lblnazev, resources.GetString("lblnazev.HelpString"));
    this.errorProvider.SetIconAlignment(this.lblnazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblnazev.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.lblnazev, ((int)(resources.GetObject("lblnazev.IconPadding"))));
    this.lblnazev.Name = "lblnazev";
    this.helpProvider.SetShowHelp(this.lblnazev, ((bool)(resources.GetObject("lblnazev.ShowHelp"))));
    this.toolTip1.SetToolTip(this.lblnazev, resources.GetString("lblnazev.ToolTip"));
    this.toolTip.SetToolTip(this.lblnazev, resources.GetString("lblnazev.ToolTip1"));
    this.toolTip.SetToolTipTitle(this.lblnazev, resources.GetString("lblnazev.ToolTipTitle"));
    // 
    // editznacka
    // 
    resources.ApplyResources(this.editznacka, "editznacka");
    this.editznacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
    this.editznacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
    this.editznacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
    this.editznacka.EmptyORFull = true;
    this.errorProvider.SetError(this.editznacka, resources.GetString("editznacka.Error"));
    this.editznacka.ForeColor = System.Drawing.SystemColors.WindowText;
    this.helpProvider.SetHelpKeyword(this.editznacka, resources.GetString("editznacka.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.editznacka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editznacka.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.editznacka, resources.GetString("editznacka.HelpString"));
    this.errorProvider.SetIconAlignment(this.editznacka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editznacka.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.editznacka, ((int)(resources.GetObject("editznacka.IconPadding"))));
    this.editznacka.MaxLength = 32767;
    this.editznacka.Multiline = false;
    this.editznacka.Name = "editznacka";
    this.editznacka.PasswordChar = '\0';
    this.editznacka.ReadOnly = false;
    this.editznacka.SelectionStart = 0;
    this.helpProvider.SetShowHelp(this.editznacka, ((bool)(resources.GetObject("editznacka.ShowHelp"))));
    this.editznacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
    this.editznacka.TextBoxColor = System.Drawing.SystemColors.Window;
    this.toolTip.SetToolTip(this.editznacka, resources.GetString("editznacka.ToolTip"));
    this.toolTip1.SetToolTip(this.editznacka, resources.GetString("editznacka.ToolTip1"));
    this.toolTip.SetToolTipTitle(this.editznacka, resources.GetString("editznacka.ToolTipTitle"));
    // 
    // editnazev
    // 
    resources.ApplyResources(this.editnazev, "editnazev");
    this.editnazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
    this.editnazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
    this.editnazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
    this.editnazev.EmptyORFull = true;
    this.errorProvider.SetError(this.editnazev, resources.GetString("editnazev.Error"));
    this.editnazev.ForeColor = System.Drawing.SystemColors.WindowText;
    this.helpProvider.SetHelpKeyword(this.editnazev, resources.GetString("editnazev.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.editnazev, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editnazev.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.editnazev, resources.GetString("editnazev.HelpString"));
    this.errorProvider.SetIconAlignment(this.editnazev, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editnazev.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.editnazev, ((int)(resources.GetObject("editnazev.IconPadding"))));
    this.editnazev.MaxLength = 32767;
    this.editnazev.Multiline = false;
    this.editnazev.Name = "editnazev";
    this.editnazev.PasswordChar = '\0';
    this.editnazev.ReadOnly = false;
    this.editnazev.SelectionStart = 0;
    this.helpProvider.SetShowHelp(this.editnazev, ((bool)(resources.GetObject("editnazev.ShowHelp"))));
    this.editnazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
    this.editnazev.TextBoxColor = System.Drawing.SystemColors.Window;
    this.toolTip.SetToolTip(this.editnazev, resources.GetString("editnazev.ToolTip"));
    this.toolTip1.SetToolTip(this.editnazev, resources.GetString("editnazev.ToolTip1"));
    this.toolTip.SetToolTipTitle(this.editnazev, resources.GetString("editnazev.ToolTipTitle"));
    // 
    // lblkod_banky
    // 
    resources.ApplyResources(this.lblkod_banky, "lblkod_banky");
    this.errorProvider.SetError(this.lblkod_banky, resources.GetString("lblkod_banky.Error"));
    this.helpProvider.SetHelpKeyword(this.lblkod_banky, resources.GetString("lblkod_banky.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.lblkod_banky, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblkod_banky.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.lblkod_banky, resources.GetString("lblkod_banky.HelpString"));
    this.errorProvider.SetIconAlignment(this.lblkod_banky, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblkod_banky.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.lblkod_banky, ((int)(resources.GetObject("lblkod_banky.IconPadding"))));
    this.lblkod_banky.Name = "lblkod_banky";
    this.helpProvider.SetShowHelp(this.lblkod_banky, ((bool)(resources.GetObject("lblkod_banky.ShowHelp"))));
    this.toolTip1.SetToolTip(this.lblkod_banky, resources.GetString("lblkod_banky.ToolTip"));
    this.toolTip.SetToolTip(this.lblkod_banky, resources.GetString("lblkod_banky.ToolTip1"));
    this.toolTip.SetToolTipTitle(this.lblkod_banky, resources.GetString("lblkod_banky.ToolTipTitle"));
    // 
    // lblext_kod
    // 
    resources.ApplyResources(this.lblext_kod, "lblext_kod");
    this.errorProvider.SetError(this.lblext_kod, resources.GetString("lblext_kod.Error"));
    this.helpProvider.SetHelpKeyword(this.lblext_kod, resources.GetString("lblext_kod.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.lblext_kod, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblext_kod.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.lblext_kod, resources.GetString("lblext_kod.HelpString"));
    this.errorProvider.SetIconAlignment(this.lblext_kod, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblext_kod.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.lblext_kod, ((int)(resources.GetObject("lblext_kod.IconPadding"))));
    this.lblext_kod.Name = "lblext_kod";
    this.helpProvider.SetShowHelp(this.lblext_kod, ((bool)(resources.GetObject("lblext_kod.ShowHelp"))));
    this.toolTip1.SetToolTip(this.lblext_kod, resources.GetString("lblext_kod.ToolTip"));
    this.toolTip.SetToolTip(this.lblext_kod, resources.GetString("lblext_kod.ToolTip1"));
    this.toolTip.SetToolTipTitle(this.lblext_kod, resources.GetString("lblext_kod.ToolTipTitle"));
    // 
    // editkod_banky
    // 
    resources.ApplyResources(this.editkod_banky, "editkod_banky");
    this.editkod_banky.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
    this.editkod_banky.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
    this.editkod_banky.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
    this.editkod_banky.EmptyORFull = true;
    this.errorProvider.SetError(this.editkod_banky, resources.GetString("editkod_banky.Error"));
    this.editkod_banky.ForeColor = System.Drawing.SystemColors.WindowText;
    this.helpProvider.SetHelpKeyword(this.editkod_banky, resources.GetString("editkod_banky.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.editkod_banky, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editkod_banky.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.editkod_banky, resources.GetString("editkod_banky.HelpString"));
    this.errorProvider.SetIconAlignment(this.editkod_banky, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editkod_banky.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.editkod_banky, ((int)(resources.GetObject("editkod_banky.IconPadding"))));
    this.editkod_banky.MaxLength = 32767;
    this.editkod_banky.Multiline = false;
    this.editkod_banky.Name = "editkod_banky";
    this.editkod_banky.PasswordChar = '\0';
    this.editkod_banky.ReadOnly = false;
    this.editkod_banky.SelectionStart = 0;
    this.helpProvider.SetShowHelp(this.editkod_banky, ((bool)(resources.GetObject("editkod_banky.ShowHelp"))));
    this.editkod_banky.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
    this.editkod_banky.TextBoxColor = System.Drawing.SystemColors.Window;
    this.toolTip.SetToolTip(this.editkod_banky, resources.GetString("editkod_banky.ToolTip"));
    this.toolTip1.SetToolTip(this.editkod_banky, resources.GetString("editkod_banky.ToolTip1"));
    this.toolTip.SetToolTipTitle(this.editkod_banky, resources.GetString("editkod_banky.ToolTipTitle"));
    // 
    // editext_kod
    // 
    resources.ApplyResources(this.editext_kod, "editext_kod");
    this.editext_kod.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
    this.editext_kod.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
    this.editext_kod.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
    this.editext_kod.EmptyORFull = true;
    this.errorProvider.SetError(this.editext_kod, resources.GetString("editext_kod.Error"));
    this.editext_kod.ForeColor = System.Drawing.SystemColors.WindowText;
    this.helpProvider.SetHelpKeyword(this.editext_kod, resources.GetString("editext_kod.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.editext_kod, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editext_kod.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.editext_kod, resources.GetString("editext_kod.HelpString"));
    this.errorProvider.SetIconAlignment(this.editext_kod, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editext_kod.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.editext_kod, ((int)(resources.GetObject("editext_kod.IconPadding"))));
    this.editext_kod.MaxLength = 32767;
    this.editext_kod.Multiline = false;
    this.editext_kod.Name = "editext_kod";
    this.editext_kod.PasswordChar = '\0';
    this.editext_kod.ReadOnly = false;
    this.editext_kod.SelectionStart = 0;
    this.helpProvider.SetShowHelp(this.editext_kod, ((bool)(resources.GetObject("editext_kod.ShowHelp"))));
    this.editext_kod.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
    this.editext_kod.TextBoxColor = System.Drawing.SystemColors.Window;
    this.toolTip.SetToolTip(this.editext_kod, resources.GetString("editext_kod.ToolTip"));
    this.toolTip1.SetToolTip(this.editext_kod, resources.GetString("editext_kod.ToolTip1"));
    this.toolTip.SetToolTipTitle(this.editext_kod, resources.GetString("editext_kod.ToolTipTitle"));
    // 
    // ucCisBanky
    // 
    resources.ApplyResources(this, "$this");
    this.Controls.Add(this.lblkod);
    this.Controls.Add(this.lblznacka);
    this.Controls.Add(this.lblnazev);
    this.Controls.Add(this.editznacka);
    this.Controls.Add(this.editnazev);
    this.Controls.Add(this.lblkod_banky);
    this.Controls.Add(this.lblext_kod);
    this.Controls.Add(this.editkod_banky);
    this.Controls.Add(this.editext_kod);
    this.errorProvider.SetError(this, resources.GetString("$this.Error"));
    this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
    this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
    this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
    this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
    this.Name = "ucCisBanky";
    this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
    this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
    this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
    this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
    ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
    this.ResumeLayout(false);
    this.PerformLayout();

  }
  #endregion
  #region Binding
  /// <summary>
  /// Provedení databindingu
  /// </summary>
  /// <param name="dt">Databinovací tabulka</param>
  public override void DoDatabindings(DataTable dt) {
     // The record code is bound to a label, not a text box, so it is shown but cannot be edited
     // here; the other four columns are editable.
     BindThis(lblkod, "Text", dt, "kod");
     // Name and abbreviation go through BindFixedCharAsTextBox while the two codes use BindThis,
     // so changing the helper alters how those columns read and write.
     BindFixedCharAsTextBox(editnazev, "Text", dt, "nazev");
     BindFixedCharAsTextBox(editznacka, "Text", dt, "znacka");
     // These column names must match the table's columns exactly.
     BindThis(editkod_banky, "Text", dt, "kod_banky");
     BindThis(editext_kod, "Text", dt, "ext_kod");

     // Base binding runs after this panel's own bindings, so anything the base class binds sees
     // these controls already bound.
     base.DoDatabindings(dt);
  }
  #endregion
}
}
