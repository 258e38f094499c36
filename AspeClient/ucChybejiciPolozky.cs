/*
 * Lets the user pick supplier contracts of a variant and construction objects for a report, then
 * hands the choices over as a one-row parameter table. Init climbs from the given element up to
 * its variant, loads the variant's contracts with their supplier into a flat checkable list, and
 * points the object tree at the same variant key. PovolTisk caches the checked objects in
 * alObjekty and sets the selection flags. DejParametry reuses that cache when it is filled, so
 * calling PovolTisk first avoids a second read of the object tree.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using AspeClient.SdileneCtrls.TextBoxs;

using AspeServer.Interface;



using AspeClient.zalozkaParametry.obecne;

namespace AspeClient
{
	public class ucChybejiciPolozky : System.Windows.Forms.UserControl, AspeClient.SdileneCtrls.IParametrySestavy
	{
		private System.Windows.Forms.TreeView treeView1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
        private AspeClient.zalozkaParametry.obecne.ucStromObjektuNew ucStromObjektu1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Filled by PovolTisk and read by vratVybraneObjekty; an empty or null list makes the
		/// latter fetch the checked objects again.
		/// </summary>
		private ArrayList alObjekty = new ArrayList();
		private bool varVybrany;
		private bool objVybrany;
		private bool prilisMnohoVar;
		private Label cislo_sestavy;
		/// <summary>
		/// Not assigned anywhere in this class, so VratPrvek returns null.
		/// </summary>
		IPrvek prvek = null;

		public ucChybejiciPolozky(IPrvek prv)
		{
			InitializeComponent();
			
			// Data is loaded only when no IDesignerHost service is found.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost))==null)
			{
				Init(prv);
			}
		}

        public IPrvek VratPrvek
        {
            get { return prvek; }
        }

        public Control GetOptionalTab()
        {
            return null;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucChybejiciPolozky));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.ucStromObjektu1 = new AspeClient.zalozkaParametry.obecne.ucStromObjektuNew();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.CheckBoxes = true;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.Name = "treeView1";
            this.treeView1.ShowPlusMinus = false;
            this.treeView1.ShowRootLines = false;
            this.treeView1.Tag = "X";
            // 
            // checkBox1
            // 
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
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
            // ucStromObjektu1
            // 
            resources.ApplyResources(this.ucStromObjektu1, "ucStromObjektu1");
            this.ucStromObjektu1.Name = "ucStromObjektu1";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucChybejiciPolozky
            // 
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.ucStromObjektu1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.checkBox1);
            this.Name = "ucChybejiciPolozky";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

		}
		#endregion

		public void Init(IPrvek prv)
		{
			IPrvek varianta = prv;
			// Follows Parent until a VARIANTA node is reached, so prv must be a variant or lie
			// below one.
			while (varianta.TypPrvku != AspeSdilene.Enums.TYP_UZLU.VARIANTA)
				varianta = varianta.Parent;

			string sokBase = @"select n.kod, n.znacka, n.nazev, p.znacka as dod_znacka, p.nazev as dod_nazev from n_zakazky_var n " +
                                      @"left join c_partneri p on p.kod = n.k_dodavatel where n.k_varianta = {0}";
			DataSet dsRet = (varianta as IVarianta).ProvedPrikazVracejiciData(String.Format(sokBase, (varianta as IVarianta).KodVety));

			if (dsRet != null && dsRet.Tables.Count > 0 && dsRet.Tables[0].Rows.Count > 0)
			{
				foreach (DataRow rw in dsRet.Tables[0].Rows)
				{
					TreeNode tn = new TreeNode();
					// The left join leaves supplier columns as DBNull when no partner matches, and
					// any non-string value becomes an empty part, e.g. " -  / A1 - Bridge".
					tn.Text = rw["dod_znacka"] is string? rw["dod_znacka"].ToString().Trim() : ""; 
					tn.Text += " - ";
					tn.Text += rw["dod_nazev"] is string? rw["dod_nazev"].ToString().Trim() : "";
					tn.Text += " / ";
					tn.Text += rw["znacka"] is string? rw["znacka"].ToString().Trim() : "";
					tn.Text += " - ";
					tn.Text += rw["nazev"] is string? rw["nazev"].ToString().Trim() : "";
					// The contract key is kept in Tag and later joined by vratVybraneVarianty, so
					// kod must come back as an int or the cast throws.
					tn.Tag = (int)rw["kod"];
					treeView1.Nodes.Add(tn);
				}
			}

            ucStromObjektu1.MyInit((varianta as IVarianta).KodVety);
		}

		#region IParametrySestavy Members

		public DataTable DejParametry()
		{
			DataTable DTParametry = new DataTable("Parametry")
			{
				Columns =
				{
					{"KontrolaVarianty", typeof(System.Boolean)},
					{"VybraneVar", typeof(string)},
					{"VybraneObj", typeof(string)},
				}
			};

			DataRow rowParametry = DTParametry.NewRow();
			rowParametry["KontrolaVarianty"] = checkBox1.Checked;
			rowParametry["VybraneVar"] = vratVybraneVarianty();
			rowParametry["VybraneObj"] = vratVybraneObjekty();

			DTParametry.Rows.Add(rowParametry);

			return DTParametry;
		}

		#endregion

		#region IParametrySestavy Members

		public bool PovolTisk()
		{
            alObjekty = ucStromObjektu1.GetCheckedObjects();
			// Recomputed on every call, so the cache matches the tree at the moment printing is
			// requested.
			objVybrany = (alObjekty.Count > 0);

			int vybrano = 0;
			foreach (TreeNode node in treeView1.Nodes)
			{
				if (node.Checked)
				{
					vybrano = vybrano + 1;
				}
			}
			varVybrany = (vybrano > 0);

			// Reset here, so after PovolTisk runs TextChyby returns "strNejsouParametry".
			prilisMnohoVar = false;
		
			// Printing is allowed only when at least one object and at least one contract are
			// checked.
			return (objVybrany && varVybrany && !prilisMnohoVar);
		}

		#endregion

		#region IParametrySestavy Members

		public string TextChyby
		{
			get
			{ 
				if (prilisMnohoVar == true)
				{
					return "strMocNabidek";
				}
				return "strNejsouParametry";
			}
		}

		#endregion

		private string vratVybraneVarianty()
		{
			string rtn = string.Empty;

			foreach (TreeNode node in treeView1.Nodes)
			{
				if (node.Checked)
				{
					// A separator goes only between keys, e.g. checked tags 5 and 9 give "5;9",
					// and nothing checked gives an empty string.
					if (!rtn.Equals(string.Empty))
						rtn = rtn + ";";
					rtn = rtn + node.Tag.ToString();
				}
			}

			return rtn;
		}

		private string vratVybraneObjekty()
		{
			string rtn = string.Empty;

            if (alObjekty == null || alObjekty.Count <= 0)
            {
                alObjekty = ucStromObjektu1.GetCheckedObjects();
            }

            foreach (object obj in alObjekty)
            {
                if (!rtn.Equals(string.Empty))
                    rtn = rtn + ";";
                // Each cached item is cast to NODEETAPA, and its K_vety key is what the report
                // receives.
                rtn = rtn + ((NODEETAPA)obj).K_vety.ToString();
            }

			return rtn;
		}

		#region DANE ICO
		private void button1_Click(object sender, System.EventArgs e)
		{
			// Checks every contract node.
			foreach (TreeNode node in treeView1.Nodes)
			{
				node.Checked = true;
			}
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			foreach (TreeNode node in treeView1.Nodes)
			{
				// Clears every contract node.
				node.Checked = false;
			}
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			foreach (TreeNode node in treeView1.Nodes)
			{
				// Inverts the check state of each contract node.
				node.Checked = !node.Checked;
			}
		}
		#endregion 
	}
}
