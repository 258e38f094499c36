/*
 * A WinForms user control built on ucCisBase that edits one table row describing an icon.
 * DoDatabindings links the control to the row: the kod, znacka and nazev columns go to a label and
 * two text boxes, and the bitmapa byte column goes to the picture box. That picture box binding
 * converts in both directions through StreamToImage (Format) and ImageToStream (Parse).
 * btnikona_Click loads a BMP file chosen by the user and writes its bytes, file name and full path
 * straight into Row0, which comes from the base class.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AspeClient.modulCiselniky.ucCis
{
	/// <summary>
	/// Summary description for ucCisIkony.
	/// </summary>
	public class ucCisIkony : ucCisBase
	{
		private System.Windows.Forms.Label lblznacka;
		private System.Windows.Forms.Label lblnazev;
		/// <summary>
		/// The mark text box accepts at most 10 characters and the name box at most 50, as set in
		/// InitializeComponent.
		/// </summary>
		private QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox editznacka;
		private QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox editnazev;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        public System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnikona;
        private System.Windows.Forms.Label lblkod;
        private ImageList imageList1;
        private System.ComponentModel.IContainer components;
        private Label label1;
        /// <summary>
        /// The file path box is read-only, so it can only be filled by code, never typed by the
        /// user.
        /// </summary>
        private QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox editsoubor;
		
		public ucCisIkony()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			// The base class is disposed whether or not disposing is true, so it can release its
			// own components too.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCisIkony));
            this.lblznacka = new System.Windows.Forms.Label();
            this.lblnazev = new System.Windows.Forms.Label();
            this.editznacka = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.editnazev = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnikona = new System.Windows.Forms.Button();
            this.lblkod = new System.Windows.Forms.Label();
            this.editsoubor = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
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
            this.toolTip.SetToolTip(this.lblznacka, resources.GetString("lblznacka.ToolTip"));
            this.toolTip1.SetToolTip(this.lblznacka, resources.GetString("lblznacka.ToolTip1"));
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
            this.toolTip.SetToolTip(this.lblnazev, resources.GetString("lblnazev.ToolTip"));
            this.toolTip1.SetToolTip(this.lblnazev, resources.GetString("lblnazev.ToolTip1"));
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
            this.editznacka.MaxLength = 10;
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
            this.editnazev.MaxLength = 50;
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
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.errorProvider.SetError(this.pictureBox1, resources.GetString("pictureBox1.Error"));
            this.helpProvider.SetHelpKeyword(this.pictureBox1, resources.GetString("pictureBox1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.pictureBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pictureBox1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.pictureBox1, resources.GetString("pictureBox1.HelpString"));
            this.errorProvider.SetIconAlignment(this.pictureBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pictureBox1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.pictureBox1, ((int)(resources.GetObject("pictureBox1.IconPadding"))));
            this.pictureBox1.Name = "pictureBox1";
            this.helpProvider.SetShowHelp(this.pictureBox1, ((bool)(resources.GetObject("pictureBox1.ShowHelp"))));
            this.pictureBox1.TabStop = false;
            this.toolTip.SetToolTip(this.pictureBox1, resources.GetString("pictureBox1.ToolTip"));
            this.toolTip1.SetToolTip(this.pictureBox1, resources.GetString("pictureBox1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.pictureBox1, resources.GetString("pictureBox1.ToolTipTitle"));
            // 
            // btnikona
            // 
            resources.ApplyResources(this.btnikona, "btnikona");
            this.errorProvider.SetError(this.btnikona, resources.GetString("btnikona.Error"));
            this.helpProvider.SetHelpKeyword(this.btnikona, resources.GetString("btnikona.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btnikona, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnikona.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btnikona, resources.GetString("btnikona.HelpString"));
            this.errorProvider.SetIconAlignment(this.btnikona, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnikona.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnikona, ((int)(resources.GetObject("btnikona.IconPadding"))));
            this.btnikona.Name = "btnikona";
            this.helpProvider.SetShowHelp(this.btnikona, ((bool)(resources.GetObject("btnikona.ShowHelp"))));
            this.toolTip.SetToolTip(this.btnikona, resources.GetString("btnikona.ToolTip"));
            this.toolTip1.SetToolTip(this.btnikona, resources.GetString("btnikona.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.btnikona, resources.GetString("btnikona.ToolTipTitle"));
            this.btnikona.Click += new System.EventHandler(this.btnikona_Click);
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
            this.toolTip.SetToolTip(this.lblkod, resources.GetString("lblkod.ToolTip"));
            this.toolTip1.SetToolTip(this.lblkod, resources.GetString("lblkod.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.lblkod, resources.GetString("lblkod.ToolTipTitle"));
            // 
            // editsoubor
            // 
            resources.ApplyResources(this.editsoubor, "editsoubor");
            this.editsoubor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editsoubor.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.editsoubor.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editsoubor.EmptyORFull = true;
            this.errorProvider.SetError(this.editsoubor, resources.GetString("editsoubor.Error"));
            this.editsoubor.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.editsoubor, resources.GetString("editsoubor.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.editsoubor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("editsoubor.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.editsoubor, resources.GetString("editsoubor.HelpString"));
            this.errorProvider.SetIconAlignment(this.editsoubor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("editsoubor.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.editsoubor, ((int)(resources.GetObject("editsoubor.IconPadding"))));
            this.editsoubor.MaxLength = 32767;
            this.editsoubor.Multiline = false;
            this.editsoubor.Name = "editsoubor";
            this.editsoubor.PasswordChar = '\0';
            this.editsoubor.ReadOnly = true;
            this.editsoubor.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editsoubor, ((bool)(resources.GetObject("editsoubor.ShowHelp"))));
            this.editsoubor.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editsoubor.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTip(this.editsoubor, resources.GetString("editsoubor.ToolTip"));
            this.toolTip1.SetToolTip(this.editsoubor, resources.GetString("editsoubor.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.editsoubor, resources.GetString("editsoubor.ToolTipTitle"));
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
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip1"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // ucCisIkony
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnikona);
            this.Controls.Add(this.lblkod);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblznacka);
            this.Controls.Add(this.lblnazev);
            this.Controls.Add(this.editznacka);
            this.Controls.Add(this.editnazev);
            this.Controls.Add(this.editsoubor);
            this.Controls.Add(this.label1);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "ucCisIkony";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Naplní databindings pro konkrétní komponenty na formuláři.
        /// </summary>
        public override void DoDatabindings(DataTable dt)
        {
            // The code column is bound to a label, so it is shown but cannot be edited here.
            BindThis(lblkod, "Text", dt, "kod");
            // The mark column uses a different binding helper from the other text columns.
            BindFixedCharAsTextBox(editznacka, "Text", dt, "znacka");
            BindThis(editnazev, "Text", dt, "nazev");

            // Existing bindings are cleared first because this method can run again, and adding a
            // second binding for the Image property would throw.
            pictureBox1.DataBindings.Clear();
            // This binding targets the Image property of the picture box and the bitmapa column of
            // the same table.
            Binding b = new Binding("Image", dt, "bitmapa");
            // Format turns the stored bytes into an Image for display; Parse turns the image back
            // into bytes for the column.
            b.Format += new ConvertEventHandler(this.StreamToImage);
            b.Parse += new ConvertEventHandler(this.ImageToStream);
            pictureBox1.DataBindings.Add(b);

            // The base class binds its own members only after this control's bindings are in
            // place.
            base.DoDatabindings(dt);
        }


        /// <summary>
        /// Zobrazí větu s daným kódem na formuláři. Pokud je parametr
        /// <code>nenacitej=true</code>, vykreslí data z panelu
        /// <code>aktualniPanel</code>, nikoliv z DB.
        /// </summary>
        public override void ZobrazVetu(int Kod, bool nenacitej)
        {
            // No extra behaviour is added here; loading and showing the row is left entirely to
            // the base class.
            base.ZobrazVetu(Kod, nenacitej);
        }

        private void btnikona_Click(object sender, EventArgs e)
        {
            // Only bitmap files are offered, matching the single filter entry selected by
            // FilterIndex 1.
            openFileDialog1.Filter = "BMP  (*.bmp)|*.bmp";
            openFileDialog1.FilterIndex = 1; 
            openFileDialog1.RestoreDirectory = true; 

            // If the dialog is cancelled, the row and the picture are left unchanged.
            if(openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Splitting the full path on backslashes and reversing the parts puts the file
                // name first, e.g. "C:\ikony\disk.bmp" gives ["disk.bmp", "ikony", "C:"].
                char[] tecka={'\\'};
                //Metoda String.Split provádí převod řetězce na pole (array) vnitřních řetězců    
                string[] cestak=openFileDialog1.FileName.Split(tecka);
                //Metoda Array.Reverse obrací pořadí elementů              
                Array.Reverse(cestak);
                try
                {
                    // The picture box shows the file at once, and its bytes are then written into
                    // the row.
                    pictureBox1.Image=Image.FromFile(openFileDialog1.FileName);
                    MemoryStream ms = new MemoryStream();
                    // Saving in the image's own RawFormat keeps the stored bytes in the format of
                    // the loaded file.
                    pictureBox1.Image.Save(ms,pictureBox1.Image.RawFormat);

                    if (ms!=null)
                    {
                        byte[] ret= ms.GetBuffer();
                        // The bytes are written directly into the row's bitmapa column rather than
                        // through the picture box binding.
                        Row0["bitmapa"] = ret;
                        // The name column is overwritten with the file name including its
                        // extension, replacing whatever the user typed.
                        Row0["nazev"] = cestak[0];
                        Row0["soubor"] = openFileDialog1.FileName;
                    }
                    ms.Close();
                }
                catch (AspeSdilene.AspeException ex)
                {
                    // Only AspeSdilene.AspeException is caught here, so any other exception type
                    // raised while loading or saving leaves this handler.
                    AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(this,new System.Threading.ThreadExceptionEventArgs(ex));
                    // After a handled error all three columns are cleared together, so the row
                    // never keeps a bitmap without its name and path.
                    Row0["bitmapa"] = DBNull.Value;
                    Row0["nazev"] = DBNull.Value;
                    Row0["soubor"] = DBNull.Value;
                }
            }
        }


        /// <summary>
        /// Rozbali z datove struktury image
        /// </summary>
        private void StreamToImage(object sender, ConvertEventArgs e)
        {
            // Format changes the value only when the binding asks for an Image; for any other
            // target type it passes the value through unchanged.
            if (e.DesiredType == typeof(System.Drawing.Image))
            {
                // Tag keeps the raw column value (byte array or DBNull) before e.Value is replaced
                // by an Image.
                pictureBox1.Tag = e.Value;
                try
                {
                    // DBNull means the row has no stored bitmap, so an empty 16x16 bitmap is shown
                    // and the Image property always receives an Image.
                    if (e.Value != System.DBNull.Value)
                    {
                        // The stream is left open because Image.FromStream needs its source stream
                        // for as long as the image is in use.
                        MemoryStream mstream = new MemoryStream
                        ((Byte[])e.Value);
                        e.Value = Image.FromStream(mstream);
                    }
                    else
                    {
                        // The empty placeholder is 16 by 16 pixels.
                        e.Value = new Bitmap(16,16);
                    }
                }
                catch (Exception)
                {
                    // Bytes that cannot be read as an image fall back to the same empty bitmap
                    // instead of breaking the binding.
                    e.Value = new Bitmap(16,16);
                }
            }
        }

        /// <summary>
        /// Zabali z databindingu do sloupce imageu
        /// </summary>
        private void ImageToStream(object sender, ConvertEventArgs e)
        {
            // The image is turned into bytes only when the binding asks for a string; otherwise
            // e.Value keeps the Image.
            if (e.DesiredType == typeof(string))
            {

                e.Value = (sender as PictureBox).Tag;
                MemoryStream ms = new MemoryStream();
                (sender as PictureBox).Image.Save(ms,pictureBox1.Image.RawFormat);

                // The buffer of the memory stream becomes the value written back to the bitmapa
                // column.
                byte[] ret= ms.GetBuffer();
                e.Value = ret;
            }
        }


	}
}
