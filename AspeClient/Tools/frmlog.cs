/*
 * Shows a log string read-only in a dialog that can save it to a file or close. The two-argument
 * constructor stores the text both in the log field, which the save handler writes, and in the
 * text box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using UtilityLibrary;
using System.IO;

namespace AspeClient.Tools
{
	/// <summary>
	/// Summary description for frmLog.
	/// </summary>
	public class frmLog : AspeBaseForm
	{
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.PrintDialog printDialog1;
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Promenna obsahujici retezec logu
        /// </summary>
        private string log;

        /// <summary>
        /// Parameterless form for the designer; log stays null, so a save writes an empty file.
        /// </summary>
        public frmLog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

		/// <summary>
		/// Inicializuje kontrolku textboxu prislusnym logem a nastavi nadpis okna
		/// </summary>
		/// <param name="log">text pro textbox</param>
		/// <param name="nazevFormu">nazve formu</param>
		public frmLog(string log, string nazevFormu)
        {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Skipped when a designer host is available, so loading at design time does not fill
            // in the run-time text.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                this.log = log;
                this.textBox1.Text = log;
                this.Text = nazevFormu;
                // Places the caret at the start with no selection, so the text is not shown
                // highlighted.
                this.textBox1.Select(0, 0);
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// InitializeComponent never assigns components, so this check keeps Dispose from
				// failing on null.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code Vytvoøen Pøi Tvorbì Windows Form Designer
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLog));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true; this.helpProvider.SetShowHelp(this.textBox1, ((bool)(resources.GetObject("textBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.textBox1, resources.GetString("textBox1.ToolTipTitle"));
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1"; this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2"; this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // saveFileDialog1
            // 
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // frmLog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Name = "frmLog";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmLog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


        private void button2_Click(object sender, System.EventArgs e)
        {
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Declared outside try so the finally block can close it; it stays null if opening
                // the file throws, and closing it flushes what was written.
                StreamWriter sw = null;
                try
                {
                    // Creates the file at the chosen path, or overwrites it if it already exists.
                    sw = new StreamWriter(saveFileDialog1.FileName);
                    sw.Write(this.log);
                }
                catch (Exception ex)
                {
                    // The resource format string receives the exception message as its first
                    // argument.
                    MessageBox.Show(string.Format(Resource.VratString("resource_MF", "strNepodariloSeUlozitLog"), ex.Message));
                }
                finally { if (sw != null) sw.Close(); }
            }
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void frmLog_Load(object sender, System.EventArgs e)
        {

        }
	}
}
