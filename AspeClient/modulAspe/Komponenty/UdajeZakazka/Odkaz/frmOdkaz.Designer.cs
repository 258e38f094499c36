using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.TextBoxs;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka.Odkaz
{
   public partial class frmOdkaz
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private IContainer components = null;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true when managed resources should be disposed; otherwise, false.</param>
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
      /// <para>Required method for Designer support - do not modify</para>
      /// <para>the contents of this method with the code editor.</para>
      /// </summary>
      private void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(frmOdkaz));
         aspeTextBoxText = new AspeTextBox();
         aspeTextBoxAddress = new AspeTextBox();
         labelText = new Label();
         labelAddress = new Label();
         buttonSave = new Button();
         buttonCancel = new Button();
         SuspendLayout();
         // 
         // aspeTextBoxText
         // 
         resources.ApplyResources(aspeTextBoxText, "aspeTextBoxText");
         aspeTextBoxText.BackColor = Color.FromArgb(204, 204, 204);
         aspeTextBoxText.BorderColor = Color.FromArgb(204, 204, 204);
         aspeTextBoxText.CharacterCasing = CharacterCasing.Normal;
         aspeTextBoxText.EmptyORFull = true;
         aspeTextBoxText.ForeColor = SystemColors.WindowText;
         aspeTextBoxText.MaxLength = 32767;
         aspeTextBoxText.Multiline = false;
         aspeTextBoxText.Name = "aspeTextBoxText";
         aspeTextBoxText.PasswordChar = '\0';
         aspeTextBoxText.PovinnePole = false;
         aspeTextBoxText.ReadOnly = false;
         aspeTextBoxText.SelectionStart = 0;
         aspeTextBoxText.TextAlign = HorizontalAlignment.Left;
         aspeTextBoxText.TextBoxColor = SystemColors.Window;
         // 
         // aspeTextBoxAddress
         // 
         resources.ApplyResources(aspeTextBoxAddress, "aspeTextBoxAddress");
         aspeTextBoxAddress.BackColor = Color.FromArgb(204, 204, 204);
         aspeTextBoxAddress.BorderColor = Color.FromArgb(204, 204, 204);
         aspeTextBoxAddress.CharacterCasing = CharacterCasing.Normal;
         aspeTextBoxAddress.EmptyORFull = true;
         aspeTextBoxAddress.ForeColor = SystemColors.WindowText;
         aspeTextBoxAddress.MaxLength = 32767;
         aspeTextBoxAddress.Multiline = false;
         aspeTextBoxAddress.Name = "aspeTextBoxAddress";
         aspeTextBoxAddress.PasswordChar = '\0';
         aspeTextBoxAddress.PovinnePole = false;
         aspeTextBoxAddress.ReadOnly = false;
         aspeTextBoxAddress.SelectionStart = 0;
         aspeTextBoxAddress.TextAlign = HorizontalAlignment.Left;
         aspeTextBoxAddress.TextBoxColor = SystemColors.Window;
         // 
         // labelText
         // 
         resources.ApplyResources(labelText, "labelText");
         labelText.Name = "labelText";
         // 
         // labelAddress
         // 
         resources.ApplyResources(labelAddress, "labelAddress");
         labelAddress.Name = "labelAddress";
         // 
         // buttonSave
         // 
         resources.ApplyResources(buttonSave, "buttonSave");
         buttonSave.Name = "buttonSave";
         buttonSave.UseVisualStyleBackColor = true;
         buttonSave.Click += buttonSave_Click;
         // 
         // buttonCancel
         // 
         resources.ApplyResources(buttonCancel, "buttonCancel");
         buttonCancel.DialogResult = DialogResult.Cancel;
         buttonCancel.Name = "buttonCancel";
         buttonCancel.UseVisualStyleBackColor = true;
         buttonCancel.Click += buttonCancel_Click;
         // 
         // frmOdkaz
         // 
         AcceptButton = buttonSave;
         resources.ApplyResources(this, "$this");
         AutoScaleMode = AutoScaleMode.Font;
         CancelButton = buttonCancel;
         Controls.Add(buttonCancel);
         Controls.Add(buttonSave);
         Controls.Add(labelAddress);
         Controls.Add(labelText);
         Controls.Add(aspeTextBoxAddress);
         Controls.Add(aspeTextBoxText);
         FormBorderStyle = FormBorderStyle.FixedDialog;
         MaximizeBox = false;
         MinimizeBox = false;
         Name = "frmOdkaz";
         TopMost = true;
         ResumeLayout(false);
      }

      #endregion

      private AspeTextBox aspeTextBoxText;
      private AspeTextBox aspeTextBoxAddress;
      private Label labelText;
      private Label labelAddress;
      private Button buttonSave;
      private Button buttonCancel;
   }
}
