/*
 * Builds a print-parameter panel that embeds a tree control filling the lower panel, plus a text
 * box for a heading. Parameters are gathered only when PovolTisk runs: it takes the tree's table
 * and adds the trimmed heading to its first row. It then reports whether any items are selected.
 * DejParametry returns that stored table, so it is null until PovolTisk has been called.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using AspeServer.Interface;
using QuareNia.SdileneCtrls;
using AspeClient.SdileneCtrls;

#endregion

namespace AspeClient.zalozkaParametry
{
    public class ucRekapitulaceRezie : UserControl, SdileneCtrls.IParametrySestavy
    {
        #region Variables

        private System.ComponentModel.Container components;
        private ucObecnyStromKV strom;
		private Panel panel1;
		private QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox textBox1;
		private Label label1;
		private Panel panel2;
        private Label cislo_sestavy;
        /// <summary>
        /// Null until PovolTisk fills it from the tree; DejParametry hands out this same table.
        /// </summary>
        private DataTable parametryTab;
        private IPrvek prvek;

		#endregion

        #region Constructors

		public ucRekapitulaceRezie(IPrvek prvek)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The tree is built only when no designer host service is found, so it is not created
			// at design time.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				MyInit(prvek);
			}
		}
        #endregion

        #region Properties

        public IPrvek VratPrvek
        {
            get { return prvek; }
        }

        #endregion

        #region Methods

        public Control GetOptionalTab()
        {
            return null;
        }

        private void MyInit(IPrvek prvek)
        {
            strom = new ucObecnyStromKV(prvek, true, 2, 0, false);
            Control ctrl = (Control)strom;

            if (ctrl != null)
            {
                this.panel2.Controls.Add(ctrl);
                ctrl.Location = new Point(0, 0);
                // Fill docking makes the tree take the whole of panel2, so the Location set above
                // has no lasting effect.
                ctrl.Dock = DockStyle.Fill;              
            }

        }

        #region Ostatní

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRekapitulaceRezie));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new QuareNia.SdileneCtrls.TextBoxs.AldemexTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox1.EmptyORFull = true;
            this.textBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox1.MaxLength = 32767;
            this.textBox1.Multiline = false;
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '\0';
            this.textBox1.ReadOnly = false;
            this.textBox1.SelectionStart = 0;
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox1.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucRekapitulaceRezie
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "ucRekapitulaceRezie";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

		}
        #endregion

        #endregion

        #endregion

        #region Interface IParametrySestavy



        public System.Data.DataTable DejParametry()
        {
            return this.parametryTab;
        }

        public bool PovolTisk()
        {
            // Requires that the tree's table has at least one row and a "Zvoleno" column holding
            // an int array.
            parametryTab = strom.DejParametry();
            parametryTab.Columns.Add("nadpis", typeof(string));
            parametryTab.Rows[0]["nadpis"] = textBox1.Text.Trim();
            int[] zvoleno = (int[])parametryTab.Rows[0]["Zvoleno"];
            // An empty selection blocks printing, even though the heading was already stored.
            if (zvoleno.Length == 0)
                return false;
            return true;
        }

        public string TextChyby
        {
            // Returns this fixed string whatever the cause of the refusal.
            get { return "strZadnyPKV"; }
        }

        #endregion
    }
}
