/*
 * Builds a report parameter panel. The constructor finds the Zakazka ancestor of the given
 * element, loads that element's variants with their suppliers into a checkbox list, and starts the
 * object tree with the same key. PovolTisk decides whether printing may go ahead and stores the
 * checked objects in alObjekty. DejParametry then packs the four check options, the checked
 * variant codes and the checked object keys into a one-row table.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;


using AspeClient.zalozkaParametry.obecne;

namespace AspeClient
{
	public class ucKontrolaPolozek : System.Windows.Forms.UserControl, AspeClient.SdileneCtrls.IParametrySestavy
	{
		private System.Windows.Forms.TreeView treeView1;
		private AspeClient.SdileneCtrls.Expander.AspePanel groupBox1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox2;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox3;
		private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox4;
		private System.ComponentModel.Container components = null;
		private bool varVybrany;
        private bool prilisMnohoVar;
		private bool objVybrany;
		private bool parVybrany;
        private System.Windows.Forms.Label cislo_sestavy;
		/// <summary>
		/// Checked objects from the last PovolTisk call. vratVybraneObjekty reuses them and reads
		/// the tree again only when the list is empty.
		/// </summary>
		private System.Collections.ArrayList alObjekty = new System.Collections.ArrayList();
		AspeClient.zalozkaParametry.obecne.ucStromObjektuNew ucStromObjektu1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
        private AspeServer.Interface.IPrvek prvek;
           
		public ucKontrolaPolozek(AspeServer.Interface.IPrvek prv)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Loads data only when no designer host service is found, so the database is not
			// queried while the control is shown in the designer.
			if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null) 
			{				
				Init(prv);     
			}				      
		}

        public AspeServer.Interface.IPrvek VratPrvek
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
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucKontrolaPolozek));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.groupBox1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.checkBox3 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox4 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.ucStromObjektu1 = new AspeClient.zalozkaParametry.obecne.ucStromObjektuNew();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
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
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.checkBox3);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.HeaderHeight = 24;
            this.groupBox1.HomeLocation = new System.Drawing.Point(424, 12);
            this.groupBox1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.groupBox1.Name = "groupBox1";
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.Name = "checkBox3";
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            // 
            // checkBox4
            // 
            resources.ApplyResources(this.checkBox4, "checkBox4");
            this.checkBox4.Checked = true;
            this.checkBox4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox4.Name = "checkBox4";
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
            // ucKontrolaPolozek
            // 
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.ucStromObjektu1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.checkBox4);
            this.Name = "ucKontrolaPolozek";
            resources.ApplyResources(this, "$this");
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public void Init(AspeServer.Interface.IPrvek prv)
		{
			AspeServer.Interface.IPrvek vybZakazka = prv;
			// Walks up through Parent until the element's type is Zakazka. That ancestor is then
			// used as IVarianta, and its KodVety keys both the query and the object tree.
			while (vybZakazka.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Zakazka)
				vybZakazka = vybZakazka.Parent;

            string sqlSelect = "select n.kod, n.znacka, n.nazev, p.znacka as dod_znacka, p.nazev as dod_nazev " +
                "from n_zakazky_var n left join c_partneri p on p.kod = n.k_dodavatel where n.k_varianta = {0}";
			// The variant key is formatted straight into the SQL text.
			DataSet dsVaha = (vybZakazka as AspeServer.Interface.IVarianta).ProvedPrikazVracejiciData(String.Format(sqlSelect, (vybZakazka as AspeServer.Interface.IVarianta).KodVety));
			// With no result, no tables or no rows, the list stays empty and only the object tree
			// is initialised.
			if (dsVaha != null && dsVaha.Tables.Count > 0 && dsVaha.Tables[0].Rows.Count > 0)
			{
				foreach (DataRow dr in dsVaha.Tables[0].Rows)
				{						
					TreeNode tn = new TreeNode();
					// Each node reads "supplier mark - supplier name / mark - name". Non-string
					// values such as DBNull become empty, so a variant with no supplier shows " -
					// / V1 - Name".
					tn.Text = dr["dod_znacka"] is string ? dr["dod_znacka"].ToString().Trim() : "";
                    tn.Text += " - ";
                    tn.Text += dr["dod_nazev"] is string ? dr["dod_nazev"].ToString().Trim() : "";
                    tn.Text += " / ";
                    tn.Text += dr["znacka"] is string ? dr["znacka"].ToString().Trim() : "";
                    tn.Text += " - ";
                    tn.Text += dr["nazev"] is string ? dr["nazev"].ToString().Trim() : ""; 
					// The tag keeps the variant code that vratVybraneVarianty joins into
					// VybraneVar.
					tn.Tag = (int)dr["kod"];
					treeView1.Nodes.Add(tn);
				}
			}

            ucStromObjektu1.MyInit((vybZakazka as AspeServer.Interface.IVarianta).KodVety);
		}
		
		public DataTable DejParametry()
		{
			DataTable dttab = new DataTable("Parametry");
            // Column names and order make up the contract with whatever reads this table; the last
            // two columns hold semicolon-separated key lists.
            dttab.Columns.Add("KontrolaPopisu", Type.GetType("System.Boolean"));
            dttab.Columns.Add("KontrolaMJ", Type.GetType("System.Boolean"));
            dttab.Columns.Add("KontrolaMnozstvi", Type.GetType("System.Boolean"));
            dttab.Columns.Add("KontrolaVarianty", Type.GetType("System.Boolean"));
			dttab.Columns.Add("VybraneVar");
			dttab.Columns.Add("VybraneObj");
			
			DataRow dr = dttab.NewRow();
            dr["KontrolaPopisu"] = checkBox1.Checked;
            dr["KontrolaMJ"] = checkBox2.Checked;
            dr["KontrolaMnozstvi"] = checkBox3.Checked;
            dr["KontrolaVarianty"] = checkBox4.Checked;
			dr["VybraneVar"] = vratVybraneVarianty();
			dr["VybraneObj"] = vratVybraneObjekty();
			dttab.Rows.Add(dr);

			return dttab;
		}

		public bool PovolTisk()
		{
			parVybrany = checkBox1.Checked || checkBox2.Checked || checkBox3.Checked;

			// Reads the checked objects again on every call and keeps them for the next
			// DejParametry.
			alObjekty = ucStromObjektu1.GetCheckedObjects();
			objVybrany = alObjekty.Count > 0;

			int ii = 0;
			foreach (TreeNode tn in treeView1.Nodes)
			{
				if (tn.Checked)
					ii++;
			}
			varVybrany = ii > 0;

            prilisMnohoVar = false;
			
			// Printing needs at least one of the first three options, one checked object and one
			// checked variant. checkBox4 does not affect the result.
			return parVybrany && objVybrany && varVybrany && !prilisMnohoVar;
		}
		
		public string TextChyby
		{
			get			
			{
				// prilisMnohoVar is reset to false in PovolTisk, so after that call the second
				// string is returned.
				if (prilisMnohoVar)
					return "strMocNabidek";
				else
					return "strNejsouParametry";
			}
		}
		
		private string vratVybraneVarianty()
		{
			string polCisel = string.Empty;
			
			foreach (TreeNode tn in treeView1.Nodes)
			{
				if (tn.Checked)
				{
					// The separator is added only before later items. Variants tagged 12 and 15
					// give "12;15", and none gives an empty string.
					if (!polCisel.Equals(string.Empty))
						polCisel += ";";
					polCisel += tn.Tag.ToString();
				}
			}
			
			return polCisel;
		}
		
		private string vratVybraneObjekty()
		{
			string polCisel = string.Empty;

			if (alObjekty.Count == 0)
			{
				alObjekty = ucStromObjektu1.GetCheckedObjects();
			}
			
			// Every item is expected to be a NODEETAPA; its K_vety values are joined the same way
			// as the variant codes.
			foreach (NODEETAPA nd in alObjekty)
			{
				if (!polCisel.Equals(string.Empty))
					polCisel += ";";
				polCisel += nd.K_vety.ToString();
			}

			return polCisel;
		}
#region INFOdialoge

		private void button1_Click(object sender, System.EventArgs e)
		{
            
			// Checks all variants.
			foreach (TreeNode tn in treeView1.Nodes)
			{
				 tn.Checked = true;
			}
            
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
            
			// Unchecks all variants.
			foreach (TreeNode tn in treeView1.Nodes)
			{
				 tn.Checked = false;
			}	
            
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
            
			foreach (TreeNode tn in treeView1.Nodes)
			{
                // Inverts each variant's check state.
                tn.Checked = !tn.Checked;
			}	
            
		}
#endregion

	}
}
