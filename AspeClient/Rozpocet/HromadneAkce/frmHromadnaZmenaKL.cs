/*
 * Lets the user pick one item in a read-only SR tree and applies its k_typ_sr value in bulk to a
 * list of codes on a variant. On load, the tree is built from the current variant and is narrowed
 * by the variant property rozdelit_aut_PS_SO and the stage above the given node. Confirming,
 * pressing Return or double-clicking a level-2 node sends the stored value through HromadnaZmenaPR
 * and closes with Yes. Escape or the other button closes with Abort.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using AspeSdilene.Enums;
using AspeSdilene;
using AspeClient.Tools;
using AspeClient.Rozpocet;
using static AspeSdilene.Tools;
using AspeServer.Interface;

namespace AspeClient.Rozpocet.HromadneAkce
{
	public class frmHromadnaZmenaKL : AspeBaseForm
	{
		#region Constructors

		public frmHromadnaZmenaKL()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public frmHromadnaZmenaKL(IVarianta var, ArrayList seznamKodu, TreeNode uzl)
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
			varianta = var;
			this.kody = seznamKodu;
			uzel = uzl;
			// The double-click handler is attached only in this constructor, so a form built with
			// the parameterless one never applies changes on double-click.
			treeView1.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(treeView1_NodeMouseDoubleClick);
		}
		#endregion

		#region Atributes

		private IVarianta varianta;
		private ArrayList kody;
		/// <summary>
		/// -1 means no value has been chosen yet; only treeView1_AfterSelect sets it.
		/// </summary>
		private int k_typ_sr = -1;
		private TreeNode uzel;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button1;
		public AspeClient.SdileneCtrls.CombaPKVaSR.SRStromRO treeView1;

		#endregion
		
		#region Methods

		/// <summary>
		/// Uses the value stored by the last selection rather than reading the clicked node, and
		/// acts only on nodes two levels below a root.
		/// </summary>
		void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (k_typ_sr != -1)
			{
				if (e.Node.Level == 2)
				{
					varianta.HromadnaZmenaPR(SdileneObjekty.ClientGuid, kody, "k_typ_sr", k_typ_sr);
					this.DialogResult = DialogResult.Yes;
					this.Close();
				}
			}
		}

		protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
		{
			if (keyData == System.Windows.Forms.Keys.Return)
			{
				// Return and Escape are routed to the two buttons. Return is consumed here once it
				// has applied the change, Escape still reaches the base form.
				button1_Click(null, null);
				if (treeView1.SelectedNode != null)
					return true;
			}
			else if (keyData == System.Windows.Forms.Keys.Escape)
			{
				button2_Click(null, null);
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		
		/// <summary>
		/// If a node is selected but no value has been stored, the dialog still closes with Yes and
		/// sends nothing.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if (treeView1.SelectedNode != null)
			{
				if (k_typ_sr != -1)
					varianta.HromadnaZmenaPR(SdileneObjekty.ClientGuid, kody, "k_typ_sr", k_typ_sr);
				this.DialogResult = DialogResult.Yes;
				this.Close();
			}
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Abort;
			this.Close();
		}
		#endregion
		private void frmHromadnaZmenaKL_Load(object sender, System.EventArgs e)
		{
			// Narrowing needs the stage found through the parent and grandparent of uzel; without
			// a grandparent the full tree is loaded.
			if (uzel.Parent != null && uzel.Parent.Parent != null)
			{
				AspeServer.Interface.IEtapa etapa;
				
				etapa = AktualniV.Varianta.IVar.ParentSpecif(AspeSdilene.Enums.TYP_UZLU.SR, (uzel.Parent.Tag as Uzel).KodRStrom, (uzel.Parent.Tag as Uzel).KodPredchudceRStrom) as IEtapa;
				bool rozdelit = (bool)AktualniV.Varianta.IVar.VratVlastnost("rozdelit_aut_PS_SO");
                object typObjektu = etapa.VratVlastnost("typ_objektu");
				if (rozdelit)
				{
					// object.Equals matches only a boxed byte 1, so an int 1 falls to the else
					// branch. For example, rozdelit true with typ_objektu (byte)1 loads
					// VratUdajeStromSR2(false, true).
					if(object.Equals(typObjektu, ((byte)1)))
					{
						treeView1.VytvorStrom(AktualniV.Varianta.IVar.VratUdajeStromSR2(false, true));
					}
					else
					{
						treeView1.VytvorStrom(AktualniV.Varianta.IVar.VratUdajeStromSR2(true, false));
					}
				}
				else
					treeView1.VytvorStrom(AktualniV.Varianta.IVar.VratUdajeStromSR2());
			}
			else
				treeView1.VytvorStrom(AktualniV.Varianta.IVar.VratUdajeStromSR2());
			
		}

		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Nodes with no DataRow, or with a non-int k_typ_sr such as DBNull, keep the previous
			// value and button state, and the button is never disabled here.
			if (e.Node.Tag != null && e.Node.Tag is System.Data.DataRow && (e.Node.Tag as System.Data.DataRow)["k_typ_sr"] is int)
			{
				k_typ_sr = Convert.ToInt32((e.Node.Tag as System.Data.DataRow)["k_typ_sr"]);
				if (k_typ_sr != -1)
				{
					button1.Enabled = true;
				}
			}
		}

		#region Windows Form Designer generated code
	
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHromadnaZmenaKL));
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.treeView1 = new AspeClient.SdileneCtrls.CombaPKVaSR.SRStromRO();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // treeView1
            // 
            this.treeView1.AllowDrop = true;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.BackColor = System.Drawing.Color.White;
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.ImgIndexes = null;
            this.treeView1.Name = "treeView1";
            this.treeView1.ShowLines = false;
            this.treeView1.ShowPlusMinus = false;
            this.treeView1.ShowRootLines = false;
            this.toolTip.SetToolTipTitle(this.treeView1, resources.GetString("treeView1.ToolTipTitle"));
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // frmHromadnaZmenaKL
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = "frmHromadnaZmenaKL";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmHromadnaZmenaKL_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
