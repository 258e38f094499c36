/*
 * Shows a dialog where the user ticks entries from the VratCiselnikPartneri codebook for the
 * current variant, then saves that choice. On load, the grid gets one row per codebook entry: a
 * check cell, znacka, nazev and a hidden kod. Rows whose kod appears in the table given to Init
 * start out checked. Saving compares the checked codes with that table to build an add list and a
 * remove list, sends both to ZmenInvestory, and reloads the tree. Typing in the grid searches by
 * nazev, and a timer decides when the typed prefix starts over.
 */
using System.Windows.Forms;
using System;
using System.Data;
using System.ComponentModel;
using AspeClient;
using AspeClient.Tools;

namespace AspeClient.modulSouhrnyRozpocet
{
	public class investori : AspeBaseForm
	{
	private ImageList imageList1;
	private System.ComponentModel.IContainer components;
	private modulSRControl _hlavni;
	/// <summary>
	/// Codes already assigned, supplied by Init; load reads them to pre-check rows, and SaveAktual
	/// reads them to find codes to remove.
	/// </summary>
	private DataTable cur_investori;
	private DataTable investori_dt;
	private Label label1;
	private Button button1;
	private Button button2;
	private C1.Win.C1FlexGrid.C1FlexGrid c1FlexGrid1;
	private bool DOTAZ_ULOZIT;
	private Timer timer1;
	/// <summary>
	/// str_find holds the prefix typed so far; timer counts timer1 ticks since the search was last
	/// restarted.
	/// </summary>
	private string str_find = string.Empty;
	private int timer = 0;
	/// <summary>
	/// Rebuilt by each permitted save; button1_Click reads array.Count afterwards to decide whether
	/// to close.
	/// </summary>
	private System.Collections.ArrayList array = new System.Collections.ArrayList();
	private System.Collections.ArrayList array_del = new System.Collections.ArrayList();
	public investori()
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
	}
	/// <summary>
	/// Must run before the form loads, because investori_Load reads _hlavni outside the designer.
	/// </summary>
	public void Init(modulSRControl hlavni, DataTable cur_investori)
	{
		_hlavni = hlavni;
		this.cur_investori = cur_investori;
	}
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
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
	#region Windows Form Designer generated code
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(investori));
		this.imageList1 = new System.Windows.Forms.ImageList(this.components);
		this.label1 = new System.Windows.Forms.Label();
		this.button1 = new System.Windows.Forms.Button();
		this.button2 = new System.Windows.Forms.Button();
		this.c1FlexGrid1 = new C1.Win.C1FlexGrid.C1FlexGrid();
		this.timer1 = new System.Windows.Forms.Timer(this.components);
		((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).BeginInit();
		this.SuspendLayout();
		// 
		// imageList1
		// 
		this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
		this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
		this.imageList1.Images.SetKeyName(0, "");
		this.imageList1.Images.SetKeyName(1, "");
		this.imageList1.Images.SetKeyName(2, "");
		// 
		// label1
		// 
		resources.ApplyResources(this.label1, "label1");
		this.label1.Name = "label1";
		this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
		// 
		// button1
		// 
		resources.ApplyResources(this.button1, "button1");
		this.button1.Name = "button1";
		this.helpProvider.SetShowHelp(this.button1, ((bool)(resources.GetObject("button1.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.button1, resources.GetString("button1.ToolTipTitle"));
		this.button1.Click += new System.EventHandler(this.button1_Click);
		// 
		// button2
		// 
		resources.ApplyResources(this.button2, "button2");
		this.button2.Name = "button2";
		this.helpProvider.SetShowHelp(this.button2, ((bool)(resources.GetObject("button2.ShowHelp"))));
		this.toolTip.SetToolTipTitle(this.button2, resources.GetString("button2.ToolTipTitle"));
		this.button2.Click += new System.EventHandler(this.button2_Click);
		// 
		// c1FlexGrid1
		// 
		this.c1FlexGrid1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
		this.c1FlexGrid1.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.FromTop;
		this.c1FlexGrid1.BackColor = System.Drawing.SystemColors.Window;
		resources.ApplyResources(this.c1FlexGrid1, "c1FlexGrid1");
		this.c1FlexGrid1.ExtendLastCol = true;
		this.c1FlexGrid1.Name = "c1FlexGrid1";
		this.helpProvider.SetShowHelp(this.c1FlexGrid1, ((bool)(resources.GetObject("c1FlexGrid1.ShowHelp"))));
		this.c1FlexGrid1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("c1FlexGrid1.Styles"));
		this.toolTip.SetToolTipTitle(this.c1FlexGrid1, resources.GetString("c1FlexGrid1.ToolTipTitle"));
		this.c1FlexGrid1.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid1_AfterEdit);
		this.c1FlexGrid1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.c1FlexGrid1_KeyPress);
		// 
		// timer1
		// 
		this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
		// 
		// investori
		// 
		resources.ApplyResources(this, "$this");
		this.Controls.Add(this.c1FlexGrid1);
		this.Controls.Add(this.button2);
		this.Controls.Add(this.button1);
		this.Controls.Add(this.label1);
		this.ForeColor = System.Drawing.Color.Black;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "investori";
		this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
		this.ShowInTaskbar = false;
		this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
		this.Closing += new System.ComponentModel.CancelEventHandler(this.investori_Closing);
		this.Closed += new System.EventHandler(this.investori_Closed);
		this.Load += new System.EventHandler(this.investori_Load);
		this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.investori_KeyPress);
		((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.c1FlexGrid1)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion
	private void investori_Load(object sender, System.EventArgs e)
	{	
		// In the designer Init has never run, so all data loading is skipped there.
		if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null) // tohle k designeru
		{

			int cislo = _hlavni._kodVarianty;
			label1.Text = label1.Text + cislo;

			investori_dt = modulSRControl.AktualniModulSR.VratCiselnikPartneri();     

			// Column 0 is hidden, and so is column 4, which holds kod and is read by name in
			// SaveAktual.
			c1FlexGrid1.Cols.Count = 5;
			c1FlexGrid1.Cols[0].Visible = false;
			c1FlexGrid1.Cols[4].Visible = false;
    		
			c1FlexGrid1.Cols[1].Caption = "<";
			c1FlexGrid1.Cols[2].Caption = AspeClient.StringResource.GetString("strZnacka");
			c1FlexGrid1.Cols[3].Caption = AspeClient.StringResource.GetString("strNazev");

			c1FlexGrid1.Cols[1].Name = "<";
			c1FlexGrid1.Cols[2].Name = "znacka";
			c1FlexGrid1.Cols[3].Name = "nazev";
			c1FlexGrid1.Cols[4].Name = "kod";

			c1FlexGrid1.Cols[1].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			c1FlexGrid1.Cols[2].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
			c1FlexGrid1.Cols[3].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;

			// One header row plus one row per table row, so table row n (from 0) lands on grid row
			// n + 1, which is why pocet_i starts at 1.
			c1FlexGrid1.Rows.Count = investori_dt.Rows.Count + 1;

			int pocet_i = 1;
			foreach (DataRow dr in investori_dt.Rows)
			{
				c1FlexGrid1.SetCellCheck(pocet_i, 1, C1.Win.C1FlexGrid.CheckEnum.Unchecked);
				
				c1FlexGrid1[pocet_i, 2] = dr["znacka"];
				c1FlexGrid1[pocet_i, 3] = dr["nazev"];
				c1FlexGrid1[pocet_i, 4] = dr["kod"];
				
				pocet_i++;
			}

			if (cur_investori != null)
			{
				foreach (DataRow r in cur_investori.Rows)
				{
					// Linear search; if the match is the third table row, pocet_j ends at 3, its
					// grid row. Codes missing from the codebook are ignored.
					int pocet_j = 1;
					bool nalezen = false;
					foreach (DataRow dr in investori_dt.Rows)
					{
						if ((int)dr["kod"] == (int)r["kod"])
						{
							nalezen = true;
							break;
						}

						pocet_j++;
					}

					if (!nalezen)
						pocet_j = -1;

					if (pocet_j != -1)
					{
						c1FlexGrid1.SetCellCheck(pocet_j, 1, C1.Win.C1FlexGrid.CheckEnum.Checked);
					}
				}
			}
			DOTAZ_ULOZIT = false;
			c1FlexGrid1.Select();
		}
	}
	private void SaveAktual()
	{
		// Without write permission nothing is saved, and array and array_del keep their previous
		// contents.
		if (!_hlavni.PravoZapisu)
		{
			MessageBox.Show(this, AspeClient.StringResource.GetString("strNotWrite"), "Aspe");
			return;
		}
		
		array = new System.Collections.ArrayList();
		array_del = new System.Collections.ArrayList();

		foreach (C1.Win.C1FlexGrid.Row r in c1FlexGrid1.Rows)
		{
			int i = r.Index;

			if (c1FlexGrid1.GetCellCheck(i, 1) == C1.Win.C1FlexGrid.CheckEnum.Checked)
			{
				array.Add((int)c1FlexGrid1[i, "kod"]);
			}
		}

		// When no row is checked nothing is sent, so the caller shows strChybiInvestor and the
		// form stays open.
		if (array.Count == 0)
			return;
		
		foreach (DataRow dr in cur_investori.Rows)
		{
			// Every stored code that is no longer checked goes to the remove list; checked codes
			// are all passed in array, including ones already stored.
			if (array.IndexOf(dr["kod"]) == -1)
			{
				array_del.Add((int)dr["kod"]);
			}
		}

		modulSRControl.AktualniModulSR.ZmenInvestory(array, array_del, _hlavni._kodVarianty);
		// Reloads the tree so that button2_Click's node check sees the saved state.
		_hlavni.ucStromIR1.LoadInvestori();
	}
	private void investori_Closed(object sender, System.EventArgs e)
	{
   
	}

	private void checkedListBox1_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
	{
	}

	private void button1_Click(object sender, System.EventArgs e)
	{
		SaveAktual();
		DOTAZ_ULOZIT = false;
        if (array.Count != 0)
        {
            this.Close();
        }
        else
        {
            MessageBox.Show(StringResource.VratString("strChybiInvestor"));
        }
    }
	private void button2_Click(object sender, System.EventArgs e)
	{
	    // Cancel closes only when the tree's first node already has children.
	    if (_hlavni.ucStromIR1.treeView1.Nodes[0].Nodes.Count != 0)
	    {
	        this.Close();
	    }
	    else
	    {
	        MessageBox.Show(StringResource.VratString("strChybiInvestor"));
	    }
	}
	private void c1FlexGrid1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
	{
		if (!DOTAZ_ULOZIT)
			DOTAZ_ULOZIT = true;
	}

	private void investori_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
	{
	
	}

	private void c1FlexGrid1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
	{
		// With the default 100 ms Interval, more than 10 ticks means a pause of over a second, so
		// the next key starts a new prefix.
		if (timer > 10)
		{
			timer1.Stop();
			timer = 0;
			this.str_find = string.Empty;
			timer1.Start();
		}
		else if (timer == 0)
			timer1.Start(); 
         
		str_find += e.KeyChar.ToString();
		int row_i = c1FlexGrid1.FindRow(this.str_find, 1, c1FlexGrid1.Cols["nazev"].Index, false, false, false);
		if (row_i > 1)
		{
			// Selects the whole found row, from column 1 to the last column.
			C1.Win.C1FlexGrid.CellRange rg = c1FlexGrid1.GetCellRange(row_i, 1, row_i, c1FlexGrid1.Cols.Count - 1);
			c1FlexGrid1.Select(rg);
		}
	}

	private void timer1_Tick(object sender, System.EventArgs e)
	{
      timer = timer + 1;
	}

	private void investori_Closing(object sender, System.ComponentModel.CancelEventArgs e)
	{
	}
	}
}
