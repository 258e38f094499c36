/*
 * A dialog where the user picks an ISPROFOND code in a lookup box, ticks rows in a grid of jobs
 * and saves that code onto them. The constructor builds the XGrid inside the designer panel, and
 * Load binds it to a grid source from the shared module. Both checkboxes and the lookup box run
 * chbBezIspr_CheckedChanged, which rebuilds a RowFilter on the grid's first table. Saving joins
 * the ticked rows' uv_velnevio_zakazky_k_var values into one string, has the module check them,
 * asks for confirmation if needed, then updates, reloads the grid and reapplies the filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using AspeClient.SdileneCtrls.MR;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.modulAspe.Komponenty
{
	public class VELNEVIOZarazIsprofin : AspeBaseForm
    {
        /// <summary>
        /// The same key both fetches the grid interface from the module and is passed to the grid
        /// when binding.
        /// </summary>
        private const string XML_zdroj = "CiselnikVELNEVIO_seznamZakazek";
		private XGrid xGrid;
		private ICisXGrid CisXGrid;
		private ImodulCiselnik modulCiselnik;
		System.ComponentModel.IContainer components;

		private void InitVELNEVIO()
		{
			// btnUloz also uses the module fetched here, so it depends on Load having run first.
			modulCiselnik = SdileneObjekty.ModulASPESpravce.VratModulAspeVELNEVIOUtvar();

            CisXGrid = modulCiselnik.VratICisXGrid(XML_zdroj);
			// If binding throws a NullReferenceException, it is ignored; the form still opens and
			// the selection reset below still runs.
			try
			{
                xGrid.NastavArgumenty((Ixgrid)CisXGrid, XML_zdroj);
			}
			catch (System.NullReferenceException)
			{
			}
			// No row counts as chosen after binding: the selection is cleared and the row index
			// and code are set to -1.
			xGrid.grid.SelectedRows.Clear();
			xGrid.IndexVybranehoRadku = -1;
			xGrid.KodVybranehoRadku = -1;
            xGrid.grid.SelectedRows.Clear();
		}

		/// <summary>
		/// InitializeComponent must run first because initXgrid adds the grid into aspePanel1,
		/// which that method creates.
		/// </summary>
		public VELNEVIOZarazIsprofin()
		{
			InitializeComponent();
			initXgrid();
		}

		private void initXgrid()
		{

			// The grid is built here rather than by the designer, and its data set stays null
			// until InitVELNEVIO binds it on Load.
			xGrid = new XGrid();
			xGrid.AllowDragDrop = false;
			xGrid.Dock = DockStyle.Fill;
			xGrid.AutoSearch = true;
			xGrid.BackColor = System.Drawing.SystemColors.Window;
			xGrid.BackgroundColor = System.Drawing.Color.White;
			xGrid.DataSet = null;
			xGrid.EnabledButtonEnabled = false;
			xGrid.FilterButtonEnabled = false;
			xGrid.FilterLine = true;
			xGrid.IndexPredchoziho = 0;
			xGrid.IndexVybranehoRadku = -1;
			xGrid.KodVybranehoRadku = -1;
			xGrid.Location = new System.Drawing.Point(3, 26);
			xGrid.Name = "xGrid";
			xGrid.NastaveniGridu = null;
			xGrid.NastaveniVzhledu = null;
			xGrid.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
			xGrid.PagingEnabled = true;
			xGrid.PamatujOznacene = false;
			xGrid.PocetMistZaTeckou = 2;
			xGrid.PrereadLines = 70;
			xGrid.RozlisovatFirmu = true;
			xGrid.SearchDelay = 1000;
			xGrid.SettingEnabled = false;
			xGrid.Size = new System.Drawing.Size(980, 455);
			xGrid.TabIndex = 1;
			toolTip.SetToolTipTitle(xGrid, "");
			xGrid.ZakazaneSchovat = null;
			xGrid.ZobrazitCheckboxy = true;
			xGrid.AfterFilter += XGrid_AfterFilter;
            xGrid.grid.Filter += Grid_Filter;
            xGrid.RowColChanged += xGrid_RowColChanged;

			aspePanel1.Controls.Add(xGrid);

		}

        private void xGrid_RowColChanged(object sender, XGrid.SelectEventArgs e)
        {
            
        }

        private void XGrid_AfterFilter(object sender, EventArgs e)
        {
			// Filtering is switched off once a filter has been applied, and Grid_Filter switches
			// it back on when the grid raises Filter.
			xGrid.grid.AllowFilter = false;
        }

        private void Grid_Filter(object sender, C1.Win.C1TrueDBGrid.FilterEventArgs e)
        {
            xGrid.grid.AllowFilter = true;
        }
		private void VELNEVIOZarazIsprofin_Load(object sender, EventArgs e)
		{
			InitVELNEVIO();
		}

        /// <summary>
        /// Changing the ISPROFOND code reapplies the row filter, because the filter text embeds the
        /// chosen code; the handler ignores sender and e, so nulls are passed.
        /// </summary>
        private void ucAutoLookUpTextBox1_OnKodXChanged(object zdroj)
        {
            chbBezIspr_CheckedChanged(null, null);
        }

        private void chbBezIspr_CheckedChanged(object sender, EventArgs e)
        {
            // The filter is set on the DefaultView of Tables[0], so that table is filled before
            // any RowFilter is assigned.
            xGrid.doplnDataSetVsechny();
            // With both boxes unchecked, the empty filter shows every row.
            if (!chbSVybrannym.Checked && !chbBezIspr.Checked)
            {
                xGrid.DataSet.Tables[0].DefaultView.RowFilter = "";
            }           
            else
            {
                if (chbBezIspr.Checked)
                {
                    if (!chbSVybrannym.Checked)
                    {
                        // Only chbBezIspr checked: only rows with no ISPROFOND stay visible.
                        xGrid.DataSet.Tables[0].DefaultView.RowFilter = "uv_velnevio_zakazky_k_isprofond is null";
                    }
                    else
                    {
                        if (ucAutoLookUpTextBox1.likeTextBox.KodX != null && ucAutoLookUpTextBox1.likeTextBox.KodX != DBNull.Value)
                        {
                            // Both checked with code 5 gives "uv_velnevio_zakazky_k_isprofond is
                            // null  OR uv_velnevio_zakazky_k_isprofond = 5": rows without a code
                            // plus rows already carrying code 5. KodX is written straight into the
                            // expression text.
                            xGrid.DataSet.Tables[0].DefaultView.RowFilter = "uv_velnevio_zakazky_k_isprofond is null" + " " + " OR uv_velnevio_zakazky_k_isprofond = " + ucAutoLookUpTextBox1.likeTextBox.KodX;
                        }
                        else
                        {
                            // Both boxes are checked but no code is chosen: chbSVybrannym is
                            // unchecked and the view falls back to rows without a code.
                            System.Windows.Forms.MessageBox.Show("Není vybrán žádný ISPROFOND", "Aspe");
                            chbSVybrannym.Checked = false;
                            xGrid.DataSet.Tables[0].DefaultView.RowFilter = "uv_velnevio_zakazky_k_isprofond is null";
 
                        }
                    }

                }
                else
                {
                    if (!chbSVybrannym.Checked)
                    {
                        xGrid.DataSet.Tables[0].DefaultView.RowFilter = "uv_velnevio_zakazky_k_isprofond is not null";
                    }   
                    else
                    {
                         if (ucAutoLookUpTextBox1.likeTextBox.KodX != null && ucAutoLookUpTextBox1.likeTextBox.KodX != DBNull.Value)
                        {
                            // Only chbSVybrannym checked with code 5: the expression keeps just
                            // the rows whose code equals 5.
                            xGrid.DataSet.Tables[0].DefaultView.RowFilter = "uv_velnevio_zakazky_k_isprofond is not null" + " " + "AND uv_velnevio_zakazky_k_isprofond = " + ucAutoLookUpTextBox1.likeTextBox.KodX;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Není vybrán žádný ISPROFOND", "Aspe");
                            chbSVybrannym.Checked = false;
                        }
                    }

                }
            }

            

        }

        private void btnUloz_Click(object sender, EventArgs e)
        {
            string vybraneAkce="";
			var xgridNastaveni = xGrid.NastaveniGridu.NastaveniFiltrovani;
			if(ucAutoLookUpTextBox1.likeTextBox.KodX!=null &&  ucAutoLookUpTextBox1.likeTextBox.KodX!=DBNull.Value)
			{
				// A row is used only if it is in SelectedRows and its vybrano cell is true; a
				// non-bool vybrano value makes the cast throw.
				if (xGrid.grid.SelectedRows.Count > 0 && xGrid.grid.VisibleRows>0)
				{
					foreach(int idx in xGrid.grid.SelectedRows)
					{
                        if ((bool)xGrid.grid[idx, "vybrano"])
                        {
                           // Two ticked rows A and B build "A , B , ".
                           vybraneAkce += xGrid.grid[idx, "uv_velnevio_zakazky_k_var"] + " , ";
                        }
					}
                    // Each appended row adds at least three characters, so a length over 2 means
                    // at least one row was ticked.
                    if (vybraneAkce.Length > 2)
                    {
                        // Dropping the last two characters turns "A , B , " into "A , B ", which
                        // is the text sent to every module call below.
                        vybraneAkce = vybraneAkce.Remove(vybraneAkce.Length - 2);

                        // When this check returns true, saving needs a Yes answer; the second
                        // check chooses the message that also mentions the plan. Answering No
                        // returns before anything is written.
                        if (modulCiselnik.kontrolaJizIsprofin(vybraneAkce, GlobalObj.VratJakoIntIDBnull(ucAutoLookUpTextBox1.likeTextBox.KodX)))
                        {
                            if (modulCiselnik.kontrolaJizIsprofinPlan(vybraneAkce, GlobalObj.VratJakoIntIDBnull(ucAutoLookUpTextBox1.likeTextBox.KodX)))
                            {
                                if (System.Windows.Forms.MessageBox.Show("Některé akce již mají vyplněný ISPROFOND, přejete si ho nahradit nově vybraným?\nU staveb zařazených do plánu není povolena změna ISPROFOND.", "Aspe",
                                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                                {
                                    return;
                                }
                            }
                            else if (System.Windows.Forms.MessageBox.Show("Některé akce již mají vyplněný ISPROFOND, přejete si ho nahradit nově vybraným?", "Aspe", 
                                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                            {
                                return;
                            }
                        }
                        // After the update, Obnov reloads the grid and the current checkbox filter
                        // is applied again to the reloaded data.
                        modulCiselnik.akutualizujIsprofin(vybraneAkce, GlobalObj.VratJakoIntIDBnull(ucAutoLookUpTextBox1.likeTextBox.KodX));
                        xGrid.Obnov();
                        chbBezIspr_CheckedChanged(null,null);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Nejsou vybrány stavby k zařazení.");
                    }	
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Nejsou vybrány stavby k zařazení.");
				}
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("Není vybrán ISPROFOND k zařazení.");
			}
        }

        /// <summary>
        /// Closing does not undo anything: each Uložit click has already sent its update through
        /// modulCiselnik.
        /// </summary>
        private void btnStorno_Click(object sender, EventArgs e)
        {
            Close();
        }

		/// <summary>
		/// Only disposes components when it has been assigned; the base form handles the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
			this.label7 = new System.Windows.Forms.Label();
            this.ucAutoLookUpTextBox1 = new AspeClient.modulCiselniky.ucAutoLookUpTextBox();
            this.aspePanel1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.btnUloz = new System.Windows.Forms.Button();
            this.btnStorno = new System.Windows.Forms.Button();
            this.chbBezIspr = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbSVybrannym = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(12, 14);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(94, 19);
            this.label7.TabIndex = 19;
            this.label7.Text = "ISPROFOND";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.label7, "");
            // 
            // ucAutoLookUpTextBox1
            // 
            this.ucAutoLookUpTextBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ucAutoLookUpTextBox1.ExpressionFilter = "";
            this.ucAutoLookUpTextBox1.FirstBoxWidth = 112;
            this.ucAutoLookUpTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ucAutoLookUpTextBox1.Location = new System.Drawing.Point(109, 12);
            this.ucAutoLookUpTextBox1.Name = "ucAutoLookUpTextBox1";
            this.ucAutoLookUpTextBox1.Padding = new System.Windows.Forms.Padding(1);
            this.ucAutoLookUpTextBox1.ReadOnly = false;
            this.ucAutoLookUpTextBox1.SecondTextBoxVisible = true;
            this.ucAutoLookUpTextBox1.SecondTextExpression = "nazev";
            this.helpProvider.SetShowHelp(this.ucAutoLookUpTextBox1, false);
            this.ucAutoLookUpTextBox1.Size = new System.Drawing.Size(148, 20);
            this.ucAutoLookUpTextBox1.TabIndex = 18;
            this.toolTip.SetToolTipTitle(this.ucAutoLookUpTextBox1, "");
            this.ucAutoLookUpTextBox1.typCiselniku = AspeClient.modulCiselniky.TypCiselnika.UV_sravneni_isrozp;
            this.ucAutoLookUpTextBox1.OnKodXChanged += new AspeClient.modulCiselniky.ucAutoLookUpTextBox.OnKodXChangedCallBack(this.ucAutoLookUpTextBox1_OnKodXChanged);
            // 
            // aspePanel1
            // 
            this.aspePanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aspePanel1.BackColor = System.Drawing.Color.White;
            this.aspePanel1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.aspePanel1.HeaderHeight = 24;
            this.aspePanel1.HeaderText = "Seznam podakcí";
            this.aspePanel1.HomeLocation = new System.Drawing.Point(12, 56);
            this.aspePanel1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.HeaderOnly;
            this.aspePanel1.Location = new System.Drawing.Point(12, 56);
            this.aspePanel1.Name = "aspePanel1";
            this.aspePanel1.Padding = new System.Windows.Forms.Padding(8, 32, 8, 8);
            this.aspePanel1.Size = new System.Drawing.Size(520, 310);
            this.aspePanel1.TabIndex = 17;
            this.toolTip.SetToolTipTitle(this.aspePanel1, "");
            // 
            // btnUloz
            // 
            this.btnUloz.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnUloz.Location = new System.Drawing.Point(182, 372);
            this.btnUloz.Name = "btnUloz";
            this.btnUloz.Size = new System.Drawing.Size(75, 23);
            this.btnUloz.TabIndex = 20;
            this.btnUloz.Text = "Uložit";
            this.toolTip.SetToolTipTitle(this.btnUloz, "");
            this.btnUloz.UseVisualStyleBackColor = true;
            this.btnUloz.Click += new System.EventHandler(this.btnUloz_Click);
            // 
            // btnStorno
            // 
            this.btnStorno.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnStorno.Location = new System.Drawing.Point(265, 372);
            this.btnStorno.Name = "btnStorno";
            this.btnStorno.Size = new System.Drawing.Size(75, 23);
            this.btnStorno.TabIndex = 21;
            this.btnStorno.Text = "Zavřít";
            this.toolTip.SetToolTipTitle(this.btnStorno, "");
            this.btnStorno.UseVisualStyleBackColor = true;
            this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
            // 
            // chbBezIspr
            // 
            this.chbBezIspr.AutoSize = true;
            this.chbBezIspr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chbBezIspr.Location = new System.Drawing.Point(265, 12);
            this.chbBezIspr.Name = "chbBezIspr";
            this.helpProvider.SetShowHelp(this.chbBezIspr, true);
            this.chbBezIspr.Size = new System.Drawing.Size(235, 17);
            this.chbBezIspr.TabIndex = 22;
            this.chbBezIspr.Text = "Zobrazit akce bez vyplněného ISPROFOND";
            this.toolTip.SetToolTipTitle(this.chbBezIspr, "");
            this.chbBezIspr.UseVisualStyleBackColor = true;
            this.chbBezIspr.CheckedChanged += new System.EventHandler(this.chbBezIspr_CheckedChanged);
            // 
            // chbSVybrannym
            // 
            this.chbSVybrannym.AutoSize = true;
            this.chbSVybrannym.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chbSVybrannym.Location = new System.Drawing.Point(265, 33);
            this.chbSVybrannym.Name = "chbSVybrannym";
            this.helpProvider.SetShowHelp(this.chbSVybrannym, true);
            this.chbSVybrannym.Size = new System.Drawing.Size(213, 17);
            this.chbSVybrannym.TabIndex = 23;
            this.chbSVybrannym.Text = "Zobrazit akce s vybraným ISPROFOND";
            this.toolTip.SetToolTipTitle(this.chbSVybrannym, "");
            this.chbSVybrannym.UseVisualStyleBackColor = true;
            this.chbSVybrannym.CheckedChanged += new System.EventHandler(this.chbBezIspr_CheckedChanged);
            // 
            // VELNEVIOZarazIsprofin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 405);
            this.Controls.Add(this.chbSVybrannym);
            this.Controls.Add(this.chbBezIspr);
            this.Controls.Add(this.btnStorno);
            this.Controls.Add(this.btnUloz);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.ucAutoLookUpTextBox1);
            this.Controls.Add(this.aspePanel1);
            this.Name = "VELNEVIOZarazIsprofin";
            this.helpProvider.SetShowHelp(this, false);
            this.Text = "Zařazení akcí do ISPROFOND";
            this.toolTip.SetToolTipTitle(this, "");
            this.Load += new System.EventHandler(this.VELNEVIOZarazIsprofin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

 
        /// <summary>
        /// These controls are created in InitializeComponent; the XGrid is not among them and is
        /// added at run time in initXgrid.
        /// </summary>
        private SdileneCtrls.Expander.AspePanel aspePanel1;
        private System.Windows.Forms.Label label7;
        private modulCiselniky.ucAutoLookUpTextBox ucAutoLookUpTextBox1;
        private System.Windows.Forms.Button btnUloz;
        private System.Windows.Forms.Button btnStorno;
        private SdileneCtrls.TextBoxs.AspeCheckBox chbBezIspr;
        private SdileneCtrls.TextBoxs.AspeCheckBox chbSVybrannym;
	}
}
