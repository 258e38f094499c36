/*
 * Shows the price details of the item at position StavbaCounterOcPR and a grid of candidate items
 * from the same IPreCenovac, and lets the user pick one of them. The constructor builds a header
 * text from that item, then InitializeTable turns StavbaVratRowsPolozky into a display table with
 * object-structure columns, and the grid binds to it. OK, Enter or double-click stores the chosen
 * data-row index in IndexPolozky and closes with OK. Cancel writes -1 back to the IPreCenovac.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1TrueDBGrid;
using System.Text;
using System.Linq;
using System.Data;

using Microsoft.Win32;

using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface;

namespace AspeClient.Rozpocet.Oceneni
{
	/// <summary>
	/// Summary description for frmOceneniDleStavbyVyberPolozky.
	/// </summary>
	public class frmOceneniDleStavbyVyberPolozky : AspeClient.Tools.AspeBaseForm
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private C1.Win.C1FlexGrid.C1FlexGrid flexPolozky;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblNazevPolozky;
		/// <summary>
		/// Zero-based index of the chosen row in dt, which is also its index in precRows. It is -1
		/// when nothing valid is selected.
		/// </summary>
		private int indexPolozky;
		private System.ComponentModel.Container components = null;
		private AspeServer.Interface.IPreCenovac precenovac;
		private DataRow precRow;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// InitializeTable adds one dt row per row here, in the same order, and the grid cannot
		/// sort. So a grid position maps straight back to a row of this table.
		/// </summary>
		private DataTable precRows;
		private DataTable dt;
		public int IndexPolozky
		{
			get { return indexPolozky; }
			set { indexPolozky = value; }
		}
		

		public frmOceneniDleStavbyVyberPolozky()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public frmOceneniDleStavbyVyberPolozky(AspeServer.Interface.IPreCenovac precenovac)
		{
			InitializeComponent();

			this.precenovac=precenovac;
			// The counter selects which row of StavbaVratRowPolozka is described in the header
			// label.
			int i=precenovac.StavbaCounterOcPR;
			precRow=precenovac.StavbaVratRowPolozka().Rows[i];
            precRows=precenovac.StavbaVratRowsPolozky();
            InitializeTable();
			
            // Maps price-type byte codes 0 to 2 to localized labels. It is used for the header
            // text and later as the typ_ceny DataMap, so grid cells show labels instead of
            // numbers.
            Hashtable ht = new Hashtable(3);
			ht.Add((byte)0, StringResource.GetString("strPKVNaklad"));
			ht.Add((byte)1, StringResource.GetString("strRozpisPKV"));
			ht.Add((byte)2, StringResource.GetString("strRozpad"));

			string txt=StringResource.GetString("strPolozky1")+precRow["znacka"].ToString().Trim()+"-"+precRow["varianta"].ToString().Trim()+"\n"+
				StringResource.GetString("strTypCeny");
            // Any value that is not a byte from 0 to 2, including DBNull, is shown by its raw
            // ToString instead of a label.
            if (precRow["typ_ceny"] is byte && (byte)precRow["typ_ceny"] >= 0  && (byte)precRow["typ_ceny"] < 3)
            {
                txt += ht[(byte)precRow["typ_ceny"]];
            }
            else
            {
                txt += precRow["typ_ceny"].ToString().Trim();
            }
			txt+="\n "+StringResource.GetString("strJNC");
			// Decimal.Round with two places rounds midpoints to even, so 12.345 is shown as 12.34.
			// A non-decimal value shows "0".
			if (precRow["jnc"] is decimal)
				txt+=Decimal.Round((decimal)precRow["jnc"],2).ToString().Trim();
            else
                txt += "0";
			
			txt+=" "+StringResource.GetString("strJOC")+" ";
			if (precRow["joc"] is decimal)
				txt+=Decimal.Round((decimal)precRow["joc"],2).ToString().Trim();
            else
			    txt+="0";
            
            // The value is cast directly, so fix_cena has to hold a bool here.
            if ((bool)precRow["fix_cena"])
            {
                txt += " (" + StringResource.GetString("strFixniCena") + ")";
            }

			lblNazevPolozky.Text=txt;

			flexPolozky.DataSource = dt;

			//strukturovane cislo polozky
            if (precRows != null)
            {
                // Column 0 is the grid's fixed row-header column, so the bound data columns start
                // at index 1.
                flexPolozky.Cols[0].Width = 18;
                flexPolozky.Cols["O1"].Caption = "O1";
                flexPolozky.Cols["O1_nazev"].Caption = "O1 " + StringResource.GetString("strNazev");
                flexPolozky.Cols["O2"].Caption = "O2";
                flexPolozky.Cols["O2_nazev"].Caption = "O2 " + StringResource.GetString("strNazev");
                flexPolozky.Cols["O3"].Caption = "O3";
                // A width of 3 leaves the O3 to O5 columns almost hidden while keeping them in the
                // grid.
                flexPolozky.Cols["O3"].Width = 3;
                flexPolozky.Cols["O3_nazev"].Caption = "O3 " + StringResource.GetString("strNazev");
                flexPolozky.Cols["O3_nazev"].Width = 3;
                flexPolozky.Cols["O4"].Caption = "O4";
                flexPolozky.Cols["O4"].Width = 3;
                flexPolozky.Cols["O4_nazev"].Caption = "O4 " + StringResource.GetString("strNazev");
                flexPolozky.Cols["O4_nazev"].Width = 3;
                flexPolozky.Cols["O5"].Caption = "O5";
                flexPolozky.Cols["O5"].Width = 3;
                flexPolozky.Cols["O5_nazev"].Caption = "O5 " + StringResource.GetString("strNazev");
                flexPolozky.Cols["O5_nazev"].Width = 3;

                flexPolozky.Cols["sd"].Caption = StringResource.GetString("strSD");
                flexPolozky.Cols["znacka"].Caption = StringResource.GetString("strOdpadyZnacka");
                flexPolozky.Cols["varianta"].Caption = StringResource.GetString("strVarianta");
                flexPolozky.Cols["jnc"].Caption = StringResource.GetString("strJNC1");
                // Only jnc gets this number format; joc keeps the grid's default display.
                flexPolozky.Cols["jnc"].Format = "###########,0.00";
                flexPolozky.Cols["joc"].Caption = StringResource.GetString("strJOC1");
                flexPolozky.Cols["typ_ceny"].Caption = StringResource.GetString("strTypCeny1");
                flexPolozky.Cols["fix_cena"].Caption = StringResource.GetString("strCena");

                flexPolozky.Cols["typ_ceny"].DataMap = ht;
                flexPolozky.Cols["typ_ceny"].Width = 100;
                flexPolozky.Cols["fix_cena"].Width = 50;
            }

			// The sd column is hidden whenever povolVyssiAgregace returns true for the current
			// variant's KodVety.
			if (AspeClient.Tools.SdileneObjekty.ModulASPESpravce.povolVyssiAgregace(AktualniV.Varianta.IVar.KodVety))
				flexPolozky.Cols["sd"].Visible=false;
			
		}

        /// <summary>
        /// Builds dt with O1 to O5 code/name pairs at ordinals 0 to 9, which the positional writes
        /// below rely on, followed by the item's own fields. For each source row it climbs the
        /// IPrvek parent chain, collecting r_etapy_var code/name pairs innermost first and taking
        /// sd from r_stav_dily. The pairs are then reversed into O1 onward. For example, with item
        /// → stage B → stage A, resTab holds [B, A], so A fills O1 and B fills O2.
        /// </summary>
        private DataTable InitializeTable()
        {
            dt = new DataTable();
            
            dt.Columns.Add("O1", typeof(string));
            dt.Columns.Add("O1_nazev", typeof(string));
            dt.Columns.Add("O2", typeof(string));
            dt.Columns.Add("O2_nazev", typeof(string));
            dt.Columns.Add("O3", typeof(string));
            dt.Columns.Add("O3_nazev", typeof(string));
            dt.Columns.Add("O4", typeof(string));
            dt.Columns.Add("O4_nazev", typeof(string));
            dt.Columns.Add("O5", typeof(string));
            dt.Columns.Add("O5_nazev", typeof(string));
            dt.Columns.Add("sd", typeof(string));
            dt.Columns.Add("znacka", typeof(string));
            dt.Columns.Add("varianta", typeof(string));
            dt.Columns.Add("jnc", typeof(decimal));
            dt.Columns.Add("joc", typeof(decimal));
            dt.Columns.Add("typ_ceny", typeof(byte));
            dt.Columns.Add("fix_cena", typeof(bool));

            int i;
            foreach (DataRow row in precRows.Rows)
            {
                DataRow item = dt.NewRow();

                //struktura objektu   

                AspeServer.Interface.IPrvek prvek = AktualniV.Varianta.IVar.VratIPrvek((int)row["kod"], (int)row["k_predch"]);

                DataTable resTab = new DataTable();
                resTab.Columns.Add("znacka", typeof(string));
                resTab.Columns.Add("nazev", typeof(string));
                // The walk ends when Parent returns null. Only the first table and its first row
                // of each result are read.
                while (prvek != null)
                {
                    DataSet datPrvek = new DataSet();
                    datPrvek = prvek.VratVlastnosti(new string[] { "znacka", "nazev" });
                    if (datPrvek.Tables[0].TableName == "r_stav_dily")
                        item["sd"] = datPrvek.Tables[0].Rows[0][0].ToString().Trim();

                    if (datPrvek.Tables[0].TableName == "r_etapy_var")
                    {
                        // The ItemArray is copied positionally into resTab's two columns, code and
                        // name.
                        resTab.Rows.Add(datPrvek.Tables[0].Rows[0].ItemArray);
                    }
                    prvek = prvek.Parent;
                }
                i = 0;
                // Iterates from the last collected (outermost) pair to the first, so the outermost
                // level lands in O1.
                for (int j = resTab.Rows.Count; j != 0; j--)
                {
                    item[i] = resTab.Rows[j - 1][0].ToString().Trim();
                    i++;
                    item[i] = resTab.Rows[j - 1][1].ToString().Trim();
                    i++;
                }
                item["znacka"] = row["znacka"].ToString().Trim();
                item["varianta"] = row["varianta"].ToString().Trim();
                // Prices and flags are copied unchanged. typ_ceny must convert to byte and
                // fix_cena to bool to fit the typed columns.
                item["joc"] = row["joc"];
                item["jnc"] = row["jnc"];
                item["typ_ceny"] = row["typ_ceny"];
                item["fix_cena"] = row["fix_cena"];

                dt.Rows.Add(item);
            }

            return dt;
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Base disposal still runs when disposing is false.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOceneniDleStavbyVyberPolozky));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblNazevPolozky = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.flexPolozky = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexPolozky)).BeginInit();
            this.SuspendLayout();
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.lblNazevPolozky);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::AspeClient.Rozpocet.Properties.Resources.aspe_logo_66x66_1;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.helpProvider.SetShowHelp(this.pictureBox1, ((bool)(resources.GetObject("pictureBox1.ShowHelp"))));
            this.pictureBox1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.pictureBox1, resources.GetString("pictureBox1.ToolTipTitle"));
            // 
            // lblNazevPolozky
            // 
            resources.ApplyResources(this.lblNazevPolozky, "lblNazevPolozky");
            this.lblNazevPolozky.Name = "lblNazevPolozky";
            this.helpProvider.SetShowHelp(this.lblNazevPolozky, ((bool)(resources.GetObject("lblNazevPolozky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lblNazevPolozky, resources.GetString("lblNazevPolozky.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button3);
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.flexPolozky);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel2, resources.GetString("panel2.ToolTipTitle"));
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.button3.Name = "button3";
            this.helpProvider.SetShowHelp(this.button3, ((bool)(resources.GetObject("button3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button3, resources.GetString("button3.ToolTipTitle"));
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button2.Name = "button2";
            this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Name = "button1";
            this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // flexPolozky
            // 
            this.flexPolozky.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flexPolozky.AllowEditing = false;
            this.flexPolozky.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            resources.ApplyResources(this.flexPolozky, "flexPolozky");
            this.flexPolozky.BackColor = System.Drawing.SystemColors.Window;
            this.flexPolozky.Name = "flexPolozky";
            this.flexPolozky.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.flexPolozky.ShowCursor = true;
            this.helpProvider.SetShowHelp(this.flexPolozky, ((bool)(resources.GetObject("flexPolozky.ShowHelp"))));
            this.flexPolozky.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexPolozky.Styles"));
            this.toolTip.SetToolTipTitle(this.flexPolozky, resources.GetString("flexPolozky.ToolTipTitle"));
            this.flexPolozky.RowColChange += new System.EventHandler(this.flexPolozky_RowColChange);
            this.flexPolozky.DoubleClick += new System.EventHandler(this.flexPolozky_DoubleClick);
            this.flexPolozky.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.flexPolozky_KeyPress);
            // 
            // frmOceneniDleStavbyVyberPolozky
            // 
            this.AcceptButton = this.button2;
            this.CancelButton = this.button1;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "frmOceneniDleStavbyVyberPolozky";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.frmOceneniDleStavbyVyberPolozky_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flexPolozky)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Cancel clears the index on the IPreCenovac. The form itself closes through the
			// button's Cancel DialogResult.
			precenovac.StavbaIndexPolozky=-1;
		}

		private void flexPolozky_RowColChange(object sender, System.EventArgs e)
		{
			// Grid row 0 is the header, so OK is enabled only while a data row is current.
			if (flexPolozky.Row > 0 && flexPolozky.Row < flexPolozky.Rows.Count)
			{
				button2.Enabled = true;
			}
			else
			{
				button2.Enabled = false;
			}
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			if (flexPolozky.Row > 0 && flexPolozky.Row < flexPolozky.Rows.Count)
			{
				// Subtracts the header row: grid row 2 gives IndexPolozky 1, the second row of dt
				// and precRows. Only the property is set here, not the IPreCenovac.
				IndexPolozky = flexPolozky.Row - 1;
			}
			else
			{
				IndexPolozky = -1;
			}
			// Setting DialogResult closes the modal form, so Enter and double-click close it just
			// as the OK button does.
			DialogResult = DialogResult.OK;
		}

		private void flexPolozky_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Char 13 is Enter, which confirms the current row the same way as OK. The null
			// EventArgs is not read by button2_Click.
			if (e.KeyChar == 13)
			{
				button2_Click(sender, null);
			}		
		}

		private void flexPolozky_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click confirms whichever row is current at that moment, following the same
			// header check.
			button2_Click(sender, e);
		}

		private void frmOceneniDleStavbyVyberPolozky_Load(object sender, System.EventArgs e)
		{
		}
	}
}
