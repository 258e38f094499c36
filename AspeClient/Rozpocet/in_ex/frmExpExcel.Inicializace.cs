/*
 * Sets up the Excel export form and gathers the checked objects from its tree view. The Init
 * overload that takes an image list loads the tree, then calls the shorter Init to set the
 * variant, default type and parameter checkbox. VytvorArrayListObjektuStromu rebuilds both lists
 * from each checked node's DataRow.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface;

namespace AspeClient.Rozpocet.in_ex
{
	public partial class frmExpExcel : AspeBaseForm
	{
		private void button3_Click(object sender, EventArgs e)
		{

		}		
		public void Init(IVarianta varianta, ImageList imgList)
		{
			this.imageList = imgList;
			this.treeView1.ImageList = this.imageList;		
			this.varianta = varianta;
			nactiObjekty();
			this.Init(varianta);
		}
		public void Init(IVarianta varianta)
		{
			this.varianta = varianta;
			this.cbTyp.SelectedIndex = 0;
			// The parameter checkbox is both shown and ticked only when TELDAREL is set, and
			// hidden and cleared otherwise.
			if (ModulASPESpravce.TELDAREL)
			{
				chbParametryObjektu.Visible = chbParametryObjektu.Checked = true;
			}
			else
			{
				chbParametryObjektu.Visible = chbParametryObjektu.Checked = false;
			}
		}
		private void VytvorArrayListObjektuStromu()
		{
			kodyObjektu = new System.Collections.ArrayList();
			jmenoObjektu = new System.Collections.ArrayList();

			// Index 0 takes only checked top-level nodes and leaves jmenoObjektu empty; any other
			// index walks down to the leaves.
			if (comboBox1.SelectedIndex == 0)
			{
				foreach (TreeNode node in this.treeView1.Nodes)
				{
					if (node.Checked)
					{
						kodyObjektu.Add(((DataRow)node.Tag)["k_vety"]);
					}
				}
			}
			else
			{
				foreach (TreeNode node in this.treeView1.Nodes)
				{
					NactiDoArrayPosledniUrovenObjektu(node);
				}
			}
		}
		private void NactiDoArrayPosledniUrovenObjektu(TreeNode tn)
		{
			// A parent is never added itself, even when checked; only checked leaves contribute.
			if (tn.Nodes.Count > 0)
			{
				foreach (TreeNode childNode in tn.Nodes)
				{
					NactiDoArrayPosledniUrovenObjektu(childNode);
				}
			}
			else
			{
				if (tn.Checked)
				{
					kodyObjektu.Add(((DataRow)tn.Tag)["k_vety"]);
					jmenoObjektu.Add(((DataRow)tn.Tag)["znacka"]);
				}
			}
		}		
	}
}
