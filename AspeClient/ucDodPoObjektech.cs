/*
 * Lists the offers of the variant that encloses the given element as checkable nodes and turns the
 * user's choice into a one-row parameter table. Init fills the tree once from the constructor,
 * outside the designer. The three buttons check, clear or invert every node. PovolTisk counts the
 * checked nodes and sets the two flags that TextChyby reads, so it has to run before TextChyby for
 * the message to match the current selection. DejParametry joins the checked offer keys and adds
 * the checkbox state.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using AspeClient.SdileneCtrls.TextBoxs;

using AspeServer.Interface;

namespace AspeClient
{
	/// <summary>
	/// Parameter panel for the contractor-by-objects report; only offers are picked here and no
	/// object tree is used.
	/// </summary>
	public class ucDodPoObjektech : System.Windows.Forms.UserControl, AspeClient.SdileneCtrls.IParametrySestavy
	{
		private System.Windows.Forms.TreeView treeView1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set by PovolTisk when no offer is checked; hodneVar is set when more than 20 are.
		/// </summary>
		private bool maloVar = false;
		private Label cislo_sestavy;
		private bool hodneVar = false;
		IPrvek prvek = null;

		public ucDodPoObjektech(IPrvek prv)
		{
			InitializeComponent();

			// The designer host service exists only at design time, so the database query in Init
			// runs only in the running application.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost))==null)
			{
				Init(prv);
			}
		}

		public Control GetOptionalTab()
		{
			return null;
		}

		public IPrvek VratPrvek
		{
			get { return prvek; }
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDodPoObjektech));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.CheckBoxes = true;
            this.treeView1.Name = "treeView1";
            this.treeView1.ShowPlusMinus = false;
            this.treeView1.ShowRootLines = false;
            this.treeView1.Tag = "X";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucDodPoObjektech
            // 
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.treeView1);
            this.Name = "ucDodPoObjektech";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Same loading as the missing items panel: the offers of the enclosing variant are listed
		/// with supplier and offer codes and names, and each node tag holds the offer key.
		/// </summary>
		public void Init(IPrvek prv)
		{
			IPrvek varianta = prv;
			// Follows Parent upward; if prv is itself a variant the loop does not run.
			while (varianta.TypPrvku != AspeSdilene.Enums.TYP_UZLU.VARIANTA)
				varianta = varianta.Parent;

			string sokBase = @"select n.kod, n.znacka, n.nazev, p.znacka as dod_znacka, p.nazev as dod_nazev from n_zakazky_var n " +
                             @"left join c_partneri p on p.kod = n.k_dodavatel where n.k_varianta = {0}";
			// The variant key is formatted straight into the SQL text, and only the first table of
			// the result is read.
			DataSet dsRet = (varianta as IVarianta).ProvedPrikazVracejiciData(String.Format(sokBase, (varianta as IVarianta).KodVety));
			if (dsRet !=null && dsRet.Tables.Count > 0 && dsRet.Tables[0].Rows.Count > 0)
			{
				foreach (DataRow rw in dsRet.Tables[0].Rows)
				{
					TreeNode tn = new TreeNode();
					// DBNull columns are not strings and give empty parts, so a row with no
					// supplier gives " -  / Z1 - Offer".
					tn.Text = rw["dod_znacka"] is string? rw["dod_znacka"].ToString().Trim() : ""; 
					tn.Text += " - ";
					tn.Text += rw["dod_nazev"] is string? rw["dod_nazev"].ToString().Trim() : "";
					tn.Text += " / ";
					tn.Text += rw["znacka"] is string? rw["znacka"].ToString().Trim() : "";
					tn.Text += " - ";
					tn.Text += rw["nazev"] is string? rw["nazev"].ToString().Trim() : "";
					// Unboxing requires the kod column to come back as int; the key is later
					// written out with ToString.
					tn.Tag = (int)rw["kod"];
					treeView1.Nodes.Add(tn);
				}
			}
		}

		#region IParametrySestavy Members

		public DataTable DejParametry()
		{
			DataTable DTParametry = new DataTable("Parametry")
			{
				Columns =
				{
					{"TiskInvCen", typeof(System.Boolean)},
					{"VybraneVar", typeof(string)},
				}
			};
			

			DataRow rowParametry = DTParametry.NewRow();
			// checkBox1 is not set in InitializeComponent, so TiskInvCen defaults to false.
			rowParametry["TiskInvCen"] = checkBox1.Checked;
			rowParametry["VybraneVar"] = vratVybraneVarianty();

			DTParametry.Rows.Add(rowParametry);

			return DTParametry;
		}

		#endregion

		#region IParametrySestavy Members

		/// <summary>
		/// Both flags are reset first so that TextChyby reports the result of this check only.
		/// </summary>
		public bool PovolTisk()
		{
			maloVar = false;
			hodneVar = false;

			int vybrano = 0;
			foreach (TreeNode node in treeView1.Nodes)
			{
				if (node.Checked)
				{
					vybrano = vybrano + 1;
				}
			}
			// Allowed range is 1 to 20 checked offers inclusive. 0 sets maloVar and 21 or more
			// sets hodneVar.
			if (vybrano == 0)
			{
				maloVar = true;
			}
			else if (vybrano > 20)
			{
				hodneVar = true;
			}

			// For example, 21 checked offers set hodneVar, so this returns false and TextChyby
			// gives strMocNabidek.
			return (!maloVar && !hodneVar);
		}

		#endregion

		#region IParametrySestavy Members

		/// <summary>
		/// Before the first PovolTisk both flags are false, so this returns strMocNabidek.
		/// </summary>
		public string TextChyby
		{
			get
			{ 
				// maloVar is tested first; any other failure can only be too many offers.
				if (maloVar == true)
					return "strNejsouVybranyNabidky";
				return "strMocNabidek";
			}
		}

		#endregion

		/// <summary>
		/// Checked offer keys joined with ';', for example "3;8;12". The string is empty only if
		/// none is checked, and PovolTisk blocks printing in that case.
		/// </summary>
		private string vratVybraneVarianty()
		{
			string rtn = string.Empty;

			foreach (TreeNode node in treeView1.Nodes)
			{
				if (node.Checked)
				{
					if (!rtn.Equals(string.Empty))
						rtn = rtn + ";";
					rtn = rtn + node.Tag.ToString();
				}
			}

			return rtn;
		}

		#region DANE ICO
		/// <summary>
		/// The buttons touch only top-level nodes, which are the only nodes Init adds.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			foreach (TreeNode node in treeView1.Nodes)
			{
				node.Checked = true;
			}
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			foreach (TreeNode node in treeView1.Nodes)
			{
				node.Checked = false;
			}
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			foreach (TreeNode node in treeView1.Nodes)
			{
				node.Checked = !node.Checked;
			}
		}
		#endregion 
	}
}
