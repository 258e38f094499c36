/*
 * Lets the user pick a tree node for the lookup box. The lookup's three-dot button opens a
 * drop-down that hosts a tree form. When that drop-down closes, its value is written as an integer
 * code into the lookup's text box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.Magic.Menus;
using C1.Win.C1Input;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.Tools;
using System.Data;
using AspeSdilene;

namespace AspeClient.Rozpocet.ucUdaje
{
	/// <summary>
	/// Dialog for choosing a replacement structure node. The OK and Cancel buttons close it through
	/// their DialogResult.
	/// </summary>
	public class frmNahradaPKL : AspeBaseForm
	{
		public AspeClient.modulCiselniky.ucAutoLookUpTextBox ucAutoLookSR;
		/// <summary>
		/// Hosts the tree form named by DropDownFormClassName; its Value is read only in
		/// c1Drop2_DropDownClosed.
		/// </summary>
		private C1.Win.C1Input.C1DropDownControl c1Drop2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.ComponentModel.Container components = null;
		
		public frmNahradaPKL()
		{
			InitializeComponent();
			// Read-only, so the code can come only from the drop-down tree.
			this.ucAutoLookSR.likeTextBox.ReadOnly = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit dispose, but base.Dispose runs
			// in both cases.
			if (disposing)
			{
				if(components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNahradaPKL));
            this.ucAutoLookSR = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.c1Drop2 = new C1.Win.C1Input.C1DropDownControl();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Drop2)).BeginInit();
            this.SuspendLayout();
            // 
            // ucAutoLookSR
            // 
            this.ucAutoLookSR.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookSR.ExpressionFilter = null;
            this.ucAutoLookSR.FirstBoxWidth = 80;
            resources.ApplyResources(this.ucAutoLookSR, "ucAutoLookSR");
            this.ucAutoLookSR.Name = "ucAutoLookSR";
            this.ucAutoLookSR.ReadOnly = false;
            this.ucAutoLookSR.SecondTextBoxVisible = true;
            this.ucAutoLookSR.SecondTextExpression = "nazev";
            this.toolTip.SetToolTipTitle(this.ucAutoLookSR, resources.GetString("ucAutoLookSR.ToolTipTitle"));
            this.ucAutoLookSR.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.StromRozpoctu;
            this.ucAutoLookSR.OnThreeDotButtonClick += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.ThreeDotButtonClick(this.ucAutoLookSR_OnThreeDotButtonClick);
            // 
            // c1Drop2
            // 
            this.c1Drop2.DropDownFormClassName = "AspeClient.Rozpocet.ucUdaje.DropDownT4";
            resources.ApplyResources(this.c1Drop2, "c1Drop2");
            this.c1Drop2.Name = "c1Drop2";
            this.c1Drop2.TabStop = false;
            this.toolTip.SetToolTipTitle(this.c1Drop2, resources.GetString("c1Drop2.ToolTipTitle"));
            this.c1Drop2.DropDownClosed += new System.EventHandler(this.c1Drop2_DropDownClosed);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Name = "button1";
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Name = "button2";
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            // 
            // frmNahradaPKL
            // 
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ucAutoLookSR);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.c1Drop2);
            this.Name = "frmNahradaPKL";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Drop2)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Eventy, delegate a handlery eventu
		/// <summary>
		/// Wired to the lookup in InitializeComponent. The tree's first node is selected after the
		/// drop-down opens, since the tree form exists only once it is open.
		/// </summary>
		private void ucAutoLookSR_OnThreeDotButtonClick(Object sender)
		{
			// The cast assumes DropDownFormClassName names DropDownT4. Any other form gives null
			// and the call throws.
			this.c1Drop2.OpenDropDown();
			(c1Drop2.DropDownForm as DropDownT4).treeView1.SelectFirstNode();         
		}

		private void c1Drop2_DropDownClosed(object sender, EventArgs e)
		{
            // A null or empty value means nothing was chosen, so the lookup is left unchanged. A
            // value that cannot be cast to an int is likewise ignored.
            if (c1Drop2.Value != null && c1Drop2.Value.ToString() != string.Empty)
            {
                try
                {
                    ucAutoLookSR.likeTextBox.Focus();
                    // For example, a string value "42" becomes code 42, and a boxed int passes
                    // through unchanged.
                    ucAutoLookSR.likeTextBox.KodX = Convert.ToInt32(c1Drop2.Value);
                    this.ucAutoLookSR.buttonVyber.Focus();
                }
                catch (InvalidCastException)
                {}
            }
		}
		#endregion
	}
}
