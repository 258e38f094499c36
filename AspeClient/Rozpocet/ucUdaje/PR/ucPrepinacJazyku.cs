/*
 * A user control with a two-button toggle toolbar for switching between the primary language and
 * one alternative language. It stays hidden unless the alternative language is enabled. Either
 * Inicializuj overload sets the flag images, takes the enabled flag and language code (passed in
 * or read from the contract that owns the current variant), and stores Tags 0 and 1 on the
 * buttons. A click maps its button's Tag to SelectedIndex, which raises OnSelectedIndexChanged.
 * Inicializuj must run before any click, since the handler unboxes those Tags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using AspeClient.Rozpocet.ucUdaje.PR;
using AspeClient.Tools;

using AspeServer.Interface;


namespace AspeClient.Rozpocet.ucUdaje.PR
{
	public class ucPrepinacJazyku : AspeBaseControl
	{
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.ComponentModel.IContainer components;

		public ucPrepinacJazyku()
		{InitializeComponent();}

		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {components.Dispose();}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPrepinacJazyku));
			imageList1 = new System.Windows.Forms.ImageList(components);
			toolBar1 = new System.Windows.Forms.ToolBar();
			toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources(imageList1, "imageList1");
			imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// toolBar1
			// 
			resources.ApplyResources(toolBar1, "toolBar1");
			toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {toolBarButton1, toolBarButton2});
			toolBar1.Divider = false;
			toolBar1.ImageList = imageList1;
			toolBar1.Name = "toolBar1";
			toolTip.SetToolTipTitle(toolBar1, resources.GetString("toolBar1.ToolTipTitle"));
			toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(toolBar1_ButtonClick);
			// 
			// toolBarButton1
			// 
			toolBarButton1.Name = "toolBarButton1";
			toolBarButton1.Pushed = true;
			toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			// 
			// toolBarButton2
			// 
			toolBarButton2.Name = "toolBarButton2";
			toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			// 
			// ucPrepinacJazyku
			// 
			this.Controls.Add(toolBar1);
			this.Name = "ucPrepinacJazyku";
			resources.ApplyResources(this, "$this");
			toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Inicializace controlu, je-li povolen alternativní jazyk
		/// </summary>
		public void Inicializuj(object obj_alt_jazyk, object obj_k_jazyk)
		{
			toolBar1.ImageList = modulRozpocetControl.vlajkyImgLst;

            // Short-circuiting means the bool cast runs only when the value is not DBNull, so
            // DBNull or false hides the control.
            if (!(obj_alt_jazyk != DBNull.Value && (bool)obj_alt_jazyk))
			{
				this.Visible = false;
			}
			else
			{
				this.Visible=true;
				toolBarButton1.ImageIndex = 0;
                // The language code is taken as 1-based: code 3 selects image 2. A missing code
                // also falls back to image 2.
                toolBarButton2.ImageIndex = obj_k_jazyk != DBNull.Value ? (int)obj_k_jazyk - 1 : 2;
			}

			toolBarButton1.Tag = 0;
			toolBarButton2.Tag = 1;
		}

		/// <summary>
		/// Inicializace controlu, je-li povolen alternativní jazyk
		/// </summary>
		public void Inicializuj()
		{
			toolBar1.ImageList = modulRozpocetControl.vlajkyImgLst;

            // This assumes the returned DataSet holds at least one row in its first table.
            DataSet ds = ((IPrvek)(((IPrvek)AktualniV.Varianta.IVar).Parent as IZakazka)).VratVlastnosti(new string[] {"k_jazyk","alt_jazyk"});
            object obj_alt_jazyk = ds.Tables[0].Rows[0]["alt_jazyk"];
            if (!(obj_alt_jazyk != DBNull.Value && (bool)obj_alt_jazyk))
            {
                this.Visible = false;
            }
            else
            {
                this.Visible = true;
                object obj_k_jazyk = ds.Tables[0].Rows[0]["k_jazyk"];
                toolBarButton1.ImageIndex = 0;
                toolBarButton2.ImageIndex = obj_k_jazyk != DBNull.Value ? (int)obj_k_jazyk - 1 : 2;
            }

			toolBarButton1.Tag = 0;
			toolBarButton2.Tag = 1;
		}

		private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			// Any Tag other than 0 or 1 leaves the buttons and SelectedIndex unchanged.
			switch((int)e.Button.Tag)
			{
				case 0:
					toolBarButton1.Pushed = true;
					toolBarButton2.Pushed = false;
					SelectedIndex = 0;
					break;
				case 1:
					toolBarButton1.Pushed = false;
					toolBarButton2.Pushed = true;
					SelectedIndex = 1;
					break;
			}
		}

		private int m_SelectedIndex;
		
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int SelectedIndex
		{
			get {return m_SelectedIndex;}
			set
			{
				// The event fires on every assignment, even for an unchanged value, so clicking
				// the already pushed button raises it again.
				m_SelectedIndex = value;
				if (OnSelectedIndexChanged !=null)
					OnSelectedIndexChanged(this, new EventArgs());
			}
		}
		public delegate void SelectedIndexChangedCallBack(object sender, EventArgs e);

		public event SelectedIndexChangedCallBack OnSelectedIndexChanged;

	}

}
